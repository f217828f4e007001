/*
 * Checks every row of the sdealloct table for values the data provider cannot read, dates before
 * 1899, empty mandatory fields, unrecognized codes and out-of-range numbers. It then checks for
 * duplicate ids and for rows whose foreign keys match no row in sdealloch, stran or aentry. The
 * method first reads the table's live column list and builds three lists of columns to test, so
 * any column absent from the table is skipped. A single forward-only reader then streams all rows
 * and applies the per-row checks in a fixed order: readability, then dates, then per-column rules.
 * The duplicate and orphan checks are separate SQL queries that return only offending rows, and
 * each phase is bracketed by start and end time labels in HealthCheckerFeedback.
 */
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;
using System;
using System.Data.SqlClient;
using System.Collections.Generic;
using System.Linq;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
using Pegasus.Opera3SE.DatabaseHealthChecker.Constants;
    internal partial class SqlServerCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        /// <summary>
        /// Runs only the checks whose rule type DoCheckRule enables, reads through the Database
        /// member and reports through HealthCheckerFeedback. It returns nothing, so callers learn
        /// the outcome only from what was logged. IsPreMigrationHealthCheck relaxes the zero-id
        /// test and turns off the duplicate query.
        /// </summary>
        private void ValidateTable_sdealloct()
        {
            // Opens the feedback phase for this table with a display name, the table name and a
            // description. The matching LogPhaseEnd is the method's last statement, outside the
            // existence test, so the two calls stay paired whether or not the table exists.
            HealthCheckerFeedback.LogPhaseStart(@"Table sdealloct", @"sdealloct", @"Rectfd Alloc. Trans.");
            
            // When the table does not exist, none of the checks run and only the phase start and
            // end are logged.
            if (Database.DoesTableExist("sdealloct"))
            {
                // FieldNames holds the columns actually present. Every list entry and every query
                // below is gated on FieldNames.Contains, so a schema lacking a column just skips
                // that column's checks instead of failing on a missing name.
                string[] FieldNames = Database.GetAllFieldNames("sdealloct", "");
                // EmptyCheckFields names the columns read as text on each row to see whether the
                // provider can convert them. A column whose read throws InvalidOperationException
                // is excluded from the typed checks for that row.
                List<string> EmptyCheckFields = new List<string>();
                // Every entry in this list depends on the CheckingForEmpty rule, so with that rule
                // off the list stays empty and no readability test runs at all.
                if (DoCheckRule(HealthCheckerRuleTypes.CheckingForEmpty) && FieldNames.Contains("id")) EmptyCheckFields.Add("id");
                if (DoCheckRule(HealthCheckerRuleTypes.CheckingForEmpty) && FieldNames.Contains("sg_source")) EmptyCheckFields.Add("sg_source");
                if (DoCheckRule(HealthCheckerRuleTypes.CheckingForEmpty) && FieldNames.Contains("sg_aeval1")) EmptyCheckFields.Add("sg_aeval1");
                if (DoCheckRule(HealthCheckerRuleTypes.CheckingForEmpty) && FieldNames.Contains("sg_aeval2")) EmptyCheckFields.Add("sg_aeval2");
                if (DoCheckRule(HealthCheckerRuleTypes.CheckingForEmpty) && FieldNames.Contains("sg_aeid")) EmptyCheckFields.Add("sg_aeid");
                if (DoCheckRule(HealthCheckerRuleTypes.CheckingForEmpty) && FieldNames.Contains("sg_trvalue")) EmptyCheckFields.Add("sg_trvalue");
                if (DoCheckRule(HealthCheckerRuleTypes.CheckingForEmpty) && FieldNames.Contains("sg_vatval")) EmptyCheckFields.Add("sg_vatval");
                if (DoCheckRule(HealthCheckerRuleTypes.CheckingForEmpty) && FieldNames.Contains("sg_trbal1")) EmptyCheckFields.Add("sg_trbal1");
                if (DoCheckRule(HealthCheckerRuleTypes.CheckingForEmpty) && FieldNames.Contains("sg_trbal2")) EmptyCheckFields.Add("sg_trbal2");
                if (DoCheckRule(HealthCheckerRuleTypes.CheckingForEmpty) && FieldNames.Contains("sg_fcrate")) EmptyCheckFields.Add("sg_fcrate");
                if (DoCheckRule(HealthCheckerRuleTypes.CheckingForEmpty) && FieldNames.Contains("sg_fcdec")) EmptyCheckFields.Add("sg_fcdec");
                if (DoCheckRule(HealthCheckerRuleTypes.CheckingForEmpty) && FieldNames.Contains("sg_fcval")) EmptyCheckFields.Add("sg_fcval");
                if (DoCheckRule(HealthCheckerRuleTypes.CheckingForEmpty) && FieldNames.Contains("sg_fcbal1")) EmptyCheckFields.Add("sg_fcbal1");
                if (DoCheckRule(HealthCheckerRuleTypes.CheckingForEmpty) && FieldNames.Contains("sg_fcbal2")) EmptyCheckFields.Add("sg_fcbal2");
                if (DoCheckRule(HealthCheckerRuleTypes.CheckingForEmpty) && FieldNames.Contains("sg_nkbal1")) EmptyCheckFields.Add("sg_nkbal1");
                if (DoCheckRule(HealthCheckerRuleTypes.CheckingForEmpty) && FieldNames.Contains("sg_nkbal2")) EmptyCheckFields.Add("sg_nkbal2");
                // sg_trid, sg_sfid and sg_aeid appear only in this list and not in AllFields. Per
                // row they get a readability test but no code or range test; their values are
                // tested later by the orphan queries.
                if (DoCheckRule(HealthCheckerRuleTypes.CheckingForEmpty) && FieldNames.Contains("sg_trid")) EmptyCheckFields.Add("sg_trid");
                if (DoCheckRule(HealthCheckerRuleTypes.CheckingForEmpty) && FieldNames.Contains("sg_sfid")) EmptyCheckFields.Add("sg_sfid");
                // Each date entry pairs a column ordinal with its name because the date loop uses
                // ordinal-based IsDBNull and GetDateTime. The ordinal from GetArrayIndex is passed
                // straight to the reader over SELECT *, so it has to equal that column's position
                // in the query result.
                List<KeyValuePair<int, string>> DateCheckFields = new List<KeyValuePair<int, string>>();
                // All three date entries depend on the CheckingForInvalidValues rule; with it off,
                // no date is tested for age.
                if (DoCheckRule(HealthCheckerRuleTypes.CheckingForInvalidValues) && FieldNames.Contains("datecreated")) DateCheckFields.Add(new KeyValuePair<int, string>(FieldNames.GetArrayIndex("datecreated"), "datecreated"));
                if (DoCheckRule(HealthCheckerRuleTypes.CheckingForInvalidValues) && FieldNames.Contains("datemodified")) DateCheckFields.Add(new KeyValuePair<int, string>(FieldNames.GetArrayIndex("datemodified"), "datemodified"));
                if (DoCheckRule(HealthCheckerRuleTypes.CheckingForInvalidValues) && FieldNames.Contains("sg_trdate")) DateCheckFields.Add(new KeyValuePair<int, string>(FieldNames.GetArrayIndex("sg_trdate"), "sg_trdate"));
                // AllFields lists the columns that get typed checks, with no rule test when the
                // list is built. Each switch case below tests its own rules. Adding a column here
                // without a matching case does nothing, and a case without an entry here is never
                // reached.
                List<KeyValuePair<int, string>> AllFields = new List<KeyValuePair<int, string>>();
                // The ordinal stored with each name is what the switch cases pass to IsDBNull and
                // the typed getters, so the same position rule as for the date list applies.
                if (FieldNames.Contains("id")) AllFields.Add(new KeyValuePair<int, string>(FieldNames.GetArrayIndex("id"), "id"));
                if (FieldNames.Contains("datecreated")) AllFields.Add(new KeyValuePair<int, string>(FieldNames.GetArrayIndex("datecreated"), "datecreated"));
                if (FieldNames.Contains("datemodified")) AllFields.Add(new KeyValuePair<int, string>(FieldNames.GetArrayIndex("datemodified"), "datemodified"));
                if (FieldNames.Contains("state")) AllFields.Add(new KeyValuePair<int, string>(FieldNames.GetArrayIndex("state"), "state"));
                if (FieldNames.Contains("sg_source")) AllFields.Add(new KeyValuePair<int, string>(FieldNames.GetArrayIndex("sg_source"), "sg_source"));
                if (FieldNames.Contains("sg_trtype")) AllFields.Add(new KeyValuePair<int, string>(FieldNames.GetArrayIndex("sg_trtype"), "sg_trtype"));
                if (FieldNames.Contains("sg_aeval1")) AllFields.Add(new KeyValuePair<int, string>(FieldNames.GetArrayIndex("sg_aeval1"), "sg_aeval1"));
                if (FieldNames.Contains("sg_aeval2")) AllFields.Add(new KeyValuePair<int, string>(FieldNames.GetArrayIndex("sg_aeval2"), "sg_aeval2"));
                if (FieldNames.Contains("sg_trvalue")) AllFields.Add(new KeyValuePair<int, string>(FieldNames.GetArrayIndex("sg_trvalue"), "sg_trvalue"));
                if (FieldNames.Contains("sg_vatval")) AllFields.Add(new KeyValuePair<int, string>(FieldNames.GetArrayIndex("sg_vatval"), "sg_vatval"));
                if (FieldNames.Contains("sg_trbal1")) AllFields.Add(new KeyValuePair<int, string>(FieldNames.GetArrayIndex("sg_trbal1"), "sg_trbal1"));
                if (FieldNames.Contains("sg_trbal2")) AllFields.Add(new KeyValuePair<int, string>(FieldNames.GetArrayIndex("sg_trbal2"), "sg_trbal2"));
                if (FieldNames.Contains("sg_fcrate")) AllFields.Add(new KeyValuePair<int, string>(FieldNames.GetArrayIndex("sg_fcrate"), "sg_fcrate"));
                if (FieldNames.Contains("sg_fcdec")) AllFields.Add(new KeyValuePair<int, string>(FieldNames.GetArrayIndex("sg_fcdec"), "sg_fcdec"));
                if (FieldNames.Contains("sg_fcval")) AllFields.Add(new KeyValuePair<int, string>(FieldNames.GetArrayIndex("sg_fcval"), "sg_fcval"));
                if (FieldNames.Contains("sg_fcbal1")) AllFields.Add(new KeyValuePair<int, string>(FieldNames.GetArrayIndex("sg_fcbal1"), "sg_fcbal1"));
                if (FieldNames.Contains("sg_fcbal2")) AllFields.Add(new KeyValuePair<int, string>(FieldNames.GetArrayIndex("sg_fcbal2"), "sg_fcbal2"));
                if (FieldNames.Contains("sg_advance")) AllFields.Add(new KeyValuePair<int, string>(FieldNames.GetArrayIndex("sg_advance"), "sg_advance"));
                if (FieldNames.Contains("sg_nkbal1")) AllFields.Add(new KeyValuePair<int, string>(FieldNames.GetArrayIndex("sg_nkbal1"), "sg_nkbal1"));
                if (FieldNames.Contains("sg_nkbal2")) AllFields.Add(new KeyValuePair<int, string>(FieldNames.GetArrayIndex("sg_nkbal2"), "sg_nkbal2"));
                // Because AllFields is not rule-gated, the full-table scan runs whenever any of
                // its columns exist, even if every rule the row loop tests is switched off.
                if (EmptyCheckFields.Count > 0 || DateCheckFields.Count > 0 || AllFields.Count > 0)
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    // This label is repeated verbatim in the LogEndTime call after the scan; keep
                    // the two in step when renaming either.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.sdealloct,Summary,Invalid values");
                    // SELECT * returns every column, which lets the stored ordinals in
                    // DateCheckFields and AllFields address columns directly. The second argument
                    // names the table and the third is passed empty.
                    SqlDataReader DataReader = Database.GetDataReader("SELECT * FROM [sdealloct]", "sdealloct", "");
                    // A null reader skips the scan, but control still reaches LogEndTime for the
                    // invalid-values label.
                    if (DataReader != null)
                    {
                        // ProcessedRecords is incremented inside the EmptyCheckFields loop, so it
                        // counts field reads rather than rows. With all 18 columns listed, 5555
                        // rows give 99990 reads, and the first batch message is logged ten reads
                        // into row 5556. With that list empty, no batch message is logged.
                        int ProcessedRecords = 0;
                        // ShowFirstRecordMessage starts true and is set false after the first
                        // issue logged by the readability, mandatory, code and range checks. Only
                        // that first call passes true as the last argument. The date checks pass
                        // true themselves and leave this flag alone.
                        bool ShowFirstRecordMessage = true;
                        int BatchCount = 0;
                        string FieldValue = string.Empty;
                        // Cancellation is tested before each Read, so a cancel takes effect
                        // between rows. The current row's checks finish first, and the reader is
                        // still closed afterwards.
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && DataReader.Read())
                        {
                            // Recreated for each row, so a column that failed conversion on one
                            // row is still checked on the next.
                            List<string> UnreadableFields = new List<string>();
                            foreach (string FieldName in EmptyCheckFields)
                            {
                                // The indexer plus ToString makes the provider convert the stored
                                // value. A value it cannot convert throws here, before any typed
                                // getter is called on it later in the row.
                                try
                                { FieldValue = DataReader[FieldName].ToString(); }
                                catch (System.InvalidOperationException exception)
                                {
                                    // An InvalidOperationException whose message starts with the
                                    // provider's Decimal text is reported with the too-large
                                    // explanation, and any other one with its own message. Both
                                    // kinds add the column to UnreadableFields. Any other
                                    // exception type is caught by the next handler and logged the
                                    // same way, but the column is not added to UnreadableFields,
                                    // so the typed checks still run on it.
                                    if (exception.Message.StartsWith("The provider could not determine the Decimal value")) HealthCheckerFeedback.LogTableError("sdealloct", DataReader, "Cannot read value from 'sdealloct." + FieldName + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Deallocation Line ID", ShowFirstRecordMessage);
                                    else HealthCheckerFeedback.LogTableError("sdealloct", DataReader, "Cannot read value from 'sdealloct." + FieldName + "'. Reason: " + exception.Message + ".", "id", "Deallocation Line ID", ShowFirstRecordMessage);
                                    // Listing the column here makes the typed checks skip it for
                                    // the rest of this row, so no getter is called again on a
                                    // value that has just failed to convert.
                                    UnreadableFields.Add(FieldName); ShowFirstRecordMessage = false;
                                }
                                catch (System.Exception exception) { HealthCheckerFeedback.LogTableError("sdealloct", DataReader, "Cannot read value from 'sdealloct." + FieldName + "'. Reason: " + exception.Message + ".", "id", "Deallocation Line ID", ShowFirstRecordMessage); ShowFirstRecordMessage = false; }
                                // Incremented after the try and catch, so a failed read counts the
                                // same as a successful one.
                                ProcessedRecords++;
                                // Each time the count reaches 100000, the batch number rises and
                                // the counter restarts at zero, giving progress messages for batch
                                // 1, batch 2 and so on. The batch number is never reset within the
                                // scan.
                                if (ProcessedRecords == 100000) { BatchCount++; HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", BatchCount)); ProcessedRecords = 0; }
                            }
                            // Date columns are never placed in EmptyCheckFields, so this loop does
                            // not consult UnreadableFields and runs on every row.
                            foreach (KeyValuePair<int, string> Pair in DateCheckFields)
                            {
                                // Only non-null dates with a year before 1899 go further. For
                                // example, a year of 1700 is an error, 1850 is a warning and 1950
                                // is ignored. GetDateTime is called again inside the block to get
                                // the value for the message.
                                if (!DataReader.IsDBNull(Pair.Key) && DataReader.GetDateTime(Pair.Key).Year < 1899)
                                {
                                    DateTime FieldDate = DataReader.GetDateTime(Pair.Key);
                                    // 1753 is the earliest year SQL Server's datetime type
                                    // accepts, as the error text states; years 1753 to 1898 only
                                    // get the suspect-date warning. These calls label the key
                                    // "Unique ID" and pass true as the first-record flag every
                                    // time.
                                    if (FieldDate.Year < 1753) HealthCheckerFeedback.LogTableError("sdealloct", DataReader, "Invalid date '" + FieldDate.ToString("dd/MM/yyyy") + "' in field '" + Pair.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else HealthCheckerFeedback.LogTableWarning("sdealloct", DataReader, "Suspect date '" + FieldDate.ToString("dd/MM/yyyy") + "' in field '" + Pair.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                }
                            }
                            // Computed once per row from the state column's text. When that text
                            // equals "2", the mandatory-field checks log warnings instead of
                            // errors for this row; the code and range checks ignore the flag. If
                            // the table has no state column, the reader is not touched and the row
                            // counts as not preliminary.
                            bool Preliminary = FieldNames.Contains("state") && DataReader["state"].ToString() == "2";
                            // Columns are processed in the order AllFields was built, which sets
                            // the order of messages for a single row.
                            foreach (KeyValuePair<int, string> Pair in AllFields)
                            {
                                // A column whose readability read threw InvalidOperationException
                                // on this row gets none of the typed checks below.
                                if (!UnreadableFields.Contains(Pair.Value))
                                {
                                    // Each case tests its own rule type before touching the
                                    // reader, so a column with all its rules off costs only the
                                    // switch.
                                    switch (Pair.Value)
                                    {
                                        // The id column is the key quoted in every message from
                                        // this method, so an empty id also makes those messages
                                        // hard to trace back to a row.
                                        case "id":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MandatoryField))
                                            {
                                                // C# binds && tighter than ||, so this reads as
                                                // IsDBNull OR (value is zero AND not pre-migration).
                                                // A NULL id is reported in every run, while an id of
                                                // 0 is reported only outside a pre-migration check.
                                                if (DataReader.IsDBNull(Pair.Key) || DataReader.GetInt32Safe(Pair.Key) == 0 && !IsPreMigrationHealthCheck)
                                                { if (Preliminary) HealthCheckerFeedback.LogTableWarning("sdealloct", DataReader, "Field 'sdealloct.id' value is empty but should have a value", "id", "Deallocation Line ID", ShowFirstRecordMessage); else HealthCheckerFeedback.LogTableError("sdealloct", DataReader, "Field 'sdealloct.id' value is empty but should have a value", "id", "Deallocation Line ID", ShowFirstRecordMessage); ShowFirstRecordMessage = false; }
                                            }
                                            break;
                                        // datecreated counts as empty when it is NULL or equal to
                                        // VariantBlankDate.
                                        case "datecreated":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MandatoryField))
                                            {
                                                // Any non-null date other than VariantBlankDate
                                                // passes here, however old; its age is judged only
                                                // by the date loop above, which ran earlier for this
                                                // row.
                                                if (DataReader.IsDBNull(Pair.Key) || DataReader.GetDateTime(Pair.Key) == VariantBlankDate)
                                                { if (Preliminary) HealthCheckerFeedback.LogTableWarning("sdealloct", DataReader, "Field 'sdealloct.datecreated' value is empty but should have a value", "id", "Deallocation Line ID", ShowFirstRecordMessage); else HealthCheckerFeedback.LogTableError("sdealloct", DataReader, "Field 'sdealloct.datecreated' value is empty but should have a value", "id", "Deallocation Line ID", ShowFirstRecordMessage); ShowFirstRecordMessage = false; }
                                            }
                                            break;
                                        // Uses the same empty test as datecreated, with its own
                                        // message text, so a row missing both dates gets two
                                        // separate reports.
                                        case "datemodified":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MandatoryField))
                                            {
                                                if (DataReader.IsDBNull(Pair.Key) || DataReader.GetDateTime(Pair.Key) == VariantBlankDate)
                                                { if (Preliminary) HealthCheckerFeedback.LogTableWarning("sdealloct", DataReader, "Field 'sdealloct.datemodified' value is empty but should have a value", "id", "Deallocation Line ID", ShowFirstRecordMessage); else HealthCheckerFeedback.LogTableError("sdealloct", DataReader, "Field 'sdealloct.datemodified' value is empty but should have a value", "id", "Deallocation Line ID", ShowFirstRecordMessage); ShowFirstRecordMessage = false; }
                                            }
                                            break;
                                        // A NULL or zero state counts as empty.
                                        case "state":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MandatoryField))
                                            {
                                                // For a NULL state, the text read for Preliminary is
                                                // the empty string, not "2", so Preliminary is false
                                                // and this branch logs an error rather than a
                                                // warning.
                                                if (DataReader.IsDBNull(Pair.Key) || DataReader.GetInt16Safe(Pair.Key) == 0)
                                                { if (Preliminary) HealthCheckerFeedback.LogTableWarning("sdealloct", DataReader, "Field 'sdealloct.state' value is empty but should have a value", "id", "Deallocation Line ID", ShowFirstRecordMessage); else HealthCheckerFeedback.LogTableError("sdealloct", DataReader, "Field 'sdealloct.state' value is empty but should have a value", "id", "Deallocation Line ID", ShowFirstRecordMessage); ShowFirstRecordMessage = false; }
                                            }
                                            break;
                                        // sg_source gets three independent rules, each re-reading
                                        // the value. For example, 5 gets an unrecognized-code
                                        // warning but passes the 0 to 9 range; 12 gets the warning
                                        // and a maximum error; 0 gets the warning only, because
                                        // both range checks skip zero.
                                        case "sg_source":
                                            if (DoCheckRule(HealthCheckerRuleTypes.ForKeyValue))
                                            {
                                                if (!DataReader.IsDBNull(Pair.Key))
                                                {
                                                    // The code list is compared as decimals, so a stored
                                                    // 1.0 equals 1 and is accepted.
                                                    decimal KeyValue = DataReader.GetDecimalSafe(Pair.Key);
                                                    bool ValidKeyValue = KeyValue == (decimal)1 || KeyValue == (decimal)2 || KeyValue == (decimal)3 || KeyValue == (decimal)4;
                                                    // An unrecognized code is only a warning.
                                                    // ToKeyDisplayText formats the value for the
                                                    // message, and the flag handling matches the other
                                                    // checks.
                                                    if (!ValidKeyValue) { HealthCheckerFeedback.LogTableWarning("sdealloct", DataReader, "Unrecognized code '" + KeyValue.ToKeyDisplayText() + "' in field 'sdealloct." + Pair.Value + "'. Recognized codes are '1, 2, 3, 4'", "id", "Deallocation Line ID", ShowFirstRecordMessage); ShowFirstRecordMessage = false; }
                                                }
                                            }
                                            // Bounds held in locals named EssentialMinimum or
                                            // EssentialMaximum are reported with LogTableError and
                                            // "allowed" wording. Bounds named ExpectedMinimum or
                                            // ExpectedMaximum are reported with LogTableWarning
                                            // and "expected" wording. The local's name is the only
                                            // marker of which level applies.
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumValue))
                                            {
                                                if (!DataReader.IsDBNull(Pair.Key))
                                                {
                                                    decimal KeyValue = DataReader.GetDecimalSafe(Pair.Key);
                                                    decimal EssentialMinimum = (decimal)0;
                                                    // The zero test means a value of 0 is never
                                                    // range-checked by any case in this switch. The
                                                    // comparison itself is done by FieldValueIsLess on
                                                    // the reader column at that ordinal, and KeyValue is
                                                    // used only in the message.
                                                    if (KeyValue != (decimal)0 && DataReader.FieldValueIsLess(Pair.Key, EssentialMinimum))
                                                    { HealthCheckerFeedback.LogTableError("sdealloct", DataReader, string.Format("Field '{0}.{1}' value '{2}' is less than the allowed minimum value '{3}' that should be stored in the database field", "sdealloct", "sg_source", KeyValue, EssentialMinimum), "id", "Deallocation Line ID", ShowFirstRecordMessage); ShowFirstRecordMessage = false; }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue))
                                            {
                                                if (!DataReader.IsDBNull(Pair.Key))
                                                {
                                                    decimal KeyValue = DataReader.GetDecimalSafe(Pair.Key);
                                                    // With a maximum of 9, the range allows 0 to 9 while
                                                    // the code list accepts only 1 to 4. A value from 5
                                                    // to 9 is therefore a warning without an error.
                                                    decimal EssentialMaximum = (decimal)9;
                                                    if (KeyValue != (decimal)0 && DataReader.FieldValueIsGreater(Pair.Key, EssentialMaximum))
                                                    { HealthCheckerFeedback.LogTableError("sdealloct", DataReader, string.Format("Field '{0}.{1}' value '{2}' is greater than the allowed maximum value '{3}' that should be stored in the database field", "sdealloct", "sg_source", KeyValue, EssentialMaximum), "id", "Deallocation Line ID", ShowFirstRecordMessage); ShowFirstRecordMessage = false; }
                                                }
                                            }
                                            break;
                                        // sg_trtype has a code-list rule only, with no range rule.
                                        case "sg_trtype":
                                            if (DoCheckRule(HealthCheckerRuleTypes.ForKeyValue))
                                            {
                                                if (!DataReader.IsDBNull(Pair.Key))
                                                {
                                                    string KeyValue = DataReader.GetStringSafe(Pair.Key);
                                                    // The string is compared with ==, which is an
                                                    // ordinal, case-sensitive match against what
                                                    // GetStringSafe returns. "E", "G" and "H" are among
                                                    // the letters not in the list, and each is warned.
                                                    bool ValidKeyValue = KeyValue == "A" || KeyValue == "B" || KeyValue == "C" || KeyValue == "D" || KeyValue == "F" || KeyValue == "I" || KeyValue == "R";
                                                    if (!ValidKeyValue) { HealthCheckerFeedback.LogTableWarning("sdealloct", DataReader, "Unrecognized code '" + KeyValue.ToKeyDisplayText() + "' in field 'sdealloct." + Pair.Value + "'. Recognized codes are 'A, B, C, D, F, I, R'", "id", "Deallocation Line ID", ShowFirstRecordMessage); ShowFirstRecordMessage = false; }
                                                }
                                            }
                                            break;
                                        // sg_aeval1 allows -99999999999 (eleven nines) to
                                        // 999999999999 (twelve nines), both as errors. For
                                        // example, -100000000000 gets a minimum error while
                                        // 100000000000 passes.
                                        case "sg_aeval1":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumValue))
                                            {
                                                if (!DataReader.IsDBNull(Pair.Key))
                                                {
                                                    decimal KeyValue = DataReader.GetDecimalSafe(Pair.Key);
                                                    // The decimal(long) constructor holds these integer
                                                    // bounds exactly, so the comparison has no rounding
                                                    // at the limit.
                                                    decimal EssentialMinimum = new decimal(-99999999999);
                                                    if (KeyValue != (decimal)0 && DataReader.FieldValueIsLess(Pair.Key, EssentialMinimum))
                                                    { HealthCheckerFeedback.LogTableError("sdealloct", DataReader, string.Format("Field '{0}.{1}' value '{2}' is less than the allowed minimum value '{3}' that should be stored in the database field", "sdealloct", "sg_aeval1", KeyValue, EssentialMinimum), "id", "Deallocation Line ID", ShowFirstRecordMessage); ShowFirstRecordMessage = false; }
                                                }
                                            }
                                            // The maximum check runs even if the minimum check has
                                            // already logged this value. A single value cannot
                                            // breach both bounds, so at most one of the two fires.
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue))
                                            {
                                                if (!DataReader.IsDBNull(Pair.Key))
                                                {
                                                    decimal KeyValue = DataReader.GetDecimalSafe(Pair.Key);
                                                    decimal EssentialMaximum = new decimal(999999999999);
                                                    if (KeyValue != (decimal)0 && DataReader.FieldValueIsGreater(Pair.Key, EssentialMaximum))
                                                    { HealthCheckerFeedback.LogTableError("sdealloct", DataReader, string.Format("Field '{0}.{1}' value '{2}' is greater than the allowed maximum value '{3}' that should be stored in the database field", "sdealloct", "sg_aeval1", KeyValue, EssentialMaximum), "id", "Deallocation Line ID", ShowFirstRecordMessage); ShowFirstRecordMessage = false; }
                                                }
                                            }
                                            break;
                                        // sg_aeval2 uses the same bounds and error level as
                                        // sg_aeval1.
                                        case "sg_aeval2":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumValue))
                                            {
                                                if (!DataReader.IsDBNull(Pair.Key))
                                                {
                                                    decimal KeyValue = DataReader.GetDecimalSafe(Pair.Key);
                                                    decimal EssentialMinimum = new decimal(-99999999999);
                                                    if (KeyValue != (decimal)0 && DataReader.FieldValueIsLess(Pair.Key, EssentialMinimum))
                                                    { HealthCheckerFeedback.LogTableError("sdealloct", DataReader, string.Format("Field '{0}.{1}' value '{2}' is less than the allowed minimum value '{3}' that should be stored in the database field", "sdealloct", "sg_aeval2", KeyValue, EssentialMinimum), "id", "Deallocation Line ID", ShowFirstRecordMessage); ShowFirstRecordMessage = false; }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue))
                                            {
                                                if (!DataReader.IsDBNull(Pair.Key))
                                                {
                                                    decimal KeyValue = DataReader.GetDecimalSafe(Pair.Key);
                                                    decimal EssentialMaximum = new decimal(999999999999);
                                                    if (KeyValue != (decimal)0 && DataReader.FieldValueIsGreater(Pair.Key, EssentialMaximum))
                                                    { HealthCheckerFeedback.LogTableError("sdealloct", DataReader, string.Format("Field '{0}.{1}' value '{2}' is greater than the allowed maximum value '{3}' that should be stored in the database field", "sdealloct", "sg_aeval2", KeyValue, EssentialMaximum), "id", "Deallocation Line ID", ShowFirstRecordMessage); ShowFirstRecordMessage = false; }
                                                }
                                            }
                                            break;
                                        // sg_trvalue allows -999999999999 to 9999999999999, and
                                        // breaches are only warnings. For example, 10000000000000
                                        // produces a warning, not an error.
                                        case "sg_trvalue":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumValue))
                                            {
                                                if (!DataReader.IsDBNull(Pair.Key))
                                                {
                                                    decimal KeyValue = DataReader.GetDecimalSafe(Pair.Key);
                                                    decimal ExpectedMinimum = new decimal(-999999999999);
                                                    // Because this bound is an expected limit, the row
                                                    // still counts as passing at error level even when
                                                    // the message is logged.
                                                    if (KeyValue != (decimal)0 && DataReader.FieldValueIsLess(Pair.Key, ExpectedMinimum))
                                                    { HealthCheckerFeedback.LogTableWarning("sdealloct", DataReader, string.Format("Field '{0}.{1}' value '{2}' is less than the expected minimum value '{3}' for this field", "sdealloct", "sg_trvalue", KeyValue, ExpectedMinimum), "id", "Deallocation Line ID", ShowFirstRecordMessage); ShowFirstRecordMessage = false; }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue))
                                            {
                                                if (!DataReader.IsDBNull(Pair.Key))
                                                {
                                                    decimal KeyValue = DataReader.GetDecimalSafe(Pair.Key);
                                                    decimal ExpectedMaximum = new decimal(9999999999999);
                                                    if (KeyValue != (decimal)0 && DataReader.FieldValueIsGreater(Pair.Key, ExpectedMaximum))
                                                    { HealthCheckerFeedback.LogTableWarning("sdealloct", DataReader, string.Format("Field '{0}.{1}' value '{2}' is greater than the expected maximum value '{3}' for this field", "sdealloct", "sg_trvalue", KeyValue, ExpectedMaximum), "id", "Deallocation Line ID", ShowFirstRecordMessage); ShowFirstRecordMessage = false; }
                                                }
                                            }
                                            break;
                                        // sg_vatval uses the same warning-only bounds as
                                        // sg_trvalue.
                                        case "sg_vatval":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumValue))
                                            {
                                                if (!DataReader.IsDBNull(Pair.Key))
                                                {
                                                    decimal KeyValue = DataReader.GetDecimalSafe(Pair.Key);
                                                    decimal ExpectedMinimum = new decimal(-999999999999);
                                                    if (KeyValue != (decimal)0 && DataReader.FieldValueIsLess(Pair.Key, ExpectedMinimum))
                                                    { HealthCheckerFeedback.LogTableWarning("sdealloct", DataReader, string.Format("Field '{0}.{1}' value '{2}' is less than the expected minimum value '{3}' for this field", "sdealloct", "sg_vatval", KeyValue, ExpectedMinimum), "id", "Deallocation Line ID", ShowFirstRecordMessage); ShowFirstRecordMessage = false; }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue))
                                            {
                                                if (!DataReader.IsDBNull(Pair.Key))
                                                {
                                                    decimal KeyValue = DataReader.GetDecimalSafe(Pair.Key);
                                                    decimal ExpectedMaximum = new decimal(9999999999999);
                                                    if (KeyValue != (decimal)0 && DataReader.FieldValueIsGreater(Pair.Key, ExpectedMaximum))
                                                    { HealthCheckerFeedback.LogTableWarning("sdealloct", DataReader, string.Format("Field '{0}.{1}' value '{2}' is greater than the expected maximum value '{3}' for this field", "sdealloct", "sg_vatval", KeyValue, ExpectedMaximum), "id", "Deallocation Line ID", ShowFirstRecordMessage); ShowFirstRecordMessage = false; }
                                                }
                                            }
                                            break;
                                        // sg_trbal1 uses the same warning-only bounds as
                                        // sg_trvalue.
                                        case "sg_trbal1":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumValue))
                                            {
                                                if (!DataReader.IsDBNull(Pair.Key))
                                                {
                                                    decimal KeyValue = DataReader.GetDecimalSafe(Pair.Key);
                                                    decimal ExpectedMinimum = new decimal(-999999999999);
                                                    if (KeyValue != (decimal)0 && DataReader.FieldValueIsLess(Pair.Key, ExpectedMinimum))
                                                    { HealthCheckerFeedback.LogTableWarning("sdealloct", DataReader, string.Format("Field '{0}.{1}' value '{2}' is less than the expected minimum value '{3}' for this field", "sdealloct", "sg_trbal1", KeyValue, ExpectedMinimum), "id", "Deallocation Line ID", ShowFirstRecordMessage); ShowFirstRecordMessage = false; }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue))
                                            {
                                                if (!DataReader.IsDBNull(Pair.Key))
                                                {
                                                    decimal KeyValue = DataReader.GetDecimalSafe(Pair.Key);
                                                    decimal ExpectedMaximum = new decimal(9999999999999);
                                                    if (KeyValue != (decimal)0 && DataReader.FieldValueIsGreater(Pair.Key, ExpectedMaximum))
                                                    { HealthCheckerFeedback.LogTableWarning("sdealloct", DataReader, string.Format("Field '{0}.{1}' value '{2}' is greater than the expected maximum value '{3}' for this field", "sdealloct", "sg_trbal1", KeyValue, ExpectedMaximum), "id", "Deallocation Line ID", ShowFirstRecordMessage); ShowFirstRecordMessage = false; }
                                                }
                                            }
                                            break;
                                        // sg_trbal2 uses the same warning-only bounds as
                                        // sg_trvalue.
                                        case "sg_trbal2":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumValue))
                                            {
                                                if (!DataReader.IsDBNull(Pair.Key))
                                                {
                                                    decimal KeyValue = DataReader.GetDecimalSafe(Pair.Key);
                                                    decimal ExpectedMinimum = new decimal(-999999999999);
                                                    if (KeyValue != (decimal)0 && DataReader.FieldValueIsLess(Pair.Key, ExpectedMinimum))
                                                    { HealthCheckerFeedback.LogTableWarning("sdealloct", DataReader, string.Format("Field '{0}.{1}' value '{2}' is less than the expected minimum value '{3}' for this field", "sdealloct", "sg_trbal2", KeyValue, ExpectedMinimum), "id", "Deallocation Line ID", ShowFirstRecordMessage); ShowFirstRecordMessage = false; }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue))
                                            {
                                                if (!DataReader.IsDBNull(Pair.Key))
                                                {
                                                    decimal KeyValue = DataReader.GetDecimalSafe(Pair.Key);
                                                    decimal ExpectedMaximum = new decimal(9999999999999);
                                                    if (KeyValue != (decimal)0 && DataReader.FieldValueIsGreater(Pair.Key, ExpectedMaximum))
                                                    { HealthCheckerFeedback.LogTableWarning("sdealloct", DataReader, string.Format("Field '{0}.{1}' value '{2}' is greater than the expected maximum value '{3}' for this field", "sdealloct", "sg_trbal2", KeyValue, ExpectedMaximum), "id", "Deallocation Line ID", ShowFirstRecordMessage); ShowFirstRecordMessage = false; }
                                                }
                                            }
                                            break;
                                        // sg_fcrate allows -9999999999 to 99999999999, as
                                        // warnings. For example, 123456789012 exceeds the maximum
                                        // and is warned, while -5 passes.
                                        case "sg_fcrate":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumValue))
                                            {
                                                if (!DataReader.IsDBNull(Pair.Key))
                                                {
                                                    decimal KeyValue = DataReader.GetDecimalSafe(Pair.Key);
                                                    decimal ExpectedMinimum = new decimal(-9999999999);
                                                    if (KeyValue != (decimal)0 && DataReader.FieldValueIsLess(Pair.Key, ExpectedMinimum))
                                                    { HealthCheckerFeedback.LogTableWarning("sdealloct", DataReader, string.Format("Field '{0}.{1}' value '{2}' is less than the expected minimum value '{3}' for this field", "sdealloct", "sg_fcrate", KeyValue, ExpectedMinimum), "id", "Deallocation Line ID", ShowFirstRecordMessage); ShowFirstRecordMessage = false; }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue))
                                            {
                                                if (!DataReader.IsDBNull(Pair.Key))
                                                {
                                                    decimal KeyValue = DataReader.GetDecimalSafe(Pair.Key);
                                                    decimal ExpectedMaximum = new decimal(99999999999);
                                                    if (KeyValue != (decimal)0 && DataReader.FieldValueIsGreater(Pair.Key, ExpectedMaximum))
                                                    { HealthCheckerFeedback.LogTableWarning("sdealloct", DataReader, string.Format("Field '{0}.{1}' value '{2}' is greater than the expected maximum value '{3}' for this field", "sdealloct", "sg_fcrate", KeyValue, ExpectedMaximum), "id", "Deallocation Line ID", ShowFirstRecordMessage); ShowFirstRecordMessage = false; }
                                                }
                                            }
                                            break;
                                        // sg_fcdec allows 0 to 9 as errors and has no code-list
                                        // rule. -1 fails the minimum, 10 fails the maximum, and 0
                                        // is skipped by the zero test.
                                        case "sg_fcdec":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumValue))
                                            {
                                                if (!DataReader.IsDBNull(Pair.Key))
                                                {
                                                    decimal KeyValue = DataReader.GetDecimalSafe(Pair.Key);
                                                    decimal EssentialMinimum = (decimal)0;
                                                    // With a minimum of 0, any negative value is an
                                                    // error; the zero test only exempts 0 itself.
                                                    if (KeyValue != (decimal)0 && DataReader.FieldValueIsLess(Pair.Key, EssentialMinimum))
                                                    { HealthCheckerFeedback.LogTableError("sdealloct", DataReader, string.Format("Field '{0}.{1}' value '{2}' is less than the allowed minimum value '{3}' that should be stored in the database field", "sdealloct", "sg_fcdec", KeyValue, EssentialMinimum), "id", "Deallocation Line ID", ShowFirstRecordMessage); ShowFirstRecordMessage = false; }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue))
                                            {
                                                if (!DataReader.IsDBNull(Pair.Key))
                                                {
                                                    decimal KeyValue = DataReader.GetDecimalSafe(Pair.Key);
                                                    decimal EssentialMaximum = (decimal)9;
                                                    if (KeyValue != (decimal)0 && DataReader.FieldValueIsGreater(Pair.Key, EssentialMaximum))
                                                    { HealthCheckerFeedback.LogTableError("sdealloct", DataReader, string.Format("Field '{0}.{1}' value '{2}' is greater than the allowed maximum value '{3}' that should be stored in the database field", "sdealloct", "sg_fcdec", KeyValue, EssentialMaximum), "id", "Deallocation Line ID", ShowFirstRecordMessage); ShowFirstRecordMessage = false; }
                                                }
                                            }
                                            break;
                                        // sg_fcval uses the same error-level bounds as sg_aeval1:
                                        // -99999999999 to 999999999999.
                                        case "sg_fcval":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumValue))
                                            {
                                                if (!DataReader.IsDBNull(Pair.Key))
                                                {
                                                    decimal KeyValue = DataReader.GetDecimalSafe(Pair.Key);
                                                    decimal EssentialMinimum = new decimal(-99999999999);
                                                    if (KeyValue != (decimal)0 && DataReader.FieldValueIsLess(Pair.Key, EssentialMinimum))
                                                    { HealthCheckerFeedback.LogTableError("sdealloct", DataReader, string.Format("Field '{0}.{1}' value '{2}' is less than the allowed minimum value '{3}' that should be stored in the database field", "sdealloct", "sg_fcval", KeyValue, EssentialMinimum), "id", "Deallocation Line ID", ShowFirstRecordMessage); ShowFirstRecordMessage = false; }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue))
                                            {
                                                if (!DataReader.IsDBNull(Pair.Key))
                                                {
                                                    decimal KeyValue = DataReader.GetDecimalSafe(Pair.Key);
                                                    decimal EssentialMaximum = new decimal(999999999999);
                                                    if (KeyValue != (decimal)0 && DataReader.FieldValueIsGreater(Pair.Key, EssentialMaximum))
                                                    { HealthCheckerFeedback.LogTableError("sdealloct", DataReader, string.Format("Field '{0}.{1}' value '{2}' is greater than the allowed maximum value '{3}' that should be stored in the database field", "sdealloct", "sg_fcval", KeyValue, EssentialMaximum), "id", "Deallocation Line ID", ShowFirstRecordMessage); ShowFirstRecordMessage = false; }
                                                }
                                            }
                                            break;
                                        // sg_fcbal1 uses the same error-level bounds as sg_fcval.
                                        case "sg_fcbal1":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumValue))
                                            {
                                                if (!DataReader.IsDBNull(Pair.Key))
                                                {
                                                    decimal KeyValue = DataReader.GetDecimalSafe(Pair.Key);
                                                    decimal EssentialMinimum = new decimal(-99999999999);
                                                    if (KeyValue != (decimal)0 && DataReader.FieldValueIsLess(Pair.Key, EssentialMinimum))
                                                    { HealthCheckerFeedback.LogTableError("sdealloct", DataReader, string.Format("Field '{0}.{1}' value '{2}' is less than the allowed minimum value '{3}' that should be stored in the database field", "sdealloct", "sg_fcbal1", KeyValue, EssentialMinimum), "id", "Deallocation Line ID", ShowFirstRecordMessage); ShowFirstRecordMessage = false; }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue))
                                            {
                                                if (!DataReader.IsDBNull(Pair.Key))
                                                {
                                                    decimal KeyValue = DataReader.GetDecimalSafe(Pair.Key);
                                                    decimal EssentialMaximum = new decimal(999999999999);
                                                    if (KeyValue != (decimal)0 && DataReader.FieldValueIsGreater(Pair.Key, EssentialMaximum))
                                                    { HealthCheckerFeedback.LogTableError("sdealloct", DataReader, string.Format("Field '{0}.{1}' value '{2}' is greater than the allowed maximum value '{3}' that should be stored in the database field", "sdealloct", "sg_fcbal1", KeyValue, EssentialMaximum), "id", "Deallocation Line ID", ShowFirstRecordMessage); ShowFirstRecordMessage = false; }
                                                }
                                            }
                                            break;
                                        // sg_fcbal2 uses the same error-level bounds as sg_fcval.
                                        case "sg_fcbal2":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumValue))
                                            {
                                                if (!DataReader.IsDBNull(Pair.Key))
                                                {
                                                    decimal KeyValue = DataReader.GetDecimalSafe(Pair.Key);
                                                    decimal EssentialMinimum = new decimal(-99999999999);
                                                    if (KeyValue != (decimal)0 && DataReader.FieldValueIsLess(Pair.Key, EssentialMinimum))
                                                    { HealthCheckerFeedback.LogTableError("sdealloct", DataReader, string.Format("Field '{0}.{1}' value '{2}' is less than the allowed minimum value '{3}' that should be stored in the database field", "sdealloct", "sg_fcbal2", KeyValue, EssentialMinimum), "id", "Deallocation Line ID", ShowFirstRecordMessage); ShowFirstRecordMessage = false; }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue))
                                            {
                                                if (!DataReader.IsDBNull(Pair.Key))
                                                {
                                                    decimal KeyValue = DataReader.GetDecimalSafe(Pair.Key);
                                                    decimal EssentialMaximum = new decimal(999999999999);
                                                    if (KeyValue != (decimal)0 && DataReader.FieldValueIsGreater(Pair.Key, EssentialMaximum))
                                                    { HealthCheckerFeedback.LogTableError("sdealloct", DataReader, string.Format("Field '{0}.{1}' value '{2}' is greater than the allowed maximum value '{3}' that should be stored in the database field", "sdealloct", "sg_fcbal2", KeyValue, EssentialMaximum), "id", "Deallocation Line ID", ShowFirstRecordMessage); ShowFirstRecordMessage = false; }
                                                }
                                            }
                                            break;
                                        // sg_advance has a code-list rule only. A NULL value is
                                        // skipped by IsDBNull, and the empty string is itself one
                                        // of the accepted codes.
                                        case "sg_advance":
                                            if (DoCheckRule(HealthCheckerRuleTypes.ForKeyValue))
                                            {
                                                if (!DataReader.IsDBNull(Pair.Key))
                                                {
                                                    string KeyValue = DataReader.GetStringSafe(Pair.Key);
                                                    // The match is exact and case-sensitive, so a value
                                                    // such as "y" is reported as unrecognized.
                                                    bool ValidKeyValue = KeyValue == "" || KeyValue == "N" || KeyValue == "Y";
                                                    if (!ValidKeyValue) { HealthCheckerFeedback.LogTableWarning("sdealloct", DataReader, "Unrecognized code '" + KeyValue.ToKeyDisplayText() + "' in field 'sdealloct." + Pair.Value + "'. Recognized codes are '[Empty], N, Y'", "id", "Deallocation Line ID", ShowFirstRecordMessage); ShowFirstRecordMessage = false; }
                                                }
                                            }
                                            break;
                                        // sg_nkbal1 has the same bounds as sg_trbal1,
                                        // -999999999999 to 9999999999999, but here breaches are
                                        // errors, not warnings.
                                        case "sg_nkbal1":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumValue))
                                            {
                                                if (!DataReader.IsDBNull(Pair.Key))
                                                {
                                                    decimal KeyValue = DataReader.GetDecimalSafe(Pair.Key);
                                                    decimal EssentialMinimum = new decimal(-999999999999);
                                                    if (KeyValue != (decimal)0 && DataReader.FieldValueIsLess(Pair.Key, EssentialMinimum))
                                                    { HealthCheckerFeedback.LogTableError("sdealloct", DataReader, string.Format("Field '{0}.{1}' value '{2}' is less than the allowed minimum value '{3}' that should be stored in the database field", "sdealloct", "sg_nkbal1", KeyValue, EssentialMinimum), "id", "Deallocation Line ID", ShowFirstRecordMessage); ShowFirstRecordMessage = false; }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue))
                                            {
                                                if (!DataReader.IsDBNull(Pair.Key))
                                                {
                                                    decimal KeyValue = DataReader.GetDecimalSafe(Pair.Key);
                                                    decimal EssentialMaximum = new decimal(9999999999999);
                                                    if (KeyValue != (decimal)0 && DataReader.FieldValueIsGreater(Pair.Key, EssentialMaximum))
                                                    { HealthCheckerFeedback.LogTableError("sdealloct", DataReader, string.Format("Field '{0}.{1}' value '{2}' is greater than the allowed maximum value '{3}' that should be stored in the database field", "sdealloct", "sg_nkbal1", KeyValue, EssentialMaximum), "id", "Deallocation Line ID", ShowFirstRecordMessage); ShowFirstRecordMessage = false; }
                                                }
                                            }
                                            break;
                                        // sg_nkbal2 matches sg_nkbal1 in both bounds and error
                                        // level.
                                        case "sg_nkbal2":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumValue))
                                            {
                                                if (!DataReader.IsDBNull(Pair.Key))
                                                {
                                                    decimal KeyValue = DataReader.GetDecimalSafe(Pair.Key);
                                                    decimal EssentialMinimum = new decimal(-999999999999);
                                                    if (KeyValue != (decimal)0 && DataReader.FieldValueIsLess(Pair.Key, EssentialMinimum))
                                                    { HealthCheckerFeedback.LogTableError("sdealloct", DataReader, string.Format("Field '{0}.{1}' value '{2}' is less than the allowed minimum value '{3}' that should be stored in the database field", "sdealloct", "sg_nkbal2", KeyValue, EssentialMinimum), "id", "Deallocation Line ID", ShowFirstRecordMessage); ShowFirstRecordMessage = false; }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue))
                                            {
                                                if (!DataReader.IsDBNull(Pair.Key))
                                                {
                                                    decimal KeyValue = DataReader.GetDecimalSafe(Pair.Key);
                                                    decimal EssentialMaximum = new decimal(9999999999999);
                                                    if (KeyValue != (decimal)0 && DataReader.FieldValueIsGreater(Pair.Key, EssentialMaximum))
                                                    { HealthCheckerFeedback.LogTableError("sdealloct", DataReader, string.Format("Field '{0}.{1}' value '{2}' is greater than the allowed maximum value '{3}' that should be stored in the database field", "sdealloct", "sg_nkbal2", KeyValue, EssentialMaximum), "id", "Deallocation Line ID", ShowFirstRecordMessage); ShowFirstRecordMessage = false; }
                                                }
                                            }
                                            break;
                                    }
                                }
                            }
                        }
                        // Closes the scan reader before the next phase opens its own reader.
                        DataReader.Close();
                        DataReader = null;
                    }
                    // Runs whether or not a reader was obtained, so the invalid-values timing
                    // label is closed on every path through this block.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.sdealloct,Summary,Invalid values");
                }
                // When the rule is on, the start and end times are logged even if the query itself
                // is skipped because of cancellation, a pre-migration run or a missing id column.
                if (DoCheckRule(HealthCheckerRuleTypes.CheckingForDuplicates))
                {
                    HealthCheckerFeedback.LogStartTime("DHC.Table.sdealloct,Summary,Duplicates");
                    // Duplicate ids are not reported in a pre-migration check, which matches the
                    // relaxed zero-id test in the row loop.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && FieldNames.Contains("id"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                        // GROUP BY returns one row per duplicated id value, not one per copy. An
                        // id present three times yields a single row with count 3 and a single
                        // error.
                        SqlDataReader DataReader = Database.GetDataReader("SELECT [id], count(*) FROM [sdealloct] GROUP BY [id] HAVING count(*) > 1", "sdealloct", "");
                        if (DataReader != null)
                        {
                            int ProcessedRecords = 0;
                            // This loop does not test ProcessCancelled, so once started it reports
                            // every duplicate group.
                            while (DataReader.Read())
                            {
                                // ProcessedRecords == 0 is true for the first row and again after
                                // each wrap, so rows 1, 100001, 200001 and so on pass true as the
                                // first-record flag. GetExpression("id") supplies the duplicated
                                // value for the message.
                                HealthCheckerFeedback.LogTableError("sdealloct", DataReader, "Duplicate values '" + DataReader.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Deallocation Line ID", ProcessedRecords == 0);
                                ProcessedRecords++;
                                // Resetting at 100000 keeps the counter bounded; it only drives
                                // the first-record flag above.
                                if (ProcessedRecords == 100000) ProcessedRecords = 0;
                            }
                            DataReader.Close();
                            DataReader = null;
                        }
                    }
                    HealthCheckerFeedback.LogEndTime("DHC.Table.sdealloct,Summary,Duplicates");
                }
                // The three orphan lookups below are independent. Each rechecks cancellation,
                // needs its own foreign-key column in sdealloct and an id column in the parent,
                // and logs its own start and end time.
                if (DoCheckRule(HealthCheckerRuleTypes.CheckingForOrphanedParents))
                {
                    if (!HealthCheckerFeedback.Result.ProcessCancelled)
                    {
                        // The sdealloch lookup is skipped when sdealloct has no sg_sfid column,
                        // and then no timing for it is logged.
                        if (FieldNames.Contains("sg_sfid"))
                        {
                            HealthCheckerFeedback.LogStartTime("DHC.Table.sdealloct,sdealloch,Orphans");
                            HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
                            // The parent's column list is fetched so the join is not attempted
                            // against a parent without an id column.
                            string[] ExistingFieldNames = Database.GetAllFieldNames("sdealloch", "sdealloct");
                            // If the parent has no id column, the query is skipped but the start
                            // and end times for this lookup are still logged.
                            if (ExistingFieldNames.Contains("id"))
                            {
                                // The LEFT OUTER JOIN with parent.[id] IS NULL keeps only children
                                // that have no matching parent, and the <> 0 filter treats zero as
                                // no link. For example, sg_sfid 0 is never reported, while 42 is
                                // reported if sdealloch has no id 42. A NULL sg_sfid also drops
                                // out, since NULL <> 0 is not true in SQL.
                                SqlDataReader DataReader = Database.GetDataReader("SELECT child.* FROM [sdealloct] child LEFT OUTER JOIN [sdealloch] parent on child.[sg_sfid] = parent.[id] where parent.[id] is null and (child.[sg_sfid] <> (0)) ", "sdealloct", "");
                                if (DataReader != null)
                                {
                                    int ProcessedRecords = 0;
                                    // As in the duplicate loop, cancellation is not tested inside
                                    // this loop.
                                    while (DataReader.Read())
                                    {
                                        // Each orphan gives one error keyed by the child's id and
                                        // quoting its foreign key; the first-record flag works as
                                        // in the duplicate loop.
                                        HealthCheckerFeedback.LogTableError("sdealloct", DataReader, "Referential integrity issue. No matching record can be found in 'sdealloch' for foreign key '" + DataReader["sg_sfid"].ToKeyDisplayText() + "'", "id", "Deallocation Line ID", ProcessedRecords == 0);
                                        ProcessedRecords++;
                                        if (ProcessedRecords == 100000) ProcessedRecords = 0;
                                    }
                                    DataReader.Close();
                                    DataReader = null;
                                }
                            }
                            // Closes this lookup's timing label even when the parent had no id
                            // column.
                            HealthCheckerFeedback.LogEndTime("DHC.Table.sdealloct,sdealloch,Orphans");
                        }
                    }
                    // A cancel during the sdealloch lookup stops the stran and aentry lookups
                    // before they begin.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled)
                    {
                        // The stran lookup needs sg_trid in sdealloct, which was also read for
                        // readability during the scan.
                        if (FieldNames.Contains("sg_trid"))
                        {
                            HealthCheckerFeedback.LogStartTime("DHC.Table.sdealloct,stran,Orphans");
                            HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
                            string[] ExistingFieldNames = Database.GetAllFieldNames("stran", "sdealloct");
                            if (ExistingFieldNames.Contains("id"))
                            {
                                // Same join pattern against stran through sg_trid. A zero or NULL
                                // sg_trid is not reported, and a non-zero value with no stran row
                                // of that id is reported.
                                SqlDataReader DataReader = Database.GetDataReader("SELECT child.* FROM [sdealloct] child LEFT OUTER JOIN [stran] parent on child.[sg_trid] = parent.[id] where parent.[id] is null and (child.[sg_trid] <> (0)) ", "sdealloct", "");
                                if (DataReader != null)
                                {
                                    int ProcessedRecords = 0;
                                    while (DataReader.Read())
                                    {
                                        // The message quotes sg_trid, the missing key, while the
                                        // record is identified by the child's own id.
                                        HealthCheckerFeedback.LogTableError("sdealloct", DataReader, "Referential integrity issue. No matching record can be found in 'stran' for foreign key '" + DataReader["sg_trid"].ToKeyDisplayText() + "'", "id", "Deallocation Line ID", ProcessedRecords == 0);
                                        ProcessedRecords++;
                                        if (ProcessedRecords == 100000) ProcessedRecords = 0;
                                    }
                                    DataReader.Close();
                                    DataReader = null;
                                }
                            }
                            HealthCheckerFeedback.LogEndTime("DHC.Table.sdealloct,stran,Orphans");
                        }
                    }
                    // Cancellation is checked again, so a cancel during the stran lookup skips the
                    // aentry lookup.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled)
                    {
                        // The aentry lookup needs sg_aeid in sdealloct; without it, nothing is
                        // logged for this lookup, timing included.
                        if (FieldNames.Contains("sg_aeid"))
                        {
                            HealthCheckerFeedback.LogStartTime("DHC.Table.sdealloct,aentry,Orphans");
                            HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
                            string[] ExistingFieldNames = Database.GetAllFieldNames("aentry", "sdealloct");
                            if (ExistingFieldNames.Contains("id"))
                            {
                                // Same join pattern against aentry through sg_aeid, with zero and
                                // NULL keys excluded in the same way.
                                SqlDataReader DataReader = Database.GetDataReader("SELECT child.* FROM [sdealloct] child LEFT OUTER JOIN [aentry] parent on child.[sg_aeid] = parent.[id] where parent.[id] is null and (child.[sg_aeid] <> (0)) ", "sdealloct", "");
                                if (DataReader != null)
                                {
                                    int ProcessedRecords = 0;
                                    while (DataReader.Read())
                                    {
                                        // Quotes the unmatched sg_aeid for each orphan row.
                                        HealthCheckerFeedback.LogTableError("sdealloct", DataReader, "Referential integrity issue. No matching record can be found in 'aentry' for foreign key '" + DataReader["sg_aeid"].ToKeyDisplayText() + "'", "id", "Deallocation Line ID", ProcessedRecords == 0);
                                        ProcessedRecords++;
                                        if (ProcessedRecords == 100000) ProcessedRecords = 0;
                                    }
                                    DataReader.Close();
                                    DataReader = null;
                                }
                            }
                            // Closes the aentry timing label, whether or not the parent had an id
                            // column.
                            HealthCheckerFeedback.LogEndTime("DHC.Table.sdealloct,aentry,Orphans");
                        }
                    }
                    // Logs the end time under the table-wide orphans label once all three lookups
                    // are done or skipped, including after a cancellation.
                    HealthCheckerFeedback.LogEndTime(@"DHC.Table.sdealloct,Orphans");
                }
            }
            // Closes the phase opened at the start, whether or not the table existed.
            HealthCheckerFeedback.LogPhaseEnd();
        }
    }
}
