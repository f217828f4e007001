/*
 * Checks the company table wctrl for bad data and logs each finding through HealthCheckerFeedback,
 * as one phase of the partial FoxproCompanyDatabaseHealthChecker. ValidateTable_wctrl first reads
 * wctrl's field names and uses them, together with the enabled rules, to decide which columns to
 * test. It then scans the rows once, reporting unreadable values, very old dates, empty required
 * fields and numbers outside a -9 to 99 range. After that scan it runs grouped queries for
 * repeated wu_group and id values, and outer joins to wgrup and wparm to find rows whose wu_group
 * has no parent row. Each stage is gated by DoCheckRule and by the shared cancellation flag in
 * HealthCheckerFeedback.Result, and each reader it opens is closed before the next query runs.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Linq;
using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    internal partial class FoxproCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        /// <summary>
        /// Runs every wctrl check in a fixed order: row scan, then duplicates, then orphans. When
        /// no exception escapes, every path ends at LogPhaseEnd, so the phase opened here is closed
        /// even when wctrl does not exist. In that case nothing but the phase start and end is
        /// logged.
        /// </summary>
        private void ValidateTable_wctrl()
        {
            // Opens the feedback phase that LogPhaseEnd at the bottom closes; every message logged
            // below belongs to it.
            HealthCheckerFeedback.LogPhaseStart("Table wctrl", "wctrl", "Controls");

            //Does table exist
            if (Database.DoesTableExist("wctrl"))
            {
                // The field names are read once and reused by every stage, so each column test
                // below runs only for columns this copy of wctrl really has. The second argument
                // is empty here, while the parent-table lookups further down pass wctrl.
                string[] mappedFields = Database.GetAllFieldNames("wctrl", "");

                // These columns are read with ToString in the row loop only to catch read
                // failures. They are listed only when ReplaceNullValueWithBlankStringInDataReader
                // is on, so with that rule off no read check is made and valueFieldErrors stays
                // empty for every row.
                List<string> mappedChars = new List<string>();
                if (DoCheckRule(HealthCheckerRuleTypes.ReplaceNullValueWithBlankStringInDataReader))
                {
                    if (mappedFields.Contains("id")) mappedChars.Add("id");
                    if (mappedFields.Contains("wu_bacs")) mappedChars.Add("wu_bacs");
                    if (mappedFields.Contains("wu_bobs")) mappedChars.Add("wu_bobs");
                    if (mappedFields.Contains("wu_nominal")) mappedChars.Add("wu_nominal");
                }

                // Date columns are paired with their reader ordinal. The +1 skips the recno column
                // that the scan query selects before *, so a field at index 2 in mappedFields is
                // read at ordinal 3.
                List<KeyValuePair<int, string>> mappedDates = new List<KeyValuePair<int, string>>();
                // The date-age test below runs only when this rule fills the list; with the rule
                // off, old dates are not reported at all.
                if (DoCheckRule(HealthCheckerRuleTypes.ReplaceNullValueWithBlankDateInDataReader))
                {
                    if (mappedFields.Contains("datecreated")) mappedDates.Add(new KeyValuePair<int, string>(mappedFields.GetArrayIndex("datecreated") + 1, "datecreated"));
                    if (mappedFields.Contains("datemodified")) mappedDates.Add(new KeyValuePair<int, string>(mappedFields.GetArrayIndex("datemodified") + 1, "datemodified"));
                }

                // Columns for the required-value and range tests in the switch below, keyed with
                // the same +1 ordinal. Unlike the two lists above, this one is built whatever
                // rules are on, because each switch case tests its own rule.
                List<KeyValuePair<int, string>> mappedStringColumns = new List<KeyValuePair<int, string>>();

                if (mappedFields.Contains("id")) mappedStringColumns.Add(new KeyValuePair<int, string>(mappedFields.GetArrayIndex("id") + 1, "id"));
                if (mappedFields.Contains("datecreated")) mappedStringColumns.Add(new KeyValuePair<int, string>(mappedFields.GetArrayIndex("datecreated") + 1, "datecreated"));
                if (mappedFields.Contains("datemodified")) mappedStringColumns.Add(new KeyValuePair<int, string>(mappedFields.GetArrayIndex("datemodified") + 1, "datemodified"));
                if (mappedFields.Contains("state")) mappedStringColumns.Add(new KeyValuePair<int, string>(mappedFields.GetArrayIndex("state") + 1, "state"));
                if (mappedFields.Contains("wu_bacs")) mappedStringColumns.Add(new KeyValuePair<int, string>(mappedFields.GetArrayIndex("wu_bacs") + 1, "wu_bacs"));
                if (mappedFields.Contains("wu_bobs")) mappedStringColumns.Add(new KeyValuePair<int, string>(mappedFields.GetArrayIndex("wu_bobs") + 1, "wu_bobs"));
                if (mappedFields.Contains("wu_nominal")) mappedStringColumns.Add(new KeyValuePair<int, string>(mappedFields.GetArrayIndex("wu_nominal") + 1, "wu_nominal"));

                // The scan runs if any list has a column. mappedStringColumns alone covers seven
                // columns, so a wctrl holding any one of them is scanned even when both replace
                // rules are off.
                if (mappedChars.Count > 0 || mappedDates.Count > 0 || mappedStringColumns.Count > 0)
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");

                    // LogStartTime and LogEndTime are called with the same key, bracketing the
                    // whole scan. The end is logged even when the reader comes back null.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.wctrl,Summary,Invalid values");
                    // RecNo() is selected first so each row carries its record number, which is
                    // why every ordinal above is shifted by one.
                    OleDbDataReader dataReader = Database.GetDataReader("SELECT RecNo() as recno, * FROM wctrl", "wctrl", "");

                    if (dataReader != null)
                    {
                        // index counts field reads, not rows. It grows once per mappedChars column
                        // per row and, on reaching 100000, turns into a batch message and resets.
                        // With all four char columns present, a batch message appears every 25000
                        // rows.
                        Int32 index = 0;
                        // Passed to the logging calls of the row loop. It starts true and is set
                        // false after the first such error is logged. Nothing in the loop sets it
                        // back, so only the first of those messages gets true.
                        Boolean flagRecordStart = true;
                        Int32 batchCounter = 0;

                        string val = string.Empty;

                        // Cancellation is checked before each row, so a cancel stops the scan
                        // between rows and the reader is still closed afterwards.
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && dataReader.Read())
                        {
                            // Fields whose read threw an InvalidOperationException on this row.
                            // The switch skips them, so a value that could not be read is not
                            // tested a second time.
                            List<string> valueFieldErrors = new List<string>();

                            foreach (string fld in mappedChars)
                            {
                                try
                                {
                                    // Reading the value is the test. If the provider cannot
                                    // convert the stored value, it throws here.
                                    val = dataReader[fld].ToString();
                                }
                                catch (InvalidOperationException invalidEx)
                                {
                                    // The provider's decimal message is matched by its opening
                                    // words so it can be reworded as a too-large value. Any other
                                    // InvalidOperationException keeps its own message. Both are
                                    // keyed by wu_group as Group Code.
                                    if (invalidEx.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("wctrl", dataReader, "Cannot read value from 'wctrl." + fld + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "wu_group", "Group Code", flagRecordStart);
                                    else
                                        HealthCheckerFeedback.LogTableError("wctrl", dataReader, "Cannot read value from 'wctrl." + fld + "'. Reason: " + invalidEx.Message + ".", "wu_group", "Group Code", flagRecordStart);

                                    // Recording the field here is what lets the switch below skip
                                    // it for this row.
                                    valueFieldErrors.Add(fld);
                                    flagRecordStart = false;

                                }
                                catch (Exception ex)
                                {
                                    // Other exceptions are logged, but the field is not added to
                                    // valueFieldErrors, so the switch still runs its tests on that
                                    // column.
                                    HealthCheckerFeedback.LogTableError("wctrl", dataReader, "Cannot read value from 'wctrl." + fld + "'. Reason: " + ex.Message + ".", "wu_group", "Group Code", flagRecordStart);
                                    flagRecordStart = false;
                                }

                                index++;

                                // A counter of 100000 reads triggers a numbered progress message:
                                // the first is batch 1, the next batch 2, and so on.
                                if (index == 100000)
                                {
                                    ++batchCounter;
                                    HealthCheckerFeedback.LogPhaseMessage(String.Format("Checking for invalid values batch {0}", batchCounter));
                                    index = 0;
                                }

                            }

                            // Dates before 1899 are reported only when they are not null. For
                            // example, 15/03/1752 logs an error, 15/03/1850 logs a warning, and
                            // 01/01/1899 logs nothing.
                            foreach (KeyValuePair<int, string> pair in mappedDates)
                            {
                                if (!dataReader.IsDBNull(pair.Key))
                                {
                                    // The reader is asked for the date a second time below to get
                                    // the value used in the message.
                                    if (dataReader.GetDateTime(pair.Key).Year < 1899)
                                    {
                                        DateTime val_dt = dataReader.GetDateTime(pair.Key);

                                        // Before 1753 is an error, while 1753 up to 1898 is only a
                                        // warning. Both are keyed by id and always passed true as
                                        // the record-start flag.
                                        if (val_dt.Year < 1753)
                                            HealthCheckerFeedback.LogTableError("wctrl", dataReader, "Invalid date '" + val_dt.ToString("dd/MM/yyyy") + "' in field '" + pair.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                        else
                                            HealthCheckerFeedback.LogTableWarning("wctrl", dataReader, "Suspect date '" + val_dt.ToString("dd/MM/yyyy") + "' in field '" + pair.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                    }
                                }

                            }

                            // A row whose state reads as "2" counts as a transfer record, and the
                            // required-value cases below then log warnings instead of errors. If
                            // wctrl has no state column, no row counts as a transfer record.
                            Boolean isTransferRecord = ((mappedFields.Contains("state")) && (dataReader["state"].ToString() == "2"));

                            // Each case reads its column by ordinal and tests it only when its own
                            // rule is on. Columns with a failed read on this row are skipped.
                            foreach (KeyValuePair<int, string> pair in mappedStringColumns)
                            {
                                if (!valueFieldErrors.Contains(pair.Value))
                                {
                                    switch (pair.Value)
                                    {
                                        case "id":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckForRequiredValues))
                                            {
                                                // A null id is always reported. A zero id from
                                                // GetDecimalSafe is reported only when
                                                // IsPreMigrationHealthCheck is false, because &&
                                                // binds before ||.
                                                if (dataReader.IsDBNull(pair.Key) || dataReader.GetDecimalSafe(pair.Key) == 0 && !IsPreMigrationHealthCheck)
                                                {
                                                    // Transfer rows get a warning and other rows an
                                                    // error; both use the same text and key.
                                                    if (isTransferRecord)
                                                        HealthCheckerFeedback.LogTableWarning("wctrl", dataReader, "Field 'wctrl.id' value is empty but should have a value", "wu_group", "Group Code", flagRecordStart);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("wctrl", dataReader, "Field 'wctrl.id' value is empty but should have a value", "wu_group", "Group Code", flagRecordStart);
                                                    flagRecordStart = false;
                                                }
                                            }
                                            break;

                                        case "datecreated":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckForRequiredValues))
                                            {
                                                // A date counts as empty when it is null or equal to
                                                // VariantBlankDate.
                                                if (dataReader.IsDBNull(pair.Key) || dataReader.GetDateTime(pair.Key) == VariantBlankDate)
                                                {
                                                    if (isTransferRecord)
                                                        HealthCheckerFeedback.LogTableWarning("wctrl", dataReader, "Field 'wctrl.datecreated' value is empty but should have a value", "wu_group", "Group Code", flagRecordStart);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("wctrl", dataReader, "Field 'wctrl.datecreated' value is empty but should have a value", "wu_group", "Group Code", flagRecordStart);
                                                    flagRecordStart = false;
                                                }
                                            }
                                            break;

                                        case "datemodified":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckForRequiredValues))
                                            {
                                                // datemodified follows the same
                                                // null-or-VariantBlankDate rule as datecreated.
                                                if (dataReader.IsDBNull(pair.Key) || dataReader.GetDateTime(pair.Key) == VariantBlankDate)
                                                {
                                                    if (isTransferRecord)
                                                        HealthCheckerFeedback.LogTableWarning("wctrl", dataReader, "Field 'wctrl.datemodified' value is empty but should have a value", "wu_group", "Group Code", flagRecordStart);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("wctrl", dataReader, "Field 'wctrl.datemodified' value is empty but should have a value", "wu_group", "Group Code", flagRecordStart);
                                                    flagRecordStart = false;
                                                }
                                            }
                                            break;

                                        case "state":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckForRequiredValues))
                                            {
                                                // state is read with GetInt16Safe, and a null or 0
                                                // state is reported as empty. A row with state 2
                                                // downgrades its own messages to warnings.
                                                if (dataReader.IsDBNull(pair.Key) || dataReader.GetInt16Safe(pair.Key) == 0)
                                                {
                                                    if (isTransferRecord)
                                                        HealthCheckerFeedback.LogTableWarning("wctrl", dataReader, "Field 'wctrl.state' value is empty but should have a value", "wu_group", "Group Code", flagRecordStart);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("wctrl", dataReader, "Field 'wctrl.state' value is empty but should have a value", "wu_group", "Group Code", flagRecordStart);
                                                    flagRecordStart = false;
                                                }
                                            }
                                            break;

                                        // Range rule for wu_bacs: null and zero are skipped, and
                                        // anything below -9 or above 99 is an error. For example,
                                        // -12 fails the minimum and 150 fails the maximum, while 0
                                        // and 50 pass. The comparison is made by FieldValueIsLess
                                        // and FieldValueIsGreater on the reader; valDec only
                                        // supplies the zero test and the message.
                                        case "wu_bacs":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckFieldForMinValue))
                                            {
                                                if (!dataReader.IsDBNull(pair.Key))
                                                {
                                                    decimal valDec = dataReader.GetDecimalSafe(pair.Key);
                                                    decimal minDec = -9m;
                                                    if ((valDec != 0) && (dataReader.FieldValueIsLess(pair.Key, minDec)))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("wctrl", dataReader, String.Format("Field 'wctrl.wu_bacs' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field", valDec, minDec), "wu_group", "Group Code", flagRecordStart);
                                                        flagRecordStart = false;
                                                    }
                                                }
                                            }

                                            // The maximum test is gated by its own rule, so either
                                            // bound can be checked without the other.
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckFieldForMaxValue))
                                            {
                                                if (!dataReader.IsDBNull(pair.Key))
                                                {
                                                    decimal valDec = dataReader.GetDecimalSafe(pair.Key);
                                                    decimal maxDec = 99m;
                                                    if ((valDec != 0) && (dataReader.FieldValueIsGreater(pair.Key, maxDec)))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("wctrl", dataReader, String.Format("Field 'wctrl.wu_bacs' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field", valDec, maxDec), "wu_group", "Group Code", flagRecordStart);
                                                        flagRecordStart = false;
                                                    }
                                                }
                                            }
                                            break;

                                        // wu_bobs uses the same -9 to 99 bounds and zero skip as
                                        // wu_bacs.
                                        case "wu_bobs":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckFieldForMinValue))
                                            {
                                                if (!dataReader.IsDBNull(pair.Key))
                                                {
                                                    decimal valDec = dataReader.GetDecimalSafe(pair.Key);
                                                    decimal minDec = -9m;
                                                    if ((valDec != 0) && (dataReader.FieldValueIsLess(pair.Key, minDec)))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("wctrl", dataReader, String.Format("Field 'wctrl.wu_bobs' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field", valDec, minDec), "wu_group", "Group Code", flagRecordStart);
                                                        flagRecordStart = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckFieldForMaxValue))
                                            {
                                                if (!dataReader.IsDBNull(pair.Key))
                                                {
                                                    decimal valDec = dataReader.GetDecimalSafe(pair.Key);
                                                    decimal maxDec = 99m;
                                                    if ((valDec != 0) && (dataReader.FieldValueIsGreater(pair.Key, maxDec)))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("wctrl", dataReader, String.Format("Field 'wctrl.wu_bobs' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field", valDec, maxDec), "wu_group", "Group Code", flagRecordStart);
                                                        flagRecordStart = false;
                                                    }
                                                }
                                            }
                                            break;

                                        // wu_nominal uses the same -9 to 99 bounds and zero skip
                                        // as wu_bacs.
                                        case "wu_nominal":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckFieldForMinValue))
                                            {
                                                if (!dataReader.IsDBNull(pair.Key))
                                                {
                                                    decimal valDec = dataReader.GetDecimalSafe(pair.Key);
                                                    decimal minDec = -9m;
                                                    if ((valDec != 0) && (dataReader.FieldValueIsLess(pair.Key, minDec)))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("wctrl", dataReader, String.Format("Field 'wctrl.wu_nominal' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field", valDec, minDec), "wu_group", "Group Code", flagRecordStart);
                                                        flagRecordStart = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckFieldForMaxValue))
                                            {
                                                if (!dataReader.IsDBNull(pair.Key))
                                                {
                                                    decimal valDec = dataReader.GetDecimalSafe(pair.Key);
                                                    decimal maxDec = 99m;
                                                    if ((valDec != 0) && (dataReader.FieldValueIsGreater(pair.Key, maxDec)))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("wctrl", dataReader, String.Format("Field 'wctrl.wu_nominal' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field", valDec, maxDec), "wu_group", "Group Code", flagRecordStart);
                                                        flagRecordStart = false;
                                                    }
                                                }
                                            }
                                            break;
                                    }

                                }

                            }
                        }

                        // The reader is closed here, after the loop ends or is cancelled, so the
                        // duplicate queries below can open their own.
                        dataReader.Close();
                        dataReader = null;
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.wctrl,Summary,Invalid values");
                }


                //Checking for duplicates
                if (DoCheckRule(HealthCheckerRuleTypes.CheckForDuplicates))
                {
                    // This timing brackets both duplicate queries and is logged even when
                    // cancellation skips them.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.wctrl,Summary,Duplicates");

                    if (!HealthCheckerFeedback.Result.ProcessCancelled)
                    {
                        //Check for duplicates 'wu_group'
                        if (mappedFields.Contains("wu_group"))
                        {

                            HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

                            // Grouping by wu_group and keeping groups of more than one row returns
                            // one row per repeated value. Three rows sharing a code give one
                            // error, not three.
                            OleDbDataReader dataReader = Database.GetDataReader("SELECT wu_group, count(*) FROM wctrl GROUP BY wu_group HAVING count(*) > 1", "wctrl", "");
                            if (dataReader != null)
                            {
                                Int32 index = 0;
                                while (dataReader.Read())
                                {
                                    // index == 0 marks the first message and again every 100000
                                    // rows, when index resets. Messages 1 and 100001 get true as
                                    // the record-start flag.
                                    HealthCheckerFeedback.LogTableError("wctrl", dataReader, "Duplicate values '" + dataReader.GetExpression("wu_group") +
                                        "' found in 'wu_group'. This should be unique.", "wu_group", "Group Code", index == 0);
                                    index++;

                                    if (index == 100000) index = 0;
                                }

                                dataReader.Close();
                                dataReader = null;
                            }
                        }
                    }

                    // Duplicate ids are also not checked in a pre-migration health check, matching
                    // the zero-id rule in the scan.
                    if ((!HealthCheckerFeedback.Result.ProcessCancelled) && (!IsPreMigrationHealthCheck))
                    {

                        //Check for duplicates 'id'
                        if (mappedFields.Contains("id"))
                        {

                            HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

                            // One row comes back per id value that occurs more than once.
                            OleDbDataReader dataReader = Database.GetDataReader("SELECT id, count(*) FROM wctrl GROUP BY id HAVING count(*) > 1", "wctrl", "");
                            if (dataReader != null)
                            {
                                Int32 index = 0;
                                while (dataReader.Read())
                                {
                                    HealthCheckerFeedback.LogTableError("wctrl", dataReader, "Duplicate values '" + dataReader.GetExpression("id") +
                                        "' found in 'id'. This should be unique.", "id", "Id", index == 0);
                                    index++;

                                    if (index == 100000) index = 0;
                                }

                                dataReader.Close();
                                dataReader = null;
                            }
                        }
                    }
                    HealthCheckerFeedback.LogEndTime("DHC.Table.wctrl,Summary,Duplicates");
                }


                //Orphans
                if (DoCheckRule(HealthCheckerRuleTypes.CheckChildRecordsForMissingParentRecords))
                {
                    // Cancellation is checked only before each orphan query, not inside its read
                    // loop.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled)
                    {
                        if (mappedFields.Contains("wu_group"))
                        {
                            // Each parent table gets its own timing key, so wgrup and wparm are
                            // timed separately.
                            HealthCheckerFeedback.LogStartTime("DHC.Table.wctrl,wgrup,Orphans");

                            HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");

                            // Parent field names are fetched with wctrl as the second argument.
                            // Without a wg_group column the join is not run, though its start and
                            // end times are still logged.
                            string[] mappedJoinedFields = Database.GetAllFieldNames("wgrup", "wctrl");
                            if (mappedJoinedFields.Contains("wg_group"))
                            {
                                // The LEFT OUTER JOIN keeps every wctrl row, and IsNull on the
                                // parent key keeps only those with no matching wgrup row. recno is
                                // selected as in the scan query.
                                OleDbDataReader dataReader = Database.GetDataReader("SELECT RecNo() as recno, child.* FROM wctrl child LEFT OUTER JOIN wgrup parent on child.wu_group == parent.wg_group where IsNull(parent.wg_group)  ", "wctrl", "");
                                if (dataReader != null)
                                {
                                    Int32 index = 0;
                                    while (dataReader.Read())
                                    {
                                        // Each orphan row produces one error, with the
                                        // record-start flag true for the first and again after
                                        // each 100000 rows.
                                        HealthCheckerFeedback.LogTableError("wctrl", dataReader, "Referential integrity issue. No matching record can be found in 'wgrup' for foreign key '" + dataReader["wu_group"].ToKeyDisplayText() + "'", "wu_group", "Group Code", index == 0);
                                        index++;
                                        if (index == 100000) index = 0;
                                    }

                                    dataReader.Close();
                                    dataReader = null;
                                }
                            }

                            HealthCheckerFeedback.LogEndTime("DHC.Table.wctrl,wgrup,Orphans");
                        }
                    }

                    if (!HealthCheckerFeedback.Result.ProcessCancelled)
                    {
                        if (mappedFields.Contains("wu_group"))
                        {
                            HealthCheckerFeedback.LogStartTime("DHC.Table.wctrl,wparm,Orphans");

                            HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");

                            // wparm is checked the same way, using its wp_group column as the
                            // parent key.
                            string[] mappedJoinedFields = Database.GetAllFieldNames("wparm", "wctrl");
                            if (mappedJoinedFields.Contains("wp_group"))
                            {
                                // Only wctrl rows whose wu_group has no matching wp_group come
                                // back.
                                OleDbDataReader dataReader = Database.GetDataReader("SELECT RecNo() as recno, child.* FROM wctrl child LEFT OUTER JOIN wparm parent on child.wu_group == parent.wp_group where IsNull(parent.wp_group)  ", "wctrl", "");
                                if (dataReader != null)
                                {
                                    Int32 index = 0;
                                    while (dataReader.Read())
                                    {
                                        HealthCheckerFeedback.LogTableError("wctrl", dataReader, "Referential integrity issue. No matching record can be found in 'wparm' for foreign key '" + dataReader["wu_group"].ToKeyDisplayText() + "'", "wu_group", "Group Code", index == 0);
                                        index++;
                                        if (index == 100000) index = 0;
                                    }

                                    dataReader.Close();
                                    dataReader = null;
                                }
                            }

                            HealthCheckerFeedback.LogEndTime("DHC.Table.wctrl,wparm,Orphans");
                        }
                    }
                    HealthCheckerFeedback.LogEndTime("DHC.Table.wctrl,Orphans");
                }
            }

            // Reached whether or not wctrl exists; this closes the phase opened at the top of the
            // method.
            HealthCheckerFeedback.LogPhaseEnd();
        }
    }
}
