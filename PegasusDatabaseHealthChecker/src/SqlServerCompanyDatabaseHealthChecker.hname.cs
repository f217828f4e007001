using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
	internal partial class SqlServerCompanyDatabaseHealthChecker : CoreHealthChecker
	{
		#region Table hname
		
		/// <summary>
		/// Checks the integrity of the table hname
		/// </summary>
		private void ValidateTable_hname()
		{
			// Start-up checks
			HealthCheckerFeedback.LogPhaseStart("Table hname", "hname", "Personnel Employees");
			
			// Check that the table exists. If it doesn't then we can't check it so just continue with the next table
			if (Database.DoesTableExist("hname"))
			{
				// Get the names of all fields in the table
				string[] fieldNames = Database.GetAllFieldNames("hname", "");


				// Build a list of checks to perform
				List<string> invalidValuesToCheck = new List<string>();
				// A field is listed only if the rule is enabled and the column exists in this
				// database. Reading a column that is missing would throw on every row.
				if (DoCheckRule(HealthCheckerRuleTypes.InvalidValues) && fieldNames.Contains("id")) invalidValuesToCheck.Add("id");
				if (DoCheckRule(HealthCheckerRuleTypes.InvalidValues) && fieldNames.Contains("hr_depend")) invalidValuesToCheck.Add("hr_depend");
				if (DoCheckRule(HealthCheckerRuleTypes.InvalidValues) && fieldNames.Contains("hr_points")) invalidValuesToCheck.Add("hr_points");
				if (DoCheckRule(HealthCheckerRuleTypes.InvalidValues) && fieldNames.Contains("hr_ccv")) invalidValuesToCheck.Add("hr_ccv");
				if (DoCheckRule(HealthCheckerRuleTypes.InvalidValues) && fieldNames.Contains("hr_cfbv")) invalidValuesToCheck.Add("hr_cfbv");
				if (DoCheckRule(HealthCheckerRuleTypes.InvalidValues) && fieldNames.Contains("hr_tasv")) invalidValuesToCheck.Add("hr_tasv");
				if (DoCheckRule(HealthCheckerRuleTypes.InvalidValues) && fieldNames.Contains("hr_pmv")) invalidValuesToCheck.Add("hr_pmv");
				if (DoCheckRule(HealthCheckerRuleTypes.InvalidValues) && fieldNames.Contains("hr_subsv")) invalidValuesToCheck.Add("hr_subsv");
				if (DoCheckRule(HealthCheckerRuleTypes.InvalidValues) && fieldNames.Contains("hr_edsubv")) invalidValuesToCheck.Add("hr_edsubv");
				if (DoCheckRule(HealthCheckerRuleTypes.InvalidValues) && fieldNames.Contains("hr_telv")) invalidValuesToCheck.Add("hr_telv");
				if (DoCheckRule(HealthCheckerRuleTypes.InvalidValues) && fieldNames.Contains("hr_nursev")) invalidValuesToCheck.Add("hr_nursev");
				if (DoCheckRule(HealthCheckerRuleTypes.InvalidValues) && fieldNames.Contains("hr_vouchv")) invalidValuesToCheck.Add("hr_vouchv");
				if (DoCheckRule(HealthCheckerRuleTypes.InvalidValues) && fieldNames.Contains("hr_bloanv")) invalidValuesToCheck.Add("hr_bloanv");
				if (DoCheckRule(HealthCheckerRuleTypes.InvalidValues) && fieldNames.Contains("hr_relocv")) invalidValuesToCheck.Add("hr_relocv");
				if (DoCheckRule(HealthCheckerRuleTypes.InvalidValues) && fieldNames.Contains("hr_miscv")) invalidValuesToCheck.Add("hr_miscv");
				if (DoCheckRule(HealthCheckerRuleTypes.InvalidValues) && fieldNames.Contains("hr_gcse")) invalidValuesToCheck.Add("hr_gcse");
				if (DoCheckRule(HealthCheckerRuleTypes.InvalidValues) && fieldNames.Contains("hr_olevels")) invalidValuesToCheck.Add("hr_olevels");
				if (DoCheckRule(HealthCheckerRuleTypes.InvalidValues) && fieldNames.Contains("hr_nvqs")) invalidValuesToCheck.Add("hr_nvqs");
				if (DoCheckRule(HealthCheckerRuleTypes.InvalidValues) && fieldNames.Contains("hr_alevels")) invalidValuesToCheck.Add("hr_alevels");
				if (DoCheckRule(HealthCheckerRuleTypes.InvalidValues) && fieldNames.Contains("hr_slevels")) invalidValuesToCheck.Add("hr_slevels");
				if (DoCheckRule(HealthCheckerRuleTypes.InvalidValues) && fieldNames.Contains("hr_oeduc")) invalidValuesToCheck.Add("hr_oeduc");
				if (DoCheckRule(HealthCheckerRuleTypes.InvalidValues) && fieldNames.Contains("hr_holcarr")) invalidValuesToCheck.Add("hr_holcarr");

				// Each entry pairs the column ordinal with its name. The ordinal is used for the
				// typed reads and IsDBNull, and the name is used in messages. The ordinal comes
				// from the field list, so it assumes SELECT * returns the columns in that same
				// order.
				List<KeyValuePair<int, string>> invalidDatesToCheck = new List<KeyValuePair<int, string>>();
				// Date checks need the ordinal for IsDBNull and GetDateTime, which take an index
				// rather than a name.
				if (DoCheckRule(HealthCheckerRuleTypes.InvalidDates) && fieldNames.Contains("datecreated")) invalidDatesToCheck.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datecreated"), "datecreated"));
				if (DoCheckRule(HealthCheckerRuleTypes.InvalidDates) && fieldNames.Contains("datemodified")) invalidDatesToCheck.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datemodified"), "datemodified"));
				if (DoCheckRule(HealthCheckerRuleTypes.InvalidDates) && fieldNames.Contains("hr_chkdte")) invalidDatesToCheck.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("hr_chkdte"), "hr_chkdte"));
				if (DoCheckRule(HealthCheckerRuleTypes.InvalidDates) && fieldNames.Contains("hr_eyetest")) invalidDatesToCheck.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("hr_eyetest"), "hr_eyetest"));
				if (DoCheckRule(HealthCheckerRuleTypes.InvalidDates) && fieldNames.Contains("hr_meddate")) invalidDatesToCheck.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("hr_meddate"), "hr_meddate"));
				if (DoCheckRule(HealthCheckerRuleTypes.InvalidDates) && fieldNames.Contains("hr_sdatef")) invalidDatesToCheck.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("hr_sdatef"), "hr_sdatef"));
				if (DoCheckRule(HealthCheckerRuleTypes.InvalidDates) && fieldNames.Contains("hr_sdatet")) invalidDatesToCheck.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("hr_sdatet"), "hr_sdatet"));
				if (DoCheckRule(HealthCheckerRuleTypes.InvalidDates) && fieldNames.Contains("hr_furthdf")) invalidDatesToCheck.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("hr_furthdf"), "hr_furthdf"));
				if (DoCheckRule(HealthCheckerRuleTypes.InvalidDates) && fieldNames.Contains("hr_furthdt")) invalidDatesToCheck.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("hr_furthdt"), "hr_furthdt"));
				if (DoCheckRule(HealthCheckerRuleTypes.InvalidDates) && fieldNames.Contains("sq_crdate")) invalidDatesToCheck.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("sq_crdate"), "sq_crdate"));
				if (DoCheckRule(HealthCheckerRuleTypes.InvalidDates) && fieldNames.Contains("sq_amdate")) invalidDatesToCheck.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("sq_amdate"), "sq_amdate"));

				// Empty and range checks are collected here without checking the rule flags. Each
				// switch case tests its own rule later, so a column in this list may end up with
				// no check run at all.
				List<KeyValuePair<int, string>> emptyFieldsToCheck = new List<KeyValuePair<int, string>>();
				if (fieldNames.Contains("id")) emptyFieldsToCheck.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("id"), "id"));
				if (fieldNames.Contains("datecreated")) emptyFieldsToCheck.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datecreated"), "datecreated"));
				if (fieldNames.Contains("datemodified")) emptyFieldsToCheck.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datemodified"), "datemodified"));
				if (fieldNames.Contains("state")) emptyFieldsToCheck.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("state"), "state"));
				if (fieldNames.Contains("hr_ref")) emptyFieldsToCheck.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("hr_ref"), "hr_ref"));
				if (fieldNames.Contains("hr_depend")) emptyFieldsToCheck.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("hr_depend"), "hr_depend"));
				if (fieldNames.Contains("hr_points")) emptyFieldsToCheck.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("hr_points"), "hr_points"));
				if (fieldNames.Contains("hr_ccv")) emptyFieldsToCheck.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("hr_ccv"), "hr_ccv"));
				if (fieldNames.Contains("hr_cfbv")) emptyFieldsToCheck.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("hr_cfbv"), "hr_cfbv"));
				if (fieldNames.Contains("hr_tasv")) emptyFieldsToCheck.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("hr_tasv"), "hr_tasv"));
				if (fieldNames.Contains("hr_pmv")) emptyFieldsToCheck.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("hr_pmv"), "hr_pmv"));
				if (fieldNames.Contains("hr_subsv")) emptyFieldsToCheck.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("hr_subsv"), "hr_subsv"));
				if (fieldNames.Contains("hr_edsubv")) emptyFieldsToCheck.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("hr_edsubv"), "hr_edsubv"));
				if (fieldNames.Contains("hr_telv")) emptyFieldsToCheck.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("hr_telv"), "hr_telv"));
				if (fieldNames.Contains("hr_nursev")) emptyFieldsToCheck.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("hr_nursev"), "hr_nursev"));
				if (fieldNames.Contains("hr_vouchv")) emptyFieldsToCheck.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("hr_vouchv"), "hr_vouchv"));
				if (fieldNames.Contains("hr_bloanv")) emptyFieldsToCheck.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("hr_bloanv"), "hr_bloanv"));
				if (fieldNames.Contains("hr_relocv")) emptyFieldsToCheck.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("hr_relocv"), "hr_relocv"));
				if (fieldNames.Contains("hr_miscv")) emptyFieldsToCheck.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("hr_miscv"), "hr_miscv"));
				if (fieldNames.Contains("hr_gcse")) emptyFieldsToCheck.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("hr_gcse"), "hr_gcse"));
				if (fieldNames.Contains("hr_olevels")) emptyFieldsToCheck.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("hr_olevels"), "hr_olevels"));
				if (fieldNames.Contains("hr_nvqs")) emptyFieldsToCheck.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("hr_nvqs"), "hr_nvqs"));
				if (fieldNames.Contains("hr_alevels")) emptyFieldsToCheck.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("hr_alevels"), "hr_alevels"));
				if (fieldNames.Contains("hr_slevels")) emptyFieldsToCheck.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("hr_slevels"), "hr_slevels"));
				if (fieldNames.Contains("hr_oeduc")) emptyFieldsToCheck.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("hr_oeduc"), "hr_oeduc"));
				if (fieldNames.Contains("hr_holcarr")) emptyFieldsToCheck.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("hr_holcarr"), "hr_holcarr"));

				// The table scan is skipped entirely when no value, date or empty-field check
				// applies. This happens when all the rules are disabled or when none of the listed
				// columns exist.
				if (invalidValuesToCheck.Count > 0 || invalidDatesToCheck.Count > 0 || emptyFieldsToCheck.Count > 0)
				{
					// Begin processing invalid values only
					// ==============================================
					HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
					HealthCheckerFeedback.LogStartTime("DHC.Table.hname,Summary,Invalid values");

					// Now read all rows of the table. For valid problems it will be faster to open a reader that reads all rows and performs all checks rather than do a query per check
					SqlDataReader reader = Database.GetDataReader("SELECT * FROM [hname]", "hname", "");
					// A null reader skips the scan but still logs the end time, so the start and
					// end timing entries stay paired.
					if (reader != null)
					{
						// Progress is reported every 100,000 field reads rather than per row,
						// which keeps the feedback log small on large tables.
						int progressCount = 0; // Used to batch log feedback progress
						// Once any error or warning has been logged for this table, this stays
						// false for the rest of the scan. Only the first entry is flagged as the
						// first write for the table.
						bool isFirstWriteForTable = true;
						int batchesDone = 0;
						string fieldValue = string.Empty;

						// Cancellation is tested only between rows, so the row being read always
						// finishes all of its checks first.
						while (!HealthCheckerFeedback.Result.ProcessCancelled && reader.Read())
						{
							// This list is per row. A column that fails on one row is still
							// checked normally on the next.
							List<string> unreadableFields = new List<string>();
							// Check the field values. Only perform checks that should have been added based on the default selected checks, task level selections, and whether the fields exist in the table
							foreach (string fieldName in invalidValuesToCheck)
							{
								// It is possible that reading the database contents and writing it back again into the correct datatype raises this error.
								// We definitely don't want application crashing because of a single record so catch and continue
								try
								{
									// The value is read as a string only to confirm that it can be
									// converted at all. The string itself is overwritten by the
									// next field and is not used after this.
									fieldValue = reader[fieldName].ToString();
								}
								catch (InvalidOperationException ex)
								{
									// This message prefix marks a decimal the provider cannot
									// convert, usually a stored value wider than the column's
									// declared precision. Matching it only changes the wording of
									// the error; both branches log and mark the field unreadable.
									if (ex.Message.StartsWith("The provider could not determine the Decimal value"))
										HealthCheckerFeedback.LogTableError("hname", reader, "Cannot read value from 'hname." + fieldName + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "hr_ref", "Employee Reference", isFirstWriteForTable);
									else
										HealthCheckerFeedback.LogTableError("hname", reader, "Cannot read value from 'hname." + fieldName + "'. Reason: " + ex.Message + ".", "hr_ref", "Employee Reference", isFirstWriteForTable);

									// Fields added here are skipped by the empty and range checks
									// below for this row only, so one bad value is not reported a
									// second time as empty or out of range. The list is rebuilt
									// for every row.
									unreadableFields.Add(fieldName);
									isFirstWriteForTable = false;
								}
								catch(Exception ex)
								{
									HealthCheckerFeedback.LogTableError("hname", reader, "Cannot read value from 'hname." + fieldName + "'. Reason: " + ex.Message + ".", "hr_ref", "Employee Reference", isFirstWriteForTable);
									isFirstWriteForTable = false;
								}

								// This counts field reads, not rows. With all 22 fields present, a
								// batch message appears about every 4,546 rows (100000 / 22). If
								// invalidValuesToCheck is empty, this loop never runs and no batch
								// messages are logged.
								progressCount++;
								if (progressCount == 100000)
								{
									batchesDone++;
									HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", batchesDone));
									progressCount = 0;
								}
							}
							
							foreach (KeyValuePair<int, string> fieldName in invalidDatesToCheck)
							{
								// Only non-null dates earlier than 1899 are reported; 1899 and
								// later pass silently. The date is read again inside the block for
								// formatting.
								if ((reader.IsDBNull(fieldName.Key) == false) && (reader.GetDateTime(fieldName.Key).Year < 1899))
								{
									DateTime date = reader.GetDateTime(fieldName.Key);
									// 1753 is the earliest year the SQL Server datetime type can
									// store. Before it the date is an error, and from 1753 to 1898
									// it is a warning. For example, 1700 gives an error and 1850
									// gives a warning.
									if (date.Year < 1753)
										HealthCheckerFeedback.LogTableError("hname", reader, "Invalid date '" + date.ToString("dd/MM/yyyy") + "' in field '" + fieldName.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
									else
										HealthCheckerFeedback.LogTableWarning("hname", reader, "Suspect date '" + date.ToString("dd/MM/yyyy") + "' in field '" + fieldName.Value + "'. Very old date encountered.", "id", "Unique ID", true);
								}
							}
							
							// We need to work out whether fields in this record were blank because the record is in the Deleted state rather than because the file is corrupted/incorrectly built.
							// We don't want to raise an error for deleted records but allow a warning. For records in the deleted state the save process would have cleared all date and bool fields.
							bool isDeleted = (fieldNames.Contains("state")) && reader["state"].ToString() == "2";

							// Start by identifying whether the current rows state field is indicating that the row is deleted.
							foreach (KeyValuePair<int, string> fieldName in emptyFieldsToCheck)
							{
									// If this column hasn't yet been marked as damaged/unreadable then check it
									if (!unreadableFields.Contains(fieldName.Value))
									{
										// Each case name must match a name added to
										// emptyFieldsToCheck above. A column added there without a
										// case here is silently skipped.
										switch (fieldName.Value)
										{
											
											case "id":
												if (DoCheckRule(HealthCheckerRuleTypes.NullOrEmpty))
												{
													// && binds tighter than ||, so a NULL id is always
													// reported, while an id of zero is reported only
													// when this is not a pre-migration health check.
													if (reader.IsDBNull(fieldName.Key) || reader.GetInt32Safe(fieldName.Key) == 0 && !IsPreMigrationHealthCheck)
													{
														if (isDeleted)
															HealthCheckerFeedback.LogTableWarning("hname", reader, "Field 'hname.id' value is empty but should have a value", "hr_ref", "Employee Reference", isFirstWriteForTable);
														else
															HealthCheckerFeedback.LogTableError("hname", reader, "Field 'hname.id' value is empty but should have a value", "hr_ref", "Employee Reference", isFirstWriteForTable);

														isFirstWriteForTable = false;
													}
												}
											break;
											
											case "datecreated":
												if (DoCheckRule(HealthCheckerRuleTypes.NullOrEmpty))
												{
													// Besides NULL, a date equal to VariantBlankDate
													// also counts as empty.
													if (reader.IsDBNull(fieldName.Key) || reader.GetDateTime(fieldName.Key) == VariantBlankDate)
													{
														if (isDeleted)
															HealthCheckerFeedback.LogTableWarning("hname", reader, "Field 'hname.datecreated' value is empty but should have a value", "hr_ref", "Employee Reference", isFirstWriteForTable);
														else
															HealthCheckerFeedback.LogTableError("hname", reader, "Field 'hname.datecreated' value is empty but should have a value", "hr_ref", "Employee Reference", isFirstWriteForTable);

														isFirstWriteForTable = false;
													}
												}
											break;
											
											case "datemodified":
												if (DoCheckRule(HealthCheckerRuleTypes.NullOrEmpty))
												{
													if (reader.IsDBNull(fieldName.Key) || reader.GetDateTime(fieldName.Key) == VariantBlankDate)
													{
														if (isDeleted)
															HealthCheckerFeedback.LogTableWarning("hname", reader, "Field 'hname.datemodified' value is empty but should have a value", "hr_ref", "Employee Reference", isFirstWriteForTable);
														else
															HealthCheckerFeedback.LogTableError("hname", reader, "Field 'hname.datemodified' value is empty but should have a value", "hr_ref", "Employee Reference", isFirstWriteForTable);

														isFirstWriteForTable = false;
													}
												}
											break;

											case "state":
												if (DoCheckRule(HealthCheckerRuleTypes.NullOrEmpty))
												{
													// A state of zero counts as empty, the same as NULL.
													if (reader.IsDBNull(fieldName.Key) || reader.GetInt16Safe(fieldName.Key) == 0)
													{
														if (isDeleted)
															HealthCheckerFeedback.LogTableWarning("hname", reader, "Field 'hname.state' value is empty but should have a value", "hr_ref", "Employee Reference", isFirstWriteForTable);
														else
															HealthCheckerFeedback.LogTableError("hname", reader, "Field 'hname.state' value is empty but should have a value", "hr_ref", "Employee Reference", isFirstWriteForTable);

														isFirstWriteForTable = false;
													}
												}
											break;
											
											case "hr_ref":
												if (DoCheckRule(HealthCheckerRuleTypes.NullOrEmpty))
												{
													// Only an exact empty string counts as empty here.
													// Whether padding or whitespace is trimmed depends
													// on GetStringSafe.
													if (reader.IsDBNull(fieldName.Key) || reader.GetStringSafe(fieldName.Key) == "")
													{
														if (isDeleted)
															HealthCheckerFeedback.LogTableWarning("hname", reader, "Field 'hname.hr_ref' value is empty but should have a value", "hr_ref", "Employee Reference", isFirstWriteForTable);
														else
															HealthCheckerFeedback.LogTableError("hname", reader, "Field 'hname.hr_ref' value is empty but should have a value", "hr_ref", "Employee Reference", isFirstWriteForTable);

														isFirstWriteForTable = false;
													}
												}
											break;
											
											case "hr_depend":
												if (DoCheckRule(HealthCheckerRuleTypes.NumberTooLow))
												{
													if (!reader.IsDBNull(fieldName.Key))
													{
														// Range checks apply only to non-null values. A
														// value of exactly zero is never reported, even if
														// zero lies outside the range.
														decimal value = reader.GetDecimalSafe(fieldName.Key);
														decimal min = -9;
																											
														// The message and the error level use value, but the
														// comparison itself is made by FieldValueIsLess on
														// the column. For example, with a minimum of -9, a
														// stored -10 is reported and -9 is not.
														if (value != 0 && reader.FieldValueIsLess(fieldName.Key, min))
														{
															HealthCheckerFeedback.LogTableError("hname", reader, "Field 'hname.hr_depend' value '" + value + "' is less than the allowed minimum value '-9' that should be stored in the database field", "hr_ref", "Employee Reference", isFirstWriteForTable);
															isFirstWriteForTable = false;
														}
													}

												}
												if (DoCheckRule(HealthCheckerRuleTypes.NumberTooHigh))
												{
													if (!reader.IsDBNull(fieldName.Key))
													{
														decimal value = reader.GetDecimalSafe(fieldName.Key);
														decimal max = 99;
																											
														// With a maximum of 99, a stored 100 is reported and
														// 99 is accepted.
														if (value != 0 && reader.FieldValueIsGreater(fieldName.Key, max))
														{
															HealthCheckerFeedback.LogTableError("hname", reader, "Field 'hname.hr_depend' value '" + value + "' is greater than the allowed maximum value '99' that should be stored in the database field", "hr_ref", "Employee Reference", isFirstWriteForTable);
															isFirstWriteForTable = false;
														}
													}

												}
											break;
											
											case "hr_points":
												if (DoCheckRule(HealthCheckerRuleTypes.NumberTooLow))
												{
													if (!reader.IsDBNull(fieldName.Key))
													{
														decimal value = reader.GetDecimalSafe(fieldName.Key);
														decimal min = -9;
																											
														if (value != 0 && reader.FieldValueIsLess(fieldName.Key, min))
														{
															HealthCheckerFeedback.LogTableError("hname", reader, "Field 'hname.hr_points' value '" + value + "' is less than the allowed minimum value '-9' that should be stored in the database field", "hr_ref", "Employee Reference", isFirstWriteForTable);
															isFirstWriteForTable = false;
														}
													}

												}
												if (DoCheckRule(HealthCheckerRuleTypes.NumberTooHigh))
												{
													if (!reader.IsDBNull(fieldName.Key))
													{
														decimal value = reader.GetDecimalSafe(fieldName.Key);
														decimal max = 99;
																											
														if (value != 0 && reader.FieldValueIsGreater(fieldName.Key, max))
														{
															HealthCheckerFeedback.LogTableError("hname", reader, "Field 'hname.hr_points' value '" + value + "' is greater than the allowed maximum value '99' that should be stored in the database field", "hr_ref", "Employee Reference", isFirstWriteForTable);
															isFirstWriteForTable = false;
														}
													}

												}
											break;
											
											case "hr_ccv":
												if (DoCheckRule(HealthCheckerRuleTypes.NumberTooLow))
												{
													if (!reader.IsDBNull(fieldName.Key))
													{
														decimal value = reader.GetDecimalSafe(fieldName.Key);
														// Fields with the -999999999 to 9999999999 range
														// raise warnings, not errors. Values outside it are
														// treated as suspect, not impossible.
														decimal min = -999999999;
													
														if (value != 0 && reader.FieldValueIsLess(fieldName.Key, min))
														{
															HealthCheckerFeedback.LogTableWarning("hname", reader, "Field 'hname.hr_ccv' value '" + value + "' is less than the expected minimum value '-999999999' for this field", "hr_ref", "Employee Reference", isFirstWriteForTable);
															isFirstWriteForTable = false;
														}
													}

												}
												if (DoCheckRule(HealthCheckerRuleTypes.NumberTooHigh))
												{
													if (!reader.IsDBNull(fieldName.Key))
													{
														decimal value = reader.GetDecimalSafe(fieldName.Key);
														// This limit has ten digits while the minimum has
														// nine. The messages quote both bounds exactly as
														// they are written here.
														decimal max = 9999999999;
																											
														if (value != 0 && reader.FieldValueIsGreater(fieldName.Key, max))
														{
															HealthCheckerFeedback.LogTableWarning("hname", reader, "Field 'hname.hr_ccv' value '" + value + "' is greater than the expected maximum value '9999999999' for this field", "hr_ref", "Employee Reference", isFirstWriteForTable);
															isFirstWriteForTable = false;
														}
													}

												}
											break;
											
											case "hr_cfbv":
												if (DoCheckRule(HealthCheckerRuleTypes.NumberTooLow))
												{
													if (!reader.IsDBNull(fieldName.Key))
													{
														decimal value = reader.GetDecimalSafe(fieldName.Key);
														decimal min = -999999999;
													
														if (value != 0 && reader.FieldValueIsLess(fieldName.Key, min))
														{
															HealthCheckerFeedback.LogTableWarning("hname", reader, "Field 'hname.hr_cfbv' value '" + value + "' is less than the expected minimum value '-999999999' for this field", "hr_ref", "Employee Reference", isFirstWriteForTable);
															isFirstWriteForTable = false;
														}
													}

												}
												if (DoCheckRule(HealthCheckerRuleTypes.NumberTooHigh))
												{
													if (!reader.IsDBNull(fieldName.Key))
													{
														decimal value = reader.GetDecimalSafe(fieldName.Key);
														decimal max = 9999999999;
																											
														if (value != 0 && reader.FieldValueIsGreater(fieldName.Key, max))
														{
															HealthCheckerFeedback.LogTableWarning("hname", reader, "Field 'hname.hr_cfbv' value '" + value + "' is greater than the expected maximum value '9999999999' for this field", "hr_ref", "Employee Reference", isFirstWriteForTable);
															isFirstWriteForTable = false;
														}
													}

												}
											break;
											
											case "hr_tasv":
												if (DoCheckRule(HealthCheckerRuleTypes.NumberTooLow))
												{
													if (!reader.IsDBNull(fieldName.Key))
													{
														decimal value = reader.GetDecimalSafe(fieldName.Key);
														decimal min = -999999999;
													
														if (value != 0 && reader.FieldValueIsLess(fieldName.Key, min))
														{
															HealthCheckerFeedback.LogTableWarning("hname", reader, "Field 'hname.hr_tasv' value '" + value + "' is less than the expected minimum value '-999999999' for this field", "hr_ref", "Employee Reference", isFirstWriteForTable);
															isFirstWriteForTable = false;
														}
													}

												}
												if (DoCheckRule(HealthCheckerRuleTypes.NumberTooHigh))
												{
													if (!reader.IsDBNull(fieldName.Key))
													{
														decimal value = reader.GetDecimalSafe(fieldName.Key);
														decimal max = 9999999999;
																											
														if (value != 0 && reader.FieldValueIsGreater(fieldName.Key, max))
														{
															HealthCheckerFeedback.LogTableWarning("hname", reader, "Field 'hname.hr_tasv' value '" + value + "' is greater than the expected maximum value '9999999999' for this field", "hr_ref", "Employee Reference", isFirstWriteForTable);
															isFirstWriteForTable = false;
														}
													}

												}
											break;
											
											case "hr_pmv":
												if (DoCheckRule(HealthCheckerRuleTypes.NumberTooLow))
												{
													if (!reader.IsDBNull(fieldName.Key))
													{
														decimal value = reader.GetDecimalSafe(fieldName.Key);
														decimal min = -999999999;
													
														if (value != 0 && reader.FieldValueIsLess(fieldName.Key, min))
														{
															HealthCheckerFeedback.LogTableWarning("hname", reader, "Field 'hname.hr_pmv' value '" + value + "' is less than the expected minimum value '-999999999' for this field", "hr_ref", "Employee Reference", isFirstWriteForTable);
															isFirstWriteForTable = false;
														}
													}

												}
												if (DoCheckRule(HealthCheckerRuleTypes.NumberTooHigh))
												{
													if (!reader.IsDBNull(fieldName.Key))
													{
														decimal value = reader.GetDecimalSafe(fieldName.Key);
														decimal max = 9999999999;
																											
														if (value != 0 && reader.FieldValueIsGreater(fieldName.Key, max))
														{
															HealthCheckerFeedback.LogTableWarning("hname", reader, "Field 'hname.hr_pmv' value '" + value + "' is greater than the expected maximum value '9999999999' for this field", "hr_ref", "Employee Reference", isFirstWriteForTable);
															isFirstWriteForTable = false;
														}
													}

												}
											break;
											
											case "hr_subsv":
												if (DoCheckRule(HealthCheckerRuleTypes.NumberTooLow))
												{
													if (!reader.IsDBNull(fieldName.Key))
													{
														decimal value = reader.GetDecimalSafe(fieldName.Key);
														decimal min = -999999999;
													
														if (value != 0 && reader.FieldValueIsLess(fieldName.Key, min))
														{
															HealthCheckerFeedback.LogTableWarning("hname", reader, "Field 'hname.hr_subsv' value '" + value + "' is less than the expected minimum value '-999999999' for this field", "hr_ref", "Employee Reference", isFirstWriteForTable);
															isFirstWriteForTable = false;
														}
													}

												}
												if (DoCheckRule(HealthCheckerRuleTypes.NumberTooHigh))
												{
													if (!reader.IsDBNull(fieldName.Key))
													{
														decimal value = reader.GetDecimalSafe(fieldName.Key);
														decimal max = 9999999999;
																											
														if (value != 0 && reader.FieldValueIsGreater(fieldName.Key, max))
														{
															HealthCheckerFeedback.LogTableWarning("hname", reader, "Field 'hname.hr_subsv' value '" + value + "' is greater than the expected maximum value '9999999999' for this field", "hr_ref", "Employee Reference", isFirstWriteForTable);
															isFirstWriteForTable = false;
														}
													}

												}
											break;
											
											case "hr_edsubv":
												if (DoCheckRule(HealthCheckerRuleTypes.NumberTooLow))
												{
													if (!reader.IsDBNull(fieldName.Key))
													{
														decimal value = reader.GetDecimalSafe(fieldName.Key);
														decimal min = -999999999;
													
														if (value != 0 && reader.FieldValueIsLess(fieldName.Key, min))
														{
															HealthCheckerFeedback.LogTableWarning("hname", reader, "Field 'hname.hr_edsubv' value '" + value + "' is less than the expected minimum value '-999999999' for this field", "hr_ref", "Employee Reference", isFirstWriteForTable);
															isFirstWriteForTable = false;
														}
													}

												}
												if (DoCheckRule(HealthCheckerRuleTypes.NumberTooHigh))
												{
													if (!reader.IsDBNull(fieldName.Key))
													{
														decimal value = reader.GetDecimalSafe(fieldName.Key);
														decimal max = 9999999999;
																											
														if (value != 0 && reader.FieldValueIsGreater(fieldName.Key, max))
														{
															HealthCheckerFeedback.LogTableWarning("hname", reader, "Field 'hname.hr_edsubv' value '" + value + "' is greater than the expected maximum value '9999999999' for this field", "hr_ref", "Employee Reference", isFirstWriteForTable);
															isFirstWriteForTable = false;
														}
													}

												}
											break;
											
											case "hr_telv":
												if (DoCheckRule(HealthCheckerRuleTypes.NumberTooLow))
												{
													if (!reader.IsDBNull(fieldName.Key))
													{
														decimal value = reader.GetDecimalSafe(fieldName.Key);
														decimal min = -999999999;
													
														if (value != 0 && reader.FieldValueIsLess(fieldName.Key, min))
														{
															HealthCheckerFeedback.LogTableWarning("hname", reader, "Field 'hname.hr_telv' value '" + value + "' is less than the expected minimum value '-999999999' for this field", "hr_ref", "Employee Reference", isFirstWriteForTable);
															isFirstWriteForTable = false;
														}
													}

												}
												if (DoCheckRule(HealthCheckerRuleTypes.NumberTooHigh))
												{
													if (!reader.IsDBNull(fieldName.Key))
													{
														decimal value = reader.GetDecimalSafe(fieldName.Key);
														decimal max = 9999999999;
																											
														if (value != 0 && reader.FieldValueIsGreater(fieldName.Key, max))
														{
															HealthCheckerFeedback.LogTableWarning("hname", reader, "Field 'hname.hr_telv' value '" + value + "' is greater than the expected maximum value '9999999999' for this field", "hr_ref", "Employee Reference", isFirstWriteForTable);
															isFirstWriteForTable = false;
														}
													}

												}
											break;
											
											case "hr_nursev":
												if (DoCheckRule(HealthCheckerRuleTypes.NumberTooLow))
												{
													if (!reader.IsDBNull(fieldName.Key))
													{
														decimal value = reader.GetDecimalSafe(fieldName.Key);
														decimal min = -999999999;
													
														if (value != 0 && reader.FieldValueIsLess(fieldName.Key, min))
														{
															HealthCheckerFeedback.LogTableWarning("hname", reader, "Field 'hname.hr_nursev' value '" + value + "' is less than the expected minimum value '-999999999' for this field", "hr_ref", "Employee Reference", isFirstWriteForTable);
															isFirstWriteForTable = false;
														}
													}

												}
												if (DoCheckRule(HealthCheckerRuleTypes.NumberTooHigh))
												{
													if (!reader.IsDBNull(fieldName.Key))
													{
														decimal value = reader.GetDecimalSafe(fieldName.Key);
														decimal max = 9999999999;
																											
														if (value != 0 && reader.FieldValueIsGreater(fieldName.Key, max))
														{
															HealthCheckerFeedback.LogTableWarning("hname", reader, "Field 'hname.hr_nursev' value '" + value + "' is greater than the expected maximum value '9999999999' for this field", "hr_ref", "Employee Reference", isFirstWriteForTable);
															isFirstWriteForTable = false;
														}
													}

												}
											break;
											
											case "hr_vouchv":
												if (DoCheckRule(HealthCheckerRuleTypes.NumberTooLow))
												{
													if (!reader.IsDBNull(fieldName.Key))
													{
														decimal value = reader.GetDecimalSafe(fieldName.Key);
														decimal min = -999999999;
													
														if (value != 0 && reader.FieldValueIsLess(fieldName.Key, min))
														{
															HealthCheckerFeedback.LogTableWarning("hname", reader, "Field 'hname.hr_vouchv' value '" + value + "' is less than the expected minimum value '-999999999' for this field", "hr_ref", "Employee Reference", isFirstWriteForTable);
															isFirstWriteForTable = false;
														}
													}

												}
												if (DoCheckRule(HealthCheckerRuleTypes.NumberTooHigh))
												{
													if (!reader.IsDBNull(fieldName.Key))
													{
														decimal value = reader.GetDecimalSafe(fieldName.Key);
														decimal max = 9999999999;
																											
														if (value != 0 && reader.FieldValueIsGreater(fieldName.Key, max))
														{
															HealthCheckerFeedback.LogTableWarning("hname", reader, "Field 'hname.hr_vouchv' value '" + value + "' is greater than the expected maximum value '9999999999' for this field", "hr_ref", "Employee Reference", isFirstWriteForTable);
															isFirstWriteForTable = false;
														}
													}

												}
											break;
											
											case "hr_bloanv":
												if (DoCheckRule(HealthCheckerRuleTypes.NumberTooLow))
												{
													if (!reader.IsDBNull(fieldName.Key))
													{
														decimal value = reader.GetDecimalSafe(fieldName.Key);
														decimal min = -999999999;
													
														if (value != 0 && reader.FieldValueIsLess(fieldName.Key, min))
														{
															HealthCheckerFeedback.LogTableWarning("hname", reader, "Field 'hname.hr_bloanv' value '" + value + "' is less than the expected minimum value '-999999999' for this field", "hr_ref", "Employee Reference", isFirstWriteForTable);
															isFirstWriteForTable = false;
														}
													}

												}
												if (DoCheckRule(HealthCheckerRuleTypes.NumberTooHigh))
												{
													if (!reader.IsDBNull(fieldName.Key))
													{
														decimal value = reader.GetDecimalSafe(fieldName.Key);
														decimal max = 9999999999;
																											
														if (value != 0 && reader.FieldValueIsGreater(fieldName.Key, max))
														{
															HealthCheckerFeedback.LogTableWarning("hname", reader, "Field 'hname.hr_bloanv' value '" + value + "' is greater than the expected maximum value '9999999999' for this field", "hr_ref", "Employee Reference", isFirstWriteForTable);
															isFirstWriteForTable = false;
														}
													}

												}
											break;
											
											case "hr_relocv":
												if (DoCheckRule(HealthCheckerRuleTypes.NumberTooLow))
												{
													if (!reader.IsDBNull(fieldName.Key))
													{
														decimal value = reader.GetDecimalSafe(fieldName.Key);
														decimal min = -999999999;
													
														if (value != 0 && reader.FieldValueIsLess(fieldName.Key, min))
														{
															HealthCheckerFeedback.LogTableWarning("hname", reader, "Field 'hname.hr_relocv' value '" + value + "' is less than the expected minimum value '-999999999' for this field", "hr_ref", "Employee Reference", isFirstWriteForTable);
															isFirstWriteForTable = false;
														}
													}

												}
												if (DoCheckRule(HealthCheckerRuleTypes.NumberTooHigh))
												{
													if (!reader.IsDBNull(fieldName.Key))
													{
														decimal value = reader.GetDecimalSafe(fieldName.Key);
														decimal max = 9999999999;
																											
														if (value != 0 && reader.FieldValueIsGreater(fieldName.Key, max))
														{
															HealthCheckerFeedback.LogTableWarning("hname", reader, "Field 'hname.hr_relocv' value '" + value + "' is greater than the expected maximum value '9999999999' for this field", "hr_ref", "Employee Reference", isFirstWriteForTable);
															isFirstWriteForTable = false;
														}
													}

												}
											break;
											
											case "hr_miscv":
												if (DoCheckRule(HealthCheckerRuleTypes.NumberTooLow))
												{
													if (!reader.IsDBNull(fieldName.Key))
													{
														decimal value = reader.GetDecimalSafe(fieldName.Key);
														decimal min = -999999999;
													
														if (value != 0 && reader.FieldValueIsLess(fieldName.Key, min))
														{
															HealthCheckerFeedback.LogTableWarning("hname", reader, "Field 'hname.hr_miscv' value '" + value + "' is less than the expected minimum value '-999999999' for this field", "hr_ref", "Employee Reference", isFirstWriteForTable);
															isFirstWriteForTable = false;
														}
													}

												}
												if (DoCheckRule(HealthCheckerRuleTypes.NumberTooHigh))
												{
													if (!reader.IsDBNull(fieldName.Key))
													{
														decimal value = reader.GetDecimalSafe(fieldName.Key);
														decimal max = 9999999999;
																											
														if (value != 0 && reader.FieldValueIsGreater(fieldName.Key, max))
														{
															HealthCheckerFeedback.LogTableWarning("hname", reader, "Field 'hname.hr_miscv' value '" + value + "' is greater than the expected maximum value '9999999999' for this field", "hr_ref", "Employee Reference", isFirstWriteForTable);
															isFirstWriteForTable = false;
														}
													}

												}
											break;
											
											case "hr_gcse":
												if (DoCheckRule(HealthCheckerRuleTypes.NumberTooLow))
												{
													if (!reader.IsDBNull(fieldName.Key))
													{
														decimal value = reader.GetDecimalSafe(fieldName.Key);
														// The -9 to 99 ranges on these count fields raise
														// errors, while the wide monetary-style ranges above
														// raise warnings.
														decimal min = -9;
																											
														if (value != 0 && reader.FieldValueIsLess(fieldName.Key, min))
														{
															HealthCheckerFeedback.LogTableError("hname", reader, "Field 'hname.hr_gcse' value '" + value + "' is less than the allowed minimum value '-9' that should be stored in the database field", "hr_ref", "Employee Reference", isFirstWriteForTable);
															isFirstWriteForTable = false;
														}
													}

												}
												if (DoCheckRule(HealthCheckerRuleTypes.NumberTooHigh))
												{
													if (!reader.IsDBNull(fieldName.Key))
													{
														decimal value = reader.GetDecimalSafe(fieldName.Key);
														decimal max = 99;
																											
														if (value != 0 && reader.FieldValueIsGreater(fieldName.Key, max))
														{
															HealthCheckerFeedback.LogTableError("hname", reader, "Field 'hname.hr_gcse' value '" + value + "' is greater than the allowed maximum value '99' that should be stored in the database field", "hr_ref", "Employee Reference", isFirstWriteForTable);
															isFirstWriteForTable = false;
														}
													}

												}
											break;
											
											case "hr_olevels":
												if (DoCheckRule(HealthCheckerRuleTypes.NumberTooLow))
												{
													if (!reader.IsDBNull(fieldName.Key))
													{
														decimal value = reader.GetDecimalSafe(fieldName.Key);
														decimal min = -9;
																											
														if (value != 0 && reader.FieldValueIsLess(fieldName.Key, min))
														{
															HealthCheckerFeedback.LogTableError("hname", reader, "Field 'hname.hr_olevels' value '" + value + "' is less than the allowed minimum value '-9' that should be stored in the database field", "hr_ref", "Employee Reference", isFirstWriteForTable);
															isFirstWriteForTable = false;
														}
													}

												}
												if (DoCheckRule(HealthCheckerRuleTypes.NumberTooHigh))
												{
													if (!reader.IsDBNull(fieldName.Key))
													{
														decimal value = reader.GetDecimalSafe(fieldName.Key);
														decimal max = 99;
																											
														if (value != 0 && reader.FieldValueIsGreater(fieldName.Key, max))
														{
															HealthCheckerFeedback.LogTableError("hname", reader, "Field 'hname.hr_olevels' value '" + value + "' is greater than the allowed maximum value '99' that should be stored in the database field", "hr_ref", "Employee Reference", isFirstWriteForTable);
															isFirstWriteForTable = false;
														}
													}

												}
											break;
											
											case "hr_nvqs":
												if (DoCheckRule(HealthCheckerRuleTypes.NumberTooLow))
												{
													if (!reader.IsDBNull(fieldName.Key))
													{
														decimal value = reader.GetDecimalSafe(fieldName.Key);
														decimal min = -9;
																											
														if (value != 0 && reader.FieldValueIsLess(fieldName.Key, min))
														{
															HealthCheckerFeedback.LogTableError("hname", reader, "Field 'hname.hr_nvqs' value '" + value + "' is less than the allowed minimum value '-9' that should be stored in the database field", "hr_ref", "Employee Reference", isFirstWriteForTable);
															isFirstWriteForTable = false;
														}
													}

												}
												if (DoCheckRule(HealthCheckerRuleTypes.NumberTooHigh))
												{
													if (!reader.IsDBNull(fieldName.Key))
													{
														decimal value = reader.GetDecimalSafe(fieldName.Key);
														decimal max = 99;
																											
														if (value != 0 && reader.FieldValueIsGreater(fieldName.Key, max))
														{
															HealthCheckerFeedback.LogTableError("hname", reader, "Field 'hname.hr_nvqs' value '" + value + "' is greater than the allowed maximum value '99' that should be stored in the database field", "hr_ref", "Employee Reference", isFirstWriteForTable);
															isFirstWriteForTable = false;
														}
													}

												}
											break;
											
											case "hr_alevels":
												if (DoCheckRule(HealthCheckerRuleTypes.NumberTooLow))
												{
													if (!reader.IsDBNull(fieldName.Key))
													{
														decimal value = reader.GetDecimalSafe(fieldName.Key);
														decimal min = -9;
																											
														if (value != 0 && reader.FieldValueIsLess(fieldName.Key, min))
														{
															HealthCheckerFeedback.LogTableError("hname", reader, "Field 'hname.hr_alevels' value '" + value + "' is less than the allowed minimum value '-9' that should be stored in the database field", "hr_ref", "Employee Reference", isFirstWriteForTable);
															isFirstWriteForTable = false;
														}
													}

												}
												if (DoCheckRule(HealthCheckerRuleTypes.NumberTooHigh))
												{
													if (!reader.IsDBNull(fieldName.Key))
													{
														decimal value = reader.GetDecimalSafe(fieldName.Key);
														decimal max = 99;
																											
														if (value != 0 && reader.FieldValueIsGreater(fieldName.Key, max))
														{
															HealthCheckerFeedback.LogTableError("hname", reader, "Field 'hname.hr_alevels' value '" + value + "' is greater than the allowed maximum value '99' that should be stored in the database field", "hr_ref", "Employee Reference", isFirstWriteForTable);
															isFirstWriteForTable = false;
														}
													}

												}
											break;
											
											case "hr_slevels":
												if (DoCheckRule(HealthCheckerRuleTypes.NumberTooLow))
												{
													if (!reader.IsDBNull(fieldName.Key))
													{
														decimal value = reader.GetDecimalSafe(fieldName.Key);
														decimal min = -9;
																											
														if (value != 0 && reader.FieldValueIsLess(fieldName.Key, min))
														{
															HealthCheckerFeedback.LogTableError("hname", reader, "Field 'hname.hr_slevels' value '" + value + "' is less than the allowed minimum value '-9' that should be stored in the database field", "hr_ref", "Employee Reference", isFirstWriteForTable);
															isFirstWriteForTable = false;
														}
													}

												}
												if (DoCheckRule(HealthCheckerRuleTypes.NumberTooHigh))
												{
													if (!reader.IsDBNull(fieldName.Key))
													{
														decimal value = reader.GetDecimalSafe(fieldName.Key);
														decimal max = 99;
																											
														if (value != 0 && reader.FieldValueIsGreater(fieldName.Key, max))
														{
															HealthCheckerFeedback.LogTableError("hname", reader, "Field 'hname.hr_slevels' value '" + value + "' is greater than the allowed maximum value '99' that should be stored in the database field", "hr_ref", "Employee Reference", isFirstWriteForTable);
															isFirstWriteForTable = false;
														}
													}

												}
											break;
											
											case "hr_oeduc":
												if (DoCheckRule(HealthCheckerRuleTypes.NumberTooLow))
												{
													if (!reader.IsDBNull(fieldName.Key))
													{
														decimal value = reader.GetDecimalSafe(fieldName.Key);
														decimal min = -9;
																											
														if (value != 0 && reader.FieldValueIsLess(fieldName.Key, min))
														{
															HealthCheckerFeedback.LogTableError("hname", reader, "Field 'hname.hr_oeduc' value '" + value + "' is less than the allowed minimum value '-9' that should be stored in the database field", "hr_ref", "Employee Reference", isFirstWriteForTable);
															isFirstWriteForTable = false;
														}
													}

												}
												if (DoCheckRule(HealthCheckerRuleTypes.NumberTooHigh))
												{
													if (!reader.IsDBNull(fieldName.Key))
													{
														decimal value = reader.GetDecimalSafe(fieldName.Key);
														decimal max = 99;
																											
														if (value != 0 && reader.FieldValueIsGreater(fieldName.Key, max))
														{
															HealthCheckerFeedback.LogTableError("hname", reader, "Field 'hname.hr_oeduc' value '" + value + "' is greater than the allowed maximum value '99' that should be stored in the database field", "hr_ref", "Employee Reference", isFirstWriteForTable);
															isFirstWriteForTable = false;
														}
													}

												}
											break;
											
											case "hr_holcarr":
												if (DoCheckRule(HealthCheckerRuleTypes.NumberTooLow))
												{
													if (!reader.IsDBNull(fieldName.Key))
													{
														decimal value = reader.GetDecimalSafe(fieldName.Key);
														// hr_holcarr has its own range, -9999 to 99999, and
														// a breach is reported as a warning.
														decimal min = -9999;
													
														if (value != 0 && reader.FieldValueIsLess(fieldName.Key, min))
														{
															HealthCheckerFeedback.LogTableWarning("hname", reader, "Field 'hname.hr_holcarr' value '" + value + "' is less than the expected minimum value '-9999' for this field", "hr_ref", "Employee Reference", isFirstWriteForTable);
															isFirstWriteForTable = false;
														}
													}

												}
												if (DoCheckRule(HealthCheckerRuleTypes.NumberTooHigh))
												{
													if (!reader.IsDBNull(fieldName.Key))
													{
														decimal value = reader.GetDecimalSafe(fieldName.Key);
														decimal max = 99999;
																											
														if (value != 0 && reader.FieldValueIsGreater(fieldName.Key, max))
														{
															HealthCheckerFeedback.LogTableWarning("hname", reader, "Field 'hname.hr_holcarr' value '" + value + "' is greater than the expected maximum value '99999' for this field", "hr_ref", "Employee Reference", isFirstWriteForTable);
															isFirstWriteForTable = false;
														}
													}

												}
											break;
											
										}
									
									}
							
							}


						}
						// The reader is closed before the next query opens another reader. This
						// matters when the connection does not allow more than one active result
						// set.
						reader.Close();
						reader = null;
					}

					// The end time is logged whether the scan ran to completion, was cancelled, or
					// got no reader, matching the start time logged above.
					HealthCheckerFeedback.LogEndTime("DHC.Table.hname,Summary,Invalid values");
				}
				
				
				
				// Now check for duplicates of a field that is supposed to have unique values
				if (DoCheckRule(HealthCheckerRuleTypes.Duplicates))
				{
					// One timing entry covers both the hr_ref and the id duplicate queries.
					HealthCheckerFeedback.LogStartTime("DHC.Table.hname,Summary,Duplicates");

					// Cancellation is checked before each query, so a cancelled run skips any
					// query that has not started yet. Rows from a query that is already running
					// are still read to the end.
					if (!HealthCheckerFeedback.Result.ProcessCancelled && fieldNames.Contains("hr_ref")) // Duplicate values
					{
						HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
						// Only key values that occur more than once are returned, so each
						// duplicated value is reported once, not once per copy. NULL keys are
						// grouped together, so several NULL hr_ref rows show up as one duplicate
						// group.
						SqlDataReader reader = Database.GetDataReader("SELECT [hr_ref], count(*) FROM [hname] GROUP BY [hr_ref] HAVING count(*) > 1", "hname", "");
						if (reader != null)
						{
							// An int is used instead of a bool so the first-write flag comes back
							// every 100,000 rows. For example, rows 1 and 100,001 are flagged as
							// first writes.
							int isFirstWriteForTable = 0; // 0 = Yes
							// This loop does not check for cancellation. Once the query has
							// started, every duplicate group is logged.
							while (reader.Read())
							{
								HealthCheckerFeedback.LogTableError("hname", reader, "Duplicate values '" + reader.GetExpression("hr_ref") + "' found in 'hr_ref'. This should be unique.", "hr_ref", "Employee Reference", isFirstWriteForTable == 0);
								isFirstWriteForTable++;

								// Resetting at 100,000 turns the counter back to zero, and the
								// next entry is marked as a first write again.
								if (isFirstWriteForTable == 100000)
									isFirstWriteForTable = 0;
							}
							reader.Close();
							reader = null;
						}

						
					}
					
					// The id uniqueness check is skipped for pre-migration health checks, just as
					// a zero id is not reported in that mode.
					if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && fieldNames.Contains("id")) // Duplicate values
					{
						HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
						// Duplicates here are reported under the "Unique ID" label, while hr_ref
						// duplicates use "Employee Reference".
						SqlDataReader reader = Database.GetDataReader("SELECT [id], count(*) FROM [hname] GROUP BY [id] HAVING count(*) > 1", "hname", "");
						if (reader != null)
						{
							int isFirstWriteForTable = 0; // 0 = Yes
							while (reader.Read())
							{
								HealthCheckerFeedback.LogTableError("hname", reader, "Duplicate values '" + reader.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Unique ID", isFirstWriteForTable == 0);
								isFirstWriteForTable++;

								if (isFirstWriteForTable == 100000)
									isFirstWriteForTable = 0;
							}
							reader.Close();
							reader = null;
						}

						
					}
					
					
					
					HealthCheckerFeedback.LogEndTime("DHC.Table.hname,Summary,Duplicates");
				}
				
				// The orphan checks run only when the child column exists and, further down, only
				// when the parent key column exists too. Either one being absent skips that check
				// without an error.
				if (DoCheckRule(HealthCheckerRuleTypes.OrphanedRecords))
				{
					
					
					
					if (!HealthCheckerFeedback.Result.ProcessCancelled && fieldNames.Contains("hr_ethnico"))
					{
						
						// The start and end times are logged only when hr_ethnico exists. When the
						// parent key column is missing, the pair is still logged with no query
						// run.
						HealthCheckerFeedback.LogStartTime("DHC.Table.hname,hethnc,Orphans");
						HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
						
						
						// The second argument names the child table that is asking for the
						// parent's fields. The parent fields are checked for the key column before
						// the join is built.
						string[] parentFieldNames = Database.GetAllFieldNames("hethnc", "hname");

						if (parentFieldNames.Contains("he_code"))
						{

							// The LEFT JOIN with parent.[he_code] IS NULL keeps child rows that
							// have no matching parent. Rows whose hr_ethnico is blank are
							// excluded. Rows where it is NULL are excluded as well, because NULL
							// <> '' is not true in SQL.
							SqlDataReader reader = Database.GetDataReader("SELECT child.* FROM [hname] child LEFT OUTER JOIN [hethnc] parent on child.[hr_ethnico] = parent.[he_code] where parent.[he_code] is null and (child.[hr_ethnico] <> '') ", "hname", "");
							if (reader != null)
							{
								int isFirstWriteForTable = 0; // 0 = Yes
								while (reader.Read())
								{
									// The whole child row is selected, so the error can show the
									// row's hr_ref even though the foreign key is hr_ethnico.
									HealthCheckerFeedback.LogTableError("hname", reader, "Referential integrity issue. No matching record can be found in 'hethnc' for foreign key '" + reader["hr_ethnico"].ToKeyDisplayText() + "'", "hr_ref", "Employee Reference", isFirstWriteForTable == 0);
									isFirstWriteForTable++;

									if (isFirstWriteForTable == 100000)
										isFirstWriteForTable = 0;
								}
								reader.Close();
								reader = null;
							}
						}
						HealthCheckerFeedback.LogEndTime("DHC.Table.hname,hethnc,Orphans");
					}
					
					
					if (!HealthCheckerFeedback.Result.ProcessCancelled && fieldNames.Contains("hr_marital"))
					{
						
						HealthCheckerFeedback.LogStartTime("DHC.Table.hname,hmarrd,Orphans");
						HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
						
						
						string[] parentFieldNames = Database.GetAllFieldNames("hmarrd", "hname");

						// hy_code is the key column in hmarrd that hr_marital is matched against.
						if (parentFieldNames.Contains("hy_code"))
						{

							// This uses the same anti-join pattern as the ethnicity check. A blank
							// or NULL hr_marital is not treated as an orphan.
							SqlDataReader reader = Database.GetDataReader("SELECT child.* FROM [hname] child LEFT OUTER JOIN [hmarrd] parent on child.[hr_marital] = parent.[hy_code] where parent.[hy_code] is null and (child.[hr_marital] <> '') ", "hname", "");
							if (reader != null)
							{
								int isFirstWriteForTable = 0; // 0 = Yes
								while (reader.Read())
								{
									// The foreign key text is taken from the child row, because
									// the parent columns are NULL on every row returned by the
									// query.
									HealthCheckerFeedback.LogTableError("hname", reader, "Referential integrity issue. No matching record can be found in 'hmarrd' for foreign key '" + reader["hr_marital"].ToKeyDisplayText() + "'", "hr_ref", "Employee Reference", isFirstWriteForTable == 0);
									isFirstWriteForTable++;

									if (isFirstWriteForTable == 100000)
										isFirstWriteForTable = 0;
								}
								reader.Close();
								reader = null;
							}
						}
						HealthCheckerFeedback.LogEndTime("DHC.Table.hname,hmarrd,Orphans");
					}
					
					// This end-time key has no matching start entry in this method. The per-parent
					// orphan timings above are paired separately.
					HealthCheckerFeedback.LogEndTime("DHC.Table.hname,Orphans");
				}
			}
			// Last step is always to end the phase
			HealthCheckerFeedback.LogPhaseEnd();
		}
		#endregion
		
	}
}
