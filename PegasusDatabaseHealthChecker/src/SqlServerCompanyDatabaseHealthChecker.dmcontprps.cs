/*
 * Scans the dmcontprps table for bad data and reports it through HealthCheckerFeedback, as one
 * part of SqlServerCompanyDatabaseHealthChecker. The method reads the table's column names once
 * and builds three column lists, gated by the enabled rule types. It then streams the rows once,
 * checking that values can be read, that dates are not too old and that required values are
 * present. Next, a grouped query finds duplicate id values, and up to three anti-join queries find
 * rows whose keys match nothing in dmcont, dmspeccnd or dmprocprps. Each stage checks
 * HealthCheckerFeedback.Result.ProcessCancelled, and the whole run sits between LogPhaseStart and
 * LogPhaseEnd.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Data;
using System.Linq;
using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;
using System.Data.SqlClient;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
      internal partial class SqlServerCompanyDatabaseHealthChecker : CoreHealthChecker {
		/// <summary>
		/// Called with no arguments; everything it needs comes from the inherited Database,
		/// HealthCheckerFeedback, DoCheckRule, IsPreMigrationHealthCheck and VariantBlankDate
		/// members.
		/// </summary>
		private void ValidateTable_dmcontprps()
		{	
			// Opens the phase that the LogPhaseEnd call at the bottom closes; that closing call
			// runs even when the table is missing, so the two always pair up.
			HealthCheckerFeedback.LogPhaseStart("Table dmcontprps", "dmcontprps", "Processing Purpose");

			// When the table does not exist, no check runs and only the phase start and end are
			// logged.
			if(Database.DoesTableExist("dmcontprps"))
			{
				// Validate known problem warnings
				string[] fieldList = Database.GetAllFieldNames("dmcontprps", "");

				// Each candidate column is added only if its rule is enabled and the column is
				// actually present. A missing column is therefore skipped silently, not reported.
				List<string> nonNullableFields = new List<string>(); 
				// The rule is re-tested on every line, so turning NullValues off leaves this list
				// empty and the row loop does no readability reads.
				if (DoCheckRule(HealthCheckerRuleTypes.NullValues) && fieldList.Contains("id")) nonNullableFields.Add("id");
				if (DoCheckRule(HealthCheckerRuleTypes.NullValues) && fieldList.Contains("contid")) nonNullableFields.Add("contid");
				if (DoCheckRule(HealthCheckerRuleTypes.NullValues) && fieldList.Contains("cnsntgby")) nonNullableFields.Add("cnsntgby");
				if (DoCheckRule(HealthCheckerRuleTypes.NullValues) && fieldList.Contains("cnsntgrec")) nonNullableFields.Add("cnsntgrec");
				if (DoCheckRule(HealthCheckerRuleTypes.NullValues) && fieldList.Contains("cnsntwby")) nonNullableFields.Add("cnsntwby");
				if (DoCheckRule(HealthCheckerRuleTypes.NullValues) && fieldList.Contains("cnsntwrec")) nonNullableFields.Add("cnsntwrec");

				// Key is the column's position in fieldList, later passed straight to reader
				// ordinal calls on a SELECT * result. The two column orders must match for the
				// right column to be read.
				List<KeyValuePair<int, string>> dateFields = new List<KeyValuePair<int, string>>();
				if (DoCheckRule(HealthCheckerRuleTypes.ZeroValues) && fieldList.Contains("datecreated")) dateFields.Add(new KeyValuePair<int, string>(fieldList.GetArrayIndex("datecreated"), "datecreated"));
				if (DoCheckRule(HealthCheckerRuleTypes.ZeroValues) && fieldList.Contains("datemodified")) dateFields.Add(new KeyValuePair<int, string>(fieldList.GetArrayIndex("datemodified"), "datemodified"));
				if (DoCheckRule(HealthCheckerRuleTypes.ZeroValues) && fieldList.Contains("reviewdate")) dateFields.Add(new KeyValuePair<int, string>(fieldList.GetArrayIndex("reviewdate"), "reviewdate"));
				if (DoCheckRule(HealthCheckerRuleTypes.ZeroValues) && fieldList.Contains("cnsntgdate")) dateFields.Add(new KeyValuePair<int, string>(fieldList.GetArrayIndex("cnsntgdate"), "cnsntgdate"));
				if (DoCheckRule(HealthCheckerRuleTypes.ZeroValues) && fieldList.Contains("cnsntwdate")) dateFields.Add(new KeyValuePair<int, string>(fieldList.GetArrayIndex("cnsntwdate"), "cnsntwdate"));



				// Unlike the two lists above, this one is filled whatever rules are enabled. The
				// NotNullValues rule is tested per case inside the row loop instead.
				List<KeyValuePair<int, string>> requiredFields = new List<KeyValuePair<int, string>>();
				if (fieldList.Contains("id")) requiredFields.Add(new KeyValuePair<int, string>(fieldList.GetArrayIndex("id"), "id"));
				if (fieldList.Contains("datecreated")) requiredFields.Add(new KeyValuePair<int, string>(fieldList.GetArrayIndex("datecreated"), "datecreated"));
				if (fieldList.Contains("datemodified")) requiredFields.Add(new KeyValuePair<int, string>(fieldList.GetArrayIndex("datemodified"), "datemodified"));
				if (fieldList.Contains("state")) requiredFields.Add(new KeyValuePair<int, string>(fieldList.GetArrayIndex("state"), "state"));
				if (fieldList.Contains("contid")) requiredFields.Add(new KeyValuePair<int, string>(fieldList.GetArrayIndex("contid"), "contid"));
				if (fieldList.Contains("procprps")) requiredFields.Add(new KeyValuePair<int, string>(fieldList.GetArrayIndex("procprps"), "procprps"));
				if (fieldList.Contains("reviewdate")) requiredFields.Add(new KeyValuePair<int, string>(fieldList.GetArrayIndex("reviewdate"), "reviewdate"));
				if (fieldList.Contains("cnsntgdate")) requiredFields.Add(new KeyValuePair<int, string>(fieldList.GetArrayIndex("cnsntgdate"), "cnsntgdate"));
				if (fieldList.Contains("cnsntgrec")) requiredFields.Add(new KeyValuePair<int, string>(fieldList.GetArrayIndex("cnsntgrec"), "cnsntgrec"));

				// The full-table scan is skipped only when all three lists are empty. If any
				// required column exists, the scan runs even if every related rule is off.
				if (nonNullableFields.Count > 0 || dateFields.Count > 0 || requiredFields.Count > 0)
				{
					HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
					// The key string passed here must match the one given to LogEndTime below so
					// the timing pairs up.
					HealthCheckerFeedback.LogStartTime("DHC.Table.dmcontprps,Summary,Invalid values");

					// GetDataReader may return null; in that case the scan is skipped but the end
					// time is still logged.
					SqlDataReader reader = Database.GetDataReader("SELECT * FROM [dmcontprps]", "dmcontprps", "");
					if (reader != null)
					{
						int batchCount = 0;
						// newLine is true only for the first row error of the whole scan and is
						// never set back to true. Later LogTableError calls in the readability and
						// required-value checks therefore pass false.
						bool newLine = true;
						// batchNumber counts completed batches of 100000 and only feeds the
						// progress message.
						int batchNumber = 0;
						string currentValue = string.Empty;

						// Cancellation is tested before each Read, so a cancel stops the scan
						// between rows. The reader is still closed below.
						while (!HealthCheckerFeedback.Result.ProcessCancelled && reader.Read())
						{
							// Per-row record of columns whose value could not be read, so the
							// required-value checks further down skip them.
							List<string> invalidFields = new List<string>();

							foreach (string nextField in nonNullableFields)
							{
								try
								{
									// The value is only fetched to prove it can be read.
									// currentValue is overwritten for each column and is not
									// examined.
									currentValue = reader[nextField].ToString();
								}
                                catch (InvalidOperationException operationException)
								{
                                    // Decimal read failures get a friendlier message about the
                                    // value being too large for the column. Any other
                                    // InvalidOperationException text is shown as-is.
                                    if (operationException.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("dmcontprps", reader, "Cannot read value from '" + "dmcontprps." + nextField + "'. The most likely reason for this is " +
                                                                                                   "that the value assigned to the field is too large for the field to hold.", "id", "Id", newLine);
                                    else HealthCheckerFeedback.LogTableError("dmcontprps", reader, "Cannot read value from '" + "dmcontprps." + nextField + "'. Reason: "
                                                                                                                                 + operationException.Message + ".", "id", "Id", newLine);
                                    // Only this exception type marks the column as unreadable for
                                    // this row. The general catch below logs the problem but does
                                    // not add the column to invalidFields.
                                    invalidFields.Add(nextField);
                                    newLine = false;
								}
								catch (Exception exception)
								{
									HealthCheckerFeedback.LogTableError("dmcontprps", reader, "Cannot read value from '" + "dmcontprps." + nextField + "'. Reason: "
																			  + exception.Message + ".", "id", "Id", newLine);

									newLine = false;
								}

								// batchCount goes up once per column read, not once per row. With
								// three checked columns, a progress message appears about every
								// 33334 rows.
								batchCount++;

								// At exactly 100000 the counter resets to 0 and batchNumber goes
								// up, so the messages read batch 1, batch 2 and so on.
								if (batchCount == 100000)
								{
									batchNumber++;
									HealthCheckerFeedback.LogPhaseMessage($"Checking for invalid values batch {batchNumber}");
									batchCount = 0;
								}
							}

							// Check for abnormal dates
							foreach (KeyValuePair<int, string> nextKeyPair in dateFields)
							{
								// Null dates are skipped, and only years before 1899 go on to the
								// finer test. A 1950 date, for example, produces nothing here.
								if (!reader.IsDBNull(nextKeyPair.Key) && reader.GetDateTime(nextKeyPair.Key).Year < 1899)
                                {
                                    DateTime currentDTValue = reader.GetDateTime(nextKeyPair.Key);
                                    // Years before 1753 are logged as errors and years 1753 to
                                    // 1898 as warnings. So 1700-03-01 is an error and 1800-05-01
                                    // is only a suspect date. These messages always pass true for
                                    // the newLine argument.
                                    if (currentDTValue.Year < 1753)
                                        HealthCheckerFeedback.LogTableError("dmcontprps", reader, "Invalid date '" + currentDTValue.ToString("dd/MM/yyyy") + "' in field '" + 
                                                                            nextKeyPair.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else HealthCheckerFeedback.LogTableWarning("dmcontprps", reader, "Suspect date '" + currentDTValue.ToString("dd/MM/yyyy") + "' in field '" + 
                                                                               nextKeyPair.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                }
							}

							// The column-existence test comes first and short-circuits, so
							// reader["state"] is never touched when the column is absent. Rows
							// whose state text is "2" get warnings rather than errors in the
							// checks below.
							bool completeRecord = fieldList.Contains("state") && reader["state"].ToString() == "2";
							foreach (KeyValuePair<int, string> nextKeyPair in requiredFields)
							{
								// A column that already failed to read in this row is not read
								// again here.
								if (!invalidFields.Contains(nextKeyPair.Value))
								{
									// The switch dispatches on the column name stored in the
									// pair's Value, and reads by the ordinal in its Key.
									switch (nextKeyPair.Value)
									{
										case "id":										
											if (DoCheckRule(HealthCheckerRuleTypes.NotNullValues))
											{
												// Zero counts as empty for id only outside a
												// pre-migration check; during pre-migration only a
												// database null is flagged here.
												if (reader.IsDBNull(nextKeyPair.Key) || 
													 (reader.GetInt32Safe(nextKeyPair.Key) == 0 && !IsPreMigrationHealthCheck))
												{
													// The same empty-value finding is downgraded to a
													// warning when completeRecord is true, and is
													// otherwise an error. Every case below follows this
													// pattern.
													if (completeRecord)
														HealthCheckerFeedback.LogTableWarning("dmcontprps", reader, "Field 'dmcontprps.id' value is empty but should have a value", "id", "Id", newLine);
													else HealthCheckerFeedback.LogTableError("dmcontprps", reader, "Field 'dmcontprps.id' value is empty but should have a value", "id", "Id", newLine);
													
													// Once anything has been logged, later messages in
													// the scan no longer ask for a new line.
													newLine = false;
												}
											}
											break;

										case "datecreated":											
											if (DoCheckRule(HealthCheckerRuleTypes.NotNullValues))
											{
												// IsDBNull is tested first and short-circuits, so
												// GetDateTime is only called on non-null values. A
												// date equal to VariantBlankDate is treated the same
												// as a null.
												if (reader.IsDBNull(nextKeyPair.Key) || reader.GetDateTime(nextKeyPair.Key) == VariantBlankDate)
												{
													if (completeRecord)
														HealthCheckerFeedback.LogTableWarning("dmcontprps", reader, "Field 'dmcontprps.datecreated' value is empty but should have a value", "id", "Id", newLine);
													else HealthCheckerFeedback.LogTableError("dmcontprps", reader, "Field 'dmcontprps.datecreated' value is empty but should have a value", "id", "Id", newLine);
													
													newLine = false;
												}
											}
											break;

										case "datemodified":											
											if (DoCheckRule(HealthCheckerRuleTypes.NotNullValues))
											{
												if (reader.IsDBNull(nextKeyPair.Key) || reader.GetDateTime(nextKeyPair.Key) == VariantBlankDate)
												{
													if (completeRecord)
														HealthCheckerFeedback.LogTableWarning("dmcontprps", reader, "Field 'dmcontprps.datemodified' value is empty but should have a value", "id", "Id", newLine);
													else HealthCheckerFeedback.LogTableError("dmcontprps", reader, "Field 'dmcontprps.datemodified' value is empty but should have a value", "id", "Id", newLine);
													
													newLine = false;
												}
											}
											break;

										case "state":											
											if (DoCheckRule(HealthCheckerRuleTypes.NotNullValues))
											{
												// state is read as a 16-bit value, and 0 counts as
												// empty.
												if (reader.IsDBNull(nextKeyPair.Key) || 
													 reader.GetInt16Safe(nextKeyPair.Key) == 0)
												{
													if (completeRecord)
														HealthCheckerFeedback.LogTableWarning("dmcontprps", reader, "Field 'dmcontprps.state' value is empty but should have a value", "id", "Id", newLine);
													else HealthCheckerFeedback.LogTableError("dmcontprps", reader, "Field 'dmcontprps.state' value is empty but should have a value", "id", "Id", newLine);
													
													newLine = false;
												}
											}
											break;

										case "contid":											
											if (DoCheckRule(HealthCheckerRuleTypes.NotNullValues))
											{
												// contid and cnsntgrec are read as 32-bit values,
												// and 0 counts as empty in every mode, unlike id.
												if (reader.IsDBNull(nextKeyPair.Key) || 
													 reader.GetInt32Safe(nextKeyPair.Key) == 0)
												{
													if (completeRecord)
														HealthCheckerFeedback.LogTableWarning("dmcontprps", reader, "Field 'dmcontprps.contid' value is empty but should have a value", "id", "Id", newLine);
													else HealthCheckerFeedback.LogTableError("dmcontprps", reader, "Field 'dmcontprps.contid' value is empty but should have a value", "id", "Id", newLine);
													
													newLine = false;
												}
											}
											break;

										case "procprps":											
											if (DoCheckRule(HealthCheckerRuleTypes.NotNullValues))
											{
												// An empty string counts as empty for procprps, the
												// only text column in this switch.
												if (reader.IsDBNull(nextKeyPair.Key) || 
													 reader.GetStringSafe(nextKeyPair.Key) == "")
												{
													if (completeRecord)
														HealthCheckerFeedback.LogTableWarning("dmcontprps", reader, "Field 'dmcontprps.procprps' value is empty but should have a value", "id", "Id", newLine);
													else HealthCheckerFeedback.LogTableError("dmcontprps", reader, "Field 'dmcontprps.procprps' value is empty but should have a value", "id", "Id", newLine);
													
													newLine = false;
												}
											}
											break;

										case "reviewdate":											
											if (DoCheckRule(HealthCheckerRuleTypes.NotNullValues))
											{
												if (reader.IsDBNull(nextKeyPair.Key) || reader.GetDateTime(nextKeyPair.Key) == VariantBlankDate)
												{
													if (completeRecord)
														HealthCheckerFeedback.LogTableWarning("dmcontprps", reader, "Field 'dmcontprps.reviewdate' value is empty but should have a value", "id", "Id", newLine);
													else HealthCheckerFeedback.LogTableError("dmcontprps", reader, "Field 'dmcontprps.reviewdate' value is empty but should have a value", "id", "Id", newLine);
													
													newLine = false;
												}
											}
											break;

										case "cnsntgdate":											
											if (DoCheckRule(HealthCheckerRuleTypes.NotNullValues))
											{
												if (reader.IsDBNull(nextKeyPair.Key) || reader.GetDateTime(nextKeyPair.Key) == VariantBlankDate)
												{
													if (completeRecord)
														HealthCheckerFeedback.LogTableWarning("dmcontprps", reader, "Field 'dmcontprps.cnsntgdate' value is empty but should have a value", "id", "Id", newLine);
													else HealthCheckerFeedback.LogTableError("dmcontprps", reader, "Field 'dmcontprps.cnsntgdate' value is empty but should have a value", "id", "Id", newLine);
													
													newLine = false;
												}
											}
											break;

										case "cnsntgrec":											
											if (DoCheckRule(HealthCheckerRuleTypes.NotNullValues))
											{
												if (reader.IsDBNull(nextKeyPair.Key) || 
													 reader.GetInt32Safe(nextKeyPair.Key) == 0)
												{
													if (completeRecord)
														HealthCheckerFeedback.LogTableWarning("dmcontprps", reader, "Field 'dmcontprps.cnsntgrec' value is empty but should have a value", "id", "Id", newLine);
													else HealthCheckerFeedback.LogTableError("dmcontprps", reader, "Field 'dmcontprps.cnsntgrec' value is empty but should have a value", "id", "Id", newLine);
													
													newLine = false;
												}
											}
											break;

									}
								}
							}
						}

						// Closing the reader here releases it before the duplicate and orphan
						// queries open their own readers.
						reader.Close(); reader = null;
					}

					// Logged even when the reader was null or the scan was cancelled, so the
					// timing entry is always closed.
					HealthCheckerFeedback.LogEndTime("DHC.Table.dmcontprps,Summary,Invalid values");
				}
				
				// The duplicate start and end times are logged whenever the rule is on. The query
				// itself also needs no cancellation, no pre-migration mode and an id column.
				if (DoCheckRule(HealthCheckerRuleTypes.DuplicateValues))
				{
					HealthCheckerFeedback.LogStartTime("DHC.Table.dmcontprps,Summary,Duplicates");

					if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck)
					{
						if (fieldList.Contains("id"))
						{
							HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

							// Each returned row is one id value that appears more than once, so a
							// value stored three times is reported once.
							SqlDataReader reader = Database.GetDataReader("SELECT [id], count(*) FROM [dmcontprps] GROUP BY [id] HAVING count(*) > 1", "dmcontprps", "");
							if (reader != null)
							{
								int batchCount = 0;
								while (reader.Read())
								{
									// The newLine flag is true for the first duplicate and again
									// each time batchCount wraps back to 0 after 100000 rows.
									HealthCheckerFeedback.LogTableError("dmcontprps", reader, "Duplicate values '" + reader.GetExpression("id") + "' found in 'id'. This should be unique.",
										"id", "Id", batchCount == 0);

									batchCount++;

									if (batchCount == 100000) batchCount = 0;
								}

								reader.Close(); reader = null;
							}
						}
					}

					HealthCheckerFeedback.LogEndTime("DHC.Table.dmcontprps,Summary,Duplicates");
				}

                // Referential integrity
                if (DoCheckRule(HealthCheckerRuleTypes.LookupValues))
                {
					// Each orphan check runs only if its child column exists and the run has not
					// been cancelled. A cancel during one check skips the checks that follow.
					if (!HealthCheckerFeedback.Result.ProcessCancelled && fieldList.Contains("contid"))
						{
                            HealthCheckerFeedback.LogStartTime("DHC.Table.dmcontprps,dmcont,Orphans");
                            HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");

                            // The parent table's column list is fetched so the join is built only
                            // when the parent key column exists. Otherwise just the start and end
                            // times are logged.
                            string[] subFieldList = Database.GetAllFieldNames("dmcont", "dmcontprps");

                            if (subFieldList.Contains("contid"))
                            {
                                // The LEFT OUTER JOIN keeps child rows with no matching parent,
                                // and the IS NULL filter keeps only those. Rows whose contid is 0
                                // are excluded, so 0 is not reported as a broken link.
                                SqlDataReader reader = Database.GetDataReader("SELECT child.* FROM [dmcontprps] child LEFT OUTER JOIN [dmcont] parent on child.[contid] = parent.[contid] " +
                                                                       "where parent.[contid] is null and (child.[contid] <> (0)) ", "dmcontprps", "");

                                if (reader != null)
                                {
                                    int batchCount = 0;
                                    while (reader.Read())
                                    {
                                        // The offending key value is shown through
                                        // ToKeyDisplayText. The row's id is passed as the column
                                        // to identify the record.
                                        HealthCheckerFeedback.LogTableError("dmcontprps", reader, "Referential integrity issue. No matching record can be found in 'dmcont' for foreign key '" +
                                                                    reader["contid"].ToKeyDisplayText() + "'", "id", "Id", batchCount == 0);

                                        batchCount++;

                                        if (batchCount == 100000) batchCount = 0;
                                    }
                                    reader.Close(); reader = null;
                                }
                            }

                            HealthCheckerFeedback.LogEndTime("DHC.Table.dmcontprps,dmcont,Orphans");
                        }
					if (!HealthCheckerFeedback.Result.ProcessCancelled && fieldList.Contains("speccnd"))
						{
                            HealthCheckerFeedback.LogStartTime("DHC.Table.dmcontprps,dmspeccnd,Orphans");
                            HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");

                            string[] subFieldList = Database.GetAllFieldNames("dmspeccnd", "dmcontprps");

                            if (subFieldList.Contains("code"))
                            {
                                // Same anti-join pattern as above, but against dmspeccnd.code. An
                                // empty speccnd is excluded instead of zero, since this key is
                                // text.
                                SqlDataReader reader = Database.GetDataReader("SELECT child.* FROM [dmcontprps] child LEFT OUTER JOIN [dmspeccnd] parent on child.[speccnd] = parent.[code] " +
                                                                       "where parent.[code] is null and (child.[speccnd] <> '') ", "dmcontprps", "");

                                if (reader != null)
                                {
                                    int batchCount = 0;
                                    while (reader.Read())
                                    {
                                        HealthCheckerFeedback.LogTableError("dmcontprps", reader, "Referential integrity issue. No matching record can be found in 'dmspeccnd' for foreign key '" +
                                                                    reader["speccnd"].ToKeyDisplayText() + "'", "id", "Id", batchCount == 0);

                                        batchCount++;

                                        if (batchCount == 100000) batchCount = 0;
                                    }
                                    reader.Close(); reader = null;
                                }
                            }

                            HealthCheckerFeedback.LogEndTime("DHC.Table.dmcontprps,dmspeccnd,Orphans");
                        }
					if (!HealthCheckerFeedback.Result.ProcessCancelled && fieldList.Contains("procprps"))
						{
                            HealthCheckerFeedback.LogStartTime("DHC.Table.dmcontprps,dmprocprps,Orphans");
                            HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");

                            string[] subFieldList = Database.GetAllFieldNames("dmprocprps", "dmcontprps");

                            if (subFieldList.Contains("code"))
                            {
                                // Same pattern against dmprocprps.code, skipping rows whose
                                // procprps is an empty string.
                                SqlDataReader reader = Database.GetDataReader("SELECT child.* FROM [dmcontprps] child LEFT OUTER JOIN [dmprocprps] parent on child.[procprps] = parent.[code] " +
                                                                       "where parent.[code] is null and (child.[procprps] <> '') ", "dmcontprps", "");

                                if (reader != null)
                                {
                                    int batchCount = 0;
                                    while (reader.Read())
                                    {
                                        HealthCheckerFeedback.LogTableError("dmcontprps", reader, "Referential integrity issue. No matching record can be found in 'dmprocprps' for foreign key '" +
                                                                    reader["procprps"].ToKeyDisplayText() + "'", "id", "Id", batchCount == 0);

                                        batchCount++;

                                        if (batchCount == 100000) batchCount = 0;
                                    }
                                    reader.Close(); reader = null;
                                }
                            }

                            HealthCheckerFeedback.LogEndTime("DHC.Table.dmcontprps,dmprocprps,Orphans");
                        }

					// Called whenever the LookupValues rule is on, after all three orphan checks,
					// whichever of them ran.
					HealthCheckerFeedback.LogEndTime("DHC.Table.dmcontprps,Orphans");

				}
			
			}
		
			// Closes the phase opened by LogPhaseStart at the top, on every path through the
			// method.
			HealthCheckerFeedback.LogPhaseEnd();
		}
	}
}
