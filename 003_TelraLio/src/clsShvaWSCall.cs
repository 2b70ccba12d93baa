using System;
using System.Text;

namespace TelraLio
{
    /// <summary>
    /// Clearing through the PCI web service (ShvaType 1): the call shape of clsShvaStdCall and the same
    /// int_ot reply layout, so FrmMain reads both the same way. Sums are in shekels, not agorot.
    /// </summary>
    class clsShvaWSCall
    {
        /// <summary>
        /// Returns the service reply code, or -1 when the call fails without a code or throws.
        /// After an exception IntOt stays empty and resultMessage holds a fixed communication-error
        /// text.
        /// </summary>
        public Int32 ShvaAction(string terminalNumber, string terminalPassword, ref string cardNumber,
                                string ValidityDate, //MMYY, empty for a swiped track
                                string HolderIDNumber, string CVV, int J, float TotalSum, int typeOfCredit,
                                int typeOfDeal, //01 debit, 51 credit
                                int currencyType, int numOfPayments, float firstPayment, float otherPayments,
                                string GeneralInfo, string ConfirmationID, bool StarsPresent, float StarsSum,
                                string ClubOnCardCode, //no slot in the web service
                                string CreditClubID, bool CustNotPresent,
                                string ShvaZ, //not used, as in clsShvaStdCall
                                ref string IntOt, ref string CardName, out int serverID, out string resultMessage)
        {
            // The out and ref values are set before the call, so the catch path returns with
            // defined values.
            serverID = 0;
            resultMessage = "";
            IntOt = "";

            try
            {
                il.co.telralio.pci.clsTelraLioWS ws = new il.co.telralio.pci.clsTelraLioWS();

                // A swipe goes as Track2, a typed card as the card number
                string track2 = (ValidityDate == "") ? cardNumber : "";
                // An empty ValidityDate marks a swipe: the number goes only as Track2 and the card
                // field stays empty.
                string card = (ValidityDate == "") ? "" : cardNumber;
                string expDate = ValidityDate;
                string authNum = ConfirmationID;
                int code;
                string cardName, issuer, financer, brand, voucher, approvalType, intOt;

                // Any typeOfDeal other than 51 goes to the service as a debit.
                bool ok = ws.CommitFullTransactionWIntOt(terminalNumber, terminalPassword, track2, ref card, ref expDate,
                        TotalSum, numOfPayments, firstPayment, otherPayments, typeOfDeal == 51, currencyType, typeOfCredit, J,
                        StarsPresent, StarsSum, "", HolderIDNumber, CVV, !CustNotPresent, GeneralInfo, "", "", CreditClubID,
                        ref authNum, out code, out resultMessage, out cardName, out issuer, out financer, out brand,
                        out serverID, out voucher, out approvalType, out intOt);

                // A card number comes back only when the service returns one; otherwise the
                // caller's value, a raw track for a swipe, is kept.
                if (!string.IsNullOrEmpty(card))
                {
                    cardNumber = card;
                }
                CardName = cardName ?? "";
                resultMessage = resultMessage ?? "";
                IntOt = intOt ?? "";

                // No int_ot in the reply: build one with the fields at the positions the callers read
                if (IntOt.Length < 140)
                {
                    // The buffer starts as 140 spaces, so fields the reply lacks stay blank. PutAt
                    // overwrites in place, so the length stays 140.
                    StringBuilder ot = new StringBuilder(new string(' ', 140));
                    PutAt(ot, 0, code.ToString("000"));
                    // Pads on the left to 19 with zeros and keeps the first 19 characters of a
                    // longer value. For example, "12345" becomes fourteen zeros followed by
                    // "12345".
                    PutAt(ot, 4, cardNumber.PadLeft(19, '0').Substring(0, 19));
                    // Keep the writes in ascending position order. A value longer than its slot
                    // runs on until the next field overwrites it.
                    PutAt(ot, 23, brand);
                    PutAt(ot, 24, financer);
                    PutAt(ot, 29, expDate);
                    PutAt(ot, 59, issuer);
                    PutAt(ot, 60, (typeOfDeal == 51) ? "53" : "02");
                    PutAt(ot, 69, approvalType);
                    PutAt(ot, 70, (authNum ?? "").PadRight(7));
                    PutAt(ot, 95, voucher);
                    PutAt(ot, 103, CardName);
                    IntOt = ot.ToString();
                }

                // A refused call that gives no code still counts as a failure
                if (!ok && code == 0)
                {
                    // This keeps a failed call from being read as reply code 0.
                    return -1;
                }
                return code;
            }
            catch (Exception ex)
            {
                new clsDBLayer().LogErr(ex, "From clsShvaWSCall.ShvaAction()");
                resultMessage = "שגיאת תקשורת עם שרת הסליקה";
                return -1;
            }
        }

        /// <summary>
        /// Overwrites in place and never changes the buffer length. A null or empty value is
        /// skipped, and a value running past the end is cut. For example, "ABCD" at 138 in a
        /// 140-character buffer writes "AB".
        /// </summary>
        private static void PutAt(StringBuilder ot, int pos, string val)
        {
            if (string.IsNullOrEmpty(val))
            {
                return;
            }
            if (val.Length > ot.Length - pos)
            {
                val = val.Substring(0, ot.Length - pos);
            }
            ot.Remove(pos, val.Length).Insert(pos, val);
        }
    }
}
