#pragma warning disable 1591

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
	using System;
	using System.Collections.Generic;
	using System.Data.OleDb;
	using System.Linq;
	using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;
	using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
	using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
	using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;

	internal partial class FoxproCompanyDatabaseHealthChecker : CoreHealthChecker
	{
		#region Table Validation

		private void ValidateTable_wcnvd()
		{
			HealthCheckerFeedback.LogPhaseStart("Table wcnvd", "wcnvd", "Coinage");

			if (this.Database.DoesTableExist("wcnvd"))
			{
				var allFields = this.Database.GetAllFieldNames("wcnvd");

				var fieldsToAlwaysPopulate = new List<string>();
				if (DoCheckRule(HealthCheckerRuleTypes.AlwaysPopulateWithData))
				{
					if (allFields.Contains("id")) fieldsToAlwaysPopulate.Add("id");
					if (allFields.Contains("wc_number")) fieldsToAlwaysPopulate.Add("wc_number");
					if (allFields.Contains("wc_amt")) fieldsToAlwaysPopulate.Add("wc_amt");
				}

				var dateFields = new List<KeyValuePair<int, string>>();
				if (DoCheckRule(HealthCheckerRuleTypes.Dates))
				{
					if (allFields.Contains("datecreated")) dateFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("datecreated") + 1, "datecreated"));
					if (allFields.Contains("datemodified")) dateFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("datemodified") + 1, "datemodified"));
				}

				var fieldsToPopulate = new List<KeyValuePair<int, string>>();
				if (allFields.Contains("id")) fieldsToPopulate.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("id") + 1, "id"));
				if (allFields.Contains("datecreated")) fieldsToPopulate.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("datecreated") + 1, "datecreated"));
				if (allFields.Contains("datemodified")) fieldsToPopulate.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("datemodified") + 1, "datemodified"));
				if (allFields.Contains("state")) fieldsToPopulate.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("state") + 1, "state"));
				if (allFields.Contains("wc_number")) fieldsToPopulate.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("wc_number") + 1, "wc_number"));
				if (allFields.Contains("wc_amt")) fieldsToPopulate.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("wc_amt") + 1, "wc_amt"));

				if (fieldsToAlwaysPopulate.Count > 0 || dateFields.Count > 0 || fieldsToPopulate.Count > 0)
				{
					HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");

					HealthCheckerFeedback.LogStartTime("DHC.Table.wcnvd,Summary,Invalid values");
					OleDbDataReader record = this.Database.GetDataReader("SELECT RecNo() as recno, * FROM wcnvd", "wcnvd");
					if (record != null)
					{
						int recordCount = 0;
						var useFirstRecord = true;
						int batchNo = 0;
						string strValue = string.Empty;

						while (!HealthCheckerFeedback.Result.ProcessCancelled && record.Read())
						{
							var badFields = new List<string>();

							foreach (string fieldName in fieldsToAlwaysPopulate)
							{
								try
								{
									strValue = record[fieldName].ToString();
								}
								catch (InvalidOperationException exIO)
								{
									if (exIO.Message.StartsWith("The provider could not determine the Decimal value"))
										HealthCheckerFeedback.LogTableError("wcnvd", record, "Cannot read value from 'wcnvd." + fieldName + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", useFirstRecord);
									else
										HealthCheckerFeedback.LogTableError("wcnvd", record, "Cannot read value from 'wcnvd." + fieldName + "'. Reason: " + exIO.Message + ".", "id", "Id", useFirstRecord);

									badFields.Add(fieldName);
									useFirstRecord = false;
								}
								catch (Exception ex)
								{
									HealthCheckerFeedback.LogTableError("wcnvd", record, "Cannot read value from 'wcnvd." + fieldName + "'. Reason: " + ex.Message + ".", "id", "Id", useFirstRecord);
									useFirstRecord = false;
								}

								recordCount++;
								if (recordCount == 100000)
								{
									batchNo++;
									HealthCheckerFeedback.LogPhaseMessage($"Checking for invalid values batch {batchNo}");
									recordCount = 0;
								}
							}

							foreach (var dateField in dateFields)
							{
								if (record.IsDBNull(dateField.Key) == false && record.GetDateTime(dateField.Key).Year < 1899)
								{
									DateTime bt = record.GetDateTime(dateField.Key);

									if (bt.Year < 1753)
										HealthCheckerFeedback.LogTableError("wcnvd", record, "Invalid date '" + bt.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
									else
										HealthCheckerFeedback.LogTableWarning("wcnvd", record, "Suspect date '" + bt.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Very old date encountered.", "id", "Unique ID", true);
								}
							}

							bool isOpenRecord = (allFields.Contains("state") && record["state"].ToString() == "2");

							foreach (var fieldToPopulate in fieldsToPopulate)
							{
								if (!badFields.Contains(fieldToPopulate.Value))
								{
									switch (fieldToPopulate.Value)
									{
										#region id

										case "id":
											if (DoCheckRule(HealthCheckerRuleTypes.UseBlankDefaultsValues))
											{
												if (record.IsDBNull(fieldToPopulate.Key) || (record.GetDecimalSafe(fieldToPopulate.Key) == 0 && !IsPreMigrationHealthCheck))
												{
													if (isOpenRecord)
														HealthCheckerFeedback.LogTableWarning("wcnvd", record, "Field 'wcnvd.id' value is empty but should have a value", "id", "Id", useFirstRecord);
													else
														HealthCheckerFeedback.LogTableError("wcnvd", record, "Field 'wcnvd.id' value is empty but should have a value", "id", "Id", useFirstRecord);

													useFirstRecord = false;
												}
											}
											break;

										#endregion
										#region datecreated

										case "datecreated":
											if (DoCheckRule(HealthCheckerRuleTypes.UseBlankDefaultsValues))
											{
												if (record.IsDBNull(fieldToPopulate.Key) || record.GetDateTime(fieldToPopulate.Key) == VariantBlankDate)
												{
													if (isOpenRecord)
														HealthCheckerFeedback.LogTableWarning("wcnvd", record, "Field 'wcnvd.datecreated' value is empty but should have a value", "id", "Id", useFirstRecord);
													else
														HealthCheckerFeedback.LogTableError("wcnvd", record, "Field 'wcnvd.datecreated' value is empty but should have a value", "id", "Id", useFirstRecord);

													useFirstRecord = false;
												}
											}
											break;

										#endregion
										#region datemodified

										case "datemodified":
											if (DoCheckRule(HealthCheckerRuleTypes.UseBlankDefaultsValues))
											{
												if (record.IsDBNull(fieldToPopulate.Key) || record.GetDateTime(fieldToPopulate.Key) == VariantBlankDate)
												{
													if (isOpenRecord)
														HealthCheckerFeedback.LogTableWarning("wcnvd", record, "Field 'wcnvd.datemodified' value is empty but should have a value", "id", "Id", useFirstRecord);
													else
														HealthCheckerFeedback.LogTableError("wcnvd", record, "Field 'wcnvd.datemodified' value is empty but should have a value", "id", "Id", useFirstRecord);

													useFirstRecord = false;
												}
											}
											break;

										#endregion
										#region state

										case "state":
											if (DoCheckRule(HealthCheckerRuleTypes.UseBlankDefaultsValues))
											{
												if (record.IsDBNull(fieldToPopulate.Key) || record.GetInt16Safe(fieldToPopulate.Key) == 0)
												{
													if (isOpenRecord)
														HealthCheckerFeedback.LogTableWarning("wcnvd", record, "Field 'wcnvd.state' value is empty but should have a value", "id", "Id", useFirstRecord);
													else
														HealthCheckerFeedback.LogTableError("wcnvd", record, "Field 'wcnvd.state' value is empty but should have a value", "id", "Id", useFirstRecord);

													useFirstRecord = false;
												}
											}
											break;

										#endregion
										#region wc_number

										case "wc_number":
											if (DoCheckRule(HealthCheckerRuleTypes.MinimumValues))
											{
												if (record.IsDBNull(fieldToPopulate.Key) == false)
												{
													decimal checkValue = record.GetDecimalSafe(fieldToPopulate.Key);
													decimal minValue = -9;

													if (checkValue != 0 && record.FieldValueIsLess(fieldToPopulate.Key, minValue))
													{
														HealthCheckerFeedback.LogTableError("wcnvd", record, $"Field 'wcnvd.wc_number' value '{checkValue}' is less than the allowed minimum value '{minValue}' that should be stored in the database field", "id", "Id", useFirstRecord);
														useFirstRecord = false;
													}
												}
											}

											if (DoCheckRule(HealthCheckerRuleTypes.MaximumValues))
											{
												if (record.IsDBNull(fieldToPopulate.Key) == false)
												{
													decimal checkValue = record.GetDecimalSafe(fieldToPopulate.Key);
													decimal minValue = 99;

													if (checkValue != 0 && record.FieldValueIsGreater(fieldToPopulate.Key, minValue))
													{
														HealthCheckerFeedback.LogTableError("wcnvd", record, $"Field 'wcnvd.wc_number' value '{checkValue}' is greater than the allowed maximum value '{minValue}' that should be stored in the database field", "id", "Id", useFirstRecord);
														useFirstRecord = false;
													}
												}
											}
											break;

										#endregion
										#region wc_amt

										case "wc_amt":
											if (DoCheckRule(HealthCheckerRuleTypes.MinimumValues))
											{
												if (record.IsDBNull(fieldToPopulate.Key) == false)
												{
													decimal checkValue = record.GetDecimalSafe(fieldToPopulate.Key);
													decimal minValue = -999999999;

													if (checkValue != 0 && record.FieldValueIsLess(fieldToPopulate.Key, minValue))
													{
														HealthCheckerFeedback.LogTableWarning("wcnvd", record, $"Field 'wcnvd.wc_amt' value '{checkValue}' is less than the expected minimum value '{minValue}' for this field", "id", "Id", useFirstRecord);
														useFirstRecord = false;
													}
												}
											}

											if (DoCheckRule(HealthCheckerRuleTypes.MaximumValues))
											{
												if (record.IsDBNull(fieldToPopulate.Key) == false)
												{
													decimal checkValue = record.GetDecimalSafe(fieldToPopulate.Key);
													decimal maxValue = 9999999999;

													if (checkValue != 0 && record.FieldValueIsGreater(fieldToPopulate.Key, maxValue))
													{
														HealthCheckerFeedback.LogTableWarning("wcnvd", record, $"Field 'wcnvd.wc_amt' value '{checkValue}' is greater than the expected maximum value '{maxValue}' for this field", "id", "Id", useFirstRecord);
														useFirstRecord = false;
													}
												}
											}
											break;
											#endregion
									}
								}
							}
						}

						record.Close();
						record = null;
					}	// record != null

					HealthCheckerFeedback.LogEndTime("DHC.Table.wcnvd,Summary,Invalid values");
				}

				if (DoCheckRule(HealthCheckerRuleTypes.Duplicates))
				{
					HealthCheckerFeedback.LogStartTime("DHC.Table.wcnvd,Summary,Duplicates");

					if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && allFields.Contains("id"))
					{
						HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
						OleDbDataReader record = this.Database.GetDataReader("SELECT id, count(*) FROM wcnvd GROUP BY id HAVING count(*) > 1", "wcnvd");
						if (record != null)
						{
							int recordCount = 0;

							while (record.Read())
							{
								HealthCheckerFeedback.LogTableError("wcnvd", record, "Duplicate values '" + record.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", (recordCount == 0));
								recordCount++;
								if (recordCount == 100000) recordCount = 0;
							}
							record.Close();
							record = null;
						}	// record != null
					}

					HealthCheckerFeedback.LogEndTime("DHC.Table.wcnvd,Summary,Duplicates");
				}	// Duplicates
			}

			HealthCheckerFeedback.LogPhaseEnd();
			
		}

		#endregion
	}
}
#pragma warning restore 1591
