/*
 * Checks the rows of the Foxpro nextid table and reports bad values through HealthCheckerFeedback.
 * The table is read only if it exists, and its field names decide which checks are set up, while
 * DoCheckRule decides which rules run. A single pass over every row checks three things: required
 * fields can be read, dates are not too old, and dependent fields are filled in. A second grouped
 * query then reports duplicate id values, but not during a pre-migration check.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces.ExtensionMethods;
using IsolationLevel = System.Data.IsolationLevel;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
	/// <summary>
	/// Validate the Foxpro system tables
	/// </summary>
	internal partial class FoxproSystemDatabaseHealthChecker : CoreHealthChecker
	{
		#region Validate nextid

		/// <summary>
		/// Check the values in the nextid table
		/// </summary>
		private void ValidateTable_nextid()
		{
			// Every path through the method ends at the matching LogPhaseEnd below, even when the
			// table is missing.
			HealthCheckerFeedback.LogPhaseStart("Table nextid", "nextid", "Next ID");

			if (Database.DoesTableExist("nextid"))
			{
				// get list of fields in table
				string[] fieldNames = Database.GetAllFieldNames("nextid", "");

				// these fields have to have values
				List<string> validateNotEmpty = new List<string>();

				// A field is only checked if it exists in this table, so older table layouts
				// without some columns get no errors for them.
				if (DoCheckRule(HealthCheckerRuleTypes.NotEmpty) && fieldNames.Contains("id")) validateNotEmpty.Add("id");
				if (DoCheckRule(HealthCheckerRuleTypes.NotEmpty) && fieldNames.Contains("nextid")) validateNotEmpty.Add("nextid");

				// these fields have to have dates
				List<KeyValuePair<int, string>> validateDates = new List<KeyValuePair<int, string>>();
				// The +1 moves past the recno column that the row query puts first, so the key is
				// the field's position in the reader. For example, if datecreated is at index 2 in
				// fieldNames, it is read at ordinal 3.
				if (DoCheckRule(HealthCheckerRuleTypes.Dates) && fieldNames.Contains("datecreated")) validateDates.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datecreated") + 1, "datecreated"));
				if (DoCheckRule(HealthCheckerRuleTypes.Dates) && fieldNames.Contains("datemodified")) validateDates.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datemodified") + 1, "datemodified"));

				// these fields need to be populated if another field is populated
				List<KeyValuePair<int, string>> validateIfNulls = new List<KeyValuePair<int, string>>();
				// These four are not gated by DoCheckRule here; the rule is tested for each row in
				// the switch below.
				if (fieldNames.Contains("id")) validateIfNulls.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("id") + 1, "id"));
				if (fieldNames.Contains("datecreated")) validateIfNulls.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datecreated") + 1, "datecreated"));
				if (fieldNames.Contains("datemodified")) validateIfNulls.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datemodified") + 1, "datemodified"));
				if (fieldNames.Contains("state")) validateIfNulls.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("state") + 1, "state"));

				// The full table scan is skipped when no check applies to this table's layout.
				if (validateNotEmpty.Count > 0 || validateDates.Count > 0 || validateIfNulls.Count > 0)
				{
					HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");

					HealthCheckerFeedback.LogStartTime("DHC.Table.nextid,Summary,Invalid values");

					// check invalid values
					var reader = Database.GetDataReader("SELECT RecNo() as recno, * FROM nextid", "nextid", "");

					if (reader != null)
					{
						// invalid data reader available

						int recordBatchCount = 0;	// when reaches 100.000 batch count goes up by 1
						// Passed to the logging calls and then cleared, so only the first logged
						// problem gets true.
						bool errorAdded = true;		// true until the first error has been logged
						int batchCount = 0;
						string value = string.Empty;

						// Cancelling stops the scan between rows; the reader is still closed
						// afterwards.
						while (!HealthCheckerFeedback.Result.ProcessCancelled && reader.Read())
						{
							List<string> columnsError = new List<string>();

							// check the not empty columns for values
							foreach (string fieldname in validateNotEmpty)
							{
								try
								{
									// Reading the value through the indexer makes the provider
									// convert it, which is where unreadable values such as
									// oversized decimals show up.
									value = reader[fieldname].ToString();
								}
								catch (InvalidOperationException ex)
								{
									if (ex.Message.StartsWith("The provider could not determine the Decimal value")) HealthCheckerFeedback.LogTableError("nextid", reader, "Cannot read value from 'nextid." + fieldname + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", errorAdded);
									else HealthCheckerFeedback.LogTableError("nextid", reader, "Cannot read value from 'nextid." + fieldname + "'. Reason: " + ex.Message + ".", "id", "Id", errorAdded);
									// Recording the field stops the conditional check below from
									// reading the same bad value again for this row.
									columnsError.Add(fieldname);
									errorAdded = false;
								}
								catch (Exception ex)
								{
									HealthCheckerFeedback.LogTableError("nextid", reader, "Cannot read value from 'nextid." + fieldname + "'. Reason: " + ex.Message + ".", "id", "Id", errorAdded);
									errorAdded = false;
								}

								// This counter goes up once for each field checked, not once for
								// each row, and a batch message is written at every 100000.
								recordBatchCount++;
								if (recordBatchCount == 100000)
								{
									batchCount++;
									HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", batchCount));
									recordBatchCount = 0;
								}
							}

							// check columns with dates for very old values
							foreach (KeyValuePair<int, string> columnInfo in validateDates)
							{
								// Only dates before 1899 are looked at; the year then picks
								// between an error and a warning.
								if (!reader.IsDBNull(columnInfo.Key) && reader.GetDateTime(columnInfo.Key).Year < 1899)
								{
									DateTime dateValue = reader.GetDateTime(columnInfo.Key);

									// For example, a year of 1700 is logged as an error, while
									// 1800 is only a warning. 1753 is the earliest date allowed
									// here.
									if (dateValue.Year < 1753) HealthCheckerFeedback.LogTableError("nextid", reader, "Invalid date '" + dateValue.ToString("dd/MM/yyyy") + "' in field '" + columnInfo.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
									else HealthCheckerFeedback.LogTableWarning("nextid", reader, "Suspect date '" + dateValue.ToString("dd/MM/yyyy") + "' in field '" + columnInfo.Value + "'. Very old date encountered.", "id", "Unique ID", true);
								}
							}
							// is state of 2 (void 'historic transactions')
							var isVoid = fieldNames.Contains("state") && reader["state"].ToString() == "2";

							// check column with values where other values
							// should be populated if it is
							foreach (KeyValuePair<int, string> columnInfo in validateIfNulls)
							{
								// Fields that already failed to read in this row are skipped.
								if (!columnsError.Contains(columnInfo.Value))
								{
									bool valuesInError = false;

									switch (columnInfo.Value)
									{
										case "id":
											// A null id is always an error. An id of zero is an
											// error unless this is a pre-migration check.
											if (DoCheckRule(HealthCheckerRuleTypes.ConditionalNullReplacementNotEmpty))
											{
												if (reader.IsDBNull(columnInfo.Key)) valuesInError = true;
												else if (reader.GetDecimalSafe(columnInfo.Key) == 0) valuesInError = !IsPreMigrationHealthCheck;
											}
											break;
										case "datecreated":
											if (DoCheckRule(HealthCheckerRuleTypes.ConditionalNullReplacementNotEmpty))
											{
												// A date equal to VariantBlankDate counts as empty,
												// just like a null.
												if (reader.IsDBNull(columnInfo.Key) || reader.GetDateTime(columnInfo.Key) == VariantBlankDate) valuesInError = true;
											}
											break;
										case "datemodified":
											if (DoCheckRule(HealthCheckerRuleTypes.ConditionalNullReplacementNotEmpty))
											{
												if (reader.IsDBNull(columnInfo.Key) || reader.GetDateTime(columnInfo.Key) == VariantBlankDate) valuesInError = true;
											}
											break;
										case "state":
											if (DoCheckRule(HealthCheckerRuleTypes.ConditionalNullReplacementNotEmpty))
											{
												// A state of zero counts as empty.
												if (reader.IsDBNull(columnInfo.Key) || reader.GetInt16Safe(columnInfo.Key) == 0) valuesInError = true;
											}
											break;
										default:
											// This is not reached with the current list, which
											// only holds the four names handled above.
											continue;
									}

									if (valuesInError)
									{
										// Rows whose state is 2 get a warning instead of an error
										// for the same empty field.
										if (isVoid) HealthCheckerFeedback.LogTableWarning("nextid", reader, "Field 'nextid." + columnInfo.Value + "' value is empty but should have a value", "id", "Id", errorAdded);
										else HealthCheckerFeedback.LogTableError("nextid", reader, "Field 'nextid." + columnInfo.Value + "' value is empty but should have a value", "id", "Id", errorAdded);
										errorAdded = false;
									}
								}

							}
						}

						// Closing the reader here frees it before the duplicate query opens its
						// own reader on the same table.
						reader.Close();
						reader = null;
					}

					HealthCheckerFeedback.LogEndTime("DHC.Table.nextid,Summary,Invalid values");
				}

				// The start and end times are logged whenever this rule is on, even when the check
				// itself is skipped.
				if (DoCheckRule(HealthCheckerRuleTypes.DuplicateKeys))
				{
					HealthCheckerFeedback.LogStartTime("DHC.Table.nextid,Summary,Duplicates");

					// is everything okay and is duplicate key checking needed
					if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck)
					{
						if (fieldNames.Contains("id"))
						{
							HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

							// Each row returned is an id value that appears more than once.
							var reader = Database.GetDataReader("SELECT id, count(*) FROM nextid GROUP BY id HAVING count(*) > 1", "nextid", "");

							if (reader != null)
							{
								int recordBatchCount = 0;
								while (reader.Read())
								{
									// The last argument is true for the first duplicate and again
									// after each run of 100000, because the counter wraps to zero.
									HealthCheckerFeedback.LogTableError("nextid", reader, "Duplicate values '" + reader.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", recordBatchCount == 0);

									recordBatchCount++;
									if (recordBatchCount == 100000) recordBatchCount = 0;
								}

								reader.Close();
								reader = null;
							}
						}
					}

					// This closes the timing opened for duplicates, whether or not the query ran.
					HealthCheckerFeedback.LogEndTime("DHC.Table.nextid,Summary,Duplicates");
				}
			}

			HealthCheckerFeedback.LogPhaseEnd();
		}

		#endregion
	}
}
