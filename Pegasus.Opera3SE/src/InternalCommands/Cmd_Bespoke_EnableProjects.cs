/*
 * Enables or disables bespoke projects from the request's named strings: each item name is a
 * project code and its value, read through IsTrue, becomes the Enabled flag. All changes are saved
 * in one call after the loop, and unknown codes are skipped. An exception gives a failure result
 * with a generic text, and async runs are sent a progress message that matches the result.
 */
using Pegasus.Opera3SE.Commands;
using Pegasus.Opera3SE.Configuration;
using Pegasus.Opera3SE.EF;
using Pegasus.Opera3SE.IMS.Messages;
using System;
using System.ComponentModel.Composition;
using System.Linq;

namespace Pegasus.Opera3SE.InternalCommands
{
    [Export(typeof(IServerCommand))]
    [ServerCommand(Name = "Bespoke.EnableProjects", Description = "Enable or disable bespoke projects.", Author = "Pegasus",
        AllowCallerRoles = "*", AllowUserTypes = "Core",
        AllowRunModes = "Sync,Async", AllowDetailTypes = "NamedStringsMessage",
        AllowOverride = false, AllowWhenNotActivated = false)]

    internal sealed class Cmd_Bespoke_EnableProjects : IServerCommand
    {
        public MessageBase Execute(CommonRequestHeader header, MessageBase details, ICoreObjects coreObjects)
        {
            SimpleMessage result = new SimpleMessage { Success = true };
            NamedStringsMessage requestDetails = details as NamedStringsMessage;

            try
            {
                using (ServiceCoreContext coreContext = EFManager.GetServiceCoreContext())
                {
                    foreach (var item in requestDetails.NamedStrings)
                    {
                        // The lookup is by exact ProjectCode; FirstOrDefault takes the first match
                        // and returns null when there is none, and null is skipped.
                        EF.BespokeProject update = coreContext.BespokeProjects.FirstOrDefault(p => p.ProjectCode == item.ItemName);

                        if (update != null)
                        {
                            update.Enabled = item.ItemValue.IsTrue();
                        }
                    }

                    // One save covers all items, so an exception before it saves none of the
                    // changes.
                    coreContext.SaveChanges();
                }
            }
            catch (Exception ex)
            {
                coreObjects.Logging.WriteError("Problem enabling bespoke projects.", ex);
                result.Success = false;
                result.MessageText = "Problem enabling bespoke projects.";
            }

            // Send notification message

            if (header.RunMode == "Async")
            {
                coreObjects.InternalMessaging.SendProgress(header,
                    new ProgressMessage
                    {
                        Success = result.Success,
                        Failed = !result.Success,
                        MessageText1 = result.MessageText
                    }, false);
            }

            return result;
        }

        public bool IsAvailable()
        {
            return true;
        }
    }
}
