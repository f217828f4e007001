/*
 * Checks the nvat table of a SQL Server company database for unreadable numbers, very old dates,
 * empty required fields, unrecognised codes, out-of-range amounts and duplicate ids. Every finding
 * is reported through HealthCheckerFeedback. ValidateTable_nvat first builds lists of the columns
 * that exist and whose rules are enabled. It then scans the rows once with a data reader, running
 * the number, date and per-column checks in that order, and finishes with a grouped query for
 * duplicate ids. Phase start and end calls wrap all of this work, and each scan is bracketed by
 * paired start and end time keys.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    internal partial class SqlServerCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        /// <summary>
        /// Runs every check for nvat inside one feedback phase. Which checks run depends on
        /// DoCheckRule, on IsPreMigrationHealthCheck and on which columns exist. Each test for a
        /// column is guarded by fieldList.Contains, so a column missing from the table is silently
        /// skipped rather than causing a reader error.
        /// </summary>
        private void ValidateTable_nvat()
        {
            // Opens the feedback phase that LogPhaseEnd closes at the end of the method. The phase
            // is opened even when the table does not exist, so the start and end stay paired.
            HealthCheckerFeedback.LogPhaseStart("Table nvat", "nvat", "Nominal VAT Transfer");

            // With no nvat table, nothing below runs and the method goes straight to LogPhaseEnd.
            if (Database.DoesTableExist("nvat"))
            {
                // The column names found in the table, in order. Each column's position in this
                // array is later used as the reader ordinal for the date and per-column checks.
                string[] fieldList               = Database.GetAllFieldNames("nvat", "");
                // Numeric columns whose raw value is read on each row only to detect values the
                // provider cannot convert. Columns that fail here are not checked again further
                // down in the same row.
                List<string> invalidValueFieldsNumber    = new List<string>();

                if (DoCheckRule(HealthCheckerRuleTypes.INVALID_VALUE_MINIMUM) && fieldList.Contains("id"))
                    invalidValueFieldsNumber.Add("id");
                if (DoCheckRule(HealthCheckerRuleTypes.INVALID_VALUE_MINIMUM) && fieldList.Contains("nv_value"))
                    invalidValueFieldsNumber.Add("nv_value");
                if (DoCheckRule(HealthCheckerRuleTypes.INVALID_VALUE_MINIMUM) && fieldList.Contains("nv_vatval"))
                    invalidValueFieldsNumber.Add("nv_vatval");
                if (DoCheckRule(HealthCheckerRuleTypes.INVALID_VALUE_MINIMUM) && fieldList.Contains("nv_vatrate"))
                    invalidValueFieldsNumber.Add("nv_vatrate");

                // Each entry pairs a column's position in fieldList with its name. The position is
                // passed straight to IsDBNull and GetDateTime, so fieldList order has to match the
                // column order returned by SELECT *.
                List<KeyValuePair<int, string>> invalidValueFieldsDate    = new List<KeyValuePair<int, string>>();

                if (DoCheckRule(HealthCheckerRuleTypes.INVALID_VALUE_DATE) && fieldList.Contains("datecreated"))
                    invalidValueFieldsDate.Add(new KeyValuePair<int, string>(fieldList.GetArrayIndex("datecreated"), "datecreated"));
                if (DoCheckRule(HealthCheckerRuleTypes.INVALID_VALUE_DATE) && fieldList.Contains("datemodified"))
                    invalidValueFieldsDate.Add(new KeyValuePair<int, string>(fieldList.GetArrayIndex("datemodified"), "datemodified"));
                if (DoCheckRule(HealthCheckerRuleTypes.INVALID_VALUE_DATE) && fieldList.Contains("nv_date"))
                    invalidValueFieldsDate.Add(new KeyValuePair<int, string>(fieldList.GetArrayIndex("nv_date"), "nv_date"));
                if (DoCheckRule(HealthCheckerRuleTypes.INVALID_VALUE_DATE) && fieldList.Contains("nv_crdate"))
                    invalidValueFieldsDate.Add(new KeyValuePair<int, string>(fieldList.GetArrayIndex("nv_crdate"), "nv_crdate"));
                if (DoCheckRule(HealthCheckerRuleTypes.INVALID_VALUE_DATE) && fieldList.Contains("nv_taxdate"))
                    invalidValueFieldsDate.Add(new KeyValuePair<int, string>(fieldList.GetArrayIndex("nv_taxdate"), "nv_taxdate"));

                // Unlike the two lists above, this list is not gated by a rule. Each switch case
                // below checks its own rule (EMPTY_FIELD, INVALID_LOOKUP, TABLE_FIELD_MIN_SIZE or
                // TABLE_FIELD_MAX_SIZE), so a column can sit here and still get no check.
                List<KeyValuePair<int, string>> emptyFieldsGeneral = new List<KeyValuePair<int, string>>();

                if (fieldList.Contains("id"))
                    emptyFieldsGeneral.Add(new KeyValuePair<int, string>(fieldList.GetArrayIndex("id"), "id"));
                if (fieldList.Contains("datecreated"))
                    emptyFieldsGeneral.Add(new KeyValuePair<int, string>(fieldList.GetArrayIndex("datecreated"), "datecreated"));
                if (fieldList.Contains("datemodified"))
                    emptyFieldsGeneral.Add(new KeyValuePair<int, string>(fieldList.GetArrayIndex("datemodified"), "datemodified"));
                if (fieldList.Contains("state"))
                    emptyFieldsGeneral.Add(new KeyValuePair<int, string>(fieldList.GetArrayIndex("state"), "state"));
                if (fieldList.Contains("nv_type"))
                    emptyFieldsGeneral.Add(new KeyValuePair<int, string>(fieldList.GetArrayIndex("nv_type"), "nv_type"));
                if (fieldList.Contains("nv_value"))
                    emptyFieldsGeneral.Add(new KeyValuePair<int, string>(fieldList.GetArrayIndex("nv_value"), "nv_value"));
                if (fieldList.Contains("nv_vatval"))
                    emptyFieldsGeneral.Add(new KeyValuePair<int, string>(fieldList.GetArrayIndex("nv_vatval"), "nv_vatval"));
                if (fieldList.Contains("nv_vattype"))
                    emptyFieldsGeneral.Add(new KeyValuePair<int, string>(fieldList.GetArrayIndex("nv_vattype"), "nv_vattype"));
                if (fieldList.Contains("nv_vatrate"))
                    emptyFieldsGeneral.Add(new KeyValuePair<int, string>(fieldList.GetArrayIndex("nv_vatrate"), "nv_vatrate"));

                // The full table scan is skipped only when none of the three lists has an entry.
                // The duplicate check below runs independently of this block.
                if (invalidValueFieldsNumber.Count > 0 ||
                    invalidValueFieldsDate.Count > 0 ||
                    emptyFieldsGeneral.Count > 0)
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");

                    // This key is matched by LogEndTime after the scan. It is logged even if the
                    // reader comes back null.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.nvat,Summary,Invalid values");

                    // Reads every column of every row in a single pass. All three kinds of check
                    // are applied to the same current row before moving on.
                    SqlDataReader dataReader = Database.GetDataReader("SELECT * FROM [nvat]", "nvat", "");
                    // A null reader skips the scan without logging anything here. The timing block
                    // is still closed.
                    if (dataReader != null)
                    {
                        // count and batchCount only drive progress messages. isFirstRun starts
                        // true and is set false after the first problem is logged anywhere in this
                        // scan, and it is passed on to most feedback calls.
                        int count               = 0;
                        bool isFirstRun         = true;
                        int batchCount          = 0;
                        string invalidField     = String.Empty;

                        // Cancellation is tested before each Read, so a cancel request stops the
                        // scan between rows, never partway through one.
                        while (HealthCheckerFeedback.Result.ProcessCancelled != true && dataReader.Read())
                        {
                            // Built fresh for each row, so a column that could not be read only
                            // suppresses later checks on that same row.
                            List<string> failedFields = new List<string>();

                            foreach (string invalidFieldNumber in invalidValueFieldsNumber)
                            {
                                try
                                {
                                    // Each numeric column is read through the indexer by name, so
                                    // that a stored value the provider cannot convert shows up
                                    // here as an exception.
                                    invalidField = dataReader[invalidFieldNumber].ToString(); // May not fail but Decimal can fail if the value is too large.
                                }
                                catch (InvalidOperationException invalidOperationException)
                                {
                                    // Reader does not throw an excepton if the number cannot be correctly converted,
                                    // it just capture whatever value is stored. When this exception occurs it means the value is too large
                                    // for the field.

                                    if (invalidOperationException.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("nvat", dataReader, String.Format("Cannot read value from 'nvat.{0}'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", invalidFieldNumber), "id", "Id", isFirstRun);
                                    else
                                        HealthCheckerFeedback.LogTableError("nvat", dataReader, String.Format("Cannot read value from 'nvat.{0}'. Reason: {1}.", invalidFieldNumber, invalidOperationException.Message), "id", "Id", isFirstRun);

                                    // Only this InvalidOperationException branch records the
                                    // column. When the general catch below fires, the column stays
                                    // eligible for the empty and range checks later in the row.
                                    failedFields.Add(invalidFieldNumber);
                                    isFirstRun = false;
                                }
                                catch (Exception exception)
                                {
                                    // Other exceptions possible.

                                    HealthCheckerFeedback.LogTableError("nvat", dataReader, String.Format("Cannot read value from 'nvat.{0}'. Reason: {1}.", invalidFieldNumber, exception.Message), "id", "Id", isFirstRun);
                                    // Here the column is not added to failedFields, so the switch
                                    // below will still read it.
                                    isFirstRun = false;
                                }

                                // Counts numeric column reads, not rows. With all four numeric
                                // columns present, the 100000th read and the first batch message
                                // come at row 25000. With only id present, they come at row
                                // 100000.
                                count++;
                                // Progress is reported once per 100000 reads. count is then reset,
                                // and batchCount keeps the running batch number.
                                if (count == 100000)
                                {
                                    batchCount++;
                                    HealthCheckerFeedback.LogPhaseMessage(String.Format("Checking for invalid values batch {0}", batchCount));
                                    count = 0;
                                }
                            }

                            // Date checks run for every entry, regardless of failedFields, and use
                            // the stored ordinal.
                            foreach (KeyValuePair<int, string> invalidFieldDate in invalidValueFieldsDate)
                            {
                                // Only non-null dates with a year before 1899 go further. A date
                                // in 1899 or later, or a null, is never reported here.
                                if (!dataReader.IsDBNull(invalidFieldDate.Key) && dataReader.GetDateTime(invalidFieldDate.Key).Year < 1899)
                                {
                                    // Gets the same value again so it can be formatted into the
                                    // message.
                                    DateTime invalidDate = dataReader.GetDateTime(invalidFieldDate.Key);
                                    // SQL Server's datetime type starts at 1 January 1753, so a
                                    // year before that is logged as an error. Years 1753 to 1898
                                    // are only a warning. For example, year 1700 gives an error
                                    // and year 1800 gives a warning. These date messages always
                                    // pass true rather than isFirstRun and do not clear the flag.
                                    if (invalidDate.Year < 1753)
                                        HealthCheckerFeedback.LogTableError("nvat", dataReader, String.Format("Invalid date '{0}' in field '{1}'. Cannot have a date prior to 01/01/1753.", invalidDate.ToString("dd/MM/yyyy"), invalidFieldDate.Value), "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("nvat", dataReader, String.Format("Suspect date '{0}' in field '{1}'. Very old date encountered.", invalidDate.ToString("dd/MM/yyyy"), invalidFieldDate.Value), "id", "Unique ID", true);
                                }
                            }

                            // Computed once per row by comparing the text form of state with "2".
                            // In the empty-field cases it turns what would be an error into a
                            // warning. It has no effect on the lookup and range cases, which
                            // always warn.
                            bool isDraftRecord = fieldList.Contains("state") && dataReader["state"].ToString() == "2";
                            // Every column in the list goes through the switch. Each case tests
                            // its own rule and reads the column by its stored ordinal.
                            foreach (KeyValuePair<int, string> emptyField in emptyFieldsGeneral)
                            {
                                // Skips any column whose numeric read already failed in this row,
                                // so it is not read again or reported twice.
                                if (!failedFields.Contains(emptyField.Value))
                                {
                                    switch (emptyField.Value)
                                    {
                                        // A null id is always reported. A zero id is reported only
                                        // outside a pre-migration health check.
                                        case "id":
                                            if (DoCheckRule(HealthCheckerRuleTypes.EMPTY_FIELD))
                                            {
                                                if (dataReader.IsDBNull(emptyField.Key) ||
                                                    (dataReader.GetInt32Safe(emptyField.Key) == 0 && !IsPreMigrationHealthCheck))
                                                {
                                                    if (isDraftRecord)
                                                        HealthCheckerFeedback.LogTableWarning("nvat", dataReader, "Field 'nvat.id' value is empty but should have a value", "id", "Id", isFirstRun);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("nvat", dataReader, "Field 'nvat.id' value is empty but should have a value", "id", "Id", isFirstRun);
                                                    isFirstRun = false;
                                                }
                                            }
                                            break;
                                        // A null value, or one equal to VariantBlankDate, counts
                                        // as empty.
                                        case "datecreated":
                                            if (DoCheckRule(HealthCheckerRuleTypes.EMPTY_FIELD))
                                            {
                                                if (dataReader.IsDBNull(emptyField.Key) ||
                                                    dataReader.GetDateTime(emptyField.Key) == VariantBlankDate)
                                                {
                                                    if (isDraftRecord)
                                                        HealthCheckerFeedback.LogTableWarning("nvat", dataReader, "Field 'nvat.datecreated' value is empty but should have a value", "id", "Id", isFirstRun);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("nvat", dataReader, "Field 'nvat.datecreated' value is empty but should have a value", "id", "Id", isFirstRun);
                                                    isFirstRun = false;
                                                }
                                            }
                                            break;
                                        // Uses the same empty test as datecreated: null or equal
                                        // to VariantBlankDate.
                                        case "datemodified":
                                            if (DoCheckRule(HealthCheckerRuleTypes.EMPTY_FIELD))
                                            {
                                                if (dataReader.IsDBNull(emptyField.Key) ||
                                                    dataReader.GetDateTime(emptyField.Key) == VariantBlankDate)
                                                {
                                                    if (isDraftRecord)
                                                        HealthCheckerFeedback.LogTableWarning("nvat", dataReader, "Field 'nvat.datemodified' value is empty but should have a value", "id", "Id", isFirstRun);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("nvat", dataReader, "Field 'nvat.datemodified' value is empty but should have a value", "id", "Id", isFirstRun);
                                                    isFirstRun = false;
                                                }
                                            }
                                            break;
                                        // state is read as a 16-bit value, and either null or zero
                                        // counts as empty.
                                        case "state":
                                            if (DoCheckRule(HealthCheckerRuleTypes.EMPTY_FIELD))
                                            {
                                                if (dataReader.IsDBNull(emptyField.Key) ||
                                                    (dataReader.GetInt16Safe(emptyField.Key) == 0))
                                                {
                                                    if (isDraftRecord)
                                                        HealthCheckerFeedback.LogTableWarning("nvat", dataReader, "Field 'nvat.state' value is empty but should have a value", "id", "Id", isFirstRun);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("nvat", dataReader, "Field 'nvat.state' value is empty but should have a value", "id", "Id", isFirstRun);
                                                    isFirstRun = false;
                                                }
                                            }
                                            break;
                                        // Null is allowed. Any other value outside "C" and "I" is
                                        // logged as a warning, including an empty string.
                                        // ToKeyDisplayText formats the value for the message.
                                        case "nv_type":
                                            if (DoCheckRule(HealthCheckerRuleTypes.INVALID_LOOKUP))
                                            {
                                                if (!dataReader.IsDBNull(emptyField.Key))
                                                {
                                                    string labelValueTest = dataReader.GetStringSafe(emptyField.Key);
                                                    if (labelValueTest != "C" && 
                                                        labelValueTest != "I")
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("nvat", dataReader, "Unrecognized code '" + labelValueTest.ToKeyDisplayText() + "' in field 'nvat." + emptyField.Value + "'. Recognized codes are 'C, I'", "id", "Id", isFirstRun);
                                                        isFirstRun = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // Range checks apply only to non-null, non-zero values.
                                        // The minimum has 11 nines and the maximum 12. For
                                        // example, -100000000000 is below -99999999999 and gets a
                                        // warning, while 0 is never tested.
                                        case "nv_value":
                                            if (DoCheckRule(HealthCheckerRuleTypes.TABLE_FIELD_MIN_SIZE))
                                            {
                                                if (!dataReader.IsDBNull(emptyField.Key))
                                                {
                                                    decimal valueTest = dataReader.GetDecimalSafe(emptyField.Key);
                                                    // The comparison goes through FieldValueIsLess on
                                                    // the reader, not through valueTest. valueTest is
                                                    // used only for the zero test and the message.
                                                    decimal minimumValue = -99999999999;
                                                    if (valueTest != 0 &&
                                                        dataReader.FieldValueIsLess<decimal>(emptyField.Key, minimumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("nvat", dataReader, String.Format("Field 'nvat.nv_value' value '{0}' is less than the expected minimum value '-99999999999' for this field", valueTest), "id", "Id", isFirstRun);
                                                        isFirstRun = false;
                                                    }
                                                }
                                            }
                                            // The maximum check is independent of the minimum
                                            // check, so each is controlled by its own rule.
                                            if (DoCheckRule(HealthCheckerRuleTypes.TABLE_FIELD_MAX_SIZE))
                                            {
                                                if (!dataReader.IsDBNull(emptyField.Key))
                                                {
                                                    decimal valueTest = dataReader.GetDecimalSafe(emptyField.Key);
                                                    decimal maximumValue = 999999999999;
                                                    if (valueTest != 0 &&
                                                        dataReader.FieldValueIsGreater<decimal>(emptyField.Key, maximumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("nvat", dataReader, String.Format("Field 'nvat.nv_value' value '{0}' is greater than the expected maximum value '999999999999' for this field", valueTest), "id", "Id", isFirstRun);
                                                        isFirstRun = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // Same bounds and the same skipping of null and zero as
                                        // nv_value: -99999999999 to 999999999999.
                                        case "nv_vatval":
                                            if (DoCheckRule(HealthCheckerRuleTypes.TABLE_FIELD_MIN_SIZE))
                                            {
                                                if (!dataReader.IsDBNull(emptyField.Key))
                                                {
                                                    decimal valueTest = dataReader.GetDecimalSafe(emptyField.Key);
                                                    decimal minimumValue = -99999999999;
                                                    if (valueTest != 0 &&
                                                        dataReader.FieldValueIsLess<decimal>(emptyField.Key, minimumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("nvat", dataReader, String.Format("Field 'nvat.nv_vatval' value '{0}' is less than the expected minimum value '-99999999999' for this field", valueTest), "id", "Id", isFirstRun);
                                                        isFirstRun = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.TABLE_FIELD_MAX_SIZE))
                                            {
                                                if (!dataReader.IsDBNull(emptyField.Key))
                                                {
                                                    decimal valueTest = dataReader.GetDecimalSafe(emptyField.Key);
                                                    decimal maximumValue = 999999999999;
                                                    if (valueTest != 0 &&
                                                        dataReader.FieldValueIsGreater<decimal>(emptyField.Key, maximumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("nvat", dataReader, String.Format("Field 'nvat.nv_vatval' value '{0}' is greater than the expected maximum value '999999999999' for this field", valueTest), "id", "Id", isFirstRun);
                                                        isFirstRun = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // Recognised codes are "S", "P" and "N". Null is skipped,
                                        // and any other value, including an empty string, gives a
                                        // warning.
                                        case "nv_vattype":
                                            if (DoCheckRule(HealthCheckerRuleTypes.INVALID_LOOKUP))
                                            {
                                                if (!dataReader.IsDBNull(emptyField.Key))
                                                {
                                                    string labelValueTest = dataReader.GetStringSafe(emptyField.Key);
                                                    if (labelValueTest != "S" && 
                                                        labelValueTest != "P" && 
                                                        labelValueTest != "N")
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("nvat", dataReader, "Unrecognized code '" + labelValueTest.ToKeyDisplayText() + "' in field 'nvat." + emptyField.Value + "'. Recognized codes are 'N, P, S'", "id", "Id", isFirstRun);
                                                        isFirstRun = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // The rate has a narrower range: non-zero values below
                                        // -9999 or above 99999 are warned. For example, 100000
                                        // exceeds the maximum, while 99999 itself passes.
                                        case "nv_vatrate":
                                            if (DoCheckRule(HealthCheckerRuleTypes.TABLE_FIELD_MIN_SIZE))
                                            {
                                                if (!dataReader.IsDBNull(emptyField.Key))
                                                {
                                                    decimal valueTest = dataReader.GetDecimalSafe(emptyField.Key);
                                                    // Applies only to non-null, non-zero rates, like the
                                                    // amount columns.
                                                    decimal minimumValue = -9999;
                                                    if (valueTest != 0 &&
                                                        dataReader.FieldValueIsLess<decimal>(emptyField.Key, minimumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("nvat", dataReader, String.Format("Field 'nvat.nv_vatrate' value '{0}' is less than the expected minimum value '-9999' for this field", valueTest), "id", "Id", isFirstRun);
                                                        isFirstRun = false;
                                                    }
                                                }
                                            }
                                            // The upper bound is 99999, one digit wider than the
                                            // lower bound's magnitude of 9999.
                                            if (DoCheckRule(HealthCheckerRuleTypes.TABLE_FIELD_MAX_SIZE))
                                            {
                                                if (!dataReader.IsDBNull(emptyField.Key))
                                                {
                                                    decimal valueTest = dataReader.GetDecimalSafe(emptyField.Key);
                                                    decimal maximumValue = 99999;
                                                    if (valueTest != 0 &&
                                                        dataReader.FieldValueIsGreater<decimal>(emptyField.Key, maximumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("nvat", dataReader, String.Format("Field 'nvat.nv_vatrate' value '{0}' is greater than the expected maximum value '99999' for this field", valueTest), "id", "Id", isFirstRun);
                                                        isFirstRun = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // Reached only by a name outside the cases above. No
                                        // column added to emptyFieldsGeneral reaches it.
                                        default:
                                            break;
                                    }
                                }
                            }
                        }
                        // The reader is closed after the loop ends, whether the last row was
                        // reached or cancellation stopped it.
                        dataReader.Close();
                        dataReader = null;

                    }

                    // Closes the timing key opened before the scan. It runs even when the reader
                    // was null.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.nvat,Summary,Invalid values");
                }

                // The duplicate timing block is logged whenever the rule is enabled, even if the
                // inner conditions skip the query.
                if (DoCheckRule(HealthCheckerRuleTypes.DUPLICATES_FIELD))
                {
                    HealthCheckerFeedback.LogStartTime("DHC.Table.nvat,Summary,Duplicates");

                    // The query is skipped on cancellation, during a pre-migration health check,
                    // or when the table has no id column.
                    if (HealthCheckerFeedback.Result.ProcessCancelled != true &&
                        !IsPreMigrationHealthCheck &&
                        fieldList.Contains("id"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

                        // Each returned row is one id value that occurs more than once. For
                        // example, three rows sharing id 7 produce a single result row and a
                        // single error.
                        SqlDataReader dataReader = Database.GetDataReader("SELECT [id], count(*) FROM [nvat] GROUP BY [id] HAVING count(*) > 1", "nvat", "");
                        if (dataReader != null)
                        {
                            // Unlike the scan above, cancellation is not checked inside this loop.
                            // Every grouped row is read once the query has started.
                            int count = 0;
                            while (dataReader.Read())
                            {
                                // count == 0 is passed where the scan passed isFirstRun. It is
                                // true for the first reported duplicate and again after each
                                // reset.
                                HealthCheckerFeedback.LogTableError("nvat", dataReader, "Duplicate values '" + dataReader.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", count == 0);

                                count++;
                                // The reset makes the flag true again on result rows 1, 100001,
                                // 200001 and so on.
                                if (count == 100000)
                                {
                                    count = 0;
                                }
                            }
                            dataReader.Close();
                            dataReader = null;
                        }
                    }

                    // Closes the duplicate timing key even when the query was skipped.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.nvat,Summary,Duplicates");
                }
            }

            // Closes the phase opened at the start, whether or not the table existed.
            HealthCheckerFeedback.LogPhaseEnd();
        }
    }
}
