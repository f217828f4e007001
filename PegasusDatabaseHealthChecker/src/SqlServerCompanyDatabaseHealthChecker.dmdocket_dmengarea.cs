using System;
using System.Collections.Generic;
using System.Linq;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using System.Data.SqlClient;
using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
	internal partial class SqlServerCompanyDatabaseHealthChecker : CoreHealthChecker
	{
		private void ValidateTable_dmdocket()
		{
			HealthCheckerFeedback.LogPhaseStart("Table dmdocket", "dmdocket", "Worksheet Dockets");

			if (Database.DoesTableExist("dmdocket"))
			{
				// Get the table schema
				string[] TableFieldNames = Database.GetAllFieldNames("dmdocket");

				// Set up an index lookup, alpha order
				List<string> LookUpFields_String = new List<string>();
				if (DoCheckRule(HealthCheckerRuleTypes.SpacesOnlyToNull) && TableFieldNames.Contains("id")) LookUpFields_String.Add("id");
				if (DoCheckRule(HealthCheckerRuleTypes.SpacesOnlyToNull) && TableFieldNames.Contains("docketid")) LookUpFields_String.Add("docketid");
				if (DoCheckRule(HealthCheckerRuleTypes.SpacesOnlyToNull) && TableFieldNames.Contains("contid")) LookUpFields_String.Add("contid");
				if (DoCheckRule(HealthCheckerRuleTypes.SpacesOnlyToNull) && TableFieldNames.Contains("createdid")) LookUpFields_String.Add("createdid");
				if (DoCheckRule(HealthCheckerRuleTypes.SpacesOnlyToNull) && TableFieldNames.Contains("engineerid")) LookUpFields_String.Add("engineerid");

				// Index of 'Date' fields to check, alpha order
				List<KeyValuePair<int, string>> LookUpFields_Dates = new List<KeyValuePair<int, string>>();
				if (DoCheckRule(HealthCheckerRuleTypes.VeryOldDates) && TableFieldNames.Contains("datecreated")) LookUpFields_Dates.Add(new KeyValuePair<int, string>(TableFieldNames.GetArrayIndex("datecreated"), "datecreated"));
				if (DoCheckRule(HealthCheckerRuleTypes.VeryOldDates) && TableFieldNames.Contains("datemodified")) LookUpFields_Dates.Add(new KeyValuePair<int, string>(TableFieldNames.GetArrayIndex("datemodified"), "datemodified"));
				if (DoCheckRule(HealthCheckerRuleTypes.VeryOldDates) && TableFieldNames.Contains("docketdate")) LookUpFields_Dates.Add(new KeyValuePair<int, string>(TableFieldNames.GetArrayIndex("docketdate"), "docketdate"));

				// Check for invalid or missing values - match this with the fields checked in 'CorrectTable'

				// The list of fields that should trigger the entire row to be checked for emptiness
				var CheckForEmptiness = new List<KeyValuePair<int, string>>();
				if (TableFieldNames.Contains("id")) CheckForEmptiness.Add(new KeyValuePair<int, string>(TableFieldNames.GetArrayIndex("id"), "id"));
				if (TableFieldNames.Contains("datecreated")) CheckForEmptiness.Add(new KeyValuePair<int, string>(TableFieldNames.GetArrayIndex("datecreated"), "datecreated"));
				if (TableFieldNames.Contains("datemodified")) CheckForEmptiness.Add(new KeyValuePair<int, string>(TableFieldNames.GetArrayIndex("datemodified"), "datemodified"));
				if (TableFieldNames.Contains("state")) CheckForEmptiness.Add(new KeyValuePair<int, string>(TableFieldNames.GetArrayIndex("state"), "state"));

				if (LookUpFields_String.Count > 0 || LookUpFields_Dates.Count > 0 || CheckForEmptiness.Count > 0)
				{
					HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
					HealthCheckerFeedback.LogStartTime("DHC.Table.dmdocket,Summary,Invalid values");

					SqlDataReader ReaderInvalid = Database.GetDataReader("SELECT * FROM [dmdocket]", "dmdocket");
					if (ReaderInvalid != null)
					{
						int RecordNumber = 0, BatchNumber = 0;

						bool IsFirstInvalidDataFieldError = true;
						string TestValue = string.Empty;

						while (!HealthCheckerFeedback.Result.ProcessCancelled && ReaderInvalid.Read())
						{
							List<string> ReadFailedFields = new List<string>();

							// Check these fields for invalid data
							foreach (string FieldNameString in LookUpFields_String)
							{
								try
								{
									TestValue = ReaderInvalid[FieldNameString].ToString();
								}
								catch (InvalidOperationException ioex)
								{
									// Issue GPR-21 - check for decimal overflow, Sage 50 can encode large integer values as a decimal field
									if (ioex.Message.StartsWith("The provider could not determine the Decimal value"))
										HealthCheckerFeedback.LogTableError("dmdocket", ReaderInvalid, "Cannot read value from 'dmdocket." + FieldNameString + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", IsFirstInvalidDataFieldError);
									else
										HealthCheckerFeedback.LogTableError("dmdocket", ReaderInvalid, "Cannot read value from 'dmdocket." + FieldNameString + "'. Reason: " + ioex.Message + ".", "id", "Id", IsFirstInvalidDataFieldError);

									ReadFailedFields.Add(FieldNameString);

									IsFirstInvalidDataFieldError = false;
								}
								catch (Exception ex)
								{
									HealthCheckerFeedback.LogTableError("dmdocket", ReaderInvalid, "Cannot read value from 'dmdocket." + FieldNameString + "'. Reason: " + ex.Message + ".", "id", "Id", IsFirstInvalidDataFieldError);
									IsFirstInvalidDataFieldError = false;
								}

								RecordNumber++;
								if (RecordNumber == 100000)
								{
									BatchNumber++;
									HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}",BatchNumber));
									RecordNumber = 0;
								}
							}

							// Check for old dates
							foreach (var FieldItem in LookUpFields_Dates)
							{
								if (!ReaderInvalid.IsDBNull(FieldItem.Key))
								{
									if (ReaderInvalid.GetDateTime(FieldItem.Key).Year < 1899)
									{
										DateTime FieldValue = ReaderInvalid.GetDateTime(FieldItem.Key);
										if (FieldValue.Year < 1753)
											HealthCheckerFeedback.LogTableError("dmdocket", ReaderInvalid, "Invalid date '" + FieldValue.ToString("dd/MM/yyyy") + "' in field '" + FieldItem.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true /* NEW TABLE: AddTableHeader */);
										else
											HealthCheckerFeedback.LogTableWarning("dmdocket", ReaderInvalid, "Suspect date '" + FieldValue.ToString("dd/MM/yyyy") + "' in field '" + FieldItem.Value + "'. Very old date encountered.", "id", "Unique ID", true /* NEW TABLE: AddTableHeader */);
									}
								}
							}

							// Check for emptiness
							bool RowWasPosted = TableFieldNames.Contains("state") && ReaderInvalid["state"].ToString() == "2";
							foreach (var FieldItem in CheckForEmptiness)
							{
								if (!ReadFailedFields.Contains(FieldItem.Value))
								{
									switch (FieldItem.Value)
									{
										case "id":
											if (DoCheckRule(HealthCheckerRuleTypes.EmptyValues))
											{
												// High confidence
												if (ReaderInvalid.IsDBNull(FieldItem.Key) || (ReaderInvalid.GetInt32Safe(FieldItem.Key) == 0 && !IsPreMigrationHealthCheck))
												{
													if (RowWasPosted)
														HealthCheckerFeedback.LogTableWarning("dmdocket", ReaderInvalid, "Field 'dmdocket.id' value is empty but should have a value", "id", "Id", IsFirstInvalidDataFieldError);
													else
														HealthCheckerFeedback.LogTableError("dmdocket", ReaderInvalid, "Field 'dmdocket.id' value is empty but should have a value", "id", "Id", IsFirstInvalidDataFieldError);
													IsFirstInvalidDataFieldError = false;
												}
											}
											break;
										case "datecreated":
											if (DoCheckRule(HealthCheckerRuleTypes.EmptyValues))
											{
												// High confidence
												if (ReaderInvalid.IsDBNull(FieldItem.Key) || ReaderInvalid.GetDateTime(FieldItem.Key) == VariantBlankDate)
												{
													if (RowWasPosted)
														HealthCheckerFeedback.LogTableWarning("dmdocket", ReaderInvalid, "Field 'dmdocket.datecreated' value is empty but should have a value", "id", "Id", IsFirstInvalidDataFieldError);
													else
														HealthCheckerFeedback.LogTableError("dmdocket", ReaderInvalid, "Field 'dmdocket.datecreated' value is empty but should have a value", "id", "Id", IsFirstInvalidDataFieldError);
													IsFirstInvalidDataFieldError = false;
												}
											}
											break;
										case "datemodified":
											if (DoCheckRule(HealthCheckerRuleTypes.EmptyValues))
											{
												// High confidence
												if (ReaderInvalid.IsDBNull(FieldItem.Key) || ReaderInvalid.GetDateTime(FieldItem.Key) == VariantBlankDate)
												{
													if (RowWasPosted)
														HealthCheckerFeedback.LogTableWarning("dmdocket", ReaderInvalid, "Field 'dmdocket.datemodified' value is empty but should have a value", "id", "Id", IsFirstInvalidDataFieldError);
													else
														HealthCheckerFeedback.LogTableError("dmdocket", ReaderInvalid, "Field 'dmdocket.datemodified' value is empty but should have a value", "id", "Id", IsFirstInvalidDataFieldError);
													IsFirstInvalidDataFieldError = false;
												}
											}
											break;
										case "state":
											if (DoCheckRule(HealthCheckerRuleTypes.EmptyValues))
											{
												// High confidence
												if (ReaderInvalid.IsDBNull(FieldItem.Key) || ReaderInvalid.GetInt16Safe(FieldItem.Key) == 0)
												{
													if (RowWasPosted)
														HealthCheckerFeedback.LogTableWarning("dmdocket", ReaderInvalid, "Field 'dmdocket.state' value is empty but should have a value", "id", "Id", IsFirstInvalidDataFieldError);
													else
														HealthCheckerFeedback.LogTableError("dmdocket", ReaderInvalid, "Field 'dmdocket.state' value is empty but should have a value", "id", "Id", IsFirstInvalidDataFieldError);
													IsFirstInvalidDataFieldError = false;
												}
											}
											break;
									}
								}
							}
						}

						ReaderInvalid.Close();
						ReaderInvalid = null;
					}

					HealthCheckerFeedback.LogEndTime("DHC.Table.dmdocket,Summary,Invalid values");
				}

				// Check for duplicates
				if (DoCheckRule(HealthCheckerRuleTypes.CheckDuplicates))
				{
					HealthCheckerFeedback.LogStartTime("DHC.Table.dmdocket,Summary,Duplicates");

					// Can't check for duplicates on migrated databases - no keys
					if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && TableFieldNames.Contains("id"))
					{
						// Check for duplicates
						HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

						SqlDataReader ReaderDuplicates = Database.GetDataReader("SELECT [id], count(*) FROM [dmdocket] GROUP BY [id] HAVING count(*) > 1", "dmdocket");
						if (ReaderDuplicates != null)
						{
							int RecordNumber = 0;
							while (ReaderDuplicates.Read())
							{
								HealthCheckerFeedback.LogTableError("dmdocket", ReaderDuplicates, "Duplicate values '" + ReaderDuplicates.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", RecordNumber == 0);
								RecordNumber++;
								if (RecordNumber == 100000) RecordNumber = 0;
							}

							ReaderDuplicates.Close();
							ReaderDuplicates = null;
						}
					}

					HealthCheckerFeedback.LogEndTime("DHC.Table.dmdocket,Summary,Duplicates");
				}
			}

			// Clear 'last file' message as nothing else being checked on this table
			HealthCheckerFeedback.LogPhaseEnd();
		}

		private void ValidateTable_dmengarea()
		{
			HealthCheckerFeedback.LogPhaseStart("Table dmengarea", "dmengarea", "Engineer Service Are");

			if (Database.DoesTableExist("dmengarea"))
			{
				// Get the table schema
				string[] TableFieldNames = Database.GetAllFieldNames("dmengarea");

				// Set up an index lookup, alpha order
				List<string> LookUpFields_String = new List<string>();
				if (DoCheckRule(HealthCheckerRuleTypes.SpacesOnlyToNull) && TableFieldNames.Contains("id")) LookUpFields_String.Add("id");
				if (DoCheckRule(HealthCheckerRuleTypes.SpacesOnlyToNull) && TableFieldNames.Contains("contid")) LookUpFields_String.Add("contid");

				// Index of 'Date' fields to check, alpha order
				List<KeyValuePair<int, string>> LookUpFields_Dates = new List<KeyValuePair<int, string>>();
				if (DoCheckRule(HealthCheckerRuleTypes.VeryOldDates) && TableFieldNames.Contains("datecreated")) LookUpFields_Dates.Add(new KeyValuePair<int, string>(TableFieldNames.GetArrayIndex("datecreated"), "datecreated"));
				if (DoCheckRule(HealthCheckerRuleTypes.VeryOldDates) && TableFieldNames.Contains("datemodified")) LookUpFields_Dates.Add(new KeyValuePair<int, string>(TableFieldNames.GetArrayIndex("datemodified"), "datemodified"));

				// Check for invalid or missing values - match this with the fields checked in 'CorrectTable'

				// The list of fields that should trigger the entire row to be checked for emptiness
				var CheckForEmptiness = new List<KeyValuePair<int, string>>();
				if (TableFieldNames.Contains("id")) CheckForEmptiness.Add(new KeyValuePair<int, string>(TableFieldNames.GetArrayIndex("id"), "id"));
				if (TableFieldNames.Contains("datecreated")) CheckForEmptiness.Add(new KeyValuePair<int, string>(TableFieldNames.GetArrayIndex("datecreated"), "datecreated"));
				if (TableFieldNames.Contains("datemodified")) CheckForEmptiness.Add(new KeyValuePair<int, string>(TableFieldNames.GetArrayIndex("datemodified"), "datemodified"));
				if (TableFieldNames.Contains("state")) CheckForEmptiness.Add(new KeyValuePair<int, string>(TableFieldNames.GetArrayIndex("state"), "state"));

				if (LookUpFields_String.Count > 0 || LookUpFields_Dates.Count > 0 || CheckForEmptiness.Count > 0)
				{
					HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
					HealthCheckerFeedback.LogStartTime("DHC.Table.dmengarea,Summary,Invalid values");

					SqlDataReader ReaderInvalid = Database.GetDataReader("SELECT * FROM [dmengarea]", "dmengarea");
					if (ReaderInvalid != null)
					{
						int RecordNumber = 0, BatchNumber = 0;

						bool IsFirstInvalidDataFieldError = true;
						string TestValue = string.Empty;

						while (!HealthCheckerFeedback.Result.ProcessCancelled && ReaderInvalid.Read())
						{
							List<string> ReadFailedFields = new List<string>();

							// Check these fields for invalid data
							foreach (string FieldNameString in LookUpFields_String)
							{
								try
								{
									TestValue = ReaderInvalid[FieldNameString].ToString();
								}
								catch (InvalidOperationException ioex)
								{
									// Issue GPR-21 - check for decimal overflow, Sage 50 can encode large integer values as a decimal field
									if (ioex.Message.StartsWith("The provider could not determine the Decimal value"))
										HealthCheckerFeedback.LogTableError("dmengarea", ReaderInvalid, "Cannot read value from 'dmengarea." + FieldNameString + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", IsFirstInvalidDataFieldError);
									else
										HealthCheckerFeedback.LogTableError("dmengarea", ReaderInvalid, "Cannot read value from 'dmengarea." + FieldNameString + "'. Reason: " + ioex.Message + ".", "id", "Id", IsFirstInvalidDataFieldError);

									ReadFailedFields.Add(FieldNameString);

									IsFirstInvalidDataFieldError = false;
								}
								catch (Exception ex)
								{
									HealthCheckerFeedback.LogTableError("dmengarea", ReaderInvalid, "Cannot read value from 'dmengarea." + FieldNameString + "'. Reason: " + ex.Message + ".", "id", "Id", IsFirstInvalidDataFieldError);
									IsFirstInvalidDataFieldError = false;
								}

								RecordNumber++;
								if (RecordNumber == 100000)
								{
									BatchNumber++;
									HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}",BatchNumber));
									RecordNumber = 0;
								}
							}

							// Check for old dates
							foreach (var FieldItem in LookUpFields_Dates)
							{
								if (!ReaderInvalid.IsDBNull(FieldItem.Key))
								{
									if (ReaderInvalid.GetDateTime(FieldItem.Key).Year < 1899)
									{
										DateTime FieldValue = ReaderInvalid.GetDateTime(FieldItem.Key);
										if (FieldValue.Year < 1753)
											HealthCheckerFeedback.LogTableError("dmengarea", ReaderInvalid, "Invalid date '" + FieldValue.ToString("dd/MM/yyyy") + "' in field '" + FieldItem.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true /* NEW TABLE: AddTableHeader */);
										else
											HealthCheckerFeedback.LogTableWarning("dmengarea", ReaderInvalid, "Suspect date '" + FieldValue.ToString("dd/MM/yyyy") + "' in field '" + FieldItem.Value + "'. Very old date encountered.", "id", "Unique ID", true /* NEW TABLE: AddTableHeader */);
									}
								}
							}

							// Check for emptiness
							bool RowWasPosted = TableFieldNames.Contains("state") && ReaderInvalid["state"].ToString() == "2";
							foreach (var FieldItem in CheckForEmptiness)
							{
								if (!ReadFailedFields.Contains(FieldItem.Value))
								{
									switch (FieldItem.Value)
									{
										case "id":
											if (DoCheckRule(HealthCheckerRuleTypes.EmptyValues))
											{
												// High confidence
												if (ReaderInvalid.IsDBNull(FieldItem.Key) || (ReaderInvalid.GetInt32Safe(FieldItem.Key) == 0 && !IsPreMigrationHealthCheck))
												{
													if (RowWasPosted)
														HealthCheckerFeedback.LogTableWarning("dmengarea", ReaderInvalid, "Field 'dmengarea.id' value is empty but should have a value", "id", "Id", IsFirstInvalidDataFieldError);
													else
														HealthCheckerFeedback.LogTableError("dmengarea", ReaderInvalid, "Field 'dmengarea.id' value is empty but should have a value", "id", "Id", IsFirstInvalidDataFieldError);
													IsFirstInvalidDataFieldError = false;
												}
											}
											break;
										case "datecreated":
											if (DoCheckRule(HealthCheckerRuleTypes.EmptyValues))
											{
												// High confidence
												if (ReaderInvalid.IsDBNull(FieldItem.Key) || ReaderInvalid.GetDateTime(FieldItem.Key) == VariantBlankDate)
												{
													if (RowWasPosted)
														HealthCheckerFeedback.LogTableWarning("dmengarea", ReaderInvalid, "Field 'dmengarea.datecreated' value is empty but should have a value", "id", "Id", IsFirstInvalidDataFieldError);
													else
														HealthCheckerFeedback.LogTableError("dmengarea", ReaderInvalid, "Field 'dmengarea.datecreated' value is empty but should have a value", "id", "Id", IsFirstInvalidDataFieldError);
													IsFirstInvalidDataFieldError = false;
												}
											}
											break;
										case "datemodified":
											if (DoCheckRule(HealthCheckerRuleTypes.EmptyValues))
											{
												// High confidence
												if (ReaderInvalid.IsDBNull(FieldItem.Key) || ReaderInvalid.GetDateTime(FieldItem.Key) == VariantBlankDate)
												{
													if (RowWasPosted)
														HealthCheckerFeedback.LogTableWarning("dmengarea", ReaderInvalid, "Field 'dmengarea.datemodified' value is empty but should have a value", "id", "Id", IsFirstInvalidDataFieldError);
													else
														HealthCheckerFeedback.LogTableError("dmengarea", ReaderInvalid, "Field 'dmengarea.datemodified' value is empty but should have a value", "id", "Id", IsFirstInvalidDataFieldError);
													IsFirstInvalidDataFieldError = false;
												}
											}
											break;
										case "state":
											if (DoCheckRule(HealthCheckerRuleTypes.EmptyValues))
											{
												// High confidence
												if (ReaderInvalid.IsDBNull(FieldItem.Key) || ReaderInvalid.GetInt16Safe(FieldItem.Key) == 0)
												{
													if (RowWasPosted)
														HealthCheckerFeedback.LogTableWarning("dmengarea", ReaderInvalid, "Field 'dmengarea.state' value is empty but should have a value", "id", "Id", IsFirstInvalidDataFieldError);
													else
														HealthCheckerFeedback.LogTableError("dmengarea", ReaderInvalid, "Field 'dmengarea.state' value is empty but should have a value", "id", "Id", IsFirstInvalidDataFieldError);
													IsFirstInvalidDataFieldError = false;
												}
											}
											break;
									}
								}
							}
						}

						ReaderInvalid.Close();
						ReaderInvalid = null;
					}

					HealthCheckerFeedback.LogEndTime("DHC.Table.dmengarea,Summary,Invalid values");
				}

				// Check for duplicates
				if (DoCheckRule(HealthCheckerRuleTypes.CheckDuplicates))
				{
					HealthCheckerFeedback.LogStartTime("DHC.Table.dmengarea,Summary,Duplicates");

					// Can't check for duplicates on migrated databases - no keys
					if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && TableFieldNames.Contains("id"))
					{
						// Check for duplicates
						HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

						SqlDataReader ReaderDuplicates = Database.GetDataReader("SELECT [id], count(*) FROM [dmengarea] GROUP BY [id] HAVING count(*) > 1", "dmengarea");
						if (ReaderDuplicates != null)
						{
							int RecordNumber = 0;
							while (ReaderDuplicates.Read())
							{
								HealthCheckerFeedback.LogTableError("dmengarea", ReaderDuplicates, "Duplicate values '" + ReaderDuplicates.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", RecordNumber == 0);
								RecordNumber++;
								if (RecordNumber == 100000) RecordNumber = 0;
							}

							ReaderDuplicates.Close();
							ReaderDuplicates = null;
						}
					}

					HealthCheckerFeedback.LogEndTime("DHC.Table.dmengarea,Summary,Duplicates");
				}
			}

			// Clear 'last file' message as nothing else being checked on this table
			HealthCheckerFeedback.LogPhaseEnd();
		}
	}
}
