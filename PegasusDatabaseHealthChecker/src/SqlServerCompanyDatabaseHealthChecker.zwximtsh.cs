/*
 * Checks the zwximtsh table of a company database for bad data and reports each finding through
 * HealthCheckerFeedback, as one part of the partial SqlServerCompanyDatabaseHealthChecker class.
 * ValidateTable_zwximtsh reads the table's column names and builds lists of columns to test, based
 * on which columns exist and which rule types DoCheckRule enables. A single scan of the whole
 * table then logs unreadable values, very old dates, empty key fields and out-of-range zs_hours
 * values. Separate queries then look for duplicate id values and for rows whose zs_eeid matches no
 * id in zwximtse, each stage wrapped in start and end timing calls.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.ComponentModel.Composition;
using System.Data.SqlClient;
using System.Linq;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    internal partial class SqlServerCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        /// <summary>
        /// Runs every enabled check on zwximtsh in a fixed order: invalid values, then duplicates,
        /// then orphans. LogPhaseStart here and LogPhaseEnd at the bottom always run as a pair,
        /// including when the table does not exist.
        /// </summary>
        private void ValidateTable_zwximtsh()
        {
            // Checker logic for table zwximtsh
            HealthCheckerFeedback.LogPhaseStart("Table zwximtsh", "zwximtsh", "Tsheet Paymnt/Deduct");

            // When the table is missing, no check runs and only the phase start and end are
            // logged.
            if (Database.DoesTableExist("zwximtsh"))
            {
                // These names serve two purposes: presence checks, so that missing columns are
                // skipped, and GetArrayIndex positions. The positions are later used as column
                // ordinals on the SELECT * reader, so this list must be in the same order as the
                // table's columns.
                string[] tableStructure = Database.GetAllFieldNames("zwximtsh");

                // set up sets for table checks
                List<string> invalidDBNulls = new List<string>();
                // Only the listed columns are read as text during the scan, so a value the
                // provider cannot convert is caught and reported.
                if (DoCheckRule(HealthCheckerRuleTypes.INVALID_DATABASE_NULLS))
                {
                    if (tableStructure.Contains("id"))
                        invalidDBNulls.Add("id");
                    if (tableStructure.Contains("zs_eeid"))
                        invalidDBNulls.Add("zs_eeid");
                    if (tableStructure.Contains("zs_hours"))
                        invalidDBNulls.Add("zs_hours");
                }

                // Each entry pairs a column ordinal with its name, so the scan can call IsDBNull
                // and GetDateTime by position without looking up the name on every row.
                List<KeyValuePair<int, string>> suspectDateFields = new List<KeyValuePair<int, string>>();
                if (DoCheckRule(HealthCheckerRuleTypes.SUSPECT_OLD_DATES))
                {
                    if (tableStructure.Contains("datecreated"))
                        suspectDateFields.Add(new KeyValuePair<int, string>(tableStructure.GetArrayIndex("datecreated"), "datecreated"));
                    if (tableStructure.Contains("datemodified"))
                        suspectDateFields.Add(new KeyValuePair<int, string>(tableStructure.GetArrayIndex("datemodified"), "datemodified"));
                }

                // This list is filled whatever rules are set; INVALID_VALUES, MINIMUM_VALUES and
                // MAXIMUM_VALUES are tested per row inside the switch below. As a result, the full
                // scan runs whenever any of these columns exists, even if those rules are off.
                List<KeyValuePair<int, string>> invalidValueFields = new List<KeyValuePair<int, string>>();
                if (tableStructure.Contains("id")) invalidValueFields.Add(new KeyValuePair<int, string>(tableStructure.GetArrayIndex("id"), "id"));
                if (tableStructure.Contains("datecreated")) invalidValueFields.Add(new KeyValuePair<int, string>(tableStructure.GetArrayIndex("datecreated"), "datecreated"));
                if (tableStructure.Contains("datemodified")) invalidValueFields.Add(new KeyValuePair<int, string>(tableStructure.GetArrayIndex("datemodified"), "datemodified"));
                if (tableStructure.Contains("state")) invalidValueFields.Add(new KeyValuePair<int, string>(tableStructure.GetArrayIndex("state"), "state"));
                if (tableStructure.Contains("zs_hours")) invalidValueFields.Add(new KeyValuePair<int, string>(tableStructure.GetArrayIndex("zs_hours"), "zs_hours"));

                // check values if any rule flags are set
                if (invalidDBNulls.Count > 0 ||
                    suspectDateFields.Count > 0 ||
                    invalidValueFields.Count > 0)
                {
                    // Ask the reader to output the whole table into a data reader
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    // The timing key passed to LogStartTime must match the one passed to
                    // LogEndTime after the scan, so the two calls pair up.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.zwximtsh,Summary,Invalid values");
                    // When the reader comes back null, the scan is skipped, but the end time is
                    // still logged.
                    SqlDataReader reader = Database.GetDataReader("SELECT * FROM [zwximtsh]", "zwximtsh");
                    if (reader != null)
                    {
                        // records and batch only drive the progress messages; firstError starts
                        // true and is cleared after the first logged error or warning from the
                        // value checks.
                        int records = 0, batch = 0;
                        bool firstError = true;
                        string value = string.Empty;

                        // Process whole table
                        while ((!HealthCheckerFeedback.Result.ProcessCancelled) && reader.Read())
                        {
                            // Holds the columns that already failed to read on this row, so the
                            // value checks below do not read them a second time.
                            List<string> fieldsProcessed = new List<string>();

                            // Check DB Null fields
                            foreach (string fieldName in invalidDBNulls)
                            {
                                // Calling ToString on a null database value gives an empty string
                                // rather than an exception, so only values that cannot be
                                // converted reach the catch blocks.
                                try
                                {
                                    value = reader[fieldName].ToString();
                                }
                                catch (InvalidOperationException ex)
                                {
                                    // A decimal too large for the provider to convert is
                                    // recognised by the start of the exception message and given a
                                    // clearer explanation.
                                    if (ex.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("zwximtsh", reader, "Cannot read value from 'zwximtsh." + fieldName + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Unique ID", firstError);
                                    else
                                        HealthCheckerFeedback.LogTableError("zwximtsh", reader, "Cannot read value from 'zwximtsh." + fieldName + "'. Reason: " + ex.Message + ".", "id", "Unique ID", firstError);
                                    // Only this InvalidOperationException path marks the column as
                                    // processed; a column that fails with any other exception is
                                    // still checked again in the value loop.
                                    fieldsProcessed.Add(fieldName);
                                    firstError = false;
                                }
                                catch (Exception ex)
                                {
                                    HealthCheckerFeedback.LogTableError("zwximtsh", reader, "Cannot read value from 'zwximtsh." + fieldName + "'. Reason: " + ex.Message + ".", "id", "Unique ID", firstError);
                                    firstError = false;
                                }

                                // The counter advances once per column read in this loop, not once
                                // per row. With all three columns present, a batch message appears
                                // about every 33,334 rows; with the null rule off, no batch
                                // message appears at all.
                                records++;
                                if (records == 100000)
                                {
                                    batch++;
                                    HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", batch));
                                    records = 0;
                                }
                            }

                            // Check Date fields
                            foreach (KeyValuePair<int, string> fieldInfo in suspectDateFields)
                            {
                                // Years from 1753 to 1898 give a warning and earlier years give an
                                // error; for example, 1800 is logged as suspect and 1700 as
                                // invalid. These date logs always pass true as the last argument
                                // and leave firstError unchanged.
                                if (!reader.IsDBNull(fieldInfo.Key) &&
                                    reader.GetDateTime(fieldInfo.Key).Year < 1899)
                                {
                                    DateTime date = reader.GetDateTime(fieldInfo.Key);
                                    if (date.Year < 1753)
                                        HealthCheckerFeedback.LogTableError("zwximtsh", reader, "Invalid date '" + date.ToString("dd/MM/yyyy") + "' in field '" + fieldInfo.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("zwximtsh", reader, "Suspect date '" + date.ToString("dd/MM/yyyy") + "' in field '" + fieldInfo.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                }
                            }

                            // The && short-circuit reads the state column only when it exists.
                            // Rows whose state text is "2" have their empty-value findings logged
                            // as warnings rather than errors.
                            bool isReadOnlyRecord = tableStructure.Contains("state") && (reader["state"].ToString() == "2");

                            // Columns that already failed to read on this row are skipped, because
                            // reading them again would throw the same exception.
                            foreach (KeyValuePair<int, string> fieldInfo in invalidValueFields)
                            {
                                // Check for empty values
                                if (!fieldsProcessed.Contains(fieldInfo.Value))
                                {
                                    switch (fieldInfo.Value)
                                    {
                                        case "id":
                                            if (DoCheckRule(HealthCheckerRuleTypes.INVALID_VALUES))
                                            {
                                                // A null id is always flagged. A zero id is flagged
                                                // only when this is not a pre-migration check, so
                                                // zero ids are tolerated before migration.
                                                if (reader.IsDBNull(fieldInfo.Key) || ((reader.GetInt32Safe(fieldInfo.Key) == 0) && (!IsPreMigrationHealthCheck)))
                                                {
                                                    if (isReadOnlyRecord)
                                                        HealthCheckerFeedback.LogTableWarning("zwximtsh", reader, "Field 'zwximtsh.id' value is empty but should have a value", "id", "Unique ID", firstError);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("zwximtsh", reader, "Field 'zwximtsh.id' value is empty but should have a value", "id", "Unique ID", firstError);
                                                    firstError = false;
                                                }
                                            }
                                            break;
                                        case "datecreated":
                                            if (DoCheckRule(HealthCheckerRuleTypes.INVALID_VALUES))
                                            {
                                                // A date equal to VariantBlankDate counts as empty,
                                                // the same as a database null.
                                                if (reader.IsDBNull(fieldInfo.Key) || (reader.GetDateTime(fieldInfo.Key) == VariantBlankDate))
                                                {
                                                    if (isReadOnlyRecord)
                                                        HealthCheckerFeedback.LogTableWarning("zwximtsh", reader, "Field 'zwximtsh.datecreated' value is empty but should have a value", "id", "Unique ID", firstError);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("zwximtsh", reader, "Field 'zwximtsh.datecreated' value is empty but should have a value", "id", "Unique ID", firstError);
                                                    firstError = false;
                                                }
                                            }
                                            break;
                                        case "datemodified":
                                            if (DoCheckRule(HealthCheckerRuleTypes.INVALID_VALUES))
                                            {
                                                if (reader.IsDBNull(fieldInfo.Key) || (reader.GetDateTime(fieldInfo.Key) == VariantBlankDate))
                                                {
                                                    if (isReadOnlyRecord)
                                                        HealthCheckerFeedback.LogTableWarning("zwximtsh", reader, "Field 'zwximtsh.datemodified' value is empty but should have a value", "id", "Unique ID", firstError);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("zwximtsh", reader, "Field 'zwximtsh.datemodified' value is empty but should have a value", "id", "Unique ID", firstError);
                                                    firstError = false;
                                                }
                                            }
                                            break;
                                        case "state":
                                            if (DoCheckRule(HealthCheckerRuleTypes.INVALID_VALUES))
                                            {
                                                // A state of null or 0 counts as empty; any other
                                                // value passes, "2" included.
                                                if (reader.IsDBNull(fieldInfo.Key) || (reader.GetInt16Safe(fieldInfo.Key) == 0))
                                                {
                                                    if (isReadOnlyRecord)
                                                        HealthCheckerFeedback.LogTableWarning("zwximtsh", reader, "Field 'zwximtsh.state' value is empty but should have a value", "id", "Unique ID", firstError);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("zwximtsh", reader, "Field 'zwximtsh.state' value is empty but should have a value", "id", "Unique ID", firstError);
                                                    firstError = false;
                                                }
                                            }
                                            break;
                                        case "zs_hours":
                                            // Zero is never checked against either bound. For
                                            // example, -100000 triggers the minimum warning,
                                            // 1000000 triggers the maximum warning, and 500
                                            // passes. The comparison itself is done by
                                            // FieldValueIsLess or FieldValueIsGreater on the
                                            // column; fieldValue is only used in the message.
                                            if (DoCheckRule(HealthCheckerRuleTypes.MINIMUM_VALUES))
                                            {
                                                if (!reader.IsDBNull(fieldInfo.Key))
                                                {
                                                    // Null values are skipped by the test above, so this
                                                    // read and the one in the maximum check run only on
                                                    // non-null zs_hours values.
                                                    decimal fieldValue = reader.GetDecimalSafe(fieldInfo.Key);
                                                    decimal minimumValue = -99999;
                                                    if ((fieldValue != 0) && (reader.FieldValueIsLess(fieldInfo.Key, minimumValue)))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("zwximtsh", reader, string.Format("Field 'zwximtsh.zs_hours' value '{0}' is less than the expected minimum value '-99999' for this field", fieldValue), "id", "Unique ID", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }

                                            // Check for excessively large values
                                            if (DoCheckRule(HealthCheckerRuleTypes.MAXIMUM_VALUES))
                                            {
                                                if (!reader.IsDBNull(fieldInfo.Key))
                                                {
                                                    decimal fieldValue = reader.GetDecimalSafe(fieldInfo.Key);
                                                    decimal maximumValue = 999999;
                                                    if ((fieldValue != 0) && (reader.FieldValueIsGreater(fieldInfo.Key, maximumValue)))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("zwximtsh", reader, string.Format("Field 'zwximtsh.zs_hours' value '{0}' is greater than the expected maximum value '999999' for this field", fieldValue), "id", "Unique ID", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                            break;
                                    }
                                }
                            }
                        }

                        // Close data connection
                        reader.Close();
                        // Closing the reader ends the scan's result set before the duplicate and
                        // orphan stages open their own readers.
                        reader = null;
                    }
                    HealthCheckerFeedback.LogEndTime("DHC.Table.zwximtsh,Summary,Invalid values");
                }

                // The timing pair for this stage is logged whenever the rule is on, even when
                // cancellation, a pre-migration check or a missing id column skips the query.
                if (DoCheckRule(HealthCheckerRuleTypes.DUPLICATE_VALUES))
                {
                    HealthCheckerFeedback.LogStartTime("DHC.Table.zwximtsh,Summary,Duplicates");
                    // Check duplicates on id
                    if ((!HealthCheckerFeedback.Result.ProcessCancelled) &&
                        (!IsPreMigrationHealthCheck) &&
                        tableStructure.Contains("id"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                        // The GROUP BY returns one row per repeated id, not one per duplicated
                        // record, so an id stored three times produces one error.
                        SqlDataReader duplicateReader = Database.GetDataReader("SELECT [id], count(*) FROM [zwximtsh] GROUP BY [id] HAVING count(*) > 1", "zwximtsh");
                        if (duplicateReader != null)
                        {
                            int duplicatesCheckRecords = 0;
                            while (duplicateReader.Read())
                            {
                                // The last argument is true for the first duplicate and again each
                                // time the counter wraps at 100000, so every 100000th row is
                                // flagged the same way as the first.
                                HealthCheckerFeedback.LogTableError("zwximtsh", duplicateReader, "Duplicate values '" + duplicateReader.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Unique ID", (duplicatesCheckRecords == 0));
                                duplicatesCheckRecords++;
                                if (duplicatesCheckRecords == 100000)
                                    duplicatesCheckRecords = 0;
                            }

                            // Close data connection
                            duplicateReader.Close();
                            duplicateReader = null;
                        }
                    }
                    HealthCheckerFeedback.LogEndTime("DHC.Table.zwximtsh,Summary,Duplicates");
                }

                // check for orphans in parent tables
                if (DoCheckRule(HealthCheckerRuleTypes.ORPHANED_RECORDS))
                {
                    // The check needs the foreign key column in this table and an id column in
                    // zwximtse, which is read with GetAllFieldNames below.
                    if ((!HealthCheckerFeedback.Result.ProcessCancelled) &&
                        tableStructure.Contains("zs_eeid"))
                    {
                        HealthCheckerFeedback.LogStartTime("DHC.Table.zwximtsh,zwximtse,Orphans");
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
                        string[] zwximtseStructure = Database.GetAllFieldNames("zwximtse", "zwximtsh");
                        if (zwximtseStructure.Contains("id"))
                        {
                            // The LEFT OUTER JOIN keeps child rows that have no parent, and the
                            // test on parent.[id] is null selects only those. Rows with zs_eeid of
                            // 0 are excluded, so a zero key is never reported as an orphan.
                            SqlDataReader orphansReader = Database.GetDataReader("SELECT child.* FROM [zwximtsh] child LEFT OUTER JOIN [zwximtse] parent on child.[zs_eeid] = parent.[id] where parent.[id] is null and (child.[zs_eeid] <> (0)) ", "zwximtsh");
                            if (orphansReader != null)
                            {
                                int orphanCheckRecords = 0;
                                while (orphansReader.Read())
                                {
                                    // ToKeyDisplayText formats the missing foreign key for the
                                    // message. As in the duplicate stage, the last argument is
                                    // true for the first row and after each wrap at 100000.
                                    HealthCheckerFeedback.LogTableError("zwximtsh", orphansReader, "Referential integrity issue. No matching record can be found in 'zwximtse' for foreign key '" + orphansReader["zs_eeid"].ToKeyDisplayText() + "'", "id", "Unique ID", (orphanCheckRecords == 0));
                                    orphanCheckRecords++;
                                    if (orphanCheckRecords == 100000)
                                        orphanCheckRecords = 0;
                                }

                                // Close data connection
                                orphansReader.Close();
                                orphansReader = null;
                            }
                        }
                        HealthCheckerFeedback.LogEndTime("DHC.Table.zwximtsh,zwximtse,Orphans");
                    }
                    // This summary end time is logged whenever the orphan rule is on, even when
                    // cancellation or a missing zs_eeid column skipped the inner check.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.zwximtsh,Orphans");
                }
            }
            // Ends the phase opened by LogPhaseStart, whether or not the table existed and whether
            // or not the run was cancelled.
            HealthCheckerFeedback.LogPhaseEnd();
        }
    }
}
