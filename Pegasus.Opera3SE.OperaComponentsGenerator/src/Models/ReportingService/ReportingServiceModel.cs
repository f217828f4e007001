/*
 * Root model for the reporting service holding database routes, databases and user roles, each
 * starting as an empty list.
 */
using System.Collections.Generic;

namespace Pegasus.Opera3SE.OperaComponentsGenerator.Models.ReportingService
{
    class ReportingServiceModel
    {
        public List<ReportingServiceDatabaseRoutingModel> DatabaseRoutes { get; set; } = new List<ReportingServiceDatabaseRoutingModel>();
        /// <summary>
        /// this will include both SystemDatabase and Opera3001CompanyDatabase
        /// </summary>
        public List<ReportingServiceDatabaseModel> Databases { get; set; } = new List<ReportingServiceDatabaseModel>();
        public List<ReportingServiceUserRoleModel> UserRoles { get; set; } = new List<ReportingServiceUserRoleModel>();
        /// <summary>
        /// Clears the three lists in place rather than replacing them, so any reference already
        /// taken to one of them sees it emptied too.
        /// </summary>
        public void Reset()
        {
            this.DatabaseRoutes.Clear();
            this.UserRoles.Clear();
            this.Databases.Clear();
        }
    }
}
