namespace Pegasus.Opera3SE.OperaComponentsGenerator.Constants
{
	/// <summary>
	/// Contains information on directories and namespaces for the Opera ORM for Opera 3 Sales and Enquiry.
	/// </summary>
	/// <remarks>Initial version v3.2</remarks>
	public static class OperaORMPaths
	{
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
			/// Path for the core entity files.
			/// </summary>
			/// <remarks>Initial version v3.2</remarks>
			public const string Core = "Entities\\Core";

			/// <summary>
			/// Path for the locking entity files.
			/// </summary>
			/// <remarks>Initial version v3.2</remarks>
			public const string Locking = "Entities\\Locking";

			/// <summary>
			///  Path for the properties.
			/// </summary>
			/// <remarks>Initial version v3.2</remarks>
			public const string Properties = "Properties";

			/// <summary>
			///  Calculates a list of all relative project paths used when exporting all zalreza.</summary>
			/// <remarks>Initial version 3.2</remarks>
			public static string[] GetAll()
			{
				// Core and Locking hold a backslash sub-path under "Entities", but "Entities"
				// itself is not in the list, so folder creation must make missing parents or these
				// two fail.
				return
					new[]
					{
						SolutionRoot,
						ProjectRoot,
						Core,
						Locking,
						Properties
					};
			}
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
			public const string Root = "Pegasus.Opera3SE.Data.OperaORM";

			/// <summary>
			/// The namespace for the core entities.
			/// </summary>
			/// <remarks>Initial version v3.2</remarks>
			public const string Core = Root + ".Core";

			/// <summary>
			/// The namespace for the locking entities.
			/// </summary>
			/// <remarks>Initial version v3.2</remarks>
			public const string Locking = Root + ".Locking";
		}
	}
}
