using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Glass;

namespace TelraLio.CheckTransactions
{

	public class FrmGetCheckDealType : Form
	{
		private IContainer components;

		private Label label3;

		private GlassButton cmdRegular;

		private GlassButton cmdPayments;

		private GlassButton cmdDelayed;

		private int choice = -1;


		public FrmGetCheckDealType()
		{
			InitializeComponent();
		}


		public int GetChoice()
		{
			base.ShowDialog();
			return choice;
		}

		private void cmdRegular_Click(object sender, EventArgs e)
		{
			choice = 0;
			Hide();
		}
		private void cmdPayments_Click(object sender, EventArgs e)
		{
			choice = 2;
			Hide();
		}


		private void cmdDelayed_Click(object sender, EventArgs e)
		{
			choice = 1;
			Hide();
		}
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(FrmGetCheckDealType));
			this.label3 = new System.Windows.Forms.Label();
			this.cmdRegular = new Glass.GlassButton();
			this.cmdPayments = new Glass.GlassButton();
			this.cmdDelayed = new Glass.GlassButton();
			base.SuspendLayout();
			this.label3.Font = new System.Drawing.Font("Arial", 12f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 177);
			this.label3.Location = new System.Drawing.Point(14, 9);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(223, 24);
			this.label3.TabIndex = 88;
			this.label3.Text = "אנא בחרו את סוג העסקה הרצוי :";
			this.label3.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			this.cmdRegular.BackColor = System.Drawing.Color.DimGray;
			this.cmdRegular.Font = new System.Drawing.Font("Arial", 15.75f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 177);
			this.cmdRegular.GlowColor = System.Drawing.Color.FromArgb(128, 255, 128);
			this.cmdRegular.Image = (System.Drawing.Image)resources.GetObject("cmdRegular.Image");
			this.cmdRegular.Location = new System.Drawing.Point(12, 36);
			this.cmdRegular.Name = "cmdRegular";
			this.cmdRegular.Size = new System.Drawing.Size(225, 74);
			this.cmdRegular.TabIndex = 0;
			this.cmdRegular.Text = "עסקה רגילה";
			this.cmdRegular.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.cmdRegular.Click += new System.EventHandler(cmdRegular_Click);
			this.cmdPayments.BackColor = System.Drawing.Color.DimGray;
			this.cmdPayments.Font = new System.Drawing.Font("Arial", 15.75f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 177);
			this.cmdPayments.GlowColor = System.Drawing.Color.FromArgb(128, 255, 128);
			this.cmdPayments.Image = (System.Drawing.Image)resources.GetObject("cmdPayments.Image");
			this.cmdPayments.Location = new System.Drawing.Point(12, 196);
			this.cmdPayments.Name = "cmdPayments";
			this.cmdPayments.Size = new System.Drawing.Size(225, 74);
			this.cmdPayments.TabIndex = 2;
			this.cmdPayments.Text = "עסקת תשלומים";
			this.cmdPayments.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.cmdPayments.Click += new System.EventHandler(cmdPayments_Click);
			this.cmdDelayed.BackColor = System.Drawing.Color.DimGray;
			this.cmdDelayed.Font = new System.Drawing.Font("Arial", 15.75f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 177);
			this.cmdDelayed.GlowColor = System.Drawing.Color.FromArgb(128, 255, 128);
			this.cmdDelayed.Image = (System.Drawing.Image)resources.GetObject("cmdDelayed.Image");
			this.cmdDelayed.Location = new System.Drawing.Point(12, 116);
			this.cmdDelayed.Name = "cmdDelayed";
			this.cmdDelayed.Size = new System.Drawing.Size(225, 74);
			this.cmdDelayed.TabIndex = 1;
			this.cmdDelayed.Text = "עסקה דחויה";
			this.cmdDelayed.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.cmdDelayed.Click += new System.EventHandler(cmdDelayed_Click);
			base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
			base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.WhiteSmoke;
			base.ClientSize = new System.Drawing.Size(251, 282);
			base.ControlBox = false;
			base.Controls.Add(this.label3);
			base.Controls.Add(this.cmdDelayed);
			base.Controls.Add(this.cmdPayments);
			base.Controls.Add(this.cmdRegular);
			base.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			base.Name = "FrmGetCheckDealType";
			base.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
			base.ShowInTaskbar = false;
			base.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			base.TopMost = true;
			base.ResumeLayout(false);
		}

	}
}
