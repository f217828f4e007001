/*
 * Validates the `search` table of a FoxPro system database and reports bad values through
 * `HealthCheckerFeedback`. It first reads the table's field names and builds three lists: integer
 * fields to read, date fields to range-check, and fields to check for blank or out-of-range
 * values. Each list includes a column only if it exists and, for most checks, only if its rule is
 * enabled. One pass over every record runs those checks. A second query then looks for repeated
 * `id` values. Phase start and end calls, and start and end time markers, bracket each stage so
 * the feedback log can time the invalid-value scan and the duplicate scan separately.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    internal partial class FoxproSystemDatabaseHealthChecker : CoreHealthChecker
    {
        /// <summary>
        /// Checks a single table end to end; nothing is returned, and every finding goes to the
        /// feedback log with the table name "search" and the `id` column as the record identifier.
        /// </summary>
        private void ValidateTable_search()
        {
            // Opens the feedback phase; the matching LogPhaseEnd at the bottom runs even when the
            // table is absent, so every start has an end.
            HealthCheckerFeedback.LogPhaseStart("Table search", "search", "search");

            // A missing table is not treated as a problem here: all checks are skipped and only
            // the phase start and end are logged.
            if (Database.DoesTableExist("search"))
            {
                // The field name list drives every later step, because each check first tests
                // whether its column is in this array, so columns absent from this version of the
                // table are quietly skipped.
                string[] foxproTableFields = Database.GetAllFieldNames("search", "");

                // Integer fields are only read, not compared, so the check catches values the data
                // provider cannot convert, such as a number too large for its field.
                var intCheckFields = new List<string>();
                if (DoCheckRule(HealthCheckerRuleTypes.NegativeIntegerFields) && foxproTableFields.Contains("id")) intCheckFields.Add("id");
                if (DoCheckRule(HealthCheckerRuleTypes.NegativeIntegerFields) && foxproTableFields.Contains("list_seq")) intCheckFields.Add("list_seq");
                if (DoCheckRule(HealthCheckerRuleTypes.NegativeIntegerFields) && foxproTableFields.Contains("result_seq")) intCheckFields.Add("result_seq");

                // Each entry pairs a reader ordinal with a field name; the +1 allows for the recno
                // column that the scan's SELECT puts in front of `*`, so a field at array index 3
                // is read at ordinal 4.
                var dateFields = new List<KeyValuePair<int, string>>();
                if (DoCheckRule(HealthCheckerRuleTypes.WellKnownDateFields) && foxproTableFields.Contains("datecreated")) dateFields.Add(new KeyValuePair<int, string>(foxproTableFields.GetArrayIndex("datecreated") + 1, "datecreated"));
                if (DoCheckRule(HealthCheckerRuleTypes.WellKnownDateFields) && foxproTableFields.Contains("datemodified")) dateFields.Add(new KeyValuePair<int, string>(foxproTableFields.GetArrayIndex("datemodified") + 1, "datemodified"));

                // Unlike the two lists above, these entries are added without a rule test; the
                // rule for each field is tested later inside the switch, per record.
                var potentialNullFields = new List<KeyValuePair<int, string>>();
                if (foxproTableFields.Contains("id")) potentialNullFields.Add(new KeyValuePair<int, string>(foxproTableFields.GetArrayIndex("id") + 1, "id"));
                if (foxproTableFields.Contains("datecreated")) potentialNullFields.Add(new KeyValuePair<int, string>(foxproTableFields.GetArrayIndex("datecreated") + 1, "datecreated"));
                if (foxproTableFields.Contains("datemodified")) potentialNullFields.Add(new KeyValuePair<int, string>(foxproTableFields.GetArrayIndex("datemodified") + 1, "datemodified"));
                if (foxproTableFields.Contains("state")) potentialNullFields.Add(new KeyValuePair<int, string>(foxproTableFields.GetArrayIndex("state") + 1, "state"));
                if (foxproTableFields.Contains("list_seq")) potentialNullFields.Add(new KeyValuePair<int, string>(foxproTableFields.GetArrayIndex("list_seq") + 1, "list_seq"));
                if (foxproTableFields.Contains("result_seq")) potentialNullFields.Add(new KeyValuePair<int, string>(foxproTableFields.GetArrayIndex("result_seq") + 1, "result_seq"));

                // The record scan is only worth running when at least one list has a column to
                // examine; otherwise the whole invalid-value stage, including its timing markers,
                // is skipped.
                if (intCheckFields.Count > 0 || dateFields.Count > 0 || potentialNullFields.Count > 0)
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.search,Summary,Invalid values");

                    // RecNo() adds the physical record number as the first column, which is the
                    // reason for the +1 offsets above; a null reader skips the scan but still logs
                    // the end time.
                    var tableSearchDataReader = Database.GetDataReader("SELECT RecNo() as recno, * FROM search", "search", "");
                    if (tableSearchDataReader != null)
                    {
                        // Progress count check...
                        int itemCount = 0;
                        // Passed to the logging calls and set false after the first logged
                        // problem; it is declared outside the record loop and never set back to
                        // true, so only the first problem logged by these checks in the whole
                        // table carries true.
                        bool recordOutOfScope = true;
                        int progressCount = 0;
                        string tempExpression = string.Empty;

                        // Cancellation is tested before each Read, so a cancelled run stops at the
                        // next record boundary and falls through to close the reader.
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && tableSearchDataReader.Read())
                        {
                            // Collects the integer fields that could not be read for this record,
                            // so the blank and range checks below skip them instead of reading
                            // them again.
                            var intErrorColumns = new List<string>();

                            // Note: int fields cannot contain a NULL value so no need to check for this
                            // parse data reader and validate data...
                            foreach (string intFieldValue in intCheckFields)
                            {
                                try
                                {
                                    // The value itself is thrown away; the read only matters for
                                    // whether it throws.
                                    tempExpression = tableSearchDataReader[intFieldValue].ToString();
                                }
                                catch (InvalidOperationException opEx)
                                {
                                    // The provider's overflow message is matched by its opening
                                    // text and turned into a plainer explanation; any other
                                    // InvalidOperationException is logged with its own message.
                                    if (opEx.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("search", tableSearchDataReader, "Cannot read value from 'search." + intFieldValue + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", recordOutOfScope);
                                    else
                                        HealthCheckerFeedback.LogTableError("search", tableSearchDataReader, "Cannot read value from 'search." + intFieldValue + "'. Reason: " + opEx.Message + ".", "id", "Id", recordOutOfScope);

                                    // Only this catch marks the column as errored, so the switch
                                    // below leaves this field alone for the current record.
                                    intErrorColumns.Add(intFieldValue);
                                    recordOutOfScope = false;
                                }
                                catch (Exception ex)
                                {
                                    // For other exceptions the field is logged but not added to
                                    // intErrorColumns, so the later checks still run on it.
                                    HealthCheckerFeedback.LogTableError("search", tableSearchDataReader, "Cannot read value from 'search." + intFieldValue + "'. Reason: " + ex.Message + ".", "id", "Id", recordOutOfScope);
                                    recordOutOfScope = false;
                                }

                                // The counter rises once for each integer field read, not once per
                                // record; with all three integer fields present, a batch message
                                // appears about every 33,334 records.
                                itemCount++;
                                if (itemCount == 100000)
                                {
                                    progressCount++;
                                    HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", progressCount));
                                    itemCount = 0;
                                }
                            }

                            // A null date is allowed here and is left to the blank checks below;
                            // only non-null dates are range-checked.
                            foreach (KeyValuePair<int, string> dateFieldValue in dateFields)
                            {
                                // The year 1899 gate lets most dates pass after a single read. A
                                // date in year 1600 is logged as an error (before 1753), a date in
                                // year 1850 gets a warning, and a date in year 1950 is not logged.
                                if (!tableSearchDataReader.IsDBNull(dateFieldValue.Key) && tableSearchDataReader.GetDateTime(dateFieldValue.Key).Year < 1899)
                                {
                                    DateTime dateValue = tableSearchDataReader.GetDateTime(dateFieldValue.Key);
                                    // These calls pass a literal true instead of recordOutOfScope
                                    // and do not clear it, so date findings do not affect how
                                    // later findings are flagged.
                                    if (dateValue.Year < 1753)
                                        HealthCheckerFeedback.LogTableError("search", tableSearchDataReader, "Invalid date '" + dateValue.ToString("dd/MM/yyyy") + "' in field '" + dateFieldValue.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("search", tableSearchDataReader, "Suspect date '" + dateValue.ToString("dd/MM/yyyy") + "' in field '" + dateFieldValue.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                }
                            }

                            // Computed once per record; when `state` reads as "2", blank-field
                            // findings for the record are downgraded from errors to warnings. If
                            // the table has no state column, the value is false and blanks are
                            // errors.
                            bool canNullCheckColumn = foxproTableFields.Contains("state") && tableSearchDataReader["state"].ToString() == "2";

                            // Runs in the order the fields were added to potentialNullFields, and
                            // each case tests its own rule, so turning one rule off removes only
                            // those cases.
                            foreach (KeyValuePair<int, string> nullCheckField in potentialNullFields)
                            {
                                // Ignore the field if it is in an error state
                                if (!intErrorColumns.Contains(nullCheckField.Value))
                                {
                                    switch (nullCheckField.Value)
                                    {
                                        case "id":
                                            if (DoCheckRule(HealthCheckerRuleTypes.NotBlankWellKnownFields))
                                            {
                                                // `&&` binds tighter than `||`, so a null id is
                                                // always flagged, while an id of 0 is flagged only
                                                // outside a pre-migration check.
                                                if (tableSearchDataReader.IsDBNull(nullCheckField.Key) || tableSearchDataReader.GetDecimalSafe(nullCheckField.Key) == 0 && !IsPreMigrationHealthCheck)
                                                {
                                                    if (canNullCheckColumn) HealthCheckerFeedback.LogTableWarning("search", tableSearchDataReader, "Field 'search.id' value is empty but should have a value", "id", "Id", recordOutOfScope);
                                                    else HealthCheckerFeedback.LogTableError("search", tableSearchDataReader, "Field 'search.id' value is empty but should have a value", "id", "Id", recordOutOfScope);
                                                    recordOutOfScope = false;
                                                }
                                            }
                                            break;
                                        case "datecreated":
                                            if (DoCheckRule(HealthCheckerRuleTypes.NotBlankWellKnownFields))
                                            {
                                                // A date counts as empty either when it is null or
                                                // when it equals VariantBlankDate, so both forms of
                                                // a blank FoxPro date are caught.
                                                if (tableSearchDataReader.IsDBNull(nullCheckField.Key) || tableSearchDataReader.GetDateTime(nullCheckField.Key) == VariantBlankDate)
                                                {
                                                    if (canNullCheckColumn) HealthCheckerFeedback.LogTableWarning("search", tableSearchDataReader, "Field 'search.datecreated' value is empty but should have a value", "id", "Id", recordOutOfScope);
                                                    else HealthCheckerFeedback.LogTableError("search", tableSearchDataReader, "Field 'search.datecreated' value is empty but should have a value", "id", "Id", recordOutOfScope);
                                                    recordOutOfScope = false;
                                                }
                                            }
                                            break;
                                        case "datemodified":
                                            if (DoCheckRule(HealthCheckerRuleTypes.NotBlankWellKnownFields))
                                            {
                                                if (tableSearchDataReader.IsDBNull(nullCheckField.Key) || tableSearchDataReader.GetDateTime(nullCheckField.Key) == VariantBlankDate)
                                                {
                                                    if (canNullCheckColumn) HealthCheckerFeedback.LogTableWarning("search", tableSearchDataReader, "Field 'search.datemodified' value is empty but should have a value", "id", "Id", recordOutOfScope);
                                                    else HealthCheckerFeedback.LogTableError("search", tableSearchDataReader, "Field 'search.datemodified' value is empty but should have a value", "id", "Id", recordOutOfScope);
                                                    recordOutOfScope = false;
                                                }
                                            }
                                            break;
                                        case "state":
                                            if (DoCheckRule(HealthCheckerRuleTypes.NotBlankWellKnownFields))
                                            {
                                                // A state of 0 is treated the same as null; this
                                                // case therefore also reports a blank state even on
                                                // records where canNullCheckColumn is false.
                                                if (tableSearchDataReader.IsDBNull(nullCheckField.Key) || tableSearchDataReader.GetInt16Safe(nullCheckField.Key) == 0)
                                                {
                                                    if (canNullCheckColumn) HealthCheckerFeedback.LogTableWarning("search", tableSearchDataReader, "Field 'search.state' value is empty but should have a value", "id", "Id", recordOutOfScope);
                                                    else HealthCheckerFeedback.LogTableError("search", tableSearchDataReader, "Field 'search.state' value is empty but should have a value", "id", "Id", recordOutOfScope);
                                                    recordOutOfScope = false;
                                                }
                                            }
                                            break;
                                        case "list_seq":
                                            // The sequence fields skip the blank test entirely;
                                            // they are only range-checked, and only when not null.
                                            if (DoCheckRule(HealthCheckerRuleTypes.UnexpectedNegatives))
                                            {
                                                if (!tableSearchDataReader.IsDBNull(nullCheckField.Key))
                                                {
                                                    decimal itemValue = tableSearchDataReader.GetDecimalSafe(nullCheckField.Key);
                                                    decimal itemMinimum = new decimal(-99);
                                                    // Zero skips the comparison. With a minimum of -99,
                                                    // a list_seq of -150 is logged, while -50 or 0 is
                                                    // not.
                                                    bool isLess = (itemValue == 0) ? false : tableSearchDataReader.FieldValueIsLess(nullCheckField.Key, itemMinimum);
                                                    if (isLess)
                                                    {
                                                        HealthCheckerFeedback.LogTableError("search", tableSearchDataReader, string.Format("Field 'search.list_seq' value '{0}' is less than the allowed minimum value '-99' that should be stored in the database field", itemValue), "id", "Id", recordOutOfScope);
                                                        recordOutOfScope = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.UnexpectedMaximums))
                                            {
                                                if (!tableSearchDataReader.IsDBNull(nullCheckField.Key))
                                                {
                                                    decimal itemValue = tableSearchDataReader.GetDecimalSafe(nullCheckField.Key);
                                                    decimal itemMaximum = new decimal(999);
                                                    // Mirrors the minimum check with an upper bound of
                                                    // 999; a value of 1200 is logged, 999 is not.
                                                    bool isGreater = (itemValue == 0) ? false : tableSearchDataReader.FieldValueIsGreater(nullCheckField.Key, itemMaximum);
                                                    if (isGreater)
                                                    {
                                                        HealthCheckerFeedback.LogTableError("search", tableSearchDataReader, string.Format("Field 'search.list_seq' value '{0}' is greater than the allowed maximum value '999' that should be stored in the database field", itemValue), "id", "Id", recordOutOfScope);
                                                        recordOutOfScope = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "result_seq":
                                            // result_seq uses the same -99 to 999 limits and the
                                            // same zero short-circuit as list_seq, with its own
                                            // field name in the message.
                                            if (DoCheckRule(HealthCheckerRuleTypes.UnexpectedNegatives))
                                            {
                                                if (!tableSearchDataReader.IsDBNull(nullCheckField.Key))
                                                {
                                                    decimal itemValue = tableSearchDataReader.GetDecimalSafe(nullCheckField.Key);
                                                    decimal itemMinimum = new decimal(-99);
                                                    bool isLess = (itemValue == 0) ? false : tableSearchDataReader.FieldValueIsLess(nullCheckField.Key, itemMinimum);
                                                    if (isLess)
                                                    {
                                                        HealthCheckerFeedback.LogTableError("search", tableSearchDataReader, string.Format("Field 'search.result_seq' value '{0}' is less than the allowed minimum value '-99' that should be stored in the database field", itemValue), "id", "Id", recordOutOfScope);
                                                        recordOutOfScope = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.UnexpectedMaximums))
                                            {
                                                if (!tableSearchDataReader.IsDBNull(nullCheckField.Key))
                                                {
                                                    decimal itemValue = tableSearchDataReader.GetDecimalSafe(nullCheckField.Key);
                                                    decimal itemMaximum = new decimal(999);
                                                    bool isGreater = (itemValue == 0) ? false : tableSearchDataReader.FieldValueIsGreater(nullCheckField.Key, itemMaximum);
                                                    if (isGreater)
                                                    {
                                                        HealthCheckerFeedback.LogTableError("search", tableSearchDataReader, string.Format("Field 'search.result_seq' value '{0}' is greater than the allowed maximum value '999' that should be stored in the database field", itemValue), "id", "Id", recordOutOfScope);
                                                        recordOutOfScope = false;
                                                    }
                                                }
                                            }
                                            break;
                                    }
                                }
                            }
                        }

                        // Closing here releases the reader before the duplicate query opens a
                        // second reader under the same local name in another scope.
                        tableSearchDataReader.Close();
                        tableSearchDataReader = null;
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.search,Summary,Invalid values");
                }

                // The duplicate stage is controlled only by its own rule; it runs whether or not
                // the invalid-value scan took place.
                if (DoCheckRule(HealthCheckerRuleTypes.ExpectedIDsAreUnique))
                {
                    HealthCheckerFeedback.LogStartTime("DHC.Table.search,Summary,Duplicates");

                    // Duplicate primary key rules
                    if (!HealthCheckerFeedback.Result.ProcessCancelled)
                    {
                        // Duplicate ids are not checked in a pre-migration run; the timing markers
                        // around this block are still written.
                        if (!IsPreMigrationHealthCheck)
                        {
                            if (foxproTableFields.Contains("id"))
                            {
                                HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

                                // Each returned row stands for one id value that appears more than
                                // once, not for each duplicated record, so three records sharing
                                // id 7 produce one message.
                                var tableSearchDataReader = Database.GetDataReader("SELECT id, count(*) FROM search GROUP BY id HAVING count(*) > 1", "search", "");
                                if (tableSearchDataReader != null)
                                {
                                    // Progress count check...
                                    int itemCount = 0;

                                    while (tableSearchDataReader.Read())
                                    {
                                        // `itemCount == 0` is true for the first duplicate row,
                                        // and again after each wrap at 100000, so only those rows
                                        // get the true flag.
                                        HealthCheckerFeedback.LogTableError("search", tableSearchDataReader, "Duplicate values '" + tableSearchDataReader.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", (itemCount == 0));
                                        itemCount++;
                                        // The counter only wraps and produces no progress message;
                                        // this loop also does not test for cancellation between
                                        // rows.
                                        if (itemCount == 100000) itemCount = 0;
                                    }

                                    tableSearchDataReader.Close();
                                    tableSearchDataReader = null;
                                }
                            }
                        }
                    }

                    // Written even when the process was cancelled or the check was skipped, so
                    // every start time in this stage has a matching end time.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.search,Summary,Duplicates");
                }

            }

            // Closes the phase opened at the top on every path through the method.
            HealthCheckerFeedback.LogPhaseEnd();
        }
    }
}
