/*
 * Checks whether the domain group named by the request's Domain and Group strings exists, using
 * UserRolesUtil, and reports the result as a SimpleMessage. The reply starts as a success. It
 * becomes a failure with a message when the group is not found or when the lookup throws, so an
 * exception from the lookup is logged instead of reaching the caller.
 */
using OperaServiceHelpers.Utilities;
using Pegasus.Opera3SE.Commands;
using Pegasus.Opera3SE.IMS.Messages;
using System;
using System.ComponentModel.Composition;


namespace Pegasus.Opera3SE.InternalCommands
{
    /// <summary>
    /// Checks whether domain group exists. It is called when the user navigates to the permission page to see if the permission were saved.
    /// </summary>
    [Export(typeof(IServerHelper))]
    [ServerHelper(Name = "Perm.CheckDomainGroup", Description = "Checks whether domain group exists")]
    internal sealed class Perm_CheckDomainGroup : IServerHelper
    {
        public MessageBase Execute(CommonRequestHeader header, MessageBase details, ICoreObjects coreObjects)
        {
            var reply = new SimpleMessage { Success = true };

            var payload = details as NamedStringsMessage;

            var domain = payload.GetItem("Domain");
            var group = payload.GetItem("Group");

            try
            {
                if (!UserRolesUtil.DomainGroupExists(domain, group))
                {
                    reply.Success = false;
                    reply.MessageText = "Domain Group does not exist.";
                }
            }
            catch (Exception ex)
            {
                // The exception goes to the error log in full, while the caller only gets a fixed
                // message text.
                coreObjects.Logging.WriteError("Failed to check domain group.", ex);
                reply.Success = false;
                reply.MessageText = "Failed to check domain group.";
            }

            return reply;
        }
    }
}
