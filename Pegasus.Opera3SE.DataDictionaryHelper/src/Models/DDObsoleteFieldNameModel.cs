/*
 * Records an obsolete name against a field, with a creation date, an exclude flag and comments.
 * The model is attached to the parent field's ObsoleteNames list, and saving is passed up to the
 * parent field. Validation adds one rule to the base checks: the obsolete name must pass the
 * parent table's verbose-name uniqueness check.
 */
using System.Collections.Generic;
using System.Linq;

namespace Pegasus.Opera3SE.DataDictionaryHelper.Models
{
    public class DDObsoleteFieldNameModel : BaseModel
    {
        /// <summary>
        /// The id is the obsolete name itself.
        /// </summary>
        public override string GetElementId()
        {
            return this[ObsoleteFieldElement.ObsoleteName].Value;
        }
        public DDObsoleteFieldNameModel()
            : base()
        {
            this.Initialise();
        }
        /// <summary>
        /// Sets ParentField but does not add this model to ObsoleteNames; SetParent does that.
        /// </summary>
        public DDObsoleteFieldNameModel(DDFieldModel parentField) : base()
        {
            this.Initialise();
            this.ParentField = parentField;
        }
        private void Initialise()
        {
            // The obsolete name can be edited only while the item is new.
            this.AddModelElement(ObsoleteFieldElement.ObsoleteName.ToString(), "Obsolete name").WithElementType(ElementValueType.Text).WithRequired().WithUserEditibility(UserEditableTypes.ReadOnlyUnlessNew).InSection(string.Empty, 1);
            // Read-only to users, and nothing in this class sets the value.
            this.AddModelElement(ObsoleteFieldElement.CreationDate.ToString(), "Creation date").WithElementType(ElementValueType.Text).WithUserEditibility(UserEditableTypes.AlwaysReadOnly).InSection(string.Empty, 2);
            // The flag is held as the text "Yes" or "No", defaulting to "No".
            this.AddModelElement(ObsoleteFieldElement.Exclude.ToString(), "Exclude").WithElementType(ElementValueType.Boolean).WithDefaultValue("No").WithRequired().InSection(string.Empty, 3);
            this.AddModelElement(ObsoleteFieldElement.Comments.ToString(), "Comments").WithElementType(ElementValueType.MultilineText).WithRequired(false).InSection(string.Empty, 4);
        }
        public DDElementModel this[ObsoleteFieldElement element]
        {
            get { return this[element.ToString()]; }
            set { this[element.ToString()] = value; }
        }
        protected override string ParentElementName
        {
            get { return "ObsoleteName"; }
        }
        public override bool IsExcluded()
        {
            // Only the exact text "Yes" counts as excluded.
            return this[ObsoleteFieldElement.Exclude].Value == "Yes";
        }
        /// <summary>
        /// The private setter means the parent changes only through the constructor or SetParent.
        /// </summary>
        public DDFieldModel ParentField { get; private set; }
        public override void SetParent(BaseModel parentModel, bool addToParentItemCollection = true)
        {
            // Throws InvalidCastException if the parent is not a DDFieldModel.
            this.ParentField = (DDFieldModel)parentModel;
            if (addToParentItemCollection == true)
            {
                this.ParentField.ObsoleteNames.Add(this);
            }
        }
        public override void RemoveFromParent()
        {
            if (this.ParentField != null && this.ParentField.ObsoleteNames.Contains(this))
            {
                this.ParentField.ObsoleteNames.Remove(this);
            }
        }
        /// <summary>
        /// Passes the save up to the parent field. A suspended save returns the base's suspended
        /// result, and a missing parent returns a failed result.
        /// </summary>
        internal override SaveToFileResult SaveModelChanges(bool forceSaveAll = false)
        {
            SaveToFileResult result = null;
            if (this.ParentField != null)
            {
                if (!this.IsSaveToFileSuspended)
                {
                    result = this.ParentField.SaveModelChanges(forceSaveAll);
                }
                else
                {
                    result = SaveToFileSuspendedResult();
                }
            }
            else
            {
                result = new SaveToFileResult();
                result.AddError("Cannot save file since the parent field is null");
            }
            return result;
        }
        public override bool IsModelValid(List<string> errorMessages, bool includeAttributeValidation = true)
        {
            bool isValid = base.IsModelValid(errorMessages, includeAttributeValidation);
            // Unlike the enumerated field model, this check runs even when base validation failed,
            // so errors from both can be reported together. It is skipped when there is no field
            // or the field has no table.
            if (this.ParentField?.ParentTable != null)
            {
                var compareResult = this.ParentField.ParentTable.ChildVerboseNameIsUnique(this[ObsoleteFieldElement.ObsoleteName].Value, this);
                if (!compareResult.IsValid)
                {
                    compareResult.Errors.ToList().ForEach(e => errorMessages.Add(this.IsModelValidMessage(this[ObsoleteFieldElement.ObsoleteName], e)));
                    isValid = false;
                }
            }
            return isValid;
        }
        public override bool IsAncestorOf(BaseModel model)
        {
            return (this.ParentField != null && (this.ParentField == model || this.ParentField.IsAncestorOf(model)));
        }
    }
}
