/*
 * Answers a server helper request with a pipe-joined permission string for one user. The "User"
 * parameter is split into an auth type, an id and an optional password. The id is mapped to a
 * named system user, either through the Windows lock field of the system user table or through a
 * request parameter keyed by the id and password. For each active system-user record with that
 * name, its active role maps are matched to dictionary read permissions on reporting-services
 * tables, and the record's Cos characters become default entries. An empty result marks the reply
 * unsuccessful.
 */
using System.ComponentModel.Composition;
using System.Linq;
using Pegasus.Opera3SE.Commands;
using Pegasus.Opera3SE.IMS.Messages;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.OperaORM.System.Models;
using Pegasus.Opera3SE.Data.OperaORM.System.Context;
using OperaServiceHelpers.Utilities;
using System.Collections.Generic;

namespace OperaServiceHelpers.Permissions
{
    [Export(typeof(IServerHelper))]
    [ServerHelper(Name = "Perm.GetDataConnectorPermissions", Description = "Get pipe separated list of Data Connector permissions for a specific user")]
    internal sealed class Perm_GetDataConnectorPermissions : IServerHelper
    {
        public MessageBase Execute(CommonRequestHeader header, MessageBase details, ICoreObjects coreObjects)
        {
            NamedStringsMessage parameters = details as NamedStringsMessage;

            // Parse user details
            string[] combinedUser = parameters.GetItem("User").Trim().Split(':');
            // The value takes the form type:id[:password], e.g. "basic:MANAGER:pw" gives three
            // parts, and at least one colon is needed so index 1 exists.
            string userAuthType = combinedUser[0].ToLowerInvariant(); // "basic" or "negotiate"
            string userId = combinedUser[1]; // "MANAGER", "xxx\DOMAIN-USER"
            // Only exactly three parts yield a password, so two parts, or more than three, give
            // null.
            string password = combinedUser.Length == 3 ? combinedUser[2] : null;

            // Permissions
            SimpleMessage answer = new SimpleMessage
            {
                Success = true,
            };

            using (SystemDatabase systemContext = new SystemDatabase(coreObjects))
            {
                // Load all the XRL security roles for the filtered users
                if (systemContext.OpenDatabase())
                {
                    // Stays null when the auth type matches neither case or the mapping finds
                    // nothing, which skips all permission building and leaves the reply
                    // unsuccessful.
                    string loggedOnNamedUser = null;

                    switch (userAuthType)
                    {
                        case "negotiate":
                            {
                                // Negotiate logons are resolved through the Windows user lock
                                // column rather than by matching the id to a user id.
                                loggedOnNamedUser = MapDomainUser(systemContext, userId);
                                break;
                            }
                        case "basic":
                            {
                                // Basic logons are resolved from the request parameters, not from
                                // the database.
                                loggedOnNamedUser = MapSETokenUser(parameters, userId, password);
                                break;
                            }
                        default:
                            {
                                break;
                            }
                    }

                    // XRL tables access permissions
                    if (!string.IsNullOrEmpty(loggedOnNamedUser))
                    {
                        // One named user can have records in several systems, and each active
                        // record is processed with the results merged into one reply.
                        List<SystemUserControl> usersInSystem = systemContext.SystemUserControls
                            .AsNoTracking()
                            .Where(x => x.RecordStatus == 1 && x.UserId == loggedOnNamedUser)
                            .ToList();

                        List<string> permittedTables = new List<string>();
                        List<string> defaultCOs = new List<string>();
                        foreach (SystemUserControl userInASystem in usersInSystem)
                        {
                            // Role maps join on the system-user record id, not on the user name.
                            List<SystemUserRoleMap> userRoleMaps = systemContext.SystemUserRoleMaps
                                .AsNoTracking()
                                .Where(x => x.RecordStatus == 1 && x.UserId == userInASystem.RecordId)
                                .ToList();

                            foreach (SystemUserRoleMap item in userRoleMaps)
                            {
                                // The role name is trimmed, then matched exactly and
                                // case-sensitively against dictionary role names.
                                IDataDictionaryUserRoleTablePermission[] roles = UserRolesUtil.GetDataDictionaryAssistant()
                                                                                 .UserRoleTablePermissions
                                                                                 .Where(urtp => urtp.UserRole.Name == item.RoleName.Trim())
                                                                                 .ToArray();
                                foreach (IDataDictionaryUserRoleTablePermission urtp in roles)
                                {
                                    // Only read permissions on tables flagged for reporting
                                    // services count, and names are lowercased and prefixed "T:".
                                    if (urtp.Permission == UserRolePermissionTypes.Read && urtp.Table.IsAvailableInReportingServices)
                                    {
                                        permittedTables.Add("T:" + urtp.Table.TableName.ToLowerInvariant());
                                    }
                                }
                            }

                            // Build the default CO string
                            string systemPrefix = userInASystem.SystemId.Trim().PadLeft(2, '0');
                            // Each character of the trimmed Cos field gives one entry, e.g.
                            // SystemId " 1" trims and pads to "01", and Cos "AB" yields "D:C01A"
                            // and "D:C01B".
                            defaultCOs.AddRange(userInASystem.Cos.Trim().ToCharArray().Select(co => string.Format("D:C{0}{1}", systemPrefix, co)));
                        }

                        // Several roles or systems can grant the same table, so duplicates are
                        // removed before sorting with the default string comparer.
                        permittedTables = permittedTables.Distinct().ToList();
                        permittedTables.Sort();
                        answer.MessageText = string.Join("|", permittedTables);

                        // Check whether any of the users had private access
                        if (usersInSystem.Any(u => u.Privacc))
                        {
                            // Appended when any of the user's records has the private access flag,
                            // even if no table was permitted, in which case the text starts with a
                            // separator.
                            answer.MessageText += "|F:private";
                        }

                        // Default TMS
                        if (defaultCOs.Count > 0)
                        {
                            // Default entries follow a fixed "D:S" marker and keep duplicates,
                            // ordered by system record and then by character.
                            answer.MessageText += "|D:S|" + string.Join("|", defaultCOs);
                        }
                    }
                }
            }

            // Replaces the initial true: a failed database open, an unmapped user or an empty
            // result leaves MessageText null or empty and gives false.
            answer.Success = !string.IsNullOrEmpty(answer.MessageText);
            return answer;
        }

        /// <summary>
        /// Map a username/password combo to a system user associated with that login.
        /// </summary>
        private string MapSETokenUser(NamedStringsMessage parameters, string credentialsUser, string credentialsPass)
        {
            // The parameter named "id:password" holds a value whose second colon-separated part is
            // the system user, e.g. "x:MANAGER " returns "MANAGER", and that value needs a colon.
            string answer = parameters.GetItem(credentialsUser + ":" + credentialsPass);

            if (!string.IsNullOrEmpty(answer))
            {
                string[] pair = answer.Split(':');
                return pair[1].Trim();
            }

            return null;
        }

        /// <summary>
        /// Map a Windows domain username to a system user associated with the Windows domain username.
        /// </summary>
        private string MapDomainUser(SystemDatabase systemContext, string credentialsUser)
        {
            // Compares the trimmed Windows lock case-insensitively with the whole id and returns
            // the first active record's trimmed user id.
            SystemUserControl suc = systemContext.SystemUserControls.FirstOrDefault(i => i.RecordStatus == 1 && string.Compare(i.WindowsUserLock.Trim(), credentialsUser, System.StringComparison.InvariantCultureIgnoreCase) == 0);
            if (suc != null)
            {
                return suc.UserId.Trim();
            }

            return null;
        }
    }
}
