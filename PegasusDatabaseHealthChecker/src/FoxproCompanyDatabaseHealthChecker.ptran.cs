/*
 * Scans the ptran table of a FoxPro company database and reports data problems through
 * HealthCheckerFeedback, as one method of the partial FoxproCompanyDatabaseHealthChecker class. It
 * first reads the table's column names and builds lists of the columns that exist and whose rules
 * DoCheckRule enables. It then streams every record once through an OleDbDataReader to test
 * unreadable numbers, very old dates, blank values, code sets and numeric bounds. Separate SQL
 * queries follow for duplicate id values and for three foreign-key columns with no parent row.
 * Each stage is wrapped in LogStartTime/LogEndTime keys and the whole run in
 * LogPhaseStart/LogPhaseEnd, and Result.ProcessCancelled stops further records and stages from
 * being started.
 */
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Data.OleDb;
using System.Linq;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    internal partial class FoxproCompanyDatabaseHealthChecker : CoreHealthChecker
    {
		/// <summary>
		/// Runs every enabled check on ptran in a fixed order: the single record pass, then
		/// duplicates, then orphans. Findings go to HealthCheckerFeedback as errors or warnings
		/// that identify the record by its 'id' column. The method returns nothing and only reads
		/// the table. If the table is absent, only the phase start and end entries are written.
		/// </summary>
		private void ValidateTable_ptran()
		{
			// The phase opened here is closed by the LogPhaseEnd call at the very end of the
			// method, which runs whether or not the table exists. An early return added between
			// the two calls would skip that closing call.
			HealthCheckerFeedback.LogPhaseStart("Table ptran", "ptran", "Transactions");

			// Every check below needs the table to be present; when DoesTableExist returns false,
			// control goes straight to LogPhaseEnd.
			if (Database.DoesTableExist("ptran"))
			{
				// Fields holds the column names in table order. Contains on this array is the LINQ
				// extension, an exact, case-sensitive match against the names GetAllFieldNames
				// returns, so a column the table lacks is simply left out of every list. The
				// positions in this array also become reader ordinals through GetArrayIndex.
				string[] Fields = Database.GetAllFieldNames("ptran");

				// Create a list of all fields to check for invalid values
				var InvalidValueFields = new List<string>();
				// Columns listed here get a read-by-name probe on each record, which catches
				// stored values the OLE DB provider cannot convert. The rule is tested once per
				// column, so with InvalidNumbers off the list stays empty and no probe runs. The
				// list holds names only because the probe reads through the string indexer. Text
				// and date columns such as pt_account or pt_trdate are never probed; 22 numeric
				// columns at most are.
				if (DoCheckRule(HealthCheckerRuleTypes.InvalidNumbers) && Fields.Contains("id")) { InvalidValueFields.Add("id"); }
				if (DoCheckRule(HealthCheckerRuleTypes.InvalidNumbers) && Fields.Contains("pt_trvalue")) { InvalidValueFields.Add("pt_trvalue"); }
				if (DoCheckRule(HealthCheckerRuleTypes.InvalidNumbers) && Fields.Contains("pt_vatval")) { InvalidValueFields.Add("pt_vatval"); }
				if (DoCheckRule(HealthCheckerRuleTypes.InvalidNumbers) && Fields.Contains("pt_trbal")) { InvalidValueFields.Add("pt_trbal"); }
				if (DoCheckRule(HealthCheckerRuleTypes.InvalidNumbers) && Fields.Contains("pt_payflag")) { InvalidValueFields.Add("pt_payflag"); }
				if (DoCheckRule(HealthCheckerRuleTypes.InvalidNumbers) && Fields.Contains("pt_set1day")) { InvalidValueFields.Add("pt_set1day"); }
				if (DoCheckRule(HealthCheckerRuleTypes.InvalidNumbers) && Fields.Contains("pt_set1")) { InvalidValueFields.Add("pt_set1"); }
				if (DoCheckRule(HealthCheckerRuleTypes.InvalidNumbers) && Fields.Contains("pt_set2day")) { InvalidValueFields.Add("pt_set2day"); }
				if (DoCheckRule(HealthCheckerRuleTypes.InvalidNumbers) && Fields.Contains("pt_set2")) { InvalidValueFields.Add("pt_set2"); }
				if (DoCheckRule(HealthCheckerRuleTypes.InvalidNumbers) && Fields.Contains("pt_fcrate")) { InvalidValueFields.Add("pt_fcrate"); }
				if (DoCheckRule(HealthCheckerRuleTypes.InvalidNumbers) && Fields.Contains("pt_fcdec")) { InvalidValueFields.Add("pt_fcdec"); }
				if (DoCheckRule(HealthCheckerRuleTypes.InvalidNumbers) && Fields.Contains("pt_fcval")) { InvalidValueFields.Add("pt_fcval"); }
				if (DoCheckRule(HealthCheckerRuleTypes.InvalidNumbers) && Fields.Contains("pt_fcbal")) { InvalidValueFields.Add("pt_fcbal"); }
				if (DoCheckRule(HealthCheckerRuleTypes.InvalidNumbers) && Fields.Contains("pt_adval")) { InvalidValueFields.Add("pt_adval"); }
				if (DoCheckRule(HealthCheckerRuleTypes.InvalidNumbers) && Fields.Contains("pt_fadval")) { InvalidValueFields.Add("pt_fadval"); }
				if (DoCheckRule(HealthCheckerRuleTypes.InvalidNumbers) && Fields.Contains("pt_euro")) { InvalidValueFields.Add("pt_euro"); }
				if (DoCheckRule(HealthCheckerRuleTypes.InvalidNumbers) && Fields.Contains("pt_payadvl")) { InvalidValueFields.Add("pt_payadvl"); }
				if (DoCheckRule(HealthCheckerRuleTypes.InvalidNumbers) && Fields.Contains("pt_adjsv")) { InvalidValueFields.Add("pt_adjsv"); }
				if (DoCheckRule(HealthCheckerRuleTypes.InvalidNumbers) && Fields.Contains("pt_vatset1")) { InvalidValueFields.Add("pt_vatset1"); }
				if (DoCheckRule(HealthCheckerRuleTypes.InvalidNumbers) && Fields.Contains("pt_vatset2")) { InvalidValueFields.Add("pt_vatset2"); }
				if (DoCheckRule(HealthCheckerRuleTypes.InvalidNumbers) && Fields.Contains("pt_pyroute")) { InvalidValueFields.Add("pt_pyroute"); }
				if (DoCheckRule(HealthCheckerRuleTypes.InvalidNumbers) && Fields.Contains("pt_fcvat")) { InvalidValueFields.Add("pt_fcvat"); }

				// Create a list of all dates to check for out of range values
				var DateFields = new List<KeyValuePair<int, string>>();
				// Each entry pairs a reader ordinal with the column name. The ordinal is the array
				// index plus one because the record query puts RecNo() in front of the table's own
				// columns; for example, if datecreated sits at index 1 in Fields, it is read at
				// ordinal 2. Only these ten date columns are range-checked, and only when
				// UnrecognizedDates is enabled.
				if (DoCheckRule(HealthCheckerRuleTypes.UnrecognizedDates) && Fields.Contains("datecreated")) { DateFields.Add(new KeyValuePair<int, string>(Fields.GetArrayIndex("datecreated") + 1, "datecreated")); }
				if (DoCheckRule(HealthCheckerRuleTypes.UnrecognizedDates) && Fields.Contains("datemodified")) { DateFields.Add(new KeyValuePair<int, string>(Fields.GetArrayIndex("datemodified") + 1, "datemodified")); }
				if (DoCheckRule(HealthCheckerRuleTypes.UnrecognizedDates) && Fields.Contains("pt_trdate")) { DateFields.Add(new KeyValuePair<int, string>(Fields.GetArrayIndex("pt_trdate") + 1, "pt_trdate")); }
				if (DoCheckRule(HealthCheckerRuleTypes.UnrecognizedDates) && Fields.Contains("pt_crdate")) { DateFields.Add(new KeyValuePair<int, string>(Fields.GetArrayIndex("pt_crdate") + 1, "pt_crdate")); }
				if (DoCheckRule(HealthCheckerRuleTypes.UnrecognizedDates) && Fields.Contains("pt_payday")) { DateFields.Add(new KeyValuePair<int, string>(Fields.GetArrayIndex("pt_payday") + 1, "pt_payday")); }
				if (DoCheckRule(HealthCheckerRuleTypes.UnrecognizedDates) && Fields.Contains("pt_dueday")) { DateFields.Add(new KeyValuePair<int, string>(Fields.GetArrayIndex("pt_dueday") + 1, "pt_dueday")); }
				if (DoCheckRule(HealthCheckerRuleTypes.UnrecognizedDates) && Fields.Contains("pt_pedate")) { DateFields.Add(new KeyValuePair<int, string>(Fields.GetArrayIndex("pt_pedate") + 1, "pt_pedate")); }
				if (DoCheckRule(HealthCheckerRuleTypes.UnrecognizedDates) && Fields.Contains("pt_rdate")) { DateFields.Add(new KeyValuePair<int, string>(Fields.GetArrayIndex("pt_rdate") + 1, "pt_rdate")); }
				if (DoCheckRule(HealthCheckerRuleTypes.UnrecognizedDates) && Fields.Contains("pt_nlpdate")) { DateFields.Add(new KeyValuePair<int, string>(Fields.GetArrayIndex("pt_nlpdate") + 1, "pt_nlpdate")); }
				if (DoCheckRule(HealthCheckerRuleTypes.UnrecognizedDates) && Fields.Contains("pt_lastpay")) { DateFields.Add(new KeyValuePair<int, string>(Fields.GetArrayIndex("pt_lastpay") + 1, "pt_lastpay")); }

				// Create a list of all fields to check for blank values
				var AllFields = new List<KeyValuePair<int, string>>();
				// AllFields is filled with no rule test: it lists every one of these 32 columns
				// that the table has, and it drives the switch in the record loop, where each case
				// applies its own rules. Keys use the same index-plus-one ordinal as DateFields.
				// The switch has no default branch, so a name added here does nothing until it
				// gets a matching case.
				if (Fields.Contains("id")) { AllFields.Add(new KeyValuePair<int, string>(Fields.GetArrayIndex("id") + 1, "id")); }
				if (Fields.Contains("datecreated")) { AllFields.Add(new KeyValuePair<int, string>(Fields.GetArrayIndex("datecreated") + 1, "datecreated")); }
				if (Fields.Contains("datemodified")) { AllFields.Add(new KeyValuePair<int, string>(Fields.GetArrayIndex("datemodified") + 1, "datemodified")); }
				if (Fields.Contains("state")) { AllFields.Add(new KeyValuePair<int, string>(Fields.GetArrayIndex("state") + 1, "state")); }
				if (Fields.Contains("pt_account")) { AllFields.Add(new KeyValuePair<int, string>(Fields.GetArrayIndex("pt_account") + 1, "pt_account")); }
				if (Fields.Contains("pt_trdate")) { AllFields.Add(new KeyValuePair<int, string>(Fields.GetArrayIndex("pt_trdate") + 1, "pt_trdate")); }
				if (Fields.Contains("pt_trref")) { AllFields.Add(new KeyValuePair<int, string>(Fields.GetArrayIndex("pt_trref") + 1, "pt_trref")); }
				if (Fields.Contains("pt_trtype")) { AllFields.Add(new KeyValuePair<int, string>(Fields.GetArrayIndex("pt_trtype") + 1, "pt_trtype")); }
				if (Fields.Contains("pt_trvalue")) { AllFields.Add(new KeyValuePair<int, string>(Fields.GetArrayIndex("pt_trvalue") + 1, "pt_trvalue")); }
				if (Fields.Contains("pt_vatval")) { AllFields.Add(new KeyValuePair<int, string>(Fields.GetArrayIndex("pt_vatval") + 1, "pt_vatval")); }
				if (Fields.Contains("pt_trbal")) { AllFields.Add(new KeyValuePair<int, string>(Fields.GetArrayIndex("pt_trbal") + 1, "pt_trbal")); }
				if (Fields.Contains("pt_paid")) { AllFields.Add(new KeyValuePair<int, string>(Fields.GetArrayIndex("pt_paid") + 1, "pt_paid")); }
				if (Fields.Contains("pt_advance")) { AllFields.Add(new KeyValuePair<int, string>(Fields.GetArrayIndex("pt_advance") + 1, "pt_advance")); }
				if (Fields.Contains("pt_payflag")) { AllFields.Add(new KeyValuePair<int, string>(Fields.GetArrayIndex("pt_payflag") + 1, "pt_payflag")); }
				if (Fields.Contains("pt_set1day")) { AllFields.Add(new KeyValuePair<int, string>(Fields.GetArrayIndex("pt_set1day") + 1, "pt_set1day")); }
				if (Fields.Contains("pt_set1")) { AllFields.Add(new KeyValuePair<int, string>(Fields.GetArrayIndex("pt_set1") + 1, "pt_set1")); }
				if (Fields.Contains("pt_set2day")) { AllFields.Add(new KeyValuePair<int, string>(Fields.GetArrayIndex("pt_set2day") + 1, "pt_set2day")); }
				if (Fields.Contains("pt_set2")) { AllFields.Add(new KeyValuePair<int, string>(Fields.GetArrayIndex("pt_set2") + 1, "pt_set2")); }
				if (Fields.Contains("pt_held")) { AllFields.Add(new KeyValuePair<int, string>(Fields.GetArrayIndex("pt_held") + 1, "pt_held")); }
				if (Fields.Contains("pt_fcrate")) { AllFields.Add(new KeyValuePair<int, string>(Fields.GetArrayIndex("pt_fcrate") + 1, "pt_fcrate")); }
				if (Fields.Contains("pt_fcdec")) { AllFields.Add(new KeyValuePair<int, string>(Fields.GetArrayIndex("pt_fcdec") + 1, "pt_fcdec")); }
				if (Fields.Contains("pt_fcval")) { AllFields.Add(new KeyValuePair<int, string>(Fields.GetArrayIndex("pt_fcval") + 1, "pt_fcval")); }
				if (Fields.Contains("pt_fcbal")) { AllFields.Add(new KeyValuePair<int, string>(Fields.GetArrayIndex("pt_fcbal") + 1, "pt_fcbal")); }
				if (Fields.Contains("pt_adval")) { AllFields.Add(new KeyValuePair<int, string>(Fields.GetArrayIndex("pt_adval") + 1, "pt_adval")); }
				if (Fields.Contains("pt_fadval")) { AllFields.Add(new KeyValuePair<int, string>(Fields.GetArrayIndex("pt_fadval") + 1, "pt_fadval")); }
				if (Fields.Contains("pt_euro")) { AllFields.Add(new KeyValuePair<int, string>(Fields.GetArrayIndex("pt_euro") + 1, "pt_euro")); }
				if (Fields.Contains("pt_payadvl")) { AllFields.Add(new KeyValuePair<int, string>(Fields.GetArrayIndex("pt_payadvl") + 1, "pt_payadvl")); }
				if (Fields.Contains("pt_adjsv")) { AllFields.Add(new KeyValuePair<int, string>(Fields.GetArrayIndex("pt_adjsv") + 1, "pt_adjsv")); }
				if (Fields.Contains("pt_vatset1")) { AllFields.Add(new KeyValuePair<int, string>(Fields.GetArrayIndex("pt_vatset1") + 1, "pt_vatset1")); }
				if (Fields.Contains("pt_vatset2")) { AllFields.Add(new KeyValuePair<int, string>(Fields.GetArrayIndex("pt_vatset2") + 1, "pt_vatset2")); }
				if (Fields.Contains("pt_pyroute")) { AllFields.Add(new KeyValuePair<int, string>(Fields.GetArrayIndex("pt_pyroute") + 1, "pt_pyroute")); }
				if (Fields.Contains("pt_fcvat")) { AllFields.Add(new KeyValuePair<int, string>(Fields.GetArrayIndex("pt_fcvat") + 1, "pt_fcvat")); }

				// Check for invalid values
				if (InvalidValueFields.Count > 0 || DateFields.Count > 0 || AllFields.Count > 0)
				{
					// The pass runs when any list has entries. Because AllFields only needs the
					// column to exist, this is true whenever one of the 32 listed columns is
					// present. That holds even with every rule switched off, in which case records
					// are read but nothing is reported.
					HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
					// The timing key opened here is closed after the pass, whether or not a reader
					// was obtained.
					HealthCheckerFeedback.LogStartTime("DHC.Table.ptran,Summary,Invalid values");
					// Retrieve all records that match criteria
					OleDbDataReader dataReader = Database.GetDataReader("SELECT RecNo() as recno, * FROM ptran", "ptran", "");
					// A null reader from GetDataReader skips the whole pass with no message from
					// this method. The query adds recno as column 0, so every table column sits
					// one ordinal to the right of its Fields index, which the +1 in the list
					// builders relies on. Changing this select list would misalign every ordinal
					// lookup in the date and switch checks.
					if (dataReader != null)
					{
						// RecCount counts probed values rather than records and drives the
						// progress messages; batchNumber numbers those messages from 1.
						int RecCount = 0;
						// NoTableErrorsYet starts true and is cleared after a reported problem, so
						// the value passed as the last argument to LogTableError and
						// LogTableWarning is true only up to and including the first report in
						// this pass.
						bool NoTableErrorsYet = true;
						int batchNumber = 0;
						// exceptionValueString receives each probed value as text; only a thrown
						// exception counts as a finding, not the value itself.
						string exceptionValueString = string.Empty;
						// Cancellation is tested before each Read, so a cancel takes effect
						// between records and the current record always finishes all of its
						// checks. After an early stop the loop still falls through to Close below.
						while (HealthCheckerFeedback.Result.ProcessCancelled == false && dataReader.Read())
						{
							// Create a list of all invalid value fields found
							// Any fields that have invalid values need to be skipped in the blank values check because
							// the invalid value test replaces the value that is stored with a 0 which will give false
							// reports in the blank values check
							var InvalidValueFieldsFound = new List<string>();

							// ***********************
							// Check for invalid numbers
							// ***********************
							foreach (string Fieldname in InvalidValueFields)
							{
								// Reading through the indexer forces the provider to convert the
								// stored value, and that conversion is where an unrepresentable
								// number throws. Each column is probed separately, so one bad
								// column does not stop the probes of the rest of the record.
								try
								{
									exceptionValueString = dataReader[Fieldname].ToString();
								}
								catch (InvalidOperationException invalidEx)
								{
									// This provider message is replaced with a plain explanation
									// that the stored value is too large for the field; any other
									// InvalidOperationException passes its own message through.
									if (invalidEx.Message.StartsWith("The provider could not determine the Decimal value"))
									{
										// As in every report in this method, the record is
										// identified in the log by its 'id' column under the label
										// 'Unique ID'.
										HealthCheckerFeedback.LogTableError("ptran", dataReader, "Cannot read value from 'ptran." + Fieldname + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Unique ID", NoTableErrorsYet);
									}
									else
									{
										HealthCheckerFeedback.LogTableError("ptran", dataReader, "Cannot read value from 'ptran." + Fieldname + "'. Reason: " + invalidEx.Message + ".", "id", "Unique ID", NoTableErrorsYet);
									}
									// Only InvalidOperationException marks the column as
									// unreadable for this record, so the switch below skips every
									// case for that column on this record and a second, misleading
									// report is avoided.
									InvalidValueFieldsFound.Add(Fieldname);
									NoTableErrorsYet = false;
								}
								catch (Exception ex)
								{
									// Any other exception is reported but does not add the column
									// to InvalidValueFieldsFound, so the switch still runs its
									// blank and range checks for that column on this record.
									HealthCheckerFeedback.LogTableError("ptran", dataReader, "Cannot read value from 'ptran." + Fieldname + "'. Reason: " + ex.Message + ".", "id", "Unique ID", NoTableErrorsYet);
									NoTableErrorsYet = false;
								}

								// Show batch messages to show ongoing progress
								RecCount++;
								// The counter rises once per probed column and carries across
								// records. With all 22 numeric columns probed, 4545 records make
								// 99990 reads, so the first batch message appears partway through
								// record 4546. The counter resets to 0 after each message. When no
								// column is probed, no batch messages appear at all.
								if (RecCount == 100000)
								{
									batchNumber++;
									HealthCheckerFeedback.LogPhaseMessage($"Checking for invalid values batch {batchNumber}");
									RecCount = 0;
								}
							}

							// ***********************
							// Check for out of range dates
							// ***********************
							foreach (KeyValuePair<int, string> kvp in DateFields)
							{
								// Very old dates that are out of range for OLEDB are returned as 1899-12-30 00:00:00 (amongst others)
								// This date cannot be handled by TransactSQL sp_checktable. This needs to be checked before the dates are imported
								if (dataReader.IsDBNull(kvp.Key) == false && dataReader.GetDateTime(kvp.Key).Year < 1899)
								{
									// Only non-null dates before year 1899 reach this point, so a
									// null date or any date in 1899 or later is never reported
									// here. Example: 1752-06-01 is logged as an error and
									// 1850-03-15 as a warning.
									DateTime dateVal = dataReader.GetDateTime(kvp.Key);
									// Years before 1753 fall below the range of the SQL Server
									// datetime type and are reported as errors; years 1753 through
									// 1898 only draw a warning.
									if (dateVal.Year < 1753)
									{
										HealthCheckerFeedback.LogTableError("ptran", dataReader, $"Invalid date '{dateVal.ToString("dd/MM/yyyy")}' in field '{kvp.Value}'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
									}
									else
									{
										// Unlike the other checks, both date reports pass a
										// literal true as the first-problem flag and leave
										// NoTableErrorsYet unchanged.
										HealthCheckerFeedback.LogTableWarning("ptran", dataReader, $"Suspect date '{dateVal.ToString("dd/MM/yyyy")}' in field '{kvp.Value}'. Very old date encountered.", "id", "Unique ID", true);
									}
								}
							}

							// Check state: 2=Deleted
							bool isDeletedRecord = (Fields.Contains("state") && dataReader["state"].ToString() == "2");

							// ***********************
							// Check for blank values
							// ***********************
							foreach (KeyValuePair<int, string> kvp in AllFields)
							{
								// Columns whose probe threw InvalidOperationException on this
								// record are skipped entirely. isDeletedRecord is set above when
								// the state column's text is "2". It only turns blank-value errors
								// into warnings; code and range checks treat deleted records like
								// any other. A null state reads as DBNull, whose text is empty, so
								// such a record counts as not deleted.
								if (InvalidValueFieldsFound.Contains(kvp.Value) == false)
								{
									// The switch matches on the column name. Each blank test calls
									// IsDBNull first, and because || short-circuits, the typed
									// Get...Safe read runs only on a non-null value.
									switch (kvp.Value)
									{
										// An id counts as blank when it is null or when its
										// decimal value is 0, so a record stored with id 0 is
										// reported.
										case "id":
											{
												// If all validations are wanted then run the blank values check
												if (DoCheckRule(HealthCheckerRuleTypes.BlankValues))
												{
													// Test for blank
													if (dataReader.IsDBNull(kvp.Key) || dataReader.GetDecimalSafe(kvp.Key) == 0)
													{
														// Every blank check follows this pattern: a deleted
														// record gets a warning, any other record an error,
														// and both clear NoTableErrorsYet.
														if (isDeletedRecord)
														{
															HealthCheckerFeedback.LogTableWarning("ptran", dataReader, "Field 'ptran.id' value is empty but should have a value", "id", "Unique ID", NoTableErrorsYet);
														}
														else
														{
															HealthCheckerFeedback.LogTableError("ptran", dataReader, "Field 'ptran.id' value is empty but should have a value", "id", "Unique ID", NoTableErrorsYet);
														}
														NoTableErrorsYet = false;
													}
												}
											}
											break;
										// A date column counts as blank when it is null or equals
										// VariantBlankDate, a member of this class compared here
										// by exact DateTime equality.
										case "datecreated":
											{
												// If all validations are wanted then run the blank values check
												if (DoCheckRule(HealthCheckerRuleTypes.BlankValues))
												{
													// Test for blank
													if (dataReader.IsDBNull(kvp.Key) || dataReader.GetDateTime(kvp.Key) == VariantBlankDate)
													{
														if (isDeletedRecord)
														{
															HealthCheckerFeedback.LogTableWarning("ptran", dataReader, "Field 'ptran.datecreated' value is empty but should have a value", "id", "Unique ID", NoTableErrorsYet);
														}
														else
														{
															HealthCheckerFeedback.LogTableError("ptran", dataReader, "Field 'ptran.datecreated' value is empty but should have a value", "id", "Unique ID", NoTableErrorsYet);
														}
														NoTableErrorsYet = false;
													}
												}
											}
											break;
										// Same test as datecreated. A date that is neither null
										// nor equal to VariantBlankDate passes however old it is,
										// because age is handled by the earlier date check.
										case "datemodified":
											{
												// If all validations are wanted then run the blank values check
												if (DoCheckRule(HealthCheckerRuleTypes.BlankValues))
												{
													// Test for blank
													if (dataReader.IsDBNull(kvp.Key) || dataReader.GetDateTime(kvp.Key) == VariantBlankDate)
													{
														if (isDeletedRecord)
														{
															HealthCheckerFeedback.LogTableWarning("ptran", dataReader, "Field 'ptran.datemodified' value is empty but should have a value", "id", "Unique ID", NoTableErrorsYet);
														}
														else
														{
															HealthCheckerFeedback.LogTableError("ptran", dataReader, "Field 'ptran.datemodified' value is empty but should have a value", "id", "Unique ID", NoTableErrorsYet);
														}
														NoTableErrorsYet = false;
													}
												}
											}
											break;
										// state counts as blank when it is null or when
										// GetInt16Safe yields 0. A record with state 2 is the
										// deleted case, so its own state never trips this test.
										case "state":
											{
												// If all validations are wanted then run the blank values check
												if (DoCheckRule(HealthCheckerRuleTypes.BlankValues))
												{
													// Test for blank
													if (dataReader.IsDBNull(kvp.Key) || dataReader.GetInt16Safe(kvp.Key) == 0)
													{
														if (isDeletedRecord)
														{
															HealthCheckerFeedback.LogTableWarning("ptran", dataReader, "Field 'ptran.state' value is empty but should have a value", "id", "Unique ID", NoTableErrorsYet);
														}
														else
														{
															HealthCheckerFeedback.LogTableError("ptran", dataReader, "Field 'ptran.state' value is empty but should have a value", "id", "Unique ID", NoTableErrorsYet);
														}
														NoTableErrorsYet = false;
													}
												}
											}
											break;
										// pt_account is blank when it is null or when
										// GetStringSafe returns an empty string. The pname orphan
										// query below leaves out rows whose pt_account equals an
										// empty string, so such a blank account is reported here
										// and not again as an orphan.
										case "pt_account":
											{
												// If all validations are wanted then run the blank values check
												if (DoCheckRule(HealthCheckerRuleTypes.BlankValues))
												{
													// Test for blank
													if (dataReader.IsDBNull(kvp.Key) || dataReader.GetStringSafe(kvp.Key) == "")
													{
														if (isDeletedRecord)
														{
															HealthCheckerFeedback.LogTableWarning("ptran", dataReader, "Field 'ptran.pt_account' value is empty but should have a value", "id", "Unique ID", NoTableErrorsYet);
														}
														else
														{
															HealthCheckerFeedback.LogTableError("ptran", dataReader, "Field 'ptran.pt_account' value is empty but should have a value", "id", "Unique ID", NoTableErrorsYet);
														}
														NoTableErrorsYet = false;
													}
												}
											}
											break;
										// pt_trdate uses the same null-or-VariantBlankDate test as
										// datecreated and datemodified.
										case "pt_trdate":
											{
												// If all validations are wanted then run the blank values check
												if (DoCheckRule(HealthCheckerRuleTypes.BlankValues))
												{
													// Test for blank
													if (dataReader.IsDBNull(kvp.Key) || dataReader.GetDateTime(kvp.Key) == VariantBlankDate)
													{
														if (isDeletedRecord)
														{
															HealthCheckerFeedback.LogTableWarning("ptran", dataReader, "Field 'ptran.pt_trdate' value is empty but should have a value", "id", "Unique ID", NoTableErrorsYet);
														}
														else
														{
															HealthCheckerFeedback.LogTableError("ptran", dataReader, "Field 'ptran.pt_trdate' value is empty but should have a value", "id", "Unique ID", NoTableErrorsYet);
														}
														NoTableErrorsYet = false;
													}
												}
											}
											break;
										// pt_trref uses the same null-or-empty-string test as
										// pt_account.
										case "pt_trref":
											{
												// If all validations are wanted then run the blank values check
												if (DoCheckRule(HealthCheckerRuleTypes.BlankValues))
												{
													// Test for blank
													if (dataReader.IsDBNull(kvp.Key) || dataReader.GetStringSafe(kvp.Key) == "")
													{
														if (isDeletedRecord)
														{
															HealthCheckerFeedback.LogTableWarning("ptran", dataReader, "Field 'ptran.pt_trref' value is empty but should have a value", "id", "Unique ID", NoTableErrorsYet);
														}
														else
														{
															HealthCheckerFeedback.LogTableError("ptran", dataReader, "Field 'ptran.pt_trref' value is empty but should have a value", "id", "Unique ID", NoTableErrorsYet);
														}
														NoTableErrorsYet = false;
													}
												}
											}
											break;
										// pt_trtype runs two independent checks. Under
										// MissingValues, any non-null value outside I, C, A, D, P,
										// F and B draws a warning, and an empty string is outside
										// that set. Under BlankValues, a null or empty value draws
										// an error, or a warning on a deleted record. With both
										// rules on, an empty pt_trtype is therefore reported
										// twice, while a null one is reported only by the blank
										// test.
										case "pt_trtype":
											{
												// If all validations are wanted then run the missing values check
												if (DoCheckRule(HealthCheckerRuleTypes.MissingValues))
												{
													// Test for range of values
													if (!dataReader.IsDBNull(kvp.Key))
													{
														// The string returned by GetStringSafe is compared
														// exactly, so a value that differs in case from
														// these letters is flagged. ToKeyDisplayText only
														// formats the found value for the message.
														string trtype = dataReader.GetStringSafe(kvp.Key);
														if (trtype != "I" && trtype != "C" && trtype != "A" && trtype != "D" && trtype != "P" && trtype != "F" && trtype != "B")
														{ // Valid codes = I, C, A, D, P, F, B | show unknown
															HealthCheckerFeedback.LogTableWarning("ptran", dataReader, $"Unrecognized code '{trtype.ToKeyDisplayText()}' in field 'ptran.{kvp.Value}'. Recognized codes are 'A, B, C, D, F, I, P'", "id", "Unique ID", NoTableErrorsYet);
															NoTableErrorsYet = false;
														}
													}
												}

												// If all validations are wanted then run the blank values check
												if (DoCheckRule(HealthCheckerRuleTypes.BlankValues))
												{
													// Test for blank
													if (dataReader.IsDBNull(kvp.Key) || dataReader.GetStringSafe(kvp.Key) == "")
													{
														if (isDeletedRecord)
														{
															HealthCheckerFeedback.LogTableWarning("ptran", dataReader, "Field 'ptran.pt_trtype' value is empty but should have a value", "id", "Unique ID", NoTableErrorsYet);
														}
														else
														{
															HealthCheckerFeedback.LogTableError("ptran", dataReader, "Field 'ptran.pt_trtype' value is empty but should have a value", "id", "Unique ID", NoTableErrorsYet);
														}
														NoTableErrorsYet = false;
													}
												}
											}
											break;
										// Numeric columns get two bound checks, each under its own
										// rule and each reading the value again. A zero value is
										// skipped before comparing. For pt_trvalue, -100000000000
										// is below -99999999999 and 1000000000000 is above
										// 999999999999; both are reported as warnings, not errors.
										case "pt_trvalue":
											{
												// If all validations are wanted then run the possible overflow check
												if (DoCheckRule(HealthCheckerRuleTypes.PossibleOverflow))
												{
													// Test for range of values
													if (!dataReader.IsDBNull(kvp.Key))
													{
														decimal val = dataReader.GetDecimalSafe(kvp.Key);
														decimal range = -99999999999M;
														// FieldValueIsLess receives the ordinal and the
														// bound rather than val, so it reads the column
														// itself; val appears only in the message text.
														if (val != 0 && dataReader.FieldValueIsLess<decimal>(kvp.Key, range))
														{
															HealthCheckerFeedback.LogTableWarning("ptran", dataReader, $"Field 'ptran.pt_trvalue' value '{val}' is less than the expected minimum value '-99999999999' for this field", "id", "Unique ID", NoTableErrorsYet);
															NoTableErrorsYet = false;
														}
													}
												}

												// If all validations are wanted then run the overflow limit check
												if (DoCheckRule(HealthCheckerRuleTypes.OverflowLimits))
												{
													// Test for range of values
													if (!dataReader.IsDBNull(kvp.Key))
													{
														decimal val = dataReader.GetDecimalSafe(kvp.Key);
														decimal range = 999999999999M;
														// Upper-bound twin of the test above, under
														// OverflowLimits. Because each lower bound is below
														// its upper bound, a single value can fail at most
														// one of the pair.
														if (val != 0 && dataReader.FieldValueIsGreater<decimal>(kvp.Key, range))
														{
															HealthCheckerFeedback.LogTableWarning("ptran", dataReader, $"Field 'ptran.pt_trvalue' value '{val}' is greater than the expected maximum value '999999999999' for this field", "id", "Unique ID", NoTableErrorsYet);
															NoTableErrorsYet = false;
														}
													}
												}
											}
											break;
										// pt_vatval uses the same bounds and warning level as
										// pt_trvalue.
										case "pt_vatval":
											{
												// If all validations are wanted then run the possible overflow check
												if (DoCheckRule(HealthCheckerRuleTypes.PossibleOverflow))
												{
													// Test for range of values
													if (!dataReader.IsDBNull(kvp.Key))
													{
														decimal val = dataReader.GetDecimalSafe(kvp.Key);
														decimal range = -99999999999M;
														if (val != 0 && dataReader.FieldValueIsLess<decimal>(kvp.Key, range))
														{
															HealthCheckerFeedback.LogTableWarning("ptran", dataReader, $"Field 'ptran.pt_vatval' value '{val}' is less than the expected minimum value '-99999999999' for this field", "id", "Unique ID", NoTableErrorsYet);
															NoTableErrorsYet = false;
														}
													}
												}

												// If all validations are wanted then run the overflow limit check
												if (DoCheckRule(HealthCheckerRuleTypes.OverflowLimits))
												{
													// Test for range of values
													if (!dataReader.IsDBNull(kvp.Key))
													{
														decimal val = dataReader.GetDecimalSafe(kvp.Key);
														decimal range = 999999999999M;
														if (val != 0 && dataReader.FieldValueIsGreater<decimal>(kvp.Key, range))
														{
															HealthCheckerFeedback.LogTableWarning("ptran", dataReader, $"Field 'ptran.pt_vatval' value '{val}' is greater than the expected maximum value '999999999999' for this field", "id", "Unique ID", NoTableErrorsYet);
															NoTableErrorsYet = false;
														}
													}
												}
											}
											break;
										// pt_trbal also shares pt_trvalue's bounds, so a balance
										// of 999999999999 passes and 1000000000000 is warned
										// about.
										case "pt_trbal":
											{
												// If all validations are wanted then run the possible overflow check
												if (DoCheckRule(HealthCheckerRuleTypes.PossibleOverflow))
												{
													// Test for range of values
													if (!dataReader.IsDBNull(kvp.Key))
													{
														decimal val = dataReader.GetDecimalSafe(kvp.Key);
														decimal range = -99999999999M;
														if (val != 0 && dataReader.FieldValueIsLess<decimal>(kvp.Key, range))
														{
															HealthCheckerFeedback.LogTableWarning("ptran", dataReader, $"Field 'ptran.pt_trbal' value '{val}' is less than the expected minimum value '-99999999999' for this field", "id", "Unique ID", NoTableErrorsYet);
															NoTableErrorsYet = false;
														}
													}
												}

												// If all validations are wanted then run the overflow limit check
												if (DoCheckRule(HealthCheckerRuleTypes.OverflowLimits))
												{
													// Test for range of values
													if (!dataReader.IsDBNull(kvp.Key))
													{
														decimal val = dataReader.GetDecimalSafe(kvp.Key);
														decimal range = 999999999999M;
														if (val != 0 && dataReader.FieldValueIsGreater<decimal>(kvp.Key, range))
														{
															HealthCheckerFeedback.LogTableWarning("ptran", dataReader, $"Field 'ptran.pt_trbal' value '{val}' is greater than the expected maximum value '999999999999' for this field", "id", "Unique ID", NoTableErrorsYet);
															NoTableErrorsYet = false;
														}
													}
												}
											}
											break;
										// pt_paid accepts an empty string or A, B or P under
										// MissingValues. It has no blank test, so an empty value
										// is valid here, and a null value is not checked at all.
										case "pt_paid":
											{
												// If all validations are wanted then run the missing values check
												if (DoCheckRule(HealthCheckerRuleTypes.MissingValues))
												{
													// Test for range of values
													if (!dataReader.IsDBNull(kvp.Key))
													{
														string paid = dataReader.GetStringSafe(kvp.Key);
														if (paid != "" && paid != "A" && paid != "B" && paid != "P")
														{ // Valid codes = '' (blank), A, B, P | show unknown
															HealthCheckerFeedback.LogTableWarning("ptran", dataReader, $"Unrecognized code '{paid.ToKeyDisplayText()}' in field 'ptran.{kvp.Value}'. Recognized codes are '[Empty], A, B, P'", "id", "Unique ID", NoTableErrorsYet);
															NoTableErrorsYet = false;
														}
													}
												}
											}
											break;
										// pt_advance accepts empty, N or Y under MissingValues
										// only; a value such as 'X' draws a warning, and a null
										// value is not checked.
										case "pt_advance":
											{
												// If all validations are wanted then run the missing values check
												if (DoCheckRule(HealthCheckerRuleTypes.MissingValues))
												{
													// Test for range of values
													if (!dataReader.IsDBNull(kvp.Key))
													{
														string advance = dataReader.GetStringSafe(kvp.Key);
														if (advance != "" && advance != "N" && advance != "Y")
														{ // Valid codes = '' (blank), N, Y | show unknown
															HealthCheckerFeedback.LogTableWarning("ptran", dataReader, $"Unrecognized code '{advance.ToKeyDisplayText()}' in field 'ptran.{kvp.Value}'. Recognized codes are '[Empty], N, Y'", "id", "Unique ID", NoTableErrorsYet);
															NoTableErrorsYet = false;
														}
													}
												}
											}
											break;
										// pt_payflag breaches are errors rather than warnings, and
										// the message says 'allowed' instead of 'expected'. The
										// bounds are -9999 and 99999, so -10000 and 100000 are
										// each reported once.
										case "pt_payflag":
											{
												// If all validations are wanted then run the possible overflow check
												if (DoCheckRule(HealthCheckerRuleTypes.PossibleOverflow))
												{
													// Test for range of values
													if (!dataReader.IsDBNull(kvp.Key))
													{
														decimal val = dataReader.GetDecimalSafe(kvp.Key);
														decimal range = -9999;
														if (val != 0 && dataReader.FieldValueIsLess<decimal>(kvp.Key, range))
														{
															HealthCheckerFeedback.LogTableError("ptran", dataReader, $"Field 'ptran.pt_payflag' value '{val}' is less than the allowed minimum value '-9999' that should be stored in the database field", "id", "Unique ID", NoTableErrorsYet);
															NoTableErrorsYet = false;
														}
													}
												}

												// If all validations are wanted then run the overflow limit check
												if (DoCheckRule(HealthCheckerRuleTypes.OverflowLimits))
												{
													// Test for range of values
													if (!dataReader.IsDBNull(kvp.Key))
													{
														decimal val = dataReader.GetDecimalSafe(kvp.Key);
														decimal range = 99999;
														if (val != 0 && dataReader.FieldValueIsGreater<decimal>(kvp.Key, range))
														{
															HealthCheckerFeedback.LogTableError("ptran", dataReader, $"Field 'ptran.pt_payflag' value '{val}' is greater than the allowed maximum value '99999' that should be stored in the database field", "id", "Unique ID", NoTableErrorsYet);
															NoTableErrorsYet = false;
														}
													}
												}
											}
											break;
										// pt_set1day bounds are -9 and 99 at error level: 100 or
										// -10 is reported, while any value from -9 to 99 passes.
										case "pt_set1day":
											{
												// If all validations are wanted then run the possible overflow check
												if (DoCheckRule(HealthCheckerRuleTypes.PossibleOverflow))
												{
													// Test for range of values
													if (!dataReader.IsDBNull(kvp.Key))
													{
														decimal val = dataReader.GetDecimalSafe(kvp.Key);
														decimal range = -9;
														if (val != 0 && dataReader.FieldValueIsLess<decimal>(kvp.Key, range))
														{
															HealthCheckerFeedback.LogTableError("ptran", dataReader, $"Field 'ptran.pt_set1day' value '{val}' is less than the allowed minimum value '-9' that should be stored in the database field", "id", "Unique ID", NoTableErrorsYet);
															NoTableErrorsYet = false;
														}
													}
												}

												// If all validations are wanted then run the overflow limit check
												if (DoCheckRule(HealthCheckerRuleTypes.OverflowLimits))
												{
													// Test for range of values
													if (!dataReader.IsDBNull(kvp.Key))
													{
														decimal val = dataReader.GetDecimalSafe(kvp.Key);
														decimal range = 99;
														if (val != 0 && dataReader.FieldValueIsGreater<decimal>(kvp.Key, range))
														{
															HealthCheckerFeedback.LogTableError("ptran", dataReader, $"Field 'ptran.pt_set1day' value '{val}' is greater than the allowed maximum value '99' that should be stored in the database field", "id", "Unique ID", NoTableErrorsYet);
															NoTableErrorsYet = false;
														}
													}
												}
											}
											break;
										// pt_set1 is warned about outside -999999999 to
										// 9999999999; as in every pair of bounds here, the lower
										// bound has one digit fewer than the upper.
										case "pt_set1":
											{
												// If all validations are wanted then run the possible overflow check
												if (DoCheckRule(HealthCheckerRuleTypes.PossibleOverflow))
												{
													// Test for range of values
													if (!dataReader.IsDBNull(kvp.Key))
													{
														decimal val = dataReader.GetDecimalSafe(kvp.Key);
														decimal range = -999999999;
														if (val != 0 && dataReader.FieldValueIsLess<decimal>(kvp.Key, range))
														{
															HealthCheckerFeedback.LogTableWarning("ptran", dataReader, $"Field 'ptran.pt_set1' value '{val}' is less than the expected minimum value '-999999999' for this field", "id", "Unique ID", NoTableErrorsYet);
															NoTableErrorsYet = false;
														}
													}
												}

												// If all validations are wanted then run the overflow limit check
												if (DoCheckRule(HealthCheckerRuleTypes.OverflowLimits))
												{
													// Test for range of values
													if (!dataReader.IsDBNull(kvp.Key))
													{
														decimal val = dataReader.GetDecimalSafe(kvp.Key);
														decimal range = 9999999999;
														if (val != 0 && dataReader.FieldValueIsGreater<decimal>(kvp.Key, range))
														{
															HealthCheckerFeedback.LogTableWarning("ptran", dataReader, $"Field 'ptran.pt_set1' value '{val}' is greater than the expected maximum value '9999999999' for this field", "id", "Unique ID", NoTableErrorsYet);
															NoTableErrorsYet = false;
														}
													}
												}
											}
											break;
										// pt_set2day mirrors pt_set1day: errors outside -9 to 99.
										case "pt_set2day":
											{
												// If all validations are wanted then run the possible overflow check
												if (DoCheckRule(HealthCheckerRuleTypes.PossibleOverflow))
												{
													// Test for range of values
													if (!dataReader.IsDBNull(kvp.Key))
													{
														decimal val = dataReader.GetDecimalSafe(kvp.Key);
														decimal range = -9;
														if (val != 0 && dataReader.FieldValueIsLess<decimal>(kvp.Key, range))
														{
															HealthCheckerFeedback.LogTableError("ptran", dataReader, $"Field 'ptran.pt_set2day' value '{val}' is less than the allowed minimum value '-9' that should be stored in the database field", "id", "Unique ID", NoTableErrorsYet);
															NoTableErrorsYet = false;
														}
													}
												}

												// If all validations are wanted then run the overflow limit check
												if (DoCheckRule(HealthCheckerRuleTypes.OverflowLimits))
												{
													// Test for range of values
													if (!dataReader.IsDBNull(kvp.Key))
													{
														decimal val = dataReader.GetDecimalSafe(kvp.Key);
														decimal range = 99;
														if (val != 0 && dataReader.FieldValueIsGreater<decimal>(kvp.Key, range))
														{
															HealthCheckerFeedback.LogTableError("ptran", dataReader, $"Field 'ptran.pt_set2day' value '{val}' is greater than the allowed maximum value '99' that should be stored in the database field", "id", "Unique ID", NoTableErrorsYet);
															NoTableErrorsYet = false;
														}
													}
												}
											}
											break;
										// pt_set2 mirrors pt_set1: warnings outside -999999999 to
										// 9999999999.
										case "pt_set2":
											{
												// If all validations are wanted then run the possible overflow check
												if (DoCheckRule(HealthCheckerRuleTypes.PossibleOverflow))
												{
													// Test for range of values
													if (!dataReader.IsDBNull(kvp.Key))
													{
														decimal val = dataReader.GetDecimalSafe(kvp.Key);
														decimal range = -999999999;
														if (val != 0 && dataReader.FieldValueIsLess<decimal>(kvp.Key, range))
														{
															HealthCheckerFeedback.LogTableWarning("ptran", dataReader, $"Field 'ptran.pt_set2' value '{val}' is less than the expected minimum value '-999999999' for this field", "id", "Unique ID", NoTableErrorsYet);
															NoTableErrorsYet = false;
														}
													}
												}

												// If all validations are wanted then run the overflow limit check
												if (DoCheckRule(HealthCheckerRuleTypes.OverflowLimits))
												{
													// Test for range of values
													if (!dataReader.IsDBNull(kvp.Key))
													{
														decimal val = dataReader.GetDecimalSafe(kvp.Key);
														decimal range = 9999999999;
														if (val != 0 && dataReader.FieldValueIsGreater<decimal>(kvp.Key, range))
														{
															HealthCheckerFeedback.LogTableWarning("ptran", dataReader, $"Field 'ptran.pt_set2' value '{val}' is greater than the expected maximum value '9999999999' for this field", "id", "Unique ID", NoTableErrorsYet);
															NoTableErrorsYet = false;
														}
													}
												}
											}
											break;
										// pt_held is checked like pt_advance: empty, N or Y under
										// MissingValues only, with no blank test.
										case "pt_held":
											{
												// If all validations are wanted then run the missing values check
												if (DoCheckRule(HealthCheckerRuleTypes.MissingValues))
												{
													// Test for range of values
													if (!dataReader.IsDBNull(kvp.Key))
													{
														string held = dataReader.GetStringSafe(kvp.Key);
														if (held != "" && held != "N" && held != "Y")
														{ // Valid codes = '' (blank), N, Y | show unknown
															HealthCheckerFeedback.LogTableWarning("ptran", dataReader, $"Unrecognized code '{held.ToKeyDisplayText()}' in field 'ptran.{kvp.Value}'. Recognized codes are '[Empty], N, Y'", "id", "Unique ID", NoTableErrorsYet);
															NoTableErrorsYet = false;
														}
													}
												}
											}
											break;
										// pt_fcrate is warned about outside -9999999999 to
										// 99999999999.
										case "pt_fcrate":
											{
												// If all validations are wanted then run the possible overflow check
												if (DoCheckRule(HealthCheckerRuleTypes.PossibleOverflow))
												{
													// Test for range of values
													if (!dataReader.IsDBNull(kvp.Key))
													{
														decimal val = dataReader.GetDecimalSafe(kvp.Key);
														decimal range = -9999999999;
														if (val != 0 && dataReader.FieldValueIsLess<decimal>(kvp.Key, range))
														{
															HealthCheckerFeedback.LogTableWarning("ptran", dataReader, $"Field 'ptran.pt_fcrate' value '{val}' is less than the expected minimum value '-9999999999' for this field", "id", "Unique ID", NoTableErrorsYet);
															NoTableErrorsYet = false;
														}
													}
												}

												// If all validations are wanted then run the overflow limit check
												if (DoCheckRule(HealthCheckerRuleTypes.OverflowLimits))
												{
													// Test for range of values
													if (!dataReader.IsDBNull(kvp.Key))
													{
														decimal val = dataReader.GetDecimalSafe(kvp.Key);
														decimal range = 99999999999;
														if (val != 0 && dataReader.FieldValueIsGreater<decimal>(kvp.Key, range))
														{
															HealthCheckerFeedback.LogTableWarning("ptran", dataReader, $"Field 'ptran.pt_fcrate' value '{val}' is greater than the expected maximum value '99999999999' for this field", "id", "Unique ID", NoTableErrorsYet);
															NoTableErrorsYet = false;
														}
													}
												}
											}
											break;
										// pt_fcdec must lie from 0 to 9, and breaches are errors.
										// Both checks run only for non-null values.
										case "pt_fcdec":
											{
												// If all validations are wanted then run the possible overflow check
												if (DoCheckRule(HealthCheckerRuleTypes.PossibleOverflow))
												{
													// Test for range of values
													if (!dataReader.IsDBNull(kvp.Key))
													{
														decimal val = dataReader.GetDecimalSafe(kvp.Key);
														// Because zero is excluded first and the bound is 0,
														// this test reduces to "the value is negative", for
														// example -1; on the other side, 10 fails the upper
														// test.
														decimal range = 0;
														if (val != 0 && dataReader.FieldValueIsLess<decimal>(kvp.Key, range))
														{
															HealthCheckerFeedback.LogTableError("ptran", dataReader, $"Field 'ptran.pt_fcdec' value '{val}' is less than the allowed minimum value '0' that should be stored in the database field", "id", "Unique ID", NoTableErrorsYet);
															NoTableErrorsYet = false;
														}
													}
												}

												// If all validations are wanted then run the overflow limit check
												if (DoCheckRule(HealthCheckerRuleTypes.OverflowLimits))
												{
													// Test for range of values
													if (!dataReader.IsDBNull(kvp.Key))
													{
														decimal val = dataReader.GetDecimalSafe(kvp.Key);
														decimal range = 9;
														if (val != 0 && dataReader.FieldValueIsGreater<decimal>(kvp.Key, range))
														{
															HealthCheckerFeedback.LogTableError("ptran", dataReader, $"Field 'ptran.pt_fcdec' value '{val}' is greater than the allowed maximum value '9' that should be stored in the database field", "id", "Unique ID", NoTableErrorsYet);
															NoTableErrorsYet = false;
														}
													}
												}
											}
											break;
										// pt_fcval is reported as an error outside -9999999999 to
										// 99999999999; pt_fcbal, pt_fadval and pt_fcvat below use
										// the same bounds and level.
										case "pt_fcval":
											{
												// If all validations are wanted then run the possible overflow check
												if (DoCheckRule(HealthCheckerRuleTypes.PossibleOverflow))
												{
													// Test for range of values
													if (!dataReader.IsDBNull(kvp.Key))
													{
														decimal val = dataReader.GetDecimalSafe(kvp.Key);
														decimal range = -9999999999;
														if (val != 0 && dataReader.FieldValueIsLess<decimal>(kvp.Key, range))
														{
															HealthCheckerFeedback.LogTableError("ptran", dataReader, $"Field 'ptran.pt_fcval' value '{val}' is less than the allowed minimum value '-9999999999' that should be stored in the database field", "id", "Unique ID", NoTableErrorsYet);
															NoTableErrorsYet = false;
														}
													}
												}

												// If all validations are wanted then run the overflow limit check
												if (DoCheckRule(HealthCheckerRuleTypes.OverflowLimits))
												{
													// Test for range of values
													if (!dataReader.IsDBNull(kvp.Key))
													{
														decimal val = dataReader.GetDecimalSafe(kvp.Key);
														decimal range = 99999999999;
														if (val != 0 && dataReader.FieldValueIsGreater<decimal>(kvp.Key, range))
														{
															HealthCheckerFeedback.LogTableError("ptran", dataReader, $"Field 'ptran.pt_fcval' value '{val}' is greater than the allowed maximum value '99999999999' that should be stored in the database field", "id", "Unique ID", NoTableErrorsYet);
															NoTableErrorsYet = false;
														}
													}
												}
											}
											break;
										// Same error-level bounds as pt_fcval.
										case "pt_fcbal":
											{
												// If all validations are wanted then run the possible overflow check
												if (DoCheckRule(HealthCheckerRuleTypes.PossibleOverflow))
												{
													// Test for range of values
													if (!dataReader.IsDBNull(kvp.Key))
													{
														decimal val = dataReader.GetDecimalSafe(kvp.Key);
														decimal range = -9999999999;
														if (val != 0 && dataReader.FieldValueIsLess<decimal>(kvp.Key, range))
														{
															HealthCheckerFeedback.LogTableError("ptran", dataReader, $"Field 'ptran.pt_fcbal' value '{val}' is less than the allowed minimum value '-9999999999' that should be stored in the database field", "id", "Unique ID", NoTableErrorsYet);
															NoTableErrorsYet = false;
														}
													}
												}

												// If all validations are wanted then run the overflow limit check
												if (DoCheckRule(HealthCheckerRuleTypes.OverflowLimits))
												{
													// Test for range of values
													if (!dataReader.IsDBNull(kvp.Key))
													{
														decimal val = dataReader.GetDecimalSafe(kvp.Key);
														decimal range = 99999999999;
														if (val != 0 && dataReader.FieldValueIsGreater<decimal>(kvp.Key, range))
														{
															HealthCheckerFeedback.LogTableError("ptran", dataReader, $"Field 'ptran.pt_fcbal' value '{val}' is greater than the allowed maximum value '99999999999' that should be stored in the database field", "id", "Unique ID", NoTableErrorsYet);
															NoTableErrorsYet = false;
														}
													}
												}
											}
											break;
										// pt_adval has the same bounds as pt_fcval but only warns,
										// unlike pt_fadval below.
										case "pt_adval":
											{
												// If all validations are wanted then run the possible overflow check
												if (DoCheckRule(HealthCheckerRuleTypes.PossibleOverflow))
												{
													// Test for range of values
													if (!dataReader.IsDBNull(kvp.Key))
													{
														decimal val = dataReader.GetDecimalSafe(kvp.Key);
														decimal range = -9999999999;
														if (val != 0 && dataReader.FieldValueIsLess<decimal>(kvp.Key, range))
														{
															HealthCheckerFeedback.LogTableWarning("ptran", dataReader, $"Field 'ptran.pt_adval' value '{val}' is less than the expected minimum value '-9999999999' for this field", "id", "Unique ID", NoTableErrorsYet);
															NoTableErrorsYet = false;
														}
													}
												}

												// If all validations are wanted then run the overflow limit check
												if (DoCheckRule(HealthCheckerRuleTypes.OverflowLimits))
												{
													// Test for range of values
													if (!dataReader.IsDBNull(kvp.Key))
													{
														decimal val = dataReader.GetDecimalSafe(kvp.Key);
														decimal range = 99999999999;
														if (val != 0 && dataReader.FieldValueIsGreater<decimal>(kvp.Key, range))
														{
															HealthCheckerFeedback.LogTableWarning("ptran", dataReader, $"Field 'ptran.pt_adval' value '{val}' is greater than the expected maximum value '99999999999' for this field", "id", "Unique ID", NoTableErrorsYet);
															NoTableErrorsYet = false;
														}
													}
												}
											}
											break;
										// pt_fadval breaches are errors with the pt_fcval bounds.
										case "pt_fadval":
											{
												// If all validations are wanted then run the possible overflow check
												if (DoCheckRule(HealthCheckerRuleTypes.PossibleOverflow))
												{
													// Test for range of values
													if (!dataReader.IsDBNull(kvp.Key))
													{
														decimal val = dataReader.GetDecimalSafe(kvp.Key);
														decimal range = -9999999999;
														if (val != 0 && dataReader.FieldValueIsLess<decimal>(kvp.Key, range))
														{
															HealthCheckerFeedback.LogTableError("ptran", dataReader, $"Field 'ptran.pt_fadval' value '{val}' is less than the allowed minimum value '-9999999999' that should be stored in the database field", "id", "Unique ID", NoTableErrorsYet);
															NoTableErrorsYet = false;
														}
													}
												}

												// If all validations are wanted then run the overflow limit check
												if (DoCheckRule(HealthCheckerRuleTypes.OverflowLimits))
												{
													// Test for range of values
													if (!dataReader.IsDBNull(kvp.Key))
													{
														decimal val = dataReader.GetDecimalSafe(kvp.Key);
														decimal range = 99999999999;
														if (val != 0 && dataReader.FieldValueIsGreater<decimal>(kvp.Key, range))
														{
															HealthCheckerFeedback.LogTableError("ptran", dataReader, $"Field 'ptran.pt_fadval' value '{val}' is greater than the allowed maximum value '99999999999' that should be stored in the database field", "id", "Unique ID", NoTableErrorsYet);
															NoTableErrorsYet = false;
														}
													}
												}
											}
											break;
										// pt_euro is warned about outside -99999999 to 999999999.
										case "pt_euro":
											{
												// If all validations are wanted then run the possible overflow check
												if (DoCheckRule(HealthCheckerRuleTypes.PossibleOverflow))
												{
													// Test for range of values
													if (!dataReader.IsDBNull(kvp.Key))
													{
														decimal val = dataReader.GetDecimalSafe(kvp.Key);
														decimal range = -99999999;
														if (val != 0 && dataReader.FieldValueIsLess<decimal>(kvp.Key, range))
														{
															HealthCheckerFeedback.LogTableWarning("ptran", dataReader, $"Field 'ptran.pt_euro' value '{val}' is less than the expected minimum value '-99999999' for this field", "id", "Unique ID", NoTableErrorsYet);
															NoTableErrorsYet = false;
														}
													}
												}

												// If all validations are wanted then run the overflow limit check
												if (DoCheckRule(HealthCheckerRuleTypes.OverflowLimits))
												{
													// Test for range of values
													if (!dataReader.IsDBNull(kvp.Key))
													{
														decimal val = dataReader.GetDecimalSafe(kvp.Key);
														decimal range = 999999999;
														if (val != 0 && dataReader.FieldValueIsGreater<decimal>(kvp.Key, range))
														{
															HealthCheckerFeedback.LogTableWarning("ptran", dataReader, $"Field 'ptran.pt_euro' value '{val}' is greater than the expected maximum value '999999999' for this field", "id", "Unique ID", NoTableErrorsYet);
															NoTableErrorsYet = false;
														}
													}
												}
											}
											break;
										// pt_payadvl is warned about outside -9999999999 to
										// 99999999999.
										case "pt_payadvl":
											{
												// If all validations are wanted then run the possible overflow check
												if (DoCheckRule(HealthCheckerRuleTypes.PossibleOverflow))
												{
													// Test for range of values
													if (!dataReader.IsDBNull(kvp.Key))
													{
														decimal val = dataReader.GetDecimalSafe(kvp.Key);
														decimal range = -9999999999;
														if (val != 0 && dataReader.FieldValueIsLess<decimal>(kvp.Key, range))
														{
															HealthCheckerFeedback.LogTableWarning("ptran", dataReader, $"Field 'ptran.pt_payadvl' value '{val}' is less than the expected minimum value '-9999999999' for this field", "id", "Unique ID", NoTableErrorsYet);
															NoTableErrorsYet = false;
														}
													}
												}

												// If all validations are wanted then run the overflow limit check
												if (DoCheckRule(HealthCheckerRuleTypes.OverflowLimits))
												{
													// Test for range of values
													if (!dataReader.IsDBNull(kvp.Key))
													{
														decimal val = dataReader.GetDecimalSafe(kvp.Key);
														decimal range = 99999999999;
														if (val != 0 && dataReader.FieldValueIsGreater<decimal>(kvp.Key, range))
														{
															HealthCheckerFeedback.LogTableWarning("ptran", dataReader, $"Field 'ptran.pt_payadvl' value '{val}' is greater than the expected maximum value '99999999999' for this field", "id", "Unique ID", NoTableErrorsYet);
															NoTableErrorsYet = false;
														}
													}
												}
											}
											break;
										// pt_adjsv gets three checks that can overlap. A code
										// outside 0, 1 and 2 is a warning under MissingValues, and
										// a value outside 0 to 9 is an error under the overflow
										// rules. A value of 5 draws only the warning, 12 draws the
										// warning and the upper-bound error, and -1 the warning
										// and the lower-bound error. Fractions such as 1.5 fail
										// only the code test.
										case "pt_adjsv":
											{
												// If all validations are wanted then run the missing values check
												if (DoCheckRule(HealthCheckerRuleTypes.MissingValues))
												{
													// Test for range of values
													if (!dataReader.IsDBNull(kvp.Key))
													{
														// Read as a decimal, so a stored 2.0 equals 2 and is
														// accepted.
														decimal adjsv = dataReader.GetDecimalSafe(kvp.Key);
														if (adjsv != 0 && adjsv != 1 && adjsv != 2)
														{ // Valid codes = 0, 1, 2. | show unknown
															HealthCheckerFeedback.LogTableWarning("ptran", dataReader, $"Unrecognized code '{adjsv.ToKeyDisplayText()}' in field 'ptran.{kvp.Value}'. Recognized codes are '0, 1, 2'", "id", "Unique ID", NoTableErrorsYet);
															NoTableErrorsYet = false;
														}
													}
												}

												// If all validations are wanted then run the possible overflow check
												if (DoCheckRule(HealthCheckerRuleTypes.PossibleOverflow))
												{
													// Test for range of values
													if (!dataReader.IsDBNull(kvp.Key))
													{
														decimal val = dataReader.GetDecimalSafe(kvp.Key);
														decimal range = 0;
														if (val != 0 && dataReader.FieldValueIsLess<decimal>(kvp.Key, range))
														{
															// The 0 to 9 range is wider than the code set, so
															// this error and the one below only fire for values
															// the code check above already flags when
															// MissingValues is on.
															HealthCheckerFeedback.LogTableError("ptran", dataReader, $"Field 'ptran.pt_adjsv' value '{val}' is less than the allowed minimum value '0' that should be stored in the database field", "id", "Unique ID", NoTableErrorsYet);
															NoTableErrorsYet = false;
														}
													}
												}

												// If all validations are wanted then run the overflow limit check
												if (DoCheckRule(HealthCheckerRuleTypes.OverflowLimits))
												{
													// Test for range of values
													if (!dataReader.IsDBNull(kvp.Key))
													{
														decimal val = dataReader.GetDecimalSafe(kvp.Key);
														decimal range = 9;
														if (val != 0 && dataReader.FieldValueIsGreater<decimal>(kvp.Key, range))
														{
															HealthCheckerFeedback.LogTableError("ptran", dataReader, $"Field 'ptran.pt_adjsv' value '{val}' is greater than the allowed maximum value '9' that should be stored in the database field", "id", "Unique ID", NoTableErrorsYet);
															NoTableErrorsYet = false;
														}
													}
												}
											}
											break;
										// pt_vatset1 has the widest bounds in this table,
										// -999999999999 to 9999999999999, at warning level.
										case "pt_vatset1":
											{
												// If all validations are wanted then run the possible overflow check
												if (DoCheckRule(HealthCheckerRuleTypes.PossibleOverflow))
												{
													// Test for range of values
													if (!dataReader.IsDBNull(kvp.Key))
													{
														decimal val = dataReader.GetDecimalSafe(kvp.Key);
														decimal range = -999999999999;
														if (val != 0 && dataReader.FieldValueIsLess<decimal>(kvp.Key, range))
														{
															HealthCheckerFeedback.LogTableWarning("ptran", dataReader, $"Field 'ptran.pt_vatset1' value '{val}' is less than the expected minimum value '-999999999999' for this field", "id", "Unique ID", NoTableErrorsYet);
															NoTableErrorsYet = false;
														}
													}
												}

												// If all validations are wanted then run the overflow limit check
												if (DoCheckRule(HealthCheckerRuleTypes.OverflowLimits))
												{
													// Test for range of values
													if (!dataReader.IsDBNull(kvp.Key))
													{
														decimal val = dataReader.GetDecimalSafe(kvp.Key);
														decimal range = 9999999999999;
														if (val != 0 && dataReader.FieldValueIsGreater<decimal>(kvp.Key, range))
														{
															HealthCheckerFeedback.LogTableWarning("ptran", dataReader, $"Field 'ptran.pt_vatset1' value '{val}' is greater than the expected maximum value '9999999999999' for this field", "id", "Unique ID", NoTableErrorsYet);
															NoTableErrorsYet = false;
														}
													}
												}
											}
											break;
										// pt_vatset2 shares pt_vatset1's bounds and warning level.
										case "pt_vatset2":
											{
												// If all validations are wanted then run the possible overflow check
												if (DoCheckRule(HealthCheckerRuleTypes.PossibleOverflow))
												{
													// Test for range of values
													if (!dataReader.IsDBNull(kvp.Key))
													{
														decimal val = dataReader.GetDecimalSafe(kvp.Key);
														decimal range = -999999999999;
														if (val != 0 && dataReader.FieldValueIsLess<decimal>(kvp.Key, range))
														{
															HealthCheckerFeedback.LogTableWarning("ptran", dataReader, $"Field 'ptran.pt_vatset2' value '{val}' is less than the expected minimum value '-999999999999' for this field", "id", "Unique ID", NoTableErrorsYet);
															NoTableErrorsYet = false;
														}
													}
												}

												// If all validations are wanted then run the overflow limit check
												if (DoCheckRule(HealthCheckerRuleTypes.OverflowLimits))
												{
													// Test for range of values
													if (!dataReader.IsDBNull(kvp.Key))
													{
														decimal val = dataReader.GetDecimalSafe(kvp.Key);
														decimal range = 9999999999999;
														if (val != 0 && dataReader.FieldValueIsGreater<decimal>(kvp.Key, range))
														{
															HealthCheckerFeedback.LogTableWarning("ptran", dataReader, $"Field 'ptran.pt_vatset2' value '{val}' is greater than the expected maximum value '9999999999999' for this field", "id", "Unique ID", NoTableErrorsYet);
															NoTableErrorsYet = false;
														}
													}
												}
											}
											break;
										// pt_pyroute is checked exactly like pt_adjsv: codes 0, 1
										// and 2 are recognised, and values outside 0 to 9 are also
										// errors.
										case "pt_pyroute":
											{
												// If all validations are wanted then run the missing values check
												if (DoCheckRule(HealthCheckerRuleTypes.MissingValues))
												{
													// Test for range of values
													if (!dataReader.IsDBNull(kvp.Key))
													{
														decimal pyroute = dataReader.GetDecimalSafe(kvp.Key);
														if (pyroute != 0 && pyroute != 1 && pyroute != 2)
														{ // Valid codes = 0, 1, 2. | show unknown
															HealthCheckerFeedback.LogTableWarning("ptran", dataReader, $"Unrecognized code '{pyroute.ToKeyDisplayText()}' in field 'ptran.{kvp.Value}'. Recognized codes are '0, 1, 2'", "id", "Unique ID", NoTableErrorsYet);
															NoTableErrorsYet = false;
														}
													}
												}

												// If all validations are wanted then run the possible overflow check
												if (DoCheckRule(HealthCheckerRuleTypes.PossibleOverflow))
												{
													// Test for range of values
													if (!dataReader.IsDBNull(kvp.Key))
													{
														decimal val = dataReader.GetDecimalSafe(kvp.Key);
														decimal range = 0;
														if (val != 0 && dataReader.FieldValueIsLess<decimal>(kvp.Key, range))
														{
															// As with pt_adjsv, a value outside 0 to 9 has
															// already failed the code test, so it is reported by
															// both checks when both rules are on.
															HealthCheckerFeedback.LogTableError("ptran", dataReader, $"Field 'ptran.pt_pyroute' value '{val}' is less than the allowed minimum value '0' that should be stored in the database field", "id", "Unique ID", NoTableErrorsYet);
															NoTableErrorsYet = false;
														}
													}
												}

												// If all validations are wanted then run the overflow limit check
												if (DoCheckRule(HealthCheckerRuleTypes.OverflowLimits))
												{
													// Test for range of values
													if (!dataReader.IsDBNull(kvp.Key))
													{
														decimal val = dataReader.GetDecimalSafe(kvp.Key);
														decimal range = 9;
														if (val != 0 && dataReader.FieldValueIsGreater<decimal>(kvp.Key, range))
														{
															HealthCheckerFeedback.LogTableError("ptran", dataReader, $"Field 'ptran.pt_pyroute' value '{val}' is greater than the allowed maximum value '9' that should be stored in the database field", "id", "Unique ID", NoTableErrorsYet);
															NoTableErrorsYet = false;
														}
													}
												}
											}
											break;
										// pt_fcvat uses the pt_fcval error bounds.
										case "pt_fcvat":
											{
												// If all validations are wanted then run the possible overflow check
												if (DoCheckRule(HealthCheckerRuleTypes.PossibleOverflow))
												{
													// Test for range of values
													if (!dataReader.IsDBNull(kvp.Key))
													{
														decimal val = dataReader.GetDecimalSafe(kvp.Key);
														decimal range = -9999999999;
														if (val != 0 && dataReader.FieldValueIsLess<decimal>(kvp.Key, range))
														{
															HealthCheckerFeedback.LogTableError("ptran", dataReader, $"Field 'ptran.pt_fcvat' value '{val}' is less than the allowed minimum value '-9999999999' that should be stored in the database field", "id", "Unique ID", NoTableErrorsYet);
															NoTableErrorsYet = false;
														}
													}
												}

												// If all validations are wanted then run the overflow limit check
												if (DoCheckRule(HealthCheckerRuleTypes.OverflowLimits))
												{
													// Test for range of values
													if (!dataReader.IsDBNull(kvp.Key))
													{
														decimal val = dataReader.GetDecimalSafe(kvp.Key);
														decimal range = 99999999999;
														if (val != 0 && dataReader.FieldValueIsGreater<decimal>(kvp.Key, range))
														{
															HealthCheckerFeedback.LogTableError("ptran", dataReader, $"Field 'ptran.pt_fcvat' value '{val}' is greater than the allowed maximum value '99999999999' that should be stored in the database field", "id", "Unique ID", NoTableErrorsYet);
															NoTableErrorsYet = false;
														}
													}
												}
											}
											break;
									}
								}
							}
						}

						// The reader is closed here after the loop ends, either because the
						// records ran out or because of a cancel, and before the later stages open
						// readers of their own.
						dataReader.Close();
						dataReader = null;
					}
					// This end-time key matches the LogStartTime issued before the query,
					// including when the reader was null.
					HealthCheckerFeedback.LogEndTime("DHC.Table.ptran,Summary,Invalid values");
				}

				// Check for duplicates 
				if (DoCheckRule(HealthCheckerRuleTypes.Duplicates))
				{
					// Unlike the orphan stages, this timing key is opened before the cancellation
					// and id tests, so it is logged even when the query is skipped.
					HealthCheckerFeedback.LogStartTime("DHC.Table.ptran,Summary,Duplicates");
					if (!HealthCheckerFeedback.Result.ProcessCancelled && Fields.Contains("id"))
					{
						HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
						// GROUP BY returns one row per id that occurs more than once, so each
						// duplicated id produces one error however many copies exist. Example:
						// three records sharing id 57 yield one row and one message. These rows
						// carry no recno column, unlike the other queries.
						OleDbDataReader dataReader = Database.GetDataReader("SELECT id, count(*) FROM ptran GROUP BY id HAVING count(*) > 1", "ptran", "");
						if (dataReader != null)
						{
							// ii plays the role of NoTableErrorsYet for this stage. The flag
							// passed is true for the first row and, because ii wraps to 0 at
							// 100000, again for rows 100001, 200001 and so on.
							int ii = 0;
							while (dataReader.Read())
							{
								// GetExpression("id") supplies the duplicated value shown in the
								// message.
								HealthCheckerFeedback.LogTableError("ptran", dataReader, $"Duplicate values '{dataReader.GetExpression("id")}' found in 'id'. This should be unique.", "id", "Unique ID", ii == 0);
								ii++;
								// Resetting ii at 100000 keeps it bounded and makes the true flag
								// recur once per 100000 rows.
								if (ii == 100000) { ii = 0; }
							}
							dataReader.Close();
							dataReader = null;
						}
					}
					// Closes the duplicate timing key opened above, whether or not the query ran.
					HealthCheckerFeedback.LogEndTime("DHC.Table.ptran,Summary,Duplicates");
				}

				// Check for orphaned master-table records
				if (DoCheckRule(HealthCheckerRuleTypes.Orphans))
				{
					// Each orphan stage runs only if ptran has the child column, and its query
					// runs only if the parent table has the key column. Once the first test
					// passes, the stage's timing key is opened and closed either way.
					if (!HealthCheckerFeedback.Result.ProcessCancelled && Fields.Contains("pt_account"))
					{
						// Each parent table has its own timing key that names it, so the three
						// joins are timed separately.
						HealthCheckerFeedback.LogStartTime("DHC.Table.ptran,pname,Orphans");
						HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
						// GetAllFieldNames is called with the child table as a second argument. If
						// pname lacks pn_account, the query is not attempted and nothing is
						// reported.
						string[] ParentFieldNames = Database.GetAllFieldNames("pname", "ptran");
						if (ParentFieldNames.Contains("pn_account"))
						{
							// The left outer join keeps every ptran row and fills the parent
							// columns with null where no pname row has an equal key, so
							// IsNull(parent.pn_account) selects the unmatched rows. Rows whose
							// pt_account equals an empty string are left out, so blank accounts
							// are not reported as orphans. child.* is selected so the message can
							// show the key.
							OleDbDataReader dataReader = Database.GetDataReader("SELECT RecNo() as recno, child.* FROM ptran child LEFT OUTER JOIN pname parent on child.pt_account == parent.pn_account where IsNull(parent.pn_account) and (child.pt_account != \"\") ", "ptran", "");
							if (dataReader != null)
							{
								int ii = 0;
								while (dataReader.Read())
								{
									// Each unmatched ptran row yields its own error, so one absent
									// account used by many transactions is reported once per
									// transaction. The ii flag works as in the duplicates stage.
									HealthCheckerFeedback.LogTableError("ptran", dataReader, $"Referential integrity issue. No matching record can be found in 'pname' for foreign key '{dataReader["pt_account"].ToKeyDisplayText()}'", "id", "Unique ID", ii == 0);
									ii++;
									if (ii == 100000) { ii = 0; }
								}
								// Each orphan stage closes its reader before the next stage opens
								// another.
								dataReader.Close();
								dataReader = null;
							}
						}
						HealthCheckerFeedback.LogEndTime("DHC.Table.ptran,pname,Orphans");
					}
					// The second stage ties pt_fcurr to xc_curr in zxchg. pt_fcurr is examined
					// only here; it is in none of the lists used by the record pass.
					if (!HealthCheckerFeedback.Result.ProcessCancelled && Fields.Contains("pt_fcurr"))
					{
						HealthCheckerFeedback.LogStartTime("DHC.Table.ptran,zxchg,Orphans");
						HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
						string[] ParentFieldNames = Database.GetAllFieldNames("zxchg", "ptran");
						if (ParentFieldNames.Contains("xc_curr"))
						{
							// Same join pattern as the pname query; a row with an empty pt_fcurr
							// is not treated as an orphan.
							OleDbDataReader dataReader = Database.GetDataReader("SELECT RecNo() as recno, child.* FROM ptran child LEFT OUTER JOIN zxchg parent on child.pt_fcurr == parent.xc_curr where IsNull(parent.xc_curr) and (child.pt_fcurr != \"\") ", "ptran", "");
							if (dataReader != null)
							{
								int ii = 0;
								while (dataReader.Read())
								{
									HealthCheckerFeedback.LogTableError("ptran", dataReader, $"Referential integrity issue. No matching record can be found in 'zxchg' for foreign key '{dataReader["pt_fcurr"].ToKeyDisplayText()}'", "id", "Unique ID", ii == 0);
									ii++;
									if (ii == 100000) { ii = 0; }
								}
								dataReader.Close();
								dataReader = null;
							}
						}
						HealthCheckerFeedback.LogEndTime("DHC.Table.ptran,zxchg,Orphans");
					}
					// The third stage ties pt_rcode to po_code in preasn; pt_rcode, too, is
					// checked only for orphans.
					if (!HealthCheckerFeedback.Result.ProcessCancelled && Fields.Contains("pt_rcode"))
					{
						HealthCheckerFeedback.LogStartTime("DHC.Table.ptran,preasn,Orphans");
						HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
						string[] ParentFieldNames = Database.GetAllFieldNames("preasn", "ptran");
						if (ParentFieldNames.Contains("po_code"))
						{
							// Same join pattern; rows with an empty pt_rcode are skipped.
							OleDbDataReader dataReader = Database.GetDataReader("SELECT RecNo() as recno, child.* FROM ptran child LEFT OUTER JOIN preasn parent on child.pt_rcode == parent.po_code where IsNull(parent.po_code) and (child.pt_rcode != \"\") ", "ptran", "");
							if (dataReader != null)
							{
								int ii = 0;
								while (dataReader.Read())
								{
									HealthCheckerFeedback.LogTableError("ptran", dataReader, $"Referential integrity issue. No matching record can be found in 'preasn' for foreign key '{dataReader["pt_rcode"].ToKeyDisplayText()}'", "id", "Unique ID", ii == 0);
									ii++;
									if (ii == 100000) { ii = 0; }
								}
								dataReader.Close();
								dataReader = null;
							}
						}
						HealthCheckerFeedback.LogEndTime("DHC.Table.ptran,preasn,Orphans");
					}
					// This key covers the orphan stage as a whole and is issued whenever the
					// Orphans rule is on, even if all three sub-stages were skipped.
					HealthCheckerFeedback.LogEndTime("DHC.Table.ptran,Orphans");
				}
			}
			// Reached on every path, including when ptran does not exist, so it always pairs with
			// the LogPhaseStart at the top.
			HealthCheckerFeedback.LogPhaseEnd();
		}
    }
}
