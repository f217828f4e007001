using Pegasus.Opera3SE.IMS.Messages;
using System.Collections.Generic;

namespace Pegasus.Opera3SE.Commands
{
    /// <summary>
    /// Provide from Core to Commands access to the Core's server configuration, extra settings (values only)
    /// </summary>
    public interface ICoreExtraConfiguration
    {
        /// <summary>
        /// (extra) Look up a specified setting in the server configuration, or return the basic default value provided
        /// </summary>
        /// <param name="group"></param>
        /// <param name="item"></param>
        /// <param name="valueIfMissing"></param>
        /// <returns></returns>
        string GetSetting(string group, string item, string valueIfMissing);

        /// <summary>
        /// (extra) Get a list of all key/value settings within a group
        /// </summary>
        /// <param name="group"></param>
        /// <returns></returns>
        Dictionary<string, string> GetSettings(string group);

        /// <summary>
        /// (extra) Set a value of a setting by group and item, optionally declaring that the setting should be secure, if creating
        /// </summary>
        /// <param name="group"></param>
        /// <param name="item"></param>
        /// <param name="value"></param>
        /// <param name="secureIfCreating"></param>
        void SetSetting(string group, string item, string value, bool? secureIfCreating);

        /// <summary>
        /// (extra) Remove the item from the group if it exists, otherwise does nothing
        /// </summary>
        /// <param name="item"></param>
        void DeleteSetting(string group, string item);

        /// <summary>
        /// (extra) Turn item plus up to three sub-paths into an absolute path
        /// </summary>
        /// <param name="item"></param>
        /// <param name="sub1"></param>
        /// <param name="sub2"></param>
        /// <param name="sub3"></param>
        /// <returns></returns>
        string GetServerPath(string item, string sub1, string sub2, string sub3);

        /// <summary>
        /// (extra) Returns the available countable quantities of features/modules
        /// </summary>
        /// <returns></returns>
        Dictionary<string, int> GetActivationCountables();

        /// <summary>
        /// (extra) Returns the available descriptive properties
        /// </summary>
        /// <returns></returns>
        Dictionary<string, string> GetActivationDescriptives();

        /// <summary>
        /// (extra) Returns the available features/modules as a structure of flag names and values
        /// </summary>
        /// <returns></returns>
        Dictionary<string, bool> GetActivationFlags();

        /// <summary>
        /// (extra) Returns possible dates of a few important activation events, Note that if the activation
        /// period is expired the dates here will be well in the past.
        /// </summary>
        /// <returns></returns>
        Dictionary<string, System.DateTime> GetActivationDates();

        /// <summary>
        /// (extra) Return the version number of the running background server service
        /// </summary>
        /// <returns></returns>
        string GetServiceVersion();

        /// <summary>
        /// (extra) Return the build code of the running background server service
        /// </summary>
        /// <returns></returns>
        string GetServiceBuilt();

        /// <summary>
        /// Add all given files into the patch area, ready to be dated in a batch later by the background service
        /// </summary>
        /// <param name="files">Files to add, with full relative paths, and content included</param>
        /// <returns></returns>
        SimpleMessage AddFilesForPatching(MultiFileMessage files);

        /// <summary>
        /// Add all given files into the patch area, and replace the live ones in the same places immediately.
        /// </summary>
        /// <returns></returns>
        SimpleMessage UpdateFilesImmediately(MultiFileMessage files);
    }
}
