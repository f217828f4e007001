/*
 * Reads, checks and saves the DataConnector licence key held in the secured
 * Opera.Licence/DataConnector setting, decoding its items with LicenceKey. Each getter reads the
 * stored key again, so a key that was just set is seen at once. The setter checks a candidate key
 * before it is saved.
 */
using System;
using Pegasus.Opera3SE.Bespoke;
using Pegasus.Opera3SE.Configuration;

namespace Pegasus.Opera3SE.DataConnector
{
    internal static class DataConnectorLicenceUtils
    {
        public static string GetDataConnectorLicenceKey(bool withSummary = false)
        {
            string result = ConfigurationManager.GetSetting("Opera.Licence", "DataConnector");

            // The summary is added only when a key is stored, giving "key,summary". With no key,
            // the empty or null value is returned as it is.
            if (!String.IsNullOrEmpty(result) & withSummary)
            {
                LicenceKey key = new LicenceKey(result);
                result = result + "," + key.GetKeySummary();
            }

            return result;
        }

        public static DateTime? GetDataConnectorExpiryDate()
        {
            LicenceKey key = new LicenceKey(GetDataConnectorLicenceKey(false));
            int result = key.GetItem(KeyFunctions.DataConnectorExpiryDate);

            // A negative item value gives null rather than a date.
            if (result < 0)
            {
                return null;
            }

             // The item counts days from the base date in the code. For example, 366 lands on the
             // same calendar day one year later, because 2000 has 366 days.
             return (new DateTime(2000, 1, 1)).AddDays(result);
        }

        public static int? GetDataConnectorLinkedOpera()
        {
            LicenceKey key = new LicenceKey(GetDataConnectorLicenceKey(false));
            int result = key.GetItem(KeyFunctions.LinkedOpera3SELicenceNo);

            if (result < 0)
            {
                return null;
            }

            return result;
        }

        /// <summary>
        /// Returns null on success, or an error message. The checks run in this order: key error,
        /// linked licence, the 9030 item test, then DataConnector expiry. The key is saved only
        /// after all of them pass. int.Parse throws if the licence number is not numeric.
        /// </summary>
        public static string SetDataConnectorLicenceKey(string licenceKey, string operaLicenceNumber)
        {
            LicenceKey testKey = new LicenceKey(licenceKey);

            string result = testKey.GetLastError();
            if (!String.IsNullOrEmpty(result))
            {
                return result;
            }

            int linkedLicenceNo = testKey.GetItem(KeyFunctions.LinkedOpera3SELicenceNo);
            if (linkedLicenceNo != int.Parse(operaLicenceNumber))
            {
                return "DataConnector licence key is not for this Opera licence";
            }

            int expiryDate = testKey.GetItem(KeyFunctions.ExpiryDate);
            if (expiryDate == 9030)
            {
                return "The key does not relate to the DataConnector.";
            }

            DateTime? dcExpiryDate = (new DateTime(2000, 1, 1)).AddDays(testKey.GetItem(KeyFunctions.DataConnectorExpiryDate));
            // Today's date must not be later than the expiry day, so a key that expires today is
            // still accepted.
            if (dcExpiryDate == null || DateTime.Now.Date.CompareTo(dcExpiryDate) > 0)
            {
                return "Key has already expired for DataConnector";
            }

            ConfigurationManager.SetSetting("Opera.Licence", "DataConnector", ConfigurationManager.SecureSetting.Yes, licenceKey);

            return null;
        }
    }
}
