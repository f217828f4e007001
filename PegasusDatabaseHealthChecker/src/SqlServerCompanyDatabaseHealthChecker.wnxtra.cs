/*
 * Checks the wnxtra table of a SQL Server company database for bad rows and reports each problem
 * through HealthCheckerFeedback. ValidateTable_wnxtra first reads the table's column names, then
 * builds three lists of columns to test, adding each entry only when the column exists and, for
 * the first two lists, only when DoCheckRule enables that rule type. One forward pass over SELECT
 * * applies the read, date and value checks row by row. Separate GROUP BY queries then look for
 * repeated id and wnx_ref values. Cancellation is checked before each row of the scan and before
 * each duplicate query, and each stage's phase and timer log calls are paired.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.SqlClient;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;
using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    internal partial class SqlServerCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        /// <summary>
        /// Opens a logged phase, runs the checks only if the table exists, and closes the phase at
        /// the end either way, so a missing table leaves just an empty phase in the log.
        /// </summary>
        private void ValidateTable_wnxtra()
        {
            HealthCheckerFeedback.LogPhaseStart("Table wnxtra", "wnxtra", "Employee Extra");

            if (Database.DoesTableExist("wnxtra"))
            {
                // These column names decide every later step: a check is never queued for a column
                // the table lacks, so a table missing some of these columns is checked only on the
                // ones it has.
                string[] FieldNames = Database.GetAllFieldNames("wnxtra");

                //String fields that cannot be empty
                List<string> NotNullStringFields = new List<string>();
                // Both the rule and the column's presence must hold. These columns are only read
                // below as text, so a failed read is reported for that row and does not stop the
                // scan.
                if (DoCheckRule(HealthCheckerRuleTypes.IsNotNullable) && FieldNames.Contains("id"))
                    NotNullStringFields.Add("id");
                if (DoCheckRule(HealthCheckerRuleTypes.IsNotNullable) && FieldNames.Contains("wnx_spbpni"))
                    NotNullStringFields.Add("wnx_spbpni");
                if (DoCheckRule(HealthCheckerRuleTypes.IsNotNullable) && FieldNames.Contains("wnx_spbpnp"))
                    NotNullStringFields.Add("wnx_spbpnp");

                //Date fields that cannot be less than list
                List<KeyValuePair<int, string>> NotLessThan1759DateFields = new List<KeyValuePair<int, string>>();
                // Each entry pairs the column's position in FieldNames with its name. The position
                // is later used as an ordinal on the SELECT * reader, so the code relies on
                // GetAllFieldNames listing columns in the order SELECT * returns them.
                if (DoCheckRule(HealthCheckerRuleTypes.CheckDates) && FieldNames.Contains("datecreated"))
                    NotLessThan1759DateFields.Add(new KeyValuePair<int, string>(FieldNames.GetArrayIndex("datecreated"), "datecreated"));
                if (DoCheckRule(HealthCheckerRuleTypes.CheckDates) && FieldNames.Contains("datemodified"))
                    NotLessThan1759DateFields.Add(new KeyValuePair<int, string>(FieldNames.GetArrayIndex("datemodified"), "datemodified"));

                // Entries here depend only on the column existing. The rule for each column is
                // tested per row in the switch below, so a disabled rule still costs a lookup per
                // row but logs nothing.
                List<KeyValuePair<int, string>> ImportantFields = new List<KeyValuePair<int, string>>();
                if (FieldNames.Contains("id")) ImportantFields.Add(new KeyValuePair<int, string>(FieldNames.GetArrayIndex("id"), "id"));
                if (FieldNames.Contains("datecreated")) ImportantFields.Add(new KeyValuePair<int, string>(FieldNames.GetArrayIndex("datecreated"), "datecreated"));
                if (FieldNames.Contains("datemodified")) ImportantFields.Add(new KeyValuePair<int, string>(FieldNames.GetArrayIndex("datemodified"), "datemodified"));
                if (FieldNames.Contains("state")) ImportantFields.Add(new KeyValuePair<int, string>(FieldNames.GetArrayIndex("state"), "state"));
                if (FieldNames.Contains("wnx_ref")) ImportantFields.Add(new KeyValuePair<int, string>(FieldNames.GetArrayIndex("wnx_ref"), "wnx_ref"));
                if (FieldNames.Contains("wnx_spbpni")) ImportantFields.Add(new KeyValuePair<int, string>(FieldNames.GetArrayIndex("wnx_spbpni"), "wnx_spbpni"));
                if (FieldNames.Contains("wnx_spbpnp")) ImportantFields.Add(new KeyValuePair<int, string>(FieldNames.GetArrayIndex("wnx_spbpnp"), "wnx_spbpnp"));

                // Every name the first two lists can hold also goes into ImportantFields, so in
                // effect the scan runs whenever at least one listed column exists.
                if (NotNullStringFields.Count > 0 ||
                    NotLessThan1759DateFields.Count > 0 ||
                    ImportantFields.Count > 0)
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    // The same key string is passed to LogEndTime after the scan, which pairs the
                    // two timer calls. A null reader still reaches LogEndTime.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.wnxtra,Summary,Invalid values");
                    // One forward-only reader serves all row checks, so every test for a row must
                    // finish before the next Read moves on.
                    SqlDataReader DataReader = Database.GetDataReader("SELECT * FROM [wnxtra]", "wnxtra");

                    if (DataReader != null)
                    {
                        // itmp counts string reads and rolls over at 100000 to emit a batch
                        // progress message. blnFirstError stays true until the first read failure
                        // or empty-value problem of this scan is logged.
                        int itmp = 0;
                        bool blnFirstError = true;
                        int ibatch = 0;
                        string stmp = string.Empty;
                        // Cancellation is checked before each Read, so a cancel request ends the
                        // scan after the current row's checks finish.
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && DataReader.Read())
                        {
                            // Holds the columns whose read threw an InvalidOperationException on
                            // this row, so the switch can skip them instead of reading the same
                            // value again.
                            List<string> FieldsWithGetError = new List<string>();

                            foreach (string readString in NotNullStringFields)
                            {
                                try
                                {
                                    // The read is done only to surface a failure. A null column
                                    // comes back as DBNull, whose text is empty, so a null value
                                    // raises no error here.
                                    stmp = DataReader[readString].ToString();
                                }
                                catch (InvalidOperationException ex)
                                {
                                    // A decimal too large for the provider to convert gets a
                                    // message about field size. Any other
                                    // InvalidOperationException has its own message passed
                                    // through.
                                    if (ex.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("wnxtra", DataReader, "Cannot read value from 'wnxtra." + readString +
                                            "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.",
                                            "id", "ID", blnFirstError);
                                    else
                                        HealthCheckerFeedback.LogTableError("wnxtra", DataReader, "Cannot read value from 'wnxtra." + readString + "'. Reason: " + ex.Message + ".",
                                            "id", "ID", blnFirstError);

                                    // Recording the column makes the switch skip it for this row.
                                    // The flag is then cleared, so later messages in this scan are
                                    // passed as non-first.
                                    FieldsWithGetError.Add(readString);
                                    blnFirstError = false;
                                }
                                catch (Exception ex)
                                {
                                    // Other exceptions are logged the same way, but the column is
                                    // not added to FieldsWithGetError, so the switch below still
                                    // tries to read it.
                                    HealthCheckerFeedback.LogTableError("wnxtra", DataReader, "Cannot read value from 'wnxtra." + readString + "'. Reason: " + ex.Message + ".",
                                        "id", "ID", blnFirstError);
                                    blnFirstError = false;
                                }

                                // The counter advances once per string column read. With three
                                // such columns it reaches 100000 after about 33,334 rows, then
                                // ibatch rises by one and the counter restarts. With no string
                                // columns, no batch messages appear.
                                itmp = itmp + 1;
                                if (itmp == 100000)
                                {
                                    ibatch = ibatch + 1; HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", ibatch)); itmp = 0;
                                }
                            }
                            foreach (KeyValuePair<int, string> readDate in NotLessThan1759DateFields)
                            {
                                // Nulls are skipped and only years before 1899 are examined. A
                                // date in 1700 is an error because it is before 1753, a date in
                                // 1800 is a warning, and a date in 1950 passes.
                                if (!DataReader.IsDBNull(readDate.Key) && DataReader.GetDateTime(readDate.Key).Year < 1899)
                                {
                                    DateTime dtmp = DataReader.GetDateTime(readDate.Key);

                                    // These date messages always pass true as the first-error flag
                                    // and leave blnFirstError unchanged.
                                    if (dtmp.Year < 1753)
                                        HealthCheckerFeedback.LogTableError("wnxtra", DataReader, "Invalid date '" + dtmp.ToString("dd/MM/yyyy") +
                                            "' in field '" + readDate.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else HealthCheckerFeedback.LogTableWarning("wnxtra", DataReader, "Suspect date '" + dtmp.ToString("dd/MM/yyyy") +
                                        "' in field '" + readDate.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                }
                            }

                            // Worked out once per row from the state column's text. When that text
                            // equals "2", each empty-value problem found by the switch is logged
                            // as a warning instead of an error.
                            bool RecordIsIncomplete = (FieldNames.Contains("state") && DataReader["state"].ToString() == "2");
                            foreach (KeyValuePair<int, string> ImportantField in ImportantFields)
                            {
                                // A column whose earlier read failed with
                                // InvalidOperationException is not read again for this row.
                                if (FieldsWithGetError.Contains(ImportantField.Value)) continue;

                                switch (ImportantField.Value)
                                {
                                    case "id":
                                        if (DoCheckRule(HealthCheckerRuleTypes.HasValue))
                                        {
                                            // A null id always counts as empty. A zero id counts
                                            // as empty only outside a pre-migration check, so an
                                            // id of 0 passes before migration.
                                            if (DataReader.IsDBNull(ImportantField.Key) || (DataReader.GetInt32Safe(ImportantField.Key) == 0 && !IsPreMigrationHealthCheck))
                                            {
                                                if (RecordIsIncomplete)
                                                    HealthCheckerFeedback.LogTableWarning("wnxtra", DataReader, "Field 'wnxtra.id' value is empty but should have a value", "id", "ID", blnFirstError);
                                                else
                                                    HealthCheckerFeedback.LogTableError("wnxtra", DataReader, "Field 'wnxtra.id' value is empty but should have a value", "id", "ID", blnFirstError);
                                                blnFirstError = false;
                                            }
                                        }
                                        break;

                                    case "datecreated":
                                        if (DoCheckRule(HealthCheckerRuleTypes.HasValue))
                                        {
                                            // The date is compared with VariantBlankDate for
                                            // equality, so only that exact value or a null counts
                                            // as empty. Any other date, however old, is left to
                                            // the date checks above.
                                            if (DataReader.IsDBNull(ImportantField.Key) || DataReader.GetDateTime(ImportantField.Key) == VariantBlankDate)
                                            {
                                                if (RecordIsIncomplete)
                                                    HealthCheckerFeedback.LogTableWarning("wnxtra", DataReader, "Field 'wnxtra.datecreated' value is empty but should have a value", "id", "ID", blnFirstError);
                                                else
                                                    HealthCheckerFeedback.LogTableError("wnxtra", DataReader, "Field 'wnxtra.datecreated' value is empty but should have a value", "id", "ID", blnFirstError);
                                                blnFirstError = false;
                                            }
                                        }
                                        break;

                                    case "datemodified":
                                        if (DoCheckRule(HealthCheckerRuleTypes.HasValue))
                                        {
                                            // Same test as datecreated, applied to datemodified.
                                            if (DataReader.IsDBNull(ImportantField.Key) || DataReader.GetDateTime(ImportantField.Key) == VariantBlankDate)
                                            {
                                                if (RecordIsIncomplete)
                                                    HealthCheckerFeedback.LogTableWarning("wnxtra", DataReader, "Field 'wnxtra.datemodified' value is empty but should have a value", "id", "ID", blnFirstError);
                                                else
                                                    HealthCheckerFeedback.LogTableError("wnxtra", DataReader, "Field 'wnxtra.datemodified' value is empty but should have a value", "id", "ID", blnFirstError);
                                                blnFirstError = false;
                                            }
                                        }
                                        break;

                                    case "state":
                                        if (DoCheckRule(HealthCheckerRuleTypes.HasValue))
                                        {
                                            // Null or 0 counts as empty. A row whose state is null
                                            // is logged as an error, because its text is empty and
                                            // not "2".
                                            if (DataReader.IsDBNull(ImportantField.Key) || DataReader.GetInt16Safe(ImportantField.Key) == 0)
                                            {
                                                if (RecordIsIncomplete)
                                                    HealthCheckerFeedback.LogTableWarning("wnxtra", DataReader, "Field 'wnxtra.state' value is empty but should have a value", "id", "ID", blnFirstError);
                                                else
                                                    HealthCheckerFeedback.LogTableError("wnxtra", DataReader, "Field 'wnxtra.state' value is empty but should have a value", "id", "ID", blnFirstError);
                                                blnFirstError = false;
                                            }
                                        }
                                        break;

                                    case "wnx_ref":
                                        if (DoCheckRule(HealthCheckerRuleTypes.HasValue))
                                        {
                                            // Null, or a value equal to the empty string, counts
                                            // as missing.
                                            if (DataReader.IsDBNull(ImportantField.Key) || DataReader.GetStringSafe(ImportantField.Key) == "")
                                            {
                                                if (RecordIsIncomplete)
                                                    HealthCheckerFeedback.LogTableWarning("wnxtra", DataReader, "Field 'wnxtra.wnx_ref' value is empty but should have a value", "id", "ID", blnFirstError);
                                                else
                                                    HealthCheckerFeedback.LogTableError("wnxtra", DataReader, "Field 'wnxtra.wnx_ref' value is empty but should have a value", "id", "ID", blnFirstError);
                                                blnFirstError = false;
                                            }
                                        }
                                        break;

                                    case "wnx_spbpni":
                                        // The lower and upper bounds are separate rules, each
                                        // gated by its own DoCheckRule call and each reading the
                                        // decimal again. Neither reports a zero, and both give
                                        // only warnings.
                                        if (DoCheckRule(HealthCheckerRuleTypes.LowestValue))
                                        {
                                            if (!DataReader.IsDBNull(ImportantField.Key))
                                            {
                                                decimal read = DataReader.GetDecimalSafe(ImportantField.Key);
                                                decimal decMinExpectedValue = -999999999;
                                                // read supplies the message text, while
                                                // FieldValueIsLess does the comparison on the column
                                                // ordinal. For example, -1000000000 is below
                                                // -999999999 and produces a warning.
                                                if (read != 0 && DataReader.FieldValueIsLess(ImportantField.Key, decMinExpectedValue))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("wnxtra", DataReader, string.Format("Field 'wnxtra.wnx_spbpni' value '{0}' is less than the expected minimum value '-999999999' for this field", read),
                                                        "id", "ID", blnFirstError);
                                                    blnFirstError = false;
                                                }
                                            }
                                        }
                                        if (DoCheckRule(HealthCheckerRuleTypes.HighestValue))
                                        {
                                            if (!DataReader.IsDBNull(ImportantField.Key))
                                            {
                                                decimal read = DataReader.GetDecimalSafe(ImportantField.Key);
                                                decimal decMaxExpectedValue = 9999999999;
                                                // For example, 10000000000 is above 9999999999 and
                                                // produces a warning, and a zero is skipped before
                                                // the comparison.
                                                if (read != 0 && DataReader.FieldValueIsGreater(ImportantField.Key, decMaxExpectedValue))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("wnxtra", DataReader, string.Format("Field 'wnxtra.wnx_spbpni' value '{0}' is greater than the expected maximum value '9999999999' for this field", read),
                                                        "id", "ID", blnFirstError);
                                                    blnFirstError = false;
                                                }
                                            }
                                        }
                                        break;

                                    case "wnx_spbpnp":
                                        // Same bounds and warnings as wnx_spbpni, applied to
                                        // wnx_spbpnp.
                                        if (DoCheckRule(HealthCheckerRuleTypes.LowestValue))
                                        {
                                            if (!DataReader.IsDBNull(ImportantField.Key))
                                            {
                                                decimal read = DataReader.GetDecimalSafe(ImportantField.Key);
                                                decimal decMinExpectedValue = -999999999;
                                                if (read != 0 && DataReader.FieldValueIsLess(ImportantField.Key, decMinExpectedValue))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("wnxtra", DataReader, string.Format("Field 'wnxtra.wnx_spbpnp' value '{0}' is less than the expected minimum value '-999999999' for this field", read),
                                                        "id", "ID", blnFirstError);
                                                    blnFirstError = false;
                                                }
                                            }
                                        }
                                        if (DoCheckRule(HealthCheckerRuleTypes.HighestValue))
                                        {
                                            if (!DataReader.IsDBNull(ImportantField.Key))
                                            {
                                                decimal read = DataReader.GetDecimalSafe(ImportantField.Key);
                                                decimal decMaxExpectedValue = 9999999999;
                                                if (read != 0 && DataReader.FieldValueIsGreater(ImportantField.Key, decMaxExpectedValue))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("wnxtra", DataReader, string.Format("Field 'wnxtra.wnx_spbpnp' value '{0}' is greater than the expected maximum value '9999999999' for this field", read),
                                                        "id", "ID", blnFirstError);
                                                    blnFirstError = false;
                                                }
                                            }
                                        }
                                        break;
                                }
                            }
                        }
                        // The reader is closed whether the loop ended by cancellation or by
                        // running out of rows, and before the duplicate queries open new readers.
                        DataReader.Close();
                        DataReader = null;
                    }
                    HealthCheckerFeedback.LogEndTime("DHC.Table.wnxtra,Summary,Invalid values");
                }

                // The duplicate stage runs whether or not the row scan ran. Cancellation is
                // checked before each query but not inside its read loop.
                if (DoCheckRule(HealthCheckerRuleTypes.IsUnique))
                {
                    HealthCheckerFeedback.LogStartTime("DHC.Table.wnxtra,Summary,Duplicates");
                    // The id query is skipped in a pre-migration check, while the wnx_ref query
                    // below still runs then.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && FieldNames.Contains("id"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                        // GROUP BY with HAVING count(*) > 1 returns one row per repeated id, so
                        // three rows sharing id 7 give a single error, not three.
                        SqlDataReader DataReader = Database.GetDataReader
                            ("SELECT [id], count(*) FROM [wnxtra] GROUP BY [id] HAVING count(*) > 1", "wnxtra");
                        if (DataReader != null)
                        {
                            int itmp = 0;
                            while (DataReader.Read())
                            {
                                // itmp == 0 is true for the first duplicate and again after each
                                // rollover, so the 1st, 100001st and so on are passed as first.
                                HealthCheckerFeedback.LogTableError("wnxtra", DataReader, "Duplicate values '" + DataReader.GetExpression("id") + "' found in 'id'. This should be unique.",
                                    "id", "ID", itmp == 0);
                                itmp = itmp + 1; if (itmp == 100000) itmp = 0;
                            }
                            DataReader.Close();
                            DataReader = null;
                        }
                    }
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && FieldNames.Contains("wnx_ref"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                        SqlDataReader DataReader = Database.GetDataReader
                            ("SELECT [wnx_ref], count(*) FROM [wnxtra] GROUP BY [wnx_ref] HAVING count(*) > 1", "wnxtra");
                        if (DataReader != null)
                        {
                            int itmp = 0;
                            while (DataReader.Read())
                            {
                                // Same as the id query but keyed on wnx_ref, with its own column
                                // and display label.
                                HealthCheckerFeedback.LogTableError("wnxtra", DataReader, "Duplicate values '" + DataReader.GetExpression("wnx_ref") + "' found in 'wnx_ref'. This should be unique.",
                                    "wnx_ref", "Employee Ref.", itmp == 0);
                                itmp = itmp + 1; if (itmp == 100000) itmp = 0;
                            }
                            DataReader.Close();
                            DataReader = null;
                        }
                    }
                    HealthCheckerFeedback.LogEndTime("DHC.Table.wnxtra,Summary,Duplicates");
                }
            }

            // Closes the phase opened at the start of the method, and is reached even when the
            // table does not exist.
            HealthCheckerFeedback.LogPhaseEnd();
        }
    }
}
