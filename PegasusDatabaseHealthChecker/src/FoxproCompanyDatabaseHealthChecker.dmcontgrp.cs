/*
 * Checks the dmcontgrp table of a company database in up to three passes, each logged to
 * HealthCheckerFeedback. The first is a full row scan for unreadable values, out-of-range dates
 * and empty required fields. The second runs grouped queries for repeated id and contgrpid values.
 * The third runs outer joins against dmgroup and dmcont to find orphaned rows. Each pass runs only
 * when DoCheckRule allows its rule and the needed columns exist, and the passes stop early once
 * Result.ProcessCancelled is set; a pre-migration run relaxes the id checks.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Data.OleDb;
using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
	internal partial class FoxproCompanyDatabaseHealthChecker : CoreHealthChecker 
	{
		/// <summary>
		/// Runs the checks in a fixed order: row scan, then duplicates, then orphans. The phase is
		/// opened and closed whether or not the table exists, so the feedback log gets a matching
		/// start and end.
		/// </summary>
		private void ValidateTable_dmcontgrp()
		{
			HealthCheckerFeedback.LogPhaseStart("Table dmcontgrp", "dmcontgrp", "Contacts/Group");

			// When the table is missing, every check is skipped and only the phase start and end
			// are logged.
			if (Database.DoesTableExist("dmcontgrp"))
			{
				// Each check below is built only from columns found here, so a table lacking a
				// column quietly skips the checks on it.
				var fieldNames = Database.GetAllFieldNames("dmcontgrp");

				// The scan does not test these fields for uniqueness. Reading each one is a probe,
				// and a failed read marks that field as invalid for the rest of the row, so its
				// required-field check is skipped.
				var uniqueFieldNames = new List<string>();
				if (DoCheckRule(HealthCheckerRuleTypes.UniqueField) && fieldNames.Contains("id")) uniqueFieldNames.Add("id");
				if (DoCheckRule(HealthCheckerRuleTypes.UniqueField) && fieldNames.Contains("contgrpid")) uniqueFieldNames.Add("contgrpid");
				if (DoCheckRule(HealthCheckerRuleTypes.UniqueField) && fieldNames.Contains("contid")) uniqueFieldNames.Add("contid");
				if (DoCheckRule(HealthCheckerRuleTypes.UniqueField) && fieldNames.Contains("groupid")) uniqueFieldNames.Add("groupid");

				// Keys are reader ordinals. The scan query puts recno first, so a field at index 3
				// of fieldNames is read at ordinal 4.
				var dateFieldInfo = new List<KeyValuePair<int, string>>();
				if (DoCheckRule(HealthCheckerRuleTypes.DateField) && fieldNames.Contains("datecreated")) dateFieldInfo.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datecreated") + 1, "datecreated"));
				if (DoCheckRule(HealthCheckerRuleTypes.DateField) && fieldNames.Contains("datemodified")) dateFieldInfo.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datemodified") + 1, "datemodified"));

				// These pairs drive the required-field checks in the row scan, not the orphan
				// queries. Each key is shifted by one for the recno column, as with the dates.
				var referentialIntgrityInfo = new List<KeyValuePair<int, string>>();
				if (fieldNames.Contains("id")) referentialIntgrityInfo.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("id") + 1, "id"));
				if (fieldNames.Contains("datecreated")) referentialIntgrityInfo.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datecreated") + 1, "datecreated"));
				if (fieldNames.Contains("datemodified")) referentialIntgrityInfo.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datemodified") + 1, "datemodified"));
				if (fieldNames.Contains("state")) referentialIntgrityInfo.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("state") + 1, "state"));
				if (fieldNames.Contains("contgrpid")) referentialIntgrityInfo.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("contgrpid") + 1, "contgrpid"));
				if (fieldNames.Contains("contid")) referentialIntgrityInfo.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("contid") + 1, "contid"));
				if (fieldNames.Contains("groupid")) referentialIntgrityInfo.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("groupid") + 1, "groupid"));
			
				// This list fills whenever one of its columns exists, so the scan runs even with
				// UniqueField and DateField rules off. RequiredField is tested inside the scan
				// instead.
				if (uniqueFieldNames.Count > 0 || dateFieldInfo.Count > 0 || referentialIntgrityInfo.Count > 0)
				{
					HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");

					HealthCheckerFeedback.LogStartTime("DHC.Table.dmcontgrp,Summary,Invalid values");

					// RecNo() becomes column 0 of every row, which is why every ordinal above is
					// index plus one.
					OleDbDataReader reader = Database.GetDataReader("SELECT RecNo() as recno, * FROM dmcontgrp", "dmcontgrp");
					// A null reader skips the scan, but the end time below is still logged.
					if (reader != null)
					{
						// recordCount and batchCount only drive progress messages. isFirstLine
						// goes in as true with the first logged error of the scan and is false
						// after it.
						int recordCount = 0;
						bool isFirstLine = true;
						int batchCount = 0;
						string invalidValue = string.Empty;

						// Cancellation is tested before each row, so a cancelled run stops between
						// rows and still reaches the Close call.
						while (!HealthCheckerFeedback.Result.ProcessCancelled && reader.Read())
						{
							// Rebuilt for each row, it holds the fields whose read threw an
							// InvalidOperationException, and the required-field checks then skip
							// them.
							var invalidFields = new List<string>();

							foreach (var uniqueFieldName in uniqueFieldNames)
							{
								try
								{
									// The value read is discarded; only whether the read throws
									// matters.
									invalidValue = reader[uniqueFieldName].ToString();
								}
								catch (InvalidOperationException operationException)
								{
									// A message starting this way gets a size-specific
									// explanation, while any other InvalidOperationException is
									// reported with its own message.
									if (operationException.Message.StartsWith("The provider could not determine the Decimal value"))
										HealthCheckerFeedback.LogTableError("dmcontgrp", reader, "Cannot read value from 'dmcontgrp." + uniqueFieldName + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", isFirstLine);
									else
										HealthCheckerFeedback.LogTableError("dmcontgrp", reader, "Cannot read value from 'dmcontgrp." + uniqueFieldName + "'. Reason: " + operationException.Message + ".", "id", "Id", isFirstLine);
									invalidFields.Add(uniqueFieldName);
									isFirstLine = false;
								}
								catch (Exception exception)
								{
									// Other exceptions are logged, but the field is not added to
									// invalidFields, so its required-field check still runs.
									HealthCheckerFeedback.LogTableError("dmcontgrp", reader, "Cannot read value from 'dmcontgrp." + uniqueFieldName + "'. Reason: " + exception.Message + ".", "id", "Id", isFirstLine);
									isFirstLine = false;
								}
								// This counter advances once per probed field, not once per row.
								// With all four fields present, a batch message appears every
								// 25,000 rows.
								recordCount++;

								if (recordCount == 100000)
								{
									batchCount++;
									HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", batchCount));
									recordCount = 0;
								}
							}

							foreach (var dateFieldInfoItem in dateFieldInfo)
							{
								// Dates before 1899 are flagged in two bands: before 1753 is an
								// error, and 1753 to 1898 is a warning. For example, 01/06/1700
								// logs an error, 01/06/1850 logs a warning and 01/01/1899 logs
								// nothing.
								if (!reader.IsDBNull(dateFieldInfoItem.Key) && reader.GetDateTime(dateFieldInfoItem.Key).Year < 1899)
								{
									// Date messages always pass true as the first-line flag and
									// leave isFirstLine unchanged.
									DateTime invalidDate = reader.GetDateTime(dateFieldInfoItem.Key);
									if (invalidDate.Year < 1753) 
										HealthCheckerFeedback.LogTableError("dmcontgrp", reader, "Invalid date '" + invalidDate.ToString("dd/MM/yyyy") + "' in field '" + dateFieldInfoItem.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
									else
										HealthCheckerFeedback.LogTableWarning("dmcontgrp", reader, "Suspect date '" + invalidDate.ToString("dd/MM/yyyy") + "' in field '" + dateFieldInfoItem.Value + "'. Very old date encountered.", "id", "Unique ID", true);
								}
							}

							// A state of 2 turns every required-field error on this row into a
							// warning. If the state column is absent, no row is downgraded.
							var isCashBook = fieldNames.Contains("state") && reader["state"].ToString() == "2";

							foreach (var referentialIntgrityInfoItem in referentialIntgrityInfo)
							{
								// Fields whose probe read failed in this row are skipped here.
								if (!invalidFields.Contains(referentialIntgrityInfoItem.Value))
								{
									switch (referentialIntgrityInfoItem.Value)
									{
										case "id":
											if (DoCheckRule(HealthCheckerRuleTypes.RequiredField))
											{
												// The && binds tighter than ||, so a null id is
												// always flagged, while a zero id is flagged only
												// outside a pre-migration check.
												if (reader.IsDBNull(referentialIntgrityInfoItem.Key) || reader.GetDecimalSafe(referentialIntgrityInfoItem.Key) == 0 && !IsPreMigrationHealthCheck)
												{
													if (isCashBook)
														HealthCheckerFeedback.LogTableWarning("dmcontgrp", reader, "Field 'dmcontgrp.id' value is empty but should have a value", "id", "Id", isFirstLine);
													else
														HealthCheckerFeedback.LogTableError("dmcontgrp", reader, "Field 'dmcontgrp.id' value is empty but should have a value", "id", "Id", isFirstLine);
													isFirstLine = false;
												}
											}
											break;
										case "datecreated":
											if (DoCheckRule(HealthCheckerRuleTypes.RequiredField))
											{
												// Both a null and a value equal to VariantBlankDate
												// count as empty.
												if (reader.IsDBNull(referentialIntgrityInfoItem.Key) || reader.GetDateTime(referentialIntgrityInfoItem.Key) == VariantBlankDate)
												{
													if (isCashBook)
														HealthCheckerFeedback.LogTableWarning("dmcontgrp", reader, "Field 'dmcontgrp.datecreated' value is empty but should have a value", "id", "Id", isFirstLine);
													else
														HealthCheckerFeedback.LogTableError("dmcontgrp", reader, "Field 'dmcontgrp.datecreated' value is empty but should have a value", "id", "Id", isFirstLine);
													isFirstLine = false;
												}
											}
											break;
										case "datemodified":
											if (DoCheckRule(HealthCheckerRuleTypes.RequiredField))
											{
												if (reader.IsDBNull(referentialIntgrityInfoItem.Key) || reader.GetDateTime(referentialIntgrityInfoItem.Key) == VariantBlankDate)
												{
													if (isCashBook)
														HealthCheckerFeedback.LogTableWarning("dmcontgrp", reader, "Field 'dmcontgrp.datemodified' value is empty but should have a value", "id", "Id", isFirstLine);
													else
														HealthCheckerFeedback.LogTableError("dmcontgrp", reader, "Field 'dmcontgrp.datemodified' value is empty but should have a value", "id", "Id", isFirstLine);
													isFirstLine = false;
												}
											}
											break;
										case "state":
											if (DoCheckRule(HealthCheckerRuleTypes.RequiredField))
											{
												// state is read as a 16-bit integer and zero counts
												// as empty. The id columns use decimal zero instead.
												if (reader.IsDBNull(referentialIntgrityInfoItem.Key) || reader.GetInt16Safe(referentialIntgrityInfoItem.Key) == 0)
												{
													if (isCashBook)
														HealthCheckerFeedback.LogTableWarning("dmcontgrp", reader, "Field 'dmcontgrp.state' value is empty but should have a value", "id", "Id", isFirstLine);
													else
														HealthCheckerFeedback.LogTableError("dmcontgrp", reader, "Field 'dmcontgrp.state' value is empty but should have a value", "id", "Id", isFirstLine);
													isFirstLine = false;
												}
											}
											break;
										case "contgrpid":
											if (DoCheckRule(HealthCheckerRuleTypes.RequiredField))
											{
												if (reader.IsDBNull(referentialIntgrityInfoItem.Key) || reader.GetDecimalSafe(referentialIntgrityInfoItem.Key) == 0)
												{
													if (isCashBook)
														HealthCheckerFeedback.LogTableWarning("dmcontgrp", reader, "Field 'dmcontgrp.contgrpid' value is empty but should have a value", "id", "Id", isFirstLine);
													else
														HealthCheckerFeedback.LogTableError("dmcontgrp", reader, "Field 'dmcontgrp.contgrpid' value is empty but should have a value", "id", "Id", isFirstLine);
													isFirstLine = false;
												}
											}
											break;
										case "contid":
											if (DoCheckRule(HealthCheckerRuleTypes.RequiredField))
											{
												if (reader.IsDBNull(referentialIntgrityInfoItem.Key) || reader.GetDecimalSafe(referentialIntgrityInfoItem.Key) == 0)
												{
													if (isCashBook)
														HealthCheckerFeedback.LogTableWarning("dmcontgrp", reader, "Field 'dmcontgrp.contid' value is empty but should have a value", "id", "Id", isFirstLine);
													else
														HealthCheckerFeedback.LogTableError("dmcontgrp", reader, "Field 'dmcontgrp.contid' value is empty but should have a value", "id", "Id", isFirstLine);
													isFirstLine = false;
												}
											}
											break;
										case "groupid":
											if (DoCheckRule(HealthCheckerRuleTypes.RequiredField))
											{
												if (reader.IsDBNull(referentialIntgrityInfoItem.Key) || reader.GetDecimalSafe(referentialIntgrityInfoItem.Key) == 0)
												{
													if (isCashBook)
														HealthCheckerFeedback.LogTableWarning("dmcontgrp", reader, "Field 'dmcontgrp.groupid' value is empty but should have a value", "id", "Id", isFirstLine);
													else
														HealthCheckerFeedback.LogTableError("dmcontgrp", reader, "Field 'dmcontgrp.groupid' value is empty but should have a value", "id", "Id", isFirstLine);
													isFirstLine = false;
												}
											}
											break;
										// Only the seven names added to the list above reach this
										// switch, so the default case does nothing.
										default:
											break;
									}

								}
							}
						}
						// The scan reader is closed before the duplicate queries open their own
						// readers.
						reader.Close();
						reader = null;
					}
					HealthCheckerFeedback.LogEndTime("DHC.Table.dmcontgrp,Summary,Invalid values");
				}

				// Check for duplicates
				if (DoCheckRule(HealthCheckerRuleTypes.DuplicateValue))
				{
					// This start and end timing brackets both duplicate queries, even when neither
					// query runs.
					HealthCheckerFeedback.LogStartTime("DHC.Table.dmcontgrp,Summary,Duplicates");

					// Duplicate ids are not checked in a pre-migration run, while contgrpid below
					// is checked in both modes. contid and groupid are probed in the scan but get
					// no duplicate query.
					if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && fieldNames.Contains("id"))
					{
						HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
						// GROUP BY with HAVING count(*) > 1 returns one row per repeated value, so
						// an id stored three times yields a single message.
						OleDbDataReader reader = Database.GetDataReader("SELECT id, count(*) FROM dmcontgrp GROUP BY id HAVING count(*) > 1", "dmcontgrp");
						if (reader != null)
						{
							int recordCount = 0;
							while (reader.Read())
							{
								// recordCount == 0 is true for the first row and again every
								// 100,000 rows after the reset, for example rows 1 and 100,001.
								HealthCheckerFeedback.LogTableError("dmcontgrp", reader, "Duplicate values '" + reader.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", recordCount == 0);
								recordCount++;
								if (recordCount == 100000) recordCount = 0;
							}
							reader.Close();
							reader = null;
						}
					}
					if (!HealthCheckerFeedback.Result.ProcessCancelled && fieldNames.Contains("contgrpid"))
					{
						HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
						OleDbDataReader reader = Database.GetDataReader("SELECT contgrpid, count(*) FROM dmcontgrp GROUP BY contgrpid HAVING count(*) > 1", "dmcontgrp");
						if (reader != null)
						{
							int recordCount = 0;
							while (reader.Read())
							{
								// The result rows carry only contgrpid and the count, so the
								// message is keyed by contgrpid rather than id.
								HealthCheckerFeedback.LogTableError("dmcontgrp", reader, "Duplicate values '" + reader.GetExpression("contgrpid") + "' found in 'contgrpid'. This should be unique.", "contgrpid", "Contact Group ID", recordCount == 0);
								recordCount++;
								if (recordCount == 100000) recordCount = 0;
							}
							reader.Close();
							reader = null;
						}
					}
					HealthCheckerFeedback.LogEndTime("DHC.Table.dmcontgrp,Summary,Duplicates");
				}

				// Check for referential integrity
				if (DoCheckRule(HealthCheckerRuleTypes.ReferentialIntegrity))
				{
					// Each orphan check needs the key in both tables. The parent's column list is
					// fetched separately, and the query is skipped if the parent lacks the key.
					if (!HealthCheckerFeedback.Result.ProcessCancelled && fieldNames.Contains("groupid"))
					{
						HealthCheckerFeedback.LogStartTime("DHC.Table.dmcontgrp,dmgroup,Orphans");
						HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
						var relationFieldNameList = Database.GetAllFieldNames("dmgroup", "dmcontgrp");
						if (relationFieldNameList.Contains("groupid"))
						{
							// The outer join keeps child rows that have no parent match, and
							// IsNull(parent.groupid) selects only those. child.groupid != 0 drops
							// zero keys, which the scan treats as empty instead.
							OleDbDataReader reader = Database.GetDataReader("SELECT RecNo() as recno, child.* FROM dmcontgrp child LEFT OUTER JOIN dmgroup parent on child.groupid == parent.groupid where IsNull(parent.groupid) and (child.groupid != 0) ", "dmcontgrp");
							if (reader != null)
							{
								int recordCount = 0;
								while (reader.Read())
								{
									// The message is keyed by id, which the child.* columns
									// include, while the missing foreign key value is shown in the
									// text.
									HealthCheckerFeedback.LogTableError("dmcontgrp", reader, "Referential integrity issue. No matching record can be found in 'dmgroup' for foreign key '" + reader["groupid"].ToKeyDisplayText() + "'", "id", "Id", recordCount == 0);
									recordCount++;
									if (recordCount == 100000) recordCount = 0;
								}
								reader.Close();
								reader = null;
							}
						}
						HealthCheckerFeedback.LogEndTime("DHC.Table.dmcontgrp,dmgroup,Orphans");
					}

					// The same pattern runs against dmcont on contid. It runs whatever the dmgroup
					// check found, unless the run was cancelled.
					if (!HealthCheckerFeedback.Result.ProcessCancelled && fieldNames.Contains("contid"))
					{
						HealthCheckerFeedback.LogStartTime("DHC.Table.dmcontgrp,dmcont,Orphans");
						HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
						var relationFieldNameList = Database.GetAllFieldNames("dmcont", "dmcontgrp");
						if (relationFieldNameList.Contains("contid"))
						{
							OleDbDataReader reader = Database.GetDataReader("SELECT RecNo() as recno, child.* FROM dmcontgrp child LEFT OUTER JOIN dmcont parent on child.contid == parent.contid where IsNull(parent.contid) and (child.contid != 0) ", "dmcontgrp");
							if (reader != null)
							{
								int recordCount = 0;
								while (reader.Read())
								{
									HealthCheckerFeedback.LogTableError("dmcontgrp", reader, "Referential integrity issue. No matching record can be found in 'dmcont' for foreign key '" + reader["contid"].ToKeyDisplayText() + "'", "id", "Id", recordCount == 0);
									recordCount++;
									if (recordCount == 100000) recordCount = 0;
								}
								reader.Close();
								reader = null;
							}
						}
						HealthCheckerFeedback.LogEndTime("DHC.Table.dmcontgrp,dmcont,Orphans");
					}

					HealthCheckerFeedback.LogEndTime("DHC.Table.dmcontgrp,Orphans");
				}
			}

			// This runs even when the table is missing or the run was cancelled, closing the phase
			// opened at the top.
			HealthCheckerFeedback.LogPhaseEnd();

		}
	}
}
