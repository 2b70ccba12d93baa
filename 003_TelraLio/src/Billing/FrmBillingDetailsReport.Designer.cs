namespace TelraLio.Billing
{
    partial class FrmBillingDetailsReport
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.BillingReport = new Microsoft.Reporting.WinForms.ReportViewer();
            this.SuspendLayout();
            // 
            // BillingReport
            // 
            this.BillingReport.Dock = System.Windows.Forms.DockStyle.Fill;
            this.BillingReport.LocalReport.ReportEmbeddedResource = "TelraLio.Billing.BillingDetailsReport.rdlc";
            this.BillingReport.Location = new System.Drawing.Point(0, 0);
            this.BillingReport.Name = "BillingReport";
            this.BillingReport.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.BillingReport.Size = new System.Drawing.Size(800, 600);
            this.BillingReport.TabIndex = 0;
            // 
            // FrmBillingDetailsReport
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(800, 600);
            this.Controls.Add(this.BillingReport);
            this.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.Name = "FrmBillingDetailsReport";
            this.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "דוח חיובים";
            this.Load += new System.EventHandler(this.FrmBillingDetailsReport_Load);
            this.ResumeLayout(false);
        }

        #endregion

        private Microsoft.Reporting.WinForms.ReportViewer BillingReport;
    }
}
