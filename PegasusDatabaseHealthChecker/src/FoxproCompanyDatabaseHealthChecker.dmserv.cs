/*
 * Validates the dmserv table and reports each problem it finds through HealthCheckerFeedback.
 * ValidateTable_dmserv reads the table's field names and builds three column lists: numeric
 * columns to read back, date columns to test for very old values, and columns to test for empty or
 * out-of-range values. A column joins a list only if the table has it, and the first two lists
 * also need their rule enabled through DoCheckRule. If any list has entries, one OleDb reader
 * streams every row and the checks run per row. A separate grouped query then reports repeated id
 * values. LogPhaseStart and LogPhaseEnd bracket the whole run, and each pass is wrapped in
 * LogStartTime and LogEndTime with the same key.
 */
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
	internal partial class FoxproCompanyDatabaseHealthChecker : CoreHealthChecker
	{
		#region Populate Table Methods

		/// <summary>
		/// Nothing is returned; all findings go to HealthCheckerFeedback. Checks run only on
		/// columns the table actually has, so a table missing a column is still checked on the
		/// rest.
		/// </summary>
		private void ValidateTable_dmserv()
		{
			// Paired with LogPhaseEnd at the end of the method, which is reached even when the
			// table does not exist, so the phase is always opened and closed.
			HealthCheckerFeedback.LogPhaseStart("Table dmserv", "dmserv", "Service Contracts");

			// When dmserv is absent every check is skipped and only the phase start and end are
			// logged.
			if(Database.DoesTableExist("dmserv"))
			{
				// These names serve two purposes: Contains tests decide which checks apply, and
				// GetArrayIndex gives each column's position, which is turned into an ordinal in
				// the row reader.
				string[] strFieldNames = Database.GetAllFieldNames("dmserv", "");

				// 1) Check for 'less than zero' fields
				List<string> strFieldsLessThanZero = new List<string>();
				// A column is added only when the NegativeValues rule is on and the column exists.
				// In the row pass these columns are read back as strings, and only failures to
				// read them are reported.
				if(DoCheckRule(HealthCheckerRuleTypes.NegativeValues))
					if(strFieldNames.Contains("id"))
						strFieldsLessThanZero.Add("id");
				if(DoCheckRule(HealthCheckerRuleTypes.NegativeValues))
					if(strFieldNames.Contains("discper"))
						strFieldsLessThanZero.Add("discper");
				if(DoCheckRule(HealthCheckerRuleTypes.NegativeValues))
					if(strFieldNames.Contains("servid"))
						strFieldsLessThanZero.Add("servid");
				if(DoCheckRule(HealthCheckerRuleTypes.NegativeValues))
					if(strFieldNames.Contains("contid"))
						strFieldsLessThanZero.Add("contid");
				if(DoCheckRule(HealthCheckerRuleTypes.NegativeValues))
					if(strFieldNames.Contains("invno"))
						strFieldsLessThanZero.Add("invno");
				if(DoCheckRule(HealthCheckerRuleTypes.NegativeValues))
					if(strFieldNames.Contains("delnote"))
						strFieldsLessThanZero.Add("delnote");
				if(DoCheckRule(HealthCheckerRuleTypes.NegativeValues))
					if(strFieldNames.Contains("value"))
						strFieldsLessThanZero.Add("value");
				if(DoCheckRule(HealthCheckerRuleTypes.NegativeValues))
					if(strFieldNames.Contains("ownerid"))
						strFieldsLessThanZero.Add("ownerid");
				if(DoCheckRule(HealthCheckerRuleTypes.NegativeValues))
					if(strFieldNames.Contains("createdid"))
						strFieldsLessThanZero.Add("createdid");
				if(DoCheckRule(HealthCheckerRuleTypes.NegativeValues))
					if(strFieldNames.Contains("sigid"))
						strFieldsLessThanZero.Add("sigid");
				if(DoCheckRule(HealthCheckerRuleTypes.NegativeValues))
					if(strFieldNames.Contains("sgroupid"))
						strFieldsLessThanZero.Add("sgroupid");
				if(DoCheckRule(HealthCheckerRuleTypes.NegativeValues))
					if(strFieldNames.Contains("cost"))
						strFieldsLessThanZero.Add("cost");
				if(DoCheckRule(HealthCheckerRuleTypes.NegativeValues))
					if(strFieldNames.Contains("manhours"))
						strFieldsLessThanZero.Add("manhours");
				if(DoCheckRule(HealthCheckerRuleTypes.NegativeValues))
					if(strFieldNames.Contains("manreq"))
						strFieldsLessThanZero.Add("manreq");
				if(DoCheckRule(HealthCheckerRuleTypes.NegativeValues))
					if(strFieldNames.Contains("jid"))
						strFieldsLessThanZero.Add("jid");
				if(DoCheckRule(HealthCheckerRuleTypes.NegativeValues))
					if(strFieldNames.Contains("multiplier"))
						strFieldsLessThanZero.Add("multiplier");
				if(DoCheckRule(HealthCheckerRuleTypes.NegativeValues))
					if(strFieldNames.Contains("rid"))
						strFieldsLessThanZero.Add("rid");
				if(DoCheckRule(HealthCheckerRuleTypes.NegativeValues))
					if(strFieldNames.Contains("resellerid"))
						strFieldsLessThanZero.Add("resellerid");

				// 2) Check for invalid dates
				List<KeyValuePair<int, string>> intDateFields = new List<KeyValuePair<int, string>>();
				// Keys are reader ordinals. The row query puts RecNo() first, so a column at
				// position 3 in strFieldNames is ordinal 4 in the reader. With InvalidDates off,
				// this list stays empty and the date pass does nothing for any row.
				if(DoCheckRule(HealthCheckerRuleTypes.InvalidDates))
					if(strFieldNames.Contains("datecreated"))
						intDateFields.Add(new KeyValuePair<int, string>(strFieldNames.GetArrayIndex("datecreated") + 1, "datecreated"));
				if(DoCheckRule(HealthCheckerRuleTypes.InvalidDates))
					if(strFieldNames.Contains("datemodified"))
						intDateFields.Add(new KeyValuePair<int, string>(strFieldNames.GetArrayIndex("datemodified") + 1, "datemodified"));
				if(DoCheckRule(HealthCheckerRuleTypes.InvalidDates))
					if(strFieldNames.Contains("startdate"))
						intDateFields.Add(new KeyValuePair<int, string>(strFieldNames.GetArrayIndex("startdate") + 1, "startdate"));
				if(DoCheckRule(HealthCheckerRuleTypes.InvalidDates))
					if(strFieldNames.Contains("renewdate"))
						intDateFields.Add(new KeyValuePair<int, string>(strFieldNames.GetArrayIndex("renewdate") + 1, "renewdate"));


				// 3) Check for empty fields
				List<KeyValuePair<int, string>> intEmptyFields = new List<KeyValuePair<int, string>>();
				// Unlike the two lists above, this one is built without a rule test. Each column's
				// rule is tested per row in the switch below: EmptyFields for empty values, or
				// FieldValueIsLessThan and FieldValueIsGreaterThan for bounds. So the row pass
				// runs whenever any of these columns exist, and every name added here has a
				// matching case.
				if(strFieldNames.Contains("id"))
					intEmptyFields.Add(new KeyValuePair<int, string>(strFieldNames.GetArrayIndex("id") + 1, "id"));
				if(strFieldNames.Contains("datecreated"))
					intEmptyFields.Add(new KeyValuePair<int, string>(strFieldNames.GetArrayIndex("datecreated") + 1, "datecreated"));
				if(strFieldNames.Contains("datemodified"))
					intEmptyFields.Add(new KeyValuePair<int, string>(strFieldNames.GetArrayIndex("datemodified") + 1, "datemodified"));
				if(strFieldNames.Contains("state"))
					intEmptyFields.Add(new KeyValuePair<int, string>(strFieldNames.GetArrayIndex("state") + 1, "state"));
				if(strFieldNames.Contains("discper"))
					intEmptyFields.Add(new KeyValuePair<int, string>(strFieldNames.GetArrayIndex("discper") + 1, "discper"));
				if(strFieldNames.Contains("invno"))
					intEmptyFields.Add(new KeyValuePair<int, string>(strFieldNames.GetArrayIndex("invno") + 1, "invno"));
				if(strFieldNames.Contains("delnote"))
					intEmptyFields.Add(new KeyValuePair<int, string>(strFieldNames.GetArrayIndex("delnote") + 1, "delnote"));
				if(strFieldNames.Contains("value"))
					intEmptyFields.Add(new KeyValuePair<int, string>(strFieldNames.GetArrayIndex("value") + 1, "value"));
				if(strFieldNames.Contains("cost"))
					intEmptyFields.Add(new KeyValuePair<int, string>(strFieldNames.GetArrayIndex("cost") + 1, "cost"));
				if(strFieldNames.Contains("manhours"))
					intEmptyFields.Add(new KeyValuePair<int, string>(strFieldNames.GetArrayIndex("manhours") + 1, "manhours"));
				if(strFieldNames.Contains("manreq"))
					intEmptyFields.Add(new KeyValuePair<int, string>(strFieldNames.GetArrayIndex("manreq") + 1, "manreq"));
				if(strFieldNames.Contains("jid"))
					intEmptyFields.Add(new KeyValuePair<int, string>(strFieldNames.GetArrayIndex("jid") + 1, "jid"));
				if(strFieldNames.Contains("multiplier"))
					intEmptyFields.Add(new KeyValuePair<int, string>(strFieldNames.GetArrayIndex("multiplier") + 1, "multiplier"));
				if(strFieldNames.Contains("rid"))
					intEmptyFields.Add(new KeyValuePair<int, string>(strFieldNames.GetArrayIndex("rid") + 1, "rid"));

				// If any of the above contains entries, perform our checks
				if(strFieldsLessThanZero.Count > 0 || intDateFields.Count > 0 || intEmptyFields.Count > 0)
				{
					// Inform user what we are about to do
					HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
					// The same key is passed to LogEndTime after the pass, even when the reader
					// comes back null, so the timing entries pair up.
					HealthCheckerFeedback.LogStartTime("DHC.Table.dmserv,Summary,Invalid values");

					// Get all fields, with row number
					System.Data.OleDb.OleDbDataReader oDr = Database.GetDataReader("SELECT RecNo() as recno, * FROM dmserv", "dmserv", "");

					// A null reader skips the whole row pass, but the end time below is still
					// logged.
					if(oDr != null)
					{
						// Counts column reads in the first per-row loop, not rows, and resets at
						// 100,000. If all 18 candidate columns are present, a batch message
						// appears roughly every 5,556 rows (100,000 / 18).
						int iCountProcessed = 0;
						// Stays true until the first problem of the row pass is logged and is
						// passed as the last argument to the feedback calls. The date checks pass
						// true every time and never clear it.
						bool isFirstError = true;

						// Used to track multiple batches of large record sizes
						int iCountProcessedTotal = 0;

						// Get field as string below, so we don't have type issues
						string strFieldValue = string.Empty;

						// Loop through each row in the table
						while(!HealthCheckerFeedback.Result.ProcessCancelled && oDr.Read())
						{
							// Track a list of columns which failed when we loop through it
							List<string> violationsColumnsToFix_LessThanZero = new List<string>();

							// 1. Read fields which have a 'LessThanZero' type, reporting values that cannot be read
							foreach(string strColumnName in strFieldsLessThanZero)
							{
								// An InvalidOperationException marks the column as failed for this
								// row, so the switch below skips it. Any other exception is logged
								// but does not mark the column, so the switch may still read it.
								try
								{
									// Only whether this read succeeds matters to the code that
									// follows. ToString avoids a typed getter failing on a type
									// mismatch.
									strFieldValue = oDr[strColumnName].ToString();
								}
								catch(InvalidOperationException ex)
								{
									// This prefix is the OleDb message raised when a stored
									// decimal cannot be converted, so that case is reported as a
									// value too large for its field. Any other
									// InvalidOperationException is reported with its own message.
									if(ex.Message.StartsWith("The provider could not determine the Decimal value"))
										HealthCheckerFeedback.LogTableError("dmserv", oDr,
											"Cannot read value from 'dmserv." + strColumnName + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.",
											"id", "Id", isFirstError);
									else
										HealthCheckerFeedback.LogTableError("dmserv", oDr,
										   "Cannot read value from 'dmserv." + strColumnName + "'. Reason: " + ex.Message + ".",
										   "id", "Id", isFirstError);

									// The list is recreated for every row and checked before the
									// switch below, so a column that could not be read is not read
									// again and reported a second time.
									violationsColumnsToFix_LessThanZero.Add(strColumnName);
									isFirstError = false;
								}
								catch(Exception errorDetails)
								{
									HealthCheckerFeedback.LogTableError("dmserv", oDr,
										"Cannot read value from 'dmserv." + strColumnName + "'. Reason: " + errorDetails.Message + ".",
										"id", "Id", isFirstError);

									isFirstError = false;
								}

								// Update count, and display message every 100,000 - since this loop might take a while on a large database
								iCountProcessed++;
								// Batch n is reported after n × 100,000 column reads in total. For
								// example, batch 2 appears after the 200,000th read.
								if(iCountProcessed == 100000)
								{
									iCountProcessedTotal++;
									HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", iCountProcessedTotal));
									iCountProcessed = 0;
								}
							}

							// 2. Find fields which have a LessThanDate type, these are the ones that should not be earlier than 1899
							foreach(KeyValuePair<int, string> kvpDates in intDateFields)
							{
								// GetDateTime throws on a null column, so nulls are skipped here.
								// Empty dates are handled by the empty-field pass instead.
								if(!oDr.IsDBNull(kvpDates.Key))
								{
									// used to display invalid dates in the health check
									if(oDr.GetDateTime(kvpDates.Key).Year < 1899)
									{
										DateTime dtTemp = oDr.GetDateTime(kvpDates.Key);
										// There are two bands. Dates before 1753 are errors, 1753
										// to 1898 are warnings, and 1899 onward passes. For
										// example, 15/06/1700 logs an error, 15/06/1850 logs a
										// warning and 01/01/1899 logs nothing.
										if(dtTemp.Year < 1753)
											HealthCheckerFeedback.LogTableError("dmserv", oDr,
												"Invalid date '" + dtTemp.ToString("dd/MM/yyyy") + "' in field '" + kvpDates.Value + "'. Cannot have a date prior to 01/01/1753.",
												"id", "Unique ID", true);
										else
											HealthCheckerFeedback.LogTableWarning("dmserv", oDr,
												"Suspect date '" + dtTemp.ToString("dd/MM/yyyy") + "' in field '" + kvpDates.Value + "'. Very old date encountered.",
												"id", "Unique ID", true);
									}
								}
							}

							// Check & log if this entry is is a 'deleted' record
							bool isDeletedAndOmitted = strFieldNames.Contains("state") && oDr["state"].ToString() == "2";

							// isDeletedAndOmitted is true only when the table has a state column
							// and its value reads as the string "2". For such rows the empty-field
							// cases below log warnings instead of errors. The range checks ignore
							// this flag.
							foreach(KeyValuePair<int, string> kvpObject in intEmptyFields)
							{
								// Need to make sure we don't check the same field twice
								if(!violationsColumnsToFix_LessThanZero.Contains(kvpObject.Value))
								{
									// Cases come in two kinds. id, datecreated, datemodified and
									// state are tested for empty values under EmptyFields. The
									// numeric columns are tested against a lower and an upper
									// bound, each under its own rule, and each bound can log on
									// its own.
									switch(kvpObject.Value)
									{
										case "id":
											if(DoCheckRule(HealthCheckerRuleTypes.EmptyFields))
											{
												// Because && binds tighter than ||, a null id is
												// reported every time, while an id of 0 is reported
												// only when IsPreMigrationHealthCheck is false.
												if(oDr.IsDBNull(kvpObject.Key) || oDr.GetDecimalSafe(kvpObject.Key) == 0 && !IsPreMigrationHealthCheck)
												{
													// Only the severity depends on the deleted flag; the
													// message text is the same in both branches.
													if(isDeletedAndOmitted)
														HealthCheckerFeedback.LogTableWarning("dmserv", oDr, "Field 'dmserv.id' value is empty but should have a value",
													   "id", "Id", isFirstError);
													else
														HealthCheckerFeedback.LogTableError("dmserv", oDr, "Field 'dmserv.id' value is empty but should have a value",
													   "id", "Id", isFirstError);

													isFirstError = false;
												}
											}
											break;
										case "datecreated":
											if(DoCheckRule(HealthCheckerRuleTypes.EmptyFields))
											{
												// Empty here means null or equal to
												// VariantBlankDate. The same test is used for
												// datemodified.
												if(oDr.IsDBNull(kvpObject.Key) || oDr.GetDateTime(kvpObject.Key) == VariantBlankDate)
												{
													if(isDeletedAndOmitted)
														HealthCheckerFeedback.LogTableWarning("dmserv", oDr, "Field 'dmserv.datecreated' value is empty but should have a value",
													   "id", "Id", isFirstError);
													else
														HealthCheckerFeedback.LogTableError("dmserv", oDr, "Field 'dmserv.datecreated' value is empty but should have a value",
													   "id", "Id", isFirstError);

													isFirstError = false;
												}
											}
											break;
										case "datemodified":
											if(DoCheckRule(HealthCheckerRuleTypes.EmptyFields))
											{
												if(oDr.IsDBNull(kvpObject.Key) || oDr.GetDateTime(kvpObject.Key) == VariantBlankDate)
												{
													if(isDeletedAndOmitted)
														HealthCheckerFeedback.LogTableWarning("dmserv", oDr, "Field 'dmserv.datemodified' value is empty but should have a value",
													   "id", "Id", isFirstError);
													else
														HealthCheckerFeedback.LogTableError("dmserv", oDr, "Field 'dmserv.datemodified' value is empty but should have a value",
													   "id", "Id", isFirstError);

													isFirstError = false;
												}
											}
											break;
										case "state":
											if(DoCheckRule(HealthCheckerRuleTypes.EmptyFields))
											{
												// A state of null or 0 counts as empty. A state of 2
												// is not empty; instead it turns this row's
												// empty-field errors into warnings.
												if(oDr.IsDBNull(kvpObject.Key) || oDr.GetInt16Safe(kvpObject.Key) == 0)
												{
													if(isDeletedAndOmitted)
														HealthCheckerFeedback.LogTableWarning("dmserv", oDr, "Field 'dmserv.state' value is empty but should have a value",
													   "id", "Id", isFirstError);
													else
														HealthCheckerFeedback.LogTableError("dmserv", oDr, "Field 'dmserv.state' value is empty but should have a value",
													   "id", "Id", isFirstError);

													isFirstError = false;
												}
											}
											break;
										case "discper":
											if(DoCheckRule(HealthCheckerRuleTypes.FieldValueIsLessThan))
											{
												// A null value skips both bounds, so a null discper
												// is never reported here. Zero is skipped as well by
												// the dmValue != 0 test.
												if(!oDr.IsDBNull(kvpObject.Key))
												{
													Decimal dmValue = oDr.GetDecimalSafe(kvpObject.Key);
													Decimal dmMinimumValue = -99999;
													// dmValue is used only for the zero test and the
													// message text; the comparison itself is made by
													// FieldValueIsLess on the reader column. For
													// example, -150000 is below -99999 and logs a
													// warning.
													if(dmValue != 0 && oDr.FieldValueIsLess(kvpObject.Key, dmMinimumValue))
													{
														HealthCheckerFeedback.LogTableWarning("dmserv", oDr,
															string.Format("Field 'dmserv.discper' value '{0}' is less than the expected minimum value '-99999' for this field", dmValue),
														   "id", "Id", isFirstError);
														isFirstError = false;
													}
												}
											}
											// The upper bound is tested regardless of whether the
											// lower bound logged.
											if(DoCheckRule(HealthCheckerRuleTypes.FieldValueIsGreaterThan))
											{
												if(!oDr.IsDBNull(kvpObject.Key))
												{
													Decimal dmValue = oDr.GetDecimalSafe(kvpObject.Key);
													Decimal dmMaximumValue = 999999;
													// For example, a discper of 1000000 is above 999999
													// and logs a warning.
													if(dmValue != 0 && oDr.FieldValueIsGreater(kvpObject.Key, dmMaximumValue))
													{
														HealthCheckerFeedback.LogTableWarning("dmserv", oDr,
															string.Format("Field 'dmserv.discper' value '{0}' is greater than the expected maximum value '999999' for this field", dmValue),
														   "id", "Id", isFirstError);
														isFirstError = false;
													}
												}
											}
											break;
										case "invno":
											// invno and delnote log errors, not warnings, with
											// bounds -999999 and 9999999. Their messages say
											// "allowed" where the warning cases say "expected".
											if(DoCheckRule(HealthCheckerRuleTypes.FieldValueIsLessThan))
											{
												if(!oDr.IsDBNull(kvpObject.Key))
												{
													Decimal dmValue = oDr.GetDecimalSafe(kvpObject.Key);
													Decimal dmMinimumValue = -999999;
													if(dmValue != 0 && oDr.FieldValueIsLess(kvpObject.Key, dmMinimumValue))
													{
														HealthCheckerFeedback.LogTableError("dmserv", oDr,
															string.Format("Field 'dmserv.invno' value '{0}' is less than the allowed minimum value '-999999' that should be stored in the database field", dmValue),
														   "id", "Id", isFirstError);
														isFirstError = false;
													}
												}
											}
											if(DoCheckRule(HealthCheckerRuleTypes.FieldValueIsGreaterThan))
											{
												if(!oDr.IsDBNull(kvpObject.Key))
												{
													Decimal dmValue = oDr.GetDecimalSafe(kvpObject.Key);
													Decimal dmMaximumValue = 9999999;
													if(dmValue != 0 && oDr.FieldValueIsGreater(kvpObject.Key, dmMaximumValue))
													{
														HealthCheckerFeedback.LogTableError("dmserv", oDr,
															string.Format("Field 'dmserv.invno' value '{0}' is greater than the allowed maximum value '9999999' that should be stored in the database field", dmValue),
														   "id", "Id", isFirstError);
														isFirstError = false;
													}
												}
											}
											break;
										case "delnote":
											if(DoCheckRule(HealthCheckerRuleTypes.FieldValueIsLessThan))
											{
												if(!oDr.IsDBNull(kvpObject.Key))
												{
													Decimal dmValue = oDr.GetDecimalSafe(kvpObject.Key);
													Decimal dmMinimumValue = -999999;
													if(dmValue != 0 && oDr.FieldValueIsLess(kvpObject.Key, dmMinimumValue))
													{
														HealthCheckerFeedback.LogTableError("dmserv", oDr,
															string.Format("Field 'dmserv.delnote' value '{0}' is less than the allowed minimum value '-999999' that should be stored in the database field", dmValue),
														   "id", "Id", isFirstError);
														isFirstError = false;
													}
												}
											}
											if(DoCheckRule(HealthCheckerRuleTypes.FieldValueIsGreaterThan))
											{
												if(!oDr.IsDBNull(kvpObject.Key))
												{
													Decimal dmValue = oDr.GetDecimalSafe(kvpObject.Key);
													Decimal dmMaximumValue = 9999999;
													if(dmValue != 0 && oDr.FieldValueIsGreater(kvpObject.Key, dmMaximumValue))
													{
														HealthCheckerFeedback.LogTableError("dmserv", oDr,
															string.Format("Field 'dmserv.delnote' value '{0}' is greater than the allowed maximum value '9999999' that should be stored in the database field", dmValue),
														   "id", "Id", isFirstError);
														isFirstError = false;
													}
												}
											}
											break;
										case "value":
											// value, cost, manhours and manreq share the bounds
											// -99999999999 and 999999999999 and log warnings.
											if(DoCheckRule(HealthCheckerRuleTypes.FieldValueIsLessThan))
											{
												if(!oDr.IsDBNull(kvpObject.Key))
												{
													Decimal dmValue = oDr.GetDecimalSafe(kvpObject.Key);
													// This literal is outside int range, so it is a long
													// constant converted to Decimal, which holds it
													// exactly.
													Decimal dmMinimumValue = -99999999999;
													if(dmValue != 0 && oDr.FieldValueIsLess(kvpObject.Key, dmMinimumValue))
													{
														HealthCheckerFeedback.LogTableWarning("dmserv", oDr,
															string.Format("Field 'dmserv.value' value '{0}' is less than the expected minimum value '-99999999999' for this field", dmValue),
														   "id", "Id", isFirstError);
														isFirstError = false;
													}
												}
											}
											if(DoCheckRule(HealthCheckerRuleTypes.FieldValueIsGreaterThan))
											{
												if(!oDr.IsDBNull(kvpObject.Key))
												{
													Decimal dmValue = oDr.GetDecimalSafe(kvpObject.Key);
													Decimal dmMaximumValue = 999999999999;
													if(dmValue != 0 && oDr.FieldValueIsGreater(kvpObject.Key, dmMaximumValue))
													{
														HealthCheckerFeedback.LogTableWarning("dmserv", oDr,
															string.Format("Field 'dmserv.value' value '{0}' is greater than the expected maximum value '999999999999' for this field", dmValue),
														   "id", "Id", isFirstError);
														isFirstError = false;
													}
												}
											}
											break;
										case "cost":
											if(DoCheckRule(HealthCheckerRuleTypes.FieldValueIsLessThan))
											{
												if(!oDr.IsDBNull(kvpObject.Key))
												{
													Decimal dmValue = oDr.GetDecimalSafe(kvpObject.Key);
													Decimal dmMinimumValue = -99999999999;
													if(dmValue != 0 && oDr.FieldValueIsLess(kvpObject.Key, dmMinimumValue))
													{
														HealthCheckerFeedback.LogTableWarning("dmserv", oDr,
															string.Format("Field 'dmserv.cost' value '{0}' is less than the expected minimum value '-99999999999' for this field", dmValue),
														   "id", "Id", isFirstError);
														isFirstError = false;
													}
												}
											}
											if(DoCheckRule(HealthCheckerRuleTypes.FieldValueIsGreaterThan))
											{
												if(!oDr.IsDBNull(kvpObject.Key))
												{
													Decimal dmValue = oDr.GetDecimalSafe(kvpObject.Key);
													Decimal dmMaximumValue = 999999999999;
													if(dmValue != 0 && oDr.FieldValueIsGreater(kvpObject.Key, dmMaximumValue))
													{
														HealthCheckerFeedback.LogTableWarning("dmserv", oDr,
															string.Format("Field 'dmserv.cost' value '{0}' is greater than the expected maximum value '999999999999' for this field", dmValue),
														   "id", "Id", isFirstError);
														isFirstError = false;
													}
												}
											}
											break;
										case "manhours":
											if(DoCheckRule(HealthCheckerRuleTypes.FieldValueIsLessThan))
											{
												if(!oDr.IsDBNull(kvpObject.Key))
												{
													Decimal dmValue = oDr.GetDecimalSafe(kvpObject.Key);
													Decimal dmMinimumValue = -99999999999;
													if(dmValue != 0 && oDr.FieldValueIsLess(kvpObject.Key, dmMinimumValue))
													{
														HealthCheckerFeedback.LogTableWarning("dmserv", oDr,
															string.Format("Field 'dmserv.manhours' value '{0}' is less than the expected minimum value '-99999999999' for this field", dmValue),
														   "id", "Id", isFirstError);
														isFirstError = false;
													}
												}
											}
											if(DoCheckRule(HealthCheckerRuleTypes.FieldValueIsGreaterThan))
											{
												if(!oDr.IsDBNull(kvpObject.Key))
												{
													Decimal dmValue = oDr.GetDecimalSafe(kvpObject.Key);
													Decimal dmMaximumValue = 999999999999;
													if(dmValue != 0 && oDr.FieldValueIsGreater(kvpObject.Key, dmMaximumValue))
													{
														HealthCheckerFeedback.LogTableWarning("dmserv", oDr,
															string.Format("Field 'dmserv.manhours' value '{0}' is greater than the expected maximum value '999999999999' for this field", dmValue),
														   "id", "Id", isFirstError);
														isFirstError = false;
													}
												}
											}
											break;
										case "manreq":
											if(DoCheckRule(HealthCheckerRuleTypes.FieldValueIsLessThan))
											{
												if(!oDr.IsDBNull(kvpObject.Key))
												{
													Decimal dmValue = oDr.GetDecimalSafe(kvpObject.Key);
													Decimal dmMinimumValue = -99999999999;
													if(dmValue != 0 && oDr.FieldValueIsLess(kvpObject.Key, dmMinimumValue))
													{
														HealthCheckerFeedback.LogTableWarning("dmserv", oDr,
															string.Format("Field 'dmserv.manreq' value '{0}' is less than the expected minimum value '-99999999999' for this field", dmValue),
														   "id", "Id", isFirstError);
														isFirstError = false;
													}
												}
											}
											if(DoCheckRule(HealthCheckerRuleTypes.FieldValueIsGreaterThan))
											{
												if(!oDr.IsDBNull(kvpObject.Key))
												{
													Decimal dmValue = oDr.GetDecimalSafe(kvpObject.Key);
													Decimal dmMaximumValue = 999999999999;
													if(dmValue != 0 && oDr.FieldValueIsGreater(kvpObject.Key, dmMaximumValue))
													{
														HealthCheckerFeedback.LogTableWarning("dmserv", oDr,
															string.Format("Field 'dmserv.manreq' value '{0}' is greater than the expected maximum value '999999999999' for this field", dmValue),
														   "id", "Id", isFirstError);
														isFirstError = false;
													}
												}
											}
											break;
										case "jid":
											// jid and rid log errors, with bounds -999999999 and
											// 9999999999.
											if(DoCheckRule(HealthCheckerRuleTypes.FieldValueIsLessThan))
											{
												if(!oDr.IsDBNull(kvpObject.Key))
												{
													Decimal dmValue = oDr.GetDecimalSafe(kvpObject.Key);
													Decimal dmMinimumValue = -999999999;
													if(dmValue != 0 && oDr.FieldValueIsLess(kvpObject.Key, dmMinimumValue))
													{
														HealthCheckerFeedback.LogTableError("dmserv", oDr,
															string.Format("Field 'dmserv.jid' value '{0}' is less than the allowed minimum value '-999999999' that should be stored in the database field", dmValue),
														   "id", "Id", isFirstError);
														isFirstError = false;
													}
												}
											}
											if(DoCheckRule(HealthCheckerRuleTypes.FieldValueIsGreaterThan))
											{
												if(!oDr.IsDBNull(kvpObject.Key))
												{
													Decimal dmValue = oDr.GetDecimalSafe(kvpObject.Key);
													Decimal dmMaximumValue = 9999999999;
													if(dmValue != 0 && oDr.FieldValueIsGreater(kvpObject.Key, dmMaximumValue))
													{
														HealthCheckerFeedback.LogTableError("dmserv", oDr,
															string.Format("Field 'dmserv.jid' value '{0}' is greater than the allowed maximum value '9999999999' that should be stored in the database field", dmValue),
														   "id", "Id", isFirstError);
														isFirstError = false;
													}
												}
											}
											break;
										case "multiplier":
											// multiplier has the narrowest range in this switch,
											// -9999 to 99999, and logs warnings. For example,
											// 120000 is reported as above the maximum.
											if(DoCheckRule(HealthCheckerRuleTypes.FieldValueIsLessThan))
											{
												if(!oDr.IsDBNull(kvpObject.Key))
												{
													Decimal dmValue = oDr.GetDecimalSafe(kvpObject.Key);
													Decimal dmMinimumValue = -9999;
													if(dmValue != 0 && oDr.FieldValueIsLess(kvpObject.Key, dmMinimumValue))
													{
														HealthCheckerFeedback.LogTableWarning("dmserv", oDr,
															string.Format("Field 'dmserv.multiplier' value '{0}' is less than the expected minimum value '-9999' for this field", dmValue),
														   "id", "Id", isFirstError);
														isFirstError = false;
													}
												}
											}
											if(DoCheckRule(HealthCheckerRuleTypes.FieldValueIsGreaterThan))
											{
												if(!oDr.IsDBNull(kvpObject.Key))
												{
													Decimal dmValue = oDr.GetDecimalSafe(kvpObject.Key);
													Decimal dmMaximumValue = 99999;
													if(dmValue != 0 && oDr.FieldValueIsGreater(kvpObject.Key, dmMaximumValue))
													{
														HealthCheckerFeedback.LogTableWarning("dmserv", oDr,
															string.Format("Field 'dmserv.multiplier' value '{0}' is greater than the expected maximum value '99999' for this field", dmValue),
														   "id", "Id", isFirstError);
														isFirstError = false;
													}
												}
											}
											break;
										case "rid":
											if(DoCheckRule(HealthCheckerRuleTypes.FieldValueIsLessThan))
											{
												if(!oDr.IsDBNull(kvpObject.Key))
												{
													Decimal dmValue = oDr.GetDecimalSafe(kvpObject.Key);
													Decimal dmMinimumValue = -999999999;
													if(dmValue != 0 && oDr.FieldValueIsLess(kvpObject.Key, dmMinimumValue))
													{
														HealthCheckerFeedback.LogTableError("dmserv", oDr,
															string.Format("Field 'dmserv.rid' value '{0}' is less than the allowed minimum value '-999999999' that should be stored in the database field", dmValue),
														   "id", "Id", isFirstError);
														isFirstError = false;
													}
												}
											}
											if(DoCheckRule(HealthCheckerRuleTypes.FieldValueIsGreaterThan))
											{
												if(!oDr.IsDBNull(kvpObject.Key))
												{
													Decimal dmValue = oDr.GetDecimalSafe(kvpObject.Key);
													Decimal dmMaximumValue = 9999999999;
													if(dmValue != 0 && oDr.FieldValueIsGreater(kvpObject.Key, dmMaximumValue))
													{
														HealthCheckerFeedback.LogTableError("dmserv", oDr,
															string.Format("Field 'dmserv.rid' value '{0}' is greater than the allowed maximum value '9999999999' that should be stored in the database field", dmValue),
														   "id", "Id", isFirstError);
														isFirstError = false;
													}
												}
											}
											break;
									}
								}
							}
						}
						// Reached once the loop ends, whether it ran out of rows or stopped on
						// cancellation, and before the duplicate query opens its own reader.
						oDr.Close();
						oDr = null;
					}

					// User feedback
					HealthCheckerFeedback.LogEndTime("DHC.Table.dmserv,Summary,Invalid values");
				}


				// Check if there are any duplicates - if the table has a id field
				if(DoCheckRule(HealthCheckerRuleTypes.Duplicates))
				{
					// User feedback
					HealthCheckerFeedback.LogStartTime("DHC.Table.dmserv,Summary,Duplicates");

					// Duplicates are not checked after cancellation, in a pre-migration check, or
					// when there is no id column. The start and end times are still logged because
					// they sit outside these tests.
					if(!HealthCheckerFeedback.Result.ProcessCancelled)
						if(!IsPreMigrationHealthCheck)
							if(strFieldNames.Contains("id"))
							{
								// Inform user what we are about to do
								HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

								// Returns one row per id value that occurs more than once. An id
								// stored three times yields one row and one error, not three.
								System.Data.OleDb.OleDbDataReader oDr = Database.GetDataReader("SELECT id, count(*) FROM dmserv GROUP BY id HAVING count(*) > 1", "dmserv", "");

								// A null reader skips the duplicate report without any message.
								if(oDr != null)
								{
									// Used to track multiple batches of large record sizes
									int iCountProcessed = 0;

									while(oDr.Read())
									{
										// The first-error flag is true only while iCountProcessed
										// is 0: for the first duplicate, and for the first one
										// after each reset at 100,000.
										HealthCheckerFeedback.LogTableError("dmserv", oDr,
											"Duplicate values '" + oDr.GetExpression("id") + "' found in 'id'. This should be unique.",
											"id", "Id", iCountProcessed == 0);

										iCountProcessed++;
										// This reset is the counter's only other use; unlike the
										// row pass, no batch message is logged here.
										if(iCountProcessed == 100000)
											iCountProcessed = 0;
									}
									oDr.Close();
									oDr = null;
								}
							}

					// User feedback
					HealthCheckerFeedback.LogEndTime("DHC.Table.dmserv,Summary,Duplicates");
				}
			}

			// Closes the phase opened by LogPhaseStart. It is reached on every path, including a
			// missing table.
			HealthCheckerFeedback.LogPhaseEnd();
		}
		#endregion 
	}
}
