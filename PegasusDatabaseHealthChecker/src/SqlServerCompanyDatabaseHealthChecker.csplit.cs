/*
 * Checks the rows of the csplit table against configurable rule types and reports every problem it
 * finds through HealthCheckerFeedback. After confirming the table exists, it reads the column
 * names and builds three lists of columns to examine, each filtered by DoCheckRule and by whether
 * the column is present. A single forward-only pass over SELECT * then checks, per row, that
 * nullable columns can be read, flags very old dates, and tests for empty or out-of-range values;
 * a column that could not be read is skipped by the later checks on that row. Separate queries
 * then report duplicate id values and csplit rows whose cz_cnref or cz_cwref has no parent in
 * cname or cware. ProcessCancelled is checked before each row of the main pass and before the
 * duplicate and orphan phases.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel.Composition;
using System.Data.SqlClient;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    partial class SqlServerCompanyDatabaseHealthChecker : CoreHealthChecker
    {
		#region Validate Table csplit

		/// <summary>
		/// Runs every csplit check in a fixed order: per-row value checks, then duplicates, then
		/// orphaned foreign keys. All results go through HealthCheckerFeedback, and nothing is
		/// returned.
		/// </summary>
		void ValidateTable_csplit()
		{
			// Opens the phase that LogPhaseEnd at the bottom closes; that end call runs even when
			// the table is missing.
			HealthCheckerFeedback.LogPhaseStart("Table csplit", "csplit", "Batch Splits");
			// When the table does not exist, every check is skipped and only the phase start and
			// end are logged.
			if (Database.DoesTableExist("csplit"))
			{
				// Get all the fieldnames form csplit
				string[] tableFields = Database.GetAllFieldNames("csplit", "");

				#region Define the fields to validate

				// nullable text types
				List<string> nullableTextFields = new List<string>();
				// A column is added only when the NullValues rule is on and the column exists.
				// Each listed column is later read as text, so that a value the provider cannot
				// convert is reported rather than ending the scan.
				if (DoCheckRule(HealthCheckerRuleTypes.NullValues)
					&& tableFields.Contains("id")
				   ) nullableTextFields.Add("id");
				if (DoCheckRule(HealthCheckerRuleTypes.NullValues)
					&& tableFields.Contains("cz_split")
				   ) nullableTextFields.Add("cz_split");
				if (DoCheckRule(HealthCheckerRuleTypes.NullValues)
					&& tableFields.Contains("cz_qty")
				   ) nullableTextFields.Add("cz_qty");
				if (DoCheckRule(HealthCheckerRuleTypes.NullValues)
					&& tableFields.Contains("cz_qtyiss")
				   ) nullableTextFields.Add("cz_qtyiss");
				if (DoCheckRule(HealthCheckerRuleTypes.NullValues)
					&& tableFields.Contains("cz_qtyret")
				   ) nullableTextFields.Add("cz_qtyret");
				if (DoCheckRule(HealthCheckerRuleTypes.NullValues)
					&& tableFields.Contains("cz_crline")
				   ) nullableTextFields.Add("cz_crline");
				if (DoCheckRule(HealthCheckerRuleTypes.NullValues)
					&& tableFields.Contains("cz_discard")
				   ) nullableTextFields.Add("cz_discard");
				if (DoCheckRule(HealthCheckerRuleTypes.NullValues)
					&& tableFields.Contains("cz_retdsrd")
				   ) nullableTextFields.Add("cz_retdsrd");
				if (DoCheckRule(HealthCheckerRuleTypes.NullValues)
					&& tableFields.Contains("cz_takeqty")
				   ) nullableTextFields.Add("cz_takeqty");
				if (DoCheckRule(HealthCheckerRuleTypes.NullValues)
					&& tableFields.Contains("cz_takeadj")
				   ) nullableTextFields.Add("cz_takeadj");

				// dates
				// Grab the indexes for the fields
				List<KeyValuePair<int, string>> dateFields = new List<KeyValuePair<int, string>>();
				// Each entry pairs a column ordinal with its name, so the date check can call
				// IsDBNull and GetDateTime by position. The DateTooOld rule gates every entry.
				if (DoCheckRule(HealthCheckerRuleTypes.DateTooOld)
					&& tableFields.Contains("datecreated")
					) dateFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("datecreated"), "datecreated"));
				if (DoCheckRule(HealthCheckerRuleTypes.DateTooOld)
					&& tableFields.Contains("datemodified")
					) dateFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("datemodified"), "datemodified"));
				if (DoCheckRule(HealthCheckerRuleTypes.DateTooOld)
					&& tableFields.Contains("cz_date")
					) dateFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("cz_date"), "cz_date"));
				if (DoCheckRule(HealthCheckerRuleTypes.DateTooOld)
					&& tableFields.Contains("cz_takedte")
					) dateFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("cz_takedte"), "cz_takedte"));

				// Value Range
				// Grab the indexes for the fields
				// Get index for fields that need to be checked
				List<KeyValuePair<int, string>> arrayIndexes = new List<KeyValuePair<int, string>>();
				// Unlike the other two lists, these entries are added whenever the column exists,
				// whatever rules are on. Each case in the switch further down checks its own rule
				// before testing a value.
				if (tableFields.Contains("id")) arrayIndexes.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("id"), "id"));
				if (tableFields.Contains("datecreated")) arrayIndexes.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("datecreated"), "datecreated"));
				if (tableFields.Contains("datemodified")) arrayIndexes.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("datemodified"), "datemodified"));
				if (tableFields.Contains("state")) arrayIndexes.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("state"), "state"));
				if (tableFields.Contains("cz_split")) arrayIndexes.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("cz_split"), "cz_split"));
				if (tableFields.Contains("cz_qty")) arrayIndexes.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("cz_qty"), "cz_qty"));
				if (tableFields.Contains("cz_qtyiss")) arrayIndexes.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("cz_qtyiss"), "cz_qtyiss"));
				if (tableFields.Contains("cz_qtyret")) arrayIndexes.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("cz_qtyret"), "cz_qtyret"));
				if (tableFields.Contains("cz_crline")) arrayIndexes.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("cz_crline"), "cz_crline"));
				if (tableFields.Contains("cz_discard")) arrayIndexes.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("cz_discard"), "cz_discard"));
				if (tableFields.Contains("cz_retdsrd")) arrayIndexes.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("cz_retdsrd"), "cz_retdsrd"));
				if (tableFields.Contains("cz_takeqty")) arrayIndexes.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("cz_takeqty"), "cz_takeqty"));
				if (tableFields.Contains("cz_takeadj")) arrayIndexes.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("cz_takeadj"), "cz_takeadj"));

				#endregion

				// Because arrayIndexes gets an entry for any column it knows, this test only skips
				// the full table scan when none of those columns exist.
				if (nullableTextFields.Count > 0 || dateFields.Count > 0 || arrayIndexes.Count > 0)
				{
					HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
					// This key matches the LogEndTime call after the scan, so the timing covers
					// the whole read, including when the reader is null.
					HealthCheckerFeedback.LogStartTime("DHC.Table.csplit,Summary,Invalid values");
					// Reads every column of every row, so the ordinals stored in dateFields and
					// arrayIndexes line up with this reader's columns.
					SqlDataReader dReader = Database.GetDataReader("SELECT * FROM [csplit]", "csplit", "");
					// A null reader means the query could not be opened; the row checks are then
					// skipped, but the end time is still logged.
					if (dReader != null)
					{
						// Counts toward the next batch progress message and is reset to zero each
						// time a batch is reported.
						int invalidRecCnt = 0;
						// Stays true until the first issue of this pass is logged; it is then set
						// to false and passed to later LogTableError and LogTableWarning calls.
						bool firstrecord = true;
						int batchNumber = 0;
						string currentFieldValue = string.Empty;
						// Cancellation is tested before each row is read, so a cancel stops the
						// scan after the current row, and the reader is still closed below.
						while (!HealthCheckerFeedback.Result.ProcessCancelled && dReader.Read())
						{
							// Holds the names of columns whose value threw on read in this row, so
							// the range checks below do not read them again.
							var badFields = new List<string>();

							#region Nullable / empty / invalid length checks

							foreach (string fieldName in nullableTextFields)
							{
								try
								{
									// Only tests that the value can be read and turned into text.
									// The string itself is not examined further.
									currentFieldValue = dReader[fieldName].ToString();
								}
								catch (InvalidOperationException err)
								{
									// This provider message marks a stored decimal that cannot be
									// represented on read, so a specific explanation is logged
									// instead of the raw message.
									if (err.Message.StartsWith("The provider could not determine the Decimal value"))
										HealthCheckerFeedback.LogTableError("csplit", dReader, "Cannot read value from 'csplit." + fieldName + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Unique ID", firstrecord);
									else
										HealthCheckerFeedback.LogTableError("csplit", dReader, "Cannot read value from 'csplit." + fieldName + "'. Reason: " + err.Message + ".", "id", "Unique ID", firstrecord);
									// Recording the column here makes the value range check skip
									// it for this row, because reading it there would fail in the
									// same way.
									badFields.Add(fieldName);
									firstrecord = false;
								}
								catch (Exception err)
								{
									HealthCheckerFeedback.LogTableError("csplit", dReader, "Cannot read value from 'csplit." + fieldName + "'. Reason: " + err.Message + ".", "id", "Unique ID", firstrecord);
									firstrecord = false;
								}

								// The counter goes up once for each column processed in this loop,
								// whether or not the read failed.
								invalidRecCnt++;
								// After 100000 increments a numbered batch message is logged and
								// the count starts again, so batch 1 appears at the 100000th step,
								// batch 2 at the 200000th, and so on.
								if (invalidRecCnt == 100000)
								{
									batchNumber++;
									HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", batchNumber));
									invalidRecCnt = 0;
								}
							}

							#endregion

							#region Date checks

							foreach (KeyValuePair<int, string> field in dateFields)
							{
								// NULL dates are skipped. Only years below 1899 go further: a year
								// of 1900 passes with no message, while 1850 is examined.
								if (!dReader.IsDBNull(field.Key) && dReader.GetDateTime(field.Key).Year < 1899)
								{
									DateTime dt = dReader.GetDateTime(field.Key);
									// 1753 is the earliest year SQL Server's datetime type holds,
									// so a year such as 1700 is logged as an error. A year from
									// 1753 to 1898, such as 1800, gets a warning instead.
									if (dt.Year < 1753)
										HealthCheckerFeedback.LogTableError("csplit", dReader, "Invalid date '" + dt.ToString("dd/MM/yyyy") + "' in field '" + field.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
									else
										HealthCheckerFeedback.LogTableWarning("csplit", dReader, "Suspect date '" + dt.ToString("dd/MM/yyyy") + "' in field '" + field.Value + "'. Very old date encountered.", "id", "Unique ID", true);
								}
							}

							#endregion

							#region Record State

							// The state column is read by name, and only when it exists. A row
							// whose state reads as "2" has its empty-value findings logged as
							// warnings rather than errors.
							bool deletedRecord = tableFields.Contains("state") && dReader["state"].ToString() == "2";

							#endregion

							#region Value range checks

							// Runs through each known column in the order it was added. A column
							// that has no case in the switch is passed over.
							foreach (KeyValuePair<int, string> field in arrayIndexes)
							{
								// Skips any column whose read already threw in the nullable check
								// of this row.
								if (!badFields.Contains(field.Value))
								{

									#region Check for empty values

									// Each case handles one column. The first four test for empty
									// values; the rest test numeric lower and upper bounds under
									// separate rules.
									switch (field.Value)
									{
										case "id":
											if (DoCheckRule(HealthCheckerRuleTypes.EmptyValues))
											{
												// NULL always counts as empty. A zero id counts as
												// empty only outside a pre-migration check, so
												// during one an id of 0 is not reported.
												if (dReader.IsDBNull(field.Key) || (dReader.GetInt32Safe(field.Key) == 0 && !IsPreMigrationHealthCheck))
												{
													if (deletedRecord)
														HealthCheckerFeedback.LogTableWarning("csplit", dReader, "Field 'csplit.id' value is empty but should have a value", "id", "Unique ID", firstrecord);
													else
														HealthCheckerFeedback.LogTableError("csplit", dReader, "Field 'csplit.id' value is empty but should have a value", "id", "Unique ID", firstrecord);
													firstrecord = false;
												}
											}
											break;
										case "datecreated":
											if (DoCheckRule(HealthCheckerRuleTypes.EmptyValues))
											{
												// A date equal to VariantBlankDate is treated as
												// empty, the same as NULL.
												if (dReader.IsDBNull(field.Key) || dReader.GetDateTime(field.Key) == VariantBlankDate)
												{
													if (deletedRecord)
														HealthCheckerFeedback.LogTableWarning("csplit", dReader, "Field 'csplit.datecreated' value is empty but should have a value", "id", "Unique ID", firstrecord);
													else
														HealthCheckerFeedback.LogTableError("csplit", dReader, "Field 'csplit.datecreated' value is empty but should have a value", "id", "Unique ID", firstrecord);
													firstrecord = false;
												}
											}
											break;
										case "datemodified":
											if (DoCheckRule(HealthCheckerRuleTypes.EmptyValues))
											{
												// Uses the same empty test as datecreated: NULL, or
												// a value equal to VariantBlankDate.
												if (dReader.IsDBNull(field.Key) || dReader.GetDateTime(field.Key) == VariantBlankDate)
												{
													if (deletedRecord)
														HealthCheckerFeedback.LogTableWarning("csplit", dReader, "Field 'csplit.datemodified' value is empty but should have a value", "id", "Unique ID", firstrecord);
													else
														HealthCheckerFeedback.LogTableError("csplit", dReader, "Field 'csplit.datemodified' value is empty but should have a value", "id", "Unique ID", firstrecord);
													firstrecord = false;
												}
											}
											break;
										case "state":
											if (DoCheckRule(HealthCheckerRuleTypes.EmptyValues))
											{
												// A state of NULL or 0 is empty. The deletedRecord
												// flag computed above decides whether this is logged
												// as a warning or an error.
												if (dReader.IsDBNull(field.Key) || dReader.GetInt16Safe(field.Key) == 0)
												{
													if (deletedRecord)
														HealthCheckerFeedback.LogTableWarning("csplit", dReader, "Field 'csplit.state' value is empty but should have a value", "id", "Unique ID", firstrecord);
													else
														HealthCheckerFeedback.LogTableError("csplit", dReader, "Field 'csplit.state' value is empty but should have a value", "id", "Unique ID", firstrecord);
													firstrecord = false;
												}
											}
											break;
										case "cz_split":
											// The NumberTooSmall and NumberTooLarge rules are
											// checked on their own, so either bound can be tested
											// without the other. In both, NULL values are skipped.
											if (DoCheckRule(HealthCheckerRuleTypes.NumberTooSmall))
											{
												if (!dReader.IsDBNull(field.Key))
												{
													Decimal currentFieldDecimalValue = dReader.GetDecimalSafe(field.Key);
													Decimal minVal = -999;
													// The non-zero test comes first, so a zero value
													// never reaches the comparison. With a minimum of
													// -999, a value of -1000 is logged and -999 is not.
													if (currentFieldDecimalValue != 0 && dReader.FieldValueIsLess<Decimal>(field.Key, minVal))
													{
														HealthCheckerFeedback.LogTableError("csplit", dReader, string.Format("Field 'csplit.cz_split' value '{0}' is less than the allowed minimum value '-999' that should be stored in the database field", currentFieldDecimalValue), "id", "Unique ID", firstrecord);
														firstrecord = false;
													}
												}
											}
											if (DoCheckRule(HealthCheckerRuleTypes.NumberTooLarge))
											{
												if (!dReader.IsDBNull(field.Key))
												{
													Decimal currentFieldDecimalValue = dReader.GetDecimalSafe(field.Key);
													Decimal maxVal = 9999;
													// With a maximum of 9999, a value of 10000 is
													// logged, while 9999 passes.
													if (currentFieldDecimalValue != 0 && dReader.FieldValueIsGreater<Decimal>(field.Key, maxVal))
													{
														HealthCheckerFeedback.LogTableError("csplit", dReader, string.Format("Field 'csplit.cz_split' value '{0}' is greater than the allowed maximum value '9999' that should be stored in the database field", currentFieldDecimalValue), "id", "Unique ID", firstrecord);
														firstrecord = false;
													}
												}
											}
											break;
										case "cz_qty":
											if (DoCheckRule(HealthCheckerRuleTypes.NumberTooSmall))
											{
												if (!dReader.IsDBNull(field.Key))
												{
													Decimal currentFieldDecimalValue = dReader.GetDecimalSafe(field.Key);
													// This column allows values from -99999999 up to
													// 999999999, the same range used by most of the
													// columns that follow. For example, -100000000 is
													// reported as too small.
													Decimal minVal = -99999999;
													if (currentFieldDecimalValue != 0 && dReader.FieldValueIsLess<Decimal>(field.Key, minVal))
													{
														HealthCheckerFeedback.LogTableError("csplit", dReader, string.Format("Field 'csplit.cz_qty' value '{0}' is less than the allowed minimum value '-99999999' that should be stored in the database field", currentFieldDecimalValue), "id", "Unique ID", firstrecord);
														firstrecord = false;
													}
												}
											}
											if (DoCheckRule(HealthCheckerRuleTypes.NumberTooLarge))
											{
												if (!dReader.IsDBNull(field.Key))
												{
													Decimal currentFieldDecimalValue = dReader.GetDecimalSafe(field.Key);
													Decimal maxVal = 999999999;
													// A value of 1000000000 is reported here as greater
													// than 999999999.
													if (currentFieldDecimalValue != 0 && dReader.FieldValueIsGreater<Decimal>(field.Key, maxVal))
													{
														HealthCheckerFeedback.LogTableError("csplit", dReader, string.Format("Field 'csplit.cz_qty' value '{0}' is greater than the allowed maximum value '999999999' that should be stored in the database field", currentFieldDecimalValue), "id", "Unique ID", firstrecord);
														firstrecord = false;
													}
												}
											}
											break;
										case "cz_qtyiss":
											if (DoCheckRule(HealthCheckerRuleTypes.NumberTooSmall))
											{
												if (!dReader.IsDBNull(field.Key))
												{
													Decimal currentFieldDecimalValue = dReader.GetDecimalSafe(field.Key);
													Decimal minVal = -99999999;
													if (currentFieldDecimalValue != 0 && dReader.FieldValueIsLess<Decimal>(field.Key, minVal))
													{
														HealthCheckerFeedback.LogTableError("csplit", dReader, string.Format("Field 'csplit.cz_qtyiss' value '{0}' is less than the allowed minimum value '-99999999' that should be stored in the database field", currentFieldDecimalValue), "id", "Unique ID", firstrecord);
														firstrecord = false;
													}
												}
											}
											if (DoCheckRule(HealthCheckerRuleTypes.NumberTooLarge))
											{
												if (!dReader.IsDBNull(field.Key))
												{
													Decimal currentFieldDecimalValue = dReader.GetDecimalSafe(field.Key);
													Decimal maxVal = 999999999;
													if (currentFieldDecimalValue != 0 && dReader.FieldValueIsGreater<Decimal>(field.Key, maxVal))
													{
														HealthCheckerFeedback.LogTableError("csplit", dReader, string.Format("Field 'csplit.cz_qtyiss' value '{0}' is greater than the allowed maximum value '999999999' that should be stored in the database field", currentFieldDecimalValue), "id", "Unique ID", firstrecord);
														firstrecord = false;
													}
												}
											}
											break;
										case "cz_qtyret":
											if (DoCheckRule(HealthCheckerRuleTypes.NumberTooSmall))
											{
												if (!dReader.IsDBNull(field.Key))
												{
													Decimal currentFieldDecimalValue = dReader.GetDecimalSafe(field.Key);
													Decimal minVal = -99999999;
													if (currentFieldDecimalValue != 0 && dReader.FieldValueIsLess<Decimal>(field.Key, minVal))
													{
														HealthCheckerFeedback.LogTableError("csplit", dReader, string.Format("Field 'csplit.cz_qtyret' value '{0}' is less than the allowed minimum value '-99999999' that should be stored in the database field", currentFieldDecimalValue), "id", "Unique ID", firstrecord);
														firstrecord = false;
													}
												}
											}
											if (DoCheckRule(HealthCheckerRuleTypes.NumberTooLarge))
											{
												if (!dReader.IsDBNull(field.Key))
												{
													Decimal currentFieldDecimalValue = dReader.GetDecimalSafe(field.Key);
													Decimal maxVal = 999999999;
													if (currentFieldDecimalValue != 0 && dReader.FieldValueIsGreater<Decimal>(field.Key, maxVal))
													{
														HealthCheckerFeedback.LogTableError("csplit", dReader, string.Format("Field 'csplit.cz_qtyret' value '{0}' is greater than the allowed maximum value '999999999' that should be stored in the database field", currentFieldDecimalValue), "id", "Unique ID", firstrecord);
														firstrecord = false;
													}
												}
											}
											break;
										case "cz_crline":
											if (DoCheckRule(HealthCheckerRuleTypes.NumberTooSmall))
											{
												if (!dReader.IsDBNull(field.Key))
												{
													Decimal currentFieldDecimalValue = dReader.GetDecimalSafe(field.Key);
													// This column allows values from -999999 to 9999999,
													// so -1000000 or 10000000 would be reported.
													Decimal minVal = -999999;
													if (currentFieldDecimalValue != 0 && dReader.FieldValueIsLess<Decimal>(field.Key, minVal))
													{
														HealthCheckerFeedback.LogTableError("csplit", dReader, string.Format("Field 'csplit.cz_crline' value '{0}' is less than the allowed minimum value '-999999' that should be stored in the database field", currentFieldDecimalValue), "id", "Unique ID", firstrecord);
														firstrecord = false;
													}
												}
											}
											if (DoCheckRule(HealthCheckerRuleTypes.NumberTooLarge))
											{
												if (!dReader.IsDBNull(field.Key))
												{
													Decimal currentFieldDecimalValue = dReader.GetDecimalSafe(field.Key);
													Decimal maxVal = 9999999;
													if (currentFieldDecimalValue != 0 && dReader.FieldValueIsGreater<Decimal>(field.Key, maxVal))
													{
														HealthCheckerFeedback.LogTableError("csplit", dReader, string.Format("Field 'csplit.cz_crline' value '{0}' is greater than the allowed maximum value '9999999' that should be stored in the database field", currentFieldDecimalValue), "id", "Unique ID", firstrecord);
														firstrecord = false;
													}
												}
											}
											break;
										case "cz_discard":
											if (DoCheckRule(HealthCheckerRuleTypes.NumberTooSmall))
											{
												if (!dReader.IsDBNull(field.Key))
												{
													Decimal currentFieldDecimalValue = dReader.GetDecimalSafe(field.Key);
													Decimal minVal = -99999999;
													if (currentFieldDecimalValue != 0 && dReader.FieldValueIsLess<Decimal>(field.Key, minVal))
													{
														HealthCheckerFeedback.LogTableError("csplit", dReader, string.Format("Field 'csplit.cz_discard' value '{0}' is less than the allowed minimum value '-99999999' that should be stored in the database field", currentFieldDecimalValue), "id", "Unique ID", firstrecord);
														firstrecord = false;
													}
												}
											}
											if (DoCheckRule(HealthCheckerRuleTypes.NumberTooLarge))
											{
												if (!dReader.IsDBNull(field.Key))
												{
													Decimal currentFieldDecimalValue = dReader.GetDecimalSafe(field.Key);
													Decimal maxVal = 999999999;
													if (currentFieldDecimalValue != 0 && dReader.FieldValueIsGreater<Decimal>(field.Key, maxVal))
													{
														HealthCheckerFeedback.LogTableError("csplit", dReader, string.Format("Field 'csplit.cz_discard' value '{0}' is greater than the allowed maximum value '999999999' that should be stored in the database field", currentFieldDecimalValue), "id", "Unique ID", firstrecord);
														firstrecord = false;
													}
												}
											}
											break;
										case "cz_retdsrd":
											if (DoCheckRule(HealthCheckerRuleTypes.NumberTooSmall))
											{
												if (!dReader.IsDBNull(field.Key))
												{
													Decimal currentFieldDecimalValue = dReader.GetDecimalSafe(field.Key);
													Decimal minVal = -99999999;
													if (currentFieldDecimalValue != 0 && dReader.FieldValueIsLess<Decimal>(field.Key, minVal))
													{
														HealthCheckerFeedback.LogTableError("csplit", dReader, string.Format("Field 'csplit.cz_retdsrd' value '{0}' is less than the allowed minimum value '-99999999' that should be stored in the database field", currentFieldDecimalValue), "id", "Unique ID", firstrecord);
														firstrecord = false;
													}
												}
											}
											if (DoCheckRule(HealthCheckerRuleTypes.NumberTooLarge))
											{
												if (!dReader.IsDBNull(field.Key))
												{
													Decimal currentFieldDecimalValue = dReader.GetDecimalSafe(field.Key);
													Decimal maxVal = 999999999;
													if (currentFieldDecimalValue != 0 && dReader.FieldValueIsGreater<Decimal>(field.Key, maxVal))
													{
														HealthCheckerFeedback.LogTableError("csplit", dReader, string.Format("Field 'csplit.cz_retdsrd' value '{0}' is greater than the allowed maximum value '999999999' that should be stored in the database field", currentFieldDecimalValue), "id", "Unique ID", firstrecord);
														firstrecord = false;
													}
												}
											}
											break;
										case "cz_takeqty":
											if (DoCheckRule(HealthCheckerRuleTypes.NumberTooSmall))
											{
												if (!dReader.IsDBNull(field.Key))
												{
													Decimal currentFieldDecimalValue = dReader.GetDecimalSafe(field.Key);
													Decimal minVal = -99999999;
													if (currentFieldDecimalValue != 0 && dReader.FieldValueIsLess<Decimal>(field.Key, minVal))
													{
														HealthCheckerFeedback.LogTableError("csplit", dReader, string.Format("Field 'csplit.cz_takeqty' value '{0}' is less than the allowed minimum value '-99999999' that should be stored in the database field", currentFieldDecimalValue), "id", "Unique ID", firstrecord);
														firstrecord = false;
													}
												}
											}
											if (DoCheckRule(HealthCheckerRuleTypes.NumberTooLarge))
											{
												if (!dReader.IsDBNull(field.Key))
												{
													Decimal currentFieldDecimalValue = dReader.GetDecimalSafe(field.Key);
													Decimal maxVal = 999999999;
													if (currentFieldDecimalValue != 0 && dReader.FieldValueIsGreater<Decimal>(field.Key, maxVal))
													{
														HealthCheckerFeedback.LogTableError("csplit", dReader, string.Format("Field 'csplit.cz_takeqty' value '{0}' is greater than the allowed maximum value '999999999' that should be stored in the database field", currentFieldDecimalValue), "id", "Unique ID", firstrecord);
														firstrecord = false;
													}
												}
											}
											break;
										case "cz_takeadj":
											if (DoCheckRule(HealthCheckerRuleTypes.NumberTooSmall))
											{
												if (!dReader.IsDBNull(field.Key))
												{
													Decimal currentFieldDecimalValue = dReader.GetDecimalSafe(field.Key);
													Decimal minVal = -99999999;
													if (currentFieldDecimalValue != 0 && dReader.FieldValueIsLess<Decimal>(field.Key, minVal))
													{
														HealthCheckerFeedback.LogTableError("csplit", dReader, string.Format("Field 'csplit.cz_takeadj' value '{0}' is less than the allowed minimum value '-99999999' that should be stored in the database field", currentFieldDecimalValue), "id", "Unique ID", firstrecord);
														firstrecord = false;
													}
												}
											}
											if (DoCheckRule(HealthCheckerRuleTypes.NumberTooLarge))
											{
												if (!dReader.IsDBNull(field.Key))
												{
													Decimal currentFieldDecimalValue = dReader.GetDecimalSafe(field.Key);
													Decimal maxVal = 999999999;
													if (currentFieldDecimalValue != 0 && dReader.FieldValueIsGreater<Decimal>(field.Key, maxVal))
													{
														HealthCheckerFeedback.LogTableError("csplit", dReader, string.Format("Field 'csplit.cz_takeadj' value '{0}' is greater than the allowed maximum value '999999999' that should be stored in the database field", currentFieldDecimalValue), "id", "Unique ID", firstrecord);
														firstrecord = false;
													}
												}
											}
											break;
									}

									#endregion
								}
							}

                            #endregion
                        }

                        // The reader is closed once the loop ends, whether it ran to the last row
                        // or stopped on cancellation, before the duplicate and orphan queries open
                        // their own readers.
                        dReader.Close();
						dReader = null;
					}
					HealthCheckerFeedback.LogEndTime("DHC.Table.csplit,Summary,Invalid values");
				}

				// The start and end times for duplicates are logged whenever the rule is on, even
				// if the query inside is skipped.
				if (DoCheckRule(HealthCheckerRuleTypes.DuplicateValues))
				{
					HealthCheckerFeedback.LogStartTime("DHC.Table.csplit,Summary,Duplicates");
					// Skipped when the run is cancelled, during a pre-migration check, or when the
					// table has no id column.
					if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && tableFields.Contains("id"))
					{
						HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
						// Returns one row for each id value that occurs more than once, so an id
						// present three times gives a single row.
						SqlDataReader d2Reader = Database.GetDataReader("SELECT [id], count(*) FROM [csplit] GROUP BY [id] HAVING count(*) > 1", "csplit", "");
						if (d2Reader != null)
						{
							int recCnt = 0;
							while (d2Reader.Read())
							{
								// The last argument is true for the first duplicate and again each
								// time recCnt has just wrapped back to zero.
								HealthCheckerFeedback.LogTableError("csplit", d2Reader, "Duplicate values '" + d2Reader.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Unique ID", (recCnt == 0));
								recCnt++;
								// Resetting at 100000 makes the first-flag above true again at
								// rows 100001, 200001, and so on.
								if (recCnt == 100000) recCnt = 0;
							}
							d2Reader.Close();
							d2Reader = null;
						}
					}
					HealthCheckerFeedback.LogEndTime("DHC.Table.csplit,Summary,Duplicates");
				}

				#region Referential Integrity Checks

				// Each foreign key is checked in its own block, with its own cancellation test and
				// timing keys.
				if (DoCheckRule(HealthCheckerRuleTypes.OrphanedForeignKeys))
				{
					// Check foreign key  'cz_cnref' in 'csplit'
					if (!HealthCheckerFeedback.Result.ProcessCancelled && tableFields.Contains("cz_cnref"))
					{
						HealthCheckerFeedback.LogStartTime("DHC.Table.csplit,cname,Orphans");
						HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
						// The parent table's key column is checked before querying, so when cn_ref
						// is missing the join is not run, though the timing for this check is
						// still logged.
						string[] cname_keyFields = Database.GetAllFieldNames("cname", "csplit"); // Get all the fieldnames for this table
						if (cname_keyFields.Contains("cn_ref"))
						{
							// The left join keeps the child rows that have no parent match. Rows
							// whose cz_cnref is an empty string are excluded, and so are NULL
							// keys, because NULL <> '' is never true in SQL.
							SqlDataReader dReader = Database.GetDataReader("SELECT child.* FROM [csplit] child LEFT OUTER JOIN [cname] parent on child.[cz_cnref] = parent.[cn_ref] where parent.[cn_ref] is null and (child.[cz_cnref] <> '') ", "csplit", "");
							if (dReader != null)
							{
								int recCnt = 0;
								while (dReader.Read())
								{
									// Each orphaned row is logged with its foreign key value shown
									// through ToKeyDisplayText. The counter works like the one in
									// the duplicate check.
									HealthCheckerFeedback.LogTableError("csplit", dReader, "Referential integrity issue. No matching record can be found in 'cname' for foreign key '" + dReader["cz_cnref"].ToKeyDisplayText() + "'", "id", "Unique ID", (recCnt == 0));
									recCnt++;
									if (recCnt == 100000) recCnt = 0;
								}
								dReader.Close();
								dReader = null;
							}
						}
						HealthCheckerFeedback.LogEndTime("DHC.Table.csplit,cname,Orphans");
					}
					// Check foreign key  'cz_cwref' in 'csplit'
					if (!HealthCheckerFeedback.Result.ProcessCancelled && tableFields.Contains("cz_cwref"))
					{
						HealthCheckerFeedback.LogStartTime("DHC.Table.csplit,cware,Orphans");
						HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
						// The same pattern as the cname check, here testing that cware has a
						// cw_code column before the join runs.
						string[] cware_keyFields = Database.GetAllFieldNames("cware", "csplit"); // Get all the fieldnames for this table
						if (cware_keyFields.Contains("cw_code"))
						{
							// Finds csplit rows whose non-empty, non-NULL cz_cwref matches no
							// cw_code in cware.
							SqlDataReader dReader = Database.GetDataReader("SELECT child.* FROM [csplit] child LEFT OUTER JOIN [cware] parent on child.[cz_cwref] = parent.[cw_code] where parent.[cw_code] is null and (child.[cz_cwref] <> '') ", "csplit", "");
							if (dReader != null)
							{
								int recCnt = 0;
								while (dReader.Read())
								{
									// The first-flag is true on the first orphan and again after
									// each wrap of recCnt at 100000.
									HealthCheckerFeedback.LogTableError("csplit", dReader, "Referential integrity issue. No matching record can be found in 'cware' for foreign key '" + dReader["cz_cwref"].ToKeyDisplayText() + "'", "id", "Unique ID", (recCnt == 0));
									recCnt++;
									if (recCnt == 100000) recCnt = 0;
								}
								dReader.Close();
								dReader = null;
							}
						}
						HealthCheckerFeedback.LogEndTime("DHC.Table.csplit,cware,Orphans");
					}

					HealthCheckerFeedback.LogEndTime("DHC.Table.csplit,Orphans");
				}

				#endregion

			}
			// Closes the phase opened by LogPhaseStart, both when the table exists and when it is
			// missing.
			HealthCheckerFeedback.LogPhaseEnd();
		}

		#endregion
	}
}
