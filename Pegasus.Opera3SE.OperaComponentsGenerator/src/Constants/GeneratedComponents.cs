namespace Pegasus.Opera3SE.OperaComponentsGenerator.Constants
{
	/// <summary>
	/// Defines the options for components that can be generated.
	/// </summary>
	/// <remarks>Initial version v3.2</remarks>
	internal enum GeneratedComponents
	{
		/// <summary>
		/// The explicit numbers fix each option's value, so reordering the members does not change
		/// any value that has been stored or compared.
		/// </summary>
		CachedFiles = 0,
		ClientSupportFiles = 1,
		Documentation = 2,
		EntityFrameworkORM = 3,
		DatabaseHealthChecker = 4,
		SchemaUpdater = 5,
		DataDictionaryAssistant = 6,
		ReportingService = 7,
		ZalreZa = 8
	}
}
