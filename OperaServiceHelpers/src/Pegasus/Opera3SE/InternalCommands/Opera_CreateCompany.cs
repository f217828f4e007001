/*
 * Registers a server helper that adds a company-control row for a given system number and company
 * code, and does nothing if that pair already exists. The request carries ServerName, SystemNumber
 * and CompanyCode as named strings. The system database is opened, and the company-control table
 * is locked exclusively around the check and the insert. The lock is released before the result is
 * returned.
 */
using Pegasus.Opera3SE.Commands;
using Pegasus.Opera3SE.Data.OperaORM.System.Context;
using Pegasus.Opera3SE.IMS.Messages;
using System.ComponentModel.Composition;
using System.Linq;
using Core = Pegasus.Opera3SE.Data.OperaORM.Core;
using Models = Pegasus.Opera3SE.Data.OperaORM.System.Models;

namespace Pegasus.Opera3SE.InternalCommands
{
    /// <summary>
    /// Create Company: Inserts a SEQCO (SystemCompanyControl) record for a new company
    /// if one does not already exist.
    /// </summary>
    [Export(typeof(IServerHelper))]
    [ServerHelper(Name = "Opera.CreateCompany", Description = "Create the SeqCo record for a new company")]
    internal sealed class Opera_CreateCompany : IServerHelper
    {
        public MessageBase Execute(CommonRequestHeader header, MessageBase details, ICoreObjects coreObjects)
        {
            SimpleMessage result   = new SimpleMessage { Success = false };
            NamedStringsMessage msg = details as NamedStringsMessage;
            string serverName      = msg.GetItem("ServerName");
            int systemNumber       = int.Parse(msg.GetItem("SystemNumber"));
            string companyCode     = msg.GetItem("CompanyCode");
            // For SystemNumber 3 and CompanyCode "A" this gives "Opera3SECompany03A", because D2
            // zero-pads the number to two digits.
            string databaseName    = $"Opera3SECompany{systemNumber:D2}{companyCode}";

            using (SystemDatabase systemContext = new SystemDatabase(coreObjects))
            {
                systemContext.OpenDatabase();
                // The lock is taken before the existence count, so the check and the insert happen
                // together under one exclusive lock.
                systemContext.LockTables(Core.TableLockingMode.Exclusive, SystemTables.SystemCompanyControl);

                // Right-aligns to width two with a space, so 3 becomes " 3" and 12 stays "12".
                // Both the existence check and the new row use this padded form.
                string formattedSysNo = $"{systemNumber,2}";
                bool exists = systemContext.SystemCompanyControls
                    .Count(co => co.SystemId == formattedSysNo && co.CompanyId == companyCode) > 0;

                if (!exists)
                {
                    coreObjects.Logging.WriteAudit("Creating SEQCO record for company");
                    Models.SystemCompanyControl newSEQCO = systemContext.GetNewSystemCompanyControl(true, true);
                    newSEQCO.CompanyId    = companyCode;
                    newSEQCO.SystemId     = formattedSysNo;
                    newSEQCO.CompanyName  = "New Company";
                    newSEQCO.ServerName   = serverName;
                    newSEQCO.DatabaseName = databaseName;
                    systemContext.SystemCompanyControls.Add(newSEQCO);
                    systemContext.SaveChanges();
                }

                // Success is reported both when the row was inserted and when it already existed.
                result.Success = true;
                systemContext.UnlockTables(SystemTables.SystemCompanyControl);
            }

            return result;
        }
    }
}
