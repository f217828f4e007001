/*
 * Scans the dmactcont table of a FoxPro company database and reports bad data through
 * HealthCheckerFeedback. If the table exists, its field list decides which columns are checked.
 * One pass over every row then looks for values that cannot be read, very old dates, and key
 * fields that are null or zero. Separate queries follow for duplicate id values and for activid or
 * contid links with no parent row in dmactiv or dmcont. Most checks are gated by DoCheckRule, and
 * most of them stop once the result is marked cancelled.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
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
		#region Validation methods

		/// <summary>
		/// Runs every enabled check on dmactcont, in the order read scan, duplicates, orphans; each
		/// part reads its own data reader and closes it before the next part opens one.
		/// </summary>
		private void ValidateTable_dmactcont()
		{
			// Pairs with LogPhaseEnd at the bottom, which also runs when the table is missing, so
			// the phase is always closed.
			HealthCheckerFeedback.LogPhaseStart(@"Table dmactcont", @"dmactcont", @"Contacts/Activities");

			// A missing table produces only the phase start and end entries, with no errors.
			if (Database.DoesTableExist(@"dmactcont"))
			{
				// The field list is used to skip checks on columns this copy of the table lacks,
				// so no query below names a column that is not there.
				var fieldNames = Database.GetAllFieldNames(@"dmactcont", "");

				List<string> nonNullableFields = new List<string>();

				// Rule flags only decide which columns go into these lists; the read checks
				// themselves run later inside the row loop.
				if (DoCheckRule(HealthCheckerRuleTypes.NullCharacterFieldCheck))
				{
					if (fieldNames.Contains("id")) nonNullableFields.Add("id");
					if (fieldNames.Contains("actcontid")) nonNullableFields.Add("actcontid");
					if (fieldNames.Contains("activid")) nonNullableFields.Add("activid");
					if (fieldNames.Contains("contid")) nonNullableFields.Add("contid");
				}

				List<KeyValuePair<int, string>> dateFields = new List<KeyValuePair<int, string>>();

				if (DoCheckRule(HealthCheckerRuleTypes.SuspectDateCheck))
				{
					// Ordinals are shifted by one because the scan query puts recno in column 0
					// ahead of the table's own fields; e.g. if datecreated is at index 3 in
					// fieldNames, the reader reads it from ordinal 4.
					if (fieldNames.Contains("datecreated")) dateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datecreated") + 1, "datecreated"));
					if (fieldNames.Contains("datemodified")) dateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datemodified") + 1, "datemodified"));
				}

				// Built whatever the rules say; each switch case below checks
				// NullIntegerFieldCheck for itself on every row.
				List<KeyValuePair<int, string>> keyFields = new List<KeyValuePair<int, string>>();
				if (fieldNames.Contains("id")) keyFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("id") + 1, "id"));
				if (fieldNames.Contains("datecreated")) keyFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datecreated") + 1, "datecreated"));
				if (fieldNames.Contains("datemodified")) keyFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datemodified") + 1, "datemodified"));
				if (fieldNames.Contains("state")) keyFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("state") + 1, "state"));
				if (fieldNames.Contains("actcontid")) keyFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("actcontid") + 1, "actcontid"));
				if (fieldNames.Contains("activid")) keyFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("activid") + 1, "activid"));
				if (fieldNames.Contains("contid")) keyFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("contid") + 1, "contid"));

				// keyFields is non-empty whenever any listed column exists, so the full row scan
				// usually runs even when both rule lists above are empty.
				if (nonNullableFields.Count > 0 || dateFields.Count > 0 || keyFields.Count > 0)
				{
					HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");

					HealthCheckerFeedback.LogStartTime(@"DHC.Table.dmactcont,Summary,Invalid values");

					// RecNo() gives each row its physical record number, which travels with the
					// reader into every logged error.
					var rsTable = Database.GetDataReader("SELECT RecNo() as recno, * FROM dmactcont", "dmactcont", "");

					if (rsTable != null)
					{
						int counter = 0;
						// Starts true and is set false after the first problem is logged, so in
						// this scan only the first LogTableError or warning call gets true; the
						// date messages always pass a literal true instead.
						bool fail = true;
						int batchCounter = 0;

						string currentValue = string.Empty;

						// Cancellation is checked once per row, so a cancel takes effect before
						// the next record is read.
						while (!HealthCheckerFeedback.Result.ProcessCancelled && rsTable.Read())
						{
							List<string> errorColumns = new List<string>();

							foreach (string name in nonNullableFields)
							{
								try
								{
									// Reading the value as text makes the provider convert it,
									// which is where values that are too large or corrupt throw.
									currentValue = rsTable[name].ToString();
								}
								catch (InvalidOperationException ex)
								{
									// This would suggest an issue with the data in the field
									if (ex.Message.StartsWith(@"The provider could not determine the Decimal value"))
										HealthCheckerFeedback.LogTableError(@"dmactcont", rsTable, @"Cannot read value from 'dmactcont." +
											name + @"'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", @"id", @"Id", fail);
									else
										HealthCheckerFeedback.LogTableError(@"dmactcont", rsTable, @"Cannot read value from 'dmactcont." +
											name + @"'. Reason: " + ex.Message + @".", @"id", @"Id", fail);

									// Only this InvalidOperationException path records the column,
									// and only recorded columns are skipped in the key-field loop.
									errorColumns.Add(name);
									fail = false;
								}
								catch (Exception ex)
								{
									HealthCheckerFeedback.LogTableError(@"dmactcont", rsTable, @"Cannot read value from 'dmactcont." + name +
										@"'. Reason: " + ex.Message + @".", @"id", @"Id", fail);
									fail = false;
								}

								// The counter advances once per non-nullable field read, not once
								// per row; with all four fields present a batch message appears
								// every 25,000 rows.
								counter++;
								if (counter == 100000)
								{
									batchCounter++;
									HealthCheckerFeedback.LogPhaseMessage(String.Format("Checking for invalid values batch {0}", batchCounter));
									counter = 0;
								}
							}

							foreach (var item in dateFields)
							{
								// The null check comes first because GetDateTime cannot return a
								// value for a null column.
								if (!rsTable.IsDBNull(item.Key))
								{
									// Years before 1899 are reported in two bands: e.g. 1700 is
									// below 1753 and is logged as an error, while 1800 is logged
									// only as a suspect-date warning. Years from 1899 onward pass
									// silently.
									if (rsTable.GetDateTime(item.Key).Year < 1899)
									{
										var charDate = rsTable.GetDateTime(item.Key);
										if (charDate.Year < 1753)
											HealthCheckerFeedback.LogTableError(@"dmactcont", rsTable,
												@"Invalid date '" + charDate.ToString("dd/MM/yyyy") +
												@"' in field '" + item.Value + @"'. Cannot have a date prior to 01/01/1753.", @"id",
												@"Unique ID", true);
										else
											HealthCheckerFeedback.LogTableWarning(@"dmactcont", rsTable,
												@"Suspect date '" + charDate.ToString("dd/MM/yyyy") +
												@"' in field '" + item.Value + @"'. Very old date encountered.", @"id",
												@"Unique ID", true);
									}
								}
							}

							// When state exists and reads as "2", empty-key findings on this row
							// are logged as warnings instead of errors.
							bool isErrorCheck = fieldNames.Contains("state") && rsTable["state"].ToString() == "2";

							// Columns that already failed to read in the loop above are left out,
							// so one bad value is not reported twice.
							foreach (KeyValuePair<int, string> keyField in keyFields.Where(keyField => !errorColumns.Contains(keyField.Value)))
							{
								switch (keyField.Value)
								{
									case "id":
										if (DoCheckRule(HealthCheckerRuleTypes.NullIntegerFieldCheck))
										{
											// && binds tighter than ||, so a null id is always
											// flagged, while a zero id is flagged only when this
											// is not a pre-migration check.
											if (rsTable.IsDBNull(keyField.Key) || rsTable.GetDecimalSafe(keyField.Key) == 0 && !IsPreMigrationHealthCheck)
											{
												if (isErrorCheck)
													HealthCheckerFeedback.LogTableWarning(@"dmactcont", rsTable, @"Field 'dmactcont.id' value is empty but should have a value",
														@"id", @"Id", fail);
												else
													HealthCheckerFeedback.LogTableError(@"dmactcont", rsTable, @"Field 'dmactcont.id' value is empty but should have a value",
														@"id", @"Id", fail);
												fail = false;
											}
										}
										break;
									case "datecreated":
										if (DoCheckRule(HealthCheckerRuleTypes.NullIntegerFieldCheck))
										{
											// A date counts as empty when it is null or equals
											// VariantBlankDate.
											if (rsTable.IsDBNull(keyField.Key) || rsTable.GetDateTime(keyField.Key) == VariantBlankDate)
											{
												if (isErrorCheck)
													HealthCheckerFeedback.LogTableWarning(@"dmactcont", rsTable, @"Field 'dmactcont.datecreated' value is empty but should have a value",
														@"id", @"Id", fail);
												else
													HealthCheckerFeedback.LogTableError(@"dmactcont", rsTable, @"Field 'dmactcont.datecreated' value is empty but should have a value",
														@"id", @"Id", fail);
												fail = false;
											}
										}
										break;
									case "datemodified":
										if (DoCheckRule(HealthCheckerRuleTypes.NullIntegerFieldCheck))
										{
											if (rsTable.IsDBNull(keyField.Key) || rsTable.GetDateTime(keyField.Key) == VariantBlankDate)
											{
												if (isErrorCheck)
													HealthCheckerFeedback.LogTableWarning(@"dmactcont", rsTable, @"Field 'dmactcont.datemodified' value is empty but should have a value",
														@"id", @"Id", fail);
												else
													HealthCheckerFeedback.LogTableError(@"dmactcont", rsTable, @"Field 'dmactcont.datemodified' value is empty but should have a value",
														@"id", @"Id", fail);
												fail = false;
											}
										}
										break;
									case "state":
										if (DoCheckRule(HealthCheckerRuleTypes.NullIntegerFieldCheck))
										{
											// state is read as a 16-bit integer, and zero is
											// treated as empty just like null.
											if (rsTable.IsDBNull(keyField.Key) || rsTable.GetInt16Safe(keyField.Key) == 0)
											{
												if (isErrorCheck)
													HealthCheckerFeedback.LogTableWarning(@"dmactcont", rsTable, @"Field 'dmactcont.state' value is empty but should have a value",
														@"id", @"Id", fail);
												else
													HealthCheckerFeedback.LogTableError(@"dmactcont", rsTable, @"Field 'dmactcont.state' value is empty but should have a value",
														@"id", @"Id", fail);
												fail = false;
											}
										}
										break;
									case "actcontid":
										if (DoCheckRule(HealthCheckerRuleTypes.NullIntegerFieldCheck))
										{
											// The id-style keys actcontid, activid and contid
											// treat zero as empty whatever
											// IsPreMigrationHealthCheck is, unlike the id case.
											if (rsTable.IsDBNull(keyField.Key) || rsTable.GetDecimalSafe(keyField.Key) == 0)
											{
												if (isErrorCheck)
													HealthCheckerFeedback.LogTableWarning(@"dmactcont", rsTable, @"Field 'dmactcont.actcontid' value is empty but should have a value",
														@"id", @"Id", fail);
												else
													HealthCheckerFeedback.LogTableError(@"dmactcont", rsTable, @"Field 'dmactcont.actcontid' value is empty but should have a value",
														@"id", @"Id", fail);
												fail = false;
											}
										}
										break;
									case "activid":
										if (DoCheckRule(HealthCheckerRuleTypes.NullIntegerFieldCheck))
										{
											if (rsTable.IsDBNull(keyField.Key) || rsTable.GetDecimalSafe(keyField.Key) == 0)
											{
												if (isErrorCheck)
													HealthCheckerFeedback.LogTableWarning(@"dmactcont", rsTable, @"Field 'dmactcont.activid' value is empty but should have a value",
														@"id", @"Id", fail);
												else
													HealthCheckerFeedback.LogTableError(@"dmactcont", rsTable, @"Field 'dmactcont.activid' value is empty but should have a value",
														@"id", @"Id", fail);
												fail = false;
											}
										}
										break;
									case "contid":
										if (DoCheckRule(HealthCheckerRuleTypes.NullIntegerFieldCheck))
										{
											if (rsTable.IsDBNull(keyField.Key) || rsTable.GetDecimalSafe(keyField.Key) == 0)
											{
												if (isErrorCheck)
													HealthCheckerFeedback.LogTableWarning(@"dmactcont", rsTable, @"Field 'dmactcont.contid' value is empty but should have a value",
														@"id", @"Id", fail);
												else
													HealthCheckerFeedback.LogTableError(@"dmactcont", rsTable, @"Field 'dmactcont.contid' value is empty but should have a value",
														@"id", @"Id", fail);
												fail = false;
											}
										}
										break;
								}
							}
						}

						// The reader is closed before the duplicate query opens its own reader on
						// the same table.
						rsTable.Close();
						rsTable = null;
					}

					HealthCheckerFeedback.LogEndTime(@"DHC.Table.dmactcont,Summary,Invalid values");
				}

				if (DoCheckRule(HealthCheckerRuleTypes.DuplicateRowCheck))
				{
					HealthCheckerFeedback.LogStartTime(@"DHC.Table.dmactcont,Summary,Duplicates");

					// The duplicate check is skipped before migration, after a cancel, or when
					// there is no id column, but the start and end times around it are still
					// logged.
					if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck &&	fieldNames.Contains(@"id"))
					{
						HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

						// GROUP BY with HAVING gives one row per repeated id value, not per
						// record; e.g. id 5 stored three times gives a single row and a single
						// error.
						var rsDuplicates = Database.GetDataReader("SELECT id, count(*) FROM dmactcont GROUP BY id HAVING count(*) > 1", "dmactcont", "");

						if (rsDuplicates != null)
						{
							int counter = 0;

							while (rsDuplicates.Read())
							{
								// counter == 0 is true for the first duplicate and again after
								// each wrap at 100,000, so rows 1, 100,001 and so on pass true.
								HealthCheckerFeedback.LogTableError(@"dmactcont", rsDuplicates,
									@"Duplicate values '" + rsDuplicates.GetExpression(@"id") + @"' found in 'id'. This should be unique.", @"id",
									@"Id", counter == 0);

								counter++;
								if (counter == 100000)
									counter = 0;
							}

							rsDuplicates.Close();
							rsDuplicates = null;
						}
					}

					HealthCheckerFeedback.LogEndTime(@"DHC.Table.dmactcont,Summary,Duplicates");
				}

				if (DoCheckRule(HealthCheckerRuleTypes.OrphanedForeignKeyCheck))
				{
					// Each orphan check runs only if the child column exists in dmactcont, and
					// again only if the parent table has the matching column.
					if (!HealthCheckerFeedback.Result.ProcessCancelled && fieldNames.Contains(@"activid"))
					{
						HealthCheckerFeedback.LogStartTime(@"DHC.Table.dmactcont,dmactiv,Orphans");

						HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");

						// The parent field list is read so the join is built only when dmactiv
						// also has an activid column.
						var foreignKeys = Database.GetAllFieldNames(@"dmactiv", @"dmactcont");

						if (foreignKeys.Contains(@"activid"))
						{
							// The left outer join leaves parent.activid null where no parent row
							// matches. A zero activid is excluded, so links that were never set
							// are not reported as orphans.
							var rsCheckFieldActiviid = Database.GetDataReader("SELECT RecNo() as recno, child.* FROM dmactcont child LEFT OUTER JOIN dmactiv parent on child.activid == parent.activid where IsNull(parent.activid) and (child.activid != 0) ", @"dmactcont", "");

							if (rsCheckFieldActiviid != null)
							{
								int counter = 0;

								while (rsCheckFieldActiviid.Read())
								{
									HealthCheckerFeedback.LogTableError(@"dmactcont", rsCheckFieldActiviid,
										@"Referential integrity issue. No matching record can be found in 'dmactiv' for foreign key '" + rsCheckFieldActiviid["activid"].ToKeyDisplayText() + @"'", @"id", @"Id", counter == 0);

									counter++;
									if (counter == 100000)
										counter = 0;
								}

								rsCheckFieldActiviid.Close();
								rsCheckFieldActiviid = null;
							}
						}

						// This end time sits inside the if, so start and end are logged only when
						// the activid check ran.
						HealthCheckerFeedback.LogEndTime(@"DHC.Table.dmactcont,dmactiv,Orphans");
					}

					if (!HealthCheckerFeedback.Result.ProcessCancelled && fieldNames.Contains(@"contid"))
					{
						HealthCheckerFeedback.LogStartTime(@"DHC.Table.dmactcont,dmcont,Orphans");

						HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");

						var foreignKeys = Database.GetAllFieldNames(@"dmcont", @"dmactcont");

						if (foreignKeys.Contains(@"contid"))
						{
							// Same pattern as the activid check: contid rows with no matching
							// dmcont row are listed, and a zero contid is ignored.
							var rsCheckFieldContid = Database.GetDataReader("SELECT RecNo() as recno, child.* FROM dmactcont child LEFT OUTER JOIN dmcont parent on child.contid == parent.contid where IsNull(parent.contid) and (child.contid != 0) ", @"dmactcont", "");

							if (rsCheckFieldContid != null)
							{
								int counter = 0;

								while (rsCheckFieldContid.Read())
								{
									HealthCheckerFeedback.LogTableError(@"dmactcont", rsCheckFieldContid,
										@"Referential integrity issue. No matching record can be found in 'dmcont' for foreign key '" + rsCheckFieldContid["contid"].ToKeyDisplayText() + @"'", @"id", @"Id", counter == 0);

									counter++;
									if (counter == 100000)
										counter = 0;
								}

								rsCheckFieldContid.Close();
								rsCheckFieldContid = null;
							}
						}

						HealthCheckerFeedback.LogEndTime(@"DHC.Table.dmactcont,dmcont,Orphans");
					}

					HealthCheckerFeedback.LogEndTime(@"DHC.Table.dmactcont,Orphans");
				}
			}
			
			// Runs even when the table does not exist, closing the phase opened at the top.
			HealthCheckerFeedback.LogPhaseEnd();
		}
		#endregion
	}
}
