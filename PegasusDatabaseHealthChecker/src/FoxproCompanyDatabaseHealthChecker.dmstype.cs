/*
 * Checks the dmstype table of a Foxpro company database and reports problems through
 * HealthCheckerFeedback, inside a logged phase that is closed even when the table does not exist.
 * From the table's actual field names and the enabled rules, it first builds three lists: integer
 * fields to read, date fields to range-check and indexed fields to test for blanks. One pass over
 * every row, read along with its record number, applies those lists. Grouped queries then report
 * duplicate code and id values. The row pass stops when the run is cancelled, and each duplicate
 * query is skipped once it has been.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Linq;
using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
	/// <summary>
	/// Opera 3 Foxpro database health checker class
	/// </summary>
	internal partial class FoxproCompanyDatabaseHealthChecker : CoreHealthChecker
	{
		/// <summary>
		/// Check 'dmstype' table
		/// </summary>
		private void ValidateTable_dmstype()
		{
			// Phase begins
			HealthCheckerFeedback.LogPhaseStart("Table dmstype", "dmstype", "Sales Opp.Type");

			// Make sure the file exists first
			if (Database.DoesTableExist("dmstype"))
			{
				// Get the fields for the table
				var aFields = Database.GetAllFieldNames("dmstype");

				// Rules about the content of the table
				List<string> aIntegerFieldsToCheck = new List<string>();
				// Only id is read as an integer field, and only when the InvalidValues rule is on
				// and the column exists in this copy of the table.
				if (DoCheckRule(HealthCheckerRuleTypes.InvalidValues) && aFields.Contains("id"))
					aIntegerFieldsToCheck.Add("id");

				// Each entry pairs a reader ordinal with a field name. The ordinal is the field's
				// position in aFields plus one, so that it matches the reader query below, which
				// puts recno ahead of the table's own columns.
				List<KeyValuePair<int, string>> aDateFieldsToCheck = new List<KeyValuePair<int, string>>();
				if (DoCheckRule(HealthCheckerRuleTypes.InvalidDates) && aFields.Contains("datecreated"))
					aDateFieldsToCheck.Add(new KeyValuePair<int, string>(aFields.GetArrayIndex("datecreated") + 1, "datecreated"));
				if (DoCheckRule(HealthCheckerRuleTypes.InvalidDates) && aFields.Contains("datemodified"))
					aDateFieldsToCheck.Add(new KeyValuePair<int, string>(aFields.GetArrayIndex("datemodified") + 1, "datemodified")); 

				// Built whatever the rules are, because the BlankValues rule is tested per field
				// inside the row loop instead.
				List<KeyValuePair<int, string>> aIndexedFields = new List<KeyValuePair<int, string>>();
				if (aFields.Contains("id"))
					aIndexedFields.Add(new KeyValuePair<int, string>(aFields.GetArrayIndex("id") + 1, "id"));
				if (aFields.Contains("datecreated"))
					aIndexedFields.Add(new KeyValuePair<int, string>(aFields.GetArrayIndex("datecreated") + 1, "datecreated"));
				if (aFields.Contains("datemodified"))
					aIndexedFields.Add(new KeyValuePair<int, string>(aFields.GetArrayIndex("datemodified") + 1, "datemodified"));
				if (aFields.Contains("state"))
					aIndexedFields.Add(new KeyValuePair<int, string>(aFields.GetArrayIndex("state") + 1, "state"));
				if (aFields.Contains("code"))
					aIndexedFields.Add(new KeyValuePair<int, string>(aFields.GetArrayIndex("code") + 1, "code"));
				if (aFields.Contains("descript"))
					aIndexedFields.Add(new KeyValuePair<int, string>(aFields.GetArrayIndex("descript") + 1, "descript"));

				// Check the table now
				if (aIntegerFieldsToCheck.Count > 0 || aDateFieldsToCheck.Count > 0 || aIndexedFields.Count > 0)
				{
					HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
					HealthCheckerFeedback.LogStartTime("DHC.Table.dmstype,Summary,Invalid values");
					// The reader is skipped when null is returned, but the end time is still
					// logged so that the start and end entries stay paired.
					OleDbDataReader dr = Database.GetDataReader("SELECT RecNo() as recno, * FROM dmstype", "dmstype");

					if (dr != null)
					{
						// aCounter and aBatchCounter drive progress messages. aFirstLine is passed
						// to every blank and read-failure report and becomes false after the first
						// one, so only the first report gets the first-line treatment.
						int aCounter = 0;
						bool aFirstLine = true;
						int aBatchCounter = 0;
						string aValue = string.Empty;

						// Start reading
						while (!HealthCheckerFeedback.Result.ProcessCancelled && dr.Read())
						{
							// List of fields to ignore all checks
							List<string> aIgnoreField = new List<string>();

							// Void integer conversion checks
							foreach (string aField in aIntegerFieldsToCheck)
							{
								// Report on anything that's wrong
								try
								{
									// The value itself is not used. Reading it is the test, since
									// a provider failure here marks the stored value as
									// unreadable.
									aValue = dr[aField].ToString() as string;
								}
								catch (InvalidOperationException ioex)
								{
									// This provider message is matched by its prefix so it can be
									// replaced with a plainer explanation about an oversized
									// value.
									if (ioex.Message.StartsWith("The provider could not determine the Decimal value"))
										HealthCheckerFeedback.LogTableError("dmstype", dr, "Cannot read value from 'dmstype." + aField + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "code", "Sales Type Code", aFirstLine);
									else
										HealthCheckerFeedback.LogTableError("dmstype", dr, "Cannot read value from 'dmstype." + aField + "'. Reason: " + ioex.Message + ".", "code", "Sales Type Code", aFirstLine);

									// Only this catch adds the field to aIgnoreField, which stops
									// the blank checks below from reading the same field again for
									// this row.
									aIgnoreField.Add(aField);

									// Only show first line if any
									aFirstLine = false;
								}
								catch (Exception ex)
								{
									HealthCheckerFeedback.LogTableError("dmstype", dr, "Cannot read value from 'dmstype." + aField + "'. Reason: " + ex.Message + ".", "code", "Sales Type Code", aFirstLine);

									// Only show first line if any
									aFirstLine = false;
								}

								// Let the user know where we are up to
								aCounter++;
								// Counts one step per integer field checked, which, with id as the
								// only candidate, is one per row. For example, batch 1 is
								// announced after 100,000 rows, and the count then restarts from
								// zero.
								if (aCounter == 100000)
								{
									aBatchCounter++;
									HealthCheckerFeedback.LogPhaseMessage($"Checking for invalid values batch {aBatchCounter}");
									aCounter = 0;
								}
							}

							// Check date fields for anything blatantly wrong
							foreach (KeyValuePair<int, string> aDateField in aDateFieldsToCheck)
							{
								// The null test must come first because GetDateTime throws on
								// DBNull. Dates from 1899 onward pass. For example, 1800 gives a
								// warning and 1700 gives an error.
								if (!dr.IsDBNull(aDateField.Key) && dr.GetDateTime(aDateField.Key).Year < 1899)
								{
									DateTime aDate = dr.GetDateTime(aDateField.Key);
									// The error branch covers dates before 1753, and the warning
									// branch covers 1753 to 1898. Both always pass true for the
									// first-line flag, unlike the other checks.
									if (aDate.Year < 1753)
										HealthCheckerFeedback.LogTableError("dmstype", dr, "Invalid date '" + aDate.ToString("dd/MM/yyyy") + "' in field '" + aDateField.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
									else
										HealthCheckerFeedback.LogTableWarning("dmstype", dr, "Suspect date '" + aDate.ToString("dd/MM/yyyy") + "' in field '" + aDateField.Value + "'. Very old date encountered.", "id", "Unique ID", true);
								}
							}

							// Check index fields for any weirdness
							bool _isLive = aFields.Contains("state") && dr["state"].ToString() == "2";

							// _isLive is true only when a state column exists and reads "2". For
							// such rows every blank finding below becomes a warning rather than an
							// error.
							foreach (KeyValuePair<int, string> aIndexedField in aIndexedFields)
							{
								if (!aIgnoreField.Contains(aIndexedField.Value))
								{
									switch (aIndexedField.Value)
									{
										case "id":
											// Because && binds tighter than ||, a null id is
											// always reported, while an id of zero is reported
											// only when this is not a pre-migration check.
											if (DoCheckRule(HealthCheckerRuleTypes.BlankValues))
												if (dr.IsDBNull(aIndexedField.Key) || dr.GetDecimalSafe(aIndexedField.Key) == 0 && !IsPreMigrationHealthCheck)
												{
													if(_isLive)
														HealthCheckerFeedback.LogTableWarning("dmstype", dr, "Field 'dmstype.id' value is empty but should have a value", "code", "Sales Type Code", aFirstLine);
													else
														HealthCheckerFeedback.LogTableError("dmstype", dr, "Field 'dmstype.id' value is empty but should have a value", "code", "Sales Type Code", aFirstLine);

													aFirstLine = false;
												}
											break;
										case "datecreated":
											// A null date or one equal to VariantBlankDate counts
											// as empty, and both are reported the same way.
											if (DoCheckRule(HealthCheckerRuleTypes.BlankValues))
												if (dr.IsDBNull(aIndexedField.Key) || dr.GetDateTime(aIndexedField.Key) == VariantBlankDate)
												{
													if (_isLive)
														HealthCheckerFeedback.LogTableWarning("dmstype", dr, "Field 'dmstype.datecreated' value is empty but should have a value", "code", "Sales Type Code", aFirstLine);
													else
														HealthCheckerFeedback.LogTableError("dmstype", dr, "Field 'dmstype.datecreated' value is empty but should have a value", "code", "Sales Type Code", aFirstLine);

													aFirstLine = false;
												}
											break;
										case "datemodified":
											if (DoCheckRule(HealthCheckerRuleTypes.BlankValues))
												if (dr.IsDBNull(aIndexedField.Key) || dr.GetDateTime(aIndexedField.Key) == VariantBlankDate)
												{
													if (_isLive)
														HealthCheckerFeedback.LogTableWarning("dmstype", dr, "Field 'dmstype.datemodified' value is empty but should have a value", "code", "Sales Type Code", aFirstLine);
													else
														HealthCheckerFeedback.LogTableError("dmstype", dr, "Field 'dmstype.datemodified' value is empty but should have a value", "code", "Sales Type Code", aFirstLine);

													aFirstLine = false;
												}
											break;
										case "state":
											// A null state or a state of zero counts as empty.
											if (DoCheckRule(HealthCheckerRuleTypes.BlankValues))
												if (dr.IsDBNull(aIndexedField.Key) || dr.GetInt16Safe(aIndexedField.Key) == 0)
												{
													if (_isLive)
														HealthCheckerFeedback.LogTableWarning("dmstype", dr, "Field 'dmstype.state' value is empty but should have a value", "code", "Sales Type Code", aFirstLine);
													else
														HealthCheckerFeedback.LogTableError("dmstype", dr, "Field 'dmstype.state' value is empty but should have a value", "code", "Sales Type Code", aFirstLine);

													aFirstLine = false;
												}
											break;
										case "code":
											// GetStringSafe's result is compared with the empty
											// string exactly, so the outcome for padded values
											// depends on what that helper returns.
											if (DoCheckRule(HealthCheckerRuleTypes.BlankValues))
												if (dr.IsDBNull(aIndexedField.Key) || dr.GetStringSafe(aIndexedField.Key) == "")
												{
													if (_isLive)
														HealthCheckerFeedback.LogTableWarning("dmstype", dr, "Field 'dmstype.code' value is empty but should have a value", "code", "Sales Type Code", aFirstLine);
													else
														HealthCheckerFeedback.LogTableError("dmstype", dr, "Field 'dmstype.code' value is empty but should have a value", "code", "Sales Type Code", aFirstLine);

													aFirstLine = false;
												}
											break;
										case "descript":
											if (DoCheckRule(HealthCheckerRuleTypes.BlankValues))
												if (dr.IsDBNull(aIndexedField.Key) || dr.GetStringSafe(aIndexedField.Key) == "")
												{
													if (_isLive)
														HealthCheckerFeedback.LogTableWarning("dmstype", dr, "Field 'dmstype.descript' value is empty but should have a value", "code", "Sales Type Code", aFirstLine);
													else
														HealthCheckerFeedback.LogTableError("dmstype", dr, "Field 'dmstype.descript' value is empty but should have a value", "code", "Sales Type Code", aFirstLine);

													aFirstLine = false;
												}
											break;
										// Unreachable for the names added above, so it only
										// matters if a new name is added to aIndexedFields without
										// a matching case.
										default:
											break;
									}
								}
							}
						}

						// Clean up
						dr.Close();
						// The reader is closed before the duplicate queries open their own readers
						// on the same table.
						dr = null;
					}

					HealthCheckerFeedback.LogEndTime("DHC.Table.dmstype,Summary,Invalid values");
				}

				// Check for duplicate entries
				if (DoCheckRule(HealthCheckerRuleTypes.All))
				{
					// Duplicate checks run only when DoCheckRule reports the All rule as enabled,
					// and they are timed separately from the row pass.
					HealthCheckerFeedback.LogStartTime("DHC.Table.dmstype,Summary,Duplicates");

					// Check for duplicates on code
					if (!HealthCheckerFeedback.Result.ProcessCancelled && aFields.Contains("code"))
					{
						HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
						// Returns one row per code value that occurs more than once, with its
						// count, so a table without duplicates yields no rows and logs nothing.
						OleDbDataReader dr = Database.GetDataReader("SELECT code, count(*) FROM dmstype GROUP BY code HAVING count(*) > 1", "dmstype");

						if (dr != null)
						{
							// Start reading
							int aCounter = 0;
							while (dr.Read())
							{
								// aCounter == 0 is true for the first duplicate and again after
								// each reset. For example, rows 1 and 100,001 are logged as first
								// lines.
								HealthCheckerFeedback.LogTableError("dmstype", dr, "Duplicate values '" + dr.GetExpression("code") + "' found in 'code'. This should be unique.", "code", "Sales Type Code", aCounter == 0);

								aCounter++;
								if (aCounter == 100000)
									aCounter = 0;
							}

							// Clean up
							dr.Close();
							dr = null;
						}
					}

					// Other common fields

					if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && aFields.Contains("id"))
					{
						HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
						// Unlike the code check, the id duplicate check is skipped for
						// pre-migration runs.
						OleDbDataReader dr = Database.GetDataReader("SELECT id, count(*) FROM dmstype GROUP BY id HAVING count(*) > 1", "dmstype");

						if (dr != null)
						{
							// Start reading
							int aCounter = 0;
							while (dr.Read())
							{
								// Reported against the id column with the caption "Id", whereas
								// the row-pass reports use code and "Sales Type Code".
								HealthCheckerFeedback.LogTableError("dmstype", dr, "Duplicate values '" + dr.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", aCounter == 0);

								aCounter++;
								if (aCounter == 100000)
									aCounter = 0;
							}

							// Clean up
							dr.Close();
							dr = null;
						}
					}

					// Logged whether or not either query ran, closing the Duplicates timing
					// started above.
					HealthCheckerFeedback.LogEndTime("DHC.Table.dmstype,Summary,Duplicates");
				}
			}

			// Phase ends
			HealthCheckerFeedback.LogPhaseEnd();
		}
	}
}
