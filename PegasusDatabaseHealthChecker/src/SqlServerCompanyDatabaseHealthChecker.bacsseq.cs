/*
 * Checks every row of the bacsseq table for values that cannot be read, very old dates, empty
 * required fields and out-of-range sequence numbers, and then checks for duplicate id values,
 * reporting each problem through HealthCheckerFeedback. The table's real column names are read
 * first, so each check is added only when its rule is enabled and its column exists. All rows are
 * then read once, through a single reader, and each row goes through the text, date and per-field
 * checks in that order. The firstError flag is shared by those checks, so only the first issue
 * logged carries true in that argument.
 */
using System;
using System.Collections.Generic;
using System.Data;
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
		/// <summary>
		/// Everything between LogPhaseStart and LogPhaseEnd is skipped when the table does not
		/// exist, so a missing table logs only the phase boundaries.
		/// </summary>
		private void ValidateTable_bacsseq()
		{
			HealthCheckerFeedback.LogPhaseStart("Table bacsseq", "bacsseq", "Bacs Sequence");

			if (Database.DoesTableExist("bacsseq"))
			{
				// Get the actual fields in the database
				string[] tableFields = Database.GetAllFieldNames("bacsseq");

				//
				// Text fields
				//
				List<string> textFieldsThatBlankMatters = new List<string>();

				// These columns are read below only to see whether the provider can convert the
				// stored value; their contents are never compared with anything.
				if (DoCheckRule(HealthCheckerRuleTypes.ConversionCheck) && tableFields.Contains("id"))										textFieldsThatBlankMatters.Add("id");
				if (DoCheckRule(HealthCheckerRuleTypes.ConversionCheck) && tableFields.Contains("bcs_seqno"))								textFieldsThatBlankMatters.Add("bcs_seqno");
				
				//
				// Date fields
				//
				List<KeyValuePair<int, string>> dateFieldsThatBlankMustBe10years = new List<KeyValuePair<int, string>>();

				// The ordinals found here are used directly on the SELECT * reader, so
				// GetAllFieldNames has to return columns in the same order as that query.
				if (DoCheckRule(HealthCheckerRuleTypes.DateFieldMustBeApproved) && tableFields.Contains("datecreated"))				dateFieldsThatBlankMustBe10years.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("datecreated"), "datecreated"));
				if (DoCheckRule(HealthCheckerRuleTypes.DateFieldMustBeApproved) && tableFields.Contains("datemodified"))			dateFieldsThatBlankMustBe10years.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("datemodified"), "datemodified"));
				
				//
				// Fields to output in case of error
				//
				List<KeyValuePair<int, string>> fieldsToOutputIfError = new List<KeyValuePair<int, string>>();

				// This list decides which per-field rules run in the switch below, and not just
				// what gets printed; a column that does not exist is never checked.
				if (tableFields.Contains("id"))																																	fieldsToOutputIfError.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("id"), "id"));
				if (tableFields.Contains("datecreated"))																													fieldsToOutputIfError.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("datecreated"), "datecreated"));
				if (tableFields.Contains("datemodified"))																													fieldsToOutputIfError.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("datemodified"), "datemodified"));
				if (tableFields.Contains("state"))																															fieldsToOutputIfError.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("state"), "state"));
				if (tableFields.Contains("bcs_seqno"))																														fieldsToOutputIfError.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("bcs_seqno"), "bcs_seqno"));
				
				// The full table read is skipped entirely when none of the relevant columns exist.
				if (textFieldsThatBlankMatters.Count > 0 || dateFieldsThatBlankMustBe10years.Count > 0 || fieldsToOutputIfError.Count > 0)
				{
					HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
					HealthCheckerFeedback.LogStartTime("DHC.Table.bacsseq,Summary,Invalid values");

					// If no reader is returned, the start and end times are still logged, with no
					// rows checked.
					SqlDataReader tableReader = Database.GetDataReader("SELECT * FROM [bacsseq]", "bacsseq");

					if (tableReader != null)
					{
						// This counter counts column reads, not rows; with both id and bcs_seqno
						// checked, batch 1 is reported after 50,000 rows.
						int intWindowsEvery100000 = 0;
						bool firstError = true;
						int batchId = 0;

						string valueHolderForTryCatch = string.Empty;

						// Cancellation is tested only before each Read, so the current row always
						// finishes its checks.
						while (!HealthCheckerFeedback.Result.ProcessCancelled && tableReader.Read())
						{
							// This list is rebuilt for each row, so one row's unreadable column
							// does not stop the same column being checked on later rows.
							List<string> fieldsNotToRereadLater = new List<string>();

							// Check for conversion errors
							foreach (string colName in textFieldsThatBlankMatters)
							{
								try
								{
									// The string is thrown away; the read exists only to raise the
									// conversion exception.
									valueHolderForTryCatch = tableReader[colName].ToString();
								}
								catch (InvalidOperationException e)
								{
									//OVERFLOW
									if (e.Message.StartsWith("The provider could not determine the Decimal value"))
										HealthCheckerFeedback.LogTableError("bacsseq", tableReader, "Cannot read value from 'bacsseq." + colName + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Unique ID", firstError);
									else
										HealthCheckerFeedback.LogTableError("bacsseq", tableReader, "Cannot read value from 'bacsseq." + colName + "'. Reason: " + e.Message + ".", "id", "Unique ID", firstError);
									
									// Only the InvalidOperationException path records the column;
									// after any other exception the switch below still reads it
									// again.
									fieldsNotToRereadLater.Add(colName);
									firstError = false;
								}
								catch (Exception e)
								{
									HealthCheckerFeedback.LogTableError("bacsseq", tableReader, "Cannot read value from 'bacsseq." + colName + "'. Reason: " + e.Message + ".", "id", "Unique ID", firstError);
									firstError = false;
								}

								intWindowsEvery100000 = intWindowsEvery100000 + 1;
								if (intWindowsEvery100000 == 100000)
								{
									batchId = batchId + 1;
									HealthCheckerFeedback.LogPhaseMessage(String.Format("Checking for invalid values batch {0}", batchId));
									intWindowsEvery100000 = 0;
								}
							}

							// Checks to get dates in the right century
							foreach (KeyValuePair<int, string> colName in dateFieldsThatBlankMustBe10years)
							{
								// Null dates are skipped. A year of 1700 is logged as an error,
								// 1850 as a warning, and 1899 or later produces no message; these
								// date issues always pass true rather than firstError.
								if (!tableReader.IsDBNull(colName.Key))
								{
									if (tableReader.GetDateTime(colName.Key).Year < 1899)
									{
										DateTime dateValue = tableReader.GetDateTime(colName.Key);

										//OVERFLOW
										if (dateValue.Year < 1753)
											HealthCheckerFeedback.LogTableError("bacsseq", tableReader, "Invalid date '" + dateValue.ToString("dd/MM/yyyy") + "' in field '" + colName.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
										else
											HealthCheckerFeedback.LogTableWarning("bacsseq", tableReader, "Suspect date '" + dateValue.ToString("dd/MM/yyyy") + "' in field '" + colName.Value + "'. Very old date encountered.", "id", "Unique ID", true);
									}
								}
							}

							// state
							bool fromSourceEncryptor = tableFields.Contains("state") ? tableReader["state"].ToString() == "2" : false;

							// Checks for fields that must not be a certain value
							foreach (KeyValuePair<int, string> colName in fieldsToOutputIfError)
							{
								// If the field has already been read and errored, it can skip this iteration (Don't need to check it)
								if (fieldsNotToRereadLater.Contains(colName.Value))
									continue;

								// For rows whose state is "2", the empty-value findings below are
								// logged as warnings instead of errors; the range checks on
								// bcs_seqno are always errors.
								switch (colName.Value)
								{
									case "id":
										if (DoCheckRule(HealthCheckerRuleTypes.FieldCannotBeEmpty))
										{
											// A null id is always reported, but a zero id is
											// treated as empty only outside a pre-migration health
											// check.
											if (tableReader.IsDBNull(colName.Key) || (tableReader.GetInt32Safe(colName.Key) == 0 && !IsPreMigrationHealthCheck))
											{
												if (fromSourceEncryptor)
													HealthCheckerFeedback.LogTableWarning("bacsseq", tableReader, "Field 'bacsseq.id' value is empty but should have a value", "id", "Unique ID", firstError);
												else
													HealthCheckerFeedback.LogTableError("bacsseq", tableReader, "Field 'bacsseq.id' value is empty but should have a value", "id", "Unique ID", firstError);
												
												firstError = false;
											}
										}

										break;
									case "datecreated":
										if (DoCheckRule(HealthCheckerRuleTypes.FieldCannotBeEmpty))
										{
											// A date counts as empty when it is null or equal to
											// VariantBlankDate.
											if (tableReader.IsDBNull(colName.Key) || tableReader.GetDateTime(colName.Key) == VariantBlankDate)
											{
												if (fromSourceEncryptor)
													HealthCheckerFeedback.LogTableWarning("bacsseq", tableReader, "Field 'bacsseq.datecreated' value is empty but should have a value", "id", "Unique ID", firstError);
												else
													HealthCheckerFeedback.LogTableError("bacsseq", tableReader, "Field 'bacsseq.datecreated' value is empty but should have a value", "id", "Unique ID", firstError);
												
												firstError = false;
											}
										}

										break;
									case "datemodified":
										if (DoCheckRule(HealthCheckerRuleTypes.FieldCannotBeEmpty))
										{
											if (tableReader.IsDBNull(colName.Key) || tableReader.GetDateTime(colName.Key) == VariantBlankDate)
											{
												if (fromSourceEncryptor)
													HealthCheckerFeedback.LogTableWarning("bacsseq", tableReader, "Field 'bacsseq.datemodified' value is empty but should have a value", "id", "Unique ID", firstError);
												else
													HealthCheckerFeedback.LogTableError("bacsseq", tableReader, "Field 'bacsseq.datemodified' value is empty but should have a value", "id", "Unique ID", firstError);
												
												firstError = false;
											}
										}

										break;
									case "state":
										if (DoCheckRule(HealthCheckerRuleTypes.FieldCannotBeEmpty))
										{
											// A null state or a state of 0 counts as empty.
											if (tableReader.IsDBNull(colName.Key) || tableReader.GetInt16Safe(colName.Key) == 0)
											{
												if (fromSourceEncryptor)
													HealthCheckerFeedback.LogTableWarning("bacsseq", tableReader, "Field 'bacsseq.state' value is empty but should have a value", "id", "Unique ID", firstError);
												else
													HealthCheckerFeedback.LogTableError("bacsseq", tableReader, "Field 'bacsseq.state' value is empty but should have a value", "id", "Unique ID", firstError);
												
												firstError = false;
											}
										}

										break;
									case "bcs_seqno":
										if (DoCheckRule(HealthCheckerRuleTypes.FieldMustNotBeBelowMinimum))
										{
											if (!tableReader.IsDBNull(colName.Key))
											{
												// The decimal value is used only to skip zero and to
												// show the value in the message; the comparison
												// itself is done by FieldValueIsLess.
												decimal fieldVal = tableReader.GetDecimalSafe(colName.Key);
												decimal comparisonValue = -999999999;

												// Zero is exempt, so a value of 0 never triggers
												// this check; a value such as -1000000000 would be
												// reported.
												if (fieldVal != 0 && tableReader.FieldValueIsLess(colName.Key, comparisonValue))
												{
													HealthCheckerFeedback.LogTableError("bacsseq", tableReader, string.Format("Field 'bacsseq.bcs_seqno' value '{0}' is less than the allowed minimum value '-999999999' that should be stored in the database field", fieldVal), "id", "Unique ID", firstError);
													firstError = false;
												}
											}
										}

										if (DoCheckRule(HealthCheckerRuleTypes.FieldCannotBeGreaterThanMaximum))
										{
											if (!tableReader.IsDBNull(colName.Key))
											{
												decimal fieldVal = tableReader.GetDecimalSafe(colName.Key);
												// The maximum is 9999999999, so a stored value of
												// 10000000000 is reported, while 0 is exempt as
												// above.
												decimal comparisonValue = 9999999999;

												if (fieldVal != 0 && tableReader.FieldValueIsGreater(colName.Key, comparisonValue))
												{
													HealthCheckerFeedback.LogTableError("bacsseq", tableReader, string.Format("Field 'bacsseq.bcs_seqno' value '{0}' is greater than the allowed maximum value '9999999999' that should be stored in the database field", fieldVal), "id", "Unique ID", firstError);
													firstError = false;
												}
											}
										}

										break;
								}
							}
						}

						// The reader is closed whether the loop ended normally or was stopped by
						// cancellation.
						tableReader.Close();
						tableReader = null;
					}

					HealthCheckerFeedback.LogEndTime("DHC.Table.bacsseq,Summary,Invalid values");
				}

				//
				// Duplicate checks
				//
				if (DoCheckRule(HealthCheckerRuleTypes.DuplicatesChecking))
				{
					HealthCheckerFeedback.LogStartTime("DHC.Table.bacsseq,Summary,Duplicates");

					// Duplicate checking is skipped when the run was cancelled, when this is a
					// pre-migration check, or when there is no id column, but its start and end
					// times are still logged.
					if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && tableFields.Contains("id"))
					{
						HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

						// Each returned row is one id value that appears more than once; SQL
						// groups NULL ids together, so several null ids are also reported as one
						// duplicate.
						SqlDataReader idDupes = Database.GetDataReader("SELECT [id], count(*) FROM [bacsseq] GROUP BY [id] HAVING count(*) > 1", "bacsseq");

						if (idDupes != null)
						{
							int intWindowsEvery100000 = 0;
							while (idDupes.Read())
							{
								// The last argument is true for the first duplicate and then for
								// every 100,000th one after it, because the counter resets to 0 at
								// 100,000.
								HealthCheckerFeedback.LogTableError("bacsseq", idDupes, "Duplicate values '" + idDupes.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Unique ID", intWindowsEvery100000 == 0);

								intWindowsEvery100000 = intWindowsEvery100000 + 1;
								if (intWindowsEvery100000 == 100000)
									intWindowsEvery100000 = 0;
							}

							idDupes.Close();
							idDupes = null;
						}
					}
					HealthCheckerFeedback.LogEndTime("DHC.Table.bacsseq,Summary,Duplicates");
				}

			}

			// The phase end is logged whether or not the table existed.
			HealthCheckerFeedback.LogPhaseEnd();
		}
	}
}
