using System;
using System.Collections.Generic;
using System.Linq;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;
using System.Data.OleDb;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    partial class FoxproCompanyDatabaseHealthChecker : Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers.CoreHealthChecker
    {
        /// <summary>
        /// Validates the dmprocprps table in two passes: a row-by-row scan for unreadable, very old
        /// or empty values, then GROUP BY queries for repeated code and id values. Each rule group
        /// runs only when DoCheckRule enables it. A missing table logs only the phase start and
        /// end.
        /// </summary>
        private void ValidateTable_dmprocprps()
        {
            HealthCheckerFeedback.LogPhaseStart("Table dmprocprps", "dmprocprps", "Processing Purposes");

            if (this.Database.DoesTableExist(tableName: "dmprocprps"))
            {
                string[] fieldNames = Database.GetAllFieldNames(table: "dmprocprps");

                // Only "id" goes through the read-failure check, and only when the RecordNotEmpty
                // rule is enabled.
                List<string> textFieldsToCheckWhenEmpty = new List<string>();
                if (DoCheckRule(Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.RecordNotEmpty))
                {
                    if (fieldNames.Contains("id")) textFieldsToCheckWhenEmpty.Add("id");
                }

                List<KeyValuePair<int, string>> validDateFields = new List<KeyValuePair<int, string>>();
                if (DoCheckRule(Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.FieldSpecificTests))
                {
                    // The stored key is a reader ordinal, not a fieldNames index. See the +1 note
                    // at the query.
                    if (fieldNames.Contains("datecreated")) validDateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datecreated") + 1, "datecreated"));
                }

                if (DoCheckRule(Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.FieldSpecificTests))
                {
                    if (fieldNames.Contains("datemodified")) validDateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datemodified") + 1, "datemodified"));
                }

                List<KeyValuePair<int, string>> fieldsWithPossibleBlanks = new List<KeyValuePair<int, string>>();
                // Each column found here is checked for blanks in the switch below. The list is
                // built whatever rules are enabled, and each case asks for the NullOrEmpty rule
                // itself.
                if (fieldNames.Contains("id")) fieldsWithPossibleBlanks.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("id") + 1, "id"));
                if (fieldNames.Contains("datecreated")) fieldsWithPossibleBlanks.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datecreated") + 1, "datecreated"));
                if (fieldNames.Contains("datemodified")) fieldsWithPossibleBlanks.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datemodified") + 1, "datemodified"));
                if (fieldNames.Contains("state")) fieldsWithPossibleBlanks.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("state") + 1, "state"));
                if (fieldNames.Contains("code")) fieldsWithPossibleBlanks.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("code") + 1, "code"));
                if (fieldNames.Contains("descript")) fieldsWithPossibleBlanks.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("descript") + 1, "descript"));

                // The scan runs only if at least one list has a field to check.
                if (textFieldsToCheckWhenEmpty.Count > 0 || validDateFields.Count > 0 || fieldsWithPossibleBlanks.Count > 0)
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.dmprocprps,Summary,Invalid values");

                    // The query puts RecNo() ahead of every table column, so reader ordinals are
                    // one higher than positions in fieldNames. That is why every ordinal built
                    // above adds 1. For example, if "code" is at index 1 in fieldNames, the reader
                    // holds it at column 2. Changing the select list would shift every stored
                    // ordinal.
                    OleDbDataReader dataReader = this.Database.GetDataReader("SELECT RecNo() as recno, * FROM dmprocprps", tableName: "dmprocprps");
                    // A null reader skips the scan, but the end time is still logged.
                    if (dataReader != null)
                    {
                        int batchRecordCount = 0;
                        bool firstRowInBatch = true;
                        int batchCount = 0;
                        string fieldValue = string.Empty;

                        // Cancellation is checked before each row. A cancelled scan stops at the
                        // next row and still closes the reader and logs the end time.
                        while (!Pegasus.Opera3SE.DatabaseHealthChecker.Feedback.HealthCheckerFeedback.Result.ProcessCancelled && dataReader.Read())
                        {
                            // This list is rebuilt for every row, so skipping an unreadable field
                            // affects only that row.
                            List<string> fieldsWithExceptions = new List<string>();
                            foreach (string textFieldName in textFieldsToCheckWhenEmpty)
                            {
                                try
                                {
                                    fieldValue = dataReader[textFieldName].ToString();
                                }
                                catch (System.InvalidOperationException invalidOpEx)
                                {
                                    // This message text is matched to give a clearer explanation
                                    // for numeric values too large for their field. Any other
                                    // InvalidOperationException reports the provider's own
                                    // message.
                                    if (invalidOpEx.Message.StartsWith("The provider could not determine the Decimal value"))
                                    {
                                        // The value that failed to read is logged against the
                                        // record's code column, not the field that failed.
                                        Pegasus.Opera3SE.DatabaseHealthChecker.Feedback.HealthCheckerFeedback.LogTableError("dmprocprps", dataReader, "Cannot read value from 'dmprocprps." + textFieldName + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "code", "Processing Purpose Code", firstRowInBatch);
                                    }
                                    else
                                    {
                                        Pegasus.Opera3SE.DatabaseHealthChecker.Feedback.HealthCheckerFeedback.LogTableError("dmprocprps", dataReader, "Cannot read value from 'dmprocprps." + textFieldName + "'. Reason: " + invalidOpEx.Message + ".", "code", "Processing Purpose Code", firstRowInBatch);
                                    }
                                    // This marks the field so the blank check skips it for this
                                    // row.
                                    fieldsWithExceptions.Add(textFieldName);
                                    // firstRowInBatch starts true and is cleared after the first
                                    // logged problem. The log calls receive it as a flag for the
                                    // first entry.
                                    firstRowInBatch = false;
                                }
                                catch (System.Exception ex)
                                {
                                    Pegasus.Opera3SE.DatabaseHealthChecker.Feedback.HealthCheckerFeedback.LogTableError("dmprocprps", dataReader, "Cannot read value from 'dmprocprps." + textFieldName + "'. Reason: " + ex.Message + ".", "code", "Processing Purpose Code", firstRowInBatch);
                                    firstRowInBatch = false;
                                }

                                // This counts field reads in this loop, not rows. With only "id"
                                // in the list, it matches the number of rows read. Every 100000
                                // reads it logs a progress message and restarts the count.
                                batchRecordCount++;
                                if (batchRecordCount == 100000)
                                {
                                    ++batchCount;

                                    HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", batchCount));
                                    batchRecordCount = 0;
                                }
                            }

                            foreach (KeyValuePair<int, string> dateField in validDateFields)
                            {
                                // Only years before 1899 are looked at here. Years 1753 to 1898
                                // give a warning, and years before 1753 give an error. For
                                // example, 1800 is a warning and 1700 is an error. GetDateTime is
                                // read twice for a matching row. Null dates are left to the blank
                                // check below.
                                if (dataReader.IsDBNull(dateField.Key) == false && dataReader.GetDateTime(dateField.Key).Year < 1899)
                                {
                                    DateTime dateValue = dataReader.GetDateTime(dateField.Key);

                                    if (dateValue.Year < 1753)
                                    {
                                        Pegasus.Opera3SE.DatabaseHealthChecker.Feedback.HealthCheckerFeedback.LogTableError("dmprocprps", dataReader, "Invalid date '" + dateValue.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    }
                                    else
                                    {
                                        Pegasus.Opera3SE.DatabaseHealthChecker.Feedback.HealthCheckerFeedback.LogTableWarning("dmprocprps", dataReader, "Suspect date '" + dateValue.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                    }
                                }
                            }

                            // A state of "2" is treated as a deleted record. Empty values in such
                            // rows are logged as warnings rather than errors. This reads "state"
                            // by name, so the fieldNames guard must stay ahead of it, or a table
                            // without that column would throw here.
                            bool checkForEmptyValueBecauseRecordMarkedDeleted = fieldNames.Contains("state") && dataReader["state"].ToString() == "2";

                            foreach (KeyValuePair<int, string> fieldToCheck in fieldsWithPossibleBlanks)
                            {
                                // Fields recorded as unreadable earlier in this row are skipped,
                                // so one bad value is not reported twice. Only the
                                // InvalidOperationException path adds to that list.
                                if (fieldsWithExceptions.Contains(fieldToCheck.Value) == false)
                                {
                                    switch (fieldToCheck.Value)
                                    {
                                        case "id":
                                            if (DoCheckRule(Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.NullOrEmpty))
                                            {
                                                // A null id is always reported. A zero id is
                                                // reported only after migration, because zero is
                                                // accepted before it. GetDecimalSafe is only reached
                                                // when the value is not null.
                                                if (dataReader.IsDBNull(fieldToCheck.Key) ||
                                                    (dataReader.GetDecimalSafe(fieldToCheck.Key) == 0 && this.IsPreMigrationHealthCheck == false))
                                                {
                                                    if (checkForEmptyValueBecauseRecordMarkedDeleted)
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("dmprocprps", dataReader, "Field 'dmprocprps.id' value is empty but should have a value", "code", "Processing Purpose Code", firstRowInBatch);
                                                    }
                                                    else
                                                    {
                                                        HealthCheckerFeedback.LogTableError("dmprocprps", dataReader, "Field 'dmprocprps.id' value is empty but should have a value", "code", "Processing Purpose Code", firstRowInBatch);
                                                    }
                                                    firstRowInBatch = false;
                                                }
                                            }
                                            break;
                                        case "datecreated":
                                            if (DoCheckRule(Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.NullOrEmpty))
                                            {
                                                // A date equal to VariantBlankDate counts as empty,
                                                // just like a null.
                                                if (dataReader.IsDBNull(fieldToCheck.Key) || dataReader.GetDateTime(fieldToCheck.Key) == VariantBlankDate)
                                                {
                                                    if (checkForEmptyValueBecauseRecordMarkedDeleted)
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("dmprocprps", dataReader, "Field 'dmprocprps.datecreated' value is empty but should have a value", "code", "Processing Purpose Code", firstRowInBatch);
                                                    }
                                                    else
                                                    {
                                                        HealthCheckerFeedback.LogTableError("dmprocprps", dataReader, "Field 'dmprocprps.datecreated' value is empty but should have a value", "code", "Processing Purpose Code", firstRowInBatch);
                                                    }
                                                    firstRowInBatch = false;
                                                }
                                            }
                                            break;
                                        case "datemodified":
                                            if (DoCheckRule(Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.NullOrEmpty))
                                            {
                                                if (dataReader.IsDBNull(fieldToCheck.Key) || dataReader.GetDateTime(fieldToCheck.Key) == VariantBlankDate)
                                                {
                                                    if (checkForEmptyValueBecauseRecordMarkedDeleted)
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("dmprocprps", dataReader, "Field 'dmprocprps.datemodified' value is empty but should have a value", "code", "Processing Purpose Code", firstRowInBatch);
                                                    }
                                                    else
                                                    {
                                                        HealthCheckerFeedback.LogTableError("dmprocprps", dataReader, "Field 'dmprocprps.datemodified' value is empty but should have a value", "code", "Processing Purpose Code", firstRowInBatch);
                                                    }
                                                    firstRowInBatch = false;
                                                }
                                            }
                                            break;
                                        case "state":
                                            if (DoCheckRule(Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.NullOrEmpty))
                                            {
                                                // A state of zero counts as empty. A state of 2 is
                                                // reported as a warning, not an error, by the
                                                // deleted-record flag.
                                                if (dataReader.IsDBNull(fieldToCheck.Key) || dataReader.GetInt16Safe(fieldToCheck.Key) == 0)
                                                {
                                                    if (checkForEmptyValueBecauseRecordMarkedDeleted)
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("dmprocprps", dataReader, "Field 'dmprocprps.state' value is empty but should have a value", "code", "Processing Purpose Code", firstRowInBatch);
                                                    }
                                                    else
                                                    {
                                                        HealthCheckerFeedback.LogTableError("dmprocprps", dataReader, "Field 'dmprocprps.state' value is empty but should have a value", "code", "Processing Purpose Code", firstRowInBatch);
                                                    }
                                                    firstRowInBatch = false;
                                                }
                                            }
                                            break;
                                        case "code":
                                            if (DoCheckRule(Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.NullOrEmpty))
                                            {
                                                if (dataReader.IsDBNull(fieldToCheck.Key) || dataReader.GetStringSafe(fieldToCheck.Key) == string.Empty)
                                                {
                                                    if (checkForEmptyValueBecauseRecordMarkedDeleted)
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("dmprocprps", dataReader, "Field 'dmprocprps.code' value is empty but should have a value", "code", "Processing Purpose Code", firstRowInBatch);
                                                    }
                                                    else
                                                    {
                                                        HealthCheckerFeedback.LogTableError("dmprocprps", dataReader, "Field 'dmprocprps.code' value is empty but should have a value", "code", "Processing Purpose Code", firstRowInBatch);
                                                    }
                                                    firstRowInBatch = false;
                                                }
                                            }
                                            break;
                                        case "descript":
                                            if (DoCheckRule(Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.NullOrEmpty))
                                            {
                                                if (dataReader.IsDBNull(fieldToCheck.Key) || dataReader.GetStringSafe(fieldToCheck.Key) == string.Empty)
                                                {
                                                    if (checkForEmptyValueBecauseRecordMarkedDeleted)
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("dmprocprps", dataReader, "Field 'dmprocprps.descript' value is empty but should have a value", "code", "Processing Purpose Code", firstRowInBatch);
                                                    }
                                                    else
                                                    {
                                                        HealthCheckerFeedback.LogTableError("dmprocprps", dataReader, "Field 'dmprocprps.descript' value is empty but should have a value", "code", "Processing Purpose Code", firstRowInBatch);
                                                    }
                                                    firstRowInBatch = false;
                                                }
                                            }
                                            break;
                                    }
                                }
                            }
                        }
                        // The reader is closed before the duplicate queries open their own readers
                        // on the same table.
                        dataReader.Close();
                        dataReader = null;
                    }
                    HealthCheckerFeedback.LogEndTime("DHC.Table.dmprocprps,Summary,Invalid values");
                }

                if (DoCheckRule(Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.DuplicateDetection))
                {
                    HealthCheckerFeedback.LogStartTime("DHC.Table.dmprocprps,Summary,Duplicates");

                    // Duplicate codes are checked before and after migration. Only groups with
                    // more than one row come back, one logged error per repeated code.
                    if (Pegasus.Opera3SE.DatabaseHealthChecker.Feedback.HealthCheckerFeedback.Result.ProcessCancelled == false && fieldNames.Contains("code"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

                        OleDbDataReader dataReader = Database.GetDataReader("SELECT code, count(*) FROM dmprocprps GROUP BY code HAVING count(*) > 1", tableName: "dmprocprps");
                        if (dataReader != null)
                        {
                            int batchCount = 0;
                            // These loops do not check for cancellation between rows. They only
                            // check once before the query.
                            while (dataReader.Read())
                            {
                                // The first-entry flag is true for the first group and again after
                                // every 100000 groups, when batchCount wraps to zero.
                                Pegasus.Opera3SE.DatabaseHealthChecker.Feedback.HealthCheckerFeedback.LogTableError("dmprocprps", dataReader, "Duplicate values '" + dataReader.GetExpression("code") + "' found in 'code'. This should be unique.", "code", "Processing Purpose Code", batchCount == 0);

                                ++batchCount;
                                if (batchCount == 100000) batchCount = 0;
                            }
                            dataReader.Close();
                            dataReader = null;
                        }
                    }

                    // Duplicate ids are checked only after migration. This matches the blank-id
                    // rule, which also ignores zero ids before migration.
                    if (Pegasus.Opera3SE.DatabaseHealthChecker.Feedback.HealthCheckerFeedback.Result.ProcessCancelled == false && this.IsPreMigrationHealthCheck == false && fieldNames.Contains("id"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

                        OleDbDataReader dataReader = Database.GetDataReader("SELECT id, count(*) FROM dmprocprps GROUP BY id HAVING count(*) > 1", tableName: "dmprocprps");
                        if (dataReader != null)
                        {
                            int batchCount = 0;
                            while (dataReader.Read())
                            {
                                Pegasus.Opera3SE.DatabaseHealthChecker.Feedback.HealthCheckerFeedback.LogTableError("dmprocprps", dataReader, "Duplicate values '" + dataReader.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", batchCount == 0);

                                ++batchCount;
                                if (batchCount == 100000) batchCount = 0;
                            }
                            dataReader.Close();
                            dataReader = null;
                        }
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.dmprocprps,Summary,Duplicates");
                }
            }
            // The phase end is logged whether or not the table exists, pairing with the start
            // logged at the top.
            HealthCheckerFeedback.LogPhaseEnd();
        }
    }
}
