using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Linq;

using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
	internal partial class FoxproCompanyDatabaseHealthChecker : CoreHealthChecker
	{
		#region Foxpro tables

		#region hdttrn

		/// <summary>
		/// Validate 'hdttrn'
		/// </summary>
		/// <example>
		/// Persistent data table
		/// </example>
		private void ValidateTable_hdttrn()
		{
			HealthCheckerFeedback.LogPhaseStart("Table hdttrn", "hdttrn", "Discipline Records");

			// If the table is missing, only the phase start and end are logged.
			if (Database.DoesTableExist("hdttrn"))
			{
				string[] allTableFieldNames = Database.GetAllFieldNames("hdttrn");

				// Select mandatory fields
				var mandatoryFields = new List<string>();
				if (this.DoCheckRule(HealthCheckerRuleTypes.Mandatory))
				{
					if (allTableFieldNames.Contains("id")) mandatoryFields.Add("id");
				}

				// Select date fields
				var dateFields = new List<KeyValuePair<Int32, string>>();
				if (this.DoCheckRule(HealthCheckerRuleTypes.DateValidity))
				{
					// The same +1 offset applies here, because these ordinals are passed straight
					// to IsDBNull and GetDateTime on the RecNo() query.
					if (allTableFieldNames.Contains("datecreated")) dateFields.Add(new KeyValuePair<int, string>(allTableFieldNames.GetArrayIndex("datecreated") + 1, "datecreated"));
					if (allTableFieldNames.Contains("datemodified")) dateFields.Add(new KeyValuePair<int, string>(allTableFieldNames.GetArrayIndex("datemodified") + 1, "datemodified"));
					if (allTableFieldNames.Contains("hp_date")) dateFields.Add(new KeyValuePair<int, string>(allTableFieldNames.GetArrayIndex("hp_date") + 1, "hp_date"));
					if (allTableFieldNames.Contains("hp_rdate")) dateFields.Add(new KeyValuePair<int, string>(allTableFieldNames.GetArrayIndex("hp_rdate") + 1, "hp_rdate"));
					if (allTableFieldNames.Contains("sq_crdate")) dateFields.Add(new KeyValuePair<int, string>(allTableFieldNames.GetArrayIndex("sq_crdate") + 1, "sq_crdate"));
					if (allTableFieldNames.Contains("sq_amdate")) dateFields.Add(new KeyValuePair<int, string>(allTableFieldNames.GetArrayIndex("sq_amdate") + 1, "sq_amdate"));
				}

				// Select referential integrity fields
				var referentialFields = new List<KeyValuePair<int, string>>();
				// The query at line 70 puts recno in front of the table's columns, so each reader
				// ordinal is the field-name index plus one. For example, if "id" is at index 0 in
				// allTableFieldNames, it is read at ordinal 1.
				if (allTableFieldNames.Contains("id")) referentialFields.Add(new KeyValuePair<int, string>(allTableFieldNames.GetArrayIndex("id") + 1, "id"));
				if (allTableFieldNames.Contains("datecreated")) referentialFields.Add(new KeyValuePair<int, string>(allTableFieldNames.GetArrayIndex("datecreated") + 1, "datecreated"));
				if (allTableFieldNames.Contains("datemodified")) referentialFields.Add(new KeyValuePair<int, string>(allTableFieldNames.GetArrayIndex("datemodified") + 1, "datemodified"));
				if (allTableFieldNames.Contains("state")) referentialFields.Add(new KeyValuePair<int, string>(allTableFieldNames.GetArrayIndex("state") + 1, "state"));
				if (allTableFieldNames.Contains("hp_ref")) referentialFields.Add(new KeyValuePair<int, string>(allTableFieldNames.GetArrayIndex("hp_ref") + 1, "hp_ref"));

				// Only do any row level checking if there are any rules to apply
				if (mandatoryFields.Count > 0 || dateFields.Count > 0 || referentialFields.Count > 0)
				{
					HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
					HealthCheckerFeedback.LogStartTime("DHC.Table.hdttrn,Summary,Invalid values");

					// RecNo() is selected first so that each logged row can be traced back to its
					// physical record number. This is also what shifts every other column's
					// ordinal by one.
					string cmdText = "SELECT RecNo() as recno, * FROM hdttrn";

					OleDbDataReader reader = Database.GetDataReader(cmdText, "hdttrn");

					// A null reader means the query gave no results to scan. In that case the
					// invalid-values phase only logs its start and end times.
					if (reader != null)
					{
						int timeToReport = 0;
						bool checkRulePassedSoFar = true;
						int batchCount = 0;
						string value = string.Empty;

						// Cancellation is checked before each row is read, so a cancel stops the
						// scan at the next record. The partial results already logged are kept.
						while (HealthCheckerFeedback.Result.ProcessCancelled == false && reader.Read())
						{
							// Ignore fields that we can't even read. There's no point applying DHC business rules to them.
							var fieldsThatCantBeRead = new List<string>();

							// Run through mandatory fields
							foreach (string field in mandatoryFields)
							{
								// Ignore fields that we can't read due to size
								try
								{
									value = reader[field].ToString();
								}
								catch (InvalidOperationException e)
								{
									// This matches the start of the provider's message text for a
									// decimal value that does not fit the field. Only this case
									// gets the "too large" explanation.
									if (e.Message.StartsWith("The provider could not determine the Decimal value"))
										HealthCheckerFeedback.LogTableError("hdttrn", reader, "Cannot read value from '" + "hdttrn." + field + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Unique ID", checkRulePassedSoFar);
									else
										HealthCheckerFeedback.LogTableError("hdttrn", reader, "Cannot read value from '" + "hdttrn." + field + "'. Reason: " + e.Message + ".", "id", "Unique ID", checkRulePassedSoFar);

									// The field is recorded here so that the referential checks
									// later in this row skip it. The list is rebuilt for every
									// row.
									fieldsThatCantBeRead.Add(field);
									// Once any rule fails, later log calls in this scan receive
									// false instead of true.
									checkRulePassedSoFar = false;
								}
								catch (Exception ex)
								{
									HealthCheckerFeedback.LogTableError("hdttrn", reader, "Cannot read value from '" + "hdttrn." + field + "'. Reason: " + ex.Message + ".", "id", "Unique ID", checkRulePassedSoFar);
									checkRulePassedSoFar = false;
								}

								// This counts field reads rather than rows. A progress message is
								// logged every 100000 reads, and batchCount numbers those
								// messages.
								timeToReport = timeToReport + 1;
								if (timeToReport == 100000)
								{
									batchCount = batchCount + 1;
									HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", batchCount));
									timeToReport = 0;
								}
							}

							// Run through date fields
							foreach (var kvp in dateFields)
							{
								// The IsDBNull test comes first so that GetDateTime is never
								// called on a null. Dates in 1899 or later pass with no message.
								if (!reader.IsDBNull(kvp.Key) && reader.GetDateTime(kvp.Key).Year < 1899)
								{
									DateTime value1 = reader.GetDateTime(kvp.Key);
									// Years before 1753 are logged as errors. Years from 1753 to
									// 1898 are only logged as warnings. For example, 1752 gives an
									// error and 1800 gives a warning.
									if (value1.Year < 1753)
										HealthCheckerFeedback.LogTableError("hdttrn", reader, "Invalid date '" + value1.ToString("dd/MM/yyyy") + "' in field '" + kvp.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
									else
										HealthCheckerFeedback.LogTableWarning("hdttrn", reader, "Suspect date '" + value1.ToString("dd/MM/yyyy") + "' in field '" + kvp.Value + "'. Very old date encountered.", "id", "Unique ID", true);
								}
							}

							// The Contains guard stops reader["state"] being asked for a column
							// the table lacks. A state of "2" turns the empty-field errors below
							// into warnings.
							bool isPosted = allTableFieldNames.Contains("state") && reader["state"].ToString() == "2";

							// Run through referential integrity fields
							foreach (var kvp in referentialFields)
							{
								// Only do check if the field isn't already known to be un-readable
								if (!fieldsThatCantBeRead.Contains(kvp.Value))
								{
									switch (kvp.Value)
									{
										case "id":
											// Because && binds tighter than ||, a null id is
											// always flagged. A zero id is flagged only when this
											// is not a pre-migration check.
											if (this.DoCheckRule(HealthCheckerRuleTypes.OtherChecks) &&
											    (reader.IsDBNull(kvp.Key) || reader.GetDecimalSafe(kvp.Key) == 0 && !this.IsPreMigrationHealthCheck))
											{
												if (isPosted)
													HealthCheckerFeedback.LogTableWarning("hdttrn", reader, "Field 'hdttrn.id' value is empty but should have a value", "id", "Unique ID", checkRulePassedSoFar);
												else
													HealthCheckerFeedback.LogTableError("hdttrn", reader, "Field 'hdttrn.id' value is empty but should have a value", "id", "Unique ID", checkRulePassedSoFar);

												checkRulePassedSoFar = false;
											}
											break;
										case "datecreated":
											if (this.DoCheckRule(HealthCheckerRuleTypes.OtherChecks) &&
											    (reader.IsDBNull(kvp.Key) || reader.GetDateTime(kvp.Key) == this.VariantBlankDate))
											{
												if (isPosted)
													HealthCheckerFeedback.LogTableWarning("hdttrn", reader, "Field 'hdttrn.datecreated' value is empty but should have a value", "id", "Unique ID", checkRulePassedSoFar);
												else
													HealthCheckerFeedback.LogTableError("hdttrn", reader, "Field 'hdttrn.datecreated' value is empty but should have a value", "id", "Unique ID", checkRulePassedSoFar);

												checkRulePassedSoFar = false;
											}
											break;
										case "datemodified":
											if (this.DoCheckRule(HealthCheckerRuleTypes.OtherChecks) &&
											    (reader.IsDBNull(kvp.Key) || reader.GetDateTime(kvp.Key) == this.VariantBlankDate))
											{
												if (isPosted)
													HealthCheckerFeedback.LogTableWarning("hdttrn", reader, "Field 'hdttrn.datemodified' value is empty but should have a value", "id", "Unique ID", checkRulePassedSoFar);
												else
													HealthCheckerFeedback.LogTableError("hdttrn", reader, "Field 'hdttrn.datemodified' value is empty but should have a value", "id", "Unique ID", checkRulePassedSoFar);

												checkRulePassedSoFar = false;
											}
											break;
										case "state":
											if (this.DoCheckRule(HealthCheckerRuleTypes.OtherChecks) && 
											    (reader.IsDBNull(kvp.Key) || reader.GetInt16Safe(kvp.Key) == 0))
											{
												if (isPosted)
													HealthCheckerFeedback.LogTableWarning("hdttrn", reader, "Field 'hdttrn.state' value is empty but should have a value", "id", "Unique ID", checkRulePassedSoFar);
												else
													HealthCheckerFeedback.LogTableError("hdttrn", reader, "Field 'hdttrn.state' value is empty but should have a value", "id", "Unique ID", checkRulePassedSoFar);

												checkRulePassedSoFar = false;
											}
											break;
										case "hp_ref":
											if (this.DoCheckRule(HealthCheckerRuleTypes.OtherChecks) &&
											    (reader.IsDBNull(kvp.Key) || reader.GetStringSafe(kvp.Key) == ""))
											{
												if (isPosted)
													HealthCheckerFeedback.LogTableWarning("hdttrn", reader, "Field 'hdttrn.hp_ref' value is empty but should have a value", "id", "Unique ID", checkRulePassedSoFar);
												else
													HealthCheckerFeedback.LogTableError("hdttrn", reader, "Field 'hdttrn.hp_ref' value is empty but should have a value", "id", "Unique ID", checkRulePassedSoFar);

												checkRulePassedSoFar = false;
											}
											break;
									}
								}
							}
						}

						// The reader is closed before the next query opens another one on the same
						// table.
						reader.Close();
						reader = null;
					}

					HealthCheckerFeedback.LogEndTime("DHC.Table.hdttrn,Summary,Invalid values");
				}

				if (this.DoCheckRule(HealthCheckerRuleTypes.Duplicates))
				{
					HealthCheckerFeedback.LogStartTime("DHC.Table.hdttrn,Summary,Duplicates");
					// Duplicate ids are not checked in a pre-migration health check. The check
					// also needs the table to have an id column.
					if (!HealthCheckerFeedback.Result.ProcessCancelled && this.IsPreMigrationHealthCheck == false && allTableFieldNames.Contains("id"))
					{
						HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

						// Each row returned is one id value that appears more than once. One error
						// is logged per distinct duplicated id, not per duplicate record.
						string cmdText = @"SELECT id, count(*) FROM hdttrn GROUP BY id HAVING count(*) > 1";

						OleDbDataReader reader = Database.GetDataReader(cmdText, "hdttrn");
					
						if (reader != null)
						{
							int timeToReport = 0;

							while (reader.Read())
							{
								// log an error
								HealthCheckerFeedback.LogTableError("hdttrn", reader, "Duplicate values '" + reader.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Unique ID", timeToReport == 0);
								timeToReport = timeToReport + 1;
								if (timeToReport == 100000)
									timeToReport = 0;
							}
						
							reader.Close();
							reader = null;
						}
					}

					HealthCheckerFeedback.LogEndTime("DHC.Table.hdttrn,Summary,Duplicates");
				}

				if (this.DoCheckRule(HealthCheckerRuleTypes.ReferentialIntegrity))
				{
					if (!HealthCheckerFeedback.Result.ProcessCancelled && allTableFieldNames.Contains("hp_code"))
					{
						HealthCheckerFeedback.LogStartTime("DHC.Table.hdttrn,hdiscp,Orphans");
						HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");

						// The orphan check runs only when the parent table has the key column to
						// join on. Otherwise only the start and end times are logged.
						string[] parentFields = Database.GetAllFieldNames("hdiscp", "hdttrn");
						if (parentFields.Contains("hd_code"))
						{
							// The left join with IsNull on the parent key returns the child rows
							// that have no matching hdiscp record. Rows with a blank hp_code are
							// excluded, so an empty foreign key is not reported as an orphan.
							string cmdText = @"SELECT RecNo() as recno, child.* FROM hdttrn child LEFT OUTER JOIN hdiscp parent on child.hp_code == parent.hd_code where IsNull(parent.hd_code) and (child.hp_code != """") ";

							OleDbDataReader reader = Database.GetDataReader(cmdText, "hdttrn");

							if (reader != null)
							{
								int timeToReport = 0;

								while (reader.Read())
								{
									// ToKeyDisplayText formats the unmatched key for the message.
									HealthCheckerFeedback.LogTableError("hdttrn", reader, "Referential integrity issue. No matching record can be found in 'hdiscp' for foreign key '" + reader["hp_code"].ToKeyDisplayText() + "'", "id", "Unique ID", timeToReport == 0);
									timeToReport = timeToReport + 1;
									if (timeToReport == 100000)
										timeToReport = 0;
								}

								reader.Close();
								reader = null;
							}
						}

						HealthCheckerFeedback.LogEndTime("DHC.Table.hdttrn,hdiscp,Orphans");
					}

					if (!HealthCheckerFeedback.Result.ProcessCancelled && allTableFieldNames.Contains("hp_group"))
					{
						HealthCheckerFeedback.LogStartTime("DHC.Table.hdttrn,wparm,Orphans");
						HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");

						string[] parentFields = Database.GetAllFieldNames("wparm", "hdttrn");
						if (parentFields.Contains("wp_group"))
						{
							// This works the same way as the hdiscp check, with hp_group matched
							// against wparm.wp_group.
							string cmdText = @"SELECT RecNo() as recno, child.* FROM hdttrn child LEFT OUTER JOIN wparm parent on child.hp_group == parent.wp_group where IsNull(parent.wp_group) and (child.hp_group != """") ";

							OleDbDataReader reader = Database.GetDataReader(cmdText, "hdttrn");

							if (reader != null)
							{
								int timeToReport = 0;

								while (reader.Read())
								{
									HealthCheckerFeedback.LogTableError("hdttrn", reader, "Referential integrity issue. No matching record can be found in 'wparm' for foreign key '" + reader["hp_group"].ToKeyDisplayText() + "'", "id", "Unique ID", timeToReport == 0);
									timeToReport = timeToReport + 1;
									if (timeToReport == 100000)
										timeToReport = 0;
								}

								reader.Close();
								reader = null;
							}
						}

						HealthCheckerFeedback.LogEndTime("DHC.Table.hdttrn,wparm,Orphans");
					}

					if (!HealthCheckerFeedback.Result.ProcessCancelled && allTableFieldNames.Contains("hp_ref"))
					{
						HealthCheckerFeedback.LogStartTime("DHC.Table.hdttrn,wname,Orphans");
						HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");

						string[] parentFields = Database.GetAllFieldNames("wname", "hdttrn");
						if (parentFields.Contains("wn_ref"))
						{
							// This works the same way as the hdiscp check, with hp_ref matched
							// against wname.wn_ref. A blank hp_ref is reported by the empty-field
							// check rather than here.
							string cmdText = @"SELECT RecNo() as recno, child.* FROM hdttrn child LEFT OUTER JOIN wname parent on child.hp_ref == parent.wn_ref where IsNull(parent.wn_ref) and (child.hp_ref != """") ";

							OleDbDataReader reader = Database.GetDataReader(cmdText, "hdttrn");

							if (reader != null)
							{
								int timeToReport = 0;

								while (reader.Read())
								{
									HealthCheckerFeedback.LogTableError("hdttrn", reader, "Referential integrity issue. No matching record can be found in 'wname' for foreign key '" + reader["hp_ref"].ToKeyDisplayText() + "'", "id", "Unique ID", timeToReport == 0);
									timeToReport = timeToReport + 1;
									if (timeToReport == 100000)
										timeToReport = 0;
								}

								reader.Close();
								reader = null;
							}
						}

						HealthCheckerFeedback.LogEndTime("DHC.Table.hdttrn,wname,Orphans");
					}

					HealthCheckerFeedback.LogEndTime("DHC.Table.hdttrn,Orphans");
				}
			}

			HealthCheckerFeedback.LogPhaseEnd();
		}
		#endregion

		#endregion
	}
}
