/*
 * Checks the rows of the dmsarea table in a FoxPro company database and reports problems through
 * HealthCheckerFeedback. It first finds which known columns exist and which checks the active
 * rules allow. It then reads every row once with a single data reader, testing integer
 * readability, very old dates and empty required fields. Finally it runs a grouped query to find
 * repeated id values. Phase start and end messages bracket the whole run, and timing entries
 * bracket the row scan and the duplicate check.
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
        /// <summary>
        /// Runs both passes for dmsarea. If the table does not exist, only the phase start and end
        /// are logged and nothing is read.
        /// </summary>
        private void ValidateTable_dmsarea()
        {
            HealthCheckerFeedback.LogPhaseStart("Table dmsarea", "dmsarea", "Service Areas");
            if (Database.DoesTableExist("dmsarea") == true)
            {
                // Column names drive every later choice, so a column missing from this table is
                // never read by name or by ordinal.
                string[] fields = Database.GetAllFieldNames("dmsarea", "");
                // Only id is tested for readability, and only when the integer-contents rule is
                // on.
                List<string> integerFields = new List<string>();
                if (DoCheckRule(HealthCheckerRuleTypes.IntegerTypeInvalidContents) == true && fields.Contains("id") == true)
                {
                    integerFields.Add("id");
                }
                // Each entry pairs a reader ordinal with a column name, for columns read by
                // position rather than by name.
                List<KeyValuePair<int, string>> dateFields = new List<KeyValuePair<int, string>>();
                if (DoCheckRule(HealthCheckerRuleTypes.DateTypeInvalidContents) == true && fields.Contains("datecreated") == true)
                {
                    // One is added to the field index because the scan query puts RecNo() as recno
                    // in front of the * columns. For example, a column at index 0 in fields is
                    // read at ordinal 1.
                    dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datecreated") + 1, "datecreated"));
                }
                if (DoCheckRule(HealthCheckerRuleTypes.DateTypeInvalidContents) == true && fields.Contains("datemodified") == true)
                {
                    dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datemodified") + 1, "datemodified"));
                }

                // Required columns are collected whatever the rules say. The RequiredFieldEmpty
                // rule is tested per row inside the switch below.
                List<KeyValuePair<int, string>> requiredFields = new List<KeyValuePair<int, string>>();
                if (fields.Contains("id") == true)
                {
                    requiredFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("id") + 1, "id"));
                }
                if (fields.Contains("datecreated") == true)
                {
                    requiredFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datecreated") + 1, "datecreated"));
                }
                if (fields.Contains("datemodified") == true)
                {
                    requiredFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datemodified") + 1, "datemodified"));
                }
                if (fields.Contains("state") == true)
                {
                    requiredFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("state") + 1, "state"));
                }

                // Check the table contents
                if (integerFields.Count > 0 || dateFields.Count > 0 || requiredFields.Count > 0)
                {
                    // The scan is skipped entirely when no integer, date or required column
                    // applies.
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.dmsarea,Summary,Invalid values");
                    // A null reader means the query could not run. In that case the end time is
                    // still logged.
                    OleDbDataReader dr = Database.GetDataReader("SELECT RecNo() as recno, * FROM dmsarea", "dmsarea", "");
                    if (dr != null)
                    {
                        int recordsRead = 0;
                        // firstError is passed as the last argument of most log calls. It is true
                        // until the first such entry for this table, then false.
                        bool firstError = true;
                        int batchCount = 0;
                        string content = string.Empty;
                        // Cancellation is checked before each row, so a cancelled run stops
                        // between rows and still closes the reader.
                        while (HealthCheckerFeedback.Result.ProcessCancelled == false && dr.Read() == true)
                        {
                            // This list is rebuilt for every row, so a failed read affects only
                            // the current row.
                            List<string> fieldsToSkip = new List<string>(); // Fields to skip after encountering type conversion errors
                            foreach (string fieldName in integerFields)
                            {
                                try
                                {
                                    content = dr[fieldName].ToString();
                                }
                                catch (InvalidOperationException ee)
                                {
                                    // A message starting with this text is reported as a value too
                                    // large for the column. Any other InvalidOperationException is
                                    // reported with its own message.
                                    if (ee.Message.StartsWith("The provider could not determine the Decimal value") == true)
                                    {
                                        HealthCheckerFeedback.LogTableError("dmsarea", dr, "Cannot read value from 'dmsarea." + fieldName + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.",
                                                              "id", "Id", firstError);
                                    }
                                    else
                                    {
                                        HealthCheckerFeedback.LogTableError("dmsarea", dr, "Cannot read value from 'dmsarea." + fieldName + "'. Reason: " + ee.Message + ".",
                                                              "id", "Id", firstError);
                                    }
                                    // A column listed here is skipped by the required-field check
                                    // for this row, so an unreadable id does not also produce an
                                    // empty-value report. Other exception types log an error but
                                    // do not add the column here.
                                    fieldsToSkip.Add(fieldName);
                                    firstError = false;
                                }
                                catch (Exception ee)
                                {
                                    HealthCheckerFeedback.LogTableError("dmsarea", dr, "Cannot read value from 'dmsarea." + fieldName + "'. Reason: " + ee.Message + ".",
                                                          "id", "Id", firstError);
                                    firstError = false;
                                }

                                // The counter advances once for each integer column read. With
                                // only id checked, 100000 rows give one batch message, and the
                                // counter then starts again from zero.
                                recordsRead++;
                                if (recordsRead == 100000)
                                {
                                    batchCount++;
                                    HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", batchCount));
                                    recordsRead = 0;
                                }
                            }

                            foreach (KeyValuePair<int, string> dateField in dateFields)
                            {
                                // Only non-null dates before 1899 are examined further.
                                if (dr.IsDBNull(dateField.Key) == false && dr.GetDateTime(dateField.Key).Year < 1899)
                                {
                                    DateTime dateValue = dr.GetDateTime(dateField.Key);
                                    // A year of 1700 gives an error and a year of 1800 gives a
                                    // warning. These date entries always pass true as the last
                                    // argument.
                                    if (dateValue.Year < 1753)
                                    {
                                        HealthCheckerFeedback.LogTableError("dmsarea", dr, "Invalid date '" + dateValue.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Cannot have a date prior to 01/01/1753.",
                                                              "id", "Unique ID", true);
                                    }
                                    else
                                    {
                                        HealthCheckerFeedback.LogTableWarning("dmsarea", dr, "Suspect date '" + dateValue.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Very old date encountered.",
                                                                "id", "Unique ID", true);
                                    }
                                }
                            }

                            // A row whose state reads as "2" has its empty-field problems logged
                            // as warnings instead of errors. When there is no state column,
                            // warnOnly stays false.
                            bool warnOnly = fields.Contains("state") == true && dr["state"].ToString() == "2";
                            foreach (KeyValuePair<int, string> requiredField in requiredFields)
                            {
                                if (fieldsToSkip.Contains(requiredField.Value) == true)
                                {
                                    continue;
                                }
                                bool isEmpty;
                                switch (requiredField.Value)
                                {
                                    case "id":
                                        // This rule test is repeated in each case, so with the
                                        // rule off the loop moves on and no empty check runs.
                                        if (DoCheckRule(HealthCheckerRuleTypes.RequiredFieldEmpty) == false)
                                        {
                                            continue;
                                        }
                                        if (dr.IsDBNull(requiredField.Key) == true)
                                        {
                                            isEmpty = true;
                                        }
                                        else if (dr.GetDecimalSafe(requiredField.Key) == decimal.Zero)
                                        {
                                            // A zero id counts as empty, except during a
                                            // pre-migration health check, where zero is allowed.
                                            isEmpty = !IsPreMigrationHealthCheck;
                                        }
                                        else
                                        {
                                            isEmpty = false;
                                        }
                                        break;
                                    case "datecreated":
                                    case "datemodified":
                                        if (DoCheckRule(HealthCheckerRuleTypes.RequiredFieldEmpty) == false)
                                        {
                                            continue;
                                        }
                                        // A date counts as empty when it is null or equals
                                        // VariantBlankDate.
                                        isEmpty = dr.IsDBNull(requiredField.Key) == true || dr.GetDateTime(requiredField.Key) == VariantBlankDate;
                                        break;
                                    case "state":
                                        if (DoCheckRule(HealthCheckerRuleTypes.RequiredFieldEmpty) == false)
                                        {
                                            continue;
                                        }
                                        // A state counts as empty when it is null or reads as
                                        // zero.
                                        isEmpty = dr.IsDBNull(requiredField.Key) == true || dr.GetInt16Safe(requiredField.Key) == 0;
                                        break;
                                    // Any other column name is ignored. This cannot happen with
                                    // the four names added above.
                                    default:
                                        continue;
                                }
                                if (isEmpty == true)
                                {
                                    // One message text is used for both the warning and the error.
                                    string message = "Field 'dmsarea." + requiredField.Value + "' value is empty but should have a value";
                                    if (warnOnly == true)
                                    {
                                        HealthCheckerFeedback.LogTableWarning("dmsarea", dr, message, "id", "Id", firstError);
                                    }
                                    else
                                    {
                                        HealthCheckerFeedback.LogTableError("dmsarea", dr, message, "id", "Id", firstError);
                                    }
                                    firstError = false;
                                }
                            }
                        }
                        // The reader is closed after the loop, both when all rows have been read
                        // and when the loop ends on cancellation.
                        dr.Close();
                        dr = null;
                    }
                    HealthCheckerFeedback.LogEndTime("DHC.Table.dmsarea,Summary,Invalid values");
                }

                if (DoCheckRule(HealthCheckerRuleTypes.DuplicateValues) == true)
                {
                    HealthCheckerFeedback.LogStartTime("DHC.Table.dmsarea,Summary,Duplicates");
                    // The duplicate query is skipped when the run was cancelled, during a
                    // pre-migration check, or when there is no id column. Its timing entries are
                    // still written.
                    if (HealthCheckerFeedback.Result.ProcessCancelled == false && IsPreMigrationHealthCheck == false && fields.Contains("id") == true)
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                        // Each row returned is one id value that appears more than once, so a
                        // value repeated three times is reported once.
                        OleDbDataReader duplicatesReader = Database.GetDataReader("SELECT id, count(*) FROM dmsarea GROUP BY id HAVING count(*) > 1", "dmsarea", "");
                        if (duplicatesReader != null)
                        {
                            int errorCount = 0;
                            while (duplicatesReader.Read() == true)
                            {
                                HealthCheckerFeedback.LogTableError("dmsarea", duplicatesReader, "Duplicate values '" + duplicatesReader.GetExpression("id") + "' found in 'id'. This should be unique.",
                                                      "id", "Id", errorCount == 0);
                                errorCount++;
                                if (errorCount == 100000)
                                {
                                    errorCount = 0;
                                }
                            }
                            duplicatesReader.Close();
                            duplicatesReader = null;
                        }
                    }
                    HealthCheckerFeedback.LogEndTime("DHC.Table.dmsarea,Summary,Duplicates");
                }
            }
            // The phase end is logged on every path, including when the table is missing.
            HealthCheckerFeedback.LogPhaseEnd();
        }
    }
}
