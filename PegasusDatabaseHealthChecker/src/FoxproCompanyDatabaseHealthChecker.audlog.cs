/*
 * Checks the audlog table of a FoxPro company database and reports problem rows through
 * HealthCheckerFeedback, as one part of the partial FoxproCompanyDatabaseHealthChecker class.
 * ValidateTable_audlog reads the table's field names and builds lists of fields to check, each
 * gated by DoCheckRule. It then streams every row once through a query that puts RecNo() in front
 * of the table's columns, testing readability, old dates, empty values and al_recno bounds. A
 * second grouped query reports repeated id values. LogPhaseStart and LogPhaseEnd bracket the whole
 * pass, and each of the two scans is timed with matching start and end keys.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Data.OleDb;
using System.Linq;
using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
	internal partial class FoxproCompanyDatabaseHealthChecker : CoreHealthChecker
	{
		/// <summary>
		/// Validates the Opera3 audlog DBF table against the health checker rules
		/// </summary>
		private void ValidateTable_audlog()
		{
			// The phase is opened before the existence test, so LogPhaseEnd at the bottom closes
			// it even when the table is missing.
			HealthCheckerFeedback.LogPhaseStart("Table audlog", "audlog", "Audit Log");

			if (Database.DoesTableExist("audlog"))
			{
				// Every later list and ordinal is built from this name array, so a field the table
				// lacks is simply never checked.
				string[] fieldsList = Database.GetAllFieldNames("audlog", "");

				// Fields named here have their values read as strings in the row loop, only to
				// catch values that the provider cannot convert.
				List<string> invalidFieldDataValues = new List<string>();

				//General Requirements
				if (DoCheckRule(HealthCheckerRuleTypes.RequiredFieldIsMissing))
					if (fieldsList.Contains("id")) invalidFieldDataValues.Add("id");
				if (DoCheckRule(HealthCheckerRuleTypes.RequiredFieldIsMissing))
					if (fieldsList.Contains("al_recno")) invalidFieldDataValues.Add("al_recno");

				// Keys are reader ordinals, not positions in fieldsList; the +1 allows for the
				// RecNo() column that the scan query places at ordinal 0. For example, if
				// "datecreated" is at index 1 of fieldsList, it is read at ordinal 2.
				List<KeyValuePair<int, string>> standardDateFields = new List<KeyValuePair<int, string>>();

				//Standard Date Fields Rules
				if (DoCheckRule(HealthCheckerRuleTypes.DateFieldIsMissing))
					if (fieldsList.Contains("datecreated")) standardDateFields.Add(new KeyValuePair<int, string>(fieldsList.GetArrayIndex("datecreated") + 1, "datecreated"));
				if (DoCheckRule(HealthCheckerRuleTypes.DateFieldIsMissing))
					if (fieldsList.Contains("datemodified")) standardDateFields.Add(new KeyValuePair<int, string>(fieldsList.GetArrayIndex("datemodified") + 1, "datemodified"));
				if (DoCheckRule(HealthCheckerRuleTypes.DateFieldIsMissing))
					if (fieldsList.Contains("al_date")) standardDateFields.Add(new KeyValuePair<int, string>(fieldsList.GetArrayIndex("al_date") + 1, "al_date"));

				// These fields are added whatever rules are enabled; each case in the switch tests
				// its own rule for every row.
				List<KeyValuePair<int, string>> allfields = new List<KeyValuePair<int, string>>();

				//All table fields
				if (fieldsList.Contains("id")) allfields.Add(new KeyValuePair<int, string>(fieldsList.GetArrayIndex("id") + 1, "id"));
				if (fieldsList.Contains("datecreated")) allfields.Add(new KeyValuePair<int, string>(fieldsList.GetArrayIndex("datecreated") + 1, "datecreated"));
				if (fieldsList.Contains("datemodified")) allfields.Add(new KeyValuePair<int, string>(fieldsList.GetArrayIndex("datemodified") + 1, "datemodified"));
				if (fieldsList.Contains("state")) allfields.Add(new KeyValuePair<int, string>(fieldsList.GetArrayIndex("state") + 1, "state"));
				if (fieldsList.Contains("al_recno")) allfields.Add(new KeyValuePair<int, string>(fieldsList.GetArrayIndex("al_recno") + 1, "al_recno"));

				// The row scan runs only when at least one list has an entry, so a table with none
				// of these fields is not read.
				if ((invalidFieldDataValues.Count > 0) ||
					(standardDateFields.Count > 0) ||
					(allfields.Count > 0))
				{
					HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");

					HealthCheckerFeedback.LogStartTime("DHC.Table.audlog,Summary,Invalid values");
					// RecNo() is the FoxPro record number; putting it first shifts every table
					// column one ordinal to the right, which the +1 offsets rely on.
					var command = ("SELECT RecNo() as recno, * FROM audlog");

					// A null reader skips the scan, but the end time below is still logged.
					OleDbDataReader dataReader = Database.GetDataReader(command, "audlog", "");

					if (dataReader != null)
					{
						// i counts field reads in the loop below, not rows; each 100000 reads logs
						// a numbered batch message, with j as the batch number.
						int i = 0;
						// Passed to the row-level error and warning calls; the first such call in
						// the scan gets true, and each call after a logged problem gets false.
						bool rebuild_index = true;
						int j = 0;
						string field_value = string.Empty;

						// Cancellation is checked once per row, so a cancelled run stops after the
						// current row and still closes the reader.
						while ((HealthCheckerFeedback.Result.ProcessCancelled == false) && (dataReader.Read()))
						{
							List<string> excludeFields = new List<string>();

							foreach (string field in invalidFieldDataValues)
							{
								try
								{
									// The value itself is discarded; the read is only there to see
									// whether the provider can convert it.
									field_value = dataReader[field].ToString();
								}
								catch (InvalidOperationException ioe)
								{
									// The provider's message is matched by its opening text to
									// tell a Decimal overflow apart from other read failures.
									if (ioe.Message.StartsWith("The provider could not determine the Decimal value"))
										HealthCheckerFeedback.LogTableError("audlog", dataReader, "Cannot read value from 'audlog." + field + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", rebuild_index);
									else
										HealthCheckerFeedback.LogTableError("audlog", dataReader, "Cannot read value from 'audlog." + field + "'. Reason: " + ioe.Message + ".", "id", "Id", rebuild_index);
									// A field whose read threw InvalidOperationException is added
									// to excludeFields, so the switch below does not read it again
									// on this row.
									excludeFields.Add(field);
									rebuild_index = false;
								}
								catch (Exception ex)
								{
									HealthCheckerFeedback.LogTableError("audlog", dataReader, "Cannot read value from 'audlog." + field + "'. Reason: " + ex.Message + ".", "id", "Id", rebuild_index);
									rebuild_index = false;
								}

								i++;
								if (i == 100000)
								{
									j++;

									HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", j));
									i = 0;
								}
							}

							foreach (var field in standardDateFields)
							{
								if (dataReader.IsDBNull(field.Key) == false)
								{
									// Only years before 1899 are looked at. For example, 1800
									// gives a warning and 1700 gives an error, because 1753 is the
									// lower limit given in the error text.
									if (dataReader.GetDateTime(field.Key).Year < 1899)
									{
										DateTime modifiedDate = dataReader.GetDateTime(field.Key);
										if (modifiedDate.Year < 1753)
											HealthCheckerFeedback.LogTableError("audlog", dataReader, "Invalid date '" + modifiedDate.ToString("dd/MM/yyyy") + "' in field '" + field.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
										else
											HealthCheckerFeedback.LogTableWarning("audlog", dataReader, "Suspect date '" + modifiedDate.ToString("dd/MM/yyyy") + "' in field '" + field.Value + "'. Very old date encountered.", "id", "Unique ID", true);
									}
								}
							}
							// True only when the table has a state field and this row's state
							// reads as "2"; it turns the empty-value errors below into warnings.
							bool isStateZero = fieldsList.Contains("state") && dataReader["state"].ToString() == "2";

							foreach (var field in allfields)
							{
								if (!excludeFields.Contains(field.Value))
								{
									switch (field.Value)
									{
										case "id":
											if (DoCheckRule(HealthCheckerRuleTypes.MissingFieldValuesForNonZeroValueField))
											{
												// A zero id counts as empty only outside a
												// pre-migration check; a null id is reported in both
												// cases.
												if ((dataReader.IsDBNull(field.Key)) || ((dataReader.GetDecimalSafe(field.Key) == Decimal.Zero) && !IsPreMigrationHealthCheck))
												{
													if (isStateZero)
														HealthCheckerFeedback.LogTableWarning("audlog", dataReader, "Field 'audlog.id' value is empty but should have a value", "id", "Id", rebuild_index);
													else
														HealthCheckerFeedback.LogTableError("audlog", dataReader, "Field 'audlog.id' value is empty but should have a value", "id", "Id", rebuild_index);
													rebuild_index = false;
												}
											}
											break;

										case "datecreated":
											if (DoCheckRule(HealthCheckerRuleTypes.MissingFieldValuesForNonZeroValueField))
											{
												// A date equal to VariantBlankDate is treated the
												// same as a null.
												if ((dataReader.IsDBNull(field.Key)) || (dataReader.GetDateTime(field.Key) == VariantBlankDate))
												{
													if (isStateZero)
														HealthCheckerFeedback.LogTableWarning("audlog", dataReader, "Field 'audlog.datecreated' value is empty but should have a value", "id", "Id", rebuild_index);
													else
														HealthCheckerFeedback.LogTableError("audlog", dataReader, "Field 'audlog.datecreated' value is empty but should have a value", "id", "Id", rebuild_index);
													rebuild_index = false;
												}
											}
											break;

										case "datemodified":
											if (DoCheckRule(HealthCheckerRuleTypes.MissingFieldValuesForNonZeroValueField))
											{
												if ((dataReader.IsDBNull(field.Key)) || (dataReader.GetDateTime(field.Key) == VariantBlankDate))
												{
													if (isStateZero)
														HealthCheckerFeedback.LogTableWarning("audlog", dataReader, "Field 'audlog.datemodified' value is empty but should have a value", "id", "Id", rebuild_index);
													else
														HealthCheckerFeedback.LogTableError("audlog", dataReader, "Field 'audlog.datemodified' value is empty but should have a value", "id", "Id", rebuild_index);
													rebuild_index = false;
												}
											}
											break;

										case "state":
											if (DoCheckRule(HealthCheckerRuleTypes.MissingFieldValuesForNonZeroValueField))
											{
												// GetInt16Safe is used here, so a state value of
												// zero is reported as empty.
												if ((dataReader.IsDBNull(field.Key)) || (dataReader.GetInt16Safe(field.Key) == 0))
												{
													if (isStateZero)
														HealthCheckerFeedback.LogTableWarning("audlog", dataReader, "Field 'audlog.state' value is empty but should have a value", "id", "Id", rebuild_index);
													else
														HealthCheckerFeedback.LogTableError("audlog", dataReader, "Field 'audlog.state' value is empty but should have a value", "id", "Id", rebuild_index);
													rebuild_index = false;
												}
											}
											break;

										case "al_recno":
											if (DoCheckRule(HealthCheckerRuleTypes.NumberOutOfMinWarningRange))
											{
												if ((!dataReader.IsDBNull(field.Key)))
												{
													decimal fieldValue = dataReader.GetDecimalSafe(field.Key);
													decimal minimumWarningValue = -999999999;

													// Zero is never reported against either bound. For
													// example, -1000000000 is below the minimum of
													// -999999999 and gives an error.
													if ((fieldValue != decimal.Zero) &&
														(dataReader.FieldValueIsLess(field.Key, minimumWarningValue)))
													{
														HealthCheckerFeedback.LogTableError("audlog", dataReader, string.Format("Field 'audlog.al_recno' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field", fieldValue, minimumWarningValue), "id", "Id", rebuild_index);
														rebuild_index = false;
													}
												}
											}

											if (DoCheckRule(HealthCheckerRuleTypes.NumberOutOfMaxWarningRange))
											{
												if ((!dataReader.IsDBNull(field.Key)))
												{
													decimal fieldValue = dataReader.GetDecimalSafe(field.Key);
													// A value such as 10000000000 exceeds this maximum
													// of 9999999999 and gives an error; the comparison
													// is made by FieldValueIsGreater on the raw column.
													decimal maximumWarningValue = 9999999999;

													if ((fieldValue != decimal.Zero) &&
														(dataReader.FieldValueIsGreater(field.Key, maximumWarningValue)))
													{
														HealthCheckerFeedback.LogTableError("audlog", dataReader, string.Format("Field 'audlog.al_recno' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field", fieldValue, maximumWarningValue), "id", "Id", rebuild_index);
														rebuild_index = false;
													}
												}
											}
											break;

										default:
											// Moves on to the next entry in allfields.
											continue;
									}
								}
							}
						}

						// The reader is closed after the loop ends, whether it stopped at end of
						// data or because the run was cancelled.
						dataReader.Close();

						dataReader = null;
					}

					HealthCheckerFeedback.LogEndTime("DHC.Table.audlog,Summary,Invalid values");
				}

				if (DoCheckRule(HealthCheckerRuleTypes.DuplicateValuesFound))
				{
					HealthCheckerFeedback.LogStartTime("DHC.Table.audlog,Summary,Duplicates");

					if (!HealthCheckerFeedback.Result.ProcessCancelled)
					{
						// Duplicate ids are not checked in a pre-migration check, in line with
						// zero ids being allowed in that mode above.
						if (!IsPreMigrationHealthCheck)
						{
							if (fieldsList.Contains("id"))
							{
								HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
								// Returns one row for each id value that occurs more than once, so
								// each repeated value is logged once, not once for each copy.
								OleDbDataReader dataReader = Database.GetDataReader("SELECT id, count(*) FROM audlog GROUP BY id HAVING count(*) > 1", "audlog", "");

								if (dataReader != null)
								{
									int i = 0;
									while (dataReader.Read())
									{
										// True is passed for the first duplicate and again each
										// time the counter wraps after 100000 rows.
										HealthCheckerFeedback.LogTableError("audlog", dataReader, "Duplicate values '" + dataReader.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", ((i == 0) ? true : false));
										i++;
										if (i == 100000)
											i = 0;
									}

									dataReader.Close();

									dataReader = null;
								}
							}
						}
					}

					// Timed whenever the duplicate rule is enabled, even when the check itself is
					// skipped because the run was cancelled, is pre-migration, or the table has no
					// id field.
					HealthCheckerFeedback.LogEndTime("DHC.Table.audlog,Summary,Duplicates");
				}
			}
			HealthCheckerFeedback.LogPhaseEnd();
		}
	}
}
