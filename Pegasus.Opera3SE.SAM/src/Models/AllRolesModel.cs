/*
 * Groups each reporting role with what it may report on. The outer list has one RoleModelItem per
 * role, and each item nests separate lists for company tables, system tables, company queries,
 * system queries and assigned users.
 */
using System.Collections.Generic;

namespace Pegasus.Opera3SE.SAM.Models
{
    /// <summary>
    /// The reporting roles of the live data dictionary, each with the tables and data queries it
    /// may report on and the users it is assigned to.
    /// </summary>
    public class AllRolesModel
    {
        /// <summary>
        /// This list has no initialiser, so it stays null until a reader assigns it.
        /// </summary>
        public List<RoleModelItem> RoleModelItemList { get; set; }

        public class RoleModelItem
        {
            public RoleModel RoleModel { get; set; }
            /// <summary>
            /// CountOfUsers is a separate number that this class does not keep in step with
            /// RoleHasUserModel, so the two can differ.
            /// </summary>
            public int CountOfUsers { get; set; }
            /// <summary>
            /// Each child list starts empty rather than null, so a reader can Add entries without
            /// first creating the list.
            /// </summary>
            public List<RoleHasCompanyTables> RoleHasCompanyTables { get; set; } = new List<RoleHasCompanyTables>();
            public List<RoleHasSystemTables> RoleHasSystemTables { get; set; } = new List<RoleHasSystemTables>();
            public List<RoleHasCompanyDataQueries> RoleHasCompanyDataQueries { get; set; } = new List<RoleHasCompanyDataQueries>();
            public List<RoleHasSystemDataQueries> RoleHasSystemDataQueries { get; set; } = new List<RoleHasSystemDataQueries>();
            public List<UserModel> RoleHasUserModel { get; set; } = new List<UserModel>();
        }

        public class RoleHasCompanyTables
        {
            public string Caption { get; set; }
            public string TableName { get; set; }
            public string Module { get; set; }
            /// <summary>
            /// The two availability flags are independent, so an entry may be open to XRL, to
            /// Reporting Services, to both or to neither.
            /// </summary>
            public bool IsXRLAvailable { get; set; }
            public bool IsReportingServicesAvailable { get; set; }
        }

        /// <summary>
        /// Unlike company tables, system tables carry no Module.
        /// </summary>
        public class RoleHasSystemTables
        {
            public string Caption { get; set; }
            public string TableName { get; set; }
            public bool IsXRLAvailable { get; set; }
            public bool IsReportingServicesAvailable { get; set; }
        }

        public class RoleHasCompanyDataQueries
        {
            public string QueryName { get; set; }
            public string Module { get; set; }
            public bool IsXRLAvailable { get; set; }
            public bool IsReportingServicesAvailable { get; set; }
        }

        public class RoleHasSystemDataQueries
        {
            public string QueryName { get; set; }
            public string Module { get; set; }
            public bool IsXRLAvailable { get; set; }
            public bool IsReportingServicesAvailable { get; set; }
        }
    }
}
