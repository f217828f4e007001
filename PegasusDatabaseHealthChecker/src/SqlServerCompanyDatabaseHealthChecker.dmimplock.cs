/*
 * Checks the dmimplock table of a company database for bad values and duplicate ids, logging
 * findings through HealthCheckerFeedback. If the table exists, the method reads its field names
 * and builds three lists: fields to read as integers, dates to test for very old values, and
 * fields to test for emptiness. A single forward-only reader then streams every row through those
 * lists until the rows run out or the run is cancelled. A grouped query then reports repeated id
 * values. A phase start and end bracket the whole method, and a start and end time bracket each
 * pass.
 */
using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    internal partial class SqlServerCompanyDatabaseHealthChecker : CoreHealthChecker
    {


		/// <summary>
		/// LogPhaseEnd at the end runs whether or not the table exists, so the phase is always
		/// closed once it has been opened.
		/// </summary>
		private void ValidateTable_dmimplock()
		{
			HealthCheckerFeedback.LogPhaseStart("Table dmimplock", "dmimplock", "Importer Lock Table");

			// With no dmimplock table, no check runs and only the phase end is logged.
			if (Database.DoesTableExist("dmimplock"))
			{
				string[] fieldNames = Database.GetAllFieldNames("dmimplock");

				List<string> integerList = new List<string>();
				// Only "id" goes into the integer list. Reading it through ToString brings out
				// values the provider cannot convert, such as decimals too large for the field.
				if ((DoCheckRule(HealthCheckerRuleTypes.CompanyHealthCheckupgradeimplock_IntegerCheck)) && (fieldNames.Contains("id")))
					integerList.Add("id");


				// Each entry pairs a column's position in fieldNames with its name, and the row is
				// later read by that position. This relies on GetAllFieldNames returning columns
				// in the same order as the reader's SELECT *.
				List<KeyValuePair<int, string>> dateList = new List<KeyValuePair<int, string>>();
				if ((DoCheckRule(HealthCheckerRuleTypes.CompanyHealthCheckupgradeimplock_DateCheck)) && (fieldNames.Contains("datecreated")))
					dateList.Add(new KeyValuePair<int, string>(HealthCheckerExtensionMethods.GetArrayIndex(fieldNames, "datecreated"), "datecreated"));
				if ((DoCheckRule(HealthCheckerRuleTypes.CompanyHealthCheckupgradeimplock_DateCheck)) && (fieldNames.Contains("datemodified")))
					dateList.Add(new KeyValuePair<int, string>(HealthCheckerExtensionMethods.GetArrayIndex(fieldNames, "datemodified"), "datemodified"));

				// Unlike the other lists, this one is filled without a rule test; the EmptyCheck
				// rule is tested per field inside the row loop instead. With that rule off, the
				// table is still scanned whenever one of these columns exists, but no empty-value
				// finding is logged.
				List<KeyValuePair<int, string>> emptyList = new List<KeyValuePair<int, string>>();
				if (fieldNames.Contains("id"))
					emptyList.Add(new KeyValuePair<int, string>(HealthCheckerExtensionMethods.GetArrayIndex(fieldNames, "id"), "id"));
				if (fieldNames.Contains("datecreated"))
					emptyList.Add(new KeyValuePair<int, string>(HealthCheckerExtensionMethods.GetArrayIndex(fieldNames, "datecreated"), "datecreated"));
				if (fieldNames.Contains("datemodified"))
					emptyList.Add(new KeyValuePair<int, string>(HealthCheckerExtensionMethods.GetArrayIndex(fieldNames, "datemodified"), "datemodified"));
				if (fieldNames.Contains("state"))
					emptyList.Add(new KeyValuePair<int, string>(HealthCheckerExtensionMethods.GetArrayIndex(fieldNames, "state"), "state"));

				if ((integerList.Count > 0) || (dateList.Count > 0) || (emptyList.Count > 0))
				{
					HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
					HealthCheckerFeedback.LogStartTime("DHC.Table.dmimplock,Summary,Invalid values");
					SqlDataReader dr = Database.GetDataReader("SELECT * FROM [dmimplock]", "dmimplock");
					if (dr != null)
					{
						int batchCount = 0;
						// firstException is passed to the log calls and stays true only until the
						// first integer or empty-value finding in any row. Date findings and other
						// exceptions pass their own values.
						bool firstException = true;
						int batchNumber = 0;
						string valueAsString = string.Empty;
						// Cancellation ends the loop between rows, and the reader is still closed
						// afterwards.
						while ((HealthCheckerFeedback.Result.ProcessCancelled != true) && (dr.Read() == true))
						{
							// Holds the fields from this row that threw InvalidOperationException,
							// so the empty check below skips values already reported as
							// unreadable.
							List<string> integerExceptions = new List<string>();

							foreach (string fieldName in integerList)
							{
								try
								{
									valueAsString = dr[fieldName].ToString();
								}
								catch (InvalidOperationException e)
								{
									// Only this InvalidOperationException branch adds the field to
									// integerExceptions. A field that fails with any other
									// exception is logged and still goes through the empty check.
									if (e.Message.StartsWith("The provider could not determine the Decimal value"))
									{
										HealthCheckerFeedback.LogTableError("dmimplock", dr, "Cannot read value from 'dmimplock." + fieldName + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", firstException);
									}
									else
									{
										HealthCheckerFeedback.LogTableError("dmimplock", dr, "Cannot read value from 'dmimplock." + fieldName + "'. Reason: " + e.Message + ".", "id", "Id", firstException);
									}
									integerExceptions.Add(fieldName);
									firstException = false;
								}
								catch (Exception e)
								{
									HealthCheckerFeedback.LogTableError("dmimplock", dr, "Cannot read value from 'dmimplock." + fieldName + "'. Reason: " + e.Message + ".", "id", "Id", firstException);
									firstException = false;
								}
								// batchCount counts integer-field reads, not rows. With only "id"
								// listed, the "batch 1" message appears after 100,000 rows; with
								// an empty integer list, no batch message is logged.
								batchCount++;
								if (batchCount == 100000)
								{
									batchNumber++;
									HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", batchNumber));
									batchCount = 0;
								}
							}

							foreach (KeyValuePair<int, string> fieldToTest in dateList)
							{
								// Years 1753 to 1898 give a warning and years before 1753, the
								// lower limit of SQL Server datetime, give an error. For example,
								// 1752 is an error, 1850 is a warning and 1899 passes.
								if ((!(dr.IsDBNull(fieldToTest.Key))) && ((dr.GetDateTime(fieldToTest.Key).Year < 1899)))
								{
									DateTime testDate = dr.GetDateTime(fieldToTest.Key);
									if ((testDate.Year < 1753))
										HealthCheckerFeedback.LogTableError("dmimplock", dr, "Invalid date '" + testDate.ToString("dd/MM/yyyy") + "' in field '" + fieldToTest.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
									else
										HealthCheckerFeedback.LogTableWarning("dmimplock", dr, "Suspect date '" + testDate.ToString("dd/MM/yyyy") + "' in field '" + fieldToTest.Value + "'. Very old date encountered.", "id", "Unique ID", true);
								}
							}

							// A row whose state reads as "2" has its empty-value findings logged
							// as warnings instead of errors.
							bool finishedUpgrade = ((fieldNames.Contains("state")) && (dr["state"].ToString() == "2"));

							foreach (KeyValuePair<int, string> fieldToTest in emptyList)
							{
								if (!(integerExceptions.Contains(fieldToTest.Value)))
								{
									switch (fieldToTest.Value)
									{
										case "id":
											if (DoCheckRule(HealthCheckerRuleTypes.CompanyHealthCheckupgradeimplock_EmptyCheck))
											{
												// A NULL id always counts as empty. A zero id counts
												// as empty only when this is not a pre-migration
												// check.
												if (dr.IsDBNull(fieldToTest.Key) || ((!(dr.IsDBNull(fieldToTest.Key))) && (dr.GetInt32Safe(fieldToTest.Key) == 0) && (IsPreMigrationHealthCheck == false)))
												{
													if (finishedUpgrade)
														HealthCheckerFeedback.LogTableWarning("dmimplock", dr, "Field 'dmimplock.id' value is empty but should have a value", "id", "Id", firstException);
													else
														HealthCheckerFeedback.LogTableError("dmimplock", dr, "Field 'dmimplock.id' value is empty but should have a value", "id", "Id", firstException);

													firstException = false;
												}
											}
											break;
										case "datecreated":
											if (DoCheckRule(HealthCheckerRuleTypes.CompanyHealthCheckupgradeimplock_EmptyCheck))
											{
												// A date counts as empty when it is NULL or equal to
												// VariantBlankDate; datemodified below uses the same
												// test.
												if (dr.IsDBNull(fieldToTest.Key) || ((!(dr.IsDBNull(fieldToTest.Key))) && (dr.GetDateTime(fieldToTest.Key) == VariantBlankDate)))
												{
													if (finishedUpgrade)
														HealthCheckerFeedback.LogTableWarning("dmimplock", dr, "Field 'dmimplock.datecreated' value is empty but should have a value", "id", "Id", firstException);
													else
														HealthCheckerFeedback.LogTableError("dmimplock", dr, "Field 'dmimplock.datecreated' value is empty but should have a value", "id", "Id", firstException);

													firstException = false;
												}
											}
											break;
										case "datemodified":
											if (DoCheckRule(HealthCheckerRuleTypes.CompanyHealthCheckupgradeimplock_EmptyCheck))
											{
												if (dr.IsDBNull(fieldToTest.Key) || ((!(dr.IsDBNull(fieldToTest.Key))) && (dr.GetDateTime(fieldToTest.Key) == VariantBlankDate)))
												{
													if (finishedUpgrade)
														HealthCheckerFeedback.LogTableWarning("dmimplock", dr, "Field 'dmimplock.datemodified' value is empty but should have a value", "id", "Id", firstException);
													else
														HealthCheckerFeedback.LogTableError("dmimplock", dr, "Field 'dmimplock.datemodified' value is empty but should have a value", "id", "Id", firstException);

													firstException = false;
												}
											}
											break;
										case "state":
											if (DoCheckRule(HealthCheckerRuleTypes.CompanyHealthCheckupgradeimplock_EmptyCheck))
											{
												// A state of 0 or NULL is empty. Such a row cannot
												// have finishedUpgrade set, so this finding is
												// always logged as an error.
												if (dr.IsDBNull(fieldToTest.Key) || ((!(dr.IsDBNull(fieldToTest.Key))) && (dr.GetInt16Safe(fieldToTest.Key) == 0)))
												{
													if (finishedUpgrade)
														HealthCheckerFeedback.LogTableWarning("dmimplock", dr, "Field 'dmimplock.state' value is empty but should have a value", "id", "Id", firstException);
													else
														HealthCheckerFeedback.LogTableError("dmimplock", dr, "Field 'dmimplock.state' value is empty but should have a value", "id", "Id", firstException);

													firstException = false;
												}
											}
											break;
									}
								}
							}
						}
						// The reader is closed before the duplicate query opens its own reader.
						dr.Close();
						dr = null;
					}
					HealthCheckerFeedback.LogEndTime("DHC.Table.dmimplock,Summary,Invalid values");
				}

				if (DoCheckRule(HealthCheckerRuleTypes.CompanyHealthCheckupgradeimplock_DuplicateCheck))
				{
					HealthCheckerFeedback.LogStartTime("DHC.Table.dmimplock,Summary,Duplicates");

					// The start and end times are still logged when the run is cancelled, when
					// this is a pre-migration check or when there is no id column.
					if ((HealthCheckerFeedback.Result.ProcessCancelled != true) && (!(IsPreMigrationHealthCheck)) && (fieldNames.Contains("id")))
					{
						HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
						SqlDataReader dr = Database.GetDataReader(@"SELECT [id], count(*) FROM [dmimplock] GROUP BY [id] HAVING count(*) > 1", "dmimplock");
						if (dr != null)
						{
							int batchCount = 0;
							while (dr.Read() == true)
							{
								// The last argument is true for the first duplicate group and
								// after every reset. With 100,001 groups, both the 1st and the
								// 100,001st pass true.
								HealthCheckerFeedback.LogTableError("dmimplock", dr, "Duplicate values '" + HealthCheckerExtensionMethods.GetExpression(dr, "id") + "' found in 'id'. This should be unique.", "id", "Id", (batchCount == 0));
								batchCount++;
								if (batchCount == 100000)
									batchCount = 0;
							}
							dr.Close();
							dr = null;
						}
					}
					HealthCheckerFeedback.LogEndTime("DHC.Table.dmimplock,Summary,Duplicates");
				}
			}
			HealthCheckerFeedback.LogPhaseEnd();
		}

    }
}
