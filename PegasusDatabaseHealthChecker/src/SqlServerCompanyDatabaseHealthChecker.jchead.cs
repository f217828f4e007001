/*
 * Checks the jchead table of a SQL Server company database and reports each problem it finds
 * through HealthCheckerFeedback as a table error or warning. The column names are read once at the
 * start, and they decide which per-row checks are prepared. Those prepared lists are then applied
 * in one forward pass over every row. After that pass, SQL aggregate queries look for repeated
 * keys, and LEFT OUTER JOIN queries look for jchead rows whose account, department or contract has
 * no parent record. Each stage polls the shared cancellation flag before it starts, and the row
 * scan also polls it between rows.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    partial class SqlServerCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        #region Table Validation Methods

        /// <summary>
        /// Runs the jchead checks in a fixed order: the row scan, then the duplicate queries, then
        /// the orphan queries, each under its own timing key. Nothing is returned; every finding
        /// goes to HealthCheckerFeedback. A check runs only when the column it needs exists in the
        /// table and, for most checks, when DoCheckRule enables the matching rule type. A database
        /// with a reduced jchead schema is therefore checked only on the columns it has, and no
        /// error is raised for the columns it lacks.
        /// </summary>
        void ValidateTable_jchead()
        {
            #region jchead

            // Opens the feedback phase for this table. LogPhaseEnd at the bottom of the method
            // closes it outside the table-exists test, so the two calls pair up even when jchead
            // is missing.
            HealthCheckerFeedback.LogPhaseStart("Table jchead", "jchead", "Job Headers");

            // When the table is missing, nothing inside this block runs and nothing is logged
            // about the absence here; the feedback shows only the phase start and end.
            if (Database.DoesTableExist("jchead"))
            {
                // The column list is read once and reused by every Contains test and every ordinal
                // lookup below. Contains on a string array uses default ordinal string equality. A
                // column whose name differs only by letter case therefore counts as absent, and
                // its checks are skipped without any message.
                string[] fields = Database.GetAllFieldNames("jchead");
                // Holds names of columns that are only read as strings in the row scan, to catch
                // stored values the data provider cannot convert. A column whose read throws
                // InvalidOperationException is kept out of the later value checks for that row.
                List<string> mandatoryFields = new List<string>();
                // Holds pairs of column ordinal and column name for the very-old-date check. The
                // ordinal lets the scan read each date column by position, with no name lookup on
                // every row.
                List<KeyValuePair<int, string>> mandatoryEmptyDateFields = new List<KeyValuePair<int, string>>();

                // Holds pairs of ordinal and name that the switch in the row scan dispatches on.
                // Unlike the other two lists, it is filled without consulting DoCheckRule; each
                // switch case tests its own rule. As a result, this list alone is enough to make
                // the row scan run.
                List<KeyValuePair<int, string>> mandatoryRequiredFields = new List<KeyValuePair<int, string>>();
                
                // Each of these lines adds a column only when the MandatoryFields rule is enabled
                // and the column exists. With the rule off, the list stays empty and the
                // string-read loop does nothing. The set is id plus the sixteen numeric columns
                // that are range-checked later.
                if (DoCheckRule(HealthCheckerRuleTypes.MandatoryFields) && fields.Contains("id")) mandatoryFields.Add("id");
                if (DoCheckRule(HealthCheckerRuleTypes.MandatoryFields) && fields.Contains("jh_rate")) mandatoryFields.Add("jh_rate");
                if (DoCheckRule(HealthCheckerRuleTypes.MandatoryFields) && fields.Contains("jh_length")) mandatoryFields.Add("jh_length");
                if (DoCheckRule(HealthCheckerRuleTypes.MandatoryFields) && fields.Contains("jh_ttcstbg")) mandatoryFields.Add("jh_ttcstbg");
                if (DoCheckRule(HealthCheckerRuleTypes.MandatoryFields) && fields.Contains("jh_ttcstrv")) mandatoryFields.Add("jh_ttcstrv");
                if (DoCheckRule(HealthCheckerRuleTypes.MandatoryFields) && fields.Contains("jh_ttcst")) mandatoryFields.Add("jh_ttcst");
                if (DoCheckRule(HealthCheckerRuleTypes.MandatoryFields) && fields.Contains("jh_ttcstup")) mandatoryFields.Add("jh_ttcstup");
                if (DoCheckRule(HealthCheckerRuleTypes.MandatoryFields) && fields.Contains("jh_ttwofbg")) mandatoryFields.Add("jh_ttwofbg");
                if (DoCheckRule(HealthCheckerRuleTypes.MandatoryFields) && fields.Contains("jh_ttwofrv")) mandatoryFields.Add("jh_ttwofrv");
                if (DoCheckRule(HealthCheckerRuleTypes.MandatoryFields) && fields.Contains("jh_ttwof")) mandatoryFields.Add("jh_ttwof");
                if (DoCheckRule(HealthCheckerRuleTypes.MandatoryFields) && fields.Contains("jh_ttwofup")) mandatoryFields.Add("jh_ttwofup");
                if (DoCheckRule(HealthCheckerRuleTypes.MandatoryFields) && fields.Contains("jh_ttrevbg")) mandatoryFields.Add("jh_ttrevbg");
                if (DoCheckRule(HealthCheckerRuleTypes.MandatoryFields) && fields.Contains("jh_ttrevrv")) mandatoryFields.Add("jh_ttrevrv");
                if (DoCheckRule(HealthCheckerRuleTypes.MandatoryFields) && fields.Contains("jh_ttrev")) mandatoryFields.Add("jh_ttrev");
                if (DoCheckRule(HealthCheckerRuleTypes.MandatoryFields) && fields.Contains("jh_ttrevup")) mandatoryFields.Add("jh_ttrevup");
                if (DoCheckRule(HealthCheckerRuleTypes.MandatoryFields) && fields.Contains("jh_comitval")) mandatoryFields.Add("jh_comitval");

                // The stored ordinal comes from GetArrayIndex on the same field array and is later
                // used as an ordinal into the SELECT * reader. That is correct only while
                // GetAllFieldNames returns the columns in the same order as the query. If the two
                // orders differed, a date check would read a different column from the one named
                // in its message.
                if (DoCheckRule(HealthCheckerRuleTypes.MandatoryDateFields) && fields.Contains("datecreated")) mandatoryEmptyDateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datecreated"), "datecreated"));
                if (DoCheckRule(HealthCheckerRuleTypes.MandatoryDateFields) && fields.Contains("datemodified")) mandatoryEmptyDateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datemodified"), "datemodified"));
                if (DoCheckRule(HealthCheckerRuleTypes.MandatoryDateFields) && fields.Contains("jh_stdate")) mandatoryEmptyDateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("jh_stdate"), "jh_stdate"));
                if (DoCheckRule(HealthCheckerRuleTypes.MandatoryDateFields) && fields.Contains("jh_xcmp")) mandatoryEmptyDateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("jh_xcmp"), "jh_xcmp"));
                if (DoCheckRule(HealthCheckerRuleTypes.MandatoryDateFields) && fields.Contains("jh_astdate")) mandatoryEmptyDateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("jh_astdate"), "jh_astdate"));
                if (DoCheckRule(HealthCheckerRuleTypes.MandatoryDateFields) && fields.Contains("jh_cmdate")) mandatoryEmptyDateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("jh_cmdate"), "jh_cmdate"));
                // The sq_ date columns are checked like the jh_ ones when present. They are not in
                // the required list below, so a blank or NULL value in them is never reported as
                // empty.
                if (DoCheckRule(HealthCheckerRuleTypes.MandatoryDateFields) && fields.Contains("sq_crdate")) mandatoryEmptyDateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("sq_crdate"), "sq_crdate"));
                if (DoCheckRule(HealthCheckerRuleTypes.MandatoryDateFields) && fields.Contains("sq_amdate")) mandatoryEmptyDateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("sq_amdate"), "sq_amdate"));
                
                // id, datecreated, datemodified and state get an empty-value check, and the other
                // columns get minimum and maximum range checks. If a column is added here without
                // a matching case label in the switch below, it is carried through the scan but
                // never checked.
                if (fields.Contains("id")) mandatoryRequiredFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("id"), "id"));
                if (fields.Contains("datecreated")) mandatoryRequiredFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datecreated"), "datecreated"));
                if (fields.Contains("datemodified")) mandatoryRequiredFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datemodified"), "datemodified"));
                if (fields.Contains("state")) mandatoryRequiredFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("state"), "state"));
                if (fields.Contains("jh_rate")) mandatoryRequiredFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("jh_rate"), "jh_rate"));
                if (fields.Contains("jh_length")) mandatoryRequiredFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("jh_length"), "jh_length"));
                if (fields.Contains("jh_ttcstbg")) mandatoryRequiredFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("jh_ttcstbg"), "jh_ttcstbg"));
                if (fields.Contains("jh_ttcstrv")) mandatoryRequiredFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("jh_ttcstrv"), "jh_ttcstrv"));
                if (fields.Contains("jh_ttcst")) mandatoryRequiredFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("jh_ttcst"), "jh_ttcst"));
                if (fields.Contains("jh_ttcstup")) mandatoryRequiredFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("jh_ttcstup"), "jh_ttcstup"));
                if (fields.Contains("jh_ttwofbg")) mandatoryRequiredFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("jh_ttwofbg"), "jh_ttwofbg"));
                if (fields.Contains("jh_ttwofrv")) mandatoryRequiredFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("jh_ttwofrv"), "jh_ttwofrv"));
                if (fields.Contains("jh_ttwof")) mandatoryRequiredFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("jh_ttwof"), "jh_ttwof"));
                if (fields.Contains("jh_ttwofup")) mandatoryRequiredFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("jh_ttwofup"), "jh_ttwofup"));
                if (fields.Contains("jh_ttrevbg")) mandatoryRequiredFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("jh_ttrevbg"), "jh_ttrevbg"));
                if (fields.Contains("jh_ttrevrv")) mandatoryRequiredFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("jh_ttrevrv"), "jh_ttrevrv"));
                if (fields.Contains("jh_ttrev")) mandatoryRequiredFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("jh_ttrev"), "jh_ttrev"));
                if (fields.Contains("jh_ttrevup")) mandatoryRequiredFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("jh_ttrevup"), "jh_ttrevup"));
                if (fields.Contains("jh_comitval")) mandatoryRequiredFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("jh_comitval"), "jh_comitval"));

                // The full table scan is skipped only when all three lists are empty, which in
                // practice means the table has none of the listed columns. If the columns are
                // present, the scan runs even when every rule is disabled, because
                // mandatoryRequiredFields is filled without a rule test.
                if (mandatoryFields.Count > 0 || mandatoryEmptyDateFields.Count > 0 || mandatoryRequiredFields.Count > 0)
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    // The same key string is passed to LogEndTime after the scan. Keep the two
                    // identical when editing, so the start and end refer to one measurement.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.jchead,Summary,Invalid values");

                    // SELECT * is used because the checks read columns both by name and by
                    // ordinals taken from the field list. The logging calls also receive the
                    // reader itself, together with the names of key columns such as jh_cstdoc,
                    // jh_phase or id for the current row.
                    SqlDataReader dataReader = Database.GetDataReader("SELECT * FROM [jchead]", "jchead");

                    // A null reader skips the scan, but the end time below is still recorded, so
                    // the timing entry stays balanced.
                    if (dataReader != null)
                    {
                        // Counts individual field reads, not rows. It drives a progress message
                        // each time 100000 reads have been made.
                        int batchCounter = 0;
                        // Stays true until the first problem of this scan is logged, and is passed
                        // to the logging calls so the first entry can be told apart. Each check
                        // that logs clears it.
                        bool firstLog = true;
                        // Counts completed batches of 100000 reads; it is used only to number the
                        // progress message.
                        int iteration = 0;
                        // Declared outside the row loop so one variable serves every read. It
                        // holds whatever string was read last and is not examined afterwards.
                        string value = string.Empty;

                        // Cancellation is tested before each Read, so a cancel takes effect
                        // between rows and never partway through a row's checks. The rows read so
                        // far keep their logged findings.
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && dataReader.Read())
                        {
                            // A fresh list for each row. It collects the fields whose string read
                            // threw InvalidOperationException in this row, so the switch further
                            // down does not read them again for the same row.
                            List<string> problemFields = new List<string>();

                            foreach (string fieldName in mandatoryFields)
                            {
                                try
                                {
                                    // The string itself is not inspected. The read exists only to
                                    // make the provider convert the stored value, so a value it
                                    // cannot represent fails here as an exception rather than
                                    // inside a later numeric check.
                                    value = dataReader[fieldName].ToString();
                                }
                                catch (System.InvalidOperationException ioEx)
                                {
                                    // The message prefix separates the decimal overflow case from
                                    // other read failures, so the log can name the likely cause.
                                    // Any other InvalidOperationException gets the generic text
                                    // with the provider's own message appended.
                                    if (ioEx.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("jchead", dataReader, "Cannot read value from 'jchead." + fieldName + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "jh_cstdoc|jh_phase", "Job|Phase", firstLog);
                                    else
                                        HealthCheckerFeedback.LogTableError("jchead", dataReader, "Cannot read value from 'jchead." + fieldName + "'. Reason: " + ioEx.Message + ".", "jh_cstdoc|jh_phase", "Job|Phase", firstLog);
                                    // Recording the field here stops the switch from calling
                                    // GetDecimalSafe or GetDateTime on the same unreadable value
                                    // later in this row, which would otherwise fail a second time.
                                    problemFields.Add(fieldName);
                                    firstLog = false;
                                }
                                catch (Exception ex)
                                {
                                    // Any other exception type is logged with its message, but the
                                    // field is not added to problemFields. The later checks for
                                    // this column therefore still run on this row.
                                    HealthCheckerFeedback.LogTableError("jchead", dataReader, "Cannot read value from 'jchead." + fieldName + "'. Reason: " + ex.Message + ".", "jh_cstdoc|jh_phase", "Job|Phase", firstLog);
                                    firstLog = false;
                                }

                                // With all sixteen mandatory fields enabled, the counter grows by
                                // 16 per row, so the batch message appears every 6250 rows (100000
                                // / 16). With only 4 fields enabled, it appears every 25000 rows.
                                batchCounter++;
                                if (batchCounter == 100000)
                                {
                                    iteration++;
                                    // Example: after 300000 field reads the last message reads
                                    // "batch 3". Resetting batchCounter to zero then starts
                                    // counting the next batch.
                                    HealthCheckerFeedback.LogPhaseMessage($"Checking for invalid values batch {iteration}");
                                    batchCounter = 0;
                                }

                            }

                            // Runs on every row regardless of problemFields, since the date
                            // columns are never in the string-read list and so cannot have been
                            // marked as unreadable.
                            foreach (KeyValuePair<int, string> data in mandatoryEmptyDateFields)
                            {
                                // NULL dates are skipped here; whether a date is empty is judged
                                // by the required-value checks instead. Only years before 1899
                                // reach the inner test, so dates from 1899 onward pass without a
                                // message.
                                if (!dataReader.IsDBNull(data.Key) && dataReader.GetDateTime(data.Key).Year < 1899)
                                {
                                    // The value is read again by ordinal rather than reused from
                                    // the condition; both reads return the same column of the
                                    // current row.
                                    DateTime tempDate = dataReader.GetDateTime(data.Key);
                                    // 1753 is the lowest year the SQL Server datetime type
                                    // accepts, so anything older is logged as an error, and years
                                    // 1753 to 1898 get only a warning. Example: 1752 logs an
                                    // error, 1850 a warning, and 1899 nothing. These calls always
                                    // pass true as the last argument and leave firstLog as it is.
                                    if (tempDate.Year < 1753)
                                        HealthCheckerFeedback.LogTableError("jchead", dataReader, "Invalid date '" + tempDate.ToString("dd/MM/yyyy") + "' in field '" + data.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("jchead", dataReader, "Suspect date '" + tempDate.ToString("dd/MM/yyyy") + "' in field '" + data.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                }
                            }

                            // preComitted turns the empty-value findings of this row from errors
                            // into warnings; it does not affect the range checks. It is set only
                            // when the state column exists and its text is exactly "2".
                            bool preComitted = false;
                            // Testing fields.Contains first avoids reading by name a column the
                            // table lacks, which the SqlDataReader indexer would reject with an
                            // exception. The comparison uses the ToString text, so a NULL state,
                            // which gives an empty string, is never treated as "2".
                            if (fields.Contains("state") && dataReader["state"].ToString() == "2") preComitted = true;

                            // Each entry is dispatched by column name. A column with no case label
                            // below passes through the switch unchecked.
                            foreach (KeyValuePair<int, string> data in mandatoryRequiredFields)
                            {
                                // Skips a column whose string read already failed on this row, so
                                // one bad value yields one read error instead of a second failure
                                // in the checks below.
                                if (!problemFields.Contains(data.Value))
                                {
                                    switch (data.Value)
                                    {
                                        // Each case from here down tests its own rule before
                                        // reading the value, so a disabled rule costs no read on
                                        // any row.
                                        case "id":
                                            #region id

                                            // The whole empty test sits under the
                                            // MandatoryZeroFields rule. With that rule off, none
                                            // of the four empty-value checks run, even though the
                                            // columns stay in the list.
                                            if (DoCheckRule(HealthCheckerRuleTypes.MandatoryZeroFields))
                                            {
                                                // NULL always counts as empty, but zero counts as
                                                // empty only outside a pre-migration check. A
                                                // pre-migration run therefore accepts id = 0 while
                                                // still reporting NULL. Because of short-circuit
                                                // evaluation, GetInt32Safe is never called on a NULL
                                                // value.
                                                if (dataReader.IsDBNull(data.Key) || (dataReader.GetInt32Safe(data.Key) == 0 && !IsPreMigrationHealthCheck))
                                                {
                                                    // Rows whose state is "2" get a warning instead of
                                                    // an error; the message text is the same either way.
                                                    if (preComitted)
                                                        HealthCheckerFeedback.LogTableWarning("jchead", dataReader, "Field 'jchead.id' value is empty but should have a value", "jh_cstdoc|jh_phase", "Job|Phase", firstLog);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("jchead", dataReader, "Field 'jchead.id' value is empty but should have a value", "jh_cstdoc|jh_phase", "Job|Phase", firstLog);
                                                    // Clearing the flag after any logged finding keeps
                                                    // it true only for the first entry this scan writes.
                                                    firstLog = false;
                                                }
                                            }

                                            #endregion
                                            break;
                                        // Both date columns in the required list treat the
                                        // VariantBlankDate value as empty, in addition to NULL.
                                        case "datecreated":
                                            #region datecreated

                                            if (DoCheckRule(HealthCheckerRuleTypes.MandatoryZeroFields))
                                            {
                                                // A date is empty when it is NULL or equal to
                                                // VariantBlankDate. Any other date, however old,
                                                // passes here and is left to the very-old-date check
                                                // above.
                                                if (dataReader.IsDBNull(data.Key) || dataReader.GetDateTime(data.Key) == VariantBlankDate)
                                                {
                                                    if (preComitted)
                                                        HealthCheckerFeedback.LogTableWarning("jchead", dataReader, "Field 'jchead.datecreated' value is empty but should have a value", "jh_cstdoc|jh_phase", "Job|Phase", firstLog);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("jchead", dataReader, "Field 'jchead.datecreated' value is empty but should have a value", "jh_cstdoc|jh_phase", "Job|Phase", firstLog);
                                                    firstLog = false;
                                                }
                                            }

                                            #endregion
                                            break;
                                        case "datemodified":
                                            #region datemodified

                                            if (DoCheckRule(HealthCheckerRuleTypes.MandatoryZeroFields))
                                            {
                                                // Uses the same test as datecreated: NULL or the
                                                // VariantBlankDate value counts as empty, and the
                                                // row's state chooses between a warning and an
                                                // error.
                                                if (dataReader.IsDBNull(data.Key) || dataReader.GetDateTime(data.Key) == VariantBlankDate)
                                                {
                                                    if (preComitted)
                                                        HealthCheckerFeedback.LogTableWarning("jchead", dataReader, "Field 'jchead.datemodified' value is empty but should have a value", "jh_cstdoc|jh_phase", "Job|Phase", firstLog);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("jchead", dataReader, "Field 'jchead.datemodified' value is empty but should have a value", "jh_cstdoc|jh_phase", "Job|Phase", firstLog);
                                                    firstLog = false;
                                                }
                                            }

                                            #endregion
                                            break;
                                        case "state":
                                            #region state

                                            if (DoCheckRule(HealthCheckerRuleTypes.MandatoryZeroFields))
                                            {
                                                // state is read as a 16-bit value, and zero or NULL
                                                // counts as empty. The NULL test comes first, so
                                                // GetInt16Safe is never reached for a NULL state.
                                                if (dataReader.IsDBNull(data.Key) || dataReader.GetInt16Safe(data.Key) == 0)
                                                {
                                                    if (preComitted)
                                                        HealthCheckerFeedback.LogTableWarning("jchead", dataReader, "Field 'jchead.state' value is empty but should have a value", "jh_cstdoc|jh_phase", "Job|Phase", firstLog);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("jchead", dataReader, "Field 'jchead.state' value is empty but should have a value", "jh_cstdoc|jh_phase", "Job|Phase", firstLog);
                                                    firstLog = false;
                                                }
                                            }

                                            #endregion
                                            break;
                                        case "jh_rate":
                                            #region jh_rate

                                            // Each range check reads the value and tests for NULL
                                            // on its own, so the minimum and maximum rules can be
                                            // enabled independently of each other. A NULL value is
                                            // never range-checked.
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValidateNumberMinimumLimit))
                                            {
                                                if (!dataReader.IsDBNull(data.Key))
                                                {
                                                    // value1 is used only to skip zero and to format the
                                                    // message. The comparison against the limit is done
                                                    // by FieldValueIsLess on the reader's column, not on
                                                    // value1.
                                                    decimal value1 = dataReader.GetDecimalSafe(data.Key);
                                                    // The literal is a double and goes through the
                                                    // decimal(double) constructor, which keeps at most
                                                    // 15 significant digits. Every whole-number limit in
                                                    // this method has 13 digits or fewer, so each
                                                    // converts to exactly the number it shows.
                                                    decimal limit = new decimal(-99.0000000000000000000000000);
                                                    // A stored zero is never reported, even if zero fell
                                                    // outside the range. Example for jh_rate: -150 is
                                                    // below -99 and is logged as an error, while -50 and
                                                    // 0 pass.
                                                    if (value1 != 0.0M && dataReader.FieldValueIsLess(data.Key, limit))
                                                    {
                                                        // A breach of the rate limits is an error, because
                                                        // the message describes an allowed range. The totals
                                                        // further down only log warnings against an expected
                                                        // range.
                                                        HealthCheckerFeedback.LogTableError("jchead", dataReader, String.Format("Field 'jchead.jh_rate' value '{0}' is less than the allowed minimum value '-99' that should be stored in the database field", value1), "jh_cstdoc|jh_phase", "Job|Phase", firstLog);
                                                        firstLog = false;
                                                    }
                                                }
                                            }

                                            // The maximum check repeats the NULL test and the read
                                            // instead of sharing them with the minimum check
                                            // above, so it still works when only this rule is
                                            // enabled.
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValidateNumberMaximumLimit))
                                            {
                                                if (!dataReader.IsDBNull(data.Key))
                                                {
                                                    decimal value1 = dataReader.GetDecimalSafe(data.Key);
                                                    // Example: a rate of 1200 is above 999 and is logged
                                                    // as an error, and a rate of 500 passes.
                                                    decimal limit = new decimal(999.0000000000000000000000000);
                                                    if (value1 != 0.0M && dataReader.FieldValueIsGreater(data.Key, limit))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("jchead", dataReader, String.Format("Field 'jchead.jh_rate' value '{0}' is greater than the allowed maximum value '999' that should be stored in the database field", value1), "jh_cstdoc|jh_phase", "Job|Phase", firstLog);
                                                        firstLog = false;
                                                    }
                                                }
                                            }
                                            #endregion
                                            break;
                                        case "jh_length":
                                            #region jh_length

                                            // jh_length follows the same pattern with limits from
                                            // -999 to 9999, and its breaches are also logged as
                                            // errors, not warnings.
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValidateNumberMinimumLimit))
                                            {
                                                if (!dataReader.IsDBNull(data.Key))
                                                {
                                                    decimal value1 = dataReader.GetDecimalSafe(data.Key);
                                                    decimal limit = new decimal(-999.00000000000000000000000000);
                                                    if (value1 != 0.0M && dataReader.FieldValueIsLess(data.Key, limit))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("jchead", dataReader, String.Format("Field 'jchead.jh_length' value '{0}' is less than the allowed minimum value '-999' that should be stored in the database field", value1), "jh_cstdoc|jh_phase", "Job|Phase", firstLog);
                                                        firstLog = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(HealthCheckerRuleTypes.ValidateNumberMaximumLimit))
                                            {
                                                if (!dataReader.IsDBNull(data.Key))
                                                {
                                                    decimal value1 = dataReader.GetDecimalSafe(data.Key);
                                                    // Example: a length of 12000 is above 9999 and is
                                                    // reported as an error, and a length of 0 is skipped
                                                    // by the zero test.
                                                    decimal limit = new decimal(9999.00000000000000000000000000);
                                                    if (value1 != 0.0M && dataReader.FieldValueIsGreater(data.Key, limit))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("jchead", dataReader, String.Format("Field 'jchead.jh_length' value '{0}' is greater than the allowed maximum value '9999' that should be stored in the database field", value1), "jh_cstdoc|jh_phase", "Job|Phase", firstLog);
                                                        firstLog = false;
                                                    }
                                                }
                                            }
                                            #endregion
                                            break;
                                        // From here on, the cost, write-off, revenue and
                                        // commitment totals are checked against wide ranges, and
                                        // breaches are logged only as warnings.
                                        case "jh_ttcstbg":
                                            #region jh_ttcstbg

                                            if (DoCheckRule(HealthCheckerRuleTypes.ValidateNumberMinimumLimit))
                                            {
                                                if (!dataReader.IsDBNull(data.Key))
                                                {
                                                    decimal value1 = dataReader.GetDecimalSafe(data.Key);
                                                    // The cost totals share a lower limit of
                                                    // -99999999999 (eleven nines) and an upper limit of
                                                    // 999999999999 (twelve nines). Example:
                                                    // -100000000000 is one below the lower limit and
                                                    // gets a warning.
                                                    decimal limit = new decimal(-99999999999.0000000000000000000000000);
                                                    if (value1 != 0.0M && dataReader.FieldValueIsLess(data.Key, limit))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("jchead", dataReader, String.Format("Field 'jchead.jh_ttcstbg' value '{0}' is less than the expected minimum value '-99999999999' for this field", value1), "jh_cstdoc|jh_phase", "Job|Phase", firstLog);
                                                        firstLog = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(HealthCheckerRuleTypes.ValidateNumberMaximumLimit))
                                            {
                                                if (!dataReader.IsDBNull(data.Key))
                                                {
                                                    decimal value1 = dataReader.GetDecimalSafe(data.Key);
                                                    // Example: 1000000000000 is one above the
                                                    // twelve-nine upper limit and is warned, and
                                                    // 999999999999 is the largest value that passes.
                                                    decimal limit = new decimal(999999999999.0000000000000000000000000);
                                                    if (value1 != 0.0M && dataReader.FieldValueIsGreater(data.Key, limit))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("jchead", dataReader, String.Format("Field 'jchead.jh_ttcstbg' value '{0}' is greater than the expected maximum value '999999999999' for this field", value1), "jh_cstdoc|jh_phase", "Job|Phase", firstLog);
                                                        firstLog = false;
                                                    }
                                                }
                                            }
                                            #endregion
                                            break;
                                        // Uses the same limits and warning level as jh_ttcstbg.
                                        case "jh_ttcstrv":
                                            #region jh_ttcstrv

                                            if (DoCheckRule(HealthCheckerRuleTypes.ValidateNumberMinimumLimit))
                                            {
                                                if (!dataReader.IsDBNull(data.Key))
                                                {
                                                    decimal value1 = dataReader.GetDecimalSafe(data.Key);
                                                    decimal limit = new decimal(-99999999999.0000000000000000000000000);
                                                    if (value1 != 0.0M && dataReader.FieldValueIsLess(data.Key, limit))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("jchead", dataReader, String.Format("Field 'jchead.jh_ttcstrv' value '{0}' is less than the expected minimum value '-99999999999' for this field", value1), "jh_cstdoc|jh_phase", "Job|Phase", firstLog);
                                                        firstLog = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(HealthCheckerRuleTypes.ValidateNumberMaximumLimit))
                                            {
                                                if (!dataReader.IsDBNull(data.Key))
                                                {
                                                    decimal value1 = dataReader.GetDecimalSafe(data.Key);
                                                    decimal limit = new decimal(999999999999.0000000000000000000000000);
                                                    if (value1 != 0.0M && dataReader.FieldValueIsGreater(data.Key, limit))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("jchead", dataReader, String.Format("Field 'jchead.jh_ttcstrv' value '{0}' is greater than the expected maximum value '999999999999' for this field", value1), "jh_cstdoc|jh_phase", "Job|Phase", firstLog);
                                                        firstLog = false;
                                                    }
                                                }
                                            }
                                            #endregion
                                            break;
                                        // Uses the same limits and warning level as the other cost
                                        // totals.
                                        case "jh_ttcst":
                                            #region jh_ttcst

                                            if (DoCheckRule(HealthCheckerRuleTypes.ValidateNumberMinimumLimit))
                                            {
                                                if (!dataReader.IsDBNull(data.Key))
                                                {
                                                    decimal value1 = dataReader.GetDecimalSafe(data.Key);
                                                    decimal limit = new decimal(-99999999999.0000000000000000000000000);
                                                    if (value1 != 0.0M && dataReader.FieldValueIsLess(data.Key, limit))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("jchead", dataReader, String.Format("Field 'jchead.jh_ttcst' value '{0}' is less than the expected minimum value '-99999999999' for this field", value1), "jh_cstdoc|jh_phase", "Job|Phase", firstLog);
                                                        firstLog = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(HealthCheckerRuleTypes.ValidateNumberMaximumLimit))
                                            {
                                                if (!dataReader.IsDBNull(data.Key))
                                                {
                                                    decimal value1 = dataReader.GetDecimalSafe(data.Key);
                                                    decimal limit = new decimal(999999999999.0000000000000000000000000);
                                                    if (value1 != 0.0M && dataReader.FieldValueIsGreater(data.Key, limit))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("jchead", dataReader, String.Format("Field 'jchead.jh_ttcst' value '{0}' is greater than the expected maximum value '999999999999' for this field", value1), "jh_cstdoc|jh_phase", "Job|Phase", firstLog);
                                                        firstLog = false;
                                                    }
                                                }
                                            }
                                            #endregion
                                            break;
                                        // Uses the same limits and warning level as the other cost
                                        // totals.
                                        case "jh_ttcstup":
                                            #region jh_ttcstup

                                            if (DoCheckRule(HealthCheckerRuleTypes.ValidateNumberMinimumLimit))
                                            {
                                                if (!dataReader.IsDBNull(data.Key))
                                                {
                                                    decimal value1 = dataReader.GetDecimalSafe(data.Key);
                                                    decimal limit = new decimal(-99999999999.0000000000000000000000000);
                                                    if (value1 != 0.0M && dataReader.FieldValueIsLess(data.Key, limit))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("jchead", dataReader, String.Format("Field 'jchead.jh_ttcstup' value '{0}' is less than the expected minimum value '-99999999999' for this field", value1), "jh_cstdoc|jh_phase", "Job|Phase", firstLog);
                                                        firstLog = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(HealthCheckerRuleTypes.ValidateNumberMaximumLimit))
                                            {
                                                if (!dataReader.IsDBNull(data.Key))
                                                {
                                                    decimal value1 = dataReader.GetDecimalSafe(data.Key);
                                                    decimal limit = new decimal(999999999999.0000000000000000000000000);
                                                    if (value1 != 0.0M && dataReader.FieldValueIsGreater(data.Key, limit))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("jchead", dataReader, String.Format("Field 'jchead.jh_ttcstup' value '{0}' is greater than the expected maximum value '999999999999' for this field", value1), "jh_cstdoc|jh_phase", "Job|Phase", firstLog);
                                                        firstLog = false;
                                                    }
                                                }
                                            }
                                            #endregion
                                            break;
                                        // The write-off totals use the same limits as the cost
                                        // totals, from -99999999999 to 999999999999, and log
                                        // warnings.
                                        case "jh_ttwofbg":
                                            #region jh_ttwofbg

                                            if (DoCheckRule(HealthCheckerRuleTypes.ValidateNumberMinimumLimit))
                                            {
                                                if (!dataReader.IsDBNull(data.Key))
                                                {
                                                    decimal value1 = dataReader.GetDecimalSafe(data.Key);
                                                    decimal limit = new decimal(-99999999999.0000000000000000000000000);
                                                    if (value1 != 0.0M && dataReader.FieldValueIsLess(data.Key, limit))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("jchead", dataReader, String.Format("Field 'jchead.jh_ttwofbg' value '{0}' is less than the expected minimum value '-99999999999' for this field", value1), "jh_cstdoc|jh_phase", "Job|Phase", firstLog);
                                                        firstLog = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(HealthCheckerRuleTypes.ValidateNumberMaximumLimit))
                                            {
                                                if (!dataReader.IsDBNull(data.Key))
                                                {
                                                    decimal value1 = dataReader.GetDecimalSafe(data.Key);
                                                    decimal limit = new decimal(999999999999.0000000000000000000000000);
                                                    if (value1 != 0.0M && dataReader.FieldValueIsGreater(data.Key, limit))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("jchead", dataReader, String.Format("Field 'jchead.jh_ttwofbg' value '{0}' is greater than the expected maximum value '999999999999' for this field", value1), "jh_cstdoc|jh_phase", "Job|Phase", firstLog);
                                                        firstLog = false;
                                                    }
                                                }
                                            }
                                            #endregion
                                            break;
                                        // Uses the same limits and warning level as jh_ttwofbg.
                                        case "jh_ttwofrv":
                                            #region jh_ttwofrv

                                            if (DoCheckRule(HealthCheckerRuleTypes.ValidateNumberMinimumLimit))
                                            {
                                                if (!dataReader.IsDBNull(data.Key))
                                                {
                                                    decimal value1 = dataReader.GetDecimalSafe(data.Key);
                                                    decimal limit = new decimal(-99999999999.0000000000000000000000000);
                                                    if (value1 != 0.0M && dataReader.FieldValueIsLess(data.Key, limit))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("jchead", dataReader, String.Format("Field 'jchead.jh_ttwofrv' value '{0}' is less than the expected minimum value '-99999999999' for this field", value1), "jh_cstdoc|jh_phase", "Job|Phase", firstLog);
                                                        firstLog = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(HealthCheckerRuleTypes.ValidateNumberMaximumLimit))
                                            {
                                                if (!dataReader.IsDBNull(data.Key))
                                                {
                                                    decimal value1 = dataReader.GetDecimalSafe(data.Key);
                                                    decimal limit = new decimal(999999999999.0000000000000000000000000);
                                                    if (value1 != 0.0M && dataReader.FieldValueIsGreater(data.Key, limit))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("jchead", dataReader, String.Format("Field 'jchead.jh_ttwofrv' value '{0}' is greater than the expected maximum value '999999999999' for this field", value1), "jh_cstdoc|jh_phase", "Job|Phase", firstLog);
                                                        firstLog = false;
                                                    }
                                                }
                                            }
                                            #endregion
                                            break;
                                        // Uses the same limits and warning level as the other
                                        // write-off totals.
                                        case "jh_ttwof":
                                            #region jh_ttwof

                                            if (DoCheckRule(HealthCheckerRuleTypes.ValidateNumberMinimumLimit))
                                            {
                                                if (!dataReader.IsDBNull(data.Key))
                                                {
                                                    decimal value1 = dataReader.GetDecimalSafe(data.Key);
                                                    decimal limit = new decimal(-99999999999.0000000000000000000000000);
                                                    if (value1 != 0.0M && dataReader.FieldValueIsLess(data.Key, limit))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("jchead", dataReader, String.Format("Field 'jchead.jh_ttwof' value '{0}' is less than the expected minimum value '-99999999999' for this field", value1), "jh_cstdoc|jh_phase", "Job|Phase", firstLog);
                                                        firstLog = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(HealthCheckerRuleTypes.ValidateNumberMaximumLimit))
                                            {
                                                if (!dataReader.IsDBNull(data.Key))
                                                {
                                                    decimal value1 = dataReader.GetDecimalSafe(data.Key);
                                                    decimal limit = new decimal(999999999999.0000000000000000000000000);
                                                    if (value1 != 0.0M && dataReader.FieldValueIsGreater(data.Key, limit))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("jchead", dataReader, String.Format("Field 'jchead.jh_ttwof' value '{0}' is greater than the expected maximum value '999999999999' for this field", value1), "jh_cstdoc|jh_phase", "Job|Phase", firstLog);
                                                        firstLog = false;
                                                    }
                                                }
                                            }
                                            #endregion
                                            break;
                                        // Uses the same limits and warning level as the other
                                        // write-off totals.
                                        case "jh_ttwofup":
                                            #region jh_ttwofup

                                            if (DoCheckRule(HealthCheckerRuleTypes.ValidateNumberMinimumLimit))
                                            {
                                                if (!dataReader.IsDBNull(data.Key))
                                                {
                                                    decimal value1 = dataReader.GetDecimalSafe(data.Key);
                                                    decimal limit = new decimal(-99999999999.0000000000000000000000000);
                                                    if (value1 != 0.0M && dataReader.FieldValueIsLess(data.Key, limit))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("jchead", dataReader, String.Format("Field 'jchead.jh_ttwofup' value '{0}' is less than the expected minimum value '-99999999999' for this field", value1), "jh_cstdoc|jh_phase", "Job|Phase", firstLog);
                                                        firstLog = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(HealthCheckerRuleTypes.ValidateNumberMaximumLimit))
                                            {
                                                if (!dataReader.IsDBNull(data.Key))
                                                {
                                                    decimal value1 = dataReader.GetDecimalSafe(data.Key);
                                                    decimal limit = new decimal(999999999999.0000000000000000000000000);
                                                    if (value1 != 0.0M && dataReader.FieldValueIsGreater(data.Key, limit))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("jchead", dataReader, String.Format("Field 'jchead.jh_ttwofup' value '{0}' is greater than the expected maximum value '999999999999' for this field", value1), "jh_cstdoc|jh_phase", "Job|Phase", firstLog);
                                                        firstLog = false;
                                                    }
                                                }
                                            }
                                            #endregion
                                            break;
                                        // The revenue totals allow one more digit each way, from
                                        // -999999999999 to 9999999999999. A revenue of
                                        // 1000000000000 therefore passes here, while the same
                                        // figure in a cost column gets a warning.
                                        case "jh_ttrevbg":
                                            #region jh_ttrevbg

                                            if (DoCheckRule(HealthCheckerRuleTypes.ValidateNumberMinimumLimit))
                                            {
                                                if (!dataReader.IsDBNull(data.Key))
                                                {
                                                    decimal value1 = dataReader.GetDecimalSafe(data.Key);
                                                    // Example: -1000000000000 is one below this limit
                                                    // and is warned, and -999999999999 passes.
                                                    decimal limit = new decimal(-999999999999.000000000000000000000000000);
                                                    if (value1 != 0.0M && dataReader.FieldValueIsLess(data.Key, limit))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("jchead", dataReader, String.Format("Field 'jchead.jh_ttrevbg' value '{0}' is less than the expected minimum value '-999999999999' for this field", value1), "jh_cstdoc|jh_phase", "Job|Phase", firstLog);
                                                        firstLog = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(HealthCheckerRuleTypes.ValidateNumberMaximumLimit))
                                            {
                                                if (!dataReader.IsDBNull(data.Key))
                                                {
                                                    decimal value1 = dataReader.GetDecimalSafe(data.Key);
                                                    // Example: 10000000000000 is one above this limit
                                                    // and is warned, and 9999999999999 passes.
                                                    decimal limit = new decimal(9999999999999.00000000000000000000000000);
                                                    if (value1 != 0.0M && dataReader.FieldValueIsGreater(data.Key, limit))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("jchead", dataReader, String.Format("Field 'jchead.jh_ttrevbg' value '{0}' is greater than the expected maximum value '9999999999999' for this field", value1), "jh_cstdoc|jh_phase", "Job|Phase", firstLog);
                                                        firstLog = false;
                                                    }
                                                }
                                            }
                                            #endregion
                                            break;
                                        // Uses the same revenue limits and warning level as
                                        // jh_ttrevbg.
                                        case "jh_ttrevrv":
                                            #region jh_ttrevrv

                                            if (DoCheckRule(HealthCheckerRuleTypes.ValidateNumberMinimumLimit))
                                            {
                                                if (!dataReader.IsDBNull(data.Key))
                                                {
                                                    decimal value1 = dataReader.GetDecimalSafe(data.Key);
                                                    decimal limit = new decimal(-999999999999.0000000000000000000000000);
                                                    if (value1 != 0.0M && dataReader.FieldValueIsLess(data.Key, limit))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("jchead", dataReader, String.Format("Field 'jchead.jh_ttrevrv' value '{0}' is less than the expected minimum value '-999999999999' for this field", value1), "jh_cstdoc|jh_phase", "Job|Phase", firstLog);
                                                        firstLog = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(HealthCheckerRuleTypes.ValidateNumberMaximumLimit))
                                            {
                                                if (!dataReader.IsDBNull(data.Key))
                                                {
                                                    decimal value1 = dataReader.GetDecimalSafe(data.Key);
                                                    decimal limit = new decimal(9999999999999.00000000000000000000000000);
                                                    if (value1 != 0.0M && dataReader.FieldValueIsGreater(data.Key, limit))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("jchead", dataReader, String.Format("Field 'jchead.jh_ttrevrv' value '{0}' is greater than the expected maximum value '9999999999999' for this field", value1), "jh_cstdoc|jh_phase", "Job|Phase", firstLog);
                                                        firstLog = false;
                                                    }
                                                }
                                            }
                                            #endregion
                                            break;
                                        // Uses the same revenue limits and warning level as the
                                        // other revenue totals.
                                        case "jh_ttrev":
                                            #region jh_ttrev

                                            if (DoCheckRule(HealthCheckerRuleTypes.ValidateNumberMinimumLimit))
                                            {
                                                if (!dataReader.IsDBNull(data.Key))
                                                {
                                                    decimal value1 = dataReader.GetDecimalSafe(data.Key);
                                                    decimal limit = new decimal(-999999999999.000000000000000000000000000);
                                                    if (value1 != 0.0M && dataReader.FieldValueIsLess(data.Key, limit))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("jchead", dataReader, String.Format("Field 'jchead.jh_ttrev' value '{0}' is less than the expected minimum value '-999999999999' for this field", value1), "jh_cstdoc|jh_phase", "Job|Phase", firstLog);
                                                        firstLog = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(HealthCheckerRuleTypes.ValidateNumberMaximumLimit))
                                            {
                                                if (!dataReader.IsDBNull(data.Key))
                                                {
                                                    decimal value1 = dataReader.GetDecimalSafe(data.Key);
                                                    decimal limit = new decimal(9999999999999.00000000000000000000000000);
                                                    if (value1 != 0.0M && dataReader.FieldValueIsGreater(data.Key, limit))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("jchead", dataReader, String.Format("Field 'jchead.jh_ttrev' value '{0}' is greater than the expected maximum value '9999999999999' for this field", value1), "jh_cstdoc|jh_phase", "Job|Phase", firstLog);
                                                        firstLog = false;
                                                    }
                                                }
                                            }
                                            #endregion
                                            break;
                                        // Uses the same revenue limits and warning level as the
                                        // other revenue totals.
                                        case "jh_ttrevup":
                                            #region jh_ttrevup

                                            if (DoCheckRule(HealthCheckerRuleTypes.ValidateNumberMinimumLimit))
                                            {
                                                if (!dataReader.IsDBNull(data.Key))
                                                {
                                                    decimal value1 = dataReader.GetDecimalSafe(data.Key);
                                                    decimal limit = new decimal(-999999999999.000000000000000000000000000);
                                                    if (value1 != 0.0M && dataReader.FieldValueIsLess(data.Key, limit))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("jchead", dataReader, String.Format("Field 'jchead.jh_ttrevup' value '{0}' is less than the expected minimum value '-999999999999' for this field", value1), "jh_cstdoc|jh_phase", "Job|Phase", firstLog);
                                                        firstLog = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(HealthCheckerRuleTypes.ValidateNumberMaximumLimit))
                                            {
                                                if (!dataReader.IsDBNull(data.Key))
                                                {
                                                    decimal value1 = dataReader.GetDecimalSafe(data.Key);
                                                    decimal limit = new decimal(9999999999999.00000000000000000000000000);
                                                    if (value1 != 0.0M && dataReader.FieldValueIsGreater(data.Key, limit))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("jchead", dataReader, String.Format("Field 'jchead.jh_ttrevup' value '{0}' is greater than the expected maximum value '9999999999999' for this field", value1), "jh_cstdoc|jh_phase", "Job|Phase", firstLog);
                                                        firstLog = false;
                                                    }
                                                }
                                            }
                                            #endregion
                                            break;
                                        // jh_comitval goes back to the narrower cost-total limits,
                                        // from -99999999999 to 999999999999, and logs warnings.
                                        case "jh_comitval":
                                            #region jh_comitval

                                            if (DoCheckRule(HealthCheckerRuleTypes.ValidateNumberMinimumLimit))
                                            {
                                                if (!dataReader.IsDBNull(data.Key))
                                                {
                                                    decimal value1 = dataReader.GetDecimalSafe(data.Key);
                                                    decimal limit = new decimal(-99999999999.0000000000000000000000000);
                                                    if (value1 != 0.0M && dataReader.FieldValueIsLess(data.Key, limit))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("jchead", dataReader, String.Format("Field 'jchead.jh_comitval' value '{0}' is less than the expected minimum value '-99999999999' for this field", value1), "jh_cstdoc|jh_phase", "Job|Phase", firstLog);
                                                        firstLog = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(HealthCheckerRuleTypes.ValidateNumberMaximumLimit))
                                            {
                                                if (!dataReader.IsDBNull(data.Key))
                                                {
                                                    decimal value1 = dataReader.GetDecimalSafe(data.Key);
                                                    decimal limit = new decimal(999999999999.0000000000000000000000000);
                                                    if (value1 != 0.0M && dataReader.FieldValueIsGreater(data.Key, limit))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("jchead", dataReader, String.Format("Field 'jchead.jh_comitval' value '{0}' is greater than the expected maximum value '999999999999' for this field", value1), "jh_cstdoc|jh_phase", "Job|Phase", firstLog);
                                                        firstLog = false;
                                                    }
                                                }
                                            }
                                            #endregion
                                            break;
                                    }
                                }
                            }
                        }
                        // Closing here, rather than at the end of the method, releases the result
                        // set before the later queries open their own readers. A SqlConnection
                        // without multiple active result sets allows only one open reader at a
                        // time.
                        dataReader.Close();
                        dataReader = null;
                    }

                    // This runs even when the reader was null or the scan was cancelled, so the
                    // start time for this key always gets an end.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.jchead,Summary,Invalid values");
                }

                // Both uniqueness queries share this rule and one timing key; each also has its
                // own column and cancellation test.
                if (DoCheckRule(HealthCheckerRuleTypes.DuplicateRecords))
                {
                    HealthCheckerFeedback.LogStartTime("DHC.Table.jchead,Summary,Duplicates");

                    // Cancellation is polled only here, before the query. Once rows are being
                    // logged, the loop runs to the end of the result.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && fields.Contains("jh_cstdoc") && fields.Contains("jh_phase"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                        // The grouping happens in SQL, so each returned row is one repeated pair
                        // of job and phase, not each duplicate record. Three records sharing a
                        // pair produce one finding. GROUP BY places NULLs in one group, so records
                        // with NULL in both columns also count as repeated.
                        SqlDataReader dataReader = Database.GetDataReader("SELECT [jh_cstdoc],[jh_phase], count(*) FROM [jchead] GROUP BY [jh_cstdoc],[jh_phase] HAVING count(*) > 1", "jchead");

                        if (dataReader != null)
                        {
                            // batchCounter here counts result rows and only shapes the last
                            // argument of the logging call; it drives no progress message.
                            int batchCounter = 0;
                            while (dataReader.Read())
                            {
                                // The last argument is batchCounter == 0, which is true for the
                                // first row and again after each wrap at 100000. Rows 1, 100001,
                                // 200001 and so on are therefore flagged.
                                HealthCheckerFeedback.LogTableError("jchead", dataReader, "Duplicate values '" + dataReader.GetExpression("jh_cstdoc|jh_phase") + "' found in 'jh_cstdoc|jh_phase'. This should be unique.", "jh_cstdoc|jh_phase", "Job|Phase", batchCounter == 0);
                                batchCounter++;
                                if (batchCounter == 100000) batchCounter = 0;
                            }
                            dataReader.Close();
                            dataReader = null;
                        }
                    }

                    // The id uniqueness check is skipped for pre-migration runs, as the id empty
                    // check above also relaxes for zero during pre-migration.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && fields.Contains("id"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                        // As above, there is one finding per repeated id value. The reader holds
                        // only id and the count, so the logging call is given id as the key column
                        // and "Unique ID" as its caption.
                        SqlDataReader dataReader = Database.GetDataReader("SELECT [id], count(*) FROM [jchead] GROUP BY [id] HAVING count(*) > 1", "jchead");

                        if (dataReader != null)
                        {
                            int batchCounter = 0;
                            while (dataReader.Read())
                            {
                                HealthCheckerFeedback.LogTableError("jchead", dataReader, "Duplicate values '" + dataReader.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Unique ID", batchCounter == 0);
                                batchCounter++;
                                if (batchCounter == 100000) batchCounter = 0;
                            }
                            // Closed before the orphan queries open their readers, for the same
                            // single-reader reason as after the row scan.
                            dataReader.Close();
                            dataReader = null;
                        }
                    }

                    // Recorded even when cancellation or missing columns skipped both queries, so
                    // the duplicates timing stays paired.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.jchead,Summary,Duplicates");
                }
                
                // Each of the three orphan checks has its own timing key. Each runs only when the
                // child column exists in jchead and the key column exists in the parent table.
                if (DoCheckRule(HealthCheckerRuleTypes.ReferentialIntegrity))
                {
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && fields.Contains("jh_account"))
                    {
                        // The timing starts before the parent's columns are checked. If sn_account
                        // is missing, the start and end are still logged with no query between
                        // them.
                        HealthCheckerFeedback.LogStartTime("DHC.Table.jchead,sname,Orphans");
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");

                        // Only whether sn_account appears in this list decides if the query runs.
                        // The parent's other columns play no part.
                        string[] fieldsParent = Database.GetAllFieldNames("sname", "jchead");

                        if (fieldsParent.Contains("sn_account"))
                        {
                            // The LEFT OUTER JOIN keeps every jchead row, with NULL parent columns
                            // where no sname row matches, and the IS NULL filter leaves only
                            // those. The <> '' test drops blank accounts, and a NULL jh_account
                            // compares as unknown, so it is dropped too. SQL Server's = ignores
                            // trailing spaces, so 'ABC ' matches 'ABC'.
                            SqlDataReader dataReader = Database.GetDataReader("SELECT child.* FROM [jchead] child LEFT OUTER JOIN [sname] parent on child.[jh_account] = parent.[sn_account] where parent.[sn_account] is null and (child.[jh_account] <> '') ", "jchead");
                            if (dataReader != null)
                            {
                                int batchCounter = 0;
                                while (dataReader.Read())
                                {
                                    // The message shows the orphaned key through ToKeyDisplayText,
                                    // while the row is identified to the log by job and phase. The
                                    // first-entry flag wraps every 100000 rows, as in the
                                    // duplicate checks.
                                    HealthCheckerFeedback.LogTableError("jchead", dataReader, "Referential integrity issue. No matching record can be found in 'sname' for foreign key '" + dataReader["jh_account"].ToKeyDisplayText() + "'", "jh_cstdoc|jh_phase", "Job|Phase", batchCounter == 0);
                                    batchCounter++;
                                    if (batchCounter == 100000) batchCounter = 0;
                                }
                                dataReader.Close();
                                dataReader = null;
                            }
                        }

                        HealthCheckerFeedback.LogEndTime("DHC.Table.jchead,sname,Orphans");
                    }

                    // The same orphan pattern, comparing the department code against
                    // jdept.jm_code.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && fields.Contains("jh_prjdept"))
                    {
                        HealthCheckerFeedback.LogStartTime("DHC.Table.jchead,jdept,Orphans");
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");

                        string[] fieldsParent = Database.GetAllFieldNames("jdept", "jchead");

                        if (fieldsParent.Contains("jm_code"))
                        {
                            // A row is reported when jh_prjdept is non-empty and no jdept row has
                            // that value in jm_code. Blank and NULL codes are excluded, as for
                            // accounts.
                            SqlDataReader dataReader = Database.GetDataReader("SELECT child.* FROM [jchead] child LEFT OUTER JOIN [jdept] parent on child.[jh_prjdept] = parent.[jm_code] where parent.[jm_code] is null and (child.[jh_prjdept] <> '') ", "jchead");
                            if (dataReader != null)
                            {
                                int batchCounter = 0;
                                while (dataReader.Read())
                                {
                                    HealthCheckerFeedback.LogTableError("jchead", dataReader, "Referential integrity issue. No matching record can be found in 'jdept' for foreign key '" + dataReader["jh_prjdept"].ToKeyDisplayText() + "'", "jh_cstdoc|jh_phase", "Job|Phase", batchCounter == 0);
                                    batchCounter++;
                                    if (batchCounter == 100000) batchCounter = 0;
                                }
                                dataReader.Close();
                                dataReader = null;
                            }
                        }

                        HealthCheckerFeedback.LogEndTime("DHC.Table.jchead,jdept,Orphans");
                    }

                    // The same orphan pattern, comparing the contract code against
                    // jcntr.jc_cntract.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && fields.Contains("jh_cntract"))
                    {
                        HealthCheckerFeedback.LogStartTime("DHC.Table.jchead,jcntr,Orphans");
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");

                        string[] fieldsParent = Database.GetAllFieldNames("jcntr", "jchead");

                        if (fieldsParent.Contains("jc_cntract"))
                        {
                            // A row is reported when jh_cntract is non-empty and no jcntr row has
                            // that value in jc_cntract. Blank and NULL contracts are not reported.
                            SqlDataReader dataReader = Database.GetDataReader("SELECT child.* FROM [jchead] child LEFT OUTER JOIN [jcntr] parent on child.[jh_cntract] = parent.[jc_cntract] where parent.[jc_cntract] is null and (child.[jh_cntract] <> '') ", "jchead");
                            if (dataReader != null)
                            {
                                int batchCounter = 0;
                                while (dataReader.Read())
                                {
                                    HealthCheckerFeedback.LogTableError("jchead", dataReader, "Referential integrity issue. No matching record can be found in 'jcntr' for foreign key '" + dataReader["jh_cntract"].ToKeyDisplayText() + "'", "jh_cstdoc|jh_phase", "Job|Phase", batchCounter == 0);
                                    batchCounter++;
                                    if (batchCounter == 100000) batchCounter = 0;
                                }
                                dataReader.Close();
                                dataReader = null;
                            }
                        }

                        // Logged even when jc_cntract was missing from jcntr and no query ran, so
                        // this timing key stays paired.
                        HealthCheckerFeedback.LogEndTime("DHC.Table.jchead,jcntr,Orphans");
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.jchead,Orphans");
                }

            }

            // Sits outside the table-exists test, so the phase opened at the top is closed on
            // every path through the method.
            HealthCheckerFeedback.LogPhaseEnd();

            #endregion
        }

        #endregion
    }
}
