using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.Data.OleDb;
using System.Linq;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    internal partial class SqlServerCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        #region Tables
        /// <summary>
        /// fnoml
        /// </summary>
        void ValidateTable_fnoml()
        {
            // Checks the fnoml table in up to two passes: a full scan for unreadable, too old,
            // empty, out-of-range or unknown values, then a grouped query for duplicate ids. Opens
            // a phase that is always closed at the end, even when the table is missing.
            HealthCheckerFeedback.LogPhaseStart("Table fnoml", "fnoml", "Nominal Transfer");

            // When the table does not exist, nothing is checked and only the phase start and end
            // are logged.
            if (Database.DoesTableExist("fnoml"))
            {
                // Only fields present in this schema are checked, so a table without some columns
                // still gets checked on the columns it has.
                string[] fieldNames = Database.GetAllFieldNames("fnoml", "");

                // Fields with general numeric values (non-zero)
                List<string> NumberFields = new List<string>();
                // Fields in this list are read as text first, so a NUMERIC value too large for the
                // provider to convert is reported here instead of throwing later in the mandatory
                // and range checks.
                if (DoCheckRule(HealthCheckerRuleTypes.Numerics)) if (fieldNames.Contains("id")) NumberFields.Add("id");
                if (DoCheckRule(HealthCheckerRuleTypes.Numerics)) if (fieldNames.Contains("fx_value")) NumberFields.Add("fx_value");
                if (DoCheckRule(HealthCheckerRuleTypes.Numerics)) if (fieldNames.Contains("fx_jrnl")) NumberFields.Add("fx_jrnl");

                // Fields with date/time values
                List<KeyValuePair<int, string>> DateFields = new List<KeyValuePair<int, string>>();
                // The key is the column ordinal, so the date checks can use the typed reader
                // methods by position.
                if (DoCheckRule(HealthCheckerRuleTypes.DatesAndTimes)) if (fieldNames.Contains("datecreated")) DateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datecreated"), "datecreated"));
                if (DoCheckRule(HealthCheckerRuleTypes.DatesAndTimes)) if (fieldNames.Contains("datemodified")) DateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datemodified"), "datemodified"));
                if (DoCheckRule(HealthCheckerRuleTypes.DatesAndTimes)) if (fieldNames.Contains("fx_date")) DateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("fx_date"), "fx_date"));
                if (DoCheckRule(HealthCheckerRuleTypes.DatesAndTimes)) if (fieldNames.Contains("fx_nlpdate")) DateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("fx_nlpdate"), "fx_nlpdate"));

                // All field used without restriction
                List<KeyValuePair<int, string>> DefaultFields = new List<KeyValuePair<int, string>>();
                // Fields in this list go through the per-field rules in the switch below. Each
                // rule still checks its own rule type, so fields are added here whatever the rule
                // settings.
                if (fieldNames.Contains("id")) DefaultFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("id"), "id"));
                if (fieldNames.Contains("datecreated")) DefaultFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datecreated"), "datecreated"));
                if (fieldNames.Contains("datemodified")) DefaultFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datemodified"), "datemodified"));
                if (fieldNames.Contains("state")) DefaultFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("state"), "state"));
                if (fieldNames.Contains("fx_value")) DefaultFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("fx_value"), "fx_value"));
                if (fieldNames.Contains("fx_done")) DefaultFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("fx_done"), "fx_done"));
                if (fieldNames.Contains("fx_unique")) DefaultFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("fx_unique"), "fx_unique"));
                if (fieldNames.Contains("fx_jrnl")) DefaultFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("fx_jrnl"), "fx_jrnl"));

                // Skips the full table scan when no checked field is present in this table.
                if (NumberFields.Count > 0 || DateFields.Count > 0 || DefaultFields.Count > 0)
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    // The same key must be passed to LogEndTime so the timing for this step is
                    // paired.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.fnoml,Summary,Invalid values");

                    // Reads every row and column in one forward-only pass. A null reader means the
                    // query could not run, and the invalid-values scan is skipped without further
                    // messages.
                    SqlDataReader Results = Database.GetDataReader("SELECT * FROM [fnoml]", "fnoml", "");
                    if (Results != null)
                    {
                        // Success stays true until the first problem is found. It is passed to
                        // each log call, so the logger can tell the first problem in the table
                        // from later ones.
                        bool Success = true;
                        int rowCount = 0;
                        int batchCount = 0;
                        string fieldValue = string.Empty;
                        List<string> fieldsWithReadErrors = new List<string>();


                        // Cancellation is checked before each row, so a cancelled run stops after
                        // the current row and still closes the reader.
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && Results.Read())
                        {
                            // Holds only the current row's failures, so a bad value hides the
                            // mandatory and range checks for that field on that row only.
                            fieldsWithReadErrors.Clear();

                            /***********************************/
                            /*** Check for NUMERIC overflow ***/
                            /**********************************/
                            /** NOTE: This is chcecks for overflow in fields with a SQL NUMERIC (15,6) data type **/
                            foreach (string fieldName in NumberFields)
                            {
                                // Converting to string forces the reader to convert the value,
                                // which is where a NUMERIC overflow shows up. The value itself is
                                // not used.
                                try { fieldValue = Results[fieldName].ToString(); }
                                catch (InvalidOperationException iex)
                                {
                                    // This provider message is matched by its text. It means the
                                    // stored decimal could not be converted, and it gets a plainer
                                    // explanation.
                                    if (iex.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("fnoml", Results, "Cannot read value from 'fnoml." + fieldName + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", Success);
                                    else
                                        HealthCheckerFeedback.LogTableError("fnoml", Results, "Cannot read value from 'fnoml." + fieldName + "'. Reason: " + iex.Message + ".", "id", "Id", Success);

                                    // Only the InvalidOperationException path adds the field here.
                                    // Other read failures are logged, but the later checks still
                                    // run on that field.
                                    fieldsWithReadErrors.Add(fieldName);
                                    Success = false;
                                }
                                catch (Exception ex) { HealthCheckerFeedback.LogTableError("fnoml", Results, "Cannot read value from 'fnoml." + fieldName + "'. Reason: " + ex.Message + ".", "id", "Id", Success); Success = false; }

                                // Counts one step per number field per row, not per row. With
                                // three number fields, a progress message comes about every 33,334
                                // rows.
                                rowCount++;

                                // Each progress message marks 100,000 steps. The counter goes back
                                // to zero so the check stays an equality test.
                                if (rowCount == 100000)
                                {
                                    batchCount++;
                                    HealthCheckerFeedback.LogPhaseMessage(String.Format("Checking for invalid values batch {0}", batchCount));
                                    rowCount = 0;
                                }
                            }

                            /*****************************/
                            /*** Check for blank dates ***/
                            /*****************************/
                            /** NOTE: We need to check fields using DATETIME values that their values are not earlier than 01/01/1753, prior to 
                             * this the SqlDataReader will throw a "Conversion overflowed the datetime data type" exception **/
                            /** NOTE: We cannot simply reset the value to DateTime.MinValue because that would cause problems adding records to the table.
                             * In addition we don't want to assume what the user would actually like to change the value to. **/
                            foreach (KeyValuePair<int, string> dte in DateFields)
                            {
                                // fnoml
                                if (!Results.IsDBNull(dte.Key) && Results.GetDateTime(dte.Key).Year < 1899)
                                {
                                    // A year under 1753 is an error and a year from 1753 to 1898
                                    // is a warning. For example, 1800 gives a warning and 1700
                                    // gives an error.
                                    DateTime Date = Results.GetDateTime(dte.Key);

                                    // We can just say no, we need to correct these dates
                                    if (Date.Year < 1753)
                                        HealthCheckerFeedback.LogTableError("fnoml", Results, "Invalid date '" + Date.ToString("dd/MM/yyyy") + "' in field '" + dte.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else HealthCheckerFeedback.LogTableWarning("fnoml", Results, "Suspect date '" + Date.ToString("dd/MM/yyyy") + "' in field '" + dte.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                }
                            }

                            /*****************************/
                            /*** Check mandatory fields **/
                            /*****************************/
                            /** NOTE: Check for fields that have empty values that shouldn't be empty **/

                            // If it's an historic document we will log warnings instead of errors
                            bool isHistoricDocument = fieldNames.Contains("state") && (Results["state"].ToString() == "2");

                            // Each switch case handles one field name. A name added to
                            // DefaultFields without a matching case is silently skipped.
                            foreach (KeyValuePair<int, string> fld in DefaultFields)
                            {
                                // Check this field unless we had a read problem
                                if (!fieldsWithReadErrors.Contains(fld.Value))
                                {
                                    switch (fld.Value)
                                    {
                                        case "id":
                                            // A zero id counts as empty only for a normal check. A
                                            // pre-migration check accepts zero and flags only
                                            // null.
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValueMandatory))
                                            {
                                                // Zero or empty?
                                                if (Results.IsDBNull(fld.Key) || (Results.GetInt32Safe(fld.Key) == 0 && !IsPreMigrationHealthCheck))
                                                {
                                                    // A row whose state is "2" counts as historic, and
                                                    // its empty fields are logged as warnings instead of
                                                    // errors. The row is still marked as failed.
                                                    if (isHistoricDocument)
                                                        HealthCheckerFeedback.LogTableWarning("fnoml", Results, "Field 'fnoml.id' value is empty but should have a value", "id", "Id", Success);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("fnoml", Results, "Field 'fnoml.id' value is empty but should have a value", "id", "Id", Success);

                                                    Success = false;
                                                }
                                            }

                                            break;

                                        // A date equal to VariantBlankDate is treated as empty,
                                        // the same as null.
                                        case "datecreated":
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValueMandatory))
                                            {
                                                // Zero or empty?
                                                if (Results.IsDBNull(fld.Key) || (Results.GetDateTime(fld.Key) == VariantBlankDate))
                                                {
                                                    if (isHistoricDocument)
                                                        HealthCheckerFeedback.LogTableWarning("fnoml", Results, "Field 'fnoml.datecreated' value is empty but should have a value", "id", "Id", Success);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("fnoml", Results, "Field 'fnoml.datecreated' value is empty but should have a value", "id", "Id", Success);

                                                    Success = false;
                                                }
                                            }

                                            break;

                                        case "datemodified":
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValueMandatory))
                                            {
                                                // Zero or empty?
                                                if (Results.IsDBNull(fld.Key) || (Results.GetDateTime(fld.Key) == VariantBlankDate))
                                                {
                                                    if (isHistoricDocument)
                                                        HealthCheckerFeedback.LogTableWarning("fnoml", Results, "Field 'fnoml.datemodified' value is empty but should have a value", "id", "Id", Success);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("fnoml", Results, "Field 'fnoml.datemodified' value is empty but should have a value", "id", "Id", Success);

                                                    Success = false;
                                                }
                                            }

                                            break;

                                        case "state":
                                            // Zero counts as empty, so a state of zero fails this
                                            // check.
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValueMandatory))
                                            {
                                                // Zero or empty?
                                                if (Results.IsDBNull(fld.Key) || (Results.GetInt16Safe(fld.Key) == 0))
                                                {
                                                    if (isHistoricDocument)
                                                        HealthCheckerFeedback.LogTableWarning("fnoml", Results, "Field 'fnoml.state' value is empty but should have a value", "id", "Id", Success);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("fnoml", Results, "Field 'fnoml.state' value is empty but should have a value", "id", "Id", Success);

                                                    Success = false;
                                                }
                                            }

                                            break;

                                        // Null fx_value values are never range-checked, and zero
                                        // is always allowed. Range problems in this field are
                                        // warnings, while fx_jrnl range problems are errors.
                                        case "fx_value":
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValueMinExclusive))
                                            {
                                                if (Results.IsDBNull(fld.Key) == false)
                                                {
                                                    decimal fx_value = Results.GetDecimalSafe(fld.Key);
                                                    // The bounds are not symmetric: the minimum is
                                                    // -999,999,999,999 (12 digits) and the maximum is
                                                    // 9,999,999,999,999 (13 digits). The messages quote
                                                    // these numbers as literals, so they must be changed
                                                    // together.
                                                    decimal fx_valueMinimum = new decimal(-999999999999);

                                                    // The comparison is done by FieldValueIsLess on the
                                                    // raw field. fx_value is used only for the zero test
                                                    // and for the message.
                                                    if (fx_value != 0 && Results.FieldValueIsLess(fld.Key, fx_valueMinimum))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("fnoml", Results, String.Format("Field 'fnoml.fx_value' value '{0}' is less than the expected minimum value '-999999999999' for this field", fx_value), "id", "Id", Success);
                                                        Success = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(HealthCheckerRuleTypes.ValueMaxExclusive))
                                            {
                                                if (Results.IsDBNull(fld.Key) == false)
                                                {
                                                    decimal fx_value = Results.GetDecimalSafe(fld.Key);
                                                    decimal fx_valueMaximum = new decimal(9999999999999);

                                                    if (fx_value != 0 && Results.FieldValueIsGreater(fld.Key, fx_valueMaximum))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("fnoml", Results, String.Format("Field 'fnoml.fx_value' value '{0}' is greater than the expected maximum value '9999999999999' for this field", fx_value), "id", "Id", Success);
                                                        Success = false;
                                                    }
                                                }
                                            }

                                            break;

                                        // Only an empty string, "A" or "Y" is accepted, and the
                                        // match is case-sensitive, so "a" or "y" is flagged. Null
                                        // is never flagged.
                                        case "fx_done":
                                            if (DoCheckRule(HealthCheckerRuleTypes.OptionCheckedOccursInList))
                                            {
                                                if (Results.IsDBNull(fld.Key) == false)
                                                {
                                                    string fx_done = Results.GetStringSafe(fld.Key);

                                                    if (fx_done != "" && fx_done != "A" && fx_done != "Y")
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("fnoml", Results, "Unrecognized code '" + fx_done.ToKeyDisplayText() + "' in field 'fnoml." + fld.Value + "'. Recognized codes are '[Empty], A, Y'", "id", "Id", Success);
                                                        Success = false;
                                                    }
                                                }
                                            }

                                            break;

                                        // An empty string counts as empty. Whitespace is not
                                        // treated as empty by this test.
                                        case "fx_unique":
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValueMandatory))
                                            {
                                                // Zero or empty?
                                                if (Results.IsDBNull(fld.Key) || (Results.GetStringSafe(fld.Key) == ""))
                                                {
                                                    if (isHistoricDocument)
                                                        HealthCheckerFeedback.LogTableWarning("fnoml", Results, "Field 'fnoml.fx_unique' value is empty but should have a value", "id", "Id", Success);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("fnoml", Results, "Field 'fnoml.fx_unique' value is empty but should have a value", "id", "Id", Success);

                                                    Success = false;
                                                }
                                            }

                                            break;

                                        case "fx_jrnl":
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValueMinExclusive))
                                            {
                                                if (Results.IsDBNull(fld.Key) == false)
                                                {
                                                    decimal fx_jrnl = Results.GetDecimalSafe(fld.Key);
                                                    // The allowed range for fx_jrnl is -9,999,999 to
                                                    // 99,999,999. The bounds are repeated as literals in
                                                    // the messages.
                                                    decimal fx_jrnlMinimum = new decimal(-9999999);

                                                    if (fx_jrnl != 0 && Results.FieldValueIsLess(fld.Key, fx_jrnlMinimum))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("fnoml", Results, String.Format("Field 'fnoml.fx_jrnl' value '{0}' is less than the allowed minimum value '-9999999' that should be stored in the database field", fx_jrnl), "id", "Id", Success);
                                                        Success = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(HealthCheckerRuleTypes.ValueMaxExclusive))
                                            {
                                                if (Results.IsDBNull(fld.Key) == false)
                                                {
                                                    decimal fx_jrnl = Results.GetDecimalSafe(fld.Key);
                                                    decimal fx_jrnlMaximum = new decimal(99999999);

                                                    if (fx_jrnl != 0 && Results.FieldValueIsGreater(fld.Key, fx_jrnlMaximum))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("fnoml", Results, String.Format("Field 'fnoml.fx_jrnl' value '{0}' is greater than the allowed maximum value '99999999' that should be stored in the database field", fx_jrnl), "id", "Id", Success);
                                                        Success = false;
                                                    }
                                                }
                                            }

                                            break;
                                    }

                                }
                            }
                        }

                        // The reader is closed here only when the loop ends normally. An exception
                        // from a date or mandatory check would leave it open.
                        Results.Close();
                        Results = null;
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.fnoml,Summary,Invalid values");
                }

                /****************************/
                /*** Check for duplicates ***/
                /****************************/
                /** NOTE: While compacting we noticed some companies in V7.0 databases (pre-migration) had duplicate values in tables, which was causing issues when saving **/

                if (DoCheckRule(HealthCheckerRuleTypes.DuplicateKeys))
                {
                    HealthCheckerFeedback.LogStartTime("DHC.Table.fnoml,Summary,Duplicates");

                    if (HealthCheckerFeedback.Result.ProcessCancelled == false)
                    {
                        // Duplicate ids are not checked in a pre-migration run, and not checked at
                        // all when the table has no id column.
                        if (!IsPreMigrationHealthCheck && fieldNames.Contains("id"))
                        {
                            HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

                            // The database does the grouping, so only ids that appear more than
                            // once come back, each once with its count.
                            SqlDataReader Duplicates = Database.GetDataReader("SELECT [id], count(*) FROM [fnoml] GROUP BY [id] HAVING count(*) > 1", "fnoml", "");
                            if (Duplicates != null)
                            {
                                int Count = 0;
                                while (Duplicates.Read())
                                {
                                    // Only the first duplicate passes true as the last argument.
                                    // Count goes back to zero every 100,000 rows, so rows 100,001,
                                    // 200,001 and so on also pass true.
                                    HealthCheckerFeedback.LogTableError("fnoml", Duplicates, "Duplicate values '" + Duplicates.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", (Count == 0));

                                    Count++;

                                    // The reset keeps Count from overflowing on very large result
                                    // sets. It also makes the first-entry flag repeat every
                                    // 100,000 rows.
                                    if (Count == 100000) Count = 0;
                                }

                                Duplicates.Close();
                                Duplicates = null;
                            }
                        }
                    }

                    // The end time is logged even when the run was cancelled or the duplicate
                    // query was skipped, so the Duplicates timing is always closed.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.fnoml,Summary,Duplicates");
                }
            }

            // Always runs, so every LogPhaseStart has a matching end, including for a missing
            // table.
            HealthCheckerFeedback.LogPhaseEnd();
        }
        #endregion
    }
}
