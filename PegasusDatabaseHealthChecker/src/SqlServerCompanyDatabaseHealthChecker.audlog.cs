using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Data;
using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
	partial class SqlServerCompanyDatabaseHealthChecker : CoreHealthChecker
	{
		/// <summary>
		/// Checks the audlog table in one pass over its rows, then runs a query for duplicate ids.
		/// Each check runs only when its rule is enabled through DoCheckRule and its column exists.
		/// If the table is missing, only the phase start and end are logged.
		/// </summary>
		private void ValidateTable_audlog()
		{
			HealthCheckerFeedback.LogPhaseStart("Table audlog", "audlog", "Audit Log");

			// Check to see if table physically exists.
			if (Database.DoesTableExist("audlog") == false)
			{
			}
			else
			{
				// Build a list of all the fields in this table.
				string[] p_TableFields = { };
				// Every later step checks this array before touching a column, so a table missing
				// some columns is still checked on the ones it has. Contains compares names
				// exactly, so 'ID' would not match 'id'. Ordinals taken from it are used against
				// 'SELECT *', so both must list the columns in the same order.
				p_TableFields = Database.GetAllFieldNames("audlog", "");

				// Build a list of all the character fields in this table.
				List<string> p_TableFields_character = new List<string> { };
				if (DoCheckRule(HealthCheckerRuleTypes.AreCharacterFieldsNull))
				{
					if (p_TableFields.Contains("id") == true)
						p_TableFields_character.Add("id");
					if (p_TableFields.Contains("al_recno") == true)
						p_TableFields_character.Add("al_recno");
				}

				// Build a list of all the date fields in this table.
				List<KeyValuePair<int, string>> p_TableFields_date = new List<KeyValuePair<int, string>> { };
				if (DoCheckRule(HealthCheckerRuleTypes.ValidateDateFields))
				{
					if (p_TableFields.Contains("datecreated") == true)
						p_TableFields_date.Add(new KeyValuePair<int, string>(p_TableFields.GetArrayIndex("datecreated"), "datecreated"));
					if (p_TableFields.Contains("datemodified") == true)
						p_TableFields_date.Add(new KeyValuePair<int, string>(p_TableFields.GetArrayIndex("datemodified"), "datemodified"));
					if (p_TableFields.Contains("al_date") == true)
						p_TableFields_date.Add(new KeyValuePair<int, string>(p_TableFields.GetArrayIndex("al_date"), "al_date"));
				}

				// Build a list of all the list controled fields in this table.
				List<KeyValuePair<int, string>> p_TableFields_list = new List<KeyValuePair<int, string>> { };
				// Columns are added whenever they exist, with no rule test, because each case in
				// the switch tests its own rule. The order of this list is the order in which
				// problems are reported for a row.
				if (p_TableFields.Contains("id") == true)
					p_TableFields_list.Add(new KeyValuePair<int, string>(p_TableFields.GetArrayIndex("id"), "id"));
				if (p_TableFields.Contains("datecreated") == true)
					p_TableFields_list.Add(new KeyValuePair<int, string>(p_TableFields.GetArrayIndex("datecreated"), "datecreated"));
				if (p_TableFields.Contains("datemodified") == true)
					p_TableFields_list.Add(new KeyValuePair<int, string>(p_TableFields.GetArrayIndex("datemodified"), "datemodified"));
				if (p_TableFields.Contains("state") == true)
					p_TableFields_list.Add(new KeyValuePair<int, string>(p_TableFields.GetArrayIndex("state"), "state"));
				if (p_TableFields.Contains("al_recno") == true)
					p_TableFields_list.Add(new KeyValuePair<int, string>(p_TableFields.GetArrayIndex("al_recno"), "al_recno"));

				// The list above takes every existing column without a rule test. So this is true
				// whenever any of those five columns exists, and the scan runs even with every row
				// rule turned off.
				if (p_TableFields_character.Count > 0 ||
					p_TableFields_date.Count > 0 ||
					p_TableFields_list.Count > 0)
				{
					// Generate a progress message.
					HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");

					// Start a timer that will measure the time spent to check this section.
					HealthCheckerFeedback.LogStartTime("DHC.Table.audlog,Summary,Invalid values");

					// p_PageCounter goes up once per character column read, not once per row, and
					// both counters carry on across rows. With id and al_recno both in the list, a
					// batch message appears every 50,000 rows (100000 / 2). With the list empty it
					// never appears.
					int p_PageCounter = 0;
					int p_BatchNumber = 0;

					// Extract all the records from the current table.
					SqlDataReader p_Reader = Database.GetDataReader("SELECT * FROM [audlog]", "audlog", "");
					if (p_Reader != null)
					{
						// Process each record in turn.
						bool p_IsFirstBadRecord = true;
						string p_FieldValue = string.Empty;
						// Cancellation is tested only between rows. A cancelled scan stops after
						// the current row, but the reader is still closed and the end time still
						// logged. The duplicate step below then skips its query through its own
						// cancellation test.
						while ((HealthCheckerFeedback.Result.ProcessCancelled == false) && (p_Reader.Read() == true))
						{
							// Check all the character fields to see if they are Null instead of blank.
							List<string> p_NullCharacterFields = new List<string> { };
							foreach (string p_FieldName in p_TableFields_character)
							{
								try
								{
									p_FieldValue = p_Reader[p_FieldName].ToString();
								}
								catch (System.InvalidOperationException ex)
								{
									if (ex.Message.StartsWith("The provider could not determine the Decimal value"))
										HealthCheckerFeedback.LogTableError("audlog", p_Reader, "Cannot read value from 'audlog." + p_FieldName + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", p_IsFirstBadRecord);
									else
										HealthCheckerFeedback.LogTableError("audlog", p_Reader, "Cannot read value from 'audlog." + p_FieldName + "'. Reason: " + ex.Message + ".", "id", "Id", p_IsFirstBadRecord);
									// Only an InvalidOperationException puts the column in
									// p_NullCharacterFields, which makes the switch below skip it
									// for this row. A column that fails with any other exception
									// is read again there.
									p_NullCharacterFields.Add(p_FieldName);
									p_IsFirstBadRecord = false;
								}
								catch (Exception ex)
								{
									HealthCheckerFeedback.LogTableError("audlog", p_Reader, "Cannot read value from 'audlog." + p_FieldName + "'. Reason: " + ex.Message + ".", "id", "Id", p_IsFirstBadRecord);
									p_IsFirstBadRecord = false;
								}

								// A batch count so we have an idea how quickly the process is running.
								p_PageCounter += 1;
								if (p_PageCounter == 100000)
								{
									p_BatchNumber += 1;
									HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", p_BatchNumber));
									p_PageCounter = 0;
								}
							}

							// Check all the date fields for very old dates.
							foreach (KeyValuePair<int, string> p_FieldName in p_TableFields_date)
							{
								// A null date is skipped. Only the year is compared, so 31/12/1898
								// is flagged and 01/01/1899 is not.
								if (p_Reader.IsDBNull(p_FieldName.Key) == false &&
									p_Reader.GetDateTime(p_FieldName.Key).Year < 1899)
								{
									DateTime p_DateField = p_Reader.GetDateTime(p_FieldName.Key);
									// Years before 1753 give an error and 1753 to 1898 a warning.
									// For example, 15/06/1700 is an error and 15/06/1850 is a
									// warning. The '/' in the format is the current culture's date
									// separator, so the printed text can differ by machine.
									if (p_DateField.Year < 1753)
										HealthCheckerFeedback.LogTableError("audlog", p_Reader, "Invalid date '" + p_DateField.ToString("dd/MM/yyyy") + "' in field '" + p_FieldName.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
									else
										HealthCheckerFeedback.LogTableWarning("audlog", p_Reader, "Suspect date '" + p_DateField.ToString("dd/MM/yyyy") + "' in field '" + p_FieldName.Value + "'. Very old date encountered.", "id", "Unique ID", true);
								}
							}

							// Does this record represent an orphaned deletion? A state of 2 means it is deleted.
							bool p_OrphanedDeletion = (p_TableFields.Contains("state") && p_Reader["state"].ToString() == "2");

							// Check all the list fields to see if they are an acceptable value.
							foreach (KeyValuePair<int, string> p_FieldName in p_TableFields_list)
							{
								decimal p_FieldValueAsDecimal;
								if (p_NullCharacterFields.Contains(p_FieldName.Value) == false)
								{
									// Check the individual fields for validity.
									switch (p_FieldName.Value)
									{
									case "id":
										// A null id is always reported. An id of zero is reported
										// only when this is not a pre-migration check.
										if (DoCheckRule(HealthCheckerRuleTypes.IsDataEmpty))
										if (p_Reader.IsDBNull(p_FieldName.Key) || (p_Reader.GetInt32Safe(p_FieldName.Key) == 0 && IsPreMigrationHealthCheck == false))
										{
											// p_OrphanedDeletion is true only when state reads as
											// the text "2". A null state or a missing state column
											// gives false, so the problem is then logged as an
											// error.
											if (p_OrphanedDeletion)
												HealthCheckerFeedback.LogTableWarning("audlog", p_Reader, "Field 'audlog.id' value is empty but should have a value", "id", "Id", p_IsFirstBadRecord);
											else
												HealthCheckerFeedback.LogTableError("audlog", p_Reader, "Field 'audlog.id' value is empty but should have a value", "id", "Id", p_IsFirstBadRecord);
											p_IsFirstBadRecord = false;
										}
										break;
									case "datecreated":
										if (DoCheckRule(HealthCheckerRuleTypes.IsDataEmpty))
										if (p_Reader.IsDBNull(p_FieldName.Key) || p_Reader.GetDateTime(p_FieldName.Key) == VariantBlankDate)
										{
											if (p_OrphanedDeletion)
												HealthCheckerFeedback.LogTableWarning("audlog", p_Reader, "Field 'audlog.datecreated' value is empty but should have a value", "id", "Id", p_IsFirstBadRecord);
											else
												HealthCheckerFeedback.LogTableError("audlog", p_Reader, "Field 'audlog.datecreated' value is empty but should have a value", "id", "Id", p_IsFirstBadRecord);
											p_IsFirstBadRecord = false;
										}
										break;
									case "datemodified":
										if (DoCheckRule(HealthCheckerRuleTypes.IsDataEmpty))
										if (p_Reader.IsDBNull(p_FieldName.Key) || p_Reader.GetDateTime(p_FieldName.Key) == VariantBlankDate)
										{
											if (p_OrphanedDeletion)
												HealthCheckerFeedback.LogTableWarning("audlog", p_Reader, "Field 'audlog.datemodified' value is empty but should have a value", "id", "Id", p_IsFirstBadRecord);
											else
												HealthCheckerFeedback.LogTableError("audlog", p_Reader, "Field 'audlog.datemodified' value is empty but should have a value", "id", "Id", p_IsFirstBadRecord);
											p_IsFirstBadRecord = false;
										}
										break;
									case "state":
										if (DoCheckRule(HealthCheckerRuleTypes.IsDataEmpty))
										if (p_Reader.IsDBNull(p_FieldName.Key) || p_Reader.GetInt16Safe(p_FieldName.Key) == 0)
										{
											if (p_OrphanedDeletion)
												HealthCheckerFeedback.LogTableWarning("audlog", p_Reader, "Field 'audlog.state' value is empty but should have a value", "id", "Id", p_IsFirstBadRecord);
											else
												HealthCheckerFeedback.LogTableError("audlog", p_Reader, "Field 'audlog.state' value is empty but should have a value", "id", "Id", p_IsFirstBadRecord);
											p_IsFirstBadRecord = false;
										}
										break;
									case "al_recno":
										// Minimum Field Value.
										if (DoCheckRule(HealthCheckerRuleTypes.IsValueLessThan))
										if (p_Reader.IsDBNull(p_FieldName.Key) == false)
										{
											// This value is used only for the zero test and the
											// message. The range test itself goes through
											// FieldValueIsLess on the reader, and a stored zero is
											// never range-checked.
											p_FieldValueAsDecimal = p_Reader.GetDecimalSafe(p_FieldName.Key);
											// The allowed range for al_recno is -999999999 to
											// 9999999999: nine digits below zero and ten above.
											decimal p_MinimumValueAsDecimal = new decimal(-999999999);
											if (p_FieldValueAsDecimal != Decimal.Zero)
											{
												if (p_Reader.FieldValueIsLess(p_FieldName.Key, p_MinimumValueAsDecimal))
												{
													HealthCheckerFeedback.LogTableError("audlog", p_Reader, string.Format("Field 'audlog.al_recno' value '{0}' is less than the allowed minimum value '-999999999' that should be stored in the database field", p_FieldValueAsDecimal), "id", "Id", p_IsFirstBadRecord);
													p_IsFirstBadRecord = false;
												}
											}
										}
										// Maximum Field Value.
										if (DoCheckRule(HealthCheckerRuleTypes.IsValueMoreThan))
										if (p_Reader.IsDBNull(p_FieldName.Key) == false)
										{
											p_FieldValueAsDecimal = p_Reader.GetDecimalSafe(p_FieldName.Key);
											decimal p_MaximumValueAsDecimal = new decimal(9999999999);
											if (p_FieldValueAsDecimal != Decimal.Zero)
											{
												if (p_Reader.FieldValueIsGreater(p_FieldName.Key, p_MaximumValueAsDecimal))
												{
													HealthCheckerFeedback.LogTableError("audlog", p_Reader, string.Format("Field 'audlog.al_recno' value '{0}' is greater than the allowed maximum value '9999999999' that should be stored in the database field", p_FieldValueAsDecimal), "id", "Id", p_IsFirstBadRecord);
													p_IsFirstBadRecord = false;
												}
											}
										}
										break;
									}
								}
							}
						}

						// Close the reader.
						p_Reader.Close();
						p_Reader = null;
					}

					// Finish the timer that measures the time spent to check this section.
					HealthCheckerFeedback.LogEndTime("DHC.Table.audlog,Summary,Invalid values");
				}

				// The timing entries wrap the whole rule, so they are written even when the query
				// is skipped by cancellation, a pre-migration check or a missing id column.
				if (DoCheckRule(HealthCheckerRuleTypes.IsDataOrValueOrDatabaseDuplicated))
				{
					// Start a timer that will measure the time spent to check this section.
					HealthCheckerFeedback.LogStartTime("DHC.Table.audlog,Summary,Duplicates");

					if (HealthCheckerFeedback.Result.ProcessCancelled == false && IsPreMigrationHealthCheck == false && p_TableFields.Contains("id"))
					{
						// Generate a progress message.
						HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

						// Extract records that are duplicated from the table.
						SqlDataReader p_Reader = Database.GetDataReader("SELECT [id], count(*) FROM [audlog] GROUP BY [id] HAVING count(*) > 1", "audlog", "");
						// The query returns one row per id that occurs more than once, so an id
						// stored three times gives one report. All null ids form a single group.
						if (p_Reader != null)
						{
							// The last argument is true for the first duplicate and every
							// 100,000th after it (1st, 100,001st and so on). This loop does not
							// test cancellation.
							int p_PageCounter = 0;
							while (p_Reader.Read() == true)
							{
								HealthCheckerFeedback.LogTableError("audlog", p_Reader, "Duplicate values '" + p_Reader.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", p_PageCounter == 0);
								p_PageCounter += 1;
								if (p_PageCounter == 100000)
									p_PageCounter = 0;
							}

							// Close the reader.
							p_Reader.Close();
							p_Reader = null;
						}
					}

					// Finish the timer that measures the time spent to check this section.
					HealthCheckerFeedback.LogEndTime("DHC.Table.audlog,Summary,Duplicates");
				}
			}

			// Log the end of this phase.
			HealthCheckerFeedback.LogPhaseEnd();
		}
	}
}
