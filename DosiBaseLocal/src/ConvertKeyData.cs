/*
 * Holds the parts cut from a user key: the hash prefix, the hex licence count and the optional hex
 * expiry days.
 */
namespace DosiBase.Local
{
    public class ConvertKeyData
    {
        public string UserHash { get; set; } 
        public string LicenceType { get; set; }
        public string TimeLicence { get; set; } 
        public bool HasLicenceType => !string.IsNullOrEmpty(LicenceType);
        public bool HasTimeLicence => !string.IsNullOrEmpty(TimeLicence);
    }
}
