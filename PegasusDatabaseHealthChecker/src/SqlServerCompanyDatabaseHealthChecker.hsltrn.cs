/*
 * Checks the hsltrn table, logged as Salary History, when it exists in the SQL Server company
 * database. It reads the table's column names once and uses them, with the enabled check rules, to
 * decide which columns to test. It then streams every row through one data reader, reporting
 * decimal values that cannot be read, dates before 1899, empty key values and salary figures out
 * of range. Later passes run SQL queries for duplicate id values, and for rows whose hl_group or
 * hl_ref has no parent in wparm or wname. All findings go to HealthCheckerFeedback as errors or
 * warnings identified by the id column, and cancelling the process stops the row loop and the
 * later passes.
 */
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;
using Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
	internal partial class SqlServerCompanyDatabaseHealthChecker : CoreHealthChecker
	{
		/// <summary>
		/// Takes no arguments and returns nothing; its only output is the feedback log. The phase
		/// started here is always ended at the bottom, even when the table does not exist.
		/// </summary>
		private void ValidateTable_hsltrn()
		{
			HealthCheckerFeedback.LogPhaseStart("Table hsltrn", "hsltrn", "Salary History");
			// When the table is missing, every check is skipped, but the phase is still logged as
			// started and ended.
			if (Database.DoesTableExist("hsltrn"))
			{
				// Each check below tests this array first, so a column missing from this database
				// is skipped instead of causing a read failure. Positions found in it with
				// GetArrayIndex become reader ordinals.
				string[] allFieldNames = Database.GetAllFieldNames("hsltrn", "");
				// These columns are read through the reader's name indexer inside try/catch, so a
				// stored value that cannot be converted is caught per row. The list is filled only
				// when the NonEmptyString rule is enabled.
				List<string> decimalFields = new List<string>();
				if (DoCheckRule(HealthCheckerRuleTypes.NonEmptyString))
				{
					if (allFieldNames.Contains("id"))
					{
						decimalFields.Add("id");
					}
					if (allFieldNames.Contains("hl_oldsal"))
					{
						decimalFields.Add("hl_oldsal");
					}
					if (allFieldNames.Contains("hl_salary"))
					{
						decimalFields.Add("hl_salary");
					}
				}
				// Each entry pairs a column's position in allFieldNames with its name; the
				// position feeds IsDBNull and GetDateTime in the row loop.
				List<KeyValuePair<int, string>> dateFields = new List<KeyValuePair<int, string>>();
				if (DoCheckRule(HealthCheckerRuleTypes.NonEmptyDate))
				{
					if (allFieldNames.Contains("datecreated"))
					{
						dateFields.Add(new KeyValuePair<int, string>(HealthCheckerExtensionMethods.GetArrayIndex(allFieldNames, "datecreated"), "datecreated"));
					}
					if (allFieldNames.Contains("datemodified"))
					{
						dateFields.Add(new KeyValuePair<int, string>(HealthCheckerExtensionMethods.GetArrayIndex(allFieldNames, "datemodified"), "datemodified"));
					}
					if (allFieldNames.Contains("hl_fdate"))
					{
						dateFields.Add(new KeyValuePair<int, string>(HealthCheckerExtensionMethods.GetArrayIndex(allFieldNames, "hl_fdate"), "hl_fdate"));
					}
					if (allFieldNames.Contains("hl_review"))
					{
						dateFields.Add(new KeyValuePair<int, string>(HealthCheckerExtensionMethods.GetArrayIndex(allFieldNames, "hl_review"), "hl_review"));
					}
					if (allFieldNames.Contains("sq_crdate"))
					{
						dateFields.Add(new KeyValuePair<int, string>(HealthCheckerExtensionMethods.GetArrayIndex(allFieldNames, "sq_crdate"), "sq_crdate"));
					}
					if (allFieldNames.Contains("sq_amdate"))
					{
						dateFields.Add(new KeyValuePair<int, string>(HealthCheckerExtensionMethods.GetArrayIndex(allFieldNames, "sq_amdate"), "sq_amdate"));
					}
				}
				// Unlike the two lists above, this list is built without checking a rule; each
				// case in the row switch tests its own rule per row.
				List<KeyValuePair<int, string>> fieldsToCheck = new List<KeyValuePair<int, string>>();
				if (allFieldNames.Contains("id"))
				{
					fieldsToCheck.Add(new KeyValuePair<int, string>(HealthCheckerExtensionMethods.GetArrayIndex(allFieldNames, "id"), "id"));
				}
				if (allFieldNames.Contains("datecreated"))
				{
					fieldsToCheck.Add(new KeyValuePair<int, string>(HealthCheckerExtensionMethods.GetArrayIndex(allFieldNames, "datecreated"), "datecreated"));
				}
				if (allFieldNames.Contains("datemodified"))
				{
					fieldsToCheck.Add(new KeyValuePair<int, string>(HealthCheckerExtensionMethods.GetArrayIndex(allFieldNames, "datemodified"), "datemodified"));
				}
				if (allFieldNames.Contains("state"))
				{
					fieldsToCheck.Add(new KeyValuePair<int, string>(HealthCheckerExtensionMethods.GetArrayIndex(allFieldNames, "state"), "state"));
				}
				if (allFieldNames.Contains("hl_ref"))
				{
					fieldsToCheck.Add(new KeyValuePair<int, string>(HealthCheckerExtensionMethods.GetArrayIndex(allFieldNames, "hl_ref"), "hl_ref"));
				}
				if (allFieldNames.Contains("hl_oldsal"))
				{
					fieldsToCheck.Add(new KeyValuePair<int, string>(HealthCheckerExtensionMethods.GetArrayIndex(allFieldNames, "hl_oldsal"), "hl_oldsal"));
				}
				if (allFieldNames.Contains("hl_salary"))
				{
					fieldsToCheck.Add(new KeyValuePair<int, string>(HealthCheckerExtensionMethods.GetArrayIndex(allFieldNames, "hl_salary"), "hl_salary"));
				}
				// The full-table read is skipped only when all three lists are empty.
				if (decimalFields.Count > 0 || dateFields.Count > 0 || fieldsToCheck.Count > 0)
				{
					HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
					HealthCheckerFeedback.LogStartTime("DHC.Table.hsltrn,Summary,Invalid values");
					// SELECT * is read with ordinals taken from allFieldNames, so those positions
					// must match the reader's column order.
					SqlDataReader dataReader = Database.GetDataReader("SELECT * FROM [hsltrn]", "hsltrn", "");
					// A null reader skips the row checks, but the end time below is still logged.
					if (dataReader != null)
					{
						int count = 0;
						// Passed as the last logging argument and true only until the first
						// problem in this pass is logged. The date messages always pass true.
						bool firstError = true;
						int batchCount = 0;
						string fieldValue = string.Empty;
						// Cancellation is checked before each row, so a cancel takes effect
						// between rows and the reader is still closed below.
						while (!HealthCheckerFeedback.Result.ProcessCancelled && dataReader.Read())
						{
							// Rebuilt for each row. It holds decimal columns whose read raised
							// InvalidOperationException, so the switch below skips them for that
							// row.
							List<string> invalidFields = new List<string>();
							foreach (string fieldName in decimalFields)
							{
								try
								{
									// Converting to a string makes the provider materialise the
									// value, which is where an unreadable decimal throws; the text
									// itself is not used.
									fieldValue = dataReader[fieldName].ToString();
								}
								catch (InvalidOperationException invalidOperationException)
								{
									// This message prefix separates a stored decimal too large to
									// convert from any other invalid-operation failure, and gives
									// a plainer explanation for it.
									if (invalidOperationException.Message.StartsWith("The provider could not determine the Decimal value"))
									{
										HealthCheckerFeedback.LogTableError("hsltrn", dataReader, string.Concat("Cannot read value from 'hsltrn.", fieldName, "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold."), "id", "Unique ID", firstError);
									}
									else
									{
										HealthCheckerFeedback.LogTableError("hsltrn", dataReader, string.Concat("Cannot read value from 'hsltrn.", fieldName, "'. Reason: ", invalidOperationException.Message, "."), "id", "Unique ID", firstError);
									}
									invalidFields.Add(fieldName);
									firstError = false;
								}
								catch (Exception exception)
								{
									// Other exceptions are logged too, but the column is not added
									// to invalidFields, so the switch still reaches it for this
									// row.
									HealthCheckerFeedback.LogTableError("hsltrn", dataReader, string.Concat("Cannot read value from 'hsltrn.", fieldName, "'. Reason: ", exception.Message, "."), "id", "Unique ID", firstError);
									firstError = false;
								}
								// Counts decimal column reads, not rows. With all three decimal
								// columns present, the count first reaches 100,000 on the first
								// column of row 33,334 (33,333 × 3 = 99,999), logs batch 1 and
								// restarts from zero.
								count++;
								if (count == 100000)
								{
									batchCount++;
									HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", batchCount));
									count = 0;
								}
							}
							foreach (KeyValuePair<int, string> dateField in dateFields)
							{
								// NULL dates and dates from 1899 on pass, so GetDateTime is read a
								// second time only for older values.
								if (dataReader.IsDBNull(dateField.Key) || dataReader.GetDateTime(dateField.Key).Year >= 1899)
								{
									continue;
								}
								System.DateTime dateTime = dataReader.GetDateTime(dateField.Key);
								// 1753 is the earliest year SQL Server's datetime type holds. For
								// example 31/12/1752 is logged as an error, while 01/01/1800 only
								// draws a warning.
								if (dateTime.Year < 1753)
								{
									HealthCheckerFeedback.LogTableError("hsltrn", dataReader, string.Concat("Invalid date '", dateTime.ToString("dd/MM/yyyy"), "' in field '", dateField.Value, "'. Cannot have a date prior to 01/01/1753."), "id", "Unique ID", true);
								}
								else
								{
									HealthCheckerFeedback.LogTableWarning("hsltrn", dataReader, string.Concat("Suspect date '", dateTime.ToString("dd/MM/yyyy"), "' in field '", dateField.Value, "'. Very old date encountered."), "id", "Unique ID", true);
								}
							}
							// True only when a state column exists and its text is exactly "2". It
							// turns the empty-value errors below into warnings; without a state
							// column every such finding is an error.
							bool isDeleted = (!allFieldNames.Contains("state") ? false : dataReader["state"].ToString() == "2");
							foreach (KeyValuePair<int, string> field in fieldsToCheck)
							{
								// Skipping here avoids reading again a value that already failed
								// to convert in this row.
								if (invalidFields.Contains(field.Value))
								{
									continue;
								}
								string value = field.Value;
								if (value == null)
								{
									continue;
								}
								switch (value)
								{
									case "id":
									{
										// All the empty-value cases, including the date and string
										// columns, are gated by the NonEmptyInt rule.
										if (!DoCheckRule(HealthCheckerRuleTypes.NonEmptyInt))
										{
											continue;
										}
										// A NULL id is always reported, even in a pre-migration
										// check.
										if (dataReader.IsDBNull(field.Key))
										{
											if (isDeleted)
											{
												HealthCheckerFeedback.LogTableWarning("hsltrn", dataReader, "Field 'hsltrn.id' value is empty but should have a value", "id", "Unique ID", firstError);
											}
											else
											{
												HealthCheckerFeedback.LogTableError("hsltrn", dataReader, "Field 'hsltrn.id' value is empty but should have a value", "id", "Unique ID", firstError);
											}
											firstError = false;
											continue;
										}
										else if (!(dataReader.GetInt32Safe(field.Key) == 0) || IsPreMigrationHealthCheck)
										{
											continue;
										}
										if (isDeleted)
										{
											HealthCheckerFeedback.LogTableWarning("hsltrn", dataReader, "Field 'hsltrn.id' value is empty but should have a value", "id", "Unique ID", firstError);
										}
										else
										{
											HealthCheckerFeedback.LogTableError("hsltrn", dataReader, "Field 'hsltrn.id' value is empty but should have a value", "id", "Unique ID", firstError);
										}
										firstError = false;
										continue;
									}
									case "datecreated":
									{
										if (!DoCheckRule(HealthCheckerRuleTypes.NonEmptyInt))
										{
											continue;
										}
										// A value equal to VariantBlankDate counts as empty, just
										// like NULL.
										if (dataReader.IsDBNull(field.Key) || dataReader.GetDateTime(field.Key) == VariantBlankDate)
										{
											if (isDeleted)
											{
												HealthCheckerFeedback.LogTableWarning("hsltrn", dataReader, "Field 'hsltrn.datecreated' value is empty but should have a value", "id", "Unique ID", firstError);
											}
											else
											{
												HealthCheckerFeedback.LogTableError("hsltrn", dataReader, "Field 'hsltrn.datecreated' value is empty but should have a value", "id", "Unique ID", firstError);
											}
											firstError = false;
											continue;
										}
										else
										{
											continue;
										}
									}
									case "datemodified":
									{
										if (!DoCheckRule(HealthCheckerRuleTypes.NonEmptyInt))
										{
											continue;
										}
										// Same test as datecreated: NULL or VariantBlankDate
										// counts as empty.
										if (dataReader.IsDBNull(field.Key) || dataReader.GetDateTime(field.Key) == VariantBlankDate)
										{
											if (isDeleted)
											{
												HealthCheckerFeedback.LogTableWarning("hsltrn", dataReader, "Field 'hsltrn.datemodified' value is empty but should have a value", "id", "Unique ID", firstError);
											}
											else
											{
												HealthCheckerFeedback.LogTableError("hsltrn", dataReader, "Field 'hsltrn.datemodified' value is empty but should have a value", "id", "Unique ID", firstError);
											}
											firstError = false;
											continue;
										}
										else
										{
											continue;
										}
									}
									case "state":
									{
										if (!DoCheckRule(HealthCheckerRuleTypes.NonEmptyInt))
										{
											continue;
										}
										// A NULL state or a state of 0 counts as empty.
										if (dataReader.IsDBNull(field.Key) || dataReader.GetInt16Safe(field.Key) == 0)
										{
											if (isDeleted)
											{
												HealthCheckerFeedback.LogTableWarning("hsltrn", dataReader, "Field 'hsltrn.state' value is empty but should have a value", "id", "Unique ID", firstError);
											}
											else
											{
												HealthCheckerFeedback.LogTableError("hsltrn", dataReader, "Field 'hsltrn.state' value is empty but should have a value", "id", "Unique ID", firstError);
											}
											firstError = false;
											continue;
										}
										else
										{
											continue;
										}
									}
									case "hl_ref":
									{
										if (!DoCheckRule(HealthCheckerRuleTypes.NonEmptyInt))
										{
											continue;
										}
										// A NULL hl_ref or an empty string counts as empty. This
										// is the same column the wname orphan query tests further
										// down.
										if (dataReader.IsDBNull(field.Key) || dataReader.GetStringSafe(field.Key) == "")
										{
											if (isDeleted)
											{
												HealthCheckerFeedback.LogTableWarning("hsltrn", dataReader, "Field 'hsltrn.hl_ref' value is empty but should have a value", "id", "Unique ID", firstError);
											}
											else
											{
												HealthCheckerFeedback.LogTableError("hsltrn", dataReader, "Field 'hsltrn.hl_ref' value is empty but should have a value", "id", "Unique ID", firstError);
											}
											firstError = false;
											continue;
										}
										else
										{
											continue;
										}
									}
									case "hl_oldsal":
									{
										// The minimum and maximum tests are separate rules, and
										// either can run alone. Both skip NULL and zero and only
										// ever log warnings.
										if (DoCheckRule(HealthCheckerRuleTypes.MinDecimalValue))
										{
											if (!dataReader.IsDBNull(field.Key))
											{
												decimal decimalSafe = dataReader.GetDecimalSafe(field.Key);
												decimal minValue = new decimal(-999999999);
												// The comparison goes through FieldValueIsLess on
												// the column, not through decimalSafe; decimalSafe
												// supplies the zero test and the value in the
												// message. For example, -1,000,000,000 gives a
												// warning.
												if (decimalSafe != new decimal(0) && dataReader.FieldValueIsLess(field.Key, minValue))
												{
													HealthCheckerFeedback.LogTableWarning("hsltrn", dataReader, string.Format("Field 'hsltrn.hl_oldsal' value '{0}' is less than the expected minimum value '-999999999' for this field", decimalSafe), "id", "Unique ID", firstError);
													firstError = false;
												}
											}
										}
										if (!DoCheckRule(HealthCheckerRuleTypes.MaxDecimalValue))
										{
											continue;
										}
										if (!dataReader.IsDBNull(field.Key))
										{
											decimal decimalSafe = dataReader.GetDecimalSafe(field.Key);
											// The limits are not symmetric: the lower one is
											// -999,999,999, while the upper one is 9,999,999,999.
											// So 10,000,000,000 warns but 5,000,000,000 passes.
											decimal maxValue = new decimal(9999999999L);
											if (decimalSafe != new decimal(0) && dataReader.FieldValueIsGreater(field.Key, maxValue))
											{
												HealthCheckerFeedback.LogTableWarning("hsltrn", dataReader, string.Format("Field 'hsltrn.hl_oldsal' value '{0}' is greater than the expected maximum value '9999999999' for this field", decimalSafe), "id", "Unique ID", firstError);
												firstError = false;
												continue;
											}
											else
											{
												continue;
											}
										}
										else
										{
											continue;
										}
									}
									case "hl_salary":
									{
										// Same minimum and maximum tests as hl_oldsal, with the
										// same limits, applied to hl_salary.
										if (DoCheckRule(HealthCheckerRuleTypes.MinDecimalValue))
										{
											if (!dataReader.IsDBNull(field.Key))
											{
												decimal decimalSafe = dataReader.GetDecimalSafe(field.Key);
												decimal minValue = new decimal(-999999999);
												if (decimalSafe != new decimal(0) && dataReader.FieldValueIsLess(field.Key, minValue))
												{
													HealthCheckerFeedback.LogTableWarning("hsltrn", dataReader, string.Format("Field 'hsltrn.hl_salary' value '{0}' is less than the expected minimum value '-999999999' for this field", decimalSafe), "id", "Unique ID", firstError);
													firstError = false;
												}
											}
										}
										if (!DoCheckRule(HealthCheckerRuleTypes.MaxDecimalValue))
										{
											continue;
										}
										if (!dataReader.IsDBNull(field.Key))
										{
											decimal decimalSafe = dataReader.GetDecimalSafe(field.Key);
											decimal maxValue = new decimal(9999999999L);
											if (decimalSafe != new decimal(0) && dataReader.FieldValueIsGreater(field.Key, maxValue))
											{
												HealthCheckerFeedback.LogTableWarning("hsltrn", dataReader, string.Format("Field 'hsltrn.hl_salary' value '{0}' is greater than the expected maximum value '9999999999' for this field", decimalSafe), "id", "Unique ID", firstError);
												firstError = false;
												continue;
											}
											else
											{
												continue;
											}
										}
										else
										{
											continue;
										}
									}
									default:
									{
										continue;
									}
								}
							}
						}
						dataReader.Close();
						dataReader = null;
					}
					HealthCheckerFeedback.LogEndTime("DHC.Table.hsltrn,Summary,Invalid values");
				}
				// The timing entries are written whenever the Duplicates rule is on, even if the
				// query below is skipped.
				if (DoCheckRule(HealthCheckerRuleTypes.Duplicates))
				{
					HealthCheckerFeedback.LogStartTime("DHC.Table.hsltrn,Summary,Duplicates");
					// Skipped for a pre-migration check, after cancellation, or when the table has
					// no id column.
					if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && allFieldNames.Contains("id"))
					{
						HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
						// Returns one row for each repeated id value, not one per copy, so an id
						// stored three times produces a single message.
						SqlDataReader dataReader = Database.GetDataReader("SELECT [id], count(*) FROM [hsltrn] GROUP BY [id] HAVING count(*) > 1", "hsltrn", "");
						if (dataReader != null)
						{
							int counter = 0;
							while (dataReader.Read())
							{
								// The first message is flagged as first. Because the counter
								// restarts after 100,000 messages, message 100,001 is flagged as
								// first as well.
								HealthCheckerFeedback.LogTableError("hsltrn", dataReader, string.Concat("Duplicate values '", dataReader.GetExpression("id"), "' found in 'id'. This should be unique."), "id", "Unique ID", counter == 0);
								counter++;
								if (counter != 100000)
								{
									continue;
								}
								counter = 0;
							}
							dataReader.Close();
							dataReader = null;
						}
					}
					HealthCheckerFeedback.LogEndTime("DHC.Table.hsltrn,Summary,Duplicates");
				}
				// Each orphan pass runs only when the child column exists here and the parent
				// table has its key column. Parent columns are read with hsltrn passed as the
				// second argument.
				if (DoCheckRule(HealthCheckerRuleTypes.OrphanedRecords))
				{
					if (!HealthCheckerFeedback.Result.ProcessCancelled && allFieldNames.Contains("hl_group"))
					{
						HealthCheckerFeedback.LogStartTime("DHC.Table.hsltrn,wparm,Orphans");
						HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
						string[] parentFields = Database.GetAllFieldNames("wparm", "hsltrn");
						if (parentFields.Contains("wp_group"))
						{
							// The LEFT OUTER JOIN keeps child rows with no matching parent. The <>
							// '' condition drops blank keys, and it drops NULL keys too, because
							// NULL <> '' is never true in SQL. Each orphaned row is reported
							// separately, so two rows with the same unmatched hl_group give two
							// errors.
							SqlDataReader dataReader = Database.GetDataReader("SELECT child.* FROM [hsltrn] child LEFT OUTER JOIN [wparm] parent on child.[hl_group] = parent.[wp_group] where parent.[wp_group] is null and (child.[hl_group] <> '') ", "hsltrn", "");
							if (dataReader != null)
							{
								int counter = 0;
								while (dataReader.Read())
								{
									HealthCheckerFeedback.LogTableError("hsltrn", dataReader, "Referential integrity issue. No matching record can be found in 'wparm' for foreign key '" + dataReader["hl_group"].ToKeyDisplayText() + "'", "id", "Unique ID", counter == 0);
									counter++;
									if (counter != 100000)
									{
										continue;
									}
									counter = 0;
								}
								dataReader.Close();
								dataReader = null;
							}
						}
						HealthCheckerFeedback.LogEndTime("DHC.Table.hsltrn,wparm,Orphans");
					}
					if (!HealthCheckerFeedback.Result.ProcessCancelled && allFieldNames.Contains("hl_ref"))
					{
						HealthCheckerFeedback.LogStartTime("DHC.Table.hsltrn,wname,Orphans");
						HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
						string[] parentFields = Database.GetAllFieldNames("wname", "hsltrn");
						if (parentFields.Contains("wn_ref"))
						{
							// Same orphan test as above, matching hl_ref against wname.wn_ref.
							SqlDataReader dataReader = Database.GetDataReader("SELECT child.* FROM [hsltrn] child LEFT OUTER JOIN [wname] parent on child.[hl_ref] = parent.[wn_ref] where parent.[wn_ref] is null and (child.[hl_ref] <> '') ", "hsltrn", "");
							if (dataReader != null)
							{
								int counter = 0;
								while (dataReader.Read())
								{
									HealthCheckerFeedback.LogTableError("hsltrn", dataReader, "Referential integrity issue. No matching record can be found in 'wname' for foreign key '" + dataReader["hl_ref"].ToKeyDisplayText() + "'", "id", "Unique ID", counter == 0);
									counter++;
									if (counter != 100000)
									{
										continue;
									}
									counter = 0;
								}
								dataReader.Close();
								dataReader = null;
							}
						}
						HealthCheckerFeedback.LogEndTime("DHC.Table.hsltrn,wname,Orphans");
					}
					// Logs an end time under a combined Orphans key once both orphan passes are
					// done, whether or not either of them ran.
					HealthCheckerFeedback.LogEndTime("DHC.Table.hsltrn,Orphans");
				}
			}
			// Closes the phase opened by LogPhaseStart, whether the table existed or not.
			HealthCheckerFeedback.LogPhaseEnd();
		}
	}
}
