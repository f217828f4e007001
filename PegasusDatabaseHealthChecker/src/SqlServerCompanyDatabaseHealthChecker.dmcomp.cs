/*
 * Checks the dmcomp table of a SQL Server company database and reports problems through
 * HealthCheckerFeedback, all inside one phase opened by LogPhaseStart and closed by LogPhaseEnd.
 * When the table exists, its column names are read once and drive three lists of columns to check,
 * each holding only columns that are present. A single SELECT * pass then tests each row for
 * unreadable values, very old dates, empty key fields and out-of-range amounts. After that,
 * grouped queries look for repeated compid, id and comp_no values, and outer-join queries look for
 * ind_cat, oth_cat and referred codes with no parent row, with the cancellation flag on
 * HealthCheckerFeedback.Result tested before each of those queries.
 */
using System;
using System.Collections.Generic;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using System.Data;
using System.Data.SqlClient;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;
using System.Linq;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{

internal partial class SqlServerCompanyDatabaseHealthChecker : CoreHealthChecker
{

	/// <summary>
	/// Runs the stages in a fixed order: row values, then duplicates, then orphans. Each stage has
	/// its own DoCheckRule switches, so turning off one rule type leaves the other stages running.
	/// </summary>
	private void ValidateTable_dmcomp()
	{
		HealthCheckerFeedback.LogPhaseStart("Table dmcomp", "dmcomp", "Company Details");

		// Does the 'dmcomp' table exist in database?
		bool tableExists = Database.DoesTableExist("dmcomp");
		// Every check depends on the column list read next, so a missing table goes straight to
		// LogPhaseEnd and logs nothing else.
		if (tableExists)
		{
			// Get list of all fields in 'dmcomp'
			string[] allDatabaseFields = Database.GetAllFieldNames("dmcomp", "");

			#region List of mandatory and non-mandatory fields in 'dmcomp'
			// List of mandatory fields in 'dmcomp' that must be populated
			List<string> MandatoryFields = new List<string>();
			{
				// Mandatory : StringNotEmpty
				if (DoCheckRule(HealthCheckerRuleTypes.StringNotEmpty) && allDatabaseFields.Contains("id"))
				{
					// Mandatory fields are only read as strings in the row pass; a field whose
					// read throws is recorded so the per-field checks further down skip it for
					// that row. All eight entries depend on the same StringNotEmpty switch, so
					// turning that rule off leaves this list empty.
					MandatoryFields.Add("id");
				}
				// Mandatory : StringNotEmpty
				if (DoCheckRule(HealthCheckerRuleTypes.StringNotEmpty) && allDatabaseFields.Contains("compid"))
				{
					MandatoryFields.Add("compid");
				}
				// Mandatory : StringNotEmpty
				if (DoCheckRule(HealthCheckerRuleTypes.StringNotEmpty) && allDatabaseFields.Contains("createdid"))
				{
					MandatoryFields.Add("createdid");
				}
				// Mandatory : StringNotEmpty
				if (DoCheckRule(HealthCheckerRuleTypes.StringNotEmpty) && allDatabaseFields.Contains("ownerid"))
				{
					MandatoryFields.Add("ownerid");
				}
				// Mandatory : StringNotEmpty
				if (DoCheckRule(HealthCheckerRuleTypes.StringNotEmpty) && allDatabaseFields.Contains("resellerid"))
				{
					MandatoryFields.Add("resellerid");
				}
				// Mandatory : StringNotEmpty
				if (DoCheckRule(HealthCheckerRuleTypes.StringNotEmpty) && allDatabaseFields.Contains("cost"))
				{
					MandatoryFields.Add("cost");
				}
				// Mandatory : StringNotEmpty
				if (DoCheckRule(HealthCheckerRuleTypes.StringNotEmpty) && allDatabaseFields.Contains("charge"))
				{
					MandatoryFields.Add("charge");
				}
				// Mandatory : StringNotEmpty
				if (DoCheckRule(HealthCheckerRuleTypes.StringNotEmpty) && allDatabaseFields.Contains("hourcharge"))
				{
					MandatoryFields.Add("hourcharge");
				}
			}

			// Each entry pairs a column's position in allDatabaseFields with its name. The
			// position is later used as the reader ordinal, so this relies on GetAllFieldNames
			// listing columns in the same order that SELECT * returns them.
			List<KeyValuePair<int, string>> NonMandatoryFields = new List<KeyValuePair<int, string>>();
			{
				// System Dates
				if (DoCheckRule(HealthCheckerRuleTypes.SystemDate) && allDatabaseFields.Contains("datecreated"))
				{
					NonMandatoryFields.Add(new KeyValuePair<int, string>(allDatabaseFields.GetArrayIndex("datecreated"), "datecreated"));
				}
				// System Dates
				if (DoCheckRule(HealthCheckerRuleTypes.SystemDate) && allDatabaseFields.Contains("datemodified"))
				{
					NonMandatoryFields.Add(new KeyValuePair<int, string>(allDatabaseFields.GetArrayIndex("datemodified"), "datemodified"));
				}
			}
			#endregion

			#region List of fields referenced in formulae
			// Unlike the two lists above, these entries are added whenever the column exists, and
			// the rule switches are tested per check inside the row loop instead. The switch in
			// the row loop has one case per name added here, so a new entry needs a matching case
			// to have any effect.
			List<KeyValuePair<int, string>> IncludedFlds = new List<KeyValuePair<int, string>>();
			{
					if (allDatabaseFields.Contains("id"))
					{
						IncludedFlds.Add(new KeyValuePair<int, string>(allDatabaseFields.GetArrayIndex("id"), "id"));
					}
					if (allDatabaseFields.Contains("datecreated"))
					{
						IncludedFlds.Add(new KeyValuePair<int, string>(allDatabaseFields.GetArrayIndex("datecreated"), "datecreated"));
					}
					if (allDatabaseFields.Contains("datemodified"))
					{
						IncludedFlds.Add(new KeyValuePair<int, string>(allDatabaseFields.GetArrayIndex("datemodified"), "datemodified"));
					}
					if (allDatabaseFields.Contains("state"))
					{
						IncludedFlds.Add(new KeyValuePair<int, string>(allDatabaseFields.GetArrayIndex("state"), "state"));
					}
					if (allDatabaseFields.Contains("compid"))
					{
						IncludedFlds.Add(new KeyValuePair<int, string>(allDatabaseFields.GetArrayIndex("compid"), "compid"));
					}
					if (allDatabaseFields.Contains("comp_no"))
					{
						IncludedFlds.Add(new KeyValuePair<int, string>(allDatabaseFields.GetArrayIndex("comp_no"), "comp_no"));
					}
					if (allDatabaseFields.Contains("comp_name"))
					{
						IncludedFlds.Add(new KeyValuePair<int, string>(allDatabaseFields.GetArrayIndex("comp_name"), "comp_name"));
					}
					if (allDatabaseFields.Contains("ownerid"))
					{
						IncludedFlds.Add(new KeyValuePair<int, string>(allDatabaseFields.GetArrayIndex("ownerid"), "ownerid"));
					}
					if (allDatabaseFields.Contains("cost"))
					{
						IncludedFlds.Add(new KeyValuePair<int, string>(allDatabaseFields.GetArrayIndex("cost"), "cost"));
					}
					if (allDatabaseFields.Contains("charge"))
					{
						IncludedFlds.Add(new KeyValuePair<int, string>(allDatabaseFields.GetArrayIndex("charge"), "charge"));
					}
					if (allDatabaseFields.Contains("hourcharge"))
					{
						IncludedFlds.Add(new KeyValuePair<int, string>(allDatabaseFields.GetArrayIndex("hourcharge"), "hourcharge"));
					}
			}
			#endregion

			#region Check 'dmcomp' field values
			// The row pass runs if any of the three lists has an entry; otherwise no row is read
			// and no start or end time is logged for this stage.
			if ((MandatoryFields.Count > 0 || NonMandatoryFields.Count > 0) ||
				(IncludedFlds.Count > 0))
			{
				HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");

				// Track Summary (whole table) processing time 
				HealthCheckerFeedback.LogStartTime("DHC.Table.dmcomp,Summary,Invalid values");

				// Get data from 'dmcomp' table
				SqlDataReader fileStructure = Database.GetDataReader("SELECT * FROM [dmcomp]", "dmcomp", "");
				// A null reader skips the row pass but still logs the end time below, so start and
				// end times stay paired.
				if (fileStructure != null)
				{
					int recordCount = 0;
					// True until the first problem of this pass is logged, then false for the rest
					// of the pass. It is passed as the last argument of the feedback calls, whose
					// handling of it lives in HealthCheckerFeedback.
					bool logAllFieldReadFieldFail = true;
					int batchCount = 0;
					string value = string.Empty;

					// Cancellation is tested before each row, so a cancelled run stops between
					// rows and still reaches the Close call and the end-time log.
					while ((!HealthCheckerFeedback.Result.ProcessCancelled) && fileStructure.Read())
					{
						// In case not all fields can be read...
						List<string> NotAllFieldsCanBeRead = new List<string>();

						#region Read field data
						// Make sure all fields can be read
						foreach (var fldName in MandatoryFields)
						{
							// Reading by column name and converting with ToString makes the
							// provider convert the stored value, which is where an unreadable
							// value shows up as an exception.
							try
							{
								// Any field that can't be read - exception will be thrown/handled here...
								value = fileStructure[fldName].ToString();
							}
							catch (InvalidOperationException ex)
							{
								// This message prefix is matched to give a plainer reason when a
								// stored decimal can't be converted; any other
								// InvalidOperationException keeps the provider's own message text.
								if (ex.Message.StartsWith("The provider could not determine the Decimal value"))
								{
									HealthCheckerFeedback.LogTableError("dmcomp", fileStructure, "Cannot read value from 'dmcomp." + fldName +
									   "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "compid", "Company ID", logAllFieldReadFieldFail);
								}
								else
								{
									HealthCheckerFeedback.LogTableError("dmcomp", fileStructure, "Cannot read value from 'dmcomp." + fldName +
									   "'. Reason: " + ex.Message + ".", "compid", "Company ID", logAllFieldReadFieldFail);
								}
								// The list is recreated for each row, so a failed read only
								// excludes this field from the later checks on the same row.
								NotAllFieldsCanBeRead.Add(fldName);
								logAllFieldReadFieldFail = false;
							}
							catch(Exception ex)
							{
								// Exceptions of any other type are logged with their message and
								// recorded in the same way, so the row pass goes on to the next
								// field.
								HealthCheckerFeedback.LogTableError("dmcomp", fileStructure, "Cannot read value from 'dmcomp." + fldName +
								   "'. Reason: " + ex.Message + ".", "compid", "Company ID", logAllFieldReadFieldFail);
								NotAllFieldsCanBeRead.Add(fldName);
								logAllFieldReadFieldFail = false;
							}

							recordCount++;

							// 100,000 records read
							if (recordCount == 100000)
							{
								// batchCount carries the running total because recordCount is
								// reset to zero each time it reaches 100,000: the first message
								// says batch 1, the next batch 2.
								batchCount++;
								HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", batchCount));

								recordCount = 0;
							}
						}
						#endregion

						#region  Date validations
						// Date checks read by ordinal and skip NULL values. Only years before 1899
						// are reported, graded by the 1753 limit below; example: 1750 is an error,
						// 1850 a warning and 1899 is not reported. These calls always pass true as
						// the last argument and leave the shared flag unchanged.
						foreach (KeyValuePair<int, string> entry in NonMandatoryFields)
						{
							if (!fileStructure.IsDBNull(entry.Key))
							{
								if (fileStructure.GetDateTime(entry.Key).Year < 1899)
								{
									DateTime tDate = fileStructure.GetDateTime(entry.Key);

									// Only the year is compared, so 31/12/1752 gives the error
									// while 01/01/1753 gives the warning.
									if (tDate.Year < 1753) 	// SQL Server datetime minimum date
									{
										HealthCheckerFeedback.LogTableError("dmcomp", fileStructure, "Invalid date '" + tDate.ToString("dd/MM/yyyy") +
											"' in field '" + entry.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
									}
									else
									{
										HealthCheckerFeedback.LogTableWarning("dmcomp", fileStructure, "Suspect date '" + tDate.ToString("dd/MM/yyyy") +
											"' in field '" + entry.Value + "'. Very old date encountered.", "id", "Unique ID", true);
									}
								}
							}
						}
						#endregion

						#region Checks for various primary rules
						// Deleted records - warn instead of error - only applicable if deleted records exist
						bool stateIsDeleted = false;
						// Only a state whose text is "2" counts as deleted. Such rows get warnings
						// instead of errors from the empty-value checks below, and a table with no
						// state column treats every row as not deleted.
						if (allDatabaseFields.Contains("state"))
						{
							stateIsDeleted = (fileStructure["state"].ToString() == "2");
						}

						// Check the In-mandatory fields
						foreach (var fl in IncludedFlds)
						{
						// Only names that are also mandatory can be in NotAllFieldsCanBeRead, so
						// the datecreated, datemodified, state, comp_no and comp_name entries are
						// checked on every row.
						if (!NotAllFieldsCanBeRead.Contains(fl.Value))
						{
							switch(fl.Value)
							{
							case "id":
									#region Empty String Value
									if (DoCheckRule(HealthCheckerRuleTypes.InvalidFormulaValueEmpty))
									{
										// NULL always counts as empty, but a zero id counts only
										// when this is not a pre-migration check; example: id 0 is
										// reported on a normal run and passes on a pre-migration
										// run.
										if (fileStructure.IsDBNull(fl.Key) || ((fileStructure.GetInt32Safe(fl.Key) == 0) && (!IsPreMigrationHealthCheck)))
										{
											if (stateIsDeleted)
											{
												HealthCheckerFeedback.LogTableWarning("dmcomp", fileStructure,
													"Field 'dmcomp.id' value is empty but should have a value",
													"compid", "Company ID", logAllFieldReadFieldFail);
											}
											else
											{
												HealthCheckerFeedback.LogTableError("dmcomp", fileStructure,
												   "Field 'dmcomp.id' value is empty but should have a value",
												   "compid", "Company ID", logAllFieldReadFieldFail);
											}
											// Each case that logs a problem clears the shared
											// flag, so later problems in the same pass are logged
											// with false as the last argument.
											logAllFieldReadFieldFail = false;
										}
									}
									#endregion
									break;

							case "datecreated":
									#region Empty String Value
									if (DoCheckRule(HealthCheckerRuleTypes.InvalidFormulaValueEmpty))
									{
										// A date counts as empty when it is NULL or equals this
										// class's VariantBlankDate value; any other date passes
										// this test, however old.
										if (fileStructure.IsDBNull(fl.Key) || fileStructure.GetDateTime(fl.Key) == this.VariantBlankDate)
										{
											if (stateIsDeleted)
											{
												HealthCheckerFeedback.LogTableWarning("dmcomp", fileStructure,
													"Field 'dmcomp.datecreated' value is empty but should have a value",
													"compid", "Company ID", logAllFieldReadFieldFail);
											}
											else
											{
												HealthCheckerFeedback.LogTableError("dmcomp", fileStructure,
												   "Field 'dmcomp.datecreated' value is empty but should have a value",
												   "compid", "Company ID", logAllFieldReadFieldFail);
											}
											logAllFieldReadFieldFail = false;
										}
									}
									#endregion
									break;

							case "datemodified":
									#region Empty String Value
									if (DoCheckRule(HealthCheckerRuleTypes.InvalidFormulaValueEmpty))
									{
										if (fileStructure.IsDBNull(fl.Key) || fileStructure.GetDateTime(fl.Key) == this.VariantBlankDate)
										{
											if (stateIsDeleted)
											{
												HealthCheckerFeedback.LogTableWarning("dmcomp", fileStructure,
													"Field 'dmcomp.datemodified' value is empty but should have a value",
													"compid", "Company ID", logAllFieldReadFieldFail);
											}
											else
											{
												HealthCheckerFeedback.LogTableError("dmcomp", fileStructure,
												   "Field 'dmcomp.datemodified' value is empty but should have a value",
												   "compid", "Company ID", logAllFieldReadFieldFail);
											}
											logAllFieldReadFieldFail = false;
										}
									}
									#endregion
									break;

							case "state":
									#region Empty String Value
									if (DoCheckRule(HealthCheckerRuleTypes.InvalidFormulaValueEmpty))
									{
										// Both NULL and 0 count as an empty state.
										if (fileStructure.IsDBNull(fl.Key) || fileStructure.GetInt16Safe(fl.Key) == 0)
										{
											if (stateIsDeleted)
											{
												HealthCheckerFeedback.LogTableWarning("dmcomp", fileStructure,
													"Field 'dmcomp.state' value is empty but should have a value",
													"compid", "Company ID", logAllFieldReadFieldFail);
											}
											else
											{
												HealthCheckerFeedback.LogTableError("dmcomp", fileStructure,
												   "Field 'dmcomp.state' value is empty but should have a value",
												   "compid", "Company ID", logAllFieldReadFieldFail);
											}
											logAllFieldReadFieldFail = false;
										}
									}
									#endregion
									break;

							case "compid":
									#region Empty String Value
									if (DoCheckRule(HealthCheckerRuleTypes.InvalidFormulaValueEmpty))
									{
										// Unlike id, a zero compid is reported on every run type,
										// including pre-migration checks.
										if (fileStructure.IsDBNull(fl.Key) || fileStructure.GetInt32Safe(fl.Key) == 0)
										{
											if (stateIsDeleted)
											{
												HealthCheckerFeedback.LogTableWarning("dmcomp", fileStructure,
													"Field 'dmcomp.compid' value is empty but should have a value",
													"compid", "Company ID", logAllFieldReadFieldFail);
											}
											else
											{
												HealthCheckerFeedback.LogTableError("dmcomp", fileStructure,
												   "Field 'dmcomp.compid' value is empty but should have a value",
												   "compid", "Company ID", logAllFieldReadFieldFail);
											}
											logAllFieldReadFieldFail = false;
										}
									}
									#endregion
									break;

							case "comp_no":
									#region Empty String Value
									if (DoCheckRule(HealthCheckerRuleTypes.InvalidFormulaValueEmpty))
									{
										// comp_no and comp_name are text columns, so the empty
										// test compares the value returned by GetStringSafe with
										// string.Empty rather than with zero.
										if (fileStructure.IsDBNull(fl.Key) || fileStructure.GetStringSafe(fl.Key) == string.Empty)
										{
											if (stateIsDeleted)
											{
												HealthCheckerFeedback.LogTableWarning("dmcomp", fileStructure,
													"Field 'dmcomp.comp_no' value is empty but should have a value",
													"compid", "Company ID", logAllFieldReadFieldFail);
											}
											else
											{
												HealthCheckerFeedback.LogTableError("dmcomp", fileStructure,
												   "Field 'dmcomp.comp_no' value is empty but should have a value",
												   "compid", "Company ID", logAllFieldReadFieldFail);
											}
											logAllFieldReadFieldFail = false;
										}
									}
									#endregion
									break;

							case "comp_name":
									#region Empty String Value
									if (DoCheckRule(HealthCheckerRuleTypes.InvalidFormulaValueEmpty))
									{
										if (fileStructure.IsDBNull(fl.Key) || fileStructure.GetStringSafe(fl.Key) == string.Empty)
										{
											if (stateIsDeleted)
											{
												HealthCheckerFeedback.LogTableWarning("dmcomp", fileStructure,
													"Field 'dmcomp.comp_name' value is empty but should have a value",
													"compid", "Company ID", logAllFieldReadFieldFail);
											}
											else
											{
												HealthCheckerFeedback.LogTableError("dmcomp", fileStructure,
												   "Field 'dmcomp.comp_name' value is empty but should have a value",
												   "compid", "Company ID", logAllFieldReadFieldFail);
											}
											logAllFieldReadFieldFail = false;
										}
									}
									#endregion
									break;

							case "ownerid":
									#region Empty String Value
									if (DoCheckRule(HealthCheckerRuleTypes.InvalidFormulaValueEmpty))
									{
										// ownerid follows the same rule as compid: NULL or 0 is
										// reported whatever the run type.
										if (fileStructure.IsDBNull(fl.Key) || fileStructure.GetInt32Safe(fl.Key) == 0)
										{
											if (stateIsDeleted)
											{
												HealthCheckerFeedback.LogTableWarning("dmcomp", fileStructure,
													"Field 'dmcomp.ownerid' value is empty but should have a value",
													"compid", "Company ID", logAllFieldReadFieldFail);
											}
											else
											{
												HealthCheckerFeedback.LogTableError("dmcomp", fileStructure,
												   "Field 'dmcomp.ownerid' value is empty but should have a value",
												   "compid", "Company ID", logAllFieldReadFieldFail);
											}
											logAllFieldReadFieldFail = false;
										}
									}
									#endregion
									break;

							case "cost":
								#region Invalid Value Check : 'dmcomp.cost < NUMERIC'
								{
									// A zero value skips both range tests, so 0 is never reported
									// here whatever the limits are. cost problems are logged as
									// warnings, not errors, and a NULL cost is not reported at
									// all.
									if (DoCheckRule(HealthCheckerRuleTypes.InvalidFormulaValueLessThan))
									{
										if (!fileStructure.IsDBNull(fl.Key))
										{
											// The value is fetched for the zero test and the
											// message text; the limit comparison itself is made on
											// the column by FieldValueIsLess.
											decimal fieldValue = fileStructure.GetDecimalSafe(fl.Key);
											// The same limit is written again as text in the
											// message, so changing the number means changing both
											// places.
											decimal minimumValue = new Decimal(-99999999999);

											if ((fieldValue != 0) && 
												fileStructure.FieldValueIsLess(fl.Key, minimumValue))
											{
												HealthCheckerFeedback.LogTableWarning("dmcomp", fileStructure,
													"Field 'dmcomp.cost' value '" + fieldValue.ToString() +
													"' is less than the expected minimum value '-99999999999' for this field",
													"compid", "Company ID", logAllFieldReadFieldFail);
												logAllFieldReadFieldFail = false;
											}
										}
									}
								}
								#endregion
								#region Invalid Value Check : 'dmcomp.cost > NUMERIC'
								{
									if (DoCheckRule(HealthCheckerRuleTypes.InvalidFormulaValueGreaterThan))
									{
										if (!fileStructure.IsDBNull(fl.Key))
										{
											// The value is read again because each region declares
											// its own fieldValue inside its own block; the two
											// range tests are independent of each other.
											decimal fieldValue = fileStructure.GetDecimalSafe(fl.Key);
											decimal maximumValue = new Decimal(999999999999);

											if ((fieldValue != 0) && 
												fileStructure.FieldValueIsGreater(fl.Key, maximumValue))
											{
												HealthCheckerFeedback.LogTableWarning("dmcomp", fileStructure,
													"Field 'dmcomp.cost' value '" + fieldValue.ToString() +
													"' is greater than the expected maximum value '999999999999' for this field",
													"compid", "Company ID", logAllFieldReadFieldFail);
												logAllFieldReadFieldFail = false;
											}
										}
									}
								}
								#endregion
								break;

							case "charge":
								#region Invalid Value Check : 'dmcomp.charge < NUMERIC'
								{
									// charge uses the same limits, zero skip and warning level as
									// cost.
									if (DoCheckRule(HealthCheckerRuleTypes.InvalidFormulaValueLessThan))
									{
										if (!fileStructure.IsDBNull(fl.Key))
										{
											decimal fieldValue = fileStructure.GetDecimalSafe(fl.Key);
											decimal minimumValue = new Decimal(-99999999999);

											if ((fieldValue != 0) && 
												fileStructure.FieldValueIsLess(fl.Key, minimumValue))
											{
												HealthCheckerFeedback.LogTableWarning("dmcomp", fileStructure,
													"Field 'dmcomp.charge' value '" + fieldValue.ToString() +
													"' is less than the expected minimum value '-99999999999' for this field",
													"compid", "Company ID", logAllFieldReadFieldFail);
												logAllFieldReadFieldFail = false;
											}
										}
									}
								}
								#endregion
								#region Invalid Value Check : 'dmcomp.charge > NUMERIC'
								{
									if (DoCheckRule(HealthCheckerRuleTypes.InvalidFormulaValueGreaterThan))
									{
										if (!fileStructure.IsDBNull(fl.Key))
										{
											decimal fieldValue = fileStructure.GetDecimalSafe(fl.Key);
											decimal maximumValue = new Decimal(999999999999);

											if ((fieldValue != 0) && 
												fileStructure.FieldValueIsGreater(fl.Key, maximumValue))
											{
												HealthCheckerFeedback.LogTableWarning("dmcomp", fileStructure,
													"Field 'dmcomp.charge' value '" + fieldValue.ToString() +
													"' is greater than the expected maximum value '999999999999' for this field",
													"compid", "Company ID", logAllFieldReadFieldFail);
												logAllFieldReadFieldFail = false;
											}
										}
									}
								}
								#endregion
								break;

							case "hourcharge":
								#region Invalid Value Check : 'dmcomp.hourcharge < NUMERIC'
								{
									// hourcharge has narrower limits, -999,999,999 and
									// 9,999,999,999, and is logged as an error rather than a
									// warning, with message text that says "allowed" instead of
									// "expected".
									if (DoCheckRule(HealthCheckerRuleTypes.InvalidFormulaValueLessThan))
									{
										if (!fileStructure.IsDBNull(fl.Key))
										{
											decimal fieldValue = fileStructure.GetDecimalSafe(fl.Key);
											decimal minimumValue = new Decimal(-999999999);

											if ((fieldValue != 0) && 
												fileStructure.FieldValueIsLess(fl.Key, minimumValue))
											{
												HealthCheckerFeedback.LogTableError("dmcomp", fileStructure,
													"Field 'dmcomp.hourcharge' value '" + fieldValue.ToString() +
													"' is less than the allowed minimum value '-999999999' that should be stored in the database field",
													"compid", "Company ID", logAllFieldReadFieldFail);
												logAllFieldReadFieldFail = false;
											}
										}
									}
								}
								#endregion
								#region Invalid Value Check : 'dmcomp.hourcharge > NUMERIC'
								{
									if (DoCheckRule(HealthCheckerRuleTypes.InvalidFormulaValueGreaterThan))
									{
										if (!fileStructure.IsDBNull(fl.Key))
										{
											decimal fieldValue = fileStructure.GetDecimalSafe(fl.Key);
											// The limit in the message text must match this value
											// if it changes.
											decimal maximumValue = new Decimal(9999999999);

											if ((fieldValue != 0) && 
												fileStructure.FieldValueIsGreater(fl.Key, maximumValue))
											{
												HealthCheckerFeedback.LogTableError("dmcomp", fileStructure,
													"Field 'dmcomp.hourcharge' value '" + fieldValue.ToString() +
													"' is greater than the allowed maximum value '9999999999' that should be stored in the database field",
													"compid", "Company ID", logAllFieldReadFieldFail);
												logAllFieldReadFieldFail = false;
											}
										}
									}
								}
								#endregion
								break;
							}
						}
						}

						#endregion
					}

					// Clean up
					fileStructure.Close();
					fileStructure = null;
				}

				// Track Summary (whole table) processing time 
				HealthCheckerFeedback.LogEndTime("DHC.Table.dmcomp,Summary,Invalid values");
			}
			#endregion

			#region Checks for duplicates
			// Each duplicate query returns one row per repeated value with its count, not one row
			// per record, so three records sharing a compid produce a single error.
			if (DoCheckRule(HealthCheckerRuleTypes.InvalidFormulaDataDuplicated))
			{
				// Track Summary (whole table) processing time 
				HealthCheckerFeedback.LogStartTime("DHC.Table.dmcomp,Summary,Duplicates");

				// Unique primary key : 'dmcomp', 'compid'
				if ((!HealthCheckerFeedback.Result.ProcessCancelled) && 
					(allDatabaseFields.Contains("compid")))
				{
					HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

					// Needs only the compid column. GROUP BY puts NULLs into one group, so several
					// rows with a NULL compid are reported as one duplicated value.
					SqlDataReader reader = Database.GetDataReader("SELECT [compid], count(*) FROM [dmcomp] GROUP BY [compid] HAVING count(*) > 1", "dmcomp", "");
					if (reader != null)
					{
						int recordCount = 0;
						while (reader.Read())
						{
							// recordCount == 0 is true for the first reported value and again
							// after each 100,000 values, when the counter is reset.
							HealthCheckerFeedback.LogTableError("dmcomp", reader,
							   "Duplicate values '" + reader.GetExpression("compid") + "' found in 'compid'. This should be unique.",
							   "compid", "Company ID", recordCount == 0);

							recordCount++;
							if (recordCount == 100000)
							{
								recordCount = 0;
							}
						}

						// Clean up
						reader.Close();
						reader = null;
					}
				}

				// Unique primary key : 'dmcomp', 'id'
				if ((!HealthCheckerFeedback.Result.ProcessCancelled) && 
					(!IsPreMigrationHealthCheck) &&
					(allDatabaseFields.Contains("id")))
				{
					// Pre-migration runs leave out the id duplicate check, just as the empty-value
					// check above lets a zero id pass on those runs.
					HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

					SqlDataReader reader = Database.GetDataReader("SELECT [id], count(*) FROM [dmcomp] GROUP BY [id] HAVING count(*) > 1", "dmcomp", "");
					if (reader != null)
					{
						int recordCount = 0;
						while (reader.Read())
						{
							// id duplicates are reported against id itself, labelled "Id", rather
							// than against compid.
							HealthCheckerFeedback.LogTableError("dmcomp", reader,
							   "Duplicate values '" + reader.GetExpression("id") + "' found in 'id'. This should be unique.",
							   "id", "Id", recordCount == 0);

							recordCount++;
							if (recordCount == 100000)
							{
								recordCount = 0;
							}
						}

						// Clean up
						reader.Close();
						reader = null;
					}
				}

				// Unique primary key : 'dmcomp', 'comp_no'
				if ((!HealthCheckerFeedback.Result.ProcessCancelled) && 
					(allDatabaseFields.Contains("comp_no")))
				{
					HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

					SqlDataReader reader = Database.GetDataReader("SELECT [comp_no], count(*) FROM [dmcomp] GROUP BY [comp_no] HAVING count(*) > 1", "dmcomp", "");
					if (reader != null)
					{
						int recordCount = 0;
						while (reader.Read())
						{
							// comp_no duplicates are reported against comp_no itself, labelled
							// "Company Reference".
							HealthCheckerFeedback.LogTableError("dmcomp", reader,
							   "Duplicate values '" + reader.GetExpression("comp_no") + "' found in 'comp_no'. This should be unique.",
							   "comp_no", "Company Reference", recordCount == 0);

							recordCount++;
							if (recordCount == 100000)
							{
								recordCount = 0;
							}
						}

						// Clean up
						reader.Close();
						reader = null;
					}
				}
				
				// Track Summary (whole table) processing time 
				HealthCheckerFeedback.LogEndTime("DHC.Table.dmcomp,Summary,Duplicates");
			}
			#endregion

			#region Checks for orphans
			// Each orphan check first confirms that the child column exists on dmcomp and that the
			// parent table has a code column; a parent without code skips the query but still logs
			// its start and end times.
			if (DoCheckRule(HealthCheckerRuleTypes.InvalidFormulaDataOrphans))
			{
				// Orphans : dmcomp.ind_cat = 'Enumeration of dmindcat.code'
				if ((!HealthCheckerFeedback.Result.ProcessCancelled) && 
					(allDatabaseFields.Contains("ind_cat")))
				{
					// Track Orphans table relationship processing time 
					HealthCheckerFeedback.LogStartTime("DHC.Table.dmcomp,dmindcat,Orphans");

					HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");

					// Get list of all field names in child table
					string[] allChildFields = Database.GetAllFieldNames("dmindcat", "dmcomp");

					if (allChildFields.Contains("code")) 
					{
						// The LEFT OUTER JOIN keeps dmcomp rows with no matching dmindcat.code.
						// The <> '' test drops blank keys, and under SQL comparison rules it drops
						// NULL keys too, so only non-blank codes with no parent row are returned.
						SqlDataReader reader = Database.GetDataReader("SELECT child.* FROM [dmcomp] child LEFT OUTER JOIN [dmindcat] parent on child.[ind_cat] = parent.[code] where parent.[code] is null and (child.[ind_cat] <> '') ", "dmcomp", "");
						if (reader != null)
						{
							int recordCount = 0;
							while (reader.Read())
							{
								// Every orphaned dmcomp row is reported, not one per distinct
								// code, with the key text produced by ToKeyDisplayText and the row
								// identified by compid.
								HealthCheckerFeedback.LogTableError("dmcomp", reader, "Referential integrity issue. No matching record can be found in 'dmindcat' for foreign key '" + reader["ind_cat"].ToKeyDisplayText() + "'", "compid", "Company ID", recordCount == 0);

								recordCount++;
								if (recordCount == 100000)
								{
									recordCount = 0;
								}
							}

							// Clean up
							reader.Close();
							reader = null;
						}
					}

					// Track Orphans table relationship processing time 
					HealthCheckerFeedback.LogEndTime("DHC.Table.dmcomp,dmindcat,Orphans");
				}

				// Orphans : dmcomp.oth_cat = 'Enumeration of dmothcat.code'
				if ((!HealthCheckerFeedback.Result.ProcessCancelled) && 
					(allDatabaseFields.Contains("oth_cat")))
				{
					// Track Orphans table relationship processing time 
					HealthCheckerFeedback.LogStartTime("DHC.Table.dmcomp,dmothcat,Orphans");

					HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");

					// Get list of all field names in child table
					string[] allChildFields = Database.GetAllFieldNames("dmothcat", "dmcomp");

					// Same pattern as the ind_cat check, matching oth_cat against dmothcat.code.
					if (allChildFields.Contains("code")) 
					{
						SqlDataReader reader = Database.GetDataReader("SELECT child.* FROM [dmcomp] child LEFT OUTER JOIN [dmothcat] parent on child.[oth_cat] = parent.[code] where parent.[code] is null and (child.[oth_cat] <> '') ", "dmcomp", "");
						if (reader != null)
						{
							int recordCount = 0;
							while (reader.Read())
							{
								// As with ind_cat, each unmatched row gives its own error, with
								// true as the last argument for the first row only.
								HealthCheckerFeedback.LogTableError("dmcomp", reader, "Referential integrity issue. No matching record can be found in 'dmothcat' for foreign key '" + reader["oth_cat"].ToKeyDisplayText() + "'", "compid", "Company ID", recordCount == 0);

								recordCount++;
								if (recordCount == 100000)
								{
									recordCount = 0;
								}
							}

							// Clean up
							reader.Close();
							reader = null;
						}
					}

					// Track Orphans table relationship processing time 
					HealthCheckerFeedback.LogEndTime("DHC.Table.dmcomp,dmothcat,Orphans");
				}

				// Orphans : dmcomp.referred = 'Enumeration of dmreff.code'
				if ((!HealthCheckerFeedback.Result.ProcessCancelled) && 
					(allDatabaseFields.Contains("referred")))
				{
					// Track Orphans table relationship processing time 
					HealthCheckerFeedback.LogStartTime("DHC.Table.dmcomp,dmreff,Orphans");

					HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");

					// Get list of all field names in child table
					string[] allChildFields = Database.GetAllFieldNames("dmreff", "dmcomp");

					// Same pattern again, matching referred against dmreff.code; blank and NULL
					// referred values are not reported.
					if (allChildFields.Contains("code")) 
					{
						SqlDataReader reader = Database.GetDataReader("SELECT child.* FROM [dmcomp] child LEFT OUTER JOIN [dmreff] parent on child.[referred] = parent.[code] where parent.[code] is null and (child.[referred] <> '') ", "dmcomp", "");
						if (reader != null)
						{
							int recordCount = 0;
							while (reader.Read())
							{
								// The message names dmreff and the unmatched referred value for
								// each orphaned row.
								HealthCheckerFeedback.LogTableError("dmcomp", reader, "Referential integrity issue. No matching record can be found in 'dmreff' for foreign key '" + reader["referred"].ToKeyDisplayText() + "'", "compid", "Company ID", recordCount == 0);

								recordCount++;
								if (recordCount == 100000)
								{
									recordCount = 0;
								}
							}

							// Clean up
							reader.Close();
							reader = null;
						}
					}

					// Track Orphans table relationship processing time 
					HealthCheckerFeedback.LogEndTime("DHC.Table.dmcomp,dmreff,Orphans");
				}

				// Track Summary (whole table) processing time 
				HealthCheckerFeedback.LogEndTime("DHC.Table.dmcomp,Orphans");
			}
			#endregion
		}

		// Track processing phase time 
		HealthCheckerFeedback.LogPhaseEnd();
	}
}
}
