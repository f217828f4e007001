/*
 * Checks the jbline table of a company database and reports bad data through
 * HealthCheckerFeedback, as one method of a partial checker class. ValidateTable_jbline first
 * reads the table's field names. It uses them, together with the enabled rule types, to build
 * three column lists. A single pass over every record then makes trial reads, tests for very old
 * dates, and applies required-value, code-list and range checks to each listed column. After that
 * pass it can query for repeated id values and, for each related table, run a left-join query that
 * returns jbline rows whose non-blank key has no parent match. Each stage checks the shared
 * cancellation flag before it starts, and the whole run sits between LogPhaseStart and
 * LogPhaseEnd.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Data;
using System.Data.OleDb;
using System.Linq;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    partial class FoxproCompanyDatabaseHealthChecker : CoreHealthChecker
    {
		#region Validate Table jbline

        /// <summary>
        /// Runs every jbline check in a fixed order: the record scan, then the duplicate id query,
        /// then the orphan queries. Each stage is gated by DoCheckRule for its rule type and by
        /// whether the columns it needs exist. A table that lacks a column skips the checks on that
        /// column without failing. The method returns nothing; its only output is what it writes to
        /// HealthCheckerFeedback.
        /// </summary>
        void ValidateTable_jbline()
        {
            // Opens the feedback phase for this table. The matching LogPhaseEnd at the bottom is
            // outside the table-exists test, so the pair stays balanced whether or not the table
            // is present.
            HealthCheckerFeedback.LogPhaseStart("Table jbline", "jbline", "Batch Details");

            // When the table is absent, no check runs and the phase is opened and closed with
            // nothing reported inside it.
            if (Database.DoesTableExist("jbline"))
            {
                // This array drives every later decision. Membership decides which checks run, and
                // a name's position in the array, plus one, becomes its column ordinal in the scan
                // reader. Here the second argument is an empty string, while the orphan checks
                // pass "jbline" when they ask for a parent table's field names.
                string[] database_table_field_names = Database.GetAllFieldNames("jbline", "");
                // Columns in this list are used only for a trial ToString read on each row, which
                // exposes values the OLE DB reader cannot convert. Their content is checked only
                // through numeric_value_fields. A column that fails the trial read on a row is
                // skipped by the content checks for that row only.
                List<string> non_blank_fields = new List<string>();
                // Every entry tests the same BlankValues rule. With that rule off, the list stays
                // empty and no trial reads are made. With it on, only columns that actually exist
                // are added, which is at most the eleven named here.
                if (DoCheckRule(HealthCheckerRuleTypes.BlankValues) && (database_table_field_names.Contains("id"))) non_blank_fields.Add("id");
                if (DoCheckRule(HealthCheckerRuleTypes.BlankValues) && (database_table_field_names.Contains("jb_rate"))) non_blank_fields.Add("jb_rate");
                if (DoCheckRule(HealthCheckerRuleTypes.BlankValues) && (database_table_field_names.Contains("jb_csttype"))) non_blank_fields.Add("jb_csttype");
                if (DoCheckRule(HealthCheckerRuleTypes.BlankValues) && (database_table_field_names.Contains("jb_trtype"))) non_blank_fields.Add("jb_trtype");
                if (DoCheckRule(HealthCheckerRuleTypes.BlankValues) && (database_table_field_names.Contains("jb_qty"))) non_blank_fields.Add("jb_qty");
                if (DoCheckRule(HealthCheckerRuleTypes.BlankValues) && (database_table_field_names.Contains("jb_cstunit"))) non_blank_fields.Add("jb_cstunit");
                if (DoCheckRule(HealthCheckerRuleTypes.BlankValues) && (database_table_field_names.Contains("jb_value"))) non_blank_fields.Add("jb_value");
                if (DoCheckRule(HealthCheckerRuleTypes.BlankValues) && (database_table_field_names.Contains("jb_ohead"))) non_blank_fields.Add("jb_ohead");
                if (DoCheckRule(HealthCheckerRuleTypes.BlankValues) && (database_table_field_names.Contains("jb_year"))) non_blank_fields.Add("jb_year");
                if (DoCheckRule(HealthCheckerRuleTypes.BlankValues) && (database_table_field_names.Contains("jb_period"))) non_blank_fields.Add("jb_period");
                // state, datecreated and datemodified never get a trial read. They can therefore
                // never enter problem_field_names, so their content checks always run.
                if (DoCheckRule(HealthCheckerRuleTypes.BlankValues) && (database_table_field_names.Contains("jb_wgper"))) non_blank_fields.Add("jb_wgper");

                //
                //
                // Blank DateTime Fields
                //
                //
                List<KeyValuePair<int, string>> blank_datetime_fields = new List<KeyValuePair<int, string>>();
                // Each entry pairs a reader ordinal with its column name. The ordinal is the
                // field-array index plus one because the scan query puts recno ahead of all table
                // columns. For example, if datecreated sits at index 3 of the field names, it is
                // read at ordinal 4. This relies on GetAllFieldNames listing columns in the same
                // order that SELECT * returns them.
                if (DoCheckRule(HealthCheckerRuleTypes.BlankDates) && (database_table_field_names.Contains("datecreated"))) blank_datetime_fields.Add(new KeyValuePair<int, string>(database_table_field_names.GetArrayIndex("datecreated") + 1, "datecreated"));
                if (DoCheckRule(HealthCheckerRuleTypes.BlankDates) && (database_table_field_names.Contains("datemodified"))) blank_datetime_fields.Add(new KeyValuePair<int, string>(database_table_field_names.GetArrayIndex("datemodified") + 1, "datemodified"));
                // jb_trdate, sq_crdate and sq_amdate appear only in this date list, so they get
                // the old-date test but no required-value test.
                if (DoCheckRule(HealthCheckerRuleTypes.BlankDates) && (database_table_field_names.Contains("jb_trdate"))) blank_datetime_fields.Add(new KeyValuePair<int, string>(database_table_field_names.GetArrayIndex("jb_trdate") + 1, "jb_trdate"));
                if (DoCheckRule(HealthCheckerRuleTypes.BlankDates) && (database_table_field_names.Contains("sq_crdate"))) blank_datetime_fields.Add(new KeyValuePair<int, string>(database_table_field_names.GetArrayIndex("sq_crdate") + 1, "sq_crdate"));
                if (DoCheckRule(HealthCheckerRuleTypes.BlankDates) && (database_table_field_names.Contains("sq_amdate"))) blank_datetime_fields.Add(new KeyValuePair<int, string>(database_table_field_names.GetArrayIndex("sq_amdate") + 1, "sq_amdate"));


                //
                //
                // Field min/max numeric ranges
                //
                //
                List<KeyValuePair<int, string>> numeric_value_fields = new List<KeyValuePair<int, string>>();
                // Unlike the two lists above, this list is built without consulting DoCheckRule,
                // so it is non-empty whenever any listed column exists. The rule checks happen per
                // column inside the scan's switch. Any name added here needs a case label that
                // matches it exactly, or the column is looped over but never tested.
                if (database_table_field_names.Contains("id")) numeric_value_fields.Add(new KeyValuePair<int, string>(database_table_field_names.GetArrayIndex("id") + 1, "id"));
                if (database_table_field_names.Contains("datecreated")) numeric_value_fields.Add(new KeyValuePair<int, string>(database_table_field_names.GetArrayIndex("datecreated") + 1, "datecreated"));
                if (database_table_field_names.Contains("datemodified")) numeric_value_fields.Add(new KeyValuePair<int, string>(database_table_field_names.GetArrayIndex("datemodified") + 1, "datemodified"));
                // state is listed for its own required-value check. Separately, the scan reads it
                // by name on every row to decide whether required-value failures are warnings or
                // errors.
                if (database_table_field_names.Contains("state")) numeric_value_fields.Add(new KeyValuePair<int, string>(database_table_field_names.GetArrayIndex("state") + 1, "state"));
                if (database_table_field_names.Contains("jb_rate")) numeric_value_fields.Add(new KeyValuePair<int, string>(database_table_field_names.GetArrayIndex("jb_rate") + 1, "jb_rate"));
                if (database_table_field_names.Contains("jb_csttype")) numeric_value_fields.Add(new KeyValuePair<int, string>(database_table_field_names.GetArrayIndex("jb_csttype") + 1, "jb_csttype"));
                if (database_table_field_names.Contains("jb_trtype")) numeric_value_fields.Add(new KeyValuePair<int, string>(database_table_field_names.GetArrayIndex("jb_trtype") + 1, "jb_trtype"));
                if (database_table_field_names.Contains("jb_qty")) numeric_value_fields.Add(new KeyValuePair<int, string>(database_table_field_names.GetArrayIndex("jb_qty") + 1, "jb_qty"));
                if (database_table_field_names.Contains("jb_cstunit")) numeric_value_fields.Add(new KeyValuePair<int, string>(database_table_field_names.GetArrayIndex("jb_cstunit") + 1, "jb_cstunit"));
                if (database_table_field_names.Contains("jb_value")) numeric_value_fields.Add(new KeyValuePair<int, string>(database_table_field_names.GetArrayIndex("jb_value") + 1, "jb_value"));
                if (database_table_field_names.Contains("jb_ohead")) numeric_value_fields.Add(new KeyValuePair<int, string>(database_table_field_names.GetArrayIndex("jb_ohead") + 1, "jb_ohead"));
                if (database_table_field_names.Contains("jb_year")) numeric_value_fields.Add(new KeyValuePair<int, string>(database_table_field_names.GetArrayIndex("jb_year") + 1, "jb_year"));
                if (database_table_field_names.Contains("jb_period")) numeric_value_fields.Add(new KeyValuePair<int, string>(database_table_field_names.GetArrayIndex("jb_period") + 1, "jb_period"));
                // The order of this list is the order in which the switch runs for each row, and
                // so the order in which a row's findings are logged.
                if (database_table_field_names.Contains("jb_wgper")) numeric_value_fields.Add(new KeyValuePair<int, string>(database_table_field_names.GetArrayIndex("jb_wgper") + 1, "jb_wgper"));


                // The full-table scan is skipped only when all three lists are empty. That happens
                // when none of the columns listed for range checks exist and the BlankDates rule
                // adds no date column.
                if ((non_blank_fields.Count > 0) || (blank_datetime_fields.Count > 0) || (numeric_value_fields.Count > 0))
                {
                    // The phase message is logged before the reader is requested, so it appears
                    // even if GetDataReader returns null.
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    // The key passed to LogStartTime must match the one passed to LogEndTime after
                    // the scan, or the timing entries will not pair up.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.jbline,Summary,Invalid values");

                    // RecNo() is selected first as recno, which is why every ordinal in the two
                    // pair lists is shifted by one. Reads by name, such as datareader["state"] and
                    // datareader[field_name], are unaffected by the shift.
                    OleDbDataReader datareader = Database.GetDataReader("SELECT RecNo() as recno, * FROM jbline", "jbline", "");
                    // A null reader means no rows are scanned and nothing is reported for this
                    // stage, although the end time is still logged.
                    if (datareader != null)
                    {
                        // row_number and progress_counter only drive the batch progress messages.
                        // first_in_table is passed to the logger with each finding and is cleared
                        // after a finding by every check except the date checks, which always pass
                        // true and leave it unchanged.
                        int row_number = 0;
                        bool first_in_table = true;
                        int progress_counter = 0;
                        // current_value is declared outside the loop and overwritten on each trial
                        // read.
                        string current_value = string.Empty;
                        // Cancellation is tested before each row, so a cancel stops the scan once
                        // the current row is finished. The reader is then closed below in the same
                        // way as at the end of the data.
                        while ((!HealthCheckerFeedback.Result.ProcessCancelled) && (datareader.Read()))
                        {
                            // Check for Decimal values that are too large to read from the current OleDbReader
                            List<string> problem_field_names = new List<string>();
                            // problem_field_names is rebuilt for every row, so a field that fails
                            // to read on one row is still read and checked on the next.
                            foreach (string field_name in non_blank_fields)
                            {
                                try
                                {
                                    // The read is there to surface a conversion exception for this
                                    // column on the current row; the string itself plays no part
                                    // in any later check.
                                    current_value = datareader[field_name].ToString();
                                }
                                catch (System.InvalidOperationException e)
                                {
                                    // A message beginning with this text gets the explanation that
                                    // the value is too large for the field. Any other
                                    // InvalidOperationException gets its own message appended
                                    // instead. Because the match is on message text, a provider
                                    // message worded differently lands in the second branch.
                                    if (e.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("jbline", datareader, "Cannot read value from 'jbline." + field_name + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Unique ID", first_in_table);
                                    else
                                        HealthCheckerFeedback.LogTableError("jbline", datareader, "Cannot read value from 'jbline." + field_name + "'. Reason: " + e.Message + ".", "id", "Unique ID", first_in_table);
                                    // Recording the field makes the switch below skip this column
                                    // for the current row, so GetDecimalSafe and the range tests
                                    // are not applied to a value that has just failed to read.
                                    problem_field_names.Add(field_name);
                                    first_in_table = false;
                                } 
                                catch (Exception e)
                                {
                                    // Any other exception is logged, but the field is not added to
                                    // problem_field_names, so the content checks below still read
                                    // that column on this row.
                                    HealthCheckerFeedback.LogTableError("jbline", datareader, "Cannot read value from 'jbline." + field_name + "'. Reason: " + e.Message + ".", "id", "Unique ID", first_in_table);
                                    first_in_table = false;
                                }

                                // The counter sits inside the per-field loop, so it advances once
                                // per trial read. When it reaches 100000 it resets to 0, and a
                                // batch message numbered by progress_counter is logged.
                                row_number++;
                                if (row_number == 100000)
                                {
                                    progress_counter++;
                                    HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", progress_counter));
                                    row_number = 0;
                                }

                            }


                            // Only non-null values are tested, using the shifted ordinal. A year
                            // before 1899 is reported: a year before 1753 is an error and any
                            // other is a warning. For example, 1752 gives an error, 1850 gives a
                            // warning and 1899 gives nothing.
                            foreach (KeyValuePair<int, string> dt_field in blank_datetime_fields)
                            {
                                if (!datareader.IsDBNull(dt_field.Key))
                                {
                                    if (datareader.GetDateTime(dt_field.Key).Year < 1899)
                                    {
                                        DateTime temp_date = datareader.GetDateTime(dt_field.Key);
                                        // The date is formatted as dd/MM/yyyy; in a .NET custom
                                        // format the '/' becomes the current culture's date
                                        // separator, so the message text can vary by machine
                                        // culture.
                                        if (temp_date.Year < 1753)
                                            HealthCheckerFeedback.LogTableError("jbline", datareader, "Invalid date '" + temp_date.ToString("dd/MM/yyyy") + "' in field '" + dt_field.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                        else
                                            HealthCheckerFeedback.LogTableWarning("jbline", datareader, "Suspect date '" + temp_date.ToString("dd/MM/yyyy") + "' in field '" + dt_field.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                    }
                                }
                            }


                            // Check generic status field 
                            bool validate_isentered = ((database_table_field_names.Contains("state")) && (datareader["state"].ToString() == "2"));

                            // Check for invalid values in non blank fields
                            foreach (KeyValuePair<int, string> non_blank_field in numeric_value_fields)
                            {
                                // Only check fields that have a chance of reading correctly from OleDbDataReader
                                if (!problem_field_names.Contains(non_blank_field.Value))
                                {
                                    // When the state column exists and reads as the text "2", the
                                    // required-value failures below are logged as warnings instead
                                    // of errors. Without a state column, or with any other state
                                    // text (a null reads as an empty string), they are errors. The
                                    // switch picks the checks by column name.
                                    switch (non_blank_field.Value)
                                    {
                                        case "id":
                                            if (DoCheckRule(HealthCheckerRuleTypes.RequiredValues))
                                            {
                                                // Because && binds tighter than ||, this reads as
                                                // IsDBNull OR (value is 0 AND not a pre-migration
                                                // check). So a null id is reported in every mode,
                                                // while an id of 0 is reported only outside a
                                                // pre-migration check.
                                                if ((datareader.IsDBNull(non_blank_field.Key)) || (datareader.GetDecimalSafe(non_blank_field.Key) == 0) && (!IsPreMigrationHealthCheck))
                                                {
                                                    // The same message text goes to a warning or an
                                                    // error depending on validate_isentered. Either way,
                                                    // first_in_table is cleared afterwards.
                                                    if (validate_isentered)
                                                        HealthCheckerFeedback.LogTableWarning("jbline", datareader, "Field 'jbline.id' value is empty but should have a value", "id", "Unique ID", first_in_table);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("jbline", datareader, "Field 'jbline.id' value is empty but should have a value", "id", "Unique ID", first_in_table);
                                                    first_in_table = false;
                                                }
                                            }
                                            break;
                                        case "datecreated":
                                            if (DoCheckRule(HealthCheckerRuleTypes.RequiredValues))
                                            {
                                                // A date counts as empty when it is null or equals
                                                // VariantBlankDate, a member of the class. Unlike
                                                // the id check, this test also applies during a
                                                // pre-migration check.
                                                if ((datareader.IsDBNull(non_blank_field.Key)) || (datareader.GetDateTime(non_blank_field.Key) == VariantBlankDate))
                                                {
                                                    if (validate_isentered)
                                                        HealthCheckerFeedback.LogTableWarning("jbline", datareader, "Field 'jbline.datecreated' value is empty but should have a value", "id", "Unique ID", first_in_table);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("jbline", datareader, "Field 'jbline.datecreated' value is empty but should have a value", "id", "Unique ID", first_in_table);
                                                    first_in_table = false;
                                                }
                                            }
                                            break;
                                        case "datemodified":
                                            if (DoCheckRule(HealthCheckerRuleTypes.RequiredValues))
                                            {
                                                // This uses the same empty-date rule as datecreated,
                                                // and its result is independent of that check, so a
                                                // row can be reported for both dates.
                                                if ((datareader.IsDBNull(non_blank_field.Key)) || (datareader.GetDateTime(non_blank_field.Key) == VariantBlankDate))
                                                {
                                                    if (validate_isentered)
                                                        HealthCheckerFeedback.LogTableWarning("jbline", datareader, "Field 'jbline.datemodified' value is empty but should have a value", "id", "Unique ID", first_in_table);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("jbline", datareader, "Field 'jbline.datemodified' value is empty but should have a value", "id", "Unique ID", first_in_table);
                                                    first_in_table = false;
                                                }
                                            }
                                            break;
                                        case "state":
                                            if (DoCheckRule(HealthCheckerRuleTypes.RequiredValues))
                                            {
                                                // state is read with GetInt16Safe, and both null and
                                                // 0 count as empty.
                                                if ((datareader.IsDBNull(non_blank_field.Key)) || (datareader.GetInt16Safe(non_blank_field.Key) == 0))
                                                {
                                                    if (validate_isentered)
                                                        HealthCheckerFeedback.LogTableWarning("jbline", datareader, "Field 'jbline.state' value is empty but should have a value", "id", "Unique ID", first_in_table);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("jbline", datareader, "Field 'jbline.state' value is empty but should have a value", "id", "Unique ID", first_in_table);
                                                    first_in_table = false;
                                                }
                                            }
                                            break;
                                        case "jb_rate":
                                            // jb_rate is tested against a lower limit of -99 and
                                            // an upper limit of 999, and both failures are logged
                                            // as errors. The comparison itself is made by
                                            // FieldValueIsLess or FieldValueIsGreater on the
                                            // column ordinal; value_in_field is used for the zero
                                            // test and the message.
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValueLessThan))
                                            {
                                                if (!datareader.IsDBNull(non_blank_field.Key))
                                                {
                                                    // A null value skips this test. The value_in_field
                                                    // != 0 condition comes first, so a column holding
                                                    // exactly 0 never reaches the limit comparison and
                                                    // is never reported by a range check.
                                                    decimal value_in_field = datareader.GetDecimalSafe(non_blank_field.Key); decimal test_value = -99;
                                                    if ((value_in_field != 0) && (datareader.FieldValueIsLess(non_blank_field.Key, test_value)))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("jbline", datareader, string.Format("Field 'jbline.jb_rate' value '{0}' is less than the allowed minimum value '-99' that should be stored in the database field", value_in_field), "id", "Unique ID", first_in_table);
                                                        first_in_table = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValueGreaterThan))
                                            {
                                                if (!datareader.IsDBNull(non_blank_field.Key))
                                                {
                                                    decimal value_in_field = datareader.GetDecimalSafe(non_blank_field.Key); decimal test_value = 999;
                                                    if ((value_in_field != 0) && (datareader.FieldValueIsGreater(non_blank_field.Key, test_value)))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("jbline", datareader, string.Format("Field 'jbline.jb_rate' value '{0}' is greater than the allowed maximum value '999' that should be stored in the database field", value_in_field), "id", "Unique ID", first_in_table);
                                                        first_in_table = false;
                                                    }
                                                }
                                            }
                                            // Each case reads its column afresh with
                                            // GetDecimalSafe in every test instead of sharing one
                                            // read, and break ends the checks for that column.
                                            break;
                                        case "jb_csttype":
                                            // jb_csttype is checked against a fixed set of codes:
                                            // 1 to 7, 11, 12, 13 and 21. Any other non-null value
                                            // gives a warning, including 0, 8, 14 or a fraction
                                            // such as 1.5. The warning lists the accepted codes in
                                            // text order, and the value is shown through
                                            // ToKeyDisplayText.
                                            if (DoCheckRule(HealthCheckerRuleTypes.AdHoc))
                                            {
                                                if (!datareader.IsDBNull(non_blank_field.Key))
                                                {
                                                    decimal value_in_field = datareader.GetDecimalSafe(non_blank_field.Key);
                                                    if ((value_in_field != 1) && (value_in_field != 2) && (value_in_field != 3) && (value_in_field != 4) && (value_in_field != 5) && (value_in_field != 6) && (value_in_field != 7) && (value_in_field != 11) && (value_in_field != 12) && (value_in_field != 13) && (value_in_field != 21))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("jbline", datareader, "Unrecognized code '" + value_in_field.ToKeyDisplayText() + "' in field 'jbline." + non_blank_field.Value + "'. Recognized codes are '1, 11, 12, 13, 2, 21, 3, 4, 5, 6, 7'", "id", "Unique ID", first_in_table);
                                                        first_in_table = false;
                                                    }
                                                }
                                            }
                                            // The range tests run separately from the code test,
                                            // so one value can produce both an unrecognized-code
                                            // warning and a range error for this column. A change
                                            // to the code set does not change the limits of -9 and
                                            // 99.
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValueLessThan))
                                            {
                                                if (!datareader.IsDBNull(non_blank_field.Key))
                                                {
                                                    // Zero is skipped by the range test here, but 0 is
                                                    // not an accepted code, so with AdHoc on it has
                                                    // already been warned about above.
                                                    decimal value_in_field = datareader.GetDecimalSafe(non_blank_field.Key); decimal test_value = -9;
                                                    if ((value_in_field != 0) && (datareader.FieldValueIsLess(non_blank_field.Key, test_value)))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("jbline", datareader, string.Format("Field 'jbline.jb_csttype' value '{0}' is less than the allowed minimum value '-9' that should be stored in the database field", value_in_field), "id", "Unique ID", first_in_table);
                                                        first_in_table = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValueGreaterThan))
                                            {
                                                if (!datareader.IsDBNull(non_blank_field.Key))
                                                {
                                                    decimal value_in_field = datareader.GetDecimalSafe(non_blank_field.Key); decimal test_value = 99;
                                                    if ((value_in_field != 0) && (datareader.FieldValueIsGreater(non_blank_field.Key, test_value)))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("jbline", datareader, string.Format("Field 'jbline.jb_csttype' value '{0}' is greater than the allowed maximum value '99' that should be stored in the database field", value_in_field), "id", "Unique ID", first_in_table);
                                                        first_in_table = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "jb_trtype":
                                            // jb_trtype accepts codes 1 to 6. A 0 is warned about
                                            // here as unrecognized, while the range tests below
                                            // skip it through the zero test. With the lower limit
                                            // set to 0, no zero value ever reaches that
                                            // comparison.
                                            if (DoCheckRule(HealthCheckerRuleTypes.AdHoc))
                                            {
                                                if (!datareader.IsDBNull(non_blank_field.Key))
                                                {
                                                    decimal value_in_field = datareader.GetDecimalSafe(non_blank_field.Key);
                                                    // Values such as 7, 8 and 9 fail this test but stay
                                                    // inside the range limits of 0 and 9, so they
                                                    // produce only the warning.
                                                    if ((value_in_field != 1) && (value_in_field != 2) && (value_in_field != 3) && (value_in_field != 4) && (value_in_field != 5) && (value_in_field != 6))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("jbline", datareader, "Unrecognized code '" + value_in_field.ToKeyDisplayText() + "' in field 'jbline." + non_blank_field.Value + "'. Recognized codes are '1, 2, 3, 4, 5, 6'", "id", "Unique ID", first_in_table);
                                                        first_in_table = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValueLessThan))
                                            {
                                                if (!datareader.IsDBNull(non_blank_field.Key))
                                                {
                                                    decimal value_in_field = datareader.GetDecimalSafe(non_blank_field.Key); decimal test_value = 0;
                                                    if ((value_in_field != 0) && (datareader.FieldValueIsLess(non_blank_field.Key, test_value)))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("jbline", datareader, string.Format("Field 'jbline.jb_trtype' value '{0}' is less than the allowed minimum value '0' that should be stored in the database field", value_in_field), "id", "Unique ID", first_in_table);
                                                        first_in_table = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValueGreaterThan))
                                            {
                                                if (!datareader.IsDBNull(non_blank_field.Key))
                                                {
                                                    decimal value_in_field = datareader.GetDecimalSafe(non_blank_field.Key); decimal test_value = 9;
                                                    if ((value_in_field != 0) && (datareader.FieldValueIsGreater(non_blank_field.Key, test_value)))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("jbline", datareader, string.Format("Field 'jbline.jb_trtype' value '{0}' is greater than the allowed maximum value '9' that should be stored in the database field", value_in_field), "id", "Unique ID", first_in_table);
                                                        first_in_table = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "jb_qty":
                                            // The jb_qty limits are -999999999 and 9999999999, and
                                            // both failures are errors.
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValueLessThan))
                                            {
                                                if (!datareader.IsDBNull(non_blank_field.Key))
                                                {
                                                    decimal value_in_field = datareader.GetDecimalSafe(non_blank_field.Key); decimal test_value = -999999999;
                                                    if ((value_in_field != 0) && (datareader.FieldValueIsLess(non_blank_field.Key, test_value)))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("jbline", datareader, string.Format("Field 'jbline.jb_qty' value '{0}' is less than the allowed minimum value '-999999999' that should be stored in the database field", value_in_field), "id", "Unique ID", first_in_table);
                                                        first_in_table = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValueGreaterThan))
                                            {
                                                if (!datareader.IsDBNull(non_blank_field.Key))
                                                {
                                                    // The literal 9999999999 is larger than
                                                    // int.MaxValue, so C# types it as long, and the
                                                    // implicit conversion to decimal is exact.
                                                    decimal value_in_field = datareader.GetDecimalSafe(non_blank_field.Key); decimal test_value = 9999999999;
                                                    if ((value_in_field != 0) && (datareader.FieldValueIsGreater(non_blank_field.Key, test_value)))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("jbline", datareader, string.Format("Field 'jbline.jb_qty' value '{0}' is greater than the allowed maximum value '9999999999' that should be stored in the database field", value_in_field), "id", "Unique ID", first_in_table);
                                                        first_in_table = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "jb_cstunit":
                                            // For jb_cstunit, jb_value and jb_ohead, out-of-range
                                            // values are logged as warnings with 'expected'
                                            // wording. The other range checks log errors with
                                            // 'allowed' wording. If you change a limit, keep the
                                            // number in the test and in the message text the same,
                                            // because the message repeats it as a literal.
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValueLessThan))
                                            {
                                                if (!datareader.IsDBNull(non_blank_field.Key))
                                                {
                                                    // -9999999999999 and 99999999999999 are long
                                                    // literals, and the implicit conversion to decimal
                                                    // is exact.
                                                    decimal value_in_field = datareader.GetDecimalSafe(non_blank_field.Key); decimal test_value = -9999999999999;
                                                    if ((value_in_field != 0) && (datareader.FieldValueIsLess(non_blank_field.Key, test_value)))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("jbline", datareader, string.Format("Field 'jbline.jb_cstunit' value '{0}' is less than the expected minimum value '-9999999999999' for this field", value_in_field), "id", "Unique ID", first_in_table);
                                                        first_in_table = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValueGreaterThan))
                                            {
                                                if (!datareader.IsDBNull(non_blank_field.Key))
                                                {
                                                    decimal value_in_field = datareader.GetDecimalSafe(non_blank_field.Key); decimal test_value = 99999999999999;
                                                    if ((value_in_field != 0) && (datareader.FieldValueIsGreater(non_blank_field.Key, test_value)))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("jbline", datareader, string.Format("Field 'jbline.jb_cstunit' value '{0}' is greater than the expected maximum value '99999999999999' for this field", value_in_field), "id", "Unique ID", first_in_table);
                                                        first_in_table = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "jb_value":
                                            // jb_value and jb_ohead share the limits -99999999999
                                            // and 999999999999, both logged as warnings.
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValueLessThan))
                                            {
                                                if (!datareader.IsDBNull(non_blank_field.Key))
                                                {
                                                    decimal value_in_field = datareader.GetDecimalSafe(non_blank_field.Key); decimal test_value = -99999999999;
                                                    if ((value_in_field != 0) && (datareader.FieldValueIsLess(non_blank_field.Key, test_value)))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("jbline", datareader, string.Format("Field 'jbline.jb_value' value '{0}' is less than the expected minimum value '-99999999999' for this field", value_in_field), "id", "Unique ID", first_in_table);
                                                        first_in_table = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValueGreaterThan))
                                            {
                                                if (!datareader.IsDBNull(non_blank_field.Key))
                                                {
                                                    decimal value_in_field = datareader.GetDecimalSafe(non_blank_field.Key); decimal test_value = 999999999999;
                                                    if ((value_in_field != 0) && (datareader.FieldValueIsGreater(non_blank_field.Key, test_value)))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("jbline", datareader, string.Format("Field 'jbline.jb_value' value '{0}' is greater than the expected maximum value '999999999999' for this field", value_in_field), "id", "Unique ID", first_in_table);
                                                        first_in_table = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "jb_ohead":
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValueLessThan))
                                            {
                                                if (!datareader.IsDBNull(non_blank_field.Key))
                                                {
                                                    decimal value_in_field = datareader.GetDecimalSafe(non_blank_field.Key); decimal test_value = -99999999999;
                                                    if ((value_in_field != 0) && (datareader.FieldValueIsLess(non_blank_field.Key, test_value)))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("jbline", datareader, string.Format("Field 'jbline.jb_ohead' value '{0}' is less than the expected minimum value '-99999999999' for this field", value_in_field), "id", "Unique ID", first_in_table);
                                                        first_in_table = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValueGreaterThan))
                                            {
                                                if (!datareader.IsDBNull(non_blank_field.Key))
                                                {
                                                    decimal value_in_field = datareader.GetDecimalSafe(non_blank_field.Key); decimal test_value = 999999999999;
                                                    if ((value_in_field != 0) && (datareader.FieldValueIsGreater(non_blank_field.Key, test_value)))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("jbline", datareader, string.Format("Field 'jbline.jb_ohead' value '{0}' is greater than the expected maximum value '999999999999' for this field", value_in_field), "id", "Unique ID", first_in_table);
                                                        first_in_table = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "jb_year":
                                            // The jb_year limits are -999 and 9999, logged as
                                            // errors. A year of 0 passes both tests, and jb_year
                                            // has no required-value check.
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValueLessThan))
                                            {
                                                if (!datareader.IsDBNull(non_blank_field.Key))
                                                {
                                                    decimal value_in_field = datareader.GetDecimalSafe(non_blank_field.Key); decimal test_value = -999;
                                                    if ((value_in_field != 0) && (datareader.FieldValueIsLess(non_blank_field.Key, test_value)))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("jbline", datareader, string.Format("Field 'jbline.jb_year' value '{0}' is less than the allowed minimum value '-999' that should be stored in the database field", value_in_field), "id", "Unique ID", first_in_table);
                                                        first_in_table = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValueGreaterThan))
                                            {
                                                if (!datareader.IsDBNull(non_blank_field.Key))
                                                {
                                                    decimal value_in_field = datareader.GetDecimalSafe(non_blank_field.Key); decimal test_value = 9999;
                                                    if ((value_in_field != 0) && (datareader.FieldValueIsGreater(non_blank_field.Key, test_value)))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("jbline", datareader, string.Format("Field 'jbline.jb_year' value '{0}' is greater than the allowed maximum value '9999' that should be stored in the database field", value_in_field), "id", "Unique ID", first_in_table);
                                                        first_in_table = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "jb_period":
                                            // jb_period and jb_wgper share the limits -9 and 99,
                                            // logged as errors, so values such as 13 or 50 pass
                                            // these tests.
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValueLessThan))
                                            {
                                                if (!datareader.IsDBNull(non_blank_field.Key))
                                                {
                                                    decimal value_in_field = datareader.GetDecimalSafe(non_blank_field.Key); decimal test_value = -9;
                                                    if ((value_in_field != 0) && (datareader.FieldValueIsLess(non_blank_field.Key, test_value)))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("jbline", datareader, string.Format("Field 'jbline.jb_period' value '{0}' is less than the allowed minimum value '-9' that should be stored in the database field", value_in_field), "id", "Unique ID", first_in_table);
                                                        first_in_table = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValueGreaterThan))
                                            {
                                                if (!datareader.IsDBNull(non_blank_field.Key))
                                                {
                                                    decimal value_in_field = datareader.GetDecimalSafe(non_blank_field.Key); decimal test_value = 99;
                                                    if ((value_in_field != 0) && (datareader.FieldValueIsGreater(non_blank_field.Key, test_value)))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("jbline", datareader, string.Format("Field 'jbline.jb_period' value '{0}' is greater than the allowed maximum value '99' that should be stored in the database field", value_in_field), "id", "Unique ID", first_in_table);
                                                        first_in_table = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "jb_wgper":
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValueLessThan))
                                            {
                                                if (!datareader.IsDBNull(non_blank_field.Key))
                                                {
                                                    decimal value_in_field = datareader.GetDecimalSafe(non_blank_field.Key); decimal test_value = -9;
                                                    if ((value_in_field != 0) && (datareader.FieldValueIsLess(non_blank_field.Key, test_value)))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("jbline", datareader, string.Format("Field 'jbline.jb_wgper' value '{0}' is less than the allowed minimum value '-9' that should be stored in the database field", value_in_field), "id", "Unique ID", first_in_table);
                                                        first_in_table = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValueGreaterThan))
                                            {
                                                if (!datareader.IsDBNull(non_blank_field.Key))
                                                {
                                                    decimal value_in_field = datareader.GetDecimalSafe(non_blank_field.Key); decimal test_value = 99;
                                                    if ((value_in_field != 0) && (datareader.FieldValueIsGreater(non_blank_field.Key, test_value)))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("jbline", datareader, string.Format("Field 'jbline.jb_wgper' value '{0}' is greater than the allowed maximum value '99' that should be stored in the database field", value_in_field), "id", "Unique ID", first_in_table);
                                                        first_in_table = false;
                                                    }
                                                }
                                            }
                                            break;
                                    }
                                }
                            }
                        }
                        // The scan reader is closed here, after the loop ends at the end of the
                        // data or on cancellation, and before the duplicate and orphan queries
                        // open readers of their own.
                        datareader.Close();
                        datareader = null;
                    }
                    // This is logged even when GetDataReader returned null, so the timing entry
                    // opened above is closed on both paths.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.jbline,Summary,Invalid values");
                }

                // Once the Duplicates rule is on, the start and end times are logged even when
                // cancellation, a pre-migration check or a missing id column stops the query from
                // running.
                if (DoCheckRule(HealthCheckerRuleTypes.Duplicates))
                {
                    HealthCheckerFeedback.LogStartTime("DHC.Table.jbline,Summary,Duplicates");
                    // Duplicate ids are not looked for during a pre-migration check.
                    if ((!HealthCheckerFeedback.Result.ProcessCancelled) && (!IsPreMigrationHealthCheck) && (database_table_field_names.Contains("id")))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                        // The query returns one row per repeated id, holding the id and its count.
                        // An id stored three times is therefore reported once, not three times.
                        OleDbDataReader datareader = Database.GetDataReader("SELECT id, count(*) FROM jbline GROUP BY id HAVING count(*) > 1", "jbline", "");
                        if (datareader != null)
                        {
                            int row_number = 0;
                            // This loop does not test for cancellation on each row; cancellation
                            // is checked only before the query starts.
                            while (datareader.Read())
                            {
                                // The last argument is true for the first duplicate and again each
                                // time the counter wraps at 100000, so rows 1, 100001, 200001 and
                                // so on get it. The reader rows here hold only id and the count,
                                // not the table's other columns.
                                HealthCheckerFeedback.LogTableError("jbline", datareader, "Duplicate values '" + datareader.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Unique ID", (row_number == 0));
                                row_number++;
                                if (row_number == 100000) row_number = 0;
                            }
                            datareader.Close();
                            datareader = null;
                        }
                    }
                    HealthCheckerFeedback.LogEndTime("DHC.Table.jbline,Summary,Duplicates");
                }


                // Every orphan check below follows one pattern. It needs the foreign key column in
                // jbline and the key column in the parent table, and it finds the latter through
                // GetAllFieldNames with jbline as the second argument. It then runs a left outer
                // join and keeps the child rows whose parent key is null, meaning no parent
                // matched. Child rows with a blank key are excluded, so an empty reference is
                // never reported. A missing parent column skips the query, but the start and end
                // times are still logged.
                if (DoCheckRule(HealthCheckerRuleTypes.ForeignKeys))
                {
                    // jb_batch is matched against jbhead.jg_batch; the timing key names the parent
                    // table, so each orphan query is timed under its own entry.
                    if ((!HealthCheckerFeedback.Result.ProcessCancelled) && (database_table_field_names.Contains("jb_batch")))
                    {
                        HealthCheckerFeedback.LogStartTime("DHC.Table.jbline,jbhead,Orphans");
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
                        string[] foreign_key_field_names = Database.GetAllFieldNames("jbhead", "jbline");
                        if (foreign_key_field_names.Contains("jg_batch"))
                        {
                            // recno is again selected ahead of child.*, as in the scan query. The
                            // outer join keeps every jbline row, and IsNull on the parent key
                            // leaves only those with no jbhead row for their batch.
                            OleDbDataReader datareader = Database.GetDataReader("SELECT RecNo() as recno, child.* FROM jbline child LEFT OUTER JOIN jbhead parent on child.jb_batch == parent.jg_batch where IsNull(parent.jg_batch) and (child.jb_batch != \"\") ", "jbline", "");
                            if (datareader != null)
                            {
                                int progress_counter = 0;
                                // Each returned row is one orphan. As with the duplicate query,
                                // cancellation is not checked inside this loop.
                                while (datareader.Read())
                                {
                                    // The first-in-table flag follows the same 100000 wrap as the
                                    // duplicate check. The orphaned key is shown through
                                    // ToKeyDisplayText.
                                    HealthCheckerFeedback.LogTableError("jbline", datareader, "Referential integrity issue. No matching record can be found in 'jbhead' for foreign key '" + datareader["jb_batch"].ToKeyDisplayText() + "'", "id", "Unique ID", (progress_counter == 0));
                                    progress_counter++;
                                    if (progress_counter == 100000) progress_counter = 0;
                                }
                                datareader.Close();
                                datareader = null;
                            }
                        }
                        HealthCheckerFeedback.LogEndTime("DHC.Table.jbline,jbhead,Orphans");
                    }

                    // jb_ccode is matched against jccode.ja_ccode. The single-column checks that
                    // follow differ only in the child column, parent table and parent column.
                    if ((!HealthCheckerFeedback.Result.ProcessCancelled) && (database_table_field_names.Contains("jb_ccode")))
                    {
                        HealthCheckerFeedback.LogStartTime("DHC.Table.jbline,jccode,Orphans");
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
                        string[] foreign_key_field_names = Database.GetAllFieldNames("jccode", "jbline");
                        if (foreign_key_field_names.Contains("ja_ccode"))
                        {
                            OleDbDataReader datareader = Database.GetDataReader("SELECT RecNo() as recno, child.* FROM jbline child LEFT OUTER JOIN jccode parent on child.jb_ccode == parent.ja_ccode where IsNull(parent.ja_ccode) and (child.jb_ccode != \"\") ", "jbline", "");
                            if (datareader != null)
                            {
                                int progress_counter = 0;
                                while (datareader.Read())
                                {
                                    HealthCheckerFeedback.LogTableError("jbline", datareader, "Referential integrity issue. No matching record can be found in 'jccode' for foreign key '" + datareader["jb_ccode"].ToKeyDisplayText() + "'", "id", "Unique ID", (progress_counter == 0));
                                    progress_counter++;
                                    if (progress_counter == 100000) progress_counter = 0;
                                }
                                datareader.Close();
                                datareader = null;
                            }
                        }
                        HealthCheckerFeedback.LogEndTime("DHC.Table.jbline,jccode,Orphans");
                    }

                    // jb_pcode is matched against ppurch.pp_acode.
                    if ((!HealthCheckerFeedback.Result.ProcessCancelled) && (database_table_field_names.Contains("jb_pcode")))
                    {
                        HealthCheckerFeedback.LogStartTime("DHC.Table.jbline,ppurch,Orphans");
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
                        string[] foreign_key_field_names = Database.GetAllFieldNames("ppurch", "jbline");
                        if (foreign_key_field_names.Contains("pp_acode"))
                        {
                            OleDbDataReader datareader = Database.GetDataReader("SELECT RecNo() as recno, child.* FROM jbline child LEFT OUTER JOIN ppurch parent on child.jb_pcode == parent.pp_acode where IsNull(parent.pp_acode) and (child.jb_pcode != \"\") ", "jbline", "");
                            if (datareader != null)
                            {
                                int progress_counter = 0;
                                while (datareader.Read())
                                {
                                    HealthCheckerFeedback.LogTableError("jbline", datareader, "Referential integrity issue. No matching record can be found in 'ppurch' for foreign key '" + datareader["jb_pcode"].ToKeyDisplayText() + "'", "id", "Unique ID", (progress_counter == 0));
                                    progress_counter++;
                                    if (progress_counter == 100000) progress_counter = 0;
                                }
                                datareader.Close();
                                datareader = null;
                            }
                        }
                        HealthCheckerFeedback.LogEndTime("DHC.Table.jbline,ppurch,Orphans");
                    }

                    // jb_scode is matched against ssale.ss_acode.
                    if ((!HealthCheckerFeedback.Result.ProcessCancelled) && (database_table_field_names.Contains("jb_scode")))
                    {
                        HealthCheckerFeedback.LogStartTime("DHC.Table.jbline,ssale,Orphans");
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
                        string[] foreign_key_field_names = Database.GetAllFieldNames("ssale", "jbline");
                        if (foreign_key_field_names.Contains("ss_acode"))
                        {
                            OleDbDataReader datareader = Database.GetDataReader("SELECT RecNo() as recno, child.* FROM jbline child LEFT OUTER JOIN ssale parent on child.jb_scode == parent.ss_acode where IsNull(parent.ss_acode) and (child.jb_scode != \"\") ", "jbline", "");
                            if (datareader != null)
                            {
                                int progress_counter = 0;
                                while (datareader.Read())
                                {
                                    HealthCheckerFeedback.LogTableError("jbline", datareader, "Referential integrity issue. No matching record can be found in 'ssale' for foreign key '" + datareader["jb_scode"].ToKeyDisplayText() + "'", "id", "Unique ID", (progress_counter == 0));
                                    progress_counter++;
                                    if (progress_counter == 100000) progress_counter = 0;
                                }
                                datareader.Close();
                                datareader = null;
                            }
                        }
                        HealthCheckerFeedback.LogEndTime("DHC.Table.jbline,ssale,Orphans");
                    }

                    // jb_stref alone is matched against cname.cn_ref. The pair jb_stref plus
                    // jb_stwh is checked again against cstwh at the end, so one row can be
                    // reported by both checks.
                    if ((!HealthCheckerFeedback.Result.ProcessCancelled) && (database_table_field_names.Contains("jb_stref")))
                    {
                        HealthCheckerFeedback.LogStartTime("DHC.Table.jbline,cname,Orphans");
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
                        string[] foreign_key_field_names = Database.GetAllFieldNames("cname", "jbline");
                        if (foreign_key_field_names.Contains("cn_ref"))
                        {
                            OleDbDataReader datareader = Database.GetDataReader("SELECT RecNo() as recno, child.* FROM jbline child LEFT OUTER JOIN cname parent on child.jb_stref == parent.cn_ref where IsNull(parent.cn_ref) and (child.jb_stref != \"\") ", "jbline", "");
                            if (datareader != null)
                            {
                                int progress_counter = 0;
                                while (datareader.Read())
                                {
                                    HealthCheckerFeedback.LogTableError("jbline", datareader, "Referential integrity issue. No matching record can be found in 'cname' for foreign key '" + datareader["jb_stref"].ToKeyDisplayText() + "'", "id", "Unique ID", (progress_counter == 0));
                                    progress_counter++;
                                    if (progress_counter == 100000) progress_counter = 0;
                                }
                                datareader.Close();
                                datareader = null;
                            }
                        }
                        HealthCheckerFeedback.LogEndTime("DHC.Table.jbline,cname,Orphans");
                    }

                    // jb_stwh is matched against cware.cw_code. This single-column check runs even
                    // when jb_stref is blank, unlike the two-column cstwh check.
                    if ((!HealthCheckerFeedback.Result.ProcessCancelled) && (database_table_field_names.Contains("jb_stwh")))
                    {
                        HealthCheckerFeedback.LogStartTime("DHC.Table.jbline,cware,Orphans");
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
                        string[] foreign_key_field_names = Database.GetAllFieldNames("cware", "jbline");
                        if (foreign_key_field_names.Contains("cw_code"))
                        {
                            OleDbDataReader datareader = Database.GetDataReader("SELECT RecNo() as recno, child.* FROM jbline child LEFT OUTER JOIN cware parent on child.jb_stwh == parent.cw_code where IsNull(parent.cw_code) and (child.jb_stwh != \"\") ", "jbline", "");
                            if (datareader != null)
                            {
                                int progress_counter = 0;
                                while (datareader.Read())
                                {
                                    HealthCheckerFeedback.LogTableError("jbline", datareader, "Referential integrity issue. No matching record can be found in 'cware' for foreign key '" + datareader["jb_stwh"].ToKeyDisplayText() + "'", "id", "Unique ID", (progress_counter == 0));
                                    progress_counter++;
                                    if (progress_counter == 100000) progress_counter = 0;
                                }
                                datareader.Close();
                                datareader = null;
                            }
                        }
                        HealthCheckerFeedback.LogEndTime("DHC.Table.jbline,cware,Orphans");
                    }

                    // jb_subcnt is matched against jscon.js_subcnt.
                    if ((!HealthCheckerFeedback.Result.ProcessCancelled) && (database_table_field_names.Contains("jb_subcnt")))
                    {
                        HealthCheckerFeedback.LogStartTime("DHC.Table.jbline,jscon,Orphans");
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
                        string[] foreign_key_field_names = Database.GetAllFieldNames("jscon", "jbline");
                        if (foreign_key_field_names.Contains("js_subcnt"))
                        {
                            OleDbDataReader datareader = Database.GetDataReader("SELECT RecNo() as recno, child.* FROM jbline child LEFT OUTER JOIN jscon parent on child.jb_subcnt == parent.js_subcnt where IsNull(parent.js_subcnt) and (child.jb_subcnt != \"\") ", "jbline", "");
                            if (datareader != null)
                            {
                                int progress_counter = 0;
                                while (datareader.Read())
                                {
                                    HealthCheckerFeedback.LogTableError("jbline", datareader, "Referential integrity issue. No matching record can be found in 'jscon' for foreign key '" + datareader["jb_subcnt"].ToKeyDisplayText() + "'", "id", "Unique ID", (progress_counter == 0));
                                    progress_counter++;
                                    if (progress_counter == 100000) progress_counter = 0;
                                }
                                datareader.Close();
                                datareader = null;
                            }
                        }
                        HealthCheckerFeedback.LogEndTime("DHC.Table.jbline,jscon,Orphans");
                    }

                    // jb_wgemp is matched against wname.wn_ref.
                    if ((!HealthCheckerFeedback.Result.ProcessCancelled) && (database_table_field_names.Contains("jb_wgemp")))
                    {
                        HealthCheckerFeedback.LogStartTime("DHC.Table.jbline,wname,Orphans");
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
                        string[] foreign_key_field_names = Database.GetAllFieldNames("wname", "jbline");
                        if (foreign_key_field_names.Contains("wn_ref"))
                        {
                            OleDbDataReader datareader = Database.GetDataReader("SELECT RecNo() as recno, child.* FROM jbline child LEFT OUTER JOIN wname parent on child.jb_wgemp == parent.wn_ref where IsNull(parent.wn_ref) and (child.jb_wgemp != \"\") ", "jbline", "");
                            if (datareader != null)
                            {
                                int progress_counter = 0;
                                while (datareader.Read())
                                {
                                    HealthCheckerFeedback.LogTableError("jbline", datareader, "Referential integrity issue. No matching record can be found in 'wname' for foreign key '" + datareader["jb_wgemp"].ToKeyDisplayText() + "'", "id", "Unique ID", (progress_counter == 0));
                                    progress_counter++;
                                    if (progress_counter == 100000) progress_counter = 0;
                                }
                                datareader.Close();
                                datareader = null;
                            }
                        }
                        HealthCheckerFeedback.LogEndTime("DHC.Table.jbline,wname,Orphans");
                    }

                    // jb_wgpay is matched against wpayd.wy_cde.
                    if ((!HealthCheckerFeedback.Result.ProcessCancelled) && (database_table_field_names.Contains("jb_wgpay")))
                    {
                        HealthCheckerFeedback.LogStartTime("DHC.Table.jbline,wpayd,Orphans");
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
                        string[] foreign_key_field_names = Database.GetAllFieldNames("wpayd", "jbline");
                        if (foreign_key_field_names.Contains("wy_cde"))
                        {
                            OleDbDataReader datareader = Database.GetDataReader("SELECT RecNo() as recno, child.* FROM jbline child LEFT OUTER JOIN wpayd parent on child.jb_wgpay == parent.wy_cde where IsNull(parent.wy_cde) and (child.jb_wgpay != \"\") ", "jbline", "");
                            if (datareader != null)
                            {
                                int progress_counter = 0;
                                while (datareader.Read())
                                {
                                    HealthCheckerFeedback.LogTableError("jbline", datareader, "Referential integrity issue. No matching record can be found in 'wpayd' for foreign key '" + datareader["jb_wgpay"].ToKeyDisplayText() + "'", "id", "Unique ID", (progress_counter == 0));
                                    progress_counter++;
                                    if (progress_counter == 100000) progress_counter = 0;
                                }
                                datareader.Close();
                                datareader = null;
                            }
                        }
                        HealthCheckerFeedback.LogEndTime("DHC.Table.jbline,wpayd,Orphans");
                    }

                    // The jcline key has three columns. All three must exist in jbline before this
                    // check starts, and all three must exist in jcline before the query runs.
                    if ((!HealthCheckerFeedback.Result.ProcessCancelled) && (database_table_field_names.Contains("jb_cstdoc")) && (database_table_field_names.Contains("jb_phase")) && (database_table_field_names.Contains("jb_line")))
                    {
                        HealthCheckerFeedback.LogStartTime("DHC.Table.jbline,jcline,Orphans");
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
                        string[] foreign_key_field_names = Database.GetAllFieldNames("jcline", "jbline");
                        if (foreign_key_field_names.Contains("jd_cstdoc") && foreign_key_field_names.Contains("jd_phase") && foreign_key_field_names.Contains("jd_line"))
                        {
                            // Both sides concatenate the three parts with + and compare the
                            // results as one value, so a match needs the whole combined text to
                            // agree. A row is tested when any of the three parts is non-blank, and
                            // a missing parent is judged by jd_cstdoc alone being null after the
                            // join.
                            OleDbDataReader datareader = Database.GetDataReader("SELECT RecNo() as recno, child.* FROM jbline child LEFT OUTER JOIN jcline parent on child.jb_cstdoc+child.jb_phase+child.jb_line == parent.jd_cstdoc+parent.jd_phase+parent.jd_line where IsNull(parent.jd_cstdoc) and (child.jb_cstdoc != \"\" or child.jb_phase != \"\" or child.jb_line != \"\") ", "jbline", "");
                            if (datareader != null)
                            {
                                int progress_counter = 0;
                                while (datareader.Read())
                                {
                                    // The orphaned key is shown as its three parts separated by
                                    // '|', in the same order as the join.
                                    HealthCheckerFeedback.LogTableError("jbline", datareader, "Referential integrity issue. No matching record can be found in 'jcline' for foreign key '" + datareader["jb_cstdoc"].ToKeyDisplayText() + "|" + datareader["jb_phase"].ToKeyDisplayText() + "|" + datareader["jb_line"].ToKeyDisplayText() + "'", "id", "Unique ID", (progress_counter == 0));
                                    progress_counter++;
                                    if (progress_counter == 100000) progress_counter = 0;
                                }
                                datareader.Close();
                                datareader = null;
                            }
                        }
                        HealthCheckerFeedback.LogEndTime("DHC.Table.jbline,jcline,Orphans");
                    }

                    // cstwh uses the two-column key jb_stref plus jb_stwh, matched against cs_ref
                    // plus cs_whar, and both pairs of columns must exist before the query runs.
                    if ((!HealthCheckerFeedback.Result.ProcessCancelled) && (database_table_field_names.Contains("jb_stref")) && (database_table_field_names.Contains("jb_stwh")))
                    {
                        HealthCheckerFeedback.LogStartTime("DHC.Table.jbline,cstwh,Orphans");
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
                        string[] foreign_key_field_names = Database.GetAllFieldNames("cstwh", "jbline");
                        if (foreign_key_field_names.Contains("cs_ref") && foreign_key_field_names.Contains("cs_whar"))
                        {
                            // Unlike the jcline check, both parts must be non-blank for a row to
                            // be tested. A row with a jb_stref value but a blank jb_stwh is not
                            // reported here, though cname and cware each still check their own
                            // column.
                            OleDbDataReader datareader = Database.GetDataReader("SELECT RecNo() as recno, child.* FROM jbline child LEFT OUTER JOIN cstwh parent on child.jb_stref+child.jb_stwh == parent.cs_ref+parent.cs_whar where IsNull(parent.cs_ref) and (child.jb_stref != \"\" and child.jb_stwh != \"\") ", "jbline", "");
                            if (datareader != null)
                            {
                                int progress_counter = 0;
                                while (datareader.Read())
                                {
                                    HealthCheckerFeedback.LogTableError("jbline", datareader, "Referential integrity issue. No matching record can be found in 'cstwh' for foreign key '" + datareader["jb_stref"].ToKeyDisplayText() + "|" + datareader["jb_stwh"].ToKeyDisplayText() + "'", "id", "Unique ID", (progress_counter == 0));
                                    progress_counter++;
                                    if (progress_counter == 100000) progress_counter = 0;
                                }
                                datareader.Close();
                                datareader = null;
                            }
                        }
                        HealthCheckerFeedback.LogEndTime("DHC.Table.jbline,cstwh,Orphans");
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.jbline,Orphans");
                }
            }

            // Closes the phase opened at the start. It is reached on every path that returns
            // normally, including a missing table and a cancelled run.
            HealthCheckerFeedback.LogPhaseEnd();
        }

        #endregion

    }
}
