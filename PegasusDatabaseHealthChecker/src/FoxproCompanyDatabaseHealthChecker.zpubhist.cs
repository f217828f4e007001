/*
 * Scans the FoxPro table zpubhist for data problems and reports each one through
 * HealthCheckerFeedback as an error or a warning, passing the id column as the row identifier. The
 * column list returned by Database decides which checks are built, and DoCheckRule switches each
 * rule type on or off. One forward pass of a data reader tests every row for unreadable values,
 * very old dates, empty key fields, unrecognized codes and out-of-range numbers. Separate grouped
 * and joined queries then look for repeated id values and for rows whose key points to no record
 * in sname or wname. The cancellation flag in HealthCheckerFeedback.Result is checked before each
 * row of the pass and before the duplicate and orphan queries.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;
using System.Data.OleDb;


namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    internal partial class FoxproCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        #region "TABLE"
        /// <summary>
        /// Validates the structure and contents of the table.
        /// </summary>
        private void ValidateTable_zpubhist()
        {
            // Opens the reporting phase for the table. LogPhaseEnd at the bottom closes it on
            // every path, including when the table does not exist, so the two calls must stay
            // paired.
            HealthCheckerFeedback.LogPhaseStart("Table zpubhist", "zpubhist", "Corresp. History");

            //Check table exists
            if (Database.DoesTableExist("zpubhist"))
            {
                //Run structure tests
                var arrFields = Database.GetAllFieldNames("zpubhist", "");
                // Despite its name, this list holds the fields covered by the NotNullable rule. In
                // the row loop each is only read and converted to text. A read that throws is
                // reported and, for InvalidOperationException, bans the field from the data checks
                // for that row.
                var listNullableFields = new List<string>();
                // DoCheckRule is evaluated for each field. When the NotNullable rule is off the
                // list stays empty, and the readability test and its progress counting are skipped
                // entirely.
                if (DoCheckRule(HealthCheckerRuleTypes.NotNullable) && arrFields.Contains("id")) listNullableFields.Add("id");
                if (DoCheckRule(HealthCheckerRuleTypes.NotNullable) && arrFields.Contains("zh_function")) listNullableFields.Add("zh_function");
                if (DoCheckRule(HealthCheckerRuleTypes.NotNullable) && arrFields.Contains("zh_pubdest")) listNullableFields.Add("zh_pubdest");
                if (DoCheckRule(HealthCheckerRuleTypes.NotNullable) && arrFields.Contains("zh_level")) listNullableFields.Add("zh_level");
                if (DoCheckRule(HealthCheckerRuleTypes.NotNullable) && arrFields.Contains("zh_balance")) listNullableFields.Add("zh_balance");
                if (DoCheckRule(HealthCheckerRuleTypes.NotNullable) && arrFields.Contains("zh_schid")) listNullableFields.Add("zh_schid");
                if (DoCheckRule(HealthCheckerRuleTypes.NotNullable) && arrFields.Contains("zh_value1")) listNullableFields.Add("zh_value1");

                // Keys are reader ordinals, not positions in arrFields. The scan query puts
                // RecNo() as recno at ordinal 0, so each table column sits one place further
                // along: a column at index 3 in arrFields is read at ordinal 4. This relies on
                // arrFields listing columns in the same order that SELECT * returns them.
                var listDateFieldsWithIndex = new List<KeyValuePair<int, string>>();
                // Only these five columns get the date range check. Each is added only when the
                // DateFieldRange rule is on and the column exists.
                if (DoCheckRule(HealthCheckerRuleTypes.DateFieldRange) && arrFields.Contains("datecreated")) listDateFieldsWithIndex.Add(new KeyValuePair<int, string>(arrFields.GetArrayIndex("datecreated") + 1, "datecreated"));
                if (DoCheckRule(HealthCheckerRuleTypes.DateFieldRange) && arrFields.Contains("datemodified")) listDateFieldsWithIndex.Add(new KeyValuePair<int, string>(arrFields.GetArrayIndex("datemodified") + 1, "datemodified"));
                if (DoCheckRule(HealthCheckerRuleTypes.DateFieldRange) && arrFields.Contains("zh_date")) listDateFieldsWithIndex.Add(new KeyValuePair<int, string>(arrFields.GetArrayIndex("zh_date") + 1, "zh_date"));
                if (DoCheckRule(HealthCheckerRuleTypes.DateFieldRange) && arrFields.Contains("zh_actdate")) listDateFieldsWithIndex.Add(new KeyValuePair<int, string>(arrFields.GetArrayIndex("zh_actdate") + 1, "zh_actdate"));
                if (DoCheckRule(HealthCheckerRuleTypes.DateFieldRange) && arrFields.Contains("sq_crdate")) listDateFieldsWithIndex.Add(new KeyValuePair<int, string>(arrFields.GetArrayIndex("sq_crdate") + 1, "sq_crdate"));

                // Unlike the two lists above, this one is filled without any DoCheckRule test. The
                // rule for each column is checked inside the switch in the row loop, once per row.
                var listDataFieldsWithIndex = new List<KeyValuePair<int, string>>();
                if (arrFields.Contains("id")) listDataFieldsWithIndex.Add(new KeyValuePair<int, string>(arrFields.GetArrayIndex("id") + 1, "id"));
                if (arrFields.Contains("datecreated")) listDataFieldsWithIndex.Add(new KeyValuePair<int, string>(arrFields.GetArrayIndex("datecreated") + 1, "datecreated"));
                if (arrFields.Contains("datemodified")) listDataFieldsWithIndex.Add(new KeyValuePair<int, string>(arrFields.GetArrayIndex("datemodified") + 1, "datemodified"));
                if (arrFields.Contains("state")) listDataFieldsWithIndex.Add(new KeyValuePair<int, string>(arrFields.GetArrayIndex("state") + 1, "state"));
                if (arrFields.Contains("zh_appcode")) listDataFieldsWithIndex.Add(new KeyValuePair<int, string>(arrFields.GetArrayIndex("zh_appcode") + 1, "zh_appcode"));
                if (arrFields.Contains("zh_function")) listDataFieldsWithIndex.Add(new KeyValuePair<int, string>(arrFields.GetArrayIndex("zh_function") + 1, "zh_function"));
                if (arrFields.Contains("zh_pubdest")) listDataFieldsWithIndex.Add(new KeyValuePair<int, string>(arrFields.GetArrayIndex("zh_pubdest") + 1, "zh_pubdest"));
                if (arrFields.Contains("zh_level")) listDataFieldsWithIndex.Add(new KeyValuePair<int, string>(arrFields.GetArrayIndex("zh_level") + 1, "zh_level"));
                if (arrFields.Contains("zh_balance")) listDataFieldsWithIndex.Add(new KeyValuePair<int, string>(arrFields.GetArrayIndex("zh_balance") + 1, "zh_balance"));
                if (arrFields.Contains("zh_schid")) listDataFieldsWithIndex.Add(new KeyValuePair<int, string>(arrFields.GetArrayIndex("zh_schid") + 1, "zh_schid"));
                if (arrFields.Contains("zh_status")) listDataFieldsWithIndex.Add(new KeyValuePair<int, string>(arrFields.GetArrayIndex("zh_status") + 1, "zh_status"));
                if (arrFields.Contains("zh_value1")) listDataFieldsWithIndex.Add(new KeyValuePair<int, string>(arrFields.GetArrayIndex("zh_value1") + 1, "zh_value1"));

                //Check
                if ((listNullableFields.Count > 0) || (listDateFieldsWithIndex.Count > 0) || (listDataFieldsWithIndex.Count > 0))
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");


                    // The same key is passed to LogEndTime after the scan, and that end call is
                    // reached even when no reader is returned.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.zpubhist,Summary,Invalid values");
                    // RecNo() returns the FoxPro record number of each row as column recno at
                    // ordinal 0, followed by all table columns through *. This is the layout the
                    // +1 offsets above assume.
                    var reader = Database.GetDataReader("SELECT RecNo() as recno, * FROM zpubhist", "zpubhist");
                    // When GetDataReader returns null, the row scan is skipped with no message
                    // here, and only the end time is logged.
                    if (reader != null)
                    {
                        // iProgress counts field reads in the readability loop, not rows. With all
                        // seven fields present, the 100000th read falls part-way through row
                        // 14286, so a batch message appears roughly every 14286 rows. With none of
                        // those fields it never advances.
                        int iProgress = 0;
                        // Shared by every check in the scan. The first reported problem passes
                        // true and each report then sets it false, so only the first one in the
                        // whole pass asks for a heading. The date range checks pass true instead
                        // and leave this flag alone.
                        bool bIsFirstError = true; //For use with skip heading rule
                        int iBatchCount = 0;
                        string text_value = string.Empty; //For use to show the text value

                        // Cancellation is tested before each row, so a cancel request stops the
                        // scan after the current row finishes. Problems already found in earlier
                        // rows stay reported.
                        while ((!HealthCheckerFeedback.Result.ProcessCancelled) && (reader.Read()))
                        {
                            // Reset for each row. A field banned here only skips the data checks
                            // for the same row and is read again on the next one.
                            var listBannedFields = new List<string>();
                            foreach (var sFieldName in listNullableFields)
                            {
                                try
                                {
                                    // Reading and converting the value is the test itself. A
                                    // column whose stored value the provider cannot turn into a
                                    // .NET value throws here and is reported below.
                                    text_value = reader[sFieldName].ToString();
                                }
                                catch (System.InvalidOperationException ex)
                                {
                                    //The provider could not determine the Decimal value.For example, the row was just created, the lng_val default value at{ 0), or the lng_val value is missing, and the data provider was unable to determine the default.
                                    if (ex.Message.StartsWith("The provider could not determine the Decimal value")) HealthCheckerFeedback.LogTableError("zpubhist", reader, "Cannot read value from 'zpubhist." + sFieldName + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Unique ID", bIsFirstError);
                                    else HealthCheckerFeedback.LogTableError("zpubhist", reader, "Cannot read value from 'zpubhist." + sFieldName + "'. Reason: " + ex.Message + ".", "id", "Unique ID", bIsFirstError);
                                    listBannedFields.Add(sFieldName); //Don't check value of field if it can't be read
                                    bIsFirstError = false; //Don't show the heading again for this table as it isn't applicable
                                }
                                catch (Exception ex)
                                {
                                    // Other exceptions are reported the same way but do not add
                                    // the field to listBannedFields, so the switch below still
                                    // runs its checks for that field on this row.
                                    HealthCheckerFeedback.LogTableError("zpubhist", reader, "Cannot read value from 'zpubhist." + sFieldName + "'. Reason: " + ex.Message + ".", "id", "Unique ID", bIsFirstError);
                                    bIsFirstError = false; //Don't show the heading again for this table as it isn't applicable
                                }
                                iProgress++;
                                // Example: once the counter reaches 100000 it returns to zero and
                                // the message says batch 1; the next wrap says batch 2, and so on.
                                if (iProgress == 100000)
                                {
                                    iBatchCount++;
                                    HealthCheckerFeedback.LogPhaseMessage($"Checking for invalid values batch {iBatchCount}");
                                    iProgress = 0;
                                }
                            }

                            //Validate date fields in range are valid dates in the correct range
                            foreach (var item in listDateFieldsWithIndex)
                            {
                                // The null test comes first, so GetDateTime is never called on a
                                // null value. Only dates with a year before 1899 are examined
                                // further, so 01/01/1899 and later pass silently.
                                if (!reader.IsDBNull(item.Key) && reader.GetDateTime(item.Key).Year < 1899)
                                {
                                    DateTime dtVal = reader.GetDateTime(item.Key);
                                    // Splits old dates into two bands: a year before 1753 is an
                                    // error, and a year from 1753 to 1898 is a warning. For
                                    // example, 15/06/1700 gives an error and 15/06/1850 gives a
                                    // warning.
                                    if (dtVal.Year < 1753) HealthCheckerFeedback.LogTableError("zpubhist", reader, "Invalid date '" + dtVal.ToString("dd/MM/yyyy") + "' in field '" + item.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else HealthCheckerFeedback.LogTableWarning("zpubhist", reader, "Suspect date '" + dtVal.ToString("dd/MM/yyyy") + "' in field '" + item.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                }
                            }

                            // Rows whose state column reads as 2 have their empty-value findings
                            // downgraded from errors to warnings below; other rule types are
                            // unaffected. A null state converts to an empty string, so such a row
                            // is not downgraded. Testing arrFields first keeps the indexer from
                            // being called when the column is absent.
                            bool bIgnore = arrFields.Contains("state") && reader["state"].ToString() == "2";

                            //Check validity of data fields with index
                            foreach (var item in listDataFieldsWithIndex)
                            {
                                // Skips every check for a field whose read failed with
                                // InvalidOperationException above on this row. This keeps the
                                // typed getters below from being called on a value that could not
                                // be read.
                                if (listBannedFields.Contains(item.Value)) continue;
                                // Each case checks its own rule types with DoCheckRule on every
                                // row, so turning a rule off skips only that part of the case.
                                switch (item.Value)
                                {
                                    case "id":
                                        if (DoCheckRule(HealthCheckerRuleTypes.EmptyValue))
                                        {
                                            // Null and zero both count as empty for id. For
                                            // example, id 0 is reported and id 1 is not.
                                            if (reader.IsDBNull(item.Key) || reader.GetDecimalSafe(item.Key) == 0)
                                            {
                                                // With state 2 the same message is logged as a
                                                // warning rather than an error. Either way the
                                                // heading flag is cleared afterwards.
                                                if (bIgnore) HealthCheckerFeedback.LogTableWarning("zpubhist", reader, "Field 'zpubhist.id' value is empty but should have a value", "id", "Unique ID", bIsFirstError);
                                                else HealthCheckerFeedback.LogTableError("zpubhist", reader, "Field 'zpubhist.id' value is empty but should have a value", "id", "Unique ID", bIsFirstError);
                                                bIsFirstError = false;
                                            }
                                        }
                                        break;
                                    case "datecreated":
                                        if (DoCheckRule(HealthCheckerRuleTypes.EmptyValue))
                                        {
                                            // A date counts as empty when it is null or equal to
                                            // VariantBlankDate. The same test is used for
                                            // datecreated and datemodified.
                                            if (reader.IsDBNull(item.Key) || reader.GetDateTime(item.Key) == VariantBlankDate)
                                            {
                                                if (bIgnore) HealthCheckerFeedback.LogTableWarning("zpubhist", reader, "Field 'zpubhist.datecreated' value is empty but should have a value", "id", "Unique ID", bIsFirstError);
                                                else HealthCheckerFeedback.LogTableError("zpubhist", reader, "Field 'zpubhist.datecreated' value is empty but should have a value", "id", "Unique ID", bIsFirstError);
                                                bIsFirstError = false;
                                            }
                                        }
                                        break;
                                    case "datemodified":
                                        if (DoCheckRule(HealthCheckerRuleTypes.EmptyValue))
                                        {
                                            if (reader.IsDBNull(item.Key) || reader.GetDateTime(item.Key) == VariantBlankDate)
                                            {
                                                if (bIgnore) HealthCheckerFeedback.LogTableWarning("zpubhist", reader, "Field 'zpubhist.datemodified' value is empty but should have a value", "id", "Unique ID", bIsFirstError);
                                                else HealthCheckerFeedback.LogTableError("zpubhist", reader, "Field 'zpubhist.datemodified' value is empty but should have a value", "id", "Unique ID", bIsFirstError);
                                                bIsFirstError = false;
                                            }
                                        }
                                        break;
                                    case "state":
                                        if (DoCheckRule(HealthCheckerRuleTypes.EmptyValue))
                                        {
                                            // The state column is read as a 16-bit integer here,
                                            // and null or 0 counts as empty.
                                            if (reader.IsDBNull(item.Key) || reader.GetInt16Safe(item.Key) == 0)
                                            {
                                                if (bIgnore) HealthCheckerFeedback.LogTableWarning("zpubhist", reader, "Field 'zpubhist.state' value is empty but should have a value", "id", "Unique ID", bIsFirstError);
                                                else HealthCheckerFeedback.LogTableError("zpubhist", reader, "Field 'zpubhist.state' value is empty but should have a value", "id", "Unique ID", bIsFirstError);
                                                bIsFirstError = false;
                                            }
                                        }
                                        break;
                                    case "zh_appcode":
                                        if (DoCheckRule(HealthCheckerRuleTypes.CodeValidity))
                                        {
                                            // A null code is not reported; only a non-null value
                                            // outside the list is.
                                            if (!reader.IsDBNull(item.Key))
                                            {
                                                string sCode = reader.GetStringSafe(item.Key);
                                                // The comparison is exact and case-sensitive on the
                                                // string returned by GetStringSafe, so only P, S and
                                                // W pass. A lowercase letter or an empty string is
                                                // warned about.
                                                if (sCode != "P" && sCode != "S" && sCode != "W")
                                                {
                                                    // This is a warning, not an error. Unlike the
                                                    // empty-value checks, it is not downgraded by state
                                                    // 2.
                                                    HealthCheckerFeedback.LogTableWarning("zpubhist", reader, "Unrecognized code '" + sCode.ToKeyDisplayText() + "' in field 'zpubhist." + item.Value + "'. Recognized codes are 'P, S, W'", "id", "Unique ID", bIsFirstError);
                                                    bIsFirstError = false;
                                                }
                                            }
                                        }
                                        break;
                                    case "zh_function":
                                        if (DoCheckRule(HealthCheckerRuleTypes.CodeValidity))
                                        {
                                            if (!reader.IsDBNull(item.Key))
                                            {
                                                // Codes are read as decimals and compared with whole
                                                // numbers, so 1.5 or 0 counts as unrecognized.
                                                decimal dCode = reader.GetDecimalSafe(item.Key);
                                                if ((dCode != 1) && (dCode != 2) && (dCode != 3) && (dCode != 4))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("zpubhist", reader, "Unrecognized code '" + dCode.ToKeyDisplayText() + "' in field 'zpubhist." + item.Value + "'. Recognized codes are '1, 2, 3, 4'", "id", "Unique ID", bIsFirstError);
                                                    bIsFirstError = false;
                                                }
                                            }
                                        }
                                        // The range checks run independently of the code check, so
                                        // one value can raise both. For example, 150 gets an
                                        // unrecognized-code warning and a greater-than-99 error,
                                        // while 5 only gets the warning.
                                        if (DoCheckRule(HealthCheckerRuleTypes.ValueLessThan))
                                        {
                                            if (!reader.IsDBNull(item.Key))
                                            {
                                                decimal dValueToTest = reader.GetDecimalSafe(item.Key);
                                                decimal dValueToCompare = -9;
                                                // Zero is exempt from the range checks. The
                                                // comparison itself is done by FieldValueIsLess on
                                                // the reader column, while dValueToTest is only used
                                                // for the zero test and the message. Example: -10 is
                                                // below -9 and is reported.
                                                if ((dValueToTest != 0) && reader.FieldValueIsLess(item.Key, dValueToCompare))
                                                {
                                                    HealthCheckerFeedback.LogTableError("zpubhist", reader, $"Field 'zpubhist.zh_function' value '{dValueToTest}' is less than the allowed minimum value '{dValueToCompare}' that should be stored in the database field", "id", "Unique ID", bIsFirstError);
                                                    bIsFirstError = false;
                                                }
                                            }
                                        }
                                        if (DoCheckRule(HealthCheckerRuleTypes.ValueGreatThan))
                                        {
                                            if (!reader.IsDBNull(item.Key))
                                            {
                                                decimal dValueToTest = reader.GetDecimalSafe(item.Key);
                                                decimal dValueToCompare = 99;
                                                // Example: 100 exceeds 99 and is reported as an
                                                // error, while 0 is skipped by the zero exemption.
                                                if ((dValueToTest != 0) && reader.FieldValueIsGreater(item.Key, dValueToCompare))
                                                {
                                                    HealthCheckerFeedback.LogTableError("zpubhist", reader, $"Field 'zpubhist.zh_function' value '{dValueToTest}' is greater than the allowed maximum value '{dValueToCompare}' that should be stored in the database field", "id", "Unique ID", bIsFirstError);
                                                    bIsFirstError = false;
                                                }
                                            }
                                        }
                                        break;
                                    case "zh_pubdest":
                                        if (DoCheckRule(HealthCheckerRuleTypes.CodeValidity))
                                        {
                                            if (!reader.IsDBNull(item.Key))
                                            {
                                                decimal dCode = reader.GetDecimalSafe(item.Key);
                                                // Zero is not in the list, so a stored 0 produces an
                                                // unrecognized-code warning here even though the
                                                // range checks below exempt it.
                                                if ((dCode != 1) && (dCode != 2) && (dCode != 3))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("zpubhist", reader, "Unrecognized code '" + dCode.ToKeyDisplayText() + "' in field 'zpubhist." + item.Value + "'. Recognized codes are '1, 2, 3'", "id", "Unique ID", bIsFirstError);
                                                    bIsFirstError = false;
                                                }
                                            }
                                        }
                                        if (DoCheckRule(HealthCheckerRuleTypes.ValueLessThan))
                                        {
                                            if (!reader.IsDBNull(item.Key))
                                            {
                                                decimal dValueToTest = reader.GetDecimalSafe(item.Key);
                                                // With a minimum of 0 and zero exempt, only negative
                                                // values are reported. The allowed span of 0 to 9 is
                                                // wider than the recognized codes 1 to 3, so 5 gives
                                                // only a code warning.
                                                decimal dValueToCompare = 0;
                                                if ((dValueToTest != 0) && reader.FieldValueIsLess(item.Key, dValueToCompare))
                                                {
                                                    HealthCheckerFeedback.LogTableError("zpubhist", reader, $"Field 'zpubhist.zh_pubdest' value '{dValueToTest}' is less than the allowed minimum value '{dValueToCompare}' that should be stored in the database field", "id", "Unique ID", bIsFirstError);
                                                    bIsFirstError = false;
                                                }
                                            }
                                        }
                                        if (DoCheckRule(HealthCheckerRuleTypes.ValueGreatThan))
                                        {
                                            if (!reader.IsDBNull(item.Key))
                                            {
                                                decimal dValueToTest = reader.GetDecimalSafe(item.Key);
                                                decimal dValueToCompare = 9;
                                                if ((dValueToTest != 0) && reader.FieldValueIsGreater(item.Key, dValueToCompare))
                                                {
                                                    HealthCheckerFeedback.LogTableError("zpubhist", reader, $"Field 'zpubhist.zh_pubdest' value '{dValueToTest}' is greater than the allowed maximum value '{dValueToCompare}' that should be stored in the database field", "id", "Unique ID", bIsFirstError);
                                                    bIsFirstError = false;
                                                }
                                            }
                                        }
                                        break;
                                    case "zh_level":
                                        // zh_level has no code list, only the 0 to 9 range. For
                                        // example, -1 and 10 are errors, and 0 is skipped.
                                        if (DoCheckRule(HealthCheckerRuleTypes.ValueLessThan))
                                        {
                                            if (!reader.IsDBNull(item.Key))
                                            {
                                                decimal dValueToTest = reader.GetDecimalSafe(item.Key);
                                                decimal dValueToCompare = 0;
                                                if ((dValueToTest != 0) && reader.FieldValueIsLess(item.Key, dValueToCompare))
                                                {
                                                    HealthCheckerFeedback.LogTableError("zpubhist", reader, $"Field 'zpubhist.zh_level' value '{dValueToTest}' is less than the allowed minimum value '{dValueToCompare}' that should be stored in the database field", "id", "Unique ID", bIsFirstError);
                                                    bIsFirstError = false;
                                                }
                                            }
                                        }
                                        if (DoCheckRule(HealthCheckerRuleTypes.ValueGreatThan))
                                        {
                                            if (!reader.IsDBNull(item.Key))
                                            {
                                                decimal dValueToTest = reader.GetDecimalSafe(item.Key);
                                                decimal dValueToCompare = 9;
                                                if ((dValueToTest != 0) && reader.FieldValueIsGreater(item.Key, dValueToCompare))
                                                {
                                                    HealthCheckerFeedback.LogTableError("zpubhist", reader, $"Field 'zpubhist.zh_level' value '{dValueToTest}' is greater than the allowed maximum value '{dValueToCompare}' that should be stored in the database field", "id", "Unique ID", bIsFirstError);
                                                    bIsFirstError = false;
                                                }
                                            }
                                        }
                                        break;
                                    case "zh_balance":
                                        // Out-of-range balances are logged as warnings with
                                        // "expected" wording rather than as errors. The bounds are
                                        // -999999999999 (twelve nines) and 9999999999999 (thirteen
                                        // nines).
                                        if (DoCheckRule(HealthCheckerRuleTypes.ValueLessThan))
                                        {
                                            if (!reader.IsDBNull(item.Key))
                                            {
                                                decimal dValueToTest = reader.GetDecimalSafe(item.Key);
                                                decimal dValueToCompare = -999999999999;
                                                if ((dValueToTest != 0) && reader.FieldValueIsLess(item.Key, dValueToCompare))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("zpubhist", reader, $"Field 'zpubhist.zh_balance' value '{dValueToTest}' is less than the expected minimum value '{dValueToCompare}' for this field", "id", "Unique ID", bIsFirstError);
                                                    bIsFirstError = false;
                                                }
                                            }
                                        }
                                        if (DoCheckRule(HealthCheckerRuleTypes.ValueGreatThan))
                                        {
                                            if (!reader.IsDBNull(item.Key))
                                            {
                                                decimal dValueToTest = reader.GetDecimalSafe(item.Key);
                                                decimal dValueToCompare = 9999999999999;
                                                if ((dValueToTest != 0) && reader.FieldValueIsGreater(item.Key, dValueToCompare))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("zpubhist", reader, $"Field 'zpubhist.zh_balance' value '{dValueToTest}' is greater than the expected maximum value '{dValueToCompare}' for this field", "id", "Unique ID", bIsFirstError);
                                                    bIsFirstError = false;
                                                }
                                            }
                                        }
                                        break;
                                    case "zh_schid":
                                        // zh_schid is bounded by -999999999 and 9999999999, and
                                        // values outside are reported as errors.
                                        if (DoCheckRule(HealthCheckerRuleTypes.ValueLessThan))
                                        {
                                            if (!reader.IsDBNull(item.Key))
                                            {
                                                decimal dValueToTest = reader.GetDecimalSafe(item.Key);
                                                decimal dValueToCompare = -999999999;
                                                if ((dValueToTest != 0) && reader.FieldValueIsLess(item.Key, dValueToCompare))
                                                {
                                                    HealthCheckerFeedback.LogTableError("zpubhist", reader, $"Field 'zpubhist.zh_schid' value '{dValueToTest}' is less than the allowed minimum value '{dValueToCompare}' that should be stored in the database field", "id", "Unique ID", bIsFirstError);
                                                    bIsFirstError = false;
                                                }
                                            }
                                        }
                                        if (DoCheckRule(HealthCheckerRuleTypes.ValueGreatThan))
                                        {
                                            if (!reader.IsDBNull(item.Key))
                                            {
                                                decimal dValueToTest = reader.GetDecimalSafe(item.Key);
                                                decimal dValueToCompare = 9999999999;
                                                if ((dValueToTest != 0) && reader.FieldValueIsGreater(item.Key, dValueToCompare))
                                                {
                                                    HealthCheckerFeedback.LogTableError("zpubhist", reader, $"Field 'zpubhist.zh_schid' value '{dValueToTest}' is greater than the allowed maximum value '{dValueToCompare}' that should be stored in the database field", "id", "Unique ID", bIsFirstError);
                                                    bIsFirstError = false;
                                                }
                                            }
                                        }
                                        break;
                                    case "zh_status":
                                        if (DoCheckRule(HealthCheckerRuleTypes.CodeValidity))
                                        {
                                            if (!reader.IsDBNull(item.Key))
                                            {
                                                string sCode = reader.GetStringSafe(item.Key);
                                                // zh_status accepts six single-letter codes. As with
                                                // zh_appcode the match is exact, so a lowercase or
                                                // empty value draws a warning.
                                                if ((sCode != "F") && (sCode != "L") && (sCode != "P") && (sCode != "R") && (sCode != "S") && (sCode != "T"))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("zpubhist", reader, "Unrecognized code '" + sCode.ToKeyDisplayText() + "' in field 'zpubhist." + item.Value + "'. Recognized codes are 'F, L, P, R, S, T'", "id", "Unique ID", bIsFirstError);
                                                    bIsFirstError = false;
                                                }
                                            }
                                        }
                                        break;
                                    case "zh_value1":
                                        // Same bounds and warning level as zh_balance.
                                        if (DoCheckRule(HealthCheckerRuleTypes.ValueLessThan))
                                        {
                                            if (!reader.IsDBNull(item.Key))
                                            {
                                                decimal dValueToTest = reader.GetDecimalSafe(item.Key);
                                                decimal dValueToCompare = -999999999999;
                                                if ((dValueToTest != 0) && reader.FieldValueIsLess(item.Key, dValueToCompare))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("zpubhist", reader, $"Field 'zpubhist.zh_value1' value '{dValueToTest}' is less than the expected minimum value '{dValueToCompare}' for this field", "id", "Unique ID", bIsFirstError);
                                                    bIsFirstError = false;
                                                }
                                            }
                                        }
                                        if (DoCheckRule(HealthCheckerRuleTypes.ValueGreatThan))
                                        {
                                            if (!reader.IsDBNull(item.Key))
                                            {
                                                decimal dValueToTest = reader.GetDecimalSafe(item.Key);
                                                decimal dValueToCompare = 9999999999999;
                                                if ((dValueToTest != 0) && reader.FieldValueIsGreater(item.Key, dValueToCompare))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("zpubhist", reader, $"Field 'zpubhist.zh_value1' value '{dValueToTest}' is greater than the expected maximum value '{dValueToCompare}' for this field", "id", "Unique ID", bIsFirstError);
                                                    bIsFirstError = false;
                                                }
                                            }
                                        }
                                        break;
                                }
                            }

                        }
                        // Reached once the loop ends, whether by running out of rows or by
                        // cancellation, so the reader is closed in both cases.
                        reader.Close();
                        reader = null;
                    }
                    HealthCheckerFeedback.LogEndTime("DHC.Table.zpubhist,Summary,Invalid values");
                }


                //Check for duplicates
                if (DoCheckRule(HealthCheckerRuleTypes.DuplicateValue))
                {
                    HealthCheckerFeedback.LogStartTime("DHC.Table.zpubhist,Summary,Duplicates");

                    // Cancellation is checked once before the query, not per row. Once started,
                    // the duplicate report runs to the end.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled)
                    {
                        if (arrFields.Contains("id"))
                        {
                            HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                            // Returns one row per id value that occurs more than once. For
                            // example, ids 5, 5, 5 and 7 yield a single row for 5; the duplicate
                            // records are not listed individually.
                            var reader = Database.GetDataReader("SELECT id, count(*) FROM zpubhist GROUP BY id HAVING count(*) > 1", "zpubhist");
                            if (reader != null)
                            {
                                int iBatchCount = 0;
                                while (reader.Read())
                                {
                                    // The heading flag is true for the first row and again after
                                    // every 100000 rows, because iBatchCount wraps to 0 there.
                                    // This report does not use bIsFirstError.
                                    HealthCheckerFeedback.LogTableError("zpubhist", reader, "Duplicate values '" + reader.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Unique ID", iBatchCount == 0);
                                    iBatchCount++;
                                    if (iBatchCount == 100000) iBatchCount = 0;
                                }
                                reader.Close();
                                reader = null;
                            }
                        }
                    }
                    HealthCheckerFeedback.LogEndTime("DHC.Table.zpubhist,Summary,Duplicates");
                }

                //Check for orphans
                if (DoCheckRule(HealthCheckerRuleTypes.OrphanedRecord))
                {
                    // Needs all three key columns in zpubhist. If any is missing, or the run was
                    // cancelled, this check is skipped along with its timing entries.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && arrFields.Contains("zh_appcode") && arrFields.Contains("zh_function") && arrFields.Contains("zh_keyfield"))
                    {
                        HealthCheckerFeedback.LogStartTime("DHC.Table.zpubhist,sname,Orphans");

                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");

                        //Validate all contents from "zpubhist" table to table "sname"
                        string[] arrParentTableFields = Database.GetAllFieldNames("sname", "zpubhist");
                        if (arrParentTableFields.Contains("sn_account"))
                        {
                            // The left join matches only child rows with zh_appcode S and
                            // zh_function 1, comparing the first eight characters of zh_keyfield
                            // with sn_account. The final condition keeps only such S/1 rows, and
                            // IsNull(parent.sn_account) leaves those with no match. For example, a
                            // row with keyfield 'ABC00001X' is kept unless some sn_account equals
                            // 'ABC00001'.
                            var reader = Database.GetDataReader("SELECT RecNo() as recno, child.* FROM zpubhist child LEFT OUTER JOIN sname parent on child.zh_appcode == \"S\" and child.zh_function == 1 and Substr(child.zh_keyfield, 1, 8) == parent.sn_account where IsNull(parent.sn_account) and (child.zh_appcode != \"\" or child.zh_function != 0 or Substr(child.zh_keyfield, 1, 8) != \"\") and (child.zh_appcode == \"S\" and child.zh_function == 1)", "zpubhist");
                            if (reader != null)
                            {
                                // Uses the same 100000-row heading cycle as the duplicate report.
                                int iBatchCount = 0;
                                while (reader.Read())
                                {
                                    // Builds the reported key as appcode|function|first eight
                                    // keyfield characters. PadRight(255) first lengthens short
                                    // values so Substring(0, 8) cannot throw; for example, 'AB'
                                    // becomes 'AB' followed by six spaces.
                                    HealthCheckerFeedback.LogTableError("zpubhist", reader, "Referential integrity issue. No matching record can be found in 'sname' for foreign key '" + reader["zh_appcode"].ToKeyDisplayText() + "|" + reader["zh_function"].ToKeyDisplayText() + "|" + reader["zh_keyfield"].ToString().PadRight(255).Substring(0, 8).ToKeyDisplayText() + "'", "id", "Unique ID", iBatchCount == 0);
                                    iBatchCount++;
                                    if (iBatchCount == 100000) iBatchCount = 0;
                                }
                                reader.Close();
                                reader = null;
                            }
                        }

                        HealthCheckerFeedback.LogEndTime("DHC.Table.zpubhist,sname,Orphans");
                    }

                    //Validate all contents from "zpubhist" table to table "wname"
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && arrFields.Contains("zh_keyfield") && arrFields.Contains("zh_appcode") && arrFields.Contains("zh_function"))
                    {
                        HealthCheckerFeedback.LogStartTime("DHC.Table.zpubhist,wname,Orphans");

                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");

                        string[] arrParentTableFields = Database.GetAllFieldNames("wname", "zpubhist");
                        if (arrParentTableFields.Contains("wn_ref"))
                        {
                            // Matches the first eight characters of zh_keyfield with wn_ref for
                            // W/3 rows only and keeps those with no parent. The key in the message
                            // below is ordered keyfield|appcode|function, the reverse of the sname
                            // message.
                            var reader = Database.GetDataReader("SELECT RecNo() as recno, child.* FROM zpubhist child LEFT OUTER JOIN wname parent on Substr(child.zh_keyfield, 1, 8) == parent.wn_ref and child.zh_appcode == \"W\" and child.zh_function == 3 where IsNull(parent.wn_ref) and (Substr(child.zh_keyfield, 1, 8) != \"\" or child.zh_appcode != \"\" or child.zh_function != 0) and (child.zh_appcode == \"W\" and child.zh_function == 3)", "zpubhist");
                            if (reader != null)
                            {
                                int iBatchCount = 0;
                                while (reader.Read())
                                {
                                    // The same PadRight(255) step guards Substring(0, 8) against
                                    // keyfield values shorter than eight characters.
                                    HealthCheckerFeedback.LogTableError("zpubhist", reader, "Referential integrity issue. No matching record can be found in 'wname' for foreign key '" + reader["zh_keyfield"].ToString().PadRight(255).Substring(0, 8).ToKeyDisplayText() + "|" + reader["zh_appcode"].ToKeyDisplayText() + "|" + reader["zh_function"].ToKeyDisplayText() + "'", "id", "Unique ID", iBatchCount == 0);
                                    iBatchCount++;
                                    if (iBatchCount == 100000) iBatchCount = 0;
                                }
                                reader.Close();
                                reader = null;
                            }
                        }

                        HealthCheckerFeedback.LogEndTime("DHC.Table.zpubhist,wname,Orphans");
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.zpubhist,Orphans");
                }
            }

            HealthCheckerFeedback.LogPhaseEnd();
        }

        #endregion "TABLE"
    }
}
