namespace TelraLio.Billing
{
    partial class FrmLoadBillFile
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
            this.txtFile = new System.Windows.Forms.TextBox();
            this.cmdBrowse = new System.Windows.Forms.Button();
            this.txtDescription = new System.Windows.Forms.TextBox();
            this.txtNotes = new System.Windows.Forms.TextBox();
            this.chkPrintTrans = new System.Windows.Forms.CheckBox();
            this.cmdLoad = new Glass.GlassButton();
            this.cmdExit = new Glass.GlassButton();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(405, 20);
            this.label1.Name = "label1";
            this.label1.Text = "קובץ חיובים";
            // 
            // txtFile
            // 
            this.txtFile.Location = new System.Drawing.Point(100, 17);
            this.txtFile.Name = "txtFile";
            this.txtFile.ReadOnly = true;
            this.txtFile.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txtFile.Size = new System.Drawing.Size(295, 22);
            this.txtFile.TabIndex = 0;
            // 
            // cmdBrowse
            // 
            this.cmdBrowse.BackColor = System.Drawing.Color.White;
            this.cmdBrowse.Location = new System.Drawing.Point(15, 13);
            this.cmdBrowse.Name = "cmdBrowse";
            this.cmdBrowse.Size = new System.Drawing.Size(75, 30);
            this.cmdBrowse.TabIndex = 1;
            this.cmdBrowse.Text = "עיון...";
            this.cmdBrowse.UseVisualStyleBackColor = false;
            this.cmdBrowse.Click += new System.EventHandler(this.cmdBrowse_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(405, 55);
            this.label2.Name = "label2";
            this.label2.Text = "תאור חיוב";
            // 
            // txtDescription
            // 
            this.txtDescription.Location = new System.Drawing.Point(15, 52);
            this.txtDescription.MaxLength = 255;
            this.txtDescription.Name = "txtDescription";
            this.txtDescription.Size = new System.Drawing.Size(380, 22);
            this.txtDescription.TabIndex = 2;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(405, 90);
            this.label3.Name = "label3";
            this.label3.Text = "הערות";
            // 
            // txtNotes
            // 
            this.txtNotes.Location = new System.Drawing.Point(15, 87);
            this.txtNotes.Multiline = true;
            this.txtNotes.Name = "txtNotes";
            this.txtNotes.Size = new System.Drawing.Size(380, 70);
            this.txtNotes.TabIndex = 3;
            // 
            // chkPrintTrans
            // 
            this.chkPrintTrans.AutoSize = true;
            this.chkPrintTrans.Location = new System.Drawing.Point(210, 168);
            this.chkPrintTrans.Name = "chkPrintTrans";
            this.chkPrintTrans.TabIndex = 4;
            this.chkPrintTrans.Text = "הדפסת שובר לכל עסקה";
            // 
            // cmdLoad
            // 
            this.cmdLoad.BackColor = System.Drawing.Color.LightGreen;
            this.cmdLoad.ForeColor = System.Drawing.Color.Black;
            this.cmdLoad.Location = new System.Drawing.Point(330, 205);
            this.cmdLoad.Name = "cmdLoad";
            this.cmdLoad.Size = new System.Drawing.Size(150, 40);
            this.cmdLoad.TabIndex = 5;
            this.cmdLoad.Text = "טעינת קובץ לחיוב";
            this.cmdLoad.Click += new System.EventHandler(this.cmdLoad_Click);
            // 
            // cmdExit
            // 
            this.cmdExit.BackColor = System.Drawing.Color.Salmon;
            this.cmdExit.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdExit.ForeColor = System.Drawing.Color.Black;
            this.cmdExit.Location = new System.Drawing.Point(15, 205);
            this.cmdExit.Name = "cmdExit";
            this.cmdExit.Size = new System.Drawing.Size(150, 40);
            this.cmdExit.TabIndex = 6;
            this.cmdExit.Text = "יציאה";
            this.cmdExit.Click += new System.EventHandler(this.cmdExit_Click);
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.Filter = "קבצי טקסט (*.txt)|*.txt|כל הקבצים (*.*)|*.*";
            this.openFileDialog1.Title = "בחירת קובץ חיובים";
            // 
            // FrmLoadBillFile
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.LightSteelBlue;
            this.CancelButton = this.cmdExit;
            this.ClientSize = new System.Drawing.Size(495, 260);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtFile);
            this.Controls.Add(this.cmdBrowse);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txtDescription);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.txtNotes);
            this.Controls.Add(this.chkPrintTrans);
            this.Controls.Add(this.cmdLoad);
            this.Controls.Add(this.cmdExit);
            this.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmLoadBillFile";
            this.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "טעינת חיובים מקובץ";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtFile;
        private System.Windows.Forms.Button cmdBrowse;
        private System.Windows.Forms.TextBox txtDescription;
        private System.Windows.Forms.TextBox txtNotes;
        private System.Windows.Forms.CheckBox chkPrintTrans;
        private Glass.GlassButton cmdLoad;
        private Glass.GlassButton cmdExit;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
    }
}
