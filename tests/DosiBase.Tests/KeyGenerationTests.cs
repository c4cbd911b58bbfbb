/*
 * Generates licence keys with KeyGenerationProcesor and passes each one back to ValidateKey, then
 * checks the LocalKeyData it returns: KeyIsValid, ValidationMessage, DosimeterCount and ValidTill.
 * The licence type is an X followed by hex digits, and those digits come back as the dosimeter
 * count. The optional expiry date comes back unchanged, or as null when none was given. A key is
 * refused, each time with its own message, when one character is changed, when it was made for
 * other hardware, when its date has passed or when its type is not hex.
 */
using System;
using DosiBase.Local;
using Xunit;

namespace DosiBase.Tests
{
    // DosiBaseLocal licence keys, used the way a caller does: GenerateKey, ValidateKey, ReadTemporaryKey.
    // Hardware keys are given explicitly, so nothing depends on what WMI reads (it fails under Mono).
    public class KeyGenerationTests
    {
        private const string HardwareKey = "TEST-HARDWARE-1";
        /// <summary>
        /// One processor serves each test, and xUnit builds a new class instance for every test, so
        /// no processor state carries from one test to the next.
        /// </summary>
        private readonly KeyGenerationProcesor processor = new KeyGenerationProcesor();

        [Fact]
        public void KeyWithExpiryDate_IsAccepted_AndCarriesLicenceTypeAndDate()
        {
            // Whole days counted from Today, so the expiry date compared below has no time of day.
            DateTime validTill = DateTime.Today.AddDays(30);
            string key = processor.GenerateKey("X5", HardwareKey, validTill).UserKey;

            LocalKeyData result = processor.ValidateKey(key, HardwareKey);

            Assert.True(result.KeyIsValid, result.ValidationMessage);
            Assert.Equal(5, result.DosimeterCount);
            Assert.Equal(validTill, result.ValidTill);
        }

        [Fact]
        public void KeyWithoutExpiryDate_IsAccepted_AndNeverExpires()
        {
            string key = processor.GenerateKey("X1F", HardwareKey).UserKey;

            LocalKeyData result = processor.ValidateKey(key, HardwareKey);

            Assert.True(result.KeyIsValid, result.ValidationMessage);
            // The hex digits 1F read back as 31 dosimeters.
            Assert.Equal(0x1F, result.DosimeterCount);
            Assert.Null(result.ValidTill);
        }

        [Fact]
        public void KeyWithOneCharacterChanged_IsRefused()
        {
            string key = processor.GenerateKey("X5", HardwareKey, DateTime.Today.AddDays(30)).UserKey;
            // Replaces the first character with '1', or with '2' when it already is '1', so the
            // key differs in exactly one place.
            string changed = (key[0] == '1' ? '2' : '1') + key.Substring(1);

            LocalKeyData result = processor.ValidateKey(changed, HardwareKey);

            Assert.False(result.KeyIsValid);
            Assert.Equal("Invalid key!", result.ValidationMessage);
        }

        [Fact]
        public void ExpiredKey_IsRefused()
        {
            // Yesterday's date gives a well-formed key that has already expired.
            string key = processor.GenerateKey("X5", HardwareKey, DateTime.Today.AddDays(-1)).UserKey;

            LocalKeyData result = processor.ValidateKey(key, HardwareKey);

            Assert.False(result.KeyIsValid);
            Assert.StartsWith("Key expiration date is", result.ValidationMessage);
        }

        [Fact]
        public void KeyForOtherHardware_IsRefused()
        {
            string key = processor.GenerateKey("X5", HardwareKey).UserKey;

            // A key made for other hardware gets the same message as a key that was altered.
            LocalKeyData result = processor.ValidateKey(key, "TEST-HARDWARE-2");

            Assert.False(result.KeyIsValid);
            Assert.Equal("Invalid key!", result.ValidationMessage);
        }

        [Fact]
        public void KeyWithNonHexLicenceType_IsRefused()
        {
            string key = processor.GenerateKey("XZZ", HardwareKey).UserKey;

            LocalKeyData result = processor.ValidateKey(key, HardwareKey);

            Assert.False(result.KeyIsValid);
            Assert.Equal("Licence type is wrong!", result.ValidationMessage);
        }

        [Fact]
        public void TemporaryKey_IsTheHardwareKeyThisMachineUses()
        {
            string temporaryKey = processor.ReadTemporaryKey();
            // With a null hardware key, GenerateKey has to use this machine's own key, because the
            // key only validates against the one ReadTemporaryKey returns.
            string key = processor.GenerateKey("X5", null).UserKey;

            Assert.False(string.IsNullOrEmpty(temporaryKey));
            Assert.True(processor.ValidateKey(key, temporaryKey).KeyIsValid);
        }
    }
}
