/*
 * Turns data-dictionary metadata into FieldModel objects for code generation. Much of the output
 * is C# source text held in strings: range bounds, lambda join conditions, Substring slices and
 * null-coalescing sums or checks. There are five public BuildModel overloads, one each for plain
 * table fields, join navigation properties, calculated fields, virtual foreign-key fields and
 * complex values. The field overload also appends to lookup and default-value lists owned by the
 * caller, so several calls can fill shared lists. Problems go through ReportError from CoreMapper
 * and do not throw, so a build keeps going and can return a partly filled model.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Pegasus.Opera3SE.DataDictionaryHelper.Models;
using Pegasus.Opera3SE.DataDictionaryHelper.ExtensionMethods;
using Pegasus.Opera3SE.DataDictionaryHelper.Helpers;
using Pegasus.Opera3SE.OperaComponentsGenerator.Constants;
using Pegasus.Opera3SE.OperaComponentsGenerator.Models;
using Pegasus.Opera3SE.OperaComponentsGenerator.ExtensionMethods;

namespace Pegasus.Opera3SE.OperaComponentsGenerator.ModelMappers
{
    /// <summary>
    /// Stateless apart from what CoreMapper holds for error feedback, so one instance can build
    /// models for many fields, joins and calculated values in turn.
    /// </summary>
    public class FieldModelMapper : CoreMapper
    {
        //This is for the building of fields for tables
        public FieldModel BuildModel(DDFieldModel fieldDetails, string friendlyTableRowName, List<LookupModel> lookups, List<DefaultValueModel> allDefaultValues)
        {
            // Every property not set below keeps the FieldModel default, for example ObsoleteNames
            // when obsolete members are switched off.
            FieldModel model = new FieldModel();

            model.OperaFieldName = fieldDetails[FieldElement.FieldName].Value;
            model.Caption = fieldDetails[FieldElement.FriendlyName].Value;
            model.DataType = fieldDetails.GetDotNetDataType();
            model.MetadataDataTypeName = fieldDetails[FieldElement.DataType].Value;
            // The comment falls back in order: the dictionary comment (after ToComment), then the
            // friendly name, then the raw field name. A field with no comment and no friendly name
            // is documented by its own field name.
            model.FieldComment = CodeTemplatingHelper.FirstNonEmpty(fieldDetails[FieldElement.Comment].Value.ToComment()
                                                                  , fieldDetails[FieldElement.FriendlyName].Value
                                                                  , fieldDetails[FieldElement.FieldName].Value);
            model.FriendlyFieldName = fieldDetails[FieldElement.VerboseName].Value;
            // StringLength is only set for the "Text" data type; every other type leaves it at its
            // default.
            if (fieldDetails[FieldElement.DataType].Value == "Text")
            {
                model.StringLength = fieldDetails[FieldElement.Decimals].Value.ToNumeric();
            }
            model.FieldLength = fieldDetails[FieldElement.FieldLength].Value.ToInt();
            model.FieldDecimals = fieldDetails[FieldElement.Decimals].Value.ToInt();
            model.IsHiddenField = false;
            model.FieldType = FieldTypes.StandardField;

            // Builds the range text from the data type and the optional minimum and maximum; it
            // stays empty when both bounds are blank.
            model.Range = GetRangeValidationText(fieldDetails[FieldElement.DataType].Value
                                               , fieldDetails[FieldElement.MinimumValue].Value
                                               , fieldDetails[FieldElement.MaximumValue].Value);
            // Only the exact text "Yes" marks the field as required; any other value leaves
            // Required at its default.
            if (fieldDetails[FieldElement.Mandatory].Value == "Yes")
            {
                model.Required = true;
            }
            if (!string.IsNullOrEmpty(fieldDetails[FieldElement.RegexFormat].Value))
            {
                // The regex is turned into a literal of the "Text" data type so that it can be
                // placed in generated source.
                model.TextPattern = fieldDetails[FieldElement.RegexFormat].Value.ToDotNetLiteralValue("Text");
            }

            // Each enumerated value adds one LookupModel to the caller's list. The model is passed
            // in after its names and types are set, so the lookup mapper can use them.
            if (fieldDetails.EnumeratedFields.Count > 0)
            {
                foreach (DDEnumeratedFieldModel definedValue in fieldDetails.EnumeratedFields)
                {
                    LookupModelMapper lookupMapper = new LookupModelMapper();
                    lookups.Add(lookupMapper.BuildModel(friendlyTableRowName, model, definedValue));
                }
            }
            // The default-value mapper is keyed on the verbose (friendly) field name. A null
            // result means the field has no default, and nothing is added to the shared list.
            DefaultValueModelMapper defaultValueMapper = new DefaultValueModelMapper();
            DefaultValueModel defaultValue = defaultValueMapper.BuildModel(model.FriendlyFieldName, fieldDetails);
            if (defaultValue != null)
            {
                allDefaultValues.Add(defaultValue);
            }
            // Obsolete names are copied only when the generator option is on. Entries marked "Yes"
            // for AnalysisCodeOnly are dropped, and the rest keep only their FieldName.
            if (GeneratorOptions.GenerateObsoleteMembers)
            {
                model.ObsoleteNames = fieldDetails.ObsoleteNames.Where(o => o[ObsoleteFieldElement.AnalysisCodeOnly].Value !=
                                                                            "Yes").Select(o => o[ObsoleteFieldElement.FieldName].Value).ToArray();
            }

            // Validation runs last, so any error it reports refers to a model whose OperaFieldName
            // is already filled in.
            ValidateModel(model, fieldDetails);

            return model;
        }
        //This is for the returning the validation text for the range
        private string GetRangeValidationText(string dataType, string minValue, string maxValue)
        {
            // Returns an empty string when both bounds are blank, so a field with no limits gets
            // no range. If only one bound is given, the other is filled with a per-type default by
            // the min/max helpers.
            string returnVal = string.Empty;
            if (!string.IsNullOrEmpty(minValue) || !string.IsNullOrEmpty(maxValue))
            {
                // Integer ranges are written as two bare bounds. Every other type gets a leading
                // typeof(...) of its .NET type. For example, a Numeric field with min "0" and max
                // "100" gives "typeof(<type>), <min>, <max>", with each bound rendered as Text.
                if (dataType == "Integer")
                {
                    returnVal = $"{GetMinRangeValue(dataType, minValue)}, {GetMaxRangeValue(dataType, maxValue)}";
                }
                else
                {
                    returnVal = $"typeof({GetRangeType(dataType)}), {GetMinRangeValue(dataType, minValue)}, {GetMaxRangeValue(dataType, maxValue)}";
                }
            }
            return returnVal;
        }
        private string GetRangeType(string dataType)
        {
            // Passes false to the data-type conversion; the virtual foreign-key overload passes
            // true for the same conversion.
            return dataType.FromDataTypeToDotNetType(false);
        }
        private string GetMinRangeValue(string dataType, string minValue)
        {
            string returnVal = string.Empty;

            // A supplied bound is rendered by type. Integer and Text use their own literal form,
            // Numeric is rendered directly as Text, and other types (Date, Logical, Small integer)
            // are rendered in their own form first and then again as Text.
            if (!string.IsNullOrEmpty(minValue))
            {
                if (dataType == "Integer"
                    || dataType == "Text")
                {
                    returnVal = minValue.ToDotNetLiteralValue(dataType);
                }
                else if (dataType == "Numeric")
                {
                    returnVal = minValue.ToDotNetLiteralValue("Text");
                }
                else
                {
                    returnVal = minValue.ToDotNetLiteralValue(dataType).ToDotNetLiteralValue("Text");
                }
            }
            else
            {
                // With no supplied minimum, each known type gets a widest-possible lower bound.
                // Date uses 1900-01-01, Integer uses int.MinValue, Logical uses false, Numeric
                // uses decimal.MinValue, Small integer uses Int16.MinValue and Text uses the empty
                // string. An unlisted type yields an empty string for this bound.
                switch (dataType)
                {
                    case "Date":
                        returnVal = "1900-01-01".ToDotNetLiteralValue("Text");
                        break;
                    case "Integer":
                        returnVal = int.MinValue.ToString().ToDotNetLiteralValue(dataType);
                        break;
                    case "Logical":
                        returnVal = false.ToString().ToDotNetLiteralValue(dataType).ToDotNetLiteralValue("Text");
                        break;
                    case "Numeric":
                        returnVal = Decimal.MinValue.ToString().ToDotNetLiteralValue("Text");
                        break;
                    case "Small integer":
                        Int16 minShort = Int16.MinValue;
                        returnVal = minShort.ToString().ToDotNetLiteralValue(dataType).ToDotNetLiteralValue("Text");
                        break;
                    case "Text":
                        returnVal = string.Empty.ToDotNetLiteralValue(dataType);
                        break;
                    default:
                        break;
                }
            }
            return returnVal;
        }
        private string GetMaxRangeValue(string dataType, string maxValue)
        {
            string returnVal = string.Empty;

            // Mirrors GetMinRangeValue: the same per-type rendering of a supplied bound, so both
            // ends of a range are written in the same form.
            if (!string.IsNullOrEmpty(maxValue))
            {
                if (dataType == "Integer"
                    || dataType == "Text")
                {
                    returnVal = maxValue.ToDotNetLiteralValue(dataType);
                }
                else if (dataType == "Numeric")
                {
                    returnVal = maxValue.ToDotNetLiteralValue("Text");
                }
                else
                {
                    returnVal = maxValue.ToDotNetLiteralValue(dataType).ToDotNetLiteralValue("Text");
                }
            }
            else
            {
                // With no supplied maximum the defaults are 2050-12-31 for Date, int.MaxValue,
                // true, decimal.MaxValue and Int16.MaxValue. Text uses a run of the letter z as an
                // upper bound. An unlisted type again yields an empty string.
                switch (dataType)
                {
                    case "Date":
                        returnVal = "2050-12-31".ToDotNetLiteralValue("Text");
                        break;
                    case "Integer":
                        returnVal = Int32.MaxValue.ToString().ToDotNetLiteralValue(dataType);
                        break;
                    case "Logical":
                        returnVal = true.ToString().ToDotNetLiteralValue(dataType).ToDotNetLiteralValue("Text");
                        break;
                    case "Numeric":
                        returnVal = Decimal.MaxValue.ToString().ToDotNetLiteralValue("Text");
                        break;
                    case "Small integer":
                        Int16 maxShort = Int16.MaxValue;
                        returnVal = maxShort.ToString().ToDotNetLiteralValue(dataType).ToDotNetLiteralValue("Text");
                        break;
                    case "Text":
                        returnVal = "zzzzzzzzzzzzzzzzzzzzzzzzzzzzzzzzzzzzzzz".ToDotNetLiteralValue(dataType);
                        break;
                    default:
                        break;
                }
            }
            return returnVal;
        }


        /// <summary>
        /// Picks which end of a table join the generated navigation property sits on: Parent builds
        /// the property on the parent table pointing at the child, Child builds it on the child
        /// pointing at the parent.
        /// </summary>
        public enum TableJoinRelation
        {
            Parent,
            Child
        }
        /// <summary>
        /// Decides which side of each generated equality is the lambda parameter "p" and so gets
        /// the "p." prefix. ParentToChild prefixes the child side, and ChildToParent prefixes the
        /// parent side.
        /// </summary>
        private enum JoinDirection
        {
            ParentToChild,
            ChildToParent
        }
        /// <summary>
        /// Builds the navigation property for one side of a table join. The property's type is the
        /// class of the table at the other end, and the join fields are used to produce the lambda
        /// and fix-up data needed when the join is not a plain foreign key.
        /// </summary>
        public FieldModel BuildModel(DDTableJoinModel tableJoin, TableJoinRelation tableRelation)
        {
            FieldModel model = new FieldModel();

            if (tableRelation == TableJoinRelation.Parent)
            {
                // Both tables are looked up by name through the join's parent database, whichever
                // side is being built, because the expressions below need fields from both ends.
                DDTableModel parentTable = tableJoin.ParentDatabase.Tables(tableJoin[TableJoinElement.ParentTable].Value);
                DDTableModel childTable = tableJoin.ParentDatabase.Tables(tableJoin[TableJoinElement.ChildTable].Value);

                model.FieldType = FieldTypes.StandardField;
                model.Caption = tableJoin[TableJoinElement.ParentFieldFriendlyName].Value;
                model.FieldComment = tableJoin[TableJoinElement.ParentComment].Value.ToComment();
                model.FriendlyFieldName = tableJoin[TableJoinElement.ParentFieldVerboseName].Value;
                // A "One to Many" join gives the parent a collection. CollectionDataType keeps the
                // bare child class so that the calculated-field code can tell collection
                // properties apart, and DataType wraps it as ICollection<...>.
                if (tableJoin[TableJoinElement.JoinType].Value == "One to Many")
                {
                    model.CollectionDataType = childTable[TableElement.TableClassName].Value;
                    model.DataType = $"ICollection<{model.CollectionDataType}>";
                }
                else
                {
                    model.DataType = childTable[TableElement.TableClassName].Value;
                }
                // Complex joins need extra generated code. The one-to-many side only records the
                // field links for relationship fix-up. A single-valued parent side also needs a
                // backing property, a null check, a lookup lambda and the child collection to
                // search.
                if (tableJoin.IsEntityFrameworkComplexJoin())
                {
                    if (tableJoin[TableJoinElement.JoinType].Value == "One to Many")
                    {
                        model.VirtualPrimaryKeyExists = true;
                        model.NavigationalPropertyJoinFields = GetNavigationalPropertyJoinFields(tableJoin, parentTable, childTable, JoinDirection.ParentToChild);
                    }
                    else
                    {
                        model.FieldType = FieldTypes.FieldWithBackingProperty;
                        model.VirtualForeignKeyExists = true;
                        // The null condition ANDs one check per parent virtual foreign-key field.
                        // Two fields named A and B give "A == null && B == null", so the condition
                        // holds only when every key part is null.
                        model.NavigationalPropertyIsNullCondition = String.Join(" && ", tableJoin.GetParentVirtualForeignKeyFields().Select(fk => fk.VerboseName + " == null"));
                        model.NavigationalPropertyJoinExpression = GetNavigationalJoinExpression(tableJoin, parentTable, childTable, JoinDirection.ParentToChild);
                        model.NavigationalPropertyJoinCollection = childTable[TableElement.CollectionOfThisType].Value;
                        model.NavigationalPropertyJoinFields = GetNavigationalPropertyJoinFields(tableJoin, parentTable, childTable, JoinDirection.ParentToChild);
                    }
                }
            }
            else
            {
                DDTableModel parentTable = tableJoin.ParentDatabase.Tables(tableJoin[TableJoinElement.ParentTable].Value);
                DDTableModel childTable = tableJoin.ParentDatabase.Tables(tableJoin[TableJoinElement.ChildTable].Value);

                // The child side always points at a single parent row, so its type is the parent
                // class and never a collection.
                model.FieldType = FieldTypes.StandardField;
                model.Caption = tableJoin[TableJoinElement.ChildFieldFriendlyName].Value;
                model.DataType = parentTable[TableElement.TableClassName].Value;
                model.FieldComment = tableJoin[TableJoinElement.ChildComment].Value.ToComment();
                model.FriendlyFieldName = tableJoin[TableJoinElement.ChildFieldVerboseName].Value;
                // Both complex joins and inter-database joins get a backing property, a lookup
                // lambda from child to parent and a virtual foreign key. The extra inter-database
                // settings follow.
                if (tableJoin.IsEntityFrameworkComplexJoin() || tableJoin.IsInterDatabaseJoin())
                {
                    model.FieldType = FieldTypes.FieldWithBackingProperty;
                    model.NavigationalPropertyJoinExpression = GetNavigationalJoinExpression(tableJoin, parentTable, childTable, JoinDirection.ChildToParent);
                    model.NavigationalPropertyJoinCollection = parentTable[TableElement.CollectionOfThisType].Value;
                    model.NavigationalPropertyJoinFields = GetNavigationalPropertyJoinFields(tableJoin, parentTable, childTable, JoinDirection.ChildToParent);
                    model.VirtualForeignKeyExists = true;
                    if (tableJoin.IsEntityFrameworkComplexJoin())
                    {
                        // For a complex join the null condition is built from the child's virtual
                        // foreign-key fields; an inter-database join replaces it a few lines
                        // below.
                        model.NavigationalPropertyIsNullCondition = String.Join(" && ", tableJoin.GetChildVirtualForeignKeyFields().Select(fk => fk.VerboseName + " == null"));
                    }
                    // An inter-database join is resolved through another context reached from
                    // ParentContext. The property is therefore not mapped and needs an
                    // Include-style extension method. It also needs lists of child key values to
                    // narrow the parent rows before matching.
                    if (tableJoin.IsInterDatabaseJoin())
                    {
                        string shortlistLinqStatement = string.Empty;
                        // Fills shortlistLinqStatement by reference alongside the returned key
                        // lists; the statement is stored as the parent shortlist condition.
                        model.NavigationalPropertyPrimaryKeyFields = GetNavigationalPropertyPrimaryKeyFields(tableJoin, parentTable, childTable, ref shortlistLinqStatement);
                        model.NavigationalPropertyParentShortlistCondition = shortlistLinqStatement;
                        // The condition checks that ParentContext is set and that the named
                        // navigational property on it, cast to CompanyDatabase, is not null. The
                        // property name is trimmed so stray spaces in the dictionary do not break
                        // the generated code.
                        model.NavigationalPropertyIsNullCondition = "ParentContext != null && ((CompanyDatabase)ParentContext)." + tableJoin[TableJoinElement.NavigationalProperty].Value.Trim() + " != null";
                        model.NotMapped = true;
                        model.NavigationalPropertyRequiresExtensionMethodInclude = true;
                        model.NavigationalPropertyContextPrefix = tableJoin[TableJoinElement.NavigationalProperty].Value.Trim() + ".";
                        // The join lambda used by the Include method reads child values from the
                        // loop variable, so this name is also passed as the child prefix. A child
                        // field X therefore appears as "___loopItem.X" in that expression.
                        model.NavigationalIterationVariableName = "___loopItem";
                        model.NavigationalPropertyJoinExpressionForIncludeMethod = GetNavigationalJoinExpression(tableJoin, parentTable, childTable, JoinDirection.ChildToParent, model.NavigationalIterationVariableName + ".");
                    }
                }
            }

            // Navigation properties never get the obsolete underscore member; only the virtual
            // foreign-key overload turns it on.
            model.GenerateObsoleteUnderscoreMember = false;

            return model;
        }
        /// <summary>
        /// Builds one key list per Field-to-Field join pair, as (collection identifier, child value
        /// expression). It also builds a shortlist lambda that keeps parent rows whose join field
        /// is in every list. Pairs involving a literal are skipped.
        /// </summary>
        private List<KeyValuePair<string, string>> GetNavigationalPropertyPrimaryKeyFields(DDTableJoinModel tableJoin, DDTableModel parentTable, DDTableModel childTable, ref string shortlistLinqStatement)
        {
            List<KeyValuePair<string, string>> returnVal = new List<KeyValuePair<string, string>>();
            List<string> shortlistConditions = new List<string>();
            // fieldNumber counts every join pair, including skipped literal pairs, so the suffix
            // on a partial identifier matches the pair's position in tableJoin.Fields, starting at
            // 1.
            int fieldNumber = 1;
            foreach (DDFieldJoinModel fieldJoin in tableJoin.Fields)
            {
                if (fieldJoin[FieldJoinElement.ParentType].Value == "Field"
                    && fieldJoin[FieldJoinElement.ChildType].Value == "Field")
                {
                    // If either verbose name cannot be found, GetFieldVerboseName returns an empty
                    // string, and that empty name goes into the generated text.
                    string childFieldVerboseName = GetFieldVerboseName(childTable, fieldJoin[FieldJoinElement.ChildValue].Value);
                    string parentFieldVerboseName = GetFieldVerboseName(parentTable, fieldJoin[FieldJoinElement.ParentValue].Value);

                    string collectionIdentifier = $"___{childFieldVerboseName}s";
                    // A child value that uses only part of the text gets a numbered identifier,
                    // because the same child field could appear in several partial pairs.
                    // Whole-text pairs use "___<name>s".
                    if (fieldJoin[FieldJoinElement.ChildValueStartPosition].Value != "<<Start of text>>"
                        || fieldJoin[FieldJoinElement.ChildValueEndPosition].Value != "<<End of text>>")
                    {
                        collectionIdentifier = $"___{childFieldVerboseName}{(fieldNumber)}s";
                        int partialTextStartPosition = 0;

                        if (fieldJoin[FieldJoinElement.ChildValueStartPosition].Value != "<<Start of text>>")
                        {
                            // Dictionary positions are 1-based, and Substring is 0-based, hence
                            // the minus one.
                            partialTextStartPosition = fieldJoin[FieldJoinElement.ChildValueStartPosition].Value.ToInt() - 1;
                        }
                        if (fieldJoin[FieldJoinElement.ChildValueEndPosition].Value != "<<End of text>>")
                        {
                            // For example, with start "3", end "6", verbose name "Code" and
                            // fieldNumber 2: the start index is 2, the length is 6 - 2 = 4, the
                            // identifier is "___Code2s" and the expression is "Code.Substring(2,
                            // 4)", which covers characters 3 to 6.
                            int partialTextLength = fieldJoin[FieldJoinElement.ChildValueEndPosition].Value.ToInt() - partialTextStartPosition;
                            childFieldVerboseName = $"{childFieldVerboseName}.Substring({partialTextStartPosition}, {partialTextLength})";
                        }
                        else
                        {
                            // With no fixed end position the slice runs to the end of the text,
                            // for example "Code.Substring(2)" for start "3".
                            childFieldVerboseName = $"{childFieldVerboseName}.Substring({partialTextStartPosition})";
                        }
                    }

                    returnVal.Add(new KeyValuePair<string, string>(collectionIdentifier, childFieldVerboseName));
                    shortlistConditions.Add($"{collectionIdentifier}.Contains(i.{parentFieldVerboseName})");
                }
                fieldNumber++;
            }
            // An empty condition list gives "i => true", so nothing is filtered. Otherwise the
            // conditions are ANDed, for example "i => ___Codes.Contains(i.ParentCode)".
            shortlistLinqStatement = "i => " + (shortlistConditions.Count == 0
                                              ? "true"
                                              : String.Join(" && ", shortlistConditions));
            return returnVal;
        }

        /// <summary>
        /// Produces one link per join field pair for relationship fix-up. FromField is the
        /// parent-side expression with any partial-text slice applied, and ToField is the plain
        /// child-side target. Partial child targets also carry a start and length for updating part
        /// of the text.
        /// </summary>
        private List<NavigationalFieldLinkModel> GetNavigationalPropertyJoinFields(DDTableJoinModel tableJoin, DDTableModel parentTable, DDTableModel childTable, JoinDirection direction)
        {
            // ToFieldStartPosition and ToFieldLength first hold the 1-based start and end
            // positions from GetPartialTextIndex, or 0 and 0 when the whole text is used; the two
            // ForEach passes below convert them.
            var joinField = tableJoin.Fields.Select(f => new NavigationalFieldLinkModel()
            {
                FromField = GetNavigationalLink(f[FieldJoinElement.ParentType].Value,
                                                f[FieldJoinElement.ParentValue].Value,
                                                tableJoin.ParentTable,
                                                f[FieldJoinElement.ParentValueTextStartPosition].Value,
                                                f[FieldJoinElement.ParentValueTextEndPosition].Value,
                                                f[FieldJoinElement.ChildType].Value,
                                                f[FieldJoinElement.ChildValue].Value,
                                                tableJoin.ChildTable,
                                                addPartialTextSuffix: true),
                ToField = GetNavigationalLink(f[FieldJoinElement.ChildType].Value,
                                              f[FieldJoinElement.ChildValue].Value,
                                              tableJoin.ChildTable,
                                              f[FieldJoinElement.ChildValueStartPosition].Value,
                                              f[FieldJoinElement.ChildValueEndPosition].Value,
                                              f[FieldJoinElement.ParentType].Value,
                                              f[FieldJoinElement.ParentValue].Value,
                                              tableJoin.ParentTable,
                                              addPartialTextSuffix: false),
                ToFieldIsPartialUpdate = f[FieldJoinElement.ChildValueStartPosition].Value != "<<Start of text>>" || f[FieldJoinElement.ChildValueEndPosition].Value != "<<End of text>>",
                ToFieldStartPosition = (f[FieldJoinElement.ChildValueStartPosition].Value != "<<Start of text>>" || f[FieldJoinElement.ChildValueEndPosition].Value != "<<End of text>>")
                                      ? GetPartialTextIndex(childTable, f[FieldJoinElement.ChildType].Value, f[FieldJoinElement.ChildValue].Value, f[FieldJoinElement.ChildValueStartPosition].Value)
                                      : 0,
                ToFieldLength = (f[FieldJoinElement.ChildValueStartPosition].Value != "<<Start of text>>" || f[FieldJoinElement.ChildValueEndPosition].Value != "<<End of text>>")
                                      ? GetPartialTextIndex(childTable, f[FieldJoinElement.ChildType].Value, f[FieldJoinElement.ChildValue].Value, f[FieldJoinElement.ChildValueEndPosition].Value)
                                      : 0,
                ToFieldIsOnRemoteObject = (direction == JoinDirection.ParentToChild)
            }).ToList();

            // Turns the 1-based end into a length. Start 3 and end 6 give 6 - 3 + 1 = 4. A
            // whole-text link, stored as 0 and 0, becomes length 1, with ToFieldIsPartialUpdate
            // false.
            joinField.ForEach(n => n.ToFieldLength = n.ToFieldLength - n.ToFieldStartPosition + 1);
            // Makes the start 0-based after the length is computed; reversing the two passes would
            // change every length by one. Start 3 becomes 2, and a whole-text link becomes -1.
            joinField.ForEach(n => n.ToFieldStartPosition -= 1);

            return joinField;

        }
        private KeyValuePair<NavigationalFieldLinkModel.FieldType, string> GetNavigationalLink(string fromJoinType
                                                            , string fromJoinValue
                                                            , DDTableModel fromTable
                                                            , string fromValueStart
                                                            , string fromValueEnd
                                                            , string toJoinType
                                                            , string toJoinValue
                                                            , DDTableModel toTable
                                                            , bool addPartialTextSuffix)
        {
            // A "Literal" source is tagged IsLiteral and anything else IsField. The expression has
            // no "p." prefix and uses the fix-up form of any partial slice, which pads the text
            // before taking the substring.
            return new KeyValuePair<NavigationalFieldLinkModel.FieldType, string>(fromJoinType == "Literal"
                                                                ? NavigationalFieldLinkModel.FieldType.IsLiteral
                                                                : NavigationalFieldLinkModel.FieldType.IsField
                                                              , GetFieldExpression(fromJoinType
                                                                          , fromJoinValue
                                                                          , fromTable
                                                                          , fromValueStart
                                                                          , fromValueEnd
                                                                          , toJoinType
                                                                          , toJoinValue
                                                                          , toTable
                                                                          , addLinqPrefix: false
                                                                          , addPartialTextSuffix: addPartialTextSuffix
                                                                          , usedForRelationshipFixUp: true));
        }
        /// <summary>
        /// Returns the verbose name of the field whose FieldName matches the trimmed fieldName, or
        /// an empty string if there is none. An optional dotted joinName first moves the search to
        /// a table reached through those joins.
        /// </summary>
        private string GetFieldVerboseName(DDTableModel tableModel, string fieldName, string joinName = "")
        {
            string returnVal = string.Empty;
            DDTableModel searchTable = tableModel;
            if (!string.IsNullOrEmpty(joinName))
            {
                searchTable = GetJoinedTable(searchTable, joinName);
            }
            // Only the incoming name is trimmed; names stored in the dictionary are compared as
            // they are.
            DDFieldModel matchingField = searchTable.Fields.FirstOrDefault(f => f[FieldElement.FieldName].Value == fieldName.Trim());

            if (matchingField != null)
            {
                returnVal = matchingField[FieldElement.VerboseName].Value;
            }

            return returnVal;
        }
        private DDTableModel GetJoinedTable(DDTableModel parentTable, string joinName)
        {
            DDTableModel result = parentTable;
            // Empty segments from leading, trailing or doubled dots are removed, so "A..B" walks
            // the same path as "A.B".
            string[] joinNames = joinName.Split(new char[] { '.' }, StringSplitOptions.RemoveEmptyEntries);
            foreach (string join in joinNames)
            {
                // Each segment matches a join by the verbose name on the current table's own side.
                // If the current table is the child, ChildFieldVerboseName is compared; if it is
                // the parent, ParentFieldVerboseName is compared.
                DDTableJoinModel matchingJoin = result.Joins.FirstOrDefault(j => (j[TableJoinElement.ChildTable].Value == result[TableElement.FileName].Value
                                                                                  && j[TableJoinElement.ChildFieldVerboseName].Value == join)
                                                                                 || (j[TableJoinElement.ParentTable].Value == result[TableElement.FileName].Value
                                                                                  && j[TableJoinElement.ParentFieldVerboseName].Value == join));
                // A segment with no matching join leaves the current table in place, and the walk
                // carries on with the next segment.
                if (matchingJoin != null)
                {
                    // When the current table is both child and parent of the join, this check
                    // sends the walk to the parent table.
                    if (matchingJoin[TableJoinElement.ChildTable].Value == result[TableElement.FileName].Value)
                    {
                        result = matchingJoin.ParentTable;
                    }
                    else
                    {
                        result = matchingJoin.ChildTable;
                    }
                }
            }
            return result;
        }
        private string GetNavigationalJoinExpression(DDTableJoinModel join, DDTableModel parentTable, DDTableModel childTable, JoinDirection direction, string childPrefix = "")
        {
            // ANDs one equality per join field pair into a single lambda on "p", for example "p =>
            // <left> == <right> && <left> == <right>". childPrefix is passed to every child-side
            // expression.
            return "p => " + String.Join(" && ", join.Fields.Select(f => GetNavigationalJoinExpression(f, parentTable, childTable, direction, true, childPrefix)));
        }
        private string GetNavigationalJoinExpression(DDFieldJoinModel fieldJoin, DDTableModel parentTable, DDTableModel childTable, JoinDirection direction, bool addPartialTextSuffix, string childPrefix = "")
        {
            // The parent expression normally comes first. For ParentToChild the order is swapped,
            // so the queried child side, which carries the "p." prefix, is always on the left.
            string expressionFormat = "{0} == {1}";
            if (direction == JoinDirection.ParentToChild)
            {
                expressionFormat = "{1} == {0}";
            }
            return String.Format(expressionFormat
                               , GetFieldExpression(fieldJoin[FieldJoinElement.ParentType].Value
                                                  , fieldJoin[FieldJoinElement.ParentValue].Value
                                                  , parentTable
                                                  , fieldJoin[FieldJoinElement.ParentValueTextStartPosition].Value
                                                  , fieldJoin[FieldJoinElement.ParentValueTextEndPosition].Value
                                                  , fieldJoin[FieldJoinElement.ChildType].Value
                                                  , fieldJoin[FieldJoinElement.ChildValue].Value
                                                  , childTable
                                                  , addLinqPrefix: direction == JoinDirection.ChildToParent
                                                  , addPartialTextSuffix: addPartialTextSuffix
                                                  , usedForRelationshipFixUp: false)
                               , GetFieldExpression(fieldJoin[FieldJoinElement.ChildType].Value
                                                  , fieldJoin[FieldJoinElement.ChildValue].Value
                                                  , childTable
                                                  , fieldJoin[FieldJoinElement.ChildValueStartPosition].Value
                                                  , fieldJoin[FieldJoinElement.ChildValueEndPosition].Value
                                                  , fieldJoin[FieldJoinElement.ParentType].Value
                                                  , fieldJoin[FieldJoinElement.ParentValue].Value
                                                  , parentTable
                                                  , addLinqPrefix: direction == JoinDirection.ParentToChild
                                                  , addPartialTextSuffix: addPartialTextSuffix
                                                  , usedForRelationshipFixUp: false
                                                  , staticPrefix: childPrefix));
        }
        /// <summary>
        /// Renders one side of a join pair as C# text. A literal is converted using the data type
        /// of the field on the other side, and a field becomes its verbose name with the requested
        /// prefixes. An optional Substring slice follows.
        /// </summary>
        private string GetFieldExpression(string fromJoinType
                                        , string fromJoinValue
                                        , DDTableModel fromTable
                                        , string fromValueStart
                                        , string fromValueEnd
                                        , string toJoinType
                                        , string toJoinValue
                                        , DDTableModel toTable
                                        , bool addLinqPrefix
                                        , bool addPartialTextSuffix
                                        , bool usedForRelationshipFixUp
                                        , string staticPrefix = "")
        {
            string returnVal = string.Empty;

            if (fromJoinType == "Literal")
            {
                // The target field is looked up only to choose the literal's type. If the other
                // side is not a Field, or no field matches, the literal is rendered as Text.
                DDFieldModel toField = toTable.Fields.FirstOrDefault(f => f[FieldElement.FieldName].Value == toJoinValue);
                string literalDataType = "Text";
                if (toJoinType == "Field" && toField != null)
                {
                    literalDataType = toField[FieldElement.DataType].Value;
                }
                returnVal = fromJoinValue.ToElementOutputValue().ToDotNetLiteralValue(literalDataType);
            }
            else
            {
                // staticPrefix goes before the "p." prefix, so a loop prefix and the lambda prefix
                // can combine.
                string prefix = staticPrefix + (addLinqPrefix ? "p." : string.Empty);
                DDFieldModel fromField = fromTable.Fields.FirstOrDefault(f => f[FieldElement.FieldName].Value == fromJoinValue);
                if (fromField != null)
                {
                    // A missing field is reported and leaves returnVal empty. The partial-text
                    // suffix below can still be appended to that empty value.
                    returnVal = fromField[FieldElement.VerboseName].Value.WithPrefix(prefix);
                }
                else
                {
                    ReportError("Cannot find join field " + fromTable[TableElement.FileName].Value + "." + fromJoinValue);
                }
            }

            if (addPartialTextSuffix)
            {
                // The slice is added only when the side uses part of its text; whole-text values
                // are returned unchanged.
                if (fromValueStart != "<<Start of text>>" || fromValueEnd != "<<End of text>>")
                {
                    int startIndex = GetPartialTextIndex(fromTable, fromJoinType, fromJoinValue, fromValueStart);
                    int endIndex = GetPartialTextIndex(fromTable, fromJoinType, fromJoinValue, fromValueEnd);
                    int length = 1;
                    // If the end position is before the start, the length stays at 1, so a single
                    // character is taken rather than a negative length.
                    if (endIndex >= startIndex)
                    {
                        length = endIndex - startIndex + 1;
                    }
                    if (usedForRelationshipFixUp)
                    {
                        // With start 3 and end 6 this produces
                        // ".EmptyIfNull().PadRight(6).Substring(2, 4)". Padding to the end
                        // position gives the text at least six characters, so Substring(2, 4)
                        // cannot run past a short value.
                        returnVal = $"{returnVal}.EmptyIfNull().PadRight({endIndex}).Substring({startIndex - 1}, {length})";
                    }
                    else
                    {
                        // The query form has no padding: with start 3 and end 6 it is just
                        // ".Substring(2, 4)".
                        returnVal = $"{returnVal}.Substring({startIndex - 1}, {length})";
                    }
                }
            }

            return returnVal;
        }
        private int GetPartialTextIndex(DDTableModel table, string joinType, string joinValue, string joinValueTextPosition)
        {
            // Returns a 1-based position. Blank, non-numeric, zero or negative positions fall back
            // to 1, the start of the text.
            int returnVal = 1;

            switch (joinValueTextPosition)
            {
                case "<<Start of text>>":
                    returnVal = 1;
                    break;
                case "<<End of text>>":
                    // The end of a literal is its own length; the end of a field is its dictionary
                    // FieldLength. If no table is given, the field is not found or the length does
                    // not parse, the result stays 1.
                    if (joinType == "Literal")
                    {
                        returnVal = joinValue.Length;
                    }
                    else if (table != null)
                    {
                        DDFieldModel matchingField = table.Fields.FirstOrDefault(f => f[FieldElement.FieldName].Value == joinValue);
                        int fieldLength;
                        if (matchingField != null && int.TryParse(matchingField[FieldElement.FieldLength].Value, out fieldLength))
                        {
                            returnVal = fieldLength;
                        }
                    }
                    break;
                default:
                    int position;
                    if (int.TryParse(joinValueTextPosition, out position) && position > 0)
                    {
                        returnVal = position;
                    }
                    break;
            }

            return returnVal;
        }
        /// <summary>
        /// Builds a calculated field from other fields already built for the table. Its type,
        /// length and decimals come from the first existing model (in list order) that matches one
        /// of its items. If validation fails, errors are reported and an empty FieldModel is
        /// returned.
        /// </summary>
        public FieldModel BuildModel(DDCalculatedFieldModel calculatedFieldDetails, List<FieldModel> existingFieldModels)
        {
            FieldModel model = new FieldModel();
            if (CalculatedFieldItemsAreValid(calculatedFieldDetails, existingFieldModels))
            {
                // Items marked "Yes" for AnalysisCodeOnly are left out and the rest are ordered by
                // Precedence. Validation above still checked every item, including the excluded
                // ones.
                model.CalculatedFieldItems = calculatedFieldDetails.Items.Where(i => i[CalculatedFieldItemElement.AnalysisCodeOnly].Value != "Yes")
                                                                         .OrderBy(i => i[CalculatedFieldItemElement.Precedence].Value)
                                                                         .Select(i => i[CalculatedFieldItemElement.FieldName].Value).ToArray();
                // An empty item list passes validation but finds no template field here, so it
                // ends in the "No matching fields" error.
                FieldModel templateField = existingFieldModels.FirstOrDefault(f => model.CalculatedFieldItems.Contains(f.FriendlyFieldName));
                if (templateField != null)
                {
                    if (string.IsNullOrEmpty(templateField.CollectionDataType))
                    {
                        model.DataType = templateField.DataType;
                    }
                    else
                    {
                        // Collection items combine into a read-only collection of the same element
                        // type, matching the Concat...AsReadOnly() text produced for summations.
                        model.DataType = $"IReadOnlyCollection<{templateField.CollectionDataType}>";
                    }
                    model.FieldLength = templateField.FieldLength;
                    model.FieldDecimals = templateField.FieldDecimals;

                    switch (calculatedFieldDetails[CalculatedFieldElement.CalculationType].Value)
                    {
                        case "First non empty":
                            model.FieldType = FieldTypes.FirstNonNullCalculation;
                            // Each entry pairs a non-empty test with the item it returns, in
                            // precedence order. The base case is what the generated code yields
                            // when no item passes.
                            model.FirstNotEmptyItems = model.CalculatedFieldItems.Select(i => new KeyValuePair<string, string>(GetIsNotEmptyExpression(model.DataType, templateField.CollectionDataType, calculatedFieldDetails, i), i)).ToArray();
                            model.FirstNotEmptyBaseCase = GetIsNotEmptyBaseCase(model.DataType, templateField.CollectionDataType);
                            model.GiveLinqToEntitiesWarning = true;
                            break;
                        case "Summation":
                            // A summation gets the computed attribute and one expression that
                            // adds, joins or ANDs the items depending on their type.
                            model.FieldType = FieldTypes.SummationCalculation;
                            model.IncludeComputedAttribute = true;
                            model.SummationExpression = GetSummationExpression(model.DataType, templateField.CollectionDataType, calculatedFieldDetails, model.CalculatedFieldItems);
                            break;
                        default:
                            // An unknown calculation type is reported but not fatal: the name,
                            // caption and comment below are still filled in.
                            ReportError($"Calculated field {calculatedFieldDetails.ParentTable[TableElement.FileName].Value} {calculatedFieldDetails[CalculatedFieldElement.VerboseName].Value}: Calculated field type '{calculatedFieldDetails[CalculatedFieldElement.CalculationType].Value}' is not recognised");
                            break;
                    }
                    model.Caption = calculatedFieldDetails[CalculatedFieldElement.FriendlyName].Value;
                    model.FriendlyFieldName = calculatedFieldDetails[CalculatedFieldElement.VerboseName].Value;
                    model.FieldComment = calculatedFieldDetails[CalculatedFieldElement.Comment].Value.ToComment();
                    model.GenerateObsoleteUnderscoreMember = false;
                    model.IsHiddenField = false;
                    model.MemoField = false;
                    model.NotMapped = true;
                }
                else
                {
                    ReportError($"Calculated field {calculatedFieldDetails.ParentTable[TableElement.FileName].Value} {calculatedFieldDetails[CalculatedFieldElement.VerboseName].Value}: No matching fields can be found");
                }
            }

            return model;
        }
        private bool CalculatedFieldItemsAreValid(DDCalculatedFieldModel calculatedFieldDetails, List<FieldModel> existingFieldModels)
        {
            // Every item must name an existing field model, and all items must share the DataType
            // of the first item found. Errors are reported item by item, so one pass lists every
            // problem.
            string firstDataType = string.Empty;
            bool valid = true;

            foreach (DDCalculatedFieldItemModel item in calculatedFieldDetails.Items)
            {
                FieldModel itemField = existingFieldModels.FirstOrDefault(f => f.FriendlyFieldName == item[CalculatedFieldItemElement.FieldName].Value);
                if (itemField == null)
                {
                    ReportError($"Calculated field {calculatedFieldDetails.ParentTable[TableElement.FileName].Value}.{calculatedFieldDetails[CalculatedFieldElement.VerboseName].Value}: Cannot find item {item[CalculatedFieldItemElement.FieldName].Value}");
                    valid = false;
                }
                else if (string.IsNullOrEmpty(firstDataType))
                {
                    firstDataType = itemField.DataType;
                }
                else if (itemField.DataType != firstDataType)
                {
                    ReportError($"Calculated field {calculatedFieldDetails.ParentTable[TableElement.FileName].Value}.{calculatedFieldDetails[CalculatedFieldElement.VerboseName].Value}: The data types from all items do not match. The data types of all items must be the same.");
                    valid = false;
                }

            }

            return valid;
        }
        private string GetSummationExpression(string dataType, string collectionDataType, DDCalculatedFieldModel calculatedFieldDetails, params string[] items)
        {
            if (!string.IsNullOrEmpty(collectionDataType))
            {
                // Items A, B, C of a collection type give
                // "A.Concat(B).Concat(C).ToList().AsReadOnly()".
                return $"{items[0]}{String.Join(string.Empty, items.Skip(1).Select(i => $".Concat({i})"))}.ToList().AsReadOnly()";
            }

            // The type is lowercased and stripped of "?", so "Decimal?" and "decimal" take the
            // same branch. Nullability is then checked on the original text.
            switch (dataType.ToLower().Replace("?", string.Empty))
            {
                case "bool":
                    if (dataType.EndsWith("?"))
                    {
                        // For bool the "summation" is a logical AND, for example "(A ?? false) &&
                        // (B ?? false)" for nullable items, so a null item counts as false.
                        return String.Join(" && ", items.Select(i => $"({i} ?? false)"));
                    }
                    else
                    {
                        return String.Join(" && ", items);
                    }
                case "string":
                    // Strings are concatenated with null treated as empty: "(A ?? string.Empty) +
                    // (B ?? string.Empty)".
                    return String.Join(" + ", items.Select(i => $"({i} ?? string.Empty)"));
                case "int":
                case "double":
                case "short":
                case "decimal":
                    if (dataType.EndsWith("?"))
                    {
                        // Nullable numbers treat null as zero: "(A ?? 0) + (B ?? 0)". Non-nullable
                        // numbers are simply added.
                        return String.Join(" + ", items.Select(i => $"({i} ?? 0)"));
                    }
                    else
                    {
                        return String.Join(" + ", items);
                    }
                default:
                    // Any other type is reported and yields an empty expression.
                    ReportError($"Calculated field {calculatedFieldDetails.ParentTable[TableElement.FileName].Value}.{calculatedFieldDetails[CalculatedFieldElement.VerboseName].Value}: Data type '{dataType}' is not supported for summation calculated fields.");
                    return string.Empty;
            }
        }
        private string GetIsNotEmptyExpression(string dataType, string collectionDataType, DDCalculatedFieldModel calculatedFieldDetails, string item)
        {
            if (!string.IsNullOrEmpty(collectionDataType))
            {
                // A collection item counts as non-empty only when it is not null and holds at
                // least one element.
                return $"({item} != null && {item}.Count > 0)";
            }

            switch (dataType.ToLower().Replace("?", string.Empty))
            {
                case "bool":
                    if (dataType.EndsWith("?"))
                    {
                        // A nullable bool counts as set only when it is true; null and false both
                        // fall through to the next item. A non-nullable bool leaves the switch and
                        // is returned as is, so its own value is the test.
                        return $"{item} ?? false";
                    }
                    break;
                case "string":
                    // The generated check uses IsNullOrWhiteSpace, so null and whitespace-only
                    // text count as empty.
                    return $"!string.IsNullOrWhiteSpace({item})";
                case "int":
                case "double":
                case "short":
                case "decimal":
                    if (dataType.EndsWith("?"))
                    {
                        // Numbers count as empty when zero; a nullable number also counts as empty
                        // when null.
                        return $"({item} ?? 0) != 0";
                    }
                    else
                    {
                        return $"{item} != 0";
                    }
                default:
                    // Any other type, such as a date, counts as present when not null.
                    return $"{item} != null";
            }

            return item;
        }
        private string GetIsNotEmptyBaseCase(string dataType, string collectionDataType)
        {
            // Collections and nullable types fall back to "null". Non-nullable bool, string and
            // numeric types fall back to false, string.Empty and 0, and any other non-nullable
            // type also gets "null".
            string returnVal = "null";

            if (string.IsNullOrEmpty(collectionDataType) && !dataType.EndsWith("?"))
            {
                switch (dataType.ToLower())
                {
                    case "bool":
                        returnVal = "false";
                        break;
                    case "string":
                        returnVal = "string.Empty";
                        break;
                    case "int":
                    case "double":
                    case "short":
                    case "decimal":
                        returnVal = "0";
                        break;
                    default:
                        break;
                }
            }

            return returnVal;
        }
        /// <summary>
        /// Builds the hidden-from-users key property that backs a complex join. Its name, type,
        /// length and decimals come from the virtual field, and its caption and comment name the
        /// join. Unlike the other overloads, it turns on the obsolete underscore member.
        /// </summary>
        public FieldModel BuildModel(DDTableJoinModel join, VirtualForeignKeyField virtualField)
        {
            FieldModel model = new FieldModel();

            model.FieldType = FieldTypes.VirtualForeignKey;
            model.Caption = "Foreign key field for " + join[TableJoinElement.VerboseName].Value;
            // Passes true to the data-type conversion; the range code passes false for the same
            // conversion.
            model.DataType = virtualField.DataType.FromDataTypeToDotNetType(true);
            model.FieldComment = $"Foreign key field for {join[TableJoinElement.VerboseName].Value}.  Please do not refer to this in your code.";
            model.FieldDecimals = virtualField.FieldDecimals;
            model.FieldLength = virtualField.FieldLength;
            model.FriendlyFieldName = virtualField.VerboseName;
            model.GenerateObsoleteUnderscoreMember = true;
            model.ObsoleteNames = new string[0];
            model.GiveLinqToEntitiesWarning = false;
            model.IncludeComputedAttribute = false;
            model.IsHiddenField = false;
            model.MemoField = false;
            model.MetadataDataTypeName = virtualField.DataType;
            model.NotMapped = false;
            model.OperaFieldName = virtualField.FieldName;

            return model;
        }
        /// <summary>
        /// Builds a computed property whose getter and setter call methods described in the
        /// dictionary. Its type comes from the getter, and a LINQ to Entities warning is added to
        /// the comment when the getter is not lambda-friendly.
        /// </summary>
        public FieldModel BuildModel(DDComplexFieldValueModel complexValue, List<FieldModel> existingFieldModels)
        {
            FieldModel model = new FieldModel();

            model.FieldType = FieldTypes.ComplexValue;
            model.FieldComment = complexValue[ComplexFieldValueElement.Comment].Value.ToComment();
            model.Caption = complexValue[ComplexFieldValueElement.FriendlyName].Value;
            model.FriendlyFieldName = complexValue[ComplexFieldValueElement.VerboseName].Value;
            model.NotMapped = true;
            bool includeComputedAttribute = false;
            string returnType = string.Empty;

            // The getter is built first and fills returnType and includeComputedAttribute through
            // ref. With no C# getter the type stays "String" and the flag stays false, so the
            // warning is added.
            model.ComplexValueGetExpression = GetComplexValueExpression(complexValue, "Getter", ref returnType, ref includeComputedAttribute);
            model.IncludeComputedAttribute = includeComputedAttribute;
            if (!model.IncludeComputedAttribute)
            {
                string returnTypeWarning = "WARNING: Do not use this property with LINQ to Entities";
                if (string.IsNullOrEmpty(model.FieldComment))
                {
                    model.FieldComment = returnTypeWarning;
                }
                else
                {
                    model.FieldComment = $"{model.FieldComment} ({returnTypeWarning})";
                }
            }
            // DataType is taken before the setter call, because that call overwrites returnType.
            // The setter's lambda-friendly result is not copied onto the model.
            model.DataType = returnType;
            model.ComplexValueSetExpression = GetComplexValueExpression(complexValue, "Setter", ref returnType, ref includeComputedAttribute);

            model.ObsoleteNames = new string[0];
            model.GenerateObsoleteUnderscoreMember = false;

            return model;
        }
        private string GetComplexValueExpression(DDComplexFieldValueModel complexValue, string methodType, ref string returnType, ref bool isLambdaFriendly)
        {
            string methodBody = string.Empty;
            // "String" is the type returned when no matching method exists; in that case the
            // method body is an empty string.
            returnType = "String";

            // Only the first method whose Type matches "Getter" or "Setter" and whose Language is
            // exactly "c#" is used.
            DDComplexMethodModel complexMethod = complexValue.ComplexMethods.FirstOrDefault(m => m[ComplexMethodElement.Type].Value == methodType
                                                                                                 && m[ComplexMethodElement.Language].Value == "c#");
            if (complexMethod != null)
            {
                returnType = GetShortDataType(complexMethod.GetDataType());
                if (complexMethod.IsNullableDataType())
                {
                    returnType = $"{returnType}?";
                }
                isLambdaFriendly = complexMethod.IsLambdaFriendly();

                // The body has the form "<object>.<property or method>.<value>(<arguments>)", with
                // each argument built by GetComplexMethodParameterExpression and separated by
                // commas.
                methodBody = $"{complexMethod[ComplexMethodElement.ObjectValue].Value}.{complexMethod[ComplexMethodElement.PropertyOrMethod].Value}.{complexMethod[ComplexMethodElement.Value].Value}({String.Join(", ", complexMethod.Parameters.Select(p => GetComplexMethodParameterExpression(p)))})";
                if (methodType == "Setter")
                {
                    // A setter assigns the call's result to the parent field's verbose name, for
                    // example "Code = <call>".
                    methodBody = $"{complexValue.ParentField[FieldElement.VerboseName].Value} = {methodBody}";
                }
            }

            return methodBody;
        }
        private string GetShortDataType(string longDataType)
        {
            // The prefix check ignores case, and the first seven characters are removed, so
            // "System.Decimal" becomes "Decimal". Other names are returned unchanged.
            if (longDataType.ToUpper().StartsWith("SYSTEM."))
            {
                return longDataType.Substring(7);
            }
            return longDataType;
        }
        private string GetComplexMethodParameterExpression(DDComplexMethodParameterModel parameter)
        {
            string parameterType = parameter[ComplexMethodParameterElement.Type].Value;
            string pathStatement = string.Empty;

            // The argument value depends on its source. "Input value" passes the setter's value,
            // "Literal" converts the stored text using the parameter's type, and "Field" uses a
            // verbose path. Any other source leaves the value empty.
            switch (parameter[ComplexMethodParameterElement.SourceValueObject].Value)
            {
                case "Input value":
                    pathStatement = "value";
                    break;
                case "Literal":
                    string dataType = parameter.GetDataType().FromDotNetTypeToDataType();
                    pathStatement = parameter[ComplexMethodParameterElement.SourceValue].Value.ToDotNetLiteralValue(dataType, forceIncludeNullInType: true);
                    break;
                case "Field":
                    pathStatement = parameter.GetSourceJoinAsVerbosePath(true);
                    // Every dot becomes "?.", so "Customer.Name" becomes "Customer?.Name" and a
                    // null link along the path gives null instead of throwing.
                    pathStatement = pathStatement.Replace(".", "?.");
                    break;
                default:
                    //ignore this parameter
                    break;

            }

            // The Type element is written before a colon and followed by the value, for example
            // "x: value". An ignored source yields only "x: ".
            return $"{parameterType}: {pathStatement}";
        }

        #region Display Member Validation
        private void ValidateModel(FieldModel model, DDFieldModel dataDictionaryModel)
        {
            // Feedback is cleared first, then the dictionary's verbose name must form a valid .NET
            // variable name. The error names the Opera field, the label of the verbose-name
            // element and the reason returned by the check.
            ClearFeedback();
            string reason = string.Empty;
            if (!dataDictionaryModel[FieldElement.VerboseName].Value.IsValidDotNetVariableName(ref reason))
            {
                ReportError(String.Format("Field '{0}' {1} {2}", model.OperaFieldName, dataDictionaryModel[FieldElement.VerboseName].Label, reason));
            }
        }
        #endregion
    }
}
