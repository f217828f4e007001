/*
 * Checks the dmoview table of a FoxPro company database and reports problem rows through
 * HealthCheckerFeedback. One reader pass goes over every record. It flags id values that cannot be
 * read, dates earlier than 1899, and empty id, date, state, op_code or op_name fields. A second
 * pass runs GROUP BY queries to find repeated id and op_code values. Which checks run depends on
 * the rule switches from DoCheckRule, on IsPreMigrationHealthCheck, and on which columns the table
 * actually has. Cancellation is checked between records and before each duplicate query.
 */
namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    using System;
    using System.Collections.Generic;
    using System.Data.OleDb;
    using System.Linq;
    using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
    using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
    using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;

    // Encapsulate logic for performing the HealthChecker process
    internal partial class FoxproCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        /// <summary>
        /// Runs the whole dmoview check as one logged phase. If the table is missing, only the
        /// phase start and end are logged. Each check is added only when its column appears in the
        /// field list, so tables with fewer columns are checked on what they have. The "Invalid
        /// values" and "Duplicates" sections are timed separately.
        /// </summary>
        private void ValidateTable_dmoview()
        {
            // This opens the phase, and the LogPhaseEnd at the end of the method closes it on
            // every path, including when the table does not exist.
            HealthCheckerFeedback.LogPhaseStart("Table dmoview", "dmoview", "Opportunity Views");

            if ((Database.DoesTableExist("dmoview")) == true)
            {
                // The field list decides which checks are set up. Its positions are also turned
                // into reader ordinals below, so it must list columns in the same order that "*"
                // returns them.
                string[] tableFields = Database.GetAllFieldNames("dmoview");
                // Validate not null columns
                List<string> columnsNotNull = new List<string>();
                // Only id is read through the not-null path, and only when the numeric-nulls rule
                // is on. Reading it by name is what exposes values the provider cannot convert.
                if ((DoCheckRule(HealthCheckerRuleTypes.NullsInNumericFields) == true) && tableFields.Contains("id")) columnsNotNull.Add("id");

                // Validate date columns
                List<KeyValuePair<int, string>> columnsTypeDate = new List<KeyValuePair<int, string>>();
                // The added one skips the recno column that the data query puts first. For
                // example, if datecreated is at position 2 in the field list, it is read from
                // reader column 3.
                if ((DoCheckRule(HealthCheckerRuleTypes.InvalidDates) == true) && tableFields.Contains("datecreated")) columnsTypeDate.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("datecreated") + 1, "datecreated"));
                if ((DoCheckRule(HealthCheckerRuleTypes.InvalidDates) == true) && tableFields.Contains("datemodified")) columnsTypeDate.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("datemodified") + 1, "datemodified"));

                // Validate empty fields
                List<KeyValuePair<int, string>> columnsNotEmpty = new List<KeyValuePair<int, string>>();
                // These entries are added whatever the rule settings are. The
                // IndependentIfFieldsNotEmptyCheck rule is tested later, inside each switch case,
                // for every row.
                if (tableFields.Contains("id")) columnsNotEmpty.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("id") + 1, "id"));
                if (tableFields.Contains("datecreated")) columnsNotEmpty.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("datecreated") + 1, "datecreated"));
                if (tableFields.Contains("datemodified")) columnsNotEmpty.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("datemodified") + 1, "datemodified"));

                if (tableFields.Contains("state")) columnsNotEmpty.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("state") + 1, "state"));
                if (tableFields.Contains("op_code")) columnsNotEmpty.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("op_code") + 1, "op_code"));
                if (tableFields.Contains("op_name")) columnsNotEmpty.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("op_name") + 1, "op_name"));

                // If none of the three lists has an entry, the full table read is skipped
                // entirely, along with its timing entries.
                if ((columnsNotNull.Count > 0) || (columnsTypeDate.Count > 0) || (columnsNotEmpty.Count > 0))
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.dmoview,Summary,Invalid values");

                    // RecNo() is selected first so that the error logs can identify the physical
                    // record. A null reader skips the scan but still records the end time.
                    OleDbDataReader reader = Database.GetDataReader("SELECT RecNo() as recno, * FROM dmoview", "dmoview");
                    if (reader != null)
                    {
                        int rowCounter = 0;
                        // isFirstRow is passed as the last argument to the logging calls. It is
                        // cleared after the first reported problem, so only the first report in
                        // the scan gets true.
                        bool isFirstRow = true;
                        // batchCounter numbers the progress messages written every 100000 reads of
                        // a not-null field.
                        int batchCounter = 0;
                        string value = string.Empty;

                        // Cancellation is checked before each record is read, so a cancel stops
                        // the scan at the next record boundary and the reader is still closed.
                        while ((HealthCheckerFeedback.Result.ProcessCancelled == false) && (reader.Read() == true))
                        {
                            // Holds, for this record only, the fields whose read failed with an
                            // InvalidOperationException. The empty-field checks below skip those
                            // fields so the same broken value is not reported twice.
                            List<string> skipCC = new List<string>();
                            // Run checks on not null columns
                            foreach (string field in columnsNotNull)
                            {
                                try
                                {
                                    // The string form is only used to force the read. A conversion
                                    // failure here goes to one of the catch blocks below.
                                    value = reader[field].ToString();
                                }
                                catch (InvalidOperationException ex)
                                {
                                    // The provider's decimal message is matched by its prefix and
                                    // replaced with a plain explanation that the stored value is
                                    // too large. Any other InvalidOperationException reports the
                                    // provider's own message.
                                    if (ex.Message.StartsWith("The provider could not determine the Decimal value")) HealthCheckerFeedback.LogTableError("dmoview", reader,
                                        "Cannot read value from 'dmoview." + field + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.",
                                        "id", "Id",
                                        isFirstRow);
                                    else HealthCheckerFeedback.LogTableError("dmoview", reader,
                                        "Cannot read value from 'dmoview." + field + "'. Reason: " + ex.Message + ".",
                                        "id", "Id",
                                        isFirstRow);
                                    // Only this branch marks the field for skipping. A failure
                                    // caught by the general handler below still lets the field's
                                    // empty check run.
                                    skipCC.Add(field);
                                    isFirstRow = false;
                                }
                                catch (Exception ex)
                                {
                                    HealthCheckerFeedback.LogTableError("dmoview", reader,
                                        "Cannot read value from 'dmoview." + field + "'. Reason: " + ex.Message + ".",
                                        "id", "Id",
                                        isFirstRow);
                                    isFirstRow = false;
                                }
                                // The counter goes up once per not-null field read, not once per
                                // record. With only id listed, it advances once per record.
                                rowCounter++;
                                // After 100000 counted reads a batch progress message is logged
                                // and the counter starts again. So batch 1 is reported after
                                // 100000 reads and batch 2 after 200000.
                                if (rowCounter == 100000)
                                {
                                    batchCounter++;
                                    HealthCheckerFeedback.LogPhaseMessage(String.Format("Checking for invalid values batch {0}", batchCounter));
                                    rowCounter = 0;
                                }
                            }

                            // Run checks on date columns
                            foreach (KeyValuePair<int, string> fieldDetails in columnsTypeDate)
                            {
                                // Null dates are skipped, and only years before 1899 go on to be
                                // classified. GetDateTime is called twice on the same column, once
                                // here and once to get the value for the message.
                                if (reader.IsDBNull(fieldDetails.Key) == false && reader.GetDateTime(fieldDetails.Key).Year < 1899)
                                {
                                    DateTime dateValue = reader.GetDateTime(fieldDetails.Key);
                                    // Years before 1753 are errors, and years from 1753 to 1898
                                    // are warnings. For example, 1752 gives an error, 1800 gives a
                                    // warning, and 1899 is not reported. These calls always pass
                                    // true instead of isFirstRow, and they leave isFirstRow
                                    // unchanged.
                                    if (dateValue.Year < 1753) HealthCheckerFeedback.LogTableError("dmoview", reader,
                                        "Invalid date '" + dateValue.ToString("dd/MM/yyyy") + "' in field '" + fieldDetails.Value + "'. Cannot have a date prior to 01/01/1753.",
                                        "id", "Unique ID",
                                        true); // If multiple dates in one record are invalid we only want to include the record once
                                    else HealthCheckerFeedback.LogTableWarning("dmoview", reader,
                                        "Suspect date '" + dateValue.ToString("dd/MM/yyyy") + "' in field '" + fieldDetails.Value + "'. Very old date encountered.",
                                        "id", "Unique ID",
                                        true); // If multiple dates in one record are invalid we only want to include the record once
                                }
                            }

                            // Run checks on fields that cannot be empty (unless 'complete/cancelled transaction')
                            bool completedTransaction = ((tableFields.Contains("state")) && (reader["state"].ToString() == "2"));
                            // completedTransaction is true only when the state column exists and
                            // its text is exactly "2". In that case an empty field is logged as a
                            // warning instead of an error.
                            foreach (KeyValuePair<int, string> fieldDetails in columnsNotEmpty)
                            {
                                // A field whose value could not be read earlier in this record is
                                // left out of the empty check.
                                if (skipCC.Contains(fieldDetails.Value) == false)
                                {
                                    // The case is chosen by column name. A name with no case would
                                    // be ignored, so any column added to columnsNotEmpty needs a
                                    // matching case here.
                                    switch (fieldDetails.Value)
                                    {
                                        case "id":
                                            // Because the rule is tested inside each case, every
                                            // case repeats the test on every record, even though
                                            // the rule does not change during the scan.
                                            if (DoCheckRule(HealthCheckerRuleTypes.IndependentIfFieldsNotEmptyCheck) == true)
                                            {
                                                // A null id is always flagged. A zero id is flagged
                                                // only outside a pre-migration check. GetDecimalSafe
                                                // reads the value through the extension methods in
                                                // ExtensionMethods.
                                                if ((reader.IsDBNull(fieldDetails.Key) == true) || ((reader.GetDecimalSafe(fieldDetails.Key) == 0) && (IsPreMigrationHealthCheck == false)))
                                                {
                                                    // The wording is the same for warnings and errors.
                                                    // Only the severity depends on completedTransaction.
                                                    if (completedTransaction) HealthCheckerFeedback.LogTableWarning("dmoview", reader,
                                                        "Field 'dmoview.id' value is empty but should have a value",
                                                        "id", "Id",
                                                        isFirstRow);
                                                    else HealthCheckerFeedback.LogTableError("dmoview", reader,
                                                        "Field 'dmoview.id' value is empty but should have a value",
                                                        "id", "Id",
                                                        isFirstRow);
                                                    isFirstRow = false;
                                                }
                                            }
                                            break;
                                        case "datecreated":
                                            if (DoCheckRule(HealthCheckerRuleTypes.IndependentIfFieldsNotEmptyCheck) == true)
                                            {
                                                // A date counts as empty when it is null or equal to
                                                // VariantBlankDate.
                                                if ((reader.IsDBNull(fieldDetails.Key) == true) || (reader.GetDateTime(fieldDetails.Key) == VariantBlankDate)) // datecreated cannot be empty
                                                {
                                                    if (completedTransaction) HealthCheckerFeedback.LogTableWarning("dmoview", reader,
                                                        "Field 'dmoview.datecreated' value is empty but should have a value",
                                                        "id", "Id",
                                                        isFirstRow);
                                                    else HealthCheckerFeedback.LogTableError("dmoview", reader,
                                                        "Field 'dmoview.datecreated' value is empty but should have a value",
                                                        "id", "Id",
                                                        isFirstRow);
                                                    isFirstRow = false;
                                                }
                                            }
                                            break;
                                        case "datemodified":
                                            if (DoCheckRule(HealthCheckerRuleTypes.IndependentIfFieldsNotEmptyCheck) == true)
                                            {
                                                if ((reader.IsDBNull(fieldDetails.Key) == true) || (reader.GetDateTime(fieldDetails.Key) == VariantBlankDate)) // datemodified cannot be empty
                                                {
                                                    if (completedTransaction) HealthCheckerFeedback.LogTableWarning("dmoview", reader,
                                                        "Field 'dmoview.datemodified' value is empty but should have a value",
                                                        "id", "Id",
                                                        isFirstRow);
                                                    else HealthCheckerFeedback.LogTableError("dmoview", reader,
                                                        "Field 'dmoview.datemodified' value is empty but should have a value",
                                                        "id", "Id",
                                                        isFirstRow);
                                                    isFirstRow = false;
                                                }
                                            }
                                            break;
                                        case "state":
                                            if (DoCheckRule(HealthCheckerRuleTypes.IndependentIfFieldsNotEmptyCheck) == true)
                                            {
                                                // A state of zero can never be a completed
                                                // transaction, because that needs "2". So a zero
                                                // state is always logged as an error.
                                                if ((reader.IsDBNull(fieldDetails.Key) == true) || (reader.GetInt16Safe(fieldDetails.Key) == 0)) // state cannot be empty or zero
                                                {
                                                    if (completedTransaction) HealthCheckerFeedback.LogTableWarning("dmoview", reader,
                                                        "Field 'dmoview.state' value is empty but should have a value",
                                                        "id", "Id",
                                                        isFirstRow);
                                                    else HealthCheckerFeedback.LogTableError("dmoview", reader,
                                                        "Field 'dmoview.state' value is empty but should have a value",
                                                        "id", "Id",
                                                        isFirstRow);
                                                    isFirstRow = false;
                                                }
                                            }
                                            break;
                                        case "op_code":
                                            if (DoCheckRule(HealthCheckerRuleTypes.IndependentIfFieldsNotEmptyCheck) == true)
                                            {
                                                // op_code is empty when it is null or GetStringSafe
                                                // returns an empty string. op_name below follows the
                                                // same test.
                                                if ((reader.IsDBNull(fieldDetails.Key) == true) || (reader.GetStringSafe(fieldDetails.Key) == "")) // op_code cannot be empty
                                                {
                                                    if (completedTransaction) HealthCheckerFeedback.LogTableWarning("dmoview", reader,
                                                        "Field 'dmoview.op_code' value is empty but should have a value",
                                                        "id", "Id",
                                                        isFirstRow);
                                                    else HealthCheckerFeedback.LogTableError("dmoview", reader,
                                                        "Field 'dmoview.op_code' value is empty but should have a value",
                                                        "id", "Id",
                                                        isFirstRow);
                                                    isFirstRow = false;
                                                }
                                            }
                                            break;
                                        case "op_name":
                                            if (DoCheckRule(HealthCheckerRuleTypes.IndependentIfFieldsNotEmptyCheck) == true)
                                            {
                                                if ((reader.IsDBNull(fieldDetails.Key) == true) || (reader.GetStringSafe(fieldDetails.Key) == "")) // op_name cannot be empty
                                                {
                                                    if (completedTransaction) HealthCheckerFeedback.LogTableWarning("dmoview", reader,
                                                        "Field 'dmoview.op_name' value is empty but should have a value",
                                                        "id", "Id",
                                                        isFirstRow);
                                                    else HealthCheckerFeedback.LogTableError("dmoview", reader,
                                                        "Field 'dmoview.op_name' value is empty but should have a value",
                                                        "id", "Id",
                                                        isFirstRow);
                                                    isFirstRow = false;
                                                }
                                            }
                                            break;
                                    }
                                }
                            }
                        }
                        // The reader is closed once the loop ends, whether it finished or was
                        // cancelled, so the next query is not opened while this one is still held.
                        reader.Close();
                        reader = null;
                    }
                    // The end time is logged whenever the start time was, including when the
                    // reader came back null.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.dmoview,Summary,Invalid values");
                }

                // Do the duplicates check as seperate pass
                if (DoCheckRule(HealthCheckerRuleTypes.DuplicateKeyFieldsCheck) == true)
                {
                    HealthCheckerFeedback.LogStartTime("DHC.Table.dmoview,Summary,Duplicates");

                    // The id duplicate check is left out of pre-migration checks and out of
                    // cancelled runs. It also needs the id column to exist.
                    if ((HealthCheckerFeedback.Result.ProcessCancelled == false) && (IsPreMigrationHealthCheck == false) && (tableFields.Contains("id")) == true)
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                        // HAVING count(*) > 1 returns one row for each repeated id value, not one
                        // row for each duplicate record.
                        OleDbDataReader duplicateReader = Database.GetDataReader("SELECT id, count(*) FROM dmoview GROUP BY id HAVING count(*) > 1", "dmoview");

                        if (duplicateReader != null)
                        {
                            int rowCounter = 0;
                            while (duplicateReader.Read() == true)
                            {
                                // Feedback on duplicate record
                                HealthCheckerFeedback.LogTableError("dmoview", duplicateReader,
                                    "Duplicate values '" + duplicateReader.GetExpression("id") + "' found in 'id'. This should be unique.",
                                    "id", "Id",
                                    (rowCounter == 0));

                                rowCounter++;
                                if (rowCounter == 100000) rowCounter = 0;
                            }
                            duplicateReader.Close();
                            duplicateReader = null;
                        }
                    }

                    // Unlike the id check, the op_code duplicate check also runs in pre-migration
                    // checks. It still stops if the process has been cancelled.
                    if ((HealthCheckerFeedback.Result.ProcessCancelled == false) && (tableFields.Contains("op_code")) == true)
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                        // The same grouping query pattern is used, one row per repeated op_code.
                        // The rows are logged under the "Opportunity View Code" caption.
                        OleDbDataReader duplicateReader = Database.GetDataReader("SELECT op_code, count(*) FROM dmoview GROUP BY op_code HAVING count(*) > 1", "dmoview");

                        if (duplicateReader != null)
                        {
                            int rowCounter = 0;
                            while (duplicateReader.Read() == true)
                            {
                                // Feedback on duplicate record
                                HealthCheckerFeedback.LogTableError("dmoview", duplicateReader,
                                    "Duplicate values '" + duplicateReader.GetExpression("op_code") + "' found in 'op_code'. This should be unique.",
                                    "op_code", "Opportunity View Code",
                                    (rowCounter == 0));

                                rowCounter++;
                                if (rowCounter == 100000) rowCounter = 0;
                            }
                            duplicateReader.Close();
                            duplicateReader = null;
                        }
                    }
                    // The Duplicates end time is logged even when both queries were skipped
                    // because of cancellation or missing columns.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.dmoview,Summary,Duplicates");
                }
            }
            // The phase is closed on every path, so the next table's phase starts cleanly.
            HealthCheckerFeedback.LogPhaseEnd();
        }
    }
}
