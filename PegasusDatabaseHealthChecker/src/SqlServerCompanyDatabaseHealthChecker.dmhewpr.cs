/*
 * Checks the dmhewpr table of a SQL Server company database for bad data and reports each finding
 * through HealthCheckerFeedback, all from one method on this partial class. When the table exists,
 * it reads the column names, picks the columns to test from the enabled rule types, then makes one
 * pass over every row looking for unreadable values, out-of-range dates and empty required fields.
 * It then runs grouped queries for repeated contid and id values and a left join against dmcont
 * for rows whose contid has no parent. Each stage opens its own data reader and closes it before
 * the next begins, and the cancellation flag is tested before each row of the main pass and before
 * each duplicate and orphan query.
 */
namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    using System;
    using System.Collections.Generic;
    using System.Data.SqlClient;
    using System.Linq;
    using DatabaseConnectionDetails;
    using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
    using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
    using DatabaseHealthCheckerInterfaces;

    partial class SqlServerCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        /// <summary>
        /// Takes no input and returns nothing; every result goes to HealthCheckerFeedback. The
        /// LogPhaseStart call at the top is paired with LogPhaseEnd at the bottom, which runs
        /// whether or not the table exists, so the phase is always closed.
        /// </summary>
        private void ValidateTable_dmhewpr()
        {
            HealthCheckerFeedback.LogPhaseStart("Table dmhewpr", "dmhewpr", "CRM Working Pattern");

            // A missing table is not reported here; control goes straight to closing the phase.
            if (this.Database.DoesTableExist("dmhewpr"))
            {
                // The names serve two purposes: they test which columns exist, so the checks still
                // run on a table that lacks some of them, and GetArrayIndex turns a name into a
                // position that is later used as a reader ordinal. That only works if this list is
                // in the same order as the columns returned by SELECT *.
                var fieldNames = this.Database.GetAllFieldNames("dmhewpr");

                // Columns read as text to catch values the provider cannot convert. The list is
                // filled only when the NullRefersToInvalidState rule is on, and then holds id and
                // contid if they exist.
                var nonNullStringFields = new List<string>();
                if (this.DoCheckRule(HealthCheckerRuleTypes.DotNet_NullRefersToInvalidState))
                {
                    if (fieldNames.Contains("id")) nonNullStringFields.Add("id");
                    if (fieldNames.Contains("contid")) nonNullStringFields.Add("contid");
                }

                // Pairs of reader ordinal and column name for the date range check. The list stays
                // empty unless the DateTimeOverflow rule is on.
                var dateFields = new List<KeyValuePair<int, string>>();
                if (this.DoCheckRule(HealthCheckerRuleTypes.DotNet_DateTimeOverflow))
                {
                    if (fieldNames.Contains("datecreated")) dateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datecreated"), "datecreated"));
                    if (fieldNames.Contains("datemodified")) dateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datemodified"), "datemodified"));
                    if (fieldNames.Contains("hw_date")) dateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("hw_date"), "hw_date"));
                    if (fieldNames.Contains("sq_crdate")) dateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("sq_crdate"), "sq_crdate"));
                    if (fieldNames.Contains("sq_amdate")) dateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("sq_amdate"), "sq_amdate"));
                }

                // This list is built whatever rules are on. Each entry is still gated by the
                // ValueIsRequired rule inside the switch, so with that rule off the entries are
                // visited but nothing is reported.
                var fieldsToCheck = new List<KeyValuePair<int, string>>();
                if (fieldNames.Contains("id")) fieldsToCheck.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("id"), "id"));
                if (fieldNames.Contains("datecreated")) fieldsToCheck.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datecreated"), "datecreated"));
                if (fieldNames.Contains("datemodified")) fieldsToCheck.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datemodified"), "datemodified"));
                if (fieldNames.Contains("state")) fieldsToCheck.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("state"), "state"));
                if (fieldNames.Contains("contid")) fieldsToCheck.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("contid"), "contid"));
                if (fieldNames.Contains("hw_code")) fieldsToCheck.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("hw_code"), "hw_code"));

                // The full table scan runs only if at least one list has a column. A table with
                // none of the named columns is never read row by row.
                if (nonNullStringFields.Count > 0 || dateFields.Count > 0 || fieldsToCheck.Count > 0)
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.dmhewpr,Summary,Invalid values");
                    // One unfiltered read of every row serves all three checks, so each row is
                    // fetched once. If the reader is null the scan is skipped, but LogEndTime
                    // below still closes the timing.
                    var dr = this.Database.GetDataReader("SELECT * FROM [dmhewpr]", "dmhewpr");
                    if (dr != null)
                    {
                        // count and batch only drive progress messages. firstFeedbackForRecord
                        // starts true and is set to false once an issue has been logged through
                        // it; it is passed as the last argument of those log calls.
                        var count = 0;
                        var firstFeedbackForRecord = true;
                        var batch = 0;

                        var fieldValue = string.Empty;
                        // Cancellation is tested before Read, so once it is set no further row is
                        // fetched and the reader is closed below as normal.
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && dr.Read())
                        {
                            
                            // Check for strings
                            var fieldsWhichCannotRead = new List<string>();
                            foreach (var s in nonNullStringFields)
                            {
                                try
                                {
                                    // Reading through the indexer and calling ToString forces the
                                    // provider to convert the stored value, and that is where a
                                    // value it cannot convert, such as an oversized decimal,
                                    // throws. A column that fails with InvalidOperationException
                                    // is remembered so the required-field check below skips it. A
                                    // failure of any other exception type is logged but not
                                    // remembered, so that column is still checked later.
                                    fieldValue = dr[s].ToString();
                                }
                                catch (InvalidOperationException ex)
                                {
                                    // The provider could not determine the Decimal value. For example, the row just read was not a valid row.
                                    if (ex.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("dmhewpr", dr, $"Cannot read value from 'dmhewpr.{s}'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "contid", "Contact ID", firstFeedbackForRecord);
                                    else
                                        HealthCheckerFeedback.LogTableError("dmhewpr", dr, $"Cannot read value from 'dmhewpr.{s}'. Reason: {ex.Message}.", "contid", "Contact ID", firstFeedbackForRecord);
                                    fieldsWhichCannotRead.Add(s);
                                    firstFeedbackForRecord = false;
                                }
                                catch (Exception ex)
                                {
                                    HealthCheckerFeedback.LogTableError("dmhewpr", dr, $"Cannot read value from 'dmhewpr.{s}'. Reason: {ex.Message}.", "contid", "Contact ID", firstFeedbackForRecord);
                                    firstFeedbackForRecord = false;
                                }

                                // The counter advances once per string column read, not once per
                                // row. With both id and contid present, each row adds 2, so batch
                                // 1 is announced after 50,000 rows and batch 2 after 100,000. With
                                // the rule off, no batch messages appear.
                                count++;
                                if (count == 100000)
                                {
                                    batch++;
                                    HealthCheckerFeedback.LogPhaseMessage($"Checking for invalid values batch {batch}");
                                    count = 0;
                                }
                            }

                            // Check for bad dates
                            foreach (var d in dateFields)
                            {
                                // Only dates before 1899 are looked at, and IsDBNull is tested
                                // first because GetDateTime cannot return a null. For example, a
                                // year of 1600 is below 1753, the earliest year SQL Server's
                                // datetime type holds, so it is logged as an error. A year of 1850
                                // is only logged as a suspect-date warning.
                                if (!dr.IsDBNull(d.Key) && dr.GetDateTime(d.Key).Year < 1899)
                                {
                                    var fieldDate = dr.GetDateTime(d.Key);
                                    // Date findings always pass true as the last argument and use
                                    // the id column as their key, unlike the other checks. They
                                    // leave firstFeedbackForRecord unchanged.
                                    if (fieldDate.Year < 1753)
                                        HealthCheckerFeedback.LogTableError("dmhewpr", dr, "Invalid date '" + fieldDate.ToString("dd/MM/yyyy") + "' in field '" + d.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("dmhewpr", dr, "Suspect date '" + fieldDate.ToString("dd/MM/yyyy") + "' in field '" + d.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                }
                            }

                            // Check for empty required or non-null fields
                            var isNewOrEditRecord = fieldNames.Contains("state") && dr["state"].ToString() == "2";
                            // isNewOrEditRecord, computed just above, is true only when the row's
                            // state column reads as "2". It turns every empty-field finding in
                            // this loop from an error into a warning. A table without a state
                            // column always gets errors.
                            foreach (var f in fieldsToCheck)
                            {
                                // Ignore field if invalid values have already been determined
                                if (!fieldsWhichCannotRead.Contains(f.Value))
                                {
                                    // Each case has its own idea of empty. Every column counts
                                    // null as empty; numeric columns also count zero, the date
                                    // columns count VariantBlankDate, and hw_code counts an empty
                                    // string.
                                    switch (f.Value)
                                    {
                                        case "id":
                                            if (this.DoCheckRule(HealthCheckerRuleTypes.DataIntegrity_ValueIsRequired))
                                            {
                                                // In a pre-migration check a zero id is accepted and
                                                // only a null id is reported. For example, id 0 is
                                                // reported in a normal run but passes before
                                                // migration.
                                                if (dr.IsDBNull(f.Key) || (dr.GetInt32Safe(f.Key) == 0 && !this.IsPreMigrationHealthCheck))
                                                {
                                                    if (isNewOrEditRecord)
                                                        HealthCheckerFeedback.LogTableWarning("dmhewpr", dr, "Field 'dmhewpr.id' value is empty but should have a value", "contid", "Contact ID", firstFeedbackForRecord);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("dmhewpr", dr, "Field 'dmhewpr.id' value is empty but should have a value", "contid", "Contact ID", firstFeedbackForRecord);

                                                    firstFeedbackForRecord = false;
                                                }
                                            }
                                            break;

                                        case "datecreated":
                                            if (this.DoCheckRule(HealthCheckerRuleTypes.DataIntegrity_ValueIsRequired))
                                            {
                                                // A date equal to VariantBlankDate counts as empty,
                                                // just like a database null.
                                                if (dr.IsDBNull(f.Key) || dr.GetDateTime(f.Key) == this.VariantBlankDate)
                                                {
                                                    if (isNewOrEditRecord)
                                                        HealthCheckerFeedback.LogTableWarning("dmhewpr", dr, "Field 'dmhewpr.datecreated' value is empty but should have a value", "contid", "Contact ID", firstFeedbackForRecord);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("dmhewpr", dr, "Field 'dmhewpr.datecreated' value is empty but should have a value", "contid", "Contact ID", firstFeedbackForRecord);
                                                    firstFeedbackForRecord = false;
                                                }
                                            }
                                            break;

                                        case "datemodified":
                                            if (this.DoCheckRule(HealthCheckerRuleTypes.DataIntegrity_ValueIsRequired))
                                            {
                                                // Same test as datecreated, applied to the
                                                // modification date.
                                                if (dr.IsDBNull(f.Key) || dr.GetDateTime(f.Key) == this.VariantBlankDate)
                                                {
                                                    if (isNewOrEditRecord)
                                                        HealthCheckerFeedback.LogTableWarning("dmhewpr", dr, "Field 'dmhewpr.datemodified' value is empty but should have a value", "contid", "Contact ID", firstFeedbackForRecord);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("dmhewpr", dr, "Field 'dmhewpr.datemodified' value is empty but should have a value", "contid", "Contact ID", firstFeedbackForRecord);
                                                    firstFeedbackForRecord = false;
                                                }
                                            }
                                            break;

                                        case "state":
                                            if (this.DoCheckRule(HealthCheckerRuleTypes.DataIntegrity_ValueIsRequired))
                                            {
                                                // state is read as a 16-bit value and 0 counts as
                                                // empty. A row with state 0 or null cannot have
                                                // isNewOrEditRecord set, so when this check fires it
                                                // always logs an error.
                                                if (dr.IsDBNull(f.Key) || dr.GetInt16Safe(f.Key) == 0)
                                                {
                                                    if (isNewOrEditRecord)
                                                        HealthCheckerFeedback.LogTableWarning("dmhewpr", dr, "Field 'dmhewpr.state' value is empty but should have a value", "contid", "Contact ID", firstFeedbackForRecord);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("dmhewpr", dr, "Field 'dmhewpr.state' value is empty but should have a value", "contid", "Contact ID", firstFeedbackForRecord);
                                                    firstFeedbackForRecord = false;
                                                }
                                            }
                                            break;

                                        case "contid":
                                            if (this.DoCheckRule(HealthCheckerRuleTypes.DataIntegrity_ValueIsRequired))
                                            {
                                                // A zero contid is reported here as empty. The
                                                // orphan query below leaves out zero contid values,
                                                // so such a row is not reported again as an orphan.
                                                if (dr.IsDBNull(f.Key) || dr.GetInt32Safe(f.Key) == 0)
                                                {
                                                    if (isNewOrEditRecord)
                                                        HealthCheckerFeedback.LogTableWarning("dmhewpr", dr, "Field 'dmhewpr.contid' value is empty but should have a value", "contid", "Contact ID", firstFeedbackForRecord);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("dmhewpr", dr, "Field 'dmhewpr.contid' value is empty but should have a value", "contid", "Contact ID", firstFeedbackForRecord);
                                                    firstFeedbackForRecord = false;
                                                }
                                            }
                                            break;

                                        case "hw_code":
                                            if (this.DoCheckRule(HealthCheckerRuleTypes.DataIntegrity_ValueIsRequired))
                                            {
                                                // An empty string counts as empty, just like a
                                                // database null.
                                                if (dr.IsDBNull(f.Key) || dr.GetStringSafe(f.Key) == "")
                                                {
                                                    if (isNewOrEditRecord)
                                                        HealthCheckerFeedback.LogTableWarning("dmhewpr", dr, "Field 'dmhewpr.hw_code' value is empty but should have a value", "contid", "Contact ID", firstFeedbackForRecord);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("dmhewpr", dr, "Field 'dmhewpr.hw_code' value is empty but should have a value", "contid", "Contact ID", firstFeedbackForRecord);
                                                    firstFeedbackForRecord = false;
                                                }
                                            }
                                            break;
                                    }
                                }
                            }
                        }

                        // The reader for the full scan is closed before the duplicate and orphan
                        // stages open their own readers.
                        dr.Close();
                        dr = null;
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.dmhewpr,Summary,Invalid values");
                }

                // Duplicates are found in SQL with GROUP BY and HAVING count(*) > 1, so each
                // returned row is one repeated value, not each record that repeats it. For
                // example, contid 42 held by three rows gives one finding.
                if (this.DoCheckRule(HealthCheckerRuleTypes.Table_Duplicates))
                {
                    HealthCheckerFeedback.LogStartTime("DHC.Table.dmhewpr,Summary,Duplicates");

                    // Duplicates -- Contact
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && fieldNames.Contains("contid"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

                        // Null contid values form a single group in GROUP BY, so two or more rows
                        // with a null contid are also returned as a duplicate.
                        var selectString = "SELECT [contid], count(*) FROM [dmhewpr] GROUP BY [contid] HAVING count(*) > 1";

                        var dr = this.Database.GetDataReader(selectString, "dmhewpr");
                        if (dr != null)
                        {
                            var count = 0;
                            // Cancellation is not tested inside this loop, only before the query
                            // is run.
                            while (dr.Read())
                            {
                                // The last argument is true for the first duplicate and again each
                                // time count wraps back to zero after 100,000 rows. For example,
                                // rows 1 and 100,001 pass true.
                                HealthCheckerFeedback.LogTableError("dmhewpr", dr, $"Duplicate values '{ dr.GetExpression("contid") }' found in 'contid'. This should be unique.", "contid", "Contact ID", count == 0);
                                count++;
                                if (count == 100000) count = 0;
                            }

                            // Close off.
                            dr.Close();
                            dr = null;
                        }
                    }

                    // Duplicates -- Primary
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && !this.IsPreMigrationHealthCheck && fieldNames.Contains("id"))
                    {
                        // The id duplicate check is skipped in a pre-migration run. This matches
                        // the id rule above, which allows zero ids then; many zero ids would
                        // otherwise all fall into one duplicate group.
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

                        var selectString = "SELECT [id], count(*) FROM [dmhewpr] GROUP BY [id] HAVING count(*) > 1";

                        var dr = this.Database.GetDataReader(selectString, "dmhewpr");
                        if (dr != null)
                        {
                            var count = 0;
                            while (dr.Read())
                            {
                                // Unlike the contid check, this finding uses id and the Unique ID
                                // label as its key.
                                HealthCheckerFeedback.LogTableError("dmhewpr", dr, $"Duplicate values '{ dr.GetExpression("id") }' found in 'id'. This should be unique.", "id", "Unique ID", count == 0);
                                count++;
                                if (count == 100000) count = 0;
                            }

                            // Close off.
                            dr.Close();
                            dr = null;
                        }
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.dmhewpr,Summary,Duplicates");
                }

                if (this.DoCheckRule(HealthCheckerRuleTypes.Table_Orphans))
                {
                    // The orphan check needs contid in the child table. Its own timing entry
                    // starts only inside this block.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && fieldNames.Contains("contid"))
                    {
                        HealthCheckerFeedback.LogStartTime("DHC.Table.dmhewpr,dmcont,Orphans");
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");

                        // Fields of the parent table
                        var possibleParentTables = this.Database.GetAllFieldNames("dmcont", "dmhewpr");
                        if (possibleParentTables.Contains("contid"))
                        {
                            // The LEFT OUTER JOIN keeps every child row, and the parent.[contid]
                            // is null filter then leaves only the rows with no matching parent. A
                            // contid of 0 is left out because the required-field check reports it
                            // as empty. A null contid also fails the <> comparison in SQL, so it
                            // is not returned either.
                            var selectString = "SELECT child.* FROM [dmhewpr] child LEFT OUTER JOIN [dmcont] parent on child.[contid] = parent.[contid] where parent.[contid] is null and (child.[contid] <> (0)) ";

                            var dr = this.Database.GetDataReader(selectString, "dmhewpr");
                            if (dr != null)
                            {
                                var count = 0;
                                while (dr.Read())
                                {
                                    // ToKeyDisplayText formats the unmatched contid for the
                                    // message. The first-row flag follows the same wrap-at-100,000
                                    // pattern as the duplicate loops.
                                    HealthCheckerFeedback.LogTableError("dmhewpr", dr, $"Referential integrity issue. No matching record can be found in 'dmcont' for foreign key '{dr["contid"].ToKeyDisplayText()}'", "contid", "Contact ID", count == 0);
                                    count++;
                                    if (count == 100000) count = 0;
                                }

                                // Close off.
                                dr.Close();
                                dr = null;
                            }
                        }

                        // Closes the timing started when this block began, so it runs only when
                        // the contid column was present and the process was not cancelled.
                        HealthCheckerFeedback.LogEndTime("DHC.Table.dmhewpr,dmcont,Orphans"); 
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.dmhewpr,Orphans");
                }
            }

            HealthCheckerFeedback.LogPhaseEnd();
        }
    }
}
