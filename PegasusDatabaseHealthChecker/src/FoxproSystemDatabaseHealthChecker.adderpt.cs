/*
 * Checks the adderpt table in the Foxpro system database as one feedback phase, opened by
 * LogPhaseStart and closed by LogPhaseEnd. If the table exists, its field names decide which
 * numeric, date and required-field checks apply. One data reader then streams every row, reporting
 * numeric values that cannot be read, very old dates, blank required values and er_verdgts values
 * outside 0 to 9. A second grouped query reports duplicate id values. All findings go to
 * HealthCheckerFeedback as table errors or warnings, and each pass is timed by a LogStartTime and
 * LogEndTime pair.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Data;
using System.Data.OleDb;
using System.Linq;
using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    internal partial class FoxproSystemDatabaseHealthChecker : CoreHealthChecker
    {
        private void ValidateTable_adderpt()
        {
            // The phase start is logged whether or not the table exists, and the matching
            // LogPhaseEnd at the bottom is always reached, so the pair stays balanced.
            HealthCheckerFeedback.LogPhaseStart("Table adderpt", "adderpt", "Report email details");
            if (Database.DoesTableExist("adderpt"))
            {
                // These names decide every later check, so a column missing from the table is
                // skipped rather than read.
                string[] FieldNames = Database.GetAllFieldNames("adderpt", "");
                List<string> NumericFields = new List<string>();
                // A numeric field is listed only when the IsValidNumeric rule is on and the column
                // exists; the scan below forces each listed value through a conversion.
                if (DoCheckRule(HealthCheckerRuleTypes.IsValidNumeric) && FieldNames.Contains("id"))
                    NumericFields.Add("id");
                if (DoCheckRule(HealthCheckerRuleTypes.IsValidNumeric) && FieldNames.Contains("er_verdgts"))
                    NumericFields.Add("er_verdgts");

                // Each key is a reader ordinal, not a name, because the row query puts recno in
                // column 0 and shifts every table column right by one. For example, if datecreated
                // is at index 2 in FieldNames, it is read from ordinal 3. This relies on
                // FieldNames being in the same order as the columns returned by "*".
                List<KeyValuePair<int, string>> DateFields = new List<KeyValuePair<int, string>>();
                if (DoCheckRule(HealthCheckerRuleTypes.IsValidDate))
                {
                    if (FieldNames.Contains("datecreated"))
                        DateFields.Add(new KeyValuePair<int, string>(FieldNames.GetArrayIndex("datecreated") + 1, "datecreated"));
                    if (FieldNames.Contains("datemodified"))
                        DateFields.Add(new KeyValuePair<int, string>(FieldNames.GetArrayIndex("datemodified") + 1, "datemodified"));
                }

                // This list is built whatever rules are enabled, and each case in the switch below
                // checks its own rule. As a result, the row scan still runs when any of these five
                // columns exists.
                List<KeyValuePair<int, string>> FieldsToRead = new List<KeyValuePair<int, string>>();
                if (FieldNames.Contains("id"))
                    FieldsToRead.Add(new KeyValuePair<int, string>(FieldNames.GetArrayIndex("id") + 1, "id"));
                if (FieldNames.Contains("datecreated"))
                    FieldsToRead.Add(new KeyValuePair<int, string>(FieldNames.GetArrayIndex("datecreated") + 1, "datecreated"));
                if (FieldNames.Contains("datemodified"))
                    FieldsToRead.Add(new KeyValuePair<int, string>(FieldNames.GetArrayIndex("datemodified") + 1, "datemodified"));
                if (FieldNames.Contains("state"))
                    FieldsToRead.Add(new KeyValuePair<int, string>(FieldNames.GetArrayIndex("state") + 1, "state"));
                if (FieldNames.Contains("er_verdgts"))
                    FieldsToRead.Add(new KeyValuePair<int, string>(FieldNames.GetArrayIndex("er_verdgts") + 1, "er_verdgts"));

                // The scan is skipped only when none of the watched columns exist.
                if (NumericFields.Count > 0 || DateFields.Count > 0 || FieldsToRead.Count > 0)
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    HealthCheckerFeedback.LogStartTime("DHC.Table." + "adderpt" + "," + "Summary" + "," + "Invalid values");

                    // This approach actually reads in all the data for the specified columns
                    // The IsDBNull() is checked first to avoid any exceptions
                    // This catches any conversion issues such as trying to read 1234567890.00 into a decimal(10,2) field
                    OleDbDataReader Reader = Database.GetDataReader("SELECT RecNo() as recno, * FROM " + "adderpt", "adderpt", "");
                    // If no reader is returned, no rows are checked, but the end time below is
                    // still logged.
                    if (Reader != null)
                    {
                        // Count goes up once per numeric field read, not once per row. With both
                        // id and er_verdgts listed, a batch message appears every 50,000 rows.
                        Int32 Count = 0;
                        // FirstError is passed to LogTableError as true only until the first error
                        // or warning in this scan has been logged. The date checks below always
                        // pass true.
                        bool FirstError = true;
                        Int32 BatchNumber = 0;
                        string ErrorText = string.Empty;
                        // Cancellation is checked before each row, so a cancelled run stops at the
                        // next row and still closes the reader.
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && Reader.Read())
                        {
                            List<string> BadFields = new List<string>();
                            foreach (string FieldName in NumericFields)
                            {
                                // Attempt to read the data from the field
                                try
                                {
                                    // The string is not used. The read exists only to make the
                                    // provider convert the stored value, so that an overflowing
                                    // value throws here.
                                    ErrorText = Reader[FieldName].ToString();
                                }
                                catch (InvalidOperationException Error)
                                {
                                    // The provider's decimal-overflow message is swapped for one
                                    // that names the likely cause; any other
                                    // InvalidOperationException keeps its own message.
                                    if (Error.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("adderpt", Reader, "Cannot read value from '" + "adderpt." + FieldName + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", FirstError);
                                    else
                                        HealthCheckerFeedback.LogTableError("adderpt", Reader, "Cannot read value from '" + "adderpt." + FieldName + "'. Reason: " + Error.Message + ".", "id", "Id", FirstError);
                                    // Adding the field to BadFields keeps it out of the
                                    // required-field and range checks for this row. Only this
                                    // catch adds to BadFields; other exceptions are logged, and
                                    // the field is still checked below.
                                    BadFields.Add(FieldName);
                                    FirstError = false;
                                }
                                catch (Exception Error)
                                {
                                    // Catch all other exceptions
                                    HealthCheckerFeedback.LogTableError("adderpt", Reader, "Cannot read value from '" + "adderpt." + FieldName + "'. Reason: " + Error.Message + ".", "id", "Id", FirstError);
                                    FirstError = false;
                                }
                                // Count is raised whether the read worked or failed.
                                Count++;
                                if (Count == 100000)
                                {
                                    ++BatchNumber;
                                    HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", BatchNumber));
                                    Count = 0;
                                }
                            }
                            // Date checks need the IsValidDate rule, because DateFields stays
                            // empty when that rule is off.
                            foreach (KeyValuePair<int, string> DateField in DateFields)
                            {
                                // The null test comes first so that GetDateTime is never called on
                                // a null column. Only years before 1899 go on to the finer test.
                                if (!Reader.IsDBNull(DateField.Key) && Reader.GetDateTime(DateField.Key).Year < 1899)
                                {
                                    DateTime FieldValue = Reader.GetDateTime(DateField.Key);
                                    // A year before 1753 is an error and 1753 to 1898 is a
                                    // warning. For example, 1700 is logged as an error and 1800 as
                                    // a warning.
                                    if (FieldValue.Year < 1753)
                                        HealthCheckerFeedback.LogTableError("adderpt", Reader, "Invalid date '" + FieldValue.ToString("dd/MM/yyyy") + "' in field '" + DateField.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("adderpt", Reader, "Suspect date '" + FieldValue.ToString("dd/MM/yyyy") + "' in field '" + DateField.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                }
                            }
                            // Check the required fields
                            bool DeletedRecord = FieldNames.Contains("state") && Reader["state"].ToString() == "2";
                            // DeletedRecord was set just above when state holds "2". For such
                            // rows, every blank-value finding below is logged as a warning instead
                            // of an error.
                            foreach (KeyValuePair<int, string> fieldDetail in FieldsToRead)
                            {
                                // A field that already failed to convert in this row is skipped,
                                // so it is not read a second time.
                                if (!BadFields.Contains(fieldDetail.Value))
                                {
                                    switch (fieldDetail.Value)
                                    {
                                        case "id":
                                            // A null id is always blank. A zero id counts as blank
                                            // only when this is not a pre-migration check.
                                            if (DoCheckRule(HealthCheckerRuleTypes.IsNotBlank))
                                                if ((Reader.IsDBNull(fieldDetail.Key))
                                                    || (Reader.GetDecimalSafe(fieldDetail.Key) == 0 && !IsPreMigrationHealthCheck))
                                                {
                                                    if (DeletedRecord)
                                                        HealthCheckerFeedback.LogTableWarning("adderpt", Reader, "Field '" + "adderpt." + "id" + "' value is empty but should have a value", "id", "Id", FirstError);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("adderpt", Reader, "Field '" + "adderpt." + "id" + "' value is empty but should have a value", "id", "Id", FirstError);
                                                    FirstError = false;
                                                }
                                            break;
                                        case "datecreated":
                                            // A date equal to VariantBlankDate is treated the same
                                            // as a null date.
                                            if (DoCheckRule(HealthCheckerRuleTypes.IsNotBlank))
                                                if ((Reader.IsDBNull(fieldDetail.Key))
                                                     || Reader.GetDateTime(fieldDetail.Key) == VariantBlankDate)
                                                {
                                                    if (DeletedRecord)
                                                        HealthCheckerFeedback.LogTableWarning("adderpt", Reader, "Field '" + "adderpt" + ".datecreated' value is empty but should have a value", "id", "Id", FirstError);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("adderpt", Reader, "Field '" + "adderpt" + ".datecreated' value is empty but should have a value", "id", "Id", FirstError);
                                                    FirstError = false;
                                                }
                                            break;
                                        case "datemodified":
                                            if (DoCheckRule(HealthCheckerRuleTypes.IsNotBlank))
                                                if ((Reader.IsDBNull(fieldDetail.Key))
                                                     || Reader.GetDateTime(fieldDetail.Key) == VariantBlankDate)
                                                {
                                                    if (DeletedRecord)
                                                        HealthCheckerFeedback.LogTableWarning("adderpt", Reader, "Field '" + "adderpt" + ".datemodified' value is empty but should have a value", "id", "Id", FirstError);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("adderpt", Reader, "Field '" + "adderpt" + ".datemodified' value is empty but should have a value", "id", "Id", FirstError);
                                                    FirstError = false;
                                                }
                                            break;
                                        case "state":
                                            // A null state or a state of 0 counts as blank.
                                            if (DoCheckRule(HealthCheckerRuleTypes.IsNotBlank))
                                                if ((Reader.IsDBNull(fieldDetail.Key)) || Reader.GetInt16Safe(fieldDetail.Key) == 0)
                                                {
                                                    if (DeletedRecord)
                                                        HealthCheckerFeedback.LogTableWarning("adderpt", Reader, "Field '" + "adderpt." + "state" + "' value is empty but should have a value", "id", "Id", FirstError);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("adderpt", Reader, "Field '" + "adderpt." + "state" + "' value is empty but should have a value", "id", "Id", FirstError);
                                                    FirstError = false;
                                                }
                                            break;
                                        case "er_verdgts":
                                            // Null values are skipped, and so is zero, because the
                                            // DataValue != 0 test runs first. Only non-zero values
                                            // are compared with the bounds.
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumValue))
                                                if (!Reader.IsDBNull(fieldDetail.Key))
                                                {
                                                    decimal DataValue = Reader.GetDecimalSafe(fieldDetail.Key);
                                                    decimal MinValue = (decimal)(0.000000000000000000000000m);
                                                    // For example, a stored value of -1 is non-zero and
                                                    // below 0, so it is logged as an error.
                                                    if ((DataValue != 0) && Reader.FieldValueIsLess<decimal>(fieldDetail.Key, MinValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("adderpt", Reader, $"Field '{"adderpt" + "." + fieldDetail.Value}' value '{DataValue}' is less than the allowed minimum value '0' that should be stored in the database field", "id", "Id", FirstError);
                                                        FirstError = false;
                                                    }
                                                }
                                            // The maximum check runs on its own, so one value can
                                            // fail either bound depending on which rules are on.
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue))
                                                if (!Reader.IsDBNull(fieldDetail.Key))
                                                {
                                                    decimal DataValue = Reader.GetDecimalSafe(fieldDetail.Key);
                                                    decimal MaxValue = (decimal)(9.000000000000000000000000000000m);
                                                    // For example, 9 passes and 10 is logged as
                                                    // exceeding the maximum.
                                                    if ((DataValue != 0) && Reader.FieldValueIsGreater<decimal>(fieldDetail.Key, MaxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("adderpt", Reader, $"Field '{"adderpt" + "." + fieldDetail.Value}' value '{DataValue}' is greater than the allowed maximum value '9' that should be stored in the database field", "id", "Id", FirstError);
                                                        FirstError = false;
                                                    }
                                                }
                                            break;
                                    }
                                }
                            }
                        }
                        // The reader is closed only after the loop ends, whether the table was
                        // fully read or the run was cancelled.
                        Reader.Close();
                        Reader = null;
                    }
                    // The end time is logged even when the reader was null, so it always matches
                    // the start time above.
                    HealthCheckerFeedback.LogEndTime("DHC.Table." + "adderpt" + "," + "Summary" + "," + "Invalid values");
                }

                // Check any unique fields
                if (DoCheckRule(HealthCheckerRuleTypes.HasUnique))
                {
                    HealthCheckerFeedback.LogStartTime("DHC.Table." + "adderpt" + "," + "Summary" + "," + "Duplicates");
                    // The duplicate query is skipped when the run was cancelled or this is a
                    // pre-migration check. The Duplicates start and end times are still logged in
                    // both cases.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck)
                    {
                        if (FieldNames.Contains("id"))
                        {
                            // Uniques
                            HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                            // GROUP BY with HAVING count(*) > 1 returns one row for each id value
                            // that appears more than once. A table with no duplicates returns no
                            // rows.
                            OleDbDataReader Reader = Database.GetDataReader("SELECT " + "id" + ", count(*) FROM " + "adderpt" + " GROUP BY " + "id" +
                                                                                     " HAVING count(*) > 1", "adderpt", "");
                            if (Reader != null)
                            {
                                Int32 Count = 0;
                                while (Reader.Read())
                                {
                                    // Count == 0 is true for the first duplicate row. Because
                                    // Count resets at 100,000, it is also true again after every
                                    // 100,000 rows.
                                    HealthCheckerFeedback.LogTableError("adderpt", Reader, "Duplicate values '" + Reader.GetExpression("id") + "' found in '" + "id" + "'. This should be unique.", "id", "Id", Count == 0);
                                    Count++;
                                    if (Count == 100000)
                                    {
                                        Count = 0;
                                    }
                                }
                                // The reader is closed before the end time is logged.
                                Reader.Close();
                                Reader = null;
                            }
                        }
                    }
                    HealthCheckerFeedback.LogEndTime("DHC.Table." + "adderpt" + "," + "Summary" + "," + "Duplicates");
                }
            }
            // This is reached whether or not the table exists, and it closes the phase opened at
            // the top.
            HealthCheckerFeedback.LogPhaseEnd();
        }
    }
}
