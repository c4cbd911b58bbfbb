/*
 * Wraps one EPD dosimeter reached through the shared Program.EpdStack reader, and turns the
 * library's Begin/End calls into blocking methods. Most public operations create a fresh
 * AutoResetEvent, start one or more Begin calls with a completion callback, call Commit to send
 * them, and then wait on the event with a timeout of one to five seconds. Each callback calls the
 * matching End method, stores the result in a field and signals its event, and the public method
 * then returns that field. An End failure or a disconnect sets _skipJob; after that every callback
 * returns early and each later wait runs to its timeout. InitDevice fills the type, wearer and
 * version fields that Issue and the properties rely on.
 */
using System;
using System.Threading;
using Reader3Managed.Common;
using Reader3Managed;
using System.Net.Http;
using Reader3Managed.Mk3;

namespace DosiBase.Classes
{
    class EPD
    {
        /// <summary>
        /// One event per device operation. Each is created unsignalled just before its Begin call
        /// and is set by that operation's completion callback, which tells the waiting public
        /// method that its result field has been written.
        /// </summary>
        private AutoResetEvent _stopHandleReadEpdType;
        private AutoResetEvent _stopHandleReadWearerIdPrimary;
        private AutoResetEvent _stopHandleReadWearerIdName;
        private AutoResetEvent _stopHandleReadDoses;
        private AutoResetEvent _stopHandleReadPeakRates;
        private AutoResetEvent _stopHandleReadDoseProfileDoseBase;
        private AutoResetEvent _stopHandleClearDose;
        private AutoResetEvent _stopHandleClearTotalDose;
        private AutoResetEvent _stopHandleClearPeakRates;
        private AutoResetEvent _stopHandleDeissueEPD;
        private AutoResetEvent _stopHandleWriteWearerIdPrimary;
        private AutoResetEvent _stopHandleWriteWearerIdName;
        private AutoResetEvent _stopHandleIssueEPD;
        private AutoResetEvent _stopHandleReadStatus;
        private AutoResetEvent _stopHandleWriteEpdOnOffState;
        private AutoResetEvent _stopHandleRealTimeClock;
        private AutoResetEvent _stopHandleRealTimeClockWrite;
        private AutoResetEvent _stopHandleReadEpdIdentities;
        private AutoResetEvent _stopHandleWriteAlarmThresholds;
        private AutoResetEvent _stopHandleReadAlarmThresholds;
        private AutoResetEvent _stopHandleReadFactoryCalDate;
        private AutoResetEvent _stopHandleReadCalDueDate;
        private AutoResetEvent _stopHandleReadDoseProfileConfiguration;
        private AutoResetEvent _stopWriteDoseProfileConfigInterval;
        private AutoResetEvent _stopWriteDoseProfileConfigIncremental;
        private AutoResetEvent _stopWriteDoseProfileConfigProfileMeasurands;
        private AutoResetEvent _stopReadEpdSerialNum;

        /// <summary>
        /// Device handle returned by Discover. It stays null when no device was found, and a method
        /// that uses it without a prior check then throws NullReferenceException.
        /// </summary>
        private IEpdInterface _epd;
        /// <summary>
        /// The same device cast to the Mk3 interface. The Mk3-only methods set it before their
        /// Begin call, because their completion callbacks end the request through this field.
        /// </summary>
        private IEpdMk3Interface _epd3;
        /// <summary>
        /// Device class set by ReadEpdTypeComplete through GetEPDType. Issue chooses which
        /// threshold groups to write from it.
        /// </summary>
        private EPDType _EPDType;
        private string _EPDTypeName;
        private string _wearerID = "";
        private string _wearerName = "";
        /// <summary>
        /// Discovery id taken in the constructor. It stays 0 if no device was connected, and
        /// ExistEpdInList then looks up that 0.
        /// </summary>
        private uint _deviceID;
        /// <summary>
        /// Last status read. Neither GetStatus nor DeIssue clears it first, so after a timed-out
        /// read it still holds an earlier result, or null if no read has succeeded.
        /// </summary>
        private EpdStatus _epdStatus;
        private IEpdTime _epdTime;
        /// <summary>
        /// Result arrays for the dose, peak-rate and profile reads. They start empty, so the
        /// mapping loops run zero times when nothing has been read.
        /// </summary>
        private DoseValue[] _doseValues = new DoseValue[] { };
        private PeakDoseRate[] _peakDoseRates = new PeakDoseRate[] { };
        private DoseProfileRecordBase[] _doseProfileRecordBase = new DoseProfileRecordBase[] { };
        private EpdGeneration _gen;        
        private string _HardVersion = "";
        private string _SoftVersion = "";
        private DateTime _FactoryCalDate;
        private DateTime _CalDueDate;
        private DoseProfileConfig _ProfileConfiguration;
        AlarmThresholds _thresholds;
        private uint _epdId;
        /// <summary>
        /// Set when a completion callback's End call throws or when the device disconnects; nothing
        /// in this class clears it. While it is set, every callback returns before signalling, so
        /// each later wait lasts its full timeout and the result fields keep their old values.
        /// </summary>
        private bool _skipJob;
        const string epdNotFoundMessage = "";

        /// <summary>
        /// Creates the shared reader stack only for the first EPD object; later objects reuse it,
        /// and their com argument is not used. An open failure is logged and rethrown as
        /// EpdReaderException naming the port. If discovery finds no connected device, the object
        /// is left with a null _epd and a zero _deviceID, and no disconnect handler is attached.
        /// </summary>
        public EPD(string com)
        {
            if (Program.EpdStack == null)
            {
                try
                {
                    Program.EpdStack = new EpdStack(com);
                }
                catch (Exception ex)
                {
                    Program.LogError(ex.Message, false);
                    throw new EpdReaderException("EPD adapter could not be found. " +
                         System.Environment.NewLine +
                         " Failed to open " + com, ex);
                }

            }
            // Discover runs on every construction, even when the stack already existed.
            _epd = Program.EpdStack.Discover();
            if (!Program.EpdStack.EpdConnected)
                return;
            if (_epd == null)
                return;

            // Subscribed only after both checks pass. Apart from failing callbacks, this handler
            // is the only place that sets _skipJob.
            _epd.Disconnected += new EventHandler<ConnectEventArgs>(EpdDisconnecting);
            _deviceID = Program.EpdStack.DiscoveryId.Id;
            _gen = Program.EpdStack.DiscoveryId.Gen;
        }

        /// <summary>
        /// Runs when the library reports the device as gone. It stops every pending callback on
        /// this object from signalling, marks the shared stack as disconnected, and asks the stack
        /// to reset the connection for the id carried in the event.
        /// </summary>
        private void EpdDisconnecting(Object sender, ConnectEventArgs e)
        {
            _skipJob = true;
            Program.EpdStack.EpdConnected = false;
            Program.EpdStack.ResetEpdAndConnection(e.EpdId.Id);
        }
        private void EpdConnecting(Object sender, ConnectEventArgs e)
        {

        }

        /// <summary>
        /// Looks up the id captured at construction in the shared stack's list. The lookup runs
        /// fresh on every read of ExistEpdInList.
        /// </summary>
        bool ReadEpdFromList()
        {            
            return Program.EpdStack.ExistInEpdList(_deviceID);
        }

        /// <summary>
        /// These return fields that the constructor and InitDevice fill. Before InitDevice, the
        /// wearer and version strings are empty and EPDTypeName is null.
        /// </summary>
        public bool ExistEpdInList { get { return ReadEpdFromList(); } }
        public string HardVersion { get { return _HardVersion; } }
        public string SoftVersion { get { return _SoftVersion; } }
        public EPDType EPDType { get { return _EPDType; } }
        public string EPDTypeName { get { return _EPDTypeName; } }
        public uint DeviceID { get { return _deviceID; } }
        public string WearerID { get { return _wearerID; } }
        public string WearerName { get { return _wearerName; } }
        public EpdGeneration Gen { get { return _gen; } }

        /// <summary>
        /// Must run before Issue, and before the type, wearer and version properties hold device
        /// data. A read that does not finish in time leaves its fields at their previous values,
        /// and no error is raised.
        /// </summary>
        public void InitDevice()
        {
            // Guards against a missing device. The message is passed through Program.Translate.
            if (!ExistEpdInList)
                throw new EpdReaderException(
                    Program.Translate("EPD not found!") + System.Environment.NewLine +
                    Program.Translate("Please verify that dosimeter is attached to the reader device."));

            _stopHandleReadEpdType = new AutoResetEvent(false);
            _stopHandleReadWearerIdPrimary = new AutoResetEvent(false);
            _stopHandleReadWearerIdName = new AutoResetEvent(false);
            _stopHandleReadEpdIdentities = new AutoResetEvent(false);

            // Each Begin is followed by its own Commit, so the four requests are sent one at a
            // time rather than in one batch as in GetDoses.
            _epd.BeginReadEpdType(ReadEpdTypeComplete);
            _epd.Commit();

            _epd.BeginReadWearerId(WearerIdType.Primary, ReadWearerIdPrimaryComplete);
            _epd.Commit();

            _epd.BeginReadWearerId(WearerIdType.Name, ReadWearerIdNameComplete);
            _epd.Commit();

            _epd.BeginReadEpdIdentities(ReadEpdIdentitiesComplete);
            _epd.Commit();


            // All waits come after all commits. A read that finished earlier has already set its
            // event, and an AutoResetEvent stays signalled until a waiter takes it, so the method
            // blocks for about four seconds at most.
            _stopHandleReadEpdType.WaitOne(1000);
            _stopHandleReadWearerIdPrimary.WaitOne(1000);
            _stopHandleReadWearerIdName.WaitOne(1000);
            _stopHandleReadEpdIdentities.WaitOne(1000);
        }

        /// <summary>
        /// One status read with a two-second wait. It returns whatever _epdStatus holds afterwards,
        /// which Issue and DeIssue then use for their flag checks.
        /// </summary>
        public EpdStatus GetStatus()
        {
            _stopHandleReadStatus = new AutoResetEvent(false);
            _epd.BeginReadStatus(ReadStatusComplete);
            _epd.Commit();
            _stopHandleReadStatus.WaitOne(2000);
            return _epdStatus;
        }
        /// <summary>
        /// Reads the device clock into _epdTime. On timeout it returns the previous reading, or
        /// null if none has been taken.
        /// </summary>
        public IEpdTime GetTime()
        {
            _stopHandleRealTimeClock = new AutoResetEvent(false);
            _epd.BeginReadRealTimeClock(ReadRealTimeClockComplete);
            _epd.Commit();
            _stopHandleRealTimeClock.WaitOne(2000);
            return _epdTime;
        }
        /// <summary>
        /// Every handler below follows the same pattern: return at once if _skipJob is set, call
        /// End to fetch the result into a field, then signal. If End throws, _skipJob is set and
        /// the event stays unsignalled, so the caller waits out its timeout.
        /// </summary>
        private void ReadRealTimeClockComplete(CompletionToken token)
        {
            if (_skipJob) return;
            try
            {
                _epd.EndReadRealTimeClock(token, out _epdTime);
                _stopHandleRealTimeClock.Set();
            }
            catch
            {
                _skipJob = true;
            }
        }
        /// <summary>
        /// Reads the serial number into _epdId, which is separate from the discovery id in
        /// DeviceID. On timeout it returns the previous value, which starts at 0.
        /// </summary>
        public uint GetSerialNumber()
        {
            _stopReadEpdSerialNum = new AutoResetEvent(false);
            _epd.BeginReadEpdSerialNum(ReadEpdSerialNumComplete);
            _epd.Commit();
            _stopReadEpdSerialNum.WaitOne(2000);
            return _epdId;
        }

        private void ReadEpdSerialNumComplete(CompletionToken token)
        {
            if (_skipJob) return;
            try
            {
                _epd.EndReadEpdSerialNum(token, out _epdId);
                _stopReadEpdSerialNum.Set();
            }
            catch
            {
                _skipJob = true;
            }
        }




        /// <summary>
        /// Mk3 only. The cast throws InvalidCastException before any request is sent when _epd does
        /// not implement IEpdMk3Interface. The result is kept in _epd3 because the callback ends
        /// the request through that field.
        /// </summary>
        public DoseProfileConfig ReadDoseProfileConfiguration()
        {
            _epd3 = (IEpdMk3Interface)_epd;
            _stopHandleReadDoseProfileConfiguration = new AutoResetEvent(false);
            _epd3.BeginReadDoseProfileConfiguration(ReadDoseProfileConfigurationComplete);
            _epd3.Commit();
            _stopHandleReadDoseProfileConfiguration.WaitOne(2000);
            return _ProfileConfiguration;
        }
        private void ReadDoseProfileConfigurationComplete(CompletionToken token)
        {
            if (_skipJob) return;
            try
            {
                _epd3.EndReadDoseProfileConfiguration(token, out _ProfileConfiguration);
                _stopHandleReadDoseProfileConfiguration.Set();
            }
            catch
            {
                _skipJob = true;
            }
        }
        /// <summary>
        /// Writes the host's local time from DateTime.Now, not UTC, to the device clock. Whether
        /// the one-second wait succeeded is not reported.
        /// </summary>
        public void TimeSync()
        {
            _epd3 = (IEpdMk3Interface)_epd;
            _stopHandleRealTimeClockWrite = new AutoResetEvent(false);
            _epd3.BeginWriteRealTimeClock(DateTime.Now, WriteRealTimeClockComplete);
            _epd3.Commit();
            _stopHandleRealTimeClockWrite.WaitOne(1000);
        }
        private void WriteRealTimeClockComplete(CompletionToken token)
        {
            if (_skipJob) return;
            try
            {
                _epd3.EndWriteRealTimeClock(token);
                _stopHandleRealTimeClockWrite.Set();
            }
            catch
            {
                _skipJob = true;
            }
        }
        /// <summary>
        /// Three Mk3 writes in the order interval, dose increment, measurand list, each committed
        /// and awaited before the next starts. If one fails, _skipJob is set: the later writes are
        /// still sent, but their callbacks no longer signal, so each wait runs its full second.
        /// </summary>
        public void WriteDoseProfileConfig(UInt16 Interval, float doseIncrement, MeasurementId[] ids)
        {
            _epd3 = (IEpdMk3Interface)_epd;
            _stopWriteDoseProfileConfigInterval = new AutoResetEvent(false);
            _epd3.BeginWriteDoseProfileInterval(Interval, WriteDoseProfileConfigIntervalComplete);
            _epd3.Commit();
            _stopWriteDoseProfileConfigInterval.WaitOne(1000);
            _stopWriteDoseProfileConfigIncremental = new AutoResetEvent(false);
            _epd3.BeginWriteDoseProfileDoseIncrement(doseIncrement, WriteDoseProfileConfigIncrementalComplete);
            _epd3.Commit();
            _stopWriteDoseProfileConfigIncremental.WaitOne(1000);
            _stopWriteDoseProfileConfigProfileMeasurands = new AutoResetEvent(false);
            _epd3.BeginWriteDoseProfileMeasurands(ids, WriteDoseProfileConfigMeasurandsComplete);
            _epd3.Commit();
            _stopWriteDoseProfileConfigProfileMeasurands.WaitOne(1000);
        }

        private void WriteDoseProfileConfigIntervalComplete(CompletionToken token)
        {
            if (_skipJob) return;
            try
            {
                _epd3.EndWriteDoseProfileInterval(token);
                _stopWriteDoseProfileConfigInterval.Set();
            }
            catch
            {
                _skipJob = true;
            }
        }
        private void WriteDoseProfileConfigIncrementalComplete(CompletionToken token)
        {
            if (_skipJob) return;
            try
            {
                _epd3.EndWriteDoseProfileDoseIncrement(token);
                _stopWriteDoseProfileConfigIncremental.Set();
            }
            catch
            {
                _skipJob = true;
            }
        }
        private void WriteDoseProfileConfigMeasurandsComplete(CompletionToken token)
        {
            if (_skipJob) return;
            try
            {
                _epd3.EndWriteDoseProfileMeasurands(token);
                _stopWriteDoseProfileConfigProfileMeasurands.Set();
            }
            catch
            {
                _skipJob = true;
            }
        }



        /// <summary>
        /// Sends both reads in one Commit, then waits for each. The result arrays are emptied
        /// first, so a read that times out or fails adds nothing and its values stay zero. Each
        /// measurement id fills one slot: Alpha goes to 1, Beta to 2, Gamma to 3 and Neutron10n to
        /// 4. Other ids are ignored, and if an id appears twice, the later entry wins.
        /// </summary>
        public EPDValues GetDoses()
        {
            _doseValues = new DoseValue[] { };
            _peakDoseRates = new PeakDoseRate[] { };
            var eMD = new EPDValues();
            // Both reads get an empty id list; the loops below map whatever ids the device
            // returns.
            MeasurementId[] ids = { };
            _stopHandleReadDoses = new AutoResetEvent(false);
            _stopHandleReadPeakRates = new AutoResetEvent(false);
            _epd.BeginReadDoses(ids, ReadDosesComplete);
            _epd.BeginReadPeakRates(ids, ReadPeakRatesComplete);
            _epd.Commit();
            _stopHandleReadDoses.WaitOne(2000);
            _stopHandleReadPeakRates.WaitOne(2000);
            eMD.Dose1 = 0;
            eMD.Dose2 = 0;
            eMD.Dose3 = 0;
            eMD.Dose4 = 0;
            eMD.Dose1Peak = 0;
            eMD.Dose2Peak = 0;
            eMD.Dose3Peak = 0;
            eMD.Dose4Peak = 0;
            // A measurand with no peak entry keeps this fixed early date as its peak time.
            eMD.Dose1PeakTimeUTC = new DateTime(1753, 1, 1);
            eMD.Dose2PeakTimeUTC = new DateTime(1753, 1, 1);
            eMD.Dose3PeakTimeUTC = new DateTime(1753, 1, 1);
            eMD.Dose4PeakTimeUTC = new DateTime(1753, 1, 1);
            // Only the first two totals are set, and only to zero; this method never reads total
            // dose.
            eMD.Dose1Total = 0;
            eMD.Dose2Total = 0;

            // Example: doses [{Gamma, 1.5}, {Alpha, 0.5}] give Dose3 = 1.5, Dose1 = 0.5, and Dose2
            // = Dose4 = 0.
            foreach (var dv in _doseValues)
            {
                switch (dv.Id)
                {
                    case MeasurementId.Alpha:
                        eMD.Dose1 = Convert.ToDecimal(dv.Value);
                        break;
                    case MeasurementId.Beta:
                        eMD.Dose2 = Convert.ToDecimal(dv.Value);
                        break;
                    case MeasurementId.Gamma:
                        eMD.Dose3 = Convert.ToDecimal(dv.Value);
                        break;
                    case MeasurementId.Neutron10n:
                        eMD.Dose4 = Convert.ToDecimal(dv.Value);
                        break;
                    default:
                        break;
                }
            }
            // Each peak value is copied together with its UTC time, so a slot's value and time
            // always come from the same entry.
            foreach (var pr in _peakDoseRates)
            {
                switch (pr.Id)
                {
                    case MeasurementId.Alpha:
                        eMD.Dose1Peak = Convert.ToDecimal(pr.Value);
                        eMD.Dose1PeakTimeUTC = pr.PeakTimeUtc.Utc;
                        break;
                    case MeasurementId.Beta:
                        eMD.Dose2Peak = Convert.ToDecimal(pr.Value);
                        eMD.Dose2PeakTimeUTC = pr.PeakTimeUtc.Utc;
                        break;
                    case MeasurementId.Gamma:
                        eMD.Dose3Peak = Convert.ToDecimal(pr.Value);
                        eMD.Dose3PeakTimeUTC = pr.PeakTimeUtc.Utc;
                        break;
                    case MeasurementId.Neutron10n:
                        eMD.Dose4Peak = Convert.ToDecimal(pr.Value);
                        eMD.Dose4PeakTimeUTC = pr.PeakTimeUtc.Utc;
                        break;
                    default:
                        break;
                }
            }
            return eMD;
        }
        /// <summary>
        /// Sends three clears, for the current dose, the total dose and the peak rates, each with
        /// its own Commit, then waits up to one second for each. Issue calls this after deissuing
        /// and before writing the new wearer.
        /// </summary>
        public void ClearDoses()
        {
            _stopHandleClearDose = new AutoResetEvent(false);
            _epd.BeginClearDose(ClearDoseComplete);
            _epd.Commit();

            _stopHandleClearTotalDose = new AutoResetEvent(false);
            _epd.BeginClearTotalDose(ClearTotalDoseComplete);
            _epd.Commit();

            _stopHandleClearPeakRates = new AutoResetEvent(false);
            _epd.BeginClearPeakRates(ClearPeakRatesComplete);
            _epd.Commit();

            _stopHandleClearDose.WaitOne(1000);
            _stopHandleClearTotalDose.WaitOne(1000);
            _stopHandleClearPeakRates.WaitOne(1000);
        }

        private void ClearDoseComplete(CompletionToken token)
        {
            if (_skipJob) return;
            try
            {
                _epd.EndClearDose(token);
                _stopHandleClearDose.Set();
            }
            catch
            {
                _skipJob = true;
            }
        }

        private void ClearTotalDoseComplete(CompletionToken token)
        {
            if (_skipJob) return;
            try
            {
                _epd.EndClearTotalDose(token);
                _stopHandleClearTotalDose.Set();
            }
            catch
            {
                _skipJob = true;
            }
        }

        private void ClearPeakRatesComplete(CompletionToken token)
        {
            if (_skipJob) return;
            try
            {
                _epd.EndClearPeakRates(token);
                _stopHandleClearPeakRates.Set();
            }
            catch
            {
                _skipJob = true;
            }
        }


        /// <summary>
        /// Reads the factory calibration date. If no read has ever finished, it returns
        /// default(DateTime).
        /// </summary>
        public DateTime FactoryCalDate()
        {
            _stopHandleReadFactoryCalDate = new AutoResetEvent(false);


            
            _epd.BeginReadFactoryCalDate(ReadFactoryCalDateComplete);
            _epd.Commit();
           
  
            _stopHandleReadFactoryCalDate.WaitOne(2000);
            return _FactoryCalDate;
        }
        private void ReadFactoryCalDateComplete(CompletionToken token)
        {
            if (_skipJob) return;
            try
            {
                _epd.EndReadFactoryCalDate(token, out _FactoryCalDate);
                _stopHandleReadFactoryCalDate.Set();
            }
            catch
            {
                _skipJob = true;
            }
        }
        /// <summary>
        /// Reads the calibration due date into _CalDueDate. If no read has ever finished, it
        /// returns default(DateTime).
        /// </summary>
        public DateTime CalDueDate()
        {
            _stopHandleReadCalDueDate = new AutoResetEvent(false);
            _epd.BeginReadCalDueDate(ReadCalDueDateComplete);
            _epd.Commit();
            _stopHandleReadCalDueDate.WaitOne(2000);
            return _CalDueDate;
        }
        /// <summary>
        /// Empties the profile array before reading, so a timeout returns an empty array. The
        /// five-second wait is the longest in this class, and the array stays in the field after
        /// the method returns.
        /// </summary>
        public DoseProfileRecordBase[] GetProfile()
        {
           _doseProfileRecordBase = new DoseProfileRecordBase[] { };
            _stopHandleReadDoseProfileDoseBase = new AutoResetEvent(false);       
            _epd.BeginReadDoseProfile(ReadDoseProfileComplete);   
            _epd.Commit();
            _stopHandleReadDoseProfileDoseBase.WaitOne(5000);
            return _doseProfileRecordBase;
        }

        /// <summary>
        /// Collects doses and peak rates before the device is deissued and switched off. Profile is
        /// taken from the last GetProfile call on this object, because DeIssue does not read the
        /// profile itself. Call GetProfile first to include it; otherwise Profile is an empty
        /// array. A read the reader refuses throws EpdReaderException before either step.
        /// </summary>
        public EPDValues DeIssue()
        {
            // This first status read seeds _epdStatus. If the later status read times out, the
            // deissue and switch-off checks fall back to this value.
            GetStatus();
            _doseValues = new DoseValue[] { };
            _peakDoseRates = new PeakDoseRate[] { };
            var eMD = new EPDValues();
            MeasurementId[] ids = { };
            _stopHandleReadDoses = new AutoResetEvent(false);
            _stopHandleReadPeakRates = new AutoResetEvent(false);
            _stopHandleReadDoseProfileDoseBase = new AutoResetEvent(false);

            // Both reads share one Commit, as in GetDoses. The arrays were emptied above, so a
            // timeout alone gives zero doses without setting _skipJob and without the exception
            // below.
            _epd.BeginReadDoses(ids, ReadDosesComplete);
            _epd.BeginReadPeakRates(ids, ReadPeakRatesComplete);
            _epd.Commit();
            _stopHandleReadDoses.WaitOne(2000);
            _stopHandleReadPeakRates.WaitOne(2000);
            // A read the reader refused leaves the EPD issued and on, and its doses unread.
            if (_skipJob)
                throw new EpdReaderException(
                    Program.Translate("EPD not found!") + System.Environment.NewLine +
                    Program.Translate("Please verify that dosimeter is attached to the reader device."));

            eMD.Profile = _doseProfileRecordBase;
            eMD.Dose1 = 0;
            eMD.Dose2 = 0;
            eMD.Dose3 = 0;
            eMD.Dose4 = 0;
            eMD.Dose1Peak = 0;
            eMD.Dose2Peak = 0;
            eMD.Dose3Peak = 0;
            eMD.Dose4Peak = 0;
            eMD.Dose1PeakTimeUTC = new DateTime(1753, 1, 1);
            eMD.Dose2PeakTimeUTC = new DateTime(1753, 1, 1);
            eMD.Dose3PeakTimeUTC = new DateTime(1753, 1, 1);
            eMD.Dose4PeakTimeUTC = new DateTime(1753, 1, 1);


            foreach (var dv in _doseValues)
            {
                switch (dv.Id)
                {
                    case MeasurementId.Alpha:
                        eMD.Dose1 = Convert.ToDecimal(dv.Value);
                        break;
                    case MeasurementId.Beta:
                        eMD.Dose2 = Convert.ToDecimal(dv.Value);
                        break;
                    case MeasurementId.Gamma:
                        eMD.Dose3 = Convert.ToDecimal(dv.Value);
                        break;
                    case MeasurementId.Neutron10n:
                        eMD.Dose4 = Convert.ToDecimal(dv.Value);
                        break;
                    default:
                        break;
                }
            }
            foreach (var pr in _peakDoseRates)
            {
                switch (pr.Id)
                {
                    case MeasurementId.Alpha:
                        eMD.Dose1Peak = Convert.ToDecimal(pr.Value);
                        eMD.Dose1PeakTimeUTC = pr.PeakTimeUtc.Utc;
                        break;
                    case MeasurementId.Beta:
                        eMD.Dose2Peak = Convert.ToDecimal(pr.Value);
                        eMD.Dose2PeakTimeUTC = pr.PeakTimeUtc.Utc;
                        break;
                    case MeasurementId.Gamma:
                        eMD.Dose3Peak = Convert.ToDecimal(pr.Value);
                        eMD.Dose3PeakTimeUTC = pr.PeakTimeUtc.Utc;
                        break;
                    case MeasurementId.Neutron10n:
                        eMD.Dose4Peak = Convert.ToDecimal(pr.Value);
                        eMD.Dose4PeakTimeUTC = pr.PeakTimeUtc.Utc;
                        break;
                    default:
                        break;
                }
            }

            // Status is read again after the doses, and its flags alone decide the two steps
            // below. A null status skips both.
            _stopHandleReadStatus = new AutoResetEvent(false);
            _epd.BeginReadStatus(ReadStatusComplete);
            _epd.Commit();
            _stopHandleReadStatus.WaitOne(1500);



            // Deissue comes before switch-off, and each is sent only if its flag is set. For
            // example, a status with Enabled but not Issued only switches the device off.
            if (_epdStatus != null && (_epdStatus.OperatingStatus & EpdOperatingStatus.Issued) !=
                    EpdOperatingStatus.None) 
            {
                _stopHandleDeissueEPD = new AutoResetEvent(false);
                _epd.BeginDeissueEPD(DeissueEPDComplete);
                _epd.Commit();
                _stopHandleDeissueEPD.WaitOne(1500);
            }
            if (_epdStatus != null && (_epdStatus.OperatingStatus & EpdOperatingStatus.Enabled) !=
            EpdOperatingStatus.None) 
            {
                _stopHandleWriteEpdOnOffState = new AutoResetEvent(false);
                // Passing false requests the off state. The outcome of the wait is not checked.
                _epd.BeginWriteEpdOnOffState(false, WriteEpdOnOffStateComplete);
                _epd.Commit();
                _stopHandleWriteEpdOnOffState.WaitOne(1500);
            }

            return eMD;
        }

        /// <summary>
        /// Prepares and issues the device in a fixed order: switch on if needed, deissue if still
        /// issued, clear doses, write the wearer ID and name, write thresholds when given, then
        /// issue. It returns the status read at the start, before any of these changes. If no
        /// status has ever been read, it returns null without sending any command. Timeouts and
        /// failures in the steps are not reported.
        /// </summary>
        public EpdStatus Issue(string wearerID, string wearerName, tEPDsDeviceThresholds DeviceThreshold)
        {
            // Here epdStatus and _epdStatus refer to the same object; no later step in this method
            // reads status again.
            EpdStatus epdStatus = GetStatus();

            if (_epdStatus != null)
            {
                // Only a device whose status lacks Enabled is sent the on command.
                if ((_epdStatus.OperatingStatus & EpdOperatingStatus.Enabled) != EpdOperatingStatus.Enabled)
                {
                    _stopHandleWriteEpdOnOffState = new AutoResetEvent(false);
                    _epd.BeginWriteEpdOnOffState(true, WriteEpdOnOffStateComplete);
                    _epd.Commit();

                    _stopHandleWriteEpdOnOffState.WaitOne(2000);
                }

                // A device that is already issued is deissued first, before its doses are cleared
                // and its wearer is replaced.
                if ((_epdStatus.OperatingStatus & EpdOperatingStatus.Issued) !=
                        EpdOperatingStatus.None) 
                {
                    _stopHandleDeissueEPD = new AutoResetEvent(false);
                    _epd.BeginDeissueEPD(DeissueEPDComplete);
                    _epd.Commit();
                    _stopHandleDeissueEPD.WaitOne(2000);
                }

                ClearDoses();



                // wearerID and wearerName are sent as given, with no length or null check here.
                // Each write is awaited before the next.
                _stopHandleWriteWearerIdPrimary = new AutoResetEvent(false);
                _epd.BeginWriteWearerId(WearerIdType.Primary, wearerID, WriteWearerIdPrimaryComplete);
                _epd.Commit();
                _stopHandleWriteWearerIdPrimary.WaitOne(2000);

                _stopHandleWriteWearerIdName = new AutoResetEvent(false);
                _epd.BeginWriteWearerId(WearerIdType.Name, wearerName, WriteWearerIdNameComplete);
                _epd.Commit();
                _stopHandleWriteWearerIdName.WaitOne(2000);

                // All four groups are built before the type is checked. A Shallow, HP10G or HP10N
                // value the record leaves empty is taken as 0.
                if (DeviceThreshold != null)
                {
                    // Each group holds four entries: Alarm, Warning, DoseRateAlarm and
                    // DoseRateWarning. For example, a DoseAlarmThreshold of 10 gives an Alarm
                    // entry of 10f.
                    AlarmThresholds alphaThresholds = new AlarmThresholds(MeasurementId.Alpha);
                    alphaThresholds.Thresholds.Add(new Mk3AlarmThresholdData(AlarmThresholdId.Alarm, (float)DeviceThreshold.DoseAlarmThreshold));
                    alphaThresholds.Thresholds.Add(new Mk3AlarmThresholdData(AlarmThresholdId.Warning, (float)DeviceThreshold.DoseWarningThreshold));
                    alphaThresholds.Thresholds.Add(new Mk3AlarmThresholdData(AlarmThresholdId.DoseRateAlarm, (float)DeviceThreshold.DoseRateAlarmThreshold));
                    alphaThresholds.Thresholds.Add(new Mk3AlarmThresholdData(AlarmThresholdId.DoseRateWarning, (float)DeviceThreshold.DoseRateWarningThreshold));

                    AlarmThresholds betaThresholds = new AlarmThresholds(MeasurementId.Beta);
                    betaThresholds.Thresholds.Add(new Mk3AlarmThresholdData(AlarmThresholdId.Alarm, (float)DeviceThreshold.DoseAlarmThresholdShallow.GetValueOrDefault()));
                    betaThresholds.Thresholds.Add(new Mk3AlarmThresholdData(AlarmThresholdId.Warning, (float)DeviceThreshold.DoseWarningThresholdShallow.GetValueOrDefault()));
                    betaThresholds.Thresholds.Add(new Mk3AlarmThresholdData(AlarmThresholdId.DoseRateAlarm, (float)DeviceThreshold.DoseRateAlarmThresholdShallow.GetValueOrDefault()));
                    betaThresholds.Thresholds.Add(new Mk3AlarmThresholdData(AlarmThresholdId.DoseRateWarning, (float)DeviceThreshold.DoseRateWarningThresholdShallow.GetValueOrDefault()));

                    AlarmThresholds gammaThresholds = new AlarmThresholds(MeasurementId.Gamma);
                    gammaThresholds.Thresholds.Add(new Mk3AlarmThresholdData(AlarmThresholdId.Alarm, (float)DeviceThreshold.DoseAlarmThresholdHP10G.GetValueOrDefault()));
                    gammaThresholds.Thresholds.Add(new Mk3AlarmThresholdData(AlarmThresholdId.Warning, (float)DeviceThreshold.DoseWarningThresholdHP10G.GetValueOrDefault()));
                    gammaThresholds.Thresholds.Add(new Mk3AlarmThresholdData(AlarmThresholdId.DoseRateAlarm, (float)DeviceThreshold.DoseRateAlarmThresholdHP10G.GetValueOrDefault()));
                    gammaThresholds.Thresholds.Add(new Mk3AlarmThresholdData(AlarmThresholdId.DoseRateWarning, (float)DeviceThreshold.DoseRateWarningThresholdHP10G.GetValueOrDefault()));

                    AlarmThresholds neutronThresholds = new AlarmThresholds(MeasurementId.Neutron10n);
                    neutronThresholds.Thresholds.Add(new Mk3AlarmThresholdData(AlarmThresholdId.Alarm, (float)DeviceThreshold.DoseAlarmThresholdHP10N.GetValueOrDefault()));
                    neutronThresholds.Thresholds.Add(new Mk3AlarmThresholdData(AlarmThresholdId.Warning, (float)DeviceThreshold.DoseWarningThresholdHP10N.GetValueOrDefault()));
                    neutronThresholds.Thresholds.Add(new Mk3AlarmThresholdData(AlarmThresholdId.DoseRateAlarm, (float)DeviceThreshold.DoseRateAlarmThresholdHP10N.GetValueOrDefault()));
                    neutronThresholds.Thresholds.Add(new Mk3AlarmThresholdData(AlarmThresholdId.DoseRateWarning, (float)DeviceThreshold.DoseRateWarningThresholdHP10N.GetValueOrDefault()));



                    // Chooses the write set by device class: EPD_N, which GetEPDType gives both
                    // neutron models. InitDevice must have read the type first. Otherwise
                    // _EPDType is Unknown and the else branch runs.
                    if(_EPDType == DosiBase.Classes.EPDType.EPD_N)
                    {
                        // For EPD_N, three groups are written in turn: alpha, gamma, then neutron.
                        // The event field is recreated before each write, and each write is
                        // awaited before the next is sent.
                        _stopHandleWriteAlarmThresholds = new AutoResetEvent(false);
                        _epd.BeginWriteAlarmThresholds(alphaThresholds, WriteAlarmThresholdsComplete);
                        _epd.Commit();
                        _stopHandleWriteAlarmThresholds.WaitOne(1500);

                        _stopHandleWriteAlarmThresholds = new AutoResetEvent(false);
                        _epd.BeginWriteAlarmThresholds(gammaThresholds, WriteAlarmThresholdsComplete);
                        _epd.Commit();
                        _stopHandleWriteAlarmThresholds.WaitOne(1500);

                        _stopHandleWriteAlarmThresholds = new AutoResetEvent(false);
                        _epd.BeginWriteAlarmThresholds(neutronThresholds, WriteAlarmThresholdsComplete);
                        _epd.Commit();
                        _stopHandleWriteAlarmThresholds.WaitOne(1500);
                    }
                    else
                    {
                        // Any type other than EPD_N gets two writes, beta then alpha.
                        _stopHandleWriteAlarmThresholds = new AutoResetEvent(false);
                        _epd.BeginWriteAlarmThresholds(betaThresholds, WriteAlarmThresholdsComplete);
                        _epd.Commit();
                        _stopHandleWriteAlarmThresholds.WaitOne(1500);

                        _stopHandleWriteAlarmThresholds = new AutoResetEvent(false);
                        _epd.BeginWriteAlarmThresholds(alphaThresholds, WriteAlarmThresholdsComplete);
                        _epd.Commit();
                        _stopHandleWriteAlarmThresholds.WaitOne(1500);
                    }

                }

                // Issue is sent even if earlier steps failed or timed out. It is the last command,
                // so the device is issued with whatever wearer and thresholds were actually
                // accepted.
                _stopHandleIssueEPD = new AutoResetEvent(false);
                _epd.BeginIssueEPD(IssueEPDComplete);
                _epd.Commit();
                _stopHandleIssueEPD.WaitOne(2000);
                return epdStatus;
            }
            return null;
        }

        private void ReadAlarmThresholdsComplete(CompletionToken token)
        {
            if (_skipJob) return;
            try
            {
                _epd.EndReadAlarmThresholds(token, out _thresholds);
                _stopHandleReadAlarmThresholds.Set();
            }
            catch
            {
                _skipJob = true;
            }
        }
        private void WriteAlarmThresholdsComplete(CompletionToken token)
        {
            if (_skipJob) return;
            try
            {
                _epd.EndWriteAlarmThresholds(token);
                _stopHandleWriteAlarmThresholds.Set();
            }
            catch
            {
                _skipJob = true;
            }
        }
        private void WriteEpdOnOffStateComplete(CompletionToken token)
        {
            if (_skipJob) return;

            try
            {
                _epd.EndWriteEpdOnOffState(token);
                _stopHandleWriteEpdOnOffState.Set();
            }
            catch
            {
                _skipJob = true;
            }
        }
        /// <summary>
        /// Replaces _epdStatus only on success; a failing read leaves the previous status in place.
        /// </summary>
        private void ReadStatusComplete(CompletionToken token)
        {
            if (_skipJob) return;
            try
            {
                _epd.EndReadStatus(token, out _epdStatus);
                _stopHandleReadStatus.Set();
            }
            catch
            {
                _skipJob = true;
            }
        }
        /// <summary>
        /// Unlike most handlers, Set is outside the try. A failing End therefore still releases the
        /// waiting caller at once, while also setting _skipJob for every later callback.
        /// </summary>
        private void DeissueEPDComplete(CompletionToken token)
        {
            if (_skipJob) return;
            try
            {
                _epd.EndDeissueEPD(token);
            }
            catch
            {
                _skipJob = true;
            }
            _stopHandleDeissueEPD.Set();
        }
        private void WriteWearerIdPrimaryComplete(CompletionToken token)
        {
            if (_skipJob) return;
            try
            {
                _epd.EndWriteWearerId(token);
                _stopHandleWriteWearerIdPrimary.Set();
            }
            catch
            {
                _skipJob = true;
            }
        }
        private void WriteWearerIdNameComplete(CompletionToken token)
        {
            if (_skipJob) return;
            try
            {
                _epd.EndWriteWearerId(token);
                _stopHandleWriteWearerIdName.Set();
            }
            catch
            {
                _skipJob = true;
            }
        }

        /// <summary>
        /// As in DeissueEPDComplete, Set runs after the try, so the caller is released even when
        /// End throws; it is skipped only when _skipJob was already set.
        /// </summary>
        private void IssueEPDComplete(CompletionToken token)
        {
            if (_skipJob) return;
            try
            {
                _epd.EndIssueEPD(token);
            }
            catch
            {
                _skipJob = true;
            }
            _stopHandleIssueEPD.Set();
        }
        private void ReadCalDueDateComplete(CompletionToken token)
        {
            if (_skipJob) return;
            try
            {
                _epd.EndReadCalDueDate(token, out _CalDueDate);
                _stopHandleReadCalDueDate.Set();
            }
            catch
            {
                _skipJob = true;
            }
        }
        /// <summary>
        /// Writes the profile array straight into the field that GetProfile returns and DeIssue
        /// copies.
        /// </summary>
        private void ReadDoseProfileComplete(CompletionToken token)
        {
            if (_skipJob) return;
            try
            {
                _epd.EndReadDoseProfile(token, out _doseProfileRecordBase);
                _stopHandleReadDoseProfileDoseBase.Set();
            }
            catch
            {
                _skipJob = true;
            }
        }
        /// <summary>
        /// The time stamp returned with the doses is discarded; only the DoseValue array is kept.
        /// </summary>
        private void ReadDosesComplete(CompletionToken token)
        {
            if (_skipJob) return;
            try
            {
                IEpdTime epd_time;
                _epd.EndReadDoses(token, out _doseValues, out epd_time);
                _stopHandleReadDoses.Set();
            }
            catch
            {
                _skipJob = true;
            }
        }
        /// <summary>
        /// Replaces _peakDoseRates with the returned array, which GetDoses and DeIssue then map by
        /// measurement id.
        /// </summary>
        private void ReadPeakRatesComplete(CompletionToken token)
        {
            if (_skipJob) return;
            try
            {
                _epd.EndReadPeakRates(token, out _peakDoseRates);
                _stopHandleReadPeakRates.Set();
            }
            catch
            {
                _skipJob = true;
            }
        }
        /// <summary>
        /// The class and the display name both come from the same raw type code. For example, code
        /// 20 gives EPD_G and the name "EPD3 Gamma".
        /// </summary>
        private void ReadEpdTypeComplete(CompletionToken token)
        {
            if (_skipJob) return;
            EpdType epdType;
            try
            {
                _epd.EndReadEpdType(token, out epdType);
                _EPDType = GetEPDType(epdType);
                _EPDTypeName = GetEPDTypeName(epdType);
                _stopHandleReadEpdType.Set();
            }
            catch
            {
                _skipJob = true;
            }
        }

        /// <summary>
        /// Writes straight into _wearerID; the returned id type is not checked against Primary.
        /// </summary>
        private void ReadWearerIdPrimaryComplete(CompletionToken token)
        {
            if (_skipJob) return;
            try
            {
                WearerIdType wearerIdType; // the type of ID found
                _epd.EndReadWearerId(token, out _wearerID, out wearerIdType);
                _stopHandleReadWearerIdPrimary.Set();
            }
            catch
            {
                _skipJob = true;
            }
        }

        private void ReadWearerIdNameComplete(CompletionToken token)
        {
            if (_skipJob) return;
            try
            {
                WearerIdType wearerIdType;
                _epd.EndReadWearerId(token, out _wearerName, out wearerIdType);
                _stopHandleReadWearerIdName.Set();
            }
            catch
            {
                _skipJob = true;
            }
        }
        /// <summary>
        /// Of the six identity outputs, only the hardware compatibility and software versions are
        /// kept, as strings from Version.ToString. A null version throws here and sets _skipJob.
        /// </summary>
        private void ReadEpdIdentitiesComplete(CompletionToken token)
        {
            if (_skipJob) return;
            try
            {
                UInt32 epdId;
                EpdType epdType;
                uint applicationId;
                Version hardwareCompatibilityVersion;
                Version softwareVersion;
                string comChannel;
                _epd.EndReadEpdIdentities(token, out epdId, out epdType, out applicationId, out hardwareCompatibilityVersion, out softwareVersion, out comChannel);
                _HardVersion = hardwareCompatibilityVersion.ToString();
                _SoftVersion = softwareVersion.ToString();
                _stopHandleReadEpdIdentities.Set();
            }
            catch
            {
                _skipJob = true;
            }
        }


        /// <summary>
        /// Maps both the DosiBase enum values and the raw codes 4, 20 and 7 onto three classes;
        /// GetEPDTypeName names the raw codes as EPD3 models. The enum values must differ from
        /// these literals, since duplicate case labels do not compile. Keep this switch,
        /// GetEPDTypeName and the type check in Issue in step.
        /// </summary>
        private EPDType GetEPDType(EpdType epdType)
        {
            // Casting to int lets the library's EpdType code be compared with both the DosiBase
            // EPDType values and the literal codes.
            switch ((int)epdType)
            {
                case (int)DosiBase.Classes.EPDType.EPD_BG:
                    return DosiBase.Classes.EPDType.EPD_BG;
                case (int)DosiBase.Classes.EPDType.EPD_G:
                    return DosiBase.Classes.EPDType.EPD_G;
                case (int)DosiBase.Classes.EPDType.EPD_N:
                    return DosiBase.Classes.EPDType.EPD_N;
                // Literal codes follow: for example, code 4 gives EPD_BG, and any code not listed
                // gives Unknown.
                case 4:
                    return DosiBase.Classes.EPDType.EPD_BG;
                case 20:
                    return DosiBase.Classes.EPDType.EPD_G;
                case 7:
                    return DosiBase.Classes.EPDType.EPD_N;
                default:
                    return DosiBase.Classes.EPDType.Unknown;
            }
        }
        /// <summary>
        /// Returns the display string kept in EPDTypeName. Codes equal to the DosiBase enum values
        /// are named as EPD2 models, and any other code gives "Unknown".
        /// </summary>
        private string GetEPDTypeName(EpdType epdType)
        {
            switch ((int)epdType)
            {
                case (int)DosiBase.Classes.EPDType.EPD_BG:
                    return "EPD2 Beta,Gamma";
                case (int)DosiBase.Classes.EPDType.EPD_G:
                    return "EPD2 Gamma";
                case (int)DosiBase.Classes.EPDType.EPD_N:
                    return "EPD2 Neutron";
                case 4:
                    return "EPD3 Beta,Gamma";
                case 20:
                    return "EPD3 Gamma";
                case 7:
                    return "EPD3 Neutron";
                default:
                    return "Unknown";
            }
        }
        /// <summary>
        /// Returns a constant result with no device access.
        /// </summary>
        public bool AreWarnings()
        {
            return false;
        }

        /// <summary>
        /// Always returns true, with no check against the device or its status.
        /// </summary>
        public bool IssueAccept()
        {
            return true;
        }

    }


}
