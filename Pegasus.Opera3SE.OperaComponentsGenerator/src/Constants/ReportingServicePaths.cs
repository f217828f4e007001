namespace Pegasus.Opera3SE.OperaComponentsGenerator.Constants
{
	/// <summary>
	/// Contains information on directories and namespaces for Reporting Service components for Opera 3 Sales and Enquiry.
	/// </summary>
	/// <remarks>Initial version v3.2</remarks>
	internal static class ReportingServicePaths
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
			public const string RootNamespace = "Pegasus.Opera3SE.ReportingService";

			/// <summary>
			/// The root namespace for the raw Reporting ORM.
			/// </summary>
			/// <remarks>Initial version v3.2</remarks>
			public const string ReportingORM = "Pegasus.Opera3SE.ReportingService.ReportingORM";

			/// <summary>
			/// The root namespace for all security component namespaces.
			/// </summary>
			/// <remarks>Initial version v3.2</remarks>
			public const string Security = "Pegasus.Opera3SE.ReportingService.Security";

			/// <summary>
			/// The root namespace for all built OData component namespaces.
			/// </summary>
			/// <remarks>Initial version v3.2</remarks>
			public const string ODataRoot = "Pegasus.Opera3SE.ReportingService.OData";

			/// <summary>
			/// The root namespace for Opera service component namespaces.
			/// </summary>
			/// <remarks>Initial version v3.2</remarks>
			public const string OperaService = "Pegasus.Opera3SE.ReportingService.OperaService";
			/// <summary>
			/// The root namespace for helper component namespaces.
			/// </summary>
			/// <remarks>Initial version v3.2</remarks>
			public const string ReportingServiceHelpers = "Pegasus.Opera3SE.ReportingService.ReportingServiceHelpers";
			/// <summary>
			/// The root namespace for all controllers.
			/// </summary>
			/// <remarks>Initial version v3.2</remarks>
			public const string Controllers = "Pegasus.Opera3SE.ReportingService.Controllers";
			/// <summary>
			/// The root namespace for all MVC HTML helpers.
			/// </summary>
			/// <remarks>Initial version v3.2</remarks>
			public const string MVCHtmlHelpers = "Pegasus.Opera3SE.ReportingService.MVCHtmlHelpers";

			/// <summary>
			///  Calculates the Reporting ORM models namespace for a specific database.
			/// </summary>
			/// <remarks>Initial version 3.2</remarks>
			public static string ReportingORMModel(string databaseName)
			{
				// For "Company" this gives
				// "Pegasus.Opera3SE.ReportingService.ReportingORM.Company.Models", which matches
				// the folder "ReportingORM\Company\Models".
				return ReportingORM + "." + databaseName + ".Models";
			}
			/// <summary>
			///  Calculates the Reporting ORM context namespace for a specific database.
			/// </summary>
			/// <remarks>Initial version 3.2</remarks>
			public static string ReportingORMContext(string databaseName)
			{
				// Must stay in step with ProjectFolders.ReportingORMContext, which uses the same
				// segments with backslashes.
				return ReportingORM + "." + databaseName + ".Context";
			}

			/// <summary>
			///  Calculates the OData namespace for a specific database.
			/// </summary>
			/// <remarks>Initial version 4.0</remarks>
			public static string ODataDatabaseRoot(string databaseName)
			{
				// Unlike BuiltComponentPaths, ODataRoot is a const here rather than a method, so
				// this joins its fixed text directly with the database name.
				return ODataRoot + "." + databaseName;
			}

			/// <summary>
			///  Calculates the OData context namespace for a specific database.
			/// </summary>
			/// <remarks>Initial version 4.0</remarks>
			public static string ODataContext(string databaseName)
			{
				// For "System" this gives
				// "Pegasus.Opera3SE.ReportingService.OData.System.Context".
				return ODataDatabaseRoot(databaseName) + ".Context";
			}

			/// <summary>
			///  Calculates the OData controllers namespace for a specific database.
			/// </summary>
			/// <remarks>Initial version 4.0</remarks>
			public static string ODataControllers(string databaseName)
			{
				// Must stay in step with ProjectFolders.ODataControllers.
				return ODataDatabaseRoot(databaseName) + ".Controllers";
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
			/// Path for export of the core reporting ORM files.
			/// </summary>
			/// <remarks>Initial version v3.2</remarks>
			public const string ReportingORMRoot = "ReportingORM";

			/// <summary>
			/// Path for export of the OData files
			/// </summary>
			/// <remarks>Initial version v3.2</remarks>
			public const string OData = "OData";
			/// <summary>
			/// Path for export of the OpusService database-agnostic service accessor.
			/// </summary>
			/// <remarks>Initial version v3.2</remarks>
			public const string OperaService = "OperaService";
			/// <summary>
			/// Path for export of the security definition files.
			/// </summary>
			/// <remarks>Initial version v3.2</remarks>
			public const string Security = "Security";
			/// <summary>
			/// Path for export of the reporting service helper files.
			/// </summary>
			/// <remarks>Initial version v3.2</remarks>
			public const string ReportingServiceHelpers = "ReportingServiceHelpers";

			/// <summary>
			/// Path for export of the MVC HTML and taghelpers.
			/// </summary>
			public const string MVCHtmlHelpers = "MVCHtmlHelpers";
			/// <summary>
			/// Path for export of the wwwRoot
			/// </summary>
			public const string WwwRoot = "wwwroot";
			/// <summary>
			/// Path for export of the css
			/// </summary>
			public const string WwwRootCss = WwwRoot + "\\css";
			/// <summary>
			/// Path for export of the JavaScript files
			/// </summary>
			public const string WwwRootJavascript = WwwRoot + "\\js";
			/// <summary>
			/// Path for export of the packaged lib repository
			/// </summary>
			public const string WwwRootLibrary = WwwRoot + "\\lib";
			/// <summary>
			///  Path for export of the packaged bootstrap folder
			/// </summary>
			public const string WwwRootBootstrapRoot = WwwRootLibrary + "\\bootstrap"; 
			/// <summary>
			///  Path for export of the packaged bootstrap distribution
			/// </summary>
			public const string WwwRootBootstrapDistribution = WwwRootBootstrapRoot + "\\dist";
			/// <summary>
			/// Path for export of the packaged bootstrap css
			/// </summary>
			public const string WwwRootBootstrapCss = WwwRootBootstrapDistribution + "\\css";
			/// <summary>
			/// Path for export of the packaged bootstrap JavaScript file
			/// </summary>
			public const string WwwRootBootstrapJavascript = WwwRootBootstrapDistribution + "\\js";
			/// <summary>
			/// Path for export of the jquery root
			/// </summary>
			public const string WwwRootJqueryRoot = WwwRootLibrary + "\\jquery";
			/// <summary>
			/// Path for export of the jquery distribution
			/// </summary>
			public const string WwwRootJqueryDistribution = WwwRootJqueryRoot + "\\dist";
			/// <summary>
			/// Path for export of the Jquery validation root
			/// </summary>
			public const string WwwRootJqueryValidationRoot = WwwRootLibrary + "\\jquery-validation";
			/// <summary>
			/// Path for export of the jquery validation distribution
			/// </summary>
			public const string WwwRootJqueryValidationDistribution = WwwRootJqueryValidationRoot + "\\dist";
			/// <summary>
			/// Path for export of the jquery validation unobtrusive folder
			/// </summary>
			public const string WwwRootJqueryUnobtrusive = WwwRootLibrary + "\\jquery-validation-unobtrusive";
			/// <summary>
			/// Path for export of the controllers folder
			/// </summary>
			/// <remarks>Initial version 4.0</remarks>
			public const string Controllers = "Controllers";
			/// <summary>
			/// Path for export of the views folder
			/// </summary>
			/// <remarks>Initial version 4.0</remarks>
			public const string Views = "Views"; 
			/// <summary>
			/// Path for export of the views folder for the Home view controller
			/// </summary>
			/// <remarks>Initial version 4.0</remarks>
			public const string ViewsHome = Views + "\\Home";
			/// <summary>
			/// Path for export of the shared views folder
			/// </summary>
			/// <remarks>Initial version 4.0</remarks>
			public const string ViewsShared = Views + "\\Shared";
			/// <summary>
			/// Path for export of the OData query views folder
			/// </summary>
			/// <remarks>Initial version 4.0</remarks>
			public const string ViewsODataQuery = Views + "\\ODataQuery";

			/// <summary>
			/// Calculates the path of the relational entities for a specific database
			/// </summary>
			/// <remarks>Initial version 4.0</remarks>
			public static string ReportingORMDatabaseRoot(string databaseName)
			{
				// For "Company" this gives "ReportingORM\Company"; the models and context folders
				// are placed below it.
				return ReportingORMRoot + "\\" + databaseName;
			}
			/// <summary>
			/// Calculates the path of the relational entity models for a specific database
			/// </summary>
			/// <remarks>Initial version 4.0</remarks>
			public static string ReportingORMModels(string databaseName)
			{
				// For "Company" this gives "ReportingORM\Company\Models".
				return ReportingORMDatabaseRoot(databaseName) + "\\Models";
			}
			/// <summary>
			/// Calculates the path of the relational entity context for a specific database
			/// </summary>
			/// <remarks>Initial version 4.0</remarks>
			public static string ReportingORMContext(string databaseName)
			{
				// For "Company" this gives "ReportingORM\Company\Context".
				return ReportingORMDatabaseRoot(databaseName) + "\\Context";
			}

			/// <summary>
			///  Calculates the OData path for a specific database.
			/// </summary>
			/// <remarks>Initial version 4.0</remarks>
			public static string ODataDatabaseRoot(string databaseName)
			{
				// For "System" this gives "OData\System".
				return OData + "\\" + databaseName;
			}
			/// <summary>
			///  Calculates the OData context path for a specific database.
			/// </summary>
			/// <remarks>Initial version 4.0</remarks>
			public static string ODataContext(string databaseName)
			{
				// For "System" this gives "OData\System\Context".
				return ODataDatabaseRoot(databaseName) + "\\Context";
			}

			/// <summary>
			///  Calculates the OData controllers path for a specific database.
			/// </summary>
			/// <remarks>Initial version 4.0</remarks>
			public static string ODataControllers(string databaseName)
			{
				// For "System" this gives "OData\System\Controllers".
				return ODataDatabaseRoot(databaseName) + "\\Controllers";
			}

			/// <summary>
			///  Calculates a list of all relative project paths used when exporting all zalreza.
			///  </summary>
			/// <remarks>Initial version 3.2</remarks>
			public static string[] GetAll()
			{
				// WwwRootJqueryDistribution appears twice in the list and WwwRootJqueryRoot does
				// not appear at all, so callers get a duplicate entry; creating its parent folder
				// then depends on that call making missing parents.
				return
					new[]
					{
						SolutionRoot,
						ProjectRoot,
						ReportingORMRoot,
						OData,
						OperaService,
						Security,
						ReportingServiceHelpers,
						MVCHtmlHelpers,
						WwwRoot,
						WwwRootCss,
						WwwRootJavascript,
						WwwRootLibrary,
						WwwRootBootstrapRoot,
						WwwRootBootstrapDistribution,
						WwwRootBootstrapCss,
						WwwRootBootstrapJavascript,
						WwwRootJqueryDistribution,
						WwwRootJqueryDistribution,
						WwwRootJqueryValidationRoot,
						WwwRootJqueryValidationDistribution,
						WwwRootJqueryUnobtrusive,
						Controllers,
						Views,
						ViewsHome,
						ViewsShared,
						ViewsODataQuery,
					};
			}
			/// <summary>
			///  Calculates a list of all relative project paths to folders that are dependent on the database 
			///  used when exporting all zalreza.
			///  </summary>
			/// <remarks>Initial version 4.0</remarks>
			public static string[] GetAllDatabaseDependentPaths(string databaseName)
			{
				// Root entries come before their children: the ORM root before Models and Context,
				// and the OData root before Context and Controllers.
				return
					new[]
					{
						ReportingORMDatabaseRoot(databaseName),
						ReportingORMModels(databaseName),
						ReportingORMContext(databaseName),
						ODataDatabaseRoot(databaseName),
						ODataContext(databaseName),
						ODataControllers(databaseName),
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
			/// For "Orders" this gives "&lt;&lt;alias-of&lt;Orders&gt;&gt;&gt;", the same form used
			/// in BuiltComponentPaths; templates shared between the two depend on the formats
			/// staying identical.
			/// </summary>
			public static string AliasOf(string tableName)
			{
				return "<<alias-of<" + tableName + ">>>";
			}
		}

		/// <summary>
		/// Containts names of special-case classes that are fetched at runtime in work packages.
		/// </summary>
		public static class ClassNames
		{
			/// <summary>
			/// Used in integrated security mode to connect to a work package database.
			/// </summary>
			public const string DatabaseHelper = "DatabaseHelper";

			/// <summary>
			/// Used when constructing a service object.
			/// </summary>
			public const string OperaServiceInterface = "OperaServiceHelper";
			/// <summary>
			/// The OData query controller.
			/// </summary>
			public const string ODataQueryController = "ODataQuery";

		}
	}
}
