using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.SqlClient;
using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
	internal partial class SqlServerSystemDatabaseHealthChecker : CoreHealthChecker
	{
		/// <summary>
		/// Manually constructed function for the core table 'seqnavgrps'
		/// </summary>
		private void ValidateTable_seqnavgrps()
		{
			// This holds field names, read by name below. dateFieldNumbers and primaryKeyNumbers
			// pair each column's index with its name.
			var writeFieldNumbers = new List<string>();
			var dateFieldNumbers = new List<KeyValuePair<int, string>>();

			HealthCheckerFeedback.LogPhaseStart("Table seqnavgrps", "seqnavgrps", "Nav Groups");

			// Only proceed if the table exists
			if (Database.DoesTableExist("seqnavgrps"))
			{
				// Get all the fields in the table
				string[] fieldNames = Database.GetAllFieldNames("seqnavgrps", "");

				// Some fields need more in-depth checks to decide whether they have a value or not.
				if (DoCheckRule(HealthCheckerRuleTypes.InvalidValueCheck))
				{
					if (fieldNames.Contains("id"))
						writeFieldNumbers.Add("id");
				}
				if (DoCheckRule(HealthCheckerRuleTypes.InvalidValueCheck))
				{
					if (fieldNames.Contains("order"))
						writeFieldNumbers.Add("order");
				}

				// For these date fields, we just want to check for date ranges, if they are present
				if (DoCheckRule(HealthCheckerRuleTypes.DateRangeCheck))
				{
					if (fieldNames.Contains("datecreated"))
						dateFieldNumbers.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datecreated"), "datecreated"));
				}
				if (DoCheckRule(HealthCheckerRuleTypes.DateRangeCheck))
				{
					if (fieldNames.Contains("datemodified"))
						dateFieldNumbers.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datemodified"), "datemodified"));
				}

				// Determine the field numbers of the fields that are part of the primary key (not just primary keys, but unique keys too. Essentially any constrains that would cause of fail of the entire row from processing)
				var primaryKeyNumbers = new List<KeyValuePair<int, string>>();
				// Every listed column that exists goes through the per-row switch, and each case
				// decides which rule applies to it.
				if (fieldNames.Contains("id"))
					primaryKeyNumbers.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("id"), "id"));
				if (fieldNames.Contains("datecreated"))
					primaryKeyNumbers.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datecreated"), "datecreated"));
				if (fieldNames.Contains("datemodified"))
					primaryKeyNumbers.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datemodified"), "datemodified"));
				if (fieldNames.Contains("state"))
					primaryKeyNumbers.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("state"), "state"));
				if (fieldNames.Contains("order"))
					primaryKeyNumbers.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("order"), "order"));

				// Only run through the data, if there are things to validate.
				if (writeFieldNumbers.Count > 0 || dateFieldNumbers.Count > 0 || primaryKeyNumbers.Count > 0)
				{
					HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
					HealthCheckerFeedback.LogStartTime("DHC.Table.seqnavgrps,Summary,Invalid values");

					// When no reader is returned, the row checks are skipped, but the end time is
					// still logged.
					var dataReader = Database.GetDataReader("SELECT * FROM [seqnavgrps]", "seqnavgrps", "");
					if (dataReader != null)
					{
						int batchCount = 0;
						// This is passed to every log call and cleared after the first error or
						// warning in this table. Later calls then pass false.
						bool firstProblemException = true;    // Flag is reset on a new table.
						int generalBatchCount = 0;
						string val = string.Empty;

						// Cancelling stops the scan after the current row, and the reader is still
						// closed below.
						while (!HealthCheckerFeedback.Result.ProcessCancelled && dataReader.Read())
						{
							var fieldsWithFailures = new List<string>();

							// #################################
							// Check if the fields actually have a value that can be read from the table
							// While we are here, also check for decimal overflow issues.
							foreach (string fieldName in writeFieldNumbers)
							{
								try
								{
									// Calling ToString forces the provider to convert the stored
									// value, so an unreadable value surfaces here as an exception
									// instead of later.
									val = dataReader[fieldName].ToString();
								}
								catch (InvalidOperationException iOE)
								{
									// The message prefix is the only sign of a decimal that is too
									// large for its field; any other InvalidOperationException is
									// logged with its own message.
									if (iOE.Message.StartsWith("The provider could not determine the Decimal value"))
										HealthCheckerFeedback.LogTableError("seqnavgrps", dataReader, "Cannot read value from 'seqnavgrps." + fieldName + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Unique ID", firstProblemException);
									else
										HealthCheckerFeedback.LogTableError("seqnavgrps", dataReader, "Cannot read value from 'seqnavgrps." + fieldName + "'. Reason: " + iOE.Message + ".", "id", "Unique ID", firstProblemException);
									// Only fields that failed with InvalidOperationException are
									// recorded, and the key checks below skip these fields for
									// this row. Fields that failed with another exception are
									// still key-checked.
									fieldsWithFailures.Add(fieldName);
									firstProblemException = false;
								}
								catch (Exception e)
								{
									// At this point, simply log that the table value could not be read. The user will need to determine what should go there
									HealthCheckerFeedback.LogTableError("seqnavgrps", dataReader, "Cannot read value from 'seqnavgrps." + fieldName + "'. Reason: " + e.Message + ".", "id", "Unique ID", firstProblemException);
									firstProblemException = false;
								}

								// This counts field reads, not rows. With both 'id' and 'order'
								// present, a batch message appears every 50000 rows.
								batchCount++;
								if (batchCount == 100000)
								{
									generalBatchCount++;
									HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", generalBatchCount));
									batchCount = 0;
								}
							}
							// ################################

							// ################################
							// Check the dates fields for date ranges.
							foreach (KeyValuePair<int, string> fieldNumber in dateFieldNumbers)
							{
								// Only dates before 1899 are looked at. Before 1753, the minimum a
								// SQL Server datetime holds, is an error; 1753 to 1898 is only a
								// warning. These messages always pass true and never clear
								// firstProblemException.
								if (!dataReader.IsDBNull(fieldNumber.Key) && dataReader.GetDateTime(fieldNumber.Key).Year < 1899) // Don't test for spurious values for SQL dates, since this is a limitation of the database tools
								{
									DateTime dt = dataReader.GetDateTime(fieldNumber.Key);
									if (dt.Year < 1753)
										HealthCheckerFeedback.LogTableError("seqnavgrps", dataReader, "Invalid date '" + dt.ToString("dd/MM/yyyy") + "' in field '" + fieldNumber.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
									else
										HealthCheckerFeedback.LogTableWarning("seqnavgrps", dataReader, "Suspect date '" + dt.ToString("dd/MM/yyyy") + "' in field '" + fieldNumber.Value + "'. Very old date encountered.", "id", "Unique ID", true);
								}
							}
							// #################################

							bool rowIsSecondaryData = fieldNames.Contains("state") && dataReader["state"].ToString() == "2";

							// #################################
							// Check fields that are part of the primary key (can't be 0, blank or null).
							// If the record is a secondary record then this will be flagged as a warning, otherwise it is an error
							foreach (KeyValuePair<int, string> pk in primaryKeyNumbers)
							{
								// Skipping a field whose read already failed stops the same value
								// being read again and reported twice.
								if (!fieldsWithFailures.Contains(pk.Value))
								{
									switch (pk.Value)
									{
										case "id":
											if (DoCheckRule(HealthCheckerRuleTypes.MandatoryCheck))
											{
												// A null id is always reported. A zero id is
												// reported only outside a pre-migration health
												// check.
												if ((!dataReader.IsDBNull(pk.Key) && dataReader.GetInt32Safe(pk.Key) == 0 && !IsPreMigrationHealthCheck) || dataReader.IsDBNull(pk.Key))
												{
													// Rows whose 'state' reads as "2" are secondary
													// data, so their problems are downgraded to
													// warnings.
													if (rowIsSecondaryData)
														HealthCheckerFeedback.LogTableWarning("seqnavgrps", dataReader, "Field 'seqnavgrps.id' value is empty but should have a value", "id", "Unique ID", firstProblemException);
													else
														HealthCheckerFeedback.LogTableError("seqnavgrps", dataReader, "Field 'seqnavgrps.id' value is empty but should have a value", "id", "Unique ID", firstProblemException);
													firstProblemException = false;
												}
											}
											break;

										case "datecreated":
											if (DoCheckRule(HealthCheckerRuleTypes.MandatoryCheck))
											{
												// VariantBlankDate counts as empty, the same as
												// null.
												if (dataReader.IsDBNull(pk.Key) || dataReader.GetDateTime(pk.Key) == VariantBlankDate)
												{
													if (rowIsSecondaryData)
														HealthCheckerFeedback.LogTableWarning("seqnavgrps", dataReader, "Field 'seqnavgrps.datecreated' value is empty but should have a value", "id", "Unique ID", firstProblemException);
													else
														HealthCheckerFeedback.LogTableError("seqnavgrps", dataReader, "Field 'seqnavgrps.datecreated' value is empty but should have a value", "id", "Unique ID", firstProblemException);
													firstProblemException = false;
												}
											}
											break;

										case "datemodified":
											if (DoCheckRule(HealthCheckerRuleTypes.MandatoryCheck))
											{
												if (dataReader.IsDBNull(pk.Key) || dataReader.GetDateTime(pk.Key) == VariantBlankDate)
												{
													if (rowIsSecondaryData)
														HealthCheckerFeedback.LogTableWarning("seqnavgrps", dataReader, "Field 'seqnavgrps.datemodified' value is empty but should have a value", "id", "Unique ID", firstProblemException);
													else
														HealthCheckerFeedback.LogTableError("seqnavgrps", dataReader, "Field 'seqnavgrps.datemodified' value is empty but should have a value", "id", "Unique ID", firstProblemException);
													firstProblemException = false;
												}
											}
											break;

										case "state":
											if (DoCheckRule(HealthCheckerRuleTypes.MandatoryCheck))
											{
												// Both zero and null count as an empty state.
												if ((!dataReader.IsDBNull(pk.Key) && dataReader.GetInt16Safe(pk.Key) == 0) || dataReader.IsDBNull(pk.Key))
												{
													if (rowIsSecondaryData)
														HealthCheckerFeedback.LogTableWarning("seqnavgrps", dataReader, "Field 'seqnavgrps.state' value is empty but should have a value", "id", "Unique ID", firstProblemException);
													else
														HealthCheckerFeedback.LogTableError("seqnavgrps", dataReader, "Field 'seqnavgrps.state' value is empty but should have a value", "id", "Unique ID", firstProblemException);
													firstProblemException = false;
												}
											}
											break;

										case "order":
											if (DoCheckRule(HealthCheckerRuleTypes.MinimumValueCheck))
											{
												if (!dataReader.IsDBNull(pk.Key))
												{
													decimal valueToCheck = dataReader.GetDecimalSafe(pk.Key);
													decimal minimumDecimal = new decimal(-999999999);
													// Zero skips the comparison and is never below the
													// minimum of -999999999.
													bool valueIsLess = (valueToCheck != 0 ? dataReader.FieldValueIsLess<decimal>(pk.Key, minimumDecimal) : false);
													if (valueIsLess)
													{
														HealthCheckerFeedback.LogTableError("seqnavgrps", dataReader, string.Format("Field 'seqnavgrps.order' value '{0}' is less than the allowed minimum value '-999999999' that should be stored in the database field", valueToCheck), "id", "Unique ID", firstProblemException);
														firstProblemException = false;
													}
												}
											}

											// #################################
											// Check fields for decimal overflow issues.

											// Check decimal storage sizes in database (and report as problem if necessary )
											if (DoCheckRule(HealthCheckerRuleTypes.StorageSizeCheck))
											{
												if (!dataReader.IsDBNull(pk.Key))
												{
													decimal valueToCheck = dataReader.GetDecimalSafe(pk.Key);
													decimal maximumDecimal = new decimal(9999999999);
													// Zero skips the comparison. Anything above
													// 9999999999 is reported.
													bool valueIsGreater = (valueToCheck != 0 ? dataReader.FieldValueIsGreater<decimal>(pk.Key, maximumDecimal) : false);
													if (valueIsGreater)
													{
														HealthCheckerFeedback.LogTableError("seqnavgrps", dataReader, string.Format("Field 'seqnavgrps.order' value '{0}' is greater than the allowed maximum value '9999999999' that should be stored in the database field", valueToCheck), "id", "Unique ID", firstProblemException);
														firstProblemException = false;
													}
												}
											}
											// #################################
											break;
									}
								}
							}
							// #################################
						}

						// The reader is closed before the duplicates query opens a second one.
						dataReader.Close();
						dataReader = null;
					}
					HealthCheckerFeedback.LogEndTime("DHC.Table.seqnavgrps,Summary,Invalid values");
				}

				// #################################
				// Check fields that collectively form a key (they can be 0, but shouldn't be duplicates).
				// Do it last, so that other errors in fields come up first. Otherwise, a field has be blank would be reported as a duplicate, which is confusing.
				if (DoCheckRule(HealthCheckerRuleTypes.DuplicateRecordsCheck))
				{
					HealthCheckerFeedback.LogStartTime("DHC.Table.seqnavgrps,Summary,Duplicates");
					// The duplicate scan runs only when the process has not been cancelled, this
					// is not a pre-migration check, and the table has an 'id' column.
					if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && fieldNames.Contains("id"))
					{
						HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
						// Each returned row is one id value that occurs more than once, so an id
						// present three times is reported once.
						var duplicatesReader = Database.GetDataReader("SELECT [id], count(*) FROM [seqnavgrps] GROUP BY [id] HAVING count(*) > 1", "seqnavgrps", "");
						if (duplicatesReader != null)
						{
							int batchCount = 0;
							while (duplicatesReader.Read())
							{
								// The first-problem flag is true for the first duplicate and again
								// after every 100000 duplicates.
								HealthCheckerFeedback.LogTableError("seqnavgrps", duplicatesReader, "Duplicate values '" + duplicatesReader.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Unique ID", batchCount == 0);
								batchCount++;
								if (batchCount == 100000) batchCount = 0;
							}

							duplicatesReader.Close();
							duplicatesReader = null;
						}
					}
					HealthCheckerFeedback.LogEndTime("DHC.Table.seqnavgrps,Summary,Duplicates");
				}
				// #################################
			}
			// This runs even when the table does not exist, so every LogPhaseStart gets its
			// matching end.
			HealthCheckerFeedback.LogPhaseEnd();
		}
	}
}
