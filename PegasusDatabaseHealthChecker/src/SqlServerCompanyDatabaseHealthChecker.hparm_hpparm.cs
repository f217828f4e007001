/*
 * Validates two history-option tables, hparm and hpparm, in a SQL Server company database and
 * reports problems through HealthCheckerFeedback. Each method opens a feedback phase and, if the
 * table exists, builds lists of columns to check according to which rules DoCheckRule enables. It
 * then scans every row with a SqlDataReader, logging read failures, very old dates, empty key
 * values and, for hparm, out-of-range retention values. A second query groups rows by id to report
 * duplicates unless the run is cancelled or is a pre-migration check. The phase is closed with
 * LogPhaseEnd whether or not the table exists.
 */
namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    using System;
    using System.Collections.Generic;
    using System.Data.SqlClient;
    using System.Linq;
    using Feedback;
    using ExtensionMethods;
    using DatabaseHealthCheckerInterfaces;
    using DatabaseConnectionDetails;

    internal partial class SqlServerCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        /// <summary>
        /// Checks the hparm table for unreadable values, old dates, empty key fields, out-of-range
        /// hs_retain values and duplicate ids, logging each finding against the row's id.
        /// </summary>
        private void ValidateTable_hparm()
        {
            // The phase is opened before the existence test, so a missing table still produces an
            // empty phase that is closed by LogPhaseEnd at the end of the method.
            HealthCheckerFeedback.LogPhaseStart("Table hparm", "hparm", "History Options");

            if (Database.DoesTableExist("hparm"))
            {
                // The column names are fetched once and used both to test which columns exist and
                // to find each column's position for ordinal reads from the reader.
                string[] tableFields = Database.GetAllFieldNames("hparm");

                // These are the fields read through the reader's indexer only to catch read
                // failures; a field is added only when the encoding-error rule is enabled and the
                // column exists.
                List<string> excludeFields = new List<string>();
                if (DoCheckRule(HealthCheckerRuleTypes.INVALID_VALUES_ENCODING_ERROR) && tableFields.Contains("id")) excludeFields.Add("id");
                if (DoCheckRule(HealthCheckerRuleTypes.INVALID_VALUES_ENCODING_ERROR) && tableFields.Contains("hs_retain")) excludeFields.Add("hs_retain");

                // Each entry pairs a column's position in tableFields with its name, and the
                // position is later passed to IsDBNull and GetDateTime. This relies on
                // GetAllFieldNames listing columns in the same order as SELECT * returns them.
                List<KeyValuePair<int, string>> dateFields = new List<KeyValuePair<int, string>>();
                if (DoCheckRule(HealthCheckerRuleTypes.INVALID_VALUES_DATE_TIME) && tableFields.Contains("datecreated")) dateFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("datecreated"), "datecreated"));
                if (DoCheckRule(HealthCheckerRuleTypes.INVALID_VALUES_DATE_TIME) && tableFields.Contains("datemodified")) dateFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("datemodified"), "datemodified"));

                // Unlike the two lists above, these entries are added whenever the column exists;
                // the rule for each field is tested later inside the switch, once per row.
                List<KeyValuePair<int, string>> otherFields = new List<KeyValuePair<int, string>>();
                if (tableFields.Contains("id")) otherFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("id"), "id"));
                if (tableFields.Contains("datecreated")) otherFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("datecreated"), "datecreated"));
                if (tableFields.Contains("datemodified")) otherFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("datemodified"), "datemodified"));
                if (tableFields.Contains("state")) otherFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("state"), "state"));
                if (tableFields.Contains("hs_retain")) otherFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("hs_retain"), "hs_retain"));

                // The full table scan is skipped when none of the lists has an entry, for example
                // when the table has none of the listed columns and the rules add nothing.
                if (excludeFields.Count > 0 || dateFields.Count > 0 || otherFields.Count > 0)
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.hparm,Summary,Invalid values");

                    // Every row and column is fetched because the checks below read columns both
                    // by name and by position.
                    SqlDataReader rs = Database.GetDataReader("SELECT * FROM [hparm]", "hparm");
                    // A null reader skips the scan, but the matching LogEndTime call below still
                    // runs, so the timing entry is always paired.
                    if (rs != null)
                    {
                        // checkValueCount counts individual field reads, not rows, and dotCounter
                        // numbers the progress messages sent every 100000 reads.
                        int checkValueCount = 0;
                        // firstLogEntry is true until the first finding of the scan is logged, and
                        // is passed to the logging calls so they can tell the first entry for this
                        // table from later ones.
                        bool firstLogEntry = true;
                        int dotCounter = 0;
                        string checkValue = string.Empty;

                        // Cancellation is tested before each row is read, so a cancelled run stops
                        // at a row boundary and then closes the reader normally.
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && rs.Read())
                        {
                            // invalidFields is rebuilt for each row so that a field that failed to
                            // read in one row is still checked in the next.
                            List<string> invalidFields = new List<string>();
                            foreach (string fieldName in excludeFields)
                            {
                                try
                                {
                                    // Reading the value through the indexer is what surfaces a
                                    // stored value the provider cannot convert; the catch blocks
                                    // below turn that into a logged error.
                                    checkValue = rs[fieldName].ToString();
                                }
                                catch(InvalidOperationException oeX)
                                {
                                    // The message text is matched to recognise a decimal overflow,
                                    // which gets a more specific explanation than the raw
                                    // exception message.
                                    if (oeX.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("hparm", rs, "Cannot read value from 'hparm." + fieldName + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", firstLogEntry);
                                    else
                                        HealthCheckerFeedback.LogTableError("hparm", rs, "Cannot read value from 'hparm." + fieldName + "'. Reason: " + oeX.Message + ".", "id", "Id", firstLogEntry);

                                    // Only a field whose read threw InvalidOperationException is
                                    // recorded here, and the switch below then skips that field
                                    // for this row so it is not read a second time.
                                    invalidFields.Add(fieldName);
                                    firstLogEntry = false;
                                }
                                catch (Exception eX)
                                {
                                    // Any other exception is logged with its message, but the
                                    // field is not added to invalidFields, so the later checks
                                    // still run for it.
                                    HealthCheckerFeedback.LogTableError("hparm", rs, "Cannot read value from 'hparm." + fieldName + "'. Reason: " + eX.Message + ".", "id", "Id", firstLogEntry);
                                    firstLogEntry = false;
                                }

                                checkValueCount++;
                                // With two fields read per row, as here when both id and hs_retain
                                // are listed, a batch message is sent every 50000 rows, for
                                // example after rows 50000 and 100000.
                                if (checkValueCount == 100000)
                                {
                                    dotCounter++;
                                    HealthCheckerFeedback.LogPhaseMessage(String.Format("Checking for invalid values batch {0}", dotCounter));
                                    checkValueCount = 0;
                                }
                            }

                            // Date items to check
                            foreach (KeyValuePair<int, string> item in dateFields)
                            {
                                // NULL dates are skipped here; whether a NULL date counts as empty
                                // is decided by the switch below.
                                if (!(rs.IsDBNull(item.Key)))
                                {
                                    // Dates from 1899 onward pass without a message. A year below
                                    // 1753 is an error, matching the earliest date SQL Server's
                                    // datetime type can hold, while 1753 to 1898 is a warning. For
                                    // example, 1850 gives a warning and 1700 an error.
                                    if (rs.GetDateTime(item.Key).Year < 1899)
                                    {
                                        DateTime curr = rs.GetDateTime(item.Key);
                                        // Date findings always pass true as the first-entry flag
                                        // and do not clear firstLogEntry.
                                        if (curr.Year < 1753)
                                            HealthCheckerFeedback.LogTableError("hparm", rs, "Invalid date '" + curr.ToString("dd/MM/yyyy") + "' in field '" + item.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                        else
                                            HealthCheckerFeedback.LogTableWarning("hparm", rs, "Suspect date '" + curr.ToString("dd/MM/yyyy") + "' in field '" + item.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                    }
                                }
                            }

                            // A row whose state reads as "2" has its empty-value findings logged
                            // as warnings instead of errors. The state value is read by name, so
                            // this works even when the state check is not in otherFields.
                            bool historicRecordCheck = tableFields.Contains("state") && rs["state"].ToString() == "2";
                            // Other items to check
                            foreach (KeyValuePair<int, string> item in otherFields)
                            {
                                // A field whose read failed above is not checked again for this
                                // row.
                                if (!invalidFields.Contains(item.Value))
                                {
                                    switch (item.Value)
                                    {
                                        case "id":
                                            // Each case tests its own rule per row, so with the
                                            // empty-values rule disabled the case does nothing
                                            // even though the field is in otherFields.
                                            if (DoCheckRule(HealthCheckerRuleTypes.INVALID_VALUES_EMPTY_VALUES))
                                            {
                                                // A NULL id is always reported, but an id of zero is
                                                // reported only outside a pre-migration check.
                                                if (rs.IsDBNull(item.Key) || (rs.GetInt32Safe(item.Key) == 0 && !IsPreMigrationHealthCheck))
                                                {
                                                    if (historicRecordCheck)
                                                        HealthCheckerFeedback.LogTableWarning("hparm", rs, "Field 'hparm.id' value is empty but should have a value", "id", "Id", firstLogEntry);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("hparm", rs, "Field 'hparm.id' value is empty but should have a value", "id", "Id", firstLogEntry);
                                                    firstLogEntry = false;
                                                }
                                            }
                                            break;
                                        case "datecreated":
                                            if (DoCheckRule(HealthCheckerRuleTypes.INVALID_VALUES_EMPTY_VALUES))
                                            {
                                                // A date counts as empty when it is NULL or equals
                                                // VariantBlankDate, a value defined outside this
                                                // method.
                                                if ((rs.IsDBNull(item.Key) || rs.GetDateTime(item.Key) == VariantBlankDate))
                                                {
                                                    if (historicRecordCheck)
                                                        HealthCheckerFeedback.LogTableWarning("hparm", rs, "Field 'hparm.datecreated' value is empty but should have a value", "id", "Id", firstLogEntry);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("hparm", rs, "Field 'hparm.datecreated' value is empty but should have a value", "id", "Id", firstLogEntry);
                                                    firstLogEntry = false;
                                                }
                                            }
                                            break;
                                        case "datemodified":
                                            if (DoCheckRule(HealthCheckerRuleTypes.INVALID_VALUES_EMPTY_VALUES))
                                            {
                                                if ((rs.IsDBNull(item.Key) || rs.GetDateTime(item.Key) == VariantBlankDate))
                                                {
                                                    if (historicRecordCheck)
                                                        HealthCheckerFeedback.LogTableWarning("hparm", rs, "Field 'hparm.datemodified' value is empty but should have a value", "id", "Id", firstLogEntry);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("hparm", rs, "Field 'hparm.datemodified' value is empty but should have a value", "id", "Id", firstLogEntry);
                                                    firstLogEntry = false;
                                                }
                                            }
                                            break;
                                        case "state":
                                            if (DoCheckRule(HealthCheckerRuleTypes.INVALID_VALUES_EMPTY_VALUES))
                                            {
                                                // A state of NULL or zero is reported as empty. A
                                                // state of 2 is valid here and also turns this row's
                                                // other empty-value findings into warnings.
                                                if ((rs.IsDBNull(item.Key) || rs.GetInt16Safe(item.Key) == 0))
                                                {
                                                    if (historicRecordCheck)
                                                        HealthCheckerFeedback.LogTableWarning("hparm", rs, "Field 'hparm.state' value is empty but should have a value", "id", "Id", firstLogEntry);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("hparm", rs, "Field 'hparm.state' value is empty but should have a value", "id", "Id", firstLogEntry);
                                                    firstLogEntry = false;
                                                }
                                            }
                                            break;
                                        case "hs_retain":
                                            // hs_retain must lie between -9 and 99 inclusive. Zero
                                            // always passes, and the bound checks are done by
                                            // FieldValueIsLess and FieldValueIsGreater on the
                                            // reader. For example, -12 is reported as below the
                                            // minimum and 150 as above the maximum.
                                            if (DoCheckRule(HealthCheckerRuleTypes.INVALID_VALUES_MIN_VALUE))
                                            {
                                                if (!(rs.IsDBNull(item.Key)))
                                                {
                                                    decimal currValue = rs.GetDecimalSafe(item.Key);
                                                    decimal minValue = (decimal)-9;
                                                    // currValue is only used for the zero test and the
                                                    // message text; the comparison against the bound is
                                                    // done on the field itself.
                                                    if ((currValue != 0 && rs.FieldValueIsLess(item.Key, minValue)))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("hparm", rs, String.Format("Field 'hparm.hs_retain' value '{0}' is less than the allowed minimum value '-9' that should be stored in the database field", currValue), "id", "Id", firstLogEntry);
                                                        firstLogEntry = false;
                                                    }
                                                }
                                            }
                                            // The maximum check is independent of the minimum
                                            // check, so a value can be reported under either rule
                                            // depending on which rules are enabled.
                                            if (DoCheckRule(HealthCheckerRuleTypes.INVALID_VALUES_MAX_VALUE))
                                            {
                                                if (!(rs.IsDBNull(item.Key)))
                                                {
                                                    decimal currValue = rs.GetDecimalSafe(item.Key);
                                                    decimal maxValue = (decimal)99;
                                                    if ((currValue != 0 && rs.FieldValueIsGreater(item.Key, maxValue)))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("hparm", rs, String.Format("Field 'hparm.hs_retain' value '{0}' is greater than the allowed maximum value '99' that should be stored in the database field", currValue), "id", "Id", firstLogEntry);
                                                        firstLogEntry = false;
                                                    }
                                                }
                                            }
                                                break;
                                    }
                                }
                            }
                        }

                        // The reader is closed after the loop, whether all rows were read or the
                        // run was cancelled.
                        rs.Close();
                        rs = null;
                    }
                    // This ends the timing entry started above even when the reader could not be
                    // opened.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.hparm,Summary,Invalid values");
                }

                // The duplicate check runs as a separate query after the scan, and its timing
                // entry is written even when the check is skipped for cancellation or a
                // pre-migration run.
                if (DoCheckRule(HealthCheckerRuleTypes.DUPLICATES))
                {
                    HealthCheckerFeedback.LogStartTime("DHC.Table.hparm,Summary,Duplicates");

                    if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck)
                    {
                        if (tableFields.Contains("id"))
                        {
                            HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

                            // Grouping by id with HAVING count(*) > 1 returns one row per
                            // duplicated id, so each duplicated value is logged once however many
                            // copies exist.
                            SqlDataReader rs = Database.GetDataReader("SELECT [id], count(*) FROM [hparm] GROUP BY [id] HAVING count(*) > 1", "hparm");
                            if (rs != null)
                            {
                                int errorCount = 0;
                                while (rs.Read())
                                {
                                    // The first-entry flag is true only when errorCount is zero,
                                    // which is the first duplicate and then again after every
                                    // 100000 duplicates.
                                    HealthCheckerFeedback.LogTableError("hparm", rs, "Duplicate values '" + rs.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", errorCount == 0);
                                    errorCount++;
                                    // Resetting at 100000 means the 100001st duplicate is again
                                    // logged with the flag set to true.
                                    if (errorCount == 100000) errorCount = 0;
                                }

                                rs.Close();
                                rs = null;
                            }
                        }
                    }
                    HealthCheckerFeedback.LogEndTime("DHC.Table.hparm,Summary,Duplicates");
                }
            }

            // Closes the phase opened at the start of the method, including when the table does
            // not exist.
            HealthCheckerFeedback.LogPhaseEnd();
        }

        /// <summary>
        /// Runs the same checks as for hparm on the hpparm table, without the hs_retain range
        /// checks, since only id, datecreated, datemodified and state are examined.
        /// </summary>
        private void ValidateTable_hpparm()
        {
            // As for hparm, the phase is opened before testing whether the table exists, and
            // LogPhaseEnd at the end closes it in both cases.
            HealthCheckerFeedback.LogPhaseStart("Table hpparm", "hpparm", "History Options");

            if (Database.DoesTableExist("hpparm"))
            {
                string[] tableFields = Database.GetAllFieldNames("hpparm");

                List<string> excludeFields = new List<string>();
                // Only id is read for encoding errors in this table.
                if (DoCheckRule(HealthCheckerRuleTypes.INVALID_VALUES_ENCODING_ERROR) && tableFields.Contains("id")) excludeFields.Add("id");

                List<KeyValuePair<int, string>> dateFields = new List<KeyValuePair<int, string>>();
                if (DoCheckRule(HealthCheckerRuleTypes.INVALID_VALUES_DATE_TIME) && tableFields.Contains("datecreated")) dateFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("datecreated"), "datecreated"));
                if (DoCheckRule(HealthCheckerRuleTypes.INVALID_VALUES_DATE_TIME) && tableFields.Contains("datemodified")) dateFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("datemodified"), "datemodified"));

                // The entries here are added whenever the column exists, and the empty-values rule
                // is tested per row inside the switch.
                List<KeyValuePair<int, string>> otherFields = new List<KeyValuePair<int, string>>();
                if (tableFields.Contains("id")) otherFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("id"), "id"));
                if (tableFields.Contains("datecreated")) otherFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("datecreated"), "datecreated"));
                if (tableFields.Contains("datemodified")) otherFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("datemodified"), "datemodified"));
                if (tableFields.Contains("state")) otherFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("state"), "state"));

                // The scan runs only when at least one list has an entry.
                if (excludeFields.Count > 0 || dateFields.Count > 0 || otherFields.Count > 0)
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.hpparm,Summary,Invalid values");

                    SqlDataReader rs = Database.GetDataReader("SELECT * FROM [hpparm]", "hpparm");
                    if (rs != null)
                    {
                        int checkValueCount = 0;
                        bool firstLogEntry = true;
                        int dotCounter = 0;
                        string checkValue = string.Empty;

                        // Cancellation is checked before each row, as in the hparm scan.
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && rs.Read())
                        {
                            List<string> invalidFields = new List<string>();
                            foreach (string fieldName in excludeFields)
                            {
                                try
                                {
                                    // The read exists so that a value the provider cannot convert
                                    // raises an exception, which is logged below.
                                    checkValue = rs[fieldName].ToString();
                                }
                                catch(InvalidOperationException oeX)
                                {
                                    if (oeX.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("hpparm", rs, "Cannot read value from 'hpparm." + fieldName + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", firstLogEntry);
                                    else
                                        HealthCheckerFeedback.LogTableError("hpparm", rs, "Cannot read value from 'hpparm." + fieldName + "'. Reason: " + oeX.Message + ".", "id", "Id", firstLogEntry);

                                    // The failed field is recorded so the empty-value check does
                                    // not read it again in this row.
                                    invalidFields.Add(fieldName);
                                    firstLogEntry = false;
                                }
                                catch (Exception eX)
                                {
                                    // Other exceptions are logged without adding the field to
                                    // invalidFields, so id is still checked in the switch.
                                    HealthCheckerFeedback.LogTableError("hpparm", rs, "Cannot read value from 'hpparm." + fieldName + "'. Reason: " + eX.Message + ".", "id", "Id", firstLogEntry);
                                    firstLogEntry = false;
                                }

                                checkValueCount++;
                                // With only id in excludeFields, one read happens per row, so a
                                // batch message is sent every 100000 rows.
                                if (checkValueCount == 100000)
                                {
                                    dotCounter++;
                                    HealthCheckerFeedback.LogPhaseMessage(String.Format("Checking for invalid values batch {0}", dotCounter));
                                    checkValueCount = 0;
                                }
                            }

                            // Date items to check
                            foreach (KeyValuePair<int, string> item in dateFields)
                            {
                                if (!(rs.IsDBNull(item.Key)))
                                {
                                    // Dates before 1753 are errors and dates from 1753 to 1898 are
                                    // warnings; later dates and NULLs produce nothing here.
                                    if (rs.GetDateTime(item.Key).Year < 1899)
                                    {
                                        DateTime curr = rs.GetDateTime(item.Key);
                                        if (curr.Year < 1753)
                                            HealthCheckerFeedback.LogTableError("hpparm", rs, "Invalid date '" + curr.ToString("dd/MM/yyyy") + "' in field '" + item.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                        else
                                            HealthCheckerFeedback.LogTableWarning("hpparm", rs, "Suspect date '" + curr.ToString("dd/MM/yyyy") + "' in field '" + item.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                    }
                                }
                            }

                            // A state of "2" turns this row's empty-value errors into warnings, as
                            // in the hparm check.
                            bool historicRecordCheck = tableFields.Contains("state") && rs["state"].ToString() == "2";
                            // Other items to check
                            foreach (KeyValuePair<int, string> item in otherFields)
                            {
                                if (!invalidFields.Contains(item.Value))
                                {
                                    switch (item.Value)
                                    {
                                        case "id":
                                            if (DoCheckRule(HealthCheckerRuleTypes.INVALID_VALUES_EMPTY_VALUES))
                                            {
                                                // A NULL id is always reported, while zero is
                                                // reported only when this is not a pre-migration
                                                // check.
                                                if (rs.IsDBNull(item.Key) || (rs.GetInt32Safe(item.Key) == 0 && !IsPreMigrationHealthCheck))
                                                {
                                                    if (historicRecordCheck)
                                                        HealthCheckerFeedback.LogTableWarning("hpparm", rs, "Field 'hpparm.id' value is empty but should have a value", "id", "Id", firstLogEntry);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("hpparm", rs, "Field 'hpparm.id' value is empty but should have a value", "id", "Id", firstLogEntry);
                                                    firstLogEntry = false;
                                                }
                                            }
                                            break;
                                        case "datecreated":
                                            if (DoCheckRule(HealthCheckerRuleTypes.INVALID_VALUES_EMPTY_VALUES))
                                            {
                                                // NULL or a value equal to VariantBlankDate both
                                                // count as an empty date.
                                                if ((rs.IsDBNull(item.Key) || rs.GetDateTime(item.Key) == VariantBlankDate))
                                                {
                                                    if (historicRecordCheck)
                                                        HealthCheckerFeedback.LogTableWarning("hpparm", rs, "Field 'hpparm.datecreated' value is empty but should have a value", "id", "Id", firstLogEntry);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("hpparm", rs, "Field 'hpparm.datecreated' value is empty but should have a value", "id", "Id", firstLogEntry);
                                                    firstLogEntry = false;
                                                }
                                            }
                                            break;
                                        case "datemodified":
                                            if (DoCheckRule(HealthCheckerRuleTypes.INVALID_VALUES_EMPTY_VALUES))
                                            {
                                                if ((rs.IsDBNull(item.Key) || rs.GetDateTime(item.Key) == VariantBlankDate))
                                                {
                                                    if (historicRecordCheck)
                                                        HealthCheckerFeedback.LogTableWarning("hpparm", rs, "Field 'hpparm.datemodified' value is empty but should have a value", "id", "Id", firstLogEntry);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("hpparm", rs, "Field 'hpparm.datemodified' value is empty but should have a value", "id", "Id", firstLogEntry);
                                                    firstLogEntry = false;
                                                }
                                            }
                                            break;
                                        case "state":
                                            if (DoCheckRule(HealthCheckerRuleTypes.INVALID_VALUES_EMPTY_VALUES))
                                            {
                                                // NULL or zero in state is reported as empty.
                                                if ((rs.IsDBNull(item.Key) || rs.GetInt16Safe(item.Key) == 0))
                                                {
                                                    if (historicRecordCheck)
                                                        HealthCheckerFeedback.LogTableWarning("hpparm", rs, "Field 'hpparm.state' value is empty but should have a value", "id", "Id", firstLogEntry);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("hpparm", rs, "Field 'hpparm.state' value is empty but should have a value", "id", "Id", firstLogEntry);
                                                    firstLogEntry = false;
                                                }
                                            }
                                            break;
                                    }
                                }
                            }
                        }

                        // The reader is closed after the scan ends or is cancelled.
                        rs.Close();
                        rs = null;
                    }
                    HealthCheckerFeedback.LogEndTime("DHC.Table.hpparm,Summary,Invalid values");
                }

                if (DoCheckRule(HealthCheckerRuleTypes.DUPLICATES))
                {
                    HealthCheckerFeedback.LogStartTime("DHC.Table.hpparm,Summary,Duplicates");

                    // Duplicates are not checked when the run was cancelled during the scan or
                    // when this is a pre-migration check.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck)
                    {
                        if (tableFields.Contains("id"))
                        {
                            HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

                            // One row comes back per id value that occurs more than once.
                            SqlDataReader rs = Database.GetDataReader("SELECT [id], count(*) FROM [hpparm] GROUP BY [id] HAVING count(*) > 1", "hpparm");
                            if (rs != null)
                            {
                                int errorCount = 0;
                                while (rs.Read())
                                {
                                    // As in the hparm check, the first-entry flag is true for the
                                    // first duplicate and again each time errorCount wraps back to
                                    // zero after 100000 entries.
                                    HealthCheckerFeedback.LogTableError("hpparm", rs, "Duplicate values '" + rs.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", errorCount == 0);
                                    errorCount++;
                                    if (errorCount == 100000) errorCount = 0;
                                }

                                rs.Close();
                                rs = null;
                            }
                        }
                    }
                    HealthCheckerFeedback.LogEndTime("DHC.Table.hpparm,Summary,Duplicates");
                }
            }

            // Closes the hpparm phase whether or not the table was found.
            HealthCheckerFeedback.LogPhaseEnd();
        }
    }
}
