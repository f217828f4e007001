/*
 * Looks up "OperaCompany" data repositories by a key made of "C", the two-digit system number and
 * an optional company code, and returns the requested item in MessageText. Without a company code,
 * only the "status" item produces output: one "Keys|State" line per company of that system. Any
 * other item leaves MessageText unset and Success true. With a code, one repository is read and an
 * unknown item or missing company sets Success false. In Async mode the result is also sent as a
 * progress message.
 */
using System ;
using System.ComponentModel.Composition ;
using System.Linq ;
using Pegasus.Opera3SE.Commands ;
using Pegasus.Opera3SE.IMS.Messages ;
using Pegasus.Opera3SE.Configuration ;
using Pegasus.Opera3SE.EF ;
using Pegasus.Opera3SE.Sessions ;

namespace Pegasus.Opera3SE.InternalCommands
{
    [Export(typeof(IServerCommand))]
    [ServerCommand ( Name="Opera.GetCompanyInfo",
                     Description="Get information about a company",
                     Author="Pegasus",
                     AllowCallerRoles="ClientDLL",
                     AllowUserTypes="Opera,Core",
                     AllowRunModes="Sync,Async",
                     AllowDetailTypes="NamedStringsMessage",
                     AllowOverride=false,
                     AllowWhenNotActivated=false)]
    internal sealed class Cmd_Opera_GetCompanyInfo : IServerCommand
    {
        MessageBase IServerCommand.Execute(CommonRequestHeader header, MessageBase details, ICoreObjects coreObjects)
        {
            SimpleMessage results = new SimpleMessage { Success = true };

            NamedStringsMessage request = details as NamedStringsMessage;
            // A missing Item defaults to "sql". Lower-casing makes matching case-insensitive, so
            // "SqlServerName" selects "sqlservername".
            string item = (request.GetItem("Item") ?? "sql").ToLower();
            int companyNumber = int.Parse(request.GetItem("SystemNumber"));
            string companyCode = request.GetItem("CompanyCode");

            using (ServiceCoreContext context = EFManager.GetServiceCoreContext())
            {
                if (companyCode == null)
                {
                    // The {0:00} format pads to at least two digits: system 3 gives "C03", which
                    // prefixes every company key of that system.
                    string key = string.Format("C{0:00}", companyNumber);
                    GetForAllCompanies(results, item, key, context);
                }
                else
                {
                    // System 3 with code "A" gives "C03A", matched exactly in GetForSingleCompany.
                    string key = string.Format("C{0:00}{1}", companyNumber, companyCode);
                    GetForSingleCompany(results, item, key, context);
                }
            }

            // In Async mode, also send progress message
            if (header.RunMode == "Async")
            {
                coreObjects.InternalMessaging.SendProgress(header,
                                                           new ProgressMessage
                                                           {
                                                               Success = results.Success,
                                                               Failed = !results.Success,
                                                               MessageText1 = results.MessageText
                                                           },
                                                           false);
            }

            return results;
        }

        private void GetForAllCompanies(SimpleMessage results, string item, string keys, ServiceCoreContext context)
        {
            // Find matching companies
            var matchingCompanies = context.DataRepositories.Where(r => r.Purpose == "OperaCompany" && r.Keys.StartsWith(keys)).ToList();

            if (item == "status")
            {
                // Find status of multiple companies
                results.MessageText = string.Join("\n", matchingCompanies.Select(r => r.Keys + "|" + r.State));
            }
        }

        private void GetForSingleCompany(SimpleMessage results, string item, string keys, ServiceCoreContext context)
        {
            // Find matching company
            DataRepository r = context.DataRepositories.FirstOrDefault(dr => dr.Purpose == "OperaCompany" && dr.Keys == keys);
            if (r != null)
            {
                switch (item)
                {
                    case "sqlservername":
                        results.MessageText = r.SqlServerName;
                        break;
                    case "sqldatabasename":
                        results.MessageText = r.SqlDatabaseName;
                        break;
                    case "sql":
                        results.MessageText = $"{r.SqlServerName}|{r.SqlDatabaseName}";
                        break;
                    case "path":
                        results.MessageText = r.Path;
                        break;
                    case "common":
                        results.MessageText = r.Common;
                        break;
                    case "samesqlserver":
                        results.MessageText = CompaniesWithSameSqlServer(r.SqlServerName, keys, context);
                        break;
                    case "status":
                        // A null state is returned as an empty string rather than null.
                        results.MessageText = r.State ?? "";
                        break;
                    default:
                        results.MessageText = $"Unknown item";
                        results.Success = false;
                        break;
                }
            }
            else
            {
                results.MessageText = "Could not find company";
                results.Success = false;
            }
        }

        private string CompaniesWithSameSqlServer(string sqlServerName, string keys, ServiceCoreContext context)
        {
            // The first three characters are "C" plus the two-digit system number, so siblings are
            // limited to the same system.
            string prefix = keys.Substring(0, 3);
            // Takes the character at index 3 of each sibling key (the first character of its
            // company code), in key order and excluding the requested company. For example, for
            // "C03A" with "C03B" and "C03D" on the same server, the result is "BD".
            var sameSqlServerCompanies = context.DataRepositories.Where(r => r.Purpose == "OperaCompany" && r.SqlServerName == sqlServerName && r.Keys.StartsWith(prefix) && r.Keys != keys).OrderBy(r => r.Keys).Select(r => r.Keys).ToArray().Select(r => r[3]).ToArray();
            return new string(sameSqlServerCompanies);
        }

        /// <summary>
        /// Always true, so the command is never withheld.
        /// </summary>
        bool IServerCommand.IsAvailable()
        {
            return true;
        }
    }
}
