/*
 * Checks the rows of table wp32ea in a SQL Server company database and reports problems through
 * HealthCheckerFeedback, as one part of the partial class SqlServerCompanyDatabaseHealthChecker.
 * ValidateTable_wp32ea reads the table's column names once and builds three lists of columns to
 * test. Only columns that exist are kept, and decimal and date columns are kept only when their
 * rule is enabled. One pass over SELECT * then tests every row: decimal columns for values that
 * cannot be read, date columns for very old dates, and the id, date, state and amount columns for
 * empty or out-of-range values. A second query, skipped in a pre-migration check, reports repeated
 * id values, and each timed section logs its start and end as a pair even when the work inside is
 * skipped.
 */
using System.Collections.Generic;
using System.Linq;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    internal partial class SqlServerCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        /// <summary>
        /// Checks one table and returns nothing; every finding goes to HealthCheckerFeedback as an
        /// error or a warning. Each call passes the reader along with "id" and "Unique ID". It uses
        /// the inherited members Database, DoCheckRule, IsPreMigrationHealthCheck and
        /// VariantBlankDate. It opens at most two readers, one after the other, and the first is
        /// closed before the second is requested.
        /// </summary>
        private void ValidateTable_wp32ea()
        {
            // The phase is opened before the table-existence test, so the LogPhaseEnd call at the
            // end of the method has a matching start whether or not wp32ea exists.
            HealthCheckerFeedback.LogPhaseStart("Table wp32ea", "wp32ea", "Emp. Allowance");
            // When the table is missing, every check is skipped without an error being logged
            // here, and control falls straight through to LogPhaseEnd.
            if (Database.DoesTableExist("wp32ea"))
            {
                // The column list is fetched once and reused for every Contains and GetArrayIndex
                // lookup below. A column absent from it is left out of all checks, so a table with
                // fewer columns is checked only on the ones it has.
                var fieldNames = Database.GetAllFieldNames("wp32ea", "");
                #region Gather field names

                // Collect the decimal fields that require checking
                List<string> fields_Decimal = new List<string>();
                // Every line tests the same rule together with the column's presence, and the
                // candidates are id and wpe_eamt1 to wpe_eamt12. This list holds only names,
                // because the row loop reads these columns through the name indexer and catches
                // any exception that read raises, column by column.
                if (DoCheckRule(HealthCheckerRuleTypes.CheckInvalidDecimalValues) && fieldNames.Contains("id")) fields_Decimal.Add("id");
                if (DoCheckRule(HealthCheckerRuleTypes.CheckInvalidDecimalValues) && fieldNames.Contains("wpe_eamt1")) fields_Decimal.Add("wpe_eamt1");
                if (DoCheckRule(HealthCheckerRuleTypes.CheckInvalidDecimalValues) && fieldNames.Contains("wpe_eamt2")) fields_Decimal.Add("wpe_eamt2");
                if (DoCheckRule(HealthCheckerRuleTypes.CheckInvalidDecimalValues) && fieldNames.Contains("wpe_eamt3")) fields_Decimal.Add("wpe_eamt3");
                if (DoCheckRule(HealthCheckerRuleTypes.CheckInvalidDecimalValues) && fieldNames.Contains("wpe_eamt4")) fields_Decimal.Add("wpe_eamt4");
                if (DoCheckRule(HealthCheckerRuleTypes.CheckInvalidDecimalValues) && fieldNames.Contains("wpe_eamt5")) fields_Decimal.Add("wpe_eamt5");
                if (DoCheckRule(HealthCheckerRuleTypes.CheckInvalidDecimalValues) && fieldNames.Contains("wpe_eamt6")) fields_Decimal.Add("wpe_eamt6");
                if (DoCheckRule(HealthCheckerRuleTypes.CheckInvalidDecimalValues) && fieldNames.Contains("wpe_eamt7")) fields_Decimal.Add("wpe_eamt7");
                if (DoCheckRule(HealthCheckerRuleTypes.CheckInvalidDecimalValues) && fieldNames.Contains("wpe_eamt8")) fields_Decimal.Add("wpe_eamt8");
                if (DoCheckRule(HealthCheckerRuleTypes.CheckInvalidDecimalValues) && fieldNames.Contains("wpe_eamt9")) fields_Decimal.Add("wpe_eamt9");
                if (DoCheckRule(HealthCheckerRuleTypes.CheckInvalidDecimalValues) && fieldNames.Contains("wpe_eamt10")) fields_Decimal.Add("wpe_eamt10");
                if (DoCheckRule(HealthCheckerRuleTypes.CheckInvalidDecimalValues) && fieldNames.Contains("wpe_eamt11")) fields_Decimal.Add("wpe_eamt11");
                if (DoCheckRule(HealthCheckerRuleTypes.CheckInvalidDecimalValues) && fieldNames.Contains("wpe_eamt12")) fields_Decimal.Add("wpe_eamt12");

                // Collect the date fields that require checking
                var fields_Date = new List<KeyValuePair<int, string>>();
                // Each date entry pairs the column's position in fieldNames with its name. The row
                // loop passes that position as the reader ordinal to IsDBNull and GetDateTime, so
                // the check reads the right column only while GetAllFieldNames returns columns in
                // the same order as SELECT * does.
                if (DoCheckRule(HealthCheckerRuleTypes.CheckDateFieldIsLikeVeryOld) && fieldNames.Contains("datecreated")) fields_Date.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datecreated"), "datecreated"));
                if (DoCheckRule(HealthCheckerRuleTypes.CheckDateFieldIsLikeVeryOld) && fieldNames.Contains("datemodified")) fields_Date.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datemodified"), "datemodified"));
                if (DoCheckRule(HealthCheckerRuleTypes.CheckDateFieldIsLikeVeryOld) && fieldNames.Contains("sq_crdate")) fields_Date.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("sq_crdate"), "sq_crdate"));
                if (DoCheckRule(HealthCheckerRuleTypes.CheckDateFieldIsLikeVeryOld) && fieldNames.Contains("sq_amdate")) fields_Date.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("sq_amdate"), "sq_amdate"));

                // Collect the required fields that require checking
                var fields_Required = new List<KeyValuePair<int, string>>();
                // Unlike the two lists above, this one is filled without any rule test, and the
                // rules are applied per column inside the row loop's switch. The list order is id,
                // datecreated, datemodified, state and then the twelve amounts, and a row's
                // messages from this stage are written in that order.
                if (fieldNames.Contains("id")) fields_Required.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("id"), "id"));
                if (fieldNames.Contains("datecreated")) fields_Required.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datecreated"), "datecreated"));
                if (fieldNames.Contains("datemodified")) fields_Required.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datemodified"), "datemodified"));
                if (fieldNames.Contains("state")) fields_Required.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("state"), "state"));
                if (fieldNames.Contains("wpe_eamt1")) fields_Required.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("wpe_eamt1"), "wpe_eamt1"));
                if (fieldNames.Contains("wpe_eamt2")) fields_Required.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("wpe_eamt2"), "wpe_eamt2"));
                if (fieldNames.Contains("wpe_eamt3")) fields_Required.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("wpe_eamt3"), "wpe_eamt3"));
                if (fieldNames.Contains("wpe_eamt4")) fields_Required.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("wpe_eamt4"), "wpe_eamt4"));
                if (fieldNames.Contains("wpe_eamt5")) fields_Required.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("wpe_eamt5"), "wpe_eamt5"));
                if (fieldNames.Contains("wpe_eamt6")) fields_Required.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("wpe_eamt6"), "wpe_eamt6"));
                if (fieldNames.Contains("wpe_eamt7")) fields_Required.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("wpe_eamt7"), "wpe_eamt7"));
                if (fieldNames.Contains("wpe_eamt8")) fields_Required.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("wpe_eamt8"), "wpe_eamt8"));
                if (fieldNames.Contains("wpe_eamt9")) fields_Required.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("wpe_eamt9"), "wpe_eamt9"));
                if (fieldNames.Contains("wpe_eamt10")) fields_Required.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("wpe_eamt10"), "wpe_eamt10"));
                if (fieldNames.Contains("wpe_eamt11")) fields_Required.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("wpe_eamt11"), "wpe_eamt11"));
                if (fieldNames.Contains("wpe_eamt12")) fields_Required.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("wpe_eamt12"), "wpe_eamt12"));
                #endregion

                // Because fields_Required does not depend on any rule, this test is true whenever
                // any of its columns exist. The scan then reads every row even if all the rules it
                // serves are disabled, and each switch case skips its own work.
                if (fields_Decimal.Count > 0 || fields_Date.Count > 0 || fields_Required.Count > 0)
                {
                    // Only query database when there are checks required....
                    #region Check for invalid values
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    // This key is paired with the LogEndTime call after the reader is closed. Both
                    // calls use the same literal, so renaming one means renaming the other.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.wp32ea,Summary,Invalid values");

                    // A single pass over every row and column feeds all the per-row checks. The
                    // trailing arguments name the table and repeat the empty string that was
                    // passed to GetAllFieldNames.
                    var sqlReader = Database.GetDataReader("SELECT * FROM [wp32ea]", "wp32ea", "");
                    // A null reader skips the whole scan without a message, but the LogEndTime
                    // call below still runs, so the timing pair stays balanced.
                    if (sqlReader != null)
                    {
                        // batchRecordCount counts decimal-column reads, not rows, and wraps at
                        // 100000.
                        int batchRecordCount = 0;
                        // dataEntered starts true and is only ever set to false in this method.
                        // The first issue reported through a path that clears it is logged with
                        // true, and every later one in the whole scan is logged with false. The
                        // date checks pass a literal true and leave it unchanged.
                        var dataEntered = true;
                        // batchCount numbers the progress messages, and it keeps rising for the
                        // whole scan instead of being reset.
                        int batchCount = 0;
                        // Declared outside the loops, so the one variable receives every decimal
                        // read of every row.
                        string currentValue = string.Empty;

                        // Cancellation is checked before each row, so a cancelled run stops
                        // between rows rather than part-way through one, and the reader is still
                        // closed after the loop.
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && sqlReader.Read())
                        {
                            // Recreated for each row, this list collects decimal columns whose
                            // read raised InvalidOperationException. The required-field loop skips
                            // those names, so a value that already failed is not read and reported
                            // again for the same row.
                            List<string> fieldNamesWithErrors = new List<string>();
                            // The decimal reads come first in each row, because their failures
                            // decide which columns the required-field checks skip further down.
                            foreach (var decimalFieldName in fields_Decimal)
                            {
                                try
                                {
                                    // The value is fetched by name and turned into text. The check
                                    // rests on whether this read throws, since the text itself is
                                    // not inspected afterwards.
                                    currentValue = sqlReader[decimalFieldName].ToString();
                                }
                                catch (System.InvalidOperationException invalidOpExcep)
                                {
                                    // A decimal too large for the provider's type surfaces as an
                                    // InvalidOperationException whose message begins with this
                                    // text, and it gets a size-specific explanation. Any other
                                    // InvalidOperationException reports its own message. The match
                                    // is on message text, so it applies only while the provider's
                                    // wording begins exactly this way.
                                    if (invalidOpExcep.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("wp32ea", sqlReader, "Cannot read value from 'wp32ea." + decimalFieldName + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Unique ID", dataEntered);
                                    else
                                        HealthCheckerFeedback.LogTableError("wp32ea", sqlReader, "Cannot read value from 'wp32ea." + decimalFieldName + "'. Reason: " + invalidOpExcep.Message + ".", "id", "Unique ID", dataEntered);
                                    // Only this catch records the column in fieldNamesWithErrors.
                                    // A failure caught by the general handler below is logged, but
                                    // the column still goes through its range checks later in the
                                    // same row.
                                    fieldNamesWithErrors.Add(decimalFieldName);
                                    dataEntered = false;
                                }
                                catch (System.Exception generalException)
                                {
                                    // Any other exception type is reported with its own message,
                                    // and dataEntered is cleared the same way, but the column is
                                    // not added to fieldNamesWithErrors.
                                    HealthCheckerFeedback.LogTableError("wp32ea", sqlReader, "Cannot read value from 'wp32ea." + decimalFieldName + "'. Reason: " + generalException.Message + ".", "id", "Unique ID", dataEntered);
                                    dataEntered = false;
                                }

                                // The counter rises once per decimal column read, whether or not
                                // the read failed. With all 13 decimal columns present, a row
                                // makes 13 reads, so the count reaches 100000 during row 7693
                                // (7692 × 13 = 99996, plus 4) and the first batch message appears
                                // then. With no decimal columns, no batch message is ever written.
                                batchRecordCount += 1;
                                // On reaching exactly 100000 the counter restarts at 0, so a
                                // message is written on every 100000th read, numbered 1, 2, 3 and
                                // so on by batchCount.
                                if (batchRecordCount == 100000)
                                {
                                    batchCount += 1;
                                    HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", batchCount));
                                    batchRecordCount = 0;
                                }
                            }

                            // Each date entry is read by the ordinal stored with it, for every
                            // row, whatever the decimal reads above produced.
                            foreach (var dateField in fields_Date)
                            {
                                // Null dates are skipped. A date is reported only when its year is
                                // below 1899: for example, 31/12/1898 is reported and 01/01/1899
                                // is not.
                                if (!sqlReader.IsDBNull(dateField.Key) && sqlReader.GetDateTime(dateField.Key).Year < 1899)
                                {
                                    var dt = sqlReader.GetDateTime(dateField.Key);
                                    // Years below 1753 give an error and years 1753 to 1898 give a
                                    // warning, so a date in 1700 gets the error text and one in
                                    // 1850 the 'Suspect date' warning. 1753 is the earliest year
                                    // SQL Server's datetime type accepts, which is the limit the
                                    // error message quotes.
                                    if (dt.Year < 1753)
                                        HealthCheckerFeedback.LogTableError("wp32ea", sqlReader, "Invalid date '" + dt.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("wp32ea", sqlReader, "Suspect date '" + dt.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                }
                            }

                            // A row counts as existing only when a state column exists and its
                            // value, as text, is "2". The Contains test comes first, so a table
                            // without state never indexes a missing column. This flag turns the
                            // empty-value reports below from errors into warnings.
                            bool existingRecord = fieldNames.Contains("state") && sqlReader["state"].ToString() == "2";

                            // Each entry keeps the ordinal taken from fieldNames, so every case
                            // reads by position rather than by name.
                            foreach (var requiredFieldValue in fields_Required)
                            {
                                // A column that failed to read as a decimal in this row is skipped
                                // entirely, including its empty check or its range checks.
                                if (!fieldNamesWithErrors.Contains(requiredFieldValue.Value))
                                {
                                    // DoCheckRule is called inside each case, so it runs once per
                                    // applicable column for every row scanned rather than once for
                                    // the table.
                                    switch (requiredFieldValue.Value)
                                    {
                                        // id is tested both here and in the decimal read loop, so
                                        // a read failure on id there removes this empty check for
                                        // that row.
                                        case "id":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckRequiredFieldIsEmpty))
                                            {
                                                // Operator precedence makes this null || (zero &&
                                                // !IsPreMigrationHealthCheck). A null id is always
                                                // reported, while an id of 0 is reported only
                                                // outside a pre-migration check, so an id of 0
                                                // during a pre-migration check passes.
                                                if (sqlReader.IsDBNull(requiredFieldValue.Key) || sqlReader.GetInt32Safe(requiredFieldValue.Key) == 0 && !IsPreMigrationHealthCheck)
                                                {
                                                    // The same text becomes a warning when the row's
                                                    // state is "2" and an error otherwise, and in both
                                                    // cases dataEntered is cleared afterwards.
                                                    if (existingRecord)
                                                        HealthCheckerFeedback.LogTableWarning("wp32ea", sqlReader, "Field 'wp32ea.id' value is empty but should have a value", "id", "Unique ID", dataEntered);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("wp32ea", sqlReader, "Field 'wp32ea.id' value is empty but should have a value", "id", "Unique ID", dataEntered);
                                                    dataEntered = false;
                                                }
                                            }
                                            break;
                                        // Same warning-or-error split as id, applied to
                                        // datecreated.
                                        case "datecreated":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckRequiredFieldIsEmpty))
                                            {
                                                // A null datecreated, or one equal to
                                                // VariantBlankDate, counts as empty. Any other date
                                                // passes here, including very old dates, which the
                                                // date loop has already handled.
                                                if (sqlReader.IsDBNull(requiredFieldValue.Key) || sqlReader.GetDateTime(requiredFieldValue.Key) == VariantBlankDate)
                                                {
                                                    if (existingRecord)
                                                        HealthCheckerFeedback.LogTableWarning("wp32ea", sqlReader, "Field 'wp32ea.datecreated' value is empty but should have a value", "id", "Unique ID", dataEntered);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("wp32ea", sqlReader, "Field 'wp32ea.datecreated' value is empty but should have a value", "id", "Unique ID", dataEntered);
                                                    dataEntered = false;
                                                }
                                            }
                                            break;
                                        // Same empty test as datecreated, applied to datemodified.
                                        // Unlike id, neither date case depends on
                                        // IsPreMigrationHealthCheck.
                                        case "datemodified":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckRequiredFieldIsEmpty))
                                            {
                                                if (sqlReader.IsDBNull(requiredFieldValue.Key) || sqlReader.GetDateTime(requiredFieldValue.Key) == VariantBlankDate)
                                                {
                                                    if (existingRecord)
                                                        HealthCheckerFeedback.LogTableWarning("wp32ea", sqlReader, "Field 'wp32ea.datemodified' value is empty but should have a value", "id", "Unique ID", dataEntered);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("wp32ea", sqlReader, "Field 'wp32ea.datemodified' value is empty but should have a value", "id", "Unique ID", dataEntered);
                                                    dataEntered = false;
                                                }
                                            }
                                            break;
                                        // A null state converts to an empty string in the
                                        // existingRecord test and a 0 state to "0", so neither is
                                        // an existing record, and both are logged as errors rather
                                        // than warnings.
                                        case "state":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckRequiredFieldIsEmpty))
                                            {
                                                // state counts as empty when it is null or when
                                                // GetInt16Safe reads it as 0.
                                                if (sqlReader.IsDBNull(requiredFieldValue.Key) || sqlReader.GetInt16Safe(requiredFieldValue.Key) == 0)
                                                {
                                                    if (existingRecord)
                                                        HealthCheckerFeedback.LogTableWarning("wp32ea", sqlReader, "Field 'wp32ea.state' value is empty but should have a value", "id", "Unique ID", dataEntered);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("wp32ea", sqlReader, "Field 'wp32ea.state' value is empty but should have a value", "id", "Unique ID", dataEntered);
                                                    dataEntered = false;
                                                }
                                            }
                                            break;
                                        // All twelve amount cases repeat the same two optional
                                        // checks and differ only in the column name: a lower bound
                                        // of -99999999999 and an upper bound of 999999999999. The
                                        // bounds are not mirror images, since the lower one has
                                        // eleven nines and the upper one twelve.
                                        case "wpe_eamt1":
                                            // Under this rule only values below -99999999999 are
                                            // reported. -5 and -99999999999 itself produce
                                            // nothing, while -100000000000 gives a warning.
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckForNegativeValues))
                                            {
                                                // Null amounts are skipped by both checks, so a
                                                // missing amount is never flagged in these cases.
                                                if (!sqlReader.IsDBNull(requiredFieldValue.Key))
                                                {
                                                    // fieldValue is used for the zero test and the
                                                    // message text, while the comparison itself is made
                                                    // by FieldValueIsLess on the reader at the same
                                                    // ordinal.
                                                    var fieldValue = sqlReader.GetDecimalSafe(requiredFieldValue.Key);
                                                    // The literal is beyond int range and so is a long
                                                    // before the cast, and the cast makes it a decimal
                                                    // like fieldValue.
                                                    var fieldValueExpected = (decimal)-99999999999;
                                                    // A value of 0 short-circuits the test, so
                                                    // FieldValueIsLess is not called for it. A hit is
                                                    // logged as a warning, never an error, and clears
                                                    // dataEntered.
                                                    if (fieldValue != 0 && sqlReader.FieldValueIsLess(requiredFieldValue.Key, fieldValueExpected))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wp32ea", sqlReader, string.Format("Field 'wp32ea.wpe_eamt1' value '{0}' is less than the expected minimum value '-99999999999' for this field", fieldValue), "id", "Unique ID", dataEntered);
                                                        dataEntered = false;
                                                    }
                                                }
                                            }
                                            // The upper-bound check runs on its own and reads the
                                            // value again. With both rules enabled, one value is
                                            // tested twice but can fail at most one bound.
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckFieldValueExceedsMaximumTypeValue))
                                            {
                                                if (!sqlReader.IsDBNull(requiredFieldValue.Key))
                                                {
                                                    var fieldValue = sqlReader.GetDecimalSafe(requiredFieldValue.Key);
                                                    var fieldValueExpected = (decimal)999999999999;
                                                    // For example, 1000000000000 exceeds 999999999999
                                                    // and is logged as a warning, while 999999999999
                                                    // itself passes.
                                                    if (fieldValue != 0 && sqlReader.FieldValueIsGreater(requiredFieldValue.Key, fieldValueExpected))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wp32ea", sqlReader, string.Format("Field 'wp32ea.wpe_eamt1' value '{0}' is greater than the expected maximum value '999999999999' for this field", fieldValue), "id", "Unique ID", dataEntered);
                                                        dataEntered = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // wpe_eamt2 uses exactly the wpe_eamt1 logic. Each limit
                                        // appears both as a decimal literal and inside the message
                                        // string, so changing a limit means editing both places in
                                        // every amount case.
                                        case "wpe_eamt2":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckForNegativeValues))
                                            {
                                                if (!sqlReader.IsDBNull(requiredFieldValue.Key))
                                                {
                                                    var fieldValue = sqlReader.GetDecimalSafe(requiredFieldValue.Key);
                                                    var fieldValueExpected = (decimal)-99999999999;
                                                    if (fieldValue != 0 && sqlReader.FieldValueIsLess(requiredFieldValue.Key, fieldValueExpected))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wp32ea", sqlReader, string.Format("Field 'wp32ea.wpe_eamt2' value '{0}' is less than the expected minimum value '-99999999999' for this field", fieldValue), "id", "Unique ID", dataEntered);
                                                        dataEntered = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckFieldValueExceedsMaximumTypeValue))
                                            {
                                                if (!sqlReader.IsDBNull(requiredFieldValue.Key))
                                                {
                                                    var fieldValue = sqlReader.GetDecimalSafe(requiredFieldValue.Key);
                                                    var fieldValueExpected = (decimal)999999999999;
                                                    if (fieldValue != 0 && sqlReader.FieldValueIsGreater(requiredFieldValue.Key, fieldValueExpected))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wp32ea", sqlReader, string.Format("Field 'wp32ea.wpe_eamt2' value '{0}' is greater than the expected maximum value '999999999999' for this field", fieldValue), "id", "Unique ID", dataEntered);
                                                        dataEntered = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // wpe_eamt3 repeats the same pair of checks, so a row can
                                        // produce up to twelve such warnings, one per amount
                                        // column, when every amount is beyond a bound.
                                        case "wpe_eamt3":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckForNegativeValues))
                                            {
                                                if (!sqlReader.IsDBNull(requiredFieldValue.Key))
                                                {
                                                    var fieldValue = sqlReader.GetDecimalSafe(requiredFieldValue.Key);
                                                    var fieldValueExpected = (decimal)-99999999999;
                                                    if (fieldValue != 0 && sqlReader.FieldValueIsLess(requiredFieldValue.Key, fieldValueExpected))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wp32ea", sqlReader, string.Format("Field 'wp32ea.wpe_eamt3' value '{0}' is less than the expected minimum value '-99999999999' for this field", fieldValue), "id", "Unique ID", dataEntered);
                                                        dataEntered = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckFieldValueExceedsMaximumTypeValue))
                                            {
                                                if (!sqlReader.IsDBNull(requiredFieldValue.Key))
                                                {
                                                    var fieldValue = sqlReader.GetDecimalSafe(requiredFieldValue.Key);
                                                    var fieldValueExpected = (decimal)999999999999;
                                                    if (fieldValue != 0 && sqlReader.FieldValueIsGreater(requiredFieldValue.Key, fieldValueExpected))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wp32ea", sqlReader, string.Format("Field 'wp32ea.wpe_eamt3' value '{0}' is greater than the expected maximum value '999999999999' for this field", fieldValue), "id", "Unique ID", dataEntered);
                                                        dataEntered = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // wpe_eamt4 follows the same pattern. The switch has no
                                        // default, so a column added to fields_Required without
                                        // its own case is listed but never checked.
                                        case "wpe_eamt4":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckForNegativeValues))
                                            {
                                                if (!sqlReader.IsDBNull(requiredFieldValue.Key))
                                                {
                                                    var fieldValue = sqlReader.GetDecimalSafe(requiredFieldValue.Key);
                                                    var fieldValueExpected = (decimal)-99999999999;
                                                    if (fieldValue != 0 && sqlReader.FieldValueIsLess(requiredFieldValue.Key, fieldValueExpected))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wp32ea", sqlReader, string.Format("Field 'wp32ea.wpe_eamt4' value '{0}' is less than the expected minimum value '-99999999999' for this field", fieldValue), "id", "Unique ID", dataEntered);
                                                        dataEntered = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckFieldValueExceedsMaximumTypeValue))
                                            {
                                                if (!sqlReader.IsDBNull(requiredFieldValue.Key))
                                                {
                                                    var fieldValue = sqlReader.GetDecimalSafe(requiredFieldValue.Key);
                                                    var fieldValueExpected = (decimal)999999999999;
                                                    if (fieldValue != 0 && sqlReader.FieldValueIsGreater(requiredFieldValue.Key, fieldValueExpected))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wp32ea", sqlReader, string.Format("Field 'wp32ea.wpe_eamt4' value '{0}' is greater than the expected maximum value '999999999999' for this field", fieldValue), "id", "Unique ID", dataEntered);
                                                        dataEntered = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "wpe_eamt5":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckForNegativeValues))
                                            {
                                                if (!sqlReader.IsDBNull(requiredFieldValue.Key))
                                                {
                                                    var fieldValue = sqlReader.GetDecimalSafe(requiredFieldValue.Key);
                                                    var fieldValueExpected = (decimal)-99999999999;
                                                    if (fieldValue != 0 && sqlReader.FieldValueIsLess(requiredFieldValue.Key, fieldValueExpected))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wp32ea", sqlReader, string.Format("Field 'wp32ea.wpe_eamt5' value '{0}' is less than the expected minimum value '-99999999999' for this field", fieldValue), "id", "Unique ID", dataEntered);
                                                        dataEntered = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckFieldValueExceedsMaximumTypeValue))
                                            {
                                                if (!sqlReader.IsDBNull(requiredFieldValue.Key))
                                                {
                                                    var fieldValue = sqlReader.GetDecimalSafe(requiredFieldValue.Key);
                                                    var fieldValueExpected = (decimal)999999999999;
                                                    if (fieldValue != 0 && sqlReader.FieldValueIsGreater(requiredFieldValue.Key, fieldValueExpected))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wp32ea", sqlReader, string.Format("Field 'wp32ea.wpe_eamt5' value '{0}' is greater than the expected maximum value '999999999999' for this field", fieldValue), "id", "Unique ID", dataEntered);
                                                        dataEntered = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // wpe_eamt6 follows the same pattern, and its warnings
                                        // reuse the same "id" and "Unique ID" arguments as every
                                        // other message in the scan.
                                        case "wpe_eamt6":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckForNegativeValues))
                                            {
                                                if (!sqlReader.IsDBNull(requiredFieldValue.Key))
                                                {
                                                    var fieldValue = sqlReader.GetDecimalSafe(requiredFieldValue.Key);
                                                    var fieldValueExpected = (decimal)-99999999999;
                                                    if (fieldValue != 0 && sqlReader.FieldValueIsLess(requiredFieldValue.Key, fieldValueExpected))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wp32ea", sqlReader, string.Format("Field 'wp32ea.wpe_eamt6' value '{0}' is less than the expected minimum value '-99999999999' for this field", fieldValue), "id", "Unique ID", dataEntered);
                                                        dataEntered = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckFieldValueExceedsMaximumTypeValue))
                                            {
                                                if (!sqlReader.IsDBNull(requiredFieldValue.Key))
                                                {
                                                    var fieldValue = sqlReader.GetDecimalSafe(requiredFieldValue.Key);
                                                    var fieldValueExpected = (decimal)999999999999;
                                                    if (fieldValue != 0 && sqlReader.FieldValueIsGreater(requiredFieldValue.Key, fieldValueExpected))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wp32ea", sqlReader, string.Format("Field 'wp32ea.wpe_eamt6' value '{0}' is greater than the expected maximum value '999999999999' for this field", fieldValue), "id", "Unique ID", dataEntered);
                                                        dataEntered = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // wpe_eamt7 uses the same two bound checks. Both read with
                                        // GetDecimalSafe, and a read failure caught as
                                        // InvalidOperationException in the decimal loop keeps this
                                        // case from running for that row.
                                        case "wpe_eamt7":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckForNegativeValues))
                                            {
                                                if (!sqlReader.IsDBNull(requiredFieldValue.Key))
                                                {
                                                    var fieldValue = sqlReader.GetDecimalSafe(requiredFieldValue.Key);
                                                    var fieldValueExpected = (decimal)-99999999999;
                                                    if (fieldValue != 0 && sqlReader.FieldValueIsLess(requiredFieldValue.Key, fieldValueExpected))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wp32ea", sqlReader, string.Format("Field 'wp32ea.wpe_eamt7' value '{0}' is less than the expected minimum value '-99999999999' for this field", fieldValue), "id", "Unique ID", dataEntered);
                                                        dataEntered = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckFieldValueExceedsMaximumTypeValue))
                                            {
                                                if (!sqlReader.IsDBNull(requiredFieldValue.Key))
                                                {
                                                    var fieldValue = sqlReader.GetDecimalSafe(requiredFieldValue.Key);
                                                    var fieldValueExpected = (decimal)999999999999;
                                                    if (fieldValue != 0 && sqlReader.FieldValueIsGreater(requiredFieldValue.Key, fieldValueExpected))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wp32ea", sqlReader, string.Format("Field 'wp32ea.wpe_eamt7' value '{0}' is greater than the expected maximum value '999999999999' for this field", fieldValue), "id", "Unique ID", dataEntered);
                                                        dataEntered = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "wpe_eamt8":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckForNegativeValues))
                                            {
                                                if (!sqlReader.IsDBNull(requiredFieldValue.Key))
                                                {
                                                    var fieldValue = sqlReader.GetDecimalSafe(requiredFieldValue.Key);
                                                    var fieldValueExpected = (decimal)-99999999999;
                                                    if (fieldValue != 0 && sqlReader.FieldValueIsLess(requiredFieldValue.Key, fieldValueExpected))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wp32ea", sqlReader, string.Format("Field 'wp32ea.wpe_eamt8' value '{0}' is less than the expected minimum value '-99999999999' for this field", fieldValue), "id", "Unique ID", dataEntered);
                                                        dataEntered = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckFieldValueExceedsMaximumTypeValue))
                                            {
                                                if (!sqlReader.IsDBNull(requiredFieldValue.Key))
                                                {
                                                    var fieldValue = sqlReader.GetDecimalSafe(requiredFieldValue.Key);
                                                    var fieldValueExpected = (decimal)999999999999;
                                                    if (fieldValue != 0 && sqlReader.FieldValueIsGreater(requiredFieldValue.Key, fieldValueExpected))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wp32ea", sqlReader, string.Format("Field 'wp32ea.wpe_eamt8' value '{0}' is greater than the expected maximum value '999999999999' for this field", fieldValue), "id", "Unique ID", dataEntered);
                                                        dataEntered = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "wpe_eamt9":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckForNegativeValues))
                                            {
                                                if (!sqlReader.IsDBNull(requiredFieldValue.Key))
                                                {
                                                    var fieldValue = sqlReader.GetDecimalSafe(requiredFieldValue.Key);
                                                    var fieldValueExpected = (decimal)-99999999999;
                                                    if (fieldValue != 0 && sqlReader.FieldValueIsLess(requiredFieldValue.Key, fieldValueExpected))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wp32ea", sqlReader, string.Format("Field 'wp32ea.wpe_eamt9' value '{0}' is less than the expected minimum value '-99999999999' for this field", fieldValue), "id", "Unique ID", dataEntered);
                                                        dataEntered = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckFieldValueExceedsMaximumTypeValue))
                                            {
                                                if (!sqlReader.IsDBNull(requiredFieldValue.Key))
                                                {
                                                    var fieldValue = sqlReader.GetDecimalSafe(requiredFieldValue.Key);
                                                    var fieldValueExpected = (decimal)999999999999;
                                                    if (fieldValue != 0 && sqlReader.FieldValueIsGreater(requiredFieldValue.Key, fieldValueExpected))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wp32ea", sqlReader, string.Format("Field 'wp32ea.wpe_eamt9' value '{0}' is greater than the expected maximum value '999999999999' for this field", fieldValue), "id", "Unique ID", dataEntered);
                                                        dataEntered = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // The case labels must match the names added to
                                        // fields_Required exactly, since a C# switch on a string
                                        // compares it case-sensitively and ordinally.
                                        case "wpe_eamt10":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckForNegativeValues))
                                            {
                                                if (!sqlReader.IsDBNull(requiredFieldValue.Key))
                                                {
                                                    var fieldValue = sqlReader.GetDecimalSafe(requiredFieldValue.Key);
                                                    var fieldValueExpected = (decimal)-99999999999;
                                                    if (fieldValue != 0 && sqlReader.FieldValueIsLess(requiredFieldValue.Key, fieldValueExpected))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wp32ea", sqlReader, string.Format("Field 'wp32ea.wpe_eamt10' value '{0}' is less than the expected minimum value '-99999999999' for this field", fieldValue), "id", "Unique ID", dataEntered);
                                                        dataEntered = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckFieldValueExceedsMaximumTypeValue))
                                            {
                                                if (!sqlReader.IsDBNull(requiredFieldValue.Key))
                                                {
                                                    var fieldValue = sqlReader.GetDecimalSafe(requiredFieldValue.Key);
                                                    var fieldValueExpected = (decimal)999999999999;
                                                    if (fieldValue != 0 && sqlReader.FieldValueIsGreater(requiredFieldValue.Key, fieldValueExpected))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wp32ea", sqlReader, string.Format("Field 'wp32ea.wpe_eamt10' value '{0}' is greater than the expected maximum value '999999999999' for this field", fieldValue), "id", "Unique ID", dataEntered);
                                                        dataEntered = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "wpe_eamt11":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckForNegativeValues))
                                            {
                                                if (!sqlReader.IsDBNull(requiredFieldValue.Key))
                                                {
                                                    var fieldValue = sqlReader.GetDecimalSafe(requiredFieldValue.Key);
                                                    var fieldValueExpected = (decimal)-99999999999;
                                                    if (fieldValue != 0 && sqlReader.FieldValueIsLess(requiredFieldValue.Key, fieldValueExpected))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wp32ea", sqlReader, string.Format("Field 'wp32ea.wpe_eamt11' value '{0}' is less than the expected minimum value '-99999999999' for this field", fieldValue), "id", "Unique ID", dataEntered);
                                                        dataEntered = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckFieldValueExceedsMaximumTypeValue))
                                            {
                                                if (!sqlReader.IsDBNull(requiredFieldValue.Key))
                                                {
                                                    var fieldValue = sqlReader.GetDecimalSafe(requiredFieldValue.Key);
                                                    var fieldValueExpected = (decimal)999999999999;
                                                    if (fieldValue != 0 && sqlReader.FieldValueIsGreater(requiredFieldValue.Key, fieldValueExpected))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wp32ea", sqlReader, string.Format("Field 'wp32ea.wpe_eamt11' value '{0}' is greater than the expected maximum value '999999999999' for this field", fieldValue), "id", "Unique ID", dataEntered);
                                                        dataEntered = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // wpe_eamt12 is the last entry in fields_Required, so its
                                        // checks finish the row's work before the next Read.
                                        case "wpe_eamt12":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckForNegativeValues))
                                            {
                                                if (!sqlReader.IsDBNull(requiredFieldValue.Key))
                                                {
                                                    var fieldValue = sqlReader.GetDecimalSafe(requiredFieldValue.Key);
                                                    var fieldValueExpected = (decimal)-99999999999;
                                                    if (fieldValue != 0 && sqlReader.FieldValueIsLess(requiredFieldValue.Key, fieldValueExpected))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wp32ea", sqlReader, string.Format("Field 'wp32ea.wpe_eamt12' value '{0}' is less than the expected minimum value '-99999999999' for this field", fieldValue), "id", "Unique ID", dataEntered);
                                                        dataEntered = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckFieldValueExceedsMaximumTypeValue))
                                            {
                                                if (!sqlReader.IsDBNull(requiredFieldValue.Key))
                                                {
                                                    var fieldValue = sqlReader.GetDecimalSafe(requiredFieldValue.Key);
                                                    var fieldValueExpected = (decimal)999999999999;
                                                    if (fieldValue != 0 && sqlReader.FieldValueIsGreater(requiredFieldValue.Key, fieldValueExpected))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wp32ea", sqlReader, string.Format("Field 'wp32ea.wpe_eamt12' value '{0}' is greater than the expected maximum value '999999999999' for this field", fieldValue), "id", "Unique ID", dataEntered);
                                                        dataEntered = false;
                                                    }
                                                }
                                            }
                                            break;
                                    }
                                }
                            }
                        }

                        // The reader is closed after the last row, or after cancellation stops the
                        // loop, and before the duplicate query opens a second reader.
                        sqlReader.Close();
                        sqlReader = null;
                    }
                    // Called whether or not the reader could be opened, matching the LogStartTime
                    // call above.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.wp32ea,Summary,Invalid values");
                    #endregion
                }

                // The duplicate check does not depend on whether the invalid-values scan ran, only
                // on its own rule. Its timing pair is logged even when the conditions inside skip
                // the query.
                if (DoCheckRule(HealthCheckerRuleTypes.CheckForDuplicates))
                {
                    #region Check for duplicates
                    HealthCheckerFeedback.LogStartTime("DHC.Table.wp32ea,Summary,Duplicates");
                    // Cancellation is tested once here, so a run cancelled during the row scan
                    // skips the duplicate query as well.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck)
                    {
                        //  Only performed for existing companies
                        //  Only performed if the 'id' field exists
                        if (fieldNames.Contains("id"))
                        {
                            HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                            //  Check the 'id' field for duplicate values
                            var sqlReader = Database.GetDataReader("SELECT [id], count(*) FROM [wp32ea] GROUP BY [id] HAVING count(*) > 1", "wp32ea", "");
                            // The query returns one row per id value that occurs more than once,
                            // so a table with no duplicates yields no rows and no messages. Null
                            // ids, if any, form one group of their own under GROUP BY and are
                            // reported like any repeated value.
                            if (sqlReader != null)
                            {
                                int batchRecordCount = 0;
                                // Unlike the row scan, this loop does not test ProcessCancelled,
                                // so once it starts it reads every duplicate group.
                                while (sqlReader.Read())
                                {
                                    // The message quotes the repeated id through GetExpression on
                                    // the grouped row. The last argument is true for the first
                                    // group and then for every 100000th group after it: groups 1
                                    // and 100001 pass true, and groups 2 to 100000 pass false.
                                    // Every group is logged as an error, since this query carries
                                    // no state column to soften it to a warning.
                                    HealthCheckerFeedback.LogTableError("wp32ea", sqlReader, "Duplicate values '" + sqlReader.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Unique ID", batchRecordCount == 0);

                                    batchRecordCount += 1;
                                    // Reset to 0 after the 100000th group, so the next group is
                                    // logged with true again. No progress message is written here,
                                    // unlike in the row scan.
                                    if (batchRecordCount == 100000)
                                        batchRecordCount = 0;
                                }

                                // Closed before LogEndTime, so the timing covers the full read of
                                // the duplicate groups.
                                sqlReader.Close();
                                sqlReader = null;
                            }
                        }
                    }
                    // Paired with the LogStartTime call at the start of this block, and reached
                    // whether or not the query ran.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.wp32ea,Summary,Duplicates");
                    #endregion
                }
            }
            // Reached on every call, including when wp32ea does not exist, and closes the phase
            // opened at the top.
            HealthCheckerFeedback.LogPhaseEnd();
        }
    }
}
