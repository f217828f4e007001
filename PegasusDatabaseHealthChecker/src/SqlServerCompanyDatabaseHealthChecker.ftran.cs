/*
 * Checks the ftran table of a SQL Server company database and reports bad data through
 * HealthCheckerFeedback. ValidateTable_ftran first confirms the table exists and reads its column
 * names. It then builds three lists, each limited to columns that exist: numeric columns to test
 * for unreadable values, date columns to test for very old dates, and required columns with
 * per-column rules. One forward pass of a data reader over SELECT * applies all three lists to
 * each row, and it stops early once the feedback result reports cancellation. A second grouped
 * query then reports id values that occur more than once, each sub-check wrapped in
 * LogStartTime/LogEndTime calls with matching keys.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    /// <summary>
    /// This class contains all the Opera 3 Company Health Check Logic.
    /// </summary>
    internal partial class SqlServerCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        /// <summary>
        /// Runs every ftran check, using the shared Database, HealthCheckerFeedback, DoCheckRule,
        /// IsPreMigrationHealthCheck and VariantBlankDate members of the partial class. Each
        /// enabled rule type adds work: InvalidValues and InvalidDates fill the probe lists, while
        /// MandatoryFields, ValidValues, MinimumValues and MaximumValues are tested inside the
        /// per-row switch. Duplicates runs a separate query after the row pass.
        /// </summary>
        private void ValidateTable_ftran()
        {  
            // The phase is opened before the existence test, so a missing table still produces a
            // start/end pair in the log. The matching LogPhaseEnd call sits after the table
            // branch.
            HealthCheckerFeedback.LogPhaseStart("Table ftran", "ftran", "Transactions");
            // Check if the database has this table
            if (Database.DoesTableExist("ftran") == true)
            {
                // Get all the Field Names
                string[] fieldNames = Database.GetAllFieldNames("ftran", "");

                // SUMMARY CHECKS
                // Declare a list which contains numeric fields
                List<string> numericFields = new List<string>();
                // Numeric columns are kept by name, because the probe loop reads them with
                // dataReader[fieldName]. A column is added only when the InvalidValues rule is
                // enabled and the table actually has that column, so on an older schema the absent
                // columns are quietly left out. All twelve names here also appear in
                // requiredFieldNames, which lets a failed read exclude the column from that row's
                // range checks.
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidValues) && fieldNames.Contains("id")) numericFields.Add("id");
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidValues) && fieldNames.Contains("ft_period")) numericFields.Add("ft_period");
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidValues) && fieldNames.Contains("ft_year")) numericFields.Add("ft_year");
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidValues) && fieldNames.Contains("ft_deprty")) numericFields.Add("ft_deprty");
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidValues) && fieldNames.Contains("ft_qty")) numericFields.Add("ft_qty");
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidValues) && fieldNames.Contains("ft_deprtp")) numericFields.Add("ft_deprtp");
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidValues) && fieldNames.Contains("ft_deprtd")) numericFields.Add("ft_deprtd");
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidValues) && fieldNames.Contains("ft_dispno")) numericFields.Add("ft_dispno");
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidValues) && fieldNames.Contains("ft_seq")) numericFields.Add("ft_seq");
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidValues) && fieldNames.Contains("ft_lifeuse")) numericFields.Add("ft_lifeuse");
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidValues) && fieldNames.Contains("ft_deprun")) numericFields.Add("ft_deprun");
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidValues) && fieldNames.Contains("ft_curcost")) numericFields.Add("ft_curcost");

                // Build a list of the Date Fields
                List<KeyValuePair<int, string>> dateFields = new List<KeyValuePair<int, string>>();
                // Each date entry pairs the column's position in fieldNames with its name. The
                // position is later used as an ordinal on the SELECT * reader, so this code
                // depends on GetAllFieldNames returning columns in the same order as the query
                // does.
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidDates) && fieldNames.Contains("datecreated")) dateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datecreated"), "datecreated"));
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidDates) && fieldNames.Contains("datemodified")) dateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datemodified"), "datemodified"));
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidDates) && fieldNames.Contains("ft_date")) dateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("ft_date"), "ft_date"));

                // Build a List to hold index of the required fields that we want to check for data completeness
                List<KeyValuePair<int, string>> requiredFieldNames = new List<KeyValuePair<int, string>>();
                // Unlike the two lists above, required columns are not gated by a rule type here;
                // each switch case below tests its own rule (MandatoryFields, ValidValues,
                // MinimumValues or MaximumValues) per row. Every name added in this block has a
                // matching case, and a name added without one would fall through to default and be
                // ignored.
                if (fieldNames.Contains("id")) requiredFieldNames.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("id"), "id"));
                if (fieldNames.Contains("datecreated")) requiredFieldNames.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datecreated"), "datecreated"));
                if (fieldNames.Contains("datemodified")) requiredFieldNames.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datemodified"), "datemodified"));
                if (fieldNames.Contains("state")) requiredFieldNames.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("state"), "state"));
                if (fieldNames.Contains("ft_type")) requiredFieldNames.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("ft_type"), "ft_type"));
                if (fieldNames.Contains("ft_period")) requiredFieldNames.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("ft_period"), "ft_period"));
                if (fieldNames.Contains("ft_year")) requiredFieldNames.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("ft_year"), "ft_year"));
                if (fieldNames.Contains("ft_deprty")) requiredFieldNames.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("ft_deprty"), "ft_deprty"));
                if (fieldNames.Contains("ft_qty")) requiredFieldNames.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("ft_qty"), "ft_qty"));
                if (fieldNames.Contains("ft_deprtp")) requiredFieldNames.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("ft_deprtp"), "ft_deprtp"));
                if (fieldNames.Contains("ft_deprtd")) requiredFieldNames.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("ft_deprtd"), "ft_deprtd"));
                if (fieldNames.Contains("ft_dispno")) requiredFieldNames.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("ft_dispno"), "ft_dispno"));
                if (fieldNames.Contains("ft_seq")) requiredFieldNames.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("ft_seq"), "ft_seq"));
                if (fieldNames.Contains("ft_lifeuse")) requiredFieldNames.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("ft_lifeuse"), "ft_lifeuse"));
                if (fieldNames.Contains("ft_deprun")) requiredFieldNames.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("ft_deprun"), "ft_deprun"));
                if (fieldNames.Contains("ft_curcost")) requiredFieldNames.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("ft_curcost"), "ft_curcost"));
                
                // Check if there is anything to check in the table
                if (numericFields.Count > 0 || dateFields.Count > 0 || requiredFieldNames.Count > 0)
                {
                    // Check for invalid numeric values (we use string) & dates
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    // This timing key must match the LogEndTime key after the pass. The end time
                    // is logged even when GetDataReader returns null and no rows are read.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.ftran,Summary,Invalid values");
                    // Reads every column of every row in one forward-only pass, so all three lists
                    // are evaluated against the same current row before Read advances. A null
                    // reader skips the whole pass.
                    SqlDataReader dataReader = Database.GetDataReader("SELECT * FROM [ftran]", "ftran", "");
                    if (dataReader != null)
                    {
                        // batchCounter counts numeric-field reads, not rows. With all twelve
                        // numeric columns present, it reaches 100000 partway through row 8334
                        // (8333 × 12 = 99996, plus four more reads), which produces the first
                        // progress message.
                        int batchCounter = 0;
                        // firstRecord starts true and is set to false after the first issue logged
                        // through it in this pass. It is passed as the last argument of most
                        // LogTableError/LogTableWarning calls below.
                        bool firstRecord = true;
                        int batchNumber = 0;
                        // Declare a stringvariablel which will be used to store the field values (ALL FIELDS IN A QUERY MUST BE CONVERTED TO SPECIFIC TYPES OTHERWISE THERE WILL BE CONVERTION ERRORs)
                        string tmpString = string.Empty;
                        // Cancellation is tested before Read, so a cancel lets the current row
                        // finish all its checks, and then the loop stops without fetching another
                        // row.
                        while (HealthCheckerFeedback.Result.ProcessCancelled == false && dataReader.Read())
                        {
                            // Keep track of any fields which fail to load
                            List<string> fieldsWhichFailToLoad = new List<string>();

                            // Numeric Fields
                            foreach (string fieldName in numericFields)
                            { 
                                // The value is converted to a string and then discarded. The read
                                // exists only to force the provider to materialise the value, so
                                // overflowing or unconvertible data shows up as an exception for
                                // this column and row.
                                try
                                {
                                    tmpString = dataReader[fieldName].ToString();
                                }
                                catch (System.InvalidOperationException ex)
                                {
                                    // The check matches the start of the provider's exception
                                    // message text. Any other InvalidOperationException is
                                    // reported with its own message as the reason.
                                    if (ex.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("ftran", dataReader, string.Format("Cannot read value from '{0}.{1}'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "ftran", fieldName), "id", "Id", firstRecord);
                                    else
                                        HealthCheckerFeedback.LogTableError("ftran", dataReader, string.Format("Cannot read value from '{0}.{1}'. Reason: {2}.", "ftran", fieldName, ex.Message), "id", "Id", firstRecord);
                                    // Recording the column here makes the required-field switch
                                    // skip it for this row, so the same unreadable value is not
                                    // read a second time through GetDecimalSafe or
                                    // FieldValueIsLess.
                                    fieldsWhichFailToLoad.Add(fieldName);
                                    firstRecord = false;
                                }
                                catch (Exception ex)
                                {
                                    // Any other exception is reported with its message, and the
                                    // loop moves on to the next numeric column.
                                    HealthCheckerFeedback.LogTableError("ftran", dataReader, string.Format("Cannot read value from '{0}.{1}'. Reason: {2}.", "ftran", fieldName, ex.Message), "id", "Id", firstRecord);
                                    firstRecord = false;
                                }
                                // Increment the batch Counter
                                batchCounter++;
                                // At 100000 reads, the batch number increases and a progress
                                // message is logged. The counter then restarts at zero, so
                                // messages appear every 100000 reads for the whole pass.
                                if (batchCounter == 100000)
                                {
                                    batchNumber = batchNumber + 1;
                                    HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", batchNumber));
                                    batchCounter = 0;
                                }
                            }
                            // Date Fields
                            foreach (KeyValuePair<int, string> dateField in dateFields)
                            {
                                // A NULL date is not an error for this check; emptiness is handled
                                // by the MandatoryFields cases in the switch.
                                if (dataReader.IsDBNull(dateField.Key) == false)
                                {
                                    // Only years before 1899 are examined. Year 1899 and later
                                    // pass this check unreported, including any date in 1899
                                    // itself.
                                    if (dataReader.GetDateTime(dateField.Key).Year < 1899)
                                    {
                                        // Retrieve Date Value
                                        DateTime value = dataReader.GetDateTime(dateField.Key);
                                        // 1753 is the earliest year SQL Server's datetime type
                                        // accepts. For example, a year of 1700 is logged as an
                                        // error, while 1800 lies between 1753 and 1898 and is only
                                        // logged as a warning.
                                        if (value.Year < 1753)
                                        {
                                            // The date messages pass true literally instead of
                                            // firstRecord, and they do not clear it, so a date
                                            // issue does not change how later issues are flagged.
                                            HealthCheckerFeedback.LogTableError("ftran", dataReader, "Invalid date '" + value.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                        }
                                        else
                                        {
                                            HealthCheckerFeedback.LogTableWarning("ftran", dataReader, "Suspect date '" + value.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                        }
                                    }
                                }
                            }

                            // Check for Emptiness
                            bool recordDeleted = (fieldNames.Contains("state") && dataReader["state"].ToString() == "2") ? true : false;
                            // recordDeleted is true when a state column exists and its text is
                            // "2". It only lowers the empty-value reports of the id, datecreated,
                            // datemodified and state cases from errors to warnings; range and code
                            // checks log the same either way.
                            foreach (KeyValuePair<int, string> field in requiredFieldNames)
                            {
                                // Columns whose numeric read threw InvalidOperationException on
                                // this row are skipped entirely, so none of their rules run for
                                // this row.
                                if (fieldsWhichFailToLoad.Contains(field.Value) == false)
                                {
                                    // Data Correctness for certail columns
                                    switch (field.Value)
                                    {
                                        // Each case first checks its own rule type, so disabling a
                                        // rule turns that case into a no-op while the column stays
                                        // in the list.
                                        case "id":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MandatoryFields))
                                            {
                                                // && binds tighter than ||, so a NULL id is reported
                                                // in every mode, while an id of zero is reported
                                                // only when IsPreMigrationHealthCheck is false.
                                                if (dataReader.IsDBNull(field.Key) || dataReader.GetInt32Safe(field.Key) == 0 && IsPreMigrationHealthCheck == false)
                                                {
                                                    // Empty values on rows whose state is "2" are logged
                                                    // as warnings; the same gap on any other row is
                                                    // logged as an error.
                                                    if (recordDeleted)
                                                        HealthCheckerFeedback.LogTableWarning("ftran", dataReader, "Field 'ftran.id' value is empty but should have a value", "id", "Id", firstRecord);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("ftran", dataReader, "Field 'ftran.id' value is empty but should have a value", "id", "Id", firstRecord);
                                                    // After the first empty-value report, later reports
                                                    // in this pass receive false as their final
                                                    // argument.
                                                    firstRecord = false;
                                                }
                                            }
                                            break;
                                        case "datecreated":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MandatoryFields))
                                            {
                                                // A date equal to VariantBlankDate counts as empty
                                                // in the same way as NULL. GetDateTime uses the
                                                // ordinal taken from fieldNames.
                                                if (dataReader.IsDBNull(field.Key) || dataReader.GetDateTime(field.Key) == VariantBlankDate)
                                                {
                                                    if (recordDeleted)
                                                        HealthCheckerFeedback.LogTableWarning("ftran", dataReader, "Field 'ftran.datecreated' value is empty but should have a value", "id", "Id", firstRecord);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("ftran", dataReader, "Field 'ftran.datecreated' value is empty but should have a value", "id", "Id", firstRecord);
                                                    firstRecord = false;
                                                }
                                            }
                                            break;
                                        case "datemodified":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MandatoryFields))
                                            {
                                                // Same rule as datecreated: NULL or VariantBlankDate
                                                // is reported, and the severity depends on
                                                // recordDeleted.
                                                if (dataReader.IsDBNull(field.Key) || dataReader.GetDateTime(field.Key) == VariantBlankDate)
                                                {
                                                    if (recordDeleted)
                                                        HealthCheckerFeedback.LogTableWarning("ftran", dataReader, "Field 'ftran.datemodified' value is empty but should have a value", "id", "Id", firstRecord);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("ftran", dataReader, "Field 'ftran.datemodified' value is empty but should have a value", "id", "Id", firstRecord);
                                                    firstRecord = false;
                                                }
                                            }
                                            break;
                                        case "state":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MandatoryFields))
                                            {
                                                // A state of NULL or zero counts as empty. The value
                                                // is read as a 16-bit integer through GetInt16Safe.
                                                if (dataReader.IsDBNull(field.Key) || dataReader.GetInt16Safe(field.Key) == 0)
                                                {
                                                    if (recordDeleted)
                                                        HealthCheckerFeedback.LogTableWarning("ftran", dataReader, "Field 'ftran.state' value is empty but should have a value", "id", "Id", firstRecord);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("ftran", dataReader, "Field 'ftran.state' value is empty but should have a value", "id", "Id", firstRecord);
                                                    firstRecord = false;
                                                }
                                            }
                                            break;
                                        case "ft_type":
                                            // ft_type is tested only for recognised codes. A NULL
                                            // value passes, because emptiness is not checked for
                                            // this column.
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValidValues))
                                            {
                                                if (dataReader.IsDBNull(field.Key) == false)
                                                {
                                                    string value = dataReader.GetStringSafe(field.Key);
                                                    // The comparison uses exact, case-sensitive string
                                                    // equality against ten single letters. Any other
                                                    // returned string, including an empty one or a
                                                    // lower-case letter such as "a", leads to a warning.
                                                    if (value != "A" && value != "D" && value != "E" && value != "M" && value != "O" && value != "P" && value != "R" && value != "S" && value != "T" && value != "Y")
                                                    {
                                                        // An unknown code is logged as a warning, not an
                                                        // error, and the message text lists the accepted
                                                        // codes.
                                                        HealthCheckerFeedback.LogTableWarning("ftran", dataReader, "Unrecognized code '" + value.ToKeyDisplayText() + "' in field 'ftran." + field.Value + "'. Recognized codes are 'A, D, E, M, O, P, R, S, T, Y'", "id", "Id", firstRecord);
                                                        firstRecord = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "ft_period":
                                            // Minimum and maximum checks are gated separately, so
                                            // either can be enabled alone. A value cannot be below
                                            // the minimum and above the maximum at once, so at
                                            // most one range report is made per column per row.
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumValues))
                                            {
                                                if (dataReader.IsDBNull(field.Key) == false)
                                                {
                                                    // The value is read through GetDecimalSafe for the
                                                    // zero test and the message text, while the
                                                    // comparison itself is done by FieldValueIsLess on
                                                    // the reader at the same ordinal.
                                                    decimal value = dataReader.GetDecimalSafe(field.Key);
                                                    decimal minValue = -9;
                                                    // Zero short-circuits the comparison and is never
                                                    // reported. For example, -10 is logged as below the
                                                    // -9 minimum, while -9 and 0 pass.
                                                    if (value != Decimal.Zero && dataReader.FieldValueIsLess<decimal>(field.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("ftran", dataReader, string.Format("Field 'ftran.ft_period' value '{0}' is less than the allowed minimum value '-9' that should be stored in the database field", value), "id", "Id", firstRecord);
                                                        firstRecord = false;
                                                    }
                                                }
                                            }
                                            // The value is read again because each rule block is
                                            // independent. For example, 100 exceeds the 99 maximum
                                            // and is logged, while 99 passes.
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumValues))
                                            {
                                                if (dataReader.IsDBNull(field.Key) == false)
                                                {
                                                    // The decimal is formatted into the message with
                                                    // string.Format, so its text follows the current
                                                    // culture's number format.
                                                    decimal value = dataReader.GetDecimalSafe(field.Key);
                                                    decimal maxValue = 99;
                                                    if (value != decimal.Zero && dataReader.FieldValueIsGreater<decimal>(field.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("ftran", dataReader, string.Format("Field 'ftran.ft_period' value '{0}' is greater than the allowed maximum value '99' that should be stored in the database field", value), "id", "Id", firstRecord);
                                                        firstRecord = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // ft_year accepts -999 to 9999 inclusive, with zero
                                        // skipped. For example, 10000 is logged as above the
                                        // maximum and -1000 as below the minimum.
                                        case "ft_year":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumValues))
                                            {
                                                if (dataReader.IsDBNull(field.Key) == false)
                                                {
                                                    decimal value = dataReader.GetDecimalSafe(field.Key);
                                                    decimal minValue = -999; 
                                                    if (value != decimal.Zero && dataReader.FieldValueIsLess<decimal>(field.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("ftran", dataReader, string.Format("Field 'ftran.ft_year' value '{0}' is less than the allowed minimum value '-999' that should be stored in the database field", value), "id", "Id", firstRecord);
                                                        firstRecord = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumValues))
                                            {
                                                if (dataReader.IsDBNull(field.Key) == false)
                                                {
                                                    decimal value = dataReader.GetDecimalSafe(field.Key); 
                                                    decimal maxValue = 9999;
                                                    if (value != decimal.Zero && dataReader.FieldValueIsGreater<decimal>(field.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("ftran", dataReader, string.Format("Field 'ftran.ft_year' value '{0}' is greater than the allowed maximum value '9999' that should be stored in the database field", value), "id", "Id", firstRecord);
                                                        firstRecord = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // ft_deprty, ft_deprtp, ft_deprtd and ft_curcost log
                                        // out-of-range values as warnings that mention an
                                        // "expected" range. The other range-checked columns log
                                        // errors that mention an "allowed" range.
                                        case "ft_deprty":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumValues))
                                            {
                                                if (dataReader.IsDBNull(field.Key) == false)
                                                {
                                                    decimal value = dataReader.GetDecimalSafe(field.Key);
                                                    // The twelve-digit literal is a long constant that
                                                    // converts implicitly to decimal, so the bound is
                                                    // exact.
                                                    decimal minValue = -999999999999;
                                                    if (value != decimal.Zero && dataReader.FieldValueIsLess<decimal>(field.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("ftran", dataReader, string.Format("Field 'ftran.ft_deprty' value '{0}' is less than the expected minimum value '-999999999999' for this field", value), "id", "Id", firstRecord);
                                                        firstRecord = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumValues))
                                            {
                                                if (dataReader.IsDBNull(field.Key) == false)
                                                {
                                                    decimal value = dataReader.GetDecimalSafe(field.Key);
                                                    // The maximum has thirteen nines while the minimum
                                                    // has twelve, so this column accepts -999999999999
                                                    // through 9999999999999.
                                                    decimal maxValue = 9999999999999;
                                                    if (value != decimal.Zero && dataReader.FieldValueIsGreater<decimal>(field.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("ftran", dataReader, string.Format("Field 'ftran.ft_deprty' value '{0}' is greater than the expected maximum value '9999999999999' for this field", value), "id", "Id", firstRecord);
                                                        firstRecord = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // ft_qty accepts -9999999 to 99999999 inclusive and logs
                                        // errors outside that range. For example, 100000000 is
                                        // reported as too large.
                                        case "ft_qty":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumValues))
                                            {
                                                if (dataReader.IsDBNull(field.Key) == false)
                                                {
                                                    decimal value = dataReader.GetDecimalSafe(field.Key);
                                                    decimal minValue = -9999999;
                                                    if (value != decimal.Zero && dataReader.FieldValueIsLess<decimal>(field.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("ftran", dataReader, string.Format("Field 'ftran.ft_qty' value '{0}' is less than the allowed minimum value '-9999999' that should be stored in the database field", value), "id", "Id", firstRecord);
                                                        firstRecord = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumValues))
                                            {
                                                if (dataReader.IsDBNull(field.Key) == false)
                                                {
                                                    decimal value = dataReader.GetDecimalSafe(field.Key);
                                                    decimal maxValue = 99999999;
                                                    if (value != decimal.Zero && dataReader.FieldValueIsGreater<decimal>(field.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("ftran", dataReader, string.Format("Field 'ftran.ft_qty' value '{0}' is greater than the allowed maximum value '99999999' that should be stored in the database field", value), "id", "Id", firstRecord);
                                                        firstRecord = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // Same bounds and warning severity as ft_deprty.
                                        case "ft_deprtp":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumValues))
                                            {
                                                if (dataReader.IsDBNull(field.Key) == false)
                                                {
                                                    decimal value = dataReader.GetDecimalSafe(field.Key);
                                                    decimal minValue = -999999999999;
                                                    if (value != decimal.Zero && dataReader.FieldValueIsLess<decimal>(field.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("ftran", dataReader, string.Format("Field 'ftran.ft_deprtp' value '{0}' is less than the expected minimum value '-999999999999' for this field", value), "id", "Id", firstRecord);
                                                        firstRecord = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumValues))
                                            {
                                                if (dataReader.IsDBNull(field.Key) == false)
                                                {
                                                    decimal value = dataReader.GetDecimalSafe(field.Key);
                                                    decimal maxValue = 9999999999999;
                                                    if (value != decimal.Zero && dataReader.FieldValueIsGreater<decimal>(field.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("ftran", dataReader, string.Format("Field 'ftran.ft_deprtp' value '{0}' is greater than the expected maximum value '9999999999999' for this field", value), "id", "Id", firstRecord);
                                                        firstRecord = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // Same bounds and warning severity as ft_deprty.
                                        case "ft_deprtd":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumValues))
                                            {
                                                if (dataReader.IsDBNull(field.Key) == false)
                                                {
                                                    decimal value = dataReader.GetDecimalSafe(field.Key);
                                                    decimal minValue = -999999999999;
                                                    if (value != decimal.Zero && dataReader.FieldValueIsLess<decimal>(field.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("ftran", dataReader, string.Format("Field 'ftran.ft_deprtd' value '{0}' is less than the expected minimum value '-999999999999' for this field", value), "id", "Id", firstRecord);
                                                        firstRecord = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumValues))
                                            {
                                                if (dataReader.IsDBNull(field.Key) == false)
                                                {
                                                    decimal value = dataReader.GetDecimalSafe(field.Key);
                                                    decimal maxValue = 9999999999999;
                                                    if (value != decimal.Zero && dataReader.FieldValueIsGreater<decimal>(field.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("ftran", dataReader, string.Format("Field 'ftran.ft_deprtd' value '{0}' is greater than the expected maximum value '9999999999999' for this field", value), "id", "Id", firstRecord);
                                                        firstRecord = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // ft_dispno uses the same -9999999 to 99999999 range as
                                        // ft_qty and also logs errors.
                                        case "ft_dispno":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumValues))
                                            {
                                                if (dataReader.IsDBNull(field.Key) == false)
                                                {
                                                    decimal value = dataReader.GetDecimalSafe(field.Key);
                                                    decimal minValue = -9999999;
                                                    if (value != decimal.Zero && dataReader.FieldValueIsLess<decimal>(field.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("ftran", dataReader, string.Format("Field 'ftran.ft_dispno' value '{0}' is less than the allowed minimum value '-9999999' that should be stored in the database field", value), "id", "Id", firstRecord);
                                                        firstRecord = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumValues))
                                            {
                                                if (dataReader.IsDBNull(field.Key) == false)
                                                {
                                                    decimal value = dataReader.GetDecimalSafe(field.Key);
                                                    decimal maxValue = 99999999;
                                                    if (value != decimal.Zero && dataReader.FieldValueIsGreater<decimal>(field.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("ftran", dataReader, string.Format("Field 'ftran.ft_dispno' value '{0}' is greater than the allowed maximum value '99999999' that should be stored in the database field", value), "id", "Id", firstRecord);
                                                        firstRecord = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // ft_seq accepts -99 to 999. For example, 1000 or -100 is
                                        // logged as an error.
                                        case "ft_seq":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumValues))
                                            {
                                                if (dataReader.IsDBNull(field.Key) == false)
                                                {
                                                    decimal value = dataReader.GetDecimalSafe(field.Key);
                                                    decimal minValue = -99;
                                                    if (value != decimal.Zero && dataReader.FieldValueIsLess<decimal>(field.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("ftran", dataReader, string.Format("Field 'ftran.ft_seq' value '{0}' is less than the allowed minimum value '-99' that should be stored in the database field", value), "id", "Id", firstRecord);
                                                        firstRecord = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumValues))
                                            {
                                                if (dataReader.IsDBNull(field.Key) == false)
                                                {
                                                    decimal value = dataReader.GetDecimalSafe(field.Key);
                                                    decimal maxValue = 999;
                                                    if (value != decimal.Zero && dataReader.FieldValueIsGreater<decimal>(field.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("ftran", dataReader, string.Format("Field 'ftran.ft_seq' value '{0}' is greater than the allowed maximum value '999' that should be stored in the database field", value), "id", "Id", firstRecord);
                                                        firstRecord = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // ft_lifeuse uses the same -999 to 9999 range as ft_year.
                                        case "ft_lifeuse":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumValues))
                                            {
                                                if (dataReader.IsDBNull(field.Key) == false)
                                                {
                                                    decimal value = dataReader.GetDecimalSafe(field.Key);
                                                    decimal minValue = -999;
                                                    if (value != decimal.Zero && dataReader.FieldValueIsLess<decimal>(field.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("ftran", dataReader, string.Format("Field 'ftran.ft_lifeuse' value '{0}' is less than the allowed minimum value '-999' that should be stored in the database field", value), "id", "Id", firstRecord);
                                                        firstRecord = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumValues))
                                            {
                                                if (dataReader.IsDBNull(field.Key) == false)
                                                {
                                                    decimal value = dataReader.GetDecimalSafe(field.Key);
                                                    decimal maxValue = 9999;
                                                    if (value != decimal.Zero && dataReader.FieldValueIsGreater<decimal>(field.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("ftran", dataReader, string.Format("Field 'ftran.ft_lifeuse' value '{0}' is greater than the allowed maximum value '9999' that should be stored in the database field", value), "id", "Id", firstRecord);
                                                        firstRecord = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // ft_deprun uses the same -99 to 999 range as ft_seq.
                                        case "ft_deprun":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumValues))
                                            {
                                                if (dataReader.IsDBNull(field.Key) == false)
                                                {
                                                    decimal value = dataReader.GetDecimalSafe(field.Key);
                                                    decimal minValue = -99;
                                                    if (value != decimal.Zero && dataReader.FieldValueIsLess<decimal>(field.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("ftran", dataReader, string.Format("Field 'ftran.ft_deprun' value '{0}' is less than the allowed minimum value '-99' that should be stored in the database field", value), "id", "Id", firstRecord);
                                                        firstRecord = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumValues))
                                            {
                                                if (dataReader.IsDBNull(field.Key) == false)
                                                {
                                                    decimal value = dataReader.GetDecimalSafe(field.Key);
                                                    decimal maxValue = 999;
                                                    if (value != decimal.Zero && dataReader.FieldValueIsGreater<decimal>(field.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("ftran", dataReader, string.Format("Field 'ftran.ft_deprun' value '{0}' is greater than the allowed maximum value '999' that should be stored in the database field", value), "id", "Id", firstRecord);
                                                        firstRecord = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // ft_curcost shares the warning severity and bounds of the
                                        // other three depreciation-style columns listed at
                                        // ft_deprty.
                                        case "ft_curcost":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumValues))
                                            {
                                                if (dataReader.IsDBNull(field.Key) == false)
                                                {
                                                    decimal value = dataReader.GetDecimalSafe(field.Key);
                                                    decimal minValue = -999999999999;
                                                    if (value != decimal.Zero && dataReader.FieldValueIsLess<decimal>(field.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("ftran", dataReader, string.Format("Field 'ftran.ft_curcost' value '{0}' is less than the expected minimum value '-999999999999' for this field", value), "id", "Id", firstRecord);
                                                        firstRecord = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumValues))
                                            {
                                                if (dataReader.IsDBNull(field.Key) == false)
                                                {
                                                    decimal value = dataReader.GetDecimalSafe(field.Key);
                                                    decimal maxValue = 9999999999999;
                                                    if (value != decimal.Zero && dataReader.FieldValueIsGreater<decimal>(field.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("ftran", dataReader, string.Format("Field 'ftran.ft_curcost' value '{0}' is greater than the expected maximum value '9999999999999' for this field", value), "id", "Id", firstRecord);
                                                        firstRecord = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // Reached only by a required name that has no case above;
                                        // such a column is read by nothing in the switch.
                                        default:
                                            break;
                                    }
                                }
                            }
                        }
                        // Close the datareader
                        dataReader.Close();
                        // The reader is closed before the duplicate query opens its own reader.
                        dataReader = null;
                    }
                    // The timing entry is closed whether or not the reader was obtained or the
                    // pass was cancelled part way through.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.ftran,Summary,Invalid values");
                }

                // The Duplicates start and end times are logged whenever the rule is enabled, even
                // if the query itself is skipped by the condition below.
                if (DoCheckRule(HealthCheckerRuleTypes.Duplicates))
                {
                    HealthCheckerFeedback.LogStartTime("DHC.Table.ftran,Summary,Duplicates");
                    // The duplicate query is skipped after a cancellation, during a pre-migration
                    // check, or when the table has no id column.
                    if (HealthCheckerFeedback.Result.ProcessCancelled == false && IsPreMigrationHealthCheck == false && fieldNames.Contains("id"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                        // Each result row is one id value that occurs more than once. The unnamed
                        // count column is selected but never read.
                        SqlDataReader dataReader = Database.GetDataReader("SELECT [id], count(*) FROM [ftran] GROUP BY [id] HAVING count(*) > 1", "ftran", "");
                        if (dataReader != null)
                        {
                            int batchCounter = 0;
                            while (dataReader.Read())
                            {
                                // The final argument is true for the first duplicate and again
                                // every time the counter wraps. For example, result rows 1, 100001
                                // and 200001 pass true.
                                HealthCheckerFeedback.LogTableError("ftran", dataReader, "Duplicate values '" + dataReader.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", (batchCounter == 0));
                                batchCounter++;
                                // The wrap only resets the flag counter; unlike the row pass, no
                                // progress message is logged here.
                                if (batchCounter == 100000)
                                    batchCounter = 0;
                            }
                            // Close the datareader
                            dataReader.Close();
                            // Dropping the reference after Close leaves no open reader for the
                            // rest of the method.
                            dataReader = null;
                        }
                    }
                    HealthCheckerFeedback.LogEndTime("DHC.Table.ftran,Summary,Duplicates");
                }
            }
            // Closes the phase opened at the start of the method, after both the row pass and the
            // duplicate check, or straight away when the table does not exist.
            HealthCheckerFeedback.LogPhaseEnd();
        }
    }
}
