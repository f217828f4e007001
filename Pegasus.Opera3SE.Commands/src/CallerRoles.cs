namespace Pegasus.Opera3SE.Commands
{
    /// <summary>
    /// Public caller 'roles' used by IServerCommand.Execute()
    /// </summary>
    public struct CallerRoles
    {
        /// <summary>
        /// Any caller role is permitted/declared
        /// </summary>
        public const string All = "*";

        /// <summary>
        /// The Caller is Pegasus Client DLL.
        /// </summary>
        public const string ClientDLL = "ClientDLL";

        /// <summary>
        /// The Caller is Pegasus Background Service.
        /// </summary>
        public const string Background = "Background";
    }
}
