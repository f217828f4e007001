/*
 * Checks the lmess table row by row and reports what it finds through HealthCheckerFeedback, all
 * inside one phase opened by LogPhaseStart and closed by LogPhaseEnd. It first builds three lists
 * from the columns the table actually has. The first lists columns whose raw read is probed for
 * provider errors. The second lists date columns checked for very old values. The third lists
 * columns checked for missing or out-of-range values. One pass over a reader that puts RecNo()
 * first runs all three checks on each row, and a separate GROUP BY query then reports repeated id
 * values. DoCheckRule and IsPreMigrationHealthCheck decide which checks run.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.ComponentModel.Composition;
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
        /// Runs every lmess check and returns nothing; it only reads data and writes findings to
        /// the feedback object. When the table does not exist, only the phase start and end are
        /// logged. A column missing from the table is left out of every list, so a table with fewer
        /// columns is checked only on the columns it has, and no finding is raised for the absent
        /// ones.
        /// </summary>
        private void ValidateTable_lmess()
        {
            // Opens the feedback phase for this table. The LogPhaseEnd call at the bottom sits
            // outside the table-exists test, so the start and end are paired on both paths.
            HealthCheckerFeedback.LogPhaseStart("Table lmess", "lmess", "EDI Messages");

            // Check if table exists
            if (Database.DoesTableExist("lmess"))
            {
                // Get the list of field names that the table has
                string[] fields = Database.GetAllFieldNames("lmess", "");

                // Create list of numeric fields that we are interested in
                List<string> fieldsToProcess = new List<string>();
                // A probe entry needs both the CheckInvalidValue rule and the column to be
                // present. Names are stored without an ordinal because the row loop reads them by
                // name through reader[name], which the extra recno column does not affect. The
                // list can hold id, the eighteen lm_level columns and lm_slength, in this order,
                // which is also the order in which read failures are logged for one row.
                if (DoCheckRule(HealthCheckerRuleTypes.CheckInvalidValue) && fields.Contains("id")) fieldsToProcess.Add("id");
                // The v-suffixed level columns are probed the same way as id; the probe has no
                // range, since the range limits are applied later in the switch.
                if (DoCheckRule(HealthCheckerRuleTypes.CheckInvalidValue) && fields.Contains("lm_level1v")) fieldsToProcess.Add("lm_level1v");
                if (DoCheckRule(HealthCheckerRuleTypes.CheckInvalidValue) && fields.Contains("lm_level2v")) fieldsToProcess.Add("lm_level2v");
                if (DoCheckRule(HealthCheckerRuleTypes.CheckInvalidValue) && fields.Contains("lm_level3v")) fieldsToProcess.Add("lm_level3v");
                if (DoCheckRule(HealthCheckerRuleTypes.CheckInvalidValue) && fields.Contains("lm_level4v")) fieldsToProcess.Add("lm_level4v");
                if (DoCheckRule(HealthCheckerRuleTypes.CheckInvalidValue) && fields.Contains("lm_level5v")) fieldsToProcess.Add("lm_level5v");
                if (DoCheckRule(HealthCheckerRuleTypes.CheckInvalidValue) && fields.Contains("lm_level6v")) fieldsToProcess.Add("lm_level6v");
                if (DoCheckRule(HealthCheckerRuleTypes.CheckInvalidValue) && fields.Contains("lm_level7v")) fieldsToProcess.Add("lm_level7v");
                if (DoCheckRule(HealthCheckerRuleTypes.CheckInvalidValue) && fields.Contains("lm_level8v")) fieldsToProcess.Add("lm_level8v");
                if (DoCheckRule(HealthCheckerRuleTypes.CheckInvalidValue) && fields.Contains("lm_level9v")) fieldsToProcess.Add("lm_level9v");
                // The f-suffixed level columns start here. They are probed exactly like the v
                // columns, although their later range limits are 0 to 9 instead of -9 to 99.
                if (DoCheckRule(HealthCheckerRuleTypes.CheckInvalidValue) && fields.Contains("lm_level1f")) fieldsToProcess.Add("lm_level1f");
                if (DoCheckRule(HealthCheckerRuleTypes.CheckInvalidValue) && fields.Contains("lm_level2f")) fieldsToProcess.Add("lm_level2f");
                if (DoCheckRule(HealthCheckerRuleTypes.CheckInvalidValue) && fields.Contains("lm_level3f")) fieldsToProcess.Add("lm_level3f");
                if (DoCheckRule(HealthCheckerRuleTypes.CheckInvalidValue) && fields.Contains("lm_level4f")) fieldsToProcess.Add("lm_level4f");
                if (DoCheckRule(HealthCheckerRuleTypes.CheckInvalidValue) && fields.Contains("lm_level5f")) fieldsToProcess.Add("lm_level5f");
                if (DoCheckRule(HealthCheckerRuleTypes.CheckInvalidValue) && fields.Contains("lm_level6f")) fieldsToProcess.Add("lm_level6f");
                if (DoCheckRule(HealthCheckerRuleTypes.CheckInvalidValue) && fields.Contains("lm_level7f")) fieldsToProcess.Add("lm_level7f");
                if (DoCheckRule(HealthCheckerRuleTypes.CheckInvalidValue) && fields.Contains("lm_level8f")) fieldsToProcess.Add("lm_level8f");
                if (DoCheckRule(HealthCheckerRuleTypes.CheckInvalidValue) && fields.Contains("lm_level9f")) fieldsToProcess.Add("lm_level9f");
                // lm_slength is the last probe entry. If reading it raises
                // InvalidOperationException on some row, its name goes into badFields and its
                // range check is skipped for that row.
                if (DoCheckRule(HealthCheckerRuleTypes.CheckInvalidValue) && fields.Contains("lm_slength")) fieldsToProcess.Add("lm_slength");

                // Create list of DateTime fields that we are interested in and add the field number for indexed access
                List<KeyValuePair<int, string>> dateFieldsToProcess = new List<KeyValuePair<int, string>>();
                // Date entries store the reader ordinal as well as the name, because IsDBNull and
                // GetDateTime take an ordinal. The +1 allows for the recno column that the SELECT
                // below places at ordinal 0. For example, if datecreated is at index 1 of fields,
                // it is read at ordinal 2. GetArrayIndex is called only after Contains has
                // succeeded, so it is never asked for an absent name.
                if (DoCheckRule(HealthCheckerRuleTypes.CheckBadDate) && fields.Contains("datecreated")) dateFieldsToProcess.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datecreated") + 1, "datecreated"));
                // datemodified follows the same pattern as datecreated and appears again in the
                // missing-value list, so one row can be reported for both an old date and a blank
                // date in this column.
                if (DoCheckRule(HealthCheckerRuleTypes.CheckBadDate) && fields.Contains("datemodified")) dateFieldsToProcess.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datemodified") + 1, "datemodified"));
                // lm_rdate gets only the old-date check. It is not in the missing-value list, so a
                // null lm_rdate raises nothing.
                if (DoCheckRule(HealthCheckerRuleTypes.CheckBadDate) && fields.Contains("lm_rdate")) dateFieldsToProcess.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("lm_rdate") + 1, "lm_rdate"));
                // sq_crdate, like lm_rdate and sq_amdate, is checked only for very old values,
                // never for being blank.
                if (DoCheckRule(HealthCheckerRuleTypes.CheckBadDate) && fields.Contains("sq_crdate")) dateFieldsToProcess.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("sq_crdate") + 1, "sq_crdate"));
                // This is the last date entry. With CheckBadDate disabled the date list stays
                // empty and the per-row date loop does nothing.
                if (DoCheckRule(HealthCheckerRuleTypes.CheckBadDate) && fields.Contains("sq_amdate")) dateFieldsToProcess.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("sq_amdate") + 1, "sq_amdate"));

                // Create list of fields to be reported if they are empty
                List<KeyValuePair<int, string>> validationFields = new List<KeyValuePair<int, string>>();
                // Unlike the two lists above, entries here are added whenever the column exists,
                // with no rule test. Each switch case tests its own rule per row, so with every
                // rule off these columns are still visited but produce no report. The ordinal uses
                // the same +1 shift for the recno column.
                if (fields.Contains("id")) validationFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("id") + 1, "id"));
                // datecreated is in both this list and the date list. Here it is checked only for
                // null or for equality with VariantBlankDate, not for age.
                if (fields.Contains("datecreated")) validationFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datecreated") + 1, "datecreated"));
                // datemodified gets the same blank-date check as datecreated.
                if (fields.Contains("datemodified")) validationFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datemodified") + 1, "datemodified"));
                // state is checked for null or zero in the switch. It is also read by name once
                // per row to compute verifyInvalidZero before this list is walked.
                if (fields.Contains("state")) validationFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("state") + 1, "state"));
                // lm_level1v to lm_level9v are given the range -9 to 99 in the switch. Adding them
                // here does not depend on CheckInvalidValue, so range checks run even when the
                // probe list leaves them out.
                if (fields.Contains("lm_level1v")) validationFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("lm_level1v") + 1, "lm_level1v"));
                if (fields.Contains("lm_level2v")) validationFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("lm_level2v") + 1, "lm_level2v"));
                if (fields.Contains("lm_level3v")) validationFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("lm_level3v") + 1, "lm_level3v"));
                if (fields.Contains("lm_level4v")) validationFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("lm_level4v") + 1, "lm_level4v"));
                if (fields.Contains("lm_level5v")) validationFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("lm_level5v") + 1, "lm_level5v"));
                if (fields.Contains("lm_level6v")) validationFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("lm_level6v") + 1, "lm_level6v"));
                if (fields.Contains("lm_level7v")) validationFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("lm_level7v") + 1, "lm_level7v"));
                if (fields.Contains("lm_level8v")) validationFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("lm_level8v") + 1, "lm_level8v"));
                if (fields.Contains("lm_level9v")) validationFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("lm_level9v") + 1, "lm_level9v"));
                // lm_level1f to lm_level9f are given the narrower range 0 to 9 in the switch.
                if (fields.Contains("lm_level1f")) validationFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("lm_level1f") + 1, "lm_level1f"));
                if (fields.Contains("lm_level2f")) validationFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("lm_level2f") + 1, "lm_level2f"));
                if (fields.Contains("lm_level3f")) validationFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("lm_level3f") + 1, "lm_level3f"));
                if (fields.Contains("lm_level4f")) validationFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("lm_level4f") + 1, "lm_level4f"));
                if (fields.Contains("lm_level5f")) validationFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("lm_level5f") + 1, "lm_level5f"));
                if (fields.Contains("lm_level6f")) validationFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("lm_level6f") + 1, "lm_level6f"));
                if (fields.Contains("lm_level7f")) validationFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("lm_level7f") + 1, "lm_level7f"));
                if (fields.Contains("lm_level8f")) validationFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("lm_level8f") + 1, "lm_level8f"));
                if (fields.Contains("lm_level9f")) validationFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("lm_level9f") + 1, "lm_level9f"));
                // lm_slength shares the -9 to 99 range of the v columns.
                if (fields.Contains("lm_slength")) validationFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("lm_slength") + 1, "lm_slength"));


                // Read whole table
                if (fieldsToProcess.Count > 0 || dateFieldsToProcess.Count > 0 || validationFields.Count > 0)
                {
                    // A single message covers the whole row pass, whichever of the three lists
                    // caused it to run.
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    // Starts the timer under this key. The matching LogEndTime sits after the
                    // null-reader test, so timing is closed even when no reader is returned.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.lmess,Summary,Invalid values");
                    // RecNo() as recno puts the physical record number at ordinal 0 and moves
                    // every table column up by one, which is why the date and validation lists
                    // carry index + 1.
                    OleDbDataReader reader = Database.GetDataReader("SELECT RecNo() as recno, * FROM lmess", "lmess", "");
                    // When no reader is returned, the row checks are skipped and no finding is
                    // logged for this pass.
                    if (reader != null)
                    {
                        // Counts toward the batch progress message. It is incremented inside the
                        // probe loop, once per probed field, so with all 20 probe columns present
                        // it reaches 100000 after 5000 rows.
                        int rowCount = 0;
                        // Passed as the last argument to the table error and warning calls for
                        // read failures, missing values and range breaches. It starts true and
                        // each of those findings sets it to false.
                        bool isCleanRow = true;
                        // Numbers the progress messages; the first message shown is batch 1.
                        int batchNo = 0;
                        // Receives the string form of each probed value. The assignment is what
                        // forces the provider to convert the raw column.
                        string val = string.Empty;

                        // loop through the records
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && reader.Read())
                        {
                            // Rebuilt for each row. It lists the columns whose read raised
                            // InvalidOperationException, so the switch can skip them and avoid
                            // reading an unconvertible value a second time through GetDecimalSafe
                            // or the range helpers.
                            List<string> badFields = new List<string>();
                            // check and collect all the numeric fields
                            foreach (string name in fieldsToProcess)
                            {
                                // Reading through the indexer makes the provider convert the
                                // stored value. A stored number too large for its declared column
                                // surfaces here as an exception that is caught and logged, instead
                                // of escaping from the range checks later.
                                try
                                {
                                    // Only the read and its conversion matter here; the text
                                    // itself is not compared with anything.
                                    val = reader[name].ToString();
                                }
                                catch (InvalidOperationException opEx)
                                {
                                    // Matches the start of the provider's message for a decimal it
                                    // cannot convert and logs a specific overflow-style
                                    // explanation. Any other InvalidOperationException is logged
                                    // with its own message.
                                    if (opEx.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("lmess", reader, $"Cannot read value from 'lmess.{name}'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", isCleanRow);
                                    else
                                        HealthCheckerFeedback.LogTableError("lmess", reader, $"Cannot read value from 'lmess.{name}'. Reason: {opEx.Message}.", "id", "Id", isCleanRow);
                                    // Recording the name makes the validation loop below skip this
                                    // column for the current row.
                                    badFields.Add(name);
                                    // The row is now marked, so later findings for this row are
                                    // passed false in their last argument.
                                    isCleanRow = false;
                                }
                                catch (Exception ex)
                                {
                                    // Other exceptions are logged with their message and mark the
                                    // row. The name is not added to badFields, so the switch still
                                    // evaluates that column.
                                    HealthCheckerFeedback.LogTableError("lmess", reader, $"Cannot read value from 'lmess.{name}'. Reason: {ex.Message}.", "id", "Id", isCleanRow);
                                    isCleanRow = false;
                                }

                                // Worked example: with 20 probe columns, the 5000th row brings
                                // rowCount to 100000, which logs batch 1 and resets the counter.
                                rowCount++;
                                // Log some feedback
                                if (rowCount == 100000)
                                {
                                    // batchNo only grows, so the messages read batch 1, batch 2
                                    // and so on through the pass.
                                    batchNo++;
                                    // Gives progress feedback during long scans of big tables.
                                    HealthCheckerFeedback.LogPhaseMessage($"Checking for invalid values batch {batchNo}");
                                    // The reset keeps the test an exact equality at each 100000.
                                    rowCount = 0;
                                }
                            }

                            // Check all the date fields
                            foreach (KeyValuePair<int, string> date in dateFieldsToProcess)
                            {
                                // Null dates are skipped because GetDateTime on a DBNull column
                                // would throw. Blank dates that are not null are handled by the
                                // missing-value checks instead.
                                if (!reader.IsDBNull(date.Key))
                                {
                                    // Only years 1 to 1898 go further; any date from 1899 onward
                                    // passes. Example: 15/03/1850 is logged as a suspect-date
                                    // warning, and 15/03/1700 as an invalid-date error.
                                    if (reader.GetDateTime(date.Key).Year < 1899)
                                    {
                                        // Read again into a local so the same value can be tested
                                        // and formatted as dd/MM/yyyy in the message.
                                        DateTime d = reader.GetDateTime(date.Key);
                                        // Years below 1753 are errors and years 1753 to 1898 are
                                        // warnings. Both calls pass true as the last argument,
                                        // whatever isCleanRow holds.
                                        if (d.Year < 1753)
                                            HealthCheckerFeedback.LogTableError("lmess", reader, $"Invalid date '{d:dd/MM/yyyy}' in field '{date.Value}'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                        else
                                            HealthCheckerFeedback.LogTableWarning("lmess", reader, $"Suspect date '{d:dd/MM/yyyy}' in field '{date.Value}'. Very old date encountered.", "id", "Unique ID", true);
                                    }
                                }
                            }

                            // True only when a state column exists and its text is "2". In that
                            // case the missing-value findings for id, datecreated, datemodified
                            // and state are logged as warnings instead of errors. Range findings
                            // are not affected. The value is read by name, so the recno shift does
                            // not matter.
                            bool verifyInvalidZero = (fields.Contains("state") && reader["state"].ToString() == "2");
                            // Check and process all the required fields
                            foreach (KeyValuePair<int, string> field in validationFields)
                            {
                                // Don't validate the file if it has already been identified as having an invalid value
                                if (!badFields.Contains(field.Value))
                                {
                                    // Dispatch is by column name. Every name added to
                                    // validationFields has a case, so every entry reaches one of
                                    // the checks below.
                                    switch (field.Value)
                                    {
                                        // id counts as missing when it is null, or when it is zero
                                        // and this is not a pre-migration check. Example: id 0 is
                                        // reported in a normal run, while in a pre-migration run
                                        // only a null id is reported.
                                        case "id":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckMissingValue))
                                            {
                                                // The || short-circuits, so GetDecimalSafe is not
                                                // called on a null id.
                                                if (reader.IsDBNull(field.Key) || (reader.GetDecimalSafe(field.Key) == default(decimal) && !IsPreMigrationHealthCheck))
                                                {
                                                    // The same text is logged either way; only the
                                                    // severity changes with verifyInvalidZero.
                                                    if (verifyInvalidZero)
                                                        HealthCheckerFeedback.LogTableWarning("lmess", reader, $"Field 'lmess.id' value is empty but should have a value", "id", "Id", isCleanRow);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("lmess", reader, $"Field 'lmess.id' value is empty but should have a value", "id", "Id", isCleanRow);
                                                    // Clearing the flag here changes the last argument
                                                    // passed to every later finding on this row.
                                                    isCleanRow = false;
                                                }
                                            }
                                            break;
                                        // datecreated counts as missing when it is null or equals
                                        // VariantBlankDate exactly, date and time both. Any other
                                        // date passes, even one in year 1.
                                        case "datecreated":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckMissingValue))
                                            {
                                                // The null test comes first, so GetDateTime is only
                                                // called on a value that is present.
                                                if (reader.IsDBNull(field.Key) || reader.GetDateTime(field.Key) == this.VariantBlankDate)
                                                {
                                                    if (verifyInvalidZero)
                                                        HealthCheckerFeedback.LogTableWarning("lmess", reader, $"Field 'lmess.datecreated' value is empty but should have a value", "id", "Id", isCleanRow);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("lmess", reader, $"Field 'lmess.datecreated' value is empty but should have a value", "id", "Id", isCleanRow);
                                                    isCleanRow = false;
                                                }
                                            }
                                            break;
                                        // datemodified follows exactly the same blank rule and
                                        // severity choice as datecreated.
                                        case "datemodified":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckMissingValue))
                                            {
                                                // The comparison uses the instance's
                                                // VariantBlankDate, so what counts as blank depends
                                                // on that value and not on anything in this method.
                                                if (reader.IsDBNull(field.Key) || reader.GetDateTime(field.Key) == this.VariantBlankDate)
                                                {
                                                    if (verifyInvalidZero)
                                                        HealthCheckerFeedback.LogTableWarning("lmess", reader, $"Field 'lmess.datemodified' value is empty but should have a value", "id", "Id", isCleanRow);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("lmess", reader, $"Field 'lmess.datemodified' value is empty but should have a value", "id", "Id", isCleanRow);
                                                    isCleanRow = false;
                                                }
                                            }
                                            break;
                                        // state counts as missing when it is null or GetInt16Safe
                                        // gives 0. Because verifyInvalidZero needs the text "2", a
                                        // state of 0 never makes it true, so a zero state is
                                        // always logged as an error.
                                        case "state":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckMissingValue))
                                            {
                                                // The null test comes before GetInt16Safe, as in the
                                                // other missing-value checks.
                                                if (reader.IsDBNull(field.Key) || reader.GetInt16Safe(field.Key) == 0)
                                                {
                                                    if (verifyInvalidZero)
                                                        HealthCheckerFeedback.LogTableWarning("lmess", reader, $"Field 'lmess.state' value is empty but should have a value", "id", "Id", isCleanRow);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("lmess", reader, $"Field 'lmess.state' value is empty but should have a value", "id", "Id", isCleanRow);
                                                    isCleanRow = false;
                                                }
                                            }
                                            break;
                                        // lm_level1v must lie between -9 and 99. Null values and
                                        // zero are skipped by the guards. Example: -12 gives the
                                        // less-than error, 150 gives the greater-than error, and 0
                                        // or 50 gives nothing.
                                        case "lm_level1v":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckValueLessThanMinimum))
                                            {
                                                if (!reader.IsDBNull(field.Key))
                                                {
                                                    // Read once for the comparison guard and the message
                                                    // text. The comparison itself is made by
                                                    // FieldValueIsLess on the same ordinal.
                                                    decimal val1 = reader.GetDecimalSafe(field.Key);
                                                    decimal min1 = -9;
                                                    // The default(decimal) test excludes zero before
                                                    // comparing. For this column 0 lies inside the range
                                                    // anyway.
                                                    if (val1 != default(decimal) && reader.FieldValueIsLess<decimal>(field.Key, min1))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("lmess", reader, $"Field 'lmess.lm_level1v' value '{val1}' is less than the allowed minimum value '-9' that should be stored in the database field", "id", "Id", isCleanRow);
                                                        isCleanRow = false;
                                                    }
                                                }
                                            }
                                            // The maximum check runs independently under its own
                                            // rule. Since -9 is below 99, one value can break at
                                            // most one of the two limits.
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckValueGreaterThanMaximum))
                                            {
                                                if (!reader.IsDBNull(field.Key))
                                                {
                                                    decimal val2 = reader.GetDecimalSafe(field.Key);
                                                    decimal max2 = 99;
                                                    // The value 99 itself passes; only values above it
                                                    // are reported.
                                                    if (val2 != default(decimal) && reader.FieldValueIsGreater<decimal>(field.Key, max2))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("lmess", reader, $"Field 'lmess.lm_level1v' value '{val2}' is greater than the allowed maximum value '99' that should be stored in the database field", "id", "Id", isCleanRow);
                                                        isCleanRow = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // lm_level2v has the same -9 to 99 limits. Example: -9
                                        // passes, while -9.5 is below the minimum and is reported.
                                        case "lm_level2v":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckValueLessThanMinimum))
                                            {
                                                if (!reader.IsDBNull(field.Key))
                                                {
                                                    decimal val3 = reader.GetDecimalSafe(field.Key);
                                                    decimal min3 = -9;
                                                    if (val3 != default(decimal) && reader.FieldValueIsLess<decimal>(field.Key, min3))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("lmess", reader, $"Field 'lmess.lm_level2v' value '{val3}' is less than the allowed minimum value '-9' that should be stored in the database field", "id", "Id", isCleanRow);
                                                        isCleanRow = false;
                                                    }
                                                }
                                            }
                                            // Example: 99.5 for lm_level2v is above 99 and is
                                            // reported with that value in the message.
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckValueGreaterThanMaximum))
                                            {
                                                if (!reader.IsDBNull(field.Key))
                                                {
                                                    decimal val4 = reader.GetDecimalSafe(field.Key);
                                                    decimal max4 = 99;
                                                    if (val4 != default(decimal) && reader.FieldValueIsGreater<decimal>(field.Key, max4))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("lmess", reader, $"Field 'lmess.lm_level2v' value '{val4}' is greater than the allowed maximum value '99' that should be stored in the database field", "id", "Id", isCleanRow);
                                                        isCleanRow = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // lm_level3v has the -9 to 99 limits and the same null and
                                        // zero skips as the other v columns.
                                        case "lm_level3v":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckValueLessThanMinimum))
                                            {
                                                if (!reader.IsDBNull(field.Key))
                                                {
                                                    decimal val5 = reader.GetDecimalSafe(field.Key);
                                                    decimal min5 = -9;
                                                    if (val5 != default(decimal) && reader.FieldValueIsLess<decimal>(field.Key, min5))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("lmess", reader, $"Field 'lmess.lm_level3v' value '{val5}' is less than the allowed minimum value '-9' that should be stored in the database field", "id", "Id", isCleanRow);
                                                        isCleanRow = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckValueGreaterThanMaximum))
                                            {
                                                if (!reader.IsDBNull(field.Key))
                                                {
                                                    decimal val6 = reader.GetDecimalSafe(field.Key);
                                                    decimal max6 = 99;
                                                    if (val6 != default(decimal) && reader.FieldValueIsGreater<decimal>(field.Key, max6))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("lmess", reader, $"Field 'lmess.lm_level3v' value '{val6}' is greater than the allowed maximum value '99' that should be stored in the database field", "id", "Id", isCleanRow);
                                                        isCleanRow = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // lm_level4v has the same limits. Each case declares its
                                        // own locals, such as val7 and min7, so the cases share no
                                        // state apart from isCleanRow.
                                        case "lm_level4v":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckValueLessThanMinimum))
                                            {
                                                if (!reader.IsDBNull(field.Key))
                                                {
                                                    decimal val7 = reader.GetDecimalSafe(field.Key);
                                                    decimal min7 = -9;
                                                    if (val7 != default(decimal) && reader.FieldValueIsLess<decimal>(field.Key, min7))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("lmess", reader, $"Field 'lmess.lm_level4v' value '{val7}' is less than the allowed minimum value '-9' that should be stored in the database field", "id", "Id", isCleanRow);
                                                        isCleanRow = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckValueGreaterThanMaximum))
                                            {
                                                if (!reader.IsDBNull(field.Key))
                                                {
                                                    decimal val8 = reader.GetDecimalSafe(field.Key);
                                                    decimal max8 = 99;
                                                    if (val8 != default(decimal) && reader.FieldValueIsGreater<decimal>(field.Key, max8))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("lmess", reader, $"Field 'lmess.lm_level4v' value '{val8}' is greater than the allowed maximum value '99' that should be stored in the database field", "id", "Id", isCleanRow);
                                                        isCleanRow = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // lm_level5v has the -9 to 99 limits.
                                        case "lm_level5v":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckValueLessThanMinimum))
                                            {
                                                if (!reader.IsDBNull(field.Key))
                                                {
                                                    decimal val9 = reader.GetDecimalSafe(field.Key);
                                                    decimal min9 = -9;
                                                    if (val9 != default(decimal) && reader.FieldValueIsLess<decimal>(field.Key, min9))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("lmess", reader, $"Field 'lmess.lm_level5v' value '{val9}' is less than the allowed minimum value '-9' that should be stored in the database field", "id", "Id", isCleanRow);
                                                        isCleanRow = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckValueGreaterThanMaximum))
                                            {
                                                if (!reader.IsDBNull(field.Key))
                                                {
                                                    decimal val10 = reader.GetDecimalSafe(field.Key);
                                                    decimal max10 = 99;
                                                    if (val10 != default(decimal) && reader.FieldValueIsGreater<decimal>(field.Key, max10))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("lmess", reader, $"Field 'lmess.lm_level5v' value '{val10}' is greater than the allowed maximum value '99' that should be stored in the database field", "id", "Id", isCleanRow);
                                                        isCleanRow = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // lm_level6v has the -9 to 99 limits.
                                        case "lm_level6v":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckValueLessThanMinimum))
                                            {
                                                if (!reader.IsDBNull(field.Key))
                                                {
                                                    decimal val11 = reader.GetDecimalSafe(field.Key);
                                                    decimal min11 = -9;
                                                    if (val11 != default(decimal) && reader.FieldValueIsLess<decimal>(field.Key, min11))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("lmess", reader, $"Field 'lmess.lm_level6v' value '{val11}' is less than the allowed minimum value '-9' that should be stored in the database field", "id", "Id", isCleanRow);
                                                        isCleanRow = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckValueGreaterThanMaximum))
                                            {
                                                if (!reader.IsDBNull(field.Key))
                                                {
                                                    decimal val12 = reader.GetDecimalSafe(field.Key);
                                                    decimal max12 = 99;
                                                    if (val12 != default(decimal) && reader.FieldValueIsGreater<decimal>(field.Key, max12))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("lmess", reader, $"Field 'lmess.lm_level6v' value '{val12}' is greater than the allowed maximum value '99' that should be stored in the database field", "id", "Id", isCleanRow);
                                                        isCleanRow = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // lm_level7v has the -9 to 99 limits.
                                        case "lm_level7v":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckValueLessThanMinimum))
                                            {
                                                if (!reader.IsDBNull(field.Key))
                                                {
                                                    decimal val13 = reader.GetDecimalSafe(field.Key);
                                                    decimal min13 = -9;
                                                    if (val13 != default(decimal) && reader.FieldValueIsLess<decimal>(field.Key, min13))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("lmess", reader, $"Field 'lmess.lm_level7v' value '{val13}' is less than the allowed minimum value '-9' that should be stored in the database field", "id", "Id", isCleanRow);
                                                        isCleanRow = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckValueGreaterThanMaximum))
                                            {
                                                if (!reader.IsDBNull(field.Key))
                                                {
                                                    decimal val14 = reader.GetDecimalSafe(field.Key);
                                                    decimal max14 = 99;
                                                    if (val14 != default(decimal) && reader.FieldValueIsGreater<decimal>(field.Key, max14))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("lmess", reader, $"Field 'lmess.lm_level7v' value '{val14}' is greater than the allowed maximum value '99' that should be stored in the database field", "id", "Id", isCleanRow);
                                                        isCleanRow = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // lm_level8v has the -9 to 99 limits.
                                        case "lm_level8v":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckValueLessThanMinimum))
                                            {
                                                if (!reader.IsDBNull(field.Key))
                                                {
                                                    decimal val15 = reader.GetDecimalSafe(field.Key);
                                                    decimal min15 = -9;
                                                    if (val15 != default(decimal) && reader.FieldValueIsLess<decimal>(field.Key, min15))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("lmess", reader, $"Field 'lmess.lm_level8v' value '{val15}' is less than the allowed minimum value '-9' that should be stored in the database field", "id", "Id", isCleanRow);
                                                        isCleanRow = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckValueGreaterThanMaximum))
                                            {
                                                if (!reader.IsDBNull(field.Key))
                                                {
                                                    decimal val16 = reader.GetDecimalSafe(field.Key);
                                                    decimal max16 = 99;
                                                    if (val16 != default(decimal) && reader.FieldValueIsGreater<decimal>(field.Key, max16))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("lmess", reader, $"Field 'lmess.lm_level8v' value '{val16}' is greater than the allowed maximum value '99' that should be stored in the database field", "id", "Id", isCleanRow);
                                                        isCleanRow = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // lm_level9v is the last v column with the -9 to 99
                                        // limits.
                                        case "lm_level9v":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckValueLessThanMinimum))
                                            {
                                                if (!reader.IsDBNull(field.Key))
                                                {
                                                    decimal val17 = reader.GetDecimalSafe(field.Key);
                                                    decimal min17 = -9;
                                                    if (val17 != default(decimal) && reader.FieldValueIsLess<decimal>(field.Key, min17))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("lmess", reader, $"Field 'lmess.lm_level9v' value '{val17}' is less than the allowed minimum value '-9' that should be stored in the database field", "id", "Id", isCleanRow);
                                                        isCleanRow = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckValueGreaterThanMaximum))
                                            {
                                                if (!reader.IsDBNull(field.Key))
                                                {
                                                    decimal val18 = reader.GetDecimalSafe(field.Key);
                                                    decimal max18 = 99;
                                                    if (val18 != default(decimal) && reader.FieldValueIsGreater<decimal>(field.Key, max18))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("lmess", reader, $"Field 'lmess.lm_level9v' value '{val18}' is greater than the allowed maximum value '99' that should be stored in the database field", "id", "Id", isCleanRow);
                                                        isCleanRow = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // lm_level1f must lie between 0 and 9. With a minimum of 0
                                        // and zero values skipped, the less-than error fires only
                                        // for negative values, for example -1.
                                        case "lm_level1f":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckValueLessThanMinimum))
                                            {
                                                if (!reader.IsDBNull(field.Key))
                                                {
                                                    decimal val19 = reader.GetDecimalSafe(field.Key);
                                                    decimal min19 = 0;
                                                    if (val19 != default(decimal) && reader.FieldValueIsLess<decimal>(field.Key, min19))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("lmess", reader, $"Field 'lmess.lm_level1f' value '{val19}' is less than the allowed minimum value '0' that should be stored in the database field", "id", "Id", isCleanRow);
                                                        isCleanRow = false;
                                                    }
                                                }
                                            }
                                            // Example: 10 for lm_level1f is above 9 and is
                                            // reported, while 9 passes.
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckValueGreaterThanMaximum))
                                            {
                                                if (!reader.IsDBNull(field.Key))
                                                {
                                                    decimal val20 = reader.GetDecimalSafe(field.Key);
                                                    decimal max20 = 9;
                                                    if (val20 != default(decimal) && reader.FieldValueIsGreater<decimal>(field.Key, max20))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("lmess", reader, $"Field 'lmess.lm_level1f' value '{val20}' is greater than the allowed maximum value '9' that should be stored in the database field", "id", "Id", isCleanRow);
                                                        isCleanRow = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // lm_level2f has the same 0 to 9 limits as lm_level1f.
                                        case "lm_level2f":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckValueLessThanMinimum))
                                            {
                                                if (!reader.IsDBNull(field.Key))
                                                {
                                                    decimal val21 = reader.GetDecimalSafe(field.Key);
                                                    decimal min21 = 0;
                                                    if (val21 != default(decimal) && reader.FieldValueIsLess<decimal>(field.Key, min21))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("lmess", reader, $"Field 'lmess.lm_level2f' value '{val21}' is less than the allowed minimum value '0' that should be stored in the database field", "id", "Id", isCleanRow);
                                                        isCleanRow = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckValueGreaterThanMaximum))
                                            {
                                                if (!reader.IsDBNull(field.Key))
                                                {
                                                    decimal val22 = reader.GetDecimalSafe(field.Key);
                                                    decimal max22 = 9;
                                                    if (val22 != default(decimal) && reader.FieldValueIsGreater<decimal>(field.Key, max22))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("lmess", reader, $"Field 'lmess.lm_level2f' value '{val22}' is greater than the allowed maximum value '9' that should be stored in the database field", "id", "Id", isCleanRow);
                                                        isCleanRow = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // lm_level3f has the 0 to 9 limits.
                                        case "lm_level3f":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckValueLessThanMinimum))
                                            {
                                                if (!reader.IsDBNull(field.Key))
                                                {
                                                    decimal val23 = reader.GetDecimalSafe(field.Key);
                                                    decimal min23 = 0;
                                                    if (val23 != default(decimal) && reader.FieldValueIsLess<decimal>(field.Key, min23))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("lmess", reader, $"Field 'lmess.lm_level3f' value '{val23}' is less than the allowed minimum value '0' that should be stored in the database field", "id", "Id", isCleanRow);
                                                        isCleanRow = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckValueGreaterThanMaximum))
                                            {
                                                if (!reader.IsDBNull(field.Key))
                                                {
                                                    decimal val24 = reader.GetDecimalSafe(field.Key);
                                                    decimal max24 = 9;
                                                    if (val24 != default(decimal) && reader.FieldValueIsGreater<decimal>(field.Key, max24))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("lmess", reader, $"Field 'lmess.lm_level3f' value '{val24}' is greater than the allowed maximum value '9' that should be stored in the database field", "id", "Id", isCleanRow);
                                                        isCleanRow = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // lm_level4f has the 0 to 9 limits.
                                        case "lm_level4f":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckValueLessThanMinimum))
                                            {
                                                if (!reader.IsDBNull(field.Key))
                                                {
                                                    decimal val25 = reader.GetDecimalSafe(field.Key);
                                                    decimal min25 = 0;
                                                    if (val25 != default(decimal) && reader.FieldValueIsLess<decimal>(field.Key, min25))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("lmess", reader, $"Field 'lmess.lm_level4f' value '{val25}' is less than the allowed minimum value '0' that should be stored in the database field", "id", "Id", isCleanRow);
                                                        isCleanRow = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckValueGreaterThanMaximum))
                                            {
                                                if (!reader.IsDBNull(field.Key))
                                                {
                                                    decimal val26 = reader.GetDecimalSafe(field.Key);
                                                    decimal max26 = 9;
                                                    if (val26 != default(decimal) && reader.FieldValueIsGreater<decimal>(field.Key, max26))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("lmess", reader, $"Field 'lmess.lm_level4f' value '{val26}' is greater than the allowed maximum value '9' that should be stored in the database field", "id", "Id", isCleanRow);
                                                        isCleanRow = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // lm_level5f has the 0 to 9 limits.
                                        case "lm_level5f":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckValueLessThanMinimum))
                                            {
                                                if (!reader.IsDBNull(field.Key))
                                                {
                                                    decimal val27 = reader.GetDecimalSafe(field.Key);
                                                    decimal min27 = 0;
                                                    if (val27 != default(decimal) && reader.FieldValueIsLess<decimal>(field.Key, min27))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("lmess", reader, $"Field 'lmess.lm_level5f' value '{val27}' is less than the allowed minimum value '0' that should be stored in the database field", "id", "Id", isCleanRow);
                                                        isCleanRow = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckValueGreaterThanMaximum))
                                            {
                                                if (!reader.IsDBNull(field.Key))
                                                {
                                                    decimal val28 = reader.GetDecimalSafe(field.Key);
                                                    decimal max28 = 9;
                                                    if (val28 != default(decimal) && reader.FieldValueIsGreater<decimal>(field.Key, max28))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("lmess", reader, $"Field 'lmess.lm_level5f' value '{val28}' is greater than the allowed maximum value '9' that should be stored in the database field", "id", "Id", isCleanRow);
                                                        isCleanRow = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // lm_level6f has the 0 to 9 limits.
                                        case "lm_level6f":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckValueLessThanMinimum))
                                            {
                                                if (!reader.IsDBNull(field.Key))
                                                {
                                                    decimal val29 = reader.GetDecimalSafe(field.Key);
                                                    decimal min29 = 0;
                                                    if (val29 != default(decimal) && reader.FieldValueIsLess<decimal>(field.Key, min29))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("lmess", reader, $"Field 'lmess.lm_level6f' value '{val29}' is less than the allowed minimum value '0' that should be stored in the database field", "id", "Id", isCleanRow);
                                                        isCleanRow = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckValueGreaterThanMaximum))
                                            {
                                                if (!reader.IsDBNull(field.Key))
                                                {
                                                    decimal val30 = reader.GetDecimalSafe(field.Key);
                                                    decimal max30 = 9;
                                                    if (val30 != default(decimal) && reader.FieldValueIsGreater<decimal>(field.Key, max30))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("lmess", reader, $"Field 'lmess.lm_level6f' value '{val30}' is greater than the allowed maximum value '9' that should be stored in the database field", "id", "Id", isCleanRow);
                                                        isCleanRow = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // lm_level7f has the 0 to 9 limits.
                                        case "lm_level7f":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckValueLessThanMinimum))
                                            {
                                                if (!reader.IsDBNull(field.Key))
                                                {
                                                    decimal val31 = reader.GetDecimalSafe(field.Key);
                                                    decimal min31 = 0;
                                                    if (val31 != default(decimal) && reader.FieldValueIsLess<decimal>(field.Key, min31))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("lmess", reader, $"Field 'lmess.lm_level7f' value '{val31}' is less than the allowed minimum value '0' that should be stored in the database field", "id", "Id", isCleanRow);
                                                        isCleanRow = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckValueGreaterThanMaximum))
                                            {
                                                if (!reader.IsDBNull(field.Key))
                                                {
                                                    decimal val32 = reader.GetDecimalSafe(field.Key);
                                                    decimal max32 = 9;
                                                    if (val32 != default(decimal) && reader.FieldValueIsGreater<decimal>(field.Key, max32))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("lmess", reader, $"Field 'lmess.lm_level7f' value '{val32}' is greater than the allowed maximum value '9' that should be stored in the database field", "id", "Id", isCleanRow);
                                                        isCleanRow = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // lm_level8f has the 0 to 9 limits.
                                        case "lm_level8f":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckValueLessThanMinimum))
                                            {
                                                if (!reader.IsDBNull(field.Key))
                                                {
                                                    decimal val33 = reader.GetDecimalSafe(field.Key);
                                                    decimal min33 = 0;
                                                    if (val33 != default(decimal) && reader.FieldValueIsLess<decimal>(field.Key, min33))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("lmess", reader, $"Field 'lmess.lm_level8f' value '{val33}' is less than the allowed minimum value '0' that should be stored in the database field", "id", "Id", isCleanRow);
                                                        isCleanRow = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckValueGreaterThanMaximum))
                                            {
                                                if (!reader.IsDBNull(field.Key))
                                                {
                                                    decimal val34 = reader.GetDecimalSafe(field.Key);
                                                    decimal max34 = 9;
                                                    if (val34 != default(decimal) && reader.FieldValueIsGreater<decimal>(field.Key, max34))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("lmess", reader, $"Field 'lmess.lm_level8f' value '{val34}' is greater than the allowed maximum value '9' that should be stored in the database field", "id", "Id", isCleanRow);
                                                        isCleanRow = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // lm_level9f is the last f column, with the 0 to 9 limits.
                                        case "lm_level9f":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckValueLessThanMinimum))
                                            {
                                                if (!reader.IsDBNull(field.Key))
                                                {
                                                    decimal val35 = reader.GetDecimalSafe(field.Key);
                                                    decimal min35 = 0;
                                                    if (val35 != default(decimal) && reader.FieldValueIsLess<decimal>(field.Key, min35))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("lmess", reader, $"Field 'lmess.lm_level9f' value '{val35}' is less than the allowed minimum value '0' that should be stored in the database field", "id", "Id", isCleanRow);
                                                        isCleanRow = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckValueGreaterThanMaximum))
                                            {
                                                if (!reader.IsDBNull(field.Key))
                                                {
                                                    decimal val36 = reader.GetDecimalSafe(field.Key);
                                                    decimal max36 = 9;
                                                    if (val36 != default(decimal) && reader.FieldValueIsGreater<decimal>(field.Key, max36))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("lmess", reader, $"Field 'lmess.lm_level9f' value '{val36}' is greater than the allowed maximum value '9' that should be stored in the database field", "id", "Id", isCleanRow);
                                                        isCleanRow = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // lm_slength uses the -9 to 99 limits. Example: 120 is
                                        // reported as above the maximum, and -10 as below the
                                        // minimum.
                                        case "lm_slength":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckValueLessThanMinimum))
                                            {
                                                if (!reader.IsDBNull(field.Key))
                                                {
                                                    decimal val37 = reader.GetDecimalSafe(field.Key);
                                                    decimal min37 = -9;
                                                    if (val37 != default(decimal) && reader.FieldValueIsLess<decimal>(field.Key, min37))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("lmess", reader, $"Field 'lmess.lm_slength' value '{val37}' is less than the allowed minimum value '-9' that should be stored in the database field", "id", "Id", isCleanRow);
                                                        isCleanRow = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckValueGreaterThanMaximum))
                                            {
                                                if (!reader.IsDBNull(field.Key))
                                                {
                                                    decimal val38 = reader.GetDecimalSafe(field.Key);
                                                    decimal max38 = 99;
                                                    if (val38 != default(decimal) && reader.FieldValueIsGreater<decimal>(field.Key, max38))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("lmess", reader, $"Field 'lmess.lm_slength' value '{val38}' is greater than the allowed maximum value '99' that should be stored in the database field", "id", "Id", isCleanRow);
                                                        isCleanRow = false;
                                                    }
                                                }
                                            }
                                            break;
                                    }
                                }
                            }
                        }
                        // Closing the reader here, after the loop ends normally or by
                        // cancellation, releases it before the duplicate query opens another one.
                        reader.Close();
                        reader = null;
                    }
                    // Ends the invalid-values timer started before the reader was requested.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.lmess,Summary,Invalid values");
                }

                // The duplicate timer is started whenever this rule is on, even if the inner test
                // then skips the query because of cancellation, a pre-migration check or a missing
                // id column.
                if (DoCheckRule(HealthCheckerRuleTypes.CheckDuplicate))
                {
                    HealthCheckerFeedback.LogStartTime("DHC.Table.lmess,Summary,Duplicates");
                    // Cancellation is tested once, before the query runs. Pre-migration checks
                    // skip duplicate detection entirely, just as they ignore zero ids above.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && fields.Contains("id"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                        // Returns one row for each id value that appears more than once. Example:
                        // if id 42 is in three records, a single row with count 3 comes back and
                        // one finding is logged for it.
                        OleDbDataReader reader = Database.GetDataReader("SELECT id, count(*) FROM lmess GROUP BY id HAVING count(*) > 1", "lmess", "");
                        if (reader != null)
                        {
                            int rowCount = 0;
                            while (reader.Read())
                            {
                                // The last argument is true for the first duplicate and again each
                                // time the counter wraps to 0, that is for duplicate rows 1,
                                // 100001, 200001 and so on.
                                HealthCheckerFeedback.LogTableError("lmess", reader, $"Duplicate values '{reader.GetExpression("id")}' found in 'id'. This should be unique.", "id", "Id", rowCount == 0);
                                rowCount++;
                                // Wrapping at 100000 keeps the counter small and marks where the
                                // flag turns true again. Unlike the row pass, no progress message
                                // is logged here.
                                if (rowCount == 100000)
                                    rowCount = 0;
                            }
                            // Releases the duplicate reader before the phase ends.
                            reader.Close();
                            reader = null;
                        }
                    }
                    HealthCheckerFeedback.LogEndTime("DHC.Table.lmess,Summary,Duplicates");
                }
            }
            // Closes the phase opened at the top. This runs whether or not the table existed and
            // whatever checks ran.
            HealthCheckerFeedback.LogPhaseEnd();
        }
    }
}
