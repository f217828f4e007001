/*
 * Validates the atran table of a FoxPro company database, read over OLE DB, and reports problems
 * through HealthCheckerFeedback. It makes up to three passes, each gated by DoCheckRule and by
 * which columns exist. The first is a single row-by-row scan that flags unreadable numbers, very
 * old dates, empty required values, out-of-range numbers and badly shaped strings. The second is a
 * grouped query for duplicate ids, and the third is a set of left-join queries for rows whose keys
 * find no parent in aentry, atype or apname. The field list is read once and shared by all passes,
 * and cancellation is polled before each pass and before each scanned row.
 */
namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
	using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
	using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
	using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;
	using System;
	using System.Collections.Generic;
	using System.ComponentModel.Composition;
	using System.Data.OleDb;
	using System.Linq;
	using System.Text.RegularExpressions;

	internal partial class FoxproCompanyDatabaseHealthChecker : CoreHealthChecker
	{
		/// <summary>
		/// Runs every atran check in a fixed order: invalid values, then duplicates, then orphans.
		/// Each step reads its own data reader and closes it before the next one opens, so at most
		/// one reader from this method is open at a time.
		/// </summary>
		private void ValidateTable_atran()
		{
			// This is paired with LogPhaseEnd at the bottom of the method. That end call runs even
			// when the table is missing, so a missing table still produces a started and ended
			// phase with nothing between.
			HealthCheckerFeedback.LogPhaseStart("Table atran", "atran", "Transactions Lines");

			if (this.Database.DoesTableExist("atran"))
			{
				// The field names serve two purposes. Contains() decides which checks apply at
				// all, and each name's position in this array gives the column ordinal used by the
				// typed reader calls below.
				string[] fieldNames = this.Database.GetAllFieldNames("atran");

				// numberFields
				List<string> numberFields = new List<string>();
				// Number fields are read by name and turned into a string only to see whether the
				// provider can convert the stored value. With the Number rule off, every one of
				// these conditions fails and the list stays empty.
				if (this.DoCheckRule(HealthCheckerRuleTypes.Number) && fieldNames.Contains("id")) numberFields.Add("id");
				if (this.DoCheckRule(HealthCheckerRuleTypes.Number) && fieldNames.Contains("at_type")) numberFields.Add("at_type");
				if (this.DoCheckRule(HealthCheckerRuleTypes.Number) && fieldNames.Contains("at_value")) numberFields.Add("at_value");
				if (this.DoCheckRule(HealthCheckerRuleTypes.Number) && fieldNames.Contains("at_disc")) numberFields.Add("at_disc");
				if (this.DoCheckRule(HealthCheckerRuleTypes.Number) && fieldNames.Contains("at_fcexch")) numberFields.Add("at_fcexch");
				if (this.DoCheckRule(HealthCheckerRuleTypes.Number) && fieldNames.Contains("at_fcdec")) numberFields.Add("at_fcdec");
				if (this.DoCheckRule(HealthCheckerRuleTypes.Number) && fieldNames.Contains("at_payslp")) numberFields.Add("at_payslp");
				if (this.DoCheckRule(HealthCheckerRuleTypes.Number) && fieldNames.Contains("at_postgrp")) numberFields.Add("at_postgrp");

				// checkFields
				List<KeyValuePair<int, string>> checkFields = new List<KeyValuePair<int, string>>();
				// The ordinal is the array position plus one because the scan query puts the recno
				// column first. For example, if datecreated is at index 2 in fieldNames, it is
				// read from reader column 3.
				if (this.DoCheckRule(HealthCheckerRuleTypes.DateOfBirth) && fieldNames.Contains("datecreated")) checkFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datecreated") + 1, "datecreated"));
				if (this.DoCheckRule(HealthCheckerRuleTypes.DateOfBirth) && fieldNames.Contains("datemodified")) checkFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datemodified") + 1, "datemodified"));
				if (this.DoCheckRule(HealthCheckerRuleTypes.DateOfBirth) && fieldNames.Contains("at_pstdate")) checkFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("at_pstdate") + 1, "at_pstdate"));
				if (this.DoCheckRule(HealthCheckerRuleTypes.DateOfBirth) && fieldNames.Contains("at_sysdate")) checkFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("at_sysdate") + 1, "at_sysdate"));
				if (this.DoCheckRule(HealthCheckerRuleTypes.DateOfBirth) && fieldNames.Contains("at_ccddate")) checkFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("at_ccddate") + 1, "at_ccddate"));
				if (this.DoCheckRule(HealthCheckerRuleTypes.DateOfBirth) && fieldNames.Contains("at_ecbpayd")) checkFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("at_ecbpayd") + 1, "at_ecbpayd"));

				// emptyFields
				List<KeyValuePair<int, string>> emptyFields = new List<KeyValuePair<int, string>>();
				// This list is not gated by any rule, so every listed column that exists is added.
				// Despite its name, it drives every per-row check in the switch below, including
				// ranges and patterns. Each case tests its own rule per row.
				if (fieldNames.Contains("id")) emptyFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("id") + 1, "id"));
				if (fieldNames.Contains("datecreated")) emptyFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datecreated") + 1, "datecreated"));
				if (fieldNames.Contains("datemodified")) emptyFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datemodified") + 1, "datemodified"));
				if (fieldNames.Contains("state")) emptyFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("state") + 1, "state"));
				if (fieldNames.Contains("at_acnt")) emptyFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("at_acnt") + 1, "at_acnt"));
				if (fieldNames.Contains("at_cbtype")) emptyFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("at_cbtype") + 1, "at_cbtype"));
				if (fieldNames.Contains("at_entry")) emptyFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("at_entry") + 1, "at_entry"));
				if (fieldNames.Contains("at_type")) emptyFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("at_type") + 1, "at_type"));
				if (fieldNames.Contains("at_value")) emptyFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("at_value") + 1, "at_value"));
				if (fieldNames.Contains("at_disc")) emptyFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("at_disc") + 1, "at_disc"));
				if (fieldNames.Contains("at_fcexch")) emptyFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("at_fcexch") + 1, "at_fcexch"));
				if (fieldNames.Contains("at_fcdec")) emptyFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("at_fcdec") + 1, "at_fcdec"));
				if (fieldNames.Contains("at_sort")) emptyFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("at_sort") + 1, "at_sort"));
				if (fieldNames.Contains("at_payslp")) emptyFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("at_payslp") + 1, "at_payslp"));
				if (fieldNames.Contains("at_postgrp")) emptyFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("at_postgrp") + 1, "at_postgrp"));
				if (fieldNames.Contains("at_bic")) emptyFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("at_bic") + 1, "at_bic"));
				if (fieldNames.Contains("at_iban")) emptyFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("at_iban") + 1, "at_iban"));

				// emptyFields is filled whenever any of its columns exists, so in practice the
				// scan runs for almost any atran table, whatever the rule settings.
				if ((numberFields.Count > 0) ||
					(checkFields.Count > 0) ||
					(emptyFields.Count > 0))
				{
					HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
					HealthCheckerFeedback.LogStartTime("DHC.Table.atran,Summary,Invalid values");

					// The scan selects every column and prepends the record number, which is why
					// the ordinals above are shifted by one. A null reader skips the scan, but the
					// end time is still logged.
					OleDbDataReader sdr = this.Database.GetDataReader("SELECT RecNo() as recno, * FROM atran", "atran");
					if (sdr != null)
					{
						// numRead counts number-field reads, not rows. With all eight number
						// fields present, the batch message appears once every 12,500 rows (8 ×
						// 12,500 = 100,000 reads).
						int numRead = 0;
						// This flag starts true and is set to false after the first finding that
						// passes it. Every later call in the scan then receives false. The date
						// checks below pass a literal true instead and never clear it.
						bool isFirstWriteRowCheckedRecord = true;
						int batchNo = 0;
						// cellValue is only written, never read. The assignment exists so that the
						// conversion is forced and any provider error surfaces inside the try
						// block.
						string cellValue = string.Empty;

						// Cancellation is checked before each row is read. A cancelled scan stops
						// partway, and the reader is still closed after the loop.
						while ((!HealthCheckerFeedback.Result.ProcessCancelled) && (sdr.Read()))
						{
							// The list is rebuilt for every row. Fields that failed to read on
							// this row are added to it so the switch below skips their empty and
							// range checks, and those checks do not read that value again.
							List<string> changeFormatNumberFields = new List<string>();
							foreach (string numberField in numberFields)
							{
								try
								{
									cellValue = sdr[numberField].ToString();
								}
								catch (System.InvalidOperationException ex)
								{
									// Both branches log an error. The decimal-overflow message
									// from the provider gets a friendlier explanation, and any
									// other InvalidOperationException reports the raw message.
									if (ex.Message.StartsWith("The provider could not determine the Decimal value"))
										HealthCheckerFeedback.LogTableError("atran", sdr, String.Concat("Cannot read value from 'atran.", numberField, "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold."), "id", "Unique ID", isFirstWriteRowCheckedRecord);
									else
										HealthCheckerFeedback.LogTableError("atran", sdr, String.Concat("Cannot read value from 'atran.", numberField, "'. Reason: ", ex.Message, "."), "id", "Unique ID", isFirstWriteRowCheckedRecord);
									changeFormatNumberFields.Add(numberField);
									isFirstWriteRowCheckedRecord = false;
								}
								catch (Exception ex)
								{
									HealthCheckerFeedback.LogTableError("atran", sdr, String.Concat("Cannot read value from 'atran.", numberField, "'. Reason: ", ex.Message, "."), "id", "Unique ID", isFirstWriteRowCheckedRecord);
									isFirstWriteRowCheckedRecord = false;
								}

								// The counter advances after every number-field read, whether or
								// not the read failed.
								numRead++;

								if (numRead == 100000)
								{
									batchNo++;
									HealthCheckerFeedback.LogPhaseMessage(String.Format("Checking for invalid values batch {0}", batchNo));
									numRead = 0;
								}
							}

							// Only non-null dates before 1899 are reported. Years below 1753
							// produce an error and years 1753 to 1898 produce a warning. For
							// example, a date in 1700 is an error, 1850 is a warning, and 1899 or
							// later passes silently.
							foreach (KeyValuePair<int, string> checkField in checkFields)
							{
								if ((!sdr.IsDBNull(checkField.Key)) && (sdr.GetDateTime(checkField.Key).Year < 1899))
								{
									DateTime dateValue = sdr.GetDateTime(checkField.Key);
									if (dateValue.Year < 1753)
										HealthCheckerFeedback.LogTableError("atran", sdr, "Invalid date '" + dateValue.ToString("dd/MM/yyyy") + "' in field '" + checkField.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
									else
										HealthCheckerFeedback.LogTableWarning("atran", sdr, "Suspect date '" + dateValue.ToString("dd/MM/yyyy") + "' in field '" + checkField.Value + "'. Very old date encountered.", "id", "Unique ID", true);
								}
							}

							// A row counts as processed only when a state column exists and its
							// text is exactly "2". For such rows, the empty-value findings below
							// are downgraded from errors to warnings. Range and pattern findings
							// are not affected.
							bool isProcessed = fieldNames.Contains("state") && (sdr["state"].ToString() == "2");
							foreach (var emptyField in emptyFields)
							{
								// Fields whose InvalidOperationException was caught on this row
								// are skipped entirely here.
								if (!changeFormatNumberFields.Contains(emptyField.Value))
								{
									switch (emptyField.Value)
									{
										case "id":
											if (this.DoCheckRule(HealthCheckerRuleTypes.ValueCannotBeEmpty))
											{
												// A null id is always reported. A zero id is
												// reported only outside a pre-migration check, so
												// during pre-migration zero is accepted.
												if (sdr.IsDBNull(emptyField.Key) || (sdr.GetDecimalSafe(emptyField.Key) == 0m && !IsPreMigrationHealthCheck))
												{
													if (isProcessed)
														HealthCheckerFeedback.LogTableWarning("atran", sdr, "Field 'atran.id' value is empty but should have a value", "id", "Unique ID", isFirstWriteRowCheckedRecord);
													else
														HealthCheckerFeedback.LogTableError("atran", sdr, "Field 'atran.id' value is empty but should have a value", "id", "Unique ID", isFirstWriteRowCheckedRecord);
													isFirstWriteRowCheckedRecord = false;
												}
											}
											break;
										case "datecreated":
											if (this.DoCheckRule(HealthCheckerRuleTypes.ValueCannotBeEmpty))
											{
												// A date counts as empty when it is null or equals
												// the class's VariantBlankDate value.
												if (sdr.IsDBNull(emptyField.Key) || sdr.GetDateTime(emptyField.Key) == VariantBlankDate)
												{
													if (isProcessed)
														HealthCheckerFeedback.LogTableWarning("atran", sdr, "Field 'atran.datecreated' value is empty but should have a value", "id", "Unique ID", isFirstWriteRowCheckedRecord);
													else
														HealthCheckerFeedback.LogTableError("atran", sdr, "Field 'atran.datecreated' value is empty but should have a value", "id", "Unique ID", isFirstWriteRowCheckedRecord);
													isFirstWriteRowCheckedRecord = false;
												}
											}
											break;
										case "datemodified":
											if (this.DoCheckRule(HealthCheckerRuleTypes.ValueCannotBeEmpty))
											{
												if (sdr.IsDBNull(emptyField.Key) || sdr.GetDateTime(emptyField.Key) == VariantBlankDate)
												{
													if (isProcessed)
														HealthCheckerFeedback.LogTableWarning("atran", sdr, "Field 'atran.datemodified' value is empty but should have a value", "id", "Unique ID", isFirstWriteRowCheckedRecord);
													else
														HealthCheckerFeedback.LogTableError("atran", sdr, "Field 'atran.datemodified' value is empty but should have a value", "id", "Unique ID", isFirstWriteRowCheckedRecord);
													isFirstWriteRowCheckedRecord = false;
												}
											}
											break;
										case "state":
											if (this.DoCheckRule(HealthCheckerRuleTypes.ValueCannotBeEmpty))
											{
												// state is read as a 16-bit integer, and zero counts
												// as empty just like null.
												if (sdr.IsDBNull(emptyField.Key) || sdr.GetInt16Safe(emptyField.Key) == 0)
												{
													if (isProcessed)
														HealthCheckerFeedback.LogTableWarning("atran", sdr, "Field 'atran.state' value is empty but should have a value", "id", "Unique ID", isFirstWriteRowCheckedRecord);
													else
														HealthCheckerFeedback.LogTableError("atran", sdr, "Field 'atran.state' value is empty but should have a value", "id", "Unique ID", isFirstWriteRowCheckedRecord);
													isFirstWriteRowCheckedRecord = false;
												}
											}
											break;
										case "at_acnt":
											if (this.DoCheckRule(HealthCheckerRuleTypes.ValueCannotBeEmpty))
											{
												// For string keys, empty means null or exactly
												// string.Empty as returned by GetStringSafe.
												if (sdr.IsDBNull(emptyField.Key) || sdr.GetStringSafe(emptyField.Key) == string.Empty)
												{
													if (isProcessed)
														HealthCheckerFeedback.LogTableWarning("atran", sdr, "Field 'atran.at_acnt' value is empty but should have a value", "id", "Unique ID", isFirstWriteRowCheckedRecord);
													else
														HealthCheckerFeedback.LogTableError("atran", sdr, "Field 'atran.at_acnt' value is empty but should have a value", "id", "Unique ID", isFirstWriteRowCheckedRecord);
													isFirstWriteRowCheckedRecord = false;
												}
											}
											break;
										case "at_cbtype":
											if (this.DoCheckRule(HealthCheckerRuleTypes.ValueCannotBeEmpty))
											{
												if (sdr.IsDBNull(emptyField.Key) || sdr.GetStringSafe(emptyField.Key) == string.Empty)
												{
													if (isProcessed)
														HealthCheckerFeedback.LogTableWarning("atran", sdr, "Field 'atran.at_cbtype' value is empty but should have a value", "id", "Unique ID", isFirstWriteRowCheckedRecord);
													else
														HealthCheckerFeedback.LogTableError("atran", sdr, "Field 'atran.at_cbtype' value is empty but should have a value", "id", "Unique ID", isFirstWriteRowCheckedRecord);
													isFirstWriteRowCheckedRecord = false;
												}
											}
											break;
										case "at_entry":
											if (this.DoCheckRule(HealthCheckerRuleTypes.ValueCannotBeEmpty))
											{
												if (sdr.IsDBNull(emptyField.Key) || sdr.GetStringSafe(emptyField.Key) == string.Empty)
												{
													if (isProcessed)
														HealthCheckerFeedback.LogTableWarning("atran", sdr, "Field 'atran.at_entry' value is empty but should have a value", "id", "Unique ID", isFirstWriteRowCheckedRecord);
													else
														HealthCheckerFeedback.LogTableError("atran", sdr, "Field 'atran.at_entry' value is empty but should have a value", "id", "Unique ID", isFirstWriteRowCheckedRecord);
													isFirstWriteRowCheckedRecord = false;
												}
											}
											break;
										case "at_type":
											// at_type can get up to three findings on one row.
											// Zero is not in the list 1–8, so zero raises an
											// "unrecognized" warning and also fails the empty
											// check below. A value of 9 is unrecognized yet passes
											// the range check. A value of 12 gets both the
											// unrecognized warning and the "greater than 9" error.
											if (this.DoCheckRule(HealthCheckerRuleTypes.ValueIsInRecognizedValues))
											{
												if (!sdr.IsDBNull(emptyField.Key))
												{
													decimal fieldValue = sdr.GetDecimalSafe(emptyField.Key);
													if (fieldValue != 1 && fieldValue != 2 && fieldValue != 3 && fieldValue != 4 && fieldValue != 5 && fieldValue != 6 && fieldValue != 7 && fieldValue != 8)
													{
														HealthCheckerFeedback.LogTableWarning("atran", sdr, "Unrecognized code '" + fieldValue.ToKeyDisplayText() + "' in field 'atran." + emptyField.Value + "'. Recognized codes are '1, 2, 3, 4, 5, 6, 7, 8'", "id", "Unique ID", isFirstWriteRowCheckedRecord);
														isFirstWriteRowCheckedRecord = false;
													}
												}
											}
											if (this.DoCheckRule(HealthCheckerRuleTypes.ValueIsGreaterThanOrEqualTo))
											{
												if (!sdr.IsDBNull(emptyField.Key))
												{
													decimal fieldValue = sdr.GetDecimalSafe(emptyField.Key);
													decimal greaterThanValue = default(decimal);
													// default(decimal) makes the minimum zero. The
													// fieldValue != 0 guard means zero is never judged
													// by a range check, only by the empty check.
													if (fieldValue != 0 && sdr.FieldValueIsLess<decimal>(emptyField.Key, greaterThanValue))
													{
														HealthCheckerFeedback.LogTableError("atran", sdr, String.Format("Field 'atran.at_type' value '{0}' is less than the allowed minimum value '0' that should be stored in the database field", fieldValue), "id", "Unique ID", isFirstWriteRowCheckedRecord);
														isFirstWriteRowCheckedRecord = false;
													}
												}
											}
											if (this.DoCheckRule(HealthCheckerRuleTypes.ValueIsLessThanOrEqualTo))
											{
												if (!sdr.IsDBNull(emptyField.Key))
												{
													decimal fieldValue = sdr.GetDecimalSafe(emptyField.Key);
													decimal lessThanValue = 9;
													// The upper bound is 9, one above the highest
													// recognized code. Values from 1 to 9 therefore pass
													// this range check even when the code itself is
													// unrecognized.
													if (fieldValue != 0 && sdr.FieldValueIsGreater(emptyField.Key, lessThanValue))
													{
														HealthCheckerFeedback.LogTableError("atran", sdr, String.Format("Field 'atran.at_type' value '{0}' is greater than the allowed maximum value '9' that should be stored in the database field", fieldValue), "id", "Unique ID", isFirstWriteRowCheckedRecord);
														isFirstWriteRowCheckedRecord = false;
													}
												}
											}
											if (this.DoCheckRule(HealthCheckerRuleTypes.ValueCannotBeEmpty))
											{
												// An at_type that is null or zero counts as empty,
												// and isProcessed decides whether this is logged as
												// a warning or an error.
												if (sdr.IsDBNull(emptyField.Key) || sdr.GetDecimalSafe(emptyField.Key) == 0)
												{
													if (isProcessed)
														HealthCheckerFeedback.LogTableWarning("atran", sdr, "Field 'atran.at_type' value is empty but should have a value", "id", "Unique ID", isFirstWriteRowCheckedRecord);
													else
														HealthCheckerFeedback.LogTableError("atran", sdr, "Field 'atran.at_type' value is empty but should have a value", "id", "Unique ID", isFirstWriteRowCheckedRecord);
													isFirstWriteRowCheckedRecord = false;
												}
											}
											break;
										case "at_value":
											// at_value is only range-checked, never tested for
											// emptiness. The allowed span is -99999999999 (eleven
											// nines) up to 999999999999 (twelve nines), and both
											// limits are inclusive because only strictly smaller
											// or larger values are flagged.
											if (this.DoCheckRule(HealthCheckerRuleTypes.ValueIsGreaterThanOrEqualTo))
											{
												if (!sdr.IsDBNull(emptyField.Key))
												{
													decimal fieldValue = sdr.GetDecimalSafe(emptyField.Key);
													decimal greaterThanValue = -99999999999;
													if (fieldValue != 0 && sdr.FieldValueIsLess<decimal>(emptyField.Key, greaterThanValue))
													{
														HealthCheckerFeedback.LogTableError("atran", sdr, String.Format("Field 'atran.at_value' value '{0}' is less than the allowed minimum value '-99999999999' that should be stored in the database field", fieldValue), "id", "Unique ID", isFirstWriteRowCheckedRecord);
														isFirstWriteRowCheckedRecord = false;
													}
												}
											}
											if (this.DoCheckRule(HealthCheckerRuleTypes.ValueIsLessThanOrEqualTo))
											{
												if (!sdr.IsDBNull(emptyField.Key))
												{
													decimal fieldValue = sdr.GetDecimalSafe(emptyField.Key);
													decimal lessThanValue = 999999999999;
													if (fieldValue != 0 && sdr.FieldValueIsGreater(emptyField.Key, lessThanValue))
													{
														HealthCheckerFeedback.LogTableError("atran", sdr, String.Format("Field 'atran.at_value' value '{0}' is greater than the allowed maximum value '999999999999' that should be stored in the database field", fieldValue), "id", "Unique ID", isFirstWriteRowCheckedRecord);
														isFirstWriteRowCheckedRecord = false;
													}
												}
											}
											break;
										case "at_disc":
											// at_disc uses the same limits as at_value, and
											// breaches are also reported as errors.
											if (this.DoCheckRule(HealthCheckerRuleTypes.ValueIsGreaterThanOrEqualTo))
											{
												if (!sdr.IsDBNull(emptyField.Key))
												{
													decimal fieldValue = sdr.GetDecimalSafe(emptyField.Key);
													decimal greaterThanValue = -99999999999;
													if (fieldValue != 0 && sdr.FieldValueIsLess<decimal>(emptyField.Key, greaterThanValue))
													{
														HealthCheckerFeedback.LogTableError("atran", sdr, String.Format("Field 'atran.at_disc' value '{0}' is less than the allowed minimum value '-99999999999' that should be stored in the database field", fieldValue), "id", "Unique ID", isFirstWriteRowCheckedRecord);
														isFirstWriteRowCheckedRecord = false;
													}
												}
											}
											if (this.DoCheckRule(HealthCheckerRuleTypes.ValueIsLessThanOrEqualTo))
											{
												if (!sdr.IsDBNull(emptyField.Key))
												{
													decimal fieldValue = sdr.GetDecimalSafe(emptyField.Key);
													decimal lessThanValue = 999999999999;
													if (fieldValue != 0 && sdr.FieldValueIsGreater(emptyField.Key, lessThanValue))
													{
														HealthCheckerFeedback.LogTableError("atran", sdr, String.Format("Field 'atran.at_disc' value '{0}' is greater than the allowed maximum value '999999999999' that should be stored in the database field", fieldValue), "id", "Unique ID", isFirstWriteRowCheckedRecord);
														isFirstWriteRowCheckedRecord = false;
													}
												}
											}
											break;
										case "at_fcexch":
											// Unlike the other ranges, at_fcexch breaches are
											// logged as warnings. The limits are -9999999999 (ten
											// nines) up to 99999999999 (eleven nines).
											if (this.DoCheckRule(HealthCheckerRuleTypes.ValueIsGreaterThanOrEqualTo))
											{
												if (!sdr.IsDBNull(emptyField.Key))
												{
													decimal fieldValue = sdr.GetDecimalSafe(emptyField.Key);
													decimal greaterThanValue = -9999999999;
													if (fieldValue != 0 && sdr.FieldValueIsLess<decimal>(emptyField.Key, greaterThanValue))
													{
														HealthCheckerFeedback.LogTableWarning("atran", sdr, String.Format("Field 'atran.at_fcexch' value '{0}' is less than the expected minimum value '-9999999999' for this field", fieldValue), "id", "Unique ID", isFirstWriteRowCheckedRecord);
														isFirstWriteRowCheckedRecord = false;
													}
												}
											}
											if (this.DoCheckRule(HealthCheckerRuleTypes.ValueIsLessThanOrEqualTo))
											{
												if (!sdr.IsDBNull(emptyField.Key))
												{
													decimal fieldValue = sdr.GetDecimalSafe(emptyField.Key);
													decimal lessThanValue = 99999999999;
													if (fieldValue != 0 && sdr.FieldValueIsGreater(emptyField.Key, lessThanValue))
													{
														HealthCheckerFeedback.LogTableWarning("atran", sdr, String.Format("Field 'atran.at_fcexch' value '{0}' is greater than the expected maximum value '99999999999' for this field", fieldValue), "id", "Unique ID", isFirstWriteRowCheckedRecord);
														isFirstWriteRowCheckedRecord = false;
													}
												}
											}
											break;
										case "at_fcdec":
											// at_fcdec must lie between 0 and 9. Zero passes
											// through the != 0 guard, and a value of -1 raises the
											// minimum error.
											if (this.DoCheckRule(HealthCheckerRuleTypes.ValueIsGreaterThanOrEqualTo))
											{
												if (!sdr.IsDBNull(emptyField.Key))
												{
													decimal fieldValue = sdr.GetDecimalSafe(emptyField.Key);
													decimal greaterThanValue = default(decimal);
													if (fieldValue != 0 && sdr.FieldValueIsLess<decimal>(emptyField.Key, greaterThanValue))
													{
														HealthCheckerFeedback.LogTableError("atran", sdr, String.Format("Field 'atran.at_fcdec' value '{0}' is less than the allowed minimum value '0' that should be stored in the database field", fieldValue), "id", "Unique ID", isFirstWriteRowCheckedRecord);
														isFirstWriteRowCheckedRecord = false;
													}
												}
											}
											if (this.DoCheckRule(HealthCheckerRuleTypes.ValueIsLessThanOrEqualTo))
											{
												if (!sdr.IsDBNull(emptyField.Key))
												{
													decimal fieldValue = sdr.GetDecimalSafe(emptyField.Key);
													decimal lessThanValue = 9;
													if (fieldValue != 0 && sdr.FieldValueIsGreater(emptyField.Key, lessThanValue))
													{
														HealthCheckerFeedback.LogTableError("atran", sdr, String.Format("Field 'atran.at_fcdec' value '{0}' is greater than the allowed maximum value '9' that should be stored in the database field", fieldValue), "id", "Unique ID", isFirstWriteRowCheckedRecord);
														isFirstWriteRowCheckedRecord = false;
													}
												}
											}
											break;
										case "at_sort":
											// Null and empty sort values are skipped, so only
											// non-blank text is tested against the pattern.
											if (this.DoCheckRule(HealthCheckerRuleTypes.MatchesPattern))
											{
												if (!sdr.IsDBNull(emptyField.Key))
												{
													string fieldValue = sdr.GetStringSafe(emptyField.Key);
													if (!String.IsNullOrEmpty(fieldValue))
													{
														// The pattern is not anchored, so a match anywhere
														// in the text is enough. "12-34-56" passes, and so
														// does "x12-34-56y". A blank layout of spaces around
														// dashes also passes. "123456" fails and raises a
														// warning.
														if (!Regex.IsMatch(fieldValue, "[0-9]{2}-[0-9]{2}-[0-9]{2}|[ ]{2}-[ ]{2}-[ ]{2}|-[ ]{2}-"))
														{
															HealthCheckerFeedback.LogTableWarning("atran", sdr, "Field 'atran.at_sort' value '" + fieldValue + "' does not match the expected pattern for this field", "id", "Unique ID", isFirstWriteRowCheckedRecord);
															isFirstWriteRowCheckedRecord = false;
														}
													}
												}
											}
											break;
										case "at_payslp":
											// at_payslp may range from -99999 to 999999. The
											// negative limit has one digit fewer than the positive
											// one.
											if (this.DoCheckRule(HealthCheckerRuleTypes.ValueIsGreaterThanOrEqualTo))
											{
												if (!sdr.IsDBNull(emptyField.Key))
												{
													decimal fieldValue = sdr.GetDecimalSafe(emptyField.Key);
													decimal greaterThanValue = -99999;
													if (fieldValue != 0 && sdr.FieldValueIsLess<decimal>(emptyField.Key, greaterThanValue))
													{
														HealthCheckerFeedback.LogTableError("atran", sdr, String.Format("Field 'atran.at_payslp' value '{0}' is less than the allowed minimum value '-99999' that should be stored in the database field", fieldValue), "id", "Unique ID", isFirstWriteRowCheckedRecord);
														isFirstWriteRowCheckedRecord = false;
													}
												}
											}
											if (this.DoCheckRule(HealthCheckerRuleTypes.ValueIsLessThanOrEqualTo))
											{
												if (!sdr.IsDBNull(emptyField.Key))
												{
													decimal fieldValue = sdr.GetDecimalSafe(emptyField.Key);
													decimal lessThanValue = 999999;
													if (fieldValue != 0 && sdr.FieldValueIsGreater(emptyField.Key, lessThanValue))
													{
														HealthCheckerFeedback.LogTableError("atran", sdr, String.Format("Field 'atran.at_payslp' value '{0}' is greater than the allowed maximum value '999999' that should be stored in the database field", fieldValue), "id", "Unique ID", isFirstWriteRowCheckedRecord);
														isFirstWriteRowCheckedRecord = false;
													}
												}
											}
											break;
										case "at_postgrp":
											// at_postgrp may range from -9999 to 99999.
											if (this.DoCheckRule(HealthCheckerRuleTypes.ValueIsGreaterThanOrEqualTo))
											{
												if (!sdr.IsDBNull(emptyField.Key))
												{
													decimal fieldValue = sdr.GetDecimalSafe(emptyField.Key);
													decimal greaterThanValue = -9999;
													if (fieldValue != 0 && sdr.FieldValueIsLess<decimal>(emptyField.Key, greaterThanValue))
													{
														HealthCheckerFeedback.LogTableError("atran", sdr, String.Format("Field 'atran.at_postgrp' value '{0}' is less than the allowed minimum value '-9999' that should be stored in the database field", fieldValue), "id", "Unique ID", isFirstWriteRowCheckedRecord);
														isFirstWriteRowCheckedRecord = false;
													}
												}
											}
											if (this.DoCheckRule(HealthCheckerRuleTypes.ValueIsLessThanOrEqualTo))
											{
												if (!sdr.IsDBNull(emptyField.Key))
												{
													decimal fieldValue = sdr.GetDecimalSafe(emptyField.Key);
													decimal lessThanValue = 99999;
													if (fieldValue != 0 && sdr.FieldValueIsGreater(emptyField.Key, lessThanValue))
													{
														HealthCheckerFeedback.LogTableError("atran", sdr, String.Format("Field 'atran.at_postgrp' value '{0}' is greater than the allowed maximum value '99999' that should be stored in the database field", fieldValue), "id", "Unique ID", isFirstWriteRowCheckedRecord);
														isFirstWriteRowCheckedRecord = false;
													}
												}
											}
											break;
										case "at_bic":
											if (this.DoCheckRule(HealthCheckerRuleTypes.MatchesPattern))
											{
												if (!sdr.IsDBNull(emptyField.Key))
												{
													string fieldValue = sdr.GetStringSafe(emptyField.Key);
													if (!String.IsNullOrEmpty(fieldValue))
													{
														// The match is case-sensitive. It requires six
														// uppercase letters, then an uppercase letter or a
														// digit 2–9, then an uppercase letter other than O
														// or a digit. An optional block of three uppercase
														// letters or digits may follow, and trailing spaces
														// are allowed. So "ABCDEF2A" and "ABCDEF2AXYZ   "
														// pass, while lowercase text fails.
														if (!Regex.IsMatch(fieldValue, @"^[A-Z]{6,6}[A-Z2-9][A-NP-Z0-9]([A-Z0-9]{3,3}){0,1} *$"))
														{
															HealthCheckerFeedback.LogTableWarning("atran", sdr, "Field 'atran.at_bic' value '" + fieldValue + "' does not match the expected pattern for this field", "id", "Unique ID", isFirstWriteRowCheckedRecord);
															isFirstWriteRowCheckedRecord = false;
														}
													}
												}
											}
											break;
										case "at_iban":
											if (this.DoCheckRule(HealthCheckerRuleTypes.MatchesPattern))
											{
												if (!sdr.IsDBNull(emptyField.Key))
												{
													string fieldValue = sdr.GetStringSafe(emptyField.Key);
													if (!String.IsNullOrEmpty(fieldValue))
													{
														// The pattern accepts two uppercase letters, two
														// digits, then 1 to 30 letters or digits, with
														// trailing spaces allowed. For example, "AB12XYZ"
														// passes and "A112XYZ" fails. Only the shape is
														// tested; no check digits are verified.
														if (!Regex.IsMatch(fieldValue, "^[A-Z]{2,2}[0-9]{2,2}[a-zA-Z0-9]{1,30} *$"))
														{
															HealthCheckerFeedback.LogTableWarning("atran", sdr, "Field 'atran.at_iban' value '" + fieldValue + "' does not match the expected pattern for this field", "id", "Unique ID", isFirstWriteRowCheckedRecord);
															isFirstWriteRowCheckedRecord = false;
														}
													}
												}
											}
											break;
									}
								}
							}
						}

						// The reader is closed after the loop whether it finished normally or
						// stopped on cancellation.
						sdr.Close();
						sdr = null;
					}

					HealthCheckerFeedback.LogEndTime("DHC.Table.atran,Summary,Invalid values");
				}

				// The start and end times are logged whenever the rule is on, even when the query
				// itself is skipped because of cancellation, a pre-migration check or a missing id
				// column.
				if (this.DoCheckRule(HealthCheckerRuleTypes.Duplicates))
				{
					HealthCheckerFeedback.LogStartTime("DHC.Table.atran,Summary,Duplicates");

					// Duplicates
					if ((!HealthCheckerFeedback.Result.ProcessCancelled) &&
						(!this.IsPreMigrationHealthCheck) &&
						(fieldNames.Contains("id")))
					{
						HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

						// Each returned row stands for one repeated id value, not for each
						// duplicate record. An id stored three times yields a single error.
						OleDbDataReader dr = this.Database.GetDataReader("SELECT id, count(*) FROM atran GROUP BY id HAVING count(*) > 1", "atran");
						if (dr != null)
						{
							int numRead = 0;

							while (dr.Read())
							{
								// The last argument is true only when numRead is 0. That happens
								// for the first row and again after each reset at 100,000, so rows
								// 1, 100,001, 200,001 and so on pass true.
								HealthCheckerFeedback.LogTableError("atran", dr, "Duplicate values '" + dr.GetExpression("id") + "' found in 'id'. This should be unique.",
									"id", "Unique ID", (numRead == 0));
								numRead++;

								if (numRead == 100000) numRead = 0;
							}

							dr.Close();
							dr = null;
						}
					}

					HealthCheckerFeedback.LogEndTime("DHC.Table.atran,Summary,Duplicates");
				}

				if (this.DoCheckRule(HealthCheckerRuleTypes.Orphans))
				{
					// The aentry check runs only if all four child key columns exist in atran,
					// and, below, all four matching parent columns exist in aentry.
					if ((!HealthCheckerFeedback.Result.ProcessCancelled) &&
						(fieldNames.Contains("at_acnt")) &&
						(fieldNames.Contains("at_cntr")) &&
						(fieldNames.Contains("at_cbtype")) &&
						(fieldNames.Contains("at_entry")))
					{
						HealthCheckerFeedback.LogStartTime("DHC.Table.atran,aentry,Orphans");

						HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");

						// aentry
						string[] foreignFieldNames = this.Database.GetAllFieldNames("aentry", "atran");
						if (foreignFieldNames.Contains("ae_acnt") && foreignFieldNames.Contains("ae_cntr") && foreignFieldNames.Contains("ae_cbtype") && foreignFieldNames.Contains("ae_entry"))
						{
							// Parent and child keys are compared as four concatenated columns. A
							// null parent column marks a row with no match. Rows whose four key
							// columns are all blank are excluded, so a wholly blank key is never
							// reported as an orphan.
							OleDbDataReader dr = this.Database.GetDataReader("SELECT RecNo() as recno, child.* FROM atran child LEFT OUTER JOIN aentry parent on child.at_acnt+child.at_cntr+child.at_cbtype+child.at_entry == parent.ae_acnt+parent.ae_cntr+parent.ae_cbtype+parent.ae_entry where IsNull(parent.ae_acnt) and (child.at_acnt != \"\" or child.at_cntr != \"\" or child.at_cbtype != \"\" or child.at_entry != \"\") ", "atran");
							if (dr != null)
							{
								int numRead = 0;

								while (dr.Read())
								{
									// The four key parts are shown joined with "|" so the user can
									// see which part holds which value.
									HealthCheckerFeedback.LogTableError("atran", dr, "Referential integrity issue. No matching record can be found in 'aentry' for foreign key '" + dr["at_acnt"].ToKeyDisplayText() + "|" + dr["at_cntr"].ToKeyDisplayText() + "|" + dr["at_cbtype"].ToKeyDisplayText() + "|" + dr["at_entry"].ToKeyDisplayText() + "'",
										"id", "Unique ID", (numRead == 0));
									numRead++;

									if (numRead == 100000) numRead = 0;
								}

								dr.Close();
								dr = null;
							}
						}

						HealthCheckerFeedback.LogEndTime("DHC.Table.atran,aentry,Orphans");
					}

					// The atype check depends only on at_cbtype. It runs even when the aentry
					// check above was skipped.
					if ((!HealthCheckerFeedback.Result.ProcessCancelled) &&
						(fieldNames.Contains("at_cbtype")))
					{
						HealthCheckerFeedback.LogStartTime("DHC.Table.atran,atype,Orphans");

						HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");

						// atype
						string[] foreignFieldNames = this.Database.GetAllFieldNames("atype", "atran");
						if (foreignFieldNames.Contains("ay_cbtype"))
						{
							// A non-blank at_cbtype with no atype row whose ay_cbtype matches it
							// is reported as an orphan.
							OleDbDataReader dr = this.Database.GetDataReader("SELECT RecNo() as recno, child.* FROM atran child LEFT OUTER JOIN atype parent on child.at_cbtype == parent.ay_cbtype where IsNull(parent.ay_cbtype) and (child.at_cbtype != \"\") ", "atran");
							if (dr != null)
							{
								int numRead = 0;

								while (dr.Read())
								{
									HealthCheckerFeedback.LogTableError("atran", dr, "Referential integrity issue. No matching record can be found in 'atype' for foreign key '" + dr["at_cbtype"].ToKeyDisplayText() + "'",
										"id", "Unique ID", (numRead == 0));
									numRead++;

									if (numRead == 100000) numRead = 0;
								}

								dr.Close();
								dr = null;
							}
						}

						HealthCheckerFeedback.LogEndTime("DHC.Table.atran,atype,Orphans");
					}

					// at_payee appears in none of the earlier lists, so this is its only check.
					// Blank payees are excluded from the query.
					if ((!HealthCheckerFeedback.Result.ProcessCancelled) &&
						(fieldNames.Contains("at_payee")))
					{
						HealthCheckerFeedback.LogStartTime("DHC.Table.atran,apname,Orphans");

						HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");

						// apname
						string[] foreignFieldNames = this.Database.GetAllFieldNames("apname", "atran");
						if (foreignFieldNames.Contains("an_payee"))
						{
							// The query returns each atran row whose non-blank at_payee has no
							// apname row with the same an_payee.
							OleDbDataReader dr = this.Database.GetDataReader("SELECT RecNo() as recno, child.* FROM atran child LEFT OUTER JOIN apname parent on child.at_payee == parent.an_payee where IsNull(parent.an_payee) and (child.at_payee != \"\") ", "atran");
							if (dr != null)
							{
								int numRead = 0;

								while (dr.Read())
								{
									HealthCheckerFeedback.LogTableError("atran", dr, "Referential integrity issue. No matching record can be found in 'apname' for foreign key '" + dr["at_payee"].ToKeyDisplayText() + "'",
										"id", "Unique ID", (numRead == 0));
									numRead++;

									if (numRead == 100000) numRead = 0;
								}

								dr.Close();
								dr = null;
							}
						}

						HealthCheckerFeedback.LogEndTime("DHC.Table.atran,apname,Orphans");
					}

					HealthCheckerFeedback.LogEndTime("DHC.Table.atran,Orphans");
				}
			}

			// This closes the phase opened at the top and runs on every path through the method.
			HealthCheckerFeedback.LogPhaseEnd();
		}
	}
}
