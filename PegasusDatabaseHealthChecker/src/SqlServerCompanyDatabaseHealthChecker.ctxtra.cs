/*
 * Scans the ctxtra table of a SQL Server company database and reports bad rows through
 * HealthCheckerFeedback as errors or warnings. It first works out which checks apply from the
 * columns the table actually has and from the enabled rule types. It then streams the rows once,
 * testing raw readability, very old dates, empty keys and numeric ranges. After that pass it runs
 * separate queries for duplicate id values and for rows whose keys have no parent in clndct or
 * ctran. The whole run sits between LogPhaseStart and LogPhaseEnd, and once the process is
 * cancelled the row scan stops and the later queries are not run.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;
using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using System.Data;
using System.Data.SqlClient;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    internal partial class SqlServerCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        /// <summary>
        /// Takes no arguments and returns nothing; its only output is what it logs. Which sections
        /// run depends on DoCheckRule for each rule type, on IsPreMigrationHealthCheck for the
        /// zero-id and duplicate checks, and on which columns GetAllFieldNames reports. A table
        /// that lacks a column therefore skips every check that needs that column without reporting
        /// it.
        /// </summary>
        private void ValidateTable_ctxtra()
        {
            // LogPhaseEnd at the end of the method closes this phase. That call sits outside the
            // table-exists test, so the phase is closed even when ctxtra is absent.
            HealthCheckerFeedback.LogPhaseStart("Table ctxtra", "ctxtra", "Stock Tran. Extra");

            // A missing table is not reported as a problem here; the method only opens and closes
            // the phase.
            if (Database.DoesTableExist("ctxtra") == true)
            {
                // For preventing invalid values the following MUST have range validation.
                //
                //     |Table |Field             |Max           |Min            |
                //     |======|==================|==============|===============|
                //     |ctxtra|ctx_type          | 9999         | -999          |
                //     |ctxtra|ctx_val01         | 999999999999 | -99999999999  |
                //     |ctxtra|ctx_val02         | 999999999999 | -99999999999  |
                //     |ctxtra|ctx_val03         | 999999999999 | -99999999999  |
                //
                // ctran and clndct MUST be checked for hierarchical/parent|child integrity.
                // ctran requires composite keys [ctx_ctrnid][ctx_type]
                // clndct requires composite keys SUBSTRING(ctx_code01, 1, 4)[ctx_type]


                // List of fields that cannot be blank.
                List<string> FieldRuleCheckEmptyError = new List<string>();

                // List of fields that must have a valid datatemporal value.
                List<KeyValuePair<int, string>> FieldRuleCheckDefaultDates = new List<KeyValuePair<int, string>>();

                // List of fields that must be checked for blank or empty values.
                List<KeyValuePair<int, string>> FieldRuleCheckEmptyWarning = new List<KeyValuePair<int, string>>();

                // Prepare field lists
                string[] lsaFieldNames = Database.GetAllFieldNames("ctxtra");

                // FieldRuleCheckEmptyError
                if (DoCheckRule(HealthCheckerRuleTypes.FieldRuleCheckDataType) == true)
                {
                    // This list is filled only when the data-type rule is on. The scan uses it to
                    // read each listed column as raw text, and a column whose value cannot be read
                    // is reported as an error rather than tested for blankness.
                    if (lsaFieldNames.Contains("id") == true)
                        FieldRuleCheckEmptyError.Add("id");
                    if (lsaFieldNames.Contains("ctx_ctrnid") == true)
                        FieldRuleCheckEmptyError.Add("ctx_ctrnid");
                    if (lsaFieldNames.Contains("ctx_type") == true)
                        FieldRuleCheckEmptyError.Add("ctx_type");
                    if (lsaFieldNames.Contains("ctx_val01") == true)
                        FieldRuleCheckEmptyError.Add("ctx_val01");
                    if (lsaFieldNames.Contains("ctx_val02") == true)
                        FieldRuleCheckEmptyError.Add("ctx_val02");
                    if (lsaFieldNames.Contains("ctx_val03") == true)
                        FieldRuleCheckEmptyError.Add("ctx_val03");
                }

                // FieldRuleCheckDefaultDates
                if (DoCheckRule(HealthCheckerRuleTypes.FieldRuleCheckDefaultDate) == true)
                {
                    // Add date fields to list
                    if (lsaFieldNames.Contains("datecreated") == true)
                        FieldRuleCheckDefaultDates.Add(new KeyValuePair<int, string>(lsaFieldNames.GetArrayIndex("datecreated"), "datecreated"));
                    // The pairs store the column ordinal from GetArrayIndex so the row loop can
                    // call IsDBNull and GetDateTime by index. This relies on the order from
                    // GetAllFieldNames matching the column order of the SELECT * query below.
                    if (lsaFieldNames.Contains("datemodified") == true)
                        FieldRuleCheckDefaultDates.Add(new KeyValuePair<int, string>(lsaFieldNames.GetArrayIndex("datemodified"), "datemodified"));
                }

                // Add fields that require empty value checking warning.
                if (lsaFieldNames.Contains("id") == true)
                    FieldRuleCheckEmptyWarning.Add(new KeyValuePair<int, string>(lsaFieldNames.GetArrayIndex("id"), "id"));
                // Unlike the two lists above, this one is filled without checking any rule type.
                // Each case in the scan's switch checks its own rule instead, so turning a rule
                // off skips the test on every row while the column stays in the list.
                if (lsaFieldNames.Contains("datecreated") == true)
                    FieldRuleCheckEmptyWarning.Add(new KeyValuePair<int, string>(lsaFieldNames.GetArrayIndex("datecreated"), "datecreated"));
                if (lsaFieldNames.Contains("datemodified") == true)
                    FieldRuleCheckEmptyWarning.Add(new KeyValuePair<int, string>(lsaFieldNames.GetArrayIndex("datemodified"), "datemodified"));
                // The scan also reads state by name to decide whether a row is deleted, whatever
                // this list holds.
                if (lsaFieldNames.Contains("state") == true)
                    FieldRuleCheckEmptyWarning.Add(new KeyValuePair<int, string>(lsaFieldNames.GetArrayIndex("state"), "state"));
                if (lsaFieldNames.Contains("ctx_ctrnid") == true)
                    FieldRuleCheckEmptyWarning.Add(new KeyValuePair<int, string>(lsaFieldNames.GetArrayIndex("ctx_ctrnid"), "ctx_ctrnid"));
                // ctx_type and the three value columns are checked against minimum and maximum
                // values in the switch, not for emptiness.
                if (lsaFieldNames.Contains("ctx_type") == true)
                    FieldRuleCheckEmptyWarning.Add(new KeyValuePair<int, string>(lsaFieldNames.GetArrayIndex("ctx_type"), "ctx_type"));
                if (lsaFieldNames.Contains("ctx_val01") == true)
                    FieldRuleCheckEmptyWarning.Add(new KeyValuePair<int, string>(lsaFieldNames.GetArrayIndex("ctx_val01"), "ctx_val01"));
                if (lsaFieldNames.Contains("ctx_val02") == true)
                    FieldRuleCheckEmptyWarning.Add(new KeyValuePair<int, string>(lsaFieldNames.GetArrayIndex("ctx_val02"), "ctx_val02"));
                if (lsaFieldNames.Contains("ctx_val03") == true)
                    FieldRuleCheckEmptyWarning.Add(new KeyValuePair<int, string>(lsaFieldNames.GetArrayIndex("ctx_val03"), "ctx_val03"));

                // Check for required empty values
                if (FieldRuleCheckEmptyError.Count > 0 ||
                    FieldRuleCheckDefaultDates.Count > 0 ||
                    FieldRuleCheckEmptyWarning.Count > 0)
                {
                    // The scan runs if any list has an entry. The warning list is filled whenever
                    // one of its columns exists, so a table with any of those columns is scanned
                    // row by row even when every rule type is off.
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");

                    // Timer started
                    HealthCheckerFeedback.LogStartTime("DHC.Table.ctxtra,Summary,Invalid values");

                    // Check for valid datatypes if rule is set
                    SqlDataReader recordset = Database.GetDataReader("SELECT * FROM [ctxtra]", "ctxtra");
                    // If GetDataReader gives back null, the scan is skipped but the end timer is
                    // still written.
                    if (recordset != null)
                    {
                        // Counts raw column reads, not rows, and wraps at 100000. With all six
                        // raw-read columns present, a batch message appears about every 16,667
                        // rows (100000 / 6).
                        int intCount = 0;
                        // Shared by every row and every check. It is true only until the first
                        // finding logged with it and is false for every later finding. The date
                        // checks pass true instead of this flag.
                        bool bolFirstError = true;
                        // Number of completed 100000-read batches, shown in the progress message.
                        int intBatch = 0;
                        // Holds the last raw value read. The value itself is never examined; the
                        // read only shows that the column can be converted.
                        string value = string.Empty;

                        // Search the recordset for the table in question
                        while ((HealthCheckerFeedback.Result.ProcessCancelled == false) && (recordset.Read() == true))
                        {
                            // Collects the columns whose raw read failed with
                            // InvalidOperationException on this row. The switch below skips them,
                            // so the typed getters are not tried on a value already reported as
                            // unreadable. A new list is made for each row.
                            List<string> lsLogged = new List<string>();

                            // FieldRuleCheckEmptyError
                            foreach (string item in FieldRuleCheckEmptyError)
                            {
                                // Reading the column through the indexer makes the provider
                                // convert the stored value, and that is where an out-of-range
                                // decimal shows up as an exception.
                                try
                                {
                                    value = recordset[item].ToString();
                                }
                                catch (InvalidOperationException e)
                                {
                                    // The provider reports a decimal it cannot determine when the stored value is too large.
                                    if (e.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("ctxtra", recordset, "Cannot read value from 'ctxtra." + item + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Unique ID", bolFirstError);
                                    else
                                        HealthCheckerFeedback.LogTableError("ctxtra", recordset, "Cannot read value from 'ctxtra." + item + "'. Reason: " + e.Message + ".", "id", "Unique ID", bolFirstError);

                                    // Only this exception type marks the column as logged. A
                                    // column that fails with any other exception is logged below
                                    // but is still visited by the switch.
                                    lsLogged.Add(item);

                                    bolFirstError = false;
                                }
                                catch (Exception e)
                                {
                                    HealthCheckerFeedback.LogTableError("ctxtra", recordset, "Cannot read value from 'ctxtra." + item + "'. Reason: " + e.Message + ".", "id", "Unique ID", bolFirstError);
                                    bolFirstError = false;
                                }

                                // The counter advances after every listed column, whether or not
                                // its read failed.
                                intCount++;

                                // Worked example with six columns: 16,666 rows make 99,996 reads,
                                // so the 100,000th read is the fourth column of row 16,667. That
                                // read logs batch 1 and restarts the count partway through the
                                // row.
                                if (intCount == 100000)
                                {
                                    // Update the feedback form of it's progress
                                    ++intBatch;
                                    HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", intBatch));
                                    intCount = 0;
                                }
                            }

                            // FieldRuleCheckDefaultDates
                            foreach (KeyValuePair<int, string> item in FieldRuleCheckDefaultDates)
                            {
                                // Null dates are left to the emptiness checks; only stored dates
                                // are compared against the year limits.
                                if (recordset.IsDBNull(item.Key) == false)
                                {
                                    // Years 1753 to 1898 give a warning and years before 1753 give
                                    // an error. For example, a datecreated in 1800 is a warning,
                                    // one in 1700 is an error, and 1899 or later passes.
                                    if (recordset.GetDateTime(item.Key).Year < 1899)
                                    {
                                        // Determine log class.
                                        DateTime checkDate = recordset.GetDateTime(item.Key);
                                        // The year test above has already shown the date is
                                        // earlier than 1899; this test only chooses between error
                                        // and warning.
                                        if (checkDate.Year < 1753)
                                            HealthCheckerFeedback.LogTableError("ctxtra", recordset, "Invalid date '" + checkDate.ToString("dd/MM/yyyy") + "' in field '" + item.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                        else
                                            HealthCheckerFeedback.LogTableWarning("ctxtra", recordset, "Suspect date '" + checkDate.ToString("dd/MM/yyyy") + "' in field '" + item.Value + "'. Very old date encountered.", "id", "Unique ID", true);

                                    }
                                }
                            }

                            // A row counts as deleted when its state column, read as text, equals
                            // "2". Without a state column no row counts as deleted. Empty-field
                            // findings on deleted rows become warnings, while range findings keep
                            // their usual level.
                            bool bolIsDeleteRecord;

                            if (lsaFieldNames.Contains("state") == true)
                                bolIsDeleteRecord = (recordset["state"].ToString() == "2");
                            else
                                bolIsDeleteRecord = false;

                            // FieldRuleCheckEmptyWarning
                            foreach (KeyValuePair<int, string> item in FieldRuleCheckEmptyWarning)
                            {
                                // Skips a column already reported as unreadable on this row, so
                                // one bad value gives one finding.
                                if (lsLogged.Contains(item.Value))
                                    continue;

                                // Each case matches a column name from the list and reads by the
                                // stored ordinal. A listed name with no case is passed over.
                                switch (item.Value)
                                {
                                    case "id":
                                        if (DoCheckRule(HealthCheckerRuleTypes.FieldRuleCheckEmpty) == true)
                                        {
                                            // An id of zero counts as empty only outside a
                                            // pre-migration check; during one, only a null id is
                                            // reported.
                                            if (recordset.IsDBNull(item.Key) == true || (recordset.GetInt32Safe(item.Key) == 0 && this.IsPreMigrationHealthCheck == false))
                                            {
                                                // The same choice is used in every emptiness case
                                                // below: a warning for a row whose state is 2, an
                                                // error otherwise.
                                                if (bolIsDeleteRecord == true)
                                                    HealthCheckerFeedback.LogTableWarning("ctxtra", recordset, "Field 'ctxtra.id' value is empty but should have a value", "id", "Unique ID", bolFirstError);
                                                else
                                                    HealthCheckerFeedback.LogTableError("ctxtra", recordset, "Field 'ctxtra.id' value is empty but should have a value", "id", "Unique ID", bolFirstError);

                                                bolFirstError = false;
                                            }
                                        }
                                        break;

                                    case "datecreated":
                                        if (DoCheckRule(HealthCheckerRuleTypes.FieldRuleCheckEmpty) == true)
                                        {
                                            // A date equal to VariantBlankDate counts as empty,
                                            // like a null. Any other date, however old, passes
                                            // here and is judged only by the date checks above.
                                            if (recordset.IsDBNull(item.Key) == true || recordset.GetDateTime(item.Key) == VariantBlankDate)
                                            {
                                                if (bolIsDeleteRecord == true)
                                                    HealthCheckerFeedback.LogTableWarning("ctxtra", recordset, "Field 'ctxtra.datecreated' value is empty but should have a value", "id", "Unique ID", bolFirstError);
                                                else
                                                    HealthCheckerFeedback.LogTableError("ctxtra", recordset, "Field 'ctxtra.datecreated' value is empty but should have a value", "id", "Unique ID", bolFirstError);

                                                bolFirstError = false;
                                            }
                                        }
                                        break;

                                    case "datemodified":
                                        if (DoCheckRule(HealthCheckerRuleTypes.FieldRuleCheckEmpty) == true)
                                        {
                                            // datemodified is judged exactly like datecreated.
                                            if (recordset.IsDBNull(item.Key) == true || recordset.GetDateTime(item.Key) == VariantBlankDate)
                                            {
                                                if (bolIsDeleteRecord == true)
                                                    HealthCheckerFeedback.LogTableWarning("ctxtra", recordset, "Field 'ctxtra.datemodified' value is empty but should have a value", "id", "Unique ID", bolFirstError);
                                                else
                                                    HealthCheckerFeedback.LogTableError("ctxtra", recordset, "Field 'ctxtra.datemodified' value is empty but should have a value", "id", "Unique ID", bolFirstError);

                                                bolFirstError = false;
                                            }
                                        }
                                        break;

                                    case "state":
                                        if (DoCheckRule(HealthCheckerRuleTypes.FieldRuleCheckEmpty) == true)
                                        {
                                            // Here state is read as a 16-bit integer, while the
                                            // deletion test above compares its text. A state that
                                            // is null or zero is reported as empty.
                                            if (recordset.IsDBNull(item.Key) == true || recordset.GetInt16Safe(item.Key) == 0)
                                            {
                                                if (bolIsDeleteRecord == true)
                                                    HealthCheckerFeedback.LogTableWarning("ctxtra", recordset, "Field 'ctxtra.state' value is empty but should have a value", "id", "Unique ID", bolFirstError);
                                                else
                                                    HealthCheckerFeedback.LogTableError("ctxtra", recordset, "Field 'ctxtra.state' value is empty but should have a value", "id", "Unique ID", bolFirstError);

                                                bolFirstError = false;
                                            }
                                        }
                                        break;

                                    case "ctx_ctrnid":
                                        if (DoCheckRule(HealthCheckerRuleTypes.FieldRuleCheckEmpty) == true)
                                        {
                                            // A ctx_ctrnid of zero counts as empty in every mode,
                                            // unlike id, which ignores zero during a pre-migration
                                            // check.
                                            if (recordset.IsDBNull(item.Key) == true || recordset.GetInt32Safe(item.Key) == 0)
                                            {
                                                if (bolIsDeleteRecord == true)
                                                    HealthCheckerFeedback.LogTableWarning("ctxtra", recordset, "Field 'ctxtra.ctx_ctrnid' value is empty but should have a value", "id", "Unique ID", bolFirstError);
                                                else
                                                    HealthCheckerFeedback.LogTableError("ctxtra", recordset, "Field 'ctxtra.ctx_ctrnid' value is empty but should have a value", "id", "Unique ID", bolFirstError);

                                                bolFirstError = false;
                                            }
                                        }
                                        break;

                                    case "ctx_type":
                                        // For ctx_type the minimum check falls under the range
                                        // rule and the maximum check under the length rule, so
                                        // either bound can be turned off on its own. Both log
                                        // errors, unlike the value columns below, which log
                                        // warnings.
                                        if (DoCheckRule(HealthCheckerRuleTypes.FieldRuleCheckRange) == true)
                                        {
                                            if (recordset.IsDBNull(item.Key) == false)
                                            {
                                                // lcValue is used only for the zero test and the
                                                // message text; FieldValueIsLess makes the
                                                // comparison itself on the column.
                                                decimal lcValue = recordset.GetDecimalSafe(item.Key);
                                                decimal lcCheck = 0 - 999; // Effectively -999

                                                // Zero is skipped before comparing, so a zero
                                                // ctx_type is never range checked. For example,
                                                // -1000 is reported as below -999, while 0 and -999
                                                // are not.
                                                if (lcValue != 0)
                                                {
                                                    if (recordset.FieldValueIsLess(item.Key, lcCheck) == true)
                                                    {
                                                        HealthCheckerFeedback.LogTableError("ctxtra", recordset, string.Format("Field 'ctxtra.ctx_type' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field", lcValue, lcCheck), "id", "Unique ID", bolFirstError);
                                                        bolFirstError = false;
                                                    }
                                                }
                                            }
                                        }

                                        // The upper bound for ctx_type is 9999: a value of 10000
                                        // is reported and 9999 is not.
                                        if (DoCheckRule(HealthCheckerRuleTypes.FieldRuleCheckLength) == true)
                                        {
                                            if (recordset.IsDBNull(item.Key) == false)
                                            {
                                                decimal lcValue = recordset.GetDecimalSafe(item.Key);
                                                decimal lcCheck = 9999; // Effectively 9999

                                                if (lcValue != 0)
                                                {
                                                    if (recordset.FieldValueIsGreater(item.Key, lcCheck) == true)
                                                    {
                                                        HealthCheckerFeedback.LogTableError("ctxtra", recordset, string.Format("Field 'ctxtra.ctx_type' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field", lcValue, lcCheck), "id", "Unique ID", bolFirstError);
                                                        bolFirstError = false;
                                                    }
                                                }
                                            }
                                        }
                                        break;

                                    // ctx_val01 to ctx_val03 share one pattern. The bounds are
                                    // -99999999999 and 999999999999, zero is skipped, and findings
                                    // are logged as warnings rather than errors.
                                    case "ctx_val01":
                                        if (DoCheckRule(HealthCheckerRuleTypes.FieldRuleCheckRange) == true)
                                        {
                                            if (recordset.IsDBNull(item.Key) == false)
                                            {
                                                decimal lcValue = recordset.GetDecimalSafe(item.Key);
                                                // 99999999999 does not fit in an int, so the
                                                // subtraction is done as a long constant before
                                                // conversion to decimal.
                                                decimal lcCheck = 0 - 99999999999; // Effectively -99999999999

                                                if (lcValue != 0)
                                                {
                                                    if (recordset.FieldValueIsLess(item.Key, lcCheck) == true)
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("ctxtra", recordset, string.Format("Field 'ctxtra.ctx_val01' value '{0}' is less than the expected minimum value '{1}' for this field", lcValue, lcCheck), "id", "Unique ID", bolFirstError);
                                                        bolFirstError = false;
                                                    }
                                                }

                                            }
                                        }

                                        if (DoCheckRule(HealthCheckerRuleTypes.FieldRuleCheckLength) == true)
                                        {
                                            // Check for out of range values
                                            if (recordset.IsDBNull(item.Key) == false)
                                            {
                                                decimal lcValue = recordset.GetDecimalSafe(item.Key);
                                                // The upper bound has twelve nines and the lower
                                                // bound eleven. So 500000000000 passes, while
                                                // -500000000000 is below the minimum and gives a
                                                // warning.
                                                decimal lcCheck = 999999999999; // Effectively 999999999999

                                                if (lcValue != 0)
                                                {
                                                    if (recordset.FieldValueIsGreater(item.Key, lcCheck) == true)
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("ctxtra", recordset, string.Format("Field 'ctxtra.ctx_val01' value '{0}' is greater than the expected maximum value '{1}' for this field", lcValue, lcCheck), "id", "Unique ID", bolFirstError);
                                                        bolFirstError = false;
                                                    }
                                                }
                                            }
                                        }
                                        break;

                                    // Same checks and bounds as ctx_val01.
                                    case "ctx_val02":
                                        if (DoCheckRule(HealthCheckerRuleTypes.FieldRuleCheckRange) == true)
                                        {
                                            if (recordset.IsDBNull(item.Key) == false)
                                            {
                                                decimal lcValue = recordset.GetDecimalSafe(item.Key);
                                                decimal lcCheck = 0 - 99999999999; // Effectively -99999999999

                                                if (lcValue != 0)
                                                {
                                                    if (recordset.FieldValueIsLess(item.Key, lcCheck) == true)
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("ctxtra", recordset, string.Format("Field 'ctxtra.ctx_val02' value '{0}' is less than the expected minimum value '{1}' for this field", lcValue, lcCheck), "id", "Unique ID", bolFirstError);
                                                        bolFirstError = false;
                                                    }
                                                }

                                            }
                                        }

                                        if (DoCheckRule(HealthCheckerRuleTypes.FieldRuleCheckLength) == true)
                                        {
                                            // Check for out of range values
                                            if (recordset.IsDBNull(item.Key) == false)
                                            {
                                                decimal lcValue = recordset.GetDecimalSafe(item.Key);
                                                decimal lcCheck = 999999999999; // Effectively 999999999999

                                                if (lcValue != 0)
                                                {
                                                    if (recordset.FieldValueIsGreater(item.Key, lcCheck) == true)
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("ctxtra", recordset, string.Format("Field 'ctxtra.ctx_val02' value '{0}' is greater than the expected maximum value '{1}' for this field", lcValue, lcCheck), "id", "Unique ID", bolFirstError);
                                                        bolFirstError = false;
                                                    }
                                                }
                                            }
                                        }
                                        break;

                                    // Same checks and bounds as ctx_val01.
                                    case "ctx_val03":
                                        if (DoCheckRule(HealthCheckerRuleTypes.FieldRuleCheckRange) == true)
                                        {
                                            if (recordset.IsDBNull(item.Key) == false)
                                            {
                                                decimal lcValue = recordset.GetDecimalSafe(item.Key);
                                                decimal lcCheck = 0 - 99999999999; // Effectively -99999999999

                                                if (lcValue != 0)
                                                {
                                                    if (recordset.FieldValueIsLess(item.Key, lcCheck) == true)
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("ctxtra", recordset, string.Format("Field 'ctxtra.ctx_val03' value '{0}' is less than the expected minimum value '{1}' for this field", lcValue, lcCheck), "id", "Unique ID", bolFirstError);
                                                        bolFirstError = false;
                                                    }
                                                }

                                            }
                                        }

                                        if (DoCheckRule(HealthCheckerRuleTypes.FieldRuleCheckLength) == true)
                                        {
                                            // Check for out of range values
                                            if (recordset.IsDBNull(item.Key) == false)
                                            {
                                                decimal lcValue = recordset.GetDecimalSafe(item.Key);
                                                decimal lcCheck = 999999999999; // Effectively 999999999999

                                                if (lcValue != 0)
                                                {
                                                    if (recordset.FieldValueIsGreater(item.Key, lcCheck) == true)
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("ctxtra", recordset, string.Format("Field 'ctxtra.ctx_val03' value '{0}' is greater than the expected maximum value '{1}' for this field", lcValue, lcCheck), "id", "Unique ID", bolFirstError);
                                                        bolFirstError = false;
                                                    }
                                                }
                                            }
                                        }
                                        break;
                                }
                            }
                        }

                        // Close the datareader to free up resources
                        recordset.Close();
                        // Close runs after the loop, whether it stopped at the last row or on
                        // cancellation.
                        recordset = null;
                    }

                    // Timer ended
                    HealthCheckerFeedback.LogEndTime("DHC.Table.ctxtra,Summary,Invalid values");
                }

                // Duplicate checking
                if (DoCheckRule(HealthCheckerRuleTypes.RelationshipRuleCheckDuplicate) == true)
                {
                    // Timer started
                    HealthCheckerFeedback.LogStartTime("DHC.Table.ctxtra,Summary,Duplicates");

                    // Duplicate checking is skipped during a pre-migration check and after
                    // cancellation, but its timer entries are still written.
                    if (HealthCheckerFeedback.Result.ProcessCancelled == false && IsPreMigrationHealthCheck == false)
                    {
                        // Check for duplicates
                        if (lsaFieldNames.Contains("id") == true)
                        {
                            HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

                            // Check for duplicates
                            SqlDataReader recordset = Database.GetDataReader("SELECT [id], count(*) FROM [ctxtra] GROUP BY [id] HAVING count(*) > 1", "ctxtra");
                            if (recordset != null)
                            {
                                // The first-finding flag here is intCount == 0. It is true for the
                                // first duplicate and again each time the counter wraps, for
                                // example for duplicates 1 and 100001.
                                int intCount = 0;

                                // Search the recordset for the table in question
                                while (recordset.Read() == true)
                                {
                                    // Each returned row is one id value that occurs more than
                                    // once, so a value stored three times gives one finding, not
                                    // two.
                                    HealthCheckerFeedback.LogTableError("ctxtra", recordset, "Duplicate values '" + recordset.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Unique ID", intCount == 0);

                                    intCount++;

                                    if (intCount == 100000)
                                        intCount = 0;
                                }

                                // Close the datareader to free up resources
                                recordset.Close();
                                recordset = null;
                            }
                        }
                    }

                    // Timer ended
                    HealthCheckerFeedback.LogEndTime("DHC.Table.ctxtra,Summary,Duplicates");
                }

                // Orphan checking (includes NULL foreign keys)
                if (DoCheckRule(HealthCheckerRuleTypes.RelationshipRuleCheckMatch) == true)
                {
                    // Checking the foreign key values exist in child table
                    if (HealthCheckerFeedback.Result.ProcessCancelled == false && lsaFieldNames.Contains("ctx_code01") == true && lsaFieldNames.Contains("ctx_type") == true)
                    {
                        // These timer and phase messages are written only when both key columns
                        // exist in ctxtra and the run has not been cancelled.
                        HealthCheckerFeedback.LogStartTime("DHC.Table.ctxtra,clndct,Orphans");
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");

                        // The clndct field names are fetched to confirm that clc_code exists
                        // before the join query uses it.
                        string[] lsaMatchingFieldNames = Database.GetAllFieldNames("clndct", "ctxtra");

                        if (lsaMatchingFieldNames.Contains("clc_code") == true)
                        {
                            // Only rows with ctx_type 1 are candidates. The join matches the first
                            // four characters of ctx_code01 to clc_code and returns rows with no
                            // match. The final filter requires ctx_type = 1, so the middle clause
                            // is always met and a type-1 row with a blank code is reported too.
                            SqlDataReader recordset = Database.GetDataReader("SELECT child.* FROM [ctxtra] child LEFT OUTER JOIN [clndct] parent on SUBSTRING(child.[ctx_code01], 1, 4) = parent.[clc_code] and child.[ctx_type] = (1) where parent.[clc_code] is null and (SUBSTRING(child.[ctx_code01], 1, 4) <> '' or child.[ctx_type] <> (0)) and (child.[ctx_type] = (1))", "ctxtra");
                            // A null reader skips the report, but the end timer below is still
                            // written.
                            if (recordset != null)
                            {
                                int intCount = 0;

                                while (recordset.Read() == true)
                                {
                                    // The code is padded to 255 characters before four are taken,
                                    // so Substring cannot fail on a short or empty value. For
                                    // example, "AB" becomes "AB" plus two spaces, and a null code
                                    // becomes four spaces, before ToKeyDisplayText.
                                    HealthCheckerFeedback.LogTableError("ctxtra", recordset, @"Referential integrity issue. No matching record can be found in 'clndct' for foreign key '" + recordset["ctx_code01"].ToString().PadRight(255).Substring(0, 4).ToKeyDisplayText() + "|" + recordset["ctx_type"].ToKeyDisplayText() + @"'", "id", "Unique ID", intCount == 0);
                                    intCount++;

                                    if (intCount == 100000)
                                        intCount = 0;
                                }

                                // Close the datareader to free up resources
                                recordset.Close();
                                recordset = null;
                            }
                        }

                        HealthCheckerFeedback.LogEndTime("DHC.Table.ctxtra,clndct,Orphans");
                    }

                    // Checking the foreign key values exist in child table
                    if (HealthCheckerFeedback.Result.ProcessCancelled == false && lsaFieldNames.Contains("ctx_ctrnid") == true && lsaFieldNames.Contains("ctx_type") == true)
                    {
                        HealthCheckerFeedback.LogStartTime("DHC.Table.ctxtra,ctran,Orphans");
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");

                        // ctran must have an id column for the join below.
                        string[] lsaMatchingFieldNames = Database.GetAllFieldNames("ctran", "ctxtra");

                        if (lsaMatchingFieldNames.Contains("id") == true)
                        {
                            // Same pattern as the clndct check, but ctx_ctrnid is matched against
                            // ctran.id. A type-1 row whose ctx_ctrnid has no ctran row is
                            // reported, including a zero or null value.
                            SqlDataReader recordset = Database.GetDataReader("SELECT child.* FROM [ctxtra] child LEFT OUTER JOIN [ctran] parent on child.[ctx_ctrnid] = parent.[id] and child.[ctx_type] = (1) where parent.[id] is null and (child.[ctx_ctrnid] <> (0) or child.[ctx_type] <> (0)) and (child.[ctx_type] = (1))", "ctxtra");
                            if (recordset != null)
                            {
                                int intCount = 0;

                                while (recordset.Read())
                                {
                                    // Unlike the clndct message, this key is shown whole, not cut
                                    // to four characters.
                                    HealthCheckerFeedback.LogTableError("ctxtra", recordset, @"Referential integrity issue. No matching record can be found in 'ctran' for foreign key '" + recordset["ctx_ctrnid"].ToKeyDisplayText() + "|" + recordset["ctx_type"].ToKeyDisplayText() + @"'", "id", "Unique ID", intCount == 0);
                                    intCount++;

                                    if (intCount == 100000)
                                        intCount = 0;
                                }

                                // Close the datareader to free up resources
                                recordset.Close();
                                recordset = null;
                            }
                        }

                        HealthCheckerFeedback.LogEndTime("DHC.Table.ctxtra,ctran,Orphans");
                    }

                    // Timer stopped
                    HealthCheckerFeedback.LogEndTime("DHC.Table.ctxtra,Orphans");
                }
            }

            //==============================================================================

            HealthCheckerFeedback.LogPhaseEnd();
        }
    }
}
