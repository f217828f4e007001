using System.IO;
using System.Linq;

using Pegasus.Opera3SE.Configuration;
using Pegasus.Opera3SE.EF;

namespace Pegasus.Opera3SE.Bespoke
{
    /// <summary>
    /// Miscellaneous utilities for dealing with Bespoke.
    /// </summary>
    public static class BespokeUtils
    {
        /// <summary>
        /// Return the path to where Bespoke sources are stored.
        /// </summary>
        /// <returns></returns>
        public static string GetBespokeSourceBase()
        {
            // Find a location to store our Bespoke projects.
            string dynamicBasePath = ConfigurationManager.GetSetting("Opera.Folders", "Dynamic");
            // Gives "<Dynamic>\Bespoke". Path.Combine throws if the Dynamic setting is null.
            return Path.Combine(dynamicBasePath, "Bespoke");
        }

        /// <summary>
        /// Return the (queryable) list of bespoke projects that are in use (not disabled)
        /// </summary>
        public static IQueryable<BespokeProject> GetEnabledSourceProjects(ServiceCoreContext context)
        {
            // The query is deferred, so it must be enumerated while the context is still alive.
            // Sequence sets the order callers process the enabled projects in.
            return context.BespokeProjects.Where(p => p.Enabled).OrderBy(p => p.Sequence);
        }
    }
}
