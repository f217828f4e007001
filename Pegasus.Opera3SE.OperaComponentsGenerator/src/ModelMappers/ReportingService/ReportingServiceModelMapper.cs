using Pegasus.Opera3SE.DataDictionaryHelper.Models;
using Pegasus.Opera3SE.OperaComponentsGenerator.Constants;
using Pegasus.Opera3SE.OperaComponentsGenerator.Models.ReportingService;
using System.Collections.Generic;
using System.Linq;

namespace Pegasus.Opera3SE.OperaComponentsGenerator.ModelMappers.ReportingService
{
    /// <summary>
    /// Builds the top level reporting service model from user roles, with databases added one at a
    /// time.
    /// </summary>
    internal class ReportingServiceModelMapper
    {
        /// <summary>
        /// This method builds an initial model with a client list of <see cref="ReportingServiceUserRoleModel"/>.
        /// </summary>
        /// <param name="userRoles"><see cref="List{T}"/> of <see cref="DDUserRoleModel"/></param>
        /// <returns></returns>
        public ReportingServiceModel BuildModel(List<DDUserRoleModel> userRoles)
        {
            ReportingServiceModel model = new ReportingServiceModel();

            ReportingServiceUserRoleModelMapper userRoleMapper = new ReportingServiceUserRoleModelMapper();
            // Only roles with API access set exactly to "Yes" are kept, and any other value,
            // including an empty one, is left out.
            model.UserRoles = userRoles.Where(r => r[UserRoleElement.ApiAccess].Value == "Yes").Select(r => userRoleMapper.BuildModel(r)).ToList();

            return model;
        }

        /// <summary>
        /// This method appends the required <see cref="ReportingServiceDatabaseModel"/> and <see cref="ReportingServiceDatabaseRoutingModel"/>
        /// for the given database.
        /// </summary>
        /// <param name="database"><see cref="ReportingServiceDatabaseModel"/></param>
        /// <param name="model"><see cref="ReportingServiceModel"/></param>
        /// <returns><see cref="ReportingServiceModel"/></returns>
        public ReportingServiceModel BuildModel(ReportingServiceDatabaseModel database, ReportingServiceModel model)
        {
            ReportingServiceDatabaseRoutingModelMapper databaseRoutingModelMapper = new ReportingServiceDatabaseRoutingModelMapper();
            // A route is added for every database, so calling this twice for the same database
            // adds duplicate entries.
            model.DatabaseRoutes.Add(databaseRoutingModelMapper.BuildModel(database));
            model.Databases.Add(database);
            // The same model instance is changed in place and returned, which allows calls to be
            // chained.
            return model;
        }
    }
}
