// ReSharper disable once CheckNamespace
namespace Pegasus.Opera3SE.OperaComponentsGenerator.Constants
{
	/// <summary>
	/// Contains the type names used for internal processing of component building.
	/// </summary>
	/// <remarks>Initial version v3.2</remarks>
	public static class ClassTypes
	{
		/// <summary>
		/// The default service.
		/// </summary>
		/// <remarks>Initial version v3.2</remarks>
		public const string Service = "ICoreObjects";
		/// <summary>
		/// The default system Id.
		/// </summary>
		/// <remarks>Initial version v3.2</remarks>
		public const string SystemId = "int";
		/// <summary>
		/// The default company Id.
		/// </summary>
		/// <remarks>Initial version v3.2</remarks>
		public const string CompanyId = "string";
	}
}
