/*
 * Converts one data dictionary item permission into a reporting-service permission model by
 * copying the role name and the access type.
 */
using Pegasus.Opera3SE.OperaComponentsGenerator.Models.ReportingService;
using Pegasus.Opera3SE.DataDictionaryHelper.Models;

namespace Pegasus.Opera3SE.OperaComponentsGenerator.ModelMappers.ReportingService
{
    class ReportingServicePermissionModelMapper
    {
        public ReportingServicePermissionModel BuildModel(DDItemPermissionModel permission)
        {
            // Both values are taken as the element text, with no check on the role or access type.
            return new ReportingServicePermissionModel
            {
                Role = permission[PermissionElement.RoleName].Value,
                Access = permission[PermissionElement.AccessType].Value
            };
        }
    }
}
