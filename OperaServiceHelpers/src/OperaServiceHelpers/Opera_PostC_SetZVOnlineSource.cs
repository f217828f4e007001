/*
 * After a company update, this fills in the blank source-company column of the zvonline
 * (SystemVatSubmissions) records in each listed company database. The request's DatabaseKeys item
 * holds a comma-separated list of keys. Each key is trimmed and its database is opened through its
 * connection string, and the blank rows there get the fourth character of that key as their source
 * code. Any exception stops the loop and turns the response into a failure with a fixed message,
 * so keys handled before the failure keep their saved changes.
 */
namespace OperaServiceHelpers
{
    using Pegasus.Opera3SE.Commands;
    using Pegasus.Opera3SE.IMS.Messages;
    using System;
    using System.ComponentModel.Composition;
    using Pegasus.Opera3SE.Data.OperaORM.Company.Context;
    using System.Linq;
    using Pegasus.Opera3SE.Data.OperaORM.Company.Models;
    using Pegasus.Opera3SE.Data.OperaORM.Core;

    /// <summary>
    /// INTERNAL SERVICE HELPER
    /// This helper is called by Opera after a successful update of the source company.
    /// </summary>
    [Export(typeof(IServerHelper))]
    [ServerHelper(Name = "Opera.PostC.SetZVOnlineSource", Description = "Updates all records in zvonline table by setting the source column to the current post update company id", SequenceName = "PostCompanyUpdate", SequenceOrder = 1000)]
    public class Opera_PostC_SetZVOnlineSource : IServerHelper
    {
        /// <summary>
        /// Delegates straight to ExecuteHelper, which holds all the work.
        /// </summary>
        public MessageBase Execute(CommonRequestHeader header, MessageBase details, ICoreObjects coreObjects)
        {
            return ExecuteHelper(header, details, coreObjects);
        }

        public MessageBase ExecuteHelper(CommonRequestHeader header, MessageBase details, ICoreObjects coreObjects)
        {
            var response = new SimpleMessage { Success = true };
            coreObjects.Activation.GetFlags();

            var request = details as NamedStringsMessage;
            var companyDbKey = request.GetItem("DatabaseKeys");
            // The source code is the single character at index 3 of the key, so a key "ABCD" gives
            // "D"; this first value is replaced for each key inside the loop.
            var companySourceCode = companyDbKey.Substring(3, 1);

            try
            {
                // Empty entries are dropped and spaces trimmed, so "K1, K2," yields two keys; a
                // new CompanyDatabase is created and disposed for each key.
                foreach (var key in companyDbKey.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(c => c.Trim()))
                using (var db = new CompanyDatabase(coreObjects))
                {
                    companySourceCode = key.Substring(3, 1);
                    var connString = coreObjects.Databases.GetOperaCompanyConnectionString(key);

                    if (db.OpenDatabaseWithConnectionString(connString))
                    {
                        // Only rows whose source column is blank after trimming are picked, so
                        // rows already stamped are left as they are when this runs again.
                        var noSourceRecords = db.SystemVatSubmissions.Where(x => x.SourceCompany.Trim() == string.Empty).ToList();

                        if(noSourceRecords.Count > 0)
                        {
                            // The table is locked only when there are rows to update, and it is
                            // unlocked after the save.
                            db.LockTables(TableLockingMode.Table, CompanyTables.SystemVatSubmissionsTable);

                            foreach (var item in noSourceRecords)
                            {
                                item.SourceCompany = companySourceCode;
                            }

                            db.SaveChanges();

                            db.UnlockTables(CompanyTables.SystemVatSubmissionsTable);
                        }                      
                    }
                }
            }
            catch (Exception)
            {
                // The exception details are discarded; the caller sees only this fixed text with
                // Success set to false.
                response.MessageText = "Post-Update SetZVOnlineSource Failed";
                response.Success = false;
            }

            return response;
        }
    }
}
