/*
 * Reads the filter and filterValue entries from a NamedStringsMessage request and builds a
 * UserRolesMessage that pairs active users with their active role mappings. A filter of "userid"
 * selects one user's mappings, and "rolename" selects every active user who holds that role; both
 * are matched without regard to case. Any other non-empty filter returns all active mappings. Each
 * branch opens its own SystemDatabase and reads user control and role map rows without change
 * tracking, then adds one item per mapping whose user is also active. Missing input or an
 * unmatched user or role sets Success to false with a message.
 */
namespace Pegasus.Opera3SE.InternalCommands
{
    using Pegasus.Opera3SE.Commands;
    using Pegasus.Opera3SE.Data.OperaORM.System.Context;
    using Pegasus.Opera3SE.Data.OperaORM.System.Models;
    using Pegasus.Opera3SE.IMS.Messages;
    using System.Collections.Generic;
    using System.ComponentModel.Composition;
    using System.Data.Entity;
    using System.Linq;

    /// <summary>
    /// Get all users and their role mapping
    /// </summary>
    [Export(typeof(IServerHelper))]
    [ServerHelper(Name = "Perm.GetUsersAndRoles", Description = "Get all users and their role mapping")]
    internal sealed class Perm_GetUsersAndRoles : IServerHelper
    {
        public MessageBase Execute(CommonRequestHeader header, MessageBase details, ICoreObjects coreObjects)
        {
            // Initialise the response message
            UserRolesMessage response = new() { Success = true };
            string filter = string.Empty;
            string filterValue = string.Empty;

            filter = (details as NamedStringsMessage).GetItem("filter");
            // An empty or missing filter goes to the final else and fails the request. A non-empty
            // value other than the two named filters returns every mapping.
            if (!string.IsNullOrEmpty(filter))
            {
                // Because the filter is lowered before the comparison, "UserId" and "USERID" also
                // select this branch.
                if (filter.ToLower() == "userid")
                {
                    filterValue = (details as NamedStringsMessage).GetItem("filterValue");
                    if (!string.IsNullOrEmpty(filterValue))
                    {
                        using (SystemDatabase database = new(coreObjects))
                        {
                            // If the database does not open, nothing is added and Success stays
                            // true, so the caller receives an empty successful list.
                            if (database.OpenDatabase())
                            {
                                // filterValue must parse as an int, or
                                // int.Parse throws. Only a user with RecordStatus 1 counts as
                                // existing, so an inactive user is reported as not existing.
                                int userId = int.Parse(filterValue);
                                SystemUserControl filteredUser = database.SystemUserControls.AsNoTracking().Where(x => x.RecordStatus == 1 && x.RecordId == userId).FirstOrDefault();
                                if (filteredUser is not null)
                                {
                                    List<SystemUserRoleMap> userRoles = database.SystemUserRoleMaps.AsNoTracking().Where(x => x.RecordStatus == 1 && x.UserId == filteredUser.RecordId).ToList();
                                    // A user who exists but has no active mappings gets a
                                    // successful response with no items, not an error.
                                    if (userRoles.Count > 0)
                                    {
                                        foreach (SystemUserRoleMap userRole in userRoles)
                                        {
                                            // SystemId is trimmed and parsed as an int, so a
                                            // SystemId that is not numeric throws here. Cos is
                                            // trimmed before it is stored.
                                            response.AddItem(filteredUser.RecordId, userRole.RoleName, filteredUser.UserId, filteredUser.UserName, int.Parse(filteredUser.SystemId.Trim()), filteredUser.Cos.Trim(), filteredUser.WindowsDomainUser, false, userRole.RecordId);
                                        }
                                    }
                                }
                                else
                                {
                                    response.Success = false;
                                    response.MessageText = "User does not exist";
                                }
                            }
                        }
                    }
                    else
                    {
                        response.Success = false;
                        response.MessageText = "No value provided for user filter";
                    }
                }
                else if (filter.ToLower() == "rolename")
                {
                    filterValue = (details as NamedStringsMessage).GetItem("filterValue");
                    if (!string.IsNullOrEmpty(filterValue))
                    {
                        using (SystemDatabase database = new SystemDatabase(coreObjects))
                        {
                            if (database.OpenDatabase())
                            {
                                List<SystemUserRoleMap> role = database.SystemUserRoleMaps.AsNoTracking().Where(x => x.RecordStatus == 1 && x.RoleName == filterValue).ToList();
                                // "Role does not exist" means that no active mapping carries this
                                // name. A role whose mapped users are all inactive instead gives
                                // an empty successful list.
                                if (role.Count > 0)
                                {
                                    // The mapped user IDs become a Contains filter in the next
                                    // query, so only users who hold the role are loaded.
                                    List<int> filteredUserIds = role.Select(x => x.UserId).ToList();
                                    List<SystemUserControl> users = database.SystemUserControls.AsNoTracking().Where(x => x.RecordStatus == 1 && filteredUserIds.Contains(x.RecordId)).ToList();
                                    if (users.Count > 0)
                                    {

                                        // The loop runs over mappings rather than users, so a user
                                        // gets one item per matching mapping. For example, two
                                        // active rows for this role and user 5 give two items for
                                        // user 5.
                                        foreach (SystemUserRoleMap item in role)
                                        {
                                            // This is an in-memory lookup in the users already
                                            // loaded, not another database query.
                                            SystemUserControl user = users.Where(x => x.RecordStatus == 1 && x.RecordId == item.UserId).FirstOrDefault();
                                            if (user is not null)
                                            {
                                                response.AddItem(user.RecordId, item.RoleName, user.UserId, user.UserName, int.Parse(user.SystemId.Trim()), user.Cos.Trim(), user.WindowsDomainUser, false, item.RecordId);
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    response.Success = false;
                                    response.MessageText = "Role does not exist";
                                }
                            }
                        }
                    }
                    else
                    {
                        response.Success = false;
                        response.MessageText = "No value provided for roles filter";
                    }
                }
                else
                {
                    //get all users and their roles
                    using (SystemDatabase database = new(coreObjects))
                    {
                        if (database.OpenDatabase())
                        {
                            // Both tables are read in full, active rows only, in two queries, and
                            // then joined in memory below.
                            List<SystemUserRoleMap> roles = database.SystemUserRoleMaps.AsNoTracking().Where(x => x.RecordStatus == 1).ToList();
                            List<SystemUserControl> users = database.SystemUserControls.AsNoTracking().Where(x => x.RecordStatus == 1).ToList();

                            foreach (SystemUserRoleMap item in roles)
                            {
                                // A mapping whose user is missing or inactive is skipped without
                                // an error. The linear search makes the join cost about the number
                                // of mappings times the number of users.
                                SystemUserControl user = users.Where(x => x.RecordStatus == 1 && x.RecordId == item.UserId).FirstOrDefault();
                                if (user is not null)
                                {
                                    response.AddItem(user.RecordId, item.RoleName, user.UserId, user.UserName, int.Parse(user.SystemId.Trim()), user.Cos.Trim(), user.WindowsDomainUser, false, item.RecordId);
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                // Only a null or empty filter reaches this branch.
                response.Success = false;
                response.MessageText = "Must provide a value for filter";
            }

            return response;
        }
    }
}
