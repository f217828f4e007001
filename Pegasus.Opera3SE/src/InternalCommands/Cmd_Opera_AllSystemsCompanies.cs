/*
 * Builds a tree of Opera systems, each holding the full details of its companies. Systems come
 * from the "Opera.System" configuration settings. Companies come from the data repositories (all
 * but key "S"), and each one is enriched by calling "Opera.GetCompanyDetailInfo" and parsing its
 * pipe-delimited reply with ParseCompanyDetail. Companies in state "2" are dropped unless the
 * request asks for soft-deleted companies. Each kept company is attached to the system whose code
 * equals the numeric value of the system part of its key.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using Pegasus.Opera3SE.Commands;
using Pegasus.Opera3SE.Configuration;
using Pegasus.Opera3SE.EF;
using Pegasus.Opera3SE.IMS.Messages;
using System.Data.Entity;

namespace Pegasus.Opera3SE.InternalCommands
{
    [Export(typeof(IServerCommand))]
    [ServerCommand(Name = "Opera.AllSystemsCompanies",
        Description = "Get the list of all opera systems",
        Author = "Pegasus",
        AllowCallerRoles = "ClientDLL",
        AllowUserTypes = "#",
        AllowRunModes = "Sync,Async",
        AllowDetailTypes = "NamedStringsMessage",
        AllowOverride = false,
        AllowWhenNotActivated = false)]
    internal sealed class Cmd_Opera_AllSystemsCompanies : IServerCommand
    {
        public MessageBase Execute(CommonRequestHeader header, MessageBase details, ICoreObjects coreObjects)
        {
            var namedStrings = (NamedStringsMessage)details;
            // When this flag is not true, companies whose parsed State is "2" are excluded from
            // the result.
            var includeSoftDeleted = Utils.IsTrue(namedStrings.GetItem("IncludeSoftDeletedCompanies")); 
            var resultMessage = new SystemCompanyDetailsMessage();
            resultMessage.SystemDetails = new List<SystemCompanyDetailsMessage.SystemDetailsModel>();

            // The setting keys are used unchanged as SystemCode, and the match below compares them
            // with the integer form of the repository's system part. So a setting keyed "1"
            // collects companies "C01x", but one keyed "01" would not.
            var settings = ConfigurationManager.GetSettings("Opera.System");
            foreach (var system in settings)
            {
                var systemDetail = new SystemCompanyDetailsMessage.SystemDetailsModel();
                systemDetail.SystemCode = system.Key;
                systemDetail.SystemName = system.Value;
                // For example, name "Main" with key "1" displays as "Main (1)".
                systemDetail.SystemDisplay = system.Value + " (" + system.Key + ")";
                resultMessage.SystemDetails.Add(systemDetail);
            }

            using (var coreContext = EFManager.GetServiceCoreContext())
            {
                var dataRepositories = coreContext.DataRepositories.AsNoTracking().Where(x => x.Keys != "S");
                foreach (var company in dataRepositories)
                {
                    var compositeKey = company.Keys;
                    // For key "C01A": systemCode "01" (characters 1–2) and companyCode "A" (the
                    // last character).
                    var systemCode = compositeKey.Substring(1, 2);
                    var companyCode = compositeKey.Substring(compositeKey.Length - 1, 1);

                    var companyDetail = new SystemCompanyDetailsMessage.CompanyDetailsModel();

                    var helperHeader = header.MakeCopy();
                    helperHeader.CommandName = "Opera.GetCompanyDetailInfo";
                    var helperDetails = new NamedStringsMessage();
                    helperDetails.AddItem("SystemCode", systemCode);
                    helperDetails.AddItem("CompanyCode", companyCode);
                    var result = CommandsManager.CallHelper(helperHeader, helperDetails, coreObjects) as SimpleMessage;
                    if (result.Success && !String.IsNullOrEmpty(result.MessageText))
                    {
                        // The parsed model replaces the empty one made above; that empty model is
                        // only a placeholder until a good reply arrives.
                        companyDetail = ParseCompanyDetail(result.MessageText);

                        bool addCompanyToResult = true;

                        // State "2" is treated as soft-deleted, which is what the
                        // IncludeSoftDeletedCompanies flag controls.
                        if (companyDetail.State == "2" && !includeSoftDeleted)
                        {
                            addCompanyToResult = false;
                        }

                        if (addCompanyToResult)
                        {
                            // These three values come from the repository row rather than from the
                            // helper reply, so they are set after parsing.
                            companyDetail.CompositeKey = compositeKey;
                            companyDetail.DataFolder = company.Path;
                            companyDetail.CommonFolder = company.Common;
                            // int.Parse strips leading zeros, so repository system part "01"
                            // matches SystemCode "1".
                            var currentSystem = resultMessage.SystemDetails.Where(sys => sys.SystemCode == int.Parse(systemCode).ToString()).FirstOrDefault();
                            currentSystem.CompanyDetails.Add(companyDetail);
                        }
                    }
                }
            }
            return resultMessage;
        }


        /// <summary>
        /// Maps each field of the reply by its position after splitting on '|' and trimming.
        /// Positions 0–15 fill CompanyCode through SystemCode, positions 16 and 17 are read and
        /// dropped, 18 is State, and 19–22 hold the EORI and IOSS/OSS numbers. Fields after 22 are
        /// ignored, and a short reply leaves the later properties unset. For example, "A | Demo
        /// Ltd" gives CompanyCode "A" and CompanyName "Demo Ltd". Null or empty input returns an
        /// empty model.
        /// </summary>
        private SystemCompanyDetailsMessage.CompanyDetailsModel ParseCompanyDetail(string companyDetails)
        {
            var companyDetail = new SystemCompanyDetailsMessage.CompanyDetailsModel();

            if (String.IsNullOrEmpty(companyDetails))
            {
                return companyDetail;
            }

            var currentCounter = 0;
            var details = companyDetails.Split('|');
            foreach (var detail in details)
            {
                var currentItem = detail.Trim();
                // Post-increment: the switch sees the current field's index, and the counter then
                // moves on for the next field.
                switch (currentCounter++)
                {
                    case 0:
                    {
                        companyDetail.CompanyCode = currentItem;
                        break;
                    }
                    case 1:
                    {
                        companyDetail.CompanyName = currentItem;
                        break;
                    }
                    case 2:
                    {
                        companyDetail.Address = currentItem;
                        break;
                    }
                    case 3:
                    {
                        companyDetail.PostCode = currentItem;
                        break;
                    }
                    case 4:
                    {
                        companyDetail.Telephone = currentItem;
                        break;
                    }
                    case 5:
                    {
                        companyDetail.Facsimile = currentItem;
                        break;
                    }
                    case 6:
                    {
                        companyDetail.Contact = currentItem;
                        break;
                    }
                    case 7:
                    {
                        companyDetail.HomeCurrentcy = currentItem;
                        break;
                    }
                    case 8:
                    {
                        companyDetail.VATRegNo = currentItem;
                        break;
                    }
                    case 9:
                    {
                        companyDetail.TexDescription = currentItem;
                        break;
                    }
                    case 10:
                    {
                        companyDetail.CompanyEmail = currentItem;
                        break;
                    }
                    case 11:
                    {
                        companyDetail.CompanyWebSite = currentItem;
                        break;
                    }
                    case 12:
                    {
                        companyDetail.CompanyRegNo = currentItem;
                        break;
                    }
                    case 13:
                    {
                        companyDetail.CompanyBIC = currentItem;
                        break;
                    }
                    case 14:
                    {
                        companyDetail.CompanyIBAN = currentItem;
                        break;
                    }
                    case 15:
                    {
                        companyDetail.SystemCode = currentItem;
                        break;
                    }
                    // No cases exist for indices 16 and 17, so those fields are skipped.
                    case 18:
                    {
                        companyDetail.State = currentItem;
                        break;
                    }
                    case 19:
                    {
                        companyDetail.EORINumber = currentItem;
                        break;
                    }
                    case 20:
                    {
                        companyDetail.SecondEORINumber = currentItem;
                        break;
                    }
                    case 21:
                    {
                        companyDetail.ThirdEORINumber = currentItem;
                        break;
                    }
                    case 22:
                    {
                        companyDetail.IossOssNumber = currentItem;
                        break;
                    }
                }
                
            }

            return companyDetail;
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
