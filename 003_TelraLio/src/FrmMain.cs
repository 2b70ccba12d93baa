/*
 * Runs credit-card deals: a card check sent as a J=2 clearing call, then the deal itself, an
 * approved deal saved through clsDBLayer, a receipt printed and the form cleared. Each clearing
 * call goes either to the web service (clsShvaWSCall, when clsCommonLib.GetShvaType() is 1) or to
 * the library call (clsShvaStdCall), and both paths then run the same result handling. The order
 * is fixed: ClearAllData disables the deal fields, a successful GetCardDetails enables them and
 * fills the credit types, and only then can ValidateFieldsValue pass and RunShvaProcess clear the
 * deal. Every clearing call stores its reply in the m_Last* fields through SetLastShvaResult, and
 * the public calls read them after the form has cleared itself. m_NoGUI drops every dialog so that
 * other programs can drive the same code, and m_SoftwareInvoked makes the form close after one
 * approved deal.
 */
using System;
using System.Drawing;
using System.Data;
using System.Windows.Forms;

namespace TelraLio
{
	public partial class FrmMain : System.Windows.Forms.Form
	{
        #region Fields and Constructors

        /// <summary>
        /// Built from the clearing path in CreditSettings. It serves settings, deal IDs, error
        /// texts, error logging and the deal save.
        /// </summary>
        private clsDBLayer m_DBLayer;
        private CreditSettings m_CreditSettings;
        /// <summary>
        /// Decrypts the stored terminal password, encrypts the last four card digits before they
        /// are saved, and is passed on to the receipt form.
        /// </summary>
        private string m_CryptKey = "";
        /// <summary>
        /// Stored with each saved deal and passed to GetSavedIDNum to find the deal this instance
        /// has just saved.
        /// </summary>
        private int m_sid;
        /// <summary>
        /// Only the web-service path sends the terminal number and password. Both stay empty when
        /// no settings row exists.
        /// </summary>
        private string m_TerminalNumber = "";
        private string m_TerminalPassword = "";
        private bool m_NoGUI;                   // an instance that other programs drive: no window, no message boxes
        private bool m_ProducePrints;           // no-GUI deals print their receipt only when asked (ProducePrints)
        /// <summary>
        /// Set only on the separate form that ActiveGenFileApp creates. It makes SaveTransaction
        /// write the transaction file after a save.
        /// </summary>
        private bool m_GenerateTransFile;
        /// <summary>
        /// Set true by RunShvaProcess as soon as the clearing reply is 0, before the database save
        /// runs, and set false on a refused reply. The public calls return it.
        /// </summary>
        private bool m_SaveSuccessfull;
        /// <summary>
        /// Makes RunShvaProcess close the form after an approved deal. LoadSoftwareInvokedForm
        /// resets it in its finally block.
        /// </summary>
        private bool m_SoftwareInvoked;
        /// <summary>
        /// Raised only across the focus move in ProcessNewCardTrack.
        /// </summary>
        private bool m_SuppressLeaveEvent;
        /// <summary>
        /// Any nonzero value disables the action-type combo through SetActionTypeMode.
        /// LoadSoftwareInvokedForm sets it and puts it back to 0 when it finishes.
        /// </summary>
        private int m_TransModeLock;
        private bool isInTImer;
        /// <summary>
        /// ShowWaitImg writes it at the start and end of every clearing call. It is volatile so
        /// that a read on a thread other than the UI thread that sets it sees the latest value.
        /// </summary>
        private volatile bool AsyncState;

        // The last clearing call, kept for the callers that read it after the form was cleared
        private int m_LastShvaRes = -1;
        /// <summary>
        /// The raw clearing reply, read at fixed positions: 23, 24 and 59 hold the brand, financer
        /// and issuer codes, 29-32 hold the expiry as MMYY, and 70-76 hold the approval number.
        /// </summary>
        private string m_LastIntOt = "";
        /// <summary>
        /// Filled from the strO output of the clearing call, not from the card-name label.
        /// </summary>
        private string m_LastCardName = "";
        /// <summary>
        /// The card number as the clearing call returned it through its ref argument. For a swiped
        /// track this is the plain number.
        /// </summary>
        private string m_LastCardNum = "";
        private string m_LastShvaMsg = "";
        /// <summary>
        /// Copied from the sum box when the call returns, because a successful save clears the box
        /// before LoadSoftwareInvokedForm reads the sum.
        /// </summary>
        private string m_LastTransSum = "";

        /// <summary>
        /// Builds a windowed instance. ActiveGenFileApp uses this form to open its separate deal
        /// window.
        /// </summary>
        public FrmMain() : this(false)
        {
        }

        /// <summary>
        /// noGui = true makes the instance GarveNia, RenneVex and billing drive through the public calls:
        /// it is never shown, so it skips the window's start-up and shows no dialogs.
        /// </summary>
        public FrmMain(bool noGui)
        {
            // The steps below read and fill controls, so the controls must exist before any of
            // them runs.
            InitializeComponent();

            m_NoGUI = noGui;
            // CreditSettings comes first because the database layer is built from its m_ShvaPath.
            m_CreditSettings = new CreditSettings();
            m_DBLayer = new clsDBLayer(m_CreditSettings.m_ShvaPath);
            // The crypt key must be loaded before LoadTerminalDetails, which decrypts the password
            // with it.
            m_CryptKey = clsCommonLib.GetCryptKey();
            m_sid = clsCommonLib.GetSID();
            LoadTerminalDetails();

            // The combos must be filled before ClearAllData selects their first items
            PopulateYearsCombo();
            PopulateActionTypes();
            PopulateCurrencyTypes();
            // fromPopulate = true keeps the clear from opening the swipe dialog or applying the
            // pinpad layout while the form is still being built.
            ClearAllData(true);

            // Screen fitting, removal of old print files and the pinpad layout run only for a
            // windowed instance. A no-GUI instance keeps the default layout.
            if (!m_NoGUI)
            {
                SetAppWidth();
                DeletePrintFiles();
                if (m_CreditSettings.isPinPad())
                {
                    PopulatePinPadMode();
                }
            }
        }

        // Terminal number and password for the web-service clearing (CreditSettings columns 8 and 9)
        private void LoadTerminalDetails()
        {
            try
            {
                // With no settings data, the terminal number and password stay empty and the
                // web-service call goes out with empty credentials.
                DataSet ds = m_DBLayer.GetCreditSettings();
                if (ds == null || ds.Tables["CreditSettings"].Rows.Count == 0)
                {
                    return;
                }
                // The values are read by column position, so reordering the columns of the
                // CreditSettings table would silently load other values.
                m_TerminalNumber = ds.Tables["CreditSettings"].Rows[0].ItemArray[8].ToString();
                string pass = ds.Tables["CreditSettings"].Rows[0].ItemArray[9].ToString();
                // An empty stored password stays empty and Decrypt is not called.
                m_TerminalPassword = (pass.Length > 0) ? EncryptDecrypt.EncDec.Decrypt(pass, m_CryptKey) : "";
            }
            catch (Exception e)
            {
                // A failure is only logged, and construction goes on with whatever was loaded
                // before it.
                m_DBLayer.LogErr(e, "From LoadTerminalDetails()");
            }
        }

        #endregion

		//Methods
        #region Private Methods

        private void SetAppWidth()
        {
            // The layout is designed for a width of 1024 px. On a wider screen the form takes the
            // full width and each panel moves right by half of the extra width; at 1920 px,
            // halfDelta = (1920 - 1024) / 2 = 448. Screens 1024 px wide or narrower are left as
            // they are.
            if (Screen.PrimaryScreen.Bounds.Width > 1024)
            {
                this.Width = Screen.PrimaryScreen.Bounds.Width;

                int halfDelta = (Width - 1024) / 2;

                CardPanel.Left += halfDelta;
                DetailsPanel.Left += halfDelta;
                MsgPanel.Left += halfDelta;
                nicePanel2.Left += halfDelta;
                LogoPanel.Left += halfDelta;
                CustomerPanel.Left += halfDelta;
                TimePanel.Left += halfDelta;
                cmdClearData.Left += halfDelta;
                CmdMakeTransaction.Left += halfDelta;
                // The menu strip is stretched to the new width instead of being moved.
                menuStrip1.Width = Width;

                this.Refresh();
            }
        }

        private void DeletePrintFiles()
        {
            try
            {
                // Old print output is removed once, at windowed start-up. A failure is logged and
                // start-up continues.
                m_DBLayer.EmptyPrintFolder();
            }
            catch (Exception e)
            {
                m_DBLayer.LogErr(e,"From DeletePrintFiles()");
            }
        }

        /// <summary>
        /// Opens the modal swipe dialog. An empty track means the operator left the dialog without
        /// swiping, and nothing else happens.
        /// </summary>
        private void ShowMSRDialog()
        {
            FrmSwipeCard card = new FrmSwipeCard();
            String track = card.GetCardTrack(this);
            // The dialog is disposed before the track is processed, because a failed check opens a
            // new dialog through ProcessCardTrack.
            card.Dispose();
            
            if (track != "")
            {
                // ProcessCardTrack calls back into this method when a check fails, so the dialog
                // keeps returning, one nested call per failure, until a card passes or the
                // operator leaves it empty.
                ProcessCardTrack(track);
            }

            card = null;
        }

        private void ProcessCardTrack(String cardtrack)
        {
            txtCardTrack.Text = cardtrack;

            // false sends the track in txtCardTrack to the check, not the typed number.
            if (!GetCardDetails(false))
            {
                txtCardTrack.Text = "";
                ShowMSRDialog();
                return;
            }

            // After a good check the card fields hold the number and expiry from the reply, so
            // they are locked to keep them matching the track that is sent with the deal.
            txtCardNumber.Enabled = false;
            vldYear.Enabled = false;
            vldMonth.Enabled = false;
            chkNotPresent.Enabled = false;

            txtTransactionSum.Focus();

        }

        /// <summary>
        /// Same as ProcessCardTrack, except that a failed check clears the number box and returns
        /// focus to it instead of reopening the swipe dialog.
        /// </summary>
        private void ProcessNewCardTrack(String cardtrack)
        {
            txtCardTrack.Text = cardtrack;

            if (!GetCardDetails(false))
            {
                txtCardTrack.Text = "";
                txtCardNumber.Clear();
                txtCardNumber.Focus();
                return;
            }

            txtCardNumber.Enabled = false;
            vldYear.Enabled = false;
            vldMonth.Enabled = false;
            chkNotPresent.Enabled = false;

            ShowStatusMsg("כרטיס האשראי שהועבר בקורא זוהה בהצלחה!");

            // The flag is true only while Focus runs. Leave and Enter events that the focus change
            // raises synchronously see it set, and later events see it cleared.
            m_SuppressLeaveEvent = true;
            //Set focus on transction sum for faster keyboard working.
            txtTransactionSum.Focus();
            m_SuppressLeaveEvent = false;

        }
        #endregion

        #region Static Populate Methods

        private void PopulateYearsCombo()
        {
            // The blank first item sits at index 0 and means no year is chosen.
            // ValidateFieldsValue and ClearAllData rely on that index.
            vldYear.Items.Clear();
            vldYear.Items.Add("");

            // Adds the current year and the nine years after it as int items. SelectItemInList
            // matches them by ToString, so an expiry year outside these ten years selects nothing.
            for (int i = 0; i < 10; i++)
            {
                vldYear.Items.Add(DateTime.Now.Year + i );
            }
        }

        private void PopulateActionTypes()
        {
            ActionType.Items.Clear();
            // The data codes reach the clearing call and the database through Convert.ToInt32, so
            // "01" is sent as 1. RunTransactionNoGUI selects "51" for a refund and "01" for any
            // other deal.
            ActionType.Items.Add(new ComboBoxItem("חובה", "01"));
            ActionType.Items.Add(new ComboBoxItem("זכות", "51"));
            // Code "52" is offered only when GetShvaType() returns 2.
            if (clsCommonLib.GetShvaType() == 2)
            {
                ActionType.Items.Add(new ComboBoxItem("ביטול עסקה אחרונה", "52"));
            }


        }

        private void PopulateCurrencyTypes()
        {
            // RunTransactionNoGUI matches its int currency argument against these codes as text. A
            // code that is not listed leaves the first item, chosen by ClearAllData, in place.
            currencyType.Items.Clear();
            currencyType.Items.Add (new ComboBoxItem("ש\"ח","1"));
            currencyType.Items.Add (new ComboBoxItem("דולר", "2"));
            currencyType.Items.Add (new ComboBoxItem("תשלומים צמודים ל$", "4"));
            currencyType.Items.Add (new ComboBoxItem("תשלומים צמודים למדד", "8"));
            
        }

        /// <summary>
        /// Sets every child control of the details and customer panels to the same state.
        /// </summary>
        private void SetDetailsPanelEnableState(bool state)
        {
            foreach (Control ctrl in DetailsPanel.Controls)
            {
                ctrl.Enabled = state;
            }

            foreach (Control ctrl in CustomerPanel.Controls)
            {
                ctrl.Enabled = state;
            }

            // The points label and box end up disabled whatever state was passed.
            lblStars.Enabled = false; 
            txtStars.Enabled = false; 

        }

        // A software-invoked form locked to a deal type (m_TransModeLock != 0) keeps the action type fixed
        private void SetActionTypeMode()
        {
            // This method only disables. It is called after each panel-wide enable so that the
            // lock overrides it.
            if (m_TransModeLock != 0)
            {
                ActionType.Enabled = false;
            }
        }

        /// <summary>
        /// The reverse of cmdGoManual_Click: the card is read at the pinpad, so the card fields are hidden
        /// and the deal fields move up. The track box holds the pinpad number so that RunShvaProcess sends
        /// no typed expiry; card number and expiry come back in the reply.
        /// </summary>
        private void PopulatePinPadMode()
        {
            // Fixed positions move the deal fields up into the space left by the hidden card
            // fields.
            chkRunJ5.Top = 98;
            chkRunJ5.Left = 240;
            txtTransactionSum.Top = 42;
            TransSumCalc.Top = 42;
            txtCustPhone.Top = 70;
            label7.Top = 44;
            label20.Top = 72;
            txtConfirmationCode.Top = 126;
            label15.Top = 126;
            label12.Top = 128;
            txtCardNumber.Visible = false;
            vldMonth.Visible = false;
            vldYear.Visible = false;
            txtID.Visible = false;
            txtCVV.Visible = false;
            chkNotPresent.Visible = false;
            label1.Visible = false;
            label2.Visible = false;
            label3.Visible = false;
            label4.Visible = false;
            cmdGoManual.Visible = true;

            // No card check runs before a pinpad deal: the credit types of card type 1 are offered
            LoadCardTypeDetails("1");
            imgCard.Visible = false;
            lblCardName.Visible = false;
            // The deal fields are enabled without a card check. With the details panel disabled, a
            // pinpad deal could not be entered at all.
            SetDetailsPanelEnableState(true);
            SetActionTypeMode();
            txtCardTrack.Text = m_CreditSettings.m_PINPAD;
            ShowStatusMsg("נא להקליד סכום עסקה ולבצע את העסקה מול מכשיר הסליקה");
        }

        #endregion

        #region Set Focus Utility Methods

        private void FocusOnTextBox(ref MaskedTextBox txt)
        {

            // Selecting all the text makes the next keystrokes replace the old value.
            txt.Focus();
            txt.SelectAll();

        }

        private void FocusOnTextBox(ref TextBox txt)
        {

            txt.Focus();
            txt.SelectAll();

        }

        #endregion

        private void txtCVV_Enter(object sender, EventArgs e)
        {
            // The CVV picture is shown only while the CVV box has focus.
            PicCVV.Visible = true;
            FocusOnTextBox(ref txtCVV);
        }

        private void txtCVV_Leave(object sender, EventArgs e)
        {
            PicCVV.Visible = false;

            txtCVV.Tag = "|||"; 
        }

       

        #region Valid Data and SelectedItems methods

        /// <summary>
        /// Checks run in a fixed order. Most failures show a status message, flash or focus the
        /// field and return false at once; the payment checks only mark the result, so the club
        /// check still runs after them.
        /// </summary>
        private bool ValidateFieldsValue()
        {

            bool valIsOk = true;


            // The credit-type list stays empty until LoadCardTypeDetails has found credit types
            // for a card. ClearAllData does not empty it.
            if (creditType.Items.Count == 0)
            {
                //Flash Card Panel textboxes.
                CardPanel.FlashItem("txtCardNumber");

                FocusOnTextBox(ref txtCardNumber);
                valIsOk = false;
                return valIsOk;
            }

            //if its a pinpad than the month and year are entered at the terminal
            if ((!m_CreditSettings.isPinPad()))
            {
                // Index 0 is the blank item, which means no month has been chosen.
                if (vldMonth.SelectedIndex == 0)
                {
                    ShowStatusMsg("נא לבחור תוקף לכרטיס האשראי");
                    vldMonth.Focus();
                    valIsOk = false;
                    return valIsOk;
                }


                if (vldYear.SelectedIndex == 0)
                {
                    ShowStatusMsg("נא לבחור תוקף לכרטיס האשראי");
                    vldYear.Focus();
                    valIsOk = false;
                    return valIsOk;
                }
            }

            if (txtTransactionSum.Text.Length == 0)
            {
                ShowStatusMsg("נא להקליד סכום עסקה חוקי");
                CardPanel.FlashItem("txtTransactionSum");

                FocusOnTextBox(ref txtTransactionSum);
                valIsOk = false;
                return valIsOk;
            }

            if (Convert.ToDouble(txtTransactionSum.Text) == 0)
            {
                ShowStatusMsg("לא ניתן לבצע עסקה בסכום 0");
                CardPanel.FlashItem("txtTransactionSum");
                FocusOnTextBox(ref txtTransactionSum);
                valIsOk = false;
                return valIsOk;
            }

            // Only a negative sum can reach this point, since zero was refused just above.
            if (Convert.ToDouble(txtTransactionSum.Text) <= 0)
            {
                ShowStatusMsg("לא ניתן לבצע עסקה בסכום שלילי\nעל מנת לבצע עסקת זיכוי אנא בחרו באופציית ה'זכות' בשדה 'סוג עסקה'");
                CardPanel.FlashItem("txtTransactionSum");
                FocusOnTextBox(ref txtTransactionSum);
                valIsOk = false;
                return valIsOk;
            }

            // An empty payments box passes unless the chosen credit type is a payment type.
            if (txtPayments.Text.Length == 0)
            {
                if (IsPaymentDeal())
                {
                    ShowStatusMsg("נא להקליד מספר תשלומים לעסקה");
                    DetailsPanel.FlashItem("txtPayments");

                    FocusOnTextBox(ref txtPayments);
                    valIsOk = false;
                }
                else
                {
                    valIsOk = true;
                }
            }
            else
            {
                // Once a payment count is typed, the first payment must be given and must not be
                // 0, and a count of 1 is refused: payments "3" with a first payment of "100"
                // passes, and payments "1" fails.
                if (txtFirstPayment.Text.Length == 0)
                {
                    ShowStatusMsg("נא להקליד את ערך התשלום הראשון");
                    DetailsPanel.FlashItem("txtFirstPayment");

                    FocusOnTextBox(ref txtFirstPayment);
                    valIsOk = false;
                }
                else
                {
                    if (Convert.ToDouble(txtFirstPayment.Text) == 0)
                    {
                        ShowStatusMsg("נא להקליד את ערך תשלום ראשון השונה מ 0");
                        DetailsPanel.FlashItem("txtFirstPayment");

                        FocusOnTextBox(ref txtFirstPayment);
                        valIsOk = false;
                    }
                    else
                    {
                        if (Convert.ToInt32(txtPayments.Text) == 1)
                        {
                            ShowStatusMsg("נא להקליד 2 תשלומים ומעלה");
                            DetailsPanel.FlashItem("txtPayments");

                            FocusOnTextBox(ref txtPayments);
                            valIsOk = false;
                        }
                    }

                }
            }

            // The club number is required only while the club combo is visible. The club list has no
            // blank first item (index 0 is club 1), so "none chosen" is -1.
            if (cmbClubID.Visible && cmbClubID.SelectedIndex < 0)
            {
                ShowStatusMsg("נא לבחור מספר מועדון לאשראי מועדון");
                cmbClubID.Focus();
                return false;
            }

            return valIsOk;
        }

        /// <summary>
        /// Credit-type codes "5", "6", "8" and "9" count as payment deals. No selection counts as
        /// not a payment deal.
        /// </summary>
        private bool IsPaymentDeal()
        {
            ComboBoxItem selItem;
            selItem = (ComboBoxItem)creditType.SelectedItem;
            if (selItem == null)
            {
                return false;
            }

            // The codes are compared as exact strings, so a code stored as "05" would not match.
            if (selItem.GetData() == "5" || selItem.GetData() == "6" || selItem.GetData() == "8" || selItem.GetData() == "9")
            {
                return true;
            }

            return false;
        }

        #endregion

             

        #region SHVA Process & Errors check

        /// <summary>
        /// Clears the deal on the form. It validates the fields, chooses J, builds the card data,
        /// calls the clearing path chosen by GetShvaType, records the reply, then either saves the
        /// deal or shows the error. Any exception, including a failed number conversion, ends in
        /// the outer catch.
        /// </summary>
        private void RunShvaProcess()
        {
            try
            {

                int shvaRes;
                string strRes = "";
                string strO = "";
                string strT = "";
                string strT2 = "";
                string strUniqID = "";
                string strD2 = "";
                string ClubNum2 = "";
                int J;
                int serverID = 0;
                string shvaResMsg = "";

                ShowStatusMsg("");

                if (!ValidateFieldsValue())
                {
                    return;
                }

                // With the J5 box checked the deal goes out as J=5, and any other deal as J=0. The
                // same J is saved and printed.
                if (chkRunJ5.Checked)
                {
                    J = 5;
                    if (!m_NoGUI) MessageBox.Show("בחרתם לבצע עסקה ללא חיוב!\nאנא שמרו את הספח עם מספר האישור על מנת לחייב את העסקה בפועל במידת הצורך.", "עסקה ללא חיוב", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                else
                {
                    J = 0;
                }

                // This also shows the waiting message and pumps the message queue, so the text is
                // painted before the clearing call blocks the UI thread.
                ShowWaitImg(true);

                // A typed card sends its number without dashes and an MMYY expiry: the month
                // padded to two digits, then the year with its first two digits removed. Month "3"
                // and year "20AB" give "03AB".
                if (txtCardTrack.Text.Trim().Length == 0)
                {
                    strT = txtCardNumber.Text.Replace("-", "").Trim();
                    strD2 = vldMonth.SelectedItem.ToString().PadLeft(2, '0') + vldYear.SelectedItem.ToString().Remove(0, 2);
                }
                else
                {
                    // A swiped track or pinpad number goes out with an empty expiry, and the
                    // expiry comes back in the reply.
                    strT = txtCardTrack.Text;
                    strD2 = "";
                }

                // The same last ID number is sent twice: once with an "ID" prefix, and once cut to
                // at most 8 characters ("123456789" becomes "12345678").
                strUniqID = "ID" + m_DBLayer.GetLastIDNum();
                strT2 = m_DBLayer.GetLastIDNum();

                if (strT2.Length > 8)
                {
                    strT2 = strT2.Substring(0, 8);
                }

                try
                {
                    // A club number is sent only while the club combo is visible. A failed read is
                    // swallowed, and an empty club number goes out.
                    if (cmbClubID.Visible == true)
                    {
                        ClubNum2 = ((ComboBoxItem)cmbClubID.SelectedItem).GetData();
                    }

                }
                catch
                {
                }

                try
                {
                    Convert.ToInt32(((ComboBoxItem)ActionType.SelectedItem).GetData());
                }
                catch
                {
                }

                // The web-service call takes the terminal credentials and amounts as floats in
                // whole units, and returns a server ID and its own message. The library call takes
                // the clearing path and amounts multiplied by 100, so 25.5 goes out as 2550. Its
                // server ID stays 0.
                if (clsCommonLib.GetShvaType() == 1)
                {
                    clsShvaWSCall shvaCall = new clsShvaWSCall();
                    shvaRes = shvaCall.ShvaAction(m_TerminalNumber, m_TerminalPassword, ref strT, strD2, txtID.Text.Trim(), txtCVV.Text, J,
                                                  Convert.ToSingle(txtTransactionSum.Text),
                                                  Convert.ToInt32(((ComboBoxItem)creditType.SelectedItem).GetData()),
                                                  Convert.ToInt32(((ComboBoxItem)ActionType.SelectedItem).GetData()),
                                                  Convert.ToInt32(((ComboBoxItem)currencyType.SelectedItem).GetData()),
                                                  Convert.ToInt32(txtPayments.Text.PadLeft(1, '0')),
                                                  Convert.ToSingle(txtFirstPayment.Text.PadLeft(1, '0')),
                                                  Convert.ToSingle(txtOtherPayments.Text.PadLeft(1, '0')), strUniqID,
                                                  txtConfirmationCode.Text, chkStars.Checked,
                                                  Convert.ToSingle(txtStars.Text.PadLeft(1, '0')),
                                                  txtClubNumber.Text, ClubNum2, chkNotPresent.Checked, strT2,
                                                  ref strRes, ref strO, out serverID, out shvaResMsg);
                }
                else
                {
                    clsShvaStdCall shvaCall = new clsShvaStdCall();
                    shvaRes = shvaCall.ShvaAction(m_CreditSettings.m_ShvaPath, ref strT, strD2, txtID.Text.Trim(), txtCVV.Text, J,
                                                  Convert.ToDouble(txtTransactionSum.Text) * 100,
                                                  Convert.ToInt32(((ComboBoxItem)creditType.SelectedItem).GetData()),
                                                  Convert.ToInt32(((ComboBoxItem)ActionType.SelectedItem).GetData()),
                                                  Convert.ToInt32(((ComboBoxItem)currencyType.SelectedItem).GetData()),
                                                  Convert.ToInt32(txtPayments.Text.PadLeft(1, '0')),
                                                  Convert.ToDouble(txtFirstPayment.Text.PadLeft(1, '0')) * 100,
                                                  Convert.ToDouble(txtOtherPayments.Text.PadLeft(1, '0')) * 100,
                                                  strUniqID,
                                                  txtConfirmationCode.Text, chkStars.Checked,
                                                  Convert.ToDouble(txtStars.Text.PadLeft(1, '0')) * 100,
                                                  txtClubNumber.Text, ClubNum2, "",
                                                  ref strRes, ref strO, chkNotPresent.Checked, strT2);
                }

                ShowWaitImg(false);
                // The reply is stored before the branch, so callers can read it on failure as
                // well.
                SetLastShvaResult(shvaRes, strRes, strO, strT, shvaResMsg);

                if (shvaRes == 0)
                {
                    m_SaveSuccessfull = true; 

                    // With a pinpad the card is never typed: strT now holds the number returned
                    // through ref, and reply characters 29-32 hold the MMYY expiry. The fields are
                    // filled from these because SaveTransaction reads the deal from the fields.
                    if (m_CreditSettings.isPinPad())
                    {
                        SetCardTrackDetails(strT, strRes.Substring(29, 4));
                    }

                    // The save reads the form, so it must run before the form is cleared. The
                    // close that follows ends the ShowDialog inside LoadSoftwareInvokedForm.
                    SaveTransaction(strRes, strO, J, serverID);
                    
                    if (m_SoftwareInvoked)
                    {
                        Close();
                    }
                }
                else
                {
                    m_SaveSuccessfull = false;
                    // Web-service replies carry their own text. Library codes are turned into text
                    // through the database.
                    if (clsCommonLib.GetShvaType() == 1)
                    {
                        ShowCreditWSError(shvaRes, shvaResMsg);
                    }
                    else
                    {
                        ShowCreditError(shvaRes);
                    }

                }
            }
            catch (Exception e)
            {
                m_DBLayer.LogErr(e, "From RunShvaProcess()");
                ShowStatusMsg("חלה שגיאה במנגנון חיוב האשראי!\nנא ליצור קשר עם מוקד השירות על מנת להסדיר את הבעיה");
                if (!m_NoGUI) MessageBox.Show("חלה שגיאה קריטית בעבודה מול חברת שבא\nאנא פנו למוקד התמיכה להמשך טיפול", "שגיאה", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }


        /// <summary>
        /// Passes the values straight to the database layer, which writes the transaction file.
        /// </summary>
        private void GenerateTransactionFile(string cardNum, string cardName, string validityDate, string transSum, string transID, string actionType, string currencyType, string creditType, string payments, string firstPay, string otherPays, string starsSum, string clubNum, string approvalCode, string CardIssuerCode, string CardFinancerCode, string CardBrandCode)
        {
            m_DBLayer.GenerateTransactionFile(cardNum, cardName, validityDate, transSum, transID, actionType, currencyType, creditType, payments, firstPay, otherPays, starsSum, clubNum, approvalCode, CardIssuerCode, CardFinancerCode, CardBrandCode);
        }



        /// <summary>
        /// Saves an approved deal from the form fields and the reply. The card is already charged
        /// at this point, so every failure path tells the operator not to charge again and then
        /// clears the form.
        /// </summary>
        private void SaveTransaction(string IntOt, string cardName, int J, int serverID)
        {

            try
            {
                // The card number is stripped of dashes, and its last four digits are kept both
                // plain and encrypted: "1111-2222-3333-4444" gives "4444". A number shorter than
                // four digits throws here, and the outer catch handles it.
                string cardNum = txtCardNumber.Text.Replace("-", "").Trim();
                string last4DigitsPlain = cardNum.Substring(cardNum.Length - 4);
                string last4Digits = EncryptDecrypt.EncDec.Encrypt(last4DigitsPlain, m_CryptKey);

                // The expiry is saved as "MM/YY". The approval number is read from reply
                // characters 70-76, so a reply shorter than 77 characters throws into the outer
                // catch.
                if (m_DBLayer.SaveCreditDealData (last4Digits, 
                                                    txtID.Text, 
                                                    string.Empty, 
                                                    vldMonth.SelectedItem.ToString().PadLeft(2, '0') + "/" + vldYear.SelectedItem.ToString().Remove(0, 2), 
                                                    Convert.ToInt32(((ComboBoxItem)ActionType.SelectedItem).GetData()),
                                                    Convert.ToInt32(((ComboBoxItem)currencyType.SelectedItem).GetData()),
                                                    Convert.ToDouble(txtTransactionSum.Text.PadLeft(1,'0')),
                                                    Convert.ToInt32(((ComboBoxItem)creditType.SelectedItem).GetData()),
                                                    Convert.ToInt32 (txtPayments.Text.PadLeft(1,'0')),
                                                    Convert.ToDouble(txtFirstPayment.Text.PadLeft(1,'0')),
                                                    Convert.ToDouble(txtOtherPayments.Text.PadLeft(1,'0')),
                                                    Convert.ToDouble(txtStars.Text.PadLeft(1,'0')),
                                                    txtClubNumber.Text, 
                                                    txtExtraInfo.Text.Trim(),
                                                    IntOt.Substring(70, 7),
                                                    IntOt,
                                                    txtCustPhone.Text,
                                                    txtCustomerName.Text,
                                                    txtAddress.Text.Trim(),
                                                    cardName,
                                                    J,
                                                    last4DigitsPlain,
                                                    m_sid,
                                                    serverID))
                {
                    // Reset to false once the save has succeeded.
                    m_CreditSettings.m_ManualOveridePinpad = false;
                    //Show the user that its time to print
                    try
                    {
                        ShowStatusMsg("עסקה בוצעה בהצלחה!");
                        if (m_GenerateTransFile)
                        {
                            // The file takes the expiry from reply characters 29-30 and 31-32 as
                            // "MM/YY", and the issuer, financer and brand codes from positions 59,
                            // 24 and 23.
                            GenerateTransactionFile(txtCardNumber.Text, cardName, IntOt.Substring(29, 2) + "/" + IntOt.Substring(31, 2), txtTransactionSum.Text, m_DBLayer.GetSavedIDNum(m_sid),
                                ((ComboBoxItem)ActionType.SelectedItem).GetData(), ((ComboBoxItem)currencyType.SelectedItem).GetData(), ((ComboBoxItem)creditType.SelectedItem).GetData(),
                                txtPayments.Text, txtFirstPayment.Text, txtOtherPayments.Text, txtStars.Text, txtClubNumber.Text, IntOt.Substring(70, 7), IntOt.Substring(59, 1), IntOt.Substring(24, 1), IntOt.Substring(23, 1));
                        }
                        // A windowed form always prints. A no-GUI instance prints only after
                        // ProducePrints(true).
                        if (!m_NoGUI || m_ProducePrints)
                            PrintSavedTransaction(false);
                        // A software-invoked form closes right after this: no swipe dialog or pinpad layout first
                        ClearAllData(m_SoftwareInvoked);

                    }
                    catch (Exception e)
                    {
                        // Printing failed after the charge and the save. The form is still
                        // cleared, and fromPopulate is false, so the swipe dialog or pinpad layout
                        // can follow.
                        m_DBLayer.LogErr(e, "From SaveTransaction-Print()");
                        if (!m_NoGUI) MessageBox.Show("חלה שגיאה בהדפסת אישור העסקה\nאך הלקוח חוייב בחברת האשראי\nנא לא לבצע שוב את החיוב על מנת למנוע חיוב כפול\nכמו כן יש ליצור קשר עם מוקד השירות על מנת להסדיר את הבעיה", "הודעת מערכת", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                        ShowStatusMsg("חלה שגיאה בשמירת עסקת אשראי לבסיס הנתונים,אך הלקוח חוייב בחברת האשראי\nנא לא לבצע שוב את החיוב על מנת למנוע חיוב כפול\nכמו כן יש ליצור קשר עם מוקד השירות על מנת להסדיר את הבעיה");
                        ShowStatusMsg("חלה שגיאה בהדפסת אישור העסקה,אך הלקוח חוייב בחברת האשראי\nנא לא לבצע שוב את החיוב על מנת למנוע חיוב כפול\nכמו כן יש ליצור קשר עם מוקד השירות על מנת להסדיר את הבעיה");
                        ClearAllData(false);
                    }


                }
                else
                {
                    // The database refused the save even though the clearing approved the deal.
                    if (!m_NoGUI) MessageBox.Show("חלה שגיאה בשמירת עסקת אשראי לבסיס הנתונים\nאך הלקוח חוייב בחברת האשראי\nנא לא לבצע שוב את החיוב על מנת למנוע חיוב כפול\nכמו כן יש ליצור קשר עם מוקד השירות על מנת להסדיר את הבעיה", "הודעת מערכת", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    ShowStatusMsg("חלה שגיאה בשמירת עסקת אשראי לבסיס הנתונים,אך הלקוח חוייב בחברת האשראי\nנא לא לבצע שוב את החיוב על מנת למנוע חיוב כפול\nכמו כן יש ליצור קשר עם מוקד השירות על מנת להסדיר את הבעיה");
                    ClearAllData(false);
                }


                return;

            }
            catch (Exception e)
            {
                // Any exception in the save path ends the same way as a refused save: logged,
                // reported, form cleared.
                m_DBLayer.LogErr(e, "From SaveTransaction()");
                if (!m_NoGUI) MessageBox.Show("חלה שגיאה בשמירת עסקת אשראי לבסיס הנתונים\nאך הלקוח חוייב בחברת האשראי\nנא לא לבצע שוב את החיוב על מנת למנוע חיוב כפול\nכמו כן יש ליצור קשר עם מוקד השירות על מנת להסדיר את הבעיה", "הודעת מערכת", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                ShowStatusMsg("חלה שגיאה בשמירת עסקת אשראי לבסיס הנתונים,אך הלקוח חוייב בחברת האשראי\nנא לא לבצע שוב את החיוב על מנת למנוע חיוב כפול\nכמו כן יש ליצור קשר עם מוקד השירות על מנת להסדיר את הבעיה");
                ClearAllData(false);
            }

        }

        /// <summary>
        /// Opens the receipt for the deal this instance saved last. IsCopy prints a copy of it.
        /// </summary>
        private void PrintSavedTransaction(bool IsCopy)
        {

            try
            {
                int J;

                // J is recomputed from the checkbox rather than passed in. The checkbox must
                // therefore still hold the value used for the deal when the receipt is printed.
                // A reprint (copy) takes J from the saved deal, since the form was cleared after it
                if (IsCopy ? m_DBLayer.GetTransDetails(Convert.ToInt32(m_DBLayer.GetSavedIDNum(m_sid))).Tables["GetTransDetails"].Rows[0]["J"].ToString() == "5" : chkRunJ5.Checked)
                {
                    J = 5;
                }
                else
                {
                    J = 0;
                }

                // The deal ID comes from GetSavedIDNum(m_sid), so this instance must have saved
                // the deal just before.
                FrmTransPrintOut fTransOut = new FrmTransPrintOut(Convert.ToInt32(m_DBLayer.GetSavedIDNum(m_sid)),
                                                                  m_CreditSettings.m_PrintType,
                                                                  (m_NoGUI && m_CreditSettings.m_AutoPrint == -1) ? 0 : m_CreditSettings.m_AutoPrint,   // no operator to press print: print all
                                                                  IsCopy, 
                                                                  m_CreditSettings.m_ComPort,
                                                                  m_CreditSettings.m_ComSettings,
                                                                  J,
                                                                  m_CryptKey);
                // The receipt form runs modally, and the call returns only when it closes.
                fTransOut.ShowDialog();
                fTransOut.Dispose();
            }
            catch (Exception e)
            {
                m_DBLayer.LogErr(e, "From PrintSavedTransaction-Print()");
                if (!m_NoGUI) MessageBox.Show("חלה שגיאה בהדפסת העתק העסקה\nיש ליצור קשר עם מוקד השירות על מנת להסדיר את הבעיה", "הודעת מערכת", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                ShowStatusMsg("חלה שגיאה בהדפסת העתק העסקה\nיש ליצור קשר עם מוקד השירות על מנת להסדיר את הבעיה");
            }




        }

        /// <summary>
        /// An empty message clears the status line without flashing the panel.
        /// </summary>
        private void ShowStatusMsg(String msg)
        {
            lblShvaMsg.Text = msg;

            if (msg.Length > 0)
            {
                MsgPanel.FlashHeader();
            }
        }

        /// <summary>
        /// Shows the library error text that the database holds for the code. Some codes also open
        /// the confirmation-code path, and some offer a data transmission.
        /// </summary>
        private void ShowCreditError(int shvaRes)
        {
            string shvaMessage;

            shvaMessage = m_DBLayer.GetShvaErrDescription(shvaRes);

            // For codes 3, 4, 6 and 9 the confirmation-code box is enabled and focused, so a
            // manually obtained approval can be typed and sent with the next attempt. Phone
            // numbers are added to the message.
            if (shvaRes == 3 || shvaRes == 4 || shvaRes == 6 || shvaRes == 9)
            {
                txtConfirmationCode.Enabled = true;

                CardPanel.FlashItem("txtConfirmationCode");

                FocusOnTextBox(ref txtConfirmationCode);
                shvaMessage += "\nמספרי חברות האשראי לקבלת אישור יזום:\nישרכארט 03-6364636\nלאומי כארד 03-6177800\nויזה כאל 03-5726333";
            }

            // Codes 25, 26 and 32 ask a windowed operator to transmit the data now. After a
            // transmission the message is cleared. No-GUI instances get only the description.
            if (!m_NoGUI && (shvaRes == 25 || shvaRes == 26 || shvaRes == 32))
            {
                if (MessageBox.Show("על מנת להמשיך ולעבוד עליכם לבצע שידור נתונים\nהאם לבצע שידור כעת?", "שידור", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    TransmitEndOfDay();
                    shvaMessage = "";
                }
                else
                {
                    MessageBox.Show("לא ניתן לבצע עסקאות עד לביצוע שידור במערכת!", "שידור", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                }
            }

            ShowStatusMsg(shvaMessage);
        }

        /// <summary>
        /// Shows the service's own text followed by the code in parentheses. Code 15 also opens the
        /// confirmation-code box here, while the library path does not include it.
        /// </summary>
        private void ShowCreditWSError(int shvaRes, string shvaDesc)
        {
            string shvaMessage;

            shvaMessage = shvaDesc + " (קוד " + shvaRes.ToString() + ")";

            if (shvaRes == 3 || shvaRes == 4 || shvaRes == 6 || shvaRes == 9 || shvaRes == 15)
            {
                txtConfirmationCode.Enabled = true;

                CardPanel.FlashItem("txtConfirmationCode");

                FocusOnTextBox(ref txtConfirmationCode);
                shvaMessage += "\nמספרי חברות האשראי לקבלת אישור יזום:\nישרכארט 03-6364636\nלאומי כארד 03-6177800\nויזה כאל 03-5726333";
            }

            ShowStatusMsg(shvaMessage);
        }

        private void ShowWaitImg(bool state)
        {
            AsyncState = state;

            if (state == true)
            {
                // The background worker starts only when it is idle and the instance has a window.
                if (!bgw.IsBusy && !m_NoGUI)
                  bgw.RunWorkerAsync();
                if (m_CreditSettings.isPinPad())
                {
                    ShowStatusMsg("מפעיל פניה למכשיר הסליקה\nאנא עברו לעבודה מול המכשיר.");
                }
                else
                {
                    ShowStatusMsg("מבקש אישור מחברות האשראי\nאנא המתינו...");
                }
            }
            else
            {
                ShowStatusMsg("");
            }

            // Pumps the message queue so that the status text appears before the clearing call,
            // which runs synchronously on this thread.
            Application.DoEvents();
        }

        /// <summary>
        /// Runs the card check as a J=2 clearing call with amount 1 and credit, action and currency
        /// types of 1. On success it enables the deal fields and loads the credit types for the
        /// card type given in the reply.
        /// </summary>
        private bool GetCardDetails(Boolean manual)
        {

            try
            {
                int shvaRes;
                string strRes = "";
                string strT = "";
                string strD = "";
                string strO = "";
                int shvaResCode = 0;
                string shvaResMsg = "";


                // A typed card is checked with a placeholder expiry of January of next year: "01"
                // followed by next year without its first two digits. This placeholder is never
                // written into the expiry fields.
                if (manual == true)
                {
                    strT = txtCardNumber.Text.Replace("-", "").Trim();
                    if (strT.Length == 0)
                    {
                        ShowStatusMsg("אנא הזינו כרטיס למערכת");
                        FocusOnTextBox(ref txtCardNumber);
                        return false;
                    }

                    strD = "01" + Convert.ToString(DateTime.Now.Year + 1).Remove(0, 2);

                }
                else
                {
                    // A track goes out as it is, with an empty expiry.
                    strT = txtCardTrack.Text;
                    strD = "";
                }

                ShowWaitImg(true);

                if (clsCommonLib.GetShvaType() == 1)
                {
                    clsShvaWSCall shvaCall = new clsShvaWSCall();
                    shvaRes = shvaCall.ShvaAction(m_TerminalNumber, m_TerminalPassword, ref strT, strD, txtID.Text, txtCVV.Text, 2,
                                                  1, 1, 1, 1, 0, 0, 0, "", "", false, 0, "", "", chkNotPresent.Checked, "",
                                                  ref strRes, ref strO, out shvaResCode, out shvaResMsg);

                }
                else
                {
                    clsShvaStdCall shvaCall = new clsShvaStdCall();
                    shvaRes = shvaCall.ShvaAction(m_CreditSettings.m_ShvaPath, ref strT, strD, txtID.Text, txtCVV.Text, 2, 1, 1, 1, 1, 0, 0, 0, "", "", false, 0, "", "", "", ref strRes, ref strO, chkNotPresent.Checked, "");
                }
                
                ShowWaitImg(false);
                SetLastShvaResult(shvaRes, strRes, strO, strT, shvaResMsg);

                //Accept The communication errors as Valid Card status
                if (shvaRes == 0 || (shvaRes >= 41 && shvaRes <= 47) || (shvaRes >= 57 && shvaRes <= 59))
                {
                    ShowStatusMsg("פרטי כרטיס האשראי זוהו בהצלחה!");
                    //Set card details panel enable;
                    SetDetailsPanelEnableState(true);

                    SetActionTypeMode();

                    // Only a swiped card gets its number and expiry from the reply. A typed card
                    // keeps what the operator typed.
                    if (!manual)
                    {
                        SetCardTrackDetails(strT, strRes.Substring(29, 4));
                    }

                    // Reply character 59 is the card type, and it selects the credit types, image
                    // and club list.
                    LoadCardTypeDetails(strRes.Substring(59, 1));
                }
                else
                {
                    if (clsCommonLib.GetShvaType() == 1)
                    {
                        ShowCreditWSError(shvaRes, shvaResMsg);
                    }
                    else
                    {
                        ShowCreditError(shvaRes);
                    }
                    FocusOnTextBox(ref txtCardNumber);
                    return false;

                }

                return true;
            }
            catch (Exception e)
            {
                m_DBLayer.LogErr(e, "From GetCardDetails()");
                if (!m_NoGUI) MessageBox.Show("חלה שגיאה קריטית בעבודה מול חברת שבא\nאנא פנו למוקד התמיכה להמשך טיפול", "שגיאה", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return false;
            }

        }

        /// <summary>
        /// vldDate is MMYY. The month item whose text is "MM" is selected, and the year item
        /// "20YY". A value that no item matches leaves that combo's selection unchanged.
        /// </summary>
        private void SetCardTrackDetails(string cardnum, string vldDate)
        {
            txtCardNumber.Text = cardnum;
            SelectItemInList(ref vldMonth, vldDate.Substring(0, 2).PadLeft(2, '0'));
            SelectItemInList(ref vldYear, "20" + vldDate.Substring(2, 2).PadLeft(2, '0'));
        }

        /// <summary>
        /// Matches item text exactly and selects the first match. When nothing matches, the
        /// selection is not changed.
        /// </summary>
        private void SelectItemInList(ref ComboBox vldCmb, string p)
        {
            for (int i = 0; i < vldCmb.Items.Count; i++)
            {
                if (vldCmb.Items[i].ToString() == p)
                {
                    vldCmb.SelectedIndex = i;
                    return; 
                }
            }
            
        }

        /// <summary>
        /// Matches the ComboBoxItem data code, not the display text, and selects the first match.
        /// When nothing matches, the selection is not changed.
        /// </summary>
        private void SelectItemInComboItemList(ref ComboBox vldCmb, string p)
        {
            for (int i = 0; i < vldCmb.Items.Count; i++)
            {
                if (((ComboBoxItem)vldCmb.Items[i]).GetData() == p)
                {
                    vldCmb.SelectedIndex = i;
                    return;
                }
            }
        }

        /// <summary>
        /// Replaces the credit-type list with the types for the card type. When no types are found
        /// the list stays empty, so ValidateFieldsValue refuses any deal until a card with types is
        /// checked.
        /// </summary>
        private void LoadCardTypeDetails(string cardType)
        {

            creditType.Items.Clear();



            // Convert.ToInt32 throws on text that is not a number. The caller's catch handles it.
            int cardTypeInt = Convert.ToInt32(cardType);

            SetCreditCardImage(cardTypeInt);

            DataSet dsTypes = m_DBLayer.GetCreditTypes(cardTypeInt);

            if (dsTypes == null)
            {
                if (!m_NoGUI) MessageBox.Show("לא נמצאו סוגי אשראי לכרטיס שהועבר", "הודעת מערכת", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            if (dsTypes.Tables["CreditTypes"].Rows.Count == 0)
            {
                if (!m_NoGUI) MessageBox.Show("לא נמצאו סוגי אשראי לכרטיס שהועבר", "הודעת מערכת", MessageBoxButtons.OK, MessageBoxIcon.Information);
                dsTypes = null;
                return;
            }

            string d;
            string t;

            // Column 0 of each row is the code sent to the clearing call, and column 1 is the text
            // shown in the combo.
            for (int i = 0; i < dsTypes.Tables["CreditTypes"].Rows.Count; i++)
            {
                d = dsTypes.Tables["CreditTypes"].Rows[i].ItemArray[1].ToString();
                t = dsTypes.Tables["CreditTypes"].Rows[i].ItemArray[0].ToString();
                creditType.Items.Add(new ComboBoxItem(d, t));
            }

            creditType.SelectedIndex = 0;
            SetPaymentsFieldsState();
            // Clubs are loaded only when types were found. The early returns leave the previous
            // club list in place.
            LoadClubTypeValues(cardTypeInt);

            dsTypes = null;

            // The number box is locked once the types are loaded, so a different number cannot be
            // sent with types loaded for this card.
            txtCardNumber.Enabled = false;
        }

        /// <summary>
        /// Clubs 1-6 are offered for every card type, and clubs 7-9 only for card types 2 and 3.
        /// Type 2 gets nine items and type 1 gets six.
        /// </summary>
        private void LoadClubTypeValues(int cardType)
        {
            cmbClubID.Items.Clear();

            for (int i = 1; i <= 9; i++)
            {
                if (i > 6)
                {
                    if (cardType != 2 && cardType != 3)
                    {
                        break;
                    }
                }

                cmbClubID.Items.Add(new ComboBoxItem(i.ToString(), i.ToString()));
            }

        }


        /// <summary>
        /// Card type N shows image N - 1, so the image list must hold one image per card type, in
        /// type order.
        /// </summary>
        private void SetCreditCardImage(int intcardtype)
        {

            string cardName = m_DBLayer.GetCreditCardName(intcardtype);

            lblCardName.Text = cardName;
            lblCardName.Visible = true;
            imgCard.Image = imgCreditCards.Images[intcardtype - 1];
            imgCard.Visible = true;
        }
        #endregion

        

        private void txtCardNumber_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter moves on to the expiry month while it is enabled (a typed card), or to the
            // action type once the card fields are locked after a check.
            if (e.KeyChar == (char)13)
            {
                if (vldMonth.Enabled == true)
                {
                    vldMonth.Focus();
                }
                else
                {
                    ActionType.Focus();
                }
            }
        }

        /// <summary>
        /// Resets the form for the next deal, and the deal fields stay disabled until a card check
        /// succeeds. fromPopulate = true skips the swipe dialog and the pinpad layout; the
        /// constructor and the no-GUI calls use it.
        /// </summary>
        private void ClearAllData(bool fromPopulate)
        {
           
            //CardPanel
            txtCardNumber.Enabled = true;
            txtCardNumber.Text = "";
            txtCardTrack.Text = "";
            txtID.Text = "";
            txtCVV.Text = "";
            // These combos are not checked for items, so they must be filled first, as the
            // constructor does.
            vldMonth.SelectedIndex = 0;
            vldYear.SelectedIndex = 0;
            chkNotPresent.Enabled = true;
            chkNotPresent.Checked = false;

            //DetailsPanel
            chkRunJ5.Checked = clsCommonLib.IsJ5Mode();
            ActionType.SelectedIndex = 0;
            currencyType.SelectedIndex = 0;
            txtTransactionSum.Enabled = true;
            txtTransactionSum.Text = "";

            // The credit-type list itself is kept, and only its selection returns to the first
            // item.
            if (creditType.Items.Count > 0)
            {
                creditType.SelectedIndex = 0;
            }

            if (ActionType.Items.Count > 0)
            {
                ActionType.SelectedIndex = 0;
            }

            // Applied again so that a locked action type stays locked after every clear.
            SetActionTypeMode();

            if (currencyType.Items.Count > 0)
            {
                currencyType.SelectedIndex = 0;
            }

            txtPayments.Text = "";
            txtFirstPayment.Text = "";
            txtOtherPayments.Text = "";
            chkStars.Checked = false;
            txtStars.Text = "";
            txtStars.Enabled = false;
            txtConfirmationCode.Text = "";
            txtConfirmationCode.Enabled = false;
            txtClubNumber.Text = "";
            txtExtraInfo.Text = "";

            //Customer Panel Data
            if (cmdPhonePrefix.Items.Count > 0)
            {
                cmdPhonePrefix.SelectedIndex = 0;
            }

            txtCustPhone.Text = "";
            txtCustomerName.Text = "";
            txtAddress.Text = "";
            
            //Misc Display
            lblCardName.Visible = false;
            imgCard.Visible = false;

            //Others
            txtCardNumber.Enabled = true;
            vldMonth.Enabled = true;
            vldYear.Enabled = true;
            CmdMakeTransaction.Enabled = true;

            // The deal fields are disabled until the next card check, or until PopulatePinPadMode,
            // enables them.
            SetDetailsPanelEnableState(false);
            FocusOnTextBox(ref txtCardNumber);
            ShowStatusMsg("נא להקליד בבקשה מספר כרטיס אשראי");

            // The swipe dialog opens only when swiping is allowed, the clear did not come from a
            // build step, and a window exists.
            if (m_CreditSettings.m_AllowMSR && !fromPopulate && !m_NoGUI)
            {
                ShowMSRDialog();
            }

            // The clear emptied the track box and disabled the deal fields. The pinpad layout puts
            // the pinpad number back and enables the fields again.
            if (!fromPopulate && m_CreditSettings.isPinPad())
            {
                PopulatePinPadMode();
            }



        }

        /// <summary>
        /// Runs when the form is shown. It places the form at the top-left, starts the one-second
        /// clock timer, and opens the swipe dialog right away when swiping is allowed.
        /// </summary>
        private void FrmMain_Load(object sender, EventArgs e)
        {
            this.Left = 0;
            this.Top = 0;
            this.Show();
            FocusOnTextBox(ref txtCardNumber);

            tmrTime.Interval = 1000;
            tmrTime.Enabled = true;

            this.Activate();
            this.BringToFront();

            if (m_CreditSettings.m_AllowMSR)
            {
                ShowMSRDialog();
            }
        }

        #region Public calls (GarveNia, RenneVex, billing, TelraLioCOM)

        /// <summary>
        /// Callers can replace the ID, which decides the ID that deals are saved with and the deal
        /// that GetSavedIDNum finds.
        /// </summary>
        public int SID
        {
            get { return m_sid; }
            set { m_sid = value; }
        }

        /// <summary>
        /// Records the last clearing call. A card check and a deal both overwrite these fields.
        /// </summary>
        private void SetLastShvaResult(int shvaRes, string intOt, string cardName, string cardNum, string shvaMsg)
        {
            m_LastShvaRes = shvaRes;
            m_LastIntOt = intOt;
            m_LastCardName = cardName;
            m_LastCardNum = cardNum;
            // The web service sends its own text; the intr32.dll codes are described in the ShvaErr table
            m_LastShvaMsg = (clsCommonLib.GetShvaType() == 1) ? shvaMsg : m_DBLayer.GetShvaErrFlat(shvaRes);
            // The sum is copied now, because a successful save clears the box afterwards.
            m_LastTransSum = txtTransactionSum.Text;
        }

        /// <summary>
        /// Puts the card in the card fields, typed (with its expiry: MMYY, MM/YY or MM/YYYY) or, when it holds
        /// "=", as a swiped track, and runs the card check the window runs on leaving the card number.
        /// </summary>
        private bool CheckCardNoGUI(string cardNum, string validity, string holderID, string cvv, bool notPresent)
        {
            // The form is cleared, and the last result reset, so that nothing from an earlier deal
            // is reported for this check.
            ClearAllData(true);
            m_SaveSuccessfull = false;
            m_LastShvaRes = -1;
            m_LastShvaMsg = "";
            txtID.Text = holderID;
            txtCVV.Text = cvv;
            chkNotPresent.Checked = notPresent;

            // Only digits are kept. Six digits (MMYYYY) keep their first two and last two, so that
            // MM/YYYY and MM/YY both become MMYY.
            string mmyy = System.Text.RegularExpressions.Regex.Replace(validity, "[^0-9]", "");
            if (mmyy.Length == 6)
            {
                mmyy = mmyy.Substring(0, 2) + mmyy.Substring(4, 2);
            }

            // An "=" marks a swiped track, which goes into the track box and is checked as a
            // track.
            bool swiped = cardNum.IndexOf("=") >= 0;
            if (swiped)
            {
                txtCardTrack.Text = cardNum;
            }
            else if (mmyy.Length == 4)
            {
                // A typed card with a four-digit expiry fills both the number and the expiry
                // fields.
                SetCardTrackDetails(cardNum, mmyy);
            }
            else
            {
                // Any other expiry leaves the expiry combos blank, so a later deal on this card
                // fails ValidateFieldsValue unless a pinpad is in use.
                txtCardNumber.Text = cardNum;
            }
            return GetCardDetails(!swiped);
        }

        /// <summary>
        /// A deal without the window: the card check, then the deal fields set as the operator sets them and
        /// the window's own clearing, saving and printing (prints only after ProducePrints(true)).
        /// J=2 is the card check alone. ReferenceNumber is the saved deal's Transactions.ID.
        /// </summary>
        public bool RunTransactionNoGUI(ref string CardNum, ref string ValidityDate, float TransTotal, int NoOfPayments,
            float firstPayment, float otherPayments, bool IsRefund, int currencyType, int creditType, int J,
            bool isPointsTrans, float PointsSum, string PhoneNum, string HolderID, string CVV, bool IsPresent,
            string extraData, string customerName, string customerAddress, string ClubOnCardCode, string CreditClubID,
            ref string ApprovalNum, ref int ReturnCode, ref string ReturnMessage, ref string cardName,
            ref string CardIssuerCode, ref string CardFinancerCode, ref string CardBrandCode,
            ref int ReferenceNumber, ref string NotePrintData)
        {
            try
            {
                // IsPresent is inverted into the not-present box. The deal fields are filled and
                // cleared only when the check passes and J is not 2.
                if (CheckCardNoGUI(CardNum, ValidityDate, HolderID, CVV, !IsPresent) && J != 2)
                {
                    txtTransactionSum.Text = TransTotal.ToString();
                    SelectItemInComboItemList(ref ActionType, IsRefund ? "51" : "01");
                    // this. is needed because the int parameters have the same names as the
                    // combos.
                    SelectItemInComboItemList(ref this.currencyType, currencyType.ToString());
                    SelectItemInComboItemList(ref this.creditType, creditType.ToString());
                    // IsPaymentDeal reads the credit type chosen just above, so payment fields are
                    // filled only for payment credit types.
                    if (IsPaymentDeal())
                    {
                        txtPayments.Text = NoOfPayments.ToString();
                        txtFirstPayment.Text = firstPayment.ToString();
                        txtOtherPayments.Text = otherPayments.ToString();
                    }
                    chkStars.Checked = isPointsTrans;
                    txtStars.Text = isPointsTrans ? PointsSum.ToString() : "";
                    txtClubNumber.Text = ClubOnCardCode;
                    // An approval number passed in goes out as the confirmation code of the deal.
                    txtConfirmationCode.Text = ApprovalNum;
                    chkRunJ5.Checked = (J == 5);
                    txtExtraInfo.Text = extraData;
                    txtCustPhone.Text = PhoneNum;
                    txtCustomerName.Text = customerName;
                    txtAddress.Text = customerAddress;

                    // Reset so that a deal refused by ValidateFieldsValue reports -1 and not the
                    // card check's 0.
                    m_LastShvaRes = -1;
                    m_LastShvaMsg = "";
                    RunShvaProcess();
                }

                // Without a clearing reply (fields refused), the status line holds the reason
                ReturnCode = m_LastShvaRes;
                // When the code is not 0 and no clearing text exists, the status line text is
                // returned instead, for example a field-validation message.
                ReturnMessage = (ReturnCode != 0 && m_LastShvaMsg.Length == 0) ? lblShvaMsg.Text : m_LastShvaMsg;
                cardName = m_LastCardName;
                if (ReturnCode == 0)
                {
                    // A typed card's check (J=2) carries only a placeholder expiry
                    if (J != 2 || CardNum.IndexOf("=") >= 0)
                    {
                        ValidityDate = m_LastIntOt.Substring(29, 4);
                    }
                    // The number, expiry and codes come from the last reply. For a swiped card
                    // that reply gives the plain number.
                    CardNum = m_LastCardNum;
                    CardIssuerCode = m_LastIntOt.Substring(59, 1);
                    CardFinancerCode = m_LastIntOt.Substring(24, 1);
                    CardBrandCode = m_LastIntOt.Substring(23, 1);
                    // Only a real deal has an approval number and a saved deal ID.
                    if (J != 2)
                    {
                        ApprovalNum = m_LastIntOt.Substring(70, 7);
                        ReferenceNumber = Convert.ToInt32(m_DBLayer.GetSavedIDNum(m_sid));
                    }
                }
                // A check alone reports its reply code. A deal reports m_SaveSuccessfull, which
                // RunShvaProcess set from the clearing reply.
                return (J == 2) ? (ReturnCode == 0) : m_SaveSuccessfull;
            }
            catch (Exception e)
            {
                m_DBLayer.LogErr(e, "From RunTransactionNoGUI()");
                // When the deal was already approved, the return code is kept and the exception is
                // only logged.
                if (!m_SaveSuccessfull)
                {
                    ReturnCode = -1;
                }
                return m_SaveSuccessfull;
            }
        }

        /// <summary>
        /// The card check (J=2) of the window, without it. The check goes out as the window's does (amount 1,
        /// placeholder expiry for a typed card), so sum is not sent; a swiped card's expiry comes back in expDate.
        /// </summary>
        public bool RunCardCheckWithNoGUI(string cardNum, ref string expDate, string holderID, string cvv,
            ref int retCode, ref string errMsg, ref string cardName, float sum)
        {
            try
            {
                // The card is always checked as present here.
                bool res = CheckCardNoGUI(cardNum, expDate, holderID, cvv, false);
                retCode = m_LastShvaRes;
                errMsg = (retCode != 0 && m_LastShvaMsg.Length == 0) ? lblShvaMsg.Text : m_LastShvaMsg;
                cardName = m_LastCardName;
                // The expiry comes back only for a swiped card. A typed card's check used the
                // placeholder expiry.
                if (res && cardNum.IndexOf("=") >= 0)
                {
                    expDate = m_LastIntOt.Substring(29, 4);
                }
                return res;
            }
            catch (Exception e)
            {
                m_DBLayer.LogErr(e, "From RunCardCheckWithNoGUI()");
                retCode = -1;
                return false;
            }
        }

        /// <summary>
        /// Read by SaveTransaction: when true, a no-GUI instance prints its receipts.
        /// </summary>
        public void ProducePrints(bool state)
        {
            m_ProducePrints = state;
        }

        public void TransmitShvaData()
        {
            TransmitEndOfDay();
        }

        public string GetUK()
        {
            return m_DBLayer.GetUK();
        }

        /// <summary>
        /// The result "TelraLio.exe checkreg" / "Activate@code" recorded with UpdateProcCode: 0 = OK.
        /// No readable record counts as locked.
        /// </summary>
        public int GetProcExitCode()
        {
            int code;
            // Text that is not a whole number gives 1, which counts as locked.
            return int.TryParse(m_DBLayer.GetShvaErrFlat(-1), out code) ? code : 1;
        }

        /// <summary>
        /// GenFile mode: the window for one deal, written to GenTransFiles\GenTrans.txt ("Cancel" when it
        /// closes without one). What the argument selects is not in the code; the file is the same for all.
        /// </summary>
        public void ActiveGenFileApp(string vteType)
        {
            try
            {
                // A separate windowed form carries the flags and runs modally. This instance's own
                // fields are left untouched.
                FrmMain frm = new FrmMain();
                frm.m_GenerateTransFile = true;
                frm.m_SoftwareInvoked = true;
                frm.RestrictGUIActivity(false);
                frm.ShowDialog();
                frm.Dispose();
            }
            catch (Exception e)
            {
                // Errors go to this instance's log.
                m_DBLayer.LogErr(e, "From ActiveGenFileApp()");
            }
        }

        /// <summary>
        /// Another program's deal window: menu hidden (and J5 when BlockJ5), a refund of deal idForRefund
        /// pre-loaded, the sum fixed when given, the action type locked when ActionTypeMode != 0. The form
        /// closes after one approved deal and returns its id, card, expiry (MMYY) and sum.
        /// </summary>
        public bool LoadSoftwareInvokedForm(ref int TransID, ref string CardNum, ref string ValidityDate, ref string TransSum,
            int idForRefund, bool BlockJ5, int ActionTypeMode)
        {
            // The caller's no-GUI flag is saved here and restored in finally.
            bool noGui = m_NoGUI;
            try
            {
                // Shown to the operator, so even a no-GUI instance behaves as the window here
                m_NoGUI = false;
                m_SoftwareInvoked = true;
                m_SaveSuccessfull = false;
                m_TransModeLock = ActionTypeMode;
                RestrictGUIActivity(BlockJ5);
                // fromPopulate = true avoids the swipe dialog. The pinpad layout is applied
                // directly below instead.
                ClearAllData(true);
                if (m_CreditSettings.isPinPad())
                {
                    PopulatePinPadMode();
                }
                if (idForRefund > 0)
                {
                    LoadRefundOrderDetails(idForRefund);
                }
                // A sum passed in is fixed in the box for this deal.
                if (TransSum.Length > 0)
                {
                    txtTransactionSum.Text = TransSum;
                    txtTransactionSum.Enabled = false;
                }

                // Stays modal until the operator closes the form or RunShvaProcess closes it after
                // an approved deal.
                ShowDialog();

                if (m_SaveSuccessfull)
                {
                    TransID = Convert.ToInt32(m_DBLayer.GetSavedIDNum(m_sid));
                    CardNum = m_LastCardNum;
                    // Reply characters 29-32 give the expiry as MMYY.
                    ValidityDate = m_LastIntOt.Substring(29, 4);
                    TransSum = m_LastTransSum;
                }
                return m_SaveSuccessfull;
            }
            catch (Exception e)
            {
                m_DBLayer.LogErr(e, "From LoadSoftwareInvokedForm()");
                return false;
            }
            finally
            {
                // Restores the caller's mode and clears the lock, so later no-GUI calls do not
                // close the form or keep the action type fixed.
                m_NoGUI = noGui;
                m_SoftwareInvoked = false;
                m_TransModeLock = 0;
            }
        }

        #endregion
    }
}
