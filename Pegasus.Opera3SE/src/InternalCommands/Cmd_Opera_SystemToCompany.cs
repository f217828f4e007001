/*
 * Builds a map from Opera system to company for the companies registered as data repositories with
 * purpose "OperaCompany". First each repository key is split into system and company code and
 * added. Then the seqco table in the system database supplies names. A company is added with its
 * name only when its "C"+system+code key is among the repository keys. Database errors are logged
 * and rethrown, so the caller sees the exception.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using System.ComponentModel.Composition;
using Pegasus.Opera3SE.EF;
using Pegasus.Opera3SE.Commands;
using Pegasus.Opera3SE.Configuration;
using Pegasus.Opera3SE.IMS.Messages;

namespace Pegasus.Opera3SE.InternalCommands
{
    /// <summary>
    /// CommandHandler for Opera.SystemToCompany
    /// </summary>
    [Export(typeof(IServerCommand))]
    [ServerCommand
        (
            Name = "Opera.SystemToCompany",
            Description = "Get the list of all opera systems and their companies",
            Author = "Pegasus",
            AllowCallerRoles = "ClientDLL",
            AllowUserTypes = "*",
            AllowRunModes = "Sync,Async",
            AllowDetailTypes = "NamedStringsMessage",
            AllowOverride = false,
            AllowWhenNotActivated = false
        )]
    sealed internal class Cmd_Opera_SystemToCompany : IServerCommand
    {

        public MessageBase Execute(CommonRequestHeader header, MessageBase details, ICoreObjects coreObjects)
        {
            SystemToCompanyMapMessage result = new SystemToCompanyMapMessage();

            List<string> companies = EFManager.GetServiceCoreContext().DataRepositories
                .Where(dr => dr.Purpose == "OperaCompany")
                .Select(x => x.Keys).ToList();
            foreach(string company in companies)
            {
                // Keys are read as "C", then two system characters, then the code. "C01ABC" gives
                // system "01" and code "ABC"; a key shorter than three characters throws here.
                string system = company.Substring(1, 2);
                string code = company.Substring(3);
                result.AddItem(system, code);
            }

            // If the query fails, SelectFromSystemDatabase logs the error and rethrows it.
            DataSet data = SelectFromSystemDatabase("SELECT co_code, co_name, sysid FROM seqco ORDER BY sysid, co_code", coreObjects);
            foreach (DataRow row in data.Tables[0].Rows)
            {
                var code = row.Field<string>("co_code");
                var name = row.Field<string>("co_name");
                // Spaces in sysid become zeros, so " 1" turns into "01" and can match the
                // repository key format.
                var system = row.Field<string>("sysid").Replace(' ', '0');
                // seqco rows for companies that have no repository are skipped. Each matched
                // company is added a second time, this time with its name.
                if (companies.Contains("C" + system + code))
                {
                    result.AddItem(system, code, name);
                }
            }
            return result;
        }

        /// <summary>
        /// This helper does not check for an empty connection string and rethrows after logging.
        /// Unlike the helper in Cmd_Opera_AllSystemUsers, it never returns null.
        /// </summary>
        private DataSet SelectFromSystemDatabase(string statement, ICoreObjects coreObjects)
        {
            DataSet result = null;
            try
            {
                string connectionString = coreObjects.Databases.GetOperaSystemConnectionString(null);
                result = new DataSet();
                using (SqlDataAdapter adapter = new SqlDataAdapter(statement, connectionString))
                {
                    adapter.Fill(result);
                }
            }
            catch (Exception exc)
            {
                coreObjects.Logging.WriteError("Unable to run SQL statement (" + statement + ")", exc);
                throw;
            }
            return result;
        }
        bool IServerCommand.IsAvailable() { return true; } // Available for all activation modes	
    }
}
