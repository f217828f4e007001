/*
 * Names a field of a SQL definition and records whether that field is excluded from updates. The
 * field name comes from a field-list shortlist, and Exclude is a Yes/No value that defaults to
 * "No". Adding the model to a parent puts it in the parent's ExcludedUpdateFields list, and
 * removing it takes it out of that list.
 */
using System.Collections.Generic;

namespace Pegasus.Opera3SE.DataDictionaryHelper.Models
{
    public class DDSqlDefinitionExcludedUpdateFieldModel : BaseModel
    {
        public override string GetElementId()
        {
            return this[SqlDefinitionExcludedUpdateFieldElement.Name].Value;
        }

        public DDSqlDefinitionExcludedUpdateFieldModel()
        {
            Initialise();
        }

        /// <summary>
        /// Both arguments are optional; an empty name leaves the name element unset, and the parent
        /// is stored even when it is null.
        /// </summary>
        public DDSqlDefinitionExcludedUpdateFieldModel(DDSqlDefinitionModel parentSqlDefinition = null, string name = "")
            : this()
        {
            if (!string.IsNullOrEmpty(name))
            {
                this[SqlDefinitionExcludedUpdateFieldElement.Name].SetValue(name, false, false, false);
            }

            ParentSqlDefinition = parentSqlDefinition;
        }

        private void Initialise()
        {
            AddModelElement(SqlDefinitionExcludedUpdateFieldElement.Name.ToString(), "Field name")
                .WithElementType(ElementValueType.Text)
                .WithRequired(true)
                .WithDynamicShortlist(DynamicShortlistTypes.FieldList, false);

            AddModelElement(SqlDefinitionExcludedUpdateFieldElement.Exclude.ToString(), "Exclude")
                .WithElementType(ElementValueType.Boolean)
                .WithDefaultValue("No");
        }

        /// <summary>
        /// Gets or sets a child property model as a string
        /// </summary>
        /// <param name="element">Attribute</param>
        /// <returns>Element as a string</returns>
        public DDElementModel this[SqlDefinitionExcludedUpdateFieldElement element]
        {
            get { return this[element.ToString()]; }
            set { this[element.ToString()] = value; }
        }

        protected override string ParentElementName { get { return "Field"; } }

        /// <summary>
        /// Only the exact string "Yes" counts as excluded; any other value, including an empty one,
        /// counts as not excluded.
        /// </summary>
        public override bool IsExcluded()
        {
            return this[SqlDefinitionExcludedUpdateFieldElement.Exclude].Value == "Yes";
        }

        #region Parents

        /// <summary>
        /// Can only be changed by the constructor or SetParent.
        /// </summary>
        public DDSqlDefinitionModel ParentSqlDefinition { get; private set; }

        /// <summary>
        /// Throws if the parent is not a DDSqlDefinitionModel, because of the cast; the model is
        /// added to ExcludedUpdateFields unless the caller asks not to add it.
        /// </summary>
        public override void SetParent(BaseModel parentModel, bool addToParentItemCollection = true)
        {
            ParentSqlDefinition = (DDSqlDefinitionModel)parentModel;
            if (addToParentItemCollection)
            {
                ParentSqlDefinition.ExcludedUpdateFields.Add(this);
            }
        }

        /// <summary>
        /// Does nothing when there is no parent or the parent's list does not hold this instance.
        /// </summary>
        public override void RemoveFromParent()
        {
            if (ParentSqlDefinition != null && ParentSqlDefinition.ExcludedUpdateFields.Contains(this))
            {
                ParentSqlDefinition.ExcludedUpdateFields.Remove(this);
            }
        }

        #endregion

        public override bool IsAncestorOf(BaseModel model)
        {
            return ParentSqlDefinition != null && (ParentSqlDefinition == model || ParentSqlDefinition.IsAncestorOf(model));
        }
    }
}
