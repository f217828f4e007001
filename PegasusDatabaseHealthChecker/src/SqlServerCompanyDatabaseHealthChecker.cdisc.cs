/*
 * Checks the rows of the cdisc table in a SQL Server company database and reports problems through
 * HealthCheckerFeedback, as one part of the partial SqlServerCompanyDatabaseHealthChecker class.
 * ValidateTable_cdisc reads the table's column names and builds three lists from the columns that
 * exist. It then reads the rows in a single SELECT * pass, checking whether decimals can be read,
 * whether dates are very old, whether mandatory values are empty and whether numbers are in range.
 * A grouped query then reports repeated id values. Column positions from the name list are used as
 * reader ordinals, and a per-row list of unreadable decimal columns stops the later checks from
 * reading those columns again.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    internal partial class SqlServerCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        #region Validation - Table 'cdisc'

        /// <summary>
        /// Runs the checks for cdisc in a fixed order: first the row pass for invalid values, then
        /// the duplicate id query, each inside its own timed section. Nothing is returned, and
        /// every finding goes to HealthCheckerFeedback as an error or a warning. Cancelling ends
        /// the row loop early and skips the duplicate query. A missing table skips both passes, but
        /// the phase is still opened and closed, so the log keeps a matching start and end.
        /// </summary>
        private void ValidateTable_cdisc()
        {
            // Opens the logging phase for this table. It is paired with the LogPhaseEnd call at
            // the bottom of the method, which is reached whether or not the table exists. An early
            // return added between the two would leave the phase open in the feedback log.
            HealthCheckerFeedback.LogPhaseStart("Table cdisc", "cdisc", "Disc. Matrix");

            // When the table is absent, no checks run and this method writes no message about it.
            // Control falls straight through to LogPhaseEnd, so the phase shows up in the log with
            // nothing reported.
            if (Database.DoesTableExist("cdisc"))
            {
                // Column names of cdisc. The membership tests below use LINQ Contains with the
                // default string comparer, which is ordinal and case-sensitive, so a column named
                // 'ID' would not match 'id' and would get none of its checks. Positions in this
                // array are later passed to the reader as ordinals. The code therefore relies on
                // this array listing the columns in the same order that SELECT * returns them.
                string[] dbFields = Database.GetAllFieldNames("cdisc");
                // Names of the columns that the row loop reads by name to see whether the provider
                // can convert the stored value. It is filled only when the
                // DecimalPrecisionAndScale rule is on, so with that rule off no read-failure
                // messages appear and invalidDecimalFields stays empty on every row.
                List<string> decimalFields = new List<string>();
                // Pairs of column position and column name for the old-date check. The Key goes
                // straight to IsDBNull and GetDateTime, so it must be the reader ordinal of the
                // column named in Value, and not just an index into some other list.
                List<KeyValuePair<int, string>> dateTimeFields = new List<KeyValuePair<int, string>>();
                // Pairs of column position and column name that drive the switch in the row loop.
                // Unlike the other two lists, this one is filled whatever rules are enabled,
                // because each switch case tests its own rule (MandatoryFields, MinimumValue or
                // MaximumValue) on every row. The order of entries sets the order in which one
                // row's problems are logged.
                List<KeyValuePair<int, string>> mandatoryAndDefaultFields = new List<KeyValuePair<int, string>>();

                // Each of the candidate columns that exists in the table is added, in the order
                // shown. The read in the loop goes through the reader's name indexer, so this list
                // needs only names, not ordinals.
                if (DoCheckRule(DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.DecimalPrecisionAndScale))
                {                    
                    // id is in this list and also in the mandatory list. If reading id throws an
                    // InvalidOperationException on a row, the name goes into invalidDecimalFields,
                    // and the mandatory test on id is then skipped for that row.
                    if (dbFields.Contains("id")) decimalFields.Add("id");
                    if (dbFields.Contains("sd_disc")) decimalFields.Add("sd_disc");
                    if (dbFields.Contains("sd_quan1")) decimalFields.Add("sd_quan1");
                    if (dbFields.Contains("sd_qdis1")) decimalFields.Add("sd_qdis1");
                    if (dbFields.Contains("sd_quan2")) decimalFields.Add("sd_quan2");
                    if (dbFields.Contains("sd_qdis2")) decimalFields.Add("sd_qdis2");
                    if (dbFields.Contains("sd_quan3")) decimalFields.Add("sd_quan3");
                    if (dbFields.Contains("sd_qdis3")) decimalFields.Add("sd_qdis3");
                    if (dbFields.Contains("sd_quan4")) decimalFields.Add("sd_quan4");
                    if (dbFields.Contains("sd_qdis4")) decimalFields.Add("sd_qdis4");
                    if (dbFields.Contains("sd_quan5")) decimalFields.Add("sd_quan5");
                    if (dbFields.Contains("sd_qdis5")) decimalFields.Add("sd_qdis5");
                    if (dbFields.Contains("sd_quan6")) decimalFields.Add("sd_quan6");
                    if (dbFields.Contains("sd_qdis6")) decimalFields.Add("sd_qdis6");
                    if (dbFields.Contains("sd_quan7")) decimalFields.Add("sd_quan7");
                    if (dbFields.Contains("sd_qdis7")) decimalFields.Add("sd_qdis7");
                    if (dbFields.Contains("sd_quan8")) decimalFields.Add("sd_quan8");
                    if (dbFields.Contains("sd_qdis8")) decimalFields.Add("sd_qdis8");
                    if (dbFields.Contains("sd_quan9")) decimalFields.Add("sd_quan9");
                    if (dbFields.Contains("sd_qdis9")) decimalFields.Add("sd_qdis9");
                    if (dbFields.Contains("sd_quan10")) decimalFields.Add("sd_quan10");
                    if (dbFields.Contains("sd_qdis10")) decimalFields.Add("sd_qdis10");
                    // The three sd_cdis columns close the list, which holds at most 25 names: id,
                    // sd_disc, ten sd_quan, ten sd_qdis and three sd_cdis. That count matters to
                    // the progress counter in the row loop, which advances once per listed name on
                    // each row.
                    if (dbFields.Contains("sd_cdis1")) decimalFields.Add("sd_cdis1");
                    if (dbFields.Contains("sd_cdis2")) decimalFields.Add("sd_cdis2");
                    if (dbFields.Contains("sd_cdis3")) decimalFields.Add("sd_cdis3");
                }
            
                // Only three columns are date-checked, and only when the SuspectDates rule is on.
                // The emptiness checks on datecreated and datemodified further down are governed
                // separately by MandatoryFields, so either rule can be switched off without
                // affecting the other.
                if (DoCheckRule(DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.SuspectDates))
                {
                    // GetArrayIndex turns the name into its position in dbFields, and that
                    // position is then used as the reader ordinal. If the name list and SELECT *
                    // ever disagreed on column order, a different column would be read as this
                    // date.
                    if (dbFields.Contains("datecreated")) dateTimeFields.Add(new KeyValuePair<int, string>(dbFields.GetArrayIndex("datecreated"), "datecreated"));
                    if (dbFields.Contains("datemodified")) dateTimeFields.Add(new KeyValuePair<int, string>(dbFields.GetArrayIndex("datemodified"), "datemodified"));
                    // sd_lupdate is age-checked here but has no entry in the mandatory list, so a
                    // null in it is never reported.
                    if (dbFields.Contains("sd_lupdate")) dateTimeFields.Add(new KeyValuePair<int, string>(dbFields.GetArrayIndex("sd_lupdate"), "sd_lupdate"));
                }

                // These additions are not wrapped in any rule test. The list is non-empty whenever
                // any of these columns exists, so the full table scan below runs even when every
                // rule is off. In that case each row is fetched and state is read, but every
                // switch case is skipped by its DoCheckRule test and nothing is logged.
                if (dbFields.Contains("id")) mandatoryAndDefaultFields.Add(new KeyValuePair<int, string>(dbFields.GetArrayIndex("id"), "id"));
                // datecreated and datemodified are added here for the emptiness test and may also
                // be in dateTimeFields for the age test. Both entries carry the same ordinal, and
                // on a given row both checks can log about the same value.
                if (dbFields.Contains("datecreated")) mandatoryAndDefaultFields.Add(new KeyValuePair<int, string>(dbFields.GetArrayIndex("datecreated"), "datecreated"));
                if (dbFields.Contains("datemodified")) mandatoryAndDefaultFields.Add(new KeyValuePair<int, string>(dbFields.GetArrayIndex("datemodified"), "datemodified"));
                // state is tested here as a mandatory value. It is also read by name once per row,
                // before the switch, to set stateIsLocked, which controls the severity of every
                // emptiness message in that row.
                if (dbFields.Contains("state")) mandatoryAndDefaultFields.Add(new KeyValuePair<int, string>(dbFields.GetArrayIndex("state"), "state"));
                // sd_code and sd_desc are the two text columns; their cases test for null or an
                // empty string rather than a numeric range.
                if (dbFields.Contains("sd_code")) mandatoryAndDefaultFields.Add(new KeyValuePair<int, string>(dbFields.GetArrayIndex("sd_code"), "sd_code"));
                if (dbFields.Contains("sd_desc")) mandatoryAndDefaultFields.Add(new KeyValuePair<int, string>(dbFields.GetArrayIndex("sd_desc"), "sd_desc"));
                // From sd_disc onward, every entry is range-checked rather than tested for
                // emptiness. Each range step begins with an IsDBNull test, so a null in any of
                // these columns is not reported by the switch.
                if (dbFields.Contains("sd_disc")) mandatoryAndDefaultFields.Add(new KeyValuePair<int, string>(dbFields.GetArrayIndex("sd_disc"), "sd_disc"));
                // Quantity and discount columns alternate in pairs from 1 to 10. The sd_quan
                // columns get the wider range of -99999 to 999999, reported as errors. The sd_qdis
                // columns get -9999 to 99999, reported as warnings.
                if (dbFields.Contains("sd_quan1")) mandatoryAndDefaultFields.Add(new KeyValuePair<int, string>(dbFields.GetArrayIndex("sd_quan1"), "sd_quan1"));
                if (dbFields.Contains("sd_qdis1")) mandatoryAndDefaultFields.Add(new KeyValuePair<int, string>(dbFields.GetArrayIndex("sd_qdis1"), "sd_qdis1"));
                if (dbFields.Contains("sd_quan2")) mandatoryAndDefaultFields.Add(new KeyValuePair<int, string>(dbFields.GetArrayIndex("sd_quan2"), "sd_quan2"));
                if (dbFields.Contains("sd_qdis2")) mandatoryAndDefaultFields.Add(new KeyValuePair<int, string>(dbFields.GetArrayIndex("sd_qdis2"), "sd_qdis2"));
                if (dbFields.Contains("sd_quan3")) mandatoryAndDefaultFields.Add(new KeyValuePair<int, string>(dbFields.GetArrayIndex("sd_quan3"), "sd_quan3"));
                if (dbFields.Contains("sd_qdis3")) mandatoryAndDefaultFields.Add(new KeyValuePair<int, string>(dbFields.GetArrayIndex("sd_qdis3"), "sd_qdis3"));
                if (dbFields.Contains("sd_quan4")) mandatoryAndDefaultFields.Add(new KeyValuePair<int, string>(dbFields.GetArrayIndex("sd_quan4"), "sd_quan4"));
                if (dbFields.Contains("sd_qdis4")) mandatoryAndDefaultFields.Add(new KeyValuePair<int, string>(dbFields.GetArrayIndex("sd_qdis4"), "sd_qdis4"));
                if (dbFields.Contains("sd_quan5")) mandatoryAndDefaultFields.Add(new KeyValuePair<int, string>(dbFields.GetArrayIndex("sd_quan5"), "sd_quan5"));
                if (dbFields.Contains("sd_qdis5")) mandatoryAndDefaultFields.Add(new KeyValuePair<int, string>(dbFields.GetArrayIndex("sd_qdis5"), "sd_qdis5"));
                if (dbFields.Contains("sd_quan6")) mandatoryAndDefaultFields.Add(new KeyValuePair<int, string>(dbFields.GetArrayIndex("sd_quan6"), "sd_quan6"));
                if (dbFields.Contains("sd_qdis6")) mandatoryAndDefaultFields.Add(new KeyValuePair<int, string>(dbFields.GetArrayIndex("sd_qdis6"), "sd_qdis6"));
                if (dbFields.Contains("sd_quan7")) mandatoryAndDefaultFields.Add(new KeyValuePair<int, string>(dbFields.GetArrayIndex("sd_quan7"), "sd_quan7"));
                if (dbFields.Contains("sd_qdis7")) mandatoryAndDefaultFields.Add(new KeyValuePair<int, string>(dbFields.GetArrayIndex("sd_qdis7"), "sd_qdis7"));
                if (dbFields.Contains("sd_quan8")) mandatoryAndDefaultFields.Add(new KeyValuePair<int, string>(dbFields.GetArrayIndex("sd_quan8"), "sd_quan8"));
                if (dbFields.Contains("sd_qdis8")) mandatoryAndDefaultFields.Add(new KeyValuePair<int, string>(dbFields.GetArrayIndex("sd_qdis8"), "sd_qdis8"));
                if (dbFields.Contains("sd_quan9")) mandatoryAndDefaultFields.Add(new KeyValuePair<int, string>(dbFields.GetArrayIndex("sd_quan9"), "sd_quan9"));
                if (dbFields.Contains("sd_qdis9")) mandatoryAndDefaultFields.Add(new KeyValuePair<int, string>(dbFields.GetArrayIndex("sd_qdis9"), "sd_qdis9"));
                if (dbFields.Contains("sd_quan10")) mandatoryAndDefaultFields.Add(new KeyValuePair<int, string>(dbFields.GetArrayIndex("sd_quan10"), "sd_quan10"));
                if (dbFields.Contains("sd_qdis10")) mandatoryAndDefaultFields.Add(new KeyValuePair<int, string>(dbFields.GetArrayIndex("sd_qdis10"), "sd_qdis10"));
                // The sd_cdis columns use the same -9999 to 99999 warning range as sd_disc and the
                // sd_qdis columns.
                if (dbFields.Contains("sd_cdis1")) mandatoryAndDefaultFields.Add(new KeyValuePair<int, string>(dbFields.GetArrayIndex("sd_cdis1"), "sd_cdis1"));
                if (dbFields.Contains("sd_cdis2")) mandatoryAndDefaultFields.Add(new KeyValuePair<int, string>(dbFields.GetArrayIndex("sd_cdis2"), "sd_cdis2"));
                if (dbFields.Contains("sd_cdis3")) mandatoryAndDefaultFields.Add(new KeyValuePair<int, string>(dbFields.GetArrayIndex("sd_cdis3"), "sd_cdis3"));

                // The scan and its timed section are skipped when all three lists are empty. This
                // happens only when none of the named columns exists, because the mandatory list
                // is filled without any rule test.
                if ((decimalFields.Count > 0) ||
                    (dateTimeFields.Count > 0) ||
                    (mandatoryAndDefaultFields.Count > 0))
                {
                    // Progress text for the user. The batch messages inside the loop follow the
                    // same wording with a batch number appended.
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    // This key string must equal the one passed to LogEndTime after the scan,
                    // because the two calls mark the start and end of the same timed section.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.cdisc,Summary,Invalid values");

                    // One SELECT * pass serves all three lists, so each row is fetched once
                    // however many checks run on it. Columns are then read in two ways: by name
                    // for the decimal reads and for state, and by ordinal for everything else.
                    SqlDataReader reader = Database.GetDataReader("SELECT * FROM [cdisc]", "cdisc");

                    // A null reader skips the scan without any message. The end time below is
                    // still logged, so the timed section stays balanced.
                    if (reader != null)
                    {
                        // Counts decimal field reads, not rows; the batch message below explains
                        // the resulting rhythm.
                        int counter = 0;
                        // Starts true and is cleared by the first problem logged in the decimal
                        // and switch checks, then stays false for the rest of the table. Every one
                        // of those log calls receives it, so the first such message for cdisc is
                        // the one flagged as first. The date checks pass true directly and never
                        // clear it.
                        bool firstErrorOnTable = true;
                        // Number of completed 100000-read batches, used in the progress message.
                        int batchCounter = 0;
                        string fieldValue = string.Empty;

                        // Cancellation is tested before each row is fetched. A cancel request
                        // therefore lets the current row finish all its checks, then ends the
                        // loop. The reader is still closed after the loop.
                        while ((!HealthCheckerFeedback.Result.ProcessCancelled) && (reader.Read()))
                        {                            
                            // Per-row list of decimal columns whose read failed with
                            // InvalidOperationException. The switch consults it so that it does
                            // not read, through a typed getter, a value that has just failed to
                            // convert. It is recreated for each row, so a failure on one row does
                            // not suppress checks on the next.
                            List<string> invalidDecimalFields = new List<string>();

                            // Each listed decimal column is read by name. Nothing is compared
                            // here; the only question is whether the read succeeds.
                            foreach (string field in decimalFields)
                            {
                                try
                                {
                                    // Reading through the indexer makes the provider convert the
                                    // stored SQL value to a .NET object. That conversion is where
                                    // a value that cannot be represented raises the exceptions
                                    // caught below.
                                    fieldValue = reader[field].ToString();
                                }
                                catch (InvalidOperationException invalidOpEx)
                                {
                                    // The wording of the log entry depends on the start of the
                                    // exception message. That prefix gets a plain explanation that
                                    // the stored value is too large for the field; any other
                                    // InvalidOperationException has its own message quoted. Both
                                    // paths record the column as invalid for this row.
                                    if (invalidOpEx.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("cdisc", reader, "Cannot read value from 'cdisc." + field +
                                            "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", firstErrorOnTable);
                                    else
                                        HealthCheckerFeedback.LogTableError("cdisc", reader, "Cannot read value from 'cdisc." + field + "'. Reason: " + invalidOpEx.Message + ".", "id", "Id", firstErrorOnTable);

                                    // Recording the failed column makes the switch further down
                                    // skip it for this row. A single bad value therefore yields
                                    // one read error here, without a second read of the same
                                    // column.
                                    invalidDecimalFields.Add(field);
                                    firstErrorOnTable = false;
                                }
                                catch (Exception ex)
                                {
                                    // Any other exception type is logged with its message, but the
                                    // column is not added to invalidDecimalFields. The switch
                                    // below therefore still runs its checks on that column for
                                    // this row.
                                    HealthCheckerFeedback.LogTableError("cdisc", reader, "Cannot read value from 'cdisc." + field + "'. Reason: " + ex.Message + ".", "id", "Id", firstErrorOnTable);
                                    firstErrorOnTable = false;
                                }

                                // The counter moves once per decimal column per row. With all 25
                                // columns present, it reaches 100000 every 4000 rows, so batch 1
                                // is announced after row 4000 and batch 2 after row 8000. With
                                // only id present, a message comes every 100000 rows. When
                                // decimalFields is empty, no batch message is ever written.
                                counter++;
                                // The counter is reset after each message, so the equality test
                                // fires once per batch and the value never goes past 100000.
                                if (counter == 100000)
                                {
                                    batchCounter += 1;
                                    HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", batchCounter));
                                    counter = 0;
                                }
                            }

                            // This loop runs for each row whatever the decimal reads found. Date
                            // columns are never in invalidDecimalFields and are read by ordinal.
                            foreach (KeyValuePair<int, string> field in dateTimeFields)
                            {
                                // Null dates are skipped here. Whether datecreated or datemodified
                                // is empty is a separate MandatoryFields test inside the switch.
                                if (!reader.IsDBNull(field.Key))
                                {
                                    // Check for old dates
                                    if (reader.GetDateTime(field.Key).Year < 1899)
                                    {
                                        // Dates in 1899 or later pass. Earlier years are split at
                                        // 1753, the first year SQL Server's datetime type can
                                        // hold. For example, 1700-03-01 is logged as an error,
                                        // 1850-06-15 as a warning, and 1899-01-01 logs nothing. In
                                        // the dd/MM/yyyy pattern, '/' is replaced by the current
                                        // culture's date separator. These calls pass true as the
                                        // first-error flag and label the key 'Unique ID'.
                                        DateTime dt = reader.GetDateTime(field.Key);

                                        // If the 'old' date is not within the range of 1753 and 1899 it's an invalid date
                                        if (dt.Year < 1753)
                                            HealthCheckerFeedback.LogTableError("cdisc", reader, "Invalid date '" + dt.ToString("dd/MM/yyyy") + "' in field '" + field.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                        else
                                            HealthCheckerFeedback.LogTableWarning("cdisc", reader, "Suspect date '" + dt.ToString("dd/MM/yyyy") + "' in field '" + field.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                    }
                                }
                            }

                            // Worked out once per row, before the switch. It compares the text
                            // form of state with "2", and when they match, every emptiness message
                            // in the row is logged as a warning instead of an error. The range
                            // checks do not look at it. If there is no state column, the && stops
                            // before the indexer is used.
                            bool stateIsLocked = dbFields.Contains("state") && reader["state"].ToString() == "2";
                            // Visits the present columns in list order. Each case tests its rule
                            // with DoCheckRule for every row and column, so turning a rule off
                            // removes its messages without changing the list.
                            foreach (KeyValuePair<int, string> field in mandatoryAndDefaultFields)
                            {
                                // Skips columns whose decimal read already failed on this row. For
                                // example, when reading id throws InvalidOperationException, no
                                // 'empty' message for id is added on top of the read error.
                                if (!invalidDecimalFields.Contains(field.Value))
                                {
                                    // Cases are matched by exact column name. A name that has no
                                    // case falls through the switch untouched and produces no
                                    // message.
                                    switch (field.Value)
                                    {
                                        case "id":
                                            // id has only an emptiness test; it gets no minimum or
                                            // maximum check, even though it is also in the decimal
                                            // list.
                                            if (DoCheckRule(DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.MandatoryFields))
                                            {
                                                // id counts as empty when it is null, or when it is
                                                // zero outside a pre-migration check. An id of 0 is
                                                // therefore reported in a normal run (as a warning
                                                // if state is 2) but accepted when
                                                // IsPreMigrationHealthCheck is set. A null id is
                                                // reported in both modes.
                                                if ((reader.IsDBNull(field.Key)) || ((reader.GetInt32Safe(field.Key) == 0) && !IsPreMigrationHealthCheck))
                                                {
                                                    // The message text is the same for both severities.
                                                    // stateIsLocked decides which log method is called:
                                                    // LogTableWarning when state reads "2", and
                                                    // LogTableError otherwise.
                                                    if (stateIsLocked)
                                                        HealthCheckerFeedback.LogTableWarning("cdisc", reader, "Field 'cdisc.id' value is empty but should have a value", "id", "Id", firstErrorOnTable);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("cdisc", reader, "Field 'cdisc.id' value is empty but should have a value", "id", "Id", firstErrorOnTable);

                                                    // The flag is cleared after either severity, so a
                                                    // warning counts as the table's first problem just
                                                    // as an error does.
                                                    firstErrorOnTable = false;
                                                }
                                            }
                                            break;
                                        case "datecreated":
                                            // datecreated has no age test in this switch; its age
                                            // is covered by the date loop above when SuspectDates
                                            // is on.
                                            if (DoCheckRule(DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.MandatoryFields))
                                            {
                                                // The date counts as empty when it is null or equals
                                                // VariantBlankDate. A stored blank-date value is
                                                // therefore reported in the same way as a missing
                                                // one, with the severity set by stateIsLocked.
                                                if ((reader.IsDBNull(field.Key)) || (reader.GetDateTime(field.Key) == VariantBlankDate))
                                                {
                                                    if (stateIsLocked)
                                                        HealthCheckerFeedback.LogTableWarning("cdisc", reader, "Field 'cdisc.datecreated' value is empty but should have a value", "id", "Id", firstErrorOnTable);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("cdisc", reader, "Field 'cdisc.datecreated' value is empty but should have a value", "id", "Id", firstErrorOnTable);

                                                    firstErrorOnTable = false;
                                                }
                                            }
                                            break;
                                        case "datemodified":
                                            // Same rule as datecreated: null or equal to
                                            // VariantBlankDate counts as empty, with its own
                                            // message naming datemodified.
                                            if (DoCheckRule(DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.MandatoryFields))
                                            {
                                                if ((reader.IsDBNull(field.Key)) || (reader.GetDateTime(field.Key) == VariantBlankDate))
                                                {
                                                    if (stateIsLocked)
                                                        HealthCheckerFeedback.LogTableWarning("cdisc", reader, "Field 'cdisc.datemodified' value is empty but should have a value", "id", "Id", firstErrorOnTable);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("cdisc", reader, "Field 'cdisc.datemodified' value is empty but should have a value", "id", "Id", firstErrorOnTable);

                                                    firstErrorOnTable = false;
                                                }
                                            }
                                            break;
                                        case "state":
                                            // state is tested only under MandatoryFields; no range
                                            // is enforced on it here.
                                            if (DoCheckRule(DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.MandatoryFields))
                                            {
                                                // state is read as a 16-bit integer, and both null
                                                // and 0 count as empty. The value that sets
                                                // stateIsLocked is read separately, as text, before
                                                // the switch.
                                                if ((reader.IsDBNull(field.Key)) || (reader.GetInt16Safe(field.Key) == 0))
                                                {
                                                    if (stateIsLocked)
                                                        HealthCheckerFeedback.LogTableWarning("cdisc", reader, "Field 'cdisc.state' value is empty but should have a value", "id", "Id", firstErrorOnTable);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("cdisc", reader, "Field 'cdisc.state' value is empty but should have a value", "id", "Id", firstErrorOnTable);

                                                    firstErrorOnTable = false;
                                                }
                                            }
                                            break;
                                        case "sd_code":
                                            // sd_code is tested only for emptiness; its length and
                                            // content are not checked here.
                                            if (DoCheckRule(DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.MandatoryFields))
                                            {
                                                // sd_code counts as empty when it is null, or when
                                                // GetStringSafe returns exactly "".
                                                if ((reader.IsDBNull(field.Key)) || (reader.GetStringSafe(field.Key) == ""))
                                                {
                                                    if (stateIsLocked)
                                                        HealthCheckerFeedback.LogTableWarning("cdisc", reader, "Field 'cdisc.sd_code' value is empty but should have a value", "id", "Id", firstErrorOnTable);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("cdisc", reader, "Field 'cdisc.sd_code' value is empty but should have a value", "id", "Id", firstErrorOnTable);

                                                    firstErrorOnTable = false;
                                                }
                                            }
                                            break;
                                        case "sd_desc":
                                            if (DoCheckRule(DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.MandatoryFields))
                                            {
                                                // Same test as sd_code, applied to sd_desc: null or
                                                // an exact empty string counts as empty.
                                                if ((reader.IsDBNull(field.Key)) || (reader.GetStringSafe(field.Key) == ""))
                                                {
                                                    if (stateIsLocked)
                                                        HealthCheckerFeedback.LogTableWarning("cdisc", reader, "Field 'cdisc.sd_desc' value is empty but should have a value", "id", "Id", firstErrorOnTable);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("cdisc", reader, "Field 'cdisc.sd_desc' value is empty but should have a value", "id", "Id", firstErrorOnTable);

                                                    firstErrorOnTable = false;
                                                }
                                            }
                                            break;
                                        // sd_disc is range-checked in two independent steps,
                                        // minimum then maximum, each under its own rule and each
                                        // reading the value again. Results are logged as warnings,
                                        // and state does not change the severity.
                                        case "sd_disc":
                                            if (DoCheckRule(DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.MinimumValue))
                                            {
                                                if (!reader.IsDBNull(field.Key))
                                                {
                                                    // value is used for the zero test and for the number
                                                    // printed in the message. The comparison with the
                                                    // limit is made by FieldValueIsLess on the reader
                                                    // column.
                                                    decimal value = reader.GetDecimalSafe(field.Key);
                                                    decimal minValue = -9999;

                                                    // A zero value short-circuits before the limit
                                                    // comparison. For example, sd_disc = -12000 is below
                                                    // -9999 and gets a warning, while -500 passes.
                                                    if ((value != 0) && reader.FieldValueIsLess(field.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("cdisc", reader, string.Format("Field 'cdisc.sd_disc' value '{0}' is less than the expected minimum value '-9999' for this field", value), "id", "Id", firstErrorOnTable);
                                                        firstErrorOnTable = false;
                                                    }
                                                }
                                            }

                                            // The maximum step repeats the null test and the read
                                            // instead of sharing the minimum step's value, so
                                            // either rule can run alone. For example, sd_disc =
                                            // 150000 is above 99999 and gets a warning.
                                            if (DoCheckRule(DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.MaximumValue))
                                            {
                                                if (!reader.IsDBNull(field.Key))
                                                {
                                                    decimal value = reader.GetDecimalSafe(field.Key);
                                                    decimal maxValue = 99999;

                                                    if ((value != 0) && reader.FieldValueIsGreater(field.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("cdisc", reader, string.Format("Field 'cdisc.sd_disc' value '{0}' is greater than the expected maximum value '99999' for this field", value), "id", "Id", firstErrorOnTable);
                                                        firstErrorOnTable = false;
                                                    }
                                                }
                                            }
                                            break;

                                        // Quantity columns get the wider bounds and are logged
                                        // with LogTableError. An out-of-range quantity is
                                        // therefore an error, while an out-of-range discount
                                        // column is a warning.
                                        case "sd_quan1":
                                            if (DoCheckRule(DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.MinimumValue))
                                            {
                                                if (!reader.IsDBNull(field.Key))
                                                {
                                                    decimal value = reader.GetDecimalSafe(field.Key);
                                                    decimal minValue = -99999;

                                                    // For example, sd_quan1 = -150000 is below -99999
                                                    // and is an error. -50000 passes here, although the
                                                    // same number in sd_qdis1 would get a warning.
                                                    if ((value != 0) && reader.FieldValueIsLess(field.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("cdisc", reader, string.Format("Field 'cdisc.sd_quan1' value '{0}' is less than the allowed minimum value '-99999' that should be stored in the database field", value), "id", "Id", firstErrorOnTable);
                                                        firstErrorOnTable = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.MaximumValue))
                                            {
                                                if (!reader.IsDBNull(field.Key))
                                                {
                                                    decimal value = reader.GetDecimalSafe(field.Key);
                                                    decimal maxValue = 999999;

                                                    // For example, sd_quan1 = 2000000 is above 999999
                                                    // and is an error. 500000 passes here, but in any
                                                    // sd_qdis column it would be above 99999 and get a
                                                    // warning.
                                                    if ((value != 0) && reader.FieldValueIsGreater(field.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("cdisc", reader, string.Format("Field 'cdisc.sd_quan1' value '{0}' is greater than the allowed maximum value '999999' that should be stored in the database field", value), "id", "Id", firstErrorOnTable);
                                                        firstErrorOnTable = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // sd_qdis1 follows the sd_disc pattern: bounds of -9999 to
                                        // 99999, warnings for both steps, and zero skipped before
                                        // comparison.
                                        case "sd_qdis1":
                                            if (DoCheckRule(DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.MinimumValue))
                                            {
                                                if (!reader.IsDBNull(field.Key))
                                                {
                                                    decimal value = reader.GetDecimalSafe(field.Key);
                                                    decimal minValue = -9999;

                                                    if ((value != 0) && reader.FieldValueIsLess(field.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("cdisc", reader, string.Format("Field 'cdisc.sd_qdis1' value '{0}' is less than the expected minimum value '-9999' for this field", value), "id", "Id", firstErrorOnTable);
                                                        firstErrorOnTable = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.MaximumValue))
                                            {
                                                if (!reader.IsDBNull(field.Key))
                                                {
                                                    decimal value = reader.GetDecimalSafe(field.Key);
                                                    decimal maxValue = 99999;

                                                    if ((value != 0) && reader.FieldValueIsGreater(field.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("cdisc", reader, string.Format("Field 'cdisc.sd_qdis1' value '{0}' is greater than the expected maximum value '99999' for this field", value), "id", "Id", firstErrorOnTable);
                                                        firstErrorOnTable = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // sd_quan2 to sd_quan10 repeat the sd_quan1 case with only
                                        // the column name changed. Changing the quantity bounds
                                        // means editing each case, in both the minValue or
                                        // maxValue line and the literal quoted in its message.
                                        case "sd_quan2":
                                            if (DoCheckRule(DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.MinimumValue))
                                            {
                                                if (!reader.IsDBNull(field.Key))
                                                {
                                                    decimal value = reader.GetDecimalSafe(field.Key);
                                                    decimal minValue = -99999;

                                                    if ((value != 0) && reader.FieldValueIsLess(field.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("cdisc", reader, string.Format("Field 'cdisc.sd_quan2' value '{0}' is less than the allowed minimum value '-99999' that should be stored in the database field", value), "id", "Id", firstErrorOnTable);
                                                        firstErrorOnTable = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.MaximumValue))
                                            {
                                                if (!reader.IsDBNull(field.Key))
                                                {
                                                    decimal value = reader.GetDecimalSafe(field.Key);
                                                    decimal maxValue = 999999;

                                                    if ((value != 0) && reader.FieldValueIsGreater(field.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("cdisc", reader, string.Format("Field 'cdisc.sd_quan2' value '{0}' is greater than the allowed maximum value '999999' that should be stored in the database field", value), "id", "Id", firstErrorOnTable);
                                                        firstErrorOnTable = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // sd_qdis2 to sd_qdis10 repeat the sd_qdis1 case. Each
                                        // bound appears both in the variable and as a literal
                                        // inside the message, so the two have to be kept equal
                                        // when either one changes.
                                        case "sd_qdis2":
                                            if (DoCheckRule(DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.MinimumValue))
                                            {
                                                if (!reader.IsDBNull(field.Key))
                                                {
                                                    decimal value = reader.GetDecimalSafe(field.Key);
                                                    decimal minValue = -9999;

                                                    if ((value != 0) && reader.FieldValueIsLess(field.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("cdisc", reader, string.Format("Field 'cdisc.sd_qdis2' value '{0}' is less than the expected minimum value '-9999' for this field", value), "id", "Id", firstErrorOnTable);
                                                        firstErrorOnTable = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.MaximumValue))
                                            {
                                                if (!reader.IsDBNull(field.Key))
                                                {
                                                    decimal value = reader.GetDecimalSafe(field.Key);
                                                    decimal maxValue = 99999;

                                                    if ((value != 0) && reader.FieldValueIsGreater(field.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("cdisc", reader, string.Format("Field 'cdisc.sd_qdis2' value '{0}' is greater than the expected maximum value '99999' for this field", value), "id", "Id", firstErrorOnTable);
                                                        firstErrorOnTable = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "sd_quan3":
                                            if (DoCheckRule(DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.MinimumValue))
                                            {
                                                if (!reader.IsDBNull(field.Key))
                                                {
                                                    decimal value = reader.GetDecimalSafe(field.Key);
                                                    decimal minValue = -99999;

                                                    if ((value != 0) && reader.FieldValueIsLess(field.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("cdisc", reader, string.Format("Field 'cdisc.sd_quan3' value '{0}' is less than the allowed minimum value '-99999' that should be stored in the database field", value), "id", "Id", firstErrorOnTable);
                                                        firstErrorOnTable = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.MaximumValue))
                                            {
                                                if (!reader.IsDBNull(field.Key))
                                                {
                                                    decimal value = reader.GetDecimalSafe(field.Key);
                                                    decimal maxValue = 999999;

                                                    if ((value != 0) && reader.FieldValueIsGreater(field.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("cdisc", reader, string.Format("Field 'cdisc.sd_quan3' value '{0}' is greater than the allowed maximum value '999999' that should be stored in the database field", value), "id", "Id", firstErrorOnTable);
                                                        firstErrorOnTable = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // For example, sd_qdis3 = 99999.5 with MaximumValue on is
                                        // above 99999 and gets a warning; the minimum step passes
                                        // the same row.
                                        case "sd_qdis3":
                                            if (DoCheckRule(DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.MinimumValue))
                                            {
                                                if (!reader.IsDBNull(field.Key))
                                                {
                                                    decimal value = reader.GetDecimalSafe(field.Key);
                                                    decimal minValue = -9999;

                                                    if ((value != 0) && reader.FieldValueIsLess(field.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("cdisc", reader, string.Format("Field 'cdisc.sd_qdis3' value '{0}' is less than the expected minimum value '-9999' for this field", value), "id", "Id", firstErrorOnTable);
                                                        firstErrorOnTable = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.MaximumValue))
                                            {
                                                if (!reader.IsDBNull(field.Key))
                                                {
                                                    decimal value = reader.GetDecimalSafe(field.Key);
                                                    decimal maxValue = 99999;

                                                    if ((value != 0) && reader.FieldValueIsGreater(field.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("cdisc", reader, string.Format("Field 'cdisc.sd_qdis3' value '{0}' is greater than the expected maximum value '99999' for this field", value), "id", "Id", firstErrorOnTable);
                                                        firstErrorOnTable = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // For example, sd_quan4 = 999999.5 is above maxValue and
                                        // is an error, provided MaximumValue is on. With only
                                        // MinimumValue enabled, the same row passes this case.
                                        case "sd_quan4":
                                            if (DoCheckRule(DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.MinimumValue))
                                            {
                                                if (!reader.IsDBNull(field.Key))
                                                {
                                                    decimal value = reader.GetDecimalSafe(field.Key);
                                                    decimal minValue = -99999;

                                                    if ((value != 0) && reader.FieldValueIsLess(field.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("cdisc", reader, string.Format("Field 'cdisc.sd_quan4' value '{0}' is less than the allowed minimum value '-99999' that should be stored in the database field", value), "id", "Id", firstErrorOnTable);
                                                        firstErrorOnTable = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.MaximumValue))
                                            {
                                                if (!reader.IsDBNull(field.Key))
                                                {
                                                    decimal value = reader.GetDecimalSafe(field.Key);
                                                    decimal maxValue = 999999;

                                                    if ((value != 0) && reader.FieldValueIsGreater(field.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("cdisc", reader, string.Format("Field 'cdisc.sd_quan4' value '{0}' is greater than the allowed maximum value '999999' that should be stored in the database field", value), "id", "Id", firstErrorOnTable);
                                                        firstErrorOnTable = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "sd_qdis4":
                                            if (DoCheckRule(DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.MinimumValue))
                                            {
                                                if (!reader.IsDBNull(field.Key))
                                                {
                                                    decimal value = reader.GetDecimalSafe(field.Key);
                                                    decimal minValue = -9999;

                                                    if ((value != 0) && reader.FieldValueIsLess(field.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("cdisc", reader, string.Format("Field 'cdisc.sd_qdis4' value '{0}' is less than the expected minimum value '-9999' for this field", value), "id", "Id", firstErrorOnTable);
                                                        firstErrorOnTable = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.MaximumValue))
                                            {
                                                if (!reader.IsDBNull(field.Key))
                                                {
                                                    decimal value = reader.GetDecimalSafe(field.Key);
                                                    decimal maxValue = 99999;

                                                    if ((value != 0) && reader.FieldValueIsGreater(field.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("cdisc", reader, string.Format("Field 'cdisc.sd_qdis4' value '{0}' is greater than the expected maximum value '99999' for this field", value), "id", "Id", firstErrorOnTable);
                                                        firstErrorOnTable = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "sd_quan5":
                                            if (DoCheckRule(DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.MinimumValue))
                                            {
                                                if (!reader.IsDBNull(field.Key))
                                                {
                                                    decimal value = reader.GetDecimalSafe(field.Key);
                                                    decimal minValue = -99999;

                                                    if ((value != 0) && reader.FieldValueIsLess(field.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("cdisc", reader, string.Format("Field 'cdisc.sd_quan5' value '{0}' is less than the allowed minimum value '-99999' that should be stored in the database field", value), "id", "Id", firstErrorOnTable);
                                                        firstErrorOnTable = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.MaximumValue))
                                            {
                                                if (!reader.IsDBNull(field.Key))
                                                {
                                                    decimal value = reader.GetDecimalSafe(field.Key);
                                                    decimal maxValue = 999999;

                                                    if ((value != 0) && reader.FieldValueIsGreater(field.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("cdisc", reader, string.Format("Field 'cdisc.sd_quan5' value '{0}' is greater than the allowed maximum value '999999' that should be stored in the database field", value), "id", "Id", firstErrorOnTable);
                                                        firstErrorOnTable = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // For example, sd_qdis5 = -10000 is below -9999 and gets a
                                        // warning under MinimumValue. The maximum step then reads
                                        // the column again and passes it.
                                        case "sd_qdis5":
                                            if (DoCheckRule(DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.MinimumValue))
                                            {
                                                if (!reader.IsDBNull(field.Key))
                                                {
                                                    decimal value = reader.GetDecimalSafe(field.Key);
                                                    decimal minValue = -9999;

                                                    if ((value != 0) && reader.FieldValueIsLess(field.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("cdisc", reader, string.Format("Field 'cdisc.sd_qdis5' value '{0}' is less than the expected minimum value '-9999' for this field", value), "id", "Id", firstErrorOnTable);
                                                        firstErrorOnTable = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.MaximumValue))
                                            {
                                                if (!reader.IsDBNull(field.Key))
                                                {
                                                    decimal value = reader.GetDecimalSafe(field.Key);
                                                    decimal maxValue = 99999;

                                                    if ((value != 0) && reader.FieldValueIsGreater(field.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("cdisc", reader, string.Format("Field 'cdisc.sd_qdis5' value '{0}' is greater than the expected maximum value '99999' for this field", value), "id", "Id", firstErrorOnTable);
                                                        firstErrorOnTable = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "sd_quan6":
                                            if (DoCheckRule(DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.MinimumValue))
                                            {
                                                if (!reader.IsDBNull(field.Key))
                                                {
                                                    decimal value = reader.GetDecimalSafe(field.Key);
                                                    decimal minValue = -99999;

                                                    if ((value != 0) && reader.FieldValueIsLess(field.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("cdisc", reader, string.Format("Field 'cdisc.sd_quan6' value '{0}' is less than the allowed minimum value '-99999' that should be stored in the database field", value), "id", "Id", firstErrorOnTable);
                                                        firstErrorOnTable = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.MaximumValue))
                                            {
                                                if (!reader.IsDBNull(field.Key))
                                                {
                                                    decimal value = reader.GetDecimalSafe(field.Key);
                                                    decimal maxValue = 999999;

                                                    if ((value != 0) && reader.FieldValueIsGreater(field.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("cdisc", reader, string.Format("Field 'cdisc.sd_quan6' value '{0}' is greater than the allowed maximum value '999999' that should be stored in the database field", value), "id", "Id", firstErrorOnTable);
                                                        firstErrorOnTable = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "sd_qdis6":
                                            if (DoCheckRule(DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.MinimumValue))
                                            {
                                                if (!reader.IsDBNull(field.Key))
                                                {
                                                    decimal value = reader.GetDecimalSafe(field.Key);
                                                    decimal minValue = -9999;

                                                    if ((value != 0) && reader.FieldValueIsLess(field.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("cdisc", reader, string.Format("Field 'cdisc.sd_qdis6' value '{0}' is less than the expected minimum value '-9999' for this field", value), "id", "Id", firstErrorOnTable);
                                                        firstErrorOnTable = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.MaximumValue))
                                            {
                                                if (!reader.IsDBNull(field.Key))
                                                {
                                                    decimal value = reader.GetDecimalSafe(field.Key);
                                                    decimal maxValue = 99999;

                                                    if ((value != 0) && reader.FieldValueIsGreater(field.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("cdisc", reader, string.Format("Field 'cdisc.sd_qdis6' value '{0}' is greater than the expected maximum value '99999' for this field", value), "id", "Id", firstErrorOnTable);
                                                        firstErrorOnTable = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "sd_quan7":
                                            if (DoCheckRule(DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.MinimumValue))
                                            {
                                                if (!reader.IsDBNull(field.Key))
                                                {
                                                    decimal value = reader.GetDecimalSafe(field.Key);
                                                    decimal minValue = -99999;

                                                    if ((value != 0) && reader.FieldValueIsLess(field.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("cdisc", reader, string.Format("Field 'cdisc.sd_quan7' value '{0}' is less than the allowed minimum value '-99999' that should be stored in the database field", value), "id", "Id", firstErrorOnTable);
                                                        firstErrorOnTable = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.MaximumValue))
                                            {
                                                if (!reader.IsDBNull(field.Key))
                                                {
                                                    decimal value = reader.GetDecimalSafe(field.Key);
                                                    decimal maxValue = 999999;

                                                    if ((value != 0) && reader.FieldValueIsGreater(field.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("cdisc", reader, string.Format("Field 'cdisc.sd_quan7' value '{0}' is greater than the allowed maximum value '999999' that should be stored in the database field", value), "id", "Id", firstErrorOnTable);
                                                        firstErrorOnTable = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "sd_qdis7":
                                            if (DoCheckRule(DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.MinimumValue))
                                            {
                                                if (!reader.IsDBNull(field.Key))
                                                {
                                                    decimal value = reader.GetDecimalSafe(field.Key);
                                                    decimal minValue = -9999;

                                                    if ((value != 0) && reader.FieldValueIsLess(field.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("cdisc", reader, string.Format("Field 'cdisc.sd_qdis7' value '{0}' is less than the expected minimum value '-9999' for this field", value), "id", "Id", firstErrorOnTable);
                                                        firstErrorOnTable = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.MaximumValue))
                                            {
                                                if (!reader.IsDBNull(field.Key))
                                                {
                                                    decimal value = reader.GetDecimalSafe(field.Key);
                                                    decimal maxValue = 99999;

                                                    if ((value != 0) && reader.FieldValueIsGreater(field.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("cdisc", reader, string.Format("Field 'cdisc.sd_qdis7' value '{0}' is greater than the expected maximum value '99999' for this field", value), "id", "Id", firstErrorOnTable);
                                                        firstErrorOnTable = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "sd_quan8":
                                            if (DoCheckRule(DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.MinimumValue))
                                            {
                                                if (!reader.IsDBNull(field.Key))
                                                {
                                                    decimal value = reader.GetDecimalSafe(field.Key);
                                                    decimal minValue = -99999;

                                                    if ((value != 0) && reader.FieldValueIsLess(field.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("cdisc", reader, string.Format("Field 'cdisc.sd_quan8' value '{0}' is less than the allowed minimum value '-99999' that should be stored in the database field", value), "id", "Id", firstErrorOnTable);
                                                        firstErrorOnTable = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.MaximumValue))
                                            {
                                                if (!reader.IsDBNull(field.Key))
                                                {
                                                    decimal value = reader.GetDecimalSafe(field.Key);
                                                    decimal maxValue = 999999;

                                                    if ((value != 0) && reader.FieldValueIsGreater(field.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("cdisc", reader, string.Format("Field 'cdisc.sd_quan8' value '{0}' is greater than the allowed maximum value '999999' that should be stored in the database field", value), "id", "Id", firstErrorOnTable);
                                                        firstErrorOnTable = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // For example, a null sd_qdis8 skips both steps, because
                                        // each step starts with its own IsDBNull test. No
                                        // emptiness message is possible for this column.
                                        case "sd_qdis8":
                                            if (DoCheckRule(DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.MinimumValue))
                                            {
                                                if (!reader.IsDBNull(field.Key))
                                                {
                                                    decimal value = reader.GetDecimalSafe(field.Key);
                                                    decimal minValue = -9999;

                                                    if ((value != 0) && reader.FieldValueIsLess(field.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("cdisc", reader, string.Format("Field 'cdisc.sd_qdis8' value '{0}' is less than the expected minimum value '-9999' for this field", value), "id", "Id", firstErrorOnTable);
                                                        firstErrorOnTable = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.MaximumValue))
                                            {
                                                if (!reader.IsDBNull(field.Key))
                                                {
                                                    decimal value = reader.GetDecimalSafe(field.Key);
                                                    decimal maxValue = 99999;

                                                    if ((value != 0) && reader.FieldValueIsGreater(field.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("cdisc", reader, string.Format("Field 'cdisc.sd_qdis8' value '{0}' is greater than the expected maximum value '99999' for this field", value), "id", "Id", firstErrorOnTable);
                                                        firstErrorOnTable = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "sd_quan9":
                                            if (DoCheckRule(DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.MinimumValue))
                                            {
                                                if (!reader.IsDBNull(field.Key))
                                                {
                                                    decimal value = reader.GetDecimalSafe(field.Key);
                                                    decimal minValue = -99999;

                                                    if ((value != 0) && reader.FieldValueIsLess(field.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("cdisc", reader, string.Format("Field 'cdisc.sd_quan9' value '{0}' is less than the allowed minimum value '-99999' that should be stored in the database field", value), "id", "Id", firstErrorOnTable);
                                                        firstErrorOnTable = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.MaximumValue))
                                            {
                                                if (!reader.IsDBNull(field.Key))
                                                {
                                                    decimal value = reader.GetDecimalSafe(field.Key);
                                                    decimal maxValue = 999999;

                                                    if ((value != 0) && reader.FieldValueIsGreater(field.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("cdisc", reader, string.Format("Field 'cdisc.sd_quan9' value '{0}' is greater than the allowed maximum value '999999' that should be stored in the database field", value), "id", "Id", firstErrorOnTable);
                                                        firstErrorOnTable = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "sd_qdis9":
                                            if (DoCheckRule(DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.MinimumValue))
                                            {
                                                if (!reader.IsDBNull(field.Key))
                                                {
                                                    decimal value = reader.GetDecimalSafe(field.Key);
                                                    decimal minValue = -9999;

                                                    if ((value != 0) && reader.FieldValueIsLess(field.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("cdisc", reader, string.Format("Field 'cdisc.sd_qdis9' value '{0}' is less than the expected minimum value '-9999' for this field", value), "id", "Id", firstErrorOnTable);
                                                        firstErrorOnTable = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.MaximumValue))
                                            {
                                                if (!reader.IsDBNull(field.Key))
                                                {
                                                    decimal value = reader.GetDecimalSafe(field.Key);
                                                    decimal maxValue = 99999;

                                                    if ((value != 0) && reader.FieldValueIsGreater(field.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("cdisc", reader, string.Format("Field 'cdisc.sd_qdis9' value '{0}' is greater than the expected maximum value '99999' for this field", value), "id", "Id", firstErrorOnTable);
                                                        firstErrorOnTable = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // sd_quan10 is the last quantity column. A null here
                                        // produces no message even with MandatoryFields on,
                                        // because quantity cases test range only.
                                        case "sd_quan10":
                                            if (DoCheckRule(DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.MinimumValue))
                                            {
                                                if (!reader.IsDBNull(field.Key))
                                                {
                                                    decimal value = reader.GetDecimalSafe(field.Key);
                                                    decimal minValue = -99999;

                                                    if ((value != 0) && reader.FieldValueIsLess(field.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("cdisc", reader, string.Format("Field 'cdisc.sd_quan10' value '{0}' is less than the allowed minimum value '-99999' that should be stored in the database field", value), "id", "Id", firstErrorOnTable);
                                                        firstErrorOnTable = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.MaximumValue))
                                            {
                                                if (!reader.IsDBNull(field.Key))
                                                {
                                                    decimal value = reader.GetDecimalSafe(field.Key);
                                                    decimal maxValue = 999999;

                                                    if ((value != 0) && reader.FieldValueIsGreater(field.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("cdisc", reader, string.Format("Field 'cdisc.sd_quan10' value '{0}' is greater than the allowed maximum value '999999' that should be stored in the database field", value), "id", "Id", firstErrorOnTable);
                                                        firstErrorOnTable = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "sd_qdis10":
                                            if (DoCheckRule(DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.MinimumValue))
                                            {
                                                if (!reader.IsDBNull(field.Key))
                                                {
                                                    decimal value = reader.GetDecimalSafe(field.Key);
                                                    decimal minValue = -9999;

                                                    if ((value != 0) && reader.FieldValueIsLess(field.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("cdisc", reader, string.Format("Field 'cdisc.sd_qdis10' value '{0}' is less than the expected minimum value '-9999' for this field", value), "id", "Id", firstErrorOnTable);
                                                        firstErrorOnTable = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.MaximumValue))
                                            {
                                                if (!reader.IsDBNull(field.Key))
                                                {
                                                    decimal value = reader.GetDecimalSafe(field.Key);
                                                    decimal maxValue = 99999;

                                                    if ((value != 0) && reader.FieldValueIsGreater(field.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("cdisc", reader, string.Format("Field 'cdisc.sd_qdis10' value '{0}' is greater than the expected maximum value '99999' for this field", value), "id", "Id", firstErrorOnTable);
                                                        firstErrorOnTable = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // The three sd_cdis columns use the discount bounds and
                                        // warning severity. Their minimum and maximum steps are
                                        // independent, as they are for sd_disc.
                                        case "sd_cdis1":
                                            if (DoCheckRule(DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.MinimumValue))
                                            {
                                                if (!reader.IsDBNull(field.Key))
                                                {
                                                    decimal value = reader.GetDecimalSafe(field.Key);
                                                    decimal minValue = -9999;

                                                    if ((value != 0) && reader.FieldValueIsLess(field.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("cdisc", reader, string.Format("Field 'cdisc.sd_cdis1' value '{0}' is less than the expected minimum value '-9999' for this field", value), "id", "Id", firstErrorOnTable);
                                                        firstErrorOnTable = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.MaximumValue))
                                            {
                                                if (!reader.IsDBNull(field.Key))
                                                {
                                                    decimal value = reader.GetDecimalSafe(field.Key);
                                                    decimal maxValue = 99999;

                                                    if ((value != 0) && reader.FieldValueIsGreater(field.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("cdisc", reader, string.Format("Field 'cdisc.sd_cdis1' value '{0}' is greater than the expected maximum value '99999' for this field", value), "id", "Id", firstErrorOnTable);
                                                        firstErrorOnTable = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "sd_cdis2":
                                            if (DoCheckRule(DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.MinimumValue))
                                            {
                                                if (!reader.IsDBNull(field.Key))
                                                {
                                                    decimal value = reader.GetDecimalSafe(field.Key);
                                                    decimal minValue = -9999;

                                                    if ((value != 0) && reader.FieldValueIsLess(field.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("cdisc", reader, string.Format("Field 'cdisc.sd_cdis2' value '{0}' is less than the expected minimum value '-9999' for this field", value), "id", "Id", firstErrorOnTable);
                                                        firstErrorOnTable = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.MaximumValue))
                                            {
                                                if (!reader.IsDBNull(field.Key))
                                                {
                                                    decimal value = reader.GetDecimalSafe(field.Key);
                                                    decimal maxValue = 99999;

                                                    if ((value != 0) && reader.FieldValueIsGreater(field.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("cdisc", reader, string.Format("Field 'cdisc.sd_cdis2' value '{0}' is greater than the expected maximum value '99999' for this field", value), "id", "Id", firstErrorOnTable);
                                                        firstErrorOnTable = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // This is the last case. The switch has no default branch,
                                        // so a listed column without a case is silently passed
                                        // over.
                                        case "sd_cdis3":
                                            if (DoCheckRule(DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.MinimumValue))
                                            {
                                                if (!reader.IsDBNull(field.Key))
                                                {
                                                    decimal value = reader.GetDecimalSafe(field.Key);
                                                    decimal minValue = -9999;

                                                    if ((value != 0) && reader.FieldValueIsLess(field.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("cdisc", reader, string.Format("Field 'cdisc.sd_cdis3' value '{0}' is less than the expected minimum value '-9999' for this field", value), "id", "Id", firstErrorOnTable);
                                                        firstErrorOnTable = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.MaximumValue))
                                            {
                                                if (!reader.IsDBNull(field.Key))
                                                {
                                                    decimal value = reader.GetDecimalSafe(field.Key);
                                                    decimal maxValue = 99999;

                                                    if ((value != 0) && reader.FieldValueIsGreater(field.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("cdisc", reader, string.Format("Field 'cdisc.sd_cdis3' value '{0}' is greater than the expected maximum value '99999' for this field", value), "id", "Id", firstErrorOnTable);
                                                        firstErrorOnTable = false;
                                                    }
                                                }
                                            }
                                            break;
                                    }
                                }
                            }
                        }

                        // The reader is closed once the loop ends, after the last row or after
                        // cancellation, and before the duplicate query opens its own reader.
                        reader.Close();
                        reader = null;
                    }

                    // Closes the timed section opened before the scan. It is also reached when the
                    // reader came back null, so the start and end always pair.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.cdisc,Summary,Invalid values");
                }

                // The duplicate pass is timed and run only under the Duplicates rule. Its start
                // and end times are logged even when the conditions below skip the query.
                if (DoCheckRule(DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.Duplicates))
                {
                    HealthCheckerFeedback.LogStartTime("DHC.Table.cdisc,Summary,Duplicates");

                    // The query is skipped on cancellation, during a pre-migration check, or when
                    // cdisc has no id column. Cancellation is tested once here; the duplicate read
                    // loop does not test it again.
                    if ((!HealthCheckerFeedback.Result.ProcessCancelled) && (!IsPreMigrationHealthCheck) && (dbFields.Contains("id")))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                        
                        // Grouping by id with HAVING count(*) > 1 returns one row per repeated
                        // value, however many copies it has: three rows sharing id 7 give a single
                        // result row. GROUP BY puts nulls in one group, so several null ids also
                        // come back as one row.
                        SqlDataReader duplicateReader = Database.GetDataReader("SELECT [id], count(*) FROM [cdisc] GROUP BY [id] HAVING count(*) > 1", "cdisc");

                        // A null reader skips reporting without any message, and the end time
                        // below is still logged.
                        if (duplicateReader != null)
                        {
                            int counter = 0;

                            // Every row returned is a finding, and each is logged as an error.
                            // Unlike the mandatory checks, no severity here depends on state.
                            while (duplicateReader.Read())
                            {
                                // The first-error flag is true when counter is 0 and false
                                // otherwise. The value text comes from GetExpression("id") on the
                                // current duplicate row, and the same 'id' and 'Id' pair as the
                                // row checks is passed.
                                HealthCheckerFeedback.LogTableError("cdisc", duplicateReader, "Duplicate values '" + duplicateReader.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", (counter == 0));
                                counter++;
                                // When counter reaches 100000 it returns to 0, so the 100001st
                                // duplicate row is also passed true as the first-error flag, then
                                // the 200001st, and so on.
                                if (counter == 100000) counter = 0;
                            }

                            // The reader is closed before the timed section ends, so the recorded
                            // time covers the full read.
                            duplicateReader.Close();
                            duplicateReader = null;
                        }
                    }

                    // Pairs with the LogStartTime call above. The Duplicates key differs from the
                    // invalid-values key, so the two sections are timed separately.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.cdisc,Summary,Duplicates");
                }
            }

            // Reached whether the table exists or not, so it matches the LogPhaseStart at the top
            // of the method whenever the method finishes normally.
            HealthCheckerFeedback.LogPhaseEnd();
        }

        #endregion Validation - Table 'cdisc'
    }
}
