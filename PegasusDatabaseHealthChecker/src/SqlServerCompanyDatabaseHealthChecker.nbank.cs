/*
 * Checks the nbank table of a company database on SQL Server and sends each problem it finds to
 * HealthCheckerFeedback as an error or a warning. ValidateTable_nbank first reads the table's
 * column names. From them it builds three lists of the columns that exist: decimal columns to test
 * for readability, date columns to test for very old values, and columns that get empty, pattern
 * or range checks. One SELECT * pass reads every row once and runs those checks in memory, with a
 * shared handled flag and a per-row list of unreadable columns steering what is logged. GROUP BY
 * queries then find duplicate keys, and LEFT OUTER JOIN queries find rows with no parent in nacnt
 * or zxchg. Most checks are gated by DoCheckRule rule types.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text.RegularExpressions;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    internal partial class SqlServerCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        #region Bank Validation
        /// <summary>
        /// Runs the nbank checks in order: the in-memory row scan, then duplicate detection, then
        /// orphan detection. It returns nothing, and all findings go to HealthCheckerFeedback. It
        /// reads the instance members Database, IsPreMigrationHealthCheck and VariantBlankDate. On
        /// normal completion each stage closes its reader before the next stage opens one, so two
        /// readers are never open at the same time.
        /// </summary>
        private void ValidateTable_nbank()
        {
            // Opens the feedback phase for this table. The matching LogPhaseEnd at the bottom runs
            // whether or not the table exists, so the start is always paired with an end.
            HealthCheckerFeedback.LogPhaseStart("Table nbank", "nbank", "Banks");

            // When the table is missing, nothing is checked and nothing is logged here, and the
            // method falls straight through to closing the phase.
            if (Database.DoesTableExist("nbank"))
            {
                // Every later step depends on this array: a check is planned only for a column
                // named in it, so a table layout without a column skips that column's checks. The
                // same array supplies the positions, via GetArrayIndex, that are used below to
                // read the SELECT * reader by ordinal.
                string[] fields = Database.GetAllFieldNames("nbank", "");

                // These columns are read by name in the first loop of the row scan, to catch
                // values the provider cannot convert. The list stays empty when the
                // DecimalFieldRange rule is off.
                List<string> decimalGreaterLessFields = new List<string>();
                // The rule test is repeated on each line, so a column is added only when the rule
                // is enabled and the column exists in the table.
                if (DoCheckRule(HealthCheckerRuleTypes.DecimalFieldRange) && fields.Contains("id"))
                    decimalGreaterLessFields.Add("id");
                if (DoCheckRule(HealthCheckerRuleTypes.DecimalFieldRange) && fields.Contains("nk_fcdec"))
                    decimalGreaterLessFields.Add("nk_fcdec");
                if (DoCheckRule(HealthCheckerRuleTypes.DecimalFieldRange) && fields.Contains("nk_recbal"))
                    decimalGreaterLessFields.Add("nk_recbal");
                if (DoCheckRule(HealthCheckerRuleTypes.DecimalFieldRange) && fields.Contains("nk_curbal"))
                    decimalGreaterLessFields.Add("nk_curbal");
                if (DoCheckRule(HealthCheckerRuleTypes.DecimalFieldRange) && fields.Contains("nk_ovrdrft"))
                    decimalGreaterLessFields.Add("nk_ovrdrft");
                if (DoCheckRule(HealthCheckerRuleTypes.DecimalFieldRange) && fields.Contains("nk_lstrecl"))
                    decimalGreaterLessFields.Add("nk_lstrecl");
                if (DoCheckRule(HealthCheckerRuleTypes.DecimalFieldRange) && fields.Contains("nk_lststno"))
                    decimalGreaterLessFields.Add("nk_lststno");
                if (DoCheckRule(HealthCheckerRuleTypes.DecimalFieldRange) && fields.Contains("nk_lstchq"))
                    decimalGreaterLessFields.Add("nk_lstchq");
                if (DoCheckRule(HealthCheckerRuleTypes.DecimalFieldRange) && fields.Contains("nk_lstpslp"))
                    decimalGreaterLessFields.Add("nk_lstpslp");
                if (DoCheckRule(HealthCheckerRuleTypes.DecimalFieldRange) && fields.Contains("nk_reclnum"))
                    decimalGreaterLessFields.Add("nk_reclnum");
                if (DoCheckRule(HealthCheckerRuleTypes.DecimalFieldRange) && fields.Contains("nk_recstfr"))
                    decimalGreaterLessFields.Add("nk_recstfr");
                if (DoCheckRule(HealthCheckerRuleTypes.DecimalFieldRange) && fields.Contains("nk_recstto"))
                    decimalGreaterLessFields.Add("nk_recstto");
                if (DoCheckRule(HealthCheckerRuleTypes.DecimalFieldRange) && fields.Contains("nk_recstln"))
                    decimalGreaterLessFields.Add("nk_recstln");
                if (DoCheckRule(HealthCheckerRuleTypes.DecimalFieldRange) && fields.Contains("nk_reccfwd"))
                    decimalGreaterLessFields.Add("nk_reccfwd");
                if (DoCheckRule(HealthCheckerRuleTypes.DecimalFieldRange) && fields.Contains("nk_notice"))
                    decimalGreaterLessFields.Add("nk_notice");

                // Each entry pairs a column's position in the fields array with its name. The
                // position is used as the reader ordinal for IsDBNull and GetDateTime, so this
                // relies on SELECT * returning columns in the same order that GetAllFieldNames
                // lists them.
                List<KeyValuePair<int, string>> dateFields = new List<KeyValuePair<int, string>>();
                // This list is filled only when the DateRange rule is enabled. datecreated and
                // datemodified also get empty-value checks in the switch below, and those are
                // governed by EmptyField instead.
                if (DoCheckRule(HealthCheckerRuleTypes.DateRange) && fields.Contains("datecreated"))
                    dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datecreated"), "datecreated"));
                if (DoCheckRule(HealthCheckerRuleTypes.DateRange) && fields.Contains("datemodified"))
                    dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datemodified"), "datemodified"));
                if (DoCheckRule(HealthCheckerRuleTypes.DateRange) && fields.Contains("nk_lststdt"))
                    dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("nk_lststdt"), "nk_lststdt"));
                if (DoCheckRule(HealthCheckerRuleTypes.DateRange) && fields.Contains("nk_recldte"))
                    dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("nk_recldte"), "nk_recldte"));
                if (DoCheckRule(HealthCheckerRuleTypes.DateRange) && fields.Contains("nk_recstdt"))
                    dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("nk_recstdt"), "nk_recstdt"));

                // Unlike the two lists above, this one is built without consulting any rule. The
                // full-table scan therefore happens whenever at least one of these columns exists.
                // Each switch case below tests its own rule type, so a listed column can end up
                // with no check at all when its rule is disabled.
                List<KeyValuePair<int, string>> validityCheckFields = new List<KeyValuePair<int, string>>();
                if (fields.Contains("id")) 
                    validityCheckFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("id"), "id"));
                if (fields.Contains("datecreated")) 
                    validityCheckFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datecreated"), "datecreated"));
                if (fields.Contains("datemodified")) 
                    validityCheckFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datemodified"), "datemodified"));
                if (fields.Contains("state")) 
                    validityCheckFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("state"), "state"));
                if (fields.Contains("nk_acnt")) 
                    validityCheckFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("nk_acnt"), "nk_acnt"));
                if (fields.Contains("nk_desc")) 
                    validityCheckFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("nk_desc"), "nk_desc"));
                if (fields.Contains("nk_sort")) 
                    validityCheckFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("nk_sort"), "nk_sort"));
                if (fields.Contains("nk_number")) 
                    validityCheckFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("nk_number"), "nk_number"));
                // Numeric columns appear both here and in the decimal list. The decimal list tests
                // that the value can be read at all, and this list tests its minimum and maximum.
                if (fields.Contains("nk_fcdec")) 
                    validityCheckFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("nk_fcdec"), "nk_fcdec"));
                if (fields.Contains("nk_recbal")) 
                    validityCheckFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("nk_recbal"), "nk_recbal"));
                if (fields.Contains("nk_curbal")) 
                    validityCheckFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("nk_curbal"), "nk_curbal"));
                if (fields.Contains("nk_ovrdrft")) 
                    validityCheckFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("nk_ovrdrft"), "nk_ovrdrft"));
                if (fields.Contains("nk_lstrecl")) 
                    validityCheckFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("nk_lstrecl"), "nk_lstrecl"));
                if (fields.Contains("nk_lststno")) 
                    validityCheckFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("nk_lststno"), "nk_lststno"));
                if (fields.Contains("nk_lstchq")) 
                    validityCheckFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("nk_lstchq"), "nk_lstchq"));
                if (fields.Contains("nk_lstpslp")) 
                    validityCheckFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("nk_lstpslp"), "nk_lstpslp"));
                if (fields.Contains("nk_reclnum")) 
                    validityCheckFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("nk_reclnum"), "nk_reclnum"));
                if (fields.Contains("nk_recstfr")) 
                    validityCheckFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("nk_recstfr"), "nk_recstfr"));
                if (fields.Contains("nk_recstto")) 
                    validityCheckFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("nk_recstto"), "nk_recstto"));
                if (fields.Contains("nk_recstln")) 
                    validityCheckFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("nk_recstln"), "nk_recstln"));
                if (fields.Contains("nk_reccfwd"))
                    validityCheckFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("nk_reccfwd"), "nk_reccfwd"));
                if (fields.Contains("nk_notice"))
                    validityCheckFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("nk_notice"), "nk_notice"));
                // nk_bic, nk_iban and nk_email are not in the decimal list, so these three only
                // ever get pattern checks.
                if (fields.Contains("nk_bic"))
                    validityCheckFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("nk_bic"), "nk_bic"));
                if (fields.Contains("nk_iban"))
                    validityCheckFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("nk_iban"), "nk_iban"));
                if (fields.Contains("nk_email"))
                    validityCheckFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("nk_email"), "nk_email"));

                // Guards the costly SELECT * scan. When all three lists are empty, the table is
                // not read and no timing entry for invalid values is logged.
                if (decimalGreaterLessFields.Count > 0 || dateFields.Count > 0 || validityCheckFields.Count > 0)
                {
                    //  Validate content of fields using SELECT * and loop through the fields in memory
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");

                    // LogStartTime and the LogEndTime after the scan use this exact key string, so
                    // changing one needs the same change to the other.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.nbank,Summary,Invalid values");

                    // Reads every column of every row in one pass. All the per-row checks below
                    // work on this reader instead of issuing a query per check.
                    SqlDataReader data = Database.GetDataReader("SELECT * FROM [nbank]", "nbank", "");

                    // A null reader skips the scan without reporting anything. The end time is
                    // still logged because LogEndTime sits outside this block.
                    if (data != null)
                    {
                        // Feeds the progress messages: reaching 100000 bumps batchNumber, logs a
                        // batch message and resets the count.
                        int recCount = 0;

                        // Starts true and is set to false after an issue is logged in the scan. It
                        // is never set back to true, so the first report of the whole scan
                        // receives true and every later report receives false. The date checks
                        // ignore this flag and always pass true.
                        bool handled = true;
                        int batchNumber = 0;
                        // Receives each decimal column's value as text. The read itself is what
                        // matters, because a failed conversion is what the first loop is looking
                        // for.
                        string value = string.Empty;
                        // Cancellation is checked before each row, so a cancel stops the scan
                        // between rows and the reader is still closed afterwards. Read returning
                        // false ends the loop normally.
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && data.Read())
                        {
                            // Collects the decimal columns of the current row that threw
                            // InvalidOperationException, so the range checks below skip them
                            // instead of reading the same bad value again. A fresh list per row
                            // means a failure on one row does not suppress checks on the next.
                            List<string> handledFields = new List<string>();

                            foreach (string decField in decimalGreaterLessFields)
                            {
                                try
                                {
                                    // Fetching the value by name forces the provider to convert
                                    // it. A value it cannot convert shows up here as an exception
                                    // and is reported, instead of ending the scan.
                                    value = data[decField].ToString();
                                }
                                catch (InvalidOperationException ex)
                                {
                                    // The message prefix selects the more helpful explanation that
                                    // the stored value is too large for the column. Any other
                                    // InvalidOperationException is reported with its own message.
                                    if (ex.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("nbank", data, "Cannot read value from 'nbank." + decField + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "nk_acnt|nk_cntr", "Bank Account|Cost Centre", handled);
                                    else
                                        HealthCheckerFeedback.LogTableError("nbank", data, "Cannot read value from 'nbank." + decField + "'. Reason: " + ex.Message + ".", "nk_acnt|nk_cntr", "Bank Account|Cost Centre", handled);

                                    // Only this catch marks the column as unreadable. A column
                                    // that fails with another exception type still goes through
                                    // its range checks in the switch.
                                    handledFields.Add(decField);
                                    handled = false;
                                }
                                catch (Exception ex)
                                {
                                    // Any other read failure is logged with its exception message,
                                    // and the loop goes on to the next column.
                                    HealthCheckerFeedback.LogTableError("nbank", data, "Cannot read value from 'nbank." + decField + "'. Reason: " + ex.Message + ".", "nk_acnt|nk_cntr", "Bank Account|Cost Centre", handled);
                                    handled = false;
                                }

                                recCount++;
                                // Worked example: when the counter reaches 100000, batchNumber
                                // goes from 0 to 1, the message reads 'Checking for invalid values
                                // batch 1', and counting restarts from 0.
                                if (recCount == 100000)
                                {
                                    batchNumber++;
                                    HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", batchNumber));
                                    recCount = 0;
                                }
                            }

                            // NULL dates are skipped here, so an empty date never triggers these
                            // checks. Empty dates are handled by the EmptyField cases in the
                            // switch instead.
                            foreach (KeyValuePair<int, string> df in dateFields)
                            {
                                if (!data.IsDBNull(df.Key))
                                {
                                    // Years from 1899 onward pass. Below that, years before 1753
                                    // are errors and years 1753 to 1898 are warnings. For example,
                                    // 01/06/1700 logs an error, 15/03/1850 logs a warning, and
                                    // 01/01/1899 logs nothing. 1753 is the earliest year the SQL
                                    // Server datetime type accepts.
                                    if (data.GetDateTime(df.Key).Year < 1899)
                                    {
                                        // The value is read a second time only for rows already
                                        // below the threshold, so it can be formatted into the
                                        // message as dd/MM/yyyy.
                                        DateTime checkDate = data.GetDateTime(df.Key);
                                        // These reports identify the row by its id rather than by
                                        // the nk_acnt|nk_cntr key used by the other checks in the
                                        // scan.
                                        if (checkDate.Year < 1753)
                                            HealthCheckerFeedback.LogTableError("nbank", data, "Invalid date '" + checkDate.ToString("dd/MM/yyyy") + "' in field '" + df.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                        else
                                            HealthCheckerFeedback.LogTableWarning("nbank", data, "Suspect date '" + checkDate.ToString("dd/MM/yyyy") + "' in field '" + df.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                    }
                                }
                            }

                            // A row counts as reconciled only when a state column exists and its
                            // value reads as the text '2'. The Contains test comes first so that a
                            // table without state does not throw on data["state"]. A NULL state
                            // reads as an empty string, so such a row is not reconciled. For
                            // reconciled rows, the empty-field problems below are logged as
                            // warnings instead of errors.
                            bool isReconciled = fields.Contains("state") && data["state"].ToString() == "2";
                            foreach (KeyValuePair<int, string> vf in validityCheckFields)
                            {
                                // Columns that could not be read in the first loop are skipped
                                // here. Only decimal columns can be in handledFields, so string
                                // and date columns are always checked.
                                if (!handledFields.Contains(vf.Value))
                                {
                                    // Each case tests its own rule type, so turning one rule on or
                                    // off changes only the cases that use it. A column name
                                    // without a case falls to the default and is ignored.
                                    switch (vf.Value)
                                    {
                                        // An id must be present. NULL is always reported, but zero
                                        // is reported only when this is not a pre-migration check,
                                        // because && binds tighter than || in the condition below.
                                        case "id":
                                            if (DoCheckRule(HealthCheckerRuleTypes.EmptyField))
                                            {
                                                if (data.IsDBNull(vf.Key) || data.GetInt32Safe(vf.Key) == 0 && !IsPreMigrationHealthCheck)
                                                {
                                                    // Reconciled rows get a warning and other rows an
                                                    // error, with identical message text. The
                                                    // empty-field cases that follow use the same split.
                                                    if (isReconciled)
                                                        HealthCheckerFeedback.LogTableWarning("nbank", data, "Field 'nbank.id' value is empty but should have a value", "nk_acnt|nk_cntr", "Bank Account|Cost Centre", handled);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("nbank", data, "Field 'nbank.id' value is empty but should have a value", "nk_acnt|nk_cntr", "Bank Account|Cost Centre", handled);
                                                    
                                                    handled = false;
                                                }
                                            }
                                            break;
                                        // datecreated counts as empty when it is NULL or equal to
                                        // VariantBlankDate.
                                        case "datecreated":
                                            if (DoCheckRule(HealthCheckerRuleTypes.EmptyField))
                                            {
                                                // The NULL test comes first, so GetDateTime is never
                                                // called on a DBNull value, which would throw.
                                                if (data.IsDBNull(vf.Key) || data.GetDateTime(vf.Key) == VariantBlankDate)
                                                {
                                                    if (isReconciled)
                                                        HealthCheckerFeedback.LogTableWarning("nbank", data, "Field 'nbank.datecreated' value is empty but should have a value", "nk_acnt|nk_cntr", "Bank Account|Cost Centre", handled);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("nbank", data, "Field 'nbank.datecreated' value is empty but should have a value", "nk_acnt|nk_cntr", "Bank Account|Cost Centre", handled);
                                                    
                                                    handled = false;
                                                }
                                            }
                                            break;
                                        // Uses the same empty test as datecreated: NULL or equal
                                        // to VariantBlankDate.
                                        case "datemodified":
                                            if (DoCheckRule(HealthCheckerRuleTypes.EmptyField))
                                            {
                                                if (data.IsDBNull(vf.Key) || data.GetDateTime(vf.Key) == VariantBlankDate)
                                                {
                                                    if (isReconciled)
                                                        HealthCheckerFeedback.LogTableWarning("nbank", data, "Field 'nbank.datemodified' value is empty but should have a value", "nk_acnt|nk_cntr", "Bank Account|Cost Centre", handled);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("nbank", data, "Field 'nbank.datemodified' value is empty but should have a value", "nk_acnt|nk_cntr", "Bank Account|Cost Centre", handled);
                                                    
                                                    handled = false;
                                                }
                                            }
                                            break;
                                        // state is read as a 16-bit integer, and NULL or zero
                                        // counts as empty.
                                        case "state":
                                            if (DoCheckRule(HealthCheckerRuleTypes.EmptyField))
                                            {
                                                if (data.IsDBNull(vf.Key) || data.GetInt16Safe(vf.Key) == 0)
                                                {
                                                    if (isReconciled)
                                                        HealthCheckerFeedback.LogTableWarning("nbank", data, "Field 'nbank.state' value is empty but should have a value", "nk_acnt|nk_cntr", "Bank Account|Cost Centre", handled);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("nbank", data, "Field 'nbank.state' value is empty but should have a value", "nk_acnt|nk_cntr", "Bank Account|Cost Centre", handled);
                                                    handled = false;
                                                }
                                            }
                                            break;
                                        // nk_acnt is the first part of the key that most reports
                                        // use. It counts as empty when it is NULL or the empty
                                        // string.
                                        case "nk_acnt":
                                            if (DoCheckRule(HealthCheckerRuleTypes.EmptyField))
                                            {
                                                if (data.IsDBNull(vf.Key) || data.GetStringSafe(vf.Key) == "")
                                                {
                                                    if (isReconciled)
                                                        HealthCheckerFeedback.LogTableWarning("nbank", data, "Field 'nbank.nk_acnt' value is empty but should have a value", "nk_acnt|nk_cntr", "Bank Account|Cost Centre", handled);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("nbank", data, "Field 'nbank.nk_acnt' value is empty but should have a value", "nk_acnt|nk_cntr", "Bank Account|Cost Centre", handled);
                                                    handled = false;
                                                }
                                            }
                                            break;
                                        // Uses the same empty test as nk_acnt, applied to the
                                        // description column.
                                        case "nk_desc":
                                            if (DoCheckRule(HealthCheckerRuleTypes.EmptyField))
                                            {
                                                if (data.IsDBNull(vf.Key) || data.GetStringSafe(vf.Key) == "")
                                                {
                                                    if (isReconciled)
                                                        HealthCheckerFeedback.LogTableWarning("nbank", data, "Field 'nbank.nk_desc' value is empty but should have a value", "nk_acnt|nk_cntr", "Bank Account|Cost Centre", handled);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("nbank", data, "Field 'nbank.nk_desc' value is empty but should have a value", "nk_acnt|nk_cntr", "Bank Account|Cost Centre", handled);
                                                    handled = false;
                                                }
                                            }
                                            break;
                                        // Pattern checks only log warnings, and they skip NULL and
                                        // empty values, so a blank sort code is never flagged
                                        // here. For example, '12-34-56' passes and '123456' gets a
                                        // warning.
                                        case "nk_sort":
                                            if (DoCheckRule(HealthCheckerRuleTypes.Pattern))
                                            {
                                                if (!data.IsDBNull(vf.Key))
                                                {
                                                    string fv = data.GetStringSafe(vf.Key);
                                                    if (!string.IsNullOrEmpty(fv) && !Regex.IsMatch(fv, @"[0-9]{2}-[0-9]{2}-[0-9]{2}"))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("nbank", data, "Field 'nbank.nk_sort' value '" + fv + "' does not match the expected pattern for this field", "nk_acnt|nk_cntr", "Bank Account|Cost Centre", handled);
                                                        handled = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // The pattern expects eight digits followed by at most one
                                        // more digit or a space. ({8}? is a lazy form of {8} and
                                        // still means exactly eight.) For example, '12345678',
                                        // '123456789' and '12345678 ' pass, while '1234567' gets a
                                        // warning.
                                        case "nk_number":
                                            if (DoCheckRule(HealthCheckerRuleTypes.Pattern))
                                            {
                                                if (!data.IsDBNull(vf.Key))
                                                {
                                                    string fv = data.GetStringSafe(vf.Key);
                                                    if (!string.IsNullOrEmpty(fv) && !Regex.IsMatch(fv, @"^(\d){8}?[\d ]?$"))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("nbank", data, "Field 'nbank.nk_number' value '" + fv + "' does not match the expected pattern for this field", "nk_acnt|nk_cntr", "Bank Account|Cost Centre", handled);
                                                        handled = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // nk_fcdec is allowed values from 0 to 9. Zero is skipped
                                        // before either comparison. The comparisons go through
                                        // FieldValueIsLess and FieldValueIsGreater on the reader
                                        // column, while fv serves the zero test and the message.
                                        // For example, 12 logs the maximum error and -1 logs the
                                        // minimum error.
                                        case "nk_fcdec":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumValue))
                                            {
                                                if (!data.IsDBNull(vf.Key))
                                                {
                                                    decimal fv = data.GetDecimalSafe(vf.Key);
                                                    decimal minValue = new decimal(0);
                                                    if (fv != 0m && data.FieldValueIsLess(vf.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("nbank", data, string.Format("Field 'nbank.nk_fcdec' value '{0}' is less than the allowed minimum value '0' that should be stored in the database field", fv), "nk_acnt|nk_cntr", "Bank Account|Cost Centre", handled);
                                                        handled = false;
                                                    }
                                                }
                                            }
                                            // Minimum and maximum are separate rules, so either
                                            // bound can be checked on its own. The column is read
                                            // again here instead of reusing fv from the minimum
                                            // block.
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue))
                                            {
                                                if (!data.IsDBNull(vf.Key))
                                                {
                                                    decimal fv = data.GetDecimalSafe(vf.Key);
                                                    decimal maxValue = new decimal(9);
                                                    if (fv != 0m && data.FieldValueIsGreater(vf.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("nbank", data, string.Format("Field 'nbank.nk_fcdec' value '{0}' is greater than the allowed maximum value '9' that should be stored in the database field", fv), "nk_acnt|nk_cntr", "Bank Account|Cost Centre", handled);
                                                        handled = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // nk_recbal allows -999999999999 to 9999999999999, and the
                                        // upper bound has one more digit than the lower. So
                                        // 5000000000000 passes while -5000000000000 logs the
                                        // minimum error.
                                        case "nk_recbal":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumValue))
                                            {
                                                if (!data.IsDBNull(vf.Key))
                                                {
                                                    decimal fv = data.GetDecimalSafe(vf.Key);
                                                    // The long overload of the decimal constructor holds
                                                    // these twelve- and thirteen-digit bounds exactly,
                                                    // since they are outside the int range.
                                                    decimal minValue = new decimal(-999999999999);
                                                    if (fv != 0m && data.FieldValueIsLess(vf.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("nbank", data, string.Format("Field 'nbank.nk_recbal' value '{0}' is less than the allowed minimum value '-999999999999' that should be stored in the database field", fv), "nk_acnt|nk_cntr", "Bank Account|Cost Centre", handled);
                                                        handled = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue))
                                            {
                                                if (!data.IsDBNull(vf.Key))
                                                {
                                                    decimal fv = data.GetDecimalSafe(vf.Key);
                                                    decimal maxValue = new decimal(9999999999999);
                                                    if (fv != 0m && data.FieldValueIsGreater(vf.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("nbank", data, string.Format("Field 'nbank.nk_recbal' value '{0}' is greater than the allowed maximum value '9999999999999' that should be stored in the database field", fv), "nk_acnt|nk_cntr", "Bank Account|Cost Centre", handled);
                                                        handled = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // nk_curbal uses the same bounds as nk_recbal and
                                        // nk_reccfwd, so a change to one range usually means
                                        // checking the other two.
                                        case "nk_curbal":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumValue))
                                            {
                                                if (!data.IsDBNull(vf.Key))
                                                {
                                                    decimal fv = data.GetDecimalSafe(vf.Key);
                                                    decimal minValue = new decimal(-999999999999);
                                                    if (fv != 0m && data.FieldValueIsLess(vf.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("nbank", data, string.Format("Field 'nbank.nk_curbal' value '{0}' is less than the allowed minimum value '-999999999999' that should be stored in the database field", fv), "nk_acnt|nk_cntr", "Bank Account|Cost Centre", handled);
                                                        handled = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue))
                                            {
                                                if (!data.IsDBNull(vf.Key))
                                                {
                                                    decimal fv = data.GetDecimalSafe(vf.Key);
                                                    decimal maxValue = new decimal(9999999999999);
                                                    if (fv != 0m && data.FieldValueIsGreater(vf.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("nbank", data, string.Format("Field 'nbank.nk_curbal' value '{0}' is greater than the allowed maximum value '9999999999999' that should be stored in the database field", fv), "nk_acnt|nk_cntr", "Bank Account|Cost Centre", handled);
                                                        handled = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // nk_ovrdrft allows -99999999999 to 999999999999, one
                                        // digit shorter on each side than the balance columns. For
                                        // example, -100000000000 logs the minimum error and
                                        // 1000000000000 logs the maximum error.
                                        case "nk_ovrdrft":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumValue))
                                            {
                                                if (!data.IsDBNull(vf.Key))
                                                {
                                                    decimal fv = data.GetDecimalSafe(vf.Key);
                                                    decimal minValue = new decimal(-99999999999);
                                                    if (fv != 0m && data.FieldValueIsLess(vf.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("nbank", data, string.Format("Field 'nbank.nk_ovrdrft' value '{0}' is less than the allowed minimum value '-99999999999' that should be stored in the database field", fv), "nk_acnt|nk_cntr", "Bank Account|Cost Centre", handled);
                                                        handled = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue))
                                            {
                                                if (!data.IsDBNull(vf.Key))
                                                {
                                                    decimal fv = data.GetDecimalSafe(vf.Key);
                                                    decimal maxValue = new decimal(999999999999);
                                                    if (fv != 0m && data.FieldValueIsGreater(vf.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("nbank", data, string.Format("Field 'nbank.nk_ovrdrft' value '{0}' is greater than the allowed maximum value '999999999999' that should be stored in the database field", fv), "nk_acnt|nk_cntr", "Bank Account|Cost Centre", handled);
                                                        handled = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // nk_lstrecl, nk_lstchq, nk_lstpslp, nk_reclnum and
                                        // nk_recstln all share the range -99999 to 999999. For
                                        // example, 1000000 logs the maximum error and -100000 logs
                                        // the minimum error.
                                        case "nk_lstrecl":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumValue))
                                            {
                                                if (!data.IsDBNull(vf.Key))
                                                {
                                                    decimal fv = data.GetDecimalSafe(vf.Key);
                                                    decimal minValue = new decimal(-99999);
                                                    if (fv != 0m && data.FieldValueIsLess(vf.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("nbank", data, string.Format("Field 'nbank.nk_lstrecl' value '{0}' is less than the allowed minimum value '-99999' that should be stored in the database field", fv), "nk_acnt|nk_cntr", "Bank Account|Cost Centre", handled);
                                                        handled = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue))
                                            {
                                                if (!data.IsDBNull(vf.Key))
                                                {
                                                    decimal fv = data.GetDecimalSafe(vf.Key);
                                                    decimal maxValue = new decimal(999999);
                                                    if (fv != 0m && data.FieldValueIsGreater(vf.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("nbank", data, string.Format("Field 'nbank.nk_lstrecl' value '{0}' is greater than the allowed maximum value '999999' that should be stored in the database field", fv), "nk_acnt|nk_cntr", "Bank Account|Cost Centre", handled);
                                                        handled = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // nk_lststno, nk_recstfr and nk_recstto share the range
                                        // -9999999 to 99999999. For example, 100000000 exceeds the
                                        // maximum and -10000000 falls below the minimum.
                                        case "nk_lststno":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumValue))
                                            {
                                                if (!data.IsDBNull(vf.Key))
                                                {
                                                    decimal fv = data.GetDecimalSafe(vf.Key);
                                                    decimal minValue = new decimal(-9999999);
                                                    if (fv != 0m && data.FieldValueIsLess(vf.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("nbank", data, string.Format("Field 'nbank.nk_lststno' value '{0}' is less than the allowed minimum value '-9999999' that should be stored in the database field", fv), "nk_acnt|nk_cntr", "Bank Account|Cost Centre", handled);
                                                        handled = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue))
                                            {
                                                if (!data.IsDBNull(vf.Key))
                                                {
                                                    decimal fv = data.GetDecimalSafe(vf.Key);
                                                    decimal maxValue = new decimal(99999999);
                                                    if (fv != 0m && data.FieldValueIsGreater(vf.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("nbank", data, string.Format("Field 'nbank.nk_lststno' value '{0}' is greater than the allowed maximum value '99999999' that should be stored in the database field", fv), "nk_acnt|nk_cntr", "Bank Account|Cost Centre", handled);
                                                        handled = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // Same -99999 to 999999 range as nk_lstrecl.
                                        case "nk_lstchq":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumValue))
                                            {
                                                if (!data.IsDBNull(vf.Key))
                                                {
                                                    decimal fv = data.GetDecimalSafe(vf.Key);
                                                    decimal minValue = new decimal(-99999);
                                                    if (fv != 0m && data.FieldValueIsLess(vf.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("nbank", data, string.Format("Field 'nbank.nk_lstchq' value '{0}' is less than the allowed minimum value '-99999' that should be stored in the database field", fv), "nk_acnt|nk_cntr", "Bank Account|Cost Centre", handled);
                                                        handled = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue))
                                            {
                                                if (!data.IsDBNull(vf.Key))
                                                {
                                                    decimal fv = data.GetDecimalSafe(vf.Key);
                                                    decimal maxValue = new decimal(999999);
                                                    if (fv != 0m && data.FieldValueIsGreater(vf.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("nbank", data, string.Format("Field 'nbank.nk_lstchq' value '{0}' is greater than the allowed maximum value '999999' that should be stored in the database field", fv), "nk_acnt|nk_cntr", "Bank Account|Cost Centre", handled);
                                                        handled = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // Same -99999 to 999999 range as nk_lstrecl.
                                        case "nk_lstpslp":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumValue))
                                            {
                                                if (!data.IsDBNull(vf.Key))
                                                {
                                                    decimal fv = data.GetDecimalSafe(vf.Key);
                                                    decimal minValue = new decimal(-99999);
                                                    if (fv != 0m && data.FieldValueIsLess(vf.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("nbank", data, string.Format("Field 'nbank.nk_lstpslp' value '{0}' is less than the allowed minimum value '-99999' that should be stored in the database field", fv), "nk_acnt|nk_cntr", "Bank Account|Cost Centre", handled);
                                                        handled = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue))
                                            {
                                                if (!data.IsDBNull(vf.Key))
                                                {
                                                    decimal fv = data.GetDecimalSafe(vf.Key);
                                                    decimal maxValue = new decimal(999999);
                                                    if (fv != 0m && data.FieldValueIsGreater(vf.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("nbank", data, string.Format("Field 'nbank.nk_lstpslp' value '{0}' is greater than the allowed maximum value '999999' that should be stored in the database field", fv), "nk_acnt|nk_cntr", "Bank Account|Cost Centre", handled);
                                                        handled = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // Same -99999 to 999999 range as nk_lstrecl.
                                        case "nk_reclnum":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumValue))
                                            {
                                                if (!data.IsDBNull(vf.Key))
                                                {
                                                    decimal fv = data.GetDecimalSafe(vf.Key);
                                                    decimal minValue = new decimal(-99999);
                                                    if (fv != 0m && data.FieldValueIsLess(vf.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("nbank", data, string.Format("Field 'nbank.nk_reclnum' value '{0}' is less than the allowed minimum value '-99999' that should be stored in the database field", fv), "nk_acnt|nk_cntr", "Bank Account|Cost Centre", handled);
                                                        handled = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue))
                                            {
                                                if (!data.IsDBNull(vf.Key))
                                                {
                                                    decimal fv = data.GetDecimalSafe(vf.Key);
                                                    decimal maxValue = new decimal(999999);
                                                    if (fv != 0m && data.FieldValueIsGreater(vf.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("nbank", data, string.Format("Field 'nbank.nk_reclnum' value '{0}' is greater than the allowed maximum value '999999' that should be stored in the database field", fv), "nk_acnt|nk_cntr", "Bank Account|Cost Centre", handled);
                                                        handled = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // Same -9999999 to 99999999 range as nk_lststno.
                                        case "nk_recstfr":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumValue))
                                            {
                                                if (!data.IsDBNull(vf.Key))
                                                {
                                                    decimal fv = data.GetDecimalSafe(vf.Key);
                                                    decimal minValue = new decimal(-9999999);
                                                    if (fv != 0m && data.FieldValueIsLess(vf.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("nbank", data, string.Format("Field 'nbank.nk_recstfr' value '{0}' is less than the allowed minimum value '-9999999' that should be stored in the database field", fv), "nk_acnt|nk_cntr", "Bank Account|Cost Centre", handled);
                                                        handled = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue))
                                            {
                                                if (!data.IsDBNull(vf.Key))
                                                {
                                                    decimal fv = data.GetDecimalSafe(vf.Key);
                                                    decimal maxValue = new decimal(99999999);
                                                    if (fv != 0m && data.FieldValueIsGreater(vf.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("nbank", data, string.Format("Field 'nbank.nk_recstfr' value '{0}' is greater than the allowed maximum value '99999999' that should be stored in the database field", fv), "nk_acnt|nk_cntr", "Bank Account|Cost Centre", handled);
                                                        handled = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // Same -9999999 to 99999999 range as nk_lststno.
                                        case "nk_recstto":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumValue))
                                            {
                                                if (!data.IsDBNull(vf.Key))
                                                {
                                                    decimal fv = data.GetDecimalSafe(vf.Key);
                                                    decimal minValue = new decimal(-9999999);
                                                    if (fv != 0m && data.FieldValueIsLess(vf.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("nbank", data, string.Format("Field 'nbank.nk_recstto' value '{0}' is less than the allowed minimum value '-9999999' that should be stored in the database field", fv), "nk_acnt|nk_cntr", "Bank Account|Cost Centre", handled);
                                                        handled = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue))
                                            {
                                                if (!data.IsDBNull(vf.Key))
                                                {
                                                    decimal fv = data.GetDecimalSafe(vf.Key);
                                                    decimal maxValue = new decimal(99999999);
                                                    if (fv != 0m && data.FieldValueIsGreater(vf.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("nbank", data, string.Format("Field 'nbank.nk_recstto' value '{0}' is greater than the allowed maximum value '99999999' that should be stored in the database field", fv), "nk_acnt|nk_cntr", "Bank Account|Cost Centre", handled);
                                                        handled = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // Same -99999 to 999999 range as nk_lstrecl.
                                        case "nk_recstln":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumValue))
                                            {
                                                if (!data.IsDBNull(vf.Key))
                                                {
                                                    decimal fv = data.GetDecimalSafe(vf.Key);
                                                    decimal minValue = new decimal(-99999);
                                                    if (fv != 0m && data.FieldValueIsLess(vf.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("nbank", data, string.Format("Field 'nbank.nk_recstln' value '{0}' is less than the allowed minimum value '-99999' that should be stored in the database field", fv), "nk_acnt|nk_cntr", "Bank Account|Cost Centre", handled);
                                                        handled = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue))
                                            {
                                                if (!data.IsDBNull(vf.Key))
                                                {
                                                    decimal fv = data.GetDecimalSafe(vf.Key);
                                                    decimal maxValue = new decimal(999999);
                                                    if (fv != 0m && data.FieldValueIsGreater(vf.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("nbank", data, string.Format("Field 'nbank.nk_recstln' value '{0}' is greater than the allowed maximum value '999999' that should be stored in the database field", fv), "nk_acnt|nk_cntr", "Bank Account|Cost Centre", handled);
                                                        handled = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // nk_reccfwd shares the balance range -999999999999 to
                                        // 9999999999999 with nk_recbal and nk_curbal.
                                        case "nk_reccfwd":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumValue))
                                            {
                                                if (!data.IsDBNull(vf.Key))
                                                {
                                                    decimal fv = data.GetDecimalSafe(vf.Key);
                                                    decimal minValue = new decimal(-999999999999);
                                                    if (fv != 0m && data.FieldValueIsLess(vf.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("nbank", data, string.Format("Field 'nbank.nk_reccfwd' value '{0}' is less than the allowed minimum value '-999999999999' that should be stored in the database field", fv), "nk_acnt|nk_cntr", "Bank Account|Cost Centre", handled);
                                                        handled = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue))
                                            {
                                                if (!data.IsDBNull(vf.Key))
                                                {
                                                    decimal fv = data.GetDecimalSafe(vf.Key);
                                                    decimal maxValue = new decimal(9999999999999);
                                                    if (fv != 0m && data.FieldValueIsGreater(vf.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("nbank", data, string.Format("Field 'nbank.nk_reccfwd' value '{0}' is greater than the allowed maximum value '9999999999999' that should be stored in the database field", fv), "nk_acnt|nk_cntr", "Bank Account|Cost Centre", handled);
                                                        handled = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // nk_notice allows -99 to 999. For example, 1000 logs the
                                        // maximum error, -100 logs the minimum error, and 0 is
                                        // never compared.
                                        case "nk_notice":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumValue))
                                            {
                                                if (!data.IsDBNull(vf.Key))
                                                {
                                                    decimal fv = data.GetDecimalSafe(vf.Key);
                                                    decimal minValue = new decimal(-99);
                                                    if (fv != 0m && data.FieldValueIsLess(vf.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("nbank", data, string.Format("Field 'nbank.nk_notice' value '{0}' is less than the allowed minimum value '-99' that should be stored in the database field", fv), "nk_acnt|nk_cntr", "Bank Account|Cost Centre", handled);
                                                        handled = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue))
                                            {
                                                if (!data.IsDBNull(vf.Key))
                                                {
                                                    decimal fv = data.GetDecimalSafe(vf.Key);
                                                    decimal maxValue = new decimal(999);
                                                    if (fv != 0m && data.FieldValueIsGreater(vf.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("nbank", data, string.Format("Field 'nbank.nk_notice' value '{0}' is greater than the allowed maximum value '999' that should be stored in the database field", fv), "nk_acnt|nk_cntr", "Bank Account|Cost Centre", handled);
                                                        handled = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // The pattern takes six uppercase letters, then a letter
                                        // or a digit from 2 to 9, then any digit or a letter other
                                        // than O, then optionally three uppercase letters or
                                        // digits, then trailing spaces. For example, 'ABCDEFGH'
                                        // and 'ABCDEFGHXYZ' pass, while 'ABCDEF1A' and lowercase
                                        // 'abcdefgh' get warnings.
                                        case "nk_bic":
                                            if (DoCheckRule(HealthCheckerRuleTypes.Pattern))
                                            {
                                                if (!data.IsDBNull(vf.Key))
                                                {
                                                    string fv = data.GetStringSafe(vf.Key);
                                                    if (!string.IsNullOrEmpty(fv) && !Regex.IsMatch(fv, @"^[A-Z]{6,6}[A-Z2-9][A-NP-Z0-9]([A-Z0-9]{3,3}){0,1} *$"))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("nbank", data, "Field 'nbank.nk_bic' value '" + fv + "' does not match the expected pattern for this field", "nk_acnt|nk_cntr", "Bank Account|Cost Centre", handled);
                                                        handled = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // The pattern takes two uppercase letters, two digits,
                                        // then 1 to 30 letters or digits. Trailing spaces are
                                        // allowed but inner spaces are not. For example,
                                        // 'AB12CDEF' passes, while 'AB12 CDEF' and 'AB12' get
                                        // warnings.
                                        case "nk_iban":
                                            if (DoCheckRule(HealthCheckerRuleTypes.Pattern))
                                            {
                                                if (!data.IsDBNull(vf.Key))
                                                {
                                                    string fv = data.GetStringSafe(vf.Key);
                                                    if (!string.IsNullOrEmpty(fv) && !Regex.IsMatch(fv, @"^[A-Z]{2,2}[0-9]{2,2}[a-zA-Z0-9]{1,30} *$"))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("nbank", data, "Field 'nbank.nk_iban' value '" + fv + "' does not match the expected pattern for this field", "nk_acnt|nk_cntr", "Bank Account|Cost Centre", handled);
                                                        handled = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "nk_email":
                                            if (DoCheckRule(HealthCheckerRuleTypes.Pattern))
                                            {
                                                if (!data.IsDBNull(vf.Key))
                                                {
                                                    string fv = data.GetStringSafe(vf.Key);
                                                    if (!string.IsNullOrEmpty(fv) && !Regex.IsMatch(fv, @"^(?=.{6,60}$)([A-Za-z0-9!#$%&\'*+/=?^_`{|}~-])([A-Za-z0-9.!#$%&\'*+/=?^_`{|}~-])*[@]([A-Za-z0-9.\-])([A-Za-z0-9.\-])*[.][A-Za-z.]{2,6}\s*$"))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("nbank", data, "Field 'nbank.nk_email' value '" + fv + "' does not match the expected pattern for this field", "nk_acnt|nk_cntr", "Bank Account|Cost Centre", handled);
                                                        handled = false;
                                                    }
                                                }
                                            }
                                            break;
                                        default: break;
                                    }
                                }
                            }

                        }
                        // Closing here releases the reader before the duplicate and orphan stages
                        // open their own readers on the same database.
                        data.Close();
                        data = null;
                    }
                    // Logged even when the reader was null, so it always pairs with the start time
                    // logged before the query.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.nbank,Summary,Invalid values");
                }

                #region Duplicates

                // Duplicates are found by SQL grouping rather than in memory, so they run as
                // separate queries after the scan. Only the Duplicates rule gates this stage.
                if (DoCheckRule(HealthCheckerRuleTypes.Duplicates))
                {
                    //	Check for duplicates
                    HealthCheckerFeedback.LogStartTime("DHC.Table.nbank,Summary,Duplicates");

                    //	Check for duplicates based on index
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && fields.Contains("nk_acnt") && fields.Contains("nk_cntr"))
                    {
                        // Runs only when both key columns exist. Each returned row is one key pair
                        // that occurs more than once, so three rows sharing nk_acnt 'A' and
                        // nk_cntr 'B' produce a single report.
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                        SqlDataReader data = Database.GetDataReader("SELECT [nk_acnt],[nk_cntr], count(*) FROM [nbank] GROUP BY [nk_acnt],[nk_cntr] HAVING count(*) > 1", "nbank", "");

                        if (data != null)
                        {
                            int recCount = 0;
                            // Cancellation is tested only before the query runs. Once rows are
                            // being read, this loop goes to the end of the result.
                            while (data.Read())
                            {
                                // The last argument is true for the first group and again after
                                // each reset of recCount. Rows 0 and 100000 pass true, and rows 1
                                // to 99999 pass false.
                                HealthCheckerFeedback.LogTableError("nbank", data, "Duplicate values '" + data.GetExpression("nk_acnt|nk_cntr") + "' found in 'nk_acnt|nk_cntr'. This should be unique.", "nk_acnt|nk_cntr", "Bank Account|Cost Centre", (recCount == 0));
                                recCount++;
                                if (recCount == 100000)
                                    recCount = 0;
                            }
                            // Closed before the id duplicate query opens another reader.
                            data.Close();
                            data = null;
                        }
                    }

                    //	Check for duplicates based on index
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && fields.Contains("id"))
                    {
                        // The id duplicate check is skipped during pre-migration checks, as the id
                        // empty test also ignores zero ids in that mode. Reports here are labelled
                        // by id instead of by the bank key.
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                        SqlDataReader data = Database.GetDataReader("SELECT [id], count(*) FROM [nbank] GROUP BY [id] HAVING count(*) > 1", "nbank", "");

                        if (data != null)
                        {
                            int recCount = 0;
                            while (data.Read())
                            {
                                // Same first-row flag pattern as the key duplicates above: true
                                // for the first row and after every 100000 rows.
                                HealthCheckerFeedback.LogTableError("nbank", data, "Duplicate values '" + data.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", (recCount == 0));
                                recCount++;
                                if (recCount == 100000)
                                    recCount = 0;
                            }
                            data.Close();
                            data = null;
                        }
                    }

                    // Ends the Duplicates timing key; it is reached even when both duplicate
                    // queries were skipped.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.nbank,Summary,Duplicates");
                }

                #endregion Duplicates

                // Orphan checks look for child rows whose foreign key matches no parent row, using
                // a LEFT OUTER JOIN with a NULL test on the parent side. Only the OrphanedRows
                // rule gates this stage.
                if (DoCheckRule(HealthCheckerRuleTypes.OrphanedRows))
                {
                    #region Orphans parent nacnt

                    // Both nbank key columns must exist before the parent table's columns are
                    // read.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && fields.Contains("nk_acnt") && fields.Contains("nk_cntr"))
                    {
                        HealthCheckerFeedback.LogStartTime("DHC.Table.nbank,nacnt,Orphans");
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");

                        // When the parent lacks either join column, the query is not run, but the
                        // start and end times are still logged.
                        string[] referenceTableFields = Database.GetAllFieldNames("nacnt", "nbank");
                        if (referenceTableFields.Contains("na_acnt") && referenceTableFields.Contains("na_cntr"))
                        {
                            // A child row is reported when no nacnt row matches both nk_acnt and
                            // nk_cntr, unless both key parts are empty strings. For example, a row
                            // with nk_acnt 'X' and no matching parent is reported, while a row
                            // with both parts '' is not.
                            SqlDataReader data = Database.GetDataReader("SELECT child.* FROM [nbank] child LEFT OUTER JOIN [nacnt] parent on child.[nk_acnt] = parent.[na_acnt] and child.[nk_cntr] = parent.[na_cntr] where parent.[na_acnt] is null and (child.[nk_acnt] <> '' or child.[nk_cntr] <> '') ", "nbank", "");

                            if (data != null)
                            {
                                int recCount = 0;
                                while (data.Read())
                                {
                                    // ToKeyDisplayText formats each key part for the message, and
                                    // the two parts are joined with a pipe to mirror the
                                    // nk_acnt|nk_cntr key name.
                                    HealthCheckerFeedback.LogTableError("nbank", data, "Referential integrity issue. No matching record can be found in 'nacnt' for foreign key '" + data["nk_acnt"].ToKeyDisplayText() + "|" + data["nk_cntr"].ToKeyDisplayText() + "'", "nk_acnt|nk_cntr", "Bank Account|Cost Centre", (recCount == 0));
                                    recCount++;
                                    if (recCount == 100000)
                                        recCount = 0;
                                }
                                data.Close();
                                data = null;
                            }
                        }
                        HealthCheckerFeedback.LogEndTime("DHC.Table.nbank,nacnt,Orphans");
                    }

                    #endregion Orphans parent nacnt

                    #region Orphans parent zxchg

                    // Checks the currency link to zxchg. It runs only when nbank has nk_fcurr and
                    // zxchg has xc_curr, and a blank nk_fcurr is never reported.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && fields.Contains("nk_fcurr"))
                    {
                        HealthCheckerFeedback.LogStartTime("DHC.Table.nbank,zxchg,Orphans");
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");

                        string[] referenceTableFields = Database.GetAllFieldNames("zxchg", "nbank");
                        if (referenceTableFields.Contains("xc_curr"))
                        {
                            SqlDataReader data = Database.GetDataReader("SELECT child.* FROM [nbank] child LEFT OUTER JOIN [zxchg] parent on child.[nk_fcurr] = parent.[xc_curr] where parent.[xc_curr] is null and (child.[nk_fcurr] <> '') ", "nbank", "");

                            if (data != null)
                            {
                                int recCount = 0;
                                while (data.Read())
                                {
                                    // Reported against the bank key nk_acnt|nk_cntr although the
                                    // failing column is nk_fcurr, so the row can be found by its
                                    // account.
                                    HealthCheckerFeedback.LogTableError("nbank", data, "Referential integrity issue. No matching record can be found in 'zxchg' for foreign key '" + data["nk_fcurr"].ToKeyDisplayText() + "'", "nk_acnt|nk_cntr", "Bank Account|Cost Centre", (recCount == 0));
                                    recCount++;
                                    if (recCount == 100000)
                                        recCount = 0;
                                }
                                data.Close();
                                data = null;
                            }
                        }
                        HealthCheckerFeedback.LogEndTime("DHC.Table.nbank,zxchg,Orphans");
                    }

                    #endregion Orphans parent zxchg

                    HealthCheckerFeedback.LogEndTime("DHC.Table.nbank,Orphans");
                }
            }

            // Closes the phase opened at the top. It runs on every call, including when nbank does
            // not exist.
            HealthCheckerFeedback.LogPhaseEnd();
        }
        #endregion
    }
}
