/*
 * Scans the seqsys table of a SQL Server system database and reports suspect data through
 * HealthCheckerFeedback. ValidateTable_seqsys reads the table's column names once and builds three
 * work lists from the columns present and the enabled rule types. It then streams the rows through
 * one SqlDataReader, applying read, date, empty and range checks to each row. A second query
 * groups on id to report repeated keys. The phase calls bracket all of this work and the timing
 * calls bracket each sub-pass, so findings are grouped under the seqsys phase, and the phase is
 * still opened and closed when the table does not exist.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.SqlClient;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    /// <summary>
    /// Health Checker for SQL Server System databases
    /// </summary>
    internal partial class SqlServerSystemDatabaseHealthChecker : CoreHealthChecker
    {
        #region Validate Table

        /// <summary>
        /// Runs every seqsys check as one feedback phase and returns nothing; each finding goes to
        /// HealthCheckerFeedback. It relies on the inherited members Database, DoCheckRule,
        /// IsPreMigrationHealthCheck and VariantBlankDate. Each DoCheckRule call gates one rule
        /// family, so turning a rule off removes its work either from list building or from the
        /// per-row checks. A cancellation flag on HealthCheckerFeedback.Result ends the row scan
        /// early and causes the duplicate query to be skipped.
        /// </summary>
        private void ValidateTable_seqsys()
        {
            // The phase is opened before the existence test, so a missing table still produces a
            // phase entry. The LogPhaseEnd at the end of the method closes it on both branches of
            // that test, so the start and end calls must stay paired when the body is changed.
            HealthCheckerFeedback.LogPhaseStart("Table seqsys", "seqsys", "System Preferences");

            // Every check below depends on the column list. When the table is absent, control goes
            // straight to LogPhaseEnd and nothing is reported for seqsys beyond the phase itself.
            if (Database.DoesTableExist("seqsys"))
            {
                // Get all field names
                string[] fieldNames = Database.GetAllFieldNames("seqsys", "");

                // Determine what fields to verify
                List<string> verifyFields = new List<string>();

                // Under the Spaces rule the listed columns are read as text in the scan, and only
                // a failed read produces a report from that loop. A name joins the list only when
                // the column exists, so a schema that lacks some of these columns is still checked
                // on the ones it has.
                if (DoCheckRule(HealthCheckerRuleTypes.Spaces))
                {
                    // The list order is the order in which the columns are read for each row. It
                    // therefore decides the order of any read-failure reports, and which of those
                    // reports receives the initialError flag while it is still true.
                    if (fieldNames.Contains("id")) verifyFields.Add("id");
                    if (fieldNames.Contains("sy_results")) verifyFields.Add("sy_results");
                    if (fieldNames.Contains("sy_pdffval")) verifyFields.Add("sy_pdffval");
                    if (fieldNames.Contains("sy_rclimit")) verifyFields.Add("sy_rclimit");
                    if (fieldNames.Contains("sy_pwdays")) verifyFields.Add("sy_pwdays");
                    if (fieldNames.Contains("sy_nswarn1")) verifyFields.Add("sy_nswarn1");
                    if (fieldNames.Contains("sy_nswarn2")) verifyFields.Add("sy_nswarn2");
                    if (fieldNames.Contains("sy_pssitvl")) verifyFields.Add("sy_pssitvl");
                    if (fieldNames.Contains("sy_pwxdays")) verifyFields.Add("sy_pwxdays");
                    if (fieldNames.Contains("sy_tsitvl")) verifyFields.Add("sy_tsitvl");
                    if (fieldNames.Contains("sy_msitvl")) verifyFields.Add("sy_msitvl");
                    if (fieldNames.Contains("sy_msdays")) verifyFields.Add("sy_msdays");
                    if (fieldNames.Contains("sy_nsdefn")) verifyFields.Add("sy_nsdefn");
                }

                // Each entry pairs a column ordinal with its name. The ordinal is the name's
                // position in fieldNames and is later passed straight to the reader's typed
                // getters. These lists therefore assume that SELECT * returns columns in the same
                // order as GetAllFieldNames lists them.
                List<KeyValuePair<int, string>> verifyDates = new List<KeyValuePair<int, string>>();

                // Date range checks run only when the Dates rule is on, and they cover just three
                // columns: datecreated, datemodified and sy_rcdate. sy_rcdate appears only here
                // and not in verifyValues, so it gets a range check but no empty check.
                if (DoCheckRule(HealthCheckerRuleTypes.Dates))
                {
                    // GetArrayIndex is reached only after Contains has found the name, so a column
                    // that is missing never produces a pair in this list.
                    if (fieldNames.Contains("datecreated")) verifyDates.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datecreated"), "datecreated"));
                    if (fieldNames.Contains("datemodified")) verifyDates.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datemodified"), "datemodified"));
                    if (fieldNames.Contains("sy_rcdate")) verifyDates.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("sy_rcdate"), "sy_rcdate"));
                }

                // Unlike the two lists above, this list is filled regardless of rule settings. The
                // rule tests happen per field inside the scan, where each case checks Empty,
                // MinValue or MaxValue before reading anything. A present column therefore still
                // costs one switch dispatch per row, even when all of its rules are off.
                List<KeyValuePair<int, string>> verifyValues = new List<KeyValuePair<int, string>>();

                if (fieldNames.Contains("id")) verifyValues.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("id"), "id"));
                if (fieldNames.Contains("datecreated")) verifyValues.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datecreated"), "datecreated"));
                if (fieldNames.Contains("datemodified")) verifyValues.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datemodified"), "datemodified"));
                // state has a value check here but no entry in verifyFields. Its text is also read
                // separately for each row to decide whether the row counts as deleted.
                if (fieldNames.Contains("state")) verifyValues.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("state"), "state"));
                if (fieldNames.Contains("sy_results")) verifyValues.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("sy_results"), "sy_results"));
                if (fieldNames.Contains("sy_pdffval")) verifyValues.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("sy_pdffval"), "sy_pdffval"));
                if (fieldNames.Contains("sy_rclimit")) verifyValues.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("sy_rclimit"), "sy_rclimit"));
                if (fieldNames.Contains("sy_pwdays")) verifyValues.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("sy_pwdays"), "sy_pwdays"));
                if (fieldNames.Contains("sy_nswarn1")) verifyValues.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("sy_nswarn1"), "sy_nswarn1"));
                if (fieldNames.Contains("sy_nswarn2")) verifyValues.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("sy_nswarn2"), "sy_nswarn2"));
                if (fieldNames.Contains("sy_pssitvl")) verifyValues.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("sy_pssitvl"), "sy_pssitvl"));
                if (fieldNames.Contains("sy_pwxdays")) verifyValues.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("sy_pwxdays"), "sy_pwxdays"));
                if (fieldNames.Contains("sy_tsitvl")) verifyValues.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("sy_tsitvl"), "sy_tsitvl"));
                if (fieldNames.Contains("sy_msitvl")) verifyValues.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("sy_msitvl"), "sy_msitvl"));
                if (fieldNames.Contains("sy_msdays")) verifyValues.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("sy_msdays"), "sy_msdays"));
                if (fieldNames.Contains("sy_nsdefn")) verifyValues.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("sy_nsdefn"), "sy_nsdefn"));

                // The whole data pass, including its timing entries, is skipped when all three
                // lists are empty. Every name in verifyFields also appears in verifyValues. So the
                // pass is skipped only when none of the verifyValues columns exists and the date
                // list is empty as well, for example when sy_rcdate is the only tracked column but
                // the Dates rule is off.
                if ((verifyFields.Count > 0) || (verifyDates.Count > 0) || (verifyValues.Count > 0))
                {
                    // This message is written once, before the query. Further progress text during
                    // the scan comes only from the batch counter.
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    // The same key string is passed to LogEndTime after the scan. The two calls
                    // must stay matched if the key is edited, or the timing entries will not pair
                    // up.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.seqsys,Summary,Invalid values");

                    // One full-table read serves every row check. The using block disposes the
                    // reader even when a check throws partway through a row.
                    using (SqlDataReader dataReader = Database.GetDataReader("SELECT * FROM [seqsys]", "seqsys", ""))
                    {
                        // When GetDataReader returns null, the scan is skipped without a report of
                        // its own, but the end time below is still logged.
                        if (dataReader != null)
                        {
                            // rowCount and progressBatch drive the progress messages. rowCount
                            // advances once per field read in the Spaces loop, not once per row.
                            // With all 13 listed columns present and the Spaces rule on, the first
                            // batch message therefore appears while reading row 7,693, where 13 ×
                            // 7,693 reaches 100,000 reads. With the Spaces rule off, rowCount
                            // never moves and no batch message is written.
                            Int32 rowCount = 0;
                            // initialError starts true and is cleared by each logged read, empty
                            // or range problem. Only the first of those calls in this scan
                            // therefore receives true. The date checks pass a literal true instead
                            // and leave the flag untouched.
                            Boolean initialError = true;
                            Int32 progressBatch = 0;
                            // value holds the text of the most recent read. It is declared outside
                            // the row loop and overwritten for each field.
                            String value = String.Empty;

                            // Cancellation is tested before each Read, so a cancel request takes
                            // effect between rows: the row already being processed finishes all of
                            // its checks first.
                            while (!HealthCheckerFeedback.Result.ProcessCancelled && dataReader.Read())
                            {
                                // This list collects the columns whose text read threw
                                // InvalidOperationException on the current row. The value checks
                                // below skip those columns, so a failing column is not read again
                                // and reported a second time. A new list is built for each row, so
                                // a column that fails on one row is checked normally on the next.
                                List<String> rowCheckedFields = new List<String>();

                                // When the Spaces rule is off this list is empty, and the loop
                                // does nothing for any row.
                                foreach (String fieldName in verifyFields)
                                {
                                    try
                                    {
                                        // The name-based indexer plus ToString acts as a
                                        // readability probe. A value the provider cannot convert
                                        // throws here, while a database NULL becomes DBNull, whose
                                        // text is an empty string, so NULLs pass this probe
                                        // without a report.
                                        value = dataReader[fieldName].ToString();
                                    }
                                    catch (InvalidOperationException ex)
                                    {
                                        // An exception whose message starts with this text gets an
                                        // explanation pointing at a value too large for its field.
                                        // Any other InvalidOperationException is reported with its
                                        // own message appended after "Reason:".
                                        if (ex.Message.StartsWith("The provider could not determine the Decimal value"))
                                            HealthCheckerFeedback.LogTableError("seqsys", dataReader, "Cannot read value from 'seqsys." + fieldName + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Unique ID", initialError);
                                        else
                                            HealthCheckerFeedback.LogTableError("seqsys", dataReader, "Cannot read value from 'seqsys." + fieldName + "'. Reason: " + ex.Message + ".", "id", "Unique ID", initialError);

                                        // Recording the name makes the verifyValues loop skip this
                                        // column for the current row only.
                                        rowCheckedFields.Add(fieldName);
                                        initialError = false;
                                    }
                                    catch (Exception ex)
                                    {
                                        // Exception types other than InvalidOperationException are
                                        // reported with their message, but the column is not added
                                        // to rowCheckedFields. The value checks below still run on
                                        // it for this row.
                                        HealthCheckerFeedback.LogTableError("seqsys", dataReader, "Cannot read value from 'seqsys." + fieldName + "'. Reason: " + ex.Message + ".", "id", "Unique ID", initialError);
                                        initialError = false;
                                    }

                                    // The counter advances whether the read succeeded or failed,
                                    // so failing columns still count toward the batch size.
                                    rowCount++;

                                    // At 100,000 reads the counter resets and the batch number
                                    // rises, so the messages read "batch 1", "batch 2" and so on.
                                    // A scan that never reaches 100,000 reads writes no batch
                                    // message.
                                    if (rowCount == 100000)
                                    {
                                        progressBatch++;
                                        HealthCheckerFeedback.LogPhaseMessage(String.Format("Checking for invalid values batch {0}", progressBatch));
                                        rowCount = 0;
                                    }
                                }

                                // The date checks run for every row, deleted rows included. Each
                                // pair.Key is the reader ordinal that was stored when verifyDates
                                // was built.
                                foreach (KeyValuePair<Int32, String> pair in verifyDates)
                                {
                                    // A NULL date is not a range finding. Whether it counts as
                                    // empty is decided later, by the datecreated and datemodified
                                    // cases in the value switch.
                                    if (!dataReader.IsDBNull(pair.Key))
                                    {
                                        // Dates from the year 1899 onward pass without comment.
                                        // Worked example: 15/06/1700 has year 1700, which is below
                                        // 1753, so it is logged as an error; 15/06/1850 falls in
                                        // the range 1753 to 1898, so it is logged as a warning.
                                        if (dataReader.GetDateTime(pair.Key).Year < 1899)
                                        {
                                            DateTime checkDate = dataReader.GetDateTime(pair.Key);

                                            // The error threshold matches the lower bound of SQL
                                            // Server's datetime type, 01/01/1753, which is the
                                            // date named in the message. Both messages format the
                                            // date as day/month/year.
                                            if (checkDate.Year < 1753)
                                                HealthCheckerFeedback.LogTableError("seqsys", dataReader, "Invalid date '" + checkDate.ToString("dd/MM/yyyy") + "' in field '" + pair.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                            else
                                                HealthCheckerFeedback.LogTableWarning("seqsys", dataReader, "Suspect date '" + checkDate.ToString("dd/MM/yyyy") + "' in field '" + pair.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                        }
                                    }
                                }

                                // A row counts as deleted only when a state column exists and its
                                // text is exactly "2". For deleted rows, empty-field findings are
                                // logged as warnings instead of errors, while range findings stay
                                // errors. A NULL state reads as an empty string here, so the row
                                // does not count as deleted.
                                Boolean itemDeleted = (fieldNames.Contains("state") && ((dataReader["state"]).ToString() == "2"));

                                // Each pair is dispatched by name to its own block. The switch has
                                // one case for each of the 16 names that can enter verifyValues. A
                                // column added to that list without a matching case would match
                                // nothing and be passed over without any check.
                                foreach (KeyValuePair<Int32, String> pair in verifyValues)
                                {
                                    // This skips columns whose text read already failed on this
                                    // row. Only InvalidOperationException failures are recorded in
                                    // that list.
                                    if (!rowCheckedFields.Contains(pair.Value))
                                    {
                                        // Each case reads its column through the stored ordinal,
                                        // using a typed getter chosen for that column.
                                        switch (pair.Value)
                                        {
                                            #region id

                                            // id is checked only for emptiness. Its uniqueness is
                                            // checked by the separate grouped query after the
                                            // scan.
                                            case "id":
                                                if (DoCheckRule(HealthCheckerRuleTypes.Empty))
                                                {
                                                    // NULL always counts as empty. Zero counts as empty
                                                    // only outside a pre-migration check. Worked
                                                    // example: an id of 0 is logged in a normal run but
                                                    // passes in a pre-migration run, while a NULL id is
                                                    // logged in both. Because of short-circuit
                                                    // evaluation, GetInt32Safe runs only for non-NULL
                                                    // values.
                                                    if (dataReader.IsDBNull(pair.Key) || ((dataReader.GetInt32Safe(pair.Key) == 0) && !IsPreMigrationHealthCheck))
                                                    {
                                                        // A deleted row gets a warning with the same text
                                                        // instead of an error. Both branches clear
                                                        // initialError.
                                                        if (itemDeleted)
                                                            HealthCheckerFeedback.LogTableWarning("seqsys", dataReader, "Field 'seqsys.id' value is empty but should have a value", "id", "Unique ID", initialError);
                                                        else
                                                            HealthCheckerFeedback.LogTableError("seqsys", dataReader, "Field 'seqsys.id' value is empty but should have a value", "id", "Unique ID", initialError);

                                                        initialError = false;
                                                    }
                                                }

                                                break;

                                            #endregion

                                            #region datecreated

                                            // datecreated is empty when it is NULL or when it
                                            // equals VariantBlankDate, a value defined outside
                                            // this method.
                                            case "datecreated":
                                                if (DoCheckRule(HealthCheckerRuleTypes.Empty))
                                                {
                                                    // This empty test is independent of the range test
                                                    // above. A very old datecreated can therefore be
                                                    // reported there as an error or warning and still
                                                    // pass here, and a date equal to VariantBlankDate
                                                    // can be reported here as well as being
                                                    // range-checked.
                                                    if (dataReader.IsDBNull(pair.Key) || (dataReader.GetDateTime(pair.Key) == VariantBlankDate))
                                                    {
                                                        if (itemDeleted)
                                                            HealthCheckerFeedback.LogTableWarning("seqsys", dataReader, "Field 'seqsys.datecreated' value is empty but should have a value", "id", "Unique ID", initialError);
                                                        else
                                                            HealthCheckerFeedback.LogTableError("seqsys", dataReader, "Field 'seqsys.datecreated' value is empty but should have a value", "id", "Unique ID", initialError);

                                                        initialError = false;
                                                    }
                                                }

                                                break;

                                            #endregion

                                            #region datemodified

                                            // The same rule as datecreated applies: NULL or
                                            // VariantBlankDate counts as empty, and a deleted row
                                            // produces a warning instead of an error.
                                            case "datemodified":
                                                if (DoCheckRule(HealthCheckerRuleTypes.Empty))
                                                {
                                                    if (dataReader.IsDBNull(pair.Key) || (dataReader.GetDateTime(pair.Key) == VariantBlankDate))
                                                    {
                                                        if (itemDeleted)
                                                            HealthCheckerFeedback.LogTableWarning("seqsys", dataReader, "Field 'seqsys.datemodified' value is empty but should have a value", "id", "Unique ID", initialError);
                                                        else
                                                            HealthCheckerFeedback.LogTableError("seqsys", dataReader, "Field 'seqsys.datemodified' value is empty but should have a value", "id", "Unique ID", initialError);

                                                        initialError = false;
                                                    }
                                                }

                                                break;

                                            #endregion

                                            #region state

                                            // state is checked only for emptiness. Its value "2"
                                            // is what marks a row as deleted for every other empty
                                            // check in this switch.
                                            case "state":
                                                if (DoCheckRule(HealthCheckerRuleTypes.Empty))
                                                {
                                                    // NULL or 0 counts as empty for state. Because of
                                                    // short-circuit evaluation, GetInt16Safe is reached
                                                    // only for non-NULL values.
                                                    if (dataReader.IsDBNull(pair.Key) || (dataReader.GetInt16Safe(pair.Key) == 0))
                                                    {
                                                        if (itemDeleted)
                                                            HealthCheckerFeedback.LogTableWarning("seqsys", dataReader, "Field 'seqsys.state' value is empty but should have a value", "id", "Unique ID", initialError);
                                                        else
                                                            HealthCheckerFeedback.LogTableError("seqsys", dataReader, "Field 'seqsys.state' value is empty but should have a value", "id", "Unique ID", initialError);

                                                        initialError = false;
                                                    }
                                                }

                                                break;

                                            #endregion

                                            #region sy_results

                                            // The range checks use two independent rule flags, so
                                            // MinValue and MaxValue can each be enabled without
                                            // the other. The value is fetched separately inside
                                            // each block, so each block stands on its own. NULL
                                            // values skip both bounds.
                                            case "sy_results":
                                                if (DoCheckRule(HealthCheckerRuleTypes.MinValue))
                                                {
                                                    if (!dataReader.IsDBNull(pair.Key))
                                                    {
                                                        Decimal value1 = dataReader.GetDecimalSafe(pair.Key);
                                                        // Worked example: -1000000000 is below -999999999,
                                                        // so it is logged; -5 and 0 pass.
                                                        Decimal limitValue = -999999999;

                                                        // Zero is exempt from both bounds. The comparison
                                                        // itself is made by FieldValueIsLess on the reader
                                                        // column, not on value1; value1 only supplies the
                                                        // number shown in the message.
                                                        if ((value1 != 0) && dataReader.FieldValueIsLess<Decimal>(pair.Key, limitValue))
                                                        {
                                                            HealthCheckerFeedback.LogTableError("seqsys", dataReader, String.Format("Field 'seqsys.sy_results' value '{0}' is less than the allowed minimum value '-999999999' that should be stored in the database field", value1), "id", "Unique ID", initialError);
                                                            initialError = false;
                                                        }
                                                    }
                                                }

                                                // The maximum test repeats the pattern of the
                                                // minimum test, so a single value can be logged at
                                                // most once per bound.
                                                if (DoCheckRule(HealthCheckerRuleTypes.MaxValue))
                                                {
                                                    if (!dataReader.IsDBNull(pair.Key))
                                                    {
                                                        Decimal value1 = dataReader.GetDecimalSafe(pair.Key);
                                                        // The maximum is one digit wider than the magnitude
                                                        // of the minimum. Worked example: 9999999999 is
                                                        // allowed, and 10000000000 is logged as too large.
                                                        Decimal limitValue = 9999999999;

                                                        // The limit text in the message is a literal string.
                                                        // Changing limitValue without editing the message
                                                        // would make the report quote the old bound.
                                                        if ((value1 != 0) && dataReader.FieldValueIsGreater<Decimal>(pair.Key, limitValue))
                                                        {
                                                            HealthCheckerFeedback.LogTableError("seqsys", dataReader, String.Format("Field 'seqsys.sy_results' value '{0}' is greater than the allowed maximum value '9999999999' that should be stored in the database field", value1), "id", "Unique ID", initialError);
                                                            initialError = false;
                                                        }
                                                    }
                                                }

                                                break;

                                            #endregion

                                            #region sy_pdffval

                                            // sy_pdffval has the widest range in this switch, from
                                            // -99999999999 to 999999999999, with zero and NULL
                                            // exempt as elsewhere.
                                            case "sy_pdffval":
                                                if (DoCheckRule(HealthCheckerRuleTypes.MinValue))
                                                {
                                                    if (!dataReader.IsDBNull(pair.Key))
                                                    {
                                                        Decimal value1 = dataReader.GetDecimalSafe(pair.Key);
                                                        // Worked example: -100000000000 is one step past the
                                                        // minimum and is logged; -99999999999 itself passes,
                                                        // because only values strictly less than the limit
                                                        // are reported.
                                                        Decimal limitValue = -99999999999;

                                                        if ((value1 != 0) && dataReader.FieldValueIsLess<Decimal>(pair.Key, limitValue))
                                                        {
                                                            HealthCheckerFeedback.LogTableError("seqsys", dataReader, String.Format("Field 'seqsys.sy_pdffval' value '{0}' is less than the allowed minimum value '-99999999999' that should be stored in the database field", value1), "id", "Unique ID", initialError);
                                                            initialError = false;
                                                        }
                                                    }
                                                }

                                                if (DoCheckRule(HealthCheckerRuleTypes.MaxValue))
                                                {
                                                    if (!dataReader.IsDBNull(pair.Key))
                                                    {
                                                        Decimal value1 = dataReader.GetDecimalSafe(pair.Key);
                                                        // Worked example: 999999999999 passes, and
                                                        // 1000000000000 is logged as above the maximum.
                                                        Decimal limitValue = 999999999999;

                                                        if ((value1 != 0) && dataReader.FieldValueIsGreater<Decimal>(pair.Key, limitValue))
                                                        {
                                                            HealthCheckerFeedback.LogTableError("seqsys", dataReader, String.Format("Field 'seqsys.sy_pdffval' value '{0}' is greater than the allowed maximum value '999999999999' that should be stored in the database field", value1), "id", "Unique ID", initialError);
                                                            initialError = false;
                                                        }
                                                    }
                                                }

                                                break;

                                            #endregion

                                            #region sy_rclimit

                                            // sy_rclimit uses the same bounds as sy_results,
                                            // -999999999 to 9999999999. Its limits are also
                                            // written into the message text, so both places must
                                            // change together.
                                            case "sy_rclimit":
                                                if (DoCheckRule(HealthCheckerRuleTypes.MinValue))
                                                {
                                                    if (!dataReader.IsDBNull(pair.Key))
                                                    {
                                                        Decimal value1 = dataReader.GetDecimalSafe(pair.Key);
                                                        // Worked example: -1000000000 is logged as below the
                                                        // minimum; -999999999 is exactly at the limit and
                                                        // passes.
                                                        Decimal limitValue = -999999999;

                                                        if ((value1 != 0) && dataReader.FieldValueIsLess<Decimal>(pair.Key, limitValue))
                                                        {
                                                            HealthCheckerFeedback.LogTableError("seqsys", dataReader, String.Format("Field 'seqsys.sy_rclimit' value '{0}' is less than the allowed minimum value '-999999999' that should be stored in the database field", value1), "id", "Unique ID", initialError);
                                                            initialError = false;
                                                        }
                                                    }
                                                }

                                                if (DoCheckRule(HealthCheckerRuleTypes.MaxValue))
                                                {
                                                    if (!dataReader.IsDBNull(pair.Key))
                                                    {
                                                        Decimal value1 = dataReader.GetDecimalSafe(pair.Key);
                                                        // Worked example: 10000000000 is logged as above the
                                                        // maximum; 9999999999 passes.
                                                        Decimal limitValue = 9999999999;

                                                        if ((value1 != 0) && dataReader.FieldValueIsGreater<Decimal>(pair.Key, limitValue))
                                                        {
                                                            HealthCheckerFeedback.LogTableError("seqsys", dataReader, String.Format("Field 'seqsys.sy_rclimit' value '{0}' is greater than the allowed maximum value '9999999999' that should be stored in the database field", value1), "id", "Unique ID", initialError);
                                                            initialError = false;
                                                        }
                                                    }
                                                }

                                                break;

                                            #endregion

                                            #region sy_pwdays

                                            // sy_pwdays is bounded from -99 to 999. NULL and zero
                                            // are never reported by either bound.
                                            case "sy_pwdays":
                                                if (DoCheckRule(HealthCheckerRuleTypes.MinValue))
                                                {
                                                    if (!dataReader.IsDBNull(pair.Key))
                                                    {
                                                        Decimal value1 = dataReader.GetDecimalSafe(pair.Key);
                                                        // Worked example: -100 is below -99 and is logged as
                                                        // under the minimum; -99 passes.
                                                        Decimal limitValue = -99;

                                                        // Zero passes before the comparison is made, so a
                                                        // zero value never reaches FieldValueIsLess.
                                                        if ((value1 != 0) && dataReader.FieldValueIsLess<Decimal>(pair.Key, limitValue))
                                                        {
                                                            HealthCheckerFeedback.LogTableError("seqsys", dataReader, String.Format("Field 'seqsys.sy_pwdays' value '{0}' is less than the allowed minimum value '-99' that should be stored in the database field", value1), "id", "Unique ID", initialError);
                                                            initialError = false;
                                                        }
                                                    }
                                                }

                                                if (DoCheckRule(HealthCheckerRuleTypes.MaxValue))
                                                {
                                                    if (!dataReader.IsDBNull(pair.Key))
                                                    {
                                                        Decimal value1 = dataReader.GetDecimalSafe(pair.Key);
                                                        // Worked example: 1000 is above 999 and is logged as
                                                        // over the maximum; 999 passes.
                                                        Decimal limitValue = 999;

                                                        if ((value1 != 0) && dataReader.FieldValueIsGreater<Decimal>(pair.Key, limitValue))
                                                        {
                                                            HealthCheckerFeedback.LogTableError("seqsys", dataReader, String.Format("Field 'seqsys.sy_pwdays' value '{0}' is greater than the allowed maximum value '999' that should be stored in the database field", value1), "id", "Unique ID", initialError);
                                                            initialError = false;
                                                        }
                                                    }
                                                }

                                                break;

                                            #endregion

                                            #region sy_nswarn1

                                            // sy_nswarn1 uses the same -99 to 999 range as
                                            // sy_pwdays, with both bounds gated by their own rule
                                            // flags.
                                            case "sy_nswarn1":
                                                if (DoCheckRule(HealthCheckerRuleTypes.MinValue))
                                                {
                                                    if (!dataReader.IsDBNull(pair.Key))
                                                    {
                                                        Decimal value1 = dataReader.GetDecimalSafe(pair.Key);
                                                        // Worked example: -150 is logged as below the
                                                        // minimum; -20 passes.
                                                        Decimal limitValue = -99;

                                                        if ((value1 != 0) && dataReader.FieldValueIsLess<Decimal>(pair.Key, limitValue))
                                                        {
                                                            HealthCheckerFeedback.LogTableError("seqsys", dataReader, String.Format("Field 'seqsys.sy_nswarn1' value '{0}' is less than the allowed minimum value '-99' that should be stored in the database field", value1), "id", "Unique ID", initialError);
                                                            initialError = false;
                                                        }
                                                    }
                                                }

                                                if (DoCheckRule(HealthCheckerRuleTypes.MaxValue))
                                                {
                                                    if (!dataReader.IsDBNull(pair.Key))
                                                    {
                                                        Decimal value1 = dataReader.GetDecimalSafe(pair.Key);
                                                        // Worked example: 1200 is logged as above the
                                                        // maximum; 365 passes.
                                                        Decimal limitValue = 999;

                                                        if ((value1 != 0) && dataReader.FieldValueIsGreater<Decimal>(pair.Key, limitValue))
                                                        {
                                                            HealthCheckerFeedback.LogTableError("seqsys", dataReader, String.Format("Field 'seqsys.sy_nswarn1' value '{0}' is greater than the allowed maximum value '999' that should be stored in the database field", value1), "id", "Unique ID", initialError);
                                                            initialError = false;
                                                        }
                                                    }
                                                }

                                                break;

                                            #endregion

                                            #region sy_nswarn2

                                            // sy_nswarn2 repeats the -99 to 999 bounds of
                                            // sy_nswarn1. A row can produce a finding for each of
                                            // the two columns independently.
                                            case "sy_nswarn2":
                                                if (DoCheckRule(HealthCheckerRuleTypes.MinValue))
                                                {
                                                    if (!dataReader.IsDBNull(pair.Key))
                                                    {
                                                        Decimal value1 = dataReader.GetDecimalSafe(pair.Key);
                                                        // Worked example: -100 is logged; -99 sits exactly
                                                        // on the limit and passes.
                                                        Decimal limitValue = -99;

                                                        if ((value1 != 0) && dataReader.FieldValueIsLess<Decimal>(pair.Key, limitValue))
                                                        {
                                                            HealthCheckerFeedback.LogTableError("seqsys", dataReader, String.Format("Field 'seqsys.sy_nswarn2' value '{0}' is less than the allowed minimum value '-99' that should be stored in the database field", value1), "id", "Unique ID", initialError);
                                                            initialError = false;
                                                        }
                                                    }
                                                }

                                                if (DoCheckRule(HealthCheckerRuleTypes.MaxValue))
                                                {
                                                    if (!dataReader.IsDBNull(pair.Key))
                                                    {
                                                        Decimal value1 = dataReader.GetDecimalSafe(pair.Key);
                                                        Decimal limitValue = 999;

                                                        if ((value1 != 0) && dataReader.FieldValueIsGreater<Decimal>(pair.Key, limitValue))
                                                        {
                                                            HealthCheckerFeedback.LogTableError("seqsys", dataReader, String.Format("Field 'seqsys.sy_nswarn2' value '{0}' is greater than the allowed maximum value '999' that should be stored in the database field", value1), "id", "Unique ID", initialError);
                                                            initialError = false;
                                                        }
                                                    }
                                                }

                                                break;

                                            #endregion

                                            #region sy_pssitvl

                                            // sy_pssitvl is bounded from -999 to 9999, one digit
                                            // wider on each side than the day-count columns above.
                                            case "sy_pssitvl":
                                                if (DoCheckRule(HealthCheckerRuleTypes.MinValue))
                                                {
                                                    if (!dataReader.IsDBNull(pair.Key))
                                                    {
                                                        Decimal value1 = dataReader.GetDecimalSafe(pair.Key);
                                                        // Worked example: -1000 is below -999 and is logged;
                                                        // -999 passes.
                                                        Decimal limitValue = -999;

                                                        if ((value1 != 0) && dataReader.FieldValueIsLess<Decimal>(pair.Key, limitValue))
                                                        {
                                                            HealthCheckerFeedback.LogTableError("seqsys", dataReader, String.Format("Field 'seqsys.sy_pssitvl' value '{0}' is less than the allowed minimum value '-999' that should be stored in the database field", value1), "id", "Unique ID", initialError);
                                                            initialError = false;
                                                        }
                                                    }
                                                }

                                                if (DoCheckRule(HealthCheckerRuleTypes.MaxValue))
                                                {
                                                    if (!dataReader.IsDBNull(pair.Key))
                                                    {
                                                        Decimal value1 = dataReader.GetDecimalSafe(pair.Key);
                                                        // Worked example: 10000 is above 9999 and is logged;
                                                        // 9999 passes.
                                                        Decimal limitValue = 9999;

                                                        if ((value1 != 0) && dataReader.FieldValueIsGreater<Decimal>(pair.Key, limitValue))
                                                        {
                                                            HealthCheckerFeedback.LogTableError("seqsys", dataReader, String.Format("Field 'seqsys.sy_pssitvl' value '{0}' is greater than the allowed maximum value '9999' that should be stored in the database field", value1), "id", "Unique ID", initialError);
                                                            initialError = false;
                                                        }
                                                    }
                                                }

                                                break;

                                            #endregion

                                            #region sy_pwxdays

                                            // sy_pwxdays shares the -999 to 9999 range with
                                            // sy_pssitvl. As with every range case, zero and NULL
                                            // never produce a report.
                                            case "sy_pwxdays":
                                                if (DoCheckRule(HealthCheckerRuleTypes.MinValue))
                                                {
                                                    if (!dataReader.IsDBNull(pair.Key))
                                                    {
                                                        Decimal value1 = dataReader.GetDecimalSafe(pair.Key);
                                                        // Worked example: -2500 is logged as below the
                                                        // minimum; -500 passes.
                                                        Decimal limitValue = -999;

                                                        if ((value1 != 0) && dataReader.FieldValueIsLess<Decimal>(pair.Key, limitValue))
                                                        {
                                                            HealthCheckerFeedback.LogTableError("seqsys", dataReader, String.Format("Field 'seqsys.sy_pwxdays' value '{0}' is less than the allowed minimum value '-999' that should be stored in the database field", value1), "id", "Unique ID", initialError);
                                                            initialError = false;
                                                        }
                                                    }
                                                }

                                                if (DoCheckRule(HealthCheckerRuleTypes.MaxValue))
                                                {
                                                    if (!dataReader.IsDBNull(pair.Key))
                                                    {
                                                        Decimal value1 = dataReader.GetDecimalSafe(pair.Key);
                                                        // Worked example: 12000 is logged as above the
                                                        // maximum; 9000 passes.
                                                        Decimal limitValue = 9999;

                                                        if ((value1 != 0) && dataReader.FieldValueIsGreater<Decimal>(pair.Key, limitValue))
                                                        {
                                                            HealthCheckerFeedback.LogTableError("seqsys", dataReader, String.Format("Field 'seqsys.sy_pwxdays' value '{0}' is greater than the allowed maximum value '9999' that should be stored in the database field", value1), "id", "Unique ID", initialError);
                                                            initialError = false;
                                                        }
                                                    }
                                                }

                                                break;

                                            #endregion

                                            #region sy_tsitvl

                                            // sy_tsitvl is bounded from -999 to 9999. The minimum
                                            // and maximum blocks are gated separately, so enabling
                                            // only MaxValue still reports values that are too
                                            // large.
                                            case "sy_tsitvl":
                                                if (DoCheckRule(HealthCheckerRuleTypes.MinValue))
                                                {
                                                    if (!dataReader.IsDBNull(pair.Key))
                                                    {
                                                        Decimal value1 = dataReader.GetDecimalSafe(pair.Key);
                                                        // Worked example: -1001 is logged; -998 passes.
                                                        Decimal limitValue = -999;

                                                        if ((value1 != 0) && dataReader.FieldValueIsLess<Decimal>(pair.Key, limitValue))
                                                        {
                                                            HealthCheckerFeedback.LogTableError("seqsys", dataReader, String.Format("Field 'seqsys.sy_tsitvl' value '{0}' is less than the allowed minimum value '-999' that should be stored in the database field", value1), "id", "Unique ID", initialError);
                                                            initialError = false;
                                                        }
                                                    }
                                                }

                                                if (DoCheckRule(HealthCheckerRuleTypes.MaxValue))
                                                {
                                                    if (!dataReader.IsDBNull(pair.Key))
                                                    {
                                                        Decimal value1 = dataReader.GetDecimalSafe(pair.Key);
                                                        // Worked example: 10001 is logged; 1 passes.
                                                        Decimal limitValue = 9999;

                                                        if ((value1 != 0) && dataReader.FieldValueIsGreater<Decimal>(pair.Key, limitValue))
                                                        {
                                                            HealthCheckerFeedback.LogTableError("seqsys", dataReader, String.Format("Field 'seqsys.sy_tsitvl' value '{0}' is greater than the allowed maximum value '9999' that should be stored in the database field", value1), "id", "Unique ID", initialError);
                                                            initialError = false;
                                                        }
                                                    }
                                                }

                                                break;

                                            #endregion

                                            #region sy_msitvl

                                            // sy_msitvl uses the same -999 to 9999 bounds as
                                            // sy_tsitvl.
                                            case "sy_msitvl":
                                                if (DoCheckRule(HealthCheckerRuleTypes.MinValue))
                                                {
                                                    if (!dataReader.IsDBNull(pair.Key))
                                                    {
                                                        Decimal value1 = dataReader.GetDecimalSafe(pair.Key);
                                                        // Worked example: -1000 is logged as below the
                                                        // minimum.
                                                        Decimal limitValue = -999;

                                                        if ((value1 != 0) && dataReader.FieldValueIsLess<Decimal>(pair.Key, limitValue))
                                                        {
                                                            HealthCheckerFeedback.LogTableError("seqsys", dataReader, String.Format("Field 'seqsys.sy_msitvl' value '{0}' is less than the allowed minimum value '-999' that should be stored in the database field", value1), "id", "Unique ID", initialError);
                                                            initialError = false;
                                                        }
                                                    }
                                                }

                                                if (DoCheckRule(HealthCheckerRuleTypes.MaxValue))
                                                {
                                                    if (!dataReader.IsDBNull(pair.Key))
                                                    {
                                                        Decimal value1 = dataReader.GetDecimalSafe(pair.Key);
                                                        // Worked example: 50000 is logged as above the
                                                        // maximum.
                                                        Decimal limitValue = 9999;

                                                        if ((value1 != 0) && dataReader.FieldValueIsGreater<Decimal>(pair.Key, limitValue))
                                                        {
                                                            HealthCheckerFeedback.LogTableError("seqsys", dataReader, String.Format("Field 'seqsys.sy_msitvl' value '{0}' is greater than the allowed maximum value '9999' that should be stored in the database field", value1), "id", "Unique ID", initialError);
                                                            initialError = false;
                                                        }
                                                    }
                                                }

                                                break;

                                            #endregion

                                            #region sy_msdays

                                            // sy_msdays uses the -999 to 9999 bounds, wider than
                                            // those of sy_pwdays, which is limited to -99 to 999.
                                            case "sy_msdays":
                                                if (DoCheckRule(HealthCheckerRuleTypes.MinValue))
                                                {
                                                    if (!dataReader.IsDBNull(pair.Key))
                                                    {
                                                        Decimal value1 = dataReader.GetDecimalSafe(pair.Key);
                                                        // Worked example: -1200 is logged; -999 passes.
                                                        Decimal limitValue = -999;

                                                        if ((value1 != 0) && dataReader.FieldValueIsLess<Decimal>(pair.Key, limitValue))
                                                        {
                                                            HealthCheckerFeedback.LogTableError("seqsys", dataReader, String.Format("Field 'seqsys.sy_msdays' value '{0}' is less than the allowed minimum value '-999' that should be stored in the database field", value1), "id", "Unique ID", initialError);
                                                            initialError = false;
                                                        }
                                                    }
                                                }

                                                if (DoCheckRule(HealthCheckerRuleTypes.MaxValue))
                                                {
                                                    if (!dataReader.IsDBNull(pair.Key))
                                                    {
                                                        Decimal value1 = dataReader.GetDecimalSafe(pair.Key);
                                                        // Worked example: 10000 is logged; 9999 passes.
                                                        Decimal limitValue = 9999;

                                                        if ((value1 != 0) && dataReader.FieldValueIsGreater<Decimal>(pair.Key, limitValue))
                                                        {
                                                            HealthCheckerFeedback.LogTableError("seqsys", dataReader, String.Format("Field 'seqsys.sy_msdays' value '{0}' is greater than the allowed maximum value '9999' that should be stored in the database field", value1), "id", "Unique ID", initialError);
                                                            initialError = false;
                                                        }
                                                    }
                                                }

                                                break;

                                            #endregion

                                            #region sy_nsdefn

                                            // sy_nsdefn closes the switch, using the -99 to 999
                                            // bounds shared with sy_pwdays and the two sy_nswarn
                                            // columns.
                                            case "sy_nsdefn":
                                                if (DoCheckRule(HealthCheckerRuleTypes.MinValue))
                                                {
                                                    if (!dataReader.IsDBNull(pair.Key))
                                                    {
                                                        Decimal value1 = dataReader.GetDecimalSafe(pair.Key);
                                                        // Worked example: -100 is logged as below the
                                                        // minimum; 0 is exempt regardless of the bound.
                                                        Decimal limitValue = -99;

                                                        if ((value1 != 0) && dataReader.FieldValueIsLess<Decimal>(pair.Key, limitValue))
                                                        {
                                                            HealthCheckerFeedback.LogTableError("seqsys", dataReader, String.Format("Field 'seqsys.sy_nsdefn' value '{0}' is less than the allowed minimum value '-99' that should be stored in the database field", value1), "id", "Unique ID", initialError);
                                                            initialError = false;
                                                        }
                                                    }
                                                }

                                                if (DoCheckRule(HealthCheckerRuleTypes.MaxValue))
                                                {
                                                    if (!dataReader.IsDBNull(pair.Key))
                                                    {
                                                        Decimal value1 = dataReader.GetDecimalSafe(pair.Key);
                                                        // Worked example: 1000 is logged as above the
                                                        // maximum; 999 passes.
                                                        Decimal limitValue = 999;

                                                        if ((value1 != 0) && dataReader.FieldValueIsGreater<Decimal>(pair.Key, limitValue))
                                                        {
                                                            HealthCheckerFeedback.LogTableError("seqsys", dataReader, String.Format("Field 'seqsys.sy_nsdefn' value '{0}' is greater than the allowed maximum value '999' that should be stored in the database field", value1), "id", "Unique ID", initialError);
                                                            initialError = false;
                                                        }
                                                    }
                                                }

                                                break;

                                                #endregion
                                        }
                                    }
                                }
                            }
                        }
                    }

                    // This is written even when the reader was null or the scan was cancelled, so
                    // the start and end entries for the invalid-values pass stay balanced.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.seqsys,Summary,Invalid values");
                }

                // The duplicate pass has its own timing entry. The entry is written whenever the
                // Duplicates rule is on, even if the query below is then skipped.
                if (DoCheckRule(HealthCheckerRuleTypes.Duplicates))
                {
                    HealthCheckerFeedback.LogStartTime("DHC.Table.seqsys,Summary,Duplicates");

                    // The grouped query runs only when the scan was not cancelled, the check is
                    // not pre-migration, and an id column exists. In a pre-migration run, repeated
                    // ids are therefore never reported.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && fieldNames.Contains("id"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

                        // The server does the grouping, so only id values that occur more than
                        // once come back, one row per value with its count. Worked example: ids 5,
                        // 5, 5 and 7 return a single row for id 5 with a count of 3, and nothing
                        // for id 7. NULL ids form their own group and are reported if more than
                        // one row has a NULL id.
                        using (SqlDataReader dataReader = Database.GetDataReader("SELECT [id], count(*) FROM [seqsys] GROUP BY [id] HAVING count(*) > 1", "seqsys", ""))
                        {
                            // When GetDataReader returns null, no duplicate findings are reported,
                            // but the end time below is still logged.
                            if (dataReader != null)
                            {
                                int rowCount = 0;

                                // This loop does not check the cancellation flag, so once the
                                // query has started it reads every duplicate group.
                                while (dataReader.Read())
                                {
                                    // The id text in the message comes from GetExpression on this
                                    // reader. The final flag is true only for the first duplicate
                                    // group and for the first group after each reset of rowCount.
                                    HealthCheckerFeedback.LogTableError("seqsys", dataReader, "Duplicate values '" + dataReader.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Unique ID", (rowCount == 0));
                                    rowCount++;
                                    // Resetting at 100,000 makes the 100,001st duplicate group
                                    // pass true again, so the flag pattern repeats in blocks of
                                    // 100,000 groups.
                                    if (rowCount == 100000)
                                        rowCount = 0;
                                }
                                // The reader is closed explicitly inside the null check, before
                                // the using block disposes it.
                                dataReader.Close();
                            }
                        }
                    }

                    // The key matches the LogStartTime call above, and the end time is written
                    // whether or not the query ran.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.seqsys,Summary,Duplicates");
                }
            }

            // Closes the phase opened at the top of the method, on both branches of the
            // table-existence test.
            HealthCheckerFeedback.LogPhaseEnd();
        }
        #endregion
    }
}
