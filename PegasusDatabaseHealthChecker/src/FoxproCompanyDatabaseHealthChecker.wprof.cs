/*
 * Checks the rows of the wprof table for bad values and reports what it finds through
 * HealthCheckerFeedback as errors or warnings. It first reads the table's real column names and
 * builds three lists of columns to test: the enabled rules and the columns that exist decide what
 * goes in each list. It then scans the table once through an OleDb reader, doing trial reads, date
 * age tests and per-field empty, range and code tests on each row. While it does so it shares a
 * first-issue flag, a progress counter and a per-row list of unreadable fields. A second stage
 * runs grouped queries to report repeated wf_number and id values, and the phase start and phase
 * end calls wrap the whole run.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.OleDb;
using System.ComponentModel.Composition;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    internal partial class FoxproCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        /// <summary>
        /// Takes no arguments and returns nothing; every finding goes to HealthCheckerFeedback. It
        /// relies on the inherited members Database, DoCheckRule, IsPreMigrationHealthCheck and
        /// VariantBlankDate, so their settings decide which of the checks below actually run.
        /// </summary>
        private void ValidateTable_wprof()
        {
            // Opens the phase that LogPhaseEnd at the bottom closes; that closing call runs on
            // every path, including when the table is missing.
            HealthCheckerFeedback.LogPhaseStart("Table " + "wprof", "wprof", "Profiles");

            // When the table is absent nothing is checked, and only the phase start and end are
            // logged.
            if (Database.DoesTableExist("wprof") == true)
            {
                //............................
                // Test for invalid values
                string[] FieldNamesAsArray = Database.GetAllFieldNames("wprof", "");

                //............................
                // Get lists of "important" fields
                List<string> NotNullFields = new List<string>();
                {
                    // Not-null fields are kept by name because they are later read by name through
                    // the reader indexer. Each column is added only if the rule is on and the
                    // column exists, so a table without a column skips that column's checks
                    // instead of failing the read.
                    if ((DoCheckRule(HealthCheckerRuleTypes.NotNull_ValueExpected)) && (FieldNamesAsArray.Contains("id"))) NotNullFields.Add("id");
                    if ((DoCheckRule(HealthCheckerRuleTypes.NotNull_ValueExpected)) && (FieldNamesAsArray.Contains("wf_number"))) NotNullFields.Add("wf_number");
                    if ((DoCheckRule(HealthCheckerRuleTypes.NotNull_ValueExpected)) && (FieldNamesAsArray.Contains("wf_sspdays"))) NotNullFields.Add("wf_sspdays");
                    if ((DoCheckRule(HealthCheckerRuleTypes.NotNull_ValueExpected)) && (FieldNamesAsArray.Contains("wf_holent"))) NotNullFields.Add("wf_holent");
                    if ((DoCheckRule(HealthCheckerRuleTypes.NotNull_ValueExpected)) && (FieldNamesAsArray.Contains("wf_holpayd"))) NotNullFields.Add("wf_holpayd");
                }

                // Each key is a reader ordinal, not an array index: the scan query puts recno
                // before all other columns, so every column sits one place later. For example, if
                // datecreated is at index 3 of FieldNamesAsArray, its ordinal here is 4.
                List<KeyValuePair<int, string>> DatetimeFields = new List<KeyValuePair<int, string>>();
                {
                    // With Datetime_Validity off this list stays empty and the date age test is
                    // skipped for every row.
                    if ((DoCheckRule(HealthCheckerRuleTypes.Datetime_Validity)) && (FieldNamesAsArray.Contains("datecreated"))) DatetimeFields.Add(new KeyValuePair<int, string>(FieldNamesAsArray.GetArrayIndex("datecreated") + 1, "datecreated"));
                    if ((DoCheckRule(HealthCheckerRuleTypes.Datetime_Validity)) && (FieldNamesAsArray.Contains("datemodified"))) DatetimeFields.Add(new KeyValuePair<int, string>(FieldNamesAsArray.GetArrayIndex("datemodified") + 1, "datemodified"));
                    if ((DoCheckRule(HealthCheckerRuleTypes.Datetime_Validity)) && (FieldNamesAsArray.Contains("wf_moddate"))) DatetimeFields.Add(new KeyValuePair<int, string>(FieldNamesAsArray.GetArrayIndex("wf_moddate") + 1, "wf_moddate"));
                }

                // This list is built without checking rules; each rule is tested inside the
                // matching switch case instead. The order of the adds sets the order in which a
                // row's checks run and are logged. Keys carry the same one-place shift for recno.
                List<KeyValuePair<int, string>> ImportantFields = new List<KeyValuePair<int, string>>();
                {
                    if (FieldNamesAsArray.Contains("id")) ImportantFields.Add(new KeyValuePair<int, string>(FieldNamesAsArray.GetArrayIndex("id") + 1, "id"));
                    if (FieldNamesAsArray.Contains("datecreated")) ImportantFields.Add(new KeyValuePair<int, string>(FieldNamesAsArray.GetArrayIndex("datecreated") + 1, "datecreated"));
                    if (FieldNamesAsArray.Contains("datemodified")) ImportantFields.Add(new KeyValuePair<int, string>(FieldNamesAsArray.GetArrayIndex("datemodified") + 1, "datemodified"));
                    if (FieldNamesAsArray.Contains("state")) ImportantFields.Add(new KeyValuePair<int, string>(FieldNamesAsArray.GetArrayIndex("state") + 1, "state"));

                    // wf_number, wf_sspdays, wf_holent and wf_holpayd can also be in
                    // NotNullFields. If their trial read fails with an InvalidOperationException,
                    // the switch below skips them for that row.
                    if (FieldNamesAsArray.Contains("wf_number")) ImportantFields.Add(new KeyValuePair<int, string>(FieldNamesAsArray.GetArrayIndex("wf_number") + 1, "wf_number"));
                    if (FieldNamesAsArray.Contains("wf_sspdays")) ImportantFields.Add(new KeyValuePair<int, string>(FieldNamesAsArray.GetArrayIndex("wf_sspdays") + 1, "wf_sspdays"));
                    if (FieldNamesAsArray.Contains("wf_holent")) ImportantFields.Add(new KeyValuePair<int, string>(FieldNamesAsArray.GetArrayIndex("wf_holent") + 1, "wf_holent"));
                    if (FieldNamesAsArray.Contains("wf_descrip")) ImportantFields.Add(new KeyValuePair<int, string>(FieldNamesAsArray.GetArrayIndex("wf_descrip") + 1, "wf_descrip"));
                    if (FieldNamesAsArray.Contains("wf_paymth")) ImportantFields.Add(new KeyValuePair<int, string>(FieldNamesAsArray.GetArrayIndex("wf_paymth") + 1, "wf_paymth"));
                    if (FieldNamesAsArray.Contains("wf_holpayd")) ImportantFields.Add(new KeyValuePair<int, string>(FieldNamesAsArray.GetArrayIndex("wf_holpayd") + 1, "wf_holpayd"));
                }

                //............................
                if ((NotNullFields.Count > 0) || (DatetimeFields.Count > 0) || (ImportantFields.Count > 0))
                {
                    // The scan runs only when at least one list has entries, and the timing key
                    // used here must match the LogEndTime call after the loop.
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.wprof,Summary,Invalid values");
                    // RecNo() adds a record number as the first column, which is why every ordinal
                    // above is the array index plus one. A null reader means no rows are scanned,
                    // but the end time is still logged.
                    OleDbDataReader datareader = Database.GetDataReader("SELECT RecNo() as recno, * FROM wprof", "wprof", "");
                    if (datareader != null)
                    {
                        // The counters and the flag are declared outside the row loop, so they
                        // keep their values across all rows of the scan.
                        int ChecksSinceProgressUpdated = 0;
                        // Passed to the not-null and important-field log calls and cleared after
                        // each of them, so only the first issue logged in those sections gets
                        // true.
                        bool FirstRowsIssue = true;
                        int Gcount = 0;
                        string TrialValue = String.Empty;
                        // Cancellation is polled before each Read, so a cancel takes effect at a
                        // row boundary and the reader is still closed after the loop.
                        while ((HealthCheckerFeedback.Result.ProcessCancelled == false) && (datareader.Read() == true))
                        {
                            //............................
                            List<string> InvalidNotNullField = new List<string>();
                            foreach (string FieldToCheck in NotNullFields)
                            {
                                // The read is by column name and converts the value to a string. A
                                // value the provider cannot convert throws here, where it can be
                                // caught, instead of in the typed getters further down.
                                try
                                {
                                    //The only reason the following is here it to pre-emptively discover
                                    //a value that might cause a crash while we're still inside the try.
                                    //Idealy we should detect it before we get to here but that would require
                                    //crawling over the data twice, too time intensive.
                                    TrialValue = datareader[FieldToCheck].ToString();
                                }
                                catch (InvalidOperationException e)
                                {
                                    //More info for anyone wondering about this
                                    //https://support.microsoft.com/en-us/kb/2272950
                                    if (e.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("wprof", (IDataReader)datareader, "Cannot read value from 'wprof." + FieldToCheck + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "wf_number", "Profile Number", FirstRowsIssue);
                                    else
                                        HealthCheckerFeedback.LogTableError("wprof", (IDataReader)datareader, "Cannot read value from 'wprof." + FieldToCheck + "'. Reason: " + e.Message + ".", "wf_number", "Profile Number", FirstRowsIssue);

                                    // Adding the field here makes the switch below skip it for
                                    // this row, so the value that just failed to read is not read
                                    // again by a typed getter.
                                    InvalidNotNullField.Add(FieldToCheck);
                                    // Any later issue is now logged with false.
                                    FirstRowsIssue = false;
                                }
                                catch (Exception e)
                                {
                                    // Unlike the branch above, the field is not added to
                                    // InvalidNotNullField, so its switch checks still run for this
                                    // row.
                                    HealthCheckerFeedback.LogTableError("wprof", (IDataReader)datareader, "Cannot read value from 'wprof." + FieldToCheck + "'. Reason: " + e.Message + ".", "wf_number", "Profile Number", FirstRowsIssue);
                                    FirstRowsIssue = false;
                                }

                                // This counts field checks, not rows: with five not-null fields a
                                // batch message appears every 20,000 rows. With no not-null fields
                                // no batch message is ever logged.
                                ChecksSinceProgressUpdated++;
                                if (ChecksSinceProgressUpdated == 100000)
                                {
                                    // Gcount numbers the batches from 1 and is never reset during
                                    // the scan.
                                    Gcount++;
                                    HealthCheckerFeedback.LogPhaseMessage(String.Format("Checking for invalid values batch {0}", Gcount));
                                    ChecksSinceProgressUpdated = 0;
                                }
                            }

                            //............................
                            foreach (KeyValuePair<int, string> DatetimeFieldToCheck in DatetimeFields)
                            {
                                // Null dates are skipped here; whether a date may be empty is
                                // judged by the Null_NeedsValue cases in the switch.
                                if (!datareader.IsDBNull(DatetimeFieldToCheck.Key))
                                {
                                    // The read is by ordinal, which is why the list keys carry the
                                    // recno shift.
                                    DateTime ValueAsDatetime = datareader.GetDateTime(DatetimeFieldToCheck.Key);
                                    // This test has two tiers. A year before 1753 gives an error,
                                    // a year from 1753 to 1898 gives a warning, and 1899 or later
                                    // passes. For example, 1800-05-01 gives a warning and
                                    // 1700-01-01 gives an error. These two calls pass true and
                                    // leave FirstRowsIssue unchanged.
                                    if (ValueAsDatetime.Year < 1899)
                                    {
                                        //For reference, 1753 is the start of valid datetime
                                        if (ValueAsDatetime.Year < 1753)
                                            HealthCheckerFeedback.LogTableError("wprof", (IDataReader)datareader, "Invalid date '" + ValueAsDatetime.ToString("dd/MM/yyyy") + "' in field '" + DatetimeFieldToCheck.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                        else
                                            HealthCheckerFeedback.LogTableWarning("wprof", datareader, "Suspect date '" + ValueAsDatetime.ToString("dd/MM/yyyy") + "' in field '" + DatetimeFieldToCheck.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                    }
                                }
                            }

                            //............................
                            bool RecordIsVoid = false;
                            // A state that reads as the string "2" marks the row as void. Only the
                            // empty-value checks below use this: they report a warning instead of
                            // an error. The range and code checks are not affected.
                            if ((FieldNamesAsArray.Contains("state")) && (datareader["state"].ToString() == "2")) RecordIsVoid = true;
                            // Each important field is checked per row in list order, and a field
                            // not in the list never reaches its case.
                            foreach (KeyValuePair<int, string> ItemToCheck in ImportantFields)
                            {
                                // Fields whose trial read failed with an InvalidOperationException
                                // are skipped for this row.
                                if (InvalidNotNullField.Contains(ItemToCheck.Value) == false)
                                {
                                    //............................
                                    switch (ItemToCheck.Value)
                                    {
                                        //............................
                                        case "id":
                                            // Every case tests its rule inside the case, so
                                            // turning a rule off affects only that rule's part of
                                            // each case.
                                            if (DoCheckRule(HealthCheckerRuleTypes.Null_NeedsValue))
                                            {
                                                // A null id is always empty. A zero id counts as
                                                // empty only outside a pre-migration check, so in a
                                                // pre-migration run an id of 0 passes.
                                                if ((datareader.IsDBNull(ItemToCheck.Key)) || ((datareader.GetDecimalSafe(ItemToCheck.Key) == 0) && (IsPreMigrationHealthCheck == false)))
                                                {
                                                    // A void row gets a warning here and any other row
                                                    // gets an error; the message is the same in both.
                                                    if (RecordIsVoid == true)
                                                        HealthCheckerFeedback.LogTableWarning("wprof", datareader, "Field 'wprof.id' value is empty but should have a value", "wf_number", "Profile Number", FirstRowsIssue);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("wprof", (IDataReader)datareader, "Field 'wprof.id' value is empty but should have a value", "wf_number", "Profile Number", FirstRowsIssue);
                                                    // Cleared only when something was logged.
                                                    FirstRowsIssue = false;
                                                }
                                            }
                                            break;

                                        //............................
                                        case "datecreated":
                                            // datecreated and datemodified follow the same test: a
                                            // null or a value equal to VariantBlankDate counts as
                                            // empty.
                                            if (DoCheckRule(HealthCheckerRuleTypes.Null_NeedsValue))
                                            {
                                                // The right side of the OR runs only when the value
                                                // is not null, because || does not evaluate it after
                                                // a true left side.
                                                if ((datareader.IsDBNull(ItemToCheck.Key)) || (datareader.GetDateTime(ItemToCheck.Key) == VariantBlankDate))
                                                {
                                                    if (RecordIsVoid == true)
                                                        HealthCheckerFeedback.LogTableWarning("wprof", datareader, "Field 'wprof.datecreated' value is empty but should have a value", "wf_number", "Profile Number", FirstRowsIssue);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("wprof", (IDataReader)datareader, "Field 'wprof.datecreated' value is empty but should have a value", "wf_number", "Profile Number", FirstRowsIssue);
                                                    FirstRowsIssue = false;
                                                }
                                            }
                                            break;

                                        //............................
                                        case "datemodified":
                                            // The rule and the wording match datecreated; only the
                                            // field name differs.
                                            if (DoCheckRule(HealthCheckerRuleTypes.Null_NeedsValue))
                                            {
                                                if ((datareader.IsDBNull(ItemToCheck.Key)) || (datareader.GetDateTime(ItemToCheck.Key) == VariantBlankDate))
                                                {
                                                    if (RecordIsVoid == true)
                                                        HealthCheckerFeedback.LogTableWarning("wprof", datareader, "Field 'wprof.datemodified' value is empty but should have a value", "wf_number", "Profile Number", FirstRowsIssue);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("wprof", (IDataReader)datareader, "Field 'wprof.datemodified' value is empty but should have a value", "wf_number", "Profile Number", FirstRowsIssue);
                                                    FirstRowsIssue = false;
                                                }
                                            }
                                            break;

                                        //............................
                                        case "state":
                                            // For state, a null or a value of zero through
                                            // GetInt16Safe counts as empty.
                                            if (DoCheckRule(HealthCheckerRuleTypes.Null_NeedsValue))
                                            {
                                                if ((datareader.IsDBNull(ItemToCheck.Key)) || (datareader.GetInt16Safe(ItemToCheck.Key) == 0))
                                                {
                                                    if (RecordIsVoid == true)
                                                        HealthCheckerFeedback.LogTableWarning("wprof", datareader, "Field 'wprof.state' value is empty but should have a value", "wf_number", "Profile Number", FirstRowsIssue);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("wprof", (IDataReader)datareader, "Field 'wprof.state' value is empty but should have a value", "wf_number", "Profile Number", FirstRowsIssue);
                                                    FirstRowsIssue = false;
                                                }
                                            }
                                            break;

                                        //............................
                                        case "wf_number":
                                            // The allowed range for wf_number is -99 to 999, and
                                            // both limits are inclusive. Zero is excluded from
                                            // both range tests by TestingValue != 0 and is left to
                                            // the empty test below. TestingValue only feeds that
                                            // zero test and the message; the comparison uses the
                                            // field itself. For example, 1000 gives a maximum
                                            // error, -100 gives a minimum error, and 0 gives only
                                            // the empty-value report.
                                            if (DoCheckRule(HealthCheckerRuleTypes.Numeric_MinValue))
                                            {
                                                if (!datareader.IsDBNull(ItemToCheck.Key))
                                                {
                                                    decimal TestingValue = datareader.GetDecimalSafe(ItemToCheck.Key);
                                                    decimal ExpectedMinimumValue = new decimal(-99);
                                                    if ((TestingValue != 0) && (datareader.FieldValueIsLess(ItemToCheck.Key, ExpectedMinimumValue)))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("wprof", (IDataReader)datareader, String.Format("Field 'wprof.wf_number' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field", TestingValue, ExpectedMinimumValue), "wf_number", "Profile Number", FirstRowsIssue);
                                                        FirstRowsIssue = false;
                                                    }
                                                }
                                            }
                                            // The value is read a second time here; each rule
                                            // block stands alone, so any of them can be turned off
                                            // without affecting the others.
                                            if (DoCheckRule(HealthCheckerRuleTypes.Numeric_MaxValue))
                                            {
                                                if (!datareader.IsDBNull(ItemToCheck.Key))
                                                {
                                                    decimal TestingValue = datareader.GetDecimalSafe(ItemToCheck.Key);
                                                    decimal ExpectedMaximumValue = new decimal(999);
                                                    if ((TestingValue != 0) && (datareader.FieldValueIsGreater(ItemToCheck.Key, ExpectedMaximumValue)))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("wprof", (IDataReader)datareader, String.Format("Field 'wprof.wf_number' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field", TestingValue, ExpectedMaximumValue), "wf_number", "Profile Number", FirstRowsIssue);
                                                        FirstRowsIssue = false;
                                                    }
                                                }
                                            }
                                            // A zero or null wf_number counts as empty, and void
                                            // rows get a warning instead of an error.
                                            if (DoCheckRule(HealthCheckerRuleTypes.Null_NeedsValue))
                                            {
                                                if ((datareader.IsDBNull(ItemToCheck.Key)) || (datareader.GetDecimalSafe(ItemToCheck.Key) == 0))
                                                {
                                                    if (RecordIsVoid == true)
                                                        HealthCheckerFeedback.LogTableWarning("wprof", datareader, "Field 'wprof.wf_number' value is empty but should have a value", "wf_number", "Profile Number", FirstRowsIssue);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("wprof", (IDataReader)datareader, "Field 'wprof.wf_number' value is empty but should have a value", "wf_number", "Profile Number", FirstRowsIssue);
                                                    FirstRowsIssue = false;
                                                }
                                            }
                                            break;

                                        //............................
                                        case "wf_sspdays":
                                            // The allowed range for wf_sspdays is 0 to 9. With a
                                            // minimum of 0 and zero excluded, only negatives such
                                            // as -1 fail the minimum test, and 10 or more fails
                                            // the maximum test. This field has no empty test, so 0
                                            // and null pass.
                                            if (DoCheckRule(HealthCheckerRuleTypes.Numeric_MinValue))
                                            {
                                                if (!datareader.IsDBNull(ItemToCheck.Key))
                                                {
                                                    decimal TestingValue = datareader.GetDecimalSafe(ItemToCheck.Key);
                                                    decimal ExpectedMinimumValue = new decimal(0);
                                                    if ((TestingValue != 0) && (datareader.FieldValueIsLess(ItemToCheck.Key, ExpectedMinimumValue)))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("wprof", (IDataReader)datareader, String.Format("Field 'wprof.wf_sspdays' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field", TestingValue, ExpectedMinimumValue), "wf_number", "Profile Number", FirstRowsIssue);
                                                        FirstRowsIssue = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.Numeric_MaxValue))
                                            {
                                                if (!datareader.IsDBNull(ItemToCheck.Key))
                                                {
                                                    decimal TestingValue = datareader.GetDecimalSafe(ItemToCheck.Key);
                                                    decimal ExpectedMaximumValue = new decimal(9);
                                                    if ((TestingValue != 0) && (datareader.FieldValueIsGreater(ItemToCheck.Key, ExpectedMaximumValue)))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("wprof", (IDataReader)datareader, String.Format("Field 'wprof.wf_sspdays' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field", TestingValue, ExpectedMaximumValue), "wf_number", "Profile Number", FirstRowsIssue);
                                                        FirstRowsIssue = false;
                                                    }
                                                }
                                            }
                                            break;

                                        //............................
                                        case "wf_holent":
                                            // wf_holent allows -9999 to 99999, and values outside
                                            // that range are logged as warnings, not errors. For
                                            // example, 100000 gives a warning. Zero and null are
                                            // not reported.
                                            if (DoCheckRule(HealthCheckerRuleTypes.Numeric_MinValue))
                                            {
                                                if (!datareader.IsDBNull(ItemToCheck.Key))
                                                {
                                                    decimal TestingValue = datareader.GetDecimalSafe(ItemToCheck.Key);
                                                    decimal ExpectedMinimumValue = new decimal(-9999);
                                                    if ((TestingValue != 0) && (datareader.FieldValueIsLess(ItemToCheck.Key, ExpectedMinimumValue)))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wprof", datareader, String.Format("Field 'wprof.wf_holent' value '{0}' is less than the expected minimum value '{1}' for this field", TestingValue, ExpectedMinimumValue), "wf_number", "Profile Number", FirstRowsIssue);
                                                        FirstRowsIssue = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.Numeric_MaxValue))
                                            {
                                                if (!datareader.IsDBNull(ItemToCheck.Key))
                                                {
                                                    decimal TestingValue = datareader.GetDecimalSafe(ItemToCheck.Key);
                                                    decimal ExpectedMaximumValue = new decimal(99999);
                                                    if ((TestingValue != 0) && (datareader.FieldValueIsGreater(ItemToCheck.Key, ExpectedMaximumValue)))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wprof", datareader, String.Format("Field 'wprof.wf_holent' value '{0}' is greater than the expected maximum value '{1}' for this field", TestingValue, ExpectedMaximumValue), "wf_number", "Profile Number", FirstRowsIssue);
                                                        FirstRowsIssue = false;
                                                    }
                                                }
                                            }
                                            break;

                                        //............................
                                        case "wf_descrip":
                                            // Only a null or a value equal to "" counts as empty
                                            // here; a void row downgrades the report to a warning.
                                            if (DoCheckRule(HealthCheckerRuleTypes.Null_NeedsValue))
                                            {
                                                if ((datareader.IsDBNull(ItemToCheck.Key)) || (datareader.GetStringSafe(ItemToCheck.Key) == ""))
                                                {
                                                    if (RecordIsVoid == true)
                                                        HealthCheckerFeedback.LogTableWarning("wprof", datareader, "Field 'wprof.wf_descrip' value is empty but should have a value", "wf_number", "Profile Number", FirstRowsIssue);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("wprof", (IDataReader)datareader, "Field 'wprof.wf_descrip' value is empty but should have a value", "wf_number", "Profile Number", FirstRowsIssue);
                                                    FirstRowsIssue = false;
                                                }
                                            }
                                            break;

                                        //............................
                                        case "wf_paymth":
                                            // The code check applies only to non-null values;
                                            // nulls are left to the empty test below.
                                            if (DoCheckRule(HealthCheckerRuleTypes.List_PermissibleValues))
                                            {
                                                if (!datareader.IsDBNull(ItemToCheck.Key))
                                                {
                                                    string Value = datareader.GetStringSafe(ItemToCheck.Key);
                                                    // The comparison is exact and case-sensitive, so "a"
                                                    // is reported even though "A" is accepted. A
                                                    // non-null "" is not in the list, so it gets this
                                                    // warning and also the empty-value report below.
                                                    if ((Value != "A") && (Value != "B") && (Value != "C") && (Value != "G") && (Value != "O") && (Value != "Q")
                                                    && (Value != "E"))
                                                    {
                                                        // The value is passed through ToKeyDisplayText
                                                        // before it goes into the message; the recognized
                                                        // codes in the text must be kept in step with the
                                                        // test above.
                                                        HealthCheckerFeedback.LogTableWarning("wprof", datareader, "Unrecognized code '" + Value.ToKeyDisplayText() + "' in field 'wprof." + ItemToCheck.Value + "'. Recognized codes are 'A, B, C, E, G, O, Q'", "wf_number", "Profile Number", FirstRowsIssue);
                                                        FirstRowsIssue = false;
                                                    }
                                                }
                                            }
                                            // This runs after the code check, so an empty code can
                                            // be reported twice for the same row.
                                            if (DoCheckRule(HealthCheckerRuleTypes.Null_NeedsValue))
                                            {
                                                if ((datareader.IsDBNull(ItemToCheck.Key)) || (datareader.GetStringSafe(ItemToCheck.Key) == ""))
                                                {
                                                    if (RecordIsVoid == true)
                                                        HealthCheckerFeedback.LogTableWarning("wprof", datareader, "Field 'wprof.wf_paymth' value is empty but should have a value", "wf_number", "Profile Number", FirstRowsIssue);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("wprof", (IDataReader)datareader, "Field 'wprof.wf_paymth' value is empty but should have a value", "wf_number", "Profile Number", FirstRowsIssue);
                                                    FirstRowsIssue = false;
                                                }
                                            }
                                            break;

                                        //............................
                                        case "wf_holpayd":
                                            // wf_holpayd uses the same 0 to 9 range as wf_sspdays
                                            // and reports errors. Unlike wf_sspdays it also
                                            // belongs to NotNullFields.
                                            if (DoCheckRule(HealthCheckerRuleTypes.Numeric_MinValue))
                                            {
                                                if (!datareader.IsDBNull(ItemToCheck.Key))
                                                {
                                                    decimal TestingValue = datareader.GetDecimalSafe(ItemToCheck.Key);
                                                    decimal ExpectedMinimumValue = new decimal(0);
                                                    if ((TestingValue != 0) && (datareader.FieldValueIsLess(ItemToCheck.Key, ExpectedMinimumValue)))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("wprof", (IDataReader)datareader, String.Format("Field 'wprof.wf_holpayd' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field", TestingValue, ExpectedMinimumValue), "wf_number", "Profile Number", FirstRowsIssue);
                                                        FirstRowsIssue = false;
                                                    }
                                                }
                                            }
                                            // For example, 12 is reported as greater than 9, while
                                            // 0 skips both range tests.
                                            if (DoCheckRule(HealthCheckerRuleTypes.Numeric_MaxValue))
                                            {
                                                if (!datareader.IsDBNull(ItemToCheck.Key))
                                                {
                                                    decimal TestingValue = datareader.GetDecimalSafe(ItemToCheck.Key);
                                                    decimal ExpectedMaximumValue = new decimal(9);
                                                    if ((TestingValue != 0) && (datareader.FieldValueIsGreater(ItemToCheck.Key, ExpectedMaximumValue)))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("wprof", (IDataReader)datareader, String.Format("Field 'wprof.wf_holpayd' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field", TestingValue, ExpectedMaximumValue), "wf_number", "Profile Number", FirstRowsIssue);
                                                        FirstRowsIssue = false;
                                                    }
                                                }
                                            }
                                            break;
                                    }
                                }
                            }
                        }
                        // The reader is closed whether the loop ended at the last row or on
                        // cancellation.
                        datareader.Close();
                        datareader = null;
                    }
                    // This runs even when the reader was null, so the start and end times always
                    // pair.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.wprof,Summary,Invalid values");
                }

                //............................
                // Test for duplicates
                if (DoCheckRule(HealthCheckerRuleTypes.UniqueValue_NoDuplicates))
                {
                    // The duplicate stage depends only on the UniqueValue rule, not on whether the
                    // invalid-value scan ran.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.wprof,Summary,Duplicates");

                    //............................
                    if ((HealthCheckerFeedback.Result.ProcessCancelled == false) && (FieldNamesAsArray.Contains("wf_number")))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                        // GROUP BY with HAVING count(*) > 1 returns one row for each repeated
                        // value, so a value stored three times gives a single error. The reader
                        // row passed to the log holds wf_number and the count, not a table record.
                        OleDbDataReader datareader = Database.GetDataReader("SELECT wf_number, count(*) FROM wprof GROUP BY wf_number HAVING count(*) > 1", "wprof", "");
                        if (datareader != null)
                        {
                            // RecordNumber drives the first-issue flag for this query: it is true
                            // on the 1st, 100,001st, 200,001st result and so on.
                            int RecordNumber = 0;
                            while (datareader.Read() == true)
                            {
                                HealthCheckerFeedback.LogTableError("wprof", (IDataReader)datareader, "Duplicate values '" + datareader.GetExpression("wf_number") + "' found in 'wf_number'. This should be unique.", "wf_number", "Profile Number", (RecordNumber == 0) ? true : false);
                                RecordNumber++;
                                // Resetting at 100,000 keeps the counter bounded and turns the
                                // flag back to true for the next result.
                                if (RecordNumber == 100000) RecordNumber = 0;
                            }
                            datareader.Close();
                            datareader = null;
                        }
                    }
                    //............................
                    if ((HealthCheckerFeedback.Result.ProcessCancelled == false) && (IsPreMigrationHealthCheck == false))
                    {
                        // Duplicate ids are not checked in a pre-migration run, just as a zero id
                        // is allowed then.
                        if (FieldNamesAsArray.Contains("id"))
                        {
                            HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                            // The grouped query works as the wf_number one does, keyed on id;
                            // cancellation is checked only before the query starts, not between
                            // result rows.
                            OleDbDataReader datareader = Database.GetDataReader("SELECT id, count(*) FROM wprof GROUP BY id HAVING count(*) > 1", "wprof", "");
                            if (datareader != null)
                            {
                                int RecordNumber = 0;
                                while (datareader.Read() == true)
                                {
                                    // This log names id and "Id" as the identifying field, unlike
                                    // every other message here, which name wf_number and "Profile
                                    // Number".
                                    HealthCheckerFeedback.LogTableError("wprof", (IDataReader)datareader, "Duplicate values '" + datareader.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", (RecordNumber == 0) ? true : false);
                                    RecordNumber++;
                                    if (RecordNumber == 100000) RecordNumber = 0;
                                }
                                datareader.Close();
                                datareader = null;
                            }
                        }
                    }
                    // This pairs with the duplicate start time and runs even when both duplicate
                    // queries were skipped.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.wprof,Summary,Duplicates");
                }
            }
            // This closes the phase opened at the top, whether or not the table existed.
            HealthCheckerFeedback.LogPhaseEnd();
        }
    }
}
