/*
 * Checks the jchead table and reports findings through HealthCheckerFeedback, using the Database,
 * DoCheckRule, VariantBlankDate and IsPreMigrationHealthCheck members shared with the rest of this
 * partial class. The column list is read once and turned into three lists of columns. Those lists
 * drive a single pass over the records that tests readability, very old dates, empty values and
 * numeric ranges. Once that reader is closed, grouped queries look for repeated key values, and
 * left-join queries look for references to sname, jdept and jcntr that have no parent row. Rule
 * types pick which tests run, and cancellation is checked before each record and before each later
 * query.
 */
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Linq;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    /// <summary>
    /// Health checker for the company database tables. Each ValidateTable method checks one table
    /// through the shared Database and HealthCheckerFeedback members.
    /// </summary>
    internal partial class FoxproCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        /// <summary>
        /// Validates the jchead table in four stages. First it reads each record to check
        /// unreadable numbers, old dates, empty key fields and numeric ranges. Then it runs the
        /// composite-key and id duplicate checks. Last it checks orphaned references to sname,
        /// jdept and jcntr. If the table does not exist, only the phase start and end are logged.
        /// </summary>
        private void ValidateTable_jchead()
        {
            // Every phase start must be matched by the LogPhaseEnd on line 808. That end call sits
            // outside the table-exists test, so it runs whether or not the table is present.
            HealthCheckerFeedback.LogPhaseStart("Table jchead", "jchead", "Job Headers");

            // When the table is missing, control drops straight to the phase end. No column list
            // is read, no query is issued and no finding is logged, so an absent jchead is not
            // reported as a problem by this method.
            if (Database.DoesTableExist("jchead"))
            {
                // The column list drives every stage. Checks for absent columns are left out, not
                // reported, so a table with an older layout still runs without errors.
                string[] tableFieldNames = Database.GetAllFieldNames("jchead", "");

                // Names collected here are read in the first inner loop, by column name through
                // the reader indexer, only to see whether the provider can convert them. The order
                // of the adds below sets the order in which read failures are logged for a record.
                // An empty list simply makes that loop do nothing.
                List<string> numericFieldNames = new List<string>();
                // Numeric read checks run only under the All rule type. Each field is added only
                // if the table has that column, so tables with missing columns do not fail on
                // reader lookups.
                if (DoCheckRule(HealthCheckerRuleTypes.All) && tableFieldNames.Contains("id")) numericFieldNames.Add("id");
                // Each line repeats the rule test, so switching off the All rule leaves this list
                // empty while the integrity list below is still filled. All sixteen names added
                // here also appear in the integrity list, which is what lets errorFields, filled
                // from the read loop, line up with the switch cases.
                if (DoCheckRule(HealthCheckerRuleTypes.All) && tableFieldNames.Contains("jh_rate")) numericFieldNames.Add("jh_rate");
                // jh_length is read here first. Its range of -999 to 9999 is applied later in the
                // switch, and only when this read did not throw the exception type that is
                // recorded in errorFields.
                if (DoCheckRule(HealthCheckerRuleTypes.All) && tableFieldNames.Contains("jh_length")) numericFieldNames.Add("jh_length");
                // The four cost totals start here. Reading them early means a total that cannot be
                // converted is reported once with the cannot-read text, and its range case is
                // skipped for that record.
                if (DoCheckRule(HealthCheckerRuleTypes.All) && tableFieldNames.Contains("jh_ttcstbg")) numericFieldNames.Add("jh_ttcstbg");
                if (DoCheckRule(HealthCheckerRuleTypes.All) && tableFieldNames.Contains("jh_ttcstrv")) numericFieldNames.Add("jh_ttcstrv");
                if (DoCheckRule(HealthCheckerRuleTypes.All) && tableFieldNames.Contains("jh_ttcst")) numericFieldNames.Add("jh_ttcst");
                if (DoCheckRule(HealthCheckerRuleTypes.All) && tableFieldNames.Contains("jh_ttcstup")) numericFieldNames.Add("jh_ttcstup");
                // The write-off totals get the same read test as the cost totals. They share the
                // cost bounds later in the switch, but here the only question is whether the value
                // can be read at all.
                if (DoCheckRule(HealthCheckerRuleTypes.All) && tableFieldNames.Contains("jh_ttwofbg")) numericFieldNames.Add("jh_ttwofbg");
                if (DoCheckRule(HealthCheckerRuleTypes.All) && tableFieldNames.Contains("jh_ttwofrv")) numericFieldNames.Add("jh_ttwofrv");
                if (DoCheckRule(HealthCheckerRuleTypes.All) && tableFieldNames.Contains("jh_ttwof")) numericFieldNames.Add("jh_ttwof");
                if (DoCheckRule(HealthCheckerRuleTypes.All) && tableFieldNames.Contains("jh_ttwofup")) numericFieldNames.Add("jh_ttwofup");
                // The revenue totals get the same read test. Their later range is ten times wider
                // than that of the cost fields, but nothing here depends on that range.
                if (DoCheckRule(HealthCheckerRuleTypes.All) && tableFieldNames.Contains("jh_ttrevbg")) numericFieldNames.Add("jh_ttrevbg");
                if (DoCheckRule(HealthCheckerRuleTypes.All) && tableFieldNames.Contains("jh_ttrevrv")) numericFieldNames.Add("jh_ttrevrv");
                if (DoCheckRule(HealthCheckerRuleTypes.All) && tableFieldNames.Contains("jh_ttrev")) numericFieldNames.Add("jh_ttrev");
                if (DoCheckRule(HealthCheckerRuleTypes.All) && tableFieldNames.Contains("jh_ttrevup")) numericFieldNames.Add("jh_ttrevup");
                // jh_comitval is the last name added. With the All rule on and every column
                // present, each record makes sixteen reads towards the batch counter.
                if (DoCheckRule(HealthCheckerRuleTypes.All) && tableFieldNames.Contains("jh_comitval")) numericFieldNames.Add("jh_comitval");

                // Each pair holds the reader ordinal as its key and the column name as its value.
                // The ordinal feeds IsDBNull and GetDateTime, and the name is used only in the
                // message text. An empty list means no date is tested for age.
                List<KeyValuePair<int, string>> dateFieldNames = new List<KeyValuePair<int, string>>();
                // Reader ordinals are one higher than the position in tableFieldNames because the
                // query on line 81 puts RecNo() as recno in column 0, ahead of the table's own
                // columns. For example, if datecreated sits at array index 2, it is read from
                // reader ordinal 3. If the query's column list changes, this offset must change
                // with it on every line that adds a date or integrity entry.
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidDates) && tableFieldNames.Contains("datecreated")) dateFieldNames.Add(new KeyValuePair<int, string>(tableFieldNames.GetArrayIndex("datecreated") + 1, "datecreated"));
                // datemodified gets the same age test as datecreated. Like datecreated it is also
                // in the integrity list, where a null or blank value is tested separately, because
                // the age test here skips nulls.
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidDates) && tableFieldNames.Contains("datemodified")) dateFieldNames.Add(new KeyValuePair<int, string>(tableFieldNames.GetArrayIndex("datemodified") + 1, "datemodified"));
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidDates) && tableFieldNames.Contains("jh_stdate")) dateFieldNames.Add(new KeyValuePair<int, string>(tableFieldNames.GetArrayIndex("jh_stdate") + 1, "jh_stdate"));
                // jh_xcmp is read with GetDateTime like the other entries in this list and gets
                // the same age test.
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidDates) && tableFieldNames.Contains("jh_xcmp")) dateFieldNames.Add(new KeyValuePair<int, string>(tableFieldNames.GetArrayIndex("jh_xcmp") + 1, "jh_xcmp"));
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidDates) && tableFieldNames.Contains("jh_astdate")) dateFieldNames.Add(new KeyValuePair<int, string>(tableFieldNames.GetArrayIndex("jh_astdate") + 1, "jh_astdate"));
                // jh_cmdate, sq_crdate and sq_amdate follow. Any of them that the table lacks is
                // simply left out of the list, and no message is logged for its absence.
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidDates) && tableFieldNames.Contains("jh_cmdate")) dateFieldNames.Add(new KeyValuePair<int, string>(tableFieldNames.GetArrayIndex("jh_cmdate") + 1, "jh_cmdate"));
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidDates) && tableFieldNames.Contains("sq_crdate")) dateFieldNames.Add(new KeyValuePair<int, string>(tableFieldNames.GetArrayIndex("sq_crdate") + 1, "sq_crdate"));
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidDates) && tableFieldNames.Contains("sq_amdate")) dateFieldNames.Add(new KeyValuePair<int, string>(tableFieldNames.GetArrayIndex("sq_amdate") + 1, "sq_amdate"));

                // check integrity fields, e.g. primary keys etc
                List<KeyValuePair<int, string>> integrityFieldNames = new List<KeyValuePair<int, string>>();
                // Entries are added here whether or not any rule is enabled. Each case of the
                // switch below checks its own rule with DoCheckRule, so this list only decides
                // which columns are looked at.
                if (tableFieldNames.Contains("id")) integrityFieldNames.Add(new KeyValuePair<int, string>(tableFieldNames.GetArrayIndex("id") + 1, "id"));
                // datecreated is in both the date list and this list. The same value is therefore
                // tested for age in the date loop and for being null or blank in its own switch
                // case.
                if (tableFieldNames.Contains("datecreated")) integrityFieldNames.Add(new KeyValuePair<int, string>(tableFieldNames.GetArrayIndex("datecreated") + 1, "datecreated"));
                if (tableFieldNames.Contains("datemodified")) integrityFieldNames.Add(new KeyValuePair<int, string>(tableFieldNames.GetArrayIndex("datemodified") + 1, "datemodified"));
                // state is not in the numeric read list, so errorFields can never hold it. Its
                // switch case runs for every record read whenever the table has a state column.
                if (tableFieldNames.Contains("state")) integrityFieldNames.Add(new KeyValuePair<int, string>(tableFieldNames.GetArrayIndex("state") + 1, "state"));
                // Every entry from here down is also in numericFieldNames. An
                // InvalidOperationException on the read of one of these fields therefore causes
                // its switch case to be skipped, for that record only.
                if (tableFieldNames.Contains("jh_rate")) integrityFieldNames.Add(new KeyValuePair<int, string>(tableFieldNames.GetArrayIndex("jh_rate") + 1, "jh_rate"));
                if (tableFieldNames.Contains("jh_length")) integrityFieldNames.Add(new KeyValuePair<int, string>(tableFieldNames.GetArrayIndex("jh_length") + 1, "jh_length"));
                if (tableFieldNames.Contains("jh_ttcstbg")) integrityFieldNames.Add(new KeyValuePair<int, string>(tableFieldNames.GetArrayIndex("jh_ttcstbg") + 1, "jh_ttcstbg"));
                if (tableFieldNames.Contains("jh_ttcstrv")) integrityFieldNames.Add(new KeyValuePair<int, string>(tableFieldNames.GetArrayIndex("jh_ttcstrv") + 1, "jh_ttcstrv"));
                // The cost totals from jh_ttcstbg to jh_ttcstup share one set of bounds in the
                // switch. The order of the adds here only sets the order in which their findings
                // are logged for a record.
                if (tableFieldNames.Contains("jh_ttcst")) integrityFieldNames.Add(new KeyValuePair<int, string>(tableFieldNames.GetArrayIndex("jh_ttcst") + 1, "jh_ttcst"));
                if (tableFieldNames.Contains("jh_ttcstup")) integrityFieldNames.Add(new KeyValuePair<int, string>(tableFieldNames.GetArrayIndex("jh_ttcstup") + 1, "jh_ttcstup"));
                if (tableFieldNames.Contains("jh_ttwofbg")) integrityFieldNames.Add(new KeyValuePair<int, string>(tableFieldNames.GetArrayIndex("jh_ttwofbg") + 1, "jh_ttwofbg"));
                if (tableFieldNames.Contains("jh_ttwofrv")) integrityFieldNames.Add(new KeyValuePair<int, string>(tableFieldNames.GetArrayIndex("jh_ttwofrv") + 1, "jh_ttwofrv"));
                if (tableFieldNames.Contains("jh_ttwof")) integrityFieldNames.Add(new KeyValuePair<int, string>(tableFieldNames.GetArrayIndex("jh_ttwof") + 1, "jh_ttwof"));
                if (tableFieldNames.Contains("jh_ttwofup")) integrityFieldNames.Add(new KeyValuePair<int, string>(tableFieldNames.GetArrayIndex("jh_ttwofup") + 1, "jh_ttwofup"));
                // The revenue totals use the wider bounds in the switch. A value inside the cost
                // range is therefore also inside the revenue range.
                if (tableFieldNames.Contains("jh_ttrevbg")) integrityFieldNames.Add(new KeyValuePair<int, string>(tableFieldNames.GetArrayIndex("jh_ttrevbg") + 1, "jh_ttrevbg"));
                if (tableFieldNames.Contains("jh_ttrevrv")) integrityFieldNames.Add(new KeyValuePair<int, string>(tableFieldNames.GetArrayIndex("jh_ttrevrv") + 1, "jh_ttrevrv"));
                if (tableFieldNames.Contains("jh_ttrev")) integrityFieldNames.Add(new KeyValuePair<int, string>(tableFieldNames.GetArrayIndex("jh_ttrev") + 1, "jh_ttrev"));
                if (tableFieldNames.Contains("jh_ttrevup")) integrityFieldNames.Add(new KeyValuePair<int, string>(tableFieldNames.GetArrayIndex("jh_ttrevup") + 1, "jh_ttrevup"));
                // jh_comitval closes the list. These entries are added whatever the rules, so this
                // list is non-empty whenever the table has any of the listed columns, and the scan
                // below then runs even if every rule test returns false.
                if (tableFieldNames.Contains("jh_comitval")) integrityFieldNames.Add(new KeyValuePair<int, string>(tableFieldNames.GetArrayIndex("jh_comitval") + 1, "jh_comitval"));

                // any rules?
                if (numericFieldNames.Count > 0 || dateFieldNames.Count > 0 || integrityFieldNames.Count > 0)
                {
                    // Logged once, before the query is sent. Progress during the scan comes from
                    // the batch messages inside the numeric loop.
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    // Timing starts before the query is sent, so the recorded time covers opening
                    // the reader as well as the scan itself.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.jchead,Summary,Invalid values");

                    // RecNo() is selected first so that every logged finding can carry the
                    // physical record number. This prepended column is why every ordinal key built
                    // above adds 1. Removing it, or moving it after the star, would make every
                    // IsDBNull, GetDateTime and GetDecimalSafe call below read the neighbouring
                    // column.
                    OleDbDataReader reader = Database.GetDataReader("SELECT RecNo() as recno, * FROM jchead", "jchead", "");
                    // A null reader skips the scan, but the end time below is still logged, so the
                    // start and end timing entries stay paired.
                    if (reader != null)
                    {
                        // Declared outside the record loop, so the count of field reads carries
                        // over from one record to the next instead of starting again for each
                        // record.
                        int i = 0;
                        // recordOK starts true and is set to false by the first finding. It is
                        // passed as the final argument to each log call after that.
                        bool recordOK = true;
                        // Numbers the progress messages. The first message after 100000 reads says
                        // batch 1, the next says batch 2, and so on.
                        int batch = 0;
                        // Declared once, outside both loops, and reused for every read.
                        string fieldValue = string.Empty;
                        // Cancellation is checked before each record is read, so a cancelled run
                        // stops between records. The reader is still closed below.
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && reader.Read())
                        {
                            // Built fresh for each record, so a read failure skips checks only on
                            // that record. The next record starts with an empty list and all of
                            // its fields are checked again.
                            List<string> errorFields = new List<string>();
                            // Fields are read by name here, not by ordinal. This loop therefore
                            // does not depend on the one-column offset that the date and integrity
                            // lists rely on.
                            foreach (string fieldName in numericFieldNames)
                            {
                                // Each field has its own try block, so one unreadable column does
                                // not stop the other columns of the same record from being read
                                // and checked.
                                try
                                {
                                    // ToString is called only to force the provider to convert the
                                    // stored value. Conversion failures for a number too large for
                                    // its column surface here as exceptions, not later in the
                                    // range checks.
                                    fieldValue = reader[fieldName].ToString();
                                }
                                catch (InvalidOperationException exInvalidOperation)
                                {
                                    // The provider reports an oversized Decimal through this
                                    // message text. Matching on its prefix gives the user a
                                    // specific explanation. Any other InvalidOperationException
                                    // falls through to the generic text that carries the provider
                                    // message.
                                    if (exInvalidOperation.Message.StartsWith("The provider could not determine the Decimal value"))
                                        // 12Mar2012: Added individual message to this prob to be more informative!
                                        HealthCheckerFeedback.LogTableError("jchead", reader, $"Cannot read value from 'jchead.{fieldName}'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "jh_cstdoc|jh_phase", "Job|Phase", recordOK);
                                    else
                                        HealthCheckerFeedback.LogTableError("jchead", reader, $"Cannot read value from 'jchead.{fieldName}'. Reason: {exInvalidOperation.Message}.", "jh_cstdoc|jh_phase", "Job|Phase", recordOK);
                                    // The field is recorded so that the integrity switch skips it
                                    // for this record.
                                    errorFields.Add(fieldName);
                                    // recordOK is declared before the record loop and is never set
                                    // back to true. From here on, the final argument is false for
                                    // later findings on this record and on every later record in
                                    // the scan.
                                    recordOK = false;
                                }
                                catch (Exception ex)
                                {
                                    // The job and phase columns are named as the key of the
                                    // finding, as in the oversized-value branch. The message
                                    // carries the exception text instead of the explanation about
                                    // values too large for the field.
                                    HealthCheckerFeedback.LogTableError("jchead", reader, $"Cannot read value from 'jchead.{fieldName}'. Reason: {ex.Message}.", "jh_cstdoc|jh_phase", "Job|Phase", recordOK);
                                    recordOK = false;
                                }
                                // Incremented after every read attempt, whether the read succeeded
                                // or was caught, so failed reads still count towards the next
                                // batch message.
                                i++;
                                // i increases once per numeric field read, not once per record.
                                // With all 16 numeric fields present, a batch message appears
                                // every 100000 / 16 = 6250 records. With a single field, it
                                // appears every 100000 records.
                                if (i == 100000)
                                {
                                    // batch only grows during the scan, so it holds the number of
                                    // complete 100000-read blocks so far.
                                    batch++;
                                    // The message shows only the batch count, not a record count.
                                    // With all sixteen numeric fields, batch 3 means 300000 reads,
                                    // which is 18750 records (3 × 6250).
                                    HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", batch));
                                    // Resetting to zero, instead of testing a remainder, is what
                                    // makes the equality test above fire again after the next
                                    // 100000 reads.
                                    i = 0;
                                }
                            }

                            // VALIDATE: Check year of dates are not less than 1899. Empty dates are '1900-01-01 00:00:00' so shouldn't hit this
                            foreach (KeyValuePair<int, string> dateField in dateFieldNames)
                            {
                                // Only dates with a year before 1899 are reported. The blank date
                                // stored for empty fields is in 1900, so it passes this test. A
                                // year below 1753 is logged as an error and anything from 1753 to
                                // 1898 as a warning. For example, 1750 gives an error, 1800 gives
                                // a warning and 1950 gives nothing.
                                if (!reader.IsDBNull(dateField.Key) && reader.GetDateTime(dateField.Key).Year < 1899)
                                {
                                    // The value is read a second time, for the bound test and the
                                    // message. Date findings pass true as the final argument and
                                    // leave recordOK unchanged, so they do not alter the flag that
                                    // later findings pass.
                                    DateTime dtValue = reader.GetDateTime(dateField.Key);
                                    // 1753 is the lower bound that produces an error rather than a
                                    // warning. A date on or after 01/01/1753 but before 1899 is
                                    // only treated as suspect.
                                    if (dtValue.Year < 1753)
                                        HealthCheckerFeedback.LogTableError("jchead", reader, $"Invalid date '{dtValue.ToString("dd/MM/yyyy")}' in field '{dateField.Value}'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("jchead", reader, $"Suspect date '{dtValue.ToString("dd/MM/yyyy")}' in field '{dateField.Value}'. Very old date encountered.", "id", "Unique ID", true);
                                }
                            }

                            // Empty or zero values are only warnings when the record is finalised
                            bool isFinalised = (tableFieldNames.Contains("state") && reader["state"].ToString() == "2");

                            // VALIDATE: EMPTY or ZERO values encountered when should have value
                            foreach (KeyValuePair<int, string> fieldPair in integrityFieldNames)
                            {
                                // Fields whose value could not be read in the numeric loop above
                                // are skipped here, so a value that already threw is not read a
                                // second time for the range or empty checks. Only the
                                // InvalidOperationException handler adds to errorFields. A field
                                // that failed with any other exception is still checked here.
                                if (!errorFields.Contains(fieldPair.Value))
                                {
                                    // The switch has no default case, so a name in the integrity
                                    // list with no matching case is passed over. Checks on a
                                    // record run in the order of the integrity list, not in the
                                    // order of these cases.
                                    switch (fieldPair.Value)
                                    {
                                        // This is the only case in the switch that looks at
                                        // IsPreMigrationHealthCheck. For instance, in a
                                        // pre-migration run an id of 0 passes while a null id is
                                        // still reported. In any other run both are reported.
                                        case "id":
                                            // Each of the four empty-value cases checks the
                                            // NotEmptyOrZero rule inside the case. That is why
                                            // their columns can be put into the integrity list
                                            // without any rule test.
                                            if (DoCheckRule(HealthCheckerRuleTypes.NotEmptyOrZero))
                                            {
                                                // && binds tighter than ||, so a null id is always
                                                // flagged, but a zero id is flagged only when this
                                                // is not a pre-migration check.
                                                if (reader.IsDBNull(fieldPair.Key) || reader.GetDecimalSafe(fieldPair.Key) == 0 && !IsPreMigrationHealthCheck)
                                                {
                                                    // For a finalised record an empty id is only a
                                                    // warning. Otherwise it is an error.
                                                    if (isFinalised)
                                                        HealthCheckerFeedback.LogTableWarning("jchead", reader, "Field 'jchead.id' value is empty but should have a value", "jh_cstdoc|jh_phase", "Job|Phase", recordOK);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("jchead", reader, "Field 'jchead.id' value is empty but should have a value", "jh_cstdoc|jh_phase", "Job|Phase", recordOK);
                                                    // recordOK is cleared in both the warning branch and
                                                    // the error branch, so the severity does not change
                                                    // the flag that later findings pass.
                                                    recordOK = false;
                                                }
                                            }
                                            break;
                                        // The age test in the date loop skips nulls, so this case
                                        // is where a null datecreated gets reported.
                                        case "datecreated":
                                            // When NotEmptyOrZero is off, the case does nothing
                                            // and reaches the break, even though the column is in
                                            // the integrity list.
                                            if (DoCheckRule(HealthCheckerRuleTypes.NotEmptyOrZero))
                                            {
                                                // A date equal to VariantBlankDate is treated as
                                                // empty, in the same way as a database null.
                                                if (reader.IsDBNull(fieldPair.Key) || reader.GetDateTime(fieldPair.Key) == VariantBlankDate)
                                                {
                                                    // For example, a record with state 2 and a null
                                                    // datecreated gets a warning. The same record with
                                                    // state 1 gets an error.
                                                    if (isFinalised)
                                                        HealthCheckerFeedback.LogTableWarning("jchead", reader, "Field 'jchead.datecreated' value is empty but should have a value", "jh_cstdoc|jh_phase", "Job|Phase", recordOK);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("jchead", reader, "Field 'jchead.datecreated' value is empty but should have a value", "jh_cstdoc|jh_phase", "Job|Phase", recordOK);
                                                    recordOK = false;
                                                }
                                            }
                                            break;
                                        // Same test as for datecreated, applied to the
                                        // modification date, with the same choice between warning
                                        // and error based on state.
                                        case "datemodified":
                                            if (DoCheckRule(HealthCheckerRuleTypes.NotEmptyOrZero))
                                            {
                                                if (reader.IsDBNull(fieldPair.Key) || reader.GetDateTime(fieldPair.Key) == VariantBlankDate)
                                                {
                                                    if (isFinalised)
                                                        HealthCheckerFeedback.LogTableWarning("jchead", reader, "Field 'jchead.datemodified' value is empty but should have a value", "jh_cstdoc|jh_phase", "Job|Phase", recordOK);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("jchead", reader, "Field 'jchead.datemodified' value is empty but should have a value", "jh_cstdoc|jh_phase", "Job|Phase", recordOK);
                                                    recordOK = false;
                                                }
                                            }
                                            break;
                                        // Here state is read with GetInt16Safe, while isFinalised
                                        // compares its text form with "2". Both read the same
                                        // column of the same record.
                                        case "state":
                                            if (DoCheckRule(HealthCheckerRuleTypes.NotEmptyOrZero))
                                            {
                                                // A state of zero counts as empty, in the same way
                                                // as null.
                                                if (reader.IsDBNull(fieldPair.Key) || reader.GetInt16Safe(fieldPair.Key) == 0)
                                                {
                                                    if (isFinalised)
                                                        HealthCheckerFeedback.LogTableWarning("jchead", reader, "Field 'jchead.state' value is empty but should have a value", "jh_cstdoc|jh_phase", "Job|Phase", recordOK);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("jchead", reader, "Field 'jchead.state' value is empty but should have a value", "jh_cstdoc|jh_phase", "Job|Phase", recordOK);
                                                    recordOK = false;
                                                }
                                            }
                                            break;
                                        // The minimum and maximum tests are separate blocks with
                                        // separate rule checks, so one bound can be tested while
                                        // the other rule is off. The value is read once in each
                                        // block.
                                        case "jh_rate":
                                            //Minimum value
                                            if (DoCheckRule(HealthCheckerRuleTypes.NumericMinimumRange))
                                            {
                                                // A null value is not range-checked. The empty-value
                                                // rules decide how nulls are handled.
                                                if (!reader.IsDBNull(fieldPair.Key))
                                                {
                                                    // A null never reaches this read because of the
                                                    // IsDBNull test above, so the zero test that follows
                                                    // sees only stored values.
                                                    decimal decFieldValue = reader.GetDecimalSafe(fieldPair.Key);
                                                    // The jh_rate lower bound is -99. Values below it
                                                    // are logged as errors, not warnings, unlike the
                                                    // total fields further down.
                                                    decimal decMinValue = new decimal(-99);
                                                    // A zero value is never range-checked, so zero
                                                    // always passes both the minimum and the maximum
                                                    // tests. The comparison is made by FieldValueIsLess
                                                    // on the reader column, while decFieldValue is used
                                                    // only for the message text.
                                                    if (decFieldValue != 0 && reader.FieldValueIsLess(fieldPair.Key, decMinValue))
                                                    {
                                                        // For example, a jh_rate of -150 is below -99, so an
                                                        // error naming both -150 and -99 is logged.
                                                        HealthCheckerFeedback.LogTableError("jchead", reader, string.Format("Field 'jchead.jh_rate' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field", decFieldValue, decMinValue), "jh_cstdoc|jh_phase", "Job|Phase", recordOK);
                                                        recordOK = false;
                                                    }
                                                }
                                            }
                                            //Maximum value
                                            if (DoCheckRule(HealthCheckerRuleTypes.NumericMaximumRange))
                                            {
                                                if (!reader.IsDBNull(fieldPair.Key))
                                                {
                                                    // Read again rather than reused from the minimum
                                                    // block, because each block declares its own local
                                                    // variables.
                                                    decimal decFieldValue = reader.GetDecimalSafe(fieldPair.Key);
                                                    decimal decMinValue = new decimal(999);
                                                    // The comparison uses the value held in decMinValue
                                                    // on the line above, which here is the upper bound
                                                    // of 999. Together with the minimum check, this
                                                    // accepts jh_rate from -99 to 999 and logs an error
                                                    // outside that range.
                                                    if (decFieldValue != 0 && reader.FieldValueIsGreater(fieldPair.Key, decMinValue))
                                                    {
                                                        // For example, a jh_rate of 1200 is above 999 and is
                                                        // logged as an error, while -50 and 500 pass both
                                                        // tests.
                                                        HealthCheckerFeedback.LogTableError("jchead", reader, string.Format("Field 'jchead.jh_rate' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field", decFieldValue, decMinValue), "jh_cstdoc|jh_phase", "Job|Phase", recordOK);
                                                        recordOK = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // jh_length and jh_rate are the only range cases that log
                                        // errors. Every total field further down logs warnings.
                                        case "jh_length":
                                            //Minimum value
                                            if (DoCheckRule(HealthCheckerRuleTypes.NumericMinimumRange))
                                            {
                                                if (!reader.IsDBNull(fieldPair.Key))
                                                {
                                                    decimal decFieldValue = reader.GetDecimalSafe(fieldPair.Key);
                                                    // jh_length accepts -999 to 9999. Values outside
                                                    // that range are logged as errors.
                                                    decimal decMinValue = new decimal(-999);
                                                    if (decFieldValue != 0 && reader.FieldValueIsLess(fieldPair.Key, decMinValue))
                                                    {
                                                        // For example, a jh_length of -1000 is below -999
                                                        // and is logged as an error with both values in the
                                                        // text.
                                                        HealthCheckerFeedback.LogTableError("jchead", reader, string.Format("Field 'jchead.jh_length' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field", decFieldValue, decMinValue), "jh_cstdoc|jh_phase", "Job|Phase", recordOK);
                                                        recordOK = false;
                                                    }
                                                }
                                            }
                                            //Maximum value
                                            if (DoCheckRule(HealthCheckerRuleTypes.NumericMaximumRange))
                                            {
                                                if (!reader.IsDBNull(fieldPair.Key))
                                                {
                                                    decimal decFieldValue = reader.GetDecimalSafe(fieldPair.Key);
                                                    // The upper bound is 9999, so a jh_length of 12000
                                                    // is reported as above the maximum.
                                                    decimal decMinValue = new decimal(9999);
                                                    if (decFieldValue != 0 && reader.FieldValueIsGreater(fieldPair.Key, decMinValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("jchead", reader, string.Format("Field 'jchead.jh_length' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field", decFieldValue, decMinValue), "jh_cstdoc|jh_phase", "Job|Phase", recordOK);
                                                        recordOK = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // The cost totals use much larger bounds than jh_rate and
                                        // jh_length. Their literals exceed the int range, so the
                                        // decimal constructor taking a long is used.
                                        case "jh_ttcstbg":
                                            //Minimum value
                                            if (DoCheckRule(HealthCheckerRuleTypes.NumericMinimumRange))
                                            {
                                                if (!reader.IsDBNull(fieldPair.Key))
                                                {
                                                    decimal decFieldValue = reader.GetDecimalSafe(fieldPair.Key);
                                                    // The cost total fields (jh_ttcstbg, jh_ttcstrv,
                                                    // jh_ttcst, jh_ttcstup), the write-off total fields
                                                    // and jh_comitval share the range -99999999999 to
                                                    // 999999999999. Breaches are logged as warnings
                                                    // only.
                                                    decimal decMinValue = new decimal(-99999999999);
                                                    // As in every range test here, a zero value skips
                                                    // the bound comparison, so 0 never produces a
                                                    // warning.
                                                    if (decFieldValue != 0 && reader.FieldValueIsLess(fieldPair.Key, decMinValue))
                                                    {
                                                        // Warnings for the total fields say "expected"
                                                        // rather than "allowed", in line with their lower
                                                        // severity. For example, -150000000000 is below
                                                        // -99999999999 and gives a warning.
                                                        HealthCheckerFeedback.LogTableWarning("jchead", reader, string.Format("Field 'jchead.jh_ttcstbg' value '{0}' is less than the expected minimum value '{1}' for this field", decFieldValue, decMinValue), "jh_cstdoc|jh_phase", "Job|Phase", recordOK);
                                                        recordOK = false;
                                                    }
                                                }
                                            }
                                            //Maximum value
                                            if (DoCheckRule(HealthCheckerRuleTypes.NumericMaximumRange))
                                            {
                                                if (!reader.IsDBNull(fieldPair.Key))
                                                {
                                                    decimal decFieldValue = reader.GetDecimalSafe(fieldPair.Key);
                                                    // 999999999999 is larger than the int range, so this
                                                    // literal is a long and the decimal(long)
                                                    // constructor is used.
                                                    decimal decMinValue = new decimal(999999999999);
                                                    if (decFieldValue != 0 && reader.FieldValueIsGreater(fieldPair.Key, decMinValue))
                                                    {
                                                        // For example, 1500000000000 is above 999999999999
                                                        // and gives a warning with both numbers in the text.
                                                        HealthCheckerFeedback.LogTableWarning("jchead", reader, string.Format("Field 'jchead.jh_ttcstbg' value '{0}' is greater than the expected maximum value '{1}' for this field", decFieldValue, decMinValue), "jh_cstdoc|jh_phase", "Job|Phase", recordOK);
                                                        recordOK = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // jh_ttcstrv uses exactly the bounds and warning level of
                                        // jh_ttcstbg. Only the field name in the messages differs.
                                        case "jh_ttcstrv":
                                            //Minimum value
                                            if (DoCheckRule(HealthCheckerRuleTypes.NumericMinimumRange))
                                            {
                                                if (!reader.IsDBNull(fieldPair.Key))
                                                {
                                                    decimal decFieldValue = reader.GetDecimalSafe(fieldPair.Key);
                                                    decimal decMinValue = new decimal(-99999999999);
                                                    if (decFieldValue != 0 && reader.FieldValueIsLess(fieldPair.Key, decMinValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("jchead", reader, string.Format("Field 'jchead.jh_ttcstrv' value '{0}' is less than the expected minimum value '{1}' for this field", decFieldValue, decMinValue), "jh_cstdoc|jh_phase", "Job|Phase", recordOK);
                                                        recordOK = false;
                                                    }
                                                }
                                            }
                                            //Maximum value
                                            if (DoCheckRule(HealthCheckerRuleTypes.NumericMaximumRange))
                                            {
                                                if (!reader.IsDBNull(fieldPair.Key))
                                                {
                                                    decimal decFieldValue = reader.GetDecimalSafe(fieldPair.Key);
                                                    decimal decMinValue = new decimal(999999999999);
                                                    if (decFieldValue != 0 && reader.FieldValueIsGreater(fieldPair.Key, decMinValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("jchead", reader, string.Format("Field 'jchead.jh_ttcstrv' value '{0}' is greater than the expected maximum value '{1}' for this field", decFieldValue, decMinValue), "jh_cstdoc|jh_phase", "Job|Phase", recordOK);
                                                        recordOK = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // jh_ttcst follows the same pattern. The bounds are
                                        // written out again in every case, so a change to the cost
                                        // range has to be made in each of them.
                                        case "jh_ttcst":
                                            //Minimum value
                                            if (DoCheckRule(HealthCheckerRuleTypes.NumericMinimumRange))
                                            {
                                                if (!reader.IsDBNull(fieldPair.Key))
                                                {
                                                    decimal decFieldValue = reader.GetDecimalSafe(fieldPair.Key);
                                                    decimal decMinValue = new decimal(-99999999999);
                                                    if (decFieldValue != 0 && reader.FieldValueIsLess(fieldPair.Key, decMinValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("jchead", reader, string.Format("Field 'jchead.jh_ttcst' value '{0}' is less than the expected minimum value '{1}' for this field", decFieldValue, decMinValue), "jh_cstdoc|jh_phase", "Job|Phase", recordOK);
                                                        recordOK = false;
                                                    }
                                                }
                                            }
                                            //Maximum value
                                            if (DoCheckRule(HealthCheckerRuleTypes.NumericMaximumRange))
                                            {
                                                if (!reader.IsDBNull(fieldPair.Key))
                                                {
                                                    decimal decFieldValue = reader.GetDecimalSafe(fieldPair.Key);
                                                    decimal decMinValue = new decimal(999999999999);
                                                    if (decFieldValue != 0 && reader.FieldValueIsGreater(fieldPair.Key, decMinValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("jchead", reader, string.Format("Field 'jchead.jh_ttcst' value '{0}' is greater than the expected maximum value '{1}' for this field", decFieldValue, decMinValue), "jh_cstdoc|jh_phase", "Job|Phase", recordOK);
                                                        recordOK = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // jh_ttcstup is the last of the cost totals and has the
                                        // same bounds.
                                        case "jh_ttcstup":
                                            //Minimum value
                                            if (DoCheckRule(HealthCheckerRuleTypes.NumericMinimumRange))
                                            {
                                                if (!reader.IsDBNull(fieldPair.Key))
                                                {
                                                    decimal decFieldValue = reader.GetDecimalSafe(fieldPair.Key);
                                                    decimal decMinValue = new decimal(-99999999999);
                                                    if (decFieldValue != 0 && reader.FieldValueIsLess(fieldPair.Key, decMinValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("jchead", reader, string.Format("Field 'jchead.jh_ttcstup' value '{0}' is less than the expected minimum value '{1}' for this field", decFieldValue, decMinValue), "jh_cstdoc|jh_phase", "Job|Phase", recordOK);
                                                        recordOK = false;
                                                    }
                                                }
                                            }
                                            //Maximum value
                                            if (DoCheckRule(HealthCheckerRuleTypes.NumericMaximumRange))
                                            {
                                                if (!reader.IsDBNull(fieldPair.Key))
                                                {
                                                    decimal decFieldValue = reader.GetDecimalSafe(fieldPair.Key);
                                                    decimal decMinValue = new decimal(999999999999);
                                                    if (decFieldValue != 0 && reader.FieldValueIsGreater(fieldPair.Key, decMinValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("jchead", reader, string.Format("Field 'jchead.jh_ttcstup' value '{0}' is greater than the expected maximum value '{1}' for this field", decFieldValue, decMinValue), "jh_cstdoc|jh_phase", "Job|Phase", recordOK);
                                                        recordOK = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // The write-off totals start here. They reuse the
                                        // cost-total bounds -99999999999 to 999999999999, not the
                                        // revenue range.
                                        case "jh_ttwofbg":
                                            //Minimum value
                                            if (DoCheckRule(HealthCheckerRuleTypes.NumericMinimumRange))
                                            {
                                                if (!reader.IsDBNull(fieldPair.Key))
                                                {
                                                    decimal decFieldValue = reader.GetDecimalSafe(fieldPair.Key);
                                                    decimal decMinValue = new decimal(-99999999999);
                                                    if (decFieldValue != 0 && reader.FieldValueIsLess(fieldPair.Key, decMinValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("jchead", reader, string.Format("Field 'jchead.jh_ttwofbg' value '{0}' is less than the expected minimum value '{1}' for this field", decFieldValue, decMinValue), "jh_cstdoc|jh_phase", "Job|Phase", recordOK);
                                                        recordOK = false;
                                                    }
                                                }
                                            }
                                            //Maximum value
                                            if (DoCheckRule(HealthCheckerRuleTypes.NumericMaximumRange))
                                            {
                                                if (!reader.IsDBNull(fieldPair.Key))
                                                {
                                                    decimal decFieldValue = reader.GetDecimalSafe(fieldPair.Key);
                                                    decimal decMinValue = new decimal(999999999999);
                                                    if (decFieldValue != 0 && reader.FieldValueIsGreater(fieldPair.Key, decMinValue))
                                                    {
                                                        // For example, a write-off total of 2000000000000 is
                                                        // above the bound and is reported as a warning.
                                                        HealthCheckerFeedback.LogTableWarning("jchead", reader, string.Format("Field 'jchead.jh_ttwofbg' value '{0}' is greater than the expected maximum value '{1}' for this field", decFieldValue, decMinValue), "jh_cstdoc|jh_phase", "Job|Phase", recordOK);
                                                        recordOK = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // jh_ttwofrv has the same bounds and severity as
                                        // jh_ttwofbg.
                                        case "jh_ttwofrv":
                                            //Minimum value
                                            if (DoCheckRule(HealthCheckerRuleTypes.NumericMinimumRange))
                                            {
                                                if (!reader.IsDBNull(fieldPair.Key))
                                                {
                                                    decimal decFieldValue = reader.GetDecimalSafe(fieldPair.Key);
                                                    decimal decMinValue = new decimal(-99999999999);
                                                    if (decFieldValue != 0 && reader.FieldValueIsLess(fieldPair.Key, decMinValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("jchead", reader, string.Format("Field 'jchead.jh_ttwofrv' value '{0}' is less than the expected minimum value '{1}' for this field", decFieldValue, decMinValue), "jh_cstdoc|jh_phase", "Job|Phase", recordOK);
                                                        recordOK = false;
                                                    }
                                                }
                                            }
                                            //Maximum value
                                            if (DoCheckRule(HealthCheckerRuleTypes.NumericMaximumRange))
                                            {
                                                if (!reader.IsDBNull(fieldPair.Key))
                                                {
                                                    decimal decFieldValue = reader.GetDecimalSafe(fieldPair.Key);
                                                    decimal decMinValue = new decimal(999999999999);
                                                    if (decFieldValue != 0 && reader.FieldValueIsGreater(fieldPair.Key, decMinValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("jchead", reader, string.Format("Field 'jchead.jh_ttwofrv' value '{0}' is greater than the expected maximum value '{1}' for this field", decFieldValue, decMinValue), "jh_cstdoc|jh_phase", "Job|Phase", recordOK);
                                                        recordOK = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // jh_ttwof has the same bounds and severity as the other
                                        // write-off totals.
                                        case "jh_ttwof":
                                            //Minimum value
                                            if (DoCheckRule(HealthCheckerRuleTypes.NumericMinimumRange))
                                            {
                                                if (!reader.IsDBNull(fieldPair.Key))
                                                {
                                                    decimal decFieldValue = reader.GetDecimalSafe(fieldPair.Key);
                                                    decimal decMinValue = new decimal(-99999999999);
                                                    if (decFieldValue != 0 && reader.FieldValueIsLess(fieldPair.Key, decMinValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("jchead", reader, string.Format("Field 'jchead.jh_ttwof' value '{0}' is less than the expected minimum value '{1}' for this field", decFieldValue, decMinValue), "jh_cstdoc|jh_phase", "Job|Phase", recordOK);
                                                        recordOK = false;
                                                    }
                                                }
                                            }
                                            //Maximum value
                                            if (DoCheckRule(HealthCheckerRuleTypes.NumericMaximumRange))
                                            {
                                                if (!reader.IsDBNull(fieldPair.Key))
                                                {
                                                    decimal decFieldValue = reader.GetDecimalSafe(fieldPair.Key);
                                                    decimal decMinValue = new decimal(999999999999);
                                                    if (decFieldValue != 0 && reader.FieldValueIsGreater(fieldPair.Key, decMinValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("jchead", reader, string.Format("Field 'jchead.jh_ttwof' value '{0}' is greater than the expected maximum value '{1}' for this field", decFieldValue, decMinValue), "jh_cstdoc|jh_phase", "Job|Phase", recordOK);
                                                        recordOK = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // jh_ttwofup is the last write-off total and has the same
                                        // bounds.
                                        case "jh_ttwofup":
                                            //Minimum value
                                            if (DoCheckRule(HealthCheckerRuleTypes.NumericMinimumRange))
                                            {
                                                if (!reader.IsDBNull(fieldPair.Key))
                                                {
                                                    decimal decFieldValue = reader.GetDecimalSafe(fieldPair.Key);
                                                    decimal decMinValue = new decimal(-99999999999);
                                                    if (decFieldValue != 0 && reader.FieldValueIsLess(fieldPair.Key, decMinValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("jchead", reader, string.Format("Field 'jchead.jh_ttwofup' value '{0}' is less than the expected minimum value '{1}' for this field", decFieldValue, decMinValue), "jh_cstdoc|jh_phase", "Job|Phase", recordOK);
                                                        recordOK = false;
                                                    }
                                                }
                                            }
                                            //Maximum value
                                            if (DoCheckRule(HealthCheckerRuleTypes.NumericMaximumRange))
                                            {
                                                if (!reader.IsDBNull(fieldPair.Key))
                                                {
                                                    decimal decFieldValue = reader.GetDecimalSafe(fieldPair.Key);
                                                    decimal decMinValue = new decimal(999999999999);
                                                    if (decFieldValue != 0 && reader.FieldValueIsGreater(fieldPair.Key, decMinValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("jchead", reader, string.Format("Field 'jchead.jh_ttwofup' value '{0}' is greater than the expected maximum value '{1}' for this field", decFieldValue, decMinValue), "jh_cstdoc|jh_phase", "Job|Phase", recordOK);
                                                        recordOK = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // The revenue totals start here. Their bounds are written
                                        // out in each revenue case and are not shared with the
                                        // cost cases.
                                        case "jh_ttrevbg":
                                            //Minimum value
                                            if (DoCheckRule(HealthCheckerRuleTypes.NumericMinimumRange))
                                            {
                                                if (!reader.IsDBNull(fieldPair.Key))
                                                {
                                                    decimal decFieldValue = reader.GetDecimalSafe(fieldPair.Key);
                                                    // The revenue total fields (jh_ttrevbg, jh_ttrevrv,
                                                    // jh_ttrev, jh_ttrevup) allow ten times the range of
                                                    // the cost fields: -999999999999 to 9999999999999.
                                                    // Breaches are logged as warnings.
                                                    decimal decMinValue = new decimal(-999999999999);
                                                    // For example, -5000000000000 is below -999999999999
                                                    // and gives a warning, while -500000000000 passes
                                                    // here even though it would be out of range for a
                                                    // cost total.
                                                    if (decFieldValue != 0 && reader.FieldValueIsLess(fieldPair.Key, decMinValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("jchead", reader, string.Format("Field 'jchead.jh_ttrevbg' value '{0}' is less than the expected minimum value '{1}' for this field", decFieldValue, decMinValue), "jh_cstdoc|jh_phase", "Job|Phase", recordOK);
                                                        recordOK = false;
                                                    }
                                                }
                                            }
                                            //Maximum value
                                            if (DoCheckRule(HealthCheckerRuleTypes.NumericMaximumRange))
                                            {
                                                if (!reader.IsDBNull(fieldPair.Key))
                                                {
                                                    decimal decFieldValue = reader.GetDecimalSafe(fieldPair.Key);
                                                    // The revenue upper bound is 9999999999999, one more
                                                    // digit than the cost and write-off fields.
                                                    decimal decMinValue = new decimal(9999999999999);
                                                    if (decFieldValue != 0 && reader.FieldValueIsGreater(fieldPair.Key, decMinValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("jchead", reader, string.Format("Field 'jchead.jh_ttrevbg' value '{0}' is greater than the expected maximum value '{1}' for this field", decFieldValue, decMinValue), "jh_cstdoc|jh_phase", "Job|Phase", recordOK);
                                                        recordOK = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // jh_ttrevrv uses the same revenue bounds as jh_ttrevbg.
                                        case "jh_ttrevrv":
                                            //Minimum value
                                            if (DoCheckRule(HealthCheckerRuleTypes.NumericMinimumRange))
                                            {
                                                if (!reader.IsDBNull(fieldPair.Key))
                                                {
                                                    decimal decFieldValue = reader.GetDecimalSafe(fieldPair.Key);
                                                    decimal decMinValue = new decimal(-999999999999);
                                                    if (decFieldValue != 0 && reader.FieldValueIsLess(fieldPair.Key, decMinValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("jchead", reader, string.Format("Field 'jchead.jh_ttrevrv' value '{0}' is less than the expected minimum value '{1}' for this field", decFieldValue, decMinValue), "jh_cstdoc|jh_phase", "Job|Phase", recordOK);
                                                        recordOK = false;
                                                    }
                                                }
                                            }
                                            //Maximum value
                                            if (DoCheckRule(HealthCheckerRuleTypes.NumericMaximumRange))
                                            {
                                                if (!reader.IsDBNull(fieldPair.Key))
                                                {
                                                    decimal decFieldValue = reader.GetDecimalSafe(fieldPair.Key);
                                                    decimal decMinValue = new decimal(9999999999999);
                                                    if (decFieldValue != 0 && reader.FieldValueIsGreater(fieldPair.Key, decMinValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("jchead", reader, string.Format("Field 'jchead.jh_ttrevrv' value '{0}' is greater than the expected maximum value '{1}' for this field", decFieldValue, decMinValue), "jh_cstdoc|jh_phase", "Job|Phase", recordOK);
                                                        recordOK = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // jh_ttrev uses the same revenue bounds and warning level.
                                        case "jh_ttrev":
                                            //Minimum value
                                            if (DoCheckRule(HealthCheckerRuleTypes.NumericMinimumRange))
                                            {
                                                if (!reader.IsDBNull(fieldPair.Key))
                                                {
                                                    decimal decFieldValue = reader.GetDecimalSafe(fieldPair.Key);
                                                    decimal decMinValue = new decimal(-999999999999);
                                                    if (decFieldValue != 0 && reader.FieldValueIsLess(fieldPair.Key, decMinValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("jchead", reader, string.Format("Field 'jchead.jh_ttrev' value '{0}' is less than the expected minimum value '{1}' for this field", decFieldValue, decMinValue), "jh_cstdoc|jh_phase", "Job|Phase", recordOK);
                                                        recordOK = false;
                                                    }
                                                }
                                            }
                                            //Maximum value
                                            if (DoCheckRule(HealthCheckerRuleTypes.NumericMaximumRange))
                                            {
                                                if (!reader.IsDBNull(fieldPair.Key))
                                                {
                                                    decimal decFieldValue = reader.GetDecimalSafe(fieldPair.Key);
                                                    decimal decMinValue = new decimal(9999999999999);
                                                    if (decFieldValue != 0 && reader.FieldValueIsGreater(fieldPair.Key, decMinValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("jchead", reader, string.Format("Field 'jchead.jh_ttrev' value '{0}' is greater than the expected maximum value '{1}' for this field", decFieldValue, decMinValue), "jh_cstdoc|jh_phase", "Job|Phase", recordOK);
                                                        recordOK = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // jh_ttrevup is the last of the revenue totals and has the
                                        // same bounds.
                                        case "jh_ttrevup":
                                            //Minimum value
                                            if (DoCheckRule(HealthCheckerRuleTypes.NumericMinimumRange))
                                            {
                                                if (!reader.IsDBNull(fieldPair.Key))
                                                {
                                                    decimal decFieldValue = reader.GetDecimalSafe(fieldPair.Key);
                                                    decimal decMinValue = new decimal(-999999999999);
                                                    if (decFieldValue != 0 && reader.FieldValueIsLess(fieldPair.Key, decMinValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("jchead", reader, string.Format("Field 'jchead.jh_ttrevup' value '{0}' is less than the expected minimum value '{1}' for this field", decFieldValue, decMinValue), "jh_cstdoc|jh_phase", "Job|Phase", recordOK);
                                                        recordOK = false;
                                                    }
                                                }
                                            }
                                            //Maximum value
                                            if (DoCheckRule(HealthCheckerRuleTypes.NumericMaximumRange))
                                            {
                                                if (!reader.IsDBNull(fieldPair.Key))
                                                {
                                                    decimal decFieldValue = reader.GetDecimalSafe(fieldPair.Key);
                                                    decimal decMinValue = new decimal(9999999999999);
                                                    if (decFieldValue != 0 && reader.FieldValueIsGreater(fieldPair.Key, decMinValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("jchead", reader, string.Format("Field 'jchead.jh_ttrevup' value '{0}' is greater than the expected maximum value '{1}' for this field", decFieldValue, decMinValue), "jh_cstdoc|jh_phase", "Job|Phase", recordOK);
                                                        recordOK = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // jh_comitval is the last case in the switch. Its bounds
                                        // match the cost totals.
                                        case "jh_comitval":
                                            //Minimum value
                                            if (DoCheckRule(HealthCheckerRuleTypes.NumericMinimumRange))
                                            {
                                                if (!reader.IsDBNull(fieldPair.Key))
                                                {
                                                    decimal decFieldValue = reader.GetDecimalSafe(fieldPair.Key);
                                                    // jh_comitval uses the same range as the cost
                                                    // totals, not the wider revenue range.
                                                    decimal decMinValue = new decimal(-99999999999);
                                                    if (decFieldValue != 0 && reader.FieldValueIsLess(fieldPair.Key, decMinValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("jchead", reader, string.Format("Field 'jchead.jh_comitval' value '{0}' is less than the expected minimum value '{1}' for this field", decFieldValue, decMinValue), "jh_cstdoc|jh_phase", "Job|Phase", recordOK);
                                                        recordOK = false;
                                                    }
                                                }
                                            }
                                            //Maximum value
                                            if (DoCheckRule(HealthCheckerRuleTypes.NumericMaximumRange))
                                            {
                                                if (!reader.IsDBNull(fieldPair.Key))
                                                {
                                                    decimal decFieldValue = reader.GetDecimalSafe(fieldPair.Key);
                                                    // For example, a jh_comitval of 1000000000000
                                                    // exceeds 999999999999 and gives a warning.
                                                    decimal decMinValue = new decimal(999999999999);
                                                    if (decFieldValue != 0 && reader.FieldValueIsGreater(fieldPair.Key, decMinValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("jchead", reader, string.Format("Field 'jchead.jh_comitval' value '{0}' is greater than the expected maximum value '{1}' for this field", decFieldValue, decMinValue), "jh_cstdoc|jh_phase", "Job|Phase", recordOK);
                                                        recordOK = false;
                                                    }
                                                }
                                            }
                                            break;
                                    }
                                }
                            }
                        }
                        // The reader is closed before the duplicate and orphan queries open
                        // readers of their own on the same table.
                        reader.Close();
                        // Clearing the variable leaves no reference to the closed reader. Each
                        // later query declares its own reader variable in its own block.
                        reader = null;
                    }

                    // This end time pairs with the start time logged on line 79 under the same key
                    // string. The key must be identical in both places.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.jchead,Summary,Invalid values");
                }

                // check duplicates
                if (DoCheckRule(HealthCheckerRuleTypes.DuplicatesCheck))
                {
                    // One timing entry covers both duplicate checks. It is paired with line 702.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.jchead,Summary,Duplicates");

                    // composite primary key
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && tableFieldNames.Contains("jh_cstdoc") && tableFieldNames.Contains("jh_phase"))
                    {
                        // The same phase message is logged again before the id check, so a table
                        // that has both key forms shows it twice.
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

                        // Grouping on both key columns with HAVING count(*) > 1 returns one row
                        // per duplicated key pair, not one row per duplicate record. Each pair is
                        // therefore reported once, whatever its count.
                        OleDbDataReader reader = Database.GetDataReader("SELECT jh_cstdoc, jh_phase, count(*) FROM jchead GROUP BY jh_cstdoc, jh_phase HAVING count(*) > 1", "jchead", "");
                        if (reader != null)
                        {
                            // Local to this block, so it starts at zero for this query and does
                            // not carry over the count from the record scan.
                            int i = 0;
                            // This loop does not test the cancellation flag between rows. Once the
                            // query has run, every returned duplicate is reported.
                            while (reader.Read())
                            {
                                // Only the first row of each run of 100000 passes true as the
                                // final argument. Every later row in that run passes false.
                                HealthCheckerFeedback.LogTableError("jchead", reader, $"Duplicate values '{reader.GetExpression("jh_cstdoc|jh_phase")}' found in 'jh_cstdoc|jh_phase'. This should be unique.", "jh_cstdoc|jh_phase", "Job|Phase", i == 0);
                                i++;
                                // The counter wraps at 100000, so the final argument on line 673
                                // is true again for every 100000th row.
                                if (i == 100000) i = 0;
                            }
                            // Closed before the id query opens its own reader on the same table.
                            reader.Close();
                            reader = null;
                        }
                    }

                    // single primary key
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && tableFieldNames.Contains("id"))
                    {
                        // The id check is skipped in a pre-migration run, like the zero-id test in
                        // the record scan.
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

                        // Returns one row per repeated id value with its count. Unique ids produce
                        // no rows.
                        OleDbDataReader reader = Database.GetDataReader("SELECT id, count(*) FROM jchead GROUP BY id HAVING count(*) > 1", "jchead", "");
                        if (reader != null)
                        {
                            int i = 0;
                            while (reader.Read())
                            {
                                // These findings name id as the key column. For example, an id of
                                // 42 present on three records gives one finding, not three.
                                HealthCheckerFeedback.LogTableError("jchead", reader, $"Duplicate values '{reader.GetExpression("id")}' found in 'id'. This should be unique.", "id", "Unique ID", i == 0);
                                i++;
                                if (i == 100000) i = 0;
                            }
                            // Closed before the relation checks open readers of their own.
                            reader.Close();
                            reader = null;
                        }
                    }

                    // Logged even when cancellation or missing columns skipped both queries, so
                    // the duplicates timing entry is still closed.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.jchead,Summary,Duplicates");
                }

                // check orphans
                if (DoCheckRule(HealthCheckerRuleTypes.RelationIntegrityCheck))
                {
                    // check relations sname
                    if (!HealthCheckerFeedback.Result.ProcessCancelled)
                    {
                        // The child column is checked before any timing or query, so a table
                        // without jh_account logs nothing at all for this relation.
                        if (tableFieldNames.Contains("jh_account"))
                        {
                            // Each relation has its own start and end time key, so the timing of
                            // each parent table is recorded separately. The end time on line 736
                            // is logged even when the parent column is missing and no query runs.
                            HealthCheckerFeedback.LogStartTime("DHC.Table.jchead,sname,Orphans");

                            // The orphan phase message is logged once for each relation whose
                            // child column exists.
                            HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");

                            // The sname field names are read before querying. The join on line 721
                            // is attempted only when sn_account exists there, because a join on an
                            // absent column would fail.
                            string[] relationFieldNames = Database.GetAllFieldNames("sname", "jchead");
                            // only continue if we found the field name on the opposite tbale that we are trying to relate to
                            if (relationFieldNames.Contains("sn_account"))
                            {
                                // The left outer join, together with IsNull on the parent key,
                                // keeps only jchead rows with no matching sname row. Rows whose
                                // jh_account is the empty string are excluded, so a blank account
                                // is not reported as an orphan. RecNo is selected so the finding
                                // carries the record number.
                                OleDbDataReader reader = Database.GetDataReader("SELECT RecNo() as recno, child.* FROM jchead child LEFT OUTER JOIN sname parent on child.jh_account == parent.sn_account where IsNull(parent.sn_account) and (child.jh_account != \"\") ", "jchead", "");
                                // A null reader skips the loop, and the end time for this relation
                                // is still logged.
                                if (reader != null)
                                {
                                    int i = 0;
                                    // The query's WHERE clause does the filtering, so every row
                                    // read here is an orphan and produces one finding. No further
                                    // test is made in this loop.
                                    while (reader.Read())
                                    {
                                        // The missing key value is shown with ToKeyDisplayText.
                                        // The record itself is identified by the composite key
                                        // pair, not by the foreign key.
                                        HealthCheckerFeedback.LogTableError("jchead", reader, "Referential integrity issue. No matching record can be found in 'sname' for foreign key '" + reader["jh_account"].ToKeyDisplayText() + "'", "jh_cstdoc|jh_phase", "Job|Phase", i == 0);
                                        i++;
                                        if (i == 100000) i = 0;
                                    }
                                    // Closed before the jdept relation runs its own query.
                                    reader.Close();
                                    reader = null;
                                }
                            }

                            // Closes the sname timing whether or not sn_account was found in
                            // sname.
                            HealthCheckerFeedback.LogEndTime("DHC.Table.jchead,sname,Orphans");
                        }
                    }

                    // check relations jdept
                    if (!HealthCheckerFeedback.Result.ProcessCancelled)
                    {
                        // jh_prjdept must exist in jchead before the columns of jdept are looked
                        // up.
                        if (tableFieldNames.Contains("jh_prjdept"))
                        {
                            // Timing for the jdept relation. It is paired with line 768 under the
                            // same key string.
                            HealthCheckerFeedback.LogStartTime("DHC.Table.jchead,jdept,Orphans");

                            HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");

                            // The columns of jdept are read with jchead as the second argument, as
                            // for sname, while the main column list was read with an empty second
                            // argument.
                            string[] relationFieldNames = Database.GetAllFieldNames("jdept", "jchead");
                            // only continue if we found the field name on the opposite tbale that we are trying to relate to
                            if (relationFieldNames.Contains("jm_code"))
                            {
                                // Same orphan pattern as for sname. jchead rows with a non-empty
                                // jh_prjdept and no jdept row with that jm_code are returned.
                                OleDbDataReader reader = Database.GetDataReader("SELECT RecNo() as recno, child.* FROM jchead child LEFT OUTER JOIN jdept parent on child.jh_prjdept == parent.jm_code where IsNull(parent.jm_code) and (child.jh_prjdept != \"\") ", "jchead", "");
                                if (reader != null)
                                {
                                    int i = 0;
                                    while (reader.Read())
                                    {
                                        // Orphans are reported per jchead record. Ten jobs
                                        // pointing at the same missing department therefore give
                                        // ten findings, unlike the duplicate checks, which give
                                        // one finding per repeated key.
                                        HealthCheckerFeedback.LogTableError("jchead", reader, "Referential integrity issue. No matching record can be found in 'jdept' for foreign key '" + reader["jh_prjdept"].ToKeyDisplayText() + "'", "jh_cstdoc|jh_phase", "Job|Phase", i == 0);
                                        i++;
                                        if (i == 100000) i = 0;
                                    }
                                    reader.Close();
                                    reader = null;
                                }
                            }

                            // Closes the jdept timing whether or not jm_code was found in jdept.
                            HealthCheckerFeedback.LogEndTime("DHC.Table.jchead,jdept,Orphans");
                        }
                    }

                    // check relations jcntr
                    if (!HealthCheckerFeedback.Result.ProcessCancelled)
                    {
                        // The contract check needs jh_cntract in jchead and jc_cntract in jcntr.
                        // Without either one, no query runs.
                        if (tableFieldNames.Contains("jh_cntract"))
                        {
                            // Timing for the jcntr relation. It is paired with line 800 under the
                            // same key string.
                            HealthCheckerFeedback.LogStartTime("DHC.Table.jchead,jcntr,Orphans");

                            HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");

                            string[] relationFieldNames = Database.GetAllFieldNames("jcntr", "jchead");
                            // only continue if we found the field name on the opposite tbale that we are trying to relate to
                            if (relationFieldNames.Contains("jc_cntract"))
                            {
                                // Same orphan pattern for contracts. A non-empty jh_cntract with
                                // no matching jc_cntract in jcntr is reported.
                                OleDbDataReader reader = Database.GetDataReader("SELECT RecNo() as recno, child.* FROM jchead child LEFT OUTER JOIN jcntr parent on child.jh_cntract == parent.jc_cntract where IsNull(parent.jc_cntract) and (child.jh_cntract != \"\") ", "jchead", "");
                                if (reader != null)
                                {
                                    int i = 0;
                                    while (reader.Read())
                                    {
                                        // The foreign key shown is jh_cntract, formatted with
                                        // ToKeyDisplayText like the other relation checks, and the
                                        // record is identified by the job and phase pair.
                                        HealthCheckerFeedback.LogTableError("jchead", reader, "Referential integrity issue. No matching record can be found in 'jcntr' for foreign key '" + reader["jh_cntract"].ToKeyDisplayText() + "'", "jh_cstdoc|jh_phase", "Job|Phase", i == 0);
                                        i++;
                                        if (i == 100000) i = 0;
                                    }
                                    reader.Close();
                                    reader = null;
                                }
                            }

                            // Closes the jcntr timing whether or not jc_cntract was found in
                            // jcntr.
                            HealthCheckerFeedback.LogEndTime("DHC.Table.jchead,jcntr,Orphans");
                        }
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.jchead,Orphans");
                }
            }

            // Closes the phase opened on line 19. It is reached whether or not the table exists.
            HealthCheckerFeedback.LogPhaseEnd();
        }
    }
}
