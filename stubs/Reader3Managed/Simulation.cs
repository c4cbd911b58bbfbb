// Stand-in for the EPD reader's SDK: simulates one reader with at most one EPD attached.
// The simulated reader and EPD; the EPD itself is described in EpdFile.cs.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Reader3Managed.Common;
using Reader3Managed.Mk3;

namespace Reader3Managed
{
    internal sealed class SimulatedStack : IEpdStack
    {
        private const int WatchMilliseconds = 250;
        private readonly List<SimulatedEpd> _inUse = new List<SimulatedEpd>();
        private string _portName = "";
        private Timer _watch;

        public event EventHandler<DiscoveryEventArgs> EpdsDiscovered;
        public event EventHandler<ConnectEventArgs> EpdRemoved;

        /// <summary>Any port name opens.</summary>
        public void Open(string portName)
        {
            _portName = portName ?? "";
            _watch?.Dispose();
            _watch = new Timer(_ => Watch(), null, WatchMilliseconds, WatchMilliseconds);
        }

        public void Close()
        {
            _watch?.Dispose();
            _watch = null;
        }

        public void StartDiscovery()
        {
            EpdState state = EpdFile.Discover();
            var found = new List<DiscoveryId>();
            if (state != null)
                found.Add(new DiscoveryId(state.Serial, state.Generation));
            ThreadPool.QueueUserWorkItem(_ => EpdsDiscovered?.Invoke(this, new DiscoveryEventArgs(found)));
        }

        public IEpdInterface CreateEpd(DiscoveryId id)
        {
            EpdState state = EpdFile.Find(id.Id);
            if (state == null)
                return null;
            SimulatedEpd epd = state.Generation == EpdGeneration.Mk3
                ? new SimulatedMk3Epd(state, id, _portName)
                : new SimulatedEpd(state, id, _portName);
            lock (_inUse)
                _inUse.Add(epd);
            return epd;
        }

        public void ReleaseEpd(IEpdInterface epd)
        {
            lock (_inUse)
                _inUse.Remove(epd as SimulatedEpd);
        }

        /// <summary>An EPD in use whose file has changed or gone has been taken off the reader.</summary>
        private void Watch()
        {
            string text;
            try
            {
                text = EpdFile.ReadText();
            }
            catch (Exception)
            {
                return; // The file is being written; look again at the next tick.
            }
            List<SimulatedEpd> removed;
            lock (_inUse)
            {
                removed = _inUse.Where(e => e.State.SeedText != text).ToList();
                _inUse.RemoveAll(removed.Contains);
            }
            foreach (SimulatedEpd epd in removed)
            {
                var args = new ConnectEventArgs(epd.Id);
                epd.Remove(args);
                EpdRemoved?.Invoke(this, args);
            }
        }
    }

    internal class SimulatedEpd : IEpdInterface
    {
        private readonly List<Action> _queued = new List<Action>();
        private readonly string _portName;
        private volatile bool _removed;

        internal SimulatedEpd(EpdState state, DiscoveryId id, string portName)
        {
            State = state;
            Id = id;
            _portName = portName;
        }

        internal EpdState State { get; }
        internal DiscoveryId Id { get; }

        public event EventHandler<ConnectEventArgs> Disconnected;

        /// <summary>The simulated EPD needs no connection step.</summary>
        public void Connect(bool connect)
        {
        }

        public void Commit()
        {
            Action[] batch;
            lock (_queued)
            {
                batch = _queued.ToArray();
                _queued.Clear();
            }
            if (batch.Length > 0)
                ThreadPool.QueueUserWorkItem(_ => Array.ForEach(batch, run => run()));
        }

        /// <summary>Taken off the reader: later requests fail in their End* method.</summary>
        internal void Remove(ConnectEventArgs args)
        {
            _removed = true;
            Disconnected?.Invoke(this, args);
        }

        /// <summary>Queues a request; run() works on the locked state and returns the End* values.</summary>
        protected void Queue(string operation, CompletionCallback callback, Func<object[]> run)
        {
            lock (_queued)
                _queued.Add(() =>
                {
                    CompletionToken token;
                    try
                    {
                        if (_removed)
                            throw new InvalidOperationException("The EPD is no longer on the reader.");
                        lock (State)
                            token = new CompletionToken(operation, run(), null);
                    }
                    catch (Exception ex)
                    {
                        token = new CompletionToken(operation, null, ex);
                    }
                    callback?.Invoke(token);
                });
        }

        protected static readonly object[] None = new object[0];

        private static MeasurementId[] AllIfEmpty(MeasurementId[] ids) =>
            ids == null || ids.Length == 0 ? (MeasurementId[])Enum.GetValues(typeof(MeasurementId)) : ids.ToArray();

        public void BeginReadEpdType(CompletionCallback callback) =>
            Queue("ReadEpdType", callback, () => new object[] { State.Type });
        public void EndReadEpdType(CompletionToken token, out EpdType epdType) =>
            epdType = (EpdType)token.Result("ReadEpdType")[0];

        public void BeginReadWearerId(WearerIdType idType, CompletionCallback callback) =>
            Queue("ReadWearerId", callback, () => new object[] { idType == WearerIdType.Name ? State.WearerName : State.WearerId, idType });
        public void EndReadWearerId(CompletionToken token, out string wearerId, out WearerIdType idType)
        {
            object[] r = token.Result("ReadWearerId");
            wearerId = (string)r[0];
            idType = (WearerIdType)r[1];
        }

        public void BeginReadEpdIdentities(CompletionCallback callback) =>
            Queue("ReadEpdIdentities", callback, () => new object[] { State.Serial, State.Type, State.Hardware, State.Software });
        public void EndReadEpdIdentities(CompletionToken token, out uint epdId, out EpdType epdType, out uint applicationId,
            out Version hardwareCompatibilityVersion, out Version softwareVersion, out string comChannel)
        {
            object[] r = token.Result("ReadEpdIdentities");
            epdId = (uint)r[0];
            epdType = (EpdType)r[1];
            applicationId = 0;
            hardwareCompatibilityVersion = (Version)r[2];
            softwareVersion = (Version)r[3];
            comChannel = _portName;
        }

        public void BeginReadStatus(CompletionCallback callback) =>
            Queue("ReadStatus", callback, () =>
            {
                MeasurementId[] alarms = State.Doses
                    .Where(d => State.Thresholds.TryGetValue(d.Key, out var t) && t.TryGetValue(AlarmThresholdId.Alarm, out float alarm)
                        && alarm > 0 && d.Value >= alarm)
                    .Select(d => d.Key).OrderBy(id => id).ToArray();
                return new object[] { new EpdStatus(State.Operating, State.IssueCount, alarms) };
            });
        public void EndReadStatus(CompletionToken token, out EpdStatus status) =>
            status = (EpdStatus)token.Result("ReadStatus")[0];

        public void BeginReadRealTimeClock(CompletionCallback callback) =>
            Queue("ReadRealTimeClock", callback, () => new object[] { new EpdTime(State.ClockUtc) });
        public void EndReadRealTimeClock(CompletionToken token, out IEpdTime time) =>
            time = (IEpdTime)token.Result("ReadRealTimeClock")[0];

        public void BeginReadEpdSerialNum(CompletionCallback callback) =>
            Queue("ReadEpdSerialNum", callback, () => new object[] { State.Serial });
        public void EndReadEpdSerialNum(CompletionToken token, out uint serialNumber) =>
            serialNumber = (uint)token.Result("ReadEpdSerialNum")[0];

        public void BeginReadDoses(MeasurementId[] ids, CompletionCallback callback)
        {
            MeasurementId[] wanted = AllIfEmpty(ids);
            Queue("ReadDoses", callback, () => new object[]
            {
                wanted.Select(id => new DoseValue(id, State.Doses[id])).ToArray(),
                new EpdTime(State.ClockUtc)
            });
        }
        public void EndReadDoses(CompletionToken token, out DoseValue[] doses, out IEpdTime time)
        {
            object[] r = token.Result("ReadDoses");
            doses = (DoseValue[])r[0];
            time = (IEpdTime)r[1];
        }

        public void BeginReadPeakRates(MeasurementId[] ids, CompletionCallback callback)
        {
            MeasurementId[] wanted = AllIfEmpty(ids);
            Queue("ReadPeakRates", callback, () => new object[]
            {
                wanted.Where(State.Peaks.ContainsKey)
                    .Select(id => new PeakDoseRate(id, State.Peaks[id], new EpdTime(State.PeakTimes[id]))).ToArray()
            });
        }
        public void EndReadPeakRates(CompletionToken token, out PeakDoseRate[] peakRates) =>
            peakRates = (PeakDoseRate[])token.Result("ReadPeakRates")[0];

        public void BeginClearDose(CompletionCallback callback) =>
            Queue("ClearDose", callback, () =>
            {
                foreach (MeasurementId id in State.Doses.Keys.ToList())
                    State.Doses[id] = 0;
                return None;
            });
        public void EndClearDose(CompletionToken token) => token.Result("ClearDose");

        /// <summary>The lifetime total dose cannot be read through this interface, so none is kept.</summary>
        public void BeginClearTotalDose(CompletionCallback callback) =>
            Queue("ClearTotalDose", callback, () => None);
        public void EndClearTotalDose(CompletionToken token) => token.Result("ClearTotalDose");

        public void BeginClearPeakRates(CompletionCallback callback) =>
            Queue("ClearPeakRates", callback, () =>
            {
                State.Peaks.Clear();
                State.PeakTimes.Clear();
                return None;
            });
        public void EndClearPeakRates(CompletionToken token) => token.Result("ClearPeakRates");

        public void BeginReadFactoryCalDate(CompletionCallback callback) =>
            Queue("ReadFactoryCalDate", callback, () => new object[] { State.FactoryCal });
        public void EndReadFactoryCalDate(CompletionToken token, out DateTime date) =>
            date = (DateTime)token.Result("ReadFactoryCalDate")[0];

        public void BeginReadCalDueDate(CompletionCallback callback) =>
            Queue("ReadCalDueDate", callback, () => new object[] { State.CalDue });
        public void EndReadCalDueDate(CompletionToken token, out DateTime date) =>
            date = (DateTime)token.Result("ReadCalDueDate")[0];

        /// <summary>The simulated EPD records no dose profile: always an empty array.</summary>
        public void BeginReadDoseProfile(CompletionCallback callback) =>
            Queue("ReadDoseProfile", callback, () => new object[] { new DoseProfileRecordBase[0] });
        public void EndReadDoseProfile(CompletionToken token, out DoseProfileRecordBase[] records) =>
            records = (DoseProfileRecordBase[])token.Result("ReadDoseProfile")[0];

        public void BeginIssueEPD(CompletionCallback callback) =>
            Queue("IssueEPD", callback, () =>
            {
                State.Operating |= EpdOperatingStatus.Issued;
                State.IssueCount++;
                return None;
            });
        public void EndIssueEPD(CompletionToken token) => token.Result("IssueEPD");

        public void BeginDeissueEPD(CompletionCallback callback) =>
            Queue("DeissueEPD", callback, () =>
            {
                State.Operating &= ~EpdOperatingStatus.Issued;
                return None;
            });
        public void EndDeissueEPD(CompletionToken token) => token.Result("DeissueEPD");

        public void BeginWriteEpdOnOffState(bool on, CompletionCallback callback) =>
            Queue("WriteEpdOnOffState", callback, () =>
            {
                State.Operating = on ? State.Operating | EpdOperatingStatus.Enabled : State.Operating & ~EpdOperatingStatus.Enabled;
                return None;
            });
        public void EndWriteEpdOnOffState(CompletionToken token) => token.Result("WriteEpdOnOffState");

        public void BeginWriteWearerId(WearerIdType idType, string wearerId, CompletionCallback callback) =>
            Queue("WriteWearerId", callback, () =>
            {
                if (idType == WearerIdType.Name)
                    State.WearerName = wearerId ?? "";
                else
                    State.WearerId = wearerId ?? "";
                return None;
            });
        public void EndWriteWearerId(CompletionToken token) => token.Result("WriteWearerId");

        public void BeginWriteAlarmThresholds(AlarmThresholds thresholds, CompletionCallback callback)
        {
            MeasurementId measurement = thresholds.Measurement;
            AlarmThresholdData[] values = thresholds.Thresholds.ToArray();
            Queue("WriteAlarmThresholds", callback, () =>
            {
                if (!State.Thresholds.TryGetValue(measurement, out var stored))
                    State.Thresholds[measurement] = stored = new Dictionary<AlarmThresholdId, float>();
                foreach (AlarmThresholdData value in values)
                    stored[value.Id] = value.Value;
                return None;
            });
        }
        public void EndWriteAlarmThresholds(CompletionToken token) => token.Result("WriteAlarmThresholds");

        public void BeginReadAlarmThresholds(MeasurementId measurement, CompletionCallback callback) =>
            Queue("ReadAlarmThresholds", callback, () =>
            {
                var thresholds = new AlarmThresholds(measurement);
                if (State.Thresholds.TryGetValue(measurement, out var stored))
                    foreach (var value in stored.OrderBy(t => t.Key))
                        thresholds.Thresholds.Add(new Mk3AlarmThresholdData(value.Key, value.Value));
                return new object[] { thresholds };
            });
        public void EndReadAlarmThresholds(CompletionToken token, out AlarmThresholds thresholds) =>
            thresholds = (AlarmThresholds)token.Result("ReadAlarmThresholds")[0];
    }

    internal sealed class SimulatedMk3Epd : SimulatedEpd, IEpdMk3Interface
    {
        internal SimulatedMk3Epd(EpdState state, DiscoveryId id, string portName)
            : base(state, id, portName)
        {
        }

        public void BeginReadDoseProfileConfiguration(CompletionCallback callback) =>
            Queue("ReadDoseProfileConfiguration", callback, () => new object[]
            {
                new DoseProfileConfig(State.ProfileInterval, State.ProfileDoseIncrement, State.ProfileMeasurands.ToArray())
            });
        public void EndReadDoseProfileConfiguration(CompletionToken token, out DoseProfileConfig config) =>
            config = (DoseProfileConfig)token.Result("ReadDoseProfileConfiguration")[0];

        public void BeginWriteRealTimeClock(DateTime time, CompletionCallback callback) =>
            Queue("WriteRealTimeClock", callback, () =>
            {
                DateTime utc = time.Kind == DateTimeKind.Utc ? time : time.ToUniversalTime();
                State.ClockOffset = utc - DateTime.UtcNow;
                return None;
            });
        public void EndWriteRealTimeClock(CompletionToken token) => token.Result("WriteRealTimeClock");

        public void BeginWriteDoseProfileInterval(ushort interval, CompletionCallback callback) =>
            Queue("WriteDoseProfileInterval", callback, () =>
            {
                State.ProfileInterval = interval;
                return None;
            });
        public void EndWriteDoseProfileInterval(CompletionToken token) => token.Result("WriteDoseProfileInterval");

        public void BeginWriteDoseProfileDoseIncrement(float doseIncrement, CompletionCallback callback) =>
            Queue("WriteDoseProfileDoseIncrement", callback, () =>
            {
                State.ProfileDoseIncrement = doseIncrement;
                return None;
            });
        public void EndWriteDoseProfileDoseIncrement(CompletionToken token) => token.Result("WriteDoseProfileDoseIncrement");

        public void BeginWriteDoseProfileMeasurands(MeasurementId[] ids, CompletionCallback callback)
        {
            MeasurementId[] measurands = ids?.ToArray() ?? new MeasurementId[0];
            Queue("WriteDoseProfileMeasurands", callback, () =>
            {
                State.ProfileMeasurands = measurands;
                return None;
            });
        }
        public void EndWriteDoseProfileMeasurands(CompletionToken token) => token.Result("WriteDoseProfileMeasurands");
    }
}
