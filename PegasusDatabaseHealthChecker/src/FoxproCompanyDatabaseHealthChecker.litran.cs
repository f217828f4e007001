/*
 * Checks the litran table for unreadable numeric values, dates that are too old, required fields
 * left empty, numbers outside fixed bounds and repeated id values, and reports every finding to
 * HealthCheckerFeedback as an error or a warning. The method works in three steps. First it
 * matches a fixed set of field names against the columns the table really has. Then it makes a
 * single pass over the records with a data reader, and finally it runs a grouped query for
 * duplicate ids. DoCheckRule switches each kind of check on or off, and IsPreMigrationHealthCheck
 * relaxes the zero-id test and skips the duplicate query.
 */
namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    #region Using Directives

    using System;
    using System.Collections.Generic;
    using System.Data.OleDb;
    using System.Linq;
    using ExtensionMethods;
    using DatabaseHealthCheckerInterfaces;
    using Feedback;

    #endregion Using Directives

    internal partial class FoxproCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        #region Private Methods

        /// <summary>
        /// Runs the litran checks in a fixed order: open the phase, confirm the table exists, build
        /// three name lists from the columns actually present, scan the records once against those
        /// lists, query for duplicate ids, and close the phase. Because the lists are built first,
        /// a field that is absent from a particular database is simply left out rather than failing
        /// a lookup during the scan. Nothing is returned. Results leave only through
        /// HealthCheckerFeedback, whose Result.ProcessCancelled flag can end the record scan early
        /// and keep the duplicate query from starting.
        /// </summary>
        private void ValidateTable_litran()
        {
            // litran - Transactions
            HealthCheckerFeedback.LogPhaseStart("Table litran", "litran", "Transactions");

            // When the table is absent, none of the checks below run and control drops straight to
            // LogPhaseEnd. The phase is therefore still opened and closed in the feedback even for
            // a database without litran.
            if (Database.DoesTableExist("litran"))
            {
                // Get list of fields in table
                String[] fieldNames = Database.GetAllFieldNames("litran", String.Empty);

                // Numeric List
                List<String> numberNames = new List<String>();

                // id
                if (DoCheckRule(HealthCheckerRuleTypes.Numeric) && fieldNames.Contains("id")) numberNames.Add("id");
                // lt_quan
                if (DoCheckRule(HealthCheckerRuleTypes.Numeric) && fieldNames.Contains("lt_quan")) numberNames.Add("lt_quan");
                // lt_price
                if (DoCheckRule(HealthCheckerRuleTypes.Numeric) && fieldNames.Contains("lt_price")) numberNames.Add("lt_price");
                // lt_disc
                if (DoCheckRule(HealthCheckerRuleTypes.Numeric) && fieldNames.Contains("lt_disc")) numberNames.Add("lt_disc");
                // lt_lineval
                if (DoCheckRule(HealthCheckerRuleTypes.Numeric) && fieldNames.Contains("lt_lineval")) numberNames.Add("lt_lineval");
                // lt_recno
                if (DoCheckRule(HealthCheckerRuleTypes.Numeric) && fieldNames.Contains("lt_recno")) numberNames.Add("lt_recno");
                // lt_exvat
                if (DoCheckRule(HealthCheckerRuleTypes.Numeric) && fieldNames.Contains("lt_exvat")) numberNames.Add("lt_exvat");
                // lt_discval
                if (DoCheckRule(HealthCheckerRuleTypes.Numeric) && fieldNames.Contains("lt_discval")) numberNames.Add("lt_discval");
                // lt_sett1
                if (DoCheckRule(HealthCheckerRuleTypes.Numeric) && fieldNames.Contains("lt_sett1")) numberNames.Add("lt_sett1");
                // lt_sett2
                if (DoCheckRule(HealthCheckerRuleTypes.Numeric) && fieldNames.Contains("lt_sett2")) numberNames.Add("lt_sett2");
                // lt_overall
                if (DoCheckRule(HealthCheckerRuleTypes.Numeric) && fieldNames.Contains("lt_overall")) numberNames.Add("lt_overall");
                // lt_vatval
                if (DoCheckRule(HealthCheckerRuleTypes.Numeric) && fieldNames.Contains("lt_vatval")) numberNames.Add("lt_vatval");
                // A numeric field is added only when the Numeric rule is enabled and its name
                // appears in fieldNames. Contains here is the LINQ version, which compares strings
                // with the default case-sensitive equality, so the names must match the case that
                // GetAllFieldNames returns. Entries in this list are read by name through the
                // reader's indexer, so unlike the date and blank lists they carry no column
                // position. With the rule on and every listed column present the list holds 25
                // names, which the batch example further down relies on.
                if (DoCheckRule(HealthCheckerRuleTypes.Numeric) && fieldNames.Contains("lt_vatpct")) numberNames.Add("lt_vatpct");
                // lt_cost
                if (DoCheckRule(HealthCheckerRuleTypes.Numeric) && fieldNames.Contains("lt_cost")) numberNames.Add("lt_cost");
                // lt_priorty
                if (DoCheckRule(HealthCheckerRuleTypes.Numeric) && fieldNames.Contains("lt_priorty")) numberNames.Add("lt_priorty");
                // lt_qtyallc
                if (DoCheckRule(HealthCheckerRuleTypes.Numeric) && fieldNames.Contains("lt_qtyallc")) numberNames.Add("lt_qtyallc");
                // lt_qtypick
                if (DoCheckRule(HealthCheckerRuleTypes.Numeric) && fieldNames.Contains("lt_qtypick")) numberNames.Add("lt_qtypick");
                // lt_qtydelv
                if (DoCheckRule(HealthCheckerRuleTypes.Numeric) && fieldNames.Contains("lt_qtydelv")) numberNames.Add("lt_qtydelv");
                // lt_qtyinv
                if (DoCheckRule(HealthCheckerRuleTypes.Numeric) && fieldNames.Contains("lt_qtyinv")) numberNames.Add("lt_qtyinv");
                // lt_fcrate
                if (DoCheckRule(HealthCheckerRuleTypes.Numeric) && fieldNames.Contains("lt_fcrate")) numberNames.Add("lt_fcrate");
                // lt_fcdec
                if (DoCheckRule(HealthCheckerRuleTypes.Numeric) && fieldNames.Contains("lt_fcdec")) numberNames.Add("lt_fcdec");
                // lt_supunit
                if (DoCheckRule(HealthCheckerRuleTypes.Numeric) && fieldNames.Contains("lt_supunit")) numberNames.Add("lt_supunit");
                // lt_ntmass
                if (DoCheckRule(HealthCheckerRuleTypes.Numeric) && fieldNames.Contains("lt_ntmass")) numberNames.Add("lt_ntmass");
                // lt_qtyover
                if (DoCheckRule(HealthCheckerRuleTypes.Numeric) && fieldNames.Contains("lt_qtyover")) numberNames.Add("lt_qtyover");
                // lt_qtyorig
                if (DoCheckRule(HealthCheckerRuleTypes.Numeric) && fieldNames.Contains("lt_qtyorig")) numberNames.Add("lt_qtyorig");

                // Date List
                List<KeyValuePair<Int32, String>> dateNames = new List<KeyValuePair<Int32, String>>();

                // datecreated
                if (DoCheckRule(HealthCheckerRuleTypes.Date) && fieldNames.Contains("datecreated")) dateNames.Add(new KeyValuePair<Int32, String>(fieldNames.GetArrayIndex("datecreated") + 1, "datecreated"));
                // datemodified
                if (DoCheckRule(HealthCheckerRuleTypes.Date) && fieldNames.Contains("datemodified")) dateNames.Add(new KeyValuePair<Int32, String>(fieldNames.GetArrayIndex("datemodified") + 1, "datemodified"));
                // lt_date
                if (DoCheckRule(HealthCheckerRuleTypes.Date) && fieldNames.Contains("lt_date")) dateNames.Add(new KeyValuePair<Int32, String>(fieldNames.GetArrayIndex("lt_date") + 1, "lt_date"));
                // lt_due
                if (DoCheckRule(HealthCheckerRuleTypes.Date) && fieldNames.Contains("lt_due")) dateNames.Add(new KeyValuePair<Int32, String>(fieldNames.GetArrayIndex("lt_due") + 1, "lt_due"));
                // lt_dteallc
                if (DoCheckRule(HealthCheckerRuleTypes.Date) && fieldNames.Contains("lt_dteallc")) dateNames.Add(new KeyValuePair<Int32, String>(fieldNames.GetArrayIndex("lt_dteallc") + 1, "lt_dteallc"));
                // lt_dtepick
                if (DoCheckRule(HealthCheckerRuleTypes.Date) && fieldNames.Contains("lt_dtepick")) dateNames.Add(new KeyValuePair<Int32, String>(fieldNames.GetArrayIndex("lt_dtepick") + 1, "lt_dtepick"));
                // lt_dtedelv
                if (DoCheckRule(HealthCheckerRuleTypes.Date) && fieldNames.Contains("lt_dtedelv")) dateNames.Add(new KeyValuePair<Int32, String>(fieldNames.GetArrayIndex("lt_dtedelv") + 1, "lt_dtedelv"));
                // lt_dteinv
                if (DoCheckRule(HealthCheckerRuleTypes.Date) && fieldNames.Contains("lt_dteinv")) dateNames.Add(new KeyValuePair<Int32, String>(fieldNames.GetArrayIndex("lt_dteinv") + 1, "lt_dteinv"));
                // lt_exdate
                if (DoCheckRule(HealthCheckerRuleTypes.Date) && fieldNames.Contains("lt_exdate")) dateNames.Add(new KeyValuePair<Int32, String>(fieldNames.GetArrayIndex("lt_exdate") + 1, "lt_exdate"));

                // Blank List
                List<KeyValuePair<Int32, String>> blankNames = new List<KeyValuePair<Int32, String>>();

                // id
                if (fieldNames.Contains("id")) blankNames.Add(new KeyValuePair<Int32, String>(fieldNames.GetArrayIndex("id") + 1, "id"));
                // datecreated
                if (fieldNames.Contains("datecreated")) blankNames.Add(new KeyValuePair<Int32, String>(fieldNames.GetArrayIndex("datecreated") + 1, "datecreated"));
                // datemodified
                if (fieldNames.Contains("datemodified")) blankNames.Add(new KeyValuePair<Int32, String>(fieldNames.GetArrayIndex("datemodified") + 1, "datemodified"));
                // state
                if (fieldNames.Contains("state")) blankNames.Add(new KeyValuePair<Int32, String>(fieldNames.GetArrayIndex("state") + 1, "state"));
                // lt_quan
                if (fieldNames.Contains("lt_quan")) blankNames.Add(new KeyValuePair<Int32, String>(fieldNames.GetArrayIndex("lt_quan") + 1, "lt_quan"));
                // lt_price
                if (fieldNames.Contains("lt_price")) blankNames.Add(new KeyValuePair<Int32, String>(fieldNames.GetArrayIndex("lt_price") + 1, "lt_price"));
                // lt_disc
                if (fieldNames.Contains("lt_disc")) blankNames.Add(new KeyValuePair<Int32, String>(fieldNames.GetArrayIndex("lt_disc") + 1, "lt_disc"));
                // lt_lineval
                if (fieldNames.Contains("lt_lineval")) blankNames.Add(new KeyValuePair<Int32, String>(fieldNames.GetArrayIndex("lt_lineval") + 1, "lt_lineval"));
                // lt_recno
                if (fieldNames.Contains("lt_recno")) blankNames.Add(new KeyValuePair<Int32, String>(fieldNames.GetArrayIndex("lt_recno") + 1, "lt_recno"));
                // lt_exvat
                if (fieldNames.Contains("lt_exvat")) blankNames.Add(new KeyValuePair<Int32, String>(fieldNames.GetArrayIndex("lt_exvat") + 1, "lt_exvat"));
                // lt_discval
                if (fieldNames.Contains("lt_discval")) blankNames.Add(new KeyValuePair<Int32, String>(fieldNames.GetArrayIndex("lt_discval") + 1, "lt_discval"));
                // lt_sett1
                if (fieldNames.Contains("lt_sett1")) blankNames.Add(new KeyValuePair<Int32, String>(fieldNames.GetArrayIndex("lt_sett1") + 1, "lt_sett1"));
                // lt_sett2
                if (fieldNames.Contains("lt_sett2")) blankNames.Add(new KeyValuePair<Int32, String>(fieldNames.GetArrayIndex("lt_sett2") + 1, "lt_sett2"));
                // lt_overall
                if (fieldNames.Contains("lt_overall")) blankNames.Add(new KeyValuePair<Int32, String>(fieldNames.GetArrayIndex("lt_overall") + 1, "lt_overall"));
                // lt_vatval
                if (fieldNames.Contains("lt_vatval")) blankNames.Add(new KeyValuePair<Int32, String>(fieldNames.GetArrayIndex("lt_vatval") + 1, "lt_vatval"));
                // Unlike the numeric and date lists, blank entries are added with no DoCheckRule
                // test; the NotEmpty, LQVB and MQVB rules are tested later inside each switch
                // case, once per record. Each entry pairs a column ordinal with the name. The
                // ordinal is the position GetArrayIndex gives plus one, because the scan query
                // puts its recno column ahead of the table's own columns: a field at index 0 in
                // fieldNames is read from ordinal 1. Any name added here also needs a matching
                // case in the switch below, otherwise it is silently ignored.
                if (fieldNames.Contains("lt_vatpct")) blankNames.Add(new KeyValuePair<Int32, String>(fieldNames.GetArrayIndex("lt_vatpct") + 1, "lt_vatpct"));
                // lt_cost
                if (fieldNames.Contains("lt_cost")) blankNames.Add(new KeyValuePair<Int32, String>(fieldNames.GetArrayIndex("lt_cost") + 1, "lt_cost"));
                // lt_priorty
                if (fieldNames.Contains("lt_priorty")) blankNames.Add(new KeyValuePair<Int32, String>(fieldNames.GetArrayIndex("lt_priorty") + 1, "lt_priorty"));
                // lt_qtyallc
                if (fieldNames.Contains("lt_qtyallc")) blankNames.Add(new KeyValuePair<Int32, String>(fieldNames.GetArrayIndex("lt_qtyallc") + 1, "lt_qtyallc"));
                // lt_qtypick
                if (fieldNames.Contains("lt_qtypick")) blankNames.Add(new KeyValuePair<Int32, String>(fieldNames.GetArrayIndex("lt_qtypick") + 1, "lt_qtypick"));
                // lt_qtydelv
                if (fieldNames.Contains("lt_qtydelv")) blankNames.Add(new KeyValuePair<Int32, String>(fieldNames.GetArrayIndex("lt_qtydelv") + 1, "lt_qtydelv"));
                // lt_qtyinv
                if (fieldNames.Contains("lt_qtyinv")) blankNames.Add(new KeyValuePair<Int32, String>(fieldNames.GetArrayIndex("lt_qtyinv") + 1, "lt_qtyinv"));
                // lt_fcrate
                if (fieldNames.Contains("lt_fcrate")) blankNames.Add(new KeyValuePair<Int32, String>(fieldNames.GetArrayIndex("lt_fcrate") + 1, "lt_fcrate"));
                // lt_fcdec
                if (fieldNames.Contains("lt_fcdec")) blankNames.Add(new KeyValuePair<Int32, String>(fieldNames.GetArrayIndex("lt_fcdec") + 1, "lt_fcdec"));
                // lt_supunit
                if (fieldNames.Contains("lt_supunit")) blankNames.Add(new KeyValuePair<Int32, String>(fieldNames.GetArrayIndex("lt_supunit") + 1, "lt_supunit"));
                // lt_ntmass
                if (fieldNames.Contains("lt_ntmass")) blankNames.Add(new KeyValuePair<Int32, String>(fieldNames.GetArrayIndex("lt_ntmass") + 1, "lt_ntmass"));
                // lt_qtyover
                if (fieldNames.Contains("lt_qtyover")) blankNames.Add(new KeyValuePair<Int32, String>(fieldNames.GetArrayIndex("lt_qtyover") + 1, "lt_qtyover"));
                // lt_qtyorig
                if (fieldNames.Contains("lt_qtyorig")) blankNames.Add(new KeyValuePair<Int32, String>(fieldNames.GetArrayIndex("lt_qtyorig") + 1, "lt_qtyorig"));

                // The record scan starts only when at least one list has entries. blankNames is
                // non-empty whenever any of its 28 fields exists, whatever the rule settings, so
                // the scan runs for almost any litran table. It is skipped only when none of those
                // 28 fields are present and no date field qualified for dateNames.
                if (numberNames.Count > 0 || dateNames.Count > 0 || blankNames.Count > 0)
                {
                    // Log the phase message
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");

                    // Start the timer
                    HealthCheckerFeedback.LogStartTime("DHC.Table.litran,Summary,Invalid values");

                    // RecNo() adds the record number as the first column, named recno, ahead of
                    // every table column selected by *. That is why ordinals taken from fieldNames
                    // are shifted up by one, while name lookups such as reader["state"] are
                    // unaffected. The shift is hard-wired into the lists, so changing this select
                    // list, for example by dropping RecNo() or adding another leading column,
                    // would make every ordinal-based date and blank check read the wrong column.
                    OleDbDataReader reader = Database.GetDataReader("SELECT RecNo() as recno, * FROM litran", "litran", String.Empty);
                    // A null reader skips the whole scan without any message, but LogEndTime below
                    // still runs, so the timer for this pass is closed either way.
                    if (reader != null)
                    {
                        // Counter
                        Int32 counter = 0;

                        // Set a boolean to count records with errors
                        Boolean countRecordWithErrors = true;

                        // Set a count for number of batches processed
                        Int32 batchCount = 0;

                        // Field value
                        String value = String.Empty;
                        
                        // Cancellation is tested before each Read, so a cancel request stops the
                        // scan at the next record boundary and never part-way through one record's
                        // checks. Whether the loop ends on cancellation or after the last row, the
                        // reader is closed below.
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && reader.Read())
                        {
                            // Rebuilt for every record. It collects the numeric names whose read
                            // raised InvalidOperationException, so that the blank and range checks
                            // further down skip those fields for this record only instead of
                            // reading the same bad value again.
                            List<String> unReadable = new List<String>();

                            // Number Names
                            foreach (String numberName in numberNames)
                            {
                                // Reading through the indexer and calling ToString makes the
                                // provider convert the stored value. This is where a numeric value
                                // the provider cannot represent shows up as an exception, before
                                // any range check touches the column.
                                try
                                {
                                    value = reader[numberName].ToString();
                                }
                                catch (InvalidOperationException invalidOperationException)
                                {
                                    // The provider's message is matched only by its opening text.
                                    // When it starts with the Decimal-value phrase, the log gets a
                                    // plain explanation that the value is probably too large for
                                    // the field; any other InvalidOperationException is logged
                                    // with its own message appended. StartsWith(string) compares
                                    // case-sensitively under the current culture, so a provider
                                    // that words or localizes the message differently falls into
                                    // the generic branch.
                                    if (invalidOperationException.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("litran", reader, "Cannot read value from 'litran." + numberName + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", countRecordWithErrors);
                                    else
                                        HealthCheckerFeedback.LogTableError("litran", reader, "Cannot read value from 'litran." + numberName + "'. Reason: " + invalidOperationException.Message + ".", "id", "Id", countRecordWithErrors);

                                    // Only this catch marks the field as unreadable. The generic
                                    // catch below logs the problem but leaves the field off the
                                    // list, so that field's blank and range checks still run for
                                    // the record.
                                    unReadable.Add(numberName);
                                    // countRecordWithErrors starts true before the scan and is set
                                    // false after a problem is logged through it. The first logged
                                    // problem is therefore passed with true and later ones with
                                    // false; nothing in this method sets it back to true.
                                    countRecordWithErrors = false;
                                }
                                catch (Exception ex)
                                {
                                    // Any other exception type gets the same 'Cannot read value'
                                    // message with the exception text. A failed read of one
                                    // numeric field never ends the scan; the loop simply moves on
                                    // to the next name.
                                    HealthCheckerFeedback.LogTableError("litran", reader, "Cannot read value from 'litran." + numberName + "'. Reason: " + ex.Message + ".", "id", "Id", countRecordWithErrors);
                                    // The flag is cleared here as well, so the value passed to
                                    // LogTableError afterwards is the same whichever catch handled
                                    // the first problem.
                                    countRecordWithErrors = false;
                                }

                                // Update Main Record Count
                                counter++;

                                // Check the batch limit
                                if (counter == 100000)
                                {
                                    // Increment Batch Count
                                    batchCount++;
                                    // counter is incremented once per numeric field read, inside
                                    // the inner loop, so a batch is 100000 field reads rather than
                                    // 100000 records. With all 25 numeric names present and the
                                    // Numeric rule on, counter reaches 100000 after exactly 4000
                                    // records: it logs batch 1, resets to 0, and logs batch 2
                                    // after record 8000. With the Numeric rule off, numberNames is
                                    // empty, counter never moves and no batch messages appear.
                                    HealthCheckerFeedback.LogPhaseMessage(String.Format("Checking for invalid values batch {0}", batchCount));

                                    // Reset Counter
                                    counter = 0;
                                }
                            }

                            // Date Names
                            foreach (KeyValuePair<Int32, String> kvp in dateNames)
                            {
                                // Null dates are skipped. For a non-null date only years before
                                // 1899 go further, so any date from 01/01/1899 onward produces
                                // nothing. kvp.Key is already the shifted ordinal stored in
                                // dateNames, so GetDateTime can use it directly. No Date-rule test
                                // is needed here because that rule was applied when dateNames was
                                // built.
                                if (!reader.IsDBNull(kvp.Key) && reader.GetDateTime(kvp.Key).Year < 1899)
                                {
                                    // The messages use the custom pattern dd/MM/yyyy. In a custom
                                    // format string '/' stands for the current culture's date
                                    // separator, so under a culture with a different separator the
                                    // logged date shows that separator instead.
                                    DateTime value1 = reader.GetDateTime(kvp.Key);
                                    // There are two bands below 1899: a year before 1753 is logged
                                    // as an error, and years 1753 to 1898 as a warning. For
                                    // example 31/12/1752 gives an error, 15/06/1800 a warning, and
                                    // 01/01/1899 nothing. Both calls pass a literal true as the
                                    // last argument instead of countRecordWithErrors, and use
                                    // 'Unique ID' where the other checks use 'Id'.
                                    if (value1.Year < 1753)
                                        HealthCheckerFeedback.LogTableError("litran", reader, "Invalid date '" + value1.ToString("dd/MM/yyyy") + "' in field '" + kvp.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("litran", reader, "Suspect date '" + value1.ToString("dd/MM/yyyy") + "' in field '" + kvp.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                }
                            }

                            // isQuote is true only when the table has a state column and that
                            // column reads as the string "2" for this record. A null state
                            // converts to an empty string through DBNull's ToString, so it never
                            // counts. Contains is tested first so that reader["state"] is never
                            // asked for a column that does not exist, which would throw. The flag
                            // only affects the four not-empty checks below, turning their errors
                            // into warnings; the range checks ignore it.
                            bool isQuote = fieldNames.Contains("state") && (reader["state"].ToString() == "2");

                            // Blank Names
                            foreach (KeyValuePair<Int32, String> kvp in blankNames)
                            {
                                // Check if we found a problem while checking numbers and dates
                                if (!unReadable.Contains(kvp.Value))
                                {
                                    // Each blank entry is dispatched by its name. Every case calls
                                    // DoCheckRule itself for every record, and a name with no
                                    // matching case passes through without any check.
                                    switch (kvp.Value)
                                    {

                                        // id is treated as required. It is flagged when it is
                                        // null, or when it reads as zero outside a pre-migration
                                        // check.
                                        case "id":
                                            // NotEmpty is asked for on every record and for each
                                            // required field, and it gates the id, datecreated,
                                            // datemodified and state cases alike. The Numeric rule
                                            // plays no part in these four checks.
                                            if (DoCheckRule(HealthCheckerRuleTypes.NotEmpty))
                                            {
                                                // With IsPreMigrationHealthCheck set, only a null id
                                                // is reported and a zero id passes; otherwise both
                                                // are reported. For example, id 0 passes on a
                                                // pre-migration run, the same row is logged on a
                                                // normal run, and id 17 passes either way. Because
                                                // of the short-circuit ||, GetDecimalSafe is reached
                                                // only when the value is not null.
                                                if (reader.IsDBNull(kvp.Key) || (reader.GetDecimalSafe(kvp.Key) == 0 && !IsPreMigrationHealthCheck))
                                                {
                                                    // Records for which isQuote is true get a warning
                                                    // instead of an error for the same missing value.
                                                    // The message text is identical in both branches;
                                                    // only the severity differs.
                                                    if (isQuote)
                                                        HealthCheckerFeedback.LogTableWarning("litran", reader, "Field 'litran.id' value is empty but should have a value", "id", "Id", countRecordWithErrors);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("litran", reader, "Field 'litran.id' value is empty but should have a value", "id", "Id", countRecordWithErrors);
                                                    // The flag is cleared after either severity, so a
                                                    // warning uses up the first-problem true value just
                                                    // as an error does.
                                                    countRecordWithErrors = false;
                                                }
                                            }
                                            break;

                                        // datecreated is required: a null value and a value equal
                                        // to VariantBlankDate both count as empty. This test
                                        // depends only on NotEmpty, so it still runs when the Date
                                        // rule is off and datecreated never entered dateNames.
                                        case "datecreated":
                                            if (DoCheckRule(HealthCheckerRuleTypes.NotEmpty))
                                            {
                                                // VariantBlankDate belongs to the class, not to this
                                                // method. The comparison is exact DateTime equality,
                                                // so a value that differs from it only in the time
                                                // part is not treated as blank.
                                                if (reader.IsDBNull(kvp.Key) || reader.GetDateTime(kvp.Key) == VariantBlankDate)
                                                {
                                                    if (isQuote)
                                                        HealthCheckerFeedback.LogTableWarning("litran", reader, "Field 'litran.datecreated' value is empty but should have a value", "id", "Id", countRecordWithErrors);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("litran", reader, "Field 'litran.datecreated' value is empty but should have a value", "id", "Id", countRecordWithErrors);
                                                    countRecordWithErrors = false;
                                                }
                                            }
                                            break;

                                        // datemodified follows exactly the same rule as
                                        // datecreated: null or VariantBlankDate counts as empty,
                                        // and isQuote lowers the severity to a warning.
                                        case "datemodified":
                                            if (DoCheckRule(HealthCheckerRuleTypes.NotEmpty))
                                            {
                                                if (reader.IsDBNull(kvp.Key) || reader.GetDateTime(kvp.Key) == VariantBlankDate)
                                                {
                                                    if (isQuote)
                                                        HealthCheckerFeedback.LogTableWarning("litran", reader, "Field 'litran.datemodified' value is empty but should have a value", "id", "Id", countRecordWithErrors);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("litran", reader, "Field 'litran.datemodified' value is empty but should have a value", "id", "Id", countRecordWithErrors);
                                                    countRecordWithErrors = false;
                                                }
                                            }
                                            break;

                                        // state is read as a 16-bit integer through GetInt16Safe
                                        // and counts as empty when null or zero. isQuote is
                                        // computed from the same column read as a string, so the
                                        // two tests see one stored value in two forms.
                                        case "state":
                                            if (DoCheckRule(HealthCheckerRuleTypes.NotEmpty))
                                            {
                                                // Because of the short-circuit ||, GetInt16Safe is
                                                // reached only for a non-null value; a stored 0 is
                                                // treated the same as null.
                                                if (reader.IsDBNull(kvp.Key) || reader.GetInt16Safe(kvp.Key) == 0)
                                                {
                                                    if (isQuote)
                                                        HealthCheckerFeedback.LogTableWarning("litran", reader, "Field 'litran.state' value is empty but should have a value", "id", "Id", countRecordWithErrors);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("litran", reader, "Field 'litran.state' value is empty but should have a value", "id", "Id", countRecordWithErrors);
                                                    countRecordWithErrors = false;
                                                }
                                            }
                                            break;

                                        // lt_quan is only range-checked. LQVB gates the lower
                                        // bound -99999999 and MQVB the upper bound 999999999, and
                                        // the two are tested separately so either can be logged on
                                        // its own. A null value skips both tests, and a value of
                                        // exactly zero is never compared because of the != 0 test.
                                        // For example, -150000000 draws the 'less than' error,
                                        // 1200000000 the 'greater than' error, and 42 passes both.
                                        case "lt_quan":
                                            if (DoCheckRule(HealthCheckerRuleTypes.LQVB))
                                            {
                                                // The null test sits inside the rule test, so when
                                                // LQVB is off this column is not read at all for the
                                                // lower bound.
                                                if (!reader.IsDBNull(kvp.Key))
                                                {
                                                    decimal lowerRangeValue = reader.GetDecimalSafe(kvp.Key);
                                                    decimal minimum = -99999999;
                                                    // The comparison itself is made by FieldValueIsLess
                                                    // on the reader's column at kvp.Key. lowerRangeValue
                                                    // is used only to skip zero and to show the value in
                                                    // the message.
                                                    if ((lowerRangeValue != 0) && (reader.FieldValueIsLess(kvp.Key, minimum)))
                                                    {
                                                        // {0} is filled with the decimal as String.Format
                                                        // renders it under the current culture, so the
                                                        // decimal separator in the logged value follows that
                                                        // culture.
                                                        HealthCheckerFeedback.LogTableError("litran", reader, String.Format("Field 'litran.lt_quan' value '{0}' is less" +
                                                                            " than the allowed minimum value '-99999999' that should be stored in the database field", lowerRangeValue), "id", "Id", countRecordWithErrors);
                                                        countRecordWithErrors = false;
                                                    }
                                                }
                                            }
                                            // The upper-bound test reads the value again behind
                                            // its own null check, so it behaves the same whether
                                            // or not the LQVB block ran above.
                                            if (DoCheckRule(HealthCheckerRuleTypes.MQVB))
                                            {
                                                if (!reader.IsDBNull(kvp.Key))
                                                {
                                                    decimal upperRangeValue = reader.GetDecimalSafe(kvp.Key);
                                                    decimal maximum = 999999999;
                                                    // Zero is excluded by the first operand before
                                                    // FieldValueIsGreater is called. The bound is a
                                                    // plain decimal constant that is repeated by hand in
                                                    // the message text, so a changed bound has to be
                                                    // changed in both places.
                                                    if ((upperRangeValue != 0) && (reader.FieldValueIsGreater(kvp.Key, maximum)))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("litran", reader, String.Format("Field 'litran.lt_quan' value '{0}' is greater than the allowed maximum value '999999999' that should be stored in the database field", upperRangeValue), "id", "Id", countRecordWithErrors);
                                                        countRecordWithErrors = false;
                                                    }
                                                }
                                            }
                                            break;

                                        // lt_price uses the same bounds and error severity as
                                        // lt_quan, -99999999 to 999999999. A price of -0.5 lies
                                        // inside the range and passes, while -123456789 is below
                                        // the minimum and is logged as an error.
                                        case "lt_price":
                                            if (DoCheckRule(HealthCheckerRuleTypes.LQVB))
                                            {
                                                if (!reader.IsDBNull(kvp.Key))
                                                {
                                                    decimal lowerRangeValue = reader.GetDecimalSafe(kvp.Key);
                                                    decimal minimum = -99999999;
                                                    // lowerRangeValue and minimum are declared inside
                                                    // these nested if blocks. All switch sections share
                                                    // one scope, so declaring them directly in a case
                                                    // would clash with the same names in the other
                                                    // cases.
                                                    if ((lowerRangeValue != 0) && (reader.FieldValueIsLess(kvp.Key, minimum)))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("litran", reader, String.Format("Field 'litran.lt_price' value '{0}' is less" +
                                                                            " than the allowed minimum value '-99999999' that should be stored in the database field", lowerRangeValue), "id", "Id", countRecordWithErrors);
                                                        countRecordWithErrors = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MQVB))
                                            {
                                                if (!reader.IsDBNull(kvp.Key))
                                                {
                                                    decimal upperRangeValue = reader.GetDecimalSafe(kvp.Key);
                                                    decimal maximum = 999999999;
                                                    if ((upperRangeValue != 0) && (reader.FieldValueIsGreater(kvp.Key, maximum)))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("litran", reader, String.Format("Field 'litran.lt_price' value '{0}' is greater than the allowed maximum value '999999999' that should be stored in the database field", upperRangeValue), "id", "Id", countRecordWithErrors);
                                                        countRecordWithErrors = false;
                                                    }
                                                }
                                            }
                                            break;


                                        // lt_disc is held to a narrower range, -9999 to 99999, and
                                        // both breaches are logged as warnings with 'expected'
                                        // wording instead of errors. For example, 100000 gives a
                                        // warning, 500 passes, and -10000 gives a warning. The
                                        // same warning treatment applies to lt_vatpct, lt_fcrate,
                                        // lt_supunit and lt_ntmass; every other range-checked
                                        // field logs errors.
                                        case "lt_disc":
                                            if (DoCheckRule(HealthCheckerRuleTypes.LQVB))
                                            {
                                                if (!reader.IsDBNull(kvp.Key))
                                                {
                                                    decimal lowerRangeValue = reader.GetDecimalSafe(kvp.Key);
                                                    decimal minimum = -9999;
                                                    if ((lowerRangeValue != 0) && (reader.FieldValueIsLess(kvp.Key, minimum)))
                                                    {
                                                        // A warning still receives countRecordWithErrors and
                                                        // clears it afterwards, so it can use up the
                                                        // first-problem true value exactly as an error
                                                        // would.
                                                        HealthCheckerFeedback.LogTableWarning("litran", reader, String.Format("Field 'litran.lt_disc' value '{0}' is less than the expected minimum value '-9999' for this field", lowerRangeValue), "id", "Id", countRecordWithErrors);
                                                        countRecordWithErrors = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MQVB))
                                            {
                                                if (!reader.IsDBNull(kvp.Key))
                                                {
                                                    decimal upperRangeValue = reader.GetDecimalSafe(kvp.Key);
                                                    decimal maximum = 99999;
                                                    if ((upperRangeValue != 0) && (reader.FieldValueIsGreater(kvp.Key, maximum)))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("litran", reader, String.Format("Field 'litran.lt_disc' value '{0}' is greater than the expected maximum value '99999' for this field", upperRangeValue), "id", "Id", countRecordWithErrors);
                                                        countRecordWithErrors = false;
                                                    }
                                                }
                                            }
                                            break;

                                        // lt_lineval shares the default bounds -99999999 and
                                        // 999999999, with errors on either side. A line value of
                                        // 250000 passes, and 1500000000 exceeds the maximum and is
                                        // logged.
                                        case "lt_lineval":
                                            if (DoCheckRule(HealthCheckerRuleTypes.LQVB))
                                            {
                                                if (!reader.IsDBNull(kvp.Key))
                                                {
                                                    // A column whose read failed in the numeric loop
                                                    // never reaches this point for the record, because
                                                    // the unReadable test above filters it out first.
                                                    decimal lowerRangeValue = reader.GetDecimalSafe(kvp.Key);
                                                    decimal minimum = -99999999;
                                                    if ((lowerRangeValue != 0) && (reader.FieldValueIsLess(kvp.Key, minimum)))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("litran", reader, String.Format("Field 'litran.lt_lineval' value '{0}' is less" +
                                                                            " than the allowed minimum value '-99999999' that should be stored in the database field", lowerRangeValue), "id", "Id", countRecordWithErrors);
                                                        countRecordWithErrors = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MQVB))
                                            {
                                                if (!reader.IsDBNull(kvp.Key))
                                                {
                                                    decimal upperRangeValue = reader.GetDecimalSafe(kvp.Key);
                                                    decimal maximum = 999999999;
                                                    if ((upperRangeValue != 0) && (reader.FieldValueIsGreater(kvp.Key, maximum)))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("litran", reader, String.Format("Field 'litran.lt_lineval' value '{0}' is greater than the allowed maximum value '999999999' that should be stored in the database field", upperRangeValue), "id", "Id", countRecordWithErrors);
                                                        countRecordWithErrors = false;
                                                    }
                                                }
                                            }
                                            break;

                                        // lt_recno has its own narrower bounds, -999999 to
                                        // 9999999, each one digit shorter than the default pair.
                                        // For example, 12000000 exceeds the maximum and is an
                                        // error, 350 passes, and -2000000 is below the minimum.
                                        // This is a column of the table, separate from the recno
                                        // column that the scan query adds through RecNo().
                                        case "lt_recno":
                                            if (DoCheckRule(HealthCheckerRuleTypes.LQVB))
                                            {
                                                if (!reader.IsDBNull(kvp.Key))
                                                {
                                                    decimal lowerRangeValue = reader.GetDecimalSafe(kvp.Key);
                                                    decimal minimum = -999999;
                                                    if ((lowerRangeValue != 0) && (reader.FieldValueIsLess(kvp.Key, minimum)))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("litran", reader, String.Format("Field 'litran.lt_recno' value '{0}' is less" +
                                                                            " than the allowed minimum value '-999999' that should be stored in the database field", lowerRangeValue), "id", "Id", countRecordWithErrors);
                                                        countRecordWithErrors = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MQVB))
                                            {
                                                if (!reader.IsDBNull(kvp.Key))
                                                {
                                                    decimal upperRangeValue = reader.GetDecimalSafe(kvp.Key);
                                                    decimal maximum = 9999999;
                                                    if ((upperRangeValue != 0) && (reader.FieldValueIsGreater(kvp.Key, maximum)))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("litran", reader, String.Format("Field 'litran.lt_recno' value '{0}' is greater than the allowed maximum value '9999999' that should be stored in the database field", upperRangeValue), "id", "Id", countRecordWithErrors);
                                                        countRecordWithErrors = false;
                                                    }
                                                }
                                            }
                                            break;

                                        // lt_exvat uses the default pair -99999999 and 999999999,
                                        // with errors. It is checked whether or not the Numeric
                                        // rule is on, because blank entries are added without any
                                        // rule test and only LQVB and MQVB matter here.
                                        case "lt_exvat":
                                            if (DoCheckRule(HealthCheckerRuleTypes.LQVB))
                                            {
                                                if (!reader.IsDBNull(kvp.Key))
                                                {
                                                    decimal lowerRangeValue = reader.GetDecimalSafe(kvp.Key);
                                                    decimal minimum = -99999999;
                                                    if ((lowerRangeValue != 0) && (reader.FieldValueIsLess(kvp.Key, minimum)))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("litran", reader, String.Format("Field 'litran.lt_exvat' value '{0}' is less" +
                                                                            " than the allowed minimum value '-99999999' that should be stored in the database field", lowerRangeValue), "id", "Id", countRecordWithErrors);
                                                        countRecordWithErrors = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MQVB))
                                            {
                                                if (!reader.IsDBNull(kvp.Key))
                                                {
                                                    decimal upperRangeValue = reader.GetDecimalSafe(kvp.Key);
                                                    decimal maximum = 999999999;
                                                    if ((upperRangeValue != 0) && (reader.FieldValueIsGreater(kvp.Key, maximum)))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("litran", reader, String.Format("Field 'litran.lt_exvat' value '{0}' is greater than the allowed maximum value '999999999' that should be stored in the database field", upperRangeValue), "id", "Id", countRecordWithErrors);
                                                        countRecordWithErrors = false;
                                                    }
                                                }
                                            }
                                            break;

                                        // lt_discval is a separate column from lt_disc and is held
                                        // to the wider, error-level default range instead of
                                        // lt_disc's warning range. A value of 200000 passes here,
                                        // but the same value would draw a warning in lt_disc.
                                        case "lt_discval":
                                            if (DoCheckRule(HealthCheckerRuleTypes.LQVB))
                                            {
                                                if (!reader.IsDBNull(kvp.Key))
                                                {
                                                    decimal lowerRangeValue = reader.GetDecimalSafe(kvp.Key);
                                                    decimal minimum = -99999999;
                                                    if ((lowerRangeValue != 0) && (reader.FieldValueIsLess(kvp.Key, minimum)))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("litran", reader, String.Format("Field 'litran.lt_discval' value '{0}' is less" +
                                                                            " than the allowed minimum value '-99999999' that should be stored in the database field", lowerRangeValue), "id", "Id", countRecordWithErrors);
                                                        countRecordWithErrors = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MQVB))
                                            {
                                                if (!reader.IsDBNull(kvp.Key))
                                                {
                                                    decimal upperRangeValue = reader.GetDecimalSafe(kvp.Key);
                                                    decimal maximum = 999999999;
                                                    if ((upperRangeValue != 0) && (reader.FieldValueIsGreater(kvp.Key, maximum)))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("litran", reader, String.Format("Field 'litran.lt_discval' value '{0}' is greater than the allowed maximum value '999999999' that should be stored in the database field", upperRangeValue), "id", "Id", countRecordWithErrors);
                                                        countRecordWithErrors = false;
                                                    }
                                                }
                                            }
                                            break;

                                        // lt_sett1 and lt_sett2 carry identical default bounds,
                                        // and their error messages differ only in the field name.
                                        // A value of 3000000000 is reported as above the maximum
                                        // for either column.
                                        case "lt_sett1":
                                            if (DoCheckRule(HealthCheckerRuleTypes.LQVB))
                                            {
                                                if (!reader.IsDBNull(kvp.Key))
                                                {
                                                    decimal lowerRangeValue = reader.GetDecimalSafe(kvp.Key);
                                                    decimal minimum = -99999999;
                                                    if ((lowerRangeValue != 0) && (reader.FieldValueIsLess(kvp.Key, minimum)))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("litran", reader, String.Format("Field 'litran.lt_sett1' value '{0}' is less" +
                                                                            " than the allowed minimum value '-99999999' that should be stored in the database field", lowerRangeValue), "id", "Id", countRecordWithErrors);
                                                        countRecordWithErrors = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MQVB))
                                            {
                                                if (!reader.IsDBNull(kvp.Key))
                                                {
                                                    decimal upperRangeValue = reader.GetDecimalSafe(kvp.Key);
                                                    decimal maximum = 999999999;
                                                    if ((upperRangeValue != 0) && (reader.FieldValueIsGreater(kvp.Key, maximum)))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("litran", reader, String.Format("Field 'litran.lt_sett1' value '{0}' is greater than the allowed maximum value '999999999' that should be stored in the database field", upperRangeValue), "id", "Id", countRecordWithErrors);
                                                        countRecordWithErrors = false;
                                                    }
                                                }
                                            }
                                            break;

                                        // Each case writes its field name into the message text,
                                        // so renaming a field means editing both the case label
                                        // and its messages, as well as the entries in the lists
                                        // above.
                                        case "lt_sett2":
                                            if (DoCheckRule(HealthCheckerRuleTypes.LQVB))
                                            {
                                                if (!reader.IsDBNull(kvp.Key))
                                                {
                                                    decimal lowerRangeValue = reader.GetDecimalSafe(kvp.Key);
                                                    decimal minimum = -99999999;
                                                    if ((lowerRangeValue != 0) && (reader.FieldValueIsLess(kvp.Key, minimum)))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("litran", reader, String.Format("Field 'litran.lt_sett2' value '{0}' is less" +
                                                                            " than the allowed minimum value '-99999999' that should be stored in the database field", lowerRangeValue), "id", "Id", countRecordWithErrors);
                                                        countRecordWithErrors = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MQVB))
                                            {
                                                if (!reader.IsDBNull(kvp.Key))
                                                {
                                                    decimal upperRangeValue = reader.GetDecimalSafe(kvp.Key);
                                                    decimal maximum = 999999999;
                                                    if ((upperRangeValue != 0) && (reader.FieldValueIsGreater(kvp.Key, maximum)))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("litran", reader, String.Format("Field 'litran.lt_sett2' value '{0}' is greater than the allowed maximum value '999999999' that should be stored in the database field", upperRangeValue), "id", "Id", countRecordWithErrors);
                                                        countRecordWithErrors = false;
                                                    }
                                                }
                                            }
                                            break;

                                        // lt_overall uses the default bounds, with errors. With
                                        // both rules on and a value of -250000000, only the lower
                                        // test logs: the upper test sees a nonzero value that is
                                        // not above 999999999 and stays silent.
                                        case "lt_overall":
                                            if (DoCheckRule(HealthCheckerRuleTypes.LQVB))
                                            {
                                                if (!reader.IsDBNull(kvp.Key))
                                                {
                                                    decimal lowerRangeValue = reader.GetDecimalSafe(kvp.Key);
                                                    decimal minimum = -99999999;
                                                    if ((lowerRangeValue != 0) && (reader.FieldValueIsLess(kvp.Key, minimum)))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("litran", reader, String.Format("Field 'litran.lt_overall' value '{0}' is less" +
                                                                            " than the allowed minimum value '-99999999' that should be stored in the database field", lowerRangeValue), "id", "Id", countRecordWithErrors);
                                                        countRecordWithErrors = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MQVB))
                                            {
                                                if (!reader.IsDBNull(kvp.Key))
                                                {
                                                    decimal upperRangeValue = reader.GetDecimalSafe(kvp.Key);
                                                    decimal maximum = 999999999;
                                                    if ((upperRangeValue != 0) && (reader.FieldValueIsGreater(kvp.Key, maximum)))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("litran", reader, String.Format("Field 'litran.lt_overall' value '{0}' is greater than the allowed maximum value '999999999' that should be stored in the database field", upperRangeValue), "id", "Id", countRecordWithErrors);
                                                        countRecordWithErrors = false;
                                                    }
                                                }
                                            }
                                            break;

                                        // lt_vatval uses the default bounds, with errors, and is
                                        // checked independently of lt_vatpct, which has its own
                                        // warning range below. A lt_vatval of 150000 passes here,
                                        // although the same number in lt_vatpct would be above
                                        // 99999 and draw a warning.
                                        case "lt_vatval":
                                            if (DoCheckRule(HealthCheckerRuleTypes.LQVB))
                                            {
                                                if (!reader.IsDBNull(kvp.Key))
                                                {
                                                    decimal lowerRangeValue = reader.GetDecimalSafe(kvp.Key);
                                                    decimal minimum = -99999999;
                                                    if ((lowerRangeValue != 0) && (reader.FieldValueIsLess(kvp.Key, minimum)))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("litran", reader, String.Format("Field 'litran.lt_vatval' value '{0}' is less" +
                                                                            " than the allowed minimum value '-99999999' that should be stored in the database field", lowerRangeValue), "id", "Id", countRecordWithErrors);
                                                        countRecordWithErrors = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MQVB))
                                            {
                                                if (!reader.IsDBNull(kvp.Key))
                                                {
                                                    decimal upperRangeValue = reader.GetDecimalSafe(kvp.Key);
                                                    decimal maximum = 999999999;
                                                    if ((upperRangeValue != 0) && (reader.FieldValueIsGreater(kvp.Key, maximum)))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("litran", reader, String.Format("Field 'litran.lt_vatval' value '{0}' is greater than the allowed maximum value '999999999' that should be stored in the database field", upperRangeValue), "id", "Id", countRecordWithErrors);
                                                        countRecordWithErrors = false;
                                                    }
                                                }
                                            }
                                            break;

                                        // lt_vatpct uses the same warning range as lt_disc, -9999
                                        // to 99999, with 'expected' wording. For example, -20000
                                        // gives a warning about the minimum, 17.5 passes, and
                                        // 250000 gives a warning about the maximum.
                                        case "lt_vatpct":
                                            if (DoCheckRule(HealthCheckerRuleTypes.LQVB))
                                            {
                                                if (!reader.IsDBNull(kvp.Key))
                                                {
                                                    decimal lowerRangeValue = reader.GetDecimalSafe(kvp.Key);
                                                    decimal minimum = -9999;
                                                    if ((lowerRangeValue != 0) && (reader.FieldValueIsLess(kvp.Key, minimum)))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("litran", reader, String.Format("Field 'litran.lt_vatpct' value '{0}' is less than the expected minimum value '-9999' for this field", lowerRangeValue), "id", "Id", countRecordWithErrors);
                                                        countRecordWithErrors = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MQVB))
                                            {
                                                if (!reader.IsDBNull(kvp.Key))
                                                {
                                                    decimal upperRangeValue = reader.GetDecimalSafe(kvp.Key);
                                                    decimal maximum = 99999;
                                                    if ((upperRangeValue != 0) && (reader.FieldValueIsGreater(kvp.Key, maximum)))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("litran", reader, String.Format("Field 'litran.lt_vatpct' value '{0}' is greater than the expected maximum value '99999' for this field", upperRangeValue), "id", "Id", countRecordWithErrors);
                                                        countRecordWithErrors = false;
                                                    }
                                                }
                                            }
                                            break;

                                        // lt_cost has the widest error range in this method,
                                        // -999999999 to 9999999999. For example, 12000000000
                                        // exceeds the maximum and is an error, 5000000000 passes,
                                        // and -1500000000 is below the minimum.
                                        case "lt_cost":
                                            if (DoCheckRule(HealthCheckerRuleTypes.LQVB))
                                            {
                                                if (!reader.IsDBNull(kvp.Key))
                                                {
                                                    decimal lowerRangeValue = reader.GetDecimalSafe(kvp.Key);
                                                    decimal minimum = -999999999;
                                                    if ((lowerRangeValue != 0) && (reader.FieldValueIsLess(kvp.Key, minimum)))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("litran", reader, String.Format("Field 'litran.lt_cost' value '{0}' is less" +
                                                                            " than the allowed minimum value '-999999999' that should be stored in the database field", lowerRangeValue), "id", "Id", countRecordWithErrors);
                                                        countRecordWithErrors = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MQVB))
                                            {
                                                if (!reader.IsDBNull(kvp.Key))
                                                {
                                                    decimal upperRangeValue = reader.GetDecimalSafe(kvp.Key);
                                                    // 9999999999 is larger than Int32.MaxValue
                                                    // (2147483647), so the literal is typed as long and
                                                    // converted implicitly to decimal, with no loss of
                                                    // precision.
                                                    decimal maximum = 9999999999;
                                                    if ((upperRangeValue != 0) && (reader.FieldValueIsGreater(kvp.Key, maximum)))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("litran", reader, String.Format("Field 'litran.lt_cost' value '{0}' is greater than the allowed maximum value '9999999999' that should be stored in the database field", upperRangeValue), "id", "Id", countRecordWithErrors);
                                                        countRecordWithErrors = false;
                                                    }
                                                }
                                            }
                                            break;

                                        // lt_priorty must lie between 0 and 9, with errors on both
                                        // sides. Zero is skipped and 0 is also the minimum, so the
                                        // lower test can only fire for negative values: -1 is
                                        // reported as less than '0', 12 as greater than '9', and 5
                                        // passes.
                                        case "lt_priorty":
                                            if (DoCheckRule(HealthCheckerRuleTypes.LQVB))
                                            {
                                                if (!reader.IsDBNull(kvp.Key))
                                                {
                                                    decimal lowerRangeValue = reader.GetDecimalSafe(kvp.Key);
                                                    decimal minimum = 0;
                                                    if ((lowerRangeValue != 0) && (reader.FieldValueIsLess(kvp.Key, minimum)))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("litran", reader, String.Format("Field 'litran.lt_priorty' value '{0}' is less" +
                                                                            " than the allowed minimum value '0' that should be stored in the database field", lowerRangeValue), "id", "Id", countRecordWithErrors);
                                                        countRecordWithErrors = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MQVB))
                                            {
                                                if (!reader.IsDBNull(kvp.Key))
                                                {
                                                    decimal upperRangeValue = reader.GetDecimalSafe(kvp.Key);
                                                    decimal maximum = 9;
                                                    if ((upperRangeValue != 0) && (reader.FieldValueIsGreater(kvp.Key, maximum)))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("litran", reader, String.Format("Field 'litran.lt_priorty' value '{0}' is greater than the allowed maximum value '9' that should be stored in the database field", upperRangeValue), "id", "Id", countRecordWithErrors);
                                                        countRecordWithErrors = false;
                                                    }
                                                }
                                            }
                                            break;

                                        // lt_qtyallc uses the default bounds with errors, like
                                        // lt_qtypick, lt_qtydelv and lt_qtyinv below. An allocated
                                        // quantity of 1000 passes, and 2000000000 is logged as
                                        // above 999999999.
                                        case "lt_qtyallc":
                                            if (DoCheckRule(HealthCheckerRuleTypes.LQVB))
                                            {
                                                if (!reader.IsDBNull(kvp.Key))
                                                {
                                                    decimal lowerRangeValue = reader.GetDecimalSafe(kvp.Key);
                                                    decimal minimum = -99999999;
                                                    if ((lowerRangeValue != 0) && (reader.FieldValueIsLess(kvp.Key, minimum)))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("litran", reader, String.Format("Field 'litran.lt_qtyallc' value '{0}' is less" +
                                                                            " than the allowed minimum value '-99999999' that should be stored in the database field", lowerRangeValue), "id", "Id", countRecordWithErrors);
                                                        countRecordWithErrors = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MQVB))
                                            {
                                                if (!reader.IsDBNull(kvp.Key))
                                                {
                                                    decimal upperRangeValue = reader.GetDecimalSafe(kvp.Key);
                                                    decimal maximum = 999999999;
                                                    if ((upperRangeValue != 0) && (reader.FieldValueIsGreater(kvp.Key, maximum)))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("litran", reader, String.Format("Field 'litran.lt_qtyallc' value '{0}' is greater than the allowed maximum value '999999999' that should be stored in the database field", upperRangeValue), "id", "Id", countRecordWithErrors);
                                                        countRecordWithErrors = false;
                                                    }
                                                }
                                            }
                                            break;

                                        // lt_qtypick uses the default bounds. A picked quantity of
                                        // -5 passes, while -100000000 is below -99999999 and is
                                        // logged as an error.
                                        case "lt_qtypick":
                                            if (DoCheckRule(HealthCheckerRuleTypes.LQVB))
                                            {
                                                if (!reader.IsDBNull(kvp.Key))
                                                {
                                                    decimal lowerRangeValue = reader.GetDecimalSafe(kvp.Key);
                                                    decimal minimum = -99999999;
                                                    if ((lowerRangeValue != 0) && (reader.FieldValueIsLess(kvp.Key, minimum)))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("litran", reader, String.Format("Field 'litran.lt_qtypick' value '{0}' is less" +
                                                                            " than the allowed minimum value '-99999999' that should be stored in the database field", lowerRangeValue), "id", "Id", countRecordWithErrors);
                                                        countRecordWithErrors = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MQVB))
                                            {
                                                if (!reader.IsDBNull(kvp.Key))
                                                {
                                                    decimal upperRangeValue = reader.GetDecimalSafe(kvp.Key);
                                                    decimal maximum = 999999999;
                                                    if ((upperRangeValue != 0) && (reader.FieldValueIsGreater(kvp.Key, maximum)))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("litran", reader, String.Format("Field 'litran.lt_qtypick' value '{0}' is greater than the allowed maximum value '999999999' that should be stored in the database field", upperRangeValue), "id", "Id", countRecordWithErrors);
                                                        countRecordWithErrors = false;
                                                    }
                                                }
                                            }
                                            break;

                                        // lt_qtydelv uses the default bounds. A delivered quantity
                                        // of 1000000001 is above the maximum and is logged, while
                                        // 750 passes both tests.
                                        case "lt_qtydelv":
                                            if (DoCheckRule(HealthCheckerRuleTypes.LQVB))
                                            {
                                                if (!reader.IsDBNull(kvp.Key))
                                                {
                                                    decimal lowerRangeValue = reader.GetDecimalSafe(kvp.Key);
                                                    decimal minimum = -99999999;
                                                    if ((lowerRangeValue != 0) && (reader.FieldValueIsLess(kvp.Key, minimum)))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("litran", reader, String.Format("Field 'litran.lt_qtydelv' value '{0}' is less" +
                                                                            " than the allowed minimum value '-99999999' that should be stored in the database field", lowerRangeValue), "id", "Id", countRecordWithErrors);
                                                        countRecordWithErrors = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MQVB))
                                            {
                                                if (!reader.IsDBNull(kvp.Key))
                                                {
                                                    decimal upperRangeValue = reader.GetDecimalSafe(kvp.Key);
                                                    decimal maximum = 999999999;
                                                    if ((upperRangeValue != 0) && (reader.FieldValueIsGreater(kvp.Key, maximum)))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("litran", reader, String.Format("Field 'litran.lt_qtydelv' value '{0}' is greater than the allowed maximum value '999999999' that should be stored in the database field", upperRangeValue), "id", "Id", countRecordWithErrors);
                                                        countRecordWithErrors = false;
                                                    }
                                                }
                                            }
                                            break;

                                        // The quantity fields are each checked against fixed
                                        // bounds only. Nothing here compares lt_qtyinv with
                                        // lt_qtydelv or lt_quan, so an invoiced quantity larger
                                        // than the line quantity is not reported by this method.
                                        case "lt_qtyinv":
                                            if (DoCheckRule(HealthCheckerRuleTypes.LQVB))
                                            {
                                                if (!reader.IsDBNull(kvp.Key))
                                                {
                                                    decimal lowerRangeValue = reader.GetDecimalSafe(kvp.Key);
                                                    decimal minimum = -99999999;
                                                    if ((lowerRangeValue != 0) && (reader.FieldValueIsLess(kvp.Key, minimum)))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("litran", reader, String.Format("Field 'litran.lt_qtyinv' value '{0}' is less" +
                                                                            " than the allowed minimum value '-99999999' that should be stored in the database field", lowerRangeValue), "id", "Id", countRecordWithErrors);
                                                        countRecordWithErrors = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MQVB))
                                            {
                                                if (!reader.IsDBNull(kvp.Key))
                                                {
                                                    decimal upperRangeValue = reader.GetDecimalSafe(kvp.Key);
                                                    decimal maximum = 999999999;
                                                    if ((upperRangeValue != 0) && (reader.FieldValueIsGreater(kvp.Key, maximum)))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("litran", reader, String.Format("Field 'litran.lt_qtyinv' value '{0}' is greater than the allowed maximum value '999999999' that should be stored in the database field", upperRangeValue), "id", "Id", countRecordWithErrors);
                                                        countRecordWithErrors = false;
                                                    }
                                                }
                                            }
                                            break;

                                        // lt_fcrate has the widest range of all, -9999999999 to
                                        // 99999999999, with warnings only. For example,
                                        // 123456789012 gives a warning about the maximum, and 1.25
                                        // passes.
                                        case "lt_fcrate":
                                            if (DoCheckRule(HealthCheckerRuleTypes.LQVB))
                                            {
                                                if (!reader.IsDBNull(kvp.Key))
                                                {
                                                    decimal lowerRangeValue = reader.GetDecimalSafe(kvp.Key);
                                                    // -9999999999 is outside the Int32 range, so this
                                                    // literal is a long converted to decimal, the same
                                                    // as the maximum in the upper-bound block.
                                                    decimal minimum = -9999999999;
                                                    if ((lowerRangeValue != 0) && (reader.FieldValueIsLess(kvp.Key, minimum)))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("litran", reader, String.Format("Field 'litran.lt_fcrate' value '{0}' is less than the expected minimum value '-9999999999' for this field", lowerRangeValue), "id", "Id", countRecordWithErrors);
                                                        countRecordWithErrors = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MQVB))
                                            {
                                                if (!reader.IsDBNull(kvp.Key))
                                                {
                                                    decimal upperRangeValue = reader.GetDecimalSafe(kvp.Key);
                                                    decimal maximum = 99999999999;
                                                    if ((upperRangeValue != 0) && (reader.FieldValueIsGreater(kvp.Key, maximum)))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("litran", reader, String.Format("Field 'litran.lt_fcrate' value '{0}' is greater than the expected maximum value '99999999999' for this field", upperRangeValue), "id", "Id", countRecordWithErrors);
                                                        countRecordWithErrors = false;
                                                    }
                                                }
                                            }
                                            break;

                                        // lt_fcdec shares lt_priorty's range of 0 to 9 and its
                                        // error severity. A value of 10 is an error, -2 is an
                                        // error against the minimum, and 2 passes; zero is never
                                        // compared.
                                        case "lt_fcdec":
                                            if (DoCheckRule(HealthCheckerRuleTypes.LQVB))
                                            {
                                                if (!reader.IsDBNull(kvp.Key))
                                                {
                                                    decimal lowerRangeValue = reader.GetDecimalSafe(kvp.Key);
                                                    decimal minimum = 0;
                                                    if ((lowerRangeValue != 0) && (reader.FieldValueIsLess(kvp.Key, minimum)))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("litran", reader, String.Format("Field 'litran.lt_fcdec' value '{0}' is less" +
                                                                            " than the allowed minimum value '0' that should be stored in the database field", lowerRangeValue), "id", "Id", countRecordWithErrors);
                                                        countRecordWithErrors = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MQVB))
                                            {
                                                if (!reader.IsDBNull(kvp.Key))
                                                {
                                                    decimal upperRangeValue = reader.GetDecimalSafe(kvp.Key);
                                                    decimal maximum = 9;
                                                    if ((upperRangeValue != 0) && (reader.FieldValueIsGreater(kvp.Key, maximum)))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("litran", reader, String.Format("Field 'litran.lt_fcdec' value '{0}' is greater than the allowed maximum value '9' that should be stored in the database field", upperRangeValue), "id", "Id", countRecordWithErrors);
                                                        countRecordWithErrors = false;
                                                    }
                                                }
                                            }
                                            break;

                                        // lt_supunit draws warnings when it is below -9999999 or
                                        // above 99999999. For example, 100000000 gives a warning,
                                        // while 2500 passes.
                                        case "lt_supunit":
                                            if (DoCheckRule(HealthCheckerRuleTypes.LQVB))
                                            {
                                                if (!reader.IsDBNull(kvp.Key))
                                                {
                                                    decimal lowerRangeValue = reader.GetDecimalSafe(kvp.Key);
                                                    decimal minimum = -9999999;
                                                    if ((lowerRangeValue != 0) && (reader.FieldValueIsLess(kvp.Key, minimum)))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("litran", reader, String.Format("Field 'litran.lt_supunit' value '{0}' is less than the expected minimum value '-9999999' for this field", lowerRangeValue), "id", "Id", countRecordWithErrors);
                                                        countRecordWithErrors = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MQVB))
                                            {
                                                if (!reader.IsDBNull(kvp.Key))
                                                {
                                                    decimal upperRangeValue = reader.GetDecimalSafe(kvp.Key);
                                                    decimal maximum = 99999999;
                                                    if ((upperRangeValue != 0) && (reader.FieldValueIsGreater(kvp.Key, maximum)))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("litran", reader, String.Format("Field 'litran.lt_supunit' value '{0}' is greater than the expected maximum value '99999999' for this field", upperRangeValue), "id", "Id", countRecordWithErrors);
                                                        countRecordWithErrors = false;
                                                    }
                                                }
                                            }
                                            break;

                                        // lt_ntmass has the same warning range as lt_supunit. A
                                        // value of -12000000 is below -9999999 and draws a warning
                                        // about the minimum.
                                        case "lt_ntmass":
                                            if (DoCheckRule(HealthCheckerRuleTypes.LQVB))
                                            {
                                                if (!reader.IsDBNull(kvp.Key))
                                                {
                                                    decimal lowerRangeValue = reader.GetDecimalSafe(kvp.Key);
                                                    decimal minimum = -9999999;
                                                    if ((lowerRangeValue != 0) && (reader.FieldValueIsLess(kvp.Key, minimum)))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("litran", reader, String.Format("Field 'litran.lt_ntmass' value '{0}' is less than the expected minimum value '-9999999' for this field", lowerRangeValue), "id", "Id", countRecordWithErrors);
                                                        countRecordWithErrors = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MQVB))
                                            {
                                                if (!reader.IsDBNull(kvp.Key))
                                                {
                                                    decimal upperRangeValue = reader.GetDecimalSafe(kvp.Key);
                                                    decimal maximum = 99999999;
                                                    if ((upperRangeValue != 0) && (reader.FieldValueIsGreater(kvp.Key, maximum)))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("litran", reader, String.Format("Field 'litran.lt_ntmass' value '{0}' is greater than the expected maximum value '99999999' for this field", upperRangeValue), "id", "Id", countRecordWithErrors);
                                                        countRecordWithErrors = false;
                                                    }
                                                }
                                            }
                                            break;

                                        // lt_qtyover uses the default bounds, with errors. With
                                        // LQVB off and MQVB on, a value of -500000000 goes
                                        // unreported because only the upper test runs.
                                        case "lt_qtyover":
                                            if (DoCheckRule(HealthCheckerRuleTypes.LQVB))
                                            {
                                                if (!reader.IsDBNull(kvp.Key))
                                                {
                                                    decimal lowerRangeValue = reader.GetDecimalSafe(kvp.Key);
                                                    decimal minimum = -99999999;
                                                    if ((lowerRangeValue != 0) && (reader.FieldValueIsLess(kvp.Key, minimum)))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("litran", reader, String.Format("Field 'litran.lt_qtyover' value '{0}' is less" +
                                                                            " than the allowed minimum value '-99999999' that should be stored in the database field", lowerRangeValue), "id", "Id", countRecordWithErrors);
                                                        countRecordWithErrors = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MQVB))
                                            {
                                                if (!reader.IsDBNull(kvp.Key))
                                                {
                                                    decimal upperRangeValue = reader.GetDecimalSafe(kvp.Key);
                                                    decimal maximum = 999999999;
                                                    if ((upperRangeValue != 0) && (reader.FieldValueIsGreater(kvp.Key, maximum)))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("litran", reader, String.Format("Field 'litran.lt_qtyover' value '{0}' is greater than the allowed maximum value '999999999' that should be stored in the database field", upperRangeValue), "id", "Id", countRecordWithErrors);
                                                        countRecordWithErrors = false;
                                                    }
                                                }
                                            }
                                            break;

                                        // lt_qtyorig is the last case. As in every range case, a
                                        // value already marked unreadable in this record's numeric
                                        // loop never gets here, and a null value produces no
                                        // message. The default bounds apply with errors, so
                                        // 2000000000 is reported as above 999999999.
                                        case "lt_qtyorig":
                                            if (DoCheckRule(HealthCheckerRuleTypes.LQVB))
                                            {
                                                if (!reader.IsDBNull(kvp.Key))
                                                {
                                                    decimal lowerRangeValue = reader.GetDecimalSafe(kvp.Key);
                                                    decimal minimum = -99999999;
                                                    if ((lowerRangeValue != 0) && (reader.FieldValueIsLess(kvp.Key, minimum)))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("litran", reader, String.Format("Field 'litran.lt_qtyorig' value '{0}' is less" +
                                                                            " than the allowed minimum value '-99999999' that should be stored in the database field", lowerRangeValue), "id", "Id", countRecordWithErrors);
                                                        countRecordWithErrors = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MQVB))
                                            {
                                                if (!reader.IsDBNull(kvp.Key))
                                                {
                                                    decimal upperRangeValue = reader.GetDecimalSafe(kvp.Key);
                                                    decimal maximum = 999999999;
                                                    if ((upperRangeValue != 0) && (reader.FieldValueIsGreater(kvp.Key, maximum)))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("litran", reader, String.Format("Field 'litran.lt_qtyorig' value '{0}' is greater than the allowed maximum value '999999999' that should be stored in the database field", upperRangeValue), "id", "Id", countRecordWithErrors);
                                                        countRecordWithErrors = false;
                                                    }
                                                }
                                            }
                                            break;
                                    }
                                }
                            }
                        }
                        // The scan reader is closed here, after the loop has ended either on
                        // cancellation or after the last row, and before the duplicate query opens
                        // its own reader further down.
                        reader.Close();
                        reader = null;
                    }

                    // Stop the timer
                    HealthCheckerFeedback.LogEndTime("DHC.Table.litran,Summary,Invalid values");
                }

                // The duplicate pass is gated by its own rule and timer, whether or not the record
                // scan above ran. Its timer is started and stopped even when cancellation or a
                // pre-migration run means no query is made.
                if (DoCheckRule(HealthCheckerRuleTypes.Duplicates))
                {
                    // Start the timer
                    HealthCheckerFeedback.LogStartTime("DHC.Table.litran,Summary,Duplicates");

                    // Cancellation is checked once here, before the query. The loop below does not
                    // test it again and reads every returned group.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled)
                    {
                        // This pass is skipped on pre-migration runs, which also accepted zero ids
                        // above, and when the table has no id column, since the query groups by
                        // id.
                        if (!IsPreMigrationHealthCheck && fieldNames.Contains("id"))
                        {
                            HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

                            // The database does the grouping: each returned row is one id value
                            // that occurs more than once, so an id stored three times yields one
                            // row, not three.
                            OleDbDataReader reader = Database.GetDataReader("SELECT id, count(*) FROM litran GROUP BY id HAVING count(*) > 1", "litran", string.Empty);
                            // A null reader skips the loop without any message, and LogEndTime
                            // below still closes the timer.
                            if (reader != null)
                            {
                                // Counter
                                Int32 counter = 0;

                                while (reader.Read())
                                {
                                    // GetExpression supplies the id text for the message. The last
                                    // argument is true only while counter is 0, which is for the
                                    // first group and then once more after every 100000 groups:
                                    // groups 1, 100001 and 200001 pass true, and all others pass
                                    // false.
                                    HealthCheckerFeedback.LogTableError("litran", reader, "Duplicate values '" + reader.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", counter == 0);

                                    counter++;
                                    // Resetting at 100000 keeps counter bounded and is what makes
                                    // the flag come back true once every 100000 rows. Unlike the
                                    // record scan, no batch message is logged here.
                                    if (counter == 100000) counter = 0;
                                }
                                // The reader is closed after the last group has been read, so it
                                // is released before LogEndTime and LogPhaseEnd run.
                                reader.Close();
                                reader = null;
                            }
                        }
                    }

                    // Stop the timer
                    HealthCheckerFeedback.LogEndTime("DHC.Table.litran,Summary,Duplicates");
                }
            }

            // Stop the phase
            HealthCheckerFeedback.LogPhaseEnd();
        }

        #endregion Private Methods
    }
}
