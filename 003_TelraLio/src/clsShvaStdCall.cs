using System;
using System.Windows;
using System.Windows.Forms;
using System.Data;

namespace TelraLio
{
    class clsShvaStdCall
    {
        [System.Runtime.InteropServices.DllImport("c:\\Shva\\intr32.dll", EntryPoint = "intr2000", CharSet = System.Runtime.InteropServices.CharSet.Auto, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        public static extern int intr2000(byte[] int_in, byte[] int_ot, byte[] env); 
        

        public Int32 ShvaAction(string shvapath, ref string cardNumber, //חובה – מספר הכרטיס לחיוב
                                string ValidityDate, //חובה – תוקף כרטיס מדויק  )4 ספרות(
                                string HolderIDNumber, //חובה – מספר זהות של בעל הכרטיס
                                string CVV, //– ספרות3-ע"פ דרישת שוה, אם לא יוקלד מס.ב עת שרוצים להקליד נתוניכחובה
                                int J, //Identification of a clearing house)לפי קוד שוה( 
                                Double TotalSum, //חובה – סה""כ לחיוב בשקלים
                                int typeOfCredit, //י קוד שוהלפ( .1 רגילימקד 2 קרדיט 5 חיוב מיידי 6 תשלומים רגילים חודשיים 7 ישראקרדיט 8 קרדיט מיוחד)ב "ה1...9*חובה – ע( סיגנונתשלום 
                                int typeOfDeal, //)01= J4..לפי קוד שוה(
                                int currencyType, //לפי קוד שוה( 1 שקלים 2 דולרים 3 פרנקים 4 מארק 5 לירות)חובה – ע"פ סוג המטבע
                                int numOfPayments, //)עד 36 תשלומים (לפי קוד שוה - חובה – מספר תשלומים 
                                double firstPayment, //(ב "ה8-9* תשלום.ר.ת.מהמחיר ה - חובה – תשלום ראשון
                                double otherPayments, //(ב "ה8-9תשלום *.מהמחיר ה1עד ר.ת. - חובה – תשלום שני ואילך
                                string GeneralInfo, //– נתונים נוספים1עד ר.ת.  )נתונים נוספים לחיוב ה(
                                string ConfirmationID, //– אסמכתא של חיוב מחדל1עד ר.ת.  )אישור מספר (10 ספרות   
                                bool StarsPresent, //(ב "ה8-9*דרו. 2המחיר מ ר.ת. – האם לחייב בכרטיס במועדון 
                                double StarsSum, //(ב "ה8-9*דרו. 2המחיר מ ר.ת.  – לכמה כוכבים במועדון 
                                string ClubOnCardCode, //– מספר חבר מועדון noitcaer2.1דרו )8-9ב  "רק ה*
                                string CreditClubID, //– המחיר לא ריק2.2 דרו. מועדון שלקוחחבר ב מספר אינטר 
                                string EnvFile,
                                ref string IntOt,
                                ref string CardName,
                                bool CustNotPresent,  //אם אין השתתפות של בעל הכרטיס בעסקה
                                string ShvaZ)
        {
            int returnCode = 0;
            string s = "";
            IntOt = "";
            string str_int_In;
            string strShvaAmount;
            string strConfirmationID;

            string strShvaPayments;
            string cluboncard;
            string creditclubid;
            string strstars;
            string strgeneralinfo;
            string strcvv;
            string strhidnumber;

            strgeneralinfo = "";

            // The deal type is padded to two digits (1 gives D01), but the credit and currency
            // types are appended unpadded and take one character each.
            str_int_In = "D" + typeOfDeal.ToString().PadLeft(2, '0');
            str_int_In += typeOfCredit.ToString();
            str_int_In += currencyType.ToString();
            // With a validity date the card number gets prefix B, and presence code 50 or 51
            // follows. Without one it gets prefix A, 00 and T0100. The caller's cardNumber changes
            // here and again from the reply.
            if (ValidityDate.Length > 0)
            {
                cardNumber = "B" + cardNumber;
                if (CustNotPresent)
                {
                    str_int_In += "50";
                }
                else
                {
                    str_int_In += "51";
                }
                str_int_In = str_int_In + "T" + ValidityDate;
            }
            else //Track2 (field "M") is empty
            {
                cardNumber = "A" + cardNumber;
                str_int_In += "00"; //Indication, that ID is "Not Present"
                str_int_In += "T0100"; //valid card
            }

            int i;

            if (StarsPresent)
            {
                // With club stars, the amount is sent as "C<total>*<stars>", and the caller's
                // firstPayment and otherPayments are replaced by a split of total minus stars.
                strShvaAmount = "C" + Convert.ToString(Math.Round(TotalSum));
                strShvaAmount = strShvaAmount + "*" + Convert.ToString(Math.Round(StarsSum));
                double TotalSumAdjusted;
                TotalSumAdjusted = Math.Round(TotalSum - StarsSum);
                firstPayment = otherPayments = Math.Round(TotalSumAdjusted / numOfPayments);
                // Puts the rounding remainder on the first payment so all payments add up to the
                // adjusted total. For example, 100 over 3 payments gives 33 each, then the first
                // becomes 34, and 34+33+33 = 100.
                firstPayment += TotalSumAdjusted - ((numOfPayments - 1) * otherPayments + firstPayment);
            }
            else
            {
                // Math.Round rounds midpoints to even, so 12.5 is sent as C12 and 13.5 as C14.
                strShvaAmount = "C" + Convert.ToString(Math.Round(TotalSum));
            }

            if (ConfirmationID.Length > 0)
            {
                strConfirmationID = "E" + ConfirmationID;
            }
            else //that means <> CreditCAllCheck
            {
                strConfirmationID = "";
            }

            if ((typeOfCredit == 8) || (typeOfCredit == 9))
            {
                // H carries the number of payments after the first one, so 3 payments are sent as
                // F, G and H2. Only the local copy is decremented.
                numOfPayments--;
                strShvaPayments = "F" + Convert.ToString(Math.Round(firstPayment)) +
                     "G" + Convert.ToString(Math.Round(otherPayments)) +
                     "H" + numOfPayments.ToString();
            }
            else if ((typeOfCredit == 5) || (typeOfCredit == 6))
            {   //for other credit types (because they need this parameter in the Webservice)
                strShvaPayments = "H" + numOfPayments.ToString();
            }
            else //No Credit Data
            {
                strShvaPayments = "";
            }

            // Optional fields carry their letter only when non-empty. Empty ones are left out
            // entirely.
            if (ClubOnCardCode.Length > 0)
                cluboncard = "R" + ClubOnCardCode;
            else
                cluboncard = "";
            if (CreditClubID.Length > 0)
                creditclubid = "Q" + CreditClubID;
            else
                creditclubid = "";

            if (GeneralInfo.Length > 0)
                strgeneralinfo = "X" + GeneralInfo;
            else
                strgeneralinfo = "";
            strstars = "";
            if (CVV.Length > 0)
                strcvv = "U" + CVV;
            else
                strcvv = "";
            if (HolderIDNumber.Length > 0)
                strhidnumber = "Y" + HolderIDNumber;
            else
                strhidnumber = "";

            str_int_In += strConfirmationID +
                  "J" + J.ToString() +
                  strShvaPayments +
                  cluboncard +
                  creditclubid +
                  strcvv +
                  strhidnumber +
                  strstars +
                  strgeneralinfo;

            // The request starts with the card number, then the amount, then the remaining fields.
            s = cardNumber + strShvaAmount + str_int_In;
            string str_env = "IREQ=" + shvapath + "\\;IRDI=" + shvapath + "\\;IWRI=" + shvapath + "\\;data=" + shvapath + "\\;INT_IN= c:\\int_in\\;INT_OT= c:\\int_ot\\;";

            //2011.09.30 - added in order to fix  the Hebrew issue (i.e. "graphical" hebrew letters will replace ordinary letters)
            //             this happens rarely
            System.Text.ASCIIEncoding ascii = new System.Text.ASCIIEncoding();
            byte[] int_ot = new byte[140];
            byte[] client_env = ascii.GetBytes(str_env);
            byte[] int_in = ascii.GetBytes(s);

            try
            {
                returnCode = intr2000(int_in, int_ot, client_env);
            }
            catch (Exception ex)
            {
                // No reply came: the card number and the output are left as they were
                new clsDBLayer().LogErr(ex, "From clsShvaStdCall.ShvaAction()");
                return -1;
            }
            CardName = "";
            // The card name occupies output bytes 103..117, which is 15 characters.
            for (i = 103; i < 118; i++)
            {
                if ((int_ot[i] > 127) && (int_ot[i] < 155))
                //Begining of the TelraLio's "Graphical" Hebrew charaters set in ASCII code 
                {
                    // Adding 1360 to bytes 128..154 gives U+05D0..U+05EA, so byte 128 becomes the
                    // first Hebrew letter.
                    CardName += ((Char)(int_ot[i] + 1360)).ToString();//1360 is the Hebrew codes offset
                }
                else
                {
                    CardName += ((Char)(int_ot[i])).ToString();
                }
            }
            // The card name is read from the raw bytes before this step, because ASCII decoding
            // turns every byte above 127 into '?'.
            int_ot = System.Text.Encoding.Convert(ascii, System.Text.Encoding.GetEncoding(1255), int_ot);

            IntOt = ascii.GetString(int_ot);
            int_ot = null;
            ascii = null;
            client_env = null;
            if (IntOt.Length > 0)
            {
                cardNumber = IntOt.Substring(4, 19);
                // Strips at most 12 leading zeros from the 19-character field, so at least 7
                // characters remain.
                for (i = 0; i < 12; i++)
                {
                    if (cardNumber.StartsWith("0"))
                    {
                        cardNumber = cardNumber.Substring(1);
                    }
                }
            }

            // A nonzero code from the library wins. Only a zero code is replaced by the first
            // three output characters, which must be digits or Convert throws.
            if ((returnCode == 0) && (IntOt.Length > 0))
            {
                returnCode = Convert.ToInt32(IntOt.Substring(0, 3));
            }

            return returnCode;
        }
    }
}
