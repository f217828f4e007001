/*
 * Checks the jcline table of a FoxPro company database and reports every problem it finds through
 * HealthCheckerFeedback. When the table exists, it reads the field names once and builds three
 * column lists, shaped by which rules DoCheckRule enables. It then streams every row through a
 * query that puts RecNo() first, flagging unreadable numbers, very old dates, empty key fields and
 * out-of-range amounts. After that, separate grouped and joined queries look for duplicate ids and
 * for child rows with no parent in jccost, jchead, jphead or cname. Each stage sits between
 * LogStartTime and LogEndTime calls, and the whole run sits between LogPhaseStart and LogPhaseEnd.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.OleDb;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using System.ComponentModel.Composition.Hosting;
using System.ComponentModel.Composition;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    partial class FoxproCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        /// <summary>
        /// Runs the jcline checks in a fixed order: first the per-row value scan, then duplicate
        /// ids, then orphaned records. It takes no arguments and returns nothing. Everything it
        /// finds is written to the feedback log, and it relies on the shared Database, DoCheckRule
        /// and HealthCheckerFeedback members. A missing table still gives a phase that starts and
        /// ends, with no checks in between.
        /// </summary>
        private void ValidateTable_jcline()
        {
            // The phase is opened before the existence test, so a missing table is still recorded
            // as a phase. The matching LogPhaseEnd is the last statement of the method and sits
            // outside the if, so every start has an end.
            HealthCheckerFeedback.LogPhaseStart("Table jcline", "jcline", "Job Detail");
            // When jcline is absent, every check below is skipped and the absence itself is not
            // reported as an error here.
            if (Database.DoesTableExist("jcline"))
            {
                // Field names are fetched once and used as a membership list. A column goes into
                // the lists below only if it appears here, so a table with fewer columns just
                // yields shorter lists, and no query or read asks for a column the table lacks.
                string[] fields = Database.GetAllFieldNames("jcline", "");

                // These columns are read one by one at the start of each row, to catch values the
                // provider cannot convert. Despite the rule name, the loop below only reads them
                // with ToString and never compares them with zero. A column that fails to read
                // with an InvalidOperationException is marked so that the typed checks skip it for
                // that row.
                List<string> checkZeroValueFields = new List<string>();
                // Each line repeats the ZeroValuePrimaryKey test. When that rule is off the list
                // stays empty, the per-row read loop does nothing, and no column is ever marked
                // for skipping.
                if (DoCheckRule(HealthCheckerRuleTypes.ZeroValuePrimaryKey) && fields.Contains("id")) checkZeroValueFields.Add("id");
				if (DoCheckRule(HealthCheckerRuleTypes.ZeroValuePrimaryKey) && fields.Contains("jd_rate")) checkZeroValueFields.Add("jd_rate");
				if (DoCheckRule(HealthCheckerRuleTypes.ZeroValuePrimaryKey) && fields.Contains("jd_profqty")) checkZeroValueFields.Add("jd_profqty");
				if (DoCheckRule(HealthCheckerRuleTypes.ZeroValuePrimaryKey) && fields.Contains("jd_qty")) checkZeroValueFields.Add("jd_qty");
				if (DoCheckRule(HealthCheckerRuleTypes.ZeroValuePrimaryKey) && fields.Contains("jd_qtybg")) checkZeroValueFields.Add("jd_qtybg");
				if (DoCheckRule(HealthCheckerRuleTypes.ZeroValuePrimaryKey) && fields.Contains("jd_qtyrv")) checkZeroValueFields.Add("jd_qtyrv");
				if (DoCheckRule(HealthCheckerRuleTypes.ZeroValuePrimaryKey) && fields.Contains("jd_cstunit")) checkZeroValueFields.Add("jd_cstunit");
				if (DoCheckRule(HealthCheckerRuleTypes.ZeroValuePrimaryKey) && fields.Contains("jd_cstbg")) checkZeroValueFields.Add("jd_cstbg");
				if (DoCheckRule(HealthCheckerRuleTypes.ZeroValuePrimaryKey) && fields.Contains("jd_cstrv")) checkZeroValueFields.Add("jd_cstrv");
				if (DoCheckRule(HealthCheckerRuleTypes.ZeroValuePrimaryKey) && fields.Contains("jd_value")) checkZeroValueFields.Add("jd_value");
				if (DoCheckRule(HealthCheckerRuleTypes.ZeroValuePrimaryKey) && fields.Contains("jd_valbg")) checkZeroValueFields.Add("jd_valbg");
				if (DoCheckRule(HealthCheckerRuleTypes.ZeroValuePrimaryKey) && fields.Contains("jd_valrv")) checkZeroValueFields.Add("jd_valrv");
				if (DoCheckRule(HealthCheckerRuleTypes.ZeroValuePrimaryKey) && fields.Contains("jd_comitval")) checkZeroValueFields.Add("jd_comitval");

                // Each entry pairs a reader ordinal with a field name, for the old-date checks.
                // The ordinal is the field's index in the names array plus one, because the row
                // query puts the recno column first. For example, if datecreated is at index 1 in
                // fields, the reader reads it at ordinal 2.
                List<KeyValuePair<int, string>> dateFields = new List<KeyValuePair<int, string>>();
                if (DoCheckRule(HealthCheckerRuleTypes.CheckDate) && fields.Contains("datecreated")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datecreated") + 1, "datecreated"));
				if (DoCheckRule(HealthCheckerRuleTypes.CheckDate) && fields.Contains("datemodified")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datemodified") + 1, "datemodified"));
				if (DoCheckRule(HealthCheckerRuleTypes.CheckDate) && fields.Contains("sq_crdate")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("sq_crdate") + 1, "sq_crdate"));
				if (DoCheckRule(HealthCheckerRuleTypes.CheckDate) && fields.Contains("sq_amdate")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("sq_amdate") + 1, "sq_amdate"));

                // Every column that gets a check in the switch below. Unlike the two lists above,
                // no rule decides what goes in here, because each case tests its own rule on every
                // row. The order in which columns are added sets the order in which a row's
                // findings are logged.
                List<KeyValuePair<int, string>> dataFields = new List<KeyValuePair<int, string>>();
                if (fields.Contains("id")) dataFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("id") + 1, "id"));
				if (fields.Contains("datecreated")) dataFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datecreated") + 1, "datecreated"));
				if (fields.Contains("datemodified")) dataFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datemodified") + 1, "datemodified"));
				// state is checked for emptiness like the other key columns, and it also decides
				// whether this row's empty-key findings are logged as warnings or as errors.
				if (fields.Contains("state")) dataFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("state") + 1, "state"));
				if (fields.Contains("jd_rate")) dataFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("jd_rate") + 1, "jd_rate"));
				if (fields.Contains("jd_profqty")) dataFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("jd_profqty") + 1, "jd_profqty"));
				if (fields.Contains("jd_qty")) dataFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("jd_qty") + 1, "jd_qty"));
				if (fields.Contains("jd_qtybg")) dataFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("jd_qtybg") + 1, "jd_qtybg"));
				if (fields.Contains("jd_qtyrv")) dataFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("jd_qtyrv") + 1, "jd_qtyrv"));
				if (fields.Contains("jd_cstunit")) dataFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("jd_cstunit") + 1, "jd_cstunit"));
				if (fields.Contains("jd_cstbg")) dataFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("jd_cstbg") + 1, "jd_cstbg"));
				if (fields.Contains("jd_cstrv")) dataFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("jd_cstrv") + 1, "jd_cstrv"));
				if (fields.Contains("jd_value")) dataFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("jd_value") + 1, "jd_value"));
				if (fields.Contains("jd_valbg")) dataFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("jd_valbg") + 1, "jd_valbg"));
				if (fields.Contains("jd_valrv")) dataFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("jd_valrv") + 1, "jd_valrv"));
				if (fields.Contains("jd_comitval")) dataFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("jd_comitval") + 1, "jd_comitval"));

                // The per-row scan runs only when at least one list has entries. dataFields does
                // not depend on any rule, so a table with at least one of its listed columns
                // always enters this block, even when every rule is disabled.
                if ((checkZeroValueFields.Count > 0) ||
                    (dateFields.Count > 0) ||
                    (dataFields.Count > 0))
                {
                    // Progress text for the user. The timing label on the next line must match,
                    // character for character, the label given to LogEndTime after the scan.
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.jcline,Summary,Invalid values");
                    // RecNo() puts the physical record number at ordinal 0, ahead of all the
                    // table's columns, which is why every stored ordinal is the array index plus
                    // one. The live reader is passed to each log call, so each finding is tied to
                    // the row being read at that moment.
                    OleDbDataReader reader = Database.GetDataReader("SELECT RecNo() as recno, * FROM jcline", "jcline", "");
                    // If the reader is null the scan is skipped and nothing is reported about it,
                    // but the end time for this stage is still logged below.
                    if (reader != null)
                    {
                        // Despite its name, this counts attempts to read the zero-value columns,
                        // successful or not, rather than logged errors. It only drives the batch
                        // progress messages.
                        int loggedErrorCount = 0;
                        // Passed as the last argument to the log calls. It is true until the first
                        // read-failure, empty-key or range finding in this scan is logged, and
                        // false for the rest of the scan. The date checks always pass true and do
                        // not change it.
                        bool headerFirst = true;
                        // Counts how many times the read counter has reached 100000 during this
                        // scan, for the progress message.
                        int batch = 0;
                        // Holds the result of each read but is never used afterwards. What matters
                        // is whether the read throws, because a failure is what gets reported.
                        string curr_value = string.Empty;

                        // Cancellation is checked before each row, so a cancel stops the scan
                        // between rows. The reader is still closed after the loop.
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && reader.Read())
                        {
                            // A new list for each row, so a column that failed to read on one row
                            // is skipped only in that row's checks and is tried again on the next
                            // row.
                            List<string> skipVariantColumn = new List<string>();

                            // These reads happen before any typed access. A value that is too
                            // large or otherwise unreadable is reported here once, and the later
                            // typed reads in the switch can skip it.
                            foreach (string fieldName in checkZeroValueFields)
                            {
                                try
                                {
                                    // Reading the column by name makes the provider convert the
                                    // stored value. An exception here is the signal this loop
                                    // exists to catch.
                                    curr_value = reader[fieldName].ToString();
                                }
                                catch (InvalidOperationException ex)
                                {
                                    // The provider's decimal conversion message is matched by its
                                    // prefix and replaced with a plainer explanation: the stored
                                    // value is too large for the field. Any other
                                    // InvalidOperationException is logged with its own message as
                                    // the reason.
                                    if (ex.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("jcline", reader, "Cannot read value from '" + "jcline" + "." + fieldName + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Unique ID", headerFirst);
                                    else
                                        HealthCheckerFeedback.LogTableError("jcline", reader, "Cannot read value from '" + "jcline" + "." + fieldName + "'. Reason: " + ex.Message + ".", "id", "Unique ID", headerFirst);
                                    // Only this branch marks the column as skipped. A failure
                                    // caught by the general handler below is logged, but the
                                    // column still goes through its switch case on this row.
                                    skipVariantColumn.Add(fieldName);
                                    headerFirst = false;
                                }
                                catch (Exception ex)
                                {
                                    // Handles any other exception from the read by logging it with
                                    // the exception's message. The column is not added to the skip
                                    // list.
                                    HealthCheckerFeedback.LogTableError("jcline", reader, "Cannot read value from '" + "jcline" + "." + fieldName + "'. Reason: " + ex.Message + ".", "id", "Unique ID", headerFirst);
                                    headerFirst = false;
                                }

                                // Runs after every read attempt, whether or not it threw. With all
                                // 13 columns listed, each row adds 13, so a batch message appears
                                // about every 7693 rows (100000 / 13).
                                loggedErrorCount++;
                                // An equality test is enough because the counter rises by exactly
                                // one at a time and is reset to zero as soon as it reaches the
                                // limit.
                                if (loggedErrorCount == 100000)
                                {
                                    batch++;
                                    HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", batch));
                                    loggedErrorCount = 0;
                                }
                            }

                            // Uses the shifted ordinals from dateFields, so the position read
                            // matches the named field even with the recno column in front.
                            foreach (KeyValuePair<int, string> dateField in dateFields)
                            {
                                // Null dates are ignored. Only dates with a year before 1899 get
                                // past this test, and the value is read again inside the block for
                                // the message.
                                if (!reader.IsDBNull(dateField.Key) && reader.GetDateTime(dateField.Key).Year < 1899)
                                {
                                    DateTime date = reader.GetDateTime(dateField.Key);
                                    // Years before 1753 are errors, and years from 1753 to 1898
                                    // are warnings. For example, 1700 logs an error, 1850 logs a
                                    // warning, and anything in 1899 or later is never reported.
                                    if (date.Year < 1753)
                                        HealthCheckerFeedback.LogTableError("jcline", reader, "Invalid date '" + date.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("jcline", reader, "Suspect date '" + date.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                }
                            }

                            // A row counts as complete when its state value, read as text, is
                            // exactly "2". For complete rows, the empty-key checks below log
                            // warnings instead of errors. Without a state column, every row counts
                            // as not complete.
                            bool completeTransaction = fields.Contains("state") && reader["state"].ToString() == "2";

                            // Walks the columns in the order they were added. Each case tests its
                            // own rule, so turning a rule off skips its tests without changing the
                            // lists.
                            foreach (KeyValuePair<int, string> keyValue in dataFields)
                            {
                                // Skips a column whose read already failed on this row, so its
                                // typed read is not tried again.
                                if (!skipVariantColumn.Contains(keyValue.Value))
                                {
                                    switch (keyValue.Value)
                                    {
                                        // The id, date and state cases are all guarded by
                                        // CheckPrimaryKeyNotEmpty. They differ only in how an
                                        // empty value is recognised.
                                        case "id":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckPrimaryKeyNotEmpty))
                                            {
                                                // The id counts as empty when it is null or when
                                                // GetDecimalSafe returns 0.
                                                if (reader.IsDBNull(keyValue.Key) || reader.GetDecimalSafe(keyValue.Key) == 0)
                                                {
                                                    // The message is the same either way. Only the
                                                    // severity changes: a warning for a complete row, an
                                                    // error otherwise.
                                                    if (completeTransaction)
                                                        HealthCheckerFeedback.LogTableWarning("jcline", reader, "Field 'jcline." + keyValue.Value + "' value is empty but should have a value", "id", "Unique ID", headerFirst);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("jcline", reader, "Field 'jcline." + keyValue.Value + "' value is empty but should have a value", "id", "Unique ID", headerFirst);
                                                    headerFirst = false;
                                                }
                                            }
                                            break;

                                        // The datecreated and datemodified cases are identical
                                        // except for the column name.
                                        case "datecreated":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckPrimaryKeyNotEmpty))
                                            {
                                                // A date counts as empty when it is null or equal to
                                                // VariantBlankDate.
                                                if (reader.IsDBNull(keyValue.Key) || reader.GetDateTime(keyValue.Key) == VariantBlankDate)
                                                {
                                                    if (completeTransaction)
                                                        HealthCheckerFeedback.LogTableWarning("jcline", reader, "Field 'jcline." + keyValue.Value + "' value is empty but should have a value", "id", "Unique ID", headerFirst);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("jcline", reader, "Field 'jcline." + keyValue.Value + "' value is empty but should have a value", "id", "Unique ID", headerFirst);
                                                    headerFirst = false;
                                                }
                                            }
                                            break;

                                        case "datemodified":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckPrimaryKeyNotEmpty))
                                            {
                                                if (reader.IsDBNull(keyValue.Key) || reader.GetDateTime(keyValue.Key) == VariantBlankDate)
                                                {
                                                    if (completeTransaction)
                                                        HealthCheckerFeedback.LogTableWarning("jcline", reader, "Field 'jcline." + keyValue.Value + "' value is empty but should have a value", "id", "Unique ID", headerFirst);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("jcline", reader, "Field 'jcline." + keyValue.Value + "' value is empty but should have a value", "id", "Unique ID", headerFirst);
                                                    headerFirst = false;
                                                }
                                            }
                                            break;

                                        // state is read as Int16, and a value of zero counts as
                                        // empty.
                                        case "state":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckPrimaryKeyNotEmpty))
                                            {
                                                // completeTransaction needs state to be 2, so a null
                                                // or zero state can never take the warning branch.
                                                // It is always logged as an error.
                                                if (reader.IsDBNull(keyValue.Key) || reader.GetInt16Safe(keyValue.Key) == 0)
                                                {
                                                    if (completeTransaction)
                                                        HealthCheckerFeedback.LogTableWarning("jcline", reader, "Field 'jcline." + keyValue.Value + "' value is empty but should have a value", "id", "Unique ID", headerFirst);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("jcline", reader, "Field 'jcline." + keyValue.Value + "' value is empty but should have a value", "id", "Unique ID", headerFirst);
                                                    headerFirst = false;
                                                }
                                            }
                                            break;

                                        // jd_rate has the narrowest limits in this method: below
                                        // -99 or above 999 is an error. Every numeric case has the
                                        // same two parts: a lower-bound test under
                                        // CheckForNegatives and an upper-bound test under
                                        // CheckForExceedingByMeasurements.
                                        case "jd_rate":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckForNegatives))
                                            {
                                                if (!reader.IsDBNull(keyValue.Key))
                                                {
                                                    decimal checkValue = reader.GetDecimalSafe(keyValue.Key);
                                                    // biasValue is the limit. The comparison itself is
                                                    // done by FieldValueIsLess on the column ordinal,
                                                    // and checkValue is used only for the zero test and
                                                    // the message text.
                                                    decimal biasValue = -99;
                                                    // A zero value is never flagged, whatever the
                                                    // limits. For example, a stored -150 is non-zero, so
                                                    // if FieldValueIsLess finds it below -99, an error
                                                    // quoting -150 is logged.
                                                    if ((checkValue != 0) && (reader.FieldValueIsLess(keyValue.Key, biasValue)))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("jcline", reader, string.Format("Field 'jcline.jd_rate' value '{0}' is less than the allowed minimum value '-99' that should be stored in the database field", checkValue), "id", "Unique ID", headerFirst);
                                                        headerFirst = false;
                                                    }
                                                }
                                            }
                                            // This runs independently of the lower-bound block and
                                            // reads the value again instead of sharing checkValue
                                            // with it.
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckForExceedingByMeasurements))
                                            {
                                                if (!reader.IsDBNull(keyValue.Key))
                                                {
                                                    decimal checkValue = reader.GetDecimalSafe(keyValue.Key);
                                                    decimal biasValue = 999;
                                                    // For example, a stored 1000 is non-zero, so if
                                                    // FieldValueIsGreater finds it above 999, an error
                                                    // quoting 1000 is logged.
                                                    if ((checkValue != 0) && (reader.FieldValueIsGreater(keyValue.Key, biasValue)))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("jcline", reader, string.Format("Field 'jcline.jd_rate' value '{0}' is greater than the allowed maximum value '999' that should be stored in the database field", checkValue), "id", "Unique ID", headerFirst);
                                                        headerFirst = false;
                                                    }
                                                }
                                            }
                                            break;

                                        // The quantity columns jd_profqty, jd_qty, jd_qtybg and
                                        // jd_qtyrv all use a minimum of -999999999 and a maximum
                                        // of 9999999999, and values outside those limits are
                                        // logged as errors.
                                        case "jd_profqty":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckForNegatives))
                                            {
                                                if (!reader.IsDBNull(keyValue.Key))
                                                {
                                                    decimal checkValue = reader.GetDecimalSafe(keyValue.Key);
                                                    decimal biasValue = -999999999;
                                                    if ((checkValue != 0) && (reader.FieldValueIsLess(keyValue.Key, biasValue)))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("jcline", reader, string.Format("Field 'jcline.jd_profqty' value '{0}' is less than the allowed minimum value '-999999999' that should be stored in the database field", checkValue), "id", "Unique ID", headerFirst);
                                                        headerFirst = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckForExceedingByMeasurements))
                                            {
                                                if (!reader.IsDBNull(keyValue.Key))
                                                {
                                                    decimal checkValue = reader.GetDecimalSafe(keyValue.Key);
                                                    // 9999999999 is too large for int, so the literal is
                                                    // a long that converts implicitly to decimal. The
                                                    // other large limits in this method work the same
                                                    // way.
                                                    decimal biasValue = 9999999999;
                                                    if ((checkValue != 0) && (reader.FieldValueIsGreater(keyValue.Key, biasValue)))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("jcline", reader, string.Format("Field 'jcline.jd_profqty' value '{0}' is greater than the allowed maximum value '9999999999' that should be stored in the database field", checkValue), "id", "Unique ID", headerFirst);
                                                        headerFirst = false;
                                                    }
                                                }
                                            }
                                            break;

                                        // Same limits, severity and message pattern as jd_profqty.
                                        // Only the column name differs.
                                        case "jd_qty":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckForNegatives))
                                            {
                                                if (!reader.IsDBNull(keyValue.Key))
                                                {
                                                    decimal checkValue = reader.GetDecimalSafe(keyValue.Key);
                                                    decimal biasValue = -999999999;
                                                    if ((checkValue != 0) && (reader.FieldValueIsLess(keyValue.Key, biasValue)))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("jcline", reader, string.Format("Field 'jcline.jd_qty' value '{0}' is less than the allowed minimum value '-999999999' that should be stored in the database field", checkValue), "id", "Unique ID", headerFirst);
                                                        headerFirst = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckForExceedingByMeasurements))
                                            {
                                                if (!reader.IsDBNull(keyValue.Key))
                                                {
                                                    decimal checkValue = reader.GetDecimalSafe(keyValue.Key);
                                                    decimal biasValue = 9999999999;
                                                    if ((checkValue != 0) && (reader.FieldValueIsGreater(keyValue.Key, biasValue)))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("jcline", reader, string.Format("Field 'jcline.jd_qty' value '{0}' is greater than the allowed maximum value '9999999999' that should be stored in the database field", checkValue), "id", "Unique ID", headerFirst);
                                                        headerFirst = false;
                                                    }
                                                }
                                            }
                                            break;

                                        // Same limits and error severity as the other quantity
                                        // columns.
                                        case "jd_qtybg":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckForNegatives))
                                            {
                                                if (!reader.IsDBNull(keyValue.Key))
                                                {
                                                    decimal checkValue = reader.GetDecimalSafe(keyValue.Key);
                                                    decimal biasValue = -999999999;
                                                    if ((checkValue != 0) && (reader.FieldValueIsLess(keyValue.Key, biasValue)))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("jcline", reader, string.Format("Field 'jcline.jd_qtybg' value '{0}' is less than the allowed minimum value '-999999999' that should be stored in the database field", checkValue), "id", "Unique ID", headerFirst);
                                                        headerFirst = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckForExceedingByMeasurements))
                                            {
                                                if (!reader.IsDBNull(keyValue.Key))
                                                {
                                                    decimal checkValue = reader.GetDecimalSafe(keyValue.Key);
                                                    decimal biasValue = 9999999999;
                                                    if ((checkValue != 0) && (reader.FieldValueIsGreater(keyValue.Key, biasValue)))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("jcline", reader, string.Format("Field 'jcline.jd_qtybg' value '{0}' is greater than the allowed maximum value '9999999999' that should be stored in the database field", checkValue), "id", "Unique ID", headerFirst);
                                                        headerFirst = false;
                                                    }
                                                }
                                            }
                                            break;

                                        // Same limits and error severity as the other quantity
                                        // columns.
                                        case "jd_qtyrv":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckForNegatives))
                                            {
                                                if (!reader.IsDBNull(keyValue.Key))
                                                {
                                                    decimal checkValue = reader.GetDecimalSafe(keyValue.Key);
                                                    decimal biasValue = -999999999;
                                                    if ((checkValue != 0) && (reader.FieldValueIsLess(keyValue.Key, biasValue)))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("jcline", reader, string.Format("Field 'jcline.jd_qtyrv' value '{0}' is less than the allowed minimum value '-999999999' that should be stored in the database field", checkValue), "id", "Unique ID", headerFirst);
                                                        headerFirst = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckForExceedingByMeasurements))
                                            {
                                                if (!reader.IsDBNull(keyValue.Key))
                                                {
                                                    decimal checkValue = reader.GetDecimalSafe(keyValue.Key);
                                                    decimal biasValue = 9999999999;
                                                    if ((checkValue != 0) && (reader.FieldValueIsGreater(keyValue.Key, biasValue)))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("jcline", reader, string.Format("Field 'jcline.jd_qtyrv' value '{0}' is greater than the allowed maximum value '9999999999' that should be stored in the database field", checkValue), "id", "Unique ID", headerFirst);
                                                        headerFirst = false;
                                                    }
                                                }
                                            }
                                            break;

                                        // The cost columns jd_cstunit, jd_cstbg and jd_cstrv use a
                                        // minimum of -9999999999999 and a maximum of
                                        // 99999999999999. Values outside those limits are logged
                                        // as warnings, with "expected" rather than "allowed" in
                                        // the message.
                                        case "jd_cstunit":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckForNegatives))
                                            {
                                                if (!reader.IsDBNull(keyValue.Key))
                                                {
                                                    decimal checkValue = reader.GetDecimalSafe(keyValue.Key);
                                                    decimal biasValue = -9999999999999;
                                                    if ((checkValue != 0) && (reader.FieldValueIsLess(keyValue.Key, biasValue)))
                                                    {
                                                        // Logged as a warning, unlike the rate and quantity
                                                        // columns above, but the header flag is still
                                                        // cleared the same way.
                                                        HealthCheckerFeedback.LogTableWarning("jcline", reader, string.Format("Field 'jcline.jd_cstunit' value '{0}' is less than the expected minimum value '-9999999999999' for this field", checkValue), "id", "Unique ID", headerFirst);
                                                        headerFirst = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckForExceedingByMeasurements))
                                            {
                                                if (!reader.IsDBNull(keyValue.Key))
                                                {
                                                    decimal checkValue = reader.GetDecimalSafe(keyValue.Key);
                                                    decimal biasValue = 99999999999999;
                                                    if ((checkValue != 0) && (reader.FieldValueIsGreater(keyValue.Key, biasValue)))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("jcline", reader, string.Format("Field 'jcline.jd_cstunit' value '{0}' is greater than the expected maximum value '99999999999999' for this field", checkValue), "id", "Unique ID", headerFirst);
                                                        headerFirst = false;
                                                    }
                                                }
                                            }
                                            break;

                                        // Same limits and warning severity as jd_cstunit.
                                        case "jd_cstbg":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckForNegatives))
                                            {
                                                if (!reader.IsDBNull(keyValue.Key))
                                                {
                                                    decimal checkValue = reader.GetDecimalSafe(keyValue.Key);
                                                    decimal biasValue = -9999999999999;
                                                    if ((checkValue != 0) && (reader.FieldValueIsLess(keyValue.Key, biasValue)))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("jcline", reader, string.Format("Field 'jcline.jd_cstbg' value '{0}' is less than the expected minimum value '-9999999999999' for this field", checkValue), "id", "Unique ID", headerFirst);
                                                        headerFirst = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckForExceedingByMeasurements))
                                            {
                                                if (!reader.IsDBNull(keyValue.Key))
                                                {
                                                    decimal checkValue = reader.GetDecimalSafe(keyValue.Key);
                                                    decimal biasValue = 99999999999999;
                                                    if ((checkValue != 0) && (reader.FieldValueIsGreater(keyValue.Key, biasValue)))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("jcline", reader, string.Format("Field 'jcline.jd_cstbg' value '{0}' is greater than the expected maximum value '99999999999999' for this field", checkValue), "id", "Unique ID", headerFirst);
                                                        headerFirst = false;
                                                    }
                                                }
                                            }
                                            break;

                                        // Same limits and warning severity as jd_cstunit.
                                        case "jd_cstrv":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckForNegatives))
                                            {
                                                if (!reader.IsDBNull(keyValue.Key))
                                                {
                                                    decimal checkValue = reader.GetDecimalSafe(keyValue.Key);
                                                    decimal biasValue = -9999999999999;
                                                    if ((checkValue != 0) && (reader.FieldValueIsLess(keyValue.Key, biasValue)))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("jcline", reader, string.Format("Field 'jcline.jd_cstrv' value '{0}' is less than the expected minimum value '-9999999999999' for this field", checkValue), "id", "Unique ID", headerFirst);
                                                        headerFirst = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckForExceedingByMeasurements))
                                            {
                                                if (!reader.IsDBNull(keyValue.Key))
                                                {
                                                    decimal checkValue = reader.GetDecimalSafe(keyValue.Key);
                                                    decimal biasValue = 99999999999999;
                                                    if ((checkValue != 0) && (reader.FieldValueIsGreater(keyValue.Key, biasValue)))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("jcline", reader, string.Format("Field 'jcline.jd_cstrv' value '{0}' is greater than the expected maximum value '99999999999999' for this field", checkValue), "id", "Unique ID", headerFirst);
                                                        headerFirst = false;
                                                    }
                                                }
                                            }
                                            break;

                                        // The value columns jd_value, jd_valbg and jd_valrv use a
                                        // minimum of -999999999999 and a maximum of 9999999999999,
                                        // and values outside those limits are logged as warnings.
                                        case "jd_value":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckForNegatives))
                                            {
                                                if (!reader.IsDBNull(keyValue.Key))
                                                {
                                                    decimal checkValue = reader.GetDecimalSafe(keyValue.Key);
                                                    decimal biasValue = -999999999999;
                                                    if ((checkValue != 0) && (reader.FieldValueIsLess(keyValue.Key, biasValue)))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("jcline", reader, string.Format("Field 'jcline.jd_value' value '{0}' is less than the expected minimum value '-999999999999' for this field", checkValue), "id", "Unique ID", headerFirst);
                                                        headerFirst = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckForExceedingByMeasurements))
                                            {
                                                if (!reader.IsDBNull(keyValue.Key))
                                                {
                                                    decimal checkValue = reader.GetDecimalSafe(keyValue.Key);
                                                    decimal biasValue = 9999999999999;
                                                    if ((checkValue != 0) && (reader.FieldValueIsGreater(keyValue.Key, biasValue)))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("jcline", reader, string.Format("Field 'jcline.jd_value' value '{0}' is greater than the expected maximum value '9999999999999' for this field", checkValue), "id", "Unique ID", headerFirst);
                                                        headerFirst = false;
                                                    }
                                                }
                                            }
                                            break;

                                        // Same limits and warning severity as jd_value.
                                        case "jd_valbg":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckForNegatives))
                                            {
                                                if (!reader.IsDBNull(keyValue.Key))
                                                {
                                                    decimal checkValue = reader.GetDecimalSafe(keyValue.Key);
                                                    decimal biasValue = -999999999999;
                                                    if ((checkValue != 0) && (reader.FieldValueIsLess(keyValue.Key, biasValue)))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("jcline", reader, string.Format("Field 'jcline.jd_valbg' value '{0}' is less than the expected minimum value '-999999999999' for this field", checkValue), "id", "Unique ID", headerFirst);
                                                        headerFirst = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckForExceedingByMeasurements))
                                            {
                                                if (!reader.IsDBNull(keyValue.Key))
                                                {
                                                    decimal checkValue = reader.GetDecimalSafe(keyValue.Key);
                                                    decimal biasValue = 9999999999999;
                                                    if ((checkValue != 0) && (reader.FieldValueIsGreater(keyValue.Key, biasValue)))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("jcline", reader, string.Format("Field 'jcline.jd_valbg' value '{0}' is greater than the expected maximum value '9999999999999' for this field", checkValue), "id", "Unique ID", headerFirst);
                                                        headerFirst = false;
                                                    }
                                                }
                                            }
                                            break;

                                        // Same limits and warning severity as jd_value.
                                        case "jd_valrv":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckForNegatives))
                                            {
                                                if (!reader.IsDBNull(keyValue.Key))
                                                {
                                                    decimal checkValue = reader.GetDecimalSafe(keyValue.Key);
                                                    decimal biasValue = -999999999999;
                                                    if ((checkValue != 0) && (reader.FieldValueIsLess(keyValue.Key, biasValue)))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("jcline", reader, string.Format("Field 'jcline.jd_valrv' value '{0}' is less than the expected minimum value '-999999999999' for this field", checkValue), "id", "Unique ID", headerFirst);
                                                        headerFirst = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckForExceedingByMeasurements))
                                            {
                                                if (!reader.IsDBNull(keyValue.Key))
                                                {
                                                    decimal checkValue = reader.GetDecimalSafe(keyValue.Key);
                                                    decimal biasValue = 9999999999999;
                                                    if ((checkValue != 0) && (reader.FieldValueIsGreater(keyValue.Key, biasValue)))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("jcline", reader, string.Format("Field 'jcline.jd_valrv' value '{0}' is greater than the expected maximum value '9999999999999' for this field", checkValue), "id", "Unique ID", headerFirst);
                                                        headerFirst = false;
                                                    }
                                                }
                                            }
                                            break;

                                        // jd_comitval has its own limits, -99999999999 and
                                        // 999999999999, and values outside them are logged as
                                        // warnings.
                                        case "jd_comitval":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckForNegatives))
                                            {
                                                if (!reader.IsDBNull(keyValue.Key))
                                                {
                                                    decimal checkValue = reader.GetDecimalSafe(keyValue.Key);
                                                    decimal biasValue = -99999999999;
                                                    if ((checkValue != 0) && (reader.FieldValueIsLess(keyValue.Key, biasValue)))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("jcline", reader, string.Format("Field 'jcline.jd_comitval' value '{0}' is less than the expected minimum value '-99999999999' for this field", checkValue), "id", "Unique ID", headerFirst);
                                                        headerFirst = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckForExceedingByMeasurements))
                                            {
                                                if (!reader.IsDBNull(keyValue.Key))
                                                {
                                                    decimal checkValue = reader.GetDecimalSafe(keyValue.Key);
                                                    decimal biasValue = 999999999999;
                                                    if ((checkValue != 0) && (reader.FieldValueIsGreater(keyValue.Key, biasValue)))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("jcline", reader, string.Format("Field 'jcline.jd_comitval' value '{0}' is greater than the expected maximum value '999999999999' for this field", checkValue), "id", "Unique ID", headerFirst);
                                                        headerFirst = false;
                                                    }
                                                }
                                            }
                                            break;
                                    }
                                }
                            }
                        }

                        // The reader is closed whether the loop ended at the last row or stopped
                        // because of cancellation.
                        reader.Close();
                        reader = null;
                    }
                    // This end time is logged even when the reader was null, so it always pairs
                    // with the start time of this stage.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.jcline,Summary,Invalid values");
                }

                // The duplicate check has its own pair of timing calls. Both are logged even when
                // the run is cancelled or the id column is missing.
                if (DoCheckRule(HealthCheckerRuleTypes.CheckDuplicateKeys))
                {
                    HealthCheckerFeedback.LogStartTime("DHC.Table.jcline,Summary,Duplicates");
                    // Cancellation is checked only once, before the query runs. The loop that
                    // reads the duplicates does not check it again.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && fields.Contains("id"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                        // Each returned row is one id value that appears more than once, together
                        // with its count. There is no recno column in this query.
                        OleDbDataReader reader = Database.GetDataReader("SELECT id, count(*) FROM jcline GROUP BY id HAVING count(*) > 1", "jcline", "");
                        if (reader != null)
                        {
                            int loggedErrorCount = 0;
                            while (reader.Read())
                            {
                                // The header flag is true for the first duplicate and again each
                                // time the counter is reset. For example, entries 1 and 100001 are
                                // logged with true.
                                HealthCheckerFeedback.LogTableError("jcline", reader, "Duplicate values '" + reader.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Unique ID", loggedErrorCount == 0);
                                loggedErrorCount++;
                                if (loggedErrorCount == 100000)
                                    loggedErrorCount = 0;
                            }
                            reader.Close();
                            reader = null;
                        }
                    }
                    HealthCheckerFeedback.LogEndTime("DHC.Table.jcline,Summary,Duplicates");
                }

                // Four parent-table checks follow. Each needs its child columns in jcline and its
                // parent columns in the parent table, and each has its own pair of timing calls.
                if (DoCheckRule(HealthCheckerRuleTypes.CheckOrphanedRecords))
                {
                    // Both key columns must exist in jcline before the parent table's field names
                    // are fetched.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && fields.Contains("jd_ccode") && fields.Contains("jd_rate"))
                    {
                        HealthCheckerFeedback.LogStartTime("DHC.Table.jcline,jccost,Orphans");
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
                        string[] parentFields = Database.GetAllFieldNames("jccost", "jcline");
                        // Confirming the parent's columns before building the join keeps the query
                        // from naming a column the parent table lacks. If they are missing, this
                        // check is skipped without a message.
                        if (parentFields.Contains("jo_ccode") && parentFields.Contains("jo_rate"))
                        {
                            // The left outer join keeps every child row. IsNull on the parent key
                            // picks out the rows where jd_ccode and jd_rate together match no
                            // jccost row. The last condition drops child rows whose code is blank
                            // and whose rate is zero, so only rows that point at a parent are
                            // reported.
                            OleDbDataReader reader = Database.GetDataReader("SELECT RecNo() as recno, child.* FROM jcline child LEFT OUTER JOIN jccost parent on child.jd_ccode == parent.jo_ccode and child.jd_rate == parent.jo_rate where IsNull(parent.jo_ccode) and (child.jd_ccode != \"\" or child.jd_rate != 0) ", "jcline", "");
                            if (reader != null)
                            {
                                int loggedErrorCount = 0;
                                while (reader.Read())
                                {
                                    // The two key parts are joined with a "|" in the message. The
                                    // header flag follows the same first-entry pattern as the
                                    // duplicates check.
                                    HealthCheckerFeedback.LogTableError("jcline", reader, "Referential integrity issue. No matching record can be found in 'jccost' for foreign key '" + reader["jd_ccode"].ToKeyDisplayText() + "|" + reader["jd_rate"].ToKeyDisplayText() + "'", "id", "Unique ID", loggedErrorCount == 0);
                                    loggedErrorCount++;
                                    if (loggedErrorCount == 100000)
                                        loggedErrorCount = 0;
                                }
                                reader.Close();
                                reader = null;
                            }
                        }
                        // This end time is logged only when the child columns exist, matching the
                        // start time inside the same block.
                        HealthCheckerFeedback.LogEndTime("DHC.Table.jcline,jccost,Orphans");
                    }

                    if (!HealthCheckerFeedback.Result.ProcessCancelled && fields.Contains("jd_cstdoc") && fields.Contains("jd_phase"))
                    {
                        HealthCheckerFeedback.LogStartTime("DHC.Table.jcline,jchead,Orphans");
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
                        string[] parentFields = Database.GetAllFieldNames("jchead", "jcline");
                        if (parentFields.Contains("jh_cstdoc") && parentFields.Contains("jh_phase"))
                        {
                            // The key is compared as the text jd_cstdoc+jd_phase against
                            // jh_cstdoc+jh_phase. A child is reported when no jchead row has an
                            // equal combined value and at least one of its two key parts is not
                            // blank.
                            OleDbDataReader reader = Database.GetDataReader("SELECT RecNo() as recno, child.* FROM jcline child LEFT OUTER JOIN jchead parent on child.jd_cstdoc+child.jd_phase == parent.jh_cstdoc+parent.jh_phase where IsNull(parent.jh_cstdoc) and (child.jd_cstdoc != \"\" or child.jd_phase != \"\") ", "jcline", "");
                            if (reader != null)
                            {
                                int loggedErrorCount = 0;
                                while (reader.Read())
                                {
                                    // The message shows the document and phase parts joined with
                                    // "|", read from the child row.
                                    HealthCheckerFeedback.LogTableError("jcline", reader, "Referential integrity issue. No matching record can be found in 'jchead' for foreign key '" + reader["jd_cstdoc"].ToKeyDisplayText() + "|" + reader["jd_phase"].ToKeyDisplayText() + "'", "id", "Unique ID", loggedErrorCount == 0);
                                    loggedErrorCount++;
                                    if (loggedErrorCount == 100000)
                                        loggedErrorCount = 0;
                                }
                                reader.Close();
                                reader = null;
                            }
                        }
                        HealthCheckerFeedback.LogEndTime("DHC.Table.jcline,jchead,Orphans");
                    }

                    if (!HealthCheckerFeedback.Result.ProcessCancelled && fields.Contains("jd_profile"))
                    {
                        HealthCheckerFeedback.LogStartTime("DHC.Table.jcline,jphead,Orphans");
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
                        string[] parentFields = Database.GetAllFieldNames("jphead", "jcline");
                        if (parentFields.Contains("jf_profile"))
                        {
                            // A single-column key. Child rows with a blank jd_profile are not
                            // reported, and neither are rows whose profile matches a jphead row.
                            OleDbDataReader reader = Database.GetDataReader("SELECT RecNo() as recno, child.* FROM jcline child LEFT OUTER JOIN jphead parent on child.jd_profile == parent.jf_profile where IsNull(parent.jf_profile) and (child.jd_profile != \"\") ", "jcline", "");
                            if (reader != null)
                            {
                                int loggedErrorCount = 0;
                                while (reader.Read())
                                {
                                    HealthCheckerFeedback.LogTableError("jcline", reader, "Referential integrity issue. No matching record can be found in 'jphead' for foreign key '" + reader["jd_profile"].ToKeyDisplayText() + "'", "id", "Unique ID", loggedErrorCount == 0);
                                    loggedErrorCount++;
                                    if (loggedErrorCount == 100000)
                                        loggedErrorCount = 0;
                                }
                                reader.Close();
                                reader = null;
                            }
                        }
                        HealthCheckerFeedback.LogEndTime("DHC.Table.jcline,jphead,Orphans");
                    }

                    // Checks jd_stref against cname.cn_ref, using the same left-join pattern as
                    // the other orphan checks.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && fields.Contains("jd_stref"))
                    {
                        HealthCheckerFeedback.LogStartTime("DHC.Table.jcline,cname,Orphans");
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
                        string[] parentFields = Database.GetAllFieldNames("cname", "jcline");
                        if (parentFields.Contains("cn_ref"))
                        {
                            // Child rows with a blank jd_stref are not reported. Every other
                            // jcline row whose reference has no matching cn_ref is logged as an
                            // error.
                            OleDbDataReader reader = Database.GetDataReader("SELECT RecNo() as recno, child.* FROM jcline child LEFT OUTER JOIN cname parent on child.jd_stref == parent.cn_ref where IsNull(parent.cn_ref) and (child.jd_stref != \"\") ", "jcline", "");
                            if (reader != null)
                            {
                                int loggedErrorCount = 0;
                                while (reader.Read())
                                {
                                    HealthCheckerFeedback.LogTableError("jcline", reader, "Referential integrity issue. No matching record can be found in 'cname' for foreign key '" + reader["jd_stref"].ToKeyDisplayText() + "'", "id", "Unique ID", loggedErrorCount == 0);
                                    loggedErrorCount++;
                                    if (loggedErrorCount == 100000)
                                        loggedErrorCount = 0;
                                }
                                reader.Close();
                                reader = null;
                            }
                        }
                        HealthCheckerFeedback.LogEndTime("DHC.Table.jcline,cname,Orphans");
                    }

                    // Closes the overall orphans timing label. It is logged whenever the orphan
                    // rule is enabled, whatever happened in the four checks.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.jcline,Orphans");
                }
            }

            // Runs whether or not the table existed and closes the phase opened at the start of
            // the method.
            HealthCheckerFeedback.LogPhaseEnd();
        }
    }
}
