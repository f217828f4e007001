/*
 * Validates the phead table of a FoxPro company database and reports each problem it finds through
 * HealthCheckerFeedback, as one table step of the partial FoxproCompanyDatabaseHealthChecker
 * class. The single method first checks which of its known columns exist in this table and queues
 * checks for them. It then streams every record once through an OleDb reader to find numbers the
 * provider cannot read, very old dates, blank required fields, out-of-range numbers and
 * unrecognized codes. After that it runs grouped queries for duplicate ph_trref and id values, and
 * left outer join queries for ph_suptype, ph_account and ph_fcurr values that have no parent row
 * in plook, pname or zxchg. Each check runs only when DoCheckRule enables its rule type, and
 * cancellation stops the record scan and skips the later queries.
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
        /// Runs the phead checks in a fixed order: invalid values, then duplicates, then orphans.
        /// It returns nothing, and every finding goes to HealthCheckerFeedback as an error or a
        /// warning. Each column name is tested against the live table before it is used, so a
        /// column missing from this database is skipped rather than causing a failed read.
        /// DoCheckRule is asked again before each individual check.
        /// </summary>
        private void ValidateTable_phead()
        {
            // Opens the phase that LogPhaseEnd closes at the end of the method. The phase is
            // opened and closed even when the table does not exist, so every run records a phead
            // phase.
            HealthCheckerFeedback.LogPhaseStart("Table phead", "phead", "PIR Header");

            // When the table is missing there is nothing to check, and control goes straight to
            // LogPhaseEnd.
            if (Database.DoesTableExist("phead"))
            {
                // These column names, fetched once, drive every later choice: which checks get
                // queued, which reader ordinal each column is read at, and whether the state,
                // ph_trref, id and foreign key columns can be used at all.
                string[] allFields = Database.GetAllFieldNames("phead");
                // Holds up to 15 numeric columns whose raw value is read as text during the scan,
                // only to catch values the provider cannot return. The list stays empty when the
                // InvalidValue rule is off, and then no read test and no batch progress message
                // happen.
                var decimalFields = new List<string>();
                // Each of the following lines uses the same pattern: a column is queued only when
                // the InvalidValue rule is on and the column exists in this table. A column is
                // added at most once, because each name appears on only one line.
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidValue) && allFields.Contains("id")) decimalFields.Add("id");
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidValue) && allFields.Contains("ph_set1day")) decimalFields.Add("ph_set1day");
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidValue) && allFields.Contains("ph_set1")) decimalFields.Add("ph_set1");
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidValue) && allFields.Contains("ph_set2day")) decimalFields.Add("ph_set2day");
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidValue) && allFields.Contains("ph_set2")) decimalFields.Add("ph_set2");
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidValue) && allFields.Contains("ph_fcrate")) decimalFields.Add("ph_fcrate");
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidValue) && allFields.Contains("ph_fcdec")) decimalFields.Add("ph_fcdec");
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidValue) && allFields.Contains("ph_fcval")) decimalFields.Add("ph_fcval");
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidValue) && allFields.Contains("ph_fcmval")) decimalFields.Add("ph_fcmval");
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidValue) && allFields.Contains("ph_trvalue")) decimalFields.Add("ph_trvalue");
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidValue) && allFields.Contains("ph_mval")) decimalFields.Add("ph_mval");
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidValue) && allFields.Contains("ph_vatval")) decimalFields.Add("ph_vatval");
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidValue) && allFields.Contains("ph_mvat")) decimalFields.Add("ph_mvat");
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidValue) && allFields.Contains("ph_vatset1")) decimalFields.Add("ph_vatset1");
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidValue) && allFields.Contains("ph_vatset2")) decimalFields.Add("ph_vatset2");

                // Pairs each of up to 8 date columns with its reader ordinal. The ordinal is the
                // column's index in allFields plus one, because the scan query selects RecNo() as
                // recno ahead of *, which moves every table column one place to the right. For
                // example, a datecreated at index 2 in allFields is read at ordinal 3.
                var dateTimeFields = new List<KeyValuePair<int, string>>();
                // The +1 offset only lines up if GetAllFieldNames lists the columns in the same
                // order that * returns them; the checks below read by ordinal, not by name.
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidDate) && allFields.Contains("datecreated")) dateTimeFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("datecreated") + 1, "datecreated"));
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidDate) && allFields.Contains("datemodified")) dateTimeFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("datemodified") + 1, "datemodified"));
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidDate) && allFields.Contains("ph_trdate")) dateTimeFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("ph_trdate") + 1, "ph_trdate"));
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidDate) && allFields.Contains("ph_taxdate")) dateTimeFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("ph_taxdate") + 1, "ph_taxdate"));
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidDate) && allFields.Contains("ph_dueday")) dateTimeFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("ph_dueday") + 1, "ph_dueday"));
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidDate) && allFields.Contains("ph_audate")) dateTimeFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("ph_audate") + 1, "ph_audate"));
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidDate) && allFields.Contains("sq_crdate")) dateTimeFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("sq_crdate") + 1, "sq_crdate"));
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidDate) && allFields.Contains("ph_assdate")) dateTimeFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("ph_assdate") + 1, "ph_assdate"));

                // Lists up to 19 columns for the blank, range and code checks in the switch below.
                // Unlike the two lists above, a column is added whenever it exists, whatever rules
                // are on, and each switch case tests its own rule before doing any work.
                var tableFields = new List<KeyValuePair<int, string>>();
                // Every name added here has its own case in the switch below, so any column added
                // to this list also needs a case, or it passes through the switch unchecked.
                if (allFields.Contains("id")) tableFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("id") + 1, "id"));
                if (allFields.Contains("datecreated")) tableFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("datecreated") + 1, "datecreated"));
                if (allFields.Contains("datemodified")) tableFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("datemodified") + 1, "datemodified"));
                if (allFields.Contains("state")) tableFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("state") + 1, "state"));
                if (allFields.Contains("ph_set1day")) tableFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("ph_set1day") + 1, "ph_set1day"));
                if (allFields.Contains("ph_set1")) tableFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("ph_set1") + 1, "ph_set1"));
                if (allFields.Contains("ph_set2day")) tableFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("ph_set2day") + 1, "ph_set2day"));
                if (allFields.Contains("ph_set2")) tableFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("ph_set2") + 1, "ph_set2"));
                if (allFields.Contains("ph_trtype")) tableFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("ph_trtype") + 1, "ph_trtype"));
                if (allFields.Contains("ph_fcrate")) tableFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("ph_fcrate") + 1, "ph_fcrate"));
                if (allFields.Contains("ph_fcdec")) tableFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("ph_fcdec") + 1, "ph_fcdec"));
                if (allFields.Contains("ph_fcval")) tableFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("ph_fcval") + 1, "ph_fcval"));
                if (allFields.Contains("ph_fcmval")) tableFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("ph_fcmval") + 1, "ph_fcmval"));
                if (allFields.Contains("ph_trvalue")) tableFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("ph_trvalue") + 1, "ph_trvalue"));
                if (allFields.Contains("ph_mval")) tableFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("ph_mval") + 1, "ph_mval"));
                if (allFields.Contains("ph_vatval")) tableFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("ph_vatval") + 1, "ph_vatval"));
                if (allFields.Contains("ph_mvat")) tableFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("ph_mvat") + 1, "ph_mvat"));
                if (allFields.Contains("ph_vatset1")) tableFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("ph_vatset1") + 1, "ph_vatset1"));
                if (allFields.Contains("ph_vatset2")) tableFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("ph_vatset2") + 1, "ph_vatset2"));

                // The scan runs only when at least one list has something to check. Because
                // tableFields gets every known column that exists, in practice the scan runs
                // whenever any of those 19 columns is present.
                if ((decimalFields.Count > 0) || (dateTimeFields.Count > 0) || tableFields.Count > 0)
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    // The same label is passed to LogEndTime after the scan, so the two calls have
                    // to keep matching text for this summary step to be timed.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.phead,Summary,Invalid values");
                    // The recno column puts the FoxPro record number on every row, with all the
                    // table columns after it. The same reader is passed to each logging call, so
                    // every finding is reported against the row being read at the time.
                    OleDbDataReader checkFieldValuesReader = Database.GetDataReader("SELECT RecNo() as recno, * FROM phead", "phead");
                    // A null reader means the query did not run. The whole scan is then skipped,
                    // but the end time below is still logged.
                    if (checkFieldValuesReader != null)
                    {
                        // Counts decimal field reads, not records: it goes up once for each queued
                        // decimal column on each row. With all 15 decimal columns queued, the
                        // 100,000th read falls on row 6,667 (100,000 / 15 rounded up). With no
                        // decimal columns queued, it never moves and no batch message is logged.
                        int invalidRecordCounter = 0;
                        // Passed as the last argument of the logging calls in the value scan. It
                        // starts true, is set false after the first finding logged through it, and
                        // is never set back, so only the first such call in the whole scan gets
                        // true. The date findings pass true on their own and leave this flag as it
                        // is.
                        bool isFirstRecordWithIssue = true;
                        // Numbers the progress messages. It only ever goes up, so the messages
                        // read batch 1, batch 2 and so on for the whole scan.
                        int progressMessageBatch = 0;
                        string value = string.Empty;

                        // Cancellation is checked before each row is read, so a cancel takes
                        // effect at the next row and control still reaches the Close call after
                        // the loop.
                        while ((!HealthCheckerFeedback.Result.ProcessCancelled) && checkFieldValuesReader.Read())
                        {
                            // Collects the columns in this row whose read threw
                            // InvalidOperationException, so that the switch below leaves them
                            // alone. It is made new for each row, so a failure in one row does not
                            // hide that column in later rows.
                            var invalidValueFields = new List<string>();

                            // Tries each queued decimal column in turn. The text that comes back
                            // is not checked; only whether the provider can produce a value at
                            // all.
                            foreach (string fieldName in decimalFields)
                            {
                                try
                                {
                                    value = checkFieldValuesReader[fieldName].ToString(); // Don't try to convert value as some values are stored as binary
                                }
                                catch (InvalidOperationException ex)
                                {
                                    // This provider message is replaced by a plainer explanation
                                    // that the stored value is probably too large for the column.
                                    // Any other InvalidOperationException is logged with its own
                                    // message. Both are logged as errors and identified by
                                    // ph_trref.
                                    if (ex.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("phead", checkFieldValuesReader, "Cannot read value from 'phead." + fieldName + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "ph_trref", "Our Reference", isFirstRecordWithIssue);
                                    else
                                        HealthCheckerFeedback.LogTableError("phead", checkFieldValuesReader, "Cannot read value from 'phead." + fieldName + "'. Reason: " + ex.Message + ".", "ph_trref", "Our Reference", isFirstRecordWithIssue);
                                    
                                    // Marking the column here stops the range checks below from
                                    // reading the same unreadable value again through
                                    // GetDecimalSafe in this row.
                                    invalidValueFields.Add(fieldName);
                                    isFirstRecordWithIssue = false;
                                }
                                catch (Exception ex)
                                {
                                    // Other exceptions are logged the same way, but the column is
                                    // not added to invalidValueFields, so the switch below still
                                    // reads and checks it.
                                    HealthCheckerFeedback.LogTableError("phead", checkFieldValuesReader, "Cannot read value from 'phead." + fieldName + "'. Reason: " + ex.Message + ".", "ph_trref", "Our Reference", isFirstRecordWithIssue);
                                    isFirstRecordWithIssue = false;
                                }

                                // Runs after every decimal read, whether the read worked or
                                // failed, so the count tracks reads attempted.
                                invalidRecordCounter++;
                                // At 100,000 reads a numbered progress message is logged and the
                                // counter goes back to zero, so a message follows every 100,000
                                // reads until the scan ends.
                                if (invalidRecordCounter == 100000)
                                {
                                    progressMessageBatch++;
                                    HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", progressMessageBatch));
                                    invalidRecordCounter = 0;
                                }
                            }

                            // Date checks use the ordinals worked out before the scan, and columns
                            // listed in invalidValueFields do not affect them.
                            foreach (KeyValuePair<int, string> fieldIndexAndName in dateTimeFields)
                            {
                                // Null dates are skipped, and only years before 1899 go on to the
                                // next test. Any date in 1899 or later passes without a finding.
                                if (!checkFieldValuesReader.IsDBNull(fieldIndexAndName.Key) && (checkFieldValuesReader.GetDateTime(fieldIndexAndName.Key).Year < 1899))
                                {
                                    // GetDateTime is read a second time here to hold the date for
                                    // the year test and the message text.
                                    DateTime rDate = checkFieldValuesReader.GetDateTime(fieldIndexAndName.Key);
                                    // Years before 1753 are errors, and years from 1753 to 1898
                                    // are warnings. For example 15/06/1752 gives an error,
                                    // 01/01/1753 and 01/01/1800 give warnings, and 31/12/1899
                                    // gives nothing. These findings are identified by id rather
                                    // than by ph_trref, and the message prints the date as
                                    // day/month/year.
                                    if (rDate.Year < 1753)
                                        HealthCheckerFeedback.LogTableError("phead", checkFieldValuesReader, "Invalid date '" + rDate.ToString("dd/MM/yyyy") + "' in field '" + fieldIndexAndName.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("phead", checkFieldValuesReader, "Suspect date '" + rDate.ToString("dd/MM/yyyy") + "' in field '" + fieldIndexAndName.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                }
                            }

                            // A record whose state prints as the text 2 counts as voided. For such
                            // records the blank-value findings in the switch become warnings
                            // instead of errors. When the table has no state column, the first
                            // test is false, the state column is never read, and no record counts
                            // as voided.
                            var isRecordVoided = allFields.Contains("state") && (checkFieldValuesReader["state"].ToString() == "2");

                            // Columns whose read failed on this row are filtered out. The rest are
                            // checked in the order they were added to tableFields.
                            foreach (var fieldIndexAndName in tableFields.Where(x => !invalidValueFields.Contains(x.Value)))
                            {
                                // Each case handles one name from tableFields. Every case starts
                                // with its own DoCheckRule test, so turning a rule off skips that
                                // case's work for every row.
                                switch (fieldIndexAndName.Value)
                                {
                                    case "id":
                                        // The blank test for id runs only when the BlankValue rule
                                        // is on.
                                        if (DoCheckRule(HealthCheckerRuleTypes.BlankValue))
                                        {
                                            // A null id is always blank. A zero id counts as blank
                                            // only outside a pre-migration health check, so before
                                            // migration a zero id passes and only a null id is
                                            // reported.
                                            if (checkFieldValuesReader.IsDBNull(fieldIndexAndName.Key) || (checkFieldValuesReader.GetDecimalSafe(fieldIndexAndName.Key) == decimal.Zero && !IsPreMigrationHealthCheck))
                                            {
                                                // Voided records get a warning and all others get an
                                                // error, with the same message text in both cases.
                                                if (isRecordVoided)
                                                    HealthCheckerFeedback.LogTableWarning("phead", checkFieldValuesReader, "Field 'phead.id' value is empty but should have a value", "ph_trref", "Our Reference", isFirstRecordWithIssue);
                                                else
                                                    HealthCheckerFeedback.LogTableError("phead", checkFieldValuesReader, "Field 'phead.id' value is empty but should have a value", "ph_trref", "Our Reference", isFirstRecordWithIssue);

                                                // Cleared after whichever of the two logging calls
                                                // ran, so later findings in the scan pass false.
                                                isFirstRecordWithIssue = false;
                                            }
                                        }
                                        break;

                                    case "datecreated":
                                        // The blank test for datecreated also depends only on the
                                        // BlankValue rule.
                                        if (DoCheckRule(HealthCheckerRuleTypes.BlankValue))
                                        {
                                            // A null value and a value equal to VariantBlankDate
                                            // both count as empty. This reads the column by
                                            // ordinal, so it uses the same +1 position as the date
                                            // list.
                                            if (checkFieldValuesReader.IsDBNull(fieldIndexAndName.Key) || checkFieldValuesReader.GetDateTime(fieldIndexAndName.Key) == VariantBlankDate)
                                            {
                                                if (isRecordVoided)
                                                    HealthCheckerFeedback.LogTableWarning("phead", checkFieldValuesReader, "Field 'phead.datecreated' value is empty but should have a value", "ph_trref", "Our Reference", isFirstRecordWithIssue);
                                                else
                                                    HealthCheckerFeedback.LogTableError("phead", checkFieldValuesReader, "Field 'phead.datecreated' value is empty but should have a value", "ph_trref", "Our Reference", isFirstRecordWithIssue);

                                                isFirstRecordWithIssue = false;
                                            }
                                        }
                                        break;

                                    case "datemodified":
                                        // The datemodified check follows the same steps as
                                        // datecreated.
                                        if (DoCheckRule(HealthCheckerRuleTypes.BlankValue))
                                        {
                                            // Null or VariantBlankDate counts as empty, and a
                                            // voided record only gets a warning.
                                            if (checkFieldValuesReader.IsDBNull(fieldIndexAndName.Key) || checkFieldValuesReader.GetDateTime(fieldIndexAndName.Key) == VariantBlankDate)
                                            {
                                                if (isRecordVoided)
                                                    HealthCheckerFeedback.LogTableWarning("phead", checkFieldValuesReader, "Field 'phead.datemodified' value is empty but should have a value", "ph_trref", "Our Reference", isFirstRecordWithIssue);
                                                else
                                                    HealthCheckerFeedback.LogTableError("phead", checkFieldValuesReader, "Field 'phead.datemodified' value is empty but should have a value", "ph_trref", "Our Reference", isFirstRecordWithIssue);

                                                isFirstRecordWithIssue = false;
                                            }
                                        }
                                        break;

                                    case "state":
                                        // The blank test for state runs under the same BlankValue
                                        // rule as the other blank tests.
                                        if (DoCheckRule(HealthCheckerRuleTypes.BlankValue))
                                        {
                                            // A null or zero state counts as blank. A null state
                                            // prints as an empty string in the voided test above,
                                            // so a null state is never treated as voided and is
                                            // always reported as an error.
                                            if (checkFieldValuesReader.IsDBNull(fieldIndexAndName.Key) || checkFieldValuesReader.GetInt16Safe(fieldIndexAndName.Key) == 0)
                                            {
                                                if (isRecordVoided)
                                                    HealthCheckerFeedback.LogTableWarning("phead", checkFieldValuesReader, "Field 'phead.state' value is empty but should have a value", "ph_trref", "Our Reference", isFirstRecordWithIssue);
                                                else
                                                    HealthCheckerFeedback.LogTableError("phead", checkFieldValuesReader, "Field 'phead.state' value is empty but should have a value", "ph_trref", "Our Reference", isFirstRecordWithIssue);

                                                isFirstRecordWithIssue = false;
                                            }
                                        }
                                        break;

                                    case "ph_set1day":
                                        // ph_set1day is limited to -9 to 99, and a value outside
                                        // either bound is an error. Zero is never reported,
                                        // because both bound checks skip a zero value.
                                        if (DoCheckRule(HealthCheckerRuleTypes.MinRange))
                                        {
                                            if (!checkFieldValuesReader.IsDBNull(fieldIndexAndName.Key))
                                            {
                                                // The value is read through GetDecimalSafe only for
                                                // the message text. The comparison itself is made by
                                                // FieldValueIsLess on the reader's column at the
                                                // same ordinal.
                                                decimal value10249 = checkFieldValuesReader.GetDecimalSafe(fieldIndexAndName.Key);
                                                // Holds the lower bound here, while the variable
                                                // with the same name in the MaxRange block below
                                                // holds the upper bound.
                                                decimal maxValue10249 = new decimal(-9);
                                                // Worked example: -12 is not zero and is below -9,
                                                // so it is logged. -9 equals the bound and passes. A
                                                // stored 0 is skipped before any comparison.
                                                if ((value10249 != decimal.Zero) && checkFieldValuesReader.FieldValueIsLess(fieldIndexAndName.Key, maxValue10249))
                                                {
                                                    HealthCheckerFeedback.LogTableError("phead", checkFieldValuesReader, string.Format("Field 'phead.ph_set1day' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field", value10249, maxValue10249), "ph_trref", "Our Reference", isFirstRecordWithIssue);
                                                    isFirstRecordWithIssue = false;
                                                }
                                            }
                                        }
                                        // The MaxRange check is separate from MinRange, so either
                                        // one can be turned off alone.
                                        if (DoCheckRule(HealthCheckerRuleTypes.MaxRange))
                                        {
                                            if (!checkFieldValuesReader.IsDBNull(fieldIndexAndName.Key))
                                            {
                                                decimal value10249 = checkFieldValuesReader.GetDecimalSafe(fieldIndexAndName.Key);
                                                // Upper bound. For example 100 is logged as above
                                                // 99, while 99 itself passes.
                                                decimal maxValue10249 = new decimal(99);
                                                // The zero test here does nothing for this bound,
                                                // since zero is already below 99; it matters for the
                                                // lower bounds and is kept the same in every range
                                                // check.
                                                if ((value10249 != decimal.Zero) && checkFieldValuesReader.FieldValueIsGreater(fieldIndexAndName.Key, maxValue10249))
                                                {
                                                    HealthCheckerFeedback.LogTableError("phead", checkFieldValuesReader, string.Format("Field 'phead.ph_set1day' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field", value10249, maxValue10249), "ph_trref", "Our Reference", isFirstRecordWithIssue);
                                                    isFirstRecordWithIssue = false;
                                                }
                                            }
                                        }
                                        break;

                                    case "ph_set1":
                                        // ph_set1 gives only warnings, and only when it falls
                                        // outside -999,999,999 to 9,999,999,999. Zero is skipped
                                        // as in the other range checks.
                                        if (DoCheckRule(HealthCheckerRuleTypes.MinRange))
                                        {
                                            if (!checkFieldValuesReader.IsDBNull(fieldIndexAndName.Key))
                                            {
                                                decimal value10251 = checkFieldValuesReader.GetDecimalSafe(fieldIndexAndName.Key);
                                                // For example -1,000,000,000 is below this bound and
                                                // gets a warning, while -999,999,999 passes.
                                                decimal maxValue10251 = new decimal(-999999999);
                                                if ((value10251 != decimal.Zero) && checkFieldValuesReader.FieldValueIsLess(fieldIndexAndName.Key, maxValue10251))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("phead", checkFieldValuesReader, string.Format("Field 'phead.ph_set1' value '{0}' is less than the expected minimum value '{1}' for this field", value10251, maxValue10251), "ph_trref", "Our Reference", isFirstRecordWithIssue);
                                                    isFirstRecordWithIssue = false;
                                                }
                                            }
                                        }
                                        // The upper check reads the value again instead of reusing
                                        // the one above, because each block declares its own local
                                        // value.
                                        if (DoCheckRule(HealthCheckerRuleTypes.MaxRange))
                                        {
                                            if (!checkFieldValuesReader.IsDBNull(fieldIndexAndName.Key))
                                            {
                                                decimal value10251 = checkFieldValuesReader.GetDecimalSafe(fieldIndexAndName.Key);
                                                // 9,999,999,999 does not fit in an int, so this
                                                // literal is a long and the decimal is built from
                                                // the long overload. A value of 10,000,000,000 would
                                                // get a warning.
                                                decimal maxValue10251 = new decimal(9999999999);
                                                if ((value10251 != decimal.Zero) && checkFieldValuesReader.FieldValueIsGreater(fieldIndexAndName.Key, maxValue10251))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("phead", checkFieldValuesReader, string.Format("Field 'phead.ph_set1' value '{0}' is greater than the expected maximum value '{1}' for this field", value10251, maxValue10251), "ph_trref", "Our Reference", isFirstRecordWithIssue);
                                                    isFirstRecordWithIssue = false;
                                                }
                                            }
                                        }
                                        break;

                                    case "ph_set2day":
                                        // ph_set2day uses the same -9 to 99 error bounds as
                                        // ph_set1day.
                                        if (DoCheckRule(HealthCheckerRuleTypes.MinRange))
                                        {
                                            if (!checkFieldValuesReader.IsDBNull(fieldIndexAndName.Key))
                                            {
                                                decimal value10503 = checkFieldValuesReader.GetDecimalSafe(fieldIndexAndName.Key);
                                                // For example -10 is logged as an error, while -9
                                                // and 0 pass.
                                                decimal maxValue10503 = new decimal(-9);
                                                if ((value10503 != decimal.Zero) && checkFieldValuesReader.FieldValueIsLess(fieldIndexAndName.Key, maxValue10503))
                                                {
                                                    HealthCheckerFeedback.LogTableError("phead", checkFieldValuesReader, string.Format("Field 'phead.ph_set2day' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field", value10503, maxValue10503), "ph_trref", "Our Reference", isFirstRecordWithIssue);
                                                    isFirstRecordWithIssue = false;
                                                }
                                            }
                                        }
                                        // Upper bound for ph_set2day, again reported as an error.
                                        if (DoCheckRule(HealthCheckerRuleTypes.MaxRange))
                                        {
                                            if (!checkFieldValuesReader.IsDBNull(fieldIndexAndName.Key))
                                            {
                                                decimal value10503 = checkFieldValuesReader.GetDecimalSafe(fieldIndexAndName.Key);
                                                // For example 120 is logged as above 99, while 45
                                                // passes.
                                                decimal maxValue10503 = new decimal(99);
                                                if ((value10503 != decimal.Zero) && checkFieldValuesReader.FieldValueIsGreater(fieldIndexAndName.Key, maxValue10503))
                                                {
                                                    HealthCheckerFeedback.LogTableError("phead", checkFieldValuesReader, string.Format("Field 'phead.ph_set2day' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field", value10503, maxValue10503), "ph_trref", "Our Reference", isFirstRecordWithIssue);
                                                    isFirstRecordWithIssue = false;
                                                }
                                            }
                                        }
                                        break;

                                    case "ph_set2":
                                        // ph_set2 uses the same warning bounds as ph_set1, from
                                        // -999,999,999 to 9,999,999,999.
                                        if (DoCheckRule(HealthCheckerRuleTypes.MinRange))
                                        {
                                            if (!checkFieldValuesReader.IsDBNull(fieldIndexAndName.Key))
                                            {
                                                decimal value10505 = checkFieldValuesReader.GetDecimalSafe(fieldIndexAndName.Key);
                                                // For example -2,000,000,000 gets a warning as below
                                                // this bound.
                                                decimal maxValue10505 = new decimal(-999999999);
                                                if ((value10505 != decimal.Zero) && checkFieldValuesReader.FieldValueIsLess(fieldIndexAndName.Key, maxValue10505))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("phead", checkFieldValuesReader, string.Format("Field 'phead.ph_set2' value '{0}' is less than the expected minimum value '{1}' for this field", value10505, maxValue10505), "ph_trref", "Our Reference", isFirstRecordWithIssue);
                                                    isFirstRecordWithIssue = false;
                                                }
                                            }
                                        }
                                        // The upper check for ph_set2 gives a warning too, not an
                                        // error.
                                        if (DoCheckRule(HealthCheckerRuleTypes.MaxRange))
                                        {
                                            if (!checkFieldValuesReader.IsDBNull(fieldIndexAndName.Key))
                                            {
                                                decimal value10505 = checkFieldValuesReader.GetDecimalSafe(fieldIndexAndName.Key);
                                                // A value of 12,000,000,000 is above this bound and
                                                // gets a warning.
                                                decimal maxValue10505 = new decimal(9999999999);
                                                if ((value10505 != decimal.Zero) && checkFieldValuesReader.FieldValueIsGreater(fieldIndexAndName.Key, maxValue10505))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("phead", checkFieldValuesReader, string.Format("Field 'phead.ph_set2' value '{0}' is greater than the expected maximum value '{1}' for this field", value10505, maxValue10505), "ph_trref", "Our Reference", isFirstRecordWithIssue);
                                                    isFirstRecordWithIssue = false;
                                                }
                                            }
                                        }
                                        break;

                                    case "ph_trtype":
                                        // The code check runs only when the UnrecognizedCode rule
                                        // is on. A null value is skipped rather than reported.
                                        if (DoCheckRule(HealthCheckerRuleTypes.UnrecognizedCode))
                                        {
                                            if (!checkFieldValuesReader.IsDBNull(fieldIndexAndName.Key))
                                            {
                                                string value10761 = checkFieldValuesReader.GetStringSafe(fieldIndexAndName.Key);
                                                if (value10761 != "I" && value10761 != "C")
                                                {
                                                    // ToKeyDisplayText formats the unrecognized value
                                                    // for the message, which also lists the accepted
                                                    // codes.
                                                    HealthCheckerFeedback.LogTableWarning("phead", checkFieldValuesReader, "Unrecognized code '" + value10761.ToKeyDisplayText() + "' in field 'phead." + fieldIndexAndName.Value + "'. Recognized codes are 'C, I'", "ph_trref", "Our Reference", isFirstRecordWithIssue);
                                                    isFirstRecordWithIssue = false;
                                                }
                                            }
                                        }
                                        break;

                                    case "ph_fcrate":
                                        // ph_fcrate only gets warnings, and only for values
                                        // outside -9,999,999,999 to 99,999,999,999.
                                        if (DoCheckRule(HealthCheckerRuleTypes.MinRange))
                                        {
                                            if (!checkFieldValuesReader.IsDBNull(fieldIndexAndName.Key))
                                            {
                                                decimal value10766 = checkFieldValuesReader.GetDecimalSafe(fieldIndexAndName.Key);
                                                // For example -10,000,000,000 is below this bound
                                                // and gets a warning.
                                                decimal maxValue10766 = new decimal(-9999999999);
                                                if ((value10766 != decimal.Zero) && checkFieldValuesReader.FieldValueIsLess(fieldIndexAndName.Key, maxValue10766))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("phead", checkFieldValuesReader, string.Format("Field 'phead.ph_fcrate' value '{0}' is less than the expected minimum value '{1}' for this field", value10766, maxValue10766), "ph_trref", "Our Reference", isFirstRecordWithIssue);
                                                    isFirstRecordWithIssue = false;
                                                }
                                            }
                                        }
                                        // Upper bound check for ph_fcrate, also a warning.
                                        if (DoCheckRule(HealthCheckerRuleTypes.MaxRange))
                                        {
                                            if (!checkFieldValuesReader.IsDBNull(fieldIndexAndName.Key))
                                            {
                                                decimal value10766 = checkFieldValuesReader.GetDecimalSafe(fieldIndexAndName.Key);
                                                // 100,000,000,000 is above this bound and gets a
                                                // warning, while 99,999,999,999 passes.
                                                decimal maxValue10766 = new decimal(99999999999);
                                                if ((value10766 != decimal.Zero) && checkFieldValuesReader.FieldValueIsGreater(fieldIndexAndName.Key, maxValue10766))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("phead", checkFieldValuesReader, string.Format("Field 'phead.ph_fcrate' value '{0}' is greater than the expected maximum value '{1}' for this field", value10766, maxValue10766), "ph_trref", "Our Reference", isFirstRecordWithIssue);
                                                    isFirstRecordWithIssue = false;
                                                }
                                            }
                                        }
                                        break;

                                    case "ph_fcdec":
                                        // ph_fcdec is limited to 0 to 9, and a value outside
                                        // either bound is an error.
                                        if (DoCheckRule(HealthCheckerRuleTypes.MinRange))
                                        {
                                            if (!checkFieldValuesReader.IsDBNull(fieldIndexAndName.Key))
                                            {
                                                decimal value10767 = checkFieldValuesReader.GetDecimalSafe(fieldIndexAndName.Key);
                                                // With a lower bound of zero and zero values
                                                // skipped, any negative value such as -1 is
                                                // reported, while 0 itself never is.
                                                decimal maxValue10767 = 0M;
                                                if ((value10767 != decimal.Zero) && checkFieldValuesReader.FieldValueIsLess(fieldIndexAndName.Key, maxValue10767))
                                                {
                                                    HealthCheckerFeedback.LogTableError("phead", checkFieldValuesReader, string.Format("Field 'phead.ph_fcdec' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field", value10767, maxValue10767), "ph_trref", "Our Reference", isFirstRecordWithIssue);
                                                    isFirstRecordWithIssue = false;
                                                }
                                            }
                                        }
                                        // Upper bound check for ph_fcdec, also an error.
                                        if (DoCheckRule(HealthCheckerRuleTypes.MaxRange))
                                        {
                                            if (!checkFieldValuesReader.IsDBNull(fieldIndexAndName.Key))
                                            {
                                                decimal value10767 = checkFieldValuesReader.GetDecimalSafe(fieldIndexAndName.Key);
                                                // For example 10 is logged as above 9, while 2
                                                // passes.
                                                decimal maxValue10767 = new decimal(9);
                                                if ((value10767 != decimal.Zero) && checkFieldValuesReader.FieldValueIsGreater(fieldIndexAndName.Key, maxValue10767))
                                                {
                                                    HealthCheckerFeedback.LogTableError("phead", checkFieldValuesReader, string.Format("Field 'phead.ph_fcdec' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field", value10767, maxValue10767), "ph_trref", "Our Reference", isFirstRecordWithIssue);
                                                    isFirstRecordWithIssue = false;
                                                }
                                            }
                                        }
                                        break;

                                    case "ph_fcval":
                                        // ph_fcval gets errors outside -9,999,999,999 to
                                        // 99,999,999,999. These are the same bounds that only lead
                                        // to warnings for ph_fcrate.
                                        if (DoCheckRule(HealthCheckerRuleTypes.MinRange))
                                        {
                                            if (!checkFieldValuesReader.IsDBNull(fieldIndexAndName.Key))
                                            {
                                                decimal value10768 = checkFieldValuesReader.GetDecimalSafe(fieldIndexAndName.Key);
                                                // For example -10,000,000,000 is logged as an error.
                                                decimal maxValue10768 = new decimal(-9999999999);
                                                if ((value10768 != decimal.Zero) && checkFieldValuesReader.FieldValueIsLess(fieldIndexAndName.Key, maxValue10768))
                                                {
                                                    HealthCheckerFeedback.LogTableError("phead", checkFieldValuesReader, string.Format("Field 'phead.ph_fcval' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field", value10768, maxValue10768), "ph_trref", "Our Reference", isFirstRecordWithIssue);
                                                    isFirstRecordWithIssue = false;
                                                }
                                            }
                                        }
                                        // Upper bound check for ph_fcval, also an error.
                                        if (DoCheckRule(HealthCheckerRuleTypes.MaxRange))
                                        {
                                            if (!checkFieldValuesReader.IsDBNull(fieldIndexAndName.Key))
                                            {
                                                decimal value10768 = checkFieldValuesReader.GetDecimalSafe(fieldIndexAndName.Key);
                                                // 100,000,000,000 is above this bound and is logged,
                                                // while 99,999,999,999 passes.
                                                decimal maxValue10768 = new decimal(99999999999);
                                                if ((value10768 != decimal.Zero) && checkFieldValuesReader.FieldValueIsGreater(fieldIndexAndName.Key, maxValue10768))
                                                {
                                                    HealthCheckerFeedback.LogTableError("phead", checkFieldValuesReader, string.Format("Field 'phead.ph_fcval' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field", value10768, maxValue10768), "ph_trref", "Our Reference", isFirstRecordWithIssue);
                                                    isFirstRecordWithIssue = false;
                                                }
                                            }
                                        }
                                        break;

                                    case "ph_fcmval":
                                        // ph_fcmval uses the same error bounds as ph_fcval.
                                        if (DoCheckRule(HealthCheckerRuleTypes.MinRange))
                                        {
                                            if (!checkFieldValuesReader.IsDBNull(fieldIndexAndName.Key))
                                            {
                                                decimal value10770 = checkFieldValuesReader.GetDecimalSafe(fieldIndexAndName.Key);
                                                // For example -10,000,000,000 is logged as an error.
                                                decimal maxValue10770 = new decimal(-9999999999);
                                                if ((value10770 != decimal.Zero) && checkFieldValuesReader.FieldValueIsLess(fieldIndexAndName.Key, maxValue10770))
                                                {
                                                    HealthCheckerFeedback.LogTableError("phead", checkFieldValuesReader, string.Format("Field 'phead.ph_fcmval' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field", value10770, maxValue10770), "ph_trref", "Our Reference", isFirstRecordWithIssue);
                                                    isFirstRecordWithIssue = false;
                                                }
                                            }
                                        }
                                        if (DoCheckRule(HealthCheckerRuleTypes.MaxRange))
                                        {
                                            if (!checkFieldValuesReader.IsDBNull(fieldIndexAndName.Key))
                                            {
                                                decimal value10770 = checkFieldValuesReader.GetDecimalSafe(fieldIndexAndName.Key);
                                                // For example 100,000,000,000 is logged as an error.
                                                decimal maxValue10770 = new decimal(99999999999);
                                                if ((value10770 != decimal.Zero) && checkFieldValuesReader.FieldValueIsGreater(fieldIndexAndName.Key, maxValue10770))
                                                {
                                                    HealthCheckerFeedback.LogTableError("phead", checkFieldValuesReader, string.Format("Field 'phead.ph_fcmval' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field", value10770, maxValue10770), "ph_trref", "Our Reference", isFirstRecordWithIssue);
                                                    isFirstRecordWithIssue = false;
                                                }
                                            }
                                        }
                                        break;

                                    case "ph_trvalue":
                                        // ph_trvalue gets warnings outside -99,999,999,999 to
                                        // 999,999,999,999.
                                        if (DoCheckRule(HealthCheckerRuleTypes.MinRange))
                                        {
                                            if (!checkFieldValuesReader.IsDBNull(fieldIndexAndName.Key))
                                            {
                                                decimal value11053 = checkFieldValuesReader.GetDecimalSafe(fieldIndexAndName.Key);
                                                // For example -100,000,000,000 gets a warning, while
                                                // -99,999,999,999 passes.
                                                decimal maxValue11053 = new decimal(-99999999999);
                                                if ((value11053 != decimal.Zero) && checkFieldValuesReader.FieldValueIsLess(fieldIndexAndName.Key, maxValue11053))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("phead", checkFieldValuesReader, string.Format("Field 'phead.ph_trvalue' value '{0}' is less than the expected minimum value '{1}' for this field", value11053, maxValue11053), "ph_trref", "Our Reference", isFirstRecordWithIssue);
                                                    isFirstRecordWithIssue = false;
                                                }
                                            }
                                        }
                                        // Upper bound check for ph_trvalue, also a warning.
                                        if (DoCheckRule(HealthCheckerRuleTypes.MaxRange))
                                        {
                                            if (!checkFieldValuesReader.IsDBNull(fieldIndexAndName.Key))
                                            {
                                                decimal value11053 = checkFieldValuesReader.GetDecimalSafe(fieldIndexAndName.Key);
                                                // For example 1,000,000,000,000 gets a warning as
                                                // above 999,999,999,999.
                                                decimal maxValue11053 = new decimal(999999999999);
                                                if ((value11053 != decimal.Zero) && checkFieldValuesReader.FieldValueIsGreater(fieldIndexAndName.Key, maxValue11053))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("phead", checkFieldValuesReader, string.Format("Field 'phead.ph_trvalue' value '{0}' is greater than the expected maximum value '{1}' for this field", value11053, maxValue11053), "ph_trref", "Our Reference", isFirstRecordWithIssue);
                                                    isFirstRecordWithIssue = false;
                                                }
                                            }
                                        }
                                        break;

                                    case "ph_mval":
                                        // ph_mval uses the same warning bounds as ph_trvalue.
                                        if (DoCheckRule(HealthCheckerRuleTypes.MinRange))
                                        {
                                            if (!checkFieldValuesReader.IsDBNull(fieldIndexAndName.Key))
                                            {
                                                decimal value11059 = checkFieldValuesReader.GetDecimalSafe(fieldIndexAndName.Key);
                                                // For example -100,000,000,000 gets a warning.
                                                decimal maxValue11059 = new decimal(-99999999999);
                                                if ((value11059 != decimal.Zero) && checkFieldValuesReader.FieldValueIsLess(fieldIndexAndName.Key, maxValue11059))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("phead", checkFieldValuesReader, string.Format("Field 'phead.ph_mval' value '{0}' is less than the expected minimum value '{1}' for this field", value11059, maxValue11059), "ph_trref", "Our Reference", isFirstRecordWithIssue);
                                                    isFirstRecordWithIssue = false;
                                                }
                                            }
                                        }
                                        if (DoCheckRule(HealthCheckerRuleTypes.MaxRange))
                                        {
                                            if (!checkFieldValuesReader.IsDBNull(fieldIndexAndName.Key))
                                            {
                                                decimal value11059 = checkFieldValuesReader.GetDecimalSafe(fieldIndexAndName.Key);
                                                // For example 1,000,000,000,000 gets a warning.
                                                decimal maxValue11059 = new decimal(999999999999);
                                                if ((value11059 != decimal.Zero) && checkFieldValuesReader.FieldValueIsGreater(fieldIndexAndName.Key, maxValue11059))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("phead", checkFieldValuesReader, string.Format("Field 'phead.ph_mval' value '{0}' is greater than the expected maximum value '{1}' for this field", value11059, maxValue11059), "ph_trref", "Our Reference", isFirstRecordWithIssue);
                                                    isFirstRecordWithIssue = false;
                                                }
                                            }
                                        }
                                        break;

                                    case "ph_vatval":
                                        // ph_vatval uses the same warning bounds as ph_trvalue.
                                        if (DoCheckRule(HealthCheckerRuleTypes.MinRange))
                                        {
                                            if (!checkFieldValuesReader.IsDBNull(fieldIndexAndName.Key))
                                            {
                                                decimal value11060 = checkFieldValuesReader.GetDecimalSafe(fieldIndexAndName.Key);
                                                // For example -100,000,000,000 gets a warning.
                                                decimal maxValue11060 = new decimal(-99999999999);
                                                if ((value11060 != decimal.Zero) && checkFieldValuesReader.FieldValueIsLess(fieldIndexAndName.Key, maxValue11060))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("phead", checkFieldValuesReader, string.Format("Field 'phead.ph_vatval' value '{0}' is less than the expected minimum value '{1}' for this field", value11060, maxValue11060), "ph_trref", "Our Reference", isFirstRecordWithIssue);
                                                    isFirstRecordWithIssue = false;
                                                }
                                            }
                                        }
                                        if (DoCheckRule(HealthCheckerRuleTypes.MaxRange))
                                        {
                                            if (!checkFieldValuesReader.IsDBNull(fieldIndexAndName.Key))
                                            {
                                                decimal value11060 = checkFieldValuesReader.GetDecimalSafe(fieldIndexAndName.Key);
                                                // For example 1,000,000,000,000 gets a warning.
                                                decimal maxValue11060 = new decimal(999999999999);
                                                if ((value11060 != decimal.Zero) && checkFieldValuesReader.FieldValueIsGreater(fieldIndexAndName.Key, maxValue11060))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("phead", checkFieldValuesReader, string.Format("Field 'phead.ph_vatval' value '{0}' is greater than the expected maximum value '{1}' for this field", value11060, maxValue11060), "ph_trref", "Our Reference", isFirstRecordWithIssue);
                                                    isFirstRecordWithIssue = false;
                                                }
                                            }
                                        }
                                        break;

                                    case "ph_mvat":
                                        // ph_mvat uses the same warning bounds as ph_trvalue.
                                        if (DoCheckRule(HealthCheckerRuleTypes.MinRange))
                                        {
                                            if (!checkFieldValuesReader.IsDBNull(fieldIndexAndName.Key))
                                            {
                                                decimal value11062 = checkFieldValuesReader.GetDecimalSafe(fieldIndexAndName.Key);
                                                // For example -100,000,000,000 gets a warning.
                                                decimal maxValue11062 = new decimal(-99999999999);
                                                if ((value11062 != decimal.Zero) && checkFieldValuesReader.FieldValueIsLess(fieldIndexAndName.Key, maxValue11062))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("phead", checkFieldValuesReader, string.Format("Field 'phead.ph_mvat' value '{0}' is less than the expected minimum value '{1}' for this field", value11062, maxValue11062), "ph_trref", "Our Reference", isFirstRecordWithIssue);
                                                    isFirstRecordWithIssue = false;
                                                }
                                            }
                                        }
                                        if (DoCheckRule(HealthCheckerRuleTypes.MaxRange))
                                        {
                                            if (!checkFieldValuesReader.IsDBNull(fieldIndexAndName.Key))
                                            {
                                                decimal value11062 = checkFieldValuesReader.GetDecimalSafe(fieldIndexAndName.Key);
                                                // For example 1,000,000,000,000 gets a warning.
                                                decimal maxValue11062 = new decimal(999999999999);
                                                if ((value11062 != decimal.Zero) && checkFieldValuesReader.FieldValueIsGreater(fieldIndexAndName.Key, maxValue11062))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("phead", checkFieldValuesReader, string.Format("Field 'phead.ph_mvat' value '{0}' is greater than the expected maximum value '{1}' for this field", value11062, maxValue11062), "ph_trref", "Our Reference", isFirstRecordWithIssue);
                                                    isFirstRecordWithIssue = false;
                                                }
                                            }
                                        }
                                        break;

                                    case "ph_vatset1":
                                        // ph_vatset1 gets warnings outside -999,999,999,999 to
                                        // 9,999,999,999,999, the widest range in this method.
                                        if (DoCheckRule(HealthCheckerRuleTypes.MinRange))
                                        {
                                            if (!checkFieldValuesReader.IsDBNull(fieldIndexAndName.Key))
                                            {
                                                decimal value11063 = checkFieldValuesReader.GetDecimalSafe(fieldIndexAndName.Key);
                                                // For example -1,000,000,000,000 gets a warning,
                                                // while -999,999,999,999 passes.
                                                decimal maxValue11063 = new decimal(-999999999999);
                                                if ((value11063 != decimal.Zero) && checkFieldValuesReader.FieldValueIsLess(fieldIndexAndName.Key, maxValue11063))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("phead", checkFieldValuesReader, string.Format("Field 'phead.ph_vatset1' value '{0}' is less than the expected minimum value '{1}' for this field", value11063, maxValue11063), "ph_trref", "Our Reference", isFirstRecordWithIssue);
                                                    isFirstRecordWithIssue = false;
                                                }
                                            }
                                        }
                                        if (DoCheckRule(HealthCheckerRuleTypes.MaxRange))
                                        {
                                            if (!checkFieldValuesReader.IsDBNull(fieldIndexAndName.Key))
                                            {
                                                decimal value11063 = checkFieldValuesReader.GetDecimalSafe(fieldIndexAndName.Key);
                                                // For example 10,000,000,000,000 gets a warning as
                                                // above this bound.
                                                decimal maxValue11063 = new decimal(9999999999999);
                                                if ((value11063 != decimal.Zero) && checkFieldValuesReader.FieldValueIsGreater(fieldIndexAndName.Key, maxValue11063))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("phead", checkFieldValuesReader, string.Format("Field 'phead.ph_vatset1' value '{0}' is greater than the expected maximum value '{1}' for this field", value11063, maxValue11063), "ph_trref", "Our Reference", isFirstRecordWithIssue);
                                                    isFirstRecordWithIssue = false;
                                                }
                                            }
                                        }
                                        break;

                                    case "ph_vatset2":
                                        // ph_vatset2 uses the same warning bounds as ph_vatset1.
                                        if (DoCheckRule(HealthCheckerRuleTypes.MinRange))
                                        {
                                            if (!checkFieldValuesReader.IsDBNull(fieldIndexAndName.Key))
                                            {
                                                decimal value11065 = checkFieldValuesReader.GetDecimalSafe(fieldIndexAndName.Key);
                                                // For example -1,000,000,000,000 gets a warning.
                                                decimal maxValue11065 = new decimal(-999999999999);
                                                if ((value11065 != decimal.Zero) && checkFieldValuesReader.FieldValueIsLess(fieldIndexAndName.Key, maxValue11065))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("phead", checkFieldValuesReader, string.Format("Field 'phead.ph_vatset2' value '{0}' is less than the expected minimum value '{1}' for this field", value11065, maxValue11065), "ph_trref", "Our Reference", isFirstRecordWithIssue);
                                                    isFirstRecordWithIssue = false;
                                                }
                                            }
                                        }
                                        if (DoCheckRule(HealthCheckerRuleTypes.MaxRange))
                                        {
                                            if (!checkFieldValuesReader.IsDBNull(fieldIndexAndName.Key))
                                            {
                                                decimal value11065 = checkFieldValuesReader.GetDecimalSafe(fieldIndexAndName.Key);
                                                // For example 10,000,000,000,000 gets a warning.
                                                decimal maxValue11065 = new decimal(9999999999999);
                                                if ((value11065 != decimal.Zero) && checkFieldValuesReader.FieldValueIsGreater(fieldIndexAndName.Key, maxValue11065))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("phead", checkFieldValuesReader, string.Format("Field 'phead.ph_vatset2' value '{0}' is greater than the expected maximum value '{1}' for this field", value11065, maxValue11065), "ph_trref", "Our Reference", isFirstRecordWithIssue);
                                                    isFirstRecordWithIssue = false;
                                                }
                                            }
                                        }
                                        break;
                                }
                            }
                        }

                        // The reader is closed whether the loop ended after the last row or
                        // because of a cancel.
                        checkFieldValuesReader.Close();
                        checkFieldValuesReader = null;
                    }
                    // Pairs with the LogStartTime before the scan. It runs even when the reader
                    // could not be opened.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.phead,Summary,Invalid values");
                }

                // Both duplicate queries come under one DuplicateValue rule and share one timing
                // label, which is logged even when cancellation skips both queries.
                if (DoCheckRule(HealthCheckerRuleTypes.DuplicateValue))
                {
                    HealthCheckerFeedback.LogStartTime("DHC.Table.phead,Summary,Duplicates");
                    // ph_trref duplicates are checked in every mode, while the id check below is
                    // skipped before migration.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && allFields.Contains("ph_trref"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                        // The database groups by ph_trref and returns one row for each value that
                        // occurs more than once, with its count. So each duplicated value is
                        // reported once, however many copies exist. For example three records that
                        // share one reference give a single row.
                        OleDbDataReader duplicateCheckReader = Database.GetDataReader("SELECT ph_trref, count(*) FROM phead GROUP BY ph_trref HAVING count(*) > 1", "phead");
                        if (duplicateCheckReader != null)
                        {
                            // The last argument to each LogTableError is true for the first row
                            // and again every 100,000 rows, because the counter goes back to zero
                            // at 100,000. Rows 1, 100,001, 200,001 and so on get true.
                            int batchCounter = 0;
                            // This loop does not check for cancellation. Once the query has run,
                            // every grouped row is read.
                            while (duplicateCheckReader.Read())
                            {
                                // The duplicated value is taken from the grouped row with
                                // GetExpression and placed in the message.
                                HealthCheckerFeedback.LogTableError("phead", duplicateCheckReader,
                                    "Duplicate values '" + duplicateCheckReader.GetExpression("ph_trref") + "' found in 'ph_trref'. This should be unique.", "ph_trref", "Our Reference", batchCounter == 0);
                                batchCounter++;
                                // Resetting at 100,000 is what makes the next row's last argument
                                // true again.
                                if (batchCounter == 100000) { batchCounter = 0; }
                            }
                            duplicateCheckReader.Close();
                            duplicateCheckReader = null;
                        }
                    }

                    // The id check is skipped in a pre-migration health check, in the same way
                    // that the blank id rule above accepts zero ids before migration.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && allFields.Contains("id"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                        // Uses the same grouping as for ph_trref. These findings are identified by
                        // id and labelled Id.
                        OleDbDataReader duplicateCheckReader = Database.GetDataReader("SELECT id, count(*) FROM phead GROUP BY id HAVING count(*) > 1", "phead");
                        if (duplicateCheckReader != null)
                        {
                            int batchCounter = 0;
                            while (duplicateCheckReader.Read())
                            {
                                // Each duplicated id is reported once, with the same 100,000-row
                                // cycle for the last argument.
                                HealthCheckerFeedback.LogTableError("phead", duplicateCheckReader,
                                    "Duplicate values '" + duplicateCheckReader.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", batchCounter == 0);
                                batchCounter++;
                                if (batchCounter == 100000) { batchCounter = 0; }
                            }
                            duplicateCheckReader.Close();
                            duplicateCheckReader = null;
                        }
                    }
                    HealthCheckerFeedback.LogEndTime("DHC.Table.phead,Summary,Duplicates");
                }

                // Each of the three lookups below checks one foreign key in phead against a parent
                // table. Each one is skipped when the child column is missing or the process has
                // been cancelled, and each has its own timing label.
                if (DoCheckRule(HealthCheckerRuleTypes.OrphanReference))
                {
                    // Once the child column exists, the start and end times of this lookup are
                    // logged whether or not plook has the columns to join on.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && allFields.Contains("ph_suptype"))
                    {
                        HealthCheckerFeedback.LogStartTime("DHC.Table.phead,plook,Orphans");
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
                        // Gets the plook column names through the same Database helper, passing
                        // phead as the second argument, as every lookup here does.
                        string[] allLkFields = Database.GetAllFieldNames("plook", "phead");

                        // The join needs both lk_type and lk_code. If plook lacks either one, the
                        // query does not run.
                        if (allLkFields.Contains("lk_type") && allLkFields.Contains("lk_code"))
                        {
                            // The left outer join keeps every phead row, and rows whose parent
                            // lk_type comes back null had no plook row of type S with a matching
                            // lk_code. Rows with an empty ph_suptype are left out, so a blank code
                            // is never reported. For example, a ph_suptype of AB with no plook row
                            // of type S and code AB is returned and reported.
                            OleDbDataReader orphanReferenceReader = Database.GetDataReader("SELECT RecNo() as recno, child.* FROM phead child LEFT OUTER JOIN plook parent on \"S\" == parent.lk_type and child.ph_suptype == parent.lk_code where IsNull(parent.lk_type) and (child.ph_suptype != \"\") ", "phead");
                            if (orphanReferenceReader != null)
                            {
                                int batchCounter = 0;
                                while (orphanReferenceReader.Read())
                                {
                                    // The reported key joins the fixed type S and the child code
                                    // with a bar, matching the two parent columns that were
                                    // searched.
                                    HealthCheckerFeedback.LogTableError("phead", orphanReferenceReader,
                                        "Referential integrity issue. No matching record can be found in 'plook' for foreign key 'S|" + orphanReferenceReader["ph_suptype"].ToKeyDisplayText() + "'", "ph_trref", "Our Reference", batchCounter == 0);
                                    // Same 100,000-row cycle for the last argument as in the
                                    // duplicate checks.
                                    batchCounter++;
                                    if (batchCounter == 100000) { batchCounter = 0; }
                                }
                                orphanReferenceReader.Close();
                                orphanReferenceReader = null;
                            }
                        }
                        HealthCheckerFeedback.LogEndTime("DHC.Table.phead,plook,Orphans");
                    }

                    // ph_account values are looked up in pname.pn_account.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && allFields.Contains("ph_account"))
                    {
                        HealthCheckerFeedback.LogStartTime("DHC.Table.phead,pname,Orphans");
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
                        // The pname column names decide whether the join can run. Without
                        // pn_account the query is skipped, but its timing is still logged.
                        string[] allLkFields = Database.GetAllFieldNames("pname", "phead");

                        if (allLkFields.Contains("pn_account"))
                        {
                            // Returns each phead row whose non-empty ph_account has no pname row
                            // with the same pn_account, so one finding is logged for each orphaned
                            // record.
                            OleDbDataReader orphanReferenceReader = Database.GetDataReader("SELECT RecNo() as recno, child.* FROM phead child LEFT OUTER JOIN pname parent on child.ph_account == parent.pn_account where IsNull(parent.pn_account) and (child.ph_account != \"\") ", "phead");
                            if (orphanReferenceReader != null)
                            {
                                int batchCounter = 0;
                                while (orphanReferenceReader.Read())
                                {
                                    // The message shows the account through ToKeyDisplayText.
                                    // Unlike the plook lookup, it has no type prefix, since only
                                    // one parent column is matched.
                                    HealthCheckerFeedback.LogTableError("phead", orphanReferenceReader,
                                        "Referential integrity issue. No matching record can be found in 'pname' for foreign key '" + orphanReferenceReader["ph_account"].ToKeyDisplayText() + "'", "ph_trref", "Our Reference", batchCounter == 0);
                                    batchCounter++;
                                    if (batchCounter == 100000) { batchCounter = 0; }
                                }
                                orphanReferenceReader.Close();
                                orphanReferenceReader = null;
                            }
                        }
                        HealthCheckerFeedback.LogEndTime("DHC.Table.phead,pname,Orphans");
                    }

                    // ph_fcurr values are looked up in zxchg.xc_curr.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && allFields.Contains("ph_fcurr"))
                    {
                        HealthCheckerFeedback.LogStartTime("DHC.Table.phead,zxchg,Orphans");
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
                        // Without xc_curr in zxchg, the join below is skipped.
                        string[] allLkFields = Database.GetAllFieldNames("zxchg", "phead");

                        if (allLkFields.Contains("xc_curr"))
                        {
                            // A non-empty ph_fcurr with no zxchg row of the same xc_curr is
                            // returned. Each returned row is one phead record, so repeated
                            // currency codes are reported once for each record.
                            OleDbDataReader orphanReferenceReader = Database.GetDataReader("SELECT RecNo() as recno, child.* FROM phead child LEFT OUTER JOIN zxchg parent on child.ph_fcurr == parent.xc_curr where IsNull(parent.xc_curr) and (child.ph_fcurr != \"\") ", "phead");
                            if (orphanReferenceReader != null)
                            {
                                int batchCounter = 0;
                                while (orphanReferenceReader.Read())
                                {
                                    // Each orphaned currency code is logged as an error identified
                                    // by ph_trref, using the same 100,000-row cycle for the last
                                    // argument.
                                    HealthCheckerFeedback.LogTableError("phead", orphanReferenceReader,
                                        "Referential integrity issue. No matching record can be found in 'zxchg' for foreign key '" + orphanReferenceReader["ph_fcurr"].ToKeyDisplayText() + "'", "ph_trref", "Our Reference", batchCounter == 0);
                                    batchCounter++;
                                    if (batchCounter == 100000) { batchCounter = 0; }
                                }
                                orphanReferenceReader.Close();
                                orphanReferenceReader = null;
                            }
                        }
                        HealthCheckerFeedback.LogEndTime("DHC.Table.phead,zxchg,Orphans");
                    }

                    // Logged once after the three lookups whenever the OrphanReference rule is on,
                    // even if every lookup was skipped.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.phead,Orphans");
                }
            }
            // Closes the phase opened at the top in every case, including when phead does not
            // exist.
            HealthCheckerFeedback.LogPhaseEnd();
        }
    }
}
