using System;
using System.Collections.Generic;
using System.Linq;
using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
	internal partial class SqlServerCompanyDatabaseHealthChecker : CoreHealthChecker
	{
		/// <summary>
		/// Checks the engineer-team table for unreadable integers, very old dates, empty required
		/// fields and duplicate ids. If the table does not exist, only the phase start and end are
		/// logged.
		/// </summary>
		private void ValidateTable_dmengteam()
		{
			HealthCheckerFeedback.LogPhaseStart("Table dmengteam", "dmengteam", "Engineer Teams");

			if (Database.DoesTableExist("dmengteam"))
			{
				var allFieldNames = Database.GetAllFieldNames("dmengteam");

				var integerFields = new List<string>();
				// Integer fields are read by name through the indexer, so a value the provider
				// cannot convert surfaces as an exception in the loop below.
				if (DoCheckRule(HealthCheckerRuleTypes.IntegerFieldsCheck) && allFieldNames.Contains("id")) integerFields.Add("id");
				if (DoCheckRule(HealthCheckerRuleTypes.IntegerFieldsCheck) && allFieldNames.Contains("contid")) integerFields.Add("contid");

				var dateFields = new List<KeyValuePair<int, string>>();
				// Date and blank checks keep the column ordinal alongside the name, because
				// IsDBNull and the typed getters take an ordinal.
				if (DoCheckRule(HealthCheckerRuleTypes.DateFieldsRangeCheck) && allFieldNames.Contains("datecreated")) dateFields.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("datecreated"), "datecreated"));
				if (DoCheckRule(HealthCheckerRuleTypes.DateFieldsRangeCheck) && allFieldNames.Contains("datemodified")) dateFields.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("datemodified"), "datemodified"));

				var badDataFields = new List<KeyValuePair<int, string>>();
				// Blank checks are listed whenever the column exists. Whether each one runs
				// depends on the NotBlankOrNotNullChecks rule, which is tested per row.
				if (allFieldNames.Contains("id")) badDataFields.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("id"), "id"));
				if (allFieldNames.Contains("datecreated")) badDataFields.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("datecreated"), "datecreated"));
				if (allFieldNames.Contains("datemodified")) badDataFields.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("datemodified"), "datemodified"));
				if (allFieldNames.Contains("state")) badDataFields.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("state"), "state"));

				if (integerFields.Count > 0 || dateFields.Count > 0 || badDataFields.Count > 0)
				{
					HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
					HealthCheckerFeedback.LogStartTime("DHC.Table.dmengteam,Summary,Invalid values");

					// A null reader skips the row scan, but the end time is still logged so the
					// start and end entries stay paired.
					var dataReader = Database.GetDataReader("SELECT * FROM [dmengteam]", "dmengteam");

					if (dataReader != null)
					{
						var batchCount = 0;
						var firstError = true;
						var nextBatch = 0;
						var strValue = string.Empty;

						// Cancellation is checked before each row, so a cancelled run stops after
						// the current row and still closes the reader.
						while (HealthCheckerFeedback.Result.ProcessCancelled == false && dataReader.Read())
						{
							var fieldsWithErrors = new List<string>();

							foreach (var fieldName in integerFields)
							{
								try
								{
									strValue = dataReader[fieldName].ToString();
								}
								catch (InvalidOperationException ex)
								{
									// Only an InvalidOperationException whose message starts with
									// this text gets the "too large" wording. Any other message is
									// reported as it stands.
									if (ex.Message.StartsWith("The provider could not determine the Decimal value"))
										HealthCheckerFeedback.LogTableError("dmengteam", dataReader, "Cannot read value from 'dmengteam." + fieldName + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", firstError);
									else
										HealthCheckerFeedback.LogTableError("dmengteam", dataReader, "Cannot read value from 'dmengteam." + fieldName + "'. Reason: " + ex.Message + ".", "id", "Id", firstError);

									// Recording the field here makes the blank-value checks below
									// skip it for this row, so an unreadable value is not read a
									// second time.
									fieldsWithErrors.Add(fieldName);
									firstError = false;
								}
								catch (Exception ex)
								{
									HealthCheckerFeedback.LogTableError("dmengteam", dataReader, "Cannot read value from 'dmengteam." + fieldName + "'. Reason: " + ex.Message + ".", "id", "Id", firstError);
									firstError = false;
								}

								// This counts field reads, not rows. With two integer fields, a
								// progress message appears about every 50,000 rows.
								batchCount++;
								if (batchCount == 100000)
								{
									nextBatch++;
									HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", nextBatch));
									batchCount = 0;
								}
							}

							foreach (var idx in dateFields)
							{
								// Years up to 1898 are flagged. Years below 1753 fall outside the
								// SQL Server datetime range and are errors. Years from 1753 to
								// 1898 are only suspect and get a warning.
								if (dataReader.IsDBNull(idx.Key) == false && dataReader.GetDateTime(idx.Key).Year < 1899)
								{
									var dateVal = dataReader.GetDateTime(idx.Key);

									if (dateVal.Year < 1753) // SqlDateTime.MinValue - see http://msdn.microsoft.com/en-us/library/system.data.sqltypes.sqldatetime(v=vs.110).aspx
										HealthCheckerFeedback.LogTableError("dmengteam", dataReader, "Invalid date '" + dateVal.ToString("dd/MM/yyyy") + "' in field '" + idx.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
									else
										HealthCheckerFeedback.LogTableWarning("dmengteam", dataReader, "Suspect date '" + dateVal.ToString("dd/MM/yyyy") + "' in field '" + idx.Value + "'. Very old date encountered.", "id", "Unique ID", true);
								}
							}

							// A state of "2" marks a deleted record. Its empty-field findings
							// below are logged as warnings rather than errors. The comparison is
							// on the text form, so a null or any other value counts as not
							// deleted.
							var stateIsValid = allFieldNames.Contains("state") && dataReader["state"].ToString() == "2";

							foreach (var idx in badDataFields)
							{
								if (fieldsWithErrors.Contains(idx.Value) == false)
								{
									switch (idx.Value)
									{
										case "id":
											if (DoCheckRule(HealthCheckerRuleTypes.NotBlankOrNotNullChecks))
											{
												// A zero id counts as empty only outside a
												// pre-migration check. A null id is always reported.
												if (dataReader.IsDBNull(idx.Key) || (dataReader.GetInt32Safe(idx.Key) == 0 && IsPreMigrationHealthCheck == false))
												{
													if (stateIsValid)
														HealthCheckerFeedback.LogTableWarning("dmengteam", dataReader, "Field 'dmengteam.id' value is empty but should have a value", "id", "Id", firstError);
													else
														HealthCheckerFeedback.LogTableError("dmengteam", dataReader, "Field 'dmengteam.id' value is empty but should have a value", "id", "Id", firstError);

													firstError = false;
												}
											}
											break;

										case "datecreated":
											if (DoCheckRule(HealthCheckerRuleTypes.NotBlankOrNotNullChecks))
											{
												// A date equal to VariantBlankDate is treated the
												// same as a null.
												if (dataReader.IsDBNull(idx.Key) || dataReader.GetDateTime(idx.Key) == VariantBlankDate)
												{
													if (stateIsValid)
														HealthCheckerFeedback.LogTableWarning("dmengteam", dataReader, "Field 'dmengteam.datecreated' value is empty but should have a value", "id", "Id", firstError);
													else
														HealthCheckerFeedback.LogTableError("dmengteam", dataReader, "Field 'dmengteam.datecreated' value is empty but should have a value", "id", "Id", firstError);

													firstError = false;
												}
											}
											break;

										case "datemodified":
											if (DoCheckRule(HealthCheckerRuleTypes.NotBlankOrNotNullChecks))
											{
												if (dataReader.IsDBNull(idx.Key) || dataReader.GetDateTime(idx.Key) == VariantBlankDate)
												{
													if (stateIsValid)
														HealthCheckerFeedback.LogTableWarning("dmengteam", dataReader, "Field 'dmengteam.datemodified' value is empty but should have a value", "id", "Id", firstError);
													else
														HealthCheckerFeedback.LogTableError("dmengteam", dataReader, "Field 'dmengteam.datemodified' value is empty but should have a value", "id", "Id", firstError);

													firstError = false;
												}
											}
											break;

										case "state":
											if (DoCheckRule(HealthCheckerRuleTypes.NotBlankOrNotNullChecks))
											{
												// A state of zero counts as empty. A deleted record
												// has state 2, so it never reaches the branch below.
												if (dataReader.IsDBNull(idx.Key) || dataReader.GetInt16Safe(idx.Key) == 0)
												{
													if (stateIsValid)
														HealthCheckerFeedback.LogTableWarning("dmengteam", dataReader, "Field 'dmengteam.state' value is empty but should have a value", "id", "Id", firstError);
													else
														HealthCheckerFeedback.LogTableError("dmengteam", dataReader, "Field 'dmengteam.state' value is empty but should have a value", "id", "Id", firstError);

													firstError = false;
												}
											}
											break;
									}
								}
							}
						}

						dataReader.Close();
						dataReader = null;
					}

					HealthCheckerFeedback.LogEndTime("DHC.Table.dmengteam,Summary,Invalid values");
				}

				if (DoCheckRule(HealthCheckerRuleTypes.DuplicateValueChecks))
				{
					HealthCheckerFeedback.LogStartTime("DHC.Table.dmengteam,Summary,Duplicates");
					// Duplicate ids are not checked in a pre-migration run, and not checked when
					// the table has no id column.
					if (HealthCheckerFeedback.Result.ProcessCancelled == false && IsPreMigrationHealthCheck == false && allFieldNames.Contains("id"))
					{
						HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
						var rs2 = Database.GetDataReader("SELECT [id], count(*) FROM [dmengteam] GROUP BY [id] HAVING count(*) > 1", "dmengteam");
						if (rs2 != null)
						{
							var nextBlock = 0;

							while (rs2.Read())
							{
								// The last argument is true for the first row and again after each
								// 100,000 rows, because the counter wraps to zero.
								HealthCheckerFeedback.LogTableError("dmengteam", rs2, "Duplicate values '" + rs2.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", nextBlock == 0);
								nextBlock++;
								if (nextBlock == 100000) nextBlock = 0;
							}

							rs2.Close();
							rs2 = null;
						}
					}
					HealthCheckerFeedback.LogEndTime("DHC.Table.dmengteam,Summary,Duplicates");
				}
			}

			HealthCheckerFeedback.LogPhaseEnd();
		}


		/// <summary>
		/// Checks the equipment-skill table in the same way as dmengteam, with eregid in place of
		/// contid as the second integer field.
		/// </summary>
		private void ValidateTable_dmeqskill()
		{
			HealthCheckerFeedback.LogPhaseStart("Table dmeqskill", "dmeqskill", "Equipment Skills");

			if (Database.DoesTableExist("dmeqskill"))
			{
				var allFieldNames = Database.GetAllFieldNames("dmeqskill");

				var integerFields = new List<string>();
				// Integer fields are read by name through the indexer, so a value the provider
				// cannot convert surfaces as an exception in the loop below.
				if (DoCheckRule(HealthCheckerRuleTypes.IntegerFieldsCheck) && allFieldNames.Contains("id")) integerFields.Add("id");
				if (DoCheckRule(HealthCheckerRuleTypes.IntegerFieldsCheck) && allFieldNames.Contains("eregid")) integerFields.Add("eregid");

				var dateFields = new List<KeyValuePair<int, string>>();
				// Date and blank checks keep the column ordinal alongside the name, because
				// IsDBNull and the typed getters take an ordinal.
				if (DoCheckRule(HealthCheckerRuleTypes.DateFieldsRangeCheck) && allFieldNames.Contains("datecreated")) dateFields.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("datecreated"), "datecreated"));
				if (DoCheckRule(HealthCheckerRuleTypes.DateFieldsRangeCheck) && allFieldNames.Contains("datemodified")) dateFields.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("datemodified"), "datemodified"));

				var badDataFields = new List<KeyValuePair<int, string>>();
				// Blank checks are listed whenever the column exists. Whether each one runs
				// depends on the NotBlankOrNotNullChecks rule, which is tested per row.
				if (allFieldNames.Contains("id")) badDataFields.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("id"), "id"));
				if (allFieldNames.Contains("datecreated")) badDataFields.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("datecreated"), "datecreated"));
				if (allFieldNames.Contains("datemodified")) badDataFields.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("datemodified"), "datemodified"));
				if (allFieldNames.Contains("state")) badDataFields.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("state"), "state"));

				if (integerFields.Count > 0 || dateFields.Count > 0 || badDataFields.Count > 0)
				{
					HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
					HealthCheckerFeedback.LogStartTime("DHC.Table.dmeqskill,Summary,Invalid values");

					// A null reader skips the row scan, but the end time is still logged so the
					// start and end entries stay paired.
					var dataReader = Database.GetDataReader("SELECT * FROM [dmeqskill]", "dmeqskill");

					if (dataReader != null)
					{
						var batchCount = 0;
						var firstError = true;
						var nextBatch = 0;
						var strValue = string.Empty;

						// Cancellation is checked before each row, so a cancelled run stops after
						// the current row and still closes the reader.
						while (HealthCheckerFeedback.Result.ProcessCancelled == false && dataReader.Read())
						{
							var fieldsWithErrors = new List<string>();

							foreach (var fieldName in integerFields)
							{
								try
								{
									strValue = dataReader[fieldName].ToString();
								}
								catch (InvalidOperationException ex)
								{
									// Only an InvalidOperationException whose message starts with
									// this text gets the "too large" wording. Any other message is
									// reported as it stands.
									if (ex.Message.StartsWith("The provider could not determine the Decimal value"))
										HealthCheckerFeedback.LogTableError("dmeqskill", dataReader, "Cannot read value from 'dmeqskill." + fieldName + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", firstError);
									else
										HealthCheckerFeedback.LogTableError("dmeqskill", dataReader, "Cannot read value from 'dmeqskill." + fieldName + "'. Reason: " + ex.Message + ".", "id", "Id", firstError);

									// Recording the field here makes the blank-value checks below
									// skip it for this row, so an unreadable value is not read a
									// second time.
									fieldsWithErrors.Add(fieldName);
									firstError = false;
								}
								catch (Exception ex)
								{
									HealthCheckerFeedback.LogTableError("dmeqskill", dataReader, "Cannot read value from 'dmeqskill." + fieldName + "'. Reason: " + ex.Message + ".", "id", "Id", firstError);
									firstError = false;
								}

								// This counts field reads, not rows. With two integer fields, a
								// progress message appears about every 50,000 rows.
								batchCount++;
								if (batchCount == 100000)
								{
									nextBatch++;
									HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", nextBatch));
									batchCount = 0;
								}
							}

							foreach (var idx in dateFields)
							{
								// Years up to 1898 are flagged. Years below 1753 fall outside the
								// SQL Server datetime range and are errors. Years from 1753 to
								// 1898 are only suspect and get a warning.
								if (dataReader.IsDBNull(idx.Key) == false && dataReader.GetDateTime(idx.Key).Year < 1899)
								{
									var dateVal = dataReader.GetDateTime(idx.Key);

									if (dateVal.Year < 1753) // SqlDateTime.MinValue - see http://msdn.microsoft.com/en-us/library/system.data.sqltypes.sqldatetime(v=vs.110).aspx
										HealthCheckerFeedback.LogTableError("dmeqskill", dataReader, "Invalid date '" + dateVal.ToString("dd/MM/yyyy") + "' in field '" + idx.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
									else
										HealthCheckerFeedback.LogTableWarning("dmeqskill", dataReader, "Suspect date '" + dateVal.ToString("dd/MM/yyyy") + "' in field '" + idx.Value + "'. Very old date encountered.", "id", "Unique ID", true);
								}
							}

							// A state of "2" marks a deleted record. Its empty-field findings
							// below are logged as warnings rather than errors. The comparison is
							// on the text form, so a null or any other value counts as not
							// deleted.
							var stateIsValid = allFieldNames.Contains("state") && dataReader["state"].ToString() == "2";

							foreach (var idx in badDataFields)
							{
								if (fieldsWithErrors.Contains(idx.Value) == false)
								{
									switch (idx.Value)
									{
										case "id":
											if (DoCheckRule(HealthCheckerRuleTypes.NotBlankOrNotNullChecks))
											{
												// A zero id counts as empty only outside a
												// pre-migration check. A null id is always reported.
												if (dataReader.IsDBNull(idx.Key) || (dataReader.GetInt32Safe(idx.Key) == 0 && IsPreMigrationHealthCheck == false))
												{
													if (stateIsValid)
														HealthCheckerFeedback.LogTableWarning("dmeqskill", dataReader, "Field 'dmeqskill.id' value is empty but should have a value", "id", "Id", firstError);
													else
														HealthCheckerFeedback.LogTableError("dmeqskill", dataReader, "Field 'dmeqskill.id' value is empty but should have a value", "id", "Id", firstError);

													firstError = false;
												}
											}
											break;

										case "datecreated":
											if (DoCheckRule(HealthCheckerRuleTypes.NotBlankOrNotNullChecks))
											{
												// A date equal to VariantBlankDate is treated the
												// same as a null.
												if (dataReader.IsDBNull(idx.Key) || dataReader.GetDateTime(idx.Key) == VariantBlankDate)
												{
													if (stateIsValid)
														HealthCheckerFeedback.LogTableWarning("dmeqskill", dataReader, "Field 'dmeqskill.datecreated' value is empty but should have a value", "id", "Id", firstError);
													else
														HealthCheckerFeedback.LogTableError("dmeqskill", dataReader, "Field 'dmeqskill.datecreated' value is empty but should have a value", "id", "Id", firstError);

													firstError = false;
												}
											}
											break;

										case "datemodified":
											if (DoCheckRule(HealthCheckerRuleTypes.NotBlankOrNotNullChecks))
											{
												if (dataReader.IsDBNull(idx.Key) || dataReader.GetDateTime(idx.Key) == VariantBlankDate)
												{
													if (stateIsValid)
														HealthCheckerFeedback.LogTableWarning("dmeqskill", dataReader, "Field 'dmeqskill.datemodified' value is empty but should have a value", "id", "Id", firstError);
													else
														HealthCheckerFeedback.LogTableError("dmeqskill", dataReader, "Field 'dmeqskill.datemodified' value is empty but should have a value", "id", "Id", firstError);

													firstError = false;
												}
											}
											break;

										case "state":
											if (DoCheckRule(HealthCheckerRuleTypes.NotBlankOrNotNullChecks))
											{
												// A state of zero counts as empty. A deleted record
												// has state 2, so it never reaches the branch below.
												if (dataReader.IsDBNull(idx.Key) || dataReader.GetInt16Safe(idx.Key) == 0)
												{
													if (stateIsValid)
														HealthCheckerFeedback.LogTableWarning("dmeqskill", dataReader, "Field 'dmeqskill.state' value is empty but should have a value", "id", "Id", firstError);
													else
														HealthCheckerFeedback.LogTableError("dmeqskill", dataReader, "Field 'dmeqskill.state' value is empty but should have a value", "id", "Id", firstError);

													firstError = false;
												}
											}
											break;
									}
								}
							}
						}

						dataReader.Close();
						dataReader = null;
					}

					HealthCheckerFeedback.LogEndTime("DHC.Table.dmeqskill,Summary,Invalid values");
				}

				if (DoCheckRule(HealthCheckerRuleTypes.DuplicateValueChecks))
				{
					HealthCheckerFeedback.LogStartTime("DHC.Table.dmeqskill,Summary,Duplicates");
					// Duplicate ids are not checked in a pre-migration run, and not checked when
					// the table has no id column.
					if (HealthCheckerFeedback.Result.ProcessCancelled == false && IsPreMigrationHealthCheck == false && allFieldNames.Contains("id"))
					{
						HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
						var rs2 = Database.GetDataReader("SELECT [id], count(*) FROM [dmeqskill] GROUP BY [id] HAVING count(*) > 1", "dmeqskill");
						if (rs2 != null)
						{
							var nextBlock = 0;

							while (rs2.Read())
							{
								// The last argument is true for the first row and again after each
								// 100,000 rows, because the counter wraps to zero.
								HealthCheckerFeedback.LogTableError("dmeqskill", rs2, "Duplicate values '" + rs2.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", nextBlock == 0);
								nextBlock++;
								if (nextBlock == 100000) nextBlock = 0;
							}

							rs2.Close();
							rs2 = null;
						}
					}
					HealthCheckerFeedback.LogEndTime("DHC.Table.dmeqskill,Summary,Duplicates");
				}
			}

			HealthCheckerFeedback.LogPhaseEnd();
		}
	}
}
