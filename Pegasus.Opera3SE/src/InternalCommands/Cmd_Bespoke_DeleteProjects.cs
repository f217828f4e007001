/*
 * Deletes bespoke projects named by the request's item names. Each matching project loses its
 * bespoke folder on disk at once, and its database row is removed. The removals are saved together
 * in one call at the end. Names with no matching project are skipped.
 */
using Pegasus.Opera3SE.Bespoke;
using Pegasus.Opera3SE.Commands;
using Pegasus.Opera3SE.Configuration;
using Pegasus.Opera3SE.EF;
using Pegasus.Opera3SE.IMS.Messages;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.IO;
using System.Linq;

namespace Pegasus.Opera3SE.InternalCommands
{
    [Export(typeof(IServerCommand))]
    [ServerCommand(Name = "Bespoke.DeleteProjects", Description = "Delete bespoke projects.", Author = "Pegasus",
        AllowCallerRoles = "*", AllowUserTypes = "Core",
        AllowRunModes = "Sync,Async", AllowDetailTypes = "NamedStringsMessage",
        AllowOverride = false, AllowWhenNotActivated = false)]

    internal sealed class Cmd_Bespoke_DeleteProjects : IServerCommand
    {
        /// <summary>
        /// Each ItemName is a project code; item values are not read. Folders are deleted during
        /// the loop, but rows only go with the single SaveChanges, so an exception partway through
        /// leaves the folders already deleted gone and no rows removed. Any failure gives a generic
        /// error text, and async runs get a progress message.
        /// </summary>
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
                        EF.BespokeProject delete = coreContext.BespokeProjects.FirstOrDefault(p => p.ProjectCode == item.ItemName);

                        if (delete != null)
                        {
                            // The bespoke folder is deleted only when it exists, so a project with
                            // no folder still has its row removed.
                            string bespokePath = ConfigurationManager.Opera.GetBespokePath(item.ItemName);
                            if (Directory.Exists(bespokePath))
                                Directory.Delete(bespokePath, true);
                            coreContext.BespokeProjects.Remove(delete);
                        }
                    }

                    coreContext.SaveChanges();
                }
            }
            catch (Exception ex)
            {
                coreObjects.Logging.WriteError("Problem deleting bespoke projects.", ex);
                result.Success = false;
                result.MessageText = "Problem deleting bespoke projects.";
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
