/*
 * Describes one SQL definition of a table: its id, refresh settings, a set of where-clause
 * expressions with comments, and three child lists of included fields, excluded update fields and
 * included indexes. The elements are grouped into four display sections, and each element's number
 * sets its position within its section. Child lists are exposed and created through the same name
 * constants, so loading and walking the children agree on which list a name refers to. Saving is
 * delegated to the parent table, and validation ties the SQL id to the table name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Pegasus.Opera3SE.DataDictionaryHelper.Constants;

namespace Pegasus.Opera3SE.DataDictionaryHelper.Models
{
    public class DDSqlDefinitionModel : BaseModel
    {
        /// <summary>
        /// The order of GetAllSections is the order in which the sections are registered.
        /// </summary>
        private static class ModelDisplaySections
        {
            public const string General = "General";
            public const string FieldsAndIndexes = "Fields & indexes";
            public const string WhereClauses = "Where clauses";
            public const string Advanced = "Advanced";

            /// <summary>
            /// Gets the constants for the display section names
            /// </summary>
            /// <returns>The array of constants</returns>
            public static string[] GetAllSections()
            {
                return new string[]
                {
                    General,
                    FieldsAndIndexes,
                    WhereClauses,
                    Advanced,
                };
            }
        }

        /// <summary>
        /// These keys must match between GetAllChildCollections and GetNewChildElementModel, or
        /// loaded children would land in the wrong list.
        /// </summary>
        private static class ChildModelNames
        {
            public const string IncludedFields = "IncludedFields";
            public const string ExcludedUpdateFields = "ExcludedUpdateFields";
            public const string IncludedIndexes = "IncludedIndexes";
        }

        public override string GetElementId()
        {
            return this[SqlDefinitionElement.SqlId].Value;
        }

        public List<DDSqlDefinitionIncludedFieldModel> IncludedFields { get; set; } = new List<DDSqlDefinitionIncludedFieldModel>();

        public List<DDSqlDefinitionExcludedUpdateFieldModel> ExcludedUpdateFields { get; set; } = new List<DDSqlDefinitionExcludedUpdateFieldModel>();

        public List<DDSqlDefinitionIndexModel> IncludedIndexes { get; set; } = new List<DDSqlDefinitionIndexModel>();

        public DDSqlDefinitionModel()
        {
            Initialise();
        }

        /// <summary>
        /// Sets the parent without adding this model to the table's SqlDefinitions; SetParent does
        /// that.
        /// </summary>
        public DDSqlDefinitionModel(DDTableModel parentTable)
            : this()
        {
            ParentTable = parentTable;
        }

        /// <summary>
        /// The sections must be registered before any element refers to one of them with InSection.
        /// </summary>
        private void Initialise()
        {
            RegisterDisplaySections(ModelDisplaySections.GetAllSections());

            // The SQL id is limited to 30 characters and can only be edited while the definition
            // is new.
            AddModelElement(SqlDefinitionElement.SqlId.ToString(), "SQL id")
                .WithElementType(ElementValueType.Text)
                .WithMaximumLength(30)
                .WithRequired(true)
                .WithUserEditibility(UserEditableTypes.ReadOnlyUnlessNew)
                .InSection(ModelDisplaySections.General, 1);

            AddModelElement(SqlDefinitionElement.RefreshType.ToString(), "Refresh type")
                .WithElementType(ElementValueType.Text)
                .WithDefaultValue("Refresh existing & add new")
                .WithRequired(true)
                .WithShortlist(SqlDefinitionRefreshTypes.GetAllTypes())
                .WithUserEditibility(UserEditableTypes.ReadOnlyWhenSealed)
                .InSection(ModelDisplaySections.General, 2);

            AddModelElement(SqlDefinitionElement.FetchDataOnOpen.ToString(), "Fetch data on open")
                .WithElementType(ElementValueType.Boolean)
                .WithDefaultValue("No")
                .WithRequired(true)
                .WithUserEditibility(UserEditableTypes.ReadOnlyWhenSealed)
                .InSection(ModelDisplaySections.General, 3);

            AddModelElement(SqlDefinitionElement.Comments.ToString(), "Comments")
                .WithElementType(ElementValueType.MultilineText)
                .WithMaximumLength(100)
                .WithUserEditibility(UserEditableTypes.ReadOnlyWhenSealed)
                .InSection(ModelDisplaySections.General, 4);

            // The three "include all" or "use" flags are always hidden, although they are still
            // part of the model and can be saved.
            AddModelElement(SqlDefinitionElement.IncludedAllFields.ToString(), "Include all fields")
                .WithElementType(ElementValueType.Boolean)
                .WithDefaultValue("Yes")
                .WithRequired(true)
                .WithVisibility(VisibilityTypes.AlwaysHidden)
                .WithUserEditibility(UserEditableTypes.ReadOnlyWhenSealed)
                .InSection(ModelDisplaySections.FieldsAndIndexes, 1);

            AddModelElement(SqlDefinitionElement.IncludeAllIndexes.ToString(), "Include all indexes")
                .WithElementType(ElementValueType.Boolean)
                .WithDefaultValue("No")
                .WithRequired(true)
                .WithVisibility(VisibilityTypes.AlwaysHidden)
                .WithUserEditibility(UserEditableTypes.ReadOnlyWhenSealed)
                .InSection(ModelDisplaySections.FieldsAndIndexes, 2);

            AddModelElement(SqlDefinitionElement.UseExcludedUpdateFieldList.ToString(), "Use excluded update fields")
                .WithElementType(ElementValueType.Boolean)
                .WithDefaultValue("No")
                .WithRequired(true)
                .InSection(ModelDisplaySections.FieldsAndIndexes, 3)
                .WithUserEditibility(UserEditableTypes.ReadOnlyWhenSealed)
                .WithVisibility(VisibilityTypes.AlwaysHidden);

            // Each expression allows up to 200 characters and its comment up to 100; expressions
            // and their comments alternate, with positions 1 to 12 in the where-clause section.
            AddModelElement(SqlDefinitionElement.ReadwhereClause.ToString(), "Where clause expression")
                .WithElementType(ElementValueType.MultilineText)
                .WithMaximumLength(200)
                .WithUserEditibility(UserEditableTypes.ReadOnlyWhenSealed)
                .InSection(ModelDisplaySections.WhereClauses, 1);

            AddModelElement(SqlDefinitionElement.ReadWhereClauseComments.ToString(), "Comments")
                .WithElementType(ElementValueType.Text)
                .WithMaximumLength(100)
                .WithUserEditibility(UserEditableTypes.ReadOnlyWhenSealed)
                .InSection(ModelDisplaySections.WhereClauses, 2);

            AddModelElement(SqlDefinitionElement.NextWhereClause.ToString(), "Next expression")
                .WithElementType(ElementValueType.MultilineText)
                .WithMaximumLength(200)
                .WithUserEditibility(UserEditableTypes.ReadOnlyWhenSealed)
                .InSection(ModelDisplaySections.WhereClauses, 3);

            AddModelElement(SqlDefinitionElement.NextWhereClauseComments.ToString(), "Comments")
                .WithElementType(ElementValueType.Text)
                .WithMaximumLength(100)
                .WithUserEditibility(UserEditableTypes.ReadOnlyWhenSealed)
                .InSection(ModelDisplaySections.WhereClauses, 4);

            AddModelElement(SqlDefinitionElement.PreviousWhereClause.ToString(), "Previous expression")
                .WithElementType(ElementValueType.MultilineText)
                .WithMaximumLength(200)
                .WithUserEditibility(UserEditableTypes.ReadOnlyWhenSealed)
                .InSection(ModelDisplaySections.WhereClauses, 5);

            AddModelElement(SqlDefinitionElement.PreviousWhereClauseComments.ToString(), "Comments")
                .WithElementType(ElementValueType.Text)
                .WithMaximumLength(100)
                .WithUserEditibility(UserEditableTypes.ReadOnlyWhenSealed)
                .InSection(ModelDisplaySections.WhereClauses, 6);

            AddModelElement(SqlDefinitionElement.UpdateWhereClause.ToString(), "Update clause expression")
                .WithElementType(ElementValueType.MultilineText)
                .WithMaximumLength(200)
                .WithUserEditibility(UserEditableTypes.ReadOnlyWhenSealed)
                .InSection(ModelDisplaySections.WhereClauses, 7);

            AddModelElement(SqlDefinitionElement.UpdateWhereClauseComments.ToString(), "Comments")
                .WithElementType(ElementValueType.Text)
                .WithMaximumLength(100)
                .WithUserEditibility(UserEditableTypes.ReadOnlyWhenSealed)
                .InSection(ModelDisplaySections.WhereClauses, 8);

            AddModelElement(SqlDefinitionElement.UniqueWhereClause.ToString(), "Unique clause expression")
                .WithElementType(ElementValueType.MultilineText)
                .WithMaximumLength(200)
                .WithUserEditibility(UserEditableTypes.ReadOnlyWhenSealed)
                .InSection(ModelDisplaySections.WhereClauses, 9);

            AddModelElement(SqlDefinitionElement.UniqueWhereClauseComments.ToString(), "Comments")
                .WithElementType(ElementValueType.Text)
                .WithMaximumLength(100)
                .WithUserEditibility(UserEditableTypes.ReadOnlyWhenSealed)
                .InSection(ModelDisplaySections.WhereClauses, 10);

            AddModelElement(SqlDefinitionElement.NavigateWhereClause.ToString(), "Additional where expression")
                .WithElementType(ElementValueType.MultilineText)
                .WithMaximumLength(200)
                .WithUserEditibility(UserEditableTypes.ReadOnlyWhenSealed)
                .InSection(ModelDisplaySections.WhereClauses, 11);

            AddModelElement(SqlDefinitionElement.NavigateWhereClauseComments.ToString(), "Comments")
                .WithElementType(ElementValueType.Text)
                .WithMaximumLength(100)
                .WithUserEditibility(UserEditableTypes.ReadOnlyWhenSealed)
                .InSection(ModelDisplaySections.WhereClauses, 12);

            AddModelElement(SqlDefinitionElement.SendFullFieldLength.ToString(), "Send FULL field length...")
                .WithElementType(ElementValueType.Boolean)
                .WithDefaultValue("No")
                .WithRequired(true)
                .WithUserEditibility(UserEditableTypes.ReadOnlyWhenSealed)
                .InSection(ModelDisplaySections.Advanced, 1)
                .WithLabelTooltip("Send FULL field length character values on Update and Insert SQLS");
        }

        /// <summary>
        /// Gets or sets a child property model as a string
        /// </summary>
        /// <param name="element">Attribute</param>
        /// <returns>Element as a string</returns>
        public DDElementModel this[SqlDefinitionElement element]
        {
            get { return this[element.ToString()]; }
            set { this[element.ToString()] = value; }
        }

        protected override string ParentElementName { get { return "SqlDefinition"; } }

        #region Parents

        public DDTableModel ParentTable { get; private set; }

        /// <summary>
        /// The parent must be a DDTableModel, or the cast throws; the model is added to the table's
        /// SqlDefinitions unless the caller asks not to add it.
        /// </summary>
        public override void SetParent(BaseModel parentModel, bool addToParentItemCollection = true)
        {
            ParentTable = (DDTableModel)parentModel;
            if (addToParentItemCollection)
            {
                ParentTable.SqlDefinitions.Add(this);
            }
        }

        public override void RemoveFromParent()
        {
            if (ParentTable != null && ParentTable.SqlDefinitions.Contains(this))
            {
                ParentTable.SqlDefinitions.Remove(this);
            }
        }

        #endregion

        /// <summary>
        /// Returns copies of the three child lists as BaseModel lists, keyed by the ChildModelNames
        /// constants.
        /// </summary>
        protected override List<KeyValuePair<string, List<BaseModel>>> GetAllChildCollections()
        {
            return new List<KeyValuePair<string, List<BaseModel>>>
            {
                new KeyValuePair<string, List<BaseModel>>(ChildModelNames.IncludedFields, IncludedFields.ConvertAll<BaseModel>(e => e).ToList()),
                new KeyValuePair<string, List<BaseModel>>(ChildModelNames.ExcludedUpdateFields, ExcludedUpdateFields.ConvertAll<BaseModel>(e => e).ToList()),
                new KeyValuePair<string, List<BaseModel>>(ChildModelNames.IncludedIndexes, IncludedIndexes.ConvertAll<BaseModel>(e => e).ToList()),
            };
        }

        /// <summary>
        /// Any name other than the excluded-update-field and index keys creates an included field,
        /// so IncludedFields is the fallback; each new child gets this model as its parent and is
        /// added to its list before it is returned.
        /// </summary>
        protected override BaseModel GetNewChildElementModel(string elementModelName)
        {
            switch (elementModelName)
            {
                case ChildModelNames.ExcludedUpdateFields:
                    var excludedUpdateField = new DDSqlDefinitionExcludedUpdateFieldModel(this, "");
                    ExcludedUpdateFields.Add(excludedUpdateField);
                    return excludedUpdateField;
                case ChildModelNames.IncludedIndexes:
                    var includedIndex = new DDSqlDefinitionIndexModel(this, "");
                    IncludedIndexes.Add(includedIndex);
                    return includedIndex;
                default:
                    var includedField = new DDSqlDefinitionIncludedFieldModel(this, "");
                    IncludedFields.Add(includedField);
                    return includedField;
            }
        }

        /// <summary>
        /// Saving goes through the parent table, which writes the file; with no parent table an
        /// error result is returned.
        /// </summary>
        internal override SaveToFileResult SaveModelChanges(bool forceSaveAll = false)
        {
            SaveToFileResult saveToFileResult = null;
            if (ParentTable != null)
            {
                if (!IsSaveToFileSuspended)
                {
                    saveToFileResult = ParentTable.SaveModelChanges(forceSaveAll);
                }
                else
                {
                    saveToFileResult = SaveToFileSuspendedResult();
                }
            }
            else
            {
                saveToFileResult = new SaveToFileResult();
                saveToFileResult.AddError("Cannot save file since the parent table is null");
            }

            return saveToFileResult;
        }

        /// <summary>
        /// The checks run in order and each runs only when the earlier ones passed, so at most one
        /// of these two messages is added.
        /// </summary>
        public override bool IsModelValid(List<string> errorMessages, bool includeAttributeValidation = true)
        {
            var returnValue = base.IsModelValid(errorMessages, includeAttributeValidation);

            // SqlId must be the same as the table name, or must start with the table name_
            if (returnValue)
            {
                // Compared without regard to case; for a table ABC, "abc" and "ABC_2" pass, while
                // "ABCD" fails because the table name is not followed by "_".
                if (this[SqlDefinitionElement.SqlId].Value.ToUpper() != ParentTable[TableElement.TableName].Value.ToUpper() && !this[SqlDefinitionElement.SqlId].Value.ToUpper().StartsWith(ParentTable[TableElement.TableName].Value.ToUpper()+"_"))
                {
                    errorMessages.Add(IsModelValidMessage(this[SqlDefinitionElement.SqlId], "Value must be '" + ParentTable[TableElement.TableName].Value + "' or start with '" + ParentTable[TableElement.TableName].Value + "_'"));
                    returnValue = false;
                }
            }
            // SqlId must be unique
            if (returnValue)
            {
                // Also compared without regard to case and excluding this instance, so "ABC_1" and
                // "abc_1" in one table clash.
                if (ParentTable.SqlDefinitions.Any(sd => sd != this && sd[SqlDefinitionElement.SqlId].Value.ToUpper() == this[SqlDefinitionElement.SqlId].Value.ToUpper()))
                {
                    errorMessages.Add(IsModelValidMessage(this[SqlDefinitionElement.SqlId], "A SQL definition already exists with this SQL id"));
                    returnValue = false;
                }
            }

            return returnValue;
        }

        public override bool IsAncestorOf(BaseModel model)
        {
            return ParentTable != null && (ParentTable == model || ParentTable.IsAncestorOf(model));
        }

        /// <summary>
        /// Makes the SQL id equal to the table name, which always passes the naming check, and
        /// switches on including all fields.
        /// </summary>
        public void SetDefaultValues(DDTableModel parentTable)
        {
            this[SqlDefinitionElement.SqlId].SetValue(parentTable[TableElement.TableName].Value, false, false, false);
            this[SqlDefinitionElement.IncludedAllFields].SetValue("Yes", false, false, false);
        }
    }
}
