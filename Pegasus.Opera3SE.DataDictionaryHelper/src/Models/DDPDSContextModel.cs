/*
 * A named context held in the root data dictionary's PDSContexts list, with a caption, a group and
 * a matching type chosen from shortlists, and a position from 0 to 999. Saving is passed up to the
 * root model. Validation adds a case-insensitive uniqueness check on the context name among its
 * siblings. Deleting a context first walks every table of every database, removes the field-level
 * contexts that carry its name, and writes back each table that changed.
 */
using System.Collections.Generic;
using System.Linq;
using Pegasus.Opera3SE.DataDictionaryHelper.Constants;
using Pegasus.Opera3SE.DataDictionaryHelper.CoreClasses;
using Pegasus.Opera3SE.DataDictionaryHelper.Helpers;

namespace Pegasus.Opera3SE.DataDictionaryHelper.Models
{
    public class DDPDSContextModel : BaseModel
    {
        public override string GetElementId()
        {
            return this[PDSContextElement.ContextName].Value;
        }

        public DDPDSContextModel()
        {
            Initialise();
        }

        public DDPDSContextModel(DDDataDictionaryRootModel parentModel)
        {
            Initialise();
            ParentRootDataDictionary = parentModel;
        }

        private void Initialise()
        {
            // The context name is limited to 10 characters and can be edited only while the item
            // is new; the InSection numbers 1 to 5 set the display order within one unnamed
            // section.
            AddModelElement(PDSContextElement.ContextName.ToString(), "Context name")
                .WithElementType(ElementValueType.Text)
                .WithMaximumLength(10)
                .WithRequired(true)
                .WithUserEditibility(UserEditableTypes.ReadOnlyUnlessNew)
                .InSection(string.Empty, 1);
            AddModelElement(PDSContextElement.Caption.ToString(), "Caption")
                .WithElementType(ElementValueType.Text)
                .WithMaximumLength(30)
                .WithRequired(true)
                .WithUserEditibility(UserEditableTypes.ReadOnlyForThirdPartyDevelopers)
                .InSection(string.Empty, 2);
            AddModelElement(PDSContextElement.Group.ToString(), "Group")
                .WithElementType(ElementValueType.Text)
                .WithShortlist(PDSGroupTypes.GetAll())
                .WithMaximumLength(30)
                .WithRequired(true)
                .WithUserEditibility(UserEditableTypes.ReadOnlyForThirdPartyDevelopers)
                .InSection(string.Empty, 3);
            AddModelElement(PDSContextElement.MatchingType.ToString(), "Matching type")
                .WithElementType(ElementValueType.Text)
                .WithShortlist(PDSContextMatchingTypes.GetAll())
                .WithRequired(true)
                .WithUserEditibility(UserEditableTypes.ReadOnlyForThirdPartyDevelopers)
                .InSection(string.Empty, 4);
            AddModelElement(PDSContextElement.Position.ToString(), "Position")
                .WithElementType(ElementValueType.Integer)
                .WithMinimumValue(0)
                .WithMaximumValue(999)
                .WithRequired(true)
                .WithUserEditibility(UserEditableTypes.ReadOnlyForThirdPartyDevelopers)
                .InSection(string.Empty, 5);
        }

        public DDElementModel this[PDSContextElement element]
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

        public DDDataDictionaryRootModel ParentRootDataDictionary { get; private set; }

        public override void SetParent(BaseModel parentModel, bool addToParentItemCollection = true)
        {
            ParentRootDataDictionary = (DDDataDictionaryRootModel)parentModel;

            if (addToParentItemCollection)
            {
                ParentRootDataDictionary.PDSContexts.Add(this);
            }
        }

        public override void RemoveFromParent()
        {
            if (ParentRootDataDictionary != null && ParentRootDataDictionary.PDSContexts.Contains(this))
            {
                ParentRootDataDictionary.PDSContexts.Remove(this);
            }
        }

        /// <summary>
        /// A context has no file of its own, so saving goes through the whole root dictionary.
        /// While saving is suspended, a suspended result is returned instead, and with no parent
        /// the result carries an error and nothing is written.
        /// </summary>
        internal override SaveToFileResult SaveModelChanges(bool forceSaveAll = false)
        {
            SaveToFileResult result = null;

            if (ParentRootDataDictionary != null)
            {
                if (!IsSaveToFileSuspended)
                {
                    result = ParentRootDataDictionary.SaveModelChanges(forceSaveAll);
                }
                else
                {
                    result = SaveToFileSuspendedResult();
                }
            }
            else
            {
                result = new SaveToFileResult();
                result.AddError("Cannot save file since the parent table is null");
            }

            return result;
        }

        public override bool IsModelValid(List<string> errorMessages, bool includeAttributeValidation = true)
        {
            bool isValid = base.IsModelValid(errorMessages, includeAttributeValidation);

            // The duplicate check runs only when base validation passed and a parent is set, so a
            // context that already fails basic checks gets no duplicate message.
            if (isValid && ParentRootDataDictionary != null)
            {
                // Names are compared after ToUpper and the item itself is skipped, so "Sales" and
                // "SALES" count as the same context.
                if (ParentRootDataDictionary.PDSContexts.Any(c => c[PDSContextElement.ContextName].Value.ToUpper() == this[PDSContextElement.ContextName].Value.ToUpper() && c != this))
                {
                    errorMessages.Add(IsModelValidMessage(this[PDSContextElement.ContextName], "A context already exists with this name"));
                    isValid = false;
                }
            }

            return isValid;
        }

        public override bool IsAncestorOf(BaseModel model)
        {
            return ParentRootDataDictionary != null && (ParentRootDataDictionary == model || ParentRootDataDictionary.IsAncestorOf(model));
        }
        internal override bool DeleteMyReferences(BaseModel itemBeingDeleted, ProcessFeedback feedback)
        {
            // Field-level references are removed only when the base checks allow the delete.
            bool canDelete = base.DeleteMyReferences(itemBeingDeleted, feedback);

            if (canDelete)
            {
                //Delete PDS references to this context
                foreach (DDDatabaseModel db in ParentRootDataDictionary.Databases)
                {
                    foreach (string tableName in db.GetAllTableNames())
                    {
                        DDTableModel tablemodel = db.Tables(tableName, false);
                        bool tableModelModified = false;

                        foreach (DDFieldModel field in tablemodel.Fields)
                        {
                            // Here the field context name must match this context's name exactly,
                            // case included. ToList takes a snapshot, so removing entries from
                            // field.PDSContexts inside the loop does not disturb the enumeration.
                            foreach (DDFieldPDSContextModel pdsContext in field.PDSContexts.Where(f => f[FieldPDSContextElement.ContextName].Value == this[PDSContextElement.ContextName].Value).ToList())
                            {
                                // Once either call fails, canDelete stays false and the &&
                                // short-circuits, so no further deletions are attempted, although
                                // the loops still run to the end.
                                canDelete = canDelete && field.CanDeleteChildItem(pdsContext, feedback);
                                canDelete = canDelete && field.DeleteChildItem(pdsContext, feedback, false);
                                tableModelModified = canDelete;
                            }
                        }

                        // A table is written back only if something was removed from it and
                        // nothing has failed so far; save errors are copied into the feedback and
                        // stop the delete.
                        if (canDelete && tableModelModified)
                        {
                            SaveToFileResult saveResult = tablemodel.SaveToFile(false);
                            canDelete = canDelete && saveResult.SaveSuccessful;

                            if (!saveResult.SaveSuccessful)
                            {
                                saveResult.Errors.ToList().ForEach(e => feedback.AddException(e));
                            }
                        }
                    }
                }
            }

            // False if any base check, field deletion or table save failed; tables already saved
            // before the failure stay saved.
            return canDelete;
        }
    }
}
