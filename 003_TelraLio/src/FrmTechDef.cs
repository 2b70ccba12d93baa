using System;
using System.IO;
using System.Text;
using System.Data;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Printing;
using System.Data.SqlClient;
using System.Threading;
using System.Diagnostics;
using System.Reflection;

namespace TelraLio
{
	public class FrmTechDef : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Button cmdSave;
		private System.Windows.Forms.Button cmdExit;
		private System.Windows.Forms.ToolTip toolTip1;
		private System.Windows.Forms.FolderBrowserDialog folderBrwsr;
		private System.Windows.Forms.GroupBox grpSettings;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.TextBox txtShvaPath;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ComboBox cmbAutoPrints;
		private System.Windows.Forms.ComboBox cmbShowPrints;
		private System.Windows.Forms.CheckBox chkMSR;
		private System.Windows.Forms.GroupBox grpBussSett;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.TextBox txtPhone;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.TextBox txtCity;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.TextBox txtAddress;
		private System.Windows.Forms.TextBox txtBusinessNum;
		private System.Windows.Forms.TextBox txtBusinessName;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.TextBox txtFooter;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.TextBox txtLogoPath;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.TextBox txtCell;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.TextBox txtFax;
		private System.Windows.Forms.Button CmdBrowse;
		private System.Windows.Forms.Button cmdLogoBrowse;
		private System.Windows.Forms.OpenFileDialog openFileDialog1;
		private System.Windows.Forms.Button CmdDecodeTransFile;
		private System.Windows.Forms.TextBox txtComPort;
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.TextBox txtComSettings;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.DateTimePicker DtAutoTransTime;
		private System.Windows.Forms.Label label14;
		private System.Windows.Forms.TextBox txtCF;
		private System.Windows.Forms.Label label15;
		private System.Windows.Forms.CheckBox chkHideHeader;
		private System.Windows.Forms.TextBox txtPassword;
		private System.Windows.Forms.Label label17;
		private System.Windows.Forms.TextBox txtTerminalNum;
		private System.Windows.Forms.Label label16;
		private System.Windows.Forms.TextBox txtPINPAD;
		private System.Windows.Forms.Label label18;

		public FrmTechDef()
		{
			
		}

		//constructor 
		/// <summary>
		/// Show the form - if ShowAll is set to false, hide all techs controls
		/// </summary>
		public FrmTechDef(bool ShowAll)
		{
			InitializeComponent();
			PopulateFromDB();
			if (!ShowAll)
			{
				HideTechControls();	
			}
		}

		/// <summary>
		/// Hide groupBoxes and buttons that should not be shown
		/// </summary>
		private void HideTechControls()
		{
			grpSettings.Visible = false;
			CmdDecodeTransFile.Visible = false;
		}

		/// <summary>
		/// Populate the form with data from DataBase
		/// </summary>
		private void PopulateFromDB()
		{
			//get business details
			clsDBLayer db = new clsDBLayer();
			DataSet dsCreditSett = db.GetCreditSettings();
			DataSet dsBusinessSett = db.GetBusinessDetails();
			LoadBussinessSettings(dsBusinessSett);
			LoadCreditSettings(dsCreditSett);
			
			//set to null;
			dsCreditSett     = null;
			dsBusinessSett   = null;
		}

		/// <summary>
		/// LoadCreditSettings(DataSet creditsett) - 
		/// load the credit settings from the dataset to screen
		/// </summary>
		private void LoadCreditSettings(DataSet creditsett)
		{
			//credit
			chkMSR.Checked          = Convert.ToBoolean(creditsett.Tables["CreditSettings"].Rows[0].ItemArray[0].ToString());
            cmbShowPrints.SelectedIndex = Convert.ToInt32(creditsett.Tables["CreditSettings"].Rows[0].ItemArray[1].ToString());
            cmbAutoPrints.SelectedIndex = Convert.ToInt32(creditsett.Tables["CreditSettings"].Rows[0].ItemArray[2].ToString()) + 1;
            txtShvaPath.Text        = creditsett.Tables["CreditSettings"].Rows[0].ItemArray[3].ToString();
            txtComPort.Text         = creditsett.Tables["CreditSettings"].Rows[0].ItemArray[4].ToString();
			txtComSettings.Text     = creditsett.Tables["CreditSettings"].Rows[0].ItemArray[5].ToString();
			if (creditsett.Tables["CreditSettings"].Rows[0].ItemArray[6].ToString().Length > 0)
			{
				DtAutoTransTime.Value   = Convert.ToDateTime(creditsett.Tables["CreditSettings"].Rows[0].ItemArray[6].ToString());
			}
			txtTerminalNum.Text     = creditsett.Tables["CreditSettings"].Rows[0].ItemArray[8].ToString();
			//get password and decrypt it
			string encpass = creditsett.Tables["CreditSettings"].Rows[0].ItemArray[9].ToString();
			if (encpass.Length > 0)
			{
				txtPassword.Text          = EncryptDecrypt.EncDec.Decrypt(encpass,clsCommonLib.GetCryptKey());
			}
			else
			{
				txtPassword.Text = "";
			}
			txtPINPAD.Text          = creditsett.Tables["CreditSettings"].Rows[0].ItemArray[10].ToString();
		}

		/// <summary>
		/// LoadBussinessSettings(DataSet businesssett) - 
		/// load the business settings from the dataset to screen
		/// </summary>
		private void LoadBussinessSettings(DataSet businesssett)
		{
			//business
			txtBusinessName.Text    = businesssett.Tables["BusinessDetails"].Rows[0].ItemArray[0].ToString();	
			txtBusinessNum.Text     = businesssett.Tables["BusinessDetails"].Rows[0].ItemArray[1].ToString();
			txtAddress.Text         = businesssett.Tables["BusinessDetails"].Rows[0].ItemArray[2].ToString();		
			txtCity.Text            = businesssett.Tables["BusinessDetails"].Rows[0].ItemArray[3].ToString();		
			txtPhone.Text           = businesssett.Tables["BusinessDetails"].Rows[0].ItemArray[4].ToString();
			txtFax.Text             = businesssett.Tables["BusinessDetails"].Rows[0].ItemArray[5].ToString();
			txtCell.Text            = businesssett.Tables["BusinessDetails"].Rows[0].ItemArray[6].ToString();
			string logopath         = businesssett.Tables["BusinessDetails"].Rows[0].ItemArray[7].ToString(); 
			txtLogoPath.Text        = logopath.Replace("file://","");
			txtFooter.Text          = businesssett.Tables["BusinessDetails"].Rows[0].ItemArray[8].ToString();
			txtCF.Text				= businesssett.Tables["BusinessDetails"].Rows[0].ItemArray[9].ToString();
			chkHideHeader.Checked   = Convert.ToBoolean(businesssett.Tables["BusinessDetails"].Rows[0].ItemArray[10]);
			
		}

		/// <summary>
		/// cmdExit_Click(...) - Exit without saving
		/// </summary>
		private void cmdExit_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		/// <summary>
		/// CmdBrowse_Click - Browse for ShvaPath
		/// </summary>
		private void CmdBrowse_Click(object sender, System.EventArgs e)
		{
			if (folderBrwsr.ShowDialog() == DialogResult.OK)
			{
				txtShvaPath.Text = folderBrwsr.SelectedPath;
			}
		}

		/// <summary>
		/// cmdLogoBrowse_Click - Browse for logo file
		/// </summary>
		private void cmdLogoBrowse_Click(object sender, System.EventArgs e)
		{
			openFileDialog1.InitialDirectory = @"c:\";
			openFileDialog1.Filter = "Bmp files (*.bmp)|*.bmp|Jpeg files (*.jpg)|*.jpg|Gif files (*.gif)|*.gif|Png files (*.png)|*.png|All files (*.*)|*.*";
			openFileDialog1.FilterIndex = 2;
			openFileDialog1.RestoreDirectory = true;
			if (openFileDialog1.ShowDialog() == DialogResult.OK)
			{
				txtLogoPath.Text = openFileDialog1.FileName;
			}
		}

		/// <summary>
		/// cmdSave_Click(...) Save user settings
		/// </summary>
		private void cmdSave_Click(object sender, System.EventArgs e)
		{
			SaveSettings();
		}

		/// <summary>
		/// SaveSettings() - save settings (both business and credit)
		/// </summary>
		private void SaveSettings()
		{
			if (!SaveCreditSettings())
			{
				MessageBox.Show("שגיאה בשמירה הגדרות אשראי","שמירה",MessageBoxButtons.OK,MessageBoxIcon.Error);
				return;
			}
			if (!SaveBusinessSettings())
			{
				MessageBox.Show("שגיאה בשמירה הגדרות עסק","שמירה",MessageBoxButtons.OK,MessageBoxIcon.Error);	
				return;
			}
			MessageBox.Show("על מנת שההגדרות יכנסו לתוקף, אנא צאו מהתוכנה וכנסו אליה שוב","שמירה",MessageBoxButtons.OK,MessageBoxIcon.Warning);
			Close();
		}
		
		/// <summary>
		/// SaveBusinessSettings() - save business settings
		/// </summary>
		private bool SaveBusinessSettings()
		{
			clsDBLayer db = new clsDBLayer();
			string logopath = "file://" + txtLogoPath.Text;
			return db.SetBusinessSettings(txtBusinessName.Text,
											txtBusinessNum.Text,
											txtAddress.Text,
											txtCity.Text,
											txtPhone.Text,
											txtFax.Text,
											txtCell.Text,
											logopath,
											txtFooter.Text,
											txtCF.Text,
											chkHideHeader.Checked);
											
		}

		/// <summary>
		/// SaveCreditSettings() - save credit settings
		/// </summary>
		private bool SaveCreditSettings()
		{
			clsDBLayer db = new clsDBLayer();
			//encrypt password
			string encpass = EncryptDecrypt.EncDec.Encrypt(txtPassword.Text,clsCommonLib.GetCryptKey());
			return db.SetCreditSettings(chkMSR.Checked,
											cmbShowPrints.SelectedIndex,
                                            cmbAutoPrints.SelectedIndex - 1,
											txtShvaPath.Text,
											txtComPort.Text,
                                            txtComSettings.Text,
                                            DtAutoTransTime.Value.ToString("HH:mm"),
                                            txtTerminalNum.Text,
											encpass,txtPINPAD.Text);
		}
		
		/// <summary>
		/// CmdDecodeTransFile_Click - open trans file and present it in notepad
		/// </summary>
		private void CmdDecodeTransFile_Click(object sender, System.EventArgs e)
		{
			string untempfilepath = System.IO.Path.Combine(System.IO.Path.GetTempPath().ToString(),"DecodedFile" + System.DateTime.Now.ToString("ddmmyyhhmmss") + ".txt");
			try
			{
				string fname;
				string dllpath          = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
				openFileDialog1.InitialDirectory = dllpath + @"\TransLogs";
				openFileDialog1.Filter  = "Text files (*.txt)|*.txt";
				openFileDialog1.FilterIndex = 2;
				openFileDialog1.RestoreDirectory = true;
				if (openFileDialog1.ShowDialog() == DialogResult.OK)
				{
					fname = openFileDialog1.FileName;
					if (!File.Exists(fname))
					{
						return;
					}
					StreamReader sr = new StreamReader(fname,Encoding.GetEncoding(1255));
					string unencline;
					TextWriter tw = new StreamWriter(untempfilepath,true);
					//Loop through lines
					while (!sr.EndOfStream)
					{
						unencline = EncryptDecrypt.EncDec.Decrypt(sr.ReadLine(),"TRANS_LOG_KEY_PLACEHOLDER");
						tw.WriteLine(unencline);
					}
					tw.Close();
					sr.Close();
					//Open file in notepad
					Process.Start("NotePad.exe",untempfilepath);
					//wait 3 seconds
					Thread.Sleep(3000);
					if (File.Exists(untempfilepath))
					{
						File.Delete(untempfilepath);
					}
				}
			}
			catch
			{
				MessageBox.Show("שגיאה בפענוח קובץ");
			}
			finally
			{
				if (File.Exists(untempfilepath))
				{
					File.Delete(untempfilepath);
				}
			}
		}

		//CLEANUP
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region DESIGNER CODE - do not edit this method, use the form editor!
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmTechDef));
			this.cmdSave = new System.Windows.Forms.Button();
			this.cmdExit = new System.Windows.Forms.Button();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.folderBrwsr = new System.Windows.Forms.FolderBrowserDialog();
			this.grpSettings = new System.Windows.Forms.GroupBox();
			this.txtPassword = new System.Windows.Forms.TextBox();
			this.label17 = new System.Windows.Forms.Label();
			this.txtTerminalNum = new System.Windows.Forms.TextBox();
			this.label16 = new System.Windows.Forms.Label();
			this.txtCF = new System.Windows.Forms.TextBox();
			this.label15 = new System.Windows.Forms.Label();
			this.txtComSettings = new System.Windows.Forms.TextBox();
			this.txtComPort = new System.Windows.Forms.TextBox();
			this.label13 = new System.Windows.Forms.Label();
			this.CmdBrowse = new System.Windows.Forms.Button();
			this.label3 = new System.Windows.Forms.Label();
			this.txtShvaPath = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.cmbAutoPrints = new System.Windows.Forms.ComboBox();
			this.cmbShowPrints = new System.Windows.Forms.ComboBox();
			this.chkMSR = new System.Windows.Forms.CheckBox();
			this.grpBussSett = new System.Windows.Forms.GroupBox();
			this.chkHideHeader = new System.Windows.Forms.CheckBox();
			this.cmdLogoBrowse = new System.Windows.Forms.Button();
			this.label12 = new System.Windows.Forms.Label();
			this.txtFooter = new System.Windows.Forms.TextBox();
			this.label11 = new System.Windows.Forms.Label();
			this.txtLogoPath = new System.Windows.Forms.TextBox();
			this.label10 = new System.Windows.Forms.Label();
			this.txtCell = new System.Windows.Forms.TextBox();
			this.label9 = new System.Windows.Forms.Label();
			this.txtFax = new System.Windows.Forms.TextBox();
			this.txtCity = new System.Windows.Forms.TextBox();
			this.label8 = new System.Windows.Forms.Label();
			this.txtAddress = new System.Windows.Forms.TextBox();
			this.txtBusinessNum = new System.Windows.Forms.TextBox();
			this.txtBusinessName = new System.Windows.Forms.TextBox();
			this.label7 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.txtPhone = new System.Windows.Forms.TextBox();
			this.label5 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
			this.CmdDecodeTransFile = new System.Windows.Forms.Button();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.DtAutoTransTime = new System.Windows.Forms.DateTimePicker();
			this.label14 = new System.Windows.Forms.Label();
			this.txtPINPAD = new System.Windows.Forms.TextBox();
			this.label18 = new System.Windows.Forms.Label();
			this.grpSettings.SuspendLayout();
			this.grpBussSett.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// cmdSave
			// 
			this.cmdSave.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(192)), ((System.Byte)(255)), ((System.Byte)(192)));
			this.cmdSave.Location = new System.Drawing.Point(12, 514);
			this.cmdSave.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
			this.cmdSave.Name = "cmdSave";
			this.cmdSave.Size = new System.Drawing.Size(152, 47);
			this.cmdSave.TabIndex = 0;
			this.cmdSave.Text = "שמור הגדרות";
			this.cmdSave.UseVisualStyleBackColor = false;
			this.cmdSave.Click += new System.EventHandler(this.cmdSave_Click);
			// 
			// cmdExit
			// 
			this.cmdExit.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(192)), ((System.Byte)(192)));
			this.cmdExit.Location = new System.Drawing.Point(172, 514);
			this.cmdExit.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
			this.cmdExit.Name = "cmdExit";
			this.cmdExit.Size = new System.Drawing.Size(147, 47);
			this.cmdExit.TabIndex = 1;
			this.cmdExit.Text = "יציאה ללא שמירה";
			this.cmdExit.UseVisualStyleBackColor = false;
			this.cmdExit.Click += new System.EventHandler(this.cmdExit_Click);
			// 
			// folderBrwsr
			// 
			this.folderBrwsr.ShowNewFolderButton = false;
			// 
			// grpSettings
			// 
			this.grpSettings.Controls.Add(this.txtPINPAD);
			this.grpSettings.Controls.Add(this.label18);
			this.grpSettings.Controls.Add(this.txtPassword);
			this.grpSettings.Controls.Add(this.label17);
			this.grpSettings.Controls.Add(this.txtTerminalNum);
			this.grpSettings.Controls.Add(this.label16);
			this.grpSettings.Controls.Add(this.txtCF);
			this.grpSettings.Controls.Add(this.label15);
			this.grpSettings.Controls.Add(this.txtComSettings);
			this.grpSettings.Controls.Add(this.txtComPort);
			this.grpSettings.Controls.Add(this.label13);
			this.grpSettings.Controls.Add(this.CmdBrowse);
			this.grpSettings.Controls.Add(this.label3);
			this.grpSettings.Controls.Add(this.txtShvaPath);
			this.grpSettings.Controls.Add(this.label2);
			this.grpSettings.Controls.Add(this.label1);
			this.grpSettings.Controls.Add(this.cmbAutoPrints);
			this.grpSettings.Controls.Add(this.cmbShowPrints);
			this.grpSettings.Controls.Add(this.chkMSR);
			this.grpSettings.Location = new System.Drawing.Point(12, 12);
			this.grpSettings.Name = "grpSettings";
			this.grpSettings.Size = new System.Drawing.Size(624, 148);
			this.grpSettings.TabIndex = 9;
			this.grpSettings.TabStop = false;
			this.grpSettings.Text = "הגדרות אשראי";
			// 
			// txtPassword
			// 
			this.txtPassword.Location = new System.Drawing.Point(240, 27);
			this.txtPassword.Name = "txtPassword";
			this.txtPassword.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.txtPassword.Size = new System.Drawing.Size(103, 22);
			this.txtPassword.TabIndex = 31;
			// 
			// label17
			// 
			this.label17.AutoSize = true;
			this.label17.Location = new System.Drawing.Point(349, 30);
			this.label17.Name = "label17";
			this.label17.Size = new System.Drawing.Size(44, 16);
			this.label17.TabIndex = 30;
			this.label17.Text = "סיסמה";
			// 
			// txtTerminalNum
			// 
			this.txtTerminalNum.Location = new System.Drawing.Point(399, 27);
			this.txtTerminalNum.Name = "txtTerminalNum";
			this.txtTerminalNum.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.txtTerminalNum.Size = new System.Drawing.Size(87, 22);
			this.txtTerminalNum.TabIndex = 29;
			// 
			// label16
			// 
			this.label16.AutoSize = true;
			this.label16.Location = new System.Drawing.Point(501, 30);
			this.label16.Name = "label16";
			this.label16.Size = new System.Drawing.Size(71, 16);
			this.label16.TabIndex = 28;
			this.label16.Text = "מספר מסוף";
			// 
			// txtCF
			// 
			this.txtCF.Location = new System.Drawing.Point(16, 80);
			this.txtCF.Name = "txtCF";
			this.txtCF.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.txtCF.Size = new System.Drawing.Size(121, 22);
			this.txtCF.TabIndex = 27;
			// 
			// label15
			// 
			this.label15.AutoSize = true;
			this.label15.Location = new System.Drawing.Point(142, 83);
			this.label15.Name = "label15";
			this.label15.Size = new System.Drawing.Size(81, 16);
			this.label15.TabIndex = 26;
			this.label15.Text = "תכונות ללקוח";
			// 
			// txtComSettings
			// 
			this.txtComSettings.Location = new System.Drawing.Point(16, 53);
			this.txtComSettings.Name = "txtComSettings";
			this.txtComSettings.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.txtComSettings.Size = new System.Drawing.Size(88, 22);
			this.txtComSettings.TabIndex = 25;
			// 
			// txtComPort
			// 
			this.txtComPort.Location = new System.Drawing.Point(108, 53);
			this.txtComPort.Name = "txtComPort";
			this.txtComPort.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.txtComPort.Size = new System.Drawing.Size(29, 22);
			this.txtComPort.TabIndex = 23;
			// 
			// label13
			// 
			this.label13.AutoSize = true;
			this.label13.Location = new System.Drawing.Point(142, 56);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(92, 16);
			this.label13.TabIndex = 22;
			this.label13.Text = "הגדרות הדפסה";
			// 
			// CmdBrowse
			// 
			this.CmdBrowse.BackColor = System.Drawing.Color.White;
			this.CmdBrowse.Location = new System.Drawing.Point(240, 113);
			this.CmdBrowse.Name = "CmdBrowse";
			this.CmdBrowse.Size = new System.Drawing.Size(30, 22);
			this.CmdBrowse.TabIndex = 16;
			this.CmdBrowse.Text = "...";
			this.CmdBrowse.UseVisualStyleBackColor = false;
			this.CmdBrowse.Click += new System.EventHandler(this.CmdBrowse_Click);
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(501, 113);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(74, 16);
			this.label3.TabIndex = 15;
			this.label3.Text = "נתיב לשב\"א";
			// 
			// txtShvaPath
			// 
			this.txtShvaPath.Enabled = false;
			this.txtShvaPath.Location = new System.Drawing.Point(276, 113);
			this.txtShvaPath.Name = "txtShvaPath";
			this.txtShvaPath.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.txtShvaPath.Size = new System.Drawing.Size(210, 22);
			this.txtShvaPath.TabIndex = 14;
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(501, 86);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(96, 16);
			this.label2.TabIndex = 13;
			this.label2.Text = "הדפס אוטומטית";
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(501, 56);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(103, 16);
			this.label1.TabIndex = 12;
			this.label1.Text = "הצג תדפיסים לפי";
			// 
			// cmbAutoPrints
			// 
			this.cmbAutoPrints.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbAutoPrints.FormattingEnabled = true;
			this.cmbAutoPrints.Items.AddRange(new object[] {
            "ללא הדפסה אוטומטית",
            "שני עותקים",
            "עותק חתימה",
            "עותק לקוח"});
			this.cmbAutoPrints.Location = new System.Drawing.Point(332, 83);
			this.cmbAutoPrints.Name = "cmbAutoPrints";
			this.cmbAutoPrints.Size = new System.Drawing.Size(154, 24);
			this.cmbAutoPrints.TabIndex = 11;
			// 
			// cmbShowPrints
			// 
			this.cmbShowPrints.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbShowPrints.FormattingEnabled = true;
			this.cmbShowPrints.Items.AddRange(new object[] {
            "רחב-שני עותקים",
            "רחב-עותק חתימה",
            "רחב-עותק לקוח",
            "צר-שני עותקים",
            "צר-עותק חתימה",
            "צר-עותק לקוח",
            "תדפיס מלא על עמוד אחד"});
			this.cmbShowPrints.Location = new System.Drawing.Point(240, 53);
			this.cmbShowPrints.Name = "cmbShowPrints";
			this.cmbShowPrints.Size = new System.Drawing.Size(246, 24);
			this.cmbShowPrints.TabIndex = 10;
			// 
			// chkMSR
			// 
			this.chkMSR.AutoSize = true;
			this.chkMSR.Location = new System.Drawing.Point(16, 27);
			this.chkMSR.Name = "chkMSR";
			this.chkMSR.Size = new System.Drawing.Size(164, 20);
			this.chkMSR.TabIndex = 9;
			this.chkMSR.Text = "קיים קורא כרטיסי אשראי";
			this.chkMSR.UseVisualStyleBackColor = true;
			// 
			// grpBussSett
			// 
			this.grpBussSett.Controls.Add(this.chkHideHeader);
			this.grpBussSett.Controls.Add(this.cmdLogoBrowse);
			this.grpBussSett.Controls.Add(this.label12);
			this.grpBussSett.Controls.Add(this.txtFooter);
			this.grpBussSett.Controls.Add(this.label11);
			this.grpBussSett.Controls.Add(this.txtLogoPath);
			this.grpBussSett.Controls.Add(this.label10);
			this.grpBussSett.Controls.Add(this.txtCell);
			this.grpBussSett.Controls.Add(this.label9);
			this.grpBussSett.Controls.Add(this.txtFax);
			this.grpBussSett.Controls.Add(this.txtCity);
			this.grpBussSett.Controls.Add(this.label8);
			this.grpBussSett.Controls.Add(this.txtAddress);
			this.grpBussSett.Controls.Add(this.txtBusinessNum);
			this.grpBussSett.Controls.Add(this.txtBusinessName);
			this.grpBussSett.Controls.Add(this.label7);
			this.grpBussSett.Controls.Add(this.label4);
			this.grpBussSett.Controls.Add(this.txtPhone);
			this.grpBussSett.Controls.Add(this.label5);
			this.grpBussSett.Controls.Add(this.label6);
			this.grpBussSett.Location = new System.Drawing.Point(12, 226);
			this.grpBussSett.Name = "grpBussSett";
			this.grpBussSett.Size = new System.Drawing.Size(624, 281);
			this.grpBussSett.TabIndex = 10;
			this.grpBussSett.TabStop = false;
			this.grpBussSett.Text = "הגדרות עסק";
			// 
			// chkHideHeader
			// 
			this.chkHideHeader.AutoSize = true;
			this.chkHideHeader.Location = new System.Drawing.Point(89, 146);
			this.chkHideHeader.Name = "chkHideHeader";
			this.chkHideHeader.Size = new System.Drawing.Size(184, 20);
			this.chkHideHeader.TabIndex = 31;
			this.chkHideHeader.Text = "לא להציג פרטי עסק בהדפסה";
			this.chkHideHeader.UseVisualStyleBackColor = true;
			// 
			// cmdLogoBrowse
			// 
			this.cmdLogoBrowse.BackColor = System.Drawing.Color.White;
			this.cmdLogoBrowse.Location = new System.Drawing.Point(16, 172);
			this.cmdLogoBrowse.Name = "cmdLogoBrowse";
			this.cmdLogoBrowse.Size = new System.Drawing.Size(30, 22);
			this.cmdLogoBrowse.TabIndex = 30;
			this.cmdLogoBrowse.Text = "...";
			this.cmdLogoBrowse.UseVisualStyleBackColor = false;
			this.cmdLogoBrowse.Click += new System.EventHandler(this.cmdLogoBrowse_Click);
			// 
			// label12
			// 
			this.label12.AutoSize = true;
			this.label12.Location = new System.Drawing.Point(501, 200);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(84, 16);
			this.label12.TabIndex = 29;
			this.label12.Text = "סיומת הדפסה";
			// 
			// txtFooter
			// 
			this.txtFooter.Location = new System.Drawing.Point(33, 200);
			this.txtFooter.Multiline = true;
			this.txtFooter.Name = "txtFooter";
			this.txtFooter.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
			this.txtFooter.Size = new System.Drawing.Size(453, 74);
			this.txtFooter.TabIndex = 28;
			this.txtFooter.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// label11
			// 
			this.label11.AutoSize = true;
			this.label11.Location = new System.Drawing.Point(501, 172);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(63, 16);
			this.label11.TabIndex = 27;
			this.label11.Text = "נתיב ללוגו";
			// 
			// txtLogoPath
			// 
			this.txtLogoPath.Enabled = false;
			this.txtLogoPath.Location = new System.Drawing.Point(52, 172);
			this.txtLogoPath.Name = "txtLogoPath";
			this.txtLogoPath.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.txtLogoPath.Size = new System.Drawing.Size(434, 22);
			this.txtLogoPath.TabIndex = 26;
			// 
			// label10
			// 
			this.label10.AutoSize = true;
			this.label10.Location = new System.Drawing.Point(501, 144);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(43, 16);
			this.label10.TabIndex = 25;
			this.label10.Text = "סלולרי";
			// 
			// txtCell
			// 
			this.txtCell.Location = new System.Drawing.Point(290, 144);
			this.txtCell.Name = "txtCell";
			this.txtCell.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
			this.txtCell.Size = new System.Drawing.Size(196, 22);
			this.txtCell.TabIndex = 24;
			this.txtCell.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// label9
			// 
			this.label9.AutoSize = true;
			this.label9.Location = new System.Drawing.Point(227, 113);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(32, 16);
			this.label9.TabIndex = 23;
			this.label9.Text = "פקס";
			// 
			// txtFax
			// 
			this.txtFax.Location = new System.Drawing.Point(16, 113);
			this.txtFax.Name = "txtFax";
			this.txtFax.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
			this.txtFax.Size = new System.Drawing.Size(196, 22);
			this.txtFax.TabIndex = 22;
			this.txtFax.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// txtCity
			// 
			this.txtCity.Location = new System.Drawing.Point(16, 83);
			this.txtCity.Name = "txtCity";
			this.txtCity.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
			this.txtCity.Size = new System.Drawing.Size(142, 22);
			this.txtCity.TabIndex = 21;
			this.txtCity.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// label8
			// 
			this.label8.AutoSize = true;
			this.label8.Location = new System.Drawing.Point(164, 86);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(26, 16);
			this.label8.TabIndex = 20;
			this.label8.Text = "עיר";
			// 
			// txtAddress
			// 
			this.txtAddress.Location = new System.Drawing.Point(196, 83);
			this.txtAddress.Name = "txtAddress";
			this.txtAddress.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
			this.txtAddress.Size = new System.Drawing.Size(290, 22);
			this.txtAddress.TabIndex = 19;
			this.txtAddress.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// txtBusinessNum
			// 
			this.txtBusinessNum.Location = new System.Drawing.Point(290, 56);
			this.txtBusinessNum.Name = "txtBusinessNum";
			this.txtBusinessNum.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
			this.txtBusinessNum.Size = new System.Drawing.Size(196, 22);
			this.txtBusinessNum.TabIndex = 18;
			this.txtBusinessNum.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// txtBusinessName
			// 
			this.txtBusinessName.Location = new System.Drawing.Point(16, 28);
			this.txtBusinessName.Name = "txtBusinessName";
			this.txtBusinessName.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
			this.txtBusinessName.Size = new System.Drawing.Size(470, 22);
			this.txtBusinessName.TabIndex = 17;
			this.txtBusinessName.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// label7
			// 
			this.label7.AutoSize = true;
			this.label7.Location = new System.Drawing.Point(501, 31);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(61, 16);
			this.label7.TabIndex = 16;
			this.label7.Text = "שם העסק";
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(501, 113);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(38, 16);
			this.label4.TabIndex = 15;
			this.label4.Text = "טלפון";
			// 
			// txtPhone
			// 
			this.txtPhone.Location = new System.Drawing.Point(290, 113);
			this.txtPhone.Name = "txtPhone";
			this.txtPhone.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
			this.txtPhone.Size = new System.Drawing.Size(196, 22);
			this.txtPhone.TabIndex = 14;
			this.txtPhone.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(501, 86);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(34, 16);
			this.label5.TabIndex = 13;
			this.label5.Text = "רחוב";
			// 
			// label6
			// 
			this.label6.AutoSize = true;
			this.label6.Location = new System.Drawing.Point(501, 56);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(76, 16);
			this.label6.TabIndex = 12;
			this.label6.Text = "עוסק מורשה";
			// 
			// openFileDialog1
			// 
			this.openFileDialog1.FileName = "openFileDialog1";
			// 
			// CmdDecodeTransFile
			// 
			this.CmdDecodeTransFile.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(192)), ((System.Byte)(128)));
			this.CmdDecodeTransFile.Location = new System.Drawing.Point(484, 514);
			this.CmdDecodeTransFile.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
			this.CmdDecodeTransFile.Name = "CmdDecodeTransFile";
			this.CmdDecodeTransFile.Size = new System.Drawing.Size(152, 47);
			this.CmdDecodeTransFile.TabIndex = 11;
			this.CmdDecodeTransFile.Text = "שחזר קובץ עסקאות";
			this.CmdDecodeTransFile.UseVisualStyleBackColor = false;
			this.CmdDecodeTransFile.Click += new System.EventHandler(this.CmdDecodeTransFile_Click);
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.DtAutoTransTime);
			this.groupBox1.Controls.Add(this.label14);
			this.groupBox1.Location = new System.Drawing.Point(12, 166);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(624, 54);
			this.groupBox1.TabIndex = 12;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "הגדרות שידור";
			// 
			// DtAutoTransTime
			// 
			this.DtAutoTransTime.CustomFormat = "HH:mm";
			this.DtAutoTransTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.DtAutoTransTime.Location = new System.Drawing.Point(426, 26);
			this.DtAutoTransTime.Name = "DtAutoTransTime";
			this.DtAutoTransTime.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
			this.DtAutoTransTime.ShowUpDown = true;
			this.DtAutoTransTime.Size = new System.Drawing.Size(60, 22);
			this.DtAutoTransTime.TabIndex = 30;
			this.DtAutoTransTime.Value = new System.DateTime(2008, 4, 26, 0, 0, 0, 0);
			// 
			// label14
			// 
			this.label14.AutoSize = true;
			this.label14.Location = new System.Drawing.Point(501, 29);
			this.label14.Name = "label14";
			this.label14.Size = new System.Drawing.Size(109, 16);
			this.label14.TabIndex = 29;
			this.label14.Text = "זמן שידור אוטומטי";
			// 
			// txtPINPAD
			// 
			this.txtPINPAD.Location = new System.Drawing.Point(16, 110);
			this.txtPINPAD.Name = "txtPINPAD";
			this.txtPINPAD.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.txtPINPAD.Size = new System.Drawing.Size(121, 22);
			this.txtPINPAD.TabIndex = 33;
			// 
			// label18
			// 
			this.label18.AutoSize = true;
			this.label18.Location = new System.Drawing.Point(142, 113);
			this.label18.Name = "label18";
			this.label18.Size = new System.Drawing.Size(56, 16);
			this.label18.TabIndex = 32;
			this.label18.Text = "PINPAD";
			// 
			// FrmTechDef
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.LightSteelBlue;
			this.ClientSize = new System.Drawing.Size(648, 562);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.CmdDecodeTransFile);
			this.Controls.Add(this.grpBussSett);
			this.Controls.Add(this.grpSettings);
			this.Controls.Add(this.cmdExit);
			this.Controls.Add(this.cmdSave);
			this.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(177)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FrmTechDef";
			this.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "הגדרות טכנאי";
			this.grpSettings.ResumeLayout(false);
			this.grpSettings.PerformLayout();
			this.grpBussSett.ResumeLayout(false);
			this.grpBussSett.PerformLayout();
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion
	}
}
