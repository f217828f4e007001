/*
 * A module entry owned by a DDDataDictionaryRootModel. It holds a code and a name that users can
 * never edit, plus two optional command id strings. Its id is the code and name run together. It
 * joins and leaves the root's Modules list through SetParent and RemoveFromParent, and every
 * delete request is refused.
 */
using System.Collections.Generic;
using Pegasus.Opera3SE.DataDictionaryHelper.Constants;
using Pegasus.Opera3SE.DataDictionaryHelper.CoreClasses;
using Pegasus.Opera3SE.DataDictionaryHelper.Helpers;

namespace Pegasus.Opera3SE.DataDictionaryHelper.Models
{
    public class DDModuleModel : BaseModel
    {
        public override string GetElementId()
        {
            // No separator is added, so code "SL" with name "Sales" gives "SLSales", and an empty
            // code yields just the name.
            return this[ModuleElement.ModuleCode].Value + this[ModuleElement.Name].Value;
        }

        public DDModuleModel(DDDataDictionaryRootModel parentDataDictionary)
        {
            AddModelElement(ModuleElement.ModuleCode.ToString(), "Code")
                .WithElementType(ElementValueType.Text)
                .WithRequired(true)
                .WithUserEditibility(UserEditableTypes.AlwaysReadOnly);
            AddModelElement(ModuleElement.Name.ToString(), "Name")
                .WithElementType(ElementValueType.Text)
                .WithRequired(true)
                .WithUserEditibility(UserEditableTypes.AlwaysReadOnly);
            AddModelElement(ModuleElement.ClientCommandId.ToString(), "Client command id")
                .WithElementType(ElementValueType.Text);
            AddModelElement(ModuleElement.ReporterCommandId.ToString(), "Reporter command id")
                .WithElementType(ElementValueType.Text);

            // The parent is recorded, but the module is not added to ParentDataDictionary.Modules;
            // that happens only through SetParent with addToParentItemCollection true.
            ParentDataDictionary = parentDataDictionary;
        }

        public DDElementModel this[ModuleElement element]
        {
            get { return this[element.ToString()]; }
            set { this[element.ToString()] = value; }
        }

        protected override string ParentElementName
        {
            get
            {
                return "Module";
            }
        }

        public DDDataDictionaryRootModel ParentDataDictionary { get; private set; }

        public override void SetParent(BaseModel parentModel, bool addToParentItemCollection = true)
        {
            ParentDataDictionary = (DDDataDictionaryRootModel)parentModel;

            if (addToParentItemCollection)
            {
                ParentDataDictionary.Modules.Add(this);
            }
        }

        public override void RemoveFromParent()
        {
            if (ParentDataDictionary != null && ParentDataDictionary.Modules.Contains(this))
            {
                ParentDataDictionary.Modules.Remove(this);
            }
        }

        public override bool IsAncestorOf(BaseModel model)
        {
            // Walks upward: the result is true if the root is the given model or any ancestor of
            // it, and false when no parent is set.
            return ParentDataDictionary != null && (ParentDataDictionary == model || ParentDataDictionary.IsAncestorOf(model));
        }

        internal override bool CanDeleteMe(BaseModel itemBeingDeleted, ProcessFeedback feedback)
        {
            // Deletion is refused whatever item is being deleted: the message goes into the
            // caller's feedback and false is returned.
            feedback.AddException("Modules cannot be deleted");
            return false;
        }
    }
}
