using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.SqlClient;
using System.Data;

using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    // ========================================================================
    //  SQL Server SYSTEM DATABASE HEALTH CHECKER
    // ========================================================================

    /// <summary>
    /// The health checker class for validating module SQL Server SYSTEM database tables. It is responsible
    /// for ensuring that the Software Supplier SQL Server SYSTEM database tables are valid. That is they are
    /// structurally sound (and can be opened by Pegasus OPERA) and that they do not contain corrupt data.
    /// </summary>
    internal partial class SqlServerSystemDatabaseHealthChecker : CoreHealthChecker
    {
	private void ValidateTable_frwniage()
	{
		//Begin building log for this table...
		HealthCheckerFeedback.LogPhaseStart("Table frwniage", "frwniage", "NI age band");

		//Check whether this table exists ...
		if (Database.DoesTableExist("frwniage"))
		{
			//What fields does this table contain?
			string[] FieldNames = Database.GetAllFieldNames("frwniage", string.Empty);

			/* These arrays will store each field name and field array index that requires validation/validation */
			List<string> UsingValidationRule = new List<string>();
			List<KeyValuePair<int, string>> FieldValidationPairs = new List<KeyValuePair<int, string>>();
			List<KeyValuePair<int, string>> FieldNullValue = new List<KeyValuePair<int, string>>();
						if (base.DoCheckRule(HealthCheckerRuleTypes.ExecuteValidationRule))
			{
				if (FieldNames.Contains("id"))
					UsingValidationRule.Add("id");
				if (FieldNames.Contains("wni_year"))
					UsingValidationRule.Add("wni_year");
				if (FieldNames.Contains("wni_agefr"))
					UsingValidationRule.Add("wni_agefr");
				if (FieldNames.Contains("wni_ageto"))
					UsingValidationRule.Add("wni_ageto");
				if (FieldNames.Contains("wni_rate"))
					UsingValidationRule.Add("wni_rate");
				if (FieldNames.Contains("wni_type"))
					UsingValidationRule.Add("wni_type");
				}
			//Work out the validation rules we need to run over the table's fields ...
			if (base.DoCheckRule(HealthCheckerRuleTypes.CheckDateFields))
			{
				if (FieldNames.Contains("datecreated"))
					FieldValidationPairs.Add(new KeyValuePair<int, string>(HealthCheckerExtensionMethods.GetArrayIndex(FieldNames, "datecreated"), "datecreated"));
				if (FieldNames.Contains("datemodified"))
					FieldValidationPairs.Add(new KeyValuePair<int, string>(HealthCheckerExtensionMethods.GetArrayIndex(FieldNames, "datemodified"), "datemodified"));
				if (FieldNames.Contains("wni_dtfr"))
					FieldValidationPairs.Add(new KeyValuePair<int, string>(HealthCheckerExtensionMethods.GetArrayIndex(FieldNames, "wni_dtfr"), "wni_dtfr"));
				}
				if (FieldNames.Contains("id"))
					FieldNullValue.Add(new KeyValuePair<int, string>(HealthCheckerExtensionMethods.GetArrayIndex(FieldNames, "id"), "id"));
				if (FieldNames.Contains("datecreated"))
					FieldNullValue.Add(new KeyValuePair<int, string>(HealthCheckerExtensionMethods.GetArrayIndex(FieldNames, "datecreated"), "datecreated"));
				if (FieldNames.Contains("datemodified"))
					FieldNullValue.Add(new KeyValuePair<int, string>(HealthCheckerExtensionMethods.GetArrayIndex(FieldNames, "datemodified"), "datemodified"));
				if (FieldNames.Contains("state"))
					FieldNullValue.Add(new KeyValuePair<int, string>(HealthCheckerExtensionMethods.GetArrayIndex(FieldNames, "state"), "state"));
				if (FieldNames.Contains("wni_year"))
					FieldNullValue.Add(new KeyValuePair<int, string>(HealthCheckerExtensionMethods.GetArrayIndex(FieldNames, "wni_year"), "wni_year"));
				if (FieldNames.Contains("wni_agefr"))
					FieldNullValue.Add(new KeyValuePair<int, string>(HealthCheckerExtensionMethods.GetArrayIndex(FieldNames, "wni_agefr"), "wni_agefr"));
				if (FieldNames.Contains("wni_ageto"))
					FieldNullValue.Add(new KeyValuePair<int, string>(HealthCheckerExtensionMethods.GetArrayIndex(FieldNames, "wni_ageto"), "wni_ageto"));
				if (FieldNames.Contains("wni_rate"))
					FieldNullValue.Add(new KeyValuePair<int, string>(HealthCheckerExtensionMethods.GetArrayIndex(FieldNames, "wni_rate"), "wni_rate"));
				if (FieldNames.Contains("wni_type"))
					FieldNullValue.Add(new KeyValuePair<int, string>(HealthCheckerExtensionMethods.GetArrayIndex(FieldNames, "wni_type"), "wni_type"));
		
			//Do we actually have required validation/validation?
			if ((UsingValidationRule.Count > 0) || (FieldValidationPairs.Count > 0) || (FieldNullValue.Count > 0))
			{
				//Log phase ...
				HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
				
				//Log how long validation/validation process takes ...
				HealthCheckerFeedback.LogStartTime("DHC.Table.frwniage,Summary,Invalid values");

				//How many records does this table contain?
				SqlDataReader DataReader = Database.GetDataReader("SELECT * FROM [frwniage]", "frwniage", string.Empty);

				//If we have data to process, then lets process it!
				if (DataReader != null)
				{
					int Counter = 0;
					bool TableReportingOn = true;
					int Interval = 0;
					string FieldValue = string.Empty;

					//Start iterating over reader and extracting field values for the table
					while (!HealthCheckerFeedback.Result.ProcessCancelled && DataReader.Read())
					{
						/*
						 * These are field that have been reported on already during null validation and
						 * should thus be excluded from the main field validation/validation process
						 */
						List<string> FieldsToNotCheck = new List<string>();
						
						//Validate fields defined by a validation rule ...
						foreach (string FieldName in UsingValidationRule)
						{
							try
							{
							
							
								FieldValue = DataReader[FieldName].ToString();
							
								//Catch decimal field errors
							}
							catch (InvalidOperationException ex)
							{
								if (ex.Message.StartsWith("The provider could not determine the Decimal value") == true)
									HealthCheckerFeedback.LogTableError("frwniage", DataReader, "Cannot read value from 'frwniage." + FieldName + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", TableReportingOn);
								else
									HealthCheckerFeedback.LogTableError("frwniage", DataReader, "Cannot read value from 'frwniage." + FieldName + "'. Reason: " + ex.Message + ".", "id", "Id", TableReportingOn);
								
								//Create exclusion for null checker
								FieldsToNotCheck.Add(FieldName);
								
								//Turn off reporting on this table since report on corruption above ...
								TableReportingOn = false;
								
								//Catch any other random errors
							}
							catch (Exception ex)
							{
								HealthCheckerFeedback.LogTableError("frwniage", DataReader, "Cannot read value from 'frwniage." + FieldName + "'. Reason: " + ex.Message + ".", "id", "Id", TableReportingOn);

								//Turn off reporting on this table since report on corruption above ...
								TableReportingOn = false;
							}
							
							//Report on progress (every 100,000 records) back to user interface ...
							Counter++;
							if (Counter == 100000)
							{
								Interval++;
								HealthCheckerFeedback.LogPhaseMessage($"Checking for invalid values batch {Interval}");
								Counter = 0;
							}
						} //foreach ...
						
						//Validate fields defined by a date ...
						foreach (KeyValuePair<int, string> KeyPair in FieldValidationPairs)
						{
							if (!DataReader.IsDBNull(KeyPair.Key))
							{
								if (DataReader.GetDateTime(KeyPair.Key).Year < 1899)
								{
									/* Its possible to retrieve a date back from the database that .Net cannot
									 * convert to one of its DateTime values. The value is simply too old to be converted
									 * so rather than simply telling the user that something has gone wrong, this code decides
									 * if the date is too old for .Net to convert (dates prior to 01/01/1753). If it is too old,
									 * this code reports it as an error, otherwise its reported as a warning and its assumed
									 * a really old date has been encountered (like the 1920s!)
									 */
									DateTime DateValue = DataReader.GetDateTime(KeyPair.Key);

									/* Date prior to 01/01/1753? */
									if (DateValue.Year < 1753)
										//Report on invalid date as a hard error ...
										//Date value reported is from variable above!
										HealthCheckerFeedback.LogTableError("frwniage", DataReader, "Invalid date '" + DateValue.ToString("dd/MM/yyyy") + "' in field '" + KeyPair.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
									else
										//Report on suspect date as a warning ...
										HealthCheckerFeedback.LogTableWarning("frwniage", DataReader, "Suspect date '" + DateValue.ToString("dd/MM/yyyy") + "' in field '" + KeyPair.Value + "'. Very old date encountered.", "id", "Unique ID", true); //Date value reported is from variable above!
								}
							}
						} //foreach ...
						
						//Validate fields defined by a value and have a null data rule applied to them ...
						/*
						 * This code is tasked with 1st establishing if the record under validation has a state value of 2. A record with a 2 value
						 * has just been added by the end-user and thus some fields may not have a value assigned to them at this point in time. If this
						 * is the case, warnings should be thrown rather than errors
						 */
						bool StateIsTwo = (FieldNames.Contains("state") && (DataReader["state"].ToString() == "2"));
						foreach(KeyValuePair<int, string> fieldName in FieldNullValue)
						{
							if (!FieldsToNotCheck.Contains(fieldName.Value))
							{
								switch(fieldName.Value)
								{
									/* All fields are unique IDENTITY fields */
									case "id":
										if (base.DoCheckRule(HealthCheckerRuleTypes.CheckNullData))
										{
											if (DataReader.IsDBNull(fieldName.Key) || (DataReader.GetInt32Safe(fieldName.Key) == 0 && base.IsPreMigrationHealthCheck == false))
											{
												if (StateIsTwo)
													HealthCheckerFeedback.LogTableWarning("frwniage", DataReader, "Field 'frwniage.id' value is empty but should have a value", "id", "Id", TableReportingOn);
												else
													HealthCheckerFeedback.LogTableError("frwniage", DataReader, "Field 'frwniage.id' value is empty but should have a value", "id", "Id", TableReportingOn);
												TableReportingOn = false;
											} 	
										}
									break;
									
									/* Standard field with a datetime value */
									case "datecreated":
										if (base.DoCheckRule(HealthCheckerRuleTypes.CheckNullData))
										{
											if (DataReader.IsDBNull(fieldName.Key) || DataReader.GetDateTime(fieldName.Key) == VariantBlankDate)
											{
												if (StateIsTwo)
													HealthCheckerFeedback.LogTableWarning("frwniage", DataReader, "Field 'frwniage.datecreated' value is empty but should have a value", "id", "Id", TableReportingOn);
												else
													HealthCheckerFeedback.LogTableError("frwniage", DataReader, "Field 'frwniage.datecreated' value is empty but should have a value", "id", "Id", TableReportingOn);
												TableReportingOn = false;
											} 	
										}
									break;
									
									/* Standard field with a datetime value */
									case "datemodified":
										if (base.DoCheckRule(HealthCheckerRuleTypes.CheckNullData))
										{
											if (DataReader.IsDBNull(fieldName.Key) || DataReader.GetDateTime(fieldName.Key) == VariantBlankDate)
											{
												if (StateIsTwo)
													HealthCheckerFeedback.LogTableWarning("frwniage", DataReader, "Field 'frwniage.datemodified' value is empty but should have a value", "id", "Id", TableReportingOn);
												else
													HealthCheckerFeedback.LogTableError("frwniage", DataReader, "Field 'frwniage.datemodified' value is empty but should have a value", "id", "Id", TableReportingOn);
												TableReportingOn = false;
											} 	
										}
									break;
									
									case "state":
										if (base.DoCheckRule(HealthCheckerRuleTypes.CheckNullData))
										{
											if (DataReader.IsDBNull(fieldName.Key) || DataReader.GetInt16Safe(fieldName.Key) == 0)
											{
												if (StateIsTwo)
													HealthCheckerFeedback.LogTableWarning("frwniage", DataReader, "Field 'frwniage.state' value is empty but should have a value", "id", "Id", TableReportingOn);
												else
													HealthCheckerFeedback.LogTableError("frwniage", DataReader, "Field 'frwniage.state' value is empty but should have a value", "id", "Id", TableReportingOn);
												TableReportingOn = false;
											} 	
										}
									break;

									case "wni_year":

										/* Reject any numeric value in this field that is less than -999 */
										if (base.DoCheckRule(HealthCheckerRuleTypes.IsNumericValueLess))
										{
											if (!DataReader.IsDBNull(fieldName.Key))
											{
												decimal fieldValue = DataReader.GetDecimalSafe(fieldName.Key);
												decimal rejectValue = -999;

												if ((fieldValue != 0) && DataReader.FieldValueIsLess<decimal>(fieldName.Key, rejectValue))
												{
													HealthCheckerFeedback.LogTableError("frwniage", DataReader, $"Field 'frwniage.wni_year' value '{fieldValue}' is less than the allowed minimum value '-999' that should be stored in the database field", "id", "Id", TableReportingOn);
													TableReportingOn = false;
												}
											}
										}
										/* Reject any numeric value in this field that is greater than 9999 */
										if (base.DoCheckRule(HealthCheckerRuleTypes.IsNumericValueGreater))
										{
											if (!DataReader.IsDBNull(fieldName.Key))
											{
												decimal fieldValue = DataReader.GetDecimalSafe(fieldName.Key);
												decimal rejectValue = 9999;

												if ((fieldValue != 0) && DataReader.FieldValueIsGreater<decimal>(fieldName.Key, rejectValue))
												{
													HealthCheckerFeedback.LogTableError("frwniage", DataReader, $"Field 'frwniage.wni_year' value '{fieldValue}' is greater than the allowed maximum value '9999' that should be stored in the database field", "id", "Id", TableReportingOn);
													TableReportingOn = false;
												}
											}
										}

									break;

									case "wni_agefr":

										/* Reject any numeric value in this field that is less than -9 */
										if (base.DoCheckRule(HealthCheckerRuleTypes.IsNumericValueLess))
										{
											if (!DataReader.IsDBNull(fieldName.Key))
											{
												decimal fieldValue = DataReader.GetDecimalSafe(fieldName.Key);
												decimal rejectValue = -9;

												if ((fieldValue != 0) && DataReader.FieldValueIsLess<decimal>(fieldName.Key, rejectValue))
												{
													HealthCheckerFeedback.LogTableError("frwniage", DataReader, $"Field 'frwniage.wni_agefr' value '{fieldValue}' is less than the allowed minimum value '-9' that should be stored in the database field", "id", "Id", TableReportingOn);
													TableReportingOn = false;
												}
											}
										}
										/* Reject any numeric value in this field that is greater than 99 */
										if (base.DoCheckRule(HealthCheckerRuleTypes.IsNumericValueGreater))
										{
											if (!DataReader.IsDBNull(fieldName.Key))
											{
												decimal fieldValue = DataReader.GetDecimalSafe(fieldName.Key);
												decimal rejectValue = 99;

												if ((fieldValue != 0) && DataReader.FieldValueIsGreater<decimal>(fieldName.Key, rejectValue))
												{
													HealthCheckerFeedback.LogTableError("frwniage", DataReader, $"Field 'frwniage.wni_agefr' value '{fieldValue}' is greater than the allowed maximum value '99' that should be stored in the database field", "id", "Id", TableReportingOn);
													TableReportingOn = false;
												}
											}
										}

									break;

									case "wni_ageto":

										/* Reject any numeric value in this field that is less than -9 */
										if (base.DoCheckRule(HealthCheckerRuleTypes.IsNumericValueLess))
										{
											if (!DataReader.IsDBNull(fieldName.Key))
											{
												decimal fieldValue = DataReader.GetDecimalSafe(fieldName.Key);
												decimal rejectValue = -9;

												if ((fieldValue != 0) && DataReader.FieldValueIsLess<decimal>(fieldName.Key, rejectValue))
												{
													HealthCheckerFeedback.LogTableError("frwniage", DataReader, $"Field 'frwniage.wni_ageto' value '{fieldValue}' is less than the allowed minimum value '-9' that should be stored in the database field", "id", "Id", TableReportingOn);
													TableReportingOn = false;
												}
											}
										}
										/* Reject any numeric value in this field that is greater than 99 */
										if (base.DoCheckRule(HealthCheckerRuleTypes.IsNumericValueGreater))
										{
											if (!DataReader.IsDBNull(fieldName.Key))
											{
												decimal fieldValue = DataReader.GetDecimalSafe(fieldName.Key);
												decimal rejectValue = 99;

												if ((fieldValue != 0) && DataReader.FieldValueIsGreater<decimal>(fieldName.Key, rejectValue))
												{
													HealthCheckerFeedback.LogTableError("frwniage", DataReader, $"Field 'frwniage.wni_ageto' value '{fieldValue}' is greater than the allowed maximum value '99' that should be stored in the database field", "id", "Id", TableReportingOn);
													TableReportingOn = false;
												}
											}
										}

									break;

									case "wni_rate":

										/* Reject any numeric value in this field that is less than -9999 */
										if (base.DoCheckRule(HealthCheckerRuleTypes.IsNumericValueLess))
										{
											if (!DataReader.IsDBNull(fieldName.Key))
											{
												decimal fieldValue = DataReader.GetDecimalSafe(fieldName.Key);
												decimal rejectValue = -9999;

												if ((fieldValue != 0) && DataReader.FieldValueIsLess<decimal>(fieldName.Key, rejectValue))
												{
													HealthCheckerFeedback.LogTableWarning("frwniage", DataReader, $"Field 'frwniage.wni_rate' value '{fieldValue}' is less than the expected minimum value '-9999' for this field", "id", "Id", TableReportingOn);
													TableReportingOn = false;
												}
											}
										}
										/* Reject any numeric value in this field that is greater than 99999 */
										if (base.DoCheckRule(HealthCheckerRuleTypes.IsNumericValueGreater))
										{
											if (!DataReader.IsDBNull(fieldName.Key))
											{
												decimal fieldValue = DataReader.GetDecimalSafe(fieldName.Key);
												decimal rejectValue = 99999;

												if ((fieldValue != 0) && DataReader.FieldValueIsGreater<decimal>(fieldName.Key, rejectValue))
												{
													HealthCheckerFeedback.LogTableWarning("frwniage", DataReader, $"Field 'frwniage.wni_rate' value '{fieldValue}' is greater than the expected maximum value '99999' for this field", "id", "Id", TableReportingOn);
													TableReportingOn = false;
												}
											}
										}

									break;

									case "wni_type":

										/* Reject any numeric value in this field that is less than 0 */
										if (base.DoCheckRule(HealthCheckerRuleTypes.IsNumericValueLess))
										{
											if (!DataReader.IsDBNull(fieldName.Key))
											{
												decimal fieldValue = DataReader.GetDecimalSafe(fieldName.Key);
												decimal rejectValue = 0;

												if ((fieldValue != 0) && DataReader.FieldValueIsLess<decimal>(fieldName.Key, rejectValue))
												{
													HealthCheckerFeedback.LogTableError("frwniage", DataReader, $"Field 'frwniage.wni_type' value '{fieldValue}' is less than the allowed minimum value '0' that should be stored in the database field", "id", "Id", TableReportingOn);
													TableReportingOn = false;
												}
											}
										}
										/* Reject any numeric value in this field that is greater than 9 */
										if (base.DoCheckRule(HealthCheckerRuleTypes.IsNumericValueGreater))
										{
											if (!DataReader.IsDBNull(fieldName.Key))
											{
												decimal fieldValue = DataReader.GetDecimalSafe(fieldName.Key);
												decimal rejectValue = 9;

												if ((fieldValue != 0) && DataReader.FieldValueIsGreater<decimal>(fieldName.Key, rejectValue))
												{
													HealthCheckerFeedback.LogTableError("frwniage", DataReader, $"Field 'frwniage.wni_type' value '{fieldValue}' is greater than the allowed maximum value '9' that should be stored in the database field", "id", "Id", TableReportingOn);
													TableReportingOn = false;
												}
											}
										}

									break;
								}
							}
						} //foreach ...
					} //while ...
					
					//Close reader ...
					DataReader.Close();
					DataReader = null;
				} //if ...
			
				//Log how long validation process plok takes ...
				HealthCheckerFeedback.LogEndTime("DHC.Table.frwniage,Summary,Invalid values");
			} //if ...

			//Check for duplicate records ...
			if (base.DoCheckRule(HealthCheckerRuleTypes.CheckDuplicateData))
			{
				//Log how long validation process plok takes ...
				HealthCheckerFeedback.LogStartTime("DHC.Table.frwniage,Summary,Duplicates");

				if (!(HealthCheckerFeedback.Result.ProcessCancelled || base.IsPreMigrationHealthCheck) && (FieldNames.Contains("id")))
				{
					//Log phase ...
					HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

					//How many records does this table contain?
					SqlDataReader DataReader = Database.GetDataReader("SELECT [id], count(*) FROM [frwniage] GROUP BY [id] HAVING count(*) > 1", "frwniage", string.Empty);

					//If we have data to process, then lets process it!
					if (DataReader != null)
					{
						int Counter = 0;

						//Start iterating over reader and extracting field values for the table
						while (DataReader.Read())
						{
							//Report on this duplicate ...
							HealthCheckerFeedback.LogTableError("frwniage", DataReader, "Duplicate values '" + DataReader.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", Counter == 0);

							Counter++;
							if (Counter == 100000)
							{
								Counter = 0;
							}
						} //while ...
						
						//Close reader ...
						DataReader.Close();
						DataReader = null;
					} //if ...
				} //if ...
				
				//Log how long validation process plok takes ...
				HealthCheckerFeedback.LogEndTime("DHC.Table.frwniage,Summary,Duplicates");
			} //if ...
		} //if ...

		//Complete log for this table...
		HealthCheckerFeedback.LogPhaseEnd();
	}
    }
}
