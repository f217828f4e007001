/*
 * Validates the rows of the nhead table in a SQL Server company database and reports problems
 * through HealthCheckerFeedback. ValidateTable_nhead reads the table's column names first, then
 * builds three lists that hold only columns that exist: fields that only need to be readable, date
 * fields that need a year check, and fields that need per-field emptiness, code or range checks.
 * The first two lists also depend on whether DoCheckRule enables their rule. One pass over SELECT
 * * applies all three lists to each row. If the Duplicates rule is on, two GROUP BY queries then
 * report repeated nh_ref and id values. Each pass stops between rows when the feedback result is
 * cancelled, and each is bracketed by timed start and end log calls inside one table phase.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{

	/// <summary>
	/// Health check the Company database for SQL Server.
	/// </summary>
	/// <remarks>Methods are ordered by reading the various tables and Company tables first, followed by the main checks.</remarks>
	internal partial class SqlServerCompanyDatabaseHealthChecker : CoreHealthChecker
	{
		#region Company Database Health Checks

		/// <summary>
		/// Validate the fields in the nhead table
		/// </summary>
		private void ValidateTable_nhead()
		{
			// Opens this table's phase. LogPhaseEnd at the bottom closes it on every path,
			// including a missing table, so the two calls always stay paired.
			HealthCheckerFeedback.LogPhaseStart("Table nhead", "nhead", "Pre-Jrl Headers");

			#region Table exists

			// When the table is missing, every check is skipped and only the phase start and end
			// are logged.
			if (Database.DoesTableExist("nhead"))
			{
				// Get a list of column names so we only read the ones that exist.
				string[] columnNames = Database.GetAllFieldNames("nhead");

				// Setup the task information such as the columns we are reading and the rules that apply to them.
				var fieldsOnlyNeedingNullAndEmptyChecks = new System.Collections.Generic.List<string>();
				// An entry is added only when the NullAndEmptyChecks rule is enabled and the
				// column exists. The first loop reads these fields only to see whether the
				// provider can convert the stored value. A field that fails there with
				// InvalidOperationException is skipped by the per-field checks for that row.
				if (DoCheckRule(HealthCheckerRuleTypes.NullAndEmptyChecks))
				if (columnNames.Contains("id")) fieldsOnlyNeedingNullAndEmptyChecks.Add("id");
				if (DoCheckRule(HealthCheckerRuleTypes.NullAndEmptyChecks))
				if (columnNames.Contains("nh_days")) fieldsOnlyNeedingNullAndEmptyChecks.Add("nh_days");
				if (DoCheckRule(HealthCheckerRuleTypes.NullAndEmptyChecks))
				if (columnNames.Contains("nh_periods")) fieldsOnlyNeedingNullAndEmptyChecks.Add("nh_periods");
				if (DoCheckRule(HealthCheckerRuleTypes.NullAndEmptyChecks))
				if (columnNames.Contains("nh_plast")) fieldsOnlyNeedingNullAndEmptyChecks.Add("nh_plast");
				// nh_drtot through nh_fcrtot are the numeric fields that also get range checks
				// below. Reading them here first records provider conversion failures before the
				// range code calls GetDecimalSafe on the same field.
				if (DoCheckRule(HealthCheckerRuleTypes.NullAndEmptyChecks))
				if (columnNames.Contains("nh_drtot")) fieldsOnlyNeedingNullAndEmptyChecks.Add("nh_drtot");
				if (DoCheckRule(HealthCheckerRuleTypes.NullAndEmptyChecks))
				if (columnNames.Contains("nh_crtot")) fieldsOnlyNeedingNullAndEmptyChecks.Add("nh_crtot");
				if (DoCheckRule(HealthCheckerRuleTypes.NullAndEmptyChecks))
				if (columnNames.Contains("nh_times")) fieldsOnlyNeedingNullAndEmptyChecks.Add("nh_times");
				if (DoCheckRule(HealthCheckerRuleTypes.NullAndEmptyChecks))
				if (columnNames.Contains("nh_journal")) fieldsOnlyNeedingNullAndEmptyChecks.Add("nh_journal");
				if (DoCheckRule(HealthCheckerRuleTypes.NullAndEmptyChecks))
				if (columnNames.Contains("nh_ylast")) fieldsOnlyNeedingNullAndEmptyChecks.Add("nh_ylast");
				if (DoCheckRule(HealthCheckerRuleTypes.NullAndEmptyChecks))
				if (columnNames.Contains("nh_fcrate")) fieldsOnlyNeedingNullAndEmptyChecks.Add("nh_fcrate");
				if (DoCheckRule(HealthCheckerRuleTypes.NullAndEmptyChecks))
				if (columnNames.Contains("nh_fcdec")) fieldsOnlyNeedingNullAndEmptyChecks.Add("nh_fcdec");
				if (DoCheckRule(HealthCheckerRuleTypes.NullAndEmptyChecks))
				if (columnNames.Contains("nh_fdrtot")) fieldsOnlyNeedingNullAndEmptyChecks.Add("nh_fdrtot");
				if (DoCheckRule(HealthCheckerRuleTypes.NullAndEmptyChecks))
				if (columnNames.Contains("nh_fcrtot")) fieldsOnlyNeedingNullAndEmptyChecks.Add("nh_fcrtot");


				// Each pair holds the column's ordinal, taken from GetArrayIndex on columnNames,
				// together with its name. The ordinal is used directly on the SELECT * reader, so
				// this relies on GetAllFieldNames returning columns in the table's ordinal order.
				var fieldsOnlyNeedingValidDateChecks = new System.Collections.Generic.List<KeyValuePair<int, string>>();
				// Added only when the ValidDate rule is enabled and the column exists. These
				// fields are tested only for very old years, not for emptiness.
				if (DoCheckRule(HealthCheckerRuleTypes.ValidDate))
				if (columnNames.Contains("datecreated")) fieldsOnlyNeedingValidDateChecks.Add(new KeyValuePair<int, string>(columnNames.GetArrayIndex("datecreated"), "datecreated"));
				if (DoCheckRule(HealthCheckerRuleTypes.ValidDate))
				if (columnNames.Contains("datemodified")) fieldsOnlyNeedingValidDateChecks.Add(new KeyValuePair<int, string>(columnNames.GetArrayIndex("datemodified"), "datemodified"));
				if (DoCheckRule(HealthCheckerRuleTypes.ValidDate))
				if (columnNames.Contains("nh_date")) fieldsOnlyNeedingValidDateChecks.Add(new KeyValuePair<int, string>(columnNames.GetArrayIndex("nh_date"), "nh_date"));
				if (DoCheckRule(HealthCheckerRuleTypes.ValidDate))
				if (columnNames.Contains("nh_ldate")) fieldsOnlyNeedingValidDateChecks.Add(new KeyValuePair<int, string>(columnNames.GetArrayIndex("nh_ldate"), "nh_ldate"));
				if (DoCheckRule(HealthCheckerRuleTypes.ValidDate))
				if (columnNames.Contains("nh_ndate")) fieldsOnlyNeedingValidDateChecks.Add(new KeyValuePair<int, string>(columnNames.GetArrayIndex("nh_ndate"), "nh_ndate"));
				if (DoCheckRule(HealthCheckerRuleTypes.ValidDate))
				if (columnNames.Contains("nh_nlpdate")) fieldsOnlyNeedingValidDateChecks.Add(new KeyValuePair<int, string>(columnNames.GetArrayIndex("nh_nlpdate"), "nh_nlpdate"));


				// Unlike the two lists above, this one is filled for every existing column
				// whatever the rules are. Each switch case below checks its own rule
				// (NotEmptyOrNull, CommonEmptyAndIllegalValues, MinimumValue or MaximumValue) for
				// each row. Every name added here has a matching case in the switch.
				var fieldsNeedingNullAndEmptyChecks = new System.Collections.Generic.List<KeyValuePair<int, string>>();
				// id is checked for null or zero, but a zero id is not reported in a pre-migration
				// check.
				if (columnNames.Contains("id")) fieldsNeedingNullAndEmptyChecks.Add(new KeyValuePair<int, string>(columnNames.GetArrayIndex("id"), "id"));
				if (columnNames.Contains("datecreated")) fieldsNeedingNullAndEmptyChecks.Add(new KeyValuePair<int, string>(columnNames.GetArrayIndex("datecreated"), "datecreated"));
				if (columnNames.Contains("datemodified")) fieldsNeedingNullAndEmptyChecks.Add(new KeyValuePair<int, string>(columnNames.GetArrayIndex("datemodified"), "datemodified"));
				// state is read as a short in its own case and is also read as text for each row
				// to set invoiceState.
				if (columnNames.Contains("state")) fieldsNeedingNullAndEmptyChecks.Add(new KeyValuePair<int, string>(columnNames.GetArrayIndex("state"), "state"));
				if (columnNames.Contains("nh_ref")) fieldsNeedingNullAndEmptyChecks.Add(new KeyValuePair<int, string>(columnNames.GetArrayIndex("nh_ref"), "nh_ref"));
				if (columnNames.Contains("nh_date")) fieldsNeedingNullAndEmptyChecks.Add(new KeyValuePair<int, string>(columnNames.GetArrayIndex("nh_date"), "nh_date"));
				if (columnNames.Contains("nh_narr")) fieldsNeedingNullAndEmptyChecks.Add(new KeyValuePair<int, string>(columnNames.GetArrayIndex("nh_narr"), "nh_narr"));
				// nh_freq gets a code check rather than an emptiness check.
				if (columnNames.Contains("nh_freq")) fieldsNeedingNullAndEmptyChecks.Add(new KeyValuePair<int, string>(columnNames.GetArrayIndex("nh_freq"), "nh_freq"));
				// From nh_days on, the fields get separate minimum and maximum range checks
				// instead of emptiness checks.
				if (columnNames.Contains("nh_days")) fieldsNeedingNullAndEmptyChecks.Add(new KeyValuePair<int, string>(columnNames.GetArrayIndex("nh_days"), "nh_days"));
				if (columnNames.Contains("nh_periods")) fieldsNeedingNullAndEmptyChecks.Add(new KeyValuePair<int, string>(columnNames.GetArrayIndex("nh_periods"), "nh_periods"));
				if (columnNames.Contains("nh_plast")) fieldsNeedingNullAndEmptyChecks.Add(new KeyValuePair<int, string>(columnNames.GetArrayIndex("nh_plast"), "nh_plast"));
				if (columnNames.Contains("nh_drtot")) fieldsNeedingNullAndEmptyChecks.Add(new KeyValuePair<int, string>(columnNames.GetArrayIndex("nh_drtot"), "nh_drtot"));
				if (columnNames.Contains("nh_crtot")) fieldsNeedingNullAndEmptyChecks.Add(new KeyValuePair<int, string>(columnNames.GetArrayIndex("nh_crtot"), "nh_crtot"));
				if (columnNames.Contains("nh_times")) fieldsNeedingNullAndEmptyChecks.Add(new KeyValuePair<int, string>(columnNames.GetArrayIndex("nh_times"), "nh_times"));
				if (columnNames.Contains("nh_journal")) fieldsNeedingNullAndEmptyChecks.Add(new KeyValuePair<int, string>(columnNames.GetArrayIndex("nh_journal"), "nh_journal"));
				if (columnNames.Contains("nh_ylast")) fieldsNeedingNullAndEmptyChecks.Add(new KeyValuePair<int, string>(columnNames.GetArrayIndex("nh_ylast"), "nh_ylast"));
				if (columnNames.Contains("nh_fcrate")) fieldsNeedingNullAndEmptyChecks.Add(new KeyValuePair<int, string>(columnNames.GetArrayIndex("nh_fcrate"), "nh_fcrate"));
				if (columnNames.Contains("nh_fcdec")) fieldsNeedingNullAndEmptyChecks.Add(new KeyValuePair<int, string>(columnNames.GetArrayIndex("nh_fcdec"), "nh_fcdec"));
				if (columnNames.Contains("nh_fdrtot")) fieldsNeedingNullAndEmptyChecks.Add(new KeyValuePair<int, string>(columnNames.GetArrayIndex("nh_fdrtot"), "nh_fdrtot"));
				if (columnNames.Contains("nh_fcrtot")) fieldsNeedingNullAndEmptyChecks.Add(new KeyValuePair<int, string>(columnNames.GetArrayIndex("nh_fcrtot"), "nh_fcrtot"));

				#region Invalid values

				// The third list depends only on which columns exist, so this block runs whenever
				// any listed column exists, even if every rule is off. In that case the reader is
				// still opened and walked, but no case logs anything.
				if (fieldsOnlyNeedingNullAndEmptyChecks.Count > 0 || fieldsOnlyNeedingValidDateChecks.Count > 0 || fieldsNeedingNullAndEmptyChecks.Count > 0)
				{
					// Announces the row pass. The LogStartTime key below is matched by the
					// LogEndTime call after the reader block, which runs even when GetDataReader
					// returns null.
					HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
					HealthCheckerFeedback.LogStartTime("DHC.Table.nhead,Summary,Invalid values");

					// Read all the rows at once
					var tableReader = Database.GetDataReader("SELECT * FROM [nhead]", "nhead");
					// A null reader skips the row pass without logging anything here, and the end
					// time is still recorded.
					if (tableReader != null)
					{
						// Read all the rows, reporting periodically to console
						int rowCounter = 0;
						// Stays true until the first message from this pass is logged. It is
						// passed as the last argument to LogTableError and LogTableWarning, then
						// cleared, so only the first logged message carries true.
						bool isFirstErrorInTable = true;
						// Numbers the progress messages, which start at batch 1.
						int batchNumber = 0;
						// Holds only the most recent text read in the first loop. Its content is
						// never examined.
						string valueAsString=string.Empty;

						// Cancellation is tested before each row, so a cancel stops the pass
						// between rows, never partway through one. Each row starts a fresh
						// exceptionFieldNames list and a flag that is true when the state column
						// exists and its text is "2". The Contains guard keeps the indexer away
						// from a missing column. That flag turns the emptiness messages for id,
						// datecreated, datemodified, state, nh_ref, nh_date and nh_narr from
						// errors into warnings.
						while (!HealthCheckerFeedback.Result.ProcessCancelled && tableReader.Read())
						{
							#region Instantiate HealthCheckXXX class -  Local variables specific to table under test

							// Work out any variances
							var exceptionFieldNames = new List<string>();

                            // ACL-4238 Create a temporary variable invoiceState for checking the state of the record
                            bool invoiceState = (columnNames.Contains("state") && tableReader["state"].ToString() == "2");

                            #endregion

                            #region Empty and null checks

                            // Read each field, check we don't have any exceptions
                            foreach (string existingField in fieldsOnlyNeedingNullAndEmptyChecks)
                            {
                                // The read through the name indexer followed by ToString is the
                                // whole check for these fields. A failure shows up only as an
                                // exception.
                                try
                                {
                                    // Reading by name here, rather than by ordinal, means this
                                    // loop does not depend on the ordinal lookup used by the other
                                    // two loops.
                                    valueAsString = tableReader[existingField].ToString();
                                }
                                catch (InvalidOperationException ioe)
                                {
                                    // Matches the start of the provider's message for a decimal it
                                    // cannot convert, and reports it with an overflow explanation.
                                    // Any other InvalidOperationException is reported with its own
                                    // message. Both branches identify the row by nh_ref.
                                    if (ioe.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("nhead", tableReader, @"Cannot read value from 'nhead." + existingField + @"'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "nh_ref", "Reference", isFirstErrorInTable);
                                    else
                                         HealthCheckerFeedback.LogTableError("nhead", tableReader, @"Cannot read value from 'nhead." + existingField + @"'. Reason: " + ioe.Message + ".", "nh_ref", "Reference", isFirstErrorInTable);
                                    // Only InvalidOperationException marks the field. The switch
                                    // below then skips a marked field, so the same unreadable
                                    // value is not read again and reported twice for the row.
                                    exceptionFieldNames.Add(existingField);
                                    isFirstErrorInTable = false;
                                }
                                catch (Exception ex)
                                {
                                     // Other exceptions are logged, but the field is not added to
                                     // exceptionFieldNames. The per-field checks therefore still
                                     // read that field later in the same row.
                                     HealthCheckerFeedback.LogTableError("nhead", tableReader, @"Cannot read value from 'nhead." + existingField + @"'. Reason: " + ex.Message + ".", "nh_ref", "Reference", isFirstErrorInTable);
                                    isFirstErrorInTable = false;
                                }
                                // The counter advances once per field read in this loop, not once
                                // per row. With all 13 fields listed, it reaches 100000 partway
                                // through row 7693 (13 × 7692 = 99996). If this list is empty, the
                                // counter never moves and no batch messages appear.
                                rowCounter++;
							    // Display a message to console on every 100000 record processed.   
							    if (rowCounter == 100000)
							    {
                                    // The counter is reset after each message, so the next message
                                    // comes after another 100000 field reads.
                                    batchNumber ++;
								    HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", batchNumber));
								    rowCounter = 0;
                                }
                            }

							#endregion

							#region Check all datetime fields that only need validity checks

							// Works by ordinal for IsDBNull and GetDateTime, so the Key of each
							// pair must be the column's position in the SELECT * result.
							foreach (var checkField in fieldsOnlyNeedingValidDateChecks)
							{
								// Nulls are skipped, and a date in 1899 or later passes. Only
								// dates before 1899 reach the inner test.
								if (!tableReader.IsDBNull(checkField.Key) && tableReader.GetDateTime(checkField.Key).Year < 1899)
								{
									// The value is read a second time only to format the message.
									// Both reads see the same row.
									DateTime dateTimeValue = tableReader.GetDateTime(checkField.Key);
									// Years before 1753 are errors and years from 1753 to 1898 are
									// warnings. For example, 15/06/1700 gives an error, 15/06/1800
									// a warning and 01/01/1899 nothing. 1753 is the lower limit of
									// SQL Server's datetime type. These calls always pass true as
									// the first-error flag, leave isFirstErrorInTable unchanged,
									// and identify the row by id rather than nh_ref.
									if (dateTimeValue.Year < 1753)
										HealthCheckerFeedback.LogTableError(@"nhead", tableReader, @"Invalid date '" + dateTimeValue.ToString(@"dd/MM/yyyy") + @"' in field '" + checkField.Value + @"'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
									else
										HealthCheckerFeedback.LogTableWarning(@"nhead", tableReader, @"Suspect date '" + dateTimeValue.ToString(@"dd/MM/yyyy") + @"' in field '" + checkField.Value + @"'. Very old date encountered.", "id", "Unique ID", true);
								}
							}

							#endregion

                            #region Non-Empty or Null Checks

                            // Runs for each existing column in this list, in the order added
                            // above, once per row.
                            foreach (var checkField in fieldsNeedingNullAndEmptyChecks)
							{
								// Fields that raised InvalidOperationException in the first loop
								// of this row are skipped here.
								if (!exceptionFieldNames.Contains(checkField.Value))
								{
									// Each case tests its rule first, so a disabled rule skips
									// that field's test for every row. The nested unbraced ifs act
									// as one combined condition.
									switch (checkField.Value)
									{
                                        case "id" :
										{
											// && binds tighter than ||, so a null id is always
											// reported, while an id of 0 is reported only outside
											// a pre-migration check.
											if (DoCheckRule(HealthCheckerRuleTypes.NotEmptyOrNull))
											if (tableReader.IsDBNull(checkField.Key) || tableReader.GetInt32Safe(checkField.Key) == 0 && !IsPreMigrationHealthCheck)
											{
												// With invoiceState true the problem is logged as a
												// warning, otherwise as an error. The message text
												// is the same either way.
												if (invoiceState)
                                                    HealthCheckerFeedback.LogTableWarning(@"nhead", tableReader, @"Field 'nhead.id' value is empty but should have a value", "nh_ref", "Reference", isFirstErrorInTable);
                                                else
                                                    HealthCheckerFeedback.LogTableError(@"nhead", tableReader, @"Field 'nhead.id' value is empty but should have a value", "nh_ref", "Reference", isFirstErrorInTable);
												// Cleared after either outcome so that later
												// messages for this reader pass false.
												isFirstErrorInTable = false;
											}
											break;
										}
                                        case "datecreated" :
										{
											// Empty means null or equal to VariantBlankDate. Any
											// other date passes here, including very old ones,
											// which only the ValidDate loop looks at.
											if (DoCheckRule(HealthCheckerRuleTypes.NotEmptyOrNull))
											if (tableReader.IsDBNull(checkField.Key) || tableReader.GetDateTime(checkField.Key) == VariantBlankDate)
											{
												if (invoiceState)
                                                    HealthCheckerFeedback.LogTableWarning(@"nhead", tableReader, @"Field 'nhead.datecreated' value is empty but should have a value", "nh_ref", "Reference", isFirstErrorInTable);
                                                else
                                                    HealthCheckerFeedback.LogTableError(@"nhead", tableReader, @"Field 'nhead.datecreated' value is empty but should have a value", "nh_ref", "Reference", isFirstErrorInTable);
												isFirstErrorInTable = false;
											}
											break;
										}
                                        case "datemodified" :
										{
											// Same empty test as datecreated: null or
											// VariantBlankDate.
											if (DoCheckRule(HealthCheckerRuleTypes.NotEmptyOrNull))
											if (tableReader.IsDBNull(checkField.Key) || tableReader.GetDateTime(checkField.Key) == VariantBlankDate)
											{
												if (invoiceState)
                                                    HealthCheckerFeedback.LogTableWarning(@"nhead", tableReader, @"Field 'nhead.datemodified' value is empty but should have a value", "nh_ref", "Reference", isFirstErrorInTable);
                                                else
                                                    HealthCheckerFeedback.LogTableError(@"nhead", tableReader, @"Field 'nhead.datemodified' value is empty but should have a value", "nh_ref", "Reference", isFirstErrorInTable);
												isFirstErrorInTable = false;
											}
											break;
										}
                                        case "state" :
										{
											// A state of 0 is treated as empty, the same as null.
											// Note that invoiceState is true only for state 2, so
											// a row reported here is never downgraded by that
											// flag.
											if (DoCheckRule(HealthCheckerRuleTypes.NotEmptyOrNull))
											if (tableReader.IsDBNull(checkField.Key) || tableReader.GetInt16Safe(checkField.Key) == (short)0)
											{
												if (invoiceState)
                                                    HealthCheckerFeedback.LogTableWarning(@"nhead", tableReader, @"Field 'nhead.state' value is empty but should have a value", "nh_ref", "Reference", isFirstErrorInTable);
                                                else
                                                    HealthCheckerFeedback.LogTableError(@"nhead", tableReader, @"Field 'nhead.state' value is empty but should have a value", "nh_ref", "Reference", isFirstErrorInTable);
												isFirstErrorInTable = false;
											}
											break;
										}
                                        case "nh_ref" :
										{
											// Empty means null or a zero-length string returned by
											// GetStringSafe.
											if (DoCheckRule(HealthCheckerRuleTypes.NotEmptyOrNull))
											if (tableReader.IsDBNull(checkField.Key) || tableReader.GetStringSafe(checkField.Key) == "")
											{
												if (invoiceState)
                                                    HealthCheckerFeedback.LogTableWarning(@"nhead", tableReader, @"Field 'nhead.nh_ref' value is empty but should have a value", "nh_ref", "Reference", isFirstErrorInTable);
                                                else
                                                    HealthCheckerFeedback.LogTableError(@"nhead", tableReader, @"Field 'nhead.nh_ref' value is empty but should have a value", "nh_ref", "Reference", isFirstErrorInTable);
												isFirstErrorInTable = false;
											}
											break;
										}
                                        case "nh_date" :
										{
											// Same empty test as the other date fields: null or
											// VariantBlankDate.
											if (DoCheckRule(HealthCheckerRuleTypes.NotEmptyOrNull))
											if (tableReader.IsDBNull(checkField.Key) || tableReader.GetDateTime(checkField.Key) == VariantBlankDate)
											{
												if (invoiceState)
                                                    HealthCheckerFeedback.LogTableWarning(@"nhead", tableReader, @"Field 'nhead.nh_date' value is empty but should have a value", "nh_ref", "Reference", isFirstErrorInTable);
                                                else
                                                    HealthCheckerFeedback.LogTableError(@"nhead", tableReader, @"Field 'nhead.nh_date' value is empty but should have a value", "nh_ref", "Reference", isFirstErrorInTable);
												isFirstErrorInTable = false;
											}
											break;
										}
                                        case "nh_narr" :
										{
											// nh_narr uses the same null-or-zero-length string
											// test as nh_ref.
											if (DoCheckRule(HealthCheckerRuleTypes.NotEmptyOrNull))
											if (tableReader.IsDBNull(checkField.Key) || tableReader.GetStringSafe(checkField.Key) == "")
											{
												if (invoiceState)
                                                    HealthCheckerFeedback.LogTableWarning(@"nhead", tableReader, @"Field 'nhead.nh_narr' value is empty but should have a value", "nh_ref", "Reference", isFirstErrorInTable);
                                                else
                                                    HealthCheckerFeedback.LogTableError(@"nhead", tableReader, @"Field 'nhead.nh_narr' value is empty but should have a value", "nh_ref", "Reference", isFirstErrorInTable);
												isFirstErrorInTable = false;
											}
											break;
										}
                                        case "nh_freq" :
										{
											// Null is accepted. The only accepted non-null values
											// are an empty string and D, M, P or W, compared
											// case-sensitively, so "d" or "X" is reported. The
											// result is always a warning and does not depend on
											// invoiceState.
											if (DoCheckRule(HealthCheckerRuleTypes.CommonEmptyAndIllegalValues))
											if (!tableReader.IsDBNull(checkField.Key))
											{
												string value = tableReader.GetStringSafe(checkField.Key);
												if (value != "" && (value != "D" && value != "M" && value != "P" && value != "W"))
												{
													// ToKeyDisplayText formats the value for the
													// message. The row is identified by nh_ref.
													HealthCheckerFeedback.LogTableWarning(@"nhead", tableReader, "Unrecognized code '" + value.ToKeyDisplayText() + @"' in field 'nhead." + checkField.Value + @"'. Recognized codes are '[Empty], D, M, P, W'", "nh_ref", "Reference", isFirstErrorInTable);
													isFirstErrorInTable = false;
												}
											}
											break;
										}
                                        case "nh_days" :
										{
											// Nulls are skipped, and a value of 0 skips the test.
											// The value comes from GetDecimalSafe, but the
											// comparison is done through FieldValueIsLess on the
											// ordinal. For nh_days, -150 is an error and -99
											// passes.
											if (DoCheckRule(HealthCheckerRuleTypes.MinimumValue))
											if (!tableReader.IsDBNull(checkField.Key))
											{
												decimal value = tableReader.GetDecimalSafe(checkField.Key);
												decimal minimumValue = new decimal(-99);
												if (value != 0 && tableReader.FieldValueIsLess<decimal>(checkField.Key, minimumValue))
												{
													HealthCheckerFeedback.LogTableError("nhead", tableReader, string.Format("Field 'nhead.nh_days' value '{0}' is less than the allowed minimum value '-99' that should be stored in the database field", value), "nh_ref", "Reference", isFirstErrorInTable);
													isFirstErrorInTable = false;
												}
											}
											// The maximum rule is tested separately from the
											// minimum, so either can be disabled alone. For
											// nh_days, 1200 is an error and 999 passes.
											if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue))
											if (!tableReader.IsDBNull(checkField.Key))
											{
												decimal value = tableReader.GetDecimalSafe(checkField.Key);
												decimal maximumValue = new decimal(999);
												if (value != 0 && tableReader.FieldValueIsGreater<decimal>(checkField.Key, maximumValue))
												{
													HealthCheckerFeedback.LogTableError("nhead", tableReader, string.Format("Field 'nhead.nh_days' value '{0}' is greater than the allowed maximum value '999' that should be stored in the database field", value), "nh_ref", "Reference", isFirstErrorInTable);
													isFirstErrorInTable = false;
												}
											}
											break;
										}
                                        case "nh_periods" :
										{
											// nh_periods uses the same bounds as nh_days, -99 to
											// 999, and reports errors.
											if (DoCheckRule(HealthCheckerRuleTypes.MinimumValue))
											if (!tableReader.IsDBNull(checkField.Key))
											{
												decimal value = tableReader.GetDecimalSafe(checkField.Key);
												decimal minimumValue = new decimal(-99);
												if (value != 0 && tableReader.FieldValueIsLess<decimal>(checkField.Key, minimumValue))
												{
													HealthCheckerFeedback.LogTableError("nhead", tableReader, string.Format("Field 'nhead.nh_periods' value '{0}' is less than the allowed minimum value '-99' that should be stored in the database field", value), "nh_ref", "Reference", isFirstErrorInTable);
													isFirstErrorInTable = false;
												}
											}
											if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue))
											if (!tableReader.IsDBNull(checkField.Key))
											{
												decimal value = tableReader.GetDecimalSafe(checkField.Key);
												decimal maximumValue = new decimal(999);
												if (value != 0 && tableReader.FieldValueIsGreater<decimal>(checkField.Key, maximumValue))
												{
													HealthCheckerFeedback.LogTableError("nhead", tableReader, string.Format("Field 'nhead.nh_periods' value '{0}' is greater than the allowed maximum value '999' that should be stored in the database field", value), "nh_ref", "Reference", isFirstErrorInTable);
													isFirstErrorInTable = false;
												}
											}
											break;
										}
                                        case "nh_plast" :
										{
											// nh_plast uses narrower bounds, -9 to 99: -10 and 100
											// are errors, while -9 and 99 pass.
											if (DoCheckRule(HealthCheckerRuleTypes.MinimumValue))
											if (!tableReader.IsDBNull(checkField.Key))
											{
												decimal value = tableReader.GetDecimalSafe(checkField.Key);
												decimal minimumValue = new decimal(-9);
												if (value != 0 && tableReader.FieldValueIsLess<decimal>(checkField.Key, minimumValue))
												{
													HealthCheckerFeedback.LogTableError("nhead", tableReader, string.Format("Field 'nhead.nh_plast' value '{0}' is less than the allowed minimum value '-9' that should be stored in the database field", value), "nh_ref", "Reference", isFirstErrorInTable);
													isFirstErrorInTable = false;
												}
											}
											if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue))
											if (!tableReader.IsDBNull(checkField.Key))
											{
												decimal value = tableReader.GetDecimalSafe(checkField.Key);
												decimal maximumValue = new decimal(99);
												if (value != 0 && tableReader.FieldValueIsGreater<decimal>(checkField.Key, maximumValue))
												{
													HealthCheckerFeedback.LogTableError("nhead", tableReader, string.Format("Field 'nhead.nh_plast' value '{0}' is greater than the allowed maximum value '99' that should be stored in the database field", value), "nh_ref", "Reference", isFirstErrorInTable);
													isFirstErrorInTable = false;
												}
											}
											break;
										}
                                        case "nh_drtot" :
										{
											// nh_drtot allows -99999999999 to 999999999999.
											// Out-of-range values are logged as warnings with
											// "expected" wording, not as errors.
											if (DoCheckRule(HealthCheckerRuleTypes.MinimumValue))
											if (!tableReader.IsDBNull(checkField.Key))
											{
												decimal value = tableReader.GetDecimalSafe(checkField.Key);
												// The literal fits in a long, so this uses decimal's
												// long constructor.
												decimal minimumValue = new decimal(-99999999999); 
												if (value != 0 && tableReader.FieldValueIsLess<decimal>(checkField.Key, minimumValue))
												{
													HealthCheckerFeedback.LogTableWarning(@"nhead", tableReader, string.Format("Field 'nhead.nh_drtot' value '{0}' is less than the expected minimum value '-99999999999' for this field", value), "nh_ref", "Reference", isFirstErrorInTable);
													isFirstErrorInTable = false;
												}
											}
											if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue))
											if (!tableReader.IsDBNull(checkField.Key))
											{
												decimal value = tableReader.GetDecimalSafe(checkField.Key);
												decimal maximumValue = new decimal(999999999999); 
												if (value != 0 && tableReader.FieldValueIsGreater<decimal>(checkField.Key, maximumValue))
												{
													HealthCheckerFeedback.LogTableWarning(@"nhead", tableReader, string.Format("Field 'nhead.nh_drtot' value '{0}' is greater than the expected maximum value '999999999999' for this field", value), "nh_ref", "Reference", isFirstErrorInTable);
													isFirstErrorInTable = false;
												}
											}
											break;
										}
                                        case "nh_crtot" :
										{
											// nh_crtot uses the same bounds and warning level as
											// nh_drtot.
											if (DoCheckRule(HealthCheckerRuleTypes.MinimumValue))
											if (!tableReader.IsDBNull(checkField.Key))
											{
												decimal value = tableReader.GetDecimalSafe(checkField.Key);
												decimal minimumValue = new decimal(-99999999999); 
												if (value != 0 && tableReader.FieldValueIsLess<decimal>(checkField.Key, minimumValue))
												{
													HealthCheckerFeedback.LogTableWarning(@"nhead", tableReader, string.Format("Field 'nhead.nh_crtot' value '{0}' is less than the expected minimum value '-99999999999' for this field", value), "nh_ref", "Reference", isFirstErrorInTable);
													isFirstErrorInTable = false;
												}
											}
											if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue))
											if (!tableReader.IsDBNull(checkField.Key))
											{
												decimal value = tableReader.GetDecimalSafe(checkField.Key);
												decimal maximumValue = new decimal(999999999999); 
												if (value != 0 && tableReader.FieldValueIsGreater<decimal>(checkField.Key, maximumValue))
												{
													HealthCheckerFeedback.LogTableWarning(@"nhead", tableReader, string.Format("Field 'nhead.nh_crtot' value '{0}' is greater than the expected maximum value '999999999999' for this field", value), "nh_ref", "Reference", isFirstErrorInTable);
													isFirstErrorInTable = false;
												}
											}
											break;
										}
                                        case "nh_times" :
										{
											// nh_times uses -99 to 999, and out-of-range values
											// are errors.
											if (DoCheckRule(HealthCheckerRuleTypes.MinimumValue))
											if (!tableReader.IsDBNull(checkField.Key))
											{
												decimal value = tableReader.GetDecimalSafe(checkField.Key);
												decimal minimumValue = new decimal(-99);
												if (value != 0 && tableReader.FieldValueIsLess<decimal>(checkField.Key, minimumValue))
												{
													HealthCheckerFeedback.LogTableError("nhead", tableReader, string.Format("Field 'nhead.nh_times' value '{0}' is less than the allowed minimum value '-99' that should be stored in the database field", value), "nh_ref", "Reference", isFirstErrorInTable);
													isFirstErrorInTable = false;
												}
											}
											if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue))
											if (!tableReader.IsDBNull(checkField.Key))
											{
												decimal value = tableReader.GetDecimalSafe(checkField.Key);
												decimal maximumValue = new decimal(999);
												if (value != 0 && tableReader.FieldValueIsGreater<decimal>(checkField.Key, maximumValue))
												{
													HealthCheckerFeedback.LogTableError("nhead", tableReader, string.Format("Field 'nhead.nh_times' value '{0}' is greater than the allowed maximum value '999' that should be stored in the database field", value), "nh_ref", "Reference", isFirstErrorInTable);
													isFirstErrorInTable = false;
												}
											}
											break;
										}
                                        case "nh_journal" :
										{
											// nh_journal uses -9999999 to 99999999. For example,
											// -10000000 and 100000000 are errors.
											if (DoCheckRule(HealthCheckerRuleTypes.MinimumValue))
											if (!tableReader.IsDBNull(checkField.Key))
											{
												decimal value = tableReader.GetDecimalSafe(checkField.Key);
												decimal minimumValue = new decimal(-9999999);
												if (value != 0 && tableReader.FieldValueIsLess<decimal>(checkField.Key, minimumValue))
												{
													HealthCheckerFeedback.LogTableError("nhead", tableReader, string.Format("Field 'nhead.nh_journal' value '{0}' is less than the allowed minimum value '-9999999' that should be stored in the database field", value), "nh_ref", "Reference", isFirstErrorInTable);
													isFirstErrorInTable = false;
												}
											}
											if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue))
											if (!tableReader.IsDBNull(checkField.Key))
											{
												decimal value = tableReader.GetDecimalSafe(checkField.Key);
												decimal maximumValue = new decimal(99999999);
												if (value != 0 && tableReader.FieldValueIsGreater<decimal>(checkField.Key, maximumValue))
												{
													HealthCheckerFeedback.LogTableError("nhead", tableReader, string.Format("Field 'nhead.nh_journal' value '{0}' is greater than the allowed maximum value '99999999' that should be stored in the database field", value), "nh_ref", "Reference", isFirstErrorInTable);
													isFirstErrorInTable = false;
												}
											}
											break;
										}
                                        case "nh_ylast" :
										{
											// nh_ylast uses -999 to 9999. For example, -1000 and
											// 10000 are errors.
											if (DoCheckRule(HealthCheckerRuleTypes.MinimumValue))
											if (!tableReader.IsDBNull(checkField.Key))
											{
												decimal value = tableReader.GetDecimalSafe(checkField.Key);
												decimal minimumValue = new decimal(-999);
												if (value != 0 && tableReader.FieldValueIsLess<decimal>(checkField.Key, minimumValue))
												{
													HealthCheckerFeedback.LogTableError("nhead", tableReader, string.Format("Field 'nhead.nh_ylast' value '{0}' is less than the allowed minimum value '-999' that should be stored in the database field", value), "nh_ref", "Reference", isFirstErrorInTable);
													isFirstErrorInTable = false;
												}
											}
											if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue))
											if (!tableReader.IsDBNull(checkField.Key))
											{
												decimal value = tableReader.GetDecimalSafe(checkField.Key);
												decimal maximumValue = new decimal(9999);
												if (value != 0 && tableReader.FieldValueIsGreater<decimal>(checkField.Key, maximumValue))
												{
													HealthCheckerFeedback.LogTableError("nhead", tableReader, string.Format("Field 'nhead.nh_ylast' value '{0}' is greater than the allowed maximum value '9999' that should be stored in the database field", value), "nh_ref", "Reference", isFirstErrorInTable);
													isFirstErrorInTable = false;
												}
											}
											break;
										}
                                        case "nh_fcrate" :
										{
											// nh_fcrate uses -9999999999 to 99999999999 and
											// reports warnings, like the nh_drtot and nh_crtot
											// totals.
											if (DoCheckRule(HealthCheckerRuleTypes.MinimumValue))
											if (!tableReader.IsDBNull(checkField.Key))
											{
												decimal value = tableReader.GetDecimalSafe(checkField.Key);
												decimal minimumValue = new decimal(-9999999999); 
												if (value != 0 && tableReader.FieldValueIsLess<decimal>(checkField.Key, minimumValue))
												{
													HealthCheckerFeedback.LogTableWarning(@"nhead", tableReader, string.Format("Field 'nhead.nh_fcrate' value '{0}' is less than the expected minimum value '-9999999999' for this field", value), "nh_ref", "Reference", isFirstErrorInTable);
													isFirstErrorInTable = false;
												}
											}
											if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue))
											if (!tableReader.IsDBNull(checkField.Key))
											{
												decimal value = tableReader.GetDecimalSafe(checkField.Key);
												decimal maximumValue = new decimal(99999999999); 
												if (value != 0 && tableReader.FieldValueIsGreater<decimal>(checkField.Key, maximumValue))
												{
													HealthCheckerFeedback.LogTableWarning(@"nhead", tableReader, string.Format("Field 'nhead.nh_fcrate' value '{0}' is greater than the expected maximum value '99999999999' for this field", value), "nh_ref", "Reference", isFirstErrorInTable);
													isFirstErrorInTable = false;
												}
											}
											break;
										}
                                        case "nh_fcdec" :
										{
											if (DoCheckRule(HealthCheckerRuleTypes.MinimumValue))
											if (!tableReader.IsDBNull(checkField.Key))
											{
												decimal value = tableReader.GetDecimalSafe(checkField.Key);
												// new decimal() is zero, so the lower bound is 0.
												// Any negative value, such as -1, is an error.
												decimal minimumValue = new decimal(); 
												if (value != 0 && tableReader.FieldValueIsLess<decimal>(checkField.Key, minimumValue))
												{
													HealthCheckerFeedback.LogTableError("nhead", tableReader, string.Format("Field 'nhead.nh_fcdec' value '{0}' is less than the allowed minimum value '0' that should be stored in the database field", value), "nh_ref", "Reference", isFirstErrorInTable);
													isFirstErrorInTable = false;
												}
											}
											if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue))
											if (!tableReader.IsDBNull(checkField.Key))
											{
												decimal value = tableReader.GetDecimalSafe(checkField.Key);
												// The upper bound is 9, so 10 is an error and 9
												// passes.
												decimal maximumValue = new decimal(9);
												if (value != 0 && tableReader.FieldValueIsGreater<decimal>(checkField.Key, maximumValue))
												{
													HealthCheckerFeedback.LogTableError("nhead", tableReader, string.Format("Field 'nhead.nh_fcdec' value '{0}' is greater than the allowed maximum value '9' that should be stored in the database field", value), "nh_ref", "Reference", isFirstErrorInTable);
													isFirstErrorInTable = false;
												}
											}
											break;
										}
                                        case "nh_fdrtot" :
										{
											// nh_fdrtot has the same bounds as nh_drtot but logs
											// errors with "allowed" wording instead of warnings.
											if (DoCheckRule(HealthCheckerRuleTypes.MinimumValue))
											if (!tableReader.IsDBNull(checkField.Key))
											{
												decimal value = tableReader.GetDecimalSafe(checkField.Key);
												decimal minimumValue = new decimal(-99999999999); 
												if (value != 0 && tableReader.FieldValueIsLess<decimal>(checkField.Key, minimumValue))
												{
													HealthCheckerFeedback.LogTableError("nhead", tableReader, string.Format("Field 'nhead.nh_fdrtot' value '{0}' is less than the allowed minimum value '-99999999999' that should be stored in the database field", value), "nh_ref", "Reference", isFirstErrorInTable);
													isFirstErrorInTable = false;
												}
											}
											if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue))
											if (!tableReader.IsDBNull(checkField.Key))
											{
												decimal value = tableReader.GetDecimalSafe(checkField.Key);
												decimal maximumValue = new decimal(999999999999); 
												if (value != 0 && tableReader.FieldValueIsGreater<decimal>(checkField.Key, maximumValue))
												{
													HealthCheckerFeedback.LogTableError("nhead", tableReader, string.Format("Field 'nhead.nh_fdrtot' value '{0}' is greater than the allowed maximum value '999999999999' that should be stored in the database field", value), "nh_ref", "Reference", isFirstErrorInTable);
													isFirstErrorInTable = false;
												}
											}
											break;
										}
                                        case "nh_fcrtot" :
										{
											// nh_fcrtot has the same bounds as nh_crtot and logs
											// errors, like nh_fdrtot.
											if (DoCheckRule(HealthCheckerRuleTypes.MinimumValue))
											if (!tableReader.IsDBNull(checkField.Key))
											{
												decimal value = tableReader.GetDecimalSafe(checkField.Key);
												decimal minimumValue = new decimal(-99999999999); 
												if (value != 0 && tableReader.FieldValueIsLess<decimal>(checkField.Key, minimumValue))
												{
													HealthCheckerFeedback.LogTableError("nhead", tableReader, string.Format("Field 'nhead.nh_fcrtot' value '{0}' is less than the allowed minimum value '-99999999999' that should be stored in the database field", value), "nh_ref", "Reference", isFirstErrorInTable);
													isFirstErrorInTable = false;
												}
											}
											if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue))
											if (!tableReader.IsDBNull(checkField.Key))
											{
												decimal value = tableReader.GetDecimalSafe(checkField.Key);
												decimal maximumValue = new decimal(999999999999); 
												if (value != 0 && tableReader.FieldValueIsGreater<decimal>(checkField.Key, maximumValue))
												{
													HealthCheckerFeedback.LogTableError("nhead", tableReader, string.Format("Field 'nhead.nh_fcrtot' value '{0}' is greater than the allowed maximum value '999999999999' that should be stored in the database field", value), "nh_ref", "Reference", isFirstErrorInTable);
													isFirstErrorInTable = false;
												}
											}
											break;
										}
									}
								}
							}

							#endregion
						}

						// Clean up
						tableReader.Close();
						// The row reader is closed before the duplicate queries open their own
						// readers.
						tableReader = null;
					}

					// Log end time
					HealthCheckerFeedback.LogEndTime("DHC.Table.nhead,Summary,Invalid values");
				}

				#endregion

				#region Duplicates

				// The duplicate queries run only when this rule is enabled. The start and end
				// times are still logged if cancellation or missing columns skip both queries.
				if (DoCheckRule(HealthCheckerRuleTypes.Duplicates))
				{
					HealthCheckerFeedback.LogStartTime("DHC.Table.nhead,Summary,Duplicates");

					// Cancellation is tested once before the query, not inside its read loop.
					if (!HealthCheckerFeedback.Result.ProcessCancelled && columnNames.Contains("nh_ref"))
					{
						HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
						// SQL Server returns one row for each nh_ref value that occurs more than
						// once. The unnamed count column is not read. NULL nh_ref values fall into
						// a single group, so two or more nulls are reported as one duplicate
						// group.
						System.Data.SqlClient.SqlDataReader tableReader = Database.GetDataReader("SELECT [nh_ref], count(*) FROM [nhead] GROUP BY [nh_ref] HAVING count(*) > 1", "nhead");
						if (tableReader != null)
						{
							int rowCounter = 0;
							while (tableReader.Read())
							{
								// rowCounter == 0 marks the first group as the first error.
								// Because the counter wraps at 100000, the 100001st group is
								// marked too.
								HealthCheckerFeedback.LogTableError("nhead", tableReader, "Duplicate values '" + tableReader.GetExpression("nh_ref") + @"' found in 'nh_ref'. This should be unique.", "nh_ref", "Reference", (rowCounter == 0));
								rowCounter++;
								if (rowCounter == 100000) rowCounter = 0;
							}
							tableReader.Close();
							tableReader = null;
						}
					}
					// The id duplicate check is skipped in a pre-migration check, the same
					// condition under which a zero id is not reported above.
					if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && columnNames.Contains("id"))		
					{
						HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
						// Each returned row is one id value that appears more than once. NULL ids
						// form a single group.
						System.Data.SqlClient.SqlDataReader tableReader = Database.GetDataReader("SELECT [id], count(*) FROM [nhead] GROUP BY [id] HAVING count(*) > 1", "nhead");
						if (tableReader != null)
						{
							int rowCounter = 0;
							while (tableReader.Read())
							{
								// These rows are identified by the id column with the label "Id",
								// rather than by nh_ref.
								HealthCheckerFeedback.LogTableError("nhead", tableReader, "Duplicate values '" + tableReader.GetExpression("id") + @"' found in 'id'. This should be unique.", "id", "Id", (rowCounter == 0));
								rowCounter++;
								if (rowCounter == 100000) rowCounter = 0;
							}
							tableReader.Close();
							tableReader = null;
						}
					}
					// Closes the timing opened at the start of the duplicates block, whichever
					// queries ran.
					HealthCheckerFeedback.LogEndTime("DHC.Table.nhead,Summary,Duplicates");
				}

				#endregion
			}

			#endregion

			// Closes the phase opened at the top. It runs whether or not the table exists or the
			// process was cancelled.
			HealthCheckerFeedback.LogPhaseEnd();
		}		// ValidateTable_nhead()
		#endregion

	}	//SqlServerCompanyDatabaseHealthChecker
}
