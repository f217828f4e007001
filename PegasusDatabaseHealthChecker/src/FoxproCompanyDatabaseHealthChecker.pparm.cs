/*
 * Checks every row of the pparm table in a Foxpro company database and reports each problem
 * through HealthCheckerFeedback as an error or a warning. ValidateTable_pparm first confirms the
 * table exists and reads its field names. From them it builds three lists: fields to read raw so
 * provider conversion failures show up, date fields to screen for very old values, and every known
 * field to run through per-field rules. One data reader then walks the table once, applying the
 * raw reads, the date screen and the field rules to each row in that order, with a shared
 * checkValues flag cleared after the first reported problem. A separate grouped query then reports
 * repeated id values, and the feedback phase is closed whether or not the table was found.
 */
using System.Collections.Generic;
using System.Linq;
using System.Data;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using System.Data.OleDb;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    partial class FoxproCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        
        #region Table validation methods

        /// <summary>
        /// Takes no arguments and returns nothing, so every result leaves only through the
        /// HealthCheckerFeedback calls. The work runs in two stages, each bracketed by LogStartTime
        /// and LogEndTime: a single row-by-row pass over the table, then a grouped duplicate query
        /// on id. Which checks actually run is decided by DoCheckRule for each rule type, and most
        /// of those decisions are made per row inside the switch, not up front.
        /// </summary>
        private void ValidateTable_pparm()
        {
            // Opens the feedback phase for pparm. The matching LogPhaseEnd at the bottom of the
            // method is outside the table-exists test, so the phase is closed even when the table
            // is missing and nothing else runs.
            HealthCheckerFeedback.LogPhaseStart("Table pparm", "pparm", "Options");
            
            // Only try and do table level checks if this table actually exists - it is possible only to have the indexes available and have the table itself missing
            if (Database.DoesTableExist("pparm"))
            {
                // The position of each name in this array matters: later lists turn a name's array
                // index into a reader ordinal by adding one. Contains here is the LINQ extension
                // on the array, so every lookup below is an exact, case-sensitive match against
                // these names.
                string[] allFieldNames = Database.GetAllFieldNames("pparm", "");

                // Get a list of fields in this table - the index can contain extra fields not in the table
                List<string> fieldNames = new List<string>();

                    // Names added here are read through the dr[fieldName] indexer on every row to
                    // expose values the provider cannot convert. The list holds id plus the ten
                    // fields that also get range checks. A field is left out if the table lacks
                    // it, and the whole list stays empty if CheckValueValid is disabled.
                    if (DoCheckRule(HealthCheckerRuleTypes.CheckValueValid) && allFieldNames.Contains("id")) { fieldNames.Add("id"); }
                    if (DoCheckRule(HealthCheckerRuleTypes.CheckValueValid) && allFieldNames.Contains("pp_retain")) { fieldNames.Add("pp_retain"); }
                    if (DoCheckRule(HealthCheckerRuleTypes.CheckValueValid) && allFieldNames.Contains("pp_sugdays")) { fieldNames.Add("pp_sugdays"); }
                    // pp_cheqno is pre-read like the others, so a value too large for its declared
                    // size is reported by the raw read and then skipped by its range rules for
                    // that row.
                    if (DoCheckRule(HealthCheckerRuleTypes.CheckValueValid) && allFieldNames.Contains("pp_cheqno")) { fieldNames.Add("pp_cheqno"); }
                    if (DoCheckRule(HealthCheckerRuleTypes.CheckValueValid) && allFieldNames.Contains("pp_retzoom")) { fieldNames.Add("pp_retzoom"); }
                    if (DoCheckRule(HealthCheckerRuleTypes.CheckValueValid) && allFieldNames.Contains("pp_chist")) { fieldNames.Add("pp_chist"); }
                    if (DoCheckRule(HealthCheckerRuleTypes.CheckValueValid) && allFieldNames.Contains("pp_percday")) { fieldNames.Add("pp_percday"); }
                    if (DoCheckRule(HealthCheckerRuleTypes.CheckValueValid) && allFieldNames.Contains("pp_lchqrem")) { fieldNames.Add("pp_lchqrem"); }
                    if (DoCheckRule(HealthCheckerRuleTypes.CheckValueValid) && allFieldNames.Contains("pp_bidt")) { fieldNames.Add("pp_bidt"); }
                    if (DoCheckRule(HealthCheckerRuleTypes.CheckValueValid) && allFieldNames.Contains("pp_bidta")) { fieldNames.Add("pp_bidta"); }
                    // Every line in this group asks DoCheckRule about the same rule type, so only
                    // the Contains test makes one line differ from another; a field added to the
                    // switch with a numeric range should also be added here to get the raw-read
                    // check.
                    if (DoCheckRule(HealthCheckerRuleTypes.CheckValueValid) && allFieldNames.Contains("pp_vattol")) { fieldNames.Add("pp_vattol"); }

                // The whole list of DATE fields in the index

                // Pick up all the date field index details
                List<KeyValuePair<int, string>> dateFieldIndexies = new List<KeyValuePair<int, string>>();
                // Keys are reader ordinals, not array positions: the query below puts recno at
                // ordinal 0, so a field at array index 4 is read at ordinal 5. This offset holds
                // only while GetAllFieldNames lists fields in the same order as SELECT * returns
                // them.
                if (DoCheckRule(HealthCheckerRuleTypes.CheckDate) && allFieldNames.Contains("datecreated")) { dateFieldIndexies.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("datecreated") + 1, "datecreated")); }
                // datecreated and datemodified are the only fields screened for dates before 1899.
                // If CheckDate is disabled this list stays empty and the date loop in each row
                // does nothing.
                if (DoCheckRule(HealthCheckerRuleTypes.CheckDate) && allFieldNames.Contains("datemodified")) { dateFieldIndexies.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("datemodified") + 1, "datemodified")); }
    
                // Feeds the rule switch and is built without any DoCheckRule test; each case tests
                // its own rule types on every row. The order of entries decides the order in which
                // one row's problems are logged, starting with id.
                List<KeyValuePair<int, string>> fieldIndexies = new List<KeyValuePair<int, string>>();
                // Uses the same +1 ordinal offset as the date list, because fieldIndex.Key is
                // passed straight to IsDBNull, GetDecimalSafe, GetStringSafe and GetDateTime on
                // dr.
                if (allFieldNames.Contains("id")) { fieldIndexies.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("id") + 1, "id")); }
                if (allFieldNames.Contains("datecreated")) { fieldIndexies.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("datecreated") + 1, "datecreated")); }
                if (allFieldNames.Contains("datemodified")) { fieldIndexies.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("datemodified") + 1, "datemodified")); }
                // state is listed so its MustHaveValue rule runs; it is also read on its own, by
                // name, for the draft test in each row.
                if (allFieldNames.Contains("state")) { fieldIndexies.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("state") + 1, "state")); }
                // pp_advance, pp_approve, pp_zero and pp_piraut appear only in this list, not in
                // fieldNames, so they are never pre-read raw and are only checked against their
                // allowed text codes.
                if (allFieldNames.Contains("pp_advance")) { fieldIndexies.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("pp_advance") + 1, "pp_advance")); }
                if (allFieldNames.Contains("pp_retain")) { fieldIndexies.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("pp_retain") + 1, "pp_retain")); }
                if (allFieldNames.Contains("pp_approve")) { fieldIndexies.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("pp_approve") + 1, "pp_approve")); }
                if (allFieldNames.Contains("pp_zero")) { fieldIndexies.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("pp_zero") + 1, "pp_zero")); }
                if (allFieldNames.Contains("pp_sugdays")) { fieldIndexies.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("pp_sugdays") + 1, "pp_sugdays")); }
                if (allFieldNames.Contains("pp_cheqno")) { fieldIndexies.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("pp_cheqno") + 1, "pp_cheqno")); }
                if (allFieldNames.Contains("pp_retzoom")) { fieldIndexies.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("pp_retzoom") + 1, "pp_retzoom")); }
                if (allFieldNames.Contains("pp_piraut")) { fieldIndexies.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("pp_piraut") + 1, "pp_piraut")); }
                // pp_bksort, pp_bkacno, pp_bic, pp_iban and their counterparts ending in a are
                // text fields checked only by regular expressions in the switch; none of them is
                // pre-read raw.
                if (allFieldNames.Contains("pp_bksort")) { fieldIndexies.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("pp_bksort") + 1, "pp_bksort")); }
                if (allFieldNames.Contains("pp_bkacno")) { fieldIndexies.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("pp_bkacno") + 1, "pp_bkacno")); }
                if (allFieldNames.Contains("pp_chist")) { fieldIndexies.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("pp_chist") + 1, "pp_chist")); }
                if (allFieldNames.Contains("pp_percday")) { fieldIndexies.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("pp_percday") + 1, "pp_percday")); }
                if (allFieldNames.Contains("pp_lchqrem")) { fieldIndexies.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("pp_lchqrem") + 1, "pp_lchqrem")); }
                if (allFieldNames.Contains("pp_bic")) { fieldIndexies.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("pp_bic") + 1, "pp_bic")); }
                if (allFieldNames.Contains("pp_iban")) { fieldIndexies.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("pp_iban") + 1, "pp_iban")); }
                if (allFieldNames.Contains("pp_bica")) { fieldIndexies.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("pp_bica") + 1, "pp_bica")); }
                if (allFieldNames.Contains("pp_ibana")) { fieldIndexies.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("pp_ibana") + 1, "pp_ibana")); }
                if (allFieldNames.Contains("pp_bksorta")) { fieldIndexies.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("pp_bksorta") + 1, "pp_bksorta")); }
                if (allFieldNames.Contains("pp_bkacnoa")) { fieldIndexies.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("pp_bkacnoa") + 1, "pp_bkacnoa")); }
                // pp_bidt, pp_bidta and pp_vattol are in both lists, so they are pre-read raw and
                // then get a code check plus a range check in the switch.
                if (allFieldNames.Contains("pp_bidt")) { fieldIndexies.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("pp_bidt") + 1, "pp_bidt")); }
                if (allFieldNames.Contains("pp_bidta")) { fieldIndexies.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("pp_bidta") + 1, "pp_bidta")); }
                // Each of the 26 names added to this list has a matching case in the switch below;
                // a name added here without a case would pass through the switch with no effect.
                if (allFieldNames.Contains("pp_vattol")) { fieldIndexies.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("pp_vattol") + 1, "pp_vattol")); }
    
                // Only check the data if there is something to check...
                if ((fieldNames.Count > 0) || (dateFieldIndexies.Count > 0) || (fieldIndexies.Count > 0))
                {
                    // Log progress message
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");

                    // Starts a timer under this exact key. LogEndTime below uses the same key and
                    // runs even when the reader comes back null, so a change to the key has to be
                    // made in both places.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.pparm,Summary,Invalid values");
                    // One pass over the whole table serves the raw reads, the date screen and the
                    // field rules. RecNo() is aliased as recno and placed first, which is what
                    // shifts every real field one ordinal to the right. The reader is closed
                    // explicitly after the loop rather than by a using block.
                    OleDbDataReader dr = Database.GetDataReader("SELECT RecNo() as recno, * FROM pparm","pparm","");
                    // A null reader skips every row check without any message; only the start and
                    // end time entries are logged for this stage.
                    if (dr !=  null)
                    {
                        // Grows once per field read, not once per row, because it is incremented
                        // inside the fieldNames loop. With all eleven fields listed, a batch
                        // message appears about every 9,091 rows (100,000 / 11). With an empty
                        // fieldNames list no batch message is ever written.
                        int processedRecords = 0;
                        // Shared across all rows and never set back to true. Once any rule or raw
                        // read on any row has logged a problem, every later LogTableError and
                        // LogTableWarning call in this loop receives false. The date checks pass a
                        // literal true and are not affected.
                        bool checkValues = true;
                        // Counts completed batches of 100,000 field reads; it is used only in the
                        // progress message text.
                        int batchNumber = 0;
                        // Receives each raw value only so that reading it forces the provider
                        // conversion; nothing reads it afterwards.
                        string fieldValue = string.Empty;

                        // Cancellation is tested before each Read, so a cancel request lets the
                        // current row finish all its checks and then stops. Because of the &&
                        // order, no further row is fetched once the process is cancelled.
                        while (((!HealthCheckerFeedback.Result.ProcessCancelled) && (dr.Read())))
                        {
                            // Record any fields that have invalid values to prevent fields being interrogated more than once
                            List<string> invalidFields = new List<string>();

                            // Each value is fetched by name through the indexer and converted with
                            // ToString. A conversion failure throws here, inside the try, rather
                            // than later inside the rule switch where nothing would catch it.
                            foreach (string fieldName in fieldNames)
                            {
                                // The try covers only the single read, so a failure on one field
                                // does not stop the remaining fields of the same row from being
                                // read.
                                try
                                {
                                    // Access the value in this field in this row of the table - this will cause an exception in the event of a value being too large for a (n) field type.
                                    // e.g. Cannot read value from 'stock.st_prvatrate'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.
                                    // A value this large is therefore not a valid value in this field and should be reported to the user.
                                    fieldValue = dr[fieldName].ToString();
                                }
                                catch (System.InvalidOperationException ie)
                                {
                                    // Check the error message to see if its a specific exception message we are interested in
                                    if (ie.Message.StartsWith("The provider could not determine the Decimal value"))
                                    {
                                        // The test matches only the opening text of the provider
                                        // message; any other InvalidOperationException lands in
                                        // the else branch, which logs the raw message instead.
                                        // Either way the field then goes into invalidFields, which
                                        // is created fresh for each row, so the switch skips that
                                        // field for this row only.
                                        HealthCheckerFeedback.LogTableError("pparm", dr, "Cannot read value from 'pparm." + fieldName + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", checkValues);
                                    }
                                    else
                                    {
                                        // Appears to be some other exception...
                                        HealthCheckerFeedback.LogTableError("pparm", dr, "Cannot read value from 'pparm." + fieldName + "'. Reason: " + ie.Message + ".", "id", "Id", checkValues);
                                    }
                                    // Record this so that the Date checker does not also pick it up
                                    invalidFields.Add(fieldName);

                                    // If there is only one record in the table then should only report the table issue once as it will crash for every value we check
                                    checkValues = false;
                                }
                                catch (System.Exception e)
                                {
                                    // Catch all for any other exceptions
                                    HealthCheckerFeedback.LogTableError("pparm", dr, "Cannot read value from 'pparm." + fieldName + "'. Reason: " + e.Message + ".", "id", "Id", checkValues);
                                    // If there is only one record in the table then should only report the table issue once as it will crash for every value we check
                                    checkValues = false;
                                }

                                // Increment our counter of the number of records processed since the last message update - we put this in the loop to ensure it is updated even in the event of running into a continue call
                                processedRecords++;
                                // Equality is enough here because the counter is set back to 0
                                // each time it reaches exactly 100,000, so it can never step past
                                // the limit.
                                if (processedRecords == 100000)
                                {
                                    // Increment our batch number counter - we output progress after every batch
                                    batchNumber++;
                                    // batchNumber is incremented before formatting, so the first
                                    // message says batch 1 and later ones keep counting up for the
                                    // whole table.
                                    HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", batchNumber));
                                    // Resetting here rather than using a modulo keeps the counter
                                    // within 0 to 99,999 between messages.
                                    processedRecords = 0;
                                }
                            }

                            // Process the date fields
                            foreach (KeyValuePair<int, string> dateIndex in dateFieldIndexies)
                            {
                                // IsDBNull is tested first so GetDateTime is never called on a
                                // null. Dates from 1899 onward pass without a message; for example
                                // 15/03/1850 goes on to the warning branch and 01/01/1700 to the
                                // error branch.
                                if ((!dr.IsDBNull(dateIndex.Key)) && (dr.GetDateTime(dateIndex.Key).Year < 1899))
                                {
                                    // Read a second time instead of reusing the value from the
                                    // condition; the reader has not moved, so both reads come from
                                    // the same row.
                                    System.DateTime invalidDate = dr.GetDateTime(dateIndex.Key);
                                    // Years 1752 and earlier produce an error; years 1753 to 1898
                                    // only produce a warning. Neither branch looks at
                                    // isDraftOrder, and both pass true instead of checkValues.
                                    if (invalidDate.Year < 1753)
                                    {
                                        // Value encountered that cannot be stored in SQL
                                        HealthCheckerFeedback.LogTableError("pparm", dr, "Invalid date '" + invalidDate.ToString("dd/MM/yyyy") + "' in field '" + dateIndex.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    }
                                    else
                                    {
                                        // Suspicious date which might not cause an issue but may need investigation
                                        HealthCheckerFeedback.LogTableWarning("pparm", dr, "Suspect date '" + invalidDate.ToString("dd/MM/yyyy") + "' in field '" + dateIndex.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                    }
                                }
                            }

                            // Check to see if this transaction is a draft, if it is then we only issue warnings as we should allow drafts to fail the rule checking
                            bool isDraftOrder = (((allFieldNames.Contains("state")) && (dr["state"].ToString() == "2")));

                            // Runs after the raw reads and the date screen for the same row.
                            // Within one field each enabled rule is tested on its own, so one
                            // value can produce several messages; for example a pp_bidt of 12
                            // yields a code warning and a maximum-value error.
                            foreach (KeyValuePair<int, string> fieldIndex in fieldIndexies)
                            {
                                // Make sure the field has not already caused an exception being thrown, if so skip it
                                if (!invalidFields.Contains(fieldIndex.Value))
                                {
                                    // Now use the rules to see if the field passes or fails
                                    switch (fieldIndex.Value)
                                    {
                                        #region id field rules
            
                                            // Only MustHaveValue applies to id. Its raw read was
                                            // already tried through fieldNames, so an id that
                                            // could not be read is skipped here by the
                                            // invalidFields test.
                                            case "id":
                                                {
                                                    // Rule selection is by rule type, not by field:
                                                    // turning MustHaveValue off removes all four
                                                    // emptiness checks at once, for id, datecreated,
                                                    // datemodified and state.
                                                    if (DoCheckRule(HealthCheckerRuleTypes.MustHaveValue))
                                                    {
                                                        // Null always fails. Zero also fails unless
                                                        // IsPreMigrationHealthCheck is true, in which case
                                                        // only a null id is reported; for example an id of 0
                                                        // passes during a pre-migration run.
                                                        if (dr.IsDBNull(fieldIndex.Key) || (dr.GetDecimalSafe(fieldIndex.Key) == 0.0M && !IsPreMigrationHealthCheck))
                                                        {
                                                            // isDraftOrder is true only when state reads as the
                                                            // text "2", and the Contains test guards dr["state"]
                                                            // from being read when the column is missing. It
                                                            // downgrades only the four MustHaveValue failures
                                                            // from error to warning; every other rule logs the
                                                            // same way for drafts.
                                                            if (isDraftOrder) { HealthCheckerFeedback.LogTableWarning("pparm", dr, "Field 'pparm.id' value is empty but should have a value", "id", "Id", checkValues); } else { HealthCheckerFeedback.LogTableError("pparm", dr, "Field 'pparm.id' value is empty but should have a value", "id", "Id", checkValues); }
                                                            checkValues = false;
                                                        }
                                                    }
                                                    break;
                                                }
												
                                        #endregion

                                        #region datecreated field rules
            
                                            // datecreated can also be flagged by the earlier date
                                            // screen, which looks at old dates, while this case
                                            // looks only for an empty value; the two tests are
                                            // independent and can both log for one row.
                                            case "datecreated":
                                                {
                                                    if (DoCheckRule(HealthCheckerRuleTypes.MustHaveValue))
                                                    {
                                                        // A blank date is recognised by equality with
                                                        // VariantBlankDate, a member defined on the class;
                                                        // any other date, however old, passes this rule.
                                                        if (dr.IsDBNull(fieldIndex.Key) || dr.GetDateTime(fieldIndex.Key) == VariantBlankDate)
                                                        {
                                                            if (isDraftOrder) { HealthCheckerFeedback.LogTableWarning("pparm", dr, "Field 'pparm.datecreated' value is empty but should have a value", "id", "Id", checkValues); } else { HealthCheckerFeedback.LogTableError("pparm", dr, "Field 'pparm.datecreated' value is empty but should have a value", "id", "Id", checkValues); }
                                                            checkValues = false;
                                                        }
                                                    }
                                                    break;
                                                }
												
                                        #endregion

                                        #region datemodified field rules
            
                                            // Identical in logic to the datecreated case; only the
                                            // field name in the message differs.
                                            case "datemodified":
                                                {
                                                    if (DoCheckRule(HealthCheckerRuleTypes.MustHaveValue))
                                                    {
                                                        // GetDateTime is called only after IsDBNull returns
                                                        // false, thanks to the short-circuiting ||, so a
                                                        // null date never reaches the equality test.
                                                        if (dr.IsDBNull(fieldIndex.Key) || dr.GetDateTime(fieldIndex.Key) == VariantBlankDate)
                                                        {
                                                            if (isDraftOrder) { HealthCheckerFeedback.LogTableWarning("pparm", dr, "Field 'pparm.datemodified' value is empty but should have a value", "id", "Id", checkValues); } else { HealthCheckerFeedback.LogTableError("pparm", dr, "Field 'pparm.datemodified' value is empty but should have a value", "id", "Id", checkValues); }
                                                            checkValues = false;
                                                        }
                                                    }
                                                    break;
                                                }
												
                                        #endregion

                                        #region state field rules
            
                                            // isDraftOrder reads state as text and compares it
                                            // with "2", while this rule reads it through
                                            // GetInt16Safe and fails on null or 0.
                                            case "state":
                                                {
                                                    if (DoCheckRule(HealthCheckerRuleTypes.MustHaveValue))
                                                    {
                                                        // This is the only Int16 read in the method; the
                                                        // range fields and id are all read as decimals.
                                                        if (dr.IsDBNull(fieldIndex.Key) || dr.GetInt16Safe(fieldIndex.Key) == 0)
                                                        {
                                                            if (isDraftOrder) { HealthCheckerFeedback.LogTableWarning("pparm", dr, "Field 'pparm.state' value is empty but should have a value", "id", "Id", checkValues); } else { HealthCheckerFeedback.LogTableError("pparm", dr, "Field 'pparm.state' value is empty but should have a value", "id", "Id", checkValues); }
                                                            checkValues = false;
                                                        }
                                                    }
                                                    break;
                                                }
												
                                        #endregion

                                        #region pp_advance field rules
            
                                            // Text flag fields accept only an empty string, "N" or
                                            // "Y". The comparison is case-sensitive, so "y" or "n"
                                            // is reported, and a failure is logged as a warning
                                            // even on rows that are not drafts.
                                            case "pp_advance":
                                                {
                                                    // ConstrainedVocabulary covers both the Y/N text
                                                    // flags and the numeric codes of pp_bidt, pp_bidta
                                                    // and pp_vattol, so disabling it silences all seven
                                                    // code checks.
                                                    if (DoCheckRule(HealthCheckerRuleTypes.ConstrainedVocabulary))
                                                    {
                                                        if (!dr.IsDBNull(fieldIndex.Key))
                                                        {
                                                            string checkConstraint = dr.GetStringSafe(fieldIndex.Key);
                                                            // Example: "Y" and "" pass; "X" and "y" fail. A null
                                                            // value never reaches this test because of the
                                                            // IsDBNull guard above.
                                                            if ((checkConstraint != "") && ((checkConstraint != "N") && (checkConstraint != "Y")))
                                                            {
                                                                HealthCheckerFeedback.LogTableWarning("pparm", dr, "Unrecognized code '" + checkConstraint.ToKeyDisplayText() + "' in field 'pparm." + fieldIndex.Value + "'. Recognized codes are '[Empty], N, Y'", "id", "Id", checkValues);
                                                                checkValues = false;
                                                            }
                                                        }
                                                    }
                                                    break;
                                                }
												
                                        #endregion

                                        #region pp_retain field rules
            
                                            // pp_retain has two range rules, a minimum of -9 and a
                                            // maximum of 99, each gated by its own rule type; both
                                            // log errors rather than warnings.
                                            case "pp_retain":
                                                {
                                                    // Minimum and maximum are separate rule types, so
                                                    // one bound can be enforced without the other.
                                                    if (DoCheckRule(HealthCheckerRuleTypes.MinimumValueAllowed))
                                                    {
                                                        if (!dr.IsDBNull(fieldIndex.Key))
                                                        {
                                                            // maxValue holds the minimum bound in this block;
                                                            // the same name is reused for both bounds.
                                                            // checkValue appears only in the message, while the
                                                            // comparison itself is made by FieldValueIsLess on
                                                            // the reader.
                                                            decimal checkValue = dr.GetDecimalSafe(fieldIndex.Key); decimal maxValue = -9;
                                                            // A zero value skips the range test, so 0 is never
                                                            // reported by a range rule. Example: -10 is reported
                                                            // against the minimum -9; -5 and 0 pass.
                                                            if (checkValue != 0.0M && dr.FieldValueIsLess(fieldIndex.Key, maxValue))
                                                            {
                                                                // The message shows checkValue as read through
                                                                // GetDecimalSafe, not the raw field text.
                                                                HealthCheckerFeedback.LogTableError("pparm", dr, string.Format("Field 'pparm.pp_retain' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field", checkValue, maxValue), "id", "Id", checkValues);
                                                                checkValues = false;
                                                            }
                                                        }
                                                    }
                                                    // Reads the field again for the maximum test. Since
                                                    // no value can be both below -9 and above 99, at
                                                    // most one range error per row comes from this
                                                    // field.
                                                    if (DoCheckRule(HealthCheckerRuleTypes.MaximumValueAllowed))
                                                    {
                                                        if (!dr.IsDBNull(fieldIndex.Key))
                                                        {
                                                            decimal checkValue = dr.GetDecimalSafe(fieldIndex.Key); decimal maxValue = 99;
                                                            // Example: 150 is reported as above 99; 50 and 0 are
                                                            // not.
                                                            if (checkValue != 0.0M && dr.FieldValueIsGreater(fieldIndex.Key, maxValue))
                                                            {
                                                                HealthCheckerFeedback.LogTableError("pparm", dr, string.Format("Field 'pparm.pp_retain' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field", checkValue, maxValue), "id", "Id", checkValues);
                                                                checkValues = false;
                                                            }
                                                        }
                                                    }
                                                    break;
                                                }
												
                                        #endregion

                                        #region pp_approve field rules
            
                                            // Same three accepted codes as pp_advance; the message
                                            // takes the field name from fieldIndex.Value rather
                                            // than a literal.
                                            case "pp_approve":
                                                {
                                                    if (DoCheckRule(HealthCheckerRuleTypes.ConstrainedVocabulary))
                                                    {
                                                        if (!dr.IsDBNull(fieldIndex.Key))
                                                        {
                                                            string checkConstraint = dr.GetStringSafe(fieldIndex.Key);
                                                            // As with the other text flags, "", "N" and "Y" are
                                                            // the only values that pass.
                                                            if ((checkConstraint != "") && ((checkConstraint != "N") && (checkConstraint != "Y")))
                                                            {
                                                                HealthCheckerFeedback.LogTableWarning("pparm", dr, "Unrecognized code '" + checkConstraint.ToKeyDisplayText() + "' in field 'pparm." + fieldIndex.Value + "'. Recognized codes are '[Empty], N, Y'", "id", "Id", checkValues);
                                                                checkValues = false;
                                                            }
                                                        }
                                                    }
                                                    break;
                                                }
												
                                        #endregion

                                        #region pp_zero field rules
            
                                            // Another text flag with the same "", "N", "Y" rule
                                            // and warning-level reporting.
                                            case "pp_zero":
                                                {
                                                    if (DoCheckRule(HealthCheckerRuleTypes.ConstrainedVocabulary))
                                                    {
                                                        if (!dr.IsDBNull(fieldIndex.Key))
                                                        {
                                                            string checkConstraint = dr.GetStringSafe(fieldIndex.Key);
                                                            if ((checkConstraint != "") && ((checkConstraint != "N") && (checkConstraint != "Y")))
                                                            {
                                                                HealthCheckerFeedback.LogTableWarning("pparm", dr, "Unrecognized code '" + checkConstraint.ToKeyDisplayText() + "' in field 'pparm." + fieldIndex.Value + "'. Recognized codes are '[Empty], N, Y'", "id", "Id", checkValues);
                                                                checkValues = false;
                                                            }
                                                        }
                                                    }
                                                    break;
                                                }
												
                                        #endregion

                                        #region pp_sugdays field rules
            
                                            // Same bounds as pp_retain, -9 to 99. Example: 120
                                            // produces one maximum-value error; -3 passes both
                                            // rules.
                                            case "pp_sugdays":
                                                {
                                                    if (DoCheckRule(HealthCheckerRuleTypes.MinimumValueAllowed))
                                                    {
                                                        if (!dr.IsDBNull(fieldIndex.Key))
                                                        {
                                                            // maxValue is the minimum here, -9, matching
                                                            // pp_retain and pp_retzoom.
                                                            decimal checkValue = dr.GetDecimalSafe(fieldIndex.Key); decimal maxValue = -9;
                                                            if (checkValue != 0.0M && dr.FieldValueIsLess(fieldIndex.Key, maxValue))
                                                            {
                                                                HealthCheckerFeedback.LogTableError("pparm", dr, string.Format("Field 'pparm.pp_sugdays' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field", checkValue, maxValue), "id", "Id", checkValues);
                                                                checkValues = false;
                                                            }
                                                        }
                                                    }
                                                    if (DoCheckRule(HealthCheckerRuleTypes.MaximumValueAllowed))
                                                    {
                                                        if (!dr.IsDBNull(fieldIndex.Key))
                                                        {
                                                            decimal checkValue = dr.GetDecimalSafe(fieldIndex.Key); decimal maxValue = 99;
                                                            if (checkValue != 0.0M && dr.FieldValueIsGreater(fieldIndex.Key, maxValue))
                                                            {
                                                                HealthCheckerFeedback.LogTableError("pparm", dr, string.Format("Field 'pparm.pp_sugdays' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field", checkValue, maxValue), "id", "Id", checkValues);
                                                                checkValues = false;
                                                            }
                                                        }
                                                    }
                                                    break;
                                                }
												
                                        #endregion

                                        #region pp_cheqno field rules
            
                                            // The widest range in this table, -99999 to 999999.
                                            // Example: 1000000 is reported as above the maximum;
                                            // 123456 passes.
                                            case "pp_cheqno":
                                                {
                                                    if (DoCheckRule(HealthCheckerRuleTypes.MinimumValueAllowed))
                                                    {
                                                        if (!dr.IsDBNull(fieldIndex.Key))
                                                        {
                                                            // maxValue carries the minimum bound, -99999, in
                                                            // this block.
                                                            decimal checkValue = dr.GetDecimalSafe(fieldIndex.Key); decimal maxValue = -99999;
                                                            if (checkValue != 0.0M && dr.FieldValueIsLess(fieldIndex.Key, maxValue))
                                                            {
                                                                HealthCheckerFeedback.LogTableError("pparm", dr, string.Format("Field 'pparm.pp_cheqno' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field", checkValue, maxValue), "id", "Id", checkValues);
                                                                checkValues = false;
                                                            }
                                                        }
                                                    }
                                                    if (DoCheckRule(HealthCheckerRuleTypes.MaximumValueAllowed))
                                                    {
                                                        if (!dr.IsDBNull(fieldIndex.Key))
                                                        {
                                                            // The maximum bound, 999999, is the only six-digit
                                                            // limit among these rules.
                                                            decimal checkValue = dr.GetDecimalSafe(fieldIndex.Key); decimal maxValue = 999999;
                                                            if (checkValue != 0.0M && dr.FieldValueIsGreater(fieldIndex.Key, maxValue))
                                                            {
                                                                HealthCheckerFeedback.LogTableError("pparm", dr, string.Format("Field 'pparm.pp_cheqno' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field", checkValue, maxValue), "id", "Id", checkValues);
                                                                checkValues = false;
                                                            }
                                                        }
                                                    }
                                                    break;
                                                }
												
                                        #endregion

                                        #region pp_retzoom field rules
            
                                            // Same -9 to 99 range as pp_retain and pp_sugdays,
                                            // with the zero exemption.
                                            case "pp_retzoom":
                                                {
                                                    if (DoCheckRule(HealthCheckerRuleTypes.MinimumValueAllowed))
                                                    {
                                                        if (!dr.IsDBNull(fieldIndex.Key))
                                                        {
                                                            decimal checkValue = dr.GetDecimalSafe(fieldIndex.Key); decimal maxValue = -9;
                                                            if (checkValue != 0.0M && dr.FieldValueIsLess(fieldIndex.Key, maxValue))
                                                            {
                                                                HealthCheckerFeedback.LogTableError("pparm", dr, string.Format("Field 'pparm.pp_retzoom' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field", checkValue, maxValue), "id", "Id", checkValues);
                                                                checkValues = false;
                                                            }
                                                        }
                                                    }
                                                    if (DoCheckRule(HealthCheckerRuleTypes.MaximumValueAllowed))
                                                    {
                                                        if (!dr.IsDBNull(fieldIndex.Key))
                                                        {
                                                            decimal checkValue = dr.GetDecimalSafe(fieldIndex.Key); decimal maxValue = 99;
                                                            if (checkValue != 0.0M && dr.FieldValueIsGreater(fieldIndex.Key, maxValue))
                                                            {
                                                                HealthCheckerFeedback.LogTableError("pparm", dr, string.Format("Field 'pparm.pp_retzoom' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field", checkValue, maxValue), "id", "Id", checkValues);
                                                                checkValues = false;
                                                            }
                                                        }
                                                    }
                                                    break;
                                                }
												
                                        #endregion

                                        #region pp_piraut field rules
            
                                            // Text flag with the same "", "N", "Y" rule as
                                            // pp_advance.
                                            case "pp_piraut":
                                                {
                                                    if (DoCheckRule(HealthCheckerRuleTypes.ConstrainedVocabulary))
                                                    {
                                                        if (!dr.IsDBNull(fieldIndex.Key))
                                                        {
                                                            string checkConstraint = dr.GetStringSafe(fieldIndex.Key);
                                                            if ((checkConstraint != "") && ((checkConstraint != "N") && (checkConstraint != "Y")))
                                                            {
                                                                HealthCheckerFeedback.LogTableWarning("pparm", dr, "Unrecognized code '" + checkConstraint.ToKeyDisplayText() + "' in field 'pparm." + fieldIndex.Value + "'. Recognized codes are '[Empty], N, Y'", "id", "Id", checkValues);
                                                                checkValues = false;
                                                            }
                                                        }
                                                    }
                                                    break;
                                                }
												
                                        #endregion

                                        #region pp_bksort field rules
            
                                            // The pattern has no ^ or $ anchors, so IsMatch
                                            // succeeds if six consecutive digits appear anywhere
                                            // in the value. Example: "123456" and "AB1234567"
                                            // pass; "12-34-56" fails because no six digits are
                                            // adjacent.
                                            case "pp_bksort":
                                                {
                                                    // ValueMatchesPattern governs eight fields:
                                                    // pp_bksort, pp_bkacno, pp_bic, pp_iban and their
                                                    // counterparts ending in a.
                                                    if (DoCheckRule(HealthCheckerRuleTypes.ValueMatchesPattern))
                                                    {
                                                        if (!dr.IsDBNull(fieldIndex.Key))
                                                        {
                                                            string checkValue = dr.GetStringSafe(fieldIndex.Key);
                                                            // Null and empty strings are both skipped before the
                                                            // pattern runs, so an empty value never produces a
                                                            // message; a failing value is logged as a warning.
                                                            if (((!string.IsNullOrEmpty(checkValue))) && (!System.Text.RegularExpressions.Regex.IsMatch(checkValue, "[0-9]{6}")))
                                                            {
                                                                HealthCheckerFeedback.LogTableWarning("pparm", dr, "Field 'pparm.pp_bksort' value '" + checkValue + "' does not match the expected pattern for this field", "id", "Id", checkValues);
                                                                checkValues = false;
                                                            }
                                                        }
                                                    }
                                                    break;
                                                }
												
                                        #endregion

                                        #region pp_bkacno field rules
            
                                            // Unanchored like pp_bksort, but needs eight
                                            // consecutive digits: "12345678" passes and "1234567"
                                            // fails.
                                            case "pp_bkacno":
                                                {
                                                    if (DoCheckRule(HealthCheckerRuleTypes.ValueMatchesPattern))
                                                    {
                                                        if (!dr.IsDBNull(fieldIndex.Key))
                                                        {
                                                            string checkValue = dr.GetStringSafe(fieldIndex.Key);
                                                            if (((!string.IsNullOrEmpty(checkValue))) && (!System.Text.RegularExpressions.Regex.IsMatch(checkValue, "[0-9]{8}")))
                                                            {
                                                                HealthCheckerFeedback.LogTableWarning("pparm", dr, "Field 'pparm.pp_bkacno' value '" + checkValue + "' does not match the expected pattern for this field", "id", "Id", checkValues);
                                                                checkValues = false;
                                                            }
                                                        }
                                                    }
                                                    break;
                                                }
												
                                        #endregion

                                        #region pp_chist field rules
            
                                            // Range -99 to 999, both logged as errors, with 0
                                            // exempt.
                                            case "pp_chist":
                                                {
                                                    if (DoCheckRule(HealthCheckerRuleTypes.MinimumValueAllowed))
                                                    {
                                                        if (!dr.IsDBNull(fieldIndex.Key))
                                                        {
                                                            // maxValue here is the minimum bound, -99.
                                                            decimal checkValue = dr.GetDecimalSafe(fieldIndex.Key); decimal maxValue = -99;
                                                            if (checkValue != 0.0M && dr.FieldValueIsLess(fieldIndex.Key, maxValue))
                                                            {
                                                                HealthCheckerFeedback.LogTableError("pparm", dr, string.Format("Field 'pparm.pp_chist' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field", checkValue, maxValue), "id", "Id", checkValues);
                                                                checkValues = false;
                                                            }
                                                        }
                                                    }
                                                    if (DoCheckRule(HealthCheckerRuleTypes.MaximumValueAllowed))
                                                    {
                                                        if (!dr.IsDBNull(fieldIndex.Key))
                                                        {
                                                            decimal checkValue = dr.GetDecimalSafe(fieldIndex.Key); decimal maxValue = 999;
                                                            if (checkValue != 0.0M && dr.FieldValueIsGreater(fieldIndex.Key, maxValue))
                                                            {
                                                                HealthCheckerFeedback.LogTableError("pparm", dr, string.Format("Field 'pparm.pp_chist' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field", checkValue, maxValue), "id", "Id", checkValues);
                                                                checkValues = false;
                                                            }
                                                        }
                                                    }
                                                    break;
                                                }
												
                                        #endregion

                                        #region pp_percday field rules
            
                                            // Same -99 to 999 range as pp_chist. Example: 1500
                                            // gives a maximum-value error and -100 gives a
                                            // minimum-value error.
                                            case "pp_percday":
                                                {
                                                    if (DoCheckRule(HealthCheckerRuleTypes.MinimumValueAllowed))
                                                    {
                                                        if (!dr.IsDBNull(fieldIndex.Key))
                                                        {
                                                            decimal checkValue = dr.GetDecimalSafe(fieldIndex.Key); decimal maxValue = -99;
                                                            if (checkValue != 0.0M && dr.FieldValueIsLess(fieldIndex.Key, maxValue))
                                                            {
                                                                HealthCheckerFeedback.LogTableError("pparm", dr, string.Format("Field 'pparm.pp_percday' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field", checkValue, maxValue), "id", "Id", checkValues);
                                                                checkValues = false;
                                                            }
                                                        }
                                                    }
                                                    if (DoCheckRule(HealthCheckerRuleTypes.MaximumValueAllowed))
                                                    {
                                                        if (!dr.IsDBNull(fieldIndex.Key))
                                                        {
                                                            decimal checkValue = dr.GetDecimalSafe(fieldIndex.Key); decimal maxValue = 999;
                                                            if (checkValue != 0.0M && dr.FieldValueIsGreater(fieldIndex.Key, maxValue))
                                                            {
                                                                HealthCheckerFeedback.LogTableError("pparm", dr, string.Format("Field 'pparm.pp_percday' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field", checkValue, maxValue), "id", "Id", checkValues);
                                                                checkValues = false;
                                                            }
                                                        }
                                                    }
                                                    break;
                                                }
												
                                        #endregion

                                        #region pp_lchqrem field rules
            
                                            // Also -99 to 999, checked exactly as pp_chist and
                                            // pp_percday.
                                            case "pp_lchqrem":
                                                {
                                                    if (DoCheckRule(HealthCheckerRuleTypes.MinimumValueAllowed))
                                                    {
                                                        if (!dr.IsDBNull(fieldIndex.Key))
                                                        {
                                                            decimal checkValue = dr.GetDecimalSafe(fieldIndex.Key); decimal maxValue = -99;
                                                            if (checkValue != 0.0M && dr.FieldValueIsLess(fieldIndex.Key, maxValue))
                                                            {
                                                                HealthCheckerFeedback.LogTableError("pparm", dr, string.Format("Field 'pparm.pp_lchqrem' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field", checkValue, maxValue), "id", "Id", checkValues);
                                                                checkValues = false;
                                                            }
                                                        }
                                                    }
                                                    if (DoCheckRule(HealthCheckerRuleTypes.MaximumValueAllowed))
                                                    {
                                                        if (!dr.IsDBNull(fieldIndex.Key))
                                                        {
                                                            decimal checkValue = dr.GetDecimalSafe(fieldIndex.Key); decimal maxValue = 999;
                                                            if (checkValue != 0.0M && dr.FieldValueIsGreater(fieldIndex.Key, maxValue))
                                                            {
                                                                HealthCheckerFeedback.LogTableError("pparm", dr, string.Format("Field 'pparm.pp_lchqrem' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field", checkValue, maxValue), "id", "Id", checkValues);
                                                                checkValues = false;
                                                            }
                                                        }
                                                    }
                                                    break;
                                                }
												
                                        #endregion

                                        #region pp_bic field rules
            
                                            // Anchored pattern: six upper-case letters, then one
                                            // of A-Z or 2-9, then one of A-N, P-Z or 0-9,
                                            // optionally three more letters or digits, then any
                                            // trailing spaces. That allows 8 or 11 significant
                                            // characters, and lower-case letters fail. Example:
                                            // "ABCDEF2A" passes; "ABCDEF1A" fails at the seventh
                                            // character.
                                            case "pp_bic":
                                                {
                                                    if (DoCheckRule(HealthCheckerRuleTypes.ValueMatchesPattern))
                                                    {
                                                        if (!dr.IsDBNull(fieldIndex.Key))
                                                        {
                                                            string checkValue = dr.GetStringSafe(fieldIndex.Key);
                                                            // The trailing " *" lets a space-padded value pass,
                                                            // so "ABCDEF2A   " is accepted here, unlike in the
                                                            // pp_bica pattern.
                                                            if (((!string.IsNullOrEmpty(checkValue))) && (!System.Text.RegularExpressions.Regex.IsMatch(checkValue, "^[A-Z]{6,6}[A-Z2-9][A-NP-Z0-9]([A-Z0-9]{3,3}){0,1} *$")))
                                                            {
                                                                HealthCheckerFeedback.LogTableWarning("pparm", dr, "Field 'pparm.pp_bic' value '" + checkValue + "' does not match the expected pattern for this field", "id", "Id", checkValues);
                                                                checkValues = false;
                                                            }
                                                        }
                                                    }
                                                    break;
                                                }
												
                                        #endregion

                                        #region pp_iban field rules
            
                                            // Anchored pattern: two upper-case letters, two
                                            // digits, then 1 to 30 letters or digits in either
                                            // case, then optional trailing spaces, giving 5 to 34
                                            // significant characters. Example: "AB12C" passes;
                                            // "ab12C" and "AB1C" fail.
                                            case "pp_iban":
                                                {
                                                    if (DoCheckRule(HealthCheckerRuleTypes.ValueMatchesPattern))
                                                    {
                                                        if (!dr.IsDBNull(fieldIndex.Key))
                                                        {
                                                            string checkValue = dr.GetStringSafe(fieldIndex.Key);
                                                            if (((!string.IsNullOrEmpty(checkValue))) && (!System.Text.RegularExpressions.Regex.IsMatch(checkValue, "^[A-Z]{2,2}[0-9]{2,2}[a-zA-Z0-9]{1,30} *$")))
                                                            {
                                                                HealthCheckerFeedback.LogTableWarning("pparm", dr, "Field 'pparm.pp_iban' value '" + checkValue + "' does not match the expected pattern for this field", "id", "Id", checkValues);
                                                                checkValues = false;
                                                            }
                                                        }
                                                    }
                                                    break;
                                                }
												
                                        #endregion

                                        #region pp_bica field rules
            
                                            // Same character rules as pp_bic, but the pattern ends
                                            // at $ with no allowance for trailing spaces, so
                                            // "ABCDEF2A" passes and "ABCDEF2A " fails.
                                            case "pp_bica":
                                                {
                                                    if (DoCheckRule(HealthCheckerRuleTypes.ValueMatchesPattern))
                                                    {
                                                        if (!dr.IsDBNull(fieldIndex.Key))
                                                        {
                                                            string checkValue = dr.GetStringSafe(fieldIndex.Key);
                                                            if (((!string.IsNullOrEmpty(checkValue))) && (!System.Text.RegularExpressions.Regex.IsMatch(checkValue, "^[A-Z]{6,6}[A-Z2-9][A-NP-Z0-9]([A-Z0-9]{3,3}){0,1}$")))
                                                            {
                                                                HealthCheckerFeedback.LogTableWarning("pparm", dr, "Field 'pparm.pp_bica' value '" + checkValue + "' does not match the expected pattern for this field", "id", "Id", checkValues);
                                                                checkValues = false;
                                                            }
                                                        }
                                                    }
                                                    break;
                                                }
												
                                        #endregion

                                        #region pp_ibana field rules
            
                                            // Same as the pp_iban pattern without trailing spaces:
                                            // "AB12C" passes and "AB12C " fails.
                                            case "pp_ibana":
                                                {
                                                    if (DoCheckRule(HealthCheckerRuleTypes.ValueMatchesPattern))
                                                    {
                                                        if (!dr.IsDBNull(fieldIndex.Key))
                                                        {
                                                            string checkValue = dr.GetStringSafe(fieldIndex.Key);
                                                            if (((!string.IsNullOrEmpty(checkValue))) && (!System.Text.RegularExpressions.Regex.IsMatch(checkValue, "^[A-Z]{2,2}[0-9]{2,2}[a-zA-Z0-9]{1,30}$")))
                                                            {
                                                                HealthCheckerFeedback.LogTableWarning("pparm", dr, "Field 'pparm.pp_ibana' value '" + checkValue + "' does not match the expected pattern for this field", "id", "Id", checkValues);
                                                                checkValues = false;
                                                            }
                                                        }
                                                    }
                                                    break;
                                                }
												
                                        #endregion

                                        #region pp_bksorta field rules
            
                                            // Same unanchored six-digit test as pp_bksort.
                                            case "pp_bksorta":
                                                {
                                                    if (DoCheckRule(HealthCheckerRuleTypes.ValueMatchesPattern))
                                                    {
                                                        if (!dr.IsDBNull(fieldIndex.Key))
                                                        {
                                                            string checkValue = dr.GetStringSafe(fieldIndex.Key);
                                                            if (((!string.IsNullOrEmpty(checkValue))) && (!System.Text.RegularExpressions.Regex.IsMatch(checkValue, "[0-9]{6}")))
                                                            {
                                                                HealthCheckerFeedback.LogTableWarning("pparm", dr, "Field 'pparm.pp_bksorta' value '" + checkValue + "' does not match the expected pattern for this field", "id", "Id", checkValues);
                                                                checkValues = false;
                                                            }
                                                        }
                                                    }
                                                    break;
                                                }
												
                                        #endregion

                                        #region pp_bkacnoa field rules
            
                                            // Same unanchored eight-digit test as pp_bkacno.
                                            case "pp_bkacnoa":
                                                {
                                                    if (DoCheckRule(HealthCheckerRuleTypes.ValueMatchesPattern))
                                                    {
                                                        if (!dr.IsDBNull(fieldIndex.Key))
                                                        {
                                                            string checkValue = dr.GetStringSafe(fieldIndex.Key);
                                                            if (((!string.IsNullOrEmpty(checkValue))) && (!System.Text.RegularExpressions.Regex.IsMatch(checkValue, "[0-9]{8}")))
                                                            {
                                                                HealthCheckerFeedback.LogTableWarning("pparm", dr, "Field 'pparm.pp_bkacnoa' value '" + checkValue + "' does not match the expected pattern for this field", "id", "Id", checkValues);
                                                                checkValues = false;
                                                            }
                                                        }
                                                    }
                                                    break;
                                                }
												
                                        #endregion

                                        #region pp_bidt field rules
            
                                            // Three rules apply: a 0/1 code check that warns and a
                                            // 0 to 9 range check that errors. Example: 5 gives
                                            // only the warning, 12 gives the warning and a maximum
                                            // error, -1 gives the warning and a minimum error, and
                                            // 0 or 1 give nothing.
                                            case "pp_bidt":
                                                {
                                                    if (DoCheckRule(HealthCheckerRuleTypes.ConstrainedVocabulary))
                                                    {
                                                        if (!dr.IsDBNull(fieldIndex.Key))
                                                        {
                                                            // The code is read as a decimal and compared
                                                            // exactly, so 1.0 is accepted and 0.5 is reported.
                                                            decimal checkConstraint = dr.GetDecimalSafe(fieldIndex.Key);
                                                            if (checkConstraint != 0.0M && checkConstraint != 1.0M)
                                                            {
                                                                HealthCheckerFeedback.LogTableWarning("pparm", dr, "Unrecognized code '" + checkConstraint.ToKeyDisplayText() + "' in field 'pparm." + fieldIndex.Value + "'. Recognized codes are '0, 1'", "id", "Id", checkValues);
                                                                checkValues = false;
                                                            }
                                                        }
                                                    }
                                                    if (DoCheckRule(HealthCheckerRuleTypes.MinimumValueAllowed))
                                                    {
                                                        if (!dr.IsDBNull(fieldIndex.Key))
                                                        {
                                                            decimal checkValue = dr.GetDecimalSafe(fieldIndex.Key); decimal maxValue = 0;
                                                            // With a minimum of 0 and zero exempt, only negative
                                                            // values can fail this rule.
                                                            if (checkValue != 0.0M && dr.FieldValueIsLess(fieldIndex.Key, maxValue))
                                                            {
                                                                HealthCheckerFeedback.LogTableError("pparm", dr, string.Format("Field 'pparm.pp_bidt' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field", checkValue, maxValue), "id", "Id", checkValues);
                                                                checkValues = false;
                                                            }
                                                        }
                                                    }
                                                    if (DoCheckRule(HealthCheckerRuleTypes.MaximumValueAllowed))
                                                    {
                                                        if (!dr.IsDBNull(fieldIndex.Key))
                                                        {
                                                            decimal checkValue = dr.GetDecimalSafe(fieldIndex.Key); decimal maxValue = 9;
                                                            if (checkValue != 0.0M && dr.FieldValueIsGreater(fieldIndex.Key, maxValue))
                                                            {
                                                                HealthCheckerFeedback.LogTableError("pparm", dr, string.Format("Field 'pparm.pp_bidt' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field", checkValue, maxValue), "id", "Id", checkValues);
                                                                checkValues = false;
                                                            }
                                                        }
                                                    }
                                                    break;
                                                }
												
                                        #endregion

                                        #region pp_bidta field rules
            
                                            // Same code and range rules as pp_bidt: codes 0 or 1,
                                            // range 0 to 9.
                                            case "pp_bidta":
                                                {
                                                    if (DoCheckRule(HealthCheckerRuleTypes.ConstrainedVocabulary))
                                                    {
                                                        if (!dr.IsDBNull(fieldIndex.Key))
                                                        {
                                                            decimal checkConstraint = dr.GetDecimalSafe(fieldIndex.Key);
                                                            if (checkConstraint != 0.0M && checkConstraint != 1.0M)
                                                            {
                                                                HealthCheckerFeedback.LogTableWarning("pparm", dr, "Unrecognized code '" + checkConstraint.ToKeyDisplayText() + "' in field 'pparm." + fieldIndex.Value + "'. Recognized codes are '0, 1'", "id", "Id", checkValues);
                                                                checkValues = false;
                                                            }
                                                        }
                                                    }
                                                    if (DoCheckRule(HealthCheckerRuleTypes.MinimumValueAllowed))
                                                    {
                                                        if (!dr.IsDBNull(fieldIndex.Key))
                                                        {
                                                            decimal checkValue = dr.GetDecimalSafe(fieldIndex.Key); decimal maxValue = 0;
                                                            if (checkValue != 0.0M && dr.FieldValueIsLess(fieldIndex.Key, maxValue))
                                                            {
                                                                HealthCheckerFeedback.LogTableError("pparm", dr, string.Format("Field 'pparm.pp_bidta' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field", checkValue, maxValue), "id", "Id", checkValues);
                                                                checkValues = false;
                                                            }
                                                        }
                                                    }
                                                    if (DoCheckRule(HealthCheckerRuleTypes.MaximumValueAllowed))
                                                    {
                                                        if (!dr.IsDBNull(fieldIndex.Key))
                                                        {
                                                            decimal checkValue = dr.GetDecimalSafe(fieldIndex.Key); decimal maxValue = 9;
                                                            if (checkValue != 0.0M && dr.FieldValueIsGreater(fieldIndex.Key, maxValue))
                                                            {
                                                                HealthCheckerFeedback.LogTableError("pparm", dr, string.Format("Field 'pparm.pp_bidta' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field", checkValue, maxValue), "id", "Id", checkValues);
                                                                checkValues = false;
                                                            }
                                                        }
                                                    }
                                                    break;
                                                }
												
                                        #endregion

                                        #region pp_vattol field rules
            
                                            // Accepts codes 0, 1 or 2, warning on anything else,
                                            // plus a 0 to 9 error range. Example: 3 yields only
                                            // the code warning, and 10 yields both the warning and
                                            // a maximum error.
                                            case "pp_vattol":
                                                {
                                                    if (DoCheckRule(HealthCheckerRuleTypes.ConstrainedVocabulary))
                                                    {
                                                        if (!dr.IsDBNull(fieldIndex.Key))
                                                        {
                                                            decimal checkConstraint = dr.GetDecimalSafe(fieldIndex.Key);
                                                            // Three accepted values here, against two for
                                                            // pp_bidt and pp_bidta; a value such as 2.5 is
                                                            // reported.
                                                            if (checkConstraint != 0.0M && checkConstraint != 1.0M && checkConstraint != 2.0M)
                                                            {
                                                                HealthCheckerFeedback.LogTableWarning("pparm", dr, "Unrecognized code '" + checkConstraint.ToKeyDisplayText() + "' in field 'pparm." + fieldIndex.Value + "'. Recognized codes are '0, 1, 2'", "id", "Id", checkValues);
                                                                checkValues = false;
                                                            }
                                                        }
                                                    }
                                                    if (DoCheckRule(HealthCheckerRuleTypes.MinimumValueAllowed))
                                                    {
                                                        if (!dr.IsDBNull(fieldIndex.Key))
                                                        {
                                                            decimal checkValue = dr.GetDecimalSafe(fieldIndex.Key); decimal maxValue = 0;
                                                            if (checkValue != 0.0M && dr.FieldValueIsLess(fieldIndex.Key, maxValue))
                                                            {
                                                                HealthCheckerFeedback.LogTableError("pparm", dr, string.Format("Field 'pparm.pp_vattol' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field", checkValue, maxValue), "id", "Id", checkValues);
                                                                checkValues = false;
                                                            }
                                                        }
                                                    }
                                                    if (DoCheckRule(HealthCheckerRuleTypes.MaximumValueAllowed))
                                                    {
                                                        if (!dr.IsDBNull(fieldIndex.Key))
                                                        {
                                                            decimal checkValue = dr.GetDecimalSafe(fieldIndex.Key); decimal maxValue = 9;
                                                            if (checkValue != 0.0M && dr.FieldValueIsGreater(fieldIndex.Key, maxValue))
                                                            {
                                                                HealthCheckerFeedback.LogTableError("pparm", dr, string.Format("Field 'pparm.pp_vattol' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field", checkValue, maxValue), "id", "Id", checkValues);
                                                                checkValues = false;
                                                            }
                                                        }
                                                    }
                                                    break;
                                                }
												
                                        #endregion
									}
                                }
                            }
                        }
                        // Runs when the loop ends, whether at the last row or because of
                        // cancellation.
                        dr.Close();
                        dr = null;
                    }
                    // Logged even when the reader was null, closing the timer started under the
                    // same key above.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.pparm,Summary,Invalid values");
                }

                //
                // Duplicate checking
                //
                if (DoCheckRule(HealthCheckerRuleTypes.CheckForDuplicate))
                {
                    // The timer starts before the cancel, pre-migration and id tests, so start and
                    // end entries appear even when the duplicate query is skipped.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.pparm,Summary,Duplicates");
                    // Duplicates are not checked in a pre-migration run, after a cancel, or when
                    // the table has no id column.
                    if ((!HealthCheckerFeedback.Result.ProcessCancelled) && (!IsPreMigrationHealthCheck) && allFieldNames.Contains("id"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                        // GROUP BY id with HAVING count(*) > 1 returns one row per repeated id
                        // value, not one per record; an id appearing three times yields a single
                        // row and a single message.
                        OleDbDataReader dr = Database.GetDataReader("SELECT id, count(*) FROM pparm GROUP BY id HAVING count(*) > 1","pparm","");
                        if (dr !=  null)
                        {
                            int processedRecords = 0;
                            // No cancellation test inside this loop; it reads until the grouped
                            // result is exhausted.
                            while (dr.Read())
                            {
                                // The last argument is true for rows 1, 100001, 200001 and so on,
                                // and false for all others, because the counter is read before it
                                // is incremented. GetExpression supplies the id value for the
                                // message text.
                                HealthCheckerFeedback.LogTableError("pparm", dr, "Duplicate values '" + dr.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", (processedRecords == 0));
                                processedRecords++;
                                // Resets so the true flag returns every 100,000 rows; this stage
                                // writes no progress message of its own.
                                if (processedRecords == 100000) { processedRecords = 0; }
                            }
                            // Closes the duplicate reader, which is local to this block and
                            // separate from the reader used in the row pass.
                            dr.Close();
                            dr = null;
                        }
                    }
                    // Closes the duplicates timer for every path through the CheckForDuplicate
                    // block, including when the query was skipped.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.pparm,Summary,Duplicates");
                }
            }
            
            // Get rid of any remaining feedback
            HealthCheckerFeedback.LogPhaseEnd();
        }
        
        #endregion
    }
}
