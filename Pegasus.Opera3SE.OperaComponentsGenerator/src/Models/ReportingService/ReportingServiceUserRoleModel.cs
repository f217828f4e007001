namespace Pegasus.Opera3SE.OperaComponentsGenerator.Models.ReportingService
{
    /// <summary>
    /// A user role in the reporting service.
    /// </summary>
    public class ReportingServiceUserRoleModel
    {
        /// <summary>
        /// e.g. USER_ROLE_PC_GOVERNOR
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// e.g. P - Governor
        /// </summary>
        public string DisplayName { get; set; }
    }
}
