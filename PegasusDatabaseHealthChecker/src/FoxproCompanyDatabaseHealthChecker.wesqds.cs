/*
 * Checks the wesqds table of a FoxPro company database and reports problems through
 * HealthCheckerFeedback. It first builds column lists from the fields the table actually has and
 * from the enabled rules. It then streams every row once to look for unreadable values, very old
 * dates and empty mandatory values. After that it runs a grouped query for duplicate ids and two
 * left-join queries for rows whose keys have no parent in wsqdhr or wname. Each section is wrapped
 * in start/end timing calls, and a cancelled run stops the row scan and skips later sections.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;
using System.Data.OleDb;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
	internal partial class FoxproCompanyDatabaseHealthChecker : CoreHealthChecker
	{
		/// <summary>
		/// Runs the wesqds checks in a fixed order: invalid values, then duplicates, then orphans.
		/// Every section is guarded by DoCheckRule and by the presence of the columns it needs, so
		/// a table lacking a column simply skips that check.
		/// </summary>
		private void ValidateTable_wesqds()
		{
			HealthCheckerFeedback.LogPhaseStart("Table wesqds", "wesqds", "SSP Employee QDs");
			if (Database.DoesTableExist("wesqds"))
			{
				// Used both for existence tests and for positions; positions are offset by one
				// below because the scan query puts recno ahead of the table's own columns.
				var fieldNames = Database.GetAllFieldNames("wesqds");

				// Holds only id, and only when the nullables rule is on. Its values are read by
				// name, so the recno offset does not apply to it.
				var nonNullableFields = new List<string>();

				if (DoCheckRule(HealthCheckerRuleTypes.RuleNullablesBlanks) && fieldNames.Contains("id"))
					nonNullableFields.Add("id");

				// Each entry pairs a reader ordinal with a column name. For example, if
				// datecreated sits at array index 3, the reader ordinal is 4 because recno
				// occupies ordinal 0.
				var dateFields = new List<KeyValuePair<int, string>>();

				if (DoCheckRule(HealthCheckerRuleTypes.RuleInvalidValues) && fieldNames.Contains("datecreated"))
					dateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datecreated") + 1, "datecreated"));
				if (DoCheckRule(HealthCheckerRuleTypes.RuleInvalidValues) && fieldNames.Contains("datemodified"))
					dateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datemodified") + 1, "datemodified"));
				if (DoCheckRule(HealthCheckerRuleTypes.RuleInvalidValues) && fieldNames.Contains("wq_qdstdt"))
					dateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("wq_qdstdt") + 1, "wq_qdstdt"));
				if (DoCheckRule(HealthCheckerRuleTypes.RuleInvalidValues) && fieldNames.Contains("sq_crdate"))
					dateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("sq_crdate") + 1, "sq_crdate"));
				if (DoCheckRule(HealthCheckerRuleTypes.RuleInvalidValues) && fieldNames.Contains("sq_amdate"))
					dateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("sq_amdate") + 1, "sq_amdate"));

				// Built without any rule test; the mandatory-values rule is checked per row inside
				// the switch further down.
				var checkForBlankValues = new List<KeyValuePair<int, string>>();
				if (fieldNames.Contains("id"))
					checkForBlankValues.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("id") + 1, "id"));
				if (fieldNames.Contains("datecreated"))
					checkForBlankValues.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datecreated") + 1, "datecreated"));
				if (fieldNames.Contains("datemodified"))
					checkForBlankValues.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datemodified") + 1, "datemodified"));
				if (fieldNames.Contains("state"))
					checkForBlankValues.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("state") + 1, "state"));
				if (fieldNames.Contains("wq_ref"))
					checkForBlankValues.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("wq_ref") + 1, "wq_ref"));

				// The row scan runs if any list has entries. Since checkForBlankValues is filled
				// on column presence alone, having any of id, datecreated, datemodified, state or
				// wq_ref is enough to start it.
				if (nonNullableFields.Count > 0 || dateFields.Count > 0 || checkForBlankValues.Count > 0)
				{
					HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");

					HealthCheckerFeedback.LogStartTime("DHC.Table.wesqds,Summary,Invalid values");

					// RecNo() is selected first so logged errors can identify the physical record,
					// and this is what shifts every field ordinal by one.
					var dataReader = Database.GetDataReader("SELECT RecNo() as recno, * FROM wesqds", "wesqds");
					if (dataReader != null)
					{
						int displayProgressCounter = 0;
						// Passed as the header flag to the logging calls. It starts true and
						// becomes false after the first logged null-read or blank-value problem,
						// and it is never set back. The date checks pass true directly instead.
						bool rowHeaderAdded = true;
						int displayCounter = 0;
						// Only keeps the most recent value read; it exists so each non-nullable
						// field is actually fetched and any read failure surfaces.
						string lastValue = string.Empty;
						// Cancellation is tested before each row, so a cancelled run stops
						// mid-table but still closes the reader and logs the end time.
						while (!HealthCheckerFeedback.Result.ProcessCancelled && dataReader.Read())
						{
							// Fields whose read failed for this row; only the
							// InvalidOperationException branch adds to it, and the blank-value
							// checks skip these fields.
							var badFieldNames = new List<string>();
							foreach (var fieldName in nonNullableFields)
							{
								try
								{
									lastValue = dataReader[fieldName].ToString();
								}
								catch (InvalidOperationException ie)
								{
									// This provider message signals a stored decimal that does not
									// fit the column, so a clearer explanation is logged instead
									// of the raw text.
									if (ie.Message.StartsWith("The provider could not determine the Decimal value"))
										HealthCheckerFeedback.LogTableError("wesqds", dataReader, "Cannot read value from 'wesqds." + fieldName + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Unique ID", rowHeaderAdded);
									else
										HealthCheckerFeedback.LogTableError("wesqds", dataReader, "Cannot read value from 'wesqds." + fieldName + "'. Reason: " + ie.Message + ".", "id", "Unique ID", rowHeaderAdded);
									badFieldNames.Add(fieldName);
									rowHeaderAdded = false;
								}
								catch (Exception ex)
								{
									HealthCheckerFeedback.LogTableError("wesqds", dataReader, "Cannot read value from 'wesqds." + fieldName + "'. Reason: " + ex.Message + ".", "id", "Unique ID", rowHeaderAdded);
									rowHeaderAdded = false;
								}

								// Counts reads of non-nullable fields, not rows. With only id in
								// the list that is one per row, so 250000 rows produce progress
								// messages for batches 1 and 2.
								displayProgressCounter++;
								if (displayProgressCounter == 100000)
								{
									displayCounter++;
									HealthCheckerFeedback.LogPhaseMessage(String.Format("Checking for invalid values batch {0}", displayCounter));
									displayProgressCounter = 0;
								}
							}

							foreach (var fieldNamePair in dateFields)
							{
								if (!dataReader.IsDBNull(fieldNamePair.Key))
								{
									// Dates before 1899 are flagged. Years below 1753 are errors
									// because SQL cannot hold them, and 1753 to 1898 only draws a
									// warning. For example, 1700 is an error, 1850 is a warning
									// and 1899 passes.
									if (dataReader.GetDateTime(fieldNamePair.Key).Year < 1899)
									{
										//Not allowed to have pre 1753 dates in SQL
										DateTime fieldValue = dataReader.GetDateTime(fieldNamePair.Key);
										if (fieldValue.Year < 1753)
											HealthCheckerFeedback.LogTableError("wesqds", dataReader, "Invalid date '" + fieldValue.ToString("dd/MM/yyyy") + "' in field '" + fieldNamePair.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
										else
											HealthCheckerFeedback.LogTableWarning("wesqds", dataReader, "Suspect date '" + fieldValue.ToString("dd/MM/yyyy") + "' in field '" + fieldNamePair.Value + "'. Very old date encountered.", "id", "Unique ID", true);
									}
								}
							}

							// A state of "2" marks the row as not active, which downgrades the
							// blank-value errors below to warnings. When the table has no state
							// column, this is false.
							bool isNotActive = fieldNames.Contains("state") && dataReader["state"].ToString() == "2";

							foreach (var fieldName in checkForBlankValues)
							{
								// Avoids reading again a field that already failed to read on this
								// row.
								if (!badFieldNames.Contains(fieldName.Value))
								{
									switch (fieldName.Value)
									{
										case "id":
											{
												// An id is empty when null or zero. A zero id is not
												// reported during a pre-migration check, but a null
												// one still is.
												if (DoCheckRule(HealthCheckerRuleTypes.RuleMandatoryValues) && (dataReader.IsDBNull(fieldName.Key) || ((dataReader.GetDecimalSafe(fieldName.Key) == 0M) && !IsPreMigrationHealthCheck)))
												{
													if (isNotActive) //Is not active, convert to warning
														HealthCheckerFeedback.LogTableWarning("wesqds", dataReader, "Field 'wesqds.id' value is empty but should have a value", "id", "Unique ID", rowHeaderAdded);
													else
														HealthCheckerFeedback.LogTableError("wesqds", dataReader, "Field 'wesqds.id' value is empty but should have a value", "id", "Unique ID", rowHeaderAdded);
													rowHeaderAdded = false;
												}
												break;
											}
										case "datecreated":
											{
												// A non-null date still counts as empty when it
												// equals VariantBlankDate.
												if (DoCheckRule(HealthCheckerRuleTypes.RuleMandatoryValues) && (dataReader.IsDBNull(fieldName.Key) || (dataReader.GetDateTime(fieldName.Key) == VariantBlankDate)))
												{
													if (isNotActive) //Is not active, convert to warning
														HealthCheckerFeedback.LogTableWarning("wesqds", dataReader, "Field 'wesqds.datecreated' value is empty but should have a value", "id", "Unique ID", rowHeaderAdded);
													else
														HealthCheckerFeedback.LogTableError("wesqds", dataReader, "Field 'wesqds.datecreated' value is empty but should have a value", "id", "Unique ID", rowHeaderAdded);
													rowHeaderAdded = false;
												}
												break;
											}
										case "datemodified":
											{
												// Same emptiness test as datecreated, applied to the
												// modification date.
												if (DoCheckRule(HealthCheckerRuleTypes.RuleMandatoryValues) && (dataReader.IsDBNull(fieldName.Key) || (dataReader.GetDateTime(fieldName.Key) == VariantBlankDate)))
												{
													if (isNotActive) //Is not active, convert to warning
														HealthCheckerFeedback.LogTableWarning("wesqds", dataReader, "Field 'wesqds.datemodified' value is empty but should have a value", "id", "Unique ID", rowHeaderAdded);
													else
														HealthCheckerFeedback.LogTableError("wesqds", dataReader, "Field 'wesqds.datemodified' value is empty but should have a value", "id", "Unique ID", rowHeaderAdded);
													rowHeaderAdded = false;
												}
												break;
											}
										case "state":
											{
												// A state of zero is treated as having no value.
												if (DoCheckRule(HealthCheckerRuleTypes.RuleMandatoryValues) && (dataReader.IsDBNull(fieldName.Key) || (dataReader.GetInt16Safe(fieldName.Key) == 0)))
												{
													if (isNotActive) //Is not active, convert to warning
														HealthCheckerFeedback.LogTableWarning("wesqds", dataReader, "Field 'wesqds.state' value is empty but should have a value", "id", "Unique ID", rowHeaderAdded);
													else
														HealthCheckerFeedback.LogTableError("wesqds", dataReader, "Field 'wesqds.state' value is empty but should have a value", "id", "Unique ID", rowHeaderAdded);
													rowHeaderAdded = false;
												}
												break;
											}
										case "wq_ref":
											{
												// Only an exact empty string counts as blank here;
												// null is caught by the IsDBNull test.
												if (DoCheckRule(HealthCheckerRuleTypes.RuleMandatoryValues) && (dataReader.IsDBNull(fieldName.Key) || (dataReader.GetStringSafe(fieldName.Key) == "")))
												{
													if (isNotActive) //Is not active, convert to warning
														HealthCheckerFeedback.LogTableWarning("wesqds", dataReader, "Field 'wesqds.wq_ref' value is empty but should have a value", "id", "Unique ID", rowHeaderAdded);
													else
														HealthCheckerFeedback.LogTableError("wesqds", dataReader, "Field 'wesqds.wq_ref' value is empty but should have a value", "id", "Unique ID", rowHeaderAdded);
													rowHeaderAdded = false;
												}
												break;
											}
									}
								}
							}
						}
						// The reader is closed before the next section opens its own query on the
						// same table.
						dataReader.Close();
						dataReader = null;
					}

					HealthCheckerFeedback.LogEndTime("DHC.Table.wesqds,Summary,Invalid values");
				}


				if (DoCheckRule(HealthCheckerRuleTypes.RuleDuplicates))
				{
					HealthCheckerFeedback.LogStartTime("DHC.Table.wesqds,Summary,Duplicates");

					// Skipped for pre-migration checks and when the table has no id column; the
					// start and end times are logged either way.
					if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && fieldNames.Contains("id"))
					{
						HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
						// Returns one row per id that appears more than once, so each duplicated
						// value is reported once rather than once per copy.
						var dataReader = Database.GetDataReader("SELECT id, count(*) FROM wesqds GROUP BY id HAVING count(*) > 1", "wesqds");
						if (dataReader != null)
						{
							// An int is used as the header flag, true for the first row and again
							// after every 100000 rows as the counter wraps to zero.
							var rowHeaderAdded = 0;
							while (dataReader.Read())
							{
								HealthCheckerFeedback.LogTableError("wesqds", dataReader, "Duplicate values '" + dataReader.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Unique ID", rowHeaderAdded == 0);

								rowHeaderAdded++;
								if (rowHeaderAdded == 100000)
									rowHeaderAdded = 0;
							}
							dataReader.Close();
							dataReader = null;
						}
					}

					HealthCheckerFeedback.LogEndTime("DHC.Table.wesqds,Summary,Duplicates");
				}

				if (DoCheckRule(HealthCheckerRuleTypes.RuleOrphans))
				{
					// This orphan check needs the child key wq_code; the parent column wj_code is
					// checked separately before the query runs.
					if (!HealthCheckerFeedback.Result.ProcessCancelled && fieldNames.Contains("wq_code"))
					{
						HealthCheckerFeedback.LogStartTime("DHC.Table.wesqds,wsqdhr,Orphans");

						HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
						var parentTableFieldNames = Database.GetAllFieldNames("wsqdhr", "wesqds");
						if (parentTableFieldNames.Contains("wj_code"))
						{
							// A left join leaves parent.wj_code null where no parent matches,
							// which selects the orphans. Blank wq_code values are excluded so an
							// unset key is not reported as an orphan.
							var dataReader = Database.GetDataReader("SELECT RecNo() as recno, child.* FROM wesqds child LEFT OUTER JOIN wsqdhr parent on child.wq_code == parent.wj_code where IsNull(parent.wj_code) and (child.wq_code != \"\") ", "wesqds");
							if (dataReader != null)
							{
								var rowHeaderAdded = 0;
								while (dataReader.Read())
								{
									HealthCheckerFeedback.LogTableError("wesqds", dataReader, "Referential integrity issue. No matching record can be found in 'wsqdhr' for foreign key '" + dataReader["wq_code"].ToKeyDisplayText() + "'", "id", "Unique ID", rowHeaderAdded == 0);

									rowHeaderAdded++;
									// Same wrap at 100000 as the duplicate check, so the header
									// flag comes back periodically in long result sets.
									if (rowHeaderAdded == 100000)
										rowHeaderAdded = 0;
								}
								dataReader.Close();
								dataReader = null;
							}
						}

						HealthCheckerFeedback.LogEndTime("DHC.Table.wesqds,wsqdhr,Orphans");
					}

					// Runs independently of the wsqdhr check, so a cancellation after the first
					// orphan query skips this one.
					if (!HealthCheckerFeedback.Result.ProcessCancelled && fieldNames.Contains("wq_ref"))
					{
						HealthCheckerFeedback.LogStartTime("DHC.Table.wesqds,wname,Orphans");

						HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
						var parentTableFieldNames = Database.GetAllFieldNames("wname", "wesqds");
						if (parentTableFieldNames.Contains("wn_ref"))
						{
							// Same left-join pattern against wname, matching wq_ref to wn_ref and
							// ignoring blank references.
							var dataReader = Database.GetDataReader("SELECT RecNo() as recno, child.* FROM wesqds child LEFT OUTER JOIN wname parent on child.wq_ref == parent.wn_ref where IsNull(parent.wn_ref) and (child.wq_ref != \"\") ", "wesqds");
							if (dataReader != null)
							{
								var rowHeaderAdded = 0;
								while (dataReader.Read())
								{
									HealthCheckerFeedback.LogTableError("wesqds", dataReader, "Referential integrity issue. No matching record can be found in 'wname' for foreign key '" + dataReader["wq_ref"].ToKeyDisplayText() + "'", "id", "Unique ID", rowHeaderAdded == 0);

									rowHeaderAdded++;
									if (rowHeaderAdded == 100000)
										rowHeaderAdded = 0;
								}
								dataReader.Close();
								dataReader = null;
							}
						}

						HealthCheckerFeedback.LogEndTime("DHC.Table.wesqds,wname,Orphans");
					}

					HealthCheckerFeedback.LogEndTime("DHC.Table.wesqds,Orphans");
				}
			}
			// Logged whether or not the table exists, which pairs it with the phase start at the
			// top.
			HealthCheckerFeedback.LogPhaseEnd();
		}

	}
}
