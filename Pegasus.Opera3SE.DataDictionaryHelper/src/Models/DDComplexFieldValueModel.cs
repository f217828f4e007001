/*
 * Holds one complex value attached to a data dictionary field: four elements (name, verbose name,
 * caption, comments) registered at construction, plus a list of child method models. The model
 * links upward to its parent field. SetParent sets that link and can add the model to the field's
 * ComplexValues, RemoveFromParent takes it out again, and saving is passed up to the parent field.
 * Default values are copied from the parent field, together with a generated name. Validation adds
 * sibling-name and table-wide verbose-name uniqueness checks, but only after base validation
 * passes.
 */
using Pegasus.Opera3SE.DataDictionaryHelper.Constants;
using Pegasus.Opera3SE.DataDictionaryHelper.ExtensionMethods;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Pegasus.Opera3SE.DataDictionaryHelper.Models
{

    public class DDComplexFieldValueModel : BaseModel
    {
        /// <summary>
        /// Key under which the method list is reported by GetAllChildCollections.
        /// </summary>
        private static class ChildModelNames
        {
            public const string ComplexMethods = "ComplexMethods";
        }

        /// <summary>
        /// Child method models; GetNewChildElementModel appends every newly created method here.
        /// </summary>
        public List<DDComplexMethodModel> ComplexMethods { get; set; } = new List<DDComplexMethodModel>();

        protected override string ParentElementName => "ComplexFieldValue";

        public DDComplexFieldValueModel()
            : base()
        {
            Initialise();
        }

        /// <summary>
        /// The parent field is only stored here, not used; element values stay empty until
        /// SetDefaultModelValues or SetDefaultValues is called.
        /// </summary>
        public DDComplexFieldValueModel(DDFieldModel parentField = null)
            : base()
        {
            Initialise();
            ParentField = parentField;
        }

        private void Initialise()
        {
            // Name is required but always read-only and hidden, so its value only ever comes from
            // GetNameForNewModel. The section numbers 1 to 4 fix the display order of the four
            // elements.
            AddModelElement(ComplexFieldValueElement.Name.ToString(), "Name")
                .WithElementType(ElementValueType.Text)
                .WithRequired(true)
                .WithUserEditibility(UserEditableTypes.AlwaysReadOnly)
                .WithVisibility(VisibilityTypes.AlwaysHidden)
                .InSection(string.Empty, 1);

            AddModelElement(ComplexFieldValueElement.VerboseName.ToString(), "Verbose name")
                .WithElementType(ElementValueType.Text)
                .WithRequired(true)
                .WithTextPattern(ElementTextPattern.PropertyOrClassName)
                .WithUserEditibility(UserEditableTypes.ReadOnlyWhenSealed)
                .InSection(string.Empty, 2);

            AddModelElement(ComplexFieldValueElement.Caption.ToString(), "Caption")
                .WithElementType(ElementValueType.Text)
                .WithRequired(true)
                .InSection(string.Empty, 3);

            AddModelElement(ComplexFieldValueElement.Comments.ToString(), "Comments")
                .WithElementType(ElementValueType.MultilineText)
                .InSection(string.Empty, 4);
        }

        /// <summary>
        /// Without a parent field nothing is set, so a detached model keeps whatever element values
        /// it already has.
        /// </summary>
        public override void SetDefaultModelValues()
        {
            if (ParentField != null)
                SetDefaultValues(ParentField);
        }

        #region Properties

        /// <summary>
        /// Maps the enum onto the string keys given to AddModelElement in Initialise, so each enum
        /// name must match a registered key.
        /// </summary>
        public DDElementModel this[ComplexFieldValueElement element]
        {
            get { return this[element.ToString()]; }
            set { this[element.ToString()] = value; }
        }

        public DDFieldModel ParentField { get; set; }

        #endregion Properties

        #region Overrides

        public override void SetParent(BaseModel parentModel, bool addToParentItemCollection = true)
        {
            // The cast throws if the parent is not a field model. List.Add does not check for
            // duplicates, so pass false when the item is already in ComplexValues.
            ParentField = (DDFieldModel)parentModel;
            if (addToParentItemCollection)
                ParentField.ComplexValues.Add(this);
        }

        public override void RemoveFromParent()
        {
            // The item is removed from the parent's collection whatever the origin of its
            // verbose name.
            if (ParentField != null && ParentField.ComplexValues.Contains(this))
                ParentField.ComplexValues.Remove(this);
        }

        /// <summary>
        /// A suspended model returns the suspended result without saving. With no parent field, an
        /// error result is returned instead of an exception being thrown.
        /// </summary>
        internal override SaveToFileResult SaveModelChanges(bool forceSaveAll = false)
        {
            if (ParentField != null)
            {
                if (!IsSaveToFileSuspended)
                    return ParentField.SaveModelChanges(forceSaveAll);
                else
                    return SaveToFileSuspendedResult();
            }
            else
            {
                var result = new SaveToFileResult();
                result.AddError("Cannot save the details since the parent field is null");
                return result;
            }
        }

        protected override List<KeyValuePair<string, List<BaseModel>>> GetAllChildCollections()
        {
            // ConvertAll and ToList build new lists, so changing the returned collection does not
            // change ComplexMethods.
            return new List<KeyValuePair<string, List<BaseModel>>>()
            {
                new KeyValuePair<string, List<BaseModel>>(ChildModelNames.ComplexMethods,  ComplexMethods.ConvertAll<BaseModel>(e => e).ToList())
            };
        }

        /// <summary>
        /// The element name is ignored: every child created here is a method model, given this
        /// model as its parent and appended to ComplexMethods.
        /// </summary>
        protected override BaseModel GetNewChildElementModel(string elementModelName)
        {
            var model = new DDComplexMethodModel(this);
            ComplexMethods.Add(model);
            return model;
        }

        public override bool IsModelValid(List<string> errorMessages, bool includeAttributeValidation = true)
        {
            //Base validation checks all elements against attributes
            var valid = base.IsModelValid(errorMessages, includeAttributeValidation);

            // Uniqueness is checked only when base validation passed, so a model with attribute
            // errors reports only those errors.
            if (valid)
            {
                //Must be unique
                if ((ParentField != null && ParentField.ComplexValues.Any(c => c[ComplexFieldValueElement.Name].Value == this[ComplexFieldValueElement.Name].Value && c != this)))
                {
                    // Raised when any sibling in the parent field's ComplexValues, other than this
                    // instance, has exactly the same Name string.
                    errorMessages.Add(IsModelValidMessage(this[ComplexFieldValueElement.Name], "Must be unique"));
                    valid = false;
                }

                //Verbose name (open path name) needs to be unique within the parent table as well as sibling items
                if (ParentField?.ParentTable != null)
                {
                    // The parent table decides uniqueness across the table and sibling items; each
                    // error it returns is reported against the verbose name element.
                    var verboseNameResult = ParentField.ParentTable.ChildVerboseNameIsUnique(this[ComplexFieldValueElement.VerboseName].Value, this);
                    if (!verboseNameResult.IsValid)
                    {
                        verboseNameResult.Errors.ToList().ForEach(e =>
                        {
                            errorMessages.Add(IsModelValidMessage(this[ComplexFieldValueElement.VerboseName], e));
                        });
                        valid = false;
                    }
                }
            }

            return valid;
        }

        public override bool IsAncestorOf(BaseModel model)
        {
            // True when the given model is the parent field or any ancestor of it; a model with no
            // parent field is nobody's descendant.
            return (ParentField != null && (ParentField == model || ParentField.IsAncestorOf(model)));
        }

        #endregion Overrides

        #region Methods

        public void SetDefaultValues(DDFieldModel parentField)
        {
            this[ComplexFieldValueElement.Name].SetValue(GetNameForNewModel(parentField), false, false, false);
            // For example, a parent verbose name of OrderStatus gives OrderStatusDisplayText,
            // while caption and comments are copied unchanged.
            this[ComplexFieldValueElement.VerboseName].SetValue(parentField[FieldElement.VerboseName].Value + "DisplayText", false, false, false);
            this[ComplexFieldValueElement.Caption].SetValue(parentField[FieldElement.Caption].Value, false, false, false);
            this[ComplexFieldValueElement.Comments].SetValue(parentField[FieldElement.Comments].Value, false, false, false);
        }

        private string GetNameForNewModel(DDFieldModel parentField)
        {
            // For example, field name STATUS gives "Complex value for STATUS " followed by 32 hex
            // digits, because the hyphens are stripped from the GUID text. This keeps Name unique
            // among siblings.
            return "Complex value for " + parentField[FieldElement.FieldName].Value + " " + Guid.NewGuid().ToString().Replace("-", "");
        }

        #endregion Methods

        #region IDictionaryHelperElement

        public override string GetElementId()
        {
            // The element id is the generated Name, which is also the value used in the sibling
            // uniqueness check.
            return this[ComplexFieldValueElement.Name].Value;
        }

        #endregion IDictionaryHelperElement
    }
}
