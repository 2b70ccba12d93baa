/*
 * Shows a transaction printout, either as a local report in the viewer or as plain text slips for
 * a thermal printer on a serial port. The constructor records the print options through Populate,
 * and the form's Load handler then fills the business details and the transaction's print row,
 * sets the report parameters and refreshes the viewer. When rendering completes, the form may
 * print by itself and close. The toolbar buttons set RequestedPrint and either render the report
 * to EMF pages and print them through a PrintDocument, or build and send text slips. Other buttons
 * export to PDF or Excel in the temp folder, open the file with the shell, or attach the PDF to a
 * mail.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Microsoft.Reporting.WinForms;
using System.Reflection;
using System.Drawing.Printing;
using System.Drawing.Imaging;
using System.Diagnostics;


namespace TelraLio
{
    public partial class FrmTransPrintOut : Form
    {
        /// <summary>
        /// Transaction whose row Form1_Load loads into PrintDataTable.
        /// </summary>
        private int m_TransID;
        /// <summary>
        /// Value passed to the report as the PrintType parameter; Populate sets it to 0 to 2 from
        /// the caller's code.
        /// </summary>
        private int m_PrintType;
        /// <summary>
        /// Print mode used when rendering completes; -1 turns automatic printing off, and any other
        /// value becomes RequestedPrint.
        /// </summary>
        private int m_AutoPrint;
        /// <summary>
        /// Joined with m_ComSettings as "port,settings", for example "1,9600,N,8,1", to open the
        /// thermal printer.
        /// </summary>
        private int m_ComPort = 1;
        private string m_ComSettings = "9600,N,8,1";
        /// <summary>
        /// A copy is never printed automatically, and its thermal slip is marked as a copy.
        /// </summary>
        private bool m_isCopy;
        /// <summary>
        /// A value of 5 titles the thermal slip as a transaction without a charge.
        /// </summary>
        private int m_Jused;
        private bool m_OnePagePrint;
        private bool isThermal;
        /// <summary>
        /// Page that PrintPage draws next; RenderAndPrint sets its start value.
        /// </summary>
        private int m_currentPageIndex;
        /// <summary>
        /// 0 prints both copies, 1 the signature copy and 2 the customer copy.
        /// </summary>
        private int RequestedPrint;
        private string m_CrypyKey = "";
        /// <summary>
        /// One stream per rendered EMF page, filled by CreateStream during Export and closed by
        /// Dispose.
        /// </summary>
        private IList<Stream> m_streams;


        /// <summary>
        /// Leaves every option at its default, so the Load handler fills the print table for
        /// transaction 0.
        /// </summary>
        public FrmTransPrintOut()
        {
            InitializeComponent();
        }
        
        public FrmTransPrintOut(int transId, int PrintType, int autoPrint, bool isCopy, int portNum, string comsettings,
            int J, string cKey)
        {
            InitializeComponent();
            // The key must be stored before Load runs, because SetPrintParameters and the thermal
            // slip decrypt the card number with it.
            m_CrypyKey = cKey;
            Populate(transId, PrintType, autoPrint, isCopy, portNum, comsettings, J);
        }

        private void Populate(int transId, int PrintType, int autoPrint, bool isCopy, int portNum, string comsettings,
            int J)
        {
            // The one-page code is tested first, because 6 also satisfies the thermal test below.
            if (PrintType == 6)
            { //תדפיס בדף אחד
                TransPrintOut.LocalReport.ReportEmbeddedResource = "TelraLio.OnePagePrint.rdlc";
                isThermal = false;
                m_PrintType = 0; //מודפס כמו תדפיס מלא
                m_OnePagePrint = true;
            }
            else if (PrintType >= 3)
            {
                isThermal = true;
                // Thermal codes 3 to 5 map onto report types 0 to 2; for example, 4 becomes 1.
                m_PrintType = PrintType - 3;
            }
            else
            {
                isThermal = false;
                m_PrintType = PrintType;
            }
            m_TransID = transId;
            m_AutoPrint = autoPrint;
            m_isCopy = isCopy;
            m_ComPort = portNum;
            m_ComSettings = comsettings;
            m_Jused = J;
        }



        private void Form1_Load(object sender, EventArgs e)
        {
            // Both tables must be filled before SetPrintParameters, which reads row 0 of
            // PrintDataTable and throws if the transaction has no row.
            this.businessDetailsTableAdapter.Fill(this.telraLioDataSet.BusinessDetails);
            this.printDataTableTableAdapter.Fill(this.telraLioDataSet.PrintDataTable, m_TransID);
            TransPrintOut.LocalReport.EnableExternalImages = true;
            SetPrintParameters();
            // Finishing the render raises RenderingComplete, which may print and close the form.
            this.TransPrintOut.RefreshReport();     
        }

        private void SetPrintParameters()
        {
            // Each parameter is set by its own SetParameters call; the report gets PrintType,
            // IsCopy and the decrypted card number.
            ReportParameter p1 = new ReportParameter("PrintType", m_PrintType.ToString());
            TransPrintOut.LocalReport.SetParameters(new ReportParameter[] { p1 });

            ReportParameter p2 = new ReportParameter("IsCopy", m_isCopy.ToString());
            TransPrintOut.LocalReport.SetParameters(new ReportParameter[] { p2 });
            TelraLioDataSet.PrintDataTableRow tmp = (TelraLioDataSet.PrintDataTableRow)telraLioDataSet.Tables["PrintDataTable"].Rows[0];
            string cardNum = EncryptDecrypt.EncDec.Decrypt(tmp.CardNum,m_CrypyKey);
            ReportParameter p3 = new ReportParameter("CardNum", cardNum);
            TransPrintOut.LocalReport.SetParameters(new ReportParameter[] { p3 });
        }


        private string ExportReportToPDF()
        {
            Warning[] warnings;
            string[] streamids;
            string mimeType;
            string encoding;
            string extension;
            byte[] bytes;


            // Renders the whole report once more as PDF bytes, apart from what the viewer shows.
            bytes = TransPrintOut.LocalReport.Render(
                "PDF", null, out mimeType, out encoding, out extension, out streamids, out warnings);

            // The name carries the time to the second, so two exports in the same second overwrite
            // one file, because of FileMode.Create.
            string file = Path.Combine(Path.GetTempPath(), "TransPrint" + DateTime.Now.ToString("ddMMyyHHmmss") + ".pdf"); ;
            using (FileStream fs = new FileStream(file, FileMode.Create))
            {
                fs.Write(bytes, 0, bytes.Length);
            }
            return file;
        }

        private string ExportReportToExcell()
        {

            Warning[] warnings;
            string[] streamids;
            string mimeType;
            string encoding;
            string extension;
            byte[] bytes;
            // Same steps as the PDF export, using the EXCEL format and an .xls name.
            bytes = TransPrintOut.LocalReport.Render(
                "EXCEL", null, out mimeType, out encoding, out extension, out streamids, out warnings);

            string file = Path.Combine(Path.GetTempPath(), "TransPrint" + DateTime.Now.ToString("ddMMyyHHmmss") + ".xls"); ;
            using (FileStream fs = new FileStream(file, FileMode.Create))
            {
                fs.Write(bytes, 0, bytes.Length);
            }
            return file;

        }


        private void EmailBtn_Click(object sender, EventArgs e)
        {
            try
            {
                // The PDF is written to the temp folder, and its path is handed to the MAPI object
                // as an attachment.
                string file = ExportReportToPDF();
                MAPI mapi = new MAPI();
                mapi.AddAttachment(file);
                mapi.SendMailPopup("תדפיס עסקת אשראי", "תדפיס עסקת אשראי " + DateTime.Now.ToString("dd/MM/yy HH:mm"));
            }
            catch (Exception ex)
            {
                // Any failure in the export or the mail step is shown in a message box instead of
                // being thrown.
                MessageBox.Show(ex.Message, "Send email", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }

        private void btnPrintAll_Click(object sender, EventArgs e)
        {
            // 0 requests both copies: on a thermal setup that means two slips, and on paper every
            // rendered page.
            RequestedPrint = 0;
            if (isThermal)
            {
                GenerateEscPosPrints();
                return;
            }
            RenderAndPrint();
        }


        private void RenderAndPrint()
        {
            // Renders fresh EMF pages each time, so the page index below always points into the
            // current render.
            Export(TransPrintOut.LocalReport);
            // Modes 0 and 1, and any one-page print, start at page 0; mode 2 (customer) starts at
            // page 1. With two pages, mode 0 prints 0 and 1, mode 1 prints 0 and mode 2 prints 1.
            if (RequestedPrint <= 1 || m_OnePagePrint)
            {
                m_currentPageIndex = 0;
            }
            else
            {
                m_currentPageIndex = 1;
            }
            Print();
        }

        private void TransPrintOut_Load(object sender, EventArgs e)
        {

        }

        private void Export(LocalReport report)
        {
            // EMF output produces one metafile stream per page, which PrintPage can draw directly.
            string deviceInfo =

      
              "<DeviceInfo>" +
              "  <OutputFormat>EMF</OutputFormat>" +
              "</DeviceInfo>";

            // Calls the form's own parameterless Dispose, which closes the previous render's page
            // streams but not the form.
            Dispose();   // the last render's page files are closed first
            m_streams = new List<Stream>();

            Warning[] warnings;
            // The renderer asks CreateStream for a stream for each page it writes.
            report.Render("Image", deviceInfo, CreateStream, out warnings);

            foreach (Stream stream in m_streams)
            {
                // Rewinding is needed because each stream ends up positioned after its page data,
                // and the Metafile reads from the current position.
                stream.Position = 0;
            }
        }



        private void PrintPage(object sender, PrintPageEventArgs ev)
        {
            Metafile pageImage = new Metafile(m_streams[m_currentPageIndex]);
            // Stretches the page image to the printer's full page bounds.
            ev.Graphics.DrawImage(pageImage, ev.PageBounds);
            pageImage.Dispose();
            m_currentPageIndex++;
            //Print from m_currentPageIndex+1
            if (RequestedPrint == 1)
            {
                // The signature mode skips one page after each printed page, so it prints pages 0,
                // 2, 4 and so on.
                m_currentPageIndex++;
            }
            // Printing stops once the index moves past the last stream.
            ev.HasMorePages = (m_currentPageIndex < m_streams.Count);
        }

        private void Print()
        {
            // Nothing is printed when the render produced no pages or the streams have been
            // closed.
            if (m_streams == null || m_streams.Count == 0)
                return;

            // Without other settings the document goes to the default printer.
            PrintDocument printDoc = new PrintDocument();

            if (isThermal)
            {
                string orgPrinter = printDoc.PrinterSettings.PrinterName;
                printDoc.PrinterSettings.PrinterName = "ZThermal";
                if (!printDoc.PrinterSettings.IsValid)
                {
                    printDoc.PrinterSettings.PrinterName = orgPrinter;
                }
            }

            // PrintPage runs once per page until it clears HasMorePages, and it reads m_streams
            // and m_currentPageIndex.
            printDoc.PrintPage += new PrintPageEventHandler(PrintPage);

            printDoc.Print();
        }

        /// <summary>
        /// Hides the inherited parameterless Dispose. Export calls it before each render, and
        /// Dispose(bool) calls it when the form is disposed; a second call does nothing because
        /// m_streams is null.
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



        private Stream CreateStream(string name, string fileNameExtension, Encoding encoding, string mimeType, bool willSeek)
        {
            // Page files go into a Prints folder next to the executable, created when needed, and
            // stay on disk after their streams are closed.
            string assemblyPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            if (!Directory.Exists(assemblyPath + "\\Prints"))
                Directory.CreateDirectory(assemblyPath + "\\Prints");

            // The file name is the renderer's stream name plus the time to the second and the
            // extension the renderer asks for.
            Stream stream = new FileStream(assemblyPath + "\\Prints\\" + name + DateTime.Now.ToString("ddMMyyHHmmss") + "." + fileNameExtension, FileMode.Create);
            // The stream is recorded before it is returned, so Export can rewind it and PrintPage
            // can read it once the render is done.
            m_streams.Add(stream);
            return stream;
        }

        private void btnPrintCust_Click(object sender, EventArgs e)
        {
            // Customer copy; on paper this prints from the second page onward.
            RequestedPrint = 2;
            if (isThermal)
            {
                GenerateEscPosPrints();
                return;
            }
            RenderAndPrint();
        }

        private void btnSignaturePrint_Click(object sender, EventArgs e)
        {
            // Signature copy; on paper this prints every other page, starting with the first.
            RequestedPrint = 1;
            if (isThermal)
            {
                GenerateEscPosPrints();
                return;
            }
            RenderAndPrint();
        }

        private void btnExit_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void TransPrintOut_RenderingComplete(object sender, RenderingCompleteEventArgs e)
        {
            // Copies never print automatically; the form stays open for manual printing.
            if (m_isCopy)
            {
                return;
            }

            if (m_AutoPrint == -1) //אם לא הגדרו אוטומטי
            {
                return;
            }
            // The automatic mode takes the same path as the buttons, after which the form closes
            // itself.
            RequestedPrint = m_AutoPrint;
            if (isThermal)
            {
                GenerateEscPosPrints();
            }
            else
            {
                RenderAndPrint();
            }
            Close();
        }


        private void GenerateEscPosPrints()
        {

            // Mode 0 sends the signature slip first and then the customer slip, as two separate
            // jobs.
            if (RequestedPrint == 0) //מדפיס גם טרמי חתימה וגם טרמי לקוח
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
        /// Builds the whole slip in a single string and sends it in one call at the end, so an
        /// exception while reading the row stops the job before anything is printed.
        /// </summary>
        private void GenerateEscPosPrint(int prnType)
        {
            try
            {
                // Opened on m_ComPort with m_ComSettings, for example "1,9600,N,8,1".
                clsComControls ComPrinter = new clsComControls(m_ComPort.ToString() + "," + m_ComSettings);
                bool isStars;
                int creditType;

                string final_msg = "";

                TelraLioDataSet.PrintDataTableRow pr = (TelraLioDataSet.PrintDataTableRow)telraLioDataSet.Tables["PrintDataTable"].Rows[0];
                TelraLioDataSet.BusinessDetailsRow bus = (TelraLioDataSet.BusinessDetailsRow)telraLioDataSet.Tables["BusinessDetails"].Rows[0];

                // Points were used when StarsSum is not 0; the point amount and a closing note are
                // then added.
                if (Convert.ToSingle(pr.StarsSum) != 0) isStars = true; else isStars = false;
                creditType = Convert.ToInt32(pr.CreditTypeCode);

                final_msg = ComPrinter.InitPrinter();

                // Full rows pass 41 as the second argument, and label and value pairs split it as
                // 28 plus 13 (or 14, 14 and 13) to total 41.
                final_msg += ComPrinter.GeneratePrintRow(bus.BusinessName, 41, 24, 2, true);
                final_msg += ComPrinter.GeneratePrintRow(bus.FullAdress, 41, 8, 2, true);
                final_msg += ComPrinter.GeneratePrintRow("פקס: " + bus.FaxNumber, 20, 0, 2, false);
                final_msg += ComPrinter.GeneratePrintRow("טלפון: " + bus.PhoneNumber, 20, 0, 2, true);

                final_msg += ComPrinter.DrawLine(41);
                final_msg += ComPrinter.GeneratePrintRow("", 41, 0, 1, true);

                string op_type;
                if (m_Jused == 5)
                {
                    op_type = "עסקה ללא חיוב";
                }
                else
                {
                    op_type = "חיוב אשראי";
                }
                // prnType 1 titles the slip as the signature copy, and any other value as the
                // customer copy.
                if (prnType == 1)
                {
                    op_type = op_type + " - תדפיס חתימה";
                }
                else
                {
                    op_type = op_type + " - תדפיס לקוח";
                }

                if (m_isCopy)
                {
                    op_type = op_type + "  **העתק**  ";
                }

                final_msg += ComPrinter.GeneratePrintRow(op_type, 41, 24, 2, true);
                final_msg += ComPrinter.GeneratePrintRow("", 41, 0, 1, true);

                // Customer name and address lines appear only when those fields are not empty.
                if (pr.CustomerName.Length > 0)
                {
                    final_msg += ComPrinter.GeneratePrintRow("עבור: " + pr.CustomerName, 41, 8, 1, true);
                }

                if (pr.CustomerAddress.Length > 0)
                {
                    final_msg += ComPrinter.GeneratePrintMemo(pr.CustomerAddress, 41, 0, 1, true);
                }

                final_msg += ComPrinter.GeneratePrintRow(pr.TerminalName.Trim(), 28, 0, 1, false);
                final_msg += ComPrinter.GeneratePrintRow("שם מסוף", 13, 8, 1, true);

                final_msg += ComPrinter.GeneratePrintRow(pr.TerminalVersion, 14, 0, 1, false);
                final_msg += ComPrinter.GeneratePrintRow(pr.TerminalNumber, 14, 0, 1, false);
                final_msg += ComPrinter.GeneratePrintRow("מספר מסוף", 13, 8, 1, true);

                final_msg += ComPrinter.GeneratePrintRow(pr.TerminalBussinessNum, 28, 0, 1, false);
                final_msg += ComPrinter.GeneratePrintRow("מספר עסק", 13, 8, 1, true);

                final_msg += ComPrinter.GeneratePrintRow(pr.SaveDate, 28, 0, 1, false, false);
                final_msg += ComPrinter.GeneratePrintRow("תאריך ביצוע", 13, 8, 1, true);

                final_msg += ComPrinter.GeneratePrintRow("", 41, 0, 1, true);

                final_msg += ComPrinter.GeneratePrintRow(pr.ShvaCardName.Trim(), 28, 0, 1, false);
                final_msg += ComPrinter.GeneratePrintRow("כרטיס מסוג", 13, 8, 1, true);

                // Only the signature slip shows the decrypted full card number; the customer slip
                // uses ShortCardNum.
                if (prnType == 1) //הדפס מספר כרטיס מלא
                {
                    string card_full = EncryptDecrypt.EncDec.Decrypt(pr.CardNum,m_CrypyKey);
                    final_msg += ComPrinter.GeneratePrintRow(card_full, 28, 0, 1, false);
                }
                else //הדפס מספר קצר
                {
                    final_msg += ComPrinter.GeneratePrintRow(pr.ShortCardNum, 28, 0, 1, false);
                }
                final_msg += ComPrinter.GeneratePrintRow("מספר כרטיס", 13, 8, 1, true);

                final_msg += ComPrinter.GeneratePrintRow(pr.ValidityDate, 28, 0, 1, false);
                final_msg += ComPrinter.GeneratePrintRow("בתוקף עד", 13, 8, 1, true);

                final_msg += ComPrinter.GeneratePrintRow("", 41, 0, 1, true);

                final_msg += ComPrinter.GeneratePrintRow(pr.ShvaIDNum, 28, 0, 1, false);
                final_msg += ComPrinter.GeneratePrintRow("מספר שובר", 13, 8, 1, true);

                final_msg += ComPrinter.GeneratePrintRow(pr.ApprovalData, 28, 0, 1, false);
                final_msg += ComPrinter.GeneratePrintRow("סוג עסקה", 13, 8, 1, true);

                final_msg += ComPrinter.GeneratePrintRow(pr.DealCode, 28, 0, 1, false);
                final_msg += ComPrinter.GeneratePrintRow("אופן הביצוע", 13, 8, 1, true);

                final_msg += ComPrinter.GeneratePrintRow(pr.CreditType, 28, 0, 1, false);
                final_msg += ComPrinter.GeneratePrintRow("סוג אשראי", 13, 8, 1, true);

                final_msg += ComPrinter.GeneratePrintRow(pr.CurrencyDescription, 28, 0, 1, false);
                final_msg += ComPrinter.GeneratePrintRow("מטבע", 13, 8, 1, true);

                final_msg += ComPrinter.GeneratePrintRow(pr.TransSum, 28, 24, 1, false);
                final_msg += ComPrinter.GeneratePrintRow("סכום עסקה", 13, 24, 1, true);

                if (isStars)
                {
                    final_msg += ComPrinter.GeneratePrintRow(pr.StarsSum, 28, 0, 1, false);
                    final_msg += ComPrinter.GeneratePrintRow("סכום בנקודות", 13, 8, 1, true);
                }

                // Credit type codes 5, 6, 8 and 9 show the number of payments; 8 and 9 also show
                // the first payment and the rest.
                if (creditType == 5 || creditType == 6 || creditType == 8 || creditType == 9)
                {
                    final_msg += ComPrinter.GeneratePrintRow(pr.NumOfPayments, 28, 0, 1, false);
                    final_msg += ComPrinter.GeneratePrintRow("מס תשלומים", 13, 8, 1, true);
                }

                if (creditType == 8 || creditType == 9)
                {
                    final_msg += ComPrinter.GeneratePrintRow(pr.FirstPayment, 28, 0, 1, false);
                    final_msg += ComPrinter.GeneratePrintRow("תשלום ראשון", 13, 0, 1, true);
                    // The remaining count is NumOfPayments minus one; for example, "3" gives 2
                    // further payments of OtherPayments. A value that is not a number throws and
                    // reaches the catch below.
                    string xp = "ועוד " + Convert.ToString(Convert.ToInt32(pr.NumOfPayments) - 1) + " תשלומים של " + pr.OtherPayments + " לתשלום";
                    final_msg += ComPrinter.GeneratePrintRow(xp, 41, 0, 1, true);
                }
                final_msg += ComPrinter.GeneratePrintRow("", 41, 0, 1, true);

                // The signature slip adds a signature line and a phone line, blank for writing
                // when the customer has no phone stored.
                if (prnType == 1)
                {
                    final_msg += ComPrinter.GeneratePrintRow("חתימת לקוח  ______________", 41, 8, 0, true);
                    final_msg += ComPrinter.GeneratePrintRow("", 41, 0, 1, true);

                    if (pr.CustomerPhoneNumber.Length == 0)
                    {
                        final_msg += ComPrinter.GeneratePrintRow("טלפון  ______________", 41, 8, 0, true);
                    }
                    else
                    {
                        // The stored phone is padded on the left to 14 characters.
                        final_msg += ComPrinter.GeneratePrintRow("טלפון  " + pr.CustomerPhoneNumber.PadLeft(14), 41, 8, 0, true);
                    }
                }
                if (isStars)
                {
                    final_msg += ComPrinter.GeneratePrintRow("ידוע לי כי באם לא תהיה לזכותי כמות", 41, 8, 1, true);
                    final_msg += ComPrinter.GeneratePrintRow("הנקודות הנדרשת יחוייב חשבוני בגין החריגה", 41, 8, 1, true);
                    final_msg += ComPrinter.GeneratePrintRow("בהתאם למקובל בחברת האשראי", 41, 8, 1, true);
                }

                final_msg += ComPrinter.GeneratePrintRow("", 41, 0, 1, true);
                final_msg += ComPrinter.DrawLine(41);
                final_msg += ComPrinter.GeneratePrintRow("", 41, 0, 1, true);

                final_msg += ComPrinter.GeneratePrintMemo(bus.PrintFooter, 28, 8, 1, true);
                
                final_msg += ComPrinter.GeneratePrintRow("", 41, 0, 1, true);

                final_msg += ComPrinter.GeneratePrintRow("", 41, 0, 1, true);
                final_msg += ComPrinter.GeneratePrintRow("", 41, 0, 1, true);
                final_msg += ComPrinter.GeneratePrintRow("", 41, 0, 1, true);

                // Blank rows feed the paper out before the partial cut ends the slip.
                final_msg += ComPrinter.PartialCut();
               
                ComPrinter.PrintHebrewString(final_msg);
                ComPrinter = null;
            }
            catch (Exception e)
            {
                // Errors show a message box and do not stop the second slip when both are
                // requested.
                MessageBox.Show("שגיאה בהדפסת התדפיס הצר!\n" + e.Message, "Thermal Print", MessageBoxButtons.OK, MessageBoxIcon.Error);

            }
        }



        private void btnExcell_Click(object sender, EventArgs e)
        {
            // Writes the .xls file to the temp folder and opens it with whatever program the shell
            // associates with it.
            string file = ExportReportToExcell();
            if (file == "") return;
            ShellOpenFile(file);

        }

        private void ShellOpenFile(string fname)
        {
            Process p = new Process();
            // Changes the current directory for the whole process, not just for the started
            // program.
            System.Environment.CurrentDirectory = Path.GetDirectoryName(fname);
            p.StartInfo.FileName = fname;
            // Shell execute lets Windows choose the program by file extension.
            p.StartInfo.UseShellExecute = true;
            p.Start();

        }

        private void btnPdf_Click(object sender, EventArgs e)
        {
            // Same steps as the Excel export, with a PDF file.
            string file = ExportReportToPDF();
            if (file == "") return;
            ShellOpenFile(file);
        }


    }

}
