namespace TelraLio.il.co.telralio.pci {
    using System.Diagnostics;
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System;
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="clsTelraLioWSSoap", Namespace="http://telralio.com/")]
    public class clsTelraLioWS : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private System.Threading.SendOrPostCallback CommitFullTransactionOperationCompleted;
        
        private System.Threading.SendOrPostCallback CommitFullTransactionWIntOtOperationCompleted;
        
        private System.Threading.SendOrPostCallback CommitSimpleTransactionOperationCompleted;
        
        private System.Threading.SendOrPostCallback CommitSimplePaymentsTransactionOperationCompleted;
        
        private System.Threading.SendOrPostCallback ValidateCardOperationCompleted;
        
        private System.Threading.SendOrPostCallback ApplyPostTransactionDataOperationCompleted;
        
        private System.Threading.SendOrPostCallback SendEmailPostTransactionOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetReportDataOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetCustomReportDataOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetTerminalSettingsOperationCompleted;
        
        private System.Threading.SendOrPostCallback EchoTestOperationCompleted;
        
        private bool useDefaultCredentialsSetExplicitly;
        
        public clsTelraLioWS() {
            this.Url = global::TelraLio.Properties.Settings.Default.TelraLio_il_co_telralio_www_clsTelraLioWS;
            if ((this.IsLocalFileSystemWebService(this.Url) == true)) {
                this.UseDefaultCredentials = true;
                this.useDefaultCredentialsSetExplicitly = false;
            }
            else {
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }
        
        public new string Url {
            get {
                return base.Url;
            }
            set {
                if ((((this.IsLocalFileSystemWebService(base.Url) == true) 
                            && (this.useDefaultCredentialsSetExplicitly == false)) 
                            && (this.IsLocalFileSystemWebService(value) == false))) {
                    base.UseDefaultCredentials = false;
                }
                base.Url = value;
            }
        }
        
        public new bool UseDefaultCredentials {
            get {
                return base.UseDefaultCredentials;
            }
            set {
                base.UseDefaultCredentials = value;
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }
        
        public event CommitFullTransactionCompletedEventHandler CommitFullTransactionCompleted;
        
        public event CommitFullTransactionWIntOtCompletedEventHandler CommitFullTransactionWIntOtCompleted;
        
        public event CommitSimpleTransactionCompletedEventHandler CommitSimpleTransactionCompleted;
        
        public event CommitSimplePaymentsTransactionCompletedEventHandler CommitSimplePaymentsTransactionCompleted;
        
        public event ValidateCardCompletedEventHandler ValidateCardCompleted;
        
        public event ApplyPostTransactionDataCompletedEventHandler ApplyPostTransactionDataCompleted;
        
        public event SendEmailPostTransactionCompletedEventHandler SendEmailPostTransactionCompleted;
        
        public event GetReportDataCompletedEventHandler GetReportDataCompleted;
        
        public event GetCustomReportDataCompletedEventHandler GetCustomReportDataCompleted;
        
        public event GetTerminalSettingsCompletedEventHandler GetTerminalSettingsCompleted;
        
        public event EchoTestCompletedEventHandler EchoTestCompleted;
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://telralio.com/CommitFullTransaction", RequestNamespace="http://telralio.com/", ResponseNamespace="http://telralio.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool CommitFullTransaction(string TerminalNumber, string Password, string Track2, ref string CardNumber, ref string ExpDate_MMYY, float TransactionSum, int NumOfPayments, float FirstPaymentSum, float OtherPaymentsSum, bool IsRefund, int CurrencyType, int CreditType, int J, bool IsPointsTransaction, float PointsSum, string PhoneNumber, string HolderID, string CVV, bool IsCustomerPresent, string ExtraData, string CustomerName, string CustomerAddress, string CreditClubID, ref string AuthNum, out int Validation_Result_Code, out string Validation_Result_Message, out string CardName, out string CardIssuerCode, out string CardFinancerCode, out string CardBrandCode, out int ReferenceNumber, out string VoucherNumber, out string ApprovalType) {
            object[] results = this.Invoke("CommitFullTransaction", new object[] {
                        TerminalNumber,
                        Password,
                        Track2,
                        CardNumber,
                        ExpDate_MMYY,
                        TransactionSum,
                        NumOfPayments,
                        FirstPaymentSum,
                        OtherPaymentsSum,
                        IsRefund,
                        CurrencyType,
                        CreditType,
                        J,
                        IsPointsTransaction,
                        PointsSum,
                        PhoneNumber,
                        HolderID,
                        CVV,
                        IsCustomerPresent,
                        ExtraData,
                        CustomerName,
                        CustomerAddress,
                        CreditClubID,
                        AuthNum});
            CardNumber = ((string)(results[1]));
            ExpDate_MMYY = ((string)(results[2]));
            AuthNum = ((string)(results[3]));
            Validation_Result_Code = ((int)(results[4]));
            Validation_Result_Message = ((string)(results[5]));
            CardName = ((string)(results[6]));
            CardIssuerCode = ((string)(results[7]));
            CardFinancerCode = ((string)(results[8]));
            CardBrandCode = ((string)(results[9]));
            ReferenceNumber = ((int)(results[10]));
            VoucherNumber = ((string)(results[11]));
            ApprovalType = ((string)(results[12]));
            return ((bool)(results[0]));
        }
        
        public void CommitFullTransactionAsync(string TerminalNumber, string Password, string Track2, string CardNumber, string ExpDate_MMYY, float TransactionSum, int NumOfPayments, float FirstPaymentSum, float OtherPaymentsSum, bool IsRefund, int CurrencyType, int CreditType, int J, bool IsPointsTransaction, float PointsSum, string PhoneNumber, string HolderID, string CVV, bool IsCustomerPresent, string ExtraData, string CustomerName, string CustomerAddress, string CreditClubID, string AuthNum) {
            this.CommitFullTransactionAsync(TerminalNumber, Password, Track2, CardNumber, ExpDate_MMYY, TransactionSum, NumOfPayments, FirstPaymentSum, OtherPaymentsSum, IsRefund, CurrencyType, CreditType, J, IsPointsTransaction, PointsSum, PhoneNumber, HolderID, CVV, IsCustomerPresent, ExtraData, CustomerName, CustomerAddress, CreditClubID, AuthNum, null);
        }
        
        public void CommitFullTransactionAsync(string TerminalNumber, string Password, string Track2, string CardNumber, string ExpDate_MMYY, float TransactionSum, int NumOfPayments, float FirstPaymentSum, float OtherPaymentsSum, bool IsRefund, int CurrencyType, int CreditType, int J, bool IsPointsTransaction, float PointsSum, string PhoneNumber, string HolderID, string CVV, bool IsCustomerPresent, string ExtraData, string CustomerName, string CustomerAddress, string CreditClubID, string AuthNum, object userState) {
            if ((this.CommitFullTransactionOperationCompleted == null)) {
                this.CommitFullTransactionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCommitFullTransactionOperationCompleted);
            }
            this.InvokeAsync("CommitFullTransaction", new object[] {
                        TerminalNumber,
                        Password,
                        Track2,
                        CardNumber,
                        ExpDate_MMYY,
                        TransactionSum,
                        NumOfPayments,
                        FirstPaymentSum,
                        OtherPaymentsSum,
                        IsRefund,
                        CurrencyType,
                        CreditType,
                        J,
                        IsPointsTransaction,
                        PointsSum,
                        PhoneNumber,
                        HolderID,
                        CVV,
                        IsCustomerPresent,
                        ExtraData,
                        CustomerName,
                        CustomerAddress,
                        CreditClubID,
                        AuthNum}, this.CommitFullTransactionOperationCompleted, userState);
        }
        
        private void OnCommitFullTransactionOperationCompleted(object arg) {
            if ((this.CommitFullTransactionCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.CommitFullTransactionCompleted(this, new CommitFullTransactionCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://telralio.com/CommitFullTransactionWIntOt", RequestNamespace="http://telralio.com/", ResponseNamespace="http://telralio.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool CommitFullTransactionWIntOt(string TerminalNumber, string Password, string Track2, ref string CardNumber, ref string ExpDate_MMYY, float TransactionSum, int NumOfPayments, float FirstPaymentSum, float OtherPaymentsSum, bool IsRefund, int CurrencyType, int CreditType, int J, bool IsPointsTransaction, float PointsSum, string PhoneNumber, string HolderID, string CVV, bool IsCustomerPresent, string ExtraData, string CustomerName, string CustomerAddress, string CreditClubID, ref string AuthNum, out int Validation_Result_Code, out string Validation_Result_Message, out string CardName, out string CardIssuerCode, out string CardFinancerCode, out string CardBrandCode, out int ReferenceNumber, out string VoucherNumber, out string ApprovalType, out string Int_Ot) {
            object[] results = this.Invoke("CommitFullTransactionWIntOt", new object[] {
                        TerminalNumber,
                        Password,
                        Track2,
                        CardNumber,
                        ExpDate_MMYY,
                        TransactionSum,
                        NumOfPayments,
                        FirstPaymentSum,
                        OtherPaymentsSum,
                        IsRefund,
                        CurrencyType,
                        CreditType,
                        J,
                        IsPointsTransaction,
                        PointsSum,
                        PhoneNumber,
                        HolderID,
                        CVV,
                        IsCustomerPresent,
                        ExtraData,
                        CustomerName,
                        CustomerAddress,
                        CreditClubID,
                        AuthNum});
            CardNumber = ((string)(results[1]));
            ExpDate_MMYY = ((string)(results[2]));
            AuthNum = ((string)(results[3]));
            Validation_Result_Code = ((int)(results[4]));
            Validation_Result_Message = ((string)(results[5]));
            CardName = ((string)(results[6]));
            CardIssuerCode = ((string)(results[7]));
            CardFinancerCode = ((string)(results[8]));
            CardBrandCode = ((string)(results[9]));
            ReferenceNumber = ((int)(results[10]));
            VoucherNumber = ((string)(results[11]));
            ApprovalType = ((string)(results[12]));
            Int_Ot = ((string)(results[13]));
            return ((bool)(results[0]));
        }
        
        public void CommitFullTransactionWIntOtAsync(string TerminalNumber, string Password, string Track2, string CardNumber, string ExpDate_MMYY, float TransactionSum, int NumOfPayments, float FirstPaymentSum, float OtherPaymentsSum, bool IsRefund, int CurrencyType, int CreditType, int J, bool IsPointsTransaction, float PointsSum, string PhoneNumber, string HolderID, string CVV, bool IsCustomerPresent, string ExtraData, string CustomerName, string CustomerAddress, string CreditClubID, string AuthNum) {
            this.CommitFullTransactionWIntOtAsync(TerminalNumber, Password, Track2, CardNumber, ExpDate_MMYY, TransactionSum, NumOfPayments, FirstPaymentSum, OtherPaymentsSum, IsRefund, CurrencyType, CreditType, J, IsPointsTransaction, PointsSum, PhoneNumber, HolderID, CVV, IsCustomerPresent, ExtraData, CustomerName, CustomerAddress, CreditClubID, AuthNum, null);
        }
        
        public void CommitFullTransactionWIntOtAsync(string TerminalNumber, string Password, string Track2, string CardNumber, string ExpDate_MMYY, float TransactionSum, int NumOfPayments, float FirstPaymentSum, float OtherPaymentsSum, bool IsRefund, int CurrencyType, int CreditType, int J, bool IsPointsTransaction, float PointsSum, string PhoneNumber, string HolderID, string CVV, bool IsCustomerPresent, string ExtraData, string CustomerName, string CustomerAddress, string CreditClubID, string AuthNum, object userState) {
            if ((this.CommitFullTransactionWIntOtOperationCompleted == null)) {
                this.CommitFullTransactionWIntOtOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCommitFullTransactionWIntOtOperationCompleted);
            }
            this.InvokeAsync("CommitFullTransactionWIntOt", new object[] {
                        TerminalNumber,
                        Password,
                        Track2,
                        CardNumber,
                        ExpDate_MMYY,
                        TransactionSum,
                        NumOfPayments,
                        FirstPaymentSum,
                        OtherPaymentsSum,
                        IsRefund,
                        CurrencyType,
                        CreditType,
                        J,
                        IsPointsTransaction,
                        PointsSum,
                        PhoneNumber,
                        HolderID,
                        CVV,
                        IsCustomerPresent,
                        ExtraData,
                        CustomerName,
                        CustomerAddress,
                        CreditClubID,
                        AuthNum}, this.CommitFullTransactionWIntOtOperationCompleted, userState);
        }
        
        private void OnCommitFullTransactionWIntOtOperationCompleted(object arg) {
            if ((this.CommitFullTransactionWIntOtCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.CommitFullTransactionWIntOtCompleted(this, new CommitFullTransactionWIntOtCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://telralio.com/CommitSimpleTransaction", RequestNamespace="http://telralio.com/", ResponseNamespace="http://telralio.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool CommitSimpleTransaction(string TerminalNumber, string Password, string Track2, ref string CardNumber, ref string ExpDate_MMYY, float TransactionSum, string HolderID, string CVV, bool IsCustomerPresent, ref string AuthNum, out int Validation_Result_Code, out string Validation_Result_Message, out string CardName, out string CardIssuerCode, out string CardFinancerCode, out string CardBrandCode, out int ReferenceNumber, out string VoucherNumber, out string ApprovalType) {
            object[] results = this.Invoke("CommitSimpleTransaction", new object[] {
                        TerminalNumber,
                        Password,
                        Track2,
                        CardNumber,
                        ExpDate_MMYY,
                        TransactionSum,
                        HolderID,
                        CVV,
                        IsCustomerPresent,
                        AuthNum});
            CardNumber = ((string)(results[1]));
            ExpDate_MMYY = ((string)(results[2]));
            AuthNum = ((string)(results[3]));
            Validation_Result_Code = ((int)(results[4]));
            Validation_Result_Message = ((string)(results[5]));
            CardName = ((string)(results[6]));
            CardIssuerCode = ((string)(results[7]));
            CardFinancerCode = ((string)(results[8]));
            CardBrandCode = ((string)(results[9]));
            ReferenceNumber = ((int)(results[10]));
            VoucherNumber = ((string)(results[11]));
            ApprovalType = ((string)(results[12]));
            return ((bool)(results[0]));
        }
        
        public void CommitSimpleTransactionAsync(string TerminalNumber, string Password, string Track2, string CardNumber, string ExpDate_MMYY, float TransactionSum, string HolderID, string CVV, bool IsCustomerPresent, string AuthNum) {
            this.CommitSimpleTransactionAsync(TerminalNumber, Password, Track2, CardNumber, ExpDate_MMYY, TransactionSum, HolderID, CVV, IsCustomerPresent, AuthNum, null);
        }
        
        public void CommitSimpleTransactionAsync(string TerminalNumber, string Password, string Track2, string CardNumber, string ExpDate_MMYY, float TransactionSum, string HolderID, string CVV, bool IsCustomerPresent, string AuthNum, object userState) {
            if ((this.CommitSimpleTransactionOperationCompleted == null)) {
                this.CommitSimpleTransactionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCommitSimpleTransactionOperationCompleted);
            }
            this.InvokeAsync("CommitSimpleTransaction", new object[] {
                        TerminalNumber,
                        Password,
                        Track2,
                        CardNumber,
                        ExpDate_MMYY,
                        TransactionSum,
                        HolderID,
                        CVV,
                        IsCustomerPresent,
                        AuthNum}, this.CommitSimpleTransactionOperationCompleted, userState);
        }
        
        private void OnCommitSimpleTransactionOperationCompleted(object arg) {
            if ((this.CommitSimpleTransactionCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.CommitSimpleTransactionCompleted(this, new CommitSimpleTransactionCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://telralio.com/CommitSimplePaymentsTransaction", RequestNamespace="http://telralio.com/", ResponseNamespace="http://telralio.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool CommitSimplePaymentsTransaction(string TerminalNumber, string Password, string Track2, ref string CardNumber, ref string ExpDate_MMYY, float TransactionSum, int NumOfPayments, float FirstPaymentSum, float OtherPaymentsSum, string HolderID, string CVV, bool IsCustomerPresent, ref string AuthNum, out int Validation_Result_Code, out string Validation_Result_Message, out string CardName, out string CardIssuerCode, out string CardFinancerCode, out string CardBrandCode, out int ReferenceNumber, out string VoucherNumber, out string ApprovalType) {
            object[] results = this.Invoke("CommitSimplePaymentsTransaction", new object[] {
                        TerminalNumber,
                        Password,
                        Track2,
                        CardNumber,
                        ExpDate_MMYY,
                        TransactionSum,
                        NumOfPayments,
                        FirstPaymentSum,
                        OtherPaymentsSum,
                        HolderID,
                        CVV,
                        IsCustomerPresent,
                        AuthNum});
            CardNumber = ((string)(results[1]));
            ExpDate_MMYY = ((string)(results[2]));
            AuthNum = ((string)(results[3]));
            Validation_Result_Code = ((int)(results[4]));
            Validation_Result_Message = ((string)(results[5]));
            CardName = ((string)(results[6]));
            CardIssuerCode = ((string)(results[7]));
            CardFinancerCode = ((string)(results[8]));
            CardBrandCode = ((string)(results[9]));
            ReferenceNumber = ((int)(results[10]));
            VoucherNumber = ((string)(results[11]));
            ApprovalType = ((string)(results[12]));
            return ((bool)(results[0]));
        }
        
        public void CommitSimplePaymentsTransactionAsync(string TerminalNumber, string Password, string Track2, string CardNumber, string ExpDate_MMYY, float TransactionSum, int NumOfPayments, float FirstPaymentSum, float OtherPaymentsSum, string HolderID, string CVV, bool IsCustomerPresent, string AuthNum) {
            this.CommitSimplePaymentsTransactionAsync(TerminalNumber, Password, Track2, CardNumber, ExpDate_MMYY, TransactionSum, NumOfPayments, FirstPaymentSum, OtherPaymentsSum, HolderID, CVV, IsCustomerPresent, AuthNum, null);
        }
        
        public void CommitSimplePaymentsTransactionAsync(string TerminalNumber, string Password, string Track2, string CardNumber, string ExpDate_MMYY, float TransactionSum, int NumOfPayments, float FirstPaymentSum, float OtherPaymentsSum, string HolderID, string CVV, bool IsCustomerPresent, string AuthNum, object userState) {
            if ((this.CommitSimplePaymentsTransactionOperationCompleted == null)) {
                this.CommitSimplePaymentsTransactionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCommitSimplePaymentsTransactionOperationCompleted);
            }
            this.InvokeAsync("CommitSimplePaymentsTransaction", new object[] {
                        TerminalNumber,
                        Password,
                        Track2,
                        CardNumber,
                        ExpDate_MMYY,
                        TransactionSum,
                        NumOfPayments,
                        FirstPaymentSum,
                        OtherPaymentsSum,
                        HolderID,
                        CVV,
                        IsCustomerPresent,
                        AuthNum}, this.CommitSimplePaymentsTransactionOperationCompleted, userState);
        }
        
        private void OnCommitSimplePaymentsTransactionOperationCompleted(object arg) {
            if ((this.CommitSimplePaymentsTransactionCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.CommitSimplePaymentsTransactionCompleted(this, new CommitSimplePaymentsTransactionCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://telralio.com/ValidateCard", RequestNamespace="http://telralio.com/", ResponseNamespace="http://telralio.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool ValidateCard(string TerminalNumber, string Password, string Track2, ref string CardNumber, ref string ExpDate_MMYY, out int Validation_Result_Code, out string Validation_Result_Message, out string CardName) {
            object[] results = this.Invoke("ValidateCard", new object[] {
                        TerminalNumber,
                        Password,
                        Track2,
                        CardNumber,
                        ExpDate_MMYY});
            CardNumber = ((string)(results[1]));
            ExpDate_MMYY = ((string)(results[2]));
            Validation_Result_Code = ((int)(results[3]));
            Validation_Result_Message = ((string)(results[4]));
            CardName = ((string)(results[5]));
            return ((bool)(results[0]));
        }
        
        public void ValidateCardAsync(string TerminalNumber, string Password, string Track2, string CardNumber, string ExpDate_MMYY) {
            this.ValidateCardAsync(TerminalNumber, Password, Track2, CardNumber, ExpDate_MMYY, null);
        }
        
        public void ValidateCardAsync(string TerminalNumber, string Password, string Track2, string CardNumber, string ExpDate_MMYY, object userState) {
            if ((this.ValidateCardOperationCompleted == null)) {
                this.ValidateCardOperationCompleted = new System.Threading.SendOrPostCallback(this.OnValidateCardOperationCompleted);
            }
            this.InvokeAsync("ValidateCard", new object[] {
                        TerminalNumber,
                        Password,
                        Track2,
                        CardNumber,
                        ExpDate_MMYY}, this.ValidateCardOperationCompleted, userState);
        }
        
        private void OnValidateCardOperationCompleted(object arg) {
            if ((this.ValidateCardCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ValidateCardCompleted(this, new ValidateCardCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://telralio.com/ApplyPostTransactionData", RequestNamespace="http://telralio.com/", ResponseNamespace="http://telralio.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool ApplyPostTransactionData(string TerminalNumber, string Password, int ReferenceNumber, string SignatureData, string LocationData, string ImageData, string AudioSampleData, out int Validation_Result_Code, out string Validation_Result_Message) {
            object[] results = this.Invoke("ApplyPostTransactionData", new object[] {
                        TerminalNumber,
                        Password,
                        ReferenceNumber,
                        SignatureData,
                        LocationData,
                        ImageData,
                        AudioSampleData});
            Validation_Result_Code = ((int)(results[1]));
            Validation_Result_Message = ((string)(results[2]));
            return ((bool)(results[0]));
        }
        
        public void ApplyPostTransactionDataAsync(string TerminalNumber, string Password, int ReferenceNumber, string SignatureData, string LocationData, string ImageData, string AudioSampleData) {
            this.ApplyPostTransactionDataAsync(TerminalNumber, Password, ReferenceNumber, SignatureData, LocationData, ImageData, AudioSampleData, null);
        }
        
        public void ApplyPostTransactionDataAsync(string TerminalNumber, string Password, int ReferenceNumber, string SignatureData, string LocationData, string ImageData, string AudioSampleData, object userState) {
            if ((this.ApplyPostTransactionDataOperationCompleted == null)) {
                this.ApplyPostTransactionDataOperationCompleted = new System.Threading.SendOrPostCallback(this.OnApplyPostTransactionDataOperationCompleted);
            }
            this.InvokeAsync("ApplyPostTransactionData", new object[] {
                        TerminalNumber,
                        Password,
                        ReferenceNumber,
                        SignatureData,
                        LocationData,
                        ImageData,
                        AudioSampleData}, this.ApplyPostTransactionDataOperationCompleted, userState);
        }
        
        private void OnApplyPostTransactionDataOperationCompleted(object arg) {
            if ((this.ApplyPostTransactionDataCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ApplyPostTransactionDataCompleted(this, new ApplyPostTransactionDataCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://telralio.com/SendEmailPostTransaction", RequestNamespace="http://telralio.com/", ResponseNamespace="http://telralio.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool SendEmailPostTransaction(string TerminalNumber, string Password, int ReferenceNumber, bool SendEmailToMerchant, bool SendEmailToCustomer, out int Validation_Result_Code, out string Validation_Result_Message) {
            object[] results = this.Invoke("SendEmailPostTransaction", new object[] {
                        TerminalNumber,
                        Password,
                        ReferenceNumber,
                        SendEmailToMerchant,
                        SendEmailToCustomer});
            Validation_Result_Code = ((int)(results[1]));
            Validation_Result_Message = ((string)(results[2]));
            return ((bool)(results[0]));
        }
        
        public void SendEmailPostTransactionAsync(string TerminalNumber, string Password, int ReferenceNumber, bool SendEmailToMerchant, bool SendEmailToCustomer) {
            this.SendEmailPostTransactionAsync(TerminalNumber, Password, ReferenceNumber, SendEmailToMerchant, SendEmailToCustomer, null);
        }
        
        public void SendEmailPostTransactionAsync(string TerminalNumber, string Password, int ReferenceNumber, bool SendEmailToMerchant, bool SendEmailToCustomer, object userState) {
            if ((this.SendEmailPostTransactionOperationCompleted == null)) {
                this.SendEmailPostTransactionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSendEmailPostTransactionOperationCompleted);
            }
            this.InvokeAsync("SendEmailPostTransaction", new object[] {
                        TerminalNumber,
                        Password,
                        ReferenceNumber,
                        SendEmailToMerchant,
                        SendEmailToCustomer}, this.SendEmailPostTransactionOperationCompleted, userState);
        }
        
        private void OnSendEmailPostTransactionOperationCompleted(object arg) {
            if ((this.SendEmailPostTransactionCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SendEmailPostTransactionCompleted(this, new SendEmailPostTransactionCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://telralio.com/GetReportData", RequestNamespace="http://telralio.com/", ResponseNamespace="http://telralio.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool GetReportData(int TransactionsSource, string TerminalNumber, string Password, string CardNumber_Last4Digits, string From_TransactionDate_DDmmYYHHMMSS, string To_TransactionDate_DDmmYYHHMMSS, string From_TransactionSum, string To_TransactionSum, string HolderID, string ShvaAuthNumber, string InternalReferenceNumber, string CardIssuerCode, string CardFinancerCode, string TransactionType, string NumberOfPayments, bool RefundsOnly, out int Validation_Result_Code, out string Validation_Result_Message, out string XmlDataResponse) {
            object[] results = this.Invoke("GetReportData", new object[] {
                        TransactionsSource,
                        TerminalNumber,
                        Password,
                        CardNumber_Last4Digits,
                        From_TransactionDate_DDmmYYHHMMSS,
                        To_TransactionDate_DDmmYYHHMMSS,
                        From_TransactionSum,
                        To_TransactionSum,
                        HolderID,
                        ShvaAuthNumber,
                        InternalReferenceNumber,
                        CardIssuerCode,
                        CardFinancerCode,
                        TransactionType,
                        NumberOfPayments,
                        RefundsOnly});
            Validation_Result_Code = ((int)(results[1]));
            Validation_Result_Message = ((string)(results[2]));
            XmlDataResponse = ((string)(results[3]));
            return ((bool)(results[0]));
        }
        
        public void GetReportDataAsync(int TransactionsSource, string TerminalNumber, string Password, string CardNumber_Last4Digits, string From_TransactionDate_DDmmYYHHMMSS, string To_TransactionDate_DDmmYYHHMMSS, string From_TransactionSum, string To_TransactionSum, string HolderID, string ShvaAuthNumber, string InternalReferenceNumber, string CardIssuerCode, string CardFinancerCode, string TransactionType, string NumberOfPayments, bool RefundsOnly) {
            this.GetReportDataAsync(TransactionsSource, TerminalNumber, Password, CardNumber_Last4Digits, From_TransactionDate_DDmmYYHHMMSS, To_TransactionDate_DDmmYYHHMMSS, From_TransactionSum, To_TransactionSum, HolderID, ShvaAuthNumber, InternalReferenceNumber, CardIssuerCode, CardFinancerCode, TransactionType, NumberOfPayments, RefundsOnly, null);
        }
        
        public void GetReportDataAsync(int TransactionsSource, string TerminalNumber, string Password, string CardNumber_Last4Digits, string From_TransactionDate_DDmmYYHHMMSS, string To_TransactionDate_DDmmYYHHMMSS, string From_TransactionSum, string To_TransactionSum, string HolderID, string ShvaAuthNumber, string InternalReferenceNumber, string CardIssuerCode, string CardFinancerCode, string TransactionType, string NumberOfPayments, bool RefundsOnly, object userState) {
            if ((this.GetReportDataOperationCompleted == null)) {
                this.GetReportDataOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetReportDataOperationCompleted);
            }
            this.InvokeAsync("GetReportData", new object[] {
                        TransactionsSource,
                        TerminalNumber,
                        Password,
                        CardNumber_Last4Digits,
                        From_TransactionDate_DDmmYYHHMMSS,
                        To_TransactionDate_DDmmYYHHMMSS,
                        From_TransactionSum,
                        To_TransactionSum,
                        HolderID,
                        ShvaAuthNumber,
                        InternalReferenceNumber,
                        CardIssuerCode,
                        CardFinancerCode,
                        TransactionType,
                        NumberOfPayments,
                        RefundsOnly}, this.GetReportDataOperationCompleted, userState);
        }
        
        private void OnGetReportDataOperationCompleted(object arg) {
            if ((this.GetReportDataCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetReportDataCompleted(this, new GetReportDataCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://telralio.com/GetCustomReportData", RequestNamespace="http://telralio.com/", ResponseNamespace="http://telralio.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool GetCustomReportData(int ReportNumber, string TerminalNumber, string Password, string From_TransactionDate_DDmmYYHHMMSS, string To_TransactionDate_DDmmYYHHMMSS, out int Validation_Result_Code, out string Validation_Result_Message, out string XmlDataResponse) {
            object[] results = this.Invoke("GetCustomReportData", new object[] {
                        ReportNumber,
                        TerminalNumber,
                        Password,
                        From_TransactionDate_DDmmYYHHMMSS,
                        To_TransactionDate_DDmmYYHHMMSS});
            Validation_Result_Code = ((int)(results[1]));
            Validation_Result_Message = ((string)(results[2]));
            XmlDataResponse = ((string)(results[3]));
            return ((bool)(results[0]));
        }
        
        public void GetCustomReportDataAsync(int ReportNumber, string TerminalNumber, string Password, string From_TransactionDate_DDmmYYHHMMSS, string To_TransactionDate_DDmmYYHHMMSS) {
            this.GetCustomReportDataAsync(ReportNumber, TerminalNumber, Password, From_TransactionDate_DDmmYYHHMMSS, To_TransactionDate_DDmmYYHHMMSS, null);
        }
        
        public void GetCustomReportDataAsync(int ReportNumber, string TerminalNumber, string Password, string From_TransactionDate_DDmmYYHHMMSS, string To_TransactionDate_DDmmYYHHMMSS, object userState) {
            if ((this.GetCustomReportDataOperationCompleted == null)) {
                this.GetCustomReportDataOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetCustomReportDataOperationCompleted);
            }
            this.InvokeAsync("GetCustomReportData", new object[] {
                        ReportNumber,
                        TerminalNumber,
                        Password,
                        From_TransactionDate_DDmmYYHHMMSS,
                        To_TransactionDate_DDmmYYHHMMSS}, this.GetCustomReportDataOperationCompleted, userState);
        }
        
        private void OnGetCustomReportDataOperationCompleted(object arg) {
            if ((this.GetCustomReportDataCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetCustomReportDataCompleted(this, new GetCustomReportDataCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://telralio.com/GetTerminalSettings", RequestNamespace="http://telralio.com/", ResponseNamespace="http://telralio.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool GetTerminalSettings(string TerminalNumber, string Password, out string TerminalName, out string TerminalVersion, out string TerminalBusinessNumbers, out int Validation_Result_Code, out string Validation_Result_Message) {
            object[] results = this.Invoke("GetTerminalSettings", new object[] {
                        TerminalNumber,
                        Password});
            TerminalName = ((string)(results[1]));
            TerminalVersion = ((string)(results[2]));
            TerminalBusinessNumbers = ((string)(results[3]));
            Validation_Result_Code = ((int)(results[4]));
            Validation_Result_Message = ((string)(results[5]));
            return ((bool)(results[0]));
        }
        
        public void GetTerminalSettingsAsync(string TerminalNumber, string Password) {
            this.GetTerminalSettingsAsync(TerminalNumber, Password, null);
        }
        
        public void GetTerminalSettingsAsync(string TerminalNumber, string Password, object userState) {
            if ((this.GetTerminalSettingsOperationCompleted == null)) {
                this.GetTerminalSettingsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetTerminalSettingsOperationCompleted);
            }
            this.InvokeAsync("GetTerminalSettings", new object[] {
                        TerminalNumber,
                        Password}, this.GetTerminalSettingsOperationCompleted, userState);
        }
        
        private void OnGetTerminalSettingsOperationCompleted(object arg) {
            if ((this.GetTerminalSettingsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetTerminalSettingsCompleted(this, new GetTerminalSettingsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://telralio.com/EchoTest", RequestNamespace="http://telralio.com/", ResponseNamespace="http://telralio.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool EchoTest(string TerminalNumber, string Password, out int Validation_Result_Code, out string Validation_Result_Message) {
            object[] results = this.Invoke("EchoTest", new object[] {
                        TerminalNumber,
                        Password});
            Validation_Result_Code = ((int)(results[1]));
            Validation_Result_Message = ((string)(results[2]));
            return ((bool)(results[0]));
        }
        
        public void EchoTestAsync(string TerminalNumber, string Password) {
            this.EchoTestAsync(TerminalNumber, Password, null);
        }
        
        public void EchoTestAsync(string TerminalNumber, string Password, object userState) {
            if ((this.EchoTestOperationCompleted == null)) {
                this.EchoTestOperationCompleted = new System.Threading.SendOrPostCallback(this.OnEchoTestOperationCompleted);
            }
            this.InvokeAsync("EchoTest", new object[] {
                        TerminalNumber,
                        Password}, this.EchoTestOperationCompleted, userState);
        }
        
        private void OnEchoTestOperationCompleted(object arg) {
            if ((this.EchoTestCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.EchoTestCompleted(this, new EchoTestCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        public new void CancelAsync(object userState) {
            base.CancelAsync(userState);
        }
        
        private bool IsLocalFileSystemWebService(string url) {
            if (((url == null) 
                        || (url == string.Empty))) {
                return false;
            }
            System.Uri wsUri = new System.Uri(url);
            if (((wsUri.Port >= 1024) 
                        && (string.Compare(wsUri.Host, "localHost", System.StringComparison.OrdinalIgnoreCase) == 0))) {
                return true;
            }
            return false;
        }
    }
}
