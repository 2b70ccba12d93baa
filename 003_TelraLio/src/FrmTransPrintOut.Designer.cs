namespace TelraLio
{
    partial class FrmTransPrintOut
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            if (disposing)
                Dispose();   // closes the page files of the last print
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Microsoft.Reporting.WinForms.ReportDataSource reportDataSource1 = new Microsoft.Reporting.WinForms.ReportDataSource();
            Microsoft.Reporting.WinForms.ReportDataSource reportDataSource2 = new Microsoft.Reporting.WinForms.ReportDataSource();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmTransPrintOut));
            this.printDataTableBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.telraLioDataSet = new TelraLio.TelraLioDataSet();
            this.businessDetailsBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.TransPrintOut = new Microsoft.Reporting.WinForms.ReportViewer();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.btnPrintAll = new System.Windows.Forms.ToolStripButton();
            this.btnSignaturePrint = new System.Windows.Forms.ToolStripButton();
            this.btnPrintCust = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.btnExcell = new System.Windows.Forms.ToolStripButton();
            this.btnPdf = new System.Windows.Forms.ToolStripButton();
            this.btnEmail = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.btnExit = new System.Windows.Forms.ToolStripButton();
            this.printDataTableTableAdapter = new TelraLio.TelraLioDataSetTableAdapters.PrintDataTableTableAdapter();
            this.businessDetailsTableAdapter = new TelraLio.TelraLioDataSetTableAdapters.BusinessDetailsTableAdapter();
            ((System.ComponentModel.ISupportInitialize)(this.printDataTableBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.telraLioDataSet)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.businessDetailsBindingSource)).BeginInit();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // printDataTableBindingSource
            // 
            this.printDataTableBindingSource.DataMember = "PrintDataTable";
            this.printDataTableBindingSource.DataSource = this.telraLioDataSet;
            // 
            // telraLioDataSet
            // 
            this.telraLioDataSet.DataSetName = "TelraLioDataSet";
            this.telraLioDataSet.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // businessDetailsBindingSource
            // 
            this.businessDetailsBindingSource.DataMember = "BusinessDetails";
            this.businessDetailsBindingSource.DataSource = this.telraLioDataSet;
            // 
            // TransPrintOut
            // 
            this.TransPrintOut.Dock = System.Windows.Forms.DockStyle.Fill;
            reportDataSource1.Name = "TelraLioDataSet_PrintDataTable";
            reportDataSource1.Value = this.printDataTableBindingSource;
            reportDataSource2.Name = "TelraLioDataSet_BusinessDetails";
            reportDataSource2.Value = this.businessDetailsBindingSource;
            this.TransPrintOut.LocalReport.DataSources.Add(reportDataSource1);
            this.TransPrintOut.LocalReport.DataSources.Add(reportDataSource2);
            this.TransPrintOut.LocalReport.ReportEmbeddedResource = "TelraLio.TransactionPrint.rdlc";
            this.TransPrintOut.Location = new System.Drawing.Point(0, 0);
            this.TransPrintOut.Name = "TransPrintOut";
            this.TransPrintOut.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.TransPrintOut.ShowBackButton = false;
            this.TransPrintOut.ShowFindControls = false;
            this.TransPrintOut.ShowRefreshButton = false;
            this.TransPrintOut.ShowStopButton = false;
            this.TransPrintOut.Size = new System.Drawing.Size(871, 368);
            this.TransPrintOut.TabIndex = 0;
            this.TransPrintOut.RenderingComplete += new Microsoft.Reporting.WinForms.RenderingCompleteEventHandler(TransPrintOut_RenderingComplete);
            this.TransPrintOut.Load += new System.EventHandler(TransPrintOut_Load);
            // 
            // toolStrip1
            // 
            this.toolStrip1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.toolStrip1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnPrintAll,
            this.btnSignaturePrint,
            this.btnPrintCust,
            this.toolStripSeparator3,
            this.toolStripSeparator1,
            this.btnExcell,
            this.btnPdf,
            this.btnEmail,
            this.toolStripSeparator4,
            this.toolStripSeparator2,
            this.btnExit});
            this.toolStrip1.Location = new System.Drawing.Point(0, 343);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(871, 25);
            this.toolStrip1.TabIndex = 2;
            this.toolStrip1.Text = "mnuReport";
            // 
            // btnPrintAll
            // 
            this.btnPrintAll.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnPrintAll.Image = global::TelraLio.Properties.Resources.print;
            this.btnPrintAll.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnPrintAll.Name = "btnPrintAll";
            this.btnPrintAll.Size = new System.Drawing.Size(93, 22);
            this.btnPrintAll.Text = "1.תדפיס מלא";
            this.btnPrintAll.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnPrintAll.ToolTipText = "הדפסת שני עותקים :\r\nעותק ראשון ללקוח\r\nעותק שני לבית העסק";
            this.btnPrintAll.Click += new System.EventHandler(this.btnPrintAll_Click);
            // 
            // btnSignaturePrint
            // 
            this.btnSignaturePrint.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSignaturePrint.Image = global::TelraLio.Properties.Resources.print;
            this.btnSignaturePrint.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnSignaturePrint.Name = "btnSignaturePrint";
            this.btnSignaturePrint.Size = new System.Drawing.Size(111, 22);
            this.btnSignaturePrint.Text = "2.תדפיס לחתימה";
            this.btnSignaturePrint.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnSignaturePrint.ToolTipText = "הדפסת תדפיס חתימה לבית העסק";
            this.btnSignaturePrint.Click += new System.EventHandler(this.btnSignaturePrint_Click);
            // 
            // btnPrintCust
            // 
            this.btnPrintCust.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnPrintCust.Image = global::TelraLio.Properties.Resources.print;
            this.btnPrintCust.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnPrintCust.Name = "btnPrintCust";
            this.btnPrintCust.Size = new System.Drawing.Size(101, 22);
            this.btnPrintCust.Text = "3.תדפיס ללקוח";
            this.btnPrintCust.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnPrintCust.ToolTipText = "הדפסת עותק ללקוח";
            this.btnPrintCust.Click += new System.EventHandler(this.btnPrintCust_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // btnExcell
            // 
            this.btnExcell.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnExcell.Image = ((System.Drawing.Image)(resources.GetObject("btnExcell.Image")));
            this.btnExcell.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnExcell.Name = "btnExcell";
            this.btnExcell.Size = new System.Drawing.Size(79, 22);
            this.btnExcell.Text = "יצא לאקסל";
            this.btnExcell.Click += new System.EventHandler(this.btnExcell_Click);
            // 
            // btnPdf
            // 
            this.btnPdf.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.btnPdf.Image = ((System.Drawing.Image)(resources.GetObject("btnPdf.Image")));
            this.btnPdf.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnPdf.Name = "btnPdf";
            this.btnPdf.Size = new System.Drawing.Size(77, 22);
            this.btnPdf.Text = "יצא ל PDF";
            this.btnPdf.Click += new System.EventHandler(this.btnPdf_Click);
            // 
            // btnEmail
            // 
            this.btnEmail.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.btnEmail.Image = ((System.Drawing.Image)(resources.GetObject("btnEmail.Image")));
            this.btnEmail.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnEmail.Name = "btnEmail";
            this.btnEmail.Size = new System.Drawing.Size(87, 22);
            this.btnEmail.Text = "שלח לדוא\"ל";
            this.btnEmail.ToolTipText = "שלח לדוא\"ל";
            this.btnEmail.Click += new System.EventHandler(this.EmailBtn_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // btnExit
            // 
            this.btnExit.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnExit.Image = global::TelraLio.Properties.Resources.delete1;
            this.btnExit.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new System.Drawing.Size(71, 22);
            this.btnExit.Text = "סגור חלון";
            this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
            // 
            // printDataTableTableAdapter
            // 
            this.printDataTableTableAdapter.ClearBeforeFill = true;
            // 
            // businessDetailsTableAdapter
            // 
            this.businessDetailsTableAdapter.ClearBeforeFill = true;
            // 
            // FrmTransPrintOut
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(871, 368);
            this.ControlBox = false;
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.TransPrintOut);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "FrmTransPrintOut";
            this.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.ShowInTaskbar = false;
            this.Text = "תדפיס אישור עסקה";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.Form1_Load);
            ((System.ComponentModel.ISupportInitialize)(this.printDataTableBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.telraLioDataSet)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.businessDetailsBindingSource)).EndInit();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Microsoft.Reporting.WinForms.ReportViewer TransPrintOut;
        private TelraLioDataSet telraLioDataSet;
        private System.Windows.Forms.BindingSource printDataTableBindingSource;
        private TelraLioDataSetTableAdapters.PrintDataTableTableAdapter printDataTableTableAdapter;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton btnPrintAll;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton btnExcell;
        private System.Windows.Forms.ToolStripButton btnPdf;
        private System.Windows.Forms.ToolStripButton btnEmail;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton btnExit;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripButton btnPrintCust;
        private System.Windows.Forms.ToolStripButton btnSignaturePrint;
        private System.Windows.Forms.BindingSource businessDetailsBindingSource;
        private TelraLioDataSetTableAdapters.BusinessDetailsTableAdapter businessDetailsTableAdapter;


    }
}
