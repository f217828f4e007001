/*
 * Models one item of a calculated field: an item name chosen from the owning table's items, an
 * order number and an exclude flag. Each item hangs off a DDCalculatedFieldModel through
 * ParentField, and the table one level above that field supplies the item shortlist. The item
 * never writes a file itself: a save request goes to the parent field, and an item with no parent
 * gets an error result back.
 */
using Pegasus.Opera3SE.DataDictionaryHelper.Constants;
using System.Collections.Generic;

namespace Pegasus.Opera3SE.DataDictionaryHelper.Models
{
    public class DDCalculatedFieldItemModel : BaseModel
    {
        #region Overrides
        /// <summary>
        /// The value of the Item element serves as this item's id.
        /// </summary>
        public override string GetElementId()
        {
            return this[CalculatedFieldItemElement.ItemVerboseName].Value;
        }

        public DDCalculatedFieldItemModel() 
        { 
            Initialise(); 
        }

        public DDCalculatedFieldItemModel(DDCalculatedFieldModel parentField)
        {
            Initialise();
            ParentField = parentField;
        }

        private void Initialise()
        {
            // The item choices come from a dynamic shortlist that RefreshDynamicShortlistData
            // fills from the grandparent table.
            AddModelElement(CalculatedFieldItemElement.ItemVerboseName.ToString(), "Item")
                .WithElementType(ElementValueType.Text)
                .WithDynamicShortlist(DynamicShortlistTypes.AllTableItemsList, false)
                .WithRequired(true)
                .WithUserEditibility(UserEditableTypes.ReadOnlyUnlessNew);
            AddModelElement(CalculatedFieldItemElement.Order.ToString(), "Order")
                .WithElementType(ElementValueType.Integer);
            AddModelElement(CalculatedFieldItemElement.Exclude.ToString(), "Exclude")
                .WithElementType(ElementValueType.Boolean)
                .WithDefaultValue("No");
        }
        #endregion

        #region Model Elements

        public DDElementModel this[CalculatedFieldItemElement element]
        {
            get { return this[element.ToString()]; }
            set { this[element.ToString()] = value; }
        }


        /// <summary>
        /// Needs both ParentField and its ParentTable; if either is missing, the item shortlist is
        /// not refreshed, but the base refresh still runs.
        /// </summary>
        public override void RefreshDynamicShortlistData()
        {
            if (ParentField != null && ParentField.ParentTable != null)
                this[CalculatedFieldItemElement.ItemVerboseName].RefreshDynamicShortlistFromTable(ParentField.ParentTable);

            base.RefreshDynamicShortlistData();
        }

        /// <summary>
        /// Only the exact text "Yes" counts as excluded; the default "No" or any other value means
        /// the item is included.
        /// </summary>
        public override bool IsExcluded()
        {
            return this[CalculatedFieldItemElement.Exclude].Value == "Yes";
        }

        #endregion

        #region Save State


        /// <summary>
        /// When saving is suspended, the parent is not called and the suspended result is returned.
        /// With no parent, an error result is returned instead of an exception.
        /// </summary>
        internal override SaveToFileResult SaveModelChanges(bool forceSaveAll = false)
        {
            SaveToFileResult saveToFileResult = null;

            if (ParentField != null)
            {
                if (!IsSaveToFileSuspended)
                    saveToFileResult = ParentField.SaveModelChanges(forceSaveAll);
                else
                    saveToFileResult = SaveToFileSuspendedResult();
            }
            else
            {
                saveToFileResult = new SaveToFileResult();
                saveToFileResult.AddError("Cannot save file since the parent field is null");
            }

            return saveToFileResult;
        }

        #endregion

        #region Parent Property

        public DDCalculatedFieldModel ParentField { get; set; }

        /// <summary>
        /// parentModel must be a DDCalculatedFieldModel or the cast throws; when
        /// addToParentCollection is true it must also be non-null, because this item is appended to
        /// its Items.
        /// </summary>
        public override void SetParent(BaseModel parentModel, bool addToParentCollection = true)
        {
            ParentField = (DDCalculatedFieldModel)parentModel;
            if (addToParentCollection)
                ParentField.Items.Add(this);
        }

        /// <summary>
        /// ParentField is kept after removal, so SaveModelChanges still reaches the old parent
        /// field.
        /// </summary>
        public override void RemoveFromParent()
        {
            if (ParentField != null && ParentField.Items.Contains(this))
                ParentField.Items.Remove(this);
        }
        #endregion


        protected override string ParentElementName { get { return "Item"; } }    
        
        
        /// <summary>
        /// Returns true when model is this item's parent field or anything that field reports
        /// through its own IsAncestorOf, so the check climbs from field to table and upward.
        /// </summary>
        public override bool IsAncestorOf(BaseModel model)
        {
            return ParentField != null && (ParentField == model || ParentField.IsAncestorOf(model));
        }
    }
}
