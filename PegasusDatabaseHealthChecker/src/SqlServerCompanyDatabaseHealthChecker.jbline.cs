/*
 * Scans the jbline table of a SQL Server company database and reports bad data through
 * HealthCheckerFeedback as errors or warnings. The method reads the table's column names first and
 * uses them to decide which later checks can run. A row-by-row pass over SELECT * looks for
 * unreadable values, very old dates, empty core fields and out-of-range or unknown codes. A GROUP
 * BY query finds repeated id values, and left-join queries find child keys with no parent row in
 * ten related tables. DoCheckRule switches gate each kind of check, and the feedback result's
 * cancellation flag is tested before each pass and between rows.
 */
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers {
    
    internal partial class SqlServerCompanyDatabaseHealthChecker : CoreHealthChecker {
        /// <summary>
        /// Runs every jbline check in a fixed order and always ends the feedback phase it starts,
        /// so the phase start and end stay paired even when the table does not exist.
        /// </summary>
        void ValidateTable_jbline()
        {
			//++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++
			//Batch Details
			//++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++
            HealthCheckerFeedback.LogPhaseStart("Table jbline", "jbline", "Batch Details");
			// When the table is absent, no check runs and nothing is logged for jbline; control
			// falls straight through to LogPhaseEnd.
			if(Database.DoesTableExist("jbline")) 
			{
				// This column list decides which checks exist for this database: each list below
				// only takes a column that appears here, so a column absent from the table has no
				// checks at all. Positions from GetArrayIndex are later used as reader ordinals.
				// That relies on this list being in the same order as the columns returned by
				// SELECT * on the same table.
				var jbline_fields = Database.GetAllFieldNames("jbline","");
				//-+-+-+-+-+-+-
				//List Character fields that are used in invalid character validation
				//-+-+-+-+-+-+-
				List<string> jbline_lstChrFields = new List<string>();
				// A column is read as text only when the Blanks rule is on and the column exists.
				// With the rule off this list stays empty, the per-row read loop does nothing, and
				// badFields stays empty for every row.
				if(DoCheckRule(HealthCheckerRuleTypes.Blanks)) if(jbline_fields.Contains("id")) jbline_lstChrFields.Add("id");
				if(DoCheckRule(HealthCheckerRuleTypes.Blanks)) if(jbline_fields.Contains("jb_rate")) jbline_lstChrFields.Add("jb_rate");
				if(DoCheckRule(HealthCheckerRuleTypes.Blanks)) if(jbline_fields.Contains("jb_csttype")) jbline_lstChrFields.Add("jb_csttype");
				if(DoCheckRule(HealthCheckerRuleTypes.Blanks)) if(jbline_fields.Contains("jb_trtype")) jbline_lstChrFields.Add("jb_trtype");
				if(DoCheckRule(HealthCheckerRuleTypes.Blanks)) if(jbline_fields.Contains("jb_qty")) jbline_lstChrFields.Add("jb_qty");
				if(DoCheckRule(HealthCheckerRuleTypes.Blanks)) if(jbline_fields.Contains("jb_cstunit")) jbline_lstChrFields.Add("jb_cstunit");
				if(DoCheckRule(HealthCheckerRuleTypes.Blanks)) if(jbline_fields.Contains("jb_value")) jbline_lstChrFields.Add("jb_value");
				if(DoCheckRule(HealthCheckerRuleTypes.Blanks)) if(jbline_fields.Contains("jb_ohead")) jbline_lstChrFields.Add("jb_ohead");
				if(DoCheckRule(HealthCheckerRuleTypes.Blanks)) if(jbline_fields.Contains("jb_year")) jbline_lstChrFields.Add("jb_year");
				if(DoCheckRule(HealthCheckerRuleTypes.Blanks)) if(jbline_fields.Contains("jb_period")) jbline_lstChrFields.Add("jb_period");
				if(DoCheckRule(HealthCheckerRuleTypes.Blanks)) if(jbline_fields.Contains("jb_wgper")) jbline_lstChrFields.Add("jb_wgper");
				// Each date column is stored with its ordinal so the row loop can call IsDBNull
				// and GetDateTime by position. The list is filled only under the SuspiciousDate
				// rule.
				List<KeyValuePair<int, string>> jbline_lstDateFields = new List<KeyValuePair<int, string>>();
				// The same DoCheckRule call is repeated for each column, so switching the rule off
				// empties the whole list rather than skipping single columns.
				if(DoCheckRule(HealthCheckerRuleTypes.SuspiciousDate)) if(jbline_fields.Contains("datecreated")) jbline_lstDateFields.Add(new KeyValuePair<int, string>(jbline_fields.GetArrayIndex("datecreated"),"datecreated"));
				if(DoCheckRule(HealthCheckerRuleTypes.SuspiciousDate)) if(jbline_fields.Contains("datemodified")) jbline_lstDateFields.Add(new KeyValuePair<int, string>(jbline_fields.GetArrayIndex("datemodified"),"datemodified"));
				if(DoCheckRule(HealthCheckerRuleTypes.SuspiciousDate)) if(jbline_fields.Contains("jb_trdate")) jbline_lstDateFields.Add(new KeyValuePair<int, string>(jbline_fields.GetArrayIndex("jb_trdate"),"jb_trdate"));
				if(DoCheckRule(HealthCheckerRuleTypes.SuspiciousDate)) if(jbline_fields.Contains("sq_crdate")) jbline_lstDateFields.Add(new KeyValuePair<int, string>(jbline_fields.GetArrayIndex("sq_crdate"),"sq_crdate"));
				if(DoCheckRule(HealthCheckerRuleTypes.SuspiciousDate)) if(jbline_fields.Contains("sq_amdate")) jbline_lstDateFields.Add(new KeyValuePair<int, string>(jbline_fields.GetArrayIndex("sq_amdate"),"sq_amdate"));
				//-+-+-+-+-+-+-
				//List of fields that are validated later
				//-+-+-+-+-+-+-
				List<KeyValuePair<int, string>> jbline_lstChecks = new List<KeyValuePair<int, string>>();
				// Unlike the two lists above, this one is filled whatever the rule settings are;
				// each case in the row loop tests its own rule. A column listed here with all its
				// rules off is still visited for every row but produces no messages. The order of
				// these Add calls sets the order in which one row's problems are logged.
				if(jbline_fields.Contains("id")) jbline_lstChecks.Add(new KeyValuePair<int, string>(jbline_fields.GetArrayIndex("id"),"id"));
				if(jbline_fields.Contains("datecreated")) jbline_lstChecks.Add(new KeyValuePair<int, string>(jbline_fields.GetArrayIndex("datecreated"),"datecreated"));
				if(jbline_fields.Contains("datemodified")) jbline_lstChecks.Add(new KeyValuePair<int, string>(jbline_fields.GetArrayIndex("datemodified"),"datemodified"));
				if(jbline_fields.Contains("state")) jbline_lstChecks.Add(new KeyValuePair<int, string>(jbline_fields.GetArrayIndex("state"),"state"));
				if(jbline_fields.Contains("jb_rate")) jbline_lstChecks.Add(new KeyValuePair<int, string>(jbline_fields.GetArrayIndex("jb_rate"),"jb_rate"));
				if(jbline_fields.Contains("jb_csttype")) jbline_lstChecks.Add(new KeyValuePair<int, string>(jbline_fields.GetArrayIndex("jb_csttype"),"jb_csttype"));
				if(jbline_fields.Contains("jb_trtype")) jbline_lstChecks.Add(new KeyValuePair<int, string>(jbline_fields.GetArrayIndex("jb_trtype"),"jb_trtype"));
				if(jbline_fields.Contains("jb_qty")) jbline_lstChecks.Add(new KeyValuePair<int, string>(jbline_fields.GetArrayIndex("jb_qty"),"jb_qty"));
				if(jbline_fields.Contains("jb_cstunit")) jbline_lstChecks.Add(new KeyValuePair<int, string>(jbline_fields.GetArrayIndex("jb_cstunit"),"jb_cstunit"));
				if(jbline_fields.Contains("jb_value")) jbline_lstChecks.Add(new KeyValuePair<int, string>(jbline_fields.GetArrayIndex("jb_value"),"jb_value"));
				if(jbline_fields.Contains("jb_ohead")) jbline_lstChecks.Add(new KeyValuePair<int, string>(jbline_fields.GetArrayIndex("jb_ohead"),"jb_ohead"));
				if(jbline_fields.Contains("jb_year")) jbline_lstChecks.Add(new KeyValuePair<int, string>(jbline_fields.GetArrayIndex("jb_year"),"jb_year"));
				if(jbline_fields.Contains("jb_period")) jbline_lstChecks.Add(new KeyValuePair<int, string>(jbline_fields.GetArrayIndex("jb_period"),"jb_period"));
				if(jbline_fields.Contains("jb_wgper")) jbline_lstChecks.Add(new KeyValuePair<int, string>(jbline_fields.GetArrayIndex("jb_wgper"),"jb_wgper"));
				//++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-
				//Invalid strings check
				//++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++
				if(jbline_lstChrFields.Count > 0 || jbline_lstDateFields.Count > 0 || jbline_lstChecks.Count > 0) 
				{
					// The scan runs if any of the three lists holds a column. Because the checks
					// list takes id, state and the numeric columns whenever they exist, the scan
					// runs even with Blanks and SuspiciousDate both off.
					HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
					// Start and end times share one key, and LogEndTime below is reached after the
					// reader's using block whether the scan finished, was cancelled part way or
					// got no reader.
					HealthCheckerFeedback.LogStartTime("DHC.Table.jbline,Summary,Invalid values");
					// One forward-only pass reads every column of every row. The ordinals stored
					// in the date and checks lists index into this reader's columns.
					using (SqlDataReader rdrForChecks = Database.GetDataReader("SELECT * FROM [jbline]", "jbline", ""))
					{
						// A null reader skips the whole scan without logging anything here; the
						// timing still ends normally below.
						if(rdrForChecks != null)
						{
							// These values live for the whole table scan, not one row.
							// currentRecNum and batchCount drive the progress message, and
							// isFirstError starts true once per scan and turns false after the
							// first problem logged through it.
							int currentRecNum = 0;
							bool isFirstError = true;
							int batchCount = 0;
							string element = string.Empty;
							// Cancellation is tested before Read, so once ProcessCancelled is set
							// no further row is fetched; the current row still finishes all its
							// checks first.
							while(HealthCheckerFeedback.Result.ProcessCancelled == false && rdrForChecks.Read()) 
							{
								// Columns whose value could not be read on this row. The checks
								// switch skips any column named here, so a value that failed
								// conversion is reported once and not again by a range or empty
								// check. The list is new for each row, so a failure on one row
								// does not affect the next.
								List<string> badFields = new List<string>();
								//-+-+-+-+-+-+-+-+-+-+-+-+-
								//Check Characters
								//-+-+-+-+-+-+-+-+-+-+-+-+-
								foreach(string x in jbline_lstChrFields) 
								{
									try
									{
										// The conversion is the test here: reading the value and
										// calling ToString makes the provider turn the stored
										// value into a .NET value, and a value it cannot convert
										// throws and is logged below.
										element = rdrForChecks[x].ToString();
									}
									catch(InvalidOperationException ex) 
									{
										// The exception message is matched by prefix to choose the
										// more specific wording about a value too large for its
										// column. Any other InvalidOperationException is logged
										// with its own message. Both paths add the column to
										// badFields for this row.
										if(ex.Message.StartsWith("The provider could not determine the Decimal value")) 
										{
											HealthCheckerFeedback.LogTableError("jbline", rdrForChecks, "Cannot read value from 'jbline." + x + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Unique ID", isFirstError);
											
										} 
										else 
										{
											HealthCheckerFeedback.LogTableError("jbline", rdrForChecks, "Cannot read value from 'jbline." + x + "'. Reason: " + ex.Message + ".", "id", "Unique ID", isFirstError);
										}
										badFields.Add(x);
										// Read failures use the shared flag, so only the first
										// problem in the whole scan is logged with true.
										isFirstError = false;
									}
									catch(Exception ex) 
									{
										// Other exception types are logged with their message but
										// the column is not added to badFields, so the checks
										// switch still visits that column for this row.
										HealthCheckerFeedback.LogTableError("jbline", rdrForChecks, "Cannot read value from 'jbline." + x + "'. Reason: " + ex.Message + ".", "id", "Unique ID", isFirstError);
										isFirstError = false;
									}
									// The counter rises once per character column read, not once
									// per row. With all 11 columns listed, 9090 rows give 99990
									// reads, so the 100000th read falls on the tenth column of row
									// 9091 and prints the first batch message.
									currentRecNum++;
									if(currentRecNum == 100000) 
									{
										batchCount++;
										// batchCount only grows during the scan, so the messages
										// read batch 1, batch 2 and so on, while currentRecNum
										// restarts from zero for the next 100000 reads.
										HealthCheckerFeedback.LogPhaseMessage($"Checking for invalid values batch {batchCount}");
										currentRecNum = 0;
									}
								}
								//-+-+-+-+-+-+-+-+-+-+-+-+-
								//Check Dates
								//-+-+-+-+-+-+-+-+-+-+-+-+-
								foreach(KeyValuePair<int, string> x in jbline_lstDateFields) 
								{
									// A NULL date is left to the empty-value checks in the switch;
									// only stored dates are tested for age here.
									if(!rdrForChecks.IsDBNull(x.Key)) 
									{
										// Dates from 1899 onward pass. Earlier ones are split at
										// 1753, the lowest year SQL Server's datetime type can
										// hold: 15/06/1820 gives a warning and 01/01/1700 gives an
										// error. These calls always pass true as the first-error
										// flag and leave isFirstError unchanged.
										if(rdrForChecks.GetDateTime(x.Key).Year < 1899) 
										{
											DateTime date = rdrForChecks.GetDateTime(x.Key);
											if(date.Year < 1753) 
											{
												HealthCheckerFeedback.LogTableError("jbline", rdrForChecks, "Invalid date '" + date.ToString("dd/MM/yyyy") + "' in field '" + x.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
											} 
											else 
											{
												// A date from 1753 to 1898 is stored but is reported
												// only as suspect, so it is a warning and not an
												// error.
												HealthCheckerFeedback.LogTableWarning("jbline", rdrForChecks, "Suspect date '" + date.ToString("dd/MM/yyyy") + "' in field '" + x.Value + "'. Very old date encountered.", "id", "Unique ID", true);
											}
										}
									}
								}
								// A row is an order record when the state column exists and its
								// text is exactly "2". For such rows the empty-value checks below
								// log warnings instead of errors. The && stops the state read when
								// the column is absent, and with no state column every row gets
								// the error form.
								bool isOrderRecord = jbline_fields.Contains("state") && rdrForChecks["state"].ToString() == "2";
								//-+-+-+-+-+-+-+-+-+-+-+-+-
								//Validate master table fields
								//-+-+-+-+-+-+-+-+-+-+-+-+-
								foreach(KeyValuePair<int, string> x in jbline_lstChecks) 
								{
									// Columns that failed to read on this row are skipped
									// entirely, so the range and code checks never see a value the
									// reader could not convert through the
									// InvalidOperationException path.
									if(!badFields.Contains(x.Value)) 
									{
										// Each case reads its value by the ordinal stored with it.
										// The case labels must match the names used in the Add
										// calls above: a listed name with no case is visited but
										// does nothing.
										switch(x.Value) 
										{
											case("id"):  
												// The four empty-value cases all hang on the
												// EmptyValues rule; the numeric cases below use the
												// SpecificValues, MinimumValue and MaximumValue
												// rules instead.
												if(DoCheckRule(HealthCheckerRuleTypes.EmptyValues)) 
												{
													// && binds tighter than ||, so a NULL id is reported
													// even in a pre-migration check, while an id of 0 is
													// reported only when IsPreMigrationHealthCheck is
													// false.
													if(rdrForChecks.IsDBNull(x.Key) || rdrForChecks.GetInt32Safe(x.Key) == 0 && !IsPreMigrationHealthCheck) 
													{
														// Order records get a warning and other rows an
														// error, and isFirstError turns false after either
														// one.
														if(isOrderRecord) 
														{
															HealthCheckerFeedback.LogTableWarning("jbline", rdrForChecks, "Field 'jbline.id' value is empty but should have a value", "id", "Unique ID", isFirstError);
														} 
														else 
														{
															HealthCheckerFeedback.LogTableError("jbline", rdrForChecks, "Field 'jbline.id' value is empty but should have a value", "id", "Unique ID", isFirstError);
														}
														isFirstError = false;
													}
												}
												break;
											case("datecreated"):  
												if(DoCheckRule(HealthCheckerRuleTypes.EmptyValues)) 
												{
													// A date is empty when it is NULL or equal to
													// VariantBlankDate. Any other date, however old,
													// passes here and is judged only by the date loop
													// above.
													if(rdrForChecks.IsDBNull(x.Key) || rdrForChecks.GetDateTime(x.Key) == VariantBlankDate) 
													{
														if(isOrderRecord) 
														{
															HealthCheckerFeedback.LogTableWarning("jbline", rdrForChecks, "Field 'jbline.datecreated' value is empty but should have a value", "id", "Unique ID", isFirstError);
														} 
														else 
														{
															HealthCheckerFeedback.LogTableError("jbline", rdrForChecks, "Field 'jbline.datecreated' value is empty but should have a value", "id", "Unique ID", isFirstError);
														}
														isFirstError = false;
													}
												}
												break;
											case("datemodified"):  
												if(DoCheckRule(HealthCheckerRuleTypes.EmptyValues)) 
												{
													// Same rule as datecreated: NULL or VariantBlankDate
													// counts as empty, and the severity follows
													// isOrderRecord.
													if(rdrForChecks.IsDBNull(x.Key) || rdrForChecks.GetDateTime(x.Key) == VariantBlankDate) 
													{
														if(isOrderRecord) 
														{
															HealthCheckerFeedback.LogTableWarning("jbline", rdrForChecks, "Field 'jbline.datemodified' value is empty but should have a value", "id", "Unique ID", isFirstError);
														} 
														else 
														{
															HealthCheckerFeedback.LogTableError("jbline", rdrForChecks, "Field 'jbline.datemodified' value is empty but should have a value", "id", "Unique ID", isFirstError);
														}
														isFirstError = false;
													}
												}
												break;
											case("state"):  
												if(DoCheckRule(HealthCheckerRuleTypes.EmptyValues)) 
												{
													// state is read as a 16-bit value, and NULL or 0
													// counts as empty. A stored 2 is what makes the row
													// an order record above.
													if(rdrForChecks.IsDBNull(x.Key) || rdrForChecks.GetInt16Safe(x.Key) == 0) 
													{
														if(isOrderRecord) 
														{
															HealthCheckerFeedback.LogTableWarning("jbline", rdrForChecks, "Field 'jbline.state' value is empty but should have a value", "id", "Unique ID", isFirstError);
														} 
														else 
														{
															HealthCheckerFeedback.LogTableError("jbline", rdrForChecks, "Field 'jbline.state' value is empty but should have a value", "id", "Unique ID", isFirstError);
														}
														isFirstError = false;
													}
												}
												break;
											case("jb_rate"):  
												// Range checks ignore isOrderRecord, so order
												// records get the same severity here as any other
												// row.
												if(DoCheckRule(HealthCheckerRuleTypes.MinimumValue)) 
												{
													if(rdrForChecks.IsDBNull(x.Key) == false) 
													{
														// Zero is exempt from both bounds, so 0 is never
														// reported. For jb_rate, -150 is below -99 and 1000
														// is above 999, so each of these gives an error.
														// FieldValueIsLess compares the column at this
														// ordinal with the bound.
														decimal jbline_jb_rate = rdrForChecks.GetDecimalSafe(x.Key);
														decimal jbline_jb_rateMin = (decimal)-99;
														if(jbline_jb_rate != 0 && rdrForChecks.FieldValueIsLess<decimal>(x.Key, jbline_jb_rateMin)) 
														{
															HealthCheckerFeedback.LogTableError("jbline", rdrForChecks, string.Format("Field 'jbline.jb_rate' value '{0}' is less than the allowed minimum value '-99' that should be stored in the database field", jbline_jb_rate), "id", "Unique ID", isFirstError);
															isFirstError = false;
														}
													}
												}
												// The maximum check reads the value again by itself,
												// so either bound rule can be on without the other.
												if(DoCheckRule(HealthCheckerRuleTypes.MaximumValue)) 
												{
													if(rdrForChecks.IsDBNull(x.Key) == false) 
													{
														decimal jbline_jb_rate = rdrForChecks.GetDecimalSafe(x.Key);
														decimal jbline_jb_rateMax = (decimal)999;
														if(jbline_jb_rate != 0 && rdrForChecks.FieldValueIsGreater<decimal>(x.Key, jbline_jb_rateMax)) 
														{
															HealthCheckerFeedback.LogTableError("jbline", rdrForChecks, string.Format("Field 'jbline.jb_rate' value '{0}' is greater than the allowed maximum value '999' that should be stored in the database field", jbline_jb_rate), "id", "Unique ID", isFirstError);
															isFirstError = false;
														}
													}
												}
												break;
											case("jb_csttype"):  
												// jb_csttype goes through three independent rules in
												// turn, so one bad value can draw up to two
												// messages: a code warning and a range error.
												if(DoCheckRule(HealthCheckerRuleTypes.SpecificValues)) 
												{
													if(rdrForChecks.IsDBNull(x.Key) == false) 
													{
														decimal jbline_jb_csttype = rdrForChecks.GetDecimalSafe(x.Key);
														// Only 1 to 7, 11, 12, 13 and 21 are accepted. This
														// check has no zero exemption, so a stored 0 gets an
														// unrecognized-code warning even though the range
														// checks below ignore 0. A value of 150 gets both
														// this warning and the maximum error.
														if(jbline_jb_csttype != 1 && jbline_jb_csttype != 2 && jbline_jb_csttype != 3 && jbline_jb_csttype != 4 && jbline_jb_csttype != 5 && jbline_jb_csttype != 6 && jbline_jb_csttype != 7 && jbline_jb_csttype != 11 && jbline_jb_csttype != 12 && jbline_jb_csttype != 13 && jbline_jb_csttype != 21) 
														{
															// The recognized codes in the message are listed in
															// text order, so 11 appears before 2.
															HealthCheckerFeedback.LogTableWarning("jbline", rdrForChecks, "Unrecognized code '" + jbline_jb_csttype.ToKeyDisplayText() + "' in field 'jbline." + x.Value + "'. Recognized codes are '1, 11, 12, 13, 2, 21, 3, 4, 5, 6, 7'", "id", "Unique ID", isFirstError);
															isFirstError = false;
														}
													}
												}
												if(DoCheckRule(HealthCheckerRuleTypes.MinimumValue)) 
												{
													if(rdrForChecks.IsDBNull(x.Key) == false) 
													{
														decimal jbline_jb_csttype = rdrForChecks.GetDecimalSafe(x.Key);
														decimal jbline_jb_csttypeMin = (decimal)-9;
														// With the zero exemption and a minimum of -9, a
														// value of -12 gives this error plus the code
														// warning above, while 0 gives only the code
														// warning.
														if(jbline_jb_csttype != 0 && rdrForChecks.FieldValueIsLess<decimal>(x.Key, jbline_jb_csttypeMin)) 
														{
															HealthCheckerFeedback.LogTableError("jbline", rdrForChecks, string.Format("Field 'jbline.jb_csttype' value '{0}' is less than the allowed minimum value '-9' that should be stored in the database field", jbline_jb_csttype), "id", "Unique ID", isFirstError);
															isFirstError = false;
														}
													}
												}
												if(DoCheckRule(HealthCheckerRuleTypes.MaximumValue)) 
												{
													if(rdrForChecks.IsDBNull(x.Key) == false) 
													{
														decimal jbline_jb_csttype = rdrForChecks.GetDecimalSafe(x.Key);
														decimal jbline_jb_csttypeMax = (decimal)99;
														// Values from 22 to 99 pass this bound but still
														// draw the code warning above, because they are not
														// in the list.
														if(jbline_jb_csttype != 0 && rdrForChecks.FieldValueIsGreater<decimal>(x.Key, jbline_jb_csttypeMax)) 
														{
															HealthCheckerFeedback.LogTableError("jbline", rdrForChecks, string.Format("Field 'jbline.jb_csttype' value '{0}' is greater than the allowed maximum value '99' that should be stored in the database field", jbline_jb_csttype), "id", "Unique ID", isFirstError);
															isFirstError = false;
														}
													}
												}
												break;
											case("jb_trtype"):  
												if(DoCheckRule(HealthCheckerRuleTypes.SpecificValues)) 
												{
													if(rdrForChecks.IsDBNull(x.Key) == false) 
													{
														decimal jbline_jb_trtype = rdrForChecks.GetDecimalSafe(x.Key);
														// Codes 1 to 6 are accepted, so 0 and 7 to 9 get
														// only this warning. A value above 9 also gets the
														// maximum error below.
														if(jbline_jb_trtype != 1 && jbline_jb_trtype != 2 && jbline_jb_trtype != 3 && jbline_jb_trtype != 4 && jbline_jb_trtype != 5 && jbline_jb_trtype != 6) 
														{
															HealthCheckerFeedback.LogTableWarning("jbline", rdrForChecks, "Unrecognized code '" + jbline_jb_trtype.ToKeyDisplayText() + "' in field 'jbline." + x.Value + "'. Recognized codes are '1, 2, 3, 4, 5, 6'", "id", "Unique ID", isFirstError);
															isFirstError = false;
														}
													}
												}
												if(DoCheckRule(HealthCheckerRuleTypes.MinimumValue)) 
												{
													if(rdrForChecks.IsDBNull(x.Key) == false) 
													{
														decimal jbline_jb_trtype = rdrForChecks.GetDecimalSafe(x.Key);
														decimal jbline_jb_trtypeMin = (decimal)0;
														// With a minimum of 0 and the zero exemption, any
														// negative jb_trtype is an error. A value of -1, for
														// example, also gets the code warning above.
														if(jbline_jb_trtype != 0 && rdrForChecks.FieldValueIsLess<decimal>(x.Key, jbline_jb_trtypeMin)) 
														{
															HealthCheckerFeedback.LogTableError("jbline", rdrForChecks, string.Format("Field 'jbline.jb_trtype' value '{0}' is less than the allowed minimum value '0' that should be stored in the database field", jbline_jb_trtype), "id", "Unique ID", isFirstError);
															isFirstError = false;
														}
													}
												}
												if(DoCheckRule(HealthCheckerRuleTypes.MaximumValue)) 
												{
													if(rdrForChecks.IsDBNull(x.Key) == false) 
													{
														decimal jbline_jb_trtype = rdrForChecks.GetDecimalSafe(x.Key);
														decimal jbline_jb_trtypeMax = (decimal)9;
														if(jbline_jb_trtype != 0 && rdrForChecks.FieldValueIsGreater<decimal>(x.Key, jbline_jb_trtypeMax)) 
														{
															HealthCheckerFeedback.LogTableError("jbline", rdrForChecks, string.Format("Field 'jbline.jb_trtype' value '{0}' is greater than the allowed maximum value '9' that should be stored in the database field", jbline_jb_trtype), "id", "Unique ID", isFirstError);
															isFirstError = false;
														}
													}
												}
												break;
											case("jb_qty"):  
												// The remaining numeric columns have only bound
												// checks and no code list.
												if(DoCheckRule(HealthCheckerRuleTypes.MinimumValue)) 
												{
													if(rdrForChecks.IsDBNull(x.Key) == false) 
													{
														decimal jbline_jb_qty = rdrForChecks.GetDecimalSafe(x.Key);
														decimal jbline_jb_qtyMin = (decimal)-999999999;
														// The jb_qty bounds are asymmetric, with nine digits
														// below zero and ten above. A value of 12345678901
														// exceeds the maximum and is an error, while
														// -1000000000 is below the minimum and is also an
														// error.
														if(jbline_jb_qty != 0 && rdrForChecks.FieldValueIsLess<decimal>(x.Key, jbline_jb_qtyMin)) 
														{
															HealthCheckerFeedback.LogTableError("jbline", rdrForChecks, string.Format("Field 'jbline.jb_qty' value '{0}' is less than the allowed minimum value '-999999999' that should be stored in the database field", jbline_jb_qty), "id", "Unique ID", isFirstError);
															isFirstError = false;
														}
													}
												}
												if(DoCheckRule(HealthCheckerRuleTypes.MaximumValue)) 
												{
													if(rdrForChecks.IsDBNull(x.Key) == false) 
													{
														decimal jbline_jb_qty = rdrForChecks.GetDecimalSafe(x.Key);
														decimal jbline_jb_qtyMax = (decimal)9999999999;
														if(jbline_jb_qty != 0 && rdrForChecks.FieldValueIsGreater<decimal>(x.Key, jbline_jb_qtyMax)) 
														{
															HealthCheckerFeedback.LogTableError("jbline", rdrForChecks, string.Format("Field 'jbline.jb_qty' value '{0}' is greater than the allowed maximum value '9999999999' that should be stored in the database field", jbline_jb_qty), "id", "Unique ID", isFirstError);
															isFirstError = false;
														}
													}
												}
												break;
											case("jb_cstunit"):  
												// For jb_cstunit, jb_value and jb_ohead, a value
												// outside the bounds is logged as a warning with
												// "expected" wording, not as an error like the other
												// numeric columns.
												if(DoCheckRule(HealthCheckerRuleTypes.MinimumValue)) 
												{
													if(rdrForChecks.IsDBNull(x.Key) == false) 
													{
														decimal jbline_jb_cstunit = rdrForChecks.GetDecimalSafe(x.Key);
														// Each bound is an integer literal cast to decimal,
														// so the comparison uses exact whole-number limits
														// even beyond the int range.
														decimal jbline_jb_cstunitMin = (decimal)-9999999999999;
														if(jbline_jb_cstunit != 0 && rdrForChecks.FieldValueIsLess<decimal>(x.Key, jbline_jb_cstunitMin)) 
														{
															HealthCheckerFeedback.LogTableWarning("jbline", rdrForChecks, string.Format("Field 'jbline.jb_cstunit' value '{0}' is less than the expected minimum value '-9999999999999' for this field", jbline_jb_cstunit), "id", "Unique ID", isFirstError);
															isFirstError = false;
														}
													}
												}
												if(DoCheckRule(HealthCheckerRuleTypes.MaximumValue)) 
												{
													if(rdrForChecks.IsDBNull(x.Key) == false) 
													{
														decimal jbline_jb_cstunit = rdrForChecks.GetDecimalSafe(x.Key);
														decimal jbline_jb_cstunitMax = (decimal)99999999999999;
														if(jbline_jb_cstunit != 0 && rdrForChecks.FieldValueIsGreater<decimal>(x.Key, jbline_jb_cstunitMax)) 
														{
															HealthCheckerFeedback.LogTableWarning("jbline", rdrForChecks, string.Format("Field 'jbline.jb_cstunit' value '{0}' is greater than the expected maximum value '99999999999999' for this field", jbline_jb_cstunit), "id", "Unique ID", isFirstError);
															isFirstError = false;
														}
													}
												}
												break;
											case("jb_value"):  
												if(DoCheckRule(HealthCheckerRuleTypes.MinimumValue)) 
												{
													if(rdrForChecks.IsDBNull(x.Key) == false) 
													{
														decimal jbline_jb_value = rdrForChecks.GetDecimalSafe(x.Key);
														// jb_value and jb_ohead share the same bounds,
														// -99999999999 and 999999999999, and both report a
														// breach as a warning.
														decimal jbline_jb_valueMin = (decimal)-99999999999;
														if(jbline_jb_value != 0 && rdrForChecks.FieldValueIsLess<decimal>(x.Key, jbline_jb_valueMin)) 
														{
															HealthCheckerFeedback.LogTableWarning("jbline", rdrForChecks, string.Format("Field 'jbline.jb_value' value '{0}' is less than the expected minimum value '-99999999999' for this field", jbline_jb_value), "id", "Unique ID", isFirstError);
															isFirstError = false;
														}
													}
												}
												if(DoCheckRule(HealthCheckerRuleTypes.MaximumValue)) 
												{
													if(rdrForChecks.IsDBNull(x.Key) == false) 
													{
														decimal jbline_jb_value = rdrForChecks.GetDecimalSafe(x.Key);
														decimal jbline_jb_valueMax = (decimal)999999999999;
														if(jbline_jb_value != 0 && rdrForChecks.FieldValueIsGreater<decimal>(x.Key, jbline_jb_valueMax)) 
														{
															HealthCheckerFeedback.LogTableWarning("jbline", rdrForChecks, string.Format("Field 'jbline.jb_value' value '{0}' is greater than the expected maximum value '999999999999' for this field", jbline_jb_value), "id", "Unique ID", isFirstError);
															isFirstError = false;
														}
													}
												}
												break;
											case("jb_ohead"):  
												if(DoCheckRule(HealthCheckerRuleTypes.MinimumValue)) 
												{
													if(rdrForChecks.IsDBNull(x.Key) == false) 
													{
														decimal jbline_jb_ohead = rdrForChecks.GetDecimalSafe(x.Key);
														decimal jbline_jb_oheadMin = (decimal)-99999999999;
														if(jbline_jb_ohead != 0 && rdrForChecks.FieldValueIsLess<decimal>(x.Key, jbline_jb_oheadMin)) 
														{
															HealthCheckerFeedback.LogTableWarning("jbline", rdrForChecks, string.Format("Field 'jbline.jb_ohead' value '{0}' is less than the expected minimum value '-99999999999' for this field", jbline_jb_ohead), "id", "Unique ID", isFirstError);
															isFirstError = false;
														}
													}
												}
												if(DoCheckRule(HealthCheckerRuleTypes.MaximumValue)) 
												{
													if(rdrForChecks.IsDBNull(x.Key) == false) 
													{
														decimal jbline_jb_ohead = rdrForChecks.GetDecimalSafe(x.Key);
														decimal jbline_jb_oheadMax = (decimal)999999999999;
														if(jbline_jb_ohead != 0 && rdrForChecks.FieldValueIsGreater<decimal>(x.Key, jbline_jb_oheadMax)) 
														{
															HealthCheckerFeedback.LogTableWarning("jbline", rdrForChecks, string.Format("Field 'jbline.jb_ohead' value '{0}' is greater than the expected maximum value '999999999999' for this field", jbline_jb_ohead), "id", "Unique ID", isFirstError);
															isFirstError = false;
														}
													}
												}
												break;
											case("jb_year"):  
												if(DoCheckRule(HealthCheckerRuleTypes.MinimumValue)) 
												{
													if(rdrForChecks.IsDBNull(x.Key) == false) 
													{
														// jb_year is checked only for range here. A value of
														// 10000 is an error, while 0 and 2015 pass.
														decimal jbline_jb_year = rdrForChecks.GetDecimalSafe(x.Key);
														decimal jbline_jb_yearMin = (decimal)-999;
														if(jbline_jb_year != 0 && rdrForChecks.FieldValueIsLess<decimal>(x.Key, jbline_jb_yearMin)) 
														{
															HealthCheckerFeedback.LogTableError("jbline", rdrForChecks, string.Format("Field 'jbline.jb_year' value '{0}' is less than the allowed minimum value '-999' that should be stored in the database field", jbline_jb_year), "id", "Unique ID", isFirstError);
															isFirstError = false;
														}
													}
												}
												if(DoCheckRule(HealthCheckerRuleTypes.MaximumValue)) 
												{
													if(rdrForChecks.IsDBNull(x.Key) == false) 
													{
														decimal jbline_jb_year = rdrForChecks.GetDecimalSafe(x.Key);
														decimal jbline_jb_yearMax = (decimal)9999;
														if(jbline_jb_year != 0 && rdrForChecks.FieldValueIsGreater<decimal>(x.Key, jbline_jb_yearMax)) 
														{
															HealthCheckerFeedback.LogTableError("jbline", rdrForChecks, string.Format("Field 'jbline.jb_year' value '{0}' is greater than the allowed maximum value '9999' that should be stored in the database field", jbline_jb_year), "id", "Unique ID", isFirstError);
															isFirstError = false;
														}
													}
												}
												break;
											case("jb_period"):  
												if(DoCheckRule(HealthCheckerRuleTypes.MinimumValue)) 
												{
													if(rdrForChecks.IsDBNull(x.Key) == false) 
													{
														decimal jbline_jb_period = rdrForChecks.GetDecimalSafe(x.Key);
														// jb_period and jb_wgper share the bounds -9 and 99.
														// A value of 100 or -10 is an error, and 0 is never
														// reported.
														decimal jbline_jb_periodMin = (decimal)-9;
														if(jbline_jb_period != 0 && rdrForChecks.FieldValueIsLess<decimal>(x.Key, jbline_jb_periodMin)) 
														{
															HealthCheckerFeedback.LogTableError("jbline", rdrForChecks, string.Format("Field 'jbline.jb_period' value '{0}' is less than the allowed minimum value '-9' that should be stored in the database field", jbline_jb_period), "id", "Unique ID", isFirstError);
															isFirstError = false;
														}
													}
												}
												if(DoCheckRule(HealthCheckerRuleTypes.MaximumValue)) 
												{
													if(rdrForChecks.IsDBNull(x.Key) == false) 
													{
														decimal jbline_jb_period = rdrForChecks.GetDecimalSafe(x.Key);
														decimal jbline_jb_periodMax = (decimal)99;
														if(jbline_jb_period != 0 && rdrForChecks.FieldValueIsGreater<decimal>(x.Key, jbline_jb_periodMax)) 
														{
															HealthCheckerFeedback.LogTableError("jbline", rdrForChecks, string.Format("Field 'jbline.jb_period' value '{0}' is greater than the allowed maximum value '99' that should be stored in the database field", jbline_jb_period), "id", "Unique ID", isFirstError);
															isFirstError = false;
														}
													}
												}
												break;
											case("jb_wgper"):  
												if(DoCheckRule(HealthCheckerRuleTypes.MinimumValue)) 
												{
													if(rdrForChecks.IsDBNull(x.Key) == false) 
													{
														decimal jbline_jb_wgper = rdrForChecks.GetDecimalSafe(x.Key);
														decimal jbline_jb_wgperMin = (decimal)-9;
														if(jbline_jb_wgper != 0 && rdrForChecks.FieldValueIsLess<decimal>(x.Key, jbline_jb_wgperMin)) 
														{
															HealthCheckerFeedback.LogTableError("jbline", rdrForChecks, string.Format("Field 'jbline.jb_wgper' value '{0}' is less than the allowed minimum value '-9' that should be stored in the database field", jbline_jb_wgper), "id", "Unique ID", isFirstError);
															isFirstError = false;
														}
													}
												}
												if(DoCheckRule(HealthCheckerRuleTypes.MaximumValue)) 
												{
													if(rdrForChecks.IsDBNull(x.Key) == false) 
													{
														decimal jbline_jb_wgper = rdrForChecks.GetDecimalSafe(x.Key);
														decimal jbline_jb_wgperMax = (decimal)99;
														if(jbline_jb_wgper != 0 && rdrForChecks.FieldValueIsGreater<decimal>(x.Key, jbline_jb_wgperMax)) 
														{
															HealthCheckerFeedback.LogTableError("jbline", rdrForChecks, string.Format("Field 'jbline.jb_wgper' value '{0}' is greater than the allowed maximum value '99' that should be stored in the database field", jbline_jb_wgper), "id", "Unique ID", isFirstError);
															isFirstError = false;
														}
													}
												}
												break;
										}
									} 
								}
							}
							// Closing here ends this result set before the duplicate and orphan
							// queries open their own readers; leaving the using block would also
							// dispose it.
							rdrForChecks.Close();
						}
					}
					// Ends the invalid-values timing whether or not the scan ran to the last row.
					HealthCheckerFeedback.LogEndTime("DHC.Table.jbline,Summary,Invalid values");
				}
				//++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-+
				//Primary Key Verification
				//++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-+
				if(DoCheckRule(HealthCheckerRuleTypes.Duplicates)) 
				{
					// Duplicate timing starts even when the check is then skipped for
					// cancellation, a pre-migration run or a missing id column, so its start and
					// end are always logged together.
					HealthCheckerFeedback.LogStartTime("DHC.Table.jbline,Summary,Duplicates");
					if(HealthCheckerFeedback.Result.ProcessCancelled == false) 
					{
						// Duplicate ids are not checked in a pre-migration run, in line with the
						// id-zero rule above that is also suspended then.
						if(IsPreMigrationHealthCheck == false && jbline_fields.Contains("id")) 
						{
							HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
							// Each result row is one id value stored more than once, so three rows
							// sharing id 5 produce one message, not three. GROUP BY puts all NULL
							// ids in one group, so two or more NULL ids also come back as a
							// duplicate.
							using (SqlDataReader rdrDupesCheck = Database.GetDataReader("SELECT [id], count(*) FROM [jbline] GROUP BY [id] HAVING count(*) > 1", "jbline", ""))
							{
								if(rdrDupesCheck != null)
								{
									int currentRecNum = 0;
									// This loop reads every group without testing cancellation;
									// cancellation is only tested before the query starts.
									while(rdrDupesCheck.Read()) 
									{
										// The first-error flag is true for the first result row
										// and again each time the counter wraps, so rows 1,
										// 100001, 200001 and so on pass true.
										HealthCheckerFeedback.LogTableError("jbline", rdrDupesCheck, "Duplicate values '" + rdrDupesCheck.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Unique ID", currentRecNum == 0);
										currentRecNum++;									
										if(currentRecNum == 100000) currentRecNum = 0;
									}
									rdrDupesCheck.Close();
								}
							}
							
						}
					}
					HealthCheckerFeedback.LogEndTime("DHC.Table.jbline,Summary,Duplicates");
				}
				//++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-+
				//Check for orphaned Foreign Keys
				//++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-++-+
				if(DoCheckRule(HealthCheckerRuleTypes.Orphans)) 
				{
					// Each relation below follows the same steps: skip it if cancelled or the
					// child column is missing, read the parent table's columns, and run the query
					// only if the parent key column exists. A missing parent column skips the
					// query, but that relation's timing is still ended.
					if(HealthCheckerFeedback.Result.ProcessCancelled == false && jbline_fields.Contains("jb_batch")) 
					{
						HealthCheckerFeedback.LogStartTime("DHC.Table.jbline,jbhead,Orphans");
						HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
						var jbline_jbhead_fields = Database.GetAllFieldNames("jbhead", "jbline");
						// Checking the parent column first keeps the join from running against a
						// parent table that lacks the key it needs.
						if(jbline_jbhead_fields.Contains("jg_batch")) 
						{
							// The LEFT OUTER JOIN keeps every jbline row and fills the parent side
							// with NULL where no parent matches; the null test keeps only those
							// rows. A blank key is excluded, and a NULL jb_batch also fails the <>
							// '' test, so a row with no key is never reported.
							using (SqlDataReader rdrForOrphans = Database.GetDataReader("SELECT child.* FROM [jbline] child LEFT OUTER JOIN [jbhead] parent on child.[jb_batch] = parent.[jg_batch] where parent.[jg_batch] is null and (child.[jb_batch] <> '') ", "jbline", ""))
							{
								if(rdrForOrphans != null)
								{
									int currentRecNum = 0;
									while(rdrForOrphans.Read()) 
									{
										// Each orphan row is logged with the unmatched key value.
										// The first-error flag follows the same wrap-every-100000
										// rule as the duplicate check.
										HealthCheckerFeedback.LogTableError("jbline", rdrForOrphans, "Referential integrity issue. No matching record can be found in 'jbhead' for foreign key '" + rdrForOrphans["jb_batch"].ToKeyDisplayText() + "'", "id", "Unique ID", currentRecNum == 0);
										currentRecNum++;									
										if(currentRecNum == 100000) currentRecNum = 0;
									}
									rdrForOrphans.Close();
								}
							}
							
						}
						HealthCheckerFeedback.LogEndTime("DHC.Table.jbline,jbhead,Orphans");
					}
					// Cancellation is tested again before each relation, so a cancel stops the
					// remaining relations but not one whose query is already being read.
					if(HealthCheckerFeedback.Result.ProcessCancelled == false && jbline_fields.Contains("jb_ccode")) 
					{
						HealthCheckerFeedback.LogStartTime("DHC.Table.jbline,jccode,Orphans");
						HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
						var jbline_jccode_fields = Database.GetAllFieldNames("jccode", "jbline");
						// jb_ccode is matched against ja_ccode in jccode, the parent's key column.
						if(jbline_jccode_fields.Contains("ja_ccode")) 
						{
							using (SqlDataReader rdrForOrphans = Database.GetDataReader("SELECT child.* FROM [jbline] child LEFT OUTER JOIN [jccode] parent on child.[jb_ccode] = parent.[ja_ccode] where parent.[ja_ccode] is null and (child.[jb_ccode] <> '') ", "jbline", ""))
							{
								if(rdrForOrphans != null)
								{
									int currentRecNum = 0;
									while(rdrForOrphans.Read()) 
									{
										HealthCheckerFeedback.LogTableError("jbline", rdrForOrphans, "Referential integrity issue. No matching record can be found in 'jccode' for foreign key '" + rdrForOrphans["jb_ccode"].ToKeyDisplayText() + "'", "id", "Unique ID", currentRecNum == 0);
										currentRecNum++;									
										if(currentRecNum == 100000) currentRecNum = 0;
									}
									rdrForOrphans.Close();
								}
							}
							
						}
						HealthCheckerFeedback.LogEndTime("DHC.Table.jbline,jccode,Orphans");
					}
					// Purchase and sales references follow the same single-column pattern, against
					// pp_acode in ppurch and ss_acode in ssale.
					if(HealthCheckerFeedback.Result.ProcessCancelled == false && jbline_fields.Contains("jb_pcode")) 
					{
						HealthCheckerFeedback.LogStartTime("DHC.Table.jbline,ppurch,Orphans");
						HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
						var jbline_ppurch_fields = Database.GetAllFieldNames("ppurch", "jbline");
						if(jbline_ppurch_fields.Contains("pp_acode")) 
						{
							using (SqlDataReader rdrForOrphans = Database.GetDataReader("SELECT child.* FROM [jbline] child LEFT OUTER JOIN [ppurch] parent on child.[jb_pcode] = parent.[pp_acode] where parent.[pp_acode] is null and (child.[jb_pcode] <> '') ", "jbline", ""))
							{
								if(rdrForOrphans != null)
								{
									int currentRecNum = 0;
									while(rdrForOrphans.Read()) 
									{
										HealthCheckerFeedback.LogTableError("jbline", rdrForOrphans, "Referential integrity issue. No matching record can be found in 'ppurch' for foreign key '" + rdrForOrphans["jb_pcode"].ToKeyDisplayText() + "'", "id", "Unique ID", currentRecNum == 0);
										currentRecNum++;									
										if(currentRecNum == 100000) currentRecNum = 0;
									}
									rdrForOrphans.Close();
								}
							}
							
						}
						HealthCheckerFeedback.LogEndTime("DHC.Table.jbline,ppurch,Orphans");
					}
					if(HealthCheckerFeedback.Result.ProcessCancelled == false && jbline_fields.Contains("jb_scode")) 
					{
						HealthCheckerFeedback.LogStartTime("DHC.Table.jbline,ssale,Orphans");
						HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
						var jbline_ssale_fields = Database.GetAllFieldNames("ssale", "jbline");
						// As in every single-key check, only rows with a non-blank jb_scode can be
						// reported.
						if(jbline_ssale_fields.Contains("ss_acode")) 
						{
							using (SqlDataReader rdrForOrphans = Database.GetDataReader("SELECT child.* FROM [jbline] child LEFT OUTER JOIN [ssale] parent on child.[jb_scode] = parent.[ss_acode] where parent.[ss_acode] is null and (child.[jb_scode] <> '') ", "jbline", ""))
							{
								if(rdrForOrphans != null)
								{
									int currentRecNum = 0;
									while(rdrForOrphans.Read()) 
									{
										HealthCheckerFeedback.LogTableError("jbline", rdrForOrphans, "Referential integrity issue. No matching record can be found in 'ssale' for foreign key '" + rdrForOrphans["jb_scode"].ToKeyDisplayText() + "'", "id", "Unique ID", currentRecNum == 0);
										currentRecNum++;									
										if(currentRecNum == 100000) currentRecNum = 0;
									}
									rdrForOrphans.Close();
								}
							}
							
						}
						HealthCheckerFeedback.LogEndTime("DHC.Table.jbline,ssale,Orphans");
					}
					// jb_stref is checked alone against cname here and again with jb_stwh against
					// cstwh below, so a reference missing from cname can be reported by both
					// checks.
					if(HealthCheckerFeedback.Result.ProcessCancelled == false && jbline_fields.Contains("jb_stref")) 
					{
						HealthCheckerFeedback.LogStartTime("DHC.Table.jbline,cname,Orphans");
						HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
						var jbline_cname_fields = Database.GetAllFieldNames("cname", "jbline");
						if(jbline_cname_fields.Contains("cn_ref")) 
						{
							using (SqlDataReader rdrForOrphans = Database.GetDataReader("SELECT child.* FROM [jbline] child LEFT OUTER JOIN [cname] parent on child.[jb_stref] = parent.[cn_ref] where parent.[cn_ref] is null and (child.[jb_stref] <> '') ", "jbline", ""))
							{
								if(rdrForOrphans != null)
								{
									int currentRecNum = 0;
									while(rdrForOrphans.Read()) 
									{
										HealthCheckerFeedback.LogTableError("jbline", rdrForOrphans, "Referential integrity issue. No matching record can be found in 'cname' for foreign key '" + rdrForOrphans["jb_stref"].ToKeyDisplayText() + "'", "id", "Unique ID", currentRecNum == 0);
										currentRecNum++;									
										if(currentRecNum == 100000) currentRecNum = 0;
									}
									rdrForOrphans.Close();
								}
							}
							
						}
						HealthCheckerFeedback.LogEndTime("DHC.Table.jbline,cname,Orphans");
					}
					if(HealthCheckerFeedback.Result.ProcessCancelled == false && jbline_fields.Contains("jb_stwh")) 
					{
						HealthCheckerFeedback.LogStartTime("DHC.Table.jbline,cware,Orphans");
						HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
						var jbline_cware_fields = Database.GetAllFieldNames("cware", "jbline");
						// The warehouse code is matched against cw_code in cware, on its own here
						// and as part of the cstwh pair below.
						if(jbline_cware_fields.Contains("cw_code")) 
						{
							using (SqlDataReader rdrForOrphans = Database.GetDataReader("SELECT child.* FROM [jbline] child LEFT OUTER JOIN [cware] parent on child.[jb_stwh] = parent.[cw_code] where parent.[cw_code] is null and (child.[jb_stwh] <> '') ", "jbline", ""))
							{
								if(rdrForOrphans != null)
								{
									int currentRecNum = 0;
									while(rdrForOrphans.Read()) 
									{
										HealthCheckerFeedback.LogTableError("jbline", rdrForOrphans, "Referential integrity issue. No matching record can be found in 'cware' for foreign key '" + rdrForOrphans["jb_stwh"].ToKeyDisplayText() + "'", "id", "Unique ID", currentRecNum == 0);
										currentRecNum++;									
										if(currentRecNum == 100000) currentRecNum = 0;
									}
									rdrForOrphans.Close();
								}
							}
							
						}
						HealthCheckerFeedback.LogEndTime("DHC.Table.jbline,cware,Orphans");
					}
					if(HealthCheckerFeedback.Result.ProcessCancelled == false && jbline_fields.Contains("jb_subcnt")) 
					{
						HealthCheckerFeedback.LogStartTime("DHC.Table.jbline,jscon,Orphans");
						HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
						var jbline_jscon_fields = Database.GetAllFieldNames("jscon", "jbline");
						// Subcontractor, employee and pay codes follow the same pattern, against
						// js_subcnt, wn_ref and wy_cde in their parent tables.
						if(jbline_jscon_fields.Contains("js_subcnt")) 
						{
							using (SqlDataReader rdrForOrphans = Database.GetDataReader("SELECT child.* FROM [jbline] child LEFT OUTER JOIN [jscon] parent on child.[jb_subcnt] = parent.[js_subcnt] where parent.[js_subcnt] is null and (child.[jb_subcnt] <> '') ", "jbline", ""))
							{
								if(rdrForOrphans != null)
								{
									int currentRecNum = 0;
									while(rdrForOrphans.Read()) 
									{
										HealthCheckerFeedback.LogTableError("jbline", rdrForOrphans, "Referential integrity issue. No matching record can be found in 'jscon' for foreign key '" + rdrForOrphans["jb_subcnt"].ToKeyDisplayText() + "'", "id", "Unique ID", currentRecNum == 0);
										currentRecNum++;									
										if(currentRecNum == 100000) currentRecNum = 0;
									}
									rdrForOrphans.Close();
								}
							}
							
						}
						HealthCheckerFeedback.LogEndTime("DHC.Table.jbline,jscon,Orphans");
					}
					if(HealthCheckerFeedback.Result.ProcessCancelled == false && jbline_fields.Contains("jb_wgemp")) 
					{
						HealthCheckerFeedback.LogStartTime("DHC.Table.jbline,wname,Orphans");
						HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
						var jbline_wname_fields = Database.GetAllFieldNames("wname", "jbline");
						if(jbline_wname_fields.Contains("wn_ref")) 
						{
							using (SqlDataReader rdrForOrphans = Database.GetDataReader("SELECT child.* FROM [jbline] child LEFT OUTER JOIN [wname] parent on child.[jb_wgemp] = parent.[wn_ref] where parent.[wn_ref] is null and (child.[jb_wgemp] <> '') ", "jbline", ""))
							{
								if(rdrForOrphans != null)
								{
									int currentRecNum = 0;
									while(rdrForOrphans.Read()) 
									{
										HealthCheckerFeedback.LogTableError("jbline", rdrForOrphans, "Referential integrity issue. No matching record can be found in 'wname' for foreign key '" + rdrForOrphans["jb_wgemp"].ToKeyDisplayText() + "'", "id", "Unique ID", currentRecNum == 0);
										currentRecNum++;									
										if(currentRecNum == 100000) currentRecNum = 0;
									}
									rdrForOrphans.Close();
								}
							}
							
						}
						HealthCheckerFeedback.LogEndTime("DHC.Table.jbline,wname,Orphans");
					}
					if(HealthCheckerFeedback.Result.ProcessCancelled == false && jbline_fields.Contains("jb_wgpay")) 
					{
						HealthCheckerFeedback.LogStartTime("DHC.Table.jbline,wpayd,Orphans");
						HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
						var jbline_wpayd_fields = Database.GetAllFieldNames("wpayd", "jbline");
						if(jbline_wpayd_fields.Contains("wy_cde")) 
						{
							using (SqlDataReader rdrForOrphans = Database.GetDataReader("SELECT child.* FROM [jbline] child LEFT OUTER JOIN [wpayd] parent on child.[jb_wgpay] = parent.[wy_cde] where parent.[wy_cde] is null and (child.[jb_wgpay] <> '') ", "jbline", ""))
							{
								if(rdrForOrphans != null)
								{
									int currentRecNum = 0;
									while(rdrForOrphans.Read()) 
									{
										HealthCheckerFeedback.LogTableError("jbline", rdrForOrphans, "Referential integrity issue. No matching record can be found in 'wpayd' for foreign key '" + rdrForOrphans["jb_wgpay"].ToKeyDisplayText() + "'", "id", "Unique ID", currentRecNum == 0);
										currentRecNum++;									
										if(currentRecNum == 100000) currentRecNum = 0;
									}
									rdrForOrphans.Close();
								}
							}
							
						}
						HealthCheckerFeedback.LogEndTime("DHC.Table.jbline,wpayd,Orphans");
					}
					// All three key columns must exist in jbline and in jcline, or this relation
					// is skipped.
					if(HealthCheckerFeedback.Result.ProcessCancelled == false && jbline_fields.Contains("jb_cstdoc") && jbline_fields.Contains("jb_phase") && jbline_fields.Contains("jb_line")) 
					{
						HealthCheckerFeedback.LogStartTime("DHC.Table.jbline,jcline,Orphans");
						HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
						var jbline_jcline_fields = Database.GetAllFieldNames("jcline", "jbline");
						if(jbline_jcline_fields.Contains("jd_cstdoc") && jbline_jcline_fields.Contains("jd_phase") && jbline_jcline_fields.Contains("jd_line")) 
						{
							// A parent matches only when all three parts are equal, so a
							// difference in any one part makes the row an orphan. Testing
							// jd_cstdoc alone for NULL is enough, because an unmatched outer-join
							// row has every parent column NULL. The OR filter skips a row only
							// when all three parts are blank, so cstdoc 'A' with blank phase and
							// line is still checked.
							using (SqlDataReader rdrForOrphans = Database.GetDataReader("SELECT child.* FROM [jbline] child LEFT OUTER JOIN [jcline] parent on child.[jb_cstdoc] = parent.[jd_cstdoc] and child.[jb_phase] = parent.[jd_phase] and child.[jb_line] = parent.[jd_line] where parent.[jd_cstdoc] is null and (child.[jb_cstdoc] <> '' or child.[jb_phase] <> '' or child.[jb_line] <> '') ", "jbline", ""))
							{
								if(rdrForOrphans != null)
								{
									int currentRecNum = 0;
									while(rdrForOrphans.Read()) 
									{
										// The three key parts are joined with '|' in the message
										// so the whole composite key shows as one value.
										HealthCheckerFeedback.LogTableError("jbline", rdrForOrphans, "Referential integrity issue. No matching record can be found in 'jcline' for foreign key '" + rdrForOrphans["jb_cstdoc"].ToKeyDisplayText() + "|" + rdrForOrphans["jb_phase"].ToKeyDisplayText() + "|" + rdrForOrphans["jb_line"].ToKeyDisplayText() + "'", "id", "Unique ID", currentRecNum == 0);
										currentRecNum++;									
										if(currentRecNum == 100000) currentRecNum = 0;
									}
									rdrForOrphans.Close();
								}
							}
							
						}
						HealthCheckerFeedback.LogEndTime("DHC.Table.jbline,jcline,Orphans");
					}
					if(HealthCheckerFeedback.Result.ProcessCancelled == false && jbline_fields.Contains("jb_stref") && jbline_fields.Contains("jb_stwh")) 
					{
						HealthCheckerFeedback.LogStartTime("DHC.Table.jbline,cstwh,Orphans");
						HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
						var jbline_cstwh_fields = Database.GetAllFieldNames("cstwh", "jbline");
						// Both columns must exist in cstwh before the join is attempted.
						if(jbline_cstwh_fields.Contains("cs_ref") && jbline_cstwh_fields.Contains("cs_whar")) 
						{
							// Here both parts must be non-blank (AND), unlike the jcline check, so
							// a row with a stock reference but a blank warehouse is not checked
							// against cstwh.
							using (SqlDataReader rdrForOrphans = Database.GetDataReader("SELECT child.* FROM [jbline] child LEFT OUTER JOIN [cstwh] parent on child.[jb_stref] = parent.[cs_ref] and child.[jb_stwh] = parent.[cs_whar] where parent.[cs_ref] is null and (child.[jb_stref] <> '' and child.[jb_stwh] <> '') ", "jbline", ""))
							{
								if(rdrForOrphans != null)
								{
									int currentRecNum = 0;
									while(rdrForOrphans.Read()) 
									{
										HealthCheckerFeedback.LogTableError("jbline", rdrForOrphans, "Referential integrity issue. No matching record can be found in 'cstwh' for foreign key '" + rdrForOrphans["jb_stref"].ToKeyDisplayText() + "|" + rdrForOrphans["jb_stwh"].ToKeyDisplayText() + "'", "id", "Unique ID", currentRecNum == 0);
										currentRecNum++;									
										if(currentRecNum == 100000) currentRecNum = 0;
									}
									rdrForOrphans.Close();
								}
							}
							
						}
						HealthCheckerFeedback.LogEndTime("DHC.Table.jbline,cstwh,Orphans");
					}
					// Logged once after all relation checks, even when cancellation or missing
					// columns skipped every one of them.
					HealthCheckerFeedback.LogEndTime("DHC.Table.jbline,Orphans");
				}
			}
            // Always reached, whether or not the table existed, closing the phase opened by
            // LogPhaseStart at the top.
            HealthCheckerFeedback.LogPhaseEnd();
        }
    }
}
