/*
 * Validates the fassex table of a FoxPro company database as one table-level step of a partial
 * health-checker class. The single method first builds three lists of fields to check, keeping
 * only columns that exist and, for most checks, rules that are enabled. It then reads every row
 * through an OLE DB data reader and logs unreadable numbers, very old dates, blank values and
 * out-of-range amounts through HealthCheckerFeedback. A second grouped query then reports
 * duplicated id values. A phase start and end bracket the whole table, and a start-time and
 * end-time pair brackets each of the two passes.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Linq;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;
using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;


namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
	/// <summary>
	/// Health Checker for a Foxpro database.  The main function "PerformConsolidatedHealthCheck" has been split down by functionality within Opera and 
	/// this particular file contains the logic for verifying all the Fixed Asset tables
	/// </summary>
	internal partial class FoxproCompanyDatabaseHealthChecker : CoreHealthChecker
	{
		#region DB Connection Details


		#endregion

		#region Private Variables


		#endregion

		/// <summary>
		/// Runs the fassex checks in a fixed order: build the field lists, run one full table scan
		/// for value checks, then run a separate duplicate query. Cancellation is checked before
		/// each row read and before the duplicate query, so a cancelled run stops early but still
		/// closes the reader and logs the end entries.
		/// </summary>
		private void ValidateTable_fassex()
		{
			// Opens the table phase. LogPhaseEnd at the bottom runs even when the table is
			// missing, so every start has a matching end.
			HealthCheckerFeedback.LogPhaseStart("Table fassex", "fassex", "Asset Details");
			if (Database.DoesTableExist("fassex"))
			{
				// The field-name array serves two purposes. It is used to test whether each column
				// exists, and its positions are used to compute reader ordinals for the date and
				// blank checks.
				string[] fieldList = Database.GetAllFieldNames("fassex", "");
				List<string> fieldsToCheckForInvalidNumericValue = new List<string>();
				// Numeric fields are kept by name only, because they are read with reader[name]. A
				// field is added only if the InvalidDecimal rule is on and the column exists, so
				// an older table without a column simply skips it.
				if (DoCheckRule(HealthCheckerRuleTypes.InvalidDecimal) && fieldList.Contains("id")) fieldsToCheckForInvalidNumericValue.Add("id");
				if (DoCheckRule(HealthCheckerRuleTypes.InvalidDecimal) && fieldList.Contains("fe_tmiles")) fieldsToCheckForInvalidNumericValue.Add("fe_tmiles");
				if (DoCheckRule(HealthCheckerRuleTypes.InvalidDecimal) && fieldList.Contains("fe_bmiles")) fieldsToCheckForInvalidNumericValue.Add("fe_bmiles");
				if (DoCheckRule(HealthCheckerRuleTypes.InvalidDecimal) && fieldList.Contains("fe_pmiles")) fieldsToCheckForInvalidNumericValue.Add("fe_pmiles");
				if (DoCheckRule(HealthCheckerRuleTypes.InvalidDecimal) && fieldList.Contains("fe_mntcost")) fieldsToCheckForInvalidNumericValue.Add("fe_mntcost");
				if (DoCheckRule(HealthCheckerRuleTypes.InvalidDecimal) && fieldList.Contains("fe_repval")) fieldsToCheckForInvalidNumericValue.Add("fe_repval");
				List<KeyValuePair<int, string>> fieldsToCheckForInvalidDateValue = new List<KeyValuePair<int, string>>();
				// The stored key is the array position plus one because the scan query puts
				// RecNo() in front of *, which makes reader column 0 the record number. For
				// example, if datecreated is at position 3 in fieldList, it is read at ordinal 4.
				// This relies on GetAllFieldNames returning fields in the same order as SELECT *.
				if (DoCheckRule(HealthCheckerRuleTypes.InvalidDate) && fieldList.Contains("datecreated")) fieldsToCheckForInvalidDateValue.Add(new KeyValuePair<int, string>(fieldList.GetArrayIndex("datecreated") + 1, "datecreated"));
				if (DoCheckRule(HealthCheckerRuleTypes.InvalidDate) && fieldList.Contains("datemodified")) fieldsToCheckForInvalidDateValue.Add(new KeyValuePair<int, string>(fieldList.GetArrayIndex("datemodified") + 1, "datemodified"));
				if (DoCheckRule(HealthCheckerRuleTypes.InvalidDate) && fieldList.Contains("fe_leased")) fieldsToCheckForInvalidDateValue.Add(new KeyValuePair<int, string>(fieldList.GetArrayIndex("fe_leased") + 1, "fe_leased"));
				if (DoCheckRule(HealthCheckerRuleTypes.InvalidDate) && fieldList.Contains("fe_regdate")) fieldsToCheckForInvalidDateValue.Add(new KeyValuePair<int, string>(fieldList.GetArrayIndex("fe_regdate") + 1, "fe_regdate"));
				if (DoCheckRule(HealthCheckerRuleTypes.InvalidDate) && fieldList.Contains("fe_rfldate")) fieldsToCheckForInvalidDateValue.Add(new KeyValuePair<int, string>(fieldList.GetArrayIndex("fe_rfldate") + 1, "fe_rfldate"));
				if (DoCheckRule(HealthCheckerRuleTypes.InvalidDate) && fieldList.Contains("fe_motdate")) fieldsToCheckForInvalidDateValue.Add(new KeyValuePair<int, string>(fieldList.GetArrayIndex("fe_motdate") + 1, "fe_motdate"));
				if (DoCheckRule(HealthCheckerRuleTypes.InvalidDate) && fieldList.Contains("fe_wardat")) fieldsToCheckForInvalidDateValue.Add(new KeyValuePair<int, string>(fieldList.GetArrayIndex("fe_wardat") + 1, "fe_wardat"));
				if (DoCheckRule(HealthCheckerRuleTypes.InvalidDate) && fieldList.Contains("fe_mntdat")) fieldsToCheckForInvalidDateValue.Add(new KeyValuePair<int, string>(fieldList.GetArrayIndex("fe_mntdat") + 1, "fe_mntdat"));
				if (DoCheckRule(HealthCheckerRuleTypes.InvalidDate) && fieldList.Contains("fe_repdate")) fieldsToCheckForInvalidDateValue.Add(new KeyValuePair<int, string>(fieldList.GetArrayIndex("fe_repdate") + 1, "fe_repdate"));
				if (DoCheckRule(HealthCheckerRuleTypes.InvalidDate) && fieldList.Contains("fe_milesd")) fieldsToCheckForInvalidDateValue.Add(new KeyValuePair<int, string>(fieldList.GetArrayIndex("fe_milesd") + 1, "fe_milesd"));
				// This list is not filtered by any rule. Each field's rule is checked inside the
				// switch below, so a disabled rule still iterates over the field but logs nothing.
				List<KeyValuePair<int, string>> fieldsToCheckForBlanks = new List<KeyValuePair<int, string>>();
				if (fieldList.Contains("id")) fieldsToCheckForBlanks.Add(new KeyValuePair<int, string>(fieldList.GetArrayIndex("id") + 1, "id"));
				if (fieldList.Contains("datecreated")) fieldsToCheckForBlanks.Add(new KeyValuePair<int, string>(fieldList.GetArrayIndex("datecreated") + 1, "datecreated"));
				if (fieldList.Contains("datemodified")) fieldsToCheckForBlanks.Add(new KeyValuePair<int, string>(fieldList.GetArrayIndex("datemodified") + 1, "datemodified"));
				if (fieldList.Contains("state")) fieldsToCheckForBlanks.Add(new KeyValuePair<int, string>(fieldList.GetArrayIndex("state") + 1, "state"));
				if (fieldList.Contains("fe_tmiles")) fieldsToCheckForBlanks.Add(new KeyValuePair<int, string>(fieldList.GetArrayIndex("fe_tmiles") + 1, "fe_tmiles"));
				if (fieldList.Contains("fe_bmiles")) fieldsToCheckForBlanks.Add(new KeyValuePair<int, string>(fieldList.GetArrayIndex("fe_bmiles") + 1, "fe_bmiles"));
				if (fieldList.Contains("fe_pmiles")) fieldsToCheckForBlanks.Add(new KeyValuePair<int, string>(fieldList.GetArrayIndex("fe_pmiles") + 1, "fe_pmiles"));
				if (fieldList.Contains("fe_mntcost")) fieldsToCheckForBlanks.Add(new KeyValuePair<int, string>(fieldList.GetArrayIndex("fe_mntcost") + 1, "fe_mntcost"));
				if (fieldList.Contains("fe_repval")) fieldsToCheckForBlanks.Add(new KeyValuePair<int, string>(fieldList.GetArrayIndex("fe_repval") + 1, "fe_repval"));

				// The table scan runs only when at least one list has entries, which avoids
				// reading the whole table when nothing applies.
				if (fieldsToCheckForInvalidNumericValue.Count > 0 || fieldsToCheckForInvalidDateValue.Count > 0 || fieldsToCheckForBlanks.Count > 0)
				{
					HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
					HealthCheckerFeedback.LogStartTime("DHC.Table.fassex,Summary,Invalid values");
					// The record number is selected first so that the ordinals computed above line
					// up. If GetDataReader returns null, the row checks are skipped, but the end
					// time is still logged.
					OleDbDataReader reader = Database.GetDataReader("SELECT RecNo() as recno, * FROM fassex", "fassex", "");
					if (reader != null)
					{
						// batch and batchNo drive progress messages. currentValue receives each
						// numeric read, and its content is not examined.
						int batch = 0;
						bool isFirstErrorOnRow = true;
						int batchNo = 0;
						string currentValue = string.Empty;

						// The cancellation flag is tested before every Read, so a cancel request
						// takes effect between rows, not in the middle of a row.
						while (!HealthCheckerFeedback.Result.ProcessCancelled && reader.Read())
						{
							// Empty list of fields in which we've encountered an exception 
							// and should not proceed with further validation
							List<string> checkFieldsInRowToSkip = new List<string>();

							// Each numeric field is read as a string only to find out whether the
							// provider can convert the stored value. A failed read is the finding;
							// the value itself is not validated here.
							foreach (string fieldToCheck in fieldsToCheckForInvalidNumericValue)
							{
								try
								{
									currentValue = reader[fieldToCheck].ToString();
								}
								catch (InvalidOperationException ex)
								{
									// A provider message with this prefix is reported as an
									// overflow, meaning a value too large for the field. Any other
									// InvalidOperationException is logged with its own message.
									if (ex.Message.StartsWith("The provider could not determine the Decimal value"))
										HealthCheckerFeedback.LogTableError("fassex", reader, $@"Cannot read value from 'fassex.{fieldToCheck}'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", isFirstErrorOnRow);
									else
										HealthCheckerFeedback.LogTableError("fassex", reader, $@"Cannot read value from 'fassex.{fieldToCheck}'. Reason: {ex.Message}.", "id", "Id", isFirstErrorOnRow);

									// Only this catch adds the field to the per-row skip list, so
									// the blank and range checks below do not read the same
									// failing value again. The general catch below does not add
									// it, so those checks still run for that field.
									checkFieldsInRowToSkip.Add(fieldToCheck);
									isFirstErrorOnRow = false;
								}
								catch (Exception ex)
								{
									HealthCheckerFeedback.LogTableError("fassex", reader, $@"Cannot read value from 'fassex.{fieldToCheck}'. Reason: {ex.Message}.", "id", "Id", isFirstErrorOnRow);
									isFirstErrorOnRow = false;
								}

								// The counter advances once per numeric field read, not once per
								// row. With all six numeric fields present, a progress message
								// appears about every 16,667 rows (100000 / 6).
								batch++;
								if (batch == 100000)
								{
									batchNo++;
									HealthCheckerFeedback.LogPhaseMessage($@"Checking for invalid values batch {batchNo}");
									batch = 0;
								}
							}

							foreach (KeyValuePair<int, string> fieldToCheck in fieldsToCheckForInvalidDateValue)
							{
								// Null dates are skipped here; blank dates are handled by the
								// blank-value switch for the fields listed there.
								if (!reader.IsDBNull(fieldToCheck.Key))
								{
									// Only years before 1899 are examined. A year before 1753 is
									// an error and a year from 1753 to 1898 is a warning. For
									// example, 1700 logs an error, 1850 logs a warning and 1899
									// logs nothing. These calls always pass true as the last
									// argument.
									if (reader.GetDateTime(fieldToCheck.Key).Year < 1899)
									{
										DateTime fieldDate = reader.GetDateTime(fieldToCheck.Key);
										if (fieldDate.Year < 1753)
											HealthCheckerFeedback.LogTableError("fassex", reader, $@"Invalid date '{fieldDate.ToString("dd/MM/yyyy")}' in field '{fieldToCheck.Value}'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
										else
											HealthCheckerFeedback.LogTableWarning("fassex", reader, $@"Suspect date '{fieldDate.ToString("dd/MM/yyyy")}' in field '{fieldToCheck.Value}'. Very old date encountered.", "id", "Unique ID", true);
									}
								}
							}

							// state is read by name and compared as text, so only a value whose
							// string form is exactly "2" counts. When it does, blank-value
							// findings below are logged as warnings instead of errors. Because
							// this flag requires state to be "2", a blank state is always reported
							// as an error.
							bool isFixedAsset = fieldList.Contains("state") && reader["state"].ToString() == "2";

							foreach (KeyValuePair<int, string> fieldToCheck in fieldsToCheckForBlanks)
							{
								// A field whose numeric read failed with InvalidOperationException
								// on this row is excluded from the checks below.
								if (!checkFieldsInRowToSkip.Contains(fieldToCheck.Value))
								{
									switch (fieldToCheck.Value)
									{
										case "id":
											if (DoCheckRule(HealthCheckerRuleTypes.BlankValue))
											{
												// Because && binds tighter than ||, a null id is
												// always flagged, while an id of zero is flagged
												// only outside a pre-migration check. For example, a
												// null id during pre-migration is reported, but an
												// id of 0 during pre-migration is not.
												if (reader.IsDBNull(fieldToCheck.Key) || reader.GetDecimalSafe(fieldToCheck.Key) == 0 && !IsPreMigrationHealthCheck)
												{
													if (isFixedAsset)
														HealthCheckerFeedback.LogTableWarning("fassex", reader, $@"Field 'fassex.id' value is empty but should have a value", "id", "Id", isFirstErrorOnRow);
													else
														HealthCheckerFeedback.LogTableError("fassex", reader, $@"Field 'fassex.id' value is empty but should have a value", "id", "Id", isFirstErrorOnRow);
													isFirstErrorOnRow = false;
												}
											}
											break;
										case "datecreated":
											if (DoCheckRule(HealthCheckerRuleTypes.BlankValue))
											{
												// A date equal to the class's VariantBlankDate is
												// treated the same as a null date.
												if (reader.IsDBNull(fieldToCheck.Key) || reader.GetDateTime(fieldToCheck.Key) == VariantBlankDate)
												{
													if (isFixedAsset)
														HealthCheckerFeedback.LogTableWarning("fassex", reader, "Field 'fassex.datecreated' value is empty but should have a value", "id", "Id", isFirstErrorOnRow);
													else
														HealthCheckerFeedback.LogTableError("fassex", reader, "Field 'fassex.datecreated' value is empty but should have a value", "id", "Id", isFirstErrorOnRow);
													isFirstErrorOnRow = false;
												}
											}
											break;
										case "datemodified":
											if (DoCheckRule(HealthCheckerRuleTypes.BlankValue))
											{
												if (reader.IsDBNull(fieldToCheck.Key) || reader.GetDateTime(fieldToCheck.Key) == VariantBlankDate)
												{
													if (isFixedAsset)
														HealthCheckerFeedback.LogTableWarning("fassex", reader, $@"Field 'fassex.datemodified' value is empty but should have a value", "id", "Id", isFirstErrorOnRow);
													else
														HealthCheckerFeedback.LogTableError("fassex", reader, $@"Field 'fassex.datemodified' value is empty but should have a value", "id", "Id", isFirstErrorOnRow);
													isFirstErrorOnRow = false;
												}
											}
											break;
										case "state":
											if (DoCheckRule(HealthCheckerRuleTypes.BlankValue))
											{
												// A state of zero counts as blank, as does a null
												// state.
												if (reader.IsDBNull(fieldToCheck.Key) || reader.GetInt16Safe(fieldToCheck.Key) == 0)
												{
													if (isFixedAsset)
														HealthCheckerFeedback.LogTableWarning("fassex", reader, $@"Field 'fassex.state' value is empty but should have a value", "id", "Id", isFirstErrorOnRow);
													else
														HealthCheckerFeedback.LogTableError("fassex", reader, $@"Field 'fassex.state' value is empty but should have a value", "id", "Id", isFirstErrorOnRow);
													isFirstErrorOnRow = false;
												}
											}
											break;
										case "fe_tmiles":
											if (DoCheckRule(HealthCheckerRuleTypes.MinDataViolation))
											{
												if (!reader.IsDBNull(fieldToCheck.Key))
												{
													decimal fieldValue = reader.GetDecimalSafe(fieldToCheck.Key);
													// The integer product -999999999 fits in an int and
													// is converted to decimal. The mile fields therefore
													// accept from -999,999,999 up to 9,999,999,999, with
													// one more digit allowed on the positive side.
													decimal minAllowedValue = 999999999 * -1;
													// Zero skips the range test. The comparison itself
													// is done by FieldValueIsLess on the column ordinal,
													// while fieldValue supplies the zero test and the
													// logged text.
													if (fieldValue != 0 && reader.FieldValueIsLess(fieldToCheck.Key, minAllowedValue))
													{
														HealthCheckerFeedback.LogTableError("fassex", reader, $@"Field 'fassex.fe_tmiles' value '{fieldValue}' is less than the allowed minimum value '-999999999' that should be stored in the database field", "id", "Id", isFirstErrorOnRow);
														isFirstErrorOnRow = false;
													}
												}
											}
											if (DoCheckRule(HealthCheckerRuleTypes.MaxDataViolation))
											{
												if (!reader.IsDBNull(fieldToCheck.Key))
												{
													decimal fieldValue = reader.GetDecimalSafe(fieldToCheck.Key);
													// This maximum is 9,999,999,999, which is beyond the
													// int range, so it is held as a long before
													// conversion to decimal.
													decimal maxAllowedValue = (long)9999999999;
													if (fieldValue != 0 && reader.FieldValueIsGreater(fieldToCheck.Key, maxAllowedValue))
													{
														HealthCheckerFeedback.LogTableError("fassex", reader, $@"Field 'fassex.fe_tmiles' value '{fieldValue}' is greater than the allowed maximum value '9999999999' that should be stored in the database field", "id", "Id", isFirstErrorOnRow);
														isFirstErrorOnRow = false;
													}
												}
											}
											break;
										case "fe_bmiles":
											// fe_bmiles uses the same bounds and error severity as
											// fe_tmiles.
											if (DoCheckRule(HealthCheckerRuleTypes.MinDataViolation))
											{
												if (!reader.IsDBNull(fieldToCheck.Key))
												{
													decimal fieldValue = reader.GetDecimalSafe(fieldToCheck.Key);
													decimal minAllowedValue = 999999999 * -1;
													if (fieldValue != 0 && reader.FieldValueIsLess(fieldToCheck.Key, minAllowedValue))
													{
														HealthCheckerFeedback.LogTableError("fassex", reader, $@"Field 'fassex.fe_bmiles' value '{fieldValue}' is less than the allowed minimum value '-999999999' that should be stored in the database field", "id", "Id", isFirstErrorOnRow);
														isFirstErrorOnRow = false;
													}
												}
											}
											if (DoCheckRule(HealthCheckerRuleTypes.MaxDataViolation))
											{
												if (!reader.IsDBNull(fieldToCheck.Key))
												{
													decimal fieldValue = reader.GetDecimalSafe(fieldToCheck.Key);
													decimal maxAllowedValue = (long)9999999999;
													if (fieldValue != 0 && reader.FieldValueIsGreater(fieldToCheck.Key, maxAllowedValue))
													{
														HealthCheckerFeedback.LogTableError("fassex", reader, $@"Field 'fassex.fe_bmiles' value '{fieldValue}' is greater than the allowed maximum value '9999999999' that should be stored in the database field", "id", "Id", isFirstErrorOnRow);
														isFirstErrorOnRow = false;
													}
												}
											}
											break;
										// fe_pmiles also uses the mile bounds, -999,999,999 to
										// 9,999,999,999, and logs errors.
										case "fe_pmiles":
											if (DoCheckRule(HealthCheckerRuleTypes.MinDataViolation))
											{
												if (!reader.IsDBNull(fieldToCheck.Key))
												{
													decimal fieldValue = reader.GetDecimalSafe(fieldToCheck.Key);
													decimal minAllowedValue = 999999999 * -1;
													if (fieldValue != 0 && reader.FieldValueIsLess(fieldToCheck.Key, minAllowedValue))
													{
														HealthCheckerFeedback.LogTableError("fassex", reader, $@"Field 'fassex.fe_pmiles' value '{fieldValue}' is less than the allowed minimum value '-999999999' that should be stored in the database field", "id", "Id", isFirstErrorOnRow);
														isFirstErrorOnRow = false;
													}
												}
											}
											if (DoCheckRule(HealthCheckerRuleTypes.MaxDataViolation))
											{
												if (!reader.IsDBNull(fieldToCheck.Key))
												{
													decimal fieldValue = reader.GetDecimalSafe(fieldToCheck.Key);
													decimal maxAllowedValue = (long)9999999999;
													if (fieldValue != 0 && reader.FieldValueIsGreater(fieldToCheck.Key, maxAllowedValue))
													{
														HealthCheckerFeedback.LogTableError("fassex", reader, $@"Field 'fassex.fe_pmiles' value '{fieldValue}' is greater than the allowed maximum value '9999999999' that should be stored in the database field", "id", "Id", isFirstErrorOnRow);
														isFirstErrorOnRow = false;
													}
												}
											}
											break;
										case "fe_mntcost":
											if (DoCheckRule(HealthCheckerRuleTypes.MinDataViolation))
											{
												if (!reader.IsDBNull(fieldToCheck.Key))
												{
													decimal fieldValue = reader.GetDecimalSafe(fieldToCheck.Key);
													// The cost field has wider bounds, -999,999,999,999
													// to 9,999,999,999,999. Breaches are logged as
													// warnings rather than errors, unlike the mile
													// fields.
													decimal minAllowedValue = -999999999999;
													if (fieldValue != 0 && reader.FieldValueIsLess(fieldToCheck.Key, minAllowedValue))
													{
														HealthCheckerFeedback.LogTableWarning("fassex", reader, $@"Field 'fassex.fe_mntcost' value '{fieldValue}' is less than the expected minimum value '-999999999999' for this field", "id", "Id", isFirstErrorOnRow);
														isFirstErrorOnRow = false;
													}
												}
											}
											if (DoCheckRule(HealthCheckerRuleTypes.MaxDataViolation))
											{
												if (!reader.IsDBNull(fieldToCheck.Key))
												{
													decimal fieldValue = reader.GetDecimalSafe(fieldToCheck.Key);
													decimal maxAllowedValue = 9999999999999;
													if (fieldValue != 0 && reader.FieldValueIsGreater(fieldToCheck.Key, maxAllowedValue))
													{
														HealthCheckerFeedback.LogTableWarning("fassex", reader, $@"Field 'fassex.fe_mntcost' value '{fieldValue}' is greater than the expected maximum value '9999999999999' for this field", "id", "Id", isFirstErrorOnRow);
														isFirstErrorOnRow = false;
													}
												}
											}
											break;
										// fe_repval uses the same wider bounds and warning
										// severity as fe_mntcost.
										case "fe_repval":
											if (DoCheckRule(HealthCheckerRuleTypes.MinDataViolation))
											{
												if (!reader.IsDBNull(fieldToCheck.Key))
												{
													decimal fieldValue = reader.GetDecimalSafe(fieldToCheck.Key);
													decimal minAllowedValue = -999999999999;
													if (fieldValue != 0 && reader.FieldValueIsLess(fieldToCheck.Key, minAllowedValue))
													{
														HealthCheckerFeedback.LogTableWarning("fassex", reader, $@"Field 'fassex.fe_repval' value '{fieldValue}' is less than the expected minimum value '-999999999999' for this field", "id", "Id", isFirstErrorOnRow);
														isFirstErrorOnRow = false;
													}
												}
											}
											if (DoCheckRule(HealthCheckerRuleTypes.MaxDataViolation))
											{
												if (!reader.IsDBNull(fieldToCheck.Key))
												{
													decimal fieldValue = reader.GetDecimalSafe(fieldToCheck.Key);
													decimal maxAllowedValue = 9999999999999;
													if (fieldValue != 0 && reader.FieldValueIsGreater(fieldToCheck.Key, maxAllowedValue))
													{
														HealthCheckerFeedback.LogTableWarning("fassex", reader, $@"Field 'fassex.fe_repval' value '{fieldValue}' is greater than the expected maximum value '9999999999999' for this field", "id", "Id", isFirstErrorOnRow);
														isFirstErrorOnRow = false;
													}
												}
											}
											break;
									}
								}
							}
						}
						// The reader is closed before the duplicate query opens its own reader on
						// the same table.
						reader.Close();
						reader = null;
					}
					HealthCheckerFeedback.LogEndTime("DHC.Table.fassex,Summary,Invalid values");
				}

				// The start and end time entries are written whenever the DuplicateRow rule is on,
				// even if the inner guard then skips the query because of cancellation, a
				// pre-migration check or a missing id column.
				if (DoCheckRule(HealthCheckerRuleTypes.DuplicateRow))
				{
					HealthCheckerFeedback.LogStartTime("DHC.Table.fassex,Summary,Duplicates");
					if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && fieldList.Contains("id"))
					{
						HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
						// Each returned row is one id value that occurs more than once, so three
						// rows sharing one id produce a single report, not three.
						OleDbDataReader reader = Database.GetDataReader("SELECT id, count(*) FROM fassex GROUP BY id HAVING count(*) > 1", "fassex", "");
						if (reader != null)
						{
							int batch = 0;
							while (reader.Read())
							{
								// batch == 0 is passed as the first-error flag. It is true for the
								// first duplicate and again after every 100,000, for example on
								// result rows 1 and 100,001.
								HealthCheckerFeedback.LogTableError("fassex", reader, "Duplicate values '" + reader.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", batch == 0);
								batch++;
								if (batch == 100000) batch = 0;
							}
							reader.Close();
							reader = null;
						}
					}
					HealthCheckerFeedback.LogEndTime("DHC.Table.fassex,Summary,Duplicates");
				}
			}
			// Closes the phase opened at the start, on every path, including when fassex does not
			// exist.
			HealthCheckerFeedback.LogPhaseEnd();
		}
	}
}
