/*
 * Checks the dmaddr table of a FoxPro company database and reports problems through
 * HealthCheckerFeedback as errors or warnings. The method first reads the table's field names and
 * builds three lists: fields to read for unreadable values, date fields to test for very old
 * dates, and fields to test for empty values. It then reads every row through one OleDb reader and
 * applies those lists to each row. After that it runs grouped queries for duplicate addrid and id
 * values, and a left outer join against dmcomp for orphaned compid values. DoCheckRule decides
 * which checks run, and a cancelled run stops the row scan and skips any later query that has not
 * started.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Data;
using System.Data.OleDb;
using System.Linq;
using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    partial class FoxproCompanyDatabaseHealthChecker : CoreHealthChecker
    {
      #region Check Methods for dmaddr

        /// <summary>
        /// Runs all enabled dmaddr checks in a fixed order: invalid values, then duplicates, then
        /// orphans. Each phase's start and end times are logged under its own key string.
        /// </summary>
        private void ValidateTable_dmaddr()
        {
            // Pairs with LogPhaseEnd at the end of the method. That end call runs even when the
            // table is absent, so the phase is always closed.
            HealthCheckerFeedback.LogPhaseStart("Table dmaddr", "dmaddr", "Contact Addresses");
            // When the table does not exist, no check runs and only the phase start and end are
            // logged.
            if (Database.DoesTableExist("dmaddr"))
            {
                // Every list built below only takes a field that appears here, so a schema without
                // a column skips that column's checks instead of failing.
                var tableFieldNames = Database.GetAllFieldNames("dmaddr", "");
                // Fields here are read by name inside a try block. A field that fails to read is
                // recorded so the empty-value check leaves it alone for that row.
                var tableRequiredFields = new List<string>();
                if (DoCheckRule(HealthCheckerRuleTypes.NOTNULLRULE) && tableFieldNames.Contains("id"))
                    tableRequiredFields.Add("id");
                if (DoCheckRule(HealthCheckerRuleTypes.NOTNULLRULE) && tableFieldNames.Contains("addrid"))
                    tableRequiredFields.Add("addrid");
                if (DoCheckRule(HealthCheckerRuleTypes.NOTNULLRULE) && tableFieldNames.Contains("compid"))
                    tableRequiredFields.Add("compid");
                // Each key is the position from GetArrayIndex plus 1, matching the reader ordinal.
                // The row query puts recno at ordinal 0, so a field at list position 3 is read at
                // ordinal 4.
                var tableDateFields = new List<KeyValuePair<int, string>>();
                if (DoCheckRule(HealthCheckerRuleTypes.VALIDDATERULE) && tableFieldNames.Contains("datecreated"))
                    tableDateFields.Add(new KeyValuePair<int, string>(tableFieldNames.GetArrayIndex("datecreated") + 1, "datecreated"));
                if (DoCheckRule(HealthCheckerRuleTypes.VALIDDATERULE) && tableFieldNames.Contains("datemodified"))
                    tableDateFields.Add(new KeyValuePair<int, string>(tableFieldNames.GetArrayIndex("datemodified") + 1, "datemodified"));
                // Unlike the two lists above, this one is not gated by a rule when built. Each
                // case in the row loop checks EMPTYFIELDRULE itself.
                var tableFieldSubSet = new List<KeyValuePair<int, string>>();
                if (tableFieldNames.Contains("id"))
                    tableFieldSubSet.Add(new KeyValuePair<int, string>(tableFieldNames.GetArrayIndex("id") + 1, "id"));
                if (tableFieldNames.Contains("datecreated"))
                    tableFieldSubSet.Add(new KeyValuePair<int, string>(tableFieldNames.GetArrayIndex("datecreated") + 1, "datecreated"));
                if (tableFieldNames.Contains("datemodified"))
                    tableFieldSubSet.Add(new KeyValuePair<int, string>(tableFieldNames.GetArrayIndex("datemodified") + 1, "datemodified"));
                if (tableFieldNames.Contains("state"))
                    tableFieldSubSet.Add(new KeyValuePair<int, string>(tableFieldNames.GetArrayIndex("state") + 1, "state"));
                if (tableFieldNames.Contains("addrid"))
                    tableFieldSubSet.Add(new KeyValuePair<int, string>(tableFieldNames.GetArrayIndex("addrid") + 1, "addrid"));
                if (tableFieldNames.Contains("compid"))
                    tableFieldSubSet.Add(new KeyValuePair<int, string>(tableFieldNames.GetArrayIndex("compid") + 1, "compid"));
                if (tableFieldNames.Contains("address1"))
                    tableFieldSubSet.Add(new KeyValuePair<int, string>(tableFieldNames.GetArrayIndex("address1") + 1, "address1"));
                if (tableFieldNames.Contains("comp_name"))
                    tableFieldSubSet.Add(new KeyValuePair<int, string>(tableFieldNames.GetArrayIndex("comp_name") + 1, "comp_name"));
                // Skips the row scan, and its timing entries, when there is nothing to check.
                if (tableRequiredFields.Count > 0 || tableDateFields.Count > 0 || tableFieldSubSet.Count > 0)
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    // The same key string is passed to LogEndTime once the scan finishes, so the
                    // two calls must stay matched.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.dmaddr,Summary,Invalid values");
                    // RecNo() adds the record number as the first column, ahead of every table
                    // column. This shift is why ordinals in the lists above are offset by one.
                    OleDbDataReader reader = Database.GetDataReader("SELECT RecNo() as recno, * FROM dmaddr", "dmaddr", "");
                    // A null reader skips the scan but still reaches the matching LogEndTime.
                    if (reader != null)
                    {
                        // The counter advances once per required-field read, not once per row.
                        // With three required fields a batch message appears after about 33,334
                        // rows. With no required fields, no batch message is ever logged.
                        int recordCount = 0;
                        // Starts true and is set false after the first problem logged by the read
                        // and empty-value checks. Those later entries are passed false. The date
                        // checks always pass true.
                        bool insertVerticalParagraph = true;
                        int batchCount = 0;
                        // Only holds the converted value. The assignment exists to force the
                        // provider to convert the field, so conversion failures surface here.
                        string tempText = String.Empty;
                        // Cancellation is tested before each row, so a cancelled run stops between
                        // rows and never mid-row.
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && reader.Read())
                        {
                            

                            // Created fresh for each row, so a read failure only suppresses the
                            // empty check for the same row.
                            var errorFieldNames = new List<string>();
                            // Loop through the required fields and check that they are valid
                            foreach (string fieldName in tableRequiredFields)
                            {
                                try
                                {
                                    // ToString on the indexer value makes the provider produce the
                                    // value. A value it cannot convert throws here rather than
                                    // later in the empty checks.
                                    tempText = reader[fieldName].ToString();
                                }
                                catch (InvalidOperationException invalidOpEx)
                                {
                                    // This message prefix marks a stored number the provider
                                    // cannot fit into a Decimal. It gets a specific explanation,
                                    // while other InvalidOperationException messages are logged as
                                    // given.
                                    if (invalidOpEx.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("dmaddr", reader, "Cannot read value from 'dmaddr." + fieldName + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "addrid", "Address ID", insertVerticalParagraph);
                                    else
                                        HealthCheckerFeedback.LogTableError("dmaddr", reader, "Cannot read value from 'dmaddr." + fieldName + "'. Reason: " + invalidOpEx.Message + ".", "addrid", "Address ID", insertVerticalParagraph);
                                    // Only this catch adds the field to errorFieldNames. A field
                                    // failing with any other exception is logged below but still
                                    // goes through its empty-value check.
                                    errorFieldNames.Add(fieldName);
                                    insertVerticalParagraph = false;
                                }
                                catch (Exception otherEx)
                                {
                                    HealthCheckerFeedback.LogTableError("dmaddr", reader, "Cannot read value from 'dmaddr." + fieldName + "'. Reason: " + otherEx.Message + ".", "addrid", "Address ID", insertVerticalParagraph);
                                    insertVerticalParagraph = false;
                                }
                                // Counts inside the required-field loop, so it measures reads
                                // rather than records.
                                recordCount++;
                                // At 100000 reads the counter resets and the batch number goes up
                                // by one. For example, the 200000th read logs batch 2.
                                if (recordCount == 100000)
                                {
                                    batchCount++;
                                    HealthCheckerFeedback.LogPhaseMessage(String.Format("Checking for invalid values batch {0}", batchCount));
                                    recordCount = 0;
                                }
                            }
                            // Loop through the date fields and check that the date are valid
                            foreach (KeyValuePair<int, string> fieldEntry in tableDateFields)
                            {
                                // IsDBNull is tested first, so GetDateTime never runs on a null.
                                // Only years before 1899 go on to be classified.
                                if (!reader.IsDBNull(fieldEntry.Key) && reader.GetDateTime(fieldEntry.Key).Year < 1899)
                                {
                                    // For example, 1752 is logged as an error, 1800 as a warning,
                                    // and 1899 or later passes silently.
                                    DateTime miscDate = reader.GetDateTime(fieldEntry.Key);
                                    if (miscDate.Year < 1753)
                                        HealthCheckerFeedback.LogTableError("dmaddr", reader, "Invalid date '" + miscDate.ToString("dd/MM/yyyy") + "' in field '" + fieldEntry.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("dmaddr", reader, "Suspect date '" + miscDate.ToString("dd/MM/yyyy") + "' in field '" + fieldEntry.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                }
                            }
                            // A row whose state field reads "2" has its empty-value findings
                            // logged as warnings instead of errors. When the table has no state
                            // field this stays false.
                            var stateYesCheck = (tableFieldNames.Contains("state") && reader["state"].ToString() == "2");
                            // Fields in this loop are read by ordinal, so the offset rule from the
                            // list build must hold.
                            foreach (KeyValuePair<int, string> fieldEntry in tableFieldSubSet)
                            {
                                // Don't check fields in error already
                                if (!errorFieldNames.Contains(fieldEntry.Value))
                                {
                                    // Every case follows one pattern: skip unless EMPTYFIELDRULE
                                    // is on, test null or that field's empty value, choose warning
                                    // or error from stateYesCheck, then clear
                                    // insertVerticalParagraph.
                                    switch (fieldEntry.Value)
                                    {
                                        case "id":
                                            // Skip check if no rule applied
                                            if (DoCheckRule(HealthCheckerRuleTypes.EMPTYFIELDRULE))
                                            {
                                                // Because && binds tighter than ||, a null id is
                                                // always flagged, but a zero id only outside a
                                                // pre-migration check. For example, id 0 in a
                                                // pre-migration run is not reported.
                                                if (reader.IsDBNull(fieldEntry.Key) || reader.GetDecimalSafe(fieldEntry.Key) == 0 && !IsPreMigrationHealthCheck)
                                                {
                                                    if (stateYesCheck)
                                                        HealthCheckerFeedback.LogTableWarning("dmaddr", reader, "Field 'dmaddr.id' value is empty but should have a value", "addrid", "Address ID", insertVerticalParagraph);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("dmaddr", reader, "Field 'dmaddr.id' value is empty but should have a value", "addrid", "Address ID", insertVerticalParagraph);
                                                    insertVerticalParagraph = false;
                                                }
                                            }
                                            break;
                                        case "datecreated":
                                            // Skip check if no rule applied
                                            if (DoCheckRule(HealthCheckerRuleTypes.EMPTYFIELDRULE))
                                            {
                                                // A date equal to VariantBlankDate counts as empty,
                                                // just as a null does.
                                                if (reader.IsDBNull(fieldEntry.Key) || reader.GetDateTime(fieldEntry.Key) == VariantBlankDate)
                                                {
                                                    if (stateYesCheck)
                                                        HealthCheckerFeedback.LogTableWarning("dmaddr", reader, "Field 'dmaddr.datecreated' value is empty but should have a value", "addrid", "Address ID", insertVerticalParagraph);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("dmaddr", reader, "Field 'dmaddr.datecreated' value is empty but should have a value", "addrid", "Address ID", insertVerticalParagraph);
                                                    insertVerticalParagraph = false;
                                                }
                                            }
                                            break;
                                        case "datemodified":
                                            // Skip check if no rule applied
                                            if (DoCheckRule(HealthCheckerRuleTypes.EMPTYFIELDRULE))
                                            {
                                                // Uses the same blank-date test as datecreated.
                                                if (reader.IsDBNull(fieldEntry.Key) || reader.GetDateTime(fieldEntry.Key) == VariantBlankDate)
                                                {
                                                    if (stateYesCheck)
                                                        HealthCheckerFeedback.LogTableWarning("dmaddr", reader, "Field 'dmaddr.datemodified' value is empty but should have a value", "addrid", "Address ID", insertVerticalParagraph);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("dmaddr", reader, "Field 'dmaddr.datemodified' value is empty but should have a value", "addrid", "Address ID", insertVerticalParagraph);
                                                    insertVerticalParagraph = false;
                                                }
                                            }
                                            break;
                                        case "state":
                                            // Skip check if no rule applied
                                            if (DoCheckRule(HealthCheckerRuleTypes.EMPTYFIELDRULE))
                                            {
                                                // A state of zero counts as empty. Rows with state
                                                // "2" never reach this branch with zero, so their
                                                // state findings come only from a null.
                                                if (reader.IsDBNull(fieldEntry.Key) || reader.GetInt16Safe(fieldEntry.Key) == 0)
                                                {
                                                    if (stateYesCheck)
                                                        HealthCheckerFeedback.LogTableWarning("dmaddr", reader, "Field 'dmaddr.state' value is empty but should have a value", "addrid", "Address ID", insertVerticalParagraph);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("dmaddr", reader, "Field 'dmaddr.state' value is empty but should have a value", "addrid", "Address ID", insertVerticalParagraph);
                                                    insertVerticalParagraph = false;
                                                }
                                            }
                                            break;
                                        case "addrid":
                                            // Skip check if no rule applied
                                            if (DoCheckRule(HealthCheckerRuleTypes.EMPTYFIELDRULE))
                                            {
                                                // Unlike id, a zero addrid is flagged whether or not
                                                // this is a pre-migration check.
                                                if (reader.IsDBNull(fieldEntry.Key) || reader.GetDecimalSafe(fieldEntry.Key) == 0)
                                                {
                                                    if (stateYesCheck)
                                                        HealthCheckerFeedback.LogTableWarning("dmaddr", reader, "Field 'dmaddr.addrid' value is empty but should have a value", "addrid", "Address ID", insertVerticalParagraph);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("dmaddr", reader, "Field 'dmaddr.addrid' value is empty but should have a value", "addrid", "Address ID", insertVerticalParagraph);
                                                    insertVerticalParagraph = false;
                                                }
                                            }
                                            break;
                                        case "compid":
                                            // Skip check if no rule applied
                                            if (DoCheckRule(HealthCheckerRuleTypes.EMPTYFIELDRULE))
                                            {
                                                // Same test as addrid. A zero compid is reported
                                                // here as empty, and the orphan query later excludes
                                                // zero so the row is not also reported as orphaned.
                                                if (reader.IsDBNull(fieldEntry.Key) || reader.GetDecimalSafe(fieldEntry.Key) == 0)
                                                {
                                                    if (stateYesCheck)
                                                        HealthCheckerFeedback.LogTableWarning("dmaddr", reader, "Field 'dmaddr.compid' value is empty but should have a value", "addrid", "Address ID", insertVerticalParagraph);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("dmaddr", reader, "Field 'dmaddr.compid' value is empty but should have a value", "addrid", "Address ID", insertVerticalParagraph);
                                                    insertVerticalParagraph = false;
                                                }
                                            }
                                            break;
                                        case "address1":
                                            // Skip check if no rule applied
                                            if (DoCheckRule(HealthCheckerRuleTypes.EMPTYFIELDRULE))
                                            {
                                                // A string that GetStringSafe returns as "" counts
                                                // as empty, just as a null does.
                                                if (reader.IsDBNull(fieldEntry.Key) || reader.GetStringSafe(fieldEntry.Key) == "")
                                                {
                                                    if (stateYesCheck)
                                                        HealthCheckerFeedback.LogTableWarning("dmaddr", reader, "Field 'dmaddr.address1' value is empty but should have a value", "addrid", "Address ID", insertVerticalParagraph);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("dmaddr", reader, "Field 'dmaddr.address1' value is empty but should have a value", "addrid", "Address ID", insertVerticalParagraph);
                                                    insertVerticalParagraph = false;
                                                }
                                            }
                                            break;
                                        case "comp_name":
                                            // Skip check if no rule applied
                                            if (DoCheckRule(HealthCheckerRuleTypes.EMPTYFIELDRULE))
                                            {
                                                // Same empty-string test as address1.
                                                if (reader.IsDBNull(fieldEntry.Key) || reader.GetStringSafe(fieldEntry.Key) == "")
                                                {
                                                    if (stateYesCheck)
                                                        HealthCheckerFeedback.LogTableWarning("dmaddr", reader, "Field 'dmaddr.comp_name' value is empty but should have a value", "addrid", "Address ID", insertVerticalParagraph);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("dmaddr", reader, "Field 'dmaddr.comp_name' value is empty but should have a value", "addrid", "Address ID", insertVerticalParagraph);
                                                    insertVerticalParagraph = false;
                                                }
                                            }
                                            break;
                                    }
                                }
                            }
                        }
                        // The reader is closed before any duplicate or orphan query opens a new
                        // one on the table.
                        reader.Close();
                        reader = null;
                    }
                    HealthCheckerFeedback.LogEndTime("DHC.Table.dmaddr,Summary,Invalid values");
                }
                // Check for Duplicates
                if (DoCheckRule(HealthCheckerRuleTypes.DUPLICATERULE))
                {
                    HealthCheckerFeedback.LogStartTime("DHC.Table.dmaddr,Summary,Duplicates");
                    // Cancellation is tested once before this query. The read loop below does not
                    // test it again, so a started query finishes reading.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && tableFieldNames.Contains("addrid"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                        // The grouping returns one row per repeated value, not one per record.
                        // Three records sharing addrid 5 yield a single row and a single error.
                        OleDbDataReader reader = Database.GetDataReader("SELECT addrid, count(*) FROM dmaddr GROUP BY addrid HAVING count(*) > 1", "dmaddr", "");
                        if (reader != null)
                        {
                            int recordCount = 0;
                            while (reader.Read())
                            {
                                // The last argument is true only for the first row, and again
                                // whenever the counter wraps.
                                HealthCheckerFeedback.LogTableError("dmaddr", reader, "Duplicate values '" + reader.GetExpression("addrid") + "' found in 'addrid'. This should be unique.", "addrid", "Address ID", recordCount == 0);
                                recordCount++;
                                // Resetting at 100000 makes the next logged row pass true again.
                                // Apart from that, the counter has no other effect.
                                if (recordCount == 100000)
                                    recordCount = 0;
                            }
                            reader.Close();
                            reader = null;
                        }
                    }
                    // Duplicate ids are not checked in a pre-migration run. This matches the id
                    // empty check, which also skips zero ids in that mode.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && tableFieldNames.Contains("id"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                        OleDbDataReader reader = Database.GetDataReader("SELECT id, count(*) FROM dmaddr GROUP BY id HAVING count(*) > 1", "dmaddr", "");
                        if (reader != null)
                        {
                            int recordCount = 0;
                            while (reader.Read())
                            {
                                // Reported against the id column, where the addrid query reports
                                // against addrid.
                                HealthCheckerFeedback.LogTableError("dmaddr", reader, "Duplicate values '" + reader.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", recordCount == 0);
                                recordCount++;
                                if (recordCount == 100000)
                                    recordCount = 0;
                            }
                            reader.Close();
                            reader = null;
                        }
                    }
                    // Closes the duplicates timing whether or not either query ran.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.dmaddr,Summary,Duplicates");
                }
                // Check Orphans
                if (DoCheckRule(HealthCheckerRuleTypes.ORPHANRULE))
                {
                    // The orphan check needs compid in dmaddr. Without it, nothing is logged for
                    // this check, including its timing.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && tableFieldNames.Contains("compid"))
                    {
                        HealthCheckerFeedback.LogStartTime("DHC.Table.dmaddr,dmcomp,Orphans");
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
                        var destTableFieldNames = Database.GetAllFieldNames("dmcomp", "dmaddr");
                        // compid must also exist in dmcomp. Otherwise no query runs, but the
                        // timing entry below is still closed.
                        if (destTableFieldNames.Contains("compid"))
                        {
                            // The left outer join leaves parent.compid null when no dmcomp row
                            // matches, which marks the child as orphaned. Zero compids are
                            // excluded, so compid 7 with no dmcomp row 7 is reported, but compid 0
                            // is not.
                            OleDbDataReader reader = Database.GetDataReader("SELECT RecNo() as recno, child.* FROM dmaddr child LEFT OUTER JOIN dmcomp parent on child.compid == parent.compid where IsNull(parent.compid) and (child.compid != 0) ", "dmaddr", "");
                            if (reader != null)
                            {
                                int recordCount = 0;
                                while (reader.Read())
                                {
                                    // The foreign key is formatted by ToKeyDisplayText before it
                                    // goes into the message. Each orphaned record produces its own
                                    // error.
                                    HealthCheckerFeedback.LogTableError("dmaddr", reader, "Referential integrity issue. No matching record can be found in 'dmcomp' for foreign key '" + reader["compid"].ToKeyDisplayText() + "'", "addrid", "Address ID", recordCount == 0);
                                    recordCount++;
                                    if (recordCount == 100000)
                                        recordCount = 0;
                                }
                                reader.Close();
                                reader = null;
                            }
                        }
                        // Uses the same key string as the matching LogStartTime above.
                        HealthCheckerFeedback.LogEndTime("DHC.Table.dmaddr,dmcomp,Orphans");
                    }
                    HealthCheckerFeedback.LogEndTime("DHC.Table.dmaddr,Orphans");
                }
            }
            // Runs on every path, including when dmaddr is missing, closing the phase opened at
            // the start of the method.
            HealthCheckerFeedback.LogPhaseEnd();
        }
      #endregion
    }
}
