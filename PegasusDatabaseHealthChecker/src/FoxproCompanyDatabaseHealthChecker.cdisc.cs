/*
 * Validates the cdisc table of a Foxpro company database and reports each problem found through
 * HealthCheckerFeedback, inside a phase opened at the start and closed at the end. When the table
 * exists, three field lists are built from the columns actually present and from the rule types
 * that DoCheckRule enables. A single forward pass over every row then runs read, minimum-date,
 * empty-value and numeric-range checks against those lists. A second query groups rows by id to
 * report ids that occur more than once. The row pass stops between rows once ProcessCancelled is
 * set, and the duplicate pass is skipped if it is already set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    /// <summary>
    /// Health checker for Foxpro company database tables
    /// </summary>
    internal partial class FoxproCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        /// <summary>
        /// Runs all cdisc checks in a fixed order: build the field lists, scan every row, then look
        /// for duplicate ids. It returns nothing and reports only through HealthCheckerFeedback. It
        /// reads the class members Database, IsPreMigrationHealthCheck and VariantBlankDate. When
        /// the table is missing, the only effects are the phase start and end messages. The First
        /// flag, set inside the scan, decides which argument is passed to every logging call in the
        /// row pass, so the order of checks within a row affects which issue is logged with First
        /// still true.
        /// </summary>
        private void ValidateTable_cdisc()
        {
            // Opens the feedback phase for this table. The matching LogPhaseEnd at the bottom sits
            // outside the table-exists branch, so every start is paired with an end, even when
            // cdisc is absent or no rule applies.
            HealthCheckerFeedback.LogPhaseStart("Table cdisc", "cdisc", "Disc. Matrix");

            // Run table specific tests

            if (Database.DoesTableExist("cdisc"))
            {
                // Get all field names
                string[] Fields = Database.GetAllFieldNames("cdisc");

                // Projection fields

                List<string> NumericFields = new List<string>();
                
                // A field joins NumericFields only when the NumericRange rule is enabled and the
                // column exists, so a table without some later column simply leaves that name out.
                // Every field in this list has its raw value fetched once per row as a read test.
                // An InvalidOperationException during that fetch puts the field into ErrorFields,
                // which makes the switch further down skip all its checks for that row.
                if (DoCheckRule(HealthCheckerRuleTypes.NumericRange) && Fields.Contains("id")) NumericFields.Add("id");
                
                // sd_disc is read-tested here and range-checked later in the switch against -9999
                // and 99999. The two lists are built independently: this one depends on the
                // NumericRange rule, while the switch entry depends only on the column being
                // present.
                if (DoCheckRule(HealthCheckerRuleTypes.NumericRange) && Fields.Contains("sd_disc")) NumericFields.Add("sd_disc");
                
                // The sd_quanN fields, from 1 through 10, take the wider range later on (-99999 to
                // 999999) and are logged as errors. They are also read-tested here when
                // NumericRange is enabled.
                if (DoCheckRule(HealthCheckerRuleTypes.NumericRange) && Fields.Contains("sd_quan1")) NumericFields.Add("sd_quan1");
                
                // The sd_qdisN fields share the narrower range of sd_disc (-9999 to 99999) and are
                // logged only as warnings when out of range. Their read test here is independent
                // of that range check.
                if (DoCheckRule(HealthCheckerRuleTypes.NumericRange) && Fields.Contains("sd_qdis1")) NumericFields.Add("sd_qdis1");
                
                if (DoCheckRule(HealthCheckerRuleTypes.NumericRange) && Fields.Contains("sd_quan2")) NumericFields.Add("sd_quan2");
                
                if (DoCheckRule(HealthCheckerRuleTypes.NumericRange) && Fields.Contains("sd_qdis2")) NumericFields.Add("sd_qdis2");
                
                if (DoCheckRule(HealthCheckerRuleTypes.NumericRange) && Fields.Contains("sd_quan3")) NumericFields.Add("sd_quan3");
                
                if (DoCheckRule(HealthCheckerRuleTypes.NumericRange) && Fields.Contains("sd_qdis3")) NumericFields.Add("sd_qdis3");
                
                if (DoCheckRule(HealthCheckerRuleTypes.NumericRange) && Fields.Contains("sd_quan4")) NumericFields.Add("sd_quan4");
                
                if (DoCheckRule(HealthCheckerRuleTypes.NumericRange) && Fields.Contains("sd_qdis4")) NumericFields.Add("sd_qdis4");
                
                if (DoCheckRule(HealthCheckerRuleTypes.NumericRange) && Fields.Contains("sd_quan5")) NumericFields.Add("sd_quan5");
                
                if (DoCheckRule(HealthCheckerRuleTypes.NumericRange) && Fields.Contains("sd_qdis5")) NumericFields.Add("sd_qdis5");
                
                if (DoCheckRule(HealthCheckerRuleTypes.NumericRange) && Fields.Contains("sd_quan6")) NumericFields.Add("sd_quan6");
                
                if (DoCheckRule(HealthCheckerRuleTypes.NumericRange) && Fields.Contains("sd_qdis6")) NumericFields.Add("sd_qdis6");
                
                if (DoCheckRule(HealthCheckerRuleTypes.NumericRange) && Fields.Contains("sd_quan7")) NumericFields.Add("sd_quan7");
                
                if (DoCheckRule(HealthCheckerRuleTypes.NumericRange) && Fields.Contains("sd_qdis7")) NumericFields.Add("sd_qdis7");
                
                if (DoCheckRule(HealthCheckerRuleTypes.NumericRange) && Fields.Contains("sd_quan8")) NumericFields.Add("sd_quan8");
                
                if (DoCheckRule(HealthCheckerRuleTypes.NumericRange) && Fields.Contains("sd_qdis8")) NumericFields.Add("sd_qdis8");
                
                if (DoCheckRule(HealthCheckerRuleTypes.NumericRange) && Fields.Contains("sd_quan9")) NumericFields.Add("sd_quan9");
                
                if (DoCheckRule(HealthCheckerRuleTypes.NumericRange) && Fields.Contains("sd_qdis9")) NumericFields.Add("sd_qdis9");
                
                // sd_quan10 and sd_qdis10 close the numbered series. All ten pairs use the same
                // Contains test, so a table that has only some of the pairs still validates the
                // pairs it does have.
                if (DoCheckRule(HealthCheckerRuleTypes.NumericRange) && Fields.Contains("sd_quan10")) NumericFields.Add("sd_quan10");
                
                if (DoCheckRule(HealthCheckerRuleTypes.NumericRange) && Fields.Contains("sd_qdis10")) NumericFields.Add("sd_qdis10");
                
                // The sd_cdisN fields complete the read-tested set. With every column present and
                // NumericRange on, NumericFields holds 25 names: id, sd_disc, ten sd_quan, ten
                // sd_qdis and three sd_cdis. The batch progress counter below depends on this
                // count.
                if (DoCheckRule(HealthCheckerRuleTypes.NumericRange) && Fields.Contains("sd_cdis1")) NumericFields.Add("sd_cdis1");
                
                if (DoCheckRule(HealthCheckerRuleTypes.NumericRange) && Fields.Contains("sd_cdis2")) NumericFields.Add("sd_cdis2");
                
                if (DoCheckRule(HealthCheckerRuleTypes.NumericRange) && Fields.Contains("sd_cdis3")) NumericFields.Add("sd_cdis3");
                
                // DateTimeFields pairs each date column with its reader ordinal rather than its
                // name. This lets the loop call IsDBNull and GetDateTime by position.
                List<KeyValuePair<int, string>> DateTimeFields = new List<KeyValuePair<int, string>>();

                // The ordinal is the index in Fields plus one, because the row query selects
                // RecNo() as recno first, so the table's own columns start at reader ordinal 1.
                // For example, if datecreated is at index 1 of Fields, it is read at ordinal 2.
                // This relies on GetAllFieldNames returning columns in the same order as SELECT *.
                if (DoCheckRule(HealthCheckerRuleTypes.MinimumDate) && Fields.Contains("datecreated")) DateTimeFields.Add(new KeyValuePair<int, string>(Fields.GetArrayIndex("datecreated") + 1, "datecreated"));
                
                if (DoCheckRule(HealthCheckerRuleTypes.MinimumDate) && Fields.Contains("datemodified")) DateTimeFields.Add(new KeyValuePair<int, string>(Fields.GetArrayIndex("datemodified") + 1, "datemodified"));
                
                // sd_lupdate appears only in this list and not in FieldMap. It therefore gets the
                // minimum-date test but no empty-value test, and no switch case refers to it.
                if (DoCheckRule(HealthCheckerRuleTypes.MinimumDate) && Fields.Contains("sd_lupdate")) DateTimeFields.Add(new KeyValuePair<int, string>(Fields.GetArrayIndex("sd_lupdate") + 1, "sd_lupdate"));
                
                // All the fields to analyze
                
                List<KeyValuePair<int, string>> FieldMap = new List<KeyValuePair<int, string>>();
                
                // FieldMap is built from column presence alone, with no rule test. Rule checks
                // happen per case inside the switch, so changing a rule never changes which
                // entries exist here. The order of these Add calls, not the table's column order,
                // decides the order in which checks run for a row.
                if (Fields.Contains("id")) FieldMap.Add(new KeyValuePair<int, string> (Fields.GetArrayIndex("id") + 1,  "id"));

                // datecreated uses the same ordinal-plus-one mapping as in DateTimeFields. The
                // switch reads it with GetDateTime by position to compare against
                // VariantBlankDate.
                if (Fields.Contains("datecreated")) FieldMap.Add(new KeyValuePair<int, string> (Fields.GetArrayIndex("datecreated") + 1,  "datecreated"));

                if (Fields.Contains("datemodified")) FieldMap.Add(new KeyValuePair<int, string> (Fields.GetArrayIndex("datemodified") + 1,  "datemodified"));

                // state is mapped both for its own empty check and because its value decides the
                // Complete flag. That flag is computed by name from the reader, not through this
                // ordinal.
                if (Fields.Contains("state")) FieldMap.Add(new KeyValuePair<int, string> (Fields.GetArrayIndex("state") + 1,  "state"));

                // sd_code and sd_desc are the only text columns mapped. Their switch cases test
                // for null or an empty string returned by GetStringSafe.
                if (Fields.Contains("sd_code")) FieldMap.Add(new KeyValuePair<int, string> (Fields.GetArrayIndex("sd_code") + 1,  "sd_code"));

                if (Fields.Contains("sd_desc")) FieldMap.Add(new KeyValuePair<int, string> (Fields.GetArrayIndex("sd_desc") + 1,  "sd_desc"));

                // From sd_disc onward, every mapped column is numeric and has a min/max case in
                // the switch. The switch case labels must match these string literals exactly, or
                // the entry falls through with no check.
                if (Fields.Contains("sd_disc")) FieldMap.Add(new KeyValuePair<int, string> (Fields.GetArrayIndex("sd_disc") + 1,  "sd_disc"));

                if (Fields.Contains("sd_quan1")) FieldMap.Add(new KeyValuePair<int, string> (Fields.GetArrayIndex("sd_quan1") + 1,  "sd_quan1"));

                if (Fields.Contains("sd_qdis1")) FieldMap.Add(new KeyValuePair<int, string> (Fields.GetArrayIndex("sd_qdis1") + 1,  "sd_qdis1"));

                if (Fields.Contains("sd_quan2")) FieldMap.Add(new KeyValuePair<int, string> (Fields.GetArrayIndex("sd_quan2") + 1,  "sd_quan2"));

                if (Fields.Contains("sd_qdis2")) FieldMap.Add(new KeyValuePair<int, string> (Fields.GetArrayIndex("sd_qdis2") + 1,  "sd_qdis2"));

                if (Fields.Contains("sd_quan3")) FieldMap.Add(new KeyValuePair<int, string> (Fields.GetArrayIndex("sd_quan3") + 1,  "sd_quan3"));

                if (Fields.Contains("sd_qdis3")) FieldMap.Add(new KeyValuePair<int, string> (Fields.GetArrayIndex("sd_qdis3") + 1,  "sd_qdis3"));

                if (Fields.Contains("sd_quan4")) FieldMap.Add(new KeyValuePair<int, string> (Fields.GetArrayIndex("sd_quan4") + 1,  "sd_quan4"));

                if (Fields.Contains("sd_qdis4")) FieldMap.Add(new KeyValuePair<int, string> (Fields.GetArrayIndex("sd_qdis4") + 1,  "sd_qdis4"));

                if (Fields.Contains("sd_quan5")) FieldMap.Add(new KeyValuePair<int, string> (Fields.GetArrayIndex("sd_quan5") + 1,  "sd_quan5"));

                if (Fields.Contains("sd_qdis5")) FieldMap.Add(new KeyValuePair<int, string> (Fields.GetArrayIndex("sd_qdis5") + 1,  "sd_qdis5"));

                if (Fields.Contains("sd_quan6")) FieldMap.Add(new KeyValuePair<int, string> (Fields.GetArrayIndex("sd_quan6") + 1,  "sd_quan6"));

                if (Fields.Contains("sd_qdis6")) FieldMap.Add(new KeyValuePair<int, string> (Fields.GetArrayIndex("sd_qdis6") + 1,  "sd_qdis6"));

                if (Fields.Contains("sd_quan7")) FieldMap.Add(new KeyValuePair<int, string> (Fields.GetArrayIndex("sd_quan7") + 1,  "sd_quan7"));

                if (Fields.Contains("sd_qdis7")) FieldMap.Add(new KeyValuePair<int, string> (Fields.GetArrayIndex("sd_qdis7") + 1,  "sd_qdis7"));

                if (Fields.Contains("sd_quan8")) FieldMap.Add(new KeyValuePair<int, string> (Fields.GetArrayIndex("sd_quan8") + 1,  "sd_quan8"));

                if (Fields.Contains("sd_qdis8")) FieldMap.Add(new KeyValuePair<int, string> (Fields.GetArrayIndex("sd_qdis8") + 1,  "sd_qdis8"));

                if (Fields.Contains("sd_quan9")) FieldMap.Add(new KeyValuePair<int, string> (Fields.GetArrayIndex("sd_quan9") + 1,  "sd_quan9"));

                if (Fields.Contains("sd_qdis9")) FieldMap.Add(new KeyValuePair<int, string> (Fields.GetArrayIndex("sd_qdis9") + 1,  "sd_qdis9"));

                if (Fields.Contains("sd_quan10")) FieldMap.Add(new KeyValuePair<int, string> (Fields.GetArrayIndex("sd_quan10") + 1,  "sd_quan10"));

                if (Fields.Contains("sd_qdis10")) FieldMap.Add(new KeyValuePair<int, string> (Fields.GetArrayIndex("sd_qdis10") + 1,  "sd_qdis10"));

                // sd_cdis1 to sd_cdis3 are mapped last, so within a row their range messages are
                // logged after those of every other field.
                if (Fields.Contains("sd_cdis1")) FieldMap.Add(new KeyValuePair<int, string> (Fields.GetArrayIndex("sd_cdis1") + 1,  "sd_cdis1"));

                if (Fields.Contains("sd_cdis2")) FieldMap.Add(new KeyValuePair<int, string> (Fields.GetArrayIndex("sd_cdis2") + 1,  "sd_cdis2"));

                if (Fields.Contains("sd_cdis3")) FieldMap.Add(new KeyValuePair<int, string> (Fields.GetArrayIndex("sd_cdis3") + 1,  "sd_cdis3"));


                // PERFORM BASIC VALIDATION OF FIELDS

                if (NumericFields.Count > 0 || DateTimeFields.Count > 0 || FieldMap.Count > 0)
                {
                    // Reached when at least one list is non-empty. With every column missing, all
                    // three lists are empty and the row scan and its timing entries are skipped
                    // entirely.
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");

                    // Starts a timer under a key that must match the LogEndTime call after the
                    // scan exactly. The end call sits outside the DataReader null check, so the
                    // pair closes even when the query returns no reader.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.cdisc,Summary,Invalid values");

                    // TEST EVERY FIELD POSSIBLE FOR INVALID VALUES

                    System.Data.OleDb.OleDbDataReader DataReader = Database.GetDataReader("SELECT RecNo() as recno, * FROM cdisc", "cdisc", "");

                    // A null reader means the row query could not be opened. The scan is then
                    // skipped, but the timer is still closed below.
                    if (DataReader != null)
                    {
                        // Counts numeric field reads, not rows, across the whole scan. It is reset
                        // to zero each time it reaches 100000.
                        int DisplayCounter = 0;
                        
                        // First stays true until the first issue of this scan is logged, after
                        // which it is false for every remaining row. It is passed as the last
                        // argument of LogTableError and LogTableWarning. The minimum-date checks
                        // pass a literal true instead and do not clear it.
                        bool First = true;

                        // Numbers the progress batches, so the messages read batch 1, batch 2 and
                        // so on, one for every 100000 numeric field reads.
                        int ExecutionCounter = 0;

                        // Declared outside the loop and overwritten by each read test. The read
                        // test's purpose is to raise any conversion exception from the provider.
                        string FieldValue = string.Empty;

                        // Cancellation is checked before each row is read, so a cancel takes
                        // effect at the next row boundary. Once the loop ends, whether at end of
                        // data or on cancellation, control falls to the Close call.
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && DataReader.Read())
                        {
                            // Created fresh for each row, so a field that failed to read in one
                            // row is still fully checked in the next.
                            List<string> ErrorFields = new List<string>();


                            // Runs the read test on each numeric field in list order. A failure on
                            // one field is logged and the loop moves on to the next field, so one
                            // bad value does not hide problems in other columns of the same row.
                            foreach (string FieldName in NumericFields)
                            {
                                // The try covers only the fetch and ToString conversion. Logging
                                // and the counter update sit outside it, so they always run,
                                // whether or not the read succeeded.
                                try
                                {
                                    // Fetches by column name through the reader indexer, so any
                                    // failure to convert the stored value raises here. Because
                                    // NumericFields holds only names that Contains found in
                                    // Fields, the name lookup itself has a matching column.
                                    FieldValue = DataReader[FieldName].ToString();
                                }
                                catch (InvalidOperationException opError)
                                {
                                    // Matches on the message prefix. A decimal that the provider
                                    // cannot convert gets the clearer explanation that the value
                                    // is too large for the field, while any other
                                    // InvalidOperationException takes the else branch with its raw
                                    // message appended.
                                    if (opError.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("cdisc", DataReader, "Cannot read value from 'cdisc." + FieldName + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", First);
                                    else
                                        HealthCheckerFeedback.LogTableError("cdisc", DataReader, "Cannot read value from 'cdisc." + FieldName + "'. Reason: " + opError.Message + ".", "id", "Id", First);

                                    // Only this catch records the field in ErrorFields. The switch
                                    // below then skips its min/max checks, which would otherwise
                                    // read the same failing value again through GetDecimalSafe.
                                    ErrorFields.Add(FieldName);

                                    // Clearing First here means that a read failure on the very
                                    // first row leaves First false for every issue logged
                                    // afterwards.
                                    First = false;
                                }
                                catch (Exception fieldError)
                                {
                                    // Any other exception is logged with its message, but the
                                    // field is not added to ErrorFields. The switch below still
                                    // runs its range checks for that field in this row.
                                    HealthCheckerFeedback.LogTableError("cdisc", DataReader, "Cannot read value from 'cdisc." + FieldName + "'. Reason: " + fieldError.Message + ".", "id", "Id", First);

                                    First = false;
                                }

                                // Incremented once per numeric field read, whatever the outcome.
                                // With all 25 numeric columns listed, the counter reaches 100000
                                // after 4000 rows. With only 10 listed, it reaches 100000 after
                                // 10000 rows.
                                DisplayCounter++;

                                // The test is equality against exactly 100000, followed by a reset
                                // to zero. The counter therefore cycles from 0 to 99999 and
                                // produces one progress message per cycle.
                                if (DisplayCounter == 100000)
                                {
                                    // Incremented before the message is formatted, so the first
                                    // message shows batch 1 rather than batch 0.
                                    ExecutionCounter++;

                                    // Only a progress message for the phase. It does not affect
                                    // any result or the First flag.
                                    HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", ExecutionCounter));

                                    // The reset starts the next batch. Without it, the equality
                                    // test above would never match again after the first batch.
                                    DisplayCounter = 0;
                                }
                            }

                            // Date time fields

                            foreach (KeyValuePair<int, string> DateField in DateTimeFields)
                            {
                                // A null date is skipped. Only years before 1899 go on to be
                                // classified, so a date in 1899 or later produces nothing here.
                                // GetDateTime is called again on the next line to get the value
                                // used in the messages.
                                if (!DataReader.IsDBNull(DateField.Key) && DataReader.GetDateTime(DateField.Key).Year < 1899)
                                {
                                    // Read by ordinal from DateTimeFields, which already includes
                                    // the one-position shift for the recno column.
                                    DateTime DateValue = DataReader.GetDateTime(DateField.Key);

                                    // Years before 1753 are errors and years from 1753 to 1898 are
                                    // warnings. For example, 12/03/1752 logs an error, 01/01/1800
                                    // logs a warning, and 01/01/1899 passed the test above without
                                    // being reported. Both calls pass true for First regardless of
                                    // its current value.
                                    if (DateValue.Year < 1753)
                                        HealthCheckerFeedback.LogTableError("cdisc", DataReader, "Invalid date '" + DateValue.ToString("dd/MM/yyyy") + "' in field '" + DateField.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("cdisc", DataReader, "Suspect date '" + DateValue.ToString("dd/MM/yyyy") + "' in field '" + DateField.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                }
                            }

                            // So we can determine if fields should be blank or not
                            bool Complete = Fields.Contains("state") && DataReader["state"].ToString() == "2";

                            // Perform other checks such as empty or blank values

                            foreach (KeyValuePair<int, string> Field in FieldMap)
                            {
                                // If we are in error for these then do not try to check anything else
                                if (ErrorFields.Contains(Field.Value)) continue;

                                // Dispatches on the column name of each FieldMap entry, while
                                // every read inside a case uses Field.Key, the ordinal. Each case
                                // checks its own DoCheckRule condition, so disabling a rule turns
                                // a case into a no-op for every row.
                                switch (Field.Value)
                                {
                                    // The id case runs the empty check only. The duplicate check
                                    // for id is a separate query after the scan.
                                    case "id":
                                        // The EmptyFields rule gates all six empty-value cases:
                                        // id, datecreated, datemodified, state, sd_code and
                                        // sd_desc.
                                        if (DoCheckRule(HealthCheckerRuleTypes.EmptyFields))
                                        {
                                            // Because && binds tighter than ||, this reads as null
                                            // OR (zero AND not pre-migration). A null id is
                                            // therefore reported in every run, while an id of 0 is
                                            // reported only outside a pre-migration check.
                                            if (DataReader.IsDBNull(Field.Key) || DataReader.GetDecimalSafe(Field.Key) == 0 && !IsPreMigrationHealthCheck)
                                            {
                                                // Complete is true only when state converts to the
                                                // string "2". Such rows get a warning instead of an
                                                // error for this and the other empty-value checks.
                                                // For example, a row with state 2 and id 0 logs a
                                                // warning, while the same row with state 1 logs an
                                                // error.
                                                if (Complete)
                                                    HealthCheckerFeedback.LogTableWarning("cdisc", DataReader, "Field 'cdisc.id' value is empty but should have a value", "id", "Id", First);
                                                else
                                                    HealthCheckerFeedback.LogTableError("cdisc", DataReader, "Field 'cdisc.id' value is empty but should have a value", "id", "Id", First);

                                                // Every logged issue in the switch clears First in
                                                // the same way, so whichever check logs first in the
                                                // scan is the only one sent with First true.
                                                First = false;
                                            }
                                        }
                                        // break ends this case only. The enclosing foreach moves
                                        // on to the next FieldMap entry of the same row.
                                        break;

                                    // datecreated counts as empty when null or when it equals
                                    // VariantBlankDate exactly. A very old but non-blank date is
                                    // handled only by the minimum-date check earlier, if that rule
                                    // is enabled.
                                    case "datecreated":
                                        if (DoCheckRule(HealthCheckerRuleTypes.EmptyFields))
                                        {
                                            // The || short-circuits, so GetDateTime is never
                                            // called on a null value. datecreated is never added
                                            // to ErrorFields, so this check always runs when the
                                            // rule is on.
                                            if (DataReader.IsDBNull(Field.Key) || DataReader.GetDateTime(Field.Key) == VariantBlankDate)
                                            {
                                                // Same severity rule as id: a warning when state is
                                                // "2", an error otherwise.
                                                if (Complete)
                                                    HealthCheckerFeedback.LogTableWarning("cdisc", DataReader, "Field 'cdisc.datecreated' value is empty but should have a value", "id", "Id", First);
                                                else
                                                    HealthCheckerFeedback.LogTableError("cdisc", DataReader, "Field 'cdisc.datecreated' value is empty but should have a value", "id", "Id", First);

                                                First = false;
                                            }
                                        }
                                        // Ends the datecreated case. datemodified below applies
                                        // the identical test to its own ordinal.
                                        break;

                                    // datemodified is checked independently of datecreated. A row
                                    // missing both logs two separate messages, and only the first
                                    // of them can carry First true.
                                    case "datemodified":
                                        if (DoCheckRule(HealthCheckerRuleTypes.EmptyFields))
                                        {
                                            // Same null-or-VariantBlankDate test as datecreated,
                                            // applied to the datemodified ordinal.
                                            if (DataReader.IsDBNull(Field.Key) || DataReader.GetDateTime(Field.Key) == VariantBlankDate)
                                            {
                                                if (Complete)
                                                    HealthCheckerFeedback.LogTableWarning("cdisc", DataReader, "Field 'cdisc.datemodified' value is empty but should have a value", "id", "Id", First);
                                                else
                                                    HealthCheckerFeedback.LogTableError("cdisc", DataReader, "Field 'cdisc.datemodified' value is empty but should have a value", "id", "Id", First);

                                                // Clearing First here also affects any numeric or
                                                // text check that follows for this row and for all
                                                // later rows.
                                                First = false;
                                            }
                                        }
                                        break;

                                    // An empty state counts as null or a 16-bit value of 0.
                                    case "state":
                                        if (DoCheckRule(HealthCheckerRuleTypes.EmptyFields))
                                        {
                                            // A null state converts to an empty string, so
                                            // Complete is false and this case always takes the
                                            // error branch. The warning branch can only be reached
                                            // when state reads as "2" and GetInt16Safe still
                                            // returns 0.
                                            if (DataReader.IsDBNull(Field.Key) || DataReader.GetInt16Safe(Field.Key) == 0)
                                            {
                                                if (Complete)
                                                    HealthCheckerFeedback.LogTableWarning("cdisc", DataReader, "Field 'cdisc.state' value is empty but should have a value", "id", "Id", First);
                                                else
                                                    HealthCheckerFeedback.LogTableError("cdisc", DataReader, "Field 'cdisc.state' value is empty but should have a value", "id", "Id", First);

                                                First = false;
                                            }
                                        }
                                        // Ends the state case. The value of state has already been
                                        // used above to compute Complete for the whole row.
                                        break;

                                    // sd_code is empty when null or when GetStringSafe returns the
                                    // empty string. Whether padded blanks count as empty depends
                                    // on what GetStringSafe returns.
                                    case "sd_code":
                                        if (DoCheckRule(HealthCheckerRuleTypes.EmptyFields))
                                        {
                                            // The null test comes first, so GetStringSafe is only
                                            // reached for non-null values.
                                            if (DataReader.IsDBNull(Field.Key) || DataReader.GetStringSafe(Field.Key) == "")
                                            {
                                                if (Complete)
                                                    HealthCheckerFeedback.LogTableWarning("cdisc", DataReader, "Field 'cdisc.sd_code' value is empty but should have a value", "id", "Id", First);
                                                else
                                                    HealthCheckerFeedback.LogTableError("cdisc", DataReader, "Field 'cdisc.sd_code' value is empty but should have a value", "id", "Id", First);

                                                First = false;
                                            }
                                        }
                                        // Ends the sd_code case. sd_desc below uses the same
                                        // empty-string test on its own ordinal.
                                        break;

                                    // sd_desc follows the same empty rule and severity as sd_code.
                                    // Each field has its own message text, naming the column.
                                    case "sd_desc":
                                        if (DoCheckRule(HealthCheckerRuleTypes.EmptyFields))
                                        {
                                            // Same null-or-empty-string test as sd_code.
                                            if (DataReader.IsDBNull(Field.Key) || DataReader.GetStringSafe(Field.Key) == "")
                                            {
                                                if (Complete)
                                                    HealthCheckerFeedback.LogTableWarning("cdisc", DataReader, "Field 'cdisc.sd_desc' value is empty but should have a value", "id", "Id", First);
                                                else
                                                    HealthCheckerFeedback.LogTableError("cdisc", DataReader, "Field 'cdisc.sd_desc' value is empty but should have a value", "id", "Id", First);

                                                First = false;
                                            }
                                        }
                                        // Ends the sd_desc case. Every case after this one is a
                                        // numeric min/max check.
                                        break;

                                    // sd_disc has two independently gated checks, NumericMinimum
                                    // and NumericMaximum. Either can be enabled without the other,
                                    // and a single value can fail at most one of them.
                                    case "sd_disc":
                                        // The minimum side of sd_disc, gated on its own rule. An
                                        // out-of-range value here is logged only as a warning.
                                        if (DoCheckRule(HealthCheckerRuleTypes.NumericMinimum))
                                        {
                                            // Nulls are skipped by both range checks. Null values
                                            // are never reported for numeric columns, since there
                                            // is no empty-value case for them.
                                            if (!DataReader.IsDBNull(Field.Key))
                                            {
                                                // Read again by ordinal, separately from the by-name
                                                // read test. The value is only used in the message
                                                // text; the comparison itself is done by
                                                // FieldValueIsLess on the reader.
                                                decimal Value = DataReader.GetDecimalSafe(Field.Key);

                                                // The lower bound for sd_disc, and also for every
                                                // sd_qdis and sd_cdis field.
                                                decimal MinimumValue = new decimal(-9999);
						
						                        // Zero lies inside every range used here, so the
						                        // Value != 0 guard only avoids the comparison call.
						                        // For example, -12000 is below -9999 and logs a
						                        // warning, while -500 and 0 pass.
						                        if (Value != 0 && DataReader.FieldValueIsLess<decimal>(Field.Key, MinimumValue))
                                                {
                                                    // The message embeds the decimal value and the
                                                    // bound, for example value '-12000' and minimum
                                                    // '-9999'. The severity is a warning, unlike the
                                                    // sd_quan cases, which log errors.
                                                    HealthCheckerFeedback.LogTableWarning("cdisc", DataReader, "Field 'cdisc.sd_disc' value '" + Value + "' is less than the expected minimum value '" + MinimumValue + "' for this field", "id", "Id", First);

                                                    First = false;
                                                }
                                            }
                                        }

                                        // The maximum side reads the value a second time rather
                                        // than reusing the one read for the minimum check, so each
                                        // rule block stands alone.
                                        if (DoCheckRule(HealthCheckerRuleTypes.NumericMaximum))
                                        {
                                            if (!DataReader.IsDBNull(Field.Key))
                                            {
                                                // A second read by ordinal, used only for the
                                                // message text.
                                                decimal Value = DataReader.GetDecimalSafe(Field.Key);
                                                
                                                // The upper bound for sd_disc, shared with the
                                                // sd_qdis and sd_cdis fields.
                                                decimal MaximumValue = new decimal(99999);
						
						                        // For example, 150000 exceeds 99999 and logs a
						                        // warning, while 99998 passes.
						                        if (Value != 0 && DataReader.FieldValueIsGreater<decimal>(Field.Key, MaximumValue))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("cdisc", DataReader, "Field 'cdisc.sd_disc' value '" + Value + "' is greater than the expected maximum value '" + MaximumValue + "' for this field", "id", "Id", First);

                                                    First = false;
                                                }
                                            }
                                        }
                                        // Ends the sd_disc case. The twenty numbered sd_quan and
                                        // sd_qdis cases that follow repeat this pattern with their
                                        // own bounds and severities.
                                        break;

                                    // sd_quan1 uses the wider range, -99999 to 999999, and logs
                                    // errors instead of warnings.
                                    case "sd_quan1":
                                        if (DoCheckRule(HealthCheckerRuleTypes.NumericMinimum))
                                        {
                                            if (!DataReader.IsDBNull(Field.Key))
                                            {
                                                decimal Value = DataReader.GetDecimalSafe(Field.Key);

                                                // The lower bound for every sd_quan field is ten
                                                // times wider than the sd_qdis bound.
                                                decimal MinimumValue = new decimal(-99999);
						
						                        // For example, -100000 is below -99999 and is
						                        // reported, while -99998 is not.
						                        if (Value != 0 && DataReader.FieldValueIsLess<decimal>(Field.Key, MinimumValue))
                                                {
                                                    // The wording "allowed ... that should be stored"
                                                    // marks an error, unlike the "expected ... for this
                                                    // field" wording used with warnings.
                                                    HealthCheckerFeedback.LogTableError("cdisc", DataReader, "Field 'cdisc.sd_quan1' value '" + Value + "' is less than the allowed minimum value '" + MinimumValue + "' that should be stored in the database field", "id", "Id", First);

                                                    First = false;
                                                }
                                            }
                                        }
                                        if (DoCheckRule(HealthCheckerRuleTypes.NumericMaximum))
                                        {
                                            if (!DataReader.IsDBNull(Field.Key))
                                            {
                                                decimal Value = DataReader.GetDecimalSafe(Field.Key);
						
                                                // The upper bound for every sd_quan field.
                                                decimal MaximumValue = new decimal(999999);
						
						                        // For example, 1000000 exceeds 999999 and logs an
						                        // error, while 500000 passes.
						                        if (Value != 0 && DataReader.FieldValueIsGreater<decimal>(Field.Key, MaximumValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("cdisc", DataReader, "Field 'cdisc.sd_quan1' value '" + Value + "' is greater than the allowed maximum value '" + MaximumValue + "' that should be stored in the database field", "id", "Id", First);

                                                    First = false;
                                                }
                                            }
                                        }
                                        break;

                                    // sd_qdis1 uses the narrower sd_disc range with warning
                                    // severity. A value such as 100000 would pass as sd_quan1 but
                                    // is reported here.
                                    case "sd_qdis1":
                                        if (DoCheckRule(HealthCheckerRuleTypes.NumericMinimum))
                                        {
                                            if (!DataReader.IsDBNull(Field.Key))
                                            {
                                                decimal Value = DataReader.GetDecimalSafe(Field.Key);
						
                                                decimal MinimumValue = new decimal(-9999);
						
						                        // For example, -9999.5 is below -9999 and is
						                        // reported as a warning.
						                        if (Value != 0 && DataReader.FieldValueIsLess<decimal>(Field.Key, MinimumValue))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("cdisc", DataReader, "Field 'cdisc.sd_qdis1' value '" + Value + "' is less than the expected minimum value '" + MinimumValue + "' for this field", "id", "Id", First);

                                                    First = false;
                                                }
                                            }
                                        }
                                        if (DoCheckRule(HealthCheckerRuleTypes.NumericMaximum))
                                        {
                                            if (!DataReader.IsDBNull(Field.Key))
                                            {
                                                decimal Value = DataReader.GetDecimalSafe(Field.Key);
						
                                                decimal MaximumValue = new decimal(99999);
						
						                        // For example, 100000 is above 99999 and logs a
						                        // warning.
						                        if (Value != 0 && DataReader.FieldValueIsGreater<decimal>(Field.Key, MaximumValue))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("cdisc", DataReader, "Field 'cdisc.sd_qdis1' value '" + Value + "' is greater than the expected maximum value '" + MaximumValue + "' for this field", "id", "Id", First);

                                                    First = false;
                                                }
                                            }
                                        }
                                        break;

                                    // sd_quan2 repeats the sd_quan1 rules: error severity with
                                    // bounds -99999 and 999999.
                                    case "sd_quan2":
                                        if (DoCheckRule(HealthCheckerRuleTypes.NumericMinimum))
                                        {
                                            if (!DataReader.IsDBNull(Field.Key))
                                            {
                                                decimal Value = DataReader.GetDecimalSafe(Field.Key);
						
                                                decimal MinimumValue = new decimal(-99999);
						
						                        // For example, -250000 fails this lower bound and
						                        // logs an error. The maximum check below is skipped
						                        // in effect, because the same value cannot exceed
						                        // the upper bound.
						                        if (Value != 0 && DataReader.FieldValueIsLess<decimal>(Field.Key, MinimumValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("cdisc", DataReader, "Field 'cdisc.sd_quan2' value '" + Value + "' is less than the allowed minimum value '" + MinimumValue + "' that should be stored in the database field", "id", "Id", First);

                                                    First = false;
                                                }
                                            }
                                        }
                                        if (DoCheckRule(HealthCheckerRuleTypes.NumericMaximum))
                                        {
                                            if (!DataReader.IsDBNull(Field.Key))
                                            {
                                                decimal Value = DataReader.GetDecimalSafe(Field.Key);
						
                                                decimal MaximumValue = new decimal(999999);
						
						                        // For example, 2000000 fails here and logs an error
						                        // under the same rule as sd_quan1.
						                        if (Value != 0 && DataReader.FieldValueIsGreater<decimal>(Field.Key, MaximumValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("cdisc", DataReader, "Field 'cdisc.sd_quan2' value '" + Value + "' is greater than the allowed maximum value '" + MaximumValue + "' that should be stored in the database field", "id", "Id", First);

                                                    First = false;
                                                }
                                            }
                                        }
                                        break;

                                    // sd_qdis2 repeats the sd_qdis1 rules: warning severity with
                                    // bounds -9999 and 99999.
                                    case "sd_qdis2":
                                        if (DoCheckRule(HealthCheckerRuleTypes.NumericMinimum))
                                        {
                                            if (!DataReader.IsDBNull(Field.Key))
                                            {
                                                decimal Value = DataReader.GetDecimalSafe(Field.Key);
						
                                                decimal MinimumValue = new decimal(-9999);
						
						                        if (Value != 0 && DataReader.FieldValueIsLess<decimal>(Field.Key, MinimumValue))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("cdisc", DataReader, "Field 'cdisc.sd_qdis2' value '" + Value + "' is less than the expected minimum value '" + MinimumValue + "' for this field", "id", "Id", First);

                                                    First = false;
                                                }
                                            }
                                        }
                                        if (DoCheckRule(HealthCheckerRuleTypes.NumericMaximum))
                                        {
                                            if (!DataReader.IsDBNull(Field.Key))
                                            {
                                                decimal Value = DataReader.GetDecimalSafe(Field.Key);
						
                                                decimal MaximumValue = new decimal(99999);
						
						                        // For example, 123456 exceeds 99999 and is reported
						                        // as a warning.
						                        if (Value != 0 && DataReader.FieldValueIsGreater<decimal>(Field.Key, MaximumValue))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("cdisc", DataReader, "Field 'cdisc.sd_qdis2' value '" + Value + "' is greater than the expected maximum value '" + MaximumValue + "' for this field", "id", "Id", First);

                                                    First = false;
                                                }
                                            }
                                        }
                                        break;

                                    // sd_quan3 repeats the sd_quan pattern. If the NumericRange
                                    // read test placed this field in ErrorFields, the whole case
                                    // is skipped for that row.
                                    case "sd_quan3":
                                        if (DoCheckRule(HealthCheckerRuleTypes.NumericMinimum))
                                        {
                                            if (!DataReader.IsDBNull(Field.Key))
                                            {
                                                decimal Value = DataReader.GetDecimalSafe(Field.Key);
						
                                                decimal MinimumValue = new decimal(-99999);
						
						                        if (Value != 0 && DataReader.FieldValueIsLess<decimal>(Field.Key, MinimumValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("cdisc", DataReader, "Field 'cdisc.sd_quan3' value '" + Value + "' is less than the allowed minimum value '" + MinimumValue + "' that should be stored in the database field", "id", "Id", First);

                                                    First = false;
                                                }
                                            }
                                        }
                                        if (DoCheckRule(HealthCheckerRuleTypes.NumericMaximum))
                                        {
                                            if (!DataReader.IsDBNull(Field.Key))
                                            {
                                                decimal Value = DataReader.GetDecimalSafe(Field.Key);
						
                                                decimal MaximumValue = new decimal(999999);
						
						                        // For example, 999999 itself is not greater than the
						                        // bound, so it passes. Only values above it are
						                        // reported.
						                        if (Value != 0 && DataReader.FieldValueIsGreater<decimal>(Field.Key, MaximumValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("cdisc", DataReader, "Field 'cdisc.sd_quan3' value '" + Value + "' is greater than the allowed maximum value '" + MaximumValue + "' that should be stored in the database field", "id", "Id", First);

                                                    First = false;
                                                }
                                            }
                                        }
                                        break;

                                    // sd_qdis3 repeats the warning-level sd_qdis pattern.
                                    case "sd_qdis3":
                                        if (DoCheckRule(HealthCheckerRuleTypes.NumericMinimum))
                                        {
                                            if (!DataReader.IsDBNull(Field.Key))
                                            {
                                                decimal Value = DataReader.GetDecimalSafe(Field.Key);
						
                                                decimal MinimumValue = new decimal(-9999);
						
						                        if (Value != 0 && DataReader.FieldValueIsLess<decimal>(Field.Key, MinimumValue))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("cdisc", DataReader, "Field 'cdisc.sd_qdis3' value '" + Value + "' is less than the expected minimum value '" + MinimumValue + "' for this field", "id", "Id", First);

                                                    First = false;
                                                }
                                            }
                                        }
                                        if (DoCheckRule(HealthCheckerRuleTypes.NumericMaximum))
                                        {
                                            if (!DataReader.IsDBNull(Field.Key))
                                            {
                                                decimal Value = DataReader.GetDecimalSafe(Field.Key);
						
                                                decimal MaximumValue = new decimal(99999);
						
						                        if (Value != 0 && DataReader.FieldValueIsGreater<decimal>(Field.Key, MaximumValue))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("cdisc", DataReader, "Field 'cdisc.sd_qdis3' value '" + Value + "' is greater than the expected maximum value '" + MaximumValue + "' for this field", "id", "Id", First);

                                                    First = false;
                                                }
                                            }
                                        }
                                        break;

                                    // sd_quan4 repeats the error-level sd_quan pattern.
                                    case "sd_quan4":
                                        if (DoCheckRule(HealthCheckerRuleTypes.NumericMinimum))
                                        {
                                            if (!DataReader.IsDBNull(Field.Key))
                                            {
                                                decimal Value = DataReader.GetDecimalSafe(Field.Key);
						
                                                decimal MinimumValue = new decimal(-99999);
						
						                        if (Value != 0 && DataReader.FieldValueIsLess<decimal>(Field.Key, MinimumValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("cdisc", DataReader, "Field 'cdisc.sd_quan4' value '" + Value + "' is less than the allowed minimum value '" + MinimumValue + "' that should be stored in the database field", "id", "Id", First);

                                                    First = false;
                                                }
                                            }
                                        }
                                        if (DoCheckRule(HealthCheckerRuleTypes.NumericMaximum))
                                        {
                                            if (!DataReader.IsDBNull(Field.Key))
                                            {
                                                decimal Value = DataReader.GetDecimalSafe(Field.Key);
						
                                                decimal MaximumValue = new decimal(999999);
						
						                        if (Value != 0 && DataReader.FieldValueIsGreater<decimal>(Field.Key, MaximumValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("cdisc", DataReader, "Field 'cdisc.sd_quan4' value '" + Value + "' is greater than the allowed maximum value '" + MaximumValue + "' that should be stored in the database field", "id", "Id", First);

                                                    First = false;
                                                }
                                            }
                                        }
                                        break;

                                    // sd_qdis4 repeats the warning-level sd_qdis pattern.
                                    case "sd_qdis4":
                                        if (DoCheckRule(HealthCheckerRuleTypes.NumericMinimum))
                                        {
                                            if (!DataReader.IsDBNull(Field.Key))
                                            {
                                                decimal Value = DataReader.GetDecimalSafe(Field.Key);
						
                                                decimal MinimumValue = new decimal(-9999);
						
						                        if (Value != 0 && DataReader.FieldValueIsLess<decimal>(Field.Key, MinimumValue))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("cdisc", DataReader, "Field 'cdisc.sd_qdis4' value '" + Value + "' is less than the expected minimum value '" + MinimumValue + "' for this field", "id", "Id", First);

                                                    First = false;
                                                }
                                            }
                                        }
                                        if (DoCheckRule(HealthCheckerRuleTypes.NumericMaximum))
                                        {
                                            if (!DataReader.IsDBNull(Field.Key))
                                            {
                                                decimal Value = DataReader.GetDecimalSafe(Field.Key);
						
                                                decimal MaximumValue = new decimal(99999);
						
						                        if (Value != 0 && DataReader.FieldValueIsGreater<decimal>(Field.Key, MaximumValue))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("cdisc", DataReader, "Field 'cdisc.sd_qdis4' value '" + Value + "' is greater than the expected maximum value '" + MaximumValue + "' for this field", "id", "Id", First);

                                                    First = false;
                                                }
                                            }
                                        }
                                        break;

                                    // sd_quan5 repeats the error-level sd_quan pattern.
                                    case "sd_quan5":
                                        if (DoCheckRule(HealthCheckerRuleTypes.NumericMinimum))
                                        {
                                            if (!DataReader.IsDBNull(Field.Key))
                                            {
                                                decimal Value = DataReader.GetDecimalSafe(Field.Key);
						
                                                decimal MinimumValue = new decimal(-99999);
						
						                        if (Value != 0 && DataReader.FieldValueIsLess<decimal>(Field.Key, MinimumValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("cdisc", DataReader, "Field 'cdisc.sd_quan5' value '" + Value + "' is less than the allowed minimum value '" + MinimumValue + "' that should be stored in the database field", "id", "Id", First);

                                                    First = false;
                                                }
                                            }
                                        }
                                        if (DoCheckRule(HealthCheckerRuleTypes.NumericMaximum))
                                        {
                                            if (!DataReader.IsDBNull(Field.Key))
                                            {
                                                decimal Value = DataReader.GetDecimalSafe(Field.Key);
						
                                                decimal MaximumValue = new decimal(999999);
						
						                        if (Value != 0 && DataReader.FieldValueIsGreater<decimal>(Field.Key, MaximumValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("cdisc", DataReader, "Field 'cdisc.sd_quan5' value '" + Value + "' is greater than the allowed maximum value '" + MaximumValue + "' that should be stored in the database field", "id", "Id", First);

                                                    First = false;
                                                }
                                            }
                                        }
                                        break;

                                    // sd_qdis5 repeats the warning-level sd_qdis pattern.
                                    case "sd_qdis5":
                                        if (DoCheckRule(HealthCheckerRuleTypes.NumericMinimum))
                                        {
                                            if (!DataReader.IsDBNull(Field.Key))
                                            {
                                                decimal Value = DataReader.GetDecimalSafe(Field.Key);
						
                                                decimal MinimumValue = new decimal(-9999);
						
						                        if (Value != 0 && DataReader.FieldValueIsLess<decimal>(Field.Key, MinimumValue))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("cdisc", DataReader, "Field 'cdisc.sd_qdis5' value '" + Value + "' is less than the expected minimum value '" + MinimumValue + "' for this field", "id", "Id", First);

                                                    First = false;
                                                }
                                            }
                                        }
                                        if (DoCheckRule(HealthCheckerRuleTypes.NumericMaximum))
                                        {
                                            if (!DataReader.IsDBNull(Field.Key))
                                            {
                                                decimal Value = DataReader.GetDecimalSafe(Field.Key);
						
                                                decimal MaximumValue = new decimal(99999);
						
						                        if (Value != 0 && DataReader.FieldValueIsGreater<decimal>(Field.Key, MaximumValue))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("cdisc", DataReader, "Field 'cdisc.sd_qdis5' value '" + Value + "' is greater than the expected maximum value '" + MaximumValue + "' for this field", "id", "Id", First);

                                                    First = false;
                                                }
                                            }
                                        }
                                        break;

                                    // sd_quan6 repeats the error-level sd_quan pattern.
                                    case "sd_quan6":
                                        if (DoCheckRule(HealthCheckerRuleTypes.NumericMinimum))
                                        {
                                            if (!DataReader.IsDBNull(Field.Key))
                                            {
                                                decimal Value = DataReader.GetDecimalSafe(Field.Key);
						
                                                decimal MinimumValue = new decimal(-99999);
						
						                        if (Value != 0 && DataReader.FieldValueIsLess<decimal>(Field.Key, MinimumValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("cdisc", DataReader, "Field 'cdisc.sd_quan6' value '" + Value + "' is less than the allowed minimum value '" + MinimumValue + "' that should be stored in the database field", "id", "Id", First);

                                                    First = false;
                                                }
                                            }
                                        }
                                        if (DoCheckRule(HealthCheckerRuleTypes.NumericMaximum))
                                        {
                                            if (!DataReader.IsDBNull(Field.Key))
                                            {
                                                decimal Value = DataReader.GetDecimalSafe(Field.Key);
						
                                                decimal MaximumValue = new decimal(999999);
						
						                        if (Value != 0 && DataReader.FieldValueIsGreater<decimal>(Field.Key, MaximumValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("cdisc", DataReader, "Field 'cdisc.sd_quan6' value '" + Value + "' is greater than the allowed maximum value '" + MaximumValue + "' that should be stored in the database field", "id", "Id", First);

                                                    First = false;
                                                }
                                            }
                                        }
                                        break;
                                        
                                    // sd_qdis6 repeats the warning-level sd_qdis pattern.
                                    case "sd_qdis6":
                                        if (DoCheckRule(HealthCheckerRuleTypes.NumericMinimum))
                                        {
                                            if (!DataReader.IsDBNull(Field.Key))
                                            {
                                                decimal Value = DataReader.GetDecimalSafe(Field.Key);
						
                                                decimal MinimumValue = new decimal(-9999);
						
						                        if (Value != 0 && DataReader.FieldValueIsLess<decimal>(Field.Key, MinimumValue))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("cdisc", DataReader, "Field 'cdisc.sd_qdis6' value '" + Value + "' is less than the expected minimum value '" + MinimumValue + "' for this field", "id", "Id", First);

                                                    First = false;
                                                }
                                            }
                                        }
                                        if (DoCheckRule(HealthCheckerRuleTypes.NumericMaximum))
                                        {
                                            if (!DataReader.IsDBNull(Field.Key))
                                            {
                                                decimal Value = DataReader.GetDecimalSafe(Field.Key);
						
                                                decimal MaximumValue = new decimal(99999);
						
						                        if (Value != 0 && DataReader.FieldValueIsGreater<decimal>(Field.Key, MaximumValue))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("cdisc", DataReader, "Field 'cdisc.sd_qdis6' value '" + Value + "' is greater than the expected maximum value '" + MaximumValue + "' for this field", "id", "Id", First);

                                                    First = false;
                                                }
                                            }
                                        }
                                        break;

                                    // sd_quan7 repeats the error-level sd_quan pattern.
                                    case "sd_quan7":
                                        if (DoCheckRule(HealthCheckerRuleTypes.NumericMinimum))
                                        {
                                            if (!DataReader.IsDBNull(Field.Key))
                                            {
                                                decimal Value = DataReader.GetDecimalSafe(Field.Key);
						
                                                decimal MinimumValue = new decimal(-99999);
						
						                        if (Value != 0 && DataReader.FieldValueIsLess<decimal>(Field.Key, MinimumValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("cdisc", DataReader, "Field 'cdisc.sd_quan7' value '" + Value + "' is less than the allowed minimum value '" + MinimumValue + "' that should be stored in the database field", "id", "Id", First);

                                                    First = false;
                                                }
                                            }
                                        }
                                        if (DoCheckRule(HealthCheckerRuleTypes.NumericMaximum))
                                        {
                                            if (!DataReader.IsDBNull(Field.Key))
                                            {
                                                decimal Value = DataReader.GetDecimalSafe(Field.Key);
						
                                                decimal MaximumValue = new decimal(999999);
						
						                        if (Value != 0 && DataReader.FieldValueIsGreater<decimal>(Field.Key, MaximumValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("cdisc", DataReader, "Field 'cdisc.sd_quan7' value '" + Value + "' is greater than the allowed maximum value '" + MaximumValue + "' that should be stored in the database field", "id", "Id", First);

                                                    First = false;
                                                }
                                            }
                                        }
                                        break;
                                        
                                    // sd_qdis7 repeats the warning-level sd_qdis pattern.
                                    case "sd_qdis7":
                                        if (DoCheckRule(HealthCheckerRuleTypes.NumericMinimum))
                                        {
                                            if (!DataReader.IsDBNull(Field.Key))
                                            {
                                                decimal Value = DataReader.GetDecimalSafe(Field.Key);
						
                                                decimal MinimumValue = new decimal(-9999);
						
						                        if (Value != 0 && DataReader.FieldValueIsLess<decimal>(Field.Key, MinimumValue))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("cdisc", DataReader, "Field 'cdisc.sd_qdis7' value '" + Value + "' is less than the expected minimum value '" + MinimumValue + "' for this field", "id", "Id", First);

                                                    First = false;
                                                }
                                            }
                                        }
                                        if (DoCheckRule(HealthCheckerRuleTypes.NumericMaximum))
                                        {
                                            if (!DataReader.IsDBNull(Field.Key))
                                            {
                                                decimal Value = DataReader.GetDecimalSafe(Field.Key);
						
                                                decimal MaximumValue = new decimal(99999);
						
						                        if (Value != 0 && DataReader.FieldValueIsGreater<decimal>(Field.Key, MaximumValue))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("cdisc", DataReader, "Field 'cdisc.sd_qdis7' value '" + Value + "' is greater than the expected maximum value '" + MaximumValue + "' for this field", "id", "Id", First);

                                                    First = false;
                                                }
                                            }
                                        }
                                        break;
                                        
                                    // sd_quan8 repeats the error-level sd_quan pattern.
                                    case "sd_quan8":
                                        if (DoCheckRule(HealthCheckerRuleTypes.NumericMinimum))
                                        {
                                            if (!DataReader.IsDBNull(Field.Key))
                                            {
                                                decimal Value = DataReader.GetDecimalSafe(Field.Key);
						
                                                decimal MinimumValue = new decimal(-99999);
						
						                        if (Value != 0 && DataReader.FieldValueIsLess<decimal>(Field.Key, MinimumValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("cdisc", DataReader, "Field 'cdisc.sd_quan8' value '" + Value + "' is less than the allowed minimum value '" + MinimumValue + "' that should be stored in the database field", "id", "Id", First);

                                                    First = false;
                                                }
                                            }
                                        }
                                        if (DoCheckRule(HealthCheckerRuleTypes.NumericMaximum))
                                        {
                                            if (!DataReader.IsDBNull(Field.Key))
                                            {
                                                decimal Value = DataReader.GetDecimalSafe(Field.Key);
						
                                                decimal MaximumValue = new decimal(999999);
						
						                        if (Value != 0 && DataReader.FieldValueIsGreater<decimal>(Field.Key, MaximumValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("cdisc", DataReader, "Field 'cdisc.sd_quan8' value '" + Value + "' is greater than the allowed maximum value '" + MaximumValue + "' that should be stored in the database field", "id", "Id", First);

                                                    First = false;
                                                }
                                            }
                                        }
                                        break;
                                        
                                    // sd_qdis8 repeats the warning-level sd_qdis pattern.
                                    case "sd_qdis8":
                                        if (DoCheckRule(HealthCheckerRuleTypes.NumericMinimum))
                                        {
                                            if (!DataReader.IsDBNull(Field.Key))
                                            {
                                                decimal Value = DataReader.GetDecimalSafe(Field.Key);
						
                                                decimal MinimumValue = new decimal(-9999);
						
						                        if (Value != 0 && DataReader.FieldValueIsLess<decimal>(Field.Key, MinimumValue))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("cdisc", DataReader, "Field 'cdisc.sd_qdis8' value '" + Value + "' is less than the expected minimum value '" + MinimumValue + "' for this field", "id", "Id", First);

                                                    First = false;
                                                }
                                            }
                                        }
                                        if (DoCheckRule(HealthCheckerRuleTypes.NumericMaximum))
                                        {
                                            if (!DataReader.IsDBNull(Field.Key))
                                            {
                                                decimal Value = DataReader.GetDecimalSafe(Field.Key);
						
                                                decimal MaximumValue = new decimal(99999);
						
						                        if (Value != 0 && DataReader.FieldValueIsGreater<decimal>(Field.Key, MaximumValue))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("cdisc", DataReader, "Field 'cdisc.sd_qdis8' value '" + Value + "' is greater than the expected maximum value '" + MaximumValue + "' for this field", "id", "Id", First);

                                                    First = false;
                                                }
                                            }
                                        }
                                        break;
                                        
                                    // sd_quan9 repeats the error-level sd_quan pattern.
                                    case "sd_quan9":
                                        if (DoCheckRule(HealthCheckerRuleTypes.NumericMinimum))
                                        {
                                            if (!DataReader.IsDBNull(Field.Key))
                                            {
                                                decimal Value = DataReader.GetDecimalSafe(Field.Key);
						
                                                decimal MinimumValue = new decimal(-99999);
						
						                        if (Value != 0 && DataReader.FieldValueIsLess<decimal>(Field.Key, MinimumValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("cdisc", DataReader, "Field 'cdisc.sd_quan9' value '" + Value + "' is less than the allowed minimum value '" + MinimumValue + "' that should be stored in the database field", "id", "Id", First);

                                                    First = false;
                                                }
                                            }
                                        }
                                        if (DoCheckRule(HealthCheckerRuleTypes.NumericMaximum))
                                        {
                                            if (!DataReader.IsDBNull(Field.Key))
                                            {
                                                decimal Value = DataReader.GetDecimalSafe(Field.Key);
						
                                                decimal MaximumValue = new decimal(999999);
						
						                        if (Value != 0 && DataReader.FieldValueIsGreater<decimal>(Field.Key, MaximumValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("cdisc", DataReader, "Field 'cdisc.sd_quan9' value '" + Value + "' is greater than the allowed maximum value '" + MaximumValue + "' that should be stored in the database field", "id", "Id", First);

                                                    First = false;
                                                }
                                            }
                                        }
                                        break;
                                        
                                    // sd_qdis9 repeats the warning-level sd_qdis pattern.
                                    case "sd_qdis9":
                                        if (DoCheckRule(HealthCheckerRuleTypes.NumericMinimum))
                                        {
                                            if (!DataReader.IsDBNull(Field.Key))
                                            {
                                                decimal Value = DataReader.GetDecimalSafe(Field.Key);
						
                                                decimal MinimumValue = new decimal(-9999);
						
						                        if (Value != 0 && DataReader.FieldValueIsLess<decimal>(Field.Key, MinimumValue))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("cdisc", DataReader, "Field 'cdisc.sd_qdis9' value '" + Value + "' is less than the expected minimum value '" + MinimumValue + "' for this field", "id", "Id", First);

                                                    First = false;
                                                }
                                            }
                                        }
                                        if (DoCheckRule(HealthCheckerRuleTypes.NumericMaximum))
                                        {
                                            if (!DataReader.IsDBNull(Field.Key))
                                            {
                                                decimal Value = DataReader.GetDecimalSafe(Field.Key);
						
                                                decimal MaximumValue = new decimal(99999);
						
						                        if (Value != 0 && DataReader.FieldValueIsGreater<decimal>(Field.Key, MaximumValue))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("cdisc", DataReader, "Field 'cdisc.sd_qdis9' value '" + Value + "' is greater than the expected maximum value '" + MaximumValue + "' for this field", "id", "Id", First);

                                                    First = false;
                                                }
                                            }
                                        }
                                        break;
                                        
                                    // sd_quan10 is the last numbered sd_quan case, with the same
                                    // error-level bounds of -99999 and 999999.
                                    case "sd_quan10":
                                        if (DoCheckRule(HealthCheckerRuleTypes.NumericMinimum))
                                        {
                                            if (!DataReader.IsDBNull(Field.Key))
                                            {
                                                decimal Value = DataReader.GetDecimalSafe(Field.Key);
						
                                                decimal MinimumValue = new decimal(-99999);
						
						                        if (Value != 0 && DataReader.FieldValueIsLess<decimal>(Field.Key, MinimumValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("cdisc", DataReader, "Field 'cdisc.sd_quan10' value '" + Value + "' is less than the allowed minimum value '" + MinimumValue + "' that should be stored in the database field", "id", "Id", First);

                                                    First = false;
                                                }
                                            }
                                        }
                                        if (DoCheckRule(HealthCheckerRuleTypes.NumericMaximum))
                                        {
                                            if (!DataReader.IsDBNull(Field.Key))
                                            {
                                                decimal Value = DataReader.GetDecimalSafe(Field.Key);
						
                                                decimal MaximumValue = new decimal(999999);
						
						                        if (Value != 0 && DataReader.FieldValueIsGreater<decimal>(Field.Key, MaximumValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("cdisc", DataReader, "Field 'cdisc.sd_quan10' value '" + Value + "' is greater than the allowed maximum value '" + MaximumValue + "' that should be stored in the database field", "id", "Id", First);

                                                    First = false;
                                                }
                                            }
                                        }
                                        break;
                                        
                                    // sd_qdis10 is the last numbered sd_qdis case, with
                                    // warning-level bounds of -9999 and 99999.
                                    case "sd_qdis10":
                                        if (DoCheckRule(HealthCheckerRuleTypes.NumericMinimum))
                                        {
                                            if (!DataReader.IsDBNull(Field.Key))
                                            {
                                                decimal Value = DataReader.GetDecimalSafe(Field.Key);
						
                                                decimal MinimumValue = new decimal(-9999);
						
						                        if (Value != 0 && DataReader.FieldValueIsLess<decimal>(Field.Key, MinimumValue))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("cdisc", DataReader, "Field 'cdisc.sd_qdis10' value '" + Value + "' is less than the expected minimum value '" + MinimumValue + "' for this field", "id", "Id", First);

                                                    First = false;
                                                }
                                            }
                                        }
                                        if (DoCheckRule(HealthCheckerRuleTypes.NumericMaximum))
                                        {
                                            if (!DataReader.IsDBNull(Field.Key))
                                            {
                                                decimal Value = DataReader.GetDecimalSafe(Field.Key);
						
                                                decimal MaximumValue = new decimal(99999);
						
						                        if (Value != 0 && DataReader.FieldValueIsGreater<decimal>(Field.Key, MaximumValue))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("cdisc", DataReader, "Field 'cdisc.sd_qdis10' value '" + Value + "' is greater than the expected maximum value '" + MaximumValue + "' for this field", "id", "Id", First);

                                                    First = false;
                                                }
                                            }
                                        }
                                        break;
                                        
                                    // The sd_cdis fields take the same bounds and warning severity
                                    // as sd_disc and sd_qdis.
                                    case "sd_cdis1":
                                        if (DoCheckRule(HealthCheckerRuleTypes.NumericMinimum))
                                        {
                                            if (!DataReader.IsDBNull(Field.Key))
                                            {
                                                decimal Value = DataReader.GetDecimalSafe(Field.Key);
						
                                                decimal MinimumValue = new decimal(-9999);
						
						                        // For example, -10000 in sd_cdis1 falls below -9999
						                        // and logs a warning.
						                        if (Value != 0 && DataReader.FieldValueIsLess<decimal>(Field.Key, MinimumValue))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("cdisc", DataReader, "Field 'cdisc.sd_cdis1' value '" + Value + "' is less than the expected minimum value '" + MinimumValue + "' for this field", "id", "Id", First);

                                                    First = false;
                                                }
                                            }
                                        }
                                        if (DoCheckRule(HealthCheckerRuleTypes.NumericMaximum))
                                        {
                                            if (!DataReader.IsDBNull(Field.Key))
                                            {
                                                decimal Value = DataReader.GetDecimalSafe(Field.Key);
						
                                                decimal MaximumValue = new decimal(99999);
						
						                        if (Value != 0 && DataReader.FieldValueIsGreater<decimal>(Field.Key, MaximumValue))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("cdisc", DataReader, "Field 'cdisc.sd_cdis1' value '" + Value + "' is greater than the expected maximum value '" + MaximumValue + "' for this field", "id", "Id", First);

                                                    First = false;
                                                }
                                            }
                                        }
                                        break;
                                        
                                    // sd_cdis2 follows the sd_cdis1 rules exactly.
                                    case "sd_cdis2":
                                        if (DoCheckRule(HealthCheckerRuleTypes.NumericMinimum))
                                        {
                                            if (!DataReader.IsDBNull(Field.Key))
                                            {
                                                decimal Value = DataReader.GetDecimalSafe(Field.Key);
						
                                                decimal MinimumValue = new decimal(-9999);
						
						                        if (Value != 0 && DataReader.FieldValueIsLess<decimal>(Field.Key, MinimumValue))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("cdisc", DataReader, "Field 'cdisc.sd_cdis2' value '" + Value + "' is less than the expected minimum value '" + MinimumValue + "' for this field", "id", "Id", First);

                                                    First = false;
                                                }
                                            }
                                        }
                                        if (DoCheckRule(HealthCheckerRuleTypes.NumericMaximum))
                                        {
                                            if (!DataReader.IsDBNull(Field.Key))
                                            {
                                                decimal Value = DataReader.GetDecimalSafe(Field.Key);
						
                                                decimal MaximumValue = new decimal(99999);
						
						                        if (Value != 0 && DataReader.FieldValueIsGreater<decimal>(Field.Key, MaximumValue))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("cdisc", DataReader, "Field 'cdisc.sd_cdis2' value '" + Value + "' is greater than the expected maximum value '" + MaximumValue + "' for this field", "id", "Id", First);

                                                    First = false;
                                                }
                                            }
                                        }
                                        break;
                                        
                                    // sd_cdis3 is the final case. A FieldMap name with no matching
                                    // case label would pass through the switch with no check.
                                    case "sd_cdis3":
                                        if (DoCheckRule(HealthCheckerRuleTypes.NumericMinimum))
                                        {
                                            if (!DataReader.IsDBNull(Field.Key))
                                            {
                                                decimal Value = DataReader.GetDecimalSafe(Field.Key);
						
                                                decimal MinimumValue = new decimal(-9999);
						
						                        if (Value != 0 && DataReader.FieldValueIsLess<decimal>(Field.Key, MinimumValue))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("cdisc", DataReader, "Field 'cdisc.sd_cdis3' value '" + Value + "' is less than the expected minimum value '" + MinimumValue + "' for this field", "id", "Id", First);

                                                    First = false;
                                                }
                                            }
                                        }
                                        if (DoCheckRule(HealthCheckerRuleTypes.NumericMaximum))
                                        {
                                            if (!DataReader.IsDBNull(Field.Key))
                                            {
                                                decimal Value = DataReader.GetDecimalSafe(Field.Key);
						
                                                decimal MaximumValue = new decimal(99999);
						
						                        // For example, 100001 in sd_cdis3 exceeds 99999 and
						                        // logs a warning.
						                        if (Value != 0 && DataReader.FieldValueIsGreater<decimal>(Field.Key, MaximumValue))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("cdisc", DataReader, "Field 'cdisc.sd_cdis3' value '" + Value + "' is greater than the expected maximum value '" + MaximumValue + "' for this field", "id", "Id", First);

                                                    First = false;
                                                }
                                            }
                                        }
                                        break;
                                }
                            }
                        }
                        
                        // Closes the reader once the row loop ends, whether rows ran out or
                        // cancellation stopped it. The duplicate pass below then opens its own
                        // reader.
                        DataReader.Close();
                        
                        // Setting the local to null ends this block's use of the reader. The
                        // duplicate pass declares a separate variable of the same name in its own
                        // scope.
                        DataReader = null;
                    }

                    // Closes the timer opened before the scan with the identical key. This runs
                    // even when the reader was null.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.cdisc,Summary,Invalid values");
                }


                // The duplicate pass is gated only on the TableDuplicates rule. It runs even when
                // the row scan above was skipped because every field list was empty.
                if (DoCheckRule(HealthCheckerRuleTypes.TableDuplicates))
                {
                    // The timer starts before the cancellation and pre-migration test. A skipped
                    // check still logs a start and end pair under this key.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.cdisc,Summary,Duplicates");

                    // Skipped when already cancelled, during a pre-migration check, or when the
                    // table has no id column. There is nothing to group on without that column.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && Fields.Contains("id"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

                        // Each returned row is one id value that occurs more than once. For
                        // example, id 42 stored on three rows yields a single result row and
                        // therefore one error, not three.
                        System.Data.OleDb.OleDbDataReader DataReader = Database.GetDataReader("SELECT id, count(*) FROM cdisc GROUP BY id HAVING count(*) > 1", "cdisc", "");

                        // A null reader skips the loop. The timer is still closed below.
                        if (DataReader != null)
                        {
                            // Decides the First argument for this pass only. It is true on the
                            // first duplicate and again each time the counter wraps to zero after
                            // 100000 duplicates.
                            int DisplayCounter = 0;

                            // This loop does not check ProcessCancelled, so once started it reads
                            // every duplicate group.
                            while (DataReader.Read())
                            {
                                // The message takes the duplicated value from GetExpression("id")
                                // on the current grouped row. The last argument is true only while
                                // DisplayCounter is 0.
                                HealthCheckerFeedback.LogTableError("cdisc", DataReader, "Duplicate values '" + DataReader.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", (DisplayCounter == 0));
                                
                                DisplayCounter++;
                                
                                // Resetting at 100000 makes the 100001st duplicate be logged with
                                // true again, as the first one was.
                                if (DisplayCounter == 100000) DisplayCounter = 0;
                            }
                            
                            // Closes the grouping reader before the timer ends, in the same order
                            // used by the row scan.
                            DataReader.Close();
                            
                            DataReader = null;
                        }
                    }

                    // Ends the duplicates timer with the key used at its start. Both calls sit
                    // inside the TableDuplicates rule block.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.cdisc,Summary,Duplicates");
                }

            }

            // Closes the phase opened at the top. It runs on every path, including a missing table
            // and a cancelled run.
            HealthCheckerFeedback.LogPhaseEnd();
        } // void ValidateTable_cdisc
    }
}
