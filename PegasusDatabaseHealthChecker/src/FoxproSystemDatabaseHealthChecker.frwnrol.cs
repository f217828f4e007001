/*
 * Validates the rows of the frwnrol table in a FoxPro system database and reports each problem
 * through HealthCheckerFeedback. ValidateTable_frwnrol first reads the table's field names. It
 * then builds three lists of known columns, each limited by the rule types DoCheckRule enables and
 * by whether the column actually exists. One forward pass over a data reader then tests each
 * record: required columns must be readable, date columns must not be implausibly old, and known
 * columns must be non-empty or fall within fixed numeric ranges. A second query, run only outside
 * a pre-migration check, reports id values that appear on more than one row, and timings and phase
 * boundaries are logged around each stage.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Data.OleDb;
using System.Linq;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    internal partial class FoxproSystemDatabaseHealthChecker : CoreHealthChecker
    {
			/// <summary>
			/// Takes no input and returns nothing; every result goes to HealthCheckerFeedback as an
			/// error, warning, phase message or timing. It relies on Database, DoCheckRule,
			/// IsPreMigrationHealthCheck and VariantBlankDate from the base class. It reads
			/// HealthCheckerFeedback.Result.ProcessCancelled so that a cancelled run stops reading
			/// rows and skips the duplicate query.
			/// </summary>
			private void ValidateTable_frwnrol()
			{
				// The phase is opened before the existence test. LogPhaseEnd at the end of the
				// method runs whether or not the table exists, so each phase start has a matching
				// end even when nothing else is logged.
				HealthCheckerFeedback.LogPhaseStart("Table frwnrol", "frwnrol", "Auto enrolment sets");
				// A missing table is not reported as a problem. The method skips every check and
				// goes straight to closing the phase.
				if(Database.DoesTableExist("frwnrol"))
				{
					// Everything below depends on this array. A column is checked only if its name
					// appears here, so a table that lacks some of these columns is still checked
					// on the rest without failing. The same array also supplies the positions used
					// to work out reader ordinals.
					string[] fieldList = Database.GetAllFieldNames("frwnrol", "");

	        // Columns whose values are read by name on each record only to see whether the
	        // provider can convert them. A column is added only when the RequiredValue rule is
	        // enabled and the column is present. With the rule off, this list stays empty.
	        List<string> requiredFields = new List<string>();
					// DoCheckRule is called again for each column rather than once. The outcome is
					// the same list either way, and when it returns false no column is added. The
					// same pattern repeats for each of the 28 names in this block.
					if(DoCheckRule(HealthCheckerRuleTypes.RequiredValue) && fieldList.Contains("id")) requiredFields.Add("id");
					if(DoCheckRule(HealthCheckerRuleTypes.RequiredValue) && fieldList.Contains("wpr_qelta")) requiredFields.Add("wpr_qelta");
					if(DoCheckRule(HealthCheckerRuleTypes.RequiredValue) && fieldList.Contains("wpr_qeltw")) requiredFields.Add("wpr_qeltw");
					if(DoCheckRule(HealthCheckerRuleTypes.RequiredValue) && fieldList.Contains("wpr_qelt2")) requiredFields.Add("wpr_qelt2");
					if(DoCheckRule(HealthCheckerRuleTypes.RequiredValue) && fieldList.Contains("wpr_qelt4")) requiredFields.Add("wpr_qelt4");
					if(DoCheckRule(HealthCheckerRuleTypes.RequiredValue) && fieldList.Contains("wpr_qeltm")) requiredFields.Add("wpr_qeltm");
					if(DoCheckRule(HealthCheckerRuleTypes.RequiredValue) && fieldList.Contains("wpr_qetra")) requiredFields.Add("wpr_qetra");
					if(DoCheckRule(HealthCheckerRuleTypes.RequiredValue) && fieldList.Contains("wpr_qetrw")) requiredFields.Add("wpr_qetrw");
					if(DoCheckRule(HealthCheckerRuleTypes.RequiredValue) && fieldList.Contains("wpr_qetr2")) requiredFields.Add("wpr_qetr2");
					if(DoCheckRule(HealthCheckerRuleTypes.RequiredValue) && fieldList.Contains("wpr_qetr4")) requiredFields.Add("wpr_qetr4");
					if(DoCheckRule(HealthCheckerRuleTypes.RequiredValue) && fieldList.Contains("wpr_qetrm")) requiredFields.Add("wpr_qetrm");
					if(DoCheckRule(HealthCheckerRuleTypes.RequiredValue) && fieldList.Contains("wpr_qeuta")) requiredFields.Add("wpr_qeuta");
					if(DoCheckRule(HealthCheckerRuleTypes.RequiredValue) && fieldList.Contains("wpr_qeutw")) requiredFields.Add("wpr_qeutw");
					if(DoCheckRule(HealthCheckerRuleTypes.RequiredValue) && fieldList.Contains("wpr_qeut2")) requiredFields.Add("wpr_qeut2");
					if(DoCheckRule(HealthCheckerRuleTypes.RequiredValue) && fieldList.Contains("wpr_qeut4")) requiredFields.Add("wpr_qeut4");
					if(DoCheckRule(HealthCheckerRuleTypes.RequiredValue) && fieldList.Contains("wpr_qeutm")) requiredFields.Add("wpr_qeutm");
					if(DoCheckRule(HealthCheckerRuleTypes.RequiredValue) && fieldList.Contains("wpr_lage")) requiredFields.Add("wpr_lage");
					if(DoCheckRule(HealthCheckerRuleTypes.RequiredValue) && fieldList.Contains("wpr_qage")) requiredFields.Add("wpr_qage");
					if(DoCheckRule(HealthCheckerRuleTypes.RequiredValue) && fieldList.Contains("wpr_uage")) requiredFields.Add("wpr_uage");
					if(DoCheckRule(HealthCheckerRuleTypes.RequiredValue) && fieldList.Contains("wpr_reglm")) requiredFields.Add("wpr_reglm");
					if(DoCheckRule(HealthCheckerRuleTypes.RequiredValue) && fieldList.Contains("wpr_ppplm")) requiredFields.Add("wpr_ppplm");
					if(DoCheckRule(HealthCheckerRuleTypes.RequiredValue) && fieldList.Contains("wpr_infolm")) requiredFields.Add("wpr_infolm");
					if(DoCheckRule(HealthCheckerRuleTypes.RequiredValue) && fieldList.Contains("wpr_aelm")) requiredFields.Add("wpr_aelm");
					if(DoCheckRule(HealthCheckerRuleTypes.RequiredValue) && fieldList.Contains("wpr_optolm")) requiredFields.Add("wpr_optolm");
					if(DoCheckRule(HealthCheckerRuleTypes.RequiredValue) && fieldList.Contains("wpr_optrlm")) requiredFields.Add("wpr_optrlm");
					if(DoCheckRule(HealthCheckerRuleTypes.RequiredValue) && fieldList.Contains("wpr_cycpr")) requiredFields.Add("wpr_cycpr");
					if(DoCheckRule(HealthCheckerRuleTypes.RequiredValue) && fieldList.Contains("wpr_totmc")) requiredFields.Add("wpr_totmc");
					if(DoCheckRule(HealthCheckerRuleTypes.RequiredValue) && fieldList.Contains("wpr_ermc")) requiredFields.Add("wpr_ermc");

					// Pairs of reader ordinal and column name for the old-date test in the record
					// loop. Entries are added only when the FutureDate rule is enabled, even
					// though the loop itself flags dates that lie too far in the past.
					List<KeyValuePair<int, string>> dateFields = new List<KeyValuePair<int, string>>();
					// GetArrayIndex gives the zero-based position in fieldList. One is added
					// because the record query selects RecNo() as its first column, ahead of *,
					// which moves each table column one ordinal to the right. For example, if
					// datecreated is the third field (index 2), its reader ordinal is 3.
					if(DoCheckRule(HealthCheckerRuleTypes.FutureDate) && fieldList.Contains("datecreated")) dateFields.Add(new KeyValuePair<int, string>(fieldList.GetArrayIndex("datecreated") + 1, "datecreated"));
					if(DoCheckRule(HealthCheckerRuleTypes.FutureDate) && fieldList.Contains("datemodified")) dateFields.Add(new KeyValuePair<int, string>(fieldList.GetArrayIndex("datemodified") + 1, "datemodified"));
					if(DoCheckRule(HealthCheckerRuleTypes.FutureDate) && fieldList.Contains("wpr_frdt")) dateFields.Add(new KeyValuePair<int, string>(fieldList.GetArrayIndex("wpr_frdt") + 1, "wpr_frdt"));
					if(DoCheckRule(HealthCheckerRuleTypes.FutureDate) && fieldList.Contains("wpr_tranpe")) dateFields.Add(new KeyValuePair<int, string>(fieldList.GetArrayIndex("wpr_tranpe") + 1, "wpr_tranpe"));

					// Every known column that exists, paired with its reader ordinal, whatever the
					// rule settings. Which checks actually run for each column is decided later
					// inside the switch by DoCheckRule. Because no rule gates this list, the
					// record pass opens a reader whenever any of these 31 columns exist, even if
					// no rule would act on them.
					List<KeyValuePair<int, string>> additionalFields = new List<KeyValuePair<int, string>>();
					// The order of entries here sets the order in which checks, and so log
					// entries, appear for one record: id first, then the two date stamps, then
					// state, then the numeric columns.
					if(fieldList.Contains("id")) additionalFields.Add(new KeyValuePair<int, string>(fieldList.GetArrayIndex("id") + 1, "id"));
					if(fieldList.Contains("datecreated")) additionalFields.Add(new KeyValuePair<int, string>(fieldList.GetArrayIndex("datecreated") + 1, "datecreated"));
					if(fieldList.Contains("datemodified")) additionalFields.Add(new KeyValuePair<int, string>(fieldList.GetArrayIndex("datemodified") + 1, "datemodified"));
					// state has its own entry for the empty-value test. Its value is also read
					// separately by name in the loop to decide whether empty-value findings are
					// logged as warnings or as errors.
					if(fieldList.Contains("state")) additionalFields.Add(new KeyValuePair<int, string>(fieldList.GetArrayIndex("state") + 1, "state"));
					// The fifteen wpr_qe columns share one wide range, -999999999 to 9999999999.
					// Values outside it are logged as warnings.
					if(fieldList.Contains("wpr_qelta")) additionalFields.Add(new KeyValuePair<int, string>(fieldList.GetArrayIndex("wpr_qelta") + 1, "wpr_qelta"));
					if(fieldList.Contains("wpr_qeltw")) additionalFields.Add(new KeyValuePair<int, string>(fieldList.GetArrayIndex("wpr_qeltw") + 1, "wpr_qeltw"));
					if(fieldList.Contains("wpr_qelt2")) additionalFields.Add(new KeyValuePair<int, string>(fieldList.GetArrayIndex("wpr_qelt2") + 1, "wpr_qelt2"));
					if(fieldList.Contains("wpr_qelt4")) additionalFields.Add(new KeyValuePair<int, string>(fieldList.GetArrayIndex("wpr_qelt4") + 1, "wpr_qelt4"));
					if(fieldList.Contains("wpr_qeltm")) additionalFields.Add(new KeyValuePair<int, string>(fieldList.GetArrayIndex("wpr_qeltm") + 1, "wpr_qeltm"));
					if(fieldList.Contains("wpr_qetra")) additionalFields.Add(new KeyValuePair<int, string>(fieldList.GetArrayIndex("wpr_qetra") + 1, "wpr_qetra"));
					if(fieldList.Contains("wpr_qetrw")) additionalFields.Add(new KeyValuePair<int, string>(fieldList.GetArrayIndex("wpr_qetrw") + 1, "wpr_qetrw"));
					if(fieldList.Contains("wpr_qetr2")) additionalFields.Add(new KeyValuePair<int, string>(fieldList.GetArrayIndex("wpr_qetr2") + 1, "wpr_qetr2"));
					if(fieldList.Contains("wpr_qetr4")) additionalFields.Add(new KeyValuePair<int, string>(fieldList.GetArrayIndex("wpr_qetr4") + 1, "wpr_qetr4"));
					if(fieldList.Contains("wpr_qetrm")) additionalFields.Add(new KeyValuePair<int, string>(fieldList.GetArrayIndex("wpr_qetrm") + 1, "wpr_qetrm"));
					if(fieldList.Contains("wpr_qeuta")) additionalFields.Add(new KeyValuePair<int, string>(fieldList.GetArrayIndex("wpr_qeuta") + 1, "wpr_qeuta"));
					if(fieldList.Contains("wpr_qeutw")) additionalFields.Add(new KeyValuePair<int, string>(fieldList.GetArrayIndex("wpr_qeutw") + 1, "wpr_qeutw"));
					if(fieldList.Contains("wpr_qeut2")) additionalFields.Add(new KeyValuePair<int, string>(fieldList.GetArrayIndex("wpr_qeut2") + 1, "wpr_qeut2"));
					if(fieldList.Contains("wpr_qeut4")) additionalFields.Add(new KeyValuePair<int, string>(fieldList.GetArrayIndex("wpr_qeut4") + 1, "wpr_qeut4"));
					if(fieldList.Contains("wpr_qeutm")) additionalFields.Add(new KeyValuePair<int, string>(fieldList.GetArrayIndex("wpr_qeutm") + 1, "wpr_qeutm"));
					// These ten columns, from wpr_lage to wpr_cycpr, share the narrow range -9 to
					// 99. They are the only range checks in this method that are logged as errors
					// rather than warnings.
					if(fieldList.Contains("wpr_lage")) additionalFields.Add(new KeyValuePair<int, string>(fieldList.GetArrayIndex("wpr_lage") + 1, "wpr_lage"));
					if(fieldList.Contains("wpr_qage")) additionalFields.Add(new KeyValuePair<int, string>(fieldList.GetArrayIndex("wpr_qage") + 1, "wpr_qage"));
					if(fieldList.Contains("wpr_uage")) additionalFields.Add(new KeyValuePair<int, string>(fieldList.GetArrayIndex("wpr_uage") + 1, "wpr_uage"));
					if(fieldList.Contains("wpr_reglm")) additionalFields.Add(new KeyValuePair<int, string>(fieldList.GetArrayIndex("wpr_reglm") + 1, "wpr_reglm"));
					if(fieldList.Contains("wpr_ppplm")) additionalFields.Add(new KeyValuePair<int, string>(fieldList.GetArrayIndex("wpr_ppplm") + 1, "wpr_ppplm"));
					if(fieldList.Contains("wpr_infolm")) additionalFields.Add(new KeyValuePair<int, string>(fieldList.GetArrayIndex("wpr_infolm") + 1, "wpr_infolm"));
					if(fieldList.Contains("wpr_aelm")) additionalFields.Add(new KeyValuePair<int, string>(fieldList.GetArrayIndex("wpr_aelm") + 1, "wpr_aelm"));
					if(fieldList.Contains("wpr_optolm")) additionalFields.Add(new KeyValuePair<int, string>(fieldList.GetArrayIndex("wpr_optolm") + 1, "wpr_optolm"));
					if(fieldList.Contains("wpr_optrlm")) additionalFields.Add(new KeyValuePair<int, string>(fieldList.GetArrayIndex("wpr_optrlm") + 1, "wpr_optrlm"));
					if(fieldList.Contains("wpr_cycpr")) additionalFields.Add(new KeyValuePair<int, string>(fieldList.GetArrayIndex("wpr_cycpr") + 1, "wpr_cycpr"));
					// wpr_totmc and wpr_ermc use a third range, -9999 to 99999, and are logged as
					// warnings.
					if(fieldList.Contains("wpr_totmc")) additionalFields.Add(new KeyValuePair<int, string>(fieldList.GetArrayIndex("wpr_totmc") + 1, "wpr_totmc"));
					if(fieldList.Contains("wpr_ermc")) additionalFields.Add(new KeyValuePair<int, string>(fieldList.GetArrayIndex("wpr_ermc") + 1, "wpr_ermc"));

					//we do the checks here for all systems and continue
					if(requiredFields.Count > 0 || dateFields.Count > 0 || additionalFields.Count > 0)
					{
						// One non-empty list is enough to scan the table. The three kinds of check
						// share this single pass rather than each reading the table on its own.
						HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
            // The same label is passed to LogEndTime after the scan. The labels must match so that
            // the timing covers the whole pass, including the case where the reader could not be
            // opened.
            HealthCheckerFeedback.LogStartTime("DHC.Table.frwnrol,Summary,Invalid values");
				    // RecNo() takes ordinal 0, so each column returned by * sits at its fieldList
				    // index plus one. Removing it would shift every ordinal built above by one.
				    // The query reads every column of every row, so the cost of the scan grows
				    // with the size of the table.
				    OleDbDataReader recordset = Database.GetDataReader("SELECT RecNo() as recno, * FROM frwnrol", "frwnrol", "");
				    // A null reader skips the scan without reporting anything. The end time is
				    // still logged below.
				    if (recordset != null)
				    {
					    // Counts required-field reads, not records. It goes up once per column per
					    // row. With all 28 required columns present, a batch message appears about
					    // once every 3,572 records (100000 / 28 ≈ 3571.4).
					    int batchCount = 0;
						  // Declared outside the record loop, so once any check sets it to false
						  // it stays false for all later records in this scan. It is passed as the
						  // last argument to the log calls in the loop, except the date checks,
						  // which pass true.
						  bool validRecord = true;
						  // Counts the batch messages logged so far. It is used only to number
						  // them.
						  int batch = 0;
						  // Holds the string form of the last required value read. Nothing reads
						  // it afterwards, so the conversion happens only for the exception it may
						  // throw.
						  string field = string.Empty;
						  // Cancellation is tested before each Read. A cancelled run therefore
						  // stops after the current record and still falls through to close the
						  // reader.
						  while (!HealthCheckerFeedback.Result.ProcessCancelled && recordset.Read())
						  {
							// Created fresh for each record. It lists the required columns whose
							// value could not be read on this row, so the value and range checks
							// below skip those columns instead of reading them again.
							List<string> invalidFields = new List<string>();

								// Runs only for columns that were both present and enabled. With
								// RequiredValue off, this loop does nothing and batchCount never
								// advances.
								foreach (string fieldName in requiredFields)
								{
								    try
								    {
										// Reading the column by name and calling ToString forces
										// the provider to convert the stored value. A value it
										// cannot represent makes the indexer throw, and that
										// failure is what this check looks for.
										field = recordset[fieldName].ToString();
								    }
								    catch (InvalidOperationException ioex)
								    {
										// The provider's message is matched by its opening text to
										// recognise a decimal that will not convert, which gets a
										// plainer explanation. Any other InvalidOperationException
										// has its own message appended instead.
										if (ioex.Message.StartsWith("The provider could not determine the Decimal value"))
											HealthCheckerFeedback.LogTableError("frwnrol", recordset, "Cannot read value from 'frwnrol." + fieldName + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", validRecord);
										else
											HealthCheckerFeedback.LogTableError("frwnrol", recordset, "Cannot read value from 'frwnrol." + fieldName + "'. Reason: " + ioex.Message + ".", "id", "Id", validRecord);
										// Only this catch adds the column to invalidFields. A
										// column that failed with any other exception type is not
										// listed, so its value and range checks below still run
										// and read it again.
										invalidFields.Add(fieldName);
										validRecord = false;
								    }
								    catch (Exception ex)
								    {
									    // Other exception types are logged with their message and
									    // mark the record, but they do not put the column on the
									    // unreadable list for this row.
									    HealthCheckerFeedback.LogTableError("frwnrol", recordset, "Cannot read value from 'frwnrol." + fieldName + "'. Reason: " + ex.Message + ".", "id", "Id", validRecord);
										validRecord = false;
								    }
									// Counted whether the read succeeded or failed.
									batchCount++;
									// Reset to zero after each message, so the count rolls over
									// exactly at 100000 and the next batch starts again from zero.
									if(batchCount == 100000)
									{
										batch++;
										HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", batch));
										batchCount = 0;
									}
								}

							// Runs for each date column when FutureDate is enabled, reading the
							// value by ordinal. These columns never enter requiredFields, so
							// invalidFields never stops this test.
							foreach(KeyValuePair<int, string> dateField in dateFields)
							{
								// A null value passes. Only a year before 1899 is examined
								// further, and the value is read again on the next line for the
								// message. For example, 30/12/1899 passes, 01/06/1850 gives a
								// warning and 01/01/1700 gives an error.
								if(!recordset.IsDBNull(dateField.Key) && recordset.GetDateTime(dateField.Key).Year < 1899)
								{
									DateTime dfValue = recordset.GetDateTime(dateField.Key);
									// Years 1753 to 1898 are only suspect and are logged as
									// warnings. Years before 1753 are logged as errors. Both
									// messages format the date as dd/MM/yyyy, and neither changes
									// validRecord.
									if(dfValue.Year < 1753)
										HealthCheckerFeedback.LogTableError("frwnrol", recordset, "Invalid date '" + dfValue.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
									else
										HealthCheckerFeedback.LogTableWarning("frwnrol", recordset, "Suspect date '" + dfValue.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Very old date encountered.", "id", "Unique ID", true);
								}
							}

							// Read by name on each record. When the state column exists and its
							// text form is exactly "2", empty-value findings for id, datecreated,
							// datemodified and state on this record are logged as warnings instead
							// of errors. Range findings are not affected. A null state converts to
							// an empty string and so does not match.
							bool downgradeDate = fieldList.Contains("state") && recordset["state"].ToString() == "2";
							// Each known column is sent by name to its own case. When both the
							// MinValue and MaxValue rules are on, one column gets both its minimum
							// and its maximum test.
							foreach(KeyValuePair<int, string> additionalField in additionalFields)
							{
								// Skips columns that threw InvalidOperationException in the
								// required-field pass. A value the provider cannot convert is
								// therefore reported once and not read again by GetDecimalSafe or
								// GetDateTime.
								if(!invalidFields.Contains(additionalField.Value))
								{
									// The case labels must match the names added to
									// additionalFields exactly. A name added there without a
									// matching case here is ignored.
									switch(additionalField.Value)
									{
									// id must have a value. A null id always fails. A zero id
									// fails except during a pre-migration check, where zero is
									// accepted.
									case "id":
											if(DoCheckRule(HealthCheckerRuleTypes.ValueRequired))
											{
												// The IsDBNull test comes first, so GetDecimalSafe
												// is never called on a null. For example, id 0 is
												// flagged in a normal check but not in a
												// pre-migration check, and a null id is flagged in
												// both.
												if (recordset.IsDBNull(additionalField.Key) || (recordset.GetDecimalSafe(additionalField.Key) == (decimal)0.0 && !IsPreMigrationHealthCheck))
												{
													// The finding is the same either way; downgradeDate
													// picks the severity. A record whose state is "2"
													// gets a warning, and any other record gets an
													// error.
													if(downgradeDate)
														HealthCheckerFeedback.LogTableWarning("frwnrol", recordset, "Field 'frwnrol.id' value is empty but should have a value", "id", "Id", validRecord);
													else
														HealthCheckerFeedback.LogTableError("frwnrol", recordset, "Field 'frwnrol.id' value is empty but should have a value", "id", "Id", validRecord);
													// Set after either severity, so a downgraded warning
													// still marks the record as having a problem.
													validRecord = false;
												}
											}
										break;
									// datecreated is tested here for emptiness, separately from
									// the old-date test above. A value that is not null but equals
									// VariantBlankDate counts as empty, just like a null.
									case "datecreated":
											if(DoCheckRule(HealthCheckerRuleTypes.ValueRequired))
											{
												// Null is tested first, so GetDateTime is never
												// asked to read a null value.
												if (recordset.IsDBNull(additionalField.Key) || recordset.GetDateTime(additionalField.Key) == VariantBlankDate)
												{
													if(downgradeDate)
														HealthCheckerFeedback.LogTableWarning("frwnrol", recordset, "Field 'frwnrol.datecreated' value is empty but should have a value", "id", "Id", validRecord);
													else
														HealthCheckerFeedback.LogTableError("frwnrol", recordset, "Field 'frwnrol.datecreated' value is empty but should have a value", "id", "Id", validRecord);
													validRecord = false;
												}
											}
										break;
									// datemodified follows exactly the same rules as datecreated,
									// including the warning downgrade for state "2".
									case "datemodified":
											if(DoCheckRule(HealthCheckerRuleTypes.ValueRequired))
											{
												if (recordset.IsDBNull(additionalField.Key) || recordset.GetDateTime(additionalField.Key) == VariantBlankDate)
												{
													if(downgradeDate)
														HealthCheckerFeedback.LogTableWarning("frwnrol", recordset, "Field 'frwnrol.datemodified' value is empty but should have a value", "id", "Id", validRecord);
													else
														HealthCheckerFeedback.LogTableError("frwnrol", recordset, "Field 'frwnrol.datemodified' value is empty but should have a value", "id", "Id", validRecord);
													validRecord = false;
												}
											}
										break;
									// state uses the same null-or-zero rule as id, but it reads a
									// 16-bit integer and has no pre-migration exception.
									case "state":
											if(DoCheckRule(HealthCheckerRuleTypes.ValueRequired))
											{
												// Both a null and a stored 0 count as empty. The
												// IsDBNull test runs first, so GetInt16Safe only
												// sees non-null values.
												if (recordset.IsDBNull(additionalField.Key) || recordset.GetInt16Safe(additionalField.Key) == 0)
												{
													if(downgradeDate)
														HealthCheckerFeedback.LogTableWarning("frwnrol", recordset, "Field 'frwnrol.state' value is empty but should have a value", "id", "Id", validRecord);
													else
														HealthCheckerFeedback.LogTableError("frwnrol", recordset, "Field 'frwnrol.state' value is empty but should have a value", "id", "Id", validRecord);
													validRecord = false;
												}
											}
										break;
									// The wpr_qe cases all follow one pattern. A non-null value is
									// read, a zero skips both tests, and FieldValueIsLess or
									// FieldValueIsGreater compares against the bound on the same
									// ordinal. The decimal read here only feeds the zero test and
									// the message text.
									case "wpr_qelta":
											if(DoCheckRule(HealthCheckerRuleTypes.MinValue))
											{
												if(!recordset.IsDBNull(additionalField.Key))
												{
													// GetDecimalSafe is reached only after IsDBNull has
													// returned false.
													decimal additionalField_wpr_qelta_V = recordset.GetDecimalSafe(additionalField.Key);

													// Lower bound -999999999. For example, a stored
													// -1234567890 falls below it and is reported.
													decimal additionalField_wpr_qelta_C = new decimal(-999999999);

													// A zero skips the comparison. Zero lies inside
													// every range in this method, so skipping it never
													// hides a finding.
													if(additionalField_wpr_qelta_V != (decimal)0.0 && recordset.FieldValueIsLess<decimal>(additionalField.Key, additionalField_wpr_qelta_C))
													{
														// An out-of-range wpr_qe value is logged as a
														// warning, yet it still sets validRecord to false.
														HealthCheckerFeedback.LogTableWarning("frwnrol", recordset, String.Format("Field 'frwnrol.wpr_qelta' value '{0}' is less than the expected minimum value '-999999999' for this field", additionalField_wpr_qelta_V), "id", "Id", validRecord);
														validRecord = false;
													}
												}
											}
											// The maximum test reads the value again rather than
											// reusing the one above. Each test therefore works on
											// its own when only one of MinValue and MaxValue is
											// enabled.
											if(DoCheckRule(HealthCheckerRuleTypes.MaxValue))
											{
												if(!recordset.IsDBNull(additionalField.Key))
												{
													decimal additionalField_wpr_qelta_V = recordset.GetDecimalSafe(additionalField.Key);

													// new decimal(long) gives the upper bound
													// 9999999999, which is larger than int.MaxValue. For
													// example, 12345678901 is reported.
													decimal additionalField_wpr_qelta_C = new decimal(9999999999);

													if(additionalField_wpr_qelta_V != (decimal)0.0 && recordset.FieldValueIsGreater<decimal>(additionalField.Key, additionalField_wpr_qelta_C))
													{
														HealthCheckerFeedback.LogTableWarning("frwnrol", recordset, String.Format("Field 'frwnrol.wpr_qelta' value '{0}' is greater than the expected maximum value '9999999999' for this field", additionalField_wpr_qelta_V), "id", "Id", validRecord);
														validRecord = false;
													}
												}
											}
										break;
									// Same bounds, severity and message shape as wpr_qelta; only
									// the column name in the message changes.
									case "wpr_qeltw":
											if(DoCheckRule(HealthCheckerRuleTypes.MinValue))
											{
												if(!recordset.IsDBNull(additionalField.Key))
												{
													decimal additionalField_wpr_qeltw_V = recordset.GetDecimalSafe(additionalField.Key);

													decimal additionalField_wpr_qeltw_C = new decimal(-999999999);

													if(additionalField_wpr_qeltw_V != (decimal)0.0 && recordset.FieldValueIsLess<decimal>(additionalField.Key, additionalField_wpr_qeltw_C))
													{
														HealthCheckerFeedback.LogTableWarning("frwnrol", recordset, String.Format("Field 'frwnrol.wpr_qeltw' value '{0}' is less than the expected minimum value '-999999999' for this field", additionalField_wpr_qeltw_V), "id", "Id", validRecord);
														validRecord = false;
													}
												}
											}
											if(DoCheckRule(HealthCheckerRuleTypes.MaxValue))
											{
												if(!recordset.IsDBNull(additionalField.Key))
												{
													decimal additionalField_wpr_qeltw_V = recordset.GetDecimalSafe(additionalField.Key);

													decimal additionalField_wpr_qeltw_C = new decimal(9999999999);

													if(additionalField_wpr_qeltw_V != (decimal)0.0 && recordset.FieldValueIsGreater<decimal>(additionalField.Key, additionalField_wpr_qeltw_C))
													{
														HealthCheckerFeedback.LogTableWarning("frwnrol", recordset, String.Format("Field 'frwnrol.wpr_qeltw' value '{0}' is greater than the expected maximum value '9999999999' for this field", additionalField_wpr_qeltw_V), "id", "Id", validRecord);
														validRecord = false;
													}
												}
											}
										break;
									// For wpr_qelt2, a stored 10000000000 is reported as above the
									// maximum, while 42 passes both tests.
									case "wpr_qelt2":
											if(DoCheckRule(HealthCheckerRuleTypes.MinValue))
											{
												if(!recordset.IsDBNull(additionalField.Key))
												{
													decimal additionalField_wpr_qelt2_V = recordset.GetDecimalSafe(additionalField.Key);

													decimal additionalField_wpr_qelt2_C = new decimal(-999999999);

													if(additionalField_wpr_qelt2_V != (decimal)0.0 && recordset.FieldValueIsLess<decimal>(additionalField.Key, additionalField_wpr_qelt2_C))
													{
														HealthCheckerFeedback.LogTableWarning("frwnrol", recordset, String.Format("Field 'frwnrol.wpr_qelt2' value '{0}' is less than the expected minimum value '-999999999' for this field", additionalField_wpr_qelt2_V), "id", "Id", validRecord);
														validRecord = false;
													}
												}
											}
											if(DoCheckRule(HealthCheckerRuleTypes.MaxValue))
											{
												if(!recordset.IsDBNull(additionalField.Key))
												{
													decimal additionalField_wpr_qelt2_V = recordset.GetDecimalSafe(additionalField.Key);

													decimal additionalField_wpr_qelt2_C = new decimal(9999999999);

													if(additionalField_wpr_qelt2_V != (decimal)0.0 && recordset.FieldValueIsGreater<decimal>(additionalField.Key, additionalField_wpr_qelt2_C))
													{
														HealthCheckerFeedback.LogTableWarning("frwnrol", recordset, String.Format("Field 'frwnrol.wpr_qelt2' value '{0}' is greater than the expected maximum value '9999999999' for this field", additionalField_wpr_qelt2_V), "id", "Id", validRecord);
														validRecord = false;
													}
												}
											}
										break;
									// Each block declares its own _V and _C locals inside separate
									// braces. The names can therefore repeat between the minimum
									// and maximum blocks without clashing.
									case "wpr_qelt4":
											if(DoCheckRule(HealthCheckerRuleTypes.MinValue))
											{
												if(!recordset.IsDBNull(additionalField.Key))
												{
													decimal additionalField_wpr_qelt4_V = recordset.GetDecimalSafe(additionalField.Key);

													decimal additionalField_wpr_qelt4_C = new decimal(-999999999);

													if(additionalField_wpr_qelt4_V != (decimal)0.0 && recordset.FieldValueIsLess<decimal>(additionalField.Key, additionalField_wpr_qelt4_C))
													{
														HealthCheckerFeedback.LogTableWarning("frwnrol", recordset, String.Format("Field 'frwnrol.wpr_qelt4' value '{0}' is less than the expected minimum value '-999999999' for this field", additionalField_wpr_qelt4_V), "id", "Id", validRecord);
														validRecord = false;
													}
												}
											}
											if(DoCheckRule(HealthCheckerRuleTypes.MaxValue))
											{
												if(!recordset.IsDBNull(additionalField.Key))
												{
													decimal additionalField_wpr_qelt4_V = recordset.GetDecimalSafe(additionalField.Key);

													decimal additionalField_wpr_qelt4_C = new decimal(9999999999);

													if(additionalField_wpr_qelt4_V != (decimal)0.0 && recordset.FieldValueIsGreater<decimal>(additionalField.Key, additionalField_wpr_qelt4_C))
													{
														HealthCheckerFeedback.LogTableWarning("frwnrol", recordset, String.Format("Field 'frwnrol.wpr_qelt4' value '{0}' is greater than the expected maximum value '9999999999' for this field", additionalField_wpr_qelt4_V), "id", "Id", validRecord);
														validRecord = false;
													}
												}
											}
										break;
									// wpr_qeltm is the last of the first five wpr_qe columns. The
									// next five, wpr_qetra to wpr_qetrm, follow with identical
									// code.
									case "wpr_qeltm":
											if(DoCheckRule(HealthCheckerRuleTypes.MinValue))
											{
												if(!recordset.IsDBNull(additionalField.Key))
												{
													decimal additionalField_wpr_qeltm_V = recordset.GetDecimalSafe(additionalField.Key);

													decimal additionalField_wpr_qeltm_C = new decimal(-999999999);

													if(additionalField_wpr_qeltm_V != (decimal)0.0 && recordset.FieldValueIsLess<decimal>(additionalField.Key, additionalField_wpr_qeltm_C))
													{
														HealthCheckerFeedback.LogTableWarning("frwnrol", recordset, String.Format("Field 'frwnrol.wpr_qeltm' value '{0}' is less than the expected minimum value '-999999999' for this field", additionalField_wpr_qeltm_V), "id", "Id", validRecord);
														validRecord = false;
													}
												}
											}
											if(DoCheckRule(HealthCheckerRuleTypes.MaxValue))
											{
												if(!recordset.IsDBNull(additionalField.Key))
												{
													decimal additionalField_wpr_qeltm_V = recordset.GetDecimalSafe(additionalField.Key);

													decimal additionalField_wpr_qeltm_C = new decimal(9999999999);

													if(additionalField_wpr_qeltm_V != (decimal)0.0 && recordset.FieldValueIsGreater<decimal>(additionalField.Key, additionalField_wpr_qeltm_C))
													{
														HealthCheckerFeedback.LogTableWarning("frwnrol", recordset, String.Format("Field 'frwnrol.wpr_qeltm' value '{0}' is greater than the expected maximum value '9999999999' for this field", additionalField_wpr_qeltm_V), "id", "Id", validRecord);
														validRecord = false;
													}
												}
											}
										break;
									// wpr_qetra keeps the -999999999 to 9999999999 range. A stored
									// 500 passes both tests, and so does a null, which is never
									// read.
									case "wpr_qetra":
											if(DoCheckRule(HealthCheckerRuleTypes.MinValue))
											{
												if(!recordset.IsDBNull(additionalField.Key))
												{
													decimal additionalField_wpr_qetra_V = recordset.GetDecimalSafe(additionalField.Key);

													decimal additionalField_wpr_qetra_C = new decimal(-999999999);

													if(additionalField_wpr_qetra_V != (decimal)0.0 && recordset.FieldValueIsLess<decimal>(additionalField.Key, additionalField_wpr_qetra_C))
													{
														HealthCheckerFeedback.LogTableWarning("frwnrol", recordset, String.Format("Field 'frwnrol.wpr_qetra' value '{0}' is less than the expected minimum value '-999999999' for this field", additionalField_wpr_qetra_V), "id", "Id", validRecord);
														validRecord = false;
													}
												}
											}
											if(DoCheckRule(HealthCheckerRuleTypes.MaxValue))
											{
												if(!recordset.IsDBNull(additionalField.Key))
												{
													decimal additionalField_wpr_qetra_V = recordset.GetDecimalSafe(additionalField.Key);

													decimal additionalField_wpr_qetra_C = new decimal(9999999999);

													if(additionalField_wpr_qetra_V != (decimal)0.0 && recordset.FieldValueIsGreater<decimal>(additionalField.Key, additionalField_wpr_qetra_C))
													{
														HealthCheckerFeedback.LogTableWarning("frwnrol", recordset, String.Format("Field 'frwnrol.wpr_qetra' value '{0}' is greater than the expected maximum value '9999999999' for this field", additionalField_wpr_qetra_V), "id", "Id", validRecord);
														validRecord = false;
													}
												}
											}
										break;
									case "wpr_qetrw":
											if(DoCheckRule(HealthCheckerRuleTypes.MinValue))
											{
												if(!recordset.IsDBNull(additionalField.Key))
												{
													decimal additionalField_wpr_qetrw_V = recordset.GetDecimalSafe(additionalField.Key);

													decimal additionalField_wpr_qetrw_C = new decimal(-999999999);

													if(additionalField_wpr_qetrw_V != (decimal)0.0 && recordset.FieldValueIsLess<decimal>(additionalField.Key, additionalField_wpr_qetrw_C))
													{
														HealthCheckerFeedback.LogTableWarning("frwnrol", recordset, String.Format("Field 'frwnrol.wpr_qetrw' value '{0}' is less than the expected minimum value '-999999999' for this field", additionalField_wpr_qetrw_V), "id", "Id", validRecord);
														validRecord = false;
													}
												}
											}
											if(DoCheckRule(HealthCheckerRuleTypes.MaxValue))
											{
												if(!recordset.IsDBNull(additionalField.Key))
												{
													decimal additionalField_wpr_qetrw_V = recordset.GetDecimalSafe(additionalField.Key);

													decimal additionalField_wpr_qetrw_C = new decimal(9999999999);

													if(additionalField_wpr_qetrw_V != (decimal)0.0 && recordset.FieldValueIsGreater<decimal>(additionalField.Key, additionalField_wpr_qetrw_C))
													{
														HealthCheckerFeedback.LogTableWarning("frwnrol", recordset, String.Format("Field 'frwnrol.wpr_qetrw' value '{0}' is greater than the expected maximum value '9999999999' for this field", additionalField_wpr_qetrw_V), "id", "Id", validRecord);
														validRecord = false;
													}
												}
											}
										break;
									case "wpr_qetr2":
											if(DoCheckRule(HealthCheckerRuleTypes.MinValue))
											{
												if(!recordset.IsDBNull(additionalField.Key))
												{
													decimal additionalField_wpr_qetr2_V = recordset.GetDecimalSafe(additionalField.Key);

													decimal additionalField_wpr_qetr2_C = new decimal(-999999999);

													if(additionalField_wpr_qetr2_V != (decimal)0.0 && recordset.FieldValueIsLess<decimal>(additionalField.Key, additionalField_wpr_qetr2_C))
													{
														HealthCheckerFeedback.LogTableWarning("frwnrol", recordset, String.Format("Field 'frwnrol.wpr_qetr2' value '{0}' is less than the expected minimum value '-999999999' for this field", additionalField_wpr_qetr2_V), "id", "Id", validRecord);
														validRecord = false;
													}
												}
											}
											if(DoCheckRule(HealthCheckerRuleTypes.MaxValue))
											{
												if(!recordset.IsDBNull(additionalField.Key))
												{
													decimal additionalField_wpr_qetr2_V = recordset.GetDecimalSafe(additionalField.Key);

													decimal additionalField_wpr_qetr2_C = new decimal(9999999999);

													if(additionalField_wpr_qetr2_V != (decimal)0.0 && recordset.FieldValueIsGreater<decimal>(additionalField.Key, additionalField_wpr_qetr2_C))
													{
														HealthCheckerFeedback.LogTableWarning("frwnrol", recordset, String.Format("Field 'frwnrol.wpr_qetr2' value '{0}' is greater than the expected maximum value '9999999999' for this field", additionalField_wpr_qetr2_V), "id", "Id", validRecord);
														validRecord = false;
													}
												}
											}
										break;
									// For wpr_qetr4, a negative value such as -5000 lies well
									// inside the range and is not reported.
									case "wpr_qetr4":
											if(DoCheckRule(HealthCheckerRuleTypes.MinValue))
											{
												if(!recordset.IsDBNull(additionalField.Key))
												{
													decimal additionalField_wpr_qetr4_V = recordset.GetDecimalSafe(additionalField.Key);

													decimal additionalField_wpr_qetr4_C = new decimal(-999999999);

													if(additionalField_wpr_qetr4_V != (decimal)0.0 && recordset.FieldValueIsLess<decimal>(additionalField.Key, additionalField_wpr_qetr4_C))
													{
														HealthCheckerFeedback.LogTableWarning("frwnrol", recordset, String.Format("Field 'frwnrol.wpr_qetr4' value '{0}' is less than the expected minimum value '-999999999' for this field", additionalField_wpr_qetr4_V), "id", "Id", validRecord);
														validRecord = false;
													}
												}
											}
											if(DoCheckRule(HealthCheckerRuleTypes.MaxValue))
											{
												if(!recordset.IsDBNull(additionalField.Key))
												{
													decimal additionalField_wpr_qetr4_V = recordset.GetDecimalSafe(additionalField.Key);

													decimal additionalField_wpr_qetr4_C = new decimal(9999999999);

													if(additionalField_wpr_qetr4_V != (decimal)0.0 && recordset.FieldValueIsGreater<decimal>(additionalField.Key, additionalField_wpr_qetr4_C))
													{
														HealthCheckerFeedback.LogTableWarning("frwnrol", recordset, String.Format("Field 'frwnrol.wpr_qetr4' value '{0}' is greater than the expected maximum value '9999999999' for this field", additionalField_wpr_qetr4_V), "id", "Id", validRecord);
														validRecord = false;
													}
												}
											}
										break;
									case "wpr_qetrm":
											if(DoCheckRule(HealthCheckerRuleTypes.MinValue))
											{
												if(!recordset.IsDBNull(additionalField.Key))
												{
													decimal additionalField_wpr_qetrm_V = recordset.GetDecimalSafe(additionalField.Key);

													decimal additionalField_wpr_qetrm_C = new decimal(-999999999);

													if(additionalField_wpr_qetrm_V != (decimal)0.0 && recordset.FieldValueIsLess<decimal>(additionalField.Key, additionalField_wpr_qetrm_C))
													{
														HealthCheckerFeedback.LogTableWarning("frwnrol", recordset, String.Format("Field 'frwnrol.wpr_qetrm' value '{0}' is less than the expected minimum value '-999999999' for this field", additionalField_wpr_qetrm_V), "id", "Id", validRecord);
														validRecord = false;
													}
												}
											}
											if(DoCheckRule(HealthCheckerRuleTypes.MaxValue))
											{
												if(!recordset.IsDBNull(additionalField.Key))
												{
													decimal additionalField_wpr_qetrm_V = recordset.GetDecimalSafe(additionalField.Key);

													decimal additionalField_wpr_qetrm_C = new decimal(9999999999);

													if(additionalField_wpr_qetrm_V != (decimal)0.0 && recordset.FieldValueIsGreater<decimal>(additionalField.Key, additionalField_wpr_qetrm_C))
													{
														HealthCheckerFeedback.LogTableWarning("frwnrol", recordset, String.Format("Field 'frwnrol.wpr_qetrm' value '{0}' is greater than the expected maximum value '9999999999' for this field", additionalField_wpr_qetrm_V), "id", "Id", validRecord);
														validRecord = false;
													}
												}
											}
										break;
									// wpr_qeuta starts the last five wpr_qe columns, still with
									// the wide range and warning severity.
									case "wpr_qeuta":
											if(DoCheckRule(HealthCheckerRuleTypes.MinValue))
											{
												if(!recordset.IsDBNull(additionalField.Key))
												{
													decimal additionalField_wpr_qeuta_V = recordset.GetDecimalSafe(additionalField.Key);

													decimal additionalField_wpr_qeuta_C = new decimal(-999999999);

													if(additionalField_wpr_qeuta_V != (decimal)0.0 && recordset.FieldValueIsLess<decimal>(additionalField.Key, additionalField_wpr_qeuta_C))
													{
														HealthCheckerFeedback.LogTableWarning("frwnrol", recordset, String.Format("Field 'frwnrol.wpr_qeuta' value '{0}' is less than the expected minimum value '-999999999' for this field", additionalField_wpr_qeuta_V), "id", "Id", validRecord);
														validRecord = false;
													}
												}
											}
											if(DoCheckRule(HealthCheckerRuleTypes.MaxValue))
											{
												if(!recordset.IsDBNull(additionalField.Key))
												{
													decimal additionalField_wpr_qeuta_V = recordset.GetDecimalSafe(additionalField.Key);

													decimal additionalField_wpr_qeuta_C = new decimal(9999999999);

													if(additionalField_wpr_qeuta_V != (decimal)0.0 && recordset.FieldValueIsGreater<decimal>(additionalField.Key, additionalField_wpr_qeuta_C))
													{
														HealthCheckerFeedback.LogTableWarning("frwnrol", recordset, String.Format("Field 'frwnrol.wpr_qeuta' value '{0}' is greater than the expected maximum value '9999999999' for this field", additionalField_wpr_qeuta_V), "id", "Id", validRecord);
														validRecord = false;
													}
												}
											}
										break;
									case "wpr_qeutw":
											if(DoCheckRule(HealthCheckerRuleTypes.MinValue))
											{
												if(!recordset.IsDBNull(additionalField.Key))
												{
													decimal additionalField_wpr_qeutw_V = recordset.GetDecimalSafe(additionalField.Key);

													decimal additionalField_wpr_qeutw_C = new decimal(-999999999);

													if(additionalField_wpr_qeutw_V != (decimal)0.0 && recordset.FieldValueIsLess<decimal>(additionalField.Key, additionalField_wpr_qeutw_C))
													{
														HealthCheckerFeedback.LogTableWarning("frwnrol", recordset, String.Format("Field 'frwnrol.wpr_qeutw' value '{0}' is less than the expected minimum value '-999999999' for this field", additionalField_wpr_qeutw_V), "id", "Id", validRecord);
														validRecord = false;
													}
												}
											}
											if(DoCheckRule(HealthCheckerRuleTypes.MaxValue))
											{
												if(!recordset.IsDBNull(additionalField.Key))
												{
													decimal additionalField_wpr_qeutw_V = recordset.GetDecimalSafe(additionalField.Key);

													decimal additionalField_wpr_qeutw_C = new decimal(9999999999);

													if(additionalField_wpr_qeutw_V != (decimal)0.0 && recordset.FieldValueIsGreater<decimal>(additionalField.Key, additionalField_wpr_qeutw_C))
													{
														HealthCheckerFeedback.LogTableWarning("frwnrol", recordset, String.Format("Field 'frwnrol.wpr_qeutw' value '{0}' is greater than the expected maximum value '9999999999' for this field", additionalField_wpr_qeutw_V), "id", "Id", validRecord);
														validRecord = false;
													}
												}
											}
										break;
									case "wpr_qeut2":
											if(DoCheckRule(HealthCheckerRuleTypes.MinValue))
											{
												if(!recordset.IsDBNull(additionalField.Key))
												{
													decimal additionalField_wpr_qeut2_V = recordset.GetDecimalSafe(additionalField.Key);

													decimal additionalField_wpr_qeut2_C = new decimal(-999999999);

													if(additionalField_wpr_qeut2_V != (decimal)0.0 && recordset.FieldValueIsLess<decimal>(additionalField.Key, additionalField_wpr_qeut2_C))
													{
														HealthCheckerFeedback.LogTableWarning("frwnrol", recordset, String.Format("Field 'frwnrol.wpr_qeut2' value '{0}' is less than the expected minimum value '-999999999' for this field", additionalField_wpr_qeut2_V), "id", "Id", validRecord);
														validRecord = false;
													}
												}
											}
											if(DoCheckRule(HealthCheckerRuleTypes.MaxValue))
											{
												if(!recordset.IsDBNull(additionalField.Key))
												{
													decimal additionalField_wpr_qeut2_V = recordset.GetDecimalSafe(additionalField.Key);

													decimal additionalField_wpr_qeut2_C = new decimal(9999999999);

													if(additionalField_wpr_qeut2_V != (decimal)0.0 && recordset.FieldValueIsGreater<decimal>(additionalField.Key, additionalField_wpr_qeut2_C))
													{
														HealthCheckerFeedback.LogTableWarning("frwnrol", recordset, String.Format("Field 'frwnrol.wpr_qeut2' value '{0}' is greater than the expected maximum value '9999999999' for this field", additionalField_wpr_qeut2_V), "id", "Id", validRecord);
														validRecord = false;
													}
												}
											}
										break;
									case "wpr_qeut4":
											if(DoCheckRule(HealthCheckerRuleTypes.MinValue))
											{
												if(!recordset.IsDBNull(additionalField.Key))
												{
													decimal additionalField_wpr_qeut4_V = recordset.GetDecimalSafe(additionalField.Key);

													decimal additionalField_wpr_qeut4_C = new decimal(-999999999);

													if(additionalField_wpr_qeut4_V != (decimal)0.0 && recordset.FieldValueIsLess<decimal>(additionalField.Key, additionalField_wpr_qeut4_C))
													{
														HealthCheckerFeedback.LogTableWarning("frwnrol", recordset, String.Format("Field 'frwnrol.wpr_qeut4' value '{0}' is less than the expected minimum value '-999999999' for this field", additionalField_wpr_qeut4_V), "id", "Id", validRecord);
														validRecord = false;
													}
												}
											}
											if(DoCheckRule(HealthCheckerRuleTypes.MaxValue))
											{
												if(!recordset.IsDBNull(additionalField.Key))
												{
													decimal additionalField_wpr_qeut4_V = recordset.GetDecimalSafe(additionalField.Key);

													decimal additionalField_wpr_qeut4_C = new decimal(9999999999);

													if(additionalField_wpr_qeut4_V != (decimal)0.0 && recordset.FieldValueIsGreater<decimal>(additionalField.Key, additionalField_wpr_qeut4_C))
													{
														HealthCheckerFeedback.LogTableWarning("frwnrol", recordset, String.Format("Field 'frwnrol.wpr_qeut4' value '{0}' is greater than the expected maximum value '9999999999' for this field", additionalField_wpr_qeut4_V), "id", "Id", validRecord);
														validRecord = false;
													}
												}
											}
										break;
									// wpr_qeutm is the last column checked against the -999999999
									// to 9999999999 range.
									case "wpr_qeutm":
											if(DoCheckRule(HealthCheckerRuleTypes.MinValue))
											{
												if(!recordset.IsDBNull(additionalField.Key))
												{
													decimal additionalField_wpr_qeutm_V = recordset.GetDecimalSafe(additionalField.Key);

													decimal additionalField_wpr_qeutm_C = new decimal(-999999999);

													if(additionalField_wpr_qeutm_V != (decimal)0.0 && recordset.FieldValueIsLess<decimal>(additionalField.Key, additionalField_wpr_qeutm_C))
													{
														HealthCheckerFeedback.LogTableWarning("frwnrol", recordset, String.Format("Field 'frwnrol.wpr_qeutm' value '{0}' is less than the expected minimum value '-999999999' for this field", additionalField_wpr_qeutm_V), "id", "Id", validRecord);
														validRecord = false;
													}
												}
											}
											if(DoCheckRule(HealthCheckerRuleTypes.MaxValue))
											{
												if(!recordset.IsDBNull(additionalField.Key))
												{
													decimal additionalField_wpr_qeutm_V = recordset.GetDecimalSafe(additionalField.Key);

													decimal additionalField_wpr_qeutm_C = new decimal(9999999999);

													if(additionalField_wpr_qeutm_V != (decimal)0.0 && recordset.FieldValueIsGreater<decimal>(additionalField.Key, additionalField_wpr_qeutm_C))
													{
														HealthCheckerFeedback.LogTableWarning("frwnrol", recordset, String.Format("Field 'frwnrol.wpr_qeutm' value '{0}' is greater than the expected maximum value '9999999999' for this field", additionalField_wpr_qeutm_V), "id", "Id", validRecord);
														validRecord = false;
													}
												}
											}
										break;
									// wpr_lage starts the group with the narrow range -9 to 99,
									// logged through LogTableError unlike the wpr_qe group. For
									// example, 100 is reported as above the maximum and -10 as
									// below the minimum, while 0 and 5 pass.
									case "wpr_lage":
											if(DoCheckRule(HealthCheckerRuleTypes.MinValue))
											{
												if(!recordset.IsDBNull(additionalField.Key))
												{
													decimal additionalField_wpr_lage_V = recordset.GetDecimalSafe(additionalField.Key);

													decimal additionalField_wpr_lage_C = new decimal(-9);

													if(additionalField_wpr_lage_V != (decimal)0.0 && recordset.FieldValueIsLess<decimal>(additionalField.Key, additionalField_wpr_lage_C))
													{
														// The message here says "allowed" rather than
														// "expected", and the finding is logged as an error.
														HealthCheckerFeedback.LogTableError("frwnrol", recordset, String.Format("Field 'frwnrol.wpr_lage' value '{0}' is less than the allowed minimum value '-9' that should be stored in the database field", additionalField_wpr_lage_V), "id", "Id", validRecord);
														validRecord = false;
													}
												}
											}
											if(DoCheckRule(HealthCheckerRuleTypes.MaxValue))
											{
												if(!recordset.IsDBNull(additionalField.Key))
												{
													decimal additionalField_wpr_lage_V = recordset.GetDecimalSafe(additionalField.Key);

													// Upper bound 99, built with the int constructor. A
													// stored 150 is reported.
													decimal additionalField_wpr_lage_C = new decimal(99);

													if(additionalField_wpr_lage_V != (decimal)0.0 && recordset.FieldValueIsGreater<decimal>(additionalField.Key, additionalField_wpr_lage_C))
													{
														HealthCheckerFeedback.LogTableError("frwnrol", recordset, String.Format("Field 'frwnrol.wpr_lage' value '{0}' is greater than the allowed maximum value '99' that should be stored in the database field", additionalField_wpr_lage_V), "id", "Id", validRecord);
														validRecord = false;
													}
												}
											}
										break;
									// Same -9 to 99 error range as wpr_lage. For example, 250 is
									// reported as above the maximum.
									case "wpr_qage":
											if(DoCheckRule(HealthCheckerRuleTypes.MinValue))
											{
												if(!recordset.IsDBNull(additionalField.Key))
												{
													decimal additionalField_wpr_qage_V = recordset.GetDecimalSafe(additionalField.Key);

													decimal additionalField_wpr_qage_C = new decimal(-9);

													if(additionalField_wpr_qage_V != (decimal)0.0 && recordset.FieldValueIsLess<decimal>(additionalField.Key, additionalField_wpr_qage_C))
													{
														HealthCheckerFeedback.LogTableError("frwnrol", recordset, String.Format("Field 'frwnrol.wpr_qage' value '{0}' is less than the allowed minimum value '-9' that should be stored in the database field", additionalField_wpr_qage_V), "id", "Id", validRecord);
														validRecord = false;
													}
												}
											}
											if(DoCheckRule(HealthCheckerRuleTypes.MaxValue))
											{
												if(!recordset.IsDBNull(additionalField.Key))
												{
													decimal additionalField_wpr_qage_V = recordset.GetDecimalSafe(additionalField.Key);

													decimal additionalField_wpr_qage_C = new decimal(99);

													if(additionalField_wpr_qage_V != (decimal)0.0 && recordset.FieldValueIsGreater<decimal>(additionalField.Key, additionalField_wpr_qage_C))
													{
														HealthCheckerFeedback.LogTableError("frwnrol", recordset, String.Format("Field 'frwnrol.wpr_qage' value '{0}' is greater than the allowed maximum value '99' that should be stored in the database field", additionalField_wpr_qage_V), "id", "Id", validRecord);
														validRecord = false;
													}
												}
											}
										break;
									// Negative values down to -9 are accepted, so -3 passes both
									// tests. Only values below -9 or above 99 are reported.
									case "wpr_uage":
											if(DoCheckRule(HealthCheckerRuleTypes.MinValue))
											{
												if(!recordset.IsDBNull(additionalField.Key))
												{
													decimal additionalField_wpr_uage_V = recordset.GetDecimalSafe(additionalField.Key);

													decimal additionalField_wpr_uage_C = new decimal(-9);

													if(additionalField_wpr_uage_V != (decimal)0.0 && recordset.FieldValueIsLess<decimal>(additionalField.Key, additionalField_wpr_uage_C))
													{
														HealthCheckerFeedback.LogTableError("frwnrol", recordset, String.Format("Field 'frwnrol.wpr_uage' value '{0}' is less than the allowed minimum value '-9' that should be stored in the database field", additionalField_wpr_uage_V), "id", "Id", validRecord);
														validRecord = false;
													}
												}
											}
											if(DoCheckRule(HealthCheckerRuleTypes.MaxValue))
											{
												if(!recordset.IsDBNull(additionalField.Key))
												{
													decimal additionalField_wpr_uage_V = recordset.GetDecimalSafe(additionalField.Key);

													decimal additionalField_wpr_uage_C = new decimal(99);

													if(additionalField_wpr_uage_V != (decimal)0.0 && recordset.FieldValueIsGreater<decimal>(additionalField.Key, additionalField_wpr_uage_C))
													{
														HealthCheckerFeedback.LogTableError("frwnrol", recordset, String.Format("Field 'frwnrol.wpr_uage' value '{0}' is greater than the allowed maximum value '99' that should be stored in the database field", additionalField_wpr_uage_V), "id", "Id", validRecord);
														validRecord = false;
													}
												}
											}
										break;
									// wpr_reglm and the six columns after it keep the -9 to 99
									// error range used by the three columns before.
									case "wpr_reglm":
											if(DoCheckRule(HealthCheckerRuleTypes.MinValue))
											{
												if(!recordset.IsDBNull(additionalField.Key))
												{
													decimal additionalField_wpr_reglm_V = recordset.GetDecimalSafe(additionalField.Key);

													decimal additionalField_wpr_reglm_C = new decimal(-9);

													if(additionalField_wpr_reglm_V != (decimal)0.0 && recordset.FieldValueIsLess<decimal>(additionalField.Key, additionalField_wpr_reglm_C))
													{
														HealthCheckerFeedback.LogTableError("frwnrol", recordset, String.Format("Field 'frwnrol.wpr_reglm' value '{0}' is less than the allowed minimum value '-9' that should be stored in the database field", additionalField_wpr_reglm_V), "id", "Id", validRecord);
														validRecord = false;
													}
												}
											}
											if(DoCheckRule(HealthCheckerRuleTypes.MaxValue))
											{
												if(!recordset.IsDBNull(additionalField.Key))
												{
													decimal additionalField_wpr_reglm_V = recordset.GetDecimalSafe(additionalField.Key);

													decimal additionalField_wpr_reglm_C = new decimal(99);

													if(additionalField_wpr_reglm_V != (decimal)0.0 && recordset.FieldValueIsGreater<decimal>(additionalField.Key, additionalField_wpr_reglm_C))
													{
														HealthCheckerFeedback.LogTableError("frwnrol", recordset, String.Format("Field 'frwnrol.wpr_reglm' value '{0}' is greater than the allowed maximum value '99' that should be stored in the database field", additionalField_wpr_reglm_V), "id", "Id", validRecord);
														validRecord = false;
													}
												}
											}
										break;
									case "wpr_ppplm":
											if(DoCheckRule(HealthCheckerRuleTypes.MinValue))
											{
												if(!recordset.IsDBNull(additionalField.Key))
												{
													decimal additionalField_wpr_ppplm_V = recordset.GetDecimalSafe(additionalField.Key);

													decimal additionalField_wpr_ppplm_C = new decimal(-9);

													if(additionalField_wpr_ppplm_V != (decimal)0.0 && recordset.FieldValueIsLess<decimal>(additionalField.Key, additionalField_wpr_ppplm_C))
													{
														HealthCheckerFeedback.LogTableError("frwnrol", recordset, String.Format("Field 'frwnrol.wpr_ppplm' value '{0}' is less than the allowed minimum value '-9' that should be stored in the database field", additionalField_wpr_ppplm_V), "id", "Id", validRecord);
														validRecord = false;
													}
												}
											}
											if(DoCheckRule(HealthCheckerRuleTypes.MaxValue))
											{
												if(!recordset.IsDBNull(additionalField.Key))
												{
													decimal additionalField_wpr_ppplm_V = recordset.GetDecimalSafe(additionalField.Key);

													decimal additionalField_wpr_ppplm_C = new decimal(99);

													if(additionalField_wpr_ppplm_V != (decimal)0.0 && recordset.FieldValueIsGreater<decimal>(additionalField.Key, additionalField_wpr_ppplm_C))
													{
														HealthCheckerFeedback.LogTableError("frwnrol", recordset, String.Format("Field 'frwnrol.wpr_ppplm' value '{0}' is greater than the allowed maximum value '99' that should be stored in the database field", additionalField_wpr_ppplm_V), "id", "Id", validRecord);
														validRecord = false;
													}
												}
											}
										break;
									case "wpr_infolm":
											if(DoCheckRule(HealthCheckerRuleTypes.MinValue))
											{
												if(!recordset.IsDBNull(additionalField.Key))
												{
													decimal additionalField_wpr_infolm_V = recordset.GetDecimalSafe(additionalField.Key);

													decimal additionalField_wpr_infolm_C = new decimal(-9);

													if(additionalField_wpr_infolm_V != (decimal)0.0 && recordset.FieldValueIsLess<decimal>(additionalField.Key, additionalField_wpr_infolm_C))
													{
														HealthCheckerFeedback.LogTableError("frwnrol", recordset, String.Format("Field 'frwnrol.wpr_infolm' value '{0}' is less than the allowed minimum value '-9' that should be stored in the database field", additionalField_wpr_infolm_V), "id", "Id", validRecord);
														validRecord = false;
													}
												}
											}
											if(DoCheckRule(HealthCheckerRuleTypes.MaxValue))
											{
												if(!recordset.IsDBNull(additionalField.Key))
												{
													decimal additionalField_wpr_infolm_V = recordset.GetDecimalSafe(additionalField.Key);

													decimal additionalField_wpr_infolm_C = new decimal(99);

													if(additionalField_wpr_infolm_V != (decimal)0.0 && recordset.FieldValueIsGreater<decimal>(additionalField.Key, additionalField_wpr_infolm_C))
													{
														HealthCheckerFeedback.LogTableError("frwnrol", recordset, String.Format("Field 'frwnrol.wpr_infolm' value '{0}' is greater than the allowed maximum value '99' that should be stored in the database field", additionalField_wpr_infolm_V), "id", "Id", validRecord);
														validRecord = false;
													}
												}
											}
										break;
									// For wpr_aelm, a stored -20 is reported as below the minimum,
									// with the record identified through the same id arguments as
									// the other findings.
									case "wpr_aelm":
											if(DoCheckRule(HealthCheckerRuleTypes.MinValue))
											{
												if(!recordset.IsDBNull(additionalField.Key))
												{
													decimal additionalField_wpr_aelm_V = recordset.GetDecimalSafe(additionalField.Key);

													decimal additionalField_wpr_aelm_C = new decimal(-9);

													if(additionalField_wpr_aelm_V != (decimal)0.0 && recordset.FieldValueIsLess<decimal>(additionalField.Key, additionalField_wpr_aelm_C))
													{
														HealthCheckerFeedback.LogTableError("frwnrol", recordset, String.Format("Field 'frwnrol.wpr_aelm' value '{0}' is less than the allowed minimum value '-9' that should be stored in the database field", additionalField_wpr_aelm_V), "id", "Id", validRecord);
														validRecord = false;
													}
												}
											}
											if(DoCheckRule(HealthCheckerRuleTypes.MaxValue))
											{
												if(!recordset.IsDBNull(additionalField.Key))
												{
													decimal additionalField_wpr_aelm_V = recordset.GetDecimalSafe(additionalField.Key);

													decimal additionalField_wpr_aelm_C = new decimal(99);

													if(additionalField_wpr_aelm_V != (decimal)0.0 && recordset.FieldValueIsGreater<decimal>(additionalField.Key, additionalField_wpr_aelm_C))
													{
														HealthCheckerFeedback.LogTableError("frwnrol", recordset, String.Format("Field 'frwnrol.wpr_aelm' value '{0}' is greater than the allowed maximum value '99' that should be stored in the database field", additionalField_wpr_aelm_V), "id", "Id", validRecord);
														validRecord = false;
													}
												}
											}
										break;
									case "wpr_optolm":
											if(DoCheckRule(HealthCheckerRuleTypes.MinValue))
											{
												if(!recordset.IsDBNull(additionalField.Key))
												{
													decimal additionalField_wpr_optolm_V = recordset.GetDecimalSafe(additionalField.Key);

													decimal additionalField_wpr_optolm_C = new decimal(-9);

													if(additionalField_wpr_optolm_V != (decimal)0.0 && recordset.FieldValueIsLess<decimal>(additionalField.Key, additionalField_wpr_optolm_C))
													{
														HealthCheckerFeedback.LogTableError("frwnrol", recordset, String.Format("Field 'frwnrol.wpr_optolm' value '{0}' is less than the allowed minimum value '-9' that should be stored in the database field", additionalField_wpr_optolm_V), "id", "Id", validRecord);
														validRecord = false;
													}
												}
											}
											if(DoCheckRule(HealthCheckerRuleTypes.MaxValue))
											{
												if(!recordset.IsDBNull(additionalField.Key))
												{
													decimal additionalField_wpr_optolm_V = recordset.GetDecimalSafe(additionalField.Key);

													decimal additionalField_wpr_optolm_C = new decimal(99);

													if(additionalField_wpr_optolm_V != (decimal)0.0 && recordset.FieldValueIsGreater<decimal>(additionalField.Key, additionalField_wpr_optolm_C))
													{
														HealthCheckerFeedback.LogTableError("frwnrol", recordset, String.Format("Field 'frwnrol.wpr_optolm' value '{0}' is greater than the allowed maximum value '99' that should be stored in the database field", additionalField_wpr_optolm_V), "id", "Id", validRecord);
														validRecord = false;
													}
												}
											}
										break;
									case "wpr_optrlm":
											if(DoCheckRule(HealthCheckerRuleTypes.MinValue))
											{
												if(!recordset.IsDBNull(additionalField.Key))
												{
													decimal additionalField_wpr_optrlm_V = recordset.GetDecimalSafe(additionalField.Key);

													decimal additionalField_wpr_optrlm_C = new decimal(-9);

													if(additionalField_wpr_optrlm_V != (decimal)0.0 && recordset.FieldValueIsLess<decimal>(additionalField.Key, additionalField_wpr_optrlm_C))
													{
														HealthCheckerFeedback.LogTableError("frwnrol", recordset, String.Format("Field 'frwnrol.wpr_optrlm' value '{0}' is less than the allowed minimum value '-9' that should be stored in the database field", additionalField_wpr_optrlm_V), "id", "Id", validRecord);
														validRecord = false;
													}
												}
											}
											if(DoCheckRule(HealthCheckerRuleTypes.MaxValue))
											{
												if(!recordset.IsDBNull(additionalField.Key))
												{
													decimal additionalField_wpr_optrlm_V = recordset.GetDecimalSafe(additionalField.Key);

													decimal additionalField_wpr_optrlm_C = new decimal(99);

													if(additionalField_wpr_optrlm_V != (decimal)0.0 && recordset.FieldValueIsGreater<decimal>(additionalField.Key, additionalField_wpr_optrlm_C))
													{
														HealthCheckerFeedback.LogTableError("frwnrol", recordset, String.Format("Field 'frwnrol.wpr_optrlm' value '{0}' is greater than the allowed maximum value '99' that should be stored in the database field", additionalField_wpr_optrlm_V), "id", "Id", validRecord);
														validRecord = false;
													}
												}
											}
										break;
									// wpr_cycpr is the last column in the narrow error range.
									case "wpr_cycpr":
											if(DoCheckRule(HealthCheckerRuleTypes.MinValue))
											{
												if(!recordset.IsDBNull(additionalField.Key))
												{
													decimal additionalField_wpr_cycpr_V = recordset.GetDecimalSafe(additionalField.Key);

													decimal additionalField_wpr_cycpr_C = new decimal(-9);

													if(additionalField_wpr_cycpr_V != (decimal)0.0 && recordset.FieldValueIsLess<decimal>(additionalField.Key, additionalField_wpr_cycpr_C))
													{
														HealthCheckerFeedback.LogTableError("frwnrol", recordset, String.Format("Field 'frwnrol.wpr_cycpr' value '{0}' is less than the allowed minimum value '-9' that should be stored in the database field", additionalField_wpr_cycpr_V), "id", "Id", validRecord);
														validRecord = false;
													}
												}
											}
											if(DoCheckRule(HealthCheckerRuleTypes.MaxValue))
											{
												if(!recordset.IsDBNull(additionalField.Key))
												{
													decimal additionalField_wpr_cycpr_V = recordset.GetDecimalSafe(additionalField.Key);

													decimal additionalField_wpr_cycpr_C = new decimal(99);

													if(additionalField_wpr_cycpr_V != (decimal)0.0 && recordset.FieldValueIsGreater<decimal>(additionalField.Key, additionalField_wpr_cycpr_C))
													{
														HealthCheckerFeedback.LogTableError("frwnrol", recordset, String.Format("Field 'frwnrol.wpr_cycpr' value '{0}' is greater than the allowed maximum value '99' that should be stored in the database field", additionalField_wpr_cycpr_V), "id", "Id", validRecord);
														validRecord = false;
													}
												}
											}
										break;
									// wpr_totmc uses the range -9999 to 99999 with warnings. For
									// example, 123456 is reported as above the maximum and -10000
									// as below the minimum.
									case "wpr_totmc":
											if(DoCheckRule(HealthCheckerRuleTypes.MinValue))
											{
												if(!recordset.IsDBNull(additionalField.Key))
												{
													decimal additionalField_wpr_totmc_V = recordset.GetDecimalSafe(additionalField.Key);

													// Lower bound -9999. A stored -12000 is reported as
													// a warning.
													decimal additionalField_wpr_totmc_C = new decimal(-9999);

													if(additionalField_wpr_totmc_V != (decimal)0.0 && recordset.FieldValueIsLess<decimal>(additionalField.Key, additionalField_wpr_totmc_C))
													{
														HealthCheckerFeedback.LogTableWarning("frwnrol", recordset, String.Format("Field 'frwnrol.wpr_totmc' value '{0}' is less than the expected minimum value '-9999' for this field", additionalField_wpr_totmc_V), "id", "Id", validRecord);
														validRecord = false;
													}
												}
											}
											if(DoCheckRule(HealthCheckerRuleTypes.MaxValue))
											{
												if(!recordset.IsDBNull(additionalField.Key))
												{
													decimal additionalField_wpr_totmc_V = recordset.GetDecimalSafe(additionalField.Key);

													// Upper bound 99999, ten times the size of the lower
													// bound, so positive values have more room than
													// negative ones.
													decimal additionalField_wpr_totmc_C = new decimal(99999);

													if(additionalField_wpr_totmc_V != (decimal)0.0 && recordset.FieldValueIsGreater<decimal>(additionalField.Key, additionalField_wpr_totmc_C))
													{
														HealthCheckerFeedback.LogTableWarning("frwnrol", recordset, String.Format("Field 'frwnrol.wpr_totmc' value '{0}' is greater than the expected maximum value '99999' for this field", additionalField_wpr_totmc_V), "id", "Id", validRecord);
														validRecord = false;
													}
												}
											}
										break;
									// wpr_ermc repeats the wpr_totmc bounds and warning severity.
									case "wpr_ermc":
											if(DoCheckRule(HealthCheckerRuleTypes.MinValue))
											{
												if(!recordset.IsDBNull(additionalField.Key))
												{
													decimal additionalField_wpr_ermc_V = recordset.GetDecimalSafe(additionalField.Key);

													decimal additionalField_wpr_ermc_C = new decimal(-9999);

													if(additionalField_wpr_ermc_V != (decimal)0.0 && recordset.FieldValueIsLess<decimal>(additionalField.Key, additionalField_wpr_ermc_C))
													{
														HealthCheckerFeedback.LogTableWarning("frwnrol", recordset, String.Format("Field 'frwnrol.wpr_ermc' value '{0}' is less than the expected minimum value '-9999' for this field", additionalField_wpr_ermc_V), "id", "Id", validRecord);
														validRecord = false;
													}
												}
											}
											if(DoCheckRule(HealthCheckerRuleTypes.MaxValue))
											{
												if(!recordset.IsDBNull(additionalField.Key))
												{
													decimal additionalField_wpr_ermc_V = recordset.GetDecimalSafe(additionalField.Key);

													decimal additionalField_wpr_ermc_C = new decimal(99999);

													if(additionalField_wpr_ermc_V != (decimal)0.0 && recordset.FieldValueIsGreater<decimal>(additionalField.Key, additionalField_wpr_ermc_C))
													{
														HealthCheckerFeedback.LogTableWarning("frwnrol", recordset, String.Format("Field 'frwnrol.wpr_ermc' value '{0}' is greater than the expected maximum value '99999' for this field", additionalField_wpr_ermc_V), "id", "Id", validRecord);
														validRecord = false;
													}
												}
											}
										break;
									}
								}
							}
						}

				      // Reached whether the loop ended at the last row or through cancellation, so
				      // the reader is closed in both cases.
				      recordset.Close();
				      recordset = null;
				    }
						// Logged even when the reader was null or the scan was cancelled.
						HealthCheckerFeedback.LogEndTime("DHC.Table.frwnrol,Summary,Invalid values");
					}

					// The duplicate test does not depend on the value scan. It runs even when the
					// three lists were empty, but only when the Duplicates rule is on.
					if(DoCheckRule(HealthCheckerRuleTypes.Duplicates))
					{
						HealthCheckerFeedback.LogStartTime("DHC.Table.frwnrol,Summary,Duplicates");
						// Skipped when the run was cancelled, during a pre-migration check, or
						// when the table has no id column. The start and end times are logged in
						// every case.
						if(!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && fieldList.Contains("id"))
						{
							HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
							// The database does the grouping, so only id values with two or more
							// rows come back, one row per value. For example, ids 5, 5, 7, 7, 7, 9
							// give two rows, for 5 and for 7.
							OleDbDataReader recordset = Database.GetDataReader("SELECT id, count(*) FROM frwnrol GROUP BY id HAVING count(*) > 1", "frwnrol", "");
							if (recordset != null)
							{
								// Counts the duplicate rows read so far. It is used only for the
								// last argument of each log call.
								int batchCount = 0;
						    // Unlike the value scan, this loop does not test for cancellation
						    // between rows.
						    while (recordset.Read())
								{
									// Each duplicated value is logged once, not once per copy. The
									// last argument is true for the first row and again each time
									// batchCount has just been reset.
									HealthCheckerFeedback.LogTableError("frwnrol", recordset, "Duplicate values '" + recordset.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", batchCount == 0);
									batchCount++;
									// For example, rows 1 and 100001 pass true, and every row
									// between them passes false.
									if(batchCount == 100000) batchCount = 0;
								}
					      // Closed once all grouped rows have been read.
					      recordset.Close();
					      recordset = null;
							}
						}
						// Paired with LogStartTime above through the same label.
						HealthCheckerFeedback.LogEndTime("DHC.Table.frwnrol,Summary,Duplicates");
					}
				}
				// Closes the phase opened at the start of the method, including when the table
				// does not exist.
				HealthCheckerFeedback.LogPhaseEnd();
			}
    }
}
