/*
 * Runs as a post-update step for company databases: for each comma-separated key in DatabaseKeys
 * it opens that company database through its connection string, counts the SystemExchangeRates
 * rows and logs a finished message. Any exception stops the loop and returns Success false with
 * the exception's message.
 */
using System;
using System.Linq;
using System.ComponentModel.Composition;
using Pegasus.Opera3SE.Commands;
using Pegasus.Opera3SE.IMS.Messages;
using Pegasus.Opera3SE.Data.OperaORM;
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;
using Pegasus.Opera3SE.Data.OperaORM.Company.Models;

namespace OperaServiceHelpers
{
    [Export(typeof(IServerHelper))]
    [ServerHelper(Name = "Opera.PostC.EntityTest", Description = "Post-Update for Company - Test the Entity Model", SequenceName = "PostCompanyUpdate", SequenceOrder = 1)]
    public class Opera_PostC_EntityTest : IServerHelper
    {
        public MessageBase Execute(CommonRequestHeader header, MessageBase details, ICoreObjects coreObjects)
        {
            var result = new SimpleMessage() { Success = true };

            // This command accepts a comma separated list of databaseKeys
            string databaseKeys = (details as NamedStringsMessage).GetItem("DatabaseKeys");

            try
            {
                // Keys are not trimmed, so "A, B" yields "A" and " B"; a null DatabaseKeys item
                // throws here inside the try and comes back as a failure.
                foreach (string databaseKey in databaseKeys.Split(','))
                {
                    result.MessageText = $"Performing Post-Update EntityTest for Company {databaseKey}.";
                    using (var context = new CompanyDatabase(coreObjects))
                    {
                        string connectionString = coreObjects.Databases.GetOperaCompanyConnectionString(databaseKey);
                        bool connected = context.OpenDatabaseWithConnectionString(connectionString);
                        if (connected)
                        {
                            var entityX = context.SystemExchangeRates.Count();
                            
                            // The count only stays in MessageText until the finished text below
                            // replaces it, and that text is set and logged whether or not the
                            // database opened.
                            result.MessageText = $"{entityX}";
                        }
                    }

                    result.MessageText = $"Finished Post-Update EntityTest for Company {databaseKey}.";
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
