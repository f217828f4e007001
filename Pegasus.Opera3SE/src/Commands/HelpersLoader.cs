/*
 * Discovers helper implementations through MEF composition and wraps each one as a HelperObject
 * with its metadata. LoadHelpers first composes this instance over the given locations, which
 * fills the imported field, then walks that field to build the list and clears it afterwards.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;


namespace Pegasus.Opera3SE.Commands
{
    /// <summary>
    /// Loads helpers
    /// </summary>
    class HelpersLoader
    {
        #region [Fields]
#pragma warning disable 649     // ImportMany
        /// <summary>
        /// Stays unset until MEFSupport.Compose runs on this instance.
        /// </summary>
        [ImportMany]
        private IEnumerable<Lazy<IServerHelper, IServerHelperData>> addins;
#pragma warning restore 649
        #endregion

        #region [Methods]
        #region {Public}
        /// <summary>
        /// Loads helpers in the specified locations.
        /// </summary>
        /// <param name="locations">A list of locations to load helpers from.</param>
        /// <returns></returns>
        internal List<HelperObject> LoadHelpers(List<string> locations)
        {
            List<HelperObject> helpers = new List<HelperObject>();
            // Must come before the loop, because composition is what assigns addins.
            MEFSupport.Compose(this, locations);
            foreach (Lazy<IServerHelper, IServerHelperData> lazyHelper in addins)
            {
                string location = "Undetermined - TODO";
                // Reading Value creates the export instance, and Metadata supplies the name,
                // description and sequence values.
                HelperObject helper = new HelperObject(lazyHelper.Value, lazyHelper.Metadata, location);
                helpers.Add(helper);
            }
            // Releases the imports once they are wrapped.
            addins = null;
            return helpers;
        }

        #endregion
        #endregion
    }
}
