/*
 * A field-level context entry with two elements: a required text context name, which is also its
 * element id, and a Yes/No exclude flag that defaults to No. It hangs off a DDFieldModel through
 * ParentField. SetParent records that parent and normally adds the entry to the parent's
 * PDSContexts list, RemoveFromParent takes it out again, and IsAncestorOf follows ParentField
 * upward.
 */
using System.Collections.Generic;
using Pegasus.Opera3SE.DataDictionaryHelper.CoreClasses;
using Pegasus.Opera3SE.DataDictionaryHelper.Helpers;

namespace Pegasus.Opera3SE.DataDictionaryHelper.Models
{
    public class DDFieldPDSContextModel : BaseModel
    {
        public override string GetElementId()
        {
            return this[FieldPDSContextElement.ContextName].Value;
        }

        /// <summary>
        /// A call with no arguments binds here rather than to the optional-parameter constructor,
        /// because C# prefers the overload that needs no defaults filled in; ParentField stays
        /// null.
        /// </summary>
        public DDFieldPDSContextModel()
        {
            Initialise();
        }

        public DDFieldPDSContextModel(DDFieldModel parentFieldModel = null, string name = "")
        {
            Initialise();

            // A null or empty name leaves the context name as Initialise created it.
            if (!string.IsNullOrEmpty(name))
            {
                this[FieldPDSContextElement.ContextName].SetValue(name, false, false, false);
            }

            // The parent is only recorded here; the entry joins the parent's PDSContexts list only
            // through SetParent.
            ParentField = parentFieldModel;
        }

        private void Initialise()
        {
            AddModelElement(FieldPDSContextElement.ContextName.ToString(), "Context name")
                .WithElementType(ElementValueType.Text)
                .WithRequired(true);
            AddModelElement(FieldPDSContextElement.Exclude.ToString(), "Exclude")
                .WithElementType(ElementValueType.Boolean)
                .WithDefaultValue("No");
        }

        public DDElementModel this[FieldPDSContextElement element]
        {
            get { return this[element.ToString()]; }
            set { this[element.ToString()] = value; }
        }

        protected override string ParentElementName
        {
            get
            {
                return "Context";
            }
        }

        public override bool IsExcluded()
        {
            // Only the exact string "Yes" excludes the entry; the default "No" or any other value
            // leaves it included.
            return this[FieldPDSContextElement.Exclude].Value == "Yes";
        }

        public DDFieldModel ParentField { get; private set; }

        public override void SetParent(BaseModel parentModel, bool addToParentItemCollection = true)
        {
            ParentField = (DDFieldModel)parentModel;

            if (addToParentItemCollection)
            {
                ParentField.PDSContexts.Add(this);
            }
        }

        public override void RemoveFromParent()
        {
            if (ParentField != null && ParentField.PDSContexts.Contains(this))
            {
                ParentField.PDSContexts.Remove(this);
            }
        }

        public override bool IsAncestorOf(BaseModel model)
        {
            return ParentField != null && (ParentField == model || ParentField.IsAncestorOf(model));
        }
    }
}
