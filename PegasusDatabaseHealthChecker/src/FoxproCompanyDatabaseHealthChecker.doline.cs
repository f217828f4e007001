/*
 * Checks the doline table of a FoxPro company database and reports each problem through
 * HealthCheckerFeedback, as one member of the partial FoxproCompanyDatabaseHealthChecker class.
 * One pass over every row reads the chosen decimal columns to catch values the OLE DB provider
 * cannot convert, flags very old dates, and applies emptiness and range rules column by column.
 * Later passes run a grouped query for repeated id values and a series of left-join queries that
 * find rows whose foreign keys match no parent record. Each part runs only when DoCheckRule
 * enables its rule type and the columns it needs exist. The cancellation flag in
 * HealthCheckerFeedback.Result is tested before each row and before each later phase, and timing
 * entries bracket every part.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Linq;

using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
	internal partial class FoxproCompanyDatabaseHealthChecker : CoreHealthChecker
	{
#region doline
		/// <summary>
		/// Runs the doline checks in a fixed order: the row scan, then duplicates, then orphan
		/// queries. Nothing is returned; every finding goes to HealthCheckerFeedback. The method
		/// reads shared members of the class (Database, IsPreMigrationHealthCheck, VariantBlankDate
		/// and the cancellation flag) but never assigns them.
		/// </summary>
		private void ValidateTable_doline()
		{
			// Opens the phase for this table; the LogPhaseEnd call at the very end runs on every
			// path, including when the table is absent, so the two calls always pair up.
			HealthCheckerFeedback.LogPhaseStart("Table doline", "doline", "Order Lines");

			// An absent table is not reported as a problem; the method goes straight to closing
			// the phase.
			if (Database.DoesTableExist("doline"))
			{
				// Column names are fetched once and reused by every Contains test below, so a
				// column that this company's table lacks drops out of each check instead of being
				// read.
				string[] FieldNames = Database.GetAllFieldNames("doline", string.Empty);
				// Decimal columns to read back purely to see whether the provider can convert
				// their values. Each add repeats the InvalidValueDecimal rule test, so the list
				// stays empty when that rule is off.
				List<string> DecimalFields = new List<string>();
				// The same pattern repeats for each candidate column: the rule must be on and the
				// column must exist; order of the adds sets the order in which columns are read
				// within a row.
				if (DoCheckRule(HealthCheckerRuleTypes.InvalidValueDecimal) && FieldNames.Contains("id")) DecimalFields.Add("id");
				if (DoCheckRule(HealthCheckerRuleTypes.InvalidValueDecimal) && FieldNames.Contains("do_dlline")) DecimalFields.Add("do_dlline");
				if (DoCheckRule(HealthCheckerRuleTypes.InvalidValueDecimal) && FieldNames.Contains("do_duline")) DecimalFields.Add("do_duline");
				if (DoCheckRule(HealthCheckerRuleTypes.InvalidValueDecimal) && FieldNames.Contains("do_dcline")) DecimalFields.Add("do_dcline");
				if (DoCheckRule(HealthCheckerRuleTypes.InvalidValueDecimal) && FieldNames.Contains("do_reqqty")) DecimalFields.Add("do_reqqty");
				if (DoCheckRule(HealthCheckerRuleTypes.InvalidValueDecimal) && FieldNames.Contains("do_recqty")) DecimalFields.Add("do_recqty");
				if (DoCheckRule(HealthCheckerRuleTypes.InvalidValueDecimal) && FieldNames.Contains("do_invqty")) DecimalFields.Add("do_invqty");
				if (DoCheckRule(HealthCheckerRuleTypes.InvalidValueDecimal) && FieldNames.Contains("do_price")) DecimalFields.Add("do_price");
				if (DoCheckRule(HealthCheckerRuleTypes.InvalidValueDecimal) && FieldNames.Contains("do_value")) DecimalFields.Add("do_value");
				if (DoCheckRule(HealthCheckerRuleTypes.InvalidValueDecimal) && FieldNames.Contains("do_discp")) DecimalFields.Add("do_discp");
				if (DoCheckRule(HealthCheckerRuleTypes.InvalidValueDecimal) && FieldNames.Contains("do_discv")) DecimalFields.Add("do_discv");
				if (DoCheckRule(HealthCheckerRuleTypes.InvalidValueDecimal) && FieldNames.Contains("do_dplace")) DecimalFields.Add("do_dplace");
				if (DoCheckRule(HealthCheckerRuleTypes.InvalidValueDecimal) && FieldNames.Contains("do_sorecno")) DecimalFields.Add("do_sorecno");
				if (DoCheckRule(HealthCheckerRuleTypes.InvalidValueDecimal) && FieldNames.Contains("do_fundec")) DecimalFields.Add("do_fundec");
				if (DoCheckRule(HealthCheckerRuleTypes.InvalidValueDecimal) && FieldNames.Contains("do_jlineid")) DecimalFields.Add("do_jlineid");
				if (DoCheckRule(HealthCheckerRuleTypes.InvalidValueDecimal) && FieldNames.Contains("do_origlne")) DecimalFields.Add("do_origlne");
				// Date columns to screen for very old values, kept as reader ordinal plus name.
				// The ordinal is the index in FieldNames plus one because the scan query puts the
				// computed recno column first, shifting every table column right by one: a column
				// at index 3 in FieldNames is read at reader ordinal 4.
				List<KeyValuePair<int, string>> DateFields = new List<KeyValuePair<int, string>>();
				// GetArrayIndex is only called after Contains has succeeded, so the stored ordinal
				// always refers to a column that exists.
				if (DoCheckRule(HealthCheckerRuleTypes.InvalidValueDate) && FieldNames.Contains("datecreated")) DateFields.Add(new KeyValuePair<int, string>(FieldNames.GetArrayIndex("datecreated") + 1, "datecreated"));
				if (DoCheckRule(HealthCheckerRuleTypes.InvalidValueDate) && FieldNames.Contains("datemodified")) DateFields.Add(new KeyValuePair<int, string>(FieldNames.GetArrayIndex("datemodified") + 1, "datemodified"));
				if (DoCheckRule(HealthCheckerRuleTypes.InvalidValueDate) && FieldNames.Contains("do_reqdat")) DateFields.Add(new KeyValuePair<int, string>(FieldNames.GetArrayIndex("do_reqdat") + 1, "do_reqdat"));
				if (DoCheckRule(HealthCheckerRuleTypes.InvalidValueDate) && FieldNames.Contains("do_recdat")) DateFields.Add(new KeyValuePair<int, string>(FieldNames.GetArrayIndex("do_recdat") + 1, "do_recdat"));
				if (DoCheckRule(HealthCheckerRuleTypes.InvalidValueDate) && FieldNames.Contains("do_quodat")) DateFields.Add(new KeyValuePair<int, string>(FieldNames.GetArrayIndex("do_quodat") + 1, "do_quodat"));
				if (DoCheckRule(HealthCheckerRuleTypes.InvalidValueDate) && FieldNames.Contains("sq_crdate")) DateFields.Add(new KeyValuePair<int, string>(FieldNames.GetArrayIndex("sq_crdate") + 1, "sq_crdate"));
				if (DoCheckRule(HealthCheckerRuleTypes.InvalidValueDate) && FieldNames.Contains("sq_amdate")) DateFields.Add(new KeyValuePair<int, string>(FieldNames.GetArrayIndex("sq_amdate") + 1, "sq_amdate"));
				if (DoCheckRule(HealthCheckerRuleTypes.InvalidValueDate) && FieldNames.Contains("do_origdte")) DateFields.Add(new KeyValuePair<int, string>(FieldNames.GetArrayIndex("do_origdte") + 1, "do_origdte"));

				// Columns handled by the switch inside the scan, some with emptiness rules and
				// some with range rules, stored with the same plus-one ordinal. Unlike the two
				// lists above, entries are added without any rule test; each switch case tests its
				// own rule, so a column listed here is still visited even when all of its rules
				// are off.
				List<KeyValuePair<int, string>> EmptyFields = new List<KeyValuePair<int, string>>();
				if (FieldNames.Contains("id")) EmptyFields.Add(new KeyValuePair<int, string>(FieldNames.GetArrayIndex("id") + 1, "id"));
				if (FieldNames.Contains("datecreated")) EmptyFields.Add(new KeyValuePair<int, string>(FieldNames.GetArrayIndex("datecreated") + 1, "datecreated"));
				if (FieldNames.Contains("datemodified")) EmptyFields.Add(new KeyValuePair<int, string>(FieldNames.GetArrayIndex("datemodified") + 1, "datemodified"));
				if (FieldNames.Contains("state")) EmptyFields.Add(new KeyValuePair<int, string>(FieldNames.GetArrayIndex("state") + 1, "state"));
				if (FieldNames.Contains("do_dlline")) EmptyFields.Add(new KeyValuePair<int, string>(FieldNames.GetArrayIndex("do_dlline") + 1, "do_dlline"));
				if (FieldNames.Contains("do_duline")) EmptyFields.Add(new KeyValuePair<int, string>(FieldNames.GetArrayIndex("do_duline") + 1, "do_duline"));
				if (FieldNames.Contains("do_dcline")) EmptyFields.Add(new KeyValuePair<int, string>(FieldNames.GetArrayIndex("do_dcline") + 1, "do_dcline"));
				if (FieldNames.Contains("do_account")) EmptyFields.Add(new KeyValuePair<int, string>(FieldNames.GetArrayIndex("do_account") + 1, "do_account"));
				if (FieldNames.Contains("do_reqqty")) EmptyFields.Add(new KeyValuePair<int, string>(FieldNames.GetArrayIndex("do_reqqty") + 1, "do_reqqty"));
				if (FieldNames.Contains("do_recqty")) EmptyFields.Add(new KeyValuePair<int, string>(FieldNames.GetArrayIndex("do_recqty") + 1, "do_recqty"));
				if (FieldNames.Contains("do_invqty")) EmptyFields.Add(new KeyValuePair<int, string>(FieldNames.GetArrayIndex("do_invqty") + 1, "do_invqty"));
				if (FieldNames.Contains("do_price")) EmptyFields.Add(new KeyValuePair<int, string>(FieldNames.GetArrayIndex("do_price") + 1, "do_price"));
				if (FieldNames.Contains("do_value")) EmptyFields.Add(new KeyValuePair<int, string>(FieldNames.GetArrayIndex("do_value") + 1, "do_value"));
				if (FieldNames.Contains("do_discp")) EmptyFields.Add(new KeyValuePair<int, string>(FieldNames.GetArrayIndex("do_discp") + 1, "do_discp"));
				if (FieldNames.Contains("do_discv")) EmptyFields.Add(new KeyValuePair<int, string>(FieldNames.GetArrayIndex("do_discv") + 1, "do_discv"));
				if (FieldNames.Contains("do_dplace")) EmptyFields.Add(new KeyValuePair<int, string>(FieldNames.GetArrayIndex("do_dplace") + 1, "do_dplace"));
				if (FieldNames.Contains("sq_crdate")) EmptyFields.Add(new KeyValuePair<int, string>(FieldNames.GetArrayIndex("sq_crdate") + 1, "sq_crdate"));
				if (FieldNames.Contains("do_sorecno")) EmptyFields.Add(new KeyValuePair<int, string>(FieldNames.GetArrayIndex("do_sorecno") + 1, "do_sorecno"));
				if (FieldNames.Contains("do_fundec")) EmptyFields.Add(new KeyValuePair<int, string>(FieldNames.GetArrayIndex("do_fundec") + 1, "do_fundec"));
				if (FieldNames.Contains("do_origlne")) EmptyFields.Add(new KeyValuePair<int, string>(FieldNames.GetArrayIndex("do_origlne") + 1, "do_origlne"));

				// The scan runs when any of the three lists has an entry. Because the third list
				// ignores rules, the full table read happens whenever any of its columns exists,
				// even with every value rule disabled.
				if (decimal.Zero < DecimalFields.Count || decimal.Zero < DateFields.Count || decimal.Zero < EmptyFields.Count)
				{
					HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");

					// The timing label is started here and ended after the reader block, so a null
					// reader still produces a matching end entry.
					HealthCheckerFeedback.LogStartTime("DHC.Table.doline,Summary,Invalid values");
					// Reads every row of doline with the RecNo() record number as the first
					// column, which is the source of the plus-one ordinal shift used by the date
					// and switch checks. A null reader skips the scan entirely.
					OleDbDataReader Reader = Database.GetDataReader("SELECT RecNo() as recno, * FROM doline", "doline", string.Empty);
					if (Reader != null)
					{
						// RecordCounter and BatchCounter only drive progress messages. IsFirstRow
						// starts true, is passed with each decimal, emptiness and range log call,
						// and is cleared after the first such issue, so it stays false for the
						// rest of the scan.
						int RecordCounter = 0;
						bool IsFirstRow = true;
						int BatchCounter = 0;
						string ErrorFieldContent = string.Empty;
						// Cancellation is tested before each row is read, so a cancelled run
						// finishes the current row and then falls through to close the reader.
						while (!HealthCheckerFeedback.Result.ProcessCancelled && Reader.Read())
						{
							// Rebuilt for each row: it gathers columns whose read failed with
							// InvalidOperationException so the switch further down does not read
							// them again for the same row.
							List<string> DecimalFieldsWithOverflow = new List<string>();

							foreach (string FieldName in DecimalFields)
							{
								try
								{
									// The value is read and turned into text only to provoke a
									// conversion failure; the text itself is never examined.
									ErrorFieldContent = Reader[FieldName].ToString();
								}
								catch (System.InvalidOperationException ex)
								{
									// sometimes it is possible to read a value from a decimal field and the reader then throws a invalid operation exception when reading
									// the exception makes it difficult to handle validation so the field is skipped in these instances because the only way to get round
									// it is to throw exceptions which should not be necessary
									if (ex.Message.StartsWith("The provider could not determine the Decimal value"))
										HealthCheckerFeedback.LogTableError("doline", Reader, "Cannot read value from 'doline." + FieldName + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Unique ID", IsFirstRow); // do not auto-repair, data loss !
									else
										HealthCheckerFeedback.LogTableError("doline", Reader, "Cannot read value from 'doline." + FieldName + "'. Reason: " + ex.Message + ".", "id", "Unique ID", IsFirstRow);

									// Only this exception path marks the column as unreadable for
									// the rest of the row; a failure caught by the general handler
									// below leaves the column in play for the switch.
									DecimalFieldsWithOverflow.Add(FieldName);
									IsFirstRow = false;
								}
								catch (Exception ex)
								{
									// Any other read failure is logged with its own message and
									// the loop moves on to the next column instead of ending the
									// scan.
									HealthCheckerFeedback.LogTableError("doline", Reader, "Cannot read value from 'doline." + FieldName + "'. Reason: " + ex.Message + ".", "id", "Unique ID", IsFirstRow);
									IsFirstRow = false;
								}

								// The counter rises once per decimal column read inside this loop;
								// with all 16 decimal columns present, 100000 is reached about
								// every 6250 rows, and BatchCounter then numbers the messages 1,
								// 2, 3 and so on.
								RecordCounter++;
								if (RecordCounter == 100000)
								{
									BatchCounter++;
									HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", BatchCounter));
									RecordCounter = 0;
								}
							}

							// Each listed date is checked in every row regardless of posting
							// state; dates in 1899 or later pass without comment.
							foreach (KeyValuePair<int, string> Field in DateFields)
							{
								// The null test comes first because GetDateTime cannot read a
								// database null. The value is read a second time below only for
								// rows already known to be old.
								if (!(Reader.IsDBNull(Field.Key)) && (Reader.GetDateTime(Field.Key).Year < 1899))
								{
									DateTime BadDateValue = Reader.GetDateTime(Field.Key);

									// Years before 1753 are errors and years 1753 to 1898 are
									// warnings: a value in 1700 logs an error, one in 1850 a
									// warning, one in 1950 nothing. These calls pass true as the
									// first-entry flag and leave IsFirstRow unchanged.
									if (BadDateValue.Year < 1753)
										HealthCheckerFeedback.LogTableError("doline", Reader, "Invalid date '" + BadDateValue.ToString("dd/MM/yyyy") + "' in field '" + Field.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
									else
										HealthCheckerFeedback.LogTableWarning("doline", Reader, "Suspect date '" + BadDateValue.ToString("dd/MM/yyyy") + "' in field '" + Field.Value + "'. Very old date encountered.", "id", "Unique ID", true);
								}
							}

							// A state of 2 marks an unposted record, and the emptiness cases below
							// downgrade their findings to warnings for such rows. The Contains
							// test short-circuits, so a table without a state column is never read
							// for it and every row counts as posted.
							bool RecordIsUnposted = FieldNames.Contains("state") && Reader["state"].ToString() == "2"; // unposted
							foreach (KeyValuePair<int, string> Field in EmptyFields)
							{
								// Skips a column whose earlier read already failed in this row,
								// which avoids a second exception from the same value; range
								// columns with a failed read are therefore unchecked for that row.
								if (DecimalFieldsWithOverflow.Contains(Field.Value)) continue;

								// Emptiness cases (id, the creation and modification dates, state,
								// do_account and sq_crdate) log unposted rows as warnings and
								// others as errors; range cases log regardless of posting state.
								switch (Field.Value)
								{
									case "id":
										if (DoCheckRule(HealthCheckerRuleTypes.ValueIsEmpty))
										{
											// A null id is always empty; a zero id counts as empty
											// only outside a pre-migration check, so a
											// pre-migration run accepts 0 here.
											if (Reader.IsDBNull(Field.Key) || (Reader.GetDecimalSafe(Field.Key) == decimal.Zero && !IsPreMigrationHealthCheck))
											{
												if (RecordIsUnposted)
													HealthCheckerFeedback.LogTableWarning("doline", Reader, "Field 'doline.id' value is empty but should have a value", "id", "Unique ID", IsFirstRow);
												else
													HealthCheckerFeedback.LogTableError("doline", Reader, "Field 'doline.id' value is empty but should have a value", "id", "Unique ID", IsFirstRow);

												// Any logged emptiness issue clears the first-entry
												// flag, whether it was a warning or an error.
												IsFirstRow = false;
											}
										}
										break;

									case "datecreated":
										if (DoCheckRule(HealthCheckerRuleTypes.ValueIsEmpty))
										{
											// A date equal to VariantBlankDate is treated the same
											// as a null one; null is tested first because
											// GetDateTime cannot read it.
											if (Reader.IsDBNull(Field.Key) || Reader.GetDateTime(Field.Key) == VariantBlankDate)
											{
												if (RecordIsUnposted)
													HealthCheckerFeedback.LogTableWarning("doline", Reader, "Field 'doline.datecreated' value is empty but should have a value", "id", "Unique ID", IsFirstRow);
												else
													HealthCheckerFeedback.LogTableError("doline", Reader, "Field 'doline.datecreated' value is empty but should have a value", "id", "Unique ID", IsFirstRow);

												IsFirstRow = false;
											}
										}
										break;

									case "datemodified":
										if (DoCheckRule(HealthCheckerRuleTypes.ValueIsEmpty))
										{
											// Same blank-or-null rule as datecreated, applied to
											// the modification date.
											if (Reader.IsDBNull(Field.Key) || Reader.GetDateTime(Field.Key) == VariantBlankDate)
											{
												if (RecordIsUnposted)
													HealthCheckerFeedback.LogTableWarning("doline", Reader, "Field 'doline.datemodified' value is empty but should have a value", "id", "Unique ID", IsFirstRow);
												else
													HealthCheckerFeedback.LogTableError("doline", Reader, "Field 'doline.datemodified' value is empty but should have a value", "id", "Unique ID", IsFirstRow);

												IsFirstRow = false;
											}
										}
										break;

									case "state":
										if (DoCheckRule(HealthCheckerRuleTypes.ValueIsEmpty))
										{
											// A null or zero state counts as empty; the value is
											// read through GetInt16Safe at the column ordinal
											// rather than by name.
											if (Reader.IsDBNull(Field.Key) || Reader.GetInt16Safe(Field.Key) == 0)
											{
												if (RecordIsUnposted)
													HealthCheckerFeedback.LogTableWarning("doline", Reader, "Field 'doline.state' value is empty but should have a value", "id", "Unique ID", IsFirstRow);
												else
													HealthCheckerFeedback.LogTableError("doline", Reader, "Field 'doline.state' value is empty but should have a value", "id", "Unique ID", IsFirstRow);

												IsFirstRow = false;
											}
										}
										break;

									// Range rule for do_dlline: values below -999999 or above
									// 9999999 are errors. For example -1000000 fails the minimum,
									// 10000000 fails the maximum, and 9999999 passes.
									case "do_dlline":
										if (DoCheckRule(HealthCheckerRuleTypes.InvalidValueSmaller))
										{
											if (!Reader.IsDBNull(Field.Key))
											{
												// FieldValue feeds the zero test and the message
												// text, while the bound comparison itself is made by
												// FieldValueIsLess on the reader at the column
												// ordinal.
												decimal FieldValue = Reader.GetDecimalSafe(Field.Key);

												decimal MinimumAllowedValue = -999999;
												// A zero value skips the test altogether, so zero is
												// never reported against any bound in this switch.
												if (FieldValue != 0 && Reader.FieldValueIsLess(Field.Key, MinimumAllowedValue))
												{
													HealthCheckerFeedback.LogTableError("doline", Reader, "Field 'doline.do_dlline' value '" + FieldValue.ToString() + "' is less than the allowed minimum value '" + MinimumAllowedValue.ToString() + "' that should be stored in the database field", "id", "Unique ID", IsFirstRow); // no repair, data loss

													IsFirstRow = false;
												}
											}
										}
										// The maximum test reads the value again independently, so
										// either bound test can be switched off by its own rule.
										if (DoCheckRule(HealthCheckerRuleTypes.InvalidValueGreater))
										{
											if (!Reader.IsDBNull(Field.Key))
											{
												decimal FieldValue = Reader.GetDecimalSafe(Field.Key);
												decimal MaximumAllowedValue = 9999999;
												if (FieldValue != 0 && Reader.FieldValueIsGreater(Field.Key, MaximumAllowedValue))
												{
													HealthCheckerFeedback.LogTableError("doline", Reader, "Field 'doline.do_dlline' value '" + FieldValue.ToString() + "' is greater than the allowed maximum value '" + MaximumAllowedValue.ToString() + "' that should be stored in the database field", "id", "Unique ID", IsFirstRow); // no repair, data loss

													IsFirstRow = false;
												}
											}
										}
										break;

									// Same bounds as do_dlline: below -999999 or above 9999999 is
									// an error.
									case "do_duline":
										if (DoCheckRule(HealthCheckerRuleTypes.InvalidValueSmaller))
										{
											if (!Reader.IsDBNull(Field.Key))
											{
												decimal FieldValue = Reader.GetDecimalSafe(Field.Key);

												decimal MinimumAllowedValue = -999999;
												if (FieldValue != 0 && Reader.FieldValueIsLess(Field.Key, MinimumAllowedValue))
												{
													HealthCheckerFeedback.LogTableError("doline", Reader, "Field 'doline.do_duline' value '" + FieldValue.ToString() + "' is less than the allowed minimum value '" + MinimumAllowedValue.ToString() + "' that should be stored in the database field", "id", "Unique ID", IsFirstRow); // no repair, data loss

													IsFirstRow = false;
												}
											}
										}
										if (DoCheckRule(HealthCheckerRuleTypes.InvalidValueGreater))
										{
											if (!Reader.IsDBNull(Field.Key))
											{
												decimal FieldValue = Reader.GetDecimalSafe(Field.Key);
												decimal MaximumAllowedValue = 9999999;
												if (FieldValue != 0 && Reader.FieldValueIsGreater(Field.Key, MaximumAllowedValue))
												{
													HealthCheckerFeedback.LogTableError("doline", Reader, "Field 'doline.do_duline' value '" + FieldValue.ToString() + "' is greater than the allowed maximum value '" + MaximumAllowedValue.ToString() + "' that should be stored in the database field", "id", "Unique ID", IsFirstRow); // no repair, data loss

													IsFirstRow = false;
												}
											}
										}
										break;

									// Same bounds as do_dlline: below -999999 or above 9999999 is
									// an error.
									case "do_dcline":
										if (DoCheckRule(HealthCheckerRuleTypes.InvalidValueSmaller))
										{
											if (!Reader.IsDBNull(Field.Key))
											{
												decimal FieldValue = Reader.GetDecimalSafe(Field.Key);

												decimal MinimumAllowedValue = -999999;
												if (FieldValue != 0 && Reader.FieldValueIsLess(Field.Key, MinimumAllowedValue))
												{
													HealthCheckerFeedback.LogTableError("doline", Reader, "Field 'doline.do_dcline' value '" + FieldValue.ToString() + "' is less than the allowed minimum value '" + MinimumAllowedValue.ToString() + "' that should be stored in the database field", "id", "Unique ID", IsFirstRow); // no repair, data loss

													IsFirstRow = false;
												}
											}
										}
										if (DoCheckRule(HealthCheckerRuleTypes.InvalidValueGreater))
										{
											if (!Reader.IsDBNull(Field.Key))
											{
												decimal FieldValue = Reader.GetDecimalSafe(Field.Key);
												decimal MaximumAllowedValue = 9999999;
												if (FieldValue != 0 && Reader.FieldValueIsGreater(Field.Key, MaximumAllowedValue))
												{
													HealthCheckerFeedback.LogTableError("doline", Reader, "Field 'doline.do_dcline' value '" + FieldValue.ToString() + "' is greater than the allowed maximum value '" + MaximumAllowedValue.ToString() + "' that should be stored in the database field", "id", "Unique ID", IsFirstRow); // no repair, data loss

													IsFirstRow = false;
												}
											}
										}
										break;

									// do_account is a character key: a null or a GetStringSafe
									// result equal to an empty string counts as empty.
									case "do_account":
										if (DoCheckRule(HealthCheckerRuleTypes.ValueIsEmpty))
										{
											if (Reader.IsDBNull(Field.Key) || Reader.GetStringSafe(Field.Key) == string.Empty)
											{
												if (RecordIsUnposted)
													HealthCheckerFeedback.LogTableWarning("doline", Reader, "Field 'doline.do_account' value is empty but should have a value", "id", "Unique ID", IsFirstRow);
												else
													HealthCheckerFeedback.LogTableError("doline", Reader, "Field 'doline.do_account' value is empty but should have a value", "id", "Unique ID", IsFirstRow);

												IsFirstRow = false;
											}
										}
										break;

									// Quantity columns get wider bounds, -99999999 to 999999999; a
									// value of 1000000000 would be logged as above the maximum.
									case "do_reqqty":
										if (DoCheckRule(HealthCheckerRuleTypes.InvalidValueSmaller))
										{
											if (!Reader.IsDBNull(Field.Key))
											{
												decimal FieldValue = Reader.GetDecimalSafe(Field.Key);

                                                decimal MinimumAllowedValue = -99999999;
												if (FieldValue != 0 && Reader.FieldValueIsLess(Field.Key, MinimumAllowedValue))
												{
													HealthCheckerFeedback.LogTableError("doline", Reader, "Field 'doline.do_reqqty' value '" + FieldValue.ToString() + "' is less than the allowed minimum value '" + MinimumAllowedValue.ToString() + "' that should be stored in the database field", "id", "Unique ID", IsFirstRow); // no repair, data loss

													IsFirstRow = false;
												}
											}
										}
										if (DoCheckRule(HealthCheckerRuleTypes.InvalidValueGreater))
										{
											if (!Reader.IsDBNull(Field.Key))
											{
												decimal FieldValue = Reader.GetDecimalSafe(Field.Key);
												decimal MaximumAllowedValue = 999999999;
												if (FieldValue != 0 && Reader.FieldValueIsGreater(Field.Key, MaximumAllowedValue))
												{
													HealthCheckerFeedback.LogTableError("doline", Reader, "Field 'doline.do_reqqty' value '" + FieldValue.ToString() + "' is greater than the allowed maximum value '" + MaximumAllowedValue.ToString() + "' that should be stored in the database field", "id", "Unique ID", IsFirstRow); // no repair, data loss

													IsFirstRow = false;
												}
											}
										}
										break;

									// Same quantity bounds as do_reqqty: -99999999 to 999999999.
									case "do_recqty":
										if (DoCheckRule(HealthCheckerRuleTypes.InvalidValueSmaller))
										{
											if (!Reader.IsDBNull(Field.Key))
											{
												decimal FieldValue = Reader.GetDecimalSafe(Field.Key);

												decimal MinimumAllowedValue = -99999999;
												if (FieldValue != 0 && Reader.FieldValueIsLess(Field.Key, MinimumAllowedValue))
												{
													HealthCheckerFeedback.LogTableError("doline", Reader, "Field 'doline.do_recqty' value '" + FieldValue.ToString() + "' is less than the allowed minimum value '" + MinimumAllowedValue.ToString() + "' that should be stored in the database field", "id", "Unique ID", IsFirstRow); // no repair, data loss

													IsFirstRow = false;
												}
											}
										}
										if (DoCheckRule(HealthCheckerRuleTypes.InvalidValueGreater))
										{
											if (!Reader.IsDBNull(Field.Key))
											{
												decimal FieldValue = Reader.GetDecimalSafe(Field.Key);
												decimal MaximumAllowedValue = 999999999;
												if (FieldValue != 0 && Reader.FieldValueIsGreater(Field.Key, MaximumAllowedValue))
												{
													HealthCheckerFeedback.LogTableError("doline", Reader, "Field 'doline.do_recqty' value '" + FieldValue.ToString() + "' is greater than the allowed maximum value '" + MaximumAllowedValue.ToString() + "' that should be stored in the database field", "id", "Unique ID", IsFirstRow); // no repair, data loss

													IsFirstRow = false;
												}
											}
										}
										break;

									// Same quantity bounds as do_reqqty: -99999999 to 999999999.
									case "do_invqty":
										if (DoCheckRule(HealthCheckerRuleTypes.InvalidValueSmaller))
										{
											if (!Reader.IsDBNull(Field.Key))
											{
												decimal FieldValue = Reader.GetDecimalSafe(Field.Key);

                                                decimal MinimumAllowedValue = -99999999;
												if (FieldValue != 0 && Reader.FieldValueIsLess(Field.Key, MinimumAllowedValue))
												{
													HealthCheckerFeedback.LogTableError("doline", Reader, "Field 'doline.do_invqty' value '" + FieldValue.ToString() + "' is less than the allowed minimum value '" + MinimumAllowedValue.ToString() + "' that should be stored in the database field", "id", "Unique ID", IsFirstRow); // no repair, data loss

													IsFirstRow = false;
												}
											}
										}
										if (DoCheckRule(HealthCheckerRuleTypes.InvalidValueGreater))
										{
											if (!Reader.IsDBNull(Field.Key))
											{
												decimal FieldValue = Reader.GetDecimalSafe(Field.Key);
												decimal MaximumAllowedValue = 999999999;
												if (FieldValue != 0 && Reader.FieldValueIsGreater(Field.Key, MaximumAllowedValue))
												{
													HealthCheckerFeedback.LogTableError("doline", Reader, "Field 'doline.do_invqty' value '" + FieldValue.ToString() + "' is greater than the allowed maximum value '" + MaximumAllowedValue.ToString() + "' that should be stored in the database field", "id", "Unique ID", IsFirstRow); // no repair, data loss

													IsFirstRow = false;
												}
											}
										}
										break;

									// Money columns allow -99999999999 to 999999999999; for
									// example 1000000000000 exceeds the maximum.
									case "do_price":
										if (DoCheckRule(HealthCheckerRuleTypes.InvalidValueSmaller))
										{
											if (!Reader.IsDBNull(Field.Key))
											{
												decimal FieldValue = Reader.GetDecimalSafe(Field.Key);

                                                decimal MinimumAllowedValue = -99999999999;
												if (FieldValue != 0 && Reader.FieldValueIsLess(Field.Key, MinimumAllowedValue))
												{
													HealthCheckerFeedback.LogTableError("doline", Reader, "Field 'doline.do_price' value '" + FieldValue.ToString() + "' is less than the allowed minimum value '" + MinimumAllowedValue.ToString() + "' that should be stored in the database field", "id", "Unique ID", IsFirstRow); // no repair, data loss

													IsFirstRow = false;
												}
											}
										}
										if (DoCheckRule(HealthCheckerRuleTypes.InvalidValueGreater))
										{
											if (!Reader.IsDBNull(Field.Key))
											{
												decimal FieldValue = Reader.GetDecimalSafe(Field.Key);
												decimal MaximumAllowedValue = 999999999999;
												if (FieldValue != 0 && Reader.FieldValueIsGreater(Field.Key, MaximumAllowedValue))
												{
													HealthCheckerFeedback.LogTableError("doline", Reader, "Field 'doline.do_price' value '" + FieldValue.ToString() + "' is greater than the allowed maximum value '" + MaximumAllowedValue.ToString() + "' that should be stored in the database field", "id", "Unique ID", IsFirstRow); // no repair, data loss

													IsFirstRow = false;
												}
											}
										}
										break;

									// Same bounds as do_price: -99999999999 to 999999999999.
									case "do_value":
										if (DoCheckRule(HealthCheckerRuleTypes.InvalidValueSmaller))
										{
											if (!Reader.IsDBNull(Field.Key))
											{
												decimal FieldValue = Reader.GetDecimalSafe(Field.Key);

                                                decimal MinimumAllowedValue = -99999999999;
												if (FieldValue != 0 && Reader.FieldValueIsLess(Field.Key, MinimumAllowedValue))
												{
													HealthCheckerFeedback.LogTableError("doline", Reader, "Field 'doline.do_value' value '" + FieldValue.ToString() + "' is less than the allowed minimum value '" + MinimumAllowedValue.ToString() + "' that should be stored in the database field", "id", "Unique ID", IsFirstRow); // no repair, data loss

													IsFirstRow = false;
												}
											}
										}
										if (DoCheckRule(HealthCheckerRuleTypes.InvalidValueGreater))
										{
											if (!Reader.IsDBNull(Field.Key))
											{
												decimal FieldValue = Reader.GetDecimalSafe(Field.Key);
												decimal MaximumAllowedValue = 999999999999;
												if (FieldValue != 0 && Reader.FieldValueIsGreater(Field.Key, MaximumAllowedValue))
												{
													HealthCheckerFeedback.LogTableError("doline", Reader, "Field 'doline.do_value' value '" + FieldValue.ToString() + "' is greater than the allowed maximum value '" + MaximumAllowedValue.ToString() + "' that should be stored in the database field", "id", "Unique ID", IsFirstRow); // no repair, data loss

													IsFirstRow = false;
												}
											}
										}
										break;

									// Values outside -9999 to 99999 produce warnings rather than
									// errors here, and the message speaks of expected rather than
									// allowed limits; for example 100000 is warned as above the
									// maximum and -10000 as below the minimum.
									case "do_discp":
										if (DoCheckRule(HealthCheckerRuleTypes.InvalidValueSmaller))
										{
											if (!Reader.IsDBNull(Field.Key))
											{
												decimal FieldValue = Reader.GetDecimalSafe(Field.Key);

                                                decimal MinimumAllowedValue = -9999;
												if (FieldValue != 0 && Reader.FieldValueIsLess(Field.Key, MinimumAllowedValue))
												{
													HealthCheckerFeedback.LogTableWarning("doline", Reader, "Field 'doline.do_discp' value '" + FieldValue.ToString() + "' is less than the expected minimum value '" + MinimumAllowedValue.ToString() + "' for this field", "id", "Unique ID", IsFirstRow); // no repair, data loss

													IsFirstRow = false;
												}
											}
										}
										if (DoCheckRule(HealthCheckerRuleTypes.InvalidValueGreater))
										{
											if (!Reader.IsDBNull(Field.Key))
											{
												decimal FieldValue = Reader.GetDecimalSafe(Field.Key);
												decimal MaximumAllowedValue = 99999;
												if (FieldValue != 0 && Reader.FieldValueIsGreater(Field.Key, MaximumAllowedValue))
												{
													HealthCheckerFeedback.LogTableWarning("doline", Reader, "Field 'doline.do_discp' value '" + FieldValue.ToString() + "' is greater than the expected maximum value '" + MaximumAllowedValue.ToString() + "' for this field", "id", "Unique ID", IsFirstRow); // no repair, data loss 

													IsFirstRow = false;
												}
											}
										}
										break;

									// Same bounds as do_price, reported as errors: -99999999999 to
									// 999999999999.
									case "do_discv":
										if (DoCheckRule(HealthCheckerRuleTypes.InvalidValueSmaller))
										{
											if (!Reader.IsDBNull(Field.Key))
											{
												decimal FieldValue = Reader.GetDecimalSafe(Field.Key);

												decimal MinimumAllowedValue = -99999999999;
												if (FieldValue != 0 && Reader.FieldValueIsLess(Field.Key, MinimumAllowedValue))
												{
													HealthCheckerFeedback.LogTableError("doline", Reader, "Field 'doline.do_discv' value '" + FieldValue.ToString() + "' is less than the allowed minimum value '" + MinimumAllowedValue.ToString() + "' that should be stored in the database field", "id", "Unique ID", IsFirstRow); // no repair, data loss

													IsFirstRow = false;
												}
											}
										}
										if (DoCheckRule(HealthCheckerRuleTypes.InvalidValueGreater))
										{
											if (!Reader.IsDBNull(Field.Key))
											{
												decimal FieldValue = Reader.GetDecimalSafe(Field.Key);
												decimal MaximumAllowedValue = 999999999999;
												if (FieldValue != 0 && Reader.FieldValueIsGreater(Field.Key, MaximumAllowedValue))
												{
													HealthCheckerFeedback.LogTableError("doline", Reader, "Field 'doline.do_discv' value '" + FieldValue.ToString() + "' is greater than the allowed maximum value '" + MaximumAllowedValue.ToString() + "' that should be stored in the database field", "id", "Unique ID", IsFirstRow); // no repair, data loss

													IsFirstRow = false;
												}
											}
										}
										break;

									// Allowed range 0 to 9. Because zero skips the tests, the
									// minimum check fires only for negative values such as -1, and
									// 10 exceeds the maximum.
									case "do_dplace":
										if (DoCheckRule(HealthCheckerRuleTypes.InvalidValueSmaller))
										{
											if (!Reader.IsDBNull(Field.Key))
											{
												decimal FieldValue = Reader.GetDecimalSafe(Field.Key);

                                                decimal MinimumAllowedValue = 0;
												if (FieldValue != 0 && Reader.FieldValueIsLess(Field.Key, MinimumAllowedValue))
												{
													HealthCheckerFeedback.LogTableError("doline", Reader, "Field 'doline.do_dplace' value '" + FieldValue.ToString() + "' is less than the allowed minimum value '" + MinimumAllowedValue.ToString() + "' that should be stored in the database field", "id", "Unique ID", IsFirstRow); // no repair, data loss

													IsFirstRow = false;
												}
											}
										}
										if (DoCheckRule(HealthCheckerRuleTypes.InvalidValueGreater))
										{
											if (!Reader.IsDBNull(Field.Key))
											{
												decimal FieldValue = Reader.GetDecimalSafe(Field.Key);
												decimal MaximumAllowedValue = 9;
												if (FieldValue != 0 && Reader.FieldValueIsGreater(Field.Key, MaximumAllowedValue))
												{
													HealthCheckerFeedback.LogTableError("doline", Reader, "Field 'doline.do_dplace' value '" + FieldValue.ToString() + "' is greater than the allowed maximum value '" + MaximumAllowedValue.ToString() + "' that should be stored in the database field", "id", "Unique ID", IsFirstRow); // no repair, data loss

													IsFirstRow = false;
												}
											}
										}
										break;

									// Same blank-or-null date rule as datecreated, with unposted
									// rows reported as warnings.
									case "sq_crdate":
										if (DoCheckRule(HealthCheckerRuleTypes.ValueIsEmpty))
										{
											if (Reader.IsDBNull(Field.Key) || Reader.GetDateTime(Field.Key) == VariantBlankDate)
											{
												if (RecordIsUnposted)
													HealthCheckerFeedback.LogTableWarning("doline", Reader, "Field 'doline.sq_crdate' value is empty but should have a value", "id", "Unique ID", IsFirstRow);
												else
													HealthCheckerFeedback.LogTableError("doline", Reader, "Field 'doline.sq_crdate' value is empty but should have a value", "id", "Unique ID", IsFirstRow);

												IsFirstRow = false;
											}
										}
										break;

									// Bounds -999999 to 9999999, reported as errors.
									case "do_sorecno":
										if (DoCheckRule(HealthCheckerRuleTypes.InvalidValueSmaller))
										{
											if (!Reader.IsDBNull(Field.Key))
											{
												decimal FieldValue = Reader.GetDecimalSafe(Field.Key);

                                                decimal MinimumAllowedValue = -999999;
												if (FieldValue != 0 && Reader.FieldValueIsLess(Field.Key, MinimumAllowedValue))
												{
													HealthCheckerFeedback.LogTableError("doline", Reader, "Field 'doline.do_sorecno' value '" + FieldValue.ToString() + "' is less than the allowed minimum value '" + MinimumAllowedValue.ToString() + "' that should be stored in the database field", "id", "Unique ID", IsFirstRow); // no repair, data loss

													IsFirstRow = false;
												}
											}
										}
										if (DoCheckRule(HealthCheckerRuleTypes.InvalidValueGreater))
										{
											if (!Reader.IsDBNull(Field.Key))
											{
												decimal FieldValue = Reader.GetDecimalSafe(Field.Key);
												decimal MaximumAllowedValue = 9999999;
												if (FieldValue != 0 && Reader.FieldValueIsGreater(Field.Key, MaximumAllowedValue))
												{
													HealthCheckerFeedback.LogTableError("doline", Reader, "Field 'doline.do_sorecno' value '" + FieldValue.ToString() + "' is greater than the allowed maximum value '" + MaximumAllowedValue.ToString() + "' that should be stored in the database field", "id", "Unique ID", IsFirstRow); // no repair, data loss

													IsFirstRow = false;
												}
											}
										}
										break;

									// Allowed range 0 to 9, like do_dplace; any negative value
									// fails the minimum and 10 or more fails the maximum.
									case "do_fundec":
										if (DoCheckRule(HealthCheckerRuleTypes.InvalidValueSmaller))
										{
											if (!Reader.IsDBNull(Field.Key))
											{
												decimal FieldValue = Reader.GetDecimalSafe(Field.Key);

                                                decimal MinimumAllowedValue = 0;
												if (FieldValue != 0 && Reader.FieldValueIsLess(Field.Key, MinimumAllowedValue))
												{
													HealthCheckerFeedback.LogTableError("doline", Reader, "Field 'doline.do_fundec' value '" + FieldValue.ToString() + "' is less than the allowed minimum value '" + MinimumAllowedValue.ToString() + "' that should be stored in the database field", "id", "Unique ID", IsFirstRow); // no repair, data loss

													IsFirstRow = false;
												}
											}
										}
										if (DoCheckRule(HealthCheckerRuleTypes.InvalidValueGreater))
										{
											if (!Reader.IsDBNull(Field.Key))
											{
												decimal FieldValue = Reader.GetDecimalSafe(Field.Key);
												decimal MaximumAllowedValue = 9;
												if (FieldValue != 0 && Reader.FieldValueIsGreater(Field.Key, MaximumAllowedValue))
												{
													HealthCheckerFeedback.LogTableError("doline", Reader, "Field 'doline.do_fundec' value '" + FieldValue.ToString() + "' is greater than the allowed maximum value '" + MaximumAllowedValue.ToString() + "' that should be stored in the database field", "id", "Unique ID", IsFirstRow); // no repair, data loss

													IsFirstRow = false;
												}
											}
										}
										break;

									// Bounds -999999 to 9999999, reported as errors.
									case "do_origlne":
										if (DoCheckRule(HealthCheckerRuleTypes.InvalidValueSmaller))
										{
											if (!Reader.IsDBNull(Field.Key))
											{
												decimal FieldValue = Reader.GetDecimalSafe(Field.Key);

                                                decimal MinimumAllowedValue = -999999;
												if (FieldValue != 0 && Reader.FieldValueIsLess(Field.Key, MinimumAllowedValue))
												{
													HealthCheckerFeedback.LogTableError("doline", Reader, "Field 'doline.do_origlne' value '" + FieldValue.ToString() + "' is less than the allowed minimum value '" + MinimumAllowedValue.ToString() + "' that should be stored in the database field", "id", "Unique ID", IsFirstRow); // no repair, data loss

													IsFirstRow = false;
												}
											}
										}
										if (DoCheckRule(HealthCheckerRuleTypes.InvalidValueGreater))
										{
											if (!Reader.IsDBNull(Field.Key))
											{
												decimal FieldValue = Reader.GetDecimalSafe(Field.Key);
												decimal MaximumAllowedValue = 9999999;
												if (FieldValue != 0 && Reader.FieldValueIsGreater(Field.Key, MaximumAllowedValue))
												{
													HealthCheckerFeedback.LogTableError("doline", Reader, "Field 'doline.do_origlne' value '" + FieldValue.ToString() + "' is greater than the allowed maximum value '" + MaximumAllowedValue.ToString() + "' that should be stored in the database field", "id", "Unique ID", IsFirstRow); // no repair, data loss

													IsFirstRow = false;
												}
											}
										}
										break;

								} // switch (Field.Value)
							} // foreach (KeyValuePair<int, string> Field in EmptyFields)
						} // while (!HealthCheckerFeedback.Result.ProcessCancelled && Reader.Read())

						// Closing the reader ends the full-table scan before the duplicate and
						// orphan phases open their own readers.
						Reader.Close();
						Reader = null;
					} // if (Reader != null)
					// Logged even when the reader was null or the run was cancelled, so the scan's
					// start entry always has an end entry.
					HealthCheckerFeedback.LogEndTime("DHC.Table.doline,Summary,Invalid values");
				} // if (decimal.Zero < DecimalFields.Count || decimal.Zero < DateFields.Count || decimal.Zero < EmptyFields.Count)

				//
				// duplicate values
				//
				if (DoCheckRule(HealthCheckerRuleTypes.DuplicateValues))
				{
					// The duplicate timing pair is logged whenever the rule is on, even when the
					// inner check is skipped for cancellation, pre-migration mode or a missing id
					// column.
					HealthCheckerFeedback.LogStartTime("DHC.Table.doline,Summary,Duplicates");
					if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && FieldNames.Contains("id"))
					{				// for now limit to id
						HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
						// Returns one row per id value that occurs more than once; each such row
						// becomes one error, so an id present three times is reported once, not
						// three times.
						OleDbDataReader DuplicateValuesReader = Database.GetDataReader("SELECT id, count(*) FROM doline GROUP BY id HAVING count(*) > 1", "doline", string.Empty);
						// A null reader leaves this phase with only its timing entries.
						if (DuplicateValuesReader != null)
						{
							int RecordCounter = 0;
							while (DuplicateValuesReader.Read())
							{
								// The first-entry flag is true for the first duplicate and again
								// after every 100000 reported, because the counter restarts at
								// that point.
								HealthCheckerFeedback.LogTableError("doline", DuplicateValuesReader, "Duplicate values '" + DuplicateValuesReader.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Unique ID", (RecordCounter == 0));
								RecordCounter++;
								if (RecordCounter == 100000) RecordCounter = 0;
							}
							DuplicateValuesReader.Close();
							DuplicateValuesReader = null;
						}
					}
					HealthCheckerFeedback.LogEndTime("DHC.Table.doline,Summary,Duplicates");
				}

				// Each block below left-joins doline to a parent table and keeps only child rows
				// whose key is non-blank (non-zero for the numeric key) yet matched nothing, that
				// is, orphans. A block needs the child key column in doline and the parent key
				// column in the parent table, and it rechecks cancellation before it starts; once
				// an orphan query is running it reads to the end.
				if (DoCheckRule(HealthCheckerRuleTypes.ReferentialIntegrity))
				{
					//
					// currency
					//
					if (!HealthCheckerFeedback.Result.ProcessCancelled && FieldNames.Contains("do_currcy"))
					{
						HealthCheckerFeedback.LogStartTime("DHC.Table.doline,zxchg,Orphans");
						HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
						// The parent's column names are looked up so that a parent table lacking
						// the key column skips the query while its timing entries are still
						// logged.
						string[] RelatedFieldNames = Database.GetAllFieldNames("zxchg", "doline");
						if (RelatedFieldNames.Contains("xc_curr"))
						{
							// IsNull on the parent key is true only where the outer join found no
							// currency row; rows with a blank do_currcy are excluded so an unset
							// currency is not reported.
							OleDbDataReader OrphanReader = Database.GetDataReader(
								"SELECT RecNo() as recno, child.* FROM doline " +
								"child LEFT OUTER JOIN zxchg parent on " +
								"child.do_currcy == parent.xc_curr " +
								"where IsNull(parent.xc_curr) and (child.do_currcy != \"\") ",
								"doline", string.Empty);
							if (OrphanReader != null)
							{
								int RecordCounter = 0;
								while (OrphanReader.Read())
								{
									// One error per orphan row; the counter only sets the
									// first-entry flag, true for the first row and again after
									// every 100000, as in the duplicate check.
									HealthCheckerFeedback.LogTableError("doline", OrphanReader, "Referential integrity issue. No matching record can be found in 'zxchg' for foreign key '" + OrphanReader["do_currcy"].ToKeyDisplayText() + "'", "id", "Unique ID", (RecordCounter == 0));
									RecordCounter++;
									if (RecordCounter == 100000) RecordCounter = 0;
								}
								// Each orphan reader is closed before the next block opens its
								// own.
								OrphanReader.Close();
								OrphanReader = null;
							}
						}
						HealthCheckerFeedback.LogEndTime("DHC.Table.doline,zxchg,Orphans");
					}

					//
					// drhead
					//
					if (!HealthCheckerFeedback.Result.ProcessCancelled && FieldNames.Contains("do_dhref"))
					{
						HealthCheckerFeedback.LogStartTime("DHC.Table.doline,drhead,Orphans");
						HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
						// Links do_dhref to drhead.dh_ref; rows with a blank do_dhref are left
						// out.
						string[] RelatedFieldNames = Database.GetAllFieldNames("drhead", "doline");
						if (RelatedFieldNames.Contains("dh_ref"))
						{
							OleDbDataReader OrphanReader = Database.GetDataReader(
								"SELECT RecNo() as recno, child.* FROM doline " +
								"child LEFT OUTER JOIN drhead parent on " +
								"child.do_dhref == parent.dh_ref " +
								"where IsNull(parent.dh_ref) and (child.do_dhref != \"\") ",
								"doline", string.Empty);
							if (OrphanReader != null)
							{
								int RecordCounter = 0;
								while (OrphanReader.Read())
								{
									HealthCheckerFeedback.LogTableError("doline", OrphanReader, "Referential integrity issue. No matching record can be found in 'drhead' for foreign key '" + OrphanReader["do_dhref"].ToKeyDisplayText() + "'", "id", "Unique ID", (RecordCounter == 0));
									RecordCounter++;
									if (RecordCounter == 100000) RecordCounter = 0;
								}
								OrphanReader.Close();
								OrphanReader = null;
							}
						}
						HealthCheckerFeedback.LogEndTime("DHC.Table.doline,drhead,Orphans");
					}

					//
					// jcline
					//
					if (!HealthCheckerFeedback.Result.ProcessCancelled && FieldNames.Contains("do_jlineid"))
					{
						HealthCheckerFeedback.LogStartTime("DHC.Table.doline,jcline,Orphans");
						HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
						string[] RelatedFieldNames = Database.GetAllFieldNames("jcline", "doline");
						if (RelatedFieldNames.Contains("id"))
						{
							// do_jlineid is numeric, so the blank test compares with 0 instead of
							// an empty string; a row with do_jlineid 0 is never reported.
							OleDbDataReader OrphanReader = Database.GetDataReader(
								"SELECT RecNo() as recno, child.* FROM doline " +
								"child LEFT OUTER JOIN jcline parent on " +
								"child.do_jlineid == parent.id " +
								"where IsNull(parent.id) and (child.do_jlineid != 0) ",
								"doline", string.Empty);
							if (OrphanReader != null)
							{
								int RecordCounter = 0;
								while (OrphanReader.Read())
								{
									HealthCheckerFeedback.LogTableError("doline", OrphanReader, "Referential integrity issue. No matching record can be found in 'jcline' for foreign key '" + OrphanReader["do_jlineid"].ToKeyDisplayText() + "'", "id", "Unique ID", (RecordCounter == 0));
									RecordCounter++;
									if (RecordCounter == 100000) RecordCounter = 0;
								}
								OrphanReader.Close();
								OrphanReader = null;
							}
						}
						HealthCheckerFeedback.LogEndTime("DHC.Table.doline,jcline,Orphans");
					}

					//
					// pname
					//
					if (!HealthCheckerFeedback.Result.ProcessCancelled && FieldNames.Contains("do_account"))
					{
						HealthCheckerFeedback.LogStartTime("DHC.Table.doline,pname,Orphans");
						HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
						string[] RelatedFieldNames = Database.GetAllFieldNames("pname", "doline");
						if (RelatedFieldNames.Contains("pn_account"))
						{
							// Links do_account to pname.pn_account; the emptiness of do_account is
							// reported separately by the row scan, so here blank keys are
							// excluded.
							OleDbDataReader OrphanReader = Database.GetDataReader(
								"SELECT RecNo() as recno, child.* FROM doline " +
								"child LEFT OUTER JOIN pname parent on " +
								"child.do_account == parent.pn_account " +
								"where IsNull(parent.pn_account) and (child.do_account != \"\") ",
								"doline", string.Empty);
							if (OrphanReader != null)
							{
								int RecordCounter = 0;
								while (OrphanReader.Read())
								{
									HealthCheckerFeedback.LogTableError("doline", OrphanReader, "Referential integrity issue. No matching record can be found in 'pname' for foreign key '" + OrphanReader["do_account"].ToKeyDisplayText() + "'", "id", "Unique ID", (RecordCounter == 0));
									RecordCounter++;
									if (RecordCounter == 100000) RecordCounter = 0;
								}
								OrphanReader.Close();
								OrphanReader = null;
							}
						}
						HealthCheckerFeedback.LogEndTime("DHC.Table.doline,pname,Orphans");
					}

					//
					// cname
					//
					if (!HealthCheckerFeedback.Result.ProcessCancelled && FieldNames.Contains("do_cnref"))
					{
						HealthCheckerFeedback.LogStartTime("DHC.Table.doline,cname,Orphans");
						HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
						string[] RelatedFieldNames = Database.GetAllFieldNames("cname", "doline");
						if (RelatedFieldNames.Contains("cn_ref"))
						{
							// Links do_cnref to cname.cn_ref, skipping rows with a blank do_cnref.
							OleDbDataReader OrphanReader = Database.GetDataReader(
								"SELECT RecNo() as recno, child.* FROM doline " +
								"child LEFT OUTER JOIN cname parent on " +
								"child.do_cnref == parent.cn_ref " +
								"where IsNull(parent.cn_ref) and (child.do_cnref != \"\") ",
								"doline", string.Empty);
							if (OrphanReader != null)
							{
								int RecordCounter = 0;
								while (OrphanReader.Read())
								{
									HealthCheckerFeedback.LogTableError("doline", OrphanReader, "Referential integrity issue. No matching record can be found in 'cname' for foreign key '" + OrphanReader["do_cnref"].ToKeyDisplayText() + "'", "id", "Unique ID", (RecordCounter == 0));
									RecordCounter++;
									if (RecordCounter == 100000) RecordCounter = 0;
								}
								OrphanReader.Close();
								OrphanReader = null;
							}
						}
						HealthCheckerFeedback.LogEndTime("DHC.Table.doline,cname,Orphans");
					}

					//
					// cstwh
					//
					if (!HealthCheckerFeedback.Result.ProcessCancelled && FieldNames.Contains("do_cnref") && FieldNames.Contains("do_cwcode"))
					{
						HealthCheckerFeedback.LogStartTime("DHC.Table.doline,cstwh,Orphans");
						HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
						string[] RelatedFieldNames = Database.GetAllFieldNames("cstwh", "doline");
						if (RelatedFieldNames.Contains("cs_ref") && RelatedFieldNames.Contains("cs_whar"))
						{
							// The join compares the concatenation do_cnref+do_cwcode with
							// cs_ref+cs_whar, so both parts must match together, and a row is
							// checked only when both child fields are non-blank. Testing only
							// parent.cs_ref for null is enough because an unmatched outer join
							// leaves every parent column null.
							OleDbDataReader OrphanReader = Database.GetDataReader(
								"SELECT RecNo() as recno, child.* FROM doline " +
								"child LEFT OUTER JOIN cstwh parent on " +
								"child.do_cnref+child.do_cwcode == parent.cs_ref+parent.cs_whar " +
								"where IsNull(parent.cs_ref) and (child.do_cnref != \"\" and child.do_cwcode != \"\") ",
								"doline", string.Empty);
							if (OrphanReader != null)
							{
								int RecordCounter = 0;
								while (OrphanReader.Read())
								{
									// The message shows both key parts separated by a vertical bar
									// so the failing pair can be read off directly.
									HealthCheckerFeedback.LogTableError("doline", OrphanReader, "Referential integrity issue. No matching record can be found in 'cstwh' for foreign key '" + OrphanReader["do_cnref"].ToKeyDisplayText() + "|" + OrphanReader["do_cwcode"].ToKeyDisplayText() + "'", "id", "Unique ID", (RecordCounter == 0));
									RecordCounter++;
									if (RecordCounter == 100000) RecordCounter = 0;
								}
								OrphanReader.Close();
								OrphanReader = null;
							}
						}
						HealthCheckerFeedback.LogEndTime("DHC.Table.doline,cstwh,Orphans");
					}

					//
					// cware
					//
					if (!HealthCheckerFeedback.Result.ProcessCancelled && FieldNames.Contains("do_cwcode"))
					{
						HealthCheckerFeedback.LogStartTime("DHC.Table.doline,cware,Orphans");
						HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
						string[] RelatedFieldNames = Database.GetAllFieldNames("cware", "doline");
						if (RelatedFieldNames.Contains("cw_code"))
						{
							// Links do_cwcode on its own to cware.cw_code, separately from the
							// paired warehouse check above.
							OleDbDataReader OrphanReader = Database.GetDataReader(
								"SELECT RecNo() as recno, child.* FROM doline " +
								"child LEFT OUTER JOIN cware parent on " +
								"child.do_cwcode == parent.cw_code " +
								"where IsNull(parent.cw_code) and (child.do_cwcode != \"\") ",
								"doline", string.Empty);
							if (OrphanReader != null)
							{
								int RecordCounter = 0;
								while (OrphanReader.Read())
								{
									HealthCheckerFeedback.LogTableError("doline", OrphanReader, "Referential integrity issue. No matching record can be found in 'cware' for foreign key '" + OrphanReader["do_cwcode"].ToKeyDisplayText() + "'", "id", "Unique ID", (RecordCounter == 0));
									RecordCounter++;
									if (RecordCounter == 100000) RecordCounter = 0;
								}
								OrphanReader.Close();
								OrphanReader = null;
							}
						}
						HealthCheckerFeedback.LogEndTime("DHC.Table.doline,cware,Orphans");
					}

					//
					// dohead_dc_ref
					//
					if (!HealthCheckerFeedback.Result.ProcessCancelled && FieldNames.Contains("do_dcref"))
					{
						HealthCheckerFeedback.LogStartTime("DHC.Table.doline,dohead,Orphans");
						HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
						string[] RelatedFieldNames = Database.GetAllFieldNames("dohead", "doline");
						if (RelatedFieldNames.Contains("dc_ref"))
						{
							// Links do_dcref to dohead.dc_ref, skipping rows with a blank
							// do_dcref.
							OleDbDataReader OrphanReader = Database.GetDataReader(
								"SELECT RecNo() as recno, child.* FROM doline " +
								"child LEFT OUTER JOIN dohead parent on " +
								"child.do_dcref == parent.dc_ref " +
								"where IsNull(parent.dc_ref) and (child.do_dcref != \"\") ",
								"doline", string.Empty);
							if (OrphanReader != null)
							{
								int RecordCounter = 0;
								while (OrphanReader.Read())
								{
									HealthCheckerFeedback.LogTableError("doline", OrphanReader, "Referential integrity issue. No matching record can be found in 'dohead' for foreign key '" + OrphanReader["do_dcref"].ToKeyDisplayText() + "'", "id", "Unique ID", (RecordCounter == 0));
									RecordCounter++;
									if (RecordCounter == 100000) RecordCounter = 0;
								}
								OrphanReader.Close();
								OrphanReader = null;
							}
						}
						HealthCheckerFeedback.LogEndTime("DHC.Table.doline,dohead,Orphans");
					}

					//
					// dodoc_dc_ref
					//
					if (!HealthCheckerFeedback.Result.ProcessCancelled && FieldNames.Contains("do_dhref"))
					{
						HealthCheckerFeedback.LogStartTime("DHC.Table.doline,dodoc,Orphans");
						HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
						string[] RelatedFieldNames = Database.GetAllFieldNames("dodoc", "doline");
						if (RelatedFieldNames.Contains("dc_ref"))
						{
							// do_dhref is matched against dodoc.dc_ref here as well as against
							// drhead above, so a single row can be reported by both blocks.
							OleDbDataReader OrphanReader = Database.GetDataReader(
								"SELECT RecNo() as recno, child.* FROM doline " +
								"child LEFT OUTER JOIN dodoc parent on " +
								"child.do_dhref == parent.dc_ref " +
								"where IsNull(parent.dc_ref) and (child.do_dhref != \"\") ",
								"doline", string.Empty);
							if (OrphanReader != null)
							{
								int RecordCounter = 0;
								while (OrphanReader.Read())
								{
									HealthCheckerFeedback.LogTableError("doline", OrphanReader, "Referential integrity issue. No matching record can be found in 'dodoc' for foreign key '" + OrphanReader["do_dhref"].ToKeyDisplayText() + "'", "id", "Unique ID", (RecordCounter == 0));
									RecordCounter++;
									if (RecordCounter == 100000) RecordCounter = 0;
								}
								OrphanReader.Close();
								OrphanReader = null;
							}
						}
						HealthCheckerFeedback.LogEndTime("DHC.Table.doline,dodoc,Orphans");
					}

					//
					// dodoc_dc_ref
					//
					if (!HealthCheckerFeedback.Result.ProcessCancelled && FieldNames.Contains("do_duref"))
					{
						HealthCheckerFeedback.LogStartTime("DHC.Table.doline,dodoc,Orphans");
						HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
						string[] RelatedFieldNames = Database.GetAllFieldNames("dodoc", "doline");
						if (RelatedFieldNames.Contains("dc_ref"))
						{
							// Links do_duref to dodoc.dc_ref, with the same timing label as the
							// preceding dodoc block.
							OleDbDataReader OrphanReader = Database.GetDataReader(
								"SELECT RecNo() as recno, child.* FROM doline " +
								"child LEFT OUTER JOIN dodoc parent on " +
								"child.do_duref == parent.dc_ref " +
								"where IsNull(parent.dc_ref) and (child.do_duref != \"\") ",
								"doline", string.Empty);
							if (OrphanReader != null)
							{
								int RecordCounter = 0;
								while (OrphanReader.Read())
								{
									HealthCheckerFeedback.LogTableError("doline", OrphanReader, "Referential integrity issue. No matching record can be found in 'dodoc' for foreign key '" + OrphanReader["do_duref"].ToKeyDisplayText() + "'", "id", "Unique ID", (RecordCounter == 0));
									RecordCounter++;
									if (RecordCounter == 100000) RecordCounter = 0;
								}
								OrphanReader.Close();
								OrphanReader = null;
							}
						}
						HealthCheckerFeedback.LogEndTime("DHC.Table.doline,dodoc,Orphans");
					}

					//
					// pname2
					//
					if (!HealthCheckerFeedback.Result.ProcessCancelled && FieldNames.Contains("do_origsup"))
					{
						HealthCheckerFeedback.LogStartTime("DHC.Table.doline,pname,Orphans");
						HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
						string[] RelatedFieldNames = Database.GetAllFieldNames("pname", "doline");
						if (RelatedFieldNames.Contains("pn_account"))
						{
							// Uses the same parent table and timing label as the do_account block
							// but keys on do_origsup, so an orphaned row can appear under pname
							// once for each of the two columns.
							OleDbDataReader OrphanReader = Database.GetDataReader(
								"SELECT RecNo() as recno, child.* FROM doline " +
								"child LEFT OUTER JOIN pname parent on " +
								"child.do_origsup == parent.pn_account " +
								"where IsNull(parent.pn_account) and (child.do_origsup != \"\") ",
								"doline", string.Empty);
							if (OrphanReader != null)
							{
								int RecordCounter = 0;
								while (OrphanReader.Read())
								{
									HealthCheckerFeedback.LogTableError("doline", OrphanReader, "Referential integrity issue. No matching record can be found in 'pname' for foreign key '" + OrphanReader["do_origsup"].ToKeyDisplayText() + "'", "id", "Unique ID", (RecordCounter == 0));
									RecordCounter++;
									if (RecordCounter == 100000) RecordCounter = 0;
								}
								OrphanReader.Close();
								OrphanReader = null;
							}
						}
						HealthCheckerFeedback.LogEndTime("DHC.Table.doline,pname,Orphans");
					}

					HealthCheckerFeedback.LogEndTime("DHC.Table.doline,Orphans");
				}
			} // if (Database.DoesTableExist("doline"))

			// Reached on every path through the method, so a caller can rely on each phase being
			// closed even after cancellation or a missing table.
			HealthCheckerFeedback.LogPhaseEnd();
		}
#endregion
	}
}
