/*
 * Scans the sdealloch table for bad data and reports each problem through HealthCheckerFeedback,
 * all inside one phase opened by LogPhaseStart and closed by LogPhaseEnd. If the table exists, a
 * first pass reads every row with SELECT * and checks that chosen columns can be read, that dates
 * are not too old, that key fields are not empty and that amounts lie within fixed bounds. Two SQL
 * queries then look for repeated id values and for sf_account values with no matching sn_account
 * in sname. DoCheckRule decides which rule kinds run, and the shared Result.ProcessCancelled flag
 * can stop each pass early.
 */
using System;
using System.Data.SqlClient;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel.Composition;

using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;


namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    internal partial class SqlServerCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        #region Validate Tables Methods

        #region sdealloch

        /// <summary>
        /// Runs every check for sdealloch in order: invalid values, then duplicates, then orphans.
        /// Each reader is closed before the next phase opens its own.
        /// </summary>
        private void ValidateTable_sdealloch()
        {
            // Passed as the table code to every error and warning call below.
            string tablecode = "sdealloch";
            // Paired with the LogPhaseEnd at the end of the method, which runs whether or not the
            // table exists.
            HealthCheckerFeedback.LogPhaseStart("Table sdealloch", "sdealloch", "Rectfd Allocations");
            
            // When the table is missing, only the phase start and end are logged and no query is
            // run.
            if (Database.DoesTableExist("sdealloch"))
            {
                ///////////////////////////////////////////////////////////////////////////
                //PHASE: Collect protected fields
                ///////////////////////////////////////////////////////////////////////////
                System.String[] tableFields = Database.GetAllFieldNames("sdealloch", "");

                // Holds only column names; these columns are read by name and checked for whether
                // they can be read at all.
                List<string> protectedFields = new List<string>();
                // Each pair holds the column's position in tableFields as Key and its name as
                // Value. The Key is used as the reader's column ordinal, so it relies on
                // GetAllFieldNames listing columns in the order SELECT * returns them.
                List<KeyValuePair<int, string>> dateFields = new List<KeyValuePair<int, string>>();
                // These pairs are added without any DoCheckRule test, because each switch case
                // below tests its own rule kind before checking the value.
                List<KeyValuePair<int, string>> otherImportantFields = new List<KeyValuePair<int, string>>();

                //protectcode processing started
                // id is mandatory field
                if (this.DoCheckRule(HealthCheckerRuleTypes.ProtectedField) && tableFields.Contains("id")) { protectedFields.Add("id"); }

                // sf_payflag requires range check
                if (this.DoCheckRule(HealthCheckerRuleTypes.ProtectedField) && tableFields.Contains("sf_payflag")) { protectedFields.Add("sf_payflag"); }

                // sf_snbal1 requires range check
                if (this.DoCheckRule(HealthCheckerRuleTypes.ProtectedField) && tableFields.Contains("sf_snbal1")) { protectedFields.Add("sf_snbal1"); }

                // sf_snbal2 requires range check
                if (this.DoCheckRule(HealthCheckerRuleTypes.ProtectedField) && tableFields.Contains("sf_snbal2")) { protectedFields.Add("sf_snbal2"); }

                // datecreated requires date max/min
                if (this.DoCheckRule(HealthCheckerRuleTypes.DateField) && tableFields.Contains("datecreated")) { dateFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("datecreated"), "datecreated")); };
                // datemodified requires date max/min
                if (this.DoCheckRule(HealthCheckerRuleTypes.DateField) && tableFields.Contains("datemodified")) { dateFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("datemodified"), "datemodified")); };

                // sf_aldate requires date max/min
                if (this.DoCheckRule(HealthCheckerRuleTypes.DateField) && tableFields.Contains("sf_aldate")) { dateFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("sf_aldate"), "sf_aldate")); };

                // sq_crdate requires date max/min
                if (this.DoCheckRule(HealthCheckerRuleTypes.DateField) && tableFields.Contains("sq_crdate")) { dateFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("sq_crdate"), "sq_crdate")); };

                // add fields for logging purposes
                if (tableFields.Contains("id")) { otherImportantFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("id"), "id")); }
                // datecreated is in both dateFields and this list: the age check and the empty
                // check run on it separately, and either one can report the same row.
                if (tableFields.Contains("datecreated")) { otherImportantFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("datecreated"), "datecreated")); }
                if (tableFields.Contains("datemodified")) { otherImportantFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("datemodified"), "datemodified")); }
                if (tableFields.Contains("state")) { otherImportantFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("state"), "state")); }
                if (tableFields.Contains("sf_payflag")) { otherImportantFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("sf_payflag"), "sf_payflag")); }
                if (tableFields.Contains("sf_snbal1")) { otherImportantFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("sf_snbal1"), "sf_snbal1")); }
                if (tableFields.Contains("sf_snbal2")) { otherImportantFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("sf_snbal2"), "sf_snbal2")); }

                // Because the lists in otherImportantFields have no rule gate, this full table
                // scan runs whenever id, state or any other listed column exists, even if every
                // rule kind is switched off.
                if (protectedFields.Count > 0 ||
                    dateFields.Count > 0 ||
                    otherImportantFields.Count > 0)
                {
                    //-------------------------------------------------------
                    //TITLE: Checking for sdealloch table invalid values
                    //-------------------------------------------------------
                    ///////////////////////////////////////////////////////////////////////////
                    //PHASE: Checking for invalid values
                    ///////////////////////////////////////////////////////////////////////////
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");

                    // The key passed here matches the one passed to LogEndTime below, so a timing
                    // is recorded even when the reader comes back null.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.sdealloch,Summary,Invalid values");
                    // Reads whole rows so that the error calls can take the current reader and
                    // report the row's id along with the problem.
                    SqlDataReader myReader = this.Database.GetDataReader("SELECT * FROM [sdealloch]", "sdealloch", "");
                    // A null reader skips the row scan, but the phase's end time is still logged.
                    if (myReader != null)
                    {

                        // Counts protected-field reads rather than rows. With all four protected
                        // fields present, a batch message is logged every 25,000 rows (4 × 25,000
                        // = 100,000 reads).
                        int batchCount = 0;
                        // Starts true and becomes false after the first logged problem. It is
                        // shared by all rows, so only the first reported problem in the scan
                        // passes true.
                        bool firstError = true;
                        int batchCommitCount = 0;
                        string currentFieldValue = string.Empty;
                        // Checked before each row, so a cancel stops the scan between rows; the
                        // reader is still closed after the loop.
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && myReader.Read())
                        {

                            // Recreated for each row; it collects the fields that could not be
                            // read, so that the checks further down can skip them for this row
                            // only.
                            List<string> problemFields = new List<string>();

                            ////////////////////////////////
                            // READ PROTECTED FIELD
                            ////////////////////////////////
                            foreach (string protectedFieldName in protectedFields)
                            {
                                // The value read is not kept; this read only tests whether the
                                // provider can turn the stored value into a .NET value.
                                try
                                {
                                    currentFieldValue = myReader[protectedFieldName].ToString();
                                }
                                catch (InvalidOperationException invalidOperationException)
                                {
                                    // Picks out the provider's failure to fit a stored decimal
                                    // into a .NET decimal so that a plainer message can be shown;
                                    // any other InvalidOperationException is reported with its own
                                    // message.
                                    if (invalidOperationException.Message.StartsWith("The provider could not determine the Decimal value"))
                                    {
                                        // The last two string arguments give the column name and
                                        // label used to identify the row in the report.
                                        HealthCheckerFeedback.LogTableError(tablecode, myReader, String.Format("Cannot read value from 'sdealloch.{0}'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", protectedFieldName), "id", "ID", firstError);
                                    }
                                    else
                                    {
                                        HealthCheckerFeedback.LogTableError(tablecode, myReader, String.Format("Cannot read value from 'sdealloch.{0}'. Reason: {1}.", protectedFieldName, invalidOperationException.Message), "id", "ID", firstError);
                                    }
                                    // Adding the field here makes the switch below skip its empty
                                    // and range checks for this row, since those would try to read
                                    // the same value again.
                                    problemFields.Add(protectedFieldName);
                                    firstError = false;
                                }
                                catch (Exception ex)
                                {
                                    // A failure of any other type is logged with its message, and
                                    // this branch does not add the field to problemFields.
                                    HealthCheckerFeedback.LogTableError(tablecode, myReader, String.Format("Cannot read value from 'sdealloch.{0}'. Reason: {1}.", protectedFieldName, ex.Message), "id", "ID", firstError);
                                    firstError = false;
                                }
                                // Increments once for each protected field on each row, whether or
                                // not the read failed.
                                batchCount++;
                                // The count is reset to zero, so batchCommitCount numbers the
                                // messages 1, 2, 3 and so on.
                                if (batchCount == 100000) { batchCommitCount++; HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", batchCommitCount)); batchCount = 0; }
                            }

                            ////////////////////////////////
                            // READ DATE FIELD
                            ////////////////////////////////
                            foreach (KeyValuePair<int, string> dateFieldIndex in dateFields)
                            {
                                // NULL dates are skipped; only values that are present are checked
                                // for age.
                                if (!myReader.IsDBNull(dateFieldIndex.Key))
                                {
                                    // Dates from 1899 on pass without comment. For example, 1900
                                    // passes, 1850 gets a warning and 1600 gets an error.
                                    if (myReader.GetDateTime(dateFieldIndex.Key).Year < 1899)
                                    {
                                        // Reads the value a second time, for the year test and for
                                        // the dd/MM/yyyy text in the message.
                                        DateTime datevalue = myReader.GetDateTime(dateFieldIndex.Key);
                                        // Years before 1753 fall below the lower limit of SQL
                                        // Server's datetime type, so they are reported as errors,
                                        // not just as suspect values.
                                        if (datevalue.Year < 1753)
                                        {
                                            //ERROR: TIP!!! ONLY add to errorReportItem(s) Value field if the 'valuess' are exported - else the problematic value won't be seen!!!
                                            HealthCheckerFeedback.LogTableError(tablecode, myReader, "Invalid date '" + datevalue.ToString("dd/MM/yyyy") + "' in field '" + dateFieldIndex.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                        }
                                        else
                                        {
                                            //WARNING: TIP!!! ONLY add to errorReportItem(s) Value field if the 'values' are exported - else the problematic value won't be seen!!!
                                            HealthCheckerFeedback.LogTableWarning(tablecode, myReader, "Suspect date '" + datevalue.ToString("dd/MM/yyyy") + "' in field '" + dateFieldIndex.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                        }
                                    }
                                }
                            }

                            ////////////////////////////////
                            // READ OTHER IMPORTANT FIELD(s)
                            ////////////////////////////////
                            bool stateToCheck = tableFields.Contains("state") && myReader["state"].ToString() == "2";
                            // Each listed field goes to its own case, which chooses the rule kind
                            // and the test for that field.
                            foreach (KeyValuePair<int, string> fieldIndex in otherImportantFields)
                            {
                                // Skips fields that already failed to read on this row, so an
                                // unreadable value is not reported a second time or read again by
                                // the range checks.
                                if (!problemFields.Contains(fieldIndex.Value))
                                {
                                    switch (fieldIndex.Value)
                                    {
                                        // An id counts as empty when it is NULL or reads as 0
                                        // through GetInt32Safe.
                                        case "id":
                                            // Every empty-field case follows the same pattern:
                                            // when stateToCheck is true, the row's state is 2 and
                                            // the problem is logged as a warning; otherwise it is
                                            // logged as an error.
                                            if (this.DoCheckRule(HealthCheckerRuleTypes.EmptyField))
                                            {
                                                // The NULL test comes first, so GetInt32Safe is not
                                                // called on a NULL column.
                                                if (myReader.IsDBNull(fieldIndex.Key) || myReader.GetInt32Safe(fieldIndex.Key) == 0)
                                                {
                                                    // stateToCheck was worked out once for the row
                                                    // before this loop; it is true only when a state
                                                    // column exists and its text is exactly "2".
                                                    if (stateToCheck)
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning(tablecode, myReader, "Field 'sdealloch.id' value is empty but should have a value", "id", "ID", firstError);
                                                    }
                                                    else
                                                    {
                                                        HealthCheckerFeedback.LogTableError(tablecode, myReader, "Field 'sdealloch.id' value is empty but should have a value", "id", "ID", firstError);
                                                    }
                                                    // Cleared in both branches, so later problems in the
                                                    // scan pass false.
                                                    firstError = false;
                                                }
                                            }
                                            // Each case ends with break, so a field's value is
                                            // checked only under its own name.
                                            break;
                                        // A creation date counts as empty when it is NULL or
                                        // equals the class's VariantBlankDate value.
                                        case "datecreated":
                                            if (this.DoCheckRule(HealthCheckerRuleTypes.EmptyField))
                                            {
                                                // GetDateTime is reached only for non-NULL values,
                                                // because || stops evaluating once the NULL test is
                                                // true.
                                                if (myReader.IsDBNull(fieldIndex.Key) || myReader.GetDateTime(fieldIndex.Key) == VariantBlankDate)
                                                {
                                                    if (stateToCheck)
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning(tablecode, myReader, "Field 'sdealloch.datecreated' value is empty but should have a value", "id", "ID", firstError);
                                                    }
                                                    else
                                                    {
                                                        HealthCheckerFeedback.LogTableError(tablecode, myReader, "Field 'sdealloch.datecreated' value is empty but should have a value", "id", "ID", firstError);
                                                    }
                                                    firstError = false;
                                                }
                                            }
                                            // This test is independent of the age check above; a
                                            // datecreated value can be flagged by both.
                                            break;
                                        // Uses the same blank-date test and warning/error choice
                                        // as datecreated.
                                        case "datemodified":
                                            if (this.DoCheckRule(HealthCheckerRuleTypes.EmptyField))
                                            {
                                                // VariantBlankDate is compared by exact equality, so
                                                // a date that differs from it by any amount is
                                                // treated as filled.
                                                if (myReader.IsDBNull(fieldIndex.Key) || myReader.GetDateTime(fieldIndex.Key) == VariantBlankDate)
                                                {
                                                    if (stateToCheck)
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning(tablecode, myReader, "Field 'sdealloch.datemodified' value is empty but should have a value", "id", "ID", firstError);
                                                    }
                                                    else
                                                    {
                                                        HealthCheckerFeedback.LogTableError(tablecode, myReader, "Field 'sdealloch.datemodified' value is empty but should have a value", "id", "ID", firstError);
                                                    }
                                                    firstError = false;
                                                }
                                            }
                                            // Ends the datemodified case.
                                            break;
                                        // A state of 0 or NULL is treated as empty. The same
                                        // column also drives stateToCheck, so an empty state is
                                        // always logged as an error, because stateToCheck needs
                                        // the text "2".
                                        case "state":
                                            if (this.DoCheckRule(HealthCheckerRuleTypes.EmptyField))
                                            {
                                                // state is read as a 16-bit value through
                                                // GetInt16Safe, unlike id, which is read as 32-bit.
                                                if (myReader.IsDBNull(fieldIndex.Key) || myReader.GetInt16Safe(fieldIndex.Key) == 0)
                                                {
                                                    if (stateToCheck)
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning(tablecode, myReader, "Field 'sdealloch.state' value is empty but should have a value", "id", "ID", firstError);
                                                    }
                                                    else
                                                    {
                                                        HealthCheckerFeedback.LogTableError(tablecode, myReader, "Field 'sdealloch.state' value is empty but should have a value", "id", "ID", firstError);
                                                    }
                                                    firstError = false;
                                                }
                                            }
                                            // Ends the state case.
                                            break;
                                        // sf_payflag has bounds of -9999 and 99999, and values
                                        // outside them are logged as errors. The lower and upper
                                        // tests are gated separately, by NegativeLessThanField and
                                        // PositiveGreaterThanField.
                                        case "sf_payflag":
                                            // This case and the two balance cases below run even
                                            // if ProtectedField is off, because
                                            // otherImportantFields adds these fields without a
                                            // rule gate.
                                            if (this.DoCheckRule(HealthCheckerRuleTypes.NegativeLessThanField))
                                            {
                                                // NULL values are not range-checked.
                                                if (!myReader.IsDBNull(fieldIndex.Key))
                                                {
                                                    // The value is read here for the zero test and the
                                                    // message text; the bound comparison itself is done
                                                    // by FieldValueIsLess on the same column.
                                                    decimal currentValue = myReader.GetDecimalSafe(fieldIndex.Key);
                                                    // For example, -10000 is logged as below the
                                                    // minimum, while -9999 passes because the test is
                                                    // strictly less than.
                                                    decimal minAllowed = -9999;
                                                    // A zero value skips the comparison; zero lies
                                                    // inside both bounds anyway.
                                                    if (currentValue != decimal.Zero && myReader.FieldValueIsLess<decimal>(fieldIndex.Key, minAllowed))
                                                    {
                                                        HealthCheckerFeedback.LogTableError(tablecode, myReader, String.Format("Field 'sdealloch.sf_payflag' value '{0}' is less than the allowed minimum value '-9999' that should be stored in the database field", currentValue), "id", "ID", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                            // Runs after the lower test, so both tests are
                                            // evaluated for every non-NULL value even though at
                                            // most one can match.
                                            if (this.DoCheckRule(HealthCheckerRuleTypes.PositiveGreaterThanField))
                                            {
                                                if (!myReader.IsDBNull(fieldIndex.Key))
                                                {
                                                    // Read again rather than reused, because the value
                                                    // from the lower-bound block is scoped to that
                                                    // block.
                                                    decimal currentValue = myReader.GetDecimalSafe(fieldIndex.Key);
                                                    // For example, 100000 is logged as above the maximum
                                                    // and 99999 passes.
                                                    decimal maxAllowed = 99999;
                                                    // FieldValueIsGreater makes the strict greater-than
                                                    // comparison against maxAllowed.
                                                    if (currentValue != decimal.Zero && myReader.FieldValueIsGreater<decimal>(fieldIndex.Key, maxAllowed))
                                                    {
                                                        // The bound is written into the message text
                                                        // separately from maxAllowed, so changing one needs
                                                        // the other changed too.
                                                        HealthCheckerFeedback.LogTableError(tablecode, myReader, String.Format("Field 'sdealloch.sf_payflag' value '{0}' is greater than the allowed maximum value '99999' that should be stored in the database field", currentValue), "id", "ID", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                            // Ends the sf_payflag case.
                                            break;
                                        // Unlike sf_payflag, the balance fields report
                                        // out-of-range values as warnings, with bounds of
                                        // -999999999999 and 9999999999999.
                                        case "sf_snbal1":
                                    // Gated by the same rule kind as the sf_payflag lower test.
                                    if (this.DoCheckRule(HealthCheckerRuleTypes.NegativeLessThanField))
                                    {
                                        // NULL balances are not checked.
                                        if (!myReader.IsDBNull(fieldIndex.Key))
                                        {
                                            // Read as a decimal for the zero test and the message.
                                            decimal currentValue = myReader.GetDecimalSafe(fieldIndex.Key);
                                            // The lower bound has twelve nines and the upper bound
                                            // has thirteen, so the range is not symmetrical.
                                            decimal minAllowed = -999999999999;
                                            // For example, -1000000000000 is reported and
                                            // -999999999999 is not.
                                            if (currentValue != decimal.Zero && myReader.FieldValueIsLess<decimal>(fieldIndex.Key, minAllowed))
                                            {
                                                // Logged as a warning, described as an expected
                                                // rather than an allowed limit.
                                                HealthCheckerFeedback.LogTableWarning(tablecode, myReader, String.Format("Field 'sdealloch.sf_snbal1' value '{0}' is less than the expected minimum value '-999999999999' for this field", currentValue), "id", "ID", firstError);
                                                // Clears the shared first-problem flag like every
                                                // other report in the scan.
                                                firstError = false;
                                            }
                                        }
                                    }
                                    // The upper-bound test is gated separately from the lower one.
                                    if (this.DoCheckRule(HealthCheckerRuleTypes.PositiveGreaterThanField))
                                    {
                                        // NULL balances are again skipped.
                                        if (!myReader.IsDBNull(fieldIndex.Key))
                                        {
                                            // Read again within this block's own scope.
                                            decimal currentValue = myReader.GetDecimalSafe(fieldIndex.Key);
                                            // For example, 10000000000000 is reported and
                                            // 9999999999999 is not.
                                            decimal maxAllowed = 9999999999999;
                                            // Zero never reaches the comparison.
                                            if (currentValue != decimal.Zero && myReader.FieldValueIsGreater<decimal>(fieldIndex.Key, maxAllowed))
                                            {
                                                // The bound in the message text is written
                                                // separately from maxAllowed.
                                                HealthCheckerFeedback.LogTableWarning(tablecode, myReader, String.Format("Field 'sdealloch.sf_snbal1' value '{0}' is greater than the expected maximum value '9999999999999' for this field", currentValue), "id", "ID", firstError);
                                                // Cleared after the warning is logged.
                                                firstError = false;
                                            }
                                        }
                                    }
                                    // Ends the sf_snbal1 case.
                                    break;
                                        // Uses the same bounds and warning level as sf_snbal1.
                                        case "sf_snbal2":
                                    // Lower-bound test for the second balance.
                                    if (this.DoCheckRule(HealthCheckerRuleTypes.NegativeLessThanField))
                                    {
                                        // NULL values are skipped.
                                        if (!myReader.IsDBNull(fieldIndex.Key))
                                        {
                                            // The value is used for the zero test and the message.
                                            decimal currentValue = myReader.GetDecimalSafe(fieldIndex.Key);
                                            // Same lower bound as sf_snbal1.
                                            decimal minAllowed = -999999999999;
                                            // Values at or above the bound pass.
                                            if (currentValue != decimal.Zero && myReader.FieldValueIsLess<decimal>(fieldIndex.Key, minAllowed))
                                            {
                                                // Logged as a warning that names sf_snbal2.
                                                HealthCheckerFeedback.LogTableWarning(tablecode, myReader, String.Format("Field 'sdealloch.sf_snbal2' value '{0}' is less than the expected minimum value '-999999999999' for this field", currentValue), "id", "ID", firstError);
                                                // Clears the shared flag.
                                                firstError = false;
                                            }
                                        }
                                    }
                                    // Upper-bound test for the second balance.
                                    if (this.DoCheckRule(HealthCheckerRuleTypes.PositiveGreaterThanField))
                                    {
                                        // NULL values are skipped.
                                        if (!myReader.IsDBNull(fieldIndex.Key))
                                        {
                                            // Read again within this block's scope.
                                            decimal currentValue = myReader.GetDecimalSafe(fieldIndex.Key);
                                            // Same upper bound as sf_snbal1.
                                            decimal maxAllowed = 9999999999999;
                                            // Values at or below the bound pass.
                                            if (currentValue != decimal.Zero && myReader.FieldValueIsGreater<decimal>(fieldIndex.Key, maxAllowed))
                                            {
                                                // Logged as a warning that names sf_snbal2.
                                                HealthCheckerFeedback.LogTableWarning(tablecode, myReader, String.Format("Field 'sdealloch.sf_snbal2' value '{0}' is greater than the expected maximum value '9999999999999' for this field", currentValue), "id", "ID", firstError);
                                                // Clears the shared flag.
                                                firstError = false;
                                            }
                                        }
                                    }
                                    // Ends the last case; fields not listed in the switch fall
                                    // through with no check.
                                    break;
                                    }
                                }
                            }
                        }
                        // Closes the reader before the duplicate and orphan phases open their own
                        // readers.
                        myReader.Close();
                        // Clearing the variable here means the reader cannot be used after it has
                        // been closed.
                        myReader = null;
                    }
                    // Logged once the invalid-values pass ends, whether it finished, was
                    // cancelled, or was skipped because the reader was null.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.sdealloch,Summary,Invalid values");
                }

                ///////////////////////////////////////////////////////////////////////////
                //PHASE: Checking for duplicate primary keys
                ///////////////////////////////////////////////////////////////////////////
                if (this.DoCheckRule(HealthCheckerRuleTypes.DuplicatesCheck))
                {
                    // Start and end times are logged even if the run is cancelled or the table has
                    // no id column.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.sdealloch,Summary,Duplicates");
                    // This pass is skipped when a cancel arrived during the row scan.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled)
                    {
                        // The duplicate query groups by id, so it runs only when that column
                        // exists.
                        if (tableFields.Contains("id"))
                        {
                            //-------------------------------------------------------
                            //TITLE: Checking for sdealloch table duplicates
                            //-------------------------------------------------------
                            HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                            // Returns one row for each id value that appears more than once, with
                            // its count. For example, three rows with id 7 give a single result
                            // row for 7.
                            SqlDataReader myReader = this.Database.GetDataReader("SELECT [id], count(*) FROM [sdealloch] GROUP BY [id] HAVING count(*) > 1", "sdealloch", "");
                            if (myReader != null)
                            {
                                // Counts reported duplicates; first == 0 passes true for the first
                                // one and again after each 100,000th, because the counter wraps
                                // back to zero.
                                int first = 0;
                                // This loop does not check ProcessCancelled, so it reads all
                                // duplicate groups once started.
                                while (myReader.Read())
                                {
                                    // Reports one error for each duplicated id value, not one for
                                    // each repeated row.
                                    HealthCheckerFeedback.LogTableError(tablecode, myReader, "Duplicate values '" + myReader.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "ID", (first == 0));
                                    // Moves the counter toward the wrap at 100,000.
                                    first++;
                                    // Resetting to zero makes the next report pass true again.
                                    if (first == 100000) { first = 0; }
                                }
                                // Closed before the orphan phase opens another reader.
                                myReader.Close();
                                // Clears the variable after closing the reader.
                                myReader = null;
                            }
                        }
                    }
                    // Pairs with the start time logged when this phase began.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.sdealloch,Summary,Duplicates");
                }

                ///////////////////////////////////////////////////////////////////////////
                //PHASE: Checking for orphan foreign keys
                ///////////////////////////////////////////////////////////////////////////
                if (this.DoCheckRule(HealthCheckerRuleTypes.OrphanFieldCheck))
                {
                    // The orphan check is skipped if the process was cancelled earlier.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled)
                    {
                        // Only sf_account is checked as a foreign key, and only when this table
                        // has it.
                        if (tableFields.Contains("sf_account"))
                        {
                            // sf_account
                            HealthCheckerFeedback.LogStartTime("DHC.Table.sdealloch,sname,Orphans");
                            // Logged before the parent table's columns are checked, so the message
                            // appears even when sname has no sn_account column.
                            HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
                            // The parent table's column list is fetched so that the join below is
                            // built only when sn_account exists there.
                            System.String[] relatedTableFields = Database.GetAllFieldNames("sname", "sdealloch");
                            // Without sn_account in sname, the join is skipped, but the end time
                            // for this check is still logged.
                            if (relatedTableFields.Contains("sn_account"))
                            {
                                //-------------------------------------------------------
                                //TITLE: Checking for sdealloch sf_account sname sn_account orphans
                                //-------------------------------------------------------
                                SqlDataReader myReader = this.Database.GetDataReader("SELECT child.* FROM [sdealloch] child LEFT OUTER JOIN [sname] parent on child.[sf_account] = parent.[sn_account] where parent.[sn_account] is null and (child.[sf_account] <> '') ", "sdealloch", "");
                                // A null reader skips the reporting loop.
                                if (myReader != null)
                                {
                                    // Wraps at 100,000 in the same way as the duplicate counter.
                                    int first = 0;
                                    // Every child row without a parent is reported separately, so
                                    // one missing account can produce many errors.
                                    while (myReader.Read())
                                    {
                                        // The error shows the orphaned sf_account value, formatted
                                        // by ToKeyDisplayText.
                                        HealthCheckerFeedback.LogTableError(tablecode, myReader, "Referential integrity issue. No matching record can be found in 'sname' for foreign key '" + myReader["sf_account"].ToKeyDisplayText() + "'", "id", "ID", (first == 0));
                                        // Counts reported orphan rows.
                                        first++;
                                        // Resetting makes the next report pass true again.
                                        if (first == 100000) { first = 0; }
                                    }
                                    // Closed before the phase ends.
                                    myReader.Close();
                                    // Clears the variable after closing the reader.
                                    myReader = null;
                                }
                            }
                            // Pairs with the start time for the sname orphan check.
                            HealthCheckerFeedback.LogEndTime("DHC.Table.sdealloch,sname,Orphans");
                        }
                    }
                    // Runs whenever the orphan rule is on, even when sf_account is missing or the
                    // process was cancelled.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.sdealloch,Orphans");
                }
            }

            // Closes the phase opened at the top of the method, for both the present-table and
            // missing-table paths.
            HealthCheckerFeedback.LogPhaseEnd();
        }
        #endregion


        #endregion        
    }
}
