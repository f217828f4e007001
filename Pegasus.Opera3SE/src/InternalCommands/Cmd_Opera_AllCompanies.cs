/*
 * Builds a map from each company repository key to that company's name. It reads every data
 * repository except the one keyed "S", without change tracking, and sends each one to the
 * "Opera.GetCompanyDetailInfo" helper command with a system code and a company code cut from the
 * key. A company is added only when the helper's reply succeeds and has text, so a company whose
 * lookup fails is silently left out.
 */
using System.ComponentModel.Composition;
using System.Data.Entity;
using System.IO.Compression;
using System.Linq;
using Pegasus.Opera3SE.Commands;
using Pegasus.Opera3SE.Configuration;
using Pegasus.Opera3SE.EF;
using Pegasus.Opera3SE.IMS;
using Pegasus.Opera3SE.IMS.Messages;


namespace Pegasus.Opera3SE.InternalCommands
{
    [Export(typeof(IServerCommand))]
    [ServerCommand(Name = "Opera.AllCompanies",
        Description = "Get the list of all opera companies",
        Author = "Pegasus",
        AllowCallerRoles = "ClientDLL",
        AllowUserTypes = "*",
        AllowRunModes = "Sync,Async",
        AllowDetailTypes = "NamedStringsMessage",
        AllowOverride = false,
        AllowWhenNotActivated = false)]
    internal sealed class Cmd_Opera_AllCompanies : IServerCommand
    {
        public MessageBase Execute(CommonRequestHeader header, MessageBase details, ICoreObjects coreObjects)
        {
            var resultMessage = new CodeToNameMessage();
            using (var coreContext = EFManager.GetServiceCoreContext())
            {
                foreach (var company in coreContext.DataRepositories.AsNoTracking().Where(x => x.Keys != "S"))
                {
                    var helperHeader = header.MakeCopy();
                    helperHeader.CommandName = "Opera.GetCompanyDetailInfo";
                    var helperDetails = new NamedStringsMessage();
                    // Key layout assumed here: characters 1–2 are the system code and the last
                    // character is the company code, so key "C01A" sends SystemCode "01" and
                    // CompanyCode "A".
                    helperDetails.AddItem("SystemCode", company.Keys.Substring(1, 2));
                    helperDetails.AddItem("CompanyCode", company.Keys.Substring(company.Keys.Length - 1, 1));
                    var result = CommandsManager.CallHelper(helperHeader, helperDetails, coreObjects) as SimpleMessage;
                    if (result.Success && !string.IsNullOrEmpty(result.MessageText))
                    {
                        // The reply is pipe-delimited, and field 1 is the company name, as
                        // ParseCompanyDetail in the systems/companies command also reads it: a
                        // reply "A|Demo Ltd|..." stores "Demo Ltd" under the full key.
                        resultMessage.AddItem(company.Keys, result.MessageText.Split('|')[1]);
                    }
                }
            }
            return resultMessage;
        }

        /// <summary>
        /// No runtime condition: the command is always offered.
        /// </summary>
        bool IServerCommand.IsAvailable()
        {
            return true;
        }

    }
}
