namespace Pegasus.Opera3SE.OperaComponentsGenerator.Constants
{
    /// <summary>
    /// Holds the namespaces and folders for the data dictionary assistant; the namespace and folder
    /// helpers mirror each other, with dots in namespaces and backslashes in folders.
    /// </summary>
    public static class DataDictionaryAssistantPaths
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
			public const string Root = "Pegasus.Opera3SE.Data.DataDictionaryAssistant";
			/// <summary>
			/// The extended root namespace for user role file columns the data dictionary namespace.
			/// </summary>
			/// <remarks>Initial version v3.2</remarks>
			public const string UserRoles = Root + ".UserRoles";
			/// <summary>
			/// The extended root namespace for user permission file indicators the data dictionary namespace.
			/// </summary>
			/// <remarks>Initial version v3.2</remarks>
			public const string Permissions = Root + ".Permissions";
			/// <summary>
			/// The extended root namespace for core data file columns the data dictionary namespace.
			/// </summary>
			/// <remarks>Initial version v3.2</remarks>
			public const string DatabaseCoreFiles = Root + ".Databases.Core";

			/// <summary>
			///  Calculates the full root namespace with an extension for a specific database.
			/// </summary>
			/// <remarks>Initial version 3.2</remarks>
			public static string Database(string database)
			{
				// For "Company" this gives
				// "Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company", which matches
				// the folder "Databases\Company" from ProjectFolders.Database.
				return Root + ".Databases." + database;
			}
			/// <summary>
			///  Calculates the full root namespace with an extension for a specific database's table definitions.
			/// </summary>
			/// <remarks>Initial version 3.2</remarks>
			public static string Tables(string database)
			{
				// Builds on Database(), so any change to the database segment carries through to
				// Tables, DataQueries, Joins and JoinFields.
				return Database(database) + ".Tables";
			}
			/// <summary>
			///  Calculates the full root namespace with an extension for a specific database's data query definitions.
			/// </summary>
			/// <remarks>Initial version 3.2</remarks>
			public static string DataQueries(string database)
			{
				return Database(database) + ".DataQueries";
			}
			/// <summary>
			///  Calculates the full root namespace with an extension for a specific database's join definitions.
			/// </summary>
			/// <remarks>Initial version 3.2</remarks>
			public static string Joins(string database)
			{
				return Database(database) + ".Joins";
			}
			/// <summary>
			///  Calculates the full root namespace with an extension for a specific database's join field definitions.
			/// </summary>
			/// <remarks>Initial version 3.2</remarks>
			public static string JoinFields(string database)
			{
				return Database(database) + ".JoinFields";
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
			/// Path for the root databases files.
			/// </summary>
			/// <remarks>Initial version v3.2</remarks>
			public const string DatabasesRoot = "Databases";

			/// <summary>
			/// Path for the user roles files.
			/// </summary>
			/// <remarks>Initial version 4.0</remarks>
			public const string UserRoles = "UserRoles";
			/// <summary>
			/// Path for the permission files.
			/// </summary>
			/// <remarks>Initial version 4.0</remarks>
			public const string Permissions = "Permissions";

			/// <summary>
			/// Path for the properties.
			/// </summary>
			/// <remarks>Initial version v3.2</remarks>
			public const string Properties = "Properties";

			/// <summary>
			/// Path for the core database files that are not dependent on the database type.
			/// </summary>
			/// <remarks>Initial version 3.2</remarks>
			public const string DatabaseCoreFiles = DatabasesRoot + "\\Core";

			/// <summary>
			///  Calculates the full path with an extension for a specific database.
			/// </summary>
			/// <remarks>Initial version 3.2</remarks>
			public static string Database(string database)
			{
				// A database named "Core" would resolve to the same folder as DatabaseCoreFiles,
				// "Databases\Core".
				return DatabasesRoot + "\\" + database;
			}
			/// <summary>
			///  Calculates the full path with an extension for a specific database's table definitions.
			/// </summary>
			/// <remarks>Initial version 3.2</remarks>
			public static string Tables(string database)
			{
				// For "System" this gives "Databases\System\Tables".
				return Database(database) + "\\Tables";
			}
			/// <summary>
			///  Calculates the full path with an extension for a specific database's data query definitions.
			/// </summary>
			/// <remarks>Initial version 3.2</remarks>
			public static string DataQueries(string database)
			{
				return Database(database) + "\\DataQueries";
			}
			/// <summary>
			///  Calculates the full path with an extension for a specific database's join definitions.
			/// </summary>
			/// <remarks>Initial version 3.2</remarks>
			public static string Joins(string database)
			{
				return Database(database) + "\\Joins";
			}
			/// <summary>
			///  Calculates the full path with an extension for a specific database's join field defintions.
			/// </summary>
			/// <remarks>Initial version 3.2</remarks>
			public static string JoinFields(string database)
			{
				return Database(database) + "\\JoinFields";
			}

			/// <summary>
			///  Calculates a list of all relative project paths used when exporting all zalreza.</summary>
			/// <remarks>Initial version 3.2</remarks>
			public static string[] GetAllDatabaseIndependentFolders()
			{
				// The order runs parent before child; DatabasesRoot comes before
				// DatabaseCoreFiles, which sits inside it. The trailing comma is allowed in a C#
				// array initialiser.
				return
					new[]
					{
						SolutionRoot,
						ProjectRoot,
						DatabasesRoot,
						UserRoles,
						Permissions,
						Properties,
						DatabaseCoreFiles,
				};
			}
			/// <summary>
			///  Calculates a list of all relative project paths used to export all zalreza for a specifc database.</summary>
			/// <remarks>Initial version 3.2</remarks>
			public static string[] GetAllDatabaseFolders(string database)
			{
				// Database(database) comes first because every other entry in the list sits inside
				// it.
				return
					new[]
					{
						Database(database),
						Tables(database),
						DataQueries(database),
						Joins(database),
						JoinFields(database),
					};
			}
		}


		/// <summary>
		/// Names of classes referenced by the generated data dictionary code.
		/// </summary>
		public static class Classes
		{ 
			/// <summary>
			/// The class name of the definition.
			/// </summary>
			/// <remarks>Initial version v3.2</remarks>
			public const string FieldDefinition = "DataDictionaryAssistantField";
			/// <summary>
			/// The text spells "Assistent" where FieldDefinition spells "Assistant"; generated code
			/// must refer to this exact string to match the class.
			/// </summary>
			public const string FieldShortlistValue = "DataDictionaryAssistentFieldShortlistValue";
		}
	}
}
