/*
 * Models one pair of matched values inside a table join, each side being either a field name or a
 * literal (the code tests for "Field" and "Literal"), optionally cut down to a character range. An
 * instance belongs to a DDTableJoinModel: field names are resolved against that join's ParentTable
 * and ChildTable, shortlists are refreshed from those tables, and saving is passed up to the join.
 * IsModelValid checks that both tables and any named fields exist, that lengths, types and
 * decimals agree, and that literals parse as the other side's field type, using
 * ValidateFieldLength and GetTextPosition for the range arithmetic. The Get…Value methods hand one
 * side's settings and data type to callers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Pegasus.Opera3SE.DataDictionaryHelper.ExtensionMethods;
using Pegasus.Opera3SE.DataDictionaryHelper.Constants;

namespace Pegasus.Opera3SE.DataDictionaryHelper.Models
{
    public class DDFieldJoinModel : BaseModel
    {
        #region Public methods

        public override string GetElementId()
        {
            // The hidden JoinId element identifies this pair; SetDefaultModelValues fills it.
            return this[FieldJoinElement.JoinId].Value;
        }

        #endregion

        #region Constructor and initialise

        public DDFieldJoinModel()
        {
            Initialise();
        }

        public DDFieldJoinModel(DDTableJoinModel parentJoin)
        {
            Initialise();
            ParentJoin = parentJoin;
        }

        private void Initialise()
        {
            // The sections must be registered before the elements below are placed into them with
            // InSection.
            RegisterDisplaySections(ModelDisplaySections.GetAllSections());

            // Parent-side elements take positions 1 to 4 in the parent section, in the order type,
            // value, start and end.
            AddModelElement(FieldJoinElement.ParentJoinType.ToString(), "Parent type")
                .WithElementType(ElementValueType.Text)
                .WithDefaultValue("Field")
                .WithRequired(true)
                .WithShortlist(FieldJoinValueTypes.GetAllTypes())
                .WithUserEditibility(UserEditableTypes.ReadOnlyWhenSealed)
                .InSection(ModelDisplaySections.ParentTable, 1);

            // The shortlist for this value is filled from the parent table's fields by
            // RefreshDynamicShortlistData.
            AddModelElement(FieldJoinElement.ParentValue.ToString(), "Parent value")
                .WithElementType(ElementValueType.Text)
                .WithDynamicShortlist(DynamicShortlistTypes.FieldListPlusCommonLiteralValues, true)
                .WithRequired(true)
                .WithUserEditibility(UserEditableTypes.ReadOnlyWhenSealed)
                .InSection(ModelDisplaySections.ParentTable, 2);

            // The start defaults to the "<<Start of text>>" marker, which GetTextPosition turns
            // into position 1.
            AddModelElement(FieldJoinElement.ParentValueStart.ToString(), "Parent value start")
                .WithElementType(ElementValueType.Text)
                .WithDefaultValue("<<Start of text>>")
                .WithShortlist(TextPositionTypes.GetAllTypes(true, false))
                .WithRequired(true)
                .WithUserEditibility(UserEditableTypes.ReadOnlyWhenSealed)
                .InSection(ModelDisplaySections.ParentTable, 3);

            // The end defaults to the "<<End of text>>" marker, which GetTextPosition turns into
            // the field's full length.
            AddModelElement(FieldJoinElement.ParentValueEnd.ToString(), "Parent value end")
                .WithElementType(ElementValueType.Text)
                .WithDefaultValue("<<End of text>>")
                .WithShortlist(TextPositionTypes.GetAllTypes(false, true))
                .WithRequired(true)
                .WithUserEditibility(UserEditableTypes.ReadOnlyWhenSealed)
                .InSection(ModelDisplaySections.ParentTable, 4);

            // Always hidden, so it cannot be edited on screen and is set only from code.
            AddModelElement(FieldJoinElement.JoinId.ToString(), "Join id")
                .WithElementType(ElementValueType.Text)
                .WithVisibility(VisibilityTypes.AlwaysHidden);

            // Child-side elements mirror the parent side, positions 1 to 4 in the child section.
            AddModelElement(FieldJoinElement.ChildJoinType.ToString(), "Child type")
                .WithElementType(ElementValueType.Text)
                .WithDefaultValue("Field")
                .WithRequired(true)
                .WithShortlist(FieldJoinValueTypes.GetAllTypes())
                .WithUserEditibility(UserEditableTypes.ReadOnlyWhenSealed)
                .InSection(ModelDisplaySections.ChildTable, 1);

            AddModelElement(FieldJoinElement.ChildValue.ToString(), "Child value")
                .WithElementType(ElementValueType.Text)
                .WithDynamicShortlist(DynamicShortlistTypes.FieldListPlusCommonLiteralValues, true)
                .WithRequired(true)
                .WithUserEditibility(UserEditableTypes.ReadOnlyWhenSealed)
                .InSection(ModelDisplaySections.ChildTable, 2);

            AddModelElement(FieldJoinElement.ChildValueStart.ToString(), "Child value start")
                .WithElementType(ElementValueType.Text)
                .WithDefaultValue("<<Start of text>>")
                .WithShortlist(TextPositionTypes.GetAllTypes(true, false))
                .WithRequired(true)
                .WithUserEditibility(UserEditableTypes.ReadOnlyWhenSealed)
                .InSection(ModelDisplaySections.ChildTable, 3);

            AddModelElement(FieldJoinElement.ChildValueEnd.ToString(), "Child value end")
                .WithElementType(ElementValueType.Text)
                .WithDefaultValue("<<End of text>>")
                .WithShortlist(TextPositionTypes.GetAllTypes(false, true))
                .WithRequired(true)
                .WithUserEditibility(UserEditableTypes.ReadOnlyWhenSealed)
                .InSection(ModelDisplaySections.ChildTable, 4);
        }

        #endregion

        #region Public properties

        /// <summary>
        /// Typed access to the elements: the enum member's name is the string key used in
        /// Initialise.
        /// </summary>
        public DDElementModel this[FieldJoinElement element]
        {
            get { return this[element.ToString()]; }
            set { this[element.ToString()] = value; }
        }

        #endregion

        #region Model methods

        public override void SetDefaultModelValues()
        {
            // A new GUID with its hyphens removed gives a 32-character hex id, so each call yields
            // a fresh JoinId.
            this[FieldJoinElement.JoinId].SetValue(Guid.NewGuid().ToString().Replace("-", String.Empty), false, false, false);
        }

        protected override string ParentElementName
        {
            get { return "Field"; }
        }

        public override void RefreshDynamicShortlistData()
        {
            // Without a parent join there are no tables to list, so only the base refresh runs.
            if (ParentJoin != null)
            {
                // Each side's shortlist comes from its own table: parent value from the join's
                // parent table, child value from its child table.
                this[FieldJoinElement.ParentValue].RefreshDynamicShortlistFromTable(ParentJoin.ParentTable);
                this[FieldJoinElement.ChildValue].RefreshDynamicShortlistFromTable(ParentJoin.ChildTable);
            }

            base.RefreshDynamicShortlistData();
        }

        #endregion

        #region Parents and ancestors

        /// <summary>
        /// Parent join model
        /// </summary>
        public DDTableJoinModel ParentJoin { get; set; }

        public override void SetParent(BaseModel parentModel, bool addToParentItemCollection = true)
        {
            // The cast throws InvalidCastException if parentModel is not a DDTableJoinModel.
            ParentJoin = (DDTableJoinModel) parentModel;

            if (addToParentItemCollection)
            {
                // Passing false only sets the back-reference, for callers that have already placed
                // this model in the join's Fields list.
                ParentJoin.Fields.Add(this);
            }
        }

        public override void RemoveFromParent()
        {
            if (ParentJoin != null &&
                ParentJoin.Fields.Contains(this))
            {
                ParentJoin.Fields.Remove(this);
            }
        }

        /// <summary>
        /// Resolves the parent value to a field of the join's parent table by name; null when the
        /// parent type is not "Field", when the table is null, or when no field name matches.
        /// ValidateFieldLength receives this value.
        /// </summary>
        public DDFieldModel ParentField
        {
            get
            {
                DDFieldModel parentField = null;
                if (this[FieldJoinElement.ParentJoinType].Value == "Field" && ParentJoin.ParentTable != null)
                {
                    parentField = ParentJoin.ParentTable.Fields.FirstOrDefault(f => f[FieldElement.FieldName].Value == this[FieldJoinElement.ParentValue].Value);
                }

                return parentField;
            }
        }

        /// <summary>
        /// Same lookup as ParentField but on the child side, against the join's child table.
        /// </summary>
        public DDFieldModel ChildField
        {
            get
            {
                DDFieldModel childField = null;
                if (this[FieldJoinElement.ChildJoinType].Value == "Field" && ParentJoin.ChildTable != null)
                {
                    childField = ParentJoin.ChildTable.Fields.FirstOrDefault(f => f[FieldElement.FieldName].Value == this[FieldJoinElement.ChildValue].Value);
                }

                return childField;
            }
        }

        #endregion

        #region SaveToFile overrides

        /// <summary>
        /// Changes are saved by asking the parent join to save itself, so this model is written out
        /// together with its join.
        /// </summary>
        internal override SaveToFileResult SaveModelChanges(bool forceSaveAll = false)
        {
            SaveToFileResult result = null;

            if (ParentJoin != null)
            {
                if (!IsSaveToFileSuspended)
                {
                    result = ParentJoin.SaveModelChanges(forceSaveAll);
                }
                else
                {
                    // While saving is suspended, the base class's suspended result is returned and
                    // the join is not asked to save.
                    result = SaveToFileSuspendedResult();
                }
            }
            else
            {
                // With no parent join nothing can be written, so an error result is returned
                // rather than null.
                result = new SaveToFileResult();
                result.AddError("Cannot save file since the parent join is null");
            }

            return result;
        }

        #endregion

        #region Validation

        public override bool IsModelValid(List<string> errorMessages, bool includeAttributeValidation = true)
        {
            bool appearsValid = true;

            // appearsValid starts true, so the base validation always runs here.
            appearsValid = appearsValid && base.IsModelValid(errorMessages, includeAttributeValidation);

            // Both tables come from the parent join; a missing join makes both null and produces
            // both messages below.
            DDTableModel parentTable = ParentJoin?.ParentTable;
            DDTableModel childTable = ParentJoin?.ChildTable;
            string parentFieldType = String.Empty;
            string childFieldType = String.Empty;

            if (parentTable == null)
            {
                errorMessages.Add("Parent table cannot be found");
                appearsValid = false;
            }
            if (childTable == null)
            {
                errorMessages.Add("Child table cannot be found");
                appearsValid = false;
            }
            // The field checks run only when the base checks passed and both tables exist, so
            // parentTable and childTable are not null inside this block.
            if (appearsValid)
            {
                DDFieldModel parentField = null;
                if (this[FieldJoinElement.ParentJoinType].Value == "Field")
                {
                    parentField = parentTable.Fields.FirstOrDefault(f => f[FieldElement.FieldName].Value == this[FieldJoinElement.ParentValue].Value);

                    if (parentField == null)
                    {
                        errorMessages.Add(IsModelValidMessage(this[FieldJoinElement.ParentValue], "Field does not exist"));
                        appearsValid = false;
                    }
                    else
                    {
                        parentFieldType = parentField[FieldElement.FieldType].Value;
                    }
                }
                DDFieldModel childField = null;
                if (this[FieldJoinElement.ChildJoinType].Value == "Field")
                {
                    childField = childTable.Fields.FirstOrDefault(f => f[FieldElement.FieldName].Value == this[FieldJoinElement.ChildValue].Value);

                    if (childField == null)
                    {
                        errorMessages.Add(IsModelValidMessage(this[FieldJoinElement.ChildValue], "Field does not exist"));
                        appearsValid = false;
                    }
                    else
                    {
                        childFieldType = childField[FieldElement.FieldType].Value;
                    }
                }
                // When one side is not a named field, it takes the other side's type so a literal
                // can be checked against it. Example: parent Literal "01" with child Field of type
                // Numeric gives parentFieldType "Numeric", and the literal check below parses "01"
                // as Numeric.
                if (string.IsNullOrEmpty(parentFieldType))
                {
                    parentFieldType = childFieldType;
                }
                if (string.IsNullOrEmpty(childFieldType))
                {
                    childFieldType = parentFieldType;
                }

                // Both lengths stay 0 unless ValidateFieldLength sets them.
                int parentFieldLength = 0;
                int childFieldLength = 0;
                // Validate the parent and child field lengths
                appearsValid = appearsValid && ValidateFieldLength(ParentField, this[FieldJoinElement.ParentJoinType], this[FieldJoinElement.ParentValue],
                                    this[FieldJoinElement.ParentValueStart], this[FieldJoinElement.ParentValueEnd], ref parentFieldLength, errorMessages);
                // The && short-circuits, so the child side is not checked, and childFieldLength
                // stays 0, once the parent side or anything earlier has failed.
                appearsValid = appearsValid && ValidateFieldLength(ChildField, this[FieldJoinElement.ChildJoinType], this[FieldJoinElement.ChildValue],
                                    this[FieldJoinElement.ChildValueStart], this[FieldJoinElement.ChildValueEnd], ref childFieldLength, errorMessages);

                // The length comparison applies only when both sides are fields; a literal's
                // length never triggers this message.
                if (parentFieldLength != childFieldLength && this[FieldJoinElement.ChildJoinType].Value == "Field" && this[FieldJoinElement.ParentJoinType].Value == "Field")
                {
                    errorMessages.Add("Data types or lengths of the two fields do not match");
                    appearsValid = false;
                }

                // For the primary field (the field defined on the DDTableModel and not the joined table), check that we don't have numeric decimals mismatch.
                // We don't mind for literal or calculated values as we can just use an appropriate formula to make it right
                if (appearsValid && this[FieldJoinElement.ParentJoinType].Value == "Field" &&
                                    this[FieldJoinElement.ChildJoinType].Value == "Field")
                {
                    // Reached only when both sides are fields and everything so far passed, so
                    // parentField and childField were found above. Type and decimals must then be
                    // equal as strings.
                    if (childField[FieldElement.FieldType].Value != parentField[FieldElement.FieldType].Value ||
                         childField[FieldElement.FieldDecimals].Value != parentField[FieldElement.FieldDecimals].Value)
                    {
                        errorMessages.Add("Data types or lengths of the two fields do not match");
                        appearsValid = false;
                    }
                }
                
                // If any of the join values have been specified as a literal, then make sure they agree with their corresponding fieldtype
                if (appearsValid && this[FieldJoinElement.ParentJoinType].Value == "Literal" && !string.IsNullOrEmpty(parentFieldType))
                {
                    // dummy receives the parse failure text, which becomes the error message for
                    // this element.
                    string dummy = string.Empty;
                    if (!this[FieldJoinElement.ParentValue].TryParseValueTo(parentFieldType, ref dummy, true))
                    {
                        errorMessages.Add(IsModelValidMessage(this[FieldJoinElement.ParentValue], dummy));
                        appearsValid = false;
                    }
                }
                // Same check for a child literal against the type taken from the child field or,
                // failing that, the parent field.
                if (appearsValid && this[FieldJoinElement.ChildJoinType].Value == "Literal" && !string.IsNullOrEmpty(childFieldType))
                {
                    string dummy = string.Empty;
                    if (!this[FieldJoinElement.ChildValue].TryParseValueTo(childFieldType, ref dummy, true))
                    {
                        errorMessages.Add(IsModelValidMessage(this[FieldJoinElement.ChildValue], dummy));
                        appearsValid = false;
                    }
                }
            }

            return appearsValid;
        }

        /// <summary>
        /// Determines the actual field length (ie the width in chars required to handle a value stored in that field)
        /// </summary>
        private bool ValidateFieldLength(DDFieldModel field, DDElementModel fieldJoinType, DDElementModel fieldValue,
                                         DDElementModel fieldTextStart, DDElementModel fieldTextEnd, ref int actualFieldLength,
                                         List<string> errorMessages)
        {
            bool appearsValid = true;
            if (fieldJoinType.Value == "Literal")
            {
                // A literal's length is its character count, e.g. "AB" gives 2.
                actualFieldLength = fieldValue.Value.Length;
            }
            else
            {
                if (field == null)
                {
                    errorMessages.Add(IsModelValidMessage(fieldValue, "Cannot find field"));
                    appearsValid = false;
                }
                if (appearsValid)
                {
                    // A field's length is its FieldLength element converted with ToInt.
                    actualFieldLength = field[FieldElement.FieldLength].Value.ToInt();
                }
            }

            if (appearsValid)
            {
                // The range checks run only when start or end is not its default marker; otherwise
                // actualFieldLength keeps the full length.
                if (fieldTextStart.Value != "<<Start of text>>" ||
                    fieldTextEnd.Value != "<<End of text>>")
                {
                    // Use the calculated the part of the field that will be used int the join

                    int startPosition = GetTextPosition(fieldTextStart.Value, actualFieldLength);
                    int endPosition = GetTextPosition(fieldTextEnd.Value, actualFieldLength);

                    // A partial range is allowed only when the join type of this side is "Field".
                    if (fieldTextStart.Value != "<<Start of text>>" && fieldJoinType.Value != "Field")
                    {
                        errorMessages.Add(IsModelValidMessage(fieldTextStart, "Partial text can only be selected for " + fieldJoinType.Label + " of Field"));
                        appearsValid = false;
                    }

                    if (fieldTextEnd.Value != "<<End of text>>" && fieldJoinType.Value != "Field")
                    {
                        errorMessages.Add(IsModelValidMessage(fieldTextEnd, "Partial text can only be selected for " + fieldJoinType.Label + " of Field"));
                        appearsValid = false;
                    }
                    
                    // Non-text fields cannot be cut. At least one of the two messages is added,
                    // since this block is entered only when start or end differs from its marker.
                    if (field != null && field[FieldElement.FieldType].Value != "Text")
                    {
                        if (fieldTextStart.Value != "<<Start of text>>")
                        {
                            errorMessages.Add(IsModelValidMessage(fieldTextStart, "Partial text can only be selected for text fields"));
                        }
                        if (fieldTextEnd.Value != "<<End of text>>")
                        {
                            errorMessages.Add(IsModelValidMessage(fieldTextEnd, "Partial text can only be selected for text fields"));
                        }

                        appearsValid = false;
                    }

                    // Just check that the ranges are ok
                    if (endPosition < startPosition)
                    {
                        errorMessages.Add(IsModelValidMessage(fieldTextEnd, fieldTextStart.Label + " is greater than " + fieldTextEnd.Label));
                        appearsValid = false;
                    }

                    if (startPosition > actualFieldLength)
                    {
                        errorMessages.Add(IsModelValidMessage(fieldTextStart, "Value is greater than the field length"));
                        appearsValid = false;
                    }
                    if (endPosition > actualFieldLength)
                    {
                        errorMessages.Add(IsModelValidMessage(fieldTextEnd, "Value is greater than the field length"));
                        appearsValid = false;
                    }

                    // Now recalculate the length because the field portion to be used might not be the complete length of the field
                    actualFieldLength = endPosition - startPosition + 1;
                }
            }
            return appearsValid;
        }

        /// <summary>
        /// Turns a start or end setting into a 1-based position: the start marker gives 1, the end
        /// marker gives fieldSize, and any other text goes through ToInt, so "5" gives 5.
        /// </summary>
        private int GetTextPosition(string fieldPosition, int fieldSize)
        {
            int position = 0;

            switch (fieldPosition)
            {
                case "<<Start of text>>":
                    position = 1;
                    break;
                case "<<End of text>>":
                    position = fieldSize;
                    break;
                default:
                    position = fieldPosition.ToInt();
                    break;
            }

            return position;
        }

        public override bool IsAncestorOf(BaseModel model)
        {
            // Walks up through the parent join, which in turn checks its own ancestors.
            return (ParentJoin != null &&
                    (ParentJoin == model || ParentJoin.IsAncestorOf(model)));
        }

        #endregion

        /// <summary>
        /// The two section titles under which Initialise groups the parent-side and child-side
        /// elements; GetAllSections returns them in parent-then-child order.
        /// </summary>
        private static class ModelDisplaySections
        {
            public const string ParentTable = "Parent Table Value";
            public const string ChildTable = "Child Table Value";

            public static string[] GetAllSections()
            {
                return new[] { ParentTable, ChildTable };
            }
        }

        /// <summary>
        /// A snapshot of one side of the pair, filled by GetParentValue or GetChildValue; only
        /// ValueDataType can be set outside this assembly.
        /// </summary>
        public class FieldJoinModelValue
        {
            /// <summary>
            /// This will be either field, calculation or literal
            /// </summary>
            public string ValueType { get; internal set; }
            /// <summary>
            /// This is the name of the field or the actual literal/calc value
            /// </summary>
            public string Value { get; internal set; }
            public string ValueStart { get; internal set; }
            public string ValueEnd { get; internal set; }
            /// <summary>
            /// This will be the data type of the field (eg Text, Numeric). For calculations or literals, it will be null
            /// </summary>
            public string ValueDataType { get; set; }

        }

        /// <summary>
        /// Returns the 'primary' value out of the pair, i.e. this will be the value associated with the table upon
        /// which we are focused
        /// </summary>
        public FieldJoinModelValue GetPrimaryValue(string primaryTable)
        {
            // Compares the join's ParentTable element value with primaryTable by exact string.
            // Example: a join from table "A" to table "B" returns the child side for "B" and the
            // parent side for any other name, including "A".
            if (ParentJoin[TableJoinElement.ParentTable].Value == primaryTable)
            {
                return GetParentValue();
            }
            return GetChildValue();
        }

        /// <summary>
        /// Returns the 'forgeign' value out of the pair, i.e. this will be the value associated with the table upon
        /// that the focused table is joined to 
        /// </summary>
        public FieldJoinModelValue GetForeignValue(string primaryTable)
        {
            // The reverse test of GetPrimaryValue, so for any name the two methods return opposite
            // sides.
            if (ParentJoin[TableJoinElement.ParentTable].Value != primaryTable)
            {
                return GetParentValue();
            }
            return GetChildValue();
        }

        /// <summary>
        /// Gets the details of the primary field
        /// </summary>
        public FieldJoinModelValue GetParentValue()
        {
            FieldJoinModelValue parent = new FieldJoinModelValue();
            parent.ValueType = this[FieldJoinElement.ParentJoinType].Value;
            parent.Value = this[FieldJoinElement.ParentValue].Value;
            parent.ValueStart = this[FieldJoinElement.ParentValueStart].Value;
            parent.ValueEnd = this[FieldJoinElement.ParentValueEnd].Value;
            // For a field side, the type comes from that field; a name with no matching field
            // gives "Text".
            if (this[FieldJoinElement.ParentJoinType].Value == "Field")
            {
                DDFieldModel parentField = ParentJoin.ParentTable.Fields.FirstOrDefault(f => f[FieldElement.FieldName].Value == this[FieldJoinElement.ParentValue].Value);
                if (parentField == null)
                {
                    parent.ValueDataType = "Text";
                }
                else
                {
                    parent.ValueDataType = parentField[FieldElement.FieldType].Value;
                }
            }
            else
            {
                // For a non-field side, the type is borrowed from the child side when the child is
                // a field, as in IsModelValid; otherwise "Text".
                DDFieldModel childField = ParentJoin.ChildTable.Fields.FirstOrDefault(f => this[FieldJoinElement.ChildJoinType].Value == "Field" && f[FieldElement.FieldName].Value == this[FieldJoinElement.ChildValue].Value);
                if (childField == null)
                {
                    parent.ValueDataType = "Text";
                }
                else
                {
                    parent.ValueDataType = childField[FieldElement.FieldType].Value;
                }
            }
            return parent;
        }

        /// <summary>
        /// Gets the details of the child value
        /// </summary>
        public FieldJoinModelValue GetChildValue()
        {
            FieldJoinModelValue child = new FieldJoinModelValue();
            child.ValueType = this[FieldJoinElement.ChildJoinType].Value;
            child.Value = this[FieldJoinElement.ChildValue].Value;
            child.ValueStart = this[FieldJoinElement.ChildValueStart].Value;
            child.ValueEnd = this[FieldJoinElement.ChildValueEnd].Value;
            if (this[FieldJoinElement.ChildJoinType].Value == "Field")
            {
                // Mirrors GetParentValue: a child field's own type, or "Text" when the name
                // matches no field.
                DDFieldModel childField = ParentJoin.ChildTable.Fields.FirstOrDefault(f => f[FieldElement.FieldName].Value == this[FieldJoinElement.ChildValue].Value);
                if (childField == null)
                {
                    child.ValueDataType = "Text";
                }
                else
                {
                    child.ValueDataType = childField[FieldElement.FieldType].Value;
                }
            }
            else
            {
                // A non-field child side borrows the parent field's type when the parent is a
                // field, else gets "Text".
                DDFieldModel parentField = ParentJoin.ParentTable.Fields.FirstOrDefault(f => this[FieldJoinElement.ParentJoinType].Value == "Field" && f[FieldElement.FieldName].Value == this[FieldJoinElement.ParentValue].Value);
                if (parentField == null)
                {
                    child.ValueDataType = "Text";
                }
                else
                {
                    child.ValueDataType = parentField[FieldElement.FieldType].Value;
                }
            }

            return child;
        }
    }
}
