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
		private void ValidateTable_dmlaptopcf()
        {
		HealthCheckerFeedback.LogPhaseStart("Table dmlaptopcf", "dmlaptopcf", "Remote Set Options");
		if(Database.DoesTableExist("dmlaptopcf")) {
			string[] fieldList = Database.GetAllFieldNames("dmlaptopcf");
			List<string> excludedColumnNames = new List<string>();  // this is used to store field names that cannot be read from the table due to an error - this is then used in rule checking going forwards to exclude fields that failed to read. The application *should* carry going when an attempt to read a field fails as far as possible
			
			 // populate the 'excludedColumnNames' list as per the passed in settings for this table
            if(DoCheckRule(HealthCheckerRuleTypes.CannotBeReadable) && fieldList.Contains("id"))                   excludedColumnNames.Add("id");

			List<KeyValuePair<int, string>> dateFieldsToCheckFor1899Year = new List<KeyValuePair<int, string>>();
			if (DoCheckRule(HealthCheckerRuleTypes.DateTimeYear1899) && fieldList.Contains("datecreated"))
				dateFieldsToCheckFor1899Year.Add(new KeyValuePair<int, string>(fieldList.GetArrayIndex("datecreated"), "datecreated"));
			if (DoCheckRule(HealthCheckerRuleTypes.DateTimeYear1899) && fieldList.Contains("datemodified"))
				dateFieldsToCheckFor1899Year.Add(new KeyValuePair<int, string>(fieldList.GetArrayIndex("datemodified"), "datemodified"));

				List<KeyValuePair<int, string>> fieldsToCheckForInvalidData = new List<KeyValuePair<int, string>>();
			   if(fieldList.Contains("id"))                   fieldsToCheckForInvalidData.Add(new KeyValuePair<int, string>(fieldList.GetArrayIndex("id") , "id"));
			   if(fieldList.Contains("datecreated"))                   fieldsToCheckForInvalidData.Add(new KeyValuePair<int, string>(fieldList.GetArrayIndex("datecreated") , "datecreated"));
			   if(fieldList.Contains("datemodified"))                   fieldsToCheckForInvalidData.Add(new KeyValuePair<int, string>(fieldList.GetArrayIndex("datemodified") , "datemodified"));
			   if(fieldList.Contains("state"))                   fieldsToCheckForInvalidData.Add(new KeyValuePair<int, string>(fieldList.GetArrayIndex("state") , "state"));

			if (excludedColumnNames.Count > 0 || dateFieldsToCheckFor1899Year.Count > 0 || fieldsToCheckForInvalidData.Count > 0) {  // if there are no rules to check - it's pointless executing a query and looping through the records
				HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
				HealthCheckerFeedback.LogStartTime("DHC.Table.dmlaptopcf,Summary,Invalid values");

				SqlDataReader reader = Database.GetDataReader("SELECT * FROM [dmlaptopcf]", "dmlaptopcf");
				if (reader != null) {
					int counter = 0;
						int batchCounter = 0;
						bool canContinueParsingForRecordOnErrorForFieldErrors = true;  // used to determine whether actual record row info can be fed back when a readable error occurs (if no errors - can use faster functionality that is not paging enabled)
						string debugValue = string.Empty; 
						while (HealthCheckerFeedback.Result.ProcessCancelled == false && reader.Read()) {
							List<string> currentExcludedColumnNames = new List<string>();  //used to exclude fields that cannot be processed (due to reader or SQL Errors)

							// firstly, find the fields that cannot be read
							foreach (string fieldName in excludedColumnNames) {
								try {
									debugValue = reader[fieldName].ToString();  // attempt reading the value from the reader for the given field. It can be force converted to 'String' to force an evaluation of the value (i.e. evaluate the value instead of being an enumerated reference)
								}
								catch (System.InvalidOperationException ex) {
									if (ex.Message.StartsWith("The provider could not determine the Decimal value"))
										HealthCheckerFeedback.LogTableError("dmlaptopcf", reader, "Cannot read value from 'dmlaptopcf." + fieldName + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", canContinueParsingForRecordOnErrorForFieldErrors);
									else
										HealthCheckerFeedback.LogTableError("dmlaptopcf", reader, "Cannot read value from 'dmlaptopcf." + fieldName + "'. Reason: " + ex.Message + ".", "id", "Id", canContinueParsingForRecordOnErrorForFieldErrors);
									currentExcludedColumnNames.Add(fieldName);  // since this field cannot be read - it should not be evaluated in any of the checks - so add it to this list
									canContinueParsingForRecordOnErrorForFieldErrors = false;
								}
								catch (Exception ex) {
									HealthCheckerFeedback.LogTableError("dmlaptopcf", reader, "Cannot read value from 'dmlaptopcf." + fieldName + "'. Reason: " + ex.Message + ".", "id", "Id", canContinueParsingForRecordOnErrorForFieldErrors);
									canContinueParsingForRecordOnErrorForFieldErrors = false;
								}

								// update processing counter and if total has been reached reset and increase batch count
								counter++;
								if (counter == 100000) {
									batchCounter++;
									HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", batchCounter));
									counter = 0;
								}
							}

							// secondly, if there are fields to check for 1899 year presense - check for the fields and add an error where encountered
							foreach (KeyValuePair<int, string> item in dateFieldsToCheckFor1899Year) {
								if (!reader.IsDBNull(item.Key) && reader.GetDateTime(item.Key).Year < 1899) {
									DateTime date = reader.GetDateTime(item.Key);

									if (date.Year < 1753)
										HealthCheckerFeedback.LogTableError("dmlaptopcf", reader, "Invalid date '" + date.ToString("dd/MM/yyyy") + "' in field '" + item.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
									else
										HealthCheckerFeedback.LogTableWarning("dmlaptopcf", reader, "Suspect date '" + date.ToString("dd/MM/yyyy") + "' in field '" + item.Value + "'. Very old date encountered.", "id", "Unique ID", true);
								}
							}

							// thirdly, if there are fields that can be checked in code for invalid values - check the rules and fire where required
							bool isCompleteRecord = fieldList.Contains("state") && reader["state"].ToString() == "2";  // if there is a field - first check is the record is complete - as there are some rules that do not apply when a record is not complete
							foreach (KeyValuePair<int, string> item in fieldsToCheckForInvalidData ) {
								// only process the item if it is not in the list of already known unreadable columns
								if(!currentExcludedColumnNames.Contains(item.Value)) {
									switch (item.Value) {
											case "id":
							if (DoCheckRule(HealthCheckerRuleTypes.EmptyValue)) {
								if(reader.IsDBNull(item.Key) || (reader.GetInt32Safe(item.Key) == 0 && !IsPreMigrationHealthCheck)) {
									if (isCompleteRecord)
										HealthCheckerFeedback.LogTableWarning("dmlaptopcf", reader, "Field 'dmlaptopcf.id' value is empty but should have a value", "id", "Id", canContinueParsingForRecordOnErrorForFieldErrors);
									else
										HealthCheckerFeedback.LogTableError("dmlaptopcf", reader, "Field 'dmlaptopcf.id' value is empty but should have a value", "id", "Id", canContinueParsingForRecordOnErrorForFieldErrors);
									canContinueParsingForRecordOnErrorForFieldErrors = false;
								}
							}
							break;
											case "datecreated":
							if (DoCheckRule(HealthCheckerRuleTypes.EmptyValue)) {
								if(reader.IsDBNull(item.Key) || reader.GetDateTime(item.Key) == VariantBlankDate) {
									if (isCompleteRecord)
										HealthCheckerFeedback.LogTableWarning("dmlaptopcf", reader, "Field 'dmlaptopcf.datecreated' value is empty but should have a value", "id", "Id", canContinueParsingForRecordOnErrorForFieldErrors);
									else
										HealthCheckerFeedback.LogTableError("dmlaptopcf", reader, "Field 'dmlaptopcf.datecreated' value is empty but should have a value", "id", "Id", canContinueParsingForRecordOnErrorForFieldErrors);
									canContinueParsingForRecordOnErrorForFieldErrors = false;
								}
							}
							break;
											case "datemodified":
							if (DoCheckRule(HealthCheckerRuleTypes.EmptyValue)) {
								if(reader.IsDBNull(item.Key) || reader.GetDateTime(item.Key) == VariantBlankDate) {
									if (isCompleteRecord)
										HealthCheckerFeedback.LogTableWarning("dmlaptopcf", reader, "Field 'dmlaptopcf.datemodified' value is empty but should have a value", "id", "Id", canContinueParsingForRecordOnErrorForFieldErrors);
									else
										HealthCheckerFeedback.LogTableError("dmlaptopcf", reader, "Field 'dmlaptopcf.datemodified' value is empty but should have a value", "id", "Id", canContinueParsingForRecordOnErrorForFieldErrors);
									canContinueParsingForRecordOnErrorForFieldErrors = false;
								}
							}
							break;
											case "state":
							if (DoCheckRule(HealthCheckerRuleTypes.EmptyValue)) {
								if(reader.IsDBNull(item.Key) || reader.GetInt16Safe(item.Key) == 0) {
									if (isCompleteRecord)
										HealthCheckerFeedback.LogTableWarning("dmlaptopcf", reader, "Field 'dmlaptopcf.state' value is empty but should have a value", "id", "Id", canContinueParsingForRecordOnErrorForFieldErrors);
									else
										HealthCheckerFeedback.LogTableError("dmlaptopcf", reader, "Field 'dmlaptopcf.state' value is empty but should have a value", "id", "Id", canContinueParsingForRecordOnErrorForFieldErrors);
									canContinueParsingForRecordOnErrorForFieldErrors = false;
								}
							}
							break;
									}
								}
							}  // foreach (KeyValuePair<int, string> item in ...
						}
						reader.Close();
						reader = null;
				}
				HealthCheckerFeedback.LogEndTime("DHC.Table.dmlaptopcf,Summary,Invalid values");
			}

			// now check for duplicated primary keys - this is a database native query - so no need to loop through the recordset (i.e. more efficient)
			if(DoCheckRule(HealthCheckerRuleTypes.NonClusteredIndexDuplicates)) {
				HealthCheckerFeedback.LogStartTime("DHC.Table.dmlaptopcf,Summary,Duplicates");
				if(HealthCheckerFeedback.Result.ProcessCancelled == false && IsPreMigrationHealthCheck == false && fieldList.Contains("id")) {
						HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
						SqlDataReader reader = Database.GetDataReader("SELECT [id], count(*) FROM [dmlaptopcf] GROUP BY [id] HAVING count(*) > 1", "dmlaptopcf");
						if (reader != null) {
							int counter = 0;
							while (reader.Read()) {
								HealthCheckerFeedback.LogTableError("dmlaptopcf", reader, "Duplicate values '" + reader.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", counter == 0);
								counter++;
								if (counter == 100000)
									counter = 0;
							}
							reader.Close();
							reader = null;
						}
					}
				HealthCheckerFeedback.LogEndTime("DHC.Table.dmlaptopcf,Summary,Duplicates");
			}
		}
		
			HealthCheckerFeedback.LogPhaseEnd();
        }
    }
}
