/*
 * Scans the ssale table of a FoxPro company database for bad data and reports each finding through
 * HealthCheckerFeedback as an error or warning. When the table exists, it first reads the column
 * names and builds per-rule lists that pair each wanted field with its reader ordinal. It then
 * makes one pass over every row to check decimal readability, suspect dates, empty values and Y/N
 * codes. After that it runs separate GROUP BY queries that find repeated ss_acode and id values.
 * The per-row ignore list and the isFirstError flag carry state between these checks, and the
 * phase start and end calls bracket everything.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Linq;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    internal partial class FoxproCompanyDatabaseHealthChecker : CoreHealthChecker
    {

        // Sales Codes

        private void ValidateTable_ssale()
        {
            // Opens the logging phase for this table. LogPhaseEnd at the bottom closes it whether
            // or not the table exists, so the two calls must stay paired.
            HealthCheckerFeedback.LogPhaseStart("Table ssale", "ssale", "Sales Codes");

            // A missing table skips every check, so only the phase start and end are logged.
            if (Database.DoesTableExist("ssale"))
            {
                // Every later check tests this list first, so a column absent from this table's
                // version is simply not checked rather than causing a read failure.
                string[] fieldNames = Database.GetAllFieldNames("ssale", "");

                List<string> uniqueDecimalFields = new List<string>();
                // id is the one field tested for an unreadable decimal value, and only when that
                // rule is enabled.
                if (DoCheckRule(HealthCheckerRuleTypes.UniqueDecimalValues))
                {
                    // Unlike the other lists, this one holds plain names, because the decimal
                    // check reads the value by column name rather than by ordinal.
                    if (fieldNames.Contains("id")) uniqueDecimalFields.Add("id");
                }

                // Each key is the field's position in fieldNames plus one, because the scan query
                // puts recno ahead of the table's columns. For example, if datecreated sits at
                // index 3 in fieldNames, the reader ordinal is 4.
                List<KeyValuePair<int, string>> dateFields = new List<KeyValuePair<int, string>>();
                // Date fields are gathered only when the suspect-date rule is on, so a disabled
                // rule leaves the list empty and the date loop does nothing.
                if (DoCheckRule(HealthCheckerRuleTypes.SuspectDates))
                {
                    if (fieldNames.Contains("datecreated")) dateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datecreated") + 1, "datecreated"));
                    if (fieldNames.Contains("datemodified")) dateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datemodified") + 1, "datemodified"));
                }

                // These fields are listed regardless of rules, because each case in the switch
                // below tests its own rule. A field can therefore be listed yet not checked. The
                // order of the adds sets the order in which problems are logged for a row.
                List<KeyValuePair<int, string>> requiredFields = new List<KeyValuePair<int, string>>();
                if (fieldNames.Contains("id")) requiredFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("id") + 1, "id"));
                if (fieldNames.Contains("datecreated")) requiredFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datecreated") + 1, "datecreated"));
                if (fieldNames.Contains("datemodified")) requiredFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datemodified") + 1, "datemodified"));
                if (fieldNames.Contains("state")) requiredFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("state") + 1, "state"));
                if (fieldNames.Contains("ss_acode")) requiredFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("ss_acode") + 1, "ss_acode"));
                if (fieldNames.Contains("ss_adesc")) requiredFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("ss_adesc") + 1, "ss_adesc"));
                if (fieldNames.Contains("ss_vatcode")) requiredFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("ss_vatcode") + 1, "ss_vatcode"));
                if (fieldNames.Contains("ss_qtyind")) requiredFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("ss_qtyind") + 1, "ss_qtyind"));
                if (fieldNames.Contains("ss_costind")) requiredFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("ss_costind") + 1, "ss_costind"));

                // Check for invalid values
                if (uniqueDecimalFields.Count > 0 || dateFields.Count > 0 || requiredFields.Count > 0)
                {
                    // The full-table scan runs only if at least one list has something to check,
                    // so a table with none of these columns costs no read.
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.ssale,Summary,Invalid values");
                    // RecNo() is selected first so that every logged row can be identified by its
                    // FoxPro record number. This is why all stored ordinals are shifted by one.
                    OleDbDataReader reader = Database.GetDataReader("SELECT RecNo() as recno, * FROM ssale", "ssale", "");
                    // A null reader skips the scan, but the end time below is still logged, so the
                    // timing entry stays balanced.
                    if (reader != null)
                    {
                        // Setup progress feedback
                        int progressInterval = 0;
                        // This flag stays true until the first problem in this scan has been
                        // logged, and it is passed to each log call so that the first entry can be
                        // treated differently. The date checks pass true directly and never clear
                        // it.
                        bool isFirstError = true;
                        int progressCount = 0;

                        // Field value
                        string fieldValue = string.Empty;

                        // Cancellation is checked before each row. A cancel raised mid-row lets
                        // the current row finish, and the loop then exits with the reader closed
                        // as normal.
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && reader.Read())
                        {
                            // Skip any fields that fail
                            List<string> ignoreFields = new List<string>();

                            // Check unique decimal field values for errors
                            //   1. Exceeds column size
                            foreach (string uniqueDecimalField in uniqueDecimalFields)
                            {
                                // Check for invalid values
                                try
                                {
                                    // Converting the value with ToString forces the provider to
                                    // materialise the decimal. A stored value too large for the
                                    // column fails here with an exception rather than later.
                                    fieldValue = reader[uniqueDecimalField].ToString();
                                }
                                catch (InvalidOperationException ex)
                                {
                                    // The message prefix distinguishes the provider's
                                    // decimal-overflow failure, which gets a friendlier
                                    // explanation. Any other InvalidOperationException reports its
                                    // own message instead.
                                    if (ex.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("ssale", reader, "Cannot read value from 'ssale." + uniqueDecimalField + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "ss_acode", "Sales Code", isFirstError);
                                    else
                                        HealthCheckerFeedback.LogTableError("ssale", reader, "Cannot read value from 'ssale." + uniqueDecimalField + "'. Reason: " + ex.Message + ".", "ss_acode", "Sales Code", isFirstError);
                                    // Marking the field makes the required-value check skip it for
                                    // this row, since reading it there would throw again. The
                                    // general Exception branch below does not add to this list, so
                                    // the required check still runs after other failures.
                                    ignoreFields.Add(uniqueDecimalField);
                                    isFirstError = false;
                                }
                                catch (Exception ex)
                                {
                                    HealthCheckerFeedback.LogTableError("ssale", reader, "Cannot read value from 'ssale." + uniqueDecimalField + "'. Reason: " + ex.Message + ".", "ss_acode", "Sales Code", isFirstError);
                                    isFirstError = false;
                                }

                                // Advance progress
                                progressInterval++;
                                // Progress counts field reads, not rows. With only id in the list,
                                // a batch message appears every 100000 rows, so the third message
                                // says batch 3 after 300000 rows. With an empty list, no batch
                                // messages appear.
                                if (progressInterval == 100000)
                                {
                                    progressCount++;
                                    HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", progressCount));
                                    progressInterval = 0;
                                }
                            }

                            // Check date field values for suspect dates
                            foreach (KeyValuePair<int, string> dateField in dateFields)
                            {
                                // Null dates are skipped here. Whether a null or blank date is
                                // wrong is decided by the required-value check instead.
                                if (!reader.IsDBNull(dateField.Key))
                                {
                                    DateTime fieldDate = reader.GetDateTime(dateField.Key);
                                    // Years before 1899 are reported, while 1899 and later pass
                                    // silently. Below 1753 it is an error, and from 1753 to 1898
                                    // it is a warning. For example, 1700 gives an error, 1850
                                    // gives a warning and 1900 gives nothing.
                                    if (fieldDate.Year < 1899)
                                    {
                                        if (fieldDate.Year < 1753)
                                            HealthCheckerFeedback.LogTableError("ssale", reader, "Invalid date '" + fieldDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                        else
                                            HealthCheckerFeedback.LogTableWarning("ssale", reader, "Suspect date '" + fieldDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                    }
                                }
                            }

                            // Check required field has values
                            bool isDeleteBackup = fieldNames.Contains("state") && reader["state"].ToString() == "2";
                            // isDeleteBackup, computed just above, is true when the state column
                            // holds 2. For such rows, empty-value findings are logged as warnings
                            // instead of errors. If the table has no state column, the
                            // short-circuit avoids reading reader["state"], and the flag stays
                            // false.
                            foreach (KeyValuePair<int, string> requiredField in requiredFields)
                            {
                                // Fields that already failed to read on this row are skipped,
                                // which avoids a second exception and a duplicate report.
                                if (!ignoreFields.Contains(requiredField.Value))
                                {
                                    // The case labels are lowercase to match the lowercase names
                                    // added to requiredFields.
                                    switch (requiredField.Value.ToLower())
                                    {
                                        case "id":
                                            if (DoCheckRule(HealthCheckerRuleTypes.EmptyValues))
                                            {
                                                // Because && binds tighter than ||, a null id is
                                                // always flagged, but a zero id is flagged only
                                                // outside a pre-migration check. For example, a zero
                                                // id during pre-migration passes, while a null id is
                                                // reported either way.
                                                if (reader.IsDBNull(requiredField.Key) || reader.GetDecimalSafe(requiredField.Key) == 0 && !IsPreMigrationHealthCheck)
                                                {
                                                    if (isDeleteBackup)
                                                        HealthCheckerFeedback.LogTableWarning("ssale", reader, "Field 'ssale.id' value is empty but should have a value", "ss_acode", "Sales Code", isFirstError);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("ssale", reader, "Field 'ssale.id' value is empty but should have a value", "ss_acode", "Sales Code", isFirstError);
                                                    isFirstError = false;
                                                }
                                            }
                                            break;
                                        case "datecreated":
                                            if (DoCheckRule(HealthCheckerRuleTypes.EmptyValues))
                                            {
                                                // A non-null date equal to VariantBlankDate counts
                                                // as empty as well as a null.
                                                if (reader.IsDBNull(requiredField.Key) || reader.GetDateTime(requiredField.Key) == VariantBlankDate)
                                                {
                                                    if (isDeleteBackup)
                                                        HealthCheckerFeedback.LogTableWarning("ssale", reader, "Field 'ssale.datecreated' value is empty but should have a value", "ss_acode", "Sales Code", isFirstError);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("ssale", reader, "Field 'ssale.datecreated' value is empty but should have a value", "ss_acode", "Sales Code", isFirstError);
                                                    isFirstError = false;
                                                }
                                            }
                                            break;
                                        case "datemodified":
                                            if (DoCheckRule(HealthCheckerRuleTypes.EmptyValues))
                                            {
                                                // The same rule as datecreated applies here, using
                                                // the same blank-date comparison and the same
                                                // warning downgrade for delete-backup rows.
                                                if (reader.IsDBNull(requiredField.Key) || reader.GetDateTime(requiredField.Key) == VariantBlankDate)
                                                {
                                                    if (isDeleteBackup)
                                                        HealthCheckerFeedback.LogTableWarning("ssale", reader, "Field 'ssale.datemodified' value is empty but should have a value", "ss_acode", "Sales Code", isFirstError);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("ssale", reader, "Field 'ssale.datemodified' value is empty but should have a value", "ss_acode", "Sales Code", isFirstError);
                                                    isFirstError = false;
                                                }
                                            }
                                            break;
                                        case "state":
                                            if (DoCheckRule(HealthCheckerRuleTypes.EmptyValues))
                                            {
                                                // A state of 0 is treated as empty alongside null. A
                                                // state-2 row is never empty by this test, so the
                                                // downgrade matters only for the other fields.
                                                if (reader.IsDBNull(requiredField.Key) || reader.GetInt16Safe(requiredField.Key) == 0)
                                                {
                                                    if (isDeleteBackup)
                                                        HealthCheckerFeedback.LogTableWarning("ssale", reader, "Field 'ssale.state' value is empty but should have a value", "ss_acode", "Sales Code", isFirstError);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("ssale", reader, "Field 'ssale.state' value is empty but should have a value", "ss_acode", "Sales Code", isFirstError);
                                                    isFirstError = false;
                                                }
                                            }
                                            break;
                                        case "ss_acode":
                                            if (DoCheckRule(HealthCheckerRuleTypes.EmptyValues))
                                            {
                                                // A null or empty sales code is reported with
                                                // ss_acode as the identifying column, so the log
                                                // shows the empty code itself as the row label.
                                                if (reader.IsDBNull(requiredField.Key) || reader.GetStringSafe(requiredField.Key) == "")
                                                {
                                                    if (isDeleteBackup)
                                                        HealthCheckerFeedback.LogTableWarning("ssale", reader, "Field 'ssale.ss_acode' value is empty but should have a value", "ss_acode", "Sales Code", isFirstError);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("ssale", reader, "Field 'ssale.ss_acode' value is empty but should have a value", "ss_acode", "Sales Code", isFirstError);
                                                    isFirstError = false;
                                                }
                                            }
                                            break;
                                        case "ss_adesc":
                                            if (DoCheckRule(HealthCheckerRuleTypes.EmptyValues))
                                            {
                                                // The same empty-string test is applied to the
                                                // description.
                                                if (reader.IsDBNull(requiredField.Key) || reader.GetStringSafe(requiredField.Key) == "")
                                                {
                                                    if (isDeleteBackup)
                                                        HealthCheckerFeedback.LogTableWarning("ssale", reader, "Field 'ssale.ss_adesc' value is empty but should have a value", "ss_acode", "Sales Code", isFirstError);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("ssale", reader, "Field 'ssale.ss_adesc' value is empty but should have a value", "ss_acode", "Sales Code", isFirstError);
                                                    isFirstError = false;
                                                }
                                            }
                                            break;
                                        case "ss_vatcode":
                                            if (DoCheckRule(HealthCheckerRuleTypes.EmptyValues))
                                            {
                                                // The same empty-string test is applied to the VAT
                                                // code.
                                                if (reader.IsDBNull(requiredField.Key) || reader.GetStringSafe(requiredField.Key) == "")
                                                {
                                                    if (isDeleteBackup)
                                                        HealthCheckerFeedback.LogTableWarning("ssale", reader, "Field 'ssale.ss_vatcode' value is empty but should have a value", "ss_acode", "Sales Code", isFirstError);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("ssale", reader, "Field 'ssale.ss_vatcode' value is empty but should have a value", "ss_acode", "Sales Code", isFirstError);
                                                    isFirstError = false;
                                                }
                                            }
                                            break;
                                        case "ss_qtyind":
                                            // This indicator falls under the true/false rule, not
                                            // the empty-values rule. Null and empty are both
                                            // accepted, so only a present but unrecognised value
                                            // is reported.
                                            if (DoCheckRule(HealthCheckerRuleTypes.TrueFalseValues))
                                            {
                                                if (!reader.IsDBNull(requiredField.Key))
                                                {
                                                    string invalidCode = reader.GetStringSafe(requiredField.Key);
                                                    // The comparison is case-sensitive, so a lowercase y
                                                    // or n is reported as unrecognised. This finding is
                                                    // always a warning, even on rows that are not delete
                                                    // backups.
                                                    if (invalidCode != "" && invalidCode != "N" && invalidCode != "Y")
                                                    {
                                                        // The code is passed through ToKeyDisplayText before
                                                        // being placed into the message.
                                                        HealthCheckerFeedback.LogTableWarning("ssale", reader, "Unrecognized code '" + invalidCode.ToKeyDisplayText() + "' in field 'ssale." + requiredField.Value + "'. Recognized codes are '[Empty], N, Y'", "ss_acode", "Sales Code", isFirstError);
                                                        isFirstError = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "ss_costind":
                                            // This applies the same Y/N rule as ss_qtyind. Both
                                            // cases build their message from requiredField.Value,
                                            // so the field name in the text always matches the
                                            // column checked.
                                            if (DoCheckRule(HealthCheckerRuleTypes.TrueFalseValues))
                                            {
                                                if (!reader.IsDBNull(requiredField.Key))
                                                {
                                                    string invalidCode = reader.GetStringSafe(requiredField.Key);
                                                    if (invalidCode != "" && invalidCode != "N" && invalidCode != "Y")
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("ssale", reader, "Unrecognized code '" + invalidCode.ToKeyDisplayText() + "' in field 'ssale." + requiredField.Value + "'. Recognized codes are '[Empty], N, Y'", "ss_acode", "Sales Code", isFirstError);
                                                        isFirstError = false;
                                                    }
                                                }
                                            }
                                            break;
                                    }
                                }
                            }
                        }
                        // The scan reader is closed before the duplicate queries open their own
                        // readers on the same table.
                        reader.Close();
                        reader = null;
                    }
                    // The end time is logged even when the reader could not be opened, so each
                    // LogStartTime has a matching end entry.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.ssale,Summary,Invalid values");
                }

                // Check for duplicate values
                if (DoCheckRule(HealthCheckerRuleTypes.DuplicateValues))
                {
                    HealthCheckerFeedback.LogStartTime("DHC.Table.ssale,Summary,Duplicates");
                    // Cancellation is checked once before the query. Rows already being read are
                    // not interrupted by a later cancel.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && fieldNames.Contains("ss_acode"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                        // HAVING count(*) > 1 returns one row per repeated code, not one per
                        // record. For example, three records sharing code A produce a single row
                        // and so a single error.
                        OleDbDataReader reader = Database.GetDataReader("SELECT ss_acode, count(*) FROM ssale GROUP BY ss_acode HAVING count(*) > 1", "ssale", "");
                        if (reader != null)
                        {
                            // Setup progress feedback
                            int progressInterval = 0;

                            // Read each row
                            while (reader.Read())
                            {
                                // The last argument is true for the first row and again each time
                                // the counter wraps. For example, rows 1 and 100001 are logged
                                // with true and all other rows with false.
                                HealthCheckerFeedback.LogTableError("ssale", reader, "Duplicate values '" + reader.GetExpression("ss_acode") + "' found in 'ss_acode'. This should be unique.", "ss_acode", "Sales Code", progressInterval == 0);

                                // Advance progress
                                progressInterval++;
                                // Resetting at 100000 only restarts the counter. No batch message
                                // is written here, unlike in the scan loop.
                                if (progressInterval == 100000)
                                    progressInterval = 0;
                            }
                            reader.Close();
                            reader = null;
                        }
                    }
                    // id duplicates are not checked in a pre-migration run, which matches the
                    // tolerance of zero ids in the empty-value check above.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && fieldNames.Contains("id"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                        // This query has the same shape as the ss_acode query, grouping by id so
                        // that each repeated id yields one row.
                        OleDbDataReader reader = Database.GetDataReader("SELECT id, count(*) FROM ssale GROUP BY id HAVING count(*) > 1", "ssale", "");
                        if (reader != null)
                        {
                            // Setup progress feedback
                            int progressInterval = 0;

                            // Read each row
                            while (reader.Read())
                            {
                                // Unlike the sales-code findings, these findings are keyed by id,
                                // labelled Id.
                                HealthCheckerFeedback.LogTableError("ssale", reader, "Duplicate values '" + reader.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", progressInterval == 0);

                                // Advance progress
                                progressInterval++;
                                // This uses the same wrap as the ss_acode loop, so rows 1 and
                                // 100001 are again logged with true.
                                if (progressInterval == 100000)
                                    progressInterval = 0;
                            }
                            // The reader is closed before the phase ends, so no reader on the
                            // table stays open after this method returns.
                            reader.Close();
                            reader = null;
                        }
                    }
                    // The duplicate timing is closed even if cancellation skipped both queries.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.ssale,Summary,Duplicates");
                }
            }

            // Ends the phase opened at the top, for both the existing-table and missing-table
            // paths.
            HealthCheckerFeedback.LogPhaseEnd();
        }
    }
}
