using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Linq;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
	partial class FoxproCompanyDatabaseHealthChecker : CoreHealthChecker
	{
		private void ValidateTable_ahknam()
		{
			HealthCheckerFeedback.LogPhaseStart("Table ahknam", "ahknam", "ECB Hook Names");

			// These are the core check rules, but each section/table may have additional checks that should be performed 
			if (Database.DoesTableExist("ahknam"))
			{
				string[] tableFieldList = Database.GetAllFieldNames("ahknam");

				List<string> numericFields = new List<string>();
				if (DoCheckRule(HealthCheckerRuleTypes.CheckNumericFieldNotBlank) && tableFieldList.Contains("id")) numericFields.Add("id");

				List<KeyValuePair<int, string>> dateFields = new List<KeyValuePair<int, string>>();
				if (DoCheckRule(HealthCheckerRuleTypes.CheckDateFieldNotBlank) && tableFieldList.Contains("datecreated")) dateFields.Add(new KeyValuePair<int, string>(tableFieldList.GetArrayIndex("datecreated") + 1, "datecreated"));
				if (DoCheckRule(HealthCheckerRuleTypes.CheckDateFieldNotBlank) && tableFieldList.Contains("datemodified")) dateFields.Add(new KeyValuePair<int, string>(tableFieldList.GetArrayIndex("datemodified") + 1, "datemodified"));

				// If reading the data, pull out these fields too
				// These are fields that should be readable for each row
				List<KeyValuePair<int, string>> readFields = new List<KeyValuePair<int, string>>();
				if (tableFieldList.Contains("id")) readFields.Add(new KeyValuePair<int, string>(tableFieldList.GetArrayIndex("id") + 1, "id"));
				if (tableFieldList.Contains("datecreated")) readFields.Add(new KeyValuePair<int, string>(tableFieldList.GetArrayIndex("datecreated") + 1, "datecreated"));
				if (tableFieldList.Contains("datemodified")) readFields.Add(new KeyValuePair<int, string>(tableFieldList.GetArrayIndex("datemodified") + 1, "datemodified"));
				if (tableFieldList.Contains("state")) readFields.Add(new KeyValuePair<int, string>(tableFieldList.GetArrayIndex("state") + 1, "state"));

				if (numericFields.Count > 0 || dateFields.Count > 0 || readFields.Count > 0)
				{
					HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
					HealthCheckerFeedback.LogStartTime($"DHC.Table.ahknam,Summary,Invalid values");

					// Get the data from the table, including row id
					OleDbDataReader reader = Database.GetDataReader("SELECT RecNo() as recno, * FROM ahknam", "ahknam");
					if (reader != null)
					{
						int currentRow = 0;
						bool firstError = true;
						int batch = 0;

						string fieldName = string.Empty;

						while (!HealthCheckerFeedback.Result.ProcessCancelled && reader.Read())
						{
							List<string> invalidFields = new List<string>();

							// Check just the numeric fields
							// Note, if this throws an exception, then there is a odd value either in the field or the structure is broken
							foreach (string field in numericFields)
							{
								try
								{
									// If we can't read the field, then something is wrong and we won't be able to check for blank values, so just log this, continue and move on
									// We log it as an error so that if this is running in Pre-migration health check it will fail the migration checks
									fieldName = reader[field].ToString();
								}
								catch (InvalidOperationException ex)
								{
									// Microsoft to decided it is a good idea to regularly break this .NET call, so now we have to check for this and try work out what the issue actually is
									if (ex.Message.StartsWith("The provider could not determine the Decimal value"))
										HealthCheckerFeedback.LogTableError("ahknam", reader, "Cannot read value from 'ahknam." + field + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", firstError);
									else
										HealthCheckerFeedback.LogTableError("ahknam", reader, "Cannot read value from 'ahknam." + field + "'. Reason: " + ex.Message + ".", "id", "Id", firstError);

									// Indicate we have an issue with this field
									invalidFields.Add(field);
									firstError = false;
								}
								catch (Exception ex)
								{
									// Some other exception type than the one Microsoft decided to it is acceptable to change.
									HealthCheckerFeedback.LogTableError("ahknam", reader, "Cannot read value from 'ahknam." + field + "'. Reason: " + ex.Message + ".", "id", "Id", firstError);
									firstError = false;
								}

								currentRow++;
								if (currentRow == 100000)
								{
									batch++;
									HealthCheckerFeedback.LogPhaseMessage($"Checking for invalid values batch {batch}");
									currentRow = 0;
								}
							}

							// Check the date fields
							foreach (KeyValuePair<int, string> field in dateFields)
							{
								// If it's not null and it's an old date then log it
								if (!reader.IsDBNull(field.Key) && (reader.GetDateTime(field.Key).Year < 1899))
								{
									DateTime dateCheck = reader.GetDateTime(field.Key);
									if (dateCheck.Year < 1753)
										HealthCheckerFeedback.LogTableError("ahknam", reader, "Invalid date '" + dateCheck.ToString("dd/MM/yyyy") + "' in field '" + field.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
									else
										HealthCheckerFeedback.LogTableWarning("ahknam", reader, "Suspect date '" + dateCheck.ToString("dd/MM/yyyy") + "' in field '" + field.Value + "'. Very old date encountered.", "id", "Unique ID", true);
								}
							}

							// Check for valid data in each field
							bool isDeleted = tableFieldList.Contains("state") && (reader["state"].ToString() == "2");

							// Process by fields rather than by checker order, as, if the reading of the field fails from numericFields check then the type is wrong and we can skip that one
							foreach (KeyValuePair<int, string> field in readFields)
							{
								if (!invalidFields.Contains(field.Value))
								{
									switch (field.Value)
									{
										case "id":
											if (DoCheckRule(HealthCheckerRuleTypes.CheckRequiredFieldNotBlank))
											{
												if (reader.IsDBNull(field.Key) || (reader.GetDecimalSafe(field.Key) == 0m && !IsPreMigrationHealthCheck))
												{
													if (isDeleted)
														HealthCheckerFeedback.LogTableWarning("ahknam", reader, "Field 'ahknam.id' value is empty but should have a value", "id", "Id", firstError);
													else
														HealthCheckerFeedback.LogTableError("ahknam", reader, "Field 'ahknam.id' value is empty but should have a value", "id", "Id", firstError);
													firstError = false;
												}
											}
											break;
										case "datecreated":
											if (DoCheckRule(HealthCheckerRuleTypes.CheckRequiredFieldNotBlank))
											{
												if (reader.IsDBNull(field.Key) || reader.GetDateTime(field.Key) == VariantBlankDate)
												{
													if (isDeleted)
														HealthCheckerFeedback.LogTableWarning("ahknam", reader, "Field 'ahknam.datecreated' value is empty but should have a value", "id", "Id", firstError);
													else
														HealthCheckerFeedback.LogTableError("ahknam", reader, "Field 'ahknam.datecreated' value is empty but should have a value", "id", "Id", firstError);
													firstError = false;
												}
											}
											break;
										case "datemodified":
											if (DoCheckRule(HealthCheckerRuleTypes.CheckRequiredFieldNotBlank))
											{
												if (reader.IsDBNull(field.Key) || reader.GetDateTime(field.Key) == VariantBlankDate)
												{
													if (isDeleted)
														HealthCheckerFeedback.LogTableWarning("ahknam", reader, "Field 'ahknam.datemodified' value is empty but should have a value", "id", "Id", firstError);
													else
														HealthCheckerFeedback.LogTableError("ahknam", reader, "Field 'ahknam.datemodified' value is empty but should have a value", "id", "Id", firstError);
													firstError = false;
												}
											}
											break;
										case "state":
											if (DoCheckRule(HealthCheckerRuleTypes.CheckRequiredFieldNotBlank))
											{
												if (reader.IsDBNull(field.Key) || reader.GetInt16Safe(field.Key) == 0)
												{
													if (isDeleted)
														HealthCheckerFeedback.LogTableWarning("ahknam", reader, "Field 'ahknam.state' value is empty but should have a value", "id", "Id", firstError);
													else
														HealthCheckerFeedback.LogTableError("ahknam", reader, "Field 'ahknam.state' value is empty but should have a value", "id", "Id", firstError);
													firstError = false;
												}
											}
											break;
									}
								}
							}
						}

						reader.Close();
						reader = null;
					}

					HealthCheckerFeedback.LogEndTime($"DHC.Table.ahknam,Summary,Invalid values");
				}

				// Duplicate checking is expensive process, can take a long time to check big tables which are not indexed, so allow this to be excluded
				if (DoCheckRule(HealthCheckerRuleTypes.CheckDuplicateRows))
				{
					HealthCheckerFeedback.LogStartTime($"DHC.Table.ahknam,Summary,Duplicates");

					// Phase will be ended at the end of the function
					if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && tableFieldList.Contains("id"))
					{
						HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

						OleDbDataReader reader2 = Database.GetDataReader("SELECT id, count(*) FROM ahknam GROUP BY id HAVING count(*) > 1", "ahknam");
						if (reader2 != null)
						{
							int count = 0;
							while (reader2.Read())
							{
								HealthCheckerFeedback.LogTableError("ahknam", reader2, "Duplicate values '" + reader2.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", count == 0);
								count++;
								if (count == 100000) count = 0;
							}
							reader2.Close();
							reader2 = null;
						}
					}
					HealthCheckerFeedback.LogEndTime($"DHC.Table.ahknam,Summary,Duplicates");
				}
			}
			HealthCheckerFeedback.LogPhaseEnd();
		}
	}
}
