using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using System.Data;
using System.Data.SqlClient;
using System.ComponentModel.Composition;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;
using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
	/// <summary>
	/// Health Checks Core Database Tables - WARNING!!! - PRIVATE method need to be OVERRIDEN for Databases that have different Core table structure
	/// </summary>
	partial class SqlServerCompanyDatabaseHealthChecker : CoreHealthChecker
	{
		private void ValidateTable_cware()
		{
			// Start Phase
			HealthCheckerFeedback.LogPhaseStart("Table cware", "cware", "Warehouses");

			// CARE!! First check that the table actually exists
			if (Database.DoesTableExist("cware"))
			{
				// FIRST get a list of all current Field names
				string[] FieldNames = Database.GetAllFieldNames("cware", "");

				// EXPLICIT CHECKS ONLY for null or empty fields
				List<string> _FieldMustHaveValue = new List<string>();
				if (DoCheckRule(HealthCheckerRuleTypes.EXPLICIT_CHECK_FIELDS_FOR_DATA) && FieldNames.Contains("id")) _FieldMustHaveValue.Add("id");

				// EXPLICIT CHECKS ONLY for Date in Past or blank
				List<KeyValuePair<int, string>> _FieldMustHaveDateInPast = new List<KeyValuePair<int, string>>();
				if (DoCheckRule(HealthCheckerRuleTypes.EXPLICIT_CHECK_FIELDS_FOR_DATES_IN_PAST_OR_BLANK) && FieldNames.Contains("datecreated")) _FieldMustHaveDateInPast.Add(new KeyValuePair<int, string>(HealthCheckerExtensionMethods.GetArrayIndex(FieldNames, "datecreated"), "datecreated"));
				if (DoCheckRule(HealthCheckerRuleTypes.EXPLICIT_CHECK_FIELDS_FOR_DATES_IN_PAST_OR_BLANK) && FieldNames.Contains("datemodified")) _FieldMustHaveDateInPast.Add(new KeyValuePair<int, string>(HealthCheckerExtensionMethods.GetArrayIndex(FieldNames, "datemodified"), "datemodified"));


				// gather fieldnames to display on error - this can expand to encompass whatever fields you want by adding them to this list
				List<KeyValuePair<int, string>> lstDisplayFields = new List<KeyValuePair<int, string>>();
				if (FieldNames.Contains("id")) lstDisplayFields.Add(new KeyValuePair<int, string>(HealthCheckerExtensionMethods.GetArrayIndex(FieldNames, "id"), "id"));
				if (FieldNames.Contains("datecreated")) lstDisplayFields.Add(new KeyValuePair<int, string>(HealthCheckerExtensionMethods.GetArrayIndex(FieldNames, "datecreated"), "datecreated"));
				if (FieldNames.Contains("datemodified")) lstDisplayFields.Add(new KeyValuePair<int, string>(HealthCheckerExtensionMethods.GetArrayIndex(FieldNames, "datemodified"), "datemodified"));
				if (FieldNames.Contains("state")) lstDisplayFields.Add(new KeyValuePair<int, string>(HealthCheckerExtensionMethods.GetArrayIndex(FieldNames, "state"), "state"));
				if (FieldNames.Contains("cw_code")) lstDisplayFields.Add(new KeyValuePair<int, string>(HealthCheckerExtensionMethods.GetArrayIndex(FieldNames, "cw_code"), "cw_code"));
				if (FieldNames.Contains("cw_desc")) lstDisplayFields.Add(new KeyValuePair<int, string>(HealthCheckerExtensionMethods.GetArrayIndex(FieldNames, "cw_desc"), "cw_desc"));

				if (_FieldMustHaveValue.Count > 0 || _FieldMustHaveDateInPast.Count > 0 || lstDisplayFields.Count > 0)
				{
					HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");

					HealthCheckerFeedback.LogStartTime("DHC.Table.cware,Summary,Invalid values");
					// you need this to track when to write to the Suspect file or not
					bool ColumnHeadingsProcessed = true;
					var reader = Database.GetDataReader("SELECT * FROM [cware]", "cware", "");
					if (reader != null)
					{
						int iRecordCounter = 0;
						// reset back to zero
						int _BatchProcessed = 0;
						string sFieldValue = string.Empty;

						while (!HealthCheckerFeedback.Result.ProcessCancelled && reader.Read())
						{
							List<string> BlankFields = new List<string>();

							//Explicitly check ALL FIELDS that SHOULD HAVE A VALUE and CANNOT BE BLANK OR VALUE MISSING OR EMPTY for 'cware'
							foreach (string Field in _FieldMustHaveValue)
							{
								try
								{
									sFieldValue = reader[Field].ToString();
								}
								catch (InvalidOperationException ioe)
								{
									if (ioe.Message.StartsWith("The provider could not determine the Decimal value"))
										HealthCheckerFeedback.LogTableError("cware", reader, "Cannot read value from 'cware." + Field + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "cw_code", "Warehouse Code", ColumnHeadingsProcessed);
									else
										HealthCheckerFeedback.LogTableError("cware", reader, "Cannot read value from 'cware." + Field + "'. Reason: " + ioe.Message + ".", "cw_code", "Warehouse Code", ColumnHeadingsProcessed);
									BlankFields.Add(Field);
									// write column header only once
									ColumnHeadingsProcessed = false;
								}
								catch (Exception e)
								{
									// write to the Suspect file
									HealthCheckerFeedback.LogTableError("cware", reader, "Cannot read value from 'cware." + Field + "'. Reason: " + e.Message + ".", "cw_code", "Warehouse Code", ColumnHeadingsProcessed);
									// write column header only once
									ColumnHeadingsProcessed = false;
								}

								iRecordCounter++;
								if (iRecordCounter == 100000)
								{
									_BatchProcessed = _BatchProcessed + 1;
									HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", _BatchProcessed));
									iRecordCounter = 0;
								}
							}

							//Explicitly check EACH DATE FIELD for valid Date Values for 'cware'
							foreach (KeyValuePair<int, string> FieldMustHaveDateInPast in _FieldMustHaveDateInPast)
							{
								// Windows allows dates as far back as 1st Jan 1753
								if (!reader.IsDBNull(FieldMustHaveDateInPast.Key) && reader.GetDateTime(FieldMustHaveDateInPast.Key).Year < 1899)
								{
									DateTime dtDate = reader.GetDateTime(FieldMustHaveDateInPast.Key);
									if (dtDate.Year < 1753)
										HealthCheckerFeedback.LogTableError("cware", reader, "Invalid date '" + dtDate.ToString("dd/MM/yyyy") + "' in field '" + FieldMustHaveDateInPast.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
									else
										HealthCheckerFeedback.LogTableWarning("cware", reader, "Suspect date '" + dtDate.ToString("dd/MM/yyyy") + "' in field '" + FieldMustHaveDateInPast.Value + "'. Very old date encountered.", "id", "Unique ID", true);
								}
							}


							// Method to identify 'On Hold' records that equal a value of '2' for 'cware'
							bool _recordOnHold = (FieldNames.Contains("state") && reader["state"].ToString() == "2");
							// Displaydata for ALL cware records
							foreach (KeyValuePair<int, string> DisplayField in lstDisplayFields)
							{
								if (!BlankFields.Contains(DisplayField.Value))
								{
									switch (DisplayField.Value)
									{
										case "id":
											if (DoCheckRule(HealthCheckerRuleTypes.CHECK_RULE_ALLOW_ZERO_PADDED_BUT_NOT_BLANKS))
											{
												if (reader.IsDBNull(DisplayField.Key) || (reader.GetInt32Safe(DisplayField.Key) == 0 && !IsPreMigrationHealthCheck))
												{
													if (_recordOnHold) HealthCheckerFeedback.LogTableWarning("cware", reader, "Field 'cware.id' value is empty but should have a value", "cw_code", "Warehouse Code", ColumnHeadingsProcessed);
													else HealthCheckerFeedback.LogTableError("cware", reader, "Field 'cware.id' value is empty but should have a value", "cw_code", "Warehouse Code", ColumnHeadingsProcessed);

													// write column header only once
													ColumnHeadingsProcessed = false;
												}
											}
											break;
										case "datecreated":
											if (DoCheckRule(HealthCheckerRuleTypes.CHECK_RULE_ALLOW_ZERO_PADDED_BUT_NOT_BLANKS))
											{
												if (reader.IsDBNull(DisplayField.Key) || reader.GetDateTime(DisplayField.Key) == VariantBlankDate)
												{
													if (_recordOnHold) HealthCheckerFeedback.LogTableWarning("cware", reader, "Field 'cware.datecreated' value is empty but should have a value", "cw_code", "Warehouse Code", ColumnHeadingsProcessed);
													else HealthCheckerFeedback.LogTableError("cware", reader, "Field 'cware.datecreated' value is empty but should have a value", "cw_code", "Warehouse Code", ColumnHeadingsProcessed);

													// write column header only once
													ColumnHeadingsProcessed = false;
												}
											}
											break;
										case "datemodified":
											if (DoCheckRule(HealthCheckerRuleTypes.CHECK_RULE_ALLOW_ZERO_PADDED_BUT_NOT_BLANKS))
											{
												if (reader.IsDBNull(DisplayField.Key) || reader.GetDateTime(DisplayField.Key) == VariantBlankDate)
												{
													if (_recordOnHold) HealthCheckerFeedback.LogTableWarning("cware", reader, "Field 'cware.datemodified' value is empty but should have a value", "cw_code", "Warehouse Code", ColumnHeadingsProcessed);
													else HealthCheckerFeedback.LogTableError("cware", reader, "Field 'cware.datemodified' value is empty but should have a value", "cw_code", "Warehouse Code", ColumnHeadingsProcessed);

													// write column header only once
													ColumnHeadingsProcessed = false;
												}
											}
											break;
										case "state":
											if (DoCheckRule(HealthCheckerRuleTypes.CHECK_RULE_ALLOW_ZERO_PADDED_BUT_NOT_BLANKS))
											{
												if (reader.IsDBNull(DisplayField.Key) || reader.GetInt16Safe(DisplayField.Key) == 0)
												{
													if (_recordOnHold) HealthCheckerFeedback.LogTableWarning("cware", reader, "Field 'cware.state' value is empty but should have a value", "cw_code", "Warehouse Code", ColumnHeadingsProcessed);
													else HealthCheckerFeedback.LogTableError("cware", reader, "Field 'cware.state' value is empty but should have a value", "cw_code", "Warehouse Code", ColumnHeadingsProcessed);

													// write column header only once
													ColumnHeadingsProcessed = false;
												}
											}
											break;

										case "cw_code":
											if (DoCheckRule(HealthCheckerRuleTypes.CHECK_RULE_ALLOW_ZERO_PADDED_BUT_NOT_BLANKS))
											{
												if (reader.IsDBNull(DisplayField.Key) || reader.GetStringSafe(DisplayField.Key) == "")
												{
													if (_recordOnHold) HealthCheckerFeedback.LogTableWarning("cware", reader, "Field 'cware.cw_code' value is empty but should have a value", "cw_code", "Warehouse Code", ColumnHeadingsProcessed);
													else HealthCheckerFeedback.LogTableError("cware", reader, "Field 'cware.cw_code' value is empty but should have a value", "cw_code", "Warehouse Code", ColumnHeadingsProcessed);

													// write column header only once
													ColumnHeadingsProcessed = false;
												}
											}
											break;

										case "cw_desc":
											if (DoCheckRule(HealthCheckerRuleTypes.CHECK_RULE_ALLOW_ZERO_PADDED_BUT_NOT_BLANKS))
											{
												if (reader.IsDBNull(DisplayField.Key) || reader.GetStringSafe(DisplayField.Key) == "")
												{
													if (_recordOnHold) HealthCheckerFeedback.LogTableWarning("cware", reader, "Field 'cware.cw_desc' value is empty but should have a value", "cw_code", "Warehouse Code", ColumnHeadingsProcessed);
													else HealthCheckerFeedback.LogTableError("cware", reader, "Field 'cware.cw_desc' value is empty but should have a value", "cw_code", "Warehouse Code", ColumnHeadingsProcessed);

													// write column header only once
													ColumnHeadingsProcessed = false;
												}
											}
											break;

									}
								}
							}
						}
						// close reader
						reader.Close();
						//release the resource just in case
						reader = null;
					}
					HealthCheckerFeedback.LogEndTime("DHC.Table.cware,Summary,Invalid values");
				}

				if (DoCheckRule(HealthCheckerRuleTypes.CHECK_FIELDS_FOR_DUPLICATES))
				{
					HealthCheckerFeedback.LogStartTime("DHC.Table.cware,Summary,Duplicates");

					//SQL Duplicates check
					if (!HealthCheckerFeedback.Result.ProcessCancelled && FieldNames.Contains("cw_code"))
					{
						HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

						var reader = Database.GetDataReader("SELECT [cw_code], count(*) FROM [cware] GROUP BY [cw_code] HAVING count(*) > 1", "cware", "");
						if (reader != null)
						{
							int Counter = 0;
							while (reader.Read())
							{
								// write column header only first time only for each table for FILE check
								HealthCheckerFeedback.LogTableError("cware", reader, "Duplicate values '" + reader.GetExpression("cw_code") + "' found in 'cw_code'. This should be unique.", "cw_code", "Warehouse Code", Counter == 0);
								Counter++;
								if (Counter == 100000) Counter = 0;
							}
							// close reader
							reader.Close();
							//release the resource just in case
							reader = null;
						}
					}
					//SQL Duplicates check
					if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && FieldNames.Contains("id"))
					{
						HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

						var reader = Database.GetDataReader("SELECT [id], count(*) FROM [cware] GROUP BY [id] HAVING count(*) > 1", "cware", "");
						if (reader != null)
						{
							int Counter = 0;
							while (reader.Read())
							{
								// write column header only first time only for each table for FILE check
								HealthCheckerFeedback.LogTableError("cware", reader, "Duplicate values '" + reader.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", Counter == 0);
								Counter++;
								if (Counter == 100000) Counter = 0;
							}
							// close reader
							reader.Close();
							//release the resource just in case
							reader = null;
						}
					}
					HealthCheckerFeedback.LogEndTime("DHC.Table.cware,Summary,Duplicates");
				}
			}
			// End Phase
			HealthCheckerFeedback.LogPhaseEnd();
		}
	}
}
