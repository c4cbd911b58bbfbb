using System.Collections.Generic;
using System.Linq;

namespace DosiBase.Classes
{
    /// <summary>
    /// The device alarm thresholds (tEPDsDeviceThresholds) that are written to an EPD when it is
    /// issued, and the one last chosen, which the next issue dialog starts with.
    /// </summary>
    public static class EPDDeviceThreshold
    {
        public static tEPDsDeviceThresholds SelectedDeviceThreshold { get; set; }

        /// <summary>All thresholds, in the order they were added (PromptRegNo keeps an index into this list).</summary>
        public static List<tEPDsDeviceThresholds> ReadEpdDeviceThresholds()
        {
            var thresholds = Program.dc.ExecuteQuery<tEPDsDeviceThresholds>("SELECT * FROM tEPDsDeviceThresholds a WITH (NOLOCK) ORDER BY a.EPDDeviceThresholdId").ToList();
            Program.dc.Connection.Close();
            return thresholds;
        }

        /// <summary>The threshold with this description, or null when there is none.</summary>
        public static tEPDsDeviceThresholds ReadEpdDeviceThreshold(string description)
        {
            var threshold = Program.dc.ExecuteQuery<tEPDsDeviceThresholds>("SELECT * FROM tEPDsDeviceThresholds a WITH (NOLOCK) WHERE a.Description = {0} ORDER BY a.EPDDeviceThresholdId", description ?? "").FirstOrDefault();
            Program.dc.Connection.Close();
            return threshold;
        }
    }
}
