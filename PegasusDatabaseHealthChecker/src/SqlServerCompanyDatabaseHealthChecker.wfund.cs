/*
 * Scans the wfund table of a SQL Server company database and reports bad data through
 * HealthCheckerFeedback as errors or warnings. ValidateTable_wfund first builds three column lists
 * from the table's actual field names and the enabled rules. It then reads every row once with
 * SELECT *, checking for decimals the provider cannot read, very old dates, empty mandatory
 * values, and the bounds of wv_type and wv_amount. A second query then looks for repeated id
 * values. Each pass is bracketed by LogStartTime and LogEndTime with matching keys, and the whole
 * table is wrapped in LogPhaseStart and LogPhaseEnd.
 */
#region Imports
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;

using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;

using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
#endregion Imports

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    partial class SqlServerCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        #region Table Validation

        /// <summary>
        /// Runs as one feedback phase. Cancellation stops the row scan early and keeps the
        /// duplicate query from starting. A duplicate query that is already running reads to its
        /// end, because its loop does not test for cancellation.
        /// </summary>
        void ValidateTable_wfund()
        {
            HealthCheckerFeedback.LogPhaseStart("Table wfund", "wfund", "Funding Details");
            // Every check below depends on the columns that actually exist, so a table with fewer
            // columns than expected is checked only on the ones it has.
            if (Database.DoesTableExist("wfund"))
            {
                // Positions in this array are later used as reader ordinals through GetArrayIndex,
                // so the names must come back in the same order as the columns returned by SELECT
                // * on the same table.
                string[] fields = 
Database.GetAllFieldNames("wfund");

                // Numeric
                List<string> fieldsNumeric = new List<string>();
                // A numeric column goes on this list only when the decimal rule is enabled and the
                // column exists. With the rule off the list stays empty and no read test is made
                // for any column.
                if (DoCheckRule(HealthCheckerRuleTypes.CheckInvalidDecimal))
                {
                    if (fields.Contains("id")) { fieldsNumeric.Add("id"); }
                }
                if (DoCheckRule(HealthCheckerRuleTypes.CheckInvalidDecimal))
                {
                    if (fields.Contains("wv_type")) { fieldsNumeric.Add("wv_type"); }
                }
                if (DoCheckRule(HealthCheckerRuleTypes.CheckInvalidDecimal))
                {
                    if (fields.Contains("wv_amount")) { fieldsNumeric.Add("wv_amount"); }
                }

                // DateTime
                List<KeyValuePair<int, string>> fieldsDateTime = new List<KeyValuePair<int, string>>();
                // Date columns are stored with their ordinal so the row loop can call IsDBNull and
                // GetDateTime by position rather than by name.
                if (DoCheckRule(HealthCheckerRuleTypes.CheckInvalidDateTime))
                {
                    if (fields.Contains("datecreated")) { fieldsDateTime.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datecreated"), "datecreated")); }
                }
                if (DoCheckRule(HealthCheckerRuleTypes.CheckInvalidDateTime))
                {
                    if (fields.Contains("datemodified")) { fieldsDateTime.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datemodified"), "datemodified")); }
                }
                if (DoCheckRule(HealthCheckerRuleTypes.CheckInvalidDateTime))
                {
                    if (fields.Contains("wv_dterec")) { fieldsDateTime.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("wv_dterec"), "wv_dterec")); }
                }
                if (DoCheckRule(HealthCheckerRuleTypes.CheckInvalidDateTime))
                {
                    if (fields.Contains("sq_crdate")) { fieldsDateTime.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("sq_crdate"), "sq_crdate")); }
                }
                if (DoCheckRule(HealthCheckerRuleTypes.CheckInvalidDateTime))
                {
                    if (fields.Contains("sq_amdate")) { fieldsDateTime.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("sq_amdate"), "sq_amdate")); }
                }

                // Mandatory field validation
                List<KeyValuePair<int, string>> fieldsCheckMandatory = new List<KeyValuePair<int, string>>();
                // Unlike the two lists above, this one is filled without testing any rule. The
                // rule flags are tested per row inside the switch, so a disabled rule still costs
                // a switch pass but logs nothing. wv_type and wv_amount are listed here for their
                // range checks, not for an emptiness test.
                if (fields.Contains("id")) { fieldsCheckMandatory.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("id"), "id")); }
                if (fields.Contains("datecreated")) { fieldsCheckMandatory.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datecreated"), "datecreated")); }
                if (fields.Contains("datemodified")) { fieldsCheckMandatory.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datemodified"), "datemodified")); }
                if (fields.Contains("state")) { fieldsCheckMandatory.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("state"), "state")); }
                if (fields.Contains("wv_type")) { fieldsCheckMandatory.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("wv_type"), "wv_type")); }
                if (fields.Contains("wv_amount")) { fieldsCheckMandatory.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("wv_amount"), "wv_amount")); }

                // The full-table read is skipped only when all three lists are empty. Because the
                // mandatory list ignores the rule flags, the presence of any one of id,
                // datecreated, datemodified, state, wv_type or wv_amount is enough to start the
                // scan.
                if (fieldsNumeric.Count > 0 || fieldsDateTime.Count > 0 || fieldsCheckMandatory.Count > 0)
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.wfund,Summary,Invalid values");

                    // A null reader means the query gave no result to read. The scan is then
                    // skipped, but the end time below is still logged so the start and end entries
                    // stay paired.
                    SqlDataReader dr = Database.GetDataReader("SELECT * FROM [wfund]", "wfund");
                    if (dr != null)
                    {
                        Int32 recordCount = 0;
                        // Passed to each logging call for the numeric-read, mandatory and range
                        // checks. It is true until the first of those logs something and false
                        // from then on, across all rows. The date checks always pass true instead.
                        Boolean isFMJustStartingOut = true;
                        Int32 batchCount = 0;
                        String fieldValue = String.Empty;

                        // Cancellation is tested before each row, so a cancelled run stops after
                        // the current row and still closes the reader below.
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && dr.Read())
                        {
                            // Per-row list of numeric columns whose read threw
                            // InvalidOperationException. The mandatory and range checks skip these
                            // columns so that the same bad value is not reported twice.
                            List<String> fieldsForFurtherChecking = new List<String>();

                            // Check for invalid decimals
                            foreach (String field in fieldsNumeric)
                            {
                                // Special check because the provider causes an exception when trying to read a value from the database field that has a malformed decimal value
                                try
                                {
                                    // The value is read only so that the provider raises its
                                    // exception for a malformed decimal. A successful read needs
                                    // no further action here.
                                    fieldValue = dr[field].ToString();
                                }
                                catch (InvalidOperationException ex)
                                    {
                                    // Identify this error "The provider could not determine the Decimal value" and display a reasonable error
                                    if (ex.Message.StartsWith("The provider could not determine the Decimal value"))
                                    {
                                        // Matching on the message prefix gives the overflow case a
                                        // plainer explanation. Any other InvalidOperationException
                                        // keeps its own message in the next branch.
                                        HealthCheckerFeedback.LogTableError("wfund", dr, "Cannot read value from 'wfund." + field + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Unique ID", isFMJustStartingOut);
                                    }
                                    else
                                    {
                                        HealthCheckerFeedback.LogTableError("wfund", dr, "Cannot read value from 'wfund." + field + "'. Reason: " + ex.Message + ".", "id", "Unique ID", isFMJustStartingOut);
                                    }

                                    // Only this branch marks the column to be skipped. A column
                                    // that fails with any other exception type is still sent to
                                    // the mandatory and range checks below.
                                    fieldsForFurtherChecking.Add(field);
                                    isFMJustStartingOut = false;
                                }
                                catch (Exception ex)
                                {
                                    HealthCheckerFeedback.LogTableError("wfund", dr, "Cannot read value from 'wfund." + field + "'. Reason: " + ex.Message + ".", "id", "Unique ID", isFMJustStartingOut);
                                    isFMJustStartingOut = false;
                                }

                                // The counter rises by one for each numeric column read, and at
                                // 100000 it resets and a batch number is logged. With three
                                // numeric columns, the first batch message comes while reading row
                                // 33334.
                                recordCount++;
                                if (recordCount == 100000)
                                {
                                    batchCount++;
                                    HealthCheckerFeedback.LogPhaseMessage(String.Format("Checking for invalid values batch {0}", batchCount));
                                    recordCount = 0;
                                }
                            }

                            // Check for invalid dates
                            foreach (KeyValuePair<int, string> kvp in fieldsDateTime)
                            {
                                // Only non-null dates before 1899 are examined further. The value
                                // is read here to filter it and read again below to report it.
                                if (!dr.IsDBNull(kvp.Key) && dr.GetDateTime(kvp.Key).Year < 1899)
                                {
                                    DateTime fieldValueDate = dr.GetDateTime(kvp.Key);

                                    // Worked cases: a year of 1700 is logged as an error, since
                                    // the message gives 1753 as the earliest allowed date. A year
                                    // of 1850 is only a warning. Any date from 1899 on passes
                                    // without a message.
                                    if (fieldValueDate.Year < 1753)
                                    {
                                        HealthCheckerFeedback.LogTableError("wfund", dr, "Invalid date '" + fieldValueDate.ToString("dd/MM/yyyy") + "' in field '" + kvp.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    }
                                    else
                                    {
                                        HealthCheckerFeedback.LogTableWarning("wfund", dr, "Suspect date '" + fieldValueDate.ToString("dd/MM/yyyy") + "' in field '" + kvp.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                    }
                                }
                            }

                            // Check mandatory fields
                            Boolean isDeleted = (fields.Contains("state") && dr["state"].ToString() == "2");

                            foreach (KeyValuePair<int, string> kvp in fieldsCheckMandatory)
                            {
                                // Ignore if this field has already been reported as an issue to avoid duplicate messages
                                if (!fieldsForFurtherChecking.Contains(kvp.Value))
                                {
                                    // Each case tests its own rule flag, so turning a rule off
                                    // silences only the checks in that case.
                                    switch (kvp.Value)
                                    {
                                        case "id":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckMandatoryField))
                                            {
                                                // A null id is always reported. A zero id is
                                                // reported only outside a pre-migration check, so
                                                // pre-migration data with an id of 0 passes.
                                                if (dr.IsDBNull(kvp.Key) || (dr.GetInt32Safe(kvp.Key) == 0 && !IsPreMigrationHealthCheck))
                                                {
                                                    if (isDeleted)
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wfund", dr, "Field 'wfund.id' value is empty but should have a value", "id", "Unique ID", isFMJustStartingOut);
                                                    }
                                                    else
                                                    {
                                                        HealthCheckerFeedback.LogTableError("wfund", dr, "Field 'wfund.id' value is empty but should have a value", "id", "Unique ID", isFMJustStartingOut);
                                                    }
                                                    isFMJustStartingOut = false;
                                                }
                                            }
                                            break;

                                        case "datecreated":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckMandatoryField))
                                            {
                                                // A date counts as empty when it is null or when it
                                                // equals VariantBlankDate.
                                                if (dr.IsDBNull(kvp.Key) || dr.GetDateTime(kvp.Key) == VariantBlankDate)
                                                {
                                                    if (isDeleted)
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wfund", dr, "Field 'wfund.datecreated' value is empty but should have a value", "id", "Unique ID", isFMJustStartingOut);
                                                    }
                                                    else
                                                    {
                                                        HealthCheckerFeedback.LogTableError("wfund", dr, "Field 'wfund.datecreated' value is empty but should have a value", "id", "Unique ID", isFMJustStartingOut);
                                                    }
                                                    isFMJustStartingOut = false;
                                                }
                                            }
                                            break;

                                        case "datemodified":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckMandatoryField))
                                            {
                                                if (dr.IsDBNull(kvp.Key) || dr.GetDateTime(kvp.Key) == VariantBlankDate)
                                                {
                                                    if (isDeleted)
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wfund", dr, "Field 'wfund.datemodified' value is empty but should have a value", "id", "Unique ID", isFMJustStartingOut);
                                                    }
                                                    else
                                                    {
                                                        HealthCheckerFeedback.LogTableError("wfund", dr, "Field 'wfund.datemodified' value is empty but should have a value", "id", "Unique ID", isFMJustStartingOut);
                                                    }
                                                    isFMJustStartingOut = false;
                                                }
                                            }
                                            break;

                                        case "state":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckMandatoryField))
                                            {
                                                // For state, both null and 0 count as empty. A state
                                                // of 2 passes this test, even though it makes the
                                                // row count as deleted.
                                                if (dr.IsDBNull(kvp.Key) || dr.GetInt16Safe(kvp.Key) == 0)
                                                {
                                                    if (isDeleted)
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wfund", dr, "Field 'wfund.state' value is empty but should have a value", "id", "Unique ID", isFMJustStartingOut);
                                                    }
                                                    else
                                                    {
                                                        HealthCheckerFeedback.LogTableError("wfund", dr, "Field 'wfund.state' value is empty but should have a value", "id", "Unique ID", isFMJustStartingOut);
                                                    }
                                                    isFMJustStartingOut = false;
                                                }
                                            }
                                            break;

                                        case "wv_type":
                                            // Range checks run only on non-null values, and a
                                            // value of 0 is never reported by either bound. The
                                            // decimal read here supplies the zero test and the
                                            // value printed in the message, while FieldValueIsLess
                                            // makes the comparison on the reader column.
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckMinimumValue) && !dr.IsDBNull(kvp.Key))
                                            {
                                                decimal fieldValueDecimal = dr.GetDecimalSafe(kvp.Key);
                                                decimal fieldBoundaryValueMinDecimal = -9;

                                                // An error is logged only for a non-zero value that
                                                // FieldValueIsLess reports against -9. A row whose
                                                // wv_type is 0 never reaches the comparison.
                                                if (fieldValueDecimal != 0 && dr.FieldValueIsLess(kvp.Key, fieldBoundaryValueMinDecimal))
                                                {
                                                    HealthCheckerFeedback.LogTableError("wfund", dr, String.Format("Field 'wfund.wv_type' value '{0}' is less than the allowed minimum value '-9' that should be stored in the database field", fieldValueDecimal), "id", "Unique ID", isFMJustStartingOut);
                                                    isFMJustStartingOut = false;
                                                }
                                            }

                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckMaximumKnownValue))
                                            {
                                                if (!dr.IsDBNull(kvp.Key))
                                                {
                                                    decimal fieldValueDecimal = dr.GetDecimalSafe(kvp.Key);
                                                    decimal fieldBoundaryValueMaxDecimal = 99;

                                                    // Breaches of the upper bound of 99 are logged as
                                                    // errors, like breaches of the lower bound. The
                                                    // check runs independently of the lower-bound check,
                                                    // under its own rule flag.
                                                    if (fieldValueDecimal != 0 && dr.FieldValueIsGreater(kvp.Key, fieldBoundaryValueMaxDecimal))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("wfund", dr, String.Format("Field 'wfund.wv_type' value '{0}' is greater than the allowed maximum value '99' that should be stored in the database field", fieldValueDecimal), "id", "Unique ID", isFMJustStartingOut);
                                                        isFMJustStartingOut = false;
                                                    }
                                                }
                                            }
                                            break;

                                        case "wv_amount":
                                            // wv_amount follows the same pattern as wv_type but
                                            // with wider bounds. Out-of-range amounts are logged
                                            // only as warnings, whereas wv_type breaches are
                                            // errors.
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckMinimumValue) && !dr.IsDBNull(kvp.Key))
                                            {
                                                decimal fieldValueDecimal = dr.GetDecimalSafe(kvp.Key);
                                                decimal fieldBoundaryValueMinDecimal = -99999999999;

                                                if (fieldValueDecimal != 0 && dr.FieldValueIsLess(kvp.Key, fieldBoundaryValueMinDecimal))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("wfund", dr, String.Format("Field 'wfund.wv_amount' value '{0}' is less than the expected minimum value '-99999999999' for this field", fieldValueDecimal), "id", "Unique ID", isFMJustStartingOut);
                                                    isFMJustStartingOut = false;
                                                }
                                            }

                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckMaximumKnownValue))
                                            {
                                                if (!dr.IsDBNull(kvp.Key))
                                                {
                                                    decimal fieldValueDecimal = dr.GetDecimalSafe(kvp.Key);
                                                    decimal fieldBoundaryValueMaxDecimal = 999999999999;

                                                    if (fieldValueDecimal != 0 && dr.FieldValueIsGreater(kvp.Key, fieldBoundaryValueMaxDecimal))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wfund", dr, String.Format("Field 'wfund.wv_amount' value '{0}' is greater than the expected maximum value '999999999999' for this field", fieldValueDecimal), "id", "Unique ID", isFMJustStartingOut);
                                                        isFMJustStartingOut = false;
                                                    }
                                                }
                                            }
                                            break;
                                    }
                                }
                            }
                        }

                        // The reader is closed here, before the duplicate query below opens its
                        // own.
                        dr.Close();
                        dr = null;
                    }
                    HealthCheckerFeedback.LogEndTime("DHC.Table.wfund,Summary,Invalid values");
                }

                // Check for duplicate primary keys
                if (DoCheckRule(HealthCheckerRuleTypes.CheckDuplicateValue))
                {
                    HealthCheckerFeedback.LogStartTime("DHC.Table.wfund,Summary,Duplicates");

                    // Duplicates are not checked in a pre-migration run or when the id column is
                    // absent. The start and end times are logged even then.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && fields.Contains("id"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

                        // Grouping on id returns one row per repeated value, so an id stored three
                        // times produces a single message, not three.
                        SqlDataReader dr = Database.GetDataReader("SELECT [id], count(*) FROM [wfund] GROUP BY [id] HAVING count(*) > 1", "wfund");
                        if (dr != null)
                        {
                            Int32 recordCount = 0;

                            while (dr.Read())
                            {
                                // The last argument is true for the first duplicate and again each
                                // time the counter wraps. With the reset at 100000, it is true on
                                // result rows 1, 100001, 200001 and so on.
                                HealthCheckerFeedback.LogTableError("wfund", dr, "Duplicate values '" + dr.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Unique ID", recordCount == 0);

                                recordCount++;
                                if (recordCount == 100000) recordCount = 0;
                            }

                            dr.Close();
                            dr = null;
                        }
                    }
                    HealthCheckerFeedback.LogEndTime("DHC.Table.wfund,Summary,Duplicates");
                }
            }
            // Closes the phase opened at the top. It runs on every path, including when the table
            // is missing.
            HealthCheckerFeedback.LogPhaseEnd();
        }
        #endregion Table Validation
    }
}
