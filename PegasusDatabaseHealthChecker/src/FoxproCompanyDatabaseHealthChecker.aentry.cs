/*
 * Scans the aentry table of a FoxPro company database and reports problems through
 * HealthCheckerFeedback, as one part of the partial FoxproCompanyDatabaseHealthChecker class.
 * ValidateTable_aentry first reads the table's field names, then runs three sections in order: a
 * single row-by-row pass that checks readability, old dates, empty required values and numeric
 * ranges; a grouped query for repeated id values; and left-join queries that find rows whose keys
 * have no match in nbank or atype. Each rule is switched on or off through DoCheckRule, and each
 * section tests only columns the table actually has. ProcessCancelled is consulted before each row
 * of the first pass and before each later query starts, and every section is bracketed by
 * LogStartTime/LogEndTime markers inside one LogPhaseStart/LogPhaseEnd phase.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Data.OleDb;
using System.Linq;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
	internal partial class FoxproCompanyDatabaseHealthChecker : CoreHealthChecker
	{
		/// <summary>
		/// Runs every aentry check and writes its findings as table errors and warnings; it returns
		/// nothing and leaves its results only in HealthCheckerFeedback. If the table is absent,
		/// the only messages are the phase start and end.
		/// </summary>
		private void ValidateTable_aentry()
		{
			// Opens the phase that LogPhaseEnd at the bottom closes; the end call sits outside the
			// table-exists test so the pair always matches.
			HealthCheckerFeedback.LogPhaseStart("Table aentry", "aentry", "Entries");
			// When the table is absent every check is skipped, and no error is logged here for its
			// absence.
			if (Database.DoesTableExist("aentry"))
			{
				// The field-name list drives everything below: a check is only set up for a column
				// that appears in it, so a table layout without some of these columns is checked
				// only for what it contains.
				var fieldNames = Database.GetAllFieldNames("aentry", "");

				#region Check for invalid values
				// Columns whose values are read one by one in the row pass, so that a value the
				// provider cannot convert is caught and reported instead of stopping the scan;
				// each is added only when the precision rule is enabled and the column exists.
				List<string> precisionFields = new List<string>();
				// Every one of these tests repeats the same DoCheckRule call; with the rule off
				// the list stays empty and no value is read purely to test its conversion.
				if (DoCheckRule(HealthCheckerRuleTypes.CheckDecimalFieldWithPrecisionValue) && fieldNames.Contains("id"))
					precisionFields.Add("id");
				if (DoCheckRule(HealthCheckerRuleTypes.CheckDecimalFieldWithPrecisionValue) && fieldNames.Contains("ae_reclnum"))
					precisionFields.Add("ae_reclnum");
				if (DoCheckRule(HealthCheckerRuleTypes.CheckDecimalFieldWithPrecisionValue) && fieldNames.Contains("ae_frstat"))
					precisionFields.Add("ae_frstat");
				if (DoCheckRule(HealthCheckerRuleTypes.CheckDecimalFieldWithPrecisionValue) && fieldNames.Contains("ae_tostat"))
					precisionFields.Add("ae_tostat");
				if (DoCheckRule(HealthCheckerRuleTypes.CheckDecimalFieldWithPrecisionValue) && fieldNames.Contains("ae_statln"))
					precisionFields.Add("ae_statln");
				if (DoCheckRule(HealthCheckerRuleTypes.CheckDecimalFieldWithPrecisionValue) && fieldNames.Contains("ae_value"))
					precisionFields.Add("ae_value");
				if (DoCheckRule(HealthCheckerRuleTypes.CheckDecimalFieldWithPrecisionValue) && fieldNames.Contains("ae_recbal"))
					precisionFields.Add("ae_recbal");
				if (DoCheckRule(HealthCheckerRuleTypes.CheckDecimalFieldWithPrecisionValue) && fieldNames.Contains("ae_tmpstat"))
					precisionFields.Add("ae_tmpstat");
				if (DoCheckRule(HealthCheckerRuleTypes.CheckDecimalFieldWithPrecisionValue) && fieldNames.Contains("ae_postgrp"))
					precisionFields.Add("ae_postgrp");
				if (DoCheckRule(HealthCheckerRuleTypes.CheckDecimalFieldWithPrecisionValue) && fieldNames.Contains("ae_payid"))
					precisionFields.Add("ae_payid");
				if (DoCheckRule(HealthCheckerRuleTypes.CheckDecimalFieldWithPrecisionValue) && fieldNames.Contains("ae_batchid"))
					precisionFields.Add("ae_batchid");

				// Pairs of reader ordinal and column name for the old-date check. The ordinal is
				// the field's position plus one because the row-pass query puts RecNo() as recno
				// in front of the table's own columns; for example a column at position 2 of
				// fieldNames is read at ordinal 3.
				List<KeyValuePair<int, string>> datetimeFields = new List<KeyValuePair<int, string>>();
				// Entries are added only under CheckDatetimeFieldForValue, and the Contains test
				// means GetArrayIndex is only called for columns that are present.
				if (DoCheckRule(HealthCheckerRuleTypes.CheckDatetimeFieldForValue) && fieldNames.Contains("datecreated"))
					datetimeFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datecreated") + 1, "datecreated"));
				if (DoCheckRule(HealthCheckerRuleTypes.CheckDatetimeFieldForValue) && fieldNames.Contains("datemodified"))
					datetimeFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datemodified") + 1, "datemodified"));
				if (DoCheckRule(HealthCheckerRuleTypes.CheckDatetimeFieldForValue) && fieldNames.Contains("ae_recdate"))
					datetimeFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("ae_recdate") + 1, "ae_recdate"));
				if (DoCheckRule(HealthCheckerRuleTypes.CheckDatetimeFieldForValue) && fieldNames.Contains("ae_lstdate"))
					datetimeFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("ae_lstdate") + 1, "ae_lstdate"));
				if (DoCheckRule(HealthCheckerRuleTypes.CheckDatetimeFieldForValue) && fieldNames.Contains("sq_crdate"))
					datetimeFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("sq_crdate") + 1, "sq_crdate"));
				if (DoCheckRule(HealthCheckerRuleTypes.CheckDatetimeFieldForValue) && fieldNames.Contains("sq_amdate"))
					datetimeFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("sq_amdate") + 1, "sq_amdate"));
				if (DoCheckRule(HealthCheckerRuleTypes.CheckDatetimeFieldForValue) && fieldNames.Contains("ae_nlpdate"))
					datetimeFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("ae_nlpdate") + 1, "ae_nlpdate"));

				// Columns checked for empty values or for range limits in the switch below. Unlike
				// the two lists above, these are added without consulting a rule, and each rule is
				// tested per column inside the switch, so this list is non-empty whenever any of
				// these columns exists.
				List<KeyValuePair<int, string>> fieldsNotNull = new List<KeyValuePair<int, string>>();
				// The same plus-one ordinal is used here; if id is the first field at position 0,
				// it is read at ordinal 1, right after recno.
				if (fieldNames.Contains("id"))
					fieldsNotNull.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("id") + 1, "id"));
				if (fieldNames.Contains("datecreated"))
					fieldsNotNull.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datecreated") + 1, "datecreated"));
				if (fieldNames.Contains("datemodified"))
					fieldsNotNull.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datemodified") + 1, "datemodified"));
				if (fieldNames.Contains("state"))
					fieldsNotNull.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("state") + 1, "state"));
				if (fieldNames.Contains("ae_acnt"))
					fieldsNotNull.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("ae_acnt") + 1, "ae_acnt"));
				if (fieldNames.Contains("ae_cbtype"))
					fieldsNotNull.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("ae_cbtype") + 1, "ae_cbtype"));
				if (fieldNames.Contains("ae_entry"))
					fieldsNotNull.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("ae_entry") + 1, "ae_entry"));
				if (fieldNames.Contains("ae_reclnum"))
					fieldsNotNull.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("ae_reclnum") + 1, "ae_reclnum"));
				if (fieldNames.Contains("ae_frstat"))
					fieldsNotNull.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("ae_frstat") + 1, "ae_frstat"));
				if (fieldNames.Contains("ae_tostat"))
					fieldsNotNull.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("ae_tostat") + 1, "ae_tostat"));
				if (fieldNames.Contains("ae_statln"))
					fieldsNotNull.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("ae_statln") + 1, "ae_statln"));
				if (fieldNames.Contains("ae_value"))
					fieldsNotNull.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("ae_value") + 1, "ae_value"));
				if (fieldNames.Contains("ae_recbal"))
					fieldsNotNull.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("ae_recbal") + 1, "ae_recbal"));
				if (fieldNames.Contains("ae_tmpstat"))
					fieldsNotNull.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("ae_tmpstat") + 1, "ae_tmpstat"));
				if (fieldNames.Contains("ae_postgrp"))
					fieldsNotNull.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("ae_postgrp") + 1, "ae_postgrp"));
				if (fieldNames.Contains("ae_payid"))
					fieldsNotNull.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("ae_payid") + 1, "ae_payid"));
				if (fieldNames.Contains("ae_batchid"))
					fieldsNotNull.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("ae_batchid") + 1, "ae_batchid"));

				// The row pass runs if any list has entries; given how fieldsNotNull is built,
				// that holds whenever the table has any of its listed columns, even if every
				// related rule is off.
				if (precisionFields.Count > 0 || datetimeFields.Count > 0 || fieldsNotNull.Count > 0)
				{
					HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
					// The timing key names the table, then Summary for table-wide sections or the
					// parent table for orphan sections, then the section; the same string is
					// passed to LogEndTime to close it.
					HealthCheckerFeedback.LogStartTime("DHC.Table.aentry,Summary,Invalid values");
					// Reads every record with its FoxPro record number as the first column, which
					// is why the ordinals in datetimeFields and fieldsNotNull are offset by one.
					// Lookups by name, such as reader["state"], are unaffected by that offset.
					var dataReaderForInvalidValues = Database.GetDataReader("SELECT RecNo() as recno, * FROM aentry", "aentry", "");
					// A null reader skips the pass; the end-time marker below is still written so
					// the start and end markers stay paired.
					if (dataReaderForInvalidValues != null)
					{
						// batchSize sets how often a progress message is written, and
						// currentBatchSize and batchCount carry across rows. isFirstRow starts
						// true and is cleared after the first finding that uses it, so it is true
						// only for the first such log call of this pass.
						int batchSize = 100000;
						int currentBatchSize = 0;
						int batchCount = 0;
						bool isFirstRow = true;
						string nextfieldValue = string.Empty;

						// Cancellation is checked before each row is fetched, so a cancel stops
						// the pass once the current row's checks finish; findings already logged
						// for earlier rows remain.
						while (!HealthCheckerFeedback.Result.ProcessCancelled && dataReaderForInvalidValues.Read())
						{
							// Per-row list of precision columns that failed with
							// InvalidOperationException; the not-null and range checks below skip
							// those columns for this row only.
							List<string> invalidFields = new List<string>();

							// Read all field values to make sure we can read the data (DataType check)
							foreach (var fieldName in precisionFields)
							{
								try
								{
									// ToString forces the provider to convert the value; the
									// result is discarded, and the assignment is there so that an
									// unreadable value raises at this point.
									nextfieldValue = dataReaderForInvalidValues[fieldName].ToString();
								}
								catch (System.InvalidOperationException ex)
								{
									// This message prefix from the OLE DB provider is matched to
									// give the clearer too-large explanation; any other
									// InvalidOperationException has its own message passed
									// through. Both branches then record the column in
									// invalidFields.
									if (ex.Message.StartsWith("The provider could not determine the Decimal value"))
										HealthCheckerFeedback.LogTableError(
											"aentry",
											dataReaderForInvalidValues,
											$"Cannot read value from 'aentry.{fieldName}'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.",
											"id",
											"Unique ID",
											isFirstRow);
									else
										HealthCheckerFeedback.LogTableError(
											"aentry",
											dataReaderForInvalidValues,
											$"Cannot read value from 'aentry.{fieldName}'. Reason: {ex.Message}.",
											"id",
											"Unique ID",
											isFirstRow);
									invalidFields.Add(fieldName);
									isFirstRow = false;
								}
								catch (Exception ex)
								{
									// Exceptions other than InvalidOperationException are logged,
									// but the column is not added to invalidFields, so the later
									// checks still read it for this row.
									HealthCheckerFeedback.LogTableError(
										"aentry",
										dataReaderForInvalidValues,
										$"Cannot read value from 'aentry.{fieldName}'. Reason: {ex.Message}.",
										"id",
										"Unique ID",
										isFirstRow);
									isFirstRow = false;
								}

								// The counter advances once per precision column read, not once
								// per row. With all 11 precision columns present it reaches 100000
								// during row 9091 (9090 rows give 99990 reads, and the tenth read
								// of the next row makes 100000), so progress messages come every
								// 100000 field reads.
								currentBatchSize++;
								if (currentBatchSize == batchSize)
								{
									batchCount += 1;
									HealthCheckerFeedback.LogPhaseMessage($"Checking for invalid values batch {batchCount}");
									currentBatchSize = 0;
								}
							}

							// Check for earliest date value
							foreach (var dateField in datetimeFields)
							{
								// IsDBNull is tested first so GetDateTime is never called on a
								// null value. Only years below 1899 go further; a date in 1899 or
								// later produces nothing.
								if (!dataReaderForInvalidValues.IsDBNull(dateField.Key) && dataReaderForInvalidValues.GetDateTime(dateField.Key).Year < 1899)
								{
									// The value is read again to build the message; the dd/MM/yyyy
									// format puts the day first, so 25 December 1700 appears as
									// 25/12/1700.
									DateTime invalidDateTimeValue = dataReaderForInvalidValues.GetDateTime(dateField.Key);
									// Two tiers: a year below 1753, such as 1700, is logged as an
									// error; a year from 1753 to 1898, such as 1800, is logged as
									// a warning. These calls pass true as the last argument
									// instead of isFirstRow, and they do not clear isFirstRow.
									if (invalidDateTimeValue.Year < 1753)
										HealthCheckerFeedback.LogTableError(
											"aentry",
											dataReaderForInvalidValues,
											$"Invalid date '{invalidDateTimeValue.ToString("dd/MM/yyyy")}' in field '{dateField.Value}'. Cannot have a date prior to 01/01/1753.",
											"id",
											"Unique ID",
											true);
									else
										HealthCheckerFeedback.LogTableWarning(
											"aentry",
											dataReaderForInvalidValues,
											$"Suspect date '{invalidDateTimeValue.ToString("dd/MM/yyyy")}' in field '{dateField.Value}'. Very old date encountered.",
											"id",
											"Unique ID",
											true);
								}
							}

							// A state value that reads as "2" marks the row for softer handling:
							// in the empty-value checks below its findings become warnings instead
							// of errors. The range checks do not consult this flag. The Contains
							// test stops the lookup from running when the table has no state
							// column.
							bool inVoidTrans = fieldNames.Contains("state") && dataReaderForInvalidValues["state"].ToString() == "2";

							// Check not null values
							foreach (var fieldNotNull in fieldsNotNull)
							{
								// Columns already reported as unreadable for this row are skipped,
								// so reading them again with the typed getters does not raise a
								// second time.
								if (!invalidFields.Contains(fieldNotNull.Value))
								{
									// Each case names one column from fieldsNotNull. The first
									// seven (id, the two dates, state and the three text keys)
									// test for an empty value under CheckValueIsNotEmpty; the ten
									// numeric columns after them test limits under
									// CheckFieldMinimumValue and CheckFieldMaximumValue instead,
									// and have no empty check.
									switch (fieldNotNull.Value)
									{
										case "id":
											if (DoCheckRule(HealthCheckerRuleTypes.CheckValueIsNotEmpty))
											{
												// For id, zero counts as empty as well as null;
												// GetDecimalSafe is the extension used for the
												// numeric read.
												if (dataReaderForInvalidValues.IsDBNull(fieldNotNull.Key) || dataReaderForInvalidValues.GetDecimalSafe(fieldNotNull.Key) == 0)
												{
													// The same message is logged either way; only its
													// severity depends on inVoidTrans.
													if (inVoidTrans)
														HealthCheckerFeedback.LogTableWarning(
															"aentry",
															dataReaderForInvalidValues,
															"Field 'aentry.id' value is empty but should have a value",
															"id",
															"Unique ID",
															isFirstRow);
													else
														HealthCheckerFeedback.LogTableError(
															"aentry",
															dataReaderForInvalidValues,
															"Field 'aentry.id' value is empty but should have a value",
															"id",
															"Unique ID",
															isFirstRow);
													// Clearing isFirstRow after any finding means only
													// the very first finding of the whole pass, in any
													// check that uses the flag, receives true.
													isFirstRow = false;
												}
											}
											break;
										case "datecreated":
											if (DoCheckRule(HealthCheckerRuleTypes.CheckValueIsNotEmpty))
											{
												// A date equal to VariantBlankDate counts as empty,
												// as does a null value.
												if (dataReaderForInvalidValues.IsDBNull(fieldNotNull.Key) || dataReaderForInvalidValues.GetDateTime(fieldNotNull.Key) == VariantBlankDate)
												{
													if (inVoidTrans)
														HealthCheckerFeedback.LogTableWarning(
															"aentry",
															dataReaderForInvalidValues,
															"Field 'aentry.datecreated' value is empty but should have a value",
															"id",
															"Unique ID",
															isFirstRow);
													else
														HealthCheckerFeedback.LogTableError(
															"aentry",
															dataReaderForInvalidValues,
															"Field 'aentry.datecreated' value is empty but should have a value",
															"id",
															"Unique ID",
															isFirstRow);
													isFirstRow = false;
												}
											}
											break;
										case "datemodified":
											if (DoCheckRule(HealthCheckerRuleTypes.CheckValueIsNotEmpty))
											{
												if (dataReaderForInvalidValues.IsDBNull(fieldNotNull.Key) || dataReaderForInvalidValues.GetDateTime(fieldNotNull.Key) == VariantBlankDate)
												{
													if (inVoidTrans)
														HealthCheckerFeedback.LogTableWarning(
															"aentry",
															dataReaderForInvalidValues,
															"Field 'aentry.datemodified' value is empty but should have a value",
															"id",
															"Unique ID",
															isFirstRow);
													else
														HealthCheckerFeedback.LogTableError(
															"aentry",
															dataReaderForInvalidValues,
															"Field 'aentry.datemodified' value is empty but should have a value",
															"id",
															"Unique ID",
															isFirstRow);
													isFirstRow = false;
												}
											}
											break;
										case "state":
											if (DoCheckRule(HealthCheckerRuleTypes.CheckValueIsNotEmpty))
											{
												// state is read with GetInt16Safe, and a value of 0
												// is treated as empty.
												if (dataReaderForInvalidValues.IsDBNull(fieldNotNull.Key) || dataReaderForInvalidValues.GetInt16Safe(fieldNotNull.Key) == 0)
												{
													if (inVoidTrans)
														HealthCheckerFeedback.LogTableWarning(
															"aentry",
															dataReaderForInvalidValues,
															"Field 'aentry.state' value is empty but should have a value",
															"id",
															"Unique ID",
															isFirstRow);
													else
														HealthCheckerFeedback.LogTableError(
															"aentry",
															dataReaderForInvalidValues,
															"Field 'aentry.state' value is empty but should have a value",
															"id",
															"Unique ID",
															isFirstRow);
													isFirstRow = false;
												}
											}
											break;
										case "ae_acnt":
											if (DoCheckRule(HealthCheckerRuleTypes.CheckValueIsNotEmpty))
											{
												// For the three text columns an empty string counts
												// as empty; whether padding is trimmed first depends
												// on GetStringSafe.
												if (dataReaderForInvalidValues.IsDBNull(fieldNotNull.Key) || dataReaderForInvalidValues.GetStringSafe(fieldNotNull.Key) == "")
												{
													if (inVoidTrans)
														HealthCheckerFeedback.LogTableWarning(
															"aentry",
															dataReaderForInvalidValues,
															"Field 'aentry.ae_acnt' value is empty but should have a value",
															"id",
															"Unique ID",
															isFirstRow);
													else
														HealthCheckerFeedback.LogTableError(
															"aentry",
															dataReaderForInvalidValues,
															"Field 'aentry.ae_acnt' value is empty but should have a value",
															"id",
															"Unique ID",
															isFirstRow);
													isFirstRow = false;
												}
											}
											break;
										case "ae_cbtype":
											if (DoCheckRule(HealthCheckerRuleTypes.CheckValueIsNotEmpty))
											{
												if (dataReaderForInvalidValues.IsDBNull(fieldNotNull.Key) || dataReaderForInvalidValues.GetStringSafe(fieldNotNull.Key) == "")
												{
													if (inVoidTrans)
														HealthCheckerFeedback.LogTableWarning(
															"aentry",
															dataReaderForInvalidValues,
															"Field 'aentry.ae_cbtype' value is empty but should have a value",
															"id",
															"Unique ID",
															isFirstRow);
													else
														HealthCheckerFeedback.LogTableError(
															"aentry",
															dataReaderForInvalidValues,
															"Field 'aentry.ae_cbtype' value is empty but should have a value",
															"id",
															"Unique ID",
															isFirstRow);
													isFirstRow = false;
												}
											}
											break;
										case "ae_entry":
											if (DoCheckRule(HealthCheckerRuleTypes.CheckValueIsNotEmpty))
											{
												if (dataReaderForInvalidValues.IsDBNull(fieldNotNull.Key) || dataReaderForInvalidValues.GetStringSafe(fieldNotNull.Key) == "")
												{
													if (inVoidTrans)
														HealthCheckerFeedback.LogTableWarning(
															"aentry",
															dataReaderForInvalidValues,
															"Field 'aentry.ae_entry' value is empty but should have a value",
															"id",
															"Unique ID",
															isFirstRow);
													else
														HealthCheckerFeedback.LogTableError(
															"aentry",
															dataReaderForInvalidValues,
															"Field 'aentry.ae_entry' value is empty but should have a value",
															"id",
															"Unique ID",
															isFirstRow);
													isFirstRow = false;
												}
											}
											break;
										case "ae_reclnum":
											// The numeric cases share one shape: a null value is
											// skipped, a value of exactly 0 is skipped, and
											// otherwise FieldValueIsLess or FieldValueIsGreater
											// compares the field at that ordinal with the limit.
											// For ae_reclnum the limits are -99999 and 999999:
											// -100000 is an error, 1000000 is an error, 500
											// passes. Range findings are always errors, whatever
											// inVoidTrans says.
											if (DoCheckRule(HealthCheckerRuleTypes.CheckFieldMinimumValue))
											{
												if (!dataReaderForInvalidValues.IsDBNull(fieldNotNull.Key))
												{
													// The decimal read serves the zero test and the
													// message text, while the comparison itself goes
													// through FieldValueIsLess on the reader.
													var aeReclnumValue = dataReaderForInvalidValues.GetDecimalSafe(fieldNotNull.Key);
													var aeReclnumMinimumValue = new decimal(-99999);
													if (aeReclnumValue != 0 && dataReaderForInvalidValues.FieldValueIsLess(fieldNotNull.Key, aeReclnumMinimumValue))
													{
														HealthCheckerFeedback.LogTableError(
															"aentry",
															dataReaderForInvalidValues,
															$"Field 'aentry.ae_reclnum' value '{aeReclnumValue}' is less than the allowed minimum value '-99999' that should be stored in the database field",
															"id",
															"Unique ID",
															isFirstRow);
														isFirstRow = false;
													}
												}
											}
											// The maximum check reads the value again on its own,
											// so either rule can be enabled without the other.
											if (DoCheckRule(HealthCheckerRuleTypes.CheckFieldMaximumValue))
											{
												if (!dataReaderForInvalidValues.IsDBNull(fieldNotNull.Key))
												{
													var aeReclnumValue = dataReaderForInvalidValues.GetDecimalSafe(fieldNotNull.Key);
													var aeReclnumMaximumValue = new decimal(999999);
													if (aeReclnumValue != 0 && dataReaderForInvalidValues.FieldValueIsGreater(fieldNotNull.Key, aeReclnumMaximumValue))
													{
														HealthCheckerFeedback.LogTableError(
															"aentry",
															dataReaderForInvalidValues,
															$"Field 'aentry.ae_reclnum' value '{aeReclnumValue}' is greater than the allowed maximum value '999999' that should be stored in the database field",
															"id",
															"Unique ID",
															isFirstRow);
														isFirstRow = false;
													}
												}
											}
											break;
										// ae_frstat accepts -9999999 to 99999999; for example
										// -10000000 fails the minimum test and 100000000 fails the
										// maximum test.
										case "ae_frstat":
											if (DoCheckRule(HealthCheckerRuleTypes.CheckFieldMinimumValue))
											{
												if (!dataReaderForInvalidValues.IsDBNull(fieldNotNull.Key))
												{
													var aeFrstatValue = dataReaderForInvalidValues.GetDecimalSafe(fieldNotNull.Key);
													var aeFrstatMinimumValue = new decimal(-9999999);
													if (aeFrstatValue != 0 && dataReaderForInvalidValues.FieldValueIsLess(fieldNotNull.Key, aeFrstatMinimumValue))
													{
														HealthCheckerFeedback.LogTableError(
															"aentry",
															dataReaderForInvalidValues,
															$"Field 'aentry.ae_frstat' value '{aeFrstatValue}' is less than the allowed minimum value '-9999999' that should be stored in the database field",
															"id",
															"Unique ID",
															isFirstRow);
														isFirstRow = false;
													}
												}
											}
											if (DoCheckRule(HealthCheckerRuleTypes.CheckFieldMaximumValue))
											{
												if (!dataReaderForInvalidValues.IsDBNull(fieldNotNull.Key))
												{
													var aeFrstatValue = dataReaderForInvalidValues.GetDecimalSafe(fieldNotNull.Key);
													var aeFrstatMaximumValue = new decimal(99999999);
													if (aeFrstatValue != 0 && dataReaderForInvalidValues.FieldValueIsGreater(fieldNotNull.Key, aeFrstatMaximumValue))
													{
														HealthCheckerFeedback.LogTableError(
															"aentry",
															dataReaderForInvalidValues,
															$"Field 'aentry.ae_frstat' value '{aeFrstatValue}' is greater than the allowed maximum value '99999999' that should be stored in the database field",
															"id",
															"Unique ID",
															isFirstRow);
														isFirstRow = false;
													}
												}
											}
											break;
										// ae_tostat uses the same limits as ae_frstat, -9999999 to
										// 99999999.
										case "ae_tostat":
											if (DoCheckRule(HealthCheckerRuleTypes.CheckFieldMinimumValue))
											{
												if (!dataReaderForInvalidValues.IsDBNull(fieldNotNull.Key))
												{
													var aeTostatValue = dataReaderForInvalidValues.GetDecimalSafe(fieldNotNull.Key);
													var aeTostatMinimumValue = new decimal(-9999999);
													if (aeTostatValue != 0 && dataReaderForInvalidValues.FieldValueIsLess(fieldNotNull.Key, aeTostatMinimumValue))
													{
														HealthCheckerFeedback.LogTableError(
															"aentry",
															dataReaderForInvalidValues,
															$"Field 'aentry.ae_tostat' value '{aeTostatValue}' is less than the allowed minimum value '-9999999' that should be stored in the database field",
															"id",
															"Unique ID",
															isFirstRow);
														isFirstRow = false;
													}
												}
											}
											if (DoCheckRule(HealthCheckerRuleTypes.CheckFieldMaximumValue))
											{
												if (!dataReaderForInvalidValues.IsDBNull(fieldNotNull.Key))
												{
													var aeTostatValue = dataReaderForInvalidValues.GetDecimalSafe(fieldNotNull.Key);
													var aeTostatMaximumValue = new decimal(99999999);
													if (aeTostatValue != 0 && dataReaderForInvalidValues.FieldValueIsGreater(fieldNotNull.Key, aeTostatMaximumValue))
													{
														HealthCheckerFeedback.LogTableError(
															"aentry",
															dataReaderForInvalidValues,
															$"Field 'aentry.ae_tostat' value '{aeTostatValue}' is greater than the allowed maximum value '99999999' that should be stored in the database field",
															"id",
															"Unique ID",
															isFirstRow);
														isFirstRow = false;
													}
												}
											}
											break;
										// ae_statln uses the same limits as ae_reclnum, -99999 to
										// 999999.
										case "ae_statln":
											if (DoCheckRule(HealthCheckerRuleTypes.CheckFieldMinimumValue))
											{
												if (!dataReaderForInvalidValues.IsDBNull(fieldNotNull.Key))
												{
													var aeStatlnValue = dataReaderForInvalidValues.GetDecimalSafe(fieldNotNull.Key);
													var aeStatlnMinimumValue = new decimal(-99999);
													if (aeStatlnValue != 0 && dataReaderForInvalidValues.FieldValueIsLess(fieldNotNull.Key, aeStatlnMinimumValue))
													{
														HealthCheckerFeedback.LogTableError(
															"aentry",
															dataReaderForInvalidValues,
															$"Field 'aentry.ae_statln' value '{aeStatlnValue}' is less than the allowed minimum value '-99999' that should be stored in the database field",
															"id",
															"Unique ID",
															isFirstRow);
														isFirstRow = false;
													}
												}
											}
											if (DoCheckRule(HealthCheckerRuleTypes.CheckFieldMaximumValue))
											{
												if (!dataReaderForInvalidValues.IsDBNull(fieldNotNull.Key))
												{
													var aeStatlnValue = dataReaderForInvalidValues.GetDecimalSafe(fieldNotNull.Key);
													var aeStatlnMaximumValue = new decimal(999999);
													if (aeStatlnValue != 0 && dataReaderForInvalidValues.FieldValueIsGreater(fieldNotNull.Key, aeStatlnMaximumValue))
													{
														HealthCheckerFeedback.LogTableError(
															"aentry",
															dataReaderForInvalidValues,
															$"Field 'aentry.ae_statln' value '{aeStatlnValue}' is greater than the allowed maximum value '999999' that should be stored in the database field",
															"id",
															"Unique ID",
															isFirstRow);
														isFirstRow = false;
													}
												}
											}
											break;
										// ae_value accepts -99999999999 to 999999999999; as with
										// every numeric column here, the minimum has one digit
										// fewer than the maximum.
										case "ae_value":
											if (DoCheckRule(HealthCheckerRuleTypes.CheckFieldMinimumValue))
											{
												if (!dataReaderForInvalidValues.IsDBNull(fieldNotNull.Key))
												{
													var aeValueValue = dataReaderForInvalidValues.GetDecimalSafe(fieldNotNull.Key);
													var aeValueMinimumValue = new decimal(-99999999999);
													if (aeValueValue != 0 && dataReaderForInvalidValues.FieldValueIsLess(fieldNotNull.Key, aeValueMinimumValue))
													{
														HealthCheckerFeedback.LogTableError(
															"aentry",
															dataReaderForInvalidValues,
															$"Field 'aentry.ae_value' value '{aeValueValue}' is less than the allowed minimum value '-99999999999' that should be stored in the database field",
															"id",
															"Unique ID",
															isFirstRow);
														isFirstRow = false;
													}
												}
											}
											if (DoCheckRule(HealthCheckerRuleTypes.CheckFieldMaximumValue))
											{
												if (!dataReaderForInvalidValues.IsDBNull(fieldNotNull.Key))
												{
													var aeValueValue = dataReaderForInvalidValues.GetDecimalSafe(fieldNotNull.Key);
													var aeValueMaximumValue = new decimal(999999999999);
													if (aeValueValue != 0 && dataReaderForInvalidValues.FieldValueIsGreater(fieldNotNull.Key, aeValueMaximumValue))
													{
														HealthCheckerFeedback.LogTableError(
															"aentry",
															dataReaderForInvalidValues,
															$"Field 'aentry.ae_value' value '{aeValueValue}' is greater than the allowed maximum value '999999999999' that should be stored in the database field",
															"id",
															"Unique ID",
															isFirstRow);
														isFirstRow = false;
													}
												}
											}
											break;
										// ae_recbal has the widest range in this table,
										// -999999999999 to 9999999999999.
										case "ae_recbal":
											if (DoCheckRule(HealthCheckerRuleTypes.CheckFieldMinimumValue))
											{
												if (!dataReaderForInvalidValues.IsDBNull(fieldNotNull.Key))
												{
													var aeRecbalValue = dataReaderForInvalidValues.GetDecimalSafe(fieldNotNull.Key);
													var aeRecbalMinimumValue = new decimal(-999999999999);
													if (aeRecbalValue != 0 && dataReaderForInvalidValues.FieldValueIsLess(fieldNotNull.Key, aeRecbalMinimumValue))
													{
														HealthCheckerFeedback.LogTableError(
															"aentry",
															dataReaderForInvalidValues,
															$"Field 'aentry.ae_recbal' value '{aeRecbalValue}' is less than the allowed minimum value '-999999999999' that should be stored in the database field",
															"id",
															"Unique ID",
															isFirstRow);
														isFirstRow = false;
													}
												}
											}
											if (DoCheckRule(HealthCheckerRuleTypes.CheckFieldMaximumValue))
											{
												if (!dataReaderForInvalidValues.IsDBNull(fieldNotNull.Key))
												{
													var aeRecbalValue = dataReaderForInvalidValues.GetDecimalSafe(fieldNotNull.Key);
													var aeRecbalMaximumValue = new decimal(9999999999999);
													if (aeRecbalValue != 0 && dataReaderForInvalidValues.FieldValueIsGreater(fieldNotNull.Key, aeRecbalMaximumValue))
													{
														HealthCheckerFeedback.LogTableError(
															"aentry",
															dataReaderForInvalidValues,
															$"Field 'aentry.ae_recbal' value '{aeRecbalValue}' is greater than the allowed maximum value '9999999999999' that should be stored in the database field",
															"id",
															"Unique ID",
															isFirstRow);
														isFirstRow = false;
													}
												}
											}
											break;
										// ae_tmpstat uses -99999 to 999999, like ae_reclnum and
										// ae_statln.
										case "ae_tmpstat":
											if (DoCheckRule(HealthCheckerRuleTypes.CheckFieldMinimumValue))
											{
												if (!dataReaderForInvalidValues.IsDBNull(fieldNotNull.Key))
												{
													var aeTmpstatValue = dataReaderForInvalidValues.GetDecimalSafe(fieldNotNull.Key);
													var aeTmpstatMinimumValue = new decimal(-99999);
													if (aeTmpstatValue != 0 && dataReaderForInvalidValues.FieldValueIsLess(fieldNotNull.Key, aeTmpstatMinimumValue))
													{
														HealthCheckerFeedback.LogTableError(
															"aentry",
															dataReaderForInvalidValues,
															$"Field 'aentry.ae_tmpstat' value '{aeTmpstatValue}' is less than the allowed minimum value '-99999' that should be stored in the database field",
															"id",
															"Unique ID",
															isFirstRow);
														isFirstRow = false;
													}
												}
											}
											if (DoCheckRule(HealthCheckerRuleTypes.CheckFieldMaximumValue))
											{
												if (!dataReaderForInvalidValues.IsDBNull(fieldNotNull.Key))
												{
													var aeTmpstatValue = dataReaderForInvalidValues.GetDecimalSafe(fieldNotNull.Key);
													var aeTmpstatMaximumValue = new decimal(999999);
													if (aeTmpstatValue != 0 && dataReaderForInvalidValues.FieldValueIsGreater(fieldNotNull.Key, aeTmpstatMaximumValue))
													{
														HealthCheckerFeedback.LogTableError(
															"aentry",
															dataReaderForInvalidValues,
															$"Field 'aentry.ae_tmpstat' value '{aeTmpstatValue}' is greater than the allowed maximum value '999999' that should be stored in the database field",
															"id",
															"Unique ID",
															isFirstRow);
														isFirstRow = false;
													}
												}
											}
											break;
										// ae_postgrp has the narrowest range, -9999 to 99999; a
										// value of 100000 is reported as too large.
										case "ae_postgrp":
											if (DoCheckRule(HealthCheckerRuleTypes.CheckFieldMinimumValue))
											{
												if (!dataReaderForInvalidValues.IsDBNull(fieldNotNull.Key))
												{
													var aePostgrpValue = dataReaderForInvalidValues.GetDecimalSafe(fieldNotNull.Key);
													var aePostgrpMinimumValue = new decimal(-9999);
													if (aePostgrpValue != 0 && dataReaderForInvalidValues.FieldValueIsLess(fieldNotNull.Key, aePostgrpMinimumValue))
													{
														HealthCheckerFeedback.LogTableError(
															"aentry",
															dataReaderForInvalidValues,
															$"Field 'aentry.ae_postgrp' value '{aePostgrpValue}' is less than the allowed minimum value '-9999' that should be stored in the database field",
															"id",
															"Unique ID",
															isFirstRow);
														isFirstRow = false;
													}
												}
											}
											if (DoCheckRule(HealthCheckerRuleTypes.CheckFieldMaximumValue))
											{
												if (!dataReaderForInvalidValues.IsDBNull(fieldNotNull.Key))
												{
													var aePostgrpValue = dataReaderForInvalidValues.GetDecimalSafe(fieldNotNull.Key);
													var aePostgrpMaximumValue = new decimal(99999);
													if (aePostgrpValue != 0 && dataReaderForInvalidValues.FieldValueIsGreater(fieldNotNull.Key, aePostgrpMaximumValue))
													{
														HealthCheckerFeedback.LogTableError(
															"aentry",
															dataReaderForInvalidValues,
															$"Field 'aentry.ae_postgrp' value '{aePostgrpValue}' is greater than the allowed maximum value '99999' that should be stored in the database field",
															"id",
															"Unique ID",
															isFirstRow);
														isFirstRow = false;
													}
												}
											}
											break;
										// ae_payid uses -99999999999 to 999999999999, the same as
										// ae_value.
										case "ae_payid":
											if (DoCheckRule(HealthCheckerRuleTypes.CheckFieldMinimumValue))
											{
												if (!dataReaderForInvalidValues.IsDBNull(fieldNotNull.Key))
												{
													var aePayidValue = dataReaderForInvalidValues.GetDecimalSafe(fieldNotNull.Key);
													var aePayidMinimumValue = new decimal(-99999999999);
													if (aePayidValue != 0 && dataReaderForInvalidValues.FieldValueIsLess(fieldNotNull.Key, aePayidMinimumValue))
													{
														HealthCheckerFeedback.LogTableError(
															"aentry",
															dataReaderForInvalidValues,
															$"Field 'aentry.ae_payid' value '{aePayidValue}' is less than the allowed minimum value '-99999999999' that should be stored in the database field",
															"id",
															"Unique ID",
															isFirstRow);
														isFirstRow = false;
													}
												}
											}
											if (DoCheckRule(HealthCheckerRuleTypes.CheckFieldMaximumValue))
											{
												if (!dataReaderForInvalidValues.IsDBNull(fieldNotNull.Key))
												{
													var aePayidValue = dataReaderForInvalidValues.GetDecimalSafe(fieldNotNull.Key);
													var aePayidMaximumValue = new decimal(999999999999);
													if (aePayidValue != 0 && dataReaderForInvalidValues.FieldValueIsGreater(fieldNotNull.Key, aePayidMaximumValue))
													{
														HealthCheckerFeedback.LogTableError(
															"aentry",
															dataReaderForInvalidValues,
															$"Field 'aentry.ae_payid' value '{aePayidValue}' is greater than the allowed maximum value '999999999999' that should be stored in the database field",
															"id",
															"Unique ID",
															isFirstRow);
														isFirstRow = false;
													}
												}
											}
											break;
										// ae_batchid shares the ae_value and ae_payid range.
										case "ae_batchid":
											if (DoCheckRule(HealthCheckerRuleTypes.CheckFieldMinimumValue))
											{
												if (!dataReaderForInvalidValues.IsDBNull(fieldNotNull.Key))
												{
													var aeBatchidValue = dataReaderForInvalidValues.GetDecimalSafe(fieldNotNull.Key);
													var aeBatchidMinimumValue = new decimal(-99999999999);
													if (aeBatchidValue != 0 && dataReaderForInvalidValues.FieldValueIsLess(fieldNotNull.Key, aeBatchidMinimumValue))
													{
														HealthCheckerFeedback.LogTableError(
															"aentry",
															dataReaderForInvalidValues,
															$"Field 'aentry.ae_batchid' value '{aeBatchidValue}' is less than the allowed minimum value '-99999999999' that should be stored in the database field",
															"id",
															"Unique ID",
															isFirstRow);
														isFirstRow = false;
													}
												}
											}
											if (DoCheckRule(HealthCheckerRuleTypes.CheckFieldMaximumValue))
											{
												if (!dataReaderForInvalidValues.IsDBNull(fieldNotNull.Key))
												{
													var aeBatchidValue = dataReaderForInvalidValues.GetDecimalSafe(fieldNotNull.Key);
													var aeBatchidMaximumValue = new decimal(999999999999);
													if (aeBatchidValue != 0 && dataReaderForInvalidValues.FieldValueIsGreater(fieldNotNull.Key, aeBatchidMaximumValue))
													{
														HealthCheckerFeedback.LogTableError(
															"aentry",
															dataReaderForInvalidValues,
															$"Field 'aentry.ae_batchid' value '{aeBatchidValue}' is greater than the allowed maximum value '999999999999' that should be stored in the database field",
															"id",
															"Unique ID",
															isFirstRow);
														isFirstRow = false;
													}
												}
											}
											break;
									}
								}
							}
						}

						// The reader is closed before the later queries open their own readers,
						// whether the loop ended at the last row or through cancellation.
						dataReaderForInvalidValues.Close();
						dataReaderForInvalidValues = null;
					}
					// Written even when the reader came back null, pairing with the start marker.
					HealthCheckerFeedback.LogEndTime("DHC.Table.aentry,Summary,Invalid values");
				}
				#endregion

				#region  Check for duplicates
				// The duplicate section runs only when its rule is on; its timing markers are
				// written even if cancellation or the lack of an id column skips the query.
				if (DoCheckRule(HealthCheckerRuleTypes.CheckForDuplicates))
				{
					HealthCheckerFeedback.LogStartTime("DHC.Table.aentry,Summary,Duplicates");
					// Without an id column there is nothing to group on, so the query is not run.
					if (!HealthCheckerFeedback.Result.ProcessCancelled && fieldNames.Contains("id"))
					{
						HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
						// Grouping by id returns one row per repeated id value, not one per
						// record: an id stored in three records gives a single row with a count of
						// 3, and so a single error.
						var dataReaderForDuplicates = Database.GetDataReader("SELECT id, count(*) FROM aentry GROUP BY id HAVING count(*) > 1", "aentry", "");
						if (dataReaderForDuplicates != null)
						{
							int currentBatchSize = 0;
							while (dataReaderForDuplicates.Read())
							{
								// The last argument is true for the first row and then for every
								// 100000th after it, because the counter wraps back to 0.
								HealthCheckerFeedback.LogTableError(
									"aentry",
									dataReaderForDuplicates,
									$"Duplicate values '{dataReaderForDuplicates.GetExpression("id")}' found in 'id'. This should be unique.",
									"id",
									"Unique ID",
									currentBatchSize == 0);

								currentBatchSize++;
								// Resetting to 0 makes the flag in the call above true again on
								// the next row, so rows 1, 100001, 200001 and so on pass true.
								if (currentBatchSize == 100000)
									currentBatchSize = 0;
							}
							dataReaderForDuplicates.Close();
							dataReaderForDuplicates = null;
						}
					}
					HealthCheckerFeedback.LogEndTime("DHC.Table.aentry,Summary,Duplicates");
				}
				#endregion

				#region Check for orphans
				// Each parent table is checked separately, and each needs both the child key
				// columns in aentry and the matching key columns in the parent before its query
				// runs.
				if (DoCheckRule(HealthCheckerRuleTypes.CheckForOrphans))
				{
					// nbank
					if (!HealthCheckerFeedback.Result.ProcessCancelled && fieldNames.Contains("ae_acnt") && fieldNames.Contains("ae_cntr"))
					{
						HealthCheckerFeedback.LogStartTime("DHC.Table.aentry,nbank,Orphans");
						HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");

						// The parent's field list is fetched to confirm the join columns exist; if
						// they do not, no query runs but the start and end markers are still
						// written.
						var parentTables_nbank = Database.GetAllFieldNames("nbank", "aentry");
						// Both nk_acnt and nk_cntr must exist because the join concatenates them.
						if (parentTables_nbank.Contains("nk_acnt") && parentTables_nbank.Contains("nk_cntr"))
						{
							// The child key is the concatenation ae_acnt+ae_cntr, matched against
							// nk_acnt+nk_cntr. A row whose join found no parent has a null nk_acnt
							// and is reported, unless both child key fields are blank, in which
							// case it refers to nothing. The == operator is FoxPro's exact string
							// comparison.
							var dataReaderForOrphans = Database.GetDataReader("SELECT RecNo() as recno, child.* FROM aentry child LEFT OUTER JOIN nbank parent on child.ae_acnt+child.ae_cntr == parent.nk_acnt+parent.nk_cntr where IsNull(parent.nk_acnt) and (child.ae_acnt != \"\" or child.ae_cntr != \"\") ", "aentry", "");
							if (dataReaderForOrphans != null)
							{
								int currentBatchSize = 0;
								while (dataReaderForOrphans.Read())
								{
									// The two key parts are shown joined by a vertical bar so the
									// missing combination is visible. Unlike the row pass, this
									// loop does not check ProcessCancelled, so once started it
									// reports every orphan.
									HealthCheckerFeedback.LogTableError(
										"aentry",
										dataReaderForOrphans,
										$"Referential integrity issue. No matching record can be found in 'nbank' for foreign key '{dataReaderForOrphans["ae_acnt"].ToKeyDisplayText()}|{dataReaderForOrphans["ae_cntr"].ToKeyDisplayText()}'",
										"id",
										"Unique ID",
										currentBatchSize == 0);
									currentBatchSize++;
									if (currentBatchSize == 100000)
										currentBatchSize = 0;
								}

								dataReaderForOrphans.Close();
								dataReaderForOrphans = null;
							}
						}

						HealthCheckerFeedback.LogEndTime("DHC.Table.aentry,nbank,Orphans");
					}

					// atype
					if (!HealthCheckerFeedback.Result.ProcessCancelled && fieldNames.Contains("ae_cbtype"))
					{
						// Each parent table gets its own timing key, separate from the nbank one
						// above.
						HealthCheckerFeedback.LogStartTime("DHC.Table.aentry,atype,Orphans");
						HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");

						var parentTables_atype = Database.GetAllFieldNames("atype", "aentry");
						if (parentTables_atype.Contains("ay_cbtype"))
						{
							// A single-column join of ae_cbtype against ay_cbtype; rows with a
							// blank ae_cbtype are excluded, so only non-blank types without a
							// parent are reported.
							var dataReaderForOrphans = Database.GetDataReader("SELECT RecNo() as recno, child.* FROM aentry child LEFT OUTER JOIN atype parent on child.ae_cbtype == parent.ay_cbtype where IsNull(parent.ay_cbtype) and (child.ae_cbtype != \"\") ", "aentry", "");
							if (dataReaderForOrphans != null)
							{
								int currentBatchSize = 0;
								while (dataReaderForOrphans.Read())
								{
									// The orphan's ae_cbtype is shown as the unmatched foreign
									// key, and the same 100000-row wrap of currentBatchSize sets
									// the last argument.
									HealthCheckerFeedback.LogTableError(
										"aentry",
										dataReaderForOrphans,
										$"Referential integrity issue. No matching record can be found in 'atype' for foreign key '{dataReaderForOrphans["ae_cbtype"].ToKeyDisplayText()}'",
										"id",
										"Unique ID",
										currentBatchSize == 0);
									currentBatchSize++;
									if (currentBatchSize == 100000)
										currentBatchSize = 0;
								}

								dataReaderForOrphans.Close();
								dataReaderForOrphans = null;
							}
						}

						HealthCheckerFeedback.LogEndTime("DHC.Table.aentry,atype,Orphans");
					}

					// This end marker closes the orphan section as a whole, after the per-parent
					// markers for nbank and atype.
					HealthCheckerFeedback.LogEndTime("DHC.Table.aentry,Orphans");
				}
				#endregion
			}
			// Closes the phase opened at the start of the method, whether or not the table
			// existed.
			HealthCheckerFeedback.LogPhaseEnd();
		}
	}
}
