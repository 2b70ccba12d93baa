// Stand-in for the Shva PCI clearing web service (clsTelraLioWS.asmx; Shva is the clearing house,
// a payment service) that TelraLio's proxy il.co.telralio.pci.clsTelraLioWS calls when ShvaType
// is 1. A SOAP 1.1 server on 127.0.0.1, port on the command line (default 8095). It clears
// nothing: CommitFullTransactionWIntOt decides by the same plain rules as intr2000.c (approve a
// Luhn-valid card whose expiry has not passed, a J=2 check skips the expiry test; else 33 bad card
// number, 36 expired card) and returns the same int_ot layout. GetTerminalSettings returns a fixed
// test terminal.
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Xml;

namespace ShvaWS
{
    class clsShvaWS
    {
        const string Ns = "http://telralio.com/";
        const string SoapNs = "http://schemas.xmlsoap.org/soap/envelope/";
        static int m_Seq;
        static readonly string[] m_Names = { "", "ישראכרט", "ויזה", "דיינרס", "אמריקן אקספרס", "JCB", "מאסטרקארד" };

        static void Main(string[] args)
        {
            int port = args.Length > 0 ? Convert.ToInt32(args[0]) : 8095;
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            Console.WriteLine("Shva PCI stand-in: http://127.0.0.1:" + port + "/clsTelraLioWS.asmx");
            while (true)
            {
                HttpListenerContext ctx = listener.GetContext();
                try
                {
                    Answer(ctx);
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.Message);
                }
                ctx.Response.Close();
            }
        }

        static void Answer(HttpListenerContext ctx)
        {
            XmlDocument req = new XmlDocument();
            req.Load(ctx.Request.InputStream);
            XmlNode call = req.GetElementsByTagName("Body", SoapNs)[0].SelectSingleNode("*");
            Func<string, string> p = name => call[name, Ns] == null ? "" : call[name, Ns].InnerText;
            string[] res;

            if (call.LocalName == "CommitFullTransactionWIntOt")
                res = Commit(p("Track2"), p("CardNumber"), p("ExpDate_MMYY"), p("IsRefund") == "true", Convert.ToInt32(p("J")),
                             p("IsCustomerPresent") == "true", p("AuthNum"));
            else if (call.LocalName == "GetTerminalSettings")
                res = new string[] { "Result", "true", "TerminalName", "מסוף ניסיון", "TerminalVersion", "1.0",
                                     "TerminalBusinessNumbers", "1000001\n1000002\n1000003\n1000004\n1000005",
                                     "Validation_Result_Code", "0", "Validation_Result_Message", "" };
            else
            {
                ctx.Response.StatusCode = 500;
                res = null;
            }

            XmlWriterSettings ws = new XmlWriterSettings();
            ws.Encoding = new UTF8Encoding(false);
            MemoryStream ms = new MemoryStream();
            XmlWriter w = XmlWriter.Create(ms, ws);
            w.WriteStartElement("soap", "Envelope", SoapNs);
            w.WriteStartElement("soap", "Body", SoapNs);
            if (res == null)
            {
                w.WriteStartElement("soap", "Fault", SoapNs);
                w.WriteElementString("faultcode", "soap:Client");
                w.WriteElementString("faultstring", "Unknown method " + call.LocalName);
                w.WriteEndElement();
            }
            else
            {
                w.WriteStartElement(call.LocalName + "Response", Ns);
                for (int i = 0; i < res.Length; i += 2)
                    w.WriteElementString(i == 0 ? call.LocalName + "Result" : res[i], Ns, res[i + 1]);
                w.WriteEndElement();
            }
            w.WriteEndElement();
            w.WriteEndElement();
            w.Close();
            ctx.Response.ContentType = "text/xml; charset=utf-8";
            ctx.Response.OutputStream.Write(ms.ToArray(), 0, (int)ms.Length);
        }

        // The reply of CommitFullTransactionWIntOt, as name/value pairs in the proxy's order.
        static string[] Commit(string track, string card, string exp, bool refund, int j, bool present, string auth)
        {
            string pan = card;
            bool swiped = exp == "";
            if (swiped)
            {
                // A track: the digits before '=', then YYMM. No '=' is the pinpad's number: a pinpad read.
                int e = track.IndexOf('=');
                int s = e;
                while (s > 0 && track[s - 1] >= '0' && track[s - 1] <= '9' && e - s < 19) s--;
                pan = e >= 0 ? track.Substring(s, e - s) : "";
                exp = e >= 0 && e + 4 < track.Length ? track.Substring(e + 3, 2) + track.Substring(e + 1, 2) : "0000";
                if (e < 0)
                {
                    // A track with no '=' always gets this fixed test card, valid to December
                    // three years past the current year, rather than a card actually read from a
                    // pinpad.
                    pan = "4580000000000000";
                    exp = "12" + ((DateTime.Now.Year + 3) % 100).ToString("00");
                }
            }

            int code = 0;
            if (!Luhn(pan))
                code = 33;
            else if (j != 2)
            {
                int mm, yy;
                if (exp.Length != 4 || !int.TryParse(exp.Substring(0, 2), out mm) || !int.TryParse(exp.Substring(2), out yy)
                    || mm < 1 || mm > 12 || (2000 + yy) * 12 + mm < DateTime.Now.Year * 12 + DateTime.Now.Month)
                    code = 36;
            }

            int type = pan.StartsWith("4") ? 2 : pan.StartsWith("5") ? 6 : pan.StartsWith("34") || pan.StartsWith("37") ? 4
                     : pan.StartsWith("30") || pan.StartsWith("36") || pan.StartsWith("38") ? 3 : pan.StartsWith("35") ? 5 : 1;
            string brand = type == 2 ? "2" : type == 6 ? "1" : "0";
            string financer = type == 5 ? "1" : type.ToString();
            string source = auth != "" ? "8" : "1";
            int seq = 0;
            if (code == 0 && j != 2)
                seq = ++m_Seq;
            if (auth != "")
                auth = auth.Length > 7 ? auth.Substring(auth.Length - 7) : auth.PadLeft(7, '0');
            else
                auth = (seq % 10000000).ToString("0000000");

            StringBuilder ot = new StringBuilder(new string(' ', 140));
            Action<int, string> put = (pos, v) => { ot.Remove(pos, v.Length); ot.Insert(pos, v); };
            put(0, code.ToString("000"));
            put(4, (pan.Length > 19 ? pan.Substring(0, 19) : pan).PadLeft(19, '0'));
            put(23, brand);
            put(24, financer);
            put(29, exp.PadRight(4).Substring(0, 4));
            put(59, type.ToString());
            put(60, code != 0 ? "00" : refund ? "53" : "02");
            put(65, swiped ? "00" : present ? "51" : "50");
            put(68, "1");
            put(69, source);
            put(70, auth);
            if (seq > 0)
                put(95, seq.ToString("00000000"));
            put(103, m_Names[type]);

            return new string[] { "Result", code == 0 ? "true" : "false", "CardNumber", pan, "ExpDate_MMYY", exp, "AuthNum", auth,
                "Validation_Result_Code", code.ToString(), "Validation_Result_Message", code == 0 ? "עסקה תקינה" : code == 33 ? "כרטיס לא תקין" : "כרטיס פג תוקף",
                "CardName", m_Names[type], "CardIssuerCode", type.ToString(), "CardFinancerCode", financer, "CardBrandCode", brand,
                "ReferenceNumber", seq.ToString(), "VoucherNumber", seq.ToString("00000000"), "ApprovalType", source, "Int_Ot", ot.ToString() };
        }

        static bool Luhn(string pan)
        {
            if (pan.Length < 8 || pan.Length > 19)
                return false;
            int t = 0;
            for (int i = 0; i < pan.Length; i++)
            {
                char c = pan[pan.Length - 1 - i];
                if (c < '0' || c > '9')
                    return false;
                int d = (c - '0') * (i % 2 + 1);
                t += d > 9 ? d - 9 : d;
            }
            return t % 10 == 0;
        }
    }
}
