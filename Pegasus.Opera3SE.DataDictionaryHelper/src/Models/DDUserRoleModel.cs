/*
 * Models a user role held in the data dictionary root's UserRoles list. Validation requires both
 * the name and the display name to be unique across that list, ignoring case. When a role is
 * deleted, DeleteMyReferences removes every table and data query permission that names the role,
 * in each database, and saves what changed. GetSqlServerRoleName derives the SQL Server role name
 * from a fixed prefix plus the lowercased role name.
 */
using Pegasus.Opera3SE.DataDictionaryHelper.CoreClasses;
using Pegasus.Opera3SE.DataDictionaryHelper.Helpers;
using System.Collections.Generic;
using System.Linq;

namespace Pegasus.Opera3SE.DataDictionaryHelper.Models
{
    public class DDUserRoleModel : BaseModel
    {
        public override string GetElementId()
        { 
            return this[UserRoleElement.Name].Value;
        }
        public DDUserRoleModel()
            : base()
        {
            this.Initialise();
        }
        public DDUserRoleModel(DDDataDictionaryRootModel parentDataDictionary) : base()
        {
            this.Initialise();
            this.ParentDataDictionary = parentDataDictionary;
        }
        private void Initialise()
        {
            // The name is capped at 100 characters, lists both the SQL Server identifier and the
            // property or class name patterns, and is read-only once the role is no longer new. It
            // is what permissions match on and what the SQL Server role name is built from.
            this.AddModelElement(UserRoleElement.Name.ToString(), "Name").WithElementType(ElementValueType.Text).WithMaximumLength(100).WithRequired().WithTextPattern(new ElementTextPattern[] { ElementTextPattern.SqlServerIdentifier, ElementTextPattern.PropertyOrClassName }).WithUserEditibility(UserEditableTypes.ReadOnlyUnlessNew).InSection(string.Empty, 1);
            this.AddModelElement(UserRoleElement.DisplayName.ToString(), "Display name").WithElementType(ElementValueType.Text).WithRequired().InSection(string.Empty, 2);
            this.AddModelElement(UserRoleElement.AccessAllItems.ToString(), "Access all items").WithElementType(ElementValueType.Boolean).WithDefaultValue("No").WithRequired().InSection(string.Empty, 3);
            this.AddModelElement(UserRoleElement.SQLServerRole.ToString(), "SQL Server role").WithElementType(ElementValueType.Boolean).WithDefaultValue("No").WithRequired().InSection(string.Empty, 4);
            // Modules is a multi-value element whose choices come from the fixed list of module
            // names.
            this.AddModelElement(UserRoleElement.Modules.ToString(), "Modules").WithElementType(ElementValueType.MultiTextValue).WithShortlist(Pegasus.Opera3SE.DataDictionaryHelper.Constants.Modules.GetAllModuleNames()).WithUserEditibility(UserEditableTypes.ReadOnlyWhenSealed).InSection(string.Empty, 5);
            this.AddModelElement(UserRoleElement.Exclude.ToString(), "Exclude in Opera 3 SE").WithElementType(ElementValueType.Boolean).WithDefaultValue("No").WithRequired().InSection(string.Empty, 6);
        }
        public DDElementModel this[UserRoleElement element]
        {
            get { return this[element.ToString()]; }
            set { this[element.ToString()] = value; }
        }
        protected override string ParentElementName
        {
            get { return "UserRole"; }
        }
        public override bool IsExcluded()
        {
            return this[UserRoleElement.Exclude].Value == "Yes";
        }
        public DDDataDictionaryRootModel ParentDataDictionary { get; set; }
        public override void SetParent(BaseModel parentModel, bool addToParentItemCollection = true)
        {
            this.ParentDataDictionary = (DDDataDictionaryRootModel)parentModel;
            if (addToParentItemCollection == true)
            {
                this.ParentDataDictionary.UserRoles.Add(this);
            }
        }
        public override void RemoveFromParent()
        {
            if (this.ParentDataDictionary != null && this.ParentDataDictionary.UserRoles.Contains(this))
            {
                this.ParentDataDictionary.UserRoles.Remove(this);
            }
        }
        internal override SaveToFileResult SaveModelChanges(bool forceSaveAll = false)
        {
            SaveToFileResult result = null;
            if (this.ParentDataDictionary != null)
            {
                if (!this.IsSaveToFileSuspended)
                {
                    result = this.ParentDataDictionary.SaveModelChanges(forceSaveAll);
                }
                else
                {
                    result = SaveToFileSuspendedResult();
                }
            }
            else
            {
                result = new SaveToFileResult();
                result.AddError("Cannot save file since the parent data dictionary is null");
            }
            return result;
        }
        public override bool IsModelValid(List<string> errorMessages, bool includeAttributeValidation = true)
        {
            bool isValid = base.IsModelValid(errorMessages, includeAttributeValidation);
            // Uniqueness is checked only when base validation passed and the role belongs to a
            // dictionary.
            if (isValid && this.ParentDataDictionary != null)
            {
                // Both sides are lowercased, so "Admin" clashes with an existing "admin". The
                // reference check skips the role itself.
                if (this.ParentDataDictionary.UserRoles.Any(r => r[UserRoleElement.Name].Value.ToLower() == this[UserRoleElement.Name].Value.ToLower() && r != this))
                {
                    errorMessages.Add(IsModelValidMessage(this[UserRoleElement.Name], this[UserRoleElement.Name].Label + " must be unique. There is already a user role with this " + this[UserRoleElement.Name].Label.ToLower() + "."));
                    isValid = false;
                }
                if (this.ParentDataDictionary.UserRoles.Any(r => r[UserRoleElement.DisplayName].Value.ToLower() == this[UserRoleElement.DisplayName].Value.ToLower() && r != this))
                {
                    errorMessages.Add(IsModelValidMessage(this[UserRoleElement.DisplayName], this[UserRoleElement.DisplayName].Label + " must be unique. There is already a user role with this " + this[UserRoleElement.DisplayName].Label.ToLower() + "."));
                    isValid = false;
                }
            }
            return isValid;
        }
        public override bool IsAncestorOf(BaseModel model)
        {
            return (this.ParentDataDictionary != null && (this.ParentDataDictionary == model || this.ParentDataDictionary.IsAncestorOf(model)));
        }
        internal override bool DeleteMyReferences(BaseModel itemBeingDeleted, ProcessFeedback feedback)
        {
            // The cleanup below runs only if the base step succeeded, and it reads
            // ParentDataDictionary without a null check.
            bool ok = base.DeleteMyReferences(itemBeingDeleted, feedback);
            if (ok)
            {
                foreach (DDDatabaseModel db in this.ParentDataDictionary.Databases)
                {
                    foreach (string tableName in db.GetAllTableNames())
                    {
                        var tableModel = db.Tables(tableName, false);
                        // The list is materialised before the loop, so deleting permissions does
                        // not alter the sequence being enumerated.
                        var userPermissions = tableModel.Permissions.Where(p => p[PermissionElement.Role].Value == this[UserRoleElement.Name].Value).ToList();
                        bool hasSaved = false;
                        foreach (var permission in userPermissions)
                        {
                            // Once ok is false, the short-circuit stops any further check or
                            // delete calls, for this table and all later ones.
                            ok = ok && tableModel.CanDeleteChildItem(permission, feedback);
                            ok = ok && tableModel.DeleteChildItem(permission, feedback);
                            // hasSaved ends up true only if at least one permission was deleted
                            // and every step so far succeeded.
                            hasSaved = ok;
                        }

                        // A table is saved only when something was removed from it, and save
                        // errors are copied into the feedback.
                        if (ok && hasSaved)
                        {
                            var saveResult = tableModel.SaveToFile(false);
                            ok = ok && saveResult.SaveSuccessful;
                            if (!saveResult.SaveSuccessful)
                            {
                                saveResult.Errors.ToList().ForEach(e => feedback.AddException(e));
                            }
                        }
                    }
                    // Data queries are processed only if all the table work succeeded.
                    if(ok)
					{
                        // This flag spans all the data queries in the database, so their changes
                        // are saved together through one database save rather than one save per
                        // query.
                        bool hasSaved = false;
                        foreach(var dataQuery in db.DataQueries)
						{
                            foreach (var permission in dataQuery.Permissions.Where(p => p[PermissionElement.Role].Value == this[UserRoleElement.Name].Value).ToList())
                            {
                                ok = ok && dataQuery.CanDeleteChildItem(permission, feedback);
                                ok = ok && dataQuery.DeleteChildItem(permission, feedback);
                                hasSaved = ok;
                            }
                        }
                        if (ok && hasSaved)
                        {
                            var saveResult = db.SaveToFile(false);
                            ok = ok && saveResult.SaveSuccessful;
                            if (!saveResult.SaveSuccessful)
                            {
                                saveResult.Errors.ToList().ForEach(e => feedback.AddException(e));
                            }
                        }
                    }
                }
            }
            return ok;
        }
        /// <summary>
        /// Fixed prefix shared by every role's SQL Server name.
        /// </summary>
        public static string GetSqlServerRoleNamePrefix()
        {
            return "opera_se_role_";
        }
        /// <summary>
        /// For example, a role named "SalesManager" gives "opera_se_role_salesmanager".
        /// </summary>
        public string GetSqlServerRoleName()
        {
            return GetSqlServerRoleNamePrefix() + this[UserRoleElement.Name].Value.ToLower();
        }
    }
}
