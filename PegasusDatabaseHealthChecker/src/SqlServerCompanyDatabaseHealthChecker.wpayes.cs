/*
 * Checks the rows of the wpayes table as one phase of the company database health check, within a
 * partial class that other table checks share. ValidateTable_wpayes first learns which columns
 * exist, then builds lists of mandatory, date and range-checked fields from the enabled rules. It
 * reads every row once with SELECT * and logs errors or warnings through HealthCheckerFeedback,
 * and a second query groups by id to report duplicate ids. The cancel flag in
 * HealthCheckerFeedback.Result and the timing and phase calls tie these steps together, and both
 * return paths end the phase that was started.
 */
using System;
using System.Collections.Generic;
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
        #region Tax Tables

        /// <summary>
        /// Runs the checks in a fixed order: table existence, column discovery, rule-driven field
        /// lists, one pass over all rows, then the duplicate-id query. Nothing is returned; results
        /// go only to HealthCheckerFeedback.
        /// </summary>
        private void ValidateTable_wpayes()
        {
            HealthCheckerFeedback.LogPhaseStart("Table " + "wpayes", "wpayes", "Tax Tables");
            // A missing table is not reported as a problem. The phase is closed here so the start
            // logged above still has a matching end.
            if (!Database.DoesTableExist("wpayes"))
            {
                HealthCheckerFeedback.LogPhaseEnd();
                return;
            }

            // Get the column names so we know what fields we have to work with
            var foundFieldNames = Database.GetAllFieldNames("wpayes", "");

            // Check mandatory values
            var mandatoryFields = new List<string>();
            // A field is added only when its column exists, so a column missing from this
            // company's schema is skipped rather than reported.
            if (this.DoCheckRule(HealthCheckerRuleTypes.CheckMandatoryValues))
            {		        
		        if (foundFieldNames.Contains("id")) mandatoryFields.Add("id");                
						if (foundFieldNames.Contains("we_number")) mandatoryFields.Add("we_number");
						if (foundFieldNames.Contains("we_intx")) mandatoryFields.Add("we_intx");
						if (foundFieldNames.Contains("we_cmbw")) mandatoryFields.Add("we_cmbw");		        
            }

            // Each entry pairs a column position with its name. The positions are passed straight
            // to the reader as ordinals, so they must match the column order that SELECT *
            // returns.
            var dateFieldsToValidate = new List<KeyValuePair<int, string>>();
            if (this.DoCheckRule(HealthCheckerRuleTypes.CheckDates))
            {		        
		        if (foundFieldNames.Contains("datecreated")) dateFieldsToValidate.Add(new KeyValuePair<int, string>(foundFieldNames.GetArrayIndex("datecreated"), "datecreated"));
						if (foundFieldNames.Contains("datemodified")) dateFieldsToValidate.Add(new KeyValuePair<int, string>(foundFieldNames.GetArrayIndex("datemodified"), "datemodified"));		        
            }

            // Check for invalid values
            var fieldsToValidate = new List<KeyValuePair<int, string>>();
            // Unlike the two lists above, this list is built whatever the rule settings are. Each
            // case in the switch below checks its own rule before doing anything.
            if (foundFieldNames.Contains("id")) fieldsToValidate.Add(new KeyValuePair<int, string>(foundFieldNames.GetArrayIndex("id"), "id"));
				if (foundFieldNames.Contains("datecreated")) fieldsToValidate.Add(new KeyValuePair<int, string>(foundFieldNames.GetArrayIndex("datecreated"), "datecreated"));
				if (foundFieldNames.Contains("datemodified")) fieldsToValidate.Add(new KeyValuePair<int, string>(foundFieldNames.GetArrayIndex("datemodified"), "datemodified"));
				if (foundFieldNames.Contains("state")) fieldsToValidate.Add(new KeyValuePair<int, string>(foundFieldNames.GetArrayIndex("state"), "state"));
				if (foundFieldNames.Contains("we_number")) fieldsToValidate.Add(new KeyValuePair<int, string>(foundFieldNames.GetArrayIndex("we_number"), "we_number"));
				if (foundFieldNames.Contains("we_intx")) fieldsToValidate.Add(new KeyValuePair<int, string>(foundFieldNames.GetArrayIndex("we_intx"), "we_intx"));
				if (foundFieldNames.Contains("we_cmbw")) fieldsToValidate.Add(new KeyValuePair<int, string>(foundFieldNames.GetArrayIndex("we_cmbw"), "we_cmbw"));

            // The full-table scan runs only when at least one list is non-empty. fieldsToValidate
            // is non-empty whenever any of the seven listed columns exists.
            if (mandatoryFields.Count > 0 || dateFieldsToValidate.Count > 0 || fieldsToValidate.Count > 0)
            {
                HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                HealthCheckerFeedback.LogStartTime("DHC.Table." + "wpayes" + ",Summary,Invalid values");

                // A null reader skips the row checks, but the invalid-values end time is still
                // logged below.
                var dataReader = Database.GetDataReader("SELECT * FROM [" + "wpayes" + "]", "wpayes", "");

                if (dataReader != null)
                {
                    // i counts mandatory-field reads, not rows. jobCounter numbers the progress
                    // messages this produces.
                    int i = 0;
                    // This flag is passed to each log call and cleared after the first problem
                    // these row checks log. The date checks pass true on their own, and the
                    // duplicate check uses its own counter.
                    bool firstTableErrorOccurrence = true;
                    int jobCounter = 0;
                    string stringvalue = string.Empty;
                    // Cancellation is checked before each row, so a cancelled run stops partway
                    // through the table but still closes the reader and logs the end time.
                    while (!HealthCheckerFeedback.Result.ProcessCancelled && dataReader.Read())
                    {
                        var failedMandatoryFields = new List<string>();
                        foreach (var mandatoryField in mandatoryFields)
                        {
                            try
                            {
                                // Converting the value to a string forces the provider to read it,
                                // which is what exposes unreadable data such as a decimal too
                                // large for the .NET type.
                                stringvalue = dataReader[mandatoryField].ToString();
                            }
                            catch (InvalidOperationException dbException)
                            {
                                if (dbException.Message.StartsWith("The provider could not determine the Decimal value"))
                                    HealthCheckerFeedback.LogTableError("wpayes", dataReader, "Cannot read value from '" + "wpayes." + mandatoryField + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", firstTableErrorOccurrence);
                                else
                                    HealthCheckerFeedback.LogTableError("wpayes", dataReader, "Cannot read value from '" + "wpayes." + mandatoryField + "'. Reason: " + dbException.Message + ".", "id", "Id", firstTableErrorOccurrence);
                                // Recording the field makes the switch below skip it for this row,
                                // so one bad value gives one read error rather than a second
                                // failure.
                                failedMandatoryFields.Add(mandatoryField);
                                firstTableErrorOccurrence = false;
                            }
                            catch (Exception exception)
                            {
                                // Other exceptions are logged, but the field is not added to
                                // failedMandatoryFields, so the switch below still examines it.
                                HealthCheckerFeedback.LogTableError("wpayes", dataReader, "Cannot read value from '" + "wpayes." + mandatoryField + "'. Reason: " + exception.Message + ".", "id", "Id", firstTableErrorOccurrence);
                                firstTableErrorOccurrence = false;
                            }

                            i++;
                            // Example: with all four mandatory fields present, i reaches 100000
                            // after 25000 rows, jobCounter becomes 1 and "batch 1" is logged.
                            if (i == 100000)
                            {
                                jobCounter++;
                                HealthCheckerFeedback.LogPhaseMessage($"Checking for invalid values batch {jobCounter}");
                                i = 0;
                            }
                        }

                        foreach (var dateFieldToValidate in dateFieldsToValidate)
                        {
                            // Null dates are ignored. Only years before 1899 go further, so 1899
                            // and later pass untouched.
                            if (!dataReader.IsDBNull(dateFieldToValidate.Key) &&
                                dataReader.GetDateTime(dateFieldToValidate.Key).Year < 1899)
                            {
                                var dateToCheck = dataReader.GetDateTime(dateFieldToValidate.Key);
                                // 1753 is the earliest year the SQL Server datetime type can hold.
                                // A date of 15/06/1600 gives an error and 15/06/1850 gives a
                                // warning.
                                if (dateToCheck.Year < 1753)
                                    HealthCheckerFeedback.LogTableError("wpayes", dataReader,
                                        "Invalid date '" + dateToCheck.ToString("dd/MM/yyyy") + "' in field '" + dateFieldToValidate.Value + "'. Cannot have a date prior to 01/01/1753.", "id",
                                        "Unique ID", true);
                                else
                                    HealthCheckerFeedback.LogTableWarning("wpayes", dataReader,
                                        "Suspect date '" + dateToCheck.ToString("dd/MM/yyyy") + "' in field '" + dateFieldToValidate.Value + "'. Very old date encountered.", "id", "Unique ID",
                                        true);
                            }
                        }

                        // When state reads "2", the empty-value checks below log warnings instead
                        // of errors; the range checks are unaffected. The state column is read by
                        // name only when it exists.
                        var checkIfRecordIsPayCheque = foundFieldNames.Contains("state") && dataReader["state"].ToString() == "2";

                        foreach (var fieldtoValidate in fieldsToValidate)
                        {
                            if (failedMandatoryFields.Contains(fieldtoValidate.Value))
                                continue;

                            // Names are lowercased before matching, so the case labels must stay
                            // lowercase.
                            switch (fieldtoValidate.Value.ToLowerInvariant())
                            {
                                case "id":
                                    if (DoCheckRule(HealthCheckerRuleTypes.CheckPopulatedMandatoryFields))
                                    {
                                        // A null id always counts as empty. A zero id counts as
                                        // empty only outside a pre-migration check.
                                        if (dataReader.IsDBNull(fieldtoValidate.Key) ||
                                            (dataReader.GetInt32Safe(fieldtoValidate.Key) == 0 && !this.IsPreMigrationHealthCheck))
                                        {
                                            if (checkIfRecordIsPayCheque)
                                                HealthCheckerFeedback.LogTableWarning("wpayes", dataReader,
                                                    "Field 'wpayes.id' value is empty but should have a value", "id", "Id",
                                                    firstTableErrorOccurrence);
                                            else
                                                HealthCheckerFeedback.LogTableError("wpayes", dataReader,
                                                    "Field 'wpayes.id' value is empty but should have a value",
                                                    "id", "Id", firstTableErrorOccurrence);
                                            firstTableErrorOccurrence = false;
                                        }
                                    }
                                    break;
				        case "datecreated":
				            if (DoCheckRule(HealthCheckerRuleTypes.CheckPopulatedMandatoryFields))
				            {
				                // A date equal to VariantBlankDate counts as empty, the same as
				                // NULL.
				                if (dataReader.IsDBNull(fieldtoValidate.Key) || dataReader.GetDateTime(fieldtoValidate.Key) == VariantBlankDate)
				                {
					                if (checkIfRecordIsPayCheque)
					                    HealthCheckerFeedback.LogTableWarning("wpayes", dataReader, "Field 'wpayes.datecreated' value is empty but should have a value", "id", "Id", firstTableErrorOccurrence);
					                else
					                    HealthCheckerFeedback.LogTableError("wpayes", dataReader, "Field 'wpayes.datecreated' value is empty but should have a value", "id", "Id", firstTableErrorOccurrence);
					                firstTableErrorOccurrence = false;
				                }
				            }
				            break;
				        case "datemodified":
				            if (DoCheckRule(HealthCheckerRuleTypes.CheckPopulatedMandatoryFields))
				            {
				                if (dataReader.IsDBNull(fieldtoValidate.Key) || dataReader.GetDateTime(fieldtoValidate.Key) == VariantBlankDate)
				                {
					                if (checkIfRecordIsPayCheque)
					                    HealthCheckerFeedback.LogTableWarning("wpayes", dataReader, "Field 'wpayes.datemodified' value is empty but should have a value", "id", "Id", firstTableErrorOccurrence);
					                else
					                    HealthCheckerFeedback.LogTableError("wpayes", dataReader, "Field 'wpayes.datemodified' value is empty but should have a value", "id", "Id", firstTableErrorOccurrence);
					                firstTableErrorOccurrence = false;
				                }
				            }
				            break;
				        case "state":
				            if (DoCheckRule(HealthCheckerRuleTypes.CheckPopulatedMandatoryFields))
				            {
				                // A state of zero counts as empty, the same as NULL.
				                if (dataReader.IsDBNull(fieldtoValidate.Key) || dataReader.GetInt16Safe(fieldtoValidate.Key) == 0)
				                {
					                if (checkIfRecordIsPayCheque)
					                    HealthCheckerFeedback.LogTableWarning("wpayes", dataReader, "Field 'wpayes.state' value is empty but should have a value", "id", "Id", firstTableErrorOccurrence);
					                else
					                    HealthCheckerFeedback.LogTableError("wpayes", dataReader, "Field 'wpayes.state' value is empty but should have a value", "id", "Id", firstTableErrorOccurrence);
					                firstTableErrorOccurrence = false;
				                }
				            }
				            break;
				        case "we_number":
				            // we_number must lie between -9 and 99, and a breach is logged as an
				            // error. The other two numeric columns below log warnings instead.
				            if (DoCheckRule(HealthCheckerRuleTypes.CheckMinimumNegative))
				            {
				                if (dataReader.IsDBNull(fieldtoValidate.Key) == false)
				                {
					                decimal fieldValueAsDecimal = dataReader.GetDecimalSafe(fieldtoValidate.Key);
					                decimal minimumValueToCheck = -9;
					                // The != 0 guard means zero is never reported as out of range.
					                // Example: a value of -12 is reported as below the minimum of
					                // -9.
					                if (fieldValueAsDecimal != 0 && dataReader.FieldValueIsLess(fieldtoValidate.Key, minimumValueToCheck))
					                {
					                    HealthCheckerFeedback.LogTableError("wpayes", dataReader, $"Field 'wpayes.we_number' value '{fieldValueAsDecimal}' is less than the allowed minimum value '-9' that should be stored in the database field", "id", "Id", firstTableErrorOccurrence);
					                    firstTableErrorOccurrence = false;
					                }
				                }
				            }

				            if (DoCheckRule(HealthCheckerRuleTypes.CheckMaximumPositive))
				            {
				                if (dataReader.IsDBNull(fieldtoValidate.Key) == false)
				                {
					                decimal fieldValueAsDecimal = dataReader.GetDecimalSafe(fieldtoValidate.Key);
					                decimal maximumValueToCheck = 99;
					                // Example: a value of 150 is reported as above the maximum of
					                // 99, while 0 skips the comparison entirely.
					                if (fieldValueAsDecimal != 0 && dataReader.FieldValueIsGreater(fieldtoValidate.Key, maximumValueToCheck))
					                {
					                    HealthCheckerFeedback.LogTableError("wpayes", dataReader, $"Field 'wpayes.we_number' value '{fieldValueAsDecimal}' is greater than the allowed maximum value '99' that should be stored in the database field", "id", "Id", firstTableErrorOccurrence);
					                    firstTableErrorOccurrence = false;
					                }
				                }
				            }
				            break;
				        case "we_intx":
				            // we_intx is expected between -9999 and 99999, and a breach is logged
				            // only as a warning.
				            if (DoCheckRule(HealthCheckerRuleTypes.CheckMinimumNegative))
				            {
				                if (dataReader.IsDBNull(fieldtoValidate.Key) == false)
				                {
					                decimal fieldValueAsDecimal = dataReader.GetDecimalSafe(fieldtoValidate.Key);
					                decimal minimumValueToCheck = -9999;
					                if (fieldValueAsDecimal != 0 && dataReader.FieldValueIsLess(fieldtoValidate.Key, minimumValueToCheck))
					                {
					                    HealthCheckerFeedback.LogTableWarning("wpayes", dataReader, $"Field 'wpayes.we_intx' value '{fieldValueAsDecimal}' is less than the expected minimum value '-9999' for this field", "id", "Id", firstTableErrorOccurrence);
					                    firstTableErrorOccurrence = false;
					                }
				                }
				            }

				            if (DoCheckRule(HealthCheckerRuleTypes.CheckMaximumPositive))
				            {
				                if (dataReader.IsDBNull(fieldtoValidate.Key) == false)
				                {
					                decimal fieldValueAsDecimal = dataReader.GetDecimalSafe(fieldtoValidate.Key);
					                decimal maximumValueToCheck = 99999;
					                // Example: a value of 123456 exceeds 99999 and is logged as a
					                // warning.
					                if (fieldValueAsDecimal != 0 && dataReader.FieldValueIsGreater(fieldtoValidate.Key, maximumValueToCheck))
					                {
					                    HealthCheckerFeedback.LogTableWarning("wpayes", dataReader, $"Field 'wpayes.we_intx' value '{fieldValueAsDecimal}' is greater than the expected maximum value '99999' for this field", "id", "Id", firstTableErrorOccurrence);
					                    firstTableErrorOccurrence = false;
					                }
				                }
				            }
				            break;
				        case "we_cmbw":
				            // we_cmbw is expected between -999999999 and 9999999999. The upper
				            // bound is larger than an Int32 can hold, and like the other bounds it
				            // is compared as a decimal.
				            if (DoCheckRule(HealthCheckerRuleTypes.CheckMinimumNegative))
				            {
				                if (dataReader.IsDBNull(fieldtoValidate.Key) == false)
				                {
					                decimal fieldValueAsDecimal = dataReader.GetDecimalSafe(fieldtoValidate.Key);
					                decimal minimumValueToCheck = -999999999;
					                if (fieldValueAsDecimal != 0 && dataReader.FieldValueIsLess(fieldtoValidate.Key, minimumValueToCheck))
					                {
					                    HealthCheckerFeedback.LogTableWarning("wpayes", dataReader, $"Field 'wpayes.we_cmbw' value '{fieldValueAsDecimal}' is less than the expected minimum value '-999999999' for this field", "id", "Id", firstTableErrorOccurrence);
					                    firstTableErrorOccurrence = false;
					                }
				                }
				            }

				            if (DoCheckRule(HealthCheckerRuleTypes.CheckMaximumPositive))
				            {
				                if (dataReader.IsDBNull(fieldtoValidate.Key) == false)
				                {
					                decimal fieldValueAsDecimal = dataReader.GetDecimalSafe(fieldtoValidate.Key);
					                decimal maximumValueToCheck = 9999999999;
					                if (fieldValueAsDecimal != 0 && dataReader.FieldValueIsGreater(fieldtoValidate.Key, maximumValueToCheck))
					                {
					                    HealthCheckerFeedback.LogTableWarning("wpayes", dataReader, $"Field 'wpayes.we_cmbw' value '{fieldValueAsDecimal}' is greater than the expected maximum value '9999999999' for this field", "id", "Id", firstTableErrorOccurrence);
					                    firstTableErrorOccurrence = false;
					                }
				                }
				            }
				            break;
                            }
                        }
                    }
                    // The reader is closed before the duplicate query opens a reader of its own.
                    dataReader.Close();
                    dataReader = null;
                }
                // This end time is logged even when the reader was null, so the start and end
                // timings stay paired.
                HealthCheckerFeedback.LogEndTime("DHC.Table." + "wpayes" + ",Summary,Invalid values");
            }

            // Check for duplicates
            if (this.DoCheckRule(HealthCheckerRuleTypes.CheckDuplicates))
            {
                HealthCheckerFeedback.LogStartTime("DHC.Table." + "wpayes" + ",Summary,Duplicates");
                // Duplicates are not checked during a pre-migration check or after cancellation,
                // but the start and end timings are still logged.
                if (!HealthCheckerFeedback.Result.ProcessCancelled && !this.IsPreMigrationHealthCheck)
	                { if (foundFieldNames.Contains("id")) {
		                HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
		                // The query returns one row for each id value that occurs more than once,
		                // so each duplicated id is reported once however many copies exist.
		                var dataReader = Database.GetDataReader("SELECT [id], count(*) FROM [" + "wpayes" + "] GROUP BY [id] HAVING count(*) > 1", "wpayes", "");
		                if (dataReader != null)
		                {
		                    int i = 0;
		                    while (dataReader.Read())
		                    {
		                        // Only the first duplicate is logged with the first-occurrence
		                        // flag set, and so is every 100000th after it, because i wraps
		                        // back to 0.
		                        HealthCheckerFeedback.LogTableError("wpayes", dataReader, "Duplicate values '" + dataReader.GetExpression("id")+ "' found in '" + "id" + "'. This should be unique.", "id", "Id", i == 0);
		                        i++;
		                        if (i == 100000)
		                            i = 0;
		                    }
		                    dataReader.Close();
		                    dataReader = null;
		                }
		            }
	           }
                HealthCheckerFeedback.LogEndTime("DHC.Table." + "wpayes" + ",Summary,Duplicates");
            }

            // Closes the phase opened at the top. It is reached whenever the table exists.
            HealthCheckerFeedback.LogPhaseEnd();
        }
        #endregion
    }
}
