/*
 * Checks the ctitem table of a FoxPro company database and reports each problem it finds through
 * HealthCheckerFeedback as an error or a warning. It first reads the table's field names and uses
 * the enabled rule types to choose which columns to check. It then scans every row once, looking
 * for unreadable values, very old dates, empty fields that should have a value, and cu_cgline
 * values outside its range. After the scan it runs a grouped query to find duplicate ids and two
 * left-join queries to find rows with no parent in cbatch or cserno. The cancel flag is checked
 * before each row is read and before each later phase.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers;

internal partial class FoxproCompanyDatabaseHealthChecker : CoreHealthChecker
{



	/// <summary>
	/// Runs every check for ctitem inside one feedback phase. LogPhaseStart here and LogPhaseEnd at
	/// the end always run as a pair, even when the table does not exist.
	/// </summary>
	private void ValidateTable_ctitem()
	{
		HealthCheckerFeedback.LogPhaseStart("Table " + "ctitem", "ctitem", "Stock Traceable Item");
		// If the table is missing, every check is skipped and only the phase start and end are
		// logged.
		if (Database.DoesTableExist("ctitem"))
		{
			var fieldNames = Database.GetAllFieldNames("ctitem", string.Empty);
			// Lists the columns whose values are only read, to catch values the provider cannot
			// read. A failure here also stops the later empty-value checks for that column.
			var fieldsMinusDefaults = new List<string>();
			if (DoCheckRule(HealthCheckerRuleTypes.LimitedWhitespaceCheck))
			{
				if (fieldNames.Contains("id"))
					fieldsMinusDefaults.Add("id");
			}

			if (DoCheckRule(HealthCheckerRuleTypes.LimitedWhitespaceCheck))
			{
				if (fieldNames.Contains("cu_cgline"))
					fieldsMinusDefaults.Add("cu_cgline");
			}

			// Each entry pairs a reader column index with a field name. One is added to the
			// position from GetArrayIndex because the scan query puts recno in column 0. For
			// example, a field at index 0 in fieldNames is read from reader column 1.
			var dateFields = new List<KeyValuePair<int, string>>();
			if (DoCheckRule(HealthCheckerRuleTypes.InvalidDates))
			{
				if (fieldNames.Contains("datecreated"))
					dateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datecreated") + 1, "datecreated"));
			}

			if (DoCheckRule(HealthCheckerRuleTypes.InvalidDates))
			{
				if (fieldNames.Contains("datemodified"))
					dateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datemodified") + 1, "datemodified"));
			}

			// These columns are checked on every row whatever rules are enabled, but each case in
			// the switch below checks its own rule before it does anything.
			var defaultsCheckFields = new List<KeyValuePair<int, string>>();
			if (fieldNames.Contains("id"))
				defaultsCheckFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("id") + 1, "id"));
			if (fieldNames.Contains("datecreated"))
				defaultsCheckFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datecreated") + 1, "datecreated"));
			if (fieldNames.Contains("datemodified"))
				defaultsCheckFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datemodified") + 1, "datemodified"));
			if (fieldNames.Contains("state"))
				defaultsCheckFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("state") + 1, "state"));
			if (fieldNames.Contains("cu_cgline"))
				defaultsCheckFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("cu_cgline") + 1, "cu_cgline"));

			// The full-table scan runs only when at least one list has a column in it.
			if (fieldsMinusDefaults.Count > 0 || dateFields.Count > 0 || defaultsCheckFields.Count > 0)
			{
				HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
				HealthCheckerFeedback.LogStartTime("DHC.Table.ctitem,Summary,Invalid values");
				// RecNo() is selected first, which shifts every table column one place to the
				// right. The index lists above allow for this.
				var tableReader = Database.GetDataReader("SELECT RecNo() as recno, * FROM " + "ctitem", "ctitem", string.Empty);
				if (tableReader != null)
				{
					var count = 0;
					// continueProcessing is passed as the last argument to every log call. It
					// starts as true and becomes false after the first problem is logged, and it
					// stays false for the rest of the scan.
					var continueProcessing = true;
					var batchNumber = 0;
					var fieldData = string.Empty;
					while (!HealthCheckerFeedback.Result.ProcessCancelled && tableReader.Read())
					{
						// Collects the columns that threw InvalidOperationException on this row,
						// so the checks below do not read those columns again.
						var invalidFields = new List<string>();

						foreach (var fieldName in fieldsMinusDefaults)
						{
							try
							{
								fieldData = tableReader[fieldName].ToString();
							}
							catch (InvalidOperationException ex)
							{
								// The provider's own message text is used to tell a decimal that
								// is too large for its field apart from other read failures. Both
								// cases are logged as errors.
								if (ex.Message.StartsWith("The provider could not determine the Decimal value"))
									HealthCheckerFeedback.LogTableError("ctitem", tableReader, "Cannot read value from '" + "ctitem." + fieldName + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", continueProcessing);
								else
									HealthCheckerFeedback.LogTableError("ctitem", tableReader, "Cannot read value from '" + "ctitem." + fieldName + "'. Reason: " + ex.Message + ".", "id", "Id", continueProcessing);
								invalidFields.Add(fieldName);
								continueProcessing = false;
							}
							catch (Exception ex)
							{
								HealthCheckerFeedback.LogTableError("ctitem", tableReader, "Cannot read value from '" + "ctitem." + fieldName + "'. Reason: " + ex.Message + ".", "id", "Id", continueProcessing);
								continueProcessing = false;
							}

							count++;
							// Every 100000 column reads, a numbered batch message is logged as a
							// progress marker, and then the counter is reset.
							if (count == 100000)
							{
								batchNumber++;
								HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", batchNumber));
								count = 0;
							}
						}

						//Any records with the dates earlier than 01/01/1753 - this will cause the program to crash if not corrected
						foreach (var dateField in dateFields)
						{
							// Only dates before 1899 are looked at here. A year before 1753 is
							// logged as an error, and any year from 1753 to 1898 is logged as a
							// warning. For example, 1700 gives an error, 1800 gives a warning and
							// 1950 gives nothing.
							if (!tableReader.IsDBNull(dateField.Key) && tableReader.GetDateTime(dateField.Key).Year < 1899)
							{
								var dateValue = tableReader.GetDateTime(dateField.Key);
								if (dateValue.Year < 1753)
									HealthCheckerFeedback.LogTableError("ctitem", tableReader, "Invalid date '" + dateValue.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
								else
									HealthCheckerFeedback.LogTableWarning("ctitem", tableReader, "Suspect date '" + dateValue.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Very old date encountered.", "id", "Unique ID", true);
							}
						}

						// When state is "2", empty-value problems below are logged as warnings
						// instead of errors.
						var isStateCommitted = fieldNames.Contains("state") && tableReader["state"].ToString() == "2";// 2 = Committed
						foreach (var defaultsCheckField in defaultsCheckFields)
						{
							if (!invalidFields.Contains(defaultsCheckField.Value))
							{
								switch (defaultsCheckField.Value)
								{
									case "id":
										if (DoCheckRule(HealthCheckerRuleTypes.FieldWithDefaultValueIsEmpty))
										{
											// A null id is always reported. A zero id is reported
											// only when this is not a pre-migration check.
											if (tableReader.IsDBNull(defaultsCheckField.Key) || (tableReader.GetDecimalSafe(defaultsCheckField.Key) == 0 && !IsPreMigrationHealthCheck))
											{
												if (isStateCommitted)
													HealthCheckerFeedback.LogTableWarning("ctitem", tableReader, "Field 'ctitem.id' value is empty but should have a value", "id", "Id", continueProcessing);
												else
													HealthCheckerFeedback.LogTableError("ctitem", tableReader, "Field 'ctitem.id' value is empty but should have a value", "id", "Id", continueProcessing);
												continueProcessing = false;
											}
										}
										break;
									case "datecreated":
										if (DoCheckRule(HealthCheckerRuleTypes.FieldWithDefaultValueIsEmpty))
										{
											// A date counts as empty when it is null or equals
											// VariantBlankDate.
											if (tableReader.IsDBNull(defaultsCheckField.Key) || tableReader.GetDateTime(defaultsCheckField.Key) == VariantBlankDate)
											{
												if (isStateCommitted)
													HealthCheckerFeedback.LogTableWarning("ctitem", tableReader, "Field 'ctitem.datecreated' value is empty but should have a value", "id", "Id", continueProcessing);
												else
													HealthCheckerFeedback.LogTableError("ctitem", tableReader, "Field 'ctitem.datecreated' value is empty but should have a value", "id", "Id", continueProcessing);
												continueProcessing = false;
											}
										}
										break;
									case "datemodified":
										if (DoCheckRule(HealthCheckerRuleTypes.FieldWithDefaultValueIsEmpty))
										{
											if (tableReader.IsDBNull(defaultsCheckField.Key) || tableReader.GetDateTime(defaultsCheckField.Key) == VariantBlankDate)
											{
												if (isStateCommitted)
													HealthCheckerFeedback.LogTableWarning("ctitem", tableReader, "Field 'ctitem.datemodified' value is empty but should have a value", "id", "Id", continueProcessing);
												else
													HealthCheckerFeedback.LogTableError("ctitem", tableReader, "Field 'ctitem.datemodified' value is empty but should have a value", "id", "Id", continueProcessing);
												continueProcessing = false;
											}
										}
										break;
									case "state":
										if (DoCheckRule(HealthCheckerRuleTypes.FieldWithDefaultValueIsEmpty))
										{

											// GetInt16Safe reads state as a short, and a value of
											// 0 is treated as empty.
											if (tableReader.IsDBNull(defaultsCheckField.Key) || tableReader.GetInt16Safe(defaultsCheckField.Key) == 0)
											{
												if (isStateCommitted)
													HealthCheckerFeedback.LogTableWarning("ctitem", tableReader, "Field 'ctitem.state' value is empty but should have a value", "id", "Id", continueProcessing);
												else
													HealthCheckerFeedback.LogTableError("ctitem", tableReader, "Field 'ctitem.state' value is empty but should have a value", "id", "Id", continueProcessing);
												continueProcessing = false;
											}
										}
										break;
									case "cu_cgline":
										// The cu_cgline limits are -999999 and 9999999, and a zero
										// value is never reported. For example, -1000000 breaks
										// the minimum rule, 10000000 breaks the maximum rule, and
										// 0 passes both. Only the minimum and maximum rules
										// control these checks, not the empty-value rule.
										if (DoCheckRule(HealthCheckerRuleTypes.NumericFieldReadingMinimum))
										{
											if (!tableReader.IsDBNull(defaultsCheckField.Key))
											{
												var value = tableReader.GetDecimalSafe(defaultsCheckField.Key);
												var minValueAllowedInDatabase = -999999m;
												if (value != 0 && tableReader.FieldValueIsLess(defaultsCheckField.Key, minValueAllowedInDatabase))
												{
													HealthCheckerFeedback.LogTableError("ctitem", tableReader, $"Field 'ctitem.cu_cgline' value '{value}' is less than the allowed minimum value '{minValueAllowedInDatabase}' that should be stored in the database field", "id", "Id", continueProcessing);
													continueProcessing = false;
												}
											}
										}
										if (DoCheckRule(HealthCheckerRuleTypes.NumericFieldReadingMaximum))
										{
											if (!tableReader.IsDBNull(defaultsCheckField.Key))
											{
												var value = tableReader.GetDecimalSafe(defaultsCheckField.Key);
												var maxValueAllowedInDatabase = 9999999m;
												if (value != 0 && tableReader.FieldValueIsGreater(defaultsCheckField.Key, maxValueAllowedInDatabase))
												{
													HealthCheckerFeedback.LogTableError("ctitem", tableReader, $"Field 'ctitem.cu_cgline' value '{value}' is greater than the allowed maximum value '{maxValueAllowedInDatabase}' that should be stored in the database field", "id", "Id", continueProcessing);
													continueProcessing = false;
												}
											}
										}
										break;
								}
							}
						}
					}

					// The reader is closed once the loop ends, whether the scan finished or was
					// cancelled.
					tableReader.Close();
					tableReader = null;
				}
				HealthCheckerFeedback.LogEndTime("DHC.Table.ctitem,Summary,Invalid values");
			}

			if (DoCheckRule(HealthCheckerRuleTypes.Duplicates))
			{
				HealthCheckerFeedback.LogStartTime("DHC.Table.ctitem,Summary,Duplicates");
				// Duplicates are not checked in a pre-migration check, after cancellation, or when
				// there is no id column. The timing entries are still logged in each of these
				// cases.
				if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && fieldNames.Contains("id"))
				{
					HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
					// The query returns one row for each id value that appears more than once, so
					// each row read is one duplicated id.
					var tableReader = Database.GetDataReader("SELECT id, count(*) FROM " + "ctitem" + " GROUP BY id HAVING count(*) > 1", "ctitem", string.Empty);
					if (tableReader != null)
					{
						var count = 0;
						while (tableReader.Read())
						{
							// The last argument is true only when count is 0. That happens on the
							// first row and again after every 100000 rows, because count is reset.
							HealthCheckerFeedback.LogTableError("ctitem", tableReader, "Duplicate values '" + tableReader.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", count == 0);
							count++;
							if (count == 100000)
								count = 0;
						}
						tableReader.Close();
						tableReader = null;
					}
				}
				HealthCheckerFeedback.LogEndTime("DHC.Table.ctitem,Summary,Duplicates");
			}

			if (DoCheckRule(HealthCheckerRuleTypes.Orphans))
			{
				// This check needs all three reference columns on ctitem. It also needs cb_cnref
				// and cb_cubref on cbatch, which is read with ctitem as the second argument to
				// GetAllFieldNames.
				if (!HealthCheckerFeedback.Result.ProcessCancelled && fieldNames.Contains("cu_cnref") && fieldNames.Contains("cu_bref") && fieldNames.Contains("cu_sref"))
				{
					HealthCheckerFeedback.LogStartTime("DHC.Table.ctitem,cbatch,Orphans");
					HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
					var fieldNamesCompare = Database.GetAllFieldNames("cbatch", "ctitem");
					if (fieldNamesCompare.Contains("cb_cnref") && fieldNamesCompare.Contains("cb_cubref"))
					{
						// This only looks at rows with an empty cu_sref, so the OR filter comes
						// down to rows where cu_cnref or cu_bref is not empty. A row is an orphan
						// when no cbatch row matches both cu_cnref and cu_bref.
						var tableReader = Database.GetDataReader("SELECT RecNo() as recno, child.* FROM " + "ctitem" + " child LEFT OUTER JOIN " + "cbatch" + " parent on child.cu_cnref == parent.cb_cnref and child.cu_bref == parent.cb_cubref and child.cu_sref == \"\" where IsNull(parent.cb_cnref) and (child.cu_cnref != \"\" or child.cu_bref != \"\" or child.cu_sref != \"\") and (child.cu_sref == \"\")", "ctitem", string.Empty);
						if (tableReader != null)
						{
							var count = 0;
							while (tableReader.Read())
							{
								// The key is shown as the three reference values joined with "|",
								// in the same order the join uses them.
								HealthCheckerFeedback.LogTableError("ctitem", tableReader, "Referential integrity issue. No matching record can be found in '" + "cbatch" + "' for foreign key '" + tableReader["cu_cnref"].ToKeyDisplayText() + "|" + tableReader["cu_bref"].ToKeyDisplayText() + "|" + tableReader["cu_sref"].ToKeyDisplayText() + "'", "id", "Id", count == 0);
								count++;
								if (count == 100000)
									count = 0;
							}
							tableReader.Close();
							tableReader = null;
						}
					}
					HealthCheckerFeedback.LogEndTime("DHC.Table.ctitem,cbatch,Orphans");
				}

				// This mirrors the cbatch check, but it looks at rows that are linked by serial
				// reference instead of by batch reference.
				if (!HealthCheckerFeedback.Result.ProcessCancelled && fieldNames.Contains("cu_cnref") && fieldNames.Contains("cu_sref") && fieldNames.Contains("cu_bref"))
				{
					HealthCheckerFeedback.LogStartTime("DHC.Table.ctitem,cserno,Orphans");
					HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
					var fieldNamesCompare = Database.GetAllFieldNames("cserno", "ctitem");
					if (fieldNamesCompare.Contains("ce_cnref") && fieldNamesCompare.Contains("ce_cusref"))
					{
						// Only rows with an empty cu_bref are looked at here, which is the
						// opposite of the cbatch query. So a row with a non-empty cu_sref and an
						// empty cu_bref must match a cserno row on ce_cnref and ce_cusref.
						var tableReader = Database.GetDataReader("SELECT RecNo() as recno, child.* FROM " + "ctitem" + " child LEFT OUTER JOIN " + "cserno" + " parent on child.cu_cnref == parent.ce_cnref and child.cu_sref == parent.ce_cusref and child.cu_bref == \"\" where IsNull(parent.ce_cnref) and (child.cu_cnref != \"\" or child.cu_sref != \"\" or child.cu_bref != \"\") and (child.cu_bref == \"\")", "ctitem", string.Empty);
						if (tableReader != null)
						{
							var count = 0;
							while (tableReader.Read())
							{
								// cu_sref is shown before cu_bref here, to match the order this
								// join uses.
								HealthCheckerFeedback.LogTableError("ctitem", tableReader, "Referential integrity issue. No matching record can be found in '" + "cserno" + "' for foreign key '" + tableReader["cu_cnref"].ToKeyDisplayText() + "|" + tableReader["cu_sref"].ToKeyDisplayText() + "|" + tableReader["cu_bref"].ToKeyDisplayText() + "'", "id", "Id", count == 0);
								count++;
								if (count == 100000)
									count = 0;
							}
							tableReader.Close();
							tableReader = null;
						}
					}
					HealthCheckerFeedback.LogEndTime("DHC.Table.ctitem,cserno,Orphans");
				}

				// Ends the overall orphan timing entry. This runs even when both orphan checks
				// were skipped.
				HealthCheckerFeedback.LogEndTime("DHC.Table.ctitem,Orphans");
			}


		}

		// Closes the phase that LogPhaseStart opened, whether the table existed or not.
		HealthCheckerFeedback.LogPhaseEnd();
	}
}
