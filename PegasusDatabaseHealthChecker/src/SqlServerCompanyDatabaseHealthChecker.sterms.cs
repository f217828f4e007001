/*
 * Checks the sterms table of a SQL Server company database and reports faults through
 * HealthCheckerFeedback as table errors, warnings, phase messages and timed sections.
 * ValidateTable_sterms first reads the table's column names, then builds three lists of columns to
 * examine, filtered by which rule types DoCheckRule enables and which columns exist. A single
 * SELECT * pass then applies read, date, empty-value, range and code checks to every row until the
 * scan ends or the shared ProcessCancelled flag is set. Two optional set-based queries follow: one
 * finds repeated id values and one finds rows with no matching sname parent.
 */
using System;
using System.Data.SqlClient;
using System.Collections.Generic;
using System.Linq;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;
using System.Data;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    internal partial class SqlServerCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        #region " Private Methods "

        /// <summary>
        /// Runs the whole validation for sterms, bracketed by LogPhaseStart and LogPhaseEnd. If the
        /// table does not exist, the method only opens and closes the phase and logs nothing in
        /// between.
        /// </summary>
        private void ValidateTable_sterms()
        {
            // The phase opened here is closed by LogPhaseEnd at the end of the method. That call
            // sits outside the table-exists branch, so every start has a matching end.
            HealthCheckerFeedback.LogPhaseStart("Table " + "sterms", "sterms", "Terms Profiles (SL)");

            // Check if tables exists
            if (Database.DoesTableExist("sterms"))
            {

                // Grab all field names
                string[] fileFields = Database.GetAllFieldNames("sterms", "");

                // Various sourced stored fields 

                List<string> charactersAllowed = new List<string>();
                // A column goes on the read-check list only when the CharactersAllowed rule is
                // enabled and the column is present. If the rule is off, the list stays empty, the
                // first loop in the row scan does nothing, and no batch progress messages are
                // produced.
                if ((DoCheckRule(HealthCheckerRuleTypes.CharactersAllowed)) && (fileFields.Contains("id")))
                    charactersAllowed.Add("id");
                if ((DoCheckRule(HealthCheckerRuleTypes.CharactersAllowed)) && (fileFields.Contains("sr_ovdisc")))
                    charactersAllowed.Add("sr_ovdisc");
                if ((DoCheckRule(HealthCheckerRuleTypes.CharactersAllowed)) && (fileFields.Contains("sr_set1day")))
                    charactersAllowed.Add("sr_set1day");
                if ((DoCheckRule(HealthCheckerRuleTypes.CharactersAllowed)) && (fileFields.Contains("sr_set1pct")))
                    charactersAllowed.Add("sr_set1pct");
                if ((DoCheckRule(HealthCheckerRuleTypes.CharactersAllowed)) && (fileFields.Contains("sr_set2day")))
                    charactersAllowed.Add("sr_set2day");
                if ((DoCheckRule(HealthCheckerRuleTypes.CharactersAllowed)) && (fileFields.Contains("sr_set2pct")))
                    charactersAllowed.Add("sr_set2pct");
                if ((DoCheckRule(HealthCheckerRuleTypes.CharactersAllowed)) && (fileFields.Contains("sr_debtmin")))
                    charactersAllowed.Add("sr_debtmin");
                if ((DoCheckRule(HealthCheckerRuleTypes.CharactersAllowed)) && (fileFields.Contains("sr_termtyp")))
                    charactersAllowed.Add("sr_termtyp");
                if ((DoCheckRule(HealthCheckerRuleTypes.CharactersAllowed)) && (fileFields.Contains("sr_termday")))
                    charactersAllowed.Add("sr_termday");

                // Each entry pairs a column's position in fileFields with its name. The position
                // is later passed straight to reader.IsDBNull and reader.GetDateTime as a column
                // ordinal. The checks therefore rely on GetAllFieldNames listing columns in the
                // same order that SELECT * returns them.
                List<KeyValuePair<int, string>> allowDateTime = new List<KeyValuePair<int, string>>();
                if ((DoCheckRule(HealthCheckerRuleTypes.IsValidDateTime)) && (fileFields.Contains("datecreated")))
                    allowDateTime.Add(new KeyValuePair<int, string>(fileFields.GetArrayIndex("datecreated"), "datecreated"));
                if ((DoCheckRule(HealthCheckerRuleTypes.IsValidDateTime)) && (fileFields.Contains("datemodified")))
                    allowDateTime.Add(new KeyValuePair<int, string>(fileFields.GetArrayIndex("datemodified"), "datemodified"));
                if ((DoCheckRule(HealthCheckerRuleTypes.IsValidDateTime)) && (fileFields.Contains("sr_lastupd")))
                    allowDateTime.Add(new KeyValuePair<int, string>(fileFields.GetArrayIndex("sr_lastupd"), "sr_lastupd"));

                // Unlike the other two lists, entries here are added for every listed column that
                // exists, whatever rules are enabled. Each rule is tested later inside the switch,
                // so a column can be on this list and still produce no message.
                List<KeyValuePair<int, string>> emptyFieldValues = new List<KeyValuePair<int, string>>();

                // Columns missing from the table are left off, so the switch below never reads a
                // column that is not in the result set.
                if (fileFields.Contains("id"))
                    emptyFieldValues.Add(new KeyValuePair<int, string>(fileFields.GetArrayIndex("id"), "id"));
                if (fileFields.Contains("datecreated"))
                    emptyFieldValues.Add(new KeyValuePair<int, string>(fileFields.GetArrayIndex("datecreated"), "datecreated"));
                if (fileFields.Contains("datemodified"))
                    emptyFieldValues.Add(new KeyValuePair<int, string>(fileFields.GetArrayIndex("datemodified"), "datemodified"));
                if (fileFields.Contains("state"))
                    emptyFieldValues.Add(new KeyValuePair<int, string>(fileFields.GetArrayIndex("state"), "state"));
                if (fileFields.Contains("sr_ovdisc"))
                    emptyFieldValues.Add(new KeyValuePair<int, string>(fileFields.GetArrayIndex("sr_ovdisc"), "sr_ovdisc"));
                if (fileFields.Contains("sr_set1day"))
                    emptyFieldValues.Add(new KeyValuePair<int, string>(fileFields.GetArrayIndex("sr_set1day"), "sr_set1day"));
                if (fileFields.Contains("sr_set1pct"))
                    emptyFieldValues.Add(new KeyValuePair<int, string>(fileFields.GetArrayIndex("sr_set1pct"), "sr_set1pct"));
                if (fileFields.Contains("sr_set2day"))
                    emptyFieldValues.Add(new KeyValuePair<int, string>(fileFields.GetArrayIndex("sr_set2day"), "sr_set2day"));
                if (fileFields.Contains("sr_set2pct"))
                    emptyFieldValues.Add(new KeyValuePair<int, string>(fileFields.GetArrayIndex("sr_set2pct"), "sr_set2pct"));
                if (fileFields.Contains("sr_debtmin"))
                    emptyFieldValues.Add(new KeyValuePair<int, string>(fileFields.GetArrayIndex("sr_debtmin"), "sr_debtmin"));
                if (fileFields.Contains("sr_termtyp"))
                    emptyFieldValues.Add(new KeyValuePair<int, string>(fileFields.GetArrayIndex("sr_termtyp"), "sr_termtyp"));
                if (fileFields.Contains("sr_termday"))
                    emptyFieldValues.Add(new KeyValuePair<int, string>(fileFields.GetArrayIndex("sr_termday"), "sr_termday"));

                // The full-table scan runs only if at least one list has entries. Because
                // emptyFieldValues does not depend on rules, any sterms table containing one of
                // those twelve columns passes this test.
                if ((charactersAllowed.Count > 0) || (allowDateTime.Count > 0) || (emptyFieldValues.Count > 0))
                {

                    // Every LogStartTime key must be passed unchanged to the matching LogEndTime.
                    // This pair uses the suffix "Summary,Invalid values".
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");

                    // The end time for this key is logged even when the reader comes back null and
                    // no rows are read.
                    HealthCheckerFeedback.LogStartTime("DHC.Table." + "sterms" + ",Summary,Invalid values");
                    // Run a query to read all the fields
                    SqlDataReader reader = Database.GetDataReader("SELECT * FROM [sterms]", "sterms", "");

                    // Iterate through the fields
                    if (reader != null)
                    {

                        // Used for beautifying messages
                        int counter = 0;

                        // Starts true, so the first message passed this flag prints the table
                        // heading; most logging calls then set it to false so later messages are
                        // not repeated under new headings. The date checks always pass true and do
                        // not change the flag.
                        bool logTableHeading = true;

                        // The read loop
                        int batchCounter = 0;

                        // Holds the string form of the most recent read. The read itself is the
                        // check: an exception thrown while converting the value is what gets
                        // reported.
                        string fieldValue = string.Empty;

                        // Cancellation is tested before each row is fetched. Once it is set, the
                        // remaining rows are skipped, but the reader is still closed and the end
                        // time is still logged.
                        while ((HealthCheckerFeedback.Result.ProcessCancelled == false) && (reader.Read()))
                        {

                            // This list is rebuilt for every row. It names the columns whose value
                            // could not be read on this row, so the range and empty checks in the
                            // switch skip those columns for that row only.
                            List<string> skipEmptyChecks = new List<string>();

                            // Iterate through 
                            // "charactersAllowed" for invalid characters
                            // "allowDateTime" for invalid date/time
                            // "emptyFieldValues" for empty field values

                            foreach (string fieldName in charactersAllowed)
                            {
                                // Reading by name and calling ToString forces the provider to
                                // convert the stored value, which is where an overflow shows up as
                                // an exception.
                                try
                                {
                                    fieldValue = reader[fieldName].ToString();
                                }
                                catch (InvalidOperationException fex)
                                {
                                    // This message prefix marks a decimal the provider cannot
                                    // convert. Such a value gets the plainer "too large for the
                                    // field" wording; any other InvalidOperationException is
                                    // reported with its own message.
                                    if (fex.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("sterms", reader, "Cannot read value from 'sterms." + fieldName + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", logTableHeading);
                                    else
                                        HealthCheckerFeedback.LogTableError("sterms", reader, "Cannot read value from 'sterms." + fieldName + "'. Reason: " + fex.Message + ".", "id", "Id", logTableHeading);
                                    // Only this catch adds the column to skipEmptyChecks. A column
                                    // that fails with any other exception type is still examined
                                    // by the switch later in the same row.
                                    skipEmptyChecks.Add(fieldName);
                                    // Clears the heading flag so later errors for this table are
                                    // printed without the heading.
                                    logTableHeading = false;
                                }
                                catch (Exception ex)
                                {
                                    // For exceptions other than InvalidOperationException, the
                                    // column is not added to skipEmptyChecks.
                                    HealthCheckerFeedback.LogTableError("sterms", reader, "Cannot read value from 'sterms." + fieldName + "'. Reason: " + ex.Message + ".", "id", "Id", logTableHeading);
                                    logTableHeading = false;
                                }

                                // The counter counts individual column reads, not rows. With all
                                // nine columns listed, 100000 reads is about 11111.1 rows, so the
                                // first batch message appears while row 11112 is being read.
                                counter++;

                                // Time to print a message to show something is still alive
                                if (counter == 100000)
                                {
                                    // batchCounter only goes up, so the messages count 1, 2, 3 and
                                    // so on through the whole scan, while counter goes back to 0
                                    // after each message.
                                    batchCounter++;
                                    // Gives a sign of progress on large tables, since per-row
                                    // checks can otherwise run a long time with no output.
                                    HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", batchCounter));
                                    counter = 0;
                                }

                            }

                            // Null dates are skipped. Only non-null dates earlier than year 1899
                            // are reported; any date from 1899 onward passes without a message.
                            foreach (KeyValuePair<int, string> kvp in allowDateTime)
                            {

                                // Important: Issues with "N/A" and other US dates                            
                                if ((!reader.IsDBNull(kvp.Key)) && (reader.GetDateTime(kvp.Key).Year < 1899))
                                {
                                    // Dates before 1753 fall below the lower limit of SQL Server's
                                    // datetime type and are logged as errors. Dates from 1753 to
                                    // 1898 are logged only as suspect warnings. For example, a
                                    // year of 1700 gives an error and a year of 1850 gives a
                                    // warning.
                                    DateTime readDateTime = reader.GetDateTime(kvp.Key);

                                    // These date messages pass true as the heading flag and leave
                                    // logTableHeading unchanged, so each one prints with a
                                    // heading.
                                    if (readDateTime.Year < 1753)
                                        HealthCheckerFeedback.LogTableError("sterms", reader, "Invalid date '" + readDateTime.ToString("dd/MM/yyyy") + "' in field '" + kvp.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("sterms", reader, "Suspect date '" + readDateTime.ToString("dd/MM/yyyy") + "' in field '" + kvp.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                }

                            }

                            // Evaluated once per row. A state of "2" turns the empty-value errors
                            // below into warnings for that row. Because of short-circuit
                            // evaluation, reader["state"] is read only when the column exists, so
                            // tables without state never hit that lookup.
                            bool isRecordInProgress = ((fileFields.Contains("state")) && (reader["state"].ToString() == "2"));

                            // Iterates the columns collected before the scan and applies the rule
                            // that belongs to each one. The column index in kvp.Key is used for
                            // every read inside the switch.
                            foreach (KeyValuePair<int, string> kvp in emptyFieldValues)
                            {

                                // Check for "empty and not allowed to be empty" in every field except for "character allowed" and "date/time allowed" fields
                                if (!skipEmptyChecks.Contains(kvp.Value))
                                {

                                    // Dispatches on the column name. Names without a case fall to
                                    // default and are ignored, so adding a column to
                                    // emptyFieldValues without a case has no effect.
                                    switch (kvp.Value)
                                    {
                                        // Listed first but, as in any C# switch, it is taken only
                                        // when no case label matches.
                                        default:

                                            // Not a field with rules
                                            break;

                                        // Generated fields


                                        // Country Standard fields

                                        case "id":

                                            // Applies only when the NotAllowedEmpty rule is on;
                                            // otherwise an id column produces no checks at all.
                                            if (DoCheckRule(HealthCheckerRuleTypes.NotAllowedEmpty))
                                            {
                                                // A null id is always reported. A zero id is
                                                // reported only outside a pre-migration check, so
                                                // during pre-migration a 0 passes and a NULL still
                                                // fails.
                                                if ((reader.IsDBNull(kvp.Key)) || ((reader.GetInt32Safe(kvp.Key) == 0) && (!IsPreMigrationHealthCheck)))
                                                {
                                                    // Rows whose state is 2 get a warning instead of an
                                                    // error. The same downgrade is used for datecreated,
                                                    // datemodified and state.
                                                    if (isRecordInProgress)
                                                        HealthCheckerFeedback.LogTableWarning("sterms", reader, "Field 'sterms.id' value is empty but should have a value", "id", "Id", logTableHeading);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("sterms", reader, "Field 'sterms.id' value is empty but should have a value", "id", "Id", logTableHeading);
                                                    // Any message logged here suppresses the heading for
                                                    // later messages.
                                                    logTableHeading = false;
                                                }
                                            }

                                            break;
                                        // Checks that a creation date is present.
                                        case "datecreated":

                                            // Runs only when NotAllowedEmpty is enabled; a
                                            // dateless row is otherwise accepted silently here.
                                            if (DoCheckRule(HealthCheckerRuleTypes.NotAllowedEmpty))
                                            {
                                                // A date counts as empty when it is NULL or equal to
                                                // VariantBlankDate. Any other value, including very
                                                // old dates already reported by the date loop,
                                                // passes this test.
                                                if ((reader.IsDBNull(kvp.Key)) || (reader.GetDateTime(kvp.Key) == VariantBlankDate))
                                                {
                                                    if (isRecordInProgress)
                                                        HealthCheckerFeedback.LogTableWarning("sterms", reader, "Field 'sterms.datecreated' value is empty but should have a value", "id", "Id", logTableHeading);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("sterms", reader, "Field 'sterms.datecreated' value is empty but should have a value", "id", "Id", logTableHeading);
                                                    // Shares the heading flag with every other message
                                                    // for this table.
                                                    logTableHeading = false;
                                                }
                                            }

                                            break;
                                        // Mirrors the datecreated check for the modification date.
                                        case "datemodified":

                                            // Same rule gate as datecreated, so both date columns
                                            // switch on and off together.
                                            if (DoCheckRule(HealthCheckerRuleTypes.NotAllowedEmpty))
                                            {
                                                // NULL or VariantBlankDate counts as empty, the same
                                                // test datecreated uses.
                                                if ((reader.IsDBNull(kvp.Key)) || (reader.GetDateTime(kvp.Key) == VariantBlankDate))
                                                {
                                                    if (isRecordInProgress)
                                                        HealthCheckerFeedback.LogTableWarning("sterms", reader, "Field 'sterms.datemodified' value is empty but should have a value", "id", "Id", logTableHeading);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("sterms", reader, "Field 'sterms.datemodified' value is empty but should have a value", "id", "Id", logTableHeading);
                                                    // Turns the heading off after the first message.
                                                    logTableHeading = false;
                                                }
                                            }

                                            break;
                                        // The state column decides isRecordInProgress, and its own
                                        // emptiness is checked here as well.
                                        case "state":

                                            // Only active under NotAllowedEmpty.
                                            if (DoCheckRule(HealthCheckerRuleTypes.NotAllowedEmpty))
                                            {
                                                // NULL or 0 counts as empty. A 0 is never 2, so
                                                // isRecordInProgress is false for that row and the
                                                // report is always an error, never a warning.
                                                if ((reader.IsDBNull(kvp.Key)) || (reader.GetInt16Safe(kvp.Key) == 0))
                                                {
                                                    if (isRecordInProgress)
                                                        HealthCheckerFeedback.LogTableWarning("sterms", reader, "Field 'sterms.state' value is empty but should have a value", "id", "Id", logTableHeading);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("sterms", reader, "Field 'sterms.state' value is empty but should have a value", "id", "Id", logTableHeading);
                                                    // Clears the heading flag after any state message.
                                                    logTableHeading = false;
                                                }
                                            }

                                            break;

                                        // Config: none
                                        // Unique: none
                                        // Standard: Country: sr_ovdisc, sr_set1day, sr_set1pct, sr_set2day, sr_set2pct, sr_debtmin, sr_termtyp, sr_termday




                                        case "sr_ovdisc":
                                            // For every numeric column below, a zero value is
                                            // exempt from both bounds because of the value != 0
                                            // test. NULL is skipped before any read. The decimal
                                            // read is used for the zero test and the message text,
                                            // while the bound comparison itself is done by
                                            // FieldValueIsLess or FieldValueIsGreater on the
                                            // reader column.
                                            if (DoCheckRule(HealthCheckerRuleTypes.NumericMinCheck))
                                            {
                                                if (!reader.IsDBNull(kvp.Key))
                                                {
                                                    // Read separately in the minimum and maximum blocks,
                                                    // so one column can produce both a minimum and a
                                                    // maximum message in the same row.
                                                    decimal value = reader.GetDecimalSafe(kvp.Key);
                                                    // For sr_ovdisc, sr_set1pct and sr_set2pct, values
                                                    // outside -9999 to 99999 are reported only as
                                                    // warnings ("expected" range). The other numeric
                                                    // columns report out-of-range values as errors
                                                    // ("allowed" range).
                                                    decimal optimiserMinimum = -9999m;
                                                    if ((value != 0) && (reader.FieldValueIsLess(kvp.Key, optimiserMinimum)))
                                                    {
                                                        // This warning uses the wording "expected minimum",
                                                        // which marks it as softer than the "allowed" error
                                                        // messages used by the day and amount columns.
                                                        HealthCheckerFeedback.LogTableWarning("sterms", reader, String.Format("Field 'sterms.sr_ovdisc' value '{0}' is less than the expected minimum value '-9999' for this field", value), "id", "Id", logTableHeading);
                                                        logTableHeading = false;
                                                    }
                                                }
                                            }

                                            // The maximum check runs on its own under
                                            // NumericMaxCheck, so either bound can be turned on
                                            // without the other.
                                            if (DoCheckRule(HealthCheckerRuleTypes.NumericMaxCheck))
                                            {
                                                if (!reader.IsDBNull(kvp.Key))
                                                {
                                                    decimal value = reader.GetDecimalSafe(kvp.Key);
                                                    // Worked case: sr_ovdisc = 123456 is greater than
                                                    // 99999, so a warning is logged; 0 is exempt; -500
                                                    // passes both bounds.
                                                    decimal optimiserMaximum = 99999m;
                                                    if ((value != 0) && (reader.FieldValueIsGreater(kvp.Key, optimiserMaximum)))
                                                    {
                                                        // The maximum appears as literal text in the
                                                        // message, so changing the bound also means changing
                                                        // the string.
                                                        HealthCheckerFeedback.LogTableWarning("sterms", reader, String.Format("Field 'sterms.sr_ovdisc' value '{0}' is greater than the expected maximum value '99999' for this field", value), "id", "Id", logTableHeading);
                                                        logTableHeading = false;
                                                    }
                                                }
                                            }

                                            break;
                                        // Day columns use a narrow range of -9 to 99, and a breach
                                        // is an error.
                                        case "sr_set1day":
                                            if (DoCheckRule(HealthCheckerRuleTypes.NumericMinCheck))
                                            {
                                                if (!reader.IsDBNull(kvp.Key))
                                                {
                                                    decimal value = reader.GetDecimalSafe(kvp.Key);
                                                    // Worked case: sr_set1day = -12 is below -9 and
                                                    // gives an error; 30 passes; 0 is exempt.
                                                    decimal optimiserMinimum = -9m;
                                                    if ((value != 0) && (reader.FieldValueIsLess(kvp.Key, optimiserMinimum)))
                                                    {
                                                        // Logged as an error, unlike the percentage columns,
                                                        // which only warn.
                                                        HealthCheckerFeedback.LogTableError("sterms", reader, String.Format("Field 'sterms.sr_set1day' value '{0}' is less than the allowed minimum value '-9' that should be stored in the database field", value), "id", "Id", logTableHeading);
                                                        logTableHeading = false;
                                                    }
                                                }
                                            }

                                            // Independent of the minimum block above; both can
                                            // fire for one value only if the bounds overlap, which
                                            // they do not here.
                                            if (DoCheckRule(HealthCheckerRuleTypes.NumericMaxCheck))
                                            {
                                                if (!reader.IsDBNull(kvp.Key))
                                                {
                                                    decimal value = reader.GetDecimalSafe(kvp.Key);
                                                    // Worked case: sr_set1day = 120 is greater than 99
                                                    // and gives an error.
                                                    decimal optimiserMaximum = 99m;
                                                    if ((value != 0) && (reader.FieldValueIsGreater(kvp.Key, optimiserMaximum)))
                                                    {
                                                        // The bound 99 is repeated in the message text.
                                                        HealthCheckerFeedback.LogTableError("sterms", reader, String.Format("Field 'sterms.sr_set1day' value '{0}' is greater than the allowed maximum value '99' that should be stored in the database field", value), "id", "Id", logTableHeading);
                                                        logTableHeading = false;
                                                    }
                                                }
                                            }

                                            break;
                                        // Uses the same warning-only range as sr_ovdisc.
                                        case "sr_set1pct":
                                            if (DoCheckRule(HealthCheckerRuleTypes.NumericMinCheck))
                                            {
                                                if (!reader.IsDBNull(kvp.Key))
                                                {
                                                    decimal value = reader.GetDecimalSafe(kvp.Key);
                                                    // The lower limit -9999 is the same as sr_ovdisc and
                                                    // sr_set2pct.
                                                    decimal optimiserMinimum = -9999m;
                                                    if ((value != 0) && (reader.FieldValueIsLess(kvp.Key, optimiserMinimum)))
                                                    {
                                                        // A warning, not an error, for this column.
                                                        HealthCheckerFeedback.LogTableWarning("sterms", reader, String.Format("Field 'sterms.sr_set1pct' value '{0}' is less than the expected minimum value '-9999' for this field", value), "id", "Id", logTableHeading);
                                                        logTableHeading = false;
                                                    }
                                                }
                                            }

                                            // Upper limit 99999, matching the other
                                            // percentage-type columns.
                                            if (DoCheckRule(HealthCheckerRuleTypes.NumericMaxCheck))
                                            {
                                                if (!reader.IsDBNull(kvp.Key))
                                                {
                                                    decimal value = reader.GetDecimalSafe(kvp.Key);
                                                    // Worked case: sr_set1pct = 150000 gives a warning;
                                                    // 2.5 passes.
                                                    decimal optimiserMaximum = 99999m;
                                                    if ((value != 0) && (reader.FieldValueIsGreater(kvp.Key, optimiserMaximum)))
                                                    {
                                                        // The message text repeats the bound.
                                                        HealthCheckerFeedback.LogTableWarning("sterms", reader, String.Format("Field 'sterms.sr_set1pct' value '{0}' is greater than the expected maximum value '99999' for this field", value), "id", "Id", logTableHeading);
                                                        logTableHeading = false;
                                                    }
                                                }
                                            }

                                            break;
                                        // Same range and severity as sr_set1day.
                                        case "sr_set2day":
                                            if (DoCheckRule(HealthCheckerRuleTypes.NumericMinCheck))
                                            {
                                                if (!reader.IsDBNull(kvp.Key))
                                                {
                                                    decimal value = reader.GetDecimalSafe(kvp.Key);
                                                    // Lower bound -9 for the second day value.
                                                    decimal optimiserMinimum = -9m;
                                                    if ((value != 0) && (reader.FieldValueIsLess(kvp.Key, optimiserMinimum)))
                                                    {
                                                        // Error, matching sr_set1day.
                                                        HealthCheckerFeedback.LogTableError("sterms", reader, String.Format("Field 'sterms.sr_set2day' value '{0}' is less than the allowed minimum value '-9' that should be stored in the database field", value), "id", "Id", logTableHeading);
                                                        logTableHeading = false;
                                                    }
                                                }
                                            }

                                            // Upper bound check for the second day value.
                                            if (DoCheckRule(HealthCheckerRuleTypes.NumericMaxCheck))
                                            {
                                                if (!reader.IsDBNull(kvp.Key))
                                                {
                                                    decimal value = reader.GetDecimalSafe(kvp.Key);
                                                    // Worked case: sr_set2day = 100 is one above 99 and
                                                    // gives an error.
                                                    decimal optimiserMaximum = 99m;
                                                    if ((value != 0) && (reader.FieldValueIsGreater(kvp.Key, optimiserMaximum)))
                                                    {
                                                        // The message repeats the literal 99.
                                                        HealthCheckerFeedback.LogTableError("sterms", reader, String.Format("Field 'sterms.sr_set2day' value '{0}' is greater than the allowed maximum value '99' that should be stored in the database field", value), "id", "Id", logTableHeading);
                                                        logTableHeading = false;
                                                    }
                                                }
                                            }

                                            break;
                                        // Same warning-only range as sr_set1pct.
                                        case "sr_set2pct":
                                            if (DoCheckRule(HealthCheckerRuleTypes.NumericMinCheck))
                                            {
                                                if (!reader.IsDBNull(kvp.Key))
                                                {
                                                    decimal value = reader.GetDecimalSafe(kvp.Key);
                                                    // Lower bound -9999.
                                                    decimal optimiserMinimum = -9999m;
                                                    if ((value != 0) && (reader.FieldValueIsLess(kvp.Key, optimiserMinimum)))
                                                    {
                                                        // Warning severity, like the other percentage
                                                        // columns.
                                                        HealthCheckerFeedback.LogTableWarning("sterms", reader, String.Format("Field 'sterms.sr_set2pct' value '{0}' is less than the expected minimum value '-9999' for this field", value), "id", "Id", logTableHeading);
                                                        logTableHeading = false;
                                                    }
                                                }
                                            }

                                            // Upper bound check.
                                            if (DoCheckRule(HealthCheckerRuleTypes.NumericMaxCheck))
                                            {
                                                if (!reader.IsDBNull(kvp.Key))
                                                {
                                                    decimal value = reader.GetDecimalSafe(kvp.Key);
                                                    // Upper bound 99999.
                                                    decimal optimiserMaximum = 99999m;
                                                    if ((value != 0) && (reader.FieldValueIsGreater(kvp.Key, optimiserMaximum)))
                                                    {
                                                        // The message text states 99999.
                                                        HealthCheckerFeedback.LogTableWarning("sterms", reader, String.Format("Field 'sterms.sr_set2pct' value '{0}' is greater than the expected maximum value '99999' for this field", value), "id", "Id", logTableHeading);
                                                        logTableHeading = false;
                                                    }
                                                }
                                            }

                                            break;
                                        // Allowed range is -999 to 9999, and a breach is an error.
                                        case "sr_debtmin":
                                            if (DoCheckRule(HealthCheckerRuleTypes.NumericMinCheck))
                                            {
                                                if (!reader.IsDBNull(kvp.Key))
                                                {
                                                    decimal value = reader.GetDecimalSafe(kvp.Key);
                                                    // Worked case: sr_debtmin = -1000 is below -999 and
                                                    // gives an error.
                                                    decimal optimiserMinimum = -999m;
                                                    if ((value != 0) && (reader.FieldValueIsLess(kvp.Key, optimiserMinimum)))
                                                    {
                                                        // Error severity for this column.
                                                        HealthCheckerFeedback.LogTableError("sterms", reader, String.Format("Field 'sterms.sr_debtmin' value '{0}' is less than the allowed minimum value '-999' that should be stored in the database field", value), "id", "Id", logTableHeading);
                                                        logTableHeading = false;
                                                    }
                                                }
                                            }

                                            // Upper bound check for sr_debtmin.
                                            if (DoCheckRule(HealthCheckerRuleTypes.NumericMaxCheck))
                                            {
                                                if (!reader.IsDBNull(kvp.Key))
                                                {
                                                    decimal value = reader.GetDecimalSafe(kvp.Key);
                                                    // Worked case: sr_debtmin = 10000 is above 9999 and
                                                    // gives an error; 9999 itself passes.
                                                    decimal optimiserMaximum = 9999m;
                                                    if ((value != 0) && (reader.FieldValueIsGreater(kvp.Key, optimiserMaximum)))
                                                    {
                                                        // The message repeats the literal 9999.
                                                        HealthCheckerFeedback.LogTableError("sterms", reader, String.Format("Field 'sterms.sr_debtmin' value '{0}' is greater than the allowed maximum value '9999' that should be stored in the database field", value), "id", "Id", logTableHeading);
                                                        logTableHeading = false;
                                                    }
                                                }
                                            }

                                            break;
                                        // This column gets a code check and a range check, which
                                        // report on their own. Worked cases: 5 gives an
                                        // unrecognized-code warning but no range error; 12 gives
                                        // both the warning and a maximum error; 0 gives the
                                        // warning, because the code test has no zero exemption,
                                        // but no range message.
                                        case "sr_termtyp":
                                            // Gated by the DiscreteNumbers rule, separately from
                                            // the numeric range rules.
                                            if (DoCheckRule(HealthCheckerRuleTypes.DiscreteNumbers))
                                            {
                                                if (!reader.IsDBNull(kvp.Key))
                                                {
                                                    // Compared as a decimal, so a stored 2.0 equals 2
                                                    // and is accepted, while 2.5 is reported.
                                                    decimal value = reader.GetDecimalSafe(kvp.Key);
                                                    if ((value != 1) &&
                                                        (value != 2) &&
                                                        (value != 3))
                                                    {
                                                        // ToKeyDisplayText formats the value for the
                                                        // message; the accepted codes 1, 2 and 3 are also
                                                        // repeated in the text.
                                                        HealthCheckerFeedback.LogTableWarning("sterms", reader, "Unrecognized code '" + value.ToKeyDisplayText() + "' in field 'sterms." + kvp.Value + "'. Recognized codes are '1, 2, 3'", "id", "Id", logTableHeading);
                                                        logTableHeading = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(HealthCheckerRuleTypes.NumericMinCheck))
                                            {
                                                if (!reader.IsDBNull(kvp.Key))
                                                {
                                                    decimal value = reader.GetDecimalSafe(kvp.Key);
                                                    // A lower bound of 0 combined with the zero
                                                    // exemption means only negative values trigger this
                                                    // error.
                                                    decimal optimiserMinimum = 0m;
                                                    if ((value != 0) && (reader.FieldValueIsLess(kvp.Key, optimiserMinimum)))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("sterms", reader, String.Format("Field 'sterms.sr_termtyp' value '{0}' is less than the allowed minimum value '0' that should be stored in the database field", value), "id", "Id", logTableHeading);
                                                        logTableHeading = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(HealthCheckerRuleTypes.NumericMaxCheck))
                                            {
                                                if (!reader.IsDBNull(kvp.Key))
                                                {
                                                    decimal value = reader.GetDecimalSafe(kvp.Key);
                                                    // An upper bound of 9 is wider than the accepted
                                                    // codes, so values 4 to 9 produce only the code
                                                    // warning.
                                                    decimal optimiserMaximum = 9m;
                                                    if ((value != 0) && (reader.FieldValueIsGreater(kvp.Key, optimiserMaximum)))
                                                    {
                                                        // Error severity for the range, while the code check
                                                        // above only warns.
                                                        HealthCheckerFeedback.LogTableError("sterms", reader, String.Format("Field 'sterms.sr_termtyp' value '{0}' is greater than the allowed maximum value '9' that should be stored in the database field", value), "id", "Id", logTableHeading);
                                                        logTableHeading = false;
                                                    }
                                                }
                                            }

                                            break;
                                        // Allowed range is -99 to 999, and a breach is an error.
                                        case "sr_termday":
                                            if (DoCheckRule(HealthCheckerRuleTypes.NumericMinCheck))
                                            {
                                                if (!reader.IsDBNull(kvp.Key))
                                                {
                                                    decimal value = reader.GetDecimalSafe(kvp.Key);
                                                    // Worked case: sr_termday = -100 gives an error; -99
                                                    // passes.
                                                    decimal optimiserMinimum = -99m;
                                                    if ((value != 0) && (reader.FieldValueIsLess(kvp.Key, optimiserMinimum)))
                                                    {
                                                        // The message repeats the literal -99.
                                                        HealthCheckerFeedback.LogTableError("sterms", reader, String.Format("Field 'sterms.sr_termday' value '{0}' is less than the allowed minimum value '-99' that should be stored in the database field", value), "id", "Id", logTableHeading);
                                                        logTableHeading = false;
                                                    }
                                                }
                                            }

                                            // Upper bound check for sr_termday.
                                            if (DoCheckRule(HealthCheckerRuleTypes.NumericMaxCheck))
                                            {
                                                if (!reader.IsDBNull(kvp.Key))
                                                {
                                                    decimal value = reader.GetDecimalSafe(kvp.Key);
                                                    // Worked case: sr_termday = 1000 gives an error; 999
                                                    // passes.
                                                    decimal optimiserMaximum = 999m;
                                                    if ((value != 0) && (reader.FieldValueIsGreater(kvp.Key, optimiserMaximum)))
                                                    {
                                                        // The message repeats the literal 999.
                                                        HealthCheckerFeedback.LogTableError("sterms", reader, String.Format("Field 'sterms.sr_termday' value '{0}' is greater than the allowed maximum value '999' that should be stored in the database field", value), "id", "Id", logTableHeading);
                                                        logTableHeading = false;
                                                    }
                                                }
                                            }

                                            break;
                                    }

                                }
                            }
                        }

                        // Closes the full-table reader before the duplicate and orphan queries
                        // open their own readers.
                        reader.Close();
                        reader = null;
                    }

                    // Pairs with LogStartTime under the same "Summary,Invalid values" key.
                    HealthCheckerFeedback.LogEndTime("DHC.Table." + "sterms" + ",Summary,Invalid values");

                }

                // The timed section is logged whenever this rule is enabled, even when the nested
                // conditions skip the query itself.
                if (DoCheckRule(HealthCheckerRuleTypes.DuplicateKeyCheck))
                {
                    // Start and end use the "Summary,Duplicates" key.
                    HealthCheckerFeedback.LogStartTime("DHC.Table." + "sterms" + ",Summary,Duplicates");

                    // In health check form "Also check for duplicate key" option
                    if (!HealthCheckerFeedback.Result.ProcessCancelled)
                        if (!IsPreMigrationHealthCheck)
                            if (fileFields.Contains("id"))
                            {

                                // Reached only when the run is not cancelled, this is not a
                                // pre-migration check, and an id column exists. During
                                // pre-migration, zero ids are accepted above, which would
                                // otherwise show up here as duplicates.
                                HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

                                // Returns one row per id value that appears more than once, so ten
                                // rows sharing id 7 yield a single report for 7, not ten.
                                SqlDataReader reader = Database.GetDataReader(
                                    "SELECT [id], count(*) FROM [sterms] GROUP BY [id] HAVING count(*) > 1", "sterms", "");

                                // Process all records in this file
                                if (reader != null)
                                {

                                    // The read loop
                                    int counter = 0;
                                    // Unlike the row scan, this loop does not test for
                                    // cancellation between rows.
                                    while (reader.Read())
                                    {
                                        // The heading is passed as counter == 0, so it prints for
                                        // the first duplicate and again each time the counter
                                        // wraps.
                                        HealthCheckerFeedback.LogTableError("sterms", reader, "Duplicate values '" + reader.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", counter == 0);

                                        counter++;
                                        // The counter goes back to 0 after 100000 rows, so the
                                        // 100001st duplicate prints the heading again; no progress
                                        // message is logged here.
                                        if (counter == 100000)
                                            counter = 0;
                                    }
                                    // The reader is closed before the orphan check opens its own
                                    // reader.
                                    reader.Close();
                                    reader = null;
                                }
                            }

                    // Logged whenever the rule is on, pairing with the start above.
                    HealthCheckerFeedback.LogEndTime("DHC.Table." + "sterms" + ",Summary,Duplicates");

                }

                // Looks for sterms rows whose sr_account has no matching sn_account in sname.
                if (DoCheckRule(HealthCheckerRuleTypes.OrphanedRecordCheck))
                {

                    // Skipped entirely once the run is cancelled, including its timed section.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled)
                    {
                        // Both join columns must exist in sterms before the query can be built.
                        if ((fileFields.Contains("sr_account")) && (fileFields.Contains("sr_code")))
                        {
                            // This section is keyed ",sname,Orphans" and is closed at the end of
                            // this branch.
                            HealthCheckerFeedback.LogStartTime("DHC.Table." + "sterms" + ",sname,Orphans");

                            HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
                            // Reads the parent table's column names, so the join is attempted only
                            // when sname has sn_account.
                            string[] parentFiles = Database.GetAllFieldNames("sname", "sterms");
                            if (parentFiles.Contains("sn_account"))
                            {
                                // Only rows with an empty sr_code and a non-empty sr_account that
                                // finds no sn_account are returned. Worked cases: account 'ABC'
                                // with code '' and no sname 'ABC' is reported; any row with a
                                // non-empty sr_code is excluded by the last condition; a row with
                                // both values empty is excluded by the OR condition.
                                SqlDataReader reader = Database.GetDataReader("SELECT child.* FROM [sterms] child LEFT OUTER JOIN [sname] parent on child.[sr_account] = parent.[sn_account] and child.[sr_code] = '' where parent.[sn_account] is null and (child.[sr_account] <> '' or child.[sr_code] <> '') and (child.[sr_code] = '')", "sterms", "");

                                // Process all records in this file
                                if (reader != null)
                                {

                                    // The read loop
                                    int counter = 0;
                                    // Reads every orphan row without checking for cancellation.
                                    while (reader.Read())
                                    {
                                        // Shows the key as account and code joined by "|"; since
                                        // returned rows have an empty code, the text ends with the
                                        // separator and an empty code display.
                                        HealthCheckerFeedback.LogTableError("sterms", reader, "Referential integrity issue. No matching record can be found in 'sname' for foreign key '" + reader["sr_account"].ToKeyDisplayText() + "|" + reader["sr_code"].ToKeyDisplayText() + "'", "id", "Id", counter == 0);

                                        counter++;
                                        // Same wrap as the duplicate loop: the heading reappears
                                        // every 100000 rows.
                                        if (counter == 100000)
                                            counter = 0;
                                    }
                                    // Releases the orphan reader.
                                    reader.Close();
                                    reader = null;
                                }
                            }

                            // Closes the ",sname,Orphans" timer opened when both join columns
                            // exist.
                            HealthCheckerFeedback.LogEndTime("DHC.Table." + "sterms" + ",sname,Orphans");

                        }

                    }

                    // This end-time call uses the key ",Orphans" and runs whenever the orphan rule
                    // is enabled, even when cancellation or missing columns skip the query.
                    HealthCheckerFeedback.LogEndTime("DHC.Table." + "sterms" + ",Orphans");

                }

            }

            // Runs whether or not the table exists, closing the phase that was opened at the top
            // of the method.
            HealthCheckerFeedback.LogPhaseEnd();
        }

        #endregion

    }
}
