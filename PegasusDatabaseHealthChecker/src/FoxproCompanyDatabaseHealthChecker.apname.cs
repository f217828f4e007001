/*
 * Validates the apname table of a company database, which the phase feedback labels Payee Names.
 * It scans every record once for unreadable, very old, missing or badly formed values, then runs
 * grouped queries for duplicate payee codes and ids. Which checks run depends on DoCheckRule for
 * each rule type and on which columns the table actually has, so a missing column is skipped
 * without any message. Problems go to HealthCheckerFeedback as table errors or warnings, and each
 * pass is bracketed by start and end timing entries under a shared key. Once the feedback result
 * reports cancellation, the record scan stops and no further duplicate query is started.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Linq;
using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;
using System.Text.RegularExpressions;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    internal partial class FoxproCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        #region Table: apname

        /// <summary>
        /// Runs the whole apname check as one logged phase; the LogPhaseEnd call at the end is
        /// reached whether or not the table exists, so a missing table still yields a start and end
        /// pair with nothing in between.
        /// </summary>
        private void ValidateTable_apname()
        {
            // Phase start
            HealthCheckerFeedback.LogPhaseStart("Table apname", "apname", "Payee Names");

            // Check table exists
            if (Database.DoesTableExist("apname"))
            {
                // Check for invalid values in each record
                string[] tableFields = Database.GetAllFieldNames("apname", "");

                // Only id is read as an integer-format check. A read failure here can add the
                // field to invalidFieldsFound, so the later required-field test for the same
                // record skips it rather than reading it again.
                var invalidIntFields = new List<string>();
                if (DoCheckRule(HealthCheckerRuleTypes.ExpectedValueFormatInteger))
                    if (tableFields.Contains("id")) invalidIntFields.Add("id");

                var invalidDateFields = new List<KeyValuePair<int, string>>();
                if (DoCheckRule(HealthCheckerRuleTypes.ExpectedValueFormatDateTime))
                {
                    // Keys are ordinals in the scan query, where RecNo() is prepended as the first
                    // column, so each field's position in tableFields is shifted by one: a
                    // datecreated at index 3 of tableFields is read at ordinal 4.
                    if (tableFields.Contains("datecreated")) invalidDateFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("datecreated") + 1, "datecreated"));
                    if (tableFields.Contains("datemodified")) invalidDateFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("datemodified") + 1, "datemodified"));
                }

                // Despite its name, this list also carries an_sort, an_bic, an_iban and an_email,
                // which the switch below tests against format patterns under the ExpectedValue
                // rule. The other six fields are tested for presence under RequiredFields. The
                // ordinals use the same offset as the date list.
                var requiredFields = new List<KeyValuePair<int, string>>();
                if (tableFields.Contains("id")) requiredFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("id") + 1, "id"));
                if (tableFields.Contains("datecreated")) requiredFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("datecreated") + 1, "datecreated"));
                if (tableFields.Contains("datemodified")) requiredFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("datemodified") + 1, "datemodified"));
                if (tableFields.Contains("state")) requiredFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("state") + 1, "state"));
                if (tableFields.Contains("an_payee")) requiredFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("an_payee") + 1, "an_payee"));
                if (tableFields.Contains("an_name")) requiredFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("an_name") + 1, "an_name"));
                if (tableFields.Contains("an_sort")) requiredFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("an_sort") + 1, "an_sort"));
                if (tableFields.Contains("an_bic")) requiredFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("an_bic") + 1, "an_bic"));
                if (tableFields.Contains("an_iban")) requiredFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("an_iban") + 1, "an_iban"));
                if (tableFields.Contains("an_email")) requiredFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("an_email") + 1, "an_email"));

                // requiredFields is filled without consulting any rule, so the scan runs whenever
                // the table has one of its columns; the rule for each field is checked inside the
                // loop instead.
                if (invalidIntFields.Count > 0 || invalidDateFields.Count > 0 || requiredFields.Count > 0)
                {
                    HealthCheckerFeedback.LogPhaseMessage($"Checking for invalid values");
                    // The start and end timing calls share this key string, so changing one means
                    // changing the other.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.apname,Summary,Invalid values");

                    // RecNo() puts the record number first in every row, which is why all other
                    // columns sit one ordinal later. A null reader skips the scan, but the end
                    // timing entry below is still written.
                    OleDbDataReader reader = Database.GetDataReader("SELECT RecNo() as recno, * FROM apname", "apname", "");
                    if (reader != null)
                    {
                        // Display feedback after every X cycles so we don't waste execution time on updating the UI because its a slow process
                        int countFeedback = 0;
                        // Starts true and is set false after the first problem logged in the scan.
                        // It is never reset per record, so every later log call that takes it
                        // receives false. The date messages pass a literal true instead.
                        bool isReaderValid = true;
                        int numberOfBatches = 0;
                        string fieldValue = string.Empty;

                        // Cancellation is checked once per record, before the next row is read.
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && reader.Read())
                        {
                            // Holds the fields whose value could not be read for this record, so
                            // the required-field checks skip them and the same failure is not
                            // reported twice.
                            var invalidFieldsFound = new List<string>();

                            foreach (string field in invalidIntFields)
                            {
                                try
                                {
                                    // Reading through the indexer makes the provider convert the
                                    // value, which is where an oversized numeric value raises the
                                    // exception caught below; the resulting string is not used
                                    // afterwards.
                                    fieldValue = reader[field].ToString();

                                    // HACK: the provider could not determine the Decimal value because the value is too long
                                    // this is throwing the exception so show an error in this case.
                                }
                                catch (InvalidOperationException ioe)
                                {
                                    // The provider's message text selects between a plain
                                    // explanation of an oversized value and the raw message; both
                                    // are logged as errors identified by an_payee.
                                    if (ioe.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("apname", reader, $"Cannot read value from 'apname.{field}'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "an_payee", "Payee", isReaderValid);
                                    else
                                        HealthCheckerFeedback.LogTableError("apname", reader, $"Cannot read value from 'apname.{field}'. Reason: {ioe.Message}.", "an_payee", "Payee", isReaderValid);

                                    // Only this branch records the field as unreadable; the
                                    // general catch below logs the error but leaves the field
                                    // eligible for the id required-field check.
                                    invalidFieldsFound.Add(field);
                                    isReaderValid = false;
                                }
                                catch (Exception ex)
                                {
                                    // Any other read failure is reported with the raw exception
                                    // message.
                                    HealthCheckerFeedback.LogTableError("apname", reader, $"Cannot read value from 'apname.{field}'. Reason: {ex.Message}.", "an_payee", "Payee", isReaderValid);
                                    isReaderValid = false;
                                }

                                // Counts int-field reads, one per record while id is the only such
                                // field. At 100000 a batch message is logged and the counter
                                // restarts, so 250000 records produce batch messages 1 and 2.
                                countFeedback++;

                                if (countFeedback == 100000)
                                {
                                    numberOfBatches++;
                                    HealthCheckerFeedback.LogPhaseMessage($"Checking for invalid values batch {numberOfBatches}");
                                    countFeedback = 0;
                                }
                            }

                            // A non-null date is reported only if its year is before 1899. For
                            // example, 1700 is an error because it precedes 1753, 1850 is only a
                            // warning, and 1899 or later is not reported. These messages identify
                            // the record by id rather than by an_payee.
                            foreach (KeyValuePair<int, string> field in invalidDateFields)
                            {
                                // MSSQL cannot parse dates prior to 01/01/1753
                                if (!reader.IsDBNull(field.Key) && reader.GetDateTime(field.Key).Year < 1899)
                                {
                                    DateTime dt = reader.GetDateTime(field.Key);

                                    if (dt.Year < 1753)
                                        HealthCheckerFeedback.LogTableError("apname", reader, $"Invalid date '{dt.ToString("dd/MM/yyyy")}' in field '{field.Value}'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("apname", reader, $"Suspect date '{dt.ToString("dd/MM/yyyy")}' in field '{field.Value}'. Very old date encountered.", "id", "Unique ID", true);
                                }
                            }

                            // When the table has a state column and this record's state reads as
                            // "2", required-field problems for the record are logged as warnings
                            // instead of errors. Pattern mismatches are warnings either way.
                            bool is2003DataSet = tableFields.Contains("state") && reader["state"].ToString() == "2";

                            foreach (KeyValuePair<int, string> field in requiredFields)
                            {
                                // Checks are chosen by field name, so a new column must be added
                                // both to requiredFields above and as a case here; a name without
                                // a case falls to default and is not checked.
                                if (!invalidFieldsFound.Contains(field.Value))
                                {
                                    switch (field.Value)
                                    {
                                        case "id":
                                            // A null id always fails. A zero id fails only outside
                                            // a pre-migration check, so a pre-migration run
                                            // accepts zero ids. The is2003DataSet flag turns the
                                            // error into a warning.
                                            if (DoCheckRule(HealthCheckerRuleTypes.RequiredFields))
                                            {
                                                // HACK: this value is not populated from import but is required for system to work
                                                if (reader.IsDBNull(field.Key) || ((reader.GetDecimalSafe(field.Key) == 0) && !IsPreMigrationHealthCheck))
                                                {
                                                    if (is2003DataSet)
                                                        HealthCheckerFeedback.LogTableWarning("apname", reader, $"Field 'apname.id' value is empty but should have a value", "an_payee", "Payee", isReaderValid);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("apname", reader, $"Field 'apname.id' value is empty but should have a value", "an_payee", "Payee", isReaderValid);

                                                    isReaderValid = false;
                                                }
                                            }
                                            break;
                                        case "datecreated":
                                            if (DoCheckRule(HealthCheckerRuleTypes.RequiredFields))
                                            {
                                                // A date counts as empty when it is null or equals
                                                // VariantBlankDate; datemodified below uses the same
                                                // test.
                                                if (reader.IsDBNull(field.Key) || (reader.GetDateTime(field.Key) == VariantBlankDate))
                                                {
                                                    if (is2003DataSet)
                                                        HealthCheckerFeedback.LogTableWarning("apname", reader, $"Field 'apname.datecreated' value is empty but should have a value", "an_payee", "Payee", isReaderValid);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("apname", reader, $"Field 'apname.datecreated' value is empty but should have a value", "an_payee", "Payee", isReaderValid);

                                                    isReaderValid = false;
                                                }
                                            }
                                            break;
                                        case "datemodified":
                                            if (DoCheckRule(HealthCheckerRuleTypes.RequiredFields))
                                            {
                                                if (reader.IsDBNull(field.Key) || (reader.GetDateTime(field.Key) == VariantBlankDate))
                                                {
                                                    if (is2003DataSet)
                                                        HealthCheckerFeedback.LogTableWarning("apname", reader, $"Field 'apname.datemodified' value is empty but should have a value", "an_payee", "Payee", isReaderValid);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("apname", reader, $"Field 'apname.datemodified' value is empty but should have a value", "an_payee", "Payee", isReaderValid);

                                                    isReaderValid = false;
                                                }
                                            }
                                            break;
                                        case "state":
                                            if (DoCheckRule(HealthCheckerRuleTypes.RequiredFields))
                                            {
                                                // state is read as a 16-bit integer, and zero counts
                                                // as empty just as null does.
                                                if (reader.IsDBNull(field.Key) || (reader.GetInt16Safe(field.Key) == 0))
                                                {
                                                    if (is2003DataSet)
                                                        HealthCheckerFeedback.LogTableWarning("apname", reader, $"Field 'apname.state' value is empty but should have a value", "an_payee", "Payee", isReaderValid);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("apname", reader, $"Field 'apname.state' value is empty but should have a value", "an_payee", "Payee", isReaderValid);

                                                    isReaderValid = false;
                                                }
                                            }
                                            break;
                                        case "an_payee":
                                            if (DoCheckRule(HealthCheckerRuleTypes.RequiredFields))
                                            {
                                                // an_payee, and an_name below, count as empty when
                                                // null or when GetStringSafe returns an empty
                                                // string.
                                                if (reader.IsDBNull(field.Key) || (reader.GetStringSafe(field.Key) == ""))
                                                {
                                                    if (is2003DataSet)
                                                        HealthCheckerFeedback.LogTableWarning("apname", reader, $"Field 'apname.an_payee' value is empty but should have a value", "an_payee", "Payee", isReaderValid);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("apname", reader, $"Field 'apname.an_payee' value is empty but should have a value", "an_payee", "Payee", isReaderValid);

                                                    isReaderValid = false;
                                                }
                                            }
                                            break;
                                        case "an_name":
                                            if (DoCheckRule(HealthCheckerRuleTypes.RequiredFields))
                                            {
                                                if (reader.IsDBNull(field.Key) || (reader.GetStringSafe(field.Key) == ""))
                                                {
                                                    if (is2003DataSet)
                                                        HealthCheckerFeedback.LogTableWarning("apname", reader, $"Field 'apname.an_name' value is empty but should have a value", "an_payee", "Payee", isReaderValid);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("apname", reader, $"Field 'apname.an_name' value is empty but should have a value", "an_payee", "Payee", isReaderValid);

                                                    isReaderValid = false;
                                                }
                                            }
                                            break;
                                        case "an_sort":
                                            // The pattern checks skip null and empty values, so a
                                            // blank sort code is accepted; only a non-empty
                                            // mismatch produces a warning.
                                            if (DoCheckRule(HealthCheckerRuleTypes.ExpectedValue))
                                            {
                                                if (!reader.IsDBNull(field.Key))
                                                {
                                                    string fieldValueData = reader.GetStringSafe(field.Key);
                                                    // The pattern is not anchored, so it only needs
                                                    // three two-digit groups joined by hyphens somewhere
                                                    // in the value. For example, 12-34-56 and x12-34-56y
                                                    // pass, while 123456 or 12 34 56 is warned about.
                                                    if (!string.IsNullOrEmpty(fieldValueData) && !Regex.IsMatch(fieldValueData, @"[0-9]{2}-[0-9]{2}-[0-9]{2}"))
                                                    {
                                                            HealthCheckerFeedback.LogTableWarning("apname", reader, $"Field 'apname.an_sort' value '{fieldValueData}' does not match the expected pattern for this field", "an_payee", "Payee", isReaderValid);
                                                        isReaderValid = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "an_bic":
                                            if (DoCheckRule(HealthCheckerRuleTypes.ExpectedValue))
                                            {
                                                if (!reader.IsDBNull(field.Key))
                                                {
                                                    string fieldValueData = reader.GetStringSafe(field.Key);
                                                    // Requires six uppercase letters, then a letter or a
                                                    // digit from 2 to 9, then any digit or a letter
                                                    // other than O, then an optional block of three
                                                    // letters or digits, with trailing spaces allowed.
                                                    // For example, ABCDGB2L and ABCDGB2LXXX pass, while
                                                    // lowercase abcdgb2l is warned about.
                                                    if (!string.IsNullOrEmpty(fieldValueData) && !Regex.IsMatch(fieldValueData, @"^[A-Z]{6,6}[A-Z2-9][A-NP-Z0-9]([A-Z0-9]{3,3}){0,1} *$"))
                                                    {
                                                            HealthCheckerFeedback.LogTableWarning("apname", reader, $"Field 'apname.an_bic' value '{fieldValueData}' does not match the expected pattern for this field", "an_payee", "Payee", isReaderValid);
                                                        isReaderValid = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "an_iban":
                                            if (DoCheckRule(HealthCheckerRuleTypes.ExpectedValue))
                                            {
                                                if (!reader.IsDBNull(field.Key))
                                                {
                                                    string fieldValueData = reader.GetStringSafe(field.Key);
                                                    // Requires two uppercase letters, two digits and 1
                                                    // to 30 letters or digits, with trailing spaces
                                                    // allowed. GB12ABCD1234 passes, while gb12ABCD1234,
                                                    // or a value with an inner space such as GB12 ABCD,
                                                    // is warned about.
                                                    if (!string.IsNullOrEmpty(fieldValueData) && !Regex.IsMatch(fieldValueData, @"^[A-Z]{2,2}[0-9]{2,2}[a-zA-Z0-9]{1,30} *$"))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("apname", reader, $"Field 'apname.an_iban' value '{fieldValueData}' does not match the expected pattern for this field", "an_payee", "Payee", isReaderValid);
                                                        isReaderValid = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "an_email":
                                            if (DoCheckRule(HealthCheckerRuleTypes.ExpectedValue))
                                            {
                                                if (!reader.IsDBNull(field.Key))
                                                {
                                                    string fieldValueData = reader.GetStringSafe(field.Key);
                                                    if (!string.IsNullOrEmpty(fieldValueData) && !Regex.IsMatch(fieldValueData, @"^([A-Za-z0-9!#$%&'*+/=?^_`{|}~-])([A-Za-z0-9.!#$%&'*+/=?^_`{|}~-])*[@]([A-Za-z0-9.\-])([A-Za-z0-9.\-])*[.][A-Za-z.]{2,6}$"))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("apname", reader, $"Field 'apname.an_email' value '{fieldValueData}' does not match the expected pattern for this field", "an_payee", "Payee", isReaderValid);
                                                        isReaderValid = false;
                                                    }
                                                }
                                            }
                                            break;
                                        default:
                                            break;
                                    }
                                }
                            }
                        }

                        // Closes the scan reader before the duplicate queries open their own
                        // readers.
                        reader.Close();
                        reader = null;
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.apname,Summary,Invalid values");
                }

                // Check for duplicate values in each field
                if (DoCheckRule(HealthCheckerRuleTypes.DuplicateValues))
                {
                    // The duplicate checks run under their own rule and timing key, whether or not
                    // the value scan ran.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.apname,Summary,Duplicates");

                    if (!HealthCheckerFeedback.Result.ProcessCancelled && tableFields.Contains("an_payee"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage($"Checking for duplicates");
                        // Returns one row per an_payee value that occurs more than once, so each
                        // duplicated code is reported once however many records share it.
                        OleDbDataReader reader = Database.GetDataReader("SELECT an_payee, count(*) FROM apname GROUP BY an_payee HAVING count(*) > 1", "apname", "");
                        if (reader != null)
                        {
                            int countFeedback = 0;
                            // Cancellation is not checked inside this loop, so a query that has
                            // started is read to its end.
                            while (reader.Read())
                            {
                                // The last argument is true for the first row and again after
                                // every 100000 rows, when the counter wraps to zero.
                                HealthCheckerFeedback.LogTableError("apname", reader, $"Duplicate values '{reader.GetExpression("an_payee")}' found in 'an_payee'. This should be unique.", "an_payee", "Payee", countFeedback == 0);
                                countFeedback++;
                                if (countFeedback == 100000)
                                    countFeedback = 0;
                            }

                            reader.Close();
                            reader = null;
                        }
                    }

                    // Skipped in a pre-migration check, where zero ids are accepted above and
                    // would otherwise all group together as one duplicate.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && tableFields.Contains("id"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage($"Checking for duplicates");
                        OleDbDataReader reader = Database.GetDataReader("SELECT id, count(*) FROM apname GROUP BY id HAVING count(*) > 1", "apname", "");
                        if (reader != null)
                        {
                            int countFeedback = 0;
                            while (reader.Read())
                            {
                                // Reports the same way as the an_payee check above, but identifies
                                // the record by id.
                                HealthCheckerFeedback.LogTableError("apname", reader, $"Duplicate values '{reader.GetExpression("id")}' found in 'id'. This should be unique.", "id", "Id", countFeedback == 0);
                                countFeedback++;
                                if (countFeedback == 100000)
                                    countFeedback = 0;
                            }

                            reader.Close();
                            reader = null;
                        }
                    }

                    // Closes the timing entry opened with the same key when the duplicate checks
                    // began.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.apname,Summary,Duplicates");
                }
            }

            // Phase end
            HealthCheckerFeedback.LogPhaseEnd();
        }

        #endregion

    }
}
