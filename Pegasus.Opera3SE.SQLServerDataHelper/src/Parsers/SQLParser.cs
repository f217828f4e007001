/*
 * Parses T-SQL text with the ScriptDom 140-level parser and turns each CREATE FUNCTION statement
 * into an SQLFunction. The public entry records every parse error message. If a script tree is
 * returned, it then walks batches and statements. Errors do not stop this walk. ParseFunction maps
 * the name, the bracketed full name and the return type, and builds each parameter through
 * ParseParameter.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Microsoft.SqlServer.TransactSql.ScriptDom;
using Pegasus.Opera3SE.SQLServerDataHelper.SQLItems;


namespace Pegasus.Opera3SE.SQLServerDataHelper.Parsers
{
    public static class SQLParser
    {
        public static SQLParseScriptResult ParseSQLScript(string scriptContents)
        {
            var result = new SQLParseScriptResult();

            using (var reader = new StringReader(scriptContents))
            {
                IList<ParseError> parseErrors;
                // The false argument turns quoted identifiers off, so double-quoted text is read
                // as string literals rather than names.
                TSql140Parser parser = new TSql140Parser(false);
                var fragment = parser.Parse(reader, out parseErrors);
                // Becomes null when the parser returns no script tree; the check below then skips
                // extraction and leaves only the errors.
                TSqlScript script = fragment as TSqlScript;

                foreach (var parseError in parseErrors)
                {
                    result.Exceptions.Add(parseError.Message);
                }

                if (script != null)
                {
                    ParseSQLScript(script, result);
                }
            }

            return result;
        }

        private static void ParseSQLScript(TSqlScript script, SQLParseScriptResult result)
        {
            foreach (TSqlBatch batch in script.Batches)
            {
                foreach (TSqlStatement statement in batch.Statements)
                {
                    // Compares the exact type, so derived statement types and ALTER FUNCTION
                    // statements are not collected.
                    if (statement.GetType() == typeof(CreateFunctionStatement))
                    {
                        result.Functions.Add(ParseFunction(statement));
                    }
                }
            }
        }

        private static SQLFunction ParseFunction(TSqlStatement statement)
        {
            SQLFunction func = new SQLFunction();

            CreateFunctionStatement s = statement as CreateFunctionStatement;

            func.Name = s.Name.BaseIdentifier.Value;
            // Brackets every name part and joins them with dots, e.g. dbo.GetTotal gives
            // "[dbo].[GetTotal]", while Name holds only "GetTotal".
            func.FullName = $"{string.Join(".", s.Name.Identifiers.Select(i => $"[{i.Value}]"))}";
            // Reads a scalar function with a built-in type; a table-valued or user-typed return
            // leaves the return data type null.
            func.ReturnDataType = ((s.ReturnType as ScalarFunctionReturnType)?.DataType as SqlDataTypeReference)?.SqlDataTypeOption.ToString().ToLower();

            foreach (ProcedureParameter parameter in s.Parameters)
            {
                func.Parameters.Add(ParseParameter(parameter));
            }

            return func;
        }

        private static SQLMethodParameter ParseParameter(ProcedureParameter parameter)
        {
            return new SQLMethodParameter()
            {
                Name = parameter.VariableName.Value,
                DataType = parameter.DataType.Name.BaseIdentifier.Value.ToLower()
            };
        }       
    }
}
