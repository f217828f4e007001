/*
 * Validates the frwspage table of the system database on SQL Server as one phase of the shared
 * health-check run, reporting every finding through HealthCheckerFeedback. When the table exists,
 * three column lists are built from the columns actually present and the enabled rule types. Every
 * row is then streamed once to catch unreadable decimals, very old dates, empty required values
 * and out-of-range numeric bands. A grouped query then reports repeated id values. A cancellation
 * flag on HealthCheckerFeedback.Result stops the row scan and skips the duplicate query, while
 * each start log call keeps its matching end call.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Data;
using System.Linq;
using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;
using System.Data.SqlClient;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    /// <summary>
    /// Sql Server Database Health Checker for the Opera System Database
    /// </summary>
    partial class SqlServerSystemDatabaseHealthChecker : CoreHealthChecker
    {
        private void ValidateTable_frwspage()
        {
            // Opens the phase that LogPhaseEnd at the end of the method closes; the two run in
            // pairs whether or not the table exists.
            HealthCheckerFeedback.LogPhaseStart("Table frwspage", "frwspage", "Pension age bands");
            // When the table is absent, no checks run and the phase is logged as started and ended
            // with nothing in between.
            if (Database.DoesTableExist("frwspage"))
            {
                // Every check below is gated on this list, so a column missing from the table is
                // silently skipped rather than causing a reader error.
                string[] fieldNames = Database.GetAllFieldNames("frwspage");
                // Columns read as text to prove the stored value can be converted at all; each is
                // added only when the InvalidValues rule is enabled.
                List<String> decimalFields = new List<string>();
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidValues) && fieldNames.Contains("id"))
                    decimalFields.Add("id");
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidValues) && fieldNames.Contains("wag_bounda"))
                    decimalFields.Add("wag_bounda");
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidValues) && fieldNames.Contains("wag_years"))
                    decimalFields.Add("wag_years");
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidValues) && fieldNames.Contains("wag_months"))
                    decimalFields.Add("wag_months");

                // Each entry pairs the column's position in fieldNames with its name. The position
                // is later used as the reader ordinal, so this relies on fieldNames listing
                // columns in the same order that SELECT * returns them.
                List<KeyValuePair<int, string>> dateFields = new List<KeyValuePair<int, string>>();
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidDateValues) && fieldNames.Contains("datecreated"))
                    dateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datecreated"), "datecreated"));
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidDateValues) && fieldNames.Contains("datemodified"))
                    dateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datemodified"), "datemodified"));
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidDateValues) && fieldNames.Contains("wag_dobfr"))
                    dateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("wag_dobfr"), "wag_dobfr"));
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidDateValues) && fieldNames.Contains("wag_dobto"))
                    dateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("wag_dobto"), "wag_dobto"));
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidDateValues) && fieldNames.Contains("wag_spaged"))
                    dateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("wag_spaged"), "wag_spaged"));

                // Unlike the other two lists, these entries are added regardless of rule settings;
                // the rule for each column is checked per row inside the switch below.
                List<KeyValuePair<int, string>> validationFields = new List<KeyValuePair<int, string>>();
                if (fieldNames.Contains("id"))
                    validationFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("id"), "id"));
                if (fieldNames.Contains("datecreated"))
                    validationFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datecreated"), "datecreated"));
                if (fieldNames.Contains("datemodified"))
                    validationFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datemodified"), "datemodified"));
                if (fieldNames.Contains("state"))
                    validationFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("state"), "state"));
                if (fieldNames.Contains("wag_bounda"))
                    validationFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("wag_bounda"), "wag_bounda"));
                if (fieldNames.Contains("wag_years"))
                    validationFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("wag_years"), "wag_years"));
                if (fieldNames.Contains("wag_months"))
                    validationFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("wag_months"), "wag_months"));

                // Because validationFields fills whenever any of its columns exists, the
                // full-table scan runs in practice even when every rule is disabled; the
                // per-column rule checks then make it log nothing.
                if (decimalFields.Count > 0 || dateFields.Count > 0 || validationFields.Count > 0)
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    // The same key string is passed to LogEndTime after the scan, so the two calls
                    // bracket the timing of this pass.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.frwspage,Summary,Invalid values");
                    // A null reader skips the scan entirely, but LogEndTime below still runs so
                    // the timing pair stays balanced.
                    SqlDataReader reader = Database.GetDataReader("SELECT * FROM [frwspage]", "frwspage");
                    if (reader != null)
                    {
                        // recordCounter drives batch progress messages, batchCounter numbers them,
                        // and bFirstRow stays true only until the first finding is logged in this
                        // pass.
                        Int32 recordCounter = 0;
                        Boolean bFirstRow = true;
                        Int32 batchCounter = 0;
                        string fieldValue = string.Empty;
                        // Cancellation is tested before each row is fetched, so a cancel request
                        // takes effect at the next row, leaving the current row fully checked.
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && reader.Read())
                        {
                            // Collects the columns of this row whose read failed with
                            // InvalidOperationException, so the range and empty checks further
                            // down do not touch them again.
                            List<string> invalidFields = new List<string>();
                            // Conversion Checks
                            foreach (string fieldName in decimalFields)
                            {
                                // Reading through the indexer and ToString forces the provider to
                                // materialise the value, which is what exposes values too large
                                // for the column type.
                                try
                                {
                                    // The text itself is not inspected; only whether the read
                                    // throws matters.
                                    fieldValue = reader[fieldName].ToString();
                                }
                                catch (InvalidOperationException e)
                                {
                                    // This provider message is singled out to give a clearer
                                    // explanation; any other InvalidOperationException is logged
                                    // with its own message text.
                                    if (e.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("frwspage", reader, String.Format("Cannot read value from 'frwspage.{0}'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", fieldName), "id", "Id", bFirstRow);
                                    else
                                        HealthCheckerFeedback.LogTableError("frwspage", reader, String.Format("Cannot read value from 'frwspage.{0}'. Reason: {1}.", fieldName, e.Message), "id", "Id", bFirstRow);
                                    // Only this catch adds the column to invalidFields; a failure
                                    // caught by the general handler below is logged, but later
                                    // checks on that column still run.
                                    invalidFields.Add(fieldName);
                                    // Cleared after the first logged finding, and every later call
                                    // in this pass then receives false.
                                    bFirstRow = false;
                                }
                                catch (Exception e)
                                {
                                    // Any other read failure is reported with its message, without
                                    // excluding the column from the later checks.
                                    HealthCheckerFeedback.LogTableError("frwspage", reader, String.Format("Cannot read value from 'frwspage.{0}'. Reason: {1}.", fieldName, e.Message), "id", "Id", bFirstRow);
                                    bFirstRow = false;
                                }
                                // The counter advances once per decimal column read, not once per
                                // row. With all four decimal columns present, a batch message
                                // appears about every 25,000 rows.
                                recordCounter++;
                                // On reaching 100000, the batch number is raised, a progress
                                // message is logged, and the count restarts from zero.
                                if (recordCounter == 100000)
                                {
                                    batchCounter++;
                                    HealthCheckerFeedback.LogPhaseMessage(String.Format("Checking for invalid values batch {0}", batchCounter));
                                    recordCounter = 0;
                                }
                            }
                            // Invalid Date Checks
                            foreach (KeyValuePair<int, string> fieldItem in dateFields)
                            {
                                // Only non-null values before the year 1899 are examined. Null
                                // dates and dates from 1899 onward pass this check without
                                // comment.
                                if (!reader.IsDBNull(fieldItem.Key) && reader.GetDateTime(fieldItem.Key).Year < 1899)
                                {
                                    DateTime fieldValue2 = reader.GetDateTime(fieldItem.Key);
                                    // 1753 is the earliest year the SQL Server datetime type can
                                    // hold. For example, 01/01/0001 is logged as an error, while
                                    // 15/06/1800 is only logged as a suspect-date warning.
                                    if (fieldValue2.Year < 1753)
                                        HealthCheckerFeedback.LogTableError("frwspage", reader, "Invalid date '" + fieldValue2.ToString("dd/MM/yyyy") + "' in field '" + fieldItem.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("frwspage", reader, "Suspect date '" + fieldValue2.ToString("dd/MM/yyyy") + "' in field '" + fieldItem.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                }
                            }
                            // Access to successful records are only OK, otherwise it should never be blank
                            Boolean bRecordFailedMigration = fieldNames.Contains("state") && reader["state"].ToString() == "2";
                            // Empty Checks
                            foreach (KeyValuePair<int, string> fieldItem in validationFields)
                            {
                                // Columns whose read already failed for this row are skipped, so
                                // one bad value is not reported a second time as empty or out of
                                // range.
                                if (!invalidFields.Contains(fieldItem.Value))
                                {
                                    // Each case re-checks its own rule type, so a disabled rule
                                    // turns its case into a no-op while the loop still visits the
                                    // column.
                                    switch (fieldItem.Value)
                                    {
                                        case "id":
                                            // For id, empty means null or zero, and findings
                                            // become warnings rather than errors when the row's
                                            // state is 2.
                                            if (DoCheckRule(HealthCheckerRuleTypes.EmptyValues))
                                            {
                                                // Because && binds tighter than ||, a null id is
                                                // always flagged, while a zero id is flagged only
                                                // when this is not a pre-migration check.
                                                if (reader.IsDBNull(fieldItem.Key) || reader.GetInt32Safe(fieldItem.Key) == 0 && !IsPreMigrationHealthCheck)
                                                {
                                                    if (bRecordFailedMigration)
                                                        HealthCheckerFeedback.LogTableWarning("frwspage", reader, "Field 'frwspage.id' value is empty but should have a value", "id", "Id", bFirstRow);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("frwspage", reader, "Field 'frwspage.id' value is empty but should have a value", "id", "Id", bFirstRow);
                                                    bFirstRow = false;
                                                }
                                            }
                                            break;
                                        case "datecreated":
                                            if (DoCheckRule(HealthCheckerRuleTypes.EmptyValues))
                                            {
                                                // A date counts as empty when it is null or equals
                                                // VariantBlankDate, which this class shares with its
                                                // other table checks.
                                                if (reader.IsDBNull(fieldItem.Key) || reader.GetDateTime(fieldItem.Key) == VariantBlankDate)
                                                {
                                                    if (bRecordFailedMigration)
                                                        HealthCheckerFeedback.LogTableWarning("frwspage", reader, "Field 'frwspage.datecreated' value is empty but should have a value", "id", "Id", bFirstRow);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("frwspage", reader, "Field 'frwspage.datecreated' value is empty but should have a value", "id", "Id", bFirstRow);
                                                    bFirstRow = false;
                                                }
                                            }
                                            break;
                                        case "datemodified":
                                            if (DoCheckRule(HealthCheckerRuleTypes.EmptyValues))
                                            {
                                                // Same test as datecreated: null or VariantBlankDate
                                                // counts as empty, and state 2 downgrades the
                                                // finding to a warning.
                                                if (reader.IsDBNull(fieldItem.Key) || reader.GetDateTime(fieldItem.Key) == VariantBlankDate)
                                                {
                                                    if (bRecordFailedMigration)
                                                        HealthCheckerFeedback.LogTableWarning("frwspage", reader, "Field 'frwspage.datemodified' value is empty but should have a value", "id", "Id", bFirstRow);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("frwspage", reader, "Field 'frwspage.datemodified' value is empty but should have a value", "id", "Id", bFirstRow);
                                                    bFirstRow = false;
                                                }
                                            }
                                            break;
                                        case "state":
                                            if (DoCheckRule(HealthCheckerRuleTypes.EmptyValues))
                                            {
                                                // state is read as a 16-bit value, and zero is
                                                // treated the same as null.
                                                if (reader.IsDBNull(fieldItem.Key) || reader.GetInt16Safe(fieldItem.Key) == 0)
                                                {
                                                    if (bRecordFailedMigration)
                                                        HealthCheckerFeedback.LogTableWarning("frwspage", reader, "Field 'frwspage.state' value is empty but should have a value", "id", "Id", bFirstRow);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("frwspage", reader, "Field 'frwspage.state' value is empty but should have a value", "id", "Id", bFirstRow);
                                                    bFirstRow = false;
                                                }
                                            }
                                            break;
                                        case "wag_bounda":
                                            // wag_bounda must lie between -99 and 999. Zero is
                                            // never range-checked, so it passes both bounds
                                            // regardless of the limits.
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumGreaterThan))
                                            {
                                                if (!reader.IsDBNull(fieldItem.Key))
                                                {
                                                    Decimal fieldValue2 = reader.GetDecimalSafe(fieldItem.Key);
                                                    Decimal minimumValue = (new Decimal(-99));
                                                    // For example, -150 fails here and is logged as
                                                    // below the minimum. A value of -99 itself passes,
                                                    // since the test is strictly less than the bound.
                                                    if (fieldValue2 != Decimal.Zero && reader.FieldValueIsLess(fieldItem.Key, minimumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("frwspage", reader, String.Format("Field 'frwspage.wag_bounda' value '{0}' is less than the allowed minimum value '-99' that should be stored in the database field", fieldValue2), "id", "Id", bFirstRow);
                                                        bFirstRow = false;
                                                    }
                                                }
                                            }
                                            // The maximum check is gated separately from the
                                            // minimum, so either bound can be enabled without the
                                            // other.
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumGreaterThan))
                                            {
                                                if (!reader.IsDBNull(fieldItem.Key))
                                                {
                                                    Decimal fieldValue2 = reader.GetDecimalSafe(fieldItem.Key);
                                                    Decimal maximumValue = (new Decimal(999));
                                                    // For example, 1200 exceeds 999 and is logged, while
                                                    // 999 itself passes because the comparison is
                                                    // strictly greater.
                                                    if (fieldValue2 != Decimal.Zero && reader.FieldValueIsGreater(fieldItem.Key, maximumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("frwspage", reader, String.Format("Field 'frwspage.wag_bounda' value '{0}' is greater than the allowed maximum value '999' that should be stored in the database field", fieldValue2), "id", "Id", bFirstRow);
                                                        bFirstRow = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "wag_years":
                                            // wag_years is bounded to -9 through 99, using the
                                            // same zero-skip and strict comparisons as wag_bounda.
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumGreaterThan))
                                            {
                                                if (!reader.IsDBNull(fieldItem.Key))
                                                {
                                                    Decimal fieldValue2 = reader.GetDecimalSafe(fieldItem.Key);
                                                    Decimal minimumValue = (new Decimal(-9));
                                                    // For example, -10 is reported as below the minimum
                                                    // of -9.
                                                    if (fieldValue2 != Decimal.Zero && reader.FieldValueIsLess(fieldItem.Key, minimumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("frwspage", reader, String.Format("Field 'frwspage.wag_years' value '{0}' is less than the allowed minimum value '-9' that should be stored in the database field", fieldValue2), "id", "Id", bFirstRow);
                                                        bFirstRow = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumGreaterThan))
                                            {
                                                if (!reader.IsDBNull(fieldItem.Key))
                                                {
                                                    Decimal fieldValue2 = reader.GetDecimalSafe(fieldItem.Key);
                                                    Decimal maximumValue = (new Decimal(99));
                                                    // For example, 100 is reported, while 99 is
                                                    // accepted.
                                                    if (fieldValue2 != Decimal.Zero && reader.FieldValueIsGreater(fieldItem.Key, maximumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("frwspage", reader, String.Format("Field 'frwspage.wag_years' value '{0}' is greater than the allowed maximum value '99' that should be stored in the database field", fieldValue2), "id", "Id", bFirstRow);
                                                        bFirstRow = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "wag_months":
                                            // wag_months uses the same -9 to 99 bounds as
                                            // wag_years.
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumGreaterThan))
                                            {
                                                if (!reader.IsDBNull(fieldItem.Key))
                                                {
                                                    Decimal fieldValue2 = reader.GetDecimalSafe(fieldItem.Key);
                                                    Decimal minimumValue = (new Decimal(-9));
                                                    // Zero is skipped, so for example -12 is reported as
                                                    // below -9 but 0 is not checked.
                                                    if (fieldValue2 != Decimal.Zero && reader.FieldValueIsLess(fieldItem.Key, minimumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("frwspage", reader, String.Format("Field 'frwspage.wag_months' value '{0}' is less than the allowed minimum value '-9' that should be stored in the database field", fieldValue2), "id", "Id", bFirstRow);
                                                        bFirstRow = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumGreaterThan))
                                            {
                                                if (!reader.IsDBNull(fieldItem.Key))
                                                {
                                                    Decimal fieldValue2 = reader.GetDecimalSafe(fieldItem.Key);
                                                    Decimal maximumValue = (new Decimal(99));
                                                    // For example, 120 is reported as above the maximum
                                                    // of 99.
                                                    if (fieldValue2 != Decimal.Zero && reader.FieldValueIsGreater(fieldItem.Key, maximumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("frwspage", reader, String.Format("Field 'frwspage.wag_months' value '{0}' is greater than the allowed maximum value '99' that should be stored in the database field", fieldValue2), "id", "Id", bFirstRow);
                                                        bFirstRow = false;
                                                    }
                                                }
                                            }
                                            break;
                                    }
                                }
                            }
                        }
                        // Closed here so the connection is free for the duplicate query below,
                        // which opens its own reader.
                        reader.Close();
                        reader = null;
                    }
                    HealthCheckerFeedback.LogEndTime("DHC.Table.frwspage,Summary,Invalid values");
                }
                // Dupicate Records Check
                if (DoCheckRule(HealthCheckerRuleTypes.DuplicateRecords))
                {
                    HealthCheckerFeedback.LogStartTime("DHC.Table.frwspage,Summary,Duplicates");
                    // Cancellation and pre-migration runs both skip the query, but the start and
                    // end timing calls around it are still logged.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck)
                    {
                        if (fieldNames.Contains("id"))
                        {
                            HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                            // Returns one row per id value that appears more than once, so each
                            // repeated id is reported once however many copies exist.
                            SqlDataReader reader = Database.GetDataReader("SELECT [id], count(*) FROM [frwspage] GROUP BY [id] HAVING count(*) > 1", "frwspage");
                            if (reader != null)
                            {
                                int recordCounter = 0;
                                while (reader.Read())
                                {
                                    // The last argument is true only for the first duplicate
                                    // logged, and again after each reset below.
                                    HealthCheckerFeedback.LogTableError("frwspage", reader, "Duplicate values '" + reader.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", recordCounter == 0);
                                    recordCounter++;
                                    // Resetting at 100000 makes the 100001st duplicate start a new
                                    // group, since recordCounter is back at zero when it is
                                    // logged.
                                    if (recordCounter == 100000)
                                        recordCounter = 0;
                                }
                                reader.Close();
                                reader = null;
                            }
                        }
                    }
                    HealthCheckerFeedback.LogEndTime("DHC.Table.frwspage,Summary,Duplicates");
                }
            }
            // Closes the phase opened by LogPhaseStart; it runs on every path, including when the
            // table does not exist.
            HealthCheckerFeedback.LogPhaseEnd();
        }
    }
}
