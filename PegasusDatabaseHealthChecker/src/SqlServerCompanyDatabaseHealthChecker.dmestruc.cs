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
		private void ValidateTable_dmestruc()
		{
			HealthCheckerFeedback.LogPhaseStart("Table dmestruc", "dmestruc", "Equipment Components");

			if (Database.DoesTableExist("dmestruc"))
			{
				string[] tableFieldNames = Database.GetAllFieldNames("dmestruc");

				List<string> nullableFields = new List<string>();

				if (DoCheckRule(HealthCheckerRuleTypes.CheckNullable) && tableFieldNames.Contains("id"))
					nullableFields.Add("id");
				if (DoCheckRule(HealthCheckerRuleTypes.CheckNullable) && tableFieldNames.Contains("estrucid"))
					nullableFields.Add("estrucid");
				if (DoCheckRule(HealthCheckerRuleTypes.CheckNullable) && tableFieldNames.Contains("eregid"))
					nullableFields.Add("eregid");
				if (DoCheckRule(HealthCheckerRuleTypes.CheckNullable) && tableFieldNames.Contains("quantity"))
					nullableFields.Add("quantity");
				if (DoCheckRule(HealthCheckerRuleTypes.CheckNullable) && tableFieldNames.Contains("createdid"))
					nullableFields.Add("createdid");
				if (DoCheckRule(HealthCheckerRuleTypes.CheckNullable) && tableFieldNames.Contains("helpid"))
					nullableFields.Add("helpid");

				// Variant fields
				List<KeyValuePair<int, string>> variantFields = new List<KeyValuePair<int, string>>();
				if (DoCheckRule(HealthCheckerRuleTypes.CheckVariant) && tableFieldNames.Contains("datecreated"))
					variantFields.Add(new KeyValuePair<int, string>(tableFieldNames.GetArrayIndex("datecreated"), "datecreated"));
				if (DoCheckRule(HealthCheckerRuleTypes.CheckVariant) && tableFieldNames.Contains("datemodified"))
					variantFields.Add(new KeyValuePair<int, string>(tableFieldNames.GetArrayIndex("datemodified"), "datemodified"));
				if (DoCheckRule(HealthCheckerRuleTypes.CheckVariant) && tableFieldNames.Contains("effdate"))
					variantFields.Add(new KeyValuePair<int, string>(tableFieldNames.GetArrayIndex("effdate"), "effdate"));
				if (DoCheckRule(HealthCheckerRuleTypes.CheckVariant) && tableFieldNames.Contains("warrexp"))
					variantFields.Add(new KeyValuePair<int, string>(tableFieldNames.GetArrayIndex("warrexp"), "warrexp"));

				List<KeyValuePair<int, string>> checkValidityFields = new List<KeyValuePair<int, string>>();
				if (tableFieldNames.Contains("id"))
					checkValidityFields.Add(new KeyValuePair<int, string>(tableFieldNames.GetArrayIndex("id"), "id"));
				if (tableFieldNames.Contains("datecreated"))
					checkValidityFields.Add(new KeyValuePair<int, string>(tableFieldNames.GetArrayIndex("datecreated"), "datecreated"));
				if (tableFieldNames.Contains("datemodified"))
					checkValidityFields.Add(new KeyValuePair<int, string>(tableFieldNames.GetArrayIndex("datemodified"), "datemodified"));
				if (tableFieldNames.Contains("state"))
					checkValidityFields.Add(new KeyValuePair<int, string>(tableFieldNames.GetArrayIndex("state"), "state"));
				if (tableFieldNames.Contains("quantity"))
					checkValidityFields.Add(new KeyValuePair<int, string>(tableFieldNames.GetArrayIndex("quantity"), "quantity"));

				// Check for issues that cause cursor excpetions
				if (nullableFields.Count > 0 || variantFields.Count > 0 || checkValidityFields.Count > 0)
				{
					HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");

					HealthCheckerFeedback.LogStartTime("DHC.Table.dmestruc,Summary,Invalid values");

					SqlDataReader parentReader = Database.GetDataReader("SELECT * FROM [dmestruc]", "dmestruc");

					if (parentReader != null)
					{
						int counter = 0;
						bool isFirstIssue = true;
						int batchNo = 0; 
						string valueString = String.Empty;
						while (!HealthCheckerFeedback.Result.ProcessCancelled && parentReader.Read())
						{
							List<string> fieldsWithInvalidValues = new List<string>();

							// NULL values in nullable fields
							foreach (string fieldName in nullableFields)
							{
								// Test specifically for the null value exception' as casting the value acts as a form of validation and if this fails result is treated as an error
								try
								{
									// ReSharper disable once UnusedVariable
									valueString = parentReader[fieldName].ToString();
								}
								catch(InvalidOperationException invalidOperationException)
								{
									if (invalidOperationException.Message.StartsWith("The provider could not determine the Decimal value"))
										HealthCheckerFeedback.LogTableError("dmestruc", parentReader, "Cannot read value from 'dmestruc." + fieldName + "'. The most likely reason " +
											"for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", isFirstIssue);
									else
										HealthCheckerFeedback.LogTableError("dmestruc", parentReader, "Cannot read value from 'dmestruc." + fieldName + "'. Reason: " + invalidOperationException.Message +
											".", "id", "Id", isFirstIssue);

									fieldsWithInvalidValues.Add(fieldName);

									isFirstIssue = false;
								}
								catch(Exception exception)
								{
									HealthCheckerFeedback.LogTableError("dmestruc", parentReader, "Cannot read value from 'dmestruc." + fieldName + "'. Reason: " + exception.Message +
										".", "id", "Id", isFirstIssue);
									
									isFirstIssue = false;
								}

								counter++;

								if (counter == 100000)
								{
									batchNo++;

									HealthCheckerFeedback.LogPhaseMessage(String.Format("Checking for invalid values batch {0}", batchNo));

									counter = 0;
								}
							}

							// Variant values in date fields
							foreach (KeyValuePair<int, string> field in variantFields)
							{
								if (!parentReader.IsDBNull(field.Key) && parentReader.GetDateTime(field.Key).Year < 1899)
								{
									DateTime value = parentReader.GetDateTime(field.Key);

									// Issue can result in an TSQL error 'date2dbdate' when converting the date to DBDATE, so this issue has to be considered showstopper, which
									// will prevent the migration going further.
									if (value.Year < 1753)
										HealthCheckerFeedback.LogTableError("dmestruc", parentReader, "Invalid date '" + value.ToString("dd/MM/yyyy") + "' in field '" + field.Value + "'. " +
											"Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
									else
										HealthCheckerFeedback.LogTableWarning("dmestruc", parentReader, "Suspect date '" + value.ToString("dd/MM/yyyy") + "' in field '" + field.Value +
											"'. Very old date encountered.", "id", "Unique ID", true);
								}
							}

							bool fieldHasNoValue = false;
							if (tableFieldNames.Contains("state") && parentReader["state"].ToString() == "2")
								fieldHasNoValue = true;

							// Check the validity of each value in a row and log a warning if any invalid value is detected
							foreach (KeyValuePair<int, string> checkField in checkValidityFields)
							{
								if (!fieldsWithInvalidValues.Contains(checkField.Value))
								{
									switch (checkField.Value)
									{
										case "id":
											if(DoCheckRule(HealthCheckerRuleTypes.CheckForEmptyValues))
											{
												if(parentReader.IsDBNull(checkField.Key) || (parentReader.GetInt32Safe(checkField.Key) == 0 && !IsPreMigrationHealthCheck))
												{
													if(fieldHasNoValue)
														HealthCheckerFeedback.LogTableWarning("dmestruc", parentReader, "Field 'dmestruc.id' value is empty but should have a value", "id",
															"Id", isFirstIssue);
													else
														HealthCheckerFeedback.LogTableError("dmestruc", parentReader, "Field 'dmestruc.id' value is empty but should have a value", "id",
															"Id", isFirstIssue);

													isFirstIssue = false;
												}
											}

											break;
										case "datecreated":
											if(DoCheckRule(HealthCheckerRuleTypes.CheckForEmptyValues))
											{
												if(parentReader.IsDBNull(checkField.Key) || parentReader.GetDateTime(checkField.Key) == VariantBlankDate)
												{
													if(fieldHasNoValue)
														HealthCheckerFeedback.LogTableWarning("dmestruc", parentReader, "Field 'dmestruc.datecreated' value is empty but should have a value",
															"id", "Id", isFirstIssue);
													else
														HealthCheckerFeedback.LogTableError("dmestruc", parentReader, "Field 'dmestruc.datecreated' value is empty but should have a value",
															"id", "Id", isFirstIssue);

													isFirstIssue = false;
												}
											}

											break;
										case "datemodified":
											if(DoCheckRule(HealthCheckerRuleTypes.CheckForEmptyValues))
											{
												if(parentReader.IsDBNull(checkField.Key) || parentReader.GetDateTime(checkField.Key) == VariantBlankDate)
												{
													if(fieldHasNoValue)
														HealthCheckerFeedback.LogTableWarning("dmestruc", parentReader, "Field 'dmestruc.datemodified' value is empty but " +
															"should have a value", "id", "Id", isFirstIssue);
													else
														HealthCheckerFeedback.LogTableError("dmestruc", parentReader, "Field 'dmestruc.datemodified' value is empty but " +
															"should have a value", "id", "Id", isFirstIssue);

													isFirstIssue = false;
												}
											}

											break;
										case "state":
											if(DoCheckRule(HealthCheckerRuleTypes.CheckForEmptyValues))
											{
												if(parentReader.IsDBNull(checkField.Key) || parentReader.GetInt16Safe(checkField.Key) == 0)
												{
													if(fieldHasNoValue)
														HealthCheckerFeedback.LogTableWarning("dmestruc", parentReader, "Field 'dmestruc.state' value is empty but should have a value", "id",
															"Id", isFirstIssue);
													else
														HealthCheckerFeedback.LogTableError("dmestruc", parentReader, "Field 'dmestruc.state' value is empty but should have a value", "id",
															"Id", isFirstIssue);

													isFirstIssue = false;
												}
											}

											break;
										case "quantity":
											// Value cannot be less than value allowed in database
											if (DoCheckRule(HealthCheckerRuleTypes.CheckRange))
											{
												if(!parentReader.IsDBNull(checkField.Key))
												{
													decimal value = parentReader.GetDecimalSafe(checkField.Key);

													decimal minValue = -99999999999M;

													if(value != 0M && parentReader.FieldValueIsLess(checkField.Key, minValue))
													{
														HealthCheckerFeedback.LogTableError("dmestruc", parentReader, string.Format("Field 'dmestruc.quantity' value '{0}' is less " +
															"than the allowed minimum value '-99999999999' that should be stored in the database field", value), "id", "Id", isFirstIssue);

														isFirstIssue = false;
													}
												}
											}

											// Value cannot be greater than value allowed in database
											if (DoCheckRule(HealthCheckerRuleTypes.CheckRangeHigh))
											{
												if(!parentReader.IsDBNull(checkField.Key))
												{
													decimal value = parentReader.GetDecimalSafe(checkField.Key);

													decimal maxValue = 999999999999M; // Same as decimal(12)

													if(value != 0M && parentReader.FieldValueIsGreater(checkField.Key, maxValue))
													{
														HealthCheckerFeedback.LogTableError("dmestruc", parentReader, string.Format("Field 'dmestruc.quantity' value '{0}' " +
															"is greater than the allowed maximum value '999999999999' that should be stored in the database field", value), "id", "Id",
															isFirstIssue);

														isFirstIssue = false;
													}
												}
											}

											break;
									}
								}
							}
						}

						parentReader.Close();
						parentReader = null;
					}

					HealthCheckerFeedback.LogEndTime("DHC.Table.dmestruc,Summary,Invalid values");
				}
			
				// Duplicate values in key field(s)
				if(DoCheckRule(HealthCheckerRuleTypes.CheckDuplicates))
				{
					HealthCheckerFeedback.LogStartTime("DHC.Table.dmestruc,Summary,Duplicates");

					if (!HealthCheckerFeedback.Result.ProcessCancelled)
					{
						if (!IsPreMigrationHealthCheck)
						{
							if (tableFieldNames.Contains("id"))
							{
								HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

								SqlDataReader errorReader = Database.GetDataReader("SELECT [id], count(*) FROM [dmestruc] GROUP BY [id] HAVING count(*) > 1",
									"dmestruc");

								if (errorReader != null)
								{
									int counter = 0;
									while (errorReader.Read())
									{
										HealthCheckerFeedback.LogTableError("dmestruc", errorReader, "Duplicate values '" + errorReader.GetExpression("id") + "' found in " +
											"'id'. This should be unique.", "id", "Id", counter == 0);

										counter++;

										if (counter == 100000)
											counter = 0;
									}

									errorReader.Close();
									errorReader = null;
								}
							}
						}
					}

					HealthCheckerFeedback.LogEndTime("DHC.Table.dmestruc,Summary,Duplicates");
				}
			}

			HealthCheckerFeedback.LogPhaseEnd();
		}
	}
}
