/*
 * Checks two tables of a SQL Server company database, vcomm and vlook, for bad values and
 * duplicate keys, and reports each finding through HealthCheckerFeedback. Each method opens a
 * feedback phase and confirms the table exists. It then reads the column names and builds lists of
 * columns to test, based on which rule types DoCheckRule enables and which columns are present.
 * Every row is streamed once through a data reader for the null, date and consistency tests, and
 * GROUP BY queries then find duplicate keys. The row loop stops once Result.ProcessCancelled is
 * set, and LogPhaseEnd runs whether or not the table exists.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.SqlClient;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
	internal partial class SqlServerCompanyDatabaseHealthChecker : CoreHealthChecker
	{
		/// <summary>
		/// Validates vcomm rows in one pass and then looks for duplicate commodity codes and ids;
		/// problems are logged against the vc_commod column, except the date-range messages, which
		/// are logged against id.
		/// </summary>
		private void ValidateTable_vcomm()
		{
			// Opens the phase that the LogPhaseEnd call at the end of this method closes, so every
			// path through the method must reach that call.
			HealthCheckerFeedback.LogPhaseStart("Table vcomm", "vcomm", "Commodities");

			// If the table is missing, the only output is the opened and closed phase.
			if (Database.DoesTableExist("vcomm"))
			{
				// These names serve both as a presence test and, through GetArrayIndex, as
				// ordinals into the SELECT * reader below, so they must come back in the same
				// column order as that query.
				var vcomm_fields = Database.GetAllFieldNames("vcomm", "");

				//validate the fields
				List<string> check_fields_for_null = new List<string>();
				// The id column is only test-read for readability when the NullField rule is on; a
				// read failure here also excludes id from the consistency switch for that row.
				if (DoCheckRule(HealthCheckerRuleTypes.NullField) && vcomm_fields.Contains("id")) check_fields_for_null.Add("id");

				var check_fields_for_empty = new List<KeyValuePair<int, string>>(); //index, field name
				// Date columns queued here get the range test (too early to be stored, or
				// suspiciously old), keyed by their ordinal.
				if (DoCheckRule(HealthCheckerRuleTypes.EmptyField) && vcomm_fields.Contains("datecreated")) check_fields_for_empty.Add(new KeyValuePair<int, string>(vcomm_fields.GetArrayIndex("datecreated"), "datecreated"));
				if (DoCheckRule(HealthCheckerRuleTypes.EmptyField) && vcomm_fields.Contains("datemodified")) check_fields_for_empty.Add(new KeyValuePair<int, string>(vcomm_fields.GetArrayIndex("datemodified"), "datemodified"));

				var check_empty_validity = new List<KeyValuePair<int, string>>(); //index, field name
				// The consistency list is built whatever rules are enabled, because
				// DoCheckRule(FieldConsistency) is tested per field inside the row loop instead.
				if (vcomm_fields.Contains("id")) check_empty_validity.Add(new KeyValuePair<int, string>(vcomm_fields.GetArrayIndex("id"), "id"));
				if (vcomm_fields.Contains("datecreated")) check_empty_validity.Add(new KeyValuePair<int, string>(vcomm_fields.GetArrayIndex("datecreated"), "datecreated"));
				if (vcomm_fields.Contains("datemodified")) check_empty_validity.Add(new KeyValuePair<int, string>(vcomm_fields.GetArrayIndex("datemodified"), "datemodified"));
				if (vcomm_fields.Contains("state")) check_empty_validity.Add(new KeyValuePair<int, string>(vcomm_fields.GetArrayIndex("state"), "state"));

				// Skips the full-table read when no column of interest exists.
				if ((check_fields_for_null.Count > 0) || (check_fields_for_empty.Count > 0) || (check_empty_validity.Count > 0))
				{
					HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
					// This timing key must match the LogEndTime call after the loop so that the
					// invalid-values stage is timed as one span.
					HealthCheckerFeedback.LogStartTime("DHC.Table.vcomm,Summary,Invalid values");

					// A null reader skips the row loop, but the end time is still logged.
					var data_comm = Database.GetDataReader("SELECT * FROM [vcomm]", "vcomm", "");
					if (data_comm != null)
					{
						// index counts id reads across rows rather than rows themselves, and batch
						// numbers each block of 100000 such reads for progress messages.
						int index = 0;
						// new_table_check stays true until the first error or warning for this
						// table is logged, so only that first report is passed true.
						bool new_table_check = true;
						int batch = 0;
						var field_value = string.Empty;

						// Cancellation is checked before each row is fetched, so a cancelled run
						// stops between rows, and the reader is still closed afterwards.
						while (!HealthCheckerFeedback.Result.ProcessCancelled && data_comm.Read())
						{
							//check for the field to have a value or FIELD NULL
							List<string> field_is_null = new List<string>();
							foreach (string s in check_fields_for_null)
							{
								try
								{
									// Reading the value by name forces the provider to convert it,
									// and that is where overflowing values surface as exceptions;
									// the string itself is discarded.
									field_value = data_comm[s].ToString();
								}
								catch (InvalidOperationException ex)
								{
									// Decimal overflow is recognised only by the start of the
									// exception message, so it gets a clearer explanation than the
									// generic message used for other InvalidOperationExceptions.
									if (ex.Message.StartsWith("The provider could not determine the Decimal value"))
										HealthCheckerFeedback.LogTableError("vcomm", data_comm, "Cannot read value from 'vcomm." + s + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "vc_commod", "Commodity Code", new_table_check);
									else
										HealthCheckerFeedback.LogTableError("vcomm", data_comm, "Cannot read value from 'vcomm." + s + "'. Reason: " + ex.Message + ".", "vc_commod", "Commodity Code", new_table_check);

									// Marking the field as unreadable makes the consistency switch
									// skip it for this row, so the row is not reported twice;
									// exceptions of other types do not mark it.
									field_is_null.Add(s);
									new_table_check = false;
								}
								catch (Exception ex)
								{
									HealthCheckerFeedback.LogTableError("vcomm", data_comm, "Cannot read value from 'vcomm." + s + "'. Reason: " + ex.Message + ".", "vc_commod", "Commodity Code", new_table_check);
									new_table_check = false;
								}

								// With only id in the list, this counter advances once per row.
								// For example, the 100000th row raises "batch 1" and resets the
								// count, and the 200000th row raises "batch 2".
								index++;
								if (index == 100000)
								{
									batch++;
									HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", batch));
									index = 0;
								}
							}

							//check for empty field values
							foreach (KeyValuePair<int, string> kvp in check_fields_for_empty)
							{
								// Null dates are left to the consistency switch, which reports
								// them as empty.
								if (!data_comm.IsDBNull(kvp.Key) )
								{
									DateTime check_date = data_comm.GetDateTime(kvp.Key);
									// Dates from 1899 onward pass. A year of 1753 to 1898 (e.g.
									// 1850) gives a warning, and anything earlier (e.g. 1700)
									// gives an error, since SQL Server datetime cannot store dates
									// before 1753. Both pass true as the last argument.
									if (check_date.Year < 1899)
									{
										if (check_date.Year < 1753)
											HealthCheckerFeedback.LogTableError("vcomm", data_comm, "Invalid date '" + check_date.ToString("dd/MM/yyyy") + "' in field '" + kvp.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
										else
											HealthCheckerFeedback.LogTableWarning("vcomm", data_comm, "Suspect date '" + check_date.ToString("dd/MM/yyyy") + "' in field '" + kvp.Value + "'. Very old date encountered.", "id", "Unique ID", true);
									}
								}
							}

							//check non-empty fields for consistnacy
							var row_is_new = vcomm_fields.Contains("state") && data_comm["state"].ToString() == "2";
							// row_is_new, set just above, is true when state reads "2". For such
							// rows, every empty-value finding below is logged as a warning rather
							// than an error.
							foreach (KeyValuePair<int, string> kvp in check_empty_validity)
							{
								// Fields whose value could not be read at all were already
								// reported above and are not re-examined.
								if (!field_is_null.Contains(kvp.Value))
								{
									switch (kvp.Value)
									{
										// An id counts as empty when it is NULL, or when it is
										// zero outside a pre-migration check; a zero id is
										// accepted before migration.
										case "id": { if (DoCheckRule(HealthCheckerRuleTypes.FieldConsistency))
												if ((data_comm.IsDBNull(kvp.Key)) || (data_comm.GetInt32Safe(kvp.Key) == 0 && !IsPreMigrationHealthCheck))
												{
													if (row_is_new) HealthCheckerFeedback.LogTableWarning("vcomm", data_comm, "Field 'vcomm.id' value is empty but should have a value", "vc_commod", "Commodity Code", new_table_check);
													else HealthCheckerFeedback.LogTableError("vcomm", data_comm, "Field 'vcomm.id' value is empty but should have a value", "vc_commod", "Commodity Code", new_table_check);
													new_table_check = false;
												}
											}
											break;
										// A creation date counts as empty when it is NULL or
										// equals VariantBlankDate.
										case "datecreated": { if (DoCheckRule(HealthCheckerRuleTypes.FieldConsistency))
												if ((data_comm.IsDBNull(kvp.Key)) || (data_comm.GetDateTime(kvp.Key) == VariantBlankDate))
												{
													if (row_is_new) HealthCheckerFeedback.LogTableWarning("vcomm", data_comm, "Field 'vcomm.datecreated' value is empty but should have a value", "vc_commod", "Commodity Code", new_table_check);
													else HealthCheckerFeedback.LogTableError("vcomm", data_comm, "Field 'vcomm.datecreated' value is empty but should have a value", "vc_commod", "Commodity Code", new_table_check);
													new_table_check = false;
												}
											}
											break;
										// Same empty rule as datecreated, applied to the
										// modification date.
										case "datemodified": { if (DoCheckRule(HealthCheckerRuleTypes.FieldConsistency))
												if ((data_comm.IsDBNull(kvp.Key)) || (data_comm.GetDateTime(kvp.Key) == VariantBlankDate))
												{
													if (row_is_new) HealthCheckerFeedback.LogTableWarning("vcomm", data_comm, "Field 'vcomm.datemodified' value is empty but should have a value", "vc_commod", "Commodity Code", new_table_check);
													else HealthCheckerFeedback.LogTableError("vcomm", data_comm, "Field 'vcomm.datemodified' value is empty but should have a value", "vc_commod", "Commodity Code", new_table_check);
													new_table_check = false;
												}
											}
											break;
										// A state of NULL or zero counts as empty, so any non-zero
										// state value passes.
										case "state": { if (DoCheckRule(HealthCheckerRuleTypes.FieldConsistency))
												if ((data_comm.IsDBNull(kvp.Key)) || (data_comm.GetInt16Safe(kvp.Key) == 0))
												{
													if (row_is_new) HealthCheckerFeedback.LogTableWarning("vcomm", data_comm, "Field 'vcomm.state' value is empty but should have a value", "vc_commod", "Commodity Code", new_table_check);
													else HealthCheckerFeedback.LogTableError("vcomm", data_comm, "Field 'vcomm.state' value is empty but should have a value", "vc_commod", "Commodity Code", new_table_check);
													new_table_check = false;
												}
											}
											break;
									}
								}
							}
						}

						// The reader is closed before the duplicate queries open readers of their
						// own.
						data_comm.Close();
						data_comm = null;
					}

					HealthCheckerFeedback.LogEndTime("DHC.Table.vcomm,Summary,Invalid values");
				}

				//check for duplicates
				if (DoCheckRule(HealthCheckerRuleTypes.DuplicateRecord))
				{
					// Times the duplicate stage as one span, closed by the LogEndTime call after
					// both queries, even when cancellation skips them.
					HealthCheckerFeedback.LogStartTime("DHC.Table.vcomm,Summary,Duplicates");

					// Cancellation is checked again before each duplicate query, because the row
					// scan may have stopped early.
					if (!HealthCheckerFeedback.Result.ProcessCancelled)
					{
						if (vcomm_fields.Contains("vc_commod"))
						{
							HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

							// The database does the grouping, so each row returned is one
							// commodity code that appears more than once; the count column is not
							// read.
							var data_check_our_user = Database.GetDataReader("SELECT [vc_commod], count(*) FROM [vcomm] GROUP BY [vc_commod] HAVING count(*) > 1", "vcomm", "");
							if (data_check_our_user != null)
							{
								int index = 0;
								while (data_check_our_user.Read())
								{
									// Only the first duplicate reported is passed true. After
									// 100000 reports the counter wraps, so the next one is passed
									// true again and starts a new list.
									HealthCheckerFeedback.LogTableError("vcomm", data_check_our_user, "Duplicate values '" + data_check_our_user.GetExpression("vc_commod") + "' found in 'vc_commod'. This should be unique.", "vc_commod", "Commodity Code", index == 0);
									index++;
									//make sure that we are not creating huge lists with 1000's of duplicates
									if (index == 100000) index = 0; //new start
								}

								data_check_our_user.Close();
								data_check_our_user = null;
							}
						}
					}

					if (!HealthCheckerFeedback.Result.ProcessCancelled)
					{
						// Duplicate ids are not checked in a pre-migration run, matching the
						// tolerance of zero ids above.
						if (!IsPreMigrationHealthCheck && vcomm_fields.Contains("id"))
						{
							HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

							// Each row returned is an id value that occurs in more than one
							// record.
							var data_comm = Database.GetDataReader("SELECT [id], count(*) FROM [vcomm] GROUP BY [id] HAVING count(*) > 1", "vcomm", "");
							if (data_comm != null)
							{
								int index = 0;
								while (data_comm.Read())
								{
									// Unlike the code check, this error is logged against the id
									// column.
									HealthCheckerFeedback.LogTableError("vcomm", data_comm, "Duplicate values '" + data_comm.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", index == 0);
									index++;
									//make sure that we are not creating huge lists with 1000's of duplicates
									if (index == 100000) index = 0; //new start
								}

								data_comm.Close();
								data_comm = null;
							}
						}
					}

					// Closes the duplicates timing opened above.
					HealthCheckerFeedback.LogEndTime("DHC.Table.vcomm,Summary,Duplicates");
				}
			}

			// Closes the phase opened at the top whether or not the table existed.
			HealthCheckerFeedback.LogPhaseEnd();
		}

		/// <summary>
		/// Validates vlook the same way vcomm is validated, and also tests that lk_type holds a
		/// recognised code. All findings are logged against id, and only id is checked for
		/// duplicates.
		/// </summary>
		private void ValidateTable_vlook()
		{
			// Opens the vlook phase that LogPhaseEnd closes at the end of this method.
			HealthCheckerFeedback.LogPhaseStart("Table vlook", "vlook", "Lookups");

			if (Database.DoesTableExist("vlook"))
			{
				// As with vcomm, these ordinals are used directly against the SELECT * reader, so
				// the column order must match.
				var vlook_fields = Database.GetAllFieldNames("vlook", "");

				//validate the fields
				var check_fields_for_null = new List<string>();
				// Only id is test-read for readability, and only when the NullField rule is
				// enabled.
				if (DoCheckRule(HealthCheckerRuleTypes.NullField) && vlook_fields.Contains("id")) check_fields_for_null.Add("id");

				var check_fields_for_empty = new List<KeyValuePair<int, string>>(); //index, field name
				if (DoCheckRule(HealthCheckerRuleTypes.EmptyField) && vlook_fields.Contains("datecreated")) check_fields_for_empty.Add(new KeyValuePair<int, string>(vlook_fields.GetArrayIndex("datecreated"), "datecreated"));
				if (DoCheckRule(HealthCheckerRuleTypes.EmptyField) && vlook_fields.Contains("datemodified")) check_fields_for_empty.Add(new KeyValuePair<int, string>(vlook_fields.GetArrayIndex("datemodified"), "datemodified"));

				var check_empty_validity = new List<KeyValuePair<int, string>>(); //index, field name
				if (vlook_fields.Contains("id")) check_empty_validity.Add(new KeyValuePair<int, string>(vlook_fields.GetArrayIndex("id"), "id"));
				if (vlook_fields.Contains("datecreated")) check_empty_validity.Add(new KeyValuePair<int, string>(vlook_fields.GetArrayIndex("datecreated"), "datecreated"));
				if (vlook_fields.Contains("datemodified")) check_empty_validity.Add(new KeyValuePair<int, string>(vlook_fields.GetArrayIndex("datemodified"), "datemodified"));
				if (vlook_fields.Contains("state")) check_empty_validity.Add(new KeyValuePair<int, string>(vlook_fields.GetArrayIndex("state"), "state"));
				// lk_type is queued regardless of rules; whether it is actually checked depends on
				// the ByteCodeKeyCheck rule, not FieldConsistency.
				if (vlook_fields.Contains("lk_type")) check_empty_validity.Add(new KeyValuePair<int, string>(vlook_fields.GetArrayIndex("lk_type"), "lk_type"));

				if ((check_fields_for_null.Count > 0) || (check_fields_for_empty.Count > 0) || (check_empty_validity.Count > 0))
				{
					HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
					HealthCheckerFeedback.LogStartTime("DHC.Table.vlook,Summary,Invalid values");

					// One full-table reader serves every per-row test for vlook.
					var data_comm = Database.GetDataReader("SELECT * FROM [vlook]", "vlook", "");
					if (data_comm != null)
					{
						int index = 0;
						bool new_table_check = true;
						int batch = 0;
						var field_value = string.Empty;

						// Stops fetching rows as soon as cancellation is flagged.
						while (!HealthCheckerFeedback.Result.ProcessCancelled && data_comm.Read())
						{
							//check for the field to have a value or FIELD NULL
							List<string> field_is_null = new List<string>();
							foreach (string s in check_fields_for_null)
							{
								try
								{
									field_value = data_comm[s].ToString();
								}
								catch (InvalidOperationException ex)
								{
									if (ex.Message.StartsWith("The provider could not determine the Decimal value"))
										HealthCheckerFeedback.LogTableError("vlook", data_comm, "Cannot read value from 'vlook." + s + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", new_table_check);
									else
										HealthCheckerFeedback.LogTableError("vlook", data_comm, "Cannot read value from 'vlook." + s + "'. Reason: " + ex.Message + ".", "id", "Id", new_table_check);

									// An unreadable id is excluded from the id consistency test
									// for this row.
									field_is_null.Add(s);
									new_table_check = false;
								}
								catch (Exception ex)
								{
									HealthCheckerFeedback.LogTableError("vlook", data_comm, "Cannot read value from 'vlook." + s + "'. Reason: " + ex.Message + ".", "id", "Id", new_table_check);
									new_table_check = false;
								}

								// Progress batching works as in vcomm: every 100000 id reads gives
								// one batch message.
								index++;
								if (index == 100000)
								{
									batch++;
									HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", batch));
									index = 0;
								}
							}

							//check for empty field values
							foreach (KeyValuePair<int, string> kvp in check_fields_for_empty)
							{
								if (!data_comm.IsDBNull(kvp.Key))
								{
									DateTime check_date = data_comm.GetDateTime(kvp.Key);
									// Same date limits as vcomm: before 1753 is an error, and 1753
									// to 1898 is a warning.
									if (check_date.Year < 1899)
									{
										if (check_date.Year < 1753)
											HealthCheckerFeedback.LogTableError("vlook", data_comm, "Invalid date '" + check_date.ToString("dd/MM/yyyy") + "' in field '" + kvp.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
										else
											HealthCheckerFeedback.LogTableWarning("vlook", data_comm, "Suspect date '" + check_date.ToString("dd/MM/yyyy") + "' in field '" + kvp.Value + "'. Very old date encountered.", "id", "Unique ID", true);
									}
								}
							}

							//check non-empty fields for consistnacy
							var row_is_new = vlook_fields.Contains("state") && data_comm["state"].ToString() == "2";
							foreach (KeyValuePair<int, string> kvp in check_empty_validity)
							{
								// Fields already reported as unreadable are skipped here.
								if (!field_is_null.Contains(kvp.Value))
								{
									switch (kvp.Value)
									{
										// Zero ids are tolerated only in a pre-migration check;
										// NULL ids are always reported.
										case "id": { if (DoCheckRule(HealthCheckerRuleTypes.FieldConsistency))
												if ((data_comm.IsDBNull(kvp.Key)) || (data_comm.GetInt32Safe(kvp.Key) == 0 && !IsPreMigrationHealthCheck))
												{
													if (row_is_new) HealthCheckerFeedback.LogTableWarning("vlook", data_comm, "Field 'vlook.id' value is empty but should have a value", "id", "Id", new_table_check);
													else HealthCheckerFeedback.LogTableError("vlook", data_comm, "Field 'vlook.id' value is empty but should have a value", "id", "Id", new_table_check);
													new_table_check = false;
												}
											}
											break;
										case "datecreated": { if (DoCheckRule(HealthCheckerRuleTypes.FieldConsistency))
												if ((data_comm.IsDBNull(kvp.Key)) || (data_comm.GetDateTime(kvp.Key) == VariantBlankDate))
												{
													if (row_is_new) HealthCheckerFeedback.LogTableWarning("vlook", data_comm, "Field 'vlook.datecreated' value is empty but should have a value", "id", "Id", new_table_check);
													else HealthCheckerFeedback.LogTableError("vlook", data_comm, "Field 'vlook.datecreated' value is empty but should have a value", "id", "Id", new_table_check);
													new_table_check = false;
												}
											}
											break;
										case "datemodified": { if (DoCheckRule(HealthCheckerRuleTypes.FieldConsistency))
												if ((data_comm.IsDBNull(kvp.Key)) || (data_comm.GetDateTime(kvp.Key) == VariantBlankDate))
												{
													if (row_is_new) HealthCheckerFeedback.LogTableWarning("vlook", data_comm, "Field 'vlook.datemodified' value is empty but should have a value", "id", "Id", new_table_check);
													else HealthCheckerFeedback.LogTableError("vlook", data_comm, "Field 'vlook.datemodified' value is empty but should have a value", "id", "Id", new_table_check);
													new_table_check = false;
												}
											}
											break;
										case "state": { if (DoCheckRule(HealthCheckerRuleTypes.FieldConsistency))
												if ((data_comm.IsDBNull(kvp.Key)) || (data_comm.GetInt16Safe(kvp.Key) == 0))
												{
													if (row_is_new) HealthCheckerFeedback.LogTableWarning("vlook", data_comm, "Field 'vlook.state' value is empty but should have a value", "id", "Id", new_table_check);
													else HealthCheckerFeedback.LogTableError("vlook", data_comm, "Field 'vlook.state' value is empty but should have a value", "id", "Id", new_table_check);
													new_table_check = false;
												}
											}
											break;
										// lk_type has no emptiness test; only its content is
										// checked.
										case "lk_type":
											{
												// A NULL lk_type is not reported at all.
												if (DoCheckRule(HealthCheckerRuleTypes.ByteCodeKeyCheck))
													if (!data_comm.IsDBNull(kvp.Key))
													{
														string bKey = data_comm.GetStringSafe(kvp.Key);
														// Any value other than exactly L, M or N is flagged.
														// The comparison is case-sensitive, so "l" would be
														// flagged.
														if ((bKey != "L" && bKey != "M" && bKey != "N"))
														{
															// Recognition failures are warnings, not errors, but
															// they still clear new_table_check.
															HealthCheckerFeedback.LogTableWarning("vlook", data_comm, "Unrecognized code '" + bKey.ToKeyDisplayText() + "' in field 'vlook." + kvp.Value + "'. Recognized codes are 'L, M, N'", "id", "Id", new_table_check);
															new_table_check = false;
														}
													}
											}
											break;
									}
								}
							}
						}

						// Closes the scan reader before the duplicate query runs.
						data_comm.Close();
						data_comm = null;
					}

					HealthCheckerFeedback.LogEndTime("DHC.Table.vlook,Summary,Invalid values");
				}

				//check for duplicates
				if (DoCheckRule(HealthCheckerRuleTypes.DuplicateRecord))
				{
					HealthCheckerFeedback.LogStartTime("DHC.Table.vlook,Summary,Duplicates");

					if (!HealthCheckerFeedback.Result.ProcessCancelled)
					{
						// vlook has no code column to check, so only duplicate ids are sought, and
						// not in a pre-migration run.
						if (!IsPreMigrationHealthCheck && vlook_fields.Contains("id"))
						{
							HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

							var data_comm = Database.GetDataReader("SELECT [id], count(*) FROM [vlook] GROUP BY [id] HAVING count(*) > 1", "vlook", "");
							if (data_comm != null)
							{
								int index = 0;
								while (data_comm.Read())
								{
									// Only the first duplicate, and the first after each wrap of
									// 100000, is passed true.
									HealthCheckerFeedback.LogTableError("vlook", data_comm, "Duplicate values '" + data_comm.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", index == 0);
									index++;
									//make sure that we are not creating huge lists with 1000's of duplicates
									if (index == 100000) index = 0; //new start
								}

								data_comm.Close();
								data_comm = null;
							}
						}
					}

					// Ends the duplicates timing whether or not the query ran.
					HealthCheckerFeedback.LogEndTime("DHC.Table.vlook,Summary,Duplicates");
				}
			}

			// Closes the vlook phase on every path.
			HealthCheckerFeedback.LogPhaseEnd();
		}
	}
}
