using System;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;

namespace TelraLioCOM
{
    /// <summary>
    /// Created by name ("TelraLioCOM.ClsRun") by QuameMex's ZC_Activate, which calls these methods late-bound:
    /// the parameter order and ref-ness must stay as ZC_Activate passes them. Each call runs on TelraLio's FrmMain.
    /// </summary>
    [ComVisible(true)]
    [ProgId("TelraLioCOM.ClsRun")]
    public class ClsRun
    {
        private TelraLio.FrmMain ZCfrm = new TelraLio.FrmMain(true);
        private bool m_LockActivity;

        /// <summary>
        /// As GarveNia and RenneVex do when they start: "TelraLio.exe checkreg" records the registration, and
        /// while it is not 0 deals, printing and transmission are locked (the product key and the deal window stay open).
        /// </summary>
        public ClsRun()
        {
            try
            {
                Process regSrv = new Process();
                regSrv.StartInfo.FileName = Path.Combine(Path.GetDirectoryName(typeof(ClsRun).Assembly.Location), "TelraLio.exe");
                regSrv.StartInfo.Arguments = "checkreg";
                regSrv.Start();
                regSrv.WaitForExit();
                m_LockActivity = ZCfrm.GetProcExitCode() != 0;
            }
            catch (Exception)
            {
                m_LockActivity = true;
            }
        }

        public bool MakeFullTransaction(ref string CardNum, ref string ValidityDate, float TransTotal, int NoOfPayments, float FirstPayment, float OtherPayments,
            bool IsRefund, int CurrencyType, int CreditType, int J, bool IsPointsTrans, float PointsSum, string PhoneNum, string HolderID, string CVV,
            bool IsCustomerPresent, string ExtraData, string CustomerName, string CustomerAddress, string ClubOnCardCode, string CreditClubID,
            ref string ApprovalNum, ref int ReturnCode, ref string ReturnMessage, ref string CardName, ref string CardIssuerCode,
            ref string CardFinancerCode, ref string CardBrandCode, ref int ReferenceNumber, ref string NotePrintData)
        {
            if (m_LockActivity)
            {
                ReturnCode = -4;   // what the clients report for a locked service
                return false;
            }
            return ZCfrm.RunTransactionNoGUI(ref CardNum, ref ValidityDate, TransTotal, NoOfPayments, FirstPayment, OtherPayments, IsRefund,
                CurrencyType, CreditType, J, IsPointsTrans, PointsSum, PhoneNum, HolderID, CVV, IsCustomerPresent, ExtraData,
                CustomerName, CustomerAddress, ClubOnCardCode, CreditClubID, ref ApprovalNum, ref ReturnCode, ref ReturnMessage, ref CardName,
                ref CardIssuerCode, ref CardFinancerCode, ref CardBrandCode, ref ReferenceNumber, ref NotePrintData);
        }

        /// <summary>
        /// A regular debit/credit deal: one payment, currency 1, credit type 1, J 0, customer present (the defaults of the other clients).
        /// </summary>
        public bool MakeTransaction(ref string CardNum, ref string ValidityDate, float TransTotal, bool IsRefund, string PhoneNum, string HolderID,
            string CVV, ref string ApprovalNum, ref int ReturnCode, ref string ReturnMessage, ref string CardName, ref int ReferenceNumber)
        {
            string CardIssuerCode = "", CardFinancerCode = "", CardBrandCode = "", NotePrintData = "";

            return MakeFullTransaction(ref CardNum, ref ValidityDate, TransTotal, 1, 0, 0, IsRefund, 1, 1, 0, false, 0,
                PhoneNum, HolderID, CVV, true, "", "", "", "", "", ref ApprovalNum, ref ReturnCode, ref ReturnMessage, ref CardName,
                ref CardIssuerCode, ref CardFinancerCode, ref CardBrandCode, ref ReferenceNumber, ref NotePrintData);
        }

        /// <summary>
        /// Opens TelraLio's deal window for one deal (ZC_Activate.MakeGUITransaction).
        /// </summary>
        public bool LoadSoftwareInvokedForm(ref int TransID, ref string CardNum, ref string ValidityDate, ref string TransSum,
            int idForRefund, bool BlockJ5, int ActionTypeMode)
        {
            return ZCfrm.LoadSoftwareInvokedForm(ref TransID, ref CardNum, ref ValidityDate, ref TransSum, idForRefund, BlockJ5, ActionTypeMode);
        }

        public void TransmitShvaData()
        {
            if (!m_LockActivity)
                ZCfrm.TransmitShvaData();
        }

        public void ProduceHardCopies(bool state)
        {
            if (!m_LockActivity)
                ZCfrm.ProducePrints(state);
        }
    }
}
