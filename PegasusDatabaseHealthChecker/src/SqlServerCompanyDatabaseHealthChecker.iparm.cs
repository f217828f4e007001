/*
 * Checks the rows of the iparm table in a SQL Server company database and reports problems through
 * HealthCheckerFeedback. If the table exists, the method reads its column names and builds three
 * work lists: decimal columns, date columns and required or coded columns. Each list holds only
 * columns that are present and, for the first two, whose rule is switched on. It then scans every
 * row once with a single reader, checking all three lists per row. After that, a separate grouped
 * query looks for duplicate ids. Phase start and end, and each timed section, are logged as
 * matched pairs around the work.
 */
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
	#region SqlServerCompanyDatabaseHealthChecker

    internal partial class SqlServerCompanyDatabaseHealthChecker : CoreHealthChecker
    {
		#region Table Validations

		#region iparm

		/// <summary>
		/// Runs every iparm check in a fixed order: value scan, then duplicate scan. LogPhaseEnd
		/// runs even when the table is missing, so the phase logged at the start is always closed.
		/// </summary>
		private void ValidateTable_iparm()
		{
			HealthCheckerFeedback.LogPhaseStart("Table iparm", "iparm", "Options");

			// When the table is absent, no checks are logged and control drops straight to
			// LogPhaseEnd.
			if (Database.DoesTableExist("iparm"))
			{
				// The position of each name in this array is later used directly as a reader
				// ordinal. GetAllFieldNames must therefore return columns in the same order that
				// SELECT * yields them, or the ordinal-based checks read the wrong column.
				string[] fieldNames = Database.GetAllFieldNames("iparm", "");

				// Decimal columns are read later by name inside a try block, so that values the
				// provider cannot convert are caught per column instead of aborting the scan. The
				// rule is tested per column, so the list stays empty when ValidateDecimalValues is
				// off.
				List<string> decimalFields = new List<string>();
				if (DoCheckRule(HealthCheckerRuleTypes.ValidateDecimalValues) && fieldNames.Contains("id"))
					decimalFields.Add("id");
				if (DoCheckRule(HealthCheckerRuleTypes.ValidateDecimalValues) && fieldNames.Contains("ip_months"))
					decimalFields.Add("ip_months");
				if (DoCheckRule(HealthCheckerRuleTypes.ValidateDecimalValues) && fieldNames.Contains("ip_shipdate"))
					decimalFields.Add("ip_shipdate");
				if (DoCheckRule(HealthCheckerRuleTypes.ValidateDecimalValues) && fieldNames.Contains("ip_shipseq"))
					decimalFields.Add("ip_shipseq");
				if (DoCheckRule(HealthCheckerRuleTypes.ValidateDecimalValues) && fieldNames.Contains("ip_minmarg"))
					decimalFields.Add("ip_minmarg");

				// Each entry pairs a column ordinal with its name. The ordinal is used for
				// IsDBNull and GetDateTime, and the name is used in messages.
				List<KeyValuePair<int, string>> datesCheck1 = new List<KeyValuePair<int, string>>();
				if (DoCheckRule(HealthCheckerRuleTypes.ValidateInvalidDates) && fieldNames.Contains("datecreated"))
					datesCheck1.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datecreated"), "datecreated"));
				if (DoCheckRule(HealthCheckerRuleTypes.ValidateInvalidDates) && fieldNames.Contains("datemodified"))
					datesCheck1.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datemodified"), "datemodified"));

				// Columns are listed here whenever they exist, whatever rules are enabled. Each
				// case in the row loop tests its own rule. A column with no matching case in the
				// switch would be listed but never checked.
				List<KeyValuePair<int, string>> requiredFields = new List<KeyValuePair<int, string>>();
				if (fieldNames.Contains("id"))
					requiredFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("id"), "id"));
				if (fieldNames.Contains("datecreated"))
					requiredFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datecreated"), "datecreated"));
				if (fieldNames.Contains("datemodified"))
					requiredFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datemodified"), "datemodified"));
				if (fieldNames.Contains("state"))
					requiredFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("state"), "state"));
				if (fieldNames.Contains("ip_save"))
					requiredFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("ip_save"), "ip_save"));
				if (fieldNames.Contains("ip_updst"))
					requiredFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("ip_updst"), "ip_updst"));
				if (fieldNames.Contains("ip_showsp"))
					requiredFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("ip_showsp"), "ip_showsp"));
				if (fieldNames.Contains("ip_adar"))
					requiredFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("ip_adar"), "ip_adar"));
				if (fieldNames.Contains("ip_picking"))
					requiredFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("ip_picking"), "ip_picking"));
				if (fieldNames.Contains("ip_delivry"))
					requiredFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("ip_delivry"), "ip_delivry"));
				if (fieldNames.Contains("ip_all2pik"))
					requiredFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("ip_all2pik"), "ip_all2pik"));
				if (fieldNames.Contains("ip_cnor2dl"))
					requiredFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("ip_cnor2dl"), "ip_cnor2dl"));
				if (fieldNames.Contains("ip_cndl2in"))
					requiredFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("ip_cndl2in"), "ip_cndl2in"));
				if (fieldNames.Contains("ip_cnor2in"))
					requiredFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("ip_cnor2in"), "ip_cnor2in"));
				if (fieldNames.Contains("ip_showcst"))
					requiredFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("ip_showcst"), "ip_showcst"));
				if (fieldNames.Contains("ip_restric"))
					requiredFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("ip_restric"), "ip_restric"));
				if (fieldNames.Contains("ip_immedpr"))
					requiredFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("ip_immedpr"), "ip_immedpr"));
				if (fieldNames.Contains("ip_headfir"))
					requiredFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("ip_headfir"), "ip_headfir"));
				if (fieldNames.Contains("ip_stkmemo"))
					requiredFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("ip_stkmemo"), "ip_stkmemo"));
				if (fieldNames.Contains("ip_autoext"))
					requiredFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("ip_autoext"), "ip_autoext"));
				if (fieldNames.Contains("ip_forceal"))
					requiredFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("ip_forceal"), "ip_forceal"));
				if (fieldNames.Contains("ip_condate"))
					requiredFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("ip_condate"), "ip_condate"));
				if (fieldNames.Contains("ip_userinv"))
					requiredFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("ip_userinv"), "ip_userinv"));
				if (fieldNames.Contains("ip_userdel"))
					requiredFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("ip_userdel"), "ip_userdel"));
				if (fieldNames.Contains("ip_forward"))
					requiredFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("ip_forward"), "ip_forward"));
				if (fieldNames.Contains("ip_userord"))
					requiredFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("ip_userord"), "ip_userord"));
				if (fieldNames.Contains("ip_batchex"))
					requiredFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("ip_batchex"), "ip_batchex"));
				if (fieldNames.Contains("ip_whedit"))
					requiredFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("ip_whedit"), "ip_whedit"));
				if (fieldNames.Contains("ip_lrecalc"))
					requiredFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("ip_lrecalc"), "ip_lrecalc"));
				if (fieldNames.Contains("ip_wordreq"))
					requiredFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("ip_wordreq"), "ip_wordreq"));
				if (fieldNames.Contains("ip_pordreq"))
					requiredFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("ip_pordreq"), "ip_pordreq"));
				if (fieldNames.Contains("ip_porddoc"))
					requiredFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("ip_porddoc"), "ip_porddoc"));
				if (fieldNames.Contains("ip_porders"))
					requiredFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("ip_porders"), "ip_porders"));
				if (fieldNames.Contains("ip_months"))
					requiredFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("ip_months"), "ip_months"));
				if (fieldNames.Contains("ip_shipdate"))
					requiredFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("ip_shipdate"), "ip_shipdate"));
				if (fieldNames.Contains("ip_shipseq"))
					requiredFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("ip_shipseq"), "ip_shipseq"));
				if (fieldNames.Contains("ip_suggasm"))
					requiredFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("ip_suggasm"), "ip_suggasm"));
				if (fieldNames.Contains("ip_minmarg"))
					requiredFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("ip_minmarg"), "ip_minmarg"));

				// Skips the full-table read when there is nothing to check on any row.
				if (decimalFields.Count > 0 || datesCheck1.Count > 0 || requiredFields.Count > 0)
				{
					HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");

					// The same key is passed to LogEndTime below. That call sits outside the
					// null-reader test, so the timing pair is closed even if no reader is
					// returned.
					HealthCheckerFeedback.LogStartTime("DHC.Table.iparm,Summary,Invalid values");
					// A null reader from GetDataReader skips the whole row scan without an error
					// being logged here.
					SqlDataReader reader = Database.GetDataReader("SELECT * FROM [iparm]", "iparm", "");
					if (reader != null)
					{
						// counter counts decimal-column reads, not rows. batchCounter numbers the
						// progress messages. ignoreFirst starts true and is set false once the
						// first problem of the scan has been logged, so only the earliest logged
						// problem passes true. expression only receives the read value to force
						// the conversion.
						int counter = 0;
						bool ignoreFirst = true;
						int batchCounter = 0;
						string expression = string.Empty;

						// Cancellation is tested once per row, before the read. A cancel therefore
						// stops after the current row and still reaches reader.Close below.
						while (!HealthCheckerFeedback.Result.ProcessCancelled && reader.Read())
						{
							#region Decimal Field Checks

							// Collects, for this row only, the columns whose decimal value could
							// not be read. The required-field checks skip these so they do not
							// trip over the same unreadable value again.
							List<string> invalidFields = new List<string>();

							foreach (string fieldName in decimalFields)
							{
								try
								{
									// Converting the value to a string forces the provider to
									// materialise it. An out-of-range decimal fails here rather
									// than in a later check.
									expression = reader[fieldName].ToString();
								}
								catch (System.InvalidOperationException cex)
								{
									// This message prefix picks out an unconvertible decimal,
									// which gets a friendlier explanation. Any other
									// InvalidOperationException is reported with its own message.
									if (cex.Message.StartsWith("The provider could not determine the Decimal value"))
										HealthCheckerFeedback.LogTableError("iparm", reader, "Cannot read value from 'iparm." + fieldName + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", ignoreFirst);
									else
										HealthCheckerFeedback.LogTableError("iparm", reader, "Cannot read value from 'iparm." + fieldName + "'. Reason: " + cex.Message + ".", "id", "Id", ignoreFirst);

									// Only InvalidOperationException marks the column invalid for
									// this row. The general catch below logs the failure, but
									// later checks still read that column.
									invalidFields.Add(fieldName);

									ignoreFirst = false;
								}
								catch (System.Exception ex)
								{
									HealthCheckerFeedback.LogTableError("iparm", reader, "Cannot read value from 'iparm." + fieldName + "'. Reason: " + ex.Message + ".", "id", "Id", ignoreFirst);

									ignoreFirst = false;
								}

								// With all five decimal columns present, the 100000 reads are
								// reached every 20000 rows. If no decimal columns are checked,
								// counter never moves and no batch messages appear.
								counter++;
								if (counter == 100000)
								{
									batchCounter++;
									HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", batchCounter));
									counter = 0;
								}
							}

							#endregion

							#region CY2K Date Checks

							// CY2K Date Checks
							foreach (var fi in datesCheck1)
							{
								// Null dates are ignored here. Whether a null is allowed at all is
								// decided by the required-field checks.
								if (reader.IsDBNull(fi.Key) == false)
								{
									// Only years before 1899 are looked at. For example, 1900
									// passes, 1800 gives a warning and 1700 gives an error. These
									// date messages always pass true and leave ignoreFirst
									// unchanged.
									if (reader.GetDateTime(fi.Key).Year < 1899)
									{
										System.DateTime date = reader.GetDateTime(fi.Key);

										// Years 1753 to 1898 are logged as suspect warnings, and
										// anything earlier as an invalid-date error.
										if (date.Year < 1753)
											HealthCheckerFeedback.LogTableError("iparm", reader, "Invalid date '" + date.ToString("dd/MM/yyyy") + "' in field '" + fi.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
										else
											HealthCheckerFeedback.LogTableWarning("iparm", reader, "Suspect date '" + date.ToString("dd/MM/yyyy") + "' in field '" + fi.Value + "'. Very old date encountered.", "id", "Unique ID", true);
									}
								}
							}

							#endregion

							#region Required Field Checks

							// A row is treated as active only when the state column exists and its
							// text is exactly "2". A null state gives an empty string and so is
							// not active. For active rows, missing required values are logged as
							// warnings instead of errors.
							bool isActiveState = fieldNames.Contains("state") && reader["state"].ToString() == "2";

							foreach (var fi in requiredFields)
							{
								// Columns that failed the decimal read earlier in this row are
								// skipped, so their range checks are not attempted.
								if (invalidFields.Contains(fi.Value) == false)
								{
									switch (fi.Value)
									{
										case "id":
											if (DoCheckRule(HealthCheckerRuleTypes.ValidateRequiredData))
											{
												// Because && binds tighter than ||, a null id is
												// always reported. A zero id is reported only when
												// this is not a pre-migration check.
												if (reader.IsDBNull(fi.Key) || reader.GetInt32Safe(fi.Key) == 0 && IsPreMigrationHealthCheck == false)
												{
													if (isActiveState)
														HealthCheckerFeedback.LogTableWarning("iparm", reader, "Field 'iparm.id' value is empty but should have a value", "id", "Id", ignoreFirst);
													else
														HealthCheckerFeedback.LogTableError("iparm", reader, "Field 'iparm.id' value is empty but should have a value", "id", "Id", ignoreFirst);

													ignoreFirst = false;
												}
											}

											break;

										case "datecreated":
											if (DoCheckRule(HealthCheckerRuleTypes.ValidateRequiredData))
											{
												// VariantBlankDate is counted as empty, the same as
												// a null date.
												if (reader.IsDBNull(fi.Key) || reader.GetDateTime(fi.Key) == VariantBlankDate)
												{
													if (isActiveState)
														HealthCheckerFeedback.LogTableWarning("iparm", reader, "Field 'iparm.datecreated' value is empty but should have a value", "id", "Id", ignoreFirst);
													else
														HealthCheckerFeedback.LogTableError("iparm", reader, "Field 'iparm.datecreated' value is empty but should have a value", "id", "Id", ignoreFirst);

													ignoreFirst = false;
												}
											}

											break;

										case "datemodified":
											if (DoCheckRule(HealthCheckerRuleTypes.ValidateRequiredData))
											{
												if (reader.IsDBNull(fi.Key) || reader.GetDateTime(fi.Key) == VariantBlankDate)
												{
													if (isActiveState)
														HealthCheckerFeedback.LogTableWarning("iparm", reader, "Field 'iparm.datemodified' value is empty but should have a value", "id", "Id", ignoreFirst);
													else
														HealthCheckerFeedback.LogTableError("iparm", reader, "Field 'iparm.datemodified' value is empty but should have a value", "id", "Id", ignoreFirst);

													ignoreFirst = false;
												}
											}

											break;

										case "state":
											if (DoCheckRule(HealthCheckerRuleTypes.ValidateRequiredData))
											{
												// A state of 0 is reported as empty. In that case
												// isActiveState is false, so the report is always an
												// error rather than a warning.
												if (reader.IsDBNull(fi.Key) || reader.GetInt16Safe(fi.Key) == 0)
												{
													if (isActiveState)
														HealthCheckerFeedback.LogTableWarning("iparm", reader, "Field 'iparm.state' value is empty but should have a value", "id", "Id", ignoreFirst);
													else
														HealthCheckerFeedback.LogTableError("iparm", reader, "Field 'iparm.state' value is empty but should have a value", "id", "Id", ignoreFirst);

													ignoreFirst = false;
												}
											}

											break;

										case "ip_save":
											if (DoCheckRule(HealthCheckerRuleTypes.ValidateAcceptableValues))
											{
												if (reader.IsDBNull(fi.Key) == false)
												{
													string value = reader.GetStringSafe(fi.Key);

													// The match is an exact, case-sensitive string
													// comparison. For example, "a" is reported even
													// though "A" is accepted. Null values never reach
													// this switch.
													switch (value)
													{
														case "A":
														case "F":
														case "M":
														case "N":
															// Valid value
															break;

														default:
															HealthCheckerFeedback.LogTableWarning("iparm", reader, "Unrecognized code '" + value.ToKeyDisplayText() + "' in field 'iparm." + fi.Value + "'. Recognized codes are 'A, F, M, N'", "id", "Id", ignoreFirst);
															ignoreFirst = false;
															break;
													}
												}
											}

											break;

										case "ip_updst":
											if (DoCheckRule(HealthCheckerRuleTypes.ValidateAcceptableValues))
											{
												if (reader.IsDBNull(fi.Key) == false)
												{
													// Null is skipped above, and only an exact "D" or
													// "I" is accepted here.
													string value = reader.GetStringSafe(fi.Key);

													switch (value)
													{
														case "D":
														case "I":
															// Valid value
															break;

														default:
															HealthCheckerFeedback.LogTableWarning("iparm", reader, "Unrecognized code '" + value.ToKeyDisplayText() + "' in field 'iparm." + fi.Value + "'. Recognized codes are 'D, I'", "id", "Id", ignoreFirst);
															ignoreFirst = false;
															break;
													}
												}
											}

											break;

										case "ip_showsp":
										case "ip_adar":
										case "ip_picking":
										case "ip_delivry":
										case "ip_all2pik":
										case "ip_cnor2dl":
										case "ip_cndl2in":
										case "ip_cnor2in":
										case "ip_showcst":
										case "ip_restric":
										case "ip_immedpr":
										case "ip_headfir":
										case "ip_stkmemo":
										case "ip_autoext":
										case "ip_forceal":
										case "ip_condate":
										case "ip_userinv":
										case "ip_userdel":
										case "ip_forward":
										case "ip_userord":
										case "ip_batchex":
										case "ip_whedit":
										case "ip_lrecalc":
										case "ip_wordreq":
										case "ip_pordreq":
										case "ip_porddoc":
										case "ip_porders":
										case "ip_suggasm":
											if (DoCheckRule(HealthCheckerRuleTypes.ValidateAcceptableValues))
											{
												if (reader.IsDBNull(fi.Key) == false)
												{
													// For these flag columns an empty string is accepted
													// alongside N and Y, so only other text, such as "X"
													// or "y", is reported.
													string value = reader.GetStringSafe(fi.Key);

													switch (value)
													{
														case "":
														case "N":
														case "Y":
															// Valid value
															break;

														default:
															HealthCheckerFeedback.LogTableWarning("iparm", reader, "Unrecognized code '" + value.ToKeyDisplayText() + "' in field 'iparm." + fi.Value + "'. Recognized codes are '[Empty], N, Y'", "id", "Id", ignoreFirst);
															ignoreFirst = false;
															break;
													}
												}
											}

											break;

										case "ip_months":
											if (DoCheckRule(HealthCheckerRuleTypes.ValidateAcceptableValuesRanges))
											{
												if (reader.IsDBNull(fi.Key) == false)
												{
													// Zero is never flagged. The bound test is done by
													// FieldValueIsLess on the reader column, and value
													// is used only in the message. For example, -150 is
													// reported as below -99.
													decimal value = reader.GetDecimalSafe(fi.Key);
													decimal checkValue = new decimal(-99);

													if (value != 0 && reader.FieldValueIsLess(fi.Key, checkValue))
													{
														HealthCheckerFeedback.LogTableError("iparm", reader, string.Format("Field 'iparm.ip_months' value '{0}' is less than the allowed minimum value '-99' that should be stored in the database field", value), "id", "Id", ignoreFirst);
														ignoreFirst = false;
													}
												}
											}

											if (DoCheckRule(HealthCheckerRuleTypes.ValidateAcceptableValuesMaximums))
											{
												if (reader.IsDBNull(fi.Key) == false)
												{
													// Same zero exemption for the upper bound. For
													// example, 1200 is reported as above 999, while 999
													// itself passes.
													decimal value = reader.GetDecimalSafe(fi.Key);
													decimal checkValue = new decimal(999);

													if (value != 0 && reader.FieldValueIsGreater(fi.Key, checkValue))
													{
														HealthCheckerFeedback.LogTableError("iparm", reader, string.Format("Field 'iparm.ip_months' value '{0}' is greater than the allowed maximum value '999' that should be stored in the database field", value), "id", "Id", ignoreFirst);
														ignoreFirst = false;
													}
												}
											}

											break;

										case "ip_shipdate":
											if (DoCheckRule(HealthCheckerRuleTypes.ValidateAcceptableValues))
											{
												if (reader.IsDBNull(fi.Key) == false)
												{
													decimal value = reader.GetDecimalSafe(fi.Key);

													// Codes 0, 1 and 2 are recognised. The code and
													// range checks are independent. For example, 5 gives
													// only a warning, while 12 gives the warning plus
													// the maximum-9 error.
													if (value != 0 && value != 1 && value != 2)
													{
														HealthCheckerFeedback.LogTableWarning("iparm", reader, "Unrecognized code '" + value.ToKeyDisplayText() + "' in field 'iparm." + fi.Value + "'. Recognized codes are '0, 1, 2'", "id", "Id", ignoreFirst);
														ignoreFirst = false;
													}
												}
											}

											if (DoCheckRule(HealthCheckerRuleTypes.ValidateAcceptableValuesRanges))
											{
												if (reader.IsDBNull(fi.Key) == false)
												{
													decimal value = reader.GetDecimalSafe(fi.Key);
													// With a minimum of 0 and zero already exempt, only
													// negative values are reported. For example, -1
													// gives this error as well as the code warning
													// above.
													decimal checkValue = 0;

													if (value != 0 && reader.FieldValueIsLess(fi.Key, checkValue))
													{
														HealthCheckerFeedback.LogTableError("iparm", reader, string.Format("Field 'iparm.ip_shipdate' value '{0}' is less than the allowed minimum value '0' that should be stored in the database field", value), "id", "Id", ignoreFirst);
														ignoreFirst = false;
													}
												}
											}

											if (DoCheckRule(HealthCheckerRuleTypes.ValidateAcceptableValuesMaximums))
											{
												if (reader.IsDBNull(fi.Key) == false)
												{
													decimal value = reader.GetDecimalSafe(fi.Key);
													decimal checkValue = new decimal(9);

													if (value != 0 && reader.FieldValueIsGreater(fi.Key, checkValue))
													{
														HealthCheckerFeedback.LogTableError("iparm", reader, string.Format("Field 'iparm.ip_shipdate' value '{0}' is greater than the allowed maximum value '9' that should be stored in the database field", value), "id", "Id", ignoreFirst);
														ignoreFirst = false;
													}
												}
											}

											break;

										case "ip_shipseq":
											if (DoCheckRule(HealthCheckerRuleTypes.ValidateAcceptableValues))
											{
												if (reader.IsDBNull(fi.Key) == false)
												{
													decimal value = reader.GetDecimalSafe(fi.Key);

													// Codes 0 to 4 are recognised. As for ip_shipdate, a
													// value of 7 is only an unrecognised-code warning,
													// while 10 also breaks the maximum of 9 below.
													if (value != 0 && value != 1 && value != 2 && value != 3 && value != 4)
													{
														HealthCheckerFeedback.LogTableWarning("iparm", reader, "Unrecognized code '" + value.ToKeyDisplayText() + "' in field 'iparm." + fi.Value + "'. Recognized codes are '0, 1, 2, 3, 4'", "id", "Id", ignoreFirst);
														ignoreFirst = false;
													}
												}
											}

											if (DoCheckRule(HealthCheckerRuleTypes.ValidateAcceptableValuesRanges))
											{
												if (reader.IsDBNull(fi.Key) == false)
												{
													decimal value = reader.GetDecimalSafe(fi.Key);
													// Only negative values can trip this minimum, since
													// zero is exempt.
													decimal checkValue = 0;

													if (value != 0 && reader.FieldValueIsLess(fi.Key, checkValue))
													{
														HealthCheckerFeedback.LogTableError("iparm", reader, string.Format("Field 'iparm.ip_shipseq' value '{0}' is less than the allowed minimum value '0' that should be stored in the database field", value), "id", "Id", ignoreFirst);
														ignoreFirst = false;
													}
												}
											}

											if (DoCheckRule(HealthCheckerRuleTypes.ValidateAcceptableValuesMaximums))
											{
												if (reader.IsDBNull(fi.Key) == false)
												{
													decimal value = reader.GetDecimalSafe(fi.Key);
													decimal checkValue = new decimal(9);

													if (value != 0 && reader.FieldValueIsGreater(fi.Key, checkValue))
													{
														HealthCheckerFeedback.LogTableError("iparm", reader, string.Format("Field 'iparm.ip_shipseq' value '{0}' is greater than the allowed maximum value '9' that should be stored in the database field", value), "id", "Id", ignoreFirst);
														ignoreFirst = false;
													}
												}
											}

											break;

										case "ip_minmarg":
											if (DoCheckRule(HealthCheckerRuleTypes.ValidateAcceptableValuesRanges))
											{
												if (reader.IsDBNull(fi.Key) == false)
												{
													decimal value = reader.GetDecimalSafe(fi.Key);
													// Unlike the other numeric columns, out-of-range
													// ip_minmarg values are logged as warnings, not
													// errors. The accepted band is -999999 to 9999999,
													// for example -1000000 warns.
													decimal checkValue = new decimal(-999999);

													if (value != 0 && reader.FieldValueIsLess(fi.Key, checkValue))
													{
														HealthCheckerFeedback.LogTableWarning("iparm", reader, string.Format("Field 'iparm.ip_minmarg' value '{0}' is less than the expected minimum value '-999999' for this field", value), "id", "Id", ignoreFirst);
														ignoreFirst = false;
													}
												}
											}

											if (DoCheckRule(HealthCheckerRuleTypes.ValidateAcceptableValuesMaximums))
											{
												if (reader.IsDBNull(fi.Key) == false)
												{
													decimal value = reader.GetDecimalSafe(fi.Key);
													// For example, 10000000 is reported as above the
													// expected maximum, while 9999999 passes.
													decimal checkValue = new decimal(9999999);

													if (value != 0 && reader.FieldValueIsGreater(fi.Key, checkValue))
													{
														HealthCheckerFeedback.LogTableWarning("iparm", reader, string.Format("Field 'iparm.ip_minmarg' value '{0}' is greater than the expected maximum value '9999999' for this field", value), "id", "Id", ignoreFirst);
														ignoreFirst = false;
													}
												}
											}

											break;
									}
								}
							}

							#endregion
						}

						// The reader is closed whether the loop ended at the last row or by
						// cancellation.
						reader.Close();
						reader = null;
					}
					HealthCheckerFeedback.LogEndTime("DHC.Table.iparm,Summary,Invalid values");
				}

				#region Duplicates

				// The duplicate scan runs even when the value scan was skipped. It is still gated
				// on its own rule and on cancellation.
				if (DoCheckRule(HealthCheckerRuleTypes.CheckForDuplicates))
				{
					HealthCheckerFeedback.LogStartTime("DHC.Table.iparm,Summary,Duplicates");
					if (HealthCheckerFeedback.Result.ProcessCancelled == false)
					{
						// Pre-migration checks and tables without an id column skip the duplicate
						// query, but the timing pair is still closed.
						if (IsPreMigrationHealthCheck == false && fieldNames.Contains("id"))
						{
							HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
							// The grouped query returns each duplicated id once with its count, so
							// an id stored three times is reported once.
							SqlDataReader reader = Database.GetDataReader("SELECT [id], count(*) FROM [iparm] GROUP BY [id] HAVING count(*) > 1", "iparm", "");
							if (reader != null)
							{
								int counter = 0;
								while (reader.Read())
								{
									// counter == 0 is true for the first reported id and again
									// after every 100000 ids. Unlike the value scan, this loop
									// does not test for cancellation.
									HealthCheckerFeedback.LogTableError("iparm", reader, "Duplicate values '" + reader.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", (counter == 0));
									counter++;
									if (counter == 100000)
										counter = 0;
								}

								reader.Close();
								reader = null;
							}
						}
					}
					HealthCheckerFeedback.LogEndTime("DHC.Table.iparm,Summary,Duplicates");
				}

				#endregion
			}

			// Closes the phase opened at the start of the method, on both the table-present and
			// table-missing paths.
			HealthCheckerFeedback.LogPhaseEnd();
		}

		#endregion

		#endregion
	}

	#endregion
}
