/*
 * Checks the abbal table of a FoxPro company database for stored values the data provider cannot
 * read, implausibly old dates, empty key and audit fields, numeric values outside fixed bounds,
 * and repeated id values, and reports each finding through HealthCheckerFeedback as an error or a
 * warning. ValidateTable_abbal first reads the table's field names and builds three work lists
 * from the fields that exist and the rules DoCheckRule enables. It then streams every row once
 * through one OleDbDataReader, applying those lists, and afterwards runs a grouping query to find
 * duplicate ids. Each pass is bracketed by LogStartTime and LogEndTime under matching keys, inside
 * a phase opened by LogPhaseStart and closed by LogPhaseEnd.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Linq;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    internal partial class FoxproCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        /// <summary>
        /// Runs as a single feedback phase. When the table is missing nothing is read, but the
        /// phase end is still logged. The row scan and the duplicate check are independent, so
        /// either can run without the other depending on which fields exist and which rules are on.
        /// Cancellation is tested before each row read and before the duplicate query, not inside
        /// the per-field work, so a cancel takes effect at the next row boundary. DoCheckRule,
        /// Database, IsPreMigrationHealthCheck and VariantBlankDate are members used here but
        /// defined outside this method.
        /// </summary>
        private void ValidateTable_abbal()
        { // Table abbal
            // Must stay paired with the LogPhaseEnd call at the end of the method, which is
            // reached on every path, including a missing table and a cancelled scan.
            HealthCheckerFeedback.LogPhaseStart("Table abbal", "abbal", "ECB Bank Balances");
            // When the table is absent, only the phase start and phase end are logged.
            if (Database.DoesTableExist("abbal"))
            {
                // This field list drives every later step. A field is checked only if its name
                // appears here, so a table without some of these columns skips those checks
                // instead of failing on a reader lookup. The list's order also fixes the reader
                // ordinals stored below.
                string[] allTableFields = Database.GetAllFieldNames("abbal", string.Empty);

                // Fields read by name on every row, only to find out whether the provider can
                // convert their stored value. Each entry is added only when
                // CheckNullableIntegerFields is on and the column exists.
                var nullableIntegerFields = new List<string>();
                // id is also listed in fieldsWithMinMaxValues. If reading it fails on a row, the
                // id empty check further down is skipped for that row.
                if (DoCheckRule(HealthCheckerRuleTypes.CheckNullableIntegerFields) && allTableFields.Contains("id")) nullableIntegerFields.Add("id");
                if (DoCheckRule(HealthCheckerRuleTypes.CheckNullableIntegerFields) && allTableFields.Contains("ab_statbal")) nullableIntegerFields.Add("ab_statbal");
                if (DoCheckRule(HealthCheckerRuleTypes.CheckNullableIntegerFields) && allTableFields.Contains("ab_clrbal")) nullableIntegerFields.Add("ab_clrbal");
                if (DoCheckRule(HealthCheckerRuleTypes.CheckNullableIntegerFields) && allTableFields.Contains("ab_1dcbal")) nullableIntegerFields.Add("ab_1dcbal");
                if (DoCheckRule(HealthCheckerRuleTypes.CheckNullableIntegerFields) && allTableFields.Contains("ab_2dcbal")) nullableIntegerFields.Add("ab_2dcbal");
                if (DoCheckRule(HealthCheckerRuleTypes.CheckNullableIntegerFields) && allTableFields.Contains("ab_credits")) nullableIntegerFields.Add("ab_credits");
                if (DoCheckRule(HealthCheckerRuleTypes.CheckNullableIntegerFields) && allTableFields.Contains("ab_debits")) nullableIntegerFields.Add("ab_debits");
                if (DoCheckRule(HealthCheckerRuleTypes.CheckNullableIntegerFields) && allTableFields.Contains("ab_creval")) nullableIntegerFields.Add("ab_creval");
                if (DoCheckRule(HealthCheckerRuleTypes.CheckNullableIntegerFields) && allTableFields.Contains("ab_debval")) nullableIntegerFields.Add("ab_debval");
                if (DoCheckRule(HealthCheckerRuleTypes.CheckNullableIntegerFields) && allTableFields.Contains("ab_ccval")) nullableIntegerFields.Add("ab_ccval");
                if (DoCheckRule(HealthCheckerRuleTypes.CheckNullableIntegerFields) && allTableFields.Contains("ab_ucval")) nullableIntegerFields.Add("ab_ucval");
                if (DoCheckRule(HealthCheckerRuleTypes.CheckNullableIntegerFields) && allTableFields.Contains("ab_curbal")) nullableIntegerFields.Add("ab_curbal");
                if (DoCheckRule(HealthCheckerRuleTypes.CheckNullableIntegerFields) && allTableFields.Contains("ab_recbal")) nullableIntegerFields.Add("ab_recbal");

                // Each entry pairs a reader ordinal with a field name. The ordinal is the position
                // GetArrayIndex reports plus one, because the scan query puts RecNo() in column 0
                // ahead of the table's own columns. For example, a field at position 5 of
                // allTableFields is read at ordinal 6.
                var dateFields = new List<KeyValuePair<int, string>>();
                // datecreated and datemodified also appear in fieldsWithMinMaxValues, so the same
                // column can be reported by both the old-date check and the empty-value check.
                if (DoCheckRule(HealthCheckerRuleTypes.CheckDateFields) && allTableFields.Contains("datecreated")) dateFields.Add(new KeyValuePair<int, string>(allTableFields.GetArrayIndex("datecreated") + 1, "datecreated"));
                if (DoCheckRule(HealthCheckerRuleTypes.CheckDateFields) && allTableFields.Contains("datemodified")) dateFields.Add(new KeyValuePair<int, string>(allTableFields.GetArrayIndex("datemodified") + 1, "datemodified"));
                if (DoCheckRule(HealthCheckerRuleTypes.CheckDateFields) && allTableFields.Contains("ab_dldate")) dateFields.Add(new KeyValuePair<int, string>(allTableFields.GetArrayIndex("ab_dldate") + 1, "ab_dldate"));

                // Unlike the two lists above, membership here depends only on the column existing.
                // Whether each null or range test actually runs is decided later inside the
                // switch, by calling DoCheckRule per field and per row. The +1 is the same recno
                // shift as for the dates.
                var fieldsWithMinMaxValues = new List<KeyValuePair<int, string>>();
                if (allTableFields.Contains("id")) fieldsWithMinMaxValues.Add(new KeyValuePair<int, string>(allTableFields.GetArrayIndex("id") + 1, "id"));
                if (allTableFields.Contains("datecreated")) fieldsWithMinMaxValues.Add(new KeyValuePair<int, string>(allTableFields.GetArrayIndex("datecreated") + 1, "datecreated"));
                if (allTableFields.Contains("datemodified")) fieldsWithMinMaxValues.Add(new KeyValuePair<int, string>(allTableFields.GetArrayIndex("datemodified") + 1, "datemodified"));
                // state is listed so that its empty check can run. Its value is also read
                // separately for isReconciled.
                if (allTableFields.Contains("state")) fieldsWithMinMaxValues.Add(new KeyValuePair<int, string>(allTableFields.GetArrayIndex("state") + 1, "state"));
                if (allTableFields.Contains("ab_statbal")) fieldsWithMinMaxValues.Add(new KeyValuePair<int, string>(allTableFields.GetArrayIndex("ab_statbal") + 1, "ab_statbal"));
                if (allTableFields.Contains("ab_clrbal")) fieldsWithMinMaxValues.Add(new KeyValuePair<int, string>(allTableFields.GetArrayIndex("ab_clrbal") + 1, "ab_clrbal"));
                if (allTableFields.Contains("ab_1dcbal")) fieldsWithMinMaxValues.Add(new KeyValuePair<int, string>(allTableFields.GetArrayIndex("ab_1dcbal") + 1, "ab_1dcbal"));
                if (allTableFields.Contains("ab_2dcbal")) fieldsWithMinMaxValues.Add(new KeyValuePair<int, string>(allTableFields.GetArrayIndex("ab_2dcbal") + 1, "ab_2dcbal"));
                if (allTableFields.Contains("ab_credits")) fieldsWithMinMaxValues.Add(new KeyValuePair<int, string>(allTableFields.GetArrayIndex("ab_credits") + 1, "ab_credits"));
                if (allTableFields.Contains("ab_debits")) fieldsWithMinMaxValues.Add(new KeyValuePair<int, string>(allTableFields.GetArrayIndex("ab_debits") + 1, "ab_debits"));
                if (allTableFields.Contains("ab_creval")) fieldsWithMinMaxValues.Add(new KeyValuePair<int, string>(allTableFields.GetArrayIndex("ab_creval") + 1, "ab_creval"));
                if (allTableFields.Contains("ab_debval")) fieldsWithMinMaxValues.Add(new KeyValuePair<int, string>(allTableFields.GetArrayIndex("ab_debval") + 1, "ab_debval"));
                if (allTableFields.Contains("ab_ccval")) fieldsWithMinMaxValues.Add(new KeyValuePair<int, string>(allTableFields.GetArrayIndex("ab_ccval") + 1, "ab_ccval"));
                if (allTableFields.Contains("ab_ucval")) fieldsWithMinMaxValues.Add(new KeyValuePair<int, string>(allTableFields.GetArrayIndex("ab_ucval") + 1, "ab_ucval"));
                if (allTableFields.Contains("ab_curbal")) fieldsWithMinMaxValues.Add(new KeyValuePair<int, string>(allTableFields.GetArrayIndex("ab_curbal") + 1, "ab_curbal"));
                if (allTableFields.Contains("ab_recbal")) fieldsWithMinMaxValues.Add(new KeyValuePair<int, string>(allTableFields.GetArrayIndex("ab_recbal") + 1, "ab_recbal"));

                
                // fieldsWithMinMaxValues is non-empty whenever any listed field exists, even with
                // every rule turned off. So the scan is skipped only for a table that has none of
                // these fields.
                if (nullableIntegerFields.Count > 0 || dateFields.Count > 0 || fieldsWithMinMaxValues.Count > 0)
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");

                    // This key must match the LogEndTime key after the scan so the timing pairs
                    // up. The end time is logged even when no reader was obtained.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.abbal,Summary,Invalid values");
                    // Selecting RecNo() first is what makes every stored ordinal one higher than
                    // the field's position in allTableFields. Changing the column list would shift
                    // all of them. A null reader skips the scan entirely.
                    OleDbDataReader validateTable_abbalReader = Database.GetDataReader("SELECT RecNo() as recno, * FROM abbal", "abbal", "");
                    if (validateTable_abbalReader != null)
                    {
                        // These values persist across the whole scan. currentRecord and
                        // batchCounter drive the progress messages. firstInvalidValue is true
                        // until the first finding of the scan is logged, and it is passed on with
                        // the log calls. rawFieldValue only receives text that is read to force
                        // conversion.
                        int currentRecord = 0;
                        bool firstInvalidValue = true;
                        int batchCounter = 0;
                        var rawFieldValue = string.Empty;

                        // Cancellation is tested before each Read. A cancel therefore stops the
                        // scan between rows, and the reader is still closed below.
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && validateTable_abbalReader.Read())
                        {
                            // Recreated for each row. It holds the fields whose read failed with
                            // InvalidOperationException on this row, and the range and null checks
                            // later on that row skip them, so a value that could not be read is
                            // not read again.
                            var nullableIntegerErrors = new List<string>();

                            foreach (var field in nullableIntegerFields)
                            {
                                // Validate the numeric value in the field to handle empty or invalid raw values
                                try
                                {
                                    // The ToString call is there to make the provider convert the
                                    // stored value. The text itself is never inspected; what
                                    // matters is whether the conversion throws.
                                    rawFieldValue = validateTable_abbalReader[field].ToString();
                                }
                                catch (InvalidOperationException iox)
                                {
                                    // The provider's message is matched by its prefix and replaced
                                    // with an explanation about an oversized value. Any other
                                    // InvalidOperationException is reported with its own message
                                    // appended.
                                    if (iox.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("abbal", validateTable_abbalReader, "Cannot read value from 'abbal."+field+"'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", firstInvalidValue);
                                    else
                                        HealthCheckerFeedback.LogTableError("abbal", validateTable_abbalReader, "Cannot read value from 'abbal." + field + "'. Reason: " + iox.Message + ".", "id", "Id", firstInvalidValue);

                                    // A field added here is excluded from the per-row checks below
                                    // for the current row only, because the list is rebuilt for
                                    // each row.
                                    nullableIntegerErrors.Add(field);
                                    firstInvalidValue = false;
                                }
                                catch (Exception ex)
                                {
                                    HealthCheckerFeedback.LogTableError("abbal", validateTable_abbalReader, "Cannot read value from 'abbal." + field + "'. Reason: " + ex.Message + ".", "id", "Id", firstInvalidValue);
                                    firstInvalidValue = false;
                                }

                                // Progress reporting: after 100000 increments a batch message with
                                // a running batch number is logged and the counter restarts at
                                // zero, so batchCounter alone carries the total of completed
                                // batches.
                                currentRecord++;
                                if (currentRecord == 100000)
                                {
                                    batchCounter++;
                                    HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", batchCounter));
                                    currentRecord = 0;
                                }
                            }

                            // Null dates are filtered out first, so GetDateTime is never called on
                            // a null column, and only years before 1899 get through. GetDateTime
                            // is called again inside the loop to get the value for the message, so
                            // a surviving date is read twice.
                            foreach (var dateField in dateFields.Where(dateField => !validateTable_abbalReader.IsDBNull(dateField.Key)).Where(dateField => validateTable_abbalReader.GetDateTime(dateField.Key).Year < 1899))
                            {
                                DateTime dateValue = validateTable_abbalReader.GetDateTime(dateField.Key);
                                // Dates are sorted into two bands. Years up to 1752 are errors and
                                // years 1753 to 1898 are warnings. For example, 1700-06-01 is an
                                // error, 1850-06-01 is a warning, and 1899-01-01 is never reached
                                // here. Both calls pass true instead of firstInvalidValue and
                                // leave that flag unchanged.
                                if (dateValue.Year < 1753)
                                    HealthCheckerFeedback.LogTableError("abbal", validateTable_abbalReader, "Invalid date '" + dateValue.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                else
                                    HealthCheckerFeedback.LogTableWarning("abbal", validateTable_abbalReader, "Suspect date '" + dateValue.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                            }

							// A state that reads as the text 2 turns every "empty but should have
							// a value" finding on this row from an error into a warning. Range
							// violations stay errors either way. The Contains test keeps the
							// indexer from being called for a column the table lacks, which would
							// throw on OleDbDataReader.
							bool isReconciled = allTableFields.Contains("state") && validateTable_abbalReader["state"].ToString() == "2";

                            // Fields whose raw read failed on this row are filtered out, and the
                            // rest are dispatched on their name. Each case checks its own rule, so
                            // turning one rule off disables only that kind of test.
                            foreach (var field in fieldsWithMinMaxValues.Where(field => !nullableIntegerErrors.Contains(field.Value)))
                            {
                                switch (field.Value)
                                {
                                    case "id":
                                        // && binds tighter than ||, so a null id is reported in
                                        // every mode, while a zero id is reported only when this
                                        // is not a pre-migration check. For example, id 0 in a
                                        // pre-migration run passes, but a null id does not.
                                        if (DoCheckRule(HealthCheckerRuleTypes.CheckForNull))
                                        {
                                            // Check if field has a valid value
                                            if (validateTable_abbalReader.IsDBNull(field.Key) || validateTable_abbalReader.GetDecimalSafe(field.Key) == 0 && !IsPreMigrationHealthCheck)
                                            {
												// isReconciled chooses only the severity. The
												// message text and the clearing of firstInvalidValue
												// are the same either way.
												if (isReconciled)
													HealthCheckerFeedback.LogTableWarning("abbal", validateTable_abbalReader, "Field 'abbal.id' value is empty but should have a value", "id", "Id", firstInvalidValue);
												else
													HealthCheckerFeedback.LogTableError("abbal", validateTable_abbalReader, "Field 'abbal.id' value is empty but should have a value", "id", "Id", firstInvalidValue);
                                                
												// Once cleared, firstInvalidValue stays false for
												// the rest of the scan, including later rows.
												firstInvalidValue = false;
                                            }
                                        }
                                        break;
                                    case "datecreated":
                                        // Empty here means null or equal to VariantBlankDate. Any
                                        // other date, however old, is left to the old-date check
                                        // above.
                                        if (DoCheckRule(HealthCheckerRuleTypes.CheckForNull))
                                        {
                                            // Check if field has a valid value
                                            if (validateTable_abbalReader.IsDBNull(field.Key) || validateTable_abbalReader.GetDateTime(field.Key) == VariantBlankDate)
                                            {
												if (isReconciled)
													HealthCheckerFeedback.LogTableWarning("abbal", validateTable_abbalReader, "Field 'abbal.datecreated' value is empty but should have a value", "id", "Id", firstInvalidValue);
												else
													HealthCheckerFeedback.LogTableError("abbal", validateTable_abbalReader, "Field 'abbal.datecreated' value is empty but should have a value", "id", "Id", firstInvalidValue);
                                                
												firstInvalidValue = false;
                                            }
                                        }
                                        break;
                                    case "datemodified":
                                        // Uses the same empty test as datecreated, against the
                                        // same VariantBlankDate value.
                                        if (DoCheckRule(HealthCheckerRuleTypes.CheckForNull))
                                        {
                                            // Check if field has a valid value
                                            if (validateTable_abbalReader.IsDBNull(field.Key) || validateTable_abbalReader.GetDateTime(field.Key) == VariantBlankDate)
                                            {
												if (isReconciled)
													HealthCheckerFeedback.LogTableWarning("abbal", validateTable_abbalReader, "Field 'abbal.datemodified' value is empty but should have a value", "id", "Id", firstInvalidValue);
												else
													HealthCheckerFeedback.LogTableError("abbal", validateTable_abbalReader, "Field 'abbal.datemodified' value is empty but should have a value", "id", "Id", firstInvalidValue);
                                                
												firstInvalidValue = false;
                                            }
                                        }
                                        break;
                                    case "state":
                                        // A state read as 0 through GetInt16Safe counts as empty,
                                        // just like a null.
                                        if (DoCheckRule(HealthCheckerRuleTypes.CheckForNull))
                                        {
                                            // Check if field has a valid value
                                            if (validateTable_abbalReader.IsDBNull(field.Key) || validateTable_abbalReader.GetInt16Safe(field.Key) == 0)
                                            {
												// isReconciled requires state to read as 2, and an
												// empty or zero state never does, so in practice
												// this finding is always logged as an error.
												if (isReconciled)
													HealthCheckerFeedback.LogTableWarning("abbal", validateTable_abbalReader, "Field 'abbal.state' value is empty but should have a value", "id", "Id", firstInvalidValue);
												else
													HealthCheckerFeedback.LogTableError("abbal", validateTable_abbalReader, "Field 'abbal.state' value is empty but should have a value", "id", "Id", firstInvalidValue);
                                                
												firstInvalidValue = false;
                                            }
                                        }
                                        break;
                                    case "ab_statbal":
                                        // Both range tests skip null and zero values. A zero
                                        // short-circuits before FieldValueIsLess or
                                        // FieldValueIsGreater is called. The comparison itself is
                                        // made by those extension methods against the field's
                                        // ordinal, and fieldVal is used only for the zero test and
                                        // the message.
                                        if (DoCheckRule(HealthCheckerRuleTypes.CheckForFieldLessThanMinSqlValue))
                                        {
											if (!validateTable_abbalReader.IsDBNull(field.Key))
											{
												var fieldVal = validateTable_abbalReader.GetDecimalSafe(field.Key);
												// The lower bound has eleven nines and the upper
												// bound twelve, so the range is not symmetric. For
												// example, -100000000000 fails the minimum test,
												// while 100000000000 passes the maximum test.
												decimal minVal = -99999999999;
												if (fieldVal != 0 && validateTable_abbalReader.FieldValueIsLess(field.Key, minVal))
												{
													HealthCheckerFeedback.LogTableError("abbal", validateTable_abbalReader, String.Format("Field 'abbal.ab_statbal' value '{0}' is less than the allowed minimum value '-99999999999' that should be stored in the database field", fieldVal), "id", "Id", firstInvalidValue);
													firstInvalidValue = false;
												}
											}
                                        }

                                        // The maximum test is governed by a separate rule, so
                                        // either bound can be checked on its own.
                                        if (DoCheckRule(HealthCheckerRuleTypes.CheckForNumericFieldGreaterThanMaxSqlValue))
                                        {
											if (!validateTable_abbalReader.IsDBNull(field.Key))
											{
												var fieldVal = validateTable_abbalReader.GetDecimalSafe(field.Key);
												decimal maxVal = 999999999999;
												if (fieldVal != 0 && validateTable_abbalReader.FieldValueIsGreater(field.Key, maxVal))
												{
													HealthCheckerFeedback.LogTableError("abbal", validateTable_abbalReader, String.Format("Field 'abbal.ab_statbal' value '{0}' is greater than the allowed maximum value '999999999999' that should be stored in the database field", fieldVal), "id", "Id", firstInvalidValue);
													firstInvalidValue = false;
												}
											}
                                        }
                                        break;
                                    case "ab_clrbal":
                                        // Same wide bounds, null skipping and zero skipping as
                                        // ab_statbal.
                                        if (DoCheckRule(HealthCheckerRuleTypes.CheckForFieldLessThanMinSqlValue))
                                        {
											if (!validateTable_abbalReader.IsDBNull(field.Key))
											{
												var fieldVal = validateTable_abbalReader.GetDecimalSafe(field.Key);
												decimal minVal = -99999999999;
												if (fieldVal != 0 && validateTable_abbalReader.FieldValueIsLess(field.Key, minVal))
												{
													HealthCheckerFeedback.LogTableError("abbal", validateTable_abbalReader, String.Format("Field 'abbal.ab_clrbal' value '{0}' is less than the allowed minimum value '-99999999999' that should be stored in the database field", fieldVal), "id", "Id", firstInvalidValue);
													firstInvalidValue = false;
												}
											}
                                        }

                                        if (DoCheckRule(HealthCheckerRuleTypes.CheckForNumericFieldGreaterThanMaxSqlValue))
                                        {
											if (!validateTable_abbalReader.IsDBNull(field.Key))
											{
												var fieldVal = validateTable_abbalReader.GetDecimalSafe(field.Key);
												decimal maxVal = 999999999999;
												if (fieldVal != 0 && validateTable_abbalReader.FieldValueIsGreater(field.Key, maxVal))
												{
													HealthCheckerFeedback.LogTableError("abbal", validateTable_abbalReader, String.Format("Field 'abbal.ab_clrbal' value '{0}' is greater than the allowed maximum value '999999999999' that should be stored in the database field", fieldVal), "id", "Id", firstInvalidValue);
													firstInvalidValue = false;
												}
											}
                                        }
                                        break;
                                    case "ab_1dcbal":
                                        // Checked against the same eleven-nine minimum and
                                        // twelve-nine maximum.
                                        if (DoCheckRule(HealthCheckerRuleTypes.CheckForFieldLessThanMinSqlValue))
                                        {
											if (!validateTable_abbalReader.IsDBNull(field.Key))
											{
												var fieldVal = validateTable_abbalReader.GetDecimalSafe(field.Key);
												decimal minVal = -99999999999;
												if (fieldVal != 0 && validateTable_abbalReader.FieldValueIsLess(field.Key, minVal))
												{
													HealthCheckerFeedback.LogTableError("abbal", validateTable_abbalReader, String.Format("Field 'abbal.ab_1dcbal' value '{0}' is less than the allowed minimum value '-99999999999' that should be stored in the database field", fieldVal), "id", "Id", firstInvalidValue);
													firstInvalidValue = false;
												}
											}
                                        }

                                        if (DoCheckRule(HealthCheckerRuleTypes.CheckForNumericFieldGreaterThanMaxSqlValue))
                                        {
											if (!validateTable_abbalReader.IsDBNull(field.Key))
											{
												var fieldVal = validateTable_abbalReader.GetDecimalSafe(field.Key);
												decimal maxVal = 999999999999;
												if (fieldVal != 0 && validateTable_abbalReader.FieldValueIsGreater(field.Key, maxVal))
												{
													HealthCheckerFeedback.LogTableError("abbal", validateTable_abbalReader, String.Format("Field 'abbal.ab_1dcbal' value '{0}' is greater than the allowed maximum value '999999999999' that should be stored in the database field", fieldVal), "id", "Id", firstInvalidValue);
													firstInvalidValue = false;
												}
											}
                                        }
                                        break;
                                    case "ab_2dcbal":
                                        // Uses the wide bounds again. A value of exactly
                                        // -99999999999 or 999999999999 is not reported unless the
                                        // extension methods treat equality as outside the range.
                                        if (DoCheckRule(HealthCheckerRuleTypes.CheckForFieldLessThanMinSqlValue))
                                        {
											if (!validateTable_abbalReader.IsDBNull(field.Key))
											{
												var fieldVal = validateTable_abbalReader.GetDecimalSafe(field.Key);
												decimal minVal = -99999999999;
												if (fieldVal != 0 && validateTable_abbalReader.FieldValueIsLess(field.Key, minVal))
												{
													HealthCheckerFeedback.LogTableError("abbal", validateTable_abbalReader, String.Format("Field 'abbal.ab_2dcbal' value '{0}' is less than the allowed minimum value '-99999999999' that should be stored in the database field", fieldVal), "id", "Id", firstInvalidValue);
													firstInvalidValue = false;
												}
											}
                                        }

                                        if (DoCheckRule(HealthCheckerRuleTypes.CheckForNumericFieldGreaterThanMaxSqlValue))
                                        {
											if (!validateTable_abbalReader.IsDBNull(field.Key))
											{
												var fieldVal = validateTable_abbalReader.GetDecimalSafe(field.Key);
												decimal maxVal = 999999999999;
												if (fieldVal != 0 && validateTable_abbalReader.FieldValueIsGreater(field.Key, maxVal))
												{
													HealthCheckerFeedback.LogTableError("abbal", validateTable_abbalReader, String.Format("Field 'abbal.ab_2dcbal' value '{0}' is greater than the allowed maximum value '999999999999' that should be stored in the database field", fieldVal), "id", "Id", firstInvalidValue);
													firstInvalidValue = false;
												}
											}
                                        }
                                        break;
                                    case "ab_credits":
                                        // ab_credits and ab_debits use much narrower bounds, -9999
                                        // to 99999. For example, 100000 is reported as too large
                                        // and -10000 as too small, while 0 is skipped before
                                        // either comparison.
                                        if (DoCheckRule(HealthCheckerRuleTypes.CheckForFieldLessThanMinSqlValue))
                                        {
											if (!validateTable_abbalReader.IsDBNull(field.Key))
											{
												var fieldVal = validateTable_abbalReader.GetDecimalSafe(field.Key);
												decimal minVal = -9999;
												if (fieldVal != 0 && validateTable_abbalReader.FieldValueIsLess(field.Key, minVal))
												{
													HealthCheckerFeedback.LogTableError("abbal", validateTable_abbalReader, String.Format("Field 'abbal.ab_credits' value '{0}' is less than the allowed minimum value '-9999' that should be stored in the database field", fieldVal), "id", "Id", firstInvalidValue);
													firstInvalidValue = false;
												}
											}
                                        }

                                        if (DoCheckRule(HealthCheckerRuleTypes.CheckForNumericFieldGreaterThanMaxSqlValue))
                                        {
											if (!validateTable_abbalReader.IsDBNull(field.Key))
											{
												var fieldVal = validateTable_abbalReader.GetDecimalSafe(field.Key);
												decimal maxVal = 99999;
												if (fieldVal != 0 && validateTable_abbalReader.FieldValueIsGreater(field.Key, maxVal))
												{
													HealthCheckerFeedback.LogTableError("abbal", validateTable_abbalReader, String.Format("Field 'abbal.ab_credits' value '{0}' is greater than the allowed maximum value '99999' that should be stored in the database field", fieldVal), "id", "Id", firstInvalidValue);
													firstInvalidValue = false;
												}
											}
                                        }
                                        break;
                                    case "ab_debits":
                                        // Same narrow bounds as ab_credits.
                                        if (DoCheckRule(HealthCheckerRuleTypes.CheckForFieldLessThanMinSqlValue))
                                        {
											if (!validateTable_abbalReader.IsDBNull(field.Key))
											{
												var fieldVal = validateTable_abbalReader.GetDecimalSafe(field.Key);
												decimal minVal = -9999;
												if (fieldVal != 0 && validateTable_abbalReader.FieldValueIsLess(field.Key, minVal))
												{
													HealthCheckerFeedback.LogTableError("abbal", validateTable_abbalReader, String.Format("Field 'abbal.ab_debits' value '{0}' is less than the allowed minimum value '-9999' that should be stored in the database field", fieldVal), "id", "Id", firstInvalidValue);
													firstInvalidValue = false;
												}
											}
                                        }

                                        if (DoCheckRule(HealthCheckerRuleTypes.CheckForNumericFieldGreaterThanMaxSqlValue))
                                        {
											if (!validateTable_abbalReader.IsDBNull(field.Key))
											{
												var fieldVal = validateTable_abbalReader.GetDecimalSafe(field.Key);
												decimal maxVal = 99999;
												if (fieldVal != 0 && validateTable_abbalReader.FieldValueIsGreater(field.Key, maxVal))
												{
													HealthCheckerFeedback.LogTableError("abbal", validateTable_abbalReader, String.Format("Field 'abbal.ab_debits' value '{0}' is greater than the allowed maximum value '99999' that should be stored in the database field", fieldVal), "id", "Id", firstInvalidValue);
													firstInvalidValue = false;
												}
											}
                                        }
                                        break;
                                    case "ab_creval":
                                        // Returns to the wide bounds used by the balance fields.
                                        if (DoCheckRule(HealthCheckerRuleTypes.CheckForFieldLessThanMinSqlValue))
                                        {
											if (!validateTable_abbalReader.IsDBNull(field.Key))
											{
												var fieldVal = validateTable_abbalReader.GetDecimalSafe(field.Key);
												decimal minVal = -99999999999;
												if (fieldVal != 0 && validateTable_abbalReader.FieldValueIsLess(field.Key, minVal))
												{
													HealthCheckerFeedback.LogTableError("abbal", validateTable_abbalReader, String.Format("Field 'abbal.ab_creval' value '{0}' is less than the allowed minimum value '-99999999999' that should be stored in the database field", fieldVal), "id", "Id", firstInvalidValue);
													firstInvalidValue = false;
												}
											}
                                        }

                                        if (DoCheckRule(HealthCheckerRuleTypes.CheckForNumericFieldGreaterThanMaxSqlValue))
                                        {
											if (!validateTable_abbalReader.IsDBNull(field.Key))
											{
												var fieldVal = validateTable_abbalReader.GetDecimalSafe(field.Key);
												decimal maxVal = 999999999999;
												if (fieldVal != 0 && validateTable_abbalReader.FieldValueIsGreater(field.Key, maxVal))
												{
													HealthCheckerFeedback.LogTableError("abbal", validateTable_abbalReader, String.Format("Field 'abbal.ab_creval' value '{0}' is greater than the allowed maximum value '999999999999' that should be stored in the database field", fieldVal), "id", "Id", firstInvalidValue);
													firstInvalidValue = false;
												}
											}
                                        }
                                        break;
                                    case "ab_debval":
                                        // Same wide bounds as ab_creval.
                                        if (DoCheckRule(HealthCheckerRuleTypes.CheckForFieldLessThanMinSqlValue))
                                        {
											if (!validateTable_abbalReader.IsDBNull(field.Key))
											{
												var fieldVal = validateTable_abbalReader.GetDecimalSafe(field.Key);
												decimal minVal = -99999999999;
												if (fieldVal != 0 && validateTable_abbalReader.FieldValueIsLess(field.Key, minVal))
												{
													HealthCheckerFeedback.LogTableError("abbal", validateTable_abbalReader, String.Format("Field 'abbal.ab_debval' value '{0}' is less than the allowed minimum value '-99999999999' that should be stored in the database field", fieldVal), "id", "Id", firstInvalidValue);
													firstInvalidValue = false;
												}
											}
                                        }

                                        if (DoCheckRule(HealthCheckerRuleTypes.CheckForNumericFieldGreaterThanMaxSqlValue))
                                        {
											if (!validateTable_abbalReader.IsDBNull(field.Key))
											{
												var fieldVal = validateTable_abbalReader.GetDecimalSafe(field.Key);
												decimal maxVal = 999999999999;
												if (fieldVal != 0 && validateTable_abbalReader.FieldValueIsGreater(field.Key, maxVal))
												{
													HealthCheckerFeedback.LogTableError("abbal", validateTable_abbalReader, String.Format("Field 'abbal.ab_debval' value '{0}' is greater than the allowed maximum value '999999999999' that should be stored in the database field", fieldVal), "id", "Id", firstInvalidValue);
													firstInvalidValue = false;
												}
											}
                                        }
                                        break;
                                    case "ab_ccval":
                                        // Same wide range, and a zero value again bypasses both
                                        // comparisons.
                                        if (DoCheckRule(HealthCheckerRuleTypes.CheckForFieldLessThanMinSqlValue))
                                        {
											if (!validateTable_abbalReader.IsDBNull(field.Key))
											{
												var fieldVal = validateTable_abbalReader.GetDecimalSafe(field.Key);
												decimal minVal = -99999999999;
												if (fieldVal != 0 && validateTable_abbalReader.FieldValueIsLess(field.Key, minVal))
												{
													HealthCheckerFeedback.LogTableError("abbal", validateTable_abbalReader, String.Format("Field 'abbal.ab_ccval' value '{0}' is less than the allowed minimum value '-99999999999' that should be stored in the database field", fieldVal), "id", "Id", firstInvalidValue);
													firstInvalidValue = false;
												}
											}
                                        }

                                        if (DoCheckRule(HealthCheckerRuleTypes.CheckForNumericFieldGreaterThanMaxSqlValue))
                                        {
											if (!validateTable_abbalReader.IsDBNull(field.Key))
											{
												var fieldVal = validateTable_abbalReader.GetDecimalSafe(field.Key);
												decimal maxVal = 999999999999;
												if (fieldVal != 0 && validateTable_abbalReader.FieldValueIsGreater(field.Key, maxVal))
												{
													HealthCheckerFeedback.LogTableError("abbal", validateTable_abbalReader, String.Format("Field 'abbal.ab_ccval' value '{0}' is greater than the allowed maximum value '999999999999' that should be stored in the database field", fieldVal), "id", "Id", firstInvalidValue);
													firstInvalidValue = false;
												}
											}
                                        }
                                        break;
                                    case "ab_ucval":
                                        // Same wide range as ab_ccval.
                                        if (DoCheckRule(HealthCheckerRuleTypes.CheckForFieldLessThanMinSqlValue))
                                        {
											if (!validateTable_abbalReader.IsDBNull(field.Key))
											{
												var fieldVal = validateTable_abbalReader.GetDecimalSafe(field.Key);
												decimal minVal = -99999999999;
												if (fieldVal != 0 && validateTable_abbalReader.FieldValueIsLess(field.Key, minVal))
												{
													HealthCheckerFeedback.LogTableError("abbal", validateTable_abbalReader, String.Format("Field 'abbal.ab_ucval' value '{0}' is less than the allowed minimum value '-99999999999' that should be stored in the database field", fieldVal), "id", "Id", firstInvalidValue);
													firstInvalidValue = false;
												}
											}
                                        }

                                        if (DoCheckRule(HealthCheckerRuleTypes.CheckForNumericFieldGreaterThanMaxSqlValue))
                                        {
											if (!validateTable_abbalReader.IsDBNull(field.Key))
											{
												var fieldVal = validateTable_abbalReader.GetDecimalSafe(field.Key);
												decimal maxVal = 999999999999;
												if (fieldVal != 0 && validateTable_abbalReader.FieldValueIsGreater(field.Key, maxVal))
												{
													HealthCheckerFeedback.LogTableError("abbal", validateTable_abbalReader, String.Format("Field 'abbal.ab_ucval' value '{0}' is greater than the allowed maximum value '999999999999' that should be stored in the database field", fieldVal), "id", "Id", firstInvalidValue);
													firstInvalidValue = false;
												}
											}
                                        }
                                        break;
                                    case "ab_curbal":
                                        // Same wide range as the other balance fields.
                                        if (DoCheckRule(HealthCheckerRuleTypes.CheckForFieldLessThanMinSqlValue))
                                        {
											if (!validateTable_abbalReader.IsDBNull(field.Key))
											{
												var fieldVal = validateTable_abbalReader.GetDecimalSafe(field.Key);
												decimal minVal = -99999999999;
												if (fieldVal != 0 && validateTable_abbalReader.FieldValueIsLess(field.Key, minVal))
												{
													HealthCheckerFeedback.LogTableError("abbal", validateTable_abbalReader, String.Format("Field 'abbal.ab_curbal' value '{0}' is less than the allowed minimum value '-99999999999' that should be stored in the database field", fieldVal), "id", "Id", firstInvalidValue);
													firstInvalidValue = false;
												}
											}
                                        }

                                        if (DoCheckRule(HealthCheckerRuleTypes.CheckForNumericFieldGreaterThanMaxSqlValue))
                                        {
											if (!validateTable_abbalReader.IsDBNull(field.Key))
											{
												var fieldVal = validateTable_abbalReader.GetDecimalSafe(field.Key);
												decimal maxVal = 999999999999;
												if (fieldVal != 0 && validateTable_abbalReader.FieldValueIsGreater(field.Key, maxVal))
												{
													HealthCheckerFeedback.LogTableError("abbal", validateTable_abbalReader, String.Format("Field 'abbal.ab_curbal' value '{0}' is greater than the allowed maximum value '999999999999' that should be stored in the database field", fieldVal), "id", "Id", firstInvalidValue);
													firstInvalidValue = false;
												}
											}
                                        }
                                        break;
                                    case "ab_recbal":
                                        // Last case, with the same wide range. A field name with
                                        // no case here is simply ignored by the switch.
                                        if (DoCheckRule(HealthCheckerRuleTypes.CheckForFieldLessThanMinSqlValue))
                                        {
											if (!validateTable_abbalReader.IsDBNull(field.Key))
											{
												var fieldVal = validateTable_abbalReader.GetDecimalSafe(field.Key);
												decimal minVal = -99999999999;
												if (fieldVal != 0 && validateTable_abbalReader.FieldValueIsLess(field.Key, minVal))
												{
													HealthCheckerFeedback.LogTableError("abbal", validateTable_abbalReader, String.Format("Field 'abbal.ab_recbal' value '{0}' is less than the allowed minimum value '-99999999999' that should be stored in the database field", fieldVal), "id", "Id", firstInvalidValue);
													firstInvalidValue = false;
												}
											}
                                        }

                                        if (DoCheckRule(HealthCheckerRuleTypes.CheckForNumericFieldGreaterThanMaxSqlValue))
                                        {
											if (!validateTable_abbalReader.IsDBNull(field.Key))
											{
												var fieldVal = validateTable_abbalReader.GetDecimalSafe(field.Key);
												decimal maxVal = 999999999999;
												if (fieldVal != 0 && validateTable_abbalReader.FieldValueIsGreater(field.Key, maxVal))
												{
													HealthCheckerFeedback.LogTableError("abbal", validateTable_abbalReader, String.Format("Field 'abbal.ab_recbal' value '{0}' is greater than the allowed maximum value '999999999999' that should be stored in the database field", fieldVal), "id", "Id", firstInvalidValue);
													firstInvalidValue = false;
												}
											}
                                        }
                                        break;
                                }
                            }                          
                        }

						// Closed after the loop ends normally or after a cancel, and before the
						// duplicate query opens its own reader.
						validateTable_abbalReader.Close();
						validateTable_abbalReader = null;
                    }
                    // Logged even when no reader was obtained, matching the start key above.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.abbal,Summary,Invalid values");
                }

                // The duplicate pass is gated first by its own rule, then by cancellation, by
                // pre-migration mode and by the presence of id. Its timing keys are logged
                // whenever the rule is on, even when one of the inner conditions stops the query
                // from running.
                if (DoCheckRule(HealthCheckerRuleTypes.CheckForDuplicates))
                {
                    HealthCheckerFeedback.LogStartTime("DHC.Table.abbal,Summary,Duplicates");
                    if (!HealthCheckerFeedback.Result.ProcessCancelled)
                        if (!IsPreMigrationHealthCheck)
                            if (allTableFields.Contains("id"))
                            {
                                HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                                // Grouping by id with HAVING count(*) > 1 returns one row per
                                // repeated value, not one per duplicate record. For example, three
                                // rows sharing id 7 produce a single result row and a single
                                // error.
                                OleDbDataReader duplicateValuesReader = Database.GetDataReader("SELECT id, count(*) FROM abbal GROUP BY id HAVING count(*) > 1", "abbal", "");
                                if (duplicateValuesReader != null)
                                {
                                    int recordCount = 0;
                                    while (duplicateValuesReader.Read())
                                    {
                                        // recordCount == 0 is true for the first duplicate and
                                        // again after every 100000, because the counter resets. So
                                        // results 1, 100001, 200001 and so on pass true, and all
                                        // others pass false.
                                        HealthCheckerFeedback.LogTableError("abbal", duplicateValuesReader, "Duplicate values '"+duplicateValuesReader.GetExpression("id")+"' found in 'id'. This should be unique.", "id", "Id", recordCount == 0);
                                        recordCount++;
                                        if (recordCount == 100000) recordCount = 0;
                                    }
                                    // A null reader skips this block, and nothing is logged for
                                    // duplicates beyond the timing keys.
                                    duplicateValuesReader.Close();
                                    duplicateValuesReader = null;
                                }

                            }
                    // Logged whenever the duplicate rule is on, including when the inner checks
                    // prevented the query.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.abbal,Summary,Duplicates");
                }

            }
            // Closes the phase opened at the start on every path through the method.
            HealthCheckerFeedback.LogPhaseEnd();
        }
    }
}
