// Stand-in for the EPD reader's SDK: simulates one reader with at most one EPD attached.
// Members only Mk3 EPDs have.
using System;
using Reader3Managed.Common;

namespace Reader3Managed.Mk3
{
    public interface IEpdMk3Interface : IEpdInterface
    {
        void BeginReadDoseProfileConfiguration(CompletionCallback callback);
        void EndReadDoseProfileConfiguration(CompletionToken token, out DoseProfileConfig config);

        /// <summary>Sets the EPD clock. A time of kind Unspecified is taken as local time.</summary>
        void BeginWriteRealTimeClock(DateTime time, CompletionCallback callback);
        void EndWriteRealTimeClock(CompletionToken token);

        void BeginWriteDoseProfileInterval(ushort interval, CompletionCallback callback);
        void EndWriteDoseProfileInterval(CompletionToken token);

        void BeginWriteDoseProfileDoseIncrement(float doseIncrement, CompletionCallback callback);
        void EndWriteDoseProfileDoseIncrement(CompletionToken token);

        void BeginWriteDoseProfileMeasurands(MeasurementId[] ids, CompletionCallback callback);
        void EndWriteDoseProfileMeasurands(CompletionToken token);
    }

    public class Mk3AlarmThresholdData : AlarmThresholdData
    {
        public Mk3AlarmThresholdData(AlarmThresholdId id, float value)
            : base(id, value)
        {
        }
    }

    public class DoseProfileConfig
    {
        internal DoseProfileConfig(ushort interval, float doseIncrement, MeasurementId[] measurands)
        {
            Interval = interval;
            DoseIncrement = doseIncrement;
            Measurands = measurands;
        }

        public ushort Interval { get; }
        public float DoseIncrement { get; }
        public MeasurementId[] Measurands { get; }
    }
}
