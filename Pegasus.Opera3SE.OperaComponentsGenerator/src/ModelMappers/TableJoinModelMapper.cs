/*
 * Turns a data-dictionary table join into a TableJoinModel that code generation can use.
 * BuildModel first checks that both tables resolve, then fills in the entity and table names, the
 * "c => ..." and "p => ..." key-selector lambdas, the requiredness flags, and, for complex joins,
 * the key field lists and SQL join conditions. The SQL text comes from a chain of calls:
 * GetSQLTableJoinExpression calls GetFieldJoinExpression, which calls GetFieldExpression, which
 * calls GetPartialTextIndex. Together they turn each field pair into an equality. Failed lookups
 * are passed to the inherited ReportError, and processing continues with partial output.
 */
using Pegasus.Opera3SE.DataDictionaryHelper.ExtensionMethods;
using Pegasus.Opera3SE.DataDictionaryHelper.Models;
using Pegasus.Opera3SE.OperaComponentsGenerator.ExtensionMethods;
using Pegasus.Opera3SE.OperaComponentsGenerator.Models;
using System.Collections.Generic;
using System.Linq;

namespace Pegasus.Opera3SE.OperaComponentsGenerator.ModelMappers
{
    /// <summary>
    /// Declares no fields of its own, so every result comes from the join passed in plus whatever
    /// ReportError collects in the base class.
    /// </summary>
    public class TableJoinModelMapper : CoreMapper
    {
        /// <summary>
        /// Both null checks run before giving up, so a join missing both tables reports two errors.
        /// In that case the returned model keeps its default property values and is still returned.
        /// </summary>
        public TableJoinModel BuildModel(DDTableJoinModel join)
        {
            //***** Initial Set-Up
            TableJoinModel model = new TableJoinModel();
            DDTableModel childTable = join.ChildTable;
            DDTableModel parentTable = join.ParentTable;
            bool OK = true;
            if (childTable == null)
            {
                base.ReportError("Table join " + join[TableJoinElement.JoinName].Value + ": Cannot find table '" + join[TableJoinElement.ChildTable].Value + "'");
                OK = false;
            }
            if (parentTable == null)
            {
                base.ReportError("Table join " + join[TableJoinElement.JoinName].Value + ": Cannot find table '" + join[TableJoinElement.ParentTable].Value + "'");
                OK = false;
            }
            // Everything below needs both tables. OneToOneJoin treats every join type except
            // exactly "One to Many" as one-to-one, and that includes unrecognised text.
            if (OK)
            {
                //***** General
                model.OneToOneJoin = join[TableJoinElement.JoinType].Value != "One to Many";

                //***** Child Table
                model.ChildEntity = join.ChildTable[TableElement.TableClassName].Value;
                model.ChildTable = join[TableJoinElement.ChildTable].Value;
                model.ChildVerboseName = join[TableJoinElement.ChildVerboseName].Value;

                //***** Parent Table
                model.ParentEntity = join.ParentTable[TableElement.TableClassName].Value;
                model.ParentTable = join[TableJoinElement.ParentTable].Value;
                model.ParentVerboseName = join[TableJoinElement.ParentVerboseName].Value;

                //***** Join
                model.ChildJoinExpression = GetChildFluentApiJoinExpression(join);
                model.JoinTypeText = GetJoinTypeText(join);

                //***** Join (Parent Requirements)
                model.ParentIsRequired = GetParentIsRequired(join);
                // Starts empty and is replaced only for complex one-to-one joins, so this array is
                // never null once both tables are found.
                model.ParentForeignKeyFields = new string[] { };

                //***** Join (Child Requirements)
                if (join.IsEntityFrameworkComplexJoin(false))
                {
                    // Only complex joins get explicit primary and foreign key lists and SQL
                    // conditions in both directions. For simple joins the primary key properties
                    // keep their defaults.
                    model.ParentPrimaryKeys = join.ParentTable.UpdateKeyFields;
                    model.ChildForeignKeyFields = join.GetChildVirtualForeignKeyFields().Select(f => f.FieldName).ToArray();
                    model.ChildTableJoinExpression = GetSQLTableJoinExpression(join, JoinDirection.ChildToParent);
                    model.ParentTableJoinExpression = GetSQLTableJoinExpression(join, JoinDirection.ParentToChild);
                    if (model.OneToOneJoin)
                    {
                        model.ChildPrimaryKeys = join.ChildTable.UpdateKeyFields;
                        model.ParentForeignKeyFields = join.GetParentVirtualForeignKeyFields().Select(f => f.FieldName).ToArray();
                    }
                }
                else
                {
                    model.ChildForeignKeyFields = new string[] { };
                }

                //***** Join (FluentAPI One To One Requirements)
                if (model.OneToOneJoin)
                {
                    // For one-to-many joins, ChildIsRequired and ParentJoinExpression are left
                    // unset, because only one-to-one mappings need the reverse side.
                    model.ChildIsRequired = GetChildIsRequired(join);
                    model.ParentJoinExpression = GetParentFluentApiJoinExpression(join);
                }
            }
            return model;
        }

        /// <summary>
        /// Builds a lambda over child properties named by verbose name. For example, one field
        /// "Code" gives "c =&gt; c.Code", while two fields give "c =&gt; new { c.A, c.B }". With no
        /// fields the result is just "c =&gt; ". A missing child table reports an error and returns
        /// an empty string.
        /// </summary>
        private string GetChildFluentApiJoinExpression(DDTableJoinModel join)
        {
            string output = string.Empty;
            if (join.ChildTable != null)
            {
                string[] fields;
                if (join.IsEntityFrameworkComplexJoin(false))
                {
                    fields = join.GetChildVirtualForeignKeyFields().Select(f => "c." + f.VerboseName).ToArray();
                }
                else
                {
                    // Simple joins list raw child field names, which are mapped to verbose names.
                    // Names that cannot be found are reported and dropped, so the lambda can end
                    // up with fewer parts than the join has fields.
                    fields = GetListOfVerboseFieldNames("c", join.ChildTable, join.Fields.Select(f => f[FieldJoinElement.ChildField].Value).ToArray(), join);
                }
                output = string.Join(", ", fields);
                if (fields.Length > 1) { output = "c => new { " + output + " }"; } else { output = "c => " + output; }
            }
            else
            {
                base.ReportError("Table join " + join[TableJoinElement.JoinName].Value + ": Cannot find table '" + join[TableJoinElement.ChildTable].Value + "'");
            }
            return output;
        }

        /// <summary>
        /// Mirrors the child version on the parent side with the "p" prefix, using parent fields
        /// and parent virtual foreign keys.
        /// </summary>
        private string GetParentFluentApiJoinExpression(DDTableJoinModel join)
        {
            string output = string.Empty;
            if (join.ParentTable != null)
            {
                string[] fields;
                if (join.IsEntityFrameworkComplexJoin(false))
                {
                    fields = join.GetParentVirtualForeignKeyFields().Select(f => "p." + f.VerboseName).ToArray();
                }
                else
                {
                    fields = GetListOfVerboseFieldNames("p", join.ParentTable, join.Fields.Select(f => f[FieldJoinElement.ParentField].Value).ToArray(), join);
                }
                output = string.Join(", ", fields);
                if (fields.Length > 1) { output = "p => new { " + output + " }"; } else { output = "p => " + output; }
            }
            else
            {
                base.ReportError("Table join " + join[TableJoinElement.JoinName].Value + ": Cannot find table '" + join[TableJoinElement.ParentTable].Value + "'");
            }
            return output;
        }

        /// <summary>
        /// Keeps the order of allFields and matches each one by exact equality on FieldName. A null
        /// table yields an empty array and reports nothing.
        /// </summary>
        private string[] GetListOfVerboseFieldNames(string tablePrefix, DDTableModel table, string[] allFields, DDTableJoinModel join)
        {
            List<string> outputFields = new List<string>();
            if (table != null)
            {
                foreach (string field in allFields)
                {
                    DDFieldModel matchingField = table.Fields.FirstOrDefault(f => f[FieldElement.FieldName].Value == field);
                    if (matchingField != null)
                    {
                        outputFields.Add(string.Format("{0}.{1}", tablePrefix, matchingField[FieldElement.VerboseName].Value));
                    }
                    else
                    {
                        base.ReportError("Table join " + join[TableJoinElement.JoinName].Value + ": Cannot find field '" + join[TableJoinElement.ChildTable].Value + "." + field + "'");
                    }
                }
            }
            return outputFields.ToArray();
        }

        /// <summary>
        /// Joins one equality per field join with " AND ". Two field joins give "x1 = y1 AND x2 =
        /// y2", and a join with no fields gives an empty string.
        /// </summary>
        internal string GetSQLTableJoinExpression(DDTableJoinModel join, JoinDirection direction)
        {
            return string.Join(" AND ", join.Fields.Select(f => GetFieldJoinExpression(f, join, direction)));
        }

        /// <summary>
        /// The side aliased TableA always ends up on the left. For ChildToParent the output is
        /// "parentSide(TableA) = childSide(TableB)". For ParentToChild the placeholders swap,
        /// giving "childSide(TableA) = parentSide(TableB)". Each side is passed the other side's
        /// type, table and value so that a literal can borrow the field's data type.
        /// </summary>
        private string GetFieldJoinExpression(DDFieldJoinModel fieldJoin, DDTableJoinModel tableJoin, JoinDirection direction)
        {
            string joinExpression = "{0} = {1}";
            string fromAlias = "TableA";
            string toAlias = "TableB";
            if (direction == JoinDirection.ParentToChild)
            {
                joinExpression = "{1} = {0}";
                fromAlias = "TableB";
                toAlias = "TableA";
            }
            return string.Format(joinExpression, GetFieldExpression(tableJoin, fromAlias, fieldJoin[FieldJoinElement.ParentJoinType].Value, tableJoin[TableJoinElement.ParentTable].Value, fieldJoin[FieldJoinElement.ParentField].Value, fieldJoin[FieldJoinElement.ParentValueStart].Value, fieldJoin[FieldJoinElement.ParentValueEnd].Value, fieldJoin[FieldJoinElement.ChildJoinType].Value, tableJoin[TableJoinElement.ChildTable].Value, fieldJoin[FieldJoinElement.ChildField].Value),
                                 GetFieldExpression(tableJoin, toAlias, fieldJoin[FieldJoinElement.ChildJoinType].Value, tableJoin[TableJoinElement.ChildTable].Value, fieldJoin[FieldJoinElement.ChildField].Value, fieldJoin[FieldJoinElement.ChildValueStart].Value, fieldJoin[FieldJoinElement.ChildValueEnd].Value, fieldJoin[FieldJoinElement.ParentJoinType].Value, tableJoin[TableJoinElement.ParentTable].Value, fieldJoin[FieldJoinElement.ParentField].Value));
        }

        /// <summary>
        /// Builds one side of an equality. A literal becomes a SQL literal formatted for a data
        /// type, and a field becomes "[alias].[name]". Either result can then be wrapped in
        /// SUBSTRING when a start or end position other than the whole-text markers is set.
        /// </summary>
        private string GetFieldExpression(DDTableJoinModel tableJoin, string fromAlias, string fromJoinType, string fromJoinTable, string fromJoinValue, string fromValueStart, string fromValueEnd, string toJoinType, string toJoinTable, string toJoinValue)
        {
            //***** Set Initial Expression
            string output = string.Empty;

            //***** For join from Literal...
            if (fromJoinType == "Literal")
            {
                //***** Initial Values
                string dataType = "Text";

                //***** Get formatting based on 'toJoinValue' table/field datatype (if from a field - alternatively the datatype is always Text)
                if (toJoinType == "Field")
                {
                    // A literal compared against a field takes that field's column data type. If
                    // the table or field cannot be found, an error is reported and the literal is
                    // formatted as Text.
                    DDTableModel additionalDataType = tableJoin.ParentDatabase.Tables(toJoinTable, false);
                    if (additionalDataType != null)
                    {
                        DDFieldModel field = additionalDataType.Fields.FirstOrDefault(f => f[FieldElement.FieldName].Value == toJoinValue);
                        if (field != null)
                        {
                            dataType = field[FieldElement.ColumnDataType].Value;
                        }
                        else
                        {
                            base.ReportError("Table join " + tableJoin[TableJoinElement.JoinName].Value + ": Cannot find field '" + toJoinTable + "." + toJoinValue + "'");
                        }
                    }
                    else
                    {
                        base.ReportError("Table join " + tableJoin[TableJoinElement.JoinName].Value + ": Cannot find table '" + toJoinTable + "'");
                    }
                }

                //***** Prepare standard literal
                output = fromJoinValue.ToElementOutputValue().ToSqlLiteralValue(dataType, false);
            }
            else
            {
                //***** Otherwise prepare table field expression
                output = "[" + fromAlias + "].[" + fromJoinValue + "]";
            }

            //***** Check for modifications required to the standard output
            if ((fromValueStart != "<<Start of text>>") || (fromValueEnd != "<<End of text>>"))
            {
                //***** Replace standard output with sub-string and set default if necessary
                int fromValueStartIndex = GetPartialTextIndex(tableJoin, fromJoinType, fromJoinTable, fromJoinValue, fromValueStart);
                // Both positions are 1-based, to suit SQL SUBSTRING. For example, start "3" and
                // end "5" give SUBSTRING(x, 3, 3). If only the end is "4" and the start is the
                // start marker, the result is SUBSTRING(x, 1, 4).
                int fromValueEndIndex = GetPartialTextIndex(tableJoin, fromJoinType, fromJoinTable, fromJoinValue, fromValueEnd);
                int fromValueLength = 1;
                // An end before the start does not produce a zero or negative length; the length
                // stays 1. For example, start 5 and end 2 give SUBSTRING(x, 5, 1).
                if (fromValueEndIndex >= fromValueStartIndex)
                {
                    fromValueLength = fromValueEndIndex - fromValueStartIndex + 1;
                }
                output = string.Format("SUBSTRING({0}, {1}, {2})", output, fromValueStartIndex, fromValueLength);
            }

            //***** Return Result
            return output;
        }

        /// <summary>
        /// Resolves a position marker to a 1-based index. The start marker gives 1. The end marker
        /// gives the literal's length, or the field's dictionary Length. A positive number is used
        /// as it stands, and anything else falls back to 1.
        /// </summary>
        private int GetPartialTextIndex(DDTableJoinModel tableJoin, string joinType, string tableName, string joinValue, string joinValueTextPosition)
        {
            int outputValue = 1;//<--Default to default, which is <<Start of text>>
            switch (joinValueTextPosition)
            {
                case "<<Start of text>>":
                    outputValue = 1;
                    break;
                case "<<End of text>>":
                    if (joinType == "Literal")
                    {
                        // Measures the raw join value, not the text produced by
                        // ToElementOutputValue and ToSqlLiteralValue.
                        outputValue = joinValue.Length;
                    }
                    else
                    {
                        DDTableModel table = tableJoin.ParentDatabase.Tables(tableName, false);
                        if (table != null)
                        {
                            DDFieldModel field = table.Fields.FirstOrDefault(f => f[FieldElement.FieldName].Value == joinValue);
                            if (field != null)
                            {
                                //***** Set to the (maximum length of field family) if valid, or left at default if not valid
                                if (int.TryParse(field[FieldElement.Length].Value, out int fieldLength))
                                {
                                    // A field whose Length does not parse keeps the default of 1,
                                    // and so does a table or field that cannot be found; neither
                                    // case is reported here.
                                    outputValue = fieldLength;
                                }
                            }
                        }
                    }
                    break;
                default:
                    // Zero, negative numbers and non-numeric text all leave the index at 1. For
                    // example, "0" gives 1 and "7" gives 7.
                    if (int.TryParse(joinValueTextPosition, out int endIndex))
                    {
                        if (endIndex > 0)
                        {
                            outputValue = endIndex;
                        }
                    }
                    break;
            }
            return outputValue;
        }

        /// <summary>
        /// Maps the four known join types to short labels. Any other text gives "Unknown join type"
        /// rather than failing.
        /// </summary>
        private string GetJoinTypeText(DDTableJoinModel tableJoin)
        {
            switch (tableJoin[TableJoinElement.JoinType].Value)
            {
                case "One to Many":
                    return "1 to many";
                case "One to One":
                    return "1 to 1";
                case "One to Zero/One":
                    return "1 to 0/1";
                case "Zero/One to Zero/One":
                    return "0/1 to 0/1";
                default:
                    return "Unknown join type";
            }
        }

        /// <summary>
        /// Returns true for "One to One" and "One to Zero/One", and false for "Zero/One to
        /// Zero/One" and unknown types. Simple "One to Many" joins within one database are true
        /// only when every child field is non-nullable and is neither Text nor Memo; a join with no
        /// fields counts as true. Complex or inter-database "One to Many" joins stay false.
        /// </summary>
        private bool GetParentIsRequired(DDTableJoinModel tableJoin)
        {
            //***** This verifies that the parent (parent) field cannot be NULL (e.g. needed if it can be null as this is not a many to many)

            //***** If a simple 'One to One' or 'One to Zero/One' the CHILD JOIN must be required
            //***** ... If 'One to Many' we need to check whether the child fields are nullable (if they are all mandatory, mark the parent as required so that an 'INNER JOIN' can be carried out when performing many to 1 joins')
            bool output = (tableJoin[TableJoinElement.JoinType].Value == "One to One") ||
                          (tableJoin[TableJoinElement.JoinType].Value == "One to Zero/One");
            if ((tableJoin[TableJoinElement.JoinType].Value == "One to Many") && (!tableJoin.IsEntityFrameworkComplexJoin(false)) && (!tableJoin.IsInterDatabaseJoin()))
            {
                output = tableJoin.Fields.All(f => (!f.ChildField.IsNullable()) &&
                                                   (f.ChildField[FieldElement.ColumnDataType].Value != "Text") &&
                                                   (f.ChildField[FieldElement.ColumnDataType].Value != "Memo"));
            }
            return output;
        }

        /// <summary>
        /// True only for the exact type "One to One". "One to Zero/One" leaves the child optional.
        /// </summary>
        private bool GetChildIsRequired(DDTableJoinModel tableJoin)
        {
            //***** This verifies that the child (child) field cannot be NULL (e.g. needed if it can be null as this is not a many to many)

            //***** If a simple 'One to One' the PARENT JOIN must be required
            bool output = (tableJoin[TableJoinElement.JoinType].Value == "One to One");
            return output;
        }

        /// <summary>
        /// Chooses which table takes the TableA alias and the left side of each equality in
        /// GetFieldJoinExpression.
        /// </summary>
        internal enum JoinDirection
        {
            ChildToParent = 0,
            ParentToChild = 1
        }
    }
}
