/*
 * Checks the lcprod table of a FoxPro company database and reports bad data through
 * HealthCheckerFeedback. If the table exists, it reads the field names and builds three lists from
 * the columns that are present: fields to read, dates to range-check, and fields with value rules.
 * Rule switches from DoCheckRule decide which checks run. One pass over all rows, with RecNo()
 * added as the first column, applies every list. Fields that fail to read in a row are kept out of
 * that row's value rules. A second query then reports id values that occur more than once.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Linq;
using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
	internal partial class FoxproCompanyDatabaseHealthChecker : CoreHealthChecker
	{


		private void ValidateTable_lcprod()
		{
			HealthCheckerFeedback.LogPhaseStart("Table lcprod", "lcprod", "Customer Products");

			if (Database.DoesTableExist("lcprod"))
			{
				// The position of each name in this array, plus one, is used later as a reader
				// ordinal.
				string[] FieldNames = Database.GetAllFieldNames("lcprod", "");
				List<string> FieldsToCheckForEmptiness = new List<string>();

				if (this.DoCheckRule(HealthCheckerRuleTypes.CheckForEmplinessError))
				{
					if (FieldNames.Contains("id"))
						FieldsToCheckForEmptiness.Add("id");
					if (FieldNames.Contains("lc_pacsize"))
						FieldsToCheckForEmptiness.Add("lc_pacsize");
				}

				// Each key is a reader ordinal. The query puts recno at ordinal 0 before *, so a
				// field at array index 3 is read at ordinal 4.
				List<KeyValuePair<int, string>> FieldsToCheckForValidDates = new List<KeyValuePair<int, string>>();
				if (this.DoCheckRule(HealthCheckerRuleTypes.CheckForValidDates))
				{
					if (FieldNames.Contains("datecreated"))
						FieldsToCheckForValidDates.Add(new KeyValuePair<int, string>(FieldNames.GetArrayIndex("datecreated") + 1, "datecreated"));
					if (FieldNames.Contains("datemodified"))
						FieldsToCheckForValidDates.Add(new KeyValuePair<int, string>(FieldNames.GetArrayIndex("datemodified") + 1, "datemodified"));
					if (FieldNames.Contains("sq_crdate"))
						FieldsToCheckForValidDates.Add(new KeyValuePair<int, string>(FieldNames.GetArrayIndex("sq_crdate") + 1, "sq_crdate"));
					if (FieldNames.Contains("sq_amdate"))
						FieldsToCheckForValidDates.Add(new KeyValuePair<int, string>(FieldNames.GetArrayIndex("sq_amdate") + 1, "sq_amdate"));
				}

				// No rule switch guards this list. Each switch case below checks its own rule
				// (ValidateValues, CheckNumericRanges or CheckMaximumFieldWidth) on every row.
				List<KeyValuePair<int, string>> FieldsToCheckForValidValues = new List<KeyValuePair<int, string>>();
				if (FieldNames.Contains("id"))
					FieldsToCheckForValidValues.Add(new KeyValuePair<int, string>(FieldNames.GetArrayIndex("id") + 1, "id"));
				if (FieldNames.Contains("datecreated"))
					FieldsToCheckForValidValues.Add(new KeyValuePair<int, string>(FieldNames.GetArrayIndex("datecreated") + 1, "datecreated"));
				if (FieldNames.Contains("datemodified"))
					FieldsToCheckForValidValues.Add(new KeyValuePair<int, string>(FieldNames.GetArrayIndex("datemodified") + 1, "datemodified"));
				if (FieldNames.Contains("state"))
					FieldsToCheckForValidValues.Add(new KeyValuePair<int, string>(FieldNames.GetArrayIndex("state") + 1, "state"));
				if (FieldNames.Contains("lc_pacsize"))
					FieldsToCheckForValidValues.Add(new KeyValuePair<int, string>(FieldNames.GetArrayIndex("lc_pacsize") + 1, "lc_pacsize"));

				// The full table scan is skipped when all three lists are empty, for example when
				// the emptiness and date rules are off and none of the five columns exists.
				if (FieldsToCheckForEmptiness.Count > 0 || FieldsToCheckForValidDates.Count > 0 || FieldsToCheckForValidValues.Count > 0)
				{
					HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
					HealthCheckerFeedback.LogStartTime("DHC.Table.lcprod,Summary,Invalid values");

					OleDbDataReader reader = Database.GetDataReader("SELECT RecNo() as recno, * FROM lcprod", "lcprod", "");
					if (reader != null)
					{
						int RowCounter = 0;
						// This flag is passed as the last argument of most log calls. It starts
						// true and is set false after the first such logged problem. It is never
						// reset, so it stays false for all later rows.
						bool ItemNumber = true;
						int CommitCounter = 0;
						string strValue = string.Empty;
						// Cancellation is checked before each row, so a cancel stops the scan
						// between rows and leaves the rest unread.
						while (!HealthCheckerFeedback.Result.ProcessCancelled && reader.Read())
						{
							// This list is rebuilt for every row. It holds the fields whose read
							// threw InvalidOperationException, so the value rules below do not
							// read them again.
							List<string> ColumnsToIgnore = new List<string>();

							#region Check for empty values

							// This loop does not compare values. Calling ToString on each value
							// forces a read, which surfaces provider conversion failures as
							// exceptions.
							foreach (string fieldName in FieldsToCheckForEmptiness)
							{
								try
								{
									strValue = reader[fieldName].ToString();
								}
								catch (System.InvalidOperationException ioex)
								{
									// The provider's decimal conversion failure gets its own
									// message, which points to a value too large for the field.
									if (ioex.Message.StartsWith("The provider could not determine the Decimal value"))
										HealthCheckerFeedback.LogTableError("lcprod", reader, "Cannot read value from 'lcprod." + fieldName + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", ItemNumber);
									else
										HealthCheckerFeedback.LogTableError("lcprod", reader, "Cannot read value from 'lcprod." + fieldName + "'. Reason: " + ioex.Message + ".", "id", "Id", ItemNumber);
									// Only this exception type adds the field to the skip list.
									// Other exceptions are logged, but the field still goes
									// through the value rules.
									ColumnsToIgnore.Add(fieldName);
									ItemNumber = false;
								}
								catch (Exception ex)
								{
									HealthCheckerFeedback.LogTableError("lcprod", reader, "Cannot read value from 'lcprod." + fieldName + "'. Reason: " + ex.Message + ".", "id", "Id", ItemNumber);
									ItemNumber = false;
								}
								// This counter counts field reads, not rows. With two fields in
								// the list, a batch message appears about every 50000 rows.
								RowCounter++;
								if (RowCounter == 100000)
								{
									CommitCounter++;
									HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", CommitCounter));
									RowCounter = 0;
								}
							}

							#endregion

							#region Check for valid dates

							foreach (KeyValuePair<int, string> field in FieldsToCheckForValidDates)
							{
								// Null dates are skipped. A year from 1753 to 1898 gives a warning
								// and a year before 1753 gives an error. For example, 1800 warns
								// and 1700 errors. These calls pass true as the last argument
								// rather than ItemNumber.
								if (!reader.IsDBNull(field.Key))
								{
									if (reader.GetDateTime(field.Key).Year < 1899)
									{
										DateTime intDate = reader.GetDateTime(field.Key);
										if (intDate.Year < 1753)
											HealthCheckerFeedback.LogTableError("lcprod", reader, "Invalid date '" + intDate.ToString("dd/MM/yyyy") + "' in field '" + field.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
										else
											HealthCheckerFeedback.LogTableWarning("lcprod", reader, "Suspect date '" + intDate.ToString("dd/MM/yyyy") + "' in field '" + field.Value + "'. Very old date encountered.", "id", "Unique ID", true);
									}
								}
							}

							#endregion
							
							// When state reads as "2", the empty-value problems below are logged
							// as warnings instead of errors. Without a state column, this is false
							// for every row.
							bool IsInUse = FieldNames.Contains("state") && reader["state"].ToString() == "2";

							#region Check for valid Values

							foreach (KeyValuePair<int, string> field in FieldsToCheckForValidValues)
							{
								if (!ColumnsToIgnore.Contains(field.Value))
								{
									switch (field.Value)
									{
										#region 'id' column

										case "id":
											if (this.DoCheckRule(HealthCheckerRuleTypes.ValidateValues))
											{
												bool ItemIsEmpty = false;

												// A null id is always empty. A zero id counts as
												// empty only outside a pre-migration check.
												if (reader.IsDBNull(field.Key))
												{
													ItemIsEmpty = true;
												}
												else if (reader.GetDecimalSafe(field.Key) == Convert.ToDecimal(0))
												{
													if (!IsPreMigrationHealthCheck)
														ItemIsEmpty = true;
												}

												if (ItemIsEmpty)
												{
													if (IsInUse)
														HealthCheckerFeedback.LogTableWarning("lcprod", reader, "Field 'lcprod.id' value is empty but should have a value", "id", "Id", ItemNumber);
													else
														HealthCheckerFeedback.LogTableError("lcprod", reader, "Field 'lcprod.id' value is empty but should have a value", "id", "Id", ItemNumber);
													ItemNumber = false;
												}
											}
											break;

										#endregion

										#region 'datecreated' column

										case "datecreated":
											if (this.DoCheckRule(HealthCheckerRuleTypes.ValidateValues))
											{
												bool ItemIsEmpty = false;

												// A date equal to VariantBlankDate counts as empty,
												// the same as null.
												if (reader.IsDBNull(field.Key) ||
													reader.GetDateTime(field.Key) == VariantBlankDate)
												{
													ItemIsEmpty = true;
												}

												if (ItemIsEmpty)
												{
													if (IsInUse)
														HealthCheckerFeedback.LogTableWarning("lcprod", reader, "Field 'lcprod.datecreated' value is empty but should have a value", "id", "Id", ItemNumber);
													else
														HealthCheckerFeedback.LogTableError("lcprod", reader, "Field 'lcprod.datecreated' value is empty but should have a value", "id", "Id", ItemNumber);
													ItemNumber = false;
												}
											}
											break;

										#endregion

										#region 'datemodified' column

										case "datemodified":
											if (this.DoCheckRule(HealthCheckerRuleTypes.ValidateValues))
											{
												bool ItemIsEmpty = false;

												if (reader.IsDBNull(field.Key) ||
													reader.GetDateTime(field.Key) == VariantBlankDate)
												{
													ItemIsEmpty = true;
												}

												if (ItemIsEmpty)
												{
													if (IsInUse)
														HealthCheckerFeedback.LogTableWarning("lcprod", reader, "Field 'lcprod.datemodified' value is empty but should have a value", "id", "Id", ItemNumber);
													else
														HealthCheckerFeedback.LogTableError("lcprod", reader, "Field 'lcprod.datemodified' value is empty but should have a value", "id", "Id", ItemNumber);
													ItemNumber = false;
												}
											}
											break;

										#endregion

										#region 'state' column

										case "state":
											if (this.DoCheckRule(HealthCheckerRuleTypes.ValidateValues))
											{
												bool ItemIsEmpty = false;

												// A state of null or 0 counts as empty.
												if (reader.IsDBNull(field.Key) ||
													reader.GetInt16Safe(field.Key) == 0)
												{
													ItemIsEmpty = true;
												}

												if (ItemIsEmpty)
												{
													if (IsInUse)
														HealthCheckerFeedback.LogTableWarning("lcprod", reader, "Field 'lcprod.state' value is empty but should have a value", "id", "Id", ItemNumber);
													else
														HealthCheckerFeedback.LogTableError("lcprod", reader, "Field 'lcprod.state' value is empty but should have a value", "id", "Id", ItemNumber);
													ItemNumber = false;
												}
											}
											break;

										#endregion

										#region 'lc_pacsize' column

										case "lc_pacsize":
											// Zero and null are exempt from both bounds. For
											// example, -10000 fails the minimum check and 100000
											// fails the maximum check, each under its own rule.
											// The comparison goes through the reader helpers, not
											// MyValue.
											if (this.DoCheckRule(HealthCheckerRuleTypes.CheckNumericRanges))
											{
												if (!reader.IsDBNull(field.Key))
												{
													decimal MyValue = reader.GetDecimalSafe(field.Key);
													Decimal MinValue = new Decimal(-9999);
													if (MyValue != Convert.ToDecimal(0))
													{
														if (reader.FieldValueIsLess(field.Key, MinValue))
														{
															HealthCheckerFeedback.LogTableError("lcprod", reader, String.Format("Field 'lcprod.lc_pacsize' value '{0}' is less than the allowed minimum value '-9999' that should be stored in the database field", MyValue), "id", "Id", ItemNumber);
															ItemNumber = false;
														}
													}
												}
											}
											if (this.DoCheckRule(HealthCheckerRuleTypes.CheckMaximumFieldWidth))
											{
												if (!reader.IsDBNull(field.Key))
												{
													decimal MyValue = reader.GetDecimalSafe(field.Key);
													Decimal MaxValue = new Decimal(99999);
													if (MyValue != Convert.ToDecimal(0))
													{
														if (reader.FieldValueIsGreater(field.Key, MaxValue))
														{
															HealthCheckerFeedback.LogTableError("lcprod", reader, String.Format("Field 'lcprod.lc_pacsize' value '{0}' is greater than the allowed maximum value '99999' that should be stored in the database field", MyValue), "id", "Id", ItemNumber);
															ItemNumber = false;
														}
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
						// The reader is closed only when one was returned. LogEndTime still runs
						// if GetDataReader gave null.
						reader.Close();
						reader = null;
					}

					HealthCheckerFeedback.LogEndTime("DHC.Table.lcprod,Summary,Invalid values");
				}

				if (this.DoCheckRule(HealthCheckerRuleTypes.CheckForDuplicateValues))
				{
					HealthCheckerFeedback.LogStartTime("DHC.Table.lcprod,Summary,Duplicates");

					// Duplicates are not checked after a cancel, during a pre-migration check, or
					// when there is no id column.
					if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && FieldNames.Contains("id"))
					{
						HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

						// Each row returned is one id value that appears in more than one record.
						string SQLStatement = "SELECT id, count(*) FROM lcprod GROUP BY id HAVING count(*) > 1";
						OleDbDataReader reader = Database.GetDataReader(SQLStatement, "lcprod", "");

						if (reader != null)
						{
							int RowCounter = 0;

							while (reader.Read())
							{
								// RowCounter is 0 before the first row and again after each reset
								// at 100000. So the last argument is true for rows 1, 100001,
								// 200001 and so on.
								HealthCheckerFeedback.LogTableError("lcprod", reader, "Duplicate values '" + reader.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", RowCounter == 0);
								RowCounter++;
								if (RowCounter == 100000)
									RowCounter = 0;
							}
							reader.Close();
							reader = null;
						}
					}

					HealthCheckerFeedback.LogEndTime("DHC.Table.lcprod,Summary,Duplicates");
				}
			}
			// This is reached whether or not the table exists, so every phase start is paired with
			// an end.
			HealthCheckerFeedback.LogPhaseEnd();
		}
	}
}
