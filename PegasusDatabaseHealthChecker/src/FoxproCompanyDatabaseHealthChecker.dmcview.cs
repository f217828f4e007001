/*
 * Checks the dmcview (Contact Views) table of a FoxPro company database and reports bad rows
 * through HealthCheckerFeedback. The method first works out which fields exist and which rules are
 * enabled through DoCheckRule. It then makes one pass over every record, checking integer
 * readability, very old dates and blank required fields. A separate grouped query reports
 * duplicate ids. FirstErrorInTable is shared across the whole record pass and is handed to each
 * logging call so that the feedback side can tell the table's first reported error from later
 * ones.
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
        /// Opens a phase, returns quietly if the table is missing, and always closes the phase with
        /// LogPhaseEnd at the end, whether or not any check ran.
        /// </summary>
        private void ValidateTable_dmcview()
        {
            HealthCheckerFeedback.LogPhaseStart("Table dmcview", "dmcview", "Contact Views");
            if (Database.DoesTableExist("dmcview"))
            {
                // The field names found here decide every later check, so a field the table lacks
                // is skipped rather than read.
                string[] FieldNames = Database.GetAllFieldNames("dmcview", "");
                // Validate Integers
                List<string> IntegersToCheck = new List<string>();
                // The id field is only queued for the integer readability test when the
                // ValidIntegersCheckRule is enabled.
                if (DoCheckRule(HealthCheckerRuleTypes.ValidIntegersCheckRule))
                {
                    if (FieldNames.Contains("id")) IntegersToCheck.Add("id");
                }
                // Validate Dates
                List<KeyValuePair<int, string>> DatesToCheck = new List<KeyValuePair<int, string>>();
                if (DoCheckRule(HealthCheckerRuleTypes.BlankOrValidDatesCheckRule))
                {
                    // The query below puts RecNo() as recno in front of *, so each table field
                    // sits one reader ordinal after its position in FieldNames, which is why one
                    // is added.
                    if (FieldNames.Contains("datecreated")) DatesToCheck.Add(new KeyValuePair<int, string>(FieldNames.GetArrayIndex("datecreated") + 1, "datecreated"));
                }
                if (DoCheckRule(HealthCheckerRuleTypes.BlankOrValidDatesCheckRule))
                {
                    if (FieldNames.Contains("datemodified")) DatesToCheck.Add(new KeyValuePair<int, string>(FieldNames.GetArrayIndex("datemodified") + 1, "datemodified"));
                }
                // Validate Fields field by field
                List<KeyValuePair<int, string>> FieldsToCheck = new List<KeyValuePair<int, string>>();
                // This list is filled without any rule check. Each blank test inside the loop
                // consults NonBlankValueCheckRule again for every row.
                if (FieldNames.Contains("id")) FieldsToCheck.Add(new KeyValuePair<int, string>(FieldNames.GetArrayIndex("id") + 1, "id"));
                if (FieldNames.Contains("datecreated")) FieldsToCheck.Add(new KeyValuePair<int, string>(FieldNames.GetArrayIndex("datecreated") + 1, "datecreated"));
                if (FieldNames.Contains("datemodified")) FieldsToCheck.Add(new KeyValuePair<int, string>(FieldNames.GetArrayIndex("datemodified") + 1, "datemodified"));
                if (FieldNames.Contains("state")) FieldsToCheck.Add(new KeyValuePair<int, string>(FieldNames.GetArrayIndex("state") + 1, "state"));
                if (FieldNames.Contains("ct_code")) FieldsToCheck.Add(new KeyValuePair<int, string>(FieldNames.GetArrayIndex("ct_code") + 1, "ct_code"));
                if (FieldNames.Contains("ct_name")) FieldsToCheck.Add(new KeyValuePair<int, string>(FieldNames.GetArrayIndex("ct_name") + 1, "ct_name"));

                // FieldsToCheck is non-empty whenever any of the six fields exists, so the record
                // pass runs even when every rule is disabled. In that case the rows are read but
                // nothing is logged.
                if ((IntegersToCheck.Count > 0) || (DatesToCheck.Count > 0) || (FieldsToCheck.Count > 0))
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.dmcview,Summary,Invalid values");
                    // A null reader skips the pass but still reaches LogEndTime, so the start and
                    // end timings stay paired.
                    OleDbDataReader r = Database.GetDataReader("SELECT RecNo() as recno, * FROM dmcview", "dmcview", "");
                    if (r != null)
                    {
                        int RowCount = 0;
                        bool FirstErrorInTable = true;
                        int BatchCounter = 0;
                        string ValueString = string.Empty;
                        // Cancellation is checked before each Read, so a cancelled run stops
                        // between rows and still closes the reader below.
                        while ((!HealthCheckerFeedback.Result.ProcessCancelled) && r.Read())
                        {
                            // TEST INTEGER VALUES
                            List<string> LogFalse = new List<string>();
                            foreach (string IntegerFieldName in IntegersToCheck)
                            {
                                try
                                {
                                    // Reading by name and converting to string is enough to
                                    // trigger the provider's read failure. The value itself is not
                                    // checked any further.
                                    ValueString = r[IntegerFieldName].ToString();
                                }
                                catch (InvalidOperationException e)
                                {
                                    // A provider message with this prefix means the stored number
                                    // could not be converted to Decimal, so the log says the value
                                    // is probably too large for the field.
                                    if (e.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("dmcview", r, "Cannot read value from 'dmcview." + IntegerFieldName + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", FirstErrorInTable);
                                    else
                                        HealthCheckerFeedback.LogTableError("dmcview", r, "Cannot read value from 'dmcview." + IntegerFieldName + "'. Reason: " + e.Message + ".", "id", "Id", FirstErrorInTable);
                                    // Only this branch adds the field to LogFalse. The general
                                    // catch below logs the failure but leaves the field eligible
                                    // for the blank test.
                                    LogFalse.Add(IntegerFieldName);
                                    FirstErrorInTable = false;
                                }
                                catch (Exception e)
                                {
                                    HealthCheckerFeedback.LogTableError("dmcview", r, "Cannot read value from 'dmcview." + IntegerFieldName + "'. Reason: " + e.Message + ".", "id", "Id", FirstErrorInTable);
                                    FirstErrorInTable = false;
                                }
                                // RowCount advances once per integer field read, not once per
                                // record. Each time it reaches 100000 a numbered batch message is
                                // logged and the count starts again from zero.
                                RowCount++;
                                if (RowCount == 100000)
                                {
                                    BatchCounter++;
                                    HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", BatchCounter));
                                    RowCount = 0;
                                }
                            }
                            // TEST DATE VALUES
                            foreach (KeyValuePair<int, string> ColumnToCheck in DatesToCheck)
                            {
                                // Null dates are left to the blank checks. Only non-null values
                                // are tested for age here.
                                if (!r.IsDBNull(ColumnToCheck.Key))
                                {
                                    // Dates from 1899 onward pass. For example, 1750 is below 1753
                                    // and is logged as an error, 1800 is logged as a warning, and
                                    // 1900 is not reported.
                                    if (r.GetDateTime(ColumnToCheck.Key).Year < 1899)
                                    {
                                        DateTime OffendingDateValue = r.GetDateTime(ColumnToCheck.Key);
                                        // These date messages always pass true as the first-error
                                        // flag and leave FirstErrorInTable unchanged.
                                        if (OffendingDateValue.Year < 1753)
                                            // Invalid values are errors.
                                            HealthCheckerFeedback.LogTableError("dmcview", r,
                                                "Invalid date '" + OffendingDateValue.ToString("dd/MM/yyyy") +
                                                "' in field '" + ColumnToCheck.Value +
                                                "'. Cannot have a date prior to 01/01/1753.", "id","Unique ID", true);
                                        else
                                            // Very old values are warnings.
                                            HealthCheckerFeedback.LogTableWarning("dmcview", r,
                                                "Suspect date '" + OffendingDateValue.ToString("dd/MM/yyyy") +
                                                "' in field '" + ColumnToCheck.Value +
                                                "'. Very old date encountered.", "id","Unique ID", true);
                                    }
                                }
                            }
                            // TEST EACH FIELD FOR BLANK
                            bool IsArchived = FieldNames.Contains("state") && r["state"].ToString() == "2";
                            // Each blank finding is a warning when the row's state is "2"
                            // (IsArchived) and an error otherwise. Every blank finding then clears
                            // FirstErrorInTable.
                            foreach (KeyValuePair<int, string> FieldToCheck in FieldsToCheck)
                            {
                                // A field that already failed to read in the integer test is
                                // skipped, so the same value does not raise a second read
                                // exception or a second report.
                                if (!(LogFalse.Contains(FieldToCheck.Value)))
                                {
                                    switch (FieldToCheck.Value)
                                    {
                                        case "id":
                                            if (DoCheckRule(HealthCheckerRuleTypes.NonBlankValueCheckRule))
                                            {
                                                // Null always counts as blank. Zero counts as blank
                                                // only when IsPreMigrationHealthCheck is false, so a
                                                // pre-migration check tolerates a zero id.
                                                if ((r.IsDBNull(FieldToCheck.Key)) || ((r.GetDecimalSafe(FieldToCheck.Key) == 0M) && (!IsPreMigrationHealthCheck)))
                                                {
                                                    if (IsArchived)
                                                        HealthCheckerFeedback.LogTableWarning("dmcview", r, "Field 'dmcview.id' value is empty but should have a value", "id","Id", FirstErrorInTable);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("dmcview", r, "Field 'dmcview.id' value is empty but should have a value", "id", "Id", FirstErrorInTable);
                                                    FirstErrorInTable = false;
                                                }
                                            }
                                            break;
                                        case "datecreated":
                                            if (DoCheckRule(HealthCheckerRuleTypes.NonBlankValueCheckRule))
                                            {
                                                // A datecreated value equal to VariantBlankDate is
                                                // treated the same as a null and reported as empty.
                                                if ((r.IsDBNull(FieldToCheck.Key)) || (r.GetDateTime(FieldToCheck.Key) == VariantBlankDate))
                                                {
                                                    if (IsArchived)
                                                        HealthCheckerFeedback.LogTableWarning("dmcview", r, "Field 'dmcview.datecreated' value is empty but should have a value", "id","Id", FirstErrorInTable);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("dmcview", r, "Field 'dmcview.datecreated' value is empty but should have a value", "id", "Id", FirstErrorInTable);
                                                    FirstErrorInTable = false;
                                                }
                                            }
                                            break;
                                        case "datemodified":
                                            if (DoCheckRule(HealthCheckerRuleTypes.NonBlankValueCheckRule))
                                            {
                                                // datemodified uses the same rule as datecreated: a
                                                // null or a value equal to VariantBlankDate is
                                                // reported as empty.
                                                if ((r.IsDBNull(FieldToCheck.Key)) || (r.GetDateTime(FieldToCheck.Key) == VariantBlankDate))
                                                {
                                                    if (IsArchived)
                                                        HealthCheckerFeedback.LogTableWarning("dmcview", r, "Field 'dmcview.datemodified' value is empty but should have a value", "id","Id", FirstErrorInTable);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("dmcview", r, "Field 'dmcview.datemodified' value is empty but should have a value", "id", "Id", FirstErrorInTable);
                                                    FirstErrorInTable = false;
                                                }
                                            }
                                            break;
                                        case "state":
                                            if (DoCheckRule(HealthCheckerRuleTypes.NonBlankValueCheckRule))
                                            {
                                                // A state of 0 is reported as empty. Such a row
                                                // cannot be archived here, because IsArchived needs
                                                // state "2", so it is always logged as an error.
                                                if ((r.IsDBNull(FieldToCheck.Key)) || (r.GetInt16Safe(FieldToCheck.Key) == 0))
                                                {
                                                    if (IsArchived)
                                                        HealthCheckerFeedback.LogTableWarning("dmcview", r, "Field 'dmcview.state' value is empty but should have a value", "id","Id", FirstErrorInTable);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("dmcview", r, "Field 'dmcview.state' value is empty but should have a value", "id", "Id", FirstErrorInTable);
                                                    FirstErrorInTable = false;
                                                }
                                            }
                                            break;
                                        case "ct_code":
                                            if (DoCheckRule(HealthCheckerRuleTypes.NonBlankValueCheckRule))
                                            {
                                                // Blank means null or an empty string from
                                                // GetStringSafe. Whether padded spaces count depends
                                                // on what that helper returns.
                                                if ((r.IsDBNull(FieldToCheck.Key)) || (r.GetStringSafe(FieldToCheck.Key) == ""))
                                                {
                                                    if (IsArchived)
                                                        HealthCheckerFeedback.LogTableWarning("dmcview", r, "Field 'dmcview.ct_code' value is empty but should have a value", "id","Id", FirstErrorInTable);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("dmcview", r, "Field 'dmcview.ct_code' value is empty but should have a value", "id", "Id", FirstErrorInTable);
                                                    FirstErrorInTable = false;
                                                }
                                            }
                                            break;
                                        case "ct_name":
                                            if (DoCheckRule(HealthCheckerRuleTypes.NonBlankValueCheckRule))
                                            {
                                                // ct_name follows the same blank rule as ct_code.
                                                if ((r.IsDBNull(FieldToCheck.Key)) || (r.GetStringSafe(FieldToCheck.Key) == ""))
                                                {
                                                    if (IsArchived)
                                                        HealthCheckerFeedback.LogTableWarning("dmcview", r, "Field 'dmcview.ct_name' value is empty but should have a value", "id","Id", FirstErrorInTable);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("dmcview", r, "Field 'dmcview.ct_name' value is empty but should have a value", "id", "Id", FirstErrorInTable);
                                                    FirstErrorInTable = false;
                                                }
                                            }
                                            break;
                                    }
                                }
                            }
                        }
                        // The reader is closed after both a full pass and a cancelled one, so the
                        // table's data reader is released before the duplicate query opens a new
                        // one.
                        r.Close();
                        r = null;
                    }
                    // This end time always pairs with the start logged before the reader was
                    // opened.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.dmcview,Summary,Invalid values");
                }
                // Duplicate IDs are not allowed
                if (DoCheckRule(HealthCheckerRuleTypes.DuplicateKeyCheckRule))
                {
                    // The timing entries are written whenever the rule is enabled, even when the
                    // body below is skipped for cancellation or a pre-migration check.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.dmcview,Summary,Duplicates");
                    // A pre-migration check never looks for duplicate ids, just as it tolerates
                    // zero ids above.
                    if ((!HealthCheckerFeedback.Result.ProcessCancelled) && (!IsPreMigrationHealthCheck))
                    {
                        if (FieldNames.Contains("id"))
                        {
                            HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                            // Grouping by id with HAVING count(*) > 1 returns one row per repeated
                            // id value, so each duplicate value is reported once, not once per
                            // copy.
                            OleDbDataReader d = Database.GetDataReader("SELECT id, count(*) FROM dmcview GROUP BY id HAVING count(*) > 1", "dmcview", "");
                            if (d != null)
                            {
                                int RowCount = 0;
                                while (d.Read())
                                {
                                    // The first-error flag is true only while RowCount is 0. That
                                    // is the first duplicate, and also again after every reset at
                                    // 100000.
                                    HealthCheckerFeedback.LogTableError("dmcview", d, "Duplicate values '" + d.GetExpression("id") + "' found in 'id'. This should be unique.", "id","Id", RowCount == 0);
                                    RowCount++;
                                    // The reset keeps the counter bounded. For example, the
                                    // 100001st duplicate row is flagged as first again.
                                    if (RowCount == 100000) RowCount = 0;
                                }
                                // The duplicate reader is closed before LogEndTime, so no reader
                                // is left open when the phase ends.
                                d.Close();
                                d = null;
                            }
                        }
                    }
                    HealthCheckerFeedback.LogEndTime("DHC.Table.dmcview,Summary,Duplicates");
                }
            }
            // The phase end is logged even when the table does not exist, so every LogPhaseStart
            // above is matched.
            HealthCheckerFeedback.LogPhaseEnd();
        }

    }
}
