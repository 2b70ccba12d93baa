/*
 * Wraps a payment COM object that is created by ProgID and reached only through Visual Basic late
 * binding, so no type library or interop assembly is referenced at compile time. The constructor
 * creates the object, each public method forwards its arguments by position to a COM method named
 * in a string, and Terminate drops the reference. Every transaction call packs its arguments into
 * an object array, lets the late binder mark which ones came back by reference, and copies those
 * values back into the wrapper's parameters. All calls share the single instance held in ZCObj.
 */
namespace QuameMex;

using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
public class ZC_Activate
{
	/// <summary>
	/// Late-bound handle to the COM instance; it is typed as object, so member names and argument
	/// counts are checked only at run time.
	/// </summary>
	private object ZCObj;
	
	
	public ZC_Activate()
	{
		// The COM object is created eagerly, so constructing a ZC_Activate fails at once if the
		// ProgID is not registered on the machine.
		Init();
	}


	private void Init()
	{
		// CreateObject with an empty server name creates the object on the local machine from its
		// registered ProgID.
		ZCObj = Interaction.CreateObject("TelraLioCOM.ClsRun", "");
	}


	/// <summary>
	/// Nothing calls Init again, so after this the other methods have no object to invoke on, and a
	/// new ZC_Activate is needed to continue.
	/// </summary>
	public void Terminate()
	{
		ZCObj = null;
	}


	/// <summary>
	/// Only parameters declared ref here carry COM output back to the caller, such as ApprovalNum,
	/// ReturnCode, ReturnMessage, the card codes, ReferenceNumber and NotePrintData. The others are
	/// passed by value, so a copy-back only changes this method's local copy.
	/// </summary>
	public bool MakeFullTransaction(ref string CardNum, ref string ValidityDate, float TransTotal, int NoOfPayments, float FirstPayment, float OtherPayments, bool IsRefund, int CurrencyType, int CreditType, int J, bool IsPointsTrans, float PointsSum, string PhoneNum, string HolderID, string CVV, bool IsCustomerPresent, string ExtraData, string CustomerName, string CustomerAddress, string ClubOnCardCode, string CreditClubID, ref string ApprovalNum, ref int ReturnCode, ref string ReturnMessage, ref string CardName, ref string CardIssuerCode, ref string CardFinancerCode, ref string CardBrandCode, ref int ReferenceNumber, ref string NotePrintData)
	{
		// The COM member is found by this string at run time, so a misspelling surfaces only as a
		// run-time exception.
		string MethodName = "MakeFullTransaction";
		
		// No argument names are passed to the binder, so this order must match the COM method's
		// parameter list exactly. Inserting or reordering an entry shifts every later argument and
		// also every _InvokeParameters index used in the copy-back lines below.
		object[] _InvokeParameters = [CardNum, ValidityDate, TransTotal, NoOfPayments, FirstPayment, OtherPayments, IsRefund, CurrencyType, CreditType, J, IsPointsTrans, PointsSum, PhoneNum, HolderID, CVV, IsCustomerPresent, ExtraData, CustomerName, CustomerAddress, ClubOnCardCode, CreditClubID, ApprovalNum, ReturnCode, ReturnMessage, CardName, CardIssuerCode, CardFinancerCode, CardBrandCode, ReferenceNumber, NotePrintData];
		// Every slot starts as true; the late binder then uses this array to report back which
		// arguments matched by-reference parameters of the COM method.
		bool[] _CopyBack = [true, true, true, true, true, true, true, true, true, true, true, true, true, true, true, true, true, true, true, true, true, true, true, true, true, true, true, true, true, true];
		// LateGet is used rather than LateCall because the method's return value is needed for the
		// result.
		object _LateBindingResult = NewLateBinding.LateGet(ZCObj, null, MethodName, _InvokeParameters, null, null, _CopyBack);
		// Each value is converted back to the parameter's declared type, so a COM result that
		// cannot convert, for example non-numeric text written into an int slot, throws here.
		if (_CopyBack[0]) CardNum = (string)Conversions.ChangeType(_InvokeParameters[0], typeof(string));
		if (_CopyBack[1]) ValidityDate = (string)Conversions.ChangeType(_InvokeParameters[1], typeof(string));
		if (_CopyBack[2]) TransTotal = (float)Conversions.ChangeType(_InvokeParameters[2], typeof(float));
		if (_CopyBack[3]) NoOfPayments = (int)Conversions.ChangeType(_InvokeParameters[3], typeof(int));
		if (_CopyBack[4]) FirstPayment = (float)Conversions.ChangeType(_InvokeParameters[4], typeof(float));
		if (_CopyBack[5]) OtherPayments = (float)Conversions.ChangeType(_InvokeParameters[5], typeof(float));
		if (_CopyBack[6]) IsRefund = (bool)Conversions.ChangeType(_InvokeParameters[6], typeof(bool));
		if (_CopyBack[7]) CurrencyType = (int)Conversions.ChangeType(_InvokeParameters[7], typeof(int));
		if (_CopyBack[8]) CreditType = (int)Conversions.ChangeType(_InvokeParameters[8], typeof(int));
		if (_CopyBack[9]) J = (int)Conversions.ChangeType(_InvokeParameters[9], typeof(int));
		if (_CopyBack[10]) IsPointsTrans = (bool)Conversions.ChangeType(_InvokeParameters[10], typeof(bool));
		if (_CopyBack[11]) PointsSum = (float)Conversions.ChangeType(_InvokeParameters[11], typeof(float));
		if (_CopyBack[12]) PhoneNum = (string)Conversions.ChangeType(_InvokeParameters[12], typeof(string));
		if (_CopyBack[13]) HolderID = (string)Conversions.ChangeType(_InvokeParameters[13], typeof(string));
		if (_CopyBack[14]) CVV = (string)Conversions.ChangeType(_InvokeParameters[14], typeof(string));
		if (_CopyBack[15]) IsCustomerPresent = (bool)Conversions.ChangeType(_InvokeParameters[15], typeof(bool));
		if (_CopyBack[16]) ExtraData = (string)Conversions.ChangeType(_InvokeParameters[16], typeof(string));
		if (_CopyBack[17]) CustomerName = (string)Conversions.ChangeType(_InvokeParameters[17], typeof(string));
		if (_CopyBack[18]) CustomerAddress = (string)Conversions.ChangeType(_InvokeParameters[18], typeof(string));
		if (_CopyBack[19]) ClubOnCardCode = (string)Conversions.ChangeType(_InvokeParameters[19], typeof(string));
		if (_CopyBack[20]) CreditClubID = (string)Conversions.ChangeType(_InvokeParameters[20], typeof(string));
		if (_CopyBack[21]) ApprovalNum = (string)Conversions.ChangeType(_InvokeParameters[21], typeof(string));
		if (_CopyBack[22]) ReturnCode = (int)Conversions.ChangeType(_InvokeParameters[22], typeof(int));
		if (_CopyBack[23]) ReturnMessage = (string)Conversions.ChangeType(_InvokeParameters[23], typeof(string));
		if (_CopyBack[24]) CardName = (string)Conversions.ChangeType(_InvokeParameters[24], typeof(string));
		if (_CopyBack[25]) CardIssuerCode = (string)Conversions.ChangeType(_InvokeParameters[25], typeof(string));
		if (_CopyBack[26]) CardFinancerCode = (string)Conversions.ChangeType(_InvokeParameters[26], typeof(string));
		if (_CopyBack[27]) CardBrandCode = (string)Conversions.ChangeType(_InvokeParameters[27], typeof(string));
		if (_CopyBack[28]) ReferenceNumber = (int)Conversions.ChangeType(_InvokeParameters[28], typeof(int));
		if (_CopyBack[29]) NotePrintData = (string)Conversions.ChangeType(_InvokeParameters[29], typeof(string));
		// The result uses Visual Basic boolean rules. For example, a COM return of -1 or 1 yields
		// true, and 0 yields false.
		return Conversions.ToBoolean(_LateBindingResult);
	}


	/// <summary>
	/// A shorter form with twelve positional arguments; the outputs reach the caller through the
	/// ref parameters CardNum, ValidityDate, ApprovalNum, ReturnCode, ReturnMessage, CardName and
	/// ReferenceNumber.
	/// </summary>
	public bool MakeTransaction(ref string CardNum, ref string ValidityDate, float TransTotal, bool IsRefund, string PhoneNum, string HolderID, string CVV, ref string ApprovalNum, ref int ReturnCode, ref string ReturnMessage, ref string CardName, ref int ReferenceNumber)
	{
		string MethodName = "MakeTransaction";
		
		// As above, this order must match the COM method's signature, and the indices in the
		// copy-back lines depend on it.
		object[] _InvokeParameters = [CardNum, ValidityDate, TransTotal, IsRefund, PhoneNum, HolderID, CVV, ApprovalNum, ReturnCode, ReturnMessage, CardName, ReferenceNumber];
		bool[] _CopyBack = [true, true, true, true, true, true, true, true, true, true, true, true];
		object _LateBindingResult = NewLateBinding.LateGet(ZCObj, null, MethodName, _InvokeParameters, null, null, _CopyBack);
		if (_CopyBack[0]) CardNum = (string)Conversions.ChangeType(_InvokeParameters[0], typeof(string));
		if (_CopyBack[1]) ValidityDate = (string)Conversions.ChangeType(_InvokeParameters[1], typeof(string));
		if (_CopyBack[2]) TransTotal = (float)Conversions.ChangeType(_InvokeParameters[2], typeof(float));
		if (_CopyBack[3]) IsRefund = (bool)Conversions.ChangeType(_InvokeParameters[3], typeof(bool));
		if (_CopyBack[4]) PhoneNum = (string)Conversions.ChangeType(_InvokeParameters[4], typeof(string));
		if (_CopyBack[5]) HolderID = (string)Conversions.ChangeType(_InvokeParameters[5], typeof(string));
		if (_CopyBack[6]) CVV = (string)Conversions.ChangeType(_InvokeParameters[6], typeof(string));
		if (_CopyBack[7]) ApprovalNum = (string)Conversions.ChangeType(_InvokeParameters[7], typeof(string));
		if (_CopyBack[8]) ReturnCode = (int)Conversions.ChangeType(_InvokeParameters[8], typeof(int));
		if (_CopyBack[9]) ReturnMessage = (string)Conversions.ChangeType(_InvokeParameters[9], typeof(string));
		if (_CopyBack[10]) CardName = (string)Conversions.ChangeType(_InvokeParameters[10], typeof(string));
		if (_CopyBack[11]) ReferenceNumber = (int)Conversions.ChangeType(_InvokeParameters[11], typeof(int));
		return Conversions.ToBoolean(_LateBindingResult);
	}


	/// <summary>
	/// The amount is passed as a string here, unlike the float totals in the other two transaction
	/// methods.
	/// </summary>
	public bool MakeGUITransaction(ref int TransID, ref string CardNum, ref string ValidityDate, ref string TransSum, int idForRefund, bool BlockJ5, int ActionTypeMode)
	{
		// The COM member invoked is LoadSoftwareInvokedForm, not a method named after this
		// wrapper.
		string MethodName = "LoadSoftwareInvokedForm";
		
		object[] _InvokeParameters = [TransID, CardNum, ValidityDate, TransSum, idForRefund, BlockJ5, ActionTypeMode];
		bool[] _CopyBack = [true, true, true, true, true, true, true];
		object _LateBindingResult = NewLateBinding.LateGet(ZCObj, null, MethodName, _InvokeParameters, null, null, _CopyBack);
		if (_CopyBack[0]) TransID = (int)Conversions.ChangeType(_InvokeParameters[0], typeof(int));
		if (_CopyBack[1]) CardNum = (string)Conversions.ChangeType(_InvokeParameters[1], typeof(string));
		if (_CopyBack[2]) ValidityDate = (string)Conversions.ChangeType(_InvokeParameters[2], typeof(string));
		// TransID, CardNum, ValidityDate and TransSum are ref, so values filled in by the COM call
		// are returned to the caller; the last three arguments only change local copies.
		if (_CopyBack[3]) TransSum = (string)Conversions.ChangeType(_InvokeParameters[3], typeof(string));
		if (_CopyBack[4]) idForRefund = (int)Conversions.ChangeType(_InvokeParameters[4], typeof(int));
		if (_CopyBack[5]) BlockJ5 = (bool)Conversions.ChangeType(_InvokeParameters[5], typeof(bool));
		if (_CopyBack[6]) ActionTypeMode = (int)Conversions.ChangeType(_InvokeParameters[6], typeof(int));
		return Conversions.ToBoolean(_LateBindingResult);
	}


	public void TransmitShvaData()
	{
		string MethodName = "TransmitShvaData";
		object[] _InvokeParameters = [];
		// There are no arguments and no copy-back array, and the final true tells LateCall to
		// discard any return value.
		_ = NewLateBinding.LateCall(ZCObj, null, MethodName, _InvokeParameters, null, null, null, true);
	}


	public void ProduceHardCopies(bool state)
	{
		string MethodName = "ProduceHardCopies";
		object[] _InvokeParameters = [state];
		bool[] _CopyBack = [true];
		// The return value is ignored. Because state is passed by value, the copy-back on the next
		// line cannot reach the caller.
		_ = NewLateBinding.LateCall(ZCObj, null, MethodName, _InvokeParameters, null, null, _CopyBack, true);
		if (_CopyBack[0]) state = (bool)Conversions.ChangeType(_InvokeParameters[0], typeof(bool));
	}
}
