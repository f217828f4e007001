/*
 * Checks the dmreff table of a SQL Server company database as one phase of the health check, and
 * reports every problem through HealthCheckerFeedback rather than a return value.
 * ValidateTable_dmreff builds three lists of columns to inspect, based on which columns exist and
 * which rule types are enabled. One forward pass over every row then flags unreadable values, very
 * old dates, empty required values and out-of-range numbers. A second stage runs GROUP BY queries
 * to find repeated code and id values. Cancellation is checked before each row and before each
 * duplicate query, and LogPhaseEnd runs whether or not the table exists.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;
using System.Data.SqlClient;
using System.Linq;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
	internal partial class SqlServerCompanyDatabaseHealthChecker : CoreHealthChecker
	{
		#region Methods

		private void ValidateTable_dmreff()
		{
			HealthCheckerFeedback.LogPhaseStart("Table dmreff", "dmreff", "Referral Methods");

			// A missing table skips every check, but the phase start and end are still logged.
			if (this.Database.DoesTableExist("dmreff"))
			{
				// The index from GetArrayIndex is used below as the reader's column ordinal, so
				// the order of these names must match the column order returned by SELECT *.
				var fieldNames = this.Database.GetAllFieldNames("dmreff");

				// These columns are read only to force the provider to convert the value, so an
				// oversized value fails here rather than passing unnoticed; they are listed only
				// when the TruncatedData rule is enabled.
				List<string> maxLengthFields = new List<string>();
				if (DoCheckRule(HealthCheckerRuleTypes.TruncatedData) && fieldNames.Contains("id"))
				{
					maxLengthFields.Add("id");
				}
				if (DoCheckRule(HealthCheckerRuleTypes.TruncatedData) && fieldNames.Contains("cost"))
				{
					maxLengthFields.Add("cost");
				}
				if (DoCheckRule(HealthCheckerRuleTypes.TruncatedData) && fieldNames.Contains("schdays"))
				{
					maxLengthFields.Add("schdays");
				}

				// Each entry pairs a column ordinal with its name, so the row loop reads by
				// position and reports by name.
				List<KeyValuePair<int, string>> dateFields = new List<KeyValuePair<int, string>>();
				if (DoCheckRule(HealthCheckerRuleTypes.DateIssues) && fieldNames.Contains("datecreated"))
				{
					dateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datecreated"), "datecreated"));
				}
				if (DoCheckRule(HealthCheckerRuleTypes.DateIssues) && fieldNames.Contains("datemodified"))
				{
					dateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datemodified"), "datemodified"));
				}
				if (DoCheckRule(HealthCheckerRuleTypes.DateIssues) && fieldNames.Contains("startdate"))
				{
					dateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("startdate"), "startdate"));
				}
				if (DoCheckRule(HealthCheckerRuleTypes.DateIssues) && fieldNames.Contains("enddate"))
				{
					dateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("enddate"), "enddate"));
				}

				// This list is built whatever rules are enabled; each switch case below tests its
				// own rule type, and cost and schdays get range checks rather than empty checks.
				List<KeyValuePair<int, string>> notNullEmptyValues = new List<KeyValuePair<int, string>>();
				if (fieldNames.Contains("id"))
				{
					notNullEmptyValues.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("id"), "id"));
				}
				if (fieldNames.Contains("datecreated"))
				{
					notNullEmptyValues.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datecreated"), "datecreated"));
				}
				if (fieldNames.Contains("datemodified"))
				{
					notNullEmptyValues.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datemodified"), "datemodified"));
				}
				if (fieldNames.Contains("state"))
				{
					notNullEmptyValues.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("state"), "state"));
				}
				if (fieldNames.Contains("code"))
				{
					notNullEmptyValues.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("code"), "code"));
				}
				if (fieldNames.Contains("descript"))
				{
					notNullEmptyValues.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("descript"), "descript"));
				}
				if (fieldNames.Contains("cost"))
				{
					notNullEmptyValues.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("cost"), "cost"));
				}
				if (fieldNames.Contains("schdays"))
				{
					notNullEmptyValues.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("schdays"), "schdays"));
				}

				// Because notNullEmptyValues does not depend on the rules, any table with one of
				// those columns is scanned even when only the duplicate rule is on.
				if ((maxLengthFields.Count > 0) || (dateFields.Count > 0) || (notNullEmptyValues.Count > 0))
				{
					HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
					HealthCheckerFeedback.LogStartTime("DHC.Table.dmreff,Summary,Invalid values");

					// If no reader comes back, the scan is skipped, but the end time is still
					// logged.
					var reader = this.Database.GetDataReader("SELECT * FROM [dmreff]", "dmreff");
					if (reader != null)
					{
						// This counts value reads in the truncation loop, not rows. With three
						// truncation columns, the 100000th read falls in row 33,334, which emits
						// "batch 1".
						int offsetUpdate = 0;
						// Passed as true only until the first issue from the empty, range or
						// truncation checks is logged, then false for the rest of the scan; the
						// date checks always pass true and leave it unchanged.
						bool bOnce = true;
						int batch = 0;
						// The value is never used after the read; the ToString call exists only so
						// a failing conversion throws inside the try.
						string vFld = string.Empty;

						// Cancellation is checked once per row, so a cancelled run stops between
						// rows and leaves the rest of the table unchecked.
						while ((!HealthCheckerFeedback.Result.ProcessCancelled) &&
							   reader.Read())
						{
							// Holds columns whose read threw InvalidOperationException, so the
							// empty and range checks skip them instead of reading the same bad
							// value again; columns that fail with any other exception are not
							// added.
							List<string> errorFields = new List<string>();
							bool logAsWarning;

							foreach (var maxLengthField in maxLengthFields)
							{
								try
								{
									vFld = reader[maxLengthField].ToString();
								}
								catch (InvalidOperationException ex)
								{
									// A provider message with this prefix is reported with the
									// overflow explanation; any other InvalidOperationException is
									// reported with its own message.
									if (ex.Message.StartsWith("The provider could not determine the Decimal value"))
									{
										HealthCheckerFeedback.LogTableError("dmreff", reader, "Cannot read value from 'dmreff." + maxLengthField + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "code", "Referral Method Code", bOnce);
									}
									else
									{
										HealthCheckerFeedback.LogTableError("dmreff", reader, "Cannot read value from 'dmreff." + maxLengthField + "'. Reason: " + ex.Message + ".", "code", "Referral Method Code", bOnce);
									}
									errorFields.Add(maxLengthField);
									bOnce = false;
								}
								catch (Exception ex)
								{
									HealthCheckerFeedback.LogTableError("dmreff", reader, "Cannot read value from 'dmreff." + maxLengthField + "'. Reason: " + ex.Message + ".", "code", "Referral Method Code", bOnce);
									bOnce = false;
								}

								offsetUpdate++;
								if (offsetUpdate == 100000)
								{
									batch++;
									HealthCheckerFeedback.LogPhaseMessage(String.Format("Checking for invalid values batch {0}", batch));
									offsetUpdate = 0;
								}
							}

							// NULL dates are skipped here and left to the empty-value checks.
							foreach (var dateField in dateFields)
							{
								if (reader.IsDBNull(dateField.Key) == false)
								{
									// Only years before 1899 are examined. For example, 1752-12-31
									// is an error, because 1753-01-01 is the earliest SQL Server
									// datetime, 1850-06-01 is a warning, and any date in 1899 or
									// later is not logged. These entries are keyed by id, not
									// code.
									if (reader.GetDateTime(dateField.Key).Year < 1899)
									{
										var date = reader.GetDateTime(dateField.Key);
										if (date.Year < 1753)
										{
											HealthCheckerFeedback.LogTableError("dmreff", reader, "Invalid date '" + date.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
										}
										else
										{
											HealthCheckerFeedback.LogTableWarning("dmreff", reader, "Suspect date '" + date.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Very old date encountered.", "id", "Unique ID", true);
										}
									}
								}
							}

							// A row whose state reads "2" has its empty-value problems logged as
							// warnings, not errors. The flag is false when the column is absent or
							// NULL, since NULL converts to an empty string.
							logAsWarning = fieldNames.Contains("state") && reader["state"].ToString() == "2";

							foreach (var notNullEmptyValue in notNullEmptyValues)
							{
								// Columns that already failed the truncation read are not read
								// again.
								if (errorFields.Contains(notNullEmptyValue.Value) == false)
								{
									switch (notNullEmptyValue.Value)
									{
										case "id":
											if (DoCheckRule(HealthCheckerRuleTypes.EmptyValue))
											{
												// NULL is always empty. A zero id counts as empty
												// only outside a pre-migration check, so
												// pre-migration data may carry zero ids.
												if ((reader.IsDBNull(notNullEmptyValue.Key)) ||
													((reader.GetInt32Safe(notNullEmptyValue.Key) == 0) && !this.IsPreMigrationHealthCheck))
												{
													if (logAsWarning)
													{
														HealthCheckerFeedback.LogTableWarning("dmreff", reader, "Field 'dmreff.id' value is empty but should have a value", "code", "Referral Method Code", bOnce);
													}
													else
													{
														HealthCheckerFeedback.LogTableError("dmreff", reader, "Field 'dmreff.id' value is empty but should have a value", "code", "Referral Method Code", bOnce);
													}
													bOnce = false;
												}
											}
											break;
										case "datecreated":
											if (DoCheckRule(HealthCheckerRuleTypes.EmptyValue))
											{
												// A date equal to VariantBlankDate counts as blank,
												// as well as NULL.
												if ((reader.IsDBNull(notNullEmptyValue.Key)) ||
													(reader.GetDateTime(notNullEmptyValue.Key) == VariantBlankDate))
												{
													if (logAsWarning)
													{
														HealthCheckerFeedback.LogTableWarning("dmreff", reader, "Field 'dmreff.datecreated' value is empty but should have a value", "code", "Referral Method Code", bOnce);
													}
													else
													{
														HealthCheckerFeedback.LogTableError("dmreff", reader, "Field 'dmreff.datecreated' value is empty but should have a value", "code", "Referral Method Code", bOnce);
													}
													bOnce = false;
												}
											}
											break;
										case "datemodified":
											if (DoCheckRule(HealthCheckerRuleTypes.EmptyValue))
											{
												if ((reader.IsDBNull(notNullEmptyValue.Key)) ||
													(reader.GetDateTime(notNullEmptyValue.Key) == VariantBlankDate))
												{
													if (logAsWarning)
													{
														HealthCheckerFeedback.LogTableWarning("dmreff", reader, "Field 'dmreff.datemodified' value is empty but should have a value", "code", "Referral Method Code", bOnce);
													}
													else
													{
														HealthCheckerFeedback.LogTableError("dmreff", reader, "Field 'dmreff.datemodified' value is empty but should have a value", "code", "Referral Method Code", bOnce);
													}
													bOnce = false;
												}
											}
											break;
										case "state":
											if (DoCheckRule(HealthCheckerRuleTypes.EmptyValue))
											{
												// A state of 0 is treated the same as NULL.
												if ((reader.IsDBNull(notNullEmptyValue.Key)) ||
													(reader.GetInt16Safe(notNullEmptyValue.Key) == 0))
												{
													if (logAsWarning)
													{
														HealthCheckerFeedback.LogTableWarning("dmreff", reader, "Field 'dmreff.state' value is empty but should have a value", "code", "Referral Method Code", bOnce);
													}
													else
													{
														HealthCheckerFeedback.LogTableError("dmreff", reader, "Field 'dmreff.state' value is empty but should have a value", "code", "Referral Method Code", bOnce);
													}
													bOnce = false;
												}
											}
											break;
										case "code":
											if (DoCheckRule(HealthCheckerRuleTypes.EmptyValue))
											{
												// An empty string counts as missing, just like NULL.
												if ((reader.IsDBNull(notNullEmptyValue.Key)) ||
													(reader.GetStringSafe(notNullEmptyValue.Key) == ""))
												{
													if (logAsWarning)
													{
														HealthCheckerFeedback.LogTableWarning("dmreff", reader, "Field 'dmreff.code' value is empty but should have a value", "code", "Referral Method Code", bOnce);
													}
													else
													{
														HealthCheckerFeedback.LogTableError("dmreff", reader, "Field 'dmreff.code' value is empty but should have a value", "code", "Referral Method Code", bOnce);
													}
													bOnce = false;
												}
											}
											break;
										case "descript":
											if (DoCheckRule(HealthCheckerRuleTypes.EmptyValue))
											{
												if ((reader.IsDBNull(notNullEmptyValue.Key)) ||
													(reader.GetStringSafe(notNullEmptyValue.Key) == ""))
												{
													if (logAsWarning)
													{
														HealthCheckerFeedback.LogTableWarning("dmreff", reader, "Field 'dmreff.descript' value is empty but should have a value", "code", "Referral Method Code", bOnce);
													}
													else
													{
														HealthCheckerFeedback.LogTableError("dmreff", reader, "Field 'dmreff.descript' value is empty but should have a value", "code", "Referral Method Code", bOnce);
													}
													bOnce = false;
												}
											}
											break;
										case "cost":
											if (DoCheckRule(HealthCheckerRuleTypes.MinValueIssue))
											{
												if (!reader.IsDBNull(notNullEmptyValue.Key))
												{
													// NULL and zero costs are not range-checked. The
													// bound is tested through FieldValueIsLess on the
													// column, not on the local decimal, and only the
													// message uses the local value. For example,
													// -10000000000 gives a below-minimum warning.
													decimal value = reader.GetDecimalSafe(notNullEmptyValue.Key);
													decimal minimumValue = -9999999999;
													if (value != 0.0M)
													{
														if (reader.FieldValueIsLess(notNullEmptyValue.Key, minimumValue))
														{
															HealthCheckerFeedback.LogTableWarning("dmreff", reader, String.Format("Field 'dmreff.cost' value '{0}' is less than the expected minimum value '{1}' for this field", value, minimumValue), "code", "Referral Method Code", bOnce);
															bOnce = false;
														}
													}
												}
											}
											// The upper bound is 99999999999, eleven nines, and
											// breaking it is also only a warning. For example,
											// 100000000000 is reported, while 99999999999 is not.
											if (DoCheckRule(HealthCheckerRuleTypes.MaxValueNote))
											{
												if (!reader.IsDBNull(notNullEmptyValue.Key))
												{
													decimal value = reader.GetDecimalSafe(notNullEmptyValue.Key);
													decimal maximumValue = 99999999999;
													if (value != 0.0M)
													{
														if (reader.FieldValueIsGreater(notNullEmptyValue.Key, maximumValue))
														{
															HealthCheckerFeedback.LogTableWarning("dmreff", reader, String.Format("Field 'dmreff.cost' value '{0}' is greater than the expected maximum value '{1}' for this field", value, maximumValue), "code", "Referral Method Code", bOnce);
															bOnce = false;
														}
													}
												}
											}
											break;
										case "schdays":
											if (DoCheckRule(HealthCheckerRuleTypes.MinValueIssue))
											{
												if (!reader.IsDBNull(notNullEmptyValue.Key))
												{
													// The schdays limits are logged as errors, not
													// warnings. The allowed range is -99 to 999, so -100
													// or 1000 is reported, while 0 is never checked.
													decimal value = reader.GetDecimalSafe(notNullEmptyValue.Key);
													decimal minimumValue = -99;
													if (value != 0.0M)
													{
														if (reader.FieldValueIsLess(notNullEmptyValue.Key, minimumValue))
														{
															HealthCheckerFeedback.LogTableError("dmreff", reader, String.Format("Field 'dmreff.schdays' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field", value, minimumValue), "code", "Referral Method Code", bOnce);
															bOnce = false;
														}
													}
												}
											}
											if (DoCheckRule(HealthCheckerRuleTypes.MaxValueNote))
											{
												if (!reader.IsDBNull(notNullEmptyValue.Key))
												{
													decimal value = reader.GetDecimalSafe(notNullEmptyValue.Key);
													decimal maximumValue = 999;
													if (value != 0.0M)
													{
														if (reader.FieldValueIsGreater(notNullEmptyValue.Key, maximumValue))
														{
															HealthCheckerFeedback.LogTableError("dmreff", reader, String.Format("Field 'dmreff.schdays' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field", value, maximumValue), "code", "Referral Method Code", bOnce);
															bOnce = false;
														}
													}
												}
											}
											break;
									}
								}
							}
						}
						// The reader is closed once the loop ends, whether the rows ran out or the
						// run was cancelled.
						reader.Close();
						reader = null;
					}

					HealthCheckerFeedback.LogEndTime("DHC.Table.dmreff,Summary,Invalid values");
				}

				/*
				* Summary: Check for duplicate values.
				*/
				if (DoCheckRule(HealthCheckerRuleTypes.DuplicateValue))
				{
					// The start and end times for this section are logged even when cancellation
					// or a missing column skips both queries.
					HealthCheckerFeedback.LogStartTime("DHC.Table.dmreff,Summary,Duplicates");
					if ((!HealthCheckerFeedback.Result.ProcessCancelled) &&
						(fieldNames.Contains("code")))
					{
						HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
						// The query returns one row for each code value that appears more than
						// once. The row count it returns is not used in the message.
						var reader2 = this.Database.GetDataReader("SELECT [code], count(*) FROM [dmreff] GROUP BY [code] HAVING count(*) > 1", "dmreff");
						if (reader2 != null)
						{
							int offsetUpdate = 0;
							while (reader2.Read())
							{
								// The last argument is true for the first duplicate and again
								// after each 100000 rows, since the counter resets. For example,
								// rows 1 and 100001 pass true.
								HealthCheckerFeedback.LogTableError("dmreff", reader2, "Duplicate values '" + reader2.GetExpression("code") + "' found in 'code'. This should be unique.", "code", "Referral Method Code", (offsetUpdate == 0));
								offsetUpdate++;
								if (offsetUpdate == 100000) offsetUpdate = 0;
							}
							reader2.Close();
							reader2 = null;
						}
					}
					// Like the zero-id rule above, duplicate ids are not checked in a
					// pre-migration health check.
					if ((!HealthCheckerFeedback.Result.ProcessCancelled) &&
						(fieldNames.Contains("id")) &&
						(!this.IsPreMigrationHealthCheck))
					{
						HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
						var reader2 = this.Database.GetDataReader("SELECT [id], count(*) FROM [dmreff] GROUP BY [id] HAVING count(*) > 1", "dmreff");
						if (reader2 != null)
						{
							int offsetUpdate = 0;
							while (reader2.Read())
							{
								// Duplicate ids are keyed by id instead of code, since the GROUP
								// BY result only carries the id column.
								HealthCheckerFeedback.LogTableError("dmreff", reader2, "Duplicate values '" + reader2.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", (offsetUpdate == 0));
								offsetUpdate++;
								if (offsetUpdate == 100000) offsetUpdate = 0;
							}
							reader2.Close();
							reader2 = null;
						}
					}
					HealthCheckerFeedback.LogEndTime("DHC.Table.dmreff,Summary,Duplicates");
				}

			}

			// Closes the phase that LogPhaseStart opened, on every path through the method that
			// does not throw.
			HealthCheckerFeedback.LogPhaseEnd();
		}
		#endregion
	}
}
