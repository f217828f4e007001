/*
 * Models an enumerated field that belongs to a field model. It holds a set of named elements laid
 * out in three display sections, plus a list of enumerator children. Default element values are
 * derived from the parent field and that field's table. Saving is passed up to the parent field.
 * Validation checks that Name is unique among the parent's enumerated fields and that the four
 * verbose names differ from each other. When a parent table exists, it also asks that table
 * whether each verbose name is unique.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Pegasus.Opera3SE.DataDictionaryHelper.Models
{
    public class DDEnumeratedFieldModel : BaseModel
    {
        /// <summary>
        /// GetAllSections returns the sections in the order they are registered in Initialise.
        /// </summary>
        private static class ModelDisplaySections
        {
            public const string Main = "Main";
            public const string Enumerator = "Enumerator";
            public const string DisplayText = "Display text";
            public static string[] GetAllSections()
            {
                return new string[] { ModelDisplaySections.Main, ModelDisplaySections.Enumerator, ModelDisplaySections.DisplayText };
            }
        }

        /// <summary>
        /// The id is the hidden Name element, which SetDefaultEnumeratorValues fills with a
        /// generated, GUID-suffixed value.
        /// </summary>
        public override string GetElementId()
        { 
            return this[EnumeratedFieldElement.Name].Value;
        }
        /// <summary>
        /// Child enumerators. GetNewChildElementModel appends to this list.
        /// </summary>
        public List<DDEnumeratorModel> Enumerators { get; set; } = new List<DDEnumeratorModel>();
        public DDEnumeratedFieldModel()
            : base()
        {
            this.Initialise();
        }
        /// <summary>
        /// Sets ParentField without adding this model to the parent's EnumeratedFields list;
        /// SetParent does that.
        /// </summary>
        public DDEnumeratedFieldModel(DDFieldModel parentField): base()
        {
            // Must run before any indexer lookup, because the indexers only find elements
            // registered here.
            this.Initialise();
            this.ParentField = parentField;
        }
        private void Initialise()
        {
            this.RegisterDisplaySections(ModelDisplaySections.GetAllSections());
            // Name is required but always hidden and read-only, so its value can only come from
            // code such as SetDefaultEnumeratorValues.
            this.AddModelElement(EnumeratedFieldElement.Name.ToString(), "Name").WithElementType(ElementValueType.Text).WithRequired().WithUserEditibility(UserEditableTypes.AlwaysReadOnly).WithVisibility(VisibilityTypes.AlwaysHidden).InSection(ModelDisplaySections.Main, 1);
            this.AddModelElement(EnumeratedFieldElement.EnumeratorVerboseName.ToString(), "Enumerator verbose name").WithElementType(ElementValueType.Text).WithRequired().WithTextPattern(new ElementTextPattern[] { ElementTextPattern.PropertyOrClassName }).WithUserEditibility(UserEditableTypes.ReadOnlyWhenSealed).InSection(ModelDisplaySections.Enumerator, 1);
            this.AddModelElement(EnumeratedFieldElement.EnumeratorCollectionVerboseName.ToString(), "Enumerator collection name").WithElementType(ElementValueType.Text).WithRequired().WithTextPattern(new ElementTextPattern[] { ElementTextPattern.PropertyOrClassName }).WithUserEditibility(UserEditableTypes.ReadOnlyWhenSealed).InSection(ModelDisplaySections.Enumerator, 2);
            this.AddModelElement(EnumeratedFieldElement.EnumeratorCodesVerboseName.ToString(), "Enumerator codes name").WithElementType(ElementValueType.Text).WithRequired().WithTextPattern(new ElementTextPattern[] { ElementTextPattern.PropertyOrClassName }).WithUserEditibility(UserEditableTypes.ReadOnlyWhenSealed).InSection(ModelDisplaySections.Enumerator, 3);
            this.AddModelElement(EnumeratedFieldElement.EnumeratorCaption.ToString(), "Enumerator caption").WithElementType(ElementValueType.Text).WithRequired().InSection(ModelDisplaySections.Enumerator, 4);
            this.AddModelElement(EnumeratedFieldElement.EnumeratorComments.ToString(), "Enumerator comments").WithElementType(ElementValueType.MultilineText).InSection(ModelDisplaySections.Enumerator, 5);
            this.AddModelElement(EnumeratedFieldElement.EnumeratorDefaultValue.ToString(), "Enumerator default value").WithElementType(ElementValueType.Text).WithRequired().WithTextPattern(new ElementTextPattern[] { ElementTextPattern.PropertyOrClassName }).WithUserEditibility(UserEditableTypes.ReadOnlyWhenSealed).InSection(ModelDisplaySections.Enumerator, 4);
            this.AddModelElement(EnumeratedFieldElement.DisplayTextVerboseName.ToString(), "Display text verbose name").WithElementType(ElementValueType.Text).WithRequired().WithTextPattern(new ElementTextPattern[] { ElementTextPattern.PropertyOrClassName }).WithUserEditibility(UserEditableTypes.ReadOnlyWhenSealed).InSection(ModelDisplaySections.DisplayText, 1);
            this.AddModelElement(EnumeratedFieldElement.DisplayTextCaption.ToString(), "Display text caption").WithElementType(ElementValueType.Text).WithRequired().InSection(ModelDisplaySections.DisplayText, 2);
            this.AddModelElement(EnumeratedFieldElement.DisplayTextComments.ToString(), "Display text comments").WithElementType(ElementValueType.MultilineText).InSection(ModelDisplaySections.DisplayText, 3);
            this.AddModelElement(EnumeratedFieldElement.DisplayTextDefaultValue.ToString(), "Display text default value").WithElementType(ElementValueType.Text).InSection(ModelDisplaySections.DisplayText, 4);
        }
        /// <summary>
        /// Without a parent field no defaults are applied, and the elements keep whatever
        /// Initialise gave them.
        /// </summary>
        public override void SetDefaultModelValues()
        {
            if (this.ParentField != null)
            {
                this.SetDefaultEnumeratorValues(this.ParentField);
            }
        }
        /// <summary>
        /// Forwards the enum member's name to the string indexer, matching the keys that Initialise
        /// registers with ToString().
        /// </summary>
        public DDElementModel this[EnumeratedFieldElement element]
        {
            get { return this[element.ToString()]; }
            set { this[element.ToString()] = value; }
        }
        protected override string ParentElementName
        {
            get { return "EnumeratedField"; }
        }
        public DDFieldModel ParentField { get; set; }
        public override void SetParent(BaseModel parentModel, bool addToParentItemCollection = true)
        {
            // Throws InvalidCastException if the parent is not a DDFieldModel. Pass false when the
            // model is already in the parent's EnumeratedFields list.
            this.ParentField = (DDFieldModel)parentModel;
            if (addToParentItemCollection == true)
            {
                this.ParentField.EnumeratedFields.Add(this);
            }
        }
        /// <summary>
        /// The item is removed from the parent's list whatever the origin of its name.
        /// </summary>
        public override void RemoveFromParent()
        {
            // With no parent, or when already removed, the call does nothing.
            if (this.ParentField != null && this.ParentField.EnumeratedFields.Contains(this))
            {
                this.ParentField.EnumeratedFields.Remove(this);
            }
        }
        /// <summary>
        /// ConvertAll builds a new list, so adding to or removing from the returned collection does
        /// not change Enumerators.
        /// </summary>
        protected override List<KeyValuePair<string, List<BaseModel>>> GetAllChildCollections()
        {
            return new List<KeyValuePair<string, List<BaseModel>>>()
            {
                new KeyValuePair<string, List<BaseModel>>("Enumerators", this.Enumerators.ConvertAll<BaseModel>(e => e).ToList())
            };
        }
        /// <summary>
        /// elementModelName is ignored: every child is a DDEnumeratorModel that gets this model as
        /// its parent and is appended to Enumerators.
        /// </summary>
        protected override BaseModel GetNewChildElementModel(string elementModelName)
        {
            DDEnumeratorModel result = new DDEnumeratorModel(this);
            this.Enumerators.Add(result);
            return result;
        }
        /// <summary>
        /// Delegates to the parent field's save. A suspended save returns the base's suspended
        /// result, and a missing parent returns a result whose SaveSuccessful is false.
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
            // The extra checks below run only when base validation has passed.
            bool isValid = base.IsModelValid(errorMessages, includeAttributeValidation);
            if (isValid)
            {
                // The comparison is case-sensitive, and the reference check stops the model from
                // matching itself.
                if (this.ParentField != null && this.ParentField.EnumeratedFields.Any(c => c[EnumeratedFieldElement.Name].Value == this[EnumeratedFieldElement.Name].Value && c != this))
                {
                    errorMessages.Add(this.IsModelValidMessage(this[EnumeratedFieldElement.Name], "Must be unique"));
                    isValid = false;
                }
                // Only these four verbose names take part. Captions, comments and default values
                // are not checked.
                var verboseNamesInchild = new DDElementModel[] { this[EnumeratedFieldElement.DisplayTextVerboseName], this[EnumeratedFieldElement.EnumeratorCodesVerboseName], this[EnumeratedFieldElement.EnumeratorCollectionVerboseName], this[EnumeratedFieldElement.EnumeratorVerboseName] };
                // Each pair is compared once, and the message is attached to the earlier element.
                // For example, if DisplayTextVerboseName equals EnumeratorVerboseName, the error
                // appears on the display text name and cites the enumerator's label.
                for(var index1=0; index1 < verboseNamesInchild.Length; index1++)
				{
                    for (var index2 = index1 + 1; index2 < verboseNamesInchild.Length; index2++)
                    {
                        if (verboseNamesInchild[index1].Value == verboseNamesInchild[index2].Value)
                        {
                            errorMessages.Add(this.IsModelValidMessage(verboseNamesInchild[index1], "Verbose names should be unique. This has the same value as '" + verboseNamesInchild[index2].Label + "'"));
                            isValid = false;
                        }
                    }
                }
                // The table-wide check is skipped when there is no parent field or the field has
                // no table.
                if (this.ParentField?.ParentTable != null)
                {
                    foreach(var verboseName in verboseNamesInchild)
					{
						var compareResult = this.ParentField.ParentTable.ChildVerboseNameIsUnique(verboseName.Value, this);
						if (!compareResult.IsValid)
						{
							compareResult.Errors.ToList().ForEach(e => errorMessages.Add(this.IsModelValidMessage(verboseName, e)));
							isValid = false;
						}
					}
                }
            }
            return isValid;
        }
        /// <summary>
        /// Walks up through the parent field, so any ancestor of that field also counts.
        /// </summary>
        public override bool IsAncestorOf(BaseModel model)
        {
            return (this.ParentField != null && (this.ParentField == model || this.ParentField.IsAncestorOf(model)));
        }
        /// <summary>
        /// templateField.ParentTable must be non-null, because the collection and codes names read
        /// from it. For example, field VerboseName "Status" with table VerboseSingularName "Order"
        /// gives "StatusEnum", "OrderStatusEnums", "OrderStatusCodes" and "StatusDisplayText".
        /// </summary>
        public void SetDefaultEnumeratorValues(DDFieldModel templateField)
        {
            // A new GUID is used on every call, so calling this again changes Name and therefore
            // the element id.
            this[EnumeratedFieldElement.Name].SetValue(GetModelName(templateField));
            this[EnumeratedFieldElement.EnumeratorVerboseName].SetValue(templateField[FieldElement.VerboseName].Value + "Enum");
            this[EnumeratedFieldElement.EnumeratorCollectionVerboseName].SetValue(templateField.ParentTable[TableElement.VerboseSingularName].Value + templateField[FieldElement.VerboseName].Value + "Enums");
            this[EnumeratedFieldElement.EnumeratorCodesVerboseName].SetValue(templateField.ParentTable[TableElement.VerboseSingularName].Value + templateField[FieldElement.VerboseName].Value + "Codes");
            this[EnumeratedFieldElement.EnumeratorCaption].SetValue(templateField[FieldElement.Caption].Value ?? "");
            this[EnumeratedFieldElement.EnumeratorComments].SetValue(templateField[FieldElement.Comments].Value ?? "");
            this[EnumeratedFieldElement.EnumeratorDefaultValue].SetValue("Unknown");
            this[EnumeratedFieldElement.DisplayTextVerboseName].SetValue(templateField[FieldElement.VerboseName].Value + "DisplayText");
            this[EnumeratedFieldElement.DisplayTextCaption].SetValue(templateField[FieldElement.Caption].Value ?? "");
            this[EnumeratedFieldElement.DisplayTextComments].SetValue(templateField[FieldElement.Comments].Value ?? "");
            this[EnumeratedFieldElement.DisplayTextDefaultValue].SetValue(string.Empty);
        }
        private string GetModelName(DDFieldModel parentField)
        {
            // Builds "Enumerator for ", the field name, a space, then the GUID's 32 hex digits
            // with the hyphens removed.
            return string.Concat("Enumerator for ", parentField[FieldElement.FieldName].Value, " ", Guid.NewGuid().ToString().Replace("-", string.Empty));
        }
    }
}
