/*
 * Represents one editable setting of a data dictionary model: its current value, where that value
 * came from (parent or live dictionary), and a snapshot of what was last loaded from or saved to
 * file. Internal fluent With methods set the metadata that IsValidValue uses (type, bounds,
 * required flag, shortlist, regex patterns, maximum length). IsValidValue runs its checks in a
 * fixed order and keeps the first failing message in LastException. Dynamic shortlists are rebuilt
 * on request from a parent table or a parent database. Setting a value compares it with
 * ParentValue to decide the origin, so ParentValue must be set first, normally through
 * WithDefaultValue or a parent-sourced SetValue, before live values are compared against it.
 */
using Pegasus.Opera3SE.DataDictionaryHelper.Constants;
using Pegasus.Opera3SE.DataDictionaryHelper.ExtensionMethods;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace Pegasus.Opera3SE.DataDictionaryHelper.Models
{
    public class DDElementModel
    {
        public string Value { get; private set; } = string.Empty;

        public ElementOrigin Origin { get; internal set; }

        public string DisplaySection { get; set; } = string.Empty;

        public string ElementName { get; set; }

        public string XmlElementName { get; private set; }

        public string[] ShortlistOfValues { get; private set; } = new string[] { };

        /// <summary>
        /// Splits the value on '|' and drops empty pieces, so "a||b|" yields ["a", "b"].
        /// AppendValue with a "|" delimiter produces this format.
        /// </summary>
        public string[] MultiTextValue => Value.EmptyIfNull().Split(new[] { '|' }, StringSplitOptions.RemoveEmptyEntries);

        public string DefaultValue { get; private set; }

        public string ParentValue { get; private set; }

        /// <summary>
        /// Snapshot taken on a file load through SetValue and after a save through PostFileSave.
        /// Later edits to Value do not change it.
        /// </summary>
        public string StoredValue { get; private set; }

        public ElementOrigin StoredOrigin { get; internal set; }

        public string Label { get; set; }

        /// <summary>
        /// The key is a regex that a non-empty value must match, and the dictionary value is the
        /// message reported when it does not.
        /// </summary>
        public Dictionary<string, string> TextPatternRegularExpressions { get; set; } = new Dictionary<string, string>();

        public string LabelTooltip { get; set; }

        public VisibilityTypes Visibility { get; set; }

        public UserEditableTypes UserEditable { get; set; }

        public ElementValueType ElementType { get; set; }

        public int DisplayOrder { get; set; }

        public DynamicShortlistTypes DynamicShortlist { get; set; }

        public bool AllowNonShortlistValue { get; set; }

        public bool RequiredValue { get; set; }

        /// <summary>
        /// A value of zero or less turns off the length check in IsValidValue.
        /// </summary>
        public int MaximumLength { get; set; }

        /// <summary>
        /// Null means no lower bound. Bounds are inclusive and apply only to Integer elements.
        /// </summary>
        public int? MinimumValue { get; set; }

        public int? MaxiumValue { get; set; }


        public DDElementModel(string elementName, string elementLabel)
        {
            Origin = ElementOrigin.NotSpecified;
            StoredOrigin = ElementOrigin.NotSpecified;
            XmlElementName = elementName;
            ElementName = elementName;
            Label = elementLabel;
        }


        /// <summary>
        /// Sets the element value and works out its origin. Always returns true.
        /// </summary>
        public bool SetValue(string value, bool valueFromParentDD = false, bool fromFileLoad = false, bool forceSaveIfParentMatches = false)
        {
            // The two inner conditions complement each other, so exactly one origin is assigned.
            // With ParentValue "10", SetValue("10") gives ParentDataDictionary, while
            // SetValue("11"), or SetValue("10", fromFileLoad: true), gives LiveDataDictionary.
            // Both sides go through EmptyIfNull before comparing.
            Value = value;
            if (valueFromParentDD)
            {
                ParentValue = Value;
                Origin = ElementOrigin.ParentDataDictionary;
            }
            else
            {
                if (Value.EmptyIfNull() != ParentValue.EmptyIfNull() || forceSaveIfParentMatches || fromFileLoad)
                {
                    Origin = ElementOrigin.LiveDataDictionary;
                }
                if (Value.EmptyIfNull() == ParentValue.EmptyIfNull() && !forceSaveIfParentMatches && !fromFileLoad)
                {
                    Origin = ElementOrigin.ParentDataDictionary;
                }
            }

            // Only file loads update the stored snapshot. User edits leave it as it was.
            if (fromFileLoad)
            {
                StoredValue = value;
                StoredOrigin = Origin;
            }

            return true;
        }


        public bool TryParseValueTo(string dataType, bool convertSpecialValues = false)
        {
            // A null or empty value counts as parseable for any data type.
            if (string.IsNullOrEmpty(Value))
            {
                return true;
            }

            return Value.TryParseTo(dataType, convertSpecialValues);
        }


        /// <summary>
        /// On failure the message is overwritten. On success it is left untouched.
        /// </summary>
        public bool TryParseValueTo(string dataType, ref string message, bool convertSpecialValues = false)
        {
            var result = TryParseValueTo(dataType, convertSpecialValues);
            if (!result)
            {
                message = $"Invalid value '{Value}' for field type '{dataType}'";
            }

            return result;
        }


        internal void PostFileSave()
        {
            StoredValue = Value;
            StoredOrigin = Origin;
        }


        /// <summary>
        /// Each later check runs only if the earlier ones passed. LastException ends up holding the
        /// failing check's message, or an empty string when the value is valid.
        /// </summary>
        public bool IsValidValue(string newValue)
        {
            var validValue = true;
            var exceptionText = string.Empty;

            if (validValue)
            {
                switch (ElementType)
                {
                    case ElementValueType.Integer:
                        // An empty integer passes here; only the required check below can reject
                        // it.
                        if (!string.IsNullOrEmpty(newValue))
                        {
                            if (!int.TryParse(newValue, out var val))
                            {
                                validValue = false;
                                exceptionText = "Invalid value. This value must be an integer value";
                            }
                            else
                            {
                                if (validValue)
                                {
                                    if (MinimumValue != null)
                                    {
                                        // With MinimumValue 1 and MaxiumValue 10, "0" fails as
                                        // less than 1, while "1" and "10" pass.
                                        if (MinimumValue.Value > val)
                                        {
                                            validValue = false;
                                            exceptionText = $"Value cannot be less than {MinimumValue.Value}";
                                        }
                                    }
                                }

                                if (validValue)
                                {
                                    if (MaxiumValue != null)
                                    {
                                        if (MaxiumValue.Value < val)
                                        {
                                            validValue = false;
                                            exceptionText = $"Value cannot be greater than {MaxiumValue.Value}";
                                        }
                                    }
                                }
                            }
                            
                        }
                        break;
                    case ElementValueType.Boolean:
                        // Unlike the integer case there is no empty-value exemption: the value
                        // must appear in BooleanStates.GetAllTypes().
                        if (!BooleanStates.GetAllTypes().Contains(newValue))
                        {
                            validValue = false;
                            exceptionText = $"Invalid value. Values must be of the following values: {string.Join(",", BooleanStates.GetAllTypes())}";
                        }
                        break;
                }
            }

            if (validValue && RequiredValue)
            {
                if (string.IsNullOrEmpty(newValue))
                {
                    validValue = false;
                    exceptionText = "Cannot be empty since this is mandatory";
                }
            }

            if (validValue)
            {
                // Multi-text values skip the shortlist check because they hold several delimited
                // items.
                if (ElementType != ElementValueType.MultiTextValue)
                {
                    if (ShortlistOfValues.Length > 0)
                    {
                        if (!ShortlistOfValues.Contains(newValue))
                        {
                            // An empty value outside the shortlist is accepted unless the element
                            // is required. AllowNonShortlistValue lets any value through.
                            if (!string.IsNullOrEmpty(newValue) || RequiredValue)
                            {
                                if (!AllowNonShortlistValue)
                                {
                                    validValue = false;
                                    exceptionText = $"Not a valid value. Value must be one of the following: {string.Join(", ", ShortlistOfValues)}";
                                }
                            }
                        }
                    }
                }
            }

            if (validValue)
            {
                if (!string.IsNullOrEmpty(newValue))
                {
                    // Every pattern is tested with no early exit, so when several fail, the
                    // message of the last one to fail is kept.
                    foreach (var textPattern in TextPatternRegularExpressions)
                    {
                        if (!Regex.IsMatch(newValue, textPattern.Key))
                        {
                            validValue = false;
                            exceptionText = textPattern.Value;
                        }
                    }
                }
            }

            if (validValue)
            {
                if (MaximumLength > 0)
                {
                    // Values listed in ElementCommonValues are exempt from the length limit.
                    if (newValue.Length > MaximumLength && !ElementCommonValues.GetAllTypes().Contains(newValue))
                    {
                        validValue = false;
                        exceptionText = $"Value cannot be more than {MaximumLength} characters";
                    }
                }
            }

            LastException = exceptionText;

            return validValue;
        }


        public string LastException { get; set; }


        /// <summary>
        /// Only Value and Origin change. The stored snapshot still reflects the last load or save.
        /// </summary>
        public void ResetToParentValue()
        {
            Value = ParentValue;
            Origin = ElementOrigin.ParentDataDictionary;
        }


        /// <summary>
        /// Uses the default flags, so the origin comes from comparing the text with ParentValue.
        /// </summary>
        public void SetValue(object value)
        {
            SetValue(value.ToString());
        }


        /// <summary>
        /// With Value "a", delimiter "|" and newValue "b", the result is "a|b". An empty value just
        /// becomes newValue, with no leading delimiter.
        /// </summary>
        public void AppendValue(string newValue, string delimiter)
        {
            if (string.IsNullOrEmpty(Value))
            {
                SetValue(newValue);
            }
            else
            {
                SetValue($"{Value}{delimiter}{newValue}");
            }
        }

        /// <summary>
        /// A null table, or a shortlist type not handled here, leaves ShortlistOfValues as it is.
        /// </summary>
        public void RefreshDynamicShortlistFromTable(DDTableModel parentTable)
        {
            if (parentTable != null)
            {
                switch (DynamicShortlist)
                {
                    case DynamicShortlistTypes.FieldListPlusCommonLiteralValues:
                    case DynamicShortlistTypes.FieldList:
                        var fields = parentTable.Fields.OrderBy(f => f[FieldElement.FieldName].Value).Select(f => f[FieldElement.FieldName].Value).ToList();
                        if (DynamicShortlist == DynamicShortlistTypes.FieldListPlusCommonLiteralValues)
                        {
                            // Reversing and then inserting each item at index 0 puts the common
                            // values in their original order ahead of the sorted fields: [A, B]
                            // becomes [A, B, field1, ...].
                            ElementCommonValues.GetAllTypes().Reverse().ToList().ForEach(e => fields.Insert(0, e));
                        }
                        ShortlistOfValues = fields.ToArray();
                        break;
                    case DynamicShortlistTypes.FieldListVisibleToClient:
                        // Keeps fields whose VisibleToClient value is exactly "Yes" and that are
                        // not in AutoAddedFields, sorted by name.
                        var fieldsToRemove = AutoAddedFields.GetAllTypes();
                        ShortlistOfValues = parentTable.Fields
                            .Where(f => f[FieldElement.VisibleToClient].Value == "Yes" && !fieldsToRemove.Contains(f[FieldElement.FieldName].Value))
                            .OrderBy(f => f[FieldElement.FieldName].Value)
                            .Select(f => f[FieldElement.FieldName].Value)
                            .ToArray();
                        break;
                    case DynamicShortlistTypes.TableList:
                        ShortlistOfValues = DataDictHelper.GetTableList(parentTable.Database).ToArray();
                        break;
                    case DynamicShortlistTypes.AllTableItemsList:
                        // For each join, takes the verbose name of the side that is not this
                        // table. Union removes names that duplicate a field's verbose name.
                        ShortlistOfValues = parentTable.Fields.Select(f => f[FieldElement.VerboseName].Value)
                            .Union(parentTable.Joins
                                .Select(j => j[TableJoinElement.ParentTable].Value == parentTable[TableElement.TableName].Value
                                    ? j[TableJoinElement.ChildVerboseName].Value
                                    : j[TableJoinElement.ParentVerboseName].Value))
                            .OrderBy(s => s)
                            .ToArray();
                        break;
                    case DynamicShortlistTypes.OneToOneJoinedTables:
                        ShortlistOfValues = parentTable.Joins.Where(j => j.IsOneToOneJoin())
                            .Select(j => j.ChildTable[TableElement.TableName].Value == parentTable[TableElement.TableName].Value
                                ? j.ParentTable[TableElement.TableName].Value
                                : j.ChildTable[TableElement.TableName].Value)
                            .OrderBy(t => t)
                            .ToArray();
                        // When there are no one-to-one joins, a single empty entry keeps the
                        // shortlist non-empty, so IsValidValue accepts only an empty value unless
                        // AllowNonShortlistValue is set.
                        if (ShortlistOfValues.Length == 0)
                        {
                            ShortlistOfValues = new[] {string.Empty};
                        }
                        break;
                }
            }
        }


        public void RefreshDynamicShortlistFromDatabase(DDDatabaseModel parentDatabase)
        {
            if (parentDatabase != null)
            {
                switch (DynamicShortlist)
                {
                    case DynamicShortlistTypes.TableList:
                        ShortlistOfValues = DataDictHelper.GetTableList(parentDatabase[DatabaseElement.Name].Value).ToArray();
                        break;
                    case DynamicShortlistTypes.LinkedDatabaseList:
                        var linkedDatabases = parentDatabase.LinkedDatabases
                            .OrderBy(l => l[LinkedDatabaseElement.Name].Value)
                            .Select(l => l[LinkedDatabaseElement.Name].Value).ToList();
                        // The "-- Same as child --" entry is placed before the sorted linked
                        // database names.
                        linkedDatabases.Insert(0, "-- Same as child --");
                        ShortlistOfValues = linkedDatabases.ToArray();
                        break;
                    case DynamicShortlistTypes.SqlServerScripts:
                        ShortlistOfValues = DataDictHelper.GetSqlScriptsList(parentDatabase[DatabaseElement.Name].Value)
                            .Select(d => d[SqlScriptElement.Name].Value).ToArray();
                        break;
                }
            }
        }

        /// <summary>
        /// A Boolean element gets BooleanStates as its shortlist only if none is set yet. A later
        /// WithShortlist call replaces it.
        /// </summary>
        internal DDElementModel WithElementType(ElementValueType type)
        {
            ElementType = type;
            if (type == ElementValueType.Boolean &&
                ShortlistOfValues.Length == 0)
            {
                ShortlistOfValues = BooleanStates.GetAllTypes();
            }

            return this;
        }


        /// <summary>
        /// The default is applied only when Value is empty, and it is applied as a parent value, so
        /// ParentValue also becomes the default. A later SetValue of the same text then gives
        /// ParentDataDictionary origin.
        /// </summary>
        internal DDElementModel WithDefaultValue(string defaultValue)
        {
            DefaultValue = defaultValue;
            if (string.IsNullOrEmpty(Value))
            {
                SetValue(defaultValue, true);
            }

            return this;
        }


        internal DDElementModel WithDefaultValue(int defaultValue)
        {
            return WithDefaultValue(defaultValue.ToString());
        }


        internal DDElementModel WithShortlist(params string[] values)
        {
            ShortlistOfValues = values;
            return this;
        }

        internal DDElementModel WithDynamicShortlist(DynamicShortlistTypes shortlistType, bool allowNonShortlistValue = false)
        {
            DynamicShortlist = shortlistType;
            // Non-shortlist values are allowed when the type is None or the caller asks for it.
            // The non-short-circuit `|` has the same result as `||` here.
            AllowNonShortlistValue = DynamicShortlist == DynamicShortlistTypes.None | allowNonShortlistValue;
            return this;
        }

        internal DDElementModel WithRequired(bool requiredEntry = true)
        {
            RequiredValue = requiredEntry;
            return this;
        }

        internal DDElementModel WithMaximumLength(int maxLength)
        {
            MaximumLength = maxLength;
            return this;
        }

        internal DDElementModel WithMinimumValue(int? minValue)
        {
            MinimumValue = minValue;
            return this;
        }

        internal DDElementModel WithMaximumValue(int? maxValue)
        {
            MaxiumValue = maxValue;
            return this;
        }

        internal DDElementModel WithVisibility(VisibilityTypes visibility)
        {
            Visibility = visibility;
            return this;
        }

        internal DDElementModel WithUserEditibility(UserEditableTypes editable)
        {
            UserEditable = editable;
            return this;
        }

        /// <summary>
        /// Patterns add up across flags, and IsValidValue requires every one of them to match. With
        /// PropertyOrClassName, "_a1" passes both regexes, while "1a" fails the one that checks the
        /// first character.
        /// </summary>
        internal DDElementModel WithTextPattern(params ElementTextPattern[] patterns)
        {
            if (patterns.Contains(ElementTextPattern.AlphaNumeric))
            {
                TextPatternRegularExpressions.Add("^[a-zA-Z0-9]*$", "Value should be alpha-numeric", DictionaryAddOptions.IgnoreIfItemExists);
            }

            if (patterns.Contains(ElementTextPattern.StartsWithCharacter))
            {
                TextPatternRegularExpressions.Add("^[a-zA-Z].*", "Value should start with an alphabetic character", DictionaryAddOptions.IgnoreIfItemExists);
            }

            if (patterns.Contains(ElementTextPattern.PropertyOrClassName))
            {
                TextPatternRegularExpressions.Add("^[a-zA-Z0-9_]*$", "Value should only contain alpha-numeric or underscore characters", DictionaryAddOptions.IgnoreIfItemExists);
                TextPatternRegularExpressions.Add("^[a-zA-Z_].*", "Value should start with an alphabetic character or an underscore", DictionaryAddOptions.IgnoreIfItemExists);
            }

            if (patterns.Contains(ElementTextPattern.PropertyPath))
            {
                TextPatternRegularExpressions.Add("^[a-zA-Z0-9_.]*$", "Value should only contain alpha-numeric or underscore characters", DictionaryAddOptions.IgnoreIfItemExists);
                TextPatternRegularExpressions.Add("^[a-zA-Z_.].*", "Value should start with an alphabetic character or an underscore", DictionaryAddOptions.IgnoreIfItemExists);
            }

            if (patterns.Contains(ElementTextPattern.SqlServerIdentifier))
            {
                TextPatternRegularExpressions.Add("^[a-zA-Z_@#].*", "Server identifiers should start with an alphabetic character, underscore, at sign (@) or hash (#)", DictionaryAddOptions.IgnoreIfItemExists);
                TextPatternRegularExpressions.Add("^[a-zA-Z0-9_@#$]*$", "Server identifiers should only contain alpha-numeric characters, underscore, at sign (@), hash (#) or dollar($)", DictionaryAddOptions.IgnoreIfItemExists);
            }

            if (patterns.Contains(ElementTextPattern.FoxproIdentifier))
            {
                TextPatternRegularExpressions.Add("^[a-z0-9_]*$", "Client identifiers should only contain lower case alphabetic characters, numerics or underscores", DictionaryAddOptions.IgnoreIfItemExists);
            }

            if (patterns.Contains(ElementTextPattern.FoxproTableName))
            {
                TextPatternRegularExpressions.Add("^[a-z0-9]*$", "Client table names should only contain lower case alphabetic characters or numerics", DictionaryAddOptions.IgnoreIfItemExists);
            }

            return this;
        }

        /// <summary>
        /// Sets the section the element is shown in and its position within that section.
        /// </summary>
        internal DDElementModel InSection(string sectionName, int displayOrder)
        {
            DisplayOrder = displayOrder;
            DisplaySection = sectionName;
            return this;
        }

        internal DDElementModel WithLabelTooltip(string tooltipText)
        {
            LabelTooltip = tooltipText;
            return this;
        }
    }
}
