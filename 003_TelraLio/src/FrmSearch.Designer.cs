namespace TelraLio
{
    partial class FrmSearch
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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.SearchPanel = new PureComponents.NicePanel.NicePanel();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.lblCount = new System.Windows.Forms.Label();
            this.dtpDate = new System.Windows.Forms.DateTimePicker();
            this.txtSum = new System.Windows.Forms.TextBox();
            this.txtCardDigits = new System.Windows.Forms.TextBox();
            this.txtApproval = new System.Windows.Forms.TextBox();
            this.cmdSearch = new Glass.GlassButton();
            this.GrdResults = new System.Windows.Forms.DataGridView();
            this.cmdChoose = new Glass.GlassButton();
            this.cmdCancel = new Glass.GlassButton();
            this.SearchPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.GrdResults)).BeginInit();
            this.SuspendLayout();
            // 
            // SearchPanel
            // 
            this.SearchPanel.BackColor = System.Drawing.Color.LightSteelBlue;
            this.SearchPanel.Controls.Add(this.label1);
            this.SearchPanel.Controls.Add(this.dtpDate);
            this.SearchPanel.Controls.Add(this.label2);
            this.SearchPanel.Controls.Add(this.txtSum);
            this.SearchPanel.Controls.Add(this.label3);
            this.SearchPanel.Controls.Add(this.txtCardDigits);
            this.SearchPanel.Controls.Add(this.label4);
            this.SearchPanel.Controls.Add(this.txtApproval);
            this.SearchPanel.Controls.Add(this.cmdSearch);
            this.SearchPanel.Controls.Add(this.GrdResults);
            this.SearchPanel.Controls.Add(this.lblCount);
            this.SearchPanel.Controls.Add(this.cmdChoose);
            this.SearchPanel.Controls.Add(this.cmdCancel);
            this.SearchPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.SearchPanel.HeaderText = "חיפוש עסקה לזיכוי";
            this.SearchPanel.Location = new System.Drawing.Point(0, 0);
            this.SearchPanel.Name = "SearchPanel";
            this.SearchPanel.Size = new System.Drawing.Size(760, 475);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(712, 40);
            this.label1.Name = "label1";
            this.label1.Text = "תאריך";
            // 
            // dtpDate
            // 
            this.dtpDate.Checked = false;
            this.dtpDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpDate.Location = new System.Drawing.Point(575, 37);
            this.dtpDate.Name = "dtpDate";
            this.dtpDate.ShowCheckBox = true;
            this.dtpDate.Size = new System.Drawing.Size(130, 22);
            this.dtpDate.TabIndex = 0;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(530, 40);
            this.label2.Name = "label2";
            this.label2.Text = "סכום";
            // 
            // txtSum
            // 
            this.txtSum.Location = new System.Drawing.Point(450, 37);
            this.txtSum.Name = "txtSum";
            this.txtSum.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txtSum.Size = new System.Drawing.Size(75, 22);
            this.txtSum.TabIndex = 1;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(355, 40);
            this.label3.Name = "label3";
            this.label3.Text = "ספרות כרטיס";
            // 
            // txtCardDigits
            // 
            this.txtCardDigits.Location = new System.Drawing.Point(300, 37);
            this.txtCardDigits.MaxLength = 4;
            this.txtCardDigits.Name = "txtCardDigits";
            this.txtCardDigits.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txtCardDigits.Size = new System.Drawing.Size(50, 22);
            this.txtCardDigits.TabIndex = 2;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(205, 40);
            this.label4.Name = "label4";
            this.label4.Text = "מספר אישור";
            // 
            // txtApproval
            // 
            this.txtApproval.Location = new System.Drawing.Point(120, 37);
            this.txtApproval.MaxLength = 7;
            this.txtApproval.Name = "txtApproval";
            this.txtApproval.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txtApproval.Size = new System.Drawing.Size(80, 22);
            this.txtApproval.TabIndex = 3;
            // 
            // cmdSearch
            // 
            this.cmdSearch.BackColor = System.Drawing.Color.LightSkyBlue;
            this.cmdSearch.ForeColor = System.Drawing.Color.Black;
            this.cmdSearch.Location = new System.Drawing.Point(12, 33);
            this.cmdSearch.Name = "cmdSearch";
            this.cmdSearch.Size = new System.Drawing.Size(100, 30);
            this.cmdSearch.TabIndex = 4;
            this.cmdSearch.Text = "חיפוש";
            this.cmdSearch.Click += new System.EventHandler(this.cmdSearch_Click);
            // 
            // GrdResults
            // 
            this.GrdResults.AllowUserToAddRows = false;
            this.GrdResults.AllowUserToDeleteRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.GhostWhite;
            this.GrdResults.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.GrdResults.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.GrdResults.BackgroundColor = System.Drawing.Color.White;
            this.GrdResults.Location = new System.Drawing.Point(12, 72);
            this.GrdResults.MultiSelect = false;
            this.GrdResults.Name = "GrdResults";
            this.GrdResults.ReadOnly = true;
            this.GrdResults.RowHeadersVisible = false;
            this.GrdResults.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.GrdResults.Size = new System.Drawing.Size(736, 330);
            this.GrdResults.TabIndex = 5;
            this.GrdResults.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.GrdResults_CellDoubleClick);
            // 
            // lblCount
            // 
            this.lblCount.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.lblCount.Location = new System.Drawing.Point(300, 418);
            this.lblCount.Name = "lblCount";
            this.lblCount.Size = new System.Drawing.Size(290, 20);
            this.lblCount.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // cmdChoose
            // 
            this.cmdChoose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdChoose.BackColor = System.Drawing.Color.LightGreen;
            this.cmdChoose.ForeColor = System.Drawing.Color.Black;
            this.cmdChoose.Location = new System.Drawing.Point(608, 410);
            this.cmdChoose.Name = "cmdChoose";
            this.cmdChoose.Size = new System.Drawing.Size(140, 36);
            this.cmdChoose.TabIndex = 6;
            this.cmdChoose.Text = "בחירה לזיכוי";
            this.cmdChoose.Click += new System.EventHandler(this.cmdChoose_Click);
            // 
            // cmdCancel
            // 
            this.cmdCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cmdCancel.BackColor = System.Drawing.Color.Salmon;
            this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdCancel.ForeColor = System.Drawing.Color.Black;
            this.cmdCancel.Location = new System.Drawing.Point(12, 410);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(140, 36);
            this.cmdCancel.TabIndex = 7;
            this.cmdCancel.Text = "ביטול";
            // 
            // FrmSearch
            // 
            this.AcceptButton = this.cmdSearch;
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cmdCancel;
            this.ClientSize = new System.Drawing.Size(760, 475);
            this.Controls.Add(this.SearchPanel);
            this.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmSearch";
            this.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "חיפוש עסקה";
            this.Load += new System.EventHandler(this.FrmSearch_Load);
            this.SearchPanel.ResumeLayout(false);
            this.SearchPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.GrdResults)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private PureComponents.NicePanel.NicePanel SearchPanel;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label lblCount;
        private System.Windows.Forms.DateTimePicker dtpDate;
        private System.Windows.Forms.TextBox txtSum;
        private System.Windows.Forms.TextBox txtCardDigits;
        private System.Windows.Forms.TextBox txtApproval;
        private Glass.GlassButton cmdSearch;
        private System.Windows.Forms.DataGridView GrdResults;
        private Glass.GlassButton cmdChoose;
        private Glass.GlassButton cmdCancel;
    }
}
