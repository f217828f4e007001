// Ignore Spelling: SPMR Opera

using Pegasus.Opera3SE.Bespoke;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Globalization;
using Pegasus.Opera3SE.DataConnector;

namespace Pegasus.Opera3SE.Configuration
{
    /// <summary>
    /// Decodes a hex-encoded system record into four keyed stores (text descriptives, boolean
    /// flags, integer countables and dates) and exposes them through getters. ParseOperaSys(string)
    /// clears every store and turns the 1024-character hex text into 512 bytes. The byte overload
    /// then maps each byte to a character and cuts fixed-width fields out of the result with
    /// OperaSysPart. Module, feature and attribute characters become flags prefixed "M" or "F",
    /// while serial, company and employee codes become counts. UpdateBespokeFlags and
    /// UpdateDataConnectorFlags act only once a licence number has been decoded, so they must run
    /// after parsing. The Get...s methods return the live dictionaries, not copies.
    /// </summary>
    internal class Activation
    {
        private Dictionary<string, string> _descriptives = new Dictionary<string, string>();
        private Dictionary<string, bool> _flags = new Dictionary<string, bool>();
        private Dictionary<string, int> _countables = new Dictionary<string, int>();
        private Dictionary<string, DateTime> _dates = new Dictionary<string, DateTime>();
        /// <summary>
        /// Returns the field itself, so a caller that changes the dictionary changes this
        /// instance's state.
        /// </summary>
        internal Dictionary<string, int> GetCountables() { return _countables; }
        /// <summary>
        /// Null means the purpose was never set, so callers can tell a missing count from a stored
        /// zero.
        /// </summary>
        internal int? GetCountable(string purpose) { return _countables.ContainsKey(purpose) ? (int?)_countables[purpose] : null; }
        internal bool HasCountable(string purpose) { return _countables.ContainsKey(purpose); }
        /// <summary>
        /// Upsert: a later call for the same purpose overwrites the earlier value.
        /// </summary>
        private void SetCountable(string purpose, int value) { if (HasCountable(purpose)) { _countables[purpose] = value; } else { _countables.Add(purpose, value); } }
        internal Dictionary<string, string> GetDescriptives() { return _descriptives; }
        internal string GetDescriptive(string purpose) { return _descriptives.ContainsKey(purpose) ? _descriptives[purpose] : null; }
        internal bool HasDescriptive(string purpose) { return _descriptives.ContainsKey(purpose); }
        /// <summary>
        /// Values are stored trimmed, so padding in fixed-width fields is removed; a null value
        /// would throw NullReferenceException from Trim.
        /// </summary>
        private void SetDescriptive(string purpose, string value) { if (HasDescriptive(purpose)) { _descriptives[purpose] = value.Trim(); } else { _descriptives.Add(purpose, value.Trim()); } }
        internal Dictionary<string, bool> GetFlags() { return _flags; }
        internal bool? GetFlag(string purpose) { return _flags.ContainsKey(purpose) ? (bool?)_flags[purpose] : null; }
        internal bool HasFlag(string purpose) { return _flags.ContainsKey(purpose); }
        private void SetFlag(string purpose, bool value) { if (HasFlag(purpose)) { _flags[purpose] = value; } else { _flags.Add(purpose, value); } }
        internal Dictionary<string, DateTime> GetDates() { return _dates; }
        internal DateTime? GetDate(string purpose) { return _dates.ContainsKey(purpose) ? (DateTime?)_dates[purpose] : null; }
        internal bool HasDate(string purpose) { return _dates.ContainsKey(purpose); }
        /// <summary>
        /// Unlike the other setters, a null value removes any existing entry and is otherwise
        /// ignored, so a cleared expiry leaves no date behind.
        /// </summary>
        private void SetDate(string purpose, DateTime? value) { if (HasDate(purpose)) { if (value == null) { _dates.Remove(purpose); } else { _dates[purpose] = value.Value; } } else { if (value != null) { _dates.Add(purpose, value.Value); } } }
        /// <summary>
        /// Clears all four stores first, so input of the wrong size leaves the instance empty
        /// rather than holding an earlier decode.
        /// </summary>
        internal void ParseOperaSys(string operaSysContents)
        {
            _descriptives.Clear();
            _flags.Clear();
            _countables.Clear();
            _dates.Clear();

            // Only exactly 1024 hex characters, which is 512 bytes, are decoded; null is treated
            // as empty and skipped.
            if ((operaSysContents ?? string.Empty).Length == 1024)
            {
                // Takes every even index and parses the two-character pair found there as base 16,
                // e.g. "FF0A" gives bytes 255 and 10; a non-hex pair throws FormatException.
                byte[] bytes = Enumerable.Range(0, operaSysContents.Length).Where(x => x % 2 == 0).Select(x => Convert.ToByte(operaSysContents.Substring(x, 2), 16)).ToArray();
                ParseOperaSys(bytes);
            }
        }
        /// <summary>
        /// Expects exactly 512 bytes and returns without doing anything otherwise, leaving the
        /// stores as the caller cleared them.
        /// </summary>
        private void ParseOperaSys(byte[] operaSysContents)

        {
            if (operaSysContents.Length != 512)
            {
                return;
            }
            char[] chars = new char[512];
            for (int i = 0; i < 512; i++)
            {

                // Each character is 256 minus its byte, e.g. byte 190 becomes char 66 ('B'), and
                // byte 0 becomes char 256.
                chars[i] = (char)(256 - operaSysContents[i]);
            }

            // Each fixed-width text field is copied into the descriptives, and SetDescriptive
            // trims its padding.
            SetDescriptive("LicenceNumber", OperaSysPart(chars, Part.Licence));
            SetDescriptive("Owner", OperaSysPart(chars, Part.Owner));
            SetDescriptive("Addr1", OperaSysPart(chars, Part.OwnerAddressL1));
            SetDescriptive("Addr2", OperaSysPart(chars, Part.OwnerAddressL2));
            SetDescriptive("Addr3", OperaSysPart(chars, Part.OwnerAddressL3));
            SetDescriptive("Addr4", OperaSysPart(chars, Part.OwnerAddressL4));
            SetDescriptive("Addr5", OperaSysPart(chars, Part.OwnerAddressL5));
            SetDescriptive("Postcode", OperaSysPart(chars, Part.PostCode));
            SetDescriptive("Version", OperaSysPart(chars, Part.Version));

            // Each character of these fields becomes its own flag, e.g. modules "AB" set MA and MB
            // to true; characters that are absent get no entry at all rather than a false one.
            string mods = OperaSysPart(chars, Part.Modules).Trim();
            string features = OperaSysPart(chars, Part.Features).Trim();
            string attrs = OperaSysAttributes(chars);

            foreach (char mod in mods.ToCharArray())
            {
                SetFlag($"M{mod}", true);
            }
            foreach (char feature in features.ToCharArray())
            {
                SetFlag($"F{feature}", true);
            }
            // Attributes share the "M" prefix with modules, so an attribute and a module with the
            // same character set the same flag.
            foreach (char attr in attrs.ToCharArray())
            {
                SetFlag($"M{attr}", true);
            }

            // The serial field is 18 characters long, and DecodeMaxUsers reads its last two
            // characters.
            string serial = OperaSysPart(chars, Part.SerialNumber);
            SetCountable("MaxUsers", DecodeMaxUsers(serial));
            SetCountable("MaxCompanies", DecodeMaxCompanies(OperaSysPart(chars, Part.NoOfCompanies).Trim()));
            SetCountable("MaxEmployees", DecodeMaxEmployees(OperaSysPart(chars, Part.NoOfEmployees).Trim()));
            // The date text must match dd/MM/yy. Any other text makes ParseExact throw
            // FormatException after the descriptives, flags and counts have already been stored.
            SetDate("ActivationDate", DateTime.ParseExact(OperaSysPart(chars, Part.Date), @"dd/MM/yy", CultureInfo.InvariantCulture));
        }
        /// <summary>
        /// Maps characters by position: each character found in sourceChars is replaced by the
        /// character at the same index in targetChars, and the rest are kept. For example, source
        /// "AB" with target "XY" turns "CAB" into "CXY".
        /// </summary>
        private string Adjust(string serial, string sourceChars, string targetChars)
        {
            char[] array = serial.ToCharArray();
            for (int i = 0; i < array.Length; i++)
            {
                if (sourceChars.Contains(array[i]))
                {
                    array[i] = targetChars[sourceChars.IndexOf(array[i])];
                }
            }
            return new string(array);
        }
        private int DecodeMaxUsers(string serial)
        {
            //'As everything is pegged at 16 on decodes reference the ASP implementation is used here
            //'On encodes it uses IFERROR(max(~16,~17),0)+100 to derive this number

            char pg1 = serial[16];
            char pg2 = serial[17];
            // Each character becomes a number by subtracting 22 from a digit or 65 from any other
            // character, and the first number is weighted by 36, e.g. "BC" gives (66-65)*36 +
            // (67-65) = 38.
            int tot = ((pg1 - (char.IsDigit(pg1) ? 22 : 65)) * 36) + (pg2 - (char.IsDigit(pg2) ? 22 : 65));
            // For totals from 0 upward this yields 1 to 190, e.g. 38 becomes 39 and 190 becomes 1.
            tot = (tot % 190) + 1;
            // Results up to 100 are returned as they are, and above 100 each step counts ten, so
            // 101 gives 110 and 190 gives 1000.
            return (tot <= 100 ? tot : ((tot - 100) * 10) + 100);
        }
        /// <summary>
        /// Any code not listed, including an empty string, gives 0.
        /// </summary>
        private int DecodeMaxCompanies(string operaSysCompanyCode)
        {
            switch (operaSysCompanyCode)
            {
                case "E":
                    return 5;
                case "J":
                    return 10;
                case "Z":
                    return 50;
                case "9":
                    return 3600;
                default:
                    return 0;
            }
        }
        /// <summary>
        /// Code "A" and any unlisted code both give 0, so the two cannot be told apart.
        /// </summary>
        private int DecodeMaxEmployees(string operaSysEmployeeCode)
        {
            switch (operaSysEmployeeCode)
            {
                case "A":
                    return 0;
                case "B":
                    return 50;
                case "C":
                    return 100;
                case "E":
                    return 200;
                case "K":
                    return 500;
                case "9":
                    return 3600;
                default:
                    return 0;
            }
        }
        /// <summary>
        /// Part values start at 1 and the start positions are 1-based, hence the two index shifts,
        /// e.g. Part.Owner (3) reads 30 characters from index 8. Both tables need one entry per
        /// Part member, in enum order.
        /// </summary>
        private string OperaSysPart(char[] operaSysContents, Part part)
        {

            int[] StartBytes = new int[] { 1, 6, 9, 39, 69, 99, 129, 159, 189, 197, 205, 223, 231, 257, 283, 285, 292, 293, 294, 295, 321, 347, 367, 396 };
            int[] SizeBytes = new int[] { 5, 3, 30, 30, 30, 30, 30, 30, 8, 8, 18, 8, 26, 26, 2, 4, 1, 1, 1, 26, 26, 20, 29, 1 };

            int i = (int)part;
            return new string(operaSysContents, StartBytes[i - 1] - 1, SizeBytes[i - 1]);
        }
        /// <summary>
        /// When position i of the trimmed attributes field holds '1', it selects the character at
        /// position i of the lookup string. Positions that map to a space add nothing, because
        /// spaces are removed at the end.
        /// </summary>
        private string OperaSysAttributes(char[] operaSysContents)
        {
            string value = OperaSysPart(operaSysContents, Part.Attributes).Trim();
            string matches = string.Empty;
            for (int i = 0; i < value.Length; i++)
            {
                if (value[i] == '1')
                {
                    matches += (":;<=?@              [\\^_* {|}")[i].ToString();
                }
            }
            return matches.Replace(" ", string.Empty);
        }
        /// <summary>
        /// Does nothing until a non-empty licence number has been decoded. The bespoke licence
        /// counts as live only if it has an expiry date no earlier than today and is linked to this
        /// licence number; otherwise BA and FB are set false and BespokeExpiryDate is removed.
        /// </summary>
        internal void UpdateBespokeFlags()
        {
            //Customisation flags
            if (!string.IsNullOrEmpty(GetDescriptive("LicenceNumber")))
            {
                DateTime? bespokeExpiry = BespokeLicenceUtils.GetBespokeExpiryDate();
                bool expired = true;
                if (bespokeExpiry != null)
                {
                    // Today's date is compared with the stored expiry, so an expiry falling on
                    // today still counts as live.
                    expired = (DateTime.Now.Date.CompareTo(bespokeExpiry) > 0);
                }
                // The licence number must be integer text; otherwise int.Parse throws
                // FormatException before any flag is set.
                int opLicence = int.Parse(GetDescriptive("LicenceNumber"));
                if (!expired)
                {
                    int? bespokeLicence = BespokeLicenceUtils.GetBespokeLinkedOpera();
                    // A null linked licence never equals the decoded number, so it also counts as
                    // expired.
                    if (bespokeLicence != opLicence)
                    {
                        expired = true;
                        bespokeExpiry = null;
                    }
                }

                SetFlag("BA", !expired);
                SetFlag("FB", !expired);
                // Passing null here removes any earlier expiry date instead of storing one.
                SetDate("BespokeExpiryDate", bespokeExpiry);
            }
        }
        /// <summary>
        /// Follows the same rules as UpdateBespokeFlags, but for the data connector, setting flag
        /// DA and the DataConnectorExpiryDate date.
        /// </summary>
        internal void UpdateDataConnectorFlags()
        {
            //Data connector flags
            if (!string.IsNullOrEmpty(GetDescriptive("LicenceNumber")))
            {
                DateTime? dataConnectorExpiry = DataConnectorLicenceUtils.GetDataConnectorExpiryDate();
                bool expired = true;
                if (dataConnectorExpiry != null)
                {
                    expired = (DateTime.Now.Date.CompareTo(dataConnectorExpiry) > 0);
                }
                int opLicence = int.Parse(GetDescriptive("LicenceNumber"));
                if (!expired)
                {
                    int? dataConnectorLicence = DataConnectorLicenceUtils.GetDataConnectorLinkedOpera();
                    if (dataConnectorLicence != opLicence)
                    {
                        expired = true;
                        dataConnectorExpiry = null;
                    }
                }

                SetFlag("DA", !expired);
                SetDate("DataConnectorExpiryDate", dataConnectorExpiry);
            }
        }

        /// <summary>
        /// The values are 1-based and, after subtracting one, index the offset and size tables in
        /// OperaSysPart, so their order and numbering must match those tables.
        /// </summary>
        private enum Part
        {
            Licence = 1,
            Dealer = 2,
            Owner = 3,
            OwnerAddressL1 = 4,
            OwnerAddressL2 = 5,
            OwnerAddressL3 = 6,
            OwnerAddressL4 = 7,
            OwnerAddressL5 = 8,
            PostCode = 9,
            Date = 10,
            SerialNumber = 11,
            ActivationKey = 12,
            Modules = 13,
            Features = 14,
            ProductCode = 15,
            Version = 16,
            NoOfCompanies = 17,
            NoOfEmployees = 18,
            SPMRIndicator = 19,
            AuxModules = 20,
            AuxFeatures = 21,
            NewSerialNumber = 22,
            Attributes = 23,
            NewIndicator = 24,
        }
    }
}
