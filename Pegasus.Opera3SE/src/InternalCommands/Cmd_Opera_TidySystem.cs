/*
 * Runs the system tidy as an exported server command. It checks that no other session uses the
 * requested systems and locks each one. It then asks the registered helper to tidy inactive
 * messages and name the companies to delete, and hard-deletes those companies through
 * Opera.DeleteCompany. Finally it tidies system users and purges state-2 rows from Opera tables
 * before releasing the locks. Progress goes to the caller at each stage, and the gathered log text
 * is emailed only for correlation IDs starting with bkg or sch. Every exit after locking,
 * including the catch, releases whatever locks were taken through the shared lockedSystems list.
 */
using System.ComponentModel.Composition;
using Pegasus.Opera3SE.Commands;
using Pegasus.Opera3SE.IMS.Messages;
using Pegasus.Opera3SE.Configuration;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data.SqlClient;

namespace Pegasus.Opera3SE.InternalCommands
{
    [Export(typeof(IServerCommand))]

    [ServerCommandAttribute(Name = "Opera.TidySystem",
                   Description = "This process goes through tidy system",
                   Author = "Pegasus",
                   AllowCallerRoles = "ClientDLL",
                   AllowUserTypes = "*",
                   AllowRunModes = "*",
                   AllowDetailTypes = "NamedStringsMessage",
                   AllowOverride = false,
                   AllowWhenNotActivated = false)]

    sealed class Cmd_Opera_TidySystem : IServerCommand
    {
        /// <summary>
        /// Set near the start of Execute and reset to false and empty before most returns; together
        /// with the recipient field below it decides whether the outcome is emailed and to whom.
        /// </summary>
        private bool _sendEmail = false;
        private string _defaultToEmailAddress = string.Empty;

        public MessageBase Execute(CommonRequestHeader header, MessageBase details, ICoreObjects coreObjects)
        {
            NamedStringsMessage detailsInput = details as NamedStringsMessage;

            SimpleMessage resultMessage = new SimpleMessage
            {
                Success = false,
                MessageText = string.Empty
            };

            // Collects HTML lines, each ending in <BR/>, that become the body of the completion
            // email or the connected-users failure email.
            StringBuilder executionLogs = new StringBuilder();
            // Captured once so every email can report this start time alongside its own finish
            // time.
            DateTime processStartDate = DateTime.Now;
            // Holds only the systems this run actually locked, so a failure part-way through the
            // lock loop releases just those.
            List<int> lockedSystems = new List<int>();
           
            try
            {
                coreObjects.Logging.PreventLogAutoDiscard();

                // Only requests whose correlation ID starts with bkg or sch get emails; other
                // callers see the outcome only through progress messages and the returned result.
                _sendEmail = header.CorrelationId.StartsWith("bkg") || header.CorrelationId.StartsWith("sch");

                _defaultToEmailAddress = ConfigurationManager.GetSetting("SMTP", "DefaultToEmailAddress");

                // A missing recipient aborts before any progress is sent or any system is locked.
                if (string.IsNullOrEmpty(_defaultToEmailAddress))
                {
                    resultMessage.Success = false;
                    resultMessage.MessageText = "SMTP.DefaultToEmailAddress is not set in Settings table";
                    coreObjects.Logging.WriteError(resultMessage.MessageText);
                    _sendEmail = false;
                    _defaultToEmailAddress = string.Empty;
                    return resultMessage;
                }

                // Inform user that we have started
                ProgressMessage progress = new ProgressMessage()
                {
                    Bar1Current = 0,
                    Bar1Max = 0,
                    Failed = false,
                    MessageText1 = "Starting Tidy Systems",
                    MessageText2 = string.Empty,
                    Ongoing = true,
                    Bar2Current = 0,
                    Bar2Max = 0,
                    Success = false
                };

                SendProgressUpdate(coreObjects, header, progress, false);

                // The retention setting is added to the same request object (detailsInput and
                // details refer to it), so the helper called later receives it along with
                // TidySystemPayload.
                string inactiveMsgRetentionDays = ConfigurationManager.GetSetting("Opera.TidySystem", "InactiveMsgRetDays");
                (details as NamedStringsMessage).AddItem("InactiveMsgRetDays", inactiveMsgRetentionDays);

                bool canContinue = true;
                // Only the text before the first | is used, split on commas into system numbers: a
                // payload of "6,21|anything" gives [6, 21]. A payload with no | is used whole, and
                // a non-numeric token makes int.Parse throw into the catch below.
                var systemCodesToTidy = detailsInput.GetItem("TidySystemPayload").Split(new char[] { '|' })[0].Split(new char[] { ',' }).Select(int.Parse).ToList();  //example of payload = 6,21|07/08/2013 00:00:00

                // The current session is excluded, so only other sessions can block the run; this
                // check happens before any lock is taken.
                var connectedUsers = GetUsersOfSystemsUsedByOtherSessions(systemCodesToTidy, coreObjects, header.UserSessionId);
                // A user found on any requested system fails the whole run, and nothing has been
                // locked yet.
                if (connectedUsers.Count > 0)
                {
                    resultMessage.Success = false;
                    string systemsInUseStr = GetConnectedUsersSystemList(connectedUsers);
                    resultMessage.MessageText = $"User(s) are connected to System(s) ({systemsInUseStr}).";
                    executionLogs.AppendLine(resultMessage.MessageText + "<BR/>");
                    coreObjects.Logging.WriteError(resultMessage.MessageText);
                    progress.Success = false;
                    progress.Ongoing = false;
                    progress.MessageText1 = "User(s) are connected to System(s) " + systemsInUseStr + ".";
                    SendProgressUpdate(coreObjects, header, progress, false);

                    // At this point the logs hold just the connected-users line, so that line plus
                    // the times forms the email body.
                    if (_sendEmail)
                    {
                        DateTime processEndDate = DateTime.Now;

                        string emailBodyText = executionLogs.ToString()
                                                       + "<BR/>Process started : " + processStartDate.ToString("dd/MM/yyyy HH:mm:ss")
                                                       + "<BR/>Process finished : " + processEndDate.ToString("dd/MM/yyyy HH:mm:ss");

                       SimpleMessage emailResult = coreObjects.ExternalMessaging.SendEmail(_defaultToEmailAddress, "Tidy system has failed", emailBodyText);
                       if (!emailResult.Success)
                       {
                            coreObjects.Logging.WriteError("Could not send Tidy system has failed email. " + emailResult.MessageText);
                       }
                    }

                    _sendEmail = false;
                    _defaultToEmailAddress = string.Empty;
                    return resultMessage;
                }

                coreObjects.Logging.WriteTrace("Starting to lock selected systems");
                foreach (int systemCode in systemCodesToTidy)
                {
                    // Each system is first queried under its C-prefixed key (6 becomes C06), then
                    // locked under its bare number ("6") with 1000 as the second argument. The
                    // first refusal stops the loop, and systems locked before it stay in
                    // lockedSystems for release.
                    if (!coreObjects.Databases.QuerySystemLock(string.Format("C{0:D2}",systemCode)).Success)
                    {
                        canContinue = false;
                        coreObjects.Logging.WriteTrace(string.Format("QuerySystemLock failed. Could not lock C{0:D2}.",systemCode));
                        break;
                    }
                    if (!coreObjects.Databases.LockSystem(systemCode.ToString(),1000).Success)
                    {
                        canContinue = false;
                        coreObjects.Logging.WriteTrace(string.Format("LockSystem failed. Could not lock C{0:D2}.",systemCode));
                        break;
                    }
                    // Added only after both calls succeed, so a system whose lock failed is never
                    // passed to UnlockSystems.
                    lockedSystems.Add(systemCode);
                }

                if (canContinue)
                {
                    coreObjects.Logging.WriteTrace("Locked all selected systems. Calling helper to tidy inactive messages.");
                    // The helper receives the original header and details. A successful reply
                    // carries in MessageText a comma-separated list of companies to delete, or
                    // empty text when there are none.
                    SimpleMessage helperResult = CommandsManager.CallHelper(header, details, coreObjects) as SimpleMessage;

                    if (helperResult != null && helperResult.Success) //if success
                    {
                        if (!string.IsNullOrEmpty(helperResult.MessageText)) //if atleast one company has to be deleted
                        {
                            string[] companyListToDelete = helperResult.MessageText.Split(new char[] { ',' }); //tokenize the result
                            // A copy of the header is redirected to Opera.DeleteCompany, so the
                            // original header, still used for progress updates, keeps its own
                            // command name.
                            CommonRequestHeader hdr2 = header.MakeCopy();
                            hdr2.CommandName = "Opera.DeleteCompany";

                            // Bar1 counts companies: with three entries Bar1Max is 3 and
                            // Bar1Current steps through 1, 2, 3.
                            progress.Bar1Max = companyListToDelete.Count();
                            progress.MessageText1 = "Starting to delete companies";
                            SendProgressUpdate(coreObjects, header, progress, false);

                            int count = 0;

                            foreach (string companyCodeStr in companyListToDelete)
                            {
                                count++;
                                progress.Bar1Current = count;
                                // Characters 1 and 2 give the system number and the last character
                                // gives the company code, so an entry C06A becomes SystemNumber
                                // "06" and CompanyCode "A". An entry shorter than three characters
                                // makes Substring throw into the catch.
                                string systemNumberStr = companyCodeStr.Substring(1, 2);
                                string companyCode = companyCodeStr.Substring(companyCodeStr.Length - 1, 1);

                                NamedStringsMessage deleteCompanyDetails = new NamedStringsMessage();
                                deleteCompanyDetails.AddItem("SystemNumber", systemNumberStr);
                                deleteCompanyDetails.AddItem("CompanyCode", companyCode);
                                deleteCompanyDetails.AddItem("HardDelete", "True");

                                // Each company is deleted by its own helper call with HardDelete
                                // set. A failed delete is logged and written to the email body,
                                // but it neither stops the remaining deletions nor fails the run.
                                SimpleMessage deleteCompanyMessage = CommandsManager.CallHelper(hdr2, deleteCompanyDetails, coreObjects) as SimpleMessage;

                                if (!deleteCompanyMessage.Success)
                                {
                                    progress.MessageText1 = "Unabled to delete " + companyCodeStr;
                                    coreObjects.Logging.WriteTrace(progress.MessageText1 +". Message = '" + deleteCompanyMessage.MessageText +"'");
                                    executionLogs.AppendLine(progress.MessageText1 + ". Message = '" + deleteCompanyMessage.MessageText + "' <BR/>");
                                }
                                else
                                {
                                    progress.MessageText1 = "Deleted " + companyCodeStr;
                                    coreObjects.Logging.WriteTrace(progress.MessageText1);
                                    executionLogs.AppendLine(progress.MessageText1 + "<BR/>");
                                }

                                SendProgressUpdate(coreObjects, header, progress, false);
                            }
                        }
                        else
                        {
                            progress.MessageText1 = "No companies to delete";
                            SendProgressUpdate(coreObjects, header, progress, false);
                            coreObjects.Logging.WriteTrace(progress.MessageText1);
                            executionLogs.AppendLine(progress.MessageText1 + "<BR/>");
                        }
                    }
                    else // failed for something else - send email reason...
                    {
                        // A helper failure ends the run here: the locks are released, a failure
                        // email may be sent, and no user tidy or table purge runs.
                        resultMessage.Success = false;

                        if (string.IsNullOrEmpty(helperResult.MessageText))
                        {
                            resultMessage.MessageText = "Tidy System failed";
                        }
                        else
                        {
                            resultMessage.MessageText = helperResult.MessageText;
                        }

                        if (_sendEmail && !string.IsNullOrEmpty(_defaultToEmailAddress))
                        {
                            string emailBodyText = resultMessage.MessageText + "<BR/>Process started : " + processStartDate.ToString("dd/MM/yyyy HH:mm:ss")
                                                                           + "<BR/>Process finished : " + DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss");

                            SimpleMessage emailResult = coreObjects.ExternalMessaging.SendEmail(_defaultToEmailAddress, "Tidy system has failed", emailBodyText);
                            if (!emailResult.Success)
                            {
                                coreObjects.Logging.WriteError("Could not send error email. " + emailResult.MessageText);
                            }
                        }

                        _sendEmail = false;
                        _defaultToEmailAddress = string.Empty;
                        // Releases the systems locked above before returning.
                        UnlockSystems(lockedSystems, coreObjects);
                        return resultMessage;
                    }

                    // Runs for every requested system while all of them are still locked: users
                    // first, then table purges.
                    foreach (int systemNo in systemCodesToTidy)
                    {
                        TidySystemUsers(systemNo, header, coreObjects);
                        PackTables(systemNo, coreObjects);
                    }

                    // Locks are released before the completion email, so the email step cannot
                    // keep systems locked.
                    UnlockSystems(lockedSystems, coreObjects);

                    {
                        DateTime processEndDate = DateTime.Now;

                        // The completion email is sent even if some company deletions failed;
                        // those failures appear in its body.
                        if (_sendEmail && !string.IsNullOrEmpty(_defaultToEmailAddress))
                        {
                            string emailBodyText = executionLogs.ToString()
                                                           + "<BR/>Process started : " + processStartDate.ToString("dd/MM/yyyy HH:mm:ss")
                                                           + "<BR/>Process finished : " + processEndDate.ToString("dd/MM/yyyy HH:mm:ss");

                            SimpleMessage emailResult = coreObjects.ExternalMessaging.SendEmail(_defaultToEmailAddress, "Tidy system has completed", emailBodyText);
                            if (!emailResult.Success)
                            {
                                coreObjects.Logging.WriteError("Could not send Tidy system has completed email. " + emailResult.MessageText);
                            }
                        }
                    }
                }
                else
                {
                    // Releases the systems locked before the refusal; the later ones were never
                    // locked.
                    UnlockSystems(lockedSystems, coreObjects);

                    resultMessage.Success = false;
                    resultMessage.MessageText = "Could not lock all systems";

                    DateTime processEndDate = DateTime.Now;
                    if (_sendEmail && !string.IsNullOrEmpty(_defaultToEmailAddress))
                    {
                        string emailBodyText = resultMessage.MessageText
                                                           + "\nProcess started : " + processStartDate.ToString("dd/MM/yyyy HH:mm:ss")
                                                           + "\nProcess finished : " + processEndDate.ToString("dd/MM/yyyy HH:mm:ss");

                        SimpleMessage emailResult = coreObjects.ExternalMessaging.SendEmail(_defaultToEmailAddress, "Tidy system has failed", emailBodyText);
                        if (!emailResult.Success)
                        {
                            coreObjects.Logging.WriteError("Could not send error email. " + emailResult.MessageText);
                        }
                    }

                    _sendEmail = false;
                    _defaultToEmailAddress = string.Empty;
                    return resultMessage;
                }
                
                // On success MessageText stays empty; details of the run reach the caller only
                // through progress messages and the email.
                _sendEmail = false;
                _defaultToEmailAddress = string.Empty;
                resultMessage.Success = true;
                return resultMessage;
            }
            catch (Exception er)
            {
                // Any exception from parsing, locking, the helpers, the deletion loop or sending
                // an email lands here. PackTables catches its own SQL errors, so those never reach
                // this block.
                coreObjects.Logging.WriteError(er.Message, er);
                resultMessage.Success = false;
                resultMessage.MessageText = er.Message;

                // Releases any locks taken before the exception.
                UnlockSystems(lockedSystems, coreObjects);
                DateTime processEndDate = DateTime.Now;
                if (_sendEmail && !string.IsNullOrEmpty(_defaultToEmailAddress))
                {
                    string emailBodyText = resultMessage.MessageText 
                                            + "\nProcess started : " + processStartDate.ToString("dd/MM/yyyy HH:mm:ss") 
                                            + "\nProcess finished : " + processEndDate.ToString("dd/MM/yyyy HH:mm:ss");

                    SimpleMessage emailResult = coreObjects.ExternalMessaging.SendEmail(_defaultToEmailAddress, "Tidy system has failed", emailBodyText);
                    if (!emailResult.Success)
                    {
                        coreObjects.Logging.WriteError("Could not send exception email. " + emailResult.MessageText);
                    }
                }

                return resultMessage;
            }
        }

        /// <summary>
        /// Asks the Perm.TidySystemUsers command, through a header copy, to tidy the users of one
        /// system. Its reply is not checked, so a failure there does not change the run's outcome.
        /// </summary>
        private void TidySystemUsers(int systemNumber, CommonRequestHeader header, ICoreObjects coreObjects)
        {
            CommonRequestHeader hdr2 = header.MakeCopy();
            hdr2.CommandName = "Perm.TidySystemUsers";

            NamedStringsMessage permissionDetails1 = new NamedStringsMessage();
            permissionDetails1.AddItem("SystemId", systemNumber.ToString());
            CommandsManager.CallHelper(hdr2, permissionDetails1, coreObjects);
        }

        public bool IsAvailable()
        {
            return true;
        }

        /// <summary>
        /// Builds a map from "System N" to the users that sessions other than ignoreSid report for
        /// key CNN. Systems with no such users are left out, so an empty map lets the run proceed.
        /// If an in-use system number appears twice in the input, Dictionary.Add throws on its
        /// second hit.
        /// </summary>
        private Dictionary<string, string> GetUsersOfSystemsUsedByOtherSessions(List<int> systemCodesToTidy, ICoreObjects coreObjects, string ignoreSid)
        {
            coreObjects.Logging.WriteTrace("Starting GetUsersOfSystemsUsedByOtherSessions");
            Dictionary<string, string> connectedUsers = new Dictionary<string, string>();

            if (systemCodesToTidy.Count < 1)  // dont bother if the lock list is empty
            {
                return connectedUsers;
            }

            foreach (int systemNumber in systemCodesToTidy)
            {
                string keyValue = string.Format("C{0:D2}", systemNumber);
                string usersOfKey = coreObjects.Databases.GetUsersOfKeyUsedByOtherSessions(ignoreSid, keyValue);

                if (!string.IsNullOrEmpty(usersOfKey))
                {
                    coreObjects.Logging.WriteTrace(string.Format("Adding {0} in {1} to  connectedUsers list.", usersOfKey, systemNumber));
                    connectedUsers.Add("System " + systemNumber.ToString(), usersOfKey);
                }
            }
            coreObjects.Logging.WriteTrace("Finished GetUsersOfSystemsUsedByOtherSessions");
            return connectedUsers;
        }

        private string GetConnectedUsersList(Dictionary<string, string> connectedUserToSystems)
        {
            StringBuilder sb = new StringBuilder();
            foreach (var pair in connectedUserToSystems)
            {
                 sb.AppendLine(pair.Key + " used by " + pair.Value + "<BR/>");
            }

            return sb.ToString();
        }

        /// <summary>
        /// Joins only the map keys: entries for systems 6 and 21 give "System 6,System 21", which
        /// goes into the failure message and the progress text.
        /// </summary>
        private string GetConnectedUsersSystemList(Dictionary<string, string> connectedUserToSystems)
        {
            List<string> systemCodesInUseByOthers = new List<string>();
            foreach (var pair in connectedUserToSystems)
            {
                systemCodesInUseByOthers.Add(pair.Key);
            }

            return string.Join(",", systemCodesInUseByOthers.ToArray());
        }

        /// <summary>
        /// Calls UnlockSystem with the bare number for each entry and logs a fatal entry for any
        /// that fails, but carries on. Clearing the list afterwards makes a later call, such as the
        /// catch after a normal release, do nothing.
        /// </summary>
        private void UnlockSystems(List<int> lockedSystems, ICoreObjects coreObjects)
        {
            coreObjects.Logging.WriteTrace("Starting UnlockSystems");

            foreach (int val in lockedSystems)
            {
                //unlock system
                if (!coreObjects.Databases.UnlockSystem(val.ToString()).Success)
                {
                    coreObjects.Logging.WriteFatal(string.Format("Unable to unlock system. {0}.", val));
                }
            }
            lockedSystems.Clear();
            coreObjects.Logging.WriteTrace("Finished UnlockSystems");
        }

        /// <summary>
        /// Purges rows with state 2. For the four per-system tables it removes only this system's
        /// sysid; for the one table listed as master it removes rows of every system. Each
        /// statement opens its own connection, has its own try/catch and a 60-second timeout, so a
        /// failing table is logged and the rest still run.
        /// </summary>
        private void PackTables(int systemNumber, ICoreObjects coreObjects)
        {
            coreObjects.Logging.WriteTrace("Starting PackTables");
            string[] masterTablesToBePacked = { "seqrepm" };
            string[] systemTablesToBePacked = {  "seqpeopl", "seqrplay", "seqforms", "sequser" };

            string connectionStr = coreObjects.Databases.GetOperaSystemConnectionString();
            string SQLstatement;
            // sysid is matched as a two-character, space-padded value: 6 becomes " 6" and 21 stays
            // "21".
            string systemNumberStr = $"{systemNumber,2}";

            //first pack the system database tables
            foreach (string tableName in systemTablesToBePacked)
            {
                SQLstatement = "DELETE FROM " + tableName + " WHERE sysid='" + systemNumberStr + "' and state=2;";

                try
                {
                    using (SqlConnection conn = new SqlConnection(connectionStr))
                    {
                        conn.Open();
                        SqlCommand updCmd = new SqlCommand(SQLstatement, conn) { CommandTimeout = 60 };
                        updCmd.ExecuteNonQuery();
                    }
                }
                catch (Exception er)
                {
                    coreObjects.Logging.WriteError("Unable to run SQL statement (" + SQLstatement + ")", er);
                }
            }

            //then pack the master database tables
            foreach (string tableName in masterTablesToBePacked)
            {
                // No sysid filter here, so state-2 rows of every system are removed from these
                // tables.
                SQLstatement = "DELETE FROM " + tableName + " WHERE state=2;";

                try
                {
                    using (SqlConnection conn = new SqlConnection(connectionStr))
                    {
                        conn.Open();
                        SqlCommand updCmd = new SqlCommand(SQLstatement, conn) { CommandTimeout = 60 };
                        updCmd.ExecuteNonQuery();
                    }
                }
                catch (Exception er)
                {
                    coreObjects.Logging.WriteError("Unable to run SQL statement (" + SQLstatement + ")", er);
                }
            }
            coreObjects.Logging.WriteTrace("Finished PackTables");
        }

        /// <summary>
        /// Writes every progress snapshot to the trace log with a millisecond timestamp before
        /// sending it; all callers in this class pass guaranteed as false.
        /// </summary>
        private static void SendProgressUpdate(ICoreObjects coreObjects, CommonRequestHeader inRequestHeader, ProgressMessage progressMessage, bool guaranteed)
        {
            coreObjects.Logging.WriteTrace(string.Format("{0} Progress: Bar1Max = {1}, Bar1Current = {2}, Bar2Max = {3}, Bar2Current = {4}, Ongoing = {5}, Success = {6}, Text1 = {7}, Text2 = {8}.",
                                                         DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss.fff"),
                                                         progressMessage.Bar1Max,
                                                         progressMessage.Bar1Current,
                                                         progressMessage.Bar2Max,
                                                         progressMessage.Bar2Current,
                                                         progressMessage.Ongoing,
                                                         progressMessage.Success,
                                                         progressMessage.MessageText1,
                                                         progressMessage.MessageText2));

            coreObjects.InternalMessaging.SendProgress(inRequestHeader, progressMessage, guaranteed);
        }
    }
}
