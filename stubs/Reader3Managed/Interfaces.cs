// Stand-in for the EPD reader's SDK: simulates one reader with at most one EPD attached.
// The reader (stack) and EPD interfaces.
using System;
using Reader3Managed.Common;

namespace Reader3Managed
{
    public static class StackFactory
    {
        public static IEpdStack CreateInterface() => new SimulatedStack();
    }

    /// <summary>A reader on one serial port.</summary>
    public interface IEpdStack
    {
        /// <summary>Raised on a worker thread when a discovery has finished (the list may be empty).</summary>
        event EventHandler<DiscoveryEventArgs> EpdsDiscovered;
        /// <summary>Raised on a worker thread when an EPD is taken off the reader.</summary>
        event EventHandler<ConnectEventArgs> EpdRemoved;

        void Open(string portName);
        void StartDiscovery();
        /// <summary>Returns null when the EPD is no longer known.</summary>
        IEpdInterface CreateEpd(DiscoveryId id);
        void ReleaseEpd(IEpdInterface epd);
        void Close();
    }

    /// <summary>
    /// One EPD. Begin* requests are queued and run, in order, on a worker thread after Commit();
    /// each then calls its callback, whose token the matching End* method turns into the result.
    /// </summary>
    public interface IEpdInterface
    {
        /// <summary>Raised on a worker thread when the EPD is taken off the reader.</summary>
        event EventHandler<ConnectEventArgs> Disconnected;

        void Connect(bool connect);
        void Commit();

        void BeginReadEpdType(CompletionCallback callback);
        void EndReadEpdType(CompletionToken token, out EpdType epdType);

        void BeginReadWearerId(WearerIdType idType, CompletionCallback callback);
        void EndReadWearerId(CompletionToken token, out string wearerId, out WearerIdType idType);

        void BeginReadEpdIdentities(CompletionCallback callback);
        void EndReadEpdIdentities(CompletionToken token, out uint epdId, out EpdType epdType, out uint applicationId,
            out Version hardwareCompatibilityVersion, out Version softwareVersion, out string comChannel);

        void BeginReadStatus(CompletionCallback callback);
        void EndReadStatus(CompletionToken token, out EpdStatus status);

        void BeginReadRealTimeClock(CompletionCallback callback);
        void EndReadRealTimeClock(CompletionToken token, out IEpdTime time);

        void BeginReadEpdSerialNum(CompletionCallback callback);
        void EndReadEpdSerialNum(CompletionToken token, out uint serialNumber);

        /// <summary>An empty (or null) array reads every measurand.</summary>
        void BeginReadDoses(MeasurementId[] ids, CompletionCallback callback);
        void EndReadDoses(CompletionToken token, out DoseValue[] doses, out IEpdTime time);

        /// <summary>An empty (or null) array reads every measurand; only measurands with a peak are returned.</summary>
        void BeginReadPeakRates(MeasurementId[] ids, CompletionCallback callback);
        void EndReadPeakRates(CompletionToken token, out PeakDoseRate[] peakRates);

        void BeginClearDose(CompletionCallback callback);
        void EndClearDose(CompletionToken token);

        void BeginClearTotalDose(CompletionCallback callback);
        void EndClearTotalDose(CompletionToken token);

        void BeginClearPeakRates(CompletionCallback callback);
        void EndClearPeakRates(CompletionToken token);

        void BeginReadFactoryCalDate(CompletionCallback callback);
        void EndReadFactoryCalDate(CompletionToken token, out DateTime date);

        void BeginReadCalDueDate(CompletionCallback callback);
        void EndReadCalDueDate(CompletionToken token, out DateTime date);

        void BeginReadDoseProfile(CompletionCallback callback);
        void EndReadDoseProfile(CompletionToken token, out DoseProfileRecordBase[] records);

        void BeginIssueEPD(CompletionCallback callback);
        void EndIssueEPD(CompletionToken token);

        void BeginDeissueEPD(CompletionCallback callback);
        void EndDeissueEPD(CompletionToken token);

        void BeginWriteEpdOnOffState(bool on, CompletionCallback callback);
        void EndWriteEpdOnOffState(CompletionToken token);

        void BeginWriteWearerId(WearerIdType idType, string wearerId, CompletionCallback callback);
        void EndWriteWearerId(CompletionToken token);

        /// <summary>Replaces the listed thresholds of the measurand; the others are kept.</summary>
        void BeginWriteAlarmThresholds(AlarmThresholds thresholds, CompletionCallback callback);
        void EndWriteAlarmThresholds(CompletionToken token);

        void BeginReadAlarmThresholds(MeasurementId measurement, CompletionCallback callback);
        void EndReadAlarmThresholds(CompletionToken token, out AlarmThresholds thresholds);
    }
}
