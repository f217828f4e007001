/*
 * Scans the shist table of a FoxPro company database over OLE DB and reports bad data to
 * HealthCheckerFeedback, between a LogPhaseStart and LogPhaseEnd pair. ValidateTable_shist first
 * builds three column lists from the table's real field names. It then reads the rows once,
 * checking that numeric columns can be read, that dates are in range, that key columns are not
 * empty, and that numeric values are within bounds. Two further SQL queries look for duplicate id
 * values and for si_account values with no matching sn_account in sname. Most checks are gated by
 * DoCheckRule and by the shared ProcessCancelled flag, and each reader is closed before the next
 * query opens.
 */
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Data.OleDb;
using System.Linq;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    /// <summary>
    /// Provides facility to Check the health of a company data database
    /// </summary>
    internal partial class FoxproCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        /// <summary>
        /// Validate table [shist].
        /// </summary>
        private void ValidateTable_shist()
        {
            // Opens the phase for this table. The matching LogPhaseEnd at the bottom of the method
            // runs whether or not the table exists, so a missing table still gives an opened and
            // closed phase with no table messages.
            HealthCheckerFeedback.LogPhaseStart("Table shist", "shist", "Debtors History");

            // When the table is absent, every check below is skipped and control goes straight to
            // LogPhaseEnd.
            if (this.Database.DoesTableExist("shist"))
            {
                // These names decide every later step: a column is checked only when its exact
                // name appears in this array. Contains on a string array uses case-sensitive
                // string equality, so the lowercase literals below must match the names exactly as
                // they are returned.
                string[] fields = Database.GetAllFieldNames("shist");

                // Collects up to 16 columns whose values are read as text on every row, to catch
                // values the provider cannot convert. The list is filled only when the
                // IsOfTypeInteger rule is on. When that rule is off, the list stays empty and the
                // read test is skipped for every row.
                List<string> integerColumns = new List<string>();
                // Is Integer type rule
                if (this.DoCheckRule(HealthCheckerRuleTypes.IsOfTypeInteger) && fields.Contains("id")) integerColumns.Add("id");
                // Each line repeats the rule test and the name test independently. The order of
                // these lines sets the order in which columns are read, and in which their errors
                // are logged, on each row.
                if (this.DoCheckRule(HealthCheckerRuleTypes.IsOfTypeInteger) && fields.Contains("si_age")) integerColumns.Add("si_age");
                if (this.DoCheckRule(HealthCheckerRuleTypes.IsOfTypeInteger) && fields.Contains("si_perdays")) integerColumns.Add("si_perdays");
                if (this.DoCheckRule(HealthCheckerRuleTypes.IsOfTypeInteger) && fields.Contains("si_turn")) integerColumns.Add("si_turn");
                if (this.DoCheckRule(HealthCheckerRuleTypes.IsOfTypeInteger) && fields.Contains("si_vat")) integerColumns.Add("si_vat");
                if (this.DoCheckRule(HealthCheckerRuleTypes.IsOfTypeInteger) && fields.Contains("si_cash")) integerColumns.Add("si_cash");
                if (this.DoCheckRule(HealthCheckerRuleTypes.IsOfTypeInteger) && fields.Contains("si_adjamt")) integerColumns.Add("si_adjamt");
                if (this.DoCheckRule(HealthCheckerRuleTypes.IsOfTypeInteger) && fields.Contains("si_outbal")) integerColumns.Add("si_outbal");
                if (this.DoCheckRule(HealthCheckerRuleTypes.IsOfTypeInteger) && fields.Contains("si_ordbal")) integerColumns.Add("si_ordbal");
                if (this.DoCheckRule(HealthCheckerRuleTypes.IsOfTypeInteger) && fields.Contains("si_avgdays")) integerColumns.Add("si_avgdays");
                if (this.DoCheckRule(HealthCheckerRuleTypes.IsOfTypeInteger) && fields.Contains("si_current")) integerColumns.Add("si_current");
                if (this.DoCheckRule(HealthCheckerRuleTypes.IsOfTypeInteger) && fields.Contains("si_period1")) integerColumns.Add("si_period1");
                if (this.DoCheckRule(HealthCheckerRuleTypes.IsOfTypeInteger) && fields.Contains("si_period2")) integerColumns.Add("si_period2");
                if (this.DoCheckRule(HealthCheckerRuleTypes.IsOfTypeInteger) && fields.Contains("si_period3")) integerColumns.Add("si_period3");
                if (this.DoCheckRule(HealthCheckerRuleTypes.IsOfTypeInteger) && fields.Contains("si_period4")) integerColumns.Add("si_period4");
                // si_period5 is the last integer candidate. When all 16 names exist and the rule
                // is on, each row costs 16 reads before the date checks start.
                if (this.DoCheckRule(HealthCheckerRuleTypes.IsOfTypeInteger) && fields.Contains("si_period5")) integerColumns.Add("si_period5");

                // Collect date column data
                List<KeyValuePair<int, string>> knownDateColumnsAndOrdinalPositions = new List<KeyValuePair<int, string>>();
                // Is Date rule
                if (this.DoCheckRule(HealthCheckerRuleTypes.IsOfTypeDate) && fields.Contains("datecreated")) knownDateColumnsAndOrdinalPositions.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datecreated") + 1, "datecreated"));
                // Each entry pairs a reader ordinal with a column name. The ordinal is the field's
                // array index plus one because the scan query puts recno ahead of the table's own
                // columns. For example, if datemodified sits at index 4 in fields, the reader
                // finds it at ordinal 5.
                if (this.DoCheckRule(HealthCheckerRuleTypes.IsOfTypeDate) && fields.Contains("datemodified")) knownDateColumnsAndOrdinalPositions.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datemodified") + 1, "datemodified"));
                // Only these three columns get the date range test, and the list is filled only
                // when IsOfTypeDate is on.
                if (this.DoCheckRule(HealthCheckerRuleTypes.IsOfTypeDate) && fields.Contains("si_pedate")) knownDateColumnsAndOrdinalPositions.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("si_pedate") + 1, "si_pedate"));

                // Collect not null column data
                List<KeyValuePair<int, string>> notNullColumnsAndOrdinalPositions = new List<KeyValuePair<int, string>>();
                // Is Not Null rule
                if (fields.Contains("id")) notNullColumnsAndOrdinalPositions.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("id") + 1, "id"));
                // Unlike the two lists above, this list is not gated by a rule when it is built:
                // any of these 19 columns that exists is added. Inside the scan, the switch then
                // checks IsNot_NUL_L_EmptyOrJustWhitespace, IsAbove_MINIMUM_Value or
                // IsBelow_MAXIMUM_Value for each column. So the full scan below runs whenever one
                // of these columns exists, even if every rule is switched off.
                if (fields.Contains("datecreated")) notNullColumnsAndOrdinalPositions.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datecreated") + 1, "datecreated"));
                if (fields.Contains("datemodified")) notNullColumnsAndOrdinalPositions.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datemodified") + 1, "datemodified"));
                if (fields.Contains("state")) notNullColumnsAndOrdinalPositions.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("state") + 1, "state"));
                // From si_age onwards, the entries are not tested for being empty. The switch uses
                // them only for minimum and maximum tests, and it skips null values for those.
                if (fields.Contains("si_age")) notNullColumnsAndOrdinalPositions.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("si_age") + 1, "si_age"));
                if (fields.Contains("si_perdays")) notNullColumnsAndOrdinalPositions.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("si_perdays") + 1, "si_perdays"));
                if (fields.Contains("si_turn")) notNullColumnsAndOrdinalPositions.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("si_turn") + 1, "si_turn"));
                if (fields.Contains("si_vat")) notNullColumnsAndOrdinalPositions.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("si_vat") + 1, "si_vat"));
                if (fields.Contains("si_cash")) notNullColumnsAndOrdinalPositions.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("si_cash") + 1, "si_cash"));
                if (fields.Contains("si_adjamt")) notNullColumnsAndOrdinalPositions.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("si_adjamt") + 1, "si_adjamt"));
                if (fields.Contains("si_outbal")) notNullColumnsAndOrdinalPositions.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("si_outbal") + 1, "si_outbal"));
                if (fields.Contains("si_ordbal")) notNullColumnsAndOrdinalPositions.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("si_ordbal") + 1, "si_ordbal"));
                if (fields.Contains("si_avgdays")) notNullColumnsAndOrdinalPositions.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("si_avgdays") + 1, "si_avgdays"));
                if (fields.Contains("si_current")) notNullColumnsAndOrdinalPositions.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("si_current") + 1, "si_current"));
                if (fields.Contains("si_period1")) notNullColumnsAndOrdinalPositions.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("si_period1") + 1, "si_period1"));
                if (fields.Contains("si_period2")) notNullColumnsAndOrdinalPositions.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("si_period2") + 1, "si_period2"));
                if (fields.Contains("si_period3")) notNullColumnsAndOrdinalPositions.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("si_period3") + 1, "si_period3"));
                if (fields.Contains("si_period4")) notNullColumnsAndOrdinalPositions.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("si_period4") + 1, "si_period4"));
                if (fields.Contains("si_period5")) notNullColumnsAndOrdinalPositions.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("si_period5") + 1, "si_period5"));

                // Only go if there are certain columns to validate for
                if (integerColumns.Count > 0 || knownDateColumnsAndOrdinalPositions.Count > 0 || notNullColumnsAndOrdinalPositions.Count > 0)
                {
                    // Announces the single pass over the rows that runs the readability, date,
                    // emptiness and range checks together.
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    // The key passed here is repeated in LogEndTime after the scan. The start and
                    // end pair is logged even when the reader comes back null.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.shist,Summary,Invalid values");

                    // RecNo() adds the FoxPro record number as a first column named recno, which
                    // moves every table column one ordinal to the right. The plus-one offsets
                    // stored in the lists above depend on this exact select order.
                    var dataReader = this.Database.GetDataReader("SELECT RecNo() as recno, * FROM shist", "shist");

                    // A null reader skips the scan but not the end-time log that follows it.
                    if (dataReader != null)
                    {
                        // Counts integer column reads, not rows. It drives the progress messages
                        // inside the readability loop.
                        int batchCnt = 0;
                        // Starts true and is set to false after the first problem logged by the
                        // readability, emptiness or range checks, and it is never set back. So
                        // only the first such message of the whole scan is passed true as its last
                        // argument.
                        bool recordsLeftToProcess = true;
                        // The number of progress messages emitted so far, shown in each message
                        // text.
                        int batchNumber = 0;
                        // Receives the text of each integer column value. Only whether that read
                        // succeeds or throws matters to the checks.
                        string currentValueBeingEvaluated = string.Empty;

                        // Cancellation is checked before each row, so a cancel stops the scan once
                        // the current row finishes. The reader is still closed after the loop.
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && dataReader.Read())
                        {
                            // This list is recreated for every row, so a column that failed to
                            // read on one row is checked normally again on the next.
                            List<string> integerColumnsWithInvalidData = new List<string>();

                            // Validate if values of known integer data types can actually be read as integers
                            foreach (string columnName in integerColumns)
                            {
                                // A failure on one column is caught here, so the remaining columns
                                // and rows are still processed.
                                try
                                {
                                    // Reading by name and converting to a string forces the
                                    // provider to convert the stored value. When the provider
                                    // cannot convert it, one of the catches below runs instead.
                                    currentValueBeingEvaluated = dataReader[columnName].ToString();
                                }
                                catch (InvalidOperationException oEx)
                                {
                                    // An InvalidOperationException whose message starts with this
                                    // provider text is reported with a hint that the value is too
                                    // large for its field. Any other message is passed through as
                                    // it is.
                                    if (oEx.Message.StartsWith("The provider could not determine the Decimal value"))
                                    {
                                        // Every log call in this method passes id, labelled Unique
                                        // ID, as the record key argument.
                                        HealthCheckerFeedback.LogTableError("shist", dataReader, $"Cannot read value from 'shist.{columnName}'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Unique ID", recordsLeftToProcess);
                                    }
                                    else
                                    {
                                        // Any other InvalidOperationException is reported with the
                                        // provider's own message.
                                        HealthCheckerFeedback.LogTableError("shist", dataReader, $"Cannot read value from 'shist.{columnName}'. Reason: {oEx.Message}.", "id", "Unique ID", recordsLeftToProcess);
                                    }

                                    // Only this catch records the column. That keeps it out of the
                                    // emptiness and range checks for this row, so a value that has
                                    // just failed to read is not read again. The general catch
                                    // below logs the error but leaves the column eligible for
                                    // those checks.
                                    integerColumnsWithInvalidData.Add(columnName);
                                    // This is set to false even when the flag was already false,
                                    // so later messages in the scan keep receiving false.
                                    recordsLeftToProcess = false;
                                }
                                catch (Exception ex)
                                {
                                    // Any other exception is logged with its message, and the loop
                                    // moves on to the next column.
                                    HealthCheckerFeedback.LogTableError("shist", dataReader, $"Cannot read value from 'shist.{columnName}'. Reason: {ex.Message}.", "id", "Unique ID", recordsLeftToProcess);
                                    // Clears the flag the same way as the
                                    // InvalidOperationException path does.
                                    recordsLeftToProcess = false;
                                }

                                // Make sure we warn when we are processing this table so that is the user does not think the process stalled
                                batchCnt++;
                                // With all 16 integer columns present, 100000 reads add up every
                                // 6250 rows, so a progress message appears about that often. With
                                // no integer columns, the counter never moves and no progress
                                // messages appear.
                                if (batchCnt == 100000)
                                {
                                    // The first progress message is numbered 1.
                                    batchNumber++;
                                    // The message reports only the batch number, not a row count.
                                    HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", batchNumber));
                                    // Resetting the counter, instead of letting it grow, keeps it
                                    // far from overflow however large the table is.
                                    batchCnt = 0;
                                }
                            }

                            // Validate if values of known date column types can actually be read as dates
                            foreach (KeyValuePair<int, string> dateColumnAndPosition in knownDateColumnsAndOrdinalPositions)
                            {
                                // A null date is skipped. Only years before 1899 go further, so
                                // any date from 1899 onwards passes silently. For example, a year
                                // of 1850 gives a warning, 1700 gives an error, and 1950 gives
                                // nothing.
                                if (!dataReader.IsDBNull(dateColumnAndPosition.Key) && dataReader.GetDateTime(dateColumnAndPosition.Key).Year < 1899)
                                {
                                    // The value is read again here for the year test below and for
                                    // the message text.
                                    DateTime dateValue = dataReader.GetDateTime(dateColumnAndPosition.Key);
                                    // Years from 1753 to 1898 are only reported as suspect, while
                                    // earlier years are errors. Both date messages pass true as
                                    // the last argument, independent of the flag used by the other
                                    // checks.
                                    if (dateValue.Year < 1753)
                                    {
                                        // The offending date is shown day first in the message,
                                        // along with the column name taken from the list entry.
                                        HealthCheckerFeedback.LogTableError("shist", dataReader, $"Invalid date '{dateValue.ToString("dd/MM/yyyy")}' in field '{dateColumnAndPosition.Value}'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    }
                                    else
                                    {
                                        // A warning is logged instead of an error, so a suspect
                                        // date is kept apart from an impossible one.
                                        HealthCheckerFeedback.LogTableWarning("shist", dataReader, $"Suspect date '{dateValue.ToString("dd/MM/yyyy")}' in field '{dateColumnAndPosition.Value}'. Very old date encountered.", "id", "Unique ID", true);
                                    }
                                }
                            }

                            // A state value whose text is exactly 2 marks the row as soft deleted.
                            // On such rows, empty id, date and state values are logged as warnings
                            // instead of errors. When the table has no state column, no row is
                            // treated as soft deleted.
                            bool recordIsSoftDeleted = fields.Contains("state") && dataReader["state"].ToString() == "2";

                            // Validate if values of not null column types are indeed not null
                            foreach (KeyValuePair<int, string> notNullColumnAndPosition in notNullColumnsAndOrdinalPositions)
                            {
                                // Skips any column whose integer read threw an
                                // InvalidOperationException on this row.
                                if (!integerColumnsWithInvalidData.Contains(notNullColumnAndPosition.Value))
                                {
                                    // There is one case for each of the 19 possible names. The
                                    // first four cases test for empty values, and the rest test
                                    // numeric bounds.
                                    switch (notNullColumnAndPosition.Value)
                                    {
                                        // The id column is checked for emptiness only, and only
                                        // when IsNot_NUL_L_EmptyOrJustWhitespace is on.
                                        case "id":
                                            if (this.DoCheckRule(HealthCheckerRuleTypes.IsNot_NUL_L_EmptyOrJustWhitespace))
                                            {
                                                // An id counts as empty when it is null, or when it
                                                // is zero outside a pre-migration check. During a
                                                // pre-migration check, only null counts. For
                                                // example, an id of 0 is reported on a normal check
                                                // but passes before migration.
                                                if (dataReader.IsDBNull(notNullColumnAndPosition.Key) || (dataReader.GetDecimalSafe(notNullColumnAndPosition.Key) == decimal.Zero && !this.IsPreMigrationHealthCheck))
                                                {
                                                    if (recordIsSoftDeleted)
                                                    {
                                                        // Soft deleted rows get a warning with the same text
                                                        // that live rows get as an error.
                                                        HealthCheckerFeedback.LogTableWarning("shist", dataReader, "Field 'shist.id' value is empty but should have a value", "id", "Unique ID", recordsLeftToProcess);
                                                    }
                                                    else
                                                    {
                                                        HealthCheckerFeedback.LogTableError("shist", dataReader, "Field 'shist.id' value is empty but should have a value", "id", "Unique ID", recordsLeftToProcess);
                                                    }
                                                    // The flag is cleared after either the warning or
                                                    // the error.
                                                    recordsLeftToProcess = false;
                                                }
                                            }
                                            break;

                                        // Date emptiness is a separate test from the date range
                                        // test above, and it is gated by a different rule.
                                        case "datecreated":
                                            if (this.DoCheckRule(HealthCheckerRuleTypes.IsNot_NUL_L_EmptyOrJustWhitespace))
                                            {
                                                // A date counts as empty when it is null or when it
                                                // equals VariantBlankDate.
                                                if (dataReader.IsDBNull(notNullColumnAndPosition.Key) || (dataReader.GetDateTime(notNullColumnAndPosition.Key) == this.VariantBlankDate))
                                                {
                                                    if (recordIsSoftDeleted)
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("shist", dataReader, "Field 'shist.datecreated' value is empty but should have a value", "id", "Unique ID", recordsLeftToProcess);
                                                    }
                                                    else
                                                    {
                                                        HealthCheckerFeedback.LogTableError("shist", dataReader, "Field 'shist.datecreated' value is empty but should have a value", "id", "Unique ID", recordsLeftToProcess);
                                                    }
                                                    recordsLeftToProcess = false;
                                                }
                                            }
                                            break;

                                        // Follows the same null or VariantBlankDate test as
                                        // datecreated.
                                        case "datemodified":
                                            if (this.DoCheckRule(HealthCheckerRuleTypes.IsNot_NUL_L_EmptyOrJustWhitespace))
                                            {
                                                // A match on either condition gives one message for
                                                // this column on this row.
                                                if (dataReader.IsDBNull(notNullColumnAndPosition.Key) || (dataReader.GetDateTime(notNullColumnAndPosition.Key) == this.VariantBlankDate))
                                                {
                                                    if (recordIsSoftDeleted)
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("shist", dataReader, "Field 'shist.datemodified' value is empty but should have a value", "id", "Unique ID", recordsLeftToProcess);
                                                    }
                                                    else
                                                    {
                                                        HealthCheckerFeedback.LogTableError("shist", dataReader, "Field 'shist.datemodified' value is empty but should have a value", "id", "Unique ID", recordsLeftToProcess);
                                                    }
                                                    recordsLeftToProcess = false;
                                                }
                                            }
                                            break;

                                        // state is checked for emptiness under the same rule as id
                                        // and the dates.
                                        case "state":
                                            if (this.DoCheckRule(HealthCheckerRuleTypes.IsNot_NUL_L_EmptyOrJustWhitespace))
                                            {
                                                // state counts as empty when it is null or when its
                                                // Int16 value is 0.
                                                if (dataReader.IsDBNull(notNullColumnAndPosition.Key) || (dataReader.GetInt16Safe(notNullColumnAndPosition.Key) == 0))
                                                {
                                                    if (recordIsSoftDeleted)
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("shist", dataReader, "Field 'shist.state' value is empty but should have a value", "id", "Unique ID", recordsLeftToProcess);
                                                    }
                                                    else
                                                    {
                                                        HealthCheckerFeedback.LogTableError("shist", dataReader, "Field 'shist.state' value is empty but should have a value", "id", "Unique ID", recordsLeftToProcess);
                                                    }
                                                    recordsLeftToProcess = false;
                                                }
                                            }
                                            break;

                                        // si_age and si_perdays are the only range-checked columns
                                        // whose out-of-range values are logged as errors. From
                                        // si_turn onwards, out-of-range values are warnings.
                                        case "si_age":
                                            // The minimum test and the maximum test are gated by
                                            // separate rules, so either one can run alone.
                                            if (this.DoCheckRule(HealthCheckerRuleTypes.IsAbove_MINIMUM_Value))
                                            {
                                                if (!dataReader.IsDBNull(notNullColumnAndPosition.Key))
                                                {
                                                    // Zero is exempt from both bound tests, so a 0 never
                                                    // produces a range message. The comparison itself is
                                                    // made by FieldValueIsLess on the reader.
                                                    // tmpValueToCheck is used only for the zero test and
                                                    // the message. For example, -150 is below -99 and is
                                                    // logged.
                                                    var tmpValueToCheck = dataReader.GetDecimalSafe(notNullColumnAndPosition.Key);
                                                    var tmpValueToCheckAgainst = new decimal(-99);
                                                    if (tmpValueToCheck != decimal.Zero && dataReader.FieldValueIsLess(notNullColumnAndPosition.Key, tmpValueToCheckAgainst))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("shist", dataReader, $"Field 'shist.si_age' value '{tmpValueToCheck}' is less than the allowed minimum value '-99' that should be stored in the database field", "id", "Unique ID", recordsLeftToProcess);
                                                        recordsLeftToProcess = false;
                                                    }
                                                }
                                            }

                                            if (this.DoCheckRule(HealthCheckerRuleTypes.IsBelow_MAXIMUM_Value))
                                            {
                                                if (!dataReader.IsDBNull(notNullColumnAndPosition.Key))
                                                {
                                                    var tmpValueToCheck = dataReader.GetDecimalSafe(notNullColumnAndPosition.Key);
                                                    // For example, 1000 is above 999 and is logged,
                                                    // while 999 itself is not greater than the bound and
                                                    // passes.
                                                    var tmpValueToCheckAgainst = new decimal(999);
                                                    if (tmpValueToCheck != decimal.Zero && dataReader.FieldValueIsGreater(notNullColumnAndPosition.Key, tmpValueToCheckAgainst))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("shist", dataReader, $"Field 'shist.si_age' value '{tmpValueToCheck}' is greater than the allowed maximum value '999' that should be stored in the database field", "id", "Unique ID", recordsLeftToProcess);
                                                        recordsLeftToProcess = false;
                                                    }
                                                }
                                            }
                                            break;

                                        // si_perdays uses the same range, from -99 to 999, and the
                                        // same error level as si_age.
                                        case "si_perdays":
                                            if (this.DoCheckRule(HealthCheckerRuleTypes.IsAbove_MINIMUM_Value))
                                            {
                                                if (!dataReader.IsDBNull(notNullColumnAndPosition.Key))
                                                {
                                                    // The value is read again for each bound test, and
                                                    // each test repeats its own null check.
                                                    var tmpValueToCheck = dataReader.GetDecimalSafe(notNullColumnAndPosition.Key);
                                                    var tmpValueToCheckAgainst = new decimal(-99);
                                                    if (tmpValueToCheck != decimal.Zero && dataReader.FieldValueIsLess(notNullColumnAndPosition.Key, tmpValueToCheckAgainst))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("shist", dataReader, $"Field 'shist.si_perdays' value '{tmpValueToCheck}' is less than the allowed minimum value '-99' that should be stored in the database field", "id", "Unique ID", recordsLeftToProcess);
                                                        recordsLeftToProcess = false;
                                                    }
                                                }
                                            }

                                            if (this.DoCheckRule(HealthCheckerRuleTypes.IsBelow_MAXIMUM_Value))
                                            {
                                                if (!dataReader.IsDBNull(notNullColumnAndPosition.Key))
                                                {
                                                    var tmpValueToCheck = dataReader.GetDecimalSafe(notNullColumnAndPosition.Key);
                                                    var tmpValueToCheckAgainst = new decimal(999);
                                                    if (tmpValueToCheck != decimal.Zero && dataReader.FieldValueIsGreater(notNullColumnAndPosition.Key, tmpValueToCheckAgainst))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("shist", dataReader, $"Field 'shist.si_perdays' value '{tmpValueToCheck}' is greater than the allowed maximum value '999' that should be stored in the database field", "id", "Unique ID", recordsLeftToProcess);
                                                        recordsLeftToProcess = false;
                                                    }
                                                }
                                            }
                                            break;

                                        // si_turn uses a wide range and logs warnings rather than
                                        // errors, as do all the columns after it.
                                        case "si_turn":
                                            if (this.DoCheckRule(HealthCheckerRuleTypes.IsAbove_MINIMUM_Value))
                                            {
                                                if (!dataReader.IsDBNull(notNullColumnAndPosition.Key))
                                                {
                                                    var tmpValueToCheck = dataReader.GetDecimalSafe(notNullColumnAndPosition.Key);
                                                    // The lower bound has thirteen nines and the upper
                                                    // bound below has fourteen, so the range is not
                                                    // symmetric. For example, -10000000000000 warns,
                                                    // while 10000000000000 passes.
                                                    var tmpValueToCheckAgainst = new decimal(-9999999999999);
                                                    if (tmpValueToCheck != decimal.Zero && dataReader.FieldValueIsLess(notNullColumnAndPosition.Key, tmpValueToCheckAgainst))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("shist", dataReader, $"Field 'shist.si_turn' value '{tmpValueToCheck}' is less than the expected minimum value '-9999999999999' for this field", "id", "Unique ID", recordsLeftToProcess);
                                                        recordsLeftToProcess = false;
                                                    }
                                                }
                                            }

                                            if (this.DoCheckRule(HealthCheckerRuleTypes.IsBelow_MAXIMUM_Value))
                                            {
                                                if (!dataReader.IsDBNull(notNullColumnAndPosition.Key))
                                                {
                                                    var tmpValueToCheck = dataReader.GetDecimalSafe(notNullColumnAndPosition.Key);
                                                    // Any value above 99999999999999, other than zero,
                                                    // produces a warning.
                                                    var tmpValueToCheckAgainst = new decimal(99999999999999);
                                                    if (tmpValueToCheck != decimal.Zero && dataReader.FieldValueIsGreater(notNullColumnAndPosition.Key, tmpValueToCheckAgainst))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("shist", dataReader, $"Field 'shist.si_turn' value '{tmpValueToCheck}' is greater than the expected maximum value '99999999999999' for this field", "id", "Unique ID", recordsLeftToProcess);
                                                        recordsLeftToProcess = false;
                                                    }
                                                }
                                            }
                                            break;

                                        // si_vat uses the same bounds and warning level as
                                        // si_turn.
                                        case "si_vat":
                                            if (this.DoCheckRule(HealthCheckerRuleTypes.IsAbove_MINIMUM_Value))
                                            {
                                                if (!dataReader.IsDBNull(notNullColumnAndPosition.Key))
                                                {
                                                    var tmpValueToCheck = dataReader.GetDecimalSafe(notNullColumnAndPosition.Key);
                                                    var tmpValueToCheckAgainst = new decimal(-9999999999999);
                                                    if (tmpValueToCheck != decimal.Zero && dataReader.FieldValueIsLess(notNullColumnAndPosition.Key, tmpValueToCheckAgainst))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("shist", dataReader, $"Field 'shist.si_vat' value '{tmpValueToCheck}' is less than the expected minimum value '-9999999999999' for this field", "id", "Unique ID", recordsLeftToProcess);
                                                        recordsLeftToProcess = false;
                                                    }
                                                }
                                            }

                                            if (this.DoCheckRule(HealthCheckerRuleTypes.IsBelow_MAXIMUM_Value))
                                            {
                                                if (!dataReader.IsDBNull(notNullColumnAndPosition.Key))
                                                {
                                                    var tmpValueToCheck = dataReader.GetDecimalSafe(notNullColumnAndPosition.Key);
                                                    var tmpValueToCheckAgainst = new decimal(99999999999999);
                                                    if (tmpValueToCheck != decimal.Zero && dataReader.FieldValueIsGreater(notNullColumnAndPosition.Key, tmpValueToCheckAgainst))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("shist", dataReader, $"Field 'shist.si_vat' value '{tmpValueToCheck}' is greater than the expected maximum value '99999999999999' for this field", "id", "Unique ID", recordsLeftToProcess);
                                                        recordsLeftToProcess = false;
                                                    }
                                                }
                                            }
                                            break;

                                        // si_cash uses the same bounds and warning level as
                                        // si_turn.
                                        case "si_cash":
                                            if (this.DoCheckRule(HealthCheckerRuleTypes.IsAbove_MINIMUM_Value))
                                            {
                                                if (!dataReader.IsDBNull(notNullColumnAndPosition.Key))
                                                {
                                                    var tmpValueToCheck = dataReader.GetDecimalSafe(notNullColumnAndPosition.Key);
                                                    var tmpValueToCheckAgainst = new decimal(-9999999999999);
                                                    if (tmpValueToCheck != decimal.Zero && dataReader.FieldValueIsLess(notNullColumnAndPosition.Key, tmpValueToCheckAgainst))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("shist", dataReader, $"Field 'shist.si_cash' value '{tmpValueToCheck}' is less than the expected minimum value '-9999999999999' for this field", "id", "Unique ID", recordsLeftToProcess);
                                                        recordsLeftToProcess = false;
                                                    }
                                                }
                                            }

                                            if (this.DoCheckRule(HealthCheckerRuleTypes.IsBelow_MAXIMUM_Value))
                                            {
                                                if (!dataReader.IsDBNull(notNullColumnAndPosition.Key))
                                                {
                                                    var tmpValueToCheck = dataReader.GetDecimalSafe(notNullColumnAndPosition.Key);
                                                    var tmpValueToCheckAgainst = new decimal(99999999999999);
                                                    if (tmpValueToCheck != decimal.Zero && dataReader.FieldValueIsGreater(notNullColumnAndPosition.Key, tmpValueToCheckAgainst))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("shist", dataReader, $"Field 'shist.si_cash' value '{tmpValueToCheck}' is greater than the expected maximum value '99999999999999' for this field", "id", "Unique ID", recordsLeftToProcess);
                                                        recordsLeftToProcess = false;
                                                    }
                                                }
                                            }
                                            break;

                                        // si_adjamt uses the same bounds and warning level as
                                        // si_turn.
                                        case "si_adjamt":
                                            if (this.DoCheckRule(HealthCheckerRuleTypes.IsAbove_MINIMUM_Value))
                                            {
                                                if (!dataReader.IsDBNull(notNullColumnAndPosition.Key))
                                                {
                                                    var tmpValueToCheck = dataReader.GetDecimalSafe(notNullColumnAndPosition.Key);
                                                    var tmpValueToCheckAgainst = new decimal(-9999999999999);
                                                    if (tmpValueToCheck != decimal.Zero && dataReader.FieldValueIsLess(notNullColumnAndPosition.Key, tmpValueToCheckAgainst))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("shist", dataReader, $"Field 'shist.si_adjamt' value '{tmpValueToCheck}' is less than the expected minimum value '-9999999999999' for this field", "id", "Unique ID", recordsLeftToProcess);
                                                        recordsLeftToProcess = false;
                                                    }
                                                }
                                            }

                                            if (this.DoCheckRule(HealthCheckerRuleTypes.IsBelow_MAXIMUM_Value))
                                            {
                                                if (!dataReader.IsDBNull(notNullColumnAndPosition.Key))
                                                {
                                                    var tmpValueToCheck = dataReader.GetDecimalSafe(notNullColumnAndPosition.Key);
                                                    var tmpValueToCheckAgainst = new decimal(99999999999999);
                                                    if (tmpValueToCheck != decimal.Zero && dataReader.FieldValueIsGreater(notNullColumnAndPosition.Key, tmpValueToCheckAgainst))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("shist", dataReader, $"Field 'shist.si_adjamt' value '{tmpValueToCheck}' is greater than the expected maximum value '99999999999999' for this field", "id", "Unique ID", recordsLeftToProcess);
                                                        recordsLeftToProcess = false;
                                                    }
                                                }
                                            }
                                            break;

                                        // si_outbal uses the same bounds and warning level as
                                        // si_turn.
                                        case "si_outbal":
                                            if (this.DoCheckRule(HealthCheckerRuleTypes.IsAbove_MINIMUM_Value))
                                            {
                                                if (!dataReader.IsDBNull(notNullColumnAndPosition.Key))
                                                {
                                                    var tmpValueToCheck = dataReader.GetDecimalSafe(notNullColumnAndPosition.Key);
                                                    var tmpValueToCheckAgainst = new decimal(-9999999999999);
                                                    if (tmpValueToCheck != decimal.Zero && dataReader.FieldValueIsLess(notNullColumnAndPosition.Key, tmpValueToCheckAgainst))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("shist", dataReader, $"Field 'shist.si_outbal' value '{tmpValueToCheck}' is less than the expected minimum value '-9999999999999' for this field", "id", "Unique ID", recordsLeftToProcess);
                                                        recordsLeftToProcess = false;
                                                    }
                                                }
                                            }

                                            if (this.DoCheckRule(HealthCheckerRuleTypes.IsBelow_MAXIMUM_Value))
                                            {
                                                if (!dataReader.IsDBNull(notNullColumnAndPosition.Key))
                                                {
                                                    var tmpValueToCheck = dataReader.GetDecimalSafe(notNullColumnAndPosition.Key);
                                                    var tmpValueToCheckAgainst = new decimal(99999999999999);
                                                    if (tmpValueToCheck != decimal.Zero && dataReader.FieldValueIsGreater(notNullColumnAndPosition.Key, tmpValueToCheckAgainst))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("shist", dataReader, $"Field 'shist.si_outbal' value '{tmpValueToCheck}' is greater than the expected maximum value '99999999999999' for this field", "id", "Unique ID", recordsLeftToProcess);
                                                        recordsLeftToProcess = false;
                                                    }
                                                }
                                            }
                                            break;

                                        // si_ordbal uses the same bounds and warning level as
                                        // si_turn.
                                        case "si_ordbal":
                                            if (this.DoCheckRule(HealthCheckerRuleTypes.IsAbove_MINIMUM_Value))
                                            {
                                                if (!dataReader.IsDBNull(notNullColumnAndPosition.Key))
                                                {
                                                    var tmpValueToCheck = dataReader.GetDecimalSafe(notNullColumnAndPosition.Key);
                                                    var tmpValueToCheckAgainst = new decimal(-9999999999999);
                                                    if (tmpValueToCheck != decimal.Zero && dataReader.FieldValueIsLess(notNullColumnAndPosition.Key, tmpValueToCheckAgainst))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("shist", dataReader, $"Field 'shist.si_ordbal' value '{tmpValueToCheck}' is less than the expected minimum value '-9999999999999' for this field", "id", "Unique ID", recordsLeftToProcess);
                                                        recordsLeftToProcess = false;
                                                    }
                                                }
                                            }

                                            if (this.DoCheckRule(HealthCheckerRuleTypes.IsBelow_MAXIMUM_Value))
                                            {
                                                if (!dataReader.IsDBNull(notNullColumnAndPosition.Key))
                                                {
                                                    var tmpValueToCheck = dataReader.GetDecimalSafe(notNullColumnAndPosition.Key);
                                                    var tmpValueToCheckAgainst = new decimal(99999999999999);
                                                    if (tmpValueToCheck != decimal.Zero && dataReader.FieldValueIsGreater(notNullColumnAndPosition.Key, tmpValueToCheckAgainst))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("shist", dataReader, $"Field 'shist.si_ordbal' value '{tmpValueToCheck}' is greater than the expected maximum value '99999999999999' for this field", "id", "Unique ID", recordsLeftToProcess);
                                                        recordsLeftToProcess = false;
                                                    }
                                                }
                                            }
                                            break;

                                        // si_avgdays has narrower bounds, from -999999999 to
                                        // 9999999999. For example, -1000000000 warns, while
                                        // 5000000000 passes.
                                        case "si_avgdays":
                                            if (this.DoCheckRule(HealthCheckerRuleTypes.IsAbove_MINIMUM_Value))
                                            {
                                                if (!dataReader.IsDBNull(notNullColumnAndPosition.Key))
                                                {
                                                    var tmpValueToCheck = dataReader.GetDecimalSafe(notNullColumnAndPosition.Key);
                                                    var tmpValueToCheckAgainst = new decimal(-999999999);
                                                    if (tmpValueToCheck != decimal.Zero && dataReader.FieldValueIsLess(notNullColumnAndPosition.Key, tmpValueToCheckAgainst))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("shist", dataReader, $"Field 'shist.si_avgdays' value '{tmpValueToCheck}' is less than the expected minimum value '-999999999' for this field", "id", "Unique ID", recordsLeftToProcess);
                                                        recordsLeftToProcess = false;
                                                    }
                                                }
                                            }

                                            if (this.DoCheckRule(HealthCheckerRuleTypes.IsBelow_MAXIMUM_Value))
                                            {
                                                if (!dataReader.IsDBNull(notNullColumnAndPosition.Key))
                                                {
                                                    var tmpValueToCheck = dataReader.GetDecimalSafe(notNullColumnAndPosition.Key);
                                                    var tmpValueToCheckAgainst = new decimal(9999999999);
                                                    if (tmpValueToCheck != decimal.Zero && dataReader.FieldValueIsGreater(notNullColumnAndPosition.Key, tmpValueToCheckAgainst))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("shist", dataReader, $"Field 'shist.si_avgdays' value '{tmpValueToCheck}' is greater than the expected maximum value '9999999999' for this field", "id", "Unique ID", recordsLeftToProcess);
                                                        recordsLeftToProcess = false;
                                                    }
                                                }
                                            }
                                            break;

                                        // si_current uses the same bounds and warning level as
                                        // si_turn.
                                        case "si_current":
                                            if (this.DoCheckRule(HealthCheckerRuleTypes.IsAbove_MINIMUM_Value))
                                            {
                                                if (!dataReader.IsDBNull(notNullColumnAndPosition.Key))
                                                {
                                                    var tmpValueToCheck = dataReader.GetDecimalSafe(notNullColumnAndPosition.Key);
                                                    var tmpValueToCheckAgainst = new decimal(-9999999999999);
                                                    if (tmpValueToCheck != decimal.Zero && dataReader.FieldValueIsLess(notNullColumnAndPosition.Key, tmpValueToCheckAgainst))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("shist", dataReader, $"Field 'shist.si_current' value '{tmpValueToCheck}' is less than the expected minimum value '-9999999999999' for this field", "id", "Unique ID", recordsLeftToProcess);
                                                        recordsLeftToProcess = false;
                                                    }
                                                }
                                            }

                                            if (this.DoCheckRule(HealthCheckerRuleTypes.IsBelow_MAXIMUM_Value))
                                            {
                                                if (!dataReader.IsDBNull(notNullColumnAndPosition.Key))
                                                {
                                                    var tmpValueToCheck = dataReader.GetDecimalSafe(notNullColumnAndPosition.Key);
                                                    var tmpValueToCheckAgainst = new decimal(99999999999999);
                                                    if (tmpValueToCheck != decimal.Zero && dataReader.FieldValueIsGreater(notNullColumnAndPosition.Key, tmpValueToCheckAgainst))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("shist", dataReader, $"Field 'shist.si_current' value '{tmpValueToCheck}' is greater than the expected maximum value '99999999999999' for this field", "id", "Unique ID", recordsLeftToProcess);
                                                        recordsLeftToProcess = false;
                                                    }
                                                }
                                            }
                                            break;

                                        // The five period columns, si_period1 to si_period5, each
                                        // use the same bounds and warning level as si_turn.
                                        case "si_period1":
                                            if (this.DoCheckRule(HealthCheckerRuleTypes.IsAbove_MINIMUM_Value))
                                            {
                                                if (!dataReader.IsDBNull(notNullColumnAndPosition.Key))
                                                {
                                                    var tmpValueToCheck = dataReader.GetDecimalSafe(notNullColumnAndPosition.Key);
                                                    var tmpValueToCheckAgainst = new decimal(-9999999999999);
                                                    if (tmpValueToCheck != decimal.Zero && dataReader.FieldValueIsLess(notNullColumnAndPosition.Key, tmpValueToCheckAgainst))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("shist", dataReader, $"Field 'shist.si_period1' value '{tmpValueToCheck}' is less than the expected minimum value '-9999999999999' for this field", "id", "Unique ID", recordsLeftToProcess);
                                                        recordsLeftToProcess = false;
                                                    }
                                                }
                                            }

                                            if (this.DoCheckRule(HealthCheckerRuleTypes.IsBelow_MAXIMUM_Value))
                                            {
                                                if (!dataReader.IsDBNull(notNullColumnAndPosition.Key))
                                                {
                                                    var tmpValueToCheck = dataReader.GetDecimalSafe(notNullColumnAndPosition.Key);
                                                    var tmpValueToCheckAgainst = new decimal(99999999999999);
                                                    if (tmpValueToCheck != decimal.Zero && dataReader.FieldValueIsGreater(notNullColumnAndPosition.Key, tmpValueToCheckAgainst))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("shist", dataReader, $"Field 'shist.si_period1' value '{tmpValueToCheck}' is greater than the expected maximum value '99999999999999' for this field", "id", "Unique ID", recordsLeftToProcess);
                                                        recordsLeftToProcess = false;
                                                    }
                                                }
                                            }
                                            break;

                                        case "si_period2":
                                            if (this.DoCheckRule(HealthCheckerRuleTypes.IsAbove_MINIMUM_Value))
                                            {
                                                if (!dataReader.IsDBNull(notNullColumnAndPosition.Key))
                                                {
                                                    var tmpValueToCheck = dataReader.GetDecimalSafe(notNullColumnAndPosition.Key);
                                                    var tmpValueToCheckAgainst = new decimal(-9999999999999);
                                                    if (tmpValueToCheck != decimal.Zero && dataReader.FieldValueIsLess(notNullColumnAndPosition.Key, tmpValueToCheckAgainst))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("shist", dataReader, $"Field 'shist.si_period2' value '{tmpValueToCheck}' is less than the expected minimum value '-9999999999999' for this field", "id", "Unique ID", recordsLeftToProcess);
                                                        recordsLeftToProcess = false;
                                                    }
                                                }
                                            }

                                            if (this.DoCheckRule(HealthCheckerRuleTypes.IsBelow_MAXIMUM_Value))
                                            {
                                                if (!dataReader.IsDBNull(notNullColumnAndPosition.Key))
                                                {
                                                    var tmpValueToCheck = dataReader.GetDecimalSafe(notNullColumnAndPosition.Key);
                                                    var tmpValueToCheckAgainst = new decimal(99999999999999);
                                                    if (tmpValueToCheck != decimal.Zero && dataReader.FieldValueIsGreater(notNullColumnAndPosition.Key, tmpValueToCheckAgainst))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("shist", dataReader, $"Field 'shist.si_period2' value '{tmpValueToCheck}' is greater than the expected maximum value '99999999999999' for this field", "id", "Unique ID", recordsLeftToProcess);
                                                        recordsLeftToProcess = false;
                                                    }
                                                }
                                            }
                                            break;

                                        case "si_period3":
                                            if (this.DoCheckRule(HealthCheckerRuleTypes.IsAbove_MINIMUM_Value))
                                            {
                                                if (!dataReader.IsDBNull(notNullColumnAndPosition.Key))
                                                {
                                                    var tmpValueToCheck = dataReader.GetDecimalSafe(notNullColumnAndPosition.Key);
                                                    var tmpValueToCheckAgainst = new decimal(-9999999999999);
                                                    if (tmpValueToCheck != decimal.Zero && dataReader.FieldValueIsLess(notNullColumnAndPosition.Key, tmpValueToCheckAgainst))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("shist", dataReader, $"Field 'shist.si_period3' value '{tmpValueToCheck}' is less than the expected minimum value '-9999999999999' for this field", "id", "Unique ID", recordsLeftToProcess);
                                                        recordsLeftToProcess = false;
                                                    }
                                                }
                                            }

                                            if (this.DoCheckRule(HealthCheckerRuleTypes.IsBelow_MAXIMUM_Value))
                                            {
                                                if (!dataReader.IsDBNull(notNullColumnAndPosition.Key))
                                                {
                                                    var tmpValueToCheck = dataReader.GetDecimalSafe(notNullColumnAndPosition.Key);
                                                    var tmpValueToCheckAgainst = new decimal(99999999999999);
                                                    if (tmpValueToCheck != decimal.Zero && dataReader.FieldValueIsGreater(notNullColumnAndPosition.Key, tmpValueToCheckAgainst))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("shist", dataReader, $"Field 'shist.si_period3' value '{tmpValueToCheck}' is greater than the expected maximum value '99999999999999' for this field", "id", "Unique ID", recordsLeftToProcess);
                                                        recordsLeftToProcess = false;
                                                    }
                                                }
                                            }
                                            break;

                                        case "si_period4":
                                            if (this.DoCheckRule(HealthCheckerRuleTypes.IsAbove_MINIMUM_Value))
                                            {
                                                if (!dataReader.IsDBNull(notNullColumnAndPosition.Key))
                                                {
                                                    var tmpValueToCheck = dataReader.GetDecimalSafe(notNullColumnAndPosition.Key);
                                                    var tmpValueToCheckAgainst = new decimal(-9999999999999);
                                                    if (tmpValueToCheck != decimal.Zero && dataReader.FieldValueIsLess(notNullColumnAndPosition.Key, tmpValueToCheckAgainst))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("shist", dataReader, $"Field 'shist.si_period4' value '{tmpValueToCheck}' is less than the expected minimum value '-9999999999999' for this field", "id", "Unique ID", recordsLeftToProcess);
                                                        recordsLeftToProcess = false;
                                                    }
                                                }
                                            }

                                            if (this.DoCheckRule(HealthCheckerRuleTypes.IsBelow_MAXIMUM_Value))
                                            {
                                                if (!dataReader.IsDBNull(notNullColumnAndPosition.Key))
                                                {
                                                    var tmpValueToCheck = dataReader.GetDecimalSafe(notNullColumnAndPosition.Key);
                                                    var tmpValueToCheckAgainst = new decimal(99999999999999);
                                                    if (tmpValueToCheck != decimal.Zero && dataReader.FieldValueIsGreater(notNullColumnAndPosition.Key, tmpValueToCheckAgainst))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("shist", dataReader, $"Field 'shist.si_period4' value '{tmpValueToCheck}' is greater than the expected maximum value '99999999999999' for this field", "id", "Unique ID", recordsLeftToProcess);
                                                        recordsLeftToProcess = false;
                                                    }
                                                }
                                            }
                                            break;

                                        case "si_period5":
                                            if (this.DoCheckRule(HealthCheckerRuleTypes.IsAbove_MINIMUM_Value))
                                            {
                                                if (!dataReader.IsDBNull(notNullColumnAndPosition.Key))
                                                {
                                                    var tmpValueToCheck = dataReader.GetDecimalSafe(notNullColumnAndPosition.Key);
                                                    var tmpValueToCheckAgainst = new decimal(-9999999999999);
                                                    if (tmpValueToCheck != decimal.Zero && dataReader.FieldValueIsLess(notNullColumnAndPosition.Key, tmpValueToCheckAgainst))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("shist", dataReader, $"Field 'shist.si_period5' value '{tmpValueToCheck}' is less than the expected minimum value '-9999999999999' for this field", "id", "Unique ID", recordsLeftToProcess);
                                                        recordsLeftToProcess = false;
                                                    }
                                                }
                                            }

                                            if (this.DoCheckRule(HealthCheckerRuleTypes.IsBelow_MAXIMUM_Value))
                                            {
                                                if (!dataReader.IsDBNull(notNullColumnAndPosition.Key))
                                                {
                                                    var tmpValueToCheck = dataReader.GetDecimalSafe(notNullColumnAndPosition.Key);
                                                    var tmpValueToCheckAgainst = new decimal(99999999999999);
                                                    if (tmpValueToCheck != decimal.Zero && dataReader.FieldValueIsGreater(notNullColumnAndPosition.Key, tmpValueToCheckAgainst))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("shist", dataReader, $"Field 'shist.si_period5' value '{tmpValueToCheck}' is greater than the expected maximum value '99999999999999' for this field", "id", "Unique ID", recordsLeftToProcess);
                                                        recordsLeftToProcess = false;
                                                    }
                                                }
                                            }
                                            // Names outside these 19 cases cannot occur, because
                                            // the list being looped over is built only from these
                                            // names.
                                            break;
                                    }
                                }
                            }
                        }

                        // The reader is closed before the duplicate query opens its own reader. It
                        // is closed whether the loop ended at the last row or because of
                        // cancellation.
                        dataReader.Close();
                        dataReader = null;
                    }

                    // Ends the timing started before the scan, including the case where the reader
                    // was null.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.shist,Summary,Invalid values");
                }

                // Duplicate detection needs the IsUnique rule. It is further skipped when the
                // process is cancelled, during a pre-migration check, or when there is no id
                // column. The start and end times are logged whenever the rule is on.
                if (this.DoCheckRule(HealthCheckerRuleTypes.IsUnique))
                {
                    HealthCheckerFeedback.LogStartTime("DHC.Table.shist,Summary,Duplicates");

                    // Check for duplicates
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && !this.IsPreMigrationHealthCheck && fields.Contains("id"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                        // Grouping by id and keeping groups with more than one row returns one row
                        // for each duplicated value, not one for each duplicate record. For
                        // example, three rows sharing id 7 give a single result row.
                        OleDbDataReader dataReader = this.Database.GetDataReader("SELECT id, count(*) FROM shist GROUP BY id HAVING count(*) > 1", "shist");

                        if (dataReader != null)
                        {
                            // Here the counter counts result rows. batchCnt == 0 is true for the
                            // first row and again after every 100000 rows, and that comparison is
                            // what is passed as the last argument.
                            int batchCnt = 0;

                            // There is no cancellation check inside this loop, so once it starts,
                            // every duplicate group is logged.
                            while (dataReader.Read())
                            {
                                // The id is read through GetExpression from this grouped reader,
                                // which has no recno column.
                                HealthCheckerFeedback.LogTableError("shist", dataReader, "Duplicate values '" + dataReader.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Unique ID", batchCnt == 0);

                                batchCnt++;
                                // The reset keeps the counter bounded and makes the next row pass
                                // true again.
                                if (batchCnt == 100000) batchCnt = 0;
                            }

                            dataReader.Close();
                            dataReader = null;
                        }
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.shist,Summary,Duplicates");
                }

                // The orphan check runs only when IsValidForeignKeyValue is on and the process has
                // not been cancelled.
                if (this.DoCheckRule(HealthCheckerRuleTypes.IsValidForeignKeyValue))
                {
                    // Check for orphans in child table
                    if (!HealthCheckerFeedback.Result.ProcessCancelled)
                    {
                        // Orphan checking needs si_account in this table and sn_account in sname.
                        // If si_account is missing, nothing runs. If sn_account is missing, the
                        // timing is logged but no query runs.
                        if (fields.Contains("si_account"))
                        {
                            HealthCheckerFeedback.LogStartTime("DHC.Table.shist,sname,Orphans");
                            HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");

                            // Reads the parent table's field names to confirm that the join column
                            // exists before querying it.
                            string[] parentFields = Database.GetAllFieldNames("sname", "shist");

                            if (parentFields.Contains("sn_account"))
                            {
                                // The left outer join keeps every shist row, and rows with no
                                // sname match get a null sn_account, which IsNull keeps. Rows
                                // whose si_account compares equal to an empty string are filtered
                                // out, so a blank key is not an orphan. For example, an si_account
                                // of A1 with no sname row A1 is reported.
                                var dataReader = Database.GetDataReader("SELECT RecNo() as recno, child.* FROM shist child LEFT OUTER JOIN sname parent on child.si_account == parent.sn_account where IsNull(parent.sn_account) and (child.si_account != \"\") ", "shist");

                                if (dataReader != null)
                                {
                                    // As in the duplicate loop, this counter only decides when the
                                    // last argument to LogTableError is true.
                                    int batchCnt = 0;

                                    while (dataReader.Read())
                                    {
                                        // The foreign key is shown through ToKeyDisplayText. The
                                        // last argument is true for the first row and again after
                                        // every 100000 rows.
                                        HealthCheckerFeedback.LogTableError("shist", dataReader, "Referential integrity issue. No matching record can be found in 'sname' for foreign key '" + dataReader["si_account"].ToKeyDisplayText() + "'", "id", "Unique ID", batchCnt == 0);

                                        batchCnt++;
                                        if (batchCnt == 100000) batchCnt = 0;
                                    }

                                    // The reader is closed here, and after that only the timing
                                    // and phase calls remain.
                                    dataReader.Close();
                                    dataReader = null;
                                }
                            }

                            // Ends the timing for the sname orphan check, whether or not the query
                            // ran.
                            HealthCheckerFeedback.LogEndTime("DHC.Table.shist,sname,Orphans");
                        }
                    }

                    // Logged whenever the foreign key rule is on, even when cancellation or a
                    // missing column stopped the orphan query.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.shist,Orphans");
                }
            }

            // Closes the phase opened at the top. It is reached whenever the method completes
            // normally, including when the table does not exist.
            HealthCheckerFeedback.LogPhaseEnd();
        }
    }
}
