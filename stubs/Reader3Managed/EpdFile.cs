// Stand-in for the EPD reader's SDK: simulates one reader with at most one EPD attached.
//
// The attached EPD is described by the text file named by the environment variable
// DOSIBASE_EPD_FILE. No variable, or no file: no EPD is on the reader. One "Key=value" per
// line; keys are case-insensitive, blank lines and lines starting with '#' are ignored, numbers
// and dates use the invariant culture. An unknown key or a bad value throws FormatException
// from StartDiscovery.
//
//   Serial=1234567          required: serial number, also the DiscoveryId.Id
//   Type=4                  EpdType code (number or name), default 0
//   Generation=Mk3          Mk2 or Mk3, default Mk3 (only a Mk3 EPD is an IEpdMk3Interface)
//   Hardware=1.2            hardware compatibility version, default 1.0
//   Software=3.4.5          software version, default 1.0
//   CalDue=2027-06-30       calibration due date, default 9999-12-31
//   FactoryCal=2024-01-10   factory calibration date, default 0001-01-01
//   Alpha=0.5               dose of a measurand (also Beta, Gamma, Neutron10n), default 0
//   PeakBeta=1.5            peak dose rate (also PeakAlpha, PeakGamma, PeakNeutron10n);
//                           a measurand without one has no peak rate
//   PeakBetaTime=2025-03-01T10:00:00Z   UTC time of that peak, default the time the file is read
//   Issued=true             default false
//   Enabled=true            switched on, default the value of Issued
//   IssueCount=3            default 0
//   WearerId=...            default empty
//   WearerName=...          default empty
//
// The file is read at each StartDiscovery. The EPD's state is kept in memory for the process,
// per serial number: the file seeds it when its serial is first seen, or again when the file's
// text differs from the text that last seeded that serial. Otherwise the EPD keeps what was
// written to it. While an EPD is in use, changing or deleting the file takes it off the reader
// (the stack notices within about 250 ms and raises Disconnected and EpdRemoved).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using Reader3Managed.Common;

namespace Reader3Managed
{
    /// <summary>Everything the simulated EPD holds. Lock the instance while using it.</summary>
    internal sealed class EpdState
    {
        internal string SeedText;
        internal uint Serial;
        internal EpdType Type;
        internal EpdGeneration Generation = EpdGeneration.Mk3;
        internal Version Hardware = new Version(1, 0);
        internal Version Software = new Version(1, 0);
        internal DateTime CalDue = new DateTime(9999, 12, 31);
        internal DateTime FactoryCal = DateTime.MinValue;
        internal readonly Dictionary<MeasurementId, double> Doses = new Dictionary<MeasurementId, double>();
        internal readonly Dictionary<MeasurementId, double> Peaks = new Dictionary<MeasurementId, double>();
        internal readonly Dictionary<MeasurementId, DateTime> PeakTimes = new Dictionary<MeasurementId, DateTime>();
        internal EpdOperatingStatus Operating;
        internal ushort IssueCount;
        internal string WearerId = "";
        internal string WearerName = "";
        internal readonly Dictionary<MeasurementId, Dictionary<AlarmThresholdId, float>> Thresholds =
            new Dictionary<MeasurementId, Dictionary<AlarmThresholdId, float>>();
        /// <summary>EPD clock minus PC clock.</summary>
        internal TimeSpan ClockOffset;
        internal ushort ProfileInterval;
        internal float ProfileDoseIncrement;
        internal MeasurementId[] ProfileMeasurands = new MeasurementId[0];

        internal DateTime ClockUtc => DateTime.UtcNow + ClockOffset;
    }

    internal static class EpdFile
    {
        internal const string Variable = "DOSIBASE_EPD_FILE";
        private static readonly Dictionary<uint, EpdState> Known = new Dictionary<uint, EpdState>();

        /// <summary>The file's text, or null when no EPD is on the reader.</summary>
        internal static string ReadText()
        {
            string path = Environment.GetEnvironmentVariable(Variable);
            if (string.IsNullOrEmpty(path) || !File.Exists(path))
                return null;
            return File.ReadAllText(path);
        }

        /// <summary>The state of the EPD on the reader now, seeding it if needed; null if none.</summary>
        internal static EpdState Discover()
        {
            string text = ReadText();
            if (text == null)
                return null;
            EpdState parsed = Parse(text);
            lock (Known)
            {
                if (Known.TryGetValue(parsed.Serial, out EpdState known) && known.SeedText == text)
                    return known;
                Known[parsed.Serial] = parsed;
                return parsed;
            }
        }

        internal static EpdState Find(uint serial)
        {
            lock (Known)
                return Known.TryGetValue(serial, out EpdState state) ? state : null;
        }

        private static EpdState Parse(string text)
        {
            var state = new EpdState { SeedText = text };
            bool hasSerial = false;
            bool? enabled = null;
            DateTime readUtc = DateTime.UtcNow;
            foreach (MeasurementId id in Enum.GetValues(typeof(MeasurementId)))
                state.Doses[id] = 0;

            foreach (string rawLine in text.Split('\n'))
            {
                string line = rawLine.Trim();
                if (line.Length == 0 || line.StartsWith("#"))
                    continue;
                int eq = line.IndexOf('=');
                if (eq <= 0)
                    throw new FormatException(Variable + ": expected Key=value, got \"" + line + "\".");
                string key = line.Substring(0, eq).Trim();
                string value = line.Substring(eq + 1).Trim();
                try
                {
                    if (!Apply(state, key, value, ref enabled) && !ApplyMeasurand(state, key, value))
                        throw new FormatException("unknown key");
                    hasSerial |= key.Equals("Serial", StringComparison.OrdinalIgnoreCase);
                }
                catch (Exception ex) when (ex is FormatException || ex is ArgumentException || ex is OverflowException)
                {
                    throw new FormatException(Variable + ": bad line \"" + line + "\": " + ex.Message, ex);
                }
            }
            if (!hasSerial)
                throw new FormatException(Variable + ": the file has no Serial= line.");

            foreach (MeasurementId id in state.Peaks.Keys)
                if (!state.PeakTimes.ContainsKey(id))
                    state.PeakTimes[id] = readUtc;
            if (enabled ?? (state.Operating & EpdOperatingStatus.Issued) != 0)
                state.Operating |= EpdOperatingStatus.Enabled;
            return state;
        }

        private static bool Apply(EpdState state, string key, string value, ref bool? enabled)
        {
            CultureInfo inv = CultureInfo.InvariantCulture;
            switch (key.ToLowerInvariant())
            {
                case "serial": state.Serial = uint.Parse(value, inv); return true;
                case "type": state.Type = (EpdType)Enum.Parse(typeof(EpdType), value, true); return true;
                case "generation": state.Generation = (EpdGeneration)Enum.Parse(typeof(EpdGeneration), value, true); return true;
                case "hardware": state.Hardware = Version.Parse(value); return true;
                case "software": state.Software = Version.Parse(value); return true;
                case "caldue": state.CalDue = DateTime.Parse(value, inv); return true;
                case "factorycal": state.FactoryCal = DateTime.Parse(value, inv); return true;
                case "issuecount": state.IssueCount = ushort.Parse(value, inv); return true;
                case "wearerid": state.WearerId = value; return true;
                case "wearername": state.WearerName = value; return true;
                case "enabled": enabled = bool.Parse(value); return true;
                case "issued":
                    if (bool.Parse(value))
                        state.Operating |= EpdOperatingStatus.Issued;
                    return true;
                default: return false;
            }
        }

        /// <summary>Handles "Beta", "PeakBeta" and "PeakBetaTime" (and the other measurands).</summary>
        private static bool ApplyMeasurand(EpdState state, string key, string value)
        {
            CultureInfo inv = CultureInfo.InvariantCulture;
            foreach (MeasurementId id in Enum.GetValues(typeof(MeasurementId)))
            {
                string name = id.ToString();
                if (key.Equals(name, StringComparison.OrdinalIgnoreCase))
                    state.Doses[id] = double.Parse(value, NumberStyles.Float, inv);
                else if (key.Equals("Peak" + name, StringComparison.OrdinalIgnoreCase))
                    state.Peaks[id] = double.Parse(value, NumberStyles.Float, inv);
                else if (key.Equals("Peak" + name + "Time", StringComparison.OrdinalIgnoreCase))
                    state.PeakTimes[id] = DateTime.Parse(value, inv,
                        DateTimeStyles.AssumeUniversal | DateTimeStyles.AdjustToUniversal);
                else
                    continue;
                return true;
            }
            return false;
        }
    }
}
