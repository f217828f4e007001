using System;
using System.Collections.Generic;
using Pegasus.Opera3SE.IMS.Messages;


namespace Pegasus.Opera3SE.Commands
{
    /// <summary>
    /// This class is created in the discrete domain for the server/service
    /// </summary>
    internal class HelpersManagerInner : MarshalByRefObject
    {
        /// <summary>
        /// Static, so every instance in the domain shares one helper list.
        /// </summary>
        private static List<HelperObject> _helpers;

        /// <summary>
        /// Loads the helpers using MEF composition
        /// </summary>
        /// <param name="locations">Locations of assemblies to add to the catalog for composition</param>
        internal void LoadHelpers(List<string> locations)
        {
            {
                HelpersLoader loader = new HelpersLoader();
                // Each load replaces the whole list, so no earlier helpers are merged in.
                _helpers = loader.LoadHelpers(locations);
            }
        }

        /// <summary>
        /// Gets a list of the loaded helpers
        /// </summary>
        /// <returns></returns>
        internal List<HelperObject> GetLoadedHelpers()
        {
            // This returns the live list itself, not a copy, and it is null before the first load.
            return _helpers;
        }

        /// <summary>
        /// Gets the specified helper
        /// </summary>
        /// <param name="name">The helper name</param>
        /// <returns></returns>
        internal HelperObject GetHelper(string name)
        {
            // The match is exact and case-sensitive, and null is returned when no helper has the
            // name.
            return _helpers.Find(helper => helper.Name == name);
        }

        /// <summary>
        /// Unloads helpers, e.g. on cleanup
        /// </summary>
        internal void Unload()
        {
            // An empty list, not null, so later lookups and listings still work.
            _helpers = new List<HelperObject>();
        }

        /// <summary>
        /// Executes the helper
        /// </summary>
        /// <param name="helperName"></param>
        /// <param name="header"></param>
        /// <param name="details"></param>
        /// <param name="coreObjectsInstance"></param>
        /// <returns></returns>
        internal MessageBase ExecuteNow(string helperName, CommonRequestHeader header, MessageBase details,
            ICoreObjects coreObjectsInstance)
        {
            try
            {
                // An unknown helper name gives null here, and the catch below turns the resulting
                // exception into a failure message.
                return GetHelper(helperName).Execute(header, details, coreObjectsInstance);
            }
            catch (Exception ex)
            {
                // Unlike commands, helper failures never propagate and always come back as an
                // unsuccessful message.
                return new SimpleMessage { Success = false, MessageText = ex.Message };
            }
        }

        /// <summary>
        /// Creates a <see cref="ObjRef"/> used to make remote calls to this instance.
        /// </summary>
        /// <returns>null to ensure that this remote object lives forever!</returns>
        public override object InitializeLifetimeService()
        {
            // A null lease keeps this manager alive for the life of its domain.
            return null;
        }
    }
}
