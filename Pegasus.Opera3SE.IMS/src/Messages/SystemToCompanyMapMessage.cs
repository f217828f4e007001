using System;
using System.Collections.Generic;

namespace Pegasus.Opera3SE.IMS.Messages
{
    [Serializable]
    public class SystemToCompanyMapMessage : MessageBase
    {
        public SystemToCompanyMapMessage()
        {
            TypeDescription = GetType().FullName;
            SystemToCompanyMap = new Dictionary<string, Dictionary<string, string>>();
        }

        public Dictionary<string, Dictionary<string, string>> SystemToCompanyMap { get; set; }

        /// <summary>
        /// Maps each system code to its companies. Until a name is added, each company maps to its
        /// own code.
        /// </summary>
        public void AddItem(string scode, string ccode)
        {
            // initial load of maps must start from query instead of from inside the loop, because
            // we do not want to instantiate another dictionary from inside the loop
            if (!SystemToCompanyMap.ContainsKey(scode))
            {
                var zDict = new Dictionary<string, string>();
                zDict[ccode] = ccode;
                SystemToCompanyMap[scode] = zDict;
                return;
            }

            // Store company code/name mapping on load
            SystemToCompanyMap[scode][ccode] = ccode;
        }

        /// <summary>
        /// scode must already be in the map from the two-argument overload, or the indexer throws
        /// KeyNotFoundException. A null or empty name leaves the code-to-code entry unchanged.
        /// </summary>
        public void AddItem(string scode, string ccode, string cname)
        {
            if (!string.IsNullOrEmpty(cname))
            {
                SystemToCompanyMap[scode][ccode] = cname;
            }
        }
    }
}
