namespace Pegasus.Opera3SE.OperaComponentsGenerator.Constants
{
	/// <summary>
	/// Contains namespace information.
	/// </summary>
	/// <remarks>Initial version v3.2</remarks>
	public static class Namespaces
	{
		/// <summary>
		/// Contains namespace information for the OperaService.
		/// </summary>
		/// <remarks>Initial version v3.2</remarks>
		public static class OperaService
		{
			/// <summary>
			/// The standard root namespace of Core Opera Objects.
			/// </summary>
			public const string CoreObjects = "Pegasus.Opera3SE.Commands";
		}
	}
	/// <summary>
	/// Contains template alias names.
	/// </summary>
	/// <remarks>Initial version v3.2</remarks>
	public static class TableJoinAliases
	{
		/// <summary>
		/// Source table of a relationship definition.
		/// </summary>
		public const string FromTable = "TableA";
		/// <summary>
		/// Destination table of a relationship deifintion.
		/// </summary>
		public const string ToTable = "TableB";
	}
	/// <summary>
	/// Describes a join type and the class type of the secondary instance.
	/// </summary>
	/// <remarks>Initial version v3.2</remarks>
	public enum JoinEntityTypes
	{
		/// <summary>
		/// The secondary instance is a child of the top-level instance.  The FK is present in the parent.
		/// </summary>
		Child = 0,
		/// <summary>
		/// The secondary instance is the parent of the top-level instance.  The FK is present in the child.
		/// </summary>
		Parent = 1
	}
}
