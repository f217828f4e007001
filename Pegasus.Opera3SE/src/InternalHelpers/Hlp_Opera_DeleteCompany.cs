/*
 * Carries out Opera.DeleteCompany for the company repository whose Keys are "C", the two-digit
 * system number and the company code. A soft delete first requires another active company in the
 * same system and no other company that links to this one. It then sends a
 * Perm.CompanyStateChanged request for the company's users, marks the repository Private and
 * locked by the requester, and sets the seqco row's state to 2. A hard delete skips those checks
 * and does the same repository and seqco marking. It then takes the database to single-user mode
 * and drops it, deletes the common, migration and repository folders, removes the seqco row,
 * strips the company from sequser rows and finally removes the repository record. Step failures
 * are logged and appended to _messages, which the hard-delete path returns as message text. In
 * async mode the outcome is also sent as a progress message.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using Pegasus.Opera3SE.Commands;
using Pegasus.Opera3SE.Configuration;
using Pegasus.Opera3SE.EF;
using Pegasus.Opera3SE.IMS.Messages;
using Pegasus.Opera3SE.InternalMessaging;

namespace Pegasus.Opera3SE.InternalHelpers
{
    [Export(typeof(IServerHelper)),
    ServerHelper(Name = "Opera.DeleteCompany",
    Description = "Does the work for Opera.DeleteCompany")]
    public class Hlp_Opera_DeleteCompany : IServerHelper
    {
        /// <summary>
        /// Set at the start of Execute; the private helpers log through it, so they rely on Execute
        /// having run first.
        /// </summary>
        private ICoreObjects _coreObjects;
        /// <summary>
        /// Collects the short problem notes appended by the step methods; only the hard-delete
        /// branch copies it into the result.
        /// </summary>
        private string _messages = string.Empty;

        public MessageBase Execute(CommonRequestHeader header, MessageBase details, ICoreObjects coreObjects)
        {
            _coreObjects = coreObjects;

            var result = new SimpleMessage() { Success = true };
            var detailsMap = details as NamedStringsMessage;

            var companySystemNumber = int.Parse(detailsMap.GetItem("SystemNumber"));
            var companyCode = detailsMap.GetItem("CompanyCode");
            // D2 pads the system number to two digits: system 3 with code "A" gives "C03A", and
            // system 12 gives "C12A".
            var compositeKey = $"C{companySystemNumber:D2}{companyCode}";
            
            var hardDelete = Utils.IsTrue(detailsMap.GetItem("HardDelete"));
            // Stored on the repository as StateLockedBy, in the form UserType|UserName.
            var lockedBy = header.UserType + "|" + header.UserName;

            if (hardDelete)
            {
                _coreObjects.Logging.WriteAudit($"Starting hard-deletion of company ({companyCode} in system {companySystemNumber})");
            }
            else
            {
                _coreObjects.Logging.WriteAudit($"Starting soft-deletion of company ({companyCode} in system {companySystemNumber})");
            }

            using (var coreContext = EFManager.GetServiceCoreContext())
            {
                //get the company repository record 
                var companyRepository = coreContext.DataRepositories.FirstOrDefault(dr => dr.Purpose == "OperaCompany" && dr.Keys == compositeKey);

                //if it doesn't exist then say company doesn't exist
                if (companyRepository == null)
                {
                    result = FailResult("Company does not exist");
                }
                else if (hardDelete) // if the company does exist and requests a hard delete then complete the hard delete steps
                {
                    // first mark the company repository recods as locked (softdelete)
                    if (DoSoftDelete(coreObjects, companySystemNumber, companyCode, lockedBy, coreContext, companyRepository, hardDelete))
                    {
                        // then clear data on disk and from seqco and purge all records from the companies database
                        DoHardDelete(header, coreObjects, companySystemNumber, companyCode, coreContext, companyRepository);

                        // Problems from each hard-delete step arrive through _messages rather than
                        // through DoHardDelete's return value, so Success stays true and the
                        // collected notes become MessageText.
                        _coreObjects.Logging.WriteAudit("Hard-delete of company complete");

                        if (!string.IsNullOrEmpty(_messages))
                        {
                            result.MessageText = _messages.Trim();
                            _coreObjects.Logging.WriteAudit("Hard-delete of company had problems: " + result.MessageText);
                        }
                    }
                    else
                    {
                        result = FailResult("Could not delete company.");
                    }
                }
                else // mark for non-hard delete
                {
                    // Only the soft path runs the two seqco checks, while a hard delete goes
                    // straight to DoSoftDelete; a database error in either check counts as a
                    // failed check.
                    if (ValidateLastCompanyCheck(companySystemNumber, companyCode, coreObjects))
                    {
                        if (ValidateParentCompanyCheck(companySystemNumber, companyCode, coreObjects))
                        {
                            // The copy takes the new command name into CommandsManager.CallHelper
                            // without altering the caller's header; this runs before the
                            // repository and seqco are marked.
                            var clearUserHeader = header.MakeCopy();
                            clearUserHeader.CommandName = "Perm.CompanyStateChanged";
                            DoClearMarkedCompanyUsers(coreObjects, clearUserHeader, companySystemNumber.ToString(), companyCode);
                            
                            // first mark the company repository recods as locked (softdelete)
                            if (DoSoftDelete(coreObjects, companySystemNumber, companyCode, lockedBy, coreContext, companyRepository, hardDelete))
                            {
                                _coreObjects.Logging.WriteAudit("Soft-delete of company complete");
                            }
                            else
                            {
                                result = FailResult("Could not delete company.");
                            }
                        }
                        else
                        {
                            result = FailResult("Could not delete linked company.");
                        }

                    }
                    else
                    {
                        result = FailResult("Could not delete last active company.");
                    }

                }
            }

            // In async mode the same outcome also goes out as a ProgressMessage, with Failed set
            // to the inverse of Success.
            if (header.RunMode == "Async")
            {
                var response = new ProgressMessage
                               {
                                   Success = result.Success,
                                   Failed = !result.Success,
                                   MessageText1 = result.MessageText
                               };

                coreObjects.InternalMessaging.SendProgress(header,
                                                              response, false);
            }

            return result;
        }

        /// <summary>
        /// Passes the company id, the unpadded system number (for example "3"), state "2" and the
        /// Opera.Security DomainGroupSetting to another helper; its return value is ignored.
        /// </summary>
        private void DoClearMarkedCompanyUsers(ICoreObjects coreObjects, CommonRequestHeader header, string systemId, string companyId)
        {
            var domainGroup = ConfigurationManager.GetSetting("Opera.Security", "DomainGroupSetting");
            var seqUser = new NamedStringsMessage();
            seqUser.AddItem("DomainGroupSetting", domainGroup);
            seqUser.AddItem("CompanyId", companyId);
            seqUser.AddItem("SystemId", systemId);
            seqUser.AddItem("State", "2");

            CommandsManager.CallHelper(header, seqUser, coreObjects);
        }

        // *************************** SOFT DELETE ******************************
        // Does Soft deletes:
        // UPDATE the repository record linked with the company (make it Private)
        // UPDATE seqco (set state = 2 (instead of 1)) where company code is %company% 
        private bool DoSoftDelete(ICoreObjects coreObjects, int systemNumber, string companyCode, string lockedBy, ServiceCoreContext coreContext, DataRepository companyRepository, bool hardDelete)
        {
            //make the company state Private and lock it to the Company that did this
            companyRepository.State = "Private";
            companyRepository.StateLockedBy = lockedBy;
            // Saved before the seqco update, so the repository stays Private and locked even when
            // that update fails.
            coreContext.SaveChanges();

            // now update the flag in the SEQCO for the company to make it not visible in Opera
            _coreObjects.Logging.WriteAudit("Marking company as deleted in SEQCO");
            // A seqco failure fails a soft delete. A hard delete goes on regardless, since its own
            // later steps remove the seqco row.
            var seqCoUpdated = SoftDeleteSeqCoRecord(systemNumber, companyCode, coreObjects);

            // The "Could not delete company." branches in Execute are reached when this is false.
            return hardDelete || seqCoUpdated;
        }

        // 
        // *************************** HARD DELETE ******************************
        //
        // SoftDelete PLUS
        //
        // SQL Database 
        // Close all connections to databasename
        // Drop Database databasename
        //
        // Deletes the company's common, migration and repository folders
        // Deletes the company from seqco and removes it from the users in sequser
        private bool DoHardDelete(CommonRequestHeader header, ICoreObjects coreObjects, int systemNumber, string companyCode, ServiceCoreContext coreContext, DataRepository companyRepository)
        {
            var result = false;

            _coreObjects.Logging.WriteAudit("Preparing for company deletion");
            // Forcing single-user mode ends other sessions, so open connections do not block the
            // drop that follows.
            PrepareForDropDatabase(companyRepository);

            _coreObjects.Logging.WriteAudit("Removing company database");
            if (!SqlTools.DropDatabase(companyRepository.SqlServerName, companyRepository.SqlDatabaseName))
            {
                _messages += "Unable to drop SQL database. ";
            }

            _coreObjects.Logging.WriteAudit("Removing company common folders");
            if (!SafeDeleteDirectory(companyRepository.Common))
            {
                _messages += "Unable to delete common folder for company. ";
            }

            _coreObjects.Logging.WriteAudit("Removing company migration folders");
            var migrationFolder = string.Empty;
            // Derives the migration folder by inserting "Migration" before the system and company
            // part of Common. With system 3, company "A" and Common ending in Sys_3\Co_A on
            // Windows, the path becomes ...\Migration\Sys_3\Co_A. The system number is not
            // zero-padded here. If Common lacks that suffix, the path is unchanged and names the
            // common folder again.
            var suffixFormat = Path.Combine($"Sys_{systemNumber}", $"Co_{companyCode}");
            migrationFolder = companyRepository.Common.Replace(suffixFormat, Path.Combine("Migration", suffixFormat));
            if (!SafeDeleteDirectory(migrationFolder))
            {
                _messages += "Unable to delete migration folder for company. ";
            }

            _coreObjects.Logging.WriteAudit("Removing company repository folders");
            if (!SafeDeleteDirectory(companyRepository.Path))
            {
                _messages += "Unable to delete repository folder for company. ";
            }

            _coreObjects.Logging.WriteAudit("Removing company from SEQCO");
            // A failure adds its own note to _messages, and the steps after it still run.
            HardDeleteSeqCoRecord(systemNumber, companyCode, coreObjects);

            _coreObjects.Logging.WriteAudit("Updating all company users in SEQUSER");
            UpdateSeqUserRecords(systemNumber, companyCode, coreObjects);

            try
            {
                _coreObjects.Logging.WriteAudit("Removing company from DataRepositories");
                // The repository record is removed last, and this is the only step that sets the
                // return value: true only when this save succeeds.
                coreContext.DataRepositories.Remove(companyRepository);
                coreContext.SaveChanges();
                result = true;

            }
            catch (Exception exception)
            {
                coreObjects.Logging.WriteError("Unable to delete company from DataRepository", exception);
                _messages += "Unable to delete company from DataRepository. ";
            }

            return result;
        }

        // prepare for dropping database
        private void PrepareForDropDatabase(DataRepository companyRepository)
        {
            // The database name is wrapped in brackets; SINGLE_USER WITH ROLLBACK AFTER 3 SECONDS
            // gives other sessions three seconds before their open transactions are rolled back
            // and they are disconnected.
            RunSQLAgainstMaster(companyRepository.SqlServerName, "ALTER DATABASE [" + companyRepository.SqlDatabaseName + "] SET SINGLE_USER WITH ROLLBACK AFTER 3 SECONDS");
        }

        // *********************** CHECK FOR LINKED COMPANIES (do not allow deletion of Linked companies)***************
        private bool ValidateLastCompanyCheck(int systemNumber, string companyCode, ICoreObjects coreObjects)
        {
            var result = false;
            // Counts other companies in the same system with state 1, and the check passes only
            // when at least one exists, so the last active company of a system cannot be
            // soft-deleted. For example, if system 3 holds A (state 1) and B (state 2), deleting A
            // counts 0 and fails.
            var statement = "select Count(id) from seqco WHERE sysid = @sysid AND co_code<>@companyCode AND state=1";

            try
            {
                using (var conn = new SqlConnection(coreObjects.Databases.GetOperaSystemConnectionString()))
                {
                    conn.Open();
                    var command = new SqlCommand(statement, conn) { CommandTimeout = 60 };
                    command.Parameters.AddWithValue("@sysid", SystemIdValue(systemNumber));
                    command.Parameters.AddWithValue("@companyCode", (object)companyCode ?? DBNull.Value);
                    result = int.Parse(command.ExecuteScalar().ToString()) > 0;
                }

            }
            catch (Exception ex)
            {
                // A query error leaves result false, so the deletion is refused.
                _coreObjects.Logging.WriteError("Unable to run SQL statement (" + statement + ")", ex);
            }
            if (!result)
            {
                _messages += "Unable to validate last company check in seqco record. ";
            }
            return result;
        }

        private bool ValidateParentCompanyCheck(int systemNumber, string companyCode, ICoreObjects coreObjects)
        {
            var result = false;
            // Counts other companies in the same system that name this company in any of the four
            // pairs co_sl2nl/co_slnlco, co_pl2nl/co_plnlco, co_st2nl/co_stnlco and
            // co_fa2nl/co_fanlco with the flag set to 1, or in co_vatcons; the check passes only
            // when the count is 0.
            var statement = "select Count(id) from seqco WHERE ((co_code != @companyCode) AND (sysid = @sysid) AND (([co_sl2nl] = 1 AND [co_slnlco] = @companyCode) OR ([co_pl2nl]  = 1 AND [co_plnlco] = @companyCode) OR ([co_st2nl]  = 1 AND [co_stnlco] =@companyCode) OR ([co_fa2nl]  = 1 AND [co_fanlco] =@companyCode) OR ([co_vatcons] = @companyCode)))";

            try
            {
                using (var conn = new SqlConnection(coreObjects.Databases.GetOperaSystemConnectionString()))
                {
                    conn.Open();
                    var command = new SqlCommand(statement, conn) { CommandTimeout = 60 };
                    command.Parameters.AddWithValue("@sysid", SystemIdValue(systemNumber));
                    command.Parameters.AddWithValue("@companyCode", (object)companyCode ?? DBNull.Value);
                    result = int.Parse(command.ExecuteScalar().ToString()) == 0;
                }

            }
            catch (Exception ex)
            {
                _coreObjects.Logging.WriteError("Unable to run SQL statement (" + statement + ")", ex);
            }
            if (!result)
            {
                _messages += "Unable to validate parent company check in seqco record. ";
            }
            return result;
        }

        private bool SoftDeleteSeqCoRecord(int systemNumber, string companyCode, ICoreObjects coreObjects)
        {
            // State 2 replaces the state 1 that ValidateLastCompanyCheck counts as active. Success
            // needs exactly one updated row, so a missing row, or several rows with the same
            // system and code, is reported as a failure.
            var statement = "UPDATE seqco SET state=2 WHERE sysid=@sysid AND co_code=@companyCode";
            var result = RunSQLAgainstSystemDatabase(statement, coreObjects,
                new SqlParameter("@sysid", SystemIdValue(systemNumber)),
                new SqlParameter("@companyCode", (object)companyCode ?? DBNull.Value));

            if (!result)
            {
                _messages += "Unable to set seqco record state. ";
            }

            return result;
        }

        private bool HardDeleteSeqCoRecord(int systemNumber, string companyCode, ICoreObjects coreObjects)
        {
            // The same one-row rule as the soft update applies here.
            var statement = "DELETE FROM seqco WHERE sysid=@sysid AND co_code=@companyCode";
            var result = RunSQLAgainstSystemDatabase(statement, coreObjects,
                new SqlParameter("@sysid", SystemIdValue(systemNumber)),
                new SqlParameter("@companyCode", (object)companyCode ?? DBNull.Value));

            if (!result)
            {
                _messages += "Unable to delete seqco record. ";
            }

            return result;
        }

        /// <summary>
        /// Builds the sysid text used in seqco and sequser: PadLeft(2) right-aligns, so 3 becomes "
        /// 3", while 12 stays "12" and 123 stays "123".
        /// </summary>
        private static string SystemIdValue(int systemNumber)
        {
            return systemNumber.ToString().PadLeft(2);
        }

        /// <summary>
        /// Opens a fresh connection to the Opera system database on each call, adds the given
        /// parameters and returns true only when exactly one row was affected; any exception is
        /// logged and yields false.
        /// </summary>
        private bool RunSQLAgainstSystemDatabase(string statement, ICoreObjects coreObjects, params SqlParameter[] parameters)
        {
            var result = false;

            try
            {
                using (var conn = new SqlConnection(coreObjects.Databases.GetOperaSystemConnectionString()))
                {
                    conn.Open();
                    var command = new SqlCommand(statement, conn) { CommandTimeout = 60 };
                    command.Parameters.AddRange(parameters);
                    result = command.ExecuteNonQuery() == 1;
                }

            }
            catch (Exception ex)
            {
                _coreObjects.Logging.WriteError("Unable to run SQL statement (" + statement + ")", ex);
            }

            return result;
        }

        private bool RunSQLAgainstMaster(string serverName, string statement)
        {
            var result = false;

            try
            {
                // The connection string is built from the server name alone through
                // SqlTools.MakeConnectionString, and the timeout allows up to an hour.
                using (var conn = new SqlConnection(SqlTools.MakeConnectionString(serverName)))
                {
                    conn.Open();
                    var command = new SqlCommand(statement, conn) { CommandTimeout = 3600 };
                    result = command.ExecuteNonQuery() == 1;
                }

            }
            catch (Exception ex)
            {
                _coreObjects.Logging.WriteError("Unable to run SQL statement (" + statement + ")", ex);
            }

            return result;
        }

        /// <summary>
        /// For each sequser row returned for this system, removes the company code from cos,
        /// recomputes count2 from the changed row, and clears prefcomp when it named this company;
        /// each failed update adds a note naming the user id.
        /// </summary>
        private void UpdateSeqUserRecords(int systemNumber, string companyCode, ICoreObjects coreObjects)
        {
            var dataTable = GetSeqUsers(systemNumber, companyCode, coreObjects);

            if ((dataTable != null) && (dataTable.Rows.Count > 0))
            {
                foreach (DataRow row in dataTable.Rows)
                {
                    var userID = int.Parse(row[0].ToString());
                    // Columns are read by position in the GetSeqUsers select list, so row[1] is
                    // [user] and row[2] is count1.
                    var syscode = row[1].ToString();
                    var ddno = row[2].ToString();
                    var cos = row[3].ToString();
                    var access = row[4].ToString();
                    var prefcomp = row[5].ToString();

                    // Replace removes every occurrence of the code: cos "ABC" with code "B"
                    // becomes "AC".
                    var alteredCompanyList = cos.Replace(companyCode, string.Empty);
                    // count2 is recomputed with FoxSys.Sys2007 over the [user] value, count1
                    // right-aligned to 10 characters, the new cos left-aligned to 36 characters,
                    // and access, so it follows the edited cos.
                    var count2 = FoxSys.Sys2007(syscode + ddno.PadLeft(10) + alteredCompanyList.PadRight(36) + access);

                    string statement;

                    if (prefcomp == companyCode)
                    {
                        statement = $"UPDATE sequser SET count2 = {count2}, prefcomp='', cos = @cos WHERE id=@id;";
                    }
                    else
                    {
                        statement = $"UPDATE sequser SET count2 = {count2}, cos = @cos WHERE id=@id;";
                    }

                    if (!RunSQLAgainstSystemDatabase(statement, coreObjects,
                        new SqlParameter("@cos", alteredCompanyList),
                        new SqlParameter("@id", userID.ToString())))
                    {
                        _messages += string.Format("Unable to update sequser record {0}. ", userID);
                    }
                }
            }
        }

        private DataTable GetSeqUsers(int systemNumber, string companyCode, ICoreObjects coreObjects)
        {
            // The LIKE pattern matches any cos that contains the code as a substring; exceptions
            // from opening or reading are not caught in this method.
            var statement = "SELECT id, [user], count1, cos, access, prefcomp FROM sequser WHERE sysid=@sysid AND cos like '%' + @companyCode + '%';";
            var result = new DataTable();

            using (var conn = new SqlConnection(coreObjects.Databases.GetOperaSystemConnectionString()))
            {
                using (var command = new SqlCommand(statement, conn))
                {
                    command.CommandType = CommandType.Text;
                    command.Parameters.AddWithValue("@sysid", SystemIdValue(systemNumber));
                    command.Parameters.AddWithValue("@companyCode", (object)companyCode ?? DBNull.Value);

                    conn.Open();

                    using (var reader = command.ExecuteReader())
                    {
                        result.Load(reader);
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Deletes the folder and everything under it; any exception, including one for a missing
        /// folder or a null path, is swallowed and reported as false.
        /// </summary>
        private bool SafeDeleteDirectory(string path)
        {
            try
            {
                Directory.Delete(path, true);
                return true;
            }
            catch
            {
            }

            return false;
        }

        private SimpleMessage FailResult(string text)
        {
            return new SimpleMessage() { Success = false, MessageText = text };
        }
    }
}
