namespace TelraLio.ICheckWS {
    using System.Diagnostics;
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System;
    
    
    /// <summary>
    /// Proxy of the cheque-guarantee web service, with the calls clsCheckWSActivity makes.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="clsICheckWSSoap", Namespace="http://telralio.com/")]
    public class clsICheckWS : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        public clsICheckWS() {
            this.Url = global::TelraLio.Properties.Settings.Default.TelraLio_ICheckWS_clsICheckWS;
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://telralio.com/EchoTest", RequestNamespace="http://telralio.com/", ResponseNamespace="http://telralio.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool EchoTest(string MerchantNumber, string TerminalNumber, string Password, out int Validation_Result_Code, out string Validation_Result_Message) {
            object[] results = this.Invoke("EchoTest", new object[] {
                        MerchantNumber, TerminalNumber, Password});
            Validation_Result_Code = ((int)(results[1]));
            Validation_Result_Message = ((string)(results[2]));
            return ((bool)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://telralio.com/CommitCheckTransaction", RequestNamespace="http://telralio.com/", ResponseNamespace="http://telralio.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool CommitCheckTransaction(int TransactionsSource, string MerchantNumber, string TerminalNumber, string Password, string ReqID, string TransactionCode, string BankNumber, string BranchNumber, string AccountNumber, string CheckType, string SecureDigit, string CheckNumber, float CheckSum, System.DateTime CheckDate, string CreditType, string ID1, string ID2, string ID3, string DOB1, string DOB2, string DOB3, string Phone1, string Phone2, string Phone3, string ZipCode, string RefNumber, int SID, int ServerID, string ExtraData, string[][] Payments, out int Validation_Result_Code, out string Validation_Result_Message) {
            object[] results = this.Invoke("CommitCheckTransaction", new object[] {
                        TransactionsSource, MerchantNumber, TerminalNumber, Password, ReqID, TransactionCode,
                        BankNumber, BranchNumber, AccountNumber, CheckType, SecureDigit, CheckNumber, CheckSum, CheckDate,
                        CreditType, ID1, ID2, ID3, DOB1, DOB2, DOB3, Phone1, Phone2, Phone3, ZipCode, RefNumber,
                        SID, ServerID, ExtraData, Payments});
            Validation_Result_Code = ((int)(results[1]));
            Validation_Result_Message = ((string)(results[2]));
            return ((bool)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://telralio.com/CancelCheckTransaction", RequestNamespace="http://telralio.com/", ResponseNamespace="http://telralio.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool CancelCheckTransaction(string MerchantNumber, string TerminalNumber, string Password, int SourceID, int CancelType, string RefNumber, out int Validation_Result_Code, out string Validation_Result_Message) {
            object[] results = this.Invoke("CancelCheckTransaction", new object[] {
                        MerchantNumber, TerminalNumber, Password, SourceID, CancelType, RefNumber});
            Validation_Result_Code = ((int)(results[1]));
            Validation_Result_Message = ((string)(results[2]));
            return ((bool)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://telralio.com/GetReportData", RequestNamespace="http://telralio.com/", ResponseNamespace="http://telralio.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool GetReportData(int TransactionsSource, string MerchantNumber, string TerminalNumber, string Password, string From_TransactionDate_DDmmYYHHMMSS, string To_TransactionDate_DDmmYYHHMMSS, string From_TransactionSum, string To_TransactionSum, string HolderID, string AccountNumber, out int Validation_Result_Code, out string Validation_Result_Message, out System.Data.DataSet ReportData) {
            object[] results = this.Invoke("GetReportData", new object[] {
                        TransactionsSource, MerchantNumber, TerminalNumber, Password, From_TransactionDate_DDmmYYHHMMSS,
                        To_TransactionDate_DDmmYYHHMMSS, From_TransactionSum, To_TransactionSum, HolderID, AccountNumber});
            Validation_Result_Code = ((int)(results[1]));
            Validation_Result_Message = ((string)(results[2]));
            ReportData = ((System.Data.DataSet)(results[3]));
            return ((bool)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://telralio.com/GetCheckParameters", RequestNamespace="http://telralio.com/", ResponseNamespace="http://telralio.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool GetCheckParameters(string MerchantNumber, string TerminalNumber, string Password, out int Validation_Result_Code, out string Validation_Result_Message, out System.Data.DataSet CheckParameters) {
            object[] results = this.Invoke("GetCheckParameters", new object[] {
                        MerchantNumber, TerminalNumber, Password});
            Validation_Result_Code = ((int)(results[1]));
            Validation_Result_Message = ((string)(results[2]));
            CheckParameters = ((System.Data.DataSet)(results[3]));
            return ((bool)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://telralio.com/GetCheckTransaction", RequestNamespace="http://telralio.com/", ResponseNamespace="http://telralio.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool GetCheckTransaction(string MerchantNumber, string TerminalNumber, string Password, int TransID, out int Validation_Result_Code, out string Validation_Result_Message, out System.Data.DataSet Transaction, out System.Data.DataSet Payments) {
            object[] results = this.Invoke("GetCheckTransaction", new object[] {
                        MerchantNumber, TerminalNumber, Password, TransID});
            Validation_Result_Code = ((int)(results[1]));
            Validation_Result_Message = ((string)(results[2]));
            Transaction = ((System.Data.DataSet)(results[3]));
            Payments = ((System.Data.DataSet)(results[4]));
            return ((bool)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://telralio.com/GetLastCheckID", RequestNamespace="http://telralio.com/", ResponseNamespace="http://telralio.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int GetLastCheckID(string MerchantNumber, string TerminalNumber, string Password, out int Validation_Result_Code, out string Validation_Result_Message) {
            object[] results = this.Invoke("GetLastCheckID", new object[] {
                        MerchantNumber, TerminalNumber, Password});
            Validation_Result_Code = ((int)(results[1]));
            Validation_Result_Message = ((string)(results[2]));
            return ((int)(results[0]));
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class CancelCheckTransactionCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal CancelCheckTransactionCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class CommitCheckTransactionCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal CommitCheckTransactionCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class EchoTestCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal EchoTestCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class GetCheckParametersCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal GetCheckParametersCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class GetCheckTransactionCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal GetCheckTransactionCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class GetLastCheckIDCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal GetLastCheckIDCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class GetReportDataCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal GetReportDataCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
    }
}
