/*
 * Validates the contents of the clist table (price list records) as one phase of the SQL Server
 * company database health check, and reports bad rows through HealthCheckerFeedback. Column names
 * are read once and used to choose which checks can run, so a missing column drops its check
 * rather than failing a query. One pass over SELECT * tests each row for unreadable numeric
 * values, very old dates, empty required fields and cl_fcdec values outside 0 to 9. GROUP BY
 * queries then find repeated cl_code|cl_curr pairs and repeated ids, and a LEFT JOIN finds rows
 * whose cl_curr has no zxchg currency. Each section is gated by DoCheckRule and the cancellation
 * flag, and is bracketed by start and end timing calls keyed by the same string.
 */
using System;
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
        /// Runs the clist checks in a fixed order: row values, then duplicates, then orphans.
        /// LogPhaseStart at the top is paired with LogPhaseEnd at the bottom.
        /// </summary>
        private void ValidateTable_clist()
        {
            HealthCheckerFeedback.LogPhaseStart("Table clist", "clist", "Price List");
            // When clist does not exist, no check runs and only the phase start and end are
            // logged.
            if (Database.DoesTableExist("clist"))
            {
                #region Variables

                // Counts up to 100000 and is then reset; it is reused as a fresh counter in the
                // duplicate and orphan loops.
                var transBatchCount = 0;
                // Starts true and is only ever set to false in this method, so it records whether
                // the row pass has logged any problem. It is handed to the row-pass log calls as
                // their final argument, except for the date messages.
                var transGoodStatus = true;
                // Numbers the progress messages: 1 after the first 100000 counts, 2 after the next
                // 100000, and so on.
                var transPhase = 0;
                // Only receives the raw read and is never examined afterwards; the read itself is
                // the test.
                var transCheckValue = string.Empty;
                #endregion

                #region Check that the fields used in this health check exist

                // Field names come from the live table, so each check below can skip columns the
                // schema lacks. The same list serves for membership tests and for column ordinals.
                var fields = Database.GetAllFieldNames("clist");
                var fieldsTimestamp = new List<string>();

                // Only id and cl_fcdec are probed for readability, and only when the NotNull rule
                // is enabled.
                if (DoCheckRule(HealthCheckerRuleTypes.NotNull))
                {
                    if (fields.Contains("id")) fieldsTimestamp.Add("id");
                    if (fields.Contains("cl_fcdec")) fieldsTimestamp.Add("cl_fcdec");
                }

                // Each entry pairs a column ordinal with its name, so the row loop can use
                // ordinal-based reader calls.
                var fieldsDate = new List<KeyValuePair<int, string>>();

                if (DoCheckRule(HealthCheckerRuleTypes.OldDate))
                {
                    // GetArrayIndex gives the position in the field list. That position is used as
                    // the ordinal in the SELECT * reader, so the two column orders must agree.
                    if (fields.Contains("datecreated")) fieldsDate.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datecreated"), "datecreated"));
                    if (fields.Contains("datemodified")) fieldsDate.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datemodified"), "datemodified"));
                }

                // Unlike the two lists above, this one is filled whatever rules are enabled; each
                // column's rule is checked per row inside the switch.
                var fieldsAll = new List<KeyValuePair<int, string>>();

                if (fields.Contains("id")) fieldsAll.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("id"), "id"));
                if (fields.Contains("datecreated")) fieldsAll.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datecreated"), "datecreated"));
                if (fields.Contains("datemodified")) fieldsAll.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datemodified"), "datemodified"));
                if (fields.Contains("state")) fieldsAll.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("state"), "state"));
                if (fields.Contains("cl_code")) fieldsAll.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("cl_code"), "cl_code"));
                if (fields.Contains("cl_desc")) fieldsAll.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("cl_desc"), "cl_desc"));
                if (fields.Contains("cl_fcdec")) fieldsAll.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("cl_fcdec"), "cl_fcdec"));

                #endregion

                //-------------------------------------------------------------------------------------------------
                if (fieldsTimestamp.Count > 0 || fieldsDate.Count > 0 || fieldsAll.Count > 0)
                {
                    // The row pass runs when at least one column of interest exists. Because
                    // fieldsAll draws on seven columns, it is skipped only when none of them are
                    // present.
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.clist,Summary,Invalid values");
                    // SELECT * makes every column available to the log calls through the reader,
                    // including cl_code and cl_curr, which are named as the key columns in those
                    // calls.
                    var sqlReader = Database.GetDataReader("SELECT * FROM [clist]", "clist");
                    // A null reader skips the row checks, but LogEndTime below still closes the
                    // timing entry.
                    if (sqlReader != null)
                    {

                        // Cancellation is tested before every row, so a cancelled run stops
                        // partway through the table and falls through to Close.
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && sqlReader.Read())
                        {
                            // Collects the columns whose value could not be read on this row, so
                            // the switch below leaves them out.
                            var fieldFailed = new List<string>();

                            foreach (var failed in fieldsTimestamp)
                            {
                                try
                                {
                                    // Converting to string forces the provider to produce the
                                    // value; a stored value it cannot convert throws here, and
                                    // this loop detects exactly that.
                                    transCheckValue = sqlReader[failed].ToString();
                                }
                                catch (InvalidOperationException sqlOpEx)
                                {
                                    // The message text is matched to give a plainer explanation
                                    // for the decimal case; any other InvalidOperationException
                                    // text is reported as it stands.
                                    if (sqlOpEx.Message.StartsWith("The provider could not determine the Decimal value"))
                                    {
                                        HealthCheckerFeedback.LogTableError("clist", sqlReader, $"Cannot read value from 'clist.{failed}'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "cl_code|cl_curr", "Price List Code|F.Currency Code", transGoodStatus);
                                    }
                                    else
                                    {
                                        HealthCheckerFeedback.LogTableError("clist", sqlReader, $"Cannot read value from 'clist.{failed}'. Reason: {sqlOpEx.Message}.", "cl_code|cl_curr", "Price List Code|F.Currency Code", transGoodStatus);
                                    }
                                    // Only this branch marks the column as failed. The general
                                    // catch below logs the error but leaves the column in the
                                    // switch checks.
                                    fieldFailed.Add(failed);
                                    transGoodStatus = false;
                                }
                                catch (Exception ex)
                                {
                                    HealthCheckerFeedback.LogTableError("clist", sqlReader, $"Cannot read value from 'clist.{failed}'. Reason: {ex.Message}.", "cl_code|cl_curr", "Price List Code|F.Currency Code", transGoodStatus);
                                    transGoodStatus = false;
                                }
                                // The counter advances once per probed column per row. With both
                                // id and cl_fcdec probed, a progress message therefore appears
                                // every 50000 rows.
                                transBatchCount++;
                                if (transBatchCount == 100000)
                                {
                                    transPhase++;
                                    HealthCheckerFeedback.LogPhaseMessage($"Checking for invalid values batch {transPhase}");
                                    transBatchCount = 0;
                                }
                            }

                            // Only non-null dates with a year before 1899 are reported; a date in
                            // 1900 or later passes silently.
                            foreach (var fail in fieldsDate.Where(fail => !sqlReader.IsDBNull(fail.Key) && sqlReader.GetDateTime(fail.Key).Year < 1899))
                            {
                                var operaInspectDate = sqlReader.GetDateTime(fail.Key);
                                // Years before 1753 are errors and years from 1753 to 1898 are
                                // warnings, so 1700 gives an error and 1850 a warning. Date
                                // messages identify the row by id and always pass true as the
                                // final flag.
                                if (operaInspectDate.Year < 1753)
                                {
                                    HealthCheckerFeedback.LogTableError("clist", sqlReader, $"Invalid date '{operaInspectDate:dd/MM/yyyy}' in field '{fail.Value}'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                }
                                else
                                {
                                    HealthCheckerFeedback.LogTableWarning("clist", sqlReader, $"Suspect date '{operaInspectDate:dd/MM/yyyy}' in field '{fail.Value}'. Very old date encountered.", "id", "Unique ID", true);
                                }
                            }

                            // A state read as the text "2" marks pre-migration data. On such rows
                            // the empty-value findings below become warnings instead of errors,
                            // though transGoodStatus is still cleared.
                            var isPreMigrationData = fields.Contains("state") && sqlReader["state"].ToString() == "2";

                            // Columns that failed the readability probe on this row are skipped,
                            // since reading them again through the typed getters would fail the
                            // same way.
                            foreach (var fail in fieldsAll.Where(fail => !fieldFailed.Contains(fail.Value)))
                            {
                                switch (fail.Value)
                                {
                                    case "id":
                                        if (DoCheckRule(HealthCheckerRuleTypes.ValueNull))
                                        {
                                            // A null id always fails. A zero id fails only outside
                                            // a pre-migration health check, where zero ids are
                                            // accepted.
                                            if (sqlReader.IsDBNull(fail.Key) || (sqlReader.GetInt32Safe(fail.Key) == 0 && !IsPreMigrationHealthCheck))
                                            {

                                                if (isPreMigrationData)
                                                    HealthCheckerFeedback.LogTableWarning("clist", sqlReader, "Field 'clist.id' value is empty but should have a value", "cl_code|cl_curr", "Price List Code|F.Currency Code", transGoodStatus);
                                                else
                                                    HealthCheckerFeedback.LogTableError("clist", sqlReader, "Field 'clist.id' value is empty but should have a value", "cl_code|cl_curr", "Price List Code|F.Currency Code", transGoodStatus);

                                                transGoodStatus = false;
                                            }
                                        }
                                        break;
                                    case "datecreated":
                                        if (DoCheckRule(HealthCheckerRuleTypes.ValueNull))
                                        {
                                            // VariantBlankDate, defined on the checker, is treated
                                            // the same as null.
                                            if (sqlReader.IsDBNull(fail.Key) || sqlReader.GetDateTime(fail.Key) == VariantBlankDate)
                                            {

                                                if (isPreMigrationData)
                                                    HealthCheckerFeedback.LogTableWarning("clist", sqlReader, "Field 'clist.datecreated' value is empty but should have a value", "cl_code|cl_curr", "Price List Code|F.Currency Code", transGoodStatus);
                                                else
                                                    HealthCheckerFeedback.LogTableError("clist", sqlReader, "Field 'clist.datecreated' value is empty but should have a value", "cl_code|cl_curr", "Price List Code|F.Currency Code", transGoodStatus);

                                                transGoodStatus = false;
                                            }
                                        }
                                        break;
                                    case "datemodified":
                                        if (DoCheckRule(HealthCheckerRuleTypes.ValueNull))
                                        {
                                            if (sqlReader.IsDBNull(fail.Key) || sqlReader.GetDateTime(fail.Key) == VariantBlankDate)
                                            {

                                                if (isPreMigrationData)
                                                    HealthCheckerFeedback.LogTableWarning("clist", sqlReader, "Field 'clist.datemodified' value is empty but should have a value", "cl_code|cl_curr", "Price List Code|F.Currency Code", transGoodStatus);
                                                else
                                                    HealthCheckerFeedback.LogTableError("clist", sqlReader, "Field 'clist.datemodified' value is empty but should have a value", "cl_code|cl_curr", "Price List Code|F.Currency Code", transGoodStatus);

                                                transGoodStatus = false;
                                            }
                                        }
                                        break;
                                    case "state":
                                        if (DoCheckRule(HealthCheckerRuleTypes.ValueNull))
                                        {
                                            // state is read as a 16-bit integer, and zero counts
                                            // as empty alongside null.
                                            if (sqlReader.IsDBNull(fail.Key) || sqlReader.GetInt16Safe(fail.Key) == 0)
                                            {

                                                if (isPreMigrationData)
                                                    HealthCheckerFeedback.LogTableWarning("clist", sqlReader, "Field 'clist.state' value is empty but should have a value", "cl_code|cl_curr", "Price List Code|F.Currency Code", transGoodStatus);
                                                else
                                                    HealthCheckerFeedback.LogTableError("clist", sqlReader, "Field 'clist.state' value is empty but should have a value", "cl_code|cl_curr", "Price List Code|F.Currency Code", transGoodStatus);

                                                transGoodStatus = false;
                                            }
                                        }
                                        break;
                                    case "cl_code":
                                        if (DoCheckRule(HealthCheckerRuleTypes.ValueNull))
                                        {
                                            // Null and the empty string both count as missing; the
                                            // result of GetStringSafe is compared as it is
                                            // returned.
                                            if (sqlReader.IsDBNull(fail.Key) || sqlReader.GetStringSafe(fail.Key) == "")
                                            {
                                                if (isPreMigrationData)
                                                    HealthCheckerFeedback.LogTableWarning("clist", sqlReader, "Field 'clist.cl_code' value is empty but should have a value", "cl_code|cl_curr", "Price List Code|F.Currency Code", transGoodStatus);
                                                else
                                                    HealthCheckerFeedback.LogTableError("clist", sqlReader, "Field 'clist.cl_code' value is empty but should have a value", "cl_code|cl_curr", "Price List Code|F.Currency Code", transGoodStatus);

                                                transGoodStatus = false;
                                            }
                                        }
                                        break;
                                    case "cl_desc":
                                        if (DoCheckRule(HealthCheckerRuleTypes.ValueNull))
                                        {
                                            if (sqlReader.IsDBNull(fail.Key) || sqlReader.GetStringSafe(fail.Key) == "")
                                            {

                                                if (isPreMigrationData)
                                                    HealthCheckerFeedback.LogTableWarning("clist", sqlReader, "Field 'clist.cl_desc' value is empty but should have a value", "cl_code|cl_curr", "Price List Code|F.Currency Code", transGoodStatus);
                                                else
                                                    HealthCheckerFeedback.LogTableError("clist", sqlReader, "Field 'clist.cl_desc' value is empty but should have a value", "cl_code|cl_curr", "Price List Code|F.Currency Code", transGoodStatus);

                                                transGoodStatus = false;
                                            }
                                        }
                                        break;
                                    case "cl_fcdec":
                                        if (DoCheckRule(HealthCheckerRuleTypes.MinValue))
                                        {
                                            // Null cl_fcdec values pass both range checks.
                                            if (!sqlReader.IsDBNull(fail.Key))
                                            {
                                                var checkValue = sqlReader.GetDecimalSafe(fail.Key);

                                                var minThisField = 0m;
                                                // Zero is exempt from the minimum test. With a
                                                // minimum of 0, a value of -1 is logged, while 0 and
                                                // 0.5 are not.
                                                if (checkValue != 0 && sqlReader.FieldValueIsLess(fail.Key, minThisField))
                                                {

                                                    HealthCheckerFeedback.LogTableError("clist", sqlReader, $"Field 'clist.cl_fcdec' value '{checkValue}' is less than the allowed minimum value '{minThisField}' that should be stored in the database field", "cl_code|cl_curr", "Price List Code|F.Currency Code", transGoodStatus);
                                                    transGoodStatus = false;
                                                }
                                            }
                                        }

                                        if (DoCheckRule(HealthCheckerRuleTypes.MaxValue))
                                        {
                                            if (!sqlReader.IsDBNull(fail.Key))
                                            {
                                                var checkValue = sqlReader.GetDecimalSafe(fail.Key);

                                                // Together the two blocks allow 0 to 9: 12 is logged
                                                // as above the maximum, but 9 is not.
                                                var maxThisField = 9m;

                                                if (checkValue != 0 && sqlReader.FieldValueIsGreater(fail.Key, maxThisField))
                                                {
                                                    HealthCheckerFeedback.LogTableError("clist", sqlReader, $"Field 'clist.cl_fcdec' value '{checkValue}' is greater than the allowed maximum value '{maxThisField}' that should be stored in the database field", "cl_code|cl_curr", "Price List Code|F.Currency Code", transGoodStatus);
                                                    transGoodStatus = false;
                                                }
                                            }
                                        }
                                        break;

                                }
                            }
                        }
                        // Closing here releases the reader before the duplicate and orphan queries
                        // open their own.
                        sqlReader.Close();
                        sqlReader = null;
                    }
                    // Closes the invalid-values timing opened above, including when the reader was
                    // null or the run was cancelled.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.clist,Summary,Invalid values");
                }

                //-------------------------------------------------------------------------------------------------
                if (DoCheckRule(HealthCheckerRuleTypes.Duplicate))
                {
                    // One timing entry covers both duplicate queries and is closed after them,
                    // whether or not either query runs.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.clist,Summary,Duplicates");
                    // This query needs both key columns. It returns one row per repeated cl_code
                    // and cl_curr pair with its count, not one row per duplicate record.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && fields.Contains("cl_code") && fields.Contains("cl_curr"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                        var sqlReader = Database.GetDataReader("SELECT [cl_code],[cl_curr], count(*) FROM [clist] GROUP BY [cl_code],[cl_curr] HAVING count(*) > 1", "clist");
                        if (sqlReader != null)
                        {
                            // The counter restarts, so the final flag is true on the first group
                            // and again after every 100000 groups.
                            transBatchCount = 0;
                            while (sqlReader.Read())
                            {
                                // The displayed key is built from the grouped columns, named in
                                // the same pipe-separated form as the key-column argument.
                                HealthCheckerFeedback.LogTableError("clist", sqlReader, "Duplicate values '" + sqlReader.GetExpression("cl_code|cl_curr") + "' found in 'cl_code|cl_curr'. This should be unique.", "cl_code|cl_curr", "Price List Code|F.Currency Code", transBatchCount == 0);
                                transBatchCount++;
                                if (transBatchCount == 100000) transBatchCount = 0;
                            }
                            sqlReader.Close();
                            sqlReader = null;
                        }
                    }

                    // The id duplicate check is skipped during a pre-migration health check, in
                    // line with the acceptance of zero ids there.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && fields.Contains("id"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                        var sqlReader = Database.GetDataReader("SELECT [id], count(*) FROM [clist] GROUP BY [id] HAVING count(*) > 1", "clist");
                        if (sqlReader != null)
                        {
                            transBatchCount = 0;
                            while (sqlReader.Read())
                            {
                                // Uses the same batching as the pair query; the flag is true on
                                // the first repeated id.
                                HealthCheckerFeedback.LogTableError("clist", sqlReader, "Duplicate values '" + sqlReader.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", transBatchCount == 0);
                                transBatchCount++;
                                if (transBatchCount == 100000) transBatchCount = 0;
                            }
                            sqlReader.Close();
                            sqlReader = null;
                        }
                    }
                    HealthCheckerFeedback.LogEndTime("DHC.Table.clist,Summary,Duplicates");
                }

                //-------------------------------------------------------------------------------------------------
                if (DoCheckRule(HealthCheckerRuleTypes.Orphan))
                {
                    // Orphan detection needs the foreign key column cl_curr in clist. Cancellation
                    // is checked only here, not inside the loop that follows.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && fields.Contains("cl_curr"))
                    {
                        HealthCheckerFeedback.LogStartTime("DHC.Table.clist,zxchg,Orphans");
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
                        // The parent table's fields are fetched with clist passed as a second
                        // argument, and the join runs only if zxchg has xc_curr.
                        var parentFields = Database.GetAllFieldNames("zxchg", "clist");
                        if (parentFields.Contains("xc_curr"))
                        {
                            // A LEFT JOIN filtered to a null parent key selects clist rows with no
                            // matching zxchg currency. Blank cl_curr values are excluded, so an
                            // unset currency is not reported as an orphan.
                            var sqlReader = Database.GetDataReader("SELECT child.* FROM [clist] child LEFT OUTER JOIN [zxchg] parent on child.[cl_curr] = parent.[xc_curr] where parent.[xc_curr] is null and (child.[cl_curr] <> '') ", "clist");
                            if (sqlReader != null)
                            {
                                transBatchCount = 0;
                                while (sqlReader.Read())
                                {
                                    // ToKeyDisplayText formats the unmatched currency code for the
                                    // message; the row is again identified by cl_code|cl_curr.
                                    HealthCheckerFeedback.LogTableError("clist", sqlReader, "Referential integrity issue. No matching record can be found in 'zxchg' for foreign key '" + sqlReader["cl_curr"].ToKeyDisplayText() + "'", "cl_code|cl_curr", "Price List Code|F.Currency Code", transBatchCount == 0);
                                    transBatchCount++;
                                    if (transBatchCount == 100000) transBatchCount = 0;
                                }
                                sqlReader.Close();
                                sqlReader = null;
                            }
                        }
                        // Closes the zxchg orphan timing, including when zxchg lacks xc_curr and
                        // no query ran.
                        HealthCheckerFeedback.LogEndTime("DHC.Table.clist,zxchg,Orphans");
                    }
                    // A table-level Orphans timing end is logged whenever the Orphan rule is
                    // enabled, including when the zxchg check itself was skipped.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.clist,Orphans");
                }
            }

            // Runs on every path, including when clist is missing, so each LogPhaseStart has a
            // matching end.
            HealthCheckerFeedback.LogPhaseEnd();
        }

    }
}
