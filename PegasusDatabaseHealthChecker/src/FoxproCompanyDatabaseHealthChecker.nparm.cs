/*
 * Scans the nparm table for bad data and reports each problem through HealthCheckerFeedback, as
 * one part of the company database health checker. ValidateTable_nparm first builds three field
 * lists from the columns that actually exist: integer fields read to catch values the provider
 * cannot convert, date fields checked for very old dates, and required fields checked for
 * emptiness or out-of-range values. If any list has entries, one OleDb reader walks the table
 * record by record and applies every list to each row. When the duplicate-index rule is enabled, a
 * grouped query then reports repeated id values. Every rule is gated by DoCheckRule, and the
 * record loop stops early once the feedback result reports cancellation.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.OleDb;
using System.ComponentModel.Composition;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;
namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
	internal partial class FoxproCompanyDatabaseHealthChecker : CoreHealthChecker
	{
		/// <summary>
		/// Runs the nparm checks in a fixed order: field discovery, then the per-record
		/// invalid-value scan, then the duplicate scan. A missing table or column turns its check
		/// off instead of failing, because every list entry and every branch is guarded by
		/// Database.DoesTableExist or fields.Contains.
		/// </summary>
		private void ValidateTable_nparm()
		{
			// This opens the phase, and LogPhaseEnd at the bottom closes it outside the
			// table-exists branch, so the pair is logged even when nparm is absent.
			HealthCheckerFeedback.LogPhaseStart("Table nparm", "nparm", "Options");
			if (Database.DoesTableExist("nparm"))
			{
				// The column names read here drive every later decision, because a check is added
				// only for a column found in this list.
				var fields = Database.GetAllFieldNames("nparm", "");
				// Despite its name, this list is filled under the Integer rule. Each entry is read
				// by name with ToString below, purely to find values the provider cannot read.
				var fieldsDecimal = new List<string>();
				if (DoCheckRule(HealthCheckerRuleTypes.IntegrityRule_Integer) && fields.Contains("id"))
					fieldsDecimal.Add("id");
				if (DoCheckRule(HealthCheckerRuleTypes.IntegrityRule_Integer) && fields.Contains("np_periods"))
					fieldsDecimal.Add("np_periods");
				if (DoCheckRule(HealthCheckerRuleTypes.IntegrityRule_Integer) && fields.Contains("np_perno"))
					fieldsDecimal.Add("np_perno");
				if (DoCheckRule(HealthCheckerRuleTypes.IntegrityRule_Integer) && fields.Contains("np_year"))
					fieldsDecimal.Add("np_year");
				if (DoCheckRule(HealthCheckerRuleTypes.IntegrityRule_Integer) && fields.Contains("np_nexjrnl"))
					fieldsDecimal.Add("np_nexjrnl");
				if (DoCheckRule(HealthCheckerRuleTypes.IntegrityRule_Integer) && fields.Contains("np_retain"))
					fieldsDecimal.Add("np_retain");
				if (DoCheckRule(HealthCheckerRuleTypes.IntegrityRule_Integer) && fields.Contains("np_keepimg"))
					fieldsDecimal.Add("np_keepimg");
				if (DoCheckRule(HealthCheckerRuleTypes.IntegrityRule_Integer) && fields.Contains("np_keepimp"))
					fieldsDecimal.Add("np_keepimp");
				if (DoCheckRule(HealthCheckerRuleTypes.IntegrityRule_Integer) && fields.Contains("np_peid"))
					fieldsDecimal.Add("np_peid");

				// Date entries hold a reader ordinal and a field name. The ordinal is the column's
				// index in the field list plus one, which allows for the recno column that the
				// SELECT below puts before *. For example, a column at list index 3 is read at
				// reader ordinal 4.
				var fieldsDate = new List<KeyValuePair<int, string>>();
				if (DoCheckRule(HealthCheckerRuleTypes.IntegrityRule_Date) && fields.Contains("datecreated"))
					fieldsDate.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datecreated") + 1, "datecreated"));
				if (DoCheckRule(HealthCheckerRuleTypes.IntegrityRule_Date) && fields.Contains("datemodified"))
					fieldsDate.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datemodified") + 1, "datemodified"));
				if (DoCheckRule(HealthCheckerRuleTypes.IntegrityRule_Date) && fields.Contains("np_per1"))
					fieldsDate.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("np_per1") + 1, "np_per1"));
				if (DoCheckRule(HealthCheckerRuleTypes.IntegrityRule_Date) && fields.Contains("np_per2"))
					fieldsDate.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("np_per2") + 1, "np_per2"));
				if (DoCheckRule(HealthCheckerRuleTypes.IntegrityRule_Date) && fields.Contains("np_per3"))
					fieldsDate.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("np_per3") + 1, "np_per3"));
				if (DoCheckRule(HealthCheckerRuleTypes.IntegrityRule_Date) && fields.Contains("np_per4"))
					fieldsDate.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("np_per4") + 1, "np_per4"));
				if (DoCheckRule(HealthCheckerRuleTypes.IntegrityRule_Date) && fields.Contains("np_per5"))
					fieldsDate.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("np_per5") + 1, "np_per5"));
				if (DoCheckRule(HealthCheckerRuleTypes.IntegrityRule_Date) && fields.Contains("np_per6"))
					fieldsDate.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("np_per6") + 1, "np_per6"));
				if (DoCheckRule(HealthCheckerRuleTypes.IntegrityRule_Date) && fields.Contains("np_per7"))
					fieldsDate.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("np_per7") + 1, "np_per7"));
				if (DoCheckRule(HealthCheckerRuleTypes.IntegrityRule_Date) && fields.Contains("np_per8"))
					fieldsDate.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("np_per8") + 1, "np_per8"));
				if (DoCheckRule(HealthCheckerRuleTypes.IntegrityRule_Date) && fields.Contains("np_per9"))
					fieldsDate.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("np_per9") + 1, "np_per9"));
				if (DoCheckRule(HealthCheckerRuleTypes.IntegrityRule_Date) && fields.Contains("np_per10"))
					fieldsDate.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("np_per10") + 1, "np_per10"));
				if (DoCheckRule(HealthCheckerRuleTypes.IntegrityRule_Date) && fields.Contains("np_per11"))
					fieldsDate.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("np_per11") + 1, "np_per11"));
				if (DoCheckRule(HealthCheckerRuleTypes.IntegrityRule_Date) && fields.Contains("np_per12"))
					fieldsDate.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("np_per12") + 1, "np_per12"));
				if (DoCheckRule(HealthCheckerRuleTypes.IntegrityRule_Date) && fields.Contains("np_per13"))
					fieldsDate.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("np_per13") + 1, "np_per13"));
				if (DoCheckRule(HealthCheckerRuleTypes.IntegrityRule_Date) && fields.Contains("np_eoy"))
					fieldsDate.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("np_eoy") + 1, "np_eoy"));
				if (DoCheckRule(HealthCheckerRuleTypes.IntegrityRule_Date) && fields.Contains("np_per14"))
					fieldsDate.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("np_per14") + 1, "np_per14"));
				if (DoCheckRule(HealthCheckerRuleTypes.IntegrityRule_Date) && fields.Contains("np_per15"))
					fieldsDate.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("np_per15") + 1, "np_per15"));
				if (DoCheckRule(HealthCheckerRuleTypes.IntegrityRule_Date) && fields.Contains("np_per16"))
					fieldsDate.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("np_per16") + 1, "np_per16"));
				if (DoCheckRule(HealthCheckerRuleTypes.IntegrityRule_Date) && fields.Contains("np_per17"))
					fieldsDate.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("np_per17") + 1, "np_per17"));
				if (DoCheckRule(HealthCheckerRuleTypes.IntegrityRule_Date) && fields.Contains("np_per18"))
					fieldsDate.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("np_per18") + 1, "np_per18"));
				if (DoCheckRule(HealthCheckerRuleTypes.IntegrityRule_Date) && fields.Contains("np_per19"))
					fieldsDate.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("np_per19") + 1, "np_per19"));
				if (DoCheckRule(HealthCheckerRuleTypes.IntegrityRule_Date) && fields.Contains("np_per20"))
					fieldsDate.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("np_per20") + 1, "np_per20"));
				if (DoCheckRule(HealthCheckerRuleTypes.IntegrityRule_Date) && fields.Contains("np_per21"))
					fieldsDate.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("np_per21") + 1, "np_per21"));
				if (DoCheckRule(HealthCheckerRuleTypes.IntegrityRule_Date) && fields.Contains("np_per22"))
					fieldsDate.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("np_per22") + 1, "np_per22"));
				if (DoCheckRule(HealthCheckerRuleTypes.IntegrityRule_Date) && fields.Contains("np_per23"))
					fieldsDate.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("np_per23") + 1, "np_per23"));
				if (DoCheckRule(HealthCheckerRuleTypes.IntegrityRule_Date) && fields.Contains("np_per24"))
					fieldsDate.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("np_per24") + 1, "np_per24"));

				//Required fields specified in Data Dictionary
				var requiredFields = new List<KeyValuePair<int, string>>();
				// Required fields are collected whatever rules are enabled. Each case in the
				// switch below checks its own rule, so this list also carries the range-checked
				// integer fields, not just the truly required ones. The ordinals use the same
				// plus-one offset for recno.
				if (fields.Contains("id")) requiredFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("id") + 1, "id"));
				if (fields.Contains("datecreated")) requiredFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datecreated") + 1, "datecreated"));
				if (fields.Contains("datemodified")) requiredFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datemodified") + 1, "datemodified"));
				if (fields.Contains("state")) requiredFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("state") + 1, "state"));
				if (fields.Contains("np_periods")) requiredFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("np_periods") + 1, "np_periods"));
				if (fields.Contains("np_perno")) requiredFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("np_perno") + 1, "np_perno"));
				if (fields.Contains("np_year")) requiredFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("np_year") + 1, "np_year"));
				if (fields.Contains("np_nexjrnl")) requiredFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("np_nexjrnl") + 1, "np_nexjrnl"));
				if (fields.Contains("np_retain")) requiredFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("np_retain") + 1, "np_retain"));
				if (fields.Contains("np_keepimg")) requiredFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("np_keepimg") + 1, "np_keepimg"));
				if (fields.Contains("np_keepimp")) requiredFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("np_keepimp") + 1, "np_keepimp"));
				if (fields.Contains("np_peid")) requiredFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("np_peid") + 1, "np_peid"));

				// The table is read only when at least one list has an entry. With no matching
				// columns or no enabled rules, both the reader and the "Invalid values" timing are
				// skipped.
				if ((fieldsDecimal.Count > 0) || (fieldsDate.Count > 0) || (requiredFields.Count > 0))
				{
					HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
					HealthCheckerFeedback.LogStartTime("DHC.Table.nparm,Summary,Invalid values");
					// RecNo() gives each row its record number as column 0, which shifts every
					// table column by one ordinal. That is why every ordinal above adds 1.
					OleDbDataReader tableReader = Database.GetDataReader("SELECT RecNo() as recno, * FROM nparm", "nparm", "");
					// A null reader skips the record scan, but the end-time log below still pairs
					// with the start-time log above.
					if (tableReader != null)
					{
						// i counts integer-field reads, not records, and j numbers the progress
						// batches. With nine integer fields, 100000 reads is roughly every 11112
						// records.
						var i = 0;
						// saveRecord is passed to each log call and is set false after a logged
						// problem. It is declared before the loop, so its value carries from one
						// record to the next.
						bool saveRecord = true;
						var j = 0;
						var stringValue = string.Empty;
						// Cancellation is checked before each Read, so a cancelled run stops
						// between records and still reaches the Close below.
						while ((!HealthCheckerFeedback.Result.ProcessCancelled) && (tableReader.Read()))
						{
							// This list is rebuilt for each record. It holds the fields whose
							// value could not be read, so the required-field switch can skip them.
							var invalidFields = new List<string>();
							foreach (string fieldname in fieldsDecimal)
							{
								try
								{
									// The value is converted only to force the provider to read
									// it. stringValue itself is not used after this.
									stringValue = tableReader[fieldname].ToString();
								}
								catch (InvalidOperationException ex)
								{
									// This provider message is treated as an overflow, where the
									// stored number is too large for the field's declared size.
									// Any other InvalidOperationException is reported with its own
									// message.
									if (ex.Message.StartsWith("The provider could not determine the Decimal value"))
										HealthCheckerFeedback.LogTableError("nparm", tableReader, "Cannot read value from 'nparm." + fieldname + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", saveRecord);
									else
										HealthCheckerFeedback.LogTableError("nparm", tableReader, "Cannot read value from 'nparm." + fieldname + "'. Reason: " + ex.Message + ".", "id", "Id", saveRecord);
									// Marking the field invalid keeps the switch below from
									// reading it again through GetDecimalSafe or FieldValueIsLess.
									invalidFields.Add(fieldname);
									saveRecord = false;
								}
								catch (Exception ex)
								{
									// Other exceptions are logged and clear saveRecord, but they
									// do not add the field to invalidFields.
									HealthCheckerFeedback.LogTableError("nparm", tableReader, "Cannot read value from 'nparm." + fieldname + "'. Reason: " + ex.Message + ".", "id", "Id", saveRecord);
									saveRecord = false;
								}
								i = i + 1;
								// After 100000 reads the counter resets and the next batch number
								// is logged as progress.
								if (i == 100000)
								{
									j = j + 1;
									HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", j));
									i = 0;
								}
							}
							//fieldsDate
							foreach (KeyValuePair<int, string> kvpField in fieldsDate)
							{
								// Null dates are skipped here. Emptiness of datecreated and
								// datemodified is judged only by the required-field checks.
								if (!tableReader.IsDBNull(kvpField.Key))
								{
									// Dates before 1899 are flagged in two tiers: before 1753 is
									// an error, and 1753 through 1898 is a warning. For example,
									// 1700 gives an error and 1850 gives a warning. These calls
									// pass true instead of saveRecord.
									if (tableReader.GetDateTime(kvpField.Key).Year < 1899)
									{
										var datesetvalue = tableReader.GetDateTime(kvpField.Key);
										if (datesetvalue.Year < 1753)
											HealthCheckerFeedback.LogTableError("nparm", tableReader, "Invalid date '" + datesetvalue.ToString("dd/MM/yyyy") + "' in field '" + kvpField.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
										else
											HealthCheckerFeedback.LogTableWarning("nparm", tableReader, "Suspect date '" + datesetvalue.ToString("dd/MM/yyyy") + "' in field '" + kvpField.Value + "'. Very old date encountered.", "id", "Unique ID", true);
									}
								}
							}

							//requiredFields
							bool isDeleted = (fields.Contains("state") && tableReader["state"].ToString() == "2");
							// Before this loop, isDeleted is true only when a state column exists
							// and its text is "2". For such records the emptiness checks log a
							// warning instead of an error.
							foreach (KeyValuePair<int, string> kvpField in requiredFields)
							{
								// A field that already failed to read in the integer loop is
								// skipped, so the same bad value is not reported twice.
								if (!invalidFields.Contains(kvpField.Value))
								{
									switch (kvpField.Value)
									{
										case "id":
											if (DoCheckRule(HealthCheckerRuleTypes.IntegrityRule_OftenUsedFields_Required))
											{
												// A null id is always flagged. A zero id is flagged
												// only outside a pre-migration check, so zero ids
												// pass during pre-migration.
												if ((tableReader.IsDBNull(kvpField.Key)) || (tableReader.GetDecimalSafe(kvpField.Key) == 0 && !this.IsPreMigrationHealthCheck))
												{
													if (isDeleted)
														HealthCheckerFeedback.LogTableWarning("nparm", tableReader, "Field 'nparm.id' value is empty but should have a value", "id", "Id", saveRecord);
													else
														HealthCheckerFeedback.LogTableError("nparm", tableReader, "Field 'nparm.id' value is empty but should have a value", "id", "Id", saveRecord);
													saveRecord = false;
												}
											}
											break;
										case "datecreated":
											if (DoCheckRule(HealthCheckerRuleTypes.IntegrityRule_OftenUsedFields_Required))
											{
												// A date counts as empty when it is null or equal to
												// VariantBlankDate, the blank-date value this
												// checker compares against.
												if (tableReader.IsDBNull(kvpField.Key) || tableReader.GetDateTime(kvpField.Key) == this.VariantBlankDate)
												{
													if (isDeleted)
														HealthCheckerFeedback.LogTableWarning("nparm", tableReader, "Field 'nparm.datecreated' value is empty but should have a value", "id", "Id", saveRecord);
													else
														HealthCheckerFeedback.LogTableError("nparm", tableReader, "Field 'nparm.datecreated' value is empty but should have a value", "id", "Id", saveRecord);
													saveRecord = false;
												}
											}
											break;
										case "datemodified":
											if (DoCheckRule(HealthCheckerRuleTypes.IntegrityRule_OftenUsedFields_Required))
											{
												if (tableReader.IsDBNull(kvpField.Key) || tableReader.GetDateTime(kvpField.Key) == this.VariantBlankDate)
												{
													if (isDeleted)
														HealthCheckerFeedback.LogTableWarning("nparm", tableReader, "Field 'nparm.datemodified' value is empty but should have a value", "id", "Id", saveRecord);
													else
														HealthCheckerFeedback.LogTableError("nparm", tableReader, "Field 'nparm.datemodified' value is empty but should have a value", "id", "Id", saveRecord);
													saveRecord = false;
												}
											}
											break;
										case "state":
											if (DoCheckRule(HealthCheckerRuleTypes.IntegrityRule_OftenUsedFields_Required))
											{
												// State is read as a 16-bit integer, and null or 0
												// counts as empty. A deleted record (state 2) has a
												// non-zero state, so this check does not fire for
												// it.
												if (tableReader.IsDBNull(kvpField.Key) || tableReader.GetInt16Safe(kvpField.Key) == 0)
												{
													if (isDeleted)
														HealthCheckerFeedback.LogTableWarning("nparm", tableReader, "Field 'nparm.state' value is empty but should have a value", "id", "Id", saveRecord);
													else
														HealthCheckerFeedback.LogTableError("nparm", tableReader, "Field 'nparm.state' value is empty but should have a value", "id", "Id", saveRecord);
													saveRecord = false;
												}
											}
											break;
										case "np_periods":
											// np_periods has two tiers on each side. Values
											// outside 1..24 get a warning, and values outside
											// -9..99 get an error. Zero is exempt from every range
											// check because of the value != 0 test, so 0 passes
											// even though it is below 1.
											if (DoCheckRule(HealthCheckerRuleTypes.IntegrityRule_IntegerDataRange_TooLow))
											{
												if (!tableReader.IsDBNull(kvpField.Key))
												{
													decimal value = tableReader.GetDecimalSafe(kvpField.Key);
													decimal value1 = 1;
													// GetDecimalSafe supplies the value shown in the
													// message, while FieldValueIsLess does the
													// comparison against the bound. For example,
													// np_periods -5 is below 1 and gets a warning, but
													// it is not below -9, so there is no error.
													if (value != 0 && tableReader.FieldValueIsLess<decimal>(kvpField.Key, value1))
													{
														HealthCheckerFeedback.LogTableWarning("nparm", tableReader, string.Format("Field 'nparm.np_periods' value '{0}' is less than the expected minimum value '1' for this field", value), "id", "Id", saveRecord);
														saveRecord = false;
													}
												}
											}
											// This is the hard lower bound for np_periods. A value
											// of -12 is reported twice: once as a warning from the
											// block above and once as this error.
											if (DoCheckRule(HealthCheckerRuleTypes.IntegrityRule_IntegerDataRange_TooLow))
											{
												if (!tableReader.IsDBNull(kvpField.Key))
												{
													decimal value = tableReader.GetDecimalSafe(kvpField.Key);
													decimal value1 = -9;
													if (value != 0 && tableReader.FieldValueIsLess<decimal>(kvpField.Key, value1))
													{
														HealthCheckerFeedback.LogTableError("nparm", tableReader, string.Format("Field 'nparm.np_periods' value '{0}' is less than the allowed minimum value '-9' that should be stored in the database field", value), "id", "Id", saveRecord);
														saveRecord = false;
													}
												}
											}
											// For example, np_periods 30 is above the expected 24
											// and gets a warning, but it stays within 99, so it
											// gets no error.
											if (DoCheckRule(HealthCheckerRuleTypes.IntegrityRule_IntegerDataRange_TooLarge))
											{
												if (!tableReader.IsDBNull(kvpField.Key))
												{
													decimal value = tableReader.GetDecimalSafe(kvpField.Key);
													decimal value1 = 24;
													if (value != 0 && tableReader.FieldValueIsGreater<decimal>(kvpField.Key, value1))
													{
														HealthCheckerFeedback.LogTableWarning("nparm", tableReader, string.Format("Field 'nparm.np_periods' value '{0}' is greater than the expected maximum value '24' for this field", value), "id", "Id", saveRecord);
														saveRecord = false;
													}
												}
											}
											// Above 99 is the storage limit. A value of 120
											// triggers both this error and the warning above.
											if (DoCheckRule(HealthCheckerRuleTypes.IntegrityRule_IntegerDataRange_TooLarge))
											{
												if (!tableReader.IsDBNull(kvpField.Key))
												{
													decimal value = tableReader.GetDecimalSafe(kvpField.Key);
													decimal value1 = 99;
													if (value != 0 && tableReader.FieldValueIsGreater<decimal>(kvpField.Key, value1))
													{
														HealthCheckerFeedback.LogTableError("nparm", tableReader, string.Format("Field 'nparm.np_periods' value '{0}' is greater than the allowed maximum value '99' that should be stored in the database field", value), "id", "Id", saveRecord);
														saveRecord = false;
													}
												}
											}
											break;
										case "np_perno":
											// np_perno has only the storage limits, -9..99, both
											// logged as errors. As with every range check, zero is
											// not checked.
											if (DoCheckRule(HealthCheckerRuleTypes.IntegrityRule_IntegerDataRange_TooLow))
											{
												if (!tableReader.IsDBNull(kvpField.Key))
												{
													decimal value = tableReader.GetDecimalSafe(kvpField.Key);
													decimal value1 = -9;
													if (value != 0 && tableReader.FieldValueIsLess<decimal>(kvpField.Key, value1))
													{
														HealthCheckerFeedback.LogTableError("nparm", tableReader, string.Format("Field 'nparm.np_perno' value '{0}' is less than the allowed minimum value '-9' that should be stored in the database field", value), "id", "Id", saveRecord);
														saveRecord = false;
													}
												}
											}
											if (DoCheckRule(HealthCheckerRuleTypes.IntegrityRule_IntegerDataRange_TooLarge))
											{
												if (!tableReader.IsDBNull(kvpField.Key))
												{
													decimal value = tableReader.GetDecimalSafe(kvpField.Key);
													decimal value1 = 99;
													if (value != 0 && tableReader.FieldValueIsGreater<decimal>(kvpField.Key, value1))
													{
														HealthCheckerFeedback.LogTableError("nparm", tableReader, string.Format("Field 'nparm.np_perno' value '{0}' is greater than the allowed maximum value '99' that should be stored in the database field", value), "id", "Id", saveRecord);
														saveRecord = false;
													}
												}
											}
											break;
										case "np_year":
											// np_year is allowed from -999 to 9999. A value such
											// as 12000 is an error, and 0 passes.
											if (DoCheckRule(HealthCheckerRuleTypes.IntegrityRule_IntegerDataRange_TooLow))
											{
												if (!tableReader.IsDBNull(kvpField.Key))
												{
													decimal value = tableReader.GetDecimalSafe(kvpField.Key);
													decimal value1 = -999;
													if (value != 0 && tableReader.FieldValueIsLess<decimal>(kvpField.Key, value1))
													{
														HealthCheckerFeedback.LogTableError("nparm", tableReader, string.Format("Field 'nparm.np_year' value '{0}' is less than the allowed minimum value '-999' that should be stored in the database field", value), "id", "Id", saveRecord);
														saveRecord = false;
													}
												}
											}
											if (DoCheckRule(HealthCheckerRuleTypes.IntegrityRule_IntegerDataRange_TooLarge))
											{
												if (!tableReader.IsDBNull(kvpField.Key))
												{
													decimal value = tableReader.GetDecimalSafe(kvpField.Key);
													decimal value1 = 9999;
													if (value != 0 && tableReader.FieldValueIsGreater<decimal>(kvpField.Key, value1))
													{
														HealthCheckerFeedback.LogTableError("nparm", tableReader, string.Format("Field 'nparm.np_year' value '{0}' is greater than the allowed maximum value '9999' that should be stored in the database field", value), "id", "Id", saveRecord);
														saveRecord = false;
													}
												}
											}
											break;
										case "np_nexjrnl":
											// np_nexjrnl is bounded by -9999999 and 99999999. Only
											// non-zero values outside that range are reported.
											if (DoCheckRule(HealthCheckerRuleTypes.IntegrityRule_IntegerDataRange_TooLow))
											{
												if (!tableReader.IsDBNull(kvpField.Key))
												{
													decimal value = tableReader.GetDecimalSafe(kvpField.Key);
													decimal value1 = -9999999;
													if (value != 0 && tableReader.FieldValueIsLess<decimal>(kvpField.Key, value1))
													{
														HealthCheckerFeedback.LogTableError("nparm", tableReader, string.Format("Field 'nparm.np_nexjrnl' value '{0}' is less than the allowed minimum value '-9999999' that should be stored in the database field", value), "id", "Id", saveRecord);
														saveRecord = false;
													}
												}
											}
											if (DoCheckRule(HealthCheckerRuleTypes.IntegrityRule_IntegerDataRange_TooLarge))
											{
												if (!tableReader.IsDBNull(kvpField.Key))
												{
													decimal value = tableReader.GetDecimalSafe(kvpField.Key);
													decimal value1 = 99999999;
													if (value != 0 && tableReader.FieldValueIsGreater<decimal>(kvpField.Key, value1))
													{
														HealthCheckerFeedback.LogTableError("nparm", tableReader, string.Format("Field 'nparm.np_nexjrnl' value '{0}' is greater than the allowed maximum value '99999999' that should be stored in the database field", value), "id", "Id", saveRecord);
														saveRecord = false;
													}
												}
											}
											break;
										case "np_retain":
											// np_retain has a lower bound of 0. Because zero is
											// exempt and the test is strictly less than, only
											// negative values fail, and any value above 9 is an
											// error.
											if (DoCheckRule(HealthCheckerRuleTypes.IntegrityRule_IntegerDataRange_TooLow))
											{
												if (!tableReader.IsDBNull(kvpField.Key))
												{
													decimal value = tableReader.GetDecimalSafe(kvpField.Key);
													decimal value1 = 0;
													if (value != 0 && tableReader.FieldValueIsLess<decimal>(kvpField.Key, value1))
													{
														HealthCheckerFeedback.LogTableError("nparm", tableReader, string.Format("Field 'nparm.np_retain' value '{0}' is less than the allowed minimum value '0' that should be stored in the database field", value), "id", "Id", saveRecord);
														saveRecord = false;
													}
												}
											}
											if (DoCheckRule(HealthCheckerRuleTypes.IntegrityRule_IntegerDataRange_TooLarge))
											{
												if (!tableReader.IsDBNull(kvpField.Key))
												{
													decimal value = tableReader.GetDecimalSafe(kvpField.Key);
													decimal value1 = 9;
													if (value != 0 && tableReader.FieldValueIsGreater<decimal>(kvpField.Key, value1))
													{
														HealthCheckerFeedback.LogTableError("nparm", tableReader, string.Format("Field 'nparm.np_retain' value '{0}' is greater than the allowed maximum value '9' that should be stored in the database field", value), "id", "Id", saveRecord);
														saveRecord = false;
													}
												}
											}
											break;
										case "np_keepimg":
											// np_keepimg uses the same 0..9 bounds as np_retain,
											// so -1 and 10 are both errors.
											if (DoCheckRule(HealthCheckerRuleTypes.IntegrityRule_IntegerDataRange_TooLow))
											{
												if (!tableReader.IsDBNull(kvpField.Key))
												{
													decimal value = tableReader.GetDecimalSafe(kvpField.Key);
													decimal value1 = 0;
													if (value != 0 && tableReader.FieldValueIsLess<decimal>(kvpField.Key, value1))
													{
														HealthCheckerFeedback.LogTableError("nparm", tableReader, string.Format("Field 'nparm.np_keepimg' value '{0}' is less than the allowed minimum value '0' that should be stored in the database field", value), "id", "Id", saveRecord);
														saveRecord = false;
													}
												}
											}
											if (DoCheckRule(HealthCheckerRuleTypes.IntegrityRule_IntegerDataRange_TooLarge))
											{
												if (!tableReader.IsDBNull(kvpField.Key))
												{
													decimal value = tableReader.GetDecimalSafe(kvpField.Key);
													decimal value1 = 9;
													if (value != 0 && tableReader.FieldValueIsGreater<decimal>(kvpField.Key, value1))
													{
														HealthCheckerFeedback.LogTableError("nparm", tableReader, string.Format("Field 'nparm.np_keepimg' value '{0}' is greater than the allowed maximum value '9' that should be stored in the database field", value), "id", "Id", saveRecord);
														saveRecord = false;
													}
												}
											}
											break;
										case "np_keepimp":
											// np_keepimp uses the same -9..99 storage bounds as
											// np_perno.
											if (DoCheckRule(HealthCheckerRuleTypes.IntegrityRule_IntegerDataRange_TooLow))
											{
												if (!tableReader.IsDBNull(kvpField.Key))
												{
													decimal value = tableReader.GetDecimalSafe(kvpField.Key);
													decimal value1 = -9;
													if (value != 0 && tableReader.FieldValueIsLess<decimal>(kvpField.Key, value1))
													{
														HealthCheckerFeedback.LogTableError("nparm", tableReader, string.Format("Field 'nparm.np_keepimp' value '{0}' is less than the allowed minimum value '-9' that should be stored in the database field", value), "id", "Id", saveRecord);
														saveRecord = false;
													}
												}
											}
											if (DoCheckRule(HealthCheckerRuleTypes.IntegrityRule_IntegerDataRange_TooLarge))
											{
												if (!tableReader.IsDBNull(kvpField.Key))
												{
													decimal value = tableReader.GetDecimalSafe(kvpField.Key);
													decimal value1 = 99;
													if (value != 0 && tableReader.FieldValueIsGreater<decimal>(kvpField.Key, value1))
													{
														HealthCheckerFeedback.LogTableError("nparm", tableReader, string.Format("Field 'nparm.np_keepimp' value '{0}' is greater than the allowed maximum value '99' that should be stored in the database field", value), "id", "Id", saveRecord);
														saveRecord = false;
													}
												}
											}
											break;
										case "np_peid":
											// np_peid is bounded by -999999999 below and
											// 9999999999 above.
											if (DoCheckRule(HealthCheckerRuleTypes.IntegrityRule_IntegerDataRange_TooLow))
											{
												if (!tableReader.IsDBNull(kvpField.Key))
												{
													decimal value = tableReader.GetDecimalSafe(kvpField.Key);
													decimal value1 = -999999999;
													if (value != 0 && tableReader.FieldValueIsLess<decimal>(kvpField.Key, value1))
													{
														HealthCheckerFeedback.LogTableError("nparm", tableReader, string.Format("Field 'nparm.np_peid' value '{0}' is less than the allowed minimum value '-999999999' that should be stored in the database field", value), "id", "Id", saveRecord);
														saveRecord = false;
													}
												}
											}
											if (DoCheckRule(HealthCheckerRuleTypes.IntegrityRule_IntegerDataRange_TooLarge))
											{
												if (!tableReader.IsDBNull(kvpField.Key))
												{
													decimal value = tableReader.GetDecimalSafe(kvpField.Key);
													// 9999999999 is a long literal because it exceeds
													// int.MaxValue (2147483647). It converts implicitly
													// to decimal.
													decimal value1 = 9999999999L;
													if (value != 0 && tableReader.FieldValueIsGreater<decimal>(kvpField.Key, value1))
													{
														HealthCheckerFeedback.LogTableError("nparm", tableReader, string.Format("Field 'nparm.np_peid' value '{0}' is greater than the allowed maximum value '9999999999' that should be stored in the database field", value), "id", "Id", saveRecord);
														saveRecord = false;
													}
												}
											}
											break;
									}
								}
							}
						}
						// The reader is closed whether the loop ended at the last record or on
						// cancellation.
						tableReader.Close();
						tableReader = null;
					}
					// This pairs with the LogStartTime for "Invalid values". Both are inside the
					// branch that runs only when some list had entries.
					HealthCheckerFeedback.LogEndTime("DHC.Table.nparm,Summary,Invalid values");
				}
				// The duplicate timing is logged whenever the rule is enabled, even if the scan
				// inside is skipped for cancellation or pre-migration.
				if (DoCheckRule(HealthCheckerRuleTypes.IntegrityRule_DuplicateIndexExpression))
				{
					HealthCheckerFeedback.LogStartTime("DHC.Table.nparm,Summary,Duplicates");
					// Duplicates are never checked in a pre-migration health check, and a
					// cancellation during the record scan also skips this query.
					if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck)
					{
						if (fields.Contains("id"))
						{
							HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
							// The query returns one row per repeated id value, not one per record.
							// For example, id 5 stored three times gives a single row with count
							// 3.
							OleDbDataReader tableReader = Database.GetDataReader("SELECT id, count(*) FROM nparm GROUP BY id HAVING count(*) > 1", "nparm", "");
							if (tableReader != null)
							{
								var j = 0;
								while (tableReader.Read())
								{
									// Only the first row, and every row where j has wrapped back
									// to 0, passes true as the last argument. Rows 1, 100001,
									// 200001 and so on get true, and all others get false.
									HealthCheckerFeedback.LogTableError("nparm", tableReader, "Duplicate values '" + tableReader.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", j == 0);
									j = j + 1;
									// Resetting j every 100000 rows makes the true flag above
									// recur once per 100000 duplicate groups.
									if (j == 100000)
										j = 0;
								}
								// The duplicate reader is closed and released here.
								tableReader.Close();
								tableReader = null;
							}
						}
					}
					// This closes the "Duplicates" timing opened when the rule check passed.
					HealthCheckerFeedback.LogEndTime("DHC.Table.nparm,Summary,Duplicates");
				}
			}
			// This line is reached on every path, including when nparm does not exist, so each
			// phase start has a matching end.
			HealthCheckerFeedback.LogPhaseEnd();
		}
	}
}
