/*
 * Handles the keyboard, mouse, timer and menu events of the main payment form. Most handlers move
 * focus to the next field on Enter and filter the keys typed into numeric fields. Picking a credit
 * type enables or clears the installment fields, and edits to the sum, the payment count or the
 * first payment call CalcPayments, which splits the sum so that the installments add back up to
 * it. A search or refund fills the form from a stored row through LoadTransDetails, which asks for
 * the card again when only its last four digits were kept and then checks it with GetCardDetails.
 * A clock timer updates the labels on each tick and, once a day at the configured minute, runs the
 * end-of-day program and stamps the transactions with the id it returns.
 */
using System;
using System.Windows.Forms;
using System.Diagnostics;
using System.Data;
using System.Resources;
using System.Threading;
using EncryptDecrypt;

namespace TelraLio
{
    public partial class FrmMain : Form
    {
                
        #region Form Methods
        /// <summary>
        /// Hide the menu and optionally the J5 option
        /// </summary>
        private void RestrictGUIActivity(bool blockJ5)
        {
            this.menuStrip1.Visible = false;
            // The menu strip is hidden on every call; the J5 check box is hidden only when the
            // caller asks for it as well.
            if (blockJ5)
            {
                this.chkRunJ5.Visible = false;            
            }
        }

        /// <summary>
        /// Enter moves on to the customer phone field; every other key is left to the text box.
        /// </summary>
        private void txtID_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == 13)//enter
            {
                FocusOnTextBox(ref this.txtCustPhone);
            }
        }

        private void txtCVV_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == 13)//enter
            {
                // The confirmation code field is a stop only while it is enabled; otherwise Enter
                // jumps straight to the action list.
                if (this.txtConfirmationCode.Enabled)
                {
                    FocusOnTextBox( ref this.txtConfirmationCode);
                }
                else
                {
                    this.ActionType.Focus();
                }
            }
        }

        private void vldMonth_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == 13)//enter
            {
                vldYear.Focus();
            }
            // Each digit is added to the buffer in the combo's Tag by LocateStarterInList. Typing
            // "0" and then "7" selects the first item starting with "0", then the first item
            // starting with "07"; the buffer then has two characters, so it is emptied and focus
            // moves to the year.
            if (e.KeyChar >= 48 && e.KeyChar <= 57)//digits
            {
                // The key character is passed as its character code, and LocateStarterInList casts
                // it back to a char before appending it.
                LocateStarterInList(Convert.ToInt32(e.KeyChar), ref this.vldMonth,false);//months
                // If no item matched, LocateStarterInList has already emptied the Tag, so the
                // length stays under two and the next digit starts a new search.
                if (this.vldMonth.Tag.ToString().Length>=2)
                {
                    this.vldMonth.Tag = "";
                    this.vldYear.Focus();
                }
            }
        }

        private void vldYear_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == 13)//enter
            {
                FocusOnTextBox(ref this.txtTransactionSum);
            }
            if (e.KeyChar >= 48 && e.KeyChar <= 57) //digits
            {
                // Years are matched by their ending. With an item "2025", the first digit "2"
                // compares the item's third character, which is the first item whose third
                // character is "2". Then "5" makes the buffer "25", which compares characters
                // three and four and selects "2025".
                LocateStarterInList(Convert.ToInt32(e.KeyChar), ref this.vldYear,true);//years
                if (this.vldYear.Tag.ToString().Length >= 2)
                {
                    this.vldYear.Tag = "";
                    FocusOnTextBox(ref this.txtTransactionSum);
                }
            }
        }

        /// <summary>
        /// Adds the typed character to the buffer kept in cmb.Tag and selects the first item that
        /// matches the whole buffer. On a match the buffer is kept so the next digit extends it.
        /// When nothing matches, the buffer is emptied. Empty items are compared as empty text, so
        /// they never match a non-empty buffer.
        /// </summary>
        private void LocateStarterInList(int p, ref ComboBox cmb, bool endswith)
        {
            string val = "";
            // A combo that has never received a digit has a null Tag, so it is given an empty one
            // before the character is appended.
            if (cmb.Tag == null)
            {
                cmb.Tag = "";
            }
            cmb.Tag = cmb.Tag.ToString() + ((char)p).ToString();
            for (int i = 0; i < cmb.Items.Count; i++)
            {
                // In ending mode the item's text is read from index 2: one character while the
                // buffer holds one digit and two characters after that. This suits four-character
                // year items.
                if (endswith)
                {
                    if (cmb.Tag.ToString().Length == 1)
                    {
                        if (cmb.Items[i].ToString() == "")
                        {
                            val = "";
                        }
                        else
                        {
                            val = cmb.Items[i].ToString().Substring(2, 1);
                        }

                    }
                    else
                    {
                        if (cmb.Items[i].ToString() == "")
                        {
                            val = "";
                        }
                        else
                        {
                            val = cmb.Items[i].ToString().Substring(2, 2);
                        }
                    }
                    if (val == cmb.Tag.ToString())
                    {
                        cmb.SelectedIndex = i;
                        return;
                    }
                }
                else
                {
                    // In month mode an item matches when it starts with the buffered digits, so
                    // "1" selects the first item beginning with "1".
                    if (cmb.Items[i].ToString().StartsWith(cmb.Tag.ToString()))
                    {
                        cmb.SelectedIndex = i;
                        return;
                    }
                }
            }
            // Nothing matched. The buffer is emptied so that the next digit starts a fresh search
            // instead of extending a prefix that can never match.
            cmb.Tag = "";
        }

        private void ActionType_KeyPress(object sender, KeyPressEventArgs e)
        {
            if(e.KeyChar == 13)//enter
            {
                this.currencyType.Focus();
            }
        }

        /// <summary>
        /// Leaving the card field starts the card lookup: GetCardDetails for a typed number, or
        /// ProcessNewCardTrack for track text.
        /// </summary>
        private void txtCardNumber_Leave(object sender, EventArgs e)
        {
            // The flag lets programmatic focus changes skip the card lookup.
            // A card field locked by a passed check (e.g. a loaded refund) is not checked again on leaving it
            if(m_SuppressLeaveEvent || !txtCardNumber.Enabled)
            {
                return;
            }
            // Text that contains "=" is treated as card track text and handed to
            // ProcessNewCardTrack. Text without it is a typed number that GetCardDetails looks up.
            if (txtCardNumber.Text.IndexOf("=") < 0)
            {
                GetCardDetails(true);
            }
            else
            {
                this.ProcessNewCardTrack(txtCardNumber.Text);
            }
            // Resetting the Tag away from "IsFocused" makes the next mouse click run
            // FocusOnTextBox again.
            this.txtCardNumber.Tag = "|||";
        }

        private void currencyType_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == 13)//enter
            {
                this.creditType.Focus();
            }
        }

        private void txtTransactionSum_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == 13)//enter
            {
                creditType.Focus();
            }
        }

        private void creditType_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == 13)//enter
            {
                // Whether the installment fields are stops depends on SetPaymentsFieldsState,
                // which enables them according to the credit type.
                if (this.txtPayments.Enabled)
                {
                    FocusOnTextBox(ref this.txtPayments);
                }else
                {
                    this.chkStars.Focus();
                }
            }
        }

        private void txtPayments_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == 13)//enter
            {
                // When the first payment field is disabled (credit types "5" and "6"), Enter skips
                // it and goes to the stars check box.
                if (this.txtFirstPayment.Enabled)
                {
                    FocusOnTextBox(ref this.txtFirstPayment);
                }
                else
                {
                    this.chkStars.Focus();
                }
            }
        }

        private void txtFirstPayment_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Characters with codes above 500 are swallowed, except 1509, which is replaced by "."
            // so it enters the decimal point. This acts on the typed character after the KeyDown
            // filter has run.
            if ((e.KeyChar > 500)&& e.KeyChar!=1509)
            {
                e.Handled = true;
            }
            if (e.KeyChar == 1509)
            {
                e.KeyChar = '.';
            }
            if (e.KeyChar == 13)//enter
            {
                chkStars.Focus();
            }
        }

        private void txtClubNumber_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == 13)//enter
            {
                // The text is selected before focusing, so typing replaces the whole extra-info
                // text.
                txtExtraInfo.SelectAll();
                txtExtraInfo.Focus();
            }
        }

        private void chkStars_CheckedChanged(object sender, EventArgs e)
        {            
            ChangeStarsState();
        }

        /// <summary>
        /// Enables the stars field and selects its text when the box is checked. When unchecked, it
        /// disables the field and empties it, so no stars amount stays in a disabled field.
        /// LoadTransDetails calls it directly because CheckedChanged does not fire when the checked
        /// state is set to the value it already has.
        /// </summary>
        private void ChangeStarsState()
        {
            if (chkStars.Checked == true)
            {
                lblStars.Enabled = true;
                txtStars.Enabled = true;
                txtStars.SelectAll();
                txtStars.Focus();
            }
            else
            {
                lblStars.Enabled = false;
                txtStars.Enabled = false;
                txtStars.Text = "";
            }
        }

        private void creditType_SelectedIndexChanged(object sender, EventArgs e)
        {
            SetPaymentsFieldsState();
        }

        /// <summary>
        /// Sets which installment fields can be edited from the selected credit type. For payment
        /// deals the count is always editable and the other-payments field always stays read-only,
        /// because CalcPayments computes it. Non-payment deals disable and empty all three fields.
        /// The method casts SelectedItem to ComboBoxItem, so it expects an item to be selected.
        /// </summary>
        private void SetPaymentsFieldsState()
        {
            if (IsPaymentDeal())
            {
                this.txtPayments.Enabled = true;
                
                if ((((ComboBoxItem)this.creditType.SelectedItem).GetData() == "5")||(((ComboBoxItem)this.creditType.SelectedItem).GetData() == "6"))//if its future credit deal for 4 of 5 digits credit company
                {
                    // For these two types only the count is entered. The first-payment split and
                    // its calculator button stay off.
                    this.txtFirstPayment.Enabled = false;
                    this.txtOtherPayments.Enabled = false;
                    this.CalcFirstPay.Enabled = false;
                }
                else
                {
                    // Here the first payment can be typed, and CalcPayments derives the remaining
                    // installments from it.
                    this.txtFirstPayment.Enabled = true;
                    this.txtOtherPayments.Enabled = false;
                    this.CalcFirstPay.Enabled = true;
                }
            }
            else
            {
                // The texts are emptied as well as disabled, so a former split does not stay on
                // the form.
                this.txtPayments.Enabled = false;
                this.txtFirstPayment.Enabled = false;
                this.txtOtherPayments.Enabled = false;
                this.CalcFirstPay.Enabled = false;
                this.txtPayments.Text = "";
                this.txtFirstPayment.Text = "";
                this.txtOtherPayments.Text = "";
            }
            if ((((ComboBoxItem)this.creditType.SelectedItem).GetData() == "4") || (((ComboBoxItem)this.creditType.SelectedItem).GetData() == "9"))//if its mutzakam we need to provide a club id number
            {
                this.cmbClubID.Visible = true;
            }
            else
            {
                this.cmbClubID.Visible = false;
            }
        }

        private void chkStars_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == 13)//enter
            {
                if (this.txtStars.Enabled)
                {
                    FocusOnTextBox(ref this.txtStars);
                }
                else
                {
                    FocusOnTextBox(ref this.txtClubNumber);
                }
            }
        }

        private void txtStars_KeyPress(object sender, KeyPressEventArgs e)
        {
            if ((e.KeyChar > 500) && e.KeyChar != 1509)
            {
                e.Handled = true;
            }
            if (e.KeyChar == 1509)
            {
                e.KeyChar = '.';
            }
            if (e.KeyChar == 13)//enter
            {
                FocusOnTextBox(ref this.txtClubNumber);
            }
        }

        /// <summary>
        /// Splits the transaction sum into installments. With fromFieldsState 0 the sum is split
        /// evenly and both fields are written. With 1 the typed first payment is kept, and only the
        /// other payments are written. With 2 the typed first payment is used, and both fields are
        /// written, the first one rounded and adjusted. An empty or missing first payment falls
        /// back to the even split.
        /// </summary>
        private void CalcPayments(long fromFieldsState)
        {
            try
            {
                // An empty or non-numeric sum throws here and ends in the catch below. The
                // TextChanged handlers put "0" into an empty sum to avoid this.
                double sum = Convert.ToDouble(this.txtTransactionSum.Text);
                // The "0" prefix makes an empty count read as 0 instead of throwing, so "" gives 0
                // and "3" gives 3.
                int payments = Convert.ToInt32("0" + this.txtPayments.Text);
                if (payments == 0)
                {
                    this.txtFirstPayment.Text = "0.00";
                    this.txtOtherPayments.Text = "0.00";
                }
                else
                {
                    double OtherPayments, FirstPayment;
                    if ((fromFieldsState != 0) && (this.txtFirstPayment.Text.Trim() != ""))
                    {
                        FirstPayment = Convert.ToDouble(this.txtFirstPayment.Text);
                        // A split sum is kept as typed; only the remaining installments are
                        // derived from it. Example: sum 100, 3 payments, first 40 gives others
                        // (100-40)/2 = 30.00. With one payment there are no others.
                        OtherPayments = (payments > 1) ? (sum - FirstPayment) / (payments - 1) : 0;
                    }
                    else
                    {
                        // Even split. For example, sum 100 with 3 payments gives 33.333… for both
                        // values before rounding.
                        FirstPayment = OtherPayments = (sum / payments);
                    }
                    // Rounding to two decimals is done by formatting with "####0.00" and parsing
                    // the text back.
                    FirstPayment = double.Parse(FirstPayment.ToString("####0.00"));
                    OtherPayments = double.Parse(OtherPayments.ToString("####0.00"));
                    // Whatever the rounding leaves over is added to the first payment, so first +
                    // (payments−1)·others equals the sum. With 100 and 3 payments: 100 − (2·33.33
                    // + 33.33) = 0.01, so the first payment is 33.34 and the others are 33.33.
                    FirstPayment += (sum - (((payments - 1) * OtherPayments) + FirstPayment));
                    // In mode 1 the user is typing in the first payment field. Writing it back
                    // would replace their text and fire its TextChanged again.
                    if (fromFieldsState != 1)
                    {
                        this.txtFirstPayment.Text = double.Parse(FirstPayment.ToString("####0.00")).ToString();//move to decimal for accurate resolt
                    }
                    this.txtOtherPayments.Text = double.Parse(OtherPayments.ToString("####0.00")).ToString();//move to decimal for accurate resolt
                }
            }
            catch (Exception ex)
            {
                // A failure is logged and shown as a status message, so it does not leave the
                // event handler as an exception.
                this.m_DBLayer.LogErr(ex, "From CalcPayments()");
                ShowStatusMsg("חלה שגיאה במנגנון חישוב התשלומים" + "\n" + "נא ליצור קשר עם מוקד השירות על מנת להסדיר את הבעיה");
            }
        }

        private void txtPayments_TextChanged(object sender, EventArgs e)
        {
            // An empty sum is set to "0" so that CalcPayments can parse it.
            if (this.txtTransactionSum.Text == "")
            {
                this.txtTransactionSum.Text = "0";
            }
            // With no payment count there is nothing to split, and the derived fields are left as
            // they are.
            if (this.txtPayments.Text.Trim() == "")
            {
                return;
            }
            // Both derived fields are reset before the even split is written by CalcPayments(0).
            this.txtFirstPayment.Text = "0";
            this.txtOtherPayments.Text = "0";
            CalcPayments(0);
        }

        /// <summary>
        /// An edited first payment keeps its text. Only the remaining installments are recomputed
        /// from it by CalcPayments(1).
        /// </summary>
        private void txtFirstPayment_TextChanged(object sender, EventArgs e)
        {
            if (this.txtTransactionSum.Text == "")
            {
                this.txtTransactionSum.Text = "0";
            }
            if (this.txtPayments.Text.Trim() == "")
            {
                return;
            }
            this.txtOtherPayments.Text = "0";
            CalcPayments(1);
        }

        /// <summary>
        /// Cause the search window to popup and deal with returned value from search
        /// </summary>
        private void MakeSearch()
        {
            // The form is cleared before the search opens, so a cancelled search leaves it empty.
            // Only a positive id returned from the search window loads a transaction for refund.
            this.ClearAllData(true);
            FrmSearch frm = new FrmSearch(this.MainPanel.FooterText, m_CryptKey);
            int transid = frm.ShowSearchWindow();
            // The search form is disposed as soon as its result has been read.
            frm.Dispose();
            if (transid > 0)
            {
                LoadRefundOrderDetails(transid);
            }
        }

        /// <summary>
        /// Load data for refund process from DB and place transaction data in the form
        /// </summary>
        /// <param name="id">Serial number from DB of pressed order</param>
        private void LoadRefundOrderDetails(int id)
        {
            LoadTransDetails(id,true);
        }

        /// <summary>
        /// Fills the form from the first row of the GetTransDetails table, reading columns by
        /// position. Column 0 is the encrypted card, 1 the expiry text, 2 the sum, 3–5 the id,
        /// phone and CVV, 6–8 the action, currency and credit codes, 9–11 the installments, 12 the
        /// stars, 13 the club number, 14 the extra info, and 15–16 the name and address. isRefund
        /// decides the action code and the extra-info text.
        /// </summary>
        private void LoadTransDetails(int id, bool isRefund)
        {
            try
            {
                // A null DataSet and an empty table both show the same message and stop before any
                // field is touched.
                DataSet ds = this.m_DBLayer.GetTransDetails(id);
                if (ds == null)
                {
                    MessageBox.Show("עסקה לא נמצאה ולכן לא ניתנת לזיכוי", "הודעת מערכת", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                if (ds.Tables["GetTransDetails"].Rows.Count == 0)//no such transaction
                {
                    MessageBox.Show("עסקה לא נמצאה ולכן לא ניתנת לזיכוי", "הודעת מערכת", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    ds = null;
                    return;
                }

                // The stored card text is decrypted with the form's m_CryptKey before it goes into
                // the card field.
                txtCardNumber.Text = EncDec.Decrypt(ds.Tables["GetTransDetails"].Rows[0].ItemArray[0].ToString(), m_CryptKey);
                // SaveTransaction keeps only the card's last 4 digits, so the cashier types the card again
                if (txtCardNumber.Text.Length <= 4)
                    txtCardNumber.Text = new FrmInputBox().GetVal("אנא הזינו את הכרטיס המסתיים ב-" + txtCardNumber.Text + ":", "זיכוי עסקה", "");
                // GetCardDetails checks the card. If the check fails, the load stops and the
                // fields after the card number stay unfilled.
                if (!GetCardDetails(true))
                {
                    MessageBox.Show("שגיאה בטעינת פרטי כרטיס אשראי", "הודעת מערכת", MessageBoxButtons.OK, MessageBoxIcon.Warning);          
                    ds = null;
                    return;
                }
                // The expiry text holds the month at positions 0–1 and the year at positions 3–4.
                // A value laid out as "07/25" selects month "07" and year "2025".
                SelectItemInList(ref this.vldMonth, ds.Tables["GetTransDetails"].Rows[0].ItemArray[1].ToString().Substring(0, 2).PadLeft(2, '0'));//valid thru month
                SelectItemInList(ref this.vldYear, "20" + ds.Tables["GetTransDetails"].Rows[0].ItemArray[1].ToString().Substring(3, 2).PadLeft(2, '0'));//valid thru year
                this.txtTransactionSum.Text = ds.Tables["GetTransDetails"].Rows[0].ItemArray[2].ToString();
                this.txtID.Text = ds.Tables["GetTransDetails"].Rows[0].ItemArray[3].ToString();
                this.txtCustPhone.Text = ds.Tables["GetTransDetails"].Rows[0].ItemArray[4].ToString();
                // A stored CVV of 0 means there was none, so the field is shown empty.
                this.txtCVV.Text = ds.Tables["GetTransDetails"].Rows[0].ItemArray[5].ToString();///cvv2
                if (this.txtCVV.Text == "0")
                {
                    this.txtCVV.Text = "";
                }

                // For a refund the action code is fixed: when m_SoftwareInvoked is set it depends
                // on m_TransModeLock, otherwise it is always "51". A non-refund load copies the
                // stored code padded to two digits, so 1 becomes "01".
                if (this.m_SoftwareInvoked)
                {
                    if (isRefund)
                    {
                        //check if we are in pirat and return refund in billing or in account
                        if (this.m_TransModeLock == 2)//if we are in pirat
                        {
                            SelectItemInComboItemList(ref this.ActionType, "51");//refund from account 
                        }
                        else
                        {
                            SelectItemInComboItemList(ref this.ActionType, "01");//refund from billing       
                        }

                    }
                    else
                    {
                        SelectItemInComboItemList(ref this.ActionType, ds.Tables["GetTransDetails"].Rows[0].ItemArray[6].ToString().PadLeft(2, '0'));//current action from DB
                    }
                }
                else
                {
                    if(isRefund)
                    {
                        SelectItemInComboItemList(ref this.ActionType, "51");//refund            
                    }
                    else
                    {
                        SelectItemInComboItemList(ref this.ActionType, ds.Tables["GetTransDetails"].Rows[0].ItemArray[6].ToString().PadLeft(2, '0'));//current action from DB
                    }
                }
                SelectItemInComboItemList(ref this.currencyType, ds.Tables["GetTransDetails"].Rows[0].ItemArray[7].ToString());//currency type
                SelectItemInComboItemList(ref this.creditType, ds.Tables["GetTransDetails"].Rows[0].ItemArray[8].ToString());
                this.txtPayments.Text = ds.Tables["GetTransDetails"].Rows[0].ItemArray[9].ToString();//amount of payments
                this.txtFirstPayment.Text = ds.Tables["GetTransDetails"].Rows[0].ItemArray[10].ToString();//price of first payment
                this.txtOtherPayments.Text = ds.Tables["GetTransDetails"].Rows[0].ItemArray[11].ToString();//price of other creditSaved payments
                // A stored count of "0" means the deal had no installments, so all three
                // installment fields are emptied.
                if (this.txtPayments.Text == "0")
                {
                    this.txtPayments.Text = "";
                    this.txtFirstPayment.Text = "";
                    this.txtOtherPayments.Text = "";
                }
                this.txtStars.Text = ds.Tables["GetTransDetails"].Rows[0].ItemArray[12].ToString();//amount of stars
                // The stars value is compared as a number, so text such as "0.00" counts as zero
                // and is emptied. The check box is then left unchecked.
                if ((this.txtStars.Text.Length > 0) && (Convert.ToDouble(this.txtStars.Text) == 0))
                {
                    this.txtStars.Text = "";//amount of stars
                }
                if ((this.txtStars.Text == "0") || (this.txtStars.Text == ""))
                {
                    this.chkStars.Checked = false;
                }
                else
                {
                    this.chkStars.Checked = true;
                }
                // Called directly so the field's enabled state follows the box even when Checked
                // did not change and CheckedChanged did not fire.
                ChangeStarsState();
                this.txtClubNumber.Text = ds.Tables["GetTransDetails"].Rows[0].ItemArray[13].ToString();//customer club number
                this.txtCustomerName.Text = ds.Tables["GetTransDetails"].Rows[0].ItemArray[15].ToString();//customer name
                this.txtAddress.Text = ds.Tables["GetTransDetails"].Rows[0].ItemArray[16].ToString();//customer address
                if(isRefund)
                {
                    // A refund gets a new note with the source transaction id and the current time
                    // instead of the stored extra info.
                    this.txtExtraInfo.Text = "זיכוי עסקה מספר: " + id + "\nבתאריך: "+DateTime.Now.ToString();
                }
                else
                {
                    this.txtExtraInfo.Text = ds.Tables["GetTransDetails"].Rows[0].ItemArray[14].ToString();
                }
                // Focus ends on the confirmation code. This overrides the focus that
                // ChangeStarsState may have moved to the stars field.
                FocusOnTextBox(ref this.txtConfirmationCode);
                ds = null;
            }
            catch (Exception ex)
            {
                this.m_DBLayer.LogErr(ex, "From LoadTransDetails()");
                MessageBox.Show("לא ניתן לבצע תהליך זיכוי אוטומטי!", "זיכוי עסקה", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                // Any failure during the load is logged and warned about, and the form is cleared
                // so a half-filled transaction is not left on screen.
                ClearAllData(false);
            }
        }

        /// <summary>
        /// Proccess keys for numeric text box
        /// </summary>
        /// <param name="KeyValue">Key value</param>
        /// <param name="txt">Text box being edited</param>
        private bool SuppressNonNumbers(int KeyValue, TextBox txt)
        {
            // Returns true when the key must be suppressed. This overload always allows a decimal
            // dot.
            return SuppressNonNumbers(KeyValue, txt, true);
        }

        /// <summary>
        /// Returns true when the key must be suppressed. Back (8), Delete (46) and Enter (13)
        /// always pass. The top-row digits 48–57, the keypad digits 96–105 and the two dot keys 190
        /// and 110 are checked further. Every other key is suppressed. With AllowDot false both dot
        /// keys are rejected at once.
        /// </summary>
        private bool SuppressNonNumbersMaskedTextBox(int KeyValue, MaskedTextBox txt, bool AllowDot)
        {
            if ((KeyValue == 8) || (KeyValue == 46) || (KeyValue == 13))
            {
                return false;
            }
            if (!AllowDot)
            {
                if ((KeyValue == 190) || (KeyValue == 110))//dot and NP dot
                {
                    return true;
                }
            }
            if (((KeyValue >= 48) && (KeyValue <= 57) || ((KeyValue >= 96) && (KeyValue <= 105)) || ((KeyValue == 190) || (KeyValue == 110))))//dot - numbers - NP numbers
            {
                // At most two decimals: for "12.34" the text from the last dot is ".34", which has
                // length 3, so any further digit or dot is refused.
                if ((txt.Text.Contains(".")) && (txt.Text.Substring(txt.Text.LastIndexOf(".")).Length >= 3))
                {
                    return true;
                }
                // A second dot is refused, and so is a dot typed into an empty field.
                if ((KeyValue == 190) || (KeyValue == 110))//dot and NP dot and there is alredy a dot
                {
                    if (txt.Text.Contains("."))
                    {
                        return true;
                    }
                }
                if ((KeyValue == 190) || (KeyValue == 110))//dot and NP dot and there is no more text
                {
                    if (txt.Text.Length == 0)
                    {
                        return true;
                    }
                }
                return false;
            }
            else
            {
                return true;//suppress this key      
            }
        }

        /// <summary>
        /// Proccess keys for numeric text box
        /// </summary>
        /// <param name="KeyValue">Key value</param>
        /// <param name="txt">Text box being edited</param>
        /// <param name="AllowDot">Whether a decimal dot is allowed</param>
        private bool SuppressNonNumbers(int KeyValue, TextBox txt, bool AllowDot)
        {
            // Same key rules as the masked text box version: Back, Delete and Enter pass, digits
            // and dots are checked against the current text, and anything else is suppressed.
            if ((KeyValue == 8) || (KeyValue == 46) || (KeyValue==13))
            {
                return false;
            }
            if (!AllowDot)
            {
                if ((KeyValue == 190) || (KeyValue == 110))//dot and NP dot
                {
                    return false;
                }
            }
            if (((KeyValue >= 48) && (KeyValue <= 57) || ((KeyValue >= 96) && (KeyValue <= 105)) || ((KeyValue == 190) || (KeyValue == 110))))//dot - numbers - NP numbers
            {
                // Once the text after the last dot reaches two decimals, more digits are refused.
                // For example, "5.50" rejects the next key.
                if ((txt.Text.Contains(".")) && (txt.Text.Substring(txt.Text.LastIndexOf(".")).Length >= 3))
                {
                    return true;
                }
                if ((KeyValue == 190) || (KeyValue == 110))//dot and NP dot and there is alredy a dot
                {
                    if (txt.Text.Contains("."))
                    {
                        return true;
                    }
                }
                if ((KeyValue == 190) || (KeyValue == 110))//dot and NP dot and there is no more text
                {
                    if (txt.Text.Length == 0)
                    {
                        return true;
                    }
                }
                return false;
            }
            else
            {
                return true;//suppress this key      
            }
        }
        /// <summary>
        /// Any key combined with Shift or Alt is suppressed, which also blocks the symbols on the
        /// shifted digit row. Setting SuppressKeyPress in KeyDown stops the following KeyPress for
        /// a rejected key.
        /// </summary>
        private void txtTransactionSum_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Shift || e.Alt)
            {
                e.SuppressKeyPress = true;
                return;
            }
            if (SuppressNonNumbers(e.KeyValue, this.txtTransactionSum))
            {
                e.SuppressKeyPress = true;
            }
        }

        private void txtFirstPayment_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Shift || e.Alt)
            {
                e.SuppressKeyPress = true;
                return;
            }
            if (SuppressNonNumbers(e.KeyValue, this.txtFirstPayment))
            {
                e.SuppressKeyPress = true;
            }
        }

        private void txtStars_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Shift || e.Alt)
            {
                e.SuppressKeyPress = true;
                return;
            }
            if (SuppressNonNumbers(e.KeyValue, this.txtStars))
            {
                e.SuppressKeyPress = true;
            }
        }

        private void cmdPhonePrefix_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        private void txtCustPhone_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == 13)//enter
            {
                FocusOnTextBox(ref txtCVV);
            }
        }

        private void txtCustomerName_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == 13)//enter
            {
                FocusOnTextBox( ref txtAddress);
            }
        }

        private void ClearDataToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Clears the form only after the user confirms in the Yes/No box.
            if(MessageBox.Show("שימו לב, כל נתוני העסקה הנוכחית יתנקו!" + "\n" + "האם לנקות את נתוני המסך?", "ניקוי נתונים", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                this.ClearAllData(false);
            }
        }

        private void ExitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void SearchToolStripMenuItem_Click(object sender, EventArgs e)
        {
            MakeSearch();
        }

        private void ReprintLastOrderToolStripMenuItem_Click(object sender, EventArgs e)
        {
            PrintSavedTransaction(true);
        }
        #endregion

        /// <summary>
        /// Run shva process for transfering credit card details and resolt
        /// </summary>
        private void CmdMakeTransaction_Click_1(object sender, EventArgs e)
        {
            // The button is disabled while RunShvaProcess runs on the UI thread and enabled again
            // once it returns.
            this.CmdMakeTransaction.Enabled = false;
            RunShvaProcess();
            this.CmdMakeTransaction.Enabled = true;
        }

        private void MainPanel_Click(object sender, EventArgs e)
        {

        }

        private void cmdClearData_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("שימו לב, כל נתוני העסקה הנוכחית יתנקו!" + "\n" + "האם לנקות את נתוני המסך?", "ניקוי נתונים", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                // This button also resets the manual pinpad override before clearing. The menu's
                // clear command does not.
                m_CreditSettings.m_ManualOveridePinpad = false;
                this.ClearAllData(false);
            }
        }

        private void txtTransactionSum_KeyPress_1(object sender, KeyPressEventArgs e)
        {
            // Same character filter as the first payment field, but here Enter moves on to the ID
            // field.
            if ((e.KeyChar > 500) && e.KeyChar != 1509)
            {
                e.Handled = true;
            }
            if (e.KeyChar == 1509)
            {
                e.KeyChar = '.';
            }
            if (e.KeyChar == 13)//enter
            {
                FocusOnTextBox(ref this.txtID);
            }
        }

        private void txtConfirmationCode_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == 13)//enter
            {
                ActionType.Focus();
            }
        }

        private void cmdPhonePrefix_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == 13)//enter
            {
                FocusOnTextBox(ref txtCustPhone);
            }
        }

        private void mnuRunCalc_Click(object sender, EventArgs e)
        {
            OpenIndipendentCalculator();            
        }

        private void OpenIndipendentCalculator()
        {
            // Starts the system calculator by file name through Process.Start.
            Process.Start("Calc.exe");
        }

        private void txtCustPhone_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Shift || e.Alt)
            {
                e.SuppressKeyPress = true;
                return;
            }
            // The phone field uses the masked text box rules without a dot, so only digits, Back,
            // Delete and Enter get through.
            if (SuppressNonNumbersMaskedTextBox(e.KeyValue, this.txtCustPhone, false))
            {
                e.SuppressKeyPress = true;
            }
        }

        private void txtExtraInfo_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == 13)//enter
            {
                FocusOnTextBox(ref this.txtCustomerName);
            }
        }

        private void mnuTransEndOfDay_Click(object sender, EventArgs e)
        {
            TransmitEndOfDay();
        }

        /// <summary>
        /// Runs the end-of-day transmission program and then stamps the new transactions with the
        /// returned id. It returns at once in J5 mode. It refuses to start while a process named
        /// TRANS95 is already running, so two transmissions never run side by side. WaitForExit
        /// blocks the UI thread until the program ends.
        /// </summary>
        public void TransmitEndOfDay()
        {
            try
            {
                if (clsCommonLib.GetShvaType() == 1) // J5 Mode
                {
                    return;
                }
                Process[] pname = Process.GetProcessesByName("TRANS95");
                if (pname.Length != 0)
                {
                    ShowStatusMsg("תוכנת שידור כבר רצה ברקע" + "\n" + "ולכן לא ניתן להריץ עוד תוכנה נוספת.");
                    return;
                }

                Process TransProcess = new Process();
                // This changes the working directory of the whole application, not only of the
                // child process, and it stays changed after the method returns.
                Environment.CurrentDirectory = m_CreditSettings.m_ShvaPath;
                TransProcess.StartInfo.FileName = m_CreditSettings.m_ShvaPath + @"\trans95.exe";
                TransProcess.StartInfo.UseShellExecute = true;
                TransProcess.Start();
                // The end-of-day id is assigned to transactions once the program has ended well. An
                // empty id means there were no new transactions.
                TransProcess.WaitForExit();
                // A non-zero exit code is turned into an exception, so the catch logs it and shows
                // the error message, and no end-of-day id is stamped.
                if (TransProcess.ExitCode != 0)
                {
                    throw new Exception("trans95.exe ended with code " + TransProcess.ExitCode);
                }
                string id = this.m_DBLayer.UpdateEndOfDayIDForTransactions();
                if (id == "")
                {
                    ShowStatusMsg("פעולת שידור סוף יום בוצעה בהצלחה" + "\n" + "אך לא קיימות עסקאות חדשות שבוצעו מאז העדכון האחרון.");
                }
                else
                {
                    ShowStatusMsg("פעולת שידור סוף יום בוצעה בהצלחה" + "\n" + "מספר השידור הינו: " + id);
                }
            }
            catch (Exception ex)
            {
                this.m_DBLayer.LogErr(ex, "From TransmitEndOfDay()");
                ShowStatusMsg("חלה שגיאה במנגנון השידור לשבא" + "\n" + "נא ליצור קשר עם מוקד השירות על מנת להסדיר את הבעיה");
            }
        }

        private void TransSumCalc_Leave(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// On every tick the date and time labels are refreshed, and CheckForAutoTransTime decides
        /// whether the automatic transmission is due.
        /// </summary>
        private void tmrTime_Tick(object sender, EventArgs e)
        {
            lblTime.Text = DateTime.Now.ToString("HH:mm:ss");
            lblWeekDay.Text = DateTime.Now.ToString("dddd");
            lblDate.Text = DateTime.Now.ToString("dd/MM/yyyy");
            CheckForAutoTransTime();
        }

        /// <summary>
        /// Starts the daily automatic transmission. It does nothing when no auto time is
        /// configured. It is due when no run date is stored or the stored date falls on another
        /// day, compared as "dd/MM/yyyy" text. It then fires only when the current "HH:mm" text
        /// equals the configured time exactly, so "23:30" matches at 23:30 but "9:05" never matches
        /// "09:05". isInTImer guards against a tick starting a second check while one is still in
        /// progress.
        /// </summary>
        private void CheckForAutoTransTime()
        {
            try
            {
                bool RunAutoTrans = false;
                if (isInTImer)
                {
                    return;
                }
                isInTImer = true;
                string OldDate = m_CreditSettings.m_AutoRunDate;
                if (m_CreditSettings.m_AutoTransTime.Length == 0)
                {
                    return;
                }
                if (OldDate.Length == 0)
                {
                    RunAutoTrans = true;
                }
                else
                {
                    if (Convert.ToDateTime(OldDate).ToString("dd/MM/yyyy").Equals(DateTime.Now.ToString("dd/MM/yyyy")))
                    {
                        RunAutoTrans = false;
                    }
                    else
                    {
                        RunAutoTrans = true;
                    }
                }
                if (RunAutoTrans)
                {
                    if (DateTime.Now.ToString("HH:mm").Equals(m_CreditSettings.m_AutoTransTime))
                    {
                        // The run date is saved before transmitting so that later ticks within the
                        // same minute do not trigger again.
                        // In the culture's own format, as Convert.ToDateTime reads it back (a fixed day-first text
                        // did not parse where the culture puts the month first, and the next day's run was missed)
                        m_CreditSettings.m_AutoRunDate = DateTime.Now.ToString();
                        this.m_DBLayer.UpdateAutoRunDate();
                        // The UI thread pauses for two seconds between saving the run date and
                        // starting the transmission.
                        Thread.Sleep(2000);
                        TransmitEndOfDay();
                    }
                }
            }
            catch
            {
                return;
            }
            finally
            {
                isInTImer = false;
            }
        }

        private void TelraLioLink_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The link's LinkData text is handed to the shell, which opens it with the default
            // handler.
            System.Diagnostics.Process.Start(e.Link.LinkData.ToString());
        }

        private void txtTransactionSum_TextChanged(object sender, EventArgs e)
        {
            // A changed sum re-splits the installments only when a payment count is set.
            if (this.txtPayments.Text.Trim() == "")
            {
                return;
            }
            this.txtFirstPayment.Text = "0";
            this.txtOtherPayments.Text = "0";
            CalcPayments(0);
        }

        private void mnuTechnition_Click(object sender, EventArgs e)
        {
            LoadTechnitionScreen();
        }

        /// <summary>
        /// Opens the technician settings. A password equal to clsCommonLib.GetDailyPass opens the
        /// full screen, and a second fixed value opens the limited one. Any other input does
        /// nothing.
        /// </summary>
        private void LoadTechnitionScreen()
        {
            FrmInputBox fin = new FrmInputBox();
            string DailyPass = fin.GetVal("אנא הזינו סיסמת טכנאי:", "סיסמת טכנאי", "");
            if (DailyPass.Equals(clsCommonLib.GetDailyPass()))
            {
                LoadDefScreen(true);
                return; 
            }
            if (DailyPass == "setup")
            {
                LoadDefScreen(false);
                return; 
            }
        }

        private void LoadDefScreen(bool fulltech)
        {
            // The settings screen is modal to this form and is disposed as soon as it closes.
            FrmTechDef ftc = new FrmTechDef(fulltech);
            ftc.ShowDialog(this);
            ftc.Dispose();
            return;
        }

        private void lnkSupportEmail_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            System.Diagnostics.Process.Start(e.Link.LinkData.ToString()); 
        }

        private void TransSumCalc_Click(object sender, EventArgs e)
        {

        }

        private void mnuBackupDB_Click(object sender, EventArgs e)
        {
            BackupDBInfo();
        }

        private void BackupDBInfo()
        {
            // Backs up only after the user confirms. The result of BackupDBFile(false) decides
            // between the success and failure messages.
            if(MessageBox.Show("שימו לב, תהליך זה עשוי לקחת מספר דקות!" + "\n" + "האם לבצע תהליך גיבוי מידע?", "גיבוי מידע", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                if (this.m_DBLayer.BackupDBFile(false))
                {
                    MessageBox.Show("גיבוי הנתונים הושלם בהצלחה", "הודעת מערכת", MessageBoxButtons.OK, MessageBoxIcon.Information);             
                }
                else
                {
                    MessageBox.Show("גיבוי הנתונים נכשל!", "הודעת מערכת", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        private void txtFirstPayment_Leave(object sender, EventArgs e)
        {
            // On leaving the field, the typed first payment is rounded and adjusted against the
            // other payments, and both fields are written. With sum 100, 4 payments and first 50,
            // the others become 16.67 and the first becomes 49.99, so the total is exactly 100.
            CalcPayments(2);
        }

        private void txtID_Enter(object sender, EventArgs e)
        {
            // Entering the field by keyboard or code runs the same focus routine as a first mouse
            // click.
            FocusOnTextBox(ref this.txtID);
        }

        private void txtPayments_Enter(object sender, EventArgs e)
        {
            FocusOnTextBox(ref this.txtPayments);
        }

        private void txtID_MouseClick(object sender, MouseEventArgs e)
        {
            // Only the first click after entering runs FocusOnTextBox; the Tag is then marked, so
            // later clicks place the caret normally. Leave puts back "|||". The Tag must already
            // hold a value, because ToString is called on it.
            if (this.txtID.Tag.ToString() != "IsFocused")
            {
                FocusOnTextBox(ref this.txtID);
                this.txtID.Tag = "IsFocused";
            }
        }

        private void txtID_Leave(object sender, EventArgs e)
        {
            this.txtID.Tag = "|||";
        }



        private void txtCVV_MouseClick(object sender, MouseEventArgs e)
        {
            if (this.txtCVV.Tag.ToString() != "IsFocused")
            {
                FocusOnTextBox(ref this.txtCVV);
                this.txtCVV.Tag = "IsFocused";
            }
        }

        private void txtPayments_MouseClick(object sender, MouseEventArgs e)
        {
            if (this.txtPayments.Tag.ToString() != "IsFocused")
            {
                FocusOnTextBox(ref this.txtPayments);
                this.txtPayments.Tag = "IsFocused";
            }
        }

        private void txtPayments_Leave(object sender, EventArgs e)
        {
            this.txtPayments.Tag = "|||";
        }

        private void txtCardNumber_MouseClick(object sender, MouseEventArgs e)
        {
            if (this.txtCardNumber.Tag.ToString() != "IsFocused")
            {
                FocusOnTextBox(ref this.txtCardNumber);
                this.txtCardNumber.Tag = "IsFocused";
            }
        }

        private void pictureBox5_Click(object sender, EventArgs e)
        {
            ActivateVNC();
        }
        private void ActivateVNC()
        {
            // A fixed web address is handed to the shell, which opens it with the default handler.
            Process.Start(@"http://www.vendor.example/install/RemoteSupport.exe");
        }

        private void pictureBox5_MouseHover(object sender, EventArgs e)
        {
            // The picture shows a hand cursor while the mouse is over it and the arrow again when
            // it leaves.
            this.pictureBox5.Cursor = Cursors.Hand;
        }

        private void pictureBox5_MouseLeave(object sender, EventArgs e)
        {
            this.pictureBox5.Cursor = Cursors.Arrow;
        }

        private void mnuCheckAccount_Click(object sender, EventArgs e)
        {
            // The accounts check window is modal and is disposed after it closes.
            FrmCheckLimitedAccounts frmCheck = new FrmCheckLimitedAccounts();
            frmCheck.ShowDialog();
            frmCheck.Dispose();
        }

        private void chkRunJ5_CheckedChanged(object sender, EventArgs e)
        {
            // In J5 mode, or when the form runs without a GUI, the box is not confirmed here.
            if (clsCommonLib.IsJ5Mode() || m_NoGUI)
            {
                return;
            }
            if (this.chkRunJ5.Checked == true)
            {
                if(MessageBox.Show("בחירה באופציה זו תבצע עסקה ללא חיוב!"+"\n" + "האם ברצונכם לבצע פעולה זו?", "עסקה ללא חיוב", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                {
                    // If the user answers No, the box is unchecked. That fires this handler again
                    // with Checked false, which does nothing.
                    this.chkRunJ5.Checked = false;
                    return;
                }
            }
        }

        private void ביצועסליקהToolStripMenuItem_Click(object sender, EventArgs e)
        {
            MakeCheckTransaction();            
           
        }

        private void MakeCheckTransaction()
        {
        }

        private void בצעחיפושToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Reads the print type from column 3 of the first row of the check settings for the
        /// current source. It returns 0 for a null DataSet or value, and for any error such as an
        /// empty table or a value that cannot be converted to a number.
        /// </summary>
        private int GetCheckPrintType()
        {
            try
            {
                DataSet ds = this.m_DBLayer.GetCheckSettings(clsCommonLib.GetCheckSource());
                if (ds == null)
                {
                    return 0;
                }
                if (ds.Tables[0].Rows[0].ItemArray[3] == null)
                {
                    return 0;
                }
                return Convert.ToInt32(ds.Tables[0].Rows[0].ItemArray[3]);
            }
            catch
            {
                return 0;
            }
        }

        private void הגדרותמערכתToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FrmInputBox fin = new FrmInputBox();
            string DailyPass = fin.GetVal("אנא הזינו סיסמת טכנאי:", "סיסמת טכנאי", "");
            // The check settings screen opens only for the daily technician password. Any other
            // input closes the prompt without effect.
            if (DailyPass.Equals(clsCommonLib.GetDailyPass()))
            {
                TelraLio.CheckTransactions.FrmCheckSettings frm = new TelraLio.CheckTransactions.FrmCheckSettings(this.m_DBLayer);
                frm.ShowDialog();
                frm.Dispose();
            }            
        }      
    }
}
