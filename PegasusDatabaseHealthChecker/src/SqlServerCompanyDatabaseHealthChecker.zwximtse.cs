/*
 * Checks the zwximtse table of a SQL Server company database for bad data and reports each finding
 * through HealthCheckerFeedback. When the table exists, its column names decide which checks
 * apply. In one pass over every row, required fields are read to catch values the provider cannot
 * convert, date fields are tested for very old years, and a fixed set of columns gets empty-value,
 * range and code checks. Separate queries then look for repeated id values and for rows whose
 * ze_batchid points at no zwximb row. Each check group is gated by DoCheckRule, and the
 * HealthCheckerFeedback.Result.ProcessCancelled flag is tested before each row is read and before
 * the duplicate and orphan queries.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel.Composition;
using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    partial class SqlServerCompanyDatabaseHealthChecker
    {
        /// <summary>
        /// Runs every check for zwximtse between LogPhaseStart and LogPhaseEnd, so the phase is
        /// closed even when the table is absent and nothing else runs.
        /// </summary>
        private void ValidateTable_zwximtse()
        {
            HealthCheckerFeedback.LogPhaseStart("Table zwximtse", "zwximtse", "Tsheet Emp. Details");

            if (Database.DoesTableExist("zwximtse"))
            {
                // Column names drive everything below: a check is only set up for a column the
                // table actually has, so a table missing a column skips that check instead of
                // failing a query.
                string[] fieldNames = Database.GetAllFieldNames("zwximtse", "");

                // Fields whose value is read in full on each row; a read that throws
                // InvalidOperationException marks the field bad for the rest of that row.
                List<string> requiredFields = new List<string>();
                if (DoCheckRule(HealthCheckerRuleTypes.RequiredField) && fieldNames.Contains("id"))
                {
                    requiredFields.Add("id");
                }
                if (DoCheckRule(HealthCheckerRuleTypes.RequiredField) && fieldNames.Contains("ze_batchid"))
                {
                    requiredFields.Add("ze_batchid");
                }
                if (DoCheckRule(HealthCheckerRuleTypes.RequiredField) && fieldNames.Contains("ze_hours"))
                {
                    requiredFields.Add("ze_hours");
                }
                // Each entry pairs the column's index in fieldNames with its name, and that index
                // is used as the reader ordinal for SELECT *, which relies on GetAllFieldNames
                // listing columns in the same order as the query returns them.
                List<KeyValuePair<int, string>> dateFields = new List<KeyValuePair<int, string>>();
                if (DoCheckRule(HealthCheckerRuleTypes.VariantDate) && fieldNames.Contains("datecreated"))
                {
                    dateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datecreated"), "datecreated"));
                }
                if (DoCheckRule(HealthCheckerRuleTypes.VariantDate) && fieldNames.Contains("datemodified"))
                {
                    dateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datemodified"), "datemodified"));
                }
                if (DoCheckRule(HealthCheckerRuleTypes.VariantDate) && fieldNames.Contains("ze_fmdate"))
                {
                    dateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("ze_fmdate"), "ze_fmdate"));
                }
                if (DoCheckRule(HealthCheckerRuleTypes.VariantDate) && fieldNames.Contains("ze_todate"))
                {
                    dateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("ze_todate"), "ze_todate"));
                }
                // Columns with value checks; unlike the two lists above, membership here does not
                // depend on a rule, because each rule is tested per row inside the switch.
                List<KeyValuePair<int, string>> checkFields = new List<KeyValuePair<int, string>>();
                if (fieldNames.Contains("id"))
                {
                    checkFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("id"), "id"));
                }
                if (fieldNames.Contains("datecreated"))
                {
                    checkFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datecreated"), "datecreated"));
                }
                if (fieldNames.Contains("datemodified"))
                {
                    checkFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datemodified"), "datemodified"));
                }
                if (fieldNames.Contains("state"))
                {
                    checkFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("state"), "state"));
                }
                if (fieldNames.Contains("ze_hours"))
                {
                    checkFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("ze_hours"), "ze_hours"));
                }
                if (fieldNames.Contains("ze_status"))
                {
                    checkFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("ze_status"), "ze_status"));
                }
                // The full table scan is made only if at least one of the three lists has an
                // entry.
                if (requiredFields.Count > 0 || dateFields.Count > 0 || checkFields.Count > 0)
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.zwximtse,Summary,Invalid values");
                    // A null reader means no rows are scanned, but the end time below is still
                    // logged so the start and end entries stay paired.
                    SqlDataReader dataReader = Database.GetDataReader("SELECT * FROM [zwximtse]", "zwximtse", "");
                    if (dataReader != null)
                    {
                        // rowCount and batchCount drive the progress messages; isFirstTableRecord
                        // starts true, is handed to most logging calls and is set false once such
                        // a finding has been logged.
                        int rowCount = 0;
                        bool isFirstTableRecord = true;
                        int batchCount = 0;
                        string fieldValue = string.Empty;

                        // Cancellation is tested before each Read, so a cancelled run stops after
                        // the current row and skips the rest of the table.
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && dataReader.Read())
                        {
                            // Rebuilt for every row: holds required fields whose read failed on
                            // this row so the switch below does not read them again.
                            List<string> badFields = new List<string>();
                            foreach (string requiredField in requiredFields)
                            {
                                try
                                {
                                    // reading the value forces reading of the field so that if a number is too big or too much data to load without problems, an exception is raised
                                    fieldValue = dataReader[requiredField].ToString();
                                }
                                catch (System.InvalidOperationException invalidOperationException)
                                {
                                    // The provider's decimal overflow is recognised by the opening
                                    // text of its message and reported as a value too large for
                                    // the field; any other InvalidOperationException is reported
                                    // with its own message.
                                    if (invalidOperationException.Message.StartsWith("The provider could not determine the Decimal value"))
                                    {
                                        HealthCheckerFeedback.LogTableError("zwximtse", dataReader, "Cannot read value from 'zwximtse." + requiredField + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Unique ID", isFirstTableRecord);
                                    }
                                    else
                                    {
                                        HealthCheckerFeedback.LogTableError("zwximtse", dataReader, "Cannot read value from 'zwximtse." + requiredField + "'. Reason: " + invalidOperationException.Message + ".", "id", "Unique ID", isFirstTableRecord);
                                    }
                                    badFields.Add(requiredField);
                                    isFirstTableRecord = false;

                                }
                                catch (Exception exception)
                                {
                                    // Other read failures are logged but the field is not added to
                                    // badFields, so the later checks on this row still read it.
                                    HealthCheckerFeedback.LogTableError("zwximtse", dataReader, "Cannot read value from 'zwximtse." + requiredField + "'. Reason: " + exception.Message + ".", "id", "Unique ID", isFirstTableRecord);
                                    isFirstTableRecord = false;
                                }
                                // The counter advances once per required field read, not once per
                                // row: with all three required fields present it reaches 100000
                                // during row 33334, and with none present no batch messages
                                // appear.
                                rowCount++;
                                if (rowCount == 100000)
                                {
                                    batchCount++;
                                    HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", batchCount));
                                    rowCount = 0;
                                }
                            }
                            foreach (KeyValuePair<int, string> fieldDetail in dateFields)
                            {
                                // Null dates are skipped; years 1753 to 1898 get a warning and
                                // earlier years an error, 1753 being the first year SQL Server's
                                // datetime type holds. For example 1700 is an error, 1850 a
                                // warning and 1899 passes.
                                if (!dataReader.IsDBNull(fieldDetail.Key) && dataReader.GetDateTime(fieldDetail.Key).Year < 1899)
                                {
                                    DateTime readValue = dataReader.GetDateTime(fieldDetail.Key);
                                    if (readValue.Year < 1753)
                                    {
                                        // Date findings pass true as the first-record flag rather
                                        // than the shared isFirstTableRecord, and they do not
                                        // clear it.
                                        HealthCheckerFeedback.LogTableError("zwximtse", dataReader, "Invalid date '" + readValue.ToString("dd/MM/yyyy") + "' in field '" + fieldDetail.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    }
                                    else
                                    {
                                        HealthCheckerFeedback.LogTableWarning("zwximtse", dataReader, "Suspect date '" + readValue.ToString("dd/MM/yyyy") + "' in field '" + fieldDetail.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                    }
                                }
                            }

                            // A row whose state reads as the text "2" is treated as deleted, which
                            // turns the empty-value findings below from errors into warnings;
                            // without a state column no row counts as deleted.
                            bool isTableRecordDeleted = fieldNames.Contains("state") && dataReader["state"].ToString() == "2";

                            foreach (KeyValuePair<int, string> fieldDetail in checkFields)
                            {
                                // Skips a field whose required read failed on this row so the same
                                // failing value is not read a second time.
                                if (!badFields.Contains(fieldDetail.Value))
                                {
                                    switch (fieldDetail.Value)
                                    {
                                        case "id":
                                            // An id that is null or reads as 0 counts as empty.
                                            if (DoCheckRule(HealthCheckerRuleTypes.MandatoryValue) && (dataReader.IsDBNull(fieldDetail.Key) || dataReader.GetInt32Safe(fieldDetail.Key) == 0))
                                            {
                                                if (isTableRecordDeleted)
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("zwximtse", dataReader, "Field 'zwximtse.id' value is empty but should have a value", "id", "Unique ID", isFirstTableRecord);
                                                }
                                                else
                                                {
                                                    HealthCheckerFeedback.LogTableError("zwximtse", dataReader, "Field 'zwximtse.id' value is empty but should have a value", "id", "Unique ID", isFirstTableRecord);
                                                }
                                                isFirstTableRecord = false;
                                            }
                                            break;
                                        case "datecreated":
                                            // A date equal to VariantBlankDate counts as empty,
                                            // the same as a null.
                                            if (DoCheckRule(HealthCheckerRuleTypes.MandatoryValue) && (dataReader.IsDBNull(fieldDetail.Key) || dataReader.GetDateTime(fieldDetail.Key) == VariantBlankDate))
                                            {
                                                if (isTableRecordDeleted)
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("zwximtse", dataReader, "Field 'zwximtse.datecreated' value is empty but should have a value", "id", "Unique ID", isFirstTableRecord);
                                                }
                                                else
                                                {
                                                    HealthCheckerFeedback.LogTableError("zwximtse", dataReader, "Field 'zwximtse.datecreated' value is empty but should have a value", "id", "Unique ID", isFirstTableRecord);
                                                }
                                                isFirstTableRecord = false;
                                            }
                                            break;
                                        case "datemodified":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MandatoryValue) && (dataReader.IsDBNull(fieldDetail.Key) || dataReader.GetDateTime(fieldDetail.Key) == VariantBlankDate))
                                            {
                                                if (isTableRecordDeleted)
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("zwximtse", dataReader, "Field 'zwximtse.datemodified' value is empty but should have a value", "id", "Unique ID", isFirstTableRecord);
                                                }
                                                else
                                                {
                                                    HealthCheckerFeedback.LogTableError("zwximtse", dataReader, "Field 'zwximtse.datemodified' value is empty but should have a value", "id", "Unique ID", isFirstTableRecord);
                                                }
                                                isFirstTableRecord = false;
                                            }
                                            break;
                                        case "state":
                                            // state is read as a 16-bit value; null or 0 counts as
                                            // empty.
                                            if (DoCheckRule(HealthCheckerRuleTypes.MandatoryValue) && (dataReader.IsDBNull(fieldDetail.Key) || dataReader.GetInt16Safe(fieldDetail.Key) == 0))
                                            {
                                                if (isTableRecordDeleted)
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("zwximtse", dataReader, "Field 'zwximtse.state' value is empty but should have a value", "id", "Unique ID", isFirstTableRecord);
                                                }
                                                else
                                                {
                                                    HealthCheckerFeedback.LogTableError("zwximtse", dataReader, "Field 'zwximtse.state' value is empty but should have a value", "id", "Unique ID", isFirstTableRecord);
                                                }
                                                isFirstTableRecord = false;
                                            }
                                            break;
                                        case "ze_hours":
                                            // Null hours are not range checked; the minimum and
                                            // maximum are separate rules, so either can run alone.
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValidMinimum) && (!dataReader.IsDBNull(fieldDetail.Key)))
                                            {
                                                decimal readValue = dataReader.GetDecimalSafe(fieldDetail.Key);
                                                decimal minimumValue = -99999;
                                                // Zero is exempt from the check; a value such as
                                                // -100000 lies below the -99999 bound and is logged
                                                // as a warning.
                                                if (readValue != 0 && dataReader.FieldValueIsLess<decimal>(fieldDetail.Key, minimumValue))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("zwximtse", dataReader, String.Format("Field 'zwximtse.ze_hours' value '{0}' is less than the expected minimum value '-99999' for this field", readValue), "id", "Unique ID", isFirstTableRecord);
                                                    isFirstTableRecord = false;
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValidMaximum) && (!dataReader.IsDBNull(fieldDetail.Key)))
                                            {
                                                decimal readValue = dataReader.GetDecimalSafe(fieldDetail.Key);
                                                decimal maximumValue = 999999;
                                                // Same pattern for the upper bound: a value such as
                                                // 1000000 is above 999999 and is logged as a
                                                // warning.
                                                if (readValue != 0 && dataReader.FieldValueIsGreater<decimal>(fieldDetail.Key, maximumValue))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("zwximtse", dataReader, String.Format("Field 'zwximtse.ze_hours' value '{0}' is greater than the expected maximum value '999999' for this field", readValue), "id", "Unique ID", isFirstTableRecord);
                                                    isFirstTableRecord = false;
                                                }
                                            }
                                            break;
                                        case "ze_status":
                                            if (DoCheckRule(HealthCheckerRuleTypes.KeyedValue) && (!dataReader.IsDBNull(fieldDetail.Key)))
                                            {
                                                string readValue = dataReader.GetStringSafe(fieldDetail.Key);
                                                // Only the exact codes A, F and J pass; the !=
                                                // comparison is ordinal and case-sensitive, so a
                                                // lower-case a would be reported.
                                                if (readValue != "A" &&
                                                    readValue != "F" &&
                                                    readValue != "J")
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("zwximtse", dataReader, "Unrecognized code '" + readValue.ToKeyDisplayText() + "' in field 'zwximtse." + fieldDetail.Value + "'. Recognized codes are 'A, F, J'", "id", "Unique ID", isFirstTableRecord);
                                                    isFirstTableRecord = false;
                                                }
                                            }
                                            break;
                                    }
                                }
                            }
                        }
                        // Closes the reader once the loop ends, whether it ran out of rows or
                        // stopped on cancellation.
                        dataReader.Close();
                        dataReader = null;
                    }
                    HealthCheckerFeedback.LogEndTime("DHC.Table.zwximtse,Summary,Invalid values");
                }

                // The duplicate query groups by id on the server, so each repeated id yields one
                // result row and one error rather than one per copy.
                if (DoCheckRule(HealthCheckerRuleTypes.DuplicateValue))
                {
                    HealthCheckerFeedback.LogStartTime("DHC.Table.zwximtse,Summary,Duplicates");
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && fieldNames.Contains("id"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                        SqlDataReader dataReader = Database.GetDataReader("SELECT [id], count(*) FROM [zwximtse] GROUP BY [id] HAVING count(*) > 1", "zwximtse", "");
                        if (dataReader != null)
                        {
                            int rowCount = 0;
                            while (dataReader.Read())
                            {
                                // rowCount == 0 marks the first result row; because the counter
                                // wraps at 100000, the flag is true again on rows 100001, 200001
                                // and so on.
                                HealthCheckerFeedback.LogTableError("zwximtse", dataReader, "Duplicate values '" + dataReader.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Unique ID", rowCount == 0);
                                rowCount++;
                                if (rowCount == 100000) rowCount = 0;
                            }
                            dataReader.Close();
                            dataReader = null;
                        }
                    }
                    HealthCheckerFeedback.LogEndTime("DHC.Table.zwximtse,Summary,Duplicates");
                }

                // Orphans are rows whose nonzero ze_batchid matches no zwximb.id; a ze_batchid of
                // 0 is taken as having no parent and is never reported.
                if (DoCheckRule(HealthCheckerRuleTypes.OrphanedRecord))
                {
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && fieldNames.Contains("ze_batchid"))
                    {
                        HealthCheckerFeedback.LogStartTime("DHC.Table.zwximtse,zwximb,Orphans");
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
                        // The parent's columns are fetched first so the join is only run when
                        // zwximb has an id column to join on.
                        string[] parentFieldNames = Database.GetAllFieldNames("zwximb", "zwximtse");
                        if (parentFieldNames.Contains("id"))
                        {
                            // Rows with a null ze_batchid are left out as well, because comparing
                            // null with 0 is never true in SQL.
                            SqlDataReader dataReader = Database.GetDataReader("SELECT child.* FROM [zwximtse] child LEFT OUTER JOIN [zwximb] parent on child.[ze_batchid] = parent.[id] where parent.[id] is null and (child.[ze_batchid] <> (0)) ", "zwximtse", "");
                            if (dataReader != null)
                            {
                                int rowCount = 0;
                                while (dataReader.Read())
                                {
                                    HealthCheckerFeedback.LogTableError("zwximtse", dataReader, "Referential integrity issue. No matching record can be found in 'zwximb' for foreign key '" + dataReader["ze_batchid"].ToKeyDisplayText() + "'", "id", "Unique ID", rowCount == 0);
                                    rowCount++;
                                    if (rowCount == 100000) rowCount = 0;
                                }
                                dataReader.Close();
                                dataReader = null;
                            }
                        }
                        HealthCheckerFeedback.LogEndTime("DHC.Table.zwximtse,zwximb,Orphans");
                    }
                    HealthCheckerFeedback.LogEndTime("DHC.Table.zwximtse,Orphans");
                }
            }
            // Closes the phase opened at the top; reached on every path, including when the table
            // does not exist.
            HealthCheckerFeedback.LogPhaseEnd();
        }
    }
}
