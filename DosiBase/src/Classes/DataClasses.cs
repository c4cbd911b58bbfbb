/*
 * Row types for LINQ to SQL, plus the plain value types, enums and exceptions used beside them.
 * Most classes are only read targets for ExecuteQuery or stored-procedure results. The five
 * classes that carry [Table] (tDosimetersData and the four register tables) can also be tracked by
 * the context and written back with SubmitChanges. Classes with no [Column] members, such as
 * EPDValues and ImpData, are filled in code.
 */
using System;
using System.Data.Linq.Mapping;

namespace DosiBase.Classes
{
    /// <summary>
    /// Rows of the tables, views and procedure results that DosiBaseContext reads. Members are
    /// named as the result columns; LINQ to SQL fills them by name.
    /// </summary>
    public class Result64
    {
        /// <summary>
        /// A one-column scalar result, so the query has to name its column Result; the long has no
        /// room for a NULL value.
        /// </summary>
        [Column(DbType = "BigInt NOT NULL")] public long Result { get; set; }
    }

    public class vDosimeter4List
    {
        [Column] public long Did { get; set; }
        [Column] public int No { get; set; }
        [Column] public string Type { get; set; }
        [Column] public string Enabled { get; set; }
    }

    public class vDosimeter
    {
        [Column] public long Did { get; set; }
        [Column] public long Tid { get; set; }
        [Column] public int No { get; set; }
        [Column] public string Type { get; set; }
        [Column] public string TypeName { get; set; }
        [Column] public int MaxTimes { get; set; }
        [Column] public int MaxCalibration { get; set; }
        [Column] public int MaxDays { get; set; }
        [Column] public string Enabled { get; set; }
        [Column] public string Kas { get; set; }
        /// <summary>
        /// Kas is text in this view, while tDosimetersData stores Kas as the Uid of the user who
        /// made the last change; Kad is nullable here but not in that table.
        /// </summary>
        [Column] public DateTime? Kad { get; set; }
    }

    public class vDosimeterType4List
    {
        [Column] public long Tid { get; set; }
        [Column] public string Type { get; set; }
    }

    public class vDosimeterType
    {
        [Column] public long Tid { get; set; }
        [Column] public string Type { get; set; }
        [Column] public string TypeName { get; set; }
        [Column] public int MaxTimes { get; set; }
        [Column] public int MaxCalibration { get; set; }
        [Column] public int MaxDays { get; set; }
        [Column] public int Element1 { get; set; }
        [Column] public int Element2 { get; set; }
        [Column] public int Element3 { get; set; }
        [Column] public int Element4 { get; set; }
        [Column] public decimal Coef1 { get; set; }
        [Column] public decimal Coef2 { get; set; }
        [Column] public decimal Coef3 { get; set; }
        [Column] public decimal Coef4 { get; set; }
        /// <summary>
        /// DTid, DTCode and DTName carry the same values as DTid, Code and Name of a tDoseType row.
        /// </summary>
        [Column] public long DTid { get; set; }
        [Column] public string DTCode { get; set; }
        [Column] public string DTName { get; set; }
        [Column] public string Kas { get; set; }
        [Column] public DateTime? Kad { get; set; }
    }

    /// <summary>One event of a dosimeter's or an EPD's history (pGetDosimeterHistory, pGetEPDHistory).</summary>
    public class cDosimetersHistory
    {
        [Column] public long DIid { get; set; }
        /// <summary>
        /// When is a reserved word in T-SQL, so hand-written SQL that selects or filters this
        /// column has to bracket it as [When].
        /// </summary>
        [Column(Name = "When")] public DateTime When { get; set; }
        [Column] public string Status { get; set; }
        [Column] public string Darbiba { get; set; }
        [Column] public decimal Hp10 { get; set; }
        [Column] public decimal Hp10G { get; set; }
        [Column] public decimal Hp07 { get; set; }
        [Column] public decimal Hp10N { get; set; }
        [Column] public string Kas { get; set; }
        [Column] public DateTime Kad { get; set; }

        /// <summary>
        /// MemberwiseClone copies each field. Every field here is a value type or an immutable
        /// string, so the copy shares nothing that a change to the original could alter.
        /// </summary>
        public cDosimetersHistory DeepCopy()
        {
            return (cDosimetersHistory)MemberwiseClone();
        }
    }

    public class vEPDIssue
    {
        [Column] public long DIid { get; set; }
        [Column] public long PDIid { get; set; }
        [Column] public long Cid { get; set; }
        [Column] public long Did { get; set; }
        /// <summary>
        /// No is long here and in vEPD, but int in vDosimeter and vDosimeter4List.
        /// </summary>
        [Column] public long No { get; set; }
        [Column] public string Statuss { get; set; }
        [Column(Name = "When")] public DateTime When { get; set; }
        [Column] public string Name { get; set; }
        [Column] public string RegNo { get; set; }
        /// <summary>
        /// Key of a tEPDsDeviceThresholds row; null when the issue row has none.
        /// </summary>
        [Column] public long? EPDDeviceThresholdId { get; set; }
        /// <summary>Doses and peak rates read at a return ("D"): Dose1..4 = Hp10, Hp07, Hp10G, Hp10N.</summary>
        [Column] public decimal? Dose1 { get; set; }
        /// <summary>
        /// All doses, peaks and peak times are nullable, so rows without readings load with nulls
        /// instead of failing.
        /// </summary>
        [Column] public decimal? Dose2 { get; set; }
        [Column] public decimal? Dose3 { get; set; }
        [Column] public decimal? Dose4 { get; set; }
        [Column] public decimal? Dose1Peak { get; set; }
        [Column] public decimal? Dose2Peak { get; set; }
        [Column] public decimal? Dose3Peak { get; set; }
        [Column] public decimal? Dose4Peak { get; set; }
        /// <summary>
        /// The column names mark these peak times as UTC; convert them before comparing them with
        /// local times.
        /// </summary>
        [Column] public DateTime? Dose1PeakTimeUTC { get; set; }
        [Column] public DateTime? Dose2PeakTimeUTC { get; set; }
        [Column] public DateTime? Dose3PeakTimeUTC { get; set; }
        [Column] public DateTime? Dose4PeakTimeUTC { get; set; }
        [Column] public string Kas { get; set; }
        [Column] public DateTime Kad { get; set; }
    }

    public class vEPD
    {
        [Column] public long Did { get; set; }
        [Column] public long No { get; set; }
    }

    public class vClient
    {
        [Column] public long Cid { get; set; }
        /// <summary>
        /// ClientsFind treats Type 'U' as a person and Enabled 'T' as an enabled client.
        /// </summary>
        [Column] public string Type { get; set; }
        [Column] public string Name { get; set; }
        [Column] public string RegNo { get; set; }
        [Column] public string Enabled { get; set; }
        /// <summary>
        /// PRid, COid, Oid and RCid are the register keys that ClientProcess.FindByRegister
        /// matches; each is null when the client has no entry in that register.
        /// </summary>
        [Column] public long? PRid { get; set; }
        [Column] public long? COid { get; set; }
        [Column] public long? Oid { get; set; }
        [Column] public long? RCid { get; set; }
    }

    public class vClient_name
    {
        [Column] public string RegNo { get; set; }
        [Column] public string Name { get; set; }
    }

    /// <summary>One calibration line of an import. Lines with the same number and time are equal.</summary>
    public class ImpCalibration
    {
        [Column] public int No { get; set; }
        [Column] public DateTime Calibrated { get; set; }
        [Column] public string Status { get; set; }

        /// <summary>
        /// Status is left out. Two lines with the same No and Calibrated are equal even when their
        /// Status differs, so Distinct or a HashSet keeps only one of them. Example: No 5 at the
        /// same time with Status 'A' and Status 'B' counts as one line.
        /// </summary>
        public override bool Equals(object obj)
        {
            return obj is ImpCalibration other && other.No == No && other.Calibrated == Calibrated;
        }

        public override int GetHashCode()
        {
            // Built from the same two fields as Equals, so equal lines hash alike. Changing No or
            // Calibrated of a line already in a set or dictionary leaves it under its old hash.
            return No.GetHashCode() ^ Calibrated.GetHashCode();
        }
    }

    /// <summary>
    /// Result row of pDosimetersDataEdit, read by ClientDoseReviewProcess.ReadClientDose.
    /// </summary>
    public class tDosimetersDataEdit
    {
        [Column] public long Tid { get; set; }
        [Column] public int No { get; set; }
        [Column] public string Type { get; set; }
        /// <summary>
        /// Doses are whole numbers (long) here and in tDosimetersData, but decimal in
        /// cDosimetersHistory and vEPDIssue.
        /// </summary>
        [Column] public long Hp10 { get; set; }
        [Column] public long Hp10G { get; set; }
        [Column] public long Hp07 { get; set; }
        [Column] public long Hp10N { get; set; }
        [Column] public DateTime DataGot { get; set; }
        [Column] public string Kas { get; set; }
        [Column] public DateTime Kad { get; set; }
    }

    /// <summary>
    /// Mapped to the table, so the context tracks the rows it loads; UpdateClientDosimetersData
    /// changes one row and saves it with SubmitChanges.
    /// </summary>
    [Table(Name = "dbo.tDosimetersData")]
    public class tDosimetersData
    {
        /// <summary>
        /// The database assigns DDid; InsertClientDosimetersData takes it from the procedure's
        /// result row and copies it into the item.
        /// </summary>
        [Column(IsPrimaryKey = true, IsDbGenerated = true, DbType = "BigInt NOT NULL IDENTITY")] public long DDid { get; set; }
        [Column] public long Cid { get; set; }
        /// <summary>
        /// Nullable because readings stored by InsertClientDosimetersData have no dosimeter.
        /// </summary>
        [Column] public long? Did { get; set; }
        [Column] public long Tid { get; set; }
        [Column] public DateTime DataGot { get; set; }
        [Column] public long Hp10 { get; set; }
        [Column] public long Hp10G { get; set; }
        [Column] public long Hp07 { get; set; }
        [Column] public long Hp10N { get; set; }
        /// <summary>
        /// Kas and Kad are left out of the optimistic check of SubmitChanges. A change made only to
        /// the last-change user or time since the read therefore does not make the update fail. The
        /// other columns keep the default check and must still match the table.
        /// </summary>
        [Column(UpdateCheck = UpdateCheck.Never)] public long? Kas { get; set; }
        [Column(UpdateCheck = UpdateCheck.Never)] public DateTime Kad { get; set; }
    }

    public class tUnit
    {
        [Column] public string UNid { get; set; }
        [Column] public decimal Coefficient { get; set; }
        [Column] public string SystemBaseUnit { get; set; }
    }

    public class tDoseType
    {
        [Column] public long DTid { get; set; }
        [Column] public string Code { get; set; }
        [Column] public string Name { get; set; }
    }

    public class tUser
    {
        [Column] public long Uid { get; set; }
        [Column] public string LoginName { get; set; }
        [Column] public string Name { get; set; }
        [Column] public int IsSysadmin { get; set; }
    }

    [Table(Name = "dbo.tProfessions")]
    public class tProfession
    {
        /// <summary>
        /// The four register tables share this shape: a database-generated key plus Code and Name.
        /// Their key names are the vClient columns that ClientProcess.FindByRegister matches.
        /// </summary>
        [Column(IsPrimaryKey = true, IsDbGenerated = true, DbType = "BigInt NOT NULL IDENTITY")] public long PRid { get; set; }
        [Column] public string Code { get; set; }
        [Column] public string Name { get; set; }
    }

    [Table(Name = "dbo.tOperations")]
    public class tOperation
    {
        [Column(IsPrimaryKey = true, IsDbGenerated = true, DbType = "BigInt NOT NULL IDENTITY")] public long Oid { get; set; }
        [Column] public string Code { get; set; }
        [Column] public string Name { get; set; }
    }

    [Table(Name = "dbo.tRiskCategories")]
    public class tRiskCategory
    {
        [Column(IsPrimaryKey = true, IsDbGenerated = true, DbType = "BigInt NOT NULL IDENTITY")] public long RCid { get; set; }
        [Column] public string Code { get; set; }
        [Column] public string Name { get; set; }
    }

    [Table(Name = "dbo.tCountries")]
    public class tCountry
    {
        [Column(IsPrimaryKey = true, IsDbGenerated = true, DbType = "BigInt NOT NULL IDENTITY")] public long COid { get; set; }
        [Column] public string Code { get; set; }
        [Column] public string Name { get; set; }
    }

    /// <summary>A device alarm threshold set that is written to an EPD when it is issued.</summary>
    public class tEPDsDeviceThresholds
    {
        [Column] public long EPDDeviceThresholdId { get; set; }
        [Column] public string Description { get; set; }
        [Column] public decimal DoseWarningThreshold { get; set; }
        [Column] public decimal DoseAlarmThreshold { get; set; }
        [Column] public decimal DoseRateWarningThreshold { get; set; }
        [Column] public decimal DoseRateAlarmThreshold { get; set; }
        [Column] public int StayTime { get; set; }
        /// <summary>
        /// From here on every limit is nullable, so the Shallow, HP10G and HP10N sets may be left
        /// empty; the four limits above and StayTime are required.
        /// </summary>
        [Column] public decimal? DoseWarningThresholdShallow { get; set; }
        [Column] public decimal? DoseAlarmThresholdShallow { get; set; }
        [Column] public decimal? DoseRateWarningThresholdShallow { get; set; }
        [Column] public decimal? DoseRateAlarmThresholdShallow { get; set; }
        [Column] public decimal? DoseWarningThresholdHP10G { get; set; }
        [Column] public decimal? DoseAlarmThresholdHP10G { get; set; }
        [Column] public decimal? DoseRateWarningThresholdHP10G { get; set; }
        [Column] public decimal? DoseRateAlarmThresholdHP10G { get; set; }
        [Column] public decimal? DoseWarningThresholdHP10N { get; set; }
        [Column] public decimal? DoseAlarmThresholdHP10N { get; set; }
        [Column] public decimal? DoseRateWarningThresholdHP10N { get; set; }
        [Column] public decimal? DoseRateAlarmThresholdHP10N { get; set; }
    }

    public class EpdDataJournal
    {
        [Column] public long DIid { get; set; }
        [Column] public long Cid { get; set; }
        [Column] public long Did { get; set; }
        [Column] public DateTime Kad { get; set; }
    }

    public class EpdDataJournalGroup
    {
        [Column] public long DIid { get; set; }
    }

    /// <summary>The status an EPD reported when it was issued (tEpdStatus).</summary>
    public class EPDStatus
    {
        [Column] public long DIid { get; set; }
        /// <summary>
        /// The status words are read as long; IssueCount and FaultCode are read as short.
        /// </summary>
        [Column] public long OperatingStatus { get; set; }
        [Column] public long FaultStatus { get; set; }
        [Column] public long AlarmStatus { get; set; }
        [Column] public short IssueCount { get; set; }
        [Column] public short FaultCode { get; set; }
        [Column] public string FaultCodeDecoded { get; set; }
        [Column] public long OtherBits { get; set; }
        [Column] public string DoseAlarmsJson { get; set; }
        [Column] public DateTime Kad { get; set; }
    }

    public class cClientsDose
    {
        [Column] public long Cid { get; set; }
        [Column] public string Name { get; set; }
    }

    public class tClientDoseReview
    {
        [Column] public long Cid { get; set; }
    }

    public class EPDsClientData
    {
        [Column] public long Cid { get; set; }
    }

    /// <summary>Doses and peaks read from an EPD.</summary>
    public class EPDValues
    {
        /// <summary>
        /// No member carries [Column], so the values are set in code rather than filled by LINQ to
        /// SQL; unlike vEPDIssue, none of them is nullable.
        /// </summary>
        public decimal Dose1 { get; set; }
        public decimal Dose2 { get; set; }
        public decimal Dose3 { get; set; }
        public decimal Dose4 { get; set; }
        public decimal Dose1Peak { get; set; }
        public decimal Dose2Peak { get; set; }
        public decimal Dose3Peak { get; set; }
        public decimal Dose4Peak { get; set; }
        public DateTime Dose1PeakTimeUTC { get; set; }
        public DateTime Dose2PeakTimeUTC { get; set; }
        public DateTime Dose3PeakTimeUTC { get; set; }
        public DateTime Dose4PeakTimeUTC { get; set; }
        public decimal Dose1Total { get; set; }
        public decimal Dose2Total { get; set; }
        public Reader3Managed.Common.DoseProfileRecordBase[] Profile { get; set; }
    }

    /// <summary>One dosimeter's responses of a TLD reader's data import.</summary>
    public class ImpData
    {
        /// <summary>
        /// Like EPDValues, this class is filled in code rather than by a query.
        /// </summary>
        public int No { get; set; }
        public decimal Resp1 { get; set; }
        public decimal Resp2 { get; set; }
        public decimal Resp3 { get; set; }
        public decimal Resp4 { get; set; }
        public string Unit { get; set; }
        // A new entry starts at now: ImportDataEdit puts DataGot into a DateTimePicker, which
        // refuses DateTime.MinValue.
        public DateTime DataGot { get; set; } = DateTime.Now;
    }

    public class ElementTypeItem
    {
        public ElementType Type { get; set; }
        public string Name { get; set; }
    }

    public enum ElementType
    {
        /// <summary>
        /// The numbers follow the dose column order of tDosimetersData (Hp10, Hp10G, Hp07, Hp10N),
        /// not the order of vEPDIssue's Dose1..4, where Hp07 comes second, so map by name rather
        /// than by number. None, 0, is the default Type of a new ElementTypeItem.
        /// </summary>
        None = 0,
        Hp10 = 1,
        Hp10G = 2,
        Hp07 = 3,
        Hp10N = 4
    }

    /// <summary>EPD2 type codes; the EPD3 codes 4, 20 and 7 are handled beside them in EPD.</summary>
    public enum EPDType
    {
        /// <summary>
        /// Unknown, 0, is the value of an EPDType field that was never set.
        /// </summary>
        Unknown = 0,
        EPD_G = 1,
        EPD_BG = 2,
        EPD_N = 3
    }

    public enum ThemeId
    {
        /// <summary>
        /// No values are given, so each name's number is its position: ForestGreen 0, SteelBlue 1
        /// and so on up to DarkCyan 9. Inserting or reordering names shifts the numbers of every
        /// name after it.
        /// </summary>
        ForestGreen,
        SteelBlue,
        Teal,
        SlateGray,
        DeepNavy,
        Petrol,
        Graphite,
        Sand,
        Indigo,
        DarkCyan
    }

    public class BusinessException : Exception
    {
        /// <summary>
        /// Carries only a message, with no inner exception.
        /// </summary>
        public BusinessException(string message) : base(message) { }
    }

    public class EpdReaderException : Exception
    {
        public EpdReaderException(string message) : base(message) { }
        /// <summary>
        /// Keeps the lower-level exception as InnerException.
        /// </summary>
        public EpdReaderException(string message, Exception inner) : base(message, inner) { }
    }
}
