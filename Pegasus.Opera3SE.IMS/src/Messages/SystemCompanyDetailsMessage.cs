/*
 * Returns systems with their companies as a two-level tree: each SystemDetailsModel owns a list of
 * CompanyDetailsModel entries, which starts empty. The top-level SystemDetails list is not created
 * by the constructor and stays null until a caller assigns it.
 */
using System.Collections.Generic;

namespace Pegasus.Opera3SE.IMS.Messages
{
    public class SystemCompanyDetailsMessage : MessageBase
    {
        /// <summary>
        /// Each company also repeats its SystemCode, so a company entry can be read without its
        /// parent system.
        /// </summary>
        public class SystemDetailsModel
        {
            public string SystemName { get; set; }

            public string SystemCode { get; set; }

            public string SystemDisplay { get; set; }

            public List<CompanyDetailsModel> CompanyDetails { get; set; } = new List<CompanyDetailsModel>();
        }

        /// <summary>
        /// Every field is a plain string, including the folders and State; nothing here validates
        /// or formats them.
        /// </summary>
        public class CompanyDetailsModel
        {
            public string CompositeKey { get; set; }

            public string CompanyCode { get; set; }

            public string SystemCode { get; set; }

            public string CompanyName { get; set; }

            public string Address { get; set; }

            public string PostCode { get; set; }

            public string Telephone { get; set; }

            public string Facsimile { get; set; }

            public string Contact { get; set; }

            public string HomeCurrentcy { get; set; }

            public string VATRegNo { get; set; }

            public string TexDescription { get; set; }

            public string CompanyEmail { get; set; }

            public string CompanyWebSite { get; set; }

            public string CompanyRegNo { get; set; }

            public string CompanyBIC { get; set; }

            public string CompanyIBAN { get; set; }

            public string DataFolder { get; set; }

            public string CommonFolder { get; set; }

            public string State { get; set; }

            public string EORINumber { get; set; }

            public string SecondEORINumber { get; set; }

            public string ThirdEORINumber { get; set; }

            public string IossOssNumber { get; set; }
        }

        /// <summary>
        /// Null on a new instance; assign a list before adding systems.
        /// </summary>
        public List<SystemDetailsModel> SystemDetails { get; set; }

        public SystemCompanyDetailsMessage()
        {
            TypeDescription = GetType().FullName;
        }
    }

}
