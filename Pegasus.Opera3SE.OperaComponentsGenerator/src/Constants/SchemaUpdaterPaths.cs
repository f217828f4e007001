namespace Pegasus.Opera3SE.OperaComponentsGenerator.Constants
{
	/// <summary>
	/// Contains information on directories and namespaces for the database schema updater for Opera 3 Sales and Enquiry.
	/// </summary>
	/// <remarks>Initial version v3.2</remarks>
	public static class SchemaUpdaterPaths
	{
		/// <summary>
		/// The default namespace to use for zalreza.
		/// </summary>
		/// <remarks>Initial version v3.2</remarks>
		public static class Namespaces
		{
			/// <summary>
			/// The root namespace for all built component namespaces.
			/// </summary>
			/// <remarks>Initial version v3.2</remarks>
			public const string Root = "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater";

			/// <summary>
			///  Calculates the full root namespace with an extension for a specific database.
			/// </summary>
			/// <remarks>Initial version 3.2</remarks>
			public static string DatabaseScripts(string database)
			{
				// For "Company" this gives
				// "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company".
				return Root + ".DatabaseScripts." + database;
			}
			/// <summary>
			///  Calculates the full root namespace with an extension for a specific database's views.
			/// </summary>
			/// <remarks>Initial version 3.2</remarks>
			public static string Views(string database)
			{
				// This matches the folder from ProjectFolders.Views,
				// "DatabaseScripts\<database>\Views".
				return DatabaseScripts(database) + ".Views";
			}
		}
		/// <summary>
		/// Contains paths relative to a build's actual location, basically the path of the project to build.
		/// </summary>
		/// <remarks>Initial version v3.2</remarks>
		public static class ProjectFolders
		{
			/// <summary>
			/// The root directory of the solution.
			/// </summary>
			/// <remarks>Initial version v3.2</remarks>
			public const string SolutionRoot = "..";

			/// <summary>
			/// The root directory of the project.
			/// </summary>
			/// <remarks>Initial version v3.2</remarks>
			public const string ProjectRoot = "";
			
			/// <summary>
			/// Path for script seeding files.
			/// </summary>
			/// <remarks>Initial version v3.2</remarks>
			public const string SeedingFiles = "SeedingFiles";

			/// <summary>
			/// Path for the properties.
			/// </summary>
			/// <remarks>Initial version v3.2</remarks>
			public const string Properties = "Properties";

			/// <summary>
			///  Calculates a list of all relative project paths used when exporting all zalreza.</summary>
			/// <remarks>Initial version 3.2</remarks>
			public static string[] GetAll()
			{
				// The per-database "DatabaseScripts" folders are not in this list; Views(database)
				// builds their paths on its own.
				return
					new[]
					{
						SolutionRoot,
						ProjectRoot,
						SeedingFiles,
						Properties,
					};
			}

			/// <summary>
			/// Path for the views in each database.
			/// </summary>
			/// <remarks>Initial version v3.2</remarks>
			public static string Views(string database)
			{
				// This uses a literal "DatabaseScripts" prefix with no constant behind it, so it
				// must be kept in step with the DatabaseScripts segment in Namespaces by hand.
				return "DatabaseScripts\\" + database + "\\Views";
			}
		}
		/// <summary>
		/// Well-known file paths.
		/// </summary>
		public static class FileNames
		{
			/// <summary>
			/// The name of the .sql script to drop all views in the database.
			/// </summary>
			public const string DeleteAllViewsScript = "RemoveAllViews.sql";
			/// <summary>
			/// The name of the .sql script to update funtion-based role permissions in the database.
			/// </summary>
			public const string UpdateRoleFunctionPermissionsScript = "UpdateRoleFunctionPermissions.sql";
		}
	}
}
