/*
 * Carries the inputs and results of key generation and validation between KeyGenerationProcesor's
 * steps: hash prefix, parsed dosimeter count, encoded expiry and the validation outcome with its
 * message.
 */
using System;

namespace DosiBase.Local
{
    public class LocalKeyData
    {
        public string HardwareKey { get; set; }
        public string LicenceType { get; set; }
        public string Secret { get; set; } = "";
        public int DosimeterCount { get; set; }        
        public string UserKeyPrefix { get; set; }
        public string UserKey { get; set; }
        public bool KeyIsValid { get; set; }
        public string ValidationMessage { get; set; }
        public string LicenceTypeDelimiter { get; set; }
        public DateTime? ValidTill { get; set; }
        /// <summary>
        /// A licence counts as time-limited exactly when ValidTill has a value.
        /// </summary>
        public bool IsTimeLicence => ValidTill.HasValue;

        public string TimeLicenceValue { get; set; }
        public int TimeLicenceDays { get; set; }
    }
}
