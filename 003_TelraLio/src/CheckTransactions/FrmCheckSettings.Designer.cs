namespace TelraLio.CheckTransactions
{
    partial class FrmCheckSettings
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
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.txtMerchantNo = new System.Windows.Forms.TextBox();
            this.txtTerminalNo = new System.Windows.Forms.TextBox();
            this.txtDNS = new System.Windows.Forms.TextBox();
            this.cmbPrintType = new System.Windows.Forms.ComboBox();
            this.chkThermal = new System.Windows.Forms.CheckBox();
            this.cmdSave = new System.Windows.Forms.Button();
            this.cmdExit = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(335, 20);
            this.label1.Name = "label1";
            this.label1.Text = "מספר בית עסק";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(335, 55);
            this.label2.Name = "label2";
            this.label2.Text = "מספר מסוף";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(335, 90);
            this.label3.Name = "label3";
            this.label3.Text = "כתובת שרת";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(335, 125);
            this.label4.Name = "label4";
            this.label4.Text = "סוג תדפיס";
            // 
            // txtMerchantNo
            // 
            this.txtMerchantNo.Location = new System.Drawing.Point(175, 17);
            this.txtMerchantNo.Name = "txtMerchantNo";
            this.txtMerchantNo.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txtMerchantNo.Size = new System.Drawing.Size(150, 22);
            this.txtMerchantNo.TabIndex = 0;
            // 
            // txtTerminalNo
            // 
            this.txtTerminalNo.Location = new System.Drawing.Point(175, 52);
            this.txtTerminalNo.Name = "txtTerminalNo";
            this.txtTerminalNo.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txtTerminalNo.Size = new System.Drawing.Size(150, 22);
            this.txtTerminalNo.TabIndex = 1;
            // 
            // txtDNS
            // 
            this.txtDNS.Location = new System.Drawing.Point(15, 87);
            this.txtDNS.Name = "txtDNS";
            this.txtDNS.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txtDNS.Size = new System.Drawing.Size(310, 22);
            this.txtDNS.TabIndex = 2;
            // 
            // cmbPrintType
            // 
            this.cmbPrintType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPrintType.Location = new System.Drawing.Point(175, 122);
            this.cmbPrintType.Name = "cmbPrintType";
            this.cmbPrintType.Size = new System.Drawing.Size(150, 24);
            this.cmbPrintType.TabIndex = 3;
            // 
            // chkThermal
            // 
            this.chkThermal.AutoSize = true;
            this.chkThermal.Location = new System.Drawing.Point(30, 124);
            this.chkThermal.Name = "chkThermal";
            this.chkThermal.TabIndex = 4;
            this.chkThermal.Text = "מדפסת תרמית";
            // 
            // cmdSave
            // 
            this.cmdSave.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(192)), ((System.Byte)(255)), ((System.Byte)(192)));
            this.cmdSave.Location = new System.Drawing.Point(290, 170);
            this.cmdSave.Name = "cmdSave";
            this.cmdSave.Size = new System.Drawing.Size(140, 40);
            this.cmdSave.TabIndex = 5;
            this.cmdSave.Text = "שמור הגדרות";
            this.cmdSave.UseVisualStyleBackColor = false;
            this.cmdSave.Click += new System.EventHandler(this.cmdSave_Click);
            // 
            // cmdExit
            // 
            this.cmdExit.BackColor = System.Drawing.Color.Salmon;
            this.cmdExit.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdExit.Location = new System.Drawing.Point(15, 170);
            this.cmdExit.Name = "cmdExit";
            this.cmdExit.Size = new System.Drawing.Size(140, 40);
            this.cmdExit.TabIndex = 6;
            this.cmdExit.Text = "יציאה";
            this.cmdExit.UseVisualStyleBackColor = false;
            this.cmdExit.Click += new System.EventHandler(this.cmdExit_Click);
            // 
            // FrmCheckSettings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.LightSteelBlue;
            this.CancelButton = this.cmdExit;
            this.ClientSize = new System.Drawing.Size(450, 225);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.txtMerchantNo);
            this.Controls.Add(this.txtTerminalNo);
            this.Controls.Add(this.txtDNS);
            this.Controls.Add(this.cmbPrintType);
            this.Controls.Add(this.chkThermal);
            this.Controls.Add(this.cmdSave);
            this.Controls.Add(this.cmdExit);
            this.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(177)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmCheckSettings";
            this.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "הגדרות שיקים";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txtMerchantNo;
        private System.Windows.Forms.TextBox txtTerminalNo;
        private System.Windows.Forms.TextBox txtDNS;
        private System.Windows.Forms.ComboBox cmbPrintType;
        private System.Windows.Forms.CheckBox chkThermal;
        private System.Windows.Forms.Button cmdSave;
        private System.Windows.Forms.Button cmdExit;
    }
}
