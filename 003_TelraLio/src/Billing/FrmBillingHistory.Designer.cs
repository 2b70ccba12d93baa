namespace TelraLio.Billing
{
    partial class FrmBillingHistory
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
            this.GrdHistory = new System.Windows.Forms.DataGridView();
            this.cmdShow = new Glass.GlassButton();
            this.cmdRecover = new Glass.GlassButton();
            this.cmdExit = new Glass.GlassButton();
            ((System.ComponentModel.ISupportInitialize)(this.GrdHistory)).BeginInit();
            this.SuspendLayout();
            // 
            // GrdHistory
            // 
            this.GrdHistory.AllowUserToAddRows = false;
            this.GrdHistory.AllowUserToDeleteRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.GhostWhite;
            this.GrdHistory.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.GrdHistory.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.GrdHistory.BackgroundColor = System.Drawing.Color.White;
            this.GrdHistory.Location = new System.Drawing.Point(12, 12);
            this.GrdHistory.MultiSelect = false;
            this.GrdHistory.Name = "GrdHistory";
            this.GrdHistory.ReadOnly = true;
            this.GrdHistory.RowHeadersVisible = false;
            this.GrdHistory.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.GrdHistory.Size = new System.Drawing.Size(636, 340);
            this.GrdHistory.TabIndex = 0;
            this.GrdHistory.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.GrdHistory_CellDoubleClick);
            // 
            // cmdShow
            // 
            this.cmdShow.BackColor = System.Drawing.Color.LightGreen;
            this.cmdShow.ForeColor = System.Drawing.Color.Black;
            this.cmdShow.Location = new System.Drawing.Point(498, 365);
            this.cmdShow.Name = "cmdShow";
            this.cmdShow.Size = new System.Drawing.Size(150, 40);
            this.cmdShow.TabIndex = 1;
            this.cmdShow.Text = "הצגת חיוב";
            this.cmdShow.Click += new System.EventHandler(this.cmdShow_Click);
            // 
            // cmdRecover
            // 
            this.cmdRecover.BackColor = System.Drawing.Color.Orange;
            this.cmdRecover.ForeColor = System.Drawing.Color.Black;
            this.cmdRecover.Location = new System.Drawing.Point(200, 365);
            this.cmdRecover.Name = "cmdRecover";
            this.cmdRecover.Size = new System.Drawing.Size(260, 40);
            this.cmdRecover.TabIndex = 2;
            this.cmdRecover.Visible = false;
            this.cmdRecover.Click += new System.EventHandler(this.cmdRecover_Click);
            // 
            // cmdExit
            // 
            this.cmdExit.BackColor = System.Drawing.Color.Salmon;
            this.cmdExit.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdExit.ForeColor = System.Drawing.Color.Black;
            this.cmdExit.Location = new System.Drawing.Point(12, 365);
            this.cmdExit.Name = "cmdExit";
            this.cmdExit.Size = new System.Drawing.Size(150, 40);
            this.cmdExit.TabIndex = 3;
            this.cmdExit.Text = "יציאה";
            this.cmdExit.Click += new System.EventHandler(this.cmdExit_Click);
            // 
            // FrmBillingHistory
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.LightSteelBlue;
            this.CancelButton = this.cmdExit;
            this.ClientSize = new System.Drawing.Size(660, 418);
            this.Controls.Add(this.GrdHistory);
            this.Controls.Add(this.cmdShow);
            this.Controls.Add(this.cmdRecover);
            this.Controls.Add(this.cmdExit);
            this.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmBillingHistory";
            this.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "היסטוריית חיובים";
            this.Load += new System.EventHandler(this.FrmBillingHistory_Load);
            ((System.ComponentModel.ISupportInitialize)(this.GrdHistory)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.DataGridView GrdHistory;
        private Glass.GlassButton cmdShow;
        private Glass.GlassButton cmdRecover;
        private Glass.GlassButton cmdExit;
    }
}
