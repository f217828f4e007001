/*
 * Audits the fparm table of a SQL Server company database row by row and reports problems through
 * HealthCheckerFeedback. ValidateTable_fparm reads the table's column names and builds three lists
 * of columns to test, each entry gated by whether the column exists and, for two of the lists, by
 * DoCheckRule. It then streams SELECT * through a SqlDataReader, checking each row for unreadable
 * values, very old dates, empty key fields and numbers outside fixed bounds. A second query
 * reports id values that occur more than once. Each LogPhaseStart and LogStartTime is matched on
 * the same path by LogPhaseEnd or LogEndTime, even when the table or a reader is missing.
 */
using System;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;

using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    #region SqlServerCompanyDatabaseHealthChecker
    
    internal partial class SqlServerCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        #region ValidateTable_fparm
        /// <summary>
        /// Audit the fparm table
        /// </summary>
        private void ValidateTable_fparm()
        {
            // Opens the phase before the existence test. The matching LogPhaseEnd at the end of
            // the method runs whether or not the table exists, so every call closes the phase it
            // opened.
            HealthCheckerFeedback.LogPhaseStart("Table fparm", "fparm", "Options");

            // When the table is missing, every check is skipped and only the phase start and end
            // are logged.
            if (Database.DoesTableExist("fparm"))
            {
                #region Declarations

                // Get list of fields in the fparm table
                string[] tableFields   = Database.GetAllFieldNames("fparm");
                // Holds the fields whose values are test read for their data type
                List<string> dataTypeFields = new List<string>();
                // Holds the date fields
                List<KeyValuePair<int, string>> dateblankableFields = new List<KeyValuePair<int, string>>();
                // Holds the integer value that are not decimals, do not allow nulls
                List<KeyValuePair<int, string>> intNotNullFields    = new List<KeyValuePair<int, string>>();

                #endregion

                #region Data type fields

                // Data type fields are only read, never compared. A read that throws marks the
                // value as unreadable for that row. Each line repeats the rule test, so a column
                // is listed only when the data type rule is on and the column exists, which gives
                // at most six entries.
                if (DoCheckRule(HealthCheckerRuleTypes.RuleType_DataTypes)) if (tableFields.Contains("id"))         dataTypeFields.Add("id");
                if (DoCheckRule(HealthCheckerRuleTypes.RuleType_DataTypes)) if (tableFields.Contains("fp_periods")) dataTypeFields.Add("fp_periods");
                if (DoCheckRule(HealthCheckerRuleTypes.RuleType_DataTypes)) if (tableFields.Contains("fp_perno"))   dataTypeFields.Add("fp_perno");
                if (DoCheckRule(HealthCheckerRuleTypes.RuleType_DataTypes)) if (tableFields.Contains("fp_year"))    dataTypeFields.Add("fp_year");
                if (DoCheckRule(HealthCheckerRuleTypes.RuleType_DataTypes)) if (tableFields.Contains("fp_keep"))    dataTypeFields.Add("fp_keep");
                if (DoCheckRule(HealthCheckerRuleTypes.RuleType_DataTypes)) if (tableFields.Contains("fp_deprun"))  dataTypeFields.Add("fp_deprun");
                #endregion

                #region Date/datetime fields

                // Each date entry pairs the column's position in tableFields with its name. That
                // position is later passed straight to rs.IsDBNull and rs.GetDateTime as a reader
                // ordinal, so it has to match the column's place in the SELECT * result. Columns
                // the table lacks are simply not listed, so a table without fp_per14 to fp_per24
                // checks fewer dates.
                if (DoCheckRule(HealthCheckerRuleTypes.RuleType_ValidDates)) if (tableFields.Contains("datecreated")) dateblankableFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("datecreated"), "datecreated"));
                if (DoCheckRule(HealthCheckerRuleTypes.RuleType_ValidDates)) if (tableFields.Contains("datemodified")) dateblankableFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("datemodified"), "datemodified"));
                if (DoCheckRule(HealthCheckerRuleTypes.RuleType_ValidDates)) if (tableFields.Contains("fp_per1")) dateblankableFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("fp_per1"), "fp_per1"));
                if (DoCheckRule(HealthCheckerRuleTypes.RuleType_ValidDates)) if (tableFields.Contains("fp_per2")) dateblankableFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("fp_per2"), "fp_per2"));
                if (DoCheckRule(HealthCheckerRuleTypes.RuleType_ValidDates)) if (tableFields.Contains("fp_per3")) dateblankableFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("fp_per3"), "fp_per3"));
                if (DoCheckRule(HealthCheckerRuleTypes.RuleType_ValidDates)) if (tableFields.Contains("fp_per4")) dateblankableFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("fp_per4"), "fp_per4"));
                if (DoCheckRule(HealthCheckerRuleTypes.RuleType_ValidDates)) if (tableFields.Contains("fp_per5")) dateblankableFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("fp_per5"), "fp_per5"));
                if (DoCheckRule(HealthCheckerRuleTypes.RuleType_ValidDates)) if (tableFields.Contains("fp_per6")) dateblankableFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("fp_per6"), "fp_per6"));
                if (DoCheckRule(HealthCheckerRuleTypes.RuleType_ValidDates)) if (tableFields.Contains("fp_per7")) dateblankableFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("fp_per7"), "fp_per7"));
                if (DoCheckRule(HealthCheckerRuleTypes.RuleType_ValidDates)) if (tableFields.Contains("fp_per8")) dateblankableFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("fp_per8"), "fp_per8"));
                if (DoCheckRule(HealthCheckerRuleTypes.RuleType_ValidDates)) if (tableFields.Contains("fp_per9")) dateblankableFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("fp_per9"), "fp_per9"));
                if (DoCheckRule(HealthCheckerRuleTypes.RuleType_ValidDates)) if (tableFields.Contains("fp_per10")) dateblankableFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("fp_per10"), "fp_per10"));
                if (DoCheckRule(HealthCheckerRuleTypes.RuleType_ValidDates)) if (tableFields.Contains("fp_per11")) dateblankableFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("fp_per11"), "fp_per11"));
                if (DoCheckRule(HealthCheckerRuleTypes.RuleType_ValidDates)) if (tableFields.Contains("fp_per12")) dateblankableFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("fp_per12"), "fp_per12"));
                if (DoCheckRule(HealthCheckerRuleTypes.RuleType_ValidDates)) if (tableFields.Contains("fp_per13")) dateblankableFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("fp_per13"), "fp_per13"));
                // fp_eoy sits between fp_per13 and fp_per14. The order of this list only decides
                // the order in which one row's date messages are logged.
                if (DoCheckRule(HealthCheckerRuleTypes.RuleType_ValidDates)) if (tableFields.Contains("fp_eoy")) dateblankableFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("fp_eoy"), "fp_eoy"));
                if (DoCheckRule(HealthCheckerRuleTypes.RuleType_ValidDates)) if (tableFields.Contains("fp_per14")) dateblankableFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("fp_per14"), "fp_per14"));
                if (DoCheckRule(HealthCheckerRuleTypes.RuleType_ValidDates)) if (tableFields.Contains("fp_per15")) dateblankableFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("fp_per15"), "fp_per15"));
                if (DoCheckRule(HealthCheckerRuleTypes.RuleType_ValidDates)) if (tableFields.Contains("fp_per16")) dateblankableFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("fp_per16"), "fp_per16"));
                if (DoCheckRule(HealthCheckerRuleTypes.RuleType_ValidDates)) if (tableFields.Contains("fp_per17")) dateblankableFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("fp_per17"), "fp_per17"));
                if (DoCheckRule(HealthCheckerRuleTypes.RuleType_ValidDates)) if (tableFields.Contains("fp_per18")) dateblankableFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("fp_per18"), "fp_per18"));
                if (DoCheckRule(HealthCheckerRuleTypes.RuleType_ValidDates)) if (tableFields.Contains("fp_per19")) dateblankableFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("fp_per19"), "fp_per19"));
                if (DoCheckRule(HealthCheckerRuleTypes.RuleType_ValidDates)) if (tableFields.Contains("fp_per20")) dateblankableFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("fp_per20"), "fp_per20"));
                if (DoCheckRule(HealthCheckerRuleTypes.RuleType_ValidDates)) if (tableFields.Contains("fp_per21")) dateblankableFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("fp_per21"), "fp_per21"));
                if (DoCheckRule(HealthCheckerRuleTypes.RuleType_ValidDates)) if (tableFields.Contains("fp_per22")) dateblankableFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("fp_per22"), "fp_per22"));
                if (DoCheckRule(HealthCheckerRuleTypes.RuleType_ValidDates)) if (tableFields.Contains("fp_per23")) dateblankableFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("fp_per23"), "fp_per23"));
                if (DoCheckRule(HealthCheckerRuleTypes.RuleType_ValidDates)) if (tableFields.Contains("fp_per24")) dateblankableFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("fp_per24"), "fp_per24"));
                #endregion

                #region Nullable int fields not containing decimals

                // This list has no DoCheckRule guard. The rule for each column is tested inside
                // the switch below, check by check. The six numeric columns here (id and the five
                // fp_ fields) match the data type list, which is what lets badFields exclude them
                // after a failed read. datecreated and datemodified also appear in the date list,
                // so each is examined by both the old-date check and the empty-value check.
                if (tableFields.Contains("id")) intNotNullFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("id"), "id"));
                if (tableFields.Contains("datecreated")) intNotNullFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("datecreated"), "datecreated"));
                if (tableFields.Contains("datemodified")) intNotNullFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("datemodified"), "datemodified"));
                if (tableFields.Contains("state")) intNotNullFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("state"), "state"));
                if (tableFields.Contains("fp_periods")) intNotNullFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("fp_periods"), "fp_periods"));
                if (tableFields.Contains("fp_perno")) intNotNullFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("fp_perno"), "fp_perno"));
                if (tableFields.Contains("fp_year")) intNotNullFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("fp_year"), "fp_year"));
                if (tableFields.Contains("fp_keep")) intNotNullFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("fp_keep"), "fp_keep"));
                if (tableFields.Contains("fp_deprun")) intNotNullFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("fp_deprun"), "fp_deprun"));
                #endregion

                // intNotNullFields is filled without a rule test, so this is true whenever the
                // table has any of those nine columns. The full table read therefore runs even
                // when the data type and date rules are both off.
                if (dataTypeFields.Count > 0 || dateblankableFields.Count > 0 || intNotNullFields.Count > 0)
                {
                    // Start Invalid dates
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    // Starts a timer under the same key that LogEndTime uses after the read. That
                    // end call runs whether or not a reader comes back.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.fparm,Summary,Invalid values");

                    // The positions stored in the lists above are used as column ordinals on this
                    // reader. Reads by name, such as rs[tableField] and rs["state"], do not depend
                    // on those positions.
                    SqlDataReader rs = Database.GetDataReader("SELECT * FROM [fparm]", "fparm");
                    // A null reader skips all row checks, but the end time below is still logged.
                    if (rs != null)
                    {
                        #region Declarations

                        // Drives the batch progress message. It is reset to zero each time it
                        // reaches 100000.
                        int numOfRecords    = 0;
                        // Shared across all rows and passed to most log calls, then cleared after
                        // the first error or warning it goes with. Only the first such message for
                        // the table is sent with true.
                        bool firstErrorFlag = true;
                        // Number of completed blocks of 100000 counted reads, shown in the
                        // progress message. The first message says batch 1.
                        int batch           = 0;
                        // Holds the text of the most recent data type read. The read is done only
                        // to see whether it throws.
                        string expression   = string.Empty;

                        #endregion

                        // Cancellation is tested before each Read, so a cancel stops at the next
                        // row. The reader is still closed after the loop.
                        while(!HealthCheckerFeedback.Result.ProcessCancelled && rs.Read())
                        {
                            #region Assuming all required fields do exist

                            #region Generic data type testing

                            /* Here we are going to loop through each field in the list of required fields above and try to read the field 
                             * value and if there is a problem that means acutually that the value read from the database table is wrong 
                             * datatype for the field for which we are trying to read a value from. For example we may try to read a value 
                             * from an ineger field but the actual value in that field is a string hence the wrong data type.
                             */
                            List<string> badFields = new List<string>();
                            // Fields here are read by name rather than ordinal. Each read that
                            // throws is logged against the current row, which is identified by its
                            // id column.
                            foreach (string tableField in dataTypeFields)
                            {
                                try
                                {
                                    // Reading through the indexer makes the provider convert the
                                    // stored value to a .NET value. A value it cannot convert
                                    // throws here, before ToString runs.
                                    expression = rs[tableField].ToString();
                                }
                                catch(System.InvalidOperationException invalidOperationException)
                                {
                                    // The provider's message for a decimal it cannot convert is
                                    // replaced with a plainer explanation about size. Any other
                                    // InvalidOperationException message is passed through
                                    // unchanged.
                                    if (invalidOperationException.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("fparm", rs, "Cannot read value from '" + "fparm" + "." + tableField + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", firstErrorFlag);
                                    else
                                        HealthCheckerFeedback.LogTableError("fparm", rs, "Cannot read value from '" + "fparm" + "." + tableField + "'. Reason: " + invalidOperationException.Message + ".", "id", "Id", firstErrorFlag);

                                    // Only this exception type adds the field to badFields, which
                                    // makes the empty and range checks below skip that field for
                                    // this row. A field that failed with any other exception is
                                    // still checked there.
                                    badFields.Add(tableField);                                    
                                    firstErrorFlag = false;
                                }
                                catch (Exception ex)
                                {
                                    // Other read failures are logged in the same form, but the
                                    // field is not added to badFields.
                                    HealthCheckerFeedback.LogTableError("fparm", rs, "Cannot read value from '" + "fparm" + "." + tableField + "'. Reason: " + ex.Message + ".", "id", "Id", firstErrorFlag);
                                    firstErrorFlag = false;
                                }

                                // The counter advances once per data type field read, not once per
                                // row. With all six fields present, a batch message appears about
                                // every 16,667 rows (100000 / 6). With only id present, it appears
                                // every 100000 rows.
                                numOfRecords++;
                                if (numOfRecords == 100000)
                                {
                                    // Increment first so the first progress message reads batch 1,
                                    // then reset the counter for the next block.
                                    batch++;
                                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values batch " + batch);
                                    numOfRecords = 0;
                                }
                            }
                            #endregion
                            #region Date years less than 1/1/1899
                            // Date years less than 1/1/1899
                            foreach (KeyValuePair<int, string> dateField in dateblankableFields)
                            {
                                // The null test comes first, so GetDateTime is never called on a
                                // null value. Example: a year of 1752 gives an error, 1800 gives a
                                // warning, and 1899 or later gives nothing.
                                if (!rs.IsDBNull(dateField.Key) && (rs.GetDateTime(dateField.Key).Year < 1899))
                                {
                                    // Reads the same value again to format it as dd/MM/yyyy in the
                                    // message.
                                    DateTime invalidDateValue = rs.GetDateTime(dateField.Key);
                                    // 1753 is the earliest year SQL Server's datetime type can
                                    // store, so earlier years are errors. Years 1753 to 1898 are
                                    // only warnings. Both date messages pass true as the first
                                    // flag and leave firstErrorFlag unchanged.
                                    if (invalidDateValue.Year < 1753)
                                        HealthCheckerFeedback.LogTableError("fparm", rs, "Invalid date '" + invalidDateValue.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("fparm", rs, "Suspect date '" + invalidDateValue.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                }
                            }
                            #endregion

                            
                            // The && stops rs["state"] from being read when the table has no state
                            // column. A state whose text is "2" turns the empty-value messages
                            // below from errors into warnings. The range checks always log errors.
                            bool stateEquals2 = tableFields.Contains("state") && rs["state"].ToString() == "2";

                            // Empty fields
                            foreach (KeyValuePair<int, string> field in intNotNullFields)
                            {
                                // Skips fields whose data type read threw
                                // InvalidOperationException on this row, so a value that could not
                                // be read is not read again. datecreated, datemodified and state
                                // are never data type fields, so they are never skipped here.
                                if (!badFields.Contains(field.Value))
                                {
                                    // Each case tests its own rule, so turning off one rule
                                    // removes only the checks that depend on it.
                                    switch (field.Value) // field.Value is tableField
                                    {
                                        // id counts as empty when it is null, or when it is zero
                                        // outside a pre-migration check. Before migration a zero
                                        // id is accepted, but a null id is still reported.
                                        case "id":
                                            if (DoCheckRule(HealthCheckerRuleTypes.RuleType_Standard))
                                            if (rs.IsDBNull(field.Key) || (rs.GetInt32Safe(field.Key) == 0 && !IsPreMigrationHealthCheck))
                                            {
                                                // Only the severity depends on stateEquals2.
                                                // firstErrorFlag is cleared in both branches.
                                                if (stateEquals2)
                                                    HealthCheckerFeedback.LogTableWarning("fparm", rs, "Field 'fparm.id' value is empty but should have a value", "id", "Id", firstErrorFlag);
                                                else
                                                    HealthCheckerFeedback.LogTableError("fparm", rs, "Field 'fparm.id' value is empty but should have a value", "id", "Id", firstErrorFlag);
                                                
                                                firstErrorFlag = false;
                                            }
                                            break;
                                        // datecreated counts as empty when it is null or equal to
                                        // VariantBlankDate. No zero test applies to a date.
                                        case "datecreated":
                                            if (DoCheckRule(HealthCheckerRuleTypes.RuleType_Standard))
                                            if (rs.IsDBNull(field.Key) || (rs.GetDateTime(field.Key) == VariantBlankDate))
                                            {
                                                if (stateEquals2)
                                                    HealthCheckerFeedback.LogTableWarning("fparm", rs, "Field 'fparm.datecreated' value is empty but should have a value", "id", "Id", firstErrorFlag);
                                                else
                                                    HealthCheckerFeedback.LogTableError("fparm", rs, "Field 'fparm.datecreated' value is empty but should have a value", "id", "Id", firstErrorFlag);
                                                
                                                firstErrorFlag = false;
                                            }
                                            break;
                                        // Same test as datecreated, applied to the modification
                                        // date.
                                        case "datemodified":
                                            if (DoCheckRule(HealthCheckerRuleTypes.RuleType_Standard))
                                            if (rs.IsDBNull(field.Key) || (rs.GetDateTime(field.Key) == VariantBlankDate))
                                            {
                                                if (stateEquals2)
                                                    HealthCheckerFeedback.LogTableWarning("fparm", rs, "Field 'fparm.datemodified' value is empty but should have a value", "id", "Id", firstErrorFlag);
                                                else
                                                    HealthCheckerFeedback.LogTableError("fparm", rs, "Field 'fparm.datemodified' value is empty but should have a value", "id", "Id", firstErrorFlag);
                                                
                                                firstErrorFlag = false;
                                            }
                                            break;
                                        // state is read as a 16-bit value, and null or zero counts
                                        // as empty. An empty state can never be "2", so
                                        // stateEquals2 is false here and this check always logs an
                                        // error.
                                        case "state":
                                            if (DoCheckRule(HealthCheckerRuleTypes.RuleType_Standard))
                                            if (rs.IsDBNull(field.Key) || (rs.GetInt16Safe(field.Key) == 0))
                                            {
                                                if (stateEquals2)
                                                    HealthCheckerFeedback.LogTableWarning("fparm", rs, "Field 'fparm.state' value is empty but should have a value", "id", "Id", firstErrorFlag);
                                                else
                                                    HealthCheckerFeedback.LogTableError("fparm", rs, "Field 'fparm.state' value is empty but should have a value", "id", "Id", firstErrorFlag);
                                                
                                                firstErrorFlag = false;
                                            }
                                            break;
                                        // Range checks skip null and zero: a zero value passes
                                        // both bounds, whatever they are. fp_periods is accepted
                                        // from -9 to 99, so 100 is reported as too large and -10
                                        // as too small.
                                        case "fp_periods":
                                            if (DoCheckRule(HealthCheckerRuleTypes.RuleType_Maxs_Mins))
                                            if (!rs.IsDBNull(field.Key))
                                            {
                                                // GetDecimalSafe supplies the zero test and the
                                                // value shown in the message. FieldValueIsLess
                                                // performs the comparison against the bound.
                                                if (rs.GetDecimalSafe(field.Key) != 0 && rs.FieldValueIsLess(field.Key, -9m))
                                                {
                                                    HealthCheckerFeedback.LogTableError("fparm", rs, String.Format("Field 'fparm.fp_periods' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field", rs.GetDecimalSafe(field.Key), "-9"), "id", "Id", firstErrorFlag);
                                                    firstErrorFlag = false;
                                                }
                                            }
                                            // Minimum and maximum are separate rules, so either
                                            // bound can be checked on its own. The null test is
                                            // repeated because each rule block stands alone.
                                            if (DoCheckRule(HealthCheckerRuleTypes.RuleType_Maxs_Maxs))
                                            if (!rs.IsDBNull(field.Key))
                                            {
                                                if (rs.GetDecimalSafe(field.Key) != 0 && rs.FieldValueIsGreater(field.Key, 99m))
                                                {
                                                    HealthCheckerFeedback.LogTableError("fparm", rs, String.Format("Field 'fparm.fp_periods' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field", rs.GetDecimalSafe(field.Key), "99"), "id", "Id", firstErrorFlag);
                                                    firstErrorFlag = false;
                                                }
                                            }
                                            break;
                                        // fp_perno uses the same bounds as fp_periods, -9 to 99.
                                        // For example, 150 is reported as above the maximum.
                                        case "fp_perno":
                                            if (DoCheckRule(HealthCheckerRuleTypes.RuleType_Maxs_Mins))
                                            if (!rs.IsDBNull(field.Key))
                                            {
                                                if (rs.GetDecimalSafe(field.Key) != 0 && rs.FieldValueIsLess(field.Key, -9m))
                                                {
                                                    HealthCheckerFeedback.LogTableError("fparm", rs, String.Format("Field 'fparm.fp_perno' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field", rs.GetDecimalSafe(field.Key), "-9"), "id", "Id", firstErrorFlag);
                                                    firstErrorFlag = false;
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.RuleType_Maxs_Maxs))
                                            if (!rs.IsDBNull(field.Key))
                                            {
                                                if (rs.GetDecimalSafe(field.Key) != 0 && rs.FieldValueIsGreater(field.Key, 99m))
                                                {
                                                    HealthCheckerFeedback.LogTableError("fparm", rs, String.Format("Field 'fparm.fp_perno' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field", rs.GetDecimalSafe(field.Key), "99"), "id", "Id", firstErrorFlag);
                                                    firstErrorFlag = false;
                                                }
                                            }
                                            break;
                                        // fp_year is accepted from -999 to 9999. Example: 10000 is
                                        // reported as above the maximum, -1000 as below the
                                        // minimum, and 5000 passes.
                                        case "fp_year":
                                            if (DoCheckRule(HealthCheckerRuleTypes.RuleType_Maxs_Mins))
                                            if (!rs.IsDBNull(field.Key))
                                            {
                                                if (rs.GetDecimalSafe(field.Key) != 0 && rs.FieldValueIsLess(field.Key, -999m))
                                                {
                                                    HealthCheckerFeedback.LogTableError("fparm", rs, String.Format("Field 'fparm.fp_year' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field", rs.GetDecimalSafe(field.Key), "-999"), "id", "Id", firstErrorFlag);
                                                    firstErrorFlag = false;
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.RuleType_Maxs_Maxs))
                                            if (!rs.IsDBNull(field.Key))
                                            {
                                                if (rs.GetDecimalSafe(field.Key) != 0 && rs.FieldValueIsGreater(field.Key, 9999m))
                                                {
                                                    HealthCheckerFeedback.LogTableError("fparm", rs, String.Format("Field 'fparm.fp_year' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field", rs.GetDecimalSafe(field.Key), "9999"), "id", "Id", firstErrorFlag);
                                                    firstErrorFlag = false;
                                                }
                                            }
                                            break;
                                        // fp_keep is accepted from -99 to 999. For example, 1000
                                        // is reported as too large and -100 as too small.
                                        case "fp_keep":
                                            if (DoCheckRule(HealthCheckerRuleTypes.RuleType_Maxs_Mins))
                                            if (!rs.IsDBNull(field.Key))
                                            {
                                                if (rs.GetDecimalSafe(field.Key) != 0 && rs.FieldValueIsLess(field.Key, -99m))
                                                {
                                                    HealthCheckerFeedback.LogTableError("fparm", rs, String.Format("Field 'fparm.fp_keep' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field", rs.GetDecimalSafe(field.Key), "-99"), "id", "Id", firstErrorFlag);
                                                    firstErrorFlag = false;
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.RuleType_Maxs_Maxs))
                                            if (!rs.IsDBNull(field.Key))
                                            {
                                                if (rs.GetDecimalSafe(field.Key) != 0 && rs.FieldValueIsGreater(field.Key, 999m))
                                                {
                                                    HealthCheckerFeedback.LogTableError("fparm", rs, String.Format("Field 'fparm.fp_keep' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field", rs.GetDecimalSafe(field.Key), "999"), "id", "Id", firstErrorFlag);
                                                    firstErrorFlag = false;
                                                }
                                            }
                                            break;
                                        // fp_deprun uses the same bounds as fp_keep, -99 to 999,
                                        // and logs the same style of error.
                                        case "fp_deprun":
                                            if (DoCheckRule(HealthCheckerRuleTypes.RuleType_Maxs_Mins))
                                            if (!rs.IsDBNull(field.Key))
                                            {
                                                if (rs.GetDecimalSafe(field.Key) != 0 && rs.FieldValueIsLess(field.Key, -99m))
                                                {
                                                    HealthCheckerFeedback.LogTableError("fparm", rs, String.Format("Field 'fparm.fp_deprun' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field", rs.GetDecimalSafe(field.Key), "-99"), "id", "Id", firstErrorFlag);
                                                    firstErrorFlag = false;
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.RuleType_Maxs_Maxs))
                                            if (!rs.IsDBNull(field.Key))
                                            {
                                                if (rs.GetDecimalSafe(field.Key) != 0 && rs.FieldValueIsGreater(field.Key, 999m))
                                                {
                                                    HealthCheckerFeedback.LogTableError("fparm", rs, String.Format("Field 'fparm.fp_deprun' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field", rs.GetDecimalSafe(field.Key), "999"), "id", "Id", firstErrorFlag);
                                                    firstErrorFlag = false;
                                                }
                                            }
                                            break;
                                    }
                                }
                            }
                            #endregion    
                        }
                        // Closes the reader when the rows are exhausted or the check is cancelled.
                        rs.Close();
                        rs = null;
                    }
                    // Logged whether or not a reader was returned, pairing with the LogStartTime
                    // above.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.fparm,Summary,Invalid values");
                }

                // Check for duplicates
                if (DoCheckRule(HealthCheckerRuleTypes.RuleType_Duplicates))
                {
                    // The timer is started and ended even when the query below is skipped because
                    // of cancellation, a pre-migration check or a missing id column.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.fparm,Summary,Duplicates");
                    // Pre-migration checks never look for duplicate ids, and a cancelled run also
                    // skips this query.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && tableFields.Contains("id"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                        // Groups the rows by id and returns one row for each id that occurs more
                        // than once, so each duplicated value is reported once, whatever its
                        // count. NULL ids form a single group, so two or more null ids also come
                        // back as one row.
                        SqlDataReader rs = Database.GetDataReader("SELECT [id], count(*) FROM [fparm] GROUP BY [id] HAVING count(*) > 1", "fparm");
                        if (rs != null)
                        {
                            // Counts reported duplicates only to decide the first flag.
                            int numOfRecords = 0;
                            while(rs.Read())
                            {
                                // The first flag is true for the first duplicate reported, and
                                // again after every 100000 reports, when the counter wraps to
                                // zero.
                                HealthCheckerFeedback.LogTableError("fparm", rs, "Duplicate values '" + rs.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", numOfRecords == 0);

                                numOfRecords++;
                                if (numOfRecords == 100000)
                                    numOfRecords = 0;
                            }
                            // Closes the duplicate reader after the last group is read.
                            rs.Close();
                            rs = null;
                        }
                    }
                    // Ends the duplicate timer under the key used by its LogStartTime.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.fparm,Summary,Duplicates");
                }
            }
            // Runs on every call, including when fparm is absent, and closes the phase opened at
            // the start.
            HealthCheckerFeedback.LogPhaseEnd();
        }
        #endregion
    }
    #endregion
}
