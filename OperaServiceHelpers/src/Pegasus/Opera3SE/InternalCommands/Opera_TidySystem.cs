/*
 * Registers a server helper that runs two housekeeping passes on the system database. It
 * optionally deletes old inactive notifications, then reports the soft-deleted companies that
 * belong to chosen system numbers. Settings arrive as named strings: the payload gives the system
 * numbers and the notification switch, and the retention period comes separately. Each pass opens
 * its own database context. Any exception, including parse failures and a rethrown validation
 * failure, is caught at the outer level, logged as fatal and turned into a generic failure
 * message.
 */
using Pegasus.Opera3SE.Commands;
using Pegasus.Opera3SE.Data.OperaORM.System.Context;
using Pegasus.Opera3SE.IMS.Messages;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Data.Entity.Validation;
using System.Linq;
using System.Text;
using Core = Pegasus.Opera3SE.Data.OperaORM.Core;
using Models = Pegasus.Opera3SE.Data.OperaORM.System.Models;

namespace Pegasus.Opera3SE.InternalCommands
{
    /// <summary>
    /// Tidy System: Removes old inactive system notifications and lists soft-deleted
    /// companies so the build process can permanently remove their databases.
    /// </summary>
    [Export(typeof(IServerHelper))]
    [ServerHelper(Name = "Opera.TidySystem", Description = "This helper returns a list of companies that are set for soft delete")]
    internal sealed class Opera_TidySystem : IServerHelper
    {
        public MessageBase Execute(CommonRequestHeader header, MessageBase details, ICoreObjects coreObjects)
        {
            SimpleMessage result = new SimpleMessage { Success = false, MessageText = string.Empty };
            try
            {
                NamedStringsMessage msg = details as NamedStringsMessage;
                string payload               = msg.GetItem("TidySystemPayload");
                string inactiveMsgRetDays    = msg.GetItem("InactiveMsgRetDays");

                if (string.IsNullOrEmpty(payload))
                {
                    result.Success     = false;
                    result.MessageText = "TidySystemPayload must not be empty";
                    return result;
                }

                // The payload has the form "codes|flag": "1,3|true" gives systemCodesToTidy [1, 3]
                // and enables the notification pass. A payload with no '|' or with a non-numeric
                // code throws here and ends in the outer catch.
                string[] parts                      = payload.Split('|');
                bool shouldCleanSystemNotifications = bool.Parse(parts[1]);
                List<int> systemCodesToTidy         = parts[0].Split(',').Select(int.Parse).ToList();

                // ----------------------------------------------------------
                // Step 1 – remove inactive system notifications older than
                //          retentionDate (only validated when used)
                // ----------------------------------------------------------
                if (shouldCleanSystemNotifications)
                {
                    if (string.IsNullOrEmpty(inactiveMsgRetDays))
                    {
                        result.Success     = false;
                        result.MessageText = "Opera.TidySystem.InactiveMsgRetDays is not set in Settings table";
                        coreObjects.Logging.WriteError(result.MessageText);
                        return result;
                    }

                    int retentionDays = int.Parse(inactiveMsgRetDays);
                    using (SystemDatabase systemDB = new SystemDatabase(coreObjects))
                    {
                        systemDB.OpenDatabase();

                        // For InactiveMsgRetDays "30", retainUpto is the local current time minus
                        // 30 days. Only notifications whose StartDate is earlier qualify, and rows
                        // with no StartDate are never removed.
                        DateTime retainUpto      = DateTime.Now.AddDays(-retentionDays);
                        // AsEnumerable pulls every notification into memory before filtering. A
                        // row qualifies when it is inactive, has RecordStatus 2 or has RepeatType
                        // 1, and in each case also has a start date before the cutoff.
                        List<Models.SystemNotification> inactiveMessages = systemDB.SystemNotifications
                            .AsEnumerable()
                            .Where(x => (!x.Active || x.RecordStatus == 2 || x.RepeatType == 1)
                                        && x.StartDate.HasValue && x.StartDate.Value < retainUpto)
                            .ToList();

                        coreObjects.Logging.WriteTrace($"Count of inactive notifications {inactiveMessages.Count} to be removed");

                        if (inactiveMessages.Count > 0)
                        {
                            // The exclusive lock is taken only when there is something to delete,
                            // and it is released on the success path and on every failure path.
                            systemDB.LockTables(Core.TableLockingMode.Exclusive, SystemTables.SystemNotification);
                            systemDB.SystemNotifications.RemoveRange(inactiveMessages);

                            try
                            {
                                systemDB.SaveChanges();
                                systemDB.UnlockTables(SystemTables.SystemNotification);
                            }
                            catch (DbEntityValidationException ex)
                            {
                                systemDB.UnlockTables(SystemTables.SystemNotification);
                                string errorMsg = GetValidationExceptionText(ex, systemDB);
                                result.Success  = false;
                                // The validation details become the message of a new exception,
                                // which the outer catch logs as fatal; the caller sees only the
                                // generic text.
                                throw new Exception(errorMsg, ex);
                            }
                            catch (Exception)
                            {
                                // Any other save failure also releases the lock before it
                                // propagates to the outer catch.
                                systemDB.UnlockTables(SystemTables.SystemNotification);
                                throw;
                            }
                        }
                    }
                }

                // ----------------------------------------------------------
                // Step 2 – return soft-deleted companies to the calling process
                // ----------------------------------------------------------
                using (SystemDatabase systemDB = new SystemDatabase(coreObjects))
                {
                    // A fresh context is used even when the first pass ran. No lock is taken here
                    // because this pass only reads.
                    systemDB.OpenDatabase();

                    // RecordStatus 2 is filtered in the query, then AsEnumerable switches to
                    // memory because Entity Framework's LINQ provider cannot translate int.Parse.
                    // int.Parse accepts the space-padded form, so " 3" gives 3. A non-numeric
                    // SystemId throws and fails the whole call.
                    List<Models.SystemCompanyControl> deletingDBs = systemDB.SystemCompanyControls
                        .Where(x => x.RecordStatus == 2)
                        .AsEnumerable()
                        .Where(x => systemCodesToTidy.Contains(int.Parse(x.SystemId)))
                        .ToList();

                    coreObjects.Logging.WriteTrace($"Count of soft deleted companies {deletingDBs.Count} to be added to return list");

                    if (deletingDBs.Count > 0)
                    {
                        List<string> databaseNames = new List<string>();
                        foreach (var alterDB in deletingDBs)
                        {
                            // SystemId " 3" with CompanyId "A" yields "C03A". CompanyId is used
                            // untrimmed.
                            string dbName = string.Format("C{0:D2}{1}", int.Parse(alterDB.SystemId.Trim()), alterDB.CompanyId);
                            databaseNames.Add(dbName);
                        }

                        result.Success     = true;
                        // The names are joined with commas, for example "C03A,C12B".
                        result.MessageText = string.Join(",", databaseNames.ToArray());
                        return result;
                    }

                    // With no soft-deleted companies, Success is true and MessageText stays the
                    // empty string set at the start.
                    result.Success = true;
                    return result;
                }
            }
            catch (Exception ex)
            {
                result.Success     = false;
                result.MessageText = "Exception occured in Tidy System.\nPlease see service logs.";
                coreObjects.Logging.WriteFatal("Exception occured in Tidy System", ex);
                return result;
            }
        }

        /// <summary>
        /// Builds a readable report by asking the context to validate its tracked entries again.
        /// For each failing entry it writes the table name, then a line for a failed insert, update
        /// or delete, naming the RecordId for updates and deletes. It then lists each property with
        /// its message, followed by a separator line. Returns an empty string when the context
        /// reports no errors.
        /// </summary>
        private string GetValidationExceptionText(DbEntityValidationException vex, SystemDatabase companyContext)
        {
            StringBuilder exceptionDescription = new StringBuilder();

            List<DbEntityValidationResult> validationErrors = companyContext.GetValidationErrors().ToList();
            if (validationErrors != null && validationErrors.Count > 0)
            {
                exceptionDescription.AppendLine("\n=====================================");

                foreach (var validationError in validationErrors)
                {
                    Core.CoreModelClass coreEntity = validationError.Entry.Entity as Core.CoreModelClass;

                    string table = coreEntity.GetTableName();
                    exceptionDescription.AppendLine("Table = " + table);

                    if (validationError.Entry.State == System.Data.Entity.EntityState.Added)
                        exceptionDescription.AppendLine("Insert failed");
                    if (validationError.Entry.State == System.Data.Entity.EntityState.Modified)
                        exceptionDescription.AppendLine($"Update failed for record = {coreEntity.RecordId}");
                    if (validationError.Entry.State == System.Data.Entity.EntityState.Deleted)
                        exceptionDescription.AppendLine($"Delete failed for record = {coreEntity.RecordId}");

                    foreach (DbValidationError err in validationError.ValidationErrors)
                        exceptionDescription.AppendLine(err.PropertyName + " - " + err.ErrorMessage);

                    exceptionDescription.AppendLine("=====================================");
                }
            }
            return exceptionDescription.ToString();
        }
    }
}
