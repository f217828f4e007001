namespace Pegasus.Opera3SE.OperaComponentsGenerator.Constants
{

	/// <summary>
	/// Contains constants regarding the database version table.
	/// </summary>
	/// <remarks>Initial version v3.1</remarks>
	public static class DatabaseVersion
	{
		/// <summary>
		/// The name of the database table used to store the version.
		/// </summary>
		/// <remarks>Initial version v3.1</remarks>
		public const string TableName = "__DatabaseVersion";

		/// <summary>
		/// The name of the database item used to store the database version in the table.
		/// </summary>
		/// <remarks>Initial version v3.1</remarks>
		public const string DatabaseItemKey = "Database";

		/// <summary>
		/// The name of the column key.
		/// </summary>
		/// <remarks>Initial version v3.1</remarks>
		public const string ItemField = "item";

		/// <summary>
		/// the name of the column that stores the database version id.
		/// </summary>
		/// <remarks>Initial version v3.1</remarks>
		public const string VersionIdField = "version_id";

		/// <summary>
		/// The name of the column used to store the database version last update time.
		/// </summary>
		/// <remarks>Initial version v3.1</remarks>
		public const string UpdateTimeField = "update_time";
	}
}
