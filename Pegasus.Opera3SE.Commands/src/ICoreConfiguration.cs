namespace Pegasus.Opera3SE.Commands
{
    /// <summary>
    /// Provide from Core to Commands access to the Core's server configuration, basic settings only (values only)
    /// </summary>
    public interface ICoreConfiguration
    {
        /// <summary>
        /// Look up a specified setting in the server configuration, or return the basic default value provided
        /// </summary>
        /// <param name="group"></param>
        /// <param name="item"></param>
        /// <param name="valueIfMissing"></param>
        /// <returns></returns>
        string GetSetting(string group, string item, string valueIfMissing);

        /// <summary>
        /// Return the version number of the running background server service
        /// </summary>
        /// <returns></returns>
        string GetServiceVersion();
    }
}
