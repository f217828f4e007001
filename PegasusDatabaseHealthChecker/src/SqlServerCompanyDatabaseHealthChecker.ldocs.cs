/*
 * Checks the ldocs table of a SQL Server company database for bad stored values and logs what it
 * finds through HealthCheckerFeedback. It reads the table's column names and builds three lists of
 * columns to test, each gated by which rule types DoCheckRule enables. One forward-only reader
 * then streams every row through decimal-readability, old-date, blank-value and numeric-range
 * tests. A grouped query afterwards reports repeated id values. Each pass sits inside a
 * LogStartTime/LogEndTime pair, the whole method sits inside LogPhaseStart/LogPhaseEnd, and the
 * Result.ProcessCancelled flag is polled so a cancelled run stops early.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.Linq;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;
using System.ComponentModel.Composition;
using System.Data;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    partial class SqlServerCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        private void ValidateTable_ldocs()
        {
            // Opens the phase that LogPhaseEnd at the bottom closes. That call sits outside the
            // table-exists test, so the pair stays balanced even when ldocs is absent and nothing
            // else runs.
            HealthCheckerFeedback.LogPhaseStart("Table ldocs", "ldocs", "EDI Document Default");

            // Passed as the last argument of most LogTableError and LogTableWarning calls in the
            // row scan. It is set to true once before the loop and to false after each logged
            // problem. It is never reset per row, so only the first problem of the whole scan
            // receives true.
            bool invalidRecordFound;
            // Used only by the duplicate pass, where it counts logged duplicate rows to decide
            // which call gets a true final argument.
            int confirmed = 0;
            List<string> decimalFields;
            List<KeyValuePair<int, string>> dateFields;
            List<KeyValuePair<int, string>> requiredFields;

            // When the table does not exist, every check is skipped and only the phase start and
            // end are logged.
            if (Database.DoesTableExist("ldocs"))
            {
                // These names are the source of both the Contains tests and the GetArrayIndex
                // positions. The positions are later passed as ordinals to a reader opened with
                // SELECT *, so the checks rely on that reader returning columns in this same
                // order.
                string[] fieldnames = Database.GetAllFieldNames("ldocs", "");
                decimalFields = new List<string>();
                dateFields = new List<KeyValuePair<int, string>>();
                // Columns in decimalFields are only read with ToString in the scan. A failed read
                // shows that the provider cannot convert the stored value. They are gated on
                // FieldIsNotBlank, a different rule from the FieldIsNotBlankField rule used by the
                // blank checks below.
                if (DoCheckRule(rpm: HealthCheckerRuleTypes.FieldIsNotBlank) && fieldnames.Contains("id")) decimalFields.Add("id");
                if (DoCheckRule(rpm: HealthCheckerRuleTypes.FieldIsNotBlank) && fieldnames.Contains("ld_genno")) decimalFields.Add("ld_genno");
                if (DoCheckRule(rpm: HealthCheckerRuleTypes.FieldIsNotBlank) && fieldnames.Contains("ld_soost")) decimalFields.Add("ld_soost");
                if (DoCheckRule(rpm: HealthCheckerRuleTypes.FieldIsNotBlank) && fieldnames.Contains("ld_sooln")) decimalFields.Add("ld_sooln");
                if (DoCheckRule(rpm: HealthCheckerRuleTypes.FieldIsNotBlank) && fieldnames.Contains("ld_option")) decimalFields.Add("ld_option");
                if (DoCheckRule(rpm: HealthCheckerRuleTypes.FieldIsNotBlank) && fieldnames.Contains("ld_option2")) decimalFields.Add("ld_option2");
                if (DoCheckRule(rpm: HealthCheckerRuleTypes.FieldIsNotBlank) && fieldnames.Contains("ld_option3")) decimalFields.Add("ld_option3");
                // Each date entry pairs the column's position with its name, so the scan can test
                // the value by ordinal and still name the column in the message.
                if (DoCheckRule(rpm: HealthCheckerRuleTypes.FieldContainsInvalidDateTime) && fieldnames.Contains("datecreated")) dateFields.Add(new KeyValuePair<int, string>(fieldnames.GetArrayIndex("datecreated"), "datecreated"));
                if (DoCheckRule(rpm: HealthCheckerRuleTypes.FieldContainsInvalidDateTime) && fieldnames.Contains("datemodified")) dateFields.Add(new KeyValuePair<int, string>(fieldnames.GetArrayIndex("datemodified"), "datemodified"));
                if (DoCheckRule(rpm: HealthCheckerRuleTypes.FieldContainsInvalidDateTime) && fieldnames.Contains("ld_rdate")) dateFields.Add(new KeyValuePair<int, string>(fieldnames.GetArrayIndex("ld_rdate"), "ld_rdate"));
                if (DoCheckRule(rpm: HealthCheckerRuleTypes.FieldContainsInvalidDateTime) && fieldnames.Contains("sq_crdate")) dateFields.Add(new KeyValuePair<int, string>(fieldnames.GetArrayIndex("sq_crdate"), "sq_crdate"));
                if (DoCheckRule(rpm: HealthCheckerRuleTypes.FieldContainsInvalidDateTime) && fieldnames.Contains("sq_amdate")) dateFields.Add(new KeyValuePair<int, string>(fieldnames.GetArrayIndex("sq_amdate"), "sq_amdate"));
                // Required entries are added whenever the column exists, with no rule gate. Each
                // case in the switch tests its own rule before doing any work. The list can
                // therefore be non-empty even when those rules are off, and the scan still runs.
                requiredFields = new List<KeyValuePair<int, string>>();
                if (fieldnames.Contains("id")) requiredFields.Add(new KeyValuePair<int, string>(fieldnames.GetArrayIndex("id"), "id"));
                if (fieldnames.Contains("datecreated")) requiredFields.Add(new KeyValuePair<int, string>(fieldnames.GetArrayIndex("datecreated"), "datecreated"));
                if (fieldnames.Contains("datemodified")) requiredFields.Add(new KeyValuePair<int, string>(fieldnames.GetArrayIndex("datemodified"), "datemodified"));
                if (fieldnames.Contains("state")) requiredFields.Add(new KeyValuePair<int, string>(fieldnames.GetArrayIndex("state"), "state"));
                if (fieldnames.Contains("ld_genno")) requiredFields.Add(new KeyValuePair<int, string>(fieldnames.GetArrayIndex("ld_genno"), "ld_genno"));
                if (fieldnames.Contains("ld_soost")) requiredFields.Add(new KeyValuePair<int, string>(fieldnames.GetArrayIndex("ld_soost"), "ld_soost"));
                if (fieldnames.Contains("ld_sooln")) requiredFields.Add(new KeyValuePair<int, string>(fieldnames.GetArrayIndex("ld_sooln"), "ld_sooln"));
                if (fieldnames.Contains("ld_option")) requiredFields.Add(new KeyValuePair<int, string>(fieldnames.GetArrayIndex("ld_option"), "ld_option"));
                if (fieldnames.Contains("ld_option2")) requiredFields.Add(new KeyValuePair<int, string>(fieldnames.GetArrayIndex("ld_option2"), "ld_option2"));
                if (fieldnames.Contains("ld_option3")) requiredFields.Add(new KeyValuePair<int, string>(fieldnames.GetArrayIndex("ld_option3"), "ld_option3"));

                // Skips the full-table read when no list has a column to test. Because id and the
                // other required columns are added without a rule test, this is skipped only when
                // none of the listed columns exist.
                if (decimalFields.Count > 0 || dateFields.Count > 0 || requiredFields.Count > 0)
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");

                    HealthCheckerFeedback.LogStartTime("DHC.Table.ldocs,Summary,Invalid values");
                    // Reads every column of every row in a single pass. All three kinds of check
                    // share this one reader instead of each querying the table.
                    SqlDataReader oTPSET = Database.GetDataReader("SELECT * FROM [ldocs]", "ldocs", "");
                    // A null reader skips the scan but still logs the end time below, so the
                    // timing pair stays matched.
                    if (oTPSET != null)
                    {
                        // counter is advanced once per decimal-field read, not once per row. With
                        // all seven decimal fields present, the batch message appears about every
                        // 14,286 rows (100000 / 7).
                        int counter = 0;
                        invalidRecordFound = true;
                        int batchNo = 0;
                        string value = string.Empty;
                        // Cancellation is checked before each Read. A cancelled run finishes the
                        // current row, leaves the loop and still closes the reader.
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && oTPSET.Read())
                        {
                            // Collects the decimal fields whose read threw
                            // InvalidOperationException in this row. The required-field switch
                            // skips those names so it does not read the same broken value again
                            // through GetDecimalSafe or GetInt32Safe.
                            List<string> invalidFieldList = new List<string>();

                            foreach (string fieldToFail in decimalFields)
                            {
                                // The string result is not used for anything else. Converting the
                                // column is what the test needs, because the provider raises an
                                // exception when it cannot build a value.
                                try { value = oTPSET[fieldToFail].ToString(); }
                                catch (InvalidOperationException ex)
                                {
                                    // Matches the start of the provider's message for a decimal it
                                    // cannot convert. Instead of the raw message, the log then
                                    // explains that the stored value is probably too large for the
                                    // field. Any other InvalidOperationException is logged with
                                    // its own message appended.
                                    if (ex.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("ldocs", oTPSET, "Cannot read value from 'ldocs." + fieldToFail + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", invalidRecordFound);
                                    else
                                        HealthCheckerFeedback.LogTableError("ldocs", oTPSET, "Cannot read value from 'ldocs." + fieldToFail + "'. Reason: " + ex.Message + ".", "id", "Id", invalidRecordFound);
                                    invalidFieldList.Add(fieldToFail);
                                    invalidRecordFound = false;
                                }
                                catch (Exception ex)
                                {
                                    // Exceptions other than InvalidOperationException are logged
                                    // with their message. The field is not added to
                                    // invalidFieldList, so the required-field checks below still
                                    // run on it.
                                    HealthCheckerFeedback.LogTableError("ldocs", oTPSET, "Cannot read value from 'ldocs." + fieldToFail + "'. Reason: " + ex.Message + ".", "id", "Id", invalidRecordFound);
                                    invalidRecordFound = false;
                                }
                                counter++;
                                // Resets counter after each 100000 reads and reports a running
                                // batch number, so long scans show progress.
                                if (counter == 100000)
                                {
                                    batchNo++;
                                    HealthCheckerFeedback.LogPhaseMessage(String.Format("Checking for invalid values batch {0}", batchNo));
                                    counter = 0;
                                }
                            }
                            foreach (KeyValuePair<int, string> fieldToFail in dateFields)
                            {
                                // Only non-null dates before 1899 are inspected. Null dates and
                                // dates from 1899 onward pass untouched.
                                if (!oTPSET.IsDBNull(fieldToFail.Key) && oTPSET.GetDateTime(fieldToFail.Key).Year < 1899)
                                {
                                    DateTime badDate = oTPSET.GetDateTime(fieldToFail.Key);
                                    // 1753 is the lowest year SQL Server's datetime type accepts.
                                    // A date in 1700 is logged as an error, while one in 1800
                                    // falls in the 1753 to 1898 band and is only a warning. Both
                                    // calls pass true as the final argument, not
                                    // invalidRecordFound.
                                    if (badDate.Year < 1753)
                                        HealthCheckerFeedback.LogTableError("ldocs", oTPSET, "Invalid date '" + badDate.ToString("dd/MM/yyyy") + "' in field '" + fieldToFail.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else HealthCheckerFeedback.LogTableWarning("ldocs", oTPSET, "Suspect date '" + badDate.ToString("dd/MM/yyyy") + "' in field '" + fieldToFail.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                }
                            }

                            // A row counts as confirmed when its state column reads "2" as text.
                            // For confirmed rows, blank required values are downgraded from errors
                            // to warnings. Without a state column every row is treated as
                            // unconfirmed.
                            bool isConfirmed = (fieldnames.Contains("state") && oTPSET["state"].ToString() == "2");
                            foreach (KeyValuePair<int, string> fieldToFail in requiredFields)
                            {
                                // Fields that already failed the decimal read in this row are
                                // skipped, so each broken value is reported once.
                                if (!invalidFieldList.Contains(fieldToFail.Value))
                                {
                                    switch (fieldToFail.Value)
                                    {
                                        case "id":
                                            if (DoCheckRule(rpm: HealthCheckerRuleTypes.FieldIsNotBlankField))
                                            {
                                                // A null id is always blank. A zero id counts as
                                                // blank only outside a pre-migration check, so
                                                // during pre-migration a zero id passes.
                                                if (oTPSET.IsDBNull(fieldToFail.Key) || (oTPSET.GetInt32Safe(fieldToFail.Key) == 0 && !IsPreMigrationHealthCheck))
                                                {
                                                    if (isConfirmed)
                                                        HealthCheckerFeedback.LogTableWarning("ldocs", oTPSET, "Field 'ldocs.id' value is empty but should have a value", "id", "Id", invalidRecordFound);
                                                    else HealthCheckerFeedback.LogTableError("ldocs", oTPSET, "Field 'ldocs.id' value is empty but should have a value", "id", "Id", invalidRecordFound);
                                                    invalidRecordFound = false;
                                                }
                                            }
                                            break;
                                        case "datecreated":
                                            if (DoCheckRule(rpm: HealthCheckerRuleTypes.FieldIsNotBlankField))
                                            {
                                                // Besides null, a date equal to VariantBlankDate is
                                                // treated as empty. The same test is applied to
                                                // datemodified below.
                                                if (oTPSET.IsDBNull(fieldToFail.Key) || oTPSET.GetDateTime(fieldToFail.Key) == VariantBlankDate)
                                                {
                                                    if (isConfirmed)
                                                        HealthCheckerFeedback.LogTableWarning("ldocs", oTPSET, "Field 'ldocs.datecreated' value is empty but should have a value", "id", "Id", invalidRecordFound);
                                                    else HealthCheckerFeedback.LogTableError("ldocs", oTPSET, "Field 'ldocs.datecreated' value is empty but should have a value", "id", "Id", invalidRecordFound);
                                                    invalidRecordFound = false;
                                                }
                                            }
                                            break;
                                        case "datemodified":
                                            if (DoCheckRule(rpm: HealthCheckerRuleTypes.FieldIsNotBlankField))
                                            {
                                                if (oTPSET.IsDBNull(fieldToFail.Key) || oTPSET.GetDateTime(fieldToFail.Key) == VariantBlankDate)
                                                {
                                                    if (isConfirmed)
                                                        HealthCheckerFeedback.LogTableWarning("ldocs", oTPSET, "Field 'ldocs.datemodified' value is empty but should have a value", "id", "Id", invalidRecordFound);
                                                    else HealthCheckerFeedback.LogTableError("ldocs", oTPSET, "Field 'ldocs.datemodified' value is empty but should have a value", "id", "Id", invalidRecordFound);
                                                    invalidRecordFound = false;
                                                }
                                            }
                                            break;
                                        case "state":
                                            if (DoCheckRule(rpm: HealthCheckerRuleTypes.FieldIsNotBlankField))
                                            {
                                                // A state of zero is treated as blank in the same
                                                // way as null. It is read as a 16-bit value through
                                                // GetInt16Safe.
                                                if (oTPSET.IsDBNull(fieldToFail.Key) || oTPSET.GetInt16Safe(fieldToFail.Key) == 0)
                                                {
                                                    if (isConfirmed)
                                                        HealthCheckerFeedback.LogTableWarning("ldocs", oTPSET, "Field 'ldocs.state' value is empty but should have a value", "id", "Id", invalidRecordFound);
                                                    else HealthCheckerFeedback.LogTableError("ldocs", oTPSET, "Field 'ldocs.state' value is empty but should have a value", "id", "Id", invalidRecordFound);
                                                    invalidRecordFound = false;
                                                }
                                            }
                                            break;
                                        case "ld_genno":
                                            if (DoCheckRule(rpm: HealthCheckerRuleTypes.FieldIsLessThanMinimumValue))
                                            {
                                                // Nulls are left to the blank checks. Each range
                                                // test runs only on non-null values and is gated by
                                                // its own rule, so the minimum and maximum tests can
                                                // be switched on separately.
                                                if (!oTPSET.IsDBNull(fieldToFail.Key))
                                                {
                                                    // The allowed range for ld_genno is -999999999 to
                                                    // 9999999999. For example, 12345678901 exceeds the
                                                    // maximum and is logged as an error.
                                                    decimal minValue = -999999999;
                                                    decimal savedValue = oTPSET.GetDecimalSafe(fieldToFail.Key);
                                                    // A zero value is never range-checked, whatever the
                                                    // bounds. The comparison itself is made by
                                                    // FieldValueIsLess on the reader column, while
                                                    // savedValue is only used to show the value in the
                                                    // message.
                                                    if (savedValue != 0 && oTPSET.FieldValueIsLess(fieldToFail.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("ldocs", oTPSET, String.Format($"Field 'ldocs.ld_genno' value '{savedValue}' is less than the allowed minimum value '-999999999' that should be stored in the database field"), "id", "Id", invalidRecordFound);
                                                        invalidRecordFound = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(rpm: HealthCheckerRuleTypes.FieldIsGreaterThanMaximumValue))
                                            {
                                                if (!oTPSET.IsDBNull(fieldToFail.Key))
                                                {
                                                    decimal maxValue = 9999999999;
                                                    decimal savedValue = oTPSET.GetDecimalSafe(fieldToFail.Key);
                                                    // Same pattern as the minimum test: zero is skipped
                                                    // and the comparison against maxValue is made by
                                                    // FieldValueIsGreater on the column.
                                                    if (savedValue != 0 && oTPSET.FieldValueIsGreater(fieldToFail.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("ldocs", oTPSET, String.Format($"Field 'ldocs.ld_genno' value '{savedValue}' is greater than the allowed maximum value '9999999999' that should be stored in the database field"), "id", "Id", invalidRecordFound);
                                                        invalidRecordFound = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "ld_soost":
                                            if (DoCheckRule(rpm: HealthCheckerRuleTypes.FieldIsLessThanMinimumValue))
                                            {
                                                if (!oTPSET.IsDBNull(fieldToFail.Key))
                                                {
                                                    // ld_soost must lie between -9 and 99. A stored -12
                                                    // triggers this minimum error, and 150 triggers the
                                                    // maximum error below.
                                                    decimal minValue = -9;
                                                    decimal savedValue = oTPSET.GetDecimalSafe(fieldToFail.Key);
                                                    if (savedValue != 0 && oTPSET.FieldValueIsLess(fieldToFail.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("ldocs", oTPSET, String.Format($"Field 'ldocs.ld_soost' value '{savedValue}' is less than the allowed minimum value '-9' that should be stored in the database field"), "id", "Id", invalidRecordFound);
                                                        invalidRecordFound = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(rpm: HealthCheckerRuleTypes.FieldIsGreaterThanMaximumValue))
                                            {
                                                if (!oTPSET.IsDBNull(fieldToFail.Key))
                                                {
                                                    decimal maxValue = 99;
                                                    decimal savedValue = oTPSET.GetDecimalSafe(fieldToFail.Key);
                                                    if (savedValue != 0 && oTPSET.FieldValueIsGreater(fieldToFail.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("ldocs", oTPSET, String.Format($"Field 'ldocs.ld_soost' value '{savedValue}' is greater than the allowed maximum value '99' that should be stored in the database field"), "id", "Id", invalidRecordFound);
                                                        invalidRecordFound = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "ld_sooln":
                                            if (DoCheckRule(rpm: HealthCheckerRuleTypes.FieldIsLessThanMinimumValue))
                                            {
                                                if (!oTPSET.IsDBNull(fieldToFail.Key))
                                                {
                                                    // ld_sooln uses the same -9 to 99 range as ld_soost,
                                                    // with the same null and zero exemptions.
                                                    decimal minValue = -9;
                                                    decimal savedValue = oTPSET.GetDecimalSafe(fieldToFail.Key);
                                                    if (savedValue != 0 && oTPSET.FieldValueIsLess(fieldToFail.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("ldocs", oTPSET, String.Format($"Field 'ldocs.ld_sooln' value '{savedValue}' is less than the allowed minimum value '-9' that should be stored in the database field"), "id", "Id", invalidRecordFound);
                                                        invalidRecordFound = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(rpm: HealthCheckerRuleTypes.FieldIsGreaterThanMaximumValue))
                                            {
                                                if (!oTPSET.IsDBNull(fieldToFail.Key))
                                                {
                                                    decimal maxValue = 99;
                                                    decimal savedValue = oTPSET.GetDecimalSafe(fieldToFail.Key);
                                                    if (savedValue != 0 && oTPSET.FieldValueIsGreater(fieldToFail.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("ldocs", oTPSET, String.Format($"Field 'ldocs.ld_sooln' value '{savedValue}' is greater than the allowed maximum value '99' that should be stored in the database field"), "id", "Id", invalidRecordFound);
                                                        invalidRecordFound = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "ld_option":
                                            if (DoCheckRule(rpm: HealthCheckerRuleTypes.FieldIsLessThanMinimumValue))
                                            {
                                                if (!oTPSET.IsDBNull(fieldToFail.Key))
                                                {
                                                    // With a minimum of 0 and zero exempted, only
                                                    // negative values of ld_option reach this error, for
                                                    // example -1.
                                                    decimal minValue = 0;
                                                    decimal savedValue = oTPSET.GetDecimalSafe(fieldToFail.Key);
                                                    if (savedValue != 0 && oTPSET.FieldValueIsLess(fieldToFail.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("ldocs", oTPSET, String.Format($"Field 'ldocs.ld_option' value '{savedValue}' is less than the allowed minimum value '0' that should be stored in the database field"), "id", "Id", invalidRecordFound);
                                                        invalidRecordFound = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(rpm: HealthCheckerRuleTypes.FieldIsGreaterThanMaximumValue))
                                            {
                                                if (!oTPSET.IsDBNull(fieldToFail.Key))
                                                {
                                                    // ld_option must not exceed 9, so a stored 10 is
                                                    // logged as an error. The same 0 to 9 range is
                                                    // applied to ld_option2 and ld_option3 below.
                                                    decimal maxValue = 9;
                                                    decimal savedValue = oTPSET.GetDecimalSafe(fieldToFail.Key);
                                                    if (savedValue != 0 && oTPSET.FieldValueIsGreater(fieldToFail.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("ldocs", oTPSET, String.Format($"Field 'ldocs.ld_option' value '{savedValue}' is greater than the allowed maximum value '9' that should be stored in the database field"), "id", "Id", invalidRecordFound);
                                                        invalidRecordFound = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "ld_option2":
                                            if (DoCheckRule(rpm: HealthCheckerRuleTypes.FieldIsLessThanMinimumValue))
                                            {
                                                if (!oTPSET.IsDBNull(fieldToFail.Key))
                                                {
                                                    // Same 0 to 9 range as ld_option. Only negative
                                                    // values fail here, and values of 10 or more fail
                                                    // the maximum test that follows.
                                                    decimal minValue = 0;
                                                    decimal savedValue = oTPSET.GetDecimalSafe(fieldToFail.Key);
                                                    if (savedValue != 0 && oTPSET.FieldValueIsLess(fieldToFail.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("ldocs", oTPSET, String.Format($"Field 'ldocs.ld_option2' value '{savedValue}' is less than the allowed minimum value '0' that should be stored in the database field"), "id", "Id", invalidRecordFound);
                                                        invalidRecordFound = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(rpm: HealthCheckerRuleTypes.FieldIsGreaterThanMaximumValue))
                                            {
                                                if (!oTPSET.IsDBNull(fieldToFail.Key))
                                                {
                                                    decimal maxValue = 9;
                                                    decimal savedValue = oTPSET.GetDecimalSafe(fieldToFail.Key);
                                                    if (savedValue != 0 && oTPSET.FieldValueIsGreater(fieldToFail.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("ldocs", oTPSET, String.Format($"Field 'ldocs.ld_option2' value '{savedValue}' is greater than the allowed maximum value '9' that should be stored in the database field"), "id", "Id", invalidRecordFound);
                                                        invalidRecordFound = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "ld_option3":
                                            if (DoCheckRule(rpm: HealthCheckerRuleTypes.FieldIsLessThanMinimumValue))
                                            {
                                                if (!oTPSET.IsDBNull(fieldToFail.Key))
                                                {
                                                    // Same 0 to 9 range again. ld_option3 is checked
                                                    // exactly like ld_option and ld_option2.
                                                    decimal minValue = 0;
                                                    decimal savedValue = oTPSET.GetDecimalSafe(fieldToFail.Key);
                                                    if (savedValue != 0 && oTPSET.FieldValueIsLess(fieldToFail.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("ldocs", oTPSET, String.Format($"Field 'ldocs.ld_option3' value '{savedValue}' is less than the allowed minimum value '0' that should be stored in the database field"), "id", "Id", invalidRecordFound);
                                                        invalidRecordFound = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(rpm: HealthCheckerRuleTypes.FieldIsGreaterThanMaximumValue))
                                            {
                                                if (!oTPSET.IsDBNull(fieldToFail.Key))
                                                {
                                                    decimal maxValue = 9;
                                                    decimal savedValue = oTPSET.GetDecimalSafe(fieldToFail.Key);
                                                    if (savedValue != 0 && oTPSET.FieldValueIsGreater(fieldToFail.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("ldocs", oTPSET, String.Format($"Field 'ldocs.ld_option3' value '{savedValue}' is greater than the allowed maximum value '9' that should be stored in the database field"), "id", "Id", invalidRecordFound);
                                                        invalidRecordFound = false;
                                                    }
                                                }
                                            }
                                            break;

                                    }
                                }
                            }
                        }
                        // The reader is closed before the duplicate query below opens its own
                        // reader, so only one reader from this method is open at a time.
                        oTPSET.Close();
                        oTPSET = null;
                    }
                    // Ends the timing entry opened before the scan. It is logged even when the
                    // reader came back null.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.ldocs,Summary,Invalid values");
                }

                // The duplicate pass runs independently of the scan above. It depends only on its
                // own rule, on cancellation state and on the id column existing.
                if (DoCheckRule(rpm: HealthCheckerRuleTypes.FieldContainsDuplicateValue))
                {
                    HealthCheckerFeedback.LogStartTime("DHC.Table.ldocs,Summary,Duplicates");
                    // A cancelled scan skips the duplicate query but still logs the end time, so
                    // the timing pair stays matched.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled)
                    {
                        // Duplicate ids are not reported during a pre-migration check, which
                        // matches the zero-id exemption in the blank test above.
                        if (!IsPreMigrationHealthCheck && fieldnames.Contains("id"))
                        {
                            HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                            // The database groups the rows and returns one row per id value that
                            // appears more than once. Unique ids cost no client-side work.
                            SqlDataReader dup1 = Database.GetDataReader("SELECT [id], count(*) FROM [ldocs] GROUP BY [id] HAVING count(*) > 1", "ldocs", "");
                            if (dup1 != null)
                            {
                                confirmed = 0;
                                while (dup1.Read())
                                {
                                    // The final argument is true for the first duplicate and again
                                    // after every 100000 logged duplicates, because confirmed
                                    // wraps back to zero at that point.
                                    HealthCheckerFeedback.LogTableError("ldocs", dup1, "Duplicate values '" + dup1.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", (confirmed == 0));
                                    confirmed++;
                                    if (confirmed == 100000) confirmed = 0;
                                }
                                // The duplicate reader is closed once all grouped rows are read,
                                // before the phase ends.
                                dup1.Close();
                                dup1 = null;
                            }
                        }
                    }
                    HealthCheckerFeedback.LogEndTime("DHC.Table.ldocs,Summary,Duplicates");
                }
            }
            // Closes the phase opened at the top. It runs on every path through the method,
            // including when the table is missing or the run was cancelled.
            HealthCheckerFeedback.LogPhaseEnd();
        }
    }
}
