/*
 * Checks the cghead table of a FoxPro company database through OLE DB and logs each problem it
 * finds as a table error or warning. The method first builds three column lists from the columns
 * the table really has and the rule types that are switched on. It then reads the rows once to
 * check unreadable values, very old dates, empty required fields, numeric bounds and creator
 * codes. Grouped queries then report duplicate ch_ref and id values, and a left outer join reports
 * rows whose ch_dcref has no match in ccarr. The shared cancellation flag is checked between rows
 * and before each later phase.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.Linq;
using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;
using System.ComponentModel.Composition;
using System.Data.OleDb;
using static Pegasus.Opera3SE.DatabaseHealthChecker.Feedback.HealthCheckerFeedback;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{	
	/// <summary>
	/// Pegasus.Opera3SE.DatabaseHealthChecker .FoxproCompanyDatabaseHealthChecker is internal to prevent it from being accidentally refereced by other parts of
	/// the system and instead access should be via the
	/// IDatabaseHealthChecker interface.
	/// </summary>
	/// <see cref="Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces.IDatabaseHealthChecker"/>
	internal partial class FoxproCompanyDatabaseHealthChecker : CoreHealthChecker
	{
		#region Class Variables
		#endregion
		#region Properties
		#endregion
		#region Methods
		/// <summary>
		/// Each check is gated twice: by DoCheckRule for its rule type and by whether the column
		/// exists in the table. A column the table lacks is left out of every list, so the reader
		/// is never asked for it. To check a new column, add it to the matching list and add a case
		/// for it in the switch below.
		/// </summary>
		private void ValidateTable_cghead()
		{
			// This call is paired with LogPhaseEnd at the end of the method, which runs even when
			// the table does not exist.
			LogPhaseStart("Table cghead", "cghead", "G.R.N. Header");
			// When the table is missing, no checks run and only the phase start and end are
			// logged.
			if (Database.DoesTableExist("cghead"))
			{
				// The order of this array matters: positions found in it are turned into reader
				// ordinals below.
				string[] asFieldNames = Database.GetAllFieldNames("cghead", "");
				// Columns in this list are read as plain values first. A read that fails with
				// InvalidOperationException marks that column so the later value checks skip it
				// for the same row.
				List<string> izFieldsToRead = new List<string>();
				if (DoCheckRule(HealthCheckerRuleTypes.UnreadableValue))
				{
					if (asFieldNames.Contains("id")) izFieldsToRead.Add("id");
				}
				if (DoCheckRule(HealthCheckerRuleTypes.UnreadableValue))
				{
					if (asFieldNames.Contains("ch_delchg")) izFieldsToRead.Add("ch_delchg");
				}
				if (DoCheckRule(HealthCheckerRuleTypes.UnreadableValue))
				{
					if (asFieldNames.Contains("ch_vat")) izFieldsToRead.Add("ch_vat");
				}
				// Each entry pairs a reader ordinal with a column name. The ordinal is the array
				// position plus one, because the scan query puts RecNo() as recno in column 0. For
				// example, if datecreated is third in asFieldNames (index 2), it is read at
				// ordinal 3.
				List<KeyValuePair<int, string>> iziFieldsToConfirm = new List<KeyValuePair<int, string>>();
				if (DoCheckRule(HealthCheckerRuleTypes.IsEarlierDate))
				{
					if (asFieldNames.Contains("datecreated")) iziFieldsToConfirm.Add(new KeyValuePair<int, string>(asFieldNames.GetArrayIndex("datecreated") + 1, "datecreated"));
				}
				if (DoCheckRule(HealthCheckerRuleTypes.IsEarlierDate))
				{
					if (asFieldNames.Contains("datemodified")) iziFieldsToConfirm.Add(new KeyValuePair<int, string>(asFieldNames.GetArrayIndex("datemodified") + 1, "datemodified"));
				}
				if (DoCheckRule(HealthCheckerRuleTypes.IsEarlierDate))
				{
					if (asFieldNames.Contains("ch_date")) iziFieldsToConfirm.Add(new KeyValuePair<int, string>(asFieldNames.GetArrayIndex("ch_date") + 1, "ch_date"));
				}
				if (DoCheckRule(HealthCheckerRuleTypes.IsEarlierDate))
				{
					if (asFieldNames.Contains("sq_crdate")) iziFieldsToConfirm.Add(new KeyValuePair<int, string>(asFieldNames.GetArrayIndex("sq_crdate") + 1, "sq_crdate"));
				}
				if (DoCheckRule(HealthCheckerRuleTypes.IsEarlierDate))
				{
					if (asFieldNames.Contains("sq_amdate")) iziFieldsToConfirm.Add(new KeyValuePair<int, string>(asFieldNames.GetArrayIndex("sq_amdate") + 1, "sq_amdate"));
				}
				// These are the columns that get per-value checks in the switch below. The list is
				// built whatever rules are on, and each case checks its own rule type. It uses the
				// same +1 ordinal shift as the list above.
				List<KeyValuePair<int, string>> izFieldsToLog = new List<KeyValuePair<int, string>>();
				if (asFieldNames.Contains("id")) izFieldsToLog.Add(new KeyValuePair<int, string>(asFieldNames.GetArrayIndex("id") + 1, "id"));
				if (asFieldNames.Contains("datecreated")) izFieldsToLog.Add(new KeyValuePair<int, string>(asFieldNames.GetArrayIndex("datecreated") + 1, "datecreated"));
				if (asFieldNames.Contains("datemodified")) izFieldsToLog.Add(new KeyValuePair<int, string>(asFieldNames.GetArrayIndex("datemodified") + 1, "datemodified"));
				if (asFieldNames.Contains("state")) izFieldsToLog.Add(new KeyValuePair<int, string>(asFieldNames.GetArrayIndex("state") + 1, "state"));
				if (asFieldNames.Contains("ch_ref")) izFieldsToLog.Add(new KeyValuePair<int, string>(asFieldNames.GetArrayIndex("ch_ref") + 1, "ch_ref"));
				if (asFieldNames.Contains("ch_date")) izFieldsToLog.Add(new KeyValuePair<int, string>(asFieldNames.GetArrayIndex("ch_date") + 1, "ch_date"));
				if (asFieldNames.Contains("ch_delchg")) izFieldsToLog.Add(new KeyValuePair<int, string>(asFieldNames.GetArrayIndex("ch_delchg") + 1, "ch_delchg"));
				if (asFieldNames.Contains("ch_vat")) izFieldsToLog.Add(new KeyValuePair<int, string>(asFieldNames.GetArrayIndex("ch_vat") + 1, "ch_vat"));
				if (asFieldNames.Contains("ch_user")) izFieldsToLog.Add(new KeyValuePair<int, string>(asFieldNames.GetArrayIndex("ch_user") + 1, "ch_user"));
				if (asFieldNames.Contains("ch_dref")) izFieldsToLog.Add(new KeyValuePair<int, string>(asFieldNames.GetArrayIndex("ch_dref") + 1, "ch_dref"));
				if (asFieldNames.Contains("ch_creator")) izFieldsToLog.Add(new KeyValuePair<int, string>(asFieldNames.GetArrayIndex("ch_creator") + 1, "ch_creator"));
				// The full-table scan runs only when at least one list has an entry.
				if (izFieldsToRead.Count > 0 || iziFieldsToConfirm.Count > 0 || izFieldsToLog.Count > 0)
				{
					LogPhaseMessage("Checking for invalid values");
					LogStartTime("DHC.Table.cghead,Summary,Invalid values");
					// RecNo() is put first so the row's record number travels with the row, and it
					// is the reason every ordinal is shifted by one. If the reader is null, the
					// scan is skipped but the end time is still logged.
					OleDbDataReader reader = Database.GetDataReader("SELECT RecNo() as recno, * FROM cghead", "cghead", "");
					if (reader != null)
					{
						// iBatchCounter counts field reads, not rows. With three readable fields,
						// the progress message appears after 100000 reads, which is about 33,334
						// rows.
						var iBatchCounter = 0;
						// bErrorLogged starts true and is set to false by the first issue this
						// scan logs through it. So only that first call passes true, and every
						// later call passes false. The date checks below pass a literal true and
						// leave it unchanged.
						var bErrorLogged = true;
						var iBatchCount = 0;
						var sFieldValue = string.Empty;
						// Cancellation is checked before each row, so a cancelled run stops after
						// the row in progress and still closes the reader.
						while (!Feedback.HealthCheckerFeedback.Result.ProcessCancelled && reader.Read())
						{
							// This list is rebuilt for each row, so a column that could not be
							// read on one row is still checked on the next.
							List<string> asUnreadableFields = new List<string>();
							foreach (var sFieldName in izFieldsToRead)
							{
								// Calling ToString forces the provider to convert the stored
								// value, which is where a value that cannot be represented fails.
								try
								{
									sFieldValue = reader[sFieldName].ToString();
								}
								catch (InvalidOperationException ex)
								{
									// Provider errors whose message begins with this text get the
									// explanation that the value is too large. Any other
									// InvalidOperationException is logged with its own message.
									if (ex.Message.StartsWith("The provider could not determine the Decimal value"))
									{
										LogTableError("cghead", reader, "Cannot read value from 'cghead." + sFieldName + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "ch_ref", "GRN Reference", bErrorLogged);
									}
                                    else
									{
										LogTableError("cghead", reader, "Cannot read value from 'cghead." + sFieldName + "'. Reason: " + ex.Message + ".", "ch_ref", "GRN Reference", bErrorLogged);
									}
									// Recording the column here makes the switch below skip it for
									// this row, so a value that already failed is not read again
									// and logged twice.
									asUnreadableFields.Add(sFieldName);
									bErrorLogged = false;
								}
								catch (Exception ex)
								{
									LogTableError("cghead", reader, "Cannot read value from 'cghead." + sFieldName + "'. Reason: " + ex.Message + ".", "ch_ref", "GRN Reference", bErrorLogged);
									bErrorLogged = false;
								}
								iBatchCounter++;
								// The counter goes back to zero at 100000 and iBatchCount numbers
								// the progress messages: 1, 2, 3 and so on.
								if (iBatchCounter == 100000)
								{
									iBatchCount++;
									LogPhaseMessage(string.Format("Checking for invalid values batch {0}", iBatchCount));
									iBatchCounter = 0;
								}
							}
							foreach(var kv in iziFieldsToConfirm)
							{
								// Non-null dates with a year before 1899 are split into two cases.
								// A year below 1753 is logged as an error, while a year from 1753
								// to 1898 is logged as a warning. For example, 15/06/1700 gives an
								// error and 15/06/1850 gives a warning.
								if (!reader.IsDBNull(kv.Key) && reader.GetDateTime(kv.Key).Year < 1899)
								{
									DateTime dateValue = reader.GetDateTime(kv.Key);
									if (dateValue.Year < 1753)
									{
										LogTableError("cghead", reader, "Invalid date '" + dateValue.ToString("dd/MM/yyyy") + "' in field '" + kv.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
									}
                                    else
                                    {
										LogTableWarning("cghead", reader, "Suspect date '" + dateValue.ToString("dd/MM/yyyy") + "' in field '" + kv.Value + "'. Very old date encountered.", "id", "Unique ID", true);
									}
								}
							}

							// When the state column exists and reads as "2", each empty-value
							// finding on this row is logged as a warning instead of an error. The
							// min/max and code checks are warnings in every case.
							bool isEmpty = asFieldNames.Contains("state") && reader["state"].ToString() == "2";
							foreach (KeyValuePair<int, string> kv in izFieldsToLog)
							{
								// Columns whose read failed with InvalidOperationException above
								// are skipped here, so each column is judged once per row.
								if (!asUnreadableFields.Contains(kv.Value))
								{
									switch (kv.Value)
									{
										case "id":
											if (DoCheckRule(HealthCheckerRuleTypes.IsEmptyOrNull))
											{
												// A null id is always reported. A zero id is
												// reported only outside a pre-migration health
												// check.
												if (reader.IsDBNull(kv.Key) || (reader.GetDecimalSafe(kv.Key) == 0 && !IsPreMigrationHealthCheck))
												{
													if (isEmpty)
													{
														LogTableWarning("cghead", reader, "Field 'cghead.id' value is empty but should have a value", "ch_ref", "GRN Reference", bErrorLogged);
													}
													else
													{
														LogTableError("cghead", reader, "Field 'cghead.id' value is empty but should have a value", "ch_ref", "GRN Reference", bErrorLogged);
													}
													bErrorLogged = false;
												}
											}
											break;
										case "datecreated":
											if (DoCheckRule(HealthCheckerRuleTypes.IsEmptyOrNull))
											{
												// A date counts as empty when it is null or equal to
												// VariantBlankDate. The same test is used for
												// datemodified and ch_date.
												if (reader.IsDBNull(kv.Key) || reader.GetDateTime(kv.Key) == VariantBlankDate)
												{
													if (isEmpty)
													{
														LogTableWarning("cghead", reader, "Field 'cghead.datecreated' value is empty but should have a value", "ch_ref", "GRN Reference", bErrorLogged);
													}
													else
													{
														LogTableError("cghead", reader, "Field 'cghead.datecreated' value is empty but should have a value", "ch_ref", "GRN Reference", bErrorLogged);
													}
													bErrorLogged = false;
												}
											}
											break;
										case "datemodified":
											if (DoCheckRule(HealthCheckerRuleTypes.IsEmptyOrNull))
											{
												if (reader.IsDBNull(kv.Key) || reader.GetDateTime(kv.Key) == VariantBlankDate)
												{
													if (isEmpty)
													{
														LogTableWarning("cghead", reader, "Field 'cghead.datemodified' value is empty but should have a value", "ch_ref", "GRN Reference", bErrorLogged);
													}
													else
													{
														LogTableError("cghead", reader, "Field 'cghead.datemodified' value is empty but should have a value", "ch_ref", "GRN Reference", bErrorLogged);
													}
													bErrorLogged = false;
												}
											}
											break;
										case "state":
											if (DoCheckRule(HealthCheckerRuleTypes.IsEmptyOrNull))
											{
												// A state of zero counts as empty, as well as a null
												// state.
												if (reader.IsDBNull(kv.Key) || reader.GetInt16Safe(kv.Key) == 0)
												{
													if (isEmpty)
													{
														LogTableWarning("cghead", reader, "Field 'cghead.state' value is empty but should have a value", "ch_ref", "GRN Reference", bErrorLogged);
													}
													else
													{
														LogTableError("cghead", reader, "Field 'cghead.state' value is empty but should have a value", "ch_ref", "GRN Reference", bErrorLogged);
													}
													bErrorLogged = false;
												}
											}
											break;
										case "ch_ref":
											if (DoCheckRule(HealthCheckerRuleTypes.IsEmptyOrNull))
											{
												// An empty string returned by GetStringSafe counts
												// the same as a null. The same test is used for
												// ch_user and ch_dref.
												if (reader.IsDBNull(kv.Key) || reader.GetStringSafe(kv.Key) == "")
												{
													if (isEmpty)
													{
														LogTableWarning("cghead", reader, "Field 'cghead.ch_ref' value is empty but should have a value", "ch_ref", "GRN Reference", bErrorLogged);
													}
													else
													{
														LogTableError("cghead", reader, "Field 'cghead.ch_ref' value is empty but should have a value", "ch_ref", "GRN Reference", bErrorLogged);
													}
													bErrorLogged = false;
												}
											}
											break;
										case "ch_date":
											if (DoCheckRule(HealthCheckerRuleTypes.IsEmptyOrNull))
											{
												if (reader.IsDBNull(kv.Key) || reader.GetDateTime(kv.Key) == VariantBlankDate)
												{
													if (isEmpty)
													{
														LogTableWarning("cghead", reader, "Field 'cghead.ch_date' value is empty but should have a value", "ch_ref", "GRN Reference", bErrorLogged);
													}
													else
													{
														LogTableError("cghead", reader, "Field 'cghead.ch_date' value is empty but should have a value", "ch_ref", "GRN Reference", bErrorLogged);
													}
													bErrorLogged = false;
												}
											}
											break;
										case "ch_delchg":
											// A zero value is never range-checked, so only
											// non-zero values below -99999999 give a warning. For
											// example, -100000000 is reported and -5 is not. The
											// comparison itself is done by FieldValueIsLess
											// against the reader's own field.
											if (DoCheckRule(HealthCheckerRuleTypes.LessThanMinimum))
											{
												if (!reader.IsDBNull(kv.Key))
												{
													decimal dValue = reader.GetDecimalSafe(kv.Key);
													decimal Min = -99999999;
													if (dValue != 0 && reader.FieldValueIsLess(kv.Key, Min))
													{
														LogTableWarning("cghead", reader, string.Format("Field 'cghead.ch_delchg' value '{0}' is less than the expected minimum value '-99999999' for this field", dValue), "ch_ref", "GRN Reference", bErrorLogged);
														bErrorLogged = false;
													}
												}
											}
											// The upper bound, 999999999, is not the mirror of the
											// lower bound. A non-zero value such as 1000000000
											// gives a warning through FieldValueIsGreater.
											if (DoCheckRule(HealthCheckerRuleTypes.GreaterThanMaximum))
											{
												if (!reader.IsDBNull(kv.Key))
												{
													decimal dValue = reader.GetDecimalSafe(kv.Key);
													decimal Max = 999999999;
													if (dValue != 0 && reader.FieldValueIsGreater(kv.Key, Max))
													{
														LogTableWarning("cghead", reader, string.Format("Field 'cghead.ch_delchg' value '{0}' is greater than the expected maximum value '999999999' for this field", dValue), "ch_ref", "GRN Reference", bErrorLogged);
														bErrorLogged = false;
													}
												}
											}
											break;
										case "ch_vat":
											if (DoCheckRule(HealthCheckerRuleTypes.LessThanMinimum))
											{
												if (!reader.IsDBNull(kv.Key))
												{
													decimal dValue = reader.GetDecimalSafe(kv.Key);
													decimal Min = -99999999;
													if (dValue != 0 && reader.FieldValueIsLess(kv.Key, Min))
													{
														LogTableWarning("cghead", reader, string.Format("Field 'cghead.ch_vat' value '{0}' is less than the expected minimum value '-99999999' for this field", dValue), "ch_ref", "GRN Reference", bErrorLogged);
														bErrorLogged = false;
													}
												}
											}
											if (DoCheckRule(HealthCheckerRuleTypes.GreaterThanMaximum))
											{
												if (!reader.IsDBNull(kv.Key))
												{
													decimal dValue = reader.GetDecimalSafe(kv.Key);
													decimal Max = 999999999;
													if (dValue != 0 && reader.FieldValueIsGreater(kv.Key, Max))
													{
														LogTableWarning("cghead", reader, string.Format("Field 'cghead.ch_vat' value '{0}' is greater than the expected maximum value '999999999' for this field", dValue), "ch_ref", "GRN Reference", bErrorLogged);
														bErrorLogged = false;
													}
												}
											}
											break;
										case "ch_user":
											if (DoCheckRule(HealthCheckerRuleTypes.IsEmptyOrNull))
											{
												if (reader.IsDBNull(kv.Key) || reader.GetStringSafe(kv.Key) == "")
												{
													if (isEmpty)
													{
														LogTableWarning("cghead", reader, "Field 'cghead.ch_user' value is empty but should have a value", "ch_ref", "GRN Reference", bErrorLogged);
													}
													else
													{
														LogTableError("cghead", reader, "Field 'cghead.ch_user' value is empty but should have a value", "ch_ref", "GRN Reference", bErrorLogged);
													}
													bErrorLogged = false;
												}
											}
											break;
										case "ch_dref":
											if (DoCheckRule(HealthCheckerRuleTypes.IsEmptyOrNull))
											{
												if (reader.IsDBNull(kv.Key) || reader.GetStringSafe(kv.Key) == "")
												{
													if (isEmpty)
													{
														LogTableWarning("cghead", reader, "Field 'cghead.ch_dref' value is empty but should have a value", "ch_ref", "GRN Reference", bErrorLogged);
													}
													else
													{
														LogTableError("cghead", reader, "Field 'cghead.ch_dref' value is empty but should have a value", "ch_ref", "GRN Reference", bErrorLogged);
													}
													bErrorLogged = false;
												}
											}
											break;
										case "ch_creator":
											// Null creators are not checked. An empty string and
											// the codes DRCPT, DGRN and DPOP are accepted, and any
											// other value gives a warning.
											if (DoCheckRule(HealthCheckerRuleTypes.UnrecognisedValue))
											{
												if (!reader.IsDBNull(kv.Key))
												{
													string sValue = reader.GetStringSafe(kv.Key);
													if (sValue != "" && sValue != "DRCPT" && sValue != "DGRN" && sValue != "DPOP")
													{
														LogTableWarning("cghead", reader, "Unrecognized code '" + sValue.ToKeyDisplayText() + "' in field 'cghead." + kv.Value + "'. Recognized codes are '[Empty], DGRN, DPOP, DRCPT'", "ch_ref", "GRN Reference", bErrorLogged);
														bErrorLogged = false;
													}
												}
											}
											break;
									}
								}
							}
						}
						reader.Close();
						reader = null;
					}
					LogEndTime("DHC.Table.cghead,Summary,Invalid values");
				}
				// The duplicate checks run only under the Duplicates rule, and each query is
				// skipped if the run has been cancelled. Inside the read loops, cancellation is
				// not checked again.
				if (DoCheckRule(HealthCheckerRuleTypes.Duplicates))
				{
					LogStartTime("DHC.Table.cghead,Summary,Duplicates");
					if (!Feedback.HealthCheckerFeedback.Result.ProcessCancelled)
					{
						if (asFieldNames.Contains("ch_ref"))
						{
							LogPhaseMessage("Checking for duplicates");
							// Each row this query returns is one ch_ref value that appears more
							// than once. It is logged once, however many copies exist.
							OleDbDataReader reader = Database.GetDataReader("SELECT ch_ref, count(*) FROM cghead GROUP BY ch_ref HAVING count(*) > 1", "cghead", "");
							if (reader != null)
							{
								int iBatchCounter = 0;
								while (reader.Read())
								{
									// The final argument is true only when the counter is zero.
									// That is the first duplicate and then every 100000th one,
									// because the counter wraps back to zero.
									LogTableError("cghead", reader, "Duplicate values '" + reader.GetExpression("ch_ref") + "' found in 'ch_ref'. This should be unique.", "ch_ref", "GRN Reference", (iBatchCounter == 0));
									iBatchCounter++;
									if (iBatchCounter == 100000) iBatchCounter = 0;
								}
								reader.Close();
								reader = null;
							}
						}
					}
					if (!Feedback.HealthCheckerFeedback.Result.ProcessCancelled)
					{
						// The id duplicate check is skipped during a pre-migration health check,
						// matching the id empty check above, which also treats that case
						// differently.
						if (!IsPreMigrationHealthCheck)
						{
							if (asFieldNames.Contains("id"))
							{
								LogPhaseMessage("Checking for duplicates");
								OleDbDataReader reader = Database.GetDataReader("SELECT id, count(*) FROM cghead GROUP BY id HAVING count(*) > 1", "cghead", "");
								if (reader != null)
								{
									int iBatchCounter = 0;
									while (reader.Read())
									{
										LogTableError("cghead", reader, "Duplicate values '" + reader.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", (iBatchCounter == 0));
										iBatchCounter++;
										if (iBatchCounter == 100000) iBatchCounter = 0;
									}
									reader.Close();
									reader = null;
								}
							}
						}
					}
					LogEndTime("DHC.Table.cghead,Summary,Duplicates");
				}
				// The orphan check runs only when cghead has a ch_dcref column. The end time is
				// logged whether or not that column exists.
				if (DoCheckRule(HealthCheckerRuleTypes.Orphans))
				{
					if (!Feedback.HealthCheckerFeedback.Result.ProcessCancelled)
					{
						if (asFieldNames.Contains("ch_dcref"))
						{
							LogStartTime("DHC.Table.cghead,ccarr,Orphans");
							LogPhaseMessage("Checking for orphaned records");
							// ccarr's columns are read to check that the join column exists before
							// the query is built. Without cc_ref, the orphan query is not run.
							var ccarrfields = Database.GetAllFieldNames("ccarr", "cghead");
							if (ccarrfields.Contains("cc_ref"))
							{
								// The left outer join leaves parent.cc_ref null where no ccarr row
								// matches. Rows with a blank ch_dcref are left out, so only
								// non-blank keys that match no ccarr row are reported.
								OleDbDataReader reader = Database.GetDataReader("SELECT RecNo() as recno, child.* FROM cghead child LEFT OUTER JOIN ccarr parent on child.ch_dcref == parent.cc_ref where IsNull(parent.cc_ref) and (child.ch_dcref != \"\") ", "cghead", "");
								if (reader != null)
								{
									int iBatchCounter = 0;
									while (reader.Read())
									{
										// The message shows the unmatched key, and the row is
										// identified by its ch_ref, which is passed as the key
										// field.
										LogTableError("cghead", reader, "Referential integrity issue. No matching record can be found in 'ccarr' for foreign key '" + reader["ch_dcref"].ToKeyDisplayText() + "'", "ch_ref", "GRN Reference", (iBatchCounter == 0));
										iBatchCounter++;
										if (iBatchCounter == 100000) iBatchCounter = 0;
									}
									reader.Close();
									reader = null;
								}
							}
							LogEndTime("DHC.Table.cghead,ccarr,Orphans");
						}
					}
					LogEndTime("DHC.Table.cghead,Orphans");
				}
			}
			// This is reached on every path, including a missing table and a cancelled run, so
			// each phase start is closed.
			LogPhaseEnd();
		}
		#endregion
	}
}
