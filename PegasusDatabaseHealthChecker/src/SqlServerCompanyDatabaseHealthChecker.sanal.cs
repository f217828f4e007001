/*
 * Runs the health checks for the sanal table and reports each finding through
 * HealthCheckerFeedback as an error or a warning tied to the row's id. After confirming the table
 * exists, it reads the column list once and uses it to decide which checks can run, so a missing
 * column drops its checks instead of breaking a query. A single forward pass over every row then
 * tests readability, very old dates, empty values, code lists and numeric ranges. Separate grouped
 * and joined queries follow for duplicate ids and for keys with no parent row. Each stage is gated
 * by DoCheckRule, tests for cancellation before it starts, and is bracketed by LogStartTime and
 * LogEndTime calls that share a timing key.
 */
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Linq.Expressions;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    internal partial class SqlServerCompanyDatabaseHealthChecker : CoreHealthChecker
	{
		/// <summary>
		/// Takes no input and returns nothing; every result goes to the feedback log. Within one
		/// call the stages run in a fixed order: column discovery, then the row pass, then
		/// duplicates, then orphans. Only the column list and the pre-migration flag carry over
		/// from one stage to the next.
		/// </summary>
		private void ValidateTable_sanal()
		{
			// Opens the phase that LogPhaseEnd at the bottom closes. That closing call sits
			// outside the table-exists test, so the pair is written even when sanal is absent.
			HealthCheckerFeedback.LogPhaseStart("Table sanal", "sanal", "Analysis");

			// Find the values we are going to need to examine in detail that are not index keys
			// 1. datecreated - DateTime - Zero
			// 2. datemodified - DateTime - Zero
			// 3. sa_trdate - DateTime - Zero
			// 4. sa_crdate - DateTime - Zero
			// 5. sa_taxdate - DateTime - Zero
			// 6. sa_fcdec - SByte - Zero
			// 7. sa_setdisc - Decimal(18,2) - Zero
			// 8. sa_trvalue - Decimal(18,2) - Zero
			// 9. sa_fcval - Decimal(18,2) - Zero
			// 10. sa_vatval - Decimal(18,2) - Zero
			// 11. sa_cost - Decimal(18,2) - Zero
			// 12. sa_fccost - Decimal(18,2) - Zero
			// 13. sa_vatrate - Decimal(18,2) - Zero
			// 14. sa_qty - Decimal(18,2) - Zero
			// 15. sa_netmass - Decimal(18,2) - Zero
			// 16. sa_suppqty - Decimal(18,2) - Zero
			// 17. sa_ssdval - Decimal(18,2) - Zero
			// 18. sa_ssdfval - Decimal(18,2) - Zero
			// 19. sa_discost - Decimal(18,2) - Zero
			// 20. sa_adjsv - Int16 - Zero
			// 21. sa_fcvat - Decimal(18,2) - Zero

			if (Database.DoesTableExist("sanal"))
			{
				// The column names are read once and reused for every existence test below. When
				// the table lacks a column, its entries are left out of the lists, and any query
				// that needs it is skipped.
				string[] fieldNames = Database.GetAllFieldNames("sanal");
				// These columns are read by name in the row pass only to see whether the provider
				// can produce their value. The list holds id plus the 16 numeric columns that the
				// range and code checks later read, 17 in all. Each entry needs the Validity rule.
				List<string> validityCheckKeys = new List<string>();

				// The same rule test is repeated on every line and gives the same answer each
				// time. With Validity off, this list stays empty and the readability test never
				// runs, so nothing is ever added to clobberedFields.
				if (DoCheckRule(HealthCheckerRuleTypes.Validity) && fieldNames.Contains("id")) validityCheckKeys.Add("id");
				if (DoCheckRule(HealthCheckerRuleTypes.Validity) && fieldNames.Contains("sa_fcdec")) validityCheckKeys.Add("sa_fcdec");
				if (DoCheckRule(HealthCheckerRuleTypes.Validity) && fieldNames.Contains("sa_setdisc")) validityCheckKeys.Add("sa_setdisc");
				if (DoCheckRule(HealthCheckerRuleTypes.Validity) && fieldNames.Contains("sa_trvalue")) validityCheckKeys.Add("sa_trvalue");
				if (DoCheckRule(HealthCheckerRuleTypes.Validity) && fieldNames.Contains("sa_fcval")) validityCheckKeys.Add("sa_fcval");
				if (DoCheckRule(HealthCheckerRuleTypes.Validity) && fieldNames.Contains("sa_vatval")) validityCheckKeys.Add("sa_vatval");
				if (DoCheckRule(HealthCheckerRuleTypes.Validity) && fieldNames.Contains("sa_cost")) validityCheckKeys.Add("sa_cost");
				if (DoCheckRule(HealthCheckerRuleTypes.Validity) && fieldNames.Contains("sa_fccost")) validityCheckKeys.Add("sa_fccost");
				if (DoCheckRule(HealthCheckerRuleTypes.Validity) && fieldNames.Contains("sa_vatrate")) validityCheckKeys.Add("sa_vatrate");
				if (DoCheckRule(HealthCheckerRuleTypes.Validity) && fieldNames.Contains("sa_qty")) validityCheckKeys.Add("sa_qty");
				if (DoCheckRule(HealthCheckerRuleTypes.Validity) && fieldNames.Contains("sa_netmass")) validityCheckKeys.Add("sa_netmass");
				if (DoCheckRule(HealthCheckerRuleTypes.Validity) && fieldNames.Contains("sa_suppqty")) validityCheckKeys.Add("sa_suppqty");
				if (DoCheckRule(HealthCheckerRuleTypes.Validity) && fieldNames.Contains("sa_ssdval")) validityCheckKeys.Add("sa_ssdval");
				if (DoCheckRule(HealthCheckerRuleTypes.Validity) && fieldNames.Contains("sa_ssdfval")) validityCheckKeys.Add("sa_ssdfval");
				if (DoCheckRule(HealthCheckerRuleTypes.Validity) && fieldNames.Contains("sa_discost")) validityCheckKeys.Add("sa_discost");
				if (DoCheckRule(HealthCheckerRuleTypes.Validity) && fieldNames.Contains("sa_adjsv")) validityCheckKeys.Add("sa_adjsv");
				if (DoCheckRule(HealthCheckerRuleTypes.Validity) && fieldNames.Contains("sa_fcvat")) validityCheckKeys.Add("sa_fcvat");

				// Holds (column ordinal, column name) pairs for the date columns whose age is
				// checked. The ordinal is the column's position in fieldNames and is later passed
				// straight to the reader as a column ordinal. This relies on GetAllFieldNames
				// listing the columns in the same order that SELECT * returns them.
				List<KeyValuePair<int, string>> badDateFieldNames = new List<KeyValuePair<int, string>>();

				// Unlike extractFields, this list is left empty when the InvalidDate rule is off,
				// and then no date age is tested at all.
				if (DoCheckRule(HealthCheckerRuleTypes.InvalidDate))
				{
					if (fieldNames.Contains("datecreated"))
						badDateFieldNames.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datecreated"), "datecreated"));
					if (fieldNames.Contains("datemodified"))
						badDateFieldNames.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datemodified"), "datemodified"));
					if (fieldNames.Contains("sa_trdate"))
						badDateFieldNames.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("sa_trdate"), "sa_trdate"));
					if (fieldNames.Contains("sa_crdate"))
						badDateFieldNames.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("sa_crdate"), "sa_crdate"));
					if (fieldNames.Contains("sa_taxdate"))
						badDateFieldNames.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("sa_taxdate"), "sa_taxdate"));
				}

				// Holds every column that has a case in the switch below, as (ordinal, name)
				// pairs, 29 in all. The list is filled whatever the rules are, because each switch
				// case makes its own DoCheckRule tests. The list order sets the order in which a
				// row's findings are logged.
				List<KeyValuePair<int, string>> extractFields = new List<KeyValuePair<int, string>>();

				if (fieldNames.Contains("id")) extractFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("id"), "id"));
				// datecreated, datemodified and sa_trdate appear in both lists: the date list
				// checks how old they are, and the switch checks whether they are empty. sa_crdate
				// and sa_taxdate are only in the date list.
				if (fieldNames.Contains("datecreated")) extractFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datecreated"), "datecreated"));
				if (fieldNames.Contains("datemodified")) extractFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datemodified"), "datemodified"));
				// state is listed both for its own empty check and because the posted flag of each
				// row reads it by name.
				if (fieldNames.Contains("state")) extractFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("state"), "state"));
				if (fieldNames.Contains("sa_account")) extractFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("sa_account"), "sa_account"));
				if (fieldNames.Contains("sa_trdate")) extractFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("sa_trdate"), "sa_trdate"));
				if (fieldNames.Contains("sa_trref")) extractFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("sa_trref"), "sa_trref"));
				if (fieldNames.Contains("sa_trtype")) extractFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("sa_trtype"), "sa_trtype"));
				if (fieldNames.Contains("sa_advance")) extractFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("sa_advance"), "sa_advance"));
				if (fieldNames.Contains("sa_fcdec")) extractFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("sa_fcdec"), "sa_fcdec"));
				if (fieldNames.Contains("sa_setdisc")) extractFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("sa_setdisc"), "sa_setdisc"));
				if (fieldNames.Contains("sa_ancode")) extractFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("sa_ancode"), "sa_ancode"));
				if (fieldNames.Contains("sa_trvalue")) extractFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("sa_trvalue"), "sa_trvalue"));
				if (fieldNames.Contains("sa_fcval")) extractFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("sa_fcval"), "sa_fcval"));
				if (fieldNames.Contains("sa_vatval")) extractFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("sa_vatval"), "sa_vatval"));
				if (fieldNames.Contains("sa_cost")) extractFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("sa_cost"), "sa_cost"));
				if (fieldNames.Contains("sa_fccost")) extractFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("sa_fccost"), "sa_fccost"));
				if (fieldNames.Contains("sa_vatctry")) extractFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("sa_vatctry"), "sa_vatctry"));
				if (fieldNames.Contains("sa_vattype")) extractFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("sa_vattype"), "sa_vattype"));
				if (fieldNames.Contains("sa_anvat")) extractFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("sa_anvat"), "sa_anvat"));
				if (fieldNames.Contains("sa_vatrate")) extractFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("sa_vatrate"), "sa_vatrate"));
				if (fieldNames.Contains("sa_qty")) extractFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("sa_qty"), "sa_qty"));
				if (fieldNames.Contains("sa_netmass")) extractFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("sa_netmass"), "sa_netmass"));
				if (fieldNames.Contains("sa_suppqty")) extractFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("sa_suppqty"), "sa_suppqty"));
				if (fieldNames.Contains("sa_ssdval")) extractFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("sa_ssdval"), "sa_ssdval"));
				if (fieldNames.Contains("sa_ssdfval")) extractFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("sa_ssdfval"), "sa_ssdfval"));
				if (fieldNames.Contains("sa_discost")) extractFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("sa_discost"), "sa_discost"));
				if (fieldNames.Contains("sa_adjsv")) extractFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("sa_adjsv"), "sa_adjsv"));
				if (fieldNames.Contains("sa_fcvat")) extractFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("sa_fcvat"), "sa_fcvat"));

				// extractFields is built without rule gates, so this test passes whenever the
				// table has any listed column. The full-table pass then runs and reads every row
				// even if all rules are disabled; it simply logs nothing.
				if (validityCheckKeys.Count > 0 || badDateFieldNames.Count > 0 || extractFields.Count > 0)
				{
					HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
					// This timing key matches the LogEndTime after the reader block, which runs
					// even when GetDataReader returns null.
					HealthCheckerFeedback.LogStartTime("DHC.Table.sanal,Summary,Invalid values");
					// Reads the whole table in one forward-only pass. Every per-row check below
					// reads the current row through this one reader, by ordinal or by name.
					SqlDataReader reader = Database.GetDataReader($"SELECT * FROM [sanal]", "sanal");
					// A null reader skips the whole pass, but the end time for this stage is still
					// logged.
					if (reader != null)
					{
						// Counts key reads, not rows: it goes up once for each entry in
						// validityCheckKeys on each row. With all 17 keys present, the 100000 mark
						// comes about every 5,883 rows (100000 / 17 ≈ 5882.4). batchValue numbers
						// those progress messages 1, 2, 3 and so on. With no validity keys, no
						// progress message is ever logged.
						int batchCounter = 0;
						// Declared once, before the row loop, and starts true. It turns false
						// after the first finding it guards. Its current value is passed as the
						// last argument of each LogTableError and LogTableWarning call in the
						// readability checks and in the switch, while the date checks always pass
						// true.
						bool cleanRecord = true;
						int batchValue = 0;
						// Holds the last value read, as text. The read itself is the test, and the
						// stored text is not otherwise examined.
						string checkValue = string.Empty;

						// Cancellation is tested before each row, so a cancel takes effect at the
						// next row boundary and the reader is still closed below.
						while (!HealthCheckerFeedback.Result.ProcessCancelled && reader.Read())
						{
							// Holds the names of columns whose value could not be read on this
							// row. It is rebuilt for each row and makes the switch skip those
							// columns, so no range or code check runs on a value the provider
							// already failed to produce.
							List<string> clobberedFields = new List<string>();
							foreach (string key in validityCheckKeys)
							{
								try
								{
									// Reading through the name indexer makes the provider produce
									// the value. A value it cannot convert throws here, before the
									// typed reads in the switch touch the same column.
									checkValue = reader[key].ToString();
								}
								catch (InvalidOperationException e)
								{
									// A message that starts with this prefix gets the wording
									// about a value too large for the field; any other
									// InvalidOperationException gets its raw message. Both paths
									// mark the column as clobbered and the record as not clean.
									if (e.Message.StartsWith("The provider could not determine the Decimal value"))
										HealthCheckerFeedback.LogTableError("sanal", reader, $"Cannot read value from 'sanal.{key}'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Unique ID", cleanRecord);
									else
										HealthCheckerFeedback.LogTableError("sanal", reader, $"Cannot read value from 'sanal.{key}'. Reason: {e.Message}.", "id", "Unique ID", cleanRecord);
									// Only this catch adds to clobberedFields, so for this row the
									// switch skips the column.
									clobberedFields.Add(key);
									cleanRecord = false;
								}
								catch (Exception e)
								{
									// Exceptions of other types are logged, but the column is not
									// added to clobberedFields, so its switch case still runs on
									// this row.
									HealthCheckerFeedback.LogTableError("sanal", reader, $"Cannot read value from 'sanal.{key}'. Reason: {e.Message}.", "id", "Unique ID", cleanRecord);
									cleanRecord = false;
								}

								batchCounter++;
								// The counter is reset to zero on reaching the mark, so an exact
								// equality test fires once per 100000 reads.
								if (batchCounter == 100000)
								{
									batchValue++;
									HealthCheckerFeedback.LogPhaseMessage($"Checking for invalid values batch {batchValue}");
									batchCounter = 0;
								}
							}

							// Null dates are skipped here. The empty check in the switch decides
							// separately whether datecreated, datemodified and sa_trdate are
							// blank.
							foreach (KeyValuePair<int, string> field in badDateFieldNames)
							{
								// There are two thresholds. A year below 1753 is an error, 1753 to
								// 1898 is a warning, and 1899 onward passes. For example,
								// 31/12/1752 logs an error, 01/06/1850 a warning, and 30/12/1899
								// nothing. These reads go by ordinal and ignore clobberedFields,
								// because the date columns are not in the validity list.
								if (!reader.IsDBNull(field.Key) && reader.GetDateTime(field.Key).Year < 1899)
								{
									DateTime badDate = reader.GetDateTime(field.Key);

									// 01/01/1753 is the earliest value SQL Server's datetime type
									// can hold, which is why anything earlier is an error while
									// merely old dates are only warnings.
									if (badDate.Year < 1753)
										HealthCheckerFeedback.LogTableError("sanal", reader, $"Invalid date '{badDate.ToString("dd/MM/yyyy")}' in field '{field.Value}'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
									else
										HealthCheckerFeedback.LogTableWarning("sanal", reader, $"Suspect date '{badDate.ToString("dd/MM/yyyy")}' in field '{field.Value}'. Very old date encountered.", "id", "Unique ID", true);
								}
							}

							// A row counts as posted when its state column reads as the text "2".
							// A null state reads as an empty string and 0 reads as "0", so both
							// count as not posted. The fieldNames guard means a table without
							// state treats every row as not posted. For posted rows, empty values
							// are logged as warnings instead of errors.
							bool posted = (fieldNames.Contains("state")) && (reader["state"].ToString() == "2");

							// Every extract column is visited in list order. Inside a case, the
							// order of the DoCheckRule blocks sets the order of that column's
							// messages, for example the code check before the empty check.
							foreach (KeyValuePair<int, string> field in extractFields)
							{
								// Columns that failed the readability test on this row are skipped
								// entirely, so a column gets either one read error or its rule
								// findings on a row, never both.
								if (!clobberedFields.Contains(field.Value))
								{
									switch (field.Value)
									{
										case "id":
											if (DoCheckRule(HealthCheckerRuleTypes.EmptyValue))
											{
												// An id is empty when it is null, or when it is zero
												// outside a pre-migration check. During a
												// pre-migration check, a zero id is accepted and
												// only a null id is reported.
												if (reader.IsDBNull(field.Key) || (reader.GetInt32Safe(field.Key) == 0 && !IsPreMigrationHealthCheck))
												{
													// A posted row turns an empty value into a warning,
													// and any other row gets an error. Every empty-value
													// case below uses the same split.
													if (posted)
													{
														HealthCheckerFeedback.LogTableWarning("sanal", reader, "Field 'sanal.id' value is empty but should have a value", "id", "Unique ID", cleanRecord);
													}
													else
													{
														HealthCheckerFeedback.LogTableError("sanal", reader, "Field 'sanal.id' value is empty but should have a value", "id", "Unique ID", cleanRecord);
													}
													cleanRecord = false;
												}
											}
											break;
										case "datecreated":
											if (DoCheckRule(HealthCheckerRuleTypes.EmptyValue))
											{
												// A date is empty when it is null or equal to
												// VariantBlankDate. datemodified and sa_trdate use
												// the same test below.
												if (reader.IsDBNull(field.Key) || reader.GetDateTime(field.Key) == VariantBlankDate)
												{
													if (posted)
													{
														HealthCheckerFeedback.LogTableWarning("sanal", reader, "Field 'sanal.datecreated' value is empty but should have a value", "id", "Unique ID", cleanRecord);
													}
													else
													{
														HealthCheckerFeedback.LogTableError("sanal", reader, "Field 'sanal.datecreated' value is empty but should have a value", "id", "Unique ID", cleanRecord);
													}
													cleanRecord = false;
												}
											}
											break;
										case "datemodified":
											if (DoCheckRule(HealthCheckerRuleTypes.EmptyValue))
											{
												if (reader.IsDBNull(field.Key) || reader.GetDateTime(field.Key) == VariantBlankDate)
												{
													if (posted)
													{
														HealthCheckerFeedback.LogTableWarning("sanal", reader, "Field 'sanal.datemodified' value is empty but should have a value", "id", "Unique ID", cleanRecord);
													}
													else
													{
														HealthCheckerFeedback.LogTableError("sanal", reader, "Field 'sanal.datemodified' value is empty but should have a value", "id", "Unique ID", cleanRecord);
													}
													cleanRecord = false;
												}
											}
											break;
										case "state":
											if (DoCheckRule(HealthCheckerRuleTypes.EmptyValue))
											{
												// posted needs state to read "2", so a row that
												// fails this test can never be posted. An empty
												// state is therefore always logged as an error,
												// never as a warning.
												if (reader.IsDBNull(field.Key) || reader.GetInt16Safe(field.Key) == 0)
												{
													if (posted)
													{
														HealthCheckerFeedback.LogTableWarning("sanal", reader, "Field 'sanal.state' value is empty but should have a value", "id", "Unique ID", cleanRecord);
													}
													else
													{
														HealthCheckerFeedback.LogTableError("sanal", reader, "Field 'sanal.state' value is empty but should have a value", "id", "Unique ID", cleanRecord);
													}
													cleanRecord = false;
												}
											}
											break;
										case "sa_account":
											if (DoCheckRule(HealthCheckerRuleTypes.EmptyValue))
											{
												// Null and the empty string both count as empty
												// here. sa_trref, sa_trtype, sa_ancode, sa_vatctry,
												// sa_vattype and sa_anvat use the same two-part
												// test.
												if (reader.IsDBNull(field.Key) || reader.GetStringSafe(field.Key) == "")
												{
													if (posted)
													{
														HealthCheckerFeedback.LogTableWarning("sanal", reader, "Field 'sanal.sa_account' value is empty but should have a value", "id", "Unique ID", cleanRecord);
													}
													else
													{
														HealthCheckerFeedback.LogTableError("sanal", reader, "Field 'sanal.sa_account' value is empty but should have a value", "id", "Unique ID", cleanRecord);
													}
													cleanRecord = false;
												}
											}
											break;
										case "sa_trdate":
											if (DoCheckRule(HealthCheckerRuleTypes.EmptyValue))
											{
												if (reader.IsDBNull(field.Key) || reader.GetDateTime(field.Key) == VariantBlankDate)
												{
													if (posted)
													{
														HealthCheckerFeedback.LogTableWarning("sanal", reader, "Field 'sanal.sa_trdate' value is empty but should have a value", "id", "Unique ID", cleanRecord);
													}
													else
													{
														HealthCheckerFeedback.LogTableError("sanal", reader, "Field 'sanal.sa_trdate' value is empty but should have a value", "id", "Unique ID", cleanRecord);
													}
													cleanRecord = false;
												}
											}
											break;
										case "sa_trref":
											if (DoCheckRule(HealthCheckerRuleTypes.EmptyValue))
											{
												if (reader.IsDBNull(field.Key) || reader.GetStringSafe(field.Key) == "")
												{
													if (posted)
													{
														HealthCheckerFeedback.LogTableWarning("sanal", reader, "Field 'sanal.sa_trref' value is empty but should have a value", "id", "Unique ID", cleanRecord);
													}
													else
													{
														HealthCheckerFeedback.LogTableError("sanal", reader, "Field 'sanal.sa_trref' value is empty but should have a value", "id", "Unique ID", cleanRecord);
													}
													cleanRecord = false;
												}
											}
											break;
										case "sa_trtype":
											// The code check skips nulls but treats an empty
											// string as unrecognised. An empty sa_trtype therefore
											// gets a code warning and then an empty finding, while
											// a null one gets only the empty finding. Codes are
											// compared with ==, which is case-sensitive, so a
											// lowercase i is unrecognised.
											if (DoCheckRule(HealthCheckerRuleTypes.CodeValue))
											{
												if (!reader.IsDBNull(field.Key))
												{
													string code = reader.GetStringSafe(field.Key);
													if (!(code == "I" || code == "C"))
													{
														HealthCheckerFeedback.LogTableWarning("sanal", reader, $"Unrecognized code '{code.ToKeyDisplayText()}' in field 'sanal.{field.Value}'. Recognized codes are 'C, I'", "id", "Unique ID", cleanRecord);
														cleanRecord = false;
													}
												}
											}
											if (DoCheckRule(HealthCheckerRuleTypes.EmptyValue))
											{
												if (reader.IsDBNull(field.Key) || reader.GetStringSafe(field.Key) == "")
												{
													if (posted)
													{
														HealthCheckerFeedback.LogTableWarning("sanal", reader, "Field 'sanal.sa_trtype' value is empty but should have a value", "id", "Unique ID", cleanRecord);
													}
													else
													{
														HealthCheckerFeedback.LogTableError("sanal", reader, "Field 'sanal.sa_trtype' value is empty but should have a value", "id", "Unique ID", cleanRecord);
													}
													cleanRecord = false;
												}
											}
											break;
										case "sa_advance":
											// The empty string is an accepted code here, and there
											// is no empty-value rule. Only a value outside "", N
											// and Y is reported, and always as a warning, whether
											// or not the row is posted.
											if (DoCheckRule(HealthCheckerRuleTypes.CodeValue))
											{
												if (!reader.IsDBNull(field.Key))
												{
													string code = reader.GetStringSafe(field.Key);
													if (!(code == "" || code == "N" || code == "Y"))
													{
														HealthCheckerFeedback.LogTableWarning("sanal", reader, $"Unrecognized code '{code.ToKeyDisplayText()}' in field 'sanal.{field.Value}'. Recognized codes are '[Empty], N, Y'", "id", "Unique ID", cleanRecord);
														cleanRecord = false;
													}
												}
											}
											break;
										case "sa_fcdec":
											// The range checks skip nulls and zero.
											// FieldValueIsLess does the comparison against the
											// bound, and value is used only for the zero test and
											// the message. The bounds 0 to 9 are errors: -1 logs
											// the minimum error, 12 the maximum error, and 0
											// through 9 pass.
											if (DoCheckRule(HealthCheckerRuleTypes.MinValue))
											{
												if (!reader.IsDBNull(field.Key))
												{
													decimal value = reader.GetDecimalSafe(field.Key);
													decimal minDec = 0;

													if (value != 0 && reader.FieldValueIsLess(field.Key, minDec))
													{
														HealthCheckerFeedback.LogTableError("sanal", reader, $"Field 'sanal.sa_fcdec' value '{value}' is less than the allowed minimum value '0' that should be stored in the database field", "id", "Unique ID", cleanRecord);
														cleanRecord = false;
													}
												}
											}
											// The minimum and maximum checks are gated by separate
											// rule types, so either can be switched off alone. A
											// value can break at most one of them.
											if (DoCheckRule(HealthCheckerRuleTypes.MaxValue))
											{
												if (!reader.IsDBNull(field.Key))
												{
													decimal value = reader.GetDecimalSafe(field.Key);
													decimal maxDec = 9;

													if (value != 0 && reader.FieldValueIsGreater(field.Key, maxDec))
													{
														HealthCheckerFeedback.LogTableError("sanal", reader, $"Field 'sanal.sa_fcdec' value '{value}' is greater than the allowed maximum value '9' that should be stored in the database field", "id", "Unique ID", cleanRecord);
														cleanRecord = false;
													}
												}
											}
											break;
										case "sa_setdisc":
											// A message that says "expected" is logged as a
											// warning, and one that says "allowed" is logged as an
											// error. Here -999999999 to 9999999999 are warning
											// bounds, so 10000000000 logs the maximum warning and
											// -1000000000 the minimum warning.
											if (DoCheckRule(HealthCheckerRuleTypes.MinValue))
											{
												if (!reader.IsDBNull(field.Key))
												{
													decimal value = reader.GetDecimalSafe(field.Key);
													decimal minDec = -999999999;

													if (value != 0 && reader.FieldValueIsLess(field.Key, minDec))
													{
														HealthCheckerFeedback.LogTableWarning("sanal", reader, $"Field 'sanal.sa_setdisc' value '{value}' is less than the expected minimum value '-999999999' for this field", "id", "Unique ID", cleanRecord);
														cleanRecord = false;
													}
												}
											}
											if (DoCheckRule(HealthCheckerRuleTypes.MaxValue))
											{
												if (!reader.IsDBNull(field.Key))
												{
													decimal value = reader.GetDecimalSafe(field.Key);
													decimal maxDec = 9999999999;

													if (value != 0 && reader.FieldValueIsGreater(field.Key, maxDec))
													{
														HealthCheckerFeedback.LogTableWarning("sanal", reader, $"Field 'sanal.sa_setdisc' value '{value}' is greater than the expected maximum value '9999999999' for this field", "id", "Unique ID", cleanRecord);
														cleanRecord = false;
													}
												}
											}
											break;
										case "sa_ancode":
											if (DoCheckRule(HealthCheckerRuleTypes.EmptyValue))
											{
												if (reader.IsDBNull(field.Key) || reader.GetStringSafe(field.Key) == "")
												{
													if (posted)
													{
														HealthCheckerFeedback.LogTableWarning("sanal", reader, "Field 'sanal.sa_ancode' value is empty but should have a value", "id", "Unique ID", cleanRecord);
													}
													else
													{
														HealthCheckerFeedback.LogTableError("sanal", reader, "Field 'sanal.sa_ancode' value is empty but should have a value", "id", "Unique ID", cleanRecord);
													}
													cleanRecord = false;
												}
											}
											break;
										// The bounds -99999999999 to 999999999999 give warnings.
										// The negative bound has one digit fewer than the positive
										// one, so -100000000000 is reported while 100000000000 is
										// not.
										case "sa_trvalue":
											if (DoCheckRule(HealthCheckerRuleTypes.MinValue))
											{
												if (!reader.IsDBNull(field.Key))
												{
													decimal value = reader.GetDecimalSafe(field.Key);
													decimal minDec = -99999999999;

													if (value != 0 && reader.FieldValueIsLess(field.Key, minDec))
													{
														HealthCheckerFeedback.LogTableWarning("sanal", reader, $"Field 'sanal.sa_trvalue' value '{value}' is less than the expected minimum value '-99999999999' for this field", "id", "Unique ID", cleanRecord);
														cleanRecord = false;
													}
												}
											}
											if (DoCheckRule(HealthCheckerRuleTypes.MaxValue))
											{
												if (!reader.IsDBNull(field.Key))
												{
													decimal value = reader.GetDecimalSafe(field.Key);
													decimal maxDec = 999999999999;

													if (value != 0 && reader.FieldValueIsGreater(field.Key, maxDec))
													{
														HealthCheckerFeedback.LogTableWarning("sanal", reader, $"Field 'sanal.sa_trvalue' value '{value}' is greater than the expected maximum value '999999999999' for this field", "id", "Unique ID", cleanRecord);
														cleanRecord = false;
													}
												}
											}
											break;
										// These error bounds, -9999999999 to 99999999999, are
										// shared with sa_fccost, sa_ssdfval and sa_fcvat, which
										// also log errors. For example, 100000000000 logs the
										// maximum error here.
										case "sa_fcval":
											if (DoCheckRule(HealthCheckerRuleTypes.MinValue))
											{
												if (!reader.IsDBNull(field.Key))
												{
													decimal value = reader.GetDecimalSafe(field.Key);
													decimal minDec = -9999999999;

													if (value != 0 && reader.FieldValueIsLess(field.Key, minDec))
													{
														HealthCheckerFeedback.LogTableError("sanal", reader, $"Field 'sanal.sa_fcval' value '{value}' is less than the allowed minimum value '-9999999999' that should be stored in the database field", "id", "Unique ID", cleanRecord);
														cleanRecord = false;
													}
												}
											}
											if (DoCheckRule(HealthCheckerRuleTypes.MaxValue))
											{
												if (!reader.IsDBNull(field.Key))
												{
													decimal value = reader.GetDecimalSafe(field.Key);
													decimal maxDec = 99999999999;

													if (value != 0 && reader.FieldValueIsGreater(field.Key, maxDec))
													{
														HealthCheckerFeedback.LogTableError("sanal", reader, $"Field 'sanal.sa_fcval' value '{value}' is greater than the allowed maximum value '99999999999' that should be stored in the database field", "id", "Unique ID", cleanRecord);
														cleanRecord = false;
													}
												}
											}
											break;
										// Same warning bounds as sa_trvalue. sa_cost, sa_netmass,
										// sa_suppqty, sa_ssdval and sa_discost repeat this pair.
										case "sa_vatval":
											if (DoCheckRule(HealthCheckerRuleTypes.MinValue))
											{
												if (!reader.IsDBNull(field.Key))
												{
													decimal value = reader.GetDecimalSafe(field.Key);
													decimal minDec = -99999999999;

													if (value != 0 && reader.FieldValueIsLess(field.Key, minDec))
													{
														HealthCheckerFeedback.LogTableWarning("sanal", reader, $"Field 'sanal.sa_vatval' value '{value}' is less than the expected minimum value '-99999999999' for this field", "id", "Unique ID", cleanRecord);
														cleanRecord = false;
													}
												}
											}
											if (DoCheckRule(HealthCheckerRuleTypes.MaxValue))
											{
												if (!reader.IsDBNull(field.Key))
												{
													decimal value = reader.GetDecimalSafe(field.Key);
													decimal maxDec = 999999999999;

													if (value != 0 && reader.FieldValueIsGreater(field.Key, maxDec))
													{
														HealthCheckerFeedback.LogTableWarning("sanal", reader, $"Field 'sanal.sa_vatval' value '{value}' is greater than the expected maximum value '999999999999' for this field", "id", "Unique ID", cleanRecord);
														cleanRecord = false;
													}
												}
											}
											break;
										case "sa_cost":
											if (DoCheckRule(HealthCheckerRuleTypes.MinValue))
											{
												if (!reader.IsDBNull(field.Key))
												{
													decimal value = reader.GetDecimalSafe(field.Key);
													decimal minDec = -99999999999;

													if (value != 0 && reader.FieldValueIsLess(field.Key, minDec))
													{
														HealthCheckerFeedback.LogTableWarning("sanal", reader, $"Field 'sanal.sa_cost' value '{value}' is less than the expected minimum value '-99999999999' for this field", "id", "Unique ID", cleanRecord);
														cleanRecord = false;
													}
												}
											}
											if (DoCheckRule(HealthCheckerRuleTypes.MaxValue))
											{
												if (!reader.IsDBNull(field.Key))
												{
													decimal value = reader.GetDecimalSafe(field.Key);
													decimal maxDec = 999999999999;

													if (value != 0 && reader.FieldValueIsGreater(field.Key, maxDec))
													{
														HealthCheckerFeedback.LogTableWarning("sanal", reader, $"Field 'sanal.sa_cost' value '{value}' is greater than the expected maximum value '999999999999' for this field", "id", "Unique ID", cleanRecord);
														cleanRecord = false;
													}
												}
											}
											break;
										case "sa_fccost":
											if (DoCheckRule(HealthCheckerRuleTypes.MinValue))
											{
												if (!reader.IsDBNull(field.Key))
												{
													decimal value = reader.GetDecimalSafe(field.Key);
													decimal minDec = -9999999999;

													if (value != 0 && reader.FieldValueIsLess(field.Key, minDec))
													{
														HealthCheckerFeedback.LogTableError("sanal", reader, $"Field 'sanal.sa_fccost' value '{value}' is less than the allowed minimum value '-9999999999' that should be stored in the database field", "id", "Unique ID", cleanRecord);
														cleanRecord = false;
													}
												}
											}
											if (DoCheckRule(HealthCheckerRuleTypes.MaxValue))
											{
												if (!reader.IsDBNull(field.Key))
												{
													decimal value = reader.GetDecimalSafe(field.Key);
													decimal maxDec = 99999999999;

													if (value != 0 && reader.FieldValueIsGreater(field.Key, maxDec))
													{
														HealthCheckerFeedback.LogTableError("sanal", reader, $"Field 'sanal.sa_fccost' value '{value}' is greater than the allowed maximum value '99999999999' that should be stored in the database field", "id", "Unique ID", cleanRecord);
														cleanRecord = false;
													}
												}
											}
											break;
										case "sa_vatctry":
											// The accepted codes are H, R, U and N. An empty
											// string fails both the code check and the empty
											// check, so it gives two findings for one column,
											// while a null gives only the empty finding.
											if (DoCheckRule(HealthCheckerRuleTypes.CodeValue))
											{
												if (!reader.IsDBNull(field.Key))
												{
													string code = reader.GetStringSafe(field.Key);
													if (!(code == "H" || code == "R" || code == "U" || code == "N"))
													{
														HealthCheckerFeedback.LogTableWarning("sanal", reader, $"Unrecognized code '{code.ToKeyDisplayText()}' in field 'sanal.{field.Value}'. Recognized codes are 'H, N, R, U'", "id", "Unique ID", cleanRecord);
														cleanRecord = false;
													}
												}
											}
											if (DoCheckRule(HealthCheckerRuleTypes.EmptyValue))
											{
												if (reader.IsDBNull(field.Key) || reader.GetStringSafe(field.Key) == "")
												{
													if (posted)
													{
														HealthCheckerFeedback.LogTableWarning("sanal", reader, "Field 'sanal.sa_vatctry' value is empty but should have a value", "id", "Unique ID", cleanRecord);
													}
													else
													{
														HealthCheckerFeedback.LogTableError("sanal", reader, "Field 'sanal.sa_vatctry' value is empty but should have a value", "id", "Unique ID", cleanRecord);
													}
													cleanRecord = false;
												}
											}
											break;
										case "sa_vattype":
											// The accepted codes are S, N, U and V, with the same
											// two-finding result for an empty string as
											// sa_vatctry.
											if (DoCheckRule(HealthCheckerRuleTypes.CodeValue))
											{
												if (!reader.IsDBNull(field.Key))
												{
													string code = reader.GetStringSafe(field.Key);
													if (!(code == "S" || code == "N" || code == "U" || code == "V"))
													{
														HealthCheckerFeedback.LogTableWarning("sanal", reader, $"Unrecognized code '{code.ToKeyDisplayText()}' in field 'sanal.{field.Value}'. Recognized codes are 'N, S, U, V'", "id", "Unique ID", cleanRecord);
														cleanRecord = false;
													}
												}
											}
											if (DoCheckRule(HealthCheckerRuleTypes.EmptyValue))
											{
												if (reader.IsDBNull(field.Key) || reader.GetStringSafe(field.Key) == "")
												{
													if (posted)
													{
														HealthCheckerFeedback.LogTableWarning("sanal", reader, "Field 'sanal.sa_vattype' value is empty but should have a value", "id", "Unique ID", cleanRecord);
													}
													else
													{
														HealthCheckerFeedback.LogTableError("sanal", reader, "Field 'sanal.sa_vattype' value is empty but should have a value", "id", "Unique ID", cleanRecord);
													}
													cleanRecord = false;
												}
											}
											break;
										case "sa_anvat":
											// sa_anvat has no code list, only the empty check. Its
											// values are matched against ztax in the orphan check
											// further down.
											if (DoCheckRule(HealthCheckerRuleTypes.EmptyValue))
											{
												if (reader.IsDBNull(field.Key) || reader.GetStringSafe(field.Key) == "")
												{
													if (posted)
													{
														HealthCheckerFeedback.LogTableWarning("sanal", reader, "Field 'sanal.sa_anvat' value is empty but should have a value", "id", "Unique ID", cleanRecord);
													}
													else
													{
														HealthCheckerFeedback.LogTableError("sanal", reader, "Field 'sanal.sa_anvat' value is empty but should have a value", "id", "Unique ID", cleanRecord);
													}
													cleanRecord = false;
												}
											}
											break;
										case "sa_vatrate":
											// The bounds -9999 to 99999 give warnings. For
											// example, 150000 logs the maximum warning and -10000
											// the minimum warning.
											if (DoCheckRule(HealthCheckerRuleTypes.MinValue))
											{
												if (!reader.IsDBNull(field.Key))
												{
													decimal value = reader.GetDecimalSafe(field.Key);
													decimal minDec = -9999;

													if (value != 0 && reader.FieldValueIsLess(field.Key, minDec))
													{
														HealthCheckerFeedback.LogTableWarning("sanal", reader, $"Field 'sanal.sa_vatrate' value '{value}' is less than the expected minimum value '-9999' for this field", "id", "Unique ID", cleanRecord);
														cleanRecord = false;
													}
												}
											}
											if (DoCheckRule(HealthCheckerRuleTypes.MaxValue))
											{
												if (!reader.IsDBNull(field.Key))
												{
													decimal value = reader.GetDecimalSafe(field.Key);
													decimal maxDec = 99999;

													if (value != 0 && reader.FieldValueIsGreater(field.Key, maxDec))
													{
														HealthCheckerFeedback.LogTableWarning("sanal", reader, $"Field 'sanal.sa_vatrate' value '{value}' is greater than the expected maximum value '99999' for this field", "id", "Unique ID", cleanRecord);
														cleanRecord = false;
													}
												}
											}
											break;
										case "sa_qty":
											// Same warning bounds as sa_setdisc, -999999999 to
											// 9999999999.
											if (DoCheckRule(HealthCheckerRuleTypes.MinValue))
											{
												if (!reader.IsDBNull(field.Key))
												{
													decimal value = reader.GetDecimalSafe(field.Key);
													decimal minDec = -999999999;

													if (value != 0 && reader.FieldValueIsLess(field.Key, minDec))
													{
														HealthCheckerFeedback.LogTableWarning("sanal", reader, $"Field 'sanal.sa_qty' value '{value}' is less than the expected minimum value '-999999999' for this field", "id", "Unique ID", cleanRecord);
														cleanRecord = false;
													}
												}
											}
											if (DoCheckRule(HealthCheckerRuleTypes.MaxValue))
											{
												if (!reader.IsDBNull(field.Key))
												{
													decimal value = reader.GetDecimalSafe(field.Key);
													decimal maxDec = 9999999999;

													if (value != 0 && reader.FieldValueIsGreater(field.Key, maxDec))
													{
														HealthCheckerFeedback.LogTableWarning("sanal", reader, $"Field 'sanal.sa_qty' value '{value}' is greater than the expected maximum value '9999999999' for this field", "id", "Unique ID", cleanRecord);
														cleanRecord = false;
													}
												}
											}
											break;
										case "sa_netmass":
											if (DoCheckRule(HealthCheckerRuleTypes.MinValue))
											{
												if (!reader.IsDBNull(field.Key))
												{
													decimal value = reader.GetDecimalSafe(field.Key);
													decimal minDec = -99999999999;

													if (value != 0 && reader.FieldValueIsLess(field.Key, minDec))
													{
														HealthCheckerFeedback.LogTableWarning("sanal", reader, $"Field 'sanal.sa_netmass' value '{value}' is less than the expected minimum value '-99999999999' for this field", "id", "Unique ID", cleanRecord);
														cleanRecord = false;
													}
												}
											}
											if (DoCheckRule(HealthCheckerRuleTypes.MaxValue))
											{
												if (!reader.IsDBNull(field.Key))
												{
													decimal value = reader.GetDecimalSafe(field.Key);
													decimal maxDec = 999999999999;

													if (value != 0 && reader.FieldValueIsGreater(field.Key, maxDec))
													{
														HealthCheckerFeedback.LogTableWarning("sanal", reader, $"Field 'sanal.sa_netmass' value '{value}' is greater than the expected maximum value '999999999999' for this field", "id", "Unique ID", cleanRecord);
														cleanRecord = false;
													}
												}
											}
											break;
										case "sa_suppqty":
											if (DoCheckRule(HealthCheckerRuleTypes.MinValue))
											{
												if (!reader.IsDBNull(field.Key))
												{
													decimal value = reader.GetDecimalSafe(field.Key);
													decimal minDec = -99999999999;

													if (value != 0 && reader.FieldValueIsLess(field.Key, minDec))
													{
														HealthCheckerFeedback.LogTableWarning("sanal", reader, $"Field 'sanal.sa_suppqty' value '{value}' is less than the expected minimum value '-99999999999' for this field", "id", "Unique ID", cleanRecord);
														cleanRecord = false;
													}
												}
											}
											if (DoCheckRule(HealthCheckerRuleTypes.MaxValue))
											{
												if (!reader.IsDBNull(field.Key))
												{
													decimal value = reader.GetDecimalSafe(field.Key);
													decimal maxDec = 999999999999;

													if (value != 0 && reader.FieldValueIsGreater(field.Key, maxDec))
													{
														HealthCheckerFeedback.LogTableWarning("sanal", reader, $"Field 'sanal.sa_suppqty' value '{value}' is greater than the expected maximum value '999999999999' for this field", "id", "Unique ID", cleanRecord);
														cleanRecord = false;
													}
												}
											}
											break;
										case "sa_ssdval":
											if (DoCheckRule(HealthCheckerRuleTypes.MinValue))
											{
												if (!reader.IsDBNull(field.Key))
												{
													decimal value = reader.GetDecimalSafe(field.Key);
													decimal minDec = -99999999999;

													if (value != 0 && reader.FieldValueIsLess(field.Key, minDec))
													{
														HealthCheckerFeedback.LogTableWarning("sanal", reader, $"Field 'sanal.sa_ssdval' value '{value}' is less than the expected minimum value '-99999999999' for this field", "id", "Unique ID", cleanRecord);
														cleanRecord = false;
													}
												}
											}
											if (DoCheckRule(HealthCheckerRuleTypes.MaxValue))
											{
												if (!reader.IsDBNull(field.Key))
												{
													decimal value = reader.GetDecimalSafe(field.Key);
													decimal maxDec = 999999999999;

													if (value != 0 && reader.FieldValueIsGreater(field.Key, maxDec))
													{
														HealthCheckerFeedback.LogTableWarning("sanal", reader, $"Field 'sanal.sa_ssdval' value '{value}' is greater than the expected maximum value '999999999999' for this field", "id", "Unique ID", cleanRecord);
														cleanRecord = false;
													}
												}
											}
											break;
										case "sa_ssdfval":
											if (DoCheckRule(HealthCheckerRuleTypes.MinValue))
											{
												if (!reader.IsDBNull(field.Key))
												{
													decimal value = reader.GetDecimalSafe(field.Key);
													decimal minDec = -9999999999;

													if (value != 0 && reader.FieldValueIsLess(field.Key, minDec))
													{
														HealthCheckerFeedback.LogTableError("sanal", reader, $"Field 'sanal.sa_ssdfval' value '{value}' is less than the allowed minimum value '-9999999999' that should be stored in the database field", "id", "Unique ID", cleanRecord);
														cleanRecord = false;
													}
												}
											}
											if (DoCheckRule(HealthCheckerRuleTypes.MaxValue))
											{
												if (!reader.IsDBNull(field.Key))
												{
													decimal value = reader.GetDecimalSafe(field.Key);
													decimal maxDec = 99999999999;

													if (value != 0 && reader.FieldValueIsGreater(field.Key, maxDec))
													{
														HealthCheckerFeedback.LogTableError("sanal", reader, $"Field 'sanal.sa_ssdfval' value '{value}' is greater than the allowed maximum value '99999999999' that should be stored in the database field", "id", "Unique ID", cleanRecord);
														cleanRecord = false;
													}
												}
											}
											break;
										case "sa_discost":
											if (DoCheckRule(HealthCheckerRuleTypes.MinValue))
											{
												if (!reader.IsDBNull(field.Key))
												{
													decimal value = reader.GetDecimalSafe(field.Key);
													decimal minDec = -99999999999;

													if (value != 0 && reader.FieldValueIsLess(field.Key, minDec))
													{
														HealthCheckerFeedback.LogTableWarning("sanal", reader, $"Field 'sanal.sa_discost' value '{value}' is less than the expected minimum value '-99999999999' for this field", "id", "Unique ID", cleanRecord);
														cleanRecord = false;
													}
												}
											}
											if (DoCheckRule(HealthCheckerRuleTypes.MaxValue))
											{
												if (!reader.IsDBNull(field.Key))
												{
													decimal value = reader.GetDecimalSafe(field.Key);
													decimal maxDec = 999999999999;

													if (value != 0 && reader.FieldValueIsGreater(field.Key, maxDec))
													{
														HealthCheckerFeedback.LogTableWarning("sanal", reader, $"Field 'sanal.sa_discost' value '{value}' is greater than the expected maximum value '999999999999' for this field", "id", "Unique ID", cleanRecord);
														cleanRecord = false;
													}
												}
											}
											break;
										case "sa_adjsv":
											// Three rules overlap here: the codes 0, 1 and 2 are
											// the recognised set and give a warning, while the
											// range 0 to 9 gives errors. A value of 5 gives only
											// the code warning. A value of 12 gives the code
											// warning and the maximum error, and -1 gives the code
											// warning and the minimum error.
											if (DoCheckRule(HealthCheckerRuleTypes.CodeValue))
											{
												if (!reader.IsDBNull(field.Key))
												{
													decimal code = reader.GetDecimalSafe(field.Key);
													if (!(code == 0 || code == 1 || code == 2))
													{
														HealthCheckerFeedback.LogTableWarning("sanal", reader, $"Unrecognized code '{code.ToKeyDisplayText()}' in field 'sanal.{field.Value}'. Recognized codes are '0, 1, 2'", "id", "Unique ID", cleanRecord);
														cleanRecord = false;
													}
												}
											}
											if (DoCheckRule(HealthCheckerRuleTypes.MinValue))
											{
												if (!reader.IsDBNull(field.Key))
												{
													decimal value = reader.GetDecimalSafe(field.Key);
													decimal minDec = 0;

													if (value != 0 && reader.FieldValueIsLess(field.Key, minDec))
													{
														HealthCheckerFeedback.LogTableError("sanal", reader, $"Field 'sanal.sa_adjsv' value '{value}' is less than the allowed minimum value '0' that should be stored in the database field", "id", "Unique ID", cleanRecord);
														cleanRecord = false;
													}
												}
											}
											if (DoCheckRule(HealthCheckerRuleTypes.MaxValue))
											{
												if (!reader.IsDBNull(field.Key))
												{
													decimal value = reader.GetDecimalSafe(field.Key);
													decimal maxDec = 9;

													if (value != 0 && reader.FieldValueIsGreater(field.Key, maxDec))
													{
														HealthCheckerFeedback.LogTableError("sanal", reader, $"Field 'sanal.sa_adjsv' value '{value}' is greater than the allowed maximum value '9' that should be stored in the database field", "id", "Unique ID", cleanRecord);
														cleanRecord = false;
													}
												}
											}
											break;
										case "sa_fcvat":
											if (DoCheckRule(HealthCheckerRuleTypes.MinValue))
											{
												if (!reader.IsDBNull(field.Key))
												{
													decimal value = reader.GetDecimalSafe(field.Key);
													decimal minDec = -9999999999;

													if (value != 0 && reader.FieldValueIsLess(field.Key, minDec))
													{
														HealthCheckerFeedback.LogTableError("sanal", reader, $"Field 'sanal.sa_fcvat' value '{value}' is less than the allowed minimum value '-9999999999' that should be stored in the database field", "id", "Unique ID", cleanRecord);
														cleanRecord = false;
													}
												}
											}
											if (DoCheckRule(HealthCheckerRuleTypes.MaxValue))
											{
												if (!reader.IsDBNull(field.Key))
												{
													decimal value = reader.GetDecimalSafe(field.Key);
													decimal maxDec = 99999999999;

													if (value != 0 && reader.FieldValueIsGreater(field.Key, maxDec))
													{
														HealthCheckerFeedback.LogTableError("sanal", reader, $"Field 'sanal.sa_fcvat' value '{value}' is greater than the allowed maximum value '99999999999' that should be stored in the database field", "id", "Unique ID", cleanRecord);
														cleanRecord = false;
													}
												}
											}
											break;
									}

								}

							}

						}
						// Closed once the loop ends, whether it reached the last row or stopped on
						// cancellation.
						reader.Close();
						reader = null;
					}
					HealthCheckerFeedback.LogEndTime("DHC.Table.sanal,Summary,Invalid values");
				}


				// 1. id - Duplicates
				if (DoCheckRule(HealthCheckerRuleTypes.DuplicateValue))
				{
					// The start time is logged as soon as the rule is on, even if the check is
					// then skipped for cancellation or a pre-migration run, so the timing pair is
					// still written.
					HealthCheckerFeedback.LogStartTime("DHC.Table.sanal,Summary,Duplicates");
					// In a pre-migration run, duplicates are not checked at all.
					if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck)
					{
						if ((fieldNames.Contains("id")))
						{

							HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
							// The server does the grouping, so only ids that occur more than once
							// come back, one row per id. For example, three rows with id 42 give
							// one finding.
							SqlDataReader reader = Database.GetDataReader($"SELECT [id], count(*) FROM [sanal] GROUP BY [id] HAVING count(*) > 1", "sanal");
							if (reader != null)
							{
								// counter == 0 is passed as the last argument. It is true for the
								// first duplicate and again after every 100000, so rows 1, 100001,
								// 200001 and so on pass true. Cancellation is tested only before
								// the query runs.
								int counter = 0;
								while (reader.Read())
								{
									HealthCheckerFeedback.LogTableError("sanal", reader, $"Duplicate values '{reader.GetExpression("id")}' found in 'id'. This should be unique.", "id", "Unique ID", counter == 0);
									counter++;
									if (counter == 100000)
										counter = 0;
								}
								reader.Close();
								reader = null;
							}
						}
					}
					HealthCheckerFeedback.LogEndTime("DHC.Table.sanal,Summary,Duplicates");
				}

				// 1. sa_account - String(10)
				// 2. sa_ancode - String(10)
				// 3. sa_anvat - String(20)
				// 4. sa_vatctry - String(20)
				// 5. sa_vattype - String(20)
				// 6. sa_commod - String(40)
				// 7. sa_country - String(40)
				// 8. sa_fcurr - String(18)
				// 9. sa_product - String(10)

				if (DoCheckRule(HealthCheckerRuleTypes.Orphans))
				{
					// Orphan Check
					if ((!HealthCheckerFeedback.Result.ProcessCancelled) && (fieldNames.Contains("sa_account")))
					{
						// Each orphan check needs its key column in sanal and, from
						// GetAllFieldNames, the matching key column in the parent table. If the
						// parent column is missing, the query is skipped, but the timing pair is
						// still written.
						HealthCheckerFeedback.LogStartTime("DHC.Table.sanal,sname,Orphans");
						HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
						string[] foreignFieldNames = Database.GetAllFieldNames("sname", "sanal");
						if (foreignFieldNames.Contains("sn_account"))
						{
							// The LEFT OUTER JOIN keeps every sanal row and leaves the parent
							// columns null where no sname row matches, so a null parent key marks
							// a row with no parent. Blank keys are left out, and a null sa_account
							// fails both the join and the <> '' test, so null keys are never
							// reported.
							SqlDataReader reader = Database.GetDataReader($"SELECT child.* FROM [sanal] child LEFT OUTER JOIN [sname] parent on child.[sa_account] = parent.[sn_account] where parent.[sn_account] is null and (child.[sa_account] <> '') ", "sanal");
							if (reader != null)
							{
								int counter = 0;
								while (reader.Read())
								{
									// One error is logged per orphaned row, not per distinct key,
									// so ten rows sharing a missing account give ten findings.
									// counter works as in the duplicate check.
									HealthCheckerFeedback.LogTableError("sanal", reader, $"Referential integrity issue. No matching record can be found in 'sname' for foreign key '{(reader["sa_account"]).ToKeyDisplayText()}'", "id", "Unique ID", counter == 0);
									counter++;
									if (counter == 100000)
										counter = 0;
								}
								reader.Close();
								reader = null;
							}
						}
						HealthCheckerFeedback.LogEndTime("DHC.Table.sanal,sname,Orphans");
					}

					// Orphan Check
					if ((!HealthCheckerFeedback.Result.ProcessCancelled) && (fieldNames.Contains("sa_ancode")))
					{
						HealthCheckerFeedback.LogStartTime("DHC.Table.sanal,ssale,Orphans");
						HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
						string[] foreignFieldNames = Database.GetAllFieldNames("ssale", "sanal");
						if (foreignFieldNames.Contains("ss_acode"))
						{
							// sa_ancode is matched against ss_acode in ssale, with the same null
							// and blank handling as the sname check.
							SqlDataReader reader = Database.GetDataReader($"SELECT child.* FROM [sanal] child LEFT OUTER JOIN [ssale] parent on child.[sa_ancode] = parent.[ss_acode] where parent.[ss_acode] is null and (child.[sa_ancode] <> '') ", "sanal");
							if (reader != null)
							{
								int counter = 0;
								while (reader.Read())
								{
									HealthCheckerFeedback.LogTableError("sanal", reader, $"Referential integrity issue. No matching record can be found in 'ssale' for foreign key '{(reader["sa_ancode"]).ToKeyDisplayText()}'", "id", "Unique ID", counter == 0);
									counter++;
									if (counter == 100000)
										counter = 0;
								}
								reader.Close();
								reader = null;
							}
						}
						HealthCheckerFeedback.LogEndTime("DHC.Table.sanal,ssale,Orphans");
					}

					// Orphan Check
					if ((!HealthCheckerFeedback.Result.ProcessCancelled) && (fieldNames.Contains("sa_anvat")) && (fieldNames.Contains("sa_vatctry")) && (fieldNames.Contains("sa_vattype")))
					{
						HealthCheckerFeedback.LogStartTime("DHC.Table.sanal,ztax,Orphans");
						HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
						string[] foreignFieldNames = Database.GetAllFieldNames("ztax", "sanal");
						if ((foreignFieldNames.Contains("tx_code")) && (foreignFieldNames.Contains("tx_ctrytyp")) && (foreignFieldNames.Contains("tx_trantyp")))
						{
							// The key has three parts: a row is orphaned when no ztax row matches
							// all of sa_anvat, sa_vatctry and sa_vattype. It is skipped only when
							// none of the three is non-blank, so ('', 'H', 'S') with no matching
							// ztax row is still reported, and so is (NULL, 'H', 'S'). Testing
							// tx_code for null is enough, since on a match it equals the child's
							// sa_anvat.
							SqlDataReader reader = Database.GetDataReader($"SELECT child.* FROM [sanal] child LEFT OUTER JOIN [ztax] parent on child.[sa_anvat] = parent.[tx_code] and child.[sa_vatctry] = parent.[tx_ctrytyp] and child.[sa_vattype] = parent.[tx_trantyp] where parent.[tx_code] is null and (child.[sa_anvat] <> '' or child.[sa_vatctry] <> '' or child.[sa_vattype] <> '') ", "sanal");
							if (reader != null)
							{
								int counter = 0;
								while (reader.Read())
								{
									// The three key parts are shown joined by | in a single
									// message.
									HealthCheckerFeedback.LogTableError("sanal", reader, $"Referential integrity issue. No matching record can be found in 'ztax' for foreign key '{(reader["sa_anvat"]).ToKeyDisplayText()}|{(reader["sa_vatctry"]).ToKeyDisplayText()}|{(reader["sa_vattype"]).ToKeyDisplayText()}'", "id", "Unique ID", counter == 0);
									counter++;
									if (counter == 100000)
										counter = 0;
								}
								reader.Close();
								reader = null;
							}
						}
						HealthCheckerFeedback.LogEndTime("DHC.Table.sanal,ztax,Orphans");
					}

					// Orphan Check
					if ((!HealthCheckerFeedback.Result.ProcessCancelled) && (fieldNames.Contains("sa_commod")))
					{
						HealthCheckerFeedback.LogStartTime("DHC.Table.sanal,vcomm,Orphans");
						HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
						string[] foreignFieldNames = Database.GetAllFieldNames("vcomm", "sanal");
						if (foreignFieldNames.Contains("vc_commod"))
						{
							// sa_commod is matched against vc_commod in vcomm. Blank and null keys
							// are left out as above.
							SqlDataReader reader = Database.GetDataReader($"SELECT child.* FROM [sanal] child LEFT OUTER JOIN [vcomm] parent on child.[sa_commod] = parent.[vc_commod] where parent.[vc_commod] is null and (child.[sa_commod] <> '') ", "sanal");
							if (reader != null)
							{
								int counter = 0;
								while (reader.Read())
								{
									HealthCheckerFeedback.LogTableError("sanal", reader, $"Referential integrity issue. No matching record can be found in 'vcomm' for foreign key '{(reader["sa_commod"]).ToKeyDisplayText()}'", "id", "Unique ID", counter == 0);
									counter++;
									if (counter == 100000)
										counter = 0;
								}
								reader.Close();
								reader = null;
							}
						}
						HealthCheckerFeedback.LogEndTime("DHC.Table.sanal,vcomm,Orphans");
					}

					// Orphan Check
					if ((!HealthCheckerFeedback.Result.ProcessCancelled) && (fieldNames.Contains("sa_country")))
					{
						HealthCheckerFeedback.LogStartTime("DHC.Table.sanal,vcntry,Orphans");
						HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
						string[] foreignFieldNames = Database.GetAllFieldNames("vcntry", "sanal");
						if (foreignFieldNames.Contains("vt_country"))
						{
							// sa_country is matched against vt_country in vcntry. Blank and null
							// keys are left out as above.
							SqlDataReader reader = Database.GetDataReader($"SELECT child.* FROM [sanal] child LEFT OUTER JOIN [vcntry] parent on child.[sa_country] = parent.[vt_country] where parent.[vt_country] is null and (child.[sa_country] <> '') ", "sanal");
							if (reader != null)
							{
								int counter = 0;
								while (reader.Read())
								{
									HealthCheckerFeedback.LogTableError("sanal", reader, $"Referential integrity issue. No matching record can be found in 'vcntry' for foreign key '{(reader["sa_country"]).ToKeyDisplayText()}'", "id", "Unique ID", counter == 0);
									counter++;
									if (counter == 100000)
										counter = 0;
								}
								reader.Close();
								reader = null;
							}
						}
						HealthCheckerFeedback.LogEndTime("DHC.Table.sanal,vcntry,Orphans");
					}

					// Orphan Check
					if ((!HealthCheckerFeedback.Result.ProcessCancelled) && (fieldNames.Contains("sa_fcurr")))
					{
						HealthCheckerFeedback.LogStartTime("DHC.Table.sanal,zxchg,Orphans");
						HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
						string[] foreignFieldNames = Database.GetAllFieldNames("zxchg", "sanal");
						if (foreignFieldNames.Contains("xc_curr"))
						{
							// sa_fcurr is matched against xc_curr in zxchg. Blank and null keys
							// are left out as above.
							SqlDataReader reader = Database.GetDataReader($"SELECT child.* FROM [sanal] child LEFT OUTER JOIN [zxchg] parent on child.[sa_fcurr] = parent.[xc_curr] where parent.[xc_curr] is null and (child.[sa_fcurr] <> '') ", "sanal");
							if (reader != null)
							{
								int counter = 0;
								while (reader.Read())
								{
									HealthCheckerFeedback.LogTableError("sanal", reader, $"Referential integrity issue. No matching record can be found in 'zxchg' for foreign key '{(reader["sa_fcurr"]).ToKeyDisplayText()}'", "id", "Unique ID", counter == 0);
									counter++;
									if (counter == 100000)
										counter = 0;
								}
								reader.Close();
								reader = null;
							}
						}
						HealthCheckerFeedback.LogEndTime("DHC.Table.sanal,zxchg,Orphans");
					}

					// Orphan Check
					if ((!HealthCheckerFeedback.Result.ProcessCancelled) && (fieldNames.Contains("sa_product")))
					{
						HealthCheckerFeedback.LogStartTime("DHC.Table.sanal,cname,Orphans");
						HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
						string[] foreignFieldNames = Database.GetAllFieldNames("cname", "sanal");
						if (foreignFieldNames.Contains("cn_ref"))
						{
							// sa_product is matched against cn_ref in cname. Blank and null keys
							// are left out as above.
							SqlDataReader reader = Database.GetDataReader($"SELECT child.* FROM [sanal] child LEFT OUTER JOIN [cname] parent on child.[sa_product] = parent.[cn_ref] where parent.[cn_ref] is null and (child.[sa_product] <> '') ", "sanal");
							if (reader != null)
							{
								int counter = 0;
								while (reader.Read())
								{
									HealthCheckerFeedback.LogTableError("sanal", reader, $"Referential integrity issue. No matching record can be found in 'cname' for foreign key '{(reader["sa_product"]).ToKeyDisplayText()}'", "id", "Unique ID", counter == 0);
									counter++;
									if (counter == 100000)
										counter = 0;
								}
								reader.Close();
								reader = null;
							}
						}
						HealthCheckerFeedback.LogEndTime("DHC.Table.sanal,cname,Orphans");
					}

					HealthCheckerFeedback.LogEndTime("DHC.Table.sanal,Orphans");
				}
			}

			// Closes the phase opened at the top. It runs whether or not sanal exists, so an
			// absent table still gives a closed phase with no findings.
			HealthCheckerFeedback.LogPhaseEnd();
		}

	}
}
