// Stand-in for the EPD reader's SDK: simulates one reader with at most one EPD attached.
// Shared value types, enums and event arguments.
using System;
using System.Collections.Generic;

namespace Reader3Managed.Common
{
    public enum EpdGeneration
    {
        Mk2,
        Mk3
    }

    /// <summary>Device type code. Any code may be used; the named ones are the Mk3 types.</summary>
    public enum EpdType
    {
        Unknown = 0,
        Mk3BetaGamma = 4,
        Mk3Neutron = 7,
        Mk3Gamma = 20
    }

    public enum WearerIdType
    {
        Primary,
        Name
    }

    public enum MeasurementId
    {
        Alpha,
        Beta,
        Gamma,
        Neutron10n
    }

    public enum AlarmThresholdId
    {
        Alarm,
        Warning,
        DoseRateAlarm,
        DoseRateWarning
    }

    [Flags]
    public enum EpdOperatingStatus : uint
    {
        None = 0,
        Issued = 1,
        Enabled = 2
    }

    /// <summary>Identifies an EPD found by discovery. Id is the EPD's serial number.</summary>
    public sealed class DiscoveryId
    {
        internal DiscoveryId(uint id, EpdGeneration gen)
        {
            Id = id;
            Gen = gen;
        }

        public uint Id { get; }
        public EpdGeneration Gen { get; }

        public override string ToString() => Id + " (" + Gen + ")";
    }

    public class DiscoveryEventArgs : EventArgs
    {
        public DiscoveryEventArgs(IList<DiscoveryId> discoveredEpds)
        {
            DiscoveredEpds = discoveredEpds;
        }

        public IList<DiscoveryId> DiscoveredEpds { get; }
    }

    public class ConnectEventArgs : EventArgs
    {
        public ConnectEventArgs(DiscoveryId epdId)
        {
            EpdId = epdId;
        }

        public DiscoveryId EpdId { get; }
    }

    /// <summary>Called on a worker thread when a committed request has run.</summary>
    public delegate void CompletionCallback(CompletionToken token);

    /// <summary>The outcome of one request; pass it to the matching End* method.</summary>
    public sealed class CompletionToken
    {
        private readonly string _operation;
        private readonly object[] _values;
        private readonly Exception _error;

        internal CompletionToken(string operation, object[] values, Exception error)
        {
            _operation = operation;
            _values = values;
            _error = error;
        }

        internal object[] Result(string operation)
        {
            if (operation != _operation)
                throw new ArgumentException("The token belongs to " + _operation + ", not " + operation + ".");
            if (_error != null)
                throw new InvalidOperationException(_error.Message, _error);
            return _values;
        }
    }

    public interface IEpdTime
    {
        DateTime Utc { get; }
    }

    internal sealed class EpdTime : IEpdTime
    {
        internal EpdTime(DateTime utc)
        {
            Utc = DateTime.SpecifyKind(utc, DateTimeKind.Utc);
        }

        public DateTime Utc { get; }

        public override string ToString() => Utc.ToString("o");
    }

    public class EpdStatus
    {
        internal EpdStatus(EpdOperatingStatus operatingStatus, ushort issueCount, MeasurementId[] doseAlarms)
        {
            OperatingStatus = operatingStatus;
            IssueCount = issueCount;
            DoseAlarms = doseAlarms;
            // Bit 0: at least one dose alarm threshold has been reached.
            AlarmStatus = doseAlarms.Length > 0 ? 1u : 0u;
        }

        public EpdOperatingStatus OperatingStatus { get; }
        public uint FaultStatus { get; } = 0;
        public uint AlarmStatus { get; }
        public uint OtherBits { get; } = 0;
        public ushort IssueCount { get; }
        public ushort FaultCode { get; } = 0;
        public string FaultCodeDecoded { get; } = "No fault";
        /// <summary>Measurands whose dose has reached their Alarm threshold (empty if none).</summary>
        public MeasurementId[] DoseAlarms { get; }
    }

    public class DoseValue
    {
        internal DoseValue(MeasurementId id, double value)
        {
            Id = id;
            Value = value;
        }

        public MeasurementId Id { get; }
        public double Value { get; }
    }

    public class PeakDoseRate
    {
        internal PeakDoseRate(MeasurementId id, double value, IEpdTime peakTimeUtc)
        {
            Id = id;
            Value = value;
            PeakTimeUtc = peakTimeUtc;
        }

        public MeasurementId Id { get; }
        public double Value { get; }
        public IEpdTime PeakTimeUtc { get; }
    }

    /// <summary>One record of the dose profile. The simulated EPD records no profile.</summary>
    public class DoseProfileRecordBase
    {
    }

    public class AlarmThresholdData
    {
        protected AlarmThresholdData(AlarmThresholdId id, float value)
        {
            Id = id;
            Value = value;
        }

        public AlarmThresholdId Id { get; }
        public float Value { get; }
    }

    /// <summary>The alarm thresholds of one measurand.</summary>
    public class AlarmThresholds
    {
        public AlarmThresholds(MeasurementId measurement)
        {
            Measurement = measurement;
        }

        public MeasurementId Measurement { get; }
        public List<AlarmThresholdData> Thresholds { get; } = new List<AlarmThresholdData>();
    }
}
