/*
 * Checks the zwximsdd table in three passes and reports problems through HealthCheckerFeedback.
 * The first pass scans every row for unreadable values, very old dates, empty required values and
 * out-of-range numbers. The second is a grouped query for repeated id values. The third is a left
 * join that finds rows whose zsd_parent matches no id in zwximsdh. A check runs only when its rule
 * is enabled through DoCheckRule and its column exists. The passes share the partial class's
 * Database, IsPreMigrationHealthCheck and VariantBlankDate members, and they stop early once
 * Result.ProcessCancelled is set.
 */
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using System.Data.SqlClient;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    internal partial class SqlServerCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        /// <summary>
        /// Runs the enabled checks for zwximsdd in a fixed order: the row scan first, then
        /// duplicates, then orphans. It returns nothing. Every finding is logged to
        /// HealthCheckerFeedback as a table error or warning keyed by the id column under the label
        /// Unique ID.
        /// </summary>
        private void ValidateTable_zwximsdd()
        {
            // Opens the logging phase for this table. The LogPhaseEnd call at the bottom closes it
            // whether or not the table exists.
            HealthCheckerFeedback.LogPhaseStart("Table zwximsdd","zwximsdd","PWX Order Detail");

            // A missing table is not reported as a problem here. All checks are skipped and only
            // the phase start and end are logged.
            if (Database.DoesTableExist("zwximsdd"))
            {
                // This column list decides what runs below. A column is checked only if its name
                // is in this array, so a table that lacks some columns is scanned without reader
                // lookups on absent names. Matching uses LINQ Contains on strings, which is an
                // exact, case-sensitive comparison.
                string[] fields = Database.GetAllFieldNames("zwximsdd", "");

                // These columns are read as text in each row only to find values the reader cannot
                // convert. A column that fails here is left out of the required-value and range
                // checks for that row.
                List<string> invalidValueChecks = new List<string>();
                // A column is added only when the CheckInvalidValue rule is on and the column
                // exists. With the rule off this list stays empty and no unreadable-value reads
                // are made.
                if (DoCheckRule(HealthCheckerRuleTypes.CheckInvalidValue) && fields.Contains("id")) invalidValueChecks.Add("id");
                if (DoCheckRule(HealthCheckerRuleTypes.CheckInvalidValue) && fields.Contains("zsd_parent")) invalidValueChecks.Add("zsd_parent");
                if (DoCheckRule(HealthCheckerRuleTypes.CheckInvalidValue) && fields.Contains("zsd_quan")) invalidValueChecks.Add("zsd_quan");
                if (DoCheckRule(HealthCheckerRuleTypes.CheckInvalidValue) && fields.Contains("zsd_qtdps")) invalidValueChecks.Add("zsd_qtdps");
                if (DoCheckRule(HealthCheckerRuleTypes.CheckInvalidValue) && fields.Contains("zsd_price")) invalidValueChecks.Add("zsd_price");
                if (DoCheckRule(HealthCheckerRuleTypes.CheckInvalidValue) && fields.Contains("zsd_prdps")) invalidValueChecks.Add("zsd_prdps");
                if (DoCheckRule(HealthCheckerRuleTypes.CheckInvalidValue) && fields.Contains("zsd_excvat")) invalidValueChecks.Add("zsd_excvat");
                if (DoCheckRule(HealthCheckerRuleTypes.CheckInvalidValue) && fields.Contains("zsd_valdps")) invalidValueChecks.Add("zsd_valdps");
                if (DoCheckRule(HealthCheckerRuleTypes.CheckInvalidValue) && fields.Contains("zsd_factor")) invalidValueChecks.Add("zsd_factor");


                // Each date column is paired with its position in fields. That position is later
                // used as the column ordinal of the SELECT * reader, so the checks rely on
                // GetAllFieldNames listing columns in the same order the query returns them.
                List<KeyValuePair<int, string>> invalidDateChecks = new List<KeyValuePair<int, string>>();
                // The GetArrayIndex result becomes the key passed to IsDBNull and GetDateTime
                // during the scan.
                if (DoCheckRule(HealthCheckerRuleTypes.CheckInvalidDateValue) && fields.Contains("datecreated")) invalidDateChecks.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datecreated"), "datecreated"));
                if (DoCheckRule(HealthCheckerRuleTypes.CheckInvalidDateValue) && fields.Contains("datemodified")) invalidDateChecks.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datemodified"), "datemodified"));
                if (DoCheckRule(HealthCheckerRuleTypes.CheckInvalidDateValue) && fields.Contains("sq_crdate")) invalidDateChecks.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("sq_crdate"), "sq_crdate"));


                // Unlike the two lists above, this one is built from column presence alone, with
                // no rule test. Each switch case below tests its own rule per row instead. id,
                // datecreated, datemodified and state get the empty-value test, and the zsd_
                // numeric columns get the minimum and maximum tests.
                List<KeyValuePair<int, string>> requiredValue = new List<KeyValuePair<int, string>>();
                if (fields.Contains("id")) requiredValue.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("id"), "id"));
                if (fields.Contains("datecreated")) requiredValue.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datecreated"), "datecreated"));
                if (fields.Contains("datemodified")) requiredValue.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datemodified"), "datemodified"));
                if (fields.Contains("state")) requiredValue.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("state"), "state"));
                if (fields.Contains("zsd_quan")) requiredValue.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("zsd_quan"), "zsd_quan"));
                if (fields.Contains("zsd_qtdps")) requiredValue.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("zsd_qtdps"), "zsd_qtdps"));
                if (fields.Contains("zsd_price")) requiredValue.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("zsd_price"), "zsd_price"));
                if (fields.Contains("zsd_prdps")) requiredValue.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("zsd_prdps"), "zsd_prdps"));
                if (fields.Contains("zsd_excvat")) requiredValue.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("zsd_excvat"), "zsd_excvat"));
                if (fields.Contains("zsd_valdps")) requiredValue.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("zsd_valdps"), "zsd_valdps"));
                if (fields.Contains("zsd_factor")) requiredValue.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("zsd_factor"), "zsd_factor"));


                // The scan is skipped only when all three lists are empty. Because requiredValue
                // depends only on which columns exist, the scan still runs when every rule is off.
                // In that case each case's rule test fails and no issue is logged.
                if (invalidValueChecks.Count > 0 || invalidDateChecks.Count > 0 || requiredValue.Count > 0)
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    // The same label string is passed to LogEndTime after the scan, which brackets
                    // the timing of this pass.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.zwximsdd,Summary,Invalid values");
                    // This is one forward-only pass over every row and column of the table. A null
                    // reader skips the scan, but the end time below is still logged.
                    var dataReader = Database.GetDataReader("SELECT * FROM [zwximsdd]", "zwximsdd", "");
                    if (dataReader != null)
                    {
                        // counter counts individual column reads in the unreadable-value loop, not
                        // rows, and wraps at 100000 to emit a numbered batch message. With nine
                        // columns checked per row, the first message appears while reading row
                        // 11112, since 9 × 11111 = 99999. If invalidValueChecks is empty, no batch
                        // message ever appears.
                        int counter = 0;
                        // headerCreated stays true until the first issue from this scan is logged,
                        // and every logging call after that passes false. The date checks pass a
                        // literal true and leave this flag unchanged.
                        bool headerCreated = true;
                        int phaseCounter = 0;
                        // tempValue is only an assignment target. Calling ToString on the read
                        // value is what exposes a conversion failure as an exception.
                        string tempValue = string.Empty;
                        // Cancellation is tested before each row, so a cancelled run stops between
                        // rows and still reaches the Close call after the loop.
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && dataReader.Read())
                        {
                            // This list is reset for every row, so a column that could not be read
                            // in one row is checked normally in the next.
                            List<string> ignoreInvalidValue = new List<string>();
                            foreach (string checkField in invalidValueChecks)
                            {
                                try
                                {
                                    tempValue = dataReader[checkField].ToString();
                                }
                                catch (InvalidOperationException ex)
                                {
                                    // Messages starting with this text get a plainer explanation
                                    // that the stored value is too large for the field. Any other
                                    // InvalidOperationException reports its own message.
                                    if (ex.Message.StartsWith("The provider could not determine the Decimal value")) HealthCheckerFeedback.LogTableError("zwximsdd", dataReader, "Cannot read value from 'zwximsdd." + checkField + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.","id", "Unique ID", headerCreated);
                                    else HealthCheckerFeedback.LogTableError("zwximsdd", dataReader, "Cannot read value from 'zwximsdd." + checkField + "'. Reason: " + ex.Message + ".", "id", "Unique ID", headerCreated);

                                    // Marks the column so that the required-value and range checks
                                    // skip it for this row and do not read the same bad value
                                    // again.
                                    ignoreInvalidValue.Add(checkField);
                                    headerCreated = false;
                                }
                                catch (Exception ex)
                                {
                                    // Exceptions of other types are logged the same way, but the
                                    // column is not added to ignoreInvalidValue, so the later
                                    // checks still read it in this row.
                                    HealthCheckerFeedback.LogTableError("zwximsdd", dataReader, "Cannot read value from 'zwximsdd." + checkField + "'. Reason: " + ex.Message + ".", "id", "Unique ID", headerCreated);
                                    headerCreated = false;
                                }
                                // Every column attempt is counted, whether it succeeded or failed.
                                counter++;
                                if (counter == 100000)
                                {
                                    phaseCounter++;
                                    // This is a progress message only. counter restarts at zero,
                                    // while phaseCounter keeps rising for the whole scan.
                                    HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", phaseCounter));
                                    counter = 0;
                                }
                            }

                            // A date is examined only when it is not null and its year is earlier
                            // than 1899. A year below 1753, the lower bound of SQL Server's
                            // datetime type, is an error, and years 1753 to 1898 give a warning.
                            // For example, 1700 logs an error, 1850 logs a warning and 1950 logs
                            // nothing.
                            foreach (KeyValuePair<int, string> checkField in invalidDateChecks)
                            {
                                // The date is read by the ordinal taken from fields, and it is
                                // read twice: once for the year test and once for the message.
                                if (!dataReader.IsDBNull(checkField.Key) && dataReader.GetDateTime(checkField.Key).Year < 1899)
                                {
                                    DateTime fieldValue = dataReader.GetDateTime(checkField.Key);
                                    // The dd/MM/yyyy pattern fixes day-month-year order in the
                                    // message. The slash is replaced by the current culture's date
                                    // separator.
                                    if (fieldValue.Year < 1753) HealthCheckerFeedback.LogTableError("zwximsdd", dataReader, "Invalid date '" + fieldValue.ToString("dd/MM/yyyy") + "' in field '" + checkField.Value + "'. Cannot have a date prior to 01/01/1753.","id", "Unique ID", true);
                                    else HealthCheckerFeedback.LogTableWarning("zwximsdd", dataReader, "Suspect date '" + fieldValue.ToString("dd/MM/yyyy") + "' in field '" + checkField.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                }
                            }

                            // A row whose state column reads as the text 2 is treated as a draft
                            // recovery record. For such rows the empty-value findings for id,
                            // datecreated, datemodified and state become warnings instead of
                            // errors; the range checks are unaffected. Without a state column
                            // every row is treated as an ordinary record.
                            bool isDraftRecoveryRecord = fields.Contains("state") && dataReader["state"].ToString() == "2";

                            foreach (KeyValuePair<int, string> checkField in requiredValue)
                            {
                                // A column that failed to read in this row skips both its
                                // required-value and range checks.
                                if (!ignoreInvalidValue.Contains(checkField.Value))
                                {
                                    // Each case is guarded by its own rule, so a column's
                                    // empty-value, minimum and maximum tests can be switched on
                                    // and off independently.
                                    switch (checkField.Value)
                                    {
                                        case "id":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckInvalidRequiredValue))
                                            {
                                                // && binds before ||, so a null id is reported
                                                // whenever this rule runs, while an id of zero is
                                                // reported only outside a pre-migration check. For
                                                // example, id 0 during a pre-migration check passes,
                                                // but a null id is still logged.
                                                if (dataReader.IsDBNull(checkField.Key) || dataReader.GetInt32Safe(checkField.Key) == 0 && !IsPreMigrationHealthCheck)
                                                {
                                                    if (isDraftRecoveryRecord) HealthCheckerFeedback.LogTableWarning("zwximsdd", dataReader, "Field 'zwximsdd.id' value is empty but should have a value", "id", "Unique ID", headerCreated);
                                                    else HealthCheckerFeedback.LogTableError("zwximsdd", dataReader, "Field 'zwximsdd.id' value is empty but should have a value", "id", "Unique ID", headerCreated);
                                                    // The flag is cleared after warnings as well as
                                                    // errors, so a warning can be the issue that
                                                    // received the header flag.
                                                    headerCreated = false;
                                                }
                                            }
                                            break;
                                        case "datecreated":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckInvalidRequiredValue))
                                            {
                                                // Empty here means null or equal to
                                                // VariantBlankDate. Any other date passes this test,
                                                // including a very old one already flagged by the
                                                // date check above.
                                                if (dataReader.IsDBNull(checkField.Key) || dataReader.GetDateTime(checkField.Key) == VariantBlankDate)
                                                {
                                                    if (isDraftRecoveryRecord) HealthCheckerFeedback.LogTableWarning("zwximsdd", dataReader, "Field 'zwximsdd.datecreated' value is empty but should have a value", "id", "Unique ID", headerCreated);
                                                    else HealthCheckerFeedback.LogTableError("zwximsdd", dataReader, "Field 'zwximsdd.datecreated' value is empty but should have a value", "id", "Unique ID", headerCreated);
                                                    headerCreated = false;
                                                }
                                            }
                                            break;
                                        case "datemodified":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckInvalidRequiredValue))
                                            {
                                                // This uses the same empty test as datecreated: null
                                                // or equal to VariantBlankDate.
                                                if (dataReader.IsDBNull(checkField.Key) || dataReader.GetDateTime(checkField.Key) == VariantBlankDate)
                                                {
                                                    if (isDraftRecoveryRecord) HealthCheckerFeedback.LogTableWarning("zwximsdd", dataReader, "Field 'zwximsdd.datemodified' value is empty but should have a value", "id", "Unique ID", headerCreated);
                                                    else HealthCheckerFeedback.LogTableError("zwximsdd", dataReader, "Field 'zwximsdd.datemodified' value is empty but should have a value", "id", "Unique ID", headerCreated);
                                                    headerCreated = false;
                                                }
                                            }
                                            break;
                                        case "state":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckInvalidRequiredValue))
                                            {
                                                // state is read as a 16-bit integer, and null or
                                                // zero counts as empty.
                                                if (dataReader.IsDBNull(checkField.Key) || dataReader.GetInt16Safe(checkField.Key) == 0)
                                                {
                                                    if (isDraftRecoveryRecord) HealthCheckerFeedback.LogTableWarning("zwximsdd", dataReader, "Field 'zwximsdd.state' value is empty but should have a value", "id", "Unique ID", headerCreated);
                                                    else HealthCheckerFeedback.LogTableError("zwximsdd", dataReader, "Field 'zwximsdd.state' value is empty but should have a value", "id", "Unique ID", headerCreated);
                                                    headerCreated = false;
                                                }
                                            }
                                            break;
                                        case "zsd_quan":
                                            // Range checks skip null and zero, so a zero value is
                                            // never reported here. The comparison with the bound
                                            // is done by FieldValueIsLess on the column ordinal.
                                            // fieldValue from GetDecimalSafe serves only the zero
                                            // test and the message text. For example, -100000000
                                            // is below -99999999 and logs an error.
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckInvalidValue))
                                            {
                                            if(!dataReader.IsDBNull(checkField.Key))
                                                {
                                                decimal fieldValue = dataReader.GetDecimalSafe(checkField.Key);
                                                // The bound is repeated literally in the message
                                                // below, so the two must be changed together. The
                                                // allowed range for zsd_quan is -99999999 to
                                                // 999999999, which is wider on the positive side.
                                                decimal checkValue = new decimal(-99999999);
                                                if (fieldValue != 0 && dataReader.FieldValueIsLess(checkField.Key,checkValue))
                                                {
                                                    // The reported value comes from fieldValue,
                                                    // formatted by string.Format using the current
                                                    // culture.
                                                    HealthCheckerFeedback.LogTableError("zwximsdd", dataReader, string.Format("Field 'zwximsdd.zsd_quan' value '{0}' is less than the allowed minimum value '-99999999' that should be stored in the database field", fieldValue), "id", "Unique ID", headerCreated);
                                                    headerCreated = false;
                                                }
                                            }
                                            }
                                            // The maximum test is gated by a separate rule,
                                            // CheckInvalidLargestValue, and reads the value from
                                            // the reader again.
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckInvalidLargestValue))
                                            {
                                            if(!dataReader.IsDBNull(checkField.Key))
                                                {
                                                decimal fieldValue = dataReader.GetDecimalSafe(checkField.Key);
                                                // With this bound, a stored 1000000000 is reported
                                                // and 999999999 is not.
                                                decimal checkValue = new decimal(999999999);
                                                if (fieldValue != 0 && dataReader.FieldValueIsGreater(checkField.Key,checkValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("zwximsdd", dataReader, string.Format("Field 'zwximsdd.zsd_quan' value '{0}' is greater than the allowed maximum value '999999999' that should be stored in the database field", fieldValue), "id", "Unique ID", headerCreated);
                                                    headerCreated = false;
                                                }
                                            }
                                            }
                        break;
                                        case "zsd_qtdps":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckInvalidValue))
                                            {
                                            if(!dataReader.IsDBNull(checkField.Key))
                                                {
                                                decimal fieldValue = dataReader.GetDecimalSafe(checkField.Key);
                                                // new decimal() is zero, so any negative zsd_qtdps
                                                // is reported; for example, -1 logs an error. Zero
                                                // itself is excluded by the fieldValue != 0 test.
                                                decimal checkValue = new decimal();
                                                if (fieldValue != 0 && dataReader.FieldValueIsLess(checkField.Key,checkValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("zwximsdd", dataReader, string.Format("Field 'zwximsdd.zsd_qtdps' value '{0}' is less than the allowed minimum value '0' that should be stored in the database field", fieldValue), "id", "Unique ID", headerCreated);
                                                    headerCreated = false;
                                                }
                                            }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckInvalidLargestValue))
                                            {
                                            if(!dataReader.IsDBNull(checkField.Key))
                                                {
                                                decimal fieldValue = dataReader.GetDecimalSafe(checkField.Key);
                                                // The allowed range for zsd_qtdps is therefore 0 to
                                                // 9, and a stored 10 logs an error.
                                                decimal checkValue = new decimal(9);
                                                if (fieldValue != 0 && dataReader.FieldValueIsGreater(checkField.Key,checkValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("zwximsdd", dataReader, string.Format("Field 'zwximsdd.zsd_qtdps' value '{0}' is greater than the allowed maximum value '9' that should be stored in the database field", fieldValue), "id", "Unique ID", headerCreated);
                                                    headerCreated = false;
                                                }
                                            }
                                            }
                        break;
                                        case "zsd_price":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckInvalidValue))
                                            {
                                            if(!dataReader.IsDBNull(checkField.Key))
                                                {
                                                decimal fieldValue = dataReader.GetDecimalSafe(checkField.Key);
                                                // zsd_price allows values from -999999999 up to
                                                // 9999999999.
                                                decimal checkValue = new decimal(-999999999);
                                                if (fieldValue != 0 && dataReader.FieldValueIsLess(checkField.Key,checkValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("zwximsdd", dataReader, string.Format("Field 'zwximsdd.zsd_price' value '{0}' is less than the allowed minimum value '-999999999' that should be stored in the database field", fieldValue), "id", "Unique ID", headerCreated);
                                                    headerCreated = false;
                                                }
                                            }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckInvalidLargestValue))
                                            {
                                            if(!dataReader.IsDBNull(checkField.Key))
                                                {
                                                decimal fieldValue = dataReader.GetDecimalSafe(checkField.Key);
                                                // 9999999999 is outside the int range, so this call
                                                // binds to the long constructor of decimal, and the
                                                // value stays exact.
                                                decimal checkValue = new decimal(9999999999);
                                                if (fieldValue != 0 && dataReader.FieldValueIsGreater(checkField.Key,checkValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("zwximsdd", dataReader, string.Format("Field 'zwximsdd.zsd_price' value '{0}' is greater than the allowed maximum value '9999999999' that should be stored in the database field", fieldValue), "id", "Unique ID", headerCreated);
                                                    headerCreated = false;
                                                }
                                            }
                                            }
                        break;
                                        case "zsd_prdps":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckInvalidValue))
                                            {
                                            if(!dataReader.IsDBNull(checkField.Key))
                                                {
                                                decimal fieldValue = dataReader.GetDecimalSafe(checkField.Key);
                                                // zsd_prdps uses the same 0 to 9 range as zsd_qtdps.
                                                decimal checkValue = new decimal();
                                                if (fieldValue != 0 && dataReader.FieldValueIsLess(checkField.Key,checkValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("zwximsdd", dataReader, string.Format("Field 'zwximsdd.zsd_prdps' value '{0}' is less than the allowed minimum value '0' that should be stored in the database field", fieldValue), "id", "Unique ID", headerCreated);
                                                    headerCreated = false;
                                                }
                                            }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckInvalidLargestValue))
                                            {
                                            if(!dataReader.IsDBNull(checkField.Key))
                                                {
                                                decimal fieldValue = dataReader.GetDecimalSafe(checkField.Key);
                                                decimal checkValue = new decimal(9);
                                                if (fieldValue != 0 && dataReader.FieldValueIsGreater(checkField.Key,checkValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("zwximsdd", dataReader, string.Format("Field 'zwximsdd.zsd_prdps' value '{0}' is greater than the allowed maximum value '9' that should be stored in the database field", fieldValue), "id", "Unique ID", headerCreated);
                                                    headerCreated = false;
                                                }
                                            }
                                            }
                        break;
                                        case "zsd_excvat":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckInvalidValue))
                                            {
                                            if(!dataReader.IsDBNull(checkField.Key))
                                                {
                                                decimal fieldValue = dataReader.GetDecimalSafe(checkField.Key);
                                                // zsd_excvat uses the same bounds as zsd_price.
                                                decimal checkValue = new decimal(-999999999);
                                                if (fieldValue != 0 && dataReader.FieldValueIsLess(checkField.Key,checkValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("zwximsdd", dataReader, string.Format("Field 'zwximsdd.zsd_excvat' value '{0}' is less than the allowed minimum value '-999999999' that should be stored in the database field", fieldValue), "id", "Unique ID", headerCreated);
                                                    headerCreated = false;
                                                }
                                            }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckInvalidLargestValue))
                                            {
                                            if(!dataReader.IsDBNull(checkField.Key))
                                                {
                                                decimal fieldValue = dataReader.GetDecimalSafe(checkField.Key);
                                                decimal checkValue = new decimal(9999999999);
                                                if (fieldValue != 0 && dataReader.FieldValueIsGreater(checkField.Key,checkValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("zwximsdd", dataReader, string.Format("Field 'zwximsdd.zsd_excvat' value '{0}' is greater than the allowed maximum value '9999999999' that should be stored in the database field", fieldValue), "id", "Unique ID", headerCreated);
                                                    headerCreated = false;
                                                }
                                            }
                                            }
                        break;
                                        case "zsd_valdps":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckInvalidValue))
                                            {
                                            if(!dataReader.IsDBNull(checkField.Key))
                                                {
                                                decimal fieldValue = dataReader.GetDecimalSafe(checkField.Key);
                                                // zsd_valdps also uses the 0 to 9 range.
                                                decimal checkValue = new decimal();
                                                if (fieldValue != 0 && dataReader.FieldValueIsLess(checkField.Key,checkValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("zwximsdd", dataReader, string.Format("Field 'zwximsdd.zsd_valdps' value '{0}' is less than the allowed minimum value '0' that should be stored in the database field", fieldValue), "id", "Unique ID", headerCreated);
                                                    headerCreated = false;
                                                }
                                            }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckInvalidLargestValue))
                                            {
                                            if(!dataReader.IsDBNull(checkField.Key))
                                                {
                                                decimal fieldValue = dataReader.GetDecimalSafe(checkField.Key);
                                                decimal checkValue = new decimal(9);
                                                if (fieldValue != 0 && dataReader.FieldValueIsGreater(checkField.Key,checkValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("zwximsdd", dataReader, string.Format("Field 'zwximsdd.zsd_valdps' value '{0}' is greater than the allowed maximum value '9' that should be stored in the database field", fieldValue), "id", "Unique ID", headerCreated);
                                                    headerCreated = false;
                                                }
                                            }
                                            }
                        break;
                                        case "zsd_factor":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckInvalidValue))
                                            {
                                            if(!dataReader.IsDBNull(checkField.Key))
                                                {
                                                decimal fieldValue = dataReader.GetDecimalSafe(checkField.Key);
                                                // zsd_factor allows -99999 to 999999. For example,
                                                // 1000000 and -100000 each log an error, while 0 is
                                                // skipped.
                                                decimal checkValue = new decimal(-99999);
                                                if (fieldValue != 0 && dataReader.FieldValueIsLess(checkField.Key,checkValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("zwximsdd", dataReader, string.Format("Field 'zwximsdd.zsd_factor' value '{0}' is less than the allowed minimum value '-99999' that should be stored in the database field", fieldValue), "id", "Unique ID", headerCreated);
                                                    headerCreated = false;
                                                }
                                            }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckInvalidLargestValue))
                                            {
                                            if(!dataReader.IsDBNull(checkField.Key))
                                                {
                                                decimal fieldValue = dataReader.GetDecimalSafe(checkField.Key);
                                                decimal checkValue = new decimal(999999);
                                                if (fieldValue != 0 && dataReader.FieldValueIsGreater(checkField.Key,checkValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("zwximsdd", dataReader, string.Format("Field 'zwximsdd.zsd_factor' value '{0}' is greater than the allowed maximum value '999999' that should be stored in the database field", fieldValue), "id", "Unique ID", headerCreated);
                                                    headerCreated = false;
                                                }
                                            }
                                            }
                        break;
                                    }
                                }
                            }
                        }

                        // The reader is closed after the last row or after cancellation. The
                        // duplicate and orphan passes open their own readers afterwards.
                        dataReader.Close();
                        dataReader = null;
                    }
                    // The end time is logged even when no reader was returned.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.zwximsdd,Summary,Invalid values");
                }

                // In the duplicate pass the database does the grouping, so only repeated ids come
                // back rather than every row.
                if (DoCheckRule(HealthCheckerRuleTypes.CheckDuplicates))
                {
                    HealthCheckerFeedback.LogStartTime("DHC.Table.zwximsdd,Summary,Duplicates");
                    // This pass is skipped when the run is cancelled, during a pre-migration
                    // check, or when the table has no id column. The start and end times around it
                    // are logged either way.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && fields.Contains("id"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                        // The query returns one row per id value that occurs more than once. An id
                        // present three times gives one row and one error, not three. Several null
                        // ids also form a single group, since GROUP BY places nulls together.
                        var dataReader = Database.GetDataReader("SELECT [id], count(*) FROM [zwximsdd] GROUP BY [id] HAVING count(*) > 1", "zwximsdd", "");
                        // A null reader means nothing is reported for this pass.
                        if (dataReader != null)
                        {
                            int counter = 0;
                            // There is no cancellation test inside this loop, so once the query
                            // returns, every duplicate group is reported.
                            while (dataReader.Read())
                            {
                                // The reader holds only id and the count, so the error is logged
                                // against that grouped row. The last argument is true for the
                                // first row and again for row 100001, after counter wraps to zero.
                                HealthCheckerFeedback.LogTableError("zwximsdd", dataReader, "Duplicate values '" + dataReader.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Unique ID", counter == 0);
                                counter++;
                                if (counter == 100000) counter = 0;
                            }
                            dataReader.Close();
                            dataReader = null;
                        }
                    }
                    HealthCheckerFeedback.LogEndTime("DHC.Table.zwximsdd,Summary,Duplicates");
                }

                // The orphan pass finds zwximsdd rows whose zsd_parent does not match any id in
                // zwximsdh.
                if (DoCheckRule(HealthCheckerRuleTypes.CheckOrphans))
                {
                    // The block runs only when the run is not cancelled and the table has a
                    // zsd_parent column. Otherwise nothing in it runs.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && fields.Contains("zsd_parent"))
                    {
                        HealthCheckerFeedback.LogStartTime("DHC.Table.zwximsdd,zwximsdh,Orphans");
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");

                        // The parent table's columns are fetched to confirm it has an id column
                        // before joining on it. If it lacks one, the join is not attempted and
                        // only the end time is logged.
                        string[] relatedFields = Database.GetAllFieldNames("zwximsdh", "zwximsdd");

                        if (relatedFields.Contains("id"))
                        {
                            // The LEFT OUTER JOIN keeps every child row and leaves the parent
                            // columns null when nothing matches, so parent.id is null selects the
                            // unmatched children. A zsd_parent of 0 is excluded. A null zsd_parent
                            // is also excluded, because comparing null with 0 is not true. For
                            // example, a child with zsd_parent 17 and no parent id 17 is reported.
                            var dataReader = Database.GetDataReader("SELECT child.* FROM [zwximsdd] child LEFT OUTER JOIN [zwximsdh] parent on child.[zsd_parent] = parent.[id] where parent.[id] is null and (child.[zsd_parent] <> (0)) ", "zwximsdd", "");
                            if (dataReader != null)
                            {
                                int counter = 0;
                                while (dataReader.Read())
                                {
                                    // The message shows the unmatched key through
                                    // ToKeyDisplayText. The header flag follows the same counter
                                    // pattern as the duplicate pass.
                                    HealthCheckerFeedback.LogTableError("zwximsdd", dataReader, "Referential integrity issue. No matching record can be found in 'zwximsdh' for foreign key '" + dataReader["zsd_parent"].ToKeyDisplayText() + "'", "id", "Unique ID", counter == 0);
                                    counter++;
                                    if (counter == 100000) counter = 0;
                                }
                                dataReader.Close();
                                dataReader = null;
                            }
                        }
                        // This end time is logged even when the parent table had no id column and
                        // no query ran.
                        HealthCheckerFeedback.LogEndTime("DHC.Table.zwximsdd,zwximsdh,Orphans");
                    }
                    HealthCheckerFeedback.LogEndTime("DHC.Table.zwximsdd,Orphans");
                }
            }

            // Closes the phase opened at the start, whether or not the table exists.
            HealthCheckerFeedback.LogPhaseEnd();
        }
    }

}
