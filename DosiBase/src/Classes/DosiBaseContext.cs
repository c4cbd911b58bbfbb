#pragma warning disable 1591

namespace DosiBase.Classes
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Reflection;
	using System.Linq.Expressions;
	using System;

	/// <summary>
	/// The class is internal, so only this assembly can create it. Like any DataContext it is not
	/// thread safe and tracks the entities it loads, so give each unit of work its own instance.
	/// </summary>
	internal class DosiBaseContext : System.Data.Linq.DataContext
	{
		/// <summary>
		/// This is a public field, not a property, because the DataContext base constructor finds
		/// public Table&lt;T&gt; fields by reflection and assigns them. It is therefore already set
		/// after either constructor runs, and queries on it are translated to SQL against the table
		/// mapped for tDosimetersData.
		/// </summary>
		public System.Data.Linq.Table<tDosimetersData> DosimetersDataTable;

		/// <summary>
		/// The string goes to DataContext, which accepts a database file path, a server name or a
		/// full connection string. No connection is opened until the first query or procedure call.
		/// </summary>
		public DosiBaseContext(string fileOrServerOrConnection) :
				base(fileOrServerOrConnection)
		{
		}

		/// <summary>
		/// Uses a connection the caller already has. DataContext opens it when needed if it is
		/// closed and leaves an already open connection open, so the caller keeps ownership and
		/// disposes it.
		/// </summary>
		public DosiBaseContext(System.Data.IDbConnection connection) :
				base(connection)
		{
		}
		
		/// <summary>
		/// The Name in the attribute, not the method name, decides which procedure runs. Each C#
		/// parameter name is sent as the procedure parameter of the same name, so renaming a
		/// parameter here changes the SQL call.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="pUsersDelete")]
		public ISingleResult<Result64> pUsersDelete(long Uid, long Kas)
		{
			// GetCurrentMethod returns this wrapper as a MethodBase, and the cast is needed
			// because ExecuteMethodCall takes a MethodInfo to read the mapping from. The arguments
			// are matched to the method's parameters by position, so Uid must come before Kas
			// exactly as in the signature.
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), Uid, Kas);
			// ReturnValue holds the procedure's result set as Result64 rows, read from the
			// database as the caller enumerates them. An ISingleResult can be enumerated only
			// once, so copy it with ToList() if it is needed twice.
			return ((ISingleResult<Result64>)(result.ReturnValue));
		}
		
		/// <summary>
		/// Sid is a System.Data.Linq.Binary and is sent as a binary parameter. A null Sid or Name
		/// reaches the procedure as NULL.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="pUsersInsert")]
		public ISingleResult<Result64> pUsersInsert(System.Data.Linq.Binary Sid, string Name, long Kas)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), Sid, Name, Kas);
			return ((ISingleResult<Result64>)(result.ReturnValue));
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="pUsersUpdate")]
		public ISingleResult<Result64> pUsersUpdate(long Uid, string Name, long Kas)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), Uid, Name, Kas);
			return ((ISingleResult<Result64>)(result.ReturnValue));
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="pClientsDelete")]
		public ISingleResult<Result64> pClientsDelete(long Cid, long Kas)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), Cid, Kas);
			return ((ISingleResult<Result64>)(result.ReturnValue));
		}
		
		/// <summary>
		/// Takes nineteen parameters, many of them strings, including Enabled, Hide and
		/// DateOfBirth, which are passed as text with no parsing or checking on this side.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="pClientsInsert")]
		public ISingleResult<Result64> pClientsInsert(long Pid, string Enabled, string Hide, string Type, string Name, string RegNo, string Address, string ContactName, string Phone, string Fax, string Email, string Notes, long Kas, string DateOfBirth, string Gender, long PRid, long COid, long Oid, long RCid)
		{
			// The argument array is object[], so the compiler cannot check it against the
			// signature. Swapping two same-typed arguments here compiles and runs but sends each
			// value under the other's procedure parameter.
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), Pid, Enabled, Hide, Type, Name, RegNo, Address, ContactName, Phone, Fax, Email, Notes, Kas, DateOfBirth, Gender, PRid, COid, Oid, RCid);
			return ((ISingleResult<Result64>)(result.ReturnValue));
		}
		
		/// <summary>
		/// Takes the same list as pClientsInsert with Cid placed first. Keep the two lists in step
		/// when a field is added to either one.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="pClientsUpdate")]
		public ISingleResult<Result64> pClientsUpdate(long Cid, long Pid, string Enabled, string Hide, string Type, string Name, string RegNo, string Address, string ContactName, string Phone, string Fax, string Email, string Notes, long Kas, string DateOfBirth, string Gender, long PRid, long COid, long Oid, long RCid)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), Cid, Pid, Enabled, Hide, Type, Name, RegNo, Address, ContactName, Phone, Fax, Email, Notes, Kas, DateOfBirth, Gender, PRid, COid, Oid, RCid);
			return ((ISingleResult<Result64>)(result.ReturnValue));
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="pDosimeterTypesDelete")]
		public ISingleResult<Result64> pDosimeterTypesDelete(long Tid, long Kas)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), Tid, Kas);
			return ((ISingleResult<Result64>)(result.ReturnValue));
		}
		
		/// <summary>
		/// The int and decimal parameters are value types, so none of them can be sent as NULL.
		/// DTid comes after Coef4 in both the signature and the argument list.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="pDosimeterTypesInsert")]
		public ISingleResult<Result64> pDosimeterTypesInsert(string Type, string TypeName, int MaxTimes, int MaxCalibration, int MaxDays, int Element1, int Element2, int Element3, int Element4, long Kas, decimal Coef1, decimal Coef2, decimal Coef3, decimal Coef4, long DTid)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), Type, TypeName, MaxTimes, MaxCalibration, MaxDays, Element1, Element2, Element3, Element4, Kas, Coef1, Coef2, Coef3, Coef4, DTid);
			return ((ISingleResult<Result64>)(result.ReturnValue));
		}
		
		/// <summary>
		/// Takes the insert list with Tid placed first. As in the insert, Kas sits between Element4
		/// and Coef1 rather than at the end.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="pDosimeterTypesUpdate")]
		public ISingleResult<Result64> pDosimeterTypesUpdate(long Tid, string Type, string TypeName, int MaxTimes, int MaxCalibration, int MaxDays, int Element1, int Element2, int Element3, int Element4, long Kas, decimal Coef1, decimal Coef2, decimal Coef3, decimal Coef4, long DTid)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), Tid, Type, TypeName, MaxTimes, MaxCalibration, MaxDays, Element1, Element2, Element3, Element4, Kas, Coef1, Coef2, Coef3, Coef4, DTid);
			return ((ISingleResult<Result64>)(result.ReturnValue));
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="pDosimetersDelete")]
		public ISingleResult<Result64> pDosimetersDelete(long Did, long Kas)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), Did, Kas);
			return ((ISingleResult<Result64>)(result.ReturnValue));
		}
		
		/// <summary>
		/// Takes a NoMin and NoMax pair where pDosimetersUpdate takes a single No. Nothing here
		/// checks that NoMin is not above NoMax; both go to the procedure as given.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="pDosimetersInsert")]
		public ISingleResult<Result64> pDosimetersInsert(long Tid, string Enabled, int NoMin, int NoMax, long Kas)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), Tid, Enabled, NoMin, NoMax, Kas);
			return ((ISingleResult<Result64>)(result.ReturnValue));
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="pDosimetersUpdate")]
		public ISingleResult<Result64> pDosimetersUpdate(long Did, long Tid, string Enabled, int No, long Kas)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), Did, Tid, Enabled, No, Kas);
			return ((ISingleResult<Result64>)(result.ReturnValue));
		}
		
		/// <summary>
		/// TidsList is one string argument. This wrapper neither builds nor inspects it, so the
		/// caller is responsible for its content.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="pClientsDosimetersTemplatesUpdate")]
		public ISingleResult<Result64> pClientsDosimetersTemplatesUpdate(long Cid, long Kas, string TidsList)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), Cid, Kas, TidsList);
			return ((ISingleResult<Result64>)(result.ReturnValue));
		}
		
		/// <summary>
		/// Takes the same three arguments as pClientsDosimetersTemplatesUpdate but calls a
		/// different procedure.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="pClientsDosimetersTemplatesUpdateAllSubUnits")]
		public ISingleResult<Result64> pClientsDosimetersTemplatesUpdateAllSubUnits(long Cid, long Kas, string TidsList)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), Cid, Kas, TidsList);
			return ((ISingleResult<Result64>)(result.ReturnValue));
		}
		
		/// <summary>
		/// Takes only DAid and no Kas argument, unlike the Insert, Update and Confirm wrappers of
		/// the same family.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="pDosimetersAssigmnetsDelete")]
		public ISingleResult<Result64> pDosimetersAssigmnetsDelete(long DAid)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), DAid);
			return ((ISingleResult<Result64>)(result.ReturnValue));
		}
		
		/// <summary>
		/// DateFrom and DateTo are non-nullable. An unset DateTime is DateTime.MinValue, which is
		/// outside the SQL datetime range, so the call fails unless real dates are passed.
		/// CidsList, TidsList and DidsList are plain strings passed through unchanged.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="pDosimetersAssigmnetsInsert")]
		public ISingleResult<Result64> pDosimetersAssigmnetsInsert(long Cid, System.DateTime DateFrom, System.DateTime DateTo, string Notes, long Kas, string CidsList, string TidsList, string DidsList)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), Cid, DateFrom, DateTo, Notes, Kas, CidsList, TidsList, DidsList);
			return ((ISingleResult<Result64>)(result.ReturnValue));
		}
		
		/// <summary>
		/// Takes the insert list with DAid placed first, in the same order after it.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="pDosimetersAssigmnetsUpdate")]
		public ISingleResult<Result64> pDosimetersAssigmnetsUpdate(long DAid, long Cid, System.DateTime DateFrom, System.DateTime DateTo, string Notes, long Kas, string CidsList, string TidsList, string DidsList)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), DAid, Cid, DateFrom, DateTo, Notes, Kas, CidsList, TidsList, DidsList);
			return ((ISingleResult<Result64>)(result.ReturnValue));
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="pDosimetersAssigmnetsConfirm")]
		public ISingleResult<Result64> pDosimetersAssigmnetsConfirm(long DAid, long Kas)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), DAid, Kas);
			return ((ISingleResult<Result64>)(result.ReturnValue));
		}
		
		/// <summary>
		/// Reassign and Return below take the same four long arguments in the same order, so a call
		/// written for one compiles against the other.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="pDosimetersAssigmnetsReassign")]
		public ISingleResult<Result64> pDosimetersAssigmnetsReassign(long DAid, long Cid, long Did, long Kas)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), DAid, Cid, Did, Kas);
			return ((ISingleResult<Result64>)(result.ReturnValue));
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="pDosimetersAssigmnetsReturn")]
		public ISingleResult<Result64> pDosimetersAssigmnetsReturn(long DAid, long Cid, long Did, long Kas)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), DAid, Cid, Did, Kas);
			return ((ISingleResult<Result64>)(result.ReturnValue));
		}
		
		/// <summary>
		/// Units are keyed by the string UNid rather than a numeric id. A null UNid is sent as
		/// NULL.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="pUnitsDelete")]
		public ISingleResult<Result64> pUnitsDelete(string UNid, long Kas)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), UNid, Kas);
			return ((ISingleResult<Result64>)(result.ReturnValue));
		}
		
		/// <summary>
		/// Coefficient is a decimal, so its scale and precision are kept as given until the
		/// procedure's parameter type applies.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="pUnitsInsert")]
		public ISingleResult<Result64> pUnitsInsert(string UNid, decimal Coefficient, string SystemBaseUnit, long Kas)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), UNid, Coefficient, SystemBaseUnit, Kas);
			return ((ISingleResult<Result64>)(result.ReturnValue));
		}
		
		/// <summary>
		/// Sends both UNidOld and UNid, so the old and new forms of the string key travel in one
		/// call.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="pUnitsUpdate")]
		public ISingleResult<Result64> pUnitsUpdate(string UNidOld, string UNid, decimal Coefficient, string SystemBaseUnit, long Kas)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), UNidOld, UNid, Coefficient, SystemBaseUnit, Kas);
			return ((ISingleResult<Result64>)(result.ReturnValue));
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="pEPDsInsert")]
		public ISingleResult<Result64> pEPDsInsert(long Tid, long No, long Kas)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), Tid, No, Kas);
			return ((ISingleResult<Result64>)(result.ReturnValue));
		}
		
		/// <summary>
		/// deviceThresholdId is the only nullable argument here; passing null sends NULL. When is
		/// whatever DateTime the caller supplies.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="pEPDsIssue")]
		public ISingleResult<Result64> pEPDsIssue(long PDIid, long Cid, long Did, string Statuss, long Kas, System.DateTime When, System.Nullable<long> deviceThresholdId)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), PDIid, Cid, Did, Statuss, Kas, When, deviceThresholdId);
			return ((ISingleResult<Result64>)(result.ReturnValue));
		}
		
		/// <summary>
		/// Four doses, four peaks and four peak times go in matched order from 1 to 4. Swapping two
		/// of them compiles and runs but stores values under the wrong number. The wrapper does no
		/// time-zone conversion of the PeakTimeUTC values.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="pEPDsDeIssue")]
		public ISingleResult<Result64> pEPDsDeIssue(long PDIid, long Cid, long Did, string Statuss, long Kas, decimal Dose1, decimal Dose2, decimal Dose3, decimal Dose4, decimal Dose1Peak, decimal Dose2Peak, decimal Dose3Peak, decimal Dose4Peak, System.DateTime Dose1PeakTimeUTC, System.DateTime Dose2PeakTimeUTC, System.DateTime Dose3PeakTimeUTC, System.DateTime Dose4PeakTimeUTC, System.DateTime When)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), PDIid, Cid, Did, Statuss, Kas, Dose1, Dose2, Dose3, Dose4, Dose1Peak, Dose2Peak, Dose3Peak, Dose4Peak, Dose1PeakTimeUTC, Dose2PeakTimeUTC, Dose3PeakTimeUTC, Dose4PeakTimeUTC, When);
			return ((ISingleResult<Result64>)(result.ReturnValue));
		}
		
		/// <summary>
		/// This is the only procedure name here qualified with the dbo schema; the others are
		/// resolved by the server's name lookup for the connection's user. IssueCount and FaultCode
		/// are short, so callers narrow to Int16. DoseAlarmsJson is sent as plain text and is not
		/// serialised here.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.pEpdStatus_Insert")]
		public ISingleResult<Result64> pEpdStatus_Insert(long DIid, long OperatingStatus, long FaultStatus, long AlarmStatus, short IssueCount, short FaultCode, string FaultCodeDecoded, long OtherBits, string DoseAlarmsJson)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), DIid, OperatingStatus, FaultStatus, AlarmStatus, IssueCount, FaultCode, FaultCodeDecoded, OtherBits, DoseAlarmsJson);
			return ((ISingleResult<Result64>)(result.ReturnValue));
		}
		
		/// <summary>
		/// Sends one profile point per call: a Did, a time, a decimal value and two event strings.
		/// Many points mean one round trip each.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="pEPDsProfileUpdate")]
		public ISingleResult<Result64> pEPDsProfileUpdate(long Did, System.DateTime Time, decimal Value, string EventID, string EventDecoded)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), Did, Time, Value, EventID, EventDecoded);
			return ((ISingleResult<Result64>)(result.ReturnValue));
		}
		
		/// <summary>
		/// Unlike pEPDsDeIssue, it takes no PDIid or Statuss and carries both Issued and DeIssued
		/// times along with the same dose, peak and peak-time set.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="pEPDsDeIssueExtended")]
		public ISingleResult<Result64> pEPDsDeIssueExtended(long Cid, long Did, long Kas, decimal Dose1, decimal Dose2, decimal Dose3, decimal Dose4, decimal Dose1Peak, decimal Dose2Peak, decimal Dose3Peak, decimal Dose4Peak, System.DateTime Dose1PeakTimeUTC, System.DateTime Dose2PeakTimeUTC, System.DateTime Dose3PeakTimeUTC, System.DateTime Dose4PeakTimeUTC, System.DateTime Issued, System.DateTime DeIssued)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), Cid, Did, Kas, Dose1, Dose2, Dose3, Dose4, Dose1Peak, Dose2Peak, Dose3Peak, Dose4Peak, Dose1PeakTimeUTC, Dose2PeakTimeUTC, Dose3PeakTimeUTC, Dose4PeakTimeUTC, Issued, DeIssued);
			return ((ISingleResult<Result64>)(result.ReturnValue));
		}
		
		/// <summary>
		/// Takes CSid and Kas, the same shape as the other Delete wrappers that carry Kas.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="pClientsStatusDelete")]
		public ISingleResult<Result64> pClientsStatusDelete(long CSid, long Kas)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), CSid, Kas);
			return ((ISingleResult<Result64>)(result.ReturnValue));
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="pClientsStatusInsert")]
		public ISingleResult<Result64> pClientsStatusInsert(long Cid, string Status, System.DateTime StatusFrom, long Kas)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), Cid, Status, StatusFrom, Kas);
			return ((ISingleResult<Result64>)(result.ReturnValue));
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="pClientsStatusUpdate")]
		public ISingleResult<Result64> pClientsStatusUpdate(long CSid, long Cid, string Status, System.DateTime StatusFrom, long Kas)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), CSid, Cid, Status, StatusFrom, Kas);
			return ((ISingleResult<Result64>)(result.ReturnValue));
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="pClientsLicencesDelete")]
		public ISingleResult<Result64> pClientsLicencesDelete(long CLid)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), CLid);
			return ((ISingleResult<Result64>)(result.ReturnValue));
		}
		
		/// <summary>
		/// ValidFrom and ValidTo are nullable, so either bound can be sent as NULL. When both are
		/// given, the wrapper does not check their order.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="pClientsLicencesInsert")]
		public ISingleResult<Result64> pClientsLicencesInsert(long Cid, string Number, string Title, System.Nullable<System.DateTime> ValidFrom, System.Nullable<System.DateTime> ValidTo, long Kas)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), Cid, Number, Title, ValidFrom, ValidTo, Kas);
			return ((ISingleResult<Result64>)(result.ReturnValue));
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="pClientsLicencesUpdate")]
		public ISingleResult<Result64> pClientsLicencesUpdate(long CLid, string Number, string Title, System.Nullable<System.DateTime> ValidFrom, System.Nullable<System.DateTime> ValidTo, long Kas)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), CLid, Number, Title, ValidFrom, ValidTo, Kas);
			return ((ISingleResult<Result64>)(result.ReturnValue));
		}
		
		/// <summary>
		/// Returns rows mapped to cClientsDose instead of Result64. UseCoefficients and
		/// ByProfessions are long values passed straight through. The rows come from an open
		/// reader, so read them while this context is alive.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="pGetClientsDoses")]
		public ISingleResult<cClientsDose> pGetClientsDoses(long Cid, System.DateTime From, System.DateTime To, decimal DailyBackground, long UseCoefficients, long ByProfessions, long Tid)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), Cid, From, To, DailyBackground, UseCoefficients, ByProfessions, Tid);
			return ((ISingleResult<cClientsDose>)(result.ReturnValue));
		}
		
		/// <summary>
		/// Returns the same row type as pGetClientsDoses but takes fewer arguments, with no
		/// UseCoefficients and no Tid.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="pGetClientsDosesEPD")]
		public ISingleResult<cClientsDose> pGetClientsDosesEPD(long Cid, System.DateTime From, System.DateTime To, decimal DailyBackground, long ByProfessions)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), Cid, From, To, DailyBackground, ByProfessions);
			return ((ISingleResult<cClientsDose>)(result.ReturnValue));
		}
		
		/// <summary>
		/// Takes Uid and Cid and no Kas; the matching delete below takes only CAid.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="pClientsAllowedInsert")]
		public ISingleResult<Result64> pClientsAllowedInsert(long Uid, long Cid)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), Uid, Cid);
			return ((ISingleResult<Result64>)(result.ReturnValue));
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="pClientsAllowedDelete")]
		public ISingleResult<Result64> pClientsAllowedDelete(long CAid)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), CAid);
			return ((ISingleResult<Result64>)(result.ReturnValue));
		}
		
		/// <summary>
		/// Takes twenty arguments: description, four required decimal thresholds, stayTime, reserve
		/// and userId, then twelve nullable decimals in groups of four for Shallow, HP10G and
		/// HP10N. A null in any of those twelve sends NULL.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="pEPDsDeviceThresholdsInsert")]
		public ISingleResult<Result64> pEPDsDeviceThresholdsInsert(string description, decimal doseWarningThreshold, decimal doseAlarmThreshold, decimal doseRateWarningThreshold, decimal doseRateAlarmThreshold, int stayTime, int reserve, long userId, System.Nullable<decimal> doseWarningThresholdShallow, System.Nullable<decimal> doseAlarmThresholdShallow, System.Nullable<decimal> doseRateWarningThresholdShallow, System.Nullable<decimal> doseRateAlarmThresholdShallow, System.Nullable<decimal> doseWarningThresholdHP10G, System.Nullable<decimal> doseAlarmThresholdHP10G, System.Nullable<decimal> doseRateWarningThresholdHP10G, System.Nullable<decimal> doseRateAlarmThresholdHP10G, System.Nullable<decimal> doseWarningThresholdHP10N, System.Nullable<decimal> doseAlarmThresholdHP10N, System.Nullable<decimal> doseRateWarningThresholdHP10N, System.Nullable<decimal> doseRateAlarmThresholdHP10N)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), description, doseWarningThreshold, doseAlarmThreshold, doseRateWarningThreshold, doseRateAlarmThreshold, stayTime, reserve, userId, doseWarningThresholdShallow, doseAlarmThresholdShallow, doseRateWarningThresholdShallow, doseRateAlarmThresholdShallow, doseWarningThresholdHP10G, doseAlarmThresholdHP10G, doseRateWarningThresholdHP10G, doseRateAlarmThresholdHP10G, doseWarningThresholdHP10N, doseAlarmThresholdHP10N, doseRateWarningThresholdHP10N, doseRateAlarmThresholdHP10N);
			return ((ISingleResult<Result64>)(result.ReturnValue));
		}
		
		/// <summary>
		/// Takes one id and returns Result64 rows; what the rows hold is decided by the procedure.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="pEPDsDeviceThresholdsIssueExist")]
		public ISingleResult<Result64> pEPDsDeviceThresholdsIssueExist(long ePDDeviceThresholdId)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), ePDDeviceThresholdId);
			return ((ISingleResult<Result64>)(result.ReturnValue));
		}
		
		/// <summary>
		/// Matches the insert list with the id placed first but without reserve. Arguments
		/// therefore cannot be copied between the two calls by position.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="pEPDsDeviceThresholdsUpdate")]
		public ISingleResult<Result64> pEPDsDeviceThresholdsUpdate(long ePDDeviceThresholdId, string description, decimal doseWarningThreshold, decimal doseAlarmThreshold, decimal doseRateWarningThreshold, decimal doseRateAlarmThreshold, int stayTime, long userId, System.Nullable<decimal> doseWarningThresholdShallow, System.Nullable<decimal> doseAlarmThresholdShallow, System.Nullable<decimal> doseRateWarningThresholdShallow, System.Nullable<decimal> doseRateAlarmThresholdShallow, System.Nullable<decimal> doseWarningThresholdHP10G, System.Nullable<decimal> doseAlarmThresholdHP10G, System.Nullable<decimal> doseRateWarningThresholdHP10G, System.Nullable<decimal> doseRateAlarmThresholdHP10G, System.Nullable<decimal> doseWarningThresholdHP10N, System.Nullable<decimal> doseAlarmThresholdHP10N, System.Nullable<decimal> doseRateWarningThresholdHP10N, System.Nullable<decimal> doseRateAlarmThresholdHP10N)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), ePDDeviceThresholdId, description, doseWarningThreshold, doseAlarmThreshold, doseRateWarningThreshold, doseRateAlarmThreshold, stayTime, userId, doseWarningThresholdShallow, doseAlarmThresholdShallow, doseRateWarningThresholdShallow, doseRateAlarmThresholdShallow, doseWarningThresholdHP10G, doseAlarmThresholdHP10G, doseRateWarningThresholdHP10G, doseRateAlarmThresholdHP10G, doseWarningThresholdHP10N, doseAlarmThresholdHP10N, doseRateWarningThresholdHP10N, doseRateAlarmThresholdHP10N);
			return ((ISingleResult<Result64>)(result.ReturnValue));
		}
		
		/// <summary>
		/// The ResultType attributes tell LINQ to SQL which row type the result sets are read as.
		/// The caller gets IMultipleResults and calls GetResult&lt;tClientDoseReview&gt;() once per
		/// result set, in order, then disposes it to release the reader.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="pGetClientDoseReview")]
		[ResultType(typeof(tClientDoseReview))]
		[ResultType(typeof(tClientDoseReview))]
		[ResultType(typeof(tClientDoseReview))]
		public IMultipleResults pGetClientDoseReview(long Cid, decimal UnitCoef, int DigitsAfterDecimal)
		{
			// UnitCoef and DigitsAfterDecimal are only passed on. This code does no scaling or
			// rounding of the figures that come back.
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), Cid, UnitCoef, DigitsAfterDecimal);
			return ((IMultipleResults)(result.ReturnValue));
		}
		
		/// <summary>
		/// Returns tDosimetersDataEdit rows for one DDid. Nothing here refreshes
		/// DosimetersDataTable or any entity the context already tracks.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="pDosimetersDataEdit")]
		public ISingleResult<tDosimetersDataEdit> pDosimetersDataEdit(long DDid)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), DDid);
			return ((ISingleResult<tDosimetersDataEdit>)(result.ReturnValue));
		}
		
		/// <summary>
		/// Returns tDosimetersData, the same type as DosimetersDataTable, but the rows come from
		/// the procedure's result set rather than a table query. Hp1000, Hp0300, Hp0007 and Hn are
		/// long values passed through unchanged.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="pDosimetersDataInit")]
		public ISingleResult<tDosimetersData> pDosimetersDataInit(long Cid, System.DateTime InitDate, long Kas, long Tid, long Hp1000, long Hp0300, long Hp0007, long Hn)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), Cid, InitDate, Kas, Tid, Hp1000, Hp0300, Hp0007, Hn);
			return ((ISingleResult<tDosimetersData>)(result.ReturnValue));
		}
		
		/// <summary>
		/// Takes one Cid and returns rows mapped to EPDsClientData.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="pEPDsClientDataRead")]
		public ISingleResult<EPDsClientData> pEPDsClientDataRead(long Cid)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), Cid);
			return ((ISingleResult<EPDsClientData>)(result.ReturnValue));
		}
		
		/// <summary>
		/// IsInit is a bool and is sent as a bit. The Dose and Peak values are nullable, so a
		/// missing reading reaches the procedure as NULL rather than zero.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="pEPDsDataInit")]
		public ISingleResult<tDosimetersData> pEPDsDataInit(long DDid, long Cid, System.DateTime IssueDate, System.DateTime ReadDate, long Kas, long Tid, long PDIid, System.Nullable<decimal> Dose1, System.Nullable<decimal> Dose2, System.Nullable<decimal> Dose3, System.Nullable<decimal> Dose4, System.Nullable<decimal> Dose1Peak, System.Nullable<decimal> Dose2Peak, System.Nullable<decimal> Dose3Peak, System.Nullable<decimal> Dose4Peak, bool IsInit)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), DDid, Cid, IssueDate, ReadDate, Kas, Tid, PDIid, Dose1, Dose2, Dose3, Dose4, Dose1Peak, Dose2Peak, Dose3Peak, Dose4Peak, IsInit);
			return ((ISingleResult<tDosimetersData>)(result.ReturnValue));
		}
		
		/// <summary>
		/// Works from DDid alone, taking no Cid, Tid or PDIid, and also sends a Notes string. Its
		/// result is mapped to tDosimetersData rows.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="pEPDsDataUpdate")]
		public ISingleResult<tDosimetersData> pEPDsDataUpdate(long DDid, System.DateTime IssueDate, System.DateTime ReadDate, long Kas, System.Nullable<decimal> Dose1, System.Nullable<decimal> Dose2, System.Nullable<decimal> Dose3, System.Nullable<decimal> Dose4, System.Nullable<decimal> Dose1Peak, System.Nullable<decimal> Dose2Peak, System.Nullable<decimal> Dose3Peak, System.Nullable<decimal> Dose4Peak, string Notes)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), DDid, IssueDate, ReadDate, Kas, Dose1, Dose2, Dose3, Dose4, Dose1Peak, Dose2Peak, Dose3Peak, Dose4Peak, Notes);
			return ((ISingleResult<tDosimetersData>)(result.ReturnValue));
		}
		
		/// <summary>
		/// This method and pEPDsDataJnReadGroup both name the procedure pEPDsDataJnRead. This one
		/// sends only Cid and DDid and maps rows to EpdDataJournal, so any procedure parameter it
		/// does not send takes its SQL default.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="pEPDsDataJnRead")]
		public ISingleResult<EpdDataJournal> pEPDsDataJnRead(System.Nullable<long> Cid, System.Nullable<long> DDid)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), Cid, DDid);
			return ((ISingleResult<EpdDataJournal>)(result.ReturnValue));
		}
		
		/// <summary>
		/// Calls the same procedure as pEPDsDataJnRead but also sends Did and reads the rows as
		/// EpdDataJournalGroup. Both row types depend on that one procedure's columns.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="pEPDsDataJnRead")]
		public ISingleResult<EpdDataJournalGroup> pEPDsDataJnReadGroup(System.Nullable<long> Cid, System.Nullable<long> Did, System.Nullable<long> DDid)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), Cid, Did, DDid);
			return ((ISingleResult<EpdDataJournalGroup>)(result.ReturnValue));
		}

		/// <summary>
		/// GetTable&lt;tProfession&gt;() returns this context's table for that entity type. A query
		/// on it becomes SQL that runs when enumerated, and the call fails at run time if
		/// tProfession has no table mapping.
		/// </summary>
		public Table<tProfession> Professions
		{
			get
			{
				return GetTable<tProfession>();
			}
		}

		/// <summary>
		/// Built the same way as Professions. Changes made to tOperation entities from this table
		/// are written only when SubmitChanges is called on the context.
		/// </summary>
		public Table<tOperation> Operations
		{
			get
			{
				return GetTable<tOperation>();
			}
		}

		/// <summary>
		/// Returns the tRiskCategory table on each access rather than from a field like
		/// DosimetersDataTable, with the same query and change-tracking rules.
		/// </summary>
		public Table<tRiskCategory> RiskCategories
		{
			get
			{
				return GetTable<tRiskCategory>();
			}
		}

		/// <summary>
		/// Reads tCountry through the same context, so its entities share identity tracking with
		/// the other tables here.
		/// </summary>
		public Table<tCountry> Countries
		{
			get
			{
				return GetTable<tCountry>();
			}
		}
	}
}
#pragma warning restore 1591
