/*
 * Restores a soft-deleted Opera company. It finds the company's data repository by a key built
 * from the system number and company code, asks the permission command to reassign the company's
 * users, reopens the repository entry and sets the company's seqco row back to state 1. The result
 * reports failure when the company is not found or the seqco update does not affect exactly one
 * row. For async runs the same outcome is also sent as a progress message.
 */
using System;
using System.ComponentModel.Composition;
using System.Data.SqlClient;
using System.Linq;
using Pegasus.Opera3SE.Commands;
using Pegasus.Opera3SE.Configuration;
using Pegasus.Opera3SE.EF;
using Pegasus.Opera3SE.IMS.Messages;

namespace Pegasus.Opera3SE.InternalCommands
{
    [Export(typeof(IServerCommand))]
    [ServerCommandAttribute(Name = "Opera.UndoSoftDeleteCompany",
                   Description = "Undo soft delete of opera company in seqco",
                   Author = "Pegasus",
                   AllowCallerRoles = "ClientDLL",
                   AllowUserTypes = "Opera,Core",
                   AllowRunModes = "Sync,Async",
                   AllowDetailTypes = "NamedStringsMessage",
                   AllowOverride = false,
                   AllowWhenNotActivated = false)]
    sealed class Cmd_Opera_UndoSoftDeleteCompany : IServerCommand
    {
        string _messages = string.Empty;
        public MessageBase Execute(CommonRequestHeader header, MessageBase details, ICoreObjects coreObjects)
        {
            NamedStringsMessage details2 = details as NamedStringsMessage;

            // SystemNumber must parse as an integer; a missing or non-numeric value throws out of
            // Execute, since nothing here catches it.
            int systemNumber = int.Parse(details2.GetItem("SystemNumber"));
            string companyCode = details2.GetItem("CompanyCode");

            // System 6 with company A gives the key C06A, which must match the repository's Keys
            // exactly.
            string compositeKey = $"C{systemNumber:D2}{companyCode}";

            // Starts as success with no text; only the two failure cases below replace it.
            SimpleMessage resultMessage = new SimpleMessage()
            {
                Success = true
            };

            using (ServiceCoreContext coreContext = EFManager.GetServiceCoreContext())
            {
                DataRepository companyRepository = coreContext.DataRepositories.FirstOrDefault(dr => dr.Purpose == "OperaCompany" && dr.Keys == compositeKey);

                if (companyRepository == null)
                {
                    resultMessage = FailResult("Company does not exist");
                }
                else
                {
                    CommonRequestHeader hdr2 = header.MakeCopy();
                    hdr2.CommandName = "Perm.CompanyStateChanged";
                    // The permission change is requested before the repository and seqco updates
                    // and its reply is not checked, so it still goes out when those updates later
                    // fail.
                    DoUndoClearMarkedCompanyUsers(coreObjects, hdr2, systemNumber.ToString(), companyCode);

                    // UndoSoftDelete returns the seqco update result, so a failed update lands here.
                    if (!UndoSoftDelete(coreObjects, systemNumber, companyCode, coreContext, companyRepository))
                    {
                        resultMessage = FailResult("Could not undo soft delete company.");
                    }
                }
            }

            //Update the process if async
            if (header.RunMode == "Async")
            {
                // The progress message mirrors the final result, so Failed is always the opposite
                // of Success.
                coreObjects.InternalMessaging.SendProgress(header, new ProgressMessage()
                {
                    Success = resultMessage.Success,
                    Failed = !resultMessage.Success,
                    MessageText1 = resultMessage.MessageText
                }, false);
            }

            return resultMessage;
        }

        public bool IsAvailable()
        {
            return true;
        }

        /// <summary>
        /// Saves the repository as Open with no lock owner before touching seqco, so a failed seqco
        /// update leaves the repository already reopened.
        /// </summary>
        private bool UndoSoftDelete(ICoreObjects coreObjects, int systemNumber, string companyCode, ServiceCoreContext coreContext, DataRepository companyRepository)
        {
            companyRepository.State = "Open";
            companyRepository.StateLockedBy = string.Empty;
            coreContext.SaveChanges();

            coreObjects.Logging.WriteAudit("Marking company as active in SEQCO");
            return UndoSoftDeleteSeqCoRecord(systemNumber, companyCode, coreObjects);
        }

        private bool UndoSoftDeleteSeqCoRecord(int systemNumber, string companyCode, ICoreObjects coreObjects)
        {
            string sqlStr = "UPDATE seqco SET state=1 WHERE sysid=@sysid AND co_code=@coCode";

            // sysid is passed space-padded to two characters (6 as " 6"), and a null company code
            // is sent as DBNull.
            bool retVal = RunSQLAgainstSystemDatabase(sqlStr, coreObjects,
                new SqlParameter("@sysid", $"{systemNumber,2}"),
                new SqlParameter("@coCode", (object)companyCode ?? DBNull.Value));
            if (!retVal) _messages += "Unable to set seqco record state. ";

            return retVal;
        }

        /// <summary>
        /// Returns true only when the statement affects exactly one row. Zero or several rows, or
        /// any exception, give false; an exception is also logged with the statement text.
        /// </summary>
        private bool RunSQLAgainstSystemDatabase(string statement, ICoreObjects coreObjects, params SqlParameter[] parameters)
        {
            bool result = false;

            try
            {
                using (SqlConnection conn = new SqlConnection(coreObjects.Databases.GetOperaSystemConnectionString()))
                {
                    conn.Open();
                    using (SqlCommand updCmd = new SqlCommand(statement, conn) { CommandTimeout = 60 })
                    {
                        if (parameters != null)
                        {
                            updCmd.Parameters.AddRange(parameters);
                        }
                        result = updCmd.ExecuteNonQuery() == 1;
                    }
                }
            }
            catch (Exception er)
            {
                coreObjects.Logging.WriteError("Unable to run SQL statement (" + statement + ")", er);
            }
            return result;
        }

        SimpleMessage FailResult(string text) => new SimpleMessage() { Success = false, MessageText = text };

        /// <summary>
        /// Sends the domain group setting, company, system and state 1 to whichever command the
        /// passed header names, here Perm.CompanyStateChanged; the reply is discarded.
        /// </summary>
        private void DoUndoClearMarkedCompanyUsers(ICoreObjects coreObjects, CommonRequestHeader header, string systemId, string companyId)
        {
            string domainGroupSetting = ConfigurationManager.GetSetting("Opera.Security", "DomainGroupSetting");

            NamedStringsMessage permissionDetails1 = new NamedStringsMessage();
            permissionDetails1.AddItem("DomainGroupSetting", domainGroupSetting);
            permissionDetails1.AddItem("CompanyId", companyId);
            permissionDetails1.AddItem("SystemId", systemId);
            permissionDetails1.AddItem("State", "1"); // tell perm to re-assign company users to role

            CommandsManager.CallHelper(header, permissionDetails1, coreObjects);
        }
    }
}
