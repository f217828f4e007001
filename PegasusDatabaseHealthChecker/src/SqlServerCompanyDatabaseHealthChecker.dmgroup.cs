/*
 * Checks the dmgroup table of a company SQL Server database and reports bad rows through
 * HealthCheckerFeedback. When the table exists, its column names decide which columns go into
 * three check lists: columns read only to catch read failures, date columns, and columns that must
 * hold a value. A single SELECT * pass then checks every row against those lists. GROUP BY queries
 * follow to find repeated groupid and id values. The run is bracketed by phase start and end calls
 * and timed sections, and ProcessCancelled is checked between rows and before each duplicate
 * query.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using System.Data.SqlClient;

using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;
using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    partial class SqlServerCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        /// <summary>
        /// Runs every dmgroup check in a fixed order: the row scan first, then the duplicate
        /// queries; the phase is opened and closed whether or not the table exists.
        /// </summary>
        private void ValidateTable_dmgroup()
        {
            // Opens the feedback phase; the LogPhaseEnd call at the end of the method closes it on
            // every path, including when the table is absent.
            HealthCheckerFeedback.LogPhaseStart("Table dmgroup", "dmgroup", "Group");
            // A missing table skips all checks, so only the phase start and end are logged for it.
            if (Database.DoesTableExist("dmgroup") == true)
            {
                // These names decide which checks run, so a column absent from the table is never
                // read from the reader by name.
                string[] asFieldNames = Database.GetAllFieldNames("dmgroup");

                List<string> requiredFields = new List<string>();

                // Each required field is added only when the RequiredFields rule is on and the
                // column exists; these columns are read in the row loop only to catch values the
                // provider cannot convert.
                if (DoCheckRule(HealthCheckerRuleTypes.RequiredFields) == true && asFieldNames.Contains("id") == true) requiredFields.Add("id");
                if (DoCheckRule(HealthCheckerRuleTypes.RequiredFields) == true && asFieldNames.Contains("groupid") == true) requiredFields.Add("groupid");
                if (DoCheckRule(HealthCheckerRuleTypes.RequiredFields) == true && asFieldNames.Contains("createdid") == true) requiredFields.Add("createdid");
                if (DoCheckRule(HealthCheckerRuleTypes.RequiredFields) == true && asFieldNames.Contains("ownerid") == true) requiredFields.Add("ownerid");
                if (DoCheckRule(HealthCheckerRuleTypes.RequiredFields) == true && asFieldNames.Contains("parentid") == true) requiredFields.Add("parentid");

                // Each date entry pairs a column position, used later as the reader ordinal, with
                // the column name for messages; this relies on GetAllFieldNames listing columns in
                // the same order as SELECT * returns them.
                List<KeyValuePair<int, string>> dates = new List<KeyValuePair<int, string>>();

                if (DoCheckRule(HealthCheckerRuleTypes.Dates) == true && asFieldNames.Contains("datecreated") == true) dates.Add(new KeyValuePair<int, string>(asFieldNames.GetArrayIndex("datecreated"), "datecreated"));
                if (DoCheckRule(HealthCheckerRuleTypes.Dates) == true && asFieldNames.Contains("datemodified") == true) dates.Add(new KeyValuePair<int, string>(asFieldNames.GetArrayIndex("datemodified"), "datemodified"));

                // These columns are checked for empty values regardless of which rules are on
                // here; each case in the switch below tests the ValueRequired rule itself.
                List<KeyValuePair<int, string>> fields = new List<KeyValuePair<int, string>>();

                if (asFieldNames.Contains("id") == true) fields.Add(new KeyValuePair<int, string>(asFieldNames.GetArrayIndex("id"), "id"));
                if (asFieldNames.Contains("datecreated") == true) fields.Add(new KeyValuePair<int, string>(asFieldNames.GetArrayIndex("datecreated"), "datecreated"));
                if (asFieldNames.Contains("datemodified") == true) fields.Add(new KeyValuePair<int, string>(asFieldNames.GetArrayIndex("datemodified"), "datemodified"));
                if (asFieldNames.Contains("state") == true) fields.Add(new KeyValuePair<int, string>(asFieldNames.GetArrayIndex("state"), "state"));
                if (asFieldNames.Contains("groupid") == true) fields.Add(new KeyValuePair<int, string>(asFieldNames.GetArrayIndex("groupid"), "groupid"));
                if (asFieldNames.Contains("createdid") == true) fields.Add(new KeyValuePair<int, string>(asFieldNames.GetArrayIndex("createdid"), "createdid"));
                if (asFieldNames.Contains("ownerid") == true) fields.Add(new KeyValuePair<int, string>(asFieldNames.GetArrayIndex("ownerid"), "ownerid"));
                if (asFieldNames.Contains("groupname") == true) fields.Add(new KeyValuePair<int, string>(asFieldNames.GetArrayIndex("groupname"), "groupname"));

                // The table scan is skipped only when no listed column exists in the table; the
                // duplicate checks below still run.
                if (requiredFields.Count > 0 || dates.Count > 0 || fields.Count > 0)
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");

                    HealthCheckerFeedback.LogStartTime("DHC.Table.dmgroup,Summary,Invalid values");
                    // SELECT * is used so that the ordinals stored in dates and fields match the
                    // reader's columns.
                    SqlDataReader reader = Database.GetDataReader("SELECT * FROM [dmgroup]", "dmgroup");
                    // A null reader skips the scan, but the end time below is still logged, so the
                    // timing section stays paired.
                    if (reader != null)
                    {
                        // iRecordCounter and batchNumber drive the progress messages, and isFirst
                        // stays true until the first error is logged for this scan.
                        int iRecordCounter = 0;
                        bool isFirst = true;
                        int batchNumber = 0;
                        string value = string.Empty;

                        // Cancellation is checked before each row is read, so a cancelled run
                        // stops after the current row.
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && reader.Read() == true)
                        {
                            // Lists required fields whose read threw InvalidOperationException on
                            // this row, so the value checks below skip them instead of failing on
                            // the same value.
                            List<string> fieldConversionErrors = new List<string>();

                            foreach (string requiredField in requiredFields)
                            {
                                try
                                {
                                    // The value is read only to trigger a conversion failure; the
                                    // text is not used later.
                                    value = reader[requiredField].ToString();
                                }
                                catch (InvalidOperationException ioError)
                                {
                                    // A provider message about the Decimal value is reported as an
                                    // over-large value; any other InvalidOperationException
                                    // message is passed on as the reason.
                                    if (ioError.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("dmgroup", reader, "Cannot read value from 'dmgroup." + requiredField + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "groupid", "Group ID", isFirst);
                                    else
                                        HealthCheckerFeedback.LogTableError("dmgroup", reader, "Cannot read value from 'dmgroup." + requiredField + "'. Reason: " + ioError.Message + ".", "groupid", "Group ID", isFirst);

                                    // Only this catch marks the field; after a general exception
                                    // below, the value checks still run for that field.
                                    fieldConversionErrors.Add(requiredField);

                                    isFirst = false;
                                }
                                catch (Exception exError)
                                {
                                    // The row is still logged with groupid as its key, so the
                                    // report can identify the record even when another column
                                    // failed to read.
                                    HealthCheckerFeedback.LogTableError("dmgroup", reader, "Cannot read value from 'dmgroup." + requiredField + "'. Reason: " + exError.Message + ".", "groupid", "Group ID", isFirst);
                                    isFirst = false;
                                }

                                // The counter goes up once per required field read, not once per
                                // row. For example, with five required fields the batch message
                                // appears after 20,000 rows.
                                iRecordCounter++;

                                // At 100,000 reads the batch number goes up, a progress message is
                                // logged, and the counter goes back to zero.
                                if (iRecordCounter == 100000)
                                {
                                    batchNumber++;
                                    HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", batchNumber));
                                    iRecordCounter = 0;
                                }
                            }

                            foreach (KeyValuePair<int, string> date in dates)
                            {
                                // Null dates are skipped before GetDateTime is called. Only years
                                // before 1899 go on to be reported.
                                if (reader.IsDBNull(date.Key) == false && reader.GetDateTime(date.Key).Year < 1899)
                                {
                                    DateTime dt = reader.GetDateTime(date.Key);
                                    // Years before 1753 are below the SQL Server datetime minimum
                                    // and are logged as errors; years 1753 to 1898 are logged as
                                    // warnings. For example, 1700 gives an error and 1850 gives a
                                    // warning.
                                    if (dt.Year < 1753)
                                        HealthCheckerFeedback.LogTableError("dmgroup", reader, "Invalid date '" + dt.ToString("dd/MM/yyyy") + "' in field '" + date.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("dmgroup", reader, "Suspect date '" + dt.ToString("dd/MM/yyyy") + "' in field '" + date.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                }
                            }

                            // A row whose state reads as "2" is treated as archived, and its
                            // empty-value problems are logged as warnings instead of errors;
                            // without a state column no row counts as archived.
                            bool isArchived = (asFieldNames.Contains("state") == true && reader["state"].ToString() == "2");

                            foreach (KeyValuePair<int, string> field in fields)
                            {
                                // Fields that failed conversion on this row are skipped, so
                                // GetDateTime or the safe getters are not called on a value
                                // already known to be unreadable.
                                if (fieldConversionErrors.Contains(field.Value) == false)
                                {
                                    switch (field.Value)
                                    {
                                        case "id":
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValueRequired))
                                            {
                                                // A null id is always reported; a zero id is
                                                // reported only when this is not a pre-migration
                                                // check.
                                                if (reader.IsDBNull(field.Key) == true || (reader.GetInt32Safe(field.Key) == 0 && IsPreMigrationHealthCheck == false))
                                                {
                                                    if (isArchived == true)
                                                        HealthCheckerFeedback.LogTableWarning("dmgroup", reader, "Field 'dmgroup.id' value is empty but should have a value", "groupid", "Group ID", isFirst);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("dmgroup", reader, "Field 'dmgroup.id' value is empty but should have a value", "groupid", "Group ID", isFirst);

                                                    isFirst = false;
                                                    // Here continue moves on to the next field in the
                                                    // foreach, since nothing follows the switch; every
                                                    // case that logs a problem leaves the same way.
                                                    continue;
                                                }
                                            }
                                            break;
                                        case "datecreated":
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValueRequired))
                                            {
                                                // A date is empty when it is null or equals
                                                // VariantBlankDate, so both count as missing.
                                                if (reader.IsDBNull(field.Key) == true || reader.GetDateTime(field.Key) == VariantBlankDate)
                                                {
                                                    if (isArchived == true)
                                                        HealthCheckerFeedback.LogTableWarning("dmgroup", reader, "Field 'dmgroup.datecreated' value is empty but should have a value", "groupid", "Group ID", isFirst);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("dmgroup", reader, "Field 'dmgroup.datecreated' value is empty but should have a value", "groupid", "Group ID", isFirst);

                                                    isFirst = false;
                                                    continue;
                                                }
                                            }
                                            break;
                                        case "datemodified":
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValueRequired))
                                            {
                                                if (reader.IsDBNull(field.Key) == true || reader.GetDateTime(field.Key) == VariantBlankDate)
                                                {
                                                    if (isArchived == true)
                                                        HealthCheckerFeedback.LogTableWarning("dmgroup", reader, "Field 'dmgroup.datemodified' value is empty but should have a value", "groupid", "Group ID", isFirst);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("dmgroup", reader, "Field 'dmgroup.datemodified' value is empty but should have a value", "groupid", "Group ID", isFirst);

                                                    isFirst = false;
                                                    continue;
                                                }
                                            }
                                            break;
                                        case "state":
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValueRequired))
                                            {
                                                // A null or zero state is reported as empty. On such
                                                // a row isArchived is false, so the problem is
                                                // logged as an error.
                                                if (reader.IsDBNull(field.Key) == true || reader.GetInt16Safe(field.Key) == 0)
                                                {
                                                    if (isArchived == true)
                                                        HealthCheckerFeedback.LogTableWarning("dmgroup", reader, "Field 'dmgroup.state' value is empty but should have a value", "groupid", "Group ID", isFirst);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("dmgroup", reader, "Field 'dmgroup.state' value is empty but should have a value", "groupid", "Group ID", isFirst);

                                                    isFirst = false;
                                                    continue;
                                                }
                                            }
                                            break;
                                        case "groupid":
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValueRequired))
                                            {
                                                // groupid, createdid and ownerid all use the same
                                                // rule: null or zero counts as empty.
                                                if (reader.IsDBNull(field.Key) == true || reader.GetInt32Safe(field.Key) == 0)
                                                {
                                                    if (isArchived == true)
                                                        HealthCheckerFeedback.LogTableWarning("dmgroup", reader, "Field 'dmgroup.groupid' value is empty but should have a value", "groupid", "Group ID", isFirst);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("dmgroup", reader, "Field 'dmgroup.groupid' value is empty but should have a value", "groupid", "Group ID", isFirst);

                                                    isFirst = false;
                                                    continue;
                                                }
                                            }
                                            break;
                                        case "createdid":
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValueRequired))
                                            {
                                                if (reader.IsDBNull(field.Key) == true || reader.GetInt32Safe(field.Key) == 0)
                                                {
                                                    if (isArchived == true)
                                                        HealthCheckerFeedback.LogTableWarning("dmgroup", reader, "Field 'dmgroup.createdid' value is empty but should have a value", "groupid", "Group ID", isFirst);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("dmgroup", reader, "Field 'dmgroup.createdid' value is empty but should have a value", "groupid", "Group ID", isFirst);

                                                    isFirst = false;
                                                    continue;
                                                }
                                            }
                                            break;
                                        case "ownerid":
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValueRequired))
                                            {
                                                if (reader.IsDBNull(field.Key) == true || reader.GetInt32Safe(field.Key) == 0)
                                                {
                                                    if (isArchived == true)
                                                        HealthCheckerFeedback.LogTableWarning("dmgroup", reader, "Field 'dmgroup.ownerid' value is empty but should have a value", "groupid", "Group ID", isFirst);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("dmgroup", reader, "Field 'dmgroup.ownerid' value is empty but should have a value", "groupid", "Group ID", isFirst);

                                                    isFirst = false;
                                                    continue;
                                                }
                                            }
                                            break;
                                        case "groupname":
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValueRequired))
                                            {
                                                // groupname counts as empty when it is null or an
                                                // empty string. A string of spaces is not caught by
                                                // this comparison.
                                                if (reader.IsDBNull(field.Key) == true || reader.GetStringSafe(field.Key) == "")
                                                {
                                                    if (isArchived == true)
                                                        HealthCheckerFeedback.LogTableWarning("dmgroup", reader, "Field 'dmgroup.groupname' value is empty but should have a value", "groupid", "Group ID", isFirst);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("dmgroup", reader, "Field 'dmgroup.groupname' value is empty but should have a value", "groupid", "Group ID", isFirst);

                                                    isFirst = false;
                                                    continue;
                                                }
                                            }
                                            break;
                                    }
                                }
                            }
                        }
                        // The reader is closed before the duplicate queries open their own
                        // readers.
                        reader.Close();
                        reader = null;
                    }
                    // Logged even when the reader was null, matching the LogStartTime call above.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.dmgroup,Summary,Invalid values");
                }

                // The Duplicates rule controls both GROUP BY queries; the timing section is logged
                // even if cancellation skips them.
                if (DoCheckRule(HealthCheckerRuleTypes.Duplicates))
                {
                    HealthCheckerFeedback.LogStartTime("DHC.Table.dmgroup,Summary,Duplicates");

                    // The groupid query runs only when the column exists and the run has not been
                    // cancelled.
                    if (HealthCheckerFeedback.Result.ProcessCancelled == false && asFieldNames.Contains("groupid"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                        // Each result row is one groupid value that appears more than once, with
                        // its count; a table without repeats returns no rows.
                        SqlDataReader reader = Database.GetDataReader("SELECT [groupid], count(*) FROM [dmgroup] GROUP BY [groupid] HAVING count(*) > 1", "dmgroup");
                        if (reader != null)
                        {
                            int recordCount = 0;

                            while (reader.Read() == true)
                            {
                                // The first-message flag is true on the first result row. It
                                // becomes true again each time the counter resets, so it is also
                                // set on rows 100,001, 200,001 and so on.
                                HealthCheckerFeedback.LogTableError("dmgroup", reader, "Duplicate values '" + reader.GetExpression("groupid") + "' found in 'groupid'. This should be unique.", "groupid", "Group ID", recordCount == 0);

                                recordCount++;

                                if (recordCount == 100000) recordCount = 0;
                            }
                            reader.Close();
                            reader = null;
                        }
                    }
                    // The id duplicate check runs only outside a pre-migration check, which
                    // matches the id zero-value rule above.
                    if (HealthCheckerFeedback.Result.ProcessCancelled == false && IsPreMigrationHealthCheck == false && asFieldNames.Contains("id"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                        SqlDataReader reader = Database.GetDataReader("SELECT [id], count(*) FROM [dmgroup] GROUP BY [id] HAVING count(*) > 1", "dmgroup");
                        if (reader != null)
                        {
                            int recordCount = 0;

                            while (reader.Read() == true)
                            {
                                // id duplicates are keyed and labelled by id rather than groupid,
                                // because the grouped result has no other column.
                                HealthCheckerFeedback.LogTableError("dmgroup", reader, "Duplicate values '" + reader.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", recordCount == 0);

                                recordCount++;

                                if (recordCount == 100000) recordCount = 0;
                            }
                            reader.Close();
                            reader = null;
                        }
                    }
                    HealthCheckerFeedback.LogEndTime("DHC.Table.dmgroup,Summary,Duplicates");
                }
            }
            // Closes the phase opened at the start whether the table was found or not.
            HealthCheckerFeedback.LogPhaseEnd();
        }
    }
}
