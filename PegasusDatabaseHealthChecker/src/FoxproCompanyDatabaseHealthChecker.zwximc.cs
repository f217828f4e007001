/*
 * Checks the zwximc table of a FoxPro company database and reports problems through
 * HealthCheckerFeedback. It reads the table's field names, then builds per-rule lists of fields to
 * check, including only fields the table actually has. A single OLE DB scan of every row reports
 * numeric values that cannot be read, very old dates, required values that are empty and
 * unrecognized flag codes. After the scan, separate queries find duplicate ids and zwximc rows
 * whose zh_batchid has no matching zwximb.id. Cancellation is checked before each row and before
 * the later queries, and each check is wrapped in its own LogStartTime/LogEndTime pair.
 */
using System.Collections.Generic;
using System.Data.OleDb;
using System;
using System.Linq;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;
using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    internal partial class FoxproCompanyDatabaseHealthChecker : CoreHealthChecker
    {


        //------------------------------------------------------

        /// <summary>
        /// Validate Table - zwximc
        /// </summary>
        private void ValidateTable_zwximc()
        {
            // This phase start is matched by LogPhaseEnd at the end of the method, which runs even
            // when the table does not exist.
            HealthCheckerFeedback.LogPhaseStart("Table zwximc", "zwximc", "PWX Change Requests");

            // If the table is missing, no checks run and only the phase start and end are logged.
            if (Database.DoesTableExist("zwximc"))
            {
                // Every later check first tests this array with Contains, so a column missing from
                // this copy of the table is skipped rather than causing a failed read.
                string[] allFieldNames = Database.GetAllFieldNames("zwximc", "");

                // These fields are read only to see whether the provider throws, for example on a
                // decimal that overflows the column.
                List<string> numericFieldNames = new List<string>();
                if (DoCheckRule(HealthCheckerRuleTypes.MustContain) && allFieldNames.Contains("id")) numericFieldNames.Add("id");
                if (DoCheckRule(HealthCheckerRuleTypes.MustContain) && allFieldNames.Contains("zh_batchid")) numericFieldNames.Add("zh_batchid");

                // Each Key is the reader ordinal: the scan query puts recno first, so a field at
                // index 2 of allFieldNames is read from column 3, hence the +1.
                List<KeyValuePair<int, string>> dateFieldNames = new List<KeyValuePair<int, string>>();
                if (DoCheckRule(HealthCheckerRuleTypes.DateRange) && allFieldNames.Contains("datecreated")) dateFieldNames.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("datecreated") + 1, "datecreated"));
                if (DoCheckRule(HealthCheckerRuleTypes.DateRange) && allFieldNames.Contains("datemodified")) dateFieldNames.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("datemodified") + 1, "datemodified"));
                if (DoCheckRule(HealthCheckerRuleTypes.DateRange) && allFieldNames.Contains("zh_chrqdte")) dateFieldNames.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("zh_chrqdte") + 1, "zh_chrqdte"));
                if (DoCheckRule(HealthCheckerRuleTypes.DateRange) && allFieldNames.Contains("sq_crdate")) dateFieldNames.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("sq_crdate") + 1, "sq_crdate"));

                // No rule is checked when this list is built; each case in the switch below checks
                // its own rule (Required for id, the dates and state, ValueList for the two flag
                // fields).
                List<KeyValuePair<int, string>> cannotBeEmpty = new List<KeyValuePair<int, string>>();
                if (allFieldNames.Contains("id")) cannotBeEmpty.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("id") + 1, "id"));
                if (allFieldNames.Contains("datecreated")) cannotBeEmpty.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("datecreated") + 1, "datecreated"));
                if (allFieldNames.Contains("datemodified")) cannotBeEmpty.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("datemodified") + 1, "datemodified"));
                if (allFieldNames.Contains("state")) cannotBeEmpty.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("state") + 1, "state"));
                if (allFieldNames.Contains("zh_chrqflg")) cannotBeEmpty.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("zh_chrqflg") + 1, "zh_chrqflg"));
                if (allFieldNames.Contains("zh_chrnflg")) cannotBeEmpty.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("zh_chrnflg") + 1, "zh_chrnflg"));

                // The full-table scan runs only when at least one list has a field to check.
                if (numericFieldNames.Count > 0 || dateFieldNames.Count > 0 || cannotBeEmpty.Count > 0)
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.zwximc,Summary,Invalid values");

                    // Check for values in the table that that do not match the type in the structure.
                    OleDbDataReader tableInformationReader = Database.GetDataReader("SELECT RecNo() as recno, * FROM zwximc", "zwximc", "");
                    // If no reader is returned, the scan is skipped, but the end time below is
                    // still logged.
                    if (tableInformationReader != null)
                    {
                        // itemsProcessed counts numeric field reads rather than rows.
                        // loggedTableErrors stays true until the first issue is logged, so only
                        // that first issue passes true to the logger, except for the date checks,
                        // which always pass true.
                        int itemsProcessed = 0;
                        bool loggedTableErrors = true;
                        int batchDisplayNumber = 0;
                        string valueAsString = string.Empty;

                        // Cancellation is checked before each row, so a cancelled run stops
                        // partway through the table and still closes the reader.
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && tableInformationReader.Read())
                        {
                            // Reset for each row. It holds fields whose read threw
                            // InvalidOperationException, so the empty-value check below does not
                            // read them again.
                            List<string> errorFields = new List<string>();

                            foreach (string rf in numericFieldNames)
                            {
                                try
                                {
                                    // Just get the value to see if an error occurs
                                    valueAsString = tableInformationReader[rf].ToString();
                                }
                                catch (InvalidOperationException e)
                                {
                                    // The message prefix selects a clearer explanation for a
                                    // decimal the provider cannot convert. Every other
                                    // InvalidOperationException reports the provider's own
                                    // message.
                                    if (e.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("zwximc", tableInformationReader, "Cannot read value from 'zwximc." + rf + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Unique ID", loggedTableErrors);
                                    else
                                        HealthCheckerFeedback.LogTableError("zwximc", tableInformationReader, "Cannot read value from 'zwximc." + rf + "'. Reason: " + e.Message + ".", "id", "Unique ID", loggedTableErrors);

                                    // Only this path marks the field as failed. The general catch
                                    // below logs the problem but still lets the empty-value check
                                    // read the field.
                                    errorFields.Add(rf);
                                    loggedTableErrors = false;
                                }
                                catch (Exception e)
                                {
                                    HealthCheckerFeedback.LogTableError("zwximc", tableInformationReader, "Cannot read value from 'zwximc." + rf + "'. Reason: " + e.Message + ".", "id", "Unique ID", loggedTableErrors);
                                    loggedTableErrors = false;
                                }

                                // With two numeric fields, this counter reaches 100000 every
                                // 50,000 rows, so a batch message appears every 50,000 rows and
                                // not every 100,000.
                                itemsProcessed++;
                                if (itemsProcessed == 100000)
                                {
                                    batchDisplayNumber += 1;
                                    HealthCheckerFeedback.LogPhaseMessage($"Checking for invalid values batch {batchDisplayNumber}");
                                    itemsProcessed = 0;
                                }
                            }

                            // The date checks only flag old dates. Null or blank dates are handled
                            // by the cannotBeEmpty list.
                            foreach (KeyValuePair<int, string> ef in dateFieldNames)
                            {
                                // Null dates are skipped here, so GetDateTime is never called on a
                                // null.
                                if (!(tableInformationReader.IsDBNull(ef.Key)))
                                {
                                    // Only years before 1899 are examined. For example, 1600 is
                                    // below 1753 and is logged as an error, 1850 is logged as a
                                    // warning, and 1950 is not reported.
                                    if (tableInformationReader.GetDateTime(ef.Key).Year < 1899)
                                    {
                                        DateTime fieldValue = tableInformationReader.GetDateTime(ef.Key);
                                        if (fieldValue.Year < 1753)
                                            HealthCheckerFeedback.LogTableError("zwximc", tableInformationReader, "Invalid date '" + fieldValue.ToString("dd/MM/yyyy") + "' in field '" + ef.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                        else
                                            HealthCheckerFeedback.LogTableWarning("zwximc", tableInformationReader, "Suspect date '" + fieldValue.ToString("dd/MM/yyyy") + "' in field '" + ef.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                    }
                                    
                                }
                            }

                            // Check for values that are not allowed to be blank
                            bool valuesEmpty = allFieldNames.Contains("state") && tableInformationReader["state"].ToString() == "2";
                            // valuesEmpty is true when the row's state reads as "2". For such
                            // rows, empty id, date and state values are logged as warnings instead
                            // of errors.
                            foreach (KeyValuePair<int, string> ef in cannotBeEmpty)
                            {
                                // id is the only field in both lists, so it is skipped here if its
                                // read already failed in this row.
                                if (!(errorFields.Contains(ef.Value)))
                                {
                                    switch (ef.Value)
                                    {
                                        case "id":
                                            // An id counts as empty when it is null, or when it is
                                            // zero outside a pre-migration check. In a
                                            // pre-migration check only a null id is reported.
                                            if (DoCheckRule(HealthCheckerRuleTypes.Required) && (tableInformationReader.IsDBNull(ef.Key) || (tableInformationReader.GetDecimalSafe(ef.Key) == 0M && !IsPreMigrationHealthCheck)))
                                            {
                                                if (valuesEmpty)
                                                    HealthCheckerFeedback.LogTableWarning("zwximc", tableInformationReader, "Field 'zwximc.id' value is empty but should have a value", "id", "Unique ID", loggedTableErrors);
                                                else
                                                    HealthCheckerFeedback.LogTableError("zwximc", tableInformationReader, "Field 'zwximc.id' value is empty but should have a value", "id", "Unique ID", loggedTableErrors);

                                                loggedTableErrors = false;
                                            }
                                            break;

                                        case "datecreated":
                                            // VariantBlankDate is treated as empty in the same way
                                            // as a null date.
                                            if (DoCheckRule(HealthCheckerRuleTypes.Required) && (tableInformationReader.IsDBNull(ef.Key) || tableInformationReader.GetDateTime(ef.Key) == VariantBlankDate))
                                            {
                                                if (valuesEmpty)
                                                    HealthCheckerFeedback.LogTableWarning("zwximc", tableInformationReader, "Field 'zwximc.datecreated' value is empty but should have a value", "id", "Unique ID", loggedTableErrors);
                                                else
                                                    HealthCheckerFeedback.LogTableError("zwximc", tableInformationReader, "Field 'zwximc.datecreated' value is empty but should have a value", "id", "Unique ID", loggedTableErrors);

                                                loggedTableErrors = false;
                                            }
                                            break;

                                        case "datemodified":
                                            // Same rule as datecreated: null or VariantBlankDate
                                            // counts as empty.
                                            if (DoCheckRule(HealthCheckerRuleTypes.Required) && (tableInformationReader.IsDBNull(ef.Key) || tableInformationReader.GetDateTime(ef.Key) == VariantBlankDate))
                                            {
                                                if (valuesEmpty)
                                                    HealthCheckerFeedback.LogTableWarning("zwximc", tableInformationReader, "Field 'zwximc.datemodified' value is empty but should have a value", "id", "Unique ID", loggedTableErrors);
                                                else
                                                    HealthCheckerFeedback.LogTableError("zwximc", tableInformationReader, "Field 'zwximc.datemodified' value is empty but should have a value", "id", "Unique ID", loggedTableErrors);

                                                loggedTableErrors = false;
                                            }
                                            break;

                                        case "state":
                                            // A state of 0 counts as empty. Such a row cannot have
                                            // valuesEmpty set, because that needs state "2", so
                                            // this case logs an error.
                                            if (DoCheckRule(HealthCheckerRuleTypes.Required) && (tableInformationReader.IsDBNull(ef.Key) || tableInformationReader.GetInt16Safe(ef.Key) == 0))
                                            {
                                                if (valuesEmpty)
                                                    HealthCheckerFeedback.LogTableWarning("zwximc", tableInformationReader, "Field 'zwximc.state' value is empty but should have a value", "id", "Unique ID", loggedTableErrors);
                                                else
                                                    HealthCheckerFeedback.LogTableError("zwximc", tableInformationReader, "Field 'zwximc.state' value is empty but should have a value", "id", "Unique ID", loggedTableErrors);

                                                loggedTableErrors = false;
                                            }
                                            break;

                                        case "zh_chrqflg":
                                            // A null value is not reported. A non-null value must
                                            // match one of A, F, J, R or U exactly. A mismatch is
                                            // always a warning, whatever valuesEmpty is.
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValueList) && (!tableInformationReader.IsDBNull(ef.Key)))
                                            {
                                                string valueOfField = tableInformationReader.GetStringSafe(ef.Key);
                                                if (valueOfField != "F" && valueOfField != "R" && valueOfField != "U" && valueOfField != "J" && valueOfField != "A")
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("zwximc", tableInformationReader, "Unrecognized code '" + valueOfField.ToKeyDisplayText() + "' in field '" + "zwximc." + ef.Value + "'. Recognized codes are 'A, F, J, R, U'", "id", "Unique ID", loggedTableErrors);
                                                    loggedTableErrors = false;
                                                }
                                            }                                            
                                            break;

                                        case "zh_chrnflg":
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValueList) && (!tableInformationReader.IsDBNull(ef.Key)))
                                            {
                                                string valueOfField = tableInformationReader.GetStringSafe(ef.Key);
                                                // Unlike zh_chrqflg, this field also accepts an
                                                // empty string along with J, A, I, L, D, N and X.
                                                if (valueOfField != "J" && valueOfField != "A" && valueOfField != "I" && valueOfField != "L" && valueOfField != "D" && valueOfField != "N" && valueOfField != "X" && valueOfField != "")
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("zwximc", tableInformationReader, "Unrecognized code '" + valueOfField.ToKeyDisplayText() + "' in field '" + "zwximc." + ef.Value + "'. Recognized codes are '[Empty], A, D, I, J, L, N, X'", "id", "Unique ID", loggedTableErrors);
                                                    loggedTableErrors = false;
                                                }
                                            }
                                            break;
                                    }
                                }
                            }
                        }

                        // The scan reader is closed before the duplicate and orphan queries open
                        // their own readers.
                        tableInformationReader.Close();
                        tableInformationReader = null;
                    }

                    // Pairs with the start time logged before the scan, and runs whether or not a
                    // reader was returned.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.zwximc,Summary,Invalid values");
                }

                // The timing entries are logged whenever this rule is enabled, even when the query
                // itself is skipped below.
                if (DoCheckRule(HealthCheckerRuleTypes.DuplicateRecords))
                {
                    HealthCheckerFeedback.LogStartTime("DHC.Table.zwximc,Summary,Duplicates");
                    
                    // Check the Primary Key
                    if (!(HealthCheckerFeedback.Result.ProcessCancelled ) && !IsPreMigrationHealthCheck && allFieldNames.Contains("id"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                        // GROUP BY with HAVING count(*) > 1 returns one row per repeated id value,
                        // so each duplicated id is reported once however many records share it.
                        OleDbDataReader anomaliesReader = Database.GetDataReader("SELECT id, count(*) FROM zwximc GROUP BY id HAVING count(*) > 1", "zwximc", "");
                        if (anomaliesReader != null)
                        {
                            int errorListed = 0;
                            while (anomaliesReader.Read())
                            {
                                // errorListed == 0 is true for the 1st result and then again after
                                // every 100,000 results, because the counter resets (results 1,
                                // 100001, 200001 and so on).
                                HealthCheckerFeedback.LogTableError("zwximc", anomaliesReader, "Duplicate values '" + anomaliesReader.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Unique ID", errorListed == 0);
                                errorListed++;
                                if (errorListed == 100000) errorListed = 0;
                            }

                            anomaliesReader.Close();
                            anomaliesReader = null;
                        }
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.zwximc,Summary,Duplicates");
                }

                if (DoCheckRule(HealthCheckerRuleTypes.ReferentialIntegrity))
                {
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && allFieldNames.Contains("zh_batchid"))
                    {
                        // This check needs zh_batchid in zwximc, and the next lines also require
                        // an id column in zwximb. Otherwise no join is attempted.
                        HealthCheckerFeedback.LogStartTime("DHC.Table.zwximc,zwximb,Orphans");
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
                        var herSpecificFieldNames = Database.GetAllFieldNames("zwximb", "zwximc");
                        if (herSpecificFieldNames.Contains("id"))
                        {
                            // The left outer join keeps child rows whose zh_batchid matches no
                            // zwximb.id. Rows with zh_batchid of 0 are excluded by the where
                            // clause and are not reported.
                            OleDbDataReader anomaliesReader = Database.GetDataReader("SELECT RecNo() as recno, child.* FROM zwximc child LEFT OUTER JOIN zwximb parent on child.zh_batchid == parent.id where IsNull(parent.id) and (child.zh_batchid != 0) ", "zwximc", "");
                            if (anomaliesReader != null)
                            {
                                int errorListed = 0;

                                while (anomaliesReader.Read())
                                {
                                    // One error is logged per orphaned zwximc row, showing the
                                    // unmatched zh_batchid, with the same first-of-each-100,000
                                    // flag used for duplicates.
                                    HealthCheckerFeedback.LogTableError("zwximc", anomaliesReader, "Referential integrity issue. No matching record can be found in 'zwximb' for foreign key '" + anomaliesReader["zh_batchid"].ToKeyDisplayText() + "'", "id", "Unique ID", errorListed == 0);
                                    errorListed++;
                                    if (errorListed == 100000) errorListed = 0;
                                }

                                // Closing this reader here releases it before the phase ends.
                                anomaliesReader.Close();
                                anomaliesReader = null;
                            }
                        }
                        // Logged even when zwximb has no id column, so the start and end times
                        // always form a pair.
                        HealthCheckerFeedback.LogEndTime("DHC.Table.zwximc,zwximb,Orphans");
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.zwximc,Orphans");
                }
            }

            HealthCheckerFeedback.LogPhaseEnd();
        }
    }
}
