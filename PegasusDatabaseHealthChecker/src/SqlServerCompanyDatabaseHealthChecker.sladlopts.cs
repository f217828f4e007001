/*
 * Validates every row of the sladlopts table in a SQL Server company database and reports each
 * problem through HealthCheckerFeedback as a table error or warning. The single method first
 * matches a fixed set of column names against the columns the table really has, and builds three
 * work lists: fields to test-read, date fields to age-check, and fields for per-column rule
 * checks. It then streams the table once through a SqlDataReader and runs the read, date and rule
 * checks for each row in that order. It ends with a separate grouped query that reports repeated
 * id values. Each check is gated by DoCheckRule for its rule type, and start and end times are
 * logged around the scan and around the duplicate stage.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using Pegasus.Opera3SE.DatabaseHealthChecker;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;

using System.Data.SqlClient;
using System.Data;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    /// <summary>
    // Partial class for Sql Server (Company Database)
    /// </summary>
    internal partial class SqlServerCompanyDatabaseHealthChecker : CoreHealthChecker
	{
		#region Table Health Checking
		/// <summary>
		/// Works only on columns that exist, so a table missing some of the listed columns is still
		/// checked for the ones it has; when the table itself is absent, only the phase start and
		/// end entries are written.
		/// </summary>
		private void ValidateTable_sladlopts()
		{
			HealthCheckerFeedback.LogPhaseStart("Table sladlopts", "sladlopts", "Debt Mgmt. Options");
			if (Database.DoesTableExist("sladlopts"))
			{
				// Get the table column names...
				string[] currentFieldNames = Database.GetAllFieldNames("sladlopts");

				// Used to check combinations of fields for zeros etc...
				List<string> zeroValueCheckFieldNames = new List<string>();
				// The full list of nullOrEmptyCheckFields available within the table
				if (DoCheckRule(HealthCheckerRuleTypes.Empty) && currentFieldNames.Contains("id")) zeroValueCheckFieldNames.Add("id");
				// Every entry in this list depends on the Empty rule, so with that rule off the
				// list stays empty, no field is test-read in the row loop, and the batch progress
				// counter never moves. These fields are later read by name, not by ordinal.
				if (DoCheckRule(HealthCheckerRuleTypes.Empty) && currentFieldNames.Contains("so_levels")) zeroValueCheckFieldNames.Add("so_levels");
				if (DoCheckRule(HealthCheckerRuleTypes.Empty) && currentFieldNames.Contains("so_dldays1")) zeroValueCheckFieldNames.Add("so_dldays1");
				if (DoCheckRule(HealthCheckerRuleTypes.Empty) && currentFieldNames.Contains("so_dldays2")) zeroValueCheckFieldNames.Add("so_dldays2");
				if (DoCheckRule(HealthCheckerRuleTypes.Empty) && currentFieldNames.Contains("so_dldays3")) zeroValueCheckFieldNames.Add("so_dldays3");
				if (DoCheckRule(HealthCheckerRuleTypes.Empty) && currentFieldNames.Contains("so_dldays4")) zeroValueCheckFieldNames.Add("so_dldays4");
				if (DoCheckRule(HealthCheckerRuleTypes.Empty) && currentFieldNames.Contains("so_dldays5")) zeroValueCheckFieldNames.Add("so_dldays5");
				if (DoCheckRule(HealthCheckerRuleTypes.Empty) && currentFieldNames.Contains("so_dldays6")) zeroValueCheckFieldNames.Add("so_dldays6");
				if (DoCheckRule(HealthCheckerRuleTypes.Empty) && currentFieldNames.Contains("so_dldays7")) zeroValueCheckFieldNames.Add("so_dldays7");
				if (DoCheckRule(HealthCheckerRuleTypes.Empty) && currentFieldNames.Contains("so_dldays8")) zeroValueCheckFieldNames.Add("so_dldays8");
				if (DoCheckRule(HealthCheckerRuleTypes.Empty) && currentFieldNames.Contains("so_dldays9")) zeroValueCheckFieldNames.Add("so_dldays9");
				if (DoCheckRule(HealthCheckerRuleTypes.Empty) && currentFieldNames.Contains("so_mindebt")) zeroValueCheckFieldNames.Add("so_mindebt");

				// Used to check the combination of fields for dates etc...
				List<KeyValuePair<int, string>> dateFieldNames = new List<KeyValuePair<int, string>>();
				// The full list of blankDates fields available within the table
				if (DoCheckRule(HealthCheckerRuleTypes.Date) && currentFieldNames.Contains("datecreated")) dateFieldNames.Add(new KeyValuePair<int, string>(currentFieldNames.GetArrayIndex("datecreated"), "datecreated"));
				// Each date entry pairs the column's position in currentFieldNames with its name,
				// and that position is later used as the reader ordinal. The checks therefore
				// expect GetAllFieldNames to list columns in the same order as SELECT * returns
				// them.
				if (DoCheckRule(HealthCheckerRuleTypes.Date) && currentFieldNames.Contains("datemodified")) dateFieldNames.Add(new KeyValuePair<int, string>(currentFieldNames.GetArrayIndex("datemodified"), "datemodified"));

				// Used to check the combination of fields for duplicates and empty fields etc...
				List<KeyValuePair<int, string>> nullOrEmptyCheckFieldNames = new List<KeyValuePair<int, string>>();
				// Unlike the two lists above, this one is built without consulting DoCheckRule;
				// the rule for each field is tested inside the switch, per row. The list is
				// non-empty whenever any listed column exists, so the scan below runs in that case
				// even when every rule is off.
				if (currentFieldNames.Contains("id")) nullOrEmptyCheckFieldNames.Add(new KeyValuePair<int, string>(currentFieldNames.GetArrayIndex("id"), "id"));
				if (currentFieldNames.Contains("datecreated")) nullOrEmptyCheckFieldNames.Add(new KeyValuePair<int, string>(currentFieldNames.GetArrayIndex("datecreated"), "datecreated"));
				if (currentFieldNames.Contains("datemodified")) nullOrEmptyCheckFieldNames.Add(new KeyValuePair<int, string>(currentFieldNames.GetArrayIndex("datemodified"), "datemodified"));
				if (currentFieldNames.Contains("state")) nullOrEmptyCheckFieldNames.Add(new KeyValuePair<int, string>(currentFieldNames.GetArrayIndex("state"), "state"));
				if (currentFieldNames.Contains("so_levels")) nullOrEmptyCheckFieldNames.Add(new KeyValuePair<int, string>(currentFieldNames.GetArrayIndex("so_levels"), "so_levels"));
				if (currentFieldNames.Contains("so_frequency")) nullOrEmptyCheckFieldNames.Add(new KeyValuePair<int, string>(currentFieldNames.GetArrayIndex("so_frequency"), "so_frequency"));
				if (currentFieldNames.Contains("so_dldays1")) nullOrEmptyCheckFieldNames.Add(new KeyValuePair<int, string>(currentFieldNames.GetArrayIndex("so_dldays1"), "so_dldays1"));
				if (currentFieldNames.Contains("so_dldays2")) nullOrEmptyCheckFieldNames.Add(new KeyValuePair<int, string>(currentFieldNames.GetArrayIndex("so_dldays2"), "so_dldays2"));
				if (currentFieldNames.Contains("so_dldays3")) nullOrEmptyCheckFieldNames.Add(new KeyValuePair<int, string>(currentFieldNames.GetArrayIndex("so_dldays3"), "so_dldays3"));
				if (currentFieldNames.Contains("so_dldays4")) nullOrEmptyCheckFieldNames.Add(new KeyValuePair<int, string>(currentFieldNames.GetArrayIndex("so_dldays4"), "so_dldays4"));
				if (currentFieldNames.Contains("so_dldays5")) nullOrEmptyCheckFieldNames.Add(new KeyValuePair<int, string>(currentFieldNames.GetArrayIndex("so_dldays5"), "so_dldays5"));
				if (currentFieldNames.Contains("so_dldays6")) nullOrEmptyCheckFieldNames.Add(new KeyValuePair<int, string>(currentFieldNames.GetArrayIndex("so_dldays6"), "so_dldays6"));
				if (currentFieldNames.Contains("so_dldays7")) nullOrEmptyCheckFieldNames.Add(new KeyValuePair<int, string>(currentFieldNames.GetArrayIndex("so_dldays7"), "so_dldays7"));
				if (currentFieldNames.Contains("so_dldays8")) nullOrEmptyCheckFieldNames.Add(new KeyValuePair<int, string>(currentFieldNames.GetArrayIndex("so_dldays8"), "so_dldays8"));
				if (currentFieldNames.Contains("so_dldays9")) nullOrEmptyCheckFieldNames.Add(new KeyValuePair<int, string>(currentFieldNames.GetArrayIndex("so_dldays9"), "so_dldays9"));
				if (currentFieldNames.Contains("so_mindebt")) nullOrEmptyCheckFieldNames.Add(new KeyValuePair<int, string>(currentFieldNames.GetArrayIndex("so_mindebt"), "so_mindebt"));

				// We only want to scan the data if there is something that needs checking...
				if (zeroValueCheckFieldNames.Count > 0 || dateFieldNames.Count > 0 || nullOrEmptyCheckFieldNames.Count > 0)
				{
					// Identify the stage...
					HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");

					// Log the start time...
					HealthCheckerFeedback.LogStartTime("DHC.Table.sladlopts,Summary,Invalid values");

					// Reads every column of every row in one forward-only pass; if the reader
					// comes back null the scan is skipped, but the end time is still logged.
					SqlDataReader tableReader = Database.GetDataReader("SELECT * FROM [sladlopts]", "sladlopts");
					if (tableReader != null)
					{
						// We will issue a warning until the HealthChecker is re-version to catch exceptions...
						int progressCounter = 0;
						// Starts true and is set false after the first read failure or rule-check
						// report, so only that first report in the scan passes true as its last
						// argument; the date checks always pass true regardless.
						bool showWarning = true;
						int batchCount = 0;
						// Receives each test-read value as text; what matters is whether the read
						// throws, which is how values the provider cannot convert are found.
						string currentData = string.Empty;
						// The cancel flag is tested before each Read, so a cancellation takes
						// effect between rows, never part-way through one row's checks.
						while (HealthCheckerFeedback.Result.ProcessCancelled == false && tableReader.Read())
						{
							// Fresh per row: fields whose value could not be read on this row. The
							// rule checks below skip these, so one unreadable value does not also
							// raise range or empty reports on the same row.
							List<string> emptyOrZeroFields = new List<string>();

							// Check the zero fields for empty or null...
							foreach (string fieldName in zeroValueCheckFieldNames)
							{
								// Look for any empty Zero Value Checks first...
								try
								{
									// Indexing by name and calling ToString makes the reader
									// produce the stored value, and this is where a stored value
									// that cannot be converted raises an exception.
									currentData = tableReader[fieldName].ToString();
								}
								catch (System.InvalidOperationException ex)
								{
									// This message prefix picks out the decimal case, which gets
									// an explanation about an oversized value; any other
									// InvalidOperationException is reported with its own message
									// text.
									if (ex.Message.StartsWith("The provider could not determine the Decimal value"))
										HealthCheckerFeedback.LogTableError("sladlopts", tableReader, "Cannot read value from 'sladlopts." + fieldName + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", showWarning);
									else
										HealthCheckerFeedback.LogTableError("sladlopts", tableReader, "Cannot read value from 'sladlopts." + fieldName + "'. Reason: " + ex.Message + ".", "id", "Id", showWarning);

									// Only this InvalidOperationException branch marks the field
									// as unreadable. The general catch below logs the failure but
									// leaves the field off the list, so that field's rule checks
									// still run later in the same row.
									emptyOrZeroFields.Add(fieldName);
									showWarning = false;
								}
								catch (Exception ex)
								{
									HealthCheckerFeedback.LogTableError("sladlopts", tableReader, "Cannot read value from 'sladlopts." + fieldName + "'. Reason: " + ex.Message + ".", "id", "Id", showWarning);
									showWarning = false;
								}

								// The counter advances once per field read, not once per row. With
								// all 12 zero-check fields present, it reaches 100000 at the 4th
								// field of row 8334 (8333 rows × 12 = 99996 reads, plus 4), fires
								// the batch message and restarts at 0.
								progressCounter++;
								if (progressCounter == 100000)
								{
									batchCount++;
									// batchCount only grows during this scan, so the messages read
									// batch 1, batch 2 and so on.
									HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", batchCount));
									progressCounter = 0;
								}
							}

							// Look for any bad dates...
							foreach (KeyValuePair<int, string> pair in dateFieldNames)
							{
								// Null dates are skipped, and only non-null values before 1899 go
								// on to classification. For example, a date in 1950 passes
								// silently, 1800 becomes a warning and 1700 an error.
								if (!tableReader.IsDBNull(pair.Key) && tableReader.GetDateTime(pair.Key).Year < 1899)
								{
									DateTime dateValue = tableReader.GetDateTime(pair.Key);
									// 1753 is the lower limit of the SQL Server datetime type, and
									// the error message quotes 01/01/1753 as the cut-off.
									if (dateValue.Year < 1753)
										HealthCheckerFeedback.LogTableError("sladlopts", tableReader, "Invalid date '" + dateValue.ToString("dd/MM/yyyy") + "' in field '" + pair.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
									else
										HealthCheckerFeedback.LogTableWarning("sladlopts", tableReader, "Suspect date '" + dateValue.ToString("dd/MM/yyyy") + "' in field '" + pair.Value + "'. Very old date encountered.", "id", "Unique ID", true);
								}
							}

							// Reassess the details based on the current record...
							bool recordState = currentFieldNames.Contains("state") && tableReader["state"].ToString() == "2";

							// 'sladlopts' Everything else
							foreach (KeyValuePair<int, string> pair in nullOrEmptyCheckFieldNames)
							{
								// If there is an error with reading the fields then we cannot process other checks...
								if (!emptyOrZeroFields.Contains(pair.Value))
								{
									// Look for any empty Null Value Checks ...
									switch (pair.Value)
									{
										//				
										// 'sladlopts - id'
										//
										case "id":
											// Each case runs only if its field was read without
											// the decimal failure above, and every read in the
											// switch uses pair.Key, the column position, as the
											// reader ordinal.
											if (DoCheckRule(HealthCheckerRuleTypes.Compulsory))
											{
												// && binds tighter than ||, so this reads as null OR
												// (zero AND not pre-migration). A null id is
												// reported in every run, while an id of 0 is
												// reported only outside a pre-migration check.
												if (tableReader.IsDBNull(pair.Key) || tableReader.GetInt32Safe(pair.Key) == 0 && !this.IsPreMigrationHealthCheck)
												{
													// recordState was computed for the current row just
													// before this loop. It is true only when a state
													// column exists and its value as text is "2"; in the
													// compulsory checks it turns an error into a
													// warning.
													if (recordState)
														HealthCheckerFeedback.LogTableWarning("sladlopts", tableReader, "Field 'sladlopts.id' value is empty but should have a value", "id", "Id", showWarning);
													else
														HealthCheckerFeedback.LogTableError("sladlopts", tableReader, "Field 'sladlopts.id' value is empty but should have a value", "id", "Id", showWarning);
													showWarning = false;
												}
											}
											break;
										//				
										// 'sladlopts - datecreated'
										//
										case "datecreated":
											// The date compulsory checks run even when the Date
											// rule is off, because this list was built without
											// DoCheckRule; only the Compulsory rule gates them.
											if (DoCheckRule(HealthCheckerRuleTypes.Compulsory))
											{
												// An empty date is either a database null or a value
												// equal to VariantBlankDate. Any other date, however
												// old, passes here and is left to the age check
												// earlier in the row.
												if (tableReader.IsDBNull(pair.Key) || tableReader.GetDateTime(pair.Key) == this.VariantBlankDate)
												{
													if (recordState)
														HealthCheckerFeedback.LogTableWarning("sladlopts", tableReader, "Field 'sladlopts.datecreated' value is empty but should have a value", "id", "Id", showWarning);
													else
														HealthCheckerFeedback.LogTableError("sladlopts", tableReader, "Field 'sladlopts.datecreated' value is empty but should have a value", "id", "Id", showWarning);
													showWarning = false;
												}
											}
											break;
										//				
										// 'sladlopts - datemodified'
										//
										case "datemodified":
											if (DoCheckRule(HealthCheckerRuleTypes.Compulsory))
											{
												// Same blank-date rule as datecreated, applied to
												// datemodified, with the same warning or error
												// choice from recordState.
												if (tableReader.IsDBNull(pair.Key) || tableReader.GetDateTime(pair.Key) == this.VariantBlankDate)
												{
													if (recordState)
														HealthCheckerFeedback.LogTableWarning("sladlopts", tableReader, "Field 'sladlopts.datemodified' value is empty but should have a value", "id", "Id", showWarning);
													else
														HealthCheckerFeedback.LogTableError("sladlopts", tableReader, "Field 'sladlopts.datemodified' value is empty but should have a value", "id", "Id", showWarning);
													showWarning = false;
												}
											}
											break;
										//				
										// 'sladlopts - state'
										//
										case "state":
											if (DoCheckRule(HealthCheckerRuleTypes.Compulsory))
											{
												// A state of 0 counts as empty, just like null.
												// recordState needs the text "2", and a null reads
												// as empty text and a zero as "0", so a row with an
												// empty state is always reported as an error, never
												// a warning.
												if (tableReader.IsDBNull(pair.Key) || tableReader.GetInt16Safe(pair.Key) == 0)
												{
													if (recordState)
														HealthCheckerFeedback.LogTableWarning("sladlopts", tableReader, "Field 'sladlopts.state' value is empty but should have a value", "id", "Id", showWarning);
													else
														HealthCheckerFeedback.LogTableError("sladlopts", tableReader, "Field 'sladlopts.state' value is empty but should have a value", "id", "Id", showWarning);
													showWarning = false;
												}
											}
											break;
										//				
										// 'sladlopts - so_levels'
										//
										case "so_levels":
											// so_levels allows 0 to 9. A value of 0 skips both
											// bounds, so 0 is never reported, while -1 is reported
											// as below the minimum and 10 as above the maximum.
											if (DoCheckRule(HealthCheckerRuleTypes.MinInclusive))
											{
												if (!tableReader.IsDBNull(pair.Key))
												{
													// This value is only used in the message text; the
													// comparison itself is done by FieldValueIsLess on
													// the same ordinal against minValue.
													decimal value = tableReader.GetDecimalSafe(pair.Key);
													decimal minValue = 0;
													if (value != 0)
													{
														if (tableReader.FieldValueIsLess<decimal>(pair.Key, minValue))
														{
															// The message prints the literal 0 rather than
															// minValue, so both must change together if the
															// lower bound moves.
															HealthCheckerFeedback.LogTableError("sladlopts", tableReader, string.Format("Field 'sladlopts.so_levels' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field", value, 0), "id", "Id", showWarning);
															showWarning = false;
														}
													}
												}
											}
											// The maximum check is independent of the minimum
											// check and reads the value again. With both rules on,
											// a value is tested against both bounds, but because 0
											// is below 9 it can fail at most one of them.
											if (DoCheckRule(HealthCheckerRuleTypes.MaxInclusive))
											{
												if (!tableReader.IsDBNull(pair.Key))
												{
													decimal value = tableReader.GetDecimalSafe(pair.Key);
													// 9 appears both here and as a literal in the
													// message below; keep the two in step.
													decimal maxValue = 9;
													if (value != 0)
													{
														if (tableReader.FieldValueIsGreater<decimal>(pair.Key, maxValue))
														{
															HealthCheckerFeedback.LogTableError("sladlopts", tableReader, string.Format("Field 'sladlopts.so_levels' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field", value, 9), "id", "Id", showWarning);
															showWarning = false;
														}
													}
												}
											}
											break;
										//				
										// 'sladlopts - so_frequency'
										//
										case "so_frequency":
											// so_frequency is checked against a code list rather
											// than a range, and an unknown code is reported as a
											// warning, not an error.
											if (DoCheckRule(HealthCheckerRuleTypes.CodeCheck))
											{
												if (!tableReader.IsDBNull(pair.Key))
												{
													string value = tableReader.GetStringSafe(pair.Key);
													// The accepted codes are also joined into the
													// message, so a bad value is reported with
													// "Recognized codes are 'D, P'".
													string[] validValues = new string[] { "D", "P" };
													// LINQ Contains on a string array uses default
													// string equality, which is ordinal and
													// case-sensitive, so a lowercase "d" is reported as
													// unrecognized.
													if (!validValues.Contains(value))
													{
														HealthCheckerFeedback.LogTableWarning("sladlopts", tableReader, "Unrecognized code '" + value.ToKeyDisplayText() + "' in field 'sladlopts." + pair.Value + "'. Recognized codes are '" + String.Join(", ", validValues) + "'", "id", "Id", showWarning);
														showWarning = false;
													}
												}
											}
											break;
										//				
										// 'sladlopts - so_dldays1'
										//
										case "so_dldays1":
											// so_dldays1 to so_dldays9 share one range, -99 to
											// 999, with the same zero skip as so_levels. For
											// example, -100 and 1000 are reported, while -99, 0
											// and 999 pass.
											if (DoCheckRule(HealthCheckerRuleTypes.MinInclusive))
											{
												if (!tableReader.IsDBNull(pair.Key))
												{
													decimal value = tableReader.GetDecimalSafe(pair.Key);
													// The message below prints the literal -99 rather
													// than minValue, so both must be changed together if
													// the bound moves.
													decimal minValue = -99;
													if (value != 0)
													{
														if (tableReader.FieldValueIsLess<decimal>(pair.Key, minValue))
														{
															HealthCheckerFeedback.LogTableError("sladlopts", tableReader, string.Format("Field 'sladlopts.so_dldays1' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field", value, -99), "id", "Id", showWarning);
															showWarning = false;
														}
													}
												}
											}
											if (DoCheckRule(HealthCheckerRuleTypes.MaxInclusive))
											{
												if (!tableReader.IsDBNull(pair.Key))
												{
													decimal value = tableReader.GetDecimalSafe(pair.Key);
													// The same pairing holds for 999 here and in the
													// maximum message below.
													decimal maxValue = 999;
													if (value != 0)
													{
														if (tableReader.FieldValueIsGreater<decimal>(pair.Key, maxValue))
														{
															HealthCheckerFeedback.LogTableError("sladlopts", tableReader, string.Format("Field 'sladlopts.so_dldays1' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field", value, 999), "id", "Id", showWarning);
															showWarning = false;
														}
													}
												}
											}
											break;
										//				
										// 'sladlopts - so_dldays2'
										//
										case "so_dldays2":
											// Same -99 to 999 range and zero skip as so_dldays1;
											// only the field name in the messages differs.
											if (DoCheckRule(HealthCheckerRuleTypes.MinInclusive))
											{
												if (!tableReader.IsDBNull(pair.Key))
												{
													decimal value = tableReader.GetDecimalSafe(pair.Key);
													decimal minValue = -99;
													if (value != 0)
													{
														if (tableReader.FieldValueIsLess<decimal>(pair.Key, minValue))
														{
															HealthCheckerFeedback.LogTableError("sladlopts", tableReader, string.Format("Field 'sladlopts.so_dldays2' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field", value, -99), "id", "Id", showWarning);
															showWarning = false;
														}
													}
												}
											}
											if (DoCheckRule(HealthCheckerRuleTypes.MaxInclusive))
											{
												if (!tableReader.IsDBNull(pair.Key))
												{
													decimal value = tableReader.GetDecimalSafe(pair.Key);
													decimal maxValue = 999;
													if (value != 0)
													{
														if (tableReader.FieldValueIsGreater<decimal>(pair.Key, maxValue))
														{
															HealthCheckerFeedback.LogTableError("sladlopts", tableReader, string.Format("Field 'sladlopts.so_dldays2' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field", value, 999), "id", "Id", showWarning);
															showWarning = false;
														}
													}
												}
											}
											break;
										//				
										// 'sladlopts - so_dldays3'
										//
										case "so_dldays3":
											// Identical bounds again; keeping all nine day fields
											// on one range means a change to one should normally
											// be copied to the rest.
											if (DoCheckRule(HealthCheckerRuleTypes.MinInclusive))
											{
												if (!tableReader.IsDBNull(pair.Key))
												{
													decimal value = tableReader.GetDecimalSafe(pair.Key);
													decimal minValue = -99;
													if (value != 0)
													{
														if (tableReader.FieldValueIsLess<decimal>(pair.Key, minValue))
														{
															HealthCheckerFeedback.LogTableError("sladlopts", tableReader, string.Format("Field 'sladlopts.so_dldays3' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field", value, -99), "id", "Id", showWarning);
															showWarning = false;
														}
													}
												}
											}
											if (DoCheckRule(HealthCheckerRuleTypes.MaxInclusive))
											{
												if (!tableReader.IsDBNull(pair.Key))
												{
													decimal value = tableReader.GetDecimalSafe(pair.Key);
													decimal maxValue = 999;
													if (value != 0)
													{
														if (tableReader.FieldValueIsGreater<decimal>(pair.Key, maxValue))
														{
															HealthCheckerFeedback.LogTableError("sladlopts", tableReader, string.Format("Field 'sladlopts.so_dldays3' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field", value, 999), "id", "Id", showWarning);
															showWarning = false;
														}
													}
												}
											}
											break;
										//				
										// 'sladlopts - so_dldays4'
										//
										case "so_dldays4":
											if (DoCheckRule(HealthCheckerRuleTypes.MinInclusive))
											{
												if (!tableReader.IsDBNull(pair.Key))
												{
													decimal value = tableReader.GetDecimalSafe(pair.Key);
													decimal minValue = -99;
													if (value != 0)
													{
														if (tableReader.FieldValueIsLess<decimal>(pair.Key, minValue))
														{
															HealthCheckerFeedback.LogTableError("sladlopts", tableReader, string.Format("Field 'sladlopts.so_dldays4' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field", value, -99), "id", "Id", showWarning);
															showWarning = false;
														}
													}
												}
											}
											if (DoCheckRule(HealthCheckerRuleTypes.MaxInclusive))
											{
												if (!tableReader.IsDBNull(pair.Key))
												{
													decimal value = tableReader.GetDecimalSafe(pair.Key);
													decimal maxValue = 999;
													if (value != 0)
													{
														if (tableReader.FieldValueIsGreater<decimal>(pair.Key, maxValue))
														{
															HealthCheckerFeedback.LogTableError("sladlopts", tableReader, string.Format("Field 'sladlopts.so_dldays4' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field", value, 999), "id", "Id", showWarning);
															showWarning = false;
														}
													}
												}
											}
											break;
										//				
										// 'sladlopts - so_dldays5'
										//
										case "so_dldays5":
											// so_dldays5 follows the same pattern, with the
											// minimum and maximum checks each gated by their own
											// rule type.
											if (DoCheckRule(HealthCheckerRuleTypes.MinInclusive))
											{
												if (!tableReader.IsDBNull(pair.Key))
												{
													decimal value = tableReader.GetDecimalSafe(pair.Key);
													decimal minValue = -99;
													if (value != 0)
													{
														if (tableReader.FieldValueIsLess<decimal>(pair.Key, minValue))
														{
															HealthCheckerFeedback.LogTableError("sladlopts", tableReader, string.Format("Field 'sladlopts.so_dldays5' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field", value, -99), "id", "Id", showWarning);
															showWarning = false;
														}
													}
												}
											}
											if (DoCheckRule(HealthCheckerRuleTypes.MaxInclusive))
											{
												if (!tableReader.IsDBNull(pair.Key))
												{
													decimal value = tableReader.GetDecimalSafe(pair.Key);
													decimal maxValue = 999;
													if (value != 0)
													{
														if (tableReader.FieldValueIsGreater<decimal>(pair.Key, maxValue))
														{
															HealthCheckerFeedback.LogTableError("sladlopts", tableReader, string.Format("Field 'sladlopts.so_dldays5' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field", value, 999), "id", "Id", showWarning);
															showWarning = false;
														}
													}
												}
											}
											break;
										//				
										// 'sladlopts - so_dldays6'
										//
										case "so_dldays6":
											if (DoCheckRule(HealthCheckerRuleTypes.MinInclusive))
											{
												if (!tableReader.IsDBNull(pair.Key))
												{
													decimal value = tableReader.GetDecimalSafe(pair.Key);
													decimal minValue = -99;
													if (value != 0)
													{
														if (tableReader.FieldValueIsLess<decimal>(pair.Key, minValue))
														{
															HealthCheckerFeedback.LogTableError("sladlopts", tableReader, string.Format("Field 'sladlopts.so_dldays6' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field", value, -99), "id", "Id", showWarning);
															showWarning = false;
														}
													}
												}
											}
											if (DoCheckRule(HealthCheckerRuleTypes.MaxInclusive))
											{
												if (!tableReader.IsDBNull(pair.Key))
												{
													decimal value = tableReader.GetDecimalSafe(pair.Key);
													decimal maxValue = 999;
													if (value != 0)
													{
														if (tableReader.FieldValueIsGreater<decimal>(pair.Key, maxValue))
														{
															HealthCheckerFeedback.LogTableError("sladlopts", tableReader, string.Format("Field 'sladlopts.so_dldays6' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field", value, 999), "id", "Id", showWarning);
															showWarning = false;
														}
													}
												}
											}
											break;
										//				
										// 'sladlopts - so_dldays7'
										//
										case "so_dldays7":
											// Like the other day fields, a null value skips both
											// the minimum and maximum checks entirely and is never
											// reported here.
											if (DoCheckRule(HealthCheckerRuleTypes.MinInclusive))
											{
												if (!tableReader.IsDBNull(pair.Key))
												{
													decimal value = tableReader.GetDecimalSafe(pair.Key);
													decimal minValue = -99;
													if (value != 0)
													{
														if (tableReader.FieldValueIsLess<decimal>(pair.Key, minValue))
														{
															HealthCheckerFeedback.LogTableError("sladlopts", tableReader, string.Format("Field 'sladlopts.so_dldays7' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field", value, -99), "id", "Id", showWarning);
															showWarning = false;
														}
													}
												}
											}
											if (DoCheckRule(HealthCheckerRuleTypes.MaxInclusive))
											{
												if (!tableReader.IsDBNull(pair.Key))
												{
													decimal value = tableReader.GetDecimalSafe(pair.Key);
													decimal maxValue = 999;
													if (value != 0)
													{
														if (tableReader.FieldValueIsGreater<decimal>(pair.Key, maxValue))
														{
															HealthCheckerFeedback.LogTableError("sladlopts", tableReader, string.Format("Field 'sladlopts.so_dldays7' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field", value, 999), "id", "Id", showWarning);
															showWarning = false;
														}
													}
												}
											}
											break;
										//				
										// 'sladlopts - so_dldays8'
										//
										case "so_dldays8":
											if (DoCheckRule(HealthCheckerRuleTypes.MinInclusive))
											{
												if (!tableReader.IsDBNull(pair.Key))
												{
													decimal value = tableReader.GetDecimalSafe(pair.Key);
													decimal minValue = -99;
													if (value != 0)
													{
														if (tableReader.FieldValueIsLess<decimal>(pair.Key, minValue))
														{
															HealthCheckerFeedback.LogTableError("sladlopts", tableReader, string.Format("Field 'sladlopts.so_dldays8' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field", value, -99), "id", "Id", showWarning);
															showWarning = false;
														}
													}
												}
											}
											if (DoCheckRule(HealthCheckerRuleTypes.MaxInclusive))
											{
												if (!tableReader.IsDBNull(pair.Key))
												{
													decimal value = tableReader.GetDecimalSafe(pair.Key);
													decimal maxValue = 999;
													if (value != 0)
													{
														if (tableReader.FieldValueIsGreater<decimal>(pair.Key, maxValue))
														{
															HealthCheckerFeedback.LogTableError("sladlopts", tableReader, string.Format("Field 'sladlopts.so_dldays8' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field", value, 999), "id", "Id", showWarning);
															showWarning = false;
														}
													}
												}
											}
											break;
										//				
										// 'sladlopts - so_dldays9'
										//
										case "so_dldays9":
											// so_dldays9 is the last of the day fields; its bounds
											// and literals match the eight before it.
											if (DoCheckRule(HealthCheckerRuleTypes.MinInclusive))
											{
												if (!tableReader.IsDBNull(pair.Key))
												{
													decimal value = tableReader.GetDecimalSafe(pair.Key);
													decimal minValue = -99;
													if (value != 0)
													{
														if (tableReader.FieldValueIsLess<decimal>(pair.Key, minValue))
														{
															HealthCheckerFeedback.LogTableError("sladlopts", tableReader, string.Format("Field 'sladlopts.so_dldays9' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field", value, -99), "id", "Id", showWarning);
															showWarning = false;
														}
													}
												}
											}
											if (DoCheckRule(HealthCheckerRuleTypes.MaxInclusive))
											{
												if (!tableReader.IsDBNull(pair.Key))
												{
													decimal value = tableReader.GetDecimalSafe(pair.Key);
													decimal maxValue = 999;
													if (value != 0)
													{
														if (tableReader.FieldValueIsGreater<decimal>(pair.Key, maxValue))
														{
															HealthCheckerFeedback.LogTableError("sladlopts", tableReader, string.Format("Field 'sladlopts.so_dldays9' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field", value, 999), "id", "Id", showWarning);
															showWarning = false;
														}
													}
												}
											}
											break;
										//				
										// 'sladlopts - so_mindebt'
										//
										case "so_mindebt":
											// so_mindebt uses the same -99 to 999 bounds as the
											// day fields, read as a decimal. For example, 500.25
											// passes, 1000.5 is reported as above 999, and a value
											// of 0 is never range-checked.
											if (DoCheckRule(HealthCheckerRuleTypes.MinInclusive))
											{
												if (!tableReader.IsDBNull(pair.Key))
												{
													decimal value = tableReader.GetDecimalSafe(pair.Key);
													decimal minValue = -99;
													if (value != 0)
													{
														if (tableReader.FieldValueIsLess<decimal>(pair.Key, minValue))
														{
															HealthCheckerFeedback.LogTableError("sladlopts", tableReader, string.Format("Field 'sladlopts.so_mindebt' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field", value, -99), "id", "Id", showWarning);
															showWarning = false;
														}
													}
												}
											}
											if (DoCheckRule(HealthCheckerRuleTypes.MaxInclusive))
											{
												if (!tableReader.IsDBNull(pair.Key))
												{
													decimal value = tableReader.GetDecimalSafe(pair.Key);
													decimal maxValue = 999;
													if (value != 0)
													{
														if (tableReader.FieldValueIsGreater<decimal>(pair.Key, maxValue))
														{
															HealthCheckerFeedback.LogTableError("sladlopts", tableReader, string.Format("Field 'sladlopts.so_mindebt' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field", value, 999), "id", "Id", showWarning);
															showWarning = false;
														}
													}
												}
											}
											break;
									}
								}
							}
						}

						// The scan reader is closed before the end time is logged and before the
						// duplicate query opens its own reader.
						tableReader.Close();
						tableReader = null;
					}

					// Log the end time...
					HealthCheckerFeedback.LogEndTime("DHC.Table.sladlopts,Summary,Invalid values");
				}

				// The duplicate stage runs after the scan whether or not the scan ran or found
				// anything, and has its own start and end time entries.
				if (DoCheckRule(HealthCheckerRuleTypes.DuplicateCheck))
				{
					// Log the start time...
					HealthCheckerFeedback.LogStartTime("DHC.Table.sladlopts,Summary,Duplicates");

					// Skipped when the run was cancelled during the scan, during a pre-migration
					// check, or when the table has no id column; the start and end times are still
					// logged around it.
					if (HealthCheckerFeedback.Result.ProcessCancelled == false && this.IsPreMigrationHealthCheck == false && currentFieldNames.Contains("id"))
					{
						// Identify the stage...
						HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

						// The server does the grouping, so only id values that occur more than
						// once come back, one row per value. GROUP BY puts all nulls in one group,
						// so repeated null ids also appear here.
						SqlDataReader tableReader = Database.GetDataReader("SELECT [id], count(*) FROM [sladlopts] GROUP BY [id] HAVING count(*) > 1", "sladlopts");
						if (tableReader != null)
						{
							int progressCounter = 0;
							// Unlike the scan, this loop does not check the cancel flag, so once
							// started it reports every duplicate row the query returns.
							while (tableReader.Read())
							{
								// Only the first duplicate row, and then every 100000th after it,
								// passes true as the last argument, which limits that flag the
								// same way showWarning does in the scan.
								HealthCheckerFeedback.LogTableError("sladlopts", tableReader, "Duplicate values '" + tableReader.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", progressCounter == 0);
								progressCounter++;
								// Resetting to 0 here means the rows at positions 0, 100000,
								// 200000 and so on are the ones that pass true above.
								if (progressCounter == 100000)
									progressCounter = 0;
							}
							tableReader.Close();
							tableReader = null;
						}
					}

					// Log the end time...
					HealthCheckerFeedback.LogEndTime("DHC.Table.sladlopts,Summary,Duplicates");
				}
			}
			// Closes the phase opened at the top of the method, whether or not the table existed.
			HealthCheckerFeedback.LogPhaseEnd();
		}
		#endregion
	}
}
