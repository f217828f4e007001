/*
 * Checks the sprfls table for bad data as one logged phase, reporting findings through
 * HealthCheckerFeedback without changing any rows. It reads the table's column names once and
 * builds lists of columns to test, using only columns that exist and, for some lists, rules
 * enabled by DoCheckRule. It then streams every row with SELECT * to test readability, very old
 * dates, empty key values and numeric ranges. After that scan it runs a grouped query for repeated
 * id values and two outer-join queries for sprfls rows with no parent row in zxchg or sname. The
 * counters iRecord, FirstError and iBase are shared across these stages, and the cancel flag in
 * HealthCheckerFeedback.Result is tested between stages so a cancelled run skips the remaining
 * queries.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Data.SqlClient;
using System.Linq;
using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;
using System.Dynamic;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    internal partial class SqlServerCompanyDatabaseHealthChecker : CoreHealthChecker
    {
		/// <summary>
		/// Runs the sprfls checks in a fixed order: row scan, then duplicates, then orphans.
		/// LogPhaseStart opens the phase and the LogPhaseEnd at the bottom closes it whether or not
		/// the table exists.
		/// </summary>
		private void ValidateTable_sprfls()
		{
			HealthCheckerFeedback.LogPhaseStart("Table sprfls", "sprfls", "Customer Profiles");
			// When the table is absent nothing is checked and control falls straight through to
			// LogPhaseEnd.
			if ( Database.DoesTableExist("sprfls") )
			{
				// This column list drives every check below: a check whose column is missing is
				// left out, and a name's position in this array is later used as a reader ordinal.
				String[] FieldNames = Database.GetAllFieldNames("sprfls");
				// NotNull holds names that are read by name to prove their values can be read;
				// DateFormat and KeyFieldMask hold (ordinal, name) pairs for reads by position.
				List<String> NotNull = new List<String>();
				List<KeyValuePair<Int32, String>> DateFormat = new List<KeyValuePair<Int32, String>>();
				List<KeyValuePair<Int32, String>> KeyFieldMask = new List<KeyValuePair<Int32, String>>();
				// iRecord drives the batch progress messages and the first-of-batch flag,
				// FirstError is passed to the logger until one error has been logged, and iBase
				// numbers the progress batches.
				Int32 iRecord = 0;
				bool FirstError = true;
				Int32 iBase = 0;
				// A column joins NotNull only when RuleInvalidFieldValue is on and the column
				// exists.
				if ( DoCheckRule(HealthCheckerRuleTypes.RuleInvalidFieldValue) )
					if ( FieldNames.Contains("id") )
						NotNull.Add("id");
				if ( DoCheckRule(HealthCheckerRuleTypes.RuleInvalidFieldValue) )
					if ( FieldNames.Contains("sc_defrec") )
						NotNull.Add("sc_defrec");
				if ( DoCheckRule(HealthCheckerRuleTypes.RuleInvalidFieldValue) )
					if ( FieldNames.Contains("sc_defrfd") )
						NotNull.Add("sc_defrfd");
				if ( DoCheckRule(HealthCheckerRuleTypes.RuleInvalidFieldValue) )
					if ( FieldNames.Contains("sc_retain") )
						NotNull.Add("sc_retain");
				if ( DoCheckRule(HealthCheckerRuleTypes.RuleInvalidFieldValue) )
					if ( FieldNames.Contains("sc_retzoom") )
						NotNull.Add("sc_retzoom");
				if ( DoCheckRule(HealthCheckerRuleTypes.RuleInvalidFieldValue) )
					if ( FieldNames.Contains("sc_retcred") )
						NotNull.Add("sc_retcred");
				// Date columns enter the old-date test only under RuleInvalidDateFormat, keyed by
				// their position in FieldNames.
				if ( DoCheckRule(HealthCheckerRuleTypes.RuleInvalidDateFormat) )
					if ( FieldNames.Contains("datecreated") )
						DateFormat.Add(new KeyValuePair<Int32, String>(FieldNames.GetArrayIndex("datecreated"), "datecreated"));
				if ( DoCheckRule(HealthCheckerRuleTypes.RuleInvalidDateFormat) )
					if ( FieldNames.Contains("datemodified") )
						DateFormat.Add(new KeyValuePair<Int32, String>(FieldNames.GetArrayIndex("datemodified"), "datemodified"));
				if ( DoCheckRule(HealthCheckerRuleTypes.RuleInvalidDateFormat) )
					if ( FieldNames.Contains("sc_lastupd") )
						DateFormat.Add(new KeyValuePair<Int32, String>(FieldNames.GetArrayIndex("sc_lastupd"), "sc_lastupd"));
				// KeyFieldMask entries are added whenever the column exists, with no rule check
				// here; each case in the switch below tests its own rule on every row instead.
				if ( FieldNames.Contains("id") )
					KeyFieldMask.Add(new KeyValuePair<Int32, String>(FieldNames.GetArrayIndex("id"), "id"));
				if ( FieldNames.Contains("datecreated") )
					KeyFieldMask.Add(new KeyValuePair<Int32, String>(FieldNames.GetArrayIndex("datecreated"), "datecreated"));
				if ( FieldNames.Contains("datemodified") )
					KeyFieldMask.Add(new KeyValuePair<Int32, String>(FieldNames.GetArrayIndex("datemodified"), "datemodified"));
				if ( FieldNames.Contains("state") )
					KeyFieldMask.Add(new KeyValuePair<Int32, String>(FieldNames.GetArrayIndex("state"), "state"));
				if ( FieldNames.Contains("sc_defrec") )
					KeyFieldMask.Add(new KeyValuePair<Int32, String>(FieldNames.GetArrayIndex("sc_defrec"), "sc_defrec"));
				if ( FieldNames.Contains("sc_defrfd") )
					KeyFieldMask.Add(new KeyValuePair<Int32, String>(FieldNames.GetArrayIndex("sc_defrfd"), "sc_defrfd"));
				if ( FieldNames.Contains("sc_retain") )
					KeyFieldMask.Add(new KeyValuePair<Int32, String>(FieldNames.GetArrayIndex("sc_retain"), "sc_retain"));
				if ( FieldNames.Contains("sc_retzoom") )
					KeyFieldMask.Add(new KeyValuePair<Int32, String>(FieldNames.GetArrayIndex("sc_retzoom"), "sc_retzoom"));
				if ( FieldNames.Contains("sc_retcred") )
					KeyFieldMask.Add(new KeyValuePair<Int32, String>(FieldNames.GetArrayIndex("sc_retcred"), "sc_retcred"));
				// KeyFieldMask covers every NotNull column and every DateFormat column except
				// sc_lastupd, so the scan is skipped only when none of the listed columns exist.
				if ( NotNull.Count > 0 || DateFormat.Count > 0 || KeyFieldMask.Count > 0 )
				{
					HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
					HealthCheckerFeedback.LogStartTime("DHC.Table.sprfls,Summary,Invalid values");
					// The ordinals stored in DateFormat and KeyFieldMask are applied directly to
					// this reader, so they rely on SELECT * returning columns in the same order as
					// GetAllFieldNames. When the reader is null the scan is skipped, but the end
					// time is still logged below.
					SqlDataReader TableDataReader = Database.GetDataReader("SELECT * FROM [sprfls]", "sprfls");
					if ( TableDataReader != null )
					{
						// The counters are reset before the scan so batch numbering starts at 1
						// and the first error logged here carries the first flag.
						iRecord = 0;
						FirstError = true;
						iBase = 0;
						String ValueString = String.Empty;
						// The cancel flag is tested before each row, so a cancellation stops the
						// scan after the current row and the reader is still closed below.
						while ( HealthCheckerFeedback.Result.ProcessCancelled == false && TableDataReader.Read() )
						{
							// This list is rebuilt for every row, so a field that fails to read is
							// skipped by the key and range checks for that row only.
							List<String> BadFields = new List<String>();
							foreach ( String FieldName in NotNull )
							{
								try
								{
									// Reading the value and turning it into a string is the whole
									// test; a value the provider cannot convert, such as a decimal
									// too large for the field, throws here.
									ValueString = TableDataReader[FieldName].ToString();
								}
								catch ( InvalidOperationException ioex )
								{
									// This message prefix is matched so decimal overflow gets a
									// plainer explanation; any other InvalidOperationException is
									// reported with its own message.
									if ( ioex.Message.StartsWith("The provider could not determine the Decimal value") )
										HealthCheckerFeedback.LogTableError("sprfls", TableDataReader, "Cannot read value from 'sprfls." + FieldName + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", FirstError);
									else
										HealthCheckerFeedback.LogTableError("sprfls", TableDataReader, "Cannot read value from 'sprfls." + FieldName + "'. Reason: " + ioex.Message + ".", "id", "Id", FirstError);
									BadFields.Add(FieldName);
									// After the first logged error FirstError stays false, so only
									// that one call passes true to the logger.
									FirstError = false;
								}
								catch (Exception ex)
								{
									// Other exceptions are logged with their message but do not
									// add the field to BadFields, so the checks below still read
									// it.
									HealthCheckerFeedback.LogTableError("sprfls", TableDataReader, "Cannot read value from 'sprfls." + FieldName + "'. Reason: " + ex.Message + ".", "id", "Id", FirstError);
									FirstError = false;
								}
								// The counter moves once per NotNull field read, not once per row.
								// With all six fields listed, a batch message appears about every
								// 16,667 rows (100000 / 6); with one field, every 100,000 rows.
								// iBase numbers the batches 1, 2, 3 and so on.
								iRecord += 1;
								if ( iRecord == 100000 )
								{
									iBase += 1;
									HealthCheckerFeedback.LogPhaseMessage(String.Format("Checking for invalid values batch {0}", iBase));
									iRecord = 0;
								}
							}
							foreach ( KeyValuePair<Int32, String> DateItem in DateFormat )
							{
								// A null date is skipped, because GetDateTime would throw on
								// DBNull.
								if ( TableDataReader.IsDBNull(DateItem.Key) == false )
								{
									// Dates before 1899 are flagged in two grades. A year below
									// 1753 is an error, since a SQL Server datetime cannot hold
									// earlier dates; 1753 to 1898 is a warning. For example, 1700
									// gives an error, 1850 a warning, and 1900 passes.
									if ( TableDataReader.GetDateTime(DateItem.Key).Year < 1899 )
									{
										DateTime invalidDate = TableDataReader.GetDateTime(DateItem.Key);
										if ( invalidDate.Year < 1753 )
											HealthCheckerFeedback.LogTableError("sprfls", TableDataReader, "Invalid date '" + invalidDate.ToString("dd/MM/yyyy") + "' in field '" + DateItem.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
										else
											HealthCheckerFeedback.LogTableWarning("sprfls", TableDataReader, "Suspect date '" + invalidDate.ToString("dd/MM/yyyy") + "' in field '" + DateItem.Value + "'. Very old date encountered.", "id", "Unique ID", true);
									}
								}
							}
							// The && keeps the state column from being read by name when it does
							// not exist, which would throw. When state is "2", the empty-key
							// findings below are logged as warnings rather than errors; range
							// findings are errors either way.
							Boolean IsDraftSystemTradeAccount = FieldNames.Contains("state") && TableDataReader["state"].ToString() == "2";
							foreach ( KeyValuePair<Int32, String> KeyValue in KeyFieldMask )
							{
								// Skipping fields in BadFields avoids reading again a value
								// already known to fail on this row.
								if ( BadFields.Contains(KeyValue.Value) == false )
								{
									switch ( KeyValue.Value )
									{
										case "id":
											if ( DoCheckRule(HealthCheckerRuleTypes.RuleEmptyKeyField) )
											{
												// An id counts as empty when it is null, or when it
												// is zero outside a pre-migration check; during a
												// pre-migration check only a null id is reported.
												if ( TableDataReader.IsDBNull(KeyValue.Key) || (TableDataReader.GetInt32Safe(KeyValue.Key) == 0 && (IsPreMigrationHealthCheck == false)) )
												{
													if ( IsDraftSystemTradeAccount )
														HealthCheckerFeedback.LogTableWarning("sprfls", TableDataReader, "Field 'sprfls.id' value is empty but should have a value", "id", "Id", FirstError);
													else
														HealthCheckerFeedback.LogTableError("sprfls", TableDataReader, "Field 'sprfls.id' value is empty but should have a value", "id", "Id", FirstError);
													FirstError = false;
												}
											}
											break;
										case "datecreated":
											if ( DoCheckRule(HealthCheckerRuleTypes.RuleEmptyKeyField) )
											{
												// A creation date counts as empty when it is null or
												// equal to VariantBlankDate.
												if ( TableDataReader.IsDBNull(KeyValue.Key) || TableDataReader.GetDateTime(KeyValue.Key) == VariantBlankDate )
												{
													if ( IsDraftSystemTradeAccount )
														HealthCheckerFeedback.LogTableWarning("sprfls", TableDataReader, "Field 'sprfls.datecreated' value is empty but should have a value", "id", "Id", FirstError);
													else
														HealthCheckerFeedback.LogTableError("sprfls", TableDataReader, "Field 'sprfls.datecreated' value is empty but should have a value", "id", "Id", FirstError);
													FirstError = false;
												}
											}
											break;
										case "datemodified":
											if ( DoCheckRule(HealthCheckerRuleTypes.RuleEmptyKeyField) )
											{
												if ( TableDataReader.IsDBNull(KeyValue.Key) || TableDataReader.GetDateTime(KeyValue.Key) == VariantBlankDate )
												{
													if ( IsDraftSystemTradeAccount )
														HealthCheckerFeedback.LogTableWarning("sprfls", TableDataReader, "Field 'sprfls.datemodified' value is empty but should have a value", "id", "Id", FirstError);
													else
												HealthCheckerFeedback.LogTableError("sprfls", TableDataReader, "Field 'sprfls.datemodified' value is empty but should have a value", "id", "Id", FirstError);
													FirstError = false;
												}
											}
											break;
										case "state":
											if ( DoCheckRule(HealthCheckerRuleTypes.RuleEmptyKeyField) )
											{
												// state counts as empty when it is null or zero,
												// read through GetInt16Safe.
												if ( TableDataReader.IsDBNull(KeyValue.Key) || TableDataReader.GetInt16Safe(KeyValue.Key) == 0 )
												{
													if ( IsDraftSystemTradeAccount )
														HealthCheckerFeedback.LogTableWarning("sprfls", TableDataReader, "Field 'sprfls.state' value is empty but should have a value", "id", "Id", FirstError);
													else
														HealthCheckerFeedback.LogTableError("sprfls", TableDataReader, "Field 'sprfls.state' value is empty but should have a value", "id", "Id", FirstError);
													FirstError = false;
												}
											}
											break;
										case "sc_defrec":
											if ( DoCheckRule(HealthCheckerRuleTypes.RuleFieldBelowMinimumValue) )
											{
												if ( TableDataReader.IsDBNull(KeyValue.Key) == false )
												{
													// Range checks ignore null and zero: a stored 0 is
													// never compared, so only non-zero values outside -9
													// to 99 are reported. For example, -10 is below the
													// minimum, 100 above the maximum, and 50 passes. The
													// minimum and maximum are gated by separate rules,
													// and each reads the value again.
													Decimal fieldValue = TableDataReader.GetDecimalSafe(KeyValue.Key);
													Decimal minimumValue = -9;
													if ( fieldValue != 0M && TableDataReader.FieldValueIsLess<Decimal>(KeyValue.Key, minimumValue) )
													{
														HealthCheckerFeedback.LogTableError("sprfls", TableDataReader, String.Format("Field 'sprfls.sc_defrec' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field", fieldValue, minimumValue), "id", "Id", FirstError);
														FirstError = false;
													}
												}
											}
											if ( DoCheckRule(HealthCheckerRuleTypes.RuleFieldAboveMaximumValue) )
											{
												if ( TableDataReader.IsDBNull(KeyValue.Key) == false )
												{
													Decimal fieldValue = TableDataReader.GetDecimalSafe(KeyValue.Key);
													Decimal maximumValue = 99;
													if ( fieldValue != 0M && TableDataReader.FieldValueIsGreater<Decimal>(KeyValue.Key, maximumValue) )
													{
														HealthCheckerFeedback.LogTableError("sprfls", TableDataReader, String.Format("Field 'sprfls.sc_defrec' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field", fieldValue, maximumValue), "id", "Id", FirstError);
														FirstError = false;
													}
												}
											}
											break;
										// Same -9 to 99 limits, zero exemption and separate
										// minimum and maximum rules as sc_defrec; only the field
										// named in the message differs.
										case "sc_defrfd":
											if ( DoCheckRule(HealthCheckerRuleTypes.RuleFieldBelowMinimumValue) )
											{
												if ( TableDataReader.IsDBNull(KeyValue.Key) == false )
												{
													Decimal fieldValue = TableDataReader.GetDecimalSafe(KeyValue.Key);
													Decimal minimumValue = -9;
													if ( fieldValue != 0M && TableDataReader.FieldValueIsLess<Decimal>(KeyValue.Key, minimumValue) )
													{
														HealthCheckerFeedback.LogTableError("sprfls", TableDataReader, String.Format("Field 'sprfls.sc_defrfd' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field", fieldValue, minimumValue), "id", "Id", FirstError);
														FirstError = false;
													}
												}
											}
											if ( DoCheckRule(HealthCheckerRuleTypes.RuleFieldAboveMaximumValue) )
											{
												if ( TableDataReader.IsDBNull(KeyValue.Key) == false )
												{
													Decimal fieldValue = TableDataReader.GetDecimalSafe(KeyValue.Key);
													Decimal maximumValue = 99;
													if ( fieldValue != 0M && TableDataReader.FieldValueIsGreater<Decimal>(KeyValue.Key, maximumValue) )
													{
														HealthCheckerFeedback.LogTableError("sprfls", TableDataReader, String.Format("Field 'sprfls.sc_defrfd' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field", fieldValue, maximumValue), "id", "Id", FirstError);
														FirstError = false;
													}
												}
											}
											break;
										// The same range pattern is repeated for sc_retain.
										case "sc_retain":
											if ( DoCheckRule(HealthCheckerRuleTypes.RuleFieldBelowMinimumValue) )
											{
												if ( TableDataReader.IsDBNull(KeyValue.Key) == false )
												{
													Decimal fieldValue = TableDataReader.GetDecimalSafe(KeyValue.Key);
													Decimal minimumValue = -9;
													if ( fieldValue != 0M && TableDataReader.FieldValueIsLess<Decimal>(KeyValue.Key, minimumValue) )
													{
														HealthCheckerFeedback.LogTableError("sprfls", TableDataReader, String.Format("Field 'sprfls.sc_retain' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field", fieldValue, minimumValue), "id", "Id", FirstError);
														FirstError = false;
													}
												}
											}
											if ( DoCheckRule(HealthCheckerRuleTypes.RuleFieldAboveMaximumValue) )
											{
												if ( TableDataReader.IsDBNull(KeyValue.Key) == false )
												{
													Decimal fieldValue = TableDataReader.GetDecimalSafe(KeyValue.Key);
													Decimal maximumValue = 99;
													if ( fieldValue != 0M && TableDataReader.FieldValueIsGreater<Decimal>(KeyValue.Key, maximumValue) )
													{
														HealthCheckerFeedback.LogTableError("sprfls", TableDataReader, String.Format("Field 'sprfls.sc_retain' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field", fieldValue, maximumValue), "id", "Id", FirstError);
														FirstError = false;
													}
												}
											}
											break;
										// The same range pattern is repeated for sc_retzoom.
										case "sc_retzoom":
											if ( DoCheckRule(HealthCheckerRuleTypes.RuleFieldBelowMinimumValue) )
											{
												if ( TableDataReader.IsDBNull(KeyValue.Key) == false )
												{
													Decimal fieldValue = TableDataReader.GetDecimalSafe(KeyValue.Key);
													Decimal minimumValue = -9;
													if ( fieldValue != 0M && TableDataReader.FieldValueIsLess<Decimal>(KeyValue.Key, minimumValue) )
													{
														HealthCheckerFeedback.LogTableError("sprfls", TableDataReader, String.Format("Field 'sprfls.sc_retzoom' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field", fieldValue, minimumValue), "id", "Id", FirstError);
														FirstError = false;
													}
												}
											}
											if ( DoCheckRule(HealthCheckerRuleTypes.RuleFieldAboveMaximumValue) )
											{
												if ( TableDataReader.IsDBNull(KeyValue.Key) == false )
												{
													Decimal fieldValue = TableDataReader.GetDecimalSafe(KeyValue.Key);
													Decimal maximumValue = 99;
													if ( fieldValue != 0M && TableDataReader.FieldValueIsGreater<Decimal>(KeyValue.Key, maximumValue) )
													{
														HealthCheckerFeedback.LogTableError("sprfls", TableDataReader, String.Format("Field 'sprfls.sc_retzoom' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field", fieldValue, maximumValue), "id", "Id", FirstError);
														FirstError = false;
													}
												}
											}
											break;
										// The same range pattern is repeated for sc_retcred, the
										// last column in KeyFieldMask.
										case "sc_retcred":
											if ( DoCheckRule(HealthCheckerRuleTypes.RuleFieldBelowMinimumValue) )
											{
												if ( TableDataReader.IsDBNull(KeyValue.Key) == false )
												{
													Decimal fieldValue = TableDataReader.GetDecimalSafe(KeyValue.Key);
													Decimal minimumValue = -9;
													if ( fieldValue != 0M && TableDataReader.FieldValueIsLess<Decimal>(KeyValue.Key, minimumValue) )
													{
														HealthCheckerFeedback.LogTableError("sprfls", TableDataReader, String.Format("Field 'sprfls.sc_retcred' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field", fieldValue, minimumValue), "id", "Id", FirstError);
														FirstError = false;
													}
												}
											}
											if ( DoCheckRule(HealthCheckerRuleTypes.RuleFieldAboveMaximumValue) )
											{
												if ( TableDataReader.IsDBNull(KeyValue.Key) == false )
												{
													Decimal fieldValue = TableDataReader.GetDecimalSafe(KeyValue.Key);
													Decimal maximumValue = 99;
													if ( fieldValue != 0M && TableDataReader.FieldValueIsGreater<Decimal>(KeyValue.Key, maximumValue) )
													{
														HealthCheckerFeedback.LogTableError("sprfls", TableDataReader, String.Format("Field 'sprfls.sc_retcred' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field", fieldValue, maximumValue), "id", "Id", FirstError);
														FirstError = false;
													}
												}
											}
											break;
									}
								}
							}
						}
						// Closing here releases the scan reader before the duplicate and orphan
						// queries run.
						TableDataReader.Close();
						TableDataReader = null;
					}
					// The end time is logged even when the reader was null, so it stays paired
					// with the start label above.
					HealthCheckerFeedback.LogEndTime("DHC.Table.sprfls,Summary,Invalid values");
				}
				// Duplicates are checked only when this rule is on, and the inner test also skips
				// them after a cancel or in a pre-migration check; the timing labels are logged
				// either way.
				if (DoCheckRule(HealthCheckerRuleTypes.RuleDuplicatePrimaryKeyValues))
				{
					HealthCheckerFeedback.LogStartTime("DHC.Table.sprfls,Summary,Duplicates");
					if ( HealthCheckerFeedback.Result.ProcessCancelled == false && IsPreMigrationHealthCheck == false )
					{
						if ( FieldNames.Contains("id") )
						{
							HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
							// Each returned row is one id value that occurs more than once, along
							// with its count, so three rows sharing id 7 produce a single report.
							SqlDataReader TableDataReader = Database.GetDataReader("SELECT [id], count(*) FROM [sprfls] GROUP BY [id] HAVING count(*) > 1", "sprfls");
							if ( TableDataReader != null )
							{
								iRecord = 0;
								while ( TableDataReader.Read() )
								{
									// iRecord == 0 is true for the first duplicate and after every
									// further 100,000, so rows 0, 100000, 200000 and so on pass
									// true as the logger's first flag.
									HealthCheckerFeedback.LogTableError("sprfls", TableDataReader, "Duplicate values '" + TableDataReader.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", iRecord == 0);
									iRecord += 1;
									if ( iRecord == 100000 )
										iRecord = 0;
								}
								TableDataReader.Close();
								TableDataReader = null;
							}
						}
					}
					HealthCheckerFeedback.LogEndTime("DHC.Table.sprfls,Summary,Duplicates");
				}
				// Each orphan check also needs its child columns in sprfls and its parent column
				// in the other table's column list; a missing parent column still logs the start
				// and end times.
				if(DoCheckRule(HealthCheckerRuleTypes.RuleReferentialIntegrity))
				{
					if(HealthCheckerFeedback.Result.ProcessCancelled == false && FieldNames.Contains("sc_currncy") )
					{
						HealthCheckerFeedback.LogStartTime("DHC.Table.sprfls,zxchg,Orphans");
						HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
						SqlDataReader TableDataReader;
						String[] ForeignFields = Database.GetAllFieldNames("zxchg", "sprfls");
						if(ForeignFields.Contains("xc_curr"))
						{
							// The left join keeps sprfls rows with no zxchg row whose xc_curr
							// equals sc_currncy. A blank sc_currncy is excluded, and a null
							// sc_currncy also fails the <> '' test, so only non-empty unmatched
							// codes are reported.
							TableDataReader = Database.GetDataReader("SELECT child.* FROM [sprfls] child LEFT OUTER JOIN [zxchg] parent on child.[sc_currncy] = parent.[xc_curr] where parent.[xc_curr] is null and (child.[sc_currncy] <> '') ", "sprfls");
							if ( TableDataReader != null )
							{
								iRecord = 0;
								while (TableDataReader.Read())
								{
									HealthCheckerFeedback.LogTableError("sprfls", TableDataReader, "Referential integrity issue. No matching record can be found in 'zxchg' for foreign key '" + TableDataReader["sc_currncy"].ToKeyDisplayText() + "'", "id", "Id", iRecord == 0);
									iRecord += 1;
									if (iRecord == 100000)
										iRecord = 0;
								}
								TableDataReader.Close();
								TableDataReader = null;
							}
						}
						HealthCheckerFeedback.LogEndTime("DHC.Table.sprfls,zxchg,Orphans");
					}
					// This check needs both sc_account and sc_code to exist, although the parent
					// match uses only sn_account.
					if(HealthCheckerFeedback.Result.ProcessCancelled == false && FieldNames.Contains("sc_account") && FieldNames.Contains("sc_code") )
					{
						HealthCheckerFeedback.LogStartTime("DHC.Table.sprfls,sname,Orphans");
						HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
						SqlDataReader TableDataReader;
						String[] ForeignFields = Database.GetAllFieldNames("sname", "sprfls");
						if(ForeignFields.Contains("sn_account"))
						{
							// Both the join and the WHERE clause require sc_code to be empty,
							// which reduces the OR to sc_account <> ''. So only rows with an empty
							// sc_code and a non-empty sc_account missing from sname.sn_account are
							// reported; a row with sc_code 'X' is never returned.
							TableDataReader = Database.GetDataReader("SELECT child.* FROM [sprfls] child LEFT OUTER JOIN [sname] parent on child.[sc_account] = parent.[sn_account] and child.[sc_code] = '' where parent.[sn_account] is null and (child.[sc_account] <> '' or child.[sc_code] <> '') and (child.[sc_code] = '')", "sprfls");
							if ( TableDataReader != null )
							{
								// iRecord restarts at 0 for each orphan query, so the first orphan
								// of each query is logged with the first flag.
								iRecord = 0;
								while (TableDataReader.Read())
								{
									HealthCheckerFeedback.LogTableError("sprfls", TableDataReader, "Referential integrity issue. No matching record can be found in 'sname' for foreign key '" + TableDataReader["sc_account"].ToKeyDisplayText() + "|" + TableDataReader["sc_code"].ToKeyDisplayText() + "'", "id", "Id", iRecord == 0);
									iRecord += 1;
									if (iRecord == 100000)
										iRecord = 0;
								}
								TableDataReader.Close();
								TableDataReader = null;
							}
						}
						HealthCheckerFeedback.LogEndTime("DHC.Table.sprfls,sname,Orphans");
					}
					HealthCheckerFeedback.LogEndTime("DHC.Table.sprfls,Orphans");
				}
			}
			// Closes the phase opened by LogPhaseStart, after the scan, duplicate and orphan
			// stages have run or been skipped.
			HealthCheckerFeedback.LogPhaseEnd();
		}
    }
}
