/*
 * Checks the wpnps table of a company database, but only if the table exists, and reports bad data
 * through HealthCheckerFeedback. It reads the column names once and builds three lists from them:
 * columns to read, date columns and columns to check for empty values. It then reads every row
 * once, logging unreadable values, dates before 1899, and empty required fields. A second section
 * runs grouping queries to find repeated wpo_code and id values. The cancellation flag is checked
 * before each row and before each duplicate query, and phase and timing markers wrap each section.
 */
using System;
using System.ComponentModel.Composition;
using System.Data.SqlClient;
using System.Collections.Generic;

using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;
using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;

using System.Linq;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
	// ************************************************************************
	internal partial class SqlServerCompanyDatabaseHealthChecker : CoreHealthChecker
	{
		// -------------------------------------------------------------------------
		// Table wpNPS
		// -------------------------------------------------------------------------
		private void ValidateTable_wpnps()
		{
			// The phase is opened even when the table is missing; the LogPhaseEnd call at the end
			// closes it on both paths.
			HealthCheckerFeedback.LogPhaseStart("Table wpnps",
												"wpnps",
												"Pension Pay. Sources");

			if (Database.DoesTableExist("wpnps"))
			{
				// The position of a name in this array is later passed to the reader as a column
				// ordinal, so the order must match the column order that SELECT * returns.
				string[] ordinals = Database.GetAllFieldNames("wpnps", "");
				// Fields named here are read by name for every row. A read that throws is logged
				// instead of stopping the scan.
				List<string> nulls = new List<string>();
				// ReSharper disable once InconsistentNaming
				List<KeyValuePair<Int32, string>> dates = new List<KeyValuePair<Int32, string>>();

				// Check not null
				if (DoCheckRule(HealthCheckerRuleTypes.NotNull))
				{
					// Only id is read this way, and only when the NotNull rule is enabled.
					if (ordinals.Contains("id"))
					{   // Unique ID
						nulls.Add("id");
					}
				}

				// Check date fields for suspect dates
				if (DoCheckRule(HealthCheckerRuleTypes.SuspectDate))
				{
					// Each entry pairs the column ordinal with its name: the ordinal is used for
					// reader access and the name for messages.
					if (ordinals.Contains("datecreated"))
					{   // Date Created
						dates.Add(new KeyValuePair<int, string>(ordinals.GetArrayIndex("datecreated"), "datecreated"));
					}
				}

				// Both date columns are controlled by the same SuspectDate rule, so they are
				// always checked together or not at all.
				if (DoCheckRule(HealthCheckerRuleTypes.SuspectDate))
				{
					if (ordinals.Contains("datemodified"))
					{   // Date Modified
						dates.Add(new KeyValuePair<int, string>(ordinals.GetArrayIndex("datemodified"), "datemodified"));
					}
				}
				// Checks
				List<KeyValuePair<Int32, string>> validationChecks = new List<KeyValuePair<Int32, string>>();

				// These entries are added whether or not any rule is on; each case in the row loop
				// checks the ManyToMany rule again before it logs anything.
				if (ordinals.Contains("id"))
				{
					validationChecks.Add(new KeyValuePair<Int32, string>(ordinals.GetArrayIndex("id"), "id"));
				}

				if (ordinals.Contains("datecreated"))
				{
					validationChecks.Add(new KeyValuePair<Int32, string>(ordinals.GetArrayIndex("datecreated"), "datecreated"));
				}

				if (ordinals.Contains("datemodified"))
				{
					validationChecks.Add(new KeyValuePair<Int32, string>(ordinals.GetArrayIndex("datemodified"), "datemodified"));
				}

				if (ordinals.Contains("state"))
				{
					validationChecks.Add(new KeyValuePair<Int32, string>(ordinals.GetArrayIndex("state"), "state"));
				}

				if (ordinals.Contains("wpo_code"))
				{
					validationChecks.Add(new KeyValuePair<Int32, string>(ordinals.GetArrayIndex("wpo_code"), "wpo_code"));
				}

				if (ordinals.Contains("wpo_desc"))
				{
					validationChecks.Add(new KeyValuePair<Int32, string>(ordinals.GetArrayIndex("wpo_desc"), "wpo_desc"));
				}

				// Run the checks ?
				if ((nulls.Count > 0) || (dates.Count > 0) || (validationChecks.Count > 0))
				{
					HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
					// The same key is passed to LogEndTime below, so this marker and that one must
					// be changed together.
					HealthCheckerFeedback.LogStartTime("DHC.Table.wpnps,Summary,Invalid values");
					// If the reader is null, the row loop is skipped but the end-time marker is
					// still logged.
					SqlDataReader reader = Database.GetDataReader(
							"SELECT *"
						+ " FROM [wpnps]",
						"wpnps",
						"");

					if (reader != null)
					{
						// recordCount is increased once per field read in the nulls loop, not once
						// per row. With only id in that list, 250,000 rows produce batch messages
						// 1 and 2.
						int recordCount = 0;
						// firstPass is passed to the read and empty-value log calls and is cleared
						// after the first one fires. The date messages always pass true.
						bool firstPass = true;
						int batchCount = 0;
						string value = string.Empty;

						// Cancellation is checked before each row is read, so a cancelled run
						// stops between rows and still closes the reader below.
						while ((!HealthCheckerFeedback.Result.ProcessCancelled) && (reader.Read()))
						{
							// errored is rebuilt for every row, so a read failure only suppresses
							// the validation checks for that same row.
							List<string> errored = new List<string>();

							// nulls
							foreach (string fieldName in nulls)
							{
								try
								{
									value = reader[fieldName].ToString();
								}
								catch (InvalidOperationException exc)
								{
									// The decimal-overflow case is found by matching the start of
									// the provider's message text, and it gets a more specific
									// explanation.
									if (exc.Message.StartsWith("The provider could not determine the Decimal value"))
									{
										HealthCheckerFeedback.LogTableError("wpnps", reader, "Cannot read value from 'wpnps." + fieldName
														+ "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.",
															"wpo_code", "Pen. Pay Source Code", firstPass);
									}
									else
									{
										HealthCheckerFeedback.LogTableError("wpnps", reader, "Cannot read value from 'wpnps." + fieldName + "'. Reason: " + exc.Message + ".",
															"wpo_code", "Pen. Pay Source Code", firstPass);
									}

									// Only this branch marks the field as errored. A general
									// exception is logged, but the field is still checked later in
									// the same row.
									errored.Add(fieldName);
									firstPass = false;
								}
								catch (Exception exc)
								{
									HealthCheckerFeedback.LogTableError("wpnps", reader, "Cannot read value from 'wpnps." + fieldName + "'. Reason: " + exc.Message + ".",
														"wpo_code", "Pen. Pay Source Code", firstPass);
									firstPass = false;
								}

								recordCount += 1;

								if (recordCount == 100000)
								{
									batchCount += 1;
									HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", batchCount));
									recordCount = 0;
								}
							}

							// Check date fields for suspect dates
							foreach (var fieldName in dates)
							{
								// Years from 1753 to 1898 give a warning, years before 1753 give
								// an error, and later years give nothing; for example, 1752 is an
								// error, 1850 a warning and 1900 passes.
								if (!reader.IsDBNull(fieldName.Key))
								{
									if (reader.GetDateTime(fieldName.Key).Year < 1899)
									{
										DateTime dt = reader.GetDateTime(fieldName.Key);

										if (dt.Year < 1753)
										{
											HealthCheckerFeedback.LogTableError("wpnps", reader, "Invalid date '" + dt.ToString("dd/MM/yyyy") + "' in field '" + fieldName.Value + "'. Cannot have a date prior to 01/01/1753.",
																				"id", "Unique ID", true);
										}
										else
										{
											HealthCheckerFeedback.LogTableWarning("wpnps", reader, "Suspect date '" + dt.ToString("dd/MM/yyyy") + "' in field '" + fieldName.Value + "'. Very old date encountered.",
																					"id", "Unique ID", true);
										}
									}
								}
							}

							// Exclude certain records
							bool isActive = ((ordinals.Contains("state")) && (reader["state"].ToString() == "2"));

							// Checks
							foreach (var fieldName in validationChecks)
							{
								// Ignore if already validated via a null check
								if (!errored.Contains(fieldName.Value))
								{
									// isActive is true only when a state column exists and its
									// text is "2". Empty fields on those rows are logged as
									// warnings, and on every other row as errors.
									switch (fieldName.Value)
									{
										case "id":  
											if (DoCheckRule(HealthCheckerRuleTypes.ManyToMany))
											{
												// A null id is always flagged. A zero id is flagged
												// only outside a pre-migration check.
												if ((reader.IsDBNull(fieldName.Key)) || ((reader.GetInt32Safe(fieldName.Key) == 0) && (!IsPreMigrationHealthCheck)))
												{
													if (isActive)
													{
														HealthCheckerFeedback.LogTableWarning("wpnps", reader, "Field 'wpnps.id' value is empty but should have a value",
																							"wpo_code", "Pen. Pay Source Code", firstPass);
													}
													else
													{
														HealthCheckerFeedback.LogTableError("wpnps", reader, "Field 'wpnps.id' value is empty but should have a value",
																							"wpo_code", "Pen. Pay Source Code", firstPass);
													}

													firstPass = false;
												}
											}

											break;

										case "datecreated":
											if (DoCheckRule(HealthCheckerRuleTypes.ManyToMany))
											{
												// A value equal to VariantBlankDate counts as empty,
												// just like a database null.
												if ((reader.IsDBNull(fieldName.Key)) || (reader.GetDateTime(fieldName.Key) == VariantBlankDate))
												{
													if (isActive)
													{
														HealthCheckerFeedback.LogTableWarning("wpnps", reader, "Field 'wpnps.datecreated' value is empty but should have a value",
																							  "wpo_code", "Pen. Pay Source Code", firstPass);
													}
													else
													{
														HealthCheckerFeedback.LogTableError("wpnps", reader, "Field 'wpnps.datecreated' value is empty but should have a value",
																							"wpo_code", "Pen. Pay Source Code", firstPass);
													}

													firstPass = false;
												}
											}

											break;

										case "datemodified":
											if (DoCheckRule(HealthCheckerRuleTypes.ManyToMany))
											{
												if ((reader.IsDBNull(fieldName.Key)) || (reader.GetDateTime(fieldName.Key) == VariantBlankDate))
												{
													if (isActive)
													{
														HealthCheckerFeedback.LogTableWarning("wpnps", reader, "Field 'wpnps.datemodified' value is empty but should have a value",
																							  "wpo_code", "Pen. Pay Source Code", firstPass);
													}
													else
													{
														HealthCheckerFeedback.LogTableError("wpnps", reader, "Field 'wpnps.datemodified' value is empty but should have a value",
																							"wpo_code", "Pen. Pay Source Code", firstPass);
													}

													firstPass = false;
												}
											}

											break;

										case "state":
											if (DoCheckRule(HealthCheckerRuleTypes.ManyToMany))
											{
												// A null or zero state counts as empty. A row like
												// that can never have isActive set, so it is always
												// logged as an error.
												if ((reader.IsDBNull(fieldName.Key)) || (reader.GetInt16Safe(fieldName.Key) == 0))
												{
													if (isActive)
													{
														HealthCheckerFeedback.LogTableWarning("wpnps", reader, "Field 'wpnps.state' value is empty but should have a value",
																							  "wpo_code", "Pen. Pay Source Code", firstPass);
													}
													else
													{
														HealthCheckerFeedback.LogTableError("wpnps", reader, "Field 'wpnps.state' value is empty but should have a value",
																							"wpo_code", "Pen. Pay Source Code", firstPass);
													}

													firstPass = false;
												}
											}

											break;

										case "wpo_code":
											if (DoCheckRule(HealthCheckerRuleTypes.ManyToMany))
											{
												// For both text columns, an empty result from
												// GetStringSafe counts the same as a null.
												if ((reader.IsDBNull(fieldName.Key)) || (reader.GetStringSafe(fieldName.Key) == ""))
												{
													if (isActive)
													{
														HealthCheckerFeedback.LogTableWarning("wpnps", reader, "Field 'wpnps.wpo_code' value is empty but should have a value",
																							  "wpo_code", "Pen. Pay Source Code", firstPass);
													}
													else
													{
														HealthCheckerFeedback.LogTableError("wpnps", reader, "Field 'wpnps.wpo_code' value is empty but should have a value",
																							"wpo_code", "Pen. Pay Source Code", firstPass);
													}

													firstPass = false;
												}
											}

											break;

										case "wpo_desc":
											if (DoCheckRule(HealthCheckerRuleTypes.ManyToMany))
											{
												if ((reader.IsDBNull(fieldName.Key)) || (reader.GetStringSafe(fieldName.Key) == ""))
												{
													if (isActive)
													{
														HealthCheckerFeedback.LogTableWarning("wpnps", reader, "Field 'wpnps.wpo_desc' value is empty but should have a value",
																							  "wpo_code", "Pen. Pay Source Code", firstPass);
													}
													else
													{
														HealthCheckerFeedback.LogTableError("wpnps", reader, "Field 'wpnps.wpo_desc' value is empty but should have a value",
																							"wpo_code", "Pen. Pay Source Code", firstPass);
													}

													firstPass = false;
												}
											}

											break;

									} //switch (fieldName.Value)

								}
							}
						}

						// The reader is closed whether the loop ended at the last row or on
						// cancellation.
						reader.Close();
						reader = null;
					}

					// Done
					HealthCheckerFeedback.LogEndTime("DHC.Table.wpnps,Summary,Invalid values");
				}

				// Check for duplicates
				if (DoCheckRule(HealthCheckerRuleTypes.Duplicates))
				{
					// The duplicates section depends only on its own rule, so it runs even when
					// the invalid-values section was skipped.
					HealthCheckerFeedback.LogStartTime("DHC.Table.wpnps,Summary,Duplicates");

					// wpnps->wpo_code
					if (!HealthCheckerFeedback.Result.ProcessCancelled)
					{
						if (ordinals.Contains("wpo_code"))
						{
							HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
							// Each row returned is one wpo_code value that occurs more than once,
							// with its count. SQL Server GROUP BY puts all NULLs in one group, so
							// repeated NULL codes are reported too.
							SqlDataReader reader = Database.GetDataReader(
									"SELECT [wpo_code], count(*)"
								+ " FROM [wpnps]"
								+ " GROUP BY [wpo_code]"
								+ " HAVING count(*) > 1",
								"wpnps",
								"");

							if (reader != null)
							{
								int recordCount = 0;

								while (reader.Read())
								{
									HealthCheckerFeedback.LogTableError("wpnps", reader, "Duplicate values '" + reader.GetExpression("wpo_code") + "' found in 'wpo_code'. This should be unique.",
																		"wpo_code", "Pen. Pay Source Code", recordCount == 0);
									recordCount += 1;

									if (recordCount == 100000)
									{
										recordCount = 0;
									}
								}

								reader.Close();
								reader = null;
							}
						}
					}

					// wpnps->id
					if (!HealthCheckerFeedback.Result.ProcessCancelled)
					{
						// Duplicate ids are not checked in a pre-migration run, just as zero ids
						// are not flagged as empty in that mode above.
						if ((!IsPreMigrationHealthCheck) && (ordinals.Contains("id")))
						{
							HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
							SqlDataReader reader = Database.GetDataReader(
									"SELECT [id], count(*)"
								+ " FROM [wpnps]"
								+ " GROUP BY [id]"
								+ " HAVING count(*) > 1",
								"wpnps",
								"");

							if (reader != null)
							{
								int recordCount = 0;

								while (reader.Read())
								{
									HealthCheckerFeedback.LogTableError("wpnps", reader, "Duplicate values '" + reader.GetExpression("id") + "' found in 'id'. This should be unique.",
											  								"id", "Unique ID", recordCount == 0);
									recordCount += 1;

									if (recordCount == 100000)
									{
										recordCount = 0;
									}
								}

								reader.Close();
								reader = null;
							}
						}
					}

					// Done
					HealthCheckerFeedback.LogEndTime("DHC.Table.wpnps,Summary,Duplicates");
				}

			} // if (Database.DoesTableExist("wpnps"))

			// Closes the phase opened at the top, including when the table does not exist.
			HealthCheckerFeedback.LogPhaseEnd();
		}

	}
}
