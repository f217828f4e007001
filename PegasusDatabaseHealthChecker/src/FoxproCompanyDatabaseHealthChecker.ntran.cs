/*
 * Validates the ntran table of a FoxPro company database and reports each problem it finds through
 * HealthCheckerFeedback as a table error or warning. After confirming the table exists, it reads
 * the table's field names once and builds three lists of columns to inspect. Two of those lists
 * also depend on a rule type being switched on. A single pass over all rows, with a record-number
 * column placed first, then probes whether values can be read, flags very old dates, blank
 * required values, unknown codes and out-of-range numbers. Separate queries then look for
 * duplicate ids and for rows whose account, job or project keys have no parent row in nacnt, njob
 * or nproj, each section bracketed by timing calls and cancellation tests.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Linq;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    internal partial class FoxproCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        /// <summary>
        /// Runs the ntran checks in a fixed order: the row-by-row value pass, then duplicate ids,
        /// then the three orphan lookups. It returns nothing and reports only through
        /// HealthCheckerFeedback calls. When ntran does not exist, the phase start and end are the
        /// only things logged.
        /// </summary>
        private void ValidateTable_ntran()
        {
            // Opens the phase that LogPhaseEnd closes at the bottom. The close sits outside the
            // table-exists block, so an early return added anywhere in between would leave the
            // phase open.
            HealthCheckerFeedback.LogPhaseStart("Table ntran", "ntran", "Transactions");

            // Everything below, including the duplicate and orphan sections, sits inside this
            // test, so a missing ntran table produces no per-row, duplicate or orphan messages at
            // all.
            if (Database.DoesTableExist("ntran"))
            {
                // This array is the only schema source the method uses. Every list below and every
                // later key test asks it whether a column exists, so checks for columns absent
                // from this copy of the table are skipped rather than failing when read. Its
                // element order also supplies the reader ordinals used for typed reads.
                string[] oFields = Database.GetAllFieldNames("ntran");

                // oIntFields holds columns whose raw value is read once per row only to see
                // whether the provider can convert it. A column enters only when the
                // BlankTextFields rule is on and the column exists. With that rule off, the probe
                // loop has nothing to do and no field can ever reach oErrorFields.
                List<string> oIntFields = new List<string>();
                // The same two conditions are repeated for each of the 13 candidate columns.
                // Adding a new numeric column to the probe means adding a line here and, if it
                // needs range checks, a matching case in the switch below.
                if (DoCheckRule(HealthCheckerRuleTypes.BlankTextFields) && oFields.Contains("id")) oIntFields.Add("id");
                if (DoCheckRule(HealthCheckerRuleTypes.BlankTextFields) && oFields.Contains("nt_jrnl")) oIntFields.Add("nt_jrnl");
                if (DoCheckRule(HealthCheckerRuleTypes.BlankTextFields) && oFields.Contains("nt_value")) oIntFields.Add("nt_value");
                if (DoCheckRule(HealthCheckerRuleTypes.BlankTextFields) && oFields.Contains("nt_year")) oIntFields.Add("nt_year");
                if (DoCheckRule(HealthCheckerRuleTypes.BlankTextFields) && oFields.Contains("nt_period")) oIntFields.Add("nt_period");
                if (DoCheckRule(HealthCheckerRuleTypes.BlankTextFields) && oFields.Contains("nt_fvalue")) oIntFields.Add("nt_fvalue");
                if (DoCheckRule(HealthCheckerRuleTypes.BlankTextFields) && oFields.Contains("nt_fcrate")) oIntFields.Add("nt_fcrate");
                if (DoCheckRule(HealthCheckerRuleTypes.BlankTextFields) && oFields.Contains("nt_fcdec")) oIntFields.Add("nt_fcdec");
                if (DoCheckRule(HealthCheckerRuleTypes.BlankTextFields) && oFields.Contains("nt_pstgrp")) oIntFields.Add("nt_pstgrp");
                if (DoCheckRule(HealthCheckerRuleTypes.BlankTextFields) && oFields.Contains("nt_srcnlid")) oIntFields.Add("nt_srcnlid");
                if (DoCheckRule(HealthCheckerRuleTypes.BlankTextFields) && oFields.Contains("nt_perpost")) oIntFields.Add("nt_perpost");
                if (DoCheckRule(HealthCheckerRuleTypes.BlankTextFields) && oFields.Contains("nt_rectify")) oIntFields.Add("nt_rectify");
                if (DoCheckRule(HealthCheckerRuleTypes.BlankTextFields) && oFields.Contains("nt_recjrnl")) oIntFields.Add("nt_recjrnl");

                // Each date entry pairs a reader ordinal with the column name. The ordinal is the
                // column's position in oFields plus one, because the row query below selects recno
                // ahead of all table columns and shifts every table column one place to the right.
                // For example, if datecreated is third in oFields (index 2), it is read at ordinal
                // 3. Entries are added only while BlankDateFields is on.
                var oDateFields = new List<KeyValuePair<int, string>>();
                if (DoCheckRule(HealthCheckerRuleTypes.BlankDateFields) && oFields.Contains("datecreated")) oDateFields.Add(new KeyValuePair<int, string>(oFields.GetArrayIndex("datecreated") + 1, "datecreated"));
                if (DoCheckRule(HealthCheckerRuleTypes.BlankDateFields) && oFields.Contains("datemodified")) oDateFields.Add(new KeyValuePair<int, string>(oFields.GetArrayIndex("datemodified") + 1, "datemodified"));
                if (DoCheckRule(HealthCheckerRuleTypes.BlankDateFields) && oFields.Contains("nt_entr")) oDateFields.Add(new KeyValuePair<int, string>(oFields.GetArrayIndex("nt_entr") + 1, "nt_entr"));

                // oTestFields lists every column that gets a per-row rule in the switch below.
                // Unlike the two lists above, it is not gated by any rule, because each switch
                // case tests its own rule types. The same +1 ordinal shift applies. The order of
                // entries here sets the order of messages logged for one row.
                var oTestFields = new List<KeyValuePair<int, string>>();
                if (oFields.Contains("id")) oTestFields.Add(new KeyValuePair<int, string>(oFields.GetArrayIndex("id") + 1, "id"));
                if (oFields.Contains("datecreated")) oTestFields.Add(new KeyValuePair<int, string>(oFields.GetArrayIndex("datecreated") + 1, "datecreated"));
                if (oFields.Contains("datemodified")) oTestFields.Add(new KeyValuePair<int, string>(oFields.GetArrayIndex("datemodified") + 1, "datemodified"));
                // state is listed for its own blank check. Its value is also read separately by
                // name to set bUnpostedRecord, whether or not this entry exists.
                if (oFields.Contains("state")) oTestFields.Add(new KeyValuePair<int, string>(oFields.GetArrayIndex("state") + 1, "state"));
                if (oFields.Contains("nt_acnt")) oTestFields.Add(new KeyValuePair<int, string>(oFields.GetArrayIndex("nt_acnt") + 1, "nt_acnt"));
                if (oFields.Contains("nt_type")) oTestFields.Add(new KeyValuePair<int, string>(oFields.GetArrayIndex("nt_type") + 1, "nt_type"));
                if (oFields.Contains("nt_subt")) oTestFields.Add(new KeyValuePair<int, string>(oFields.GetArrayIndex("nt_subt") + 1, "nt_subt"));
                if (oFields.Contains("nt_jrnl")) oTestFields.Add(new KeyValuePair<int, string>(oFields.GetArrayIndex("nt_jrnl") + 1, "nt_jrnl"));
                if (oFields.Contains("nt_trtype")) oTestFields.Add(new KeyValuePair<int, string>(oFields.GetArrayIndex("nt_trtype") + 1, "nt_trtype"));
                if (oFields.Contains("nt_value")) oTestFields.Add(new KeyValuePair<int, string>(oFields.GetArrayIndex("nt_value") + 1, "nt_value"));
                if (oFields.Contains("nt_year")) oTestFields.Add(new KeyValuePair<int, string>(oFields.GetArrayIndex("nt_year") + 1, "nt_year"));
                if (oFields.Contains("nt_period")) oTestFields.Add(new KeyValuePair<int, string>(oFields.GetArrayIndex("nt_period") + 1, "nt_period"));
                if (oFields.Contains("nt_fvalue")) oTestFields.Add(new KeyValuePair<int, string>(oFields.GetArrayIndex("nt_fvalue") + 1, "nt_fvalue"));
                if (oFields.Contains("nt_fcrate")) oTestFields.Add(new KeyValuePair<int, string>(oFields.GetArrayIndex("nt_fcrate") + 1, "nt_fcrate"));
                if (oFields.Contains("nt_fcdec")) oTestFields.Add(new KeyValuePair<int, string>(oFields.GetArrayIndex("nt_fcdec") + 1, "nt_fcdec"));
                if (oFields.Contains("nt_pstgrp")) oTestFields.Add(new KeyValuePair<int, string>(oFields.GetArrayIndex("nt_pstgrp") + 1, "nt_pstgrp"));
                if (oFields.Contains("nt_srcnlid")) oTestFields.Add(new KeyValuePair<int, string>(oFields.GetArrayIndex("nt_srcnlid") + 1, "nt_srcnlid"));
                if (oFields.Contains("nt_perpost")) oTestFields.Add(new KeyValuePair<int, string>(oFields.GetArrayIndex("nt_perpost") + 1, "nt_perpost"));
                if (oFields.Contains("nt_rectify")) oTestFields.Add(new KeyValuePair<int, string>(oFields.GetArrayIndex("nt_rectify") + 1, "nt_rectify"));
                if (oFields.Contains("nt_recjrnl")) oTestFields.Add(new KeyValuePair<int, string>(oFields.GetArrayIndex("nt_recjrnl") + 1, "nt_recjrnl"));

                // The full-table read runs only when at least one list has work. With all three
                // lists empty the read is skipped, but the duplicate and orphan sections below
                // still run.
                if (oIntFields.Count > 0 || oDateFields.Count > 0 || oTestFields.Count > 0)
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    // This start-time key is matched by the LogEndTime call after the reader
                    // block, which runs even when no reader could be opened.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.ntran,Summary,Invalid values");
                    // RecNo() returns each row's record number as column 0, which is why the
                    // ordinals above are shifted by one. The current reader row is handed to every
                    // logging call below. If GetDataReader returns null, the whole pass is skipped
                    // without a message of its own.
                    OleDbDataReader oReader = Database.GetDataReader("SELECT RecNo() as recno, * FROM ntran", "ntran");
                    if (oReader != null)
                    {
                        // iCount counts probed field reads, not rows, and drives the progress
                        // messages. bErrorPass is true until the first probe or switch-check issue
                        // sets it false. The date checks always pass true and leave it unchanged.
                        int iCount = 0;
                        bool bErrorPass = true;
                        int iBatchCount = 0;
                        // sTestField only receives the probe results. It is never examined
                        // afterwards, because the read exists only to find out whether it throws.
                        string sTestField = string.Empty;

                        // Cancellation is tested before each Read, so a cancel stops the pass at a
                        // row boundary and control still reaches Close. Each iteration handles
                        // exactly one row.
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && oReader.Read())
                        {
                            // oErrorFields is rebuilt for every row. It collects only fields whose
                            // probe threw InvalidOperationException, and the switch skips those
                            // fields for this row so it does not check a value already known to
                            // fail conversion.
                            var oErrorFields = new List<string>();
                            foreach (string sField in oIntFields)
                            {
                                try
                                {
                                    // Reading by name and calling ToString makes the provider
                                    // convert the stored value. The string is discarded, so what
                                    // matters is whether this line throws.
                                    sTestField = oReader[sField].ToString();
                                }
                                catch (InvalidOperationException ex)
                                {
                                    // Matching is by message prefix. A decimal conversion failure
                                    // reported with exactly this wording gets an explanation
                                    // pointing at an oversized value, while any other
                                    // InvalidOperationException has its own message appended. Both
                                    // branches mark the field as failed for this row.
                                    if (ex.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("ntran", oReader, "Cannot read value from 'ntran." + sField + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Unique ID", bErrorPass);
                                    else HealthCheckerFeedback.LogTableError("ntran", oReader, "Cannot read value from 'ntran." + sField + "'. Reason: " + ex.Message + ".", "id", "Unique ID", bErrorPass);
                                    // Adding the name here is what keeps the switch from checking
                                    // this field on this row. A field that fails on one row is
                                    // still probed and checked normally on the next.
                                    oErrorFields.Add(sField);
                                    bErrorPass = false;
                                }
                                catch (Exception ex)
                                {
                                    // Exceptions other than InvalidOperationException are logged,
                                    // but the field is not added to oErrorFields, so its switch
                                    // case still runs for this row.
                                    HealthCheckerFeedback.LogTableError("ntran", oReader, "Cannot read value from 'ntran." + sField + "'. Reason: " + ex.Message + ".", "id", "Unique ID", bErrorPass);
                                    bErrorPass = false;
                                }

                                // The counter advances once per probed field, so progress is
                                // reported per 100000 field reads rather than per 100000 rows.
                                // With all 13 probe columns present, 100000 / 13 ≈ 7692.3, so the
                                // first batch message is logged during row 7693.
                                iCount++;
                                if (iCount == 100000)
                                {
                                    // iBatchCount is never reset, so batch numbers keep rising
                                    // across the whole pass. Resetting iCount to 0 keeps the
                                    // equality test firing once per 100000 reads.
                                    iBatchCount++;
                                    HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", iBatchCount));
                                    iCount = 0;
                                }
                            }

                            // A non-null date earlier than 1899 is reported: years before 1753 as
                            // an error and years 1753 to 1898 as a warning. For example,
                            // 15/06/1700 is an error, 01/01/1850 a warning, and 31/12/1899 passes.
                            // Nothing around these reads catches exceptions, so a column at this
                            // ordinal that GetDateTime cannot return as a date would end the
                            // method.
                            foreach (KeyValuePair<int, string> oField in oDateFields)
                            {
                                if (!oReader.IsDBNull(oField.Key) && oReader.GetDateTime(oField.Key).Year < 1899)
                                {
                                    DateTime oDate = oReader.GetDateTime(oField.Key);
                                    // The year is read a second time from a fresh GetDateTime
                                    // call. The test above only decided that some report is due,
                                    // and this test picks between error and warning.
                                    if (oDate.Year < 1753)
                                        HealthCheckerFeedback.LogTableError("ntran", oReader, "Invalid date '" + oDate.ToString("dd/MM/yyyy") + "' in field '" + oField.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else HealthCheckerFeedback.LogTableWarning("ntran", oReader, "Suspect date '" + oDate.ToString("dd/MM/yyyy") + "' in field '" + oField.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                }
                            }

                            // True only when a state column exists and its text is exactly "2".
                            // For such rows the blank-value checks below log warnings instead of
                            // errors, while range and code checks are unaffected. It is computed
                            // once per row, before the switch, so every case sees the same value.
                            bool bUnpostedRecord = oFields.Contains("state") && oReader["state"].ToString() == "2";

                            // For each listed column, only the rule types for which DoCheckRule
                            // returns true are applied. A field that failed the probe on this row
                            // is skipped entirely. Columns that are never probed, such as the
                            // dates, state and the text codes, can never be skipped this way.
                            foreach (KeyValuePair<int, string> oField in oTestFields)
                            {
                                if (!oErrorFields.Contains(oField.Value))
                                {
                                    // Each case name must match the column name stored in
                                    // oTestFields exactly. A column added to that list without a
                                    // case here is silently ignored.
                                    switch (oField.Value)
                                    {
                                        case "id":
                                            if (DoCheckRule(HealthCheckerRuleTypes.BlankRecords))
                                            {
                                                // && binds tighter than ||, so this reads as
                                                // IsDBNull || (value is 0 && not pre-migration). A
                                                // null id is always reported, while an id of 0 is
                                                // reported only outside a pre-migration check. For
                                                // example, in a pre-migration run an id of 0 passes
                                                // but a null id still logs.
                                                if (oReader.IsDBNull(oField.Key) || oReader.GetDecimalSafe(oField.Key) == 0 && IsPreMigrationHealthCheck == false)
                                                {
                                                    // This pattern is shared by all blank checks: rows
                                                    // flagged by bUnpostedRecord get a warning, all
                                                    // others an error, and either way bErrorPass turns
                                                    // false.
                                                    if (bUnpostedRecord) HealthCheckerFeedback.LogTableWarning("ntran", oReader, "Field 'ntran.id' value is empty but should have a value", "id", "Unique ID", bErrorPass);
                                                    else HealthCheckerFeedback.LogTableError("ntran", oReader, "Field 'ntran.id' value is empty but should have a value", "id", "Unique ID", bErrorPass);
                                                    bErrorPass = false;
                                                }
                                            }
                                            break;
                                        case "datecreated":
                                            if (DoCheckRule(HealthCheckerRuleTypes.BlankRecords))
                                            {
                                                // A date counts as blank when it is null or equal to
                                                // VariantBlankDate. Any other date passes here,
                                                // however old, because age is handled by the date
                                                // rule above. That rule runs only under
                                                // BlankDateFields, while this one runs under
                                                // BlankRecords.
                                                if (oReader.IsDBNull(oField.Key) || oReader.GetDateTime(oField.Key) == VariantBlankDate)
                                                {
                                                    if (bUnpostedRecord) HealthCheckerFeedback.LogTableWarning("ntran", oReader, "Field 'ntran.datecreated' value is empty but should have a value", "id", "Unique ID", bErrorPass);
                                                    else HealthCheckerFeedback.LogTableError("ntran", oReader, "Field 'ntran.datecreated' value is empty but should have a value", "id", "Unique ID", bErrorPass);
                                                    bErrorPass = false;
                                                }
                                            }
                                            break;
                                        case "datemodified":
                                            if (DoCheckRule(HealthCheckerRuleTypes.BlankRecords))
                                            {
                                                // datemodified follows the same blank test as
                                                // datecreated, with its own message text.
                                                if (oReader.IsDBNull(oField.Key) || oReader.GetDateTime(oField.Key) == VariantBlankDate)
                                                {
                                                    if (bUnpostedRecord) HealthCheckerFeedback.LogTableWarning("ntran", oReader, "Field 'ntran.datemodified' value is empty but should have a value", "id", "Unique ID", bErrorPass);
                                                    else HealthCheckerFeedback.LogTableError("ntran", oReader, "Field 'ntran.datemodified' value is empty but should have a value", "id", "Unique ID", bErrorPass);
                                                    bErrorPass = false;
                                                }
                                            }
                                            break;
                                        case "state":
                                            if (DoCheckRule(HealthCheckerRuleTypes.BlankRecords))
                                            {
                                                // state is read through GetInt16Safe, and a value of
                                                // 0 counts as blank alongside null. The value "2"
                                                // that marks bUnpostedRecord is non-zero, so those
                                                // rows pass this check.
                                                if (oReader.IsDBNull(oField.Key) || oReader.GetInt16Safe(oField.Key) == 0)
                                                {
                                                    if (bUnpostedRecord) HealthCheckerFeedback.LogTableWarning("ntran", oReader, "Field 'ntran.state' value is empty but should have a value", "id", "Unique ID", bErrorPass);
                                                    else HealthCheckerFeedback.LogTableError("ntran", oReader, "Field 'ntran.state' value is empty but should have a value", "id", "Unique ID", bErrorPass);
                                                    bErrorPass = false;
                                                }
                                            }
                                            break;
                                        case "nt_acnt":
                                            if (DoCheckRule(HealthCheckerRuleTypes.BlankRecords))
                                            {
                                                // Text columns count as blank when they are null or
                                                // when GetStringSafe yields an empty string.
                                                // nt_type, nt_subt and nt_trtype use the same test
                                                // below.
                                                if (oReader.IsDBNull(oField.Key) || oReader.GetStringSafe(oField.Key) == "")
                                                {
                                                    if (bUnpostedRecord) HealthCheckerFeedback.LogTableWarning("ntran", oReader, "Field 'ntran.nt_acnt' value is empty but should have a value", "id", "Unique ID", bErrorPass);
                                                    else HealthCheckerFeedback.LogTableError("ntran", oReader, "Field 'ntran.nt_acnt' value is empty but should have a value", "id", "Unique ID", bErrorPass);
                                                    bErrorPass = false;
                                                }
                                            }
                                            break;
                                        case "nt_type":
                                            if (DoCheckRule(HealthCheckerRuleTypes.BlankRecords))
                                            {
                                                if (oReader.IsDBNull(oField.Key) || oReader.GetStringSafe(oField.Key) == "")
                                                {
                                                    if (bUnpostedRecord) HealthCheckerFeedback.LogTableWarning("ntran", oReader, "Field 'ntran.nt_type' value is empty but should have a value", "id", "Unique ID", bErrorPass);
                                                    else HealthCheckerFeedback.LogTableError("ntran", oReader, "Field 'ntran.nt_type' value is empty but should have a value", "id", "Unique ID", bErrorPass);
                                                    bErrorPass = false;
                                                }
                                            }
                                            break;
                                        case "nt_subt":
                                            if (DoCheckRule(HealthCheckerRuleTypes.BlankRecords))
                                            {
                                                if (oReader.IsDBNull(oField.Key) || oReader.GetStringSafe(oField.Key) == "")
                                                {
                                                    if (bUnpostedRecord) HealthCheckerFeedback.LogTableWarning("ntran", oReader, "Field 'ntran.nt_subt' value is empty but should have a value", "id", "Unique ID", bErrorPass);
                                                    else HealthCheckerFeedback.LogTableError("ntran", oReader, "Field 'ntran.nt_subt' value is empty but should have a value", "id", "Unique ID", bErrorPass);
                                                    bErrorPass = false;
                                                }
                                            }
                                            break;
                                        case "nt_jrnl":
                                            // Range checks share one shape. Nulls are skipped, and
                                            // a value of exactly 0 is exempt, so 0 never triggers
                                            // a minimum or maximum even when it lies outside the
                                            // range. FieldValueIsLess and FieldValueIsGreater make
                                            // the comparison, and dValue only feeds the zero test
                                            // and the message. For example, an nt_jrnl of
                                            // -10000000 lies below -9999999 and is logged as an
                                            // error.
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinIntValueSet))
                                            {
                                                if (!oReader.IsDBNull(oField.Key))
                                                {
                                                    decimal dValue = oReader.GetDecimalSafe(oField.Key);
                                                    decimal dMinVal = -9999999;
                                                    if (dValue != 0 && oReader.FieldValueIsLess(oField.Key, dMinVal))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("ntran", oReader, string.Format("Field 'ntran.nt_jrnl' value '{0}' is less than the allowed minimum value '-9999999' that should be stored in the database field", dValue), "id", "Unique ID", bErrorPass);
                                                        bErrorPass = false;
                                                    }
                                                }
                                            }

                                            // Minimum and maximum are separate rule types, so
                                            // either bound can be enforced alone. Each block
                                            // re-reads the value independently rather than sharing
                                            // dValue with the block above.
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaxIntValueSet))
                                            {
                                                if (!oReader.IsDBNull(oField.Key))
                                                {
                                                    decimal dValue = oReader.GetDecimalSafe(oField.Key);
                                                    decimal dMaxVal = 99999999;
                                                    if (dValue != 0 && oReader.FieldValueIsGreater(oField.Key, dMaxVal))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("ntran", oReader, string.Format("Field 'ntran.nt_jrnl' value '{0}' is greater than the allowed maximum value '99999999' that should be stored in the database field", dValue), "id", "Unique ID", bErrorPass);
                                                        bErrorPass = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "nt_trtype":
                                            // Codes are compared with ordinal string inequality,
                                            // so a lower-case "a" or a padded " A" counts as
                                            // unrecognized unless GetStringSafe changes the text.
                                            // An empty string is also not in the list. With both
                                            // rules on, a blank nt_trtype therefore gets the
                                            // unrecognized-code warning followed by the
                                            // blank-value message.
                                            if (DoCheckRule(HealthCheckerRuleTypes.UncommonData))
                                            {
                                                if (!oReader.IsDBNull(oField.Key))
                                                {
                                                    string sValue = oReader.GetStringSafe(oField.Key);
                                                    if (sValue != "A" && sValue != "B" && sValue != "C" && sValue != "F" && sValue != "J" && sValue != "P" && sValue != "S" && sValue != "W")
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("ntran", oReader, "Unrecognized code '" + sValue.ToKeyDisplayText() + "' in field 'ntran." + oField.Value + "'. Recognized codes are 'A, B, C, F, J, P, S, W'", "id", "Unique ID", bErrorPass);
                                                        bErrorPass = false;
                                                    }
                                                }
                                            }

                                            // The blank check for nt_trtype runs after the code
                                            // check and independently of it, so one row can log
                                            // two messages for this field.
                                            if (DoCheckRule(HealthCheckerRuleTypes.BlankRecords))
                                            {
                                                if (oReader.IsDBNull(oField.Key) || oReader.GetStringSafe(oField.Key) == "")
                                                {
                                                    if (bUnpostedRecord) HealthCheckerFeedback.LogTableWarning("ntran", oReader, "Field 'ntran.nt_trtype' value is empty but should have a value", "id", "Unique ID", bErrorPass);
                                                    else HealthCheckerFeedback.LogTableError("ntran", oReader, "Field 'ntran.nt_trtype' value is empty but should have a value", "id", "Unique ID", bErrorPass);
                                                    bErrorPass = false;
                                                }
                                            }
                                            break;
                                        case "nt_value":
                                            // nt_value's bounds are logged as warnings about
                                            // expected limits rather than errors about allowed
                                            // limits, and the same holds for nt_fcrate. They
                                            // therefore never raise an error, even when a value is
                                            // far outside the range.
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinIntValueSet))
                                            {
                                                if (!oReader.IsDBNull(oField.Key))
                                                {
                                                    decimal dValue = oReader.GetDecimalSafe(oField.Key);
                                                    decimal dMinVal = -9999999999999;
                                                    if (dValue != 0 && oReader.FieldValueIsLess(oField.Key, dMinVal))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("ntran", oReader, string.Format("Field 'ntran.nt_value' value '{0}' is less than the expected minimum value '-9999999999999' for this field", dValue), "id", "Unique ID", bErrorPass);
                                                        bErrorPass = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(HealthCheckerRuleTypes.MaxIntValueSet))
                                            {
                                                if (!oReader.IsDBNull(oField.Key))
                                                {
                                                    decimal dValue = oReader.GetDecimalSafe(oField.Key);
                                                    decimal dMaxVal = 99999999999999;
                                                    if (dValue != 0 && oReader.FieldValueIsGreater(oField.Key, dMaxVal))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("ntran", oReader, string.Format("Field 'ntran.nt_value' value '{0}' is greater than the expected maximum value '99999999999999' for this field", dValue), "id", "Unique ID", bErrorPass);
                                                        bErrorPass = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "nt_year":
                                            // nt_year must lie between -999 and 9999 when
                                            // non-zero. The zero exemption lets a year of 0 pass
                                            // both bounds, but the blank check at the end of this
                                            // case still reports it as empty.
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinIntValueSet))
                                            {
                                                if (!oReader.IsDBNull(oField.Key))
                                                {
                                                    decimal dValue = oReader.GetDecimalSafe(oField.Key);
                                                    decimal dMinVal = -999;
                                                    if (dValue != 0 && oReader.FieldValueIsLess(oField.Key, dMinVal))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("ntran", oReader, string.Format("Field 'ntran.nt_year' value '{0}' is less than the allowed minimum value '-999' that should be stored in the database field", dValue), "id", "Unique ID", bErrorPass);
                                                        bErrorPass = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(HealthCheckerRuleTypes.MaxIntValueSet))
                                            {
                                                if (!oReader.IsDBNull(oField.Key))
                                                {
                                                    decimal dValue = oReader.GetDecimalSafe(oField.Key);
                                                    decimal dMaxVal = 9999;
                                                    if (dValue != 0 && oReader.FieldValueIsGreater(oField.Key, dMaxVal))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("ntran", oReader, string.Format("Field 'ntran.nt_year' value '{0}' is greater than the allowed maximum value '9999' that should be stored in the database field", dValue), "id", "Unique ID", bErrorPass);
                                                        bErrorPass = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(HealthCheckerRuleTypes.BlankRecords))
                                            {
                                                // nt_year counts as blank when it is null or 0. The
                                                // same test is used for nt_period.
                                                if (oReader.IsDBNull(oField.Key) || oReader.GetDecimalSafe(oField.Key) == 0)
                                                {
                                                    if (bUnpostedRecord) HealthCheckerFeedback.LogTableWarning("ntran", oReader, "Field 'ntran.nt_year' value is empty but should have a value", "id", "Unique ID", bErrorPass);
                                                    else HealthCheckerFeedback.LogTableError("ntran", oReader, "Field 'ntran.nt_year' value is empty but should have a value", "id", "Unique ID", bErrorPass);
                                                    bErrorPass = false;
                                                }
                                            }
                                            break;
                                        case "nt_period":
                                            // nt_period has two tiers on each side: below 1 warns
                                            // and below -9 errors, above 24 warns and above 99
                                            // errors. A value in an outer band trips both tiers
                                            // and logs two messages. So -12 gives a warning and an
                                            // error, -3 only a warning, 30 a warning, and 150 a
                                            // warning and an error. A period of 0 skips all four
                                            // checks and is caught by the blank check.
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinIntValueSet))
                                            {
                                                if (!oReader.IsDBNull(oField.Key))
                                                {
                                                    decimal dValue = oReader.GetDecimalSafe(oField.Key);
                                                    decimal dMinVal = 1;
                                                    if (dValue != 0 && oReader.FieldValueIsLess(oField.Key, dMinVal))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("ntran", oReader, string.Format("Field 'ntran.nt_period' value '{0}' is less than the expected minimum value '1' for this field", dValue), "id", "Unique ID", bErrorPass);
                                                        bErrorPass = false;
                                                    }
                                                }
                                            }

                                            // This second minimum test uses the same rule type as
                                            // the one above. With MinIntValueSet on, both run on
                                            // every non-zero period.
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinIntValueSet))
                                            {
                                                if (!oReader.IsDBNull(oField.Key))
                                                {
                                                    decimal dValue = oReader.GetDecimalSafe(oField.Key);
                                                    decimal dMinVal = -9;
                                                    if (dValue != 0 && oReader.FieldValueIsLess(oField.Key, dMinVal))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("ntran", oReader, string.Format("Field 'ntran.nt_period' value '{0}' is less than the allowed minimum value '-9' that should be stored in the database field", dValue), "id", "Unique ID", bErrorPass);
                                                        bErrorPass = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(HealthCheckerRuleTypes.MaxIntValueSet))
                                            {
                                                if (!oReader.IsDBNull(oField.Key))
                                                {
                                                    decimal dValue = oReader.GetDecimalSafe(oField.Key);
                                                    decimal dMaxVal = 24;
                                                    if (dValue != 0 && oReader.FieldValueIsGreater(oField.Key, dMaxVal))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("ntran", oReader, string.Format("Field 'ntran.nt_period' value '{0}' is greater than the expected maximum value '24' for this field", dValue), "id", "Unique ID", bErrorPass);
                                                        bErrorPass = false;
                                                    }
                                                }
                                            }

                                            // The outer maximum, 99, is the error tier. Values
                                            // from 25 to 99 reach only the warning above.
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaxIntValueSet))
                                            {
                                                if (!oReader.IsDBNull(oField.Key))
                                                {
                                                    decimal dValue = oReader.GetDecimalSafe(oField.Key);
                                                    decimal dMaxVal = 99;
                                                    if (dValue != 0 && oReader.FieldValueIsGreater(oField.Key, dMaxVal))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("ntran", oReader, string.Format("Field 'ntran.nt_period' value '{0}' is greater than the allowed maximum value '99' that should be stored in the database field", dValue), "id", "Unique ID", bErrorPass);
                                                        bErrorPass = false;
                                                    }
                                                }
                                            }

                                            // nt_period counts as blank when it is null or 0, so a
                                            // zero period that every range test skipped is still
                                            // reported here.
                                            if (DoCheckRule(HealthCheckerRuleTypes.BlankRecords))
                                            {
                                                if (oReader.IsDBNull(oField.Key) || oReader.GetDecimalSafe(oField.Key) == 0)
                                                {
                                                    if (bUnpostedRecord) HealthCheckerFeedback.LogTableWarning("ntran", oReader, "Field 'ntran.nt_period' value is empty but should have a value", "id", "Unique ID", bErrorPass);
                                                    else HealthCheckerFeedback.LogTableError("ntran", oReader, "Field 'ntran.nt_period' value is empty but should have a value", "id", "Unique ID", bErrorPass);
                                                    bErrorPass = false;
                                                }
                                            }
                                            break;
                                        case "nt_fvalue":
                                            // nt_fvalue is bounded by -999999999999 and
                                            // 9999999999999, both reported as errors. It has no
                                            // blank check, so a null or zero value passes.
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinIntValueSet))
                                            {
                                                if (!oReader.IsDBNull(oField.Key))
                                                {
                                                    decimal dValue = oReader.GetDecimalSafe(oField.Key);
                                                    decimal dMinVal = -999999999999;
                                                    if (dValue != 0 && oReader.FieldValueIsLess(oField.Key, dMinVal))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("ntran", oReader, string.Format("Field 'ntran.nt_fvalue' value '{0}' is less than the allowed minimum value '-999999999999' that should be stored in the database field", dValue), "id", "Unique ID", bErrorPass);
                                                        bErrorPass = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(HealthCheckerRuleTypes.MaxIntValueSet))
                                            {
                                                if (!oReader.IsDBNull(oField.Key))
                                                {
                                                    decimal dValue = oReader.GetDecimalSafe(oField.Key);
                                                    decimal dMaxVal = 9999999999999;
                                                    if (dValue != 0 && oReader.FieldValueIsGreater(oField.Key, dMaxVal))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("ntran", oReader, string.Format("Field 'ntran.nt_fvalue' value '{0}' is greater than the allowed maximum value '9999999999999' that should be stored in the database field", dValue), "id", "Unique ID", bErrorPass);
                                                        bErrorPass = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "nt_fcrate":
                                            // nt_fcrate logs only warnings for both bounds, like
                                            // nt_value, and has no blank check.
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinIntValueSet))
                                            {
                                                if (!oReader.IsDBNull(oField.Key))
                                                {
                                                    decimal dValue = oReader.GetDecimalSafe(oField.Key);
                                                    decimal dMinVal = -9999999999;
                                                    if (dValue != 0 && oReader.FieldValueIsLess(oField.Key, dMinVal))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("ntran", oReader, string.Format("Field 'ntran.nt_fcrate' value '{0}' is less than the expected minimum value '-9999999999' for this field", dValue), "id", "Unique ID", bErrorPass);
                                                        bErrorPass = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(HealthCheckerRuleTypes.MaxIntValueSet))
                                            {
                                                if (!oReader.IsDBNull(oField.Key))
                                                {
                                                    decimal dValue = oReader.GetDecimalSafe(oField.Key);
                                                    decimal dMaxVal = 99999999999;
                                                    if (dValue != 0 && oReader.FieldValueIsGreater(oField.Key, dMaxVal))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("ntran", oReader, string.Format("Field 'ntran.nt_fcrate' value '{0}' is greater than the expected maximum value '99999999999' for this field", dValue), "id", "Unique ID", bErrorPass);
                                                        bErrorPass = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "nt_fcdec":
                                            // With a minimum of 0 and the zero exemption, any
                                            // negative nt_fcdec is an error, as is any value above
                                            // 9. A value of 0 passes both checks.
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinIntValueSet))
                                            {
                                                if (!oReader.IsDBNull(oField.Key))
                                                {
                                                    decimal dValue = oReader.GetDecimalSafe(oField.Key);
                                                    decimal dMinVal = 0;
                                                    if (dValue != 0 && oReader.FieldValueIsLess(oField.Key, dMinVal))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("ntran", oReader, string.Format("Field 'ntran.nt_fcdec' value '{0}' is less than the allowed minimum value '0' that should be stored in the database field", dValue), "id", "Unique ID", bErrorPass);
                                                        bErrorPass = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(HealthCheckerRuleTypes.MaxIntValueSet))
                                            {
                                                if (!oReader.IsDBNull(oField.Key))
                                                {
                                                    decimal dValue = oReader.GetDecimalSafe(oField.Key);
                                                    decimal dMaxVal = 9;
                                                    if (dValue != 0 && oReader.FieldValueIsGreater(oField.Key, dMaxVal))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("ntran", oReader, string.Format("Field 'ntran.nt_fcdec' value '{0}' is greater than the allowed maximum value '9' that should be stored in the database field", dValue), "id", "Unique ID", bErrorPass);
                                                        bErrorPass = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "nt_pstgrp":
                                            // nt_pstgrp, nt_srcnlid and nt_recjrnl have range
                                            // checks only. A null or zero value in these columns
                                            // is never reported.
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinIntValueSet))
                                            {
                                                if (!oReader.IsDBNull(oField.Key))
                                                {
                                                    decimal dValue = oReader.GetDecimalSafe(oField.Key);
                                                    decimal dMinVal = -999999;
                                                    if (dValue != 0 && oReader.FieldValueIsLess(oField.Key, dMinVal))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("ntran", oReader, string.Format("Field 'ntran.nt_pstgrp' value '{0}' is less than the allowed minimum value '-999999' that should be stored in the database field", dValue), "id", "Unique ID", bErrorPass);
                                                        bErrorPass = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(HealthCheckerRuleTypes.MaxIntValueSet))
                                            {
                                                if (!oReader.IsDBNull(oField.Key))
                                                {
                                                    decimal dValue = oReader.GetDecimalSafe(oField.Key);
                                                    decimal dMaxVal = 9999999;
                                                    if (dValue != 0 && oReader.FieldValueIsGreater(oField.Key, dMaxVal))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("ntran", oReader, string.Format("Field 'ntran.nt_pstgrp' value '{0}' is greater than the allowed maximum value '9999999' that should be stored in the database field", dValue), "id", "Unique ID", bErrorPass);
                                                        bErrorPass = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "nt_srcnlid":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinIntValueSet))
                                            {
                                                if (!oReader.IsDBNull(oField.Key))
                                                {
                                                    decimal dValue = oReader.GetDecimalSafe(oField.Key);
                                                    decimal dMinVal = -9999999;
                                                    if (dValue != 0 && oReader.FieldValueIsLess(oField.Key, dMinVal))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("ntran", oReader, string.Format("Field 'ntran.nt_srcnlid' value '{0}' is less than the allowed minimum value '-9999999' that should be stored in the database field", dValue), "id", "Unique ID", bErrorPass);
                                                        bErrorPass = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(HealthCheckerRuleTypes.MaxIntValueSet))
                                            {
                                                if (!oReader.IsDBNull(oField.Key))
                                                {
                                                    decimal dValue = oReader.GetDecimalSafe(oField.Key);
                                                    decimal dMaxVal = 99999999;
                                                    if (dValue != 0 && oReader.FieldValueIsGreater(oField.Key, dMaxVal))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("ntran", oReader, string.Format("Field 'ntran.nt_srcnlid' value '{0}' is greater than the allowed maximum value '99999999' that should be stored in the database field", dValue), "id", "Unique ID", bErrorPass);
                                                        bErrorPass = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "nt_perpost":
                                            // For nt_perpost the code check and the range checks
                                            // overlap. A value of 5 lies within 0 to 9, so it gets
                                            // only the unrecognized-code warning. A value of 12
                                            // gets the warning and the maximum error, and -1 gets
                                            // the warning and the minimum error.
                                            if (DoCheckRule(HealthCheckerRuleTypes.UncommonData))
                                            {
                                                if (!oReader.IsDBNull(oField.Key))
                                                {
                                                    decimal dValue = oReader.GetDecimalSafe(oField.Key);
                                                    // Comparison is on the decimal value, so a stored
                                                    // 2.0 counts as the recognized code 2. A fractional
                                                    // value such as 1.5 is unrecognized.
                                                    if (dValue != 0 && dValue != 1 && dValue != 2 && dValue != 3)
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("ntran", oReader, "Unrecognized code '" + dValue.ToKeyDisplayText() + "' in field 'ntran." + oField.Value + "'. Recognized codes are '0, 1, 2, 3'", "id", "Unique ID", bErrorPass);
                                                        bErrorPass = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(HealthCheckerRuleTypes.MinIntValueSet))
                                            {
                                                if (!oReader.IsDBNull(oField.Key))
                                                {
                                                    decimal dValue = oReader.GetDecimalSafe(oField.Key);
                                                    decimal dMinVal = 0;
                                                    if (dValue != 0 && oReader.FieldValueIsLess(oField.Key, dMinVal))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("ntran", oReader, string.Format("Field 'ntran.nt_perpost' value '{0}' is less than the allowed minimum value '0' that should be stored in the database field", dValue), "id", "Unique ID", bErrorPass);
                                                        bErrorPass = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(HealthCheckerRuleTypes.MaxIntValueSet))
                                            {
                                                if (!oReader.IsDBNull(oField.Key))
                                                {
                                                    decimal dValue = oReader.GetDecimalSafe(oField.Key);
                                                    decimal dMaxVal = 9;
                                                    if (dValue != 0 && oReader.FieldValueIsGreater(oField.Key, dMaxVal))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("ntran", oReader, string.Format("Field 'ntran.nt_perpost' value '{0}' is greater than the allowed maximum value '9' that should be stored in the database field", dValue), "id", "Unique ID", bErrorPass);
                                                        bErrorPass = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "nt_rectify":
                                            // nt_rectify works like nt_perpost, with recognized
                                            // codes 0 to 4 inside an allowed range of 0 to 9. So 7
                                            // logs only the warning, and 10 logs the warning and
                                            // the maximum error.
                                            if (DoCheckRule(HealthCheckerRuleTypes.UncommonData))
                                            {
                                                if (!oReader.IsDBNull(oField.Key))
                                                {
                                                    decimal dValue = oReader.GetDecimalSafe(oField.Key);
                                                    if (dValue != 0 && dValue != 1 && dValue != 2 && dValue != 3 && dValue != 4)
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("ntran", oReader, "Unrecognized code '" + dValue.ToKeyDisplayText() + "' in field 'ntran." + oField.Value + "'. Recognized codes are '0, 1, 2, 3, 4'", "id", "Unique ID", bErrorPass);
                                                        bErrorPass = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(HealthCheckerRuleTypes.MinIntValueSet))
                                            {
                                                if (!oReader.IsDBNull(oField.Key))
                                                {
                                                    decimal dValue = oReader.GetDecimalSafe(oField.Key);
                                                    decimal dMinVal = 0;
                                                    if (dValue != 0 && oReader.FieldValueIsLess(oField.Key, dMinVal))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("ntran", oReader, string.Format("Field 'ntran.nt_rectify' value '{0}' is less than the allowed minimum value '0' that should be stored in the database field", dValue), "id", "Unique ID", bErrorPass);
                                                        bErrorPass = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(HealthCheckerRuleTypes.MaxIntValueSet))
                                            {
                                                if (!oReader.IsDBNull(oField.Key))
                                                {
                                                    decimal dValue = oReader.GetDecimalSafe(oField.Key);
                                                    decimal dMaxVal = 9;
                                                    if (dValue != 0 && oReader.FieldValueIsGreater(oField.Key, dMaxVal))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("ntran", oReader, string.Format("Field 'ntran.nt_rectify' value '{0}' is greater than the allowed maximum value '9' that should be stored in the database field", dValue), "id", "Unique ID", bErrorPass);
                                                        bErrorPass = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "nt_recjrnl":
                                            // nt_recjrnl uses the same bounds as nt_jrnl and
                                            // nt_srcnlid: -9999999 to 99999999, both reported as
                                            // errors.
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinIntValueSet))
                                            {
                                                if (!oReader.IsDBNull(oField.Key))
                                                {
                                                    decimal dValue = oReader.GetDecimalSafe(oField.Key);
                                                    decimal dMinVal = -9999999;
                                                    if (dValue != 0 && oReader.FieldValueIsLess(oField.Key, dMinVal))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("ntran", oReader, string.Format("Field 'ntran.nt_recjrnl' value '{0}' is less than the allowed minimum value '-9999999' that should be stored in the database field", dValue), "id", "Unique ID", bErrorPass);
                                                        bErrorPass = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(HealthCheckerRuleTypes.MaxIntValueSet))
                                            {
                                                if (!oReader.IsDBNull(oField.Key))
                                                {
                                                    decimal dValue = oReader.GetDecimalSafe(oField.Key);
                                                    decimal dMaxVal = 99999999;
                                                    if (dValue != 0 && oReader.FieldValueIsGreater(oField.Key, dMaxVal))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("ntran", oReader, string.Format("Field 'ntran.nt_recjrnl' value '{0}' is greater than the allowed maximum value '99999999' that should be stored in the database field", dValue), "id", "Unique ID", bErrorPass);
                                                        bErrorPass = false;
                                                    }
                                                }
                                            }
                                            break;
                                    }
                                }
                            }
                        }
                        // Reached both when the rows run out and when cancellation stops the loop.
                        // Setting the variable to null only drops this method's reference.
                        oReader.Close();
                        oReader = null;
                    }

                    // Logged whether or not a reader was opened, closing the timing entry started
                    // before the query.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.ntran,Summary,Invalid values");
                }

                // The duplicate section depends on the DuplicateRecords rule, the presence of an
                // id column and the run not being a pre-migration check. It does not depend on
                // whether the row pass ran.
                if (DoCheckRule(HealthCheckerRuleTypes.DuplicateRecords))
                {
                    HealthCheckerFeedback.LogStartTime("DHC.Table.ntran,Summary,Duplicates");

                    // Cancellation is tested once here. Once the duplicate query is open, its loop
                    // reads to the end without testing again.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled)
                    {
                        // Ignore the ID field for PreMigration checks
                        if (!IsPreMigrationHealthCheck)
                        {
                            if (oFields.Contains("id"))
                            {
                                HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                                // Grouping by id returns one row per repeated id value, so three
                                // rows sharing id 42 produce a single message, not three. The rows
                                // handed to LogTableError here carry only id and the count, not
                                // full ntran records.
                                OleDbDataReader oReader = Database.GetDataReader("SELECT id, count(*) FROM ntran GROUP BY id HAVING count(*) > 1", "ntran");
                                if (oReader != null)
                                {
                                    int iCount = 0;
                                    while (oReader.Read())
                                    {
                                        // The last argument is true for the first message and
                                        // again after every 100000 messages, because iCount
                                        // returns to 0 on reaching 100000. Messages 1, 100001 and
                                        // 200001 get true, and all others false.
                                        HealthCheckerFeedback.LogTableError("ntran", oReader,
                                            "Duplicate values '" + oReader.GetExpression("id") + "' found in 'id'. This should be unique.",
                                            "id", "Unique ID", iCount == 0);
                                        iCount++;
                                        if (iCount == 100000) iCount = 0;
                                    }
                                    // The reader is closed here only after a normal end of the
                                    // loop, and no cancellation can interrupt the loop first.
                                    oReader.Close();
                                    oReader = null;
                                }
                            }
                        }
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.ntran,Summary,Duplicates");
                }

                // Three orphan lookups run in turn. Each is guarded by cancellation, by its child
                // columns existing in ntran and by its parent columns existing in the parent
                // table. A missing parent column skips the query, but that lookup's start and end
                // times are still logged.
                if (DoCheckRule(HealthCheckerRuleTypes.OrphanedRecords))
                {
                    // Both halves of the account key must exist in ntran. If only one is present,
                    // the nacnt lookup is skipped entirely, including its timing entries.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && oFields.Contains("nt_acnt") && oFields.Contains("nt_cntr"))
                    {
                        HealthCheckerFeedback.LogStartTime("DHC.Table.ntran,nacnt,Orphans");
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
                        // The parent table's field names are fetched with ntran passed as a second
                        // argument, and only the presence of the two key columns is tested.
                        string[] oParentFields = Database.GetAllFieldNames("nacnt", "ntran");
                        if (oParentFields.Contains("na_acnt") && oParentFields.Contains("na_cntr"))
                        {
                            // The join compares nt_acnt and nt_cntr concatenated against na_acnt
                            // and na_cntr concatenated, with == being the FoxPro exact-match
                            // operator. A child with no parent leaves parent.na_acnt null and is
                            // kept. Rows whose two key parts both equal an empty string are
                            // excluded, so a row with no key at all is not treated as an orphan.
                            OleDbDataReader oReader = Database.GetDataReader("SELECT RecNo() as recno, child.* FROM ntran child LEFT OUTER JOIN nacnt parent on child.nt_acnt+child.nt_cntr == parent.na_acnt+parent.na_cntr where IsNull(parent.na_acnt) and (child.nt_acnt != \"\" or child.nt_cntr != \"\") ", "ntran");
                            if (oReader != null)
                            {
                                int iCount = 0;
                                while (oReader.Read())
                                {
                                    // The message shows both key parts separated by "|", each
                                    // formatted through ToKeyDisplayText, and repeats the
                                    // first-message flag scheme of the duplicate section.
                                    HealthCheckerFeedback.LogTableError("ntran", oReader,
                                        "Referential integrity issue. No matching record can be found in 'nacnt' for foreign key '" + oReader["nt_acnt"].ToKeyDisplayText() + "|" + oReader["nt_cntr"].ToKeyDisplayText() + "'",
                                        "id", "Unique ID", iCount == 0);
                                    iCount++;
                                    if (iCount == 100000) iCount = 0;
                                }
                                oReader.Close();
                                oReader = null;
                            }
                        }
                        // Closes the nacnt timing entry whether or not the parent columns were
                        // found.
                        HealthCheckerFeedback.LogEndTime("DHC.Table.ntran,nacnt,Orphans");
                    }

                    // The job lookup uses the single key nt_job against no_job. Rows whose nt_job
                    // equals an empty string are not reported.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && oFields.Contains("nt_job"))
                    {
                        HealthCheckerFeedback.LogStartTime("DHC.Table.ntran,njob,Orphans");
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
                        string[] oParentFields = Database.GetAllFieldNames("njob", "ntran");
                        // Only the parent key column is required here. The child side was already
                        // tested before the timing entry started.
                        if (oParentFields.Contains("no_job"))
                        {
                            OleDbDataReader oReader = Database.GetDataReader("SELECT RecNo() as recno, child.* FROM ntran child LEFT OUTER JOIN njob parent on child.nt_job == parent.no_job where IsNull(parent.no_job) and (child.nt_job != \"\") ", "ntran");
                            if (oReader != null)
                            {
                                int iCount = 0;
                                while (oReader.Read())
                                {
                                    // Each orphaned row gets its own message, so a job key missing
                                    // from njob on 50 rows produces 50 messages.
                                    HealthCheckerFeedback.LogTableError("ntran", oReader,
                                        "Referential integrity issue. No matching record can be found in 'njob' for foreign key '" + oReader["nt_job"].ToKeyDisplayText() + "'",
                                        "id", "Unique ID", iCount == 0);
                                    iCount++;
                                    if (iCount == 100000) iCount = 0;
                                }
                                oReader.Close();
                                oReader = null;
                            }
                        }
                        HealthCheckerFeedback.LogEndTime("DHC.Table.ntran,njob,Orphans");
                    }

                    // The project lookup mirrors the job lookup, matching nt_project against
                    // nr_project and ignoring blank project keys.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && oFields.Contains("nt_project"))
                    {
                        HealthCheckerFeedback.LogStartTime("DHC.Table.ntran,nproj,Orphans");
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
                        string[] oParentFields = Database.GetAllFieldNames("nproj", "ntran");
                        if (oParentFields.Contains("nr_project"))
                        {
                            OleDbDataReader oReader = Database.GetDataReader("SELECT RecNo() as recno, child.* FROM ntran child LEFT OUTER JOIN nproj parent on child.nt_project == parent.nr_project where IsNull(parent.nr_project) and (child.nt_project != \"\") ", "ntran");
                            if (oReader != null)
                            {
                                int iCount = 0;
                                while (oReader.Read())
                                {
                                    // The flag passed here follows the same counter scheme,
                                    // restarting independently of the job and account lookups
                                    // because each has its own iCount.
                                    HealthCheckerFeedback.LogTableError("ntran", oReader,
                                        "Referential integrity issue. No matching record can be found in 'nproj' for foreign key '" + oReader["nt_project"].ToKeyDisplayText() + "'",
                                        "id", "Unique ID", iCount == 0);
                                    iCount++;
                                    if (iCount == 100000) iCount = 0;
                                }
                                oReader.Close();
                                oReader = null;
                            }
                        }
                        HealthCheckerFeedback.LogEndTime("DHC.Table.ntran,nproj,Orphans");
                    }

                    // Logged once after the three lookups whenever the OrphanedRecords rule is on,
                    // even if cancellation or missing columns skipped every lookup.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.ntran,Orphans");
                }

            }

            // Runs whether or not ntran exists, closing the phase opened at the top of the method.
            HealthCheckerFeedback.LogPhaseEnd();

        }
    }
}
