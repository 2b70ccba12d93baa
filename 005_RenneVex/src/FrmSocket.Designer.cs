namespace RenneVex
{
    partial class FrmSocket
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
                // Mono's NotifyIcon(IContainer) does not join the container: disposed here, or its finalizer
                // removes the tray icon through X at exit, hangs there and keeps the process alive
                notifyIcon1.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmSocket));
            this.notifyIcon1 = new System.Windows.Forms.NotifyIcon(this.components);
            this.RightClickMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.ViewStatus = new System.Windows.Forms.ToolStripMenuItem();
            this.ResetServer = new System.Windows.Forms.ToolStripMenuItem();
            this.CloseServer = new System.Windows.Forms.ToolStripMenuItem();
            this.label1 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.RightClickMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // notifyIcon1
            // 
            this.notifyIcon1.BalloonTipText = "Credit Transaction Server";
            this.notifyIcon1.BalloonTipTitle = "Credit Server";
            this.notifyIcon1.ContextMenuStrip = this.RightClickMenu;
            this.notifyIcon1.Icon = ((System.Drawing.Icon)(resources.GetObject("notifyIcon1.Icon")));
            this.notifyIcon1.Text = "Credit Server";
            this.notifyIcon1.Visible = true;
            this.notifyIcon1.MouseClick += new System.Windows.Forms.MouseEventHandler(this.notifyIcon1_MouseClick);
            this.notifyIcon1.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.notifyIcon1_MouseDoubleClick);
            // 
            // RightClickMenu
            // 
            this.RightClickMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ViewStatus,
            this.ResetServer,
            this.CloseServer});
            this.RightClickMenu.Name = "RightClickMenu";
            this.RightClickMenu.Size = new System.Drawing.Size(138, 70);
            this.RightClickMenu.MouseClick += new System.Windows.Forms.MouseEventHandler(this.RightClickMenu_MouseClick);
            this.RightClickMenu.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.RightClickMenu_ItemClicked);
            // 
            // ViewStatus
            // 
            this.ViewStatus.Name = "ViewStatus";
            this.ViewStatus.Size = new System.Drawing.Size(137, 22);
            this.ViewStatus.Text = "View Status";
            this.ViewStatus.Click += new System.EventHandler(this.ViewStatus_Click);
            // 
            // ResetServer
            // 
            this.ResetServer.Name = "ResetServer";
            this.ResetServer.Size = new System.Drawing.Size(137, 22);
            this.ResetServer.Text = "Reset Server";
            this.ResetServer.Click += new System.EventHandler(this.ResetServer_Click);
            // 
            // CloseServer
            // 
            this.CloseServer.Name = "CloseServer";
            this.CloseServer.Size = new System.Drawing.Size(137, 22);
            this.CloseServer.Text = "Close Server";
            this.CloseServer.Click += new System.EventHandler(this.CloseServer_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.label1.ForeColor = System.Drawing.Color.Black;
            this.label1.Location = new System.Drawing.Point(46, 15);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(194, 19);
            this.label1.TabIndex = 0;
            this.label1.Text = "Server State: Running ...";
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.Lime;
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Location = new System.Drawing.Point(12, 12);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(28, 22);
            this.panel1.TabIndex = 1;
            // 
            // FrmSocket
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(241, 47);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.label1);
            this.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(4);
            this.MaximizeBox = false;
            this.Name = "FrmSocket";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "TelraLio Server";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.FrmSocket_Load);
            this.SizeChanged += new System.EventHandler(this.FrmSocket_SizeChanged);
            this.Shown += new System.EventHandler(this.FrmSocket_Shown);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmSocket_FormClosing);
            this.RightClickMenu.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.NotifyIcon notifyIcon1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.ContextMenuStrip RightClickMenu;
        private System.Windows.Forms.ToolStripMenuItem ViewStatus;
        private System.Windows.Forms.ToolStripMenuItem ResetServer;
        private System.Windows.Forms.ToolStripMenuItem CloseServer;
    }
}
