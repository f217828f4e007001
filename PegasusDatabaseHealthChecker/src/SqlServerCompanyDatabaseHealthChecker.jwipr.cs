/*
 * Checks one company table on SQL Server and reports each problem through HealthCheckerFeedback as
 * an error or a warning tied to the row's id. It first looks at which columns exist and which rule
 * types are on, and builds three lists: numeric columns to test-read, date columns by ordinal, and
 * mandatory or bounded columns by ordinal. One forward scan of every row then runs the read, date,
 * empty-value, code and range checks. The checks share a per-row list of unreadable columns, so
 * the later checks skip those columns. Separate queries then look for repeated ids and for rows
 * whose foreign keys match no parent row, each guarded by the cancel flag and wrapped in start and
 * end timing entries.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;
using System.Data.SqlClient;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using System.ComponentModel.Composition;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    /// <summary>
    /// Implementation of standard Pegasus Opera 3 company database checks
    /// </summary>
    partial class SqlServerCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        /// <summary>
        /// Checks work in progress(jwipr)
        /// </summary>
        private void ValidateTable_jwipr()
        {
            // Opens the phase that LogPhaseEnd closes at the bottom. Both calls sit outside the
            // table-exists test, so a database without this table still gets a phase entry, with
            // nothing inside it.
            HealthCheckerFeedback.LogPhaseStart("Table jwipr", "jwipr", "Work in Progress");
            
            // When the table is absent, nothing else runs: no column lookup, no scan, no duplicate
            // or orphan query. Only the phase start and end are logged.
            if (Database.DoesTableExist("jwipr"))
            {
                // This column list drives every later decision. A check is only set up for a
                // column found here, so a schema that lacks a column drops that check instead of
                // sending a query that would fail. The positions of names in this list are also
                // used as reader ordinals during the scan.
                var allFieldNames = Database.GetAllFieldNames("jwipr");
                // Holds the names of numeric columns that the scan reads as text only to see
                // whether the provider can convert the value. The outcome that matters is whether
                // the read throws, not the string it returns.
                var numericFields = new List<string>();

                // DoCheckRule is asked again for each column, so with InvalidValues off this list
                // stays empty and no read test runs. With it on, each column that exists is added
                // in the order written here.
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidValues) && allFieldNames.Contains("id")) numericFields.Add("id");
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidValues) && allFieldNames.Contains("jw_rate")) numericFields.Add("jw_rate");
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidValues) && allFieldNames.Contains("jw_csttype")) numericFields.Add("jw_csttype");
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidValues) && allFieldNames.Contains("jw_trtype")) numericFields.Add("jw_trtype");
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidValues) && allFieldNames.Contains("jw_qty")) numericFields.Add("jw_qty");
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidValues) && allFieldNames.Contains("jw_cstunit")) numericFields.Add("jw_cstunit");
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidValues) && allFieldNames.Contains("jw_value")) numericFields.Add("jw_value");
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidValues) && allFieldNames.Contains("jw_ohead")) numericFields.Add("jw_ohead");
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidValues) && allFieldNames.Contains("jw_year")) numericFields.Add("jw_year");
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidValues) && allFieldNames.Contains("jw_period")) numericFields.Add("jw_period");
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidValues) && allFieldNames.Contains("jw_wgper")) numericFields.Add("jw_wgper");
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidValues) && allFieldNames.Contains("jw_dcline")) numericFields.Add("jw_dcline");
                // jw_jclinid is read-tested here but has no case in the mandatory switch below.
                // Its only other use in this method is the orphan check against jcline.id.
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidValues) && allFieldNames.Contains("jw_jclinid")) numericFields.Add("jw_jclinid");

                // Pairs of reader ordinal and column name. The ordinal comes from GetArrayIndex on
                // the name list, so the scan relies on SELECT * returning the columns in the same
                // order as GetAllFieldNames lists them.
                var dateIndexes = new List<KeyValuePair<int, string>>();
                // A date column is added only when InvalidDates is on and the column exists.
                // datecreated and datemodified also go into the mandatory list, so one value in
                // either column can be checked twice: once for its age here and once for emptiness
                // in the switch.
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidDates) && allFieldNames.Contains("datecreated")) dateIndexes.Add(new(allFieldNames.GetArrayIndex("datecreated"), "datecreated"));
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidDates) && allFieldNames.Contains("datemodified")) dateIndexes.Add(new(allFieldNames.GetArrayIndex("datemodified"), "datemodified"));
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidDates) && allFieldNames.Contains("jw_trdate")) dateIndexes.Add(new(allFieldNames.GetArrayIndex("jw_trdate"), "jw_trdate"));
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidDates) && allFieldNames.Contains("sq_crdate")) dateIndexes.Add(new(allFieldNames.GetArrayIndex("sq_crdate"), "sq_crdate"));
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidDates) && allFieldNames.Contains("sq_amdate")) dateIndexes.Add(new(allFieldNames.GetArrayIndex("sq_amdate"), "sq_amdate"));

                
                // Unlike the two lists above, entries here don't depend on any rule switch; only
                // the column has to exist. Each switch case below tests its own rule (Mandatory,
                // Minimum, Maximum or DataRange) for every row, so a column can be in this list
                // and still have all its checks switched off.
                var mandatoryFields = new List<KeyValuePair<int, string>>();
                // The key is the reader ordinal. Every switch case reads its value by this
                // ordinal, while the case is picked by the name in Value.
                if (allFieldNames.Contains("id")) mandatoryFields.Add(new(allFieldNames.GetArrayIndex("id"), "id"));
                if (allFieldNames.Contains("datecreated")) mandatoryFields.Add(new(allFieldNames.GetArrayIndex("datecreated"), "datecreated"));
                if (allFieldNames.Contains("datemodified")) mandatoryFields.Add(new(allFieldNames.GetArrayIndex("datemodified"), "datemodified"));
                // state is checked for emptiness like the other columns. It is also read by name
                // on every row to decide whether empty-value findings on that row become warnings
                // instead of errors.
                if (allFieldNames.Contains("state")) mandatoryFields.Add(new(allFieldNames.GetArrayIndex("state"), "state"));
                // jw_cstdoc is the only text column in this list. Its case tests for null or an
                // empty string instead of zero.
                if (allFieldNames.Contains("jw_cstdoc")) mandatoryFields.Add(new(allFieldNames.GetArrayIndex("jw_cstdoc"), "jw_cstdoc"));
                if (allFieldNames.Contains("jw_rate")) mandatoryFields.Add(new(allFieldNames.GetArrayIndex("jw_rate"), "jw_rate"));
                if (allFieldNames.Contains("jw_csttype")) mandatoryFields.Add(new(allFieldNames.GetArrayIndex("jw_csttype"), "jw_csttype"));
                if (allFieldNames.Contains("jw_trtype")) mandatoryFields.Add(new(allFieldNames.GetArrayIndex("jw_trtype"), "jw_trtype"));
                if (allFieldNames.Contains("jw_qty")) mandatoryFields.Add(new(allFieldNames.GetArrayIndex("jw_qty"), "jw_qty"));
                if (allFieldNames.Contains("jw_cstunit")) mandatoryFields.Add(new(allFieldNames.GetArrayIndex("jw_cstunit"), "jw_cstunit"));
                if (allFieldNames.Contains("jw_value")) mandatoryFields.Add(new(allFieldNames.GetArrayIndex("jw_value"), "jw_value"));
                if (allFieldNames.Contains("jw_ohead")) mandatoryFields.Add(new(allFieldNames.GetArrayIndex("jw_ohead"), "jw_ohead"));
                if (allFieldNames.Contains("jw_year")) mandatoryFields.Add(new(allFieldNames.GetArrayIndex("jw_year"), "jw_year"));
                if (allFieldNames.Contains("jw_period")) mandatoryFields.Add(new(allFieldNames.GetArrayIndex("jw_period"), "jw_period"));
                if (allFieldNames.Contains("jw_wgper")) mandatoryFields.Add(new(allFieldNames.GetArrayIndex("jw_wgper"), "jw_wgper"));
                if (allFieldNames.Contains("jw_dcline")) mandatoryFields.Add(new(allFieldNames.GetArrayIndex("jw_dcline"), "jw_dcline"));
                
                
                // Creating this list of numeric fields requiring conversion is to prevents continual error messages popping up when a numeric value cannot
                // be read from a field which has an invalid value that cannot be parsed e.g. with an integer I have seen '9223372036854775808' occur!
                // The conversion to decimal further below can then ignore all of these fields
                var allErroneousFields = new List<string>();

                // Any existing mandatory column makes this true, so the full scan runs even when
                // InvalidValues and InvalidDates are both off and only the Mandatory or range
                // rules apply. If every list is empty, such as a table with none of the named
                // columns, the whole scan and its timing entry are skipped.
                if ((numericFields.Count > 0) || (dateIndexes.Count > 0) || (mandatoryFields.Count > 0))
                {
                    // Phase message shown before the single pass. The batch messages below add a
                    // number to this same text as the pass moves on.
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    // Starts the timing entry for the scan. The LogEndTime with the same key
                    // string after the reader block closes it, whether or not the reader could be
                    // opened.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.jwipr,Summary,Invalid values");

                    // Reads every column of every row in one forward-only pass. All the per-row
                    // checks share this one reader, so the table is read once however many rules
                    // are on.
                    var dreader = Database.GetDataReader("SELECT * FROM [jwipr]", "jwipr");

                    // A null reader means the query gave no result set. The scan is skipped, but
                    // the LogEndTime below still closes the timing entry.
                    if (dreader != null)
                    {
                        // Counts numeric-field reads, not rows: it goes up once for each column in
                        // numericFields on each row. With all 13 columns present, 7,692 rows give
                        // 99,996 reads, so the count reaches 100,000 on the fourth read of row
                        // 7,693, and a batch message appears about every 7,693 rows.
                        var recordCounter = 0;
                        // Stays true until the scan logs its first finding from a read,
                        // empty-value or range check, then stays false for the rest of the scan.
                        // It is passed to each table message as its last argument. Date messages
                        // pass true on their own and don't change it.
                        var firstRun = true;
                        var batchCounter = 0;
                        var fieldValue = string.Empty;

                        // The cancel flag is checked before each row, so a cancel ends the scan
                        // between rows, never part-way through one. The reader is still closed
                        // after the loop.
                        while (!HealthCheckerFeedback.Result.ProcessCancelled)
                        {
                            // Read returns false once the last row has been passed. Apart from a
                            // cancel, this is the only way out of the loop.
                            if (!dreader.Read())
                            {
                                break; // break out of the while loop when there is no more data
                            }
                            
                            // Made new for each row. It collects the columns whose read failed
                            // with InvalidOperationException on this row. The mandatory and range
                            // switch skips those columns, so one unconvertible value yields one
                            // read error, not a second finding when its value is read again.
                            var erroneousFields = new List<string>();
                            
      
                            // Runs once per row for each column in numericFields, so the read test
                            // covers every row of the table, not a sample.
                            foreach (var nf in numericFields)
                            {
                                try
                                {
                                    // ToString on the indexer makes the provider convert the
                                    // stored value. A decimal too large for .NET to hold throws
                                    // here instead of later inside GetDecimalSafe or the bound
                                    // checks.
                                    fieldValue = dreader[nf].ToString();
                                }
                                catch(InvalidOperationException ex)
                                {
                                    // Matches the provider's message prefix for a Decimal value it
                                    // cannot determine, and then gives the likely cause as an
                                    // oversized value. Any other InvalidOperationException is
                                    // reported with its own message text. Both branches go on to
                                    // mark the column unreadable.
                                    if (ex.Message.StartsWith("The provider could not determine the Decimal value")) HealthCheckerFeedback.LogTableError("jwipr", dreader, $"Cannot read value from 'jwipr.{nf}'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Unique ID", firstRun);
                                    else HealthCheckerFeedback.LogTableError("jwipr", dreader, $"Cannot read value from 'jwipr.{nf}'. Reason: {ex.Message}.", "id", "Unique ID", firstRun);
                                    // Marks the column unreadable for this row only. The switch
                                    // below then skips its empty-value, code and range checks, and
                                    // the next row starts with an empty list again.
                                    erroneousFields.Add(nf);
                                    // Flips only after a finding is logged, so the first finding
                                    // of the scan is the only one from this path sent with true.
                                    firstRun = false;
                                }
                                catch (Exception ex)
                                {
                                    // Any other exception type is reported, but the column is not
                                    // added to erroneousFields, so its later checks on this row
                                    // still run.
                                    HealthCheckerFeedback.LogTableError("jwipr", dreader, $"Cannot read value from 'jwipr.{nf}'. Reason: {ex.Message}.", "id", "Unique ID", firstRun);
                                    firstRun = false;
                                }

                                // Sits inside the field loop, which is why the count grows by the
                                // number of numeric columns per row, not by one per row.
                                recordCounter++;

                                // At exactly 100,000 the count resets to zero and the batch number
                                // goes up. For example, batch 1 is announced at the 100,000th read
                                // and batch 2 at the 200,000th.
                                if (recordCounter == 100000) {
                                    batchCounter++;
                                    HealthCheckerFeedback.LogPhaseMessage($"Checking for invalid values batch {batchCounter}");
                                    recordCounter = 0;
                                }

                            }

                            // Uses the ordinals stored in dateIndexes and does not consult
                            // erroneousFields. A null date is skipped, so only stored dates are
                            // tested.
                            foreach (var d in dateIndexes)
                            {
                                if (!dreader.IsDBNull(d.Key))
                                {
                                    // Only years before 1899 are examined further; years from 1899
                                    // on pass without a message. The value is read again just
                                    // below for the comparison and the message.
                                    if (dreader.GetDateTime(d.Key).Year < 1899)
                                    {
                                        var dt = dreader.GetDateTime(d.Key);
                                        // Splits the old dates into two bands. 31/12/1752 gives an
                                        // error, 01/06/1850 gives only a warning, and 01/01/1899
                                        // never reaches this test.
                                        if (dt.Year < 1753)
                                        {
                                            // these types of dates are invalid for SQL Server DATETIME fields - see https://learn.microsoft.com/en-us/sql/t-sql/data-types/datetime-transact-sql?view=sql-server-ver16
                                            HealthCheckerFeedback.LogTableError("jwipr", dreader, $"Invalid date '{dt:dd/MM/yyyy}' in field '{d.Value}'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                        }
                                        else
                                        {
                                            // these types of dates are technically valid but are most probably vestigial - log a warning only
                                            HealthCheckerFeedback.LogTableWarning("jwipr", dreader, $"Suspect date '{dt:dd/MM/yyyy}' in field '{d.Value}'. Very old date encountered.", "id", "Unique ID", true);
                                        }
                                    }
                                }
                            }
                            
                            
                            
                            
                            // check each mandatory field
                            var transStatus = allFieldNames.Contains("state") && dreader["state"].ToString() == "2";

                            // transStatus, computed just above, is true only when a state column
                            // exists and its value as text is "2". For such rows, empty-value
                            // findings are logged as warnings instead of errors. Code and range
                            // findings ignore it.
                            foreach (var m in mandatoryFields)
                            {
                                // Skips any column whose read already failed on this row, so
                                // GetInt32Safe, GetDecimalSafe and the bound comparisons are not
                                // run on a value the provider has rejected.
                                if (!erroneousFields.Contains(m.Value))
                                {
                                    // The switch is on the column name. Each case repeats its own
                                    // DoCheckRule test, so turning a rule off disables that part
                                    // for every row without changing the lists built above.
                                    switch (m.Value)
                                    {
                                        case "id":
                                            if (DoCheckRule(HealthCheckerRuleTypes.Mandatory))
                                            {
                                                // For id, null or 0 counts as empty. Any other
                                                // value, negative ones included, passes this test.
                                                if (dreader.IsDBNull(m.Key) || dreader.GetInt32Safe(m.Key) == 0)
                                                {
                                                    if (transStatus) HealthCheckerFeedback.LogTableWarning("jwipr", dreader, $"Field 'jwipr.{m.Value}' value is empty but should have a value", "id", "Unique ID", firstRun);
                                                    else HealthCheckerFeedback.LogTableError("jwipr", dreader, $"Field 'jwipr.{m.Value}' value is empty but should have a value", "id", "Unique ID", firstRun);
                                                    // Shared by the warning and error branches, so the
                                                    // first empty value found clears the flag whichever
                                                    // kind of finding it becomes.
                                                    firstRun = false;
                                                }
                                            }
                                            break;

                                        case "datecreated":
                                            if (DoCheckRule(HealthCheckerRuleTypes.Mandatory))
                                            {
                                                // An empty date is either null or equal to
                                                // VariantBlankDate, the blank-date value the class
                                                // holds. Any other date passes, even one the date
                                                // check above has already flagged as very old.
                                                if (dreader.IsDBNull(m.Key) || dreader.GetDateTime(m.Key) == VariantBlankDate)
                                                {
                                                    if (transStatus) HealthCheckerFeedback.LogTableWarning("jwipr", dreader, $"Field 'jwipr.{m.Value}' value is empty but should have a value", "id", "Unique ID", firstRun);
                                                    else HealthCheckerFeedback.LogTableError("jwipr", dreader, $"Field 'jwipr.{m.Value}' value is empty but should have a value", "id", "Unique ID", firstRun);
                                                    firstRun = false;
                                                }
                                            }
                                            break;

                                        case "datemodified":
                                            if (DoCheckRule(HealthCheckerRuleTypes.Mandatory))
                                            {
                                                // Same rule as datecreated: null or VariantBlankDate
                                                // counts as empty, and the state "2" rows turn the
                                                // finding into a warning.
                                                if (dreader.IsDBNull(m.Key) || dreader.GetDateTime(m.Key) == VariantBlankDate)
                                                {
                                                    if (transStatus) HealthCheckerFeedback.LogTableWarning("jwipr", dreader, $"Field 'jwipr.{m.Value}' value is empty but should have a value", "id", "Unique ID", firstRun);
                                                    else HealthCheckerFeedback.LogTableError("jwipr", dreader, $"Field 'jwipr.{m.Value}' value is empty but should have a value", "id", "Unique ID", firstRun);
                                                    firstRun = false;
                                                }
                                            }
                                            break;

                                        case "state":
                                            if (DoCheckRule(HealthCheckerRuleTypes.Mandatory))
                                            {
                                                // state is read as a 16-bit value. Null or 0 counts
                                                // as empty and any non-zero value passes. A row
                                                // whose state is "2" is never empty here, so this
                                                // finding is always an error.
                                                if (dreader.IsDBNull(m.Key) || dreader.GetInt16Safe(m.Key) == 0)
                                                {
                                                    if (transStatus) HealthCheckerFeedback.LogTableWarning("jwipr", dreader, $"Field 'jwipr.{m.Value}' value is empty but should have a value", "id", "Unique ID", firstRun);
                                                    else HealthCheckerFeedback.LogTableError("jwipr", dreader, $"Field 'jwipr.{m.Value}' value is empty but should have a value", "id", "Unique ID", firstRun);
                                                    firstRun = false;
                                                }
                                            }
                                            break;

                                        case "jw_cstdoc":
                                            if (DoCheckRule(HealthCheckerRuleTypes.Mandatory))
                                            {
                                                // For this text column, null or an empty string
                                                // counts as empty. Whether surrounding spaces count
                                                // depends on what GetStringSafe returns.
                                                if (dreader.IsDBNull(m.Key) || dreader.GetStringSafe(m.Key) == string.Empty)
                                                {
                                                    if (transStatus) HealthCheckerFeedback.LogTableWarning("jwipr", dreader, $"Field 'jwipr.{m.Value}' value is empty but should have a value", "id", "Unique ID", firstRun);
                                                    else HealthCheckerFeedback.LogTableError("jwipr", dreader, $"Field 'jwipr.{m.Value}' value is empty but should have a value", "id", "Unique ID", firstRun);
                                                    firstRun = false;
                                                }
                                            }
                                            break;

                                        case "jw_rate":
                                            // Every range check skips null and also skips a value
                                            // of exactly zero because of the != 0 test, so only
                                            // non-zero values can be reported. For jw_rate, -150
                                            // is below the minimum of -99 and 1000 is above the
                                            // maximum of 999, so each gives an error.
                                            if (DoCheckRule(HealthCheckerRuleTypes.Minimum))
                                            {
                                                if (!dreader.IsDBNull(m.Key))
                                                {
                                                    // The decimal is used for the zero test and in the
                                                    // message text. The comparison with the bound goes
                                                    // through FieldValueIsLess on the same column
                                                    // ordinal, not through this local value.
                                                    decimal fieldValueM = dreader.GetDecimalSafe(m.Key);
                                                    decimal fieldMinimum = new(-99);

                                                    if (fieldValueM != 0 && dreader.FieldValueIsLess(m.Key, fieldMinimum))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("jwipr", dreader, $"Field 'jwipr.{m.Value}' value '{fieldValueM}' is less than the allowed minimum value '{fieldMinimum}' that should be stored in the database field", "id", "Unique ID", firstRun);
                                                        firstRun = false;
                                                    }
                                                }
                                            }

                                            // Minimum and Maximum are separate rules, so either
                                            // bound can be checked alone. The value is fetched
                                            // again for each rule that is on.
                                            if (DoCheckRule(HealthCheckerRuleTypes.Maximum))
                                            {
                                                if (!dreader.IsDBNull(m.Key))
                                                {
                                                    decimal fieldValueM = dreader.GetDecimalSafe(m.Key);
                                                    decimal fieldMaximum = new(999);

                                                    if (fieldValueM != 0 && dreader.FieldValueIsGreater(m.Key, fieldMaximum))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("jwipr", dreader, $"Field 'jwipr.{m.Value}' value '{fieldValueM}' is greater than the allowed maximum value '{fieldMaximum}' that should be stored in the database field", "id", "Unique ID", firstRun);
                                                        firstRun = false;
                                                    }
                                                }
                                            }
                                            break;

                                        case "jw_csttype":
                                            // The code check and the bound checks run on their
                                            // own. 8 is not a listed code, so it draws a warning
                                            // only because it lies inside -9 to 99. 150 draws the
                                            // warning and also a maximum error.
                                            if (DoCheckRule(HealthCheckerRuleTypes.DataRange))
                                            {
                                                if (!dreader.IsDBNull(m.Key))
                                                {
                                                    decimal fieldValueM = dreader.GetDecimalSafe(m.Key);
                                                    // Only the eleven listed values are accepted.
                                                    // Anything else, negatives and fractions such as 1.5
                                                    // included, is reported, and nulls are skipped. This
                                                    // case has no zero exemption, so 0 is reported as an
                                                    // unrecognized code.
                                                    if (fieldValueM != 1 && fieldValueM != 2 && fieldValueM != 3 && fieldValueM != 4 && fieldValueM != 5 && fieldValueM != 6 && fieldValueM != 7 && fieldValueM != 11 && fieldValueM != 12 && fieldValueM != 13 && fieldValueM != 21)
                                                    {
                                                        // The list in the message is sorted as text, so 11,
                                                        // 12 and 13 follow 1, and 21 follows 2.
                                                        HealthCheckerFeedback.LogTableWarning("jwipr", dreader, $"Unrecognized code '{fieldValueM.ToKeyDisplayText()}' in field 'jwipr.{m.Value}'. Recognized codes are '1, 11, 12, 13, 2, 21, 3, 4, 5, 6, 7'", "id", "Unique ID", firstRun);
                                                        firstRun = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(HealthCheckerRuleTypes.Minimum))
                                            {
                                                if (!dreader.IsDBNull(m.Key))
                                                {
                                                    decimal fieldValueM = dreader.GetDecimalSafe(m.Key);
                                                    // Bound check for jw_csttype. Together with the
                                                    // maximum below, it allows -9 to 99 and reports
                                                    // anything beyond as an error.
                                                    decimal fieldMinimum = new(-9);

                                                    if (fieldValueM != 0 && dreader.FieldValueIsLess(m.Key, fieldMinimum))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("jwipr", dreader, $"Field 'jwipr.{m.Value}' value '{fieldValueM}' is less than the allowed minimum value '{fieldMinimum}' that should be stored in the database field", "id", "Unique ID", firstRun);
                                                        firstRun = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(HealthCheckerRuleTypes.Maximum))
                                            {
                                                if (!dreader.IsDBNull(m.Key))
                                                {
                                                    decimal fieldValueM = dreader.GetDecimalSafe(m.Key);
                                                    decimal fieldMaximum = new(99);

                                                    if (fieldValueM != 0 && dreader.FieldValueIsGreater(m.Key, fieldMaximum))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("jwipr", dreader, $"Field 'jwipr.{m.Value}' value '{fieldValueM}' is greater than the allowed maximum value '{fieldMaximum}' that should be stored in the database field", "id", "Unique ID", firstRun);
                                                        firstRun = false;
                                                    }
                                                }
                                            }
                                            break;

                                        case "jw_trtype":
                                            // Codes 1 to 6 are recognised and 0 is reported as
                                            // unrecognized. 7 draws a warning only. 10 draws the
                                            // warning and also an error against the maximum of 9.
                                            if (DoCheckRule(HealthCheckerRuleTypes.DataRange))
                                            {
                                                if (!dreader.IsDBNull(m.Key))
                                                {
                                                    decimal fieldValueM = dreader.GetDecimalSafe(m.Key);
                                                    if (fieldValueM != 1 && fieldValueM != 2 && fieldValueM != 3 && fieldValueM != 4 && fieldValueM != 5 && fieldValueM != 6)
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("jwipr", dreader, $"Unrecognized code '{fieldValueM.ToKeyDisplayText()}' in field 'jwipr.{m.Value}'. Recognized codes are '1, 2, 3, 4, 5, 6'", "id", "Unique ID", firstRun);
                                                        firstRun = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(HealthCheckerRuleTypes.Minimum))
                                            {
                                                if (!dreader.IsDBNull(m.Key))
                                                {
                                                    decimal fieldValueM = dreader.GetDecimalSafe(m.Key);
                                                    // With a minimum of 0 and zero itself skipped, only
                                                    // negative values such as -1 reach the report.
                                                    decimal fieldMinimum = 0;

                                                    if (fieldValueM != 0 && dreader.FieldValueIsLess(m.Key, fieldMinimum))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("jwipr", dreader, $"Field 'jwipr.{m.Value}' value '{fieldValueM}' is less than the allowed minimum value '{fieldMinimum}' that should be stored in the database field", "id", "Unique ID", firstRun);
                                                        firstRun = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(HealthCheckerRuleTypes.Maximum))
                                            {
                                                if (!dreader.IsDBNull(m.Key))
                                                {
                                                    decimal fieldValueM = dreader.GetDecimalSafe(m.Key);
                                                    decimal fieldMaximum = new(9);

                                                    if (fieldValueM != 0 && dreader.FieldValueIsGreater(m.Key, fieldMaximum))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("jwipr", dreader, $"Field 'jwipr.{m.Value}' value '{fieldValueM}' is greater than the allowed maximum value '{fieldMaximum}' that should be stored in the database field", "id", "Unique ID", firstRun);
                                                        firstRun = false;
                                                    }
                                                }
                                            }
                                            break;
                                            
                                            
                                        case "jw_qty":
                                            // jw_qty allows -999,999,999 up to 9,999,999,999, so
                                            // the upper bound has one more digit than the lower.
                                            // Both findings are errors.
                                            if (DoCheckRule(HealthCheckerRuleTypes.Minimum))
                                            {
                                                if (!dreader.IsDBNull(m.Key))
                                                {
                                                    decimal fieldValueM = dreader.GetDecimalSafe(m.Key);
                                                    decimal fieldMinimum = new(-999999999);

                                                    if (fieldValueM != 0 && dreader.FieldValueIsLess(m.Key, fieldMinimum))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("jwipr", dreader, $"Field 'jwipr.{m.Value}' value '{fieldValueM}' is less than the allowed minimum value '{fieldMinimum}' that should be stored in the database field", "id", "Unique ID", firstRun);
                                                        firstRun = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(HealthCheckerRuleTypes.Maximum))
                                            {
                                                if (!dreader.IsDBNull(m.Key))
                                                {
                                                    decimal fieldValueM = dreader.GetDecimalSafe(m.Key);
                                                    // 12,000,000,000 is above this bound and gives an
                                                    // error. Zero is never tested.
                                                    decimal fieldMaximum = new(9999999999);

                                                    if (fieldValueM != 0 && dreader.FieldValueIsGreater(m.Key, fieldMaximum))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("jwipr", dreader, $"Field 'jwipr.{m.Value}' value '{fieldValueM}' is greater than the allowed maximum value '{fieldMaximum}' that should be stored in the database field", "id", "Unique ID", firstRun);
                                                        firstRun = false;
                                                    }
                                                }
                                            }
                                            break;

                                        case "jw_cstunit":
                                            // jw_cstunit, jw_value and jw_ohead report
                                            // out-of-range values as warnings worded with
                                            // "expected". The other bounded columns log errors
                                            // worded with "allowed".
                                            if (DoCheckRule(HealthCheckerRuleTypes.Minimum))
                                            {
                                                if (!dreader.IsDBNull(m.Key))
                                                {
                                                    decimal fieldValueM = dreader.GetDecimalSafe(m.Key);
                                                    // jw_cstunit bounds are -9,999,999,999,999 and
                                                    // 99,999,999,999,999. For example,
                                                    // -10,000,000,000,000 draws the minimum warning.
                                                    decimal fieldMinimum = new(-9999999999999);

                                                    if (fieldValueM != 0 && dreader.FieldValueIsLess(m.Key, fieldMinimum))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("jwipr", dreader, $"Field 'jwipr.{m.Value}' value '{fieldValueM}' is less than the expected minimum value '{fieldMinimum}' for this field", "id", "Unique ID", firstRun);
                                                        firstRun = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(HealthCheckerRuleTypes.Maximum))
                                            {
                                                if (!dreader.IsDBNull(m.Key))
                                                {
                                                    decimal fieldValueM = dreader.GetDecimalSafe(m.Key);
                                                    decimal fieldMaximum = new(99999999999999);

                                                    if (fieldValueM != 0 && dreader.FieldValueIsGreater(m.Key, fieldMaximum))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("jwipr", dreader, $"Field 'jwipr.{ m.Value}' value '{ fieldValueM}' is greater than the expected maximum value '{ fieldMaximum}' for this field", "id", "Unique ID", firstRun);
                                                        firstRun = false;
                                                    }
                                                }
                                            }
                                            break;

                                        case "jw_value":
                                            // jw_value and jw_ohead share bounds of
                                            // -999,999,999,999 and 9,999,999,999,999, and both
                                            // report only warnings.
                                            if (DoCheckRule(HealthCheckerRuleTypes.Minimum))
                                            {
                                                if (!dreader.IsDBNull(m.Key))
                                                {
                                                    decimal fieldValueM = dreader.GetDecimalSafe(m.Key);
                                                    decimal fieldMinimum = new(-999999999999);

                                                    if (fieldValueM != 0 && dreader.FieldValueIsLess(m.Key, fieldMinimum))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("jwipr", dreader, $"Field 'jwipr.{m.Value}' value '{fieldValueM}' is less than the expected minimum value '{fieldMinimum}' for this field", "id", "Unique ID", firstRun);
                                                        firstRun = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(HealthCheckerRuleTypes.Maximum))
                                            {
                                                if (!dreader.IsDBNull(m.Key))
                                                {
                                                    decimal fieldValueM = dreader.GetDecimalSafe(m.Key);
                                                    decimal fieldMaximum = new(9999999999999);

                                                    if (fieldValueM != 0 && dreader.FieldValueIsGreater(m.Key, fieldMaximum))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("jwipr", dreader, $"Field 'jwipr.{m.Value}' value '{fieldValueM}' is greater than the expected maximum value '{fieldMaximum}' for this field", "id", "Unique ID", firstRun);
                                                        firstRun = false;
                                                    }
                                                }
                                            }
                                            break;

                                        case "jw_ohead":
                                            // Same bounds and warning level as jw_value.
                                            if (DoCheckRule(HealthCheckerRuleTypes.Minimum))
                                            {
                                                if (!dreader.IsDBNull(m.Key))
                                                {
                                                    decimal fieldValueM = dreader.GetDecimalSafe(m.Key);
                                                    decimal fieldMinimum = new(-999999999999);

                                                    if (fieldValueM != 0 && dreader.FieldValueIsLess(m.Key, fieldMinimum))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("jwipr", dreader, $"Field 'jwipr.{m.Value}' value '{fieldValueM}' is less than the expected minimum value '{fieldMinimum}' for this field", "id", "Unique ID", firstRun);
                                                        firstRun = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(HealthCheckerRuleTypes.Maximum))
                                            {
                                                if (!dreader.IsDBNull(m.Key))
                                                {
                                                    decimal fieldValueM = dreader.GetDecimalSafe(m.Key);
                                                    decimal fieldMaximum = new(9999999999999);

                                                    if (fieldValueM != 0 && dreader.FieldValueIsGreater(m.Key, fieldMaximum))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("jwipr", dreader, $"Field 'jwipr.{m.Value}' value '{fieldValueM}' is greater than the expected maximum value '{fieldMaximum}' for this field", "id", "Unique ID", firstRun);
                                                        firstRun = false;
                                                    }
                                                }
                                            }
                                            break;
                                            
                                            
                                        case "jw_year":
                                            // jw_year is held between -999 and 9999, with errors.
                                            // A year of 10000 is reported, while 0 passes because
                                            // zero is skipped.
                                            if (DoCheckRule(HealthCheckerRuleTypes.Minimum))
                                            {
                                                if (!dreader.IsDBNull(m.Key))
                                                {
                                                    decimal fieldValueM = dreader.GetDecimalSafe(m.Key);
                                                    decimal fieldMinimum = new(-999);

                                                    if (fieldValueM != 0 && dreader.FieldValueIsLess(m.Key, fieldMinimum))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("jwipr", dreader, $"Field 'jwipr.{m.Value}' value '{fieldValueM}' is less than the allowed minimum value '{fieldMinimum}' that should be stored in the database field", "id", "Unique ID", firstRun);
                                                        firstRun = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(HealthCheckerRuleTypes.Maximum))
                                            {
                                                if (!dreader.IsDBNull(m.Key))
                                                {
                                                    decimal fieldValueM = dreader.GetDecimalSafe(m.Key);
                                                    decimal fieldMaximum = new(9999);

                                                    if (fieldValueM != 0 && dreader.FieldValueIsGreater(m.Key, fieldMaximum))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("jwipr", dreader, $"Field 'jwipr.{m.Value}' value '{fieldValueM}' is greater than the allowed maximum value '{fieldMaximum}' that should be stored in the database field", "id", "Unique ID", firstRun);
                                                        firstRun = false;
                                                    }
                                                }
                                            }
                                            break;

                                        case "jw_period":
                                            // jw_period and jw_wgper both use -9 to 99. A period
                                            // of 100 or -10 gives an error.
                                            if (DoCheckRule(HealthCheckerRuleTypes.Minimum))
                                            {
                                                if (!dreader.IsDBNull(m.Key))
                                                {
                                                    decimal fieldValueM = dreader.GetDecimalSafe(m.Key);
                                                    decimal fieldMinimum = new(-9);

                                                    if (fieldValueM != 0 && dreader.FieldValueIsLess(m.Key, fieldMinimum))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("jwipr", dreader, $"Field 'jwipr.{m.Value}' value '{fieldValueM}' is less than the allowed minimum value '{fieldMinimum}' that should be stored in the database field", "id", "Unique ID", firstRun);
                                                        firstRun = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(HealthCheckerRuleTypes.Maximum))
                                            {
                                                if (!dreader.IsDBNull(m.Key))
                                                {
                                                    decimal fieldValueM = dreader.GetDecimalSafe(m.Key);
                                                    decimal fieldMaximum = new(99);

                                                    if (fieldValueM != 0 && dreader.FieldValueIsGreater(m.Key, fieldMaximum))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("jwipr", dreader, $"Field 'jwipr.{m.Value}' value '{fieldValueM}' is greater than the allowed maximum value '{fieldMaximum}' that should be stored in the database field", "id", "Unique ID", firstRun);
                                                        firstRun = false;
                                                    }
                                                }
                                            }
                                            break;

                                        case "jw_wgper":
                                            // Same bounds and error level as jw_period.
                                            if (DoCheckRule(HealthCheckerRuleTypes.Minimum))
                                            {
                                                if (!dreader.IsDBNull(m.Key))
                                                {
                                                    decimal fieldValueM = dreader.GetDecimalSafe(m.Key);
                                                    decimal fieldMinimum = new(-9);

                                                    if (fieldValueM != 0 && dreader.FieldValueIsLess(m.Key, fieldMinimum))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("jwipr", dreader, $"Field 'jwipr.{m.Value}' value '{fieldValueM}' is less than the allowed minimum value '{fieldMinimum}' that should be stored in the database field", "id", "Unique ID", firstRun);
                                                        firstRun = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(HealthCheckerRuleTypes.Maximum))
                                            {
                                                if (!dreader.IsDBNull(m.Key))
                                                {
                                                    decimal fieldValueM = dreader.GetDecimalSafe(m.Key);
                                                    decimal fieldMaximum = new(99);

                                                    if (fieldValueM != 0 && dreader.FieldValueIsGreater(m.Key, fieldMaximum))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("jwipr", dreader, $"Field 'jwipr.{m.Value}' value '{fieldValueM}' is greater than the allowed maximum value '{fieldMaximum}' that should be stored in the database field", "id", "Unique ID", firstRun);
                                                        firstRun = false;
                                                    }
                                                }
                                            }
                                            break;
                                            
                                            
                                        case "jw_dcline":
                                            // jw_dcline is held between -999,999 and 9,999,999,
                                            // with errors. For example, 10,000,000 is reported.
                                            if (DoCheckRule(HealthCheckerRuleTypes.Minimum))
                                            {
                                                if (!dreader.IsDBNull(m.Key))
                                                {
                                                    decimal fieldValueM = dreader.GetDecimalSafe(m.Key);
                                                    decimal fieldMinimum = new(-999999);

                                                    if (fieldValueM != 0 && dreader.FieldValueIsLess(m.Key, fieldMinimum))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("jwipr", dreader, $"Field 'jwipr.{m.Value}' value '{fieldValueM}' is less than the allowed minimum value '{fieldMinimum}' that should be stored in the database field", "id", "Unique ID", firstRun);
                                                        firstRun = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(HealthCheckerRuleTypes.Maximum))
                                            {
                                                if (!dreader.IsDBNull(m.Key))
                                                {
                                                    decimal fieldValueM = dreader.GetDecimalSafe(m.Key);
                                                    decimal fieldMaximum = new(9999999);

                                                    if (fieldValueM != 0 && dreader.FieldValueIsGreater(m.Key, fieldMaximum))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("jwipr", dreader, $"Field 'jwipr.{m.Value}' value '{fieldValueM}' is greater than the allowed maximum value '{fieldMaximum}' that should be stored in the database field", "id", "Unique ID", firstRun);
                                                        firstRun = false;
                                                    }
                                                }
                                            }
                                            break;
                                    }
                                }
                            }
                        }

                        // Closes the reader whether the loop ended after the last row or on a
                        // cancel, before any other query in this method opens a reader.
                        dreader.Close();
                        dreader = null;
                    }

                    // Closes the scan timing entry by the same key that LogStartTime used.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.jwipr,Summary,Invalid values");
                }
                
                // Runs only when the Duplicates rule is on. The timing pair is written even if the
                // cancel flag or a missing id column then skips the query.
                if (DoCheckRule(HealthCheckerRuleTypes.Duplicates))
                {
                    HealthCheckerFeedback.LogStartTime("DHC.Table.jwipr,Summary,Duplicates");
                    // Checked after LogStartTime, so a cancelled run or a table without id still
                    // records a start and an end for this check.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && allFieldNames.Contains("id"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

                        // The query returns one row for each id value stored more than once, so an
                        // id stored three times gives one finding, not three. The message shows
                        // that value through GetExpression on the id column.
                        var dreader = Database.GetDataReader("SELECT [id], count(*) FROM [jwipr] GROUP BY [id] HAVING count(*) > 1", "jwipr");
                        if (dreader != null)
                        {
                            // Here firstRun is a counter. The flag passed to LogTableError is true
                            // for the 1st row and again for the 100,001st, 200,001st and so on,
                            // because the counter goes back to 0 when it reaches 100,000.
                            var firstRun = 0;

                            while (dreader.Read())
                            {
                                HealthCheckerFeedback.LogTableError("jwipr", dreader, $"Duplicate values '{dreader.GetExpression("id")}' found in 'id'. This should be unique.", "id", "Unique ID", firstRun == 0);
                                firstRun++;
                                if (firstRun == 100000) firstRun = 0;
                            }

                            // Closed after the last duplicate row, before the orphan queries open
                            // readers of their own.
                            dreader.Close();
                            dreader = null;
                        }
                    }
                    HealthCheckerFeedback.LogEndTime("DHC.Table.jwipr,Summary,Duplicates");
                }

                // Each orphan check below needs this rule on, no cancel so far, the child columns
                // in jwipr and the matching parent columns. The cancel flag is read again before
                // each check, so a cancel skips all the checks that remain.
                if (DoCheckRule(HealthCheckerRuleTypes.ReferentialIntegrity))
                {
                    // jccost is joined on two columns, so both jw_ccode and jw_rate must exist in
                    // jwipr.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && allFieldNames.Contains("jw_ccode") && allFieldNames.Contains("jw_rate"))
                    {
                        HealthCheckerFeedback.LogStartTime("DHC.Table.jwipr,jccost,Orphans");
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");

                        // The parent's columns are looked up before the query. A parent table
                        // without the join columns skips this check without a message, while its
                        // timing pair is still logged.
                        var allFieldN = Database.GetAllFieldNames("jccost", "jwipr");
                        if (allFieldN.Contains("jo_ccode") && allFieldN.Contains("jo_rate")) {

                            // The LEFT OUTER JOIN keeps every child row, and a null parent
                            // jo_ccode marks rows with no parent matching both keys. The OR clause
                            // excludes only rows whose code is blank and whose rate is 0. Code
                            // 'ABC' with rate 0 and no matching jccost row is reported; a blank
                            // code with rate 0 is not.
                            var dreader = Database.GetDataReader("SELECT child.* FROM [jwipr] child LEFT OUTER JOIN [jccost] parent on child.[jw_ccode] = parent.[jo_ccode] and child.[jw_rate] = parent.[jo_rate] where parent.[jo_ccode] is null and (child.[jw_ccode] <> '' or child.[jw_rate] <> (0)) ", "jwipr");

                            if (dreader != null)
                            {
                                var firstRun = 0;
                                while (dreader.Read())
                                {
                                    // The missing key is shown as code and rate joined by '|',
                                    // each formatted by ToKeyDisplayText.
                                    HealthCheckerFeedback.LogTableError("jwipr", dreader, $"Referential integrity issue. No matching record can be found in 'jccost' for foreign key '{dreader["jw_ccode"].ToKeyDisplayText() + "|" + dreader["jw_rate"].ToKeyDisplayText()}'", "id", "Unique ID", firstRun == 0);
                                    firstRun++;
                                    // Same wrap as in the duplicate check: the flag is true for
                                    // the first row of each block of 100,000 findings.
                                    if (firstRun == 100000) firstRun = 0;
                                }

                                dreader.Close();
                                dreader = null;

                            }
                        }

                        HealthCheckerFeedback.LogEndTime("DHC.Table.jwipr,jccost,Orphans");
                    }

                    if (!HealthCheckerFeedback.Result.ProcessCancelled && allFieldNames.Contains("jw_cstdoc") && allFieldNames.Contains("jw_phase"))
                    {
                        HealthCheckerFeedback.LogStartTime("DHC.Table.jwipr,jchead,Orphans");
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");

                        var allFieldN = Database.GetAllFieldNames("jchead", "jwipr");
                        // Same pattern on jw_cstdoc and jw_phase against jchead. A row is checked
                        // when either of the two is non-blank.
                        if (allFieldN.Contains("jh_cstdoc") && allFieldN.Contains("jh_phase")) {

                            // Both keys are text, so blank strings mark the rows to skip. A row
                            // with a blank jw_cstdoc but a set jw_phase is still looked up and can
                            // be reported.
                            var dreader = Database.GetDataReader("SELECT child.* FROM [jwipr] child LEFT OUTER JOIN [jchead] parent on child.[jw_cstdoc] = parent.[jh_cstdoc] and child.[jw_phase] = parent.[jh_phase] where parent.[jh_cstdoc] is null and (child.[jw_cstdoc] <> '' or child.[jw_phase] <> '') ", "jwipr");

                            if (dreader != null)
                            {
                                var firstRun = 0;
                                while (dreader.Read())
                                {
                                    HealthCheckerFeedback.LogTableError("jwipr", dreader, $"Referential integrity issue. No matching record can be found in 'jchead' for foreign key '{dreader["jw_cstdoc"].ToKeyDisplayText() + "|" + dreader["jw_phase"].ToKeyDisplayText()}'", "id", "Unique ID", firstRun == 0);
                                    firstRun++;
                                    if (firstRun == 100000) firstRun = 0;
                                }

                                dreader.Close();
                                dreader = null;

                            }
                        }

                        HealthCheckerFeedback.LogEndTime("DHC.Table.jwipr,jchead,Orphans");
                    }

                    if (!HealthCheckerFeedback.Result.ProcessCancelled && allFieldNames.Contains("jw_pcode"))
                    {
                        HealthCheckerFeedback.LogStartTime("DHC.Table.jwipr,ppurch,Orphans");
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");

                        var allFieldN = Database.GetAllFieldNames("ppurch", "jwipr");
                        if (allFieldN.Contains("pp_acode")) {

                            // Single-column key: only rows with a non-blank jw_pcode are looked up
                            // in ppurch.pp_acode, and each row with no match gives one error.
                            var dreader = Database.GetDataReader("SELECT child.* FROM [jwipr] child LEFT OUTER JOIN [ppurch] parent on child.[jw_pcode] = parent.[pp_acode] where parent.[pp_acode] is null and (child.[jw_pcode] <> '') ", "jwipr");

                            if (dreader != null)
                            {
                                var firstRun = 0;
                                while (dreader.Read())
                                {
                                    HealthCheckerFeedback.LogTableError("jwipr", dreader, $"Referential integrity issue. No matching record can be found in 'ppurch' for foreign key '{dreader["jw_pcode"].ToKeyDisplayText()}'", "id", "Unique ID", firstRun == 0);
                                    firstRun++;
                                    if (firstRun == 100000) firstRun = 0;
                                }

                                dreader.Close();
                                dreader = null;

                            }
                        }

                        HealthCheckerFeedback.LogEndTime("DHC.Table.jwipr,ppurch,Orphans");
                    }

                    if (!HealthCheckerFeedback.Result.ProcessCancelled && allFieldNames.Contains("jw_placc"))
                    {
                        HealthCheckerFeedback.LogStartTime("DHC.Table.jwipr,pname,Orphans");
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");

                        var allFieldN = Database.GetAllFieldNames("pname", "jwipr");
                        if (allFieldN.Contains("pn_account")) {

                            // Single-column key: rows with a non-blank jw_placc must match
                            // pname.pn_account. Blank values are treated as no link.
                            var dreader = Database.GetDataReader("SELECT child.* FROM [jwipr] child LEFT OUTER JOIN [pname] parent on child.[jw_placc] = parent.[pn_account] where parent.[pn_account] is null and (child.[jw_placc] <> '') ", "jwipr");

                            if (dreader != null)
                            {
                                var firstRun = 0;
                                while (dreader.Read())
                                {
                                    HealthCheckerFeedback.LogTableError("jwipr", dreader, $"Referential integrity issue. No matching record can be found in 'pname' for foreign key '{dreader["jw_placc"].ToKeyDisplayText()}'", "id", "Unique ID", firstRun == 0);
                                    firstRun++;
                                    if (firstRun == 100000) firstRun = 0;
                                }

                                dreader.Close();
                                dreader = null;

                            }
                        }

                        HealthCheckerFeedback.LogEndTime("DHC.Table.jwipr,pname,Orphans");
                    }

                    if (!HealthCheckerFeedback.Result.ProcessCancelled && allFieldNames.Contains("jw_scode"))
                    {
                        HealthCheckerFeedback.LogStartTime("DHC.Table.jwipr,ssale,Orphans");
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");

                        var allFieldN = Database.GetAllFieldNames("ssale", "jwipr");
                        if (allFieldN.Contains("ss_acode")) {

                            // Single-column key: rows with a non-blank jw_scode must match
                            // ssale.ss_acode.
                            var dreader = Database.GetDataReader("SELECT child.* FROM [jwipr] child LEFT OUTER JOIN [ssale] parent on child.[jw_scode] = parent.[ss_acode] where parent.[ss_acode] is null and (child.[jw_scode] <> '') ", "jwipr");

                            if (dreader != null)
                            {
                                var firstRun = 0;
                                while (dreader.Read())
                                {
                                    HealthCheckerFeedback.LogTableError("jwipr", dreader, $"Referential integrity issue. No matching record can be found in 'ssale' for foreign key '{dreader["jw_scode"].ToKeyDisplayText()}'", "id", "Unique ID", firstRun == 0);
                                    firstRun++;
                                    if (firstRun == 100000) firstRun = 0;
                                }

                                dreader.Close();
                                dreader = null;

                            }
                        }

                        HealthCheckerFeedback.LogEndTime("DHC.Table.jwipr,ssale,Orphans");
                    }

                    if (!HealthCheckerFeedback.Result.ProcessCancelled && allFieldNames.Contains("jw_stref"))
                    {
                        HealthCheckerFeedback.LogStartTime("DHC.Table.jwipr,cname,Orphans");
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");

                        var allFieldN = Database.GetAllFieldNames("cname", "jwipr");
                        if (allFieldN.Contains("cn_ref")) {

                            // jw_stref is checked against cname.cn_ref on its own here. The cstwh
                            // check at the end tests it again together with jw_stwh.
                            var dreader = Database.GetDataReader("SELECT child.* FROM [jwipr] child LEFT OUTER JOIN [cname] parent on child.[jw_stref] = parent.[cn_ref] where parent.[cn_ref] is null and (child.[jw_stref] <> '') ", "jwipr");

                            if (dreader != null)
                            {
                                var firstRun = 0;
                                while (dreader.Read())
                                {
                                    HealthCheckerFeedback.LogTableError("jwipr", dreader, $"Referential integrity issue. No matching record can be found in 'cname' for foreign key '{dreader["jw_stref"].ToKeyDisplayText()}'", "id", "Unique ID", firstRun == 0);
                                    firstRun++;
                                    if (firstRun == 100000) firstRun = 0;
                                }

                                dreader.Close();
                                dreader = null;

                            }
                        }

                        HealthCheckerFeedback.LogEndTime("DHC.Table.jwipr,cname,Orphans");
                    }

                    if (!HealthCheckerFeedback.Result.ProcessCancelled && allFieldNames.Contains("jw_stwh"))
                    {
                        HealthCheckerFeedback.LogStartTime("DHC.Table.jwipr,cware,Orphans");
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");

                        var allFieldN = Database.GetAllFieldNames("cware", "jwipr");
                        if (allFieldN.Contains("cw_code")) {

                            // jw_stwh alone must match cware.cw_code. A row with a missing
                            // warehouse can be reported both here and by the cstwh check.
                            var dreader = Database.GetDataReader("SELECT child.* FROM [jwipr] child LEFT OUTER JOIN [cware] parent on child.[jw_stwh] = parent.[cw_code] where parent.[cw_code] is null and (child.[jw_stwh] <> '') ", "jwipr");

                            if (dreader != null)
                            {
                                var firstRun = 0;
                                while (dreader.Read())
                                {
                                    HealthCheckerFeedback.LogTableError("jwipr", dreader, $"Referential integrity issue. No matching record can be found in 'cware' for foreign key '{dreader["jw_stwh"].ToKeyDisplayText()}'", "id", "Unique ID", firstRun == 0);
                                    firstRun++;
                                    if (firstRun == 100000) firstRun = 0;
                                }

                                dreader.Close();
                                dreader = null;

                            }
                        }

                        HealthCheckerFeedback.LogEndTime("DHC.Table.jwipr,cware,Orphans");
                    }

                    if (!HealthCheckerFeedback.Result.ProcessCancelled && allFieldNames.Contains("jw_subcnt"))
                    {
                        HealthCheckerFeedback.LogStartTime("DHC.Table.jwipr,jscon,Orphans");
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");

                        var allFieldN = Database.GetAllFieldNames("jscon", "jwipr");
                        if (allFieldN.Contains("js_subcnt")) {

                            // Single-column key: rows with a non-blank jw_subcnt must match
                            // jscon.js_subcnt.
                            var dreader = Database.GetDataReader("SELECT child.* FROM [jwipr] child LEFT OUTER JOIN [jscon] parent on child.[jw_subcnt] = parent.[js_subcnt] where parent.[js_subcnt] is null and (child.[jw_subcnt] <> '') ", "jwipr");

                            if (dreader != null)
                            {
                                var firstRun = 0;
                                while (dreader.Read())
                                {
                                    HealthCheckerFeedback.LogTableError("jwipr", dreader, $"Referential integrity issue. No matching record can be found in 'jscon' for foreign key '{dreader["jw_subcnt"].ToKeyDisplayText()}'", "id", "Unique ID", firstRun == 0);
                                    firstRun++;
                                    if (firstRun == 100000) firstRun = 0;
                                }

                                dreader.Close();
                                dreader = null;

                            }
                        }

                        HealthCheckerFeedback.LogEndTime("DHC.Table.jwipr,jscon,Orphans");
                    }

                    if (!HealthCheckerFeedback.Result.ProcessCancelled && allFieldNames.Contains("jw_wgemp"))
                    {
                        HealthCheckerFeedback.LogStartTime("DHC.Table.jwipr,wname,Orphans");
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");

                        var allFieldN = Database.GetAllFieldNames("wname", "jwipr");
                        if (allFieldN.Contains("wn_ref")) {

                            // Single-column key: rows with a non-blank jw_wgemp must match
                            // wname.wn_ref.
                            var dreader = Database.GetDataReader("SELECT child.* FROM [jwipr] child LEFT OUTER JOIN [wname] parent on child.[jw_wgemp] = parent.[wn_ref] where parent.[wn_ref] is null and (child.[jw_wgemp] <> '') ", "jwipr");

                            if (dreader != null)
                            {
                                var firstRun = 0;
                                while (dreader.Read())
                                {
                                    HealthCheckerFeedback.LogTableError("jwipr", dreader, $"Referential integrity issue. No matching record can be found in 'wname' for foreign key '{dreader["jw_wgemp"].ToKeyDisplayText()}'", "id", "Unique ID", firstRun == 0);
                                    firstRun++;
                                    if (firstRun == 100000) firstRun = 0;
                                }

                                dreader.Close();
                                dreader = null;

                            }
                        }

                        HealthCheckerFeedback.LogEndTime("DHC.Table.jwipr,wname,Orphans");
                    }

                    if (!HealthCheckerFeedback.Result.ProcessCancelled && allFieldNames.Contains("jw_wgpay"))
                    {
                        HealthCheckerFeedback.LogStartTime("DHC.Table.jwipr,wpayd,Orphans");
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");

                        var allFieldN = Database.GetAllFieldNames("wpayd", "jwipr");
                        if (allFieldN.Contains("wy_cde")) {

                            // Single-column key: rows with a non-blank jw_wgpay must match
                            // wpayd.wy_cde.
                            var dreader = Database.GetDataReader("SELECT child.* FROM [jwipr] child LEFT OUTER JOIN [wpayd] parent on child.[jw_wgpay] = parent.[wy_cde] where parent.[wy_cde] is null and (child.[jw_wgpay] <> '') ", "jwipr");

                            if (dreader != null)
                            {
                                var firstRun = 0;
                                while (dreader.Read())
                                {
                                    HealthCheckerFeedback.LogTableError("jwipr", dreader, $"Referential integrity issue. No matching record can be found in 'wpayd' for foreign key '{dreader["jw_wgpay"].ToKeyDisplayText()}'", "id", "Unique ID", firstRun == 0);
                                    firstRun++;
                                    if (firstRun == 100000) firstRun = 0;
                                }

                                dreader.Close();
                                dreader = null;

                            }
                        }

                        HealthCheckerFeedback.LogEndTime("DHC.Table.jwipr,wpayd,Orphans");
                    }

                    if (!HealthCheckerFeedback.Result.ProcessCancelled && allFieldNames.Contains("jw_jclinid"))
                    {
                        HealthCheckerFeedback.LogStartTime("DHC.Table.jwipr,jcline,Orphans");
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");

                        var allFieldN = Database.GetAllFieldNames("jcline", "jwipr");
                        // The parent key is jcline's own id column, so this check needs jcline to
                        // have id, not a prefixed column.
                        if (allFieldN.Contains("id")) {

                            // Numeric key: a jw_jclinid of 0 is treated as no link and skipped.
                            // Any other value, negatives included, must equal some jcline.id.
                            var dreader = Database.GetDataReader("SELECT child.* FROM [jwipr] child LEFT OUTER JOIN [jcline] parent on child.[jw_jclinid] = parent.[id] where parent.[id] is null and (child.[jw_jclinid] <> (0)) ", "jwipr");

                            if (dreader != null)
                            {
                                var firstRun = 0;
                                while (dreader.Read())
                                {
                                    HealthCheckerFeedback.LogTableError("jwipr", dreader, $"Referential integrity issue. No matching record can be found in 'jcline' for foreign key '{dreader["jw_jclinid"].ToKeyDisplayText()}'", "id", "Unique ID", firstRun == 0);
                                    firstRun++;
                                    if (firstRun == 100000) firstRun = 0;
                                }

                                dreader.Close();
                                dreader = null;

                            }
                        }

                        HealthCheckerFeedback.LogEndTime("DHC.Table.jwipr,jcline,Orphans");
                    }

                    if (!HealthCheckerFeedback.Result.ProcessCancelled && allFieldNames.Contains("jw_stref") && allFieldNames.Contains("jw_stwh"))
                    {
                        HealthCheckerFeedback.LogStartTime("DHC.Table.jwipr,cstwh,Orphans");
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");

                        var allFieldN = Database.GetAllFieldNames("cstwh", "jwipr"); 
                        // Both cs_ref and cs_whar must exist in cstwh, because the join matches a
                        // child row on both columns at once.
                        if (allFieldN.Contains("cs_ref") && allFieldN.Contains("cs_whar")) {

                            // This check uses AND where jccost and jchead use OR. Both jw_stref
                            // and jw_stwh must be non-blank, so a row with only one of them set is
                            // not looked up in cstwh.
                            var dreader = Database.GetDataReader("SELECT child.* FROM [jwipr] child LEFT OUTER JOIN [cstwh] parent on child.[jw_stref] = parent.[cs_ref] and child.[jw_stwh] = parent.[cs_whar] where parent.[cs_ref] is null and (child.[jw_stref] <> '' and child.[jw_stwh] <> '') ", "jwipr");

                            if (dreader != null)
                            {
                                var firstRun = 0;
                                while (dreader.Read())
                                {
                                    // The key in the message is jw_stref and jw_stwh joined by
                                    // '|', in the same column order as the join.
                                    HealthCheckerFeedback.LogTableError("jwipr", dreader, $"Referential integrity issue. No matching record can be found in 'cstwh' for foreign key '{dreader["jw_stref"].ToKeyDisplayText() + "|" + dreader["jw_stwh"].ToKeyDisplayText()}'", "id", "Unique ID", firstRun == 0);
                                    firstRun++;
                                    if (firstRun == 100000) firstRun = 0;
                                }

                                dreader.Close();
                                dreader = null;

                            }
                        }

                        HealthCheckerFeedback.LogEndTime("DHC.Table.jwipr,cstwh,Orphans");
                    }

                    // Logged whenever the ReferentialIntegrity rule is on, even if the cancel flag
                    // or missing columns skipped every single orphan check above.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.jwipr,Orphans");
                }
            }
            
            
            // Reached whether the table existed or not, and after a cancel as well, so each
            // LogPhaseStart above is balanced.
            HealthCheckerFeedback.LogPhaseEnd();
        }
    }
}
