using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.SqlClient;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
	/// <summary>
    /// Health checker for the SQL Server System database
    /// </summary>
	internal partial class SqlServerSystemDatabaseHealthChecker : CoreHealthChecker
	{
		#region Database definition table methods

        #region seqerpt table methods
        /// <summary>
        /// Checks the seqerpt table for unreadable not-null values, very old dates, empty required
        /// fields, er_verdgts values outside 0 to 9, and duplicate ids. Each problem is logged
        /// against the row's id.
        /// </summary>
        private void ValidateTable_seqerpt()
        {
            // Every phase start is matched by the LogPhaseEnd at the end of the method, and that
            // end call runs whether or not the table exists.
            HealthCheckerFeedback.LogPhaseStart("Table seqerpt", "seqerpt", "Report email details");
			// When the table is missing, only the phase start and end are logged and no checks
			// run.
			if(Database.DoesTableExist("seqerpt"))
			{
            	// Get array of field names to the table
                string[] validFieldNames = Database.GetAllFieldNames("seqerpt", "");

            	// Setup dynamic lists to hold fields of particular types
            	List<string> notNullableFields = new List<string>();
				// The not-null list only holds columns that exist, so missing columns are never
				// read by name.
				if(DoCheckRule(HealthCheckerRuleTypes.NotNullFields))
				{
                	if(validFieldNames.Contains("id"))					notNullableFields.Add("id");
                	if(validFieldNames.Contains("er_verdgts"))					notNullableFields.Add("er_verdgts");
				}
                List<KeyValuePair<int, string>> dateFields = new List<KeyValuePair<int, string>>();
				if(DoCheckRule(HealthCheckerRuleTypes.StupidDates))
				{
					// The key is the column's position in the field-name array and is later used
					// as an ordinal on a SELECT * reader, so it relies on the array listing
					// columns in the same order the reader returns them.
					if(validFieldNames.Contains("datecreated"))					dateFields.Add(new KeyValuePair<int, string>(validFieldNames.GetArrayIndex("datecreated"), "datecreated"));
					if(validFieldNames.Contains("datemodified"))					dateFields.Add(new KeyValuePair<int, string>(validFieldNames.GetArrayIndex("datemodified"), "datemodified"));
				}
                List<KeyValuePair<int, string>> caresAboutDefaultsFields = new List<KeyValuePair<int, string>>();
                if(validFieldNames.Contains("id"))					caresAboutDefaultsFields.Add(new KeyValuePair<int, string>(validFieldNames.GetArrayIndex("id"), "id"));
                if(validFieldNames.Contains("datecreated"))					caresAboutDefaultsFields.Add(new KeyValuePair<int, string>(validFieldNames.GetArrayIndex("datecreated"), "datecreated"));
                if(validFieldNames.Contains("datemodified"))					caresAboutDefaultsFields.Add(new KeyValuePair<int, string>(validFieldNames.GetArrayIndex("datemodified"), "datemodified"));
                if(validFieldNames.Contains("state"))					caresAboutDefaultsFields.Add(new KeyValuePair<int, string>(validFieldNames.GetArrayIndex("state"), "state"));
                if(validFieldNames.Contains("er_verdgts"))					caresAboutDefaultsFields.Add(new KeyValuePair<int, string>(validFieldNames.GetArrayIndex("er_verdgts"), "er_verdgts"));

				// The defaults list is filled whenever one of its columns exists, whatever rules
				// are switched on, so the full table scan runs for nearly every table. The
				// individual rules are then tested again inside the loop for every row.
				bool needTocheckStateField = (notNullableFields.Count > 0 || dateFields.Count > 0 || caresAboutDefaultsFields.Count > 0);
				if(needTocheckStateField)
				{
		            // Specify the overall nature of checks we are going to perform on the current table
		            HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");

		            // Logging summary
		            HealthCheckerFeedback.LogStartTime("DHC.Table.seqerpt,Summary,Invalid values");
		            // Get a data reader on the results of the database query
		            SqlDataReader databaseReader = Database.GetDataReader("SELECT * FROM [seqerpt]", "seqerpt", "");
		            // If we have a SqlDataReader object
		            if (databaseReader != null)
		            {
                        int i = 0;
                        // Once any problem is logged for a row, later messages are no longer
                        // marked as the first feedback. The date messages always pass true.
                        bool isFirstFeedback = true;
                        int batchCtr = 0;
                        String fieldData = String.Empty;

		                // Cycle through the data
		                while (!HealthCheckerFeedback.Result.ProcessCancelled && databaseReader.Read())
		                {
                        	// Create holder for debug information
                            List<String> failedFieldNames = new List<String>();

                            foreach (String fieldName in notNullableFields)
                            {
                                // Try to get the field, this will raise an exception if it doesn't exist
                                try
                                {
                                    // Reading a value by name forces it to be converted, which is
                                    // what makes an over-sized decimal throw. The text itself is
                                    // thrown away.
                                    fieldData = databaseReader[fieldName].ToString();
                                }
                                catch (InvalidOperationException invOpError)     // Capture the issue
                                {
                                    // Log the error
                                    if(invOpError.Message.StartsWith("The provider could not determine the Decimal value"))
										HealthCheckerFeedback.LogTableError("seqerpt", databaseReader, String.Format("Cannot read value from 'seqerpt.{0}'. The most likely reason for " +
																																		"this is that the value assigned to the field is too large for the field to hold.", fieldName), "id", "Unique ID", isFirstFeedback);
									else
                                        HealthCheckerFeedback.LogTableError("seqerpt", databaseReader, String.Format("Cannot read value from 'seqerpt.{0}'. Reason: {1}.", fieldName, invOpError.Message), "id", "Unique ID", isFirstFeedback);

                                    // Set (debug) flags so that we can find out which fields were null
                                    failedFieldNames.Add(fieldName);    // Add the field to a list we can refer to later such as when running through the defaults loop

                                    // Set first message flag to false
                                    isFirstFeedback = false;
                                }
                                catch (Exception exp)
                                {
                                    HealthCheckerFeedback.LogTableError("seqerpt", databaseReader, String.Format("Cannot read value from 'seqerpt.{0}'. Reason: {1}.", fieldName, exp.Message), "id", "Unique ID", isFirstFeedback);

                                    // Set first message flag to false
                                    isFirstFeedback = false;
                                }

                                // This counter advances once per not-null field per row, not once
                                // per row. With both id and er_verdgts checked, a batch message
                                // appears every 50,000 rows; with no not-null fields it never
                                // appears.
                                i++;
                                // Update the user
                                if (i == 100000)
                                {
                                    batchCtr++;
                                    HealthCheckerFeedback.LogPhaseMessage(String.Format("Checking for invalid values batch {0}", batchCtr));
                                    i = 0;
                                }
                            }

                            // Now check the dates
                            foreach (KeyValuePair<int, string> pair in dateFields)
                            {
                                // If the date is less than mimimum time stamp, log it as an error
                                if (!databaseReader.IsDBNull(pair.Key) && (databaseReader.GetDateTime(pair.Key).Year < 1899))
                                {
                                    DateTime invalidDate = databaseReader.GetDateTime(pair.Key);
                                    if (invalidDate.Year < 1753)     // Microsoft SQL minimum date
                                        HealthCheckerFeedback.LogTableError("seqerpt", databaseReader, String.Format("Invalid date '{0}' in field '{1}'. Cannot have a date prior to 01/01/1753.", invalidDate.ToString("dd/MM/yyyy"), pair.Value), "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("seqerpt", databaseReader, String.Format("Suspect date '{0}' in field '{1}'. Very old date encountered.", invalidDate.ToString("dd/MM/yyyy"), pair.Value), "id", "Unique ID", true);
                                }
                            }

                            // Check if the state field is missing/corrupt or actually contains a value = 2 (for prelive migration check, we need 
                            // to ignore such records)
                            bool isInvalidStateField = validFieldNames.Contains("state") && databaseReader["state"].ToString() == "2";

                            foreach (KeyValuePair<int, string> pair in caresAboutDefaultsFields)
                            {
                                // Fields that already failed to read in the not-null loop are
                                // skipped here, so an unreadable value is reported once and not
                                // read a second time. Only an InvalidOperationException puts a
                                // field on that list; any other read failure is logged but the
                                // field is still checked below.
                                if (!failedFieldNames.Contains(pair.Value))
                                {
                                    // Columns with no case here, such as those added only for
                                    // other reasons, fall through to the default branch and are
                                    // not checked.
                                    switch (pair.Value)
                                    {
                                        case "id":
								            if (DoCheckRule(HealthCheckerRuleTypes.InvalidDefaultValue))
								            {
		                                        // A null id is always reported, but an id of zero is
		                                        // reported only outside a pre-migration check, where
		                                        // zero ids are tolerated.
		                                        if (databaseReader.IsDBNull(pair.Key) || (databaseReader.GetInt32Safe( pair.Key) == 0 && !IsPreMigrationHealthCheck))
		                                        {
		                                            // Rows whose state is 2 are downgraded from errors
		                                            // to warnings, so that records of that kind stand
		                                            // out less in a pre-live migration check.
		                                            if(isInvalidStateField)
		                                                HealthCheckerFeedback.LogTableWarning("seqerpt", databaseReader, "Field 'seqerpt.id' value is empty but should have a value", "id", "Unique ID", isFirstFeedback);
													else
		                                                HealthCheckerFeedback.LogTableError("seqerpt", databaseReader, "Field 'seqerpt.id' value is empty but should have a value", "id", "Unique ID", isFirstFeedback);
		                                            // Set first message flag to false
		                                            isFirstFeedback = false;
		                                        }
		                                    }
                                        
                                            break;
                                        case "datecreated":
								            if (DoCheckRule(HealthCheckerRuleTypes.InvalidDefaultValue))
								            {
		                                        // A date is treated as empty either when it is null
		                                        // or when it equals VariantBlankDate.
		                                        if (databaseReader.IsDBNull(pair.Key) || databaseReader.GetDateTime( pair.Key) == VariantBlankDate)
		                                        {
		                                            if(isInvalidStateField)
		                                                HealthCheckerFeedback.LogTableWarning("seqerpt", databaseReader, "Field 'seqerpt.datecreated' value is empty but should have a value", "id", "Unique ID", isFirstFeedback);
													else
		                                                HealthCheckerFeedback.LogTableError("seqerpt", databaseReader, "Field 'seqerpt.datecreated' value is empty but should have a value", "id", "Unique ID", isFirstFeedback);
		                                            // Set first message flag to false
		                                            isFirstFeedback = false;
		                                        }
		                                    }
                                        
                                            break;
                                        case "datemodified":
								            if (DoCheckRule(HealthCheckerRuleTypes.InvalidDefaultValue))
								            {
		                                        if (databaseReader.IsDBNull(pair.Key) || databaseReader.GetDateTime( pair.Key) == VariantBlankDate)
		                                        {
		                                            if(isInvalidStateField)
		                                                HealthCheckerFeedback.LogTableWarning("seqerpt", databaseReader, "Field 'seqerpt.datemodified' value is empty but should have a value", "id", "Unique ID", isFirstFeedback);
													else
		                                                HealthCheckerFeedback.LogTableError("seqerpt", databaseReader, "Field 'seqerpt.datemodified' value is empty but should have a value", "id", "Unique ID", isFirstFeedback);
		                                            // Set first message flag to false
		                                            isFirstFeedback = false;
		                                        }
		                                    }
                                        
                                            break;
                                        case "state":
								            if (DoCheckRule(HealthCheckerRuleTypes.InvalidDefaultValue))
								            {
		                                        // A state is treated as empty when it is null or
		                                        // zero.
		                                        if (databaseReader.IsDBNull(pair.Key) || databaseReader.GetInt16Safe( pair.Key) == 0)
		                                        {
		                                            if(isInvalidStateField)
		                                                HealthCheckerFeedback.LogTableWarning("seqerpt", databaseReader, "Field 'seqerpt.state' value is empty but should have a value", "id", "Unique ID", isFirstFeedback);
													else
		                                                HealthCheckerFeedback.LogTableError("seqerpt", databaseReader, "Field 'seqerpt.state' value is empty but should have a value", "id", "Unique ID", isFirstFeedback);
		                                            // Set first message flag to false
		                                            isFirstFeedback = false;
		                                        }
		                                    }
                                        
                                            break;
                                        case "er_verdgts":
								            // The minimum and maximum checks are controlled by
								            // separate rules, so either one can run without the
								            // other.
								            if (DoCheckRule(HealthCheckerRuleTypes.FieldWidthInsufficient))
								            {
		                                        if (!databaseReader.IsDBNull(pair.Key))
		                                        {
		                                            Decimal minTest = databaseReader.GetDecimalSafe(pair.Key);
		                                            Decimal minValue = 0;
		                                            // A value of zero bypasses the comparison. With the
		                                            // minimum at 0, a stored value of -3 is reported as
		                                            // an error.
		                                            if (minTest != 0 && databaseReader.FieldValueIsLess( pair.Key, minValue))
		                                            {
		                                                HealthCheckerFeedback.LogTableError("seqerpt", databaseReader, String.Format("Field 'seqerpt.er_verdgts' value '{0}' is less than the allowed minimum value '0' that should be stored in the database field", minTest), "id", "Unique ID", isFirstFeedback);
		                                                // Set first message flag to false
		                                                isFirstFeedback = false;
		                                            }
		                                        }
		                                    }

								            // Values that cannot be read as decimals depend on
								            // GetDecimalSafe, so the range test only sees what
								            // that method returns.
								            if (DoCheckRule(HealthCheckerRuleTypes.FieldWidthInsufficientPossibleTruncation))
								            {
		                                        if (!databaseReader.IsDBNull(pair.Key))
		                                        {
		                                            Decimal maxTest = databaseReader.GetDecimalSafe(pair.Key);
		                                            Decimal maxValue = 9;
		                                            // A value of zero bypasses the comparison. With the
		                                            // maximum at 9, a stored value of 10 is reported as
		                                            // an error and 9 is accepted.
		                                            if (maxTest != 0 && databaseReader.FieldValueIsGreater( pair.Key, maxValue))
		                                            {
		                                                HealthCheckerFeedback.LogTableError("seqerpt", databaseReader, String.Format("Field 'seqerpt.er_verdgts' value '{0}' is greater than the allowed maximum value '9' that should be stored in the database field", maxTest), "id", "Unique ID", isFirstFeedback);
		                                                // Set first message flag to false
		                                                isFirstFeedback = false;
		                                            }
		                                        }
		                                    }
                                            break;
                                        default:
                                            break;
                                    }
                                }
                            }
                        }
		                // The full-scan reader is closed before the duplicate query opens a reader
		                // of its own.
		                databaseReader.Close();
		                databaseReader = null;
                    }
            		// Logging summary
            		HealthCheckerFeedback.LogEndTime("DHC.Table.seqerpt,Summary,Invalid values");
				}

				if(DoCheckRule(HealthCheckerRuleTypes.DuplicateValues))
				{
            		// Logging summary
            		HealthCheckerFeedback.LogStartTime("DHC.Table.seqerpt,Summary,Duplicates");
					// The duplicate search is skipped in a pre-migration check, after a
					// cancellation, and when the table has no id column. Even so, the start and
					// end timings are still logged.
					if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && validFieldNames.Contains("id"))
					{
		                // Specify the overall nature of checks we are going to perform on the current table
		                HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
		                // Perform a duplicate records search on the unique index field(s)
		                SqlDataReader duplicatesReader = Database.GetDataReader("SELECT [id], count(*) FROM [seqerpt] GROUP BY [id] HAVING count(*) > 1", "seqerpt", "");
		                // If we have a SqlDataReader object
		                if (duplicatesReader != null)
		                {
		                    int i = 0;
		                    while(duplicatesReader.Read())
		                    {
				                // The first-feedback flag is true only when the counter is zero.
				                // Because the counter wraps at 100,000, rows 1, 100,001, 200,001
				                // and so on are flagged as first.
				                HealthCheckerFeedback.LogTableError("seqerpt", duplicatesReader, String.Format("Duplicate values '{0}' found in 'id'. This should be unique.", duplicatesReader.GetExpression("id")), "id", "Unique ID", i == 0);
                                i++;
                                if (i == 100000)
                                    i = 0;
		                    }
		                    // Close off the duplicate reader
		                    duplicatesReader.Close();
		                    duplicatesReader = null;
		                }
					}
            		// Logging summary
            		HealthCheckerFeedback.LogEndTime("DHC.Table.seqerpt,Summary,Duplicates");
				}
			}
            // Add phase complete block
            HealthCheckerFeedback.LogPhaseEnd();
        }
        #endregion
        #region seqerr table methods
        /// <summary>
        /// Applies the same checks as seqerpt to the seqerr table, except that there is no
        /// er_verdgts range check, and rows are labelled "Id".
        /// </summary>
        private void ValidateTable_seqerr()
        {
            HealthCheckerFeedback.LogPhaseStart("Table seqerr", "seqerr", "seqerr");
			if(Database.DoesTableExist("seqerr"))
			{
            	// Get array of field names to the table
                string[] validFieldNames = Database.GetAllFieldNames("seqerr", "");

            	// Setup dynamic lists to hold fields of particular types
            	List<string> notNullableFields = new List<string>();
				if(DoCheckRule(HealthCheckerRuleTypes.NotNullFields))
				{
                	if(validFieldNames.Contains("id"))					notNullableFields.Add("id");
				}
                List<KeyValuePair<int, string>> dateFields = new List<KeyValuePair<int, string>>();
				if(DoCheckRule(HealthCheckerRuleTypes.StupidDates))
				{
					// Dates here use the same limits as seqerpt: before 1753 is an error, 1753 to
					// 1898 is a warning, and 1899 or later is accepted.
					if(validFieldNames.Contains("datecreated"))					dateFields.Add(new KeyValuePair<int, string>(validFieldNames.GetArrayIndex("datecreated"), "datecreated"));
					if(validFieldNames.Contains("datemodified"))					dateFields.Add(new KeyValuePair<int, string>(validFieldNames.GetArrayIndex("datemodified"), "datemodified"));
				}
                List<KeyValuePair<int, string>> caresAboutDefaultsFields = new List<KeyValuePair<int, string>>();
                if(validFieldNames.Contains("id"))					caresAboutDefaultsFields.Add(new KeyValuePair<int, string>(validFieldNames.GetArrayIndex("id"), "id"));
                if(validFieldNames.Contains("datecreated"))					caresAboutDefaultsFields.Add(new KeyValuePair<int, string>(validFieldNames.GetArrayIndex("datecreated"), "datecreated"));
                if(validFieldNames.Contains("datemodified"))					caresAboutDefaultsFields.Add(new KeyValuePair<int, string>(validFieldNames.GetArrayIndex("datemodified"), "datemodified"));
                if(validFieldNames.Contains("state"))					caresAboutDefaultsFields.Add(new KeyValuePair<int, string>(validFieldNames.GetArrayIndex("state"), "state"));

				// As with seqerpt, the scan runs whenever any of these columns exists, because the
				// defaults list does not depend on the rules.
				bool needTocheckStateField = (notNullableFields.Count > 0 || dateFields.Count > 0 || caresAboutDefaultsFields.Count > 0);
				if(needTocheckStateField)
				{
		            // Specify the overall nature of checks we are going to perform on the current table
		            HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");

		            // Logging summary
		            HealthCheckerFeedback.LogStartTime("DHC.Table.seqerr,Summary,Invalid values");
		            // Get a data reader on the results of the database query
		            SqlDataReader databaseReader = Database.GetDataReader("SELECT * FROM [seqerr]", "seqerr", "");
		            // If we have a SqlDataReader object
		            if (databaseReader != null)
		            {
                        int i = 0;
                        bool isFirstFeedback = true;
                        int batchCtr = 0;
                        String fieldData = String.Empty;

		                // Cycle through the data
		                while (!HealthCheckerFeedback.Result.ProcessCancelled && databaseReader.Read())
		                {
                        	// Create holder for debug information
                            List<String> failedFieldNames = new List<String>();

                            foreach (String fieldName in notNullableFields)
                            {
                                // Try to get the field, this will raise an exception if it doesn't exist
                                try
                                {
                                    fieldData = databaseReader[fieldName].ToString();
                                }
                                catch (InvalidOperationException invOpError)     // Capture the issue
                                {
                                    // Log the error
                                    if(invOpError.Message.StartsWith("The provider could not determine the Decimal value"))
										HealthCheckerFeedback.LogTableError("seqerr", databaseReader, String.Format("Cannot read value from 'seqerr.{0}'. The most likely reason for " +
																																		"this is that the value assigned to the field is too large for the field to hold.", fieldName), "id", "Id", isFirstFeedback);
									else
                                        HealthCheckerFeedback.LogTableError("seqerr", databaseReader, String.Format("Cannot read value from 'seqerr.{0}'. Reason: {1}.", fieldName, invOpError.Message), "id", "Id", isFirstFeedback);

                                    // Set (debug) flags so that we can find out which fields were null
                                    failedFieldNames.Add(fieldName);    // Add the field to a list we can refer to later such as when running through the defaults loop

                                    // Set first message flag to false
                                    isFirstFeedback = false;
                                }
                                catch (Exception exp)
                                {
                                    HealthCheckerFeedback.LogTableError("seqerr", databaseReader, String.Format("Cannot read value from 'seqerr.{0}'. Reason: {1}.", fieldName, exp.Message), "id", "Id", isFirstFeedback);

                                    // Set first message flag to false
                                    isFirstFeedback = false;
                                }

                                // This counter advances once per not-null field per row. Since
                                // only id is checked here, a batch message appears every 100,000
                                // rows.
                                i++;
                                // Update the user
                                if (i == 100000)
                                {
                                    batchCtr++;
                                    HealthCheckerFeedback.LogPhaseMessage(String.Format("Checking for invalid values batch {0}", batchCtr));
                                    i = 0;
                                }
                            }

                            // Now check the dates
                            foreach (KeyValuePair<int, string> pair in dateFields)
                            {
                                // If the date is less than mimimum time stamp, log it as an error
                                if (!databaseReader.IsDBNull(pair.Key) && (databaseReader.GetDateTime(pair.Key).Year < 1899))
                                {
                                    DateTime invalidDate = databaseReader.GetDateTime(pair.Key);
                                    if (invalidDate.Year < 1753)     // Microsoft SQL minimum date
                                        HealthCheckerFeedback.LogTableError("seqerr", databaseReader, String.Format("Invalid date '{0}' in field '{1}'. Cannot have a date prior to 01/01/1753.", invalidDate.ToString("dd/MM/yyyy"), pair.Value), "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("seqerr", databaseReader, String.Format("Suspect date '{0}' in field '{1}'. Very old date encountered.", invalidDate.ToString("dd/MM/yyyy"), pair.Value), "id", "Unique ID", true);
                                }
                            }

                            // Check if the state field is missing/corrupt or actually contains a value = 2 (for prelive migration check, we need 
                            // to ignore such records)
                            bool isInvalidStateField = validFieldNames.Contains("state") && databaseReader["state"].ToString() == "2";

                            foreach (KeyValuePair<int, string> pair in caresAboutDefaultsFields)
                            {
                                // A field whose read failed with an InvalidOperationException is
                                // not examined again for empty values.
                                if (!failedFieldNames.Contains(pair.Value))
                                {
                                    switch (pair.Value)
                                    {
                                        case "id":
								            if (DoCheckRule(HealthCheckerRuleTypes.InvalidDefaultValue))
								            {
		                                        // A null id is always reported, while a zero id is
		                                        // reported only outside a pre-migration check.
		                                        if (databaseReader.IsDBNull(pair.Key) || (databaseReader.GetInt32Safe( pair.Key) == 0 && !IsPreMigrationHealthCheck))
		                                        {
		                                            // Rows with state 2 get warnings instead of errors.
		                                            if(isInvalidStateField)
		                                                HealthCheckerFeedback.LogTableWarning("seqerr", databaseReader, "Field 'seqerr.id' value is empty but should have a value", "id", "Id", isFirstFeedback);
													else
		                                                HealthCheckerFeedback.LogTableError("seqerr", databaseReader, "Field 'seqerr.id' value is empty but should have a value", "id", "Id", isFirstFeedback);
		                                            // Set first message flag to false
		                                            isFirstFeedback = false;
		                                        }
		                                    }
                                        
                                            break;
                                        case "datecreated":
								            if (DoCheckRule(HealthCheckerRuleTypes.InvalidDefaultValue))
								            {
		                                        if (databaseReader.IsDBNull(pair.Key) || databaseReader.GetDateTime( pair.Key) == VariantBlankDate)
		                                        {
		                                            if(isInvalidStateField)
		                                                HealthCheckerFeedback.LogTableWarning("seqerr", databaseReader, "Field 'seqerr.datecreated' value is empty but should have a value", "id", "Id", isFirstFeedback);
													else
		                                                HealthCheckerFeedback.LogTableError("seqerr", databaseReader, "Field 'seqerr.datecreated' value is empty but should have a value", "id", "Id", isFirstFeedback);
		                                            // Set first message flag to false
		                                            isFirstFeedback = false;
		                                        }
		                                    }
                                        
                                            break;
                                        case "datemodified":
								            if (DoCheckRule(HealthCheckerRuleTypes.InvalidDefaultValue))
								            {
		                                        if (databaseReader.IsDBNull(pair.Key) || databaseReader.GetDateTime( pair.Key) == VariantBlankDate)
		                                        {
		                                            if(isInvalidStateField)
		                                                HealthCheckerFeedback.LogTableWarning("seqerr", databaseReader, "Field 'seqerr.datemodified' value is empty but should have a value", "id", "Id", isFirstFeedback);
													else
		                                                HealthCheckerFeedback.LogTableError("seqerr", databaseReader, "Field 'seqerr.datemodified' value is empty but should have a value", "id", "Id", isFirstFeedback);
		                                            // Set first message flag to false
		                                            isFirstFeedback = false;
		                                        }
		                                    }
                                        
                                            break;
                                        case "state":
								            if (DoCheckRule(HealthCheckerRuleTypes.InvalidDefaultValue))
								            {
		                                        if (databaseReader.IsDBNull(pair.Key) || databaseReader.GetInt16Safe( pair.Key) == 0)
		                                        {
		                                            if(isInvalidStateField)
		                                                HealthCheckerFeedback.LogTableWarning("seqerr", databaseReader, "Field 'seqerr.state' value is empty but should have a value", "id", "Id", isFirstFeedback);
													else
		                                                HealthCheckerFeedback.LogTableError("seqerr", databaseReader, "Field 'seqerr.state' value is empty but should have a value", "id", "Id", isFirstFeedback);
		                                            // Set first message flag to false
		                                            isFirstFeedback = false;
		                                        }
		                                    }
                                        
                                            break;
                                        default:
                                            break;
                                    }
                                }
                            }
                        }
		                // The scan reader is closed before the duplicate query opens another
		                // reader.
		                databaseReader.Close();
		                databaseReader = null;
                    }
            		// Logging summary
            		HealthCheckerFeedback.LogEndTime("DHC.Table.seqerr,Summary,Invalid values");
				}

				if(DoCheckRule(HealthCheckerRuleTypes.DuplicateValues))
				{
            		// Logging summary
            		HealthCheckerFeedback.LogStartTime("DHC.Table.seqerr,Summary,Duplicates");
					// Duplicates are not searched in a pre-migration check, after a cancellation,
					// or when there is no id column.
					if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && validFieldNames.Contains("id"))
					{
		                // Specify the overall nature of checks we are going to perform on the current table
		                HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
		                // Perform a duplicate records search on the unique index field(s)
		                SqlDataReader duplicatesReader = Database.GetDataReader("SELECT [id], count(*) FROM [seqerr] GROUP BY [id] HAVING count(*) > 1", "seqerr", "");
		                // If we have a SqlDataReader object
		                if (duplicatesReader != null)
		                {
		                    int i = 0;
		                    while(duplicatesReader.Read())
		                    {
				                // Rows 1, 100,001 and so on are flagged as first feedback, because
				                // the counter wraps at 100,000.
				                HealthCheckerFeedback.LogTableError("seqerr", duplicatesReader, String.Format("Duplicate values '{0}' found in 'id'. This should be unique.", duplicatesReader.GetExpression("id")), "id", "Id", i == 0);
                                i++;
                                if (i == 100000)
                                    i = 0;
		                    }
		                    // Close off the duplicate reader
		                    duplicatesReader.Close();
		                    duplicatesReader = null;
		                }
					}
            		// Logging summary
            		HealthCheckerFeedback.LogEndTime("DHC.Table.seqerr,Summary,Duplicates");
				}
			}
            // Add phase complete block
            HealthCheckerFeedback.LogPhaseEnd();
        }
        #endregion
		#endregion
	}
}
