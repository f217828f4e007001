/*
 * Validates the zwximc table in a single logged phase, running up to three passes when the table
 * exists: a full row scan for unreadable numeric values, very old dates, empty required fields and
 * unrecognised codes; a grouped query for repeated id values; and a left-join query for rows whose
 * zh_batchid has no matching id in zwximb. Column names are read once, and the scan's column
 * ordinals are taken from their positions in that list. Each check runs only when DoCheckRule
 * allows its rule type and the column it needs is present. Cancellation is tested before each
 * scanned row and before the duplicate and orphan passes.
 */
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
	internal partial class SqlServerCompanyDatabaseHealthChecker : CoreHealthChecker
	{
		/// <summary>
		/// When the table does not exist, only the phase start and phase end are logged.
		/// </summary>
		private void ValidateTable_zwximc()
		{
			Pegasus.Opera3SE.DatabaseHealthChecker.Feedback.HealthCheckerFeedback.LogPhaseStart("Table zwximc", "zwximc", "PWX Change Requests");
			if (Database.DoesTableExist("zwximc"))
			{
				// The ordinals stored below are positions in this array, so the by-index reads in
				// the scan rely on SELECT * returning columns in the same order.
				string[] currentTableFields = Database.GetAllFieldNames("zwximc");
				// Numeric columns that are read by name under the Size rule. A failed read is how
				// a value too large for its column is detected.
				System.Collections.Generic.List<string> sizeCheckNumericFields = new System.Collections.Generic.List<string>();
				if ((DoCheckRule(DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.Size))
				&& System.Linq.Enumerable.Contains(currentTableFields, "id"))
				{
					sizeCheckNumericFields.Add("id");
				}

				if ((DoCheckRule(DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.Size))
				&& System.Linq.Enumerable.Contains(currentTableFields, "zh_batchid"))
				{
					sizeCheckNumericFields.Add("zh_batchid");
				}

				// Pairs of (ordinal, name) so the scan can call IsDBNull and GetDateTime by index.
				// A column is added only when the Date rule is on and the column exists.
				System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<int, string>> fieldsOfTypeDateTime = new System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<int, string>>();
				if ((DoCheckRule(DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.Date))
				&& System.Linq.Enumerable.Contains(currentTableFields, "datecreated"))
				{
					fieldsOfTypeDateTime.Add(new System.Collections.Generic.KeyValuePair<int, string>(currentTableFields.GetArrayIndex("datecreated"), "datecreated"));
				}

				if ((DoCheckRule(DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.Date))
				&& System.Linq.Enumerable.Contains(currentTableFields, "datemodified"))
				{
					fieldsOfTypeDateTime.Add(new System.Collections.Generic.KeyValuePair<int, string>(currentTableFields.GetArrayIndex("datemodified"), "datemodified"));
				}

				if ((DoCheckRule(DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.Date))
				&& System.Linq.Enumerable.Contains(currentTableFields, "zh_chrqdte"))
				{
					fieldsOfTypeDateTime.Add(new System.Collections.Generic.KeyValuePair<int, string>(currentTableFields.GetArrayIndex("zh_chrqdte"), "zh_chrqdte"));
				}

				if ((DoCheckRule(DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.Date))
				&& System.Linq.Enumerable.Contains(currentTableFields, "sq_crdate"))
				{
					fieldsOfTypeDateTime.Add(new System.Collections.Generic.KeyValuePair<int, string>(currentTableFields.GetArrayIndex("sq_crdate"), "sq_crdate"));
				}

				// Unlike the two lists above, this one ignores rules. Each switch branch in the
				// scan tests its own rule for every row instead.
				System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<int, string>> allFields = new System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<int, string>>();
				if (System.Linq.Enumerable.Contains(currentTableFields, "id"))
				{
					allFields.Add(new System.Collections.Generic.KeyValuePair<int, string>(currentTableFields.GetArrayIndex("id"), "id"));
				}

				if (System.Linq.Enumerable.Contains(currentTableFields, "datecreated"))
				{
					allFields.Add(new System.Collections.Generic.KeyValuePair<int, string>(currentTableFields.GetArrayIndex("datecreated"), "datecreated"));
				}

				if (System.Linq.Enumerable.Contains(currentTableFields, "datemodified"))
				{
					allFields.Add(new System.Collections.Generic.KeyValuePair<int, string>(currentTableFields.GetArrayIndex("datemodified"), "datemodified"));
				}

				if (System.Linq.Enumerable.Contains(currentTableFields, "state"))
				{
					allFields.Add(new System.Collections.Generic.KeyValuePair<int, string>(currentTableFields.GetArrayIndex("state"), "state"));
				}

				if (System.Linq.Enumerable.Contains(currentTableFields, "zh_chrqflg"))
				{
					allFields.Add(new System.Collections.Generic.KeyValuePair<int, string>(currentTableFields.GetArrayIndex("zh_chrqflg"), "zh_chrqflg"));
				}

				if (System.Linq.Enumerable.Contains(currentTableFields, "zh_chrnflg"))
				{
					allFields.Add(new System.Collections.Generic.KeyValuePair<int, string>(currentTableFields.GetArrayIndex("zh_chrnflg"), "zh_chrnflg"));
				}

				// Because allFields ignores rules, a table with any of its six columns is scanned
				// even if every rule tested inside the loop is off.
				if (((sizeCheckNumericFields.Count > 0)
				|| (fieldsOfTypeDateTime.Count > 0))
				|| (allFields.Count > 0))
				{
					Pegasus.Opera3SE.DatabaseHealthChecker.Feedback.HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
					Pegasus.Opera3SE.DatabaseHealthChecker.Feedback.HealthCheckerFeedback.LogStartTime("DHC.Table.zwximc,Summary,Invalid values");
					// A null reader skips the scan, but the end time below is still logged.
					System.Data.SqlClient.SqlDataReader readerValidateTable_zwximc = Database.GetDataReader("SELECT * FROM [zwximc]", "zwximc");
					if (readerValidateTable_zwximc != null)
					{
						// batchCounter counts numeric-field reads rather than rows, and
						// batchNumerator numbers the progress messages.
						int batchCounter = 0;
						bool batchTitleIsFirstError = true;
						int batchNumerator = 0;
						string numericFieldValue = string.Empty;
						// Cancellation stops the scan between rows, and the reader is still closed
						// afterwards.
						while ((!Pegasus.Opera3SE.DatabaseHealthChecker.Feedback.HealthCheckerFeedback.Result.ProcessCancelled) && readerValidateTable_zwximc.Read())
						{
							// Rebuilt for every row. It holds only fields whose read threw
							// InvalidOperationException, so the empty-value check below skips them
							// for this row.
							System.Collections.Generic.List<string> fieldNamesUnableToCheckSize = new System.Collections.Generic.List<string>();
							foreach (string sizeCheckNumericField in sizeCheckNumericFields)
							{
								try
								{
									// ToString forces the value to be read. Only the exception it
									// may throw matters here.
									numericFieldValue = readerValidateTable_zwximc[sizeCheckNumericField].ToString();
								}
								catch (System.InvalidOperationException ex)
								{
									// This message prefix picks the wording about a value too
									// large for its field. Any other InvalidOperationException
									// message is reported verbatim.
									if (ex.Message.StartsWith("The provider could not determine the Decimal value"))
									{
										Pegasus.Opera3SE.DatabaseHealthChecker.Feedback.HealthCheckerFeedback.LogTableError("zwximc", readerValidateTable_zwximc, "Cannot read value from 'zwximc." + sizeCheckNumericField + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Unique ID", batchTitleIsFirstError);
									}
									else
									{
										Pegasus.Opera3SE.DatabaseHealthChecker.Feedback.HealthCheckerFeedback.LogTableError("zwximc", readerValidateTable_zwximc, "Cannot read value from 'zwximc." + sizeCheckNumericField + "'. Reason: " + ex.Message + ".", "id", "Unique ID", batchTitleIsFirstError);
									}

									fieldNamesUnableToCheckSize.Add(sizeCheckNumericField);
									batchTitleIsFirstError = false;
								}
								catch (System.Exception ex)
								{
									// Fields that fail with other exceptions are logged but not
									// added to fieldNamesUnableToCheckSize, so their later checks
									// still run.
									Pegasus.Opera3SE.DatabaseHealthChecker.Feedback.HealthCheckerFeedback.LogTableError("zwximc", readerValidateTable_zwximc, "Cannot read value from 'zwximc." + sizeCheckNumericField + "'. Reason: " + ex.Message + ".", "id", "Unique ID", batchTitleIsFirstError);
									batchTitleIsFirstError = false;
								}

								// Example: with both id and zh_batchid checked, 50,000 rows give
								// 100,000 increments, so "batch 1" is logged and the counter
								// restarts.
								++batchCounter;
								if (batchCounter == 100000)
								{
									++batchNumerator;
									Pegasus.Opera3SE.DatabaseHealthChecker.Feedback.HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", batchNumerator));
									batchCounter = 0;
								}
							}

							foreach (System.Collections.Generic.KeyValuePair<int, string> dateFieldInfo in fieldsOfTypeDateTime)
							{
								// Nulls are skipped. Example: year 1600 logs an error, year 1850
								// logs a warning, and year 1899 or later logs nothing. These calls
								// always pass true rather than batchTitleIsFirstError.
								if (!readerValidateTable_zwximc.IsDBNull(dateFieldInfo.Key))
								{
									if (readerValidateTable_zwximc.GetDateTime(dateFieldInfo.Key).Year < 1899)
									{
										System.DateTime dateValue = readerValidateTable_zwximc.GetDateTime(dateFieldInfo.Key);
										if (dateValue.Year < 1753)
										{
											Pegasus.Opera3SE.DatabaseHealthChecker.Feedback.HealthCheckerFeedback.LogTableError("zwximc", readerValidateTable_zwximc, "Invalid date '" + dateValue.ToString("dd/MM/yyyy") + "' in field '" + dateFieldInfo.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
										}
										else
										{
											Pegasus.Opera3SE.DatabaseHealthChecker.Feedback.HealthCheckerFeedback.LogTableWarning("zwximc", readerValidateTable_zwximc, "Suspect date '" + dateValue.ToString("dd/MM/yyyy") + "' in field '" + dateFieldInfo.Value + "'. Very old date encountered.", "id", "Unique ID", true);
										}
									}
								}
							}

							// True only when a state column exists and its text is "2". In that
							// case the empty-value findings below are logged as warnings instead
							// of errors.
							bool isNotHold = System.Linq.Enumerable.Contains(currentTableFields, "state") && readerValidateTable_zwximc["state"].ToString() == "2";
							foreach (System.Collections.Generic.KeyValuePair<int, string> fieldInfo in allFields)
							{
								// Of the columns in allFields, only id can also be in
								// sizeCheckNumericFields, so only its emptiness check is skipped
								// after an unreadable value.
								if (!fieldNamesUnableToCheckSize.Contains(fieldInfo.Value))
								{
									switch (fieldInfo.Value)
									{
										case "id":
											// Runs under the CharacterSet rule. Null always counts
											// as empty, while zero counts as empty only outside a
											// pre-migration health check.
											if (DoCheckRule(DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.CharacterSet))
											{
												if (readerValidateTable_zwximc.IsDBNull(fieldInfo.Key) || (readerValidateTable_zwximc.GetInt32Safe(fieldInfo.Key) == 0 && !IsPreMigrationHealthCheck))
												{
													if (isNotHold)
													{
														Pegasus.Opera3SE.DatabaseHealthChecker.Feedback.HealthCheckerFeedback.LogTableWarning("zwximc", readerValidateTable_zwximc, "Field 'zwximc.id' value is empty but should have a value", "id", "Unique ID", batchTitleIsFirstError);
													}
													else
													{
														Pegasus.Opera3SE.DatabaseHealthChecker.Feedback.HealthCheckerFeedback.LogTableError("zwximc", readerValidateTable_zwximc, "Field 'zwximc.id' value is empty but should have a value", "id", "Unique ID", batchTitleIsFirstError);
													}

													batchTitleIsFirstError = false;
												}
											}

											break;
										case "datecreated":
											if (DoCheckRule(DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.CharacterSet))
											{
												// A value equal to VariantBlankDate is treated as
												// empty in the same way as a null.
												if (readerValidateTable_zwximc.IsDBNull(fieldInfo.Key) || readerValidateTable_zwximc.GetDateTime(fieldInfo.Key) == VariantBlankDate)
												{
													if (isNotHold)
													{
														Pegasus.Opera3SE.DatabaseHealthChecker.Feedback.HealthCheckerFeedback.LogTableWarning("zwximc", readerValidateTable_zwximc, "Field 'zwximc.datecreated' value is empty but should have a value", "id", "Unique ID", batchTitleIsFirstError);
													}
													else
													{
														Pegasus.Opera3SE.DatabaseHealthChecker.Feedback.HealthCheckerFeedback.LogTableError("zwximc", readerValidateTable_zwximc, "Field 'zwximc.datecreated' value is empty but should have a value", "id", "Unique ID", batchTitleIsFirstError);
													}

													batchTitleIsFirstError = false;
												}
											}

											break;
										case "datemodified":
											if (DoCheckRule(DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.CharacterSet))
											{
												// Same test as datecreated: null or VariantBlankDate
												// counts as empty.
												if (readerValidateTable_zwximc.IsDBNull(fieldInfo.Key) || readerValidateTable_zwximc.GetDateTime(fieldInfo.Key) == VariantBlankDate)
												{
													if (isNotHold)
													{
														Pegasus.Opera3SE.DatabaseHealthChecker.Feedback.HealthCheckerFeedback.LogTableWarning("zwximc", readerValidateTable_zwximc, "Field 'zwximc.datemodified' value is empty but should have a value", "id", "Unique ID", batchTitleIsFirstError);
													}
													else
													{
														Pegasus.Opera3SE.DatabaseHealthChecker.Feedback.HealthCheckerFeedback.LogTableError("zwximc", readerValidateTable_zwximc, "Field 'zwximc.datemodified' value is empty but should have a value", "id", "Unique ID", batchTitleIsFirstError);
													}

													batchTitleIsFirstError = false;
												}
											}

											break;
										case "state":
											if (DoCheckRule(DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.CharacterSet))
											{
												// Null or zero counts as empty. A null state also
												// makes isNotHold false, so that case is always
												// logged as an error.
												if (readerValidateTable_zwximc.IsDBNull(fieldInfo.Key) || readerValidateTable_zwximc.GetInt16Safe(fieldInfo.Key) == 0)
												{
													if (isNotHold)
													{
														Pegasus.Opera3SE.DatabaseHealthChecker.Feedback.HealthCheckerFeedback.LogTableWarning("zwximc", readerValidateTable_zwximc, "Field 'zwximc.state' value is empty but should have a value", "id", "Unique ID", batchTitleIsFirstError);
													}
													else
													{
														Pegasus.Opera3SE.DatabaseHealthChecker.Feedback.HealthCheckerFeedback.LogTableError("zwximc", readerValidateTable_zwximc, "Field 'zwximc.state' value is empty but should have a value", "id", "Unique ID", batchTitleIsFirstError);
													}

													batchTitleIsFirstError = false;
												}
											}

											break;
										case "zh_chrqflg":
											if (DoCheckRule(DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.Code))
											{
												// Null codes are not checked. An empty string is not
												// among the accepted codes, so it draws a warning
												// here.
												if (!readerValidateTable_zwximc.IsDBNull(fieldInfo.Key))
												{
													string codeValue = readerValidateTable_zwximc.GetStringSafe(fieldInfo.Key);
													if (((((codeValue != "F")
													&& (codeValue != "R"))
													&& (codeValue != "U"))
													&& (codeValue != "J"))
													&& (codeValue != "A"))
													{
														Pegasus.Opera3SE.DatabaseHealthChecker.Feedback.HealthCheckerFeedback.LogTableWarning("zwximc", readerValidateTable_zwximc, "Unrecognized code '" + codeValue.ToKeyDisplayText() + "' in field 'zwximc." + fieldInfo.Value + "'. Recognized codes are 'A, F, J, R, U'", "id", "Unique ID", batchTitleIsFirstError);
														batchTitleIsFirstError = false;
													}
												}
											}

											break;
										case "zh_chrnflg":
											if (DoCheckRule(DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.Code))
											{
												// Unlike zh_chrqflg, an empty string is accepted
												// here, while null is again skipped.
												if (!readerValidateTable_zwximc.IsDBNull(fieldInfo.Key))
												{
													string codeValue = readerValidateTable_zwximc.GetStringSafe(fieldInfo.Key);
													if ((((((((codeValue != "D")
													&& (codeValue != "I"))
													&& (codeValue != "J"))
													&& (codeValue != "L"))
													&& (codeValue != "N"))
													&& (codeValue != "X"))
													&& (codeValue != "A"))
													&& (codeValue != ""))
													{
														Pegasus.Opera3SE.DatabaseHealthChecker.Feedback.HealthCheckerFeedback.LogTableWarning("zwximc", readerValidateTable_zwximc, "Unrecognized code '" + codeValue.ToKeyDisplayText() + "' in field 'zwximc." + fieldInfo.Value + "'. Recognized codes are '[Empty], A, D, I, J, L, N, X'", "id", "Unique ID", batchTitleIsFirstError);
														batchTitleIsFirstError = false;
													}
												}
											}

											break;
									}
								}
							}
						}

						// The reader is closed before the next pass opens its own query.
						readerValidateTable_zwximc.Close();
						readerValidateTable_zwximc = null;
					}

					Pegasus.Opera3SE.DatabaseHealthChecker.Feedback.HealthCheckerFeedback.LogEndTime("DHC.Table.zwximc,Summary,Invalid values");
				}

				if (DoCheckRule(DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.Duplicates))
				{
					Pegasus.Opera3SE.DatabaseHealthChecker.Feedback.HealthCheckerFeedback.LogStartTime("DHC.Table.zwximc,Summary,Duplicates");
					// In a pre-migration health check, or without an id column, the duplicate
					// query is skipped, but the start and end times are still logged.
					if ((!Pegasus.Opera3SE.DatabaseHealthChecker.Feedback.HealthCheckerFeedback.Result.ProcessCancelled)
					&& ((!IsPreMigrationHealthCheck)
					&& System.Linq.Enumerable.Contains(currentTableFields, "id")))
					{
						Pegasus.Opera3SE.DatabaseHealthChecker.Feedback.HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
						// Each result row is one repeated id value. Example: id 5 stored in three
						// rows yields a single row with a count of 3.
						System.Data.SqlClient.SqlDataReader readerValidateTable_zwximc = Database.GetDataReader("SELECT [id], count(*) FROM [zwximc] GROUP BY [id] HAVING count(*) > 1", "zwximc");
						if (readerValidateTable_zwximc != null)
						{
							int batchCounter = 0;
							while (readerValidateTable_zwximc.Read())
							{
								// batchCounter == 0 is true for the first row and again after each
								// reset at 100,000 rows, and is passed as the last argument to
								// LogTableError.
								Pegasus.Opera3SE.DatabaseHealthChecker.Feedback.HealthCheckerFeedback.LogTableError("zwximc", readerValidateTable_zwximc, "Duplicate values '" + readerValidateTable_zwximc.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Unique ID", batchCounter == 0);
								++batchCounter;
								if (batchCounter == 100000)
								{
									batchCounter = 0;
								}
							}

							readerValidateTable_zwximc.Close();
							readerValidateTable_zwximc = null;
						}
					}

					Pegasus.Opera3SE.DatabaseHealthChecker.Feedback.HealthCheckerFeedback.LogEndTime("DHC.Table.zwximc,Summary,Duplicates");
				}

				// The orphan check needs zh_batchid in this table and id in zwximb. Otherwise no
				// query is run.
				if (DoCheckRule(DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.Orphans))
				{
					if ((!Pegasus.Opera3SE.DatabaseHealthChecker.Feedback.HealthCheckerFeedback.Result.ProcessCancelled)
					&& System.Linq.Enumerable.Contains(currentTableFields, "zh_batchid"))
					{
						Pegasus.Opera3SE.DatabaseHealthChecker.Feedback.HealthCheckerFeedback.LogStartTime("DHC.Table.zwximc,zwximb,Orphans");
						Pegasus.Opera3SE.DatabaseHealthChecker.Feedback.HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
						// The parent's columns are fetched under this table's context, and the
						// join runs only when the parent has an id column.
						string[] parentTableFields = Database.GetAllFieldNames("zwximb", "zwximc");
						if (System.Linq.Enumerable.Contains(parentTableFields, "id"))
						{
							// Rows with zh_batchid of 0 are excluded, so zero means no parent. A
							// null zh_batchid also fails the <> comparison in SQL, so those rows
							// are excluded too.
							System.Data.SqlClient.SqlDataReader readerValidateTable_zwximc = Database.GetDataReader("SELECT child.* FROM [zwximc] child LEFT OUTER JOIN [zwximb] parent on child.[zh_batchid] = parent.[id] where parent.[id] is null and (child.[zh_batchid] <> (0)) ", "zwximc");
							if (readerValidateTable_zwximc != null)
							{
								int batchCounter = 0;
								while (readerValidateTable_zwximc.Read())
								{
									// Reports the child row by its id, with the dangling
									// zh_batchid value in the message.
									Pegasus.Opera3SE.DatabaseHealthChecker.Feedback.HealthCheckerFeedback.LogTableError("zwximc", readerValidateTable_zwximc, "Referential integrity issue. No matching record can be found in 'zwximb' for foreign key '" + readerValidateTable_zwximc["zh_batchid"].ToKeyDisplayText() + "'", "id", "Unique ID", batchCounter == 0);
									++batchCounter;
									if (batchCounter == 100000)
									{
										batchCounter = 0;
									}
								}

								readerValidateTable_zwximc.Close();
								readerValidateTable_zwximc = null;
							}
						}

						Pegasus.Opera3SE.DatabaseHealthChecker.Feedback.HealthCheckerFeedback.LogEndTime("DHC.Table.zwximc,zwximb,Orphans");
					}

					// This end time is logged whenever the Orphans rule is on, even if
					// cancellation or a missing zh_batchid skipped the pass.
					Pegasus.Opera3SE.DatabaseHealthChecker.Feedback.HealthCheckerFeedback.LogEndTime("DHC.Table.zwximc,Orphans");
				}
			}

			// The phase is closed whether or not the table existed or the process was cancelled.
			Pegasus.Opera3SE.DatabaseHealthChecker.Feedback.HealthCheckerFeedback.LogPhaseEnd();
		}
	}
}
