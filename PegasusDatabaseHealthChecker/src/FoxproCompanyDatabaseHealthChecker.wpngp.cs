/*
 * Validates the wpngp table of a FoxPro company database and reports problems through
 * HealthCheckerFeedback as one phase. The method first builds three lists of columns to test. Each
 * list holds only columns the table actually has, and two of the lists are also limited to rule
 * types that DoCheckRule enables. It then streams every row once with a data reader, testing
 * readability, very old dates, empty required values and recognised codes, and afterwards runs
 * grouped queries to find repeated wpg_code and id values. The writeTableRow flag and the
 * invalidKeys list carry state between the per-row checks, so their order inside the loop matters.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Data;
using System.Linq;
using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;
using System.Data.Common;
using System.Data.OleDb;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    internal partial class FoxproCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        /// <summary>
        /// When the table is missing, only the phase start and end are logged, because the whole
        /// body sits inside the existence test and LogPhaseEnd runs after it in every case.
        /// </summary>
        private void ValidateTable_wpngp()
        {
            HealthCheckerFeedback.LogPhaseStart("Table wpngp", "wpngp", "Pension Groups");
            if (Database.DoesTableExist("wpngp"))
            {
                // Every check below is gated on FieldNames.Contains, so a table lacking a column
                // skips that column's tests instead of failing on a missing name.
                string[] FieldNames = Database.GetAllFieldNames("wpngp");

                // Columns read once per row only to see whether reading throws; filled only when
                // the invalid-required-value rule is enabled.
                var blankNonNullableFields = new List<string>();
                if (DoCheckRule(HealthCheckerRuleTypes.CHECK_DATA_INVALID_REQUIRED_VALUE))
                {
                    if (FieldNames.Contains("id")) blankNonNullableFields.Add("id");
                    if (FieldNames.Contains("wpg_prvdr")) blankNonNullableFields.Add("wpg_prvdr"); 
                }

                // Each pair holds a reader ordinal and a column name; the ordinal is the schema
                // index plus one because the scan query selects recno ahead of all table columns,
                // so a column at schema index 0 is read at ordinal 1.
                var validDateFieldsToCheck = new List<KeyValuePair<int, string>>();
                if (DoCheckRule(HealthCheckerRuleTypes.CHECK_DATA_INVALID_DATE_VALUE))
                {
                    if (FieldNames.Contains("datecreated")) validDateFieldsToCheck.Add(new KeyValuePair<int, string>(FieldNames.GetArrayIndex("datecreated") + 1, "datecreated"));
                    if (FieldNames.Contains("datemodified")) validDateFieldsToCheck.Add(new KeyValuePair<int, string>(FieldNames.GetArrayIndex("datemodified") + 1, "datemodified"));
                }

                // Built without a rule gate; each switch case below tests its own rule, so an
                // entry here can still end up checking nothing.
                var requiredFieldsToCheck = new List<KeyValuePair<int, string>>();
                if (FieldNames.Contains("id")) requiredFieldsToCheck.Add(new KeyValuePair<int, string>(FieldNames.GetArrayIndex("id") + 1, "id"));
                if (FieldNames.Contains("datecreated")) requiredFieldsToCheck.Add(new KeyValuePair<int, string>(FieldNames.GetArrayIndex("datecreated") + 1, "datecreated"));
                if (FieldNames.Contains("datemodified")) requiredFieldsToCheck.Add(new KeyValuePair<int, string>(FieldNames.GetArrayIndex("datemodified") + 1, "datemodified"));
                if (FieldNames.Contains("state")) requiredFieldsToCheck.Add(new KeyValuePair<int, string>(FieldNames.GetArrayIndex("state") + 1, "state"));
                if (FieldNames.Contains("wpg_code")) requiredFieldsToCheck.Add(new KeyValuePair<int, string>(FieldNames.GetArrayIndex("wpg_code") + 1, "wpg_code"));
                if (FieldNames.Contains("wpg_desc")) requiredFieldsToCheck.Add(new KeyValuePair<int, string>(FieldNames.GetArrayIndex("wpg_desc") + 1, "wpg_desc"));
                if (FieldNames.Contains("wpg_freq")) requiredFieldsToCheck.Add(new KeyValuePair<int, string>(FieldNames.GetArrayIndex("wpg_freq") + 1, "wpg_freq"));
                if (FieldNames.Contains("wpg_prvdr")) requiredFieldsToCheck.Add(new KeyValuePair<int, string>(FieldNames.GetArrayIndex("wpg_prvdr") + 1, "wpg_prvdr"));
                
                // The scan is skipped only when all three lists are empty, which for the required
                // list means none of its eight named columns exist.
                if (blankNonNullableFields.Count > 0 || validDateFieldsToCheck.Count > 0 || requiredFieldsToCheck.Count > 0)
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    // The same key string is passed to LogEndTime after the scan so the timing
                    // pair matches.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.wpngp,Summary,Invalid values");

                    // RecNo() adds the FoxPro record number as the first column, giving each
                    // reported row its physical position and shifting every table column ordinal
                    // by one.
                    var TableReader = Database.GetDataReader("SELECT RecNo() as recno, * FROM wpngp", "wpngp");

                    // A null reader skips the scan, but LogEndTime still runs afterwards.
                    if (TableReader != null)
                    {
                        int RecordCount = 0;
                        // Starts true and is set false after a row is reported; it is passed as
                        // the last argument of the log calls in the scan and is not set back to
                        // true in this method.
                        bool writeTableRow = true;
                        int BatchNumber = 0;
                        string tempValue = string.Empty; 

                        // True for the current row when its state column reads "2"; it turns the
                        // empty-value errors below into warnings.
                        bool requiredFieldIsCaseBooking = false;

                        // Cancellation is checked before every Read, so a cancelled run stops
                        // between rows and still reaches the Close call.
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && TableReader.Read())
                        {
                            // Collects the columns on this row whose read threw
                            // InvalidOperationException, so the required-value checks below do not
                            // read them again.
                            var invalidKeys = new List<string>();

                            //test for fields that cause exceptions before we read them.
                            foreach (var key in blankNonNullableFields)
                            {
                                try
                                {
                                    tempValue = TableReader[key].ToString(); // PERABS I DO THIS to cause exceptions to occur.
                                }
                                catch (InvalidOperationException iex)
                                {
                                    // handle this specific error cause is most likely to be seen in real data
                                    if (iex.Message.StartsWith("The provider could not determine the Decimal value"))
                                    {
                                        // For the decimal case the message points to a value too
                                        // large for the field instead of echoing the provider
                                        // text; in both branches the key joins invalidKeys.
                                        HealthCheckerFeedback.LogTableError("wpngp", TableReader, "Cannot read value from 'wpngp." + key + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "wpg_code", "Pen. Group Code", writeTableRow); 
                                    }
                                    else
                                    {
                                        HealthCheckerFeedback.LogTableError("wpngp", TableReader, "Cannot read value from 'wpngp." + key + "'. Reason: " + iex.Message + ".", "wpg_code", "Pen. Group Code", writeTableRow);
                                    }
                                    invalidKeys.Add(key);
                                    writeTableRow = false;
                                }
                                catch (Exception ex)
                                {
                                    // Other exception types are logged with their own message, but
                                    // this branch does not add the key to invalidKeys, so the
                                    // switch below still visits that column.
                                    HealthCheckerFeedback.LogTableError("wpngp", TableReader, "Cannot read value from 'wpngp." + key + "'. Reason: " + ex.Message + ".", "wpg_code", "Pen. Group Code", writeTableRow);
                                    writeTableRow = false;
                                }

                                // The counter rises once per key tested in this loop; at 100000 it
                                // bumps the batch number, logs a progress message and resets to
                                // zero, so batch 1 is announced at the 100000th increment.
                                RecordCount++;
                                if (RecordCount == 100000)
                                {
                                    BatchNumber++;
                                    HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", BatchNumber));
                                    RecordCount = 0;
                                }
                            }

                            foreach (var fieldToCheck in validDateFieldsToCheck)
                            {
                                // The value is read as a date only when it is not null and its
                                // year is before 1899, so ordinary dates cost one comparison.
                                if (!TableReader.IsDBNull(fieldToCheck.Key) && TableReader.GetDateTime(fieldToCheck.Key).Year < 1899)
                                {
                                    DateTime invalidDate = TableReader.GetDateTime(fieldToCheck.Key);
                                    // Example: a year of 1700 logs an error, 1800 a warning, and
                                    // 1950 is not reported at all.
                                    if (invalidDate.Year < 1753) // SYSTEM ERROR DATE
                                    {
                                        // The date messages identify the row by id and always pass
                                        // true as the last argument, unlike the other checks,
                                        // which pass writeTableRow.
                                        HealthCheckerFeedback.LogTableError("wpngp", TableReader, "Invalid date '" + invalidDate.ToString("dd/MM/yyyy") + "' in field '" + fieldToCheck.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    }
                                    else
                                    {
                                        // Years from 1753 through 1898 land here as warnings
                                        // rather than errors.
                                        HealthCheckerFeedback.LogTableWarning("wpngp", TableReader, "Suspect date '" + invalidDate.ToString("dd/MM/yyyy") + "' in field '" + fieldToCheck.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                    }
                                }
                            }

                            // The state column is compared as text against "2" after ToString;
                            // without a state column no row is treated as a case booking.
                            requiredFieldIsCaseBooking = (FieldNames.Contains("state") && TableReader["state"].ToString() == "2");

                            foreach (var requiredFieldToCheck in requiredFieldsToCheck)
                            {
                                // Skips columns whose earlier read threw InvalidOperationException
                                // on this row.
                                if (!invalidKeys.Contains(requiredFieldToCheck.Value))
                                {
                                    switch (requiredFieldToCheck.Value)
                                    {
                                        case "id":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CHECK_DATA_GENERAL_REQUIRED_VALUE))
                                            {
                                                // A null id is reported in all cases, but a zero id
                                                // counts as empty only when this is not a
                                                // pre-migration check.
                                                if ((TableReader.IsDBNull(requiredFieldToCheck.Key)) || (TableReader.GetDecimalSafe(requiredFieldToCheck.Key) == 0 && !IsPreMigrationHealthCheck))
                                                {
                                                    if(requiredFieldIsCaseBooking)
                                                        HealthCheckerFeedback.LogTableWarning("wpngp", TableReader, "Field 'wpngp.id' value is empty but should have a value", "wpg_code", "Pen. Group Code", writeTableRow);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("wpngp", TableReader, "Field 'wpngp.id' value is empty but should have a value", "wpg_code", "Pen. Group Code", writeTableRow);
                                                    // Once false, writeTableRow stays false for every
                                                    // later row in the scan.
                                                    writeTableRow = false;
                                                }
                                            }
                                            break;
                                        case "datecreated":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CHECK_DATA_GENERAL_REQUIRED_VALUE))
                                            {
                                                // A date equal to VariantBlankDate counts as empty
                                                // just like a null.
                                                if ((TableReader.IsDBNull(requiredFieldToCheck.Key)) || (TableReader.GetDateTime(requiredFieldToCheck.Key) == VariantBlankDate))
                                                {
                                                    if (requiredFieldIsCaseBooking)
                                                        HealthCheckerFeedback.LogTableWarning("wpngp", TableReader, "Field 'wpngp.datecreated' value is empty but should have a value", "wpg_code", "Pen. Group Code", writeTableRow);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("wpngp", TableReader, "Field 'wpngp.datecreated' value is empty but should have a value", "wpg_code", "Pen. Group Code", writeTableRow);
                                                    writeTableRow = false;
                                                }
                                            }
                                            break;
                                        case "datemodified":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CHECK_DATA_GENERAL_REQUIRED_VALUE))
                                            {
                                                if ((TableReader.IsDBNull(requiredFieldToCheck.Key)) || (TableReader.GetDateTime(requiredFieldToCheck.Key) == VariantBlankDate))
                                                {
                                                    if (requiredFieldIsCaseBooking)
                                                        HealthCheckerFeedback.LogTableWarning("wpngp", TableReader, "Field 'wpngp.datemodified' value is empty but should have a value", "wpg_code", "Pen. Group Code", writeTableRow);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("wpngp", TableReader, "Field 'wpngp.datemodified' value is empty but should have a value", "wpg_code", "Pen. Group Code", writeTableRow);
                                                    writeTableRow = false;
                                                }
                                            }
                                            break;
                                        case "state":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CHECK_DATA_GENERAL_REQUIRED_VALUE))
                                            {
                                                // A state of 0 counts as empty; a row with state 2
                                                // passes this test and also downgrades the other
                                                // empty-value messages on that row.
                                                if ((TableReader.IsDBNull(requiredFieldToCheck.Key)) || (TableReader.GetInt16Safe(requiredFieldToCheck.Key) == 0))
                                                {
                                                    if (requiredFieldIsCaseBooking)
                                                        HealthCheckerFeedback.LogTableWarning("wpngp", TableReader, "Field 'wpngp.state' value is empty but should have a value", "wpg_code", "Pen. Group Code", writeTableRow);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("wpngp", TableReader, "Field 'wpngp.state' value is empty but should have a value", "wpg_code", "Pen. Group Code", writeTableRow);
                                                    writeTableRow = false;
                                                }
                                            }
                                            break;
                                        case "wpg_code":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CHECK_DATA_GENERAL_REQUIRED_VALUE))
                                            {
                                                // Only an exact empty string from GetStringSafe
                                                // counts as empty here.
                                                if ((TableReader.IsDBNull(requiredFieldToCheck.Key)) || (TableReader.GetStringSafe(requiredFieldToCheck.Key) == ""))
                                                {
                                                    if (requiredFieldIsCaseBooking)
                                                        HealthCheckerFeedback.LogTableWarning("wpngp", TableReader, "Field 'wpngp.wpg_code' value is empty but should have a value", "wpg_code", "Pen. Group Code", writeTableRow);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("wpngp", TableReader, "Field 'wpngp.wpg_code' value is empty but should have a value", "wpg_code", "Pen. Group Code", writeTableRow);
                                                    writeTableRow = false;
                                                }
                                            }
                                            break;
                                        case "wpg_desc":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CHECK_DATA_GENERAL_REQUIRED_VALUE))
                                            {
                                                if ((TableReader.IsDBNull(requiredFieldToCheck.Key)) || (TableReader.GetStringSafe(requiredFieldToCheck.Key) == ""))
                                                {
                                                    if (requiredFieldIsCaseBooking)
                                                        HealthCheckerFeedback.LogTableWarning("wpngp", TableReader, "Field 'wpngp.wpg_desc' value is empty but should have a value", "wpg_code", "Pen. Group Code", writeTableRow);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("wpngp", TableReader, "Field 'wpngp.wpg_desc' value is empty but should have a value", "wpg_code", "Pen. Group Code", writeTableRow);
                                                    writeTableRow = false;
                                                }
                                            }
                                            break;
                                        case "wpg_freq":
                                            // Only a non-null frequency is tested, so a null
                                            // passes; for example "M" is accepted while "Q" logs a
                                            // warning showing the code through ToKeyDisplayText.
                                            if (DoCheckRule(HealthCheckerRuleTypes.CHECK_DATA_IN_RANGE_BY_CODE))
                                            {
                                                if (!TableReader.IsDBNull(requiredFieldToCheck.Key))
                                                {
                                                    string freq = TableReader.GetStringSafe(requiredFieldToCheck.Key);
                                                    // String inequality in C# is ordinal and
                                                    // case-sensitive, so a lowercase "m" would be
                                                    // reported.
                                                    if( freq != "2" && freq != "4" && freq != "M" && freq != "W")
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wpngp", TableReader, "Unrecognized code '" + freq.ToKeyDisplayText() + "' in field 'wpngp." + requiredFieldToCheck.Value + "'. Recognized codes are '2, 4, M, W'", "wpg_code", "Pen. Group Code", writeTableRow);
                                                        writeTableRow = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "wpg_prvdr":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CHECK_DATA_IN_RANGE_BY_CODE))
                                            {
                                                if (!TableReader.IsDBNull(requiredFieldToCheck.Key))
                                                {
                                                    // Example: 2 passes, while 0 or 5 logs an
                                                    // unrecognised-code warning.
                                                    decimal prvdr = TableReader.GetDecimalSafe(requiredFieldToCheck.Key);
                                                    if (prvdr != 1 && prvdr != 2 && prvdr != 3)
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wpngp", TableReader, "Unrecognized code '" + prvdr.ToKeyDisplayText() + "' in field 'wpngp." + requiredFieldToCheck.Value + "'. Recognized codes are '1, 2, 3'", "wpg_code", "Pen. Group Code", writeTableRow);
                                                        writeTableRow = false;
                                                    }
                                                }
                                            }
                                            // The range checks run independently of the code
                                            // check, so one value can be reported by both.
                                            if (DoCheckRule(HealthCheckerRuleTypes.CHECK_DATA_PRECISION_VALUE_BELOW))
                                            {
                                                if (!TableReader.IsDBNull(requiredFieldToCheck.Key))
                                                {
                                                    decimal value = TableReader.GetDecimalSafe(requiredFieldToCheck.Key);
                                                    decimal limit = new decimal(-9);
                                                    // Zero is exempt from both range checks; with limits
                                                    // -9 and 99, a value of 150 gives an above-maximum
                                                    // error here as well as the unrecognised-code
                                                    // warning from the code check.
                                                    if (value != 0 && TableReader.FieldValueIsLess<Decimal>(requiredFieldToCheck.Key, limit))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("wpngp", TableReader, string.Format("Field 'wpngp.wpg_prvdr' value '{0}' is less than the allowed minimum value '-9' that should be stored in the database field", value), "wpg_code", "Pen. Group Code", writeTableRow);
                                                        writeTableRow = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.CHECK_DATA_PRECISION_VALUE_ABOVE))
                                            {
                                                if (!TableReader.IsDBNull(requiredFieldToCheck.Key))
                                                {
                                                    decimal value = TableReader.GetDecimalSafe(requiredFieldToCheck.Key);
                                                    decimal limit = new decimal(99);
                                                    if (value != 0 && TableReader.FieldValueIsGreater<Decimal>(requiredFieldToCheck.Key, limit))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("wpngp", TableReader, string.Format("Field 'wpngp.wpg_prvdr' value '{0}' is greater than the allowed maximum value '99' that should be stored in the database field", value), "wpg_code", "Pen. Group Code", writeTableRow);
                                                        writeTableRow = false;
                                                    }
                                                }
                                            }
                                            break;
                                    }
                                }
                            }
                        }
                        // Closed before the duplicate queries open new readers on the same
                        // database.
                        TableReader.Close();
                        TableReader = null;
                    }

                    // Paired with the LogStartTime call made before the scan.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.wpngp,Summary,Invalid values");
                }

                // The database groups the rows, so only values appearing more than once come back
                // and each returned row is one repeated value.
                if (DoCheckRule(HealthCheckerRuleTypes.CHECK_DATA_DUPLICATE_VALUE))
                {
                    HealthCheckerFeedback.LogStartTime("DHC.Table.wpngp,Summary,Duplicates");

                    // Cancellation is rechecked here because the scan may have ended by
                    // cancellation.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && FieldNames.Contains("wpg_code"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

                        // GetExpression reads the repeated wpg_code from the grouped row for the
                        // message.
                        var TableReader = Database.GetDataReader("SELECT wpg_code, count(*) FROM wpngp GROUP BY wpg_code HAVING count(*) > 1", "wpngp");

                        if (TableReader != null)
                        {
                            int RecordCount = 0;
                            while (TableReader.Read())
                            {
                                // The last argument is true only when RecordCount is zero, which
                                // holds for the first duplicate and again after each reset, so the
                                // 1st and the 100001st rows pass true.
                                HealthCheckerFeedback.LogTableError("wpngp", TableReader,
                                    "Duplicate values '" + TableReader.GetExpression("wpg_code") + "' found in 'wpg_code'. This should be unique.",
                                    "wpg_code", "Pen. Group Code", RecordCount == 0);

                                RecordCount++;
                                if (RecordCount == 100000) RecordCount = 0;
                            }

                            TableReader.Close();
                            TableReader = null;
                        }
                    }

                    // id duplicates are not checked in a pre-migration check, in the same way that
                    // the zero-id test waives that case.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && FieldNames.Contains("id"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                        var TableReader = Database.GetDataReader("SELECT id, count(*) FROM wpngp GROUP BY id HAVING count(*) > 1", "wpngp");

                        if (TableReader != null)
                        {
                            int RecordCount = 0;
                            while (TableReader.Read())
                            {
                                HealthCheckerFeedback.LogTableError("wpngp", TableReader,
                                    "Duplicate values '" + TableReader.GetExpression("id") + "' found in 'id'. This should be unique.",
                                    "id", "Unique ID", RecordCount == 0);

                                RecordCount++;
                                if (RecordCount == 100000) RecordCount = 0;
                            }

                            TableReader.Close();
                            TableReader = null;
                        }
                    }
                    // Logged whether or not either query ran, closing the duplicates timing.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.wpngp,Summary,Duplicates");
                }
            }

            // Runs whether or not the table exists, closing the phase opened by LogPhaseStart.
            HealthCheckerFeedback.LogPhaseEnd();
        }
    }
}
