/*
 * Validates the aparm table and reports what it finds through HealthCheckerFeedback, as one
 * partial piece of FoxproCompanyDatabaseHealthChecker. ValidateTable_aparm reads the table's field
 * names and builds three lists from the fields that actually exist: fields that must be readable,
 * date fields with a year test, and fields with blank or min/max rules. One pass of a data reader
 * over every row applies those lists. Per-row state decides whether a blank value is an error or a
 * warning. A GROUP BY query then reports repeated id values, and DoCheckRule and
 * IsPreMigrationHealthCheck decide which checks run at all.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Linq;
using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;

#endregion

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    internal partial class FoxproCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        #region Private Properties



        #endregion

		#region Methods

        /// <summary>
        /// Runs every aparm check in one call and returns nothing; all results go to
        /// HealthCheckerFeedback. If the table does not exist, only the phase start and end are
        /// logged. Every list below is filled only with names found in fieldNames, so a column
        /// missing from this database is never requested from the reader, where an unknown column
        /// name would throw.
        /// </summary>
        private void ValidateTable_aparm()
        {
            // Opens the phase that LogPhaseEnd closes at the bottom of the method. The end call
            // sits outside the table-exists test, so the two are paired even for a missing table.
            HealthCheckerFeedback.LogPhaseStart("Table aparm", "aparm", "Options");
			// Check whether table exists
            if (Database.DoesTableExist("aparm"))
            {
                // Get table field names
                var fieldNames = Database.GetAllFieldNames("aparm");

                // Calculate mandatory field list for the table
                var mandatoryFieldsList = new List<string>();

                // A mandatory field is added only when the MandatoryValueCheck rule is on and the
                // field exists. With the rule off this list stays empty, and the per-row read test
                // below is skipped entirely.
                if (DoCheckRule(HealthCheckerRuleTypes.MandatoryValueCheck) && fieldNames.Contains("id"))
                    mandatoryFieldsList.Add("id");

                if (DoCheckRule(HealthCheckerRuleTypes.MandatoryValueCheck) && fieldNames.Contains("ap_keeptrn"))
                    mandatoryFieldsList.Add("ap_keeptrn");

                if (DoCheckRule(HealthCheckerRuleTypes.MandatoryValueCheck) && fieldNames.Contains("ap_bkbal"))
                    mandatoryFieldsList.Add("ap_bkbal");

                if (DoCheckRule(HealthCheckerRuleTypes.MandatoryValueCheck) && fieldNames.Contains("ap_outpy"))
                    mandatoryFieldsList.Add("ap_outpy");

                if (DoCheckRule(HealthCheckerRuleTypes.MandatoryValueCheck) && fieldNames.Contains("ap_stent"))
                    mandatoryFieldsList.Add("ap_stent");

                if (DoCheckRule(HealthCheckerRuleTypes.MandatoryValueCheck) && fieldNames.Contains("ap_alog"))
                    mandatoryFieldsList.Add("ap_alog");

                if (DoCheckRule(HealthCheckerRuleTypes.MandatoryValueCheck) && fieldNames.Contains("ap_bidt"))
                    mandatoryFieldsList.Add("ap_bidt");

                if (DoCheckRule(HealthCheckerRuleTypes.MandatoryValueCheck) && fieldNames.Contains("ap_bidta"))
                    mandatoryFieldsList.Add("ap_bidta");

                // Calculate default fields list
                // Dates with special default assignments
                var defaultDateFieldsList = new List<KeyValuePair<int, string>>();

                // The key is the reader ordinal, not the fieldNames index. The +1 shifts past the
                // recno column that the SELECT places ahead of the table's own columns, so a field
                // that GetArrayIndex puts at 3 is read at ordinal 4. These entries feed only the
                // year-range test and need the DateValueCheck rule.
                if (DoCheckRule(HealthCheckerRuleTypes.DateValueCheck) && fieldNames.Contains("datecreated"))
                    defaultDateFieldsList.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datecreated") + 1, "datecreated"));

                if (DoCheckRule(HealthCheckerRuleTypes.DateValueCheck) && fieldNames.Contains("datemodified"))
                    defaultDateFieldsList.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datemodified") + 1, "datemodified"));

                // Unlike the two lists above, this one is filled without consulting any rule. Each
                // switch case below tests its own rule per row, so a present field is listed even
                // when all of its rules are off.
                var defaultValueFieldsList = new List<KeyValuePair<int, string>>();

                if (fieldNames.Contains("id"))
                    defaultValueFieldsList.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("id") + 1, "id"));

                // datecreated and datemodified sit in both date lists. The year test and the blank
                // test run independently on every row, so one value can be checked by both.
                if (fieldNames.Contains("datecreated"))
                    defaultValueFieldsList.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datecreated") + 1, "datecreated"));

                if (fieldNames.Contains("datemodified"))
                    defaultValueFieldsList.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datemodified") + 1, "datemodified"));

                if (fieldNames.Contains("state"))
                    defaultValueFieldsList.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("state") + 1, "state"));

                if (fieldNames.Contains("ap_keeptrn"))
                    defaultValueFieldsList.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("ap_keeptrn") + 1, "ap_keeptrn"));

                if (fieldNames.Contains("ap_bkbal"))
                    defaultValueFieldsList.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("ap_bkbal") + 1, "ap_bkbal"));

                if (fieldNames.Contains("ap_outpy"))
                    defaultValueFieldsList.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("ap_outpy") + 1, "ap_outpy"));

                if (fieldNames.Contains("ap_stent"))
                    defaultValueFieldsList.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("ap_stent") + 1, "ap_stent"));

                if (fieldNames.Contains("ap_alog"))
                    defaultValueFieldsList.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("ap_alog") + 1, "ap_alog"));

                if (fieldNames.Contains("ap_bidt"))
                    defaultValueFieldsList.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("ap_bidt") + 1, "ap_bidt"));

                if (fieldNames.Contains("ap_bidta"))
                    defaultValueFieldsList.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("ap_bidta") + 1, "ap_bidta"));

                // The row scan runs if any list has an entry. Because defaultValueFieldsList
                // ignores rule settings, the table is read whenever any of its listed fields
                // exists, even if every value rule is switched off.
                if(mandatoryFieldsList.Count > 0 || defaultDateFieldsList.Count > 0 || defaultValueFieldsList.Count > 0)
                { 
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    // The same key string goes to LogEndTime after the scan. That call also runs
                    // when the reader comes back null, so start and end times stay paired.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.aparm,Summary,Invalid values");
				    // Get Data for table
                    OleDbDataReader dr = Database.GetDataReader("SELECT RecNo() as recno, * FROM aparm", "aparm", "");

                    // A null reader skips the whole scan but still reaches LogEndTime below.
                    if (dr != null)
                    {
                        // Counts field reads made in the mandatory loop, not rows. With all eight
                        // mandatory fields present, 100,000 reads are reached every 12,500 rows.
                        // If the mandatory list is empty it never grows, and no batch messages
                        // appear however many rows are read.
                        int totalRecordsRead = 0;
                        // Shared by all rows and all checks in this scan. It is true only until
                        // the first mandatory, blank or range finding is logged, then false for
                        // the rest of the scan. The date-range findings pass true directly and
                        // leave it unchanged.
                        bool firstError = true;
                        int batchCounter = 0;
                        // Holds each mandatory value only so that the read is actually performed.
                        // The value itself is never tested; what matters is whether reading it
                        // throws.
                        var currentValue = string.Empty;

                        // Cancellation is tested before each Read, so a cancel takes effect once
                        // the current row's checks finish. The reader is still closed below either
                        // way.
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && dr.Read())
                        {
                            // Collects the mandatory fields that could not be read in the current
                            // row. It is rebuilt for every row, so a failure in one row does not
                            // suppress checks on the next.
                            var errorFields = new List<string>();

                            foreach (var mandatoryField in mandatoryFieldsList)
                            {
								try
                                {
									// Reading the column makes the provider convert the stored
									// value. An oversized decimal raises InvalidOperationException
									// at this point, which the first catch recognises.
									currentValue = dr[mandatoryField].ToString();
                                }
                                catch (InvalidOperationException invalidOperationEx)
                                {
                                    // Matches the start of the provider's message text to give a
                                    // plainer reason for a value too large for its field. Any
                                    // other InvalidOperationException is reported with its own
                                    // message.
                                    if(invalidOperationEx.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("aparm", dr, "Cannot read value from 'aparm." + mandatoryField + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", firstError);
                                    else
                                        HealthCheckerFeedback.LogTableError("aparm", dr, "Cannot read value from 'aparm." + mandatoryField + "'. Reason: " + invalidOperationEx.Message + ".", "id", "Id", firstError);
                                    // Recording the field keeps the switch below from reading it
                                    // again in this row. The `continue` there tests exactly this
                                    // list.
                                    errorFields.Add(mandatoryField);
                                    firstError = false;
                                }
                                catch (Exception exception)
                                {
                                    // Any other exception type is logged with its own message
                                    // under the same "Cannot read value" wording, and firstError
                                    // is cleared as in the branch above.
                                    HealthCheckerFeedback.LogTableError("aparm", dr, "Cannot read value from 'aparm." + mandatoryField + "'. Reason: " + exception.Message + ".", "id", "Id", firstError);
                                    firstError = false;
                                }

                                // Performance feedback should occur every 100,000 field reads
                                totalRecordsRead++;
                                // After each 100,000 reads a numbered batch message is logged and
                                // the count restarts. Reads 100,000 and 200,000 produce batch 1
                                // and batch 2.
                                if (totalRecordsRead == 100000)
                                {
                                    batchCounter++;
                                    HealthCheckerFeedback.LogPhaseMessage($"Checking for invalid values batch {batchCounter}");
                                    totalRecordsRead = 0;
                                }
                            }

                            foreach (var defaultDateField in defaultDateFieldsList)
                            {
                                // Only non-null dates before 1899 are examined. A year below 1753
                                // is an error; 1753 to 1898 is a warning. For example, 1700 gives
                                // an error, 1850 a warning, and 1899 nothing. The value is read
                                // again inside the block for the message.
                                if(!dr.IsDBNull(defaultDateField.Key) && dr.GetDateTime(defaultDateField.Key).Year < 1899)
                                {
                                    var dateValue = dr.GetDateTime(defaultDateField.Key);
                                    if(dateValue.Year < 1753)
                                        HealthCheckerFeedback.LogTableError("aparm", dr, "Invalid date '" + dateValue.ToString("dd/MM/yyyy") + "' in field '" + defaultDateField.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("aparm", dr, "Suspect date '" + dateValue.ToString("dd/MM/yyyy") + "' in field '" + defaultDateField.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                }
                            }

                            // A row counts as orphaned when state reads as "2". Blank-value
                            // findings on such a row become warnings instead of errors. A missing
                            // state field gives false. So does a null state, which ToString turns
                            // into an empty string. Range findings ignore this flag.
                            var orphaned = fieldNames.Contains("state") && dr["state"].ToString() == "2";

                            foreach (var defaultField in defaultValueFieldsList)
                            {
                                // Skips any field whose mandatory read already failed in this row.
                                if (errorFields.Contains(defaultField.Value))
                                    continue;

                                // Every name added to defaultValueFieldsList has its own case. A
                                // name with no case here would be passed over silently, so a new
                                // field needs both a list entry and a case.
                                switch (defaultField.Value)
                                {
                                    case "id" :
                                        if (DoCheckRule(HealthCheckerRuleTypes.BlankEmptyUnknownValueCheck))
                                        {
                                            // && binds before ||, so a null id is always flagged,
                                            // while an id of 0 is flagged only outside a
                                            // pre-migration check. In a pre-migration run, a null
                                            // id is still reported but an id of 0 is not.
                                            if(dr.IsDBNull(defaultField.Key) || dr.GetDecimalSafe(defaultField.Key) == 0 && !IsPreMigrationHealthCheck)
                                            { 
                                                if (orphaned)
                                                    HealthCheckerFeedback.LogTableWarning("aparm", dr, "Field 'aparm.id' value is empty but should have a value", "id", "Id", firstError);
                                                else
                                                    HealthCheckerFeedback.LogTableError("aparm", dr, "Field 'aparm.id' value is empty but should have a value", "id", "Id", firstError);
                                                // Clearing firstError after a logged finding, as
                                                // every error branch in the switch does, leaves true
                                                // only on the scan's first such finding.
                                                firstError = false;
                                            }
                                        }
                                        break;
                                    case "datecreated" :
                                        if (DoCheckRule(HealthCheckerRuleTypes.BlankEmptyUnknownValueCheck))
                                        {
                                            // A date is blank when null or equal to
                                            // VariantBlankDate. Unlike the id case, pre-migration
                                            // mode does not change this test.
                                            if(dr.IsDBNull(defaultField.Key) ||  dr.GetDateTime(defaultField.Key) == VariantBlankDate)
                                            { 
                                                if (orphaned)
                                                    HealthCheckerFeedback.LogTableWarning("aparm", dr, "Field 'aparm.datecreated' value is empty but should have a value", "id", "Id", firstError);
                                                else
                                                    HealthCheckerFeedback.LogTableError("aparm", dr, "Field 'aparm.datecreated' value is empty but should have a value", "id", "Id", firstError);
                                                firstError = false;
                                            }
                                        }
                                        break;
                                    case "datemodified" :
                                        if (DoCheckRule(HealthCheckerRuleTypes.BlankEmptyUnknownValueCheck))
                                        {
                                            if(dr.IsDBNull(defaultField.Key) ||  dr.GetDateTime(defaultField.Key) == VariantBlankDate)
                                            { 
                                                if (orphaned)
                                                    HealthCheckerFeedback.LogTableWarning("aparm", dr, "Field 'aparm.datemodified' value is empty but should have a value", "id", "Id", firstError);
                                                else
                                                    HealthCheckerFeedback.LogTableError("aparm", dr, "Field 'aparm.datemodified' value is empty but should have a value", "id", "Id", firstError);
                                                firstError = false;
                                            }
                                        }
                                        break;
                                    case "state" :
                                        if (DoCheckRule(HealthCheckerRuleTypes.BlankEmptyUnknownValueCheck))
                                        {
                                            // A null or zero state counts as blank. Such a row can
                                            // never be orphaned, since that needs state "2", so
                                            // this finding is in practice always logged as an
                                            // error.
                                            if(dr.IsDBNull(defaultField.Key) || dr.GetInt16Safe(defaultField.Key) == 0)
                                            { 
                                                if (orphaned)
                                                    HealthCheckerFeedback.LogTableWarning("aparm", dr, "Field 'aparm.state' value is empty but should have a value", "id", "Id", firstError);
                                                else
                                                    HealthCheckerFeedback.LogTableError("aparm", dr, "Field 'aparm.state' value is empty but should have a value", "id", "Id", firstError);
                                                firstError = false;
                                            }
                                        }
                                        break;
                                    case "ap_keeptrn" :
                                        // Range test for ap_keeptrn, allowed -9 to 99. A zero
                                        // value is exempt from both bounds. The comparison is made
                                        // by FieldValueIsLess and FieldValueIsGreater on the
                                        // reader column; valueToCheck feeds only the zero test and
                                        // the message. A value of -10 or 100 is reported; 50 or 0
                                        // is not.
                                        if (DoCheckRule(HealthCheckerRuleTypes.MinValueCheck))
                                        {
                                            if ( !dr.IsDBNull(defaultField.Key))
                                            {
                                                var valueToCheck = dr.GetDecimalSafe(defaultField.Key);
                                                var minValue = Convert.ToDecimal(-9);
                                                if (valueToCheck != 0 && dr.FieldValueIsLess(defaultField.Key, minValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("aparm", dr, 
                                                        string.Format("Field 'aparm.ap_keeptrn' value '{0}' is less than the allowed minimum value '-9' that should be stored in the database field", valueToCheck),
                                                        "id", "Id", firstError);
                                                    firstError = false;
                                                }
                                            }
                                        }
                                        // The minimum and maximum rules are tested separately, so
                                        // either bound can be enforced alone. Each block re-reads
                                        // the value for itself.
                                        if (DoCheckRule(HealthCheckerRuleTypes.MaxValueCheck))
                                        {
                                            if ( !dr.IsDBNull(defaultField.Key))
                                            {
                                                var valueToCheck = dr.GetDecimalSafe(defaultField.Key);
                                                var maxValue = Convert.ToDecimal(99);
                                                if (valueToCheck != 0 && dr.FieldValueIsGreater(defaultField.Key, maxValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("aparm", dr, 
                                                        string.Format("Field 'aparm.ap_keeptrn' value '{0}' is greater than the allowed maximum value '99' that should be stored in the database field", valueToCheck),
                                                        "id", "Id", firstError);
                                                    firstError = false;
                                                }
                                            }
                                        }
                                        break;
                                    // ap_bkbal, ap_outpy, ap_stent and ap_alog share the range -99
                                    // to 999. For instance, -150 fails the minimum and 1200 fails
                                    // the maximum.
                                    case "ap_bkbal" :
                                        if (DoCheckRule(HealthCheckerRuleTypes.MinValueCheck))
                                        {
                                            if ( !dr.IsDBNull(defaultField.Key))
                                            {
                                                var valueToCheck = dr.GetDecimalSafe(defaultField.Key);
                                                var minValue = Convert.ToDecimal(-99);
                                                if (valueToCheck != 0 && dr.FieldValueIsLess(defaultField.Key, minValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("aparm", dr, 
                                                        string.Format("Field 'aparm.ap_bkbal' value '{0}' is less than the allowed minimum value '-99' that should be stored in the database field", valueToCheck),
                                                        "id", "Id", firstError);
                                                    firstError = false;
                                                }
                                            }
                                        }
                                        if (DoCheckRule(HealthCheckerRuleTypes.MaxValueCheck))
                                        {
                                            if ( !dr.IsDBNull(defaultField.Key))
                                            {
                                                var valueToCheck = dr.GetDecimalSafe(defaultField.Key);
                                                var maxValue = Convert.ToDecimal(999);
                                                if (valueToCheck != 0 && dr.FieldValueIsGreater(defaultField.Key, maxValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("aparm", dr, 
                                                        string.Format("Field 'aparm.ap_bkbal' value '{0}' is greater than the allowed maximum value '999' that should be stored in the database field", valueToCheck),
                                                        "id", "Id", firstError);
                                                    firstError = false;
                                                }
                                            }
                                        }
                                        break;
                                    // Same bounds as ap_bkbal. The message text repeats the bound
                                    // as a literal, so changing a limit means editing both the
                                    // Convert call and the string.
                                    case "ap_outpy" :
                                        if (DoCheckRule(HealthCheckerRuleTypes.MinValueCheck))
                                        {
                                            if ( !dr.IsDBNull(defaultField.Key))
                                            {
                                                var valueToCheck = dr.GetDecimalSafe(defaultField.Key);
                                                var minValue = Convert.ToDecimal(-99);
                                                if (valueToCheck != 0 && dr.FieldValueIsLess(defaultField.Key, minValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("aparm", dr, 
                                                        string.Format("Field 'aparm.ap_outpy' value '{0}' is less than the allowed minimum value '-99' that should be stored in the database field", valueToCheck),
                                                        "id", "Id", firstError);
                                                    firstError = false;
                                                }
                                            }
                                        }
                                        if (DoCheckRule(HealthCheckerRuleTypes.MaxValueCheck))
                                        {
                                            if ( !dr.IsDBNull(defaultField.Key))
                                            {
                                                var valueToCheck = dr.GetDecimalSafe(defaultField.Key);
                                                var maxValue = Convert.ToDecimal(999);
                                                if (valueToCheck != 0 && dr.FieldValueIsGreater(defaultField.Key, maxValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("aparm", dr, 
                                                        string.Format("Field 'aparm.ap_outpy' value '{0}' is greater than the allowed maximum value '999' that should be stored in the database field", valueToCheck),
                                                        "id", "Id", firstError);
                                                    firstError = false;
                                                }
                                            }
                                        }
                                        break;
                                    // Same bounds again. Each case is written out in full, so a
                                    // rule change made to one field does not carry over to the
                                    // others.
                                    case "ap_stent" :
                                        if (DoCheckRule(HealthCheckerRuleTypes.MinValueCheck))
                                        {
                                            if ( !dr.IsDBNull(defaultField.Key))
                                            {
                                                var valueToCheck = dr.GetDecimalSafe(defaultField.Key);
                                                var minValue = Convert.ToDecimal(-99);
                                                if (valueToCheck != 0 && dr.FieldValueIsLess(defaultField.Key, minValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("aparm", dr, 
                                                        string.Format("Field 'aparm.ap_stent' value '{0}' is less than the allowed minimum value '-99' that should be stored in the database field", valueToCheck),
                                                        "id", "Id", firstError);
                                                    firstError = false;
                                                }
                                            }
                                        }
                                        if (DoCheckRule(HealthCheckerRuleTypes.MaxValueCheck))
                                        {
                                            if ( !dr.IsDBNull(defaultField.Key))
                                            {
                                                var valueToCheck = dr.GetDecimalSafe(defaultField.Key);
                                                var maxValue = Convert.ToDecimal(999);
                                                if (valueToCheck != 0 && dr.FieldValueIsGreater(defaultField.Key, maxValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("aparm", dr, 
                                                        string.Format("Field 'aparm.ap_stent' value '{0}' is greater than the allowed maximum value '999' that should be stored in the database field", valueToCheck),
                                                        "id", "Id", firstError);
                                                    firstError = false;
                                                }
                                            }
                                        }
                                        break;
                                    // Same -99 to 999 range and the same zero exemption as the
                                    // three cases above.
                                    case "ap_alog" :
                                        if (DoCheckRule(HealthCheckerRuleTypes.MinValueCheck))
                                        {
                                            if ( !dr.IsDBNull(defaultField.Key))
                                            {
                                                var valueToCheck = dr.GetDecimalSafe(defaultField.Key);
                                                var minValue = Convert.ToDecimal(-99);
                                                if (valueToCheck != 0 && dr.FieldValueIsLess(defaultField.Key, minValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("aparm", dr, 
                                                        string.Format("Field 'aparm.ap_alog' value '{0}' is less than the allowed minimum value '-99' that should be stored in the database field", valueToCheck),
                                                        "id", "Id", firstError);
                                                    firstError = false;
                                                }
                                            }
                                        }
                                        if (DoCheckRule(HealthCheckerRuleTypes.MaxValueCheck))
                                        {
                                            if ( !dr.IsDBNull(defaultField.Key))
                                            {
                                                var valueToCheck = dr.GetDecimalSafe(defaultField.Key);
                                                var maxValue = Convert.ToDecimal(999);
                                                if (valueToCheck != 0 && dr.FieldValueIsGreater(defaultField.Key, maxValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("aparm", dr, 
                                                        string.Format("Field 'aparm.ap_alog' value '{0}' is greater than the allowed maximum value '999' that should be stored in the database field", valueToCheck),
                                                        "id", "Id", firstError);
                                                    firstError = false;
                                                }
                                            }
                                        }
                                        break;
                                    // ap_bidt and ap_bidta allow 0 to 9. With a minimum of 0 and
                                    // zero exempt, the minimum test can fire only for negatives,
                                    // such as -1. A value of 10 fails the maximum.
                                    case "ap_bidt" :
                                        if (DoCheckRule(HealthCheckerRuleTypes.MinValueCheck))
                                        {
                                            if ( !dr.IsDBNull(defaultField.Key))
                                            {
                                                var valueToCheck = dr.GetDecimalSafe(defaultField.Key);
                                                var minValue = Convert.ToDecimal(0);
                                                if (valueToCheck != 0 && dr.FieldValueIsLess(defaultField.Key, minValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("aparm", dr, 
                                                        string.Format("Field 'aparm.ap_bidt' value '{0}' is less than the allowed minimum value '0' that should be stored in the database field", valueToCheck),
                                                        "id", "Id", firstError);
                                                    firstError = false;
                                                }
                                            }
                                        }
                                        if (DoCheckRule(HealthCheckerRuleTypes.MaxValueCheck))
                                        {
                                            if ( !dr.IsDBNull(defaultField.Key))
                                            {
                                                var valueToCheck = dr.GetDecimalSafe(defaultField.Key);
                                                var maxValue = Convert.ToDecimal(9);
                                                if (valueToCheck != 0 && dr.FieldValueIsGreater(defaultField.Key, maxValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("aparm", dr, 
                                                        string.Format("Field 'aparm.ap_bidt' value '{0}' is greater than the allowed maximum value '9' that should be stored in the database field", valueToCheck),
                                                        "id", "Id", firstError);
                                                    firstError = false;
                                                }
                                            }
                                        }
                                        break;
                                    // Identical bounds and logic to ap_bidt; only the field name
                                    // in the messages differs.
                                    case "ap_bidta" :
                                        if (DoCheckRule(HealthCheckerRuleTypes.MinValueCheck))
                                        {
                                            if ( !dr.IsDBNull(defaultField.Key))
                                            {
                                                var valueToCheck = dr.GetDecimalSafe(defaultField.Key);
                                                var minValue = Convert.ToDecimal(0);
                                                if (valueToCheck != 0 && dr.FieldValueIsLess(defaultField.Key, minValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("aparm", dr, 
                                                        string.Format("Field 'aparm.ap_bidta' value '{0}' is less than the allowed minimum value '0' that should be stored in the database field", valueToCheck),
                                                        "id", "Id", firstError);
                                                    firstError = false;
                                                }
                                            }
                                        }
                                        if (DoCheckRule(HealthCheckerRuleTypes.MaxValueCheck))
                                        {
                                            if ( !dr.IsDBNull(defaultField.Key))
                                            {
                                                var valueToCheck = dr.GetDecimalSafe(defaultField.Key);
                                                var maxValue = Convert.ToDecimal(9);
                                                if (valueToCheck != 0 && dr.FieldValueIsGreater(defaultField.Key, maxValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("aparm", dr, 
                                                        string.Format("Field 'aparm.ap_bidta' value '{0}' is greater than the allowed maximum value '9' that should be stored in the database field", valueToCheck),
                                                        "id", "Id", firstError);
                                                    firstError = false;
                                                }
                                            }
                                        }
                                        break;
                                }
                            }
                        }

                        // Closes the scan reader after a full pass or a cancel. The duplicate
                        // query below opens a reader of its own.
                        dr.Close();
                        dr = null;
                    }
                    // Ends the timing started before the scan, whether the scan ran, was
                    // cancelled, or had no reader.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.aparm,Summary,Invalid values");
                }

                // Duplicate values
                if(DoCheckRule(HealthCheckerRuleTypes.DuplicateValueCheck))
                {
                    // Timing is logged whenever the DuplicateValueCheck rule is on, even when the
                    // condition below skips the query. That happens in a pre-migration run, after
                    // a cancel, or without an id field.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.aparm,Summary,Duplicates");
                    if(!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && fieldNames.Contains("id"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                        // Returns one row per id value that occurs more than once, with its count.
                        // An id found on three records therefore gives one finding, not three.
                        OleDbDataReader dr = Database.GetDataReader("SELECT id, count(*) FROM aparm GROUP BY id HAVING count(*) > 1", "aparm", "");
                        if (dr != null)
                        {
                            // Counts findings so that the last argument of LogTableError is true
                            // for the 1st, 100,001st, 200,001st finding and so on. The counter
                            // returns to 0 after each 100,000, which makes the next comparison
                            // with 0 true.
                            var firstError = 0;
                            while (dr.Read())
                            {
                               // GetExpression supplies the id text placed in the message, and the
                               // same reader row is handed to LogTableError for the record
                               // details.
                               HealthCheckerFeedback.LogTableError("aparm", dr, "Duplicate values '" + dr.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", firstError == 0);
                                firstError++;
                                if (firstError == 100000) firstError = 0;
                            }
                            dr.Close();
                            dr = null;
                        }
                    }
                    // Closes the duplicate timing in every case where it was opened above.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.aparm,Summary,Duplicates");
                }

            }

            // Closes the phase opened at the start of the method, whether or not the table exists.
            HealthCheckerFeedback.LogPhaseEnd();
        }
		
		#endregion
    }
}
