/*
 * Models a calculated field of a table: caption, type from a fixed list, exclude flag, comments
 * and verbose name, plus a list of DDCalculatedFieldItemModel children. It sits under a
 * DDTableModel through ParentTable, registers in that table's CalculatedFields list and forwards
 * saves to it. The base class reaches the children under the single key "Items" and creates new
 * ones through GetNewChildElementModel. Validation adds a check in which the parent table decides
 * whether the verbose name is unique among its children.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Pegasus.Opera3SE.DataDictionaryHelper.Constants;

namespace Pegasus.Opera3SE.DataDictionaryHelper.Models
{
    public class DDCalculatedFieldModel : BaseModel
    {
        #region Overrides
        /// <summary>
        /// The verbose name serves as this field's id.
        /// </summary>
        public override string GetElementId()
        {
            return this[CalculatedFieldElement.VerboseName].Value;
        }

        public DDCalculatedFieldModel() 
        { 
            Initialise(); 
        }
        public DDCalculatedFieldModel(DDTableModel parentTable)
        {
            Initialise();
            ParentTable = parentTable;
        }

        private void Initialise()
        {
            AddModelElement(CalculatedFieldElement.Caption.ToString(), "Caption")
                .WithElementType(ElementValueType.Text)
                .WithRequired(true);
            
            // The type is limited to the values from CalculatedFieldTypes.GetAllTypes(), and, like
            // Exclude, it is marked read-only when sealed.
            AddModelElement(CalculatedFieldElement.CalculatedFieldType.ToString(), "Type")
                .WithElementType(ElementValueType.Text)
                .WithShortlist(Pegasus.Opera3SE.DataDictionaryHelper.Constants.CalculatedFieldTypes.GetAllTypes())
                .WithRequired(true)
                .WithUserEditibility(UserEditableTypes.ReadOnlyWhenSealed);

            AddModelElement(CalculatedFieldElement.Exclude.ToString(), "Exclude in Opera 3 SE")
                .WithElementType(ElementValueType.Boolean)
                .WithDefaultValue("No")
                .WithUserEditibility(UserEditableTypes.ReadOnlyWhenSealed)
                .WithRequired(true);  
            AddModelElement(CalculatedFieldElement.Comments.ToString(), "Comments")
                .WithElementType(ElementValueType.MultilineText);
            AddModelElement(CalculatedFieldElement.VerboseName.ToString(), "Verbose name")
                .WithElementType(ElementValueType.Text)
                .WithTextPattern(ElementTextPattern.PropertyOrClassName)
                .WithRequired(true)
                .WithUserEditibility(UserEditableTypes.ReadOnlyUnlessNew);
        }



        #endregion

        #region Public Properties

        /// <summary>
        /// The base class sees only a copy of this list through GetAllChildCollections; new
        /// children reach it through GetNewChildElementModel or through an item's SetParent.
        /// </summary>
        public List<DDCalculatedFieldItemModel> Items { get; set; } = new List<DDCalculatedFieldItemModel>();

        #endregion

        #region Model Elements

        public DDElementModel this[CalculatedFieldElement element]
        {
            get { return this[element.ToString()]; }
            set { this[element.ToString()] = value; }
        }

        /// <summary>
        /// Only the exact text "Yes" counts as excluded; the default is "No".
        /// </summary>
        public override bool IsExcluded()
        {
            return this[CalculatedFieldElement.Exclude].Value == "Yes";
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

        #region Parent Property

        public DDTableModel ParentTable { get; set; }

        /// <summary>
        /// parentModel must be a DDTableModel or the cast throws; when addToParentItemCollection is
        /// true it must also be non-null, because this field is appended to its CalculatedFields.
        /// </summary>
        public override void SetParent(BaseModel parentModel, bool addToParentItemCollection = true)
        {
            ParentTable = (DDTableModel)parentModel;
            if (addToParentItemCollection)
                ParentTable.CalculatedFields.Add(this);
        }

        /// <summary>
        /// ParentTable is kept after removal, so a later save still goes to the old table.
        /// </summary>
        public override void RemoveFromParent()
        {
            if (ParentTable != null && ParentTable.CalculatedFields.Contains(this))
                ParentTable.CalculatedFields.Remove(this);
        }
        #endregion

        protected override string ParentElementName { get { return "Field"; } }

        #region Child Models
        /// <summary>
        /// ConvertAll builds a new list and ToList copies it again, so the base class gets a
        /// snapshot; changes to that list do not touch Items.
        /// </summary>
        protected override List<KeyValuePair<string, List<BaseModel>>> GetAllChildCollections()
        {
            return new List<KeyValuePair<string, List<BaseModel>>>
            {
                new KeyValuePair<string, List<BaseModel>>("Items", Items.ConvertAll(e => (BaseModel)e).ToList()),
            };
        }

        /// <summary>
        /// elementModelName is ignored. Every new child is an item, linked to this field through
        /// its constructor and appended to Items before it is returned.
        /// </summary>
        protected override BaseModel GetNewChildElementModel(string elementModelName)
        {
            DDCalculatedFieldItemModel calculatedFieldItemModel = new DDCalculatedFieldItemModel(this);
            Items.Add(calculatedFieldItemModel);
            return calculatedFieldItemModel;
        }
        #endregion

        #region Model Validation
        /// <summary>
        /// The table check runs even when base validation has already failed, so messages from both
        /// can appear together. Each error that ChildVerboseNameIsUnique returns becomes a separate
        /// message tied to the VerboseName element. With no parent table, only the base result
        /// counts.
        /// </summary>
        public override bool IsModelValid(List<string> errorMessages, bool includeAttributeValidation = true)
        {
            bool result = base.IsModelValid(errorMessages, includeAttributeValidation);

            if (ParentTable != null)
            {
                DataDictionaryHelperValidationResult res = ParentTable.ChildVerboseNameIsUnique(this[CalculatedFieldElement.VerboseName].Value, this);
                if (!res.IsValid)
                {
                    res.Errors.ToList().ForEach(e =>
                    {
                        errorMessages.Add(IsModelValidMessage(this[CalculatedFieldElement.VerboseName], e));
                    });
                    result = false;
                }
            }

            return result;
        }
        #endregion

        /// <summary>
        /// Returns true when model is the parent table or any ancestor that the table reports, so
        /// the check climbs the parent chain.
        /// </summary>
        public override bool IsAncestorOf(BaseModel model)
        {
            return ParentTable != null && (ParentTable == model || ParentTable.IsAncestorOf(model));
        }
    }
}
