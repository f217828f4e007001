/*
 * Converts a data dictionary user role into the reporting-service user role model, using the role
 * name as Name and the role description as DisplayName.
 */
using Pegasus.Opera3SE.OperaComponentsGenerator.Models.ReportingService;
using Pegasus.Opera3SE.DataDictionaryHelper.Models;

namespace Pegasus.Opera3SE.OperaComponentsGenerator.ModelMappers.ReportingService
{
    public class ReportingServiceUserRoleModelMapper
    {
        public ReportingServiceUserRoleModel BuildModel(DDUserRoleModel userRole)
        {
            return new ReportingServiceUserRoleModel
            {
                Name = userRole[UserRoleElement.UserRoleName].Value,
                DisplayName = userRole[UserRoleElement.UserRoleDescription].Value
            };
        }
    }
}
