/*
 * Validates the dmline table of a company database held in SQL Server, as one phase of a larger
 * health check. If the table exists, it reads the table's column names and builds lists of columns
 * to test, most of them gated by the enabled rule types. It then reads the rows one at a time to
 * report unreadable values, very old dates, empty required fields and numbers outside set limits.
 * Separate queries follow: one for duplicate ids and one per parent table (pname, cname, zxchg,
 * cware, dmhead, jcline, cstwh) for rows whose foreign keys have no match. Findings, timings and
 * the cancellation flag all go through HealthCheckerFeedback.
 */
#region Usings

using System;
using System.Collections.Generic;
using System.Linq;

// 3rd Party
using System.Data.SqlClient;

// Internal
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;

#endregion

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
	internal partial class SqlServerCompanyDatabaseHealthChecker : CoreHealthChecker
	{
		#region Table Validation

		/// <summary>
		/// Runs the dmline checks in a fixed order: the row-by-row value scan, then duplicate ids,
		/// then orphan checks, each skipped when its rule type is off. Before a check uses a
		/// column, it tests tableSchema for that column, so a table that lacks the column skips the
		/// check instead of running a query that would fail. Each stage closes its reader before
		/// the next stage opens one.
		/// </summary>
		private void ValidateTable_dmline()
		{
			#region Initialisation

			// LogPhaseStart runs before the existence test and LogPhaseEnd runs after it, so the
			// phase is opened and closed even when dmline is absent and no other check runs.
			HealthCheckerFeedback.LogPhaseStart("Table dmline", "dmline", "Model Order Lines");

			#endregion

			#region Check for Existence

			// Check to ensure the table exists before attempting to check its contents
			if (Database.DoesTableExist("dmline"))
			{
				#region Read table schema 

				// Get the table schema from the database
				var tableSchema = Database.GetAllFieldNames("dmline");

				// Build a collection of fields whose values must be readable
				List<string> nonNullableStringFields = new List<string>();
				// Each of the ten columns below is guarded by the same NullValidationOnLoadFailure
				// test, so with that rule off the list stays empty and the readability loop in the
				// scan does nothing. A column missing from the schema is left out, because reading
				// it by name would throw on every row.
				if (DoCheckRule(HealthCheckerRuleTypes.NullValidationOnLoadFailure))
				{
					if (tableSchema.Contains("id")) { nonNullableStringFields.Add("id"); }
				}
				if (DoCheckRule(HealthCheckerRuleTypes.NullValidationOnLoadFailure))
				{
					if (tableSchema.Contains("do_dmline")) { nonNullableStringFields.Add("do_dmline"); }
				}
				if (DoCheckRule(HealthCheckerRuleTypes.NullValidationOnLoadFailure))
				{
					if (tableSchema.Contains("do_reqqty")) { nonNullableStringFields.Add("do_reqqty"); }
				}
				if (DoCheckRule(HealthCheckerRuleTypes.NullValidationOnLoadFailure))
				{
					if (tableSchema.Contains("do_price")) { nonNullableStringFields.Add("do_price"); }
				}
				if (DoCheckRule(HealthCheckerRuleTypes.NullValidationOnLoadFailure))
				{
					if (tableSchema.Contains("do_value")) { nonNullableStringFields.Add("do_value"); }
				}
				if (DoCheckRule(HealthCheckerRuleTypes.NullValidationOnLoadFailure))
				{
					if (tableSchema.Contains("do_discp")) { nonNullableStringFields.Add("do_discp"); }
				}
				if (DoCheckRule(HealthCheckerRuleTypes.NullValidationOnLoadFailure))
				{
					if (tableSchema.Contains("do_discv")) { nonNullableStringFields.Add("do_discv"); }
				}
				if (DoCheckRule(HealthCheckerRuleTypes.NullValidationOnLoadFailure))
				{
					if (tableSchema.Contains("do_dplace")) { nonNullableStringFields.Add("do_dplace"); }
				}
				if (DoCheckRule(HealthCheckerRuleTypes.NullValidationOnLoadFailure))
				{
					if (tableSchema.Contains("do_fundec")) { nonNullableStringFields.Add("do_fundec"); }
				}
				if (DoCheckRule(HealthCheckerRuleTypes.NullValidationOnLoadFailure))
				{
					// do_jlineid is read here only for readability and has no range case in the
					// switch below; its only other check is the jcline orphan query.
					if (tableSchema.Contains("do_jlineid")) { nonNullableStringFields.Add("do_jlineid"); }
				}

				// Build a collection of date fields that might need validation
				List<KeyValuePair<int, string>> dateFields = new List<KeyValuePair<int, string>>();
				// Date columns are kept as (ordinal, name) pairs because IsDBNull and GetDateTime
				// take an ordinal. The position from GetArrayIndex is used directly as that
				// ordinal, so it must match the column order that SELECT * returns. With
				// DateValidation off this list stays empty and no date is inspected.
				if (DoCheckRule(HealthCheckerRuleTypes.DateValidation))
				{
					#region Empty dates

					// datecreated and datemodified can appear both here and in
					// errorReportingFields. The date test here looks only for very old years,
					// while the switch below looks for null or blank values.
					if (tableSchema.Contains("datecreated")) { dateFields.Add(new KeyValuePair<int, string>(tableSchema.GetArrayIndex("datecreated"), "datecreated")); }
					if (tableSchema.Contains("datemodified")) { dateFields.Add(new KeyValuePair<int, string>(tableSchema.GetArrayIndex("datemodified"), "datemodified")); }
					if (tableSchema.Contains("do_reqdat")) { dateFields.Add(new KeyValuePair<int, string>(tableSchema.GetArrayIndex("do_reqdat"), "do_reqdat")); }
					if (tableSchema.Contains("do_quodat")) { dateFields.Add(new KeyValuePair<int, string>(tableSchema.GetArrayIndex("do_quodat"), "do_quodat")); }
					if (tableSchema.Contains("sq_crdate")) { dateFields.Add(new KeyValuePair<int, string>(tableSchema.GetArrayIndex("sq_crdate"), "sq_crdate")); }
					if (tableSchema.Contains("sq_amdate")) { dateFields.Add(new KeyValuePair<int, string>(tableSchema.GetArrayIndex("sq_amdate"), "sq_amdate")); }

					#endregion
				}

				// Build a collection of fields that are used in validation, we will use this to display information to the user if validation fails
				List<KeyValuePair<int, string>> errorReportingFields = new List<KeyValuePair<int, string>>();

				#region autoinc id
				// This list is filled without any rule check. The rules are tested per field
				// inside the switch, so a column listed here is visited on every row even when all
				// its checks are off. Each name added here must match a case label in the switch,
				// or the row loop passes over it without doing anything.
				if (tableSchema.Contains("id")) { errorReportingFields.Add(new KeyValuePair<int, string>(tableSchema.GetArrayIndex("id"), "id")); }
				#endregion

				#region datecreated order by
				if (tableSchema.Contains("datecreated")) { errorReportingFields.Add(new KeyValuePair<int, string>(tableSchema.GetArrayIndex("datecreated"), "datecreated")); }
				#endregion

				#region datemodified order by
				if (tableSchema.Contains("datemodified")) { errorReportingFields.Add(new KeyValuePair<int, string>(tableSchema.GetArrayIndex("datemodified"), "datemodified")); }
				#endregion

				#region state order by
				// state gets its own empty check and also sets warningsOnly for the other empty
				// checks on the same row.
				if (tableSchema.Contains("state")) { errorReportingFields.Add(new KeyValuePair<int, string>(tableSchema.GetArrayIndex("state"), "state")); }
				#endregion

				#region do_dmline
				if (tableSchema.Contains("do_dmline")) { errorReportingFields.Add(new KeyValuePair<int, string>(tableSchema.GetArrayIndex("do_dmline"), "do_dmline")); }
				#endregion

				#region do_reqqty
				if (tableSchema.Contains("do_reqqty")) { errorReportingFields.Add(new KeyValuePair<int, string>(tableSchema.GetArrayIndex("do_reqqty"), "do_reqqty")); }
				#endregion

				#region do_price
				if (tableSchema.Contains("do_price")) { errorReportingFields.Add(new KeyValuePair<int, string>(tableSchema.GetArrayIndex("do_price"), "do_price")); }
				#endregion

				#region do_value
				if (tableSchema.Contains("do_value")) { errorReportingFields.Add(new KeyValuePair<int, string>(tableSchema.GetArrayIndex("do_value"), "do_value")); }
				#endregion

				#region do_discp
				if (tableSchema.Contains("do_discp")) { errorReportingFields.Add(new KeyValuePair<int, string>(tableSchema.GetArrayIndex("do_discp"), "do_discp")); }
				#endregion

				#region do_discv
				if (tableSchema.Contains("do_discv")) { errorReportingFields.Add(new KeyValuePair<int, string>(tableSchema.GetArrayIndex("do_discv"), "do_discv")); }
				#endregion

				#region do_dplace
				if (tableSchema.Contains("do_dplace")) { errorReportingFields.Add(new KeyValuePair<int, string>(tableSchema.GetArrayIndex("do_dplace"), "do_dplace")); }
				#endregion

				#region do_fundec
				if (tableSchema.Contains("do_fundec")) { errorReportingFields.Add(new KeyValuePair<int, string>(tableSchema.GetArrayIndex("do_fundec"), "do_fundec")); }
				#endregion


				// errorReportingFields gains an entry whenever any of its columns exists, so this
				// guard normally passes. It skips the scan only when the table has none of those
				// columns and both rule-gated lists are empty.
				if ((nonNullableStringFields.Count > 0) || (dateFields.Count > 0) || (errorReportingFields.Count > 0))
				{
					HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
					// The same key string is passed to LogEndTime after the reader block, so the
					// timing is closed even when GetDataReader returns null and no rows are read.
					HealthCheckerFeedback.LogStartTime("DHC.Table.dmline,Summary,Invalid values");

					SqlDataReader sqlReader = Database.GetDataReader("SELECT * FROM [dmline]", "dmline");
					if (sqlReader != null)
					{
						// count and batchCount only drive progress messages. orderByMissing starts
						// true and is set to false after the first logged problem from the
						// readability, empty-value and range checks. As a result, only the first
						// such logging call in the scan receives true.
						int count = 0;
						var orderByMissing = true;
						int batchCount = 0;
						var expression = string.Empty;

						#region Validate values in table
						// Cancellation is tested before each row is fetched, so a cancel stops the
						// scan at the next row boundary and goes on to Close.
						while (!HealthCheckerFeedback.Result.ProcessCancelled && sqlReader.Read())
						{
							#region Variables

							// Created fresh for each row. It holds the columns that failed to read
							// on this row so the switch below does not read them again.
							HashSet<string> fieldNamesWithErrors = new HashSet<string>();

							#endregion

							#region Empty values

							foreach (var fieldName in nonNullableStringFields)
							{
								try
								{
									// Turning the value into a string makes the provider convert
									// the stored value. That conversion is where a decimal that
									// cannot be read shows up as an exception.
									expression = sqlReader[fieldName].ToString();
								}
								catch (InvalidOperationException ex)
								{
									// The exception message is matched by its opening words so the
									// provider's wording can be replaced with a plainer note that
									// the value is too large. Any other InvalidOperationException
									// is reported with its own message.
									if (ex.Message.StartsWith("The provider could not determine the Decimal value"))
									{
										HealthCheckerFeedback.LogTableError("dmline", sqlReader, $"Cannot read value from 'dmline.{fieldName}'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Unique ID", orderByMissing);
									}
									else
									{
										HealthCheckerFeedback.LogTableError("dmline", sqlReader, $"Cannot read value from 'dmline.{fieldName}'. Reason: {ex.Message}.", "id", "Unique ID", orderByMissing);
									}

									// Only this catch branch records the field, so the range
									// checks further down skip that column for this row.
									fieldNamesWithErrors.Add(fieldName);
									orderByMissing = false;
								}
								catch (Exception ex)
								{
									HealthCheckerFeedback.LogTableError("dmline", sqlReader, $"Cannot read value from 'dmline.{fieldName}'. Reason: {ex.Message}.", "id", "Unique ID", orderByMissing);
									orderByMissing = false;
								}

								// count rises once per field read, not once per row. With all ten
								// columns listed, a batch message appears every 10000 rows (10 ×
								// 10000 = 100000 reads), and then count starts again at zero.
								count++;
								if (count == 100000)
								{
									batchCount++;
									HealthCheckerFeedback.LogPhaseMessage($"Checking for invalid values batch {batchCount}");
									count = 0;
								}
							}

							#endregion

							#region Check for invalid dates

							// Only non-null dates with a year before 1899 are examined. Years
							// before 1753 are errors and years 1753 to 1898 are warnings. For
							// example, 1700 logs an error, 1850 logs a warning and 1899 or later
							// passes. These calls pass true directly and leave orderByMissing
							// unchanged.
							foreach (var dateField in dateFields)
							{
								if (!sqlReader.IsDBNull(dateField.Key) && (sqlReader.GetDateTime(dateField.Key).Year < 1899))
								{
									var dateValue = sqlReader.GetDateTime(dateField.Key);
									// The error message gives 01/01/1753 as the earliest allowed
									// date, which is the lowest value SQL Server's datetime type
									// can hold.
									if (dateValue.Year < 1753)
									{
										HealthCheckerFeedback.LogTableError("dmline", sqlReader, $"Invalid date '{dateValue.ToString("dd/MM/yyyy")}' in field '{dateField.Value}'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
									}
									else
									{
										HealthCheckerFeedback.LogTableWarning("dmline", sqlReader, $"Suspect date '{dateValue.ToString("dd/MM/yyyy")}' in field '{dateField.Value}'. Very old date encountered.", "id", "Unique ID", true);
									}
								}
							}

							#endregion

							#region Check for invalid date values and numbers

							// When the row's state reads as "2", empty-value findings for id,
							// datecreated, datemodified and state are logged as warnings instead
							// of errors. The numeric range checks further down ignore this flag.
							// Without a state column the flag stays false.
							bool warningsOnly = (tableSchema.Contains("state") && (sqlReader["state"].ToString() == "2"));

							foreach (var error in errorReportingFields)
							{
								// Skips any column already recorded as unreadable on this row,
								// since a second read would throw the same way.
								if (!fieldNamesWithErrors.Contains(error.Value))
								{
									switch (error.Value)
									{
										#region autoinc id 

										case "id":

											if (DoCheckRule(HealthCheckerRuleTypes.NullValidation))
											{
												// A null id is reported in any run, but a zero id is
												// reported only outside a pre-migration check, so a
												// pre-migration run accepts zero.
												if (sqlReader.IsDBNull(error.Key) || ((sqlReader.GetInt32Safe(error.Key) == 0) && (!IsPreMigrationHealthCheck)))
												{
													if (warningsOnly)
													{
														HealthCheckerFeedback.LogTableWarning("dmline", sqlReader, $"Field 'dmline.id' value is empty but should have a value", "id", "Unique ID", orderByMissing);
													}
													else
													{
														HealthCheckerFeedback.LogTableError("dmline", sqlReader, $"Field 'dmline.id' value is empty but should have a value", "id", "Unique ID", orderByMissing);
													}

													// Any logged problem clears orderByMissing, whether
													// it was logged as a warning or an error.
													orderByMissing = false;
												}
											}

											break;

										#endregion

										#region datecreated order by 

										case "datecreated":

											if (DoCheckRule(HealthCheckerRuleTypes.NullValidation))
											{
												// A date equal to VariantBlankDate counts as empty,
												// in the same way as a null.
												if (sqlReader.IsDBNull(error.Key) || (sqlReader.GetDateTime(error.Key) == VariantBlankDate))
												{
													if (warningsOnly)
													{
														HealthCheckerFeedback.LogTableWarning("dmline", sqlReader, $"Field 'dmline.datecreated' value is empty but should have a value", "id", "Unique ID", orderByMissing);
													}
													else
													{
														HealthCheckerFeedback.LogTableError("dmline", sqlReader, $"Field 'dmline.datecreated' value is empty but should have a value", "id", "Unique ID", orderByMissing);
													}

													orderByMissing = false;
												}
											}

											break;

										#endregion

										#region datemodified order by 

										case "datemodified":

											if (DoCheckRule(HealthCheckerRuleTypes.NullValidation))
											{
												if (sqlReader.IsDBNull(error.Key) || (sqlReader.GetDateTime(error.Key) == VariantBlankDate))
												{
													if (warningsOnly)
													{
														HealthCheckerFeedback.LogTableWarning("dmline", sqlReader, $"Field 'dmline.datemodified' value is empty but should have a value", "id", "Unique ID", orderByMissing);
													}
													else
													{
														HealthCheckerFeedback.LogTableError("dmline", sqlReader, $"Field 'dmline.datemodified' value is empty but should have a value", "id", "Unique ID", orderByMissing);
													}

													orderByMissing = false;
												}
											}

											break;

										#endregion

										#region state order by 

										case "state":

											if (DoCheckRule(HealthCheckerRuleTypes.NullValidation))
											{
												// state is read as a 16-bit integer, and zero counts
												// as empty, the same as null.
												if (sqlReader.IsDBNull(error.Key) || (sqlReader.GetInt16Safe(error.Key) == 0))
												{
													if (warningsOnly)
													{
														HealthCheckerFeedback.LogTableWarning("dmline", sqlReader, $"Field 'dmline.state' value is empty but should have a value", "id", "Unique ID", orderByMissing);
													}
													else
													{
														HealthCheckerFeedback.LogTableError("dmline", sqlReader, $"Field 'dmline.state' value is empty but should have a value", "id", "Unique ID", orderByMissing);
													}

													orderByMissing = false;
												}
											}

											break;

										#endregion

										#region do_dmline

										case "do_dmline":

											// The decimal value is used for the zero test and for
											// the message text, while the comparison with the
											// limit is done by FieldValueIsLess on the field
											// itself. Whenever GetDecimalSafe returns zero,
											// neither the minimum nor the maximum check reports
											// anything, whatever the limits are.
											if (DoCheckRule(HealthCheckerRuleTypes.MinValueValidation))
											{
												if (!sqlReader.IsDBNull(error.Key))
												{
													decimal value = sqlReader.GetDecimalSafe(error.Key);
													// The limits differ by column: do_dmline allows
													// -999999 to 9999999, do_reqqty allows -99999999 to
													// 999999999, and do_price, do_value and do_discv
													// allow -99999999999 to 999999999999.
													decimal minValue = -999999;

													if (value != 0 && sqlReader.FieldValueIsLess(error.Key, minValue))
													{
														HealthCheckerFeedback.LogTableError("dmline", sqlReader, $"Field 'dmline.do_dmline' value '{value}' is less than the allowed minimum value '-999999' that should be stored in the database field", "id", "Unique ID", orderByMissing);
														orderByMissing = false;
													}
												}
											}

											// The minimum and maximum checks are separate rule
											// types, so either bound can be enforced without the
											// other. Each check reads the value again instead of
											// sharing the decimal read by the minimum check.
											if (DoCheckRule(HealthCheckerRuleTypes.MaxValueValidation))
											{
												if (!sqlReader.IsDBNull(error.Key))
												{
													decimal value = sqlReader.GetDecimalSafe(error.Key);
													decimal maxValue = 9999999;

													if (value != 0 && sqlReader.FieldValueIsGreater(error.Key, maxValue))
													{
														HealthCheckerFeedback.LogTableError("dmline", sqlReader, $"Field 'dmline.do_dmline' value '{value}' is greater than the allowed maximum value '9999999' that should be stored in the database field", "id", "Unique ID", orderByMissing);
														orderByMissing = false;
													}
												}
											}

											break;

										#endregion

										#region do_reqqty

										case "do_reqqty":

											if (DoCheckRule(HealthCheckerRuleTypes.MinValueValidation))
											{
												if (!sqlReader.IsDBNull(error.Key))
												{
													decimal value = sqlReader.GetDecimalSafe(error.Key);
													decimal minValue = -99999999;

													if (value != 0 && sqlReader.FieldValueIsLess(error.Key, minValue))
													{
														HealthCheckerFeedback.LogTableError("dmline", sqlReader, $"Field 'dmline.do_reqqty' value '{value}' is less than the allowed minimum value '-99999999' that should be stored in the database field", "id", "Unique ID", orderByMissing);
														orderByMissing = false;
													}
												}
											}

											if (DoCheckRule(HealthCheckerRuleTypes.MaxValueValidation))
											{
												if (!sqlReader.IsDBNull(error.Key))
												{
													decimal value = sqlReader.GetDecimalSafe(error.Key);
													decimal maxValue = 999999999;

													if (value != 0 && sqlReader.FieldValueIsGreater(error.Key, maxValue))
													{
														HealthCheckerFeedback.LogTableError("dmline", sqlReader, $"Field 'dmline.do_reqqty' value '{value}' is greater than the allowed maximum value '999999999' that should be stored in the database field", "id", "Unique ID", orderByMissing);
														orderByMissing = false;
													}
												}
											}

											break;

										#endregion

										#region do_price

										case "do_price":

											if (DoCheckRule(HealthCheckerRuleTypes.MinValueValidation))
											{
												if (!sqlReader.IsDBNull(error.Key))
												{
													decimal value = sqlReader.GetDecimalSafe(error.Key);
													decimal minValue = -99999999999;

													if (value != 0 && sqlReader.FieldValueIsLess(error.Key, minValue))
													{
														HealthCheckerFeedback.LogTableError("dmline", sqlReader, $"Field 'dmline.do_price' value '{value}' is less than the allowed minimum value '-99999999999' that should be stored in the database field", "id", "Unique ID", orderByMissing);
														orderByMissing = false;
													}
												}
											}

											if (DoCheckRule(HealthCheckerRuleTypes.MaxValueValidation))
											{
												if (!sqlReader.IsDBNull(error.Key))
												{
													decimal value = sqlReader.GetDecimalSafe(error.Key);
													decimal maxValue = 999999999999;

													if (value != 0 && sqlReader.FieldValueIsGreater(error.Key, maxValue))
													{
														HealthCheckerFeedback.LogTableError("dmline", sqlReader, $"Field 'dmline.do_price' value '{value}' is greater than the allowed maximum value '999999999999' that should be stored in the database field", "id", "Unique ID", orderByMissing);
														orderByMissing = false;
													}
												}
											}

											break;

										#endregion

										#region do_value

										case "do_value":

											if (DoCheckRule(HealthCheckerRuleTypes.MinValueValidation))
											{
												if (!sqlReader.IsDBNull(error.Key))
												{
													decimal value = sqlReader.GetDecimalSafe(error.Key);
													decimal minValue = -99999999999;

													if (value != 0 && sqlReader.FieldValueIsLess(error.Key, minValue))
													{
														HealthCheckerFeedback.LogTableError("dmline", sqlReader, $"Field 'dmline.do_value' value '{value}' is less than the allowed minimum value '-99999999999' that should be stored in the database field", "id", "Unique ID", orderByMissing);
														orderByMissing = false;
													}
												}
											}

											if (DoCheckRule(HealthCheckerRuleTypes.MaxValueValidation))
											{
												if (!sqlReader.IsDBNull(error.Key))
												{
													decimal value = sqlReader.GetDecimalSafe(error.Key);
													decimal maxValue = 999999999999;

													if (value != 0 && sqlReader.FieldValueIsGreater(error.Key, maxValue))
													{
														HealthCheckerFeedback.LogTableError("dmline", sqlReader, $"Field 'dmline.do_value' value '{value}' is greater than the allowed maximum value '999999999999' that should be stored in the database field", "id", "Unique ID", orderByMissing);
														orderByMissing = false;
													}
												}
											}

											break;

										#endregion

										#region do_discp

										// Unlike the other numeric columns, out-of-range do_discp
										// values are logged as warnings, with "expected" in the
										// wording, instead of as errors.
										case "do_discp":

											if (DoCheckRule(HealthCheckerRuleTypes.MinValueValidation))
											{
												if (!sqlReader.IsDBNull(error.Key))
												{
													decimal value = sqlReader.GetDecimalSafe(error.Key);
													decimal minValue = -9999;

													if (value != 0 && sqlReader.FieldValueIsLess(error.Key, minValue))
													{
														HealthCheckerFeedback.LogTableWarning("dmline", sqlReader, $"Field 'dmline.do_discp' value '{value}' is less than the expected minimum value '-9999' for this field", "id", "Unique ID", orderByMissing);
														orderByMissing = false;
													}
												}
											}

											if (DoCheckRule(HealthCheckerRuleTypes.MaxValueValidation))
											{
												if (!sqlReader.IsDBNull(error.Key))
												{
													decimal value = sqlReader.GetDecimalSafe(error.Key);
													decimal maxValue = 99999;

													if (value != 0 && sqlReader.FieldValueIsGreater(error.Key, maxValue))
													{
														HealthCheckerFeedback.LogTableWarning("dmline", sqlReader, $"Field 'dmline.do_discp' value '{value}' is greater than the expected maximum value '99999' for this field", "id", "Unique ID", orderByMissing);
														orderByMissing = false;
													}
												}
											}

											break;

										#endregion

										#region do_discv

										case "do_discv":

											if (DoCheckRule(HealthCheckerRuleTypes.MinValueValidation))
											{
												if (!sqlReader.IsDBNull(error.Key))
												{
													decimal value = sqlReader.GetDecimalSafe(error.Key);
													decimal minValue = -99999999999;

													if (value != 0 && sqlReader.FieldValueIsLess(error.Key, minValue))
													{
														HealthCheckerFeedback.LogTableError("dmline", sqlReader, $"Field 'dmline.do_discv' value '{value}' is less than the allowed minimum value '-99999999999' that should be stored in the database field", "id", "Unique ID", orderByMissing);
														orderByMissing = false;
													}
												}
											}

											if (DoCheckRule(HealthCheckerRuleTypes.MaxValueValidation))
											{
												if (!sqlReader.IsDBNull(error.Key))
												{
													decimal value = sqlReader.GetDecimalSafe(error.Key);
													decimal maxValue = 999999999999;

													if (value != 0 && sqlReader.FieldValueIsGreater(error.Key, maxValue))
													{
														HealthCheckerFeedback.LogTableError("dmline", sqlReader, $"Field 'dmline.do_discv' value '{value}' is greater than the allowed maximum value '999999999999' that should be stored in the database field", "id", "Unique ID", orderByMissing);
														orderByMissing = false;
													}
												}
											}

											break;

										#endregion

										#region do_dplace

										// do_dplace allows 0 to 9. A negative value such as -1 is
										// non-zero, so it goes on to the comparison with 0. A
										// value such as 12 goes on to the comparison with 9. Zero
										// is skipped by the non-zero test.
										case "do_dplace":

											if (DoCheckRule(HealthCheckerRuleTypes.MinValueValidation))
											{
												if (!sqlReader.IsDBNull(error.Key))
												{
													decimal value = sqlReader.GetDecimalSafe(error.Key);
													decimal minValue = 0;

													if (value != 0 && sqlReader.FieldValueIsLess(error.Key, minValue))
													{
														HealthCheckerFeedback.LogTableError("dmline", sqlReader, $"Field 'dmline.do_dplace' value '{value}' is less than the allowed minimum value '0' that should be stored in the database field", "id", "Unique ID", orderByMissing);
														orderByMissing = false;
													}
												}
											}

											if (DoCheckRule(HealthCheckerRuleTypes.MaxValueValidation))
											{
												if (!sqlReader.IsDBNull(error.Key))
												{
													decimal value = sqlReader.GetDecimalSafe(error.Key);
													decimal maxValue = 9;

													if (value != 0 && sqlReader.FieldValueIsGreater(error.Key, maxValue))
													{
														HealthCheckerFeedback.LogTableError("dmline", sqlReader, $"Field 'dmline.do_dplace' value '{value}' is greater than the allowed maximum value '9' that should be stored in the database field", "id", "Unique ID", orderByMissing);
														orderByMissing = false;
													}
												}
											}

											break;

										#endregion

										#region do_fundec

										// do_fundec uses the same 0 to 9 limits and error wording
										// as do_dplace.
										case "do_fundec":

											if (DoCheckRule(HealthCheckerRuleTypes.MinValueValidation))
											{
												if (!sqlReader.IsDBNull(error.Key))
												{
													decimal value = sqlReader.GetDecimalSafe(error.Key);
													decimal minValue = 0;

													if (value != 0 && sqlReader.FieldValueIsLess(error.Key, minValue))
													{
														HealthCheckerFeedback.LogTableError("dmline", sqlReader, $"Field 'dmline.do_fundec' value '{value}' is less than the allowed minimum value '0' that should be stored in the database field", "id", "Unique ID", orderByMissing);
														orderByMissing = false;
													}
												}
											}

											if (DoCheckRule(HealthCheckerRuleTypes.MaxValueValidation))
											{
												if (!sqlReader.IsDBNull(error.Key))
												{
													decimal value = sqlReader.GetDecimalSafe(error.Key);
													decimal maxValue = 9;

													if (value != 0 && sqlReader.FieldValueIsGreater(error.Key, maxValue))
													{
														HealthCheckerFeedback.LogTableError("dmline", sqlReader, $"Field 'dmline.do_fundec' value '{value}' is greater than the allowed maximum value '9' that should be stored in the database field", "id", "Unique ID", orderByMissing);
														orderByMissing = false;
													}
												}
											}

											break;

										#endregion
									}
								}
							}



							#endregion
						}
						#endregion 

						// The scan's reader is closed here, before the duplicate and orphan
						// queries open readers of their own.
						sqlReader.Close();
						sqlReader = null;
					}

					HealthCheckerFeedback.LogEndTime("DHC.Table.dmline,Summary,Invalid values");
				}

				#region Duplicate values validation 

				// The duplicate check runs even if the value scan was skipped. It does not start
				// if the process has already been cancelled.
				if (DoCheckRule(HealthCheckerRuleTypes.DuplicateValidation))
				{
					HealthCheckerFeedback.LogStartTime("DHC.Table.dmline,Summary,Duplicates");

					if (!HealthCheckerFeedback.Result.ProcessCancelled)
					{
						#region id

						{
							// Skipped in a pre-migration check, the same condition under which the
							// id empty check accepts zero.
							if (!IsPreMigrationHealthCheck && tableSchema.Contains("id"))
							{
								HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

								// Grouping by id with HAVING count(*) > 1 returns one row for each
								// repeated id. An id stored three times therefore produces a
								// single finding, not three.
								SqlDataReader sqlReader = Database.GetDataReader("SELECT [id], count(*) FROM [dmline] GROUP BY [id] HAVING count(*) > 1", "dmline");
								if (sqlReader != null)
								{
									var count = 0;
									while (sqlReader.Read())
									{
										// The last argument is true for the first finding and
										// again each time count wraps at 100000, so the 1st,
										// 100001st and later such findings pass true.
										HealthCheckerFeedback.LogTableError("dmline", sqlReader, "Duplicate values '" + sqlReader.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Unique ID", (count == 0));
										count++;

										if (count == 100000) { count = 0; }
									}

									sqlReader.Close();
									sqlReader = null;
								}
							}
						}

						#endregion
					}

					HealthCheckerFeedback.LogEndTime("DHC.Table.dmline,Summary,Duplicates");
				}

				#endregion

				#region Referential integrity 

				// Each orphan block follows the same steps. It tests cancellation, confirms the
				// child column exists, starts its own timing key, and confirms the parent column
				// exists before querying. If the parent column is missing, the query is skipped
				// but the start and end times are still logged. Cancellation is checked only
				// before each query, not while its rows are read.
				if (DoCheckRule(HealthCheckerRuleTypes.ReferentialIntegrityValidation))
				{
					#region do_account - Does the record exist in pname

					{
						if (!HealthCheckerFeedback.Result.ProcessCancelled)
						{
							if (tableSchema.Contains("do_account"))
							{
								HealthCheckerFeedback.LogStartTime("DHC.Table.dmline,pname,Orphans");
								HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");

								// The parent's column list is read separately for each block, so a
								// pname without pn_account skips this query.
								var targetSchema = Database.GetAllFieldNames("pname", "dmline");
								if (targetSchema.Contains("pn_account"))
								{
									// The LEFT OUTER JOIN keeps every dmline row, and the IS NULL
									// test on the parent key keeps only rows with no matching
									// pname row. Blank do_account values are excluded so they are
									// not reported as orphans.
									SqlDataReader sqlReader = Database.GetDataReader("SELECT child.* FROM [dmline] child LEFT OUTER JOIN [pname] parent on child.[do_account] = parent.[pn_account] where parent.[pn_account] is null and (child.[do_account] <> '') ", "dmline");
									if (sqlReader != null)
									{
										var count = 0;
										while (sqlReader.Read())
										{
											// ToKeyDisplayText formats the unmatched foreign key
											// value for the message. The whole child row is passed
											// along because the query selects child.*.
											HealthCheckerFeedback.LogTableError("dmline", sqlReader, "Referential integrity issue. No matching record can be found in 'pname' for foreign key '" + sqlReader["do_account"].ToKeyDisplayText() + "'", "id", "Unique ID", (count == 0));
											count++;

											if (count == 100000) { count = 0; }
										}

										sqlReader.Close();
										sqlReader = null;
									}
								}

								HealthCheckerFeedback.LogEndTime("DHC.Table.dmline,pname,Orphans");
							}
						}
					}

					#endregion

					#region do_cnref - Does the record exist in cname

					{
						if (!HealthCheckerFeedback.Result.ProcessCancelled)
						{
							if (tableSchema.Contains("do_cnref"))
							{
								HealthCheckerFeedback.LogStartTime("DHC.Table.dmline,cname,Orphans");
								HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");

								var targetSchema = Database.GetAllFieldNames("cname", "dmline");
								if (targetSchema.Contains("cn_ref"))
								{
									// Same pattern as the pname block, joining do_cnref to
									// cname.cn_ref and excluding blank do_cnref.
									SqlDataReader sqlReader = Database.GetDataReader("SELECT child.* FROM [dmline] child LEFT OUTER JOIN [cname] parent on child.[do_cnref] = parent.[cn_ref] where parent.[cn_ref] is null and (child.[do_cnref] <> '') ", "dmline");
									if (sqlReader != null)
									{
										var count = 0;
										while (sqlReader.Read())
										{
											HealthCheckerFeedback.LogTableError("dmline", sqlReader, "Referential integrity issue. No matching record can be found in 'cname' for foreign key '" + sqlReader["do_cnref"].ToKeyDisplayText() + "'", "id", "Unique ID", (count == 0));
											count++;

											if (count == 100000) { count = 0; }
										}

										sqlReader.Close();
										sqlReader = null;
									}
								}

								HealthCheckerFeedback.LogEndTime("DHC.Table.dmline,cname,Orphans");
							}
						}
					}

					#endregion

					#region do_currcy - Does the record exist in zxchg

					{
						if (!HealthCheckerFeedback.Result.ProcessCancelled)
						{
							if (tableSchema.Contains("do_currcy"))
							{
								HealthCheckerFeedback.LogStartTime("DHC.Table.dmline,zxchg,Orphans");
								HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");

								var targetSchema = Database.GetAllFieldNames("zxchg", "dmline");
								if (targetSchema.Contains("xc_curr"))
								{
									// Same pattern, joining do_currcy to zxchg.xc_curr and
									// excluding blank currency values.
									SqlDataReader sqlReader = Database.GetDataReader("SELECT child.* FROM [dmline] child LEFT OUTER JOIN [zxchg] parent on child.[do_currcy] = parent.[xc_curr] where parent.[xc_curr] is null and (child.[do_currcy] <> '') ", "dmline");
									if (sqlReader != null)
									{
										var count = 0;
										while (sqlReader.Read())
										{
											HealthCheckerFeedback.LogTableError("dmline", sqlReader, "Referential integrity issue. No matching record can be found in 'zxchg' for foreign key '" + sqlReader["do_currcy"].ToKeyDisplayText() + "'", "id", "Unique ID", (count == 0));
											count++;

											if (count == 100000) { count = 0; }
										}

										sqlReader.Close();
										sqlReader = null;
									}
								}

								HealthCheckerFeedback.LogEndTime("DHC.Table.dmline,zxchg,Orphans");
							}
						}
					}

					#endregion

					#region do_cwcode - Does the record exist in cware

					{
						if (!HealthCheckerFeedback.Result.ProcessCancelled)
						{
							if (tableSchema.Contains("do_cwcode"))
							{
								HealthCheckerFeedback.LogStartTime("DHC.Table.dmline,cware,Orphans");
								HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");

								var targetSchema = Database.GetAllFieldNames("cware", "dmline");
								if (targetSchema.Contains("cw_code"))
								{
									// Same pattern, joining do_cwcode to cware.cw_code and
									// excluding blank do_cwcode.
									SqlDataReader sqlReader = Database.GetDataReader("SELECT child.* FROM [dmline] child LEFT OUTER JOIN [cware] parent on child.[do_cwcode] = parent.[cw_code] where parent.[cw_code] is null and (child.[do_cwcode] <> '') ", "dmline");
									if (sqlReader != null)
									{
										var count = 0;
										while (sqlReader.Read())
										{
											HealthCheckerFeedback.LogTableError("dmline", sqlReader, "Referential integrity issue. No matching record can be found in 'cware' for foreign key '" + sqlReader["do_cwcode"].ToKeyDisplayText() + "'", "id", "Unique ID", (count == 0));
											count++;

											if (count == 100000) { count = 0; }
										}

										sqlReader.Close();
										sqlReader = null;
									}
								}

								HealthCheckerFeedback.LogEndTime("DHC.Table.dmline,cware,Orphans");
							}
						}
					}

					#endregion

					#region do_dmref - Does the record exist in dmhead

					{
						if (!HealthCheckerFeedback.Result.ProcessCancelled)
						{
							if (tableSchema.Contains("do_dmref"))
							{
								HealthCheckerFeedback.LogStartTime("DHC.Table.dmline,dmhead,Orphans");
								HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");

								var targetSchema = Database.GetAllFieldNames("dmhead", "dmline");
								if (targetSchema.Contains("dc_ref"))
								{
									// Same pattern, joining do_dmref to dmhead.dc_ref and
									// excluding blank do_dmref.
									SqlDataReader sqlReader = Database.GetDataReader("SELECT child.* FROM [dmline] child LEFT OUTER JOIN [dmhead] parent on child.[do_dmref] = parent.[dc_ref] where parent.[dc_ref] is null and (child.[do_dmref] <> '') ", "dmline");
									if (sqlReader != null)
									{
										var count = 0;
										while (sqlReader.Read())
										{
											HealthCheckerFeedback.LogTableError("dmline", sqlReader, "Referential integrity issue. No matching record can be found in 'dmhead' for foreign key '" + sqlReader["do_dmref"].ToKeyDisplayText() + "'", "id", "Unique ID", (count == 0));
											count++;

											if (count == 100000) { count = 0; }
										}

										sqlReader.Close();
										sqlReader = null;
									}
								}

								HealthCheckerFeedback.LogEndTime("DHC.Table.dmline,dmhead,Orphans");
							}
						}
					}

					#endregion

					#region do_jlineid - Does the record exist in jcline

					{
						if (!HealthCheckerFeedback.Result.ProcessCancelled)
						{
							if (tableSchema.Contains("do_jlineid"))
							{
								HealthCheckerFeedback.LogStartTime("DHC.Table.dmline,jcline,Orphans");
								HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");

								var targetSchema = Database.GetAllFieldNames("jcline", "dmline");
								if (targetSchema.Contains("id"))
								{
									// do_jlineid is compared as a number, so the exclusion test is
									// against 0 instead of an empty string, and the parent key is
									// jcline.id.
									SqlDataReader sqlReader = Database.GetDataReader("SELECT child.* FROM [dmline] child LEFT OUTER JOIN [jcline] parent on child.[do_jlineid] = parent.[id] where parent.[id] is null and (child.[do_jlineid] <> (0)) ", "dmline");
									if (sqlReader != null)
									{
										var count = 0;
										while (sqlReader.Read())
										{
											HealthCheckerFeedback.LogTableError("dmline", sqlReader, "Referential integrity issue. No matching record can be found in 'jcline' for foreign key '" + sqlReader["do_jlineid"].ToKeyDisplayText() + "'", "id", "Unique ID", (count == 0));
											count++;

											if (count == 100000) { count = 0; }
										}

										sqlReader.Close();
										sqlReader = null;
									}
								}

								HealthCheckerFeedback.LogEndTime("DHC.Table.dmline,jcline,Orphans");
							}
						}
					}

					#endregion

					#region do_cnref,do_cwcode - Does the record exist in cstwh

					{
						if (!HealthCheckerFeedback.Result.ProcessCancelled)
						{
							// Needs both child columns. The join requires do_cnref and do_cwcode
							// to match the same cstwh row, so a row whose two values each appear
							// somewhere in cstwh, but never together, is still an orphan. Rows
							// where either value is blank are excluded.
							if (tableSchema.Contains("do_cnref") && tableSchema.Contains("do_cwcode"))
							{
								HealthCheckerFeedback.LogStartTime("DHC.Table.dmline,cstwh,Orphans");
								HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");

								var targetSchema = Database.GetAllFieldNames("cstwh", "dmline");
								// Both parent columns must exist before the composite query is
								// run.
								if (targetSchema.Contains("cs_ref") && targetSchema.Contains("cs_whar"))
								{
									SqlDataReader sqlReader = Database.GetDataReader("SELECT child.* FROM [dmline] child LEFT OUTER JOIN [cstwh] parent on child.[do_cnref] = parent.[cs_ref] and child.[do_cwcode] = parent.[cs_whar] where parent.[cs_ref] is null and (child.[do_cnref] <> '' and child.[do_cwcode] <> '') ", "dmline");
									if (sqlReader != null)
									{
										var count = 0;
										while (sqlReader.Read())
										{
											// The composite key is shown as do_cnref and do_cwcode
											// joined by a vertical bar.
											HealthCheckerFeedback.LogTableError("dmline", sqlReader, "Referential integrity issue. No matching record can be found in 'cstwh' for foreign key '" + sqlReader["do_cnref"].ToKeyDisplayText() + "|" + sqlReader["do_cwcode"].ToKeyDisplayText() + "'", "id", "Unique ID", (count == 0));
											count++;

											if (count == 100000) { count = 0; }
										}

										sqlReader.Close();
										sqlReader = null;
									}
								}

								HealthCheckerFeedback.LogEndTime("DHC.Table.dmline,cstwh,Orphans");
							}
						}
					}

					#endregion


					HealthCheckerFeedback.LogEndTime("DHC.Table.dmline,Orphans");
				}

				#endregion

				#endregion
			}

			#endregion

			// Closes the phase opened by LogPhaseStart, whether or not the table existed.
			HealthCheckerFeedback.LogPhaseEnd();
		}
		#endregion

	}
}
