using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    partial class SqlServerCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        private void ValidateTable_njmemo()
        {
            HealthCheckerFeedback.LogPhaseStart("Table njmemo", "njmemo", "Journal Memo");

            // When the table does not exist, only the phase start and end are logged.
            if (Database.DoesTableExist("njmemo"))
            {
                string[] fieldNames = Database.GetAllFieldNames("njmemo");

                // CORRUPTION CHECK: CHECK FOR BLANK VALUES IN THE INDEX FIELDS
                List<string> blankFields = new List<string>();

                if (DoCheckRule(HealthCheckerRuleTypes.EmptyValues) && fieldNames.Contains("id"))
                    blankFields.Add("id");

                // nj_journal is read here so that unreadable decimals are caught before the range
                // checks below use the same field.
                if (DoCheckRule(HealthCheckerRuleTypes.EmptyValues) && fieldNames.Contains("nj_journal"))
                    blankFields.Add("nj_journal");

                // CORRUPTION CHECK: CHECK FOR BLANK OR INVALID DATES
                List<KeyValuePair<int, string>> dateFields = new List<KeyValuePair<int, string>>();

                if (DoCheckRule(HealthCheckerRuleTypes.ValidDates) && fieldNames.Contains("datecreated"))
                    dateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datecreated"), "datecreated"));

                if (DoCheckRule(HealthCheckerRuleTypes.ValidDates) && fieldNames.Contains("datemodified"))
                    dateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datemodified"), "datemodified"));

                // CORRUPTION CHECK: CHECK FOR BLANK VALUES IN CORE FIELDS
                List<KeyValuePair<int, string>> checkBlankFields = new List<KeyValuePair<int, string>>();

                // These entries are added whatever the rule settings, because each case below
                // checks its own rule. As a result, the row scan runs whenever any of these
                // columns exists.
                if (fieldNames.Contains("id"))
                    checkBlankFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("id"), "id"));

                if (fieldNames.Contains("datecreated"))
                    checkBlankFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datecreated"), "datecreated"));

                if (fieldNames.Contains("datemodified"))
                    checkBlankFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datemodified"), "datemodified"));

                if (fieldNames.Contains("state"))
                    checkBlankFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("state"), "state"));

                if (fieldNames.Contains("nj_journal"))
                    checkBlankFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("nj_journal"), "nj_journal"));

                // DO CORRUPTION CHECKS IF ANY EXIST
                if (blankFields.Count > 0 || dateFields.Count > 0 || checkBlankFields.Count > 0)
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.njmemo,Summary,Invalid values");

                    // If no reader is returned, the scan is skipped, but the start and end times
                    // are still logged as a pair.
                    SqlDataReader reader = Database.GetDataReader("SELECT * FROM [njmemo]", "njmemo");

                    if (reader != null)
                    {
                        int rowCount = 0;
                        // Starts true and is cleared after the first logged problem in the scan,
                        // so only that entry passes true. The date checks always pass true
                        // regardless.
                        bool expressionColumnsInserted = true;
                        int recordCount = 0;
                        string fieldValue = string.Empty;

                        // Cancellation is checked before each row is read, so a cancelled run
                        // stops between rows. The end time below is still logged.
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && reader.Read())
                        {
                            // Rebuilt for every row, so a field that cannot be read in one row is
                            // still checked in the following rows.
                            List<string> missingFields = new List<string>();

                            // CORRUPTION CHECK: FOR BLANK VALUES
                            foreach (string blankField in blankFields)
                            {
                                try
                                {
                                    // The value is read only to find out whether it can be read at
                                    // all. A successful read is not tested for blankness here.
                                    fieldValue = reader[blankField].ToString();
                                }
                                catch (InvalidOperationException ex)
                                {
                                    // This provider message means the stored decimal is wider than
                                    // the field can hold, so the error gets a more helpful reason.
                                    if (ex.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("njmemo", reader, "Cannot read value from 'njmemo." + blankField + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", expressionColumnsInserted);
                                    else
                                        HealthCheckerFeedback.LogTableError("njmemo", reader, "Cannot read value from 'njmemo." + blankField + "'. Reason: " + ex.Message + ".", "id", "Id", expressionColumnsInserted);

                                    // LOG FIELD AS MISSING WHICH WILL CAUSE OTHER CHECKS TO BE SKIPPED
                                    missingFields.Add(blankField);
                                    expressionColumnsInserted = false;
                                }
                                catch (Exception ex)
                                {
                                    HealthCheckerFeedback.LogTableError("njmemo", reader, "Cannot read value from 'njmemo." + blankField + "'. Reason: " + ex.Message + ".", "id", "Id", expressionColumnsInserted);
                                    expressionColumnsInserted = false;
                                }

                                rowCount++;

                                // Every 100000 increments, a numbered batch message is logged and
                                // the counter restarts. For example, the 200000th increment logs
                                // batch 2.
                                if (rowCount == 100000)
                                {
                                    recordCount++;
                                    HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", recordCount));
                                    rowCount = 0;
                                }
                            }

                            // CORRUPTION CHECK: FOR OLD DATE VALUES
                            foreach (KeyValuePair<int, string> dateField in dateFields)
                            {
                                // Only dates before 1899 are examined. Years below 1753 are logged
                                // as errors because SQL Server's datetime type cannot store them.
                                // Years 1753 to 1898 are only warnings. For example, 1700 gives an
                                // error, 1800 a warning, and 1900 nothing.
                                if (!reader.IsDBNull(dateField.Key) && reader.GetDateTime(dateField.Key).Year < 1899)
                                {
                                    DateTime testValue = reader.GetDateTime(dateField.Key);
                                    if (testValue.Year < 1753) // date too old to store in SQL Server
                                        HealthCheckerFeedback.LogTableError("njmemo", reader, "Invalid date '" + testValue.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("njmemo", reader, "Suspect date '" + testValue.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                }
                            }

                            bool deletedRow = false;

                            // A state of 2 marks the row as deleted. Blank-value findings on such
                            // rows are downgraded from errors to warnings, but the nj_journal
                            // range checks are not.
                            if (fieldNames.Contains("state"))
                                if (reader["state"].ToString() == "2")
                                    deletedRow = true;

                            // CORRUPTION CHECK: FOR EMPTY FIELDS
                            foreach (KeyValuePair<int, string> blankField in checkBlankFields)
                            {
                                // ONLY CARRY OUT CORRUPTION CHECK IF FIELD WAS NOT FOUND IN THE MISSING FIELDS LIST EARLIER (APPLIES TO LARGE OPERA 2000 DATABASE FILES)
                                if (!missingFields.Contains(blankField.Value))
                                {
                                    switch (blankField.Value)
                                    {
                                        case "id":
                                            // A null id is always blank. A zero id counts as blank
                                            // only outside a pre-migration check.
                                            if (DoCheckRule(HealthCheckerRuleTypes.BlankValues) && (reader.IsDBNull(blankField.Key) || (reader.GetInt32Safe(blankField.Key) == 0 && !IsPreMigrationHealthCheck)))
                                            {
                                                if (deletedRow)
                                                    HealthCheckerFeedback.LogTableWarning("njmemo", reader, "Field 'njmemo.id' value is empty but should have a value", "id", "Id", expressionColumnsInserted);
                                                else
                                                    HealthCheckerFeedback.LogTableError("njmemo", reader, "Field 'njmemo.id' value is empty but should have a value", "id", "Id", expressionColumnsInserted);

                                                expressionColumnsInserted = false;
                                            }
                                            break;

                                        case "datecreated":
                                            // Besides null, the VariantBlankDate value is also
                                            // treated as an empty date.
                                            if (DoCheckRule(HealthCheckerRuleTypes.BlankValues) && (reader.IsDBNull(blankField.Key) || reader.GetDateTime(blankField.Key) == VariantBlankDate))
                                            {
                                                if (deletedRow)
                                                    HealthCheckerFeedback.LogTableWarning("njmemo", reader, "Field 'njmemo.datecreated' value is empty but should have a value", "id", "Id", expressionColumnsInserted);
                                                else
                                                    HealthCheckerFeedback.LogTableError("njmemo", reader, "Field 'njmemo.datecreated' value is empty but should have a value", "id", "Id", expressionColumnsInserted);

                                                expressionColumnsInserted = false;
                                            }
                                            break;

                                        case "datemodified":
                                            if (DoCheckRule(HealthCheckerRuleTypes.BlankValues) && (reader.IsDBNull(blankField.Key) || reader.GetDateTime(blankField.Key) == VariantBlankDate))
                                            {
                                                if (deletedRow)
                                                    HealthCheckerFeedback.LogTableWarning("njmemo", reader, "Field 'njmemo.datemodified' value is empty but should have a value", "id", "Id", expressionColumnsInserted);
                                                else
                                                    HealthCheckerFeedback.LogTableError("njmemo", reader, "Field 'njmemo.datemodified' value is empty but should have a value", "id", "Id", expressionColumnsInserted);

                                                expressionColumnsInserted = false;
                                            }
                                            break;

                                        case "state":
                                            // A state of zero counts as empty, as does null.
                                            if (DoCheckRule(HealthCheckerRuleTypes.BlankValues) && (reader.IsDBNull(blankField.Key) || reader.GetInt16Safe(blankField.Key) == 0))
                                            {
                                                if (deletedRow)
                                                    HealthCheckerFeedback.LogTableWarning("njmemo", reader, "Field 'njmemo.state' value is empty but should have a value", "id", "Id", expressionColumnsInserted);
                                                else
                                                    HealthCheckerFeedback.LogTableError("njmemo", reader, "Field 'njmemo.state' value is empty but should have a value", "id", "Id", expressionColumnsInserted);

                                                expressionColumnsInserted = false;
                                            }
                                            break;

                                        case "nj_journal":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinDecimalValues))
                                            {
                                                if (!reader.IsDBNull(blankField.Key))
                                                {
                                                    // Zero is exempt from the range test, and null never
                                                    // reaches it. The bound comparison itself is done by
                                                    // FieldValueIsLess against -9999999.
                                                    Decimal fieldValueDecimal = reader.GetDecimalSafe(blankField.Key);
                                                    Decimal lowestFieldValueDecimal = new Decimal(-9999999);
                                                    if (fieldValueDecimal != 0 && reader.FieldValueIsLess<Decimal>(blankField.Key, lowestFieldValueDecimal))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("njmemo", reader, string.Format("Field 'njmemo.nj_journal' value '{0}' is less than the allowed minimum value '-9999999' that should be stored in the database field", fieldValueDecimal), "id", "Id", expressionColumnsInserted);
                                                        expressionColumnsInserted = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(HealthCheckerRuleTypes.MaxDecimalValues))
                                            {
                                                if (!reader.IsDBNull(blankField.Key))
                                                {
                                                    // As with the minimum test, zero and null are
                                                    // skipped, and FieldValueIsGreater compares against
                                                    // 99999999.
                                                    Decimal fieldValueDecimal = reader.GetDecimalSafe(blankField.Key);
                                                    Decimal highestFieldValueDecimal = new Decimal(99999999);
                                                    if (fieldValueDecimal != 0 && reader.FieldValueIsGreater<Decimal>(blankField.Key, highestFieldValueDecimal))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("njmemo", reader, string.Format("Field 'njmemo.nj_journal' value '{0}' is greater than the allowed maximum value '99999999' that should be stored in the database field", fieldValueDecimal), "id", "Id", expressionColumnsInserted);
                                                        expressionColumnsInserted = false;
                                                    }
                                                }
                                            }
                                            break;
                                    }
                                }
                            }
                        }

                        // CLOSE DATAREADER
                        reader.Close();
                        reader = null;
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.njmemo,Summary,Invalid values");
                }

                // CORRUPTION CHECK: DUPLICATES
                if (DoCheckRule(HealthCheckerRuleTypes.DuplicateValues))
                {
                    HealthCheckerFeedback.LogStartTime("DHC.Table.njmemo,Summary,Duplicates");
                    // Duplicates are not looked for during a pre-migration check or after
                    // cancellation. The timing entries around this block are written either way.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck)
                    {
                        //  CHECK THAT INDEX FIELDS HAVE NO DUPLICATES
                        if (fieldNames.Contains("id"))
                        {
                            HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

                            // Only id values that occur more than once are returned, one row per
                            // such value.
                            SqlDataReader reader = Database.GetDataReader("SELECT [id], count(*) FROM [njmemo] GROUP BY [id] HAVING count(*) > 1", "njmemo");

                            if (reader != null)
                            {
                                int recordCount = 0;

                                while (reader.Read())
                                {
                                    // The last argument is true for the first duplicate and again
                                    // after every 100000 rows. For example, rows 1, 100001 and
                                    // 200001 pass true.
                                    HealthCheckerFeedback.LogTableError("njmemo", reader, "Duplicate values '" + reader.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", recordCount == 0);

                                    recordCount++;
                                    if (recordCount == 100000)
                                        recordCount = 0;
                                }

                                // CLOSE DATAREADER
                                reader.Close();
                                reader = null;
                            }
                        }
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.njmemo,Summary,Duplicates");
                }

            }

            HealthCheckerFeedback.LogPhaseEnd();
        }

    }
}
