/*
 * Shows, exports and prints the confirmation slip for one check transaction. The constructor
 * records the transaction, print type and auto-print mode. On load the form either fills the typed
 * dataset from the table adapters or, when clsCommonLib.GetCheckWS() is true, pulls the
 * transaction through clsCheckWSActivity into report parameters and a payments table; it then
 * picks an RDLC layout and refreshes the viewer. When the viewer finishes rendering, the
 * auto-print mode decides whether to print one set of pages, two copies or nothing. Paper printing
 * renders the report to one EMF file per page and feeds them to a PrintDocument, while thermal
 * printing builds a command string from the dataset rows and sends it through clsComControls.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using System.Data.SqlClient;

using System.Diagnostics;

using Microsoft.Reporting.WinForms;
using System.Drawing.Imaging;
using System.IO;
using System.Drawing.Printing;
using System.Data;
using System.Reflection;
using System.Text;

namespace TelraLio
{
    public partial class FrmLCPrintOut : Form
    {
        /// <summary>
        /// Transaction identifier passed to the table adapters and to the remote lookup.
        /// </summary>
        int m_TransID;
        /// <summary>
        /// Layout selector after Populate strips the thermal offset: 0 to 3 choose the RDLC in
        /// Form1_Load, and 2 also switches the thermal slip to the refusal text with no transaction
        /// row.
        /// </summary>
        int m_PrintType;
        /// <summary>
        /// Auto-print mode read by TransPrintOut_RenderingComplete: -1 only shows the report, 2
        /// prints two copies, and any other value prints once and closes. On the thermal path any
        /// value of 0 or more prints at load.
        /// </summary>
        int m_AutoPrint;
        /// <summary>
        /// True while the second copy is printed; it prefixes page file names with cp_ and makes
        /// TransPrintOut_RenderingComplete return without printing.
        /// </summary>
        bool m_isCopy = false;
        int m_Jused ;
        int m_ComPort = 1;
        string m_ComSettings = "9600,N,8,1";
        /// <summary>
        /// Set when the incoming print type was 10 or more.
        /// </summary>
        bool isThermal = false;
        /// <summary>
        /// Sent as the RefNo parameter for print type 2, and printed as the refusal number on the
        /// thermal business slip.
        /// </summary>
        string m_refNo = "";
        /// <summary>
        /// Index into m_streams of the next page PrintPage draws.
        /// </summary>
        int m_currentPageIndex;
        /// <summary>
        /// Which pages or slips to print: 0 both copies, 1 the business copy with the signature, 2
        /// the customer copy. It starts at 0, the field default.
        /// </summary>
        int RequestedPrint;

        /// <summary>
        /// Open EMF page streams from the last Export, in page order; null after Dispose.
        /// </summary>
        IList<Stream> m_streams;

        //	1	Int for Signature Print
        //	2	Int for Client Print
        public FrmLCPrintOut()
        {
            InitializeComponent();
        }
        
        /// <summary>
        /// Argument order differs from Populate: autoPrint comes before prnType here, and the call
        /// swaps them.
        /// </summary>
        public FrmLCPrintOut(int transId, int autoPrint, int prnType, string refNo)
        {
            InitializeComponent();
            Populate(transId, prnType, autoPrint, refNo);
        }

        private void Populate(int transId, int prnType, int autoPrint, string refNo)
        {
            m_TransID = transId;
            m_PrintType = prnType;  
            // Print types 10 and up select the thermal printer; for example, 11 becomes thermal
            // with layout type 1.
            if (m_PrintType >= 10)
            {
                isThermal = true;
                m_PrintType = m_PrintType - 10;
            }

            m_AutoPrint = autoPrint;
            m_refNo = refNo;
        }

        private void Form1_Load(object sender, EventArgs e)
        {
            // The tables are filled first because both the thermal slip and the report read them.
            PopulateDataAdapters();
            
            // With a thermal printer and auto-print not -1, the slips go straight to the printer
            // and the viewer never shows. RequestedPrint is still 0 here, so both slips print.
            if (isThermal && m_AutoPrint >= 0)
            {
                GenerateEscPosPrints();
                Close();
                return;
            }

            AllowEmbededImages();
            // Each case replaces the embedded RDLC set in the designer; a print type outside 0 to
            // 3 keeps the designer's IC_Print_WS layout.
            switch (m_PrintType)
            {
                case 0: // sale - Lament credit
                    TransPrintOut.LocalReport.ReportEmbeddedResource = "TelraLio.CheckTransactions.LC_Print.rdlc";
                    break;
                case 1: // sale - Issuer Credit
                    // In remote mode the layout takes its payments from DataSet_CheckPayments.
                    if (clsCommonLib.GetCheckWS())
                    {
                        TransPrintOut.LocalReport.ReportEmbeddedResource = "TelraLio.CheckTransactions.IC_Print_WS.rdlc";
                    }
                    else TransPrintOut.LocalReport.ReportEmbeddedResource = "TelraLio.CheckTransactions.IC_Print.rdlc";
                    break;
                case 2: //cancel - Issuer Credit
                    TransPrintOut.LocalReport.ReportEmbeddedResource = "TelraLio.CheckTransactions.IC_Cancel_Print.rdlc";
                    break;
                case 3:
                    TransPrintOut.LocalReport.ReportEmbeddedResource = "TelraLio.CheckTransactions.IC_OnePage_Print.rdlc";
                    break;
            }
            SetPrintParameters();
            // The viewer's render ends in TransPrintOut_RenderingComplete, where any auto-print
            // happens.
            TransPrintOut.RefreshReport();
        }

        public void AllowEmbededImages()
        {
            this.TransPrintOut.LocalReport.EnableExternalImages = true;
        }

        public void PopulateDataAdapters() 
        {
            // Types 2 and 3 read the check settings row of type 1.
            int doctype = m_PrintType;
            if (doctype == 2 || doctype == 3) {
                doctype = 1;
            }

            // When GetCheckWS is true nothing is loaded here; the report data come from
            // SetPrintParmsForWS, and the typed tables stay empty.
            if(!clsCommonLib.GetCheckWS())
            {
                this.BusinessDetailsTableAdapter.Fill(this.TelraLioDataSet.BusinessDetails);
                this.CheckSettingsTableAdapter.Fill(this.TelraLioDataSet.CheckSettings, doctype);
                // The transaction id fills both parameters of this adapter query.
                this.CheckTransaction_PaysTableAdapter.Fill(this.TelraLioDataSet.CheckTransaction_Pays,m_TransID, m_TransID);
                this.CheckTransactionTableAdapter.Fill(this.TelraLioDataSet.CheckTransaction, m_TransID);
            }
        }

        private void SetPrintParmsForWS()
        {
            int validationCode = 0;
            string validationMsg = "";
            DataSet detSet;
            DataSet paysSet;
            DataSet_CheckPayments pSet = new DataSet_CheckPayments();

            TelraLio.CheckTransactions.clsCheckWSActivity ciWS = new CheckTransactions.clsCheckWSActivity();
            // On failure the report keeps its default parameters and the designer's payments
            // source; validationCode and validationMsg are not shown.
            if(!ciWS.GetCheckTransactionData(m_TransID, out validationCode, out validationMsg, out detSet, out paysSet))
            {
                return;
            }

            if(detSet == null) return;

            ReportParameter param1 = new ReportParameter("MerchantNumber"  , clsCommonLib.GetCheckMerchantNumber());
            ReportParameter param2 = new ReportParameter("TerminalNumber"  , clsCommonLib.GetCheckTerminalNumber());

            ReportParameter param3;
            ReportParameter param4;
            ReportParameter param5;
            ReportParameter param6;
            ReportParameter param7;
            ReportParameter param8;
            ReportParameter param9;
            ReportParameter param10;
            ReportParameter param11;

            // Fields are read by position from the first row of the detail table, for example
            // column 1 as TransDate and column 9 as RefNumber. A change in the column order of the
            // service result shifts every parameter.
            param3 = new ReportParameter("TransDate", detSet.Tables[0].Rows[0].ItemArray[1].ToString());
            param4 = new ReportParameter("CreditType", detSet.Tables[0].Rows[0].ItemArray[8].ToString());
            param5 = new ReportParameter("PaymentsNum", detSet.Tables[0].Rows[0].ItemArray[11].ToString());
            param6 = new ReportParameter("BankNum", detSet.Tables[0].Rows[0].ItemArray[2].ToString());
            param7 = new ReportParameter("BranchNum", detSet.Tables[0].Rows[0].ItemArray[3].ToString());
            param8 = new ReportParameter("AccountNum", detSet.Tables[0].Rows[0].ItemArray[4].ToString());
            param9 = new ReportParameter("CancelationDate", detSet.Tables[0].Rows[0].ItemArray[10].ToString());
            param10 = new ReportParameter("IDValue", detSet.Tables[0].Rows[0].ItemArray[0].ToString());
            param11 = new ReportParameter("RefNumber", detSet.Tables[0].Rows[0].ItemArray[9].ToString());

            TransPrintOut.LocalReport.SetParameters(new ReportParameter[] { 
                param1, 
                param2, 
                param3, 
                param4, 
                param5, 
                param6, 
                param7, 
                param8, 
                param9, 
                param10, 
                param11 });


            // Payment rows are copied by position into the typed table the report expects: column
            // 0 as an int PayNo, 1 as CheckNum, 3 as PaymentDate and 2 as Total.
            if(paysSet != null)
            {
                for(int i=0; i<paysSet.Tables[0].Rows.Count; i++)
                {
                    DataRow row = pSet.Tables[0].NewRow();
                    row["PayNo"] = Convert.ToInt32(paysSet.Tables[0].Rows[i].ItemArray[0]);
                    row["CheckNum"] = paysSet.Tables[0].Rows[i].ItemArray[1].ToString();
                    row["PaymentDate"] = paysSet.Tables[0].Rows[i].ItemArray[3].ToString();
                    row["Total"] = paysSet.Tables[0].Rows[i].ItemArray[2].ToString();
                    pSet.Tables[0].Rows.Add(row);
                }
            }

            // The designer bound this source to PaysDataTableBindingSource; pointing it at pSet's
            // table makes the report show the service rows. With a null paysSet the table stays
            // empty.
            Microsoft.Reporting.WinForms.ReportDataSource source = TransPrintOut.LocalReport.DataSources["DataSet_CheckPayments_PaysDataTable"];
            source.Value = pSet.Tables[0];
        }

        private void SetPrintParameters()
        {
            // IsCopy or RefNo is set first; in remote mode the transaction parameters follow.
            SetDoctypeParameter(false);
            if (clsCommonLib.GetCheckWS())
            {
                SetPrintParmsForWS();
            }

        }
        private void SetDoctypeParameter(Boolean isCopy) {
            // The one-page layout (type 3) takes neither IsCopy nor RefNo.
            if (m_PrintType == 3) return;

            // Types 0 and 1 take the IsCopy flag as the text "true" or "false"; type 2 takes the
            // reference number instead.
            if (m_PrintType < 2)
            {
                if (isCopy)
                {
                    ReportParameter p1 = new ReportParameter("IsCopy", "true");
                    TransPrintOut.LocalReport.SetParameters(new ReportParameter[] { p1 });
                    return;
                }
                else
                {
                    ReportParameter p2 = new ReportParameter("IsCopy", "false");
                    TransPrintOut.LocalReport.SetParameters(new ReportParameter[] { p2 });
                }

            }
            else
            {
                ReportParameter p1 = new ReportParameter("RefNo", m_refNo);
                TransPrintOut.LocalReport.SetParameters(new ReportParameter[] { p1 });
            }
        }


        /// <summary>
        /// Renders the current report to PDF in the temp folder and returns the path. The name
        /// carries the time to the second, so two exports within one second use the same file, and
        /// FileMode.Create replaces the first.
        /// </summary>
        private string ExportReportToPDF()
        {
            string mimeType, encoding, extension;
            string[] streamids;
            Warning[] warnings;

            byte[] bytes = TransPrintOut.LocalReport.Render(
                "PDF", null, out mimeType, out encoding, out extension,
                   out streamids, out warnings);
            string path = Path.Combine(System.IO.Path.GetTempPath(), "LCPrint" + DateTime.Now.ToString("ddMMyyHHmmss") + ".pdf");

            using (FileStream fs = new FileStream(path, FileMode.Create))
            {
                fs.Write(bytes, 0, bytes.Length);
            }
            return path;
        }

        /// <summary>
        /// Works like ExportReportToPDF, using the EXCEL renderer and an .xls name.
        /// </summary>
        private string ExportReportToExcell()
        {
            string mimeType, encoding, extension;
            string[] streamids;
            Warning[] warnings;

            byte[] bytes = TransPrintOut.LocalReport.Render(
                "EXCEL", null, out mimeType, out encoding, out extension,
                   out streamids, out warnings);
            string path = Path.Combine(System.IO.Path.GetTempPath(), "LCPrint" + DateTime.Now.ToString("ddMMyyHHmmss") + ".xls");

            using (FileStream fs = new FileStream(path, FileMode.Create))
            {
                fs.Write(bytes, 0, bytes.Length);
            }
            return path;
        }
        /// <summary>
        /// Exports to PDF and opens a mail window through MAPI with the file attached. The body
        /// repeats the subject with the current date and time. Any exception is shown in a message
        /// box, not thrown.
        /// </summary>
        private void EmailBtn_Click(object sender, EventArgs e)
        {
            try
            {
                String mailContent = null;
                mailContent = "תדפיס עסקת הבטחת צ'קים " + DateTime.Now.ToString("dd/MM/yy HH:mm");

                string path = ExportReportToPDF();
                MAPI mail = new MAPI();
                mail.AddAttachment(path);
                mail.SendMailPopup("תדפיס עסקת הבטחת צ'קים", mailContent);
            }
            catch (Exception ex2)
            {
                MessageBox.Show(ex2.Message, "Send email", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btnPrintAll_Click(object sender, EventArgs e)
        {
            PrintTwoCopies();
        }

        //  ISSUER CREDIT
        //	1	Int for Signature Print
        //	2	Int for Client Print
        //	0	Both printing - only for Issuer Credit
        private void PrintTwoCopies()
        {
            // Thermal output ignores the report and prints slips according to RequestedPrint.
            if (isThermal)
            { 
                GenerateEscPosPrints();
                
            }
            else 
            {
                // The one-page layout prints once.
                if (m_PrintType == 3) {
                    RequestedPrint = 0;
                    RenderAndPrint();
                }
                else
                {
                    // RequestedPrint 0 prints every page of each copy. The original renders with
                    // IsCopy false as set at load; then IsCopy becomes true and the report renders
                    // again for the copy.
                    RequestedPrint = 0;
                    RenderAndPrint();
                    SetDoctypeParameter(true);
                    TransPrintOut.RefreshReport();
                    // Setting m_isCopy makes the copy's page files start with cp_. It also keeps
                    // TransPrintOut_RenderingComplete from printing again when the viewer finishes
                    // this refresh.
                    m_isCopy = true;
                    RenderAndPrint();
                }
            }
            // The form closes after any print from this path, whether started by the button or by
            // auto-print.
            Close();
        }

        private void RenderAndPrint()
        {
            // Export renders LocalReport itself, not the viewer's display, so the pages reflect
            // the parameters set last.
            Export(TransPrintOut.LocalReport);
            // With 4 pages: 0 prints pages 0,1,2,3. 1 prints 0 and 2. 2 prints 1,2,3. The one-page
            // layout (type 3) always prints its single page.
            if (RequestedPrint <= 1 || m_PrintType == 3)
                m_currentPageIndex = 0;
            else
                m_currentPageIndex = 1;
            Print();
           
        }

        private void TransPrintOut_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Renders every page as an EMF image. The report engine calls CreateStream for each page
        /// it writes and writes into the returned stream.
        /// </summary>
        private void Export(LocalReport report)
        {
            string deviceInfo = "<DeviceInfo>" +
                "  <OutputFormat>EMF</OutputFormat>" +
                "</DeviceInfo>";

            // One EMF stream per rendered page, filled through CreateStream. The last render's
            // page files are closed first.
            Dispose();
            m_streams = new List<Stream>();

            Warning[] warnings;
            report.Render("Image", deviceInfo, CreateStream, out warnings);

            // Each stream is rewound after writing so PrintPage can read its metafile from the
            // start.
            foreach (Stream stream in m_streams)
                stream.Position = 0;        
        }

        /// <summary>
        /// Draws one page per PrintDocument callback, stretched to the whole page area
        /// (PageBounds), not the area inside the margins.
        /// </summary>
        private void PrintPage(object sender, PrintPageEventArgs ev)
        {
            System.Drawing.Imaging.Metafile pageImage = new System.Drawing.Imaging.Metafile(m_streams[m_currentPageIndex]);
           
            ev.Graphics.DrawImage(pageImage, ev.PageBounds); 
            pageImage.Dispose();
         
            m_currentPageIndex++;
            // The signature print skips every other page. With 5 pages, starting at 0, it draws 0,
            // 2 and 4; then 6 is past the count and printing stops.
            if (RequestedPrint==1)
                m_currentPageIndex++;
            ev.HasMorePages = (m_currentPageIndex < m_streams.Count);
           
        }

        /// <summary>
        /// Nothing is printed if the render produced no pages. The new PrintDocument goes to the
        /// default printer, and m_currentPageIndex must already be set by RenderAndPrint.
        /// </summary>
        private void Print()
        {
            if (m_streams == null || m_streams.Count == 0)
                return;

            PrintDocument printDoc = new PrintDocument();
            
         
            printDoc.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(PrintPage);
            printDoc.Print();
        }

        /// <summary>
        /// Closes the page streams of the last render; the files stay on disk in the Prints folder.
        /// Export calls it before each render, and the designer's Dispose calls it when the form is
        /// torn down.
        /// </summary>
        public void Dispose()
        {
            if (m_streams != null)
            {
                foreach (Stream stream in m_streams)
                    stream.Close();
                m_streams = null;
            }
        }

        /// <summary>
        /// Callback for LocalReport.Render. It opens a file in a Prints folder beside the running
        /// assembly, creating the folder if needed, and records the stream in m_streams so Print
        /// can read it back.
        /// </summary>
        private Stream CreateStream(string name, string fileNameExtension, Encoding encoding, string mimeType, bool willSeek)
        {
            string curDir = Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);

            if (!Directory.Exists(curDir + "\\Prints"))
                Directory.CreateDirectory(curDir + "\\Prints");
            if (m_isCopy)
                name = "cp_" + name;

              // The file name is the engine's stream name, a time stamp to the second and the
              // extension the engine supplies.
              Stream stream = new FileStream(curDir + "\\Prints\\" + name + DateTime.Now.ToString("ddMMyyHHmmss") + "." + fileNameExtension, FileMode.Create);
            m_streams.Add(stream);
            return stream;
        }

       

        /// <summary>
        /// Customer copy: pages from index 1 onward on paper, or the customer slip on the thermal
        /// printer. The form stays open.
        /// </summary>
        private void btnPrintCust_Click(object sender, EventArgs e)
        {
            RequestedPrint = 2;
            if (isThermal)
            {
                GenerateEscPosPrints();
            }
            else 
            { 
                RenderAndPrint();
            }
        }

        /// <summary>
        /// Business copy: every other page from index 0 on paper, or the thermal slip with the
        /// reference number and signature line.
        /// </summary>
        private void btnSignaturePrint_Click(object sender, EventArgs e)
        {
            RequestedPrint = 1;
            if (isThermal)
            {
                GenerateEscPosPrints();
            }
            else
            {
                RenderAndPrint();
            }
        }
        private void btnExit_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Runs after each viewer render, including the refresh that PrintTwoCopies starts for the
        /// copy.
        /// </summary>
        private void TransPrintOut_RenderingComplete(object sender, RenderingCompleteEventArgs e)
        {
            if (m_isCopy)
                return;
            // -1 means preview only; the user prints with the toolbar.
            if(m_AutoPrint == -1)
            {
                return;
            }
            if (m_AutoPrint == 2)
            {
                PrintTwoCopies();
                return;
            }
            // Any other mode prints once using the current RequestedPrint, which is 0 at load and
            // so prints all pages, and then closes.
            RenderAndPrint();
            Close();

        }

        private void GenerateEscPosPrints()
        {
            // 0 prints the business slip and then the customer slip; 1 or 2 prints only that one.
            if (RequestedPrint == 0)
            {
                GenerateEscPosPrint(1);
                GenerateEscPosPrint(2);
            }
            else
            {
                GenerateEscPosPrint(RequestedPrint);
            }
        }

        /// <summary>
        /// Builds the whole slip as one command string and sends it at the end, so an exception at
        /// any step is shown in a message box and nothing is sent. prnType 1 is the business copy;
        /// any other value is the customer copy.
        /// </summary>
        private void GenerateEscPosPrint(int prnType)
        {
            try
            {
                //open comport 
                CreditSettings cSettings = new CreditSettings();
                // The port number and line settings from CreditSettings are joined with a comma;
                // for example, port 1 and "9600,N,8,1" give "1,9600,N,8,1".
                string comSettings = cSettings.m_ComPort.ToString() + "," + cSettings.m_ComSettings;

                
                TelraLio.clsComControls comControl = new clsComControls(comSettings);

                string cmdString = "";
                TelraLioDataSet.CheckTransactionRow ctRow = null;

                // Type 2 slips read no transaction row. ctRow stays null, and every later use of
                // it is under m_PrintType != 2.
                if (m_PrintType != 2)
                    ctRow = (TelraLioDataSet.CheckTransactionRow)this.TelraLioDataSet.Tables["CheckTransaction"].Rows[0];
                // Business details and check settings come from the first row of each table; an
                // empty table throws and ends in the catch below.
                TelraLioDataSet.BusinessDetailsRow bdRow = (TelraLioDataSet.BusinessDetailsRow)this.TelraLioDataSet.Tables["BusinessDetails"].Rows[0];
                TelraLioDataSet.CheckSettingsRow csRow = (TelraLioDataSet.CheckSettingsRow)this.TelraLioDataSet.Tables["CheckSettings"].Rows[0];


                cmdString = comControl.InitPrinter();

                // print header
                cmdString += comControl.GeneratePrintRow(bdRow.BusinessName, 41, 24, 2, true);
                cmdString += comControl.GeneratePrintRow(bdRow.FullAdress, 41, 8, 2, true);
                cmdString += comControl.GeneratePrintRow("פקס: " + bdRow.FaxNumber, 20, 0, 2, false);
                cmdString += comControl.GeneratePrintRow("טלפון: " + bdRow.PhoneNumber, 20, 0, 2, true);
                // add line
                cmdString += comControl.DrawLine(41);
                cmdString += comControl.GeneratePrintRow("", 41,0,1, true);
                //copy header
                string copyStr;
                if (prnType == 1)
                     copyStr = " העתק בית עסק ";
                else
                     copyStr = " העתק לקוח ";

                // The label reads business copy for prnType 1 and customer copy otherwise.
                cmdString += comControl.GeneratePrintRow(copyStr, 41, 8, 0, true);
                
                if (m_PrintType == 2)
                {
                    copyStr = "סירוב/אי אישור עסקה";
                }
                else
                {
                    // The title shows the transaction number, or a cancellation line when the row
                    // has a cancellation date.
                    if(ctRow.IsCancelationDateNull())
                        copyStr = "ישראכרטCHECK - אישור עסקה מספר " + ctRow.ID.ToString();
                    else
                        copyStr = "ישראכרטCHECK - ** ביטול עסקה " + ctRow.ID.ToString() + " **";

                }

                cmdString += comControl.GeneratePrintRow(copyStr, 41, 24, 2, true);

                cmdString += comControl.GeneratePrintRow("", 41, 0, 1, true);

                // Each label/value line is a 28-column value and a 13-column label, 41 columns in
                // all to match DrawLine(41); the call passing true ends the line.
                cmdString += comControl.GeneratePrintRow(csRow.MerchantNo.ToString(), 28, 0, 1, false);
                cmdString += comControl.GeneratePrintRow("מס בית עסק", 13, 8, 1, true);
                cmdString += comControl.GeneratePrintRow(csRow.TerminalNo.ToString(), 28, 0, 1, false);
                cmdString += comControl.GeneratePrintRow("מספר מסוף", 13, 8, 1, true);
                DateTime dt;
                // The refusal slip has no transaction row, so it shows the time of printing.
                if(m_PrintType == 2)
                   dt = DateTime.Now;
                 else
                    dt = ctRow.TransDate; 
                cmdString += comControl.GeneratePrintRow(dt.ToString("dd/MM/yy HH:mm"), 28, 0, 1, false, false);
                cmdString += comControl.GeneratePrintRow("תאריך ביצוע", 13, 8, 1, true);

                cmdString += comControl.GeneratePrintRow("", 41,0,1, true);

                if (m_PrintType != 2)
                {
                    cmdString += comControl.GeneratePrintRow(ctRow.CreditT, 28, 0, 1, false, true);
                    cmdString += comControl.GeneratePrintRow("סוג אשראי", 13, 8, 1, true);
                    cmdString += comControl.GeneratePrintRow(ctRow.Payments.ToString(), 28, 0, 1, false, false);
                    cmdString += comControl.GeneratePrintRow("מס תשלומים", 13, 8, 1, true);
                    cmdString += comControl.GeneratePrintRow(ctRow.BankID.ToString(), 28, 0, 1, false, false);
                    cmdString += comControl.GeneratePrintRow("קוד בנק", 13, 8, 1, true);
                    cmdString += comControl.GeneratePrintRow(ctRow.BranchID.ToString(), 28, 0, 1, false, false);
                    cmdString += comControl.GeneratePrintRow("מספר סניף", 13, 8, 1, true);
                    cmdString += comControl.GeneratePrintRow(ctRow.AccountNum, 28, 0, 1, false, false);
                    cmdString += comControl.GeneratePrintRow("מספר חשבון", 13, 8, 1, true);

                    cmdString += comControl.GeneratePrintRow("", 41,0,1, true);

                    // The payment table columns are 14 + 10 + 10 + 7 = 41 wide.
                    cmdString += comControl.GeneratePrintRow("סכום צ'ק", 14, 8, 1, false, true);
                    cmdString += comControl.GeneratePrintRow("ת-פרעון", 10, 8, 1, false, true);
                    cmdString += comControl.GeneratePrintRow("מס צ'ק", 10, 8, 1, false, true);
                    cmdString += comControl.GeneratePrintRow("תשלום", 7, 8, 1, true, true);

                    // Running total of the check amounts: for example, 150.00 and 250.50 print as
                    // 400.50 on the total line, whose columns are 4 + 10 + 27 = 41.
                    decimal sum = 0.0M;
                    for (int i = 0; i < ((TelraLioDataSet.CheckTransaction_PaysDataTable)this.TelraLioDataSet.Tables["CheckTransaction_Pays"]).Rows.Count; i++)
                    {
                        TelraLioDataSet.CheckTransaction_PaysRow pRow = (TelraLioDataSet.CheckTransaction_PaysRow)this.TelraLioDataSet.Tables["CheckTransaction_Pays"].Rows[i];

                        cmdString += comControl.GeneratePrintRow(pRow.Total.ToString("0.00"), 14, 0, 1, false);
                        cmdString += comControl.GeneratePrintRow(pRow.PaymentDate.ToString("dd/MM/yy"), 10, 0, 1, false);
                        cmdString += comControl.GeneratePrintRow(pRow.CheckNum, 10, 0, 1, false);
                        cmdString += comControl.GeneratePrintRow(pRow.PayNo.ToString(), 7, 0, 1, true);
                        sum += pRow.Total;
                    }

                    // add line
                    cmdString += comControl.DrawLine(41);
                    cmdString += comControl.GeneratePrintRow(" ש\"ח", 4, 8, 1, false);
                    cmdString += comControl.GeneratePrintRow(sum.ToString("0.00"), 10, 0, 1, false, false);
                    cmdString += comControl.GeneratePrintRow("סה\"כ סכום: ", 27, 8, 1, true);
                   
                    cmdString += comControl.GeneratePrintRow("", 41,0,1, true);
                }

                // Only the business copy shows a number: the row's RefNo, or m_refNo as the
                // refusal number for type 2.
                if (prnType == 1)
                {
                    if (m_PrintType != 2)
                    {
                        cmdString += comControl.GeneratePrintRow(ctRow.RefNo, 28, 0, 1, false);
                        cmdString += comControl.GeneratePrintRow("מספר אישור", 13, 8, 1, true);
                    }
                    else
                    {
                        cmdString += comControl.GeneratePrintRow(m_refNo, 28, 0, 1, false);
                        cmdString += comControl.GeneratePrintRow("מספר סירוב", 13, 8, 1, true);
                    }
                    cmdString += comControl.GeneratePrintRow("", 41, 0, 1, true);
                }

                // The consent text between the star lines is printed on every slip.
                cmdString += comControl.GeneratePrintRow("**********",                                                41, 0, 2, true, true);
                cmdString += comControl.GeneratePrintRow("אני מאשר לישראכרט בע\"מ וכל הקשורים עימה:",                  41, 0, 2, true, true);
                cmdString += comControl.GeneratePrintRow("להשתמש במידע אודותיי ולשמור במאגר מידע",                      41, 0, 2, true, true);
                cmdString += comControl.GeneratePrintRow("את פרטיי,פרטי שיק זה ושיקים אחרים,לרבות",                    41, 0, 2, true, true);
                cmdString += comControl.GeneratePrintRow("אם סורבו ולהשתמש במידע לצרכיהם;",                             41, 0, 2, true, true);
                cmdString += comControl.GeneratePrintRow("מסירת המידע נעשתה מרצוני החופשי.",                          41, 0, 2, true, true);

                // The customer copy of a refusal adds a notice to the customer.
                if (m_PrintType == 2 && prnType != 1)
                {
                    cmdString += comControl.GeneratePrintRow("", 41, 0, 1, true);
                    cmdString += comControl.GeneratePrintRow("לקוח נכבד,", 41, 0, 2, true, true);
                    cmdString += comControl.GeneratePrintRow("בית העסק מקבל אצלנו שירותי הבטחת המחאות.", 41, 0, 2, true, true);
                    cmdString += comControl.GeneratePrintRow("לצערנו, אנו מנועים מאישור עסקה זו", 41, 0, 2, true, true);
                    cmdString += comControl.GeneratePrintRow("ע\"מ שנוכל לאשר עסקה זו ו/או עסקאות שלך", 41, 0, 2, true, true);
                    cmdString += comControl.GeneratePrintRow("בעתיד מומלץ כי תפנה לבית העסק לקבלת", 41, 0, 2, true, true);
                    cmdString += comControl.GeneratePrintRow("שאלון או אלינו בטלפון  1-800-000-000", 41, 0, 2, true, true);
                    cmdString += comControl.GeneratePrintRow("תודה ולהתראות, ישראכרט", 41, 0, 2, true, true);
                }

                cmdString += comControl.GeneratePrintRow("**********", 41, 0, 2, true, true);

                cmdString += comControl.GeneratePrintRow("", 41, 0, 1, true);


                // The business copy adds a customer signature line.
                if (prnType == 1)
                {
                    cmdString += comControl.GeneratePrintRow("חתימת לקוח  ______________", 41, 8, 0, true);
                    cmdString += comControl.GeneratePrintRow("", 41, 0, 1, true);
                }
                // add line
                cmdString += comControl.DrawLine(41);

                cmdString += comControl.GeneratePrintRow("", 41, 0, 1, true);


                // The footer from business details may span several lines, so it goes through
                // GeneratePrintMemo.
                cmdString += comControl.GeneratePrintMemo(bdRow.PrintFooter, 41, 8, 2, true);

                cmdString += comControl.GeneratePrintRow("", 41, 0, 1, true);
                cmdString += comControl.GeneratePrintRow("", 41, 0, 1, true);
                cmdString += comControl.GeneratePrintRow("", 41, 0, 1, true);

                // A partial cut ends the slip; then the whole string goes to the printer in one
                // call.
                cmdString += comControl.PartialCut();

                comControl.PrintHebrewString(cmdString);
                comControl = null;
            }
            catch (Exception ex)
            {
                MessageBox.Show("שגיאה בהדפסת התדפיס הצר!\n" + ex.Message, "Thermal Print", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
 
        }

        /// <summary>
        /// Exports to Excel and opens the file with its associated program.
        /// </summary>
        private void btnExcell_Click(object sender, EventArgs e)
        {
            string path = ExportReportToExcell();
            if (path == "")
            return;
            ShellOpenFile(path);
        }

        private void ShellOpenFile(string fname)
        {
          
            Process proc = new System.Diagnostics.Process();
            // This changes the working directory of the whole process to the file's folder, here
            // the temp folder.
            Environment.CurrentDirectory = System.IO.Path.GetDirectoryName(fname);

            // This will associate the editor with the text file: 
            proc.StartInfo.FileName = fname;
            // Shell execute opens the file with the program registered for its extension.
            proc.StartInfo.UseShellExecute = true;

            proc.Start();
        }

        /// <summary>
        /// Same flow as btnExcell_Click, using the PDF export.
        /// </summary>
        private void btnPdf_Click(object sender, EventArgs e)
        {
            string path = ExportReportToPDF();
            if (path == "")
                return;
            ShellOpenFile(path);
        }


       
    }
}
