/*
 * Names an index of a SQL definition and records whether that index is excluded. The name uses the
 * same field-list dynamic shortlist as the field models, and Exclude is a Yes/No value that
 * defaults to "No". Adding the model to a parent puts it in the parent's IncludedIndexes list, and
 * removing it takes it out.
 */
using System.Collections.Generic;

namespace Pegasus.Opera3SE.DataDictionaryHelper.Models
{
    public class DDSqlDefinitionIndexModel : BaseModel
    {
        public override string GetElementId()
        {
            return this[SqlDefinitionIndexElement.Name].Value;
        }

        public DDSqlDefinitionIndexModel()
        {
            Initialise();
        }

        /// <summary>
        /// An empty name leaves the name element unset, and the parent is stored even when it is
        /// null.
        /// </summary>
        public DDSqlDefinitionIndexModel(DDSqlDefinitionModel parentSqlDefinition = null, string name = "")
            : this()
        {
            if (!string.IsNullOrEmpty(name))
            {
                this[SqlDefinitionIndexElement.Name].SetValue(name, false, false, false);
            }

            ParentSqlDefinition = parentSqlDefinition;
        }

        private void Initialise()
        {
            AddModelElement(SqlDefinitionIndexElement.Name.ToString(), "Index name")
                .WithElementType(ElementValueType.Text)
                .WithRequired(true)
                .WithDynamicShortlist(DynamicShortlistTypes.FieldList, false);

            AddModelElement(SqlDefinitionIndexElement.Exclude.ToString(), "Exclude")
                .WithElementType(ElementValueType.Boolean)
                .WithDefaultValue("No");
        }

        /// <summary>
        /// Gets or sets a child property model as a string
        /// </summary>
        /// <param name="element">Attribute</param>
        /// <returns>Element as a string</returns>
        public DDElementModel this[SqlDefinitionIndexElement element]
        {
            get { return this[element.ToString()]; }
            set { this[element.ToString()] = value; }
        }

        protected override string ParentElementName { get { return "Index"; } }

        /// <summary>
        /// True only when Exclude holds exactly "Yes".
        /// </summary>
        public override bool IsExcluded()
        {
            return this[SqlDefinitionIndexElement.Exclude].Value == "Yes";
        }

        #region Parents

        public DDSqlDefinitionModel ParentSqlDefinition { get; private set; }

        /// <summary>
        /// The cast throws for any other parent type; the model is added to IncludedIndexes unless
        /// the caller asks not to add it.
        /// </summary>
        public override void SetParent(BaseModel parentModel, bool addToParentItemCollection = true)
        {
            ParentSqlDefinition = (DDSqlDefinitionModel)parentModel;
            if (addToParentItemCollection)
            {
                ParentSqlDefinition.IncludedIndexes.Add(this);
            }
        }

        /// <summary>
        /// Removal is skipped when there is no parent or the list does not hold this instance.
        /// </summary>
        public override void RemoveFromParent()
        {
            if (ParentSqlDefinition != null && ParentSqlDefinition.IncludedIndexes.Contains(this))
            {
                ParentSqlDefinition.IncludedIndexes.Remove(this);
            }
        }

        #endregion

        public override bool IsAncestorOf(BaseModel model)
        {
            return ParentSqlDefinition != null && (ParentSqlDefinition == model || ParentSqlDefinition.IsAncestorOf(model));
        }
    }
}
