/*
 * Checks the wephld table of a SQL Server company database and reports problems only through
 * HealthCheckerFeedback, as one logged phase. It first reads the table's column names. From them
 * it builds three lists: columns that must be readable, date columns to range-check, and columns
 * with per-column rules. One forward-only scan of every row then applies those checks, sharing one
 * first-issue flag across the whole scan. Two SQL queries follow: one reports id values that occur
 * more than once, and one reports rows whose wph_prntid has no matching id in wepen. Each stage is
 * gated by DoCheckRule and by the shared ProcessCancelled flag.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;

// ReSharper disable once CheckNamespace
namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    internal partial class SqlServerCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        /// <summary>
        /// Takes no parameters and returns nothing; every result is a feedback call. It uses the
        /// class members Database, IsPreMigrationHealthCheck and VariantBlankDate, which are
        /// defined elsewhere in the class.
        /// </summary>
        private void ValidateTable_wephld()
        {
            // Opens the phase that LogPhaseEnd closes at the bottom of the method; that end call
            // sits outside the table-existence test so the two calls stay paired on every path.
            HealthCheckerFeedback.LogPhaseStart("Table wephld", "wephld", "Emp Pen Held Contrib");
            // When the table does not exist, every check is skipped and control goes straight to
            // LogPhaseEnd, so a missing table produces no table-level messages from this method.
            if (Database.DoesTableExist("wephld"))
            {
                
            
                // Every later list and query checks this array first, so a column missing from the
                // schema quietly drops its checks instead of causing a read failure.
                string[] fieldNames = Database.GetAllFieldNames("wephld", "");

                // Holds the columns whose value is read on every row only to prove it can be read.
                // A column joins only when the IsNotNull rule is enabled and the column exists;
                // that rule is tested once here, not again per row.
                var notNullFields = new List<string>();
                if (DoCheckRule(HealthCheckerRuleTypes.IsNotNull) && fieldNames.Contains("id")) notNullFields.Add("id");
                if (DoCheckRule(HealthCheckerRuleTypes.IsNotNull) && fieldNames.Contains("wph_eepen")) notNullFields.Add("wph_eepen");
                if (DoCheckRule(HealthCheckerRuleTypes.IsNotNull) && fieldNames.Contains("wph_erpen")) notNullFields.Add("wph_erpen");
                if (DoCheckRule(HealthCheckerRuleTypes.IsNotNull) && fieldNames.Contains("wph_penbl")) notNullFields.Add("wph_penbl");
                if (DoCheckRule(HealthCheckerRuleTypes.IsNotNull) && fieldNames.Contains("wph_lprel")) notNullFields.Add("wph_lprel");
                if (DoCheckRule(HealthCheckerRuleTypes.IsNotNull) && fieldNames.Contains("wph_tprel")) notNullFields.Add("wph_tprel");
                if (DoCheckRule(HealthCheckerRuleTypes.IsNotNull) && fieldNames.Contains("wph_prntid")) notNullFields.Add("wph_prntid");

                // Each entry pairs the column's position in fieldNames with its name. The position
                // is later used directly as the reader ordinal, so the code relies on
                // GetAllFieldNames listing columns in the same order as SELECT * returns them.
                var dateFields = new List<KeyValuePair<int, string>>();
                if (DoCheckRule(HealthCheckerRuleTypes.IsValidDateRange) && fieldNames.Contains("datecreated")) dateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datecreated"), "datecreated"));                
                if (DoCheckRule(HealthCheckerRuleTypes.IsValidDateRange) && fieldNames.Contains("datemodified")) dateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datemodified"), "datemodified"));                
                if (DoCheckRule(HealthCheckerRuleTypes.IsValidDateRange) && fieldNames.Contains("wph_epstdt")) dateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("wph_epstdt"), "wph_epstdt"));                
                if (DoCheckRule(HealthCheckerRuleTypes.IsValidDateRange) && fieldNames.Contains("wph_ependt")) dateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("wph_ependt"), "wph_ependt"));                
                if (DoCheckRule(HealthCheckerRuleTypes.IsValidDateRange) && fieldNames.Contains("sq_crdate")) dateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("sq_crdate"), "sq_crdate"));                
                if (DoCheckRule(HealthCheckerRuleTypes.IsValidDateRange) && fieldNames.Contains("sq_amdate")) dateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("sq_amdate"), "sq_amdate"));                
                
                // Unlike the two lists above, membership depends only on whether the column
                // exists; the rule for each column is tested inside its switch case on every row.
                // wph_prntid is absent because its only check is the orphan query at the end.
                var nonNullableFields = new List<KeyValuePair<int, string>>();
                if (fieldNames.Contains("id")) nonNullableFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("id"), "id"));
                if (fieldNames.Contains("datecreated")) nonNullableFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datecreated"), "datecreated"));
                if (fieldNames.Contains("datemodified")) nonNullableFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datemodified"), "datemodified"));
                if (fieldNames.Contains("state")) nonNullableFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("state"), "state"));
                if (fieldNames.Contains("wph_ref")) nonNullableFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("wph_ref"), "wph_ref"));
                if (fieldNames.Contains("wph_payfrq")) nonNullableFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("wph_payfrq"), "wph_payfrq"));
                if (fieldNames.Contains("wph_eepen")) nonNullableFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("wph_eepen"), "wph_eepen"));
                if (fieldNames.Contains("wph_erpen")) nonNullableFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("wph_erpen"), "wph_erpen"));
                if (fieldNames.Contains("wph_penbl")) nonNullableFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("wph_penbl"), "wph_penbl"));
                if (fieldNames.Contains("wph_lprel")) nonNullableFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("wph_lprel"), "wph_lprel"));
                if (fieldNames.Contains("wph_tprel")) nonNullableFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("wph_tprel"), "wph_tprel"));
    

                // Skips the full table scan when no column qualified for any of the three lists,
                // so the table is not read for nothing.
                if (notNullFields.Count > 0 || dateFields.Count > 0 || nonNullableFields.Count > 0)
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    // The timing key built here, DHC.Table.wephld,Summary,Invalid values, is
                    // rebuilt the same way for the LogEndTime after the scan; the two strings must
                    // match.
                    HealthCheckerFeedback.LogStartTime(string.Format("DHC.Table.{0},Summary,Invalid values", "wephld"));
                    // If no reader comes back, the row checks are skipped, but LogEndTime below
                    // still runs, so the timing pair stays balanced.
                    SqlDataReader dataReader = Database.GetDataReader("SELECT * FROM [wephld]", "wephld", "");
                    if (dataReader != null)
                    {
                        // recordsProcessed and batchCount only drive a progress message after
                        // every 100000 increments. isFirstIssueFound is shared by every check on
                        // every row, so only the first issue logged in the whole scan is passed
                        // true.
                        var recordsProcessed = 0;
                        var isFirstIssueFound = true;
                        var batchCount = 0;
                        var invalidField = string.Empty;
                        // Cancellation is tested before each new row is read. A cancel therefore
                        // ends the scan after the current row's checks finish, and the reader is
                        // still closed afterwards.
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && dataReader.Read())
                        {
                            // Created fresh for each row, so a column that failed to read on one
                            // row is still checked normally on the next.
                            var problemFields = new List<string>();

                            foreach (var fieldName in notNullFields)
                            {
                                try
                                {
                                    // Converting the value to a string makes the provider produce
                                    // it, which is what triggers the exceptions caught below.
                                    invalidField = dataReader[fieldName].ToString();
                                }
                                catch (InvalidOperationException ep)
                                {
                                    // Matches the start of the provider's message to give a
                                    // clearer explanation for a decimal the provider cannot
                                    // convert. Any other InvalidOperationException is logged with
                                    // its own message appended after "Reason:".
                                    if (ep.Message.StartsWith("The provider could not determine the Decimal value"))

                                        HealthCheckerFeedback.LogTableError("wephld", dataReader,
                                            string.Format("Cannot read value from 'wephld.{0}'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.",
                                                fieldName), "id", "Unique ID", isFirstIssueFound);
                                    else

                                        HealthCheckerFeedback.LogTableError("wephld", dataReader,
                                            string.Format("Cannot read value from 'wephld.{0}'. Reason: {1}.",
                                                fieldName, ep.Message), "id", "Unique ID", isFirstIssueFound);

                                    // Adding the column here makes the switch below skip it for
                                    // this row, so an unreadable value is not read again by
                                    // GetDecimalSafe and reported twice.
                                    problemFields.Add(fieldName);
                                    isFirstIssueFound = false;
                                }
                                catch (Exception er)
                                {

                                    // Exceptions of any other type are logged with their message
                                    // and the scan continues. The column is not added to
                                    // problemFields, so the switch still runs its checks on it for
                                    // this row.
                                    HealthCheckerFeedback.LogTableError("wephld", dataReader,
                                        string.Format("Cannot read value from 'wephld.{0}'. Reason: {1}.",
                                            fieldName, er.Message), "id", "Unique ID", isFirstIssueFound);
                                    isFirstIssueFound = false;
                                }
                                recordsProcessed++;
                                if (recordsProcessed == 100000)
                                {
                                    batchCount++;

                                    HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", batchCount));

                                    recordsProcessed = 0;
                                }
                            }

                            
                            // NULL dates are ignored here; empty dates are left to the
                            // required-field checks in the switch.
                            foreach (var item in dateFields)
                            {
                                if (!dataReader.IsDBNull(item.Key))
                                {
                                    // Dates in 1899 or later pass silently. Earlier dates are
                                    // split at 1753, the lowest year SQL Server's datetime type
                                    // stores. Example: 1600-05-01 is logged as an error,
                                    // 1850-03-10 as a warning, and 1899-01-01 is not reported.
                                    if (dataReader.GetDateTime(item.Key).Year < 1899)
                                    {
                                        // These date messages always pass true as the last
                                        // argument and never clear isFirstIssueFound, unlike the
                                        // other row checks.
                                        DateTime d = dataReader.GetDateTime(item.Key);

                                        if (d.Year < 1753)

                                            HealthCheckerFeedback.LogTableError("wephld", dataReader, string.Format("Invalid date '{0}' in field '{1}'. Cannot have a date prior to 01/01/1753.", d.ToString("dd/MM/yyyy"), item.Value), "id", "Unique ID", true);
                                        else

                                            HealthCheckerFeedback.LogTableWarning("wephld", dataReader, string.Format("Suspect date '{0}' in field '{1}'. Very old date encountered.", d.ToString("dd/MM/yyyy"), item.Value), "id", "Unique ID", true);
                                    }
                                }
                            }

                            // Check for issue - non-nullable fields
                            var isDeleted = fieldNames.Contains("state") && dataReader["state"].ToString() == "2";
                            // isDeleted, set just above, is true only when a state column exists
                            // and its text is exactly "2". The required-field checks then log
                            // warnings instead of errors, while code-list and range findings keep
                            // their fixed level.
                            foreach (var item in nonNullableFields)
                            {
                                // Skips a column whose read failed with InvalidOperationException
                                // earlier in this row. Only id, wph_eepen, wph_erpen, wph_penbl,
                                // wph_lprel and wph_tprel are in both lists, so only they can be
                                // skipped.
                                if (!problemFields.Contains(item.Value))
                                {
                                  // Each case tests its rule with DoCheckRule again, once per
                                  // column per row, and none of these checks stops the scan.
                                  switch (item.Value)
                                    {
                                        case "id":
                                            if (DoCheckRule(HealthCheckerRuleTypes.IsRequired))
                                            {
                                               // A NULL id is always reported. A zero id counts as
                                               // empty only outside a pre-migration check; during
                                               // one, zero is accepted.
                                               if (dataReader.IsDBNull(item.Key) || (dataReader.GetInt32Safe(item.Key) == 0 && !IsPreMigrationHealthCheck))
                                               {

                                                    if (isDeleted) HealthCheckerFeedback.LogTableWarning("wephld", dataReader, "Field 'wephld.id' value is empty but should have a value", "id", "Unique ID", isFirstIssueFound);
                                                    else HealthCheckerFeedback.LogTableError("wephld", dataReader, "Field 'wephld.id' value is empty but should have a value", "id", "Unique ID", isFirstIssueFound);
                                                    isFirstIssueFound = false;
                                                    
                                                }
              
                                            }
                                            break;
                                        case "datecreated":
                                            if (DoCheckRule(HealthCheckerRuleTypes.IsRequired))
                                            {
                                               // A value equal to VariantBlankDate is treated
                                               // exactly like NULL.
                                               if (dataReader.IsDBNull(item.Key) || dataReader.GetDateTime(item.Key) == VariantBlankDate)
                                               {

                                                    if (isDeleted) HealthCheckerFeedback.LogTableWarning("wephld", dataReader, "Field 'wephld.datecreated' value is empty but should have a value", "id", "Unique ID", isFirstIssueFound);
                                                    else HealthCheckerFeedback.LogTableError("wephld", dataReader, "Field 'wephld.datecreated' value is empty but should have a value", "id", "Unique ID", isFirstIssueFound);
                                                    isFirstIssueFound = false;
                                                    
                                                }
              
                                            }
                                            break;
                                        case "datemodified":
                                            if (DoCheckRule(HealthCheckerRuleTypes.IsRequired))
                                            {
                                               // Same rule as datecreated: NULL or VariantBlankDate
                                               // is reported as empty.
                                               if (dataReader.IsDBNull(item.Key) || dataReader.GetDateTime(item.Key) == VariantBlankDate)
                                               {

                                                    if (isDeleted) HealthCheckerFeedback.LogTableWarning("wephld", dataReader, "Field 'wephld.datemodified' value is empty but should have a value", "id", "Unique ID", isFirstIssueFound);
                                                    else HealthCheckerFeedback.LogTableError("wephld", dataReader, "Field 'wephld.datemodified' value is empty but should have a value", "id", "Unique ID", isFirstIssueFound);
                                                    isFirstIssueFound = false;
                                                    
                                                }
              
                                            }
                                            break;
                                        case "state":
                                            if (DoCheckRule(HealthCheckerRuleTypes.IsRequired))
                                            {
                                               // A state of 0 counts as empty, the same as NULL.
                                               if (dataReader.IsDBNull(item.Key) || dataReader.GetInt16Safe(item.Key) == 0)
                                               {

                                                    if (isDeleted) HealthCheckerFeedback.LogTableWarning("wephld", dataReader, "Field 'wephld.state' value is empty but should have a value", "id", "Unique ID", isFirstIssueFound);
                                                    else HealthCheckerFeedback.LogTableError("wephld", dataReader, "Field 'wephld.state' value is empty but should have a value", "id", "Unique ID", isFirstIssueFound);
                                                    isFirstIssueFound = false;
                                                    
                                                }
              
                                            }
                                            break;
                                        case "wph_ref":
                                            if (DoCheckRule(HealthCheckerRuleTypes.IsRequired))
                                            {
                                               // Compared with the empty string exactly as
                                               // GetStringSafe returns it.
                                               if (dataReader.IsDBNull(item.Key) || dataReader.GetStringSafe(item.Key) == "")
                                               {

                                                    if (isDeleted) HealthCheckerFeedback.LogTableWarning("wephld", dataReader, "Field 'wephld.wph_ref' value is empty but should have a value", "id", "Unique ID", isFirstIssueFound);
                                                    else HealthCheckerFeedback.LogTableError("wephld", dataReader, "Field 'wephld.wph_ref' value is empty but should have a value", "id", "Unique ID", isFirstIssueFound);
                                                    isFirstIssueFound = false;
                                                    
                                                }
              
                                            }
                                            break;
                                        case "wph_payfrq":
                                            // A NULL value is not reported. Any other value must
                                            // equal one of the four listed codes under C#'s
                                            // ordinal, case-sensitive string comparison, so "m" is
                                            // flagged even though "M" is accepted.
                                            if (DoCheckRule(HealthCheckerRuleTypes.IsValidCodeList))
                                            {
                                                if (!dataReader.IsDBNull(item.Key))
                                                {
                                                    string statusCode = dataReader.GetStringSafe(item.Key);

                                                    if (statusCode != "2" && statusCode != "4" && statusCode != "M" && statusCode != "W")
                                                    {
                                                        // Unrecognised codes are always warnings, whether or
                                                        // not the row is deleted; ToKeyDisplayText formats
                                                        // the value for the message.
                                                        HealthCheckerFeedback.LogTableWarning("wephld", dataReader,
                                                            "Unrecognized code '" + statusCode.ToKeyDisplayText() +
                                                            String.Format("' in field 'wephld.{0}'. Recognized codes are '2, 4, M, W'", item.Value), "id", "Unique ID",
                                                            isFirstIssueFound);
                                                        isFirstIssueFound = false;
                                                    }

                                                }
                                            }
                                            break;
                                        case "wph_eepen":
                                            // The minimum and maximum are separate rules, and each
                                            // reads the value again. Zero is exempt from both, so
                                            // a column holding 0 is never reported, whatever the
                                            // bounds.
                                            if (DoCheckRule(HealthCheckerRuleTypes.IsValidMinimumValue))
                                            {
                                               
                                                if (!dataReader.IsDBNull(item.Key))
                                                {
                                                    decimal value;
                                                    value = dataReader.GetDecimalSafe(item.Key);

                                                    decimal minValue;

                                                    // The out-of-range decision comes from
                                                    // FieldValueIsLess or FieldValueIsGreater on the
                                                    // reader; value is used only for the zero test and
                                                    // the message. With bounds of -999999999 and
                                                    // 9999999999, -1000000000 is logged as a warning and
                                                    // 5000 passes both checks.
                                                    minValue = new decimal(-999999999);
                                                    if (value != decimal.Zero && dataReader.FieldValueIsLess(item.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wephld", dataReader, string.Format("Field 'wephld.wph_eepen' value '{0}' is less than the expected minimum value '-999999999' for this field", value), "id", "Unique ID", isFirstIssueFound);
                                                        isFirstIssueFound = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.IsValidMaximumValue))
                                            {
                                               
                                                if (!dataReader.IsDBNull(item.Key))
                                                {
                                                    decimal value;
                                                    value = dataReader.GetDecimalSafe(item.Key);

                                                    decimal maxValue;

                                                    maxValue = new decimal(9999999999);
                                                    if (value != decimal.Zero && dataReader.FieldValueIsGreater(item.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wephld", dataReader, string.Format("Field 'wephld.wph_eepen' value '{0}' is greater than the expected maximum value '9999999999' for this field", value), "id", "Unique ID", isFirstIssueFound);
                                                        isFirstIssueFound = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // Uses the same bounds, zero exemption and warning level
                                        // as wph_eepen.
                                        case "wph_erpen":
                                            if (DoCheckRule(HealthCheckerRuleTypes.IsValidMinimumValue))
                                            {
                                               
                                                if (!dataReader.IsDBNull(item.Key))
                                                {
                                                    decimal value;
                                                    value = dataReader.GetDecimalSafe(item.Key);

                                                    decimal minValue;

                                                    minValue = new decimal(-999999999);
                                                    if (value != decimal.Zero && dataReader.FieldValueIsLess(item.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wephld", dataReader, string.Format("Field 'wephld.wph_erpen' value '{0}' is less than the expected minimum value '-999999999' for this field", value), "id", "Unique ID", isFirstIssueFound);
                                                        isFirstIssueFound = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.IsValidMaximumValue))
                                            {
                                               
                                                if (!dataReader.IsDBNull(item.Key))
                                                {
                                                    decimal value;
                                                    value = dataReader.GetDecimalSafe(item.Key);

                                                    decimal maxValue;

                                                    maxValue = new decimal(9999999999);
                                                    if (value != decimal.Zero && dataReader.FieldValueIsGreater(item.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wephld", dataReader, string.Format("Field 'wephld.wph_erpen' value '{0}' is greater than the expected maximum value '9999999999' for this field", value), "id", "Unique ID", isFirstIssueFound);
                                                        isFirstIssueFound = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // Uses the same bounds, zero exemption and warning level
                                        // as wph_eepen.
                                        case "wph_penbl":
                                            if (DoCheckRule(HealthCheckerRuleTypes.IsValidMinimumValue))
                                            {
                                               
                                                if (!dataReader.IsDBNull(item.Key))
                                                {
                                                    decimal value;
                                                    value = dataReader.GetDecimalSafe(item.Key);

                                                    decimal minValue;

                                                    minValue = new decimal(-999999999);
                                                    if (value != decimal.Zero && dataReader.FieldValueIsLess(item.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wephld", dataReader, string.Format("Field 'wephld.wph_penbl' value '{0}' is less than the expected minimum value '-999999999' for this field", value), "id", "Unique ID", isFirstIssueFound);
                                                        isFirstIssueFound = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.IsValidMaximumValue))
                                            {
                                               
                                                if (!dataReader.IsDBNull(item.Key))
                                                {
                                                    decimal value;
                                                    value = dataReader.GetDecimalSafe(item.Key);

                                                    decimal maxValue;

                                                    maxValue = new decimal(9999999999);
                                                    if (value != decimal.Zero && dataReader.FieldValueIsGreater(item.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wephld", dataReader, string.Format("Field 'wephld.wph_penbl' value '{0}' is greater than the expected maximum value '9999999999' for this field", value), "id", "Unique ID", isFirstIssueFound);
                                                        isFirstIssueFound = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "wph_lprel":
                                            // Gets three independent checks: the code list 0, 1, 2
                                            // gives a warning, and the range 0 to 9 gives errors.
                                            // Example: 5 is inside 0 to 9, so only the code-list
                                            // warning fires. 12 gets that warning plus the maximum
                                            // error. 0 passes all three.
                                            if (DoCheckRule(HealthCheckerRuleTypes.IsValidCodeList))
                                            {
                                                if (!dataReader.IsDBNull(item.Key))
                                                {
                                                    // The value is read as a decimal, so a fractional
                                                    // value such as 1.5 fails the code list even though
                                                    // it lies inside the range.
                                                    decimal statusCode = dataReader.GetDecimalSafe(item.Key);

                                                    if (statusCode != 0 && statusCode != 1 && statusCode != 2)
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wephld", dataReader,
                                                            "Unrecognized code '" + statusCode.ToKeyDisplayText() +
                                                            String.Format("' in field 'wephld.{0}'. Recognized codes are '0, 1, 2'", item.Value), "id", "Unique ID",
                                                            isFirstIssueFound);
                                                        isFirstIssueFound = false;
                                                    }

                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.IsValidMinimumValue))
                                            {
                                               
                                                if (!dataReader.IsDBNull(item.Key))
                                                {
                                                    decimal value;
                                                    value = dataReader.GetDecimalSafe(item.Key);

                                                    decimal minValue;

                                                    minValue = 0;
                                                    // Because of the zero guard, a value of 0 never
                                                    // reaches FieldValueIsLess, so only negative values
                                                    // can fail this minimum of 0.
                                                    if (value != decimal.Zero && dataReader.FieldValueIsLess(item.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("wephld", dataReader, string.Format("Field 'wephld.wph_lprel' value '{0}' is less than the allowed minimum value '0' that should be stored in the database field", value), "id", "Unique ID", isFirstIssueFound);
                                                        isFirstIssueFound = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.IsValidMaximumValue))
                                            {
                                               
                                                if (!dataReader.IsDBNull(item.Key))
                                                {
                                                    decimal value;
                                                    value = dataReader.GetDecimalSafe(item.Key);

                                                    decimal maxValue;

                                                    maxValue = new decimal(9);
                                                    // A breach of the range here is an error, unlike the
                                                    // warning-level bounds on the money columns above.
                                                    if (value != decimal.Zero && dataReader.FieldValueIsGreater(item.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("wephld", dataReader, string.Format("Field 'wephld.wph_lprel' value '{0}' is greater than the allowed maximum value '9' that should be stored in the database field", value), "id", "Unique ID", isFirstIssueFound);
                                                        isFirstIssueFound = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "wph_tprel":
                                            // Uses the same three checks, codes and range as
                                            // wph_lprel.
                                            if (DoCheckRule(HealthCheckerRuleTypes.IsValidCodeList))
                                            {
                                                if (!dataReader.IsDBNull(item.Key))
                                                {
                                                    decimal statusCode = dataReader.GetDecimalSafe(item.Key);

                                                    if (statusCode != 0 && statusCode != 1 && statusCode != 2)
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wephld", dataReader,
                                                            "Unrecognized code '" + statusCode.ToKeyDisplayText() +
                                                            String.Format("' in field 'wephld.{0}'. Recognized codes are '0, 1, 2'", item.Value), "id", "Unique ID",
                                                            isFirstIssueFound);
                                                        isFirstIssueFound = false;
                                                    }

                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.IsValidMinimumValue))
                                            {
                                               
                                                if (!dataReader.IsDBNull(item.Key))
                                                {
                                                    decimal value;
                                                    value = dataReader.GetDecimalSafe(item.Key);

                                                    decimal minValue;

                                                    minValue = 0;
                                                    if (value != decimal.Zero && dataReader.FieldValueIsLess(item.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("wephld", dataReader, string.Format("Field 'wephld.wph_tprel' value '{0}' is less than the allowed minimum value '0' that should be stored in the database field", value), "id", "Unique ID", isFirstIssueFound);
                                                        isFirstIssueFound = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.IsValidMaximumValue))
                                            {
                                               
                                                if (!dataReader.IsDBNull(item.Key))
                                                {
                                                    decimal value;
                                                    value = dataReader.GetDecimalSafe(item.Key);

                                                    decimal maxValue;

                                                    maxValue = new decimal(9);
                                                    if (value != decimal.Zero && dataReader.FieldValueIsGreater(item.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("wephld", dataReader, string.Format("Field 'wephld.wph_tprel' value '{0}' is greater than the allowed maximum value '9' that should be stored in the database field", value), "id", "Unique ID", isFirstIssueFound);
                                                        isFirstIssueFound = false;
                                                    }
                                                }
                                            }
                                            break;
                                    }
                                }
              
                            }

                        }

                        // The scan's reader is closed before the duplicate and orphan queries open
                        // their own readers.
                        dataReader.Close();
                        dataReader = null;
                    }
                    // Runs even when no reader was obtained, which closes the timing started
                    // before the scan.
                    HealthCheckerFeedback.LogEndTime(string.Format("DHC.Table.{0},Summary,Invalid values", "wephld"));
                }

                // Runs independently of the scan above, including when no column lists were built.
                if (DoCheckRule(HealthCheckerRuleTypes.IsNoDuplicates))
                {
                    HealthCheckerFeedback.LogStartTime(string.Format("DHC.Table.{0},Summary,Duplicates", "wephld"));
                    // Skipped when the run is cancelled, during a pre-migration check, or when the
                    // table has no id column. The surrounding start and end timing calls still run
                    // in those cases.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && fieldNames.Contains("id"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                        // Grouping in SQL returns one row per repeated id value, so an id that
                        // appears three times is logged once.
                        SqlDataReader dataReader = Database.GetDataReader("SELECT [id], count(*) FROM [wephld] GROUP BY [id] HAVING count(*) > 1", "wephld", "");
                        if (dataReader != null)
                        {
                            var count = 0;
                            while (dataReader.Read())
                            {
                                // The first-issue flag is true on the first duplicate and again
                                // after every 100000 rows, because count wraps to 0. This counter
                                // is separate from the scan's isFirstIssueFound.
                                HealthCheckerFeedback.LogTableError("wephld", dataReader,
                                    "Duplicate values '" + dataReader.GetExpression("id") +
                                    "' found in 'id'. This should be unique.", "id", "Unique ID", count == 0);

                                count++;
                                if (count == 100000) count = 0;
                            }

                            dataReader.Close();
                            dataReader = null;
                        }
                    }
                    HealthCheckerFeedback.LogEndTime(string.Format("DHC.Table.{0},Summary,Duplicates", "wephld"));
                }

                if (DoCheckRule(HealthCheckerRuleTypes.IsNoOrphans))
                {
                    // Requires wph_prntid on this table; the query below also requires wepen to
                    // have an id column.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && fieldNames.Contains("wph_prntid"))
                    {
                        HealthCheckerFeedback.LogStartTime("DHC.Table.wephld,wepen,Orphans");
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
                        string[] parentFieldNames = Database.GetAllFieldNames("wepen", "wephld");
                        if (parentFieldNames.Contains("id"))
                        {
                            
                            // The left join keeps child rows with no matching parent, and the null
                            // test on parent.id selects only those. The comparison with (0)
                            // excludes rows whose wph_prntid is 0. Under SQL comparison rules it
                            // also excludes rows whose wph_prntid is NULL, because NULL compared
                            // with 0 is not true.
                            SqlDataReader dataReader = Database.GetDataReader(String.Format("SELECT child.* FROM [{0}] child LEFT OUTER JOIN [{1}] parent on child.[wph_prntid] = parent.[id] where parent.[id] is null and (child.[wph_prntid] <> {2}) ", "wephld", "wepen", "(0)"), "wephld", "");
                            if (dataReader != null)
                            {
                                int count = 0;
                                while (dataReader.Read())
                                {
                                    // Every row returned is logged as an error with its wph_prntid
                                    // value. The logger receives the whole child row because the
                                    // query selects child.*.
                                    HealthCheckerFeedback.LogTableError("wephld", dataReader,
                                        "Referential integrity issue. No matching record can be found in 'wepen' for foreign key '" + dataReader["wph_prntid"].ToKeyDisplayText() + "'", "id", "Unique ID",
                                        count == 0);

                                    count++;
                                    // Same wrap as in the duplicate check: the first-issue flag is
                                    // true again every 100000 orphans.
                                    if (count == 100000) count = 0;
                                }

                                dataReader.Close();
                                dataReader = null;
                            }
                        }
                        // Closes the wepen-specific orphan timing. It is reached only when
                        // wph_prntid exists and the run was not cancelled.
                        HealthCheckerFeedback.LogEndTime("DHC.Table.wephld,wepen,Orphans");
                    
                    }
                    // Logs a separate table-level orphan end time whenever the IsNoOrphans rule is
                    // on, whether or not the query ran.
                    HealthCheckerFeedback.LogEndTime(string.Format("DHC.Table.{0},Orphans", "wephld"));
                }
            }
            // Closes the phase opened at the start, on both the table-present and table-absent
            // paths.
            HealthCheckerFeedback.LogPhaseEnd();
        }

    }

}
