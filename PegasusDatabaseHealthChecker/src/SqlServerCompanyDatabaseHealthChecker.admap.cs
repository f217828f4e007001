/*
 * Checks the admap table of a SQL Server company database and reports bad data through
 * HealthCheckerFeedback as table errors and warnings. ValidateTable_admap first builds lists of
 * the columns that exist and the rules that are switched on. It then streams every row once with a
 * SqlDataReader, testing whether values can be read, very old dates, required values and numeric
 * ranges. A second query groups rows by id to report duplicate ids, unless the run is a
 * pre-migration check. All of this sits between LogPhaseStart and LogPhaseEnd, and each scan is
 * wrapped in a LogStartTime/LogEndTime pair keyed by the same summary string.
 */
#region

using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Data.SqlClient;
using System.Linq;
using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;

#endregion

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    internal partial class SqlServerCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        #region Table Checks

        /// <summary>
        /// Runs the admap checks in a fixed order: column discovery, then the single row scan, then
        /// the duplicate query. Nothing is returned, and every finding goes to
        /// HealthCheckerFeedback. The firstLogEntry flag handed to the log calls starts true and is
        /// cleared after a logged entry uses it.
        /// </summary>
        private void ValidateTable_admap()
        {
            // Opens the phase for this table. The matching LogPhaseEnd at the end of the method
            // runs even when the table is missing, so the phase is always closed.
            HealthCheckerFeedback.LogPhaseStart("Table admap", "admap", "ECB Data Mapping");

            // A missing table is not reported here. The method goes straight to closing the phase.
            if (Database.DoesTableExist("admap"))
            {
                // Every later check first tests whether its column is in this list, so a column
                // absent from this company's schema is skipped instead of making the reader throw.
                // The array position of each name is also reused below as a reader ordinal.
                string[] fieldNames = Database.GetAllFieldNames("admap");

                // Fields in this list are read as text once per row, only to see whether the
                // provider can convert them. A read that throws is logged. The rule flag is the
                // same for every field, so with ValidValueRule off this list stays empty.
                var validValueFields = new List<string>();
                // Each field is added only when its column exists, so a table without ad_version
                // simply has one fewer field tested.
                if (DoCheckRule(HealthCheckerRuleTypes.ValidValueRule) && fieldNames.Contains("id"))
                    validValueFields.Add("id");
                if (DoCheckRule(HealthCheckerRuleTypes.ValidValueRule) && fieldNames.Contains("ad_parm"))
                    validValueFields.Add("ad_parm");
                if (DoCheckRule(HealthCheckerRuleTypes.ValidValueRule) && fieldNames.Contains("ad_part"))
                    validValueFields.Add("ad_part");
                if (DoCheckRule(HealthCheckerRuleTypes.ValidValueRule) && fieldNames.Contains("ad_size"))
                    validValueFields.Add("ad_size");
                if (DoCheckRule(HealthCheckerRuleTypes.ValidValueRule) && fieldNames.Contains("ad_dps"))
                    validValueFields.Add("ad_dps");
                if (DoCheckRule(HealthCheckerRuleTypes.ValidValueRule) && fieldNames.Contains("ad_padding"))
                    validValueFields.Add("ad_padding");
                if (DoCheckRule(HealthCheckerRuleTypes.ValidValueRule) && fieldNames.Contains("ad_version"))
                    validValueFields.Add("ad_version");

                // Holds (column ordinal, name) pairs for the age check on the audit dates. The
                // ordinal comes from GetArrayIndex on fieldNames and is passed straight to the
                // reader, which relies on SELECT * returning columns in the same order as
                // GetAllFieldNames.
                var dateCreatedOrModified = new List<KeyValuePair<int, string>>();
                // Only columns that exist are added, so a table with datecreated but no
                // datemodified gets a one-entry list.
                if (DoCheckRule(HealthCheckerRuleTypes.ValidDateRule) && fieldNames.Contains("datecreated"))
                    dateCreatedOrModified.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datecreated"),
                        "datecreated"));
                if (DoCheckRule(HealthCheckerRuleTypes.ValidDateRule) && fieldNames.Contains("datemodified"))
                    dateCreatedOrModified.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datemodified"),
                        "datemodified"));

                // Unlike the two lists above, this one is filled without looking at any rule.
                // Which checks apply to each column is decided per row inside the switch, so
                // turning a rule off removes its check without changing this list.
                var monitoredFields = new List<KeyValuePair<int, string>>();
                if (fieldNames.Contains("id"))
                    monitoredFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("id"), "id"));
                if (fieldNames.Contains("datecreated"))
                    monitoredFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datecreated"), "datecreated"));
                if (fieldNames.Contains("datemodified"))
                    monitoredFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datemodified"), "datemodified"));
                if (fieldNames.Contains("state"))
                    monitoredFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("state"), "state"));
                if (fieldNames.Contains("ad_parm"))
                    monitoredFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("ad_parm"), "ad_parm"));
                if (fieldNames.Contains("ad_part"))
                    monitoredFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("ad_part"), "ad_part"));
                if (fieldNames.Contains("ad_size"))
                    monitoredFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("ad_size"), "ad_size"));
                if (fieldNames.Contains("ad_dps"))
                    monitoredFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("ad_dps"), "ad_dps"));
                if (fieldNames.Contains("ad_padding"))
                    monitoredFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("ad_padding"), "ad_padding"));
                if (fieldNames.Contains("ad_version"))
                    monitoredFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("ad_version"),
                        "ad_version"));

                // Every field in the first two lists is also in monitoredFields. So in practice
                // the scan is skipped only when none of the known admap columns exist.
                if ((validValueFields.Count > 0) || (dateCreatedOrModified.Count > 0) || (monitoredFields.Count > 0))
                {
                    // Shown once before the scan. Later progress messages number the batches.
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");

                    // Starts the timing entry for the invalid-values scan. LogEndTime below uses
                    // the same key string, so the two must be changed together.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.admap,Summary,Invalid values");

                    // A single pass over all rows drives every per-row check. A null reader skips
                    // the scan, but the timing entry is still closed.
                    SqlDataReader reader = Database.GetDataReader("SELECT * FROM [admap]", "admap");
                    if (reader != null)
                    {
                        // batchMessage numbers the progress messages, and iBatchCount counts field
                        // reads since the last one. firstLogEntry starts true and is set false
                        // once a logged entry in this scan has used it.
                        int batchMessage = 0;
                        bool firstLogEntry = true;
                        int iBatchCount = 0;
                        // Holds the text of the last value read. It is declared outside the loops
                        // and overwritten on each read.
                        string fieldVal = string.Empty;
                        // Cancellation is tested before each row. A cancelled run stops after
                        // finishing the current row and still closes the reader.
                        while ((!HealthCheckerFeedback.Result.ProcessCancelled) && reader.Read())
                        {
                            // Collects the names of fields whose read threw an
                            // InvalidOperationException on this row. The monitored-field checks
                            // below skip these fields.
                            var failedInvalidValues = new List<string>();
                            foreach (string fieldName in validValueFields)
                            {
                                try
                                {
                                    // The read itself is the test. Converting the value through
                                    // the indexer and ToString throws when the provider cannot
                                    // produce it, as with a decimal too large for the field.
                                    fieldVal = reader[fieldName].ToString();
                                }
                                catch (InvalidOperationException ioe)
                                {
                                    // The provider's decimal-overflow message is recognised by its
                                    // prefix and replaced with a plainer explanation. Any other
                                    // InvalidOperationException is logged with its own message.
                                    if (ioe.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("admap", reader,
                                            "Cannot read value from 'admap." + fieldName + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.",
                                            "id", "Id", firstLogEntry);
                                    else
                                        HealthCheckerFeedback.LogTableError("admap", reader,
                                            "Cannot read value from 'admap." + fieldName + "'. Reason: " + ioe.Message + ".", "id", "Id",
                                            firstLogEntry);
                                    // Only this exception type marks the field as failed, which
                                    // keeps it out of the range and required-value checks for this
                                    // row.
                                    failedInvalidValues.Add(fieldName);
                                    firstLogEntry = false;
                                }
                                catch (Exception exc)
                                {
                                    // Other exceptions are logged with their own message, and
                                    // scanning carries on with the next field.
                                    HealthCheckerFeedback.LogTableError("admap", reader,
                                        "Cannot read value from 'admap." + fieldName + "'. Reason: " + exc.Message + ".", "id", "Id",
                                        firstLogEntry);
                                    firstLogEntry = false;
                                }
                                // The counter advances once per field read, not once per row. With
                                // all seven valid-value fields present, a progress message appears
                                // during row 14,286 (100,000 / 7 rounded up) and every 100,000
                                // reads after that.
                                iBatchCount++;
                                if (iBatchCount == 100000)
                                {
                                    batchMessage++;
                                    // For example, after the second 100,000 field reads the
                                    // message reads 'Checking for invalid values batch 2'.
                                    HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", batchMessage));
                                    // Resetting keeps the count between 0 and 99,999, so
                                    // batchMessage alone records how many batches have passed.
                                    iBatchCount = 0;
                                }
                            }

                            // Dates before 1899 are suspect, and dates before 1753 are errors. For
                            // example, 12/06/1700 is logged as an error, 03/03/1850 as a warning,
                            // and 01/01/1900 passes.
                            foreach (KeyValuePair<int, string> fieldPair in dateCreatedOrModified)
                            {
                                // IsDBNull guards GetDateTime so a null is never read as a date.
                                // Null audit dates are reported instead by the required-value
                                // checks in the switch.
                                if (!reader.IsDBNull(fieldPair.Key) && reader.GetDateTime(fieldPair.Key).Year < 1899)
                                {
                                    // Dates are formatted as dd/MM/yyyy in the messages, so 5
                                    // March 1850 appears as 05/03/1850.
                                    DateTime fieldDate = reader.GetDateTime(fieldPair.Key);
                                    // These date entries always pass true as the first-entry flag
                                    // and leave firstLogEntry unchanged.
                                    if (fieldDate.Year < 1753)
                                        HealthCheckerFeedback.LogTableError("admap", reader,
                                            "Invalid date '" + fieldDate.ToString("dd/MM/yyyy") + "' in field '" + fieldPair.Value +
                                            "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("admap", reader, "Suspect date '" + fieldDate.ToString("dd/MM/yyyy") + "' in field '" + fieldPair.Value + "'. Very old date encountered.",
                                            "id", "Unique ID", true);
                                }
                            }

                            // A row whose state reads as 2 has its required-value findings logged
                            // as warnings instead of errors. A null state becomes an empty string
                            // through DBNull.ToString, so it does not set deletedRecord. Without a
                            // state column, deletedRecord is false.
                            bool deletedRecord = fieldNames.Contains("state") && (reader["state"].ToString() == "2");
                            foreach (KeyValuePair<int, string> fieldPair in monitoredFields)
                            {
                                // Fields that failed the readability test on this row are skipped,
                                // so a value already reported as unreadable is not read again
                                // through the typed getters.
                                if (!failedInvalidValues.Contains(fieldPair.Value))
                                {
                                    switch (fieldPair.Value)
                                    {
                                        case "id":
                                            // The required-value checks for id, datecreated,
                                            // datemodified and state share one pattern. "Empty"
                                            // means null or a zero-like value, and deletedRecord
                                            // chooses a warning over an error.
                                            if (DoCheckRule(HealthCheckerRuleTypes.RequiredValueRule))
                                            {
                                                // Zero counts as empty only on a normal run. A
                                                // pre-migration check reports only a null id. For
                                                // example, id 0 on a normal run logs an error, or a
                                                // warning when state is 2.
                                                if (reader.IsDBNull(fieldPair.Key) || (reader.GetInt32Safe(fieldPair.Key) == 0 && !IsPreMigrationHealthCheck))
                                                {
                                                    // State 2 downgrades the finding to a warning. Every
                                                    // other state, including a null one, keeps it as an
                                                    // error.
                                                    if (deletedRecord)
                                                        HealthCheckerFeedback.LogTableWarning("admap", reader, "Field 'admap.id' value is empty but should have a value", "id", "Id", firstLogEntry);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("admap", reader, "Field 'admap.id' value is empty but should have a value", "id", "Id", firstLogEntry);

                                                    // Cleared after the logged entry so later calls in
                                                    // the scan pass false.
                                                    firstLogEntry = false;
                                                }
                                            }
                                            break;
                                        case "datecreated":
                                            if (DoCheckRule(HealthCheckerRuleTypes.RequiredValueRule))
                                            {
                                                // A date equal to VariantBlankDate counts as empty,
                                                // just as a null does.
                                                if (reader.IsDBNull(fieldPair.Key) || reader.GetDateTime(fieldPair.Key) == VariantBlankDate)
                                                {
                                                    if (deletedRecord)
                                                        HealthCheckerFeedback.LogTableWarning("admap", reader, "Field 'admap.datecreated' value is empty but should have a value", "id", "Id", firstLogEntry);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("admap", reader, "Field 'admap.datecreated' value is empty but should have a value", "id", "Id", firstLogEntry);

                                                    firstLogEntry = false;
                                                }
                                            }
                                            break;
                                        case "datemodified":
                                            if (DoCheckRule(HealthCheckerRuleTypes.RequiredValueRule))
                                            {
                                                if (reader.IsDBNull(fieldPair.Key) || reader.GetDateTime(fieldPair.Key) == VariantBlankDate)
                                                {
                                                    if (deletedRecord)
                                                        HealthCheckerFeedback.LogTableWarning("admap", reader, "Field 'admap.datemodified' value is empty but should have a value", "id", "Id", firstLogEntry);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("admap", reader, "Field 'admap.datemodified' value is empty but should have a value", "id", "Id", firstLogEntry);

                                                    firstLogEntry = false;
                                                }
                                            }
                                            break;
                                        case "state":
                                            if (DoCheckRule(HealthCheckerRuleTypes.RequiredValueRule))
                                            {
                                                // Both null and 0 count as empty, so a row with
                                                // state 0 is flagged here.
                                                if (reader.IsDBNull(fieldPair.Key) || reader.GetInt16Safe(fieldPair.Key) == 0)
                                                {
                                                    if (deletedRecord)
                                                        HealthCheckerFeedback.LogTableWarning("admap", reader, "Field 'admap.state' value is empty but should have a value", "id", "Id", firstLogEntry);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("admap", reader, "Field 'admap.state' value is empty but should have a value", "id", "Id", firstLogEntry);

                                                    firstLogEntry = false;
                                                }
                                            }
                                            break;
                                        case "ad_parm":
                                            // Each numeric column gets a lower bound under
                                            // NegativeValueRule and an upper bound under
                                            // OutOfBoundsValueRule, tested only for a non-null,
                                            // non-zero value. For ad_parm the range is -99 to 999:
                                            // -150 logs a less-than error, 1000 logs a
                                            // greater-than error, and 0 and 500 pass.
                                            if (DoCheckRule(HealthCheckerRuleTypes.NegativeValueRule))
                                            {
                                                if (!reader.IsDBNull(fieldPair.Key))
                                                {
                                                    // GetDecimalSafe supplies the value for the zero
                                                    // test and the message. A value of 0 skips the bound
                                                    // check whatever the bound is.
                                                    decimal fieldValue = reader.GetDecimalSafe(fieldPair.Key);
                                                    decimal minimumValue = -99;

                                                    // The comparison itself is done by FieldValueIsLess
                                                    // on the reader column. fieldValue only decides the
                                                    // zero test and fills the message text.
                                                    if (fieldValue != 0 && reader.FieldValueIsLess(fieldPair.Key, minimumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("admap", reader,
                                                            $"Field 'admap.ad_parm' value '{fieldValue}' is less than the allowed minimum value '{minimumValue}' that should be stored in the database field",
                                                            "id", "Id", firstLogEntry);
                                                        firstLogEntry = false;
                                                    }
                                                }
                                            }
                                            // The upper bound is tested in its own block,
                                            // separately from the lower one. With both rules on,
                                            // the column is read in each block, but a single value
                                            // can fail only one of the two bounds.
                                            if (DoCheckRule(HealthCheckerRuleTypes.OutOfBoundsValueRule))
                                            {
                                                if (!reader.IsDBNull(fieldPair.Key))
                                                {
                                                    decimal fieldValue = reader.GetDecimalSafe(fieldPair.Key);
                                                    // Upper bound for ad_parm. Any non-zero value above
                                                    // it is an error.
                                                    decimal maximumValue = 999;

                                                    if (fieldValue != 0 && reader.FieldValueIsGreater(fieldPair.Key, maximumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("admap", reader,
                                                            $"Field 'admap.ad_parm' value '{fieldValue}' is greater than the allowed maximum value '{maximumValue}' that should be stored in the database field",
                                                            "id", "Id", firstLogEntry);
                                                        firstLogEntry = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "ad_part":
                                            if (DoCheckRule(HealthCheckerRuleTypes.NegativeValueRule))
                                            {
                                                if (!reader.IsDBNull(fieldPair.Key))
                                                {
                                                    decimal fieldValue = reader.GetDecimalSafe(fieldPair.Key);
                                                    // ad_part uses the same -99 to 999 range as ad_parm.
                                                    decimal minimumValue = -99;

                                                    if (fieldValue != 0 && reader.FieldValueIsLess(fieldPair.Key, minimumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("admap", reader,
                                                            $"Field 'admap.ad_part' value '{fieldValue}' is less than the allowed minimum value '{minimumValue}' that should be stored in the database field",
                                                            "id", "Id", firstLogEntry);
                                                        firstLogEntry = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.OutOfBoundsValueRule))
                                            {
                                                if (!reader.IsDBNull(fieldPair.Key))
                                                {
                                                    decimal fieldValue = reader.GetDecimalSafe(fieldPair.Key);
                                                    decimal maximumValue = 999;

                                                    if (fieldValue != 0 && reader.FieldValueIsGreater(fieldPair.Key, maximumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("admap", reader,
                                                            $"Field 'admap.ad_part' value '{fieldValue}' is greater than the allowed maximum value '{maximumValue}' that should be stored in the database field",
                                                            "id", "Id", firstLogEntry);
                                                        firstLogEntry = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "ad_size":
                                            if (DoCheckRule(HealthCheckerRuleTypes.NegativeValueRule))
                                            {
                                                if (!reader.IsDBNull(fieldPair.Key))
                                                {
                                                    decimal fieldValue = reader.GetDecimalSafe(fieldPair.Key);
                                                    // ad_size has a wider range, -999 to 9999. So -1000
                                                    // and 10000 are reported, while -500 is not.
                                                    decimal minimumValue = -999;

                                                    if (fieldValue != 0 && reader.FieldValueIsLess(fieldPair.Key, minimumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("admap", reader,
                                                            $"Field 'admap.ad_size' value '{fieldValue}' is less than the allowed minimum value '{minimumValue}' that should be stored in the database field",
                                                            "id", "Id", firstLogEntry);
                                                        firstLogEntry = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.OutOfBoundsValueRule))
                                            {
                                                if (!reader.IsDBNull(fieldPair.Key))
                                                {
                                                    decimal fieldValue = reader.GetDecimalSafe(fieldPair.Key);
                                                    // Upper bound for ad_size.
                                                    decimal maximumValue = 9999;

                                                    if (fieldValue != 0 && reader.FieldValueIsGreater(fieldPair.Key, maximumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("admap", reader,
                                                            $"Field 'admap.ad_size' value '{fieldValue}' is greater than the allowed maximum value '{maximumValue}' that should be stored in the database field",
                                                            "id", "Id", firstLogEntry);
                                                        firstLogEntry = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "ad_dps":
                                            if (DoCheckRule(HealthCheckerRuleTypes.NegativeValueRule))
                                            {
                                                if (!reader.IsDBNull(fieldPair.Key))
                                                {
                                                    decimal fieldValue = reader.GetDecimalSafe(fieldPair.Key);
                                                    // With a minimum of 0, the zero test changes nothing
                                                    // here. Any negative ad_dps, such as -1, is an
                                                    // error, and values above 9, such as 10, fail the
                                                    // upper bound.
                                                    decimal minimumValue = 0;

                                                    if (fieldValue != 0 && reader.FieldValueIsLess(fieldPair.Key, minimumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("admap", reader,
                                                            $"Field 'admap.ad_dps' value '{fieldValue}' is less than the allowed minimum value '{minimumValue}' that should be stored in the database field",
                                                            "id", "Id", firstLogEntry);
                                                        firstLogEntry = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.OutOfBoundsValueRule))
                                            {
                                                if (!reader.IsDBNull(fieldPair.Key))
                                                {
                                                    decimal fieldValue = reader.GetDecimalSafe(fieldPair.Key);
                                                    decimal maximumValue = 9;

                                                    if (fieldValue != 0 && reader.FieldValueIsGreater(fieldPair.Key, maximumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("admap", reader,
                                                            $"Field 'admap.ad_dps' value '{fieldValue}' is greater than the allowed maximum value '{maximumValue}' that should be stored in the database field",
                                                            "id", "Id", firstLogEntry);
                                                        firstLogEntry = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "ad_padding":
                                            if (DoCheckRule(HealthCheckerRuleTypes.NegativeValueRule))
                                            {
                                                if (!reader.IsDBNull(fieldPair.Key))
                                                {
                                                    decimal fieldValue = reader.GetDecimalSafe(fieldPair.Key);
                                                    // ad_padding is held to 0 to 9, the same as ad_dps.
                                                    decimal minimumValue = 0;

                                                    if (fieldValue != 0 && reader.FieldValueIsLess(fieldPair.Key, minimumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("admap", reader,
                                                            $"Field 'admap.ad_padding' value '{fieldValue}' is less than the allowed minimum value '{minimumValue}' that should be stored in the database field",
                                                            "id", "Id", firstLogEntry);
                                                        firstLogEntry = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.OutOfBoundsValueRule))
                                            {
                                                if (!reader.IsDBNull(fieldPair.Key))
                                                {
                                                    decimal fieldValue = reader.GetDecimalSafe(fieldPair.Key);
                                                    decimal maximumValue = 9;

                                                    if (fieldValue != 0 && reader.FieldValueIsGreater(fieldPair.Key, maximumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("admap", reader,
                                                            $"Field 'admap.ad_padding' value '{fieldValue}' is greater than the allowed maximum value '{maximumValue}' that should be stored in the database field",
                                                            "id", "Id", firstLogEntry);
                                                        firstLogEntry = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "ad_version":
                                            if (DoCheckRule(HealthCheckerRuleTypes.NegativeValueRule))
                                            {
                                                if (!reader.IsDBNull(fieldPair.Key))
                                                {         
                                                    decimal fieldValue = reader.GetDecimalSafe(fieldPair.Key);
                                                    // ad_version is also held to 0 to 9. A value of 12
                                                    // is logged by the greater-than check.
                                                    decimal minimumValue = 0;

                                                    if (fieldValue != 0 && reader.FieldValueIsLess(fieldPair.Key, minimumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("admap", reader,
                                                            $"Field 'admap.ad_version' value '{fieldValue}' is less than the allowed minimum value '{minimumValue}' that should be stored in the database field",
                                                            "id", "Id", firstLogEntry);
                                                        firstLogEntry = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.OutOfBoundsValueRule))
                                            {
                                                if (!reader.IsDBNull(fieldPair.Key))
                                                {
                                                    decimal fieldValue = reader.GetDecimalSafe(fieldPair.Key);
                                                    decimal maximumValue = 9;

                                                    if (fieldValue != 0 && reader.FieldValueIsGreater(fieldPair.Key, maximumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("admap", reader,
                                                            $"Field 'admap.ad_version' value '{fieldValue}' is greater than the allowed maximum value '{maximumValue}' that should be stored in the database field",
                                                            "id", "Id", firstLogEntry);
                                                        firstLogEntry = false;
                                                    }
                                                }
                                            }
                                            break;
                                    }
                                }
                            }
                        }

                        // Closed here, before the duplicate query opens its own reader, so the two
                        // readers are never open at the same time.
                        reader.Close();
                        reader = null;
                    }

                    // Ends the timing entry started above, whether or not the reader opened and
                    // whether or not the run was cancelled.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.admap,Summary,Invalid values");
                }

                // The duplicate check is a separate aggregate query, so it does not depend on the
                // row scan above having run.
                if (DoCheckRule(HealthCheckerRuleTypes.DuplicateValueRule))
                {
                    HealthCheckerFeedback.LogStartTime("DHC.Table.admap,Summary,Duplicates");

                    // A run cancelled during the row scan skips this query but still records both
                    // halves of the timing pair.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled)
                    {
                        // Pre-migration checks skip duplicate ids entirely, matching the relaxed
                        // zero-id rule in the row scan.
                        if (!IsPreMigrationHealthCheck)
                        {
                            if (fieldNames.Contains("id"))
                            {
                                HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

                                // Each returned row is one id value that occurs more than once,
                                // with its count. An id that appears three times produces one row
                                // and one error, not three.
                                SqlDataReader Reader = Database.GetDataReader("SELECT [id], count(*) FROM [admap] GROUP BY [id] HAVING count(*) > 1", "admap");
                                if (Reader != null)
                                {
                                    // Counts duplicate rows since the last wrap, to decide which
                                    // log entry gets the first-entry flag.
                                    int iReadCount = 0;
                                    while (Reader.Read())
                                    {
                                        // The first-entry flag is true for the first duplicate and
                                        // again every 100,000 rows, because iReadCount wraps back
                                        // to 0. For example, rows 1 and 100,001 both pass true.
                                        HealthCheckerFeedback.LogTableError("admap", Reader, "Duplicate values '" + Reader.GetExpression("id") + "' found in 'id'. This should be unique.",
                                            "id", "Id", iReadCount == 0);
                                        iReadCount++;
                                        if (iReadCount == 100000)
                                            iReadCount = 0;
                                    }
                                    // The duplicates reader is closed before the timing entry
                                    // ends.
                                    Reader.Close();
                                    Reader = null;
                                }
                            }
                        }
                    }

                    // Paired with the LogStartTime above, and skipped together with it when
                    // DuplicateValueRule is off.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.admap,Summary,Duplicates");
                }
            }

            // Reached on every path, including a missing table or a cancelled run, so each
            // LogPhaseStart has its LogPhaseEnd.
            HealthCheckerFeedback.LogPhaseEnd();
        }

        #endregion
    }
}
