/*
 * Runs as a post-update step for system databases: for each comma-separated key in DatabaseKeys it
 * opens that system database through its connection string, counts the SystemCompanyControls rows
 * and logs a finished message. Any exception ends the loop and returns Success false carrying the
 * exception's message.
 */
using System;
using System.Linq;
using System.ComponentModel.Composition;
using Pegasus.Opera3SE.Commands;
using Pegasus.Opera3SE.IMS.Messages;
using Pegasus.Opera3SE.Data.OperaORM;
using Pegasus.Opera3SE.Data.OperaORM.System.Context;
using Pegasus.Opera3SE.Data.OperaORM.System.Models;

namespace OperaServiceHelpers
{
    [Export(typeof(IServerHelper))]
    [ServerHelper(Name = "Opera.PostS.EntityTest", Description = "Post-Update for System - Test the Entity Model", SequenceName = "PostSystemUpdate", SequenceOrder = 1) ]
    public class Opera_PostS_EntityTest : IServerHelper
    {
        public MessageBase Execute(CommonRequestHeader header, MessageBase details, ICoreObjects coreObjects)
        {
            var result = new SimpleMessage() { Success = true };

            // This command accepts a comma separated list of databaseKeys
            string databaseKeys = (details as NamedStringsMessage).GetItem("DatabaseKeys");

            try
            {
                // Keys are used as split, without trimming, so "0, 1" gives "0" and " 1"; a null
                // DatabaseKeys item throws inside the try and is reported as a failure.
                foreach (string databaseKey in databaseKeys.Split(','))
                {
                    result.MessageText = $"Performing Post-Update EntityTest for System {databaseKey}.";
                    using (var context = new SystemDatabase(coreObjects))
                    {
                        string connectionString = coreObjects.Databases.GetOperaSystemConnectionString(databaseKey);
                        bool connected = context.OpenDatabaseWithConnectionString(connectionString);
                        if (connected)
                        {
                            var entityX = context.SystemCompanyControls.Count();
                            
                            // This count is replaced by the finished text set after the using
                            // block, which is written and logged even when the connection did not
                            // open.
                            result.MessageText = $"{entityX}";
                        }
                    }

                    result.MessageText = $"Finished Post-Update EntityTest for System {databaseKey}.";
                    coreObjects.Logging.WriteInfo(result.MessageText);
                }
            }
            catch (Exception ex)
            {
                result.Success = false;
                result.MessageText = ex.Message;
            }

            return result;
        }
    }
}
