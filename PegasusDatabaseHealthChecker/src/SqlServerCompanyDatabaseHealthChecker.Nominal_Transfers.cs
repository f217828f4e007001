/*
 * Checks the cnoml table (phase label "Stk Nominal Transfer") for unreadable values, very old
 * dates, empty required fields, unrecognised codes, out-of-range numbers and duplicate ids, and
 * reports each finding through HealthCheckerFeedback. ValidateTable_cnoml first reads the table's
 * column names and builds three column lists, two of them gated by DoCheckRule. A single
 * forward-only SELECT * pass then runs every enabled check on each row in turn. A second, grouped
 * query finds repeated id values. The phase start and end calls bracket the whole method, and each
 * pass sits between matching LogStartTime and LogEndTime keys, so its timing is logged even when
 * no reader is returned or the run is cancelled.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using Pegasus.Opera3SE.DatabaseHealthChecker;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    internal partial class SqlServerCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        #region "Table cnoml"

        #region ValidateTable_cnoml
        /// <summary>
        /// Runs every cnoml check in one call and returns nothing; all results go to
        /// HealthCheckerFeedback as errors or warnings keyed by the row's id column.
        /// </summary>
        private void ValidateTable_cnoml()
        {
            // Paired with LogPhaseEnd at the end of the method, which runs whether or not the
            // table exists, so a missing table still yields an empty, closed phase.
            HealthCheckerFeedback.LogPhaseStart("Table cnoml", "cnoml", "Stk Nominal Transfer");

            // When the table is absent no checks run at all; only the phase start and end are
            // logged.
            if (Database.DoesTableExist("cnoml"))
            {
                // Obtain all of the table field names
                string[] tableFields = Database.GetAllFieldNames("cnoml", "");

                #region "Set up the table information to check on"
                // Holds names of columns that are read by name only to see whether the provider
                // can convert them; filled only when the FieldCaseSensitivty rule is on.
                List<string> tableInformationCode = new List<string>();
                // Each entry pairs a column's index in tableFields with its name; the index is
                // later passed to the reader as an ordinal, so it relies on tableFields listing
                // columns in the same order as SELECT * returns them.
                List<KeyValuePair<int, string>> tableInformationDates = new List<KeyValuePair<int, string>>();
                // Filled whenever the column exists, with no rule check, so the main pass runs
                // even if every rule is off; the per-field rules are tested again inside the
                // switch.
                List<KeyValuePair<int, string>> tableInformationAll = new List<KeyValuePair<int, string>>();

                if (DoCheckRule(HealthCheckerRuleTypes.FieldCaseSensitivty))
                {
                    // Contains here is the LINQ array match with the default string comparer, so
                    // it is exact and case-sensitive: a column reported as "ID" would not match
                    // "id" and would be skipped.
                    if (tableFields.Contains(("id"))) tableInformationCode.Add("id");
                }
                if (DoCheckRule(HealthCheckerRuleTypes.FieldCaseSensitivty))
                {
                    if (tableFields.Contains(("cx_value"))) tableInformationCode.Add("cx_value");
                }
                if (DoCheckRule(HealthCheckerRuleTypes.FieldCaseSensitivty))
                {
                    if (tableFields.Contains(("cx_jrnl"))) tableInformationCode.Add("cx_jrnl");
                }

                // Only these four columns get the old-date scan; datecreated and datemodified are
                // also in tableInformationAll, so they can be checked twice per row under
                // different rules.
                if (DoCheckRule(HealthCheckerRuleTypes.VariantBlankDBNullDates))
                {
                    if (tableFields.Contains(("datecreated"))) tableInformationDates.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("datecreated"), "datecreated"));
                }
                if (DoCheckRule(HealthCheckerRuleTypes.VariantBlankDBNullDates))
                {
                    if (tableFields.Contains(("datemodified"))) tableInformationDates.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("datemodified"), "datemodified"));
                }
                if (DoCheckRule(HealthCheckerRuleTypes.VariantBlankDBNullDates))
                {
                    if (tableFields.Contains(("cx_date"))) tableInformationDates.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("cx_date"), "cx_date"));
                }
                if (DoCheckRule(HealthCheckerRuleTypes.VariantBlankDBNullDates))
                {
                    if (tableFields.Contains(("cx_nlpdate"))) tableInformationDates.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("cx_nlpdate"), "cx_nlpdate"));
                }

                // The order of these adds sets the order in which the switch below handles each
                // column for a row, and so the order of messages for that row.
                if (tableFields.Contains(("id"))) tableInformationAll.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("id"), "id"));
                if (tableFields.Contains(("datecreated"))) tableInformationAll.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("datecreated"), "datecreated"));
                if (tableFields.Contains(("datemodified"))) tableInformationAll.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("datemodified"), "datemodified"));
                if (tableFields.Contains(("state"))) tableInformationAll.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("state"), "state"));
                if (tableFields.Contains(("cx_type"))) tableInformationAll.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("cx_type"), "cx_type"));
                if (tableFields.Contains(("cx_value"))) tableInformationAll.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("cx_value"), "cx_value"));
                if (tableFields.Contains(("cx_done"))) tableInformationAll.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("cx_done"), "cx_done"));
                if (tableFields.Contains(("cx_jrnl"))) tableInformationAll.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("cx_jrnl"), "cx_jrnl")); 
                #endregion

                // True whenever any of the eight listed columns exists, because
                // tableInformationAll does not depend on rule settings.
                if (tableInformationCode.Count > 0 || tableInformationDates.Count > 0 || tableInformationAll.Count > 0)
                {
                    // -----------------------------------------------------------
                    // Check for invalid values
                    // -----------------------------------------------------------
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    // The key string must match the one passed to LogEndTime after the pass so
                    // that the two calls pair up.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.cnoml,Summary,Invalid values");
                    // The reader may come back null, in which case the row pass is skipped but the
                    // end time is still logged.
                    SqlDataReader drTable = Database.GetDataReader("SELECT * FROM [cnoml]", "cnoml", "");
                    if (drTable != null)
                    {
                        // i counts field reads in the conversion loop, not rows, and batchCount
                        // counts completed blocks of 100000 such reads for progress messages.
                        int i = 0;
                        // Starts true and is set false after the first logged issue of this pass,
                        // so only the first call in the pass receives true; the date checks pass
                        // true literally instead.
                        bool insertSpacer = true;
                        int batchCount = 0;
                        // Receives each converted value only so the conversion is forced; the
                        // value itself is never used.
                        string dataValue = string.Empty;

                        // Cancellation is tested before each Read, so a cancel stops the scan at a
                        // row boundary and the reader is still closed below.
                        while ((!HealthCheckerFeedback.Result.ProcessCancelled) && (drTable.Read()))
                        {
                            // Create a list of all the fields that do not convert to a string
                            // and will need to be skipped from conversion to string tests
                            List<string> nonStringFields = new List<string>();

                            // Check all OrdinalPositions that have been selected and obtain the fields
                            // Try to convert the field to a string type and log any errors
                            foreach (string fieldName in tableInformationCode)
                            {
                                // Reads the column by name and converts it to text; any failure
                                // here is the finding, since a value the provider cannot
                                // materialise would also break later checks on that column.
                                try
                                {
									// Lookup is by column name, unlike the later checks, which use
									// ordinals from tableFields.
									dataValue = drTable[fieldName].ToString();
								}
								catch (InvalidOperationException ex)
								{
									// Matches the start of the provider's exception text to give a
									// clearer message for a stored decimal too large for its type;
									// any other InvalidOperationException is reported with its own
									// message.
									if (ex.Message.StartsWith("The provider could not determine the Decimal value"))
								    { 
                                        // The row is identified in the report by its id column,
                                        // labelled "Unique ID", on every call in this method.
                                        HealthCheckerFeedback.LogTableError("cnoml",
                                            drTable,
										    "Cannot read value from 'cnoml." +
										    fieldName + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.",
                                            "id",
                                            "Unique ID",
										    insertSpacer);
									}
									else
									{
										// Generic message for other InvalidOperationException
										// cases, quoting the exception text after "Reason:".
										HealthCheckerFeedback.LogTableError("cnoml",
										   drTable,
										   "Cannot read value from 'cnoml." +
										   fieldName + "'. Reason: " +
										   ex.Message + ".",
                                           "id",
                                           "Unique ID",
										   insertSpacer);
									}
                                    // Only this catch adds the column to nonStringFields, so the
                                    // switch below skips it for this row; the list is rebuilt each
                                    // row, so a bad value in one row does not suppress checks on
                                    // the next.
                                    nonStringFields.Add(fieldName);
                                    // Clears the spacer flag so later issues in this pass are
                                    // logged with false.
                                    insertSpacer = false;
                                }
                                catch (Exception ex)
                                {
                                    // Any other exception is logged in the same way, but the
                                    // column is not added to nonStringFields, so the switch below
                                    // still reads it for this row.
                                    HealthCheckerFeedback.LogTableError("cnoml",
										   drTable,
										   "Cannot read value from 'cnoml." +
										   fieldName + "'. Reason: " +
										   ex.Message + ".",
                                           "id",
                                           "Unique ID",
										   insertSpacer);
                                    // Same spacer handling as the InvalidOperationException
                                    // branch.
                                    insertSpacer = false;
                                }
                                // With all three code columns present, i rises by three per row,
                                // so a batch message appears about every 33334 rows (100000 / 3
                                // rounded up).
                                i++;
                                // Resetting i to 0 makes the message repeat for each later block
                                // of 100000 reads, with batchCount numbering them 1, 2, 3 and so
                                // on.
                                if (i == 100000) { batchCount++; HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", batchCount)); i = 0; }
                            }

                            // Check all Dates that have been selected
                            foreach (KeyValuePair<int, string> date in tableInformationDates)
                            {
                                // Null dates are skipped here; whether a null is acceptable is
                                // decided by the NotNull rule in the switch.
                                if (!drTable.IsDBNull(date.Key))
                                {
                                    // Dates from 1899 onward pass silently; earlier ones fall into
                                    // one of two cases below by year.
                                    if (drTable.GetDateTime(date.Key).Year < 1899)
                                    {
                                        // Reads the same ordinal again so the full value can be
                                        // shown in dd/MM/yyyy form in the message.
                                        DateTime invalidDate = drTable.GetDateTime(date.Key);
                                        // Worked cases: a year of 1750 is below 1753 and is logged
                                        // as an error; a year of 1800 is at least 1753 but below
                                        // 1899 and is logged only as a suspect-date warning; 1950
                                        // produces nothing.
                                        if (invalidDate.Year < 1753)
                                        {
                                            // SqlDateTime overflow. Must be between 1/1/1753 12:00:00 AM and 12/31/9999 11:59:59 PM. 
                                            HealthCheckerFeedback.LogTableError("cnoml",
                                                   drTable,
                                                   "Invalid date '" + invalidDate.ToString("dd/MM/yyyy") + "' in field '" + date.Value + "'. Cannot have a date prior to 01/01/1753.",
                                                   "id",
                                                   "Unique ID",
                                                   true);
                                        }
                                        else
                                        {
                                            // Very old but storable dates are reported as a
                                            // warning rather than an error, always passing true as
                                            // the last argument.
                                            HealthCheckerFeedback.LogTableWarning("cnoml",
                                                    drTable,
                                                    "Suspect date '" + invalidDate.ToString("dd/MM/yyyy") + "' in field '" + date.Value + "'. Very old date encountered.",
                                                    "id",
                                                    "Unique ID",
                                                    true);
                                        }
                                    }
                                }
                            }

                            // Check all OrdinalPositions that have been selected and obtain the fields
                            // Only check fields that convert to strings typcially a T/N or Y/N type field
                            bool isEBanking = (tableFields.Contains("state") && drTable["state"].ToString() == "2");

                            // Each row's values are checked by ordinal against per-column rules;
                            // columns whose text conversion raised InvalidOperationException for
                            // this row are skipped.
                            foreach (KeyValuePair<int, string> ordinalPosition in tableInformationAll)
                            {
                                // Check if current field is has a conversion exception if so skip
                                if (!nonStringFields.Contains(ordinalPosition.Value))
                                {
                                    // Each case re-tests its own rule with DoCheckRule, so
                                    // switching a rule off silences only that column's check.
                                    switch (ordinalPosition.Value)
                                    {
                                        // isEBanking holds when the row's state column reads "2";
                                        // for such rows every NotNull finding below is a warning
                                        // instead of an error. A null state reads as empty text,
                                        // so it never counts as "2".
                                        case "id":
                                        if (DoCheckRule(HealthCheckerRuleTypes.NotNull))
                                        {
                                            // && binds tighter than ||, so a null id is always
                                            // reported, while an id of 0 is reported only when
                                            // IsPreMigrationHealthCheck is false.
                                            if (drTable.IsDBNull(ordinalPosition.Key) || drTable.GetInt32Safe(ordinalPosition.Key) == 0 && !IsPreMigrationHealthCheck)
                                            {
                                                // Same message either way; only the severity depends
                                                // on isEBanking.
                                                if (isEBanking)
												{
													HealthCheckerFeedback.LogTableWarning("cnoml",
													   drTable,
													   "Field 'cnoml.id' value is empty but should have a value",
													   "id",
													   "Unique ID",
													   insertSpacer);
												}
												else
												{
													HealthCheckerFeedback.LogTableError("cnoml",
														drTable,
														"Field 'cnoml.id' value is empty but should have a value",
														"id",
														"Unique ID",
														insertSpacer);
												}
                                                // Any NotNull finding clears the spacer flag for the
                                                // rest of the pass.
                                                insertSpacer = false;
                                            }
                                        }
                                        break;
                                        // A date counts as empty when it is null or equals
                                        // VariantBlankDate; the old-date scan above does not catch
                                        // the blank value unless its year is below 1899.
                                        case "datecreated":
                                        if (DoCheckRule(HealthCheckerRuleTypes.NotNull))
                                        {
                                            // GetDateTime is only reached when the value is not
                                            // null, because || stops at the first true test.
                                            if (drTable.IsDBNull(ordinalPosition.Key) || drTable.GetDateTime(ordinalPosition.Key) == VariantBlankDate)
                                            {
                                                if (isEBanking)
												{
													HealthCheckerFeedback.LogTableWarning("cnoml",
													drTable,
													"Field 'cnoml.datecreated' value is empty but should have a value",
													"id",
													"Unique ID",
													insertSpacer);
												}
												else
												{
													HealthCheckerFeedback.LogTableError("cnoml",
													drTable,
													"Field 'cnoml.datecreated' value is empty but should have a value",
													"id",
													"Unique ID",
													insertSpacer);
												}
                                                insertSpacer = false;
                                            }
                                        }
                                        break;
                                        // Same rule as datecreated, applied to datemodified.
                                        case "datemodified":
                                        if (DoCheckRule(HealthCheckerRuleTypes.NotNull))
                                        {
                                            // Null or equal to VariantBlankDate counts as empty.
                                            if (drTable.IsDBNull(ordinalPosition.Key) || drTable.GetDateTime(ordinalPosition.Key) == VariantBlankDate)
                                            {
                                                if (isEBanking)
												{
													HealthCheckerFeedback.LogTableWarning("cnoml",
													drTable,
													"Field 'cnoml.datemodified' value is empty but should have a value",
													"id",
													"Unique ID",
													insertSpacer);
												}
												else
												{
													HealthCheckerFeedback.LogTableError("cnoml",
													drTable,
													"Field 'cnoml.datemodified' value is empty but should have a value",
													"id",
													"Unique ID",
													insertSpacer);
												}
                                                insertSpacer = false;
                                            }
                                        }
                                        break;
                                        // A state of 0 is treated as empty, the same as null; for
                                        // these rows isEBanking is false, so a finding is an
                                        // error.
                                        case "state":
                                        if (DoCheckRule(HealthCheckerRuleTypes.NotNull))
                                        {
                                            // Reads the value as a 16-bit integer through
                                            // GetInt16Safe before comparing with 0.
                                            if (drTable.IsDBNull(ordinalPosition.Key) || drTable.GetInt16Safe(ordinalPosition.Key) == 0)
                                            {
                                                if (isEBanking)
												{
													HealthCheckerFeedback.LogTableWarning("cnoml",
													drTable,
													"Field 'cnoml.state' value is empty but should have a value",
													"id",
													"Unique ID",
													insertSpacer);
												}
												else
												{
													HealthCheckerFeedback.LogTableError("cnoml",
													drTable,
													"Field 'cnoml.state' value is empty but should have a value",
													"id",
													"Unique ID",
													insertSpacer);
												}
                                                insertSpacer = false;
                                            }
                                        }
                                        break;
                                        // This code-set check is gated by the EndsWithSpace rule,
                                        // not by a rule of its own; null values are not checked.
                                        case "cx_type":
                                        if (DoCheckRule(HealthCheckerRuleTypes.EndsWithSpace))
                                        {
                                            // A, D, I, J, N, O, R, T, V, W, X
                                            if (!drTable.IsDBNull(ordinalPosition.Key))
                                            {
                                                // The value must equal one of eleven single-letter
                                                // codes exactly, so an empty string or any other
                                                // text is reported as a warning.
                                                string value = drTable.GetStringSafe(ordinalPosition.Key);
                                                // Worked case: "T" passes; "Z" fails every
                                                // comparison and is reported, with ToKeyDisplayText
                                                // used to render the value in the message.
                                                if (value != "A" && value != "D" && value != "I" && value != "J" && value != "N" && value != "O" && value != "R" && value != "T" && value != "V" && value != "W" && value != "X")
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("cnoml",
                                                       drTable,
                                                       "Unrecognized code '" + value.ToKeyDisplayText() + "' in field 'cnoml." + ordinalPosition.Value + "'. Recognized codes are 'A, D, I, J, N, O, R, T, V, W, X'",
                                                       "id",
                                                       "Unique ID",
                                                       insertSpacer);
                                                    insertSpacer = false;
                                                }
                                            }
                                        }
                                        break;
                                        case "cx_value":
                                        // Minimum and maximum checks on cx_value run separately
                                        // under their own rules, so both can be enabled or either
                                        // one alone.
                                        if (DoCheckRule(HealthCheckerRuleTypes.MinimumValuesDecimal))
                                        {
                                            if (!drTable.IsDBNull(ordinalPosition.Key))
                                            {
                                                // Zero is excluded by the currentValue != 0 test
                                                // before the range comparison is made.
                                                decimal currentValue = drTable.GetDecimalSafe(ordinalPosition.Key);
                                                // The comparison itself is done by FieldValueIsLess
                                                // on the reader's column, with this limit; for
                                                // example -100000000000 is below -99999999999 and is
                                                // reported as a warning.
                                                decimal minimum = new decimal(-99999999999);
                                                if (currentValue != 0 && drTable.FieldValueIsLess(ordinalPosition.Key, minimum))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("cnoml",
                                                        drTable,
                                                        ("Field 'cnoml.cx_value' value '" + currentValue + "' is less than the expected minimum value '" + minimum + "' for this field"),
                                                        "id",
                                                        "Unique ID",
                                                        insertSpacer);
                                                    insertSpacer = false;
                                                }
                                            }
                                        }
										// Upper bound is 999999999999, twelve nines, while the
										// lower bound has eleven; a value of 1000000000000 would
										// be reported as a warning.
										if (DoCheckRule(HealthCheckerRuleTypes.MaximumValuesDecimal))
                                        {
                                            if (!drTable.IsDBNull(ordinalPosition.Key))
                                            {
                                                decimal currentValue = drTable.GetDecimalSafe(ordinalPosition.Key);
                                                // Built from a long, so the limit is an exact whole
                                                // number.
                                                decimal maximum = new decimal(999999999999);
                                                if (currentValue != 0 && drTable.FieldValueIsGreater(ordinalPosition.Key, maximum))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("cnoml",
                                                        drTable,
                                                        ("Field 'cnoml.cx_value' value '" + currentValue + "' is greater than the expected maximum value '" + maximum + "' for this field"),
                                                        "id",
                                                        "Unique ID",
                                                        insertSpacer);
                                                    insertSpacer = false;
                                                }
                                            }
                                        }
                                        break;
                                        // Also gated by EndsWithSpace; only an empty string, "N"
                                        // or "Y" is accepted, so a lowercase "y" would be
                                        // reported.
                                        case "cx_done":
                                        if (DoCheckRule(HealthCheckerRuleTypes.EndsWithSpace))
                                        {
                                            if (!drTable.IsDBNull(ordinalPosition.Key))
                                            {
                                                string value = drTable.GetStringSafe(ordinalPosition.Key);
                                                // The empty string is a valid value here, unlike the
                                                // cx_type check where it fails.
                                                if (value != "" && value != "N" && value != "Y")
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("cnoml",
                                                       drTable,
                                                       "Unrecognized code '" + value.ToKeyDisplayText() + "' in field 'cnoml." + ordinalPosition.Value + "'. Recognized codes are '[Empty], N, Y'",
                                                       "id",
                                                       "Unique ID",
                                                       insertSpacer);
                                                    insertSpacer = false;
                                                }
                                            }
                                        }
                                        break;
                                        // cx_jrnl uses much tighter limits than cx_value, and
                                        // out-of-range values are logged as errors rather than
                                        // warnings.
                                        case "cx_jrnl":
                                        if (DoCheckRule(HealthCheckerRuleTypes.MinimumValuesDecimal))
                                        {
                                            if (!drTable.IsDBNull(ordinalPosition.Key))
                                            {
                                                decimal currentValue = drTable.GetDecimalSafe(ordinalPosition.Key);
                                                // Lower limit -9999999; for example -10000000 is
                                                // reported as an error, while 0 is never checked
                                                // because of the != 0 test.
                                                decimal minimum = new decimal(-9999999);
                                                if (currentValue != 0 && drTable.FieldValueIsLess(ordinalPosition.Key, minimum))
                                                {
                                                    HealthCheckerFeedback.LogTableError("cnoml",
                                                        drTable,
                                                        ("Field 'cnoml.cx_jrnl' value '" + currentValue + "' is less than the allowed minimum value '" + minimum + "' that should be stored in the database field"),
                                                        "id",
                                                        "Unique ID",
                                                        insertSpacer);
                                                    insertSpacer = false;
                                                }
                                            }
                                        }
                                        if (DoCheckRule(HealthCheckerRuleTypes.MaximumValuesDecimal))
                                        {
                                            if (!drTable.IsDBNull(ordinalPosition.Key))
                                            {
                                                decimal currentValue = drTable.GetDecimalSafe(ordinalPosition.Key);
                                                // Upper limit 99999999; for example 123456789
                                                // exceeds it and is reported as an error, while
                                                // 99999999 itself passes.
                                                decimal maximum = new decimal(99999999);
                                                if (currentValue != 0 && drTable.FieldValueIsGreater(ordinalPosition.Key, maximum))
                                                {
                                                    HealthCheckerFeedback.LogTableError("cnoml",
                                                        drTable,
                                                        ("Field 'cnoml.cx_jrnl' value '" + currentValue + "' is greater than the allowed maximum value '" + maximum + "' that should be stored in the database field"),
                                                        "id",
                                                        "Unique ID",
                                                        insertSpacer);
                                                    insertSpacer = false;
                                                }
                                            }
                                        }
                                        break;
                                    }
                                }
                            }
                        }
                        // Reached when the rows run out or the pass is cancelled; the reader is
                        // closed before the duplicate query opens a new one.
                        drTable.Close();
                        drTable = null;
                    }
                    // Runs even when the reader was null, so the timing key opened above is always
                    // closed.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.cnoml,Summary,Invalid values");


                }

                // -----------------------------------------------------------
                // Check for duplicates
                // -----------------------------------------------------------
                if (DoCheckRule(HealthCheckerRuleTypes.NoDuplicates))
                {
                    // Timing is logged even when cancellation, a pre-migration run or a missing id
                    // column skips the query.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.cnoml,Summary,Duplicates");
                    if (!HealthCheckerFeedback.Result.ProcessCancelled)
                    {
                        // Duplicate ids are not checked when IsPreMigrationHealthCheck is set,
                        // which matches the id check above, where 0 ids are also let through in
                        // that mode.
                        if (!IsPreMigrationHealthCheck)
                        {
                            if (tableFields.Contains("id"))
                            {
                                HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                                // Returns one row per id value that appears more than once, with
                                // its count; rows with unique ids never reach the loop.
                                SqlDataReader drTable = Database.GetDataReader("SELECT [id], count(*) FROM [cnoml] GROUP BY [id] HAVING count(*) > 1", "cnoml", "");
                                if (drTable != null)
                                {
                                    int i = 0;

                                    // This loop does not test ProcessCancelled, so once started it
                                    // reports every duplicate group.
                                    while (drTable.Read())
                                    {
                                        // GetExpression("id") supplies the repeated value shown in
                                        // the message.
                                        HealthCheckerFeedback.LogTableError("cnoml",
                                           drTable,
                                           "Duplicate values '" + drTable.GetExpression("id") + "' found in 'id'. This should be unique.",
                                           "id",
                                           "Unique ID",
                                           (i == 0));
                                        // The last argument is true only when i is 0: for the
                                        // first duplicate, then again after each reset, so rows 1,
                                        // 100001, 200001 and so on receive true.
                                        i++;
                                        if (i == 100000) i = 0;
                                    }

                                    // Closing the reader here frees the connection's active reader
                                    // before the method moves on to LogEndTime.
                                    drTable.Close();
                                    drTable = null;
                                }
                            }
                        }
                    }
                    HealthCheckerFeedback.LogEndTime("DHC.Table.cnoml,Summary,Duplicates");
                }
            }

            // Closes the phase opened at the start of the method on every path, including when the
            // table does not exist.
            HealthCheckerFeedback.LogPhaseEnd();
        }
        #endregion ValidateTable_cnoml
        

        #endregion [cnoml]
        
    }
}
