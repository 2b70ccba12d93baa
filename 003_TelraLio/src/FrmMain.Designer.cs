using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace TelraLio
{
	public partial class FrmMain : System.Windows.Forms.Form
	{
		private void שחזרהדפסתעסקהאחרונהToolStripMenuItem_Click(System.Object sender, System.EventArgs e)
		{
			PrintSavedCheckOrder();
		}
		
		private void PrintSavedCheckOrder()
		{
		}
		
		private void טעינהמקובץToolStripMenuItem_Click(System.Object sender, System.EventArgs e)
		{
			TelraLio.Billing.FrmLoadBillFile frmLoadFile = new TelraLio.Billing.FrmLoadBillFile(ref m_DBLayer);

            frmLoadFile.ShowDialog();
            frmLoadFile.Dispose();
		}
		
		private void היסטורייתחיוביםToolStripMenuItem_Click(System.Object sender, System.EventArgs e)
		{
			TelraLio.Billing.FrmBillingHistory FrmBillHistory = new TelraLio.Billing.FrmBillingHistory(ref m_DBLayer);
			
			FrmBillHistory.ShowDialog();
			FrmBillHistory.Dispose();
		}

        private void tltpInsertApproval_Click(System.Object sender, System.EventArgs e)
        {
            InsertApprovalNum();
        }

        private void InsertApprovalNum()
        {
            if (this.txtCardNumber.Text.Length != 0)
            {
                MessageBox.Show("יש לנקות נתוני כרטיס לפני ביצוע פעולה זו" + "\n" + "אנא לחצו ראשית על \"נקה נתונים\"", "מימוש עסקה ללא חיוב", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, MessageBoxOptions.RightAlign | MessageBoxOptions.RtlReading);
                return;
            }

            txtConfirmationCode.Enabled = true;

            MessageBox.Show("שדה האישור נפתח להקלדה ידנית!", "מימוש עסקה ללא חיוב", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, MessageBoxOptions.RightAlign | MessageBoxOptions.RtlReading);
        }

        private void tltpVNC_Click(System.Object sender, System.EventArgs e)
        {
            ActivateVNC();
        }

        private void FrmMain_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (m_GenerateTransFile && !m_SaveSuccessfull)
            {
                m_DBLayer.GenerateTransactionCancelFile();
            }
        }

        private void bgw_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            FrmProgress frmProg = new FrmProgress(PanelPRG.Left + Left + MsgPanel.Left, PanelPRG.Top + Top + MsgPanel.Top);
            try
            {
                frmProg.Show();
                while (AsyncState)
                {
                    Application.DoEvents();
                }
                frmProg.Close();
                frmProg = null;
            }
            catch
            {
                frmProg.Close();
                frmProg = null;
            }
        }

        private void cmdGoManual_Click(object sender, EventArgs e)
        {
            m_CreditSettings.m_ManualOveridePinpad = true;
            chkRunJ5.Top = 210;
            chkRunJ5.Left = 58;
            txtTransactionSum.Top = 98;
            TransSumCalc.Top = 98;
            txtCustPhone.Top = 154;
            label7.Top = 100;
            label20.Top = 156;
            txtConfirmationCode.Top = 236;
            label15.Top = 236;
            label12.Top = 238;
            txtCardNumber.Visible = true;
            vldMonth.Visible = true;
            vldYear.Visible = true;
            txtID.Visible = true;
            txtCVV.Visible = true;
            chkNotPresent.Visible = true;
            label1.Visible = true;
            label2.Visible = true;
            label3.Visible = true;
            label4.Visible = true;
            imgCard.Visible = true;
            lblCardName.Visible = true;
            cmdGoManual.Visible = false;
            ClearAllData(false);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private System.ComponentModel.IContainer components = null;

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            PureComponents.NicePanel.PanelStyle panelStyle1 = new PureComponents.NicePanel.PanelStyle();
            PureComponents.NicePanel.PanelStyle panelStyle2 = new PureComponents.NicePanel.PanelStyle();
            System.Drawing.Font fontBig = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.mnuCredit = new System.Windows.Forms.ToolStripMenuItem();
            this.SearchToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ReprintLastOrderToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ClearDataToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tltpInsertApproval = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuTransEndOfDay = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.ExitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuChecks = new System.Windows.Forms.ToolStripMenuItem();
            this.ביצועסליקהToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.בצעחיפושToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.שחזרהדפסתעסקהאחרונהToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.הגדרותמערכתToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCheckAccount = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuBilling = new System.Windows.Forms.ToolStripMenuItem();
            this.טעינהמקובץToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.היסטורייתחיוביםToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuTools = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuRunCalc = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuBackupDB = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuTechnition = new System.Windows.Forms.ToolStripMenuItem();
            this.tltpVNC = new System.Windows.Forms.ToolStripMenuItem();
            this.MainPanel = new PureComponents.NicePanel.NicePanel();
            this.CardPanel = new PureComponents.NicePanel.NicePanel();
            this.label1 = new System.Windows.Forms.Label();
            this.txtCardNumber = new System.Windows.Forms.TextBox();
            this.cmdGoManual = new Glass.GlassButton();
            this.label2 = new System.Windows.Forms.Label();
            this.vldMonth = new System.Windows.Forms.ComboBox();
            this.vldYear = new System.Windows.Forms.ComboBox();
            this.label7 = new System.Windows.Forms.Label();
            this.txtTransactionSum = new System.Windows.Forms.TextBox();
            this.TransSumCalc = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.txtID = new System.Windows.Forms.TextBox();
            this.label20 = new System.Windows.Forms.Label();
            this.txtCustPhone = new System.Windows.Forms.MaskedTextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.txtCVV = new System.Windows.Forms.TextBox();
            this.PicCVV = new System.Windows.Forms.PictureBox();
            this.chkNotPresent = new System.Windows.Forms.CheckBox();
            this.chkRunJ5 = new System.Windows.Forms.CheckBox();
            this.label12 = new System.Windows.Forms.Label();
            this.txtConfirmationCode = new System.Windows.Forms.TextBox();
            this.label15 = new System.Windows.Forms.Label();
            this.imgCard = new System.Windows.Forms.PictureBox();
            this.lblCardName = new System.Windows.Forms.Label();
            this.txtCardTrack = new System.Windows.Forms.TextBox();
            this.DetailsPanel = new PureComponents.NicePanel.NicePanel();
            this.label5 = new System.Windows.Forms.Label();
            this.ActionType = new System.Windows.Forms.ComboBox();
            this.label6 = new System.Windows.Forms.Label();
            this.currencyType = new System.Windows.Forms.ComboBox();
            this.label8 = new System.Windows.Forms.Label();
            this.creditType = new System.Windows.Forms.ComboBox();
            this.cmbClubID = new System.Windows.Forms.ComboBox();
            this.label9 = new System.Windows.Forms.Label();
            this.txtPayments = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.txtFirstPayment = new System.Windows.Forms.TextBox();
            this.CalcFirstPay = new System.Windows.Forms.Button();
            this.label11 = new System.Windows.Forms.Label();
            this.txtOtherPayments = new System.Windows.Forms.TextBox();
            this.chkStars = new System.Windows.Forms.CheckBox();
            this.lblStars = new System.Windows.Forms.Label();
            this.txtStars = new System.Windows.Forms.TextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.txtClubNumber = new System.Windows.Forms.TextBox();
            this.label14 = new System.Windows.Forms.Label();
            this.txtExtraInfo = new System.Windows.Forms.TextBox();
            this.CustomerPanel = new PureComponents.NicePanel.NicePanel();
            this.label16 = new System.Windows.Forms.Label();
            this.cmdPhonePrefix = new System.Windows.Forms.ComboBox();
            this.label17 = new System.Windows.Forms.Label();
            this.txtCustomerName = new System.Windows.Forms.TextBox();
            this.label18 = new System.Windows.Forms.Label();
            this.txtAddress = new System.Windows.Forms.TextBox();
            this.MsgPanel = new PureComponents.NicePanel.NicePanel();
            this.lblShvaMsg = new System.Windows.Forms.Label();
            this.PanelPRG = new System.Windows.Forms.Panel();
            this.CmdMakeTransaction = new Glass.GlassButton();
            this.cmdClearData = new Glass.GlassButton();
            this.TimePanel = new PureComponents.NicePanel.NicePanel();
            this.lblTime = new System.Windows.Forms.Label();
            this.lblWeekDay = new System.Windows.Forms.Label();
            this.lblDate = new System.Windows.Forms.Label();
            this.LogoPanel = new PureComponents.NicePanel.NicePanel();
            this.label21 = new System.Windows.Forms.Label();
            this.TelraLioLink = new System.Windows.Forms.LinkLabel();
            this.nicePanel2 = new PureComponents.NicePanel.NicePanel();
            this.lnkSupportEmail = new System.Windows.Forms.LinkLabel();
            this.pictureBox5 = new System.Windows.Forms.PictureBox();
            this.label19 = new System.Windows.Forms.Label();
            this.imgCreditCards = new System.Windows.Forms.ImageList(this.components);
            this.tmrTime = new System.Windows.Forms.Timer(this.components);
            this.bgw = new System.ComponentModel.BackgroundWorker();
            this.menuStrip1.SuspendLayout();
            this.MainPanel.SuspendLayout();
            this.CardPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PicCVV)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgCard)).BeginInit();
            this.DetailsPanel.SuspendLayout();
            this.CustomerPanel.SuspendLayout();
            this.MsgPanel.SuspendLayout();
            this.TimePanel.SuspendLayout();
            this.LogoPanel.SuspendLayout();
            this.nicePanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox5)).BeginInit();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuCredit,
            this.mnuChecks,
            this.mnuBilling,
            this.mnuTools});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(1016, 24);
            this.menuStrip1.TabIndex = 0;
            this.mnuCredit.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.SearchToolStripMenuItem,
            this.ReprintLastOrderToolStripMenuItem,
            this.ClearDataToolStripMenuItem,
            this.tltpInsertApproval,
            this.toolStripSeparator1,
            this.mnuTransEndOfDay,
            this.toolStripSeparator2,
            this.ExitToolStripMenuItem});
            this.mnuCredit.Name = "mnuCredit";
            this.mnuCredit.Text = "אשראי";
            this.SearchToolStripMenuItem.Name = "SearchToolStripMenuItem";
            this.SearchToolStripMenuItem.Text = "חיפוש עסקה לזיכוי";
            this.SearchToolStripMenuItem.Click += new System.EventHandler(this.SearchToolStripMenuItem_Click);
            this.ReprintLastOrderToolStripMenuItem.Name = "ReprintLastOrderToolStripMenuItem";
            this.ReprintLastOrderToolStripMenuItem.Text = "הדפסה חוזרת של עסקה אחרונה";
            this.ReprintLastOrderToolStripMenuItem.Click += new System.EventHandler(this.ReprintLastOrderToolStripMenuItem_Click);
            this.ClearDataToolStripMenuItem.Name = "ClearDataToolStripMenuItem";
            this.ClearDataToolStripMenuItem.Text = "נקה נתונים";
            this.ClearDataToolStripMenuItem.Click += new System.EventHandler(this.ClearDataToolStripMenuItem_Click);
            this.tltpInsertApproval.Name = "tltpInsertApproval";
            this.tltpInsertApproval.Text = "מימוש עסקה ללא חיוב (הזנת מספר אישור)";
            this.tltpInsertApproval.Click += new System.EventHandler(this.tltpInsertApproval_Click);
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.mnuTransEndOfDay.Name = "mnuTransEndOfDay";
            this.mnuTransEndOfDay.Text = "שידור סוף יום";
            this.mnuTransEndOfDay.Click += new System.EventHandler(this.mnuTransEndOfDay_Click);
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.ExitToolStripMenuItem.Name = "ExitToolStripMenuItem";
            this.ExitToolStripMenuItem.Text = "יציאה";
            this.ExitToolStripMenuItem.Click += new System.EventHandler(this.ExitToolStripMenuItem_Click);
            this.mnuChecks.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ביצועסליקהToolStripMenuItem,
            this.בצעחיפושToolStripMenuItem,
            this.שחזרהדפסתעסקהאחרונהToolStripMenuItem,
            this.הגדרותמערכתToolStripMenuItem,
            this.mnuCheckAccount});
            this.mnuChecks.Name = "mnuChecks";
            this.mnuChecks.Text = "צ'קים";
            this.ביצועסליקהToolStripMenuItem.Name = "ביצועסליקהToolStripMenuItem";
            this.ביצועסליקהToolStripMenuItem.Text = "ביצוע סליקה";
            this.ביצועסליקהToolStripMenuItem.Click += new System.EventHandler(this.ביצועסליקהToolStripMenuItem_Click);
            this.בצעחיפושToolStripMenuItem.Name = "בצעחיפושToolStripMenuItem";
            this.בצעחיפושToolStripMenuItem.Text = "בצע חיפוש";
            this.בצעחיפושToolStripMenuItem.Click += new System.EventHandler(this.בצעחיפושToolStripMenuItem_Click);
            this.שחזרהדפסתעסקהאחרונהToolStripMenuItem.Name = "שחזרהדפסתעסקהאחרונהToolStripMenuItem";
            this.שחזרהדפסתעסקהאחרונהToolStripMenuItem.Text = "שחזר הדפסת עסקה אחרונה";
            this.שחזרהדפסתעסקהאחרונהToolStripMenuItem.Click += new System.EventHandler(this.שחזרהדפסתעסקהאחרונהToolStripMenuItem_Click);
            this.הגדרותמערכתToolStripMenuItem.Name = "הגדרותמערכתToolStripMenuItem";
            this.הגדרותמערכתToolStripMenuItem.Text = "הגדרות מערכת";
            this.הגדרותמערכתToolStripMenuItem.Click += new System.EventHandler(this.הגדרותמערכתToolStripMenuItem_Click);
            this.mnuCheckAccount.Name = "mnuCheckAccount";
            this.mnuCheckAccount.Text = "בדיקת חשבון מוגבל";
            this.mnuCheckAccount.Click += new System.EventHandler(this.mnuCheckAccount_Click);
            this.mnuBilling.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.טעינהמקובץToolStripMenuItem,
            this.היסטורייתחיוביםToolStripMenuItem});
            this.mnuBilling.Name = "mnuBilling";
            this.mnuBilling.Text = "חיובים";
            this.טעינהמקובץToolStripMenuItem.Name = "טעינהמקובץToolStripMenuItem";
            this.טעינהמקובץToolStripMenuItem.Text = "טעינה מקובץ";
            this.טעינהמקובץToolStripMenuItem.Click += new System.EventHandler(this.טעינהמקובץToolStripMenuItem_Click);
            this.היסטורייתחיוביםToolStripMenuItem.Name = "היסטורייתחיוביםToolStripMenuItem";
            this.היסטורייתחיוביםToolStripMenuItem.Text = "היסטוריית חיובים";
            this.היסטורייתחיוביםToolStripMenuItem.Click += new System.EventHandler(this.היסטורייתחיוביםToolStripMenuItem_Click);
            this.mnuTools.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuRunCalc,
            this.mnuBackupDB,
            this.mnuTechnition,
            this.tltpVNC});
            this.mnuTools.Name = "mnuTools";
            this.mnuTools.Text = "כלים";
            this.mnuRunCalc.Name = "mnuRunCalc";
            this.mnuRunCalc.Text = "מחשבון";
            this.mnuRunCalc.Click += new System.EventHandler(this.mnuRunCalc_Click);
            this.mnuBackupDB.Name = "mnuBackupDB";
            this.mnuBackupDB.Text = "גיבוי מידע";
            this.mnuBackupDB.Click += new System.EventHandler(this.mnuBackupDB_Click);
            this.mnuTechnition.Name = "mnuTechnition";
            this.mnuTechnition.Text = "הגדרות טכנאי";
            this.mnuTechnition.Click += new System.EventHandler(this.mnuTechnition_Click);
            this.tltpVNC.Name = "tltpVNC";
            this.tltpVNC.Text = "תמיכה מרחוק";
            this.tltpVNC.Click += new System.EventHandler(this.tltpVNC_Click);
            // 
            // panel styles: panelStyle1 for MainPanel, panelStyle2 shared by the inner panels
            // 
            panelStyle1.ContainerStyle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(232)))), ((int)(((byte)(252)))));
            panelStyle1.HeaderStyle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(9)))), ((int)(((byte)(42)))), ((int)(((byte)(127)))));
            panelStyle1.HeaderStyle.Font = fontBig;
            panelStyle1.HeaderStyle.Size = PureComponents.NicePanel.PanelHeaderSize.Medium;
            panelStyle1.HeaderStyle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            panelStyle1.FooterStyle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(9)))), ((int)(((byte)(42)))), ((int)(((byte)(127)))));
            panelStyle1.FooterStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            panelStyle1.FooterStyle.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(169)))), ((int)(((byte)(198)))), ((int)(((byte)(237)))));
            panelStyle1.FooterStyle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            panelStyle2.ContainerStyle.FocusItemBackColor = System.Drawing.Color.White;
            panelStyle2.HeaderStyle.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            panelStyle2.HeaderStyle.Size = PureComponents.NicePanel.PanelHeaderSize.Medium;
            panelStyle2.HeaderStyle.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // MainPanel
            // 
            this.MainPanel.Controls.Add(this.CardPanel);
            this.MainPanel.Controls.Add(this.DetailsPanel);
            this.MainPanel.Controls.Add(this.CustomerPanel);
            this.MainPanel.Controls.Add(this.MsgPanel);
            this.MainPanel.Controls.Add(this.CmdMakeTransaction);
            this.MainPanel.Controls.Add(this.cmdClearData);
            this.MainPanel.Controls.Add(this.TimePanel);
            this.MainPanel.Controls.Add(this.LogoPanel);
            this.MainPanel.Controls.Add(this.nicePanel2);
            this.MainPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.MainPanel.FooterText = "TelraLio Standard - מערכת לסליקת אשראי   www.TelraLio.example";
            this.MainPanel.HeaderText = "TelraLio - מערכת לסליקת כרטיסי אשראי";
            this.MainPanel.IsExpanded = true;
            this.MainPanel.Location = new System.Drawing.Point(0, 24);
            this.MainPanel.Name = "MainPanel";
            this.MainPanel.Size = new System.Drawing.Size(1016, 636);
            this.MainPanel.Style = panelStyle1;
            this.MainPanel.TabIndex = 1;
            this.MainPanel.Click += new System.EventHandler(this.MainPanel_Click);
            // 
            // CardPanel
            // 
            this.CardPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(142)))), ((int)(((byte)(179)))), ((int)(((byte)(231)))));
            this.CardPanel.Controls.Add(this.label1);
            this.CardPanel.Controls.Add(this.txtCardNumber);
            this.CardPanel.Controls.Add(this.cmdGoManual);
            this.CardPanel.Controls.Add(this.label2);
            this.CardPanel.Controls.Add(this.vldMonth);
            this.CardPanel.Controls.Add(this.vldYear);
            this.CardPanel.Controls.Add(this.label7);
            this.CardPanel.Controls.Add(this.txtTransactionSum);
            this.CardPanel.Controls.Add(this.TransSumCalc);
            this.CardPanel.Controls.Add(this.label3);
            this.CardPanel.Controls.Add(this.txtID);
            this.CardPanel.Controls.Add(this.label20);
            this.CardPanel.Controls.Add(this.txtCustPhone);
            this.CardPanel.Controls.Add(this.label4);
            this.CardPanel.Controls.Add(this.txtCVV);
            this.CardPanel.Controls.Add(this.PicCVV);
            this.CardPanel.Controls.Add(this.chkNotPresent);
            this.CardPanel.Controls.Add(this.chkRunJ5);
            this.CardPanel.Controls.Add(this.label12);
            this.CardPanel.Controls.Add(this.txtConfirmationCode);
            this.CardPanel.Controls.Add(this.label15);
            this.CardPanel.Controls.Add(this.imgCard);
            this.CardPanel.Controls.Add(this.lblCardName);
            this.CardPanel.Controls.Add(this.txtCardTrack);
            this.CardPanel.HeaderText = "פרטי כרטיס אשראי";
            this.CardPanel.IsExpanded = true;
            this.CardPanel.Location = new System.Drawing.Point(516, 32);
            this.CardPanel.Name = "CardPanel";
            this.CardPanel.Size = new System.Drawing.Size(490, 322);
            this.CardPanel.Style = panelStyle2;
            this.CardPanel.TabIndex = 0;
            this.label1.Location = new System.Drawing.Point(370, 45);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(110, 18);
            this.label1.Text = "מספר כרטיס:";
            this.txtCardNumber.Location = new System.Drawing.Point(185, 42);
            this.txtCardNumber.Name = "txtCardNumber";
            this.txtCardNumber.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txtCardNumber.Size = new System.Drawing.Size(180, 22);
            this.txtCardNumber.TabIndex = 0;
            this.txtCardNumber.Tag = "|||";
            this.txtCardNumber.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtCardNumber_KeyPress);
            this.txtCardNumber.Leave += new System.EventHandler(this.txtCardNumber_Leave);
            this.txtCardNumber.MouseClick += new System.Windows.Forms.MouseEventHandler(this.txtCardNumber_MouseClick);
            this.cmdGoManual.BackColor = System.Drawing.Color.Orange;
            this.cmdGoManual.ForeColor = System.Drawing.Color.Black;
            this.cmdGoManual.Location = new System.Drawing.Point(12, 38);
            this.cmdGoManual.Name = "cmdGoManual";
            this.cmdGoManual.Size = new System.Drawing.Size(170, 50);
            this.cmdGoManual.TabIndex = 14;
            this.cmdGoManual.Text = "מעבר להקלדה ידנית";
            this.cmdGoManual.Visible = false;
            this.cmdGoManual.Click += new System.EventHandler(this.cmdGoManual_Click);
            this.label2.Location = new System.Drawing.Point(370, 73);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(110, 18);
            this.label2.Text = "תוקף (חודש/שנה):";
            this.vldMonth.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.vldMonth.Items.AddRange(new object[] {
            "",
            "01",
            "02",
            "03",
            "04",
            "05",
            "06",
            "07",
            "08",
            "09",
            "10",
            "11",
            "12"});
            this.vldMonth.Location = new System.Drawing.Point(305, 70);
            this.vldMonth.Name = "vldMonth";
            this.vldMonth.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.vldMonth.Size = new System.Drawing.Size(60, 24);
            this.vldMonth.TabIndex = 1;
            this.vldMonth.Tag = "";
            this.vldMonth.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.vldMonth_KeyPress);
            this.vldYear.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.vldYear.Location = new System.Drawing.Point(215, 70);
            this.vldYear.Name = "vldYear";
            this.vldYear.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.vldYear.Size = new System.Drawing.Size(85, 24);
            this.vldYear.TabIndex = 2;
            this.vldYear.Tag = "";
            this.vldYear.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.vldYear_KeyPress);
            this.label7.Location = new System.Drawing.Point(370, 100);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(110, 18);
            this.label7.Text = "סכום עסקה:";
            this.txtTransactionSum.Location = new System.Drawing.Point(225, 98);
            this.txtTransactionSum.Name = "txtTransactionSum";
            this.txtTransactionSum.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txtTransactionSum.Size = new System.Drawing.Size(140, 22);
            this.txtTransactionSum.TabIndex = 3;
            this.txtTransactionSum.TextChanged += new System.EventHandler(this.txtTransactionSum_TextChanged);
            this.txtTransactionSum.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtTransactionSum_KeyDown);
            this.txtTransactionSum.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtTransactionSum_KeyPress_1);
            this.TransSumCalc.Location = new System.Drawing.Point(193, 98);
            this.TransSumCalc.Name = "TransSumCalc";
            this.TransSumCalc.Size = new System.Drawing.Size(28, 22);
            this.TransSumCalc.TabIndex = 15;
            this.TransSumCalc.TabStop = false;
            this.TransSumCalc.Text = "...";
            this.TransSumCalc.UseVisualStyleBackColor = true;
            this.TransSumCalc.Click += new System.EventHandler(this.TransSumCalc_Click);
            this.TransSumCalc.Leave += new System.EventHandler(this.TransSumCalc_Leave);
            this.label3.Location = new System.Drawing.Point(370, 128);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(110, 18);
            this.label3.Text = "תעודת זהות:";
            this.txtID.Location = new System.Drawing.Point(225, 126);
            this.txtID.MaxLength = 9;
            this.txtID.Name = "txtID";
            this.txtID.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txtID.Size = new System.Drawing.Size(140, 22);
            this.txtID.TabIndex = 4;
            this.txtID.Tag = "|||";
            this.txtID.Enter += new System.EventHandler(this.txtID_Enter);
            this.txtID.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtID_KeyPress);
            this.txtID.Leave += new System.EventHandler(this.txtID_Leave);
            this.txtID.MouseClick += new System.Windows.Forms.MouseEventHandler(this.txtID_MouseClick);
            this.label20.Location = new System.Drawing.Point(370, 156);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(110, 18);
            this.label20.Text = "טלפון לקוח:";
            this.txtCustPhone.Location = new System.Drawing.Point(225, 154);
            this.txtCustPhone.Name = "txtCustPhone";
            this.txtCustPhone.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txtCustPhone.Size = new System.Drawing.Size(140, 22);
            this.txtCustPhone.TabIndex = 5;
            this.txtCustPhone.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtCustPhone_KeyDown);
            this.txtCustPhone.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtCustPhone_KeyPress);
            this.label4.Location = new System.Drawing.Point(370, 184);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(110, 18);
            this.label4.Text = "קוד CVV:";
            this.txtCVV.Location = new System.Drawing.Point(305, 182);
            this.txtCVV.MaxLength = 4;
            this.txtCVV.Name = "txtCVV";
            this.txtCVV.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txtCVV.Size = new System.Drawing.Size(60, 22);
            this.txtCVV.TabIndex = 6;
            this.txtCVV.Tag = "|||";
            this.txtCVV.Enter += new System.EventHandler(this.txtCVV_Enter);
            this.txtCVV.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtCVV_KeyPress);
            this.txtCVV.Leave += new System.EventHandler(this.txtCVV_Leave);
            this.txtCVV.MouseClick += new System.Windows.Forms.MouseEventHandler(this.txtCVV_MouseClick);
            this.PicCVV.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.PicCVV.Image = new System.Drawing.Bitmap(70, 30);
            this.PicCVV.Location = new System.Drawing.Point(225, 178);
            this.PicCVV.Name = "PicCVV";
            this.PicCVV.Size = new System.Drawing.Size(72, 32);
            this.PicCVV.TabStop = false;
            this.PicCVV.Visible = false;
            this.chkNotPresent.Location = new System.Drawing.Point(240, 210);
            this.chkNotPresent.Name = "chkNotPresent";
            this.chkNotPresent.Size = new System.Drawing.Size(240, 22);
            this.chkNotPresent.TabIndex = 7;
            this.chkNotPresent.Text = "עסקה טלפונית (לקוח לא נוכח)";
            this.chkNotPresent.UseVisualStyleBackColor = true;
            this.chkRunJ5.Location = new System.Drawing.Point(58, 210);
            this.chkRunJ5.Name = "chkRunJ5";
            this.chkRunJ5.Size = new System.Drawing.Size(170, 22);
            this.chkRunJ5.TabIndex = 8;
            this.chkRunJ5.Text = "עסקה ללא חיוב (J5)";
            this.chkRunJ5.UseVisualStyleBackColor = true;
            this.chkRunJ5.CheckedChanged += new System.EventHandler(this.chkRunJ5_CheckedChanged);
            this.label12.Location = new System.Drawing.Point(370, 238);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(110, 18);
            this.label12.Text = "מספר אישור:";
            this.txtConfirmationCode.Enabled = false;
            this.txtConfirmationCode.Location = new System.Drawing.Point(225, 236);
            this.txtConfirmationCode.MaxLength = 7;
            this.txtConfirmationCode.Name = "txtConfirmationCode";
            this.txtConfirmationCode.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txtConfirmationCode.Size = new System.Drawing.Size(140, 22);
            this.txtConfirmationCode.TabIndex = 9;
            this.txtConfirmationCode.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtConfirmationCode_KeyPress);
            this.label15.ForeColor = System.Drawing.Color.DimGray;
            this.label15.Location = new System.Drawing.Point(58, 236);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(160, 18);
            this.label15.Text = "(לאישור יזום בלבד)";
            this.imgCard.Location = new System.Drawing.Point(20, 42);
            this.imgCard.Name = "imgCard";
            this.imgCard.Size = new System.Drawing.Size(80, 50);
            this.imgCard.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.imgCard.TabStop = false;
            this.imgCard.Visible = false;
            this.lblCardName.ForeColor = System.Drawing.Color.Navy;
            this.lblCardName.Location = new System.Drawing.Point(10, 98);
            this.lblCardName.Name = "lblCardName";
            this.lblCardName.Size = new System.Drawing.Size(170, 20);
            this.lblCardName.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblCardName.Visible = false;
            this.txtCardTrack.Location = new System.Drawing.Point(20, 280);
            this.txtCardTrack.Name = "txtCardTrack";
            this.txtCardTrack.Size = new System.Drawing.Size(100, 22);
            this.txtCardTrack.TabStop = false;
            this.txtCardTrack.Visible = false;
            // 
            // DetailsPanel
            // 
            this.DetailsPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(142)))), ((int)(((byte)(179)))), ((int)(((byte)(231)))));
            this.DetailsPanel.Controls.Add(this.label5);
            this.DetailsPanel.Controls.Add(this.ActionType);
            this.DetailsPanel.Controls.Add(this.label6);
            this.DetailsPanel.Controls.Add(this.currencyType);
            this.DetailsPanel.Controls.Add(this.label8);
            this.DetailsPanel.Controls.Add(this.creditType);
            this.DetailsPanel.Controls.Add(this.cmbClubID);
            this.DetailsPanel.Controls.Add(this.label9);
            this.DetailsPanel.Controls.Add(this.txtPayments);
            this.DetailsPanel.Controls.Add(this.label10);
            this.DetailsPanel.Controls.Add(this.txtFirstPayment);
            this.DetailsPanel.Controls.Add(this.CalcFirstPay);
            this.DetailsPanel.Controls.Add(this.label11);
            this.DetailsPanel.Controls.Add(this.txtOtherPayments);
            this.DetailsPanel.Controls.Add(this.chkStars);
            this.DetailsPanel.Controls.Add(this.lblStars);
            this.DetailsPanel.Controls.Add(this.txtStars);
            this.DetailsPanel.Controls.Add(this.label13);
            this.DetailsPanel.Controls.Add(this.txtClubNumber);
            this.DetailsPanel.Controls.Add(this.label14);
            this.DetailsPanel.Controls.Add(this.txtExtraInfo);
            this.DetailsPanel.HeaderText = "פרטי עסקה";
            this.DetailsPanel.IsExpanded = true;
            this.DetailsPanel.Location = new System.Drawing.Point(10, 32);
            this.DetailsPanel.Name = "DetailsPanel";
            this.DetailsPanel.Size = new System.Drawing.Size(496, 322);
            this.DetailsPanel.Style = panelStyle2;
            this.DetailsPanel.TabIndex = 1;
            this.label5.Location = new System.Drawing.Point(376, 45);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(110, 18);
            this.label5.Text = "סוג עסקה:";
            this.ActionType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ActionType.Location = new System.Drawing.Point(190, 42);
            this.ActionType.Name = "ActionType";
            this.ActionType.Size = new System.Drawing.Size(180, 24);
            this.ActionType.TabIndex = 0;
            this.ActionType.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ActionType_KeyPress);
            this.label6.Location = new System.Drawing.Point(376, 73);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(110, 18);
            this.label6.Text = "מטבע:";
            this.currencyType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.currencyType.Location = new System.Drawing.Point(190, 70);
            this.currencyType.Name = "currencyType";
            this.currencyType.Size = new System.Drawing.Size(180, 24);
            this.currencyType.TabIndex = 1;
            this.currencyType.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.currencyType_KeyPress);
            this.label8.Location = new System.Drawing.Point(376, 101);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(110, 18);
            this.label8.Text = "סוג אשראי:";
            this.creditType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.creditType.Location = new System.Drawing.Point(190, 98);
            this.creditType.Name = "creditType";
            this.creditType.Size = new System.Drawing.Size(180, 24);
            this.creditType.TabIndex = 2;
            this.creditType.SelectedIndexChanged += new System.EventHandler(this.creditType_SelectedIndexChanged);
            this.creditType.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.creditType_KeyPress);
            this.cmbClubID.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbClubID.Location = new System.Drawing.Point(120, 98);
            this.cmbClubID.Name = "cmbClubID";
            this.cmbClubID.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.cmbClubID.Size = new System.Drawing.Size(60, 24);
            this.cmbClubID.TabIndex = 3;
            this.cmbClubID.Visible = false;
            this.label9.Location = new System.Drawing.Point(376, 129);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(110, 18);
            this.label9.Text = "מספר תשלומים:";
            this.txtPayments.Location = new System.Drawing.Point(290, 126);
            this.txtPayments.MaxLength = 2;
            this.txtPayments.Name = "txtPayments";
            this.txtPayments.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txtPayments.Size = new System.Drawing.Size(80, 22);
            this.txtPayments.TabIndex = 4;
            this.txtPayments.Tag = "|||";
            this.txtPayments.TextChanged += new System.EventHandler(this.txtPayments_TextChanged);
            this.txtPayments.Enter += new System.EventHandler(this.txtPayments_Enter);
            this.txtPayments.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtPayments_KeyPress);
            this.txtPayments.Leave += new System.EventHandler(this.txtPayments_Leave);
            this.txtPayments.MouseClick += new System.Windows.Forms.MouseEventHandler(this.txtPayments_MouseClick);
            this.label10.Location = new System.Drawing.Point(376, 157);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(110, 18);
            this.label10.Text = "תשלום ראשון:";
            this.txtFirstPayment.Location = new System.Drawing.Point(250, 154);
            this.txtFirstPayment.Name = "txtFirstPayment";
            this.txtFirstPayment.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txtFirstPayment.Size = new System.Drawing.Size(120, 22);
            this.txtFirstPayment.TabIndex = 5;
            this.txtFirstPayment.TextChanged += new System.EventHandler(this.txtFirstPayment_TextChanged);
            this.txtFirstPayment.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtFirstPayment_KeyDown);
            this.txtFirstPayment.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtFirstPayment_KeyPress);
            this.txtFirstPayment.Leave += new System.EventHandler(this.txtFirstPayment_Leave);
            this.CalcFirstPay.Location = new System.Drawing.Point(218, 154);
            this.CalcFirstPay.Name = "CalcFirstPay";
            this.CalcFirstPay.Size = new System.Drawing.Size(28, 22);
            this.CalcFirstPay.TabIndex = 6;
            this.CalcFirstPay.TabStop = false;
            this.CalcFirstPay.Text = "...";
            this.CalcFirstPay.UseVisualStyleBackColor = true;
            this.label11.Location = new System.Drawing.Point(376, 185);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(110, 18);
            this.label11.Text = "תשלומים נוספים:";
            this.txtOtherPayments.Location = new System.Drawing.Point(250, 182);
            this.txtOtherPayments.Name = "txtOtherPayments";
            this.txtOtherPayments.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txtOtherPayments.Size = new System.Drawing.Size(120, 22);
            this.txtOtherPayments.TabIndex = 7;
            this.chkStars.Location = new System.Drawing.Point(250, 210);
            this.chkStars.Name = "chkStars";
            this.chkStars.Size = new System.Drawing.Size(236, 22);
            this.chkStars.TabIndex = 8;
            this.chkStars.Text = "תשלום בכוכבים / נקודות";
            this.chkStars.UseVisualStyleBackColor = true;
            this.chkStars.CheckedChanged += new System.EventHandler(this.chkStars_CheckedChanged);
            this.chkStars.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.chkStars_KeyPress);
            this.lblStars.Location = new System.Drawing.Point(130, 213);
            this.lblStars.Name = "lblStars";
            this.lblStars.Size = new System.Drawing.Size(110, 18);
            this.lblStars.Text = "סכום בכוכבים:";
            this.txtStars.Location = new System.Drawing.Point(40, 210);
            this.txtStars.Name = "txtStars";
            this.txtStars.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txtStars.Size = new System.Drawing.Size(85, 22);
            this.txtStars.TabIndex = 9;
            this.txtStars.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtStars_KeyDown);
            this.txtStars.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtStars_KeyPress);
            this.label13.Location = new System.Drawing.Point(376, 241);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(110, 18);
            this.label13.Text = "מספר מועדון:";
            this.txtClubNumber.Location = new System.Drawing.Point(190, 238);
            this.txtClubNumber.Name = "txtClubNumber";
            this.txtClubNumber.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txtClubNumber.Size = new System.Drawing.Size(180, 22);
            this.txtClubNumber.TabIndex = 10;
            this.txtClubNumber.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtClubNumber_KeyPress);
            this.label14.Location = new System.Drawing.Point(376, 269);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(110, 18);
            this.label14.Text = "מידע נוסף:";
            this.txtExtraInfo.Location = new System.Drawing.Point(20, 266);
            this.txtExtraInfo.Multiline = true;
            this.txtExtraInfo.Name = "txtExtraInfo";
            this.txtExtraInfo.Size = new System.Drawing.Size(350, 48);
            this.txtExtraInfo.TabIndex = 11;
            this.txtExtraInfo.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtExtraInfo_KeyPress);
            // 
            // CustomerPanel
            // 
            this.CustomerPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(142)))), ((int)(((byte)(179)))), ((int)(((byte)(231)))));
            this.CustomerPanel.Controls.Add(this.label16);
            this.CustomerPanel.Controls.Add(this.cmdPhonePrefix);
            this.CustomerPanel.Controls.Add(this.label17);
            this.CustomerPanel.Controls.Add(this.txtCustomerName);
            this.CustomerPanel.Controls.Add(this.label18);
            this.CustomerPanel.Controls.Add(this.txtAddress);
            this.CustomerPanel.HeaderText = "פרטי לקוח";
            this.CustomerPanel.IsExpanded = true;
            this.CustomerPanel.Location = new System.Drawing.Point(516, 360);
            this.CustomerPanel.Name = "CustomerPanel";
            this.CustomerPanel.Size = new System.Drawing.Size(490, 130);
            this.CustomerPanel.Style = panelStyle2;
            this.CustomerPanel.TabIndex = 2;
            this.label16.Location = new System.Drawing.Point(370, 41);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(110, 18);
            this.label16.Text = "קידומת טלפון:";
            this.cmdPhonePrefix.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmdPhonePrefix.Items.AddRange(new object[] {
            "050",
            "052",
            "053",
            "054",
            "055",
            "058",
            "02",
            "03",
            "04",
            "08",
            "09",
            "072",
            "073",
            "077"});
            this.cmdPhonePrefix.Location = new System.Drawing.Point(285, 38);
            this.cmdPhonePrefix.Name = "cmdPhonePrefix";
            this.cmdPhonePrefix.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.cmdPhonePrefix.Size = new System.Drawing.Size(80, 24);
            this.cmdPhonePrefix.TabIndex = 0;
            this.cmdPhonePrefix.SelectedIndexChanged += new System.EventHandler(this.cmdPhonePrefix_SelectedIndexChanged);
            this.cmdPhonePrefix.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.cmdPhonePrefix_KeyPress);
            this.label17.Location = new System.Drawing.Point(370, 69);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(110, 18);
            this.label17.Text = "שם לקוח:";
            this.txtCustomerName.Location = new System.Drawing.Point(45, 66);
            this.txtCustomerName.Name = "txtCustomerName";
            this.txtCustomerName.Size = new System.Drawing.Size(320, 22);
            this.txtCustomerName.TabIndex = 1;
            this.txtCustomerName.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtCustomerName_KeyPress);
            this.label18.Location = new System.Drawing.Point(370, 97);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(110, 18);
            this.label18.Text = "כתובת:";
            this.txtAddress.Location = new System.Drawing.Point(45, 94);
            this.txtAddress.Name = "txtAddress";
            this.txtAddress.Size = new System.Drawing.Size(320, 22);
            this.txtAddress.TabIndex = 2;
            // 
            // MsgPanel
            // 
            this.MsgPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(142)))), ((int)(((byte)(179)))), ((int)(((byte)(231)))));
            this.MsgPanel.Controls.Add(this.lblShvaMsg);
            this.MsgPanel.Controls.Add(this.PanelPRG);
            this.MsgPanel.HeaderText = "הודעות מערכת";
            this.MsgPanel.IsExpanded = true;
            this.MsgPanel.Location = new System.Drawing.Point(10, 360);
            this.MsgPanel.Name = "MsgPanel";
            this.MsgPanel.Size = new System.Drawing.Size(496, 130);
            this.MsgPanel.Style = panelStyle2;
            this.MsgPanel.TabIndex = 3;
            this.MsgPanel.TabStop = false;
            this.lblShvaMsg.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.lblShvaMsg.ForeColor = System.Drawing.Color.Maroon;
            this.lblShvaMsg.Location = new System.Drawing.Point(110, 30);
            this.lblShvaMsg.Name = "lblShvaMsg";
            this.lblShvaMsg.Size = new System.Drawing.Size(380, 96);
            this.lblShvaMsg.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.PanelPRG.BackColor = System.Drawing.Color.Transparent;
            this.PanelPRG.Location = new System.Drawing.Point(8, 36);
            this.PanelPRG.Name = "PanelPRG";
            this.PanelPRG.Size = new System.Drawing.Size(96, 84);
            // 
            // CmdMakeTransaction / cmdClearData
            // 
            this.CmdMakeTransaction.BackColor = System.Drawing.Color.LightGreen;
            this.CmdMakeTransaction.Font = fontBig;
            this.CmdMakeTransaction.ForeColor = System.Drawing.Color.Black;
            this.CmdMakeTransaction.Location = new System.Drawing.Point(816, 496);
            this.CmdMakeTransaction.Name = "CmdMakeTransaction";
            this.CmdMakeTransaction.Size = new System.Drawing.Size(190, 60);
            this.CmdMakeTransaction.TabIndex = 4;
            this.CmdMakeTransaction.Text = "בצע עסקה";
            this.CmdMakeTransaction.Click += new System.EventHandler(this.CmdMakeTransaction_Click_1);
            this.cmdClearData.BackColor = System.Drawing.Color.Salmon;
            this.cmdClearData.ForeColor = System.Drawing.Color.Black;
            this.cmdClearData.Location = new System.Drawing.Point(816, 562);
            this.cmdClearData.Name = "cmdClearData";
            this.cmdClearData.Size = new System.Drawing.Size(190, 44);
            this.cmdClearData.TabIndex = 5;
            this.cmdClearData.Text = "נקה נתונים";
            this.cmdClearData.Click += new System.EventHandler(this.cmdClearData_Click);
            // 
            // TimePanel
            // 
            this.TimePanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(142)))), ((int)(((byte)(179)))), ((int)(((byte)(231)))));
            this.TimePanel.Controls.Add(this.lblTime);
            this.TimePanel.Controls.Add(this.lblWeekDay);
            this.TimePanel.Controls.Add(this.lblDate);
            this.TimePanel.HeaderText = "תאריך ושעה";
            this.TimePanel.IsExpanded = true;
            this.TimePanel.Location = new System.Drawing.Point(606, 496);
            this.TimePanel.Name = "TimePanel";
            this.TimePanel.Size = new System.Drawing.Size(200, 110);
            this.TimePanel.Style = panelStyle2;
            this.TimePanel.TabIndex = 6;
            this.TimePanel.TabStop = false;
            this.lblTime.Font = new System.Drawing.Font("Arial", 18F, System.Drawing.FontStyle.Bold);
            this.lblTime.ForeColor = System.Drawing.Color.Navy;
            this.lblTime.Location = new System.Drawing.Point(5, 30);
            this.lblTime.Name = "lblTime";
            this.lblTime.Size = new System.Drawing.Size(190, 30);
            this.lblTime.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblWeekDay.Location = new System.Drawing.Point(5, 62);
            this.lblWeekDay.Name = "lblWeekDay";
            this.lblWeekDay.Size = new System.Drawing.Size(190, 20);
            this.lblWeekDay.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblDate.Location = new System.Drawing.Point(5, 84);
            this.lblDate.Name = "lblDate";
            this.lblDate.Size = new System.Drawing.Size(190, 20);
            this.lblDate.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // LogoPanel
            // 
            this.LogoPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(142)))), ((int)(((byte)(179)))), ((int)(((byte)(231)))));
            this.LogoPanel.Controls.Add(this.label21);
            this.LogoPanel.Controls.Add(this.TelraLioLink);
            this.LogoPanel.HeaderText = "TelraLio Standard";
            this.LogoPanel.IsExpanded = true;
            this.LogoPanel.Location = new System.Drawing.Point(308, 496);
            this.LogoPanel.Name = "LogoPanel";
            this.LogoPanel.Size = new System.Drawing.Size(290, 110);
            this.LogoPanel.Style = panelStyle2;
            this.LogoPanel.TabIndex = 7;
            this.LogoPanel.TabStop = false;
            this.label21.Font = fontBig;
            this.label21.ForeColor = System.Drawing.Color.Navy;
            this.label21.Location = new System.Drawing.Point(5, 36);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(280, 26);
            this.label21.Text = "מערכת לסליקת כרטיסי אשראי";
            this.label21.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.TelraLioLink.AutoSize = true;
            this.TelraLioLink.Location = new System.Drawing.Point(65, 72);
            this.TelraLioLink.Name = "TelraLioLink";
            this.TelraLioLink.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.TelraLioLink.TabIndex = 0;
            this.TelraLioLink.Text = "www.TelraLio.example";
            this.TelraLioLink.LinkArea = new System.Windows.Forms.LinkArea(0, 20);
            this.TelraLioLink.Links[0].LinkData = "http://www.telralio.example";
            this.TelraLioLink.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.TelraLioLink_LinkClicked);
            // 
            // nicePanel2
            // 
            this.nicePanel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(142)))), ((int)(((byte)(179)))), ((int)(((byte)(231)))));
            this.nicePanel2.Controls.Add(this.lnkSupportEmail);
            this.nicePanel2.Controls.Add(this.pictureBox5);
            this.nicePanel2.Controls.Add(this.label19);
            this.nicePanel2.HeaderText = "תמיכה";
            this.nicePanel2.IsExpanded = true;
            this.nicePanel2.Location = new System.Drawing.Point(10, 496);
            this.nicePanel2.Name = "nicePanel2";
            this.nicePanel2.Size = new System.Drawing.Size(290, 110);
            this.nicePanel2.Style = panelStyle2;
            this.nicePanel2.TabIndex = 8;
            this.nicePanel2.TabStop = false;
            this.lnkSupportEmail.AutoSize = true;
            this.lnkSupportEmail.Location = new System.Drawing.Point(50, 36);
            this.lnkSupportEmail.Name = "lnkSupportEmail";
            this.lnkSupportEmail.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.lnkSupportEmail.TabIndex = 0;
            this.lnkSupportEmail.Text = "support@TelraLio.example";
            this.lnkSupportEmail.LinkArea = new System.Windows.Forms.LinkArea(0, 24);
            this.lnkSupportEmail.Links[0].LinkData = "mailto:support@telralio.example";
            this.lnkSupportEmail.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkSupportEmail_LinkClicked);
            this.pictureBox5.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pictureBox5.Image = new System.Drawing.Bitmap(40, 40);
            this.pictureBox5.Location = new System.Drawing.Point(60, 62);
            this.pictureBox5.Name = "pictureBox5";
            this.pictureBox5.Size = new System.Drawing.Size(42, 42);
            this.pictureBox5.TabStop = false;
            this.pictureBox5.Click += new System.EventHandler(this.pictureBox5_Click);
            this.pictureBox5.MouseLeave += new System.EventHandler(this.pictureBox5_MouseLeave);
            this.pictureBox5.MouseHover += new System.EventHandler(this.pictureBox5_MouseHover);
            this.label19.Location = new System.Drawing.Point(110, 74);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(170, 18);
            this.label19.Text = "לחצו לתמיכה מרחוק";
            // 
            // imgCreditCards: one blank placeholder per card type (CreditCodes 1..6, index = code - 1)
            // 
            this.imgCreditCards.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.imgCreditCards.ImageSize = new System.Drawing.Size(80, 50);
            for (int i = 1; i <= 6; i++)
                this.imgCreditCards.Images.Add(i.ToString(), new System.Drawing.Bitmap(80, 50));
            this.tmrTime.Tick += new System.EventHandler(this.tmrTime_Tick);
            this.bgw.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgw_DoWork);
            // 
            // FrmMain
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.LightSteelBlue;
            this.ClientSize = new System.Drawing.Size(1016, 660);
            this.Controls.Add(this.MainPanel);
            this.Controls.Add(this.menuStrip1);
            this.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MainMenuStrip = this.menuStrip1;
            this.MaximizeBox = false;
            this.Name = "FrmMain";
            this.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "TelraLio - מערכת לסליקת אשראי";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FrmMain_FormClosed);
            this.Load += new System.EventHandler(this.FrmMain_Load);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.MainPanel.ResumeLayout(false);
            this.CardPanel.ResumeLayout(false);
            this.CardPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PicCVV)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgCard)).EndInit();
            this.DetailsPanel.ResumeLayout(false);
            this.DetailsPanel.PerformLayout();
            this.CustomerPanel.ResumeLayout(false);
            this.CustomerPanel.PerformLayout();
            this.MsgPanel.ResumeLayout(false);
            this.TimePanel.ResumeLayout(false);
            this.LogoPanel.ResumeLayout(false);
            this.nicePanel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox5)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem mnuCredit;
        private System.Windows.Forms.ToolStripMenuItem SearchToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ReprintLastOrderToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ClearDataToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem tltpInsertApproval;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem mnuTransEndOfDay;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem ExitToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mnuChecks;
        private System.Windows.Forms.ToolStripMenuItem ביצועסליקהToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem בצעחיפושToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem שחזרהדפסתעסקהאחרונהToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem הגדרותמערכתToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mnuCheckAccount;
        private System.Windows.Forms.ToolStripMenuItem mnuBilling;
        private System.Windows.Forms.ToolStripMenuItem טעינהמקובץToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem היסטורייתחיוביםToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mnuTools;
        private System.Windows.Forms.ToolStripMenuItem mnuRunCalc;
        private System.Windows.Forms.ToolStripMenuItem mnuBackupDB;
        private System.Windows.Forms.ToolStripMenuItem mnuTechnition;
        private System.Windows.Forms.ToolStripMenuItem tltpVNC;
        private PureComponents.NicePanel.NicePanel MainPanel;
        private PureComponents.NicePanel.NicePanel CardPanel;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtCardNumber;
        private Glass.GlassButton cmdGoManual;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox vldMonth;
        private System.Windows.Forms.ComboBox vldYear;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox txtTransactionSum;
        private System.Windows.Forms.Button TransSumCalc;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtID;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.MaskedTextBox txtCustPhone;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txtCVV;
        private System.Windows.Forms.PictureBox PicCVV;
        private System.Windows.Forms.CheckBox chkNotPresent;
        private System.Windows.Forms.CheckBox chkRunJ5;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.TextBox txtConfirmationCode;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.PictureBox imgCard;
        private System.Windows.Forms.Label lblCardName;
        private System.Windows.Forms.TextBox txtCardTrack;
        private PureComponents.NicePanel.NicePanel DetailsPanel;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.ComboBox ActionType;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.ComboBox currencyType;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.ComboBox creditType;
        private System.Windows.Forms.ComboBox cmbClubID;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox txtPayments;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.TextBox txtFirstPayment;
        private System.Windows.Forms.Button CalcFirstPay;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.TextBox txtOtherPayments;
        private System.Windows.Forms.CheckBox chkStars;
        private System.Windows.Forms.Label lblStars;
        private System.Windows.Forms.TextBox txtStars;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.TextBox txtClubNumber;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.TextBox txtExtraInfo;
        private PureComponents.NicePanel.NicePanel CustomerPanel;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.ComboBox cmdPhonePrefix;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.TextBox txtCustomerName;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.TextBox txtAddress;
        private PureComponents.NicePanel.NicePanel MsgPanel;
        private System.Windows.Forms.Label lblShvaMsg;
        private System.Windows.Forms.Panel PanelPRG;
        private Glass.GlassButton CmdMakeTransaction;
        private Glass.GlassButton cmdClearData;
        private PureComponents.NicePanel.NicePanel TimePanel;
        private System.Windows.Forms.Label lblTime;
        private System.Windows.Forms.Label lblWeekDay;
        private System.Windows.Forms.Label lblDate;
        private PureComponents.NicePanel.NicePanel LogoPanel;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.LinkLabel TelraLioLink;
        private PureComponents.NicePanel.NicePanel nicePanel2;
        private System.Windows.Forms.LinkLabel lnkSupportEmail;
        private System.Windows.Forms.PictureBox pictureBox5;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.ImageList imgCreditCards;
        private System.Windows.Forms.Timer tmrTime;
        private System.ComponentModel.BackgroundWorker bgw;
	}
}
