/*
 * Checks the cstruc table, if it exists, for bad data and reports each problem through
 * HealthCheckerFeedback as an error or a warning. The rules are chosen by DoCheckRule, and every
 * pass is wrapped in start and end timing entries. One pass streams every row with SELECT * and
 * tests unreadable values, very old dates, empty keys and out-of-range quantities. Separate
 * queries then look for repeated id values and for cstruc rows whose cv_compone, cv_assembl or
 * cv_loc values have no match in cname or cware. Most loops stop early once the feedback result
 * reports the process as cancelled, and every reader opened here is closed before the next query
 * runs.
 */
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    internal partial class SqlServerCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        /// <summary>
        /// Runs all cstruc checks in one fixed order: the row scan, then duplicates, then orphans.
        /// LogPhaseStart opens the phase and LogPhaseEnd always closes it, even when the table is
        /// missing.
        /// </summary>
        private void ValidateTable_cstruc()
        {
            HealthCheckerFeedback.LogPhaseStart("Table cstruc", "cstruc", "Assembly Components");

            // If the table is absent, nothing is checked and only the phase start and end are
            // logged.
            if (Database.DoesTableExist("cstruc"))
            {
                // The live column list lets every check be skipped for a column this database does
                // not have, rather than failing on a missing name.
                var fieldNames = Database.GetAllFieldNames("cstruc");
                // These columns are read with reader[field].ToString() purely to prove that their
                // values can be read at all. They are added only when the InvalidValues rule is
                // on.
                var stringFieldNames = new List<string>();
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidValues) && fieldNames.Contains("id"))
                    stringFieldNames.Add("id");
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidValues) && fieldNames.Contains("cv_coquant"))
                    stringFieldNames.Add("cv_coquant");

                // Each entry pairs a column ordinal from fieldNames.GetArrayIndex with the column
                // name. The ordinal is later used directly on the SELECT * reader, so the list
                // order must match the reader's column order.
                var dateFieldNames = new List<KeyValuePair<int, string>>();
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidDates) && fieldNames.Contains("datecreated"))
                    dateFieldNames.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datecreated"), "datecreated"));
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidDates) && fieldNames.Contains("datemodified"))
                    dateFieldNames.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datemodified"), "datemodified"));

                // The columns that get per-field rules in the switch below. They are collected
                // whether or not their rules are enabled, and each case checks its own rule.
                var fieldsToBeChecked = new List<KeyValuePair<int, string>>();
                if (fieldNames.Contains("id"))
                    fieldsToBeChecked.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("id"), "id"));
                if (fieldNames.Contains("datecreated"))
                    fieldsToBeChecked.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datecreated"), "datecreated"));
                if (fieldNames.Contains("datemodified"))
                    fieldsToBeChecked.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datemodified"), "datemodified"));
                if (fieldNames.Contains("state"))
                    fieldsToBeChecked.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("state"), "state"));
                if (fieldNames.Contains("cv_coquant"))
                    fieldsToBeChecked.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("cv_coquant"), "cv_coquant"));

                // The row scan runs if any of the three lists is non-empty. On a table without
                // these columns, no query is issued at all.
                if (stringFieldNames.Count > 0 || dateFieldNames.Count > 0 || fieldsToBeChecked.Count > 0)
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.cstruc,Summary,Invalid values");
                    var reader = Database.GetDataReader("SELECT * FROM [cstruc]", "cstruc");
                    // A null reader skips the scan but still logs the end time, so the timing
                    // entry stays paired.
                    if (reader != null)
                    {
                        int recordCount = 0;
                        // Errors are logged with firstError set to true until the first one is
                        // written, and with false after that.
                        bool firstError = true;
                        int batch = 0;
                        string fieldValue = string.Empty;
                        // Cancellation is checked before each row, so a cancelled run stops
                        // between rows and still closes the reader below.
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && reader.Read())
                        {
                            // we need to build up a list of any fields that fail to read so we dont report
                            // things like text fields in SQL being too big. But we only want to stop checking
                            // for the one field.
                            var fieldsToSkip = new List<string>();
                            // Built fresh for each row, so a read failure suppresses that field's
                            // later checks only on the row where it happened.
                            foreach (var field in stringFieldNames)
                            {
                                try
                                {
                                    fieldValue = reader[field].ToString();
                                }
                                catch (System.InvalidOperationException iox)
                                {
                                    // This provider message appears when a stored decimal exceeds
                                    // what .NET decimal can hold, so it gets a clearer explanation
                                    // than the raw exception text.
                                    if (iox.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("cstruc", reader, "Cannot read value from 'cstruc." + field + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", firstError);
                                    else
                                        HealthCheckerFeedback.LogTableError("cstruc", reader, "Cannot read value from 'cstruc." + field + "'. Reason: " + iox.Message + ".", "id", "Id", firstError);
                                    // Only InvalidOperationException failures put the field on the
                                    // skip list. Any other exception is logged, but the field's
                                    // later checks still run.
                                    fieldsToSkip.Add(field);
                                    firstError = false;
                                }
                                catch (System.Exception x)
                                {
                                    // Any other read failure is reported with its raw message.
                                    HealthCheckerFeedback.LogTableError("cstruc", reader, "Cannot read value from 'cstruc." + field + "'. Reason: " + x.Message + ".", "id", "Id", firstError);
                                    firstError = false;
                                }

                                // Counts each string-field read across all rows. Every 100000
                                // reads, a numbered batch progress message is logged and the count
                                // restarts at 0.
                                recordCount++;
                                if (recordCount == 100000)
                                {
                                    batch++;
                                    HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", batch));
                                    recordCount = 0;
                                }
                            }

                            // Null dates are ignored here, since empty values are judged by the
                            // EmptyValues rule in the switch.
                            foreach (var check in dateFieldNames)
                            {
                                if (!reader.IsDBNull(check.Key))
                                {
                                    var badDate = reader.GetDateTime(check.Key);
                                    // Years before 1753, the lowest year SQL Server datetime can
                                    // hold, are errors. Years 1753 to 1898 are warnings, and 1899
                                    // onward pass. For example, 1600 gives an error, 1850 a
                                    // warning, and 1899 nothing.
                                    if (badDate.Year < 1899)
                                    {
                                        if (badDate.Year < 1753)
                                            HealthCheckerFeedback.LogTableError("cstruc", reader, "Invalid date '" + badDate.ToString("dd/MM/yyyy") + "' in field '" + check.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                        else
                                            HealthCheckerFeedback.LogTableWarning("cstruc", reader, "Suspect date '" + badDate.ToString("dd/MM/yyyy") + "' in field '" + check.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                    }
                                }
                            }

                            // Rows whose state column reads "2" have their empty-value problems
                            // logged as warnings instead of errors. If the table has no state
                            // column, the flag is false.
                            var thisIsAversion = fieldNames.Contains("state") ? reader["state"].ToString() == "2" : false;                            

                            foreach (var field in fieldsToBeChecked)
                            {
                                // Skips a field only if reading it already failed on this row.
                                // Only id and cv_coquant can ever be on the skip list.
                                if (!fieldsToSkip.Contains(field.Value))
                                {
                                    switch (field.Value)
                                    {
                                        case "id":

                                            if (DoCheckRule(HealthCheckerRuleTypes.EmptyValues))
                                            {
                                                // A null id is always reported. An id of 0 is
                                                // reported only outside a pre-migration health
                                                // check.
                                                if (reader.IsDBNull(field.Key) || (reader.GetInt32Safe(field.Key) == 0 && !IsPreMigrationHealthCheck))
                                                {
                                                    if (thisIsAversion)
                                                        HealthCheckerFeedback.LogTableWarning("cstruc", reader, "Field 'cstruc.id' value is empty but should have a value", "id", "Id", firstError);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("cstruc", reader, "Field 'cstruc.id' value is empty but should have a value", "id", "Id", firstError);
                                                    firstError = false;
                                                }
                                            }
                                            break;
                                        case "datecreated":

                                            if (DoCheckRule(HealthCheckerRuleTypes.EmptyValues))
                                            {
                                                // A null date, or one equal to VariantBlankDate,
                                                // counts as empty.
                                                if (reader.IsDBNull(field.Key) || reader.GetDateTime(field.Key) == VariantBlankDate)
                                                {
                                                    if (thisIsAversion)
                                                        HealthCheckerFeedback.LogTableWarning("cstruc", reader, "Field 'cstruc.datecreated' value is empty but should have a value", "id", "Id", firstError);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("cstruc", reader, "Field 'cstruc.datecreated' value is empty but should have a value", "id", "Id", firstError);
                                                    firstError = false;
                                                }
                                            }
                                            break;
                                        case "datemodified":

                                            if (DoCheckRule(HealthCheckerRuleTypes.EmptyValues))
                                            {
                                                if (reader.IsDBNull(field.Key) || reader.GetDateTime(field.Key) == VariantBlankDate)
                                                {
                                                    if (thisIsAversion)
                                                        HealthCheckerFeedback.LogTableWarning("cstruc", reader, "Field 'cstruc.datemodified' value is empty but should have a value", "id", "Id", firstError);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("cstruc", reader, "Field 'cstruc.datemodified' value is empty but should have a value", "id", "Id", firstError);
                                                    firstError = false;
                                                }
                                            }
                                            break;
                                        case "state":

                                            if (DoCheckRule(HealthCheckerRuleTypes.EmptyValues))
                                            {
                                                // A null or zero state counts as empty. Because this
                                                // case is reached only when state is not "2", a
                                                // state value that triggers it is logged as an
                                                // error, never a warning.
                                                if (reader.IsDBNull(field.Key) || reader.GetInt16Safe(field.Key) == 0)
                                                {
                                                    if (thisIsAversion)
                                                        HealthCheckerFeedback.LogTableWarning("cstruc", reader, "Field 'cstruc.state' value is empty but should have a value", "id", "Id", firstError);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("cstruc", reader, "Field 'cstruc.state' value is empty but should have a value", "id", "Id", firstError);
                                                    firstError = false;
                                                }
                                            }
                                            break;
                                        case "cv_coquant":

                                            // A value of zero is exempt from both range checks.
                                            // Otherwise a value below -99999999 is an error, for
                                            // example -100000000. Nulls are not tested.
                                            if (DoCheckRule(HealthCheckerRuleTypes.NumericMinimumCheck))
                                            {
                                                if (!reader.IsDBNull(field.Key))
                                                {
                                                    var databaseValue = reader.GetDecimalSafe(field.Key);
                                                    var minimumDatabaseValue = new decimal(-99999999);
                                                    // The comparison goes through
                                                    // reader.FieldValueIsLess on the column itself,
                                                    // while the decoded databaseValue is used only for
                                                    // the zero test and the message text.
                                                    if (databaseValue != 0m && reader.FieldValueIsLess(field.Key, minimumDatabaseValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("cstruc", reader, string.Format("Field 'cstruc.cv_coquant' value '{0}' is less than the allowed minimum value '-99999999' that should be stored in the database field", databaseValue), "id", "Id", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                            // Upper bound is 999999999. For example, 1000000000 is
                                            // reported, while 999999999 itself passes.
                                            if (DoCheckRule(HealthCheckerRuleTypes.NumericMaximumCheck))
                                            {
                                                if (!reader.IsDBNull(field.Key))
                                                {
                                                    var databaseValue = reader.GetDecimalSafe(field.Key);
                                                    var minimumDatabaseValue = new decimal(999999999);
                                                    if (databaseValue != 0m && reader.FieldValueIsGreater(field.Key, minimumDatabaseValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("cstruc", reader, string.Format("Field 'cstruc.cv_coquant' value '{0}' is greater than the allowed maximum value '999999999' that should be stored in the database field", databaseValue), "id", "Id", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                            break;
                                    }
                                }
                            }
                        }
                        // Closed after the loop, whether it ended at the last row or by
                        // cancellation.
                        reader.Close();
                        reader = null;
                    }
                    HealthCheckerFeedback.LogEndTime("DHC.Table.cstruc,Summary,Invalid values");
                }

                // Duplicates in Unique ID field
                if (DoCheckRule(HealthCheckerRuleTypes.DuplicateValues))
                {
                    // The start and end times are logged even when cancellation or a pre-migration
                    // run skips the query.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.cstruc,Summary,Duplicates");
                    // Duplicate ids are not checked in a pre-migration health check.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck)
                    {
                        if (fieldNames.Contains("id"))
                        {
                            HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                            // Returns one row per id value that appears more than once, so each
                            // duplicated value is reported once, however many copies it has.
                            SqlDataReader reader = Database.GetDataReader("SELECT [id], count(*) FROM [cstruc] GROUP BY [id] HAVING count(*) > 1", "cstruc");
                            if (reader != null)
                            {
                                int recordCount = 0;
                                while (reader.Read())
                                {
                                    // The first-error flag is true for the first row and again
                                    // each time the counter wraps back to 0.
                                    HealthCheckerFeedback.LogTableError("cstruc", reader, "Duplicate values '" + reader.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", recordCount == 0);
                                    recordCount++;
                                    // Resetting at 100000 means rows 100001, 200001 and so on are
                                    // also logged with the first-error flag set.
                                    if (recordCount == 100000) recordCount = 0;
                                }
                                reader.Close();
                                reader = null;
                            }
                        }
                    }
                    HealthCheckerFeedback.LogEndTime("DHC.Table.cstruc,Summary,Duplicates");
                }

                // Orphaned records
                if (DoCheckRule(HealthCheckerRuleTypes.OrphanedRecords))
                {
                    // Each foreign-key check runs only if cstruc has the child column. It is then
                    // skipped quietly if the parent table lacks its key column.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && fieldNames.Contains("cv_compone"))
                    {
                        HealthCheckerFeedback.LogStartTime("DHC.Table.cstruc,cname,Orphans");
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
                        // Confirms that cname has cn_ref before joining on it, so a missing parent
                        // column skips this check instead of failing the query.
                        var childFields = Database.GetAllFieldNames("cname", "cstruc");
                        if (childFields.Contains("cn_ref"))
                        {
                            // The LEFT OUTER JOIN keeps child rows with no matching parent, which
                            // the IS NULL filter then selects. Empty foreign keys are excluded, so
                            // a blank cv_compone is not treated as an orphan.
                            var reader = Database.GetDataReader("SELECT child.* FROM [cstruc] child LEFT OUTER JOIN [cname] parent on child.[cv_compone] = parent.[cn_ref] where parent.[cn_ref] is null and (child.[cv_compone] <> '') ", "cstruc");
                            if (reader != null)
                            {
                                int recordCount = 0;
                                while (reader.Read())
                                {
                                    HealthCheckerFeedback.LogTableError("cstruc", reader, "Referential integrity issue. No matching record can be found in 'cname' for foreign key '" + reader["cv_compone"].ToKeyDisplayText() + "'", "id", "Id", recordCount == 0);
                                    recordCount++;
                                    if (recordCount == 100000) recordCount = 0;
                                }
                                reader.Close();
                                reader = null;
                            }
                        }
                        HealthCheckerFeedback.LogEndTime("DHC.Table.cstruc,cname,Orphans");
                    }
                    // Same orphan test as above, but for cv_assembl, again against cname.cn_ref,
                    // and it is timed under the same cname label.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && fieldNames.Contains("cv_assembl"))
                    {
                        HealthCheckerFeedback.LogStartTime("DHC.Table.cstruc,cname,Orphans");
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
                        var childFields = Database.GetAllFieldNames("cname", "cstruc");
                        if (childFields.Contains("cn_ref"))
                        {
                            // Returns cstruc rows whose non-empty cv_assembl value has no matching
                            // cname.cn_ref.
                            var reader = Database.GetDataReader("SELECT child.* FROM [cstruc] child LEFT OUTER JOIN [cname] parent on child.[cv_assembl] = parent.[cn_ref] where parent.[cn_ref] is null and (child.[cv_assembl] <> '') ", "cstruc");
                            if (reader != null)
                            {
                                int recordCount = 0;
                                while (reader.Read())
                                {
                                    HealthCheckerFeedback.LogTableError("cstruc", reader, "Referential integrity issue. No matching record can be found in 'cname' for foreign key '" + reader["cv_assembl"].ToKeyDisplayText() + "'", "id", "Id", recordCount == 0);
                                    recordCount++;
                                    if (recordCount == 100000) recordCount = 0;
                                }
                                reader.Close();
                                reader = null;
                            }
                        }
                        HealthCheckerFeedback.LogEndTime("DHC.Table.cstruc,cname,Orphans");
                    }
                    // Same orphan test, but for cv_loc against cware.cw_code.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && fieldNames.Contains("cv_loc"))
                    {
                        HealthCheckerFeedback.LogStartTime("DHC.Table.cstruc,cware,Orphans");
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
                        var childFields = Database.GetAllFieldNames("cware", "cstruc");
                        if (childFields.Contains("cw_code"))
                        {
                            // Returns cstruc rows whose non-empty cv_loc value has no matching
                            // cware.cw_code.
                            var reader = Database.GetDataReader("SELECT child.* FROM [cstruc] child LEFT OUTER JOIN [cware] parent on child.[cv_loc] = parent.[cw_code] where parent.[cw_code] is null and (child.[cv_loc] <> '') ", "cstruc");
                            if (reader != null)
                            {
                                int recordCount = 0;
                                while (reader.Read())
                                {
                                    HealthCheckerFeedback.LogTableError("cstruc", reader, "Referential integrity issue. No matching record can be found in 'cware' for foreign key '" + reader["cv_loc"].ToKeyDisplayText() + "'", "id", "Id", recordCount == 0);
                                    recordCount++;
                                    if (recordCount == 100000) recordCount = 0;
                                }
                                reader.Close();
                                reader = null;
                            }
                        }
                        HealthCheckerFeedback.LogEndTime("DHC.Table.cstruc,cware,Orphans");
                    }

                    // Logged once after all three foreign-key checks, whether or not any of them
                    // ran.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.cstruc,Orphans");
                }
            }
            // Closes the phase opened at the top of the method on every path, including when the
            // table does not exist.
            HealthCheckerFeedback.LogPhaseEnd();
        }
    }
}
