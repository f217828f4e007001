/*
 * Describes one field within a server index, holding its field name, sort order and position in
 * the index. It has no file of its own: saving goes through the parent index. New fields default
 * to ascending order and to the position after the highest one already in the index. Validation
 * rejects a field name that appears twice in the same index.
 */
using System.Linq;
using Pegasus.Opera3SE.DataDictionaryHelper.Constants;
using Pegasus.Opera3SE.DataDictionaryHelper.ExtensionMethods;

namespace Pegasus.Opera3SE.DataDictionaryHelper.Models
{
    public class DDServerIndexFieldModel : BaseModel
    {
        public override string GetElementId()
        {
            return this[IndexFieldElement.FieldName].Value;
        }

        public DDServerIndexFieldModel()
        {
            Initialise();
        }

        /// <summary>
        /// A non-empty field name is stored straight away, and the parent index is set only when
        /// one is given.
        /// </summary>
        public DDServerIndexFieldModel(DDServerIndexModel parentIndex, string fieldName = null)
            : this()
        {
            if (!string.IsNullOrEmpty(fieldName))
            {
                this[IndexFieldElement.FieldName].SetValue(fieldName, false, false, false);
            }

            if (parentIndex != null)
            {
                ParentIndex = parentIndex;
            }
        }

        /// <summary>
        /// The field name can only be chosen while the field is new, and its shortlist lists the
        /// parent table's fields; sort order and index order become read-only when sealed.
        /// </summary>
        private void Initialise()
        {
            AddModelElement(IndexFieldElement.FieldName.ToString(), "Field")
                .WithElementType(ElementValueType.Text)
                .WithRequired(true)
                .WithUserEditibility(UserEditableTypes.ReadOnlyUnlessNew)
                .WithDynamicShortlist(DynamicShortlistTypes.FieldList, false);

            AddModelElement(IndexFieldElement.SortOrder.ToString(), "Sort order")
                .WithElementType(ElementValueType.Text)
                .WithShortlist(SortOrders.GetAllTypes())
                .WithRequired(true)
                .WithUserEditibility(UserEditableTypes.ReadOnlyWhenSealed);

            AddModelElement(IndexFieldElement.IndexOrder.ToString(), "Index order")
                .WithElementType(ElementValueType.Integer)
                .WithRequired(true)
                .WithUserEditibility(UserEditableTypes.ReadOnlyWhenSealed);
        }

        /// <summary>
        /// The index order is one more than the highest order among the parent's fields; orders 1,
        /// 2 and 3 give 4, and an index with no fields gives 1. With no parent index, only the sort
        /// order is set.
        /// </summary>
        public override void SetDefaultModelValues()
        {
            if (ParentIndex != null)
            {
                int indexOrder = 0;
                if (ParentIndex.Fields.Count > 0)
                {
                    indexOrder = ParentIndex.Fields.Max(f => f[IndexFieldElement.IndexOrder].Value.ToInt());
                }
                this[IndexFieldElement.IndexOrder].SetValue(indexOrder + 1);
            }

            this[IndexFieldElement.SortOrder].SetValue("Ascending", false, false, false);
        }

        /// <summary>
        /// Gets or sets a child property model as a string
        /// </summary>
        /// <param name="element">Attribute</param>
        /// <returns>Element as a string</returns>
        public DDElementModel this[IndexFieldElement element]
        {
            get { return this[element.ToString()]; }
            set { this[element.ToString()] = value; }
        }

        protected override string ParentElementName { get { return "Field"; } }

        /// <summary>
        /// The field-name shortlist is refreshed only when both the parent index and its table are
        /// known.
        /// </summary>
        public override void RefreshDynamicShortlistData()
        {
            if (ParentIndex?.ParentTable != null)
            {
                this[IndexFieldElement.FieldName].RefreshDynamicShortlistFromTable(ParentIndex.ParentTable);
            }

            base.RefreshDynamicShortlistData();
        }

        /// <summary>
        /// O3 index SEED record id
        /// </summary>
        public int O3IndexFieldId { get; set; }

        #region Parents

        public DDServerIndexModel ParentIndex { get; set; }

        /// <summary>
        /// The parent must be a DDServerIndexModel, or the cast throws; the field is added to the
        /// parent's Fields unless the caller asks not to add it.
        /// </summary>
        public override void SetParent(BaseModel parentModel, bool addToParentItemCollection = true)
        {
            ParentIndex = (DDServerIndexModel)parentModel;
            if (addToParentItemCollection)
            {
                ParentIndex.Fields.Add(this);
            }
        }

        public override void RemoveFromParent()
        {
            if (ParentIndex != null && ParentIndex.Fields.Contains(this))
            {
                ParentIndex.Fields.Remove(this);
            }
        }

        #endregion

        /// <summary>
        /// Saving is delegated to the parent index, which writes the file; with no parent an error
        /// result is returned and nothing is saved.
        /// </summary>
        internal override SaveToFileResult SaveModelChanges(bool forceSaveAll = false)
        {
            SaveToFileResult saveToFileResult = null;
            if (ParentIndex != null)
            {
                if (!IsSaveToFileSuspended)
                {
                    saveToFileResult = ParentIndex.SaveModelChanges(forceSaveAll);
                }
                else
                {
                    saveToFileResult = SaveToFileSuspendedResult();
                }
            }
            else
            {
                saveToFileResult = new SaveToFileResult();
                saveToFileResult.AddError("Cannot save file since the parent index or table is null");
            }

            return saveToFileResult;
        }

        public override bool IsModelValid(System.Collections.Generic.List<string> errorMessages, bool includeAttributeValidation = true)
        {
            var returnValue = base.IsModelValid(errorMessages, includeAttributeValidation);

            // Field name must only exist once in the current index
            if (returnValue)
            {
                if (ParentIndex != null)
                {
                    // The comparison is exact and case-sensitive, and it excludes this instance so
                    // that a field is not counted as its own duplicate.
                    if (ParentIndex.Fields.Any(f => f[IndexFieldElement.FieldName].Value == this[IndexFieldElement.FieldName].Value && f != this))
                    {
                        errorMessages.Add(IsModelValidMessage(this[IndexFieldElement.FieldName], "This field has already been used in this index"));
                        returnValue = false;
                    }
                }
            }

            return returnValue;
        }

        /// <summary>
        /// True for the parent index and for any model above it, found recursively.
        /// </summary>
        public override bool IsAncestorOf(BaseModel model)
        {
            return ParentIndex != null && (ParentIndex == model || ParentIndex.IsAncestorOf(model));
        }
    }
}
