using System;
using System.Globalization;
using DosiBase.Local;

namespace DosiBase.Local.Example
{
    // Shows the DosiBaseLocal jobs from the command line:
    //   generate <licenceType> <hardwareKey> [yyyy-MM-dd]   a key, optionally valid till that date
    //   validate <key> [hardwareKey]                        is the key good (default: this machine)?
    //   tempkey                                             this machine's temporary (hardware) key
    //   demo                                                generate, accept, change one character, refuse
    // A licence type is "X" followed by a hex dosimeter count, e.g. X5 or X1F.
    internal static class Program
    {
        private static int Main(string[] args)
        {
            var processor = new KeyGenerationProcesor();
            string command = args.Length > 0 ? args[0].ToLowerInvariant() : "";

            switch (command)
            {
                case "generate" when args.Length == 3 || args.Length == 4:
                    DateTime? validTill = null;
                    if (args.Length == 4)
                    {
                        if (!DateTime.TryParseExact(args[3], "yyyy-MM-dd", CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime date))
                        {
                            Console.Error.WriteLine($"Bad date '{args[3]}', expected yyyy-MM-dd.");
                            return 2;
                        }
                        validTill = date;
                    }
                    Console.WriteLine(processor.GenerateKey(args[1], args[2], validTill).UserKey);
                    return 0;

                case "validate" when args.Length == 2 || args.Length == 3:
                    return Validate(processor, args[1], args.Length == 3 ? args[2] : null) ? 0 : 1;

                case "tempkey" when args.Length == 1:
                    Console.WriteLine(processor.ReadTemporaryKey());
                    return 0;

                case "demo" when args.Length == 1:
                    return Demo(processor);

                default:
                    Console.Error.WriteLine("Usage: DosiBaseLocal.Example generate <licenceType> <hardwareKey> [yyyy-MM-dd]");
                    Console.Error.WriteLine("       DosiBaseLocal.Example validate <key> [hardwareKey]");
                    Console.Error.WriteLine("       DosiBaseLocal.Example tempkey");
                    Console.Error.WriteLine("       DosiBaseLocal.Example demo");
                    Console.Error.WriteLine("licenceType is X followed by a hex dosimeter count, e.g. X5.");
                    return 2;
            }
        }

        private static bool Validate(KeyGenerationProcesor processor, string key, string hardwareKey)
        {
            LocalKeyData result;
            try
            {
                result = processor.ValidateKey(key, hardwareKey);
            }
            catch (Exception ex)
            {
                // A mistyped key can make the library throw: that is a refusal too.
                Console.WriteLine($"refused:  {key} ({ex.Message.Replace(Environment.NewLine, " ")})");
                return false;
            }
            if (result.KeyIsValid)
            {
                string till = result.ValidTill.HasValue ? result.ValidTill.Value.ToString("yyyy-MM-dd") : "no expiry";
                Console.WriteLine($"accepted: {key} (dosimeters: {result.DosimeterCount}, valid till: {till})");
            }
            else
            {
                Console.WriteLine($"refused:  {key} ({result.ValidationMessage})");
            }
            return result.KeyIsValid;
        }

        private static int Demo(KeyGenerationProcesor processor)
        {
            const string hardwareKey = "DEMO-HARDWARE-1";
            string key = processor.GenerateKey("X5", hardwareKey, DateTime.Today.AddDays(30)).UserKey;
            Console.WriteLine($"key for {hardwareKey}, 5 dosimeters, 30 days: {key}");

            bool accepted = Validate(processor, key, hardwareKey);

            // Change one character: the first digit of the key.
            string changed = (key[0] == '1' ? '2' : '1') + key.Substring(1);
            bool changedAccepted = Validate(processor, changed, hardwareKey);

            return accepted && !changedAccepted ? 0 : 1;
        }
    }
}
