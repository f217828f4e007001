/*
 * Checks the crhead table of a SQL Server company database and reports each problem found through
 * HealthCheckerFeedback, inside a phase that is opened at the start and closed at the end. When
 * the table exists, its column list decides which checks can apply. A single row-by-row pass over
 * SELECT * looks for unreadable values, very old dates, and empty or out-of-range fields.
 * Set-based queries then look for repeated rh_ref and id values, and for rh_account and rh_dcref
 * values with no parent row in pname or ccarr. Every check is gated by DoCheckRule. The
 * cancellation flag on the feedback result is tested before each duplicate and orphan query and
 * before each row of the main pass.
 */
using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.SqlClient;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    partial class SqlServerCompanyDatabaseHealthChecker
    {
        /// <summary>
        /// All findings go to HealthCheckerFeedback and nothing is returned. If crhead does not
        /// exist, only the phase start and phase end are logged and no check runs.
        /// </summary>
        private void ValidateTable_crhead()
        {
            // Validate the table structure itself - Expect the standard fields to exist
            HealthCheckerFeedback.LogPhaseStart("Table crhead", "crhead", "R.T.V. Header");
            if (Database.DoesTableExist("crhead"))
            {
                // Every later check first tests membership in this array, so a column missing from
                // the table silently drops the checks that need it. Positions in this array are
                // also used as ordinals on the SELECT * reader further down.
                string[] columns = Database.GetAllFieldNames("crhead", "");

                // Mandatory fields
                List<string> mandatoryFields = new List<string>();
                // id, rh_delchg and rh_vat are read once per row by name, to catch values the
                // provider cannot convert. All three share the MandatoryFieldExists rule, so the
                // list is either empty or holds whichever of the three exist.
                if (DoCheckRule(HealthCheckerRuleTypes.MandatoryFieldExists) && columns.Contains("id")) mandatoryFields.Add("id");
                if (DoCheckRule(HealthCheckerRuleTypes.MandatoryFieldExists) && columns.Contains("rh_delchg")) mandatoryFields.Add("rh_delchg");
                if (DoCheckRule(HealthCheckerRuleTypes.MandatoryFieldExists) && columns.Contains("rh_vat")) mandatoryFields.Add("rh_vat");

                // Date fields
                List<KeyValuePair<int, string>> dateFieldKeyValues = new List<KeyValuePair<int, string>>();
                // Each pair holds the column's position in columns and its name. The position is
                // later passed to IsDBNull and GetDateTime on the SELECT * reader, so this relies
                // on that query returning columns in the same order as GetAllFieldNames.
                if (DoCheckRule(HealthCheckerRuleTypes.DateFieldValue) && columns.Contains("datecreated")) dateFieldKeyValues.Add(new KeyValuePair<int, string>(columns.GetArrayIndex("datecreated"), "datecreated"));
                if (DoCheckRule(HealthCheckerRuleTypes.DateFieldValue) && columns.Contains("datemodified")) dateFieldKeyValues.Add(new KeyValuePair<int, string>(columns.GetArrayIndex("datemodified"), "datemodified"));
                if (DoCheckRule(HealthCheckerRuleTypes.DateFieldValue) && columns.Contains("rh_date")) dateFieldKeyValues.Add(new KeyValuePair<int, string>(columns.GetArrayIndex("rh_date"), "rh_date"));
                if (DoCheckRule(HealthCheckerRuleTypes.DateFieldValue) && columns.Contains("sq_crdate")) dateFieldKeyValues.Add(new KeyValuePair<int, string>(columns.GetArrayIndex("sq_crdate"), "sq_crdate"));
                if (DoCheckRule(HealthCheckerRuleTypes.DateFieldValue) && columns.Contains("sq_amdate")) dateFieldKeyValues.Add(new KeyValuePair<int, string>(columns.GetArrayIndex("sq_amdate"), "sq_amdate"));

                // These fields should never be empty/null
                List<KeyValuePair<int, string>> importantFieldKeyValues = new List<KeyValuePair<int, string>>();
                // Unlike the two lists above, this one is filled without a rule test. The rule for
                // each field is tested per row inside the switch below, so a disabled rule still
                // costs a loop step but logs nothing.
                if (columns.Contains("id")) importantFieldKeyValues.Add(new KeyValuePair<int, string>(columns.GetArrayIndex("id"), "id"));
                if (columns.Contains("datecreated")) importantFieldKeyValues.Add(new KeyValuePair<int, string>(columns.GetArrayIndex("datecreated"), "datecreated"));
                if (columns.Contains("datemodified")) importantFieldKeyValues.Add(new KeyValuePair<int, string>(columns.GetArrayIndex("datemodified"), "datemodified"));
                if (columns.Contains("state")) importantFieldKeyValues.Add(new KeyValuePair<int, string>(columns.GetArrayIndex("state"), "state"));
                if (columns.Contains("rh_ref")) importantFieldKeyValues.Add(new KeyValuePair<int, string>(columns.GetArrayIndex("rh_ref"), "rh_ref"));
                if (columns.Contains("rh_date")) importantFieldKeyValues.Add(new KeyValuePair<int, string>(columns.GetArrayIndex("rh_date"), "rh_date"));
                if (columns.Contains("rh_delchg")) importantFieldKeyValues.Add(new KeyValuePair<int, string>(columns.GetArrayIndex("rh_delchg"), "rh_delchg"));
                if (columns.Contains("rh_vat")) importantFieldKeyValues.Add(new KeyValuePair<int, string>(columns.GetArrayIndex("rh_vat"), "rh_vat"));
                if (columns.Contains("rh_user")) importantFieldKeyValues.Add(new KeyValuePair<int, string>(columns.GetArrayIndex("rh_user"), "rh_user"));
                if (columns.Contains("rh_dref")) importantFieldKeyValues.Add(new KeyValuePair<int, string>(columns.GetArrayIndex("rh_dref"), "rh_dref"));

                // Check mandatory fields and date fields not empty
                if ((mandatoryFields.Count > 0) || (dateFieldKeyValues.Count > 0) || (importantFieldKeyValues.Count > 0))
                {
                    // The full table scan runs only when at least one of the three lists has an
                    // entry. With all three empty, no SELECT * is issued and no invalid-values
                    // timing is logged.
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.crhead,Summary,Invalid values");
                    // GetDataReader can return null. In that case the scan is skipped, but the
                    // matching LogEndTime below still runs.
                    SqlDataReader reader = Database.GetDataReader("SELECT * FROM [crhead]", "crhead", "");
                    if (reader != null)
                    {
                        // numberOfRecords is only a progress counter for batch messages. It is
                        // advanced inside the mandatory-field loop, so it moves once per mandatory
                        // field read, not once per row.
                        int numberOfRecords = 0;
                        // Feature 10108 - always log per field, to properly capture unicode values
                        bool canLogPerRecord = true;
                        // canLogPerRecord is passed as the last argument of most per-row log
                        // calls. It starts true and is set false the first time one of those calls
                        // reports an issue, then is never reset for the rest of the scan. The date
                        // checks pass true regardless of it.
                        int numberOfBatches = 0;
                        // Feature 10018
                        string errorFieldValue = string.Empty;

                        // Cancellation is tested before every Read, so a cancelled run stops
                        // between rows and still reaches Close and LogEndTime.
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && reader.Read())
                        {
                            // Feature 10108 - always log per field, but remove any fields in error from subsequent checks in this DHC process
                            List<string> erroredFields = new List<string>();
                            // erroredFields is rebuilt for each row. It collects mandatory fields
                            // whose read threw InvalidOperationException, so the switch below does
                            // not call GetInt32Safe or GetDecimalSafe on a value already known to
                            // be unreadable in this row.
                            foreach (string mandatoryField in mandatoryFields)
                            {
                                try
                                {
                                    // Converting to a string forces the provider to materialise
                                    // the value. The string itself is not used for any check; only
                                    // whether the read throws matters.
                                    errorFieldValue = reader[mandatoryField].ToString();
                                }
                                catch (InvalidOperationException ioex)
                                {
                                    // A message starting with this text is replaced by a fixed
                                    // explanation that the stored value is too large for the
                                    // field. Any other InvalidOperationException text is included
                                    // in the message as it is.
                                    if (ioex.Message.StartsWith("The provider could not determine the Decimal value"))
                                    {
                                        HealthCheckerFeedback.LogTableError("crhead", reader, "Cannot read value from 'crhead." + mandatoryField + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "rh_ref", "RTV Reference", canLogPerRecord);
                                    }
                                    else
                                    {
                                        HealthCheckerFeedback.LogTableError("crhead", reader, "Cannot read value from 'crhead." + mandatoryField + "'. Reason: " + ioex.Message + ".", "rh_ref", "RTV Reference", canLogPerRecord);
                                    }

                                    // Only this catch adds to erroredFields. A field that fails
                                    // with any other exception type is still checked by the switch
                                    // for this row.
                                    erroredFields.Add(mandatoryField);
                                    canLogPerRecord = false;
                                }
                                catch (Exception ex)
                                {
                                    HealthCheckerFeedback.LogTableError("crhead", reader, "Cannot read value from 'crhead." + mandatoryField + "'. Reason: " + ex.Message + ".", "rh_ref", "RTV Reference", canLogPerRecord);
                                    canLogPerRecord = false;
                                }

                                // Feature 10108
                                numberOfRecords++;
                                // With all three mandatory fields present, the counter reaches
                                // 100000 on the first read of row 33334 (33333 × 3 = 99999), logs
                                // batch 1 and restarts at zero. With no mandatory fields the
                                // counter never moves and no batch message appears.
                                if (numberOfRecords == 100000)
                                {
                                    numberOfBatches++;
                                    HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", numberOfBatches));
                                    numberOfRecords = 0;
                                }
                            }

                            // Previously all date fields checked for empty/null, but a dodgy data check is also now used
                            foreach (KeyValuePair<int, string> dateFieldKeyValue in dateFieldKeyValues)
                            {
                                // Feature 10108
                                if ((!reader.IsDBNull(dateFieldKeyValue.Key)) && (reader.GetDateTime(dateFieldKeyValue.Key).Year < 1899))
                                {
                                    // Feature 10018
                                    DateTime errorDate = reader.GetDateTime(dateFieldKeyValue.Key);
                                    // Only dates before 1899 reach this point. Years before 1753,
                                    // the lower bound of SQL Server's datetime type, are errors,
                                    // and years 1753 to 1898 are warnings. For example, 1700 gives
                                    // an error, 1850 a warning and 1899 nothing. Null dates are
                                    // skipped here and left to the empty-value checks.
                                    if (errorDate.Year < 1753)
                                    {
                                        // Date findings identify the record by id rather than
                                        // rh_ref, and always pass true as the last argument,
                                        // independent of canLogPerRecord.
                                        HealthCheckerFeedback.LogTableError("crhead", reader, "Invalid date '" + errorDate.ToString("dd/MM/yyyy") + "' in field '" + dateFieldKeyValue.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    }
                                    else
                                    {
                                        HealthCheckerFeedback.LogTableWarning("crhead", reader, "Suspect date '" + errorDate.ToString("dd/MM/yyyy") + "' in field '" + dateFieldKeyValue.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                    }
                                }
                            }

                            // Mandatory fields and important fields not empty
                            // Mismatch issue where TSQL migration creates versions/docs with no state, so add new 'HealthCheckerRuleTypes.AlertIfFieldIsEmpty' for these - 'crhead.state'
                            bool isPendingCashReceipt = columns.Contains("state") ? reader["state"].ToString() == "2" : false;
                            // isPendingCashReceipt is true only when a state column exists and the
                            // row's state converts to the string "2". A null state converts to an
                            // empty string, so it is false. For rows where it is true, the
                            // empty-value cases below log warnings instead of errors. The
                            // rh_delchg and rh_vat range checks log warnings either way.
                            foreach (KeyValuePair<int, string> importantFieldKeyValue in importantFieldKeyValues)
                            {
                                // Skips a field already reported as unreadable earlier in this
                                // row. The Key of each pair is the ordinal used for IsDBNull and
                                // the typed getters.
                                if (!erroredFields.Contains(importantFieldKeyValue.Value))
                                {
                                    switch (importantFieldKeyValue.Value.ToLower())
                                    {
                                        case "id":
                                            if (DoCheckRule(HealthCheckerRuleTypes.AlertIfFieldIsEmpty))
                                            {
                                                // A null id is always flagged. A zero id is flagged
                                                // only outside a pre-migration check, so
                                                // pre-migration data may carry id 0 without a
                                                // finding.
                                                if ((reader.IsDBNull(importantFieldKeyValue.Key)) || ((reader.GetInt32Safe(importantFieldKeyValue.Key) == 0) && !IsPreMigrationHealthCheck))
                                                {
                                                    if (isPendingCashReceipt)
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("crhead", reader, "Field 'crhead.id' value is empty but should have a value", "rh_ref", "RTV Reference", canLogPerRecord);
                                                    }
                                                    else
                                                    {
                                                        HealthCheckerFeedback.LogTableError("crhead", reader, "Field 'crhead.id' value is empty but should have a value", "rh_ref", "RTV Reference", canLogPerRecord);
                                                    }
                                                    canLogPerRecord = false;
                                                }
                                            }
                                            break;
                                        case "datecreated":
                                            if (DoCheckRule(HealthCheckerRuleTypes.AlertIfFieldIsEmpty))
                                            {
                                                // Empty here means null or equal to
                                                // VariantBlankDate. A non-empty but very old value
                                                // was already handled by the date checks above.
                                                if (reader.IsDBNull(importantFieldKeyValue.Key) || (reader.GetDateTime(importantFieldKeyValue.Key) == VariantBlankDate))
                                                {
                                                    if (isPendingCashReceipt)
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("crhead", reader, "Field 'crhead.datecreated' value is empty but should have a value", "rh_ref", "RTV Reference", canLogPerRecord);
                                                    }
                                                    else
                                                    {
                                                        HealthCheckerFeedback.LogTableError("crhead", reader, "Field 'crhead.datecreated' value is empty but should have a value", "rh_ref", "RTV Reference", canLogPerRecord);
                                                    }
                                                    canLogPerRecord = false;
                                                }
                                            }
                                            break;
                                        case "datemodified":
                                            if (DoCheckRule(HealthCheckerRuleTypes.AlertIfFieldIsEmpty))
                                            {
                                                if (reader.IsDBNull(importantFieldKeyValue.Key) || (reader.GetDateTime(importantFieldKeyValue.Key) == VariantBlankDate))
                                                {
                                                    if (isPendingCashReceipt)
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("crhead", reader, "Field 'crhead.datemodified' value is empty but should have a value", "rh_ref", "RTV Reference", canLogPerRecord);
                                                    }
                                                    else
                                                    {
                                                        HealthCheckerFeedback.LogTableError("crhead", reader, "Field 'crhead.datemodified' value is empty but should have a value", "rh_ref", "RTV Reference", canLogPerRecord);
                                                    }
                                                    canLogPerRecord = false;
                                                }
                                            }
                                            break;
                                        case "state":
                                            if (DoCheckRule(HealthCheckerRuleTypes.AlertIfFieldIsEmpty))
                                            {
                                                // Both null and 0 count as empty. Neither converts
                                                // to "2", so isPendingCashReceipt is false for such
                                                // a row and an empty state is always logged as an
                                                // error.
                                                if ((reader.IsDBNull(importantFieldKeyValue.Key)) || (reader.GetInt16Safe(importantFieldKeyValue.Key) == 0))
                                                {
                                                    if (isPendingCashReceipt)
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("crhead", reader, "Field 'crhead.state' value is empty but should have a value", "rh_ref", "RTV Reference", canLogPerRecord);
                                                    }
                                                    else
                                                    {
                                                        HealthCheckerFeedback.LogTableError("crhead", reader, "Field 'crhead.state' value is empty but should have a value", "rh_ref", "RTV Reference", canLogPerRecord);
                                                    }
                                                    canLogPerRecord = false;
                                                }
                                            }
                                            break;
                                        case "rh_ref":
                                            if (DoCheckRule(HealthCheckerRuleTypes.AlertIfFieldIsEmpty))
                                            {
                                                // A string counts as empty when it is null or when
                                                // GetStringSafe returns an empty string.
                                                if (reader.IsDBNull(importantFieldKeyValue.Key) || (reader.GetStringSafe(importantFieldKeyValue.Key) == ""))
                                                {
                                                    if (isPendingCashReceipt)
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("crhead", reader, "Field 'crhead.rh_ref' value is empty but should have a value", "rh_ref", "RTV Reference", canLogPerRecord);
                                                    }
                                                    else
                                                    {
                                                        HealthCheckerFeedback.LogTableError("crhead", reader, "Field 'crhead.rh_ref' value is empty but should have a value", "rh_ref", "RTV Reference", canLogPerRecord);
                                                    }
                                                    canLogPerRecord = false;
                                                }
                                            }
                                            break;
                                        case "rh_date":
                                            if (DoCheckRule(HealthCheckerRuleTypes.AlertIfFieldIsEmpty))
                                            {
                                                if (reader.IsDBNull(importantFieldKeyValue.Key) || (reader.GetDateTime(importantFieldKeyValue.Key) == VariantBlankDate))
                                                {
                                                    if (isPendingCashReceipt)
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("crhead", reader, "Field 'crhead.rh_date' value is empty but should have a value", "rh_ref", "RTV Reference", canLogPerRecord);
                                                    }
                                                    else
                                                    {
                                                        HealthCheckerFeedback.LogTableError("crhead", reader, "Field 'crhead.rh_date' value is empty but should have a value", "rh_ref", "RTV Reference", canLogPerRecord);
                                                    }
                                                    canLogPerRecord = false;
                                                }
                                            }
                                            break;
                                        case "rh_delchg":
                                            // Non-null, non-zero values below -99999999 raise a
                                            // warning, and zero is excluded before the comparison.
                                            // The minimum has eight nines and the maximum below
                                            // has nine, so values from -99,999,999 to 999,999,999
                                            // pass silently.
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldValueNotLessThanExpected))
                                            {
                                                if (!reader.IsDBNull(importantFieldKeyValue.Key))
                                                {
                                                    decimal fieldValue = reader.GetDecimalSafe(importantFieldKeyValue.Key);
                                                    decimal minimumValue = new decimal(-99999999);
                                                    // The bound test goes through FieldValueIsLess on
                                                    // the reader column. fieldValue itself is used only
                                                    // in the message text.
                                                    if ((fieldValue != decimal.Zero) && (reader.FieldValueIsLess(importantFieldKeyValue.Key, minimumValue)))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("crhead", reader, string.Format("Field 'crhead.rh_delchg' value '{0}' is less than the expected minimum value '-99999999' for this field", fieldValue), "rh_ref", "RTV Reference", canLogPerRecord);
                                                        canLogPerRecord = false;
                                                    }
                                                }
                                            }
                                            // The lower and upper bounds are separate rules, so
                                            // either can run alone. A value of 1,000,000,000 trips
                                            // only this upper check.
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldValueNotGreaterThanExpected))
                                            {
                                                if (!reader.IsDBNull(importantFieldKeyValue.Key))
                                                {
                                                    decimal fieldValue = reader.GetDecimalSafe(importantFieldKeyValue.Key);
                                                    decimal maxValue = new decimal(999999999);
                                                    if ((fieldValue != decimal.Zero) && (reader.FieldValueIsGreater(importantFieldKeyValue.Key, maxValue)))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("crhead", reader, string.Format("Field 'crhead.rh_delchg' value '{0}' is greater than the expected maximum value '999999999' for this field", fieldValue), "rh_ref", "RTV Reference", canLogPerRecord);
                                                        canLogPerRecord = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // Same bounds, zero exclusion and warning-only logging as
                                        // rh_delchg, applied to rh_vat.
                                        case "rh_vat":
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldValueNotLessThanExpected))
                                            {
                                                if (!reader.IsDBNull(importantFieldKeyValue.Key))
                                                {
                                                    decimal fieldValue = reader.GetDecimalSafe(importantFieldKeyValue.Key);
                                                    decimal minimumValue = new decimal(-99999999);
                                                    if ((fieldValue != decimal.Zero) && (reader.FieldValueIsLess(importantFieldKeyValue.Key, minimumValue)))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("crhead", reader, string.Format("Field 'crhead.rh_vat' value '{0}' is less than the expected minimum value '-99999999' for this field", fieldValue), "rh_ref", "RTV Reference", canLogPerRecord);
                                                        canLogPerRecord = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldValueNotGreaterThanExpected))
                                            {
                                                if (!reader.IsDBNull(importantFieldKeyValue.Key))
                                                {
                                                    decimal fieldValue = reader.GetDecimalSafe(importantFieldKeyValue.Key);
                                                    decimal maxValue = new decimal(999999999);
                                                    if ((fieldValue != decimal.Zero) && (reader.FieldValueIsGreater(importantFieldKeyValue.Key, maxValue)))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("crhead", reader, string.Format("Field 'crhead.rh_vat' value '{0}' is greater than the expected maximum value '999999999' for this field", fieldValue), "rh_ref", "RTV Reference", canLogPerRecord);
                                                        canLogPerRecord = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // rh_user and rh_dref use the same null-or-empty-string
                                        // test and the same warning-or-error choice as rh_ref.
                                        case "rh_user":
                                            if (DoCheckRule(HealthCheckerRuleTypes.AlertIfFieldIsEmpty))
                                            {
                                                if (reader.IsDBNull(importantFieldKeyValue.Key) || (reader.GetStringSafe(importantFieldKeyValue.Key) == ""))
                                                {
                                                    if (isPendingCashReceipt)
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("crhead", reader, "Field 'crhead.rh_user' value is empty but should have a value", "rh_ref", "RTV Reference", canLogPerRecord);
                                                    }
                                                    else
                                                    {
                                                        HealthCheckerFeedback.LogTableError("crhead", reader, "Field 'crhead.rh_user' value is empty but should have a value", "rh_ref", "RTV Reference", canLogPerRecord);
                                                    }
                                                    canLogPerRecord = false;
                                                }
                                            }
                                            break;
                                        case "rh_dref":
                                            if (DoCheckRule(HealthCheckerRuleTypes.AlertIfFieldIsEmpty))
                                            {
                                                if (reader.IsDBNull(importantFieldKeyValue.Key) || (reader.GetStringSafe(importantFieldKeyValue.Key) == ""))
                                                {
                                                    if (isPendingCashReceipt)
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("crhead", reader, "Field 'crhead.rh_dref' value is empty but should have a value", "rh_ref", "RTV Reference", canLogPerRecord);
                                                    }
                                                    else
                                                    {
                                                        HealthCheckerFeedback.LogTableError("crhead", reader, "Field 'crhead.rh_dref' value is empty but should have a value", "rh_ref", "RTV Reference", canLogPerRecord);
                                                    }
                                                    canLogPerRecord = false;
                                                }
                                            }
                                            break;
                                    }
                                }
                            }
                        }
                        // The reader is closed once the loop ends, whether the rows ran out or the
                        // run was cancelled, and before the end time is logged.
                        reader.Close();
                        reader = null;
                    }
                    HealthCheckerFeedback.LogEndTime("DHC.Table.crhead,Summary,Invalid values");
                }

                // Check for duplicate records
                if (DoCheckRule(HealthCheckerRuleTypes.CheckForDuplicates))
                {
                    // Each duplicate query uses GROUP BY with HAVING count(*) > 1 and returns one
                    // row per repeated value. Three rows with rh_ref 'A' yield a single 'A' row,
                    // logged once. GROUP BY puts all NULLs in one group, so several null keys are
                    // also reported as one duplicate value.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.crhead,Summary,Duplicates");

                    // Txn No
                    if ((!HealthCheckerFeedback.Result.ProcessCancelled) && (columns.Contains("rh_ref")))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                        SqlDataReader duplicateReader = Database.GetDataReader("SELECT [rh_ref], count(*) FROM [crhead] GROUP BY [rh_ref] HAVING count(*) > 1", "crhead", "");
                        if (duplicateReader != null)
                        {
                            int numberOfRecords = 0;

                            // Cancellation is tested only before the query runs, not between
                            // duplicate rows.
                            while (duplicateReader.Read())
                            {
                                // The last argument is true for the first duplicate and again each
                                // time the counter wraps, so on rows 1, 100001, 200001 and so on.
                                HealthCheckerFeedback.LogTableError("crhead", duplicateReader, "Duplicate values '" + duplicateReader.GetExpression("rh_ref") + "' found in 'rh_ref'. This should be unique.", "rh_ref", "RTV Reference", numberOfRecords == 0);

                                // Feature 10108
                                numberOfRecords++;
                                if (numberOfRecords == 100000) numberOfRecords = 0;
                            }
                            duplicateReader.Close();
                            duplicateReader = null;
                        }
                    }

                    // Id
                    if ((!HealthCheckerFeedback.Result.ProcessCancelled) && (!IsPreMigrationHealthCheck) && (columns.Contains("id")))
                    {
                        // The id duplicate check is skipped during a pre-migration check, in line
                        // with the id-0 allowance above. The rh_ref check runs in both modes.
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                        SqlDataReader duplicateReader = Database.GetDataReader("SELECT [id], count(*) FROM [crhead] GROUP BY [id] HAVING count(*) > 1", "crhead", "");
                        if (duplicateReader != null)
                        {
                            int numberOfRecords = 0;

                            while (duplicateReader.Read())
                            {
                                HealthCheckerFeedback.LogTableError("crhead", duplicateReader, "Duplicate values '" + duplicateReader.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", numberOfRecords == 0);

                                // Feature 10108
                                numberOfRecords++;
                                if (numberOfRecords == 100000) numberOfRecords = 0;
                            }
                            duplicateReader.Close();
                            duplicateReader = null;
                        }
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.crhead,Summary,Duplicates");
                }

                // Check for orphans
                if (DoCheckRule(HealthCheckerRuleTypes.CheckForOrphans))
                {
                    // Parent pname
                    if ((!HealthCheckerFeedback.Result.ProcessCancelled) && (columns.Contains("rh_account")))
                    {
                        // This section is timed even when pname lacks pn_account. In that case
                        // only the start and end times are logged and no query runs.
                        HealthCheckerFeedback.LogStartTime("DHC.Table.crhead,pname,Orphans");
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
                        string[] parentColumns = Database.GetAllFieldNames("pname", "crhead");
                        if (parentColumns.Contains("pn_account"))
                        {
                            // The LEFT OUTER JOIN keeps every child row and fills parent columns
                            // with NULL where no pname row matches, so parent.pn_account IS NULL
                            // selects the orphans. Blank rh_account values are excluded. A NULL
                            // rh_account is excluded too, because NULL <> '' does not evaluate to
                            // true.
                            SqlDataReader orphanReader = Database.GetDataReader("SELECT child.* FROM [crhead] child " +
                                      "LEFT OUTER JOIN [pname] parent " +
                                        "on child.[rh_account] = parent.[pn_account] " +
                                      "where parent.[pn_account] is null and (child.[rh_account] <> '') ", "crhead", "");
                            if (orphanReader != null)
                            {
                                int numberOfRecords = 0;

                                while (orphanReader.Read())
                                {
                                    // rh_account is read by name from the child columns and
                                    // formatted with ToKeyDisplayText. The record itself is
                                    // identified by rh_ref, and the flag repeats on rows 1, 100001
                                    // and so on, as in the duplicate checks.
                                    HealthCheckerFeedback.LogTableError("crhead", orphanReader, "Referential integrity issue. No matching record can be found in 'pname' for foreign key '" + orphanReader["rh_account"].ToKeyDisplayText() + "'", "rh_ref", "RTV Reference", numberOfRecords == 0);

                                    // Feature 10108
                                    numberOfRecords++;
                                    if (numberOfRecords == 100000) numberOfRecords = 0;
                                }
                                orphanReader.Close();
                                orphanReader = null;

                            }
                        }
                        HealthCheckerFeedback.LogEndTime("DHC.Table.crhead,pname,Orphans");
                    }

                    // Parent ccarr
                    if ((!HealthCheckerFeedback.Result.ProcessCancelled) && (columns.Contains("rh_dcref")))
                    {
                        // Same structure as the pname check, matching rh_dcref against
                        // ccarr.cc_ref. It runs only when crhead has rh_dcref and ccarr has
                        // cc_ref.
                        HealthCheckerFeedback.LogStartTime("DHC.Table.crhead,ccarr,Orphans");
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
                        string[] parentColumns = Database.GetAllFieldNames("ccarr", "crhead");
                        if (parentColumns.Contains("cc_ref"))
                        {
                            // As above, blank and null rh_dcref values are not reported, only
                            // non-blank keys with no cc_ref match.
                            SqlDataReader orphanReader = Database.GetDataReader("SELECT child.* FROM [crhead] child " +
                                      "LEFT OUTER JOIN [ccarr] parent " +
                                        "on child.[rh_dcref] = parent.[cc_ref] " +
                                      "where parent.[cc_ref] is null and (child.[rh_dcref] <> '') ", "crhead", "");
                            if (orphanReader != null)
                            {
                                int numberOfRecords = 0;

                                while (orphanReader.Read())
                                {
                                    HealthCheckerFeedback.LogTableError("crhead", orphanReader, "Referential integrity issue. No matching record can be found in 'ccarr' for foreign key '" + orphanReader["rh_dcref"].ToKeyDisplayText() + "'", "rh_ref", "RTV Reference", numberOfRecords == 0);

                                    // Feature 10108
                                    numberOfRecords++;
                                    if (numberOfRecords == 100000) numberOfRecords = 0;
                                }
                                orphanReader.Close();
                                orphanReader = null;

                            }
                        }
                        HealthCheckerFeedback.LogEndTime("DHC.Table.crhead,ccarr,Orphans");
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.crhead,Orphans");
                }
            }
            // Runs whether or not crhead existed, closing the phase opened by LogPhaseStart at the
            // top.
            HealthCheckerFeedback.LogPhaseEnd();
        }
    }
}
