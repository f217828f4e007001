using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Data.OleDb;
using System.Linq;
using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
	internal partial class FoxproSystemDatabaseHealthChecker : CoreHealthChecker
	{
#region Checkers
		/// <summary>
		/// Checks the addaort table row by row for unreadable numeric fields, suspect dates, blank
		/// required fields and out-of-range values, then checks for duplicate ids. Each check runs
		/// only for fields that exist in the table and rule types that are enabled.
		/// </summary>
		void ValidateTable_addaort()
		{
			// This is paired with LogPhaseEnd at the end of the method, which runs even when the
			// table does not exist.
			HealthCheckerFeedback.LogPhaseStart("Table addaort","addaort", "Latest attach orders");

			if (Database.DoesTableExist("addaort"))
			{
				#region Get Fieldnames

				// Every later check tests field names against this list, so fields missing from an
				// older table layout are skipped rather than failing the query.
				var FieldNames = Database.GetAllFieldNames("addaort");

				#region Non Blank Fields

				// These are column names, not ordinals. They are read by name so that a value the
				// provider cannot convert is caught per field.
				var NonBlankExpressionIndexes = new List<string>();

				if (DoCheckRule(HealthCheckerRuleTypes.NonBlanks) && FieldNames.Contains("id"))
				{
					NonBlankExpressionIndexes.Add("id");
				}

				if (DoCheckRule(HealthCheckerRuleTypes.NonBlanks) && FieldNames.Contains("war_type"))
				{
					NonBlankExpressionIndexes.Add("war_type");
				}

				if (DoCheckRule(HealthCheckerRuleTypes.NonBlanks) && FieldNames.Contains("war_band"))
				{
					NonBlankExpressionIndexes.Add("war_band");
				}

				if (DoCheckRule(HealthCheckerRuleTypes.NonBlanks) && FieldNames.Contains("war_rate"))
				{
					NonBlankExpressionIndexes.Add("war_rate");
				}

				if (DoCheckRule(HealthCheckerRuleTypes.NonBlanks) && FieldNames.Contains("war_rmdr"))
				{
					NonBlankExpressionIndexes.Add("war_rmdr");
				}

				if (DoCheckRule(HealthCheckerRuleTypes.NonBlanks) && FieldNames.Contains("war_min"))
				{
					NonBlankExpressionIndexes.Add("war_min");
				}


				#endregion

				#region Date Expression Fields

				var DateExpressionIndexes = new List<KeyValuePair<int, string>>();

				if (DoCheckRule(HealthCheckerRuleTypes.DateBlanks))
				{
					if (FieldNames.Contains("datecreated"))
					{
						// The ordinal is shifted by one because the reader's first column is the
						// RecNo() value added by the query. For example, if datecreated is at
						// index 0 in FieldNames, it is read at ordinal 1.
						DateExpressionIndexes.Add(new KeyValuePair<int, string>(FieldNames.GetArrayIndex("datecreated") + 1, "datecreated"));
					}
				}

				if (DoCheckRule(HealthCheckerRuleTypes.DateBlanks))
				{
					if (FieldNames.Contains("datemodified"))
					{
						DateExpressionIndexes.Add(new KeyValuePair<int, string>(FieldNames.GetArrayIndex("datemodified") + 1, "datemodified"));
					}
				}

				if (DoCheckRule(HealthCheckerRuleTypes.DateBlanks))
				{
					if (FieldNames.Contains("war_fromdt"))
					{
						DateExpressionIndexes.Add(new KeyValuePair<int, string>(FieldNames.GetArrayIndex("war_fromdt") + 1, "war_fromdt"));
					}
				}

				if (DoCheckRule(HealthCheckerRuleTypes.DateBlanks))
				{
					if (FieldNames.Contains("war_todt"))
					{
						DateExpressionIndexes.Add(new KeyValuePair<int, string>(FieldNames.GetArrayIndex("war_todt") + 1, "war_todt"));
					}
				}

				#endregion

				#region Summary Expression Fields

				// Unlike the lists above, membership here does not depend on a rule type. The rule
				// checks are applied per field inside the row loop.
				var SummaryFields = new List<KeyValuePair<int, string>>();

				if (FieldNames.Contains("id"))
				{
					SummaryFields.Add(new KeyValuePair<int, string>(FieldNames.GetArrayIndex("id") + 1, "id"));
				}

				if (FieldNames.Contains("datecreated"))
				{
					SummaryFields.Add(new KeyValuePair<int, string>(FieldNames.GetArrayIndex("datecreated") + 1, "datecreated"));
				}

				if (FieldNames.Contains("datemodified"))
				{
					SummaryFields.Add(new KeyValuePair<int, string>(FieldNames.GetArrayIndex("datemodified") + 1, "datemodified"));
				}

				if (FieldNames.Contains("state"))
				{
					SummaryFields.Add(new KeyValuePair<int, string>(FieldNames.GetArrayIndex("state") + 1, "state"));
				}

				if (FieldNames.Contains("war_type"))
				{
					SummaryFields.Add(new KeyValuePair<int, string>(FieldNames.GetArrayIndex("war_type") + 1, "war_type"));
				}

				if (FieldNames.Contains("war_band"))
				{
					SummaryFields.Add(new KeyValuePair<int, string>(FieldNames.GetArrayIndex("war_band") + 1, "war_band"));
				}

				if (FieldNames.Contains("war_rate"))
				{
					SummaryFields.Add(new KeyValuePair<int, string>(FieldNames.GetArrayIndex("war_rate") + 1, "war_rate"));
				}

				if (FieldNames.Contains("war_rmdr"))
				{
					SummaryFields.Add(new KeyValuePair<int, string>(FieldNames.GetArrayIndex("war_rmdr") + 1, "war_rmdr"));
				}

				if (FieldNames.Contains("war_min"))
				{
					SummaryFields.Add(new KeyValuePair<int, string>(FieldNames.GetArrayIndex("war_min") + 1, "war_min"));
				}

				#endregion

				#endregion

				#region Validate Summary
				// The reader is opened only when at least one field has something to check.
				// SummaryFields is non-empty whenever any listed field exists.
				if (NonBlankExpressionIndexes.Count > 0 ||
					DateExpressionIndexes.Count > 0 ||
					SummaryFields.Count > 0)
				{
					HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");

					HealthCheckerFeedback.LogStartTime("DHC.Table.addaort,Summary,Invalid values");

					// RecNo() must stay the first selected column, because every stored ordinal
					// assumes the table's fields start at ordinal 1.
					OleDbDataReader ValidateRecordsReader = Database.GetDataReader("SELECT RecNo() as recno, * FROM addaort", "addaort");

					if (ValidateRecordsReader != null)
					{
						var BatchNo = 0;
						var FirstTimeError = true;
						var LogBatchNo = 0;
						string TempValue = string.Empty;

						// Cancellation is checked once per row, so a cancel stops at the next row
						// boundary. The reader is still closed below.
						while (!HealthCheckerFeedback.Result.ProcessCancelled)
						{
							if (ValidateRecordsReader == null)
							{
								break;
							}

							if (!ValidateRecordsReader.Read())
							{
								break;
							}

							var BadDataFields = new List<string>();

							#region NonBlank Fields
							foreach (string expressionIndex in NonBlankExpressionIndexes)
							{
								try
								{
									// The value is read only to find out whether the provider can
									// convert it. The string itself is not used.
									TempValue = ValidateRecordsReader[expressionIndex].ToString();
								}
								catch (InvalidOperationException invalidOpException)
								{
									// The match is on the provider's message text, so the
									// friendlier overflow message depends on that wording staying
									// the same.
									if (invalidOpException.Message.StartsWith("The provider could not determine the Decimal value"))
									{
										HealthCheckerFeedback.LogTableError("addaort",
											ValidateRecordsReader,
											"Cannot read value from 'addaort." + expressionIndex + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.",
											"id",
											"Id",
											FirstTimeError);
									}
									else
									{
										HealthCheckerFeedback.LogTableError("addaort",
											ValidateRecordsReader,
											"Cannot read value from 'addaort." + expressionIndex + "'. Reason: " + invalidOpException.Message + ".",
											"id",
											"Id",
											FirstTimeError);

									}

									// This field is then skipped by the summary checks for the
									// current row, so its value is not read a second time.
									BadDataFields.Add(expressionIndex);

									FirstTimeError = false;
								}
								catch (Exception ex)
								{
									HealthCheckerFeedback.LogTableError("addaort",
										ValidateRecordsReader,
										"Cannot read value from 'addaort." + expressionIndex + "'. Reason: " + ex.Message + ".",
										"id",
										"Id",
										FirstTimeError);

									FirstTimeError = false;
								}

								// This counts field reads, not rows. With all six fields present,
								// a batch message appears about every 16,667 rows (100000 / 6).
								BatchNo++;

								if (BatchNo == 100000)
								{
									LogBatchNo++;
									HealthCheckerFeedback.LogPhaseMessage(String.Format("Checking for invalid values batch {0}",LogBatchNo));

									BatchNo = 0;
								}
							}
							#endregion

							#region Date Expression Fields
							foreach (KeyValuePair<int, string> expressionInfo in DateExpressionIndexes)
							{
								if (!ValidateRecordsReader.IsDBNull(expressionInfo.Key))
								{
										// Only dates before 1899 are examined. Dates before 1753
										// are logged as errors, and dates from 1753 to 1898 as
										// warnings.
										if (ValidateRecordsReader.GetDateTime(expressionInfo.Key).Year < 1899)
										{
											var SuspectDate = ValidateRecordsReader.GetDateTime(expressionInfo.Key);

											if (SuspectDate.Year < 1753)
											{
												// The date checks always pass true as the last
												// argument and leave FirstTimeError unchanged.
												HealthCheckerFeedback.LogTableError("addaort",
												ValidateRecordsReader,
												"Invalid date '" + SuspectDate.ToString("dd/MM/yyyy") + "' in field '" + expressionInfo.Value + "'. Cannot have a date prior to 01/01/1753.",
												"id",
												"Unique ID",
												true);
											}
											else
											{
												HealthCheckerFeedback.LogTableWarning("addaort",
												ValidateRecordsReader,
												"Suspect date '" + SuspectDate.ToString("dd/MM/yyyy") + "' in field '" + expressionInfo.Value + "'. Very old date encountered.",
												"id",
												"Unique ID",
												true);
											}
										}
								}
							}
							#endregion

							#region Non-fatal errors

							// A state of "2" downgrades the blank-field errors below to warnings.
							// It does not affect the range checks, which log the same way whatever
							// the state.
							var NonFatalError = FieldNames.Contains("state") && ValidateRecordsReader["state"].ToString() == "2";

							#endregion


							foreach (KeyValuePair<int, string> expressionInfo in SummaryFields)
							{
								// Fields that already failed to read in the non-blank pass are
								// skipped here.
								if (!BadDataFields.Contains(expressionInfo.Value))
								{
									switch (expressionInfo.Value)
									{
										case "id":
											if (DoCheckRule(HealthCheckerRuleTypes.BlankField))
											{
												// Because && binds tighter than ||, a null id is
												// reported in every mode, but an id of zero is
												// reported only when this is not a pre-migration
												// check.
												if (ValidateRecordsReader.IsDBNull(expressionInfo.Key) || ValidateRecordsReader.GetDecimalSafe(expressionInfo.Key) == 0 && !IsPreMigrationHealthCheck)
												{

													if (NonFatalError)
													{
														HealthCheckerFeedback.LogTableWarning("addaort",
													ValidateRecordsReader,
													"Field 'addaort.id' value is empty but should have a value",
													"id",
													"Id",
													FirstTimeError);
													}
													else {
														HealthCheckerFeedback.LogTableError("addaort",
													ValidateRecordsReader,
													"Field 'addaort.id' value is empty but should have a value",
													"id",
													"Id",
													FirstTimeError);
													}

													// After the first issue is logged, later log calls
													// in this pass receive false.
													FirstTimeError = false;
												}
											}

											break;

										case "datecreated":
											if (DoCheckRule(HealthCheckerRuleTypes.BlankField))
											{
												// A date counts as blank if it is null or equals
												// VariantBlankDate.
												if (ValidateRecordsReader.IsDBNull(expressionInfo.Key) || ValidateRecordsReader.GetDateTime(expressionInfo.Key) == VariantBlankDate)
												{
													if (NonFatalError)
													{
														HealthCheckerFeedback.LogTableWarning("addaort",
														ValidateRecordsReader,
														"Field 'addaort.datecreated' value is empty but should have a value",
														"id",
														"Id",
														FirstTimeError);
													}
													else
													{
														HealthCheckerFeedback.LogTableError("addaort",
														ValidateRecordsReader,
														"Field 'addaort.datecreated' value is empty but should have a value",
														"id",
														"Id",
														FirstTimeError);
													}

													FirstTimeError = false;
												}
											}

											break;

										case "datemodified":
											if (DoCheckRule(HealthCheckerRuleTypes.BlankField))
											{
												if (ValidateRecordsReader.IsDBNull(expressionInfo.Key) || ValidateRecordsReader.GetDateTime(expressionInfo.Key) == VariantBlankDate)
												{
													if (NonFatalError)
													{
														HealthCheckerFeedback.LogTableWarning("addaort",
														ValidateRecordsReader,
														"Field 'addaort.datemodified' value is empty but should have a value",
														"id",
														"Id",
														FirstTimeError);
													}
													else
													{
														HealthCheckerFeedback.LogTableError("addaort",
														ValidateRecordsReader,
														"Field 'addaort.datemodified' value is empty but should have a value",
														"id",
														"Id",
														FirstTimeError);

													}

													FirstTimeError = false;
												}
											}

											break;

										case "state":
											if (DoCheckRule(HealthCheckerRuleTypes.BlankField))
											{
												// A state of zero counts as blank, the same as null.
												if (ValidateRecordsReader.IsDBNull(expressionInfo.Key) || ValidateRecordsReader.GetInt16Safe(expressionInfo.Key) == 0)
												{
													if (NonFatalError)
													{
														HealthCheckerFeedback.LogTableWarning("addaort",
														ValidateRecordsReader,
														"Field 'addaort.state' value is empty but should have a value",
														"id",
														"Id",
														FirstTimeError);
													}
													else {
														HealthCheckerFeedback.LogTableError("addaort",
														ValidateRecordsReader,
														"Field 'addaort.state' value is empty but should have a value",
														"id",
														"Id",
														FirstTimeError);
													}

													FirstTimeError = false;

												}
											}

											break;

										case "war_type":
											// war_type must lie between -9 and 99. Zero is exempt
											// from both bounds, and violations are logged as
											// errors rather than warnings.
											if (DoCheckRule(HealthCheckerRuleTypes.InvalidNegativeFloatError))
											{

												if (!ValidateRecordsReader.IsDBNull(expressionInfo.Key))
												{
													// The decimal is read only for the message text. The
													// bound comparison itself is done by
													// FieldValueIsLess on the raw column.
													var FieldValue = ValidateRecordsReader.GetDecimalSafe(expressionInfo.Key);
													var MinimumValue = -9m;

													if (FieldValue != 0M && ValidateRecordsReader.FieldValueIsLess(expressionInfo.Key, MinimumValue))
													{
														HealthCheckerFeedback.LogTableError("addaort",
														ValidateRecordsReader,
														String.Format("Field 'addaort.war_type' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field", FieldValue, MinimumValue),
														"id",
														"Id",
														FirstTimeError);

														FirstTimeError = false;
													}
												}
											}

											if (DoCheckRule(HealthCheckerRuleTypes.InvalidPositiveFloatError))
											{

												if (!ValidateRecordsReader.IsDBNull(expressionInfo.Key))
												{
													var FieldValue = ValidateRecordsReader.GetDecimalSafe(expressionInfo.Key);
													var MaximumValue = 99m;

													if (FieldValue != 0M && ValidateRecordsReader.FieldValueIsGreater(expressionInfo.Key, MaximumValue))
													{
														HealthCheckerFeedback.LogTableError("addaort",
														ValidateRecordsReader,
														String.Format("Field 'addaort.war_type' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field", FieldValue, MaximumValue),
														"id",
														"Id",
														FirstTimeError);

														FirstTimeError = false;
													}
												}
											}

											break;

										case "war_band":
											if (DoCheckRule(HealthCheckerRuleTypes.InvalidNegativeFloatError))
											{

												if (!ValidateRecordsReader.IsDBNull(expressionInfo.Key))
												{
													var FieldValue = ValidateRecordsReader.GetDecimalSafe(expressionInfo.Key);
													// The other numeric fields use bounds of -999999999
													// and 9999999999, and violations are logged only as
													// warnings. Zero is exempt, as it is for war_type.
													var MinimumValue = -999999999m;

													if (FieldValue != 0M && ValidateRecordsReader.FieldValueIsLess(expressionInfo.Key, MinimumValue))
													{
														HealthCheckerFeedback.LogTableWarning("addaort",
														ValidateRecordsReader,
														String.Format("Field 'addaort.war_band' value '{0}' is less than the expected minimum value '{1}' for this field", FieldValue, MinimumValue),
														"id",
														"Id",
														FirstTimeError);

														FirstTimeError = false;
													}
												}
											}

											if (DoCheckRule(HealthCheckerRuleTypes.InvalidPositiveFloatError))
											{

												if (!ValidateRecordsReader.IsDBNull(expressionInfo.Key))
												{
													var FieldValue = ValidateRecordsReader.GetDecimalSafe(expressionInfo.Key);
													var MaximumValue = 9999999999m;

													if (FieldValue != 0M && ValidateRecordsReader.FieldValueIsGreater(expressionInfo.Key, MaximumValue))
													{
														HealthCheckerFeedback.LogTableWarning("addaort",
														ValidateRecordsReader,
														String.Format("Field 'addaort.war_band' value '{0}' is greater than the expected maximum value '{1}' for this field", FieldValue, MaximumValue),
														"id",
														"Id",
														FirstTimeError);

														FirstTimeError = false;
													}
												}
											}

											break;

										case "war_rate":
											if (DoCheckRule(HealthCheckerRuleTypes.InvalidNegativeFloatError))
											{

												if (!ValidateRecordsReader.IsDBNull(expressionInfo.Key))
												{
													var FieldValue = ValidateRecordsReader.GetDecimalSafe(expressionInfo.Key);
													var MinimumValue = -999999999m;

													if (FieldValue != 0M && ValidateRecordsReader.FieldValueIsLess(expressionInfo.Key, MinimumValue))
													{
														HealthCheckerFeedback.LogTableWarning("addaort",
														ValidateRecordsReader,
														String.Format("Field 'addaort.war_rate' value '{0}' is less than the expected minimum value '{1}' for this field", FieldValue, MinimumValue),
														"id",
														"Id",
														FirstTimeError);

														FirstTimeError = false;
													}
												}
											}

											if (DoCheckRule(HealthCheckerRuleTypes.InvalidPositiveFloatError))
											{

												if (!ValidateRecordsReader.IsDBNull(expressionInfo.Key))
												{
													var FieldValue = ValidateRecordsReader.GetDecimalSafe(expressionInfo.Key);
													var MaximumValue = 9999999999m;

													if (FieldValue != 0M && ValidateRecordsReader.FieldValueIsGreater(expressionInfo.Key, MaximumValue))
													{
														HealthCheckerFeedback.LogTableWarning("addaort",
														ValidateRecordsReader,
														String.Format("Field 'addaort.war_rate' value '{0}' is greater than the expected maximum value '{1}' for this field", FieldValue, MaximumValue),
														"id",
														"Id",
														FirstTimeError);

														FirstTimeError = false;
													}
												}
											}

											break;

										case "war_rmdr":
											if (DoCheckRule(HealthCheckerRuleTypes.InvalidNegativeFloatError))
											{

												if (!ValidateRecordsReader.IsDBNull(expressionInfo.Key))
												{
													var FieldValue = ValidateRecordsReader.GetDecimalSafe(expressionInfo.Key);
													var MinimumValue = -999999999m;

													if (FieldValue != 0M && ValidateRecordsReader.FieldValueIsLess(expressionInfo.Key, MinimumValue))
													{
														HealthCheckerFeedback.LogTableWarning("addaort",
														ValidateRecordsReader,
														String.Format("Field 'addaort.war_rmdr' value '{0}' is less than the expected minimum value '{1}' for this field", FieldValue, MinimumValue),
														"id",
														"Id",
														FirstTimeError);

														FirstTimeError = false;
													}
												}
											}

											if (DoCheckRule(HealthCheckerRuleTypes.InvalidPositiveFloatError))
											{

												if (!ValidateRecordsReader.IsDBNull(expressionInfo.Key))
												{
													var FieldValue = ValidateRecordsReader.GetDecimalSafe(expressionInfo.Key);
													var MaximumValue = 9999999999m;

													if (FieldValue != 0M && ValidateRecordsReader.FieldValueIsGreater(expressionInfo.Key, MaximumValue))
													{
														HealthCheckerFeedback.LogTableWarning("addaort",
														ValidateRecordsReader,
														String.Format("Field 'addaort.war_rmdr' value '{0}' is greater than the expected maximum value '{1}' for this field", FieldValue, MaximumValue),
														"id",
														"Id",
														FirstTimeError);

														FirstTimeError = false;
													}
												}
											}

											break;

										case "war_min":
											if (DoCheckRule(HealthCheckerRuleTypes.InvalidNegativeFloatError))
											{

												if (!ValidateRecordsReader.IsDBNull(expressionInfo.Key))
												{
													var FieldValue = ValidateRecordsReader.GetDecimalSafe(expressionInfo.Key);
													var MinimumValue = -999999999m;

													if (FieldValue != 0M && ValidateRecordsReader.FieldValueIsLess(expressionInfo.Key, MinimumValue))
													{
														HealthCheckerFeedback.LogTableWarning("addaort",
														ValidateRecordsReader,
														String.Format("Field 'addaort.war_min' value '{0}' is less than the expected minimum value '{1}' for this field", FieldValue, MinimumValue),
														"id",
														"Id",
														FirstTimeError);

														FirstTimeError = false;
													}
												}
											}

											if (DoCheckRule(HealthCheckerRuleTypes.InvalidPositiveFloatError))
											{

												if (!ValidateRecordsReader.IsDBNull(expressionInfo.Key))
												{
													var FieldValue = ValidateRecordsReader.GetDecimalSafe(expressionInfo.Key);
													var MaximumValue = 9999999999m;

													if (FieldValue != 0M && ValidateRecordsReader.FieldValueIsGreater(expressionInfo.Key, MaximumValue))
													{
														HealthCheckerFeedback.LogTableWarning("addaort",
														ValidateRecordsReader,
														String.Format("Field 'addaort.war_min' value '{0}' is greater than the expected maximum value '{1}' for this field", FieldValue, MaximumValue),
														"id",
														"Id",
														FirstTimeError);

														FirstTimeError = false;
													}
												}
											}

											break;

									}

								}
							}
						}

						// The reader is closed whether the loop ended at the last row or because
						// the process was cancelled.
						ValidateRecordsReader.Close();

						ValidateRecordsReader = null;
					}

					HealthCheckerFeedback.LogEndTime("DHC.Table.addaort,Summary,Invalid values");
				}
				#endregion

				#region Duplicates
				// The duplicate check is skipped during a pre-migration check, when cancellation
				// is already requested, or when the table has no id column.
				if (DoCheckRule(HealthCheckerRuleTypes.DuplicateRecords))
				{
					HealthCheckerFeedback.LogStartTime("DHC.Table.addaort,Summary,Duplicates");

					if (!HealthCheckerFeedback.Result.ProcessCancelled)
					{
						if (!this.IsPreMigrationHealthCheck)
						{
							if (FieldNames.Contains("id"))
							{
								HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

								// Only ids that occur more than once are returned, so each row
								// read here is one duplicated id value.
								var DuplicateValueReader = Database.GetDataReader("SELECT id, count(*) FROM addaort GROUP BY id HAVING count(*) > 1", "addaort");

								if (DuplicateValueReader != null)
								{
									var BatchNo = 0;

									while (DuplicateValueReader.Read())
									{
										HealthCheckerFeedback.LogTableError("addaort",
										DuplicateValueReader,
										"Duplicate values '" + DuplicateValueReader.GetExpression("id") + "' found in 'id'. This should be unique.",
										"id",
										"Id",
										(BatchNo == 0));

										BatchNo++;

										if (BatchNo == 100000) {
											BatchNo = 0;
										}
									}

									DuplicateValueReader.Close();

									DuplicateValueReader = null;
								}
							}

						}
					}

					HealthCheckerFeedback.LogEndTime("DHC.Table.addaort,Summary,Duplicates");
				}
				#endregion
			}

			HealthCheckerFeedback.LogPhaseEnd();
		}

		
		
#endregion


	}
}
