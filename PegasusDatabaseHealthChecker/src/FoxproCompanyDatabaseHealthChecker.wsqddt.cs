/*
 * Checks the wsqddt table of a FoxPro company database and reports errors and warnings through
 * HealthCheckerFeedback, as one method of a partial checker class. It reads the table's column
 * names first, so that each check only runs for columns that exist and for rule types that
 * DoCheckRule enables. A single pass over every row finds values that cannot be read, very old
 * dates, blank required fields and out-of-range values in wo_qdays and wo_weekno. Two queries then
 * look for duplicate id values and for wo_code values with no matching wj_code in wsqdhr. The
 * start and end of each check are logged as timed summary entries.
 */
using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Data.OleDb;
using System.Linq;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    internal partial class FoxproCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        private void ValidateTable_wsqddt()
        {

            // The phase start is logged before the existence test, and the phase end at the bottom
            // is logged either way, so a missing table still produces a matched start and end with
            // no checks between them.
            HealthCheckerFeedback.LogPhaseStart("Table wsqddt", "wsqddt", "SSP QDs Prof Details");

            if (Database.DoesTableExist("wsqddt"))
            {

                // Every check below tests this array with Contains before touching a column, so a
                // table that lacks a column simply skips the checks for that column rather than
                // failing on it.
                string[] fieldNames = Database.GetAllFieldNames("wsqddt", "");

                // These fields are read by name only to see whether the provider can convert the
                // stored value; the value itself is not checked further here.
                List<string> integerFieldNames = new List<string>();

                if (DoCheckRule(HealthCheckerRuleTypes.InvalidValues) && fieldNames.Contains("id"))
                    integerFieldNames.Add("id");

                if (DoCheckRule(HealthCheckerRuleTypes.InvalidValues) && fieldNames.Contains("wo_qdays"))
                    integerFieldNames.Add("wo_qdays");

                if (DoCheckRule(HealthCheckerRuleTypes.InvalidValues) && fieldNames.Contains("wo_weekno"))
                    integerFieldNames.Add("wo_weekno");

                // Each entry pairs a reader ordinal with a column name. The +1 allows for the
                // recno column that the row query puts ahead of the table's own columns: a column
                // at fieldNames[2] is read at ordinal 3.
                List<KeyValuePair<int, string>> dateFieldNames = new List<KeyValuePair<int, string>>();

                if (DoCheckRule(HealthCheckerRuleTypes.Dates) && fieldNames.Contains("datecreated"))
                    dateFieldNames.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datecreated") + 1, "datecreated"));

                if (DoCheckRule(HealthCheckerRuleTypes.Dates) && fieldNames.Contains("datemodified"))
                    dateFieldNames.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datemodified") + 1, "datemodified"));

                if (DoCheckRule(HealthCheckerRuleTypes.Dates) && fieldNames.Contains("sq_crdate"))
                    dateFieldNames.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("sq_crdate") + 1, "sq_crdate"));

                if (DoCheckRule(HealthCheckerRuleTypes.Dates) && fieldNames.Contains("sq_amdate"))
                    dateFieldNames.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("sq_amdate") + 1, "sq_amdate"));

                // Uses the same offset for the same reason as the date list, so blank checks also
                // skip the leading recno column.
                int blanksFieldIdx = 1;

                List<KeyValuePair<int, string>> blanksFieldNames = new List<KeyValuePair<int, string>>();

                // Unlike the other two lists, this one is built without consulting any rule,
                // because each switch case below tests its own rule (BlankValues, SmallestDomain
                // or LargestDomain) while the rows are read.
                if (fieldNames.Contains("id"))
                    blanksFieldNames.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("id") + blanksFieldIdx, "id"));

                if (fieldNames.Contains("datecreated"))
                    blanksFieldNames.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datecreated") + blanksFieldIdx, "datecreated"));

                if (fieldNames.Contains("datemodified"))
                    blanksFieldNames.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datemodified") + blanksFieldIdx, "datemodified"));

                if (fieldNames.Contains("state"))
                    blanksFieldNames.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("state") + blanksFieldIdx, "state"));

                if (fieldNames.Contains("wo_qdays"))
                    blanksFieldNames.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("wo_qdays") + blanksFieldIdx, "wo_qdays"));

                if (fieldNames.Contains("wo_weekno"))
                    blanksFieldNames.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("wo_weekno") + blanksFieldIdx, "wo_weekno"));

                // The full-table read is skipped when no column qualifies for any of the three
                // lists.
                if (integerFieldNames.Count > 0 || dateFieldNames.Count > 0 || blanksFieldNames.Count > 0)
                {
                    // Some fields exist that are eligible for checking, so read them

                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");

                    // This timing key must match the one given to LogEndTime after the read, which
                    // runs even when the reader comes back null.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.wsqddt,Summary,Invalid values");

                    // RecNo() adds the FoxPro record number as the first column, which is why the
                    // ordinals in the date and blank lists are shifted by one.
                    OleDbDataReader dataReader = Database.GetDataReader("SELECT RecNo() as recno, * FROM wsqddt", "wsqddt", "");

                    // A null reader skips the row checks but still falls through to the end-time
                    // entry below.
                    if (dataReader != null)
                    {

                        int recordCount = 0;

                        // Passed as the last argument of most logging calls and cleared after the
                        // first call, so only the first logged row across the integer and blank
                        // checks carries true. The date checks always pass true instead.
                        bool firstError = true;

                        int batchNo = 0;

                        string extractedValue = string.Empty;

                        // Cancellation is tested before each row, so a cancel stops the scan at
                        // the next row and the reader is still closed below.
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && dataReader.Read())
                        {

                            // Rebuilt for each row. Fields that fail to read here are left out of
                            // the blank and range checks for this row, so a value that cannot be
                            // read is not read again there.
                            List<string> invalidFieldNames = new List<string>();

                            foreach (string fieldName in integerFieldNames)
                            {

                                try
                                {
                                    // Converting to a string forces the provider to read and
                                    // convert the value, which is where a value too large for its
                                    // field shows up as an exception.
                                    extractedValue = dataReader[fieldName].ToString();
                                }
                                catch (InvalidOperationException e)
                                {
                                    // The provider's decimal conversion failure is recognised by
                                    // the start of its message text and gets a more specific
                                    // explanation; any other InvalidOperationException reports the
                                    // provider's own message.
                                    if (e.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("wsqddt", dataReader, "Cannot read value from 'wsqddt." + fieldName + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Unique ID", firstError);
                                    else
                                        HealthCheckerFeedback.LogTableError("wsqddt", dataReader, "Cannot read value from 'wsqddt." + fieldName + "'. Reason: " + e.Message + ".", "id", "Unique ID", firstError);
                                    invalidFieldNames.Add(fieldName);
                                    firstError = false;
                                }
                                catch (Exception e)
                                {
                                    // Other exception types are logged the same way but the field
                                    // is not added to invalidFieldNames, so the blank and range
                                    // checks still run on it for this row.
                                    HealthCheckerFeedback.LogTableError("wsqddt", dataReader, "Cannot read value from 'wsqddt." + fieldName + "'. Reason: " + e.Message + ".", "id", "Unique ID", firstError);
                                    firstError = false;
                                }

                                // The counter goes up inside the field loop, once for each integer
                                // field read. When it reaches 100000 a numbered batch message is
                                // logged and the count starts again from zero.
                                recordCount++;

                                if (recordCount == 100000)
                                {
                                    batchNo++;
                                    HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", batchNo));
                                    recordCount = 0;
                                }

                            }

                            foreach (KeyValuePair<int, string> item in dateFieldNames)
                            {
                                // Null dates are skipped. A year before 1753 is logged as an error
                                // and a year from 1753 to 1898 as a warning: 1600 gives an error,
                                // 1850 a warning, and 1899 or later nothing.
                                if (!dataReader.IsDBNull(item.Key))
                                    if (((DateTime)dataReader.GetDateTime(item.Key)).Year < 1899)
                                    {
                                        DateTime dateValue = (DateTime)dataReader.GetDateTime(item.Key);
                                        if (dateValue.Year < 1753)
                                            HealthCheckerFeedback.LogTableError("wsqddt", dataReader, "Invalid date '" + dateValue.ToString("dd/MM/yyyy") + "' in field '" + item.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                        else
                                            HealthCheckerFeedback.LogTableWarning("wsqddt", dataReader, "Suspect date '" + dateValue.ToString("dd/MM/yyyy") + "' in field '" + item.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                    }
                            }

                            // A row counts as completed only when the table has a state column and
                            // its text is exactly "2". For such rows the blank-value findings
                            // below are logged as warnings rather than errors.
                            bool isCompletedQD = fieldNames.Contains("state") && dataReader["state"].ToString() == "2";

                            foreach (KeyValuePair<int, string> item in blanksFieldNames)
                            {

                                // The switch only acts on the column names added to
                                // blanksFieldNames; any other name falls through without a check.
                                if (!invalidFieldNames.Contains(item.Value))
                                    switch (item.Value)
                                    {
                                        case "id":
                                            if (DoCheckRule(HealthCheckerRuleTypes.BlankValues))
                                            {
                                                // A null id is always blank. A zero id counts as
                                                // blank too, except in a pre-migration health check,
                                                // where zero is accepted.
                                                if (dataReader.IsDBNull(item.Key) || (dataReader.GetDecimalSafe(item.Key) == 0 && !IsPreMigrationHealthCheck))
                                                {
                                                    if (isCompletedQD)
                                                        HealthCheckerFeedback.LogTableWarning("wsqddt", dataReader, "Field 'wsqddt.id' value is empty but should have a value", "id", "Unique ID", firstError);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("wsqddt", dataReader, "Field 'wsqddt.id' value is empty but should have a value", "id", "Unique ID", firstError);
                                                    firstError = false;
                                                }
                                            }
                                            break;
                                        case "datecreated":
                                            if (DoCheckRule(HealthCheckerRuleTypes.BlankValues))
                                            {
                                                // A date counts as blank when it is null or equal to
                                                // VariantBlankDate.
                                                if (dataReader.IsDBNull(item.Key) || ((DateTime)dataReader.GetDateTime(item.Key)) == VariantBlankDate)
                                                {
                                                    if (isCompletedQD)
                                                        HealthCheckerFeedback.LogTableWarning("wsqddt", dataReader, "Field 'wsqddt.datecreated' value is empty but should have a value", "id", "Unique ID", firstError);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("wsqddt", dataReader, "Field 'wsqddt.datecreated' value is empty but should have a value", "id", "Unique ID", firstError);
                                                    firstError = false;
                                                }
                                            }
                                            break;
                                        case "datemodified":
                                            if (DoCheckRule(HealthCheckerRuleTypes.BlankValues))
                                            {
                                                // Uses the same null-or-VariantBlankDate test as
                                                // datecreated.
                                                if (dataReader.IsDBNull(item.Key) || ((DateTime)dataReader.GetDateTime(item.Key)) == VariantBlankDate)
                                                {
                                                    if (isCompletedQD)
                                                        HealthCheckerFeedback.LogTableWarning("wsqddt", dataReader, "Field 'wsqddt.datemodified' value is empty but should have a value", "id", "Unique ID", firstError);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("wsqddt", dataReader, "Field 'wsqddt.datemodified' value is empty but should have a value", "id", "Unique ID", firstError);
                                                    firstError = false;
                                                }
                                            }
                                            break;
                                        case "state":
                                            if (DoCheckRule(HealthCheckerRuleTypes.BlankValues))
                                            {
                                                // A state of 0 counts as blank. Such a row cannot be
                                                // a completed one, since that needs state "2", so
                                                // this case is always logged as an error.
                                                if (dataReader.IsDBNull(item.Key) || (Int16)dataReader.GetInt16Safe(item.Key) == 0)
                                                {
                                                    if (isCompletedQD)
                                                        HealthCheckerFeedback.LogTableWarning("wsqddt", dataReader, "Field 'wsqddt.state' value is empty but should have a value", "id", "Unique ID", firstError);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("wsqddt", dataReader, "Field 'wsqddt.state' value is empty but should have a value", "id", "Unique ID", firstError);
                                                    firstError = false;
                                                }
                                            }
                                            break;
                                        case "wo_qdays":
                                            {
                                                // wo_qdays must fall between 0 and 9. A zero value
                                                // is never range-checked, because both tests below
                                                // first require a non-zero value: -1 is reported as
                                                // below the minimum, 12 as above the maximum, and 0
                                                // and 5 pass.
                                                const decimal MIN_VALUE = (decimal)0;
                                                if (DoCheckRule(HealthCheckerRuleTypes.SmallestDomain))
                                                {
                                                    if (!dataReader.IsDBNull(item.Key))
                                                    {
                                                        var fieldValueInDatabase = dataReader.GetDecimalSafe(item.Key);
                                                        if (fieldValueInDatabase != 0)
                                                        {
                                                            // The value read above is used only for the message
                                                            // text; the comparison itself is made by
                                                            // FieldValueIsLess on the reader's field.
                                                            var valueIsLessThanMin = dataReader.FieldValueIsLess(item.Key, MIN_VALUE);
                                                            if (valueIsLessThanMin)
                                                            {
                                                                HealthCheckerFeedback.LogTableError("wsqddt", dataReader, string.Format("Field 'wsqddt.wo_qdays' value '{0}' is less than the allowed minimum value '0' that should be stored in the database field", fieldValueInDatabase), "id", "Unique ID", firstError);
                                                                firstError = false;
                                                            }
                                                        }
                                                    }

                                                }
                                                // The maximum test runs on its own rule, so either
                                                // bound can be enforced without the other, and it
                                                // reads the value again rather than sharing the read
                                                // from the minimum test.
                                                if (DoCheckRule(HealthCheckerRuleTypes.LargestDomain))
                                                {
                                                    if (!dataReader.IsDBNull(item.Key))
                                                    {
                                                        var fieldValueInDatabase = dataReader.GetDecimalSafe(item.Key);
                                                        var MAX_VALUE = (decimal)9;
                                                        if (fieldValueInDatabase != 0)
                                                        {
                                                            var valueIsGreaterThanMax = dataReader.FieldValueIsGreater(item.Key, MAX_VALUE);
                                                            if (valueIsGreaterThanMax)
                                                            {
                                                                HealthCheckerFeedback.LogTableError("wsqddt", dataReader, string.Format("Field 'wsqddt.wo_qdays' value '{0}' is greater than the allowed maximum value '9' that should be stored in the database field", fieldValueInDatabase), "id", "Unique ID", firstError);
                                                                firstError = false;
                                                            }
                                                        }
                                                    }

                                                }
                                            }
                                            break;
                                        case "wo_weekno":
                                            {
                                                // wo_weekno must fall between -99 and 999 and uses
                                                // the same pattern as wo_qdays: -100 and 1000 are
                                                // reported, while 0 is skipped by the non-zero
                                                // guard.
                                                const decimal MIN_VALUE2 = (decimal)-99;
                                                if (DoCheckRule(HealthCheckerRuleTypes.SmallestDomain))
                                                {
                                                    if (!dataReader.IsDBNull(item.Key))
                                                    {
                                                        var fieldValueInDatabase = dataReader.GetDecimalSafe(item.Key);
                                                        if (fieldValueInDatabase != 0)
                                                        {
                                                            var valueIsLessThanMin = dataReader.FieldValueIsLess(item.Key, MIN_VALUE2);
                                                            if (valueIsLessThanMin)
                                                            {
                                                                HealthCheckerFeedback.LogTableError("wsqddt", dataReader, string.Format("Field 'wsqddt.wo_weekno' value '{0}' is less than the allowed minimum value '-99' that should be stored in the database field", fieldValueInDatabase), "id", "Unique ID", firstError);
                                                                firstError = false;
                                                            }
                                                        }
                                                    }
                                                }
                                                if (DoCheckRule(HealthCheckerRuleTypes.LargestDomain))
                                                {
                                                    if (!dataReader.IsDBNull(item.Key))
                                                    {
                                                        var fieldValueInDatabase = dataReader.GetDecimalSafe(item.Key);
                                                        var MAX_VALUE = (decimal)999;
                                                        if (fieldValueInDatabase != 0)
                                                        {
                                                            var valueIsGreaterThanMax = dataReader.FieldValueIsGreater(item.Key, MAX_VALUE);
                                                            if (valueIsGreaterThanMax)
                                                            {
                                                                HealthCheckerFeedback.LogTableError("wsqddt", dataReader, string.Format("Field 'wsqddt.wo_weekno' value '{0}' is greater than the allowed maximum value '999' that should be stored in the database field", fieldValueInDatabase), "id", "Unique ID", firstError);
                                                                firstError = false;
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                            break;
                                    }
                            }

                        }

                        // The reader is closed after the loop, whether it ended at the last row or
                        // on cancellation.
                        dataReader.Close();
                        dataReader = null;

                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.wsqddt,Summary,Invalid values");

                }

                // The start time is logged whenever the Unique rule is on, even when the check
                // below is skipped for cancellation, a pre-migration check or a missing id column,
                // so the start and end entries stay paired.
                if (DoCheckRule(HealthCheckerRuleTypes.Unique))
                {

                    // Check that field id has only unique values
                    HealthCheckerFeedback.LogStartTime("DHC.Table.wsqddt,Summary,Duplicates");

                    // Duplicate ids are not checked in a pre-migration health check, in the same
                    // way that zero ids are accepted in the blank check.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && fieldNames.Contains("id"))
                    {

                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                        // Returns one row for each id value that appears more than once, so three
                        // records sharing one id give a single error, not three.
                        OleDbDataReader dataReader = Database.GetDataReader("SELECT id, count(*) FROM wsqddt GROUP BY id HAVING count(*) > 1", "wsqddt", "");

                        if (dataReader != null)
                        {
                            int count = 0;
                            while (dataReader.Read())
                            {
                                // The first duplicate is logged with the first-error flag set.
                                // After 100000 rows the count resets, so the flag is set again on
                                // the next row.
                                HealthCheckerFeedback.LogTableError("wsqddt", dataReader, "Duplicate values '" + dataReader.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Unique ID", count == 0);
                                count++;
                                if (count == 100000)
                                    count = 0;
                            }
                            dataReader.Close();
                            dataReader = null;
                        }

                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.wsqddt,Summary,Duplicates");
                }
                if (DoCheckRule(HealthCheckerRuleTypes.Orphans))
                {
                    // The orphan check needs the wo_code column in this table; without it only the
                    // closing summary time below is logged.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && fieldNames.Contains("wo_code"))
                    {
                        HealthCheckerFeedback.LogStartTime("DHC.Table.wsqddt,wsqdhr,Orphans");
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
                        // Validate field [wo_code] - check that the referenced key exists on table [wsqdhr]
                        string[] parentNames = Database.GetAllFieldNames("wsqdhr", "wsqddt");
                        // The parent table must have wj_code for the join to be built; otherwise
                        // no orphan query runs, though the start and end times are still logged.
                        if (parentNames.Contains("wj_code"))
                        {
                            // The left join leaves parent.wj_code null when no parent row matches,
                            // and rows with an empty wo_code are left out, so a blank foreign key
                            // is not reported as an orphan.
                            OleDbDataReader dataReader = Database.GetDataReader("SELECT RecNo() as recno, child.* FROM wsqddt child LEFT OUTER JOIN wsqdhr parent on child.wo_code == parent.wj_code where IsNull(parent.wj_code) and (child.wo_code != \"\") ", "wsqddt", "");
                            if (dataReader != null)
                            {
                                int counter = 0;
                                while (dataReader.Read())
                                {
                                    // Each unmatched child row gives one error showing its key
                                    // through ToKeyDisplayText. Only the first row, and the first
                                    // after every 100000, carries the first-error flag.
                                    HealthCheckerFeedback.LogTableError("wsqddt", dataReader, "Referential integrity issue. No matching record can be found in 'wsqdhr' for foreign key '" + dataReader["wo_code"].ToKeyDisplayText() + "'", "id", "Unique ID", counter == 0);
                                    counter++;
                                    if (counter == 100000) counter = 0;
                                }
                                dataReader.Close();
                                dataReader = null;
                            }
                        }
                        HealthCheckerFeedback.LogEndTime("DHC.Table.wsqddt,wsqdhr,Orphans");
                    }
                    // This summary end time is logged whenever the Orphans rule is on, whether or
                    // not the inner check ran.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.wsqddt,Orphans");
                }
            }

            // Closes the phase opened at the top, for an existing or a missing table and after a
            // cancellation.
            HealthCheckerFeedback.LogPhaseEnd();

        }
    }
}
