/*
 * Looks up a posted purchase transaction by its reference and returns that transaction's RecordId
 * as a string, or an empty string when none matches.
 */
using Pegasus.Opera3SE;
using Pegasus.Opera3SE.Commands;
using System;
using System.ComponentModel.Composition;
using System.Linq;
using Pegasus.Opera3SE.Data.OperaORM.Company.Models;
using Pegasus.Opera3SE.IMS.Messages;
using RENLETIX.Extensions;

namespace RENLETIX
{
   [Export(typeof(IServerCommand))]
    [ServerCommand(
        Name = "Renletix_GetJournalNumber",
        Description = "Get the journal number of a posted transaction",
        Author = "Renletix Software Limited",
        AllowCallerRoles = CommandCallerTypes.ClientDLL,
        AllowUserTypes = UserTypes.Renletix,
        AllowRunModes = CommandRunModes.SyncOrAsync,
        AllowDetailTypes = CommandMessageTypes.NamedStringsMessage,
        AllowOverride = true,
        AllowWhenNotActivated = false
    )]

  public class Renletix_GetJournalNumber: RenletixServerCommand
    {
     public override SimpleMessage MainBody()
        {
            string reference = GetCommandParameter<string>("Reference");


            // Matches on the reference alone across all suppliers. When several transactions share
            // a reference, only the first one found is used.
            PurchaseTransaction transaction = TargetCompanyContext.PurchaseTransactions.FirstOrDefault(x=> x.Reference.Equals(reference));

            if(transaction == null) 
            {
                // A missing transaction is reported as success with an empty string, not as a
                // failure, so callers must test for empty.
                return Success(string.Empty);
            }
            return Success(transaction.RecordId.ToString());
        }
    }
   
}
