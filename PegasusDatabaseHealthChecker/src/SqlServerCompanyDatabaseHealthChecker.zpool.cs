/*
 * Checks every row of the zpool table for values that cannot be read, very old or impossible
 * dates, empty required fields and out-of-range report sizes, then looks for repeated id values.
 * It first builds lists of checks from the table's actual field names and the enabled rules, then
 * makes one pass over a reader from a SELECT * query and runs each list's checks against every
 * row. A flag shared across rows controls the last argument of most log calls, and a per-row list
 * of unreadable fields makes the later checks skip those fields. A second query groups rows by id
 * to report duplicates, and the phase start and end calls wrap all of this even when the table is
 * absent.
 */
namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.Composition;
    using System.Data.Common;
    using System.Data.SqlClient;
    using System.Linq;

    using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;
    using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
    using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
    using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;

    internal partial class SqlServerCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        private void ValidateTable_zpool()
        {
            // Paired with LogPhaseEnd at the end of the method; both run whether or not the table
            // exists, so a missing table still produces an empty phase.
            HealthCheckerFeedback.LogPhaseStart("Table zpool", "zpool", "Spool Control");

            // When the table is missing, nothing else is logged between the phase start and end.
            if (Database.DoesTableExist("zpool"))
            {
                // These names decide which checks apply: any field the table lacks is left out of
                // every list below, so its checks never run.
                string[] fieldNames_Orig = Database.GetAllFieldNames("zpool", "");

                // Holds names only, because these fields are read by name; each entry depends on
                // both the rule being enabled and the field existing.
                List<string> nonNegativeFields = new List<string>();
                if (DoCheckRule(HealthCheckerRuleTypes.NonNegativeSign) && fieldNames_Orig.Contains("id")) nonNegativeFields.Add("id");
                if (DoCheckRule(HealthCheckerRuleTypes.NonNegativeSign) && fieldNames_Orig.Contains("sp_repwide")) nonNegativeFields.Add("sp_repwide");
                if (DoCheckRule(HealthCheckerRuleTypes.NonNegativeSign) && fieldNames_Orig.Contains("sp_rephite")) nonNegativeFields.Add("sp_rephite");

                // Each entry pairs the field's position in the name list with its name; the
                // position is later used as the reader ordinal, so this relies on the name list
                // being in the same order as the columns returned by SELECT *.
                List<KeyValuePair<int, string>> dateFields = new List<KeyValuePair<int, string>>();
                if (DoCheckRule(HealthCheckerRuleTypes.ValidateDate) && fieldNames_Orig.Contains("datecreated")) dateFields.Add(new KeyValuePair<int, string>(fieldNames_Orig.GetArrayIndex("datecreated"), "datecreated"));
                if (DoCheckRule(HealthCheckerRuleTypes.ValidateDate) && fieldNames_Orig.Contains("datemodified")) dateFields.Add(new KeyValuePair<int, string>(fieldNames_Orig.GetArrayIndex("datemodified"), "datemodified"));
                if (DoCheckRule(HealthCheckerRuleTypes.ValidateDate) && fieldNames_Orig.Contains("sp_cdate")) dateFields.Add(new KeyValuePair<int, string>(fieldNames_Orig.GetArrayIndex("sp_cdate"), "sp_cdate"));
                if (DoCheckRule(HealthCheckerRuleTypes.ValidateDate) && fieldNames_Orig.Contains("sp_pdate")) dateFields.Add(new KeyValuePair<int, string>(fieldNames_Orig.GetArrayIndex("sp_pdate"), "sp_pdate"));

                // Built without checking any rule: the rules are checked per row inside the switch
                // below, and sp_repwide and sp_rephite are listed here only to reach their minimum
                // and maximum range checks.
                List<KeyValuePair<int, string>> notNullableFields = new List<KeyValuePair<int, string>>();
                if (fieldNames_Orig.Contains("id")) notNullableFields.Add(new KeyValuePair<int, string>(fieldNames_Orig.GetArrayIndex("id"), "id"));
                if (fieldNames_Orig.Contains("datecreated")) notNullableFields.Add(new KeyValuePair<int, string>(fieldNames_Orig.GetArrayIndex("datecreated"), "datecreated"));
                if (fieldNames_Orig.Contains("datemodified")) notNullableFields.Add(new KeyValuePair<int, string>(fieldNames_Orig.GetArrayIndex("datemodified"), "datemodified"));
                if (fieldNames_Orig.Contains("state")) notNullableFields.Add(new KeyValuePair<int, string>(fieldNames_Orig.GetArrayIndex("state"), "state"));
                if (fieldNames_Orig.Contains("sp_repwide")) notNullableFields.Add(new KeyValuePair<int, string>(fieldNames_Orig.GetArrayIndex("sp_repwide"), "sp_repwide"));
                if (fieldNames_Orig.Contains("sp_rephite")) notNullableFields.Add(new KeyValuePair<int, string>(fieldNames_Orig.GetArrayIndex("sp_rephite"), "sp_rephite"));

                // The row pass and its timing entries are skipped entirely when no check applies
                // to this table.
                if (nonNegativeFields.Count > 0 || dateFields.Count > 0 || notNullableFields.Count > 0)
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.zpool,Summary,Invalid values");

                    // A null reader skips the row pass, but the end time is still logged below.
                    SqlDataReader cursor_distinctRows = Database.GetDataReader("SELECT * FROM [zpool]", "zpool", "");
                    if (cursor_distinctRows != null)
                    {
                        // Counts value reads in the first loop across all rows, not rows; with
                        // three fields listed, the 100000th read happens on the first field of row
                        // 33,334 and triggers the first progress message.
                        int batchLength = 0;
                        // Starts true and, once any check below sets it false, stays false for the
                        // rest of the table; the date checks pass true directly instead of this
                        // flag.
                        bool okayToAddColumnValue = true;

                        int batchNumber = 0;
                        string cursor_distinctRows_value = string.Empty;

                        // Cancellation is checked before each row, so a cancelled run stops
                        // between rows and falls through to closing the reader.
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && cursor_distinctRows.Read())
                        {
                            // Reset for each row; it only ever holds fields from the first loop,
                            // so only id, sp_repwide and sp_rephite can be skipped by the later
                            // checks.
                            List<string> brokenFields = new List<string>();

                            foreach (string fieldName in nonNegativeFields)
                            {
                                try
                                {
                                    // Reading the value by name is what exposes a column the
                                    // provider cannot convert; such a failure lands in one of the
                                    // catch blocks below.
                                    cursor_distinctRows_value = cursor_distinctRows[fieldName].ToString();
                                }
                                catch (InvalidOperationException io)
                                {
                                    // The message prefix picks a clearer wording for a decimal too
                                    // large to convert; any other InvalidOperationException
                                    // reports the provider's own message.
                                    if (io.Message.StartsWith("The provider could not determine the Decimal value"))
                                    {
                                        HealthCheckerFeedback.LogTableError("zpool", cursor_distinctRows, "Cannot read value from 'zpool." + fieldName + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", okayToAddColumnValue);
                                    }
                                    else
                                    {
                                        HealthCheckerFeedback.LogTableError("zpool", cursor_distinctRows, "Cannot read value from 'zpool." + fieldName + "'. Reason: " + io.Message + ".", "id", "Id", okayToAddColumnValue);
                                    }
                                    // This branch records the field as broken, as does the
                                    // general catch below, so the not-nullable checks skip
                                    // the field.
                                    brokenFields.Add(fieldName);
                                    okayToAddColumnValue = false;
                                }
                                catch (Exception ex)
                                {
                                    HealthCheckerFeedback.LogTableError("zpool", cursor_distinctRows, "Cannot read value from 'zpool." + fieldName + "'. Reason: " + ex.Message + ".", "id", "Id", okayToAddColumnValue);
                                    brokenFields.Add(fieldName);
                                    okayToAddColumnValue = false;
                                }

                                // Counted whether the read succeeded or failed.
                                batchLength++;

                                if (batchLength == 100000)
                                {
                                    batchNumber++;
                                    HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", batchNumber));
                                    batchLength = 0;
                                }
                            }

                            foreach (KeyValuePair<int, string> column in dateFields)
                            {
                                // Null dates are ignored, and only years below 1899 are looked at:
                                // for example a 1800 date gives a warning and a 1700 date gives an
                                // error.
                                if (!cursor_distinctRows.IsDBNull(column.Key) && cursor_distinctRows.GetDateTime(column.Key).Year < 1899)
                                {
                                    DateTime dateValue = cursor_distinctRows.GetDateTime(column.Key);
                                    if (dateValue.Year < 1753)
                                    {
                                        HealthCheckerFeedback.LogTableError("zpool", cursor_distinctRows, "Invalid date '" + dateValue.ToString("dd/MM/yyyy") + "' in field '" + column.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    }
                                    else
                                    {
                                        HealthCheckerFeedback.LogTableWarning("zpool", cursor_distinctRows, "Suspect date '" + dateValue.ToString("dd/MM/yyyy") + "' in field '" + column.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                    }
                                }
                            }

                            // DBNull converts to an empty string, so a null state is treated as
                            // not deleted; rows with state "2" get warnings instead of errors in
                            // the checks below.
                            bool deletedRecord = fieldNames_Orig.Contains("state") && cursor_distinctRows["state"].ToString() == "2";
                            foreach (KeyValuePair<int, string> column in notNullableFields)
                            {
                                // A field that could not be read in this row has already been
                                // logged, so its checks are skipped to avoid a second read
                                // failure.
                                if (brokenFields.Contains(column.Value))
                                {
                                    continue;
                                }

                                // Each case tests its own rule, so disabling a rule turns off only
                                // its case while the other fields are still checked.
                                switch (column.Value)
                                {
                                    case "id":
                                        if (DoCheckRule(HealthCheckerRuleTypes.NotNullableField))
                                        {
                                            // A null id is always flagged, but a zero id is
                                            // flagged only outside a pre-migration check.
                                            if (cursor_distinctRows.IsDBNull(column.Key) || (cursor_distinctRows.GetInt32Safe(column.Key) == 0 && !IsPreMigrationHealthCheck))
                                            {
                                                // Deleted rows are logged as warnings and live rows
                                                // as errors; either way the shared flag is then
                                                // cleared.
                                                if (deletedRecord)
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("zpool", cursor_distinctRows, "Field 'zpool.id' value is empty but should have a value", "id", "Id", okayToAddColumnValue);
                                                }
                                                else
                                                {
                                                    HealthCheckerFeedback.LogTableError("zpool", cursor_distinctRows, "Field 'zpool.id' value is empty but should have a value", "id", "Id", okayToAddColumnValue);
                                                }
                                                okayToAddColumnValue = false;
                                            }
                                        }
                                        break;

                                    case "datecreated":
                                        if (DoCheckRule(HealthCheckerRuleTypes.NotNullableField))
                                        {
                                            // A value equal to VariantBlankDate counts as empty
                                            // just like a null.
                                            if (cursor_distinctRows.IsDBNull(column.Key) || cursor_distinctRows.GetDateTime(column.Key) == VariantBlankDate)
                                            {
                                                if (deletedRecord)
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("zpool", cursor_distinctRows, "Field 'zpool.datecreated' value is empty but should have a value", "id", "Id", okayToAddColumnValue);
                                                }
                                                else
                                                {
                                                    HealthCheckerFeedback.LogTableError("zpool", cursor_distinctRows, "Field 'zpool.datecreated' value is empty but should have a value", "id", "Id", okayToAddColumnValue);
                                                }
                                                okayToAddColumnValue = false;
                                            }
                                        }
                                        break;

                                    case "datemodified":
                                        if (DoCheckRule(HealthCheckerRuleTypes.NotNullableField))
                                        {
                                            // Same rule as datecreated: null or VariantBlankDate
                                            // is treated as empty.
                                            if (cursor_distinctRows.IsDBNull(column.Key) || cursor_distinctRows.GetDateTime(column.Key) == VariantBlankDate)
                                            {
                                                if (deletedRecord)
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("zpool", cursor_distinctRows, "Field 'zpool.datemodified' value is empty but should have a value", "id", "Id", okayToAddColumnValue);
                                                }
                                                else
                                                {
                                                    HealthCheckerFeedback.LogTableError("zpool", cursor_distinctRows, "Field 'zpool.datemodified' value is empty but should have a value", "id", "Id", okayToAddColumnValue);
                                                }
                                                okayToAddColumnValue = false;
                                            }
                                        }
                                        break;

                                    case "state":
                                        if (DoCheckRule(HealthCheckerRuleTypes.NotNullableField))
                                        {
                                            // A null or zero state is flagged; because a null
                                            // state also means the row is not deleted, a null
                                            // state is always logged as an error.
                                            if (cursor_distinctRows.IsDBNull(column.Key) || cursor_distinctRows.GetInt16Safe(column.Key) == 0)
                                            {
                                                if (deletedRecord)
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("zpool", cursor_distinctRows, "Field 'zpool.state' value is empty but should have a value", "id", "Id", okayToAddColumnValue);
                                                }
                                                else
                                                {
                                                    HealthCheckerFeedback.LogTableError("zpool", cursor_distinctRows, "Field 'zpool.state' value is empty but should have a value", "id", "Id", okayToAddColumnValue);
                                                }
                                                okayToAddColumnValue = false;
                                            }
                                        }
                                        break;

                                    case "sp_repwide":
                                        // This field is checked against a range rather than for
                                        // being empty, and a zero value is exempt from both
                                        // bounds.
                                        if (DoCheckRule(HealthCheckerRuleTypes.BelowMinimumValue))
                                        {
                                            if (!cursor_distinctRows.IsDBNull(column.Key))
                                            {
                                                decimal columnValue = cursor_distinctRows.GetDecimalSafe(column.Key);
                                                decimal sp_minValue = -99;
                                                // The comparison goes through the reader ordinal,
                                                // while columnValue is used for the zero test and
                                                // the message; with the bound of -99, a value of
                                                // -150 is logged as below the minimum.
                                                if (columnValue != 0 && cursor_distinctRows.FieldValueIsLess(column.Key, sp_minValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("zpool", cursor_distinctRows, string.Format("Field 'zpool.sp_repwide' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field", columnValue, sp_minValue), "id", "Id", okayToAddColumnValue);
                                                    okayToAddColumnValue = false;
                                                }
                                            }
                                        }
                                        // Runs on its own after the minimum check, so each bound
                                        // is governed by its own rule.
                                        if (DoCheckRule(HealthCheckerRuleTypes.AboveMaximumValue))
                                        {
                                            if (!cursor_distinctRows.IsDBNull(column.Key))
                                            {
                                                decimal columnValue = cursor_distinctRows.GetDecimalSafe(column.Key);
                                                decimal sp_maxValue = 999;
                                                // With the bound of 999, a value of 1200 is logged,
                                                // while 999 itself passes.
                                                if (columnValue != 0 && cursor_distinctRows.FieldValueIsGreater(column.Key, sp_maxValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("zpool", cursor_distinctRows, string.Format("Field 'zpool.sp_repwide' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field", columnValue, sp_maxValue), "id", "Id", okayToAddColumnValue);
                                                    okayToAddColumnValue = false;
                                                }
                                            }
                                        }
                                        break;

                                    case "sp_rephite":
                                        // Same checks as sp_repwide but with wider bounds, -999 to
                                        // 9999.
                                        if (DoCheckRule(HealthCheckerRuleTypes.BelowMinimumValue))
                                        {
                                            if (!cursor_distinctRows.IsDBNull(column.Key))
                                            {
                                                decimal columnValue = cursor_distinctRows.GetDecimalSafe(column.Key);
                                                decimal sp_minValue = -999;
                                                // For example -1500 is logged as below the minimum,
                                                // while 0 is skipped however the bounds are set.
                                                if (columnValue != 0 && cursor_distinctRows.FieldValueIsLess(column.Key, sp_minValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("zpool", cursor_distinctRows, string.Format("Field 'zpool.sp_rephite' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field", columnValue, sp_minValue), "id", "Id", okayToAddColumnValue);
                                                    okayToAddColumnValue = false;
                                                }
                                            }
                                        }
                                        if (DoCheckRule(HealthCheckerRuleTypes.AboveMaximumValue))
                                        {
                                            if (!cursor_distinctRows.IsDBNull(column.Key))
                                            {
                                                decimal columnValue = cursor_distinctRows.GetDecimalSafe(column.Key);
                                                decimal sp_maxValue = 9999;
                                                // For example 10000 is logged as greater than the
                                                // maximum.
                                                if (columnValue != 0 && cursor_distinctRows.FieldValueIsGreater(column.Key, sp_maxValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("zpool", cursor_distinctRows, string.Format("Field 'zpool.sp_rephite' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field", columnValue, sp_maxValue), "id", "Id", okayToAddColumnValue);
                                                    okayToAddColumnValue = false;
                                                }
                                            }
                                        }
                                        break;

                                    default:
                                        break;
                                }
                            }
                        }

                        // Closed after the loop ends, either because the rows ran out or because
                        // the run was cancelled.
                        cursor_distinctRows.Close();
                        cursor_distinctRows = null;
                    }

                    // Logged even when the reader was null, so the start and end times always come
                    // in pairs.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.zpool,Summary,Invalid values");
                }


                // The start and end times are logged whenever the rule is enabled, even if
                // cancellation or a pre-migration check skips the query inside.
                if (DoCheckRule(HealthCheckerRuleTypes.DuplicateRecords))
                {
                    HealthCheckerFeedback.LogStartTime("DHC.Table.zpool,Summary,Duplicates");

                    // The duplicate search is skipped during a pre-migration check, which matches
                    // the id case above allowing zero ids at that stage.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck)
                    {
                        if (fieldNames_Orig.Contains("id"))
                        {
                            HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                            // Returns one row for each id value that appears more than once: three
                            // rows with id 5 produce a single row and a single error.
                            SqlDataReader cursor_duplicates_Id = Database.GetDataReader("SELECT [id], count(*) FROM [zpool] GROUP BY [id] HAVING count(*) > 1", "zpool", "");
                            if (cursor_duplicates_Id != null)
                            {
                                int batchLength = 0;
                                while (cursor_duplicates_Id.Read())
                                {
                                    // The last argument is true for the first duplicate and again
                                    // for the first duplicate after each 100000, and false
                                    // otherwise.
                                    HealthCheckerFeedback.LogTableError("zpool", cursor_duplicates_Id, "Duplicate values '" + cursor_duplicates_Id.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", batchLength == 0);

                                    batchLength++;
                                    if (batchLength == 100000)
                                    {
                                        batchLength = 0;
                                    }
                                }
                                // This loop does not check for cancellation, so once started it
                                // reads every duplicate group before the reader is closed.
                                cursor_duplicates_Id.Close();
                                cursor_duplicates_Id = null;
                            }
                        }
                    }
                    HealthCheckerFeedback.LogEndTime("DHC.Table.zpool,Summary,Duplicates");
                }
            }

            // Closes the phase opened at the top of the method; it runs on every path, including
            // when the table is missing.
            HealthCheckerFeedback.LogPhaseEnd();
        }
    }
}
