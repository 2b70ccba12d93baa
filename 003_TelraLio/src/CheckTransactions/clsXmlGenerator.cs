/*
 * Builds three kinds of XML request documents that share one "ashrait/request" layout, and reads
 * fields back out of a response document. The three builders are independent, and each returns a
 * fresh XmlDocument. Each one fills the request element with a common header (command, requestId,
 * dateTime, version, language, fromIP), then appends one operation-specific child element. Numeric
 * identifiers are zero-padded, and money amounts are written as whole hundredths. GetResponseData
 * copies the first occurrence of several response tags into ref parameters and writes the response
 * document to a file whose location depends on clsCommonLib.
 */
using System;
using System.Linq;
using System.Xml;

namespace TelraLio.CheckTransactions
{
    /// <summary>
    /// Holds no state, so its methods can be called in any order, and every call builds a new
    /// document.
    /// </summary>
    class clsXmlGenerator
    {
        /// <summary>
        /// PaymentsArray is optional; when present, each row is one extra payment, with column 0 as
        /// the check number, column 1 as an amount parseable by Convert.ToSingle, and column 2 as a
        /// date parseable by Convert.ToDateTime. ID1, ID2, ID3 and accountNum are dereferenced, so
        /// they must not be null.
        /// </summary>
        public XmlDocument CheckTransactionsRequest(string sourceIP, string reqID, int merchantNum, int terminalNumber
            , string transactionCode, string bankID, string branchID, string accountNum, string checkType
            , string secureDigit, string checkNumber, float total, DateTime payDate, string creditType
            , string ID1, string ID2, string ID3, string DOB1, string DOB2, string DOB3, string phoneNum1, string phoneNum2, string zipCode
            , string userData, string refNo, string[,] PaymentsArray, string source)
        {
            // Elements are created on this document but stay detached until the final AppendChild
            // calls attach checkTransaction, request and ashrait in that order.
            XmlDocument _doc = new XmlDocument();
            XmlElement _ashrait = _doc.CreateElement("ashrait");
            XmlElement _request = _doc.CreateElement("request");
            XmlElement _checkTransaction = _doc.CreateElement("checkTransaction");

            XmlElement _command = _doc.CreateElement("command");
            _command.InnerText = "checkTransaction";
            _request.AppendChild(_command);

            _command = _doc.CreateElement("requestId");
            _command.InnerText = reqID;
            _request.AppendChild(_command);

            _command = _doc.CreateElement("dateTime");
            // The timestamp uses the local clock at build time, with minute precision and no
            // seconds.
            _command.InnerText = System.DateTime.Now.ToString("yyyy-MM-dd HH:mm");
            _request.AppendChild(_command);

            _command = _doc.CreateElement("version");
            _command.InnerText = "1000";
            _request.AppendChild(_command);

            _command = _doc.CreateElement("language");
            _command.InnerText = "HEB";
            _request.AppendChild(_command);

            _command = _doc.CreateElement("fromIP");
            _command.InnerText = sourceIP;
            _request.AppendChild(_command);

            _command = _doc.CreateElement("merchantNumber");
            // PadLeft only adds leading zeros up to seven characters: merchant 1234 becomes
            // "0001234", and a number of eight or more digits is left as it is.
            _command.InnerText = merchantNum.ToString().PadLeft(7, '0');
            _checkTransaction.AppendChild(_command);

            _command = _doc.CreateElement("terminalNumber");
            _command.InnerText = terminalNumber.ToString().PadLeft(7, '0');
            _checkTransaction.AppendChild(_command);

            _command = _doc.CreateElement("source");
            _command.InnerText =source;
            _checkTransaction.AppendChild(_command);

            _command = _doc.CreateElement("checkTrack");
            // checkTrack is always sent as an empty element.
            _command.InnerText = "";
            _checkTransaction.AppendChild(_command);

            _command = _doc.CreateElement("validation");
            _command.InnerText = "Verify";
            _checkTransaction.AppendChild(_command);

            _command = _doc.CreateElement("bankId");
            _command.InnerText = bankID;
            _checkTransaction.AppendChild(_command);

            _command = _doc.CreateElement("branchId");
            _command.InnerText = branchID;
            _checkTransaction.AppendChild(_command);

            _command = _doc.CreateElement("secureDigit");
            _command.InnerText = secureDigit;
            _checkTransaction.AppendChild(_command);

            _command = _doc.CreateElement("checkType");
            _command.InnerText = checkType;
            _checkTransaction.AppendChild(_command);

            _command = _doc.CreateElement("accountNumber");
            // Account numbers shorter than four characters get leading zeros, so "12" becomes
            // "0012"; longer values pass through unchanged.
            _command.InnerText = accountNum.PadLeft(4, '0');
            _checkTransaction.AppendChild(_command);

            _command = _doc.CreateElement("checkNumber");
            _command.InnerText = checkNumber;
            _checkTransaction.AppendChild(_command);

            _command = _doc.CreateElement("paymentDate");
            _command.InnerText = payDate.ToString("yyyy-MM-dd");
            _checkTransaction.AppendChild(_command);

            _command = _doc.CreateElement("transactionCode");
            _command.InnerText = transactionCode;
            _checkTransaction.AppendChild(_command);

            _command = _doc.CreateElement("total");
            // The total element carries the sum of the first payment and every row of
            // PaymentsArray, not just the total argument.
            float fTotal;
            if (PaymentsArray == null)
            {
                fTotal = total;
            }
            else
            {
                fTotal = total;
                // GetUpperBound(0) is the last row index, so the loop visits every row; an array
                // with zero rows has upper bound -1 and adds nothing.
                for (int i = 0; i <= PaymentsArray.GetUpperBound(0); i++)
                {
                    fTotal += Convert.ToSingle(PaymentsArray[i, 1]);
                }
            }
            // The sum is scaled to hundredths and converted with Convert.ToInt32, which rounds to
            // the nearest integer rather than truncating. For example, total 100.50 with rows of
            // 50 and 25.25 gives 175.75 and is written as "17575". Float precision applies to both
            // the sum and the scaling.
            _command.InnerText = Convert.ToInt32(fTotal * 100).ToString();
            _checkTransaction.AppendChild(_command);

            _command = _doc.CreateElement("currency");
            _command.InnerText = "ILS";
            _checkTransaction.AppendChild(_command);

            _command = _doc.CreateElement("creditType");
            _command.InnerText = creditType;
            _checkTransaction.AppendChild(_command);

            _command = _doc.CreateElement("numberOfPayments");
            if (PaymentsArray != null)
            {
                // The count is the number of rows plus one for the first payment: two rows give
                // upper bound 1, and 1 + 2 = 3. A zero-row array gives -1 + 2 = 1, the same as
                // null.
                _command.InnerText = Convert.ToString(PaymentsArray.GetUpperBound(0) + 2);
            }
            else
            {
                _command.InnerText = "1";
            }
            _checkTransaction.AppendChild(_command);

            _command = _doc.CreateElement("firstPayment");
            // firstPayment uses only the total argument, so with the example above it is "10050",
            // while the total element holds "17575".
            _command.InnerText = Convert.ToInt32(total * 100).ToString();
            _checkTransaction.AppendChild(_command);

            _command = _doc.CreateElement("id1");
            // ID1 is always padded to nine characters, so an empty ID1 becomes "000000000".
            _command.InnerText = ID1.PadLeft(9, '0');
            _checkTransaction.AppendChild(_command);

            _command = _doc.CreateElement("id2");
            // ID2 and ID3 are padded only when non-empty, so an absent secondary ID is sent as an
            // empty element instead of nine zeros.
            if (ID2.Length > 0) ID2 = ID2.PadLeft(9, '0');
            _command.InnerText = ID2;
            _checkTransaction.AppendChild(_command);

            _command = _doc.CreateElement("id3");
            if (ID3.Length > 0) ID3 = ID3.PadLeft(9, '0');
            _command.InnerText = ID3;
            _checkTransaction.AppendChild(_command);

            _command = _doc.CreateElement("DOB1");
            _command.InnerText = DOB1;
            _checkTransaction.AppendChild(_command);

            _command = _doc.CreateElement("DOB2");
            _command.InnerText = DOB2;
            _checkTransaction.AppendChild(_command);

            _command = _doc.CreateElement("DOB3");
            _command.InnerText = DOB3;
            _checkTransaction.AppendChild(_command);

            _command = _doc.CreateElement("phoneNumber1");
            _command.InnerText = phoneNum1;
            _checkTransaction.AppendChild(_command);

            _command = _doc.CreateElement("phoneNumber2");
            _command.InnerText = phoneNum2;
            _checkTransaction.AppendChild(_command);

            _command = _doc.CreateElement("zipcode");
            _command.InnerText = zipCode;
            _checkTransaction.AppendChild(_command);

            _command = _doc.CreateElement("user");
            _command.InnerText = userData;
            _checkTransaction.AppendChild(_command);

            _command = _doc.CreateElement("refno");
            _command.InnerText = refNo;
            _checkTransaction.AppendChild(_command);

            // The payments container is built first and attached only if it received children.
            XmlElement _payments = _doc.CreateElement("payments");
            if (PaymentsArray != null)
            {
                XmlElement _payment;
                XmlElement _subCommand;
                for (int i = 0; i <= PaymentsArray.GetUpperBound(0); i++)
                {
                    _payment = _doc.CreateElement("payment");

                    _subCommand = _doc.CreateElement("paymentNumber");
                    // Payment numbers start at 2 because number 1 is the firstPayment carried by
                    // the parent element; rows 0 and 1 become payments 2 and 3.
                    _subCommand.InnerText = Convert.ToString(i + 2);
                    _payment.AppendChild(_subCommand);

                    _subCommand = _doc.CreateElement("checkNumber");
                    _subCommand.InnerText = PaymentsArray[i, 0];
                    _payment.AppendChild(_subCommand);

                    _subCommand = _doc.CreateElement("total");
                    // Each row's amount is scaled to hundredths with the same rounding as the
                    // overall total, so "25.25" becomes "2525".
                    _subCommand.InnerText = Convert.ToInt32(Convert.ToSingle(PaymentsArray[i, 1]) * 100).ToString();
                    _payment.AppendChild(_subCommand);

                    _subCommand = _doc.CreateElement("paymentDate");
                    // The row date is parsed with Convert.ToDateTime under the current culture,
                    // then reformatted to year-month-day; an unparseable value throws and no
                    // document is returned.
                    _subCommand.InnerText = Convert.ToDateTime(PaymentsArray[i, 2]).ToString("yyyy-MM-dd");
                    _payment.AppendChild(_subCommand);

                    _subCommand = _doc.CreateElement("checkTrack");
                    _subCommand.InnerText = "";
                    _payment.AppendChild(_subCommand);

                    _payments.AppendChild(_payment);
                }
            }
            // With a null or zero-row PaymentsArray the payments element is omitted entirely.
            if (_payments.ChildNodes.Count > 0) _checkTransaction.AppendChild(_payments);

            _request.AppendChild(_checkTransaction);

            _ashrait.AppendChild(_request);

            _doc.AppendChild(_ashrait);
            return _doc;
        }

        /// <summary>
        /// Unlike the check request, this places the user element in the request header, and the
        /// operation element holds source, merchant, terminal and the reference of the transaction
        /// being cancelled.
        /// </summary>
        public XmlDocument CancelCheckTransaction(string sourceIP, string reqID, string userData, int merchantNum, int terminalNumber
            , string cancelRefno, string source)
        {
            XmlDocument _doc = new XmlDocument();
            XmlElement _ashrait = _doc.CreateElement("ashrait");
            XmlElement _request = _doc.CreateElement("request");
            XmlElement _cancelCheckTransaction = _doc.CreateElement("cancelCheckTransaction");

            XmlElement _command = _doc.CreateElement("command");
            _command.InnerText = "cancelCheckTransaction";
            _request.AppendChild(_command);

            _command = _doc.CreateElement("requestId");
            _command.InnerText = reqID;
            _request.AppendChild(_command);

            _command = _doc.CreateElement("dateTime");
            _command.InnerText = System.DateTime.Now.ToString("yyyy-MM-dd HH:mm");
            _request.AppendChild(_command);

            _command = _doc.CreateElement("version");
            _command.InnerText = "1000";
            _request.AppendChild(_command);

            _command = _doc.CreateElement("language");
            _command.InnerText = "HEB";
            _request.AppendChild(_command);

            _command = _doc.CreateElement("user");
            _command.InnerText = userData;
            _request.AppendChild(_command);

            _command = _doc.CreateElement("fromIP");
            _command.InnerText = sourceIP;
            _request.AppendChild(_command);

            _command = _doc.CreateElement("source");
            _command.InnerText = source;
            _cancelCheckTransaction.AppendChild(_command);

            _command = _doc.CreateElement("merchantNumber");
            _command.InnerText = merchantNum.ToString().PadLeft(7, '0');
            _cancelCheckTransaction.AppendChild(_command);

            _command = _doc.CreateElement("terminalNumber");
            _command.InnerText = terminalNumber.ToString().PadLeft(7, '0');
            _cancelCheckTransaction.AppendChild(_command);

            _command = _doc.CreateElement("cancelRefno");
            _command.InnerText = cancelRefno;
            _cancelCheckTransaction.AppendChild(_command);

            // An empty payments element is always appended; no payment rows are written for a
            // cancellation.
            _command = _doc.CreateElement("payments");
            _cancelCheckTransaction.AppendChild(_command);

            _request.AppendChild(_cancelCheckTransaction);

            _ashrait.AppendChild(_request);

            _doc.AppendChild(_ashrait);
            return _doc;
        }

        /// <summary>
        /// Builds the smallest of the three requests: the common header plus source, merchant and
        /// terminal.
        /// </summary>
        public XmlDocument LoadCheckParams(string sourceIP, int merchantNum, int terminalNumber, string source)
        {
            XmlDocument _doc = new XmlDocument();
            XmlElement _ashrait = _doc.CreateElement("ashrait");
            XmlElement _request = _doc.CreateElement("request");
            XmlElement _loadCheckParams = _doc.CreateElement("loadCheckParams");

            // Command
            XmlElement _command = _doc.CreateElement("command");
            _command.InnerText = "loadCheckParams";
            _request.AppendChild(_command);
            XmlElement _requestid = _doc.CreateElement("requestId");
            // No request identifier is accepted here, so requestId is always sent empty.
            _requestid.InnerText = "";
            _request.AppendChild(_requestid);
            XmlElement _datetime = _doc.CreateElement("dateTime");
            _datetime.InnerText = System.DateTime.Now.ToString("yyyy-MM-dd HH:mm");
            _request.AppendChild(_datetime);
            XmlElement _version = _doc.CreateElement("version");
            _version.InnerText = "1000";
            _request.AppendChild(_version);
            XmlElement _language = _doc.CreateElement("language");
            _language.InnerText = "HEB";
            _request.AppendChild(_language);
            XmlElement _fromID = _doc.CreateElement("fromIP");
            _fromID.InnerText = sourceIP;
            _request.AppendChild(_fromID);

            _command = _doc.CreateElement("source");
            _command.InnerText = source;
            _loadCheckParams.AppendChild(_command);

            // Transaction Data
            XmlElement _maNum = _doc.CreateElement("merchantNumber");
            _maNum.InnerText = merchantNum.ToString().PadLeft(7, '0');
            _loadCheckParams.AppendChild(_maNum);
            XmlElement _termNum = _doc.CreateElement("terminalNumber");
            _termNum.InnerText = terminalNumber.ToString().PadLeft(7, '0');
            _loadCheckParams.AppendChild(_termNum);

            _request.AppendChild(_loadCheckParams);

            _ashrait.AppendChild(_request);

            _doc.AppendChild(_ashrait);
            return _doc;
        }

        /// <summary>
        /// Results are returned through ref parameters, in the order result, message, refno and
        /// checkResult. If any tag is missing, nodeList[0] is null and the outer catch ends the
        /// method, so the parameters assigned before that point keep their new values and the rest
        /// keep the caller's values.
        /// </summary>
        public void GetResponseData(XmlDocument xmlDoc, ref string result, ref string message, ref string refno, ref string checkResult)
        {
            try
            {
                System.Xml.XmlNodeList nodeList;

                nodeList = xmlDoc.GetElementsByTagName("result");
                result = nodeList[0].InnerText;
                nodeList = xmlDoc.GetElementsByTagName("message");
                message = nodeList[0].InnerText;
                nodeList = xmlDoc.GetElementsByTagName("refno");
                refno = nodeList[0].InnerText;
                nodeList = xmlDoc.GetElementsByTagName("checkResult");
                checkResult = nodeList[0].InnerText;

                nodeList = xmlDoc.GetElementsByTagName("userMessage");
                string fullMessage;
                // The userMessage text is reversed character by character before it is combined
                // with the additionalInfo text.
                char[] charArray = nodeList[0].InnerText.ToCharArray();
                Array.Reverse(charArray);
                fullMessage = new string(charArray);

                nodeList = xmlDoc.GetElementsByTagName("additionalInfo");
                fullMessage = fullMessage + "\n" + nodeList[0].InnerText;
                // The reversed userMessage is used only when the response message is empty;
                // otherwise additionalInfo alone is appended after a blank line, and the reversed
                // text is discarded.
                if (message.Length == 0)
                {
                    message = fullMessage;
                }
                else
                {
                    message = message + "\n\n" + nodeList[0].InnerText;
                }

                try
                {
                    // The save location depends on clsCommonLib.GetCheckWS(): false saves under
                    // the app domain's DataDirectory value, and true saves under the user's
                    // application-data folder. The file name includes clsCommonLib.GetSID(), so a
                    // later response with the same value replaces the earlier file.
                    if (!clsCommonLib.GetCheckWS())
                    {
                        xmlDoc.Save(System.AppDomain.CurrentDomain.GetData("DataDirectory") + @"\CHK_XmlRepsonse" + clsCommonLib.GetSID().ToString() + ".xml");
                    }
                    else
                    {
                        xmlDoc.Save(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\CHK_XmlRepsonse" + clsCommonLib.GetSID().ToString() + ".xml");
                    }
                }
                catch { }
            }
            catch (Exception)
            {
            }
        }
    }
}
