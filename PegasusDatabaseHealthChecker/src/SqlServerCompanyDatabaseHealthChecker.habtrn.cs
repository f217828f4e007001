/*
 * Checks the habtrn table, logged as Absence Records, of a SQL Server company database for bad
 * data and reports each finding through HealthCheckerFeedback. A single pass over every row does
 * three things: it reads numeric columns to catch values the provider cannot convert, it flags
 * dates before 1899, and it applies required-value and min/max rules to known columns. Separate
 * queries then find duplicate ids and rows whose hb_group, hb_reason or hb_ref has no matching
 * parent in wparm, hsreas or wname. Each check depends on its DoCheckRule rule type and on the
 * column existing, so a missing column is skipped rather than failing. The feedback object's
 * cancel flag is consulted between steps and before each row of the main scan.
 */
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    internal partial class SqlServerCompanyDatabaseHealthChecker : CoreHealthChecker
    {

	/// <summary>
	/// Runs every habtrn check in a fixed order: it builds the column lists, scans the rows, then
	/// checks for duplicates, then for orphans. It returns nothing, and all results go to
	/// HealthCheckerFeedback. If the table does not exist, only the phase start and end are logged.
	/// </summary>
	private void ValidateTable_habtrn()
	{
		// The phase is opened before the existence test, so it is logged even for a missing table
		// and always pairs with the LogPhaseEnd call at the bottom.
		HealthCheckerFeedback.LogPhaseStart("Table habtrn", "habtrn", "Absence Records");

		// Everything below, including the duplicate and orphan checks, runs only when the table is
		// present.
		if (Database.DoesTableExist("habtrn"))
		{
			// Column names are fetched once. Every later Contains and GetArrayIndex call works
			// against this array, so each check is enabled or skipped according to the table
			// layout seen at this point.
			string[] tableFields = Database.GetAllFieldNames("habtrn", "");

			// Holds the names of numeric columns whose raw value is read by name in the row loop,
			// only to see whether the provider can convert it. The list is filled only when the
			// ValidValue rule is enabled.
			List<string> validationFieldValueData = new List<string>();

			if ((DoCheckRule(HealthCheckerRuleTypes.ValidValue)))
			{
				// Each column is added only if it exists, so a table lacking some of these columns
				// simply runs fewer conversion checks.
				if ((tableFields.Contains("id")))
					validationFieldValueData.Add("id");
				if ((tableFields.Contains("hb_days")))
					validationFieldValueData.Add("hb_days");
				if ((tableFields.Contains("hb_cost")))
					validationFieldValueData.Add("hb_cost");
				if ((tableFields.Contains("hb_units")))
					validationFieldValueData.Add("hb_units");
				if ((tableFields.Contains("hb_sspspc")))
					validationFieldValueData.Add("hb_sspspc");
				if ((tableFields.Contains("hb_piwind")))
					validationFieldValueData.Add("hb_piwind");
				if ((tableFields.Contains("hb_tssppd")))
					validationFieldValueData.Add("hb_tssppd");
				if ((tableFields.Contains("hb_lssppd")))
					validationFieldValueData.Add("hb_lssppd");
				if ((tableFields.Contains("hb_qdays")))
					validationFieldValueData.Add("hb_qdays");
				if ((tableFields.Contains("hb_avgern")))
					validationFieldValueData.Add("hb_avgern");
				if ((tableFields.Contains("hb_oavgern")))
					validationFieldValueData.Add("hb_oavgern");
				if ((tableFields.Contains("hb_tosppd")))
					validationFieldValueData.Add("hb_tosppd");
				if ((tableFields.Contains("hb_losppd")))
					validationFieldValueData.Add("hb_losppd");
			}

			// Holds pairs of column position and name for the old-date test. The position comes
			// from tableFields and is later used as a reader ordinal, which relies on SELECT *
			// returning columns in the same order GetAllFieldNames lists them.
			List<KeyValuePair<int, string>> validationFieldDateData = new List<KeyValuePair<int, string>>();

			if ((DoCheckRule(HealthCheckerRuleTypes.ValidDate)))
			{
				// Every date column listed here, including the audit stamps and the sq_ columns,
				// gets the same pre-1899 test in the row loop.
				if ((tableFields.Contains("datecreated")))
					validationFieldDateData.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("datecreated"), "datecreated"));
				if ((tableFields.Contains("datemodified")))
					validationFieldDateData.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("datemodified"), "datemodified"));
				if ((tableFields.Contains("hb_fdate")))
					validationFieldDateData.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("hb_fdate"), "hb_fdate"));
				if ((tableFields.Contains("hb_tdate")))
					validationFieldDateData.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("hb_tdate"), "hb_tdate"));
				if ((tableFields.Contains("hb_expdte")))
					validationFieldDateData.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("hb_expdte"), "hb_expdte"));
				if ((tableFields.Contains("sq_crdate")))
					validationFieldDateData.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("sq_crdate"), "sq_crdate"));
				if ((tableFields.Contains("sq_amdate")))
					validationFieldDateData.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("sq_amdate"), "sq_amdate"));
				if ((tableFields.Contains("hb_spcdt")))
					validationFieldDateData.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("hb_spcdt"), "hb_spcdt"));
				if ((tableFields.Contains("hb_rpstdt")))
					validationFieldDateData.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("hb_rpstdt"), "hb_rpstdt"));
				if ((tableFields.Contains("hb_rpendt")))
					validationFieldDateData.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("hb_rpendt"), "hb_rpendt"));
			}

			// Unlike the two lists above, this list is built whatever rules are enabled, because
			// each case in the switch below checks its own rule type. It covers the required
			// columns id, datecreated, datemodified, state and hb_ref, plus the same numeric
			// columns as the value list.
			List<KeyValuePair<int, string>> invalidValueCheckData = new List<KeyValuePair<int, string>>();

			if ((tableFields.Contains("id")))
				invalidValueCheckData.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("id"), "id"));
			if ((tableFields.Contains("datecreated")))
				invalidValueCheckData.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("datecreated"), "datecreated"));
			if ((tableFields.Contains("datemodified")))
				invalidValueCheckData.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("datemodified"), "datemodified"));
			if ((tableFields.Contains("state")))
				invalidValueCheckData.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("state"), "state"));
			if ((tableFields.Contains("hb_ref")))
				invalidValueCheckData.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("hb_ref"), "hb_ref"));
			if ((tableFields.Contains("hb_days")))
				invalidValueCheckData.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("hb_days"), "hb_days"));
			if ((tableFields.Contains("hb_cost")))
				invalidValueCheckData.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("hb_cost"), "hb_cost"));
			if ((tableFields.Contains("hb_units")))
				invalidValueCheckData.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("hb_units"), "hb_units"));
			if ((tableFields.Contains("hb_sspspc")))
				invalidValueCheckData.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("hb_sspspc"), "hb_sspspc"));
			if ((tableFields.Contains("hb_piwind")))
				invalidValueCheckData.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("hb_piwind"), "hb_piwind"));
			if ((tableFields.Contains("hb_tssppd")))
				invalidValueCheckData.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("hb_tssppd"), "hb_tssppd"));
			if ((tableFields.Contains("hb_lssppd")))
				invalidValueCheckData.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("hb_lssppd"), "hb_lssppd"));
			if ((tableFields.Contains("hb_qdays")))
				invalidValueCheckData.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("hb_qdays"), "hb_qdays"));
			if ((tableFields.Contains("hb_avgern")))
				invalidValueCheckData.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("hb_avgern"), "hb_avgern"));
			if ((tableFields.Contains("hb_oavgern")))
				invalidValueCheckData.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("hb_oavgern"), "hb_oavgern"));
			if ((tableFields.Contains("hb_tosppd")))
				invalidValueCheckData.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("hb_tosppd"), "hb_tosppd"));
			if ((tableFields.Contains("hb_losppd")))
				invalidValueCheckData.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("hb_losppd"), "hb_losppd"));

			// The full table scan runs only when at least one list has entries, so a table with
			// none of these columns goes straight to the duplicate check.
			if ((validationFieldValueData.Count > 0) || (validationFieldDateData.Count > 0) || (invalidValueCheckData.Count > 0))
			{
				HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
				// This start time pairs with the LogEndTime call below, which runs even if no
				// reader is returned.
				HealthCheckerFeedback.LogStartTime("DHC.Table.habtrn,Summary,Invalid values");
				// Opens one forward-only reader over every row and column of the table. A null
				// result skips the whole scan, but the end time is still logged.
				SqlDataReader row = Database.GetDataReader("SELECT * FROM [habtrn]", "habtrn", "");
				if (row != null)
				{
					// counter rises once per value-field read, not once per row. With all 13 value
					// fields present, a batch message therefore appears about every 7,693 rows
					// (100,000 / 13).
					int counter = 0;
					// Passed to each logging call to mark the first issue reported in this scan.
					// It is cleared after the first logged error or warning and never set back,
					// but the date checks pass true directly instead of using it.
					bool isFirstIssue = true;
					int batchNumber = 0;
					// temp only receives the ToString result. The assignment is there to force the
					// read, so that conversion failures surface inside the try block.
					string temp = string.Empty;

					// Cancellation is tested before each row, so a cancel stops the scan at the
					// next row boundary and the reader is still closed after the loop.
					while (!(HealthCheckerFeedback.Result.ProcessCancelled) && row.Read())
					{
						// Reset for each row, so a field that fails conversion is excluded from
						// the switch checks for that row only.
						List<string> badFields = new List<string>();

						foreach (string fieldName in validationFieldValueData)
						{
							//check for FIELDS containing unconvert-able values - will throw an invalid cast error when being read
							try
							{
								// Indexing by name makes the provider convert the stored value.
								// When a decimal cannot be represented, the provider raises an
								// InvalidOperationException whose message the catch below tests
								// for.
								temp = row[fieldName].ToString();
							}
							catch (InvalidOperationException ix_inv)
							{
								// The message prefix test chooses the too-large explanation for
								// decimal failures; any other InvalidOperationException is
								// reported with its own message. Both paths add the field to
								// badFields.
								if (ix_inv.Message.StartsWith("The provider could not determine the Decimal value"))
									HealthCheckerFeedback.LogTableError("habtrn", row, "Cannot read value from 'habtrn." + fieldName + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Unique ID", isFirstIssue);
								else
									HealthCheckerFeedback.LogTableError("habtrn", row, "Cannot read value from 'habtrn." + fieldName + "'. Reason: " + ix_inv.Message + ".", "id", "Unique ID", isFirstIssue);

								//keep track of the bad fields so we can bypass them in the next step
								badFields.Add(fieldName);
								isFirstIssue = false;
							}
							catch (Exception ix)
							{
								// Any other exception is logged, but the field is not added to
								// badFields, so the switch below still reads it for this row.
								HealthCheckerFeedback.LogTableError("habtrn", row, "Cannot read value from 'habtrn." + fieldName + "'. Reason: " + ix.Message + ".", "id", "Unique ID", isFirstIssue);
								isFirstIssue = false;
							}

							counter++;
							// Every 100,000 field reads, the batch number advances and is shown,
							// and then counter restarts at zero.
							if (counter == 100000)
							{
								batchNumber++;
								HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", batchNumber));
								counter = 0;
							}
						}

						//check for pre-1753 dates - these must be investigated and fixed
						foreach (KeyValuePair<int, string> fieldName in validationFieldDateData)
						{
							// The condition passes only for non-null dates whose year is before
							// 1899. For example, year 1700 is logged as an error, 1850 as a
							// warning, and 1900 or NULL not at all.
							if (!(row.IsDBNull(fieldName.Key) || row.GetDateTime(fieldName.Key).Year >= 1899))
							{
								// The date is read again because the value tested in the condition
								// was not kept. It cannot be NULL here, since IsDBNull returned
								// false.
								DateTime temp_date = row.GetDateTime(fieldName.Key);

								// 1753 is the earliest year the SQL Server datetime type accepts,
								// so earlier years are errors, while years 1753 to 1898 are only
								// suspect. Both branches pass true as the first-issue flag
								// regardless of isFirstIssue.
								if (temp_date.Year < 1753)
									HealthCheckerFeedback.LogTableError("habtrn", row, "Invalid date '" + temp_date.ToString("dd/MM/yyyy") + "' in field '" + fieldName.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
								else
									HealthCheckerFeedback.LogTableWarning("habtrn", row, "Suspect date '" + temp_date.ToString("dd/MM/yyyy") + "' in field '" + fieldName.Value + "'. Very old date encountered.", "id", "Unique ID", true);
							}
						}

						//now look at performing the invalid value check on the converted data
						bool isRecordCompleted = (tableFields.Contains("state") && row["state"].ToString() == "2");

						// Walks the required and numeric columns. Every name in
						// invalidValueCheckData has exactly one matching case in the switch.
						foreach (KeyValuePair<int, string> fieldName in invalidValueCheckData)
						{
							// Skips any field whose value could not be converted in the first
							// loop, because reading it again with the typed getters below could
							// throw.
							if (!badFields.Contains(fieldName.Value))
							{
								switch (fieldName.Value)
								{
									// An id that is NULL or reads as 0 counts as empty. A row
									// whose state text is 2 gets a warning instead of an error;
									// every other row gets an error.
									case "id":
										if (DoCheckRule(HealthCheckerRuleTypes.RequiredValue))
										{
											if ((row.IsDBNull(fieldName.Key)) || row.GetInt32Safe(fieldName.Key) == 0)
											{
												if (isRecordCompleted)
													HealthCheckerFeedback.LogTableWarning("habtrn", row, "Field 'habtrn.id' value is empty but should have a value", "id", "Unique ID", isFirstIssue);
												else
													HealthCheckerFeedback.LogTableError("habtrn", row, "Field 'habtrn.id' value is empty but should have a value", "id", "Unique ID", isFirstIssue);
												isFirstIssue = false;
											}
										}
										break;
									// A datecreated that is NULL, or equal to VariantBlankDate,
									// counts as empty. The warning-or-error choice depends on
									// isRecordCompleted, as for id.
									case "datecreated":
										if (DoCheckRule(HealthCheckerRuleTypes.RequiredValue))
										{
											if ((row.IsDBNull(fieldName.Key)) || row.GetDateTime(fieldName.Key) == VariantBlankDate)
											{
												if (isRecordCompleted)
													HealthCheckerFeedback.LogTableWarning("habtrn", row, "Field 'habtrn.datecreated' value is empty but should have a value", "id", "Unique ID", isFirstIssue);
												else
													HealthCheckerFeedback.LogTableError("habtrn", row, "Field 'habtrn.datecreated' value is empty but should have a value", "id", "Unique ID", isFirstIssue);
												isFirstIssue = false;
											}
										}
										break;
									// datemodified uses the same blank-date test and severity
									// choice as datecreated.
									case "datemodified":
										if (DoCheckRule(HealthCheckerRuleTypes.RequiredValue))
										{
											if ((row.IsDBNull(fieldName.Key)) || row.GetDateTime(fieldName.Key) == VariantBlankDate)
											{
												if (isRecordCompleted)
													HealthCheckerFeedback.LogTableWarning("habtrn", row, "Field 'habtrn.datemodified' value is empty but should have a value", "id", "Unique ID", isFirstIssue);
												else
													HealthCheckerFeedback.LogTableError("habtrn", row, "Field 'habtrn.datemodified' value is empty but should have a value", "id", "Unique ID", isFirstIssue);
												isFirstIssue = false;
											}
										}
										break;
									// A state of NULL or 0 counts as empty. Since
									// isRecordCompleted needs the state text to be 2, a row that
									// fails here is never completed and always gets the error
									// branch.
									case "state":
										if (DoCheckRule(HealthCheckerRuleTypes.RequiredValue))
										{
											if ((row.IsDBNull(fieldName.Key)) || row.GetInt16Safe(fieldName.Key) == 0)
											{
												if (isRecordCompleted)
													HealthCheckerFeedback.LogTableWarning("habtrn", row, "Field 'habtrn.state' value is empty but should have a value", "id", "Unique ID", isFirstIssue);
												else
													HealthCheckerFeedback.LogTableError("habtrn", row, "Field 'habtrn.state' value is empty but should have a value", "id", "Unique ID", isFirstIssue);
												isFirstIssue = false;
											}
										}
										break;
									// An hb_ref that is NULL or reads as an empty string counts as
									// empty. The same severity choice applies.
									case "hb_ref":
										if (DoCheckRule(HealthCheckerRuleTypes.RequiredValue))
										{
											if ((row.IsDBNull(fieldName.Key)) || row.GetStringSafe(fieldName.Key) == "")
											{
												if (isRecordCompleted)
													HealthCheckerFeedback.LogTableWarning("habtrn", row, "Field 'habtrn.hb_ref' value is empty but should have a value", "id", "Unique ID", isFirstIssue);
												else
													HealthCheckerFeedback.LogTableError("habtrn", row, "Field 'habtrn.hb_ref' value is empty but should have a value", "id", "Unique ID", isFirstIssue);
												isFirstIssue = false;
											}
										}
										break;
									// Each numeric case has two independent checks: the lower
									// bound under the MinMaxValue rule and the upper bound under
									// the MaximumValue rule. A value of 0 skips both checks, so
									// zero is never out of range. For example, an hb_days of
									// -12000 is below -9999 and gives a warning, and 150000 is
									// above 99999 and also gives a warning.
									case "hb_days":
										if (DoCheckRule(HealthCheckerRuleTypes.MinMaxValue))
										{
											if (!row.IsDBNull(fieldName.Key))
											{
												decimal temp_field_value = row.GetDecimalSafe(fieldName.Key);
												decimal temp_min_value = new decimal(-9999);

												// The comparison itself is done by FieldValueIsLess
												// on the reader column; temp_field_value is used
												// only for the zero test and the message text.
												if ((temp_field_value != 0) && (row.FieldValueIsLess<decimal>(fieldName.Key, temp_min_value)))
												{
													HealthCheckerFeedback.LogTableWarning("habtrn", row, string.Format("Field 'habtrn.hb_days' value '{0}' is less than the expected minimum value '-9999' for this field", temp_field_value), "id", "Unique ID", isFirstIssue);
													isFirstIssue = false;
												}
											}
										}

										// The decimal is read again because each rule block stands
										// alone and either block can be disabled on its own.
										if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue))
										{
											if (!row.IsDBNull(fieldName.Key))
											{
												decimal temp_field_value = row.GetDecimalSafe(fieldName.Key);
												decimal temp_max_value = new decimal(99999);

												if ((temp_field_value != 0) && (row.FieldValueIsGreater<decimal>(fieldName.Key, temp_max_value)))
												{
													HealthCheckerFeedback.LogTableWarning("habtrn", row, string.Format("Field 'habtrn.hb_days' value '{0}' is greater than the expected maximum value '99999' for this field", temp_field_value), "id", "Unique ID", isFirstIssue);
													isFirstIssue = false;
												}
											}
										}
										break;
									// hb_cost accepts -999999999 up to 9999999999; the maximum has
									// one more digit than the minimum. Breaches are reported as
									// warnings.
									case "hb_cost":
										if (DoCheckRule(HealthCheckerRuleTypes.MinMaxValue))
										{
											if (!row.IsDBNull(fieldName.Key))
											{
												decimal temp_field_value = row.GetDecimalSafe(fieldName.Key);
												decimal temp_min_value = new decimal(-999999999);

												if ((temp_field_value != 0) && (row.FieldValueIsLess<decimal>(fieldName.Key, temp_min_value)))
												{
													HealthCheckerFeedback.LogTableWarning("habtrn", row, string.Format("Field 'habtrn.hb_cost' value '{0}' is less than the expected minimum value '-999999999' for this field", temp_field_value), "id", "Unique ID", isFirstIssue);
													isFirstIssue = false;
												}
											}
										}

										if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue))
										{
											if (!row.IsDBNull(fieldName.Key))
											{
												decimal temp_field_value = row.GetDecimalSafe(fieldName.Key);
												// This limit exceeds the int range, so the literal
												// is a long and the decimal(long) constructor is
												// used.
												decimal temp_max_value = new decimal(9999999999);

												if ((temp_field_value != 0) && (row.FieldValueIsGreater<decimal>(fieldName.Key, temp_max_value)))
												{
													HealthCheckerFeedback.LogTableWarning("habtrn", row, string.Format("Field 'habtrn.hb_cost' value '{0}' is greater than the expected maximum value '9999999999' for this field", temp_field_value), "id", "Unique ID", isFirstIssue);
													isFirstIssue = false;
												}
											}
										}
										break;
									// hb_units uses the same limits and warning severity as
									// hb_cost.
									case "hb_units":
										if (DoCheckRule(HealthCheckerRuleTypes.MinMaxValue))
										{
											if (!row.IsDBNull(fieldName.Key))
											{
												decimal temp_field_value = row.GetDecimalSafe(fieldName.Key);
												decimal temp_min_value = new decimal(-999999999);

												if ((temp_field_value != 0) && (row.FieldValueIsLess<decimal>(fieldName.Key, temp_min_value)))
												{
													HealthCheckerFeedback.LogTableWarning("habtrn", row, string.Format("Field 'habtrn.hb_units' value '{0}' is less than the expected minimum value '-999999999' for this field", temp_field_value), "id", "Unique ID", isFirstIssue);
													isFirstIssue = false;
												}
											}
										}

										if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue))
										{
											if (!row.IsDBNull(fieldName.Key))
											{
												decimal temp_field_value = row.GetDecimalSafe(fieldName.Key);
												decimal temp_max_value = new decimal(9999999999);

												if ((temp_field_value != 0) && (row.FieldValueIsGreater<decimal>(fieldName.Key, temp_max_value)))
												{
													HealthCheckerFeedback.LogTableWarning("habtrn", row, string.Format("Field 'habtrn.hb_units' value '{0}' is greater than the expected maximum value '9999999999' for this field", temp_field_value), "id", "Unique ID", isFirstIssue);
													isFirstIssue = false;
												}
											}
										}
										break;
									// hb_sspspc uses the narrow range -9 to 99. Unlike most
									// numeric columns here, it reports breaches as errors rather
									// than warnings, and its message calls the limit allowed
									// rather than expected.
									case "hb_sspspc":
										if (DoCheckRule(HealthCheckerRuleTypes.MinMaxValue))
										{
											if (!row.IsDBNull(fieldName.Key))
											{
												decimal temp_field_value = row.GetDecimalSafe(fieldName.Key);
												decimal temp_min_value = new decimal(-9);

												if ((temp_field_value != 0) && (row.FieldValueIsLess<decimal>(fieldName.Key, temp_min_value)))
												{
													HealthCheckerFeedback.LogTableError("habtrn", row, string.Format("Field 'habtrn.hb_sspspc' value '{0}' is less than the allowed minimum value '-9' that should be stored in the database field", temp_field_value), "id", "Unique ID", isFirstIssue);
													isFirstIssue = false;
												}
											}
										}

										if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue))
										{
											if (!row.IsDBNull(fieldName.Key))
											{
												decimal temp_field_value = row.GetDecimalSafe(fieldName.Key);
												decimal temp_max_value = new decimal(99);

												if ((temp_field_value != 0) && (row.FieldValueIsGreater<decimal>(fieldName.Key, temp_max_value)))
												{
													HealthCheckerFeedback.LogTableError("habtrn", row, string.Format("Field 'habtrn.hb_sspspc' value '{0}' is greater than the allowed maximum value '99' that should be stored in the database field", temp_field_value), "id", "Unique ID", isFirstIssue);
													isFirstIssue = false;
												}
											}
										}
										break;
									// hb_piwind repeats the -9 to 99 range and error severity of
									// hb_sspspc.
									case "hb_piwind":
										if (DoCheckRule(HealthCheckerRuleTypes.MinMaxValue))
										{
											if (!row.IsDBNull(fieldName.Key))
											{
												decimal temp_field_value = row.GetDecimalSafe(fieldName.Key);
												decimal temp_min_value = new decimal(-9);

												if ((temp_field_value != 0) && (row.FieldValueIsLess<decimal>(fieldName.Key, temp_min_value)))
												{
													HealthCheckerFeedback.LogTableError("habtrn", row, string.Format("Field 'habtrn.hb_piwind' value '{0}' is less than the allowed minimum value '-9' that should be stored in the database field", temp_field_value), "id", "Unique ID", isFirstIssue);
													isFirstIssue = false;
												}
											}
										}

										if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue))
										{
											if (!row.IsDBNull(fieldName.Key))
											{
												decimal temp_field_value = row.GetDecimalSafe(fieldName.Key);
												decimal temp_max_value = new decimal(99);

												if ((temp_field_value != 0) && (row.FieldValueIsGreater<decimal>(fieldName.Key, temp_max_value)))
												{
													HealthCheckerFeedback.LogTableError("habtrn", row, string.Format("Field 'habtrn.hb_piwind' value '{0}' is greater than the allowed maximum value '99' that should be stored in the database field", temp_field_value), "id", "Unique ID", isFirstIssue);
													isFirstIssue = false;
												}
											}
										}
										break;
									// hb_tssppd uses the -999999999 to 9999999999 range with
									// warnings.
									case "hb_tssppd":
										if (DoCheckRule(HealthCheckerRuleTypes.MinMaxValue))
										{
											if (!row.IsDBNull(fieldName.Key))
											{
												decimal temp_field_value = row.GetDecimalSafe(fieldName.Key);
												decimal temp_min_value = new decimal(-999999999);

												if ((temp_field_value != 0) && (row.FieldValueIsLess<decimal>(fieldName.Key, temp_min_value)))
												{
													HealthCheckerFeedback.LogTableWarning("habtrn", row, string.Format("Field 'habtrn.hb_tssppd' value '{0}' is less than the expected minimum value '-999999999' for this field", temp_field_value), "id", "Unique ID", isFirstIssue);
													isFirstIssue = false;
												}
											}
										}

										if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue))
										{
											if (!row.IsDBNull(fieldName.Key))
											{
												decimal temp_field_value = row.GetDecimalSafe(fieldName.Key);
												decimal temp_max_value = new decimal(9999999999);

												if ((temp_field_value != 0) && (row.FieldValueIsGreater<decimal>(fieldName.Key, temp_max_value)))
												{
													HealthCheckerFeedback.LogTableWarning("habtrn", row, string.Format("Field 'habtrn.hb_tssppd' value '{0}' is greater than the expected maximum value '9999999999' for this field", temp_field_value), "id", "Unique ID", isFirstIssue);
													isFirstIssue = false;
												}
											}
										}
										break;
									// hb_lssppd uses the same range and warning severity as
									// hb_tssppd.
									case "hb_lssppd":
										if (DoCheckRule(HealthCheckerRuleTypes.MinMaxValue))
										{
											if (!row.IsDBNull(fieldName.Key))
											{
												decimal temp_field_value = row.GetDecimalSafe(fieldName.Key);
												decimal temp_min_value = new decimal(-999999999);

												if ((temp_field_value != 0) && (row.FieldValueIsLess<decimal>(fieldName.Key, temp_min_value)))
												{
													HealthCheckerFeedback.LogTableWarning("habtrn", row, string.Format("Field 'habtrn.hb_lssppd' value '{0}' is less than the expected minimum value '-999999999' for this field", temp_field_value), "id", "Unique ID", isFirstIssue);
													isFirstIssue = false;
												}
											}
										}

										if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue))
										{
											if (!row.IsDBNull(fieldName.Key))
											{
												decimal temp_field_value = row.GetDecimalSafe(fieldName.Key);
												decimal temp_max_value = new decimal(9999999999);

												if ((temp_field_value != 0) && (row.FieldValueIsGreater<decimal>(fieldName.Key, temp_max_value)))
												{
													HealthCheckerFeedback.LogTableWarning("habtrn", row, string.Format("Field 'habtrn.hb_lssppd' value '{0}' is greater than the expected maximum value '9999999999' for this field", temp_field_value), "id", "Unique ID", isFirstIssue);
													isFirstIssue = false;
												}
											}
										}
										break;
									// hb_qdays uses the range -999 to 9999 and reports breaches as
									// errors. For example, 12000 is reported, while 0 is skipped
									// as for every numeric column.
									case "hb_qdays":
										if (DoCheckRule(HealthCheckerRuleTypes.MinMaxValue))
										{
											if (!row.IsDBNull(fieldName.Key))
											{
												decimal temp_field_value = row.GetDecimalSafe(fieldName.Key);
												decimal temp_min_value = new decimal(-999);

												if ((temp_field_value != 0) && (row.FieldValueIsLess<decimal>(fieldName.Key, temp_min_value)))
												{
													HealthCheckerFeedback.LogTableError("habtrn", row, string.Format("Field 'habtrn.hb_qdays' value '{0}' is less than the allowed minimum value '-999' that should be stored in the database field", temp_field_value), "id", "Unique ID", isFirstIssue);
													isFirstIssue = false;
												}
											}
										}

										if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue))
										{
											if (!row.IsDBNull(fieldName.Key))
											{
												decimal temp_field_value = row.GetDecimalSafe(fieldName.Key);
												decimal temp_max_value = new decimal(9999);

												if ((temp_field_value != 0) && (row.FieldValueIsGreater<decimal>(fieldName.Key, temp_max_value)))
												{
													HealthCheckerFeedback.LogTableError("habtrn", row, string.Format("Field 'habtrn.hb_qdays' value '{0}' is greater than the allowed maximum value '9999' that should be stored in the database field", temp_field_value), "id", "Unique ID", isFirstIssue);
													isFirstIssue = false;
												}
											}
										}
										break;
									// hb_avgern has the widest range here, -99999999999 to
									// 999999999999, and reports breaches as warnings.
									case "hb_avgern":
										if (DoCheckRule(HealthCheckerRuleTypes.MinMaxValue))
										{
											if (!row.IsDBNull(fieldName.Key))
											{
												decimal temp_field_value = row.GetDecimalSafe(fieldName.Key);
												// Both limits for this column exceed the int range,
												// so they are built from long literals.
												decimal temp_min_value = new decimal(-99999999999);

												if ((temp_field_value != 0) && (row.FieldValueIsLess<decimal>(fieldName.Key, temp_min_value)))
												{
													HealthCheckerFeedback.LogTableWarning("habtrn", row, string.Format("Field 'habtrn.hb_avgern' value '{0}' is less than the expected minimum value '-99999999999' for this field", temp_field_value), "id", "Unique ID", isFirstIssue);
													isFirstIssue = false;
												}
											}
										}

										if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue))
										{
											if (!row.IsDBNull(fieldName.Key))
											{
												decimal temp_field_value = row.GetDecimalSafe(fieldName.Key);
												decimal temp_max_value = new decimal(999999999999);

												if ((temp_field_value != 0) && (row.FieldValueIsGreater<decimal>(fieldName.Key, temp_max_value)))
												{
													HealthCheckerFeedback.LogTableWarning("habtrn", row, string.Format("Field 'habtrn.hb_avgern' value '{0}' is greater than the expected maximum value '999999999999' for this field", temp_field_value), "id", "Unique ID", isFirstIssue);
													isFirstIssue = false;
												}
											}
										}
										break;
									// hb_oavgern uses the same wide range and warning severity as
									// hb_avgern.
									case "hb_oavgern":
										if (DoCheckRule(HealthCheckerRuleTypes.MinMaxValue))
										{
											if (!row.IsDBNull(fieldName.Key))
											{
												decimal temp_field_value = row.GetDecimalSafe(fieldName.Key);
												decimal temp_min_value = new decimal(-99999999999);

												if ((temp_field_value != 0) && (row.FieldValueIsLess<decimal>(fieldName.Key, temp_min_value)))
												{
													HealthCheckerFeedback.LogTableWarning("habtrn", row, string.Format("Field 'habtrn.hb_oavgern' value '{0}' is less than the expected minimum value '-99999999999' for this field", temp_field_value), "id", "Unique ID", isFirstIssue);
													isFirstIssue = false;
												}
											}
										}

										if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue))
										{
											if (!row.IsDBNull(fieldName.Key))
											{
												decimal temp_field_value = row.GetDecimalSafe(fieldName.Key);
												decimal temp_max_value = new decimal(999999999999);

												if ((temp_field_value != 0) && (row.FieldValueIsGreater<decimal>(fieldName.Key, temp_max_value)))
												{
													HealthCheckerFeedback.LogTableWarning("habtrn", row, string.Format("Field 'habtrn.hb_oavgern' value '{0}' is greater than the expected maximum value '999999999999' for this field", temp_field_value), "id", "Unique ID", isFirstIssue);
													isFirstIssue = false;
												}
											}
										}
										break;
									// hb_tosppd uses the -999999999 to 9999999999 range with
									// warnings.
									case "hb_tosppd":
										if (DoCheckRule(HealthCheckerRuleTypes.MinMaxValue))
										{
											if (!row.IsDBNull(fieldName.Key))
											{
												decimal temp_field_value = row.GetDecimalSafe(fieldName.Key);
												decimal temp_min_value = new decimal(-999999999);

												if ((temp_field_value != 0) && (row.FieldValueIsLess<decimal>(fieldName.Key, temp_min_value)))
												{
													HealthCheckerFeedback.LogTableWarning("habtrn", row, string.Format("Field 'habtrn.hb_tosppd' value '{0}' is less than the expected minimum value '-999999999' for this field", temp_field_value), "id", "Unique ID", isFirstIssue);
													isFirstIssue = false;
												}
											}
										}

										if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue))
										{
											if (!row.IsDBNull(fieldName.Key))
											{
												decimal temp_field_value = row.GetDecimalSafe(fieldName.Key);
												decimal temp_max_value = new decimal(9999999999);

												if ((temp_field_value != 0) && (row.FieldValueIsGreater<decimal>(fieldName.Key, temp_max_value)))
												{
													HealthCheckerFeedback.LogTableWarning("habtrn", row, string.Format("Field 'habtrn.hb_tosppd' value '{0}' is greater than the expected maximum value '9999999999' for this field", temp_field_value), "id", "Unique ID", isFirstIssue);
													isFirstIssue = false;
												}
											}
										}
										break;
									// hb_losppd uses the same limits and warning severity as
									// hb_tosppd.
									case "hb_losppd":
										if (DoCheckRule(HealthCheckerRuleTypes.MinMaxValue))
										{
											if (!row.IsDBNull(fieldName.Key))
											{
												decimal temp_field_value = row.GetDecimalSafe(fieldName.Key);
												decimal temp_min_value = new decimal(-999999999);

												if ((temp_field_value != 0) && (row.FieldValueIsLess<decimal>(fieldName.Key, temp_min_value)))
												{
													HealthCheckerFeedback.LogTableWarning("habtrn", row, string.Format("Field 'habtrn.hb_losppd' value '{0}' is less than the expected minimum value '-999999999' for this field", temp_field_value), "id", "Unique ID", isFirstIssue);
													isFirstIssue = false;
												}
											}
										}

										if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue))
										{
											if (!row.IsDBNull(fieldName.Key))
											{
												decimal temp_field_value = row.GetDecimalSafe(fieldName.Key);
												decimal temp_max_value = new decimal(9999999999);

												if ((temp_field_value != 0) && (row.FieldValueIsGreater<decimal>(fieldName.Key, temp_max_value)))
												{
													HealthCheckerFeedback.LogTableWarning("habtrn", row, string.Format("Field 'habtrn.hb_losppd' value '{0}' is greater than the expected maximum value '9999999999' for this field", temp_field_value), "id", "Unique ID", isFirstIssue);
													isFirstIssue = false;
												}
											}
										}
										break;
								}
							}
						}

					}

					// Closing releases the reader before the next query opens another one. This
					// point is reached when the loop ends, either after the last row or on
					// cancellation.
					row.Close(); row = null;
				}

				// Logged whether or not a reader was obtained, pairing with the start time above.
				HealthCheckerFeedback.LogEndTime("DHC.Table.habtrn,Summary,Invalid values");
			}

			// The duplicate timing entries are logged even when the run is cancelled or id is
			// absent; only the query itself is skipped in those cases.
			if ((DoCheckRule(HealthCheckerRuleTypes.Duplicate)))
			{
				HealthCheckerFeedback.LogStartTime("DHC.Table.habtrn,Summary,Duplicates");

				if (!(HealthCheckerFeedback.Result.ProcessCancelled) && tableFields.Contains("id"))
				{
					HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

					// Groups all rows by id and returns one row for each id value that occurs more
					// than once, along with its count. Only the id column is read from the result.
					SqlDataReader dups = Database.GetDataReader("SELECT [id], count(*) FROM [habtrn] GROUP BY [id] HAVING count(*) > 1", "habtrn", "");
					if (dups != null)
					{
						int counter = 0;

						// Cancellation is not checked inside this loop, so once the query starts,
						// every duplicate group is reported.
						while (dups.Read())
						{
							// counter == 0 marks the first duplicate as the first issue. Because
							// counter resets at 100,000, the flag is also set on the 100,001st
							// group, the 200,001st group, and so on.
							HealthCheckerFeedback.LogTableError("habtrn", dups, "Duplicate values '" + dups.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Unique ID", counter == 0);
							counter++;
							if (counter == 100000) counter = 0;
						}

						dups.Close(); dups = null;
					}
				}

				HealthCheckerFeedback.LogEndTime("DHC.Table.habtrn,Summary,Duplicates");
			}

			// Three orphan checks follow. Each is guarded by cancellation and by the child column
			// existing, and each queries only if the parent table has its key column; otherwise
			// only that check's timing entries are logged.
			if ((DoCheckRule(HealthCheckerRuleTypes.CheckReferentialIntegrity)))
			{
				if (!(HealthCheckerFeedback.Result.ProcessCancelled) && tableFields.Contains("hb_group"))
				{
					HealthCheckerFeedback.LogStartTime("DHC.Table.habtrn,wparm,Orphans");
					HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");

					// Reads the parent table's columns so the query is skipped when wparm lacks
					// wp_group.
					string[] foreignTableFields = Database.GetAllFieldNames("wparm", "habtrn");
					if ((foreignTableFields.Contains("wp_group")))
					{
						// This anti-join returns every habtrn row whose hb_group has no matching
						// wparm.wp_group. Rows with an empty hb_group are excluded, and so are
						// rows with a NULL hb_group, because NULL fails the <> '' test under SQL's
						// three-valued logic.
						SqlDataReader fk = Database.GetDataReader("SELECT child.* FROM [habtrn] child LEFT OUTER JOIN [wparm] parent on child.[hb_group] = parent.[wp_group] where parent.[wp_group] is null and (child.[hb_group] <> '') ", "habtrn", "");
						if (fk != null)
						{
							int counter = 0;

							while (fk.Read())
							{
								// ToKeyDisplayText formats the orphaned key for the message. The
								// same counter reset as in the duplicate loop controls the
								// first-issue flag.
								HealthCheckerFeedback.LogTableError("habtrn", fk, "Referential integrity issue. No matching record can be found in 'wparm' for foreign key '" + fk["hb_group"].ToKeyDisplayText() + "'", "id", "Unique ID", counter == 0);
								counter++;
								if (counter == 100000) counter = 0;
							}

							fk.Close(); fk = null;
						}
					}
					HealthCheckerFeedback.LogEndTime("DHC.Table.habtrn,wparm,Orphans");
				}
				// Uses the same pattern, checking hb_reason against hsreas.hs_code.
				if (!(HealthCheckerFeedback.Result.ProcessCancelled) && tableFields.Contains("hb_reason"))
				{
					HealthCheckerFeedback.LogStartTime("DHC.Table.habtrn,hsreas,Orphans");
					HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");

					string[] foreignTableFields = Database.GetAllFieldNames("hsreas", "habtrn");
					if ((foreignTableFields.Contains("hs_code")))
					{
						// Again, rows with an empty or NULL hb_reason never appear as orphans.
						SqlDataReader fk = Database.GetDataReader("SELECT child.* FROM [habtrn] child LEFT OUTER JOIN [hsreas] parent on child.[hb_reason] = parent.[hs_code] where parent.[hs_code] is null and (child.[hb_reason] <> '') ", "habtrn", "");
						if (fk != null)
						{
							int counter = 0;

							while (fk.Read())
							{
								HealthCheckerFeedback.LogTableError("habtrn", fk, "Referential integrity issue. No matching record can be found in 'hsreas' for foreign key '" + fk["hb_reason"].ToKeyDisplayText() + "'", "id", "Unique ID", counter == 0);
								counter++;
								if (counter == 100000) counter = 0;
							}

							fk.Close(); fk = null;
						}
					}
					HealthCheckerFeedback.LogEndTime("DHC.Table.habtrn,hsreas,Orphans");
				}
				// Checks hb_ref against wname.wn_ref. An empty hb_ref is reported by the
				// required-value rule in the row scan and is excluded from this query.
				if (!(HealthCheckerFeedback.Result.ProcessCancelled) && tableFields.Contains("hb_ref"))
				{
					HealthCheckerFeedback.LogStartTime("DHC.Table.habtrn,wname,Orphans");
					HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");

					string[] foreignTableFields = Database.GetAllFieldNames("wname", "habtrn");
					if ((foreignTableFields.Contains("wn_ref")))
					{
						SqlDataReader fk = Database.GetDataReader("SELECT child.* FROM [habtrn] child LEFT OUTER JOIN [wname] parent on child.[hb_ref] = parent.[wn_ref] where parent.[wn_ref] is null and (child.[hb_ref] <> '') ", "habtrn", "");
						if (fk != null)
						{
							int counter = 0;

							while (fk.Read())
							{
								HealthCheckerFeedback.LogTableError("habtrn", fk, "Referential integrity issue. No matching record can be found in 'wname' for foreign key '" + fk["hb_ref"].ToKeyDisplayText() + "'", "id", "Unique ID", counter == 0);
								counter++;
								if (counter == 100000) counter = 0;
							}

							fk.Close(); fk = null;
						}
					}
					HealthCheckerFeedback.LogEndTime("DHC.Table.habtrn,wname,Orphans");
				}

				// Logged once after the three lookups whenever the referential rule is enabled,
				// even if none of the lookups ran.
				HealthCheckerFeedback.LogEndTime("DHC.Table.habtrn,Orphans");
			}

		}

		
		// Closes the phase opened at the top. It is reached whether or not the table exists.
		HealthCheckerFeedback.LogPhaseEnd();
	}

    }
}
