/*
 * Checks the apname table of a company database on SQL Server for bad data. It reads the column
 * list once and builds lists of the columns to test. It then streams every row through one reader,
 * reporting unreadable values, very old dates, empty required fields and badly shaped sort code,
 * BIC, IBAN and email values. Grouped queries then report repeated an_payee and id values. Every
 * finding goes to HealthCheckerFeedback inside a phase that is opened first and closed last, and
 * the row scan stops once the run is cancelled.
 */
using System.Collections.Generic;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using System.Text.RegularExpressions;
using System.Data.SqlClient;
using System.Data;
using System;
using System.Security.Cryptography.X509Certificates;
using System.Linq;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
	internal partial class SqlServerCompanyDatabaseHealthChecker : CoreHealthChecker
	{


		#region apname

		void ValidateTable_apname()
		{
			// This phase start is paired with LogPhaseEnd at the end of the method, which also
			// runs when the table does not exist.
			HealthCheckerFeedback.LogPhaseStart("Table apname", "apname", "Payee Names");

			if (Database.DoesTableExist("apname"))
			{
				// The names are fetched once, and every later Contains test against them means a
				// column absent from this database is skipped rather than read.
				string[] tableFields = Database.GetAllFieldNames("apname", "");

				#region Check Basic

				List<string> fldBasic = new List<string>();
				// Only id is listed here; the loop below reads these columns by name just to catch
				// values the provider cannot convert.
				if (DoCheckRule(HealthCheckerRuleTypes.Basic) && tableFields.Contains("id")) fldBasic.Add("id");

				List<KeyValuePair<int, string>> fldDates = new List<KeyValuePair<int, string>>();
				// The stored index is later used for positional reads, so it must equal the
				// column's position in the SELECT * reader opened below.
				if (DoCheckRule(HealthCheckerRuleTypes.DateTime) && tableFields.Contains("datecreated")) fldDates.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("datecreated"), "datecreated"));
				if (DoCheckRule(HealthCheckerRuleTypes.DateTime) && tableFields.Contains("datemodified")) fldDates.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("datemodified"), "datemodified"));

				#endregion

				#region Check Values

				// Every known column that exists is listed whatever rules are on; the switch below
				// checks the rule for each case on every row.
				List<KeyValuePair<int, string>> fldValues = new List<KeyValuePair<int, string>>();
				if (tableFields.Contains("id")) fldValues.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("id"), "id"));
				if (tableFields.Contains("datecreated")) fldValues.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("datecreated"), "datecreated"));
				if (tableFields.Contains("datemodified")) fldValues.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("datemodified"), "datemodified"));
				if (tableFields.Contains("state")) fldValues.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("state"), "state"));
				if (tableFields.Contains("an_payee")) fldValues.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("an_payee"), "an_payee"));
				if (tableFields.Contains("an_name")) fldValues.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("an_name"), "an_name"));
				if (tableFields.Contains("an_sort")) fldValues.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("an_sort"), "an_sort"));
				if (tableFields.Contains("an_bic")) fldValues.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("an_bic"), "an_bic"));
				if (tableFields.Contains("an_iban")) fldValues.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("an_iban"), "an_iban"));
				if (tableFields.Contains("an_email")) fldValues.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("an_email"), "an_email"));


				#endregion

				// The whole row scan is skipped only when none of the lists gained a column.
				if (fldBasic.Count > 0 || fldDates.Count > 0 || fldValues.Count > 0)
				{
					#region Check Invalid Values

					HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
					HealthCheckerFeedback.LogStartTime("DHC.Table.apname,Summary,Invalid values");

					// A null reader skips the scan, but the end time below is still logged so the
					// start and end times stay paired.
					SqlDataReader table = Database.GetDataReader("SELECT * FROM [apname]", "apname", "");
					if (table != null)
					{
						// count counts field reads in the basic loop, not rows; with only id
						// listed it is one read per row, so a batch message appears after every
						// 100000 rows.
						int count = 0;
						// Stays true until the first error of this scan is logged and is then
						// passed as false; the date checks below always pass true instead.
						bool firstRowError = true;
						int batch = 0;
						string currentvalue = String.Empty;

						// Cancellation is tested before each Read, so a cancel takes effect after
						// the current row finishes.
						while (!HealthCheckerFeedback.Result.ProcessCancelled && table.Read())
						{
							#region Checks for basic

							// Fields whose read threw InvalidOperationException go in this list so
							// the value checks skip them for this row; other exceptions are logged
							// but not listed.
							List<string> textFlagged = new List<string>();
							foreach (string fieldName in fldBasic)
							{
								#region Check for null

								try
								{
									currentvalue = table[fieldName].ToString();
								}
								catch (InvalidOperationException e)
								{
									// This provider message is reported as an oversized value; any
									// other InvalidOperationException is reported with its own
									// message text.
									if (e.Message.StartsWith("The provider could not determine the Decimal value"))
										HealthCheckerFeedback.LogTableError("apname", table, "Cannot read value from 'apname." + fieldName + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "an_payee", "Payee", firstRowError);
									else
										HealthCheckerFeedback.LogTableError("apname", table, "Cannot read value from 'apname." + fieldName + "'. Reason: " + e.Message + ".", "an_payee", "Payee", firstRowError);

									textFlagged.Add(fieldName);
									firstRowError = false;
								}
								catch (Exception e)
								{
									HealthCheckerFeedback.LogTableError("apname", table, "Cannot read value from 'apname." + fieldName + "'. Reason: " + e.Message + ".", "an_payee", "Payee", firstRowError);
									firstRowError = false;
								}

								count++;
								if (count == 100000)
								{
									batch++;
									HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", batch));
									count = 0;
								}
								#endregion
							}

							#endregion

							#region Check for dates

							foreach (KeyValuePair<int, string> fieldIdx in fldDates)
							{
								if (!table.IsDBNull(fieldIdx.Key))
								{
									// Only years before 1899 are examined: a 1700 date is logged
									// as an error, below the 01/01/1753 limit, while 1800 is only
									// a warning.
									if (table.GetDateTime(fieldIdx.Key).Year < 1899)
									{
										DateTime dteValue = table.GetDateTime(fieldIdx.Key);
										if (dteValue.Year < 1753)
											HealthCheckerFeedback.LogTableError("apname", table, "Invalid date '" + dteValue.ToString("dd/MM/yyyy") + "' in field '" + fieldIdx.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
										else
											HealthCheckerFeedback.LogTableWarning("apname", table, "Suspect date '" + dteValue.ToString("dd/MM/yyyy") + "' in field '" + fieldIdx.Value + "'. Very old date encountered.", "id", "Unique ID", true);
									}
								}
							}

							#endregion

							#region Check for value types

							// Worked out once per row before the switch: when state reads as "2",
							// every completeness failure below is logged as a warning instead of
							// an error.
							bool statePayee = tableFields.Contains("state") && table["state"].ToString() == "2";

							foreach (KeyValuePair<int, string> fieldIdx in fldValues)
							{
								// Skips fields already reported as unreadable on this row, so the
								// typed reads below do not throw again.
								if (!textFlagged.Contains(fieldIdx.Value))
								{
									switch (fieldIdx.Value)
									{

										case "id":
											#region id

											if (DoCheckRule(HealthCheckerRuleTypes.Completness))
											{
												// Zero counts as empty only outside a pre-migration
												// check; in that mode only NULL is reported.
												if (table.IsDBNull(fieldIdx.Key) || (table.GetInt32Safe(fieldIdx.Key) == 0 && !IsPreMigrationHealthCheck)) // Treat zero as null for id fields
												{
													if (statePayee)
														HealthCheckerFeedback.LogTableWarning("apname", table, "Field 'apname.id' value is empty but should have a value", "an_payee", "Payee", firstRowError);
													else
														HealthCheckerFeedback.LogTableError("apname", table, "Field 'apname.id' value is empty but should have a value", "an_payee", "Payee", firstRowError);
													firstRowError = false;
												}
											}

											#endregion
											break;

										case "datecreated":
											#region datecreated

											if (DoCheckRule(HealthCheckerRuleTypes.Completness))
											{
												// A date equal to VariantBlankDate is treated the
												// same as NULL.
												if (table.IsDBNull(fieldIdx.Key) || table.GetDateTime(fieldIdx.Key) == VariantBlankDate)
												{
													if (statePayee)
														HealthCheckerFeedback.LogTableWarning("apname", table, "Field 'apname.datecreated' value is empty but should have a value", "an_payee", "Payee", firstRowError);
													else
														HealthCheckerFeedback.LogTableError("apname", table, "Field 'apname.datecreated' value is empty but should have a value", "an_payee", "Payee", firstRowError);
													firstRowError = false;
												}
											}

											#endregion
											break;

										case "datemodified":
											#region datemodified

											if (DoCheckRule(HealthCheckerRuleTypes.Completness))
											{
												if (table.IsDBNull(fieldIdx.Key) || table.GetDateTime(fieldIdx.Key) == VariantBlankDate)
												{
													if (statePayee)
														HealthCheckerFeedback.LogTableWarning("apname", table, "Field 'apname.datemodified' value is empty but should have a value", "an_payee", "Payee", firstRowError);
													else
														HealthCheckerFeedback.LogTableError("apname", table, "Field 'apname.datemodified' value is empty but should have a value", "an_payee", "Payee", firstRowError);
													firstRowError = false;
												}
											}

											#endregion
											break;

										case "state":
											#region state

											if (DoCheckRule(HealthCheckerRuleTypes.Completness))
											{
												// A state of 0 is treated as empty just like NULL.
												if (table.IsDBNull(fieldIdx.Key) || table.GetInt16Safe(fieldIdx.Key) == 0)
												{
													if (statePayee)
														HealthCheckerFeedback.LogTableWarning("apname", table, "Field 'apname.state' value is empty but should have a value", "an_payee", "Payee", firstRowError);
													else
														HealthCheckerFeedback.LogTableError("apname", table, "Field 'apname.state' value is empty but should have a value", "an_payee", "Payee", firstRowError);
													firstRowError = false;
												}
											}

											#endregion
											break;

										case "an_payee":
											#region an_payee

											if (DoCheckRule(HealthCheckerRuleTypes.Completness))
											{
												// An empty string counts as missing, like NULL.
												if (table.IsDBNull(fieldIdx.Key) || table.GetStringSafe(fieldIdx.Key) == "")
												{
													if (statePayee)
														HealthCheckerFeedback.LogTableWarning("apname", table, "Field 'apname.an_payee' value is empty but should have a value", "an_payee", "Payee", firstRowError);
													else
														HealthCheckerFeedback.LogTableError("apname", table, "Field 'apname.an_payee' value is empty but should have a value", "an_payee", "Payee", firstRowError);
													firstRowError = false;
												}
											}

											#endregion
											break;

										case "an_name":
											#region an_name

											if (DoCheckRule(HealthCheckerRuleTypes.Completness))
											{
												if (table.IsDBNull(fieldIdx.Key) || table.GetStringSafe(fieldIdx.Key) == "")
												{
													if (statePayee)
														HealthCheckerFeedback.LogTableWarning("apname", table, "Field 'apname.an_name' value is empty but should have a value", "an_payee", "Payee", firstRowError);
													else
														HealthCheckerFeedback.LogTableError("apname", table, "Field 'apname.an_name' value is empty but should have a value", "an_payee", "Payee", firstRowError);
													firstRowError = false;
												}
											}

											#endregion
											break;

										case "an_sort":
											#region an_sort

											if (DoCheckRule(HealthCheckerRuleTypes.Pattern))
											{
												if (!table.IsDBNull(fieldIdx.Key))
												{
													string fldValue = table.GetStringSafe(fieldIdx.Key);
													// The pattern has no anchors, so it only needs a
													// match somewhere in the value: "12-34-56" and
													// "X12-34-567" both pass, while "123456" gets a
													// warning.
													if (!string.IsNullOrEmpty(fldValue) && !System.Text.RegularExpressions.Regex.IsMatch(fldValue, "[0-9]{2}-[0-9]{2}-[0-9]{2}"))
													{
														HealthCheckerFeedback.LogTableWarning("apname", table, "Field 'apname.an_sort' value '" + fldValue + "' does not match the expected pattern for this field", "an_payee", "Payee", firstRowError);
														firstRowError = false;
													}
												}
											}

											#endregion
											break;

										case "an_bic":
											#region an_bic

											if (DoCheckRule(HealthCheckerRuleTypes.Pattern))
											{
												if (!table.IsDBNull(fieldIdx.Key))
												{
													string fldValue = table.GetStringSafe(fieldIdx.Key);
													// Anchored and uppercase only: six letters, then a
													// letter or a digit from 2 to 9, then a letter other
													// than O or a digit, then three optional letters or
													// digits, with trailing spaces allowed. "ABCDEF2A"
													// passes and "abcdef2a" fails.
													if (!string.IsNullOrEmpty(fldValue) && !System.Text.RegularExpressions.Regex.IsMatch(fldValue, "^[A-Z]{6,6}[A-Z2-9][A-NP-Z0-9]([A-Z0-9]{3,3}){0,1} *$"))
													{
														HealthCheckerFeedback.LogTableWarning("apname", table, "Field 'apname.an_bic' value '" + fldValue + "' does not match the expected pattern for this field", "an_payee", "Payee", firstRowError);
														firstRowError = false;
													}
												}
											}

											#endregion
											break;

										case "an_iban":
											#region an_iban

											if (DoCheckRule(HealthCheckerRuleTypes.Pattern))
											{
												if (!table.IsDBNull(fieldIdx.Key))
												{
													string fldValue = table.GetStringSafe(fieldIdx.Key);
													// Only the shape is tested, with no checksum: two
													// uppercase letters, two digits, then 1 to 30
													// letters or digits, with trailing spaces allowed.
													// "GB12ABCD123" passes, but "GB12 ABCD" fails
													// because of the inner space.
													if (!string.IsNullOrEmpty(fldValue) && !System.Text.RegularExpressions.Regex.IsMatch(fldValue, "^[A-Z]{2,2}[0-9]{2,2}[a-zA-Z0-9]{1,30} *$"))
													{
														HealthCheckerFeedback.LogTableWarning("apname", table, "Field 'apname.an_iban' value '" + fldValue + "' does not match the expected pattern for this field", "an_payee", "Payee", firstRowError);
														firstRowError = false;
													}
												}
											}

											#endregion
											break;

										case "an_email":
											#region an_email

											if (DoCheckRule(HealthCheckerRuleTypes.Pattern))
											{
												if (!table.IsDBNull(fieldIdx.Key))
												{
													string fldValue = table.GetStringSafe(fieldIdx.Key);
													if (!string.IsNullOrEmpty(fldValue) && !System.Text.RegularExpressions.Regex.IsMatch(fldValue, "^([A-Za-z0-9!#$%&'*+/=?^_`{|}~-])([A-Za-z0-9.!#$%&'*+/=?^_`{|}~-])*[@]([A-Za-z0-9.\\-])([A-Za-z0-9.\\-])*[.][A-Za-z.]{2,6}$"))
													{
														HealthCheckerFeedback.LogTableWarning("apname", table, "Field 'apname.an_email' value '" + fldValue + "' does not match the expected pattern for this field", "an_payee", "Payee", firstRowError);
														firstRowError = false;
													}
												}
											}

											#endregion
											break;

									}
								}
							}

							#endregion

						}
						// Reached after a normal finish or a cancel, so the reader is closed
						// before the duplicate queries open their own readers.
						table.Close();
						table = null;
					}

					HealthCheckerFeedback.LogEndTime("DHC.Table.apname,Summary,Invalid values");

					#endregion
				}

				#region Check Duplicates

				// The duplicate checks run whether or not the row scan above took place.
				if (DoCheckRule(HealthCheckerRuleTypes.Duplicates))
				{
					HealthCheckerFeedback.LogStartTime("DHC.Table.apname,Summary,Duplicates");

					#region Duplicates on an_payee

					if (!HealthCheckerFeedback.Result.ProcessCancelled && tableFields.Contains("an_payee"))
					{
						HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

						// GROUP BY with HAVING returns one row for each repeated value, so a payee
						// code stored three times gives one error, not three.
						SqlDataReader table = Database.GetDataReader("SELECT [an_payee], count(*) FROM [apname] GROUP BY [an_payee] HAVING count(*) > 1", "apname", "");
						if (table != null)
						{
							int count = 0;
							while (table.Read())
							{
								// Only the first row of this reader is logged with the first-row
								// flag set, and again each time count wraps at 100000.
								HealthCheckerFeedback.LogTableError("apname", table, "Duplicate values '" + table.GetExpression("an_payee") + "' found in 'an_payee'. This should be unique.", "an_payee", "Payee", (count == 0));
								count++;
								if (count == 100000) count = 0;
							}
							table.Close();
							table = null;
						}
					}
					#endregion

					#region Duplicates on id

					// Skipped in a pre-migration check, matching the id completeness check, which
					// there does not treat zero as empty.
					if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && tableFields.Contains("id"))
					{
						HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

						SqlDataReader table = Database.GetDataReader("SELECT [id], count(*) FROM [apname] GROUP BY [id] HAVING count(*) > 1", "apname", "");
						if (table != null)
						{
							int count = 0;
							while (table.Read())
							{
								// Same reporting as for an_payee, but keyed on the id column.
								HealthCheckerFeedback.LogTableError("apname", table, "Duplicate values '" + table.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", (count == 0));
								count++;
								if (count == 100000) count = 0;
							}
							table.Close();
							table = null;
						}
					}
					#endregion

					// Ends the Duplicates timing, whichever of the two queries ran.
					HealthCheckerFeedback.LogEndTime("DHC.Table.apname,Summary,Duplicates");
				}
				#endregion
			}

			// Closes the phase opened at the start, whether or not the table existed.
			HealthCheckerFeedback.LogPhaseEnd();
		}
		#endregion

	}
}
