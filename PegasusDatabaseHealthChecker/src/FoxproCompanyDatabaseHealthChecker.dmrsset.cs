/*
 * Validates every row of the dmrsset table in a FoxPro company database and reports problems
 * through HealthCheckerFeedback. It reads the table's column names and builds three lists of
 * columns to test, gated by the enabled rule types: decimal columns whose stored values may not be
 * readable, date columns checked for very old dates, and columns with empty-value or range rules.
 * A single reader pass applies all three lists to each row. A separate grouped query then reports
 * repeated id values. The cancellation flag in HealthCheckerFeedback.Result ends the row pass
 * early and skips the duplicate query.
 */
namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.OleDb;
    using System.Linq;
    using JetBrains.Annotations;
    using DatabaseHealthCheckerInterfaces;
    using DatabaseConnectionDetails;
    using ExtensionMethods;
    using Feedback;

    internal partial class FoxproCompanyDatabaseHealthChecker : CoreHealthChecker
    {

        [CanBeNull]

		private void ValidateTable_dmrsset()
		{
			// The phase is opened before the existence check, so the LogPhaseEnd at the bottom
			// pairs with it even when the table is absent.
			HealthCheckerFeedback.LogPhaseStart("Table dmrsset", "dmrsset", "Resource Scheduler S");
			if (Database.DoesTableExist("dmrsset"))
			{
			    // The column list drives all setup below; a listed column missing from this
			    // table's schema simply gets no check.
			    string[] columns = Database.GetAllFieldNames("dmrsset");
			    List<string> decimalColumns = new List<string>();
			    // Decimal columns are only converted to text in the row loop, to catch values the
			    // provider cannot read; they are listed only when the InvalidValue rule is on.
			    if (DoCheckRule(HealthCheckerRuleTypes.InvalidValue) && columns.Contains("id")) decimalColumns.Add("id");
			    if (DoCheckRule(HealthCheckerRuleTypes.InvalidValue) && columns.Contains("rstimetype")) decimalColumns.Add("rstimetype");
			    List<KeyValuePair<int,string>> dateColumns = new List<KeyValuePair<int, string>>();
			    // The +1 accounts for the recno column that the query below puts first, shifting
			    // each field's reader ordinal by one.
			    if (DoCheckRule(HealthCheckerRuleTypes.InvalidDate) && columns.Contains("datecreated")) dateColumns.Add(new KeyValuePair<int,string>(columns.GetArrayIndex("datecreated")+1,"datecreated"));
			    if (DoCheckRule(HealthCheckerRuleTypes.InvalidDate) && columns.Contains("datemodified")) dateColumns.Add(new KeyValuePair<int,string>(columns.GetArrayIndex("datemodified")+1,"datemodified"));

			    // Unlike the two lists above, this one is filled whatever rules are enabled; each
			    // switch case tests its own rule per row.
			    List<KeyValuePair<int,string>> pairs = new List<KeyValuePair<int, string>>();
			    if (columns.Contains("id")) pairs.Add(new KeyValuePair<int,string>(columns.GetArrayIndex("id")+1,"id"));
			    if (columns.Contains("datecreated")) pairs.Add(new KeyValuePair<int,string>(columns.GetArrayIndex("datecreated")+1,"datecreated"));
			    if (columns.Contains("datemodified")) pairs.Add(new KeyValuePair<int,string>(columns.GetArrayIndex("datemodified")+1,"datemodified"));
			    if (columns.Contains("state")) pairs.Add(new KeyValuePair<int,string>(columns.GetArrayIndex("state")+1,"state"));
			    if (columns.Contains("rstimetype")) pairs.Add(new KeyValuePair<int,string>(columns.GetArrayIndex("rstimetype")+1,"rstimetype"));

			    // Because pairs is non-empty whenever any listed column exists, the row pass runs
			    // even if every rule type is off.
			    if (decimalColumns.Count > 0 || dateColumns.Count > 0 || pairs.Count > 0)
			    {
					HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
					HealthCheckerFeedback.LogStartTime("DHC.Table.dmrsset,Summary,Invalid values");
					// RecNo() adds each row's record number as the first field; if no reader comes
					// back the pass is skipped but the end time is still logged.
					var dataReader = Database.GetDataReader("SELECT RecNo() as recno, * FROM dmrsset", "dmrsset");
					if (dataReader != null)
					{
						int progressCounter = 0;
						// Passed to each table error and warning call and cleared after the first
						// one from the decimal, empty-value and range checks; the date checks pass
						// true instead and leave it set.
						bool firstTableErrorLogged = true;
						int batchNumber = 0;
						// Holds the last value read; the read only serves to force the provider to
						// convert the field.
						string currentExpression = string.Empty;
						while (!HealthCheckerFeedback.Result.ProcessCancelled && dataReader.Read())
						{
						    // Columns that failed with InvalidOperationException in this row; the
						    // switch below skips them rather than read them again. Failures caught
						    // by the general handler are not added, so those columns are still
						    // checked.
						    List<string> errorsLogged = new List<string>();
						    foreach (string columnName in decimalColumns)
						    {
						        try
						        {
						            currentExpression = dataReader[columnName].ToString();
						        }
						        catch (InvalidOperationException exception)
						        {
						            // The message prefix separates provider decimal-conversion
						            // failures, reported as a too-large value, from other read
						            // errors, which quote the exception text.
						            if (exception.Message.StartsWith("The provider could not determine the Decimal value"))
								        HealthCheckerFeedback.LogTableError("dmrsset", dataReader, "Cannot read value from 'dmrsset."+columnName+"'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", firstTableErrorLogged);
						            else
								        HealthCheckerFeedback.LogTableError("dmrsset", dataReader, "Cannot read value from 'dmrsset."+columnName+"'. Reason: "+exception.Message+".", "id", "Id", firstTableErrorLogged);
						            errorsLogged.Add(columnName);
						            firstTableErrorLogged = false;
						        }
						        catch (Exception exception)
						        {
							        HealthCheckerFeedback.LogTableError("dmrsset", dataReader, "Cannot read value from 'dmrsset."+columnName+"'. Reason: "+exception.Message+".", "id", "Id", firstTableErrorLogged);
							        firstTableErrorLogged = false;
						        }
						        // Counts column reads, not rows: with both decimal columns
						        // present, a batch message appears after 100,000 reads, that is
						        // every 50,000 rows.
						        progressCounter++;
						        if (progressCounter > 99999)
						        {
						            batchNumber++;
						            HealthCheckerFeedback.LogPhaseMessage($"Checking for invalid values batch {batchNumber}");
						            progressCounter = 0;
						        }
						    }
						    foreach (KeyValuePair<int, string> column in dateColumns)
						    {
						        // Only non-null dates before year 1899 are reported. Years before
						        // 1753 are errors and years 1753 to 1898 are warnings; for example
						        // 1700 gives an error and 1850 a warning.
						        if (!dataReader.IsDBNull(column.Key) && dataReader.GetDateTime(column.Key).Year < 1899)
						        {
						            DateTime dateVal = dataReader.GetDateTime(column.Key);
						            if (dateVal.Year < new DateTime(1753, 1, 1).Year)
							            HealthCheckerFeedback.LogTableError("dmrsset", dataReader, "Invalid date '"+dateVal.ToString("dd/MM/yyyy")+"' in field '"+column.Value+"'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
						            else
							            HealthCheckerFeedback.LogTableWarning("dmrsset", dataReader, "Suspect date '"+dateVal.ToString("dd/MM/yyyy")+"' in field '"+column.Value+"'. Very old date encountered.", "id", "Unique ID", true);
						        }
						    }
						    
						    // A state of "2" turns the empty-value findings below into warnings
						    // instead of errors; it has no effect on the range checks.
						    bool noEditingAllowed = columns.Contains("state") && dataReader["state"].ToString() == "2";
						    foreach (KeyValuePair<int, string> pair in pairs)
						    {
						        // Avoids reading a column whose value already failed to convert in
						        // this row.
						        if (errorsLogged.Contains(pair.Value)) continue;
						        switch (pair.Value)
						        {
						            case "id":
						                if (DoCheckRule(HealthCheckerRuleTypes.UnexpectedEmptyValue))
						                {
						                    bool valueIsEmpty = false;
						                    if (!dataReader.IsDBNull(pair.Key))
						                    {
						                        decimal fieldVal = dataReader.GetDecimalSafe(pair.Key);
						                        // A null id always counts as empty; a zero id counts
						                        // as empty only outside a pre-migration check.
						                        if (fieldVal == 0 && !IsPreMigrationHealthCheck) valueIsEmpty = true;
						                    } else valueIsEmpty = true;
						                    if (valueIsEmpty)
						                    {
						                        if (noEditingAllowed) 
							                        HealthCheckerFeedback.LogTableWarning("dmrsset", dataReader, "Field 'dmrsset.id' value is empty but should have a value", "id", "Id", firstTableErrorLogged);
						                        else
							                        HealthCheckerFeedback.LogTableError("dmrsset", dataReader, "Field 'dmrsset.id' value is empty but should have a value", "id", "Id", firstTableErrorLogged);
						                        firstTableErrorLogged = false;
						                    }
						                }
						                break;
						            case "datecreated":
						                if (DoCheckRule(HealthCheckerRuleTypes.UnexpectedEmptyValue))
						                {
						                    bool valueIsEmpty = false;
						                    if (!dataReader.IsDBNull(pair.Key))
						                    {
						                        // A date equal to VariantBlankDate counts as empty,
						                        // just as a null does.
						                        bool fieldIsBlank = dataReader.GetDateTime(pair.Key) == VariantBlankDate;
						                        if (fieldIsBlank) valueIsEmpty = true;
						                    } else valueIsEmpty = true;
						                    if (valueIsEmpty)
						                    {
						                        if (noEditingAllowed)
							                        HealthCheckerFeedback.LogTableWarning("dmrsset", dataReader, "Field 'dmrsset.datecreated' value is empty but should have a value", "id", "Id", firstTableErrorLogged);
						                        else
							                        HealthCheckerFeedback.LogTableError("dmrsset", dataReader, "Field 'dmrsset.datecreated' value is empty but should have a value", "id", "Id", firstTableErrorLogged);
						                        firstTableErrorLogged = false;
						                    }
						                }
						                break;
						            case "datemodified":
						                if (DoCheckRule(HealthCheckerRuleTypes.UnexpectedEmptyValue))
						                {
						                    bool valueIsEmpty = false;
						                    if (!dataReader.IsDBNull(pair.Key))
						                    {
						                        bool fieldIsBlank = dataReader.GetDateTime(pair.Key) == VariantBlankDate;
						                        if (fieldIsBlank) valueIsEmpty = true;
						                    } else valueIsEmpty = true;
						                    if (valueIsEmpty)
						                    {
						                        if (noEditingAllowed)
							                        HealthCheckerFeedback.LogTableWarning("dmrsset", dataReader, "Field 'dmrsset.datemodified' value is empty but should have a value", "id", "Id", firstTableErrorLogged);
						                        else
							                        HealthCheckerFeedback.LogTableError("dmrsset", dataReader, "Field 'dmrsset.datemodified' value is empty but should have a value", "id", "Id", firstTableErrorLogged);
						                        firstTableErrorLogged = false;
						                    }
						                }
						                break;
						            case "state":
						                if (DoCheckRule(HealthCheckerRuleTypes.UnexpectedEmptyValue))
						                {
						                    bool valueIsEmpty = false;
						                    if (!dataReader.IsDBNull(pair.Key))
						                    {
						                        // A state of zero or null counts as empty.
						                        short fieldValNumber = dataReader.GetInt16Safe(pair.Key);
						                        if (fieldValNumber == 0) valueIsEmpty = true;
						                    } else valueIsEmpty = true;
						                    if (valueIsEmpty)
						                    {
						                        if (noEditingAllowed)
							                        HealthCheckerFeedback.LogTableWarning("dmrsset", dataReader, "Field 'dmrsset.state' value is empty but should have a value", "id", "Id", firstTableErrorLogged);
						                        else
							                        HealthCheckerFeedback.LogTableError("dmrsset", dataReader, "Field 'dmrsset.state' value is empty but should have a value", "id", "Id", firstTableErrorLogged);
						                        firstTableErrorLogged = false;
						                    }
						                }
						                break;
						            case "rstimetype":
						                if (DoCheckRule(HealthCheckerRuleTypes.MinimumValue))
						                {
						                    if (!dataReader.IsDBNull(pair.Key))
						                    {
						                        decimal fieldVal = dataReader.GetDecimalSafe(pair.Key);
							                    decimal minimumValue = new decimal(0.0);
						                        // Zero is exempt from both range tests, and nulls
						                        // are skipped. With minimum 0 and maximum 9, a value
						                        // of -1 fails this test, 12 fails the maximum test,
						                        // and 0 or 5 pass both.
						                        if (fieldVal != 0 && dataReader.FieldValueIsLess(pair.Key, minimumValue))
						                        {
							                        HealthCheckerFeedback.LogTableError("dmrsset", dataReader, $"Field 'dmrsset.rstimetype' value '{fieldVal}' is less than the allowed minimum value '{minimumValue}' that should be stored in the database field", "id", "Id", firstTableErrorLogged);
							                        firstTableErrorLogged = false;
						                        }
						                    }
						                }
						                if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue))
						                {
						                    if (!dataReader.IsDBNull(pair.Key))
						                    {
						                        decimal fieldVal = dataReader.GetDecimalSafe(pair.Key);
						                        decimal maximumValue = new decimal(9.0);
						                        if (fieldVal != 0 && dataReader.FieldValueIsGreater(pair.Key, maximumValue))
						                        {
							                        HealthCheckerFeedback.LogTableError("dmrsset", dataReader, $"Field 'dmrsset.rstimetype' value '{fieldVal}' is greater than the allowed maximum value '{maximumValue}' that should be stored in the database field", "id", "Id", firstTableErrorLogged);
							                        firstTableErrorLogged = false;
						                        }
						                    }
						                }
						                break;
						            default:
						                break;
						        }
						    }
						}
						// Reached after the last row or after cancellation, so the reader is
						// closed in both cases.
						dataReader.Close();
						dataReader = null;
					}
					HealthCheckerFeedback.LogEndTime("DHC.Table.dmrsset,Summary,Invalid values");
				}
			    if (DoCheckRule(HealthCheckerRuleTypes.DuplicateValue))
			    {
					HealthCheckerFeedback.LogStartTime("DHC.Table.dmrsset,Summary,Duplicates");
					// The duplicate query is skipped when the run is cancelled, in a pre-migration
					// check, or when the table has no id column; the start and end times are
					// logged regardless.
					if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && columns.Contains("id"))
					{
						HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
						// Returns one row for each id value that occurs more than once, so each
						// repeated id is reported once no matter how many copies exist.
						var dataReader = Database.GetDataReader("SELECT id, count(*) FROM dmrsset GROUP BY id HAVING count(*) > 1", "dmrsset");
						if (dataReader != null)
						{
							int progressCounter = 0;
							while (dataReader.Read())
							{
								// The first-error flag is true for the first duplicate and again
								// whenever the counter wraps, so it is set once in every block of
								// 100,000 reported ids.
								HealthCheckerFeedback.LogTableError("dmrsset", dataReader, "Duplicate values '" + dataReader.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", progressCounter == 0);
								progressCounter++;
								if (progressCounter == 100000) progressCounter = 0;
							}
							dataReader.Close();
							dataReader = null;
						}
					}
					HealthCheckerFeedback.LogEndTime("DHC.Table.dmrsset,Summary,Duplicates");
				}
			}
			// Closes the phase opened at the top, whether or not the table existed.
			HealthCheckerFeedback.LogPhaseEnd();
		}
   }
}
