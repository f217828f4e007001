/*
 * Pairs a role with its access value for a table's permissions.
 */
namespace Pegasus.Opera3SE.OperaComponentsGenerator.Models.ReportingService
{
    class ReportingServicePermissionModel
    {
        public string Role { get; set; }
        public string Access { get; set; }
    }
}
