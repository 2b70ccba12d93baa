namespace TelraLio
{
    partial class FrmSwipeCard
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.lblSwipe = new System.Windows.Forms.Label();
            this.txtTrack = new System.Windows.Forms.TextBox();
            this.cmdManual = new Glass.GlassButton();
            this.SuspendLayout();
            // 
            // lblSwipe
            // 
            this.lblSwipe.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.lblSwipe.Location = new System.Drawing.Point(12, 12);
            this.lblSwipe.Name = "lblSwipe";
            this.lblSwipe.Size = new System.Drawing.Size(316, 24);
            this.lblSwipe.TabIndex = 0;
            this.lblSwipe.Text = "נא להעביר את כרטיס האשראי בקורא";
            this.lblSwipe.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // txtTrack
            // 
            this.txtTrack.Location = new System.Drawing.Point(12, 44);
            this.txtTrack.Name = "txtTrack";
            this.txtTrack.PasswordChar = '*';
            this.txtTrack.Size = new System.Drawing.Size(316, 20);
            this.txtTrack.TabIndex = 1;
            this.txtTrack.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtTrack_KeyPress);
            // 
            // cmdManual
            // 
            this.cmdManual.BackColor = System.Drawing.Color.DimGray;
            this.cmdManual.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdManual.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.cmdManual.ForeColor = System.Drawing.Color.White;
            this.cmdManual.GlowColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.cmdManual.Location = new System.Drawing.Point(104, 76);
            this.cmdManual.Name = "cmdManual";
            this.cmdManual.Size = new System.Drawing.Size(132, 32);
            this.cmdManual.TabIndex = 2;
            this.cmdManual.Text = "הקלדה ידנית";
            this.cmdManual.Click += new System.EventHandler(this.cmdManual_Click);
            // 
            // FrmSwipeCard
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cmdManual;
            this.ClientSize = new System.Drawing.Size(340, 120);
            this.Controls.Add(this.cmdManual);
            this.Controls.Add(this.txtTrack);
            this.Controls.Add(this.lblSwipe);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmSwipeCard";
            this.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.RightToLeftLayout = true;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "העברת כרטיס";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label lblSwipe;
        private System.Windows.Forms.TextBox txtTrack;
        private Glass.GlassButton cmdManual;
    }
}
