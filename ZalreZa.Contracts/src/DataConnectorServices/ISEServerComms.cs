namespace DataConnectorServices
{
    /// <summary>
    /// Provide and interface between the Solution Server host application and the server components.
    /// </summary>
    public interface ISEServerComms
    {
        /// <summary>
        /// Get a list of all databases which can be currently connected to.
        /// </summary>
        /// <returns>A list of all database keys which can be connected to.</returns>
        public string[] GetDBConnections();

        /// <summary>
        /// Determine whether a given database is available for use.
        /// </summary>
        /// <param name="key">The key of the database to check.</param>
        /// <returns>A JSON string indicating an object with database availbility details.</returns>
        public string GetDBAvailability(string key);

        /// <summary>
        /// Get a listing of grants for a given user.
        /// </summary>
        /// <param name="user">The user to determine the permissions for.</param>
        /// <returns>A JSON string indicating the user permissions.</returns>
        public string GetUserPermissions(string user);

        /// <summary>
        /// Determine whether the license has any valid grants.
        /// </summary>
        /// <param name="forceRefresh">true to force a refresh of the activation status.</param>
        /// <returns>true if the license is valid.</returns>
        public bool IsActivated(bool forceRefresh);
    }
}
