namespace Pegasus.Opera3SE.OperaComponentsGenerator.Constants
{
	/// <summary>
	/// Contains information on directories and namespaces for built client components for Opera 3 Sales and Enquiry.
	/// </summary>
	/// <remarks>Initial version v3.2</remarks>
	internal static class BuiltComponentPaths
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
			public const string RootNamespace = "ZalreZa";

			/// <summary>
			/// The root namespace for all built OData component namespaces.
			/// </summary>
			/// <remarks>Initial version v3.2</remarks>
			public static string ODataRoot()
			{
				// Built by concatenation, so the result is always "ZalreZa.OData"; every
				// database-specific OData namespace below derives from it.
				return RootNamespace + ".OData";
			}
			/// <summary>
			/// The root namespace for all built OData component namespaces for a specific database.
			/// </summary>
			/// <remarks>Initial version v4.0</remarks>
			public static string ODataDatabaseRoot(string databaseName)
			{
				// No validation of databaseName; an empty name yields "ZalreZa.OData."
				// with a trailing dot, which is not a valid namespace. For "Company" the result is
				// "ZalreZa.OData.Company".
				return ODataRoot() + "." + databaseName;
			}
			/// <summary>
			/// The namespace for the built OData models for a specific database.
			/// </summary>
			/// <remarks>Initial version v4.0</remarks>
			public static string ODataModels(string databaseName)
			{
				// For "System" this gives "ZalreZa.OData.System.Models", which mirrors the
				// folder from ProjectFolders.ODataModels so generated files and namespaces line
				// up.
				return ODataDatabaseRoot(databaseName) + ".Models";
			}
			/// <summary>
			/// The namespace for the built OData context for a specific database.
			/// </summary>
			/// <remarks>Initial version v4.0</remarks>
			public static string ODataContext(string databaseName)
			{
				// Must stay in step with ProjectFolders.ODataContext, which uses the same suffix
				// with backslash separators instead of dots.
				return ODataDatabaseRoot(databaseName) + ".Context";
			}
			/// <summary>
			/// The namespace for the built OData controllers for a specific database.
			/// </summary>
			/// <remarks>Initial version v4.0</remarks>
			public static string ODataControllers(string databaseName)
			{
				// Must stay in step with ProjectFolders.ODataControllers, which uses the same
				// suffix with backslash separators.
				return ODataDatabaseRoot(databaseName) + ".Controllers";
			}
			/// <summary>
			/// The root namespace for all built security component namespaces.
			/// </summary>
			/// <remarks>Initial version v3.2</remarks>
			public static string Security()
			{
				// Unlike the OData namespaces, this takes no database name and is shared by all
				// databases.
				return RootNamespace + ".Security";
			}

			/// <summary>
			/// The root namespace for all helper component namespaces.
			/// </summary>
			/// <remarks>Initial version v4.0</remarks>
			public static string Helpers()
			{
				// The helpers namespace is shared by all databases.
				return RootNamespace + ".Helpers";
			}
		}
		/// <summary>
		/// The default class name to use for zalreza.
		/// </summary>
		/// <remarks>Initial version v3.2</remarks>
		public static class ClassNames
		{
			/// <summary>
			/// For "Company" this gives "BuiltCompanyEdmModel"; the name is inserted unchanged, so
			/// it must already be a valid identifier fragment.
			/// </summary>
			public static string BuildEdmClassName(string databaseName)
			{
				return "Built" + databaseName + "EdmModel";
			}

			/// <summary>
			/// For "System" this gives "EFSystemMinimalInterceptor"; the "EF" prefix comes before
			/// the database name and "MinimalInterceptor" after it.
			/// </summary>
			public static string BuildEFInterceptorClassName(string databaseName)
			{
				return "EF" + databaseName + "MinimalInterceptor";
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
			/// Path for general export of the OData files
			/// </summary>
			/// <remarks>Initial version 4.0</remarks>
			public const string OData = "OData";

			/// <summary>
			/// Helpers for shared classes used by both db health checker and zalreza
			/// </summary>
			/// <remarks>Initial version 4.0</remarks>
			public const string Helpers = "Helpers";
			/// <summary>
			/// Path for export of the OData files specifically to the Opera 3 Company (OpusWeb) database.
			/// </summary>
			/// <remarks>Initial version 3.2</remarks>
			public const string ODataCompany = OData + "\\Company";
			/// <summary>
			/// Path for export of the OData files specifically to the Opera 3 System / Setup database.
			/// </summary>
			/// <remarks>Initial version 3.2</remarks>
			public const string ODataSystem = OData + "\\System";
			/// <summary>
			/// Path for export of the OData context files specifically to the Opera 3 Company (OpusWeb) database.
			/// </summary>
			/// <remarks>Initial version 3.2</remarks>
			public const string ODataCompanyContext = ODataCompany + "\\Context";
			/// <summary>
			/// Path for export of the OData context files specifically to the Opera 3 System / Setup database.
			/// </summary>
			/// <remarks>Initial version 3.2</remarks>
			public const string ODataSystemContext = ODataSystem + "\\Context";
			/// <summary>
			/// Path for export of the OData controller files specifically to the Opera 3 Company (OpusWeb) database.
			/// </summary>
			/// <remarks>Initial version 3.2</remarks>
			public const string ODataCompanyControllers = ODataCompany + "\\Controllers";
			/// <summary>
			/// Path for export of the OData controller context specifically to the Opera 3 System / Setup database.
			/// </summary>
			/// <remarks>Initial version 3.2</remarks>
			public const string ODataSystemControllers = ODataSystem + "\\Controllers";
			/// <summary>
			/// Path for export of the OData model files specifically to the Opera 3 Company (OpusWeb) database.
			/// </summary>
			/// <remarks>Initial version 3.2</remarks>
			public const string ODataCompanyModels = ODataCompany + "\\Models";
			/// <summary>
			/// Path for export of the OData model files specifically to the Opera 3 System / Setup database.
			/// </summary>
			/// <remarks>Initial version 3.2</remarks>
			public const string ODataSystemModels = ODataSystem + "\\Models";

			/// <summary>
			/// Path for export of the security definition files.
			/// </summary>
			/// <remarks>Initial version 3.2</remarks>
			public const string Security = "Security";

			/// <summary>
			///  Calculates the OData path for a specific database.
			/// </summary>
			/// <remarks>Initial version 4.0</remarks>
			public static string ODataDatabaseRoot(string databaseName)
			{
				// Backslash separators make these Windows-style relative paths; for "Company" the
				// result is "OData\Company", the same value as the ODataCompany constant.
				return OData + "\\" + databaseName;
			}
			/// <summary>
			///  Calculates the OData context path for a specific database.
			/// </summary>
			/// <remarks>Initial version 4.0</remarks>
			public static string ODataContext(string databaseName)
			{
				// For "Company" this gives "OData\Company\Context", which matches
				// ODataCompanyContext, so the fixed constants and the computed paths point at the
				// same folders.
				return ODataDatabaseRoot(databaseName) + "\\Context";
			}

			/// <summary>
			///  Calculates the OData controllers path for a specific database.
			/// </summary>
			/// <remarks>Initial version 4.0</remarks>
			public static string ODataControllers(string databaseName)
			{
				// For "System" this gives "OData\System\Controllers", the same as
				// ODataSystemControllers.
				return ODataDatabaseRoot(databaseName) + "\\Controllers";
			}

			/// <summary>
			///  Calculates the OData models path for a specific database.
			/// </summary>
			/// <remarks>Initial version 4.0</remarks>
			public static string ODataModels(string databaseName)
			{
				// The models folder is in GetAllDatabaseDependentPaths, so a caller creating
				// folders from that list gets a models folder for the database.
				return ODataDatabaseRoot(databaseName) + "\\Models";
			}

			/// <summary>
			///  Calculates a list of all relative project paths used when exporting all zalreza.
			///  </summary>
			/// <remarks>Initial version 3.2</remarks>
			public static string[] GetAll()
			{
				// Parents come before children in this list, so creating the folders in order
				// works even where a create call does not make missing parents. ProjectRoot is
				// empty and stands for the project folder itself.
				return
					new[]
					{
						ProjectRoot,
						OData,
						Security,
						Helpers,
						ODataCompany,
						ODataSystem,
						ODataCompanyContext,
						ODataSystemContext,
						ODataCompanyControllers,
						ODataSystemControllers,
						ODataCompanyModels,
						ODataSystemModels
					};
			}
			/// <summary>
			///  Calculates a list of all relative project paths to folders that are dependent on the database 
			///  used when exporting all zalreza.
			///  </summary>
			/// <remarks>Initial version 4.0</remarks>
			public static string[] GetAllDatabaseDependentPaths(string databaseName)
			{
				// The list holds the root, context, controllers and models folders.
				return
					new[]
					{
						ODataDatabaseRoot(databaseName),
						ODataContext(databaseName),
						ODataControllers(databaseName),
						ODataModels(databaseName),
					};
			}
		}

		/// <summary>
		/// Contains paths that represent placeholders in CSHTML templates.
		/// </summary>
		/// <remarks>Initial version v3.2</remarks>
		public static class TemplatePlaceholders
		{
			/// <summary>
			/// Reference to the Opera root, used in URL's.
			/// </summary>
			/// <remarks>Initial version v3.2</remarks>
			public const string RootAlias = "<<alias>>";
			/// <summary>
			/// For "Orders" this gives "&lt;&lt;alias-of&lt;Orders&gt;&gt;&gt;", with three closing
			/// angle brackets; any code that finds or replaces these placeholders in templates has
			/// to match this exact shape.
			/// </summary>
			public static string AliasOf(string tableName)
			{
				return "<<alias-of<" + tableName + ">>>";
			}
		}
	}
}
