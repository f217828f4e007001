/*
 * Checks the ctakepr table, labelled Stock Take Profile, for values that cannot be read, very old
 * dates, blank required fields, out-of-range numbers, unrecognised cost codes, and duplicate codes
 * or ids. Every finding is reported through HealthCheckerFeedback. ValidateTable_ctakepr first
 * builds three column lists from the table's actual field names and the enabled rules. It then
 * streams every record once through a single reader and applies all per-field checks to each row.
 * Duplicate detection runs afterwards as two separate grouped queries, and findings are logged as
 * errors or warnings depending on the column, the bound and whether the record's state is 2.
 */
#region Directives

using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Linq;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;
using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;

#endregion

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    internal partial class FoxproCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        #region Private Variables


		#endregion

		#region Private Properties


		#endregion

		/// <summary>
		/// Runs every ctakepr check in a fixed order: phase start, column discovery, row scan, then
		/// the duplicate queries, ending with LogPhaseEnd. Each check is gated by DoCheckRule, so
		/// switching a rule off removes only its own check.
		/// </summary>
		private void ValidateTable_ctakepr()
		{
			HealthCheckerFeedback.LogPhaseStart("Table ctakepr", "ctakepr", "Stock Take Profile");

			// When the table is absent, nothing is checked and only the phase start and end are
			// logged.
			if (Database.DoesTableExist("ctakepr"))
			{
				// The column lists below are built only from names that appear here, so a column
				// missing from the table is skipped rather than read.
				string[] TableFields = Database.GetAllFieldNames("ctakepr", "");

				// Columns whose value is read as a string on each row to see whether it can be
				// read at all. A read that throws is reported, and for InvalidOperationException
				// the column is left out of the value checks for that row. All five entries depend
				// on the same invalid-characters rule.
				var KeyFieldValues = new List<string>();

				if (DoCheckRule(HealthCheckerRuleTypes.RuleCheckInvalidCharacters))
				{
					if (TableFields.Contains("id")) KeyFieldValues.Add("id");
				}

				if (DoCheckRule(HealthCheckerRuleTypes.RuleCheckInvalidCharacters))
				{
					if (TableFields.Contains("ctk_tolpc")) KeyFieldValues.Add("ctk_tolpc");
				}

				if (DoCheckRule(HealthCheckerRuleTypes.RuleCheckInvalidCharacters))
				{
					if (TableFields.Contains("ctk_interv")) KeyFieldValues.Add("ctk_interv");
				}

				if (DoCheckRule(HealthCheckerRuleTypes.RuleCheckInvalidCharacters))
				{
					if (TableFields.Contains("ctk_sheets")) KeyFieldValues.Add("ctk_sheets");
				}

				if (DoCheckRule(HealthCheckerRuleTypes.RuleCheckInvalidCharacters))
				{
					if (TableFields.Contains("ctk_cost")) KeyFieldValues.Add("ctk_cost");
				}

				// Pairs of reader ordinal and column name. The ordinal is the position in
				// TableFields plus one because the scan query places recno at ordinal 0, ahead of
				// the table's own columns, so a column at index 3 is read at ordinal 4.
				var DateFieldValues = new List<KeyValuePair<int, string>>();

				if (DoCheckRule(HealthCheckerRuleTypes.RuleCheckInvalidDates))
				{
					if (TableFields.Contains("datecreated")) DateFieldValues.Add(new KeyValuePair<int, string>(TableFields.GetArrayIndex("datecreated") + 1, "datecreated"));
				}

				if (DoCheckRule(HealthCheckerRuleTypes.RuleCheckInvalidDates))
				{
					if (TableFields.Contains("datemodified")) DateFieldValues.Add(new KeyValuePair<int, string>(TableFields.GetArrayIndex("datemodified") + 1, "datemodified"));
				}

				// Built without any rule test. Each case in the switch below tests its own rule,
				// so an entry here only records that the column exists.
				var ValueFieldValues = new List<KeyValuePair<int, string>>();

				if (TableFields.Contains("id")) ValueFieldValues.Add(new KeyValuePair<int, string>(TableFields.GetArrayIndex("id") + 1, "id"));
				if (TableFields.Contains("datecreated")) ValueFieldValues.Add(new KeyValuePair<int, string>(TableFields.GetArrayIndex("datecreated") + 1, "datecreated"));
				if (TableFields.Contains("datemodified")) ValueFieldValues.Add(new KeyValuePair<int, string>(TableFields.GetArrayIndex("datemodified") + 1, "datemodified"));
				if (TableFields.Contains("state")) ValueFieldValues.Add(new KeyValuePair<int, string>(TableFields.GetArrayIndex("state") + 1, "state"));
				if (TableFields.Contains("ctk_code")) ValueFieldValues.Add(new KeyValuePair<int, string>(TableFields.GetArrayIndex("ctk_code") + 1, "ctk_code"));
				if (TableFields.Contains("ctk_desc")) ValueFieldValues.Add(new KeyValuePair<int, string>(TableFields.GetArrayIndex("ctk_desc") + 1, "ctk_desc"));
				if (TableFields.Contains("ctk_tolpc")) ValueFieldValues.Add(new KeyValuePair<int, string>(TableFields.GetArrayIndex("ctk_tolpc") + 1, "ctk_tolpc"));
				if (TableFields.Contains("ctk_interv")) ValueFieldValues.Add(new KeyValuePair<int, string>(TableFields.GetArrayIndex("ctk_interv") + 1, "ctk_interv"));
				if (TableFields.Contains("ctk_sheets")) ValueFieldValues.Add(new KeyValuePair<int, string>(TableFields.GetArrayIndex("ctk_sheets") + 1, "ctk_sheets"));
				if (TableFields.Contains("ctk_cost")) ValueFieldValues.Add(new KeyValuePair<int, string>(TableFields.GetArrayIndex("ctk_cost") + 1, "ctk_cost"));

				// ValueFieldValues gains an entry for any listed column that is present, so this
				// test is false only when the table has none of them.
				if (KeyFieldValues.Count > 0 || DateFieldValues.Count > 0 || ValueFieldValues.Count > 0)
				{
					HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");

					HealthCheckerFeedback.LogStartTime("DHC.Table.ctakepr,Summary,Invalid values");

					// RecNo() adds the record number as the first column, which is what shifts
					// every ordinal stored above by one.
					OleDbDataReader SelectCommand = Database.GetDataReader("SELECT RecNo() as recno, * FROM ctakepr", "ctakepr", "");

					// A null reader skips the scan, but the end time below is still logged.
					if (SelectCommand != null)
					{
						int RecordCounter = 0;
						// Starts true and is cleared after the first finding logged by the blank,
						// range and read checks, so only that entry is passed as a header. The
						// date checks always pass true instead.
						Boolean IsHeader = true;
						int BatchCounter = 0;
						String ExceptionMessage = String.Empty;

						// Cancellation is checked before each row, so a cancelled run stops
						// between rows and still reaches the Close below.
						while (!HealthCheckerFeedback.Result.ProcessCancelled && SelectCommand.Read())
						{
							// Reset for each row, so a column that failed to read on one row is
							// still checked on the next.
							List<String> CheckBypass = new List<String>();

							foreach (String FieldName in KeyFieldValues)
							{
								// Converting the value to a string is what surfaces a read or
								// conversion failure for this column.
								try { ExceptionMessage = SelectCommand[FieldName].ToString(); }
								catch (InvalidOperationException Error)
								{
									// This message prefix marks a decimal the provider cannot
									// convert, which is reported as a value too large for the
									// field.
									if (Error.Message.StartsWith("The provider could not determine the Decimal value"))
										HealthCheckerFeedback.LogTableError("ctakepr", SelectCommand, "Cannot read value from 'ctakepr." + FieldName + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "ctk_code", "Code", IsHeader);
									else
										HealthCheckerFeedback.LogTableError("ctakepr", SelectCommand, "Cannot read value from 'ctakepr." + FieldName + "'. Reason: " + Error.Message + ".", "ctk_code", "Code", IsHeader);

									// Only this exception type adds the column to the bypass list;
									// a failure caught by the general handler below leaves the
									// column in the value checks.
									CheckBypass.Add(FieldName);

									IsHeader = false;
								}
								catch (Exception Error)
								{
									HealthCheckerFeedback.LogTableError("ctakepr", SelectCommand, "Cannot read value from 'ctakepr." + FieldName + "'. Reason: " + Error.Message + ".", "ctk_code", "Code", IsHeader);

									IsHeader = false;
								}

								// Counts key-column reads, not rows. With all five key columns
								// present, a batch message appears every 20000 rows.
								RecordCounter++;

								if (RecordCounter == 100000)
								{
									BatchCounter++;
									HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", BatchCounter));
									RecordCounter = 0;
								}
							}

							foreach (KeyValuePair<int, string> DateFieldValue in DateFieldValues)
							{
								// Only years before 1899 go further, and the value is then read
								// again to classify it. For example, 1700 is logged as an error
								// (before 1753) and 1850 as a warning.
								if (!SelectCommand.IsDBNull(DateFieldValue.Key) && SelectCommand.GetDateTime(DateFieldValue.Key).Year < 1899)
								{
									DateTime FieldValue = SelectCommand.GetDateTime(DateFieldValue.Key);

									// Year is stored as 4 digits
									// minimum year is 1753 in SQL database
									// Dates below this will produce an error
									if (FieldValue.Year < 1753)
										HealthCheckerFeedback.LogTableError("ctakepr", SelectCommand, "Invalid date '" + FieldValue.ToString("dd/MM/yyyy") + "' in field '" + DateFieldValue.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
									else
										HealthCheckerFeedback.LogTableWarning("ctakepr", SelectCommand, "Suspect date '" + FieldValue.ToString("dd/MM/yyyy") + "' in field '" + DateFieldValue.Value + "'. Very old date encountered.", "id", "Unique ID", true);
								}
							}

							// Records whose state reads as the string 2 get warnings instead of
							// errors from the blank checks below. When the table has no state
							// column, every record counts as not deleted.
							Boolean RecordIsDeleted = false;
							if (TableFields.Contains("state")) RecordIsDeleted = SelectCommand["state"].ToString() == "2";

							foreach (KeyValuePair<int, string> FieldValue in ValueFieldValues)
							{
								// Skips a column whose read failed earlier in this same row.
								if (!CheckBypass.Contains(FieldValue.Value))
								{
									switch (FieldValue.Value)
									{
										case "id":
											if (DoCheckRule(HealthCheckerRuleTypes.RuleCheckForBlanks))
											{
												// By operator precedence this reads as null, or zero
												// outside a pre-migration check. A null id is always
												// reported, while an id of 0 is reported only when
												// IsPreMigrationHealthCheck is false.
												if (SelectCommand.IsDBNull(FieldValue.Key) || SelectCommand.GetDecimalSafe(FieldValue.Key) == (Decimal)0 && !base.IsPreMigrationHealthCheck)
												{
													if (RecordIsDeleted)
														HealthCheckerFeedback.LogTableWarning("ctakepr", SelectCommand, "Field 'ctakepr.id' value is empty but should have a value", "ctk_code", "Code", IsHeader);
													else
														HealthCheckerFeedback.LogTableError("ctakepr", SelectCommand, "Field 'ctakepr.id' value is empty but should have a value", "ctk_code", "Code", IsHeader);

													IsHeader = false;
												}
											}

											break;

										case "datecreated":
											if (DoCheckRule(HealthCheckerRuleTypes.RuleCheckForBlanks))
											{
												// A date equal to VariantBlankDate counts as empty,
												// just as a null does.
												if (SelectCommand.IsDBNull(FieldValue.Key) || SelectCommand.GetDateTime(FieldValue.Key) == VariantBlankDate)
												{
													if (RecordIsDeleted)
														HealthCheckerFeedback.LogTableWarning("ctakepr", SelectCommand, "Field 'ctakepr.datecreated' value is empty but should have a value", "ctk_code", "Code", IsHeader);
													else
														HealthCheckerFeedback.LogTableError("ctakepr", SelectCommand, "Field 'ctakepr.datecreated' value is empty but should have a value", "ctk_code", "Code", IsHeader);

													IsHeader = false;
												}
											}

											break;

										case "datemodified":
											if (DoCheckRule(HealthCheckerRuleTypes.RuleCheckForBlanks))
											{
												if (SelectCommand.IsDBNull(FieldValue.Key) || SelectCommand.GetDateTime(FieldValue.Key) == VariantBlankDate)
												{
													if (RecordIsDeleted)
														HealthCheckerFeedback.LogTableWarning("ctakepr", SelectCommand, "Field 'ctakepr.datemodified' value is empty but should have a value", "ctk_code", "Code", IsHeader);
													else
														HealthCheckerFeedback.LogTableError("ctakepr", SelectCommand, "Field 'ctakepr.datemodified' value is empty but should have a value", "ctk_code", "Code", IsHeader);

													IsHeader = false;
												}
											}

											break;

										case "state":
											if (DoCheckRule(HealthCheckerRuleTypes.RuleCheckForBlanks))
											{
												// A state of 0 counts as empty, as does a null.
												if ((SelectCommand.IsDBNull(FieldValue.Key) || SelectCommand.GetInt16Safe(FieldValue.Key) == 0))
												{
													if (RecordIsDeleted)
														HealthCheckerFeedback.LogTableWarning("ctakepr", SelectCommand, "Field 'ctakepr.state' value is empty but should have a value", "ctk_code", "Code", IsHeader);
													else
														HealthCheckerFeedback.LogTableError("ctakepr", SelectCommand, "Field 'ctakepr.state' value is empty but should have a value", "ctk_code", "Code", IsHeader);

													IsHeader = false;
												}
											}

											break;

										case "ctk_code":
											if (DoCheckRule(HealthCheckerRuleTypes.RuleCheckForBlanks))
											{
												// An empty string is treated the same as a null
												// code.
												if (SelectCommand.IsDBNull(FieldValue.Key) || SelectCommand.GetStringSafe(FieldValue.Key) == "")
												{
													if (RecordIsDeleted)
														HealthCheckerFeedback.LogTableWarning("ctakepr", SelectCommand, "Field 'ctakepr.ctk_code' value is empty but should have a value", "ctk_code", "Code", IsHeader);
													else
														HealthCheckerFeedback.LogTableError("ctakepr", SelectCommand, "Field 'ctakepr.ctk_code' value is empty but should have a value", "ctk_code", "Code", IsHeader);

													IsHeader = false;
												}
											}

											break;

										case "ctk_desc":
											if (DoCheckRule(HealthCheckerRuleTypes.RuleCheckForBlanks))
											{
												if (SelectCommand.IsDBNull(FieldValue.Key) || SelectCommand.GetStringSafe(FieldValue.Key) == "")
												{
													if (RecordIsDeleted)
														HealthCheckerFeedback.LogTableWarning("ctakepr", SelectCommand, "Field 'ctakepr.ctk_desc' value is empty but should have a value", "ctk_code", "Code", IsHeader);
													else
														HealthCheckerFeedback.LogTableError("ctakepr", SelectCommand, "Field 'ctakepr.ctk_desc' value is empty but should have a value", "ctk_code", "Code", IsHeader);

													IsHeader = false;
												}
											}

											break;

										case "ctk_tolpc":
											// The minimum checks sit under the literal-characters
											// rule and the maximum checks under the maximum-size
											// rule, so either bound can be switched off on its
											// own. For this column both bounds give warnings,
											// while the columns after it give errors.
											if (DoCheckRule(HealthCheckerRuleTypes.RuleCheckLiteralCharacters))
											{
												if (!SelectCommand.IsDBNull(FieldValue.Key))
												{
													Decimal FieldValC = SelectCommand.GetDecimalSafe(FieldValue.Key);

													Decimal iMin = new Decimal(-99999);
													// Zero is exempt from both bounds. The comparison
													// reads the column again through FieldValueIsLess
													// rather than comparing FieldValC directly.
													if (FieldValC != 0 && SelectCommand.FieldValueIsLess<Decimal>(FieldValue.Key, iMin))
													{
														HealthCheckerFeedback.LogTableWarning("ctakepr", SelectCommand, "Field 'ctakepr.ctk_tolpc' value '" + FieldValC.ToString() + "' is less than the expected minimum value '" + iMin.ToString() +"' for this field", "ctk_code", "Code", IsHeader);

														IsHeader = false;
													}
												}
											}

											if (DoCheckRule(HealthCheckerRuleTypes.RuleCheckMaximumSize))
											{
												if (!SelectCommand.IsDBNull(FieldValue.Key))
												{
													Decimal FieldValC = SelectCommand.GetDecimalSafe(FieldValue.Key);

													Decimal iMax = new Decimal(999999);
													// For example, 1000000 gets a warning above the
													// stated maximum of 999999.
													if (FieldValC != 0 && SelectCommand.FieldValueIsGreater<Decimal>(FieldValue.Key, iMax))
													{
														HealthCheckerFeedback.LogTableWarning("ctakepr", SelectCommand, "Field 'ctakepr.ctk_tolpc' value '" + FieldValC.ToString() + "' is greater than the expected maximum value '" + iMax.ToString() + "' for this field", "ctk_code", "Code", IsHeader);

														IsHeader = false;
													}
												}
											}

											break;

										// Allowed range is -999 to 9999, and breaches are reported
										// as errors. For example, 10000 fails the maximum check.
										case "ctk_interv":
											if (DoCheckRule(HealthCheckerRuleTypes.RuleCheckLiteralCharacters))
											{
												if (!SelectCommand.IsDBNull(FieldValue.Key))
												{
													Decimal FieldValC = SelectCommand.GetDecimalSafe(FieldValue.Key);

													Decimal iMin = new Decimal(-999);
													if (FieldValC != 0 && SelectCommand.FieldValueIsLess<Decimal>(FieldValue.Key, iMin))
													{
														HealthCheckerFeedback.LogTableError("ctakepr", SelectCommand, "Field 'ctakepr.ctk_interv' value '" + FieldValC.ToString() + "' is less than the allowed minimum value '" + iMin.ToString() + "' that should be stored in the database field", "ctk_code", "Code", IsHeader);

														IsHeader = false;
													}
												}
											}

											if (DoCheckRule(HealthCheckerRuleTypes.RuleCheckMaximumSize))
											{
												if (!SelectCommand.IsDBNull(FieldValue.Key))
												{
													Decimal FieldValC = SelectCommand.GetDecimalSafe(FieldValue.Key);

													Decimal iMax = new Decimal(9999);
													if (FieldValC != 0 && SelectCommand.FieldValueIsGreater<Decimal>(FieldValue.Key, iMax))
													{
														HealthCheckerFeedback.LogTableError("ctakepr", SelectCommand, "Field 'ctakepr.ctk_interv' value '" + FieldValC.ToString() + "' is greater than the allowed maximum value '" + iMax.ToString() + "' that should be stored in the database field", "ctk_code", "Code", IsHeader);

														IsHeader = false;
													}
												}
											}

											break;

										// Allowed range is 0 to 9, so a negative count such as -1
										// fails the minimum and 10 fails the maximum.
										case "ctk_sheets":
											if (DoCheckRule(HealthCheckerRuleTypes.RuleCheckLiteralCharacters))
											{
												if (!SelectCommand.IsDBNull(FieldValue.Key))
												{
													Decimal FieldValC = SelectCommand.GetDecimalSafe(FieldValue.Key);

													Decimal iMin = new Decimal(0);
													if (FieldValC != 0 && SelectCommand.FieldValueIsLess<Decimal>(FieldValue.Key, iMin))
													{
														HealthCheckerFeedback.LogTableError("ctakepr", SelectCommand, "Field 'ctakepr.ctk_sheets' value '" + FieldValC.ToString() + "' is less than the allowed minimum value '" + iMin.ToString() + "' that should be stored in the database field", "ctk_code", "Code", IsHeader);

														IsHeader = false;
													}
												}
											}

											if (DoCheckRule(HealthCheckerRuleTypes.RuleCheckMaximumSize))
											{
												if (!SelectCommand.IsDBNull(FieldValue.Key))
												{
													Decimal FieldValC = SelectCommand.GetDecimalSafe(FieldValue.Key);

													Decimal iMax = new Decimal(9);
													if (FieldValC != 0 && SelectCommand.FieldValueIsGreater<Decimal>(FieldValue.Key, iMax))
													{
														HealthCheckerFeedback.LogTableError("ctakepr", SelectCommand, "Field 'ctakepr.ctk_sheets' value '" + FieldValC.ToString() + "' is greater than the allowed maximum value '" + iMax.ToString() + "' that should be stored in the database field", "ctk_code", "Code", IsHeader);

														IsHeader = false;
													}
												}
											}

											break;

										// Three independent checks run here: code membership under
										// the unrecognised-values rule, then the 0 to 9 range
										// under the two range rules.
										case "ctk_cost":
											if (DoCheckRule(HealthCheckerRuleTypes.RuleCheckUnrecognisedValues))
											{
												if (!SelectCommand.IsDBNull(FieldValue.Key))
												{
													Decimal FieldValC = SelectCommand.GetDecimalSafe(FieldValue.Key);

													// Unlike the range checks, zero is not exempt here.
													// A value of 0 is reported as an unrecognised code.
													// A value of 3 gets only this warning because it
													// lies inside 0 to 9, while 12 gets this warning
													// plus the maximum error.
													if (FieldValC != 1 && FieldValC != 2)
													{
														HealthCheckerFeedback.LogTableWarning("ctakepr", SelectCommand, "Unrecognized code '" + FieldValC.ToKeyDisplayText() + "' in field 'ctakepr." + FieldValue.Value + "'. Recognized codes are '" + "1, 2" + "'", "ctk_code", "Code", IsHeader);

														IsHeader = false;
													}
												}
											}

											if (DoCheckRule(HealthCheckerRuleTypes.RuleCheckLiteralCharacters))
											{
												if (!SelectCommand.IsDBNull(FieldValue.Key))
												{
													Decimal FieldValC = SelectCommand.GetDecimalSafe(FieldValue.Key);

													Decimal iMin = new Decimal(0);
													if (FieldValC != 0 && SelectCommand.FieldValueIsLess<Decimal>(FieldValue.Key, iMin))
													{
														HealthCheckerFeedback.LogTableError("ctakepr", SelectCommand, "Field 'ctakepr.ctk_cost' value '" + FieldValC.ToString() + "' is less than the allowed minimum value '" + iMin.ToString() + "' that should be stored in the database field", "ctk_code", "Code", IsHeader);

														IsHeader = false;
													}
												}
											}

											if (DoCheckRule(HealthCheckerRuleTypes.RuleCheckMaximumSize))
											{
												if (!SelectCommand.IsDBNull(FieldValue.Key))
												{
													Decimal FieldValC = SelectCommand.GetDecimalSafe(FieldValue.Key);

													Decimal iMax = new Decimal(9);
													if (FieldValC != 0 && SelectCommand.FieldValueIsGreater<Decimal>(FieldValue.Key, iMax))
													{
														HealthCheckerFeedback.LogTableError("ctakepr", SelectCommand, "Field 'ctakepr.ctk_cost' value '" + FieldValC.ToString() + "' is greater than the allowed maximum value '" + iMax.ToString() + "' that should be stored in the database field", "ctk_code", "Code", IsHeader);

														IsHeader = false;
													}
												}
											}

											break;

										// Columns without a case are ignored; every name added to
										// ValueFieldValues above has a case.
										default:
											break;
									}
								}
							}
						}

						// Reached whether the loop ended by cancellation or by running out of
						// rows.
						SelectCommand.Close();
						SelectCommand = null;
					}

					HealthCheckerFeedback.LogEndTime("DHC.Table.ctakepr,Summary,Invalid values");
				}

				// Both duplicate queries share this rule and a single start and end time pair.
				if (DoCheckRule(HealthCheckerRuleTypes.RuleCheckDuplicates))
				{
					HealthCheckerFeedback.LogStartTime("DHC.Table.ctakepr,Summary,Duplicates");

					// Cancellation is tested only before each query starts, not while its rows are
					// being read.
					if (!HealthCheckerFeedback.Result.ProcessCancelled && TableFields.Contains("ctk_code"))
					{
						HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

						// Only groups with more than one row come back, so each row read
						// represents one duplicated code.
						var SelectCommand = Database.GetDataReader("SELECT ctk_code, count(*) FROM ctakepr GROUP BY ctk_code HAVING count(*) > 1", "ctakepr", "");

						if (SelectCommand != null)
						{
							Int32 RecordCounter = 0;

							while (SelectCommand.Read())
							{
								// The first duplicate gets the header flag. Because RecordCounter
								// wraps to 0 after 100000 findings, the header flag is passed
								// again on the 100001st.
								HealthCheckerFeedback.LogTableError("ctakepr", SelectCommand, "Duplicate values '" + SelectCommand.GetExpression("ctk_code") + "' found in 'ctk_code'. This should be unique.", "ctk_code", "Code", (RecordCounter == 0));

								RecordCounter++;
								if (RecordCounter == 100000)
									RecordCounter = 0;
							}

							SelectCommand.Close();
							SelectCommand = null;
						}
					}

					// Skipped in pre-migration checks, in line with the blank-id test above, which
					// also ignores zero ids then.
					if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && TableFields.Contains("id"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

                        OleDbDataReader SelectCommand = Database.GetDataReader("SELECT id, count(*) FROM ctakepr GROUP BY id HAVING count(*) > 1", "ctakepr", "");

                        if (SelectCommand != null)
                        {
                            Int32 RecordCounter = 0;

                            while (SelectCommand.Read())
                            {
                                // Logged with id as the key column, whereas the code duplicates
                                // are logged with ctk_code.
                                HealthCheckerFeedback.LogTableError("ctakepr", SelectCommand, "Duplicate values '" + SelectCommand.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Unique ID", (RecordCounter == 0));

                                RecordCounter++;
                                if (RecordCounter == 100000)
                                    RecordCounter = 0;
                            }

                            SelectCommand.Close();
                            SelectCommand = null;
                        }
                    }
                    HealthCheckerFeedback.LogEndTime("DHC.Table.ctakepr,Summary,Duplicates");
				}
			}

			// Runs whether or not the table existed, closing the phase opened at the start.
			HealthCheckerFeedback.LogPhaseEnd();
		}
    }
}
