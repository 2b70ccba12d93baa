namespace TelraLio.Billing
{
    partial class FrmBillingProcess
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
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support
        /// </summary>
        private void InitializeComponent()
        {
            PureComponents.NicePanel.ContainerImage containerImage1 = new PureComponents.NicePanel.ContainerImage();
            PureComponents.NicePanel.HeaderImage headerImage1 = new PureComponents.NicePanel.HeaderImage();
            PureComponents.NicePanel.HeaderImage headerImage2 = new PureComponents.NicePanel.HeaderImage();
            PureComponents.NicePanel.PanelStyle panelStyle1 = new PureComponents.NicePanel.PanelStyle();
            PureComponents.NicePanel.ContainerStyle containerStyle1 = new PureComponents.NicePanel.ContainerStyle();
            PureComponents.NicePanel.PanelHeaderStyle panelHeaderStyle1 = new PureComponents.NicePanel.PanelHeaderStyle();
            PureComponents.NicePanel.PanelHeaderStyle panelHeaderStyle2 = new PureComponents.NicePanel.PanelHeaderStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.BillingPanel = new PureComponents.NicePanel.NicePanel();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.lblProgress = new System.Windows.Forms.Label();
            this.lblHeader = new System.Windows.Forms.Label();
            this.cmdPrint = new Glass.GlassButton();
            this.cmdCardCheck = new Glass.GlassButton();
            this.cmdExit = new Glass.GlassButton();
            this.cmdRun = new Glass.GlassButton();
            this.GrdBillingData = new System.Windows.Forms.DataGridView();
            this.RowID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CarnNum = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ValidityDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.HolderID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.TransSum = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CurrencyType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.result = new System.Windows.Forms.DataGridViewImageColumn();
            this.errDescription = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Status = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CurrencyTypeID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PhoneNum = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CVV = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ExtraData = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CustName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CustAddress = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.FullCard = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ApprovalNum = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.InvoiceID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CustomerEmail = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.lblInvoiceLabel = new System.Windows.Forms.Label();
            this.BillingPanel.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.GrdBillingData)).BeginInit();
            this.SuspendLayout();
            // 
            // BillingPanel
            // 
            this.BillingPanel.BackColor = System.Drawing.Color.Transparent;
            this.BillingPanel.CollapseButton = false;
            containerImage1.Alignment = System.Drawing.ContentAlignment.BottomRight;
            containerImage1.ClipArt = PureComponents.NicePanel.ImageClipArt.None;
            containerImage1.Image = null;
            containerImage1.Size = PureComponents.NicePanel.ContainerImageSize.Small;
            containerImage1.Transparency = 50;
            this.BillingPanel.ContainerImage = containerImage1;
            this.BillingPanel.ContextMenuButton = false;
            this.BillingPanel.Controls.Add(this.splitContainer1);
            this.BillingPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            headerImage1.ClipArt = PureComponents.NicePanel.ImageClipArt.None;
            headerImage1.Image = null;
            this.BillingPanel.FooterImage = headerImage1;
            this.BillingPanel.FooterText = "";
            this.BillingPanel.ForeColor = System.Drawing.Color.Black;
            headerImage2.ClipArt = PureComponents.NicePanel.ImageClipArt.Notes;
            headerImage2.Image = null;
            this.BillingPanel.HeaderImage = headerImage2;
            this.BillingPanel.HeaderText = "נתוני עסקאות לחיוב";
            this.BillingPanel.IsExpanded = true;
            this.BillingPanel.Location = new System.Drawing.Point(0, 0);
            this.BillingPanel.Margin = new System.Windows.Forms.Padding(7, 6, 7, 6);
            this.BillingPanel.Name = "BillingPanel";
            this.BillingPanel.OriginalFooterVisible = true;
            this.BillingPanel.OriginalHeight = 0;
            this.BillingPanel.Resizable = false;
            this.BillingPanel.Size = new System.Drawing.Size(968, 580);
            containerStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(142)))), ((int)(((byte)(179)))), ((int)(((byte)(231)))));
            containerStyle1.BaseColor = System.Drawing.Color.Transparent;
            containerStyle1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(1)))), ((int)(((byte)(45)))), ((int)(((byte)(150)))));
            containerStyle1.BorderStyle = PureComponents.NicePanel.BorderStyle.Solid;
            containerStyle1.CaptionAlign = PureComponents.NicePanel.CaptionAlign.Left;
            containerStyle1.FadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(232)))), ((int)(((byte)(252)))));
            containerStyle1.FillStyle = PureComponents.NicePanel.FillStyle.DiagonalForward;
            containerStyle1.FlashItemBackColor = System.Drawing.Color.Red;
            containerStyle1.FocusItemBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            containerStyle1.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            containerStyle1.ForeColor = System.Drawing.Color.Black;
            containerStyle1.Shape = PureComponents.NicePanel.Shape.Squared;
            panelStyle1.ContainerStyle = containerStyle1;
            panelHeaderStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(9)))), ((int)(((byte)(42)))), ((int)(((byte)(127)))));
            panelHeaderStyle1.ButtonColor = System.Drawing.Color.FromArgb(((int)(((byte)(172)))), ((int)(((byte)(191)))), ((int)(((byte)(227)))));
            panelHeaderStyle1.FadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(145)))), ((int)(((byte)(215)))));
            panelHeaderStyle1.FillStyle = PureComponents.NicePanel.FillStyle.VerticalFading;
            panelHeaderStyle1.FlashBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(122)))), ((int)(((byte)(1)))));
            panelHeaderStyle1.FlashFadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(215)))), ((int)(((byte)(159)))));
            panelHeaderStyle1.FlashForeColor = System.Drawing.Color.White;
            panelHeaderStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            panelHeaderStyle1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(169)))), ((int)(((byte)(198)))), ((int)(((byte)(237)))));
            panelHeaderStyle1.Size = PureComponents.NicePanel.PanelHeaderSize.Small;
            panelStyle1.FooterStyle = panelHeaderStyle1;
            panelHeaderStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(145)))), ((int)(((byte)(215)))));
            panelHeaderStyle2.ButtonColor = System.Drawing.Color.FromArgb(((int)(((byte)(172)))), ((int)(((byte)(191)))), ((int)(((byte)(227)))));
            panelHeaderStyle2.FadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(9)))), ((int)(((byte)(42)))), ((int)(((byte)(127)))));
            panelHeaderStyle2.FillStyle = PureComponents.NicePanel.FillStyle.HorizontalFading;
            panelHeaderStyle2.FlashBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(122)))), ((int)(((byte)(1)))));
            panelHeaderStyle2.FlashFadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(215)))), ((int)(((byte)(159)))));
            panelHeaderStyle2.FlashForeColor = System.Drawing.Color.White;
            panelHeaderStyle2.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            panelHeaderStyle2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            panelHeaderStyle2.Size = PureComponents.NicePanel.PanelHeaderSize.Medium;
            panelHeaderStyle2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            panelStyle1.HeaderStyle = panelHeaderStyle2;
            this.BillingPanel.Style = panelStyle1;
            this.BillingPanel.TabIndex = 15;
            this.BillingPanel.TabStop = false;
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.splitContainer1.IsSplitterFixed = true;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.lblInvoiceLabel);
            this.splitContainer1.Panel1.Controls.Add(this.lblProgress);
            this.splitContainer1.Panel1.Controls.Add(this.lblHeader);
            this.splitContainer1.Panel1.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.cmdPrint);
            this.splitContainer1.Panel2.Controls.Add(this.cmdCardCheck);
            this.splitContainer1.Panel2.Controls.Add(this.cmdExit);
            this.splitContainer1.Panel2.Controls.Add(this.cmdRun);
            this.splitContainer1.Panel2.Controls.Add(this.GrdBillingData);
            this.splitContainer1.Panel2.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.splitContainer1.Size = new System.Drawing.Size(968, 580);
            this.splitContainer1.SplitterDistance = 60;
            this.splitContainer1.TabIndex = 39;
            // 
            // lblProgress
            // 
            this.lblProgress.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblProgress.AutoSize = true;
            this.lblProgress.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.lblProgress.Location = new System.Drawing.Point(622, 33);
            this.lblProgress.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.lblProgress.Name = "lblProgress";
            this.lblProgress.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.lblProgress.Size = new System.Drawing.Size(205, 24);
            this.lblProgress.TabIndex = 66;
            this.lblProgress.Tag = "|||";
            this.lblProgress.Text = "0000 מתוך 0000 שורות";
            this.lblProgress.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblHeader
            // 
            this.lblHeader.AutoSize = true;
            this.lblHeader.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.lblHeader.Location = new System.Drawing.Point(787, 32);
            this.lblHeader.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.lblHeader.Name = "lblHeader";
            this.lblHeader.Size = new System.Drawing.Size(223, 24);
            this.lblHeader.TabIndex = 65;
            this.lblHeader.Tag = "|||";
            this.lblHeader.Text = "כרגע מבצע עיבוד לשורה :";
            this.lblHeader.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // cmdPrint
            // 
            this.cmdPrint.BackColor = System.Drawing.Color.MediumPurple;
            this.cmdPrint.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.cmdPrint.ForeColor = System.Drawing.Color.Black;
            this.cmdPrint.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cmdPrint.Location = new System.Drawing.Point(353, 454);
            this.cmdPrint.Margin = new System.Windows.Forms.Padding(7, 6, 7, 6);
            this.cmdPrint.Name = "cmdPrint";
            this.cmdPrint.Size = new System.Drawing.Size(159, 42);
            this.cmdPrint.TabIndex = 42;
            this.cmdPrint.Text = "הדפסת דוח חיובים";
            this.cmdPrint.Click += new System.EventHandler(this.cmdPrint_Click);
            // 
            // cmdCardCheck
            // 
            this.cmdCardCheck.BackColor = System.Drawing.Color.Orange;
            this.cmdCardCheck.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.cmdCardCheck.ForeColor = System.Drawing.Color.Black;
            this.cmdCardCheck.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cmdCardCheck.Location = new System.Drawing.Point(180, 454);
            this.cmdCardCheck.Margin = new System.Windows.Forms.Padding(7, 6, 7, 6);
            this.cmdCardCheck.Name = "cmdCardCheck";
            this.cmdCardCheck.Size = new System.Drawing.Size(159, 42);
            this.cmdCardCheck.TabIndex = 41;
            this.cmdCardCheck.Text = "בדיקת כרטיסים";
            this.cmdCardCheck.Click += new System.EventHandler(this.cmdCardCheck_Click);
            // 
            // cmdExit
            // 
            this.cmdExit.BackColor = System.Drawing.Color.Salmon;
            this.cmdExit.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.cmdExit.ForeColor = System.Drawing.Color.Black;
            this.cmdExit.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cmdExit.Location = new System.Drawing.Point(802, 454);
            this.cmdExit.Margin = new System.Windows.Forms.Padding(7, 6, 7, 6);
            this.cmdExit.Name = "cmdExit";
            this.cmdExit.Size = new System.Drawing.Size(159, 42);
            this.cmdExit.TabIndex = 40;
            this.cmdExit.Text = "יציאה";
            this.cmdExit.Click += new System.EventHandler(this.cmdExit_Click);
            // 
            // cmdRun
            // 
            this.cmdRun.BackColor = System.Drawing.Color.LightGreen;
            this.cmdRun.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.cmdRun.ForeColor = System.Drawing.Color.Black;
            this.cmdRun.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cmdRun.Location = new System.Drawing.Point(7, 454);
            this.cmdRun.Margin = new System.Windows.Forms.Padding(7, 6, 7, 6);
            this.cmdRun.Name = "cmdRun";
            this.cmdRun.Size = new System.Drawing.Size(159, 42);
            this.cmdRun.TabIndex = 39;
            this.cmdRun.Text = "ביצוע חיוב";
            this.cmdRun.Click += new System.EventHandler(this.cmdRun_Click);
            // 
            // GrdBillingData
            // 
            this.GrdBillingData.AllowUserToAddRows = false;
            this.GrdBillingData.AllowUserToDeleteRows = false;
            this.GrdBillingData.AllowUserToOrderColumns = true;
            this.GrdBillingData.AllowUserToResizeColumns = false;
            this.GrdBillingData.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.GhostWhite;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.LemonChiffon;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.Black;
            this.GrdBillingData.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.GrdBillingData.BackgroundColor = System.Drawing.Color.White;
            this.GrdBillingData.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.GrdBillingData.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.RowID,
            this.CarnNum,
            this.ValidityDate,
            this.HolderID,
            this.TransSum,
            this.CurrencyType,
            this.result,
            this.errDescription,
            this.Status,
            this.CurrencyTypeID,
            this.PhoneNum,
            this.CVV,
            this.ExtraData,
            this.CustName,
            this.CustAddress,
            this.FullCard,
            this.ApprovalNum,
            this.InvoiceID,
            this.CustomerEmail});
            this.GrdBillingData.Dock = System.Windows.Forms.DockStyle.Top;
            this.GrdBillingData.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.GrdBillingData.Location = new System.Drawing.Point(0, 0);
            this.GrdBillingData.MultiSelect = false;
            this.GrdBillingData.Name = "GrdBillingData";
            this.GrdBillingData.ReadOnly = true;
            this.GrdBillingData.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.GrdBillingData.RowHeadersWidth = 30;
            this.GrdBillingData.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.GrdBillingData.Size = new System.Drawing.Size(968, 445);
            this.GrdBillingData.TabIndex = 38;
            // 
            // RowID
            // 
            this.RowID.HeaderText = "שורה";
            this.RowID.MinimumWidth = 6;
            this.RowID.Name = "RowID";
            this.RowID.ReadOnly = true;
            this.RowID.Width = 62;
            // 
            // CarnNum
            // 
            this.CarnNum.HeaderText = "מס כרטיס";
            this.CarnNum.MinimumWidth = 6;
            this.CarnNum.Name = "CarnNum";
            this.CarnNum.ReadOnly = true;
            this.CarnNum.Width = 125;
            // 
            // ValidityDate
            // 
            this.ValidityDate.HeaderText = "תוקף";
            this.ValidityDate.MinimumWidth = 6;
            this.ValidityDate.Name = "ValidityDate";
            this.ValidityDate.ReadOnly = true;
            this.ValidityDate.Width = 62;
            // 
            // HolderID
            // 
            this.HolderID.HeaderText = "תעודת זהות";
            this.HolderID.MinimumWidth = 6;
            this.HolderID.Name = "HolderID";
            this.HolderID.ReadOnly = true;
            this.HolderID.Width = 99;
            // 
            // TransSum
            // 
            this.TransSum.FillWeight = 130F;
            this.TransSum.HeaderText = "סכום לחיוב";
            this.TransSum.MinimumWidth = 6;
            this.TransSum.Name = "TransSum";
            this.TransSum.ReadOnly = true;
            this.TransSum.Width = 120;
            // 
            // CurrencyType
            // 
            this.CurrencyType.HeaderText = "מטבע";
            this.CurrencyType.MinimumWidth = 6;
            this.CurrencyType.Name = "CurrencyType";
            this.CurrencyType.ReadOnly = true;
            this.CurrencyType.Width = 63;
            // 
            // result
            // 
            this.result.HeaderText = "תוצאת חיוב";
            this.result.MinimumWidth = 6;
            this.result.Name = "result";
            this.result.ReadOnly = true;
            this.result.Width = 78;
            // 
            // errDescription
            // 
            this.errDescription.HeaderText = "מידע נוסף";
            this.errDescription.MinimumWidth = 6;
            this.errDescription.Name = "errDescription";
            this.errDescription.ReadOnly = true;
            this.errDescription.Width = 250;
            // 
            // Status
            // 
            this.Status.HeaderText = "Status";
            this.Status.MinimumWidth = 6;
            this.Status.Name = "Status";
            this.Status.ReadOnly = true;
            this.Status.Visible = false;
            this.Status.Width = 125;
            // 
            // CurrencyTypeID
            // 
            this.CurrencyTypeID.HeaderText = "CurrencyTypeID";
            this.CurrencyTypeID.MinimumWidth = 6;
            this.CurrencyTypeID.Name = "CurrencyTypeID";
            this.CurrencyTypeID.ReadOnly = true;
            this.CurrencyTypeID.Visible = false;
            this.CurrencyTypeID.Width = 125;
            // 
            // PhoneNum
            // 
            this.PhoneNum.HeaderText = "PhoneNum";
            this.PhoneNum.MinimumWidth = 6;
            this.PhoneNum.Name = "PhoneNum";
            this.PhoneNum.ReadOnly = true;
            this.PhoneNum.Visible = false;
            this.PhoneNum.Width = 125;
            // 
            // CVV
            // 
            this.CVV.HeaderText = "CVV";
            this.CVV.MinimumWidth = 6;
            this.CVV.Name = "CVV";
            this.CVV.ReadOnly = true;
            this.CVV.Visible = false;
            this.CVV.Width = 125;
            // 
            // ExtraData
            // 
            this.ExtraData.HeaderText = "ExtraData";
            this.ExtraData.MinimumWidth = 6;
            this.ExtraData.Name = "ExtraData";
            this.ExtraData.ReadOnly = true;
            this.ExtraData.Visible = false;
            this.ExtraData.Width = 125;
            // 
            // CustName
            // 
            this.CustName.HeaderText = "שם לקוח";
            this.CustName.MinimumWidth = 6;
            this.CustName.Name = "CustName";
            this.CustName.ReadOnly = true;
            this.CustName.Width = 150;
            // 
            // CustAddress
            // 
            this.CustAddress.HeaderText = "CustAddress";
            this.CustAddress.MinimumWidth = 6;
            this.CustAddress.Name = "CustAddress";
            this.CustAddress.ReadOnly = true;
            this.CustAddress.Visible = false;
            this.CustAddress.Width = 125;
            // 
            // FullCard
            // 
            this.FullCard.HeaderText = "FullCard";
            this.FullCard.MinimumWidth = 6;
            this.FullCard.Name = "FullCard";
            this.FullCard.ReadOnly = true;
            this.FullCard.Visible = false;
            this.FullCard.Width = 125;
            // 
            // ApprovalNum
            // 
            this.ApprovalNum.HeaderText = "ApprovalNum";
            this.ApprovalNum.MinimumWidth = 6;
            this.ApprovalNum.Name = "ApprovalNum";
            this.ApprovalNum.ReadOnly = true;
            this.ApprovalNum.Visible = false;
            this.ApprovalNum.Width = 125;
            // 
            // InvoiceID
            // 
            this.InvoiceID.HeaderText = "InvoiceID";
            this.InvoiceID.MinimumWidth = 6;
            this.InvoiceID.Name = "InvoiceID";
            this.InvoiceID.ReadOnly = true;
            this.InvoiceID.Visible = false;
            this.InvoiceID.Width = 125;
            // 
            // CustomerEmail
            // 
            this.CustomerEmail.HeaderText = "CustomerEmail";
            this.CustomerEmail.MinimumWidth = 6;
            this.CustomerEmail.Name = "CustomerEmail";
            this.CustomerEmail.ReadOnly = true;
            this.CustomerEmail.Visible = false;
            this.CustomerEmail.Width = 125;
            // 
            // lblInvoiceLabel
            // 
            this.lblInvoiceLabel.AutoSize = true;
            this.lblInvoiceLabel.BackColor = System.Drawing.Color.White;
            this.lblInvoiceLabel.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.lblInvoiceLabel.ForeColor = System.Drawing.Color.Red;
            this.lblInvoiceLabel.Location = new System.Drawing.Point(7, 32);
            this.lblInvoiceLabel.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.lblInvoiceLabel.Name = "lblInvoiceLabel";
            this.lblInvoiceLabel.Size = new System.Drawing.Size(226, 24);
            this.lblInvoiceLabel.TabIndex = 67;
            this.lblInvoiceLabel.Tag = "|||";
            this.lblInvoiceLabel.Text = "** מצב שחזור חשבוניות **";
            this.lblInvoiceLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // FrmBillingProcess
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(10F, 19F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(968, 580);
            this.ControlBox = false;
            this.Controls.Add(this.BillingPanel);
            this.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "FrmBillingProcess";
            this.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "FrmBillingProcess";
            this.Load += new System.EventHandler(this.FrmBillingProcess_Load);
            this.BillingPanel.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.GrdBillingData)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private PureComponents.NicePanel.NicePanel BillingPanel;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private Glass.GlassButton cmdCardCheck;
        private Glass.GlassButton cmdExit;
        private Glass.GlassButton cmdRun;
        private System.Windows.Forms.DataGridView GrdBillingData;
        private System.Windows.Forms.Label lblHeader;
        private System.Windows.Forms.Label lblProgress;
        private Glass.GlassButton cmdPrint;
        private System.Windows.Forms.DataGridViewTextBoxColumn RowID;
        private System.Windows.Forms.DataGridViewTextBoxColumn CarnNum;
        private System.Windows.Forms.DataGridViewTextBoxColumn ValidityDate;
        private System.Windows.Forms.DataGridViewTextBoxColumn HolderID;
        private System.Windows.Forms.DataGridViewTextBoxColumn TransSum;
        private System.Windows.Forms.DataGridViewTextBoxColumn CurrencyType;
        private System.Windows.Forms.DataGridViewImageColumn result;
        private System.Windows.Forms.DataGridViewTextBoxColumn errDescription;
        private System.Windows.Forms.DataGridViewTextBoxColumn Status;
        private System.Windows.Forms.DataGridViewTextBoxColumn CurrencyTypeID;
        private System.Windows.Forms.DataGridViewTextBoxColumn PhoneNum;
        private System.Windows.Forms.DataGridViewTextBoxColumn CVV;
        private System.Windows.Forms.DataGridViewTextBoxColumn ExtraData;
        private System.Windows.Forms.DataGridViewTextBoxColumn CustName;
        private System.Windows.Forms.DataGridViewTextBoxColumn CustAddress;
        private System.Windows.Forms.DataGridViewTextBoxColumn FullCard;
        private System.Windows.Forms.DataGridViewTextBoxColumn ApprovalNum;
        private System.Windows.Forms.DataGridViewTextBoxColumn InvoiceID;
        private System.Windows.Forms.DataGridViewTextBoxColumn CustomerEmail;
        private System.Windows.Forms.Label lblInvoiceLabel;
    }
}
