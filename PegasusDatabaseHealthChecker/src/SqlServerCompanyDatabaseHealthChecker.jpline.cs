/*
 * Scans the jpline table for data problems and reports each one through HealthCheckerFeedback as
 * an error or warning against the row's id. The check works in three passes that share the column
 * list read from the live schema: one forward read of every row covers unreadable numbers, very
 * old dates, empty required values and out-of-range quantities and rates; a grouped query finds
 * repeated id values; and two outer-join queries find rows whose jr_ccode or jr_profile has no
 * parent in jccode or jphead. Each pass is gated by its DoCheckRule switch, by the column being
 * present and by the cancellation flag. The rule passes are wrapped in start and end timing
 * entries.
 */
#region Using Directives

using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;

using InterfaceRuleTypes = Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes;

#endregion Using Directives

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    internal partial class SqlServerCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        /// <summary>
        /// Table jpline
        ///		Unreadable values
        ///		Old dates
        ///		Empty key values
        ///		Values out of range
        ///		Duplicates
        ///		Orphans
        /// </summary>
        private void ValidateTable_jpline()
        {
            // Start phase
            HealthCheckerFeedback.LogPhaseStart("Table jpline", "jpline", "Framework Details");

            // Only proceed is the table exists
            if (Database.DoesTableExist("jpline"))
            {
                // Get the latest field names from the database
                string[] dbFieldNamesActual = Database.GetAllFieldNames("jpline");



                // Build a list of all the fields whose values must be readable
                // ------------------------------------------------------------
                var fieldNamesWithValidNegativeValues = new List<string>();

                // Each entry needs both the ValidateFieldLengths rule and the column in the live
                // schema, so an absent column is never read. This list feeds only the read-back
                // test in the row loop, not the range checks.
                if (DoCheckRule(InterfaceRuleTypes.ValidateFieldLengths) && dbFieldNamesActual.Contains("id")) fieldNamesWithValidNegativeValues.Add("id");
                if (DoCheckRule(InterfaceRuleTypes.ValidateFieldLengths) && dbFieldNamesActual.Contains("jr_qty")) fieldNamesWithValidNegativeValues.Add("jr_qty");
                if (DoCheckRule(InterfaceRuleTypes.ValidateFieldLengths) && dbFieldNamesActual.Contains("jr_rate")) fieldNamesWithValidNegativeValues.Add("jr_rate");



                // Build a list of datetime field names and indexes
                // ------------------------------------------------
                var dateTimeFieldNamesIndexes = new List<KeyValuePair<int, string>>();

                // The stored index is later used as a reader ordinal for IsDBNull and GetDateTime.
                // It therefore relies on dbFieldNamesActual listing columns in the same order as
                // the SELECT * reader returns them.
                if (DoCheckRule(InterfaceRuleTypes.IdentifyOldDates) && dbFieldNamesActual.Contains("datecreated")) dateTimeFieldNamesIndexes.Add(new KeyValuePair<int, string>(dbFieldNamesActual.GetArrayIndex("datecreated"), "datecreated"));
                if (DoCheckRule(InterfaceRuleTypes.IdentifyOldDates) && dbFieldNamesActual.Contains("datemodified")) dateTimeFieldNamesIndexes.Add(new KeyValuePair<int, string>(dbFieldNamesActual.GetArrayIndex("datemodified"), "datemodified"));
                // sq_crdate and sq_amdate are only checked for old dates. They are not in the key
                // list, so they are never checked for empty values.
                if (DoCheckRule(InterfaceRuleTypes.IdentifyOldDates) && dbFieldNamesActual.Contains("sq_crdate")) dateTimeFieldNamesIndexes.Add(new KeyValuePair<int, string>(dbFieldNamesActual.GetArrayIndex("sq_crdate"), "sq_crdate"));
                if (DoCheckRule(InterfaceRuleTypes.IdentifyOldDates) && dbFieldNamesActual.Contains("sq_amdate")) dateTimeFieldNamesIndexes.Add(new KeyValuePair<int, string>(dbFieldNamesActual.GetArrayIndex("sq_amdate"), "sq_amdate"));



                // Build a list of key field names and indexes
                // -------------------------------------------
                var keyFieldNamesIndexes = new List<KeyValuePair<int, string>>();

                // Unlike the two lists above, these entries have no rule gate here. Each case in
                // the row loop's switch tests its own rule, and the order of adding sets the order
                // of checks and messages within a row.
                if (dbFieldNamesActual.Contains("id")) keyFieldNamesIndexes.Add(new KeyValuePair<int, string>(dbFieldNamesActual.GetArrayIndex("id"), "id"));
                if (dbFieldNamesActual.Contains("datecreated")) keyFieldNamesIndexes.Add(new KeyValuePair<int, string>(dbFieldNamesActual.GetArrayIndex("datecreated"), "datecreated"));
                if (dbFieldNamesActual.Contains("datemodified")) keyFieldNamesIndexes.Add(new KeyValuePair<int, string>(dbFieldNamesActual.GetArrayIndex("datemodified"), "datemodified"));
                // state is checked for an empty value here and is also read directly for the draft
                // test in the row loop.
                if (dbFieldNamesActual.Contains("state")) keyFieldNamesIndexes.Add(new KeyValuePair<int, string>(dbFieldNamesActual.GetArrayIndex("state"), "state"));
                if (dbFieldNamesActual.Contains("jr_qty")) keyFieldNamesIndexes.Add(new KeyValuePair<int, string>(dbFieldNamesActual.GetArrayIndex("jr_qty"), "jr_qty"));
                if (dbFieldNamesActual.Contains("jr_rate")) keyFieldNamesIndexes.Add(new KeyValuePair<int, string>(dbFieldNamesActual.GetArrayIndex("jr_rate"), "jr_rate"));



                // Check
                if (fieldNamesWithValidNegativeValues.Count > 0 || dateTimeFieldNamesIndexes.Count > 0 || keyFieldNamesIndexes.Count > 0)
                {
                    // Start
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    // The matching LogEndTime runs even when the reader below comes back null, so
                    // the timing pair is always closed.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.jpline,Summary,Invalid values");

                    // A single forward-only pass over every column of every row serves all three
                    // checks at once. A null reader skips the scan entirely.
                    SqlDataReader sqlDataReader = Database.GetDataReader(("SELECT * FROM [jpline]"), "jpline");
                    if (sqlDataReader != null)
                    {
                        // recordCount is incremented inside the per-field read test, so it counts
                        // read attempts, not rows. tempValue only receives the read result and is
                        // not used afterwards.
                        int recordCount = 0;
                        // Shared across the whole scan and not reset per row. It stays true until
                        // the first error or warning that uses it is logged, then remains false
                        // for every later row.
                        bool isFirstMessage = true;
                        int batchNumber = 0;
                        string tempValue = string.Empty;

                        // Cancellation is tested before each row, so a cancel takes effect after
                        // the current row finishes, and the reader is still closed below.
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && sqlDataReader.Read())
                        {
                            // Get all the failed columns
                            var failedColumns = new List<string>();

                            // Check for unreadable values
                            // ---------------------------
                            foreach (var fieldName in fieldNamesWithValidNegativeValues)
                            {
                                // Try reading the string value from the database field to
                                // check the value is valid. i.e. check the number length/size
                                try
                                {
                                    // Calling ToString forces the provider to materialise the
                                    // value, so a stored number it cannot convert throws here
                                    // instead of in a later check.
                                    tempValue = sqlDataReader[fieldName].ToString();
                                }
                                catch (InvalidOperationException ioe)
                                {
                                    // Check if this error is that the Decimal value could not be converted/read
                                    // correctly
                                    if (ioe.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("jpline", sqlDataReader, "Cannot read value from 'jpline." + fieldName + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", isFirstMessage);
                                    else
                                        HealthCheckerFeedback.LogTableError("jpline", sqlDataReader, "Cannot read value from 'jpline." + fieldName + "'. Reason: " + ioe.Message + ".", "id", "Id", isFirstMessage);

                                    // Add this field to the list of failed fields
                                    failedColumns.Add(fieldName);

                                    // Ensure we add the key data to the messages
                                    isFirstMessage = false;
                                }
                                catch (Exception ex)
                                {
                                    // Other exceptions are logged, but the field is not added to
                                    // failedColumns, so its empty and range checks still run for
                                    // this row.
                                    HealthCheckerFeedback.LogTableError("jpline", sqlDataReader, "Cannot read value from 'jpline." + fieldName + "'. Reason: " + ex.Message + ".", "id", "Id", isFirstMessage);

                                    // Ensure we add the key data to the messages
                                    isFirstMessage = false;
                                }

                                // Log batches
                                recordCount = recordCount + 1;
                                // With all three fields present the counter rises by three per
                                // row: after 33,333 rows it is 99,999, and the first field of row
                                // 33,334 triggers batch 1. With an empty field list no batch
                                // message is ever logged.
                                if (recordCount == 100000)
                                {
                                    // batchNumber only ever increases during the scan, while
                                    // recordCount restarts from zero after each message.
                                    batchNumber = batchNumber + 1;
                                    HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", batchNumber));
                                    recordCount = 0;
                                }
                            }



                            // Check for invalid datetimes
                            // ---------------------------
                            foreach (KeyValuePair<int, string> keyValue in dateTimeFieldNamesIndexes)
                            {
                                // Check for null values
                                if (!sqlDataReader.IsDBNull(keyValue.Key))
                                {
                                    // Get the dattime
                                    DateTime inc = sqlDataReader.GetDateTime(keyValue.Key);

                                    // Check for old dates prior to 1899... Opera's oldest date is 1899/12/30
                                    if (inc.Year < 1899)
                                    {
                                        // Re-reads the same column, so incTemp equals inc. Below
                                        // 1753 (the lower bound of SQL Server's datetime) is an
                                        // error, and 1753 to 1898 is a warning: for example 1700
                                        // gives an error, 1850 a warning, and 30/12/1899 nothing.
                                        // These messages always pass true and do not clear
                                        // isFirstMessage.
                                        DateTime incTemp = sqlDataReader.GetDateTime(keyValue.Key);

                                        // Log the message
                                        if (incTemp.Year < 1753)
                                            HealthCheckerFeedback.LogTableError("jpline", sqlDataReader, "Invalid date '" + incTemp.ToString("dd/MM/yyyy") + "' in field '" + keyValue.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                        else
                                            HealthCheckerFeedback.LogTableWarning("jpline", sqlDataReader, "Suspect date '" + incTemp.ToString("dd/MM/yyyy") + "' in field '" + keyValue.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                    }
                                }
                            }



                            // Check for a draft record
                            bool isDraftRecord = dbFieldNamesActual.Contains("state") && sqlDataReader["state"].ToString() == "2";

                            // Check fields
                            // ------
                            foreach (KeyValuePair<int, string> keyValue in keyFieldNamesIndexes)
                            {
                                // Don't log the check if the field is has failed
                                // e.g. not found, character over the f/w defined length etc.
                                if (failedColumns.Contains(keyValue.Value))
                                    continue;

                                // Dispatches on the column name. Each case tests its own rule, so
                                // turning off one rule disables only that column's checks.
                                switch (keyValue.Value)
                                {
                                    // A null id is always reported. A zero id is reported only
                                    // when this is not a pre-migration check. A draft row, meaning
                                    // state is "2", gets a warning instead of an error.
                                    case "id":
                                        // When validating a pre-migration backup, we do not complain about a zero
                                        // id as that value will be completed during the migration process.
                                        if (DoCheckRule(InterfaceRuleTypes.DetectNullOrEmpty))
                                            if (sqlDataReader.IsDBNull(keyValue.Key) || (!IsPreMigrationHealthCheck && sqlDataReader.GetInt32Safe(keyValue.Key) == 0))
                                            {
                                                // For a Draft record, only warn about missing values
                                                // (as users often leave out required fields during data entry and error
                                                // checking is not performed so they are able to save a draft record).
                                                if (isDraftRecord)
                                                    HealthCheckerFeedback.LogTableWarning("jpline", sqlDataReader, "Field 'jpline.id' value is empty but should have a value", "id", "Id", isFirstMessage);
                                                else
                                                    HealthCheckerFeedback.LogTableError("jpline", sqlDataReader, "Field 'jpline.id' value is empty but should have a value", "id", "Id", isFirstMessage);

                                                // Cleared after the first logged message, so every
                                                // later message in this scan passes false.
                                                isFirstMessage = false;
                                            }
                                        break;
                                    // A value equal to VariantBlankDate is treated as empty just
                                    // like a null, with the same draft-row downgrade to a warning.
                                    case "datecreated":
                                        if (DoCheckRule(InterfaceRuleTypes.DetectNullOrEmpty))
                                            if (sqlDataReader.IsDBNull(keyValue.Key) || sqlDataReader.GetDateTime(keyValue.Key) == this.VariantBlankDate)
                                            {
                                                // For a Draft record, only warn about missing values
                                                // (as users often leave out required fields during data entry and error
                                                // checking is not performed so they are able to save a draft record).
                                                if (isDraftRecord)
                                                    HealthCheckerFeedback.LogTableWarning("jpline", sqlDataReader, "Field 'jpline.datecreated' value is empty but should have a value", "id", "Id", isFirstMessage);
                                                else
                                                    HealthCheckerFeedback.LogTableError("jpline", sqlDataReader, "Field 'jpline.datecreated' value is empty but should have a value", "id", "Id", isFirstMessage);

                                                isFirstMessage = false;
                                            }
                                        break;
                                    // Same rule as datecreated, applied to datemodified.
                                    case "datemodified":
                                        if (DoCheckRule(InterfaceRuleTypes.DetectNullOrEmpty))
                                            if (sqlDataReader.IsDBNull(keyValue.Key) || sqlDataReader.GetDateTime(keyValue.Key) == this.VariantBlankDate)
                                            {
                                                // For a Draft record, only warn about missing values
                                                // (as users often leave out required fields during data entry and error
                                                // checking is not performed so they are able to save a draft record).
                                                if (isDraftRecord)
                                                    HealthCheckerFeedback.LogTableWarning("jpline", sqlDataReader, "Field 'jpline.datemodified' value is empty but should have a value", "id", "Id", isFirstMessage);
                                                else
                                                    HealthCheckerFeedback.LogTableError("jpline", sqlDataReader, "Field 'jpline.datemodified' value is empty but should have a value", "id", "Id", isFirstMessage);

                                                isFirstMessage = false;
                                            }
                                        break;
                                    // A null or zero state counts as empty. Such a row cannot
                                    // match the "2" draft test (DBNull's ToString is an empty
                                    // string), so it is reported through the error branch.
                                    case "state":
                                        if (DoCheckRule(InterfaceRuleTypes.DetectNullOrEmpty))
                                            if (sqlDataReader.IsDBNull(keyValue.Key) || sqlDataReader.GetInt16Safe(keyValue.Key) == 0)
                                            {
                                                // For a Draft record, only warn about missing values
                                                // (as users often leave out required fields during data entry and error
                                                // checking is not performed so they are able to save a draft record).
                                                if (isDraftRecord)
                                                    HealthCheckerFeedback.LogTableWarning("jpline", sqlDataReader, "Field 'jpline.state' value is empty but should have a value", "id", "Id", isFirstMessage);
                                                else
                                                    HealthCheckerFeedback.LogTableError("jpline", sqlDataReader, "Field 'jpline.state' value is empty but should have a value", "id", "Id", isFirstMessage);

                                                isFirstMessage = false;
                                            }
                                        break;
                                    // jr_qty is allowed from -999,999,999 to 9,999,999,999. Each
                                    // bound has its own rule and its own read of the value. If the
                                    // read test above put the field in failedColumns, this case
                                    // was already skipped.
                                    case "jr_qty":
                                        if (DoCheckRule(InterfaceRuleTypes.ValidateFieldNegativeValues))
                                            if (!sqlDataReader.IsDBNull(keyValue.Key))
                                            {
                                                decimal decimalSafe = sqlDataReader.GetDecimalSafe(keyValue.Key);
                                                // -999,999,999 fits in an int, so the int
                                                // constructor is enough. A stored value of
                                                // -1,000,000,000 would be reported as below this
                                                // minimum.
                                                decimal minValue = new decimal(-999999999);
                                                // The comparison is made on the reader's column
                                                // value through FieldValueIsLess. decimalSafe is used only
                                                // for the zero test and the message text.
                                                if (decimalSafe != 0m && sqlDataReader.FieldValueIsLess(keyValue.Key, minValue))
                                                {
                                                    // decimalSafe supplies only the value shown in the
                                                    // message. The bound test itself was made on the
                                                    // reader's column.
                                                    HealthCheckerFeedback.LogTableError("jpline", sqlDataReader, string.Format("Field 'jpline.jr_qty' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field", decimalSafe, minValue), "id", "Id", isFirstMessage);
                                                    isFirstMessage = false;
                                                }
                                            }
                                        // Null values are skipped for the maximum check too, and
                                        // zero is never reported by either bound.
                                        if (DoCheckRule(InterfaceRuleTypes.ValidateFieldPositiveValues))
                                            if (!sqlDataReader.IsDBNull(keyValue.Key))
                                            {
                                                decimal decimalSafe = sqlDataReader.GetDecimalSafe(keyValue.Key);
                                                // 9,999,999,999 exceeds int.MaxValue
                                                // (2,147,483,647), hence the long constructor. A
                                                // stored 10,000,000,000 would be reported.
                                                decimal maxValue = new decimal(9999999999L);
                                                if (decimalSafe != 0m && sqlDataReader.FieldValueIsGreater(keyValue.Key, maxValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("jpline", sqlDataReader, string.Format("Field 'jpline.jr_qty' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field", decimalSafe, maxValue), "id", "Id", isFirstMessage);
                                                    isFirstMessage = false;
                                                }
                                            }
                                        break;
                                    // jr_rate is allowed from -99 to 999, with the same structure
                                    // as jr_qty. For example -100 and 1,000 are each reported,
                                    // while -99, 0 and 999 are not.
                                    case "jr_rate":
                                        if (DoCheckRule(InterfaceRuleTypes.ValidateFieldNegativeValues))
                                            if (!sqlDataReader.IsDBNull(keyValue.Key))
                                            {
                                                decimal decimalSafe = sqlDataReader.GetDecimalSafe(keyValue.Key);
                                                // The minimum check needs the
                                                // ValidateFieldNegativeValues rule and a non-null
                                                // value.
                                                decimal minValue = new decimal(-99);
                                                if (decimalSafe != 0m && sqlDataReader.FieldValueIsLess(keyValue.Key, minValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("jpline", sqlDataReader, string.Format("Field 'jpline.jr_rate' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field", decimalSafe, minValue), "id", "Id", isFirstMessage);
                                                    isFirstMessage = false;
                                                }
                                            }
                                        if (DoCheckRule(InterfaceRuleTypes.ValidateFieldPositiveValues))
                                            if (!sqlDataReader.IsDBNull(keyValue.Key))
                                            {
                                                decimal decimalSafe = sqlDataReader.GetDecimalSafe(keyValue.Key);
                                                // The maximum check needs the
                                                // ValidateFieldPositiveValues rule; a value of
                                                // exactly 999 passes.
                                                decimal maxValue = new decimal(999);
                                                if (decimalSafe != 0m && sqlDataReader.FieldValueIsGreater(keyValue.Key, maxValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("jpline", sqlDataReader, string.Format("Field 'jpline.jr_rate' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field", decimalSafe, maxValue), "id", "Id", isFirstMessage);
                                                    isFirstMessage = false;
                                                }
                                            }
                                        break;
                                }
                            }
                        }

                        // Clean up
                        sqlDataReader.Close();
                        // Closed only after the loop ends, whether it ends by running out of rows
                        // or by cancellation.
                        sqlDataReader = null;
                    }

                    // End
                    HealthCheckerFeedback.LogEndTime("DHC.Table.jpline,Summary,Invalid values");
                }



                // Check
                if (DoCheckRule(InterfaceRuleTypes.DetectDuplicates))
                {
                    // Start
                    HealthCheckerFeedback.LogStartTime("DHC.Table.jpline,Summary,Duplicates");
                    // Skipped when cancelled, during a pre-migration check or when there is no id
                    // column. The timing entries around it are still logged in those cases.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && dbFieldNamesActual.Contains("id"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

                        // Returns one row per repeated id value, not one per extra record. For
                        // example an id stored three times yields a single row and a single
                        // message.
                        SqlDataReader sqlDataReader = Database.GetDataReader(("SELECT [id], count(*) FROM [jpline] GROUP BY [id] HAVING count(*) > 1"), "jpline");
                        if (sqlDataReader != null)
                        {
                            int recordCount = 0;

                            // This loop does not test cancellation, so once started it reports
                            // every duplicate group.
                            while (sqlDataReader.Read())
                            {
                                // The last argument is true for the first row and again whenever
                                // the counter wraps, which is rows 1, 100,001, 200,001 and so on.
                                HealthCheckerFeedback.LogTableError("jpline", sqlDataReader, "Duplicate values '" + sqlDataReader.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", recordCount == 0);

                                recordCount = recordCount + 1;
                                // Wrapping to zero is what makes the next row's message pass true
                                // again.
                                if (recordCount == 100000) recordCount = 0;
                            }

                            // Clean up
                            sqlDataReader.Close();
                            sqlDataReader = null;
                        }
                    }

                    // End
                    HealthCheckerFeedback.LogEndTime("DHC.Table.jpline,Summary,Duplicates");
                }



                // Check
                if (DoCheckRule(InterfaceRuleTypes.DetectOrphans))
                {
                    // Each orphan check tests cancellation on its own before starting, so a cancel
                    // during the first still skips the second.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled)
                    {
                        if (dbFieldNamesActual.Contains("jr_ccode"))
                        {
                            // Start
                            HealthCheckerFeedback.LogStartTime("DHC.Table.jpline,jccode,Orphans");
                            HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");

                            // If the parent table has no ja_ccode column, the query is skipped,
                            // but the start and end timing entries are still logged.
                            string[] fieldNames = Database.GetAllFieldNames("jccode", "jpline");
                            if (fieldNames.Contains("ja_ccode"))
                            {
                                // The outer join keeps child rows whose parent side is null, that
                                // is rows with no matching jccode record. An empty jr_ccode is
                                // excluded, and so is a NULL one, because NULL <> '' is not true
                                // in SQL.
                                SqlDataReader sqlDataReader = Database.GetDataReader(("SELECT child.* FROM [jpline] child LEFT OUTER JOIN [jccode] parent on child.[jr_ccode] = parent.[ja_ccode] where parent.[ja_ccode] is null and (child.[jr_ccode] <> '') "), "jpline");
                                if (sqlDataReader != null)
                                {
                                    int recordCount = 0;

                                    // As with duplicates, this loop runs to the end without
                                    // checking cancellation.
                                    while (sqlDataReader.Read())
                                    {
                                        // Each message carries the child's own jr_ccode value,
                                        // formatted by ToKeyDisplayText. The true flag recurs
                                        // every 100,000 rows.
                                        HealthCheckerFeedback.LogTableError("jpline", sqlDataReader, "Referential integrity issue. No matching record can be found in 'jccode' for foreign key '" + sqlDataReader["jr_ccode"].ToKeyDisplayText() + "'", "id", "Id", recordCount == 0);

                                        recordCount = recordCount + 1;
                                        if (recordCount == 100000) recordCount = 0;
                                    }

                                    // Clean up
                                    sqlDataReader.Close();
                                    sqlDataReader = null;
                                }
                            }

                            // End
                            HealthCheckerFeedback.LogEndTime("DHC.Table.jpline,jccode,Orphans");
                        }
                    }

                    // The second orphan check repeats the same pattern for jr_profile against
                    // jphead.jf_profile.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled)
                    {
                        if (dbFieldNamesActual.Contains("jr_profile"))
                        {
                            // Start
                            HealthCheckerFeedback.LogStartTime("DHC.Table.jpline,jphead,Orphans");
                            HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");

                            // The parent's live columns decide whether the join can run. Without
                            // jf_profile only the timing entries are logged.
                            string[] fieldNames = Database.GetAllFieldNames("jphead", "jpline");
                            if (fieldNames.Contains("jf_profile"))
                            {
                                // Child rows with an empty or NULL jr_profile are never reported
                                // as orphans. Only non-empty codes missing from jphead are
                                // returned.
                                SqlDataReader sqlDataReader = Database.GetDataReader(("SELECT child.* FROM [jpline] child LEFT OUTER JOIN [jphead] parent on child.[jr_profile] = parent.[jf_profile] where parent.[jf_profile] is null and (child.[jr_profile] <> '') "), "jpline");
                                if (sqlDataReader != null)
                                {
                                    int recordCount = 0;

                                    while (sqlDataReader.Read())
                                    {
                                        // The message quotes the child's jr_profile value. The
                                        // first row and every row after a wrap pass true.
                                        HealthCheckerFeedback.LogTableError("jpline", sqlDataReader, "Referential integrity issue. No matching record can be found in 'jphead' for foreign key '" + sqlDataReader["jr_profile"].ToKeyDisplayText() + "'", "id", "Id", recordCount == 0);

                                        recordCount = recordCount + 1;
                                        if (recordCount == 100000) recordCount = 0;
                                    }

                                    // Clean up
                                    sqlDataReader.Close();
                                    // Reset to null after closing, as in the other passes.
                                    sqlDataReader = null;
                                }

                            }

                            // End
                            HealthCheckerFeedback.LogEndTime("DHC.Table.jpline,jphead,Orphans");
                        }
                    }

                    // End
                    HealthCheckerFeedback.LogEndTime("DHC.Table.jpline,Orphans");
                }
            }

            // End phase
            HealthCheckerFeedback.LogPhaseEnd();
        }
    }
}
