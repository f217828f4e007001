/*
 * Checks the dmaddr table row by row and reports invalid, empty, duplicate and orphaned values
 * through HealthCheckerFeedback. It first reads the table's column names and builds three lists of
 * columns to test: columns read only to see whether they can be read at all, date columns, and
 * columns that must not be empty. Only columns that exist and whose rule is enabled by DoCheckRule
 * go into those lists. A single SELECT * pass then applies all three lists to each row. After
 * that, separate GROUP BY and LEFT JOIN queries look for duplicate keys and for compid values with
 * no dmcomp row, and each pass is bracketed by matching LogStartTime and LogEndTime keys.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.SqlClient;
using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    internal partial class SqlServerCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        /// <summary>
        /// Runs every enabled rule against dmaddr inside one feedback phase. Cancellation is
        /// checked between passes and between rows of the main scan, so a cancelled run falls
        /// through to LogPhaseEnd without starting later queries.
        /// </summary>
        private void ValidateTable_dmaddr()
        {
            // The phase opens before the existence test, and LogPhaseEnd at the bottom runs either
            // way, so a missing table still gives a balanced, empty phase.
            HealthCheckerFeedback.LogPhaseStart("Table dmaddr", "dmaddr", "Contact Addresses");
            if (Database.DoesTableExist("dmaddr"))
            {
                // Every later step tests membership in this array, so a column missing from the
                // table is quietly left out of every check rather than causing a read error.
                string[] fieldNames = Database.GetAllFieldNames("dmaddr", "");

                // These columns are read only to see whether the reader can turn the stored value
                // into a .NET value. A failure here marks the field as bad for the current row.
                List<string> shortFields = new List<string>();
                if (DoCheckRule(HealthCheckerRuleTypes.ShortField) && fieldNames.Contains("id")) shortFields.Add("id");
                if (DoCheckRule(HealthCheckerRuleTypes.ShortField) && fieldNames.Contains("addrid")) shortFields.Add("addrid");
                if (DoCheckRule(HealthCheckerRuleTypes.ShortField) && fieldNames.Contains("compid")) shortFields.Add("compid");

                // Each entry pairs a column ordinal with its name, so the row loop can use the
                // faster ordinal-based reader calls and still name the column in messages.
                var dateFields = new List<KeyValuePair<int, string>>();
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidDate) && fieldNames.Contains("datecreated")) dateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datecreated"), "datecreated"));
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidDate) && fieldNames.Contains("datemodified")) dateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datemodified"), "datemodified"));

                var nonEmptyFields = new List<KeyValuePair<int, string>>();
                if (fieldNames.Contains("id")) nonEmptyFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("id"), "id"));
                if (fieldNames.Contains("datecreated")) nonEmptyFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datecreated"), "datecreated"));
                if (fieldNames.Contains("datemodified")) nonEmptyFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datemodified"), "datemodified"));
                if (fieldNames.Contains("state")) nonEmptyFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("state"), "state"));
                if (fieldNames.Contains("addrid")) nonEmptyFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("addrid"), "addrid"));
                if (fieldNames.Contains("compid")) nonEmptyFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("compid"), "compid"));
                if (fieldNames.Contains("address1")) nonEmptyFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("address1"), "address1"));
                if (fieldNames.Contains("comp_name")) nonEmptyFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("comp_name"), "comp_name"));

                // The full-table scan is skipped only when none of the three lists has an entry,
                // which here means none of the listed columns exists.
                if (shortFields.Count > 0 || dateFields.Count > 0 || nonEmptyFields.Count > 0)
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.dmaddr,Summary,Invalid values");

                    // All columns are selected because LogTableError receives the reader and is
                    // given key column names such as addrid and id to show for the failing row.
                    SqlDataReader dataReader = Database.GetDataReader("SELECT * FROM [dmaddr]", "dmaddr", "");
                    if (dataReader != null)
                    {
                        // healthCheckRecordCount counts short-field reads rather than rows, so it
                        // never moves if no short fields were chosen. isFirstLogEntry is passed to
                        // the feedback calls and cleared after the first invalid-value message.
                        int healthCheckRecordCount = 0;
                        bool isFirstLogEntry = true;
                        int batchCount = 0;
                        string recordValue = string.Empty;
                        // Cancellation is tested before each Read, so a cancelled run stops after
                        // the current row and still closes the reader below.
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && dataReader.Read())
                        {
                            // badFields is rebuilt for every row. It lets the empty-value checks
                            // skip columns whose value could not be read in this same row.
                            List<string> badFields = new List<string>();

                            foreach (string field in shortFields)
                            {
                                try
                                {
                                    // ToString forces the provider to convert the stored value.
                                    // That conversion is where an out-of-range number throws.
                                    recordValue = dataReader[field].ToString();
                                }
                                catch (InvalidOperationException ioEx)
                                {
                                    // This message prefix is given its own wording that names an
                                    // oversized value as the likely cause. Any other
                                    // InvalidOperationException has its own message appended
                                    // instead.
                                    if (ioEx.Message.StartsWith("The provider could not determine the Decimal value"))
                                    {
                                        HealthCheckerFeedback.LogTableError("dmaddr", dataReader, "Cannot read value from 'dmaddr." + field + "'. " +
                                            "The most likely reason for this is that the value assigned to the field is too large for the field to hold.",
                                            "addrid", "Address ID", isFirstLogEntry);
                                    }
                                    else
                                    {
                                        HealthCheckerFeedback.LogTableError("dmaddr", dataReader, "Cannot read value from 'dmaddr." + field + "'. Reason: " + ioEx.Message + ".",
                                            "addrid", "Address ID", isFirstLogEntry);
                                    }
                                    // Only this branch records the field as bad. A failure caught
                                    // by the general handler below logs an error, but the
                                    // empty-value switch will still try to read that field.
                                    badFields.Add(field);
                                    isFirstLogEntry = false;
                                }
                                catch (Exception ex)
                                {
                                    HealthCheckerFeedback.LogTableError("dmaddr", dataReader, "Cannot read value from 'dmaddr." + field + "'. Reason: " + ex.Message + ".",
                                        "addrid", "Address ID", isFirstLogEntry);
                                    isFirstLogEntry = false;
                                }

                                // The counter goes up once per short field, so it tracks reads.
                                // With three short fields it reaches 100000 partway through row
                                // 33,334 (3 × 33,333 = 99,999), and the batch progress message
                                // fires there before the counter resets.
                                healthCheckRecordCount++;
                                if (healthCheckRecordCount == 100000)
                                {
                                    batchCount++;
                                    HealthCheckerFeedback.LogPhaseMessage(String.Format("Checking for invalid values batch {0}", batchCount));
                                    healthCheckRecordCount = 0;
                                }
                            }

                            // Each date column gets two checks: a NULL is skipped, and a year
                            // before 1899 is flagged.
                            foreach (KeyValuePair<int, string> field in dateFields)
                            {
                                // The year test comes before the value is read again for the
                                // message. Dates from 1899 onward never reach the inner branch.
                                if (!dataReader.IsDBNull(field.Key) && dataReader.GetDateTime(field.Key).Year < 1899)
                                {
                                    DateTime d = dataReader.GetDateTime(field.Key);
                                    // Years before 1753 are logged as errors, since the message
                                    // states no date may precede 01/01/1753. Years from 1753 to
                                    // 1898 are only warnings. For example, 1700 gives an error and
                                    // 1850 gives a warning.
                                    if (d.Year < 1753)
                                    {
                                        // Date messages use id as the key column and always pass
                                        // true as the first-entry flag. They do not change
                                        // isFirstLogEntry.
                                        HealthCheckerFeedback.LogTableError("dmaddr", dataReader, "Invalid date '" + d.ToString("dd/MM/yyyy") + "' in field '" + field.Value + "'. " +
                                            "Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    }
                                    else
                                    {
                                        HealthCheckerFeedback.LogTableWarning("dmaddr", dataReader, "Suspect date '" + d.ToString("dd/MM/yyyy") + "' in field '" + field.Value + "'. " +
                                            "Very old date encountered.", "id", "Unique ID", true);
                                    }
                                }
                            }

                            // A row whose state column reads as "2" has its empty-value findings
                            // logged as warnings rather than errors. When the table has no state
                            // column, the flag is false and errors are used.
                            bool isSemiApplied = fieldNames.Contains("state") && dataReader["state"].ToString() == "2";

                            foreach (KeyValuePair<int, string> field in nonEmptyFields)
                            {
                                // A field that failed its short-field read in this row is skipped,
                                // so one bad value is not also reported as empty.
                                if (!badFields.Contains(field.Value))
                                {
                                    switch (field.Value)
                                    {
                                        case "id":
                                            if (DoCheckRule(HealthCheckerRuleTypes.EmptyValue))
                                            {
                                                // The && binds tighter than ||, so a NULL id is
                                                // always flagged. A zero id is flagged only outside
                                                // a pre-migration check. For example, id = 0 during
                                                // a pre-migration check passes, but NULL does not.
                                                if (dataReader.IsDBNull(field.Key) || dataReader.GetInt32Safe(field.Key) == 0 && !IsPreMigrationHealthCheck)
                                                {
                                                    if (isSemiApplied) HealthCheckerFeedback.LogTableWarning("dmaddr", dataReader, "Field 'dmaddr.id' value is empty but should have a value",
                                                        "addrid", "Address ID", isFirstLogEntry);
                                                    else HealthCheckerFeedback.LogTableError("dmaddr", dataReader, "Field 'dmaddr.id' value is empty but should have a value",
                                                        "addrid", "Address ID", isFirstLogEntry);
                                                    isFirstLogEntry = false;
                                                }
                                            }
                                            break;
                                        case "datecreated":
                                            if (DoCheckRule(HealthCheckerRuleTypes.EmptyValue))
                                            {
                                                // Beyond NULL, a date equal to VariantBlankDate
                                                // counts as empty. Any other date passes here, even
                                                // a very old one already reported by the date loop
                                                // above.
                                                if (dataReader.IsDBNull(field.Key) || dataReader.GetDateTime(field.Key) == VariantBlankDate)
                                                {
                                                    if (isSemiApplied) HealthCheckerFeedback.LogTableWarning("dmaddr", dataReader, "Field 'dmaddr.datecreated' value is empty but should have a value",
                                                        "addrid", "Address ID", isFirstLogEntry);
                                                    else HealthCheckerFeedback.LogTableError("dmaddr", dataReader, "Field 'dmaddr.datecreated' value is empty but should have a value",
                                                        "addrid", "Address ID", isFirstLogEntry);
                                                    isFirstLogEntry = false;
                                                }
                                            }
                                            break;
                                        case "datemodified":
                                            if (DoCheckRule(HealthCheckerRuleTypes.EmptyValue))
                                            {
                                                // Same emptiness test as datecreated: NULL or equal
                                                // to VariantBlankDate.
                                                if (dataReader.IsDBNull(field.Key) || dataReader.GetDateTime(field.Key) == VariantBlankDate)
                                                {
                                                    if (isSemiApplied) HealthCheckerFeedback.LogTableWarning("dmaddr", dataReader, "Field 'dmaddr.datemodified' value is empty but should have a value",
                                                        "addrid", "Address ID", isFirstLogEntry);
                                                    else HealthCheckerFeedback.LogTableError("dmaddr", dataReader, "Field 'dmaddr.datemodified' value is empty but should have a value",
                                                        "addrid", "Address ID", isFirstLogEntry);
                                                    isFirstLogEntry = false;
                                                }
                                            }
                                            break;
                                        case "state":
                                            if (DoCheckRule(HealthCheckerRuleTypes.EmptyValue))
                                            {
                                                // state is read as a 16-bit value, and 0 or NULL
                                                // counts as empty. Because isSemiApplied requires
                                                // state to read as "2", a row flagged here always
                                                // gets the error branch.
                                                if (dataReader.IsDBNull(field.Key) || dataReader.GetInt16Safe(field.Key) == 0)
                                                {
                                                    if (isSemiApplied) HealthCheckerFeedback.LogTableWarning("dmaddr", dataReader, "Field 'dmaddr.state' value is empty but should have a value",
                                                        "addrid", "Address ID", isFirstLogEntry);
                                                    else HealthCheckerFeedback.LogTableError("dmaddr", dataReader, "Field 'dmaddr.state' value is empty but should have a value",
                                                        "addrid", "Address ID", isFirstLogEntry);
                                                    isFirstLogEntry = false;
                                                }
                                            }
                                            break;
                                        case "addrid":
                                            if (DoCheckRule(HealthCheckerRuleTypes.EmptyValue))
                                            {
                                                // addrid is empty when it is NULL or reads as zero
                                                // through GetInt32Safe. Unlike id, zero is flagged
                                                // even in a pre-migration check.
                                                if (dataReader.IsDBNull(field.Key) || dataReader.GetInt32Safe(field.Key) == 0)
                                                {
                                                    if (isSemiApplied) HealthCheckerFeedback.LogTableWarning("dmaddr", dataReader, "Field 'dmaddr.addrid' value is empty but should have a value",
                                                        "addrid", "Address ID", isFirstLogEntry);
                                                    else HealthCheckerFeedback.LogTableError("dmaddr", dataReader, "Field 'dmaddr.addrid' value is empty but should have a value",
                                                        "addrid", "Address ID", isFirstLogEntry);
                                                    isFirstLogEntry = false;
                                                }
                                            }
                                            break;
                                        case "compid":
                                            if (DoCheckRule(HealthCheckerRuleTypes.EmptyValue))
                                            {
                                                // A compid of zero or NULL is reported as empty
                                                // here. The orphan query below excludes compid 0, so
                                                // such a row is not reported twice as an orphan.
                                                if (dataReader.IsDBNull(field.Key) || dataReader.GetInt32Safe(field.Key) == 0)
                                                {
                                                    if (isSemiApplied) HealthCheckerFeedback.LogTableWarning("dmaddr", dataReader, "Field 'dmaddr.compid' value is empty but should have a value",
                                                        "addrid", "Address ID", isFirstLogEntry);
                                                    else HealthCheckerFeedback.LogTableError("dmaddr", dataReader, "Field 'dmaddr.compid' value is empty but should have a value",
                                                        "addrid", "Address ID", isFirstLogEntry);
                                                    isFirstLogEntry = false;
                                                }
                                            }
                                            break;
                                        case "address1":
                                            if (DoCheckRule(HealthCheckerRuleTypes.EmptyValue))
                                            {
                                                // Only NULL or an exact empty string counts as
                                                // empty. A value holding only spaces is not equal to
                                                // string.Empty and passes.
                                                if (dataReader.IsDBNull(field.Key) || dataReader.GetStringSafe(field.Key) == string.Empty)
                                                {
                                                    if (isSemiApplied) HealthCheckerFeedback.LogTableWarning("dmaddr", dataReader, "Field 'dmaddr.address1' value is empty but should have a value",
                                                        "addrid", "Address ID", isFirstLogEntry);
                                                    else HealthCheckerFeedback.LogTableError("dmaddr", dataReader, "Field 'dmaddr.address1' value is empty but should have a value",
                                                        "addrid", "Address ID", isFirstLogEntry);
                                                    isFirstLogEntry = false;
                                                }
                                            }
                                            break;
                                        case "comp_name":
                                            if (DoCheckRule(HealthCheckerRuleTypes.EmptyValue))
                                            {
                                                // Same string emptiness rule as address1, applied to
                                                // comp_name.
                                                if (dataReader.IsDBNull(field.Key) || dataReader.GetStringSafe(field.Key) == string.Empty)
                                                {
                                                    if (isSemiApplied) HealthCheckerFeedback.LogTableWarning("dmaddr", dataReader, "Field 'dmaddr.comp_name' value is empty but should have a value",
                                                        "addrid", "Address ID", isFirstLogEntry);
                                                    else HealthCheckerFeedback.LogTableError("dmaddr", dataReader, "Field 'dmaddr.comp_name' value is empty but should have a value",
                                                        "addrid", "Address ID", isFirstLogEntry);
                                                    isFirstLogEntry = false;
                                                }
                                            }
                                            break;
                                    }
                                }
                            }
                        }

                        // The reader is closed whether the loop ended normally or by cancellation,
                        // which frees the connection for the duplicate and orphan queries that
                        // follow.
                        dataReader.Close();
                        dataReader = null;
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.dmaddr,Summary,Invalid values");
                }

                // Both duplicate queries run inside one timing section, and each returns one row
                // per key value that appears more than once.
                if (DoCheckRule(HealthCheckerRuleTypes.Duplicates))
                {
                    HealthCheckerFeedback.LogStartTime("DHC.Table.dmaddr,Summary,Duplicates");

                    if (!HealthCheckerFeedback.Result.ProcessCancelled)
                    {
                        if (fieldNames.Contains("addrid"))
                        {
                            HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                            // A returned row stands for a repeated addrid value, not for each
                            // copy. Three rows sharing addrid 7 give one message.
                            SqlDataReader dataReader = Database.GetDataReader("SELECT [addrid], count(*) FROM [dmaddr] GROUP BY [addrid] HAVING count(*) > 1", "dmaddr", "");
                            if (dataReader != null)
                            {
                                int healthCheckRecordCount = 0;

                                // This loop does not test cancellation, so it reads every
                                // duplicate group once the query has started.
                                while (dataReader.Read())
                                {
                                    // The first-entry flag is true when the counter is zero, which
                                    // is the first group and again after each reset at 100000. For
                                    // example, groups 1 and 100,001 are both logged with true.
                                    HealthCheckerFeedback.LogTableError("dmaddr", dataReader, "Duplicate values '" + dataReader.GetExpression("addrid") + "' found in 'addrid'. This should be unique.",
                                        "addrid", "Address ID", healthCheckRecordCount == 0);
                                    healthCheckRecordCount++;
                                    if (healthCheckRecordCount == 100000) healthCheckRecordCount = 0;
                                }

                                dataReader.Close();
                                dataReader = null;
                            }
                        }
                    }

                    if (!HealthCheckerFeedback.Result.ProcessCancelled)
                    {
                        // The id duplicate check is skipped in a pre-migration check. This matches
                        // the id empty-value test, which also accepts zero ids in that mode.
                        if (!IsPreMigrationHealthCheck)
                        {
                            if (fieldNames.Contains("id"))
                            {
                                HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                                SqlDataReader dataReader = Database.GetDataReader("SELECT [id], count(*) FROM [dmaddr] GROUP BY [id] HAVING count(*) > 1", "dmaddr", "");
                                if (dataReader != null)
                                {
                                    int healthCheckRecordCount = 0;

                                    while (dataReader.Read())
                                    {
                                        // Unlike the addrid query, this one logs id as the key
                                        // column for the message.
                                        HealthCheckerFeedback.LogTableError("dmaddr", dataReader, "Duplicate values '" + dataReader.GetExpression("id") + "' found in 'id'. This should be unique.",
                                            "id", "Id", healthCheckRecordCount == 0);
                                        healthCheckRecordCount++;
                                        if (healthCheckRecordCount == 100000) healthCheckRecordCount = 0;
                                    }

                                    dataReader.Close();
                                    dataReader = null;
                                }
                            }
                        }
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.dmaddr,Summary,Duplicates");
                }

                if (DoCheckRule(HealthCheckerRuleTypes.OrphanRecord))
                {
                    if (!HealthCheckerFeedback.Result.ProcessCancelled)
                    {
                        if (fieldNames.Contains("compid"))
                        {
                            HealthCheckerFeedback.LogStartTime("DHC.Table.dmaddr,dmcomp,Orphans");

                            HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
                            // The second argument names the child table the lookup is made for.
                            // The result is used only to confirm that the join column exists in
                            // dmcomp.
                            string[] parentFieldnames = Database.GetAllFieldNames("dmcomp", "dmaddr");
                            if (parentFieldnames.Contains("compid"))
                            {
                                // The LEFT JOIN keeps dmaddr rows with no matching dmcomp row,
                                // shown by a NULL parent compid. The child.compid <> 0 filter
                                // drops zero links, and under SQL NULL rules it also drops rows
                                // whose child compid is NULL.
                                SqlDataReader dataReader = Database.GetDataReader("SELECT child.* FROM [dmaddr] child " +
                                    "LEFT OUTER JOIN [dmcomp] parent on child.[compid] = parent.[compid] " +
                                    "where parent.[compid] is null and (child.[compid] <> (0)) ", "dmaddr", "");

                                if (dataReader != null)
                                {
                                    int healthCheckRecordCount = 0;
                                    while (dataReader.Read())
                                    {
                                        // The message shows the unmatched compid through
                                        // ToKeyDisplayText. The counter feeds the first-entry flag
                                        // in the same way as the duplicate loops.
                                        HealthCheckerFeedback.LogTableError("dmaddr", dataReader,
                                            "Referential integrity issue. No matching record can be found in 'dmcomp' for foreign key '" +
                                                dataReader["compid"].ToKeyDisplayText() + "'",
                                            "addrid", "Address ID", healthCheckRecordCount == 0);
                                        healthCheckRecordCount++;
                                        if (healthCheckRecordCount == 100000) healthCheckRecordCount = 0;
                                    }

                                    dataReader.Close();
                                    dataReader = null;
                                }
                            }

                            HealthCheckerFeedback.LogEndTime("DHC.Table.dmaddr,dmcomp,Orphans");
                        }
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.dmaddr,Orphans");
                }
            }
            HealthCheckerFeedback.LogPhaseEnd();
        }
    }
}
