/*
 * Updates the data and common folder paths of one OperaCompany data repository row. Execute reads
 * Path, Common, SystemNumber and CompanyCode from the named strings and builds the row's key. Only
 * when both folders are non-empty does it look up the row and write the extended paths. The reply
 * is a SimpleMessage whose Success and MessageText report a missing folder or a missing company.
 */
using Pegasus.Opera3SE.Commands;
using Pegasus.Opera3SE.EF;
using Pegasus.Opera3SE.IMS.Messages;
using System.ComponentModel.Composition;
using System.Linq;

namespace Pegasus.Opera3SE.InternalCommands
{
    /// <summary>
    /// Allows to updated Path and Common folders held in DataRepository table
    /// </summary>
    [Export(typeof(IServerCommand))]
    [ServerCommand(Name = "Config.SetCompanyInfo",
        Description = "Allows to updated Path and Common folders held in DataRepository table",
        Author = "Pegasus",
        AllowCallerRoles = "*",
        AllowUserTypes = "Core",
        AllowRunModes = "Sync",
        AllowDetailTypes = "NamedStringsMessage",
        AllowOverride = false,
        AllowWhenNotActivated = true)]
    internal sealed class Cmd_Config_SetCompanyInfo : IServerCommand
    {
        public MessageBase Execute(CommonRequestHeader header, MessageBase details, ICoreObjects coreObjects)
        {
            SimpleMessage result = new SimpleMessage { Success = true };
            NamedStringsMessage nameDets = details as NamedStringsMessage;

            //Get the params
            string path = (details as NamedStringsMessage).GetItem("Path") ?? string.Empty;
            string common = (details as NamedStringsMessage).GetItem("Common") ?? string.Empty;
            // int.Parse has no handler around it, so a missing or non-numeric SystemNumber throws
            // out of Execute.
            int systemNo = int.Parse(nameDets.GetItem("SystemNumber"));
            string copCode = nameDets.GetItem("CompanyCode");

            // Keys pad the system number to two digits, so system 3 with company code A gives
            // C03A.
            string keys = $"C{systemNo:00}{copCode}";

            if (!string.IsNullOrEmpty(path) && !string.IsNullOrEmpty(common))
            {
                using (var db = EFManager.GetServiceCoreContext())
                {
                    DataRepository companyRepoItem = db.DataRepositories.FirstOrDefault(r => r.Purpose == "OperaCompany" && r.Keys == keys);
                    if (companyRepoItem != null)
                    {
                        // The stored paths gain per-system and per-company subfolders, and here
                        // the system number is not padded: root Data with system 3 and company A
                        // becomes Data\Sys_3\Co_A.
                        path = $@"{path}\Sys_{systemNo}\Co_{copCode}";
                        companyRepoItem.Path = path;
                        common = $@"{common}\Sys_{systemNo}\Co_{copCode}";
                        companyRepoItem.Common = common;
                        db.SaveChanges();
                    }
                    else
                    {
                        result.MessageText = "Could not find company";
                        result.Success = false;
                    }
                }
            }
            else
            {
                result.Success = false;
                result.MessageText = "Path and Common parameters are both required";
            }

            return result;
        }

        public bool IsAvailable() { return true; }
    }
}
