/*
 * Checks the rows of the zvonline table for unreadable decimals, very old dates, empty key fields,
 * out-of-range amounts and repeated ids, and reports each finding through HealthCheckerFeedback as
 * an error or a warning. ValidateTable_zvonline first reads the table's column names. It then
 * builds three lists of columns to test, each filtered by the columns that exist and, for two of
 * them, by the rules DoCheckRule enables. One forward pass over SELECT * applies the read, date
 * and per-field checks to every row until the rows run out or the run is cancelled. A grouped
 * query then reports each id stored more than once, with the whole phase between LogPhaseStart and
 * LogPhaseEnd and each pass timed by a matching pair of LogStartTime and LogEndTime keys.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.SqlClient;
//
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    #region SqlServerCompanyDatabaseHealthChecker

    /// <summary>
    /// Health checker for Opera data tables
    /// </summary>
    internal partial class SqlServerCompanyDatabaseHealthChecker : CoreHealthChecker
    {        
        #region Table "zvonline"...

        /// <summary>
        /// Check table "zvonline"
        /// </summary>
        private void ValidateTable_zvonline()
        {
            // Set health check process in feedback
            HealthCheckerFeedback.LogPhaseStart(@"Table zvonline", @"zvonline", @"VAT Submissions");

            // Does the table exist?
            if (Database.DoesTableExist(@"zvonline"))
            {
                // Get field names from the table
                var fieldNames = Database.GetAllFieldNames(@"zvonline", string.Empty);

                // Check decimal values can be read
                var decimalFieldsForRangeChecking = new List<string>();
                // A decimal column is listed only when the IsDecimalValid rule is enabled and the
                // column exists, so a column absent from this database is skipped instead of
                // failing the read in the row loop. The list holds names rather than positions
                // because the read below goes through the reader's string indexer. The order of
                // entries sets the order in which unreadable-value messages appear for a row.
                if (DoCheckRule(Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.IsDecimalValid) && fieldNames.Contains(@"id")) decimalFieldsForRangeChecking.Add(@"id");
                // vo_comm1 joins under the same two conditions; testing the rule again on every
                // line means one disabled rule empties the whole list.
                if (DoCheckRule(Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.IsDecimalValid) && fieldNames.Contains(@"vo_comm1")) decimalFieldsForRangeChecking.Add(@"vo_comm1");
                if (DoCheckRule(Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.IsDecimalValid) && fieldNames.Contains(@"vo_comm2")) decimalFieldsForRangeChecking.Add(@"vo_comm2");
                if (DoCheckRule(Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.IsDecimalValid) && fieldNames.Contains(@"vo_comm4")) decimalFieldsForRangeChecking.Add(@"vo_comm4");
                // Only the suffixes written here (1, 2, 4, 6, 7, 8 and 9) are read; a vo_comm
                // column with any other suffix is not part of any check in this method.
                if (DoCheckRule(Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.IsDecimalValid) && fieldNames.Contains(@"vo_comm6")) decimalFieldsForRangeChecking.Add(@"vo_comm6");
                if (DoCheckRule(Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.IsDecimalValid) && fieldNames.Contains(@"vo_comm7")) decimalFieldsForRangeChecking.Add(@"vo_comm7");
                if (DoCheckRule(Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.IsDecimalValid) && fieldNames.Contains(@"vo_comm8")) decimalFieldsForRangeChecking.Add(@"vo_comm8");
                if (DoCheckRule(Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.IsDecimalValid) && fieldNames.Contains(@"vo_comm9")) decimalFieldsForRangeChecking.Add(@"vo_comm9");
                // The vo_subm columns follow with the same suffixes as the vo_comm columns, so for
                // each row the two groups are read in matching order.
                if (DoCheckRule(Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.IsDecimalValid) && fieldNames.Contains(@"vo_subm1")) decimalFieldsForRangeChecking.Add(@"vo_subm1");
                if (DoCheckRule(Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.IsDecimalValid) && fieldNames.Contains(@"vo_subm2")) decimalFieldsForRangeChecking.Add(@"vo_subm2");
                if (DoCheckRule(Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.IsDecimalValid) && fieldNames.Contains(@"vo_subm4")) decimalFieldsForRangeChecking.Add(@"vo_subm4");
                if (DoCheckRule(Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.IsDecimalValid) && fieldNames.Contains(@"vo_subm6")) decimalFieldsForRangeChecking.Add(@"vo_subm6");
                if (DoCheckRule(Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.IsDecimalValid) && fieldNames.Contains(@"vo_subm7")) decimalFieldsForRangeChecking.Add(@"vo_subm7");
                if (DoCheckRule(Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.IsDecimalValid) && fieldNames.Contains(@"vo_subm8")) decimalFieldsForRangeChecking.Add(@"vo_subm8");
                if (DoCheckRule(Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.IsDecimalValid) && fieldNames.Contains(@"vo_subm9")) decimalFieldsForRangeChecking.Add(@"vo_subm9");
                // vo_aas and vo_origin close the list. vo_origin is later held to a much narrower
                // range than the other amounts.
                if (DoCheckRule(Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.IsDecimalValid) && fieldNames.Contains(@"vo_aas")) decimalFieldsForRangeChecking.Add(@"vo_aas");
                if (DoCheckRule(Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.IsDecimalValid) && fieldNames.Contains(@"vo_origin")) decimalFieldsForRangeChecking.Add(@"vo_origin");

                // Check date within range
                var dateFieldsToCheck = new List<KeyValuePair<int, string>>();
                // Each date column is stored as a pair of its position from GetArrayIndex and its
                // name. The position is used directly as a column ordinal on the reader opened by
                // SELECT *, so it must match that query's column order. The name is used only in
                // the message text.
                if (DoCheckRule(Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.IsDateWithinRange) && fieldNames.Contains(@"datecreated")) dateFieldsToCheck.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex(@"datecreated"), @"datecreated"));
                if (DoCheckRule(Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.IsDateWithinRange) && fieldNames.Contains(@"datemodified")) dateFieldsToCheck.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex(@"datemodified"), @"datemodified"));
                // vo_date and the two sq_ columns get only this year test; unlike datecreated and
                // datemodified, they have no empty-value case in the switch.
                if (DoCheckRule(Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.IsDateWithinRange) && fieldNames.Contains(@"vo_date")) dateFieldsToCheck.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex(@"vo_date"), @"vo_date"));
                if (DoCheckRule(Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.IsDateWithinRange) && fieldNames.Contains(@"sq_crdate")) dateFieldsToCheck.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex(@"sq_crdate"), @"sq_crdate"));
                if (DoCheckRule(Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.IsDateWithinRange) && fieldNames.Contains(@"sq_amdate")) dateFieldsToCheck.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex(@"sq_amdate"), @"sq_amdate"));

                // Find array index of fields
                var fieldIndex = new List<KeyValuePair<int, string>>();
                // fieldIndex is built without consulting any rule, so it is non-empty whenever any
                // of these columns exists, even with every rule off; the rules are tested inside
                // each switch case instead. Like the date list it pairs the column position with
                // the name, and its order is the order of checks for each row.
                if (fieldNames.Contains(@"id")) fieldIndex.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex(@"id"), @"id"));
                if (fieldNames.Contains(@"datecreated")) fieldIndex.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex(@"datecreated"), @"datecreated"));
                if (fieldNames.Contains(@"datemodified")) fieldIndex.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex(@"datemodified"), @"datemodified"));
                // state is listed for its own empty-value check. Its value is also read
                // separately, by name, to decide whether empty-value findings on the row are
                // warnings or errors.
                if (fieldNames.Contains(@"state")) fieldIndex.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex(@"state"), @"state"));
                // The amount columns appear again here for the range checks, independently of the
                // decimal list. A column in both lists is range-checked on a row unless its
                // earlier read on that row threw InvalidOperationException.
                if (fieldNames.Contains(@"vo_comm1")) fieldIndex.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex(@"vo_comm1"), @"vo_comm1"));
                if (fieldNames.Contains(@"vo_comm2")) fieldIndex.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex(@"vo_comm2"), @"vo_comm2"));
                if (fieldNames.Contains(@"vo_comm4")) fieldIndex.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex(@"vo_comm4"), @"vo_comm4"));
                if (fieldNames.Contains(@"vo_comm6")) fieldIndex.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex(@"vo_comm6"), @"vo_comm6"));
                if (fieldNames.Contains(@"vo_comm7")) fieldIndex.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex(@"vo_comm7"), @"vo_comm7"));
                if (fieldNames.Contains(@"vo_comm8")) fieldIndex.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex(@"vo_comm8"), @"vo_comm8"));
                if (fieldNames.Contains(@"vo_comm9")) fieldIndex.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex(@"vo_comm9"), @"vo_comm9"));
                if (fieldNames.Contains(@"vo_subm1")) fieldIndex.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex(@"vo_subm1"), @"vo_subm1"));
                if (fieldNames.Contains(@"vo_subm2")) fieldIndex.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex(@"vo_subm2"), @"vo_subm2"));
                if (fieldNames.Contains(@"vo_subm4")) fieldIndex.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex(@"vo_subm4"), @"vo_subm4"));
                if (fieldNames.Contains(@"vo_subm6")) fieldIndex.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex(@"vo_subm6"), @"vo_subm6"));
                if (fieldNames.Contains(@"vo_subm7")) fieldIndex.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex(@"vo_subm7"), @"vo_subm7"));
                if (fieldNames.Contains(@"vo_subm8")) fieldIndex.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex(@"vo_subm8"), @"vo_subm8"));
                if (fieldNames.Contains(@"vo_subm9")) fieldIndex.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex(@"vo_subm9"), @"vo_subm9"));
                if (fieldNames.Contains(@"vo_aas")) fieldIndex.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex(@"vo_aas"), @"vo_aas"));
                // With every column present, this list holds twenty entries: id, the two audit
                // dates, state, seven vo_comm, seven vo_subm, vo_aas and vo_origin.
                if (fieldNames.Contains(@"vo_origin")) fieldIndex.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex(@"vo_origin"), @"vo_origin"));

                // Run check
                if (decimalFieldsForRangeChecking.Count > 0 || dateFieldsToCheck.Count > 0 || fieldIndex.Count > 0)
                {
                    // Set health check value checking in progress
                    HealthCheckerFeedback.LogPhaseMessage(@"Checking for invalid values");

                    // Set performance logging time start
                    HealthCheckerFeedback.LogStartTime("DHC.Table.zvonline,Summary,Invalid values");


                    // Open data
                    SqlDataReader dr = Database.GetDataReader(@"SELECT * FROM [zvonline]", "zvonline",string.Empty);

                    // GetDataReader can return null; then the row loop is skipped, but LogEndTime
                    // below still closes the timing opened above.
                    if (dr != null)
                    {
                        // counter counts decimal reads, not rows: it rises once per entry in
                        // decimalFieldsForRangeChecking on every row. With all 17 columns listed,
                        // 5882 rows give 99994 reads, so the first batch message comes during row
                        // 5883, and later ones every 5882 or 5883 rows.
                        int counter = 0;
                        // logHeader starts true and is passed to the logging calls in the read
                        // checks and the switch. The first of those calls to report a finding
                        // clears it, so only that finding, across all rows, goes out with the flag
                        // set.
                        bool logHeader = true;
                        // batchNumber only numbers the progress messages and is never reset, so
                        // they run batch 1, batch 2 and onward through the table.
                        int batchNumber = 0;
                        // currentValue receives each decimal read as text; it is the read that
                        // surfaces a stored value the provider cannot convert.
                        string currentValue = string.Empty;

                        // Cancellation is tested before each Read, so a cancel takes effect
                        // between rows and leaves the remaining rows unread; the reader is still
                        // closed after the loop.
                        while ((!HealthCheckerFeedback.Result.ProcessCancelled) && (dr.Read()))
                        {
                            // doNotCheck is rebuilt for every row, so a column that failed to read
                            // on one row is still range-checked on the next.
                            List<string> doNotCheck = new List<string>();

                            // Each listed decimal column is read by name. A failure is logged
                            // against this row and the loop goes on to the next column rather than
                            // abandoning the row.
                            foreach (string decimalFieldToCheck in decimalFieldsForRangeChecking)
                            {
                                try
                                {
                                    // ToString on the indexer's value makes the provider convert
                                    // the stored decimal, so a value it cannot represent throws
                                    // here rather than later in the range checks.
                                    currentValue = dr[decimalFieldToCheck].ToString();
                                }
                                catch(InvalidOperationException io)
                                {
                                    // The exception text picks the wording. When it starts with
                                    // the provider's decimal-conversion message, the log names a
                                    // value too large for the field as the likely cause. Any other
                                    // InvalidOperationException is logged with its own message
                                    // appended.
                                    if (io.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError(@"zvonline", dr, @"Cannot read value from 'zvonline." + decimalFieldToCheck + @"'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", @"id", @"UniqueID", logHeader);
                                    else
                                        HealthCheckerFeedback.LogTableError(@"zvonline", dr, @"Cannot read value from 'zvonline." + decimalFieldToCheck + @"'. Reason: " + io.Message + @".", @"id", @"UniqueID", logHeader);

                                    // Only this branch adds the column to doNotCheck, which makes
                                    // the switch skip every case for that column on this row, so
                                    // the failing value is not read again there.
                                    doNotCheck.Add(decimalFieldToCheck);

                                    // Clearing logHeader after any logged read failure means every
                                    // later finding, on this row or any later one, is logged
                                    // without the header flag.
                                    logHeader = false;
                                }
                                catch(Exception e)
                                {
                                    // Any other exception is logged with its message, but the
                                    // column is not added to doNotCheck, so its range checks still
                                    // run for this row.
                                    HealthCheckerFeedback.LogTableError(@"zvonline", dr, @"Cannot read value from 'zvonline." + decimalFieldToCheck + @"'. Reason: " + e.Message + @".", @"id", @"UniqueID", logHeader);
                                    logHeader = false;
                                }
                                // The count rises whether or not the read succeeded, since it sits
                                // after the try block.
                                counter++;

                                // At exactly 100000 the batch number advances and a progress
                                // message is logged; the reset to zero makes the next message come
                                // after another 100000 reads.
                                if (counter == 100000)
                                {
                                    batchNumber++;
                                    // The message carries the running batch number, for example
                                    // 'Checking for invalid values batch 3' after 300000 decimal
                                    // reads.
                                    HealthCheckerFeedback.LogPhaseMessage(string.Format(@"Checking for invalid values batch {0}", batchNumber));
                                    counter = 0;
                                }
                            }

                            // Check for valid dates
                            foreach (KeyValuePair<int, string> dateField in dateFieldsToCheck)
                            {
                                // A date is examined only when it is not null and its year is
                                // before 1899; any later date passes without comment. GetDateTime
                                // is called again on the next line to get the value for the
                                // message.
                                if ((!dr.IsDBNull(dateField.Key)) && (dr.GetDateTime(dateField.Key).Year < 1899))
                                {
                                    // value feeds both the 1753 test and, formatted as dd/MM/yyyy,
                                    // the message text.
                                    DateTime value = dr.GetDateTime(dateField.Key);

                                    // If date is less than the minimum date that SQL can hold
                                    if (value.Year < 1753)
                                    {
                                        // Years before 1753 are errors; for example a stored
                                        // 15/06/1700 fails both year tests and lands here. This
                                        // call passes true as the header flag instead of logHeader
                                        // and leaves logHeader unchanged.
                                        HealthCheckerFeedback.LogTableError(@"zvonline", dr, @"Invalid date '" + value.ToString(@"dd/MM/yyyy") + @"' in field '" + dateField.Value + @"'. Cannot have a date prior to 01/01/1753.", @"id", @"Unique ID", true);
                                    }
                                    // Else almost certainly invalid date but not a impossible value for SQL to hold
                                    else
                                    {
                                        // Years 1753 to 1898 are only warnings: 31/12/1898 is
                                        // reported here, while 01/01/1899 fails the outer test and
                                        // is not reported at all.
                                        HealthCheckerFeedback.LogTableWarning(@"zvonline", dr, @"Suspect date '" + value.ToString(@"dd/MM/yyyy") + @"' in field '" + dateField.Value + @"'. Very old date encountered.", @"id", @"Unique ID", true);
                                    }
                                }
                            }

                            // Identify historical record
                            bool isHistorical = (fieldNames.Contains(@"state") && dr["state"].ToString() == @"2");

                            // Check fields
                            foreach(KeyValuePair<int, string> field in fieldIndex)
                            {
                                // Columns whose decimal read threw InvalidOperationException on
                                // this row are skipped whole, including any empty-value check. For
                                // the rest, isHistorical, true only when state reads as the text
                                // 2, decides in the empty-value cases whether a finding is a
                                // warning or an error.
                                if (!doNotCheck.Contains(field.Value))
                                {
                                    // The switch matches on the column name and each case tests
                                    // its own rule, so a disabled rule turns off that check for
                                    // every row without changing the lists built earlier.
                                    switch(field.Value)
                                    {
                                        // Because id is also in the decimal list, an id whose read
                                        // threw InvalidOperationException skips this empty check
                                        // for that row.
                                        case @"id":
                                            // id counts as empty when null, or when GetInt32Safe
                                            // gives 0 outside a pre-migration check; during a
                                            // pre-migration check a 0 id is accepted and only a
                                            // null is reported.
                                            if (DoCheckRule(Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.DoesFieldHaveAValue))
                                            {
                                                // Is the id field empty
                                                if (dr.IsDBNull(field.Key) || (dr.GetInt32Safe(field.Key) == 0 && !IsPreMigrationHealthCheck))
                                                {
                                                    // Is the record historical
                                                    if (isHistorical)
                                                        HealthCheckerFeedback.LogTableWarning(@"zvonline", dr, @"Field 'zvonline.id' value is empty but should have a value", @"id", @"UniqueID", logHeader);
                                                    else
                                                        HealthCheckerFeedback.LogTableError(@"zvonline", dr, @"Field 'zvonline.id' value is empty but should have a value", @"id", @"UniqueID", logHeader);

                                                    // logHeader is cleared whichever of the warning or
                                                    // the error was logged.
                                                    logHeader = false;
                                                }

                                            }

                                            break;

                                        case @"datecreated":
                                            // datecreated counts as empty when null or equal to
                                            // VariantBlankDate; a row whose state is 2 gets a
                                            // warning, any other row an error.
                                            if (DoCheckRule(Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.DoesFieldHaveAValue))
                                            {
                                                // Is the datecreated field empty
                                                if (dr.IsDBNull(field.Key) || (dr.GetDateTime(field.Key) == VariantBlankDate))
                                                {
                                                    // Is the record historical
                                                    if (isHistorical)
                                                        HealthCheckerFeedback.LogTableWarning(@"zvonline", dr, @"Field 'zvonline.datecreated' value is empty but should have a value", @"id", @"UniqueID", logHeader);
                                                    else
                                                        HealthCheckerFeedback.LogTableError(@"zvonline", dr, @"Field 'zvonline.datecreated' value is empty but should have a value", @"id", @"UniqueID", logHeader);

                                                    // As in the id case, the flag is cleared after the
                                                    // first finding of either level.
                                                    logHeader = false;
                                                }

                                            }

                                            break;

                                        case @"datemodified":
                                            // datemodified uses the same null-or-VariantBlankDate
                                            // test as datecreated, with the same choice between
                                            // warning and error.
                                            if (DoCheckRule(Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.DoesFieldHaveAValue))
                                            {
                                                // Is the datemodified field empty
                                                if (dr.IsDBNull(field.Key) || (dr.GetDateTime(field.Key) == VariantBlankDate))
                                                {
                                                    // Is the record historical
                                                    if (isHistorical)
                                                        HealthCheckerFeedback.LogTableWarning(@"zvonline", dr, @"Field 'zvonline.datemodified' value is empty but should have a value", @"id", @"UniqueID", logHeader);
                                                    else
                                                        HealthCheckerFeedback.LogTableError(@"zvonline", dr, @"Field 'zvonline.datemodified' value is empty but should have a value", @"id", @"UniqueID", logHeader);

                                                    logHeader = false;
                                                }

                                            }

                                            break;

                                        case @"state":
                                            // state counts as empty when null or when GetInt16Safe
                                            // gives 0. A null state becomes an empty string in the
                                            // isHistorical test, so that row is treated as not
                                            // historical.
                                            if (DoCheckRule(Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.DoesFieldHaveAValue))
                                            {
                                                // Is the state field empty
                                                if (dr.IsDBNull(field.Key) || (dr.GetInt16Safe(field.Key) == 0))
                                                {
                                                    // Is the record historical
                                                    if (isHistorical)
                                                        HealthCheckerFeedback.LogTableWarning(@"zvonline", dr, @"Field 'zvonline.state' value is empty but should have a value", @"id", @"UniqueID", logHeader);
                                                    else
                                                        HealthCheckerFeedback.LogTableError(@"zvonline", dr, @"Field 'zvonline.state' value is empty but should have a value", @"id", @"UniqueID", logHeader);

                                                    // Clearing logHeader here keeps the one-header rule
                                                    // across all switch cases.
                                                    logHeader = false;

                                                }

                                            }

                                            break;

                                        // vo_comm1 is tested against two bounds under separate
                                        // rules, IsDecimalWithinRange for the minimum and
                                        // IsDecimalAMillion for the maximum; both findings are
                                        // warnings.
                                        case @"vo_comm1":
                                            if (DoCheckRule(Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.IsDecimalWithinRange))
                                            {
                                                // A null amount is not range-checked; only a stored
                                                // value can fall outside a bound.
                                                if (!dr.IsDBNull(field.Key))
                                                {
                                                    // value serves the zero guard and the message text,
                                                    // while the bound comparison itself goes through
                                                    // FieldValueIsLess on the column ordinal.
                                                    decimal value = dr.GetDecimalSafe(field.Key);

                                                    // The minimum is thirteen nines, negative, while the
                                                    // maximum below is fourteen nines, so the range is
                                                    // not symmetric about zero.
                                                    decimal minValue = -9999999999999;

                                                    // A zero value skips the bound test whatever
                                                    // FieldValueIsLess would return. For example
                                                    // -10000000000000 (one followed by thirteen zeros)
                                                    // is below the minimum and is reported, while
                                                    // -9999999999999 itself is not.
                                                    if ((value != 0) && (dr.FieldValueIsLess(field.Key, minValue)))
                                                    {
                                                        // The bound is written into the message text as well
                                                        // as into minValue, so changing one means changing
                                                        // the other.
                                                        HealthCheckerFeedback.LogTableWarning(@"zvonline", dr, string.Format(@"Field 'zvonline.vo_comm1' value '{0}' is less than the expected minimum value '-9999999999999' for this field", value), @"id", @"UniqueID", logHeader);
                                                        logHeader = false;
                                                    }
                                                }
                                            }

                                            // The maximum is read again under its own rule, so
                                            // either bound can be enabled without the other.
                                            if (DoCheckRule(Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.IsDecimalAMillion))
                                            {
                                                if (!dr.IsDBNull(field.Key))
                                                {
                                                    decimal value = dr.GetDecimalSafe(field.Key);

                                                    // Fourteen nines, one digit more than the size of
                                                    // the minimum.
                                                    decimal maxValue = 99999999999999;

                                                    // For example 100000000000000 (one followed by
                                                    // fourteen zeros) exceeds the maximum and is
                                                    // reported, while 99999999999999 is accepted.
                                                    if ((value != 0) && (dr.FieldValueIsGreater(field.Key, maxValue)))
                                                    {
                                                        // Like the minimum, an over-large vo_comm1 is only a
                                                        // warning.
                                                        HealthCheckerFeedback.LogTableWarning(@"zvonline", dr, string.Format(@"Field 'zvonline.vo_comm1' value '{0}' is greater than the expected maximum value '99999999999999' for this field", value), @"id", @"UniqueID", logHeader);
                                                        logHeader = false;
                                                    }
                                                }
                                            }
                                            // break ends this column's checks and the foreach
                                            // moves to the next entry in fieldIndex.
                                            break;

                                        // vo_comm2 uses exactly the bounds, rules and warning
                                        // level of vo_comm1.
                                        case @"vo_comm2":
                                            if (DoCheckRule(Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.IsDecimalWithinRange))
                                            {
                                                if (!dr.IsDBNull(field.Key))
                                                {
                                                    decimal value = dr.GetDecimalSafe(field.Key);

                                                    // Same thirteen-nine minimum as vo_comm1; the
                                                    // message text repeats it.
                                                    decimal minValue = -9999999999999;

                                                    if ((value != 0) && (dr.FieldValueIsLess(field.Key, minValue)))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning(@"zvonline", dr, string.Format(@"Field 'zvonline.vo_comm2' value '{0}' is less than the expected minimum value '-9999999999999' for this field", value), @"id", @"UniqueID", logHeader);
                                                        logHeader = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.IsDecimalAMillion))
                                            {
                                                if (!dr.IsDBNull(field.Key))
                                                {
                                                    decimal value = dr.GetDecimalSafe(field.Key);

                                                    // Same fourteen-nine maximum as vo_comm1.
                                                    decimal maxValue = 99999999999999;

                                                    if ((value != 0) && (dr.FieldValueIsGreater(field.Key, maxValue)))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning(@"zvonline", dr, string.Format(@"Field 'zvonline.vo_comm2' value '{0}' is greater than the expected maximum value '99999999999999' for this field", value), @"id", @"UniqueID", logHeader);
                                                        logHeader = false;
                                                    }
                                                }
                                            }
                                            break;

                                        // vo_comm4 again repeats the vo_comm1 bounds and warning
                                        // level.
                                        case @"vo_comm4":
                                            if (DoCheckRule(Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.IsDecimalWithinRange))
                                            {
                                                if (!dr.IsDBNull(field.Key))
                                                {
                                                    decimal value = dr.GetDecimalSafe(field.Key);

                                                    decimal minValue = -9999999999999;

                                                    if ((value != 0) && (dr.FieldValueIsLess(field.Key, minValue)))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning(@"zvonline", dr, string.Format(@"Field 'zvonline.vo_comm4' value '{0}' is less than the expected minimum value '-9999999999999' for this field", value), @"id", @"UniqueID", logHeader);
                                                        logHeader = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.IsDecimalAMillion))
                                            {
                                                if (!dr.IsDBNull(field.Key))
                                                {
                                                    decimal value = dr.GetDecimalSafe(field.Key);

                                                    decimal maxValue = 99999999999999;

                                                    if ((value != 0) && (dr.FieldValueIsGreater(field.Key, maxValue)))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning(@"zvonline", dr, string.Format(@"Field 'zvonline.vo_comm4' value '{0}' is greater than the expected maximum value '99999999999999' for this field", value), @"id", @"UniqueID", logHeader);
                                                        logHeader = false;
                                                    }
                                                }
                                            }
                                            break;

                                        // vo_comm6 has tighter bounds than vo_comm1, a minimum of
                                        // twelve nines negative and a maximum of thirteen nines,
                                        // and its findings are errors rather than warnings.
                                        case @"vo_comm6":
                                            if (DoCheckRule(Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.IsDecimalWithinRange))
                                            {
                                                if (!dr.IsDBNull(field.Key))
                                                {
                                                    decimal value = dr.GetDecimalSafe(field.Key);

                                                    // For example -1000000000000 (one followed by twelve
                                                    // zeros) is below this minimum, although it would
                                                    // pass the vo_comm1 minimum.
                                                    decimal minValue = -999999999999;

                                                    if ((value != 0) && (dr.FieldValueIsLess(field.Key, minValue)))
                                                    {
                                                        // The message speaks of an allowed minimum rather
                                                        // than an expected one, matching the error level.
                                                        HealthCheckerFeedback.LogTableError(@"zvonline", dr, string.Format(@"Field 'zvonline.vo_comm6' value '{0}' is less than the allowed minimum value '-999999999999' that should be stored in the database field", value), @"id", @"UniqueID", logHeader);
                                                        logHeader = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.IsDecimalAMillion))
                                            {
                                                if (!dr.IsDBNull(field.Key))
                                                {
                                                    decimal value = dr.GetDecimalSafe(field.Key);

                                                    // For example 10000000000000 (one followed by
                                                    // thirteen zeros) is reported here, though the
                                                    // vo_comm1 maximum would accept it.
                                                    decimal maxValue = 9999999999999;

                                                    if ((value != 0) && (dr.FieldValueIsGreater(field.Key, maxValue)))
                                                    {
                                                        HealthCheckerFeedback.LogTableError(@"zvonline", dr, string.Format(@"Field 'zvonline.vo_comm6' value '{0}' is greater than the allowed maximum value '9999999999999' that should be stored in the database field", value), @"id", @"UniqueID", logHeader);
                                                        logHeader = false;
                                                    }
                                                }
                                            }
                                            break;

                                        // vo_comm7 repeats the vo_comm6 bounds and error level.
                                        case @"vo_comm7":
                                            if (DoCheckRule(Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.IsDecimalWithinRange))
                                            {
                                                if (!dr.IsDBNull(field.Key))
                                                {
                                                    decimal value = dr.GetDecimalSafe(field.Key);

                                                    decimal minValue = -999999999999;

                                                    if ((value != 0) && (dr.FieldValueIsLess(field.Key, minValue)))
                                                    {
                                                        HealthCheckerFeedback.LogTableError(@"zvonline", dr, string.Format(@"Field 'zvonline.vo_comm7' value '{0}' is less than the allowed minimum value '-999999999999' that should be stored in the database field", value), @"id", @"UniqueID", logHeader);
                                                        logHeader = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.IsDecimalAMillion))
                                            {
                                                if (!dr.IsDBNull(field.Key))
                                                {
                                                    decimal value = dr.GetDecimalSafe(field.Key);

                                                    decimal maxValue = 9999999999999;

                                                    if ((value != 0) && (dr.FieldValueIsGreater(field.Key, maxValue)))
                                                    {
                                                        HealthCheckerFeedback.LogTableError(@"zvonline", dr, string.Format(@"Field 'zvonline.vo_comm7' value '{0}' is greater than the allowed maximum value '9999999999999' that should be stored in the database field", value), @"id", @"UniqueID", logHeader);
                                                        logHeader = false;
                                                    }
                                                }
                                            }
                                            break;

                                        // vo_comm8 repeats the vo_comm6 bounds and error level.
                                        case @"vo_comm8":
                                            if (DoCheckRule(Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.IsDecimalWithinRange))
                                            {
                                                if (!dr.IsDBNull(field.Key))
                                                {
                                                    decimal value = dr.GetDecimalSafe(field.Key);

                                                    decimal minValue = -999999999999;

                                                    if ((value != 0) && (dr.FieldValueIsLess(field.Key, minValue)))
                                                    {
                                                        HealthCheckerFeedback.LogTableError(@"zvonline", dr, string.Format(@"Field 'zvonline.vo_comm8' value '{0}' is less than the allowed minimum value '-999999999999' that should be stored in the database field", value), @"id", @"UniqueID", logHeader);
                                                        logHeader = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.IsDecimalAMillion))
                                            {
                                                if (!dr.IsDBNull(field.Key))
                                                {
                                                    decimal value = dr.GetDecimalSafe(field.Key);

                                                    decimal maxValue = 9999999999999;

                                                    if ((value != 0) && (dr.FieldValueIsGreater(field.Key, maxValue)))
                                                    {
                                                        HealthCheckerFeedback.LogTableError(@"zvonline", dr, string.Format(@"Field 'zvonline.vo_comm8' value '{0}' is greater than the allowed maximum value '9999999999999' that should be stored in the database field", value), @"id", @"UniqueID", logHeader);
                                                        logHeader = false;
                                                    }
                                                }
                                            }
                                            break;

                                        // vo_comm9 repeats the vo_comm6 bounds and error level.
                                        case @"vo_comm9":
                                            if (DoCheckRule(Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.IsDecimalWithinRange))
                                            {
                                                if (!dr.IsDBNull(field.Key))
                                                {
                                                    decimal value = dr.GetDecimalSafe(field.Key);

                                                    decimal minValue = -999999999999;

                                                    if ((value != 0) && (dr.FieldValueIsLess(field.Key, minValue)))
                                                    {
                                                        HealthCheckerFeedback.LogTableError(@"zvonline", dr, string.Format(@"Field 'zvonline.vo_comm9' value '{0}' is less than the allowed minimum value '-999999999999' that should be stored in the database field", value), @"id", @"UniqueID", logHeader);
                                                        logHeader = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.IsDecimalAMillion))
                                            {
                                                if (!dr.IsDBNull(field.Key))
                                                {
                                                    decimal value = dr.GetDecimalSafe(field.Key);

                                                    decimal maxValue = 9999999999999;

                                                    if ((value != 0) && (dr.FieldValueIsGreater(field.Key, maxValue)))
                                                    {
                                                        HealthCheckerFeedback.LogTableError(@"zvonline", dr, string.Format(@"Field 'zvonline.vo_comm9' value '{0}' is greater than the allowed maximum value '9999999999999' that should be stored in the database field", value), @"id", @"UniqueID", logHeader);
                                                        logHeader = false;
                                                    }
                                                }
                                            }
                                            break;

                                        // vo_subm1 mirrors vo_comm1: warnings, a minimum of
                                        // thirteen nines negative and a maximum of fourteen nines.
                                        case @"vo_subm1":
                                            if (DoCheckRule(Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.IsDecimalWithinRange))
                                            {
                                                if (!dr.IsDBNull(field.Key))
                                                {
                                                    decimal value = dr.GetDecimalSafe(field.Key);

                                                    decimal minValue = -9999999999999;

                                                    if ((value != 0) && (dr.FieldValueIsLess(field.Key, minValue)))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning(@"zvonline", dr, string.Format(@"Field 'zvonline.vo_subm1' value '{0}' is less than the expected minimum value '-9999999999999' for this field", value), @"id", @"UniqueID", logHeader);
                                                        logHeader = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.IsDecimalAMillion))
                                            {
                                                if (!dr.IsDBNull(field.Key))
                                                {
                                                    decimal value = dr.GetDecimalSafe(field.Key);

                                                    decimal maxValue = 99999999999999;

                                                    if ((value != 0) && (dr.FieldValueIsGreater(field.Key, maxValue)))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning(@"zvonline", dr, string.Format(@"Field 'zvonline.vo_subm1' value '{0}' is greater than the expected maximum value '99999999999999' for this field", value), @"id", @"UniqueID", logHeader);
                                                        logHeader = false;
                                                    }
                                                }
                                            }
                                            break;

                                        // vo_subm2 mirrors vo_comm2 in bounds and level.
                                        case @"vo_subm2":
                                            if (DoCheckRule(Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.IsDecimalWithinRange))
                                            {
                                                if (!dr.IsDBNull(field.Key))
                                                {
                                                    decimal value = dr.GetDecimalSafe(field.Key);

                                                    decimal minValue = -9999999999999;

                                                    if ((value != 0) && (dr.FieldValueIsLess(field.Key, minValue)))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning(@"zvonline", dr, string.Format(@"Field 'zvonline.vo_subm2' value '{0}' is less than the expected minimum value '-9999999999999' for this field", value), @"id", @"UniqueID", logHeader);
                                                        logHeader = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.IsDecimalAMillion))
                                            {
                                                if (!dr.IsDBNull(field.Key))
                                                {
                                                    decimal value = dr.GetDecimalSafe(field.Key);

                                                    decimal maxValue = 99999999999999;

                                                    if ((value != 0) && (dr.FieldValueIsGreater(field.Key, maxValue)))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning(@"zvonline", dr, string.Format(@"Field 'zvonline.vo_subm2' value '{0}' is greater than the expected maximum value '99999999999999' for this field", value), @"id", @"UniqueID", logHeader);
                                                        logHeader = false;
                                                    }
                                                }
                                            }
                                            break;

                                        // vo_subm4 mirrors vo_comm4 in bounds and level.
                                        case @"vo_subm4":
                                            if (DoCheckRule(Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.IsDecimalWithinRange))
                                            {
                                                if (!dr.IsDBNull(field.Key))
                                                {
                                                    decimal value = dr.GetDecimalSafe(field.Key);

                                                    decimal minValue = -9999999999999;

                                                    if ((value != 0) && (dr.FieldValueIsLess(field.Key, minValue)))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning(@"zvonline", dr, string.Format(@"Field 'zvonline.vo_subm4' value '{0}' is less than the expected minimum value '-9999999999999' for this field", value), @"id", @"UniqueID", logHeader);
                                                        logHeader = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.IsDecimalAMillion))
                                            {
                                                if (!dr.IsDBNull(field.Key))
                                                {
                                                    decimal value = dr.GetDecimalSafe(field.Key);

                                                    decimal maxValue = 99999999999999;

                                                    if ((value != 0) && (dr.FieldValueIsGreater(field.Key, maxValue)))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning(@"zvonline", dr, string.Format(@"Field 'zvonline.vo_subm4' value '{0}' is greater than the expected maximum value '99999999999999' for this field", value), @"id", @"UniqueID", logHeader);
                                                        logHeader = false;
                                                    }
                                                }
                                            }
                                            break;

                                        // vo_subm6 mirrors vo_comm6: errors, a minimum of twelve
                                        // nines negative and a maximum of thirteen nines.
                                        case @"vo_subm6":
                                            if (DoCheckRule(Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.IsDecimalWithinRange))
                                            {
                                                if (!dr.IsDBNull(field.Key))
                                                {
                                                    decimal value = dr.GetDecimalSafe(field.Key);

                                                    decimal minValue = -999999999999;

                                                    if ((value != 0) && (dr.FieldValueIsLess(field.Key, minValue)))
                                                    {
                                                        HealthCheckerFeedback.LogTableError(@"zvonline", dr, string.Format(@"Field 'zvonline.vo_subm6' value '{0}' is less than the allowed minimum value '-999999999999' that should be stored in the database field", value), @"id", @"UniqueID", logHeader);
                                                        logHeader = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.IsDecimalAMillion))
                                            {
                                                if (!dr.IsDBNull(field.Key))
                                                {
                                                    decimal value = dr.GetDecimalSafe(field.Key);

                                                    decimal maxValue = 9999999999999;

                                                    if ((value != 0) && (dr.FieldValueIsGreater(field.Key, maxValue)))
                                                    {
                                                        HealthCheckerFeedback.LogTableError(@"zvonline", dr, string.Format(@"Field 'zvonline.vo_subm6' value '{0}' is greater than the allowed maximum value '9999999999999' that should be stored in the database field", value), @"id", @"UniqueID", logHeader);
                                                        logHeader = false;
                                                    }
                                                }
                                            }
                                            break;

                                        // vo_subm7 repeats the vo_subm6 bounds and error level.
                                        case @"vo_subm7":
                                            if (DoCheckRule(Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.IsDecimalWithinRange))
                                            {
                                                if (!dr.IsDBNull(field.Key))
                                                {
                                                    decimal value = dr.GetDecimalSafe(field.Key);

                                                    decimal minValue = -999999999999;

                                                    if ((value != 0) && (dr.FieldValueIsLess(field.Key, minValue)))
                                                    {
                                                        HealthCheckerFeedback.LogTableError(@"zvonline", dr, string.Format(@"Field 'zvonline.vo_subm7' value '{0}' is less than the allowed minimum value '-999999999999' that should be stored in the database field", value), @"id", @"UniqueID", logHeader);
                                                        logHeader = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.IsDecimalAMillion))
                                            {
                                                if (!dr.IsDBNull(field.Key))
                                                {
                                                    decimal value = dr.GetDecimalSafe(field.Key);

                                                    decimal maxValue = 9999999999999;

                                                    if ((value != 0) && (dr.FieldValueIsGreater(field.Key, maxValue)))
                                                    {
                                                        HealthCheckerFeedback.LogTableError(@"zvonline", dr, string.Format(@"Field 'zvonline.vo_subm7' value '{0}' is greater than the allowed maximum value '9999999999999' that should be stored in the database field", value), @"id", @"UniqueID", logHeader);
                                                        logHeader = false;
                                                    }
                                                }
                                            }
                                            break;

                                        // vo_subm8 repeats the vo_subm6 bounds and error level.
                                        case @"vo_subm8":
                                            if (DoCheckRule(Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.IsDecimalWithinRange))
                                            {
                                                if (!dr.IsDBNull(field.Key))
                                                {
                                                    decimal value = dr.GetDecimalSafe(field.Key);

                                                    decimal minValue = -999999999999;

                                                    if ((value != 0) && (dr.FieldValueIsLess(field.Key, minValue)))
                                                    {
                                                        HealthCheckerFeedback.LogTableError(@"zvonline", dr, string.Format(@"Field 'zvonline.vo_subm8' value '{0}' is less than the allowed minimum value '-999999999999' that should be stored in the database field", value), @"id", @"UniqueID", logHeader);
                                                        logHeader = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.IsDecimalAMillion))
                                            {
                                                if (!dr.IsDBNull(field.Key))
                                                {
                                                    decimal value = dr.GetDecimalSafe(field.Key);

                                                    decimal maxValue = 9999999999999;

                                                    if ((value != 0) && (dr.FieldValueIsGreater(field.Key, maxValue)))
                                                    {
                                                        HealthCheckerFeedback.LogTableError(@"zvonline", dr, string.Format(@"Field 'zvonline.vo_subm8' value '{0}' is greater than the allowed maximum value '9999999999999' that should be stored in the database field", value), @"id", @"UniqueID", logHeader);
                                                        logHeader = false;
                                                    }
                                                }
                                            }
                                            break;

                                        // vo_subm9 repeats the vo_subm6 bounds and error level.
                                        case @"vo_subm9":
                                            if (DoCheckRule(Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.IsDecimalWithinRange))
                                            {
                                                if (!dr.IsDBNull(field.Key))
                                                {
                                                    decimal value = dr.GetDecimalSafe(field.Key);

                                                    decimal minValue = -999999999999;

                                                    if ((value != 0) && (dr.FieldValueIsLess(field.Key, minValue)))
                                                    {
                                                        HealthCheckerFeedback.LogTableError(@"zvonline", dr, string.Format(@"Field 'zvonline.vo_subm9' value '{0}' is less than the allowed minimum value '-999999999999' that should be stored in the database field", value), @"id", @"UniqueID", logHeader);
                                                        logHeader = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.IsDecimalAMillion))
                                            {
                                                if (!dr.IsDBNull(field.Key))
                                                {
                                                    decimal value = dr.GetDecimalSafe(field.Key);

                                                    decimal maxValue = 9999999999999;

                                                    if ((value != 0) && (dr.FieldValueIsGreater(field.Key, maxValue)))
                                                    {
                                                        HealthCheckerFeedback.LogTableError(@"zvonline", dr, string.Format(@"Field 'zvonline.vo_subm9' value '{0}' is greater than the allowed maximum value '9999999999999' that should be stored in the database field", value), @"id", @"UniqueID", logHeader);
                                                        logHeader = false;
                                                    }
                                                }
                                            }
                                            break;

                                        // vo_aas uses the wide vo_comm1 bounds and logs warnings.
                                        case @"vo_aas":
                                            if (DoCheckRule(Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.IsDecimalWithinRange))
                                            {
                                                if (!dr.IsDBNull(field.Key))
                                                {
                                                    decimal value = dr.GetDecimalSafe(field.Key);

                                                    decimal minValue = -9999999999999;

                                                    if ((value != 0) && (dr.FieldValueIsLess(field.Key, minValue)))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning(@"zvonline", dr, string.Format(@"Field 'zvonline.vo_aas' value '{0}' is less than the expected minimum value '-9999999999999' for this field", value), @"id", @"UniqueID", logHeader);
                                                        logHeader = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.IsDecimalAMillion))
                                            {
                                                if (!dr.IsDBNull(field.Key))
                                                {
                                                    decimal value = dr.GetDecimalSafe(field.Key);

                                                    decimal maxValue = 99999999999999;

                                                    if ((value != 0) && (dr.FieldValueIsGreater(field.Key, maxValue)))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning(@"zvonline", dr, string.Format(@"Field 'zvonline.vo_aas' value '{0}' is greater than the expected maximum value '99999999999999' for this field", value), @"id", @"UniqueID", logHeader);
                                                        logHeader = false;
                                                    }
                                                }
                                            }
                                            break;

                                        // vo_origin has the narrowest range, -9 to 99, and its
                                        // findings are errors.
                                        case @"vo_origin":
                                            if (DoCheckRule(Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.IsDecimalWithinRange))
                                            {
                                                if (!dr.IsDBNull(field.Key))
                                                {
                                                    decimal value = dr.GetDecimalSafe(field.Key);

                                                    decimal minValue = -9;

                                                    // As elsewhere zero is skipped; for example -10 is
                                                    // reported, -9 is not, and a null vo_origin is never
                                                    // tested.
                                                    if ((value != 0) && (dr.FieldValueIsLess(field.Key, minValue)))
                                                    {
                                                        HealthCheckerFeedback.LogTableError(@"zvonline", dr, string.Format(@"Field 'zvonline.vo_origin' value '{0}' is less than the allowed minimum value '-9' that should be stored in the database field", value), @"id", @"UniqueID", logHeader);
                                                        logHeader = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.IsDecimalAMillion))
                                            {
                                                if (!dr.IsDBNull(field.Key))
                                                {
                                                    decimal value = dr.GetDecimalSafe(field.Key);

                                                    decimal maxValue = 99;

                                                    // For example 100 is reported as above the maximum,
                                                    // while 99 passes.
                                                    if ((value != 0) && (dr.FieldValueIsGreater(field.Key, maxValue)))
                                                    {
                                                        HealthCheckerFeedback.LogTableError(@"zvonline", dr, string.Format(@"Field 'zvonline.vo_origin' value '{0}' is greater than the allowed maximum value '99' that should be stored in the database field", value), @"id", @"UniqueID", logHeader);
                                                        logHeader = false;
                                                    }
                                                }
                                            }
                                            // The switch has no default, so a name in fieldIndex
                                            // without a case would go unchecked; every name added
                                            // to fieldIndex has a case.
                                            break;
                                    }
                                }
                            }
                        }

                        // Close reader
                        dr.Close();
                        // The reader is closed before the duplicate pass opens its own.
                        dr = null;
                    }

                    // Set performance logging time end
                    HealthCheckerFeedback.LogEndTime("DHC.Table.zvonline,Summary,Invalid values");

                }

                // The duplicate pass does not depend on the invalid-values pass and is gated by
                // its own rule; its timing is logged even when the inner conditions skip the
                // query.
                if (DoCheckRule(Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.DoesFieldHaveDuplicates))
                {
                    // Set performance logging time start
                    HealthCheckerFeedback.LogStartTime("DHC.Table.zvonline,Summary,Duplicates");

                    // The query is skipped once the run is cancelled, during a pre-migration
                    // check, or when the table has no id column; cancellation is tested only here,
                    // not between duplicate rows.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && fieldNames.Contains(@"id"))
                    {
                        // The progress message appears only when the query will actually run.
                        HealthCheckerFeedback.LogPhaseMessage(@"Checking for duplicates");

                        // Open data
                        SqlDataReader dr = Database.GetDataReader(@"SELECT [id], count(*) FROM [zvonline] GROUP BY [id] HAVING count(*) > 1", "zvonline", string.Empty);

                        // A null reader skips the loop, and LogEndTime still follows.
                        if (dr != null)
                        {
                            // counter here only sets the header flag, passed as counter == 0.
                            int counter = 0;

                            // Each row from the GROUP BY query is one id value present more than
                            // once, so an id stored three times yields one message, not two.
                            while (dr.Read())
                            {
                                // GetExpression supplies the repeated id for the message, and the
                                // record identification arguments match those of the first pass.
                                HealthCheckerFeedback.LogTableError(@"zvonline", dr, @"Duplicate values '" + dr.GetExpression(@"id") + @"' found in 'id'. This should be unique.", @"id", @"UniqueID", counter == 0);

                                counter++;

                                // Resetting at 100000 makes counter == 0 true again, so the first
                                // row and then rows 100001, 200001 and onward are logged with the
                                // header flag.
                                if (counter == 100000) counter = 0;
                            }

                            // Close reader
                            dr.Close();
                            // With the reader closed, only LogEndTime and LogPhaseEnd remain.
                            dr = null;
                        }
                    }

                    // Set performance logging time end
                    HealthCheckerFeedback.LogEndTime("DHC.Table.zvonline,Summary,Duplicates");
                }
            }

            // Set health check process in feedback
            HealthCheckerFeedback.LogPhaseEnd();
        }
        #endregion



    }
    #endregion
}
