/*
 * Checks the slook table of a SQL Server company database and reports problems through
 * HealthCheckerFeedback, inside one logged phase. Column names are read first and turned into
 * lists of mandatory, date and validation fields, most of them gated by the rule types enabled
 * through DoCheckRule. A single pass over SELECT * tests each row for unreadable values, very old
 * dates, empty required values and unrecognised lk_type codes. Empty-value errors become warnings
 * when the row's state is 2. A second, grouped query reports id values that occur more than once;
 * the row pass stops when cancellation is flagged, and the duplicate pass is skipped if it was
 * already flagged.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;

using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;

using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    partial class SqlServerCompanyDatabaseHealthChecker : CoreHealthChecker
	{
		/// <summary>
		/// Every path, including a missing table, reaches LogPhaseEnd, so each LogPhaseStart here
		/// is matched by exactly one end.
		/// </summary>
		void ValidateTable_slook()
		{
            HealthCheckerFeedback.LogPhaseStart("Table slook", "slook", "Lookups");
            
            if (Database.DoesTableExist("slook"))
			{
				// The names come in the table's column order; the position GetArrayIndex finds in
				// this array is later used as a column ordinal of SELECT *, so the two orders have
				// to agree.
				string[] fieldNames = Database.GetAllFieldNames("slook", "");

				// Mandatory fields
				List<string> nullCheckFields = new List<string>();
				if (DoCheckRule(HealthCheckerRuleTypes.CheckInvalidValues))
				{
					// Only id is read as a plain value in the first loop, so only id can be caught
					// as unreadable before the per-field checks.
					if (fieldNames.Contains("id")) nullCheckFields.Add("id");
				}

				// Dates
				List<KeyValuePair<int, string>> datesToCheck = new List<KeyValuePair<int, string>>();
				if (DoCheckRule(HealthCheckerRuleTypes.CheckInvalidDates))
				{
					// Each pair holds the column ordinal and the column name; the ordinal is used
					// for typed reads and the name for messages.
					if (fieldNames.Contains("datecreated")) datesToCheck.Add( new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datecreated"), "datecreated"));
					if (fieldNames.Contains("datemodified")) datesToCheck.Add( new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datemodified"), "datemodified"));
				}

				// Validation fields
				List<KeyValuePair<int, string>> validationCheckFields = new List<KeyValuePair<int, string>>();
				// These entries are added whatever rules are enabled; each case in the switch
				// below tests its own rule, so a field can be listed yet not checked.
				if (fieldNames.Contains("id")) validationCheckFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("id"), "id"));
				if (fieldNames.Contains("datecreated")) validationCheckFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datecreated"), "datecreated"));
				if (fieldNames.Contains("datemodified")) validationCheckFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datemodified"), "datemodified"));
				if (fieldNames.Contains("state")) validationCheckFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("state"), "state"));
				if (fieldNames.Contains("lk_type")) validationCheckFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("lk_type"), "lk_type"));
				if (fieldNames.Contains("lk_code")) validationCheckFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("lk_code"), "lk_code"));
				if (fieldNames.Contains("lk_desc")) validationCheckFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("lk_desc"), "lk_desc"));

				// Because id alone adds an entry to validationCheckFields, this scan runs whenever
				// any of the listed columns exist, even with every rule off.
				if (nullCheckFields.Count > 0 || datesToCheck.Count > 0 || validationCheckFields.Count > 0)
				{
					HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
					HealthCheckerFeedback.LogStartTime("DHC.Table.slook,Summary,Invalid values");
					// Reads every row and column; if no reader comes back the scan is skipped, but
					// the end time is still logged.
					SqlDataReader dataReader = Database.GetDataReader("SELECT * FROM [slook]", "slook", "");
					if (dataReader != null)
					{
						int recordCount = 0;
						// Stays true until the first data error or warning is logged in this scan,
						// so only that first logging call receives true.
						bool isFistDataError = true;
						int feedbackBatchCount = 0;
                        string value = string.Empty;
						// Cancellation is tested before each row, so the scan can stop partway
						// through the table and fall through to closing the reader.
						while (!HealthCheckerFeedback.Result.ProcessCancelled && dataReader.Read())
						{
							// Validate that the data can be read as the field type required by the structure
							List<string> badValueFields = new List<string>();

							foreach (string field in nullCheckFields)
							{
								try
								{
									// Converting to string makes the provider produce the value,
									// which is where an out-of-range numeric throws.
									value = dataReader[field].ToString();
                                }
								catch (System.InvalidOperationException er)
								{
									// Invalid conversion check
									if (er.Message.StartsWith("The provider could not determine the Decimal value"))
										HealthCheckerFeedback.LogTableError("slook", dataReader, "Cannot read value from 'slook." + field + "'. The most" +
                                        " likely reason for this is that the value assigned to the field is too large " +
                                        "for the field to hold.", "id", "Id", isFistDataError);
									else
									HealthCheckerFeedback.LogTableError("slook", dataReader, "Cannot read value from 'slook." + field + "'. Reason: " + er.Message + ".", "id", "Id", isFistDataError);
									// Only this exception type marks the field as bad, which makes
									// the validation switch skip it for this row; the general
									// catch below logs the failure but does not mark the field.
									badValueFields.Add(field);
									isFistDataError = false;
								}
								catch (Exception er)
								{
									HealthCheckerFeedback.LogTableError("slook", dataReader, "Cannot read value from 'slook." + field + "'. Reason: " + er.Message + ".", "id", "Id", isFistDataError);
									isFistDataError = false;
								}
								// The counter moves once per mandatory field read, so with only id
								// listed the message 'batch 1' appears after row 100000 and the
								// counter starts again from zero.
								recordCount++;
								if (recordCount == 100000)
								{
									feedbackBatchCount++;
									HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", feedbackBatchCount));
									recordCount = 0;
								}
							}

							// Invalid dates check
							foreach(KeyValuePair<int, string> dateToCheck in datesToCheck)
							{
								// Dates before the year 1899 are flagged: 1600 gives an error
								// because it is earlier than 1753, 1850 gives a warning, and 1899
								// or later passes. These calls pass true rather than
								// isFistDataError.
								if (!dataReader.IsDBNull(dateToCheck.Key) && dataReader.GetDateTime(dateToCheck.Key).Year < 1899)
								{
									DateTime dt = dataReader.GetDateTime(dateToCheck.Key);

									if (dt.Year < 1753)
										HealthCheckerFeedback.LogTableError("slook", dataReader, "Invalid date '" + dt.ToString("dd/MM/yyyy") + "' in field '" + dateToCheck.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
									else
										HealthCheckerFeedback.LogTableWarning("slook", dataReader, "Suspect date '" + dt.ToString("dd/MM/yyyy") + "' in field '" + dateToCheck.Value + "'. Very old date encountered.", "id", "Unique ID", true);
								}
						    }

							// Records with a state of 2 get warnings instead of errors for empty values
							bool captureProspectSupplier = fieldNames.Contains("state") && dataReader["state"].ToString() == "2";

							// Validation checks
							foreach (KeyValuePair<int, string> fieldCheck in validationCheckFields)
							{
								// A field whose value already failed to read in this row is not
								// checked again.
								if (!badValueFields.Contains(fieldCheck.Value))
								{
									switch (fieldCheck.Value)
									{

										case "id":
											// A zero id counts as empty, except in a pre-migration
											// check, where only a null id is reported.
											if (DoCheckRule(HealthCheckerRuleTypes.CheckForNulls))
												if (dataReader.IsDBNull(fieldCheck.Key) || (dataReader.GetInt32Safe(fieldCheck.Key) == 0 && !IsPreMigrationHealthCheck))
												{
													if (captureProspectSupplier)
														HealthCheckerFeedback.LogTableWarning("slook", dataReader, "Field 'slook.id' value is empty but should have a value", "id", "Id", isFistDataError);
													else
														HealthCheckerFeedback.LogTableError("slook", dataReader, "Field 'slook.id' value is empty but should have a value", "id", "Id", isFistDataError);
													isFistDataError = false;
												}
											break;

										case "datecreated":
											// A value equal to VariantBlankDate counts as empty,
											// just like a database null.
											if (DoCheckRule(HealthCheckerRuleTypes.CheckForNulls))
												if (dataReader.IsDBNull(fieldCheck.Key) || dataReader.GetDateTime(fieldCheck.Key) == VariantBlankDate)
												{
													if (captureProspectSupplier)
														HealthCheckerFeedback.LogTableWarning("slook", dataReader, "Field 'slook.datecreated' value is empty but should have a value", "id", "Id", isFistDataError);
													else
														HealthCheckerFeedback.LogTableError("slook", dataReader, "Field 'slook.datecreated' value is empty but should have a value", "id", "Id", isFistDataError);
													isFistDataError = false;
												}
											break;

										case "datemodified":
											if (DoCheckRule(HealthCheckerRuleTypes.CheckForNulls))
												if (dataReader.IsDBNull(fieldCheck.Key) || dataReader.GetDateTime(fieldCheck.Key) == VariantBlankDate)
												{
													if (captureProspectSupplier)
														HealthCheckerFeedback.LogTableWarning("slook", dataReader, "Field 'slook.datemodified' value is empty but should have a value", "id", "Id", isFistDataError);
													else
														HealthCheckerFeedback.LogTableError("slook", dataReader, "Field 'slook.datemodified' value is empty but should have a value", "id", "Id", isFistDataError);
													isFistDataError = false;
												}
											break;

										case "state":
											// State 0 counts as empty; rows whose state is 2
											// report this and the other empty values as warnings
											// because of the flag computed above.
											if (DoCheckRule(HealthCheckerRuleTypes.CheckForNulls))
												if (dataReader.IsDBNull(fieldCheck.Key) || dataReader.GetInt16Safe(fieldCheck.Key) == 0)
												{
													if (captureProspectSupplier)
														HealthCheckerFeedback.LogTableWarning("slook", dataReader, "Field 'slook.state' value is empty but should have a value", "id", "Id", isFistDataError); 
													else
														HealthCheckerFeedback.LogTableError("slook", dataReader, "Field 'slook.state' value is empty but should have a value", "id", "Id", isFistDataError); 
													
													isFistDataError = false;
												}
											break;

										case "lk_type":
											if (DoCheckRule(HealthCheckerRuleTypes.CheckUnrecognisedCodes))
											{
												if (!dataReader.IsDBNull(fieldCheck.Key))
												{
													string lk_type = dataReader.GetStringSafe(fieldCheck.Key);
													// Eight single-letter codes are accepted; the empty
													// string is not one of them, so with both rules on
													// an empty lk_type is reported once as unrecognised
													// and again as empty.
													if (lk_type != "A" && lk_type != "C" && lk_type != "D" && lk_type != "G" && lk_type != "O" && lk_type != "R" && lk_type != "T" && lk_type != "Y")
													{
														HealthCheckerFeedback.LogTableWarning("slook", dataReader, "Unrecognized code '" + lk_type.ToKeyDisplayText() + "' in field 'slook." + fieldCheck.Value + "'. Recognized codes are 'A, C, D, G, O, R, T, Y'", "id", "Id", isFistDataError);
														isFistDataError = false;
													}
												}
											}
											// This empty-value test runs after the code test and
											// does not depend on its outcome.
											if (DoCheckRule(HealthCheckerRuleTypes.CheckForNulls))
												if (dataReader.IsDBNull(fieldCheck.Key) || dataReader.GetStringSafe(fieldCheck.Key) == "")
												{
													if (captureProspectSupplier)
														HealthCheckerFeedback.LogTableWarning("slook", dataReader, "Field 'slook.lk_type' value is empty but should have a value", "id", "Id", isFistDataError);
													else
														HealthCheckerFeedback.LogTableError("slook", dataReader, "Field 'slook.lk_type' value is empty but should have a value", "id", "Id", isFistDataError);
													
													isFistDataError = false;
												}
											break;

										case "lk_code":
											if (DoCheckRule(HealthCheckerRuleTypes.CheckForNulls))
												if (dataReader.IsDBNull(fieldCheck.Key) || dataReader.GetStringSafe(fieldCheck.Key) == "")
												{
													if (captureProspectSupplier)
														HealthCheckerFeedback.LogTableWarning("slook", dataReader, "Field 'slook.lk_code' value is empty but should have a value", "id", "Id", isFistDataError);
													else
														HealthCheckerFeedback.LogTableError("slook", dataReader, "Field 'slook.lk_code' value is empty but should have a value", "id", "Id", isFistDataError);

													isFistDataError = false;
												}
											break;

										case "lk_desc":
											if (DoCheckRule(HealthCheckerRuleTypes.CheckForNulls))
												if (dataReader.IsDBNull(fieldCheck.Key) || dataReader.GetStringSafe(fieldCheck.Key) == "")
												{
													if (captureProspectSupplier)
														HealthCheckerFeedback.LogTableWarning("slook", dataReader, "Field 'slook.lk_desc' value is empty but should have a value", "id", "Id", isFistDataError);
													else
														HealthCheckerFeedback.LogTableError("slook", dataReader, "Field 'slook.lk_desc' value is empty but should have a value", "id", "Id", isFistDataError);

													isFistDataError = false;
												}
											break;
									}
								}
							}
						}
						// The reader is closed here, after the full scan or a cancellation, before
						// the duplicate query opens its own reader.
						dataReader.Close();
						dataReader = null;
					}
					HealthCheckerFeedback.LogEndTime("DHC.Table.slook,Summary,Invalid values");
				}

				// The start and end times are logged whenever this rule is on, even if
				// cancellation, a pre-migration check or a missing id column skips the query.
				if (DoCheckRule(HealthCheckerRuleTypes.CheckDuplicateValues))
				{
					HealthCheckerFeedback.LogStartTime("DHC.Table.slook,Summary,Duplicates");
					if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && fieldNames.Contains("id"))
					{
						HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
						// Returns one row per id that appears more than once; for example, an id
						// held by three rows gives one result row and so one error.
						SqlDataReader dataReader = Database.GetDataReader("SELECT [id], count(*) FROM [slook] GROUP BY [id] HAVING count(*) > 1", "slook", "");
						if (dataReader != null)
						{
							int feedbackBatchCount = 0;
							while (dataReader.Read())
							{
								// The last argument is true for the first result and again each
								// time the counter wraps to zero, so results 1 and 100001 get
								// true.
								HealthCheckerFeedback.LogTableError("slook", dataReader, "Duplicate values '" + dataReader.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", feedbackBatchCount == 0);
								feedbackBatchCount++;
								if (feedbackBatchCount == 100000)
									feedbackBatchCount = 0;
							}
							dataReader.Close();
							dataReader = null;
						}
					}
					HealthCheckerFeedback.LogEndTime("DHC.Table.slook,Summary,Duplicates");
				}
			}
            // Reached whether or not the table exists, closing the phase opened at the start.
            HealthCheckerFeedback.LogPhaseEnd();
		}
	}
}
