/*
 * Scans the nextid table for unreadable integers, out-of-range dates, blank key fields and
 * repeated id values, and reports each finding through HealthCheckerFeedback. The column list is
 * read once, and the enabled rule types decide which fields join each check list. A single pass
 * over every row then runs the integer, date and blank checks together. A grouped query finds
 * duplicate ids afterwards. The whole validation sits between LogPhaseStart and LogPhaseEnd, and
 * each sub-check sits between a matching LogStartTime/LogEndTime pair.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Data.SqlClient;
using System.Linq;
using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;
using static Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods.HealthCheckerExtensionMethods;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    internal partial class SqlServerSystemDatabaseHealthChecker : CoreHealthChecker
    {
        #region Table Validation
        private void ValidateTable_nextid()
        {
            // The phase is opened before the existence test, so a missing table still produces a
            // started and ended phase with nothing in between.
            HealthCheckerFeedback.LogPhaseStart(@"Table nextid", "nextid", "Next ID");
            if (Database.DoesTableExist("nextid"))
            {
                // The field names found here gate every check below, so a column absent from the
                // table is never read by name or index.
                string[] myFields = Database.GetAllFieldNames("nextid");
                List<string> longFields = new List<string>();
                // Only id and nextid are read as text to detect unreadable integer values. Both
                // depend on the DataCorruption rule.
                if (DoCheckRule(HealthCheckerRuleTypes.DataCorruption) && myFields.Contains("id")) longFields.Add("id");
                if (DoCheckRule(HealthCheckerRuleTypes.DataCorruption) && myFields.Contains("nextid")) longFields.Add("nextid");
                List<KeyValuePair<int, string>> dateFields = new List<KeyValuePair<int, string>>();
                // Each entry pairs a column ordinal with its name. The ordinal drives the typed
                // reader calls, and the name appears in messages and in the switch below.
                if (DoCheckRule(HealthCheckerRuleTypes.DateFieldCheck) && myFields.Contains("datecreated")) dateFields.Add(new KeyValuePair<int, string>(myFields.GetArrayIndex("datecreated"), "datecreated"));
                if (DoCheckRule(HealthCheckerRuleTypes.DateFieldCheck) && myFields.Contains("datemodified")) dateFields.Add(new KeyValuePair<int, string>(myFields.GetArrayIndex("datemodified"), "datemodified"));
                List<KeyValuePair<int, string>> compareFields = new List<KeyValuePair<int, string>>();
                // Unlike the other two lists, compareFields is filled without a rule check.
                // Whether its blank tests run is decided per row by EmptyFieldCheck.
                if (myFields.Contains("id")) compareFields.Add(new KeyValuePair<int, string>(myFields.GetArrayIndex("id"), "id"));
                if (myFields.Contains("datecreated")) compareFields.Add(new KeyValuePair<int, string>(myFields.GetArrayIndex("datecreated"), "datecreated"));
                if (myFields.Contains("datemodified")) compareFields.Add(new KeyValuePair<int, string>(myFields.GetArrayIndex("datemodified"), "datemodified"));
                if (myFields.Contains("state")) compareFields.Add(new KeyValuePair<int, string>(myFields.GetArrayIndex("state"), "state"));
                // The table is only read when at least one list has a field. Because compareFields
                // ignores rules, any of id, datecreated, datemodified or state is enough to
                // trigger the scan.
                if (longFields.Count > 0 || dateFields.Count > 0 || compareFields.Count > 0)
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    HealthCheckerFeedback.LogStartTime(@"DHC.Table.nextid,Summary,Invalid values");

                    SqlDataReader myDataReader = Database.GetDataReader("SELECT * FROM [nextid]", "nextid");
                    // A null reader skips the row scan, but the end time is still logged below.
                    if (myDataReader != null)
                    {
                        int rowCount = 0;
                        // This flag goes to the logger as true only for the first reported error
                        // or warning in the integer and blank checks. Every later report gets
                        // false.
                        bool firstError = true;
                        int batchNo = 0;

                        string longFieldValue = string.Empty;
                        // Cancellation is checked before each row is read, so a cancelled run
                        // stops between rows and still closes the reader.
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && myDataReader.Read())
                        {
                            // Fields that threw InvalidOperationException during the integer check
                            // are collected here for the current row only. Their blank checks are
                            // then skipped, because a typed read would fail again.
                            List<string> remove = new List<string>();

                            // Check for Int32 Corruption
                            foreach (string longField in longFields)
                            {
                                try
                                {
                                    // Reading through the indexer and ToString is what forces the
                                    // provider to convert the stored value. The text itself is not
                                    // used.
                                    longFieldValue = myDataReader[longField].ToString();
                                }
                                catch (InvalidOperationException exc)
                                {
                                    // The provider's wording is matched to pick the message: an
                                    // overflowing value gets the explanation that it is too large
                                    // for the field. Any other InvalidOperationException reports
                                    // its own message.
                                    if (exc.Message.StartsWith("The provider could not determine the Decimal value"))
                                    {
                                        HealthCheckerFeedback.LogTableError("nextid", myDataReader, "Cannot read value from '" + "nextid" + "." + longField + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", firstError);
                                    }
                                    else
                                    {
                                        HealthCheckerFeedback.LogTableError("nextid", myDataReader, "Cannot read value from '" + "nextid" + "." + longField + "'. Reason: " + exc.Message + ".", "id", "Id", firstError);
                                    }
                                    remove.Add(longField);
                                    firstError = false;
                                }
                                catch (Exception exc)
                                {
                                    // Failures other than InvalidOperationException are logged but
                                    // not added to remove. The same field is therefore still given
                                    // its blank check for this row.
                                    HealthCheckerFeedback.LogTableError("nextid", myDataReader, "Cannot read value from '" + "nextid" + "." + longField + "'. Reason: " + exc.Message + ".", "id", "Id", firstError);
                                    firstError = false;
                                }

                                // The counter rises once per integer-field read, not once per row.
                                // With both id and nextid checked, a batch message is logged every
                                // 50000 rows.
                                if (++rowCount == 100000)
                                {
                                    ++batchNo;
                                    HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", batchNo));
                                    rowCount = 0;
                                }
                            }

                            // Check for Date Corruption
                            foreach (var dateField in dateFields)
                            {
                                // Only non-null dates before 1899 are examined. For example, 1700
                                // is an error because it is below the 1753 minimum of SQL Server
                                // datetime, 1850 is a warning, and any date in 1899 or later
                                // passes silently.
                                if (!myDataReader.IsDBNull(dateField.Key) && myDataReader.GetDateTime(dateField.Key).Year < 1899)
                                {
                                    DateTime dateFieldValue = myDataReader.GetDateTime(dateField.Key);
                                    // Date reports always pass true as the last argument instead
                                    // of using firstError, and they leave firstError unchanged.
                                    if (dateFieldValue.Year < 1753)
                                        HealthCheckerFeedback.LogTableError("nextid", myDataReader, "Invalid date '" + dateFieldValue.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("nextid", myDataReader, "Suspect date '" + dateFieldValue.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                }
                            }

                            // Check for Invalid Blank Values in key data fields - id, created, modified & state
                            bool isPrinted = myFields.Contains("state") ? myDataReader["state"].ToString() == "2" : false;
                            // Rows whose state reads as "2" get warnings rather than errors for
                            // blank fields. Without a state column, every blank field is reported
                            // as an error.
                            foreach (KeyValuePair<int, string> compareField in compareFields)
                            {
                                // Only an id that failed the integer read with
                                // InvalidOperationException can be skipped here. The nextid field
                                // is never in compareFields.
                                if (!remove.Contains(compareField.Value))
                                {
                                    switch (compareField.Value)
                                    {
                                        case "id":
                                            if (DoCheckRule(HealthCheckerRuleTypes.EmptyFieldCheck))
                                            {
                                                // A null id is always empty. A zero id counts as
                                                // empty only outside a pre-migration check.
                                                if ((myDataReader.IsDBNull(compareField.Key) || (!IsPreMigrationHealthCheck && myDataReader.GetInt32Safe(compareField.Key) == 0)))
                                                {
                                                    if (isPrinted) HealthCheckerFeedback.LogTableWarning("nextid", myDataReader, "Field 'nextid." + compareField.Value + "' value is empty but should have a value", "id", "Id", firstError);
                                                    else HealthCheckerFeedback.LogTableError("nextid", myDataReader, "Field 'nextid." + compareField.Value + "' value is empty but should have a value", "id", "Id", firstError);
                                                    firstError = false;
                                                }
                                            }
                                            break;
                                        case "datecreated":
                                            if (DoCheckRule(HealthCheckerRuleTypes.EmptyFieldCheck))
                                            {
                                                // A creation date counts as empty when it is null or
                                                // equals VariantBlankDate. The datemodified case
                                                // applies the same test.
                                                if (myDataReader.IsDBNull(compareField.Key) || myDataReader.GetDateTime(compareField.Key) == this.VariantBlankDate)
                                                {
                                                    if (isPrinted) HealthCheckerFeedback.LogTableWarning("nextid", myDataReader, "Field 'nextid." + compareField.Value + "' value is empty but should have a value", "id", "Id", firstError);
                                                    else HealthCheckerFeedback.LogTableError("nextid", myDataReader, "Field 'nextid." + compareField.Value + "' value is empty but should have a value", "id", "Id", firstError);
                                                    firstError = false;
                                                }
                                            }
                                            break;
                                        case "datemodified":
                                            if (DoCheckRule(HealthCheckerRuleTypes.EmptyFieldCheck))
                                            {
                                                if (myDataReader.IsDBNull(compareField.Key) || myDataReader.GetDateTime(compareField.Key) == this.VariantBlankDate)
                                                {
                                                    if (isPrinted) HealthCheckerFeedback.LogTableWarning("nextid", myDataReader, "Field 'nextid." + compareField.Value + "' value is empty but should have a value", "id", "Id", firstError);
                                                    else HealthCheckerFeedback.LogTableError("nextid", myDataReader, "Field 'nextid." + compareField.Value + "' value is empty but should have a value", "id", "Id", firstError);
                                                    firstError = false;
                                                }
                                            }
                                            break;
                                        case "state":
                                            if (DoCheckRule(HealthCheckerRuleTypes.EmptyFieldCheck))
                                            {
                                                // State is read as a 16-bit value, and zero is
                                                // treated the same as null.
                                                if (myDataReader.IsDBNull(compareField.Key) || myDataReader.GetInt16Safe(compareField.Key) == 0)
                                                {
                                                    if (isPrinted) HealthCheckerFeedback.LogTableWarning("nextid", myDataReader, "Field 'nextid." + compareField.Value + "' value is empty but should have a value", "id", "Id", firstError);
                                                    else HealthCheckerFeedback.LogTableError("nextid", myDataReader, "Field 'nextid." + compareField.Value + "' value is empty but should have a value", "id", "Id", firstError);
                                                    firstError = false;
                                                }
                                            }
                                            break;
                                    }
                                }
                            }
                        }
                        // Closing the reader here releases it before the duplicate query opens a
                        // second one.
                        myDataReader.Close();
                        myDataReader = null;
                    }
                    // The end time is logged whether the scan ran, found no reader or was
                    // cancelled.
                    HealthCheckerFeedback.LogEndTime(@"DHC.Table.nextid,Summary,Invalid values");
                }
                // The Duplicates timing is recorded whenever the rule is enabled, even when
                // cancellation, a pre-migration check or a missing id column skips the query.
                if (DoCheckRule(HealthCheckerRuleTypes.DuplicateValues))
                {
                    HealthCheckerFeedback.LogStartTime(@"DHC.Table.nextid,Summary,Duplicates");
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && myFields.Contains("id"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                        // The server groups by id and returns only values that occur more than
                        // once, so each returned row is one duplicated id, not one row per copy.
                        SqlDataReader myDataReader = Database.GetDataReader("SELECT [id], count(*) FROM [nextid] GROUP BY [id] HAVING count(*) > 1", "nextid");
                        if (myDataReader != null)
                        {
                            int rowCount = 0;
                            while (myDataReader.Read())
                            {
                                // The last argument is true for the first duplicate and again
                                // after each reset of the counter. For example, the 1st, 100001st
                                // and 200001st duplicates each pass true.
                                HealthCheckerFeedback.LogTableError("nextid", myDataReader, "Duplicate values '" + myDataReader.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", rowCount == 0);
                                if (++rowCount == 100000) rowCount = 0;
                            }
                            myDataReader.Close();
                            myDataReader = null;
                        }
                    }
                    HealthCheckerFeedback.LogEndTime(@"DHC.Table.nextid,Summary,Duplicates");
                }
            }
            // The phase is closed on every path, including a missing table and a cancelled run.
            HealthCheckerFeedback.LogPhaseEnd();
        }
        #endregion
    }
}
