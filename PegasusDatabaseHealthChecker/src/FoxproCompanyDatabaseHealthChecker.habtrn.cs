/*
 * Checks the habtrn table of a FoxPro company database and reports its findings through
 * HealthCheckerFeedback, as one part of the partial FoxproCompanyDatabaseHealthChecker class.
 * ValidateTable_habtrn first reads the table's real column names and builds lists of the columns
 * each rule applies to. It then makes one pass over the rows with an OLE DB reader to test
 * readability, very old dates, empty key values and numeric ranges. Separate queries look for
 * repeated id values and for rows whose hb_group, hb_reason or hb_ref has no parent row in wparm,
 * hsreas or wname. DoCheckRule gates each kind of check, and the shared cancellation flag is
 * tested between rows and before the later phases.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.IO.Compression;
using System.Linq;
using Pegasus.Opera3SE.DatabaseHealthChecker.Constants;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    internal partial class FoxproCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        #region Table: habtrn

        /// <summary>
        /// Tests the 'habtrn' table
        /// </summary>
        private void ValidateTable_habtrn()
        {
            // Opens the feedback phase for this table. LogPhaseEnd at the bottom of the method
            // closes it whether or not the table exists, so the two calls stay paired around all
            // the checks.
            HealthCheckerFeedback.LogPhaseStart("Table habtrn", "habtrn", "Absence Records");

            // When the table is absent, nothing below runs and only the phase start and end are
            // logged. No error is reported here for a missing table.
            if (Database.DoesTableExist("habtrn"))
            {
                // allColumns is the schema as it actually exists in this database, so every list
                // below includes a column only when it is really present. A table lacking, say,
                // hb_sspspc simply skips that column's checks instead of failing the query.
                string[] allColumns = Database.GetAllFieldNames("habtrn");

                // requiredFields holds names only, because these columns are read by name through
                // the reader's indexer. They are the columns whose stored value is tested for
                // readability. A read that fails with InvalidOperationException excludes that
                // column from the later per-column checks on the same row.
                List<string> requiredFields = new List<string>();

                // Get all the fields where we need to check for valid values
                if (DoCheckRule(HealthCheckerRuleTypes.RequiredField) && allColumns.Contains("id")) requiredFields.Add("id");
                // The RequiredField rule is tested again for each column. Turning it off leaves
                // requiredFields empty, which skips the readability reads entirely while leaving
                // the other rules untouched.
                if (DoCheckRule(HealthCheckerRuleTypes.RequiredField) && allColumns.Contains("hb_days")) requiredFields.Add("hb_days");
                if (DoCheckRule(HealthCheckerRuleTypes.RequiredField) && allColumns.Contains("hb_cost")) requiredFields.Add("hb_cost");
                if (DoCheckRule(HealthCheckerRuleTypes.RequiredField) && allColumns.Contains("hb_units")) requiredFields.Add("hb_units");
                if (DoCheckRule(HealthCheckerRuleTypes.RequiredField) && allColumns.Contains("hb_sspspc")) requiredFields.Add("hb_sspspc");
                if (DoCheckRule(HealthCheckerRuleTypes.RequiredField) && allColumns.Contains("hb_piwind")) requiredFields.Add("hb_piwind");
                if (DoCheckRule(HealthCheckerRuleTypes.RequiredField) && allColumns.Contains("hb_tssppd")) requiredFields.Add("hb_tssppd");
                if (DoCheckRule(HealthCheckerRuleTypes.RequiredField) && allColumns.Contains("hb_lssppd")) requiredFields.Add("hb_lssppd");
                if (DoCheckRule(HealthCheckerRuleTypes.RequiredField) && allColumns.Contains("hb_qdays")) requiredFields.Add("hb_qdays");
                // hb_avgern and hb_oavgern are also the two columns that get the widest numeric
                // bounds in the range checks further down.
                if (DoCheckRule(HealthCheckerRuleTypes.RequiredField) && allColumns.Contains("hb_avgern")) requiredFields.Add("hb_avgern");
                if (DoCheckRule(HealthCheckerRuleTypes.RequiredField) && allColumns.Contains("hb_oavgern")) requiredFields.Add("hb_oavgern");
                if (DoCheckRule(HealthCheckerRuleTypes.RequiredField) && allColumns.Contains("hb_tosppd")) requiredFields.Add("hb_tosppd");
                // These names are exactly stringFields minus datecreated, datemodified, state and
                // hb_ref. Those four are therefore never read here and can never end up in
                // ignoreFields.
                if (DoCheckRule(HealthCheckerRuleTypes.RequiredField) && allColumns.Contains("hb_losppd")) requiredFields.Add("hb_losppd");

                // I need a numeric lookup and a name in this case as I need to know the field position later
                List<KeyValuePair<int, string>> dateFields = new List<KeyValuePair<int, string>>();

                // Get all the fields that should have valid date values, excluding special dates
                if (DoCheckRule(HealthCheckerRuleTypes.BadDate) && allColumns.Contains("datecreated")) dateFields.Add(new KeyValuePair<int, string>(allColumns.GetArrayIndex("datecreated") + 1, "datecreated"));
                // Each entry pairs a reader ordinal with the column name. The +1 allows for the
                // recno column that the scan query puts first: if datemodified sits at index 2 of
                // allColumns, it is read at ordinal 3 of the reader. This depends on allColumns
                // listing fields in the same order that SELECT * returns them.
                if (DoCheckRule(HealthCheckerRuleTypes.BadDate) && allColumns.Contains("datemodified")) dateFields.Add(new KeyValuePair<int, string>(allColumns.GetArrayIndex("datemodified") + 1, "datemodified"));
                // The date lists are filled once before the scan and then read unchanged for every
                // row. With BadDate on and all columns present, dateFields holds ten entries.
                if (DoCheckRule(HealthCheckerRuleTypes.BadDate) && allColumns.Contains("hb_fdate")) dateFields.Add(new KeyValuePair<int, string>(allColumns.GetArrayIndex("hb_fdate") + 1, "hb_fdate"));
                if (DoCheckRule(HealthCheckerRuleTypes.BadDate) && allColumns.Contains("hb_tdate")) dateFields.Add(new KeyValuePair<int, string>(allColumns.GetArrayIndex("hb_tdate") + 1, "hb_tdate"));
                if (DoCheckRule(HealthCheckerRuleTypes.BadDate) && allColumns.Contains("hb_expdte")) dateFields.Add(new KeyValuePair<int, string>(allColumns.GetArrayIndex("hb_expdte") + 1, "hb_expdte"));
                // sq_crdate and sq_amdate are date-checked only. They are not in stringFields, so
                // no empty-value test ever runs for them.
                if (DoCheckRule(HealthCheckerRuleTypes.BadDate) && allColumns.Contains("sq_crdate")) dateFields.Add(new KeyValuePair<int, string>(allColumns.GetArrayIndex("sq_crdate") + 1, "sq_crdate"));
                if (DoCheckRule(HealthCheckerRuleTypes.BadDate) && allColumns.Contains("sq_amdate")) dateFields.Add(new KeyValuePair<int, string>(allColumns.GetArrayIndex("sq_amdate") + 1, "sq_amdate"));
                if (DoCheckRule(HealthCheckerRuleTypes.BadDate) && allColumns.Contains("hb_spcdt")) dateFields.Add(new KeyValuePair<int, string>(allColumns.GetArrayIndex("hb_spcdt") + 1, "hb_spcdt"));
                // hb_spcdt, hb_rpstdt and hb_rpendt, like hb_fdate, hb_tdate and hb_expdte, get
                // only the old-date test on non-null values and no empty test.
                if (DoCheckRule(HealthCheckerRuleTypes.BadDate) && allColumns.Contains("hb_rpstdt")) dateFields.Add(new KeyValuePair<int, string>(allColumns.GetArrayIndex("hb_rpstdt") + 1, "hb_rpstdt"));
                if (DoCheckRule(HealthCheckerRuleTypes.BadDate) && allColumns.Contains("hb_rpendt")) dateFields.Add(new KeyValuePair<int, string>(allColumns.GetArrayIndex("hb_rpendt") + 1, "hb_rpendt"));

                // I need a numeric lookup and a name in this case as I need to know the field position later
                List<KeyValuePair<int, string>> stringFields = new List<KeyValuePair<int, string>>();
                // stringFields is filled without consulting DoCheckRule, so it is built whenever
                // the columns exist; each switch case below checks its own rule before testing. It
                // holds every column that has a per-column test, whatever its type: the id, two
                // dates, state, a character reference and twelve numeric columns. The +1 ordinal
                // offset matches the one used for dateFields.
                if (allColumns.Contains("id")) stringFields.Add(new KeyValuePair<int, string>(allColumns.GetArrayIndex("id") + 1, "id"));
                if (allColumns.Contains("datecreated")) stringFields.Add(new KeyValuePair<int, string>(allColumns.GetArrayIndex("datecreated") + 1, "datecreated"));
                if (allColumns.Contains("datemodified")) stringFields.Add(new KeyValuePair<int, string>(allColumns.GetArrayIndex("datemodified") + 1, "datemodified"));
                // state is also read by name for isRecordLocked inside the loop, separately from
                // this entry, so that test works even if this entry's check is turned off.
                if (allColumns.Contains("state")) stringFields.Add(new KeyValuePair<int, string>(allColumns.GetArrayIndex("state") + 1, "state"));
                if (allColumns.Contains("hb_ref")) stringFields.Add(new KeyValuePair<int, string>(allColumns.GetArrayIndex("hb_ref") + 1, "hb_ref"));
                // From hb_days onward, entries feed only the range checks in the switch. The first
                // five entries feed only the empty-value checks.
                if (allColumns.Contains("hb_days")) stringFields.Add(new KeyValuePair<int, string>(allColumns.GetArrayIndex("hb_days") + 1, "hb_days"));
                if (allColumns.Contains("hb_cost")) stringFields.Add(new KeyValuePair<int, string>(allColumns.GetArrayIndex("hb_cost") + 1, "hb_cost"));
                if (allColumns.Contains("hb_units")) stringFields.Add(new KeyValuePair<int, string>(allColumns.GetArrayIndex("hb_units") + 1, "hb_units"));
                if (allColumns.Contains("hb_sspspc")) stringFields.Add(new KeyValuePair<int, string>(allColumns.GetArrayIndex("hb_sspspc") + 1, "hb_sspspc"));
                if (allColumns.Contains("hb_piwind")) stringFields.Add(new KeyValuePair<int, string>(allColumns.GetArrayIndex("hb_piwind") + 1, "hb_piwind"));
                if (allColumns.Contains("hb_tssppd")) stringFields.Add(new KeyValuePair<int, string>(allColumns.GetArrayIndex("hb_tssppd") + 1, "hb_tssppd"));
                if (allColumns.Contains("hb_lssppd")) stringFields.Add(new KeyValuePair<int, string>(allColumns.GetArrayIndex("hb_lssppd") + 1, "hb_lssppd"));
                if (allColumns.Contains("hb_qdays")) stringFields.Add(new KeyValuePair<int, string>(allColumns.GetArrayIndex("hb_qdays") + 1, "hb_qdays"));
                if (allColumns.Contains("hb_avgern")) stringFields.Add(new KeyValuePair<int, string>(allColumns.GetArrayIndex("hb_avgern") + 1, "hb_avgern"));
                if (allColumns.Contains("hb_oavgern")) stringFields.Add(new KeyValuePair<int, string>(allColumns.GetArrayIndex("hb_oavgern") + 1, "hb_oavgern"));
                if (allColumns.Contains("hb_tosppd")) stringFields.Add(new KeyValuePair<int, string>(allColumns.GetArrayIndex("hb_tosppd") + 1, "hb_tosppd"));
                if (allColumns.Contains("hb_losppd")) stringFields.Add(new KeyValuePair<int, string>(allColumns.GetArrayIndex("hb_losppd") + 1, "hb_losppd"));

                // Because stringFields ignores rule settings, this scan runs whenever any listed
                // column exists, even if every rule is off. In that case the per-row work reduces
                // to the lock test and the DoCheckRule calls inside the switch.
                if (requiredFields.Count > 0 || dateFields.Count > 0 || stringFields.Count > 0)
                {
                    // Check for invalid (empty) values and bad dates - get the column number and NAME
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    // The start and end timing calls share one key string. LogEndTime runs even
                    // when the reader cannot be opened, so the pair stays balanced.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.habtrn,Summary,Invalid values");

                    // Reads the whole table in one forward-only pass. RecNo() returns the FoxPro
                    // record number and is selected first as recno, which is why every stored
                    // ordinal is one past the column's index in allColumns.
                    OleDbDataReader dxR = Database.GetDataReader("SELECT RecNo() as recno, * FROM habtrn", "habtrn");
                    // A null reader skips the scan silently. The duplicate and orphan checks that
                    // follow still run.
                    if (dxR != null)
                    {
                        // checkedRowCount only drives progress messages, and it counts
                        // required-field reads rather than rows. With all 13 required fields
                        // present, the first batch message is logged while row 7,693 is being
                        // read, because 7,692 rows give 99,996 reads.
                        int checkedRowCount = 0;
                        // firstRowWithErrors starts true and is set false after the first issue
                        // logged by the required-field or per-column checks, so only that first
                        // call passes true. The date checks pass true themselves and do not clear
                        // the flag.
                        bool firstRowWithErrors = true;
                        // batchNo numbers the progress messages from 1 upward. It is never reset
                        // during the scan.
                        int batchNo = 0;
                        // currentValue is declared once outside the loop and is overwritten on
                        // each successful read.
                        string currentValue = string.Empty;

                        // Cancellation is tested before each Read, so a cancel takes effect only
                        // after the current row has finished all its checks. The reader is still
                        // closed below after a cancel.
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && dxR.Read())
                        {
                            // ignoreFields is recreated for each row, so a field that is
                            // unreadable in one row is still checked normally in the next.
                            List<string> ignoreFields = new List<string>();

                            // Reading each required field through the indexer and ToString forces
                            // the provider to convert the stored value. A failure here means the
                            // row holds a value the provider cannot return.
                            foreach (string fieldName in requiredFields)
                            {
                                try
                                {
                                    // Only whether this read succeeds matters to this loop.
                                    // Emptiness of the value is judged later, in the switch, and
                                    // only for id among the required fields.
                                    currentValue = dxR[fieldName].ToString();
                                }
                                catch (InvalidOperationException ioe)
                                {
                                    // Interpret the cryptic message
                                    // Provider could not determine the Decimal value.  This may be because the value was of a type that could not be converted, the conversion would lead to an overflow, or the value was not valid.    Type:System.Data.OleDb.OleDbDataReader+DbValueGetDecimal.
                                    if (ioe.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("habtrn", dxR, $"Cannot read value from 'habtrn.{fieldName}'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Unique ID", firstRowWithErrors);
                                    else
                                        HealthCheckerFeedback.LogTableError("habtrn", dxR, $"Cannot read value from 'habtrn.{fieldName}'. Reason: {ioe.Message}.", "id", "Unique ID", firstRowWithErrors);

                                    // Only this InvalidOperationException path marks the field as
                                    // ignored. The switch, which would otherwise read the same
                                    // column again by ordinal, then skips it for this row.
                                    ignoreFields.Add(fieldName);
                                    firstRowWithErrors = false;
                                }
                                catch (Exception ex)
                                {
                                    // Log the message but don't add the field to the ignoreFields list so we can check for empty field later
                                    HealthCheckerFeedback.LogTableError("habtrn", dxR, $"Cannot read value from 'habtrn.{fieldName}'. Reason: {ex.Message}.", "id", "Unique ID", firstRowWithErrors);
                                    firstRowWithErrors = false;
                                }

                                // The counter sits outside the try, so it also advances for reads
                                // that threw.
                                checkedRowCount++;
                                // Example: after 100,000 reads, batchNo becomes 1 and the message
                                // reads 'Checking for invalid values batch 1'. The counter then
                                // restarts at zero for the next batch.
                                if (checkedRowCount == 100000)
                                {
                                    // We have checked 100,000 values - advise progress
                                    batchNo++;
                                    HealthCheckerFeedback.LogPhaseMessage($"Checking for invalid values batch {batchNo}");
                                    checkedRowCount = 0;
                                }
                            }

                            // Work through date fields - to validate the range and look for suspect dates
                            foreach (KeyValuePair<int, string> field in dateFields)
                            {

                                // Another area to be bad date aware - don't test for empty dates as a date could be 10/10/9999 or 01/01/1800
                                if (!dxR.IsDBNull(field.Key) && dxR.GetDateTime(field.Key).Year < 1899)
                                {
                                    // A date is tested only when it is non-null and its year is
                                    // before 1899. A year before 1753 is logged as an error, and
                                    // 1753 to 1898 as a warning: a year of 1700 is an error, 1850
                                    // a warning, and 1899 passes. GetDateTime is called twice,
                                    // once in the condition and again here.
                                    DateTime colDate = dxR.GetDateTime(field.Key);
                                    // 1753 is the boundary between error and warning, and the
                                    // error message quotes the first day of that year as the
                                    // earliest date allowed.
                                    if (colDate.Year < 1753)
                                        HealthCheckerFeedback.LogTableError("habtrn", dxR, $"Invalid date '{colDate.ToString("dd/MM/yyyy")}' in field '{field.Value}'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("habtrn", dxR, $"Suspect date '{colDate.ToString("dd/MM/yyyy")}' in field '{field.Value}'. Very old date encountered.", "id", "Unique ID", true);
                                }
                            }

                            // isRecordLocked is true only when a state column exists and its text
                            // is exactly "2". A null state converts to an empty string, so such a
                            // record counts as unlocked. The flag downgrades the empty-value
                            // findings below from errors to warnings but does not affect date or
                            // range findings.
                            bool isRecordLocked = (allColumns.Contains("state") ? dxR["state"].ToString() == "2" : false);

                            // Work through other field checks, 'cannot be empty' and out of range
                            foreach (KeyValuePair<int, string> field in stringFields)
                            {
                                // Columns that threw InvalidOperationException in this row's
                                // required-field reads are skipped. No other column is ever put in
                                // ignoreFields.
                                if (!ignoreFields.Contains(field.Value))
                                {
                                    // CANNOT BE EMPTY
                                    // The original routines were checking for spaces as well but this is not valid for a fox pro database
                                    switch (field.Value)
                                    {
                                        // The id counts as empty when it is null or when
                                        // GetDecimalSafe gives zero, so a numeric id of 0 is
                                        // reported the same way as a missing one.
                                        case "id":
                                            // EmptyString is tested per column and per row. When
                                            // it is off, the first five cases of this switch do
                                            // nothing.
                                            if (DoCheckRule(HealthCheckerRuleTypes.EmptyString))
                                            {
                                                if (dxR.IsDBNull(field.Key) || dxR.GetDecimalSafe(field.Key) == 0)
                                                {
                                                    // The message text is the same for warning and
                                                    // error. Only the severity changes with
                                                    // isRecordLocked.
                                                    if (isRecordLocked)
                                                        HealthCheckerFeedback.LogTableWarning("habtrn", dxR, $"Field 'habtrn.{field.Value}' value is empty but should have a value", "id", "Unique ID", firstRowWithErrors);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("habtrn", dxR, $"Field 'habtrn.{field.Value}' value is empty but should have a value", "id", "Unique ID", firstRowWithErrors);

                                                    // Cleared after the first logged finding so that
                                                    // later findings in the scan pass false.
                                                    firstRowWithErrors = false;
                                                }
                                            }
                                            break;
                                        case "datecreated":
                                            if (DoCheckRule(HealthCheckerRuleTypes.EmptyString))
                                            {
                                                // A creation date counts as empty when it is null or
                                                // equal to VariantBlankDate. A date that is merely
                                                // very old is handled by the date checks above, not
                                                // here.
                                                if (dxR.IsDBNull(field.Key) || dxR.GetDateTime(field.Key) == VariantBlankDate)
                                                {
                                                    if (isRecordLocked)
                                                        HealthCheckerFeedback.LogTableWarning("habtrn", dxR, $"Field 'habtrn.{field.Value}' value is empty but should have a value", "id", "Unique ID", firstRowWithErrors);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("habtrn", dxR, $"Field 'habtrn.{field.Value}' value is empty but should have a value", "id", "Unique ID", firstRowWithErrors);

                                                    firstRowWithErrors = false;
                                                }
                                            }
                                            break;
                                        case "datemodified":
                                            if (DoCheckRule(HealthCheckerRuleTypes.EmptyString))
                                            {
                                                // datemodified follows exactly the same empty rule
                                                // as datecreated, including the comparison with
                                                // VariantBlankDate.
                                                if (dxR.IsDBNull(field.Key) || dxR.GetDateTime(field.Key) == VariantBlankDate)
                                                {
                                                    if (isRecordLocked)
                                                        HealthCheckerFeedback.LogTableWarning("habtrn", dxR, $"Field 'habtrn.{field.Value}' value is empty but should have a value", "id", "Unique ID", firstRowWithErrors);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("habtrn", dxR, $"Field 'habtrn.{field.Value}' value is empty but should have a value", "id", "Unique ID", firstRowWithErrors);

                                                    firstRowWithErrors = false;
                                                }
                                            }
                                            break;
                                        case "state":
                                            if (DoCheckRule(HealthCheckerRuleTypes.EmptyString))
                                            {
                                                // state is read as a 16-bit integer via
                                                // GetInt16Safe, and 0 counts as empty. This is
                                                // separate from the text comparison with "2" that
                                                // sets isRecordLocked.
                                                if (dxR.IsDBNull(field.Key) || dxR.GetInt16Safe(field.Key) == 0)
                                                {
                                                    if (isRecordLocked)
                                                        HealthCheckerFeedback.LogTableWarning("habtrn", dxR, $"Field 'habtrn.{field.Value}' value is empty but should have a value", "id", "Unique ID", firstRowWithErrors);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("habtrn", dxR, $"Field 'habtrn.{field.Value}' value is empty but should have a value", "id", "Unique ID", firstRowWithErrors);

                                                    firstRowWithErrors = false;
                                                }
                                            }
                                            break;
                                        case "hb_ref":
                                            if (DoCheckRule(HealthCheckerRuleTypes.EmptyString))
                                            {
                                                // hb_ref counts as empty when it is null or when
                                                // GetStringSafe returns exactly the empty string.
                                                // The same column is the foreign key matched against
                                                // wname.wn_ref in the orphan check, which skips
                                                // blank values, so a blank hb_ref is reported only
                                                // here.
                                                if (dxR.IsDBNull(field.Key) || dxR.GetStringSafe(field.Key) == "")
                                                {
                                                    if (isRecordLocked)
                                                        HealthCheckerFeedback.LogTableWarning("habtrn", dxR, $"Field 'habtrn.{field.Value}' value is empty but should have a value", "id", "Unique ID", firstRowWithErrors);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("habtrn", dxR, $"Field 'habtrn.{field.Value}' value is empty but should have a value", "id", "Unique ID", firstRowWithErrors);

                                                    firstRowWithErrors = false;
                                                }
                                            }
                                            break;

                                        // In every range check, a null value is skipped, and a
                                        // zero value never reaches the bound test because value !=
                                        // 0 short-circuits first. The test against the bound is
                                        // made by FieldValueIsLess or FieldValueIsGreater on the
                                        // column ordinal, while the message quotes the decimal
                                        // read by GetDecimalSafe. Example: an hb_days of 0 is
                                        // never passed to FieldValueIsLess.
                                        case "hb_days":
                                            // FIELD VALUES CANNOT BE TOO SMALL
                                            if (DoCheckRule(HealthCheckerRuleTypes.SmallerThanDatabaseMinimum))
                                            {
                                                // The minimum and maximum tests sit in separate
                                                // blocks that each read the value again, so either
                                                // rule can be turned off independently.
                                                if (!dxR.IsDBNull(field.Key))
                                                {
                                                    decimal value = dxR.GetDecimalSafe(field.Key);
                                                    // hb_days uses the bounds -9999 and 99999 and
                                                    // reports findings as warnings worded as 'expected'
                                                    // limits.
                                                    decimal dbFieldMinimum = new decimal(-9999);
                                                    if (value != 0 && dxR.FieldValueIsLess(field.Key, dbFieldMinimum))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("habtrn", dxR, $"Field 'habtrn.hb_days' value '{value}' is less than the expected minimum value '-9999' for this field", "id", "Unique ID", firstRowWithErrors);
                                                        firstRowWithErrors = false;
                                                    }
                                                }
                                            }

                                            // FIELD VALUES CANNOT BE TOO LARGE
                                            if (DoCheckRule(HealthCheckerRuleTypes.GreaterThanDatabaseMaximum))
                                            {
                                                if (!dxR.IsDBNull(field.Key))
                                                {
                                                    decimal value = dxR.GetDecimalSafe(field.Key);
                                                    decimal dbFieldMaximum = new decimal(99999);
                                                    if (value != 0 && dxR.FieldValueIsGreater(field.Key, dbFieldMaximum))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("habtrn", dxR, $"Field 'habtrn.hb_days' value '{value}' is greater than the expected maximum value '99999' for this field", "id", "Unique ID", firstRowWithErrors);
                                                        firstRowWithErrors = false;
                                                    }
                                                }
                                            }
                                            break;

                                        // hb_cost, hb_units, hb_tssppd, hb_lssppd, hb_tosppd and
                                        // hb_losppd share the bounds -999999999 and 9999999999 and
                                        // report findings as warnings.
                                        case "hb_cost":
                                            // FIELD VALUES CANNOT BE TOO SMALL
                                            if (DoCheckRule(HealthCheckerRuleTypes.SmallerThanDatabaseMinimum))
                                            {
                                                if (!dxR.IsDBNull(field.Key))
                                                {
                                                    decimal value = dxR.GetDecimalSafe(field.Key);
                                                    decimal dbFieldMinimum = new decimal(-999999999);
                                                    if (value != 0 && dxR.FieldValueIsLess(field.Key, dbFieldMinimum))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("habtrn", dxR, $"Field 'habtrn.hb_cost' value '{value}' is less than the expected minimum value '-999999999' for this field", "id", "Unique ID", firstRowWithErrors);
                                                        firstRowWithErrors = false;
                                                    }
                                                }
                                            }

                                            // FIELD VALUES CANNOT BE TOO LARGE
                                            if (DoCheckRule(HealthCheckerRuleTypes.GreaterThanDatabaseMaximum))
                                            {
                                                if (!dxR.IsDBNull(field.Key))
                                                {
                                                    decimal value = dxR.GetDecimalSafe(field.Key);
                                                    // 9999999999 is outside the int range, so this
                                                    // constructor call takes a long argument. The
                                                    // decimal holds it exactly.
                                                    decimal dbFieldMaximum = new decimal(9999999999);
                                                    if (value != 0 && dxR.FieldValueIsGreater(field.Key, dbFieldMaximum))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("habtrn", dxR, $"Field 'habtrn.hb_cost' value '{value}' is greater than the expected maximum value '9999999999' for this field", "id", "Unique ID", firstRowWithErrors);
                                                        firstRowWithErrors = false;
                                                    }
                                                }
                                            }
                                            break;

                                        // hb_units repeats the hb_cost bounds and severity. Only
                                        // the column name in the messages differs.
                                        case "hb_units":
                                            // FIELD VALUES CANNOT BE TOO SMALL
                                            if (DoCheckRule(HealthCheckerRuleTypes.SmallerThanDatabaseMinimum))
                                            {
                                                if (!dxR.IsDBNull(field.Key))
                                                {
                                                    decimal value = dxR.GetDecimalSafe(field.Key);
                                                    decimal dbFieldMinimum = new decimal(-999999999);
                                                    if (value != 0 && dxR.FieldValueIsLess(field.Key, dbFieldMinimum))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("habtrn", dxR, $"Field 'habtrn.hb_units' value '{value}' is less than the expected minimum value '-999999999' for this field", "id", "Unique ID", firstRowWithErrors);
                                                        firstRowWithErrors = false;
                                                    }
                                                }
                                            }

                                            // FIELD VALUES CANNOT BE TOO LARGE
                                            if (DoCheckRule(HealthCheckerRuleTypes.GreaterThanDatabaseMaximum))
                                            {
                                                if (!dxR.IsDBNull(field.Key))
                                                {
                                                    decimal value = dxR.GetDecimalSafe(field.Key);
                                                    decimal dbFieldMaximum = new decimal(9999999999);
                                                    if (value != 0 && dxR.FieldValueIsGreater(field.Key, dbFieldMaximum))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("habtrn", dxR, $"Field 'habtrn.hb_units' value '{value}' is greater than the expected maximum value '9999999999' for this field", "id", "Unique ID", firstRowWithErrors);
                                                        firstRowWithErrors = false;
                                                    }
                                                }
                                            }

                                            break;

                                        // hb_sspspc uses the narrow bounds -9 and 99 and, unlike
                                        // the warning cases, logs errors worded as 'allowed'
                                        // limits. For example, -3 lies within the bounds, 0 is
                                        // skipped, and 150 lies above 99.
                                        case "hb_sspspc":
                                            // FIELD VALUES CANNOT BE TOO SMALL
                                            if (DoCheckRule(HealthCheckerRuleTypes.SmallerThanDatabaseMinimum))
                                            {
                                                if (!dxR.IsDBNull(field.Key))
                                                {
                                                    decimal value = dxR.GetDecimalSafe(field.Key);
                                                    decimal dbFieldMinimum = new decimal(-9);
                                                    if (value != 0 && dxR.FieldValueIsLess(field.Key, dbFieldMinimum))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("habtrn", dxR, $"Field 'habtrn.hb_sspspc' value '{value}' is less than the allowed minimum value '-9' that should be stored in the database field", "id", "Unique ID", firstRowWithErrors);
                                                        firstRowWithErrors = false;
                                                    }
                                                }
                                            }

                                            // FIELD VALUES CANNOT BE TOO LARGE
                                            if (DoCheckRule(HealthCheckerRuleTypes.GreaterThanDatabaseMaximum))
                                            {
                                                if (!dxR.IsDBNull(field.Key))
                                                {
                                                    decimal value = dxR.GetDecimalSafe(field.Key);
                                                    decimal dbFieldMaximum = new decimal(99);
                                                    if (value != 0 && dxR.FieldValueIsGreater(field.Key, dbFieldMaximum))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("habtrn", dxR, $"Field 'habtrn.hb_sspspc' value '{value}' is greater than the allowed maximum value '99' that should be stored in the database field", "id", "Unique ID", firstRowWithErrors);
                                                        firstRowWithErrors = false;
                                                    }
                                                }
                                            }
                                            break;

                                        // hb_piwind repeats the hb_sspspc bounds of -9 and 99,
                                        // including error severity.
                                        case "hb_piwind":
                                            // FIELD VALUES CANNOT BE TOO SMALL
                                            if (DoCheckRule(HealthCheckerRuleTypes.SmallerThanDatabaseMinimum))
                                            {
                                                if (!dxR.IsDBNull(field.Key))
                                                {
                                                    decimal value = dxR.GetDecimalSafe(field.Key);
                                                    decimal dbFieldMinimum = new decimal(-9);
                                                    if (value != 0 && dxR.FieldValueIsLess(field.Key, dbFieldMinimum))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("habtrn", dxR, $"Field 'habtrn.hb_piwind' value '{value}' is less than the allowed minimum value '-9' that should be stored in the database field", "id", "Unique ID", firstRowWithErrors);
                                                        firstRowWithErrors = false;
                                                    }
                                                }
                                            }

                                            // FIELD VALUES CANNOT BE TOO LARGE
                                            if (DoCheckRule(HealthCheckerRuleTypes.GreaterThanDatabaseMaximum))
                                            {
                                                if (!dxR.IsDBNull(field.Key))
                                                {
                                                    decimal value = dxR.GetDecimalSafe(field.Key);
                                                    decimal dbFieldMaximum = new decimal(99);
                                                    if (value != 0 && dxR.FieldValueIsGreater(field.Key, dbFieldMaximum))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("habtrn", dxR, $"Field 'habtrn.hb_piwind' value '{value}' is greater than the allowed maximum value '99' that should be stored in the database field", "id", "Unique ID", firstRowWithErrors);
                                                        firstRowWithErrors = false;
                                                    }
                                                }
                                            }

                                            break;

                                        // hb_tssppd uses the same bounds as hb_cost and reports
                                        // warnings.
                                        case "hb_tssppd":
                                            // FIELD VALUES CANNOT BE TOO SMALL
                                            if (DoCheckRule(HealthCheckerRuleTypes.SmallerThanDatabaseMinimum))
                                            {
                                                if (!dxR.IsDBNull(field.Key))
                                                {
                                                    decimal value = dxR.GetDecimalSafe(field.Key);
                                                    decimal dbFieldMinimum = new decimal(-999999999);
                                                    if (value != 0 && dxR.FieldValueIsLess(field.Key, dbFieldMinimum))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("habtrn", dxR, $"Field 'habtrn.hb_tssppd' value '{value}' is less than the expected minimum value '-999999999' for this field", "id", "Unique ID", firstRowWithErrors);
                                                        firstRowWithErrors = false;
                                                    }
                                                }
                                            }

                                            // FIELD VALUES CANNOT BE TOO LARGE
                                            if (DoCheckRule(HealthCheckerRuleTypes.GreaterThanDatabaseMaximum))
                                            {
                                                if (!dxR.IsDBNull(field.Key))
                                                {
                                                    decimal value = dxR.GetDecimalSafe(field.Key);
                                                    decimal dbFieldMaximum = new decimal(9999999999);
                                                    if (value != 0 && dxR.FieldValueIsGreater(field.Key, dbFieldMaximum))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("habtrn", dxR, $"Field 'habtrn.hb_tssppd' value '{value}' is greater than the expected maximum value '9999999999' for this field", "id", "Unique ID", firstRowWithErrors);
                                                        firstRowWithErrors = false;
                                                    }
                                                }
                                            }

                                            break;

                                        // hb_lssppd mirrors hb_tssppd in bounds and severity.
                                        case "hb_lssppd":
                                            // FIELD VALUES CANNOT BE TOO SMALL
                                            if (DoCheckRule(HealthCheckerRuleTypes.SmallerThanDatabaseMinimum))
                                            {
                                                if (!dxR.IsDBNull(field.Key))
                                                {
                                                    decimal value = dxR.GetDecimalSafe(field.Key);
                                                    decimal dbFieldMinimum = new decimal(-999999999);
                                                    if (value != 0 && dxR.FieldValueIsLess(field.Key, dbFieldMinimum))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("habtrn", dxR, $"Field 'habtrn.hb_lssppd' value '{value}' is less than the expected minimum value '-999999999' for this field", "id", "Unique ID", firstRowWithErrors);
                                                        firstRowWithErrors = false;
                                                    }
                                                }
                                            }

                                            // FIELD VALUES CANNOT BE TOO LARGE
                                            if (DoCheckRule(HealthCheckerRuleTypes.GreaterThanDatabaseMaximum))
                                            {
                                                if (!dxR.IsDBNull(field.Key))
                                                {
                                                    decimal value = dxR.GetDecimalSafe(field.Key);
                                                    decimal dbFieldMaximum = new decimal(9999999999);
                                                    if (value != 0 && dxR.FieldValueIsGreater(field.Key, dbFieldMaximum))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("habtrn", dxR, $"Field 'habtrn.hb_lssppd' value '{value}' is greater than the expected maximum value '9999999999' for this field", "id", "Unique ID", firstRowWithErrors);
                                                        firstRowWithErrors = false;
                                                    }
                                                }
                                            }

                                            break;

                                        // hb_qdays uses the bounds -999 and 9999 and logs errors.
                                        // hb_sspspc, hb_piwind and hb_qdays are the only range
                                        // checks in this method that use LogTableError.
                                        case "hb_qdays":
                                            // FIELD VALUES CANNOT BE TOO SMALL
                                            if (DoCheckRule(HealthCheckerRuleTypes.SmallerThanDatabaseMinimum))
                                            {
                                                if (!dxR.IsDBNull(field.Key))
                                                {
                                                    decimal value = dxR.GetDecimalSafe(field.Key);
                                                    decimal dbFieldMinimum = new decimal(-999);
                                                    if (value != 0 && dxR.FieldValueIsLess(field.Key, dbFieldMinimum))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("habtrn", dxR, $"Field 'habtrn.hb_qdays' value '{value}' is less than the allowed minimum value '-999' that should be stored in the database field", "id", "Unique ID", firstRowWithErrors);
                                                        firstRowWithErrors = false;
                                                    }
                                                }
                                            }

                                            // FIELD VALUES CANNOT BE TOO LARGE
                                            if (DoCheckRule(HealthCheckerRuleTypes.GreaterThanDatabaseMaximum))
                                            {
                                                if (!dxR.IsDBNull(field.Key))
                                                {
                                                    decimal value = dxR.GetDecimalSafe(field.Key);
                                                    decimal dbFieldMaximum = new decimal(9999);
                                                    if (value != 0 && dxR.FieldValueIsGreater(field.Key, dbFieldMaximum))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("habtrn", dxR, $"Field 'habtrn.hb_qdays' value '{value}' is greater than the allowed maximum value '9999' that should be stored in the database field", "id", "Unique ID", firstRowWithErrors);
                                                        firstRowWithErrors = false;
                                                    }
                                                }
                                            }

                                            break;

                                        // hb_avgern has the widest bounds, -99999999999 to
                                        // 999999999999, and reports warnings.
                                        case "hb_avgern":
                                            // FIELD VALUES CANNOT BE TOO SMALL
                                            if (DoCheckRule(HealthCheckerRuleTypes.SmallerThanDatabaseMinimum))
                                            {
                                                if (!dxR.IsDBNull(field.Key))
                                                {
                                                    decimal value = dxR.GetDecimalSafe(field.Key);
                                                    // -99999999999 and 999999999999 both exceed the int
                                                    // range, so these constructor calls also take long
                                                    // arguments.
                                                    decimal dbFieldMinimum = new decimal(-99999999999);
                                                    if (value != 0 && dxR.FieldValueIsLess(field.Key, dbFieldMinimum))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("habtrn", dxR, $"Field 'habtrn.hb_avgern' value '{value}' is less than the expected minimum value '-99999999999' for this field", "id", "Unique ID", firstRowWithErrors);
                                                        firstRowWithErrors = false;
                                                    }
                                                }
                                            }

                                            // FIELD VALUES CANNOT BE TOO LARGE
                                            if (DoCheckRule(HealthCheckerRuleTypes.GreaterThanDatabaseMaximum))
                                            {
                                                if (!dxR.IsDBNull(field.Key))
                                                {
                                                    decimal value = dxR.GetDecimalSafe(field.Key);
                                                    decimal dbFieldMaximum = new decimal(999999999999);
                                                    if (value != 0 && dxR.FieldValueIsGreater(field.Key, dbFieldMaximum))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("habtrn", dxR, $"Field 'habtrn.hb_avgern' value '{value}' is greater than the expected maximum value '999999999999' for this field", "id", "Unique ID", firstRowWithErrors);
                                                        firstRowWithErrors = false;
                                                    }
                                                }
                                            }

                                            break;

                                        // hb_oavgern has the same bounds and severity as
                                        // hb_avgern.
                                        case "hb_oavgern":
                                            // FIELD VALUES CANNOT BE TOO SMALL
                                            if (DoCheckRule(HealthCheckerRuleTypes.SmallerThanDatabaseMinimum))
                                            {
                                                if (!dxR.IsDBNull(field.Key))
                                                {
                                                    decimal value = dxR.GetDecimalSafe(field.Key);
                                                    decimal dbFieldMinimum = new decimal(-99999999999);
                                                    if (value != 0 && dxR.FieldValueIsLess(field.Key, dbFieldMinimum))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("habtrn", dxR, $"Field 'habtrn.hb_oavgern' value '{value}' is less than the expected minimum value '-99999999999' for this field", "id", "Unique ID", firstRowWithErrors);
                                                        firstRowWithErrors = false;
                                                    }
                                                }
                                            }

                                            // FIELD VALUES CANNOT BE TOO LARGE
                                            if (DoCheckRule(HealthCheckerRuleTypes.GreaterThanDatabaseMaximum))
                                            {
                                                if (!dxR.IsDBNull(field.Key))
                                                {
                                                    decimal value = dxR.GetDecimalSafe(field.Key);
                                                    decimal dbFieldMaximum = new decimal(999999999999);
                                                    if (value != 0 && dxR.FieldValueIsGreater(field.Key, dbFieldMaximum))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("habtrn", dxR, $"Field 'habtrn.hb_oavgern' value '{value}' is greater than the expected maximum value '999999999999' for this field", "id", "Unique ID", firstRowWithErrors);
                                                        firstRowWithErrors = false;
                                                    }
                                                }
                                            }
                                            break;

                                        // hb_tosppd and hb_losppd reuse the hb_cost bounds and
                                        // report warnings.
                                        case "hb_tosppd":
                                            // FIELD VALUES CANNOT BE TOO SMALL
                                            if (DoCheckRule(HealthCheckerRuleTypes.SmallerThanDatabaseMinimum))
                                            {
                                                if (!dxR.IsDBNull(field.Key))
                                                {
                                                    decimal value = dxR.GetDecimalSafe(field.Key);
                                                    decimal dbFieldMinimum = new decimal(-999999999);
                                                    if (value != 0 && dxR.FieldValueIsLess(field.Key, dbFieldMinimum))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("habtrn", dxR, $"Field 'habtrn.hb_tosppd' value '{value}' is less than the expected minimum value '-999999999' for this field", "id", "Unique ID", firstRowWithErrors);
                                                        firstRowWithErrors = false;
                                                    }
                                                }
                                            }

                                            // FIELD VALUES CANNOT BE TOO LARGE
                                            if (DoCheckRule(HealthCheckerRuleTypes.GreaterThanDatabaseMaximum))
                                            {
                                                if (!dxR.IsDBNull(field.Key))
                                                {
                                                    decimal value = dxR.GetDecimalSafe(field.Key);
                                                    decimal dbFieldMaximum = new decimal(9999999999);
                                                    if (value != 0 && dxR.FieldValueIsGreater(field.Key, dbFieldMaximum))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("habtrn", dxR, $"Field 'habtrn.hb_tosppd' value '{value}' is greater than the expected maximum value '9999999999' for this field", "id", "Unique ID", firstRowWithErrors);
                                                        firstRowWithErrors = false;
                                                    }
                                                }
                                            }

                                            break;

                                        case "hb_losppd":
                                            // FIELD VALUES CANNOT BE TOO SMALL
                                            if (DoCheckRule(HealthCheckerRuleTypes.SmallerThanDatabaseMinimum))
                                            {
                                                if (!dxR.IsDBNull(field.Key))
                                                {
                                                    decimal value = dxR.GetDecimalSafe(field.Key);
                                                    decimal dbFieldMinimum = new decimal(-999999999);
                                                    if (value != 0 && dxR.FieldValueIsLess(field.Key, dbFieldMinimum))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("habtrn", dxR, $"Field 'habtrn.hb_losppd' value '{value}' is less than the expected minimum value '-999999999' for this field", "id", "Unique ID", firstRowWithErrors);
                                                        firstRowWithErrors = false;
                                                    }
                                                }
                                            }

                                            // FIELD VALUES CANNOT BE TOO LARGE
                                            if (DoCheckRule(HealthCheckerRuleTypes.GreaterThanDatabaseMaximum))
                                            {
                                                if (!dxR.IsDBNull(field.Key))
                                                {
                                                    decimal value = dxR.GetDecimalSafe(field.Key);
                                                    decimal dbFieldMaximum = new decimal(9999999999);
                                                    if (value != 0 && dxR.FieldValueIsGreater(field.Key, dbFieldMaximum))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("habtrn", dxR, $"Field 'habtrn.hb_losppd' value '{value}' is greater than the expected maximum value '9999999999' for this field", "id", "Unique ID", firstRowWithErrors);
                                                        firstRowWithErrors = false;
                                                    }
                                                }
                                            }

                                            // Every name that stringFields can hold has a case in
                                            // this switch and there is no default. A column added
                                            // to that list needs a matching case here, or it
                                            // passes through unchecked.
                                            break;
                                    }
                                }
                            }
                        }

                        // Closing the reader ends the scan before the later queries open their own
                        // readers. This also happens after a cancellation.
                        dxR.Close();
                        dxR = null;
                    }

                    // Logged even when the scan was cancelled part way through, or when the reader
                    // was null.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.habtrn,Summary,Invalid values");
                }

                // The duplicate check is independent of the scan above and does not depend on any
                // of the column lists having entries.
                if (DoCheckRule(HealthCheckerRuleTypes.Duplicates))
                {
                    // Look for duplicates in the primary key
                    HealthCheckerFeedback.LogStartTime("DHC.Table.habtrn,Summary,Duplicates");
                    // Requires an id column. When the run is cancelled or the column is missing,
                    // only the timing pair is logged.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && allColumns.Contains("id"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                        // GROUP BY id HAVING count(*) > 1 returns one row per repeated id value,
                        // not one per duplicated record, so three records sharing an id produce a
                        // single finding. This reader has no recno column.
                        OleDbDataReader dxR = Database.GetDataReader("SELECT id, count(*) FROM habtrn GROUP BY id HAVING count(*) > 1", "habtrn", "");
                        if (dxR != null)
                        {
                            // The batch counter makes the last LogTableError argument true for the
                            // 1st, 100,001st and 200,001st findings and so on. It is reset to zero
                            // at 100,000, so the next call sees 0 again.
                            int firstRowWithDuplicatesBatch = 0;
                            // This loop does not test cancellation between rows, so once the query
                            // has returned, all of its rows are logged.
                            while (dxR.Read())
                            {
                                HealthCheckerFeedback.LogTableError("habtrn", dxR, $"Duplicate values '{dxR.GetExpression("id")}' found in 'id'. This should be unique.", "id", "Unique ID", firstRowWithDuplicatesBatch == 0);
                                firstRowWithDuplicatesBatch++;
                                if (firstRowWithDuplicatesBatch == 100000)
                                    firstRowWithDuplicatesBatch = 0;
                            }

                            dxR.Close();
                            dxR = null;
                        }
                    }
                    HealthCheckerFeedback.LogEndTime("DHC.Table.habtrn,Summary,Duplicates");
                }

                // Check for referential integrity - foreign key values
                if (DoCheckRule(HealthCheckerRuleTypes.ReferentialIntegrity))
                {
                    // Check child 'habtrn' to parent 'wparm' on hb_group = wp_group
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && allColumns.Contains("hb_group"))
                    {
                        // Each orphan check has its own timing key naming the parent table. Start
                        // and end are logged only when the child column exists and the run has not
                        // been cancelled.
                        HealthCheckerFeedback.LogStartTime("DHC.Table.habtrn,wparm,Orphans");
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");

                        // The parent's columns are fetched to confirm that the join key exists. If
                        // wparm lacks wp_group, no query runs, but the timing entry still closes.
                        string[] parentColumns = Database.GetAllFieldNames("wparm", "habtrn");
                        if (parentColumns.Contains("wp_group"))
                        {
                            // The LEFT OUTER JOIN keeps every habtrn row, and
                            // IsNull(parent.wp_group) keeps only those with no matching wparm row.
                            // Rows whose hb_group equals the empty string are excluded, so a blank
                            // group is not treated as an orphan. Example: a row with hb_group "X"
                            // and no wparm row whose wp_group is "X" is returned.
                            OleDbDataReader dxR = Database.GetDataReader("SELECT RecNo() as recno, child.* FROM habtrn child LEFT OUTER JOIN wparm parent on child.hb_group == parent.wp_group where IsNull(parent.wp_group) and (child.hb_group != \"\") ", "habtrn", "");
                            if (dxR != null)
                            {
                                // Uses the same 100,000 batching of the last LogTableError
                                // argument as the duplicate check.
                                int firstRowWithReferenceErrorBatch = 0;
                                while (dxR.Read())
                                {
                                    // The reader carries recno and all child columns, so the
                                    // logged row includes the id column named as the unique key.
                                    // The foreign key value is passed through ToKeyDisplayText for
                                    // the message.
                                    HealthCheckerFeedback.LogTableError("habtrn", dxR, $"Referential integrity issue. No matching record can be found in 'wparm' for foreign key '{ dxR["hb_group"].ToKeyDisplayText()}'", "id", "Unique ID", firstRowWithReferenceErrorBatch == 0);
                                    firstRowWithReferenceErrorBatch++;
                                    if (firstRowWithReferenceErrorBatch == 100000)
                                        firstRowWithReferenceErrorBatch = 0;
                                }

                                dxR.Close();
                                dxR = null;
                            }
                        }
                        HealthCheckerFeedback.LogEndTime("DHC.Table.habtrn,wparm,Orphans");
                    }

                    // Check child 'habtrn' to parent 'hsreas' on hb_reason = hs_code
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && allColumns.Contains("hb_reason"))
                    {
                        HealthCheckerFeedback.LogStartTime("DHC.Table.habtrn,hsreas,Orphans");
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");

                        // Same pattern for hb_reason against hsreas.hs_code. If hsreas lacks
                        // hs_code, the query is skipped and only the timing entries are logged.
                        string[] parentColumns = Database.GetAllFieldNames("hsreas", "habtrn");
                        if (parentColumns.Contains("hs_code"))
                        {
                            // A blank hb_reason is excluded by the final condition, so only
                            // non-empty reasons without a matching hs_code are returned.
                            OleDbDataReader dxR = Database.GetDataReader("SELECT RecNo() as recno, child.* FROM habtrn child LEFT OUTER JOIN hsreas parent on child.hb_reason == parent.hs_code where IsNull(parent.hs_code) and (child.hb_reason != \"\") ", "habtrn", "");
                            if (dxR != null)
                            {
                                int firstRowWithReferenceErrorBatch = 0;
                                while (dxR.Read())
                                {
                                    HealthCheckerFeedback.LogTableError("habtrn", dxR, $"Referential integrity issue. No matching record can be found in 'hsreas' for foreign key '{ dxR["hb_reason"].ToKeyDisplayText()}'", "id", "Unique ID", firstRowWithReferenceErrorBatch == 0);
                                    firstRowWithReferenceErrorBatch++;
                                    if (firstRowWithReferenceErrorBatch == 100000)
                                        firstRowWithReferenceErrorBatch = 0;
                                }

                                dxR.Close();
                                dxR = null;
                            }
                        }
                        HealthCheckerFeedback.LogEndTime("DHC.Table.habtrn,hsreas,Orphans");
                    }

                    // Check child 'habtrn' to parent 'wname' on hb_ref = wn_ref
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && allColumns.Contains("hb_ref"))
                    {
                        HealthCheckerFeedback.LogStartTime("DHC.Table.habtrn,wname,Orphans");
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");

                        // hb_ref is matched against wname.wn_ref using the same left-join test as
                        // the two checks above.
                        string[] parentColumns = Database.GetAllFieldNames("wname", "habtrn");
                        if (parentColumns.Contains("wn_ref"))
                        {
                            // Blank hb_ref values are excluded here, while the EmptyString rule in
                            // the scan reports them, so a row is not reported twice for the same
                            // blank reference.
                            OleDbDataReader dxR = Database.GetDataReader("SELECT RecNo() as recno, child.* FROM habtrn child LEFT OUTER JOIN wname parent on child.hb_ref == parent.wn_ref where IsNull(parent.wn_ref) and (child.hb_ref != \"\") ", "habtrn", "");
                            if (dxR != null)
                            {
                                int firstRowWithReferenceErrorBatch = 0;
                                while (dxR.Read())
                                {
                                    HealthCheckerFeedback.LogTableError("habtrn", dxR, $"Referential integrity issue. No matching record can be found in 'wname' for foreign key '{ dxR["hb_ref"].ToKeyDisplayText()}'", "id", "Unique ID", firstRowWithReferenceErrorBatch == 0);
                                    firstRowWithReferenceErrorBatch++;
                                    if (firstRowWithReferenceErrorBatch == 100000)
                                        firstRowWithReferenceErrorBatch = 0;
                                }

                                dxR.Close();
                                dxR = null;
                            }
                        }
                        HealthCheckerFeedback.LogEndTime("DHC.Table.habtrn,wname,Orphans");
                    }

                    // Logged once after the three parent checks, whether or not any of them ran.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.habtrn,Orphans");
                }
            }

            // Closes the phase opened at the top of the method. It runs even when habtrn does not
            // exist.
            HealthCheckerFeedback.LogPhaseEnd();
        }
        #endregion
    }
}
