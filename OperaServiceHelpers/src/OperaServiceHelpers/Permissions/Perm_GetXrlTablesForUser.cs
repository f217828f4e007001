/*
 * Returns, per system, a comma-joined list of tables that a named user may read through XRL. The
 * user name and an optional system id come from request parameters, and the system id is
 * normalised to a space-padded two-character form before active system-user records are filtered.
 * Each record's active role maps are matched to dictionary read permissions on XRL-available
 * tables in SQL Server roles. One "system=tables" line is appended for each record.
 */
using System;
using System.ComponentModel.Composition;
using System.Linq;
using System.Text;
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
    [ServerHelper(Name = "Perm.GetXrlTablesForUser", Description = "Get CSV list of tables user can access through XRL")]
    internal sealed class Perm_GetXrlTablesForUser : IServerHelper
    {
        public MessageBase Execute(CommonRequestHeader header, MessageBase details, ICoreObjects coreObjects)
        {
            // This is the reply only when the database fails to open, because once it opens,
            // success is true even with no matching users and empty text.
            SimpleMessage answer = new SimpleMessage
            {
                Success = false,
                MessageText = "No user in system"
            };

            // Parse user details
            NamedStringsMessage parameter = details as NamedStringsMessage;
            string userName = parameter.GetItem("UserName");
            // When this is null, records for the user in every system are loaded.
            string systemNumber = parameter.GetItem("SystemId");
            StringBuilder tableNames = new StringBuilder();

            using (SystemDatabase systemContext = new SystemDatabase(coreObjects))
            {
                // Load all the XRL security roles for the filtered users
                if (systemContext.OpenDatabase())
                {
                    List<SystemUserControl> allUsersWithUserName;
                    if (systemNumber == null)
                    {
                        allUsersWithUserName = systemContext.SystemUserControls
                            .AsNoTracking()
                            .Where(x => x.RecordStatus == 1 && x.UserId == userName)
                            .ToList();
                    }
                    else
                    {
                        // Normalises to a two-character form with a leading space: "01" becomes
                        // "1" and then " 1", "5" becomes " 5", and "12" is left alone.
                        if (systemNumber.Length == 2 && systemNumber[0] == '0')
                        {
                            systemNumber = systemNumber.Substring(1, 1);
                        }

                        if (systemNumber.Length == 1)
                        {
                            systemNumber = " " + systemNumber;
                        }

                        allUsersWithUserName = systemContext.SystemUserControls
                            .AsNoTracking()
                            .Where(x => x.RecordStatus == 1 && x.UserId == userName && x.SystemId == systemNumber)
                            .ToList();
                    }

                    foreach (SystemUserControl filteredUser in allUsersWithUserName)
                    {
                        List<SystemUserRoleMap> userRoleMaps = systemContext.SystemUserRoleMaps
                            .AsNoTracking()
                            .Where(x => x.RecordStatus == 1 && x.UserId == filteredUser.RecordId)
                            .ToList();

                        // A fresh list for each record keeps each system's tables on its own line.
                        List<string> permittedTables = new List<string>();
                        foreach (SystemUserRoleMap item in userRoleMaps)
                        {
                            IDataDictionaryUserRoleTablePermission[] roles = UserRolesUtil.GetDataDictionaryAssistant()
                                                                             .UserRoleTablePermissions
                                                                             .Where(urtp => urtp.UserRole.Name == item.RoleName.Trim())
                                                                             .ToArray();
                            foreach (IDataDictionaryUserRoleTablePermission urtp in roles)
                            {
                                // Unlike the reporting permissions, the role must also be a SQL
                                // Server role, and table names keep their original case.
                                if (urtp.Permission == UserRolePermissionTypes.Read && urtp.Table.IsAvailableInXRL && urtp.UserRole.IsSQLServerRole)
                                {
                                    permittedTables.Add(urtp.Table.TableName);
                                }
                            }
                        }

                        // Overlapping roles can grant the same table, so duplicates are removed
                        // before sorting.
                        permittedTables = permittedTables.Distinct().ToList();
                        permittedTables.Sort();
                        // Spaces in the system id become zeros, e.g. " 1" writes
                        // "01=TABLE_A,TABLE_B", and each line ends with the platform newline.
                        tableNames.AppendLine(filteredUser.SystemId.Replace(" ", "0") + "=" + string.Join(",", permittedTables));
                    }

                    // Set once the database opens, whether or not any record matched.
                    answer.Success = true;
                    answer.MessageText = tableNames.ToString();
                }
            }

            return answer;
        }
    }
}
