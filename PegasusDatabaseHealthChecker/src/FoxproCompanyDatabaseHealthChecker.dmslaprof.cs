/*
 * Scans the dmslaprof table of a FoxPro company database and reports problem values through
 * HealthCheckerFeedback. ValidateTable_dmslaprof first reads the table's field names and builds
 * three lists: fields to probe for unreadable values, date fields to test for very old dates, and
 * reader ordinals for the per-field emptiness and range tests. It then reads the records once
 * through an OleDbDataReader and runs those tests in that order, so a field found unreadable on a
 * row is skipped by the later tests for that row. A grouped query then looks for duplicate id
 * values. Each check is gated by DoCheckRule, and the whole phase is bracketed by LogPhaseStart
 * and LogPhaseEnd.
 */
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Linq;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
	/// <summary>
	/// This health checker class handles checking and repairing Foxpro Company databases
	/// </summary>
	internal partial class FoxproCompanyDatabaseHealthChecker : CoreHealthChecker
	{
		/// <summary>
		/// Runs all dmslaprof checks in one method that takes no arguments and returns nothing;
		/// every finding goes to HealthCheckerFeedback. It works on whichever of the listed columns
		/// actually exist, so a table missing some of them is checked only on the ones present. A
		/// missing table produces just the phase start and end.
		/// </summary>
		private void ValidateTable_dmslaprof()
		{
			// Validate table dmslaprof
			//		1) Incorrect record values
			//			- id
			//			- datecreated
			//			- datemodified
			//			- state
			//			- allocated
			//			- planned
			//			- travelling
			//			- working
			//			- complete
			//			- amberalloc
			//			- amberplan
			//			- ambertrav
			//			- amberwork
			//			- ambercomp
			//			- pmmaintvis
			//			- minhours
			//			- starttime
			//			- finishtime
			
			HealthCheckerFeedback.LogPhaseStart("Table dmslaprof", "dmslaprof", "SLA Profiles");
			
			// Do we have anything to check
			if (Database.DoesTableExist("dmslaprof"))
			{
				// Get the table definition
				string[] TableFields = Database.GetAllFieldNames("dmslaprof", "");

				// Build a list of field names
				// Fields cannot be empty
				List<string> FieldsThatCannotBeEmpty = new List<string>();
				// Fields added here are only probed in the scan by reading them through the
				// reader's name indexer. A read that throws is logged, and nothing else about the
				// value is tested in that loop. The rule flag is evaluated again for each field,
				// so with FieldCannotBeEmpty off this list stays empty. state, datecreated and
				// datemodified are never added here.
				if (DoCheckRule(HealthCheckerRuleTypes.FieldCannotBeEmpty) && TableFields.Contains("id"))
					FieldsThatCannotBeEmpty.Add("id");
				if (DoCheckRule(HealthCheckerRuleTypes.FieldCannotBeEmpty) && TableFields.Contains("allocated"))
					FieldsThatCannotBeEmpty.Add("allocated");
				if (DoCheckRule(HealthCheckerRuleTypes.FieldCannotBeEmpty) && TableFields.Contains("planned"))
					FieldsThatCannotBeEmpty.Add("planned");
				if (DoCheckRule(HealthCheckerRuleTypes.FieldCannotBeEmpty) && TableFields.Contains("travelling"))
					FieldsThatCannotBeEmpty.Add("travelling");
				if (DoCheckRule(HealthCheckerRuleTypes.FieldCannotBeEmpty) && TableFields.Contains("working"))
					FieldsThatCannotBeEmpty.Add("working");
				if (DoCheckRule(HealthCheckerRuleTypes.FieldCannotBeEmpty) && TableFields.Contains("complete"))
					FieldsThatCannotBeEmpty.Add("complete");
				if (DoCheckRule(HealthCheckerRuleTypes.FieldCannotBeEmpty) && TableFields.Contains("amberalloc"))
					FieldsThatCannotBeEmpty.Add("amberalloc");
				if (DoCheckRule(HealthCheckerRuleTypes.FieldCannotBeEmpty) && TableFields.Contains("amberplan"))
					FieldsThatCannotBeEmpty.Add("amberplan");
				if (DoCheckRule(HealthCheckerRuleTypes.FieldCannotBeEmpty) && TableFields.Contains("ambertrav"))
					FieldsThatCannotBeEmpty.Add("ambertrav");
				if (DoCheckRule(HealthCheckerRuleTypes.FieldCannotBeEmpty) && TableFields.Contains("amberwork"))
					FieldsThatCannotBeEmpty.Add("amberwork");
				if (DoCheckRule(HealthCheckerRuleTypes.FieldCannotBeEmpty) && TableFields.Contains("ambercomp"))
					FieldsThatCannotBeEmpty.Add("ambercomp");
				if (DoCheckRule(HealthCheckerRuleTypes.FieldCannotBeEmpty) && TableFields.Contains("pmmaintvis"))
					FieldsThatCannotBeEmpty.Add("pmmaintvis");
				if (DoCheckRule(HealthCheckerRuleTypes.FieldCannotBeEmpty) && TableFields.Contains("minhours"))
					FieldsThatCannotBeEmpty.Add("minhours");
				if (DoCheckRule(HealthCheckerRuleTypes.FieldCannotBeEmpty) && TableFields.Contains("starttime"))
					FieldsThatCannotBeEmpty.Add("starttime");
				if (DoCheckRule(HealthCheckerRuleTypes.FieldCannotBeEmpty) && TableFields.Contains("finishtime"))
					FieldsThatCannotBeEmpty.Add("finishtime");

				// Build a list of fields with the index position so that we can check if their values are valid
				List<KeyValuePair<int, string>> SuspectDateFields = new List<KeyValuePair<int, string>>();
				// Ordinals are the field's position in TableFields plus one, because the scan
				// query puts RecNo() as recno in column 0 ahead of *. For example, if datecreated
				// is TableFields[3], its reader ordinal is 4. This relies on GetAllFieldNames
				// returning fields in the same order as SELECT *.
				if (DoCheckRule(HealthCheckerRuleTypes.SuspectDates) && TableFields.Contains("datecreated"))
					SuspectDateFields.Add(new KeyValuePair<int, string>(TableFields.GetArrayIndex("datecreated") + 1, "datecreated"));
				if (DoCheckRule(HealthCheckerRuleTypes.SuspectDates) && TableFields.Contains("datemodified"))
					SuspectDateFields.Add(new KeyValuePair<int, string>(TableFields.GetArrayIndex("datemodified") + 1, "datemodified"));

				// Empty field checker - fields cannot be empty
				List<KeyValuePair<int, string>> FieldsToSelectInEmptyCheck = new List<KeyValuePair<int, string>>();
				// Unlike the two lists above, this one is not gated by any rule: every known
				// column that exists is added. The switch in the scan then decides for each field
				// which rule applies. Entries use the same plus-one ordinal offset.
				if (TableFields.Contains("id"))
					FieldsToSelectInEmptyCheck.Add(new KeyValuePair<int, string>(TableFields.GetArrayIndex("id") + 1, "id"));
				if (TableFields.Contains("datecreated"))
					FieldsToSelectInEmptyCheck.Add(new KeyValuePair<int, string>(TableFields.GetArrayIndex("datecreated") + 1, "datecreated"));
				if (TableFields.Contains("datemodified"))
					FieldsToSelectInEmptyCheck.Add(new KeyValuePair<int, string>(TableFields.GetArrayIndex("datemodified") + 1, "datemodified"));
				if (TableFields.Contains("state"))
					FieldsToSelectInEmptyCheck.Add(new KeyValuePair<int, string>(TableFields.GetArrayIndex("state") + 1, "state"));
				if (TableFields.Contains("allocated"))
					FieldsToSelectInEmptyCheck.Add(new KeyValuePair<int, string>(TableFields.GetArrayIndex("allocated") + 1, "allocated"));
				if (TableFields.Contains("planned"))
					FieldsToSelectInEmptyCheck.Add(new KeyValuePair<int, string>(TableFields.GetArrayIndex("planned") + 1, "planned"));
				if (TableFields.Contains("travelling"))
					FieldsToSelectInEmptyCheck.Add(new KeyValuePair<int, string>(TableFields.GetArrayIndex("travelling") + 1, "travelling"));
				if (TableFields.Contains("working"))
					FieldsToSelectInEmptyCheck.Add(new KeyValuePair<int, string>(TableFields.GetArrayIndex("working") + 1, "working"));
				if (TableFields.Contains("complete"))
					FieldsToSelectInEmptyCheck.Add(new KeyValuePair<int, string>(TableFields.GetArrayIndex("complete") + 1, "complete"));
				if (TableFields.Contains("amberalloc"))
					FieldsToSelectInEmptyCheck.Add(new KeyValuePair<int, string>(TableFields.GetArrayIndex("amberalloc") + 1, "amberalloc"));
				if (TableFields.Contains("amberplan"))
					FieldsToSelectInEmptyCheck.Add(new KeyValuePair<int, string>(TableFields.GetArrayIndex("amberplan") + 1, "amberplan"));
				if (TableFields.Contains("ambertrav"))
					FieldsToSelectInEmptyCheck.Add(new KeyValuePair<int, string>(TableFields.GetArrayIndex("ambertrav") + 1, "ambertrav"));
				if (TableFields.Contains("amberwork"))
					FieldsToSelectInEmptyCheck.Add(new KeyValuePair<int, string>(TableFields.GetArrayIndex("amberwork") + 1, "amberwork"));
				if (TableFields.Contains("ambercomp"))
					FieldsToSelectInEmptyCheck.Add(new KeyValuePair<int, string>(TableFields.GetArrayIndex("ambercomp") + 1, "ambercomp"));
				if (TableFields.Contains("pmmaintvis"))
					FieldsToSelectInEmptyCheck.Add(new KeyValuePair<int, string>(TableFields.GetArrayIndex("pmmaintvis") + 1, "pmmaintvis"));
				if (TableFields.Contains("minhours"))
					FieldsToSelectInEmptyCheck.Add(new KeyValuePair<int, string>(TableFields.GetArrayIndex("minhours") + 1, "minhours"));
				if (TableFields.Contains("starttime"))
					FieldsToSelectInEmptyCheck.Add(new KeyValuePair<int, string>(TableFields.GetArrayIndex("starttime") + 1, "starttime"));
				if (TableFields.Contains("finishtime"))
					FieldsToSelectInEmptyCheck.Add(new KeyValuePair<int, string>(TableFields.GetArrayIndex("finishtime") + 1, "finishtime"));

				// Do we have anything to check
				if (FieldsThatCannotBeEmpty.Count > 0 || SuspectDateFields.Count > 0 || FieldsToSelectInEmptyCheck.Count > 0)
				{
					// FieldsToSelectInEmptyCheck fills whenever the table has at least one listed
					// column, so the scan runs even when every rule is switched off. In that case
					// each record is still read, but nothing is logged.
					HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");

					// This timing key is repeated verbatim in the LogEndTime call after the reader
					// is closed.
					HealthCheckerFeedback.LogStartTime("DHC.Table.dmslaprof,Summary,Invalid values");

					// One forward-only pass over the whole table. RecNo() is the FoxPro record
					// number, added as the first column, which is why every ordinal in the lists
					// above is shifted by one.
					OleDbDataReader dbReader = Database.GetDataReader("SELECT RecNo() as recno, * FROM dmslaprof", "dmslaprof", "");
					// If no reader comes back, nothing is scanned, but the end time below is still
					// logged.
					if (dbReader != null)
					{
						// counter counts individual field reads in the probe loop, not records,
						// and drives the batch progress messages.
						int counter = 0;
						// FirstError is passed to the loggers and cleared after the first finding,
						// so only the first logged issue of the scan is flagged as first. The
						// suspect-date logs pass true directly and leave FirstError unchanged.
						bool FirstError = true;
						int BatchCounter = 0;
						string ValueToConvert = string.Empty;

						// Cancellation is tested before Read, so a cancelled run stops without
						// advancing and still reaches Close below.
						while (!HealthCheckerFeedback.Result.ProcessCancelled && dbReader.Read())
						{
							// Rebuilt for each record. It collects the fields that threw
							// InvalidOperationException on this row, so the emptiness and range
							// tests skip those fields for this row only.
							List<string> FieldsThatCannotBeEmpty_IllegalCharacterErrorsFound = new List<string>();

							// Check fields that cannot be empty
							foreach (var FiledName in FieldsThatCannotBeEmpty)
							{
								// Only whether this read throws matters. The string it produces is
								// not inspected afterwards.
								try
								{
									ValueToConvert = dbReader[FiledName].ToString();
								}
								catch (InvalidOperationException ie)
								{
									// The column value is thought to be invalid - most likely cause is a value that is too large to fit in the allowed column length
									// Single out errors like "The provider could not determine the Decimal value"
									if (ie.Message.StartsWith("The provider could not determine the Decimal value"))
									{
										// The provider's message is matched by prefix, so
										// differently worded text falls to the generic branch
										// below. Both branches of this catch add the field to the
										// skip list for the row.
										HealthCheckerFeedback.LogTableError("dmslaprof", dbReader, string.Format("Cannot read value from 'dmslaprof.{0}'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", FiledName), "id", "Id", FirstError);
									}
									else
									{
										// Log the other error encountered
										HealthCheckerFeedback.LogTableError("dmslaprof", dbReader, string.Format("Cannot read value from 'dmslaprof.{0}'. Reason: {1}.", FiledName, ie.Message), "id", "Id", FirstError);
									}

									// Keep track of the error so that when checking for NULls, we can skip these fields
									FieldsThatCannotBeEmpty_IllegalCharacterErrorsFound.Add(FiledName);

									// Cleared only after logging, so the first finding of the
									// whole scan carries the true flag.
									FirstError = false;
								}
								catch (Exception ex)
								{
									// Exceptions other than InvalidOperationException are logged,
									// but the field is not added to the skip list. The emptiness
									// and range tests below therefore still read it on this row.
									HealthCheckerFeedback.LogTableError("dmslaprof", dbReader, string.Format("Cannot read value from 'dmslaprof.{0}'. Reason: {1}.", FiledName, ex.Message), "id", "Id", FirstError);
									FirstError = false;
								}

								// Incremented once per probed field per record. With all 15 probe
								// fields present, 6666 records give 99990 reads, so the first
								// batch message comes during the 6667th record. With
								// FieldCannotBeEmpty off, no batch messages appear at all.
								counter++;
								if (counter == 100000)
								{
									BatchCounter++;
									// Messages are numbered 1, 2, 3 and so on. counter then
									// restarts, so the next message comes after another 100000
									// reads.
									HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", BatchCounter));
									counter = 0;
								}
							}

							// Check suspect dates
							foreach (var SuspectDateField in SuspectDateFields)
							{
								// No point in checking when value is NULL
								if (!dbReader.IsDBNull(SuspectDateField.Key))
								{
									// Null dates were excluded just above. Dates from 1899 onward
									// pass silently, and older ones are split at 1753. For
									// example, a year of 1700 is logged as an error, 1850 as a
									// warning, and 1950 not at all.
									if (dbReader.GetDateTime(SuspectDateField.Key).Year < 1899)
									{
										// The same value is read again so it can feed both the
										// 1753 test and the dd/MM/yyyy text in the message.
										DateTime dateTime = dbReader.GetDateTime(SuspectDateField.Key);
										if(dateTime.Year < 1753)
											HealthCheckerFeedback.LogTableError("dmslaprof", dbReader, string.Format("Invalid date '{0}' in field '{1}'. Cannot have a date prior to 01/01/1753.",
												dateTime.ToString("dd/MM/yyyy"), SuspectDateField.Value), "id", "Unique ID", true);
										else
											HealthCheckerFeedback.LogTableWarning("dmslaprof", dbReader, string.Format("Suspect date '{0}' in field '{1}'. Very old date encountered.",
												dateTime.ToString("dd/MM/yyyy"), SuspectDateField.Value), "id", "Unique ID", true);
									}
								}
							}

							// Empty values are only logged as warnings for records with state 2 - build flag to do this
							bool LogAsWarning = TableFields.Contains("state") ? (dbReader["state"].ToString() == "2") : false;

							// Empty field checker - check fields cannot be empty i.e. fields of type char, integer, numeric, etc..
							foreach (var FieldInfo in FieldsToSelectInEmptyCheck)
							{
								// Only check fields we havenet already found an error with
								if (!FieldsThatCannotBeEmpty_IllegalCharacterErrorsFound.Contains(FieldInfo.Value))
								{
									// Each case applies the rules for one column. id, the two
									// dates and state get an emptiness test whose severity depends
									// on LogAsWarning. Numeric columns get separate minimum and
									// maximum range tests, which log errors except for minhours. A
									// field name with no case is ignored.
									switch (FieldInfo.Value)
									{
										case "id":
											// LogAsWarning comes from the row's state column: when
											// its text equals "2", the emptiness findings in these
											// four cases are logged as warnings. When the table
											// has no state column, they are always errors.
											if (DoCheckRule(HealthCheckerRuleTypes.FieldValueCannotBeNULLOrEmpty))
											{
												// NULL field
												if (dbReader.IsDBNull(FieldInfo.Key) || (dbReader.GetDecimalSafe(FieldInfo.Key) == 0 && !IsPreMigrationHealthCheck))
												{
													// Reaching here means id is null, or reads as zero
													// through GetDecimalSafe while
													// IsPreMigrationHealthCheck is false. Pre-migration
													// runs therefore report only null ids.
													if (LogAsWarning)
														HealthCheckerFeedback.LogTableWarning("dmslaprof", dbReader, "Field 'dmslaprof.id' value is empty but should have a value", "id", "Id", FirstError);
													else
														HealthCheckerFeedback.LogTableError("dmslaprof", dbReader, "Field 'dmslaprof.id' value is empty but should have a value", "id", "Id", FirstError);
													// FirstError is cleared after either severity, so a
													// warning can also be the first finding.
													FirstError = false;
												}
											}
											break;
										case "datecreated":
											// The date counts as empty when it is null or equal to
											// VariantBlankDate. The short-circuit || means
											// GetDateTime is called only after IsDBNull has ruled
											// out null.
											if (DoCheckRule(HealthCheckerRuleTypes.FieldValueCannotBeNULLOrEmpty))
											{
												// NULL field
												if (dbReader.IsDBNull(FieldInfo.Key) || dbReader.GetDateTime(FieldInfo.Key) == VariantBlankDate)
												{
													// Unlike the suspect-date test, which ignores nulls,
													// this emptiness test also fires when the value is
													// null.
													if (LogAsWarning)
														HealthCheckerFeedback.LogTableWarning("dmslaprof", dbReader, "Field 'dmslaprof.datecreated' value is empty but should have a value", "id", "Id", FirstError);
													else
														HealthCheckerFeedback.LogTableError("dmslaprof", dbReader, "Field 'dmslaprof.datecreated' value is empty but should have a value", "id", "Id", FirstError);
													FirstError = false;
												}
											}
											break;
										case "datemodified":
											// Same test as datecreated; only the column named in
											// the message differs.
											if (DoCheckRule(HealthCheckerRuleTypes.FieldValueCannotBeNULLOrEmpty))
											{
												// NULL field
												if (dbReader.IsDBNull(FieldInfo.Key) || dbReader.GetDateTime(FieldInfo.Key) == VariantBlankDate)
												{
													if (LogAsWarning)
														HealthCheckerFeedback.LogTableWarning("dmslaprof", dbReader, "Field 'dmslaprof.datemodified' value is empty but should have a value", "id", "Id", FirstError);
													else
														HealthCheckerFeedback.LogTableError("dmslaprof", dbReader, "Field 'dmslaprof.datemodified' value is empty but should have a value", "id", "Id", FirstError);
													FirstError = false;
												}
											}
											break;
										case "state":
											// state is read as a 16-bit integer through
											// GetInt16Safe, and zero counts as empty. A row with
											// state 0 is therefore reported even though the value
											// is not null.
											if (DoCheckRule(HealthCheckerRuleTypes.FieldValueCannotBeNULLOrEmpty))
											{
												// NULL field
												if (dbReader.IsDBNull(FieldInfo.Key) || dbReader.GetInt16Safe(FieldInfo.Key) == 0)
												{
													if (LogAsWarning)
														HealthCheckerFeedback.LogTableWarning("dmslaprof", dbReader, "Field 'dmslaprof.state' value is empty but should have a value", "id", "Id", FirstError);
													else
														HealthCheckerFeedback.LogTableError("dmslaprof", dbReader, "Field 'dmslaprof.state' value is empty but should have a value", "id", "Id", FirstError);
													FirstError = false;
												}
											}
											break;
										case "allocated":
											// Range tests run only on non-null values, and a
											// stored zero is skipped through ValueInDatabase != 0.
											// The comparison itself is made by FieldValueIsLess
											// against -99999.
											if (DoCheckRule(HealthCheckerRuleTypes.FieldValueIsLessThanMinimum))
											{
												if (!dbReader.IsDBNull(FieldInfo.Key))
												{													
													// The decimal read here feeds only the zero test and
													// the message text, not the comparison.
													decimal ValueInDatabase = dbReader.GetDecimalSafe(FieldInfo.Key);
													// The limit appears twice, here and literally in the
													// message text below, so both must change together.
													decimal ValueAllowedInField = Convert.ToDecimal("-99999");
													// Check that the value is not less than the minimum
													if (ValueInDatabase != 0 && dbReader.FieldValueIsLess(FieldInfo.Key, ValueAllowedInField))
													{
														HealthCheckerFeedback.LogTableError("dmslaprof", dbReader, string.Format("Field 'dmslaprof.allocated' value '{0}' is less than the allowed minimum value '-99999' that should be stored in the database field", ValueInDatabase), "id", "Id", FirstError);
														FirstError = false;
													}
												}
											}
											// The maximum test is independent of the minimum test.
											// Both rules are evaluated, and either may log for the
											// same value.
											if (DoCheckRule(HealthCheckerRuleTypes.FieldValueIsGreaterThanMaximum))
											{
												if (!dbReader.IsDBNull(FieldInfo.Key))
												{
													decimal ValueInDatabase = dbReader.GetDecimalSafe(FieldInfo.Key);
													decimal ValueAllowedInField = Convert.ToDecimal("999999");
													// Check that the value is not greater than the maximum allowed
													if (ValueInDatabase != 0 && dbReader.FieldValueIsGreater(FieldInfo.Key, ValueAllowedInField))
													{
														HealthCheckerFeedback.LogTableError("dmslaprof", dbReader, string.Format("Field 'dmslaprof.allocated' value '{0}' is greater than the allowed maximum value '999999' that should be stored in the database field", ValueInDatabase), "id", "Id", FirstError);
														FirstError = false;
													}
												}
											}
											break;
										// planned, travelling, working and complete use the same
										// -99999 to 999999 limits as allocated. Each case repeats
										// the block with its own column name in the messages.
										case "planned":
											if (DoCheckRule(HealthCheckerRuleTypes.FieldValueIsLessThanMinimum))
											{
												if (!dbReader.IsDBNull(FieldInfo.Key))
												{
													decimal ValueInDatabase = dbReader.GetDecimalSafe(FieldInfo.Key);
													decimal ValueAllowedInField = Convert.ToDecimal("-99999");
													// Check that the value is not less than the minimum
													if (ValueInDatabase != 0 && dbReader.FieldValueIsLess(FieldInfo.Key, ValueAllowedInField))
													{
														HealthCheckerFeedback.LogTableError("dmslaprof", dbReader, string.Format("Field 'dmslaprof.planned' value '{0}' is less than the allowed minimum value '-99999' that should be stored in the database field", ValueInDatabase), "id", "Id", FirstError);
														FirstError = false;
													}
												}
											}
											if (DoCheckRule(HealthCheckerRuleTypes.FieldValueIsGreaterThanMaximum))
											{
												if (!dbReader.IsDBNull(FieldInfo.Key))
												{
													decimal ValueInDatabase = dbReader.GetDecimalSafe(FieldInfo.Key);
													decimal ValueAllowedInField = Convert.ToDecimal("999999");
													// Check that the value is not greater than the maximum allowed
													if (ValueInDatabase != 0 && dbReader.FieldValueIsGreater(FieldInfo.Key, ValueAllowedInField))
													{
														HealthCheckerFeedback.LogTableError("dmslaprof", dbReader, string.Format("Field 'dmslaprof.planned' value '{0}' is greater than the allowed maximum value '999999' that should be stored in the database field", ValueInDatabase), "id", "Id", FirstError);
														FirstError = false;
													}
												}
											}
											break;
										case "travelling":
											if (DoCheckRule(HealthCheckerRuleTypes.FieldValueIsLessThanMinimum))
											{
												if (!dbReader.IsDBNull(FieldInfo.Key))
												{
													decimal ValueInDatabase = dbReader.GetDecimalSafe(FieldInfo.Key);
													decimal ValueAllowedInField = Convert.ToDecimal("-99999");
													// Check that the value is not less than the minimum
													if (ValueInDatabase != 0 && dbReader.FieldValueIsLess(FieldInfo.Key, ValueAllowedInField))
													{
														HealthCheckerFeedback.LogTableError("dmslaprof", dbReader, string.Format("Field 'dmslaprof.travelling' value '{0}' is less than the allowed minimum value '-99999' that should be stored in the database field", ValueInDatabase), "id", "Id", FirstError);
														FirstError = false;
													}
												}
											}
											if (DoCheckRule(HealthCheckerRuleTypes.FieldValueIsGreaterThanMaximum))
											{
												if (!dbReader.IsDBNull(FieldInfo.Key))
												{
													decimal ValueInDatabase = dbReader.GetDecimalSafe(FieldInfo.Key);
													decimal ValueAllowedInField = Convert.ToDecimal("999999");
													// Check that the value is not greater than the maximum allowed
													if (ValueInDatabase != 0 && dbReader.FieldValueIsGreater(FieldInfo.Key, ValueAllowedInField))
													{
														HealthCheckerFeedback.LogTableError("dmslaprof", dbReader, string.Format("Field 'dmslaprof.travelling' value '{0}' is greater than the allowed maximum value '999999' that should be stored in the database field", ValueInDatabase), "id", "Id", FirstError);
														FirstError = false;
													}
												}
											}
											break;
										case "working":
											if (DoCheckRule(HealthCheckerRuleTypes.FieldValueIsLessThanMinimum))
											{
												if (!dbReader.IsDBNull(FieldInfo.Key))
												{
													decimal ValueInDatabase = dbReader.GetDecimalSafe(FieldInfo.Key);
													decimal ValueAllowedInField = Convert.ToDecimal("-99999");
													// Check that the value is not less than the minimum
													if (ValueInDatabase != 0 && dbReader.FieldValueIsLess(FieldInfo.Key, ValueAllowedInField))
													{
														HealthCheckerFeedback.LogTableError("dmslaprof", dbReader, string.Format("Field 'dmslaprof.working' value '{0}' is less than the allowed minimum value '-99999' that should be stored in the database field", ValueInDatabase), "id", "Id", FirstError);
														FirstError = false;
													}
												}
											}
											if (DoCheckRule(HealthCheckerRuleTypes.FieldValueIsGreaterThanMaximum))
											{
												if (!dbReader.IsDBNull(FieldInfo.Key))
												{
													decimal ValueInDatabase = dbReader.GetDecimalSafe(FieldInfo.Key);
													decimal ValueAllowedInField = Convert.ToDecimal("999999");
													// Check that the value is not greater than the maximum allowed
													if (ValueInDatabase != 0 && dbReader.FieldValueIsGreater(FieldInfo.Key, ValueAllowedInField))
													{
														HealthCheckerFeedback.LogTableError("dmslaprof", dbReader, string.Format("Field 'dmslaprof.working' value '{0}' is greater than the allowed maximum value '999999' that should be stored in the database field", ValueInDatabase), "id", "Id", FirstError);
														FirstError = false;
													}
												}
											}
											break;
										case "complete":
											if (DoCheckRule(HealthCheckerRuleTypes.FieldValueIsLessThanMinimum))
											{
												if (!dbReader.IsDBNull(FieldInfo.Key))
												{
													decimal ValueInDatabase = dbReader.GetDecimalSafe(FieldInfo.Key);
													decimal ValueAllowedInField = Convert.ToDecimal("-99999");
													// Check that the value is not less than the minimum
													if (ValueInDatabase != 0 && dbReader.FieldValueIsLess(FieldInfo.Key, ValueAllowedInField))
													{
														HealthCheckerFeedback.LogTableError("dmslaprof", dbReader, string.Format("Field 'dmslaprof.complete' value '{0}' is less than the allowed minimum value '-99999' that should be stored in the database field", ValueInDatabase), "id", "Id", FirstError);
														FirstError = false;
													}
												}
											}
											if (DoCheckRule(HealthCheckerRuleTypes.FieldValueIsGreaterThanMaximum))
											{
												if (!dbReader.IsDBNull(FieldInfo.Key))
												{
													decimal ValueInDatabase = dbReader.GetDecimalSafe(FieldInfo.Key);
													decimal ValueAllowedInField = Convert.ToDecimal("999999");
													// Check that the value is not greater than the maximum allowed
													if (ValueInDatabase != 0 && dbReader.FieldValueIsGreater(FieldInfo.Key, ValueAllowedInField))
													{
														HealthCheckerFeedback.LogTableError("dmslaprof", dbReader, string.Format("Field 'dmslaprof.complete' value '{0}' is greater than the allowed maximum value '999999' that should be stored in the database field", ValueInDatabase), "id", "Id", FirstError);
														FirstError = false;
													}
												}
											}
											break;
										// The amber columns, amberalloc through ambercomp, use
										// narrower limits of -999 to 9999 in the same two-test
										// pattern.
										case "amberalloc":
											if (DoCheckRule(HealthCheckerRuleTypes.FieldValueIsLessThanMinimum))
											{
												if (!dbReader.IsDBNull(FieldInfo.Key))
												{
													decimal ValueInDatabase = dbReader.GetDecimalSafe(FieldInfo.Key);
													decimal ValueAllowedInField = Convert.ToDecimal("-999");
													// Check that the value is not less than the minimum
													if (ValueInDatabase != 0 && dbReader.FieldValueIsLess(FieldInfo.Key, ValueAllowedInField))
													{
														HealthCheckerFeedback.LogTableError("dmslaprof", dbReader, string.Format("Field 'dmslaprof.amberalloc' value '{0}' is less than the allowed minimum value '-999' that should be stored in the database field", ValueInDatabase), "id", "Id", FirstError);
														FirstError = false;
													}
												}
											}
											if (DoCheckRule(HealthCheckerRuleTypes.FieldValueIsGreaterThanMaximum))
											{
												if (!dbReader.IsDBNull(FieldInfo.Key))
												{
													decimal ValueInDatabase = dbReader.GetDecimalSafe(FieldInfo.Key);
													decimal ValueAllowedInField = Convert.ToDecimal("9999");
													// Check that the value is not greater than the maximum allowed
													if (ValueInDatabase != 0 && dbReader.FieldValueIsGreater(FieldInfo.Key, ValueAllowedInField))
													{
														HealthCheckerFeedback.LogTableError("dmslaprof", dbReader, string.Format("Field 'dmslaprof.amberalloc' value '{0}' is greater than the allowed maximum value '9999' that should be stored in the database field", ValueInDatabase), "id", "Id", FirstError);
														FirstError = false;
													}
												}
											}
											break;
										case "amberplan":
											if (DoCheckRule(HealthCheckerRuleTypes.FieldValueIsLessThanMinimum))
											{
												if (!dbReader.IsDBNull(FieldInfo.Key))
												{
													decimal ValueInDatabase = dbReader.GetDecimalSafe(FieldInfo.Key);
													decimal ValueAllowedInField = Convert.ToDecimal("-999");
													// Check that the value is not less than the minimum
													if (ValueInDatabase != 0 && dbReader.FieldValueIsLess(FieldInfo.Key, ValueAllowedInField))
													{
														HealthCheckerFeedback.LogTableError("dmslaprof", dbReader, string.Format("Field 'dmslaprof.amberplan' value '{0}' is less than the allowed minimum value '-999' that should be stored in the database field", ValueInDatabase), "id", "Id", FirstError);
														FirstError = false;
													}
												}
											}
											if (DoCheckRule(HealthCheckerRuleTypes.FieldValueIsGreaterThanMaximum))
											{
												if (!dbReader.IsDBNull(FieldInfo.Key))
												{
													decimal ValueInDatabase = dbReader.GetDecimalSafe(FieldInfo.Key);
													decimal ValueAllowedInField = Convert.ToDecimal("9999");
													// Check that the value is not greater than the maximum allowed
													if (ValueInDatabase != 0 && dbReader.FieldValueIsGreater(FieldInfo.Key, ValueAllowedInField))
													{
														HealthCheckerFeedback.LogTableError("dmslaprof", dbReader, string.Format("Field 'dmslaprof.amberplan' value '{0}' is greater than the allowed maximum value '9999' that should be stored in the database field", ValueInDatabase), "id", "Id", FirstError);
														FirstError = false;
													}
												}
											}
											break;
										case "ambertrav":
											if (DoCheckRule(HealthCheckerRuleTypes.FieldValueIsLessThanMinimum))
											{
												if (!dbReader.IsDBNull(FieldInfo.Key))
												{
													decimal ValueInDatabase = dbReader.GetDecimalSafe(FieldInfo.Key);
													decimal ValueAllowedInField = Convert.ToDecimal("-999");
													// Check that the value is not less than the minimum
													if (ValueInDatabase != 0 && dbReader.FieldValueIsLess(FieldInfo.Key, ValueAllowedInField))
													{
														HealthCheckerFeedback.LogTableError("dmslaprof", dbReader, string.Format("Field 'dmslaprof.ambertrav' value '{0}' is less than the allowed minimum value '-999' that should be stored in the database field", ValueInDatabase), "id", "Id", FirstError);
														FirstError = false;
													}
												}
											}
											if (DoCheckRule(HealthCheckerRuleTypes.FieldValueIsGreaterThanMaximum))
											{
												if (!dbReader.IsDBNull(FieldInfo.Key))
												{
													decimal ValueInDatabase = dbReader.GetDecimalSafe(FieldInfo.Key);
													decimal ValueAllowedInField = Convert.ToDecimal("9999");
													// Check that the value is not greater than the maximum allowed
													if (ValueInDatabase != 0 && dbReader.FieldValueIsGreater(FieldInfo.Key, ValueAllowedInField))
													{
														HealthCheckerFeedback.LogTableError("dmslaprof", dbReader, string.Format("Field 'dmslaprof.ambertrav' value '{0}' is greater than the allowed maximum value '9999' that should be stored in the database field", ValueInDatabase), "id", "Id", FirstError);
														FirstError = false;
													}
												}
											}
											break;
										case "amberwork":
											if (DoCheckRule(HealthCheckerRuleTypes.FieldValueIsLessThanMinimum))
											{
												if (!dbReader.IsDBNull(FieldInfo.Key))
												{
													decimal ValueInDatabase = dbReader.GetDecimalSafe(FieldInfo.Key);
													decimal ValueAllowedInField = Convert.ToDecimal("-999");
													// Check that the value is not less than the minimum
													if (ValueInDatabase != 0 && dbReader.FieldValueIsLess(FieldInfo.Key, ValueAllowedInField))
													{
														HealthCheckerFeedback.LogTableError("dmslaprof", dbReader, string.Format("Field 'dmslaprof.amberwork' value '{0}' is less than the allowed minimum value '-999' that should be stored in the database field", ValueInDatabase), "id", "Id", FirstError);
														FirstError = false;
													}
												}
											}
											if (DoCheckRule(HealthCheckerRuleTypes.FieldValueIsGreaterThanMaximum))
											{
												if (!dbReader.IsDBNull(FieldInfo.Key))
												{
													decimal ValueInDatabase = dbReader.GetDecimalSafe(FieldInfo.Key);
													decimal ValueAllowedInField = Convert.ToDecimal("9999");
													// Check that the value is not greater than the maximum allowed
													if (ValueInDatabase != 0 && dbReader.FieldValueIsGreater(FieldInfo.Key, ValueAllowedInField))
													{
														HealthCheckerFeedback.LogTableError("dmslaprof", dbReader, string.Format("Field 'dmslaprof.amberwork' value '{0}' is greater than the allowed maximum value '9999' that should be stored in the database field", ValueInDatabase), "id", "Id", FirstError);
														FirstError = false;
													}
												}
											}
											break;
										case "ambercomp":
											if (DoCheckRule(HealthCheckerRuleTypes.FieldValueIsLessThanMinimum))
											{
												if (!dbReader.IsDBNull(FieldInfo.Key))
												{
													decimal ValueInDatabase = dbReader.GetDecimalSafe(FieldInfo.Key);
													decimal ValueAllowedInField = Convert.ToDecimal("-999");
													// Check that the value is not less than the minimum
													if (ValueInDatabase != 0 && dbReader.FieldValueIsLess(FieldInfo.Key, ValueAllowedInField))
													{
														HealthCheckerFeedback.LogTableError("dmslaprof", dbReader, string.Format("Field 'dmslaprof.ambercomp' value '{0}' is less than the allowed minimum value '-999' that should be stored in the database field", ValueInDatabase), "id", "Id", FirstError);
														FirstError = false;
													}
												}
											}
											if (DoCheckRule(HealthCheckerRuleTypes.FieldValueIsGreaterThanMaximum))
											{
												if (!dbReader.IsDBNull(FieldInfo.Key))
												{
													decimal ValueInDatabase = dbReader.GetDecimalSafe(FieldInfo.Key);
													decimal ValueAllowedInField = Convert.ToDecimal("9999");
													// Check that the value is not greater than the maximum allowed
													if (ValueInDatabase != 0 && dbReader.FieldValueIsGreater(FieldInfo.Key, ValueAllowedInField))
													{
														HealthCheckerFeedback.LogTableError("dmslaprof", dbReader, string.Format("Field 'dmslaprof.ambercomp' value '{0}' is greater than the allowed maximum value '9999' that should be stored in the database field", ValueInDatabase), "id", "Id", FirstError);
														FirstError = false;
													}
												}
											}
											break;
										// pmmaintvis has the narrowest limits in this method, -99
										// to 999.
										case "pmmaintvis":
											if (DoCheckRule(HealthCheckerRuleTypes.FieldValueIsLessThanMinimum))
											{
												if (!dbReader.IsDBNull(FieldInfo.Key))
												{
													decimal ValueInDatabase = dbReader.GetDecimalSafe(FieldInfo.Key);
													decimal ValueAllowedInField = Convert.ToDecimal("-99");
													// Check that the value is not less than the minimum
													if (ValueInDatabase != 0 && dbReader.FieldValueIsLess(FieldInfo.Key, ValueAllowedInField))
													{
														HealthCheckerFeedback.LogTableError("dmslaprof", dbReader, string.Format("Field 'dmslaprof.pmmaintvis' value '{0}' is less than the allowed minimum value '-99' that should be stored in the database field", ValueInDatabase), "id", "Id", FirstError);
														FirstError = false;
													}
												}
											}
											if (DoCheckRule(HealthCheckerRuleTypes.FieldValueIsGreaterThanMaximum))
											{
												if (!dbReader.IsDBNull(FieldInfo.Key))
												{
													decimal ValueInDatabase = dbReader.GetDecimalSafe(FieldInfo.Key);
													decimal ValueAllowedInField = Convert.ToDecimal("999");
													// Check that the value is not greater than the maximum allowed
													if (ValueInDatabase != 0 && dbReader.FieldValueIsGreater(FieldInfo.Key, ValueAllowedInField))
													{
														HealthCheckerFeedback.LogTableError("dmslaprof", dbReader, string.Format("Field 'dmslaprof.pmmaintvis' value '{0}' is greater than the allowed maximum value '999' that should be stored in the database field", ValueInDatabase), "id", "Id", FirstError);
														FirstError = false;
													}
												}
											}
											break;
										// minhours shares the -99999 to 999999 limits but logs
										// out-of-range values as warnings worded as 'expected'
										// rather than 'allowed'. It still clears FirstError like
										// the error cases.
										case "minhours":
											if (DoCheckRule(HealthCheckerRuleTypes.FieldValueIsLessThanMinimum))
											{
												if (!dbReader.IsDBNull(FieldInfo.Key))
												{
													decimal ValueInDatabase = dbReader.GetDecimalSafe(FieldInfo.Key);
													decimal ValueAllowedInField = Convert.ToDecimal("-99999");
													// Check that the value is not less than the minimum
													if (ValueInDatabase != 0 && dbReader.FieldValueIsLess(FieldInfo.Key, ValueAllowedInField))
													{
														HealthCheckerFeedback.LogTableWarning("dmslaprof", dbReader, string.Format("Field 'dmslaprof.minhours' value '{0}' is less than the expected minimum value '-99999' for this field", ValueInDatabase), "id", "Id", FirstError);
														FirstError = false;
													}
												}
											}
											if (DoCheckRule(HealthCheckerRuleTypes.FieldValueIsGreaterThanMaximum))
											{
												if (!dbReader.IsDBNull(FieldInfo.Key))
												{
													decimal ValueInDatabase = dbReader.GetDecimalSafe(FieldInfo.Key);
													decimal ValueAllowedInField = Convert.ToDecimal("999999");
													// Check that the value is not greater than the maximum allowed
													if (ValueInDatabase != 0 && dbReader.FieldValueIsGreater(FieldInfo.Key, ValueAllowedInField))
													{
														HealthCheckerFeedback.LogTableWarning("dmslaprof", dbReader, string.Format("Field 'dmslaprof.minhours' value '{0}' is greater than the expected maximum value '999999' for this field", ValueInDatabase), "id", "Id", FirstError);
														FirstError = false;
													}
												}
											}
											break;
										// starttime and finishtime use the amber limits, -999 to
										// 9999, and are read as decimals like every other
										// range-checked column.
										case "starttime":
											if (DoCheckRule(HealthCheckerRuleTypes.FieldValueIsLessThanMinimum))
											{
												if (!dbReader.IsDBNull(FieldInfo.Key))
												{
													decimal ValueInDatabase = dbReader.GetDecimalSafe(FieldInfo.Key);
													decimal ValueAllowedInField = Convert.ToDecimal("-999");
													// Check that the value is not less than the minimum
													if (ValueInDatabase != 0 && dbReader.FieldValueIsLess(FieldInfo.Key, ValueAllowedInField))
													{
														HealthCheckerFeedback.LogTableError("dmslaprof", dbReader, string.Format("Field 'dmslaprof.starttime' value '{0}' is less than the allowed minimum value '-999' that should be stored in the database field", ValueInDatabase), "id", "Id", FirstError);
														FirstError = false;
													}
												}
											}
											if (DoCheckRule(HealthCheckerRuleTypes.FieldValueIsGreaterThanMaximum))
											{
												if (!dbReader.IsDBNull(FieldInfo.Key))
												{
													decimal ValueInDatabase = dbReader.GetDecimalSafe(FieldInfo.Key);
													decimal ValueAllowedInField = Convert.ToDecimal("9999");
													// Check that the value is not greater than the maximum allowed
													if (ValueInDatabase != 0 && dbReader.FieldValueIsGreater(FieldInfo.Key, ValueAllowedInField))
													{
														HealthCheckerFeedback.LogTableError("dmslaprof", dbReader, string.Format("Field 'dmslaprof.starttime' value '{0}' is greater than the allowed maximum value '9999' that should be stored in the database field", ValueInDatabase), "id", "Id", FirstError);
														FirstError = false;
													}
												}
											}
											break;
										case "finishtime":
											if (DoCheckRule(HealthCheckerRuleTypes.FieldValueIsLessThanMinimum))
											{
												if (!dbReader.IsDBNull(FieldInfo.Key))
												{
													decimal ValueInDatabase = dbReader.GetDecimalSafe(FieldInfo.Key);
													decimal ValueAllowedInField = Convert.ToDecimal("-999");
													// Check that the value is not less than the minimum
													if (ValueInDatabase != 0 && dbReader.FieldValueIsLess(FieldInfo.Key, ValueAllowedInField))
													{
														HealthCheckerFeedback.LogTableError("dmslaprof", dbReader, string.Format("Field 'dmslaprof.finishtime' value '{0}' is less than the allowed minimum value '-999' that should be stored in the database field", ValueInDatabase), "id", "Id", FirstError);
														FirstError = false;
													}
												}
											}
											if (DoCheckRule(HealthCheckerRuleTypes.FieldValueIsGreaterThanMaximum))
											{
												if (!dbReader.IsDBNull(FieldInfo.Key))
												{
													decimal ValueInDatabase = dbReader.GetDecimalSafe(FieldInfo.Key);
													decimal ValueAllowedInField = Convert.ToDecimal("9999");
													// Check that the value is not greater than the maximum allowed
													if (ValueInDatabase != 0 && dbReader.FieldValueIsGreater(FieldInfo.Key, ValueAllowedInField))
													{
														HealthCheckerFeedback.LogTableError("dmslaprof", dbReader, string.Format("Field 'dmslaprof.finishtime' value '{0}' is greater than the allowed maximum value '9999' that should be stored in the database field", ValueInDatabase), "id", "Id", FirstError);
														FirstError = false;
													}
												}
											}
											break;
									}
								}
							}
						}

						// Reached after the loop ends, whether normally or by cancellation. The
						// duplicate query below therefore opens its reader with this one already
						// closed.
						dbReader.Close();
						dbReader = null;
					}

					// Logged even when the reader was null, so the start time logged before the
					// scan always has a matching end.
					HealthCheckerFeedback.LogEndTime("DHC.Table.dmslaprof,Summary,Invalid values");
				}

				// The duplicate check does not depend on the scan: it runs whenever its rule is
				// on, even if the scan was skipped. It does not run after a cancellation or in a
				// pre-migration check.
				if (DoCheckRule(HealthCheckerRuleTypes.DuplicateRecordsExist))
				{
					HealthCheckerFeedback.LogStartTime("DHC.Table.dmslaprof,Summary,Duplicates");

					// Check the index fields which should be unique
					if (!HealthCheckerFeedback.Result.ProcessCancelled)
					{
						// Pre-migration runs skip duplicate ids entirely, just as they accept a
						// zero id in the emptiness test.
						if (!IsPreMigrationHealthCheck && TableFields.Contains("id"))
						{
							HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

							// Each returned row is one duplicated id value with its count, not one
							// row per duplicate record. For example, three records with id 5 yield
							// one finding.
							OleDbDataReader dbReader = Database.GetDataReader("SELECT id, count(*) FROM dmslaprof GROUP BY id HAVING count(*) > 1", "dmslaprof", "");
							if (dbReader != null)
							{
								int counter = 0;
								// This loop does not test ProcessCancelled, so once started it
								// reports every duplicated id the query returns.
								while (dbReader.Read())
								{
									// The first-error flag is true only when counter is 0. After
									// 100000 findings counter resets, so finding 100001 is flagged
									// as first again.
									HealthCheckerFeedback.LogTableError("dmslaprof", dbReader, "Duplicate values '" + dbReader.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", (counter == 0));
									counter++;
									if (counter == 100000)
										counter = 0;
								}
								dbReader.Close();
								dbReader = null;
							}
						}
					}

					// Matches the start key logged before the duplicate query, and is logged
					// whether or not the query actually ran.
					HealthCheckerFeedback.LogEndTime("DHC.Table.dmslaprof,Summary,Duplicates");
				}
			}

			// Runs even when the table does not exist, closing the phase opened at the start of
			// the method.
			HealthCheckerFeedback.LogPhaseEnd();
		}
	}
}
