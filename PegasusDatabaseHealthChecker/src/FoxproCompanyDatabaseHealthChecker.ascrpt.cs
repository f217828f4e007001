/*
 * Checks the ascrpt table of a FoxPro company database, when it exists, and reports problems
 * through HealthCheckerFeedback. It first decides which columns to test, based on which columns
 * exist and which check rules are enabled. It then reads the table's rows in one pass, logging
 * unreadable values, very old dates and blank required fields. A second grouped query reports
 * repeated id values. Phase logging wraps the whole method, and start and end time logging wraps
 * each sub-check.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Linq;
using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
	/// <summary>
	/// FoxproCompanyDatabaseHealthChecker class
	/// </summary>
	internal partial class FoxproCompanyDatabaseHealthChecker : CoreHealthChecker
	{
		#region Validate Table - ascrpt
		/// <summary>
		/// Runs the invalid-value scan first and then the duplicate check; a pre-migration check
		/// skips both the zero-id test and the duplicate query.
		/// </summary>
		private void ValidateTable_ascrpt()
		{
			HealthCheckerFeedback.LogPhaseStart("Table ascrpt", "ascrpt", "ECB Scripts");

			// When the table is absent, only the phase start and end are logged.
			if (Database.DoesTableExist("ascrpt")) // Means this table has been included in SQL migration file
			{
				string[] chkFields = Database.GetAllFieldNames("ascrpt");

				List<string> characterFields = new List<string>();
				// Character fields are only read as strings so that read failures can be caught;
				// id is the only candidate column here.
				if (DoCheckRule(HealthCheckerRuleTypes.ChkCharacter) && chkFields.Contains("id"))
					characterFields.Add("id");

				List<KeyValuePair<int, string>> dateFields = new List<KeyValuePair<int, string>>();
				// The +1 offset allows for the RecNo() column that the scan query places first, so
				// datecreated at index 1 of chkFields is read at reader ordinal 2.
				if (DoCheckRule(HealthCheckerRuleTypes.ChkDate) && chkFields.Contains("datecreated"))
					dateFields.Add(new KeyValuePair<int, string>(chkFields.GetArrayIndex("datecreated") + 1, "datecreated"));
				if (DoCheckRule(HealthCheckerRuleTypes.ChkDate) && chkFields.Contains("datemodified"))
					dateFields.Add(new KeyValuePair<int, string>(chkFields.GetArrayIndex("datemodified") + 1, "datemodified"));

				List<KeyValuePair<int, string>> notBlankFields = new List<KeyValuePair<int, string>>();
				// These fields are collected whatever rules are enabled; the ChkQualityRule test
				// happens per row inside the switch, so with that rule off the loop runs but logs
				// nothing.
				if (chkFields.Contains("id"))
					notBlankFields.Add(new KeyValuePair<int, string>(chkFields.GetArrayIndex("id") + 1, "id"));
				if (chkFields.Contains("datecreated"))
					notBlankFields.Add(new KeyValuePair<int, string>(chkFields.GetArrayIndex("datecreated") + 1, "datecreated"));
				if (chkFields.Contains("datemodified"))
					notBlankFields.Add(new KeyValuePair<int, string>(chkFields.GetArrayIndex("datemodified") + 1, "datemodified"));
				if (chkFields.Contains("state"))
					notBlankFields.Add(new KeyValuePair<int, string>(chkFields.GetArrayIndex("state") + 1, "state"));

				// If no column qualifies, the full table scan is skipped altogether.
				if ((characterFields.Count > 0 || dateFields.Count > 0 || notBlankFields.Count > 0))
				{
					HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
					HealthCheckerFeedback.LogStartTime("DHC.Table.ascrpt,Summary,Invalid values");

					OleDbDataReader odrReader = Database.GetDataReader("SELECT RecNo() as recno, * FROM ascrpt", "ascrpt");
					if (odrReader != null)
					{
						int chunkCounter = 0;
						// firstError is passed to the log calls and cleared after the first
						// character-read or blank-field problem; the date checks always pass true
						// instead.
						bool firstError = true;
						int batchChunk = 0;
						string value = string.Empty;
						while (!HealthCheckerFeedback.Result.ProcessCancelled && odrReader.Read())
						{
							// This list is reset for each row. It holds fields whose read threw
							// InvalidOperationException, so the blank-field checks below do not
							// read them again.
							List<string> fieldsToIgnore = new List<string>();
							foreach (string fieldName in characterFields)
							{
								try
								{
									value = odrReader[fieldName].ToString();
								}
								catch (System.InvalidOperationException err)
								{
									// The decimal-overflow case is recognised by its message text
									// and gets a plainer explanation; exceptions of other types
									// are logged but do not add the field to fieldsToIgnore.
									if (err.Message.StartsWith("The provider could not determine the Decimal value"))
										HealthCheckerFeedback.LogTableError("ascrpt", odrReader, "Cannot read value from 'ascrpt." + fieldName + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", firstError);
									else
										HealthCheckerFeedback.LogTableError("ascrpt", odrReader, "Cannot read value from 'ascrpt." + fieldName + "'. Reason: " + err.Message + ".", "id", "Id", firstError);
									fieldsToIgnore.Add(fieldName);
									firstError = false;
								}
								catch (Exception err)
								{
									HealthCheckerFeedback.LogTableError("ascrpt", odrReader, "Cannot read value from 'ascrpt." + fieldName + "'. Reason: " + err.Message + ".", "id", "Id", firstError);
									firstError = false;
								}

								// This counts character-field reads rather than rows, logging a
								// progress message every 100000 reads; with only id checked,
								// 250000 rows produce batch messages 1 and 2.
								if (++chunkCounter == 100000)
								{
									++batchChunk;
									HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", batchChunk));
									chunkCounter = 0;
								}
							}

							foreach (KeyValuePair<int, string> dateField in dateFields)
							{
								// Years before 1899 are flagged. Years before 1753, the lower
								// bound of the SQL Server datetime type, are errors, so 1700 is an
								// error while 1800 is only a warning.
								if (!odrReader.IsDBNull(dateField.Key) && odrReader.GetDateTime(dateField.Key).Year < 1899)
								{
									DateTime invalidDate = odrReader.GetDateTime(dateField.Key);
									if (invalidDate.Year < 1753)
										HealthCheckerFeedback.LogTableError("ascrpt", odrReader, "Invalid date '" + invalidDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
									else
										HealthCheckerFeedback.LogTableWarning("ascrpt", odrReader, "Suspect date '" + invalidDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Very old date encountered.", "id", "Unique ID", true);
								}
							}

							// A state of "2" marks a deleted record, and blank fields in such rows
							// are logged as warnings instead of errors.
							bool thisRecordIsDeleted = chkFields.Contains("state") && odrReader["state"].ToString() == "2";
							foreach (KeyValuePair<int, string> notBlankField in notBlankFields)
							{
								if (!fieldsToIgnore.Contains(notBlankField.Value))
								{
									switch (notBlankField.Value)
									{
										case "id":
											// Because && binds tighter than ||, a null id is
											// always reported, but an id of zero is reported only
											// outside a pre-migration check.
											if (DoCheckRule(HealthCheckerRuleTypes.ChkQualityRule) && (odrReader.IsDBNull(notBlankField.Key) || odrReader.GetDecimalSafe(notBlankField.Key) == 0 && !IsPreMigrationHealthCheck))
											{
												if (thisRecordIsDeleted)
													HealthCheckerFeedback.LogTableWarning("ascrpt", odrReader, "Field 'ascrpt.id' value is empty but should have a value", "id", "Id", firstError);
												else
													HealthCheckerFeedback.LogTableError("ascrpt", odrReader, "Field 'ascrpt.id' value is empty but should have a value", "id", "Id", firstError);
												firstError = false;
											}
											break;
										case "datecreated":
											// A date equal to VariantBlankDate counts as empty,
											// just as a null does.
											if (DoCheckRule(HealthCheckerRuleTypes.ChkQualityRule) && (odrReader.IsDBNull(notBlankField.Key) || odrReader.GetDateTime(notBlankField.Key) == VariantBlankDate))
											{
												if (thisRecordIsDeleted)
													HealthCheckerFeedback.LogTableWarning("ascrpt", odrReader, "Field 'ascrpt.datecreated' value is empty but should have a value", "id", "Id", firstError);
												else
													HealthCheckerFeedback.LogTableError("ascrpt", odrReader, "Field 'ascrpt.datecreated' value is empty but should have a value", "id", "Id", firstError);
												firstError = false;
											}
											break;
										case "datemodified":
											if (DoCheckRule(HealthCheckerRuleTypes.ChkQualityRule) && (odrReader.IsDBNull(notBlankField.Key) || odrReader.GetDateTime(notBlankField.Key) == VariantBlankDate))
											{
												if (thisRecordIsDeleted)
													HealthCheckerFeedback.LogTableWarning("ascrpt", odrReader, "Field 'ascrpt.datemodified' value is empty but should have a value", "id", "Id", firstError);
												else
													HealthCheckerFeedback.LogTableError("ascrpt", odrReader, "Field 'ascrpt.datemodified' value is empty but should have a value", "id", "Id", firstError);
												firstError = false;
											}
											break;
										case "state":
											// A state of zero or null counts as blank, whereas the
											// deleted test above compares the value's text with
											// "2".
											if (DoCheckRule(HealthCheckerRuleTypes.ChkQualityRule) && (odrReader.IsDBNull(notBlankField.Key) || odrReader.GetInt16Safe(notBlankField.Key) == 0))
											{
												if (thisRecordIsDeleted)
													HealthCheckerFeedback.LogTableWarning("ascrpt", odrReader, "Field 'ascrpt.state' value is empty but should have a value", "id", "Id", firstError);
												else
													HealthCheckerFeedback.LogTableError("ascrpt", odrReader, "Field 'ascrpt.state' value is empty but should have a value", "id", "Id", firstError);
												firstError = false;
											}
											break;
									}
								}
							}
						}
						// The reader is closed here, before the duplicate check opens its own
						// reader.
						odrReader.Close();
						odrReader = null;
					}
					HealthCheckerFeedback.LogEndTime("DHC.Table.ascrpt,Summary,Invalid values");
				}

				if (DoCheckRule(HealthCheckerRuleTypes.ChkDuplicatePrimaryKey))
				{
					HealthCheckerFeedback.LogStartTime("DHC.Table.ascrpt,Summary,Duplicates");

					// Cancellation is checked only once, before the duplicate query; the read loop
					// below does not check it again.
					if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck)
					{
						if (chkFields.Contains("id"))
						{
							HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
							OleDbDataReader odrReader = Database.GetDataReader("SELECT id, count(*) FROM ascrpt GROUP BY id HAVING count(*) > 1", "ascrpt");
							if (odrReader != null)
							{
								int chunkCounter = 0;
								while (odrReader.Read())
								{
									// Passing chunkCounter == 0 marks the first duplicate, and
									// then every 100000th one, as the start of a new group in the
									// log.
									HealthCheckerFeedback.LogTableError("ascrpt", odrReader, "Duplicate values '" + odrReader.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", chunkCounter == 0);
									++chunkCounter;
									if (chunkCounter == 100000) chunkCounter = 0;
								}
								odrReader.Close();
								odrReader = null;
							}
						}
					}
					HealthCheckerFeedback.LogEndTime("DHC.Table.ascrpt,Summary,Duplicates");
				}
			}

			// This runs whether or not the table exists, so it always pairs with the LogPhaseStart
			// call above.
			HealthCheckerFeedback.LogPhaseEnd();
		}
		#endregion

	}
}
