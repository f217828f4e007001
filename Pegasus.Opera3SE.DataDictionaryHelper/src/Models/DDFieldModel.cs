/*
 * Models one field of a data-dictionary table as a set of named elements. Initialise registers
 * each element with its value type, limits, editability and display section, and the FieldElement
 * indexer reads them back by enum name. The field belongs to a parent table, which does the
 * saving; child lists of obsolete names, enumerated values, complex values and PDS contexts are
 * filled through GetNewChildElementModel. IsModelValid first corrects length and decimals, then
 * checks rules that span several elements. Deletion runs in two steps: CanDeleteMe searches the
 * parent table, its joins and the parent database for anything naming this field and refuses if
 * found, then DeleteMyReferences strips the remaining references and saves the affected files.
 */
using Pegasus.Opera3SE.DataDictionaryHelper.Constants;
using Pegasus.Opera3SE.DataDictionaryHelper.CoreClasses;
using Pegasus.Opera3SE.DataDictionaryHelper.ExtensionMethods;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace Pegasus.Opera3SE.DataDictionaryHelper.Models
{
    public class DDFieldModel : BaseModel
    {
        /// <summary>
        /// When the field itself did not come from the live dictionary, it reports changes only if
        /// some element, PDS context or complex value did; a field from the live dictionary always
        /// reports true. Obsolete names and enumerated fields are not examined.
        /// </summary>
        public override bool HasChanges() => Origin != ModelOrigin.LiveDataDictionary ? AllElements.Any(e => e.Value.Origin == ElementOrigin.LiveDataDictionary)
            || PDSContexts.Any(c => c.Origin == ModelOrigin.LiveDataDictionary) || ComplexValues.Any(v => v.Origin == ModelOrigin.LiveDataDictionary) : true;

        /// <summary>
        /// The field name is the identity, so it is only editable while the field is new.
        /// </summary>
        public override string GetElementId() => this[FieldElement.FieldName].Value;

        /// <summary>
        /// These four lists are the child collections exposed by GetAllChildCollections and filled
        /// by GetNewChildElementModel.
        /// </summary>
        public List<DDObsoleteFieldNameModel> ObsoleteNames { get; set; } = new List<DDObsoleteFieldNameModel>();
        public List<DDEnumeratedFieldModel> EnumeratedFields { get; set; } = new List<DDEnumeratedFieldModel>();
        public List<DDComplexFieldValueModel> ComplexValues { get; set; } = new List<DDComplexFieldValueModel>();
        public List<DDFieldPDSContextModel> PDSContexts { get; set; } = new List<DDFieldPDSContextModel>();

        #region Constructor
        public DDFieldModel() => Initialise();
        /// <summary>
        /// ParentTable is set here but the field is not added to the table's Fields list, unlike
        /// SetParent with its default argument.
        /// </summary>
        public DDFieldModel(DDTableModel parentTable)
        {
            Initialise();
            ParentTable = parentTable;
        }
        #endregion

        /// <summary>
        /// Sections are registered before any element is placed in one. Each element is keyed by
        /// its FieldElement name as a string, which is the key the typed indexer later looks up.
        /// </summary>
        private void Initialise()
        {
            RegisterDisplaySections(ModelDisplaySections.GetAllSections());

            // Up to 100 characters, checked against both identifier patterns, and read-only once
            // the field exists.
            AddModelElement(FieldElement.FieldName.ToString(), "Name").WithElementType(ElementValueType.Text).WithMaximumLength(100).WithRequired(true)
                .WithTextPattern(ElementTextPattern.SqlServerIdentifier, ElementTextPattern.FoxproIdentifier).WithUserEditibility(UserEditableTypes.ReadOnlyUnlessNew).InSection(ModelDisplaySections.Identity, 1);

            // Calculated-field references match on this value and not on the name (see
            // FieldUsedInCalculatedField).
            AddModelElement(FieldElement.VerboseName.ToString(), "Verbose name").WithElementType(ElementValueType.Text).WithRequired(true).WithTextPattern(ElementTextPattern.PropertyOrClassName)
                .WithUserEditibility(UserEditableTypes.ReadOnlyWhenSealed).InSection(ModelDisplaySections.Identity, 2);

            // No length limit here; IsModelValid caps it at 30 characters only when the field is
            // visible to the client.
            AddModelElement(FieldElement.Caption.ToString(), "Caption").WithElementType(ElementValueType.Text).WithRequired(true).InSection(ModelDisplaySections.Identity, 3);

            AddModelElement(FieldElement.ShortCaption.ToString(), "Short caption").WithElementType(ElementValueType.Text).InSection(ModelDisplaySections.Identity, 4);

            AddModelElement(FieldElement.Comments.ToString(), "Comments").WithElementType(ElementValueType.MultilineText).InSection(ModelDisplaySections.Identity, 5);

            // Allowed range is -10 to 99999; SetDefaultModelValues picks the next free number for
            // a new field.
            AddModelElement(FieldElement.FieldNumber.ToString(), "Order number").WithElementType(ElementValueType.Integer).WithMinimumValue(-10).WithMaximumValue(99999).WithRequired(true)
                .WithUserEditibility(UserEditableTypes.ReadOnlyWhenSealed).InSection(ModelDisplaySections.Identity, 6);

            // Many checks in IsModelValid branch on this exact text, for example "Text",
            // "Numeric", "Integer", "Date", "Time" and "Small integer".
            AddModelElement(FieldElement.FieldType.ToString(), "Field type").WithElementType(ElementValueType.Text).WithRequired(true).WithUserEditibility(UserEditableTypes.ReadOnlyWhenSealed)
                .WithShortlist(DataTypes.GetAllTypes(DataTypes.GetAllTypesShortlistTypes.AllTypes)).InSection(ModelDisplaySections.FieldType, 1);

            // No range is set on the element, because the allowed length depends on the field type
            // and is checked in IsModelValid.
            AddModelElement(FieldElement.FieldLength.ToString(), "Field length").WithElementType(ElementValueType.Integer).InSection(ModelDisplaySections.FieldType, 2);

            // Between 0 and 12; IsModelValid resets this to "0" for any type other than "Numeric".
            AddModelElement(FieldElement.FieldDecimals.ToString(), "Decimals").WithElementType(ElementValueType.Integer).WithMinimumValue(0).WithMaximumValue(12).InSection(ModelDisplaySections.FieldType, 3);

            // Booleans are stored as the strings "Yes" and "No"; IsExcluded compares against
            // "Yes".
            AddModelElement(FieldElement.Exclude.ToString(), "Exclude in Opera 3 SE").WithElementType(ElementValueType.Boolean).WithDefaultValue("No").WithRequired(true)
                .WithUserEditibility(UserEditableTypes.ReadOnlyWhenSealed).InSection(ModelDisplaySections.General, 1);

            // Always hidden from the screen but still held and editable until sealed.
            AddModelElement(FieldElement.PWXServices.ToString(), "PWX services").WithElementType(ElementValueType.Text).WithUserEditibility(UserEditableTypes.ReadOnlyWhenSealed)
                .WithVisibility(VisibilityTypes.AlwaysHidden).InSection(ModelDisplaySections.General, 2);

            // Parsed against the field type in IsModelValid, and must not be set together with the
            // default function.
            AddModelElement(FieldElement.DefaultLiteralValue.ToString(), "Default literal").WithElementType(ElementValueType.Text).WithMaximumLength(100).InSection(ModelDisplaySections.Validations, 1);

            // The function names "GetPwxGuid", "NewId" and "Now" each carry type rules in
            // IsModelValid.
            AddModelElement(FieldElement.DefaultFunctionValue.ToString(), "Default function").WithElementType(ElementValueType.Text).WithShortlist(DefaultValueFunctions.GetAllTypes()).InSection(ModelDisplaySections.Validations, 2);

            AddModelElement(FieldElement.Mandatory.ToString(), "Mandatory").WithElementType(ElementValueType.Boolean).WithDefaultValue("No").WithRequired(true).WithUserEditibility(UserEditableTypes.ReadOnlyWhenSealed)
                .InSection(ModelDisplaySections.Validations, 3);

            // Unlike the other yes/no elements, this one gets no element type and takes its
            // choices from the boolean shortlist.
            AddModelElement(FieldElement.UniqueValue.ToString(), "Unique value").WithDefaultValue("No").WithShortlist(BooleanStates.GetAllTypes()).WithUserEditibility(UserEditableTypes.ReadOnlyWhenSealed)
                .InSection(ModelDisplaySections.Validations, 5);

            // Both range ends are stored as text; IsModelValid allows them only for numeric types
            // and compares them as numbers.
            AddModelElement(FieldElement.RangeFrom.ToString(), "Range from").WithElementType(ElementValueType.Text).InSection(ModelDisplaySections.Validations, 6);

            AddModelElement(FieldElement.RangeTo.ToString(), "Range to").WithElementType(ElementValueType.Text).InSection(ModelDisplaySections.Validations, 7);

            // Must compile as a .NET regular expression and is only allowed on "Text" fields.
            AddModelElement(FieldElement.TextPattern.ToString(), "Text pattern").WithElementType(ElementValueType.Text).InSection(ModelDisplaySections.Validations, 8);

            // Defaults to "Yes"; it controls the 30-character caption limit and the "Small
            // integer" rule in IsModelValid.
            AddModelElement(FieldElement.VisibleToClient.ToString(), "Visible to client").WithElementType(ElementValueType.Boolean).WithDefaultValue("Yes").WithRequired(true)
                .WithUserEditibility(UserEditableTypes.ReadOnlyWhenSealed).InSection(ModelDisplaySections.ClientProperties, 1);

            AddModelElement(FieldElement.ClientFormat.ToString(), "Client format").WithElementType(ElementValueType.Text).WithMaximumLength(254).InSection(ModelDisplaySections.ClientProperties, 2);

            AddModelElement(FieldElement.ClientInputMask.ToString(), "Client input mask").WithElementType(ElementValueType.Text).WithMaximumLength(254).InSection(ModelDisplaySections.ClientProperties, 3);

            AddModelElement(FieldElement.ClientRuleExpression.ToString(), "Client rule expression").WithElementType(ElementValueType.Text).WithMaximumLength(254).InSection(ModelDisplaySections.ClientProperties, 4);

            AddModelElement(FieldElement.ClientRuleText.ToString(), "Client rule text").WithElementType(ElementValueType.Text).WithMaximumLength(100).InSection(ModelDisplaySections.ClientProperties, 5);

            AddModelElement(FieldElement.Calculated.ToString(), "Calculated text").WithElementType(ElementValueType.Text).WithMaximumLength(100).InSection(ModelDisplaySections.ClientProperties, 6);
        }

        /// <summary>
        /// Worked example: existing fields numbered 1, 2, 5 and 1000 give a maximum of 5, so the
        /// new field gets 6. If every field under 1000 has a negative number, say -3, Math.Max
        /// lifts it to 0 and the new number is 1. With no parent table, the number is left unset.
        /// </summary>
        public override void SetDefaultModelValues()
        {
            if (ParentTable != null)
            {
                // Field numbers of 1000 and above are left out, so the new number follows the
                // highest ordinary field. With no existing field under 1000, the highest number
                // counts as 0.
                int maxExistingFieldNumber = ParentTable.Fields.Where(f => f[FieldElement.FieldNumber].Value.ToInt() < 1000).Select(f => f[FieldElement.FieldNumber].Value.ToInt()).DefaultIfEmpty(0).Max();
                this[FieldElement.FieldNumber].SetValue(Math.Max(maxExistingFieldNumber, 0) + 1);
            }

            // A new field starts as a 100-character Text field whatever the parent table holds.
            this[FieldElement.FieldType].SetValue("Text");
            this[FieldElement.FieldLength].SetValue(100);
        }

        /// <summary>
        /// Typed access to the string-keyed base indexer; the enum name must match the key used in
        /// Initialise.
        /// </summary>
        public DDElementModel this[FieldElement element]
        {
            get { return this[element.ToString()]; }
            set { this[element.ToString()] = value; }
        }

        public int O3FieldId { get; set; }
        protected override string ParentElementName => "Field";

        public override bool IsExcluded() => this[FieldElement.Exclude].Value == "Yes";

        /// <summary>
        /// Set by the constructor or by SetParent; null otherwise. Saving and validation check for
        /// null, but the deletion helpers read through it directly and assume it is set.
        /// </summary>
        public DDTableModel ParentTable { get; private set; }

        /// <summary>
        /// The cast throws InvalidCastException for any parent that is not a DDTableModel. List.Add
        /// does not check for duplicates, so each call with the flag set appends another entry.
        /// </summary>
        public override void SetParent(BaseModel parentModel, bool addToParentItemCollection = true)
        {
            ParentTable = (DDTableModel)parentModel;
            if (addToParentItemCollection) ParentTable.Fields.Add(this);
        }

        /// <summary>
        /// Only detaches from the table's list; ParentTable itself keeps its value.
        /// </summary>
        public override void RemoveFromParent()
        {
            if (ParentTable != null && ParentTable.Fields.Contains(this)) ParentTable.Fields.Remove(this);
        }

        /// <summary>
        /// Each list is copied into a new List&lt;BaseModel&gt;, so adding to or removing from the
        /// returned lists does not change this field's own collections.
        /// </summary>
        protected override List<KeyValuePair<string, List<BaseModel>>> GetAllChildCollections() => new List<KeyValuePair<string, List<BaseModel>>>
        {
            new KeyValuePair<string, List<BaseModel>>(ChildModelNames.ObsoleteNames, ObsoleteNames.ConvertAll(e => e as BaseModel).ToList()),
            new KeyValuePair<string, List<BaseModel>>(ChildModelNames.EnumeratedFields, EnumeratedFields.ConvertAll(e => e as BaseModel).ToList()),
            new KeyValuePair<string, List<BaseModel>>(ChildModelNames.ComplexValues, ComplexValues.ConvertAll(e => e as BaseModel).ToList()),
            new KeyValuePair<string, List<BaseModel>>(ChildModelNames.PDSContexts, PDSContexts.ConvertAll(e => e as BaseModel).ToList()),
        };

        /// <summary>
        /// The new child is created with this field as parent and appended to the matching list
        /// before being returned. Any unrecognised name falls through to an obsolete-name child.
        /// PDS contexts are created with an empty second argument.
        /// </summary>
        protected override BaseModel GetNewChildElementModel(String elementModelName)
        {
            switch (elementModelName)
            {
                case ChildModelNames.ObsoleteNames:
                    DDObsoleteFieldNameModel obsoleteName = new DDObsoleteFieldNameModel(this);
                    ObsoleteNames.Add(obsoleteName);
                    return obsoleteName;

                case ChildModelNames.EnumeratedFields:
                    DDEnumeratedFieldModel enumField = new DDEnumeratedFieldModel(this);
                    EnumeratedFields.Add(enumField);
                    return enumField;

                case ChildModelNames.ComplexValues:
                    DDComplexFieldValueModel complexValue = new DDComplexFieldValueModel(this);
                    ComplexValues.Add(complexValue);
                    return complexValue;

                case ChildModelNames.PDSContexts:
                    DDFieldPDSContextModel fieldPDSContext = new DDFieldPDSContextModel(this, "");
                    PDSContexts.Add(fieldPDSContext);
                    return fieldPDSContext;

                default:
                    DDObsoleteFieldNameModel deafultObsoleteName = new DDObsoleteFieldNameModel(this);
                    ObsoleteNames.Add(deafultObsoleteName);
                    return deafultObsoleteName;
            }
        }

        /// <summary>
        /// A field has no file of its own, so it saves by asking the parent table to save and
        /// passes forceSaveAll through. While saving is suspended, the base class's suspended
        /// result is returned. With no parent, an error result is returned instead of throwing.
        /// </summary>
        internal override SaveToFileResult SaveModelChanges(bool forceSaveAll = false)
        {
            SaveToFileResult result = null;
            if (ParentTable != null)
            {
                if (!IsSaveToFileSuspended) result = ParentTable.SaveModelChanges(forceSaveAll);
                else result = SaveToFileSuspendedResult();
            }
            else
            {
                result = new SaveToFileResult();
                result.AddError("Cannot save file since the parent table is null");
            }
            return result;
        }

        /// <summary>
        /// Changes the model before checking it: length is forced for fixed-length types and
        /// decimals are zeroed for non-Numeric types. Each rule that fails adds a message and
        /// clears the flag without returning, so several messages can come back at once. The length
        /// check and the decimals-relevance check run only if every earlier rule passed.
        /// </summary>
        public override bool IsModelValid(List<string> errorMessages, bool includeAttributeValidation = true)
        {
            // When a type's minimum and maximum lengths are equal, its length is fixed. For a type
            // whose limits are both 8, a stored length of 20 is rewritten to 8 here.
            if (DataTypes.GetMinimumLength(this[FieldElement.FieldType].Value) == DataTypes.GetMaximumLength(this[FieldElement.FieldType].Value))
            {
                if (this[FieldElement.FieldLength].Value != DataTypes.GetMinimumLength(this[FieldElement.FieldType].Value).ToString())
                    this[FieldElement.FieldLength].SetValue(DataTypes.GetMinimumLength(this[FieldElement.FieldType].Value));
            }
            // Non-Numeric fields always leave this step with decimals "0", which also stops the
            // empty-decimals rule below from firing for them.
            if (this[FieldElement.FieldType].Value != "Numeric" && this[FieldElement.FieldDecimals].Value != "0") this[FieldElement.FieldDecimals].SetValue("0");

            // The base result is the starting point; every later check can only set it to false.
            bool modelIsValid = base.IsModelValid(errorMessages, includeAttributeValidation);

            // String == is ordinal, so "Code" and "code" count as different names here.
            if (ParentTable != null && ParentTable.Fields.Any(f => f[FieldElement.FieldName].Value == this[FieldElement.FieldName].Value && f != this))
            {
                errorMessages.Add(IsModelValidMessage(this[FieldElement.FieldName], "Field names must be unique for the table. There is already a field called '" + this[FieldElement.FieldName].Value + "'"));
                modelIsValid = false;
            }

            if (ParentTable != null)
            {
                // Uniqueness of the verbose name is decided by the table, which is given this
                // field along with the name; each error it returns is attached to the verbose-name
                // element.
                DataDictionaryHelperValidationResult verboseNameIsValid = ParentTable.ChildVerboseNameIsUnique(this[FieldElement.VerboseName].Value, this);
                if (!verboseNameIsValid.IsValid)
                {
                    verboseNameIsValid.Errors.ToList().ForEach(e => { errorMessages.Add(IsModelValidMessage(this[FieldElement.VerboseName], e)); });
                    modelIsValid = false;
                }
            }

            string message = String.Empty;
            // The message filled in by the parse call is reported as is.
            if (!this[FieldElement.DefaultLiteralValue].TryParseValueTo(this[FieldElement.FieldType].Value, ref message))
            {
                errorMessages.Add(IsModelValidMessage(this[FieldElement.DefaultLiteralValue], message));
                modelIsValid = false;
            }

            // Function rules apply only when a default function is chosen; the first rule forbids
            // setting a literal at the same time.
            if (!String.IsNullOrEmpty(this[FieldElement.DefaultFunctionValue].Value))
            {
                if (!String.IsNullOrEmpty(this[FieldElement.DefaultLiteralValue].Value))
                {
                    errorMessages.Add(IsModelValidMessage(this[FieldElement.DefaultFunctionValue], "Both '" + this[FieldElement.DefaultFunctionValue].Label + "' and '" + this[FieldElement.DefaultLiteralValue].Label + "' have values specified. Only one at most should be specified."));
                    modelIsValid = false;
                }
                if (this[FieldElement.DefaultFunctionValue].Value == "GetPwxGuid")
                {
                    if (this[FieldElement.FieldType].Value != "Text")
                    {
                        errorMessages.Add(IsModelValidMessage(this[FieldElement.DefaultFunctionValue], "'GetPwxGuid' is only relevant for 'Text' fields"));
                        modelIsValid = false;
                    }
                    else if (this[FieldElement.FieldLength].Value.ToInt() < 32)
                    {
                        errorMessages.Add(IsModelValidMessage(this[FieldElement.DefaultFunctionValue], "'GetPwxGuid' cannot be used in a field with a " + this[FieldElement.FieldLength].Label.ToLower() + " less than 32"));
                        modelIsValid = false;
                    }
                }
                if (this[FieldElement.DefaultFunctionValue].Value == "NewId" && this[FieldElement.FieldType].Value != "Integer")
                {
                    errorMessages.Add(IsModelValidMessage(this[FieldElement.DefaultFunctionValue], "'NewId' is only relevant for 'Integer' fields"));
                    modelIsValid = false;
                }
                if (this[FieldElement.DefaultFunctionValue].Value == "Now" && (this[FieldElement.FieldType].Value != "Date" && this[FieldElement.FieldType].Value != "Time"))
                {
                    errorMessages.Add(IsModelValidMessage(this[FieldElement.DefaultFunctionValue], "'Now' is only relevant for 'Date' and 'Time' fields"));
                    modelIsValid = false;
                }
            }

            // Read here, but used only when the model is still valid at this point.
            int minLength = DataTypes.GetMinimumLength(this[FieldElement.FieldType].Value);
            int maxLength = DataTypes.GetMaximumLength(this[FieldElement.FieldType].Value);

            // Example: a length of 0 for a type allowing 1 to 254 gives "Value must be between 1
            // and 254 for field type '...'"; for a fixed-length type, only the single value is
            // named.
            if (modelIsValid)
            {
                if (this[FieldElement.FieldLength].Value.ToInt() < minLength || this[FieldElement.FieldLength].Value.ToInt() > maxLength)
                {
                    if (minLength == maxLength)
                    {
                        errorMessages.Add(IsModelValidMessage(this[FieldElement.FieldLength], String.Format("Value must be {0} for {1} '{2}'", maxLength, this[FieldElement.FieldType].Label.ToLower(), this[FieldElement.FieldType].Value)));
                        modelIsValid = false;
                    }
                    else
                    {
                        errorMessages.Add(IsModelValidMessage(this[FieldElement.FieldLength], String.Format("Value must be between {0} and {1} for {2} '{3}'", minLength, maxLength, this[FieldElement.FieldType].Label.ToLower(), this[FieldElement.FieldType].Value)));
                        modelIsValid = false;
                    }
                }
            }

            // Empty decimals is an error only for Numeric fields; non-empty decimals on another
            // type is checked only if nothing has failed yet.
            if (String.IsNullOrEmpty(this[FieldElement.FieldDecimals].Value))
            {
                if (this[FieldElement.FieldType].Value == "Numeric")
                {
                    errorMessages.Add(IsModelValidMessage(this[FieldElement.FieldDecimals], "Value must be specified for " + this[FieldElement.FieldType].Label.ToLower() + " '" + this[FieldElement.FieldType].Value + "'"));
                    modelIsValid = false;
                }
            }
            else if (modelIsValid)
            {
                if (this[FieldElement.FieldDecimals].Value.ToInt() != 0 && this[FieldElement.FieldType].Value != "Numeric")
                {
                    errorMessages.Add(IsModelValidMessage(this[FieldElement.FieldDecimals], "This is only relevant for " + this[FieldElement.FieldType].Label.ToLower() + " 'Numeric'"));
                    modelIsValid = false;
                }
            }

            // Small integer is accepted only for a field named exactly "state", or for any field
            // whose Visible to client value is not "Yes".
            if (this[FieldElement.FieldType].Value == "Small integer" && this[FieldElement.FieldName].Value != "state"
                && this[FieldElement.VisibleToClient].Value == "Yes")
            {
                errorMessages.Add(IsModelValidMessage(this[FieldElement.FieldType], "'Small integer' fields are only allowed for the 'state' field or where "
                    + this[FieldElement.VisibleToClient].Label + " = 'No'"));
                modelIsValid = false;
            }

            // A range end must sit on a type in the numeric-only list and must parse as that type;
            // the two ends are checked separately.
            if (!String.IsNullOrEmpty(this[FieldElement.RangeFrom].Value))
            {
                if (!DataTypes.GetAllTypes(DataTypes.GetAllTypesShortlistTypes.NumericTypesOnly).Contains(this[FieldElement.FieldType].Value))
                {
                    errorMessages.Add(IsModelValidMessage(this[FieldElement.RangeFrom], "Range values are only relevant for numeric fields"));
                    modelIsValid = false;
                }
                else
                {
                    string errorMessage = String.Empty;
                    if (!this[FieldElement.RangeFrom].TryParseValueTo(this[FieldElement.FieldType].Value, ref errorMessage))
                    {
                        errorMessages.Add(IsModelValidMessage(this[FieldElement.RangeFrom], errorMessage));
                        modelIsValid = false;
                    }
                }
            }

            if (!String.IsNullOrEmpty(this[FieldElement.RangeTo].Value))
            {
                if (!DataTypes.GetAllTypes(DataTypes.GetAllTypesShortlistTypes.NumericTypesOnly).Contains(this[FieldElement.FieldType].Value))
                {
                    errorMessages.Add(IsModelValidMessage(this[FieldElement.RangeTo], "Range values are only relevant for numeric fields"));
                    modelIsValid = false;
                }
                else
                {
                    string errorMessage = String.Empty;
                    if (!this[FieldElement.RangeTo].TryParseValueTo(this[FieldElement.FieldType].Value, ref errorMessage))
                    {
                        errorMessages.Add(IsModelValidMessage(this[FieldElement.RangeTo], errorMessage));
                        modelIsValid = false;
                    }
                }
            }

            // Runs only when everything above passed, so both ends have parsed. They are compared
            // as numbers: "10" to "9" fails here, while a text comparison would have let it
            // through.
            if (modelIsValid && !String.IsNullOrEmpty(this[FieldElement.RangeFrom].Value) && !String.IsNullOrEmpty(this[FieldElement.RangeTo].Value) && this[FieldElement.RangeFrom].Value.ToNumeric() > this[FieldElement.RangeTo].Value.ToNumeric())
            {
                errorMessages.Add(IsModelValidMessage(this[FieldElement.RangeFrom], this[FieldElement.RangeFrom].Label + " should not be greater than " + this[FieldElement.RangeTo].Label));
                modelIsValid = false;
            }

            // The 30-character limit applies only to captions shown to the client.
            if (this[FieldElement.Caption].Value.Length > 30 && this[FieldElement.VisibleToClient].Value == "Yes")
            {
                errorMessages.Add(IsModelValidMessage(this[FieldElement.Caption], "Value cannot be greater than 30 characters in length"));
                modelIsValid = false;
            }

            // The type rule and the regex rule have no else between them, so a bad pattern on a
            // non-Text field reports both.
            if (!String.IsNullOrEmpty(this[FieldElement.TextPattern].Value))
            {
                if (this[FieldElement.FieldType].Value != "Text")
                {
                    errorMessages.Add(IsModelValidMessage(this[FieldElement.TextPattern], "This is only supported for Text data type fields"));
                    modelIsValid = false;
                }
                // Matching a sample string forces the pattern to compile; Regex throws
                // ArgumentException for a malformed pattern, and the catch turns that into a
                // message.
                try
                {
                    Regex.IsMatch("ABCD", this[FieldElement.TextPattern].Value);
                }
                catch
                {
                    errorMessages.Add(IsModelValidMessage(this[FieldElement.TextPattern], "This does not appear to be a valid regular expression"));
                    modelIsValid = false;
                }
            }

            return modelIsValid;
        }

        /// <summary>
        /// Walks up the chain: true if the model is the parent table or any ancestor of it.
        /// </summary>
        public override bool IsAncestorOf(BaseModel model) => ParentTable != null && (ParentTable == model || ParentTable.IsAncestorOf(model));

        /// <summary>
        /// The reference checks run only when the item being deleted is a field. An auto-added
        /// field stops the later checks from running. Compound &amp;= on bools evaluates its right
        /// side every time, so every check runs and records its own reasons. The final answer is
        /// then taken from feedback.Success, which also reflects anything the base call recorded.
        /// </summary>
        internal override bool CanDeleteMe(BaseModel itemBeingDeleted, ProcessFeedback feedback)
        {
            bool canDelete = base.CanDeleteMe(itemBeingDeleted, feedback);
            if (canDelete && itemBeingDeleted is DDFieldModel)
            {
                canDelete &= !FieldIsAutoAddedField(feedback);
            }
            if (canDelete && itemBeingDeleted is DDFieldModel)
            {
                canDelete &= !FieldUsedInTableAttributes(feedback);
                canDelete &= !FieldUsedInLinkedDatabase(feedback);
                canDelete &= !FieldUsedInTableJoin(feedback);
                canDelete &= !FieldUsedInServerIndex(feedback);
                canDelete &= !FieldUsedInClientIndex(feedback);
                canDelete &= !FieldUsedInSQLDefinitionExpressions(feedback);
                canDelete &= !FieldUsedInCalculatedField(feedback);
                canDelete &= !FieldUsedInComplexCalculatedValue(feedback);
                canDelete = feedback.Success;
            }
            return canDelete;
        }

        /// <summary>
        /// The message lists every auto-added field name, not just this one.
        /// </summary>
        private bool FieldIsAutoAddedField(ProcessFeedback feedback)
        {
            bool isAutoAddedField = AutoAddedFields.GetAllTypes().Contains(this[FieldElement.FieldName].Value);
            if (isAutoAddedField)
            {
                feedback.AddException("Cannot delete auto-created fields " + String.Join(", ", AutoAddedFields.GetAllTypes()));
            }
            return isAutoAddedField;
        }

        /// <summary>
        /// |= evaluates each call, so all four table attributes are searched and each match is
        /// reported.
        /// </summary>
        private bool FieldUsedInTableAttributes(ProcessFeedback feedback)
        {
            bool fieldUsed = false;
            fieldUsed |= FieldUsedInTableAttribute(ParentTable[TableElement.UpdateKeyField], feedback);
            fieldUsed |= FieldUsedInTableAttribute(ParentTable[TableElement.DisplayKeyField], feedback);
            fieldUsed |= FieldUsedInTableAttribute(ParentTable[TableElement.PDSClientKeyExpression], feedback);
            fieldUsed |= FieldUsedInTableAttribute(ParentTable[TableElement.ClientRuleExpression], feedback);
            return fieldUsed;
        }

        private bool FieldUsedInTableAttribute(DDElementModel expression, ProcessFeedback feedback)
        {
            bool fieldUsed = false;
            // The expression text is matched as is, so this match is case-sensitive; the
            // client-index check lowers both sides first.
            if (expression.Value.ContainsWholeWord(this[FieldElement.FieldName].Value))
            {
                feedback.AddException("Table '" + ParentTable[TableElement.TableName].Value + "' " + expression.Label.ToLower() + " contains field '" + this[FieldElement.FieldName].Value + "'");
                fieldUsed = true;
            }
            return fieldUsed;
        }

        private bool FieldUsedInLinkedDatabase(ProcessFeedback feedback)
        {
            bool fieldUsed = false;
            // Only linked databases whose link table is this table and whose link field is this
            // field count.
            foreach (DDLinkedDatabaseModel linkedDatabase in ParentTable.ParentDatabase.LinkedDatabases.Where(d => d[LinkedDatabaseElement.LinkTable].Value == ParentTable[TableElement.TableName].Value && d[LinkedDatabaseElement.LinkField].Value == this[FieldElement.FieldName].Value).ToList())
            {
                feedback.AddException("Linked database '" + linkedDatabase[LinkedDatabaseElement.Name].Value + "' uses field '" + this[FieldElement.FieldName].Value + "' to link its contents");
                fieldUsed = true;
            }
            return fieldUsed;
        }
        private bool FieldUsedInTableJoin(ProcessFeedback feedback)
        {
            bool fieldUsed = false;
            // Joins are checked in both directions. Where this table is the parent, the parent
            // side of the join fields is compared; where it is the child, the child side. Only
            // join fields typed "Field" count, and the message names the table at the other end.
            foreach (string tableName in ParentTable.Joins.Where(j => j[TableJoinElement.ParentTable].Value == ParentTable[TableElement.TableName].Value && j.Fields.Any(f => f[FieldJoinElement.ParentJoinType].Value == "Field" && f[FieldJoinElement.ParentValue].Value == this[FieldElement.FieldName].Value)).Select(j => j[TableJoinElement.ChildTable].Value).ToList())
            {
                feedback.AddException("Table join to table '" + tableName + "' contains field '" + this[FieldElement.FieldName].Value + "'");
                fieldUsed = true;
            }
            foreach (string tableName in ParentTable.Joins.Where(j => j[TableJoinElement.ChildTable].Value == ParentTable[TableElement.TableName].Value && j.Fields.Any(f => f[FieldJoinElement.ChildJoinType].Value == "Field" && f[FieldJoinElement.ChildValue].Value == this[FieldElement.FieldName].Value)).Select(j => j[TableJoinElement.ParentTable].Value).ToList())
            {
                feedback.AddException("Table join to table '" + tableName + "' contains field '" + this[FieldElement.FieldName].Value + "'");
                fieldUsed = true;
            }
            return fieldUsed;
        }
        private bool FieldUsedInServerIndex(ProcessFeedback feedback)
        {
            bool fieldUsed = false;
            // Index field names are compared exactly.
            foreach (string indexName in ParentTable.ServerIndexes.Where(i => i.Fields.Any(f => f[IndexFieldElement.FieldName].Value == this[FieldElement.FieldName].Value)).Select(i => i[IndexElement.IndexName].Value).ToList())
            {
                feedback.AddException("Server Index '" + indexName + "' contains field '" + this[FieldElement.FieldName].Value + "'");
                fieldUsed = true;
            }
            return fieldUsed;
        }

        private bool FieldUsedInClientIndex(ProcessFeedback feedback)
        {
            bool fieldUsed = false;
            // Both the expression and the SQL Server expression are lowered together with the
            // name, so the match ignores case.
            foreach (DDClientIndexModel clientIndex in ParentTable.ClientIndexes.Where(i => i[ClientIndexElement.Expression].Value.ToLower().ContainsWholeWord(this[FieldElement.FieldName].Value.ToLower()) || i[ClientIndexElement.SqlServerExpression].Value.ToLower().ContainsWholeWord(this[FieldElement.FieldName].Value.ToLower())).ToList())
            {
                feedback.AddException("Client index '" + clientIndex[ClientIndexElement.IndexName].Value + "' contains field '" + this[FieldElement.FieldName].Value + "'");
                fieldUsed = true;
            }
            return fieldUsed;
        }

        private bool FieldUsedInSQLDefinitionExpressions(ProcessFeedback feedback)
        {
            bool fieldUsed = false;
            // Six where clauses per SQL definition are searched. A definition whose only included
            // field is this one also blocks deletion; definitions that include other fields as
            // well lose this field later in DeleteMyReferences.
            foreach (DDSqlDefinitionModel sqlModel in ParentTable.SqlDefinitions)
            {
                fieldUsed |= FieldUsedInSQLDefinitionExpression(sqlModel[SqlDefinitionElement.NavigateWhereClause], sqlModel[SqlDefinitionElement.SqlId].Value, feedback);
                fieldUsed |= FieldUsedInSQLDefinitionExpression(sqlModel[SqlDefinitionElement.NextWhereClause], sqlModel[SqlDefinitionElement.SqlId].Value, feedback);
                fieldUsed |= FieldUsedInSQLDefinitionExpression(sqlModel[SqlDefinitionElement.PreviousWhereClause], sqlModel[SqlDefinitionElement.SqlId].Value, feedback);
                fieldUsed |= FieldUsedInSQLDefinitionExpression(sqlModel[SqlDefinitionElement.ReadwhereClause], sqlModel[SqlDefinitionElement.SqlId].Value, feedback);
                fieldUsed |= FieldUsedInSQLDefinitionExpression(sqlModel[SqlDefinitionElement.UniqueWhereClause], sqlModel[SqlDefinitionElement.SqlId].Value, feedback);
                fieldUsed |= FieldUsedInSQLDefinitionExpression(sqlModel[SqlDefinitionElement.UpdateWhereClause], sqlModel[SqlDefinitionElement.SqlId].Value, feedback);

                // Count is 1 here, so FirstOrDefault always returns an item.
                if (sqlModel.IncludedFields.Count == 1 && sqlModel.IncludedFields.FirstOrDefault()[SqlDefinitionIncludedFieldElement.Name].Value == this[FieldElement.FieldName].Value)
                {
                    feedback.AddException("SQL Definition '" + sqlModel[SqlDefinitionElement.SqlId].Value + "' only includes the field '" + this[FieldElement.FieldName].Value + "'");
                    fieldUsed = true;
                }
            }
            return fieldUsed;
        }

        private bool FieldUsedInSQLDefinitionExpression(DDElementModel expression, string sqlDefinitionName, ProcessFeedback feedback)
        {
            bool fieldUsed = false;
            if (expression.Value.ContainsWholeWord(this[FieldElement.FieldName].Value))
            {
                feedback.AddException("SQL Definition '" + sqlDefinitionName + "', " + expression.Label.ToLower() + " contains field '" + this[FieldElement.FieldName].Value + "'");
                fieldUsed = true;
            }
            return fieldUsed;
        }

        /// <summary>
        /// Calculated-field items refer to fields by verbose name, so that is what is compared,
        /// though the message shows the field name.
        /// </summary>
        private bool FieldUsedInCalculatedField(ProcessFeedback feedback)
        {
            bool fieldUsed = false;
            foreach (DDCalculatedFieldModel calculatedField in ParentTable.CalculatedFields)
            {
                if (calculatedField.Items.Any(i => i[CalculatedFieldItemElement.ItemVerboseName].Value == this[FieldElement.VerboseName].Value))
                {
                    feedback.AddException("Calculated field '" + calculatedField[CalculatedFieldElement.VerboseName].Value + "' contains field '" + this[FieldElement.FieldName].Value + "'");
                    fieldUsed = true;
                }
            }
            return fieldUsed;
        }

        /// <summary>
        /// Searches this table's other fields with no join restriction, then follows every join in
        /// which this table is the parent.
        /// </summary>
        private bool FieldUsedInComplexCalculatedValue(ProcessFeedback feedback)
        {
            bool fieldUsed = false;
            fieldUsed |= FieldUsedInComplexCalculatedValue(ParentTable, String.Empty, feedback);
            foreach (DDTableJoinModel join in ParentTable.Joins.Where(j => j[TableJoinElement.ParentTable].Value == ParentTable[TableElement.TableName].Value))
            {
                fieldUsed |= FieldUsedInComplexCalculatedValue(join, String.Empty, feedback);
            }
            return fieldUsed;
        }

        /// <summary>
        /// Flattens fields to complex values to methods to parameters. A parameter matches when its
        /// source type is "Field", its source value is this field's name, and, for a join path, its
        /// SourceJoin equals that path exactly. An empty joinName accepts any SourceJoin.
        /// </summary>
        private bool FieldUsedInComplexCalculatedValue(DDTableModel table, String joinName, ProcessFeedback feedback)
        {
            List<DDComplexMethodParameterModel> childModelsThatReferToOurElement = table.Fields.Where(f => f != this).SelectMany(f => f.ComplexValues).SelectMany(cv => cv.ComplexMethods).SelectMany(cm => cm.Parameters).Where(p => p[ComplexMethodParameterElement.SourceValueType].Value == "Field" && p[ComplexMethodParameterElement.SourceValue].Value == this[FieldElement.FieldName].Value && (String.IsNullOrEmpty(joinName) || p[ComplexMethodParameterElement.SourceJoin].Value == joinName)).ToList();
            childModelsThatReferToOurElement.ForEach(p => feedback.AddException($"Table '{p.ParentMethod.ParentComplexFieldValue.ParentField.ParentTable[TableElement.TableName].Value}', field '{p.ParentMethod.ParentComplexFieldValue.ParentField[FieldElement.FieldName].Value}', complex method '{p.ParentMethod[ComplexMethodElement.FunctionName].Value}', parameter '{p[ComplexMethodParameterElement.ParameterName].Value}' uses field '{this[FieldElement.FieldName].Value}' as its value"));
            return childModelsThatReferToOurElement.Count > 0;
        }

        /// <summary>
        /// Builds the join path with the newest join name first, separated by "|". Starting from
        /// empty, join A gives "A"; then B below it gives "B|A", and that full string is what
        /// child-table parameters must carry as SourceJoin. A join whose name already appears
        /// followed by "|" is not followed again, which ends cyclic join chains.
        /// </summary>
        private bool FieldUsedInComplexCalculatedValue(DDTableJoinModel parentJoin, String parentJoinName, ProcessFeedback feedback)
        {
            bool fieldUsed = false;
            if (!parentJoinName.Contains(parentJoin[TableJoinElement.Name].Value + "|"))
            {
                if (String.IsNullOrEmpty(parentJoinName))
                {
                    parentJoinName = parentJoin[TableJoinElement.Name].Value;
                }
                else
                {
                    parentJoinName = parentJoin[TableJoinElement.Name].Value + "|" + parentJoinName;
                }

                // The child table is searched with the extended path, and then its own parent-side
                // joins are followed in turn.
                DDTableModel childTable = parentJoin.ChildTable;
                fieldUsed = FieldUsedInComplexCalculatedValue(childTable, parentJoinName, feedback);
                foreach (DDTableJoinModel join in childTable.Joins.Where(j => j[TableJoinElement.ParentTable].Value == childTable[TableElement.TableName].Value))
                {
                    fieldUsed |= FieldUsedInComplexCalculatedValue(join, parentJoinName, feedback);
                }
            }
            return fieldUsed;
        }

        /// <summary>
        /// Three stages, each running only if the previous ones succeeded. First the field's
        /// seeding data is deleted and saved. Next, the field is removed from SQL definition
        /// included and excluded-update lists, without a save in this method. Last, it is removed
        /// from data queries on this table, and the database is saved only if something was
        /// removed.
        /// </summary>
        internal override bool DeleteMyReferences(BaseModel itemBeingDeleted, ProcessFeedback feedback)
        {
            bool allReferencesDeleted = base.DeleteMyReferences(itemBeingDeleted, feedback);
            if (allReferencesDeleted)
            {
                ParentTable.SeedingData.DeleteField(this[FieldElement.FieldName].Value);
                SaveToFileResult result = ParentTable.SeedingData.SaveToFile();
                allReferencesDeleted = allReferencesDeleted && result.SaveSuccessful;
                // Save errors are copied into feedback whether or not the save succeeded.
                result.Errors.ToList().ForEach(e => feedback.AddException(e));
            }

            if (allReferencesDeleted)
            {
                foreach (DDSqlDefinitionModel sqlDefinition in ParentTable.SqlDefinitions)
                {
                    // ToList takes a snapshot so RemoveFromParent can change the underlying
                    // collection while the loop runs.
                    foreach (DDSqlDefinitionIncludedFieldModel includedField in sqlDefinition.IncludedFields.Where(f => f[SqlDefinitionIncludedFieldElement.Name].Value == this[FieldElement.FieldName].Value).ToList())
                    {
                        includedField.RemoveFromParent();
                    }

                    foreach (DDSqlDefinitionExcludedUpdateFieldModel excludedUpdateField in sqlDefinition.ExcludedUpdateFields.Where(f => f[SqlDefinitionExcludedUpdateFieldElement.Name].Value == this[FieldElement.FieldName].Value).ToList())
                    {
                        excludedUpdateField.RemoveFromParent();
                    }
                }
            }

            if (allReferencesDeleted)
            {
                bool somethingDeleted = false;
                foreach (DDDataQueryModel dataQuery in ParentTable.ParentDatabase.DataQueries.Where(q => q[DataQueryElement.PrimaryTable].Value == ParentTable[TableElement.TableName].Value))
                {
                    // Only query fields and sequence fields typed "Field" that name this field are
                    // removed; here, unlike the seeding-data save, errors are reported only when
                    // the save fails.
                    foreach (DDDataQueryFieldModel field in dataQuery.Fields.Where(f => f[DataQueryFieldElement.ValueType].Value == "Field" && f[DataQueryFieldElement.Value].Value == this[FieldElement.FieldName].Value).ToList())
                    {
                        field.RemoveFromParent();
                        somethingDeleted = true;
                    }
                    foreach (DDDataQuerySequenceFieldModel field in dataQuery.SequenceFields.Where(f => f[DataQuerySequenceFieldElement.ValueType].Value == "Field" && f[DataQuerySequenceFieldElement.Value].Value == this[FieldElement.FieldName].Value).ToList())
                    {
                        field.RemoveFromParent();
                        somethingDeleted = true;
                    }
                }
                if (somethingDeleted)
                {
                    SaveToFileResult result = ParentTable.ParentDatabase.SaveToFile();
                    allReferencesDeleted &= result.SaveSuccessful;
                    if (!result.SaveSuccessful) result.Errors.ToList().ForEach(e => feedback.AddException(e));
                }
            }

            return allReferencesDeleted;
        }

        /// <summary>
        /// Only the exact lowercase string "c#" selects the .NET type; any other value, including
        /// "C#", gives the SQL type.
        /// </summary>
        public string GetDataType(String language)
        {
            if (language == "c#") return GetDotNetDataType();
            else return GetSqlDataType();
        }

        /// <summary>
        /// Nullability from IsNullable is passed so Date and Time fields can map to nullable .NET
        /// types.
        /// </summary>
        public string GetDotNetDataType() => this[FieldElement.FieldType].Value.FromDataTypeToDotNetType(IsNullable());

        public string GetSqlDataType() => this[FieldElement.FieldType].Value.FromDataTypeToSqlDataType();

        /// <summary>
        /// Date fields are nullable except the two named creation and modification stamps; Time
        /// fields always are.
        /// </summary>
        public bool IsNullable() => (this[FieldElement.FieldType].Value == "Date" && this[FieldElement.FieldName].Value != "datecreated" && this[FieldElement.FieldName].Value != "datemodified")
            || this[FieldElement.FieldType].Value == "Time";

        /// <summary>
        /// Same test as FieldIsAutoAddedField, but without writing to feedback.
        /// </summary>
        public bool IsAutoAddedField => AutoAddedFields.GetAllTypes().Contains(this[FieldElement.FieldName].Value);

        /// <summary>
        /// With no literal, the type's default comes from DataTypes, and only Numeric passes its
        /// decimals. For example, Numeric with 2 decimals asks for GetDefaultValue("Numeric", 2). A
        /// Logical literal is lowercased, so "True" becomes "true"; any other literal is returned
        /// unchanged.
        /// </summary>
        public string GetFullDefaultValue()
        {
            string defaultValue = String.Empty;
            if (String.IsNullOrEmpty(this[FieldElement.DefaultLiteralValue].Value))
            {
                if (this[FieldElement.FieldType].Value == "Numeric") defaultValue = DataTypes.GetDefaultValue(this[FieldElement.FieldType].Value, this[FieldElement.FieldDecimals].Value.ToInt());
                else defaultValue = DataTypes.GetDefaultValue(this[FieldElement.FieldType].Value, 0);
            }
            else if (this[FieldElement.FieldType].Value == "Logical") defaultValue = this[FieldElement.DefaultLiteralValue].Value.ToLower();
            else defaultValue = this[FieldElement.DefaultLiteralValue].Value;
            return defaultValue;
        }

        //Sections on screen
        private static class ModelDisplaySections
        {
            #region Section Names
            /// <summary>
            /// GetAllSections registers these in the order below; no element in Initialise is
            /// placed in PersonalDataSearch.
            /// </summary>
            public const string Identity = "Identity";
            public const string FieldType = "Field type";
            public const string General = "General";
            public const string Validations = "Validations";
            public const string PersonalDataSearch = "Personal Data Search";
            public const string ClientProperties = "Client";
            #endregion

            public static string[] GetAllSections() => new string[] {Identity, FieldType, General, Validations, PersonalDataSearch, ClientProperties };
        }

        //Child model souce names
        private static class ChildModelNames
        {
            /// <summary>
            /// These keys pair each child list with its name in GetAllChildCollections and
            /// GetNewChildElementModel; the PDS context key differs from its property name.
            /// </summary>
            public const string ObsoleteNames = "ObsoleteNames";
            public const string EnumeratedFields = "EnumeratedFields";
            public const string ComplexValues = "ComplexValues";
            public const string PDSContexts = "PersonalDataSearchContexts";
        }
    }
}
