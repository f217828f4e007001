using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;
using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
	internal partial class SqlServerCompanyDatabaseHealthChecker : CoreHealthChecker
	{
		/// <summary>
		/// Validate all fields in the table
		/// </summary>
		private void ValidateTable_lsegm()
		{
			// Each LogPhaseStart here is paired with the single LogPhaseEnd at the end of the
			// method, which runs even when the table does not exist.
			HealthCheckerFeedback.LogPhaseStart("Table lsegm", "lsegm", "EDI Segment Details");
			// Check that table exists (older versions of Opera did not have this table)/
			if (Database.DoesTableExist("lsegm"))
			{
				// Cache field Names and their indexs for quick access to get field values
				string[] FieldNames = Database.GetAllFieldNames("lsegm", "");
				// Create summary report for invalid datatypes
				List<string> NotNullFields = new List<string>();
				if (DoCheckRule(HealthCheckerRuleTypes.Null) && FieldNames.Contains("id"))
					NotNullFields.Add("id");

				// Create summary report for invalid dates (dates less than 1899)
				// Cache date fields to check in a list
				List<KeyValuePair<int, string>> InvalidDateFields = new List<KeyValuePair<int, string>>();
				if (DoCheckRule(HealthCheckerRuleTypes.Dates) && FieldNames.Contains("datecreated"))
					InvalidDateFields.Add(new KeyValuePair<int, string>(FieldNames.GetArrayIndex("datecreated"), "datecreated"));
				if (DoCheckRule(HealthCheckerRuleTypes.Dates) && FieldNames.Contains("datemodified"))
					InvalidDateFields.Add(new KeyValuePair<int, string>(FieldNames.GetArrayIndex("datemodified"), "datemodified"));

				// Cache fields required for blank field detection
				List<KeyValuePair<int, string>> NotBlankFields = new List<KeyValuePair<int, string>>();
				// These are collected whatever the BlankFields rule says. The rule is tested
				// inside each case, so the reader pass still runs when only these are present.
				if (FieldNames.Contains("id"))
					NotBlankFields.Add(new KeyValuePair<int, string>(FieldNames.GetArrayIndex("id"), "id"));
				if (FieldNames.Contains("datecreated"))
					NotBlankFields.Add(new KeyValuePair<int, string>(FieldNames.GetArrayIndex("datecreated"), "datecreated"));
				if (FieldNames.Contains("datemodified"))
					NotBlankFields.Add(new KeyValuePair<int, string>(FieldNames.GetArrayIndex("datemodified"), "datemodified"));
				if (FieldNames.Contains("state"))
					NotBlankFields.Add(new KeyValuePair<int, string>(FieldNames.GetArrayIndex("state"), "state"));

				// Check for invalid values
				if (NotNullFields.Count > 0 || InvalidDateFields.Count > 0 || NotBlankFields.Count > 0 )
				{
					// Phase 1 - Checking for invalid values
					HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
					// Connect to table lsegm
					HealthCheckerFeedback.LogStartTime("DHC.Table.lsegm,Summary,Invalid values");
					// Reader ordinals are taken from positions in FieldNames, so this SELECT *
					// must return columns in the same order that GetAllFieldNames lists them.
					SqlDataReader drMain = Database.GetDataReader("SELECT * FROM [lsegm]", "lsegm", "");
					// Process all records
					if (drMain != null)
					{
						int RecordCount = 0;
						int BatchCount = 0;
						bool IsHeaderLine = true;
						string FieldValueAsString = string.Empty;
						// Cancellation is checked before each row, so a cancelled run stops
						// part-way and still closes the reader and logs the end time.
						while (!HealthCheckerFeedback.Result.ProcessCancelled && drMain.Read())
						{
							// Check all fields capturing fields which cause exceptions (to avoid such fields in later phases)
							List<string> ExceptionFields = new List<string>();
							// The not-null check only tries to read each value. The string is
							// discarded, and a failed read is reported instead.
							foreach (string FieldName in NotNullFields)
							{
								try
								{
									FieldValueAsString = drMain[FieldName].ToString();
								}
								catch (InvalidOperationException IOex)
								{
									if (IOex.Message.StartsWith("The provider could not determine the Decimal value"))
										HealthCheckerFeedback.LogTableError("lsegm", drMain, "Cannot read value from 'lsegm." + FieldName + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", IsHeaderLine);
									else
										HealthCheckerFeedback.LogTableError("lsegm", drMain, "Cannot read value from 'lsegm." + FieldName + "'. Reason: " + IOex.Message + ".", "id", "Id", IsHeaderLine);
									// Cache the field which caused the invalid operation exception - to avoid it in later phases
									ExceptionFields.Add(FieldName);
									// Only the first logged issue in the phase carries the header
									// line. Every later error and warning passes false.
									IsHeaderLine = false;
								}
								catch (Exception Ex)
								{
									HealthCheckerFeedback.LogTableError("lsegm", drMain, "Cannot read value from 'lsegm." + FieldName + "'. Reason: " + Ex.Message + ".", "id", "Id", IsHeaderLine);
									IsHeaderLine = false;
								}
								// This advances once per not-null field per row. With just 'id'
								// listed it equals the row count. With the Null rule off it never
								// advances, and no batch messages appear.
								RecordCount += 1;
								// A batch message is logged every 100000 counts, then the counter
								// restarts. For example, 250000 counts give batches 1 and 2.
								if (RecordCount == 100000)
								{
									BatchCount += 1;
									HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", BatchCount));
									RecordCount = 0;
								}
							}
							// Check fields identified as containing Invalid Dates
							foreach (KeyValuePair<int, string> InvalidDateField in InvalidDateFields)
							{
								// Date is invalid if it's year falls before 1899 (saftey check)
								if (!drMain.IsDBNull(InvalidDateField.Key) && drMain.GetDateTime(InvalidDateField.Key).Year < 1899)
								{
									DateTime FieldValue = drMain.GetDateTime(InvalidDateField.Key);
									// Years before 1753 fall below the SQL Server datetime minimum
									// and are errors. Years 1753 to 1898 are only warnings, so
									// 1800 gives a warning.
									if (FieldValue.Year < 1753)
										HealthCheckerFeedback.LogTableError("lsegm", drMain, "Invalid date '" + FieldValue.ToString("dd/MM/yyyy") + "' in field '" + InvalidDateField.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
									else
										HealthCheckerFeedback.LogTableWarning("lsegm", drMain, "Suspect date '" + FieldValue.ToString("dd/MM/yyyy") + "' in field '" + InvalidDateField.Value + "'. Very old date encountered.", "id", "Unique ID", true);
								}
							}
							// When state is "2" empty fields are reported as warnings instead of errors
							bool IsNonMandatory = FieldNames.Contains("state") && drMain["state"].ToString() == "2";
							// Iterate through not blank fields preloaded
							foreach (KeyValuePair<int, string> FieldName in NotBlankFields)
							{
								// Only test for fields which were not found to cause an invalid operation exceptions
								if (!ExceptionFields.Contains(FieldName.Value))
								{
									// Determine data type associated with field
									switch (FieldName.Value)
									{
										// The switch matches on field name, so any field added to
										// NotBlankFields needs its own case here or it is never
										// checked.
										case "id":
											// Check that field associated with current index is not blank
											// Checking for blank field with String/Integer value
											if (DoCheckRule(HealthCheckerRuleTypes.BlankFields) == true && (drMain.IsDBNull(FieldName.Key) || drMain.GetInt32Safe(FieldName.Key) == 0 && !IsPreMigrationHealthCheck))
											{
												if (IsNonMandatory)
													HealthCheckerFeedback.LogTableWarning("lsegm", drMain, "Field 'lsegm.id' value is empty but should have a value", "id", "Id", IsHeaderLine);
												else
													HealthCheckerFeedback.LogTableError("lsegm", drMain, "Field 'lsegm.id' value is empty but should have a value", "id", "Id", IsHeaderLine);
												IsHeaderLine = false;
											}
											break;
										case "datecreated":
											// Check that field associated with current index is not blank or empty date
											// Checking for blank field with timestamp field value (NB!!! does not check time, date only)
											if (DoCheckRule(HealthCheckerRuleTypes.BlankFields) == true && (drMain.IsDBNull(FieldName.Key) || drMain.GetDateTime(FieldName.Key) == VariantBlankDate))
											{
												if (IsNonMandatory)
													HealthCheckerFeedback.LogTableWarning("lsegm", drMain, "Field 'lsegm.datecreated' value is empty but should have a value", "id", "Id", IsHeaderLine);
												else
													HealthCheckerFeedback.LogTableError("lsegm", drMain, "Field 'lsegm.datecreated' value is empty but should have a value", "id", "Id", IsHeaderLine);
												IsHeaderLine = false;
											}
											break;
										case "datemodified":
											// Check that field associated with current index is not blank or empty date
											// Checking for blank field with timestamp field value (NB!!! does not check time, date only)
											if (DoCheckRule(HealthCheckerRuleTypes.BlankFields) == true && (drMain.IsDBNull(FieldName.Key) || drMain.GetDateTime(FieldName.Key) == VariantBlankDate))
											{
												if (IsNonMandatory)
													HealthCheckerFeedback.LogTableWarning("lsegm", drMain, "Field 'lsegm.datemodified' value is empty but should have a value", "id", "Id", IsHeaderLine);
												else
													HealthCheckerFeedback.LogTableError("lsegm", drMain, "Field 'lsegm.datemodified' value is empty but should have a value", "id", "Id", IsHeaderLine);
												IsHeaderLine = false;
											}
											break;
										case "state":
											// Check that field associated with current index is not blank
											// Checking for Blank field containing INTEGER field value
											if (DoCheckRule(HealthCheckerRuleTypes.BlankFields) == true && (drMain.IsDBNull(FieldName.Key) || drMain.GetInt16Safe(FieldName.Key) == 0))
											{
												if (IsNonMandatory)
													HealthCheckerFeedback.LogTableWarning("lsegm", drMain, "Field 'lsegm.state' value is empty but should have a value", "id", "Id", IsHeaderLine);
												else
													HealthCheckerFeedback.LogTableError("lsegm", drMain, "Field 'lsegm.state' value is empty but should have a value", "id", "Id", IsHeaderLine);
												IsHeaderLine = false;
											}
											break;
									}
								}
							}
						}
						// Close reader
						drMain.Close();
						drMain = null;
					}
					HealthCheckerFeedback.LogEndTime("DHC.Table.lsegm,Summary,Invalid values");
				}
				// Check for duplicates
				if (DoCheckRule(HealthCheckerRuleTypes.Duplicates))
				{
					HealthCheckerFeedback.LogStartTime("DHC.Table.lsegm,Summary,Duplicates");
					// Create summary report for duplicate keyfield
					if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && FieldNames.Contains("id"))
					{
						// Phase 2 - Check for Duplicate keyfields
						HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
						// Connect to table lsegm
						SqlDataReader drDuplicates = Database.GetDataReader("SELECT [id], count(*) FROM [lsegm] GROUP BY [id] HAVING count(*) > 1", "lsegm", "");
						if (drDuplicates != null)
						{
							int RecordCount = 0;
							// Process all records
							while (drDuplicates.Read())
							{
								// The header is shown for the first duplicate. Because the counter
								// resets at 100000, it is shown again every 100000 duplicates.
								HealthCheckerFeedback.LogTableError("lsegm", drDuplicates, "Duplicate values '" + drDuplicates.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", RecordCount == 0);
								RecordCount += 1;
								if (RecordCount == 100000)
									RecordCount = 0;
							}
							// Close reader
							drDuplicates.Close();
							drDuplicates = null;
						}
					}
					HealthCheckerFeedback.LogEndTime("DHC.Table.lsegm,Summary,Duplicates");
				}
			}
			// Record finished phase (stops/starts timer and lists time in 'completed phase' message)
			HealthCheckerFeedback.LogPhaseEnd();
		}
	}
}
