/*
 * Requests tidy-up work for chosen companies grouped by system, with flags per company for server
 * reports, notes and lock clearing, and an optional address for a scheduled email.
 */
using System.Collections.Generic;

namespace Pegasus.Opera3SE.IMS.Messages
{
    [System.Serializable]
    public class TidyCompanyMessage : MessageBase
    {
        /// <summary>
        /// The constructor never assigns this, so it stays null unless the sender sets it.
        /// </summary>
        public List<SelectedSystemModel> SelectedCompanySystem { get; set; }

        public string? SendScheduledEmailTo { get; set; }

        public TidyCompanyMessage()
        {
            TypeDescription = GetType().FullName;
        }

        [System.Serializable]
        public class SelectedSystemModel
        {
            public string? SystemCode { get; set; }

            /// <summary>
            /// Starts empty, so companies can be appended directly.
            /// </summary>
            public List<SelectedCompanyAndOptionsModel> SelectedCompanyAndOptions { get; set; } = [];
        }

        [System.Serializable]
        public class SelectedCompanyAndOptionsModel
        {
            public string? CompositeKey { get; set; }

            public string? CompanyCode { get; set; }

            public string? SystemCode { get; set; }

            public string? CompanyName { get; set; }

            public string? DataFolder { get; set; }
            
            public string? CommonFolder { get; set; }

            public bool IsTidyServerReportsSelected { get; set; }

            public bool IsTidyNotesSelected { get; set; }

            public bool IsTidyClearLocksSelected { get; set; }
        }
    }
}
