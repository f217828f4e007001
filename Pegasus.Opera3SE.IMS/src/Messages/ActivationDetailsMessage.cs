/*
 * Describes a licence activation: a success flag and text, company address and licence figures,
 * and a list of active modules and features whose long codes are decoded on read. The first
 * character of each element's code picks its kind and the second gives its short code, so nothing
 * beyond LongCode needs to be stored.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Pegasus.Opera3SE.IMS.Messages
{
    [Serializable]
    public class ActivationDetailsMessage : MessageBase
    {
        [Serializable]
        public class ActiveElementModel
        {
            public string LongCode { get; set; }

            public string DisplayName { get; set; }

            /// <summary>
            /// Second character of LongCode, or a space when LongCode is null or shorter than two
            /// characters; "MA" gives 'A', and "M" gives ' '.
            /// </summary>
            public char ShortCode { get { return LongCode?.Length > 1 ? LongCode[1] : ' '; } }

            public ActiveElementTypes ElementType
            {
                get
                {
                    // A null or empty LongCode becomes a space, which falls through the switch to
                    // Other.
                    char thisChar = LongCode != null && LongCode.Length > 0 ? LongCode[0] : ' ';

                    switch (thisChar)
                    {
                        case 'F': return ActiveElementTypes.Feature;
                        case 'M': return ActiveElementTypes.Module;
                    }
                    return ActiveElementTypes.Other;
                }
            }
        }

        public enum ActiveElementTypes
        {
            Module = 0,
            Feature = 1,
            Other = 2
        }

        public List<ActiveElementModel> ActiveModulesAndFeatures { get; set; } = new List<ActiveElementModel>();

        /// <summary>
        /// Compares whole long codes with ordinal, case-sensitive string equality, so "ma" does not
        /// match "MA". Returns false on an empty list.
        /// </summary>
        public bool ContainsModuleOrFeature(string elementLongCode)
        {
            return ActiveModulesAndFeatures.Any(e => e.LongCode == elementLongCode);
        }

        /// <summary>
        /// Stamps TypeDescription with this type's full name, as each message constructor here
        /// does.
        /// </summary>
        public ActivationDetailsMessage()
        {
            TypeDescription = GetType().FullName;
        }

        public bool Success { get; set; }

        public string MessageText { get; set; }

        public string CompanyName { get; set; }

        public string AddressLine1 { get; set; }

        public string AddressLine2 { get; set; }

        public string AddressLine3 { get; set; }

        public string AddressLine4 { get; set; }

        public string AddressLine5 { get; set; }

        public string PostCode { get; set; }

        public string LicenceNumber { get; set; }

        public string VersionNumber { get; set; }

        public int NoOfUsers { get; set; }

        public int NoOfCompanies { get; set; }

        public int NoOfEmployees { get; set; }

        public DateTime? ActivationDate { get; set; }
    }
}
