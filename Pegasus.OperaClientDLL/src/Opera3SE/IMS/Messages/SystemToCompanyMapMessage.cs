/*
 * Maps each system code to its companies, keying each company code to a display value that starts
 * as the code itself.
 */
using System.Collections.Generic;

namespace Pegasus.Opera3SE.IMS.Messages
{
    [System.Serializable]
    public class SystemToCompanyMapMessage : MessageBase
    {
        public SystemToCompanyMapMessage()
        {
            TypeDescription = GetType().FullName;
            SystemToCompanyMap = new Dictionary<string, Dictionary<string,string>>();
        }

        public Dictionary<string, Dictionary<string, string>> SystemToCompanyMap { get; set; }

        /// <summary>
        /// Creates the inner dictionary the first time a system code is seen; re-adding a pair
        /// rewrites the same entry.
        /// </summary>
        public void AddItem(string scode, string ccode)
        {
            if (!SystemToCompanyMap.ContainsKey(scode))
            {
                var tempItem =new Dictionary<string, string>();
                tempItem[ccode] = ccode;
                SystemToCompanyMap[scode] = tempItem;
            }
            else
            {
                SystemToCompanyMap[scode][ccode] = ccode;
            }
        }

        /// <summary>
        /// Replaces the value only for a non-empty cname, and the system code must already be in
        /// the map.
        /// </summary>
        public void AddItem(string scode, string ccode, string? cname)
        {
            if (!string.IsNullOrEmpty(cname))
                SystemToCompanyMap[scode][ccode] = cname;
        }

    }
}
