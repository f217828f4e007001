namespace Pegasus.Opera3SE.OperaComponentsGenerator.Models.ReportingService
{
	/// <summary>
	///  Defines the parameter types that can be used by the reporting service to
	///  retrieve database details.
	/// </summary>
	public enum ReportingServiceDatabaseParameterTypes
	{
		/// <summary>
		/// The explicit values keep each parameter type's number fixed even if the members are
		/// reordered.
		/// </summary>
		UserRoles = 0,
		SystemId = 1,
		CompanyId = 2,
		UserRole = UserRoles
	}
}
