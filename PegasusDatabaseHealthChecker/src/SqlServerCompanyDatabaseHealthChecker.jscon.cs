/*
 * Checks the jscon table of a company SQL Server database and reports what it finds through
 * HealthCheckerFeedback, first row by row and then through grouped queries. If the table exists,
 * it reads the column names once and builds three column lists, based on which columns are present
 * and which rule types DoCheckRule enables. It then streams every row through one reader, testing
 * that numeric values can be read, that dates are not very old, that required values are not empty
 * and that numbers stay within bounds. Under the Duplicates rule, a second stage runs GROUP BY
 * queries on js_subcnt and id and logs each value that occurs more than once. The per-row checks
 * share a FirstError flag, which is cleared after their first logged finding.
 */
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
    internal partial class SqlServerCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        /// <summary>
        /// Runs as one feedback phase for the table. It leaves nothing open on return, because each
        /// reader it opens is closed and each start-time key is matched by an end-time key.
        /// </summary>
        private void ValidateTable_jscon()
        {
            // This phase start is always paired with LogPhaseEnd at the end of the method, even
            // when the table is missing, so any new early return must still reach that call.
            HealthCheckerFeedback.LogPhaseStart("Table jscon", "jscon", "Subcontractors");

            // When the table does not exist, no error is logged and no check runs; only the phase
            // start and end are recorded.
            if (Database.DoesTableExist("jscon"))
            {
                //get the list of fields
                string[] fieldNames = Database.GetAllFieldNames("jscon", "");

                //setup the fields required
                List<string> doubleFields = new List<string>();
                // Each numeric column is gated by the same NumberFieldRange rule and by its
                // presence. These columns are read by name in the row loop, not by position.
                if (DoCheckRule(HealthCheckerRuleTypes.NumberFieldRange))
                {
                    if (fieldNames.Contains("id")) doubleFields.Add("id");
                }
                if (DoCheckRule(HealthCheckerRuleTypes.NumberFieldRange))
                {
                    if (fieldNames.Contains("js_crtregno")) doubleFields.Add("js_crtregno");
                }
                if (DoCheckRule(HealthCheckerRuleTypes.NumberFieldRange))
                {
                    if (fieldNames.Contains("js_taxrate")) doubleFields.Add("js_taxrate");
                }

                // Date columns are stored with the ordinal from GetArrayIndex so the loop can call
                // IsDBNull and GetDateTime by position. This requires the order from
                // GetAllFieldNames to match the column order returned by SELECT *.
                List<KeyValuePair<int, string>> dateFields = new List<KeyValuePair<int, string>>();
                if (DoCheckRule(HealthCheckerRuleTypes.DateRange))
                {
                    if (fieldNames.Contains("datecreated")) dateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datecreated"), "datecreated"));
                }
                if (DoCheckRule(HealthCheckerRuleTypes.DateRange))
                {
                    if (fieldNames.Contains("datemodified")) dateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datemodified"), "datemodified"));
                }
                if (DoCheckRule(HealthCheckerRuleTypes.DateRange))
                {
                    if (fieldNames.Contains("sq_crdate")) dateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("sq_crdate"), "sq_crdate"));
                }
                if (DoCheckRule(HealthCheckerRuleTypes.DateRange))
                {
                    if (fieldNames.Contains("sq_amdate")) dateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("sq_amdate"), "sq_amdate"));
                }
                if (DoCheckRule(HealthCheckerRuleTypes.DateRange))
                {
                    if (fieldNames.Contains("js_stdate")) dateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("js_stdate"), "js_stdate"));
                }
                if (DoCheckRule(HealthCheckerRuleTypes.DateRange))
                {
                    if (fieldNames.Contains("js_expdate")) dateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("js_expdate"), "js_expdate"));
                }

                // Unlike the two lists above, this one is not gated by any rule here. Each
                // column's case in the switch below checks its own rule type on every row.
                List<KeyValuePair<int, string>> fieldsToCheck = new List<KeyValuePair<int, string>>();
                if (fieldNames.Contains("id")) fieldsToCheck.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("id"), "id"));
                if (fieldNames.Contains("datecreated")) fieldsToCheck.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datecreated"), "datecreated"));
                if (fieldNames.Contains("datemodified")) fieldsToCheck.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datemodified"), "datemodified"));
                if (fieldNames.Contains("state")) fieldsToCheck.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("state"), "state"));
                if (fieldNames.Contains("js_crtregno")) fieldsToCheck.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("js_crtregno"), "js_crtregno"));
                if (fieldNames.Contains("js_taxrate")) fieldsToCheck.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("js_taxrate"), "js_taxrate"));

                // When all three lists are empty, the full-table scan is skipped, but the
                // duplicate stage further down still runs.
                bool fieldsToCheckPresent = ((doubleFields.Count > 0) || (dateFields.Count > 0) || (fieldsToCheck.Count > 0));

                if (fieldsToCheckPresent)
                {
                    //update the user interface
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");

                    // This timing key must match the LogEndTime key after the scan. That end call
                    // runs even if the reader could not be opened.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.jscon,Summary,Invalid values");

                    //get the records
                    SqlDataReader dataReader = Database.GetDataReader("SELECT * FROM [jscon]", "jscon", "");
                    // A null reader skips the whole scan without logging a finding; only the
                    // timing and phase messages are recorded.
                    if (dataReader != null)
                    {
                        // These counters and the FirstError flag live across all rows, so
                        // FirstError stays false once any per-row check below has logged a
                        // finding.
                        int count = 0;
                        bool FirstError = true;
                        int BatchCount = 0;
                        string TestString = string.Empty;
                        // Cancellation is tested before each row. A cancelled run stops after the
                        // current row, and the reader is still closed below.
                        while ((HealthCheckerFeedback.Result.ProcessCancelled == false) && (dataReader.Read()))
                        {
                            // Reset for each row. It holds the numeric columns whose read raised
                            // InvalidOperationException on this row, so the switch below skips
                            // them instead of reading them again.
                            List<string> TryCatchedfields = new List<string>();

                            //check the user defined double range fields
                            foreach (string fieldName in doubleFields)
                            {
                                // The converted string is not used afterwards. The read only
                                // serves to find out whether the provider can turn the stored
                                // value into a .NET value at all.
                                try
                                {
                                    TestString = dataReader[fieldName].ToString();
                                }
                                catch (InvalidOperationException e)
                                {
                                    // A provider message starting with this text gets a plainer
                                    // explanation that the stored value is too large for the
                                    // field; any other InvalidOperationException reports the raw
                                    // message.
                                    if (e.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("jscon", dataReader, "Cannot read value from 'jscon." + fieldName + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "js_subcnt", "Subcontractor", FirstError);
                                    else
                                        HealthCheckerFeedback.LogTableError("jscon", dataReader, "Cannot read value from 'jscon." + fieldName + "'. Reason: " + e.Message + ".", "js_subcnt", "Subcontractor", FirstError);

                                    // Only this exception type marks the field as unreadable. A
                                    // field that fails with any other exception is logged but
                                    // still goes through the switch checks below.
                                    TryCatchedfields.Add(fieldName);
                                    FirstError = false;
                                }
                                catch (Exception e)
                                {
                                    HealthCheckerFeedback.LogTableError("jscon", dataReader, "Cannot read value from 'jscon." + fieldName + "'. Reason: " + e.Message + ".", "js_subcnt", "Subcontractor", FirstError);
                                    FirstError = false;
                                }
                                // The counter rises once per numeric column read, not once per
                                // row. With all three numeric columns present, 33,333 rows give
                                // 99,999, so the first column of row 33,334 reaches 100,000 and
                                // posts batch 1.
                                count += 1;
                                if (count == 100000)
                                {
                                    BatchCount += 1;
                                    HealthCheckerFeedback.LogPhaseMessage(String.Format("Checking for invalid values batch {0}", BatchCount));
                                    count = 0;
                                }
                            }


                            //check the user defined date range fields
                            foreach (KeyValuePair<int, string> fieldName in dateFields)
                            {
                                // Null dates are not reported here; this loop only judges dates
                                // that have a value.
                                if (!dataReader.IsDBNull(fieldName.Key))
                                {
                                    // Dates with a year before 1899 are examined further. A year
                                    // before 1753 is an error and years 1753 to 1898 are a
                                    // warning, so 15/03/1700 is an error, 01/01/1850 a warning,
                                    // and anything from 1899 on passes. These calls always pass
                                    // true as the first-error argument and leave FirstError
                                    // unchanged.
                                    if (dataReader.GetDateTime(fieldName.Key).Year < 1899)
                                    {
                                        DateTime SuspectDate = dataReader.GetDateTime(fieldName.Key);
                                        if (SuspectDate.Year < 1753)
                                            HealthCheckerFeedback.LogTableError("jscon", dataReader, "Invalid date '" + SuspectDate.ToString("dd/MM/yyyy") + "' in field '" + fieldName.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                        else
                                            HealthCheckerFeedback.LogTableWarning("jscon", dataReader, "Suspect date '" + SuspectDate.ToString("dd/MM/yyyy") + "' in field '" + fieldName.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                    }
                                }
                            }


                            // Records with State 2 are reported as warnings rather than errors, because Opera is allowing these
                            bool NotDeletedItem = (fieldNames.Contains("state")) && (dataReader["state"].ToString() == "2");

                            // Each present column is examined once per row. NotDeletedItem,
                            // computed just above, turns the empty-value findings below into
                            // warnings for rows whose state reads as 2.
                            foreach (KeyValuePair<int, string> field in fieldsToCheck)
                            {
                                // Skipping unreadable columns keeps the Get calls below from
                                // raising the same conversion failure again on a value already
                                // reported.
                                if (!TryCatchedfields.Contains(field.Value))
                                {
                                    // Cases are matched by column name, so every name added to
                                    // fieldsToCheck needs a case here, or that column is ignored.
                                    switch (field.Value)
                                    {
                                        case "id":
                                            if (DoCheckRule(HealthCheckerRuleTypes.NoEmpty))
                                            {
                                                // Because && binds tighter than ||, a null id is
                                                // flagged in every run, while an id of 0 is flagged
                                                // only when IsPreMigrationHealthCheck is false.
                                                if ((dataReader.IsDBNull(field.Key)) || ((dataReader.GetInt32Safe(field.Key))) == 0 && !(IsPreMigrationHealthCheck))
                                                {
                                                    if (NotDeletedItem)
                                                        HealthCheckerFeedback.LogTableWarning("jscon", dataReader, "Field 'jscon.id' value is empty but should have a value", "js_subcnt", "Subcontractor", FirstError);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("jscon", dataReader, "Field 'jscon.id' value is empty but should have a value", "js_subcnt", "Subcontractor", FirstError);

                                                    // Cleared whether a warning or an error was logged,
                                                    // so later findings in the scan are not marked as
                                                    // first.
                                                    FirstError = false;
                                                }
                                            }
                                            break;

                                        case "datecreated":
                                            if (DoCheckRule(HealthCheckerRuleTypes.NoEmpty))
                                            {
                                                // Treated as empty when null or equal to
                                                // VariantBlankDate. Any other date, however old,
                                                // passes this test and is left to the date-range
                                                // loop.
                                                if ((dataReader.IsDBNull(field.Key)) || (dataReader.GetDateTime(field.Key) == VariantBlankDate))
                                                {
                                                    if (NotDeletedItem)
                                                        HealthCheckerFeedback.LogTableWarning("jscon", dataReader, "Field 'jscon.datecreated' value is empty but should have a value", "js_subcnt", "Subcontractor", FirstError);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("jscon", dataReader, "Field 'jscon.datecreated' value is empty but should have a value", "js_subcnt", "Subcontractor", FirstError);

                                                    FirstError = false;
                                                }
                                            }
                                            break;

                                        case "datemodified":
                                            if (DoCheckRule(HealthCheckerRuleTypes.NoEmpty))
                                            {
                                                // Same emptiness rule as datecreated: a null or a
                                                // value equal to VariantBlankDate is reported.
                                                if ((dataReader.IsDBNull(field.Key)) || (dataReader.GetDateTime(field.Key) == VariantBlankDate))
                                                {
                                                    if (NotDeletedItem)
                                                        HealthCheckerFeedback.LogTableWarning("jscon", dataReader, "Field 'jscon.datemodified' value is empty but should have a value", "js_subcnt", "Subcontractor", FirstError);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("jscon", dataReader, "Field 'jscon.datemodified' value is empty but should have a value", "js_subcnt", "Subcontractor", FirstError);

                                                    FirstError = false;
                                                }
                                            }
                                            break;

                                        case "state":
                                            if (DoCheckRule(HealthCheckerRuleTypes.NoEmpty))
                                            {
                                                // Null or 0 is reported as empty. A state of 2 is
                                                // not empty here, but it makes the other empty-value
                                                // findings on the row warnings.
                                                if ((dataReader.IsDBNull(field.Key)) || (dataReader.GetInt16Safe(field.Key) == 0))
                                                {
                                                    if (NotDeletedItem)
                                                        HealthCheckerFeedback.LogTableWarning("jscon", dataReader, "Field 'jscon.state' value is empty but should have a value", "js_subcnt", "Subcontractor", FirstError);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("jscon", dataReader, "Field 'jscon.state' value is empty but should have a value", "js_subcnt", "Subcontractor", FirstError);

                                                    FirstError = false;
                                                }
                                            }
                                            break;

                                        case "js_crtregno":
                                            // OpeningValue gates the lower-bound test and
                                            // ClosingValue gates the upper-bound test, so either
                                            // bound can be checked on its own.
                                            if (DoCheckRule(HealthCheckerRuleTypes.OpeningValue))
                                            {
                                                if (!dataReader.IsDBNull(field.Key))
                                                {
                                                    Decimal ActualValue = dataReader.GetDecimalSafe(field.Key);
                                                    Decimal MinimumValue = -999999999999M;
                                                    // A zero value skips the comparison, so zero never
                                                    // produces a finding even if the bounds were changed
                                                    // to exclude it.
                                                    if (ActualValue != (Decimal)0)
                                                    {
                                                        // The comparison is done by FieldValueIsLess on the
                                                        // column ordinal; ActualValue is only used in the
                                                        // message. For example, -1000000000000 is below
                                                        // -999999999999 and is logged as an error.
                                                        if (dataReader.FieldValueIsLess(field.Key, MinimumValue))
                                                        {
                                                            HealthCheckerFeedback.LogTableError("jscon", dataReader, String.Format("Field 'jscon.js_crtregno' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field", ActualValue, MinimumValue), "js_subcnt", "Subcontractor", FirstError);
                                                            FirstError = false;
                                                        }
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.ClosingValue))
                                            {
                                                if (!dataReader.IsDBNull(field.Key))
                                                {
                                                    Decimal ActualValue = dataReader.GetDecimalSafe(field.Key);
                                                    Decimal MaximumValue = 9999999999999M;
                                                    if (ActualValue != (Decimal)0)
                                                    {
                                                        // For example, 10000000000000 exceeds 9999999999999
                                                        // and is logged as an error, while 9999999999999
                                                        // itself passes.
                                                        if (dataReader.FieldValueIsGreater(field.Key, MaximumValue))
                                                        {
                                                            HealthCheckerFeedback.LogTableError("jscon", dataReader, String.Format("Field 'jscon.js_crtregno' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field", ActualValue, MaximumValue), "js_subcnt", "Subcontractor", FirstError);
                                                            FirstError = false;
                                                        }
                                                    }
                                                }
                                            }
                                            break;

                                        case "js_taxrate":
                                            // Same pattern as js_crtregno, but out-of-range values
                                            // are only warnings, and the bounds are -9999 and
                                            // 99999.
                                            if (DoCheckRule(HealthCheckerRuleTypes.OpeningValue))
                                            {
                                                if (!dataReader.IsDBNull(field.Key))
                                                {
                                                    Decimal ActualValue = dataReader.GetDecimalSafe(field.Key);
                                                    Decimal MinimumValue = -9999M;
                                                    if (ActualValue != (Decimal)0)
                                                    {
                                                        if (dataReader.FieldValueIsLess(field.Key, MinimumValue))
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("jscon", dataReader, String.Format("Field 'jscon.js_taxrate' value '{0}' is less than the expected minimum value '{1}' for this field", ActualValue, MinimumValue), "js_subcnt", "Subcontractor", FirstError);
                                                            FirstError = false;
                                                        }
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.ClosingValue))
                                            {
                                                if (!dataReader.IsDBNull(field.Key))
                                                {
                                                    Decimal ActualValue = dataReader.GetDecimalSafe(field.Key);
                                                    Decimal MaximumValue = 99999M;
                                                    if (ActualValue != (Decimal)0)
                                                    {
                                                        // For example, 100000 is above 99999 and is logged
                                                        // as a warning, while 99999 passes and 0 is never
                                                        // compared.
                                                        if (dataReader.FieldValueIsGreater(field.Key, MaximumValue))
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("jscon", dataReader, String.Format("Field 'jscon.js_taxrate' value '{0}' is greater than the expected maximum value '{1}' for this field", ActualValue, MaximumValue), "js_subcnt", "Subcontractor", FirstError);
                                                            FirstError = false;
                                                        }
                                                    }
                                                }
                                            }
                                            break;
                                    }
                                }
                            }
                        }

                        // Closed after the loop ends, whether it ran out of rows or was cancelled,
                        // and before the duplicate stage opens its own readers.
                        dataReader.Close();
                        dataReader = null;
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.jscon,Summary,Invalid values");
                }

                // This stage depends only on the Duplicates rule, not on whether the row scan ran.
                if (DoCheckRule(HealthCheckerRuleTypes.Duplicates))
                {
                    HealthCheckerFeedback.LogStartTime("DHC.Table.jscon,Summary,Duplicates");

                    //check the primary key
                    if ((!HealthCheckerFeedback.Result.ProcessCancelled) && (fieldNames.Contains("js_subcnt")))
                    {
                        //update the user interface
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

                        // Each returned row is one js_subcnt value stored more than once. The
                        // count column is not used in the message.
                        SqlDataReader dataReader = Database.GetDataReader("SELECT [js_subcnt], count(*) FROM [jscon] GROUP BY [js_subcnt] HAVING count(*) > 1", "jscon", "");
                        if (dataReader != null)
                        {
                            int count = 0;
                            while (dataReader.Read())
                            {
                                // The first-error argument is true for the first group and again
                                // each time the counter wraps at 100,000. This stage uses its own
                                // counter, not FirstError.
                                HealthCheckerFeedback.LogTableError("jscon", dataReader, "Duplicate values '" + dataReader.GetExpression("js_subcnt") + "' found in 'js_subcnt'. This should be unique.", "js_subcnt", "Subcontractor", count == 0);
                                count += 1;
                                if (count == 100000) count = 0;
                            }

                            dataReader.Close();
                            dataReader = null;
                        }
                    }

                    //check the primary key
                    if ((!HealthCheckerFeedback.Result.ProcessCancelled) && (!IsPreMigrationHealthCheck) && (fieldNames.Contains("id")))
                    {
                        //update the user interface
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

                        // Grouping on id returns one row for each id value held by two or more
                        // records; a table with no duplicates returns no rows and logs nothing.
                        SqlDataReader dataReader = Database.GetDataReader("SELECT [id], count(*) FROM [jscon] GROUP BY [id] HAVING count(*) > 1", "jscon", "");
                        if (dataReader != null)
                        {
                            int count = 0;
                            while (dataReader.Read())
                            {
                                // Findings here are keyed on id rather than js_subcnt, so they are
                                // reported against the Id column.
                                HealthCheckerFeedback.LogTableError("jscon", dataReader, "Duplicate values '" + dataReader.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", count == 0);
                                count += 1;
                                if (count == 100000) count = 0;
                            }

                            dataReader.Close();
                            dataReader = null;
                        }
                    }

                    // Closes the duplicate timing block. It runs even when both queries were
                    // skipped because of cancellation, pre-migration mode or missing columns.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.jscon,Summary,Duplicates");
                }
            }

            // Ends the phase opened at the start of the method. It runs on every path, including a
            // missing table.
            HealthCheckerFeedback.LogPhaseEnd();
        }
    }
}
