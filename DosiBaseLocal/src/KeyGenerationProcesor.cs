/*
 * Builds and checks licence keys bound to a machine. GenerateKey hashes the hardware key, licence
 * type, encoded expiry and a fixed secret into a numeric prefix, then appends the licence type
 * and, for time-limited licences, "I" plus the days since 1 January 2000 in hex. ValidateKey runs
 * the reverse path: SplitFromUserKey cuts the key apart, CreateLocalKeyDataFromUserKey parses the
 * count and expiry, FirstPartOfUserKey recomputes the prefix from the same inputs, and
 * ValidateUserTimeLicence checks the expiry against today. Both directions share the delimiters,
 * the secret and the base date.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Management;
using System.Security.Cryptography;

namespace DosiBase.Local
{
    public class KeyGenerationProcesor
    {
        #region Private members

        /// <summary>
        /// Base date for time licences: days are counted from here on generation and added back on
        /// validation, so changing it changes what every issued time key decodes to.
        /// </summary>
        private readonly DateTime LicenceDateFrom = new DateTime(2000, 1, 1);
     
        private const string SecretKey = "<SECRET_KEY>";
        /// <summary>
        /// Separates the hash prefix from the licence part; in a well-formed key the prefix is
        /// decimal digits and the licence part is hex digits plus "I", so the last "X" marks the
        /// boundary.
        /// </summary>
        private const string LicenceTypeDelimiter = "X";
        private const string TimeLicenceDelimiter = "I";

        #endregion

        #region Konstruktory

        public KeyGenerationProcesor()
        {

        }
        #endregion

        #region Publicke metody

        /// <summary>
        /// Returns only the secret and delimiter, with no hardware, licence or validity data.
        /// </summary>
        public LocalKeyData LoadKeyData()
        {
            LocalKeyData localKey = new LocalKeyData()
            {
                Secret = SecretKey,
                LicenceTypeDelimiter = LicenceTypeDelimiter,
            };

            return localKey;
        }

        /// <summary>
        /// An empty hardwareKey falls back to this machine's hash. licenceType goes into the key
        /// and the hash as given, while ValidateKey rebuilds it as "X" plus the hex text it finds,
        /// so keys only validate if licenceType was passed in that form, e.g. "X5".
        /// </summary>
        public LocalKeyData GenerateKey(string licenceType, string hardwareKey, DateTime? validTill = null)
        {            
            LocalKeyData localKey = new LocalKeyData()
            {
                Secret = SecretKey,
                LicenceTypeDelimiter = LicenceTypeDelimiter,                
                HardwareKey = string.IsNullOrEmpty(hardwareKey) ? HwIdHash() : hardwareKey,
                LicenceType = licenceType,               
                ValidTill = validTill
            };

            // Must run before FirstPartOfUserKey, because the prefix hash includes
            // TimeLicenceValue.
            CalculateTimeLicence(localKey);

            FirstPartOfUserKey(localKey);

            // Example: prefix "123", type "X5" and expiry 1 January 2001 give "123X5I16E".
            localKey.UserKey = $"{localKey.UserKeyPrefix}{licenceType}{localKey.TimeLicenceValue}";

            return localKey;
        }

        public string ReadTemporaryKey()
        {
            return HwIdHash();
        }

        public LocalKeyData ValidateKey(string key, string hardwareKey = null)
        {
            LocalKeyData result = new LocalKeyData();

            ConvertKeyData convertKey = SplitFromUserKey(key);

            result = CreateLocalKeyDataFromUserKey(convertKey, hardwareKey);
            // Set before the early return so failed results still carry the key that was checked.
            result.UserKey = key;

            if (!result.KeyIsValid)
            {
                return result;
            }

            // Recomputes the prefix from the parsed type, the recomputed time part and the given
            // or local hardware key; a key without a time part has TimeLicenceValue null here but
            // string.Empty at generation, which concatenation treats alike.
            FirstPartOfUserKey(result);

            // Everything before the last "X" must equal the recomputed prefix; a valid result
            // needs at least two parts, so an "X" is present here.
            if (key.Substring(0, key.LastIndexOf(LicenceTypeDelimiter)) != result.UserKeyPrefix)
            {
               result.KeyIsValid = false;
               result.ValidationMessage = "Invalid key!";
               return result;
            }

            if (!ValidateUserTimeLicence(result))
            {
                return result;
            }
            
            result.KeyIsValid = true;


            return result;

        }

        /// <summary>
        /// Removes every occurrence of the delimiter, then parses the rest as hex, e.g. ("X1F",
        /// "X") gives (true, 31).
        /// </summary>
        public (bool result, int value) IsNumberHex(string licenceType, string licenceTypeDelimiter)
        {
            return (int.TryParse(licenceType.Replace(licenceTypeDelimiter, string.Empty), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out int value), value);
        }

        #endregion
        #region Privatni metody
        private void FirstPartOfUserKey(LocalKeyData keyData)
        {            
            // The concatenation order must stay identical for generation and validation, or no key
            // will match.
            keyData.UserKeyPrefix = Math.Abs((keyData.HardwareKey + keyData.LicenceType + keyData.TimeLicenceValue + keyData.Secret).GetHashCode()).ToString();            
        }


        /// <summary>
        /// Each hardware read is wrapped separately so a failing query only drops its own part; if
        /// both fail, the hash is of the empty string.
        /// </summary>
        private string HwIdHash()
        {
            string result = string.Empty;

            try
            {
                result += ReadProcessorId();
            }
            catch { }

            try
            {
                result += ReadDiskDrive();
            }
            catch { }

            return Math.Abs(result.GetHashCode()).ToString();
        }

        private string ReadProcessorId()
        {
            string result = "";
            using (ManagementObjectSearcher mos = new ManagementObjectSearcher("Select ProcessorID From Win32_processor"))
            {
                using (ManagementObjectCollection moc = mos.Get())
                {
                    foreach (ManagementObject mo in moc)
                    {
                        // Assignment overwrites, so with several processors only the last ID is
                        // kept.
                        result = mo["ProcessorID"].ToString();
                    }
                }
            }

            return result;
        }

        private string ReadDiskDrive()
        {
            string result = "";
            using (ManagementObjectSearcher mos = new ManagementObjectSearcher("SELECT * FROM Win32_LogicalDisk WHERE DeviceID='C:'"))
            {
                using (ManagementObjectCollection moc = mos.Get())
                {
                    foreach (ManagementObject mo in moc)
                    {
                        // Appends the serial of each disk the query returns for C:.
                        result += mo.GetPropertyValue("VolumeSerialNumber").ToString();
                    }
                }
            }
            return result;
        }

        private void CalculateTimeLicence(LocalKeyData keyData)
        {            
            if (keyData.IsTimeLicence)
            {
                // Example: ValidTill 1 January 2001 is 366 days after the base (2000 is a leap
                // year), hex "16E", giving "I16E"; fractional days are truncated, so any time of
                // day is lost.
                int days = (int)(keyData.ValidTill.Value - LicenceDateFrom).TotalDays;
                string daysHex = days.ToString("X");
                keyData.TimeLicenceValue = $"{TimeLicenceDelimiter}{daysHex}";
            }
            else
            {
                keyData.TimeLicenceValue = string.Empty;
            }
        }

        private (bool result, int value) IntFromHex(string hexValue)
        {
            return (int.TryParse(hexValue, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out int value), value);
        }

        private ConvertKeyData SplitFromUserKey(string key)
        {
            ConvertKeyData data = new ConvertKeyData();

            // Example: "123X5I16E" splits into "123" and "5I16E"; empty parts are dropped, so "X5"
            // yields a single part and counts as having no licence type.
            string[] areas = key.Split(new string[] { LicenceTypeDelimiter }, StringSplitOptions.RemoveEmptyEntries);

            data.UserHash = areas.FirstOrDefault();
            
            data.LicenceType = areas.Count() > 1 ? areas.LastOrDefault() : null;

            if (data.HasLicenceType)
            {
                string[] timeLicenceAreas = data.LicenceType.Split(new string[] { TimeLicenceDelimiter }, StringSplitOptions.RemoveEmptyEntries);
                // "5I16E" yields TimeLicence "16E" and licence type "5"; "5" alone gives one part
                // and stays without a time licence.
                data.TimeLicence = timeLicenceAreas.Count() > 1 ? timeLicenceAreas.LastOrDefault() : null;

                if (data.HasTimeLicence)
                {
                    data.LicenceType = timeLicenceAreas.FirstOrDefault();
                }
            }

            return data;
        }

        private LocalKeyData CreateLocalKeyDataFromUserKey(ConvertKeyData keyData, string hardwareKey = null)
        {
            LocalKeyData result = new LocalKeyData()
            {
                Secret = SecretKey,
                LicenceTypeDelimiter = LicenceTypeDelimiter,
            };

            result.HardwareKey = string.IsNullOrEmpty(hardwareKey) ? HwIdHash() : hardwareKey;

            ValidateLicenceCount(result, keyData);

            // The expiry is parsed only when the count parsed; with no time part, KeyIsValid keeps
            // the result of the count check.
            if (result.KeyIsValid)
            {
                ValidateTimeLicence(result, keyData);                
            }
            
            
            return result;
        }


        private void ValidateLicenceCount(LocalKeyData localKey, ConvertKeyData keyData)
        {
            if (keyData.HasLicenceType)
            {
                (bool result, int value) = IntFromHex(keyData.LicenceType);
                localKey.KeyIsValid = result;
                if (!result)
                {
                    localKey.ValidationMessage = "Licence type is wrong!";
                    return;
                }

                // The count is hex, e.g. "A" gives 10 dosimeters; LicenceType gets its "X" back so
                // it matches the form hashed at generation.
                localKey.DosimeterCount = value;
                localKey.LicenceType = $"{LicenceTypeDelimiter}{keyData.LicenceType}";
            }
            else
            {
                localKey.KeyIsValid = false;
                localKey.ValidationMessage = "Licence type is wrong!";
            }
        }

        private void ValidateTimeLicence(LocalKeyData localKey, ConvertKeyData keyData)
        {
            if (keyData.HasTimeLicence)
            {
                (bool result, int value) = IntFromHex(keyData.TimeLicence);
                localKey.KeyIsValid = result;
                if (!result)
                {
                    localKey.ValidationMessage = "Licence time is wrong!";
                    return;
                }

                localKey.TimeLicenceDays = value;

                // The expiry lands at midnight of the encoded day; CalculateTimeLicence then
                // rebuilds the same "I" text the key carried, for the prefix check.
                localKey.ValidTill = LicenceDateFrom.AddDays(localKey.TimeLicenceDays);

                
                CalculateTimeLicence(localKey);                
            }
        }

        private bool ValidateUserTimeLicence(LocalKeyData localKey)
        {
            // Non-time licences pass here with ValidationMessage left unchanged.
            localKey.KeyIsValid = true;
            if (localKey.IsTimeLicence)
            {
                double totalDays = (localKey.ValidTill.Value - DateTime.Today).TotalDays;
                
               // Only a date before today fails, so a key expiring today is still valid; both
               // branches report the expiry date.
               if (totalDays < 0)
               {
                    localKey.KeyIsValid = false;
                    localKey.ValidationMessage = $"Key expiration date is {localKey.ValidTill.Value.ToShortDateString()} !";
               }
               else
               {
                    localKey.ValidationMessage = $"Key expiration date is {localKey.ValidTill.Value.ToShortDateString()} !";
                }
                    
                

                
            }

            return localKey.KeyIsValid;
        }

        #endregion

    }
}
