using System.Collections.Generic;

namespace DosiBase.Classes
{
    public static class EPDDeviceThreshold
    {
        public static tEPDsDeviceThresholds SelectedDeviceThreshold { get; set; }
        public static IEnumerable<tEPDsDeviceThresholds> ReadEpdDeviceThresholds() { throw new System.NotImplementedException("Issue 7"); }
        public static tEPDsDeviceThresholds ReadEpdDeviceThreshold(string description) { throw new System.NotImplementedException("Issue 7"); }
    }
}
