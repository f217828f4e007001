/*
 * Models a client-side index on a table: name, expression, filter, sort order, index order, index
 * type and an optional SQL Server expression, placed at positions 1 to 7 of an unnamed section.
 * The index lives in its parent DDTableModel's ClientIndexes list, which validation scans for
 * clashing names and for a second primary key. Saves go to the parent table. DeleteMyReferences
 * also removes entries in that table's SQL definitions that name this index.
 */
using Pegasus.Opera3SE.DataDictionaryHelper.Constants;
using Pegasus.Opera3SE.DataDictionaryHelper.CoreClasses;
using System.Collections.Generic;
using System.Linq;

namespace Pegasus.Opera3SE.DataDictionaryHelper.Models
{
    public class DDClientIndexModel : BaseModel
    {
        #region Overrides

        /// <summary>
        /// The index name serves as this index's id.
        /// </summary>
        public override string GetElementId()
        {
            return this[ClientIndexElement.IndexName].Value;
        }

        #endregion

        #region Constructors / Initialisation

        public DDClientIndexModel() 
        { 
            Initialise(); 
        }

        public DDClientIndexModel(DDTableModel parentTable)
        {
            Initialise();
            ParentTable = parentTable;
        }

        private void Initialise()
        {
            // The name allows at most 10 characters, must match the FoxPro identifier pattern, and
            // is marked read-only once the index is no longer new.
            AddModelElement(ClientIndexElement.IndexName.ToString(), "Name")
                .WithElementType(ElementValueType.Text)
                .WithMaximumLength(10)
                .WithRequired(true)
                .WithTextPattern(ElementTextPattern.FoxproIdentifier)
                .WithUserEditibility(UserEditableTypes.ReadOnlyUnlessNew)
                .InSection(string.Empty, 1);

            AddModelElement(ClientIndexElement.Expression.ToString(), "Expression")
                .WithElementType(ElementValueType.Text)
                .WithMaximumLength(254)
                .WithRequired(true)
                .WithUserEditibility(UserEditableTypes.ReadOnlyWhenSealed)
                .InSection(string.Empty, 2);

            AddModelElement(ClientIndexElement.Filter.ToString(), "Filter")
                .WithElementType(ElementValueType.Text)
                .WithMaximumLength(254)
                .WithUserEditibility(UserEditableTypes.ReadOnlyWhenSealed)
                .InSection(string.Empty, 3);

            AddModelElement(ClientIndexElement.SortOrder.ToString(), "Sort order")
                .WithElementType(ElementValueType.Text)
                .WithDefaultValue("Ascending")
                .WithRequired(true)
                .WithShortlist(Pegasus.Opera3SE.DataDictionaryHelper.Constants.SortOrders.GetAllTypes())
                .WithUserEditibility(UserEditableTypes.ReadOnlyWhenSealed)
                .InSection(string.Empty, 4);

            // The index order is required and must lie between 0 and 9999.
            AddModelElement(ClientIndexElement.IndexOrder.ToString(), "Index order")
                .WithElementType(ElementValueType.Integer)
                .WithMinimumValue(0)
                .WithMaximumValue(9999)
                .WithRequired(true)
                .WithUserEditibility(UserEditableTypes.ReadOnlyWhenSealed)
                .InSection(string.Empty, 5);
            AddModelElement(ClientIndexElement.IndexType.ToString(), "Index type")
               .WithElementType(ElementValueType.Text)
               .WithDefaultValue("Regular")
               .WithRequired(true)
               .WithShortlist(Pegasus.Opera3SE.DataDictionaryHelper.Constants.ClientIndexTypes.GetAllTypes())
               .WithUserEditibility(UserEditableTypes.ReadOnlyWhenSealed)
               .InSection(string.Empty, 6);
            // The SQL Server expression is optional and hidden from third-party developers.
            AddModelElement(ClientIndexElement.SqlServerExpression.ToString(), "Sql Server expression")
               .WithElementType(ElementValueType.Text)
               .WithUserEditibility(UserEditableTypes.ReadOnlyWhenSealed)
               .InSection(string.Empty, 7)
               .WithVisibility(VisibilityTypes.HiddenFromThirdPartyDevelopers);
        }

        #endregion

        #region Model Elements

        public DDElementModel this[ClientIndexElement element]
        {
            get { return this[element.ToString()]; }
            set { this[element.ToString()] = value; }
        }

        #endregion

        #region Abstract Class Implementations

        protected override string ParentElementName { get { return "Index"; } }


        #endregion

        #region Parent Property

        /// <summary>
        /// Set only through the constructor or SetParent.
        /// </summary>
        public DDTableModel ParentTable { get; private set; }
        /// <summary>
        /// parentModel must be a DDTableModel or the cast throws; when addToParentItemCollection is
        /// true it must also be non-null, because this index is appended to its ClientIndexes.
        /// </summary>
        public override void SetParent(BaseModel parentModel, bool addToParentItemCollection = true)
        {
            ParentTable = (DDTableModel)parentModel;
            if (addToParentItemCollection)
                ParentTable.ClientIndexes.Add(this);
        }

        public override void RemoveFromParent()
        {
            if (ParentTable != null && ParentTable.ClientIndexes.Contains(this))
                ParentTable.ClientIndexes.Remove(this);
        }
        #endregion

        #region Save State
        /// <summary>
        /// When saving is suspended, the table is not called and the suspended result is returned.
        /// With no parent table, an error result is returned instead of an exception.
        /// </summary>
        internal override SaveToFileResult SaveModelChanges(bool forceSaveAll = false)
        {
            SaveToFileResult saveToFileResult = null;

            if (ParentTable != null)
            {
                if (!IsSaveToFileSuspended)
                    saveToFileResult = ParentTable.SaveModelChanges(forceSaveAll);
                else
                    saveToFileResult = SaveToFileSuspendedResult();
            }
            else
            {
                saveToFileResult = new SaveToFileResult();
                saveToFileResult.AddError("Cannot save file since the parent table is null");
            }

            return saveToFileResult;
        }
        #endregion

        /// <summary>
        /// Both table checks run only when base validation passed, and both can fail together,
        /// adding two messages. Names are lowercased on both sides, so "CustIdx" and "custidx"
        /// clash. The primary key check compares against the exact text "Primary key". Example: if
        /// one index is already typed "Primary key", giving a second index that type adds one
        /// message and returns false.
        /// </summary>
        public override bool IsModelValid(List<string> errorMessages, bool includeAttributeValidation = true)
        {
            bool result = base.IsModelValid(errorMessages, includeAttributeValidation);

            if (result && ParentTable != null)
            {
                //Make sure the name is not in use by another client index
                if (ParentTable.ClientIndexes.Any(i => i[ClientIndexElement.IndexName].Value.ToLower() == this[ClientIndexElement.IndexName].Value.ToLower() && i != this))
                {
                    errorMessages.Add(IsModelValidMessage(this[ClientIndexElement.IndexName], $"Table already contains a client index with the {this[ClientIndexElement.IndexName].Label.ToLower()} of '{this[ClientIndexElement.IndexName].Value}'. The {this[ClientIndexElement.IndexName].Label.ToLower()} should be unique for this table."));
                    result = false;
                }

                //If we are a primary key then make sure we are the only primary key on the table
                if (this[ClientIndexElement.IndexType].Value == "Primary key" && ParentTable.ClientIndexes.Any(i => i != this && i[ClientIndexElement.IndexType].Value == "Primary key"))
                {
                    errorMessages.Add(IsModelValidMessage(this[ClientIndexElement.IndexType], $"There is already a primary key for this table. Only one primary key can exist for a table."));
                    result = false;
                }
            }

            return result;
        }

        /// <summary>
        /// Returns true when model is the parent table or any ancestor that the table reports.
        /// </summary>
        public override bool IsAncestorOf(BaseModel model)
        {
            return ParentTable != null && (ParentTable == model || ParentTable.IsAncestorOf(model));
        }

        /// <summary>
        /// Runs only after the base succeeds and relies on ParentTable being set. It searches every
        /// SQL definition of the table for included indexes whose Name exactly equals this index's
        /// name, which is case-sensitive, unlike validation. Entries that have itemBeingDeleted
        /// among their ancestors are left alone. ToList gathers the matches first, so
        /// RemoveFromParent can change the lists without disturbing the enumeration.
        /// </summary>
        internal override bool DeleteMyReferences(BaseModel itemBeingDeleted, ProcessFeedback feedback)
        {
            bool result = base.DeleteMyReferences(itemBeingDeleted, feedback);

            if (result)
            {
                ParentTable.SqlDefinitions.SelectMany(s => s.IncludedIndexes).Where(i => i[SqlDefinitionIndexElement.Name].Value == this[ClientIndexElement.IndexName].Value && !i.IsAncestorOf(itemBeingDeleted)).ToList().ForEach(i => { i.RemoveFromParent(); });
            }

            return result;
        }
    }
}
