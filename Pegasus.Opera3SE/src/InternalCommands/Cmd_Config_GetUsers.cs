using Pegasus.Opera3SE.Commands;
using Pegasus.Opera3SE.Configuration;
using Pegasus.Opera3SE.IMS.Messages;
using Pegasus.Opera3SE.Sessions;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;

namespace Pegasus.Opera3SE.InternalCommands
{
    /// <summary>
    /// Get current connected users
    /// </summary>
    [Export(typeof(IServerCommand))]
    [ServerCommand(Name = "Config.GetUserConnections",
        Description = "Get current connected users",
        Author = "Pegasus",
        AllowCallerRoles = "*",
        AllowUserTypes = "Core",
        AllowRunModes = "Sync",
        AllowDetailTypes = "EmptyMessage",
        AllowOverride = false,
        AllowWhenNotActivated = true)]
    sealed class Cmd_Config_GetUsers : IServerCommand
    {
        /// <summary>
        /// Lists every user session with its user type converted to a system name, plus the
        /// licensed maximum number of users.
        /// </summary>
        public MessageBase Execute(CommonRequestHeader header, MessageBase details, ICoreObjects coreObjects)
        {
            // Create the reply
            var resultMessage = new UserConnectionMessage();

            SessionManager.OperaSessionsUsed();

            // Grab all the sessions
            List<UserSession> sessions = SessionManager.UserSessions;

            // Get the max users from licencing
            Dictionary<string, int> countables = coreObjects.Activation.GetCountables();
            // Stays 0 when activation returns no countables, so the reply then reports a maximum
            // of 0.
            int maxUsers = 0;
            if ((countables != null) && (countables.Count > 0))
            {
                // If there is no "MaxUsers" entry, TryGetValue sets the out value to 0.
                countables.TryGetValue("MaxUsers", out maxUsers);
            }

            // Add the details to the reply
            foreach (var session in sessions)
            {
                string userName = session.UserName;
                string userType = session.UserType;
                DateTime? currentLogin = session.CurrentLoginAt;
                DateTime? previousLogin = session.PreviousLoginAt;

                // Convert the user type to its system name
                userType = ConfigurationManager.Opera.GetSystemNameFromUserType(userType);

                // Add details    
                resultMessage.AddItem(userName, userType, currentLogin, previousLogin);
            }

            // Set the max number of users allowed from the activation
            resultMessage.MaxUsers = maxUsers;

            return resultMessage;

        }

        public bool IsAvailable() { return true; }
    }
}
