/*
 * Runs health checks on the hdttrn table and reports problems through HealthCheckerFeedback,
 * inside a phase that is opened first and closed last whether or not the table exists. When the
 * table is present, its column list decides which checks apply. One pass of SELECT * then finds
 * unreadable values, very old dates and missing required values. Grouped queries find duplicate
 * ids, and left-join queries find child rows whose keys in hp_code, hp_group or hp_ref have no row
 * in hdiscp, wparm or wname. Rule flags from DoCheckRule pick the checks, and the cancel flag on
 * HealthCheckerFeedback.Result is read before each stage, so a cancelled run skips the stages that
 * remain.
 */
namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using DatabaseConnectionDetails;
    using ExtensionMethods;
    using Feedback;
    using DatabaseHealthCheckerInterfaces;
    using System.Data.SqlClient;

    internal partial class SqlServerCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        /// <summary>
        /// Validates hdttrn against the enabled rules and writes errors and warnings per row, keyed
        /// by the id column. It returns nothing; the outcome is only what is logged through
        /// HealthCheckerFeedback.
        /// </summary>
        private void ValidateTable_hdttrn()
        {
            HealthCheckerFeedback.LogPhaseStart("Table hdttrn", "hdttrn", "Discipline Records");

            // If the table is missing, every check is skipped, but the phase is still closed at
            // the end.
            if (Database.DoesTableExist("hdttrn"))
            {
                // Each later check looks its column up in this list, so a missing column quietly
                // drops that check instead of making a query fail.
                string[] fieldList = Database.GetAllFieldNames("hdttrn");
                List<string> stringFieldsToCheck = new List<string>();
                // Columns listed here are read as text in the main scan only to see whether the
                // read throws. With CheckEmptyStrings off, or no id column, the list stays empty.
                if (DoCheckRule(HealthCheckerRuleTypes.CheckEmptyStrings) && fieldList.Contains("id")) stringFieldsToCheck.Add("id");

                // Each entry pairs a position in fieldList with the column name. The scan uses
                // that position as the reader ordinal, so the order from GetAllFieldNames must
                // match the column order of SELECT * for the right column to be read.
                List<KeyValuePair<Int32, string>> DateFieldsToCheck = new List<KeyValuePair<Int32, string>>();
                if (DoCheckRule(HealthCheckerRuleTypes.CheckDates) && fieldList.Contains("datecreated")) DateFieldsToCheck.Add(new KeyValuePair<int, string>(fieldList.GetArrayIndex("datecreated"), "datecreated"));
                if (DoCheckRule(HealthCheckerRuleTypes.CheckDates) && fieldList.Contains("datemodified")) DateFieldsToCheck.Add(new KeyValuePair<int, string>(fieldList.GetArrayIndex("datemodified"), "datemodified"));
                if (DoCheckRule(HealthCheckerRuleTypes.CheckDates) && fieldList.Contains("hp_date")) DateFieldsToCheck.Add(new KeyValuePair<int, string>(fieldList.GetArrayIndex("hp_date"), "hp_date"));
                if (DoCheckRule(HealthCheckerRuleTypes.CheckDates) && fieldList.Contains("hp_rdate")) DateFieldsToCheck.Add(new KeyValuePair<int, string>(fieldList.GetArrayIndex("hp_rdate"), "hp_rdate"));
                if (DoCheckRule(HealthCheckerRuleTypes.CheckDates) && fieldList.Contains("sq_crdate")) DateFieldsToCheck.Add(new KeyValuePair<int, string>(fieldList.GetArrayIndex("sq_crdate"), "sq_crdate"));
                if (DoCheckRule(HealthCheckerRuleTypes.CheckDates) && fieldList.Contains("sq_amdate")) DateFieldsToCheck.Add(new KeyValuePair<int, string>(fieldList.GetArrayIndex("sq_amdate"), "sq_amdate"));

                // Unlike the lists above, this one is filled whatever the rules say.
                // CheckNullValues is tested later, inside each case of the switch. So the scan
                // still runs when any of these columns exists, even with that rule off.
                List<KeyValuePair<Int32, string>> EmptyFieldsToCheck = new List<KeyValuePair<Int32, string>>();
                if (fieldList.Contains("id")) EmptyFieldsToCheck.Add(new KeyValuePair<int, string>(fieldList.GetArrayIndex("id"), "id"));
                if (fieldList.Contains("datecreated")) EmptyFieldsToCheck.Add(new KeyValuePair<int, string>(fieldList.GetArrayIndex("datecreated"), "datecreated"));
                if (fieldList.Contains("datemodified")) EmptyFieldsToCheck.Add(new KeyValuePair<int, string>(fieldList.GetArrayIndex("datemodified"), "datemodified"));
                if (fieldList.Contains("state")) EmptyFieldsToCheck.Add(new KeyValuePair<int, string>(fieldList.GetArrayIndex("state"), "state"));
                if (fieldList.Contains("hp_ref")) EmptyFieldsToCheck.Add(new KeyValuePair<int, string>(fieldList.GetArrayIndex("hp_ref"), "hp_ref"));

                // The full-table scan runs only when at least one list has something to check.
                // Otherwise the timing entries for invalid values are not written.
                if ((stringFieldsToCheck.Count > 0) || (DateFieldsToCheck.Count > 0) || (EmptyFieldsToCheck.Count > 0))
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.hdttrn,Summary,Invalid values");

                    // A null reader is treated as "nothing to scan". The end time is still logged
                    // below.
                    SqlDataReader reader = Database.GetDataReader("SELECT * FROM [hdttrn]", "hdttrn");
                    if (reader != null)
                    {
                        int recordsRead = 0;
                        // Set to false after the first logged read failure or missing value, so
                        // only the first such entry in the scan carries a stack trace. The date
                        // messages pass true on their own.
                        bool showStackTrace = true;
                        int readBatch = 0;
                        string fieldValue = String.Empty;
                        // Cancellation is read before each row, so a cancel stops the scan between
                        // rows and control goes on to close the reader.
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && reader.Read())
                        {
                            // Holds the names of columns whose read threw
                            // InvalidOperationException on this row. The empty-value checks below
                            // skip those columns, so a value that cannot be read is not reported a
                            // second time.
                            List<string> readFields = new List<string>();
                            foreach (string fieldName in stringFieldsToCheck)
                            {
                                try
                                {
                                    // The string is not used. Only whether reading the column
                                    // throws matters here.
                                    fieldValue = reader[fieldName].ToString();
                                }
                                catch (InvalidOperationException invalidOpEx)
                                {
                                    // This message text marks a decimal that the provider cannot
                                    // convert. It gets its own explanation, and every other
                                    // InvalidOperationException is reported with its own message.
                                    if (invalidOpEx.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("hdttrn", reader, "Cannot read value from 'hdttrn." + fieldName + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Unique ID", showStackTrace);
                                    else
                                        HealthCheckerFeedback.LogTableError("hdttrn", reader, "Cannot read value from 'hdttrn." + fieldName + "'. Reason: " + invalidOpEx.Message + ".", "id", "Unique ID", showStackTrace);

                                    readFields.Add(fieldName);
                                    showStackTrace = false;
                                }
                                catch (Exception ex)
                                {
                                    // Any other exception is logged, but the column is not added
                                    // to readFields, so its empty-value check still runs.
                                    HealthCheckerFeedback.LogTableError("hdttrn", reader, "Cannot read value from 'hdttrn." + fieldName + "'. Reason: " + ex.Message + ".", "id", "Unique ID", showStackTrace);
                                    showStackTrace = false;
                                }
                                // The counter goes up once for each entry in stringFieldsToCheck,
                                // not once per row. After 100000 increments a batch message is
                                // logged and the count starts again from zero. Example: with one
                                // string column, the 100000th row logs "batch 1".
                                recordsRead++;
                                if (recordsRead == 100000)
                                {
                                    readBatch++;
                                    HealthCheckerFeedback.LogPhaseMessage(String.Format("Checking for invalid values batch {0}", readBatch));
                                    recordsRead = 0;
                                }
                            }

                            foreach (KeyValuePair<Int32, string> dateField in DateFieldsToCheck)
                            {
                                // Null dates are skipped here. Missing values are the empty-value
                                // checks' job.
                                if (!reader.IsDBNull(dateField.Key))
                                {
                                    // Dates before 1899 are sorted into two levels. Year 1752 or
                                    // earlier is logged as an error, because it falls before
                                    // 01/01/1753. Years 1753 to 1898 give only a warning. Example:
                                    // 1800 gives a warning, and 1899 or later gives nothing.
                                    if (reader.GetDateTime(dateField.Key).Year < 1899)
                                    {
                                        DateTime dtValue = reader.GetDateTime(dateField.Key);
                                        if (dtValue.Year < 1753)
                                            HealthCheckerFeedback.LogTableError("hdttrn", reader, "Invalid date '" + dtValue.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                        else
                                            HealthCheckerFeedback.LogTableWarning("hdttrn", reader, "Suspect date '" + dtValue.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                    }
                                }
                            }
                            // When the row's state column reads as the text "2", every missing
                            // value on that row below is logged as a warning rather than an error.
                            // A table with no state column always gives errors.
                            bool isClosedJob = (fieldList.Contains("state") && (reader["state"].ToString() == "2"));
                            foreach (KeyValuePair<Int32, string> emptyField in EmptyFieldsToCheck)
                            {
                                // Also skips the check when the earlier read of the same column
                                // failed on this row.
                                if (!readFields.Contains(emptyField.Value))
                                {
                                    switch (emptyField.Value)
                                    {
                                        case "id":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckNullValues))
                                            {
                                                // A null id always counts as empty. A zero id counts
                                                // as empty only when this is not a pre-migration
                                                // check. Example: id 0 is reported in a normal run
                                                // but passes in a pre-migration run.
                                                if ((reader.IsDBNull(emptyField.Key)) || ((reader.GetInt32Safe(emptyField.Key) == 0) && !IsPreMigrationHealthCheck))
                                                {
                                                    if (isClosedJob)
                                                        HealthCheckerFeedback.LogTableWarning("hdttrn", reader, "Field 'hdttrn.id' value is empty but should have a value", "id", "Unique ID", showStackTrace);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("hdttrn", reader, "Field 'hdttrn.id' value is empty but should have a value", "id", "Unique ID", showStackTrace);
                                                    showStackTrace = false;
                                                }
                                            }
                                            break;
                                        case "datecreated":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckNullValues))
                                            {
                                                // A date counts as empty when it is null or equals
                                                // VariantBlankDate, compared exactly with the value
                                                // GetDateTime returns.
                                                if ((reader.IsDBNull(emptyField.Key)) || (reader.GetDateTime(emptyField.Key) == VariantBlankDate))
                                                {
                                                    if (isClosedJob)
                                                        HealthCheckerFeedback.LogTableWarning("hdttrn", reader, "Field 'hdttrn.datecreated' value is empty but should have a value", "id", "Unique ID", showStackTrace);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("hdttrn", reader, "Field 'hdttrn.datecreated' value is empty but should have a value", "id", "Unique ID", showStackTrace);
                                                    showStackTrace = false;
                                                }
                                            }
                                            break;
                                        case "datemodified":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckNullValues))
                                            {
                                                if ((reader.IsDBNull(emptyField.Key)) || (reader.GetDateTime(emptyField.Key) == VariantBlankDate))
                                                {
                                                    if (isClosedJob)
                                                        HealthCheckerFeedback.LogTableWarning("hdttrn", reader, "Field 'hdttrn.datemodified' value is empty but should have a value", "id", "Unique ID", showStackTrace);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("hdttrn", reader, "Field 'hdttrn.datemodified' value is empty but should have a value", "id", "Unique ID", showStackTrace);
                                                    showStackTrace = false;
                                                }
                                            }
                                            break;
                                        case "state":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckNullValues))
                                            {
                                                // A state of null or 0 counts as empty. This runs
                                                // after isClosedJob was worked out from the same
                                                // column.
                                                if ((reader.IsDBNull(emptyField.Key)) || (reader.GetInt16Safe(emptyField.Key) == 0))
                                                {
                                                    if (isClosedJob)
                                                        HealthCheckerFeedback.LogTableWarning("hdttrn", reader, "Field 'hdttrn.state' value is empty but should have a value", "id", "Unique ID", showStackTrace);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("hdttrn", reader, "Field 'hdttrn.state' value is empty but should have a value", "id", "Unique ID", showStackTrace);
                                                    showStackTrace = false;
                                                }
                                            }
                                            break;
                                        case "hp_ref":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckNullValues))
                                            {
                                                // Only null or a zero-length string counts as empty.
                                                // Whatever GetStringSafe does to the value decides
                                                // whether spaces alone pass.
                                                if ((reader.IsDBNull(emptyField.Key)) || (reader.GetStringSafe(emptyField.Key) == ""))
                                                {
                                                    if (isClosedJob)
                                                        HealthCheckerFeedback.LogTableWarning("hdttrn", reader, "Field 'hdttrn.hp_ref' value is empty but should have a value", "id", "Unique ID", showStackTrace);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("hdttrn", reader, "Field 'hdttrn.hp_ref' value is empty but should have a value", "id", "Unique ID", showStackTrace);
                                                    showStackTrace = false;
                                                }
                                            }
                                            break;
                                    }
                                }
                            }
                        }
                        // The reader is closed only after the loop ends, which happens on the last
                        // row or on cancellation.
                        reader.Close();
                        reader = null;
                    }
                    HealthCheckerFeedback.LogEndTime("DHC.Table.hdttrn,Summary,Invalid values");
                }

                #region Duplicates

                if (DoCheckRule(HealthCheckerRuleTypes.CheckDuplicates))
                {
                    HealthCheckerFeedback.LogStartTime("DHC.Table.hdttrn,Summary,Duplicates");
                    // Inside the CheckDuplicates rule, the query is skipped when the run is
                    // cancelled, when this is a pre-migration check, or when the table has no id
                    // column. Its start and end times are still logged.
                    if ((HealthCheckerFeedback.Result.ProcessCancelled == false) && (IsPreMigrationHealthCheck == false) && (fieldList.Contains("id")))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                        // Returns one row for each id value that appears more than once, so each
                        // duplicated value is reported once, however many copies it has.
                        SqlDataReader reader = Database.GetDataReader("SELECT [id], count(*) FROM [hdttrn] GROUP BY [id] HAVING count(*) > 1", "hdttrn");
                        if (reader != null)
                        {
                            // Works as a counter rather than a flag. A stack trace goes with the
                            // first row and then with every 100000th row after it. Example: rows
                            // 1, 100001 and 200001 get one.
                            Int32 showStackTrace = 0;
                            // This loop does not read the cancel flag, so a cancel is only noticed
                            // once the duplicate results have been read.
                            while (reader.Read())
                            {
                                HealthCheckerFeedback.LogTableError("hdttrn", reader, "Duplicate values '" + reader.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Unique ID", (showStackTrace == 0));
                                showStackTrace++;
                                if (showStackTrace == 100000)
                                    showStackTrace = 0;
                            }
                            reader.Close();
                            reader = null;
                        }
                    }
                    HealthCheckerFeedback.LogEndTime("DHC.Table.hdttrn,Summary,Duplicates");
                }

                #endregion

                #region Check for orphaned records

                // Three separate orphan checks follow. Each one reads the cancel flag again and
                // needs both its child column in hdttrn and the matching key column in the parent
                // table.
                if (DoCheckRule(HealthCheckerRuleTypes.CheckOrphanedRecords))
                {
                    if (HealthCheckerFeedback.Result.ProcessCancelled == false)
                    {
                        if (fieldList.Contains("hp_code"))
                        {
                            HealthCheckerFeedback.LogStartTime("DHC.Table.hdttrn,hdiscp,Orphans");
                            HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
                            // If hdiscp has no hd_code column, the join is not run, but the timing
                            // entries are still written.
                            string[] matchingJoinFields = Database.GetAllFieldNames("hdiscp", "hdttrn");
                            if (matchingJoinFields.Contains("hd_code"))
                            {
                                // A left join with a null parent key keeps only hdttrn rows that
                                // have no matching hdiscp row. Rows whose hp_code is an empty
                                // string are excluded, so a blank key is not reported as an
                                // orphan.
                                SqlDataReader reader = Database.GetDataReader("SELECT child.* FROM [hdttrn] child LEFT OUTER JOIN [hdiscp] parent on child.[hp_code] = parent.[hd_code] where parent.[hd_code] is null and (child.[hp_code] <> '') ", "hdttrn");
                                if (reader != null)
                                {
                                    Int32 showStackTrace = 0;
                                    while (reader.Read())
                                    {
                                        // The message quotes the foreign key from the child row.
                                        // The row itself is passed so the log can name the record
                                        // by its id.
                                        HealthCheckerFeedback.LogTableError("hdttrn", reader, "Referential integrity issue. No matching record can be found in 'hdiscp' for foreign key '" + reader["hp_code"].ToKeyDisplayText() + "'", "id", "Unique ID", (showStackTrace == 0));
                                        showStackTrace++;
                                        if (showStackTrace == 100000)
                                            showStackTrace = 0;
                                    }
                                    reader.Close();
                                    reader = null;
                                }
                            }
                            HealthCheckerFeedback.LogEndTime("DHC.Table.hdttrn,hdiscp,Orphans");
                        }
                    }
                    if (HealthCheckerFeedback.Result.ProcessCancelled == false)
                    {
                        if (fieldList.Contains("hp_group"))
                        {
                            HealthCheckerFeedback.LogStartTime("DHC.Table.hdttrn,wparm,Orphans");
                            HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
                            // Same pattern as the hdiscp check, here matching hp_group against
                            // wparm.wp_group.
                            string[] matchingJoinFields = Database.GetAllFieldNames("wparm", "hdttrn");
                            if (matchingJoinFields.Contains("wp_group"))
                            {
                                // Finds hdttrn rows whose non-empty hp_group has no matching
                                // wp_group in wparm.
                                SqlDataReader reader = Database.GetDataReader("SELECT child.* FROM [hdttrn] child LEFT OUTER JOIN [wparm] parent on child.[hp_group] = parent.[wp_group] where parent.[wp_group] is null and (child.[hp_group] <> '') ", "hdttrn");
                                if (reader != null)
                                {
                                    Int32 showStackTrace = 0;
                                    while (reader.Read())
                                    {
                                        HealthCheckerFeedback.LogTableError("hdttrn", reader, "Referential integrity issue. No matching record can be found in 'wparm' for foreign key '" + reader["hp_group"].ToKeyDisplayText() + "'", "id", "Unique ID", (showStackTrace == 0));
                                        showStackTrace++;
                                        if (showStackTrace == 100000)
                                            showStackTrace = 0;
                                    }
                                    reader.Close();
                                    reader = null;
                                }
                            }
                            HealthCheckerFeedback.LogEndTime("DHC.Table.hdttrn,wparm,Orphans");
                        }
                    }
                    if (HealthCheckerFeedback.Result.ProcessCancelled == false)
                    {
                        if (fieldList.Contains("hp_ref"))
                        {
                            HealthCheckerFeedback.LogStartTime("DHC.Table.hdttrn,wname,Orphans");
                            HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
                            // Same pattern again, matching hp_ref against wname.wn_ref.
                            string[] matchingJoinFields = Database.GetAllFieldNames("wname", "hdttrn");
                            if (matchingJoinFields.Contains("wn_ref"))
                            {
                                // Finds hdttrn rows whose non-empty hp_ref has no matching wn_ref
                                // in wname. An empty hp_ref is reported by the empty-value checks
                                // instead.
                                SqlDataReader reader = Database.GetDataReader("SELECT child.* FROM [hdttrn] child LEFT OUTER JOIN [wname] parent on child.[hp_ref] = parent.[wn_ref] where parent.[wn_ref] is null and (child.[hp_ref] <> '') ", "hdttrn");
                                if (reader != null)
                                {
                                    Int32 showStackTrace = 0;
                                    while (reader.Read())
                                    {
                                        HealthCheckerFeedback.LogTableError("hdttrn", reader, "Referential integrity issue. No matching record can be found in 'wname' for foreign key '" + reader["hp_ref"].ToKeyDisplayText() + "'", "id", "Unique ID", (showStackTrace == 0));
                                        showStackTrace++;
                                        if (showStackTrace == 100000)
                                            showStackTrace = 0;
                                    }
                                    reader.Close();
                                    reader = null;
                                }
                            }
                            HealthCheckerFeedback.LogEndTime("DHC.Table.hdttrn,wname,Orphans");
                        }
                    }
                    // Logged whenever the orphan rule is on, even when every orphan check above
                    // was skipped.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.hdttrn,Orphans");
                }

                #endregion
            }

            // Closes the phase opened at the start. It runs whether or not the table exists or the
            // run was cancelled.
            HealthCheckerFeedback.LogPhaseEnd();
        }
    }
}
