/*
 * Describes a tidy request: the selected systems, each with its selected companies and the tidy
 * actions chosen per company, plus an address for a scheduled email.
 */
using System;
using System.Collections.Generic;

namespace Pegasus.Opera3SE.IMS.Messages
{
    [Serializable]
    public class TidyCompanyMessage : MessageBase
    {
        [Serializable]
        public class SelectedSystemModel
        {
            public string SystemCode { get; set; }

            public List<SelectedCompanyAndOptionsModel> SelectedCompanyAndOptions { get; set; } = new List<SelectedCompanyAndOptionsModel>();
        }

        /// <summary>
        /// The three Is...Selected flags default to false, so only actions set to true are chosen
        /// for a company.
        /// </summary>
        [Serializable]
        public class SelectedCompanyAndOptionsModel
        {
            public string CompositeKey { get; set; }

            public string CompanyCode { get; set; }

            public string SystemCode { get; set; }

            public string CompanyName { get; set; }

            public string DataFolder { get; set; }

            public string CommonFolder { get; set; }

            // tidy actions
            public bool IsTidyServerReportsSelected { get; set; }

            public bool IsTidyNotesSelected { get; set; }

            public bool IsTidyClearLocksSelected { get; set; }
        }

        /// <summary>
        /// Null on a new instance until assigned, unlike each system's company list, which starts
        /// empty.
        /// </summary>
        public List<SelectedSystemModel> SelectedCompanySystem { get; set; }

        public string SendScheduledEmailTo { get; set; }

        public TidyCompanyMessage()
        {
            TypeDescription = GetType().FullName;
        }
    }
}
