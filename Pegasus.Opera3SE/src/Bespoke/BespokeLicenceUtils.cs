using System;
using Pegasus.Opera3SE.Configuration;

namespace Pegasus.Opera3SE.Bespoke
{
    static class BespokeLicenceUtils
    {
        /// <summary>
        /// Get the Bespoke key, optionally including a decypher of the key
        /// </summary>
        /// <param name="withSummary">decyphered summary included</param>
        /// <returns>key string with the optional summary</returns>
        static public string GetBespokeLicenceKey(bool withSummary = false)
        {
            string bespokeKey = ConfigurationManager.GetSetting("Opera.Licence", "Bespoke");
            if (!string.IsNullOrEmpty(bespokeKey))
            {
                // Optionally render the key as a descriptive string back to the UI
                if (withSummary)
                {
                    LicenceKey lk = new LicenceKey(bespokeKey);
                    // Produces "key,summary". A key that fails parsing has no items, so its
                    // summary part is empty.
                    bespokeKey = bespokeKey + "," + lk.GetKeySummary();
                }
            }

            return bespokeKey;
        }

        /// <summary>
        /// Get the Bespoke expiry date for use automatic actions
        /// </summary>
        /// <returns>date on which access to Bespoke access expires </returns>
        static public DateTime? GetBespokeExpiryDate()
        {
            DateTime? expiryDate = null;
            string bespokeKey = GetBespokeLicenceKey();
            // An empty or invalid key gives a LicenceKey with no items, so GetItem returns -1 and
            // the result is null.
            LicenceKey lk = new LicenceKey(bespokeKey);
            int dateAdd = lk.GetItem(KeyFunctions.ExpiryDate);
            if (dateAdd >= 0)
            {
                // The value is a day count from 1 Jan 2000. For example, 366 lands on 1 Jan 2001
                // because 2000 is a leap year.
                expiryDate = new DateTime(2000, 1, 1).AddDays(dateAdd);
            }

            return expiryDate;
        }

        /// <summary>
        /// Get the Bespoke licence number for use automatic actions
        /// </summary>
        /// <returns>Opera licence number to which this Bespoke key is connected </returns>
        static public int? GetBespokeLinkedOpera()
        {
            int? linkedLicenceNumber = null;
            string bespokeKey = GetBespokeLicenceKey();
            LicenceKey lk = new LicenceKey(bespokeKey);
            int dateAdd = lk.GetItem(KeyFunctions.LinkedOpera3SELicenceNo);
            if (dateAdd >= 0)
            {
                linkedLicenceNumber = dateAdd;
            }

            return linkedLicenceNumber;
        }

        /// <summary>
        /// Set the Bespoke key after checking that it is valid
        /// </summary>
        /// <param name="licenceKey">existing licence key</param>
        /// <returns>message indicating the result of the save</returns>
        static public string SetBespokeLicenceKey(string licenceKey, string operaLicenceNumber)
        {
            // Test if valid
            LicenceKey lk = new LicenceKey(licenceKey);
            string errors = lk.GetLastError();
            if (!string.IsNullOrEmpty(errors))
            {
                return errors;
            }

            // Test if for this licence
            if (lk.GetItem(KeyFunctions.LinkedOpera3SELicenceNo) != Int32.Parse(operaLicenceNumber))
            {
                return "Bespoke licence key is not for this Opera licence";
            }
            
            // Test if contains the correct unlock code
            if(lk.GetItem(KeyFunctions.DataConnectorExpiryDate) == 9287)
            {
                return "The key does not relate to the BeSpoke.";
            }

            // Test if out of date
            DateTime? expiryDate = null;
            int dateAdd = lk.GetItem(KeyFunctions.ExpiryDate);
            if (dateAdd >= 0)
            {
                expiryDate = new DateTime(2000, 1, 1).AddDays(dateAdd);
            }
            
            // Keys with no expiry item are refused, as are keys that expired before today. A key
            // that expires today is accepted.
            if (expiryDate == null || DateTime.Now.Date.CompareTo(expiryDate) > 0)
            {
                return "Key has already expired for BeSpoke";
            }

            // The key is stored only after every check passes, and a null return signals success.
            ConfigurationManager.SetSetting("Opera.Licence", "Bespoke", ConfigurationManager.SecureSetting.Yes, licenceKey);

            return null;
        }
    }
}
