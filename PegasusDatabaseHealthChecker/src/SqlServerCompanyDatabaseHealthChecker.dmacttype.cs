/*
 * Scans the dmacttype table of a SQL Server company database and reports problems through
 * HealthCheckerFeedback as errors or warnings. Column lists are built once from the table's actual
 * field names and filtered by the rule types DoCheckRule enables. A single SELECT * pass then
 * applies readability, old-date, blank-value, lookup-code and range checks to each row. Two GROUP
 * BY queries then report repeated code and id values. Every issue is tied to the current reader
 * row, and the phase start and end calls bracket all of this, staying paired even when the table
 * is absent.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Reflection.Emit;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
	internal partial class SqlServerCompanyDatabaseHealthChecker : CoreHealthChecker
	{
		#region dmacttype

		/// <summary>
		/// Runs the checks for one table in a fixed order: build column lists, scan rows for
		/// invalid values, then look for duplicates. It returns nothing, since all output goes
		/// through HealthCheckerFeedback. The cancellation flag on its Result stops the row scan
		/// and the duplicate queries early.
		/// </summary>
		private void ValidateTable_dmacttype()		
		{
		
			// Opens the phase that LogPhaseEnd at the end of the method closes; both calls run
			// whether or not the table exists.
			HealthCheckerFeedback.LogPhaseStart("Table dmacttype", "dmacttype", "Activity Types");
		
			// A missing table skips every check and leaves only the empty phase.
			if (Database.DoesTableExist("dmacttype"))
			{
				// fieldNames drives every later decision, because a check is set up only for
				// columns present here. Positions in this array are reused as reader ordinals for
				// the SELECT * query, so both must list the columns in the same order. Contains on
				// a string array compares with case, so names must match exactly.
				string[] fieldNames = Database.GetAllFieldNames("dmacttype", "");
					
				// Columns read as text only to prove the provider can convert their stored values.
				List<string> dataTypeFieldNames = new List<string>();
				// Pairs of reader ordinal and column name for the very-old-date check.
				List<KeyValuePair<int, string>> dateFieldNames = new List<KeyValuePair<int, string>>();
					
				// Each column is added only when the DataTypeCheck rule is on and the column
				// exists. With the rule off, the list stays empty and the read test is skipped for
				// every row.
				if (DoCheckRule(HealthCheckerRuleTypes.DataTypeCheck))
					if (fieldNames.Contains("id"))
						dataTypeFieldNames.Add("id");
				if (DoCheckRule(HealthCheckerRuleTypes.DataTypeCheck))
					if (fieldNames.Contains("schdopt"))
						dataTypeFieldNames.Add("schdopt");
				if (DoCheckRule(HealthCheckerRuleTypes.DataTypeCheck))
					if (fieldNames.Contains("activcolor"))
						dataTypeFieldNames.Add("activcolor");
				if (DoCheckRule(HealthCheckerRuleTypes.DataTypeCheck))
					if (fieldNames.Contains("duration"))
						dataTypeFieldNames.Add("duration");
				if (DoCheckRule(HealthCheckerRuleTypes.DataTypeCheck))
					if (fieldNames.Contains("cost"))
						dataTypeFieldNames.Add("cost");
				if (DoCheckRule(HealthCheckerRuleTypes.DataTypeCheck))
					if (fieldNames.Contains("costopt"))
						dataTypeFieldNames.Add("costopt");
				if (DoCheckRule(HealthCheckerRuleTypes.DataTypeCheck))
					if (fieldNames.Contains("chargeopt"))
						dataTypeFieldNames.Add("chargeopt");
				if (DoCheckRule(HealthCheckerRuleTypes.DataTypeCheck))
					if (fieldNames.Contains("charge"))
						dataTypeFieldNames.Add("charge");
				if (DoCheckRule(HealthCheckerRuleTypes.DataTypeCheck))
					if (fieldNames.Contains("uplift"))
						dataTypeFieldNames.Add("uplift");
				if (DoCheckRule(HealthCheckerRuleTypes.DataTypeCheck))
					if (fieldNames.Contains("defownerid"))
						dataTypeFieldNames.Add("defownerid");
				if (DoCheckRule(HealthCheckerRuleTypes.DataTypeCheck))
					if (fieldNames.Contains("minmins"))
						dataTypeFieldNames.Add("minmins");
				if (DoCheckRule(HealthCheckerRuleTypes.DataTypeCheck))
					if (fieldNames.Contains("roundmins"))
						dataTypeFieldNames.Add("roundmins");
					

				// Date columns carry their ordinal because the date test reads by position, not by
				// name.
				if (DoCheckRule(HealthCheckerRuleTypes.DateRationalisation))
					if (fieldNames.Contains("datecreated"))
						dateFieldNames.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datecreated"), "datecreated"));
				if (DoCheckRule(HealthCheckerRuleTypes.DateRationalisation))
					if (fieldNames.Contains("datemodified"))
						dateFieldNames.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datemodified"), "datemodified"));

				// Unlike the two lists above, this one is filled regardless of rule settings,
				// because each case in the per-row switch checks its own rule. The order of
				// entries sets the order in which one row's issues are logged.
				List<KeyValuePair<int, string>> idLookups = new List<KeyValuePair<int, string>>();

				if (fieldNames.Contains("id"))
					idLookups.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("id"), "id"));
				if (fieldNames.Contains("datecreated"))
					idLookups.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datecreated"), "datecreated"));
				if (fieldNames.Contains("datemodified"))
					idLookups.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datemodified"), "datemodified"));
				if (fieldNames.Contains("state"))
					idLookups.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("state"), "state"));
				if (fieldNames.Contains("code"))
					idLookups.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("code"), "code"));
				if (fieldNames.Contains("descript"))
					idLookups.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("descript"), "descript"));
				if (fieldNames.Contains("schdopt"))
					idLookups.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("schdopt"), "schdopt"));
				if (fieldNames.Contains("activcolor"))
					idLookups.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("activcolor"), "activcolor"));
				if (fieldNames.Contains("duration"))
					idLookups.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("duration"), "duration"));
				if (fieldNames.Contains("cost"))
					idLookups.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("cost"), "cost"));
				if (fieldNames.Contains("costopt"))
					idLookups.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("costopt"), "costopt"));
				if (fieldNames.Contains("chargeopt"))
					idLookups.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("chargeopt"), "chargeopt"));
				if (fieldNames.Contains("charge"))
					idLookups.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("charge"), "charge"));
				if (fieldNames.Contains("uplift"))
					idLookups.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("uplift"), "uplift"));
				if (fieldNames.Contains("minmins"))
					idLookups.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("minmins"), "minmins"));
				if (fieldNames.Contains("roundmins"))
					idLookups.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("roundmins"), "roundmins"));
					
				// The full-table read happens only when at least one list has work. Since
				// idLookups fills for any listed column that exists, a table holding any of those
				// columns is always scanned.
				if (dataTypeFieldNames.Count > 0 || dateFieldNames.Count > 0 || (idLookups.Count > 0))
				{
					HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
					// The same label is passed to LogEndTime after the scan, so the two calls
					// bracket the whole read.
					HealthCheckerFeedback.LogStartTime("DHC.Table.dmacttype,Summary,Invalid values");
						
					// Reads every row and column at once, and the reader stays open for the whole
					// scan.
					SqlDataReader reader = Database.GetDataReader("SELECT * FROM [dmacttype]", "dmacttype", "");
					// A null reader skips the scan, but the start and end times are still logged.
					if (reader != null)
					{
						// Counts field reads, not rows, across the whole scan; see the batch
						// message below.
						int i = 0;
						// Passed as the last argument of every issue logged in the scan and
						// cleared after the first one. Because it is declared outside the row
						// loop, it stays false for every later issue in every later row. Only the
						// first issue of the whole scan is logged with true.
						bool issueWithRecord = true;
						// Number of completed 100000-read batches, shown in the progress message.
						int numberOfLoops = 0;					
						string tempValue = string.Empty;

						// Cancellation is tested before each row, so a cancel stops the scan
						// between rows, never in the middle of one.
						while (!HealthCheckerFeedback.Result.ProcessCancelled && reader.Read())
						{

							// Fresh for each row. Fields whose read raised
							// InvalidOperationException go here, so the switch below skips their
							// checks in the same row.
							List<string> lstFieldsWithErrors = new List<string>();
							foreach (string field in dataTypeFieldNames) {
								try {
									// The value itself is discarded; only whether the provider can
									// convert it matters.
									tempValue = reader[field].ToString();
								}
								catch (System.InvalidOperationException x) {
									// This message prefix marks a decimal the provider cannot
									// represent, which gets a more specific explanation. Every
									// other InvalidOperationException is reported with its own
									// message.
									if (x.Message.StartsWith("The provider could not determine the Decimal value"))
										HealthCheckerFeedback.LogTableError("dmacttype", reader, $"Cannot read value from 'dmacttype.{field}'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "code", "Code", issueWithRecord);
									else
										HealthCheckerFeedback.LogTableError("dmacttype", reader, $"Cannot read value from 'dmacttype.{field}'. Reason: {x.Message}.", "code", "Code", issueWithRecord);
									// Only this handler records the field, so after any other
									// exception type the field's later checks in this row still
									// run.
									lstFieldsWithErrors.Add(field);
									issueWithRecord = false;
								}
								catch (Exception x) {
									// Any other read failure is logged with its message, but the
									// field is not added to lstFieldsWithErrors.
									HealthCheckerFeedback.LogTableError("dmacttype", reader, $"Cannot read value from 'dmacttype.{field}'. Reason: {x.Message}.", "code", "Code", issueWithRecord);
									issueWithRecord = false;
								}
						
								// Example: with all 12 type-check columns present, each row adds
								// 12, so i reaches 100000 during row 8334 and resets to 0. The
								// batch message then appears about every 8333 rows. With
								// DataTypeCheck off, no batch messages appear at all.
								i++;
								if (i == 100000) {
									numberOfLoops++;
									HealthCheckerFeedback.LogPhaseMessage($"Checking for invalid values batch {numberOfLoops}");
									i = 0;
								}
							}

							// Runs only for columns gathered under DateRationalisation.
							foreach (KeyValuePair<int, string> dateField in dateFieldNames)
							{			
								// Null dates are skipped, and years 1899 and later pass silently;
								// only older dates go on to be graded.
								if (!reader.IsDBNull(dateField.Key) && reader.GetDateTime(dateField.Key).Year < 1899)
								{
									DateTime checkDate = reader.GetDateTime(dateField.Key);
									// Example: a year of 1700 is logged as an error, 1850 as a
									// warning, and 1950 gives nothing. 1753 is the earliest year
									// the SQL Server datetime type accepts.
									if (checkDate.Year < 1753)
										HealthCheckerFeedback.LogTableError("dmacttype", reader, $"Invalid date '{checkDate.ToString("dd/MM/yyyy")}' in field '{dateField.Value}'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
									else
										HealthCheckerFeedback.LogTableWarning("dmacttype", reader, $"Suspect date '{checkDate.ToString("dd/MM/yyyy")}' in field '{dateField.Value}'. Very old date encountered.", "id", "Unique ID", true);
								}
							}


							// Read by name, so a missing state column is guarded by the Contains
							// test. A row whose state text is exactly "2" has its blank-value
							// findings logged as warnings instead of errors. Range and lookup
							// findings ignore this flag.
							bool IsRecordInActiveState = fieldNames.Contains("state") && reader["state"].ToString() == "2";

							// Each entry's Key is the reader ordinal used by IsDBNull and the
							// typed getters, and its Value selects the case below.
							foreach (KeyValuePair<int, string> field in idLookups)
							{
								
								// Skips a column whose value could not be read at all in this row,
								// so the typed getters are not called on it again.
								if (!lstFieldsWithErrors.Contains(field.Value))
								{
									switch (field.Value)
									{
										case "id":											
											if (DoCheckRule(HealthCheckerRuleTypes.BlankValueCheck))
											{
												// Because && binds tighter than ||, a null id is
												// always flagged. An id of 0 is flagged only when
												// IsPreMigrationHealthCheck is false.
												if (reader.IsDBNull(field.Key) || reader.GetInt32Safe(field.Key) == 0 && !IsPreMigrationHealthCheck)
												{
													if (IsRecordInActiveState)
														HealthCheckerFeedback.LogTableWarning("dmacttype", reader, $"Field 'dmacttype.id' value is empty but should have a value", "code", "Code", issueWithRecord);
													else
														HealthCheckerFeedback.LogTableError("dmacttype", reader, $"Field 'dmacttype.id' value is empty but should have a value", "code", "Code", issueWithRecord);
													issueWithRecord = false;
												}
											}
											break;

										case "datecreated":											
											if (DoCheckRule(HealthCheckerRuleTypes.BlankValueCheck))
											{
												// A date equal to VariantBlankDate counts as empty,
												// the same as a null.
												if (reader.IsDBNull(field.Key) || reader.GetDateTime(field.Key) == VariantBlankDate)
												{
													if (IsRecordInActiveState)
														HealthCheckerFeedback.LogTableWarning("dmacttype", reader, $"Field 'dmacttype.datecreated' value is empty but should have a value", "code", "Code", issueWithRecord);
													else
														HealthCheckerFeedback.LogTableError("dmacttype", reader, $"Field 'dmacttype.datecreated' value is empty but should have a value", "code", "Code", issueWithRecord);
													issueWithRecord = false;
												}
											}
											break;

										case "datemodified":											
											if (DoCheckRule(HealthCheckerRuleTypes.BlankValueCheck))
											{
												if (reader.IsDBNull(field.Key) || reader.GetDateTime(field.Key) == VariantBlankDate)
												{
													if (IsRecordInActiveState)
														HealthCheckerFeedback.LogTableWarning("dmacttype", reader, $"Field 'dmacttype.datemodified' value is empty but should have a value", "code", "Code", issueWithRecord);
													else
														HealthCheckerFeedback.LogTableError("dmacttype", reader, $"Field 'dmacttype.datemodified' value is empty but should have a value", "code", "Code", issueWithRecord);
													issueWithRecord = false;
												}
											}
											break;

										case "state":											
											if (DoCheckRule(HealthCheckerRuleTypes.BlankValueCheck))
											{
												// A state of 0 counts as empty, the same as a null.
												if (reader.IsDBNull(field.Key) || reader.GetInt16Safe(field.Key) == 0)
												{
													if (IsRecordInActiveState)
														HealthCheckerFeedback.LogTableWarning("dmacttype", reader, $"Field 'dmacttype.state' value is empty but should have a value", "code", "Code", issueWithRecord);
													else
														HealthCheckerFeedback.LogTableError("dmacttype", reader, $"Field 'dmacttype.state' value is empty but should have a value", "code", "Code", issueWithRecord);
													issueWithRecord = false;
												}
											}
											break;

										case "code":											
											if (DoCheckRule(HealthCheckerRuleTypes.BlankValueCheck))
											{
												// An empty string from GetStringSafe counts as
												// blank, the same as a null.
												if (reader.IsDBNull(field.Key) || reader.GetStringSafe(field.Key) == "")
												{
													if (IsRecordInActiveState)
														HealthCheckerFeedback.LogTableWarning("dmacttype", reader, $"Field 'dmacttype.code' value is empty but should have a value", "code", "Code", issueWithRecord);
													else
														HealthCheckerFeedback.LogTableError("dmacttype", reader, $"Field 'dmacttype.code' value is empty but should have a value", "code", "Code", issueWithRecord);
													issueWithRecord = false;
												}
											}
											break;

										case "descript":											
											if (DoCheckRule(HealthCheckerRuleTypes.BlankValueCheck))
											{
												if (reader.IsDBNull(field.Key) || reader.GetStringSafe(field.Key) == "")
												{
													if (IsRecordInActiveState)
														HealthCheckerFeedback.LogTableWarning("dmacttype", reader, $"Field 'dmacttype.descript' value is empty but should have a value", "code", "Code", issueWithRecord);
													else
														HealthCheckerFeedback.LogTableError("dmacttype", reader, $"Field 'dmacttype.descript' value is empty but should have a value", "code", "Code", issueWithRecord);
													issueWithRecord = false;
												}
											}
											break;

										case "schdopt":											
											// schdopt gets three separate checks, each gated by
											// its own rule, so one value can produce several
											// issues. Example: 12 is outside codes 1 to 5
											// (warning) and above the maximum 9 (error). 7 gets
											// only the warning, and 0 gets the lookup warning but
											// is exempt from both range checks.
											if (DoCheckRule(HealthCheckerRuleTypes.LookupCheck))
											{
												if (!reader.IsDBNull(field.Key))
												{
													decimal check = reader.GetDecimalSafe(field.Key);													
													// The comparison is on the decimal value, so 1.0
													// matches 1 while 1.5 matches nothing.
													if ((check !=1) && (check !=2) && (check !=3) && (check !=4) && (check !=5))
													{
														HealthCheckerFeedback.LogTableWarning("dmacttype", reader, $"Unrecognized code '{check.ToKeyDisplayText()}' in field 'dmacttype.{field.Value}'. Recognized codes are '1, 2, 3, 4, 5'", "code", "Code", issueWithRecord);
														issueWithRecord = false;
													}
												}												
											}
											if (DoCheckRule(HealthCheckerRuleTypes.MinimumValueCheck))
											{
												if (!reader.IsDBNull(field.Key))
												{
													decimal check = reader.GetDecimalSafe(field.Key);
													decimal minvalue = 0;															
													// Zero is exempt from every range check in this
													// switch. The comparison itself is done by
													// FieldValueIsLess against the column at this
													// ordinal.
													if (check != 0.0M && reader.FieldValueIsLess(field.Key, minvalue))
													{
														HealthCheckerFeedback.LogTableError("dmacttype", reader, $"Field 'dmacttype.{field.Value}' value '{check}' is less than the allowed minimum value '{minvalue}' that should be stored in the database field", "code", "Code", issueWithRecord);
														issueWithRecord = false;
													}
												}												
											}
											if (DoCheckRule(HealthCheckerRuleTypes.MaximumValueCheck))
											{
												if (!reader.IsDBNull(field.Key))
												{
													decimal check = reader.GetDecimalSafe(field.Key);
													decimal maxvalue = 9;															
													if (check != 0.0M && reader.FieldValueIsGreater(field.Key, maxvalue))
													{
														HealthCheckerFeedback.LogTableError("dmacttype", reader, $"Field 'dmacttype.{field.Value}' value '{check}' is greater than the allowed maximum value '{maxvalue}' that should be stored in the database field", "code", "Code", issueWithRecord);
														issueWithRecord = false;
													}
												}												
											}
											break;

										case "activcolor":											
											if (DoCheckRule(HealthCheckerRuleTypes.MinimumValueCheck))
											{
												if (!reader.IsDBNull(field.Key))
												{
													decimal check = reader.GetDecimalSafe(field.Key);
													// activcolor has no lookup list; only its range from
													// -9999999 to 99999999 is checked, and both findings
													// are errors.
													decimal minvalue = (-9999999);															
													if (check != 0.0M && reader.FieldValueIsLess(field.Key, minvalue))
													{
														HealthCheckerFeedback.LogTableError("dmacttype", reader, $"Field 'dmacttype.{field.Value}' value '{check}' is less than the allowed minimum value '{minvalue}' that should be stored in the database field", "code", "Code", issueWithRecord);
														issueWithRecord = false;
													}
												}												
											}
											if (DoCheckRule(HealthCheckerRuleTypes.MaximumValueCheck))
											{
												if (!reader.IsDBNull(field.Key))
												{
													decimal check = reader.GetDecimalSafe(field.Key);
													decimal maxvalue = 99999999;															
													if (check != 0.0M && reader.FieldValueIsGreater(field.Key, maxvalue))
													{
														HealthCheckerFeedback.LogTableError("dmacttype", reader, $"Field 'dmacttype.{field.Value}' value '{check}' is greater than the allowed maximum value '{maxvalue}' that should be stored in the database field", "code", "Code", issueWithRecord);
														issueWithRecord = false;
													}
												}												
											}
											break;

										case "duration":											
											if (DoCheckRule(HealthCheckerRuleTypes.MinimumValueCheck))
											{
												if (!reader.IsDBNull(field.Key))
												{
													decimal check = reader.GetDecimalSafe(field.Key);
													decimal minvalue = (-99999);															
													if (check != 0.0M && reader.FieldValueIsLess(field.Key, minvalue))
													{
														HealthCheckerFeedback.LogTableError("dmacttype", reader, $"Field 'dmacttype.{field.Value}' value '{check}' is less than the allowed minimum value '{minvalue}' that should be stored in the database field", "code", "Code", issueWithRecord);
														issueWithRecord = false;
													}
												}												
											}
											if (DoCheckRule(HealthCheckerRuleTypes.MaximumValueCheck))
											{
												if (!reader.IsDBNull(field.Key))
												{
													decimal check = reader.GetDecimalSafe(field.Key);
													decimal maxvalue = 999999;															
													if (check != 0.0M && reader.FieldValueIsGreater(field.Key, maxvalue))
													{
														HealthCheckerFeedback.LogTableError("dmacttype", reader, $"Field 'dmacttype.{field.Value}' value '{check}' is greater than the allowed maximum value '{maxvalue}' that should be stored in the database field", "code", "Code", issueWithRecord);
														issueWithRecord = false;
													}
												}												
											}
											break;

										// For cost, charge and uplift, out-of-range values are
										// logged as warnings rather than errors, with wording
										// about expected rather than allowed limits.
										case "cost":											
											if (DoCheckRule(HealthCheckerRuleTypes.MinimumValueCheck))
											{
												if (!reader.IsDBNull(field.Key))
												{
													decimal check = reader.GetDecimalSafe(field.Key);
													// -99999999999 and 999999999999 are integer literals
													// converted to decimal; charge uses the same pair.
													decimal minvalue = (-99999999999);															
													if (check != 0.0M && reader.FieldValueIsLess(field.Key, minvalue))
													{
														HealthCheckerFeedback.LogTableWarning("dmacttype", reader, $"Field 'dmacttype.{field.Value}' value '{check}' is less than the expected minimum value '{minvalue}' for this field", "code", "Code", issueWithRecord);
														issueWithRecord = false;
													}
												}												
											}
											if (DoCheckRule(HealthCheckerRuleTypes.MaximumValueCheck))
											{
												if (!reader.IsDBNull(field.Key))
												{
													decimal check = reader.GetDecimalSafe(field.Key);
													decimal maxvalue = 999999999999;															
													if (check != 0.0M && reader.FieldValueIsGreater(field.Key, maxvalue))
													{
														HealthCheckerFeedback.LogTableWarning("dmacttype", reader, $"Field 'dmacttype.{field.Value}' value '{check}' is greater than the expected maximum value '{maxvalue}' for this field", "code", "Code", issueWithRecord);
														issueWithRecord = false;
													}
												}												
											}
											break;

										case "costopt":											
											if (DoCheckRule(HealthCheckerRuleTypes.LookupCheck))
											{
												if (!reader.IsDBNull(field.Key))
												{
													decimal check = reader.GetDecimalSafe(field.Key);													
													// costopt accepts codes 1 to 7, while its range
													// check spans -9 to 99, so a value such as 8 gets
													// only the lookup warning.
													if ((check !=1) && (check !=2) && (check !=3) && (check !=4) && (check !=5) && (check !=6) && (check !=7))
													{
														HealthCheckerFeedback.LogTableWarning("dmacttype", reader, $"Unrecognized code '{check.ToKeyDisplayText()}' in field 'dmacttype.{field.Value}'. Recognized codes are '1, 2, 3, 4, 5, 6, 7'", "code", "Code", issueWithRecord);
														issueWithRecord = false;
													}
												}												
											}
											if (DoCheckRule(HealthCheckerRuleTypes.MinimumValueCheck))
											{
												if (!reader.IsDBNull(field.Key))
												{
													decimal check = reader.GetDecimalSafe(field.Key);
													decimal minvalue = (-9);															
													if (check != 0.0M && reader.FieldValueIsLess(field.Key, minvalue))
													{
														HealthCheckerFeedback.LogTableError("dmacttype", reader, $"Field 'dmacttype.{field.Value}' value '{check}' is less than the allowed minimum value '{minvalue}' that should be stored in the database field", "code", "Code", issueWithRecord);
														issueWithRecord = false;
													}
												}												
											}
											if (DoCheckRule(HealthCheckerRuleTypes.MaximumValueCheck))
											{
												if (!reader.IsDBNull(field.Key))
												{
													decimal check = reader.GetDecimalSafe(field.Key);
													decimal maxvalue = 99;															
													if (check != 0.0M && reader.FieldValueIsGreater(field.Key, maxvalue))
													{
														HealthCheckerFeedback.LogTableError("dmacttype", reader, $"Field 'dmacttype.{field.Value}' value '{check}' is greater than the allowed maximum value '{maxvalue}' that should be stored in the database field", "code", "Code", issueWithRecord);
														issueWithRecord = false;
													}
												}												
											}
											break;

										case "chargeopt":											
											if (DoCheckRule(HealthCheckerRuleTypes.LookupCheck))
											{
												if (!reader.IsDBNull(field.Key))
												{
													decimal check = reader.GetDecimalSafe(field.Key);													
													// chargeopt accepts 1 to 12. The message lists the
													// codes in text order, which is why 10, 11 and 12
													// follow 1.
													if ((check !=1) && (check !=2) && (check !=3) && (check !=4) && (check !=5) && (check !=6) && (check !=7) && (check !=8) && (check !=9) && (check !=10) && (check !=11) && (check !=12))
													{
														HealthCheckerFeedback.LogTableWarning("dmacttype", reader, $"Unrecognized code '{check.ToKeyDisplayText()}' in field 'dmacttype.{field.Value}'. Recognized codes are '1, 10, 11, 12, 2, 3, 4, 5, 6, 7, 8, 9'", "code", "Code", issueWithRecord);
														issueWithRecord = false;
													}
												}												
											}
											if (DoCheckRule(HealthCheckerRuleTypes.MinimumValueCheck))
											{
												if (!reader.IsDBNull(field.Key))
												{
													decimal check = reader.GetDecimalSafe(field.Key);
													decimal minvalue = (-9);															
													if (check != 0.0M && reader.FieldValueIsLess(field.Key, minvalue))
													{
														HealthCheckerFeedback.LogTableError("dmacttype", reader, $"Field 'dmacttype.{field.Value}' value '{check}' is less than the allowed minimum value '{minvalue}' that should be stored in the database field", "code", "Code", issueWithRecord);
														issueWithRecord = false;
													}
												}												
											}
											if (DoCheckRule(HealthCheckerRuleTypes.MaximumValueCheck))
											{
												if (!reader.IsDBNull(field.Key))
												{
													decimal check = reader.GetDecimalSafe(field.Key);
													decimal maxvalue = 99;															
													if (check != 0.0M && reader.FieldValueIsGreater(field.Key, maxvalue))
													{
														HealthCheckerFeedback.LogTableError("dmacttype", reader, $"Field 'dmacttype.{field.Value}' value '{check}' is greater than the allowed maximum value '{maxvalue}' that should be stored in the database field", "code", "Code", issueWithRecord);
														issueWithRecord = false;
													}
												}												
											}
											break;

										case "charge":											
											if (DoCheckRule(HealthCheckerRuleTypes.MinimumValueCheck))
											{
												if (!reader.IsDBNull(field.Key))
												{
													decimal check = reader.GetDecimalSafe(field.Key);
													decimal minvalue = (-99999999999);															
													if (check != 0.0M && reader.FieldValueIsLess(field.Key, minvalue))
													{
														HealthCheckerFeedback.LogTableWarning("dmacttype", reader, $"Field 'dmacttype.{field.Value}' value '{check}' is less than the expected minimum value '{minvalue}' for this field", "code", "Code", issueWithRecord);
														issueWithRecord = false;
													}
												}												
											}
											if (DoCheckRule(HealthCheckerRuleTypes.MaximumValueCheck))
											{
												if (!reader.IsDBNull(field.Key))
												{
													decimal check = reader.GetDecimalSafe(field.Key);
													decimal maxvalue = 999999999999;															
													if (check != 0.0M && reader.FieldValueIsGreater(field.Key, maxvalue))
													{
														HealthCheckerFeedback.LogTableWarning("dmacttype", reader, $"Field 'dmacttype.{field.Value}' value '{check}' is greater than the expected maximum value '{maxvalue}' for this field", "code", "Code", issueWithRecord);
														issueWithRecord = false;
													}
												}												
											}
											break;

										// The uplift range is -999999 to 9999999, and findings are
										// reported as warnings.
										case "uplift":											
											if (DoCheckRule(HealthCheckerRuleTypes.MinimumValueCheck))
											{
												if (!reader.IsDBNull(field.Key))
												{
													decimal check = reader.GetDecimalSafe(field.Key);
													decimal minvalue = (-999999);															
													if (check != 0.0M && reader.FieldValueIsLess(field.Key, minvalue))
													{
														HealthCheckerFeedback.LogTableWarning("dmacttype", reader, $"Field 'dmacttype.{field.Value}' value '{check}' is less than the expected minimum value '{minvalue}' for this field", "code", "Code", issueWithRecord);
														issueWithRecord = false;
													}
												}												
											}
											if (DoCheckRule(HealthCheckerRuleTypes.MaximumValueCheck))
											{
												if (!reader.IsDBNull(field.Key))
												{
													decimal check = reader.GetDecimalSafe(field.Key);
													decimal maxvalue = 9999999;															
													if (check != 0.0M && reader.FieldValueIsGreater(field.Key, maxvalue))
													{
														HealthCheckerFeedback.LogTableWarning("dmacttype", reader, $"Field 'dmacttype.{field.Value}' value '{check}' is greater than the expected maximum value '{maxvalue}' for this field", "code", "Code", issueWithRecord);
														issueWithRecord = false;
													}
												}												
											}
											break;

										// minmins and roundmins share the range -99 to 999, and
										// findings are reported as errors.
										case "minmins":											
											if (DoCheckRule(HealthCheckerRuleTypes.MinimumValueCheck))
											{
												if (!reader.IsDBNull(field.Key))
												{
													decimal check = reader.GetDecimalSafe(field.Key);
													decimal minvalue = (-99);															
													if (check != 0.0M && reader.FieldValueIsLess(field.Key, minvalue))
													{
														HealthCheckerFeedback.LogTableError("dmacttype", reader, $"Field 'dmacttype.{field.Value}' value '{check}' is less than the allowed minimum value '{minvalue}' that should be stored in the database field", "code", "Code", issueWithRecord);
														issueWithRecord = false;
													}
												}												
											}
											if (DoCheckRule(HealthCheckerRuleTypes.MaximumValueCheck))
											{
												if (!reader.IsDBNull(field.Key))
												{
													decimal check = reader.GetDecimalSafe(field.Key);
													decimal maxvalue = 999;															
													if (check != 0.0M && reader.FieldValueIsGreater(field.Key, maxvalue))
													{
														HealthCheckerFeedback.LogTableError("dmacttype", reader, $"Field 'dmacttype.{field.Value}' value '{check}' is greater than the allowed maximum value '{maxvalue}' that should be stored in the database field", "code", "Code", issueWithRecord);
														issueWithRecord = false;
													}
												}												
											}
											break;

										case "roundmins":											
											if (DoCheckRule(HealthCheckerRuleTypes.MinimumValueCheck))
											{
												if (!reader.IsDBNull(field.Key))
												{
													decimal check = reader.GetDecimalSafe(field.Key);
													decimal minvalue = (-99);															
													if (check != 0.0M && reader.FieldValueIsLess(field.Key, minvalue))
													{
														HealthCheckerFeedback.LogTableError("dmacttype", reader, $"Field 'dmacttype.{field.Value}' value '{check}' is less than the allowed minimum value '{minvalue}' that should be stored in the database field", "code", "Code", issueWithRecord);
														issueWithRecord = false;
													}
												}												
											}
											if (DoCheckRule(HealthCheckerRuleTypes.MaximumValueCheck))
											{
												if (!reader.IsDBNull(field.Key))
												{
													decimal check = reader.GetDecimalSafe(field.Key);
													decimal maxvalue = 999;															
													if (check != 0.0M && reader.FieldValueIsGreater(field.Key, maxvalue))
													{
														HealthCheckerFeedback.LogTableError("dmacttype", reader, $"Field 'dmacttype.{field.Value}' value '{check}' is greater than the allowed maximum value '{maxvalue}' that should be stored in the database field", "code", "Code", issueWithRecord);
														issueWithRecord = false;
													}
												}												
											}
											break;
										// Names not handled above are ignored, though every entry
										// added to idLookups has its own case.
										default:
											break;
									}
								}
							}
						}
						
						// Reached whether the loop ended by running out of rows or by
						// cancellation; the end time below is logged in both cases.
						reader.Close();
						reader = null;
					}
				
					HealthCheckerFeedback.LogEndTime("DHC.Table.dmacttype,Summary,Invalid values");
				}	            

				// Duplicate checks run under their own rule, whether or not the row scan ran or
				// finished.
				if (DoCheckRule(HealthCheckerRuleTypes.DuplicateRecordCheck))
				{
					HealthCheckerFeedback.LogStartTime("DHC.Table.dmacttype,Summary,Duplicates");
				
					// Tested again here so that a cancel during the row scan skips this query too.
					if ((!HealthCheckerFeedback.Result.ProcessCancelled) && (fieldNames.Contains("code")))
					{
						HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
						
						// Returns one row per code value that occurs more than once, so three rows
						// sharing a code yield a single report, not three.
						SqlDataReader reader = Database.GetDataReader("SELECT [code], count(*) FROM [dmacttype] GROUP BY [code] HAVING count(*) > 1", "dmacttype", "");
						if (reader != null)
						{
							int i = 0;
							
							while (reader.Read())
							{
								// The last argument is true only for the first duplicate reported,
								// and again after 100000 rows when i wraps to 0. The row is
								// identified by code because the grouped result carries only that
								// column and the count.
								HealthCheckerFeedback.LogTableError("dmacttype", reader, $"Duplicate values '{reader.GetExpression("code")}' found in 'code'. This should be unique.", "code", "Code", i == 0);
								i++;

								if (i == 100000)
									i = 0;
							}
							
							reader.Close();
							reader = null;
						}
					}

					// The id duplicate check is skipped before migration, as the id blank check
					// above then flags only nulls.
					if ((!HealthCheckerFeedback.Result.ProcessCancelled) && 
                        (!IsPreMigrationHealthCheck) && 
                        (fieldNames.Contains("id")))
					{
						HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
						
						// Neither duplicate loop tests cancellation between rows, so once a query
						// returns, all its rows are reported.
						SqlDataReader reader = Database.GetDataReader("SELECT [id], count(*) FROM [dmacttype] GROUP BY [id] HAVING count(*) > 1", "dmacttype", "");
						if (reader != null)
						{
							int i = 0;
							
							while (reader.Read())
							{
								// Here the row is identified by id, because the grouped result
								// carries only the id column and the count.
								HealthCheckerFeedback.LogTableError("dmacttype", reader, $"Duplicate values '{reader.GetExpression("id")}' found in 'id'. This should be unique.", "id", "Id", i == 0);
								i++;

								if (i == 100000)
									i = 0;
							}
							
							reader.Close();
							reader = null;
						}
					}
				
					// Ends the duplicate timing started above, whether or not either query ran.
					HealthCheckerFeedback.LogEndTime("DHC.Table.dmacttype,Summary,Duplicates");
				}	            

			}
			
			// Closes the phase opened at the start, and is reached on every path, including a
			// missing table.
			HealthCheckerFeedback.LogPhaseEnd();
		}
		#endregion dmacttype
	}
}
