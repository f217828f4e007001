/*
 * Builds the single insert statement that stores one SQL definition in the "sqldefinition" table,
 * working from a DDSqlDefinitionModel and the table it belongs to. BuildInsertStatement lists
 * every column as a Field, and most column values come from a private getter that turns model
 * settings into text such as field lists, index expressions, where clauses and update templates.
 * Those getters share GetSqlDefinitionSelectedFields and GetSqlDefinitionSelectedIndexes, which
 * decide which table fields and client indexes the definition covers, and GetFormattedWhereClause,
 * which joins and strips where clauses. Nothing is kept between calls, so each call depends only
 * on the model passed in.
 */
using System.Collections.Generic;
using System.Linq;
using Pegasus.Opera3SE.DataDictionaryHelper;
using Pegasus.Opera3SE.DataDictionaryHelper.Constants;
using Pegasus.Opera3SE.DataDictionaryHelper.ExtensionMethods;
using Pegasus.Opera3SE.DataDictionaryHelper.Models;
using Pegasus.Opera3SE.OperaComponentsGenerator.ExtensionMethods;

namespace Pegasus.Opera3SE.OperaComponentsGenerator.ModelMappers.ClientSupportFiles
{
    /// <summary>
    /// Relies on the base class for GetInsertItem, which turns the columns into the statement, and
    /// for ReportError, which records problems without stopping the build.
    /// </summary>
    public class SqlDefinitionMapper : CoreClientSupportFileMapper
    {
        /// <summary>
        /// Column names of the sqldefinition table, used as the first argument of each Field in
        /// BuildInsertStatement.
        /// </summary>
        private class Fields
        {
            public const string SqlId = "sqlid";
            public const string SqlDefintionType = "type";
            public const string FieldListId = "fieldlistid";
            public const string TableListId = "tablelistid";
            public const string ReadWhereId = "readwhereid";
            public const string NavigateWhereId = "navigatewhereid";
            public const string NextWhereId = "nextwhereid";
            public const string PreviousWhereId = "prevwhereid";
            public const string UpdateWhereId = "updatewhereid";
            public const string UniqueWhereId = "uniquewhereid";
            public const string RefreshType = "refreshtype";
            public const string IndexListId = "indexlistid";
            public const string FetchOnOpen = "fetchonopen";
            public const string SendFull = "sendfull";
            public const string Comments = "comments";
            public const string CacheField = "cache_fld";
            public const string CacheTable = "cache_table";
            public const string CacheIndex = "cache_index";
            public const string CacheDefOrder = "cache_deforder";
            public const string CacheWhere = "cache_where";
            public const string CacheWhereNext = "cache_wherenext";
            public const string CacheWherePrevious = "cache_whereprev";
            public const string CacheWhereUpdate = "cache_whereupdate";
            public const string CacheWhereTop = "cache_wheretop";
            public const string CacheOrder = "cache_order";
            public const string CacheCurDefinition = "cache_curdefinition";
            public const string CacheUniqueExpression = "cache_uniqueexp";
            public const string CacheInField = "cache_infld";
            public const string CacheInVal = "cache_inval";
            public const string CacheUpdate = "cache_update";
            public const string UseExcludedUpdateFieldList = "useexcllist";
        }

        /// <summary>
        /// Each Field carries a column name, a value and a type label ("Text", "Numeric", "Logical"
        /// or "Memo"). The id-link columns are all written as 0, while the cache_ columns carry the
        /// generated text. A refresh type the model does not recognise does not stop the statement:
        /// the column gets an empty string and the problem is reported.
        /// </summary>
        public string BuildInsertStatement(DDSqlDefinitionModel model)
        {
            Field[] fields = {
                //sqlid -> name
                new Field(Fields.SqlId, model[SqlDefinitionElement.Name].Value.ToUpper(), "Text"),

                //fieldlistid -> nothing
                new Field(Fields.FieldListId, 0, "Numeric"),
                //tablelistid -> nothing
                new Field(Fields.TableListId, 0, "Numeric"),
                //readwhereid -> nothing
                new Field(Fields.ReadWhereId, 0, "Numeric"),
                //navigatewhereid -> nothing
                new Field(Fields.NavigateWhereId, 0, "Numeric"),
                //nextwhereid -> nothing
                new Field(Fields.NextWhereId, 0, "Numeric"),
                //prevwhereid -> nothing
                new Field(Fields.PreviousWhereId, 0, "Numeric"),
                //updatewhereid -> nothing
                new Field(Fields.UpdateWhereId, 0, "Numeric"),
                //uniquewhereid -> nothing
                new Field(Fields.UniqueWhereId, 0, "Numeric"),

                //refreshtype -> 
                new Field(Fields.RefreshType, GetRefreshType(model), "Numeric"),
                //indexlistid -> nothing
                new Field(Fields.IndexListId, 0, "Numeric"),
                //fetchonopen -> 
                new Field(Fields.FetchOnOpen, GetFetchOnOpen(model), "Numeric"),
                //sendfull -> 
                new Field(Fields.SendFull, GetSendFull(model), "Logical"),

                //comments -> comments
                new Field(Fields.Comments, model[SqlDefinitionElement.Comments].Value, "Text"),

                //cache_fld -> 
                new Field(Fields.CacheField, GetCacheField(model), "Memo"),

                //cache_table -> 
                new Field(Fields.CacheTable, GetCacheTable(model), "Memo"),

                //cache_index -> 
                new Field(Fields.CacheIndex, GetCacheIndex(model), "Memo"),

                //cache_deforder -> 
                new Field(Fields.CacheDefOrder, GetCacheDefOrder(model), "Memo"),

                //cache_where -> 
                new Field(Fields.CacheWhere, GetCacheWhere(model), "Memo"),

                //cache_wherenext -> 
                new Field(Fields.CacheWhereNext, GetCacheWhereNext(model), "Memo"),

                //cache_whereprev -> 
                new Field(Fields.CacheWherePrevious, GetCacheWherePrevious(model), "Memo"),

                //cache_whereupdate -> 
                new Field(Fields.CacheWhereUpdate, GetCacheWhereUpdate(model), "Memo"),

                //cache_wheretop -> 
                new Field(Fields.CacheWhereTop, GetCacheWhereTop(model), "Memo"),

                //cache_order -> 
                new Field(Fields.CacheOrder, GetCacheOrder(model), "Memo"),

                //cache_curdefinition -> 
                new Field(Fields.CacheCurDefinition, GetCacheCurDefinition(model), "Memo"),

                //cache_uniqueexp -> 
                new Field(Fields.CacheUniqueExpression, GetCacheUniqueExpression(model), "Memo"),

                //cache_infld -> 
                new Field(Fields.CacheInField, GetCacheInField(model), "Memo"),

                //cache_inval -> 
                new Field(Fields.CacheInVal, GetCacheInVal(model), "Memo"),

                //cache_update -> 
                new Field(Fields.CacheUpdate, GetCacheUpdate(model), "Memo"),

                //useexcllist -> 
                new Field(Fields.UseExcludedUpdateFieldList, GetExcludedUpdateFieldList(model), "Logical"),
            };

            // The fields are passed in the order listed above, with the target table named
            // explicitly.
            return GetInsertItem("sqldefinition", fields);
        }


        /// <summary>
        /// Maps the three recognised refresh types to "1", "2" and "3". The match is exact and
        /// case-sensitive, so "zap &amp; append" falls to the default branch, which reports the SQL
        /// id and the bad value and returns an empty string.
        /// </summary>
        private string GetRefreshType(DDSqlDefinitionModel model)
        {
            string result;
            switch (model[SqlDefinitionElement.RefreshType].Value)
            {
                case "ZAP & append":
                    result = "1";
                    break;
                case "Refresh existing only":
                    result = "2";
                    break;
                case "Refresh existing & add new":
                    result = "3";
                    break;
                default:
                    ReportError("SQL id '" + model[SqlDefinitionElement.Name].Value + "' - Unknown refresh type '" + model[SqlDefinitionElement.RefreshType].Value + "'");
                    result = string.Empty;
                    break;
            }

            return result;
        }

        /// <summary>
        /// Only the exact text "Yes" gives "2". Every other value, including empty, "yes" or "No",
        /// gives "1".
        /// </summary>
        private string GetFetchOnOpen(DDSqlDefinitionModel model)
        {
            string result;
            switch(model[SqlDefinitionElement.FetchOnOpen].Value)
            {
                case "Yes":
                    result = "2";
                    break;
                default:
                    result = "1";
                    break;
            }

            return result;
        }

        /// <summary>
        /// The same ReturnFieldSize flag makes GetCacheInVal and GetCacheUpdate add the NO_ALLTRIM
        /// argument to text and memo values.
        /// </summary>
        private bool GetSendFull(DDSqlDefinitionModel model)
        {
            return BooleanStates.ToBool(model[SqlDefinitionElement.ReturnFieldSize].Value);
        }

        /// <summary>
        /// Starts from the upper-cased names of the selected fields, in field order, then appends
        /// the four fixed columns. Example: selected "code" and "name" give
        /// CODE,NAME,id,state,datecreated,datemodified before the list goes through ToSqlFieldList.
        /// </summary>
        private string GetCacheField(DDSqlDefinitionModel model)
        {
            var cacheField = GetSqlDefinitionSelectedFields(model)
                .Select(f => f[FieldElement.Name].Value.ToUpper())
                .ToList();

            // AddField checks for the upper-case form of the name. This list holds upper-case
            // names, so a selected "ID" stops a second "id" from being added.
            AddField(cacheField, "id");
            AddField(cacheField, "state");
            AddField(cacheField, "datecreated");
            AddField(cacheField, "datemodified");

            return string.Join(",", cacheField)
				.ToSqlFieldList();
        }

        /// <summary>
        /// The parent table's name, with its case unchanged.
        /// </summary>
        private string GetCacheTable(DDSqlDefinitionModel model)
        {
            return model.ParentTable[TableElement.Name].Value;
        }
        /// <summary>
        /// Joins the FoxPro create-index expression of each selected index, in sequence order,
        /// using the "ÿ" character as the separator. If no index is selected, the result is an
        /// empty string.
        /// </summary>
        private string GetCacheIndex(DDSqlDefinitionModel model)
        {
            return string.Join("ÿ",
                GetSqlDefinitionSelectedIndexes(model)
                    .Select(i => i.ToFoxproCreateIndexExpression()));
        }
        /// <summary>
        /// Only two candidates are considered: the table's client index 1 and the client index for
        /// its primary key. GetFirstClientIndex keeps the ones whose names are among the selected
        /// indexes and returns the one with the lower sequence, upper-cased. If neither candidate
        /// qualifies, the result is empty.
        /// </summary>
        private string GetCacheDefOrder(DDSqlDefinitionModel model)
        {
            var availableIndexes = GetSqlDefinitionSelectedIndexes(model)
                    .Select(i => i[ClientIndexElement.Name].Value)
                    .ToArray();

            return GetFirstClientIndex(false, availableIndexes, 
                model.ParentTable.GetClientIndex1(), 
                model.ParentTable.GetClientIndexForPrimaryKey()).ToUpper();
        }


        /// <summary>
        /// Each navigation clause is combined with the unique-id clause, so every cached where
        /// clause also carries that restriction.
        /// </summary>
        private string GetCacheWhere(DDSqlDefinitionModel model)
        {
            return GetFormattedWhereClause(model[SqlDefinitionElement.ReadWhereClause].Value, model[SqlDefinitionElement.UniqueIdWhereClause].Value);
        }
        private string GetCacheWhereNext(DDSqlDefinitionModel model)
        {
            return GetFormattedWhereClause(model[SqlDefinitionElement.NavigateWhereClause].Value, model[SqlDefinitionElement.UniqueIdWhereClause].Value);
        }
        private string GetCacheWherePrevious(DDSqlDefinitionModel model)
        {
            return GetFormattedWhereClause(model[SqlDefinitionElement.NavigatePreviousWhereClause].Value, model[SqlDefinitionElement.UniqueIdWhereClause].Value);
        }
        /// <summary>
        /// The unique-id clause on its own. The empty second argument means nothing is appended,
        /// and the brackets are still stripped.
        /// </summary>
        private string GetCacheWhereTop(DDSqlDefinitionModel model)
        {
            return GetFormattedWhereClause(model[SqlDefinitionElement.UniqueIdWhereClause].Value, string.Empty);
        }
        private string GetCacheWhereUpdate(DDSqlDefinitionModel model)
        {
            return GetFormattedWhereClause(model[SqlDefinitionElement.UpdateWhereClause].Value, model[SqlDefinitionElement.UniqueIdWhereClause].Value);
        }
        /// <summary>
        /// The first client index with a non-empty sort order suffix wins, and its suffix is
        /// lower-cased. Only when there is none does the code fall back to an index's create-index
        /// expression. Example: a suffix of "Code, Name" gives "Order By code, name".
        /// </summary>
        private string GetCacheOrder(DDSqlDefinitionModel model)
        {
            string cacheOrder = string.Empty;
            var clientPrimaryIndex = model.ParentTable.ClientIndexes.FirstOrDefault(i => !string.IsNullOrEmpty(i[ClientIndexElement.SortOrderSuffix].Value));
            if (clientPrimaryIndex != null)
            {
                cacheOrder = clientPrimaryIndex[ClientIndexElement.SortOrderSuffix].Value.ToLower();
            }
            else
            {
                var model1 = model.ParentTable.GetClientIndexForPrimaryKey();
                // If there is no primary-key client index, the index whose sequence is 1 is tried
                // next. If that also fails, cacheOrder stays empty.
                if (model1 == null)
                {
                    model1 = model.ParentTable.ClientIndexes.FirstOrDefault(i => i[ClientIndexElement.Sequence].Value.ToInt() == 1);
                }

                if (model1 != null)
                {
                    cacheOrder = model1[ClientIndexElement.CreateIndexExpression].Value.ToLower();
                }
            }
            // The prefix is added only to a non-empty order, so a table with no usable index
            // yields an empty string rather than a bare "Order By ".
            if (!string.IsNullOrEmpty(cacheOrder))
            {
                cacheOrder = "Order By " + cacheOrder;
            }

            return cacheOrder;
        }
        /// <summary>
        /// Draws on all fields of the parent table, not just the selected ones. A field is kept
        /// when it is not auto, is in the field list and is not auto-added. Fields are sorted by
        /// Order, and a blank Order sorts as 99999, which puts it after any lower order. OrderBy is
        /// stable, so fields with equal order keep their table order. The four fixed column
        /// definitions are appended without any duplicate check.
        /// </summary>
        private string GetCacheCurDefinition(DDSqlDefinitionModel model)
        {
            var cacheCurDefinition = model.ParentTable.Fields
                                        .Where(f => f[FieldElement.IsAuto].Value != "Yes" &&
                                                    f[FieldElement.IncludeFieldList].Value == "Yes")
                                        .ToList()
                                        .OrderBy(f => string.IsNullOrEmpty(f[FieldElement.Order].Value) ? 99999 : f[FieldElement.Order].Value.ToInt())
                                        .Where(f => !f.IsAutoAddedField)
                                        .Select(GetCacheCurDefinitionForField)
                                        .ToList();

            cacheCurDefinition.Add("id N(10,0)");
            cacheCurDefinition.Add("state N(3)");
            cacheCurDefinition.Add("datecreated C(23)");
            cacheCurDefinition.Add("datemodified C(23) Null");

            return string.Join(",", cacheCurDefinition);
        }
        /// <summary>
        /// The field named exactly "id" gets a fixed definition. Any other field becomes NAME
        /// TYPE(LENGTH) from the client data-dictionary helpers, and a decimal part is added only
        /// for Numeric fields with more than zero places. Example: a Numeric "price" whose helpers
        /// give N and 10, with 2 places, becomes "PRICE N(10,2)". With 0 places it becomes "PRICE
        /// N(10)".
        /// </summary>
        private string GetCacheCurDefinitionForField(DDFieldModel field)
        {
            if (field[FieldElement.Name].Value == "id") {
                return "ID N(10)";
            }

            return string.Format("{0} {1}({2}{3})",
                        field[FieldElement.Name].Value.ToUpper(),
                        field.GetClientDataDictionaryFieldType(),
                        field.GetClientDataDictionaryFieldLength(),
                        field[FieldElement.Type].Value == "Numeric" && field[FieldElement.PlaceToRightOfDecimal].Value.ToInt() > 0 
                            ? "," + field[FieldElement.PlaceToRightOfDecimal].Value
                            : string.Empty);
        }

        /// <summary>
        /// Uses the optimize clause joined with the unique-id clause. If the optimize clause is
        /// empty, the result is empty.
        /// </summary>
        private string GetCacheUniqueExpression(DDSqlDefinitionModel model)
        {
            return GetFormattedWhereClause(model[SqlDefinitionElement.OptimizeWhereClause].Value, model[SqlDefinitionElement.UniqueIdWhereClause].Value);
        }
        /// <summary>
        /// Pairs with GetCacheInVal. Both start from the same selection without auto-added fields,
        /// and both end with an id entry and a datecreated entry. Any filter change must be made in
        /// both, or names and values will no longer line up. The names here are lower-cased.
        /// </summary>
        private string GetCacheInField(DDSqlDefinitionModel model)
        {
            var cacheInField =  GetSqlDefinitionSelectedFields(model)
                .Where(f => !f.IsAutoAddedField)
                .Select(f => f[FieldElement.Name].Value.ToLower())
                .ToList();

            AddField(cacheInField, "id");
            AddField(cacheInField, "datecreated");

            return string.Join(",", cacheInField)
                .ToSqlFieldList();
        }
        /// <summary>
        /// Joins one value expression per field with +','+ and then appends the id placeholder and
        /// GetDate(). Example: Text "code" and Numeric "qty" with length 5 give
        /// .X(CODE)+','+.Z(QTY,5) + ',&lt;&lt;REPLACE_ID&gt;&gt;' + ',GetDate()'. With no fields,
        /// the string begins directly with " + ',&lt;&lt;REPLACE_ID&gt;&gt;'".
        /// </summary>
        private string GetCacheInVal(DDSqlDefinitionModel model)
        {
            bool sendFullLengthField = BooleanStates.ToBool(model[SqlDefinitionElement.ReturnFieldSize].Value);

            var cacheInVal = GetSqlDefinitionSelectedFields(model)
                .Where(f => !f.IsAutoAddedField)
                .Select(f => GetCacheInValForField(f, sendFullLengthField))
                .ToList();

            return string.Join("+','+", cacheInVal) +
                " + ',<<REPLACE_ID>>'" + 
                " + ',GetDate()'";
        }

        /// <summary>
        /// Numeric fields get their length and, when there are more than zero places, the decimal
        /// count. Logical fields become an IIf yielding '1' or '0'. Text fields use .X, and every
        /// other type value falls to the default and is treated like Memo with .Y.
        /// </summary>
        private string GetCacheInValForField(DDFieldModel field, bool sendFullLengthField)
        {
            switch (field[FieldElement.Type].Value)
            {
                case "Numeric":
                    return string.Format(".Z({0},{1}{2})",
                        field[FieldElement.Name].Value.ToUpper(),
                        field.GetClientDataDictionaryFieldLength(),
                        field[FieldElement.PlaceToRightOfDecimal].Value.ToInt() > 0 ? "," + field[FieldElement.PlaceToRightOfDecimal].Value : string.Empty);
                case "Logical":
                    return string.Format("IIf({0},'1','0')", field[FieldElement.Name].Value.ToUpper());
                case "Text":
                    return string.Format(".X({0})", GetCacheInValForFieldAdditionalText(field, sendFullLengthField));
                default: // Memo
                    return string.Format(".Y({0})", GetCacheInValForFieldAdditionalText(field, sendFullLengthField));
            }
        }

        /// <summary>
        /// Example: "name" with the send-full flag set gives "NAME, 'NO_ALLTRIM'". Without the
        /// flag, it gives just "NAME".
        /// </summary>
        private string GetCacheInValForFieldAdditionalText(DDFieldModel field, bool sendFullLengthField)
        {
            string additionalText = string.Empty;
            if (sendFullLengthField)
            {
                additionalText = ", 'NO_ALLTRIM'";
            }

            return field[FieldElement.Name].Value.ToUpper() + additionalText;
        }

        /// <summary>
        /// Always excludes the auto-added field names. When the model's UseExcludedUpdateFieldList
        /// is exactly "Yes", the non-deleted excluded-update names are added too, and Union drops
        /// any repeats. Name matching is exact and case-sensitive. Example for table "Stock" with
        /// code and qty: 'Update stock Set code='+.X(CODE)+',qty='+.Z(QTY,5) + ',
        /// [datemodified]=GetDate()'. Unlike the where clauses, the square brackets around
        /// datemodified are kept.
        /// </summary>
        private string GetCacheUpdate(DDSqlDefinitionModel model)
        {
            bool sendFullLengthField = BooleanStates.ToBool(model[SqlDefinitionElement.ReturnFieldSize].Value);

            string[] excludedFields = AutoAddedFields.GetAllTypes();
            if(model[SqlDefinitionElement.UseExcludedUpdateFieldList].Value == "Yes")
            {
                excludedFields = excludedFields.Union(
                    model.ExcludedUpdateFields.Where(f => f[SqlDefinitionExcludedUpdateFieldElement.Deleted].Value != "Yes")
                    .Select(f => f[SqlDefinitionExcludedUpdateFieldElement.Name].Value)).ToArray();
            }

            var cacheUpdate = GetSqlDefinitionSelectedFields(model)
                .Where(f => !excludedFields.Contains(f[FieldElement.Name].Value))
                .Where(f => f[FieldElement.IsAuto].Value != "Yes" &&
                            f[FieldElement.IncludeFieldList].Value == "Yes")
                .ToList()
                .Select(f => GetCacheUpdateForField(f, sendFullLengthField))
                .ToList();

            return string.Format("'Update {0} Set {1} + ', [datemodified]=GetDate()'",
                model.ParentTable[TableElement.Name].Value.ToLower(),
                string.Join("+',", cacheUpdate));
        }

        /// <summary>
        /// Produces name='+value. The separator +', used in GetCacheUpdate closes the previous
        /// value and opens the next assignment inside one quoted string.
        /// </summary>
        private string GetCacheUpdateForField(DDFieldModel field, bool sendFullLengthField)
        {
            return string.Format("{0}='+{1}",
                field[FieldElement.Name].Value.ToLower(),
                GetCacheInValForField(field, sendFullLengthField));
        }

        /// <summary>
        /// Uses BooleanStates.ToBool, so the stored flag follows that conversion rather than an
        /// exact "Yes" match.
        /// </summary>
        private bool GetExcludedUpdateFieldList(DDSqlDefinitionModel model)
        {
            return BooleanStates.ToBool(model[SqlDefinitionElement.UseExcludedUpdateFieldList].Value);
        }

        /// <summary>
        /// Drops null candidates, orders the rest by sequence, then keeps only those whose name is
        /// in allowableIndexes unless allowAnyIndex is true. Example: candidates A with sequence 1,
        /// not allowed, and B with sequence 3, allowed, give "B". If no candidate passes, the
        /// result is an empty string.
        /// </summary>
        private string GetFirstClientIndex(bool allowAnyIndex, string[] allowableIndexes, params DDClientIndexModel[] indexes)
        {
            string firstIndex = string.Empty;

            var model = indexes
                .Where(i => i != null)
                .OrderBy(i => i[ClientIndexElement.Sequence].Value.ToInt())
                .Where(i => allowAnyIndex || allowableIndexes.Contains(i[ClientIndexElement.Name].Value))
                .FirstOrDefault();
            if(model != null)
            {
                firstIndex = model[ClientIndexElement.Name].Value;
            }

            return firstIndex;
        }

        /// <summary>
        /// The check uses the upper-case form, but the name is added exactly as passed. A match is
        /// therefore found only when the list already holds the name in upper case.
        /// </summary>
        private void AddField(List<string> fields, string fieldName)
        {
            if (!fields.Contains(fieldName.ToUpper()))
            {
                fields.Add(fieldName);
            }
        }

        /// <summary>
        /// With IncludeAllFields set, every non-auto-added table field qualifies. Otherwise only
        /// the names listed in IncludedFields qualify. Either way the result is drawn from the
        /// parent table's fields. A field must be in the field list, and its name must match
        /// exactly, so the output follows table field order rather than the order of the included
        /// list.
        /// </summary>
        private List<DDFieldModel> GetSqlDefinitionSelectedFields(DDSqlDefinitionModel model)
        {
            string[] includedFields = new string[0];
            if (BooleanStates.ToBool(model[SqlDefinitionElement.IncludeAllFields].Value))
            {
                includedFields = model.ParentTable.Fields
                            .Where(f => !f.IsAutoAddedField) // don't include these fields as they are auto added and controlled by toolkit.
                            .Select(f => f[FieldElement.Name].Value)
                            .ToArray();
            }
            else
            {
                includedFields = model.IncludedFields
                            .Select(f => f[SqlDefinitionIncludedFieldElement.Name].Value)
                            .ToArray();
            }
                // Blank Order values sort as 99999, so those fields come after any with a lower
                // order.
                return model.ParentTable.Fields
                    .Where(f => f[FieldElement.IncludeFieldList].Value == "Yes" &&
                                includedFields.Contains(f[FieldElement.Name].Value))
                    .OrderBy(f => string.IsNullOrEmpty(f[FieldElement.Order].Value) ? 99999 : f[FieldElement.Order].Value.ToInt())
                    .ToList();
        }

        /// <summary>
        /// Without IncludeAllIndexes, the non-deleted included index names are used. The index with
        /// sequence 1 is always kept even when it is not listed, so GetCacheIndex always has at
        /// least that index whenever the table has one. Results are sorted by sequence.
        /// </summary>
        private List<DDClientIndexModel> GetSqlDefinitionSelectedIndexes(DDSqlDefinitionModel model)
        {
            bool includeAllIndexes = BooleanStates.ToBool(model[SqlDefinitionElement.IncludeAllIndexes].Value);

            string[] includedIndexes = new string[0];
            if (!includeAllIndexes)
            {
                includedIndexes = model.IncludedIndexes
                                    .Where(i => i[SqlDefinitionIndexElement.Deleted].Value != "Yes")
                                    .Select(i => i[SqlDefinitionIndexElement.Name].Value)
                                    .ToArray();
            }
            return model.ParentTable.ClientIndexes
                        .Where(i => includeAllIndexes || i[ClientIndexElement.Sequence].Value.ToInt() == 1 || includedIndexes.Contains(i[ClientIndexElement.Name].Value))
                        .OrderBy(i => i[ClientIndexElement.Sequence].Value.ToInt())
                        .ToList();
        }

        /// <summary>
        /// The additional clause is appended with " And " only when both clauses are non-empty. An
        /// empty main clause therefore gives an empty result even when a unique-id clause exists.
        /// Every square bracket is then removed. Example: "[code] = 1" and "[id] &gt; 0" give "code
        /// = 1 And id &gt; 0".
        /// </summary>
        private string GetFormattedWhereClause(string unformattedWhereClause, string additionalWhereClause)
        {
            if(!string.IsNullOrEmpty(additionalWhereClause) && !string.IsNullOrEmpty(unformattedWhereClause))
            {
                unformattedWhereClause += " And " + additionalWhereClause;
            }

            return unformattedWhereClause
                    .Replace("[", string.Empty)
                    .Replace("]", string.Empty);
        }
    }
}
