/*
 * Checks the jpline table of a Foxpro company database and reports problems through
 * HealthCheckerFeedback. Each check runs only when DoCheckRule enables its rule type and the table
 * has the columns it needs. One full-table scan covers three things: numeric fields that cannot be
 * read, very old dates, and empty or out-of-range values. Separate queries then find duplicate ids
 * and rows whose jr_ccode or jr_profile has no parent in jccode or jphead. The flag newrunpersist
 * is passed to the logging calls as true until the scan logs its first problem, and false after
 * that.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Linq;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
	internal partial class FoxproCompanyDatabaseHealthChecker : CoreHealthChecker
	{
		#region Table Health check Methods
		/// <summary>
		/// Every path is bracketed by LogPhaseStart and LogPhaseEnd. If the table is missing,
		/// nothing else is logged between them.
		/// </summary>
		private void ValidateTable_jpline()
		{
			HealthCheckerFeedback.LogPhaseStart("Table jpline", "jpline", "Framework Details");
			if (Database.DoesTableExist("jpline"))
			{
				// LINQ Contains on this array is an exact, case-sensitive match, so each lowercase
				// name below must match the returned field names exactly.
				String[] availablefields = Database.GetAllFieldNames("jpline", "");
				List<String> numberformatfields = new List<string>();
				// These fields are read as strings only to find values the provider cannot
				// convert. A field that fails here is kept out of this row's later range and
				// empty-value checks.
				if (DoCheckRule(HealthCheckerRuleTypes.IncorrectNumberFormatCheck) && availablefields.Contains("id")) numberformatfields.Add("id");
				if (DoCheckRule(HealthCheckerRuleTypes.IncorrectNumberFormatCheck) && availablefields.Contains("jr_qty")) numberformatfields.Add("jr_qty");
				if (DoCheckRule(HealthCheckerRuleTypes.IncorrectNumberFormatCheck) && availablefields.Contains("jr_rate")) numberformatfields.Add("jr_rate");
				List<KeyValuePair<int, String>> corruptdatefields = new List<KeyValuePair<int, string>>();
				// The key is the reader column ordinal, which is the field's position plus one
				// because the scan's SELECT puts recno ahead of the table's own fields. For
				// example, a field at position 3 in availablefields is read at ordinal 4.
				if (DoCheckRule(HealthCheckerRuleTypes.IncorrectDateFormatCheck) && availablefields.Contains("datecreated")) corruptdatefields.Add(new KeyValuePair<int, string>(availablefields.GetArrayIndex("datecreated") + 1, "datecreated"));
				if (DoCheckRule(HealthCheckerRuleTypes.IncorrectDateFormatCheck) && availablefields.Contains("datemodified")) corruptdatefields.Add(new KeyValuePair<int, string>(availablefields.GetArrayIndex("datemodified") + 1, "datemodified"));
				if (DoCheckRule(HealthCheckerRuleTypes.IncorrectDateFormatCheck) && availablefields.Contains("sq_crdate")) corruptdatefields.Add(new KeyValuePair<int, string>(availablefields.GetArrayIndex("sq_crdate") + 1, "sq_crdate"));
				if (DoCheckRule(HealthCheckerRuleTypes.IncorrectDateFormatCheck) && availablefields.Contains("sq_amdate")) corruptdatefields.Add(new KeyValuePair<int, string>(availablefields.GetArrayIndex("sq_amdate") + 1, "sq_amdate"));
				List<KeyValuePair<int, String>> fieldstovalidate = new List<KeyValuePair<int, string>>();
				// This list is built whatever the rules say. Each switch case below checks its own
				// rule, so the scan still runs when any of these columns exist, even if every rule
				// is off.
				if (availablefields.Contains("id")) fieldstovalidate.Add(new KeyValuePair<int, string>(availablefields.GetArrayIndex("id") + 1, "id"));
				if (availablefields.Contains("datecreated")) fieldstovalidate.Add(new KeyValuePair<int, string>(availablefields.GetArrayIndex("datecreated") + 1, "datecreated"));
				if (availablefields.Contains("datemodified")) fieldstovalidate.Add(new KeyValuePair<int, string>(availablefields.GetArrayIndex("datemodified") + 1, "datemodified"));
				if (availablefields.Contains("state")) fieldstovalidate.Add(new KeyValuePair<int, string>(availablefields.GetArrayIndex("state") + 1, "state"));
				if (availablefields.Contains("jr_qty")) fieldstovalidate.Add(new KeyValuePair<int, string>(availablefields.GetArrayIndex("jr_qty") + 1, "jr_qty"));
				if (availablefields.Contains("jr_rate")) fieldstovalidate.Add(new KeyValuePair<int, string>(availablefields.GetArrayIndex("jr_rate") + 1, "jr_rate"));
				if (numberformatfields.Count > 0 || corruptdatefields.Count > 0 || fieldstovalidate.Count > 0)
				{
					HealthCheckerFeedback.LogPhaseMessage($"Checking for invalid values");
					HealthCheckerFeedback.LogStartTime("DHC.Table.jpline,Summary,Invalid values");
					// A single pass over the whole table, with recno first, serves the number,
					// date and value checks together.
					OleDbDataReader resultsReader = Database.GetDataReader($"SELECT RecNo() as recno, * FROM jpline", "jpline", "");
					{
						// If no reader comes back, the scan is skipped, but the end time below is
						// still logged.
						if (resultsReader != null)
						{
							int reccount = 0;
							Boolean newrunpersist = true;
							int iBatch = 0;
							String currentvalue = String.Empty;
							// Cancellation is tested before each row is read, so a cancelled run
							// stops between rows and still closes the reader.
							while (HealthCheckerFeedback.Result.ProcessCancelled == false && resultsReader.Read())
							{
								// This list is reset for each row, so a read failure excludes a
								// field only for that row.
								List<string> numberformatproblems = new List<string>();
								foreach (var numberformatfield in numberformatfields)
								{
									try
									{
										currentvalue = resultsReader[numberformatfield].ToString();
									}
									catch (System.InvalidOperationException ioex)
									{
										// A decimal overflow is recognised by the start of the
										// provider's message and reported with a clearer
										// explanation. Any other InvalidOperationException message
										// is passed through unchanged.
										if (ioex.Message.StartsWith("The provider could not determine the Decimal value")) HealthCheckerFeedback.LogTableError("jpline", resultsReader, $"Cannot read value from 'jpline.{numberformatfield}'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", newrunpersist);
										else HealthCheckerFeedback.LogTableError("jpline", resultsReader, $"Cannot read value from 'jpline.{numberformatfield}'. Reason: {ioex.Message}.", "id", "Id", newrunpersist);
										numberformatproblems.Add(numberformatfield);
										newrunpersist = false;
									}
									catch (System.Exception ex)
									{
										HealthCheckerFeedback.LogTableError("jpline", resultsReader, $"Cannot read value from 'jpline.{numberformatfield}'. Reason: {ex.Message}.", "id", "Id", newrunpersist);
										newrunpersist = false;
									}
									// The counter advances once per number field read, not once
									// per row. With three number fields it reaches 100000 during
									// row 33,334, when that row's first read brings it to 3 ×
									// 33,333 + 1. When the number-format rule is off, no batch
									// messages appear at all.
									reccount++;
									if (reccount == 100000)
									{
										iBatch += 1;
										HealthCheckerFeedback.LogPhaseMessage($"Checking for invalid values batch {iBatch}");
										reccount = 0;
									}
								}
								foreach (var datefield in corruptdatefields)
								{
									// Null dates are skipped. The value is read again below only
									// when its year is before 1899.
									if (!resultsReader.IsDBNull(datefield.Key) && resultsReader.GetDateTime(datefield.Key).Year < 1899)
									{
										DateTime supicsiousdate = resultsReader.GetDateTime(datefield.Key);
										// A year before 1753 is logged as an error, and a year
										// from 1753 to 1898 as a warning. For example, 1700 gives
										// an error and 1850 a warning. Both calls always pass true
										// rather than newrunpersist.
										if (supicsiousdate.Year < 1753) HealthCheckerFeedback.LogTableError("jpline", resultsReader, $"Invalid date '{supicsiousdate.ToString("dd/MM/yyyy")}' in field '{datefield.Value}'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
										else HealthCheckerFeedback.LogTableWarning("jpline", resultsReader, $"Suspect date '{supicsiousdate.ToString("dd/MM/yyyy")}' in field '{datefield.Value}'. Very old date encountered.", "id", "Unique ID", true);
									}
								}
								// When state reads as the string "2", the empty-value problems
								// below are logged as warnings instead of errors.
								Boolean releasedocument = (availablefields.Contains("state") && resultsReader["state"].ToString() == "2");
								foreach (var datavalidationfield in fieldstovalidate)
								{
									// Skipping fields that failed to read avoids a second read of
									// a value the provider already could not convert.
									if (!numberformatproblems.Contains(datavalidationfield.Value))
									{
										decimal dTempVar; decimal dTempVarMax; decimal dTempVarMin;
										switch (datavalidationfield.Value)
										{
											case ("id"):
												if (DoCheckRule(HealthCheckerRuleTypes.InvalidValuesCheck))
												{
													// Null always counts as empty. Zero counts as empty
													// only outside a pre-migration check.
													if (resultsReader.IsDBNull(datavalidationfield.Key) || (resultsReader.GetDecimalSafe(datavalidationfield.Key) == 0.0m && !IsPreMigrationHealthCheck))
													{
														if (releasedocument) HealthCheckerFeedback.LogTableWarning("jpline", resultsReader, $"Field 'jpline.id' value is empty but should have a value", "id", "Id", newrunpersist);
														else HealthCheckerFeedback.LogTableError("jpline", resultsReader, $"Field 'jpline.id' value is empty but should have a value", "id", "Id", newrunpersist);
														newrunpersist = false;
													}
												}
												break;
											case ("datecreated"):
												if (DoCheckRule(HealthCheckerRuleTypes.InvalidValuesCheck))
												{
													// A date counts as empty when it is null or equal to
													// VariantBlankDate.
													if (resultsReader.IsDBNull(datavalidationfield.Key) || resultsReader.GetDateTime(datavalidationfield.Key) == VariantBlankDate)
													{
														if (releasedocument) HealthCheckerFeedback.LogTableWarning("jpline", resultsReader, $"Field 'jpline.datecreated' value is empty but should have a value", "id", "Id", newrunpersist);
														else HealthCheckerFeedback.LogTableError("jpline", resultsReader, $"Field 'jpline.datecreated' value is empty but should have a value", "id", "Id", newrunpersist);
														newrunpersist = false;
													}
												}
												break;
											case ("datemodified"):
												if (DoCheckRule(HealthCheckerRuleTypes.InvalidValuesCheck))
												{
													if (resultsReader.IsDBNull(datavalidationfield.Key) || resultsReader.GetDateTime(datavalidationfield.Key) == VariantBlankDate)
													{
														if (releasedocument) HealthCheckerFeedback.LogTableWarning("jpline", resultsReader, $"Field 'jpline.datemodified' value is empty but should have a value", "id", "Id", newrunpersist);
														else HealthCheckerFeedback.LogTableError("jpline", resultsReader, $"Field 'jpline.datemodified' value is empty but should have a value", "id", "Id", newrunpersist);
														newrunpersist = false;
													}
												}
												break;
											case ("state"):
												if (DoCheckRule(HealthCheckerRuleTypes.InvalidValuesCheck))
												{
													// Null or zero counts as an empty state.
													if (resultsReader.IsDBNull(datavalidationfield.Key) || resultsReader.GetInt16Safe(datavalidationfield.Key) == 0)
													{
														if (releasedocument) HealthCheckerFeedback.LogTableWarning("jpline", resultsReader, $"Field 'jpline.state' value is empty but should have a value", "id", "Id", newrunpersist);
														else HealthCheckerFeedback.LogTableError("jpline", resultsReader, $"Field 'jpline.state' value is empty but should have a value", "id", "Id", newrunpersist);
														newrunpersist = false;
													}
												}
												break;
											case ("jr_qty"):
												// Zero values skip the range tests. The comparison
												// itself is done by FieldValueIsLess on the reader
												// column, and dTempVar is only used for the message
												// text.
												if (DoCheckRule(HealthCheckerRuleTypes.MinimumSizeCheck))
												{
													if (!resultsReader.IsDBNull(datavalidationfield.Key))
													{
														dTempVar = resultsReader.GetDecimalSafe(datavalidationfield.Key);
														dTempVarMin = -999999999;
														if (dTempVar != 0)
														{
															if (resultsReader.FieldValueIsLess(datavalidationfield.Key, dTempVarMin))
															{
																HealthCheckerFeedback.LogTableError("jpline", resultsReader, $"Field 'jpline.jr_qty' value '{dTempVar}' is less than the allowed minimum value '-999999999' that should be stored in the database field", "id", "Id", newrunpersist);
																{
																	newrunpersist = false;
																}
															}
														}
													}
												}
												// For example, a jr_qty of 12000000000 is greater
												// than 9999999999 and is logged as an error. A value
												// of -5 passes both limits.
												if (DoCheckRule(HealthCheckerRuleTypes.MaximumSizeCheck))
												{
													if (!resultsReader.IsDBNull(datavalidationfield.Key))
													{
														dTempVar = resultsReader.GetDecimalSafe(datavalidationfield.Key);
														dTempVarMax = 9999999999;
														if (dTempVar != 0)
														{
															if (resultsReader.FieldValueIsGreater(datavalidationfield.Key, dTempVarMax))
															{
																HealthCheckerFeedback.LogTableError("jpline", resultsReader, $"Field 'jpline.jr_qty' value '{dTempVar}' is greater than the allowed maximum value '9999999999' that should be stored in the database field", "id", "Id", newrunpersist);
																{
																	newrunpersist = false;
																}
															}
														}
													}
												}
												break;
											case ("jr_rate"):
												// jr_rate must lie between -99 and 999 inclusive
												// unless it is zero or null. For example, -150 fails
												// the minimum and 1200 fails the maximum.
												if (DoCheckRule(HealthCheckerRuleTypes.MinimumSizeCheck))
												{
													if (!resultsReader.IsDBNull(datavalidationfield.Key))
													{
														dTempVar = resultsReader.GetDecimalSafe(datavalidationfield.Key);
														dTempVarMin = -99;
														if (dTempVar != 0)
														{
															if (resultsReader.FieldValueIsLess(datavalidationfield.Key, dTempVarMin))
															{
																HealthCheckerFeedback.LogTableError("jpline", resultsReader, $"Field 'jpline.jr_rate' value '{dTempVar}' is less than the allowed minimum value '-99' that should be stored in the database field", "id", "Id", newrunpersist);
																{
																	newrunpersist = false;
																}
															}
														}
													}
												}
												if (DoCheckRule(HealthCheckerRuleTypes.MaximumSizeCheck))
												{
													if (!resultsReader.IsDBNull(datavalidationfield.Key))
													{
														dTempVar = resultsReader.GetDecimalSafe(datavalidationfield.Key);
														dTempVarMax = 999;
														if (dTempVar != 0)
														{
															if (resultsReader.FieldValueIsGreater(datavalidationfield.Key, dTempVarMax))
															{
																HealthCheckerFeedback.LogTableError("jpline", resultsReader, $"Field 'jpline.jr_rate' value '{dTempVar}' is greater than the allowed maximum value '999' that should be stored in the database field", "id", "Id", newrunpersist);
																{
																	newrunpersist = false;
																}
															}
														}
													}
												}
												break;

										}
									}
								}
							}
							// The reader is closed whether the loop ended at the last row or
							// because of cancellation.
							resultsReader.Close();
							resultsReader = null;
						}
					}
					HealthCheckerFeedback.LogEndTime("DHC.Table.jpline,Summary,Invalid values");
				}
				// The start and end times are logged whenever the rule is on, even if
				// cancellation, a pre-migration check or a missing id column skips the query.
				if (DoCheckRule(HealthCheckerRuleTypes.DuplicateRecordsCheck))
				{
					HealthCheckerFeedback.LogStartTime($"DHC.Table.jpline,Summary,Duplicates");
					if (HealthCheckerFeedback.Result.ProcessCancelled == false && IsPreMigrationHealthCheck == false && availablefields.Contains("id"))
					{

						HealthCheckerFeedback.LogPhaseMessage($"Checking for duplicates");
						// The query returns one row per id value that appears more than once, not
						// one row per duplicate record.
						OleDbDataReader resultsReader = Database.GetDataReader($"SELECT id, count(*) FROM jpline GROUP BY id HAVING count(*) > 1", "jpline", "");
						{
							if (resultsReader != null)
							{
								int reccount = 0;
								while (resultsReader.Read())
								{
									// Only the first row, and each row after the counter wraps at
									// 100000, passes true as the last logging argument. That is
									// rows 1, 100001, 200001 and so on.
									HealthCheckerFeedback.LogTableError("jpline", resultsReader, $"Duplicate values '{resultsReader.GetExpression("id")}' found in 'id'. This should be unique.", "id", "Id", (reccount == 0));
									reccount++;
									if (reccount == 100000) reccount = 0;
								}
								resultsReader.Close();
								resultsReader = null;
							}
						}
					}
					HealthCheckerFeedback.LogEndTime($"DHC.Table.jpline,Summary,Duplicates");
				}
				if (DoCheckRule(HealthCheckerRuleTypes.OrphanedRecordsCheck))
				{
					// Each parent lookup is timed separately and runs only if the child key column
					// exists.
					if (HealthCheckerFeedback.Result.ProcessCancelled == false && availablefields.Contains("jr_ccode"))
					{
						HealthCheckerFeedback.LogStartTime("DHC.Table.jpline,jccode,Orphans");

						HealthCheckerFeedback.LogPhaseMessage($"Checking for orphaned records");
						string[] fields = Database.GetAllFieldNames("jccode", "jpline");
						// The query runs only when the parent table reports its key field.
						// Otherwise the section just logs its timing.
						if (fields.Contains("ja_ccode"))
						{
							// The left join keeps child rows whose key matches no parent. Rows
							// with an empty-string key are excluded, so blank keys are never
							// reported as orphans.
							OleDbDataReader resultsReader = Database.GetDataReader($"SELECT RecNo() as recno, child.* FROM jpline child LEFT OUTER JOIN jccode parent on child.jr_ccode == parent.ja_ccode where IsNull(parent.ja_ccode) and (child.jr_ccode != \"\") ", "jpline", "");
							{
								if (resultsReader != null)
								{
									int reccount = 0;
									while (resultsReader.Read())
									{
										HealthCheckerFeedback.LogTableError("jpline", resultsReader, $"Referential integrity issue. No matching record can be found in 'jccode' for foreign key '{resultsReader["jr_ccode"].ToKeyDisplayText()}'", "id", "Id", (reccount == 0));
										reccount++;
										if (reccount == 100000) reccount = 0;
									}
									resultsReader.Close();
									resultsReader = null;
								}
							}
						}
						HealthCheckerFeedback.LogEndTime("DHC.Table.jpline,jccode,Orphans");
					}
					if (HealthCheckerFeedback.Result.ProcessCancelled == false && availablefields.Contains("jr_profile"))
					{
						HealthCheckerFeedback.LogStartTime("DHC.Table.jpline,jphead,Orphans");

						HealthCheckerFeedback.LogPhaseMessage($"Checking for orphaned records");
						string[] fields = Database.GetAllFieldNames("jphead", "jpline");
						if (fields.Contains("jf_profile"))
						{
							// This uses the same orphan pattern as the jccode lookup, matching
							// jr_profile against jphead.jf_profile.
							OleDbDataReader resultsReader = Database.GetDataReader($"SELECT RecNo() as recno, child.* FROM jpline child LEFT OUTER JOIN jphead parent on child.jr_profile == parent.jf_profile where IsNull(parent.jf_profile) and (child.jr_profile != \"\") ", "jpline", "");
							{
								if (resultsReader != null)
								{
									int reccount = 0;
									while (resultsReader.Read())
									{
										HealthCheckerFeedback.LogTableError("jpline", resultsReader, $"Referential integrity issue. No matching record can be found in 'jphead' for foreign key '{resultsReader["jr_profile"].ToKeyDisplayText()}'", "id", "Id", (reccount == 0));
										reccount++;
										if (reccount == 100000) reccount = 0;
									}
									resultsReader.Close();
									resultsReader = null;
								}
							}
						}
						HealthCheckerFeedback.LogEndTime("DHC.Table.jpline,jphead,Orphans");
					}
					// This end time is logged once after both lookups, whether or not either of
					// them ran.
					HealthCheckerFeedback.LogEndTime("DHC.Table.jpline,Orphans");
				}
			}
			// This pairs with the LogPhaseStart at the top of the method and runs even when the
			// table does not exist.
			HealthCheckerFeedback.LogPhaseEnd();
		}


		#endregion
	}
}
