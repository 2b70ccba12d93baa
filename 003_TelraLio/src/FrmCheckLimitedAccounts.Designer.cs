namespace TelraLio
{
    partial class FrmCheckLimitedAccounts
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
            this.txtBank = new System.Windows.Forms.TextBox();
            this.txtBranch = new System.Windows.Forms.TextBox();
            this.txtAccount = new System.Windows.Forms.TextBox();
            this.cmdCheck = new System.Windows.Forms.Button();
            this.cmdExit = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(215, 20);
            this.label1.Name = "label1";
            this.label1.Text = "מספר בנק";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(215, 55);
            this.label2.Name = "label2";
            this.label2.Text = "מספר סניף";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(215, 90);
            this.label3.Name = "label3";
            this.label3.Text = "מספר חשבון";
            // 
            // txtBank
            // 
            this.txtBank.Location = new System.Drawing.Point(40, 17);
            this.txtBank.MaxLength = 3;
            this.txtBank.Name = "txtBank";
            this.txtBank.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txtBank.Size = new System.Drawing.Size(160, 22);
            this.txtBank.TabIndex = 0;
            // 
            // txtBranch
            // 
            this.txtBranch.Location = new System.Drawing.Point(40, 52);
            this.txtBranch.MaxLength = 4;
            this.txtBranch.Name = "txtBranch";
            this.txtBranch.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txtBranch.Size = new System.Drawing.Size(160, 22);
            this.txtBranch.TabIndex = 1;
            // 
            // txtAccount
            // 
            this.txtAccount.Location = new System.Drawing.Point(40, 87);
            this.txtAccount.MaxLength = 13;
            this.txtAccount.Name = "txtAccount";
            this.txtAccount.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txtAccount.Size = new System.Drawing.Size(160, 22);
            this.txtAccount.TabIndex = 2;
            // 
            // cmdCheck
            // 
            this.cmdCheck.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(192)), ((System.Byte)(255)), ((System.Byte)(192)));
            this.cmdCheck.Location = new System.Drawing.Point(170, 130);
            this.cmdCheck.Name = "cmdCheck";
            this.cmdCheck.Size = new System.Drawing.Size(130, 40);
            this.cmdCheck.TabIndex = 3;
            this.cmdCheck.Text = "בדיקת חשבון";
            this.cmdCheck.UseVisualStyleBackColor = false;
            this.cmdCheck.Click += new System.EventHandler(this.cmdCheck_Click);
            // 
            // cmdExit
            // 
            this.cmdExit.BackColor = System.Drawing.Color.Salmon;
            this.cmdExit.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdExit.Location = new System.Drawing.Point(20, 130);
            this.cmdExit.Name = "cmdExit";
            this.cmdExit.Size = new System.Drawing.Size(130, 40);
            this.cmdExit.TabIndex = 4;
            this.cmdExit.Text = "יציאה";
            this.cmdExit.UseVisualStyleBackColor = false;
            this.cmdExit.Click += new System.EventHandler(this.cmdExit_Click);
            // 
            // FrmCheckLimitedAccounts
            // 
            this.AcceptButton = this.cmdCheck;
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.LightSteelBlue;
            this.CancelButton = this.cmdExit;
            this.ClientSize = new System.Drawing.Size(320, 185);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.txtBank);
            this.Controls.Add(this.txtBranch);
            this.Controls.Add(this.txtAccount);
            this.Controls.Add(this.cmdCheck);
            this.Controls.Add(this.cmdExit);
            this.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(177)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmCheckLimitedAccounts";
            this.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "בדיקת חשבון מוגבל";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtBank;
        private System.Windows.Forms.TextBox txtBranch;
        private System.Windows.Forms.TextBox txtAccount;
        private System.Windows.Forms.Button cmdCheck;
        private System.Windows.Forms.Button cmdExit;
    }
}
