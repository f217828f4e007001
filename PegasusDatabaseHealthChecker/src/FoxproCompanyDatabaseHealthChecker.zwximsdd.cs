/*
 * Validates the zwximsdd table in three passes and reports each finding through
 * HealthCheckerFeedback as a table error or warning. First it builds lists of columns from the
 * rules DoCheckRule enables and the columns the table actually has. One reader then walks every
 * row to test whether numbers can be read, dates are very old, required values are empty and
 * numbers are in range. A grouped query reports repeated id values, and a left join against
 * zwximsdh reports rows whose non-zero zsd_parent has no parent id. Passes are timed with
 * LogStartTime and LogEndTime keys, and the whole run sits between LogPhaseStart and LogPhaseEnd.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Data;
using System.Data.SqlTypes;
using System.Linq;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;
using System.Data.OleDb;
using System.Data.Odbc;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    internal partial class FoxproCompanyDatabaseHealthChecker : CoreHealthChecker
    {
		/// <summary>
		/// Takes no arguments and returns nothing. Every result is a side effect on
		/// HealthCheckerFeedback, and the method relies on class members such as Database,
		/// DoCheckRule, IsPreMigrationHealthCheck and VariantBlankDate.
		/// </summary>
		private void ValidateTable_zwximsdd()
		{
			// Opens the reporting phase. The LogPhaseEnd call at the bottom closes it whether or
			// not the table exists, so any early exit added inside must still reach that call.
			HealthCheckerFeedback.LogPhaseStart("Table zwximsdd", "zwximsdd", "PWX Order Detail");
			// Check if table exists
			if (Database.DoesTableExist("zwximsdd"))
			{
				// Get all column names in zwximsdd.
				var columnNames = Database.GetAllFieldNames("zwximsdd");

				// Check for invalid values first. First, create a list of fields to include in the SQL code, then
				// iterate over the records and check each one. This is based on the new rule checking methods.
				List<string> numericFieldsToCheck = new List<string>();
				// This list holds column names rather than ordinals because the row scan reads
				// these columns through the name indexer inside a try block. A column is listed
				// only when the rule is on and GetAllFieldNames returned it, so a table without
				// one of these columns simply skips that column.
				if (DoCheckRule(HealthCheckerRuleTypes.InvalidNumericValues)  && columnNames.Contains("id"))
					numericFieldsToCheck.Add("id");
				if (DoCheckRule(HealthCheckerRuleTypes.InvalidNumericValues)  && columnNames.Contains("zsd_parent"))
					numericFieldsToCheck.Add("zsd_parent");
				if (DoCheckRule(HealthCheckerRuleTypes.InvalidNumericValues)  && columnNames.Contains("zsd_quan"))
					numericFieldsToCheck.Add("zsd_quan");
				if (DoCheckRule(HealthCheckerRuleTypes.InvalidNumericValues)  && columnNames.Contains("zsd_qtdps"))
					numericFieldsToCheck.Add("zsd_qtdps");
				if (DoCheckRule(HealthCheckerRuleTypes.InvalidNumericValues)  && columnNames.Contains("zsd_price"))
					numericFieldsToCheck.Add("zsd_price");
				if (DoCheckRule(HealthCheckerRuleTypes.InvalidNumericValues)  && columnNames.Contains("zsd_prdps"))
					numericFieldsToCheck.Add("zsd_prdps");
				if (DoCheckRule(HealthCheckerRuleTypes.InvalidNumericValues)  && columnNames.Contains("zsd_excvat"))
					numericFieldsToCheck.Add("zsd_excvat");
				if (DoCheckRule(HealthCheckerRuleTypes.InvalidNumericValues)  && columnNames.Contains("zsd_valdps"))
					numericFieldsToCheck.Add("zsd_valdps");
				if (DoCheckRule(HealthCheckerRuleTypes.InvalidNumericValues)  && columnNames.Contains("zsd_factor"))
					numericFieldsToCheck.Add("zsd_factor");

				// Date fields to check (the SQL code processing the date fields requires a particular syntax making a list necessary).
				List<KeyValuePair<int, string>> dateFieldsToCheck = new List<KeyValuePair<int, string>>();
				// Only these three columns are screened for very old dates. Each entry pairs the
				// reader ordinal with the name, because IsDBNull and GetDateTime take ordinals
				// while the messages need the field name.
				if (DoCheckRule(HealthCheckerRuleTypes.DateRuleMinValue) && columnNames.Contains("datecreated"))
					dateFieldsToCheck.Add(new KeyValuePair<int, string>(columnNames.GetArrayIndex("datecreated") + 1, "datecreated"));
				if (DoCheckRule(HealthCheckerRuleTypes.DateRuleMinValue) && columnNames.Contains("datemodified"))
					dateFieldsToCheck.Add(new KeyValuePair<int, string>(columnNames.GetArrayIndex("datemodified") + 1, "datemodified"));
				if (DoCheckRule(HealthCheckerRuleTypes.DateRuleMinValue) && columnNames.Contains("sq_crdate"))
					dateFieldsToCheck.Add(new KeyValuePair<int, string>(columnNames.GetArrayIndex("sq_crdate") + 1, "sq_crdate"));

				// Rule checking fields. The key value in the list is the column
				// index (1 based for reading data in the SQL below).
				List<KeyValuePair<int, string>> fieldsToCheck = new List<KeyValuePair<int, string>>();
				// Unlike the two lists above, this one is built without consulting DoCheckRule;
				// each case in the switch tests its own rule, so a listed column may end up
				// unchecked. The ordinal is the GetAllFieldNames index plus one because the SELECT
				// below puts recno first: a column at index 0 is read at ordinal 1, and one at
				// index 4 at ordinal 5.
				if (columnNames.Contains("id"))
					fieldsToCheck.Add(new KeyValuePair<int, string>(columnNames.GetArrayIndex("id") + 1, "id"));
				if (columnNames.Contains("datecreated"))
					fieldsToCheck.Add(new KeyValuePair<int, string>(columnNames.GetArrayIndex("datecreated") + 1, "datecreated"));
				if (columnNames.Contains("datemodified"))
					fieldsToCheck.Add(new KeyValuePair<int, string>(columnNames.GetArrayIndex("datemodified") + 1, "datemodified"));
				if (columnNames.Contains("state"))
					fieldsToCheck.Add(new KeyValuePair<int, string>(columnNames.GetArrayIndex("state") + 1, "state"));
				if (columnNames.Contains("zsd_quan"))
					fieldsToCheck.Add(new KeyValuePair<int, string>(columnNames.GetArrayIndex("zsd_quan") + 1, "zsd_quan"));
				if (columnNames.Contains("zsd_qtdps"))
					fieldsToCheck.Add(new KeyValuePair<int, string>(columnNames.GetArrayIndex("zsd_qtdps") + 1, "zsd_qtdps"));
				if (columnNames.Contains("zsd_price"))
					fieldsToCheck.Add(new KeyValuePair<int, string>(columnNames.GetArrayIndex("zsd_price") + 1, "zsd_price"));
				if (columnNames.Contains("zsd_prdps"))
					fieldsToCheck.Add(new KeyValuePair<int, string>(columnNames.GetArrayIndex("zsd_prdps") + 1, "zsd_prdps"));
				if (columnNames.Contains("zsd_excvat"))
					fieldsToCheck.Add(new KeyValuePair<int, string>(columnNames.GetArrayIndex("zsd_excvat") + 1, "zsd_excvat"));
				if (columnNames.Contains("zsd_valdps"))
					fieldsToCheck.Add(new KeyValuePair<int, string>(columnNames.GetArrayIndex("zsd_valdps") + 1, "zsd_valdps"));
				if (columnNames.Contains("zsd_factor"))
					fieldsToCheck.Add(new KeyValuePair<int, string>(columnNames.GetArrayIndex("zsd_factor") + 1, "zsd_factor"));

				// If there's something in the lists then we need to read the table to find the errors.
				if (numericFieldsToCheck.Count > 0 || dateFieldsToCheck.Count > 0 || fieldsToCheck.Count > 0)
				{
					// The row scan runs only when at least one list is non-empty. Because
					// fieldsToCheck gets an entry for every matching column regardless of rules,
					// any table that has one of those columns is always scanned.
					HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
					HealthCheckerFeedback.LogStartTime("DHC.Table.zwximsdd,Summary,Invalid values");
					// RecNo() adds the physical record number at ordinal 0, ahead of the table
					// columns, which is why all the ordinals above are shifted by one. If the
					// reader comes back null the scan is skipped, but the end time below is still
					// logged.
					OleDbDataReader oleDbDataReader = Database.GetDataReader("SELECT RecNo() as recno, * FROM zwximsdd", "zwximsdd");
					if (oleDbDataReader != null)
					{
						// Checking batch processing
						int recSetRecordCount = 0;
						// These two counters only drive progress messages. They do not limit or
						// split the read.
						int recBatchCount = 0;

						// This flag is passed to the logging calls in the row scan. It starts true
						// and is cleared after the first message that receives it, so later calls
						// that pass this variable get false for the rest of the scan, not just the
						// rest of the row.
						bool bIsFirstFormatError = true;
						// Holds the string form of each numeric value only to force the provider
						// to convert it. The text itself is not inspected afterwards.
						string badContents = string.Empty;
						// Cancellation is checked before each row, so a cancelled run stops
						// between rows and falls through to Close and LogEndTime.
						while (!HealthCheckerFeedback.Result.ProcessCancelled && oleDbDataReader.Read())
						{
							// Store the list of failed fields so that we don't check dates and other fields and produce
							// unnecessary confusing messages to users.
							List<string> failedFields = new List<string>();

							// Check the numeric fields first.
							foreach (var fieldType in numericFieldsToCheck)
							{
								// Reading the value through the name indexer and ToString is the
								// check itself. A stored number too large for the provider's
								// Decimal conversion throws here rather than later in the range
								// checks.
								try
								{
									// This line with the potential exceptions (values too large or small) are what we aim to do here, this is the minimum requirement.
									badContents = oleDbDataReader[fieldType].ToString();
								}
								catch (InvalidOperationException ioex)
								{
									// The prefix of the provider's message selects a plainer
									// explanation for decimal overflow. Any other
									// InvalidOperationException is reported with its raw message.
									if (ioex.Message.StartsWith("The provider could not determine the Decimal value"))
										HealthCheckerFeedback.LogTableError("zwximsdd", oleDbDataReader, "Cannot read value from 'zwximsdd." + fieldType + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Unique ID", bIsFirstFormatError);
									else
										HealthCheckerFeedback.LogTableError("zwximsdd", oleDbDataReader, "Cannot read value from 'zwximsdd." + fieldType + "'. Reason: " + ioex.Message + ".", "id", "Unique ID", bIsFirstFormatError);

									// Recording the field makes the switch below skip it for this
									// row, so an unreadable zsd_price is reported once rather than
									// again as a range failure. The list is created fresh for each
									// row.
									failedFields.Add(fieldType);
									bIsFirstFormatError = false;
								}
								catch (Exception ex)
								{
									HealthCheckerFeedback.LogTableError("zwximsdd", oleDbDataReader, "Cannot read value from 'zwximsdd." + fieldType + "'. Reason: " + ex.Message + ".", "id", "Unique ID", bIsFirstFormatError);
									bIsFirstFormatError = false;
								}

								recSetRecordCount++;
								// The counter goes up once per numeric field read. Every 100000
								// increments it wraps to zero and logs the next batch number; for
								// example, the 200000th increment logs batch 2.
								if (recSetRecordCount == 100000)
								{
									recBatchCount++;
									HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", recBatchCount));
									recSetRecordCount = 0;			// Reset the counter for the next set
								}
							}
							// Go through the date fields next.
							foreach (var fieldType in dateFieldsToCheck)
							{
								// A date is flagged only when it is non-null and its year is
								// before 1899. Years below 1753 are errors and years from 1753 to
								// 1898 are warnings. For example, 01/05/1700 logs an error,
								// 01/05/1850 logs a warning and 01/01/1899 logs nothing.
								if (!(oleDbDataReader.IsDBNull(fieldType.Key)) && (oleDbDataReader.GetDateTime(fieldType.Key).Year < 1899))
								{
									DateTime dt = oleDbDataReader.GetDateTime(fieldType.Key);
									if (dt.Year < 1753)
										HealthCheckerFeedback.LogTableError("zwximsdd", oleDbDataReader, "Invalid date '" + dt.ToString("dd/MM/yyyy") + "' in field '" + fieldType.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
									else
										HealthCheckerFeedback.LogTableWarning("zwximsdd", oleDbDataReader, "Suspect date '" + dt.ToString("dd/MM/yyyy") + "' in field '" + fieldType.Value + "'. Very old date encountered.", "id", "Unique ID", true);

								}
							}

							// See if this is a posted order or invoice here, it may need warnings instead of errors so the tidy up programs can run.
							bool bWarningOnly = columnNames.Contains("state") && (oleDbDataReader["state"].ToString() == "2");

							// Now for the rest of the fields we check.
							foreach (var fieldType in fieldsToCheck)
							{
								// Fields that already failed the numeric read are skipped here, so
								// the checks in the switch only ever see values that could be
								// converted.
								if (!(failedFields.Contains(fieldType.Value)))
								{
									// Each case first asks DoCheckRule for its own rule, so
									// turning a rule off silences that case even though the column
									// is in the list.
									switch (fieldType.Value)
									{
										// Check every record for a null value if rule set to check nulls.
										case "id":
											if (DoCheckRule(HealthCheckerRuleTypes.NullFieldValues))
											{
												// An id counts as empty when it is null or, outside
												// a pre-migration check, when it reads as zero.
												// During a pre-migration run a zero id passes.
												if ((oleDbDataReader.IsDBNull(fieldType.Key)) || (oleDbDataReader.GetDecimalSafe(fieldType.Key) == 0.0M && !IsPreMigrationHealthCheck))
												{
													// bWarningOnly is true when the state column exists
													// and its text is "2". It turns only these
													// empty-value messages for id, datecreated,
													// datemodified and state into warnings; the range
													// failures further down are logged as errors
													// whatever the state.
													if (bWarningOnly) 
														HealthCheckerFeedback.LogTableWarning("zwximsdd", oleDbDataReader, "Field 'zwximsdd.id' value is empty but should have a value", "id", "Unique ID", bIsFirstFormatError);
													else 
														HealthCheckerFeedback.LogTableError("zwximsdd", oleDbDataReader, "Field 'zwximsdd.id' value is empty but should have a value", "id", "Unique ID", bIsFirstFormatError);

													bIsFirstFormatError = false;
												}
											}
											break;
										case "datecreated":
											if (DoCheckRule(HealthCheckerRuleTypes.NullFieldValues))
											{
												// A date counts as empty when it is null or equals
												// VariantBlankDate. The same test is repeated for
												// datemodified below.
												if ((oleDbDataReader.IsDBNull(fieldType.Key)) || (oleDbDataReader.GetDateTime(fieldType.Key) == VariantBlankDate))
												{
													if (bWarningOnly) 
														HealthCheckerFeedback.LogTableWarning("zwximsdd", oleDbDataReader, "Field 'zwximsdd.datecreated' value is empty but should have a value", "id", "Unique ID", bIsFirstFormatError);
													else 
														HealthCheckerFeedback.LogTableError("zwximsdd", oleDbDataReader, "Field 'zwximsdd.datecreated' value is empty but should have a value", "id", "Unique ID", bIsFirstFormatError);

													bIsFirstFormatError = false;
												}
											}
											break;
										case "datemodified":
											if (DoCheckRule(HealthCheckerRuleTypes.NullFieldValues))
											{
												if ((oleDbDataReader.IsDBNull(fieldType.Key)) || (oleDbDataReader.GetDateTime(fieldType.Key) == VariantBlankDate))
												{
													if (bWarningOnly) 
														HealthCheckerFeedback.LogTableWarning("zwximsdd", oleDbDataReader, "Field 'zwximsdd.datemodified' value is empty but should have a value", "id", "Unique ID", bIsFirstFormatError);
													else 
														HealthCheckerFeedback.LogTableError("zwximsdd", oleDbDataReader, "Field 'zwximsdd.datemodified' value is empty but should have a value", "id", "Unique ID", bIsFirstFormatError);

													bIsFirstFormatError = false;
												}
											}
											break;
										case "state":
											if (DoCheckRule(HealthCheckerRuleTypes.NullFieldValues))
											{
												// A state counts as empty when it is null or reads
												// as zero through GetInt16Safe.
												if ((oleDbDataReader.IsDBNull(fieldType.Key)) || (oleDbDataReader.GetInt16Safe(fieldType.Key) == 0))
												{
													if (bWarningOnly) 
														HealthCheckerFeedback.LogTableWarning("zwximsdd", oleDbDataReader, "Field 'zwximsdd.state' value is empty but should have a value", "id", "Unique ID", bIsFirstFormatError);
													else 
														HealthCheckerFeedback.LogTableError("zwximsdd", oleDbDataReader, "Field 'zwximsdd.state' value is empty but should have a value", "id", "Unique ID", bIsFirstFormatError);

													bIsFirstFormatError = false;
												}
											}
											break;
										case "zsd_quan":
											if (DoCheckRule(HealthCheckerRuleTypes.NumericRuleMinValue))
											{
												if (!(oleDbDataReader.IsDBNull(fieldType.Key)))
												{
													// GetDecimalSafe supplies the value for the zero
													// test and for the message, while FieldValueIsLess
													// does the comparison on the ordinal. Zero is exempt
													// from both bounds: a zsd_quan of 0 never reports,
													// while -100000000 reports as below -99999999 and
													// 1000000000 reports as above 999999999.
													var fieldValue = oleDbDataReader.GetDecimalSafe(fieldType.Key);
													var minAllowedValue = new decimal(-99999999);
													if ((fieldValue != 0.0M) && oleDbDataReader.FieldValueIsLess(fieldType.Key, minAllowedValue))
													{
														// Each bound appears twice, once in the decimal and
														// once in the message text. Changing one without the
														// other makes the report disagree with the test.
														HealthCheckerFeedback.LogTableError("zwximsdd", oleDbDataReader, string.Format("Field 'zwximsdd.zsd_quan' value '{0}' is less than the allowed minimum value '-99999999' that should be stored in the database field", fieldValue), "id", "Unique ID", bIsFirstFormatError);
														bIsFirstFormatError = false;
													}
												}
											}

											if (DoCheckRule(HealthCheckerRuleTypes.NumericRuleMaxValue))
											{
												if (!(oleDbDataReader.IsDBNull(fieldType.Key)))
												{
													var fieldValue = oleDbDataReader.GetDecimalSafe(fieldType.Key);
													var maxAllowedValue = new decimal(999999999);
													if ((fieldValue != 0.0M) && oleDbDataReader.FieldValueIsGreater(fieldType.Key, maxAllowedValue))
													{
														HealthCheckerFeedback.LogTableError("zwximsdd", oleDbDataReader, string.Format("Field 'zwximsdd.zsd_quan' value '{0}' is greater than the allowed maximum value '999999999' that should be stored in the database field", fieldValue), "id", "Unique ID", bIsFirstFormatError);
														bIsFirstFormatError = false;
													}
												}
											}
											break;
										case "zsd_qtdps":
											if (DoCheckRule(HealthCheckerRuleTypes.NumericRuleMinValue))
											{
												if (!(oleDbDataReader.IsDBNull(fieldType.Key)))
												{
													var fieldValue = oleDbDataReader.GetDecimalSafe(fieldType.Key);
													var minAllowedValue = new decimal(0);
													// zsd_qtdps allows 0 to 9. A value of -1 is logged
													// as below the minimum and 10 as above the maximum,
													// while 0 is skipped by the zero test before either
													// comparison.
													if ((fieldValue != 0.0M) && oleDbDataReader.FieldValueIsLess(fieldType.Key, minAllowedValue))
													{
														HealthCheckerFeedback.LogTableError("zwximsdd", oleDbDataReader, string.Format("Field 'zwximsdd.zsd_qtdps' value '{0}' is less than the allowed minimum value '0' that should be stored in the database field", fieldValue), "id", "Unique ID", bIsFirstFormatError);
														bIsFirstFormatError = false;
													}
												}
											}

											if (DoCheckRule(HealthCheckerRuleTypes.NumericRuleMaxValue))
											{
												if (!(oleDbDataReader.IsDBNull(fieldType.Key)))
												{
													var fieldValue = oleDbDataReader.GetDecimalSafe(fieldType.Key);
													var maxAllowedValue = new decimal(9);
													if ((fieldValue != 0.0M) && oleDbDataReader.FieldValueIsGreater(fieldType.Key, maxAllowedValue))
													{
														HealthCheckerFeedback.LogTableError("zwximsdd", oleDbDataReader, string.Format("Field 'zwximsdd.zsd_qtdps' value '{0}' is greater than the allowed maximum value '9' that should be stored in the database field", fieldValue), "id", "Unique ID", bIsFirstFormatError);
														bIsFirstFormatError = false;
													}
												}
											}
											break;
										case "zsd_price":
											if (DoCheckRule(HealthCheckerRuleTypes.NumericRuleMinValue))
											{
												if (!(oleDbDataReader.IsDBNull(fieldType.Key)))
												{
													var fieldValue = oleDbDataReader.GetDecimalSafe(fieldType.Key);
													// zsd_price allows -999999999 to 9999999999, a wider
													// range on the positive side.
													var minAllowedValue = new decimal(-999999999);
													if ((fieldValue != 0.0M) && oleDbDataReader.FieldValueIsLess(fieldType.Key, minAllowedValue))
													{
														HealthCheckerFeedback.LogTableError("zwximsdd", oleDbDataReader, string.Format("Field 'zwximsdd.zsd_price' value '{0}' is less than the allowed minimum value '-999999999' that should be stored in the database field", fieldValue), "id", "Unique ID", bIsFirstFormatError);
														bIsFirstFormatError = false;
													}
												}
											}

											if (DoCheckRule(HealthCheckerRuleTypes.NumericRuleMaxValue))
											{
												if (!(oleDbDataReader.IsDBNull(fieldType.Key)))
												{
													var fieldValue = oleDbDataReader.GetDecimalSafe(fieldType.Key);
													// 9999999999 does not fit in an int, so this call
													// uses the long overload of the decimal constructor.
													var maxAllowedValue = new decimal(9999999999);
													if ((fieldValue != 0.0M) && oleDbDataReader.FieldValueIsGreater(fieldType.Key, maxAllowedValue))
													{
														HealthCheckerFeedback.LogTableError("zwximsdd", oleDbDataReader, string.Format("Field 'zwximsdd.zsd_price' value '{0}' is greater than the allowed maximum value '9999999999' that should be stored in the database field", fieldValue), "id", "Unique ID", bIsFirstFormatError);
														bIsFirstFormatError = false;
													}
												}
											}
											break;
										case "zsd_prdps":
											if (DoCheckRule(HealthCheckerRuleTypes.NumericRuleMinValue))
											{
												if (!(oleDbDataReader.IsDBNull(fieldType.Key)))
												{
													var fieldValue = oleDbDataReader.GetDecimalSafe(fieldType.Key);
													// This is the same 0 to 9 window as zsd_qtdps: a
													// value of 2 passes and 12 is reported as above '9'.
													var minAllowedValue = new decimal(0);
													if ((fieldValue != 0.0M) && oleDbDataReader.FieldValueIsLess(fieldType.Key, minAllowedValue))
													{
														HealthCheckerFeedback.LogTableError("zwximsdd", oleDbDataReader, string.Format("Field 'zwximsdd.zsd_prdps' value '{0}' is less than the allowed minimum value '0' that should be stored in the database field", fieldValue), "id", "Unique ID", bIsFirstFormatError);
														bIsFirstFormatError = false;
													}
												}
											}

											if (DoCheckRule(HealthCheckerRuleTypes.NumericRuleMaxValue))
											{
												if (!(oleDbDataReader.IsDBNull(fieldType.Key)))
												{
													var fieldValue = oleDbDataReader.GetDecimalSafe(fieldType.Key);
													var maxAllowedValue = new decimal(9);
													if ((fieldValue != 0.0M) && oleDbDataReader.FieldValueIsGreater(fieldType.Key, maxAllowedValue))
													{
														HealthCheckerFeedback.LogTableError("zwximsdd", oleDbDataReader, string.Format("Field 'zwximsdd.zsd_prdps' value '{0}' is greater than the allowed maximum value '9' that should be stored in the database field", fieldValue), "id", "Unique ID", bIsFirstFormatError);
														bIsFirstFormatError = false;
													}
												}
											}
											break;
										case "zsd_excvat":
											if (DoCheckRule(HealthCheckerRuleTypes.NumericRuleMinValue))
											{
												if (!(oleDbDataReader.IsDBNull(fieldType.Key)))
												{
													var fieldValue = oleDbDataReader.GetDecimalSafe(fieldType.Key);
													// This is the same -999999999 to 9999999999 window
													// as zsd_price, including the long-valued maximum.
													var minAllowedValue = new decimal(-999999999);
													if ((fieldValue != 0.0M) && oleDbDataReader.FieldValueIsLess(fieldType.Key, minAllowedValue))
													{
														HealthCheckerFeedback.LogTableError("zwximsdd", oleDbDataReader, string.Format("Field 'zwximsdd.zsd_excvat' value '{0}' is less than the allowed minimum value '-999999999' that should be stored in the database field", fieldValue), "id", "Unique ID", bIsFirstFormatError);
														bIsFirstFormatError = false;
													}
												}
											}

											if (DoCheckRule(HealthCheckerRuleTypes.NumericRuleMaxValue))
											{
												if (!(oleDbDataReader.IsDBNull(fieldType.Key)))
												{
													var fieldValue = oleDbDataReader.GetDecimalSafe(fieldType.Key);
													var maxAllowedValue = new decimal(9999999999);
													if ((fieldValue != 0.0M) && oleDbDataReader.FieldValueIsGreater(fieldType.Key, maxAllowedValue))
													{
														HealthCheckerFeedback.LogTableError("zwximsdd", oleDbDataReader, string.Format("Field 'zwximsdd.zsd_excvat' value '{0}' is greater than the allowed maximum value '9999999999' that should be stored in the database field", fieldValue), "id", "Unique ID", bIsFirstFormatError);
														bIsFirstFormatError = false;
													}
												}
											}
											break;
										case "zsd_valdps":
											if (DoCheckRule(HealthCheckerRuleTypes.NumericRuleMinValue))
											{
												if (!(oleDbDataReader.IsDBNull(fieldType.Key)))
												{
													var fieldValue = oleDbDataReader.GetDecimalSafe(fieldType.Key);
													// zsd_valdps also uses the 0 to 9 window, so 9
													// passes and 9.5 is reported as above '9'.
													var minAllowedValue = new decimal(0);
													if ((fieldValue != 0.0M) && oleDbDataReader.FieldValueIsLess(fieldType.Key, minAllowedValue))
													{
														HealthCheckerFeedback.LogTableError("zwximsdd", oleDbDataReader, string.Format("Field 'zwximsdd.zsd_valdps' value '{0}' is less than the allowed minimum value '0' that should be stored in the database field", fieldValue), "id", "Unique ID", bIsFirstFormatError);
														bIsFirstFormatError = false;
													}
												}
											}

											if (DoCheckRule(HealthCheckerRuleTypes.NumericRuleMaxValue))
											{
												if (!(oleDbDataReader.IsDBNull(fieldType.Key)))
												{
													var fieldValue = oleDbDataReader.GetDecimalSafe(fieldType.Key);
													var maxAllowedValue = new decimal(9);
													if ((fieldValue != 0.0M) && oleDbDataReader.FieldValueIsGreater(fieldType.Key, maxAllowedValue))
													{
														HealthCheckerFeedback.LogTableError("zwximsdd", oleDbDataReader, string.Format("Field 'zwximsdd.zsd_valdps' value '{0}' is greater than the allowed maximum value '9' that should be stored in the database field", fieldValue), "id", "Unique ID", bIsFirstFormatError);
														bIsFirstFormatError = false;
													}
												}
											}
											break;
										case "zsd_factor":
											if (DoCheckRule(HealthCheckerRuleTypes.NumericRuleMinValue))
											{
												if (!(oleDbDataReader.IsDBNull(fieldType.Key)))
												{
													var fieldValue = oleDbDataReader.GetDecimalSafe(fieldType.Key);
													// zsd_factor allows -99999 to 999999. For example,
													// -100000 fails the minimum and 1000000 fails the
													// maximum.
													var minAllowedValue = new decimal(-99999);
													if ((fieldValue != 0.0M) && oleDbDataReader.FieldValueIsLess(fieldType.Key, minAllowedValue))
													{
														HealthCheckerFeedback.LogTableError("zwximsdd", oleDbDataReader, string.Format("Field 'zwximsdd.zsd_factor' value '{0}' is less than the allowed minimum value '-99999' that should be stored in the database field", fieldValue), "id", "Unique ID", bIsFirstFormatError);
														bIsFirstFormatError = false;
													}
												}
											}

											if (DoCheckRule(HealthCheckerRuleTypes.NumericRuleMaxValue))
											{
												if (!(oleDbDataReader.IsDBNull(fieldType.Key)))
												{
													var fieldValue = oleDbDataReader.GetDecimalSafe(fieldType.Key);
													var maxAllowedValue = new decimal(999999);
													if ((fieldValue != 0.0M) && oleDbDataReader.FieldValueIsGreater(fieldType.Key, maxAllowedValue))
													{
														HealthCheckerFeedback.LogTableError("zwximsdd", oleDbDataReader, string.Format("Field 'zwximsdd.zsd_factor' value '{0}' is greater than the allowed maximum value '999999' that should be stored in the database field", fieldValue), "id", "Unique ID", bIsFirstFormatError);
														bIsFirstFormatError = false;
													}
												}
											}
											break;
									}
								}
							}
						}
						// Closes the row-scan reader before the duplicate and orphan passes open
						// readers of their own.
						oleDbDataReader.Close();
						oleDbDataReader = null;
					}
					// Pairs with the start time logged under the same key. It is logged even when
					// the reader came back null.
					HealthCheckerFeedback.LogEndTime("DHC.Table.zwximsdd,Summary,Invalid values");
				}

				// Check Duplicates. Only returns results if duplicates are found.
				if (DoCheckRule(HealthCheckerRuleTypes.Duplicates))
				{
					// The Duplicates timing is logged whenever the rule is on, even when the query
					// is skipped because of cancellation, a pre-migration run or a missing id
					// column.
					HealthCheckerFeedback.LogStartTime("DHC.Table.zwximsdd,Summary,Duplicates");
					if (!(HealthCheckerFeedback.Result.ProcessCancelled) && !(IsPreMigrationHealthCheck) && columnNames.Contains("id"))
					{
						HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
						// Only ids that occur more than once come back, one row per repeated
						// value, so an id stored three times yields a single message.
						OleDbDataReader oleDbDataReader = Database.GetDataReader("SELECT id, count(*) FROM zwximsdd GROUP BY id HAVING count(*) > 1", "zwximsdd");
						if (oleDbDataReader != null)
						{
							// This int counter decides the flag passed on: it is true when the
							// counter is 0. That happens for the 1st message and again after every
							// 100000, so the 1st, 100001st and 200001st duplicates get true.
							var bIsFirstFormatError = 0;
							while (oleDbDataReader.Read())
							{
								HealthCheckerFeedback.LogTableError("zwximsdd", oleDbDataReader, "Duplicate values '" + oleDbDataReader.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Unique ID", (bIsFirstFormatError == 0));
								bIsFirstFormatError++;
								// Reset back to zero and IsFormatError only true for every 100,000 errors. 
								if (bIsFirstFormatError == 100000)
									bIsFirstFormatError = 0;
							}
							oleDbDataReader.Close();
							oleDbDataReader = null;
						}
					}
					HealthCheckerFeedback.LogEndTime("DHC.Table.zwximsdd,Summary,Duplicates");
				}

				// Check Orphans. Non-zero child links without a parent record are returned in the results.
				if (DoCheckRule(HealthCheckerRuleTypes.ZeroOrOrphanKeyValue))
				{
					// The orphan check needs zsd_parent on this table and, below, id on zwximsdh.
					// If either is missing, no query runs.
					if (!(HealthCheckerFeedback.Result.ProcessCancelled) && columnNames.Contains("zsd_parent"))
					{
						HealthCheckerFeedback.LogStartTime("DHC.Table.zwximsdd,zwximsdh,Orphans");
						HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
						// The parent table's column list is read first so that the join is not
						// sent when zwximsdh has no id column.
						var colNames = Database.GetAllFieldNames("zwximsdh", "zwximsdd");
						if (colNames.Contains("id"))
						{
							// The LEFT OUTER JOIN keeps every child row, IsNull(parent.id) keeps
							// only those with no matching parent, and zsd_parent != 0 drops
							// unlinked rows. For example, a child with zsd_parent 57 and no
							// zwximsdh id 57 is reported, while one with zsd_parent 0 never is.
							// RecNo() plus child.* give the same column layout as the row scan.
							OleDbDataReader oleDbDataReader = Database.GetDataReader("SELECT RecNo() as recno, child.* FROM zwximsdd child LEFT OUTER JOIN zwximsdh parent on child.zsd_parent == parent.id where IsNull(parent.id) and (child.zsd_parent != 0) ", "zwximsdd");
							if (oleDbDataReader != null)
							{
								// This uses the same every-100000 flag pattern as the duplicate
								// pass, but counted separately, so the first orphan message gets
								// true even after duplicates were logged.
								var nFormatErrorCheck = 0;
								while (oleDbDataReader.Read())
								{
									HealthCheckerFeedback.LogTableError("zwximsdd", oleDbDataReader, "Referential integrity issue. No matching record can be found in 'zwximsdh' for foreign key '" + oleDbDataReader["zsd_parent"].ToKeyDisplayText() + "'", "id", "Unique ID", (nFormatErrorCheck == 0));
									nFormatErrorCheck++;
									// Reset back to zero and IsFormatError only true for every 100,000 errors. 
									if (nFormatErrorCheck == 100000)
										nFormatErrorCheck = 0;
								}
								oleDbDataReader.Close();
								oleDbDataReader = null;
							}
						}
						// Logged only when the zsd_parent check was passed, pairing with the start
						// time logged at the top of this block.
						HealthCheckerFeedback.LogEndTime("DHC.Table.zwximsdd,zwximsdh,Orphans");
					}
					HealthCheckerFeedback.LogEndTime("DHC.Table.zwximsdd,Orphans");
				}
			}
			// Closes the phase opened at the top. It runs even when zwximsdd does not exist, so a
			// missing table produces a phase with no findings.
			HealthCheckerFeedback.LogPhaseEnd();
		}
    }
}
