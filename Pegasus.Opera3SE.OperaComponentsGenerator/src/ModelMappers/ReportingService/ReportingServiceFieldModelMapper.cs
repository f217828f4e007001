using System;
using System.Collections.Generic;
using System.Linq;
using Pegasus.Opera3SE.DataDictionaryHelper.Models;
using Pegasus.Opera3SE.OperaComponentsGenerator.Models.ReportingService;
using Pegasus.Opera3SE.OperaComponentsGenerator.ExtensionMethods;
using Pegasus.Opera3SE.DataDictionaryHelper.ExtensionMethods;
using Pegasus.Opera3SE.OperaComponentsGenerator.Constants;

namespace Pegasus.Opera3SE.OperaComponentsGenerator.ModelMappers.ReportingService
{
    /// <summary>
    /// Maps data-dictionary field, enumeration, join and complex-method definitions into reporting
    /// field models; instances hold no state, so one mapper can serve every table.
    /// </summary>
    class ReportingServiceFieldModelMapper
    {
        /// <summary>
        /// Output order is fixed: the database field first, then one calculated field per
        /// enumeration, then one per complex method that is included in the reporting service.
        /// </summary>
        public List<ReportingServiceFieldModel> BuildModel(DDFieldModel field)
        {
            // Create and initialise empty list of models
            var allModels = new List<ReportingServiceFieldModel>();

            // Add the field model
            allModels.Add(BuildModelFromField(field));

            // Iterate through the enumerators adding any to the model
            field.EnumeratedFields.ForEach(e => allModels.Add(BuildModelFromEnumerator(e)));

            // Iterate through the complex values
            foreach (var complexValue in field.ComplexValues)
            {
                // Iterate through the methods
                var complexMethods = complexValue.ComplexMethods
                    .Where(m => m.IncludeInReportingService());

                // Methods excluded from the reporting service produce no model, so a complex value
                // can contribute nothing.
                foreach (var complexMethod in complexMethods)
                {
                    // Add the field model
                    allModels.Add(BuildModelFromComplexCalculationMethod(complexMethod));
                }
            }

            return allModels;
        }

        private ReportingServiceFieldModel BuildModelFromField(DDFieldModel field)
        {
            // Build a default model from a Field
            var model = new ReportingServiceFieldModel();
            model.FieldType = ReportingServiceFieldModel.FieldTypes.DatabaseField;
            model.FieldName = field[FieldElement.Name].Value;
            model.PropertyName = field[FieldElement.VerboseName].Value;
            // Nullable as the field's column is (dates other than datecreated/datemodified, and
            // times), so a null column value can be held.
            model.DataType = field.GetDotNetDataType();
            model.Comments = field[FieldElement.Comments].Value.ToComment();
            model.Calculated = field[FieldElement.Calculated].Value;
            // These three names are matched exactly and case-sensitively, so a differently cased
            // name stays visible.
            model.IsHidden = field[FieldElement.Name].Value == "datecreated"
                || field[FieldElement.Name].Value == "datemodified"
                || field[FieldElement.Name].Value == "state";
            model.DefaultLiteral = field[FieldElement.Default].Value;

            return model;
        }

        public ReportingServiceFieldModel BuildModelFromEnumerator(DDEnumeratedFieldModel field)
        {
            // Build a default model from a Field
            var model = new ReportingServiceFieldModel();
            model.FieldType = ReportingServiceFieldModel.FieldTypes.CalculatedField;
            // The name is derived from the enumeration rather than read from an element, so it
            // stays consistent with other generated code that uses the same helper.
            model.FieldName = field.GetEnumeratorCalculatedFieldName();
            model.PropertyName = field[EnumeratedFieldElement.VerboseName].Value;
            model.DataType = "Text".FromDataTypeToDotNetType(true);
            model.Comments = field[EnumeratedFieldElement.Comments].Value.ToComment();
            // The CASE expression is embedded as a .NET string literal, so quotes inside the SQL
            // must survive that escaping.
            model.CalculatedFieldSqlExpression = GetEnumeratorSqlExpression(field).ToDotNetLiteralValue("Text", false, false);
            // An empty array rather than null marks that the expression reads only the owning
            // table.
            model.CalculatedFieldOtherTablesReference = new string[0];

            return model;
        }

        /// <summary>
        /// Builds a CASE expression mapping each enumerator constant, typed as the parent field's
        /// type, to its text value, falling back to the default value text. The
        /// "&lt;&lt;alias&gt;&gt;" placeholder is replaced later with the real table alias.
        /// </summary>
        private string GetEnumeratorSqlExpression(DDEnumeratedFieldModel field)
        {
            // Create a set of case statement enum/value pairs
            var enumsAndValues = field.Enumerators.Select(
                e => new KeyValuePair<string, string>(
                    e[EnumeratorElement.EnumeratorConstant].Value.ToSqlLiteralValue(field.ParentField[FieldElement.Type].Value, true), 
                    e[EnumeratorElement.Value].Value.ToSqlLiteralValue("Text", false))).ToArray();

            // Convert default value
            var defaultValue = field[EnumeratedFieldElement.DefaultValue].Value.ToSqlLiteralValue("Text", false);

            // Build the case statement expression, using the field name as a placeholder for an alias
            return enumsAndValues.ToSqlCaseStatement("<<alias>>", field.ParentField[FieldElement.Name].Value, defaultValue);
        }

        /// <summary>
        /// Emits one navigation property for the join plus hidden calculated fields for the complex
        /// join fields on this side.
        /// </summary>
        public List<ReportingServiceFieldModel> BuildModel(DDTableModel table, DDTableJoinModel join)
        {
            // Create and initialise empty list of models and table type
            var allModels = new List<ReportingServiceFieldModel>();
            // Any table whose name does not match the join's parent table is treated as the child,
            // including a table unrelated to the join.
            var tableType = JoinEntityTypes.Child;

            // Table name equals either parent table name or the child table name
            if (table[TableElement.Name].Value == join[TableJoinElement.ParentTable].Value)
            {
                tableType = JoinEntityTypes.Parent;
            }

            // Add the navigational reference model
            allModels.Add(BuildModelFromJoin(table, join, tableType));

            // Iterate through the complex virtual fields
            var complexFields = join.Fields.Where(f => f.IsEntityFrameworkCoreComplexJoinField(tableType));
            foreach (var complexField in complexFields)
            {
                // Add the calulated field model
                allModels.Add(BuildCalculatedFieldFromJoinField(complexField, tableType));
            }

            return allModels;
        }

        private ReportingServiceFieldModel BuildModelFromJoin(DDTableModel table, DDTableJoinModel join, JoinEntityTypes tableType)
        {
            // Build a default model from a Field
            var model = new ReportingServiceFieldModel();
            model.FieldType = ReportingServiceFieldModel.FieldTypes.NavigationalField;
            // Navigation properties have no database column, so the field name is left empty.
            model.FieldName = string.Empty;

            // If the current table instigated the join, then it's joined to one or more rows of the other table,
            if (tableType == JoinEntityTypes.Parent)
            {
                // Only the exact text "One to Many" yields a collection; every other join type
                // gives a single reference.
                if (join[TableJoinElement.JoinType].Value == "One to Many")
                {
                    model.DataType = "ICollection<" + join.ChildTable[TableElement.VerboseName].Value + ">";
                    model.NavigationFieldIsCollection = true;
                }
                else
                {
                    model.DataType = join.ChildTable[TableElement.VerboseName].Value;
                    model.NavigationFieldIsCollection = false;
                }
                model.PropertyName = join[TableJoinElement.ChildVerboseName].Value;
                model.Comments = join[TableJoinElement.ChildComments].Value.ToComment();
            }

            // Otherwise the current table is the target of the join, so is the parent to the other table.
            else
            {
                model.DataType = join.ParentTable[TableElement.VerboseName].Value;
                model.NavigationFieldIsCollection = false;
                model.PropertyName = join[TableJoinElement.ParentVerboseName].Value;
                model.Comments = join[TableJoinElement.ParentComments].Value.ToComment();
            }

            return model;
        }

        /// <summary>
        /// Produces the hidden SQL expression for one side of a join field, either a literal or a
        /// column of this table, optionally cut down to a substring.
        /// </summary>
        private ReportingServiceFieldModel BuildCalculatedFieldFromJoinField(DDFieldJoinModel joinField, JoinEntityTypes tableType)
        {
            // Build a default model from a Field
            var model = new ReportingServiceFieldModel();
            model.FieldType = ReportingServiceFieldModel.FieldTypes.CalculatedField;
            model.FieldName = joinField.GetComplexCalculatedFieldName(tableType);
            model.PropertyName = joinField.GetComplexCalculatedFieldName(tableType);
            model.Comments = "Virtual calculated field";
            model.CalculatedFieldOtherTablesReference = new string[0];
            model.IsHidden = true;

            var fieldExpression = string.Empty;
            var dataType = string.Empty;

            // If the current table instigated the join, then it's joined to one or more rows of the other table,
            if (tableType == JoinEntityTypes.Parent)
            {
                // A literal on the parent side takes its type from the child field it is compared
                // against, so both sides of the join agree in type.
                if (joinField[FieldJoinElement.ParentType].Value == "Literal")
                {
                    dataType = joinField.ChildField[FieldElement.Type].Value;
                    fieldExpression = GetLiteralCalculatedValue(joinField[FieldJoinElement.ParentField].Value, dataType);
                }
                else
                {
                    dataType = joinField.ParentField[FieldElement.Type].Value;
                    fieldExpression = "[<<alias>>].[" + joinField[FieldJoinElement.ParentField].Value + "]";
                }

                // Substring markers other than the full-text defaults force the type to Text,
                // because a substring always yields text.
                if (joinField[FieldJoinElement.ParentStart].Value != "<<Start of text>>"
                    || joinField[FieldJoinElement.ParentEnd].Value != "<<End of text>>")
                {
                    dataType = "Text";
                    fieldExpression = GetSubstringExpression(fieldExpression, joinField[FieldJoinElement.ParentStart], joinField[FieldJoinElement.ParentEnd]);
                }
            }

            // Otherwise the current table is the target of the join, so is the parent to the other table.
            else
            {
                if (joinField[FieldJoinElement.ChildType].Value == "Literal")
                {
                    // A literal takes the parent field's type so it matches the column it joins
                    // to.
                    dataType = joinField.ParentField[FieldElement.Type].Value;
                    fieldExpression = GetLiteralCalculatedValue(joinField[FieldJoinElement.ChildField].Value, dataType);
                }
                else
                {
                    // Use text as all text fields are converted to nvarchar(max), so no expected loss of data
                    dataType = "Text";
                    fieldExpression = "[<<alias>>].[" + joinField[FieldJoinElement.ChildField].Value + "]";
                }

                if (joinField[FieldJoinElement.ChildStart].Value != "<<Start of text>>" 
                    || joinField[FieldJoinElement.ChildEnd].Value != "<<End of text>>")
                {
                    dataType = "Text";
                    fieldExpression = GetSubstringExpression(fieldExpression, joinField[FieldJoinElement.ChildStart], joinField[FieldJoinElement.ChildEnd]);
                }

            }

            // The data type is converted as non-nullable here, unlike the enumeration fields,
            // which pass true.
            model.CalculatedFieldSqlExpression = fieldExpression.ToDotNetLiteralValue("Text", false, false);
            model.DataType = dataType.FromDataTypeToDotNetType(false);

            return model;
        }

        /// <summary>
        /// Text and Integer literals go out as quoted or bare literals; any other type is wrapped
        /// in CAST to the SQL type.
        /// </summary>
        private string GetLiteralCalculatedValue(string expression, string dataType)
        {
            // For strings and ints we can pass the expression as literal i.e. database will do casting of int to string, 
            // however using literals for dates can fail as language settings might result in and issue with ordering,
            // as interpretation of the literals value is dependant on language settings. So strip to date as YYYYMMDD text
            // than back on server
            if (dataType == "Text" || dataType == "Integer")
            {
                return expression.ToSqlLiteralValue(dataType, true);
            }
            return "CAST (" + expression.ToSqlLiteralValue(dataType, false) + " AS " + dataType.FromDataTypeToSqlDataType() + ")";
        }

        private string GetSubstringExpression(string fieldExpression, DDElementModel startPosition, DDElementModel endPosition)
        {
            // Join definition has start and end defaults set to actual defaults,
            // so we could just substr with passed values
            if (startPosition.Value != "<<Start of text>>"
                || endPosition.Value != "<<End of text>>")
            {
                // Position 1 is the first character, and 0 for the end means "to the end of text"
                // for ToSqlSubstring.
                var startPositionInt = 1;
                var endPositionInt = 0;

                if (startPosition.Value != "<<Start of text>>")
                {
                    // A non-numeric position depends on how ToInt handles bad input; the
                    // dictionary is expected to hold digits here.
                    startPositionInt = startPosition.Value.ToInt();
                }
                if (endPosition.Value != "<<End of text>>")
                {
                    endPositionInt = endPosition.Value.ToInt();
                }

                fieldExpression = fieldExpression.ToSqlSubstring(startPositionInt, endPositionInt);
            }

            return fieldExpression;
        }

        /// <summary>
        /// Builds a call to a dbo scalar function, passing literals, own-table columns or columns
        /// reached through join chains, and records the tables those joins reach.
        /// </summary>
        private ReportingServiceFieldModel BuildModelFromComplexCalculationMethod(DDComplexMethodModel method)
        {
            // Build a default model from a Field
            var model = new ReportingServiceFieldModel();
            model.FieldType = ReportingServiceFieldModel.FieldTypes.CalculatedField;
            model.FieldName = method.GetComplexCalculatedFieldName();
            model.PropertyName = method.ParentComplexFieldValue[ComplexFieldValueElement.VerboseName].Value;
            model.Comments = "Virtual calculated field";
            model.DataType = "Text".FromDataTypeToDotNetType(true);

            var parameterList = new List<string>();

            var joinedTables = new List<string>();
            
            foreach (var parameter in method.Parameters)
            {
                var parameterValue = string.Empty;

                // If it's a literal, convert to SQL,
                if (parameter[ComplexMethodParameterElement.ParameterType].Value == "Literal")
                {
                    // The parameter's .NET type is mapped back to a dictionary type so the literal
                    // is quoted correctly.
                    var parameterType = parameter.GetDataType().FromDotNetTypeToDataType();
                    parameterValue = parameter[ComplexMethodParameterElement.ParameterValue].Value.ToSqlLiteralValue(parameterType, true);
                }

                // If it's a direct field, just convert the name,
                else if (string.IsNullOrEmpty(parameter[ComplexMethodParameterElement.ParameterSource].Value))
                {
                    parameterValue = parameter[ComplexMethodParameterElement.ParameterValue].Value.ToSqlFieldName("<<alias>>");
                }

                // Otherwise it is a reference to a field in a linked table, and may actually be a chain of joins
                else
                {
                    // Walks the join chain from the owning table, adding each hop's navigation
                    // name to the alias, e.g. "<<alias>>.Customer.Address".
                    var joinTable = method.ParentComplexFieldValue.ParentField.ParentTable;
                    var tableAlias = @"<<alias>>";
                    foreach (var joinName in parameter.SourceJoinNames())
                    {
                        // A join name with no matching join gives null here, and the next line
                        // would throw.
                        var join = joinTable.Joins.FirstOrDefault(j => j[TableJoinElement.VerboseName].Value == joinName);
                        tableAlias += $".{join.GetVerboseNameFrom(joinTable)}";
                        joinTable = join.GetJoinedTableFrom(joinTable);
                    }
                    parameterValue = parameter[ComplexMethodParameterElement.ParameterValue].Value.ToSqlFieldName(tableAlias);

                    // Only the final table of each chain is recorded, each name once.
                    if (!joinedTables.Contains(joinTable[TableElement.Name].Value))
                    {
                        joinedTables.Add(joinTable[TableElement.Name].Value);
                    }
                }

                // Add to list of parameters
                parameterList.Add(parameterValue);
            }

            // Build the function call expression
            var methodExpression = @"[dbo].[" + method[ComplexMethodElement.ClassName].Value + "](" + string.Join(", ", parameterList) + ")";

            model.CalculatedFieldSqlExpression = methodExpression.ToDotNetLiteralValue("Text", false, false);
            model.CalculatedFieldOtherTablesReference = joinedTables.ToArray();

            return model;
        }

    }
}
