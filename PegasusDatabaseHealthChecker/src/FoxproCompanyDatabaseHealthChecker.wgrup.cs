/*
 * Checks the wgrup table of a FoxPro company database and reports each problem it finds through
 * HealthCheckerFeedback. It first builds field lists from the table's actual columns and the
 * enabled rules. It then streams every record to find unreadable values, very old dates, empty
 * required values and out-of-range wg_refp values. Next it runs grouped queries for duplicate
 * wg_group and id values, and finally a left join against wctrl to find groups with no parent
 * record. Each check logs start and end times and stops early once the run is cancelled.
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
    partial class FoxproCompanyDatabaseHealthChecker : CoreHealthChecker
    {
		/// <summary>
		/// Wraps every check in a phase start/end pair, so the phase is closed even when the table
		/// is absent.
		/// </summary>
		void ValidateTable_wgrup()
		{
			HealthCheckerFeedback.LogPhaseStart("Table wgrup", "wgrup", "Groups");
			// A missing table skips all checks; only the phase start and end are logged.
			if (Database.DoesTableExist("wgrup"))
			{
				// Each check below tests membership in this array before touching a column, so
				// older table layouts without a field are tolerated.
				string[] AllFields = Database.GetAllFieldNames("wgrup");

				// Fields listed here are read by name for each record only to detect values the
				// provider cannot read. Both blocks test the same rule, so both fields are added
				// or neither is.
				List<string> nullableFields = new List<string>();
				if (DoCheckRule(HealthCheckerRuleTypes.NullIsValidValue))
				{
					if (AllFields.Contains("id")) { nullableFields.Add("id"); }
				}
				if (DoCheckRule(HealthCheckerRuleTypes.NullIsValidValue))
				{
					if (AllFields.Contains("wg_refp")) { nullableFields.Add("wg_refp"); }
				}


				// Each key is the reader ordinal. The query puts recno at ordinal 0, so a field at
				// array index 2 is read at ordinal 3.
				List<KeyValuePair<int, string>> DateFields = new List<KeyValuePair<int, string>>();
				if (DoCheckRule(HealthCheckerRuleTypes.BlankDateIsValidValue))
				{
					if (AllFields.Contains("datecreated")) { DateFields.Add(new KeyValuePair<int, string>(AllFields.GetArrayIndex("datecreated") + 1, "datecreated")); }
				}
				if (DoCheckRule(HealthCheckerRuleTypes.BlankDateIsValidValue))
				{
					if (AllFields.Contains("datemodified")) { DateFields.Add(new KeyValuePair<int, string>(AllFields.GetArrayIndex("datemodified") + 1, "datemodified")); }
				}

				// Every present field is listed here whatever the rules say; the rule for each
				// field is tested per record in the switch below.
				List<KeyValuePair<int, string>> FieldsToCheck = new List<KeyValuePair<int, string>>();

				if (AllFields.Contains("id")) { FieldsToCheck.Add(new KeyValuePair<int, string>(AllFields.GetArrayIndex("id") + 1, "id")); }
				if (AllFields.Contains("datecreated")) { FieldsToCheck.Add(new KeyValuePair<int, string>(AllFields.GetArrayIndex("datecreated") + 1, "datecreated")); }
				if (AllFields.Contains("datemodified")) { FieldsToCheck.Add(new KeyValuePair<int, string>(AllFields.GetArrayIndex("datemodified") + 1, "datemodified")); }
				if (AllFields.Contains("state")) { FieldsToCheck.Add(new KeyValuePair<int, string>(AllFields.GetArrayIndex("state") + 1, "state")); }
				if (AllFields.Contains("wg_refp")) { FieldsToCheck.Add(new KeyValuePair<int, string>(AllFields.GetArrayIndex("wg_refp") + 1, "wg_refp")); }


				// Check 1: Find any invalid field values
				if (nullableFields.Count > 0 || DateFields.Count > 0 || FieldsToCheck.Count > 0)
				{
					HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
					HealthCheckerFeedback.LogStartTime("DHC.Table.wgrup,Summary,Invalid values");

					// RecNo() is prepended as column 0, which shifts every field ordinal by one
					// and gives each reported row its record number.
					OleDbDataReader dr = Database.GetDataReader("SELECT RecNo() as recno, * FROM wgrup", "wgrup", "");
					// If no reader is returned, the scan is skipped but the end time is still
					// logged.
					if (dr != null)
					{
						int loopCnt = 0;
						// Shared by every error in this scan so that only the first report for the
						// table is flagged as first.
						bool isFirstErrorInTable = true;
						int batchCount = 0;
						string fldVal = string.Empty;

						// Cancellation is checked before each read, so a cancelled run stops
						// mid-table and closes the reader below.
						while (!HealthCheckerFeedback.Result.ProcessCancelled && dr.Read())
						{
							// Collects the fields of the current record that could not be read, so
							// the checks further down skip them.
							List<string> datasetErrorFields = new List<string>();

							foreach (string fieldName in nullableFields)
							{
								try
								{
									// The string value is not used; reading it is only a probe
									// that raises an exception for unreadable data.
									fldVal = dr[fieldName].ToString();
								}
								catch (System.InvalidOperationException exdec)
								{
									if (exdec.Message.StartsWith("The provider could not determine the Decimal value"))
										HealthCheckerFeedback.LogTableError("wgrup", dr, @"Cannot read value from 'wgrup." + fieldName + @"'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "wg_group", "Group Code", isFirstErrorInTable);
									else
										HealthCheckerFeedback.LogTableError("wgrup", dr, @"Cannot read value from 'wgrup." + fieldName + @"'. Reason: " + exdec.Message + ".", "wg_group", "Group Code", isFirstErrorInTable);
									// Only this exception type marks the field as unreadable. A
									// field that fails with any other exception is logged but
									// still goes through the checks below.
									datasetErrorFields.Add(fieldName);
									isFirstErrorInTable = false;
								}
								catch (System.Exception ex)
								{
									HealthCheckerFeedback.LogTableError("wgrup", dr, @"Cannot read value from 'wgrup." + fieldName + @"'. Reason: " + ex.Message + ".", "wg_group", "Group Code", isFirstErrorInTable);
									isFirstErrorInTable = false;
								}
								// This counts field reads, not records. With two nullable fields,
								// a progress message appears every 50,000 records; with none, no
								// progress messages appear.
								batchCount++;
								if (batchCount == 100000)
								{
									loopCnt++;
									HealthCheckerFeedback.LogPhaseMessage(String.Format("Checking for invalid values batch {0}", loopCnt));
									batchCount = 0;
								}
							}


							foreach (KeyValuePair<int, string> DateKeyPair in DateFields)
							{
								// Years before 1899 are reported. For example, 1700 is an error
								// because it is before 1753, while 1850 is only a warning. These
								// reports key on id and always pass true as the first-error flag.
								if (!dr.IsDBNull(DateKeyPair.Key) && dr.GetDateTime(DateKeyPair.Key).Year < 1899)
								{

									DateTime date = dr.GetDateTime(DateKeyPair.Key);
									if (date.Year < 1753)
										HealthCheckerFeedback.LogTableError("wgrup", dr, "Invalid date '" + date.ToString("dd/MM/yyyy") + "' in field '" + DateKeyPair.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
									else
										HealthCheckerFeedback.LogTableWarning("wgrup", dr, "Suspect date '" + date.ToString("dd/MM/yyyy") + "' in field '" + DateKeyPair.Value + "'. Very old date encountered.", "id", "Unique ID", true);
								}
							}


							// A state of "2" turns the empty-value errors below into warnings; the
							// wg_refp range errors are not affected.
							bool isIgnoreRecord = AllFields.Contains("state") && dr["state"].ToString() == "2";

							foreach (KeyValuePair<int, string> fieldKeyPair in FieldsToCheck)
							{
								// Skips fields whose value already failed to read for this record,
								// so an unreadable value is not reported twice.
								if (!datasetErrorFields.Contains(fieldKeyPair.Value))
								{
									switch (fieldKeyPair.Value)
									{
										case "id":
											if (DoCheckRule(HealthCheckerRuleTypes.BlankStringIsInvalidValue))
											{
												// A null id is always reported. A zero id is
												// reported only outside a pre-migration check.
												if (dr.IsDBNull(fieldKeyPair.Key) || (dr.GetDecimalSafe(fieldKeyPair.Key) == 0 && !IsPreMigrationHealthCheck))
												{
													if (isIgnoreRecord)
														HealthCheckerFeedback.LogTableWarning("wgrup", dr, "Field 'wgrup.id' value is empty but should have a value", "wg_group", "Group Code",isFirstErrorInTable);
													else
														HealthCheckerFeedback.LogTableError("wgrup", dr, "Field 'wgrup.id' value is empty but should have a value", "wg_group", "Group Code", isFirstErrorInTable);
													isFirstErrorInTable = false;
												}
											}
											break;

										case "datecreated":
											if (DoCheckRule(HealthCheckerRuleTypes.BlankStringIsInvalidValue))
											{
												// A stored value equal to VariantBlankDate is
												// treated the same as null.
												if (dr.IsDBNull(fieldKeyPair.Key) || dr.GetDateTime(fieldKeyPair.Key) == VariantBlankDate)
												{
													if (isIgnoreRecord)
														HealthCheckerFeedback.LogTableWarning("wgrup", dr, "Field 'wgrup.datecreated' value is empty but should have a value", "wg_group", "Group Code", isFirstErrorInTable);
													else
														HealthCheckerFeedback.LogTableError("wgrup", dr, "Field 'wgrup.datecreated' value is empty but should have a value", "wg_group", "Group Code", isFirstErrorInTable);
													isFirstErrorInTable = false;
												}
											}
											break;

										case "datemodified":
											if (DoCheckRule(HealthCheckerRuleTypes.BlankStringIsInvalidValue))
											{
												if (dr.IsDBNull(fieldKeyPair.Key) || dr.GetDateTime(fieldKeyPair.Key) == VariantBlankDate)
												{
													if (isIgnoreRecord)
														HealthCheckerFeedback.LogTableWarning("wgrup", dr, "Field 'wgrup.datemodified' value is empty but should have a value", "wg_group", "Group Code", isFirstErrorInTable);
													else
														HealthCheckerFeedback.LogTableError("wgrup", dr, "Field 'wgrup.datemodified' value is empty but should have a value", "wg_group", "Group Code", isFirstErrorInTable);
													isFirstErrorInTable = false;
												}
											}
											break;

										case "state":
											if (DoCheckRule(HealthCheckerRuleTypes.BlankStringIsInvalidValue))
											{
												// A state of 0 counts as empty, just like null.
												if (dr.IsDBNull(fieldKeyPair.Key) || dr.GetInt16Safe(fieldKeyPair.Key) == 0)
												{
													if (isIgnoreRecord)
														HealthCheckerFeedback.LogTableWarning("wgrup", dr, "Field 'wgrup.state' value is empty but should have a value", "wg_group", "Group Code", isFirstErrorInTable);
													else
														HealthCheckerFeedback.LogTableError("wgrup", dr, "Field 'wgrup.state' value is empty but should have a value", "wg_group", "Group Code", isFirstErrorInTable);
													isFirstErrorInTable = false;
												}
											}
											break;


										case "wg_refp":
											// Zero is exempt from both range tests. The allowed
											// range is -9999 to 99999, so -10000 and 100000 are
											// both errors while 0 passes. The comparison is done
											// on the reader column; the decimal read here is used
											// only in the message.
											if (DoCheckRule(HealthCheckerRuleTypes.LessThanAllowedMinimumIsInvalidValue))
											{
												if (!dr.IsDBNull(fieldKeyPair.Key))
												{
													decimal value = dr.GetDecimalSafe(fieldKeyPair.Key);
													decimal minValue = -9999;

													if (value != 0 && dr.FieldValueIsLess(fieldKeyPair.Key, minValue))
													{
														HealthCheckerFeedback.LogTableError("wgrup", dr, String.Format("Field 'wgrup.wg_refp' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field", value, minValue), "wg_group", "Group Code", isFirstErrorInTable);
														isFirstErrorInTable = false;
													}
												}
											}
											if (DoCheckRule(HealthCheckerRuleTypes.GreaterThanAllowedMaximumIsInvalidValue))
											{
												if (!dr.IsDBNull(fieldKeyPair.Key))
												{
													decimal value = dr.GetDecimalSafe(fieldKeyPair.Key);
													decimal maxValue = 99999;

													if (value != 0 && dr.FieldValueIsGreater(fieldKeyPair.Key, maxValue))
													{
														HealthCheckerFeedback.LogTableError("wgrup", dr, String.Format("Field 'wgrup.wg_refp' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field", value, maxValue), "wg_group", "Group Code", isFirstErrorInTable);
														isFirstErrorInTable = false;
													}
												}
											}
											break;
									}
								}
							}

						}
						// Closing the reader releases the table before the duplicate queries
						// reopen it.
						dr.Close();
						dr = null;
					}
					HealthCheckerFeedback.LogEndTime("DHC.Table.wgrup,Summary,Invalid values");
				}

				// Check 2 Check for duplicates

				if (DoCheckRule(HealthCheckerRuleTypes.DuplicatePrimaryKeyIsInvalid))
				{
					// The start time is logged even if the run was cancelled beforehand, which
					// keeps it paired with the end time below.
					HealthCheckerFeedback.LogStartTime("DHC.Table.wgrup,Summary,Duplicates");
					if (!HealthCheckerFeedback.Result.ProcessCancelled)
					{
						if (AllFields.Contains("wg_group"))
						{
							HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
							// Returns one row per wg_group value that occurs more than once, so
							// each duplicated value is reported once, not once per copy.
							OleDbDataReader drDups = Database.GetDataReader("SELECT wg_group, count(*) FROM wgrup GROUP BY wg_group HAVING count(*) > 1", "wgrup");
							if (drDups != null)
							{
								int loopCnt = 0;
								while (drDups.Read())
								{
									// The first row is flagged as first, and so is every row after
									// loopCnt resets at 100,000.
									HealthCheckerFeedback.LogTableError("wgrup", drDups, "Duplicate values '" + drDups.GetExpression("wg_group") + "' found in 'wg_group'. This should be unique.", "wg_group", "Group Code", (loopCnt==0) );
									loopCnt++;
									if (loopCnt == 100000) loopCnt = 0;
								}
								drDups.Close();
								drDups = null;
							}
						}
						// The id duplicate check is skipped in pre-migration checks, matching the
						// zero-id exemption in the scan above.
						if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck)
						{
							if (AllFields.Contains("id"))
							{
								HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
								OleDbDataReader drDups = Database.GetDataReader("SELECT id, count(*) FROM wgrup GROUP BY id HAVING count(*) > 1", "wgrup");
								if (drDups != null)
								{
									int loopCnt = 0;
									while (drDups.Read())
									{
										HealthCheckerFeedback.LogTableError("wgrup", drDups, "Duplicate values '" + drDups.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", (loopCnt==0) );
										loopCnt++;
										if (loopCnt == 100000) loopCnt = 0;
									}
									drDups.Close();
									drDups = null;
								}
							}
						}
					}
					HealthCheckerFeedback.LogEndTime("DHC.Table.wgrup,Summary,Duplicates");
				}

				// Check 3: Find Missing related records in wctrl
					
					if (DoCheckRule(HealthCheckerRuleTypes.RequireParentRecordWarningOnly))
				{
					// The orphan check needs wg_group in the child table; otherwise only the outer
					// end time is logged.
					if (!HealthCheckerFeedback.Result.ProcessCancelled && AllFields.Contains("wg_group"))
					{
						HealthCheckerFeedback.LogStartTime("DHC.Table.wgrup,wctrl,Orphans");
						HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");

						string[] ParentFields = Database.GetAllFieldNames("wctrl", "wgrup");
						// The join is run only when wctrl has a wu_group column.
						if (ParentFields.Contains("wu_group"))
						{
							// The left join keeps wgrup rows with no matching wctrl.wu_group. Rows
							// with a blank wg_group are excluded, so an empty code is never
							// reported as an orphan.
							OleDbDataReader drMissingParentRecord = Database.GetDataReader("SELECT RecNo() as recno, child.* FROM wgrup child LEFT OUTER JOIN wctrl parent on child.wg_group == parent.wu_group where IsNull(parent.wu_group) and (child.wg_group != \"\") ", "wgrup");
							if (drMissingParentRecord != null)
							{
								int loopCnt = 0;
								while (drMissingParentRecord.Read())
								{
									HealthCheckerFeedback.LogTableError("wgrup", drMissingParentRecord, "Referential integrity issue. No matching record can be found in 'wctrl' for foreign key '" + (drMissingParentRecord["wg_group"]).ToKeyDisplayText() + "'", "wg_group", "Group Code", (loopCnt == 0) );
									loopCnt++;
									if (loopCnt == 100000) loopCnt = 0;
								}
								drMissingParentRecord.Close();
								drMissingParentRecord = null;
							}

						}
						HealthCheckerFeedback.LogEndTime("DHC.Table.wgrup,wctrl,Orphans");
					}
					// This end time is logged whenever the rule is enabled, even when the orphan
					// query was skipped.
					HealthCheckerFeedback.LogEndTime("DHC.Table.wgrup,Orphans");
				}


				

			}
			// Reached whether or not the table exists, so every phase start has a matching end.
			HealthCheckerFeedback.LogPhaseEnd();
		}

	}
}
