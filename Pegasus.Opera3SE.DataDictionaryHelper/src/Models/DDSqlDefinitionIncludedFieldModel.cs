/*
 * Names a field included in a SQL definition, with an exclude flag, and links the model to the
 * parent definition's IncludedFields list. It overrides neither saving nor validation, so both
 * come from BaseModel.
 */
using System.Collections.Generic;

namespace Pegasus.Opera3SE.DataDictionaryHelper.Models
{
    public class DDSqlDefinitionIncludedFieldModel : BaseModel
    {
        public override string GetElementId()
        {
            return this[SqlDefinitionIncludedFieldElement.Name].Value;
        }
        public DDSqlDefinitionIncludedFieldModel()
            : base()
        {
            this.Initialise();
        }
        /// <summary>
        /// Both arguments are optional. A null or empty name leaves the Name element unset. The
        /// parent is recorded but not added to IncludedFields.
        /// </summary>
        public DDSqlDefinitionIncludedFieldModel(DDSqlDefinitionModel parentSqlDefinition = null, string name="") : base()
        {
            this.Initialise();
            if (!string.IsNullOrEmpty(name))
            {
                this[SqlDefinitionIncludedFieldElement.Name].SetValue(name);
            }
            this.ParentSqlDefinition = parentSqlDefinition;
        }
        private void Initialise()
        {
            // The field name is offered from a dynamic field-list shortlist. These elements are
            // not placed in any display section, unlike those of the sibling models.
            this.AddModelElement(SqlDefinitionIncludedFieldElement.Name.ToString(), "Field name").WithElementType(ElementValueType.Text).WithRequired().WithDynamicShortlist(DynamicShortlistTypes.FieldList);
            // Not required, and "No" unless set otherwise.
            this.AddModelElement(SqlDefinitionIncludedFieldElement.Exclude.ToString(), "Exclude").WithElementType(ElementValueType.Boolean).WithDefaultValue("No");
        }
        public DDElementModel this[SqlDefinitionIncludedFieldElement element]
        {
            get { return this[element.ToString()]; }
            set { this[element.ToString()] = value; }
        }
        protected override string ParentElementName
        {
            get { return "Field"; }
        }
        public override bool IsExcluded()
        {
            // Only the exact text "Yes" counts as excluded.
            return this[SqlDefinitionIncludedFieldElement.Exclude].Value == "Yes";
        }
        public DDSqlDefinitionModel ParentSqlDefinition { get; private set; }
        public override void SetParent(BaseModel parentModel, bool addToParentItemCollection = true)
        {
            // Throws InvalidCastException if the parent is not a DDSqlDefinitionModel.
            this.ParentSqlDefinition = (DDSqlDefinitionModel)parentModel;
            if (addToParentItemCollection == true)
            {
                this.ParentSqlDefinition.IncludedFields.Add(this);
            }
        }
        public override void RemoveFromParent()
        {
            if (this.ParentSqlDefinition != null && this.ParentSqlDefinition.IncludedFields.Contains(this))
            {
                this.ParentSqlDefinition.IncludedFields.Remove(this);
            }
        }
        /// <summary>
        /// Walks up through the parent SQL definition, so any of its ancestors also counts.
        /// </summary>
        public override bool IsAncestorOf(BaseModel model)
        {
            return (this.ParentSqlDefinition != null && (this.ParentSqlDefinition == model || this.ParentSqlDefinition.IsAncestorOf(model)));
        }
    }
}
