namespace Pegasus.Opera3SE.OperaComponentsGenerator.Constants
{
	/// <summary>
	/// Contains information on directories and namespaces for the database health checker for Opera 3 Sales and Enquiry.
	/// </summary>
	/// <remarks>Initial version v3.2</remarks>
	public static class DatabaseHealthCheckerPaths
	{
		/// <summary>
		/// Database variants of the database supported.
		/// </summary>
		public static class DatabaseVariants
		{
			/// <summary>
			/// These strings also act as name fragments in generated code, so renaming them changes
			/// the generated identifiers.
			/// </summary>
			public const string Foxpro = "Foxpro";
			public const string SqlServer = "SqlServer";

			/// <summary>
			/// The order here sets the order in which callers iterate the variants: Foxpro first,
			/// then SqlServer.
			/// </summary>
			public static string[] GetAllItems()
			{
				return new[]
				{
					 Foxpro, SqlServer
				};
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
			/// Path for the database connection settings.
			/// </summary>
			/// <remarks>Initial version v3.2</remarks>
			public const string DatabaseConnectionDetails = "DatabaseConnectionDetails";
			/// <summary>
			/// Path for the extension methods definition files.
			/// </summary>
			/// <remarks>Initial version v3.2</remarks>
			public const string ExtensionMethods = "ExtensionMethods";
			/// <summary>
			/// Path for the database health check feedback definition files.
			/// </summary>
			/// <remarks>Initial version v3.2</remarks>
			public const string Feedback = "Feedback";
			/// <summary>
			/// Path for the health checkers.
			/// </summary>
			/// <remarks>Initial version v3.2</remarks>
			public const string HealthCheckers = "HealthCheckers";
			/// <summary>
			/// Path for the properties.
			/// </summary>
			/// <remarks>Initial version v3.2</remarks>
			public const string Properties = "Properties";

			/// <summary>
			///  Calculates a list of all relative project paths used when exporting all zalreza.
			///  </summary>
			/// <remarks>Initial version v3.2</remarks>
			public static string[] GetAll()
			{
				// SolutionRoot ".." is included, unlike the list in BuiltComponentPaths, so
				// callers that walk this list also touch the solution folder, one level above the
				// project.
				return new[]
				{
					SolutionRoot,
					ProjectRoot,
					DatabaseConnectionDetails,
					ExtensionMethods,
					Feedback,
					HealthCheckers,
					Properties
				};
			}
		}

		/// <summary>
		/// These are type names written as text into generated code, one per value in
		/// DatabaseVariants.
		/// </summary>
		public static class DataReaderTypes
		{
			/// <summary>
			/// The Foxpro variant reads through the OleDb reader type.
			/// </summary>
			public const string FoxproDataReader = "OleDbDataReader";
			public const string SqlServerDataReader = "SqlDataReader";
		}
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
			public const string RootNamespace = "Pegasus.Opera3SE.DatabaseHealthChecker";
		}
		/// <summary>
		/// Well known properties out some partciular files
		/// </summary>
		/// <remarks>Initial version v3.2</remarks>
		public static class PropertiesAndVariables
		{
			/// <summary>
			/// Variant blank date property name for the property in the generated DatabaseVariantTypes.cs file.
			/// </summary>
			/// <remarks>Initial version v3.2</remarks>
			public const string BlankDatePropertyName = "VariantBlankDate";
		}
	}
}
