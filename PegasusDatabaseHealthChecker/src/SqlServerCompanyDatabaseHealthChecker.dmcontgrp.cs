using System;
using System.Collections.Generic;
using System.Data;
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
        /// Checks the dmcontgrp table in stages: unreadable values, old dates, required values,
        /// duplicate ids and orphaned links. Each stage can be switched off by its rule type, and
        /// each later stage checks for cancellation before it starts. The phase is always closed at
        /// the end, even when the table does not exist.
        /// </summary>
        private void ValidateTable_dmcontgrp()
        {
            HealthCheckerFeedback.LogPhaseStart("Table dmcontgrp", "dmcontgrp", "Contacts/Group");

            // When the table is absent, nothing is checked and only the phase start and end are
            // logged.
            if (Database.DoesTableExist("dmcontgrp"))
            {
                // **********************************************************************
                // * Get all field names
                // **********************************************************************
                string[] fieldNames = Database.GetAllFieldNames("dmcontgrp");

                // **********************************************************************
                // * Get the non nullable field names
                // **********************************************************************
                var nullableErrors = new List<string>();

                // The read check only runs for columns that are both enabled by the rule and
                // present in the table. A column that is missing from the schema is skipped rather
                // than reported.
                if (DoCheckRule(HealthCheckerRuleTypes.NullableCheck) && fieldNames.Contains("id")) nullableErrors.Add("id");
                if (DoCheckRule(HealthCheckerRuleTypes.NullableCheck) && fieldNames.Contains("contgrpid")) nullableErrors.Add("contgrpid");
                if (DoCheckRule(HealthCheckerRuleTypes.NullableCheck) && fieldNames.Contains("contid")) nullableErrors.Add("contid");

                if (DoCheckRule(HealthCheckerRuleTypes.NullableCheck) && fieldNames.Contains("groupid")) nullableErrors.Add("groupid");

                // **********************************************************************
                // * Get list of fields with date types
                // **********************************************************************
                var dateErrors = new List<KeyValuePair<int, string>>();
                
                // The column ordinal is stored with the name so that the row loop can use IsDBNull
                // and GetDateTime by index. This assumes that GetAllFieldNames returns columns in
                // the same order as SELECT *.
                if (DoCheckRule(HealthCheckerRuleTypes.DateOutOfRangeCheck) && fieldNames.Contains("datecreated")) dateErrors.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datecreated"), "datecreated"));
                if (DoCheckRule(HealthCheckerRuleTypes.DateOutOfRangeCheck) && fieldNames.Contains("datemodified")) dateErrors.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datemodified"), "datemodified"));

                // **********************************************************************
                // * Get list of fields that must have a value
                // **********************************************************************
                var requiredFields = new List<KeyValuePair<int, string>>();
                // This list is built whether or not the required rule is on, so the full table
                // scan can still run with only this list filled. The rule is tested per field
                // inside the loop.
                if (fieldNames.Contains("id")) requiredFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("id"), "id"));
                if (fieldNames.Contains("datecreated")) requiredFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datecreated"), "datecreated"));
                if (fieldNames.Contains("datemodified")) requiredFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datemodified"), "datemodified"));
                if (fieldNames.Contains("state")) requiredFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("state"), "state"));
                if (fieldNames.Contains("contgrpid")) requiredFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("contgrpid"), "contgrpid"));
                if (fieldNames.Contains("contid")) requiredFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("contid"), "contid"));
                if (fieldNames.Contains("groupid")) requiredFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("groupid"), "groupid"));

                // **********************************************************************
                // * Check for nullable and empty values
                // **********************************************************************
                if (nullableErrors.Count > 0 || dateErrors.Count > 0 || requiredFields.Count > 0)
                {
                    // **********************************************************************
                    // * Read dmcontgrp
                    // **********************************************************************
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    // The start and end timing keys must match exactly, or the summary timing for
                    // this stage cannot be paired.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.dmcontgrp,Summary,Invalid values");
                    // A null reader means the query could not be run. In that case the scan is
                    // skipped but the end time is still logged.
                    SqlDataReader tableReader = Database.GetDataReader("SELECT * FROM [dmcontgrp]", "dmcontgrp");
                    if (tableReader != null)
                    {
                        // This counts field reads, not rows, because it is increased inside the
                        // per-field loop. With three nullable fields checked, a batch message
                        // appears roughly every 33,334 rows.
                        int recordNumber = 0;
                        // This is shared by the read check and the required check, so the table
                        // header is printed before the first problem found by either one.
                        Boolean reportTableHeader = true;
                        int progressBatchNumber = 0;

                        // Cancellation is tested once per row, so the current row is always
                        // finished before the loop stops.
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && tableReader.Read())
                        {
                            // Only check for nulls if flags have been set
                            var nullableErrorFields = new List<string>();

                            // Forcing each value to a string makes the provider convert it. A
                            // value that cannot be converted throws here instead of breaking a
                            // later check on the same row.
                            foreach (var fieldName in nullableErrors)
                            {
                                try
                                {
                                    // The result is thrown away on purpose; only the exception
                                    // matters.
                                    tableReader[fieldName].ToString();
                                }
                                catch (InvalidOperationException ioe)
                                {
                                    // This is matched on the provider's message text, so a change
                                    // to that text makes the overflow case fall through to the
                                    // generic reason.
                                    if (ioe.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("dmcontgrp", tableReader, "Cannot read value from 'dmcontgrp." + fieldName + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", reportTableHeader);
                                    else
                                        HealthCheckerFeedback.LogTableError("dmcontgrp", tableReader, "Cannot read value from 'dmcontgrp." + fieldName + "'. Reason: " + ioe.Message + ".", "id", "Id", reportTableHeader);

                                    // Only InvalidOperationException failures are recorded here.
                                    // The required check then skips these fields for this row
                                    // instead of reading them again and throwing. A failure caught
                                    // by the general handler is not recorded, so that field is
                                    // still read later.
                                    nullableErrorFields.Add(fieldName);
                                    reportTableHeader = false;
                                }
                                catch (Exception ex)
                                {
                                    HealthCheckerFeedback.LogTableError("dmcontgrp", tableReader, "Cannot read value from 'dmcontgrp." + fieldName + "'. Reason: " + ex.Message + ".", "id", "Id", reportTableHeader);
                                    reportTableHeader = false;
                                }

                                // This sits inside the per-field loop, so it only counts when at
                                // least one nullable field is being checked. With none, no batch
                                // messages appear.
                                recordNumber++;
                                if (recordNumber == 100000)
                                {
                                    progressBatchNumber++;
                                    HealthCheckerFeedback.LogPhaseMessage(String.Format("Checking for invalid values batch {0}", progressBatchNumber));
                                    recordNumber = 0;
                                }
                            }

                            // Only check for out of range dates if flags have been set
                            foreach (var item in dateErrors)
                            {
                                // Nulls are left to the required check. This check only looks at
                                // dates that have a value.
                                if (!tableReader.IsDBNull(item.Key))
                                    if (tableReader.GetDateTime(item.Key).Year < 1899)
                                    {
                                        // Years 1753 to 1898 are warnings only. Earlier years are
                                        // errors because 1753 is the lowest year a SQL Server
                                        // datetime can hold. A date in 1753 logs an error if its
                                        // year is 1752 or earlier; a date in 1850 logs a warning.
                                        var dtDate = tableReader.GetDateTime(item.Key);

                                        if (dtDate.Year < 1753)
                                            HealthCheckerFeedback.LogTableError("dmcontgrp", tableReader, "Invalid date '" + dtDate.ToString("dd/MM/yyyy") + "' in field '" + item.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                        else
                                            HealthCheckerFeedback.LogTableWarning("dmcontgrp", tableReader, "Suspect date '" + dtDate.ToString("dd/MM/yyyy") + "' in field '" + item.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                    }
                            }

                            // Only check for empty values if enabled
                            var isTableOK = fieldNames.Contains("state") && tableReader["state"].ToString() == "2";

                            // A row whose state is 2 has its empty values reported as warnings
                            // instead of errors. If the table has no state column, every row is
                            // treated as not 2.
                            foreach (var item in requiredFields)
                            {
                                // This skips fields that already failed to read on this row, so
                                // the same bad value is not read again and reported twice.
                                if (!nullableErrorFields.Contains(item.Value))
                                    switch (item.Value)
                                    {
                                        case "id":
                                            if (DoCheckRule(HealthCheckerRuleTypes.RequiredCheck))
                                            {
                                                // A zero id counts as empty except in a
                                                // pre-migration check, where zero is allowed. A null
                                                // id is always reported.
                                                if (tableReader.IsDBNull(item.Key) || (tableReader.GetInt32Safe(item.Key) == 0 && !IsPreMigrationHealthCheck))
                                                {
                                                    if (isTableOK) HealthCheckerFeedback.LogTableWarning("dmcontgrp", tableReader, "Field 'dmcontgrp.id' value is empty but should have a value", "id", "Id", reportTableHeader);
                                                    else HealthCheckerFeedback.LogTableError("dmcontgrp", tableReader, "Field 'dmcontgrp.id' value is empty but should have a value", "id", "Id", reportTableHeader);
                                                    reportTableHeader = false; // Only show heading once per table
                                                }
                                            }
                                            break;
                                        case "datecreated":
                                            if (DoCheckRule(HealthCheckerRuleTypes.RequiredCheck))
                                            {
                                                // A date equal to the shared blank-date value counts
                                                // as empty, the same as null.
                                                if (tableReader.IsDBNull(item.Key) || tableReader.GetDateTime(item.Key) == VariantBlankDate)
                                                {
                                                    if (isTableOK) HealthCheckerFeedback.LogTableWarning("dmcontgrp", tableReader, "Field 'dmcontgrp.datecreated' value is empty but should have a value", "id", "Id", reportTableHeader);
                                                    else HealthCheckerFeedback.LogTableError("dmcontgrp", tableReader, "Field 'dmcontgrp.datecreated' value is empty but should have a value", "id", "Id", reportTableHeader);
                                                    reportTableHeader = false; // Only show heading once per table
                                                }
                                            }
                                            break;
                                        case "datemodified":
                                            if (DoCheckRule(HealthCheckerRuleTypes.RequiredCheck))
                                            {
                                                if (tableReader.IsDBNull(item.Key) || tableReader.GetDateTime(item.Key) == VariantBlankDate)
                                                {
                                                    if (isTableOK) HealthCheckerFeedback.LogTableWarning("dmcontgrp", tableReader, "Field 'dmcontgrp.datemodified' value is empty but should have a value", "id", "Id", reportTableHeader);
                                                    else HealthCheckerFeedback.LogTableError("dmcontgrp", tableReader, "Field 'dmcontgrp.datemodified' value is empty but should have a value", "id", "Id", reportTableHeader);
                                                    reportTableHeader = false; // Only show heading once per table
                                                }
                                            }
                                            break;
                                        case "state":
                                            if (DoCheckRule(HealthCheckerRuleTypes.RequiredCheck))
                                            {
                                                // State is read as a 16-bit value, while the id
                                                // columns are read as 32-bit values.
                                                if (tableReader.IsDBNull(item.Key) || tableReader.GetInt16Safe(item.Key) == 0)
                                                {
                                                    if (isTableOK) HealthCheckerFeedback.LogTableWarning("dmcontgrp", tableReader, "Field 'dmcontgrp.state' value is empty but should have a value", "id", "Id", reportTableHeader);
                                                    else HealthCheckerFeedback.LogTableError("dmcontgrp", tableReader, "Field 'dmcontgrp.state' value is empty but should have a value", "id", "Id", reportTableHeader);
                                                    reportTableHeader = false; // Only show heading once per table
                                                }
                                            }
                                            break;
                                        case "contgrpid":
                                            if (DoCheckRule(HealthCheckerRuleTypes.RequiredCheck))
                                            {
                                                if (tableReader.IsDBNull(item.Key) || tableReader.GetInt32Safe(item.Key) == 0)
                                                {
                                                    if (isTableOK) HealthCheckerFeedback.LogTableWarning("dmcontgrp", tableReader, "Field 'dmcontgrp.contgrpid' value is empty but should have a value", "id", "Id", reportTableHeader);
                                                    else HealthCheckerFeedback.LogTableError("dmcontgrp", tableReader, "Field 'dmcontgrp.contgrpid' value is empty but should have a value", "id", "Id", reportTableHeader);
                                                    reportTableHeader = false; // Only show heading once per table
                                                }
                                            }
                                            break;
                                        case "contid":
                                            if (DoCheckRule(HealthCheckerRuleTypes.RequiredCheck))
                                            {
                                                if (tableReader.IsDBNull(item.Key) || tableReader.GetInt32Safe(item.Key) == 0)
                                                {
                                                    if (isTableOK) HealthCheckerFeedback.LogTableWarning("dmcontgrp", tableReader, "Field 'dmcontgrp.contid' value is empty but should have a value", "id", "Id", reportTableHeader);
                                                    else HealthCheckerFeedback.LogTableError("dmcontgrp", tableReader, "Field 'dmcontgrp.contid' value is empty but should have a value", "id", "Id", reportTableHeader);
                                                    reportTableHeader = false; // Only show heading once per table
                                                }
                                            }
                                            break;
                                        case "groupid":
                                            if (DoCheckRule(HealthCheckerRuleTypes.RequiredCheck))
                                            {
                                                if (tableReader.IsDBNull(item.Key) || tableReader.GetInt32Safe(item.Key) == 0)
                                                {
                                                    if (isTableOK) HealthCheckerFeedback.LogTableWarning("dmcontgrp", tableReader, "Field 'dmcontgrp.groupid' value is empty but should have a value", "id", "Id", reportTableHeader);
                                                    else HealthCheckerFeedback.LogTableError("dmcontgrp", tableReader, "Field 'dmcontgrp.groupid' value is empty but should have a value", "id", "Id", reportTableHeader);
                                                    reportTableHeader = false; // Only show heading once per table
                                                }
                                            }
                                            break;
                                    }
                            }
                        }

                        // **********************************************************************
                        // * Tidy up before exit
                        // **********************************************************************
                        tableReader.Close();
                        // The reader is closed before the next query is opened. The query results
                        // are read while the connection is open, so leaving this reader open could
                        // block the next reader on the same connection.
                        tableReader = null;
                    }
                    HealthCheckerFeedback.LogEndTime("DHC.Table.dmcontgrp,Summary,Invalid values");
                }

                // **********************************************************************
                // * Check for duplicates
                // **********************************************************************
                if (DoCheckRule(HealthCheckerRuleTypes.DuplicateCheck))
                {
                    HealthCheckerFeedback.LogStartTime("DHC.Table.dmcontgrp,Summary,Duplicates");

                    // The id duplicate check is skipped in a pre-migration check, which matches
                    // zero ids being allowed above. The contgrpid check below still runs in that
                    // case.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && fieldNames.Contains("id"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

                        // Only groups with more than one row are returned, so each row read here
                        // is one duplicated value, not one row per copy.
                        SqlDataReader tableReader = Database.GetDataReader("SELECT [id], count(*) FROM [dmcontgrp] GROUP BY [id] HAVING count(*) > 1", "dmcontgrp");
                        if (tableReader != null)
                        {
                            int recordNumber = 0;
                            while (tableReader.Read())
                            {
                                // The table header is printed only with the first duplicate. The
                                // counter wraps at 100,000, so the header is printed again after
                                // that many.
                                HealthCheckerFeedback.LogTableError("dmcontgrp", tableReader, "Duplicate values '" + tableReader.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", recordNumber == 0);
                                recordNumber++;
                                if (recordNumber == 100000) recordNumber = 0;
                            }
                            // **********************************************************************
                            // * Tidy up before exit
                            // **********************************************************************
                            tableReader.Close();
                            tableReader = null;
                        }
                    }

                    // The contgrpid duplicate check is not limited by the pre-migration flag,
                    // unlike the id check.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && fieldNames.Contains("contgrpid"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

                        SqlDataReader tableReader = Database.GetDataReader("SELECT [contgrpid], count(*) FROM [dmcontgrp] GROUP BY [contgrpid] HAVING count(*) > 1", "dmcontgrp");
                        if (tableReader != null)
                        {
                            int recordNumber = 0;
                            while (tableReader.Read())
                            {
                                // Duplicate contgrpid values are reported keyed on contgrpid
                                // rather than id, because a grouped row carries no id.
                                HealthCheckerFeedback.LogTableError("dmcontgrp", tableReader, "Duplicate values '" + tableReader.GetExpression("contgrpid") + "' found in 'contgrpid'. This should be unique.", "contgrpid", "Contact Group ID", recordNumber == 0);
                                recordNumber++;
                                if (recordNumber == 100000) recordNumber = 0;
                            }
                            // **********************************************************************
                            // * Tidy up before exit
                            // **********************************************************************
                            tableReader.Close();
                            tableReader = null;
                        }
                    }
                   
                    HealthCheckerFeedback.LogEndTime("DHC.Table.dmcontgrp,Summary,Duplicates");
                }

                // **********************************************************************
                // * Check for orphaned records
                // **********************************************************************
                if (DoCheckRule(HealthCheckerRuleTypes.OrphanCheck))
                {
                    // The start time is logged only when this check runs, while the end time for
                    // the overall Orphans key is always logged below. The two do not always pair.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && fieldNames.Contains("groupid"))
                    {
                        HealthCheckerFeedback.LogStartTime("DHC.Table.dmcontgrp,dmgroup,Orphans");
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
                        // The parent key column is looked up first so the join is only run when
                        // dmgroup has a groupid column to join on.
                        string[] parentFieldNames = Database.GetAllFieldNames("dmgroup", "dmcontgrp");

                        if (parentFieldNames.Contains("groupid"))
                        {
                            // Child rows with groupid 0 are left out because zero is treated as
                            // having no link, not as a broken one. Null groupids are also left
                            // out, because the <> comparison is never true for them.
                            SqlDataReader tableReader = Database.GetDataReader("SELECT child.* FROM [dmcontgrp] child LEFT OUTER JOIN [dmgroup] parent on child.[groupid] = parent.[groupid] where parent.[groupid] is null and (child.[groupid] <> (0)) ", "dmcontgrp");
                            if (tableReader != null)
                            {
                                int recordNumber = 0;
                                while (tableReader.Read())
                                {
                                    // Orphans are reported keyed by the child row's id, with the
                                    // missing foreign key value shown in the message.
                                    HealthCheckerFeedback.LogTableError("dmcontgrp", tableReader, "Referential integrity issue. No matching record can be found in 'dmgroup' for foreign key '" + tableReader["groupid"].ToKeyDisplayText() + "'", "id", "Id", recordNumber == 0);
                                    recordNumber++;
                                    if (recordNumber == 100000) recordNumber = 0;
                                }

                                // **********************************************************************
                                // * Tidy up before exit
                                // **********************************************************************
                                tableReader.Close();
                                tableReader = null;
                            }
                        }
                        HealthCheckerFeedback.LogEndTime("DHC.Table.dmcontgrp,dmgroup,Orphans");
                    }

                    if (!HealthCheckerFeedback.Result.ProcessCancelled && fieldNames.Contains("contid"))
                    {
                        HealthCheckerFeedback.LogStartTime("DHC.Table.dmcontgrp,dmcont,Orphans");
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
                        string[] parentFieldNames = Database.GetAllFieldNames("dmcont", "dmcontgrp");

                        if (parentFieldNames.Contains("contid"))
                        {
                            // This follows the same rules as the dmgroup check: a zero or null
                            // contid is not treated as an orphan.
                            SqlDataReader tableReader = Database.GetDataReader("SELECT child.* FROM [dmcontgrp] child LEFT OUTER JOIN [dmcont] parent on child.[contid] = parent.[contid] where parent.[contid] is null and (child.[contid] <> (0)) ", "dmcontgrp");
                            if (tableReader != null)
                            {
                                int recordNumber = 0;
                                while (tableReader.Read())
                                {
                                    HealthCheckerFeedback.LogTableError("dmcontgrp", tableReader, "Referential integrity issue. No matching record can be found in 'dmcont' for foreign key '" + tableReader["contid"].ToKeyDisplayText() + "'", "id", "Id", recordNumber == 0);
                                    recordNumber++;
                                    if (recordNumber == 100000) recordNumber = 0;
                                }

                                // **********************************************************************
                                // * Tidy up before exit
                                // **********************************************************************
                                tableReader.Close();
                                tableReader = null;
                            }
                        }
                        HealthCheckerFeedback.LogEndTime("DHC.Table.dmcontgrp,dmcont,Orphans");
                    }

                    // This key has no matching LogStartTime in this method.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.dmcontgrp,Orphans");
                }
            }

            // This always runs, whether the table existed or the process was cancelled, so each
            // phase start has a matching end.
            HealthCheckerFeedback.LogPhaseEnd();
        }
    }
}
