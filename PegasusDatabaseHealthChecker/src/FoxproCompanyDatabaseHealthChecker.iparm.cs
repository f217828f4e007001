/*
 * Checks the rows of the iparm table and reports problems as errors or warnings through
 * HealthCheckerFeedback. When the table exists, ValidateTable_iparm first turns its field names
 * into three lists: fields to test for decimal read failures, date fields to test for very old
 * dates, and fields with their own value rules. It then reads the rows with one data reader and
 * applies those lists in that order on each row. A decimal field that fails to convert is
 * remembered for the current row, so its value rules are skipped. A second query then reports id
 * values that occur more than once, and paired phase and timing calls bracket each pass.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Data;
using System.Data.Common;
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
        /// Runs every iparm check in one call. It opens a phase, builds the field lists if the
        /// table exists, scans the rows for invalid values, looks for duplicate ids and closes the
        /// phase. Each rule is switched on or off through DoCheckRule, so a disabled rule either
        /// leaves its field out of a list or skips its branch. Nothing is returned; all findings go
        /// to HealthCheckerFeedback. The cancellation flag on its Result stops the row scan between
        /// rows.
        /// </summary>
        private void ValidateTable_iparm()
        {
            // The phase is opened before the table test, so LogPhaseEnd at the bottom, which runs
            // whether or not the table exists, has a matching start.
            HealthCheckerFeedback.LogPhaseStart("Table iparm", "iparm", "Options");
            // A missing table is not reported here. The method falls through to LogPhaseEnd
            // without running any checks.
            if (Database.DoesTableExist("iparm"))
            {
                // These names drive everything below: a check is set up only for a field in this
                // array, so a column the table lacks is skipped instead of being read. Positions
                // in this array are zero-based and do not include the recno column that the scan
                // query adds.
                string[] allFields = Database.GetAllFieldNames("iparm");

                #region Create field name list
                // decimalFields holds names only, because these fields are read by name with
                // dr[item]. Each listed field is read once per row only to see whether the
                // provider can convert it. A conversion failure is logged, and the field is then
                // skipped by the value rules for that row. The list stays empty when the
                // FieldTypeDecimalCheck rule is off.
                List<string> decimalFields = new List<string>();
                //Code check field type: Decimal
                if (DoCheckRule(HealthCheckerRuleTypes.FieldTypeDecimalCheck) && allFields.Contains("id"))
                    decimalFields.Add("id");
                // ip_months, ip_shipdate, ip_shipseq and ip_minmarg are also in codeFields, as is
                // id. A read failure caught through this list keeps their code and range checks
                // from reading the same value again on that row.
                if (DoCheckRule(HealthCheckerRuleTypes.FieldTypeDecimalCheck) && allFields.Contains("ip_months"))
                    decimalFields.Add("ip_months");
                if (DoCheckRule(HealthCheckerRuleTypes.FieldTypeDecimalCheck) && allFields.Contains("ip_shipdate"))
                    decimalFields.Add("ip_shipdate");
                if (DoCheckRule(HealthCheckerRuleTypes.FieldTypeDecimalCheck) && allFields.Contains("ip_shipseq"))
                    decimalFields.Add("ip_shipseq");
                if (DoCheckRule(HealthCheckerRuleTypes.FieldTypeDecimalCheck) && allFields.Contains("ip_minmarg"))
                    decimalFields.Add("ip_minmarg");

                // dateFields pairs a reader ordinal with the field name. The ordinal is the
                // field's position in allFields plus one, because the scan query selects a recno
                // column ahead of the table's own fields. For example, if datecreated is at index
                // 3 in allFields, the reader finds it at ordinal 4. Without the +1, every date
                // check would read the column to its left.
                List<KeyValuePair<int, string>> dateFields = new List<KeyValuePair<int, string>>();
                //Code check field type: Datetime
                if (DoCheckRule(HealthCheckerRuleTypes.FieldTypeDatetimeCheck) && allFields.Contains("datecreated"))
                    dateFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("datecreated") + 1, "datecreated"));
                // datemodified is handled the same way. Each date field is tested on its own, so a
                // row with both dates too old gets two separate reports.
                if (DoCheckRule(HealthCheckerRuleTypes.FieldTypeDatetimeCheck) && allFields.Contains("datemodified"))
                    dateFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("datemodified") + 1, "datemodified"));

                // codeFields lists every field that has a value rule in the switch below, using
                // the same ordinal-plus-one scheme as dateFields. Unlike the other two lists, it
                // is built without any rule gate. Each switch case calls DoCheckRule itself, so a
                // field can be in this list with all its checks turned off. The order of entries
                // sets the order in which problems for one row are logged.
                List<KeyValuePair<int, string>> codeFields = new List<KeyValuePair<int, string>>();
                //Code check field list
                if (allFields.Contains("id"))
                    codeFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("id") + 1, "id"));
                // datecreated and datemodified are in both dateFields and codeFields. The first
                // list tests for very old dates and this one tests for missing values, so one date
                // can be reported twice on a row for different reasons.
                if (allFields.Contains("datecreated"))
                    codeFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("datecreated") + 1, "datecreated"));
                if (allFields.Contains("datemodified"))
                    codeFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("datemodified") + 1, "datemodified"));
                // state is listed for its own empty-value test. Its value is also read separately
                // by name in the scan to decide whether a row counts as approved.
                if (allFields.Contains("state"))
                    codeFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("state") + 1, "state"));
                // ip_save is the first custom field. Each custom entry from here on has a matching
                // case in the Custom Fields region of the switch.
                if (allFields.Contains("ip_save"))
                    codeFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("ip_save") + 1, "ip_save"));
                if (allFields.Contains("ip_updst"))
                    codeFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("ip_updst") + 1, "ip_updst"));
                if (allFields.Contains("ip_showsp"))
                    codeFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("ip_showsp") + 1, "ip_showsp"));
                if (allFields.Contains("ip_adar"))
                    codeFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("ip_adar") + 1, "ip_adar"));
                if (allFields.Contains("ip_picking"))
                    codeFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("ip_picking") + 1, "ip_picking"));
                if (allFields.Contains("ip_delivry"))
                    codeFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("ip_delivry") + 1, "ip_delivry"));
                if (allFields.Contains("ip_all2pik"))
                    codeFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("ip_all2pik") + 1, "ip_all2pik"));
                if (allFields.Contains("ip_cnor2dl"))
                    codeFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("ip_cnor2dl") + 1, "ip_cnor2dl"));
                if (allFields.Contains("ip_cndl2in"))
                    codeFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("ip_cndl2in") + 1, "ip_cndl2in"));
                if (allFields.Contains("ip_cnor2in"))
                    codeFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("ip_cnor2in") + 1, "ip_cnor2in"));
                if (allFields.Contains("ip_showcst"))
                    codeFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("ip_showcst") + 1, "ip_showcst"));
                if (allFields.Contains("ip_restric"))
                    codeFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("ip_restric") + 1, "ip_restric"));
                if (allFields.Contains("ip_immedpr"))
                    codeFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("ip_immedpr") + 1, "ip_immedpr"));
                if (allFields.Contains("ip_headfir"))
                    codeFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("ip_headfir") + 1, "ip_headfir"));
                if (allFields.Contains("ip_stkmemo"))
                    codeFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("ip_stkmemo") + 1, "ip_stkmemo"));
                if (allFields.Contains("ip_autoext"))
                    codeFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("ip_autoext") + 1, "ip_autoext"));
                if (allFields.Contains("ip_forceal"))
                    codeFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("ip_forceal") + 1, "ip_forceal"));
                if (allFields.Contains("ip_condate"))
                    codeFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("ip_condate") + 1, "ip_condate"));
                if (allFields.Contains("ip_userinv"))
                    codeFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("ip_userinv") + 1, "ip_userinv"));
                if (allFields.Contains("ip_userdel"))
                    codeFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("ip_userdel") + 1, "ip_userdel"));
                if (allFields.Contains("ip_forward"))
                    codeFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("ip_forward") + 1, "ip_forward"));
                if (allFields.Contains("ip_userord"))
                    codeFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("ip_userord") + 1, "ip_userord"));
                if (allFields.Contains("ip_batchex"))
                    codeFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("ip_batchex") + 1, "ip_batchex"));
                if (allFields.Contains("ip_whedit"))
                    codeFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("ip_whedit") + 1, "ip_whedit"));
                if (allFields.Contains("ip_lrecalc"))
                    codeFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("ip_lrecalc") + 1, "ip_lrecalc"));
                if (allFields.Contains("ip_wordreq"))
                    codeFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("ip_wordreq") + 1, "ip_wordreq"));
                if (allFields.Contains("ip_pordreq"))
                    codeFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("ip_pordreq") + 1, "ip_pordreq"));
                if (allFields.Contains("ip_porddoc"))
                    codeFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("ip_porddoc") + 1, "ip_porddoc"));
                if (allFields.Contains("ip_porders"))
                    codeFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("ip_porders") + 1, "ip_porders"));
                if (allFields.Contains("ip_months"))
                    codeFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("ip_months") + 1, "ip_months"));
                if (allFields.Contains("ip_shipdate"))
                    codeFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("ip_shipdate") + 1, "ip_shipdate"));
                if (allFields.Contains("ip_shipseq"))
                    codeFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("ip_shipseq") + 1, "ip_shipseq"));
                if (allFields.Contains("ip_suggasm"))
                    codeFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("ip_suggasm") + 1, "ip_suggasm"));
                if (allFields.Contains("ip_minmarg"))
                    codeFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("ip_minmarg") + 1, "ip_minmarg"));
                #endregion

                // The row scan runs when at least one list has an entry. codeFields is built
                // without a rule gate, so it is non-empty whenever the table has any listed
                // column, such as id. This test therefore only skips the scan for a table that has
                // none of these columns.
                if (decimalFields.Count > 0 || dateFields.Count > 0 || codeFields.Count > 0)
                {
                    //Code check data validity
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    // The start and end timing calls share one key string. They bracket the whole
                    // scan, including the case where the reader comes back null.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.iparm,Summary,Invalid values");
                    // One reader serves all three kinds of check. Selecting recno first and then *
                    // puts every table field at its allFields index plus one, which the ordinal
                    // lists built above rely on. Reads by name, such as dr[item] and dr["state"],
                    // are not affected by that shift. The using block disposes the reader even if
                    // a check throws.
                    using (OleDbDataReader dr = Database.GetDataReader("SELECT RecNo() as recno, * FROM iparm", "iparm"))
                    {
                        // A null reader skips the scan without any message. Only the timing
                        // entries are written for this pass.
                        if (dr != null)
                        {
                            // counter counts decimal field reads, not rows. It wraps at 100000 and
                            // drives the batch progress message.
                            int counter = 0;
                            // first starts true and is passed to most logging calls. It is set to
                            // false after the first problem logged through it, so only that first
                            // report in the scan carries true. The date checks pass a literal true
                            // instead and leave first unchanged.
                            bool first = true;
                            // batchCount numbers the progress messages from 1 upwards across the
                            // whole scan and is never reset.
                            int batchCount = 0;
                            // strValue receives the text of each decimal field. The read itself is
                            // what matters: turning the value into a string makes the provider
                            // decode it, and that is where a value it cannot decode raises an
                            // exception.
                            string strValue = string.Empty;
                            // Cancellation is tested before each Read, so a cancel takes effect
                            // between rows and the current row is finished first. After the loop
                            // exits, the reader is closed and the end timing entry is still
                            // written.
                            while (!HealthCheckerFeedback.Result.ProcessCancelled && dr.Read())
                            {
                                // This list is created fresh for every row, so a read failure
                                // suppresses that field's value rules for the same row only. The
                                // next row is read and checked normally.
                                List<string> decimalFieldsParseException = new List<string>();
                                //Decimal type field:
                                foreach (var item in decimalFields)
                                {
                                    // Each decimal field has its own try block, so a failure on
                                    // one field does not stop the others on the same row from
                                    // being read and logged.
                                    try
                                    {
                                        // Reading by name with dr[item] does not depend on the
                                        // recno column, which is why this list needs no ordinals.
                                        strValue = dr[item].ToString();
                                    }
                                    catch (InvalidOperationException ex)
                                    {
                                        // The provider's message is matched by its opening text to
                                        // single out a value too large for its column. Any other
                                        // InvalidOperationException is reported with the raw
                                        // exception message. Both forms name id as the key column
                                        // for the report.
                                        if (ex.Message.StartsWith("The provider could not determine the Decimal value"))
                                            HealthCheckerFeedback.LogTableError("iparm", dr, string.Format("Cannot read value from '{0}.{1}'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "iparm", item), "id", "Id", first);
                                        else
                                            HealthCheckerFeedback.LogTableError("iparm", dr, string.Format("Cannot read value from '{0}.{1}'. Reason: {2}.", "iparm", item, ex.Message), "id", "Id", first);
                                        // Only this branch adds the field to the skip list.
                                        // Without it, the value rules below would read the same
                                        // undecodable value again through GetDecimalSafe.
                                        decimalFieldsParseException.Add(item);
                                        first = false;
                                    }
                                    catch (Exception ex)
                                    {
                                        // Any other exception is logged with its message. The
                                        // field is not added to decimalFieldsParseException here,
                                        // so its value rules still run for this row.
                                        HealthCheckerFeedback.LogTableError("iparm", dr, string.Format("Cannot read value from '{0}.{1}'. Reason: {2}.", "iparm", item, ex.Message), "id", "Id", first);
                                        first = false;
                                    }
                                    // The counter moves once per field read. With all five decimal
                                    // fields present and enabled, it reaches 100000 after 20000
                                    // rows, so a batch message appears every 20000 rows. With no
                                    // decimal fields the counter never moves and no batch messages
                                    // are written.
                                    counter += 1;
                                    // On reaching 100000 the batch number is logged and the
                                    // counter goes back to zero. The 100000th read logs batch 1
                                    // and the 200000th logs batch 2.
                                    if (counter == 100000)
                                    {
                                        batchCount += 1;
                                        HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", batchCount));
                                        counter = 0;
                                    }
                                }

                                //Datetime type field:
                                foreach (var item in dateFields)
                                {
                                    // A null date is skipped. Only dates before 1899 are looked at
                                    // further; any year from 1899 on passes without comment. The
                                    // value is read a second time below to build the message.
                                    if (!dr.IsDBNull(item.Key) && dr.GetDateTime(item.Key).Year < 1899)
                                    {
                                        DateTime dt = dr.GetDateTime(item.Key);
                                        // There are two bands. Years before 1753 are logged as
                                        // errors and years 1753 to 1898 as warnings, so 15/06/1700
                                        // gives an error and 01/01/1850 a warning. Both calls pass
                                        // true for the flag argument, leave first unchanged, and
                                        // name the key column 'Unique ID' rather than 'Id'.
                                        if (dt.Year < 1753)
                                            HealthCheckerFeedback.LogTableError("iparm", dr, "Invalid date '" + dt.ToString("dd/MM/yyyy") + "' in field '" + item.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                        else
                                            HealthCheckerFeedback.LogTableWarning("iparm", dr, "Suspect date '" + dt.ToString("dd/MM/yyyy") + "' in field '" + item.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                    }
                                }

                                //Code check value
                                bool isApproved = allFields.Contains("state") && dr["state"].ToString() == "2";
                                // isApproved, set just above, is true only when the table has a
                                // state field whose value, as text, is exactly "2". A null state
                                // gives an empty string and so counts as not approved. Each entry
                                // in codeFields is then sent by name to its own rules.
                                foreach (var item in codeFields)
                                {
                                    // A field whose decimal read failed on this row is skipped
                                    // here. A value the provider cannot convert is therefore
                                    // reported once, as a read error, and is not read again by the
                                    // rules below.
                                    if (!decimalFieldsParseException.Contains(item.Value))
                                    {
                                        // Each case reads its value by the ordinal in item.Key.
                                        // There is no default case, so a new entry in codeFields
                                        // does nothing until a matching case is added here.
                                        switch (item.Value)
                                        {
                                            #region Standard Fields
                                            // The four standard fields share the NotNullOrEmpty
                                            // rule, but each one decides what counts as empty in
                                            // its own way for its type.
                                            case "id":
                                                if (DoCheckRule(HealthCheckerRuleTypes.NotNullOrEmpty))
                                                {
                                                    // Operator precedence matters here. && binds tighter
                                                    // than ||, so the test reads as null OR (zero AND
                                                    // not pre-migration). A null id is reported in both
                                                    // kinds of check, but an id of 0 is reported only
                                                    // when IsPreMigrationHealthCheck is false.
                                                    if (dr.IsDBNull(item.Key) || dr.GetDecimalSafe(item.Key) == 0M && !IsPreMigrationHealthCheck)
                                                    {
                                                        // A row whose state is 2 gets a warning instead of
                                                        // an error for the same empty value. Every other row
                                                        // gets an error, including rows in a table with no
                                                        // state column. The message text and key column are
                                                        // the same either way.
                                                        if (isApproved)
                                                            HealthCheckerFeedback.LogTableWarning("iparm", dr, string.Format("Field 'iparm.{0}' value is empty but should have a value", item.Value), "id", "Id", first);
                                                        else
                                                            HealthCheckerFeedback.LogTableError("iparm", dr, string.Format("Field 'iparm.{0}' value is empty but should have a value", item.Value), "id", "Id", first);
                                                        // Once any problem is logged through first, later
                                                        // reports in this scan pass false.
                                                        first = false;
                                                    }
                                                }
                                                break;
                                            case "datecreated":
                                                if (DoCheckRule(HealthCheckerRuleTypes.NotNullOrEmpty))
                                                {
                                                    // datecreated counts as empty when it is null or
                                                    // equal to VariantBlankDate. Unlike id, this test is
                                                    // not relaxed for pre-migration checks.
                                                    if (dr.IsDBNull(item.Key) || dr.GetDateTime(item.Key) == VariantBlankDate)
                                                    {
                                                        if (isApproved)
                                                            HealthCheckerFeedback.LogTableWarning("iparm", dr, string.Format("Field 'iparm.{0}' value is empty but should have a value", item.Value), "id", "Id", first);
                                                        else
                                                            HealthCheckerFeedback.LogTableError("iparm", dr, string.Format("Field 'iparm.{0}' value is empty but should have a value", item.Value), "id", "Id", first);
                                                        first = false;
                                                    }
                                                }
                                                break;
                                            case "datemodified":
                                                if (DoCheckRule(HealthCheckerRuleTypes.NotNullOrEmpty))
                                                {
                                                    // Same rule as datecreated: null or VariantBlankDate
                                                    // is reported, as a warning or an error depending on
                                                    // isApproved. A date that passes here may still have
                                                    // been reported by the old-date check earlier in the
                                                    // row.
                                                    if (dr.IsDBNull(item.Key) || dr.GetDateTime(item.Key) == VariantBlankDate)
                                                    {
                                                        if (isApproved)
                                                            HealthCheckerFeedback.LogTableWarning("iparm", dr, string.Format("Field 'iparm.{0}' value is empty but should have a value", item.Value), "id", "Id", first);
                                                        else
                                                            HealthCheckerFeedback.LogTableError("iparm", dr, string.Format("Field 'iparm.{0}' value is empty but should have a value", item.Value), "id", "Id", first);
                                                        first = false;
                                                    }
                                                }
                                                break;
                                            case "state":
                                                if (DoCheckRule(HealthCheckerRuleTypes.NotNullOrEmpty))
                                                {
                                                    // state is read as a 16-bit integer, and null or 0
                                                    // counts as empty. When state is null, isApproved is
                                                    // false, so that case is always logged as an error
                                                    // rather than a warning.
                                                    if (dr.IsDBNull(item.Key) || dr.GetInt16Safe(item.Key) == 0)
                                                    {
                                                        if (isApproved)
                                                            HealthCheckerFeedback.LogTableWarning("iparm", dr, string.Format("Field 'iparm.{0}' value is empty but should have a value", item.Value), "id", "Id", first);
                                                        else
                                                            HealthCheckerFeedback.LogTableError("iparm", dr, string.Format("Field 'iparm.{0}' value is empty but should have a value", item.Value), "id", "Id", first);
                                                        first = false;
                                                    }
                                                }
                                                break;
                                            #endregion
                                            #region Custom Fields
                                            case "ip_save": //RuleType 2: Code Field
                                                if (DoCheckRule(HealthCheckerRuleTypes.CommonCheckList))
                                                {
                                                    // A null value is skipped before GetStringSafe is
                                                    // called, so null is never treated as an
                                                    // unrecognized code. Only text values are compared.
                                                    if (!dr.IsDBNull(item.Key))
                                                    {
                                                        string code = dr.GetStringSafe(item.Key);
                                                        // ip_save accepts only A, F, M and N. An empty
                                                        // string is not in its list, unlike the Y/N fields
                                                        // below, so a blank value is reported. The == test
                                                        // is ordinal and case-sensitive on the text
                                                        // GetStringSafe returns.
                                                        if (code != "A" && code != "F" && code != "M" && code != "N")
                                                        {
                                                            // Unrecognized codes are logged as warnings, not
                                                            // errors, unlike the empty-value checks and most
                                                            // range checks. ToKeyDisplayText formats the value
                                                            // for the message. The list of recognized codes in
                                                            // the text must be kept in step with the test above
                                                            // by hand.
                                                            HealthCheckerFeedback.LogTableWarning("iparm", dr, "Unrecognized code '" + code.ToKeyDisplayText() + "' in field 'iparm." + item.Value + "'. Recognized codes are 'A, F, M, N'", "id", "Id", first);
                                                            first = false;
                                                        }
                                                    }
                                                }
                                                break;
                                            case "ip_updst": //RuleType 2: Code Field
                                                if (DoCheckRule(HealthCheckerRuleTypes.CommonCheckList))
                                                {
                                                    if (!dr.IsDBNull(item.Key))
                                                    {
                                                        string code = dr.GetStringSafe(item.Key);
                                                        // ip_updst accepts only D or I. As with ip_save, an
                                                        // empty string is reported.
                                                        if (code != "D" && code != "I")
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("iparm", dr, "Unrecognized code '" + code.ToKeyDisplayText() + "' in field 'iparm." + item.Value + "'. Recognized codes are 'D, I'", "id", "Id", first);
                                                            first = false;
                                                        }
                                                    }
                                                }
                                                break;
                                            case "ip_showsp": //RuleType 2: Code Field
                                                if (DoCheckRule(HealthCheckerRuleTypes.CommonCheckList))
                                                {
                                                    if (!dr.IsDBNull(item.Key))
                                                    {
                                                        string code = dr.GetStringSafe(item.Key);
                                                        // This is the Y/N pattern shared by most custom
                                                        // fields: an empty string, N or Y passes, and
                                                        // anything else, such as 'X', gives a warning. Each
                                                        // case repeats the whole pattern, so a change to the
                                                        // accepted codes has to be made in every case and in
                                                        // its message.
                                                        if (code != "" && code != "N" && code != "Y")
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("iparm", dr, "Unrecognized code '" + code.ToKeyDisplayText() + "' in field 'iparm." + item.Value + "'. Recognized codes are '[Empty], N, Y'", "id", "Id", first);
                                                            first = false;
                                                        }
                                                    }
                                                }
                                                break;
                                            case "ip_adar": //RuleType 2: Code Field
                                                if (DoCheckRule(HealthCheckerRuleTypes.CommonCheckList))
                                                {
                                                    if (!dr.IsDBNull(item.Key))
                                                    {
                                                        string code = dr.GetStringSafe(item.Key);
                                                        if (code != "" && code != "N" && code != "Y")
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("iparm", dr, "Unrecognized code '" + code.ToKeyDisplayText() + "' in field 'iparm." + item.Value + "'. Recognized codes are '[Empty], N, Y'", "id", "Id", first);
                                                            first = false;
                                                        }
                                                    }
                                                }
                                                break;
                                            case "ip_picking": //RuleType 2: Code Field
                                                if (DoCheckRule(HealthCheckerRuleTypes.CommonCheckList))
                                                {
                                                    if (!dr.IsDBNull(item.Key))
                                                    {
                                                        string code = dr.GetStringSafe(item.Key);
                                                        if (code != "" && code != "N" && code != "Y")
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("iparm", dr, "Unrecognized code '" + code.ToKeyDisplayText() + "' in field 'iparm." + item.Value + "'. Recognized codes are '[Empty], N, Y'", "id", "Id", first);
                                                            first = false;
                                                        }
                                                    }
                                                }
                                                break;
                                            case "ip_delivry": //RuleType 2: Code Field
                                                if (DoCheckRule(HealthCheckerRuleTypes.CommonCheckList))
                                                {
                                                    if (!dr.IsDBNull(item.Key))
                                                    {
                                                        string code = dr.GetStringSafe(item.Key);
                                                        if (code != "" && code != "N" && code != "Y")
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("iparm", dr, "Unrecognized code '" + code.ToKeyDisplayText() + "' in field 'iparm." + item.Value + "'. Recognized codes are '[Empty], N, Y'", "id", "Id", first);
                                                            first = false;
                                                        }
                                                    }
                                                }
                                                break;
                                            case "ip_all2pik": //RuleType 2: Code Field
                                                if (DoCheckRule(HealthCheckerRuleTypes.CommonCheckList))
                                                {
                                                    if (!dr.IsDBNull(item.Key))
                                                    {
                                                        string code = dr.GetStringSafe(item.Key);
                                                        if (code != "" && code != "N" && code != "Y")
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("iparm", dr, "Unrecognized code '" + code.ToKeyDisplayText() + "' in field 'iparm." + item.Value + "'. Recognized codes are '[Empty], N, Y'", "id", "Id", first);
                                                            first = false;
                                                        }
                                                    }
                                                }
                                                break;
                                            // ip_cnor2dl, ip_cndl2in and ip_cnor2in follow the
                                            // same Y/N rule. Each is checked on its own, so no
                                            // combination of their values is validated.
                                            case "ip_cnor2dl": //RuleType 2: Code Field
                                                if (DoCheckRule(HealthCheckerRuleTypes.CommonCheckList))
                                                {
                                                    if (!dr.IsDBNull(item.Key))
                                                    {
                                                        string code = dr.GetStringSafe(item.Key);
                                                        if (code != "" && code != "N" && code != "Y")
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("iparm", dr, "Unrecognized code '" + code.ToKeyDisplayText() + "' in field 'iparm." + item.Value + "'. Recognized codes are '[Empty], N, Y'", "id", "Id", first);
                                                            first = false;
                                                        }
                                                    }
                                                }
                                                break;
                                            case "ip_cndl2in": //RuleType 2: Code Field
                                                if (DoCheckRule(HealthCheckerRuleTypes.CommonCheckList))
                                                {
                                                    if (!dr.IsDBNull(item.Key))
                                                    {
                                                        string code = dr.GetStringSafe(item.Key);
                                                        if (code != "" && code != "N" && code != "Y")
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("iparm", dr, "Unrecognized code '" + code.ToKeyDisplayText() + "' in field 'iparm." + item.Value + "'. Recognized codes are '[Empty], N, Y'", "id", "Id", first);
                                                            first = false;
                                                        }
                                                    }
                                                }
                                                break;
                                            case "ip_cnor2in": //RuleType 2: Code Field
                                                if (DoCheckRule(HealthCheckerRuleTypes.CommonCheckList))
                                                {
                                                    if (!dr.IsDBNull(item.Key))
                                                    {
                                                        string code = dr.GetStringSafe(item.Key);
                                                        if (code != "" && code != "N" && code != "Y")
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("iparm", dr, "Unrecognized code '" + code.ToKeyDisplayText() + "' in field 'iparm." + item.Value + "'. Recognized codes are '[Empty], N, Y'", "id", "Id", first);
                                                            first = false;
                                                        }
                                                    }
                                                }
                                                break;
                                            case "ip_showcst": //RuleType 2: Code Field
                                                if (DoCheckRule(HealthCheckerRuleTypes.CommonCheckList))
                                                {
                                                    if (!dr.IsDBNull(item.Key))
                                                    {
                                                        string code = dr.GetStringSafe(item.Key);
                                                        if (code != "" && code != "N" && code != "Y")
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("iparm", dr, "Unrecognized code '" + code.ToKeyDisplayText() + "' in field 'iparm." + item.Value + "'. Recognized codes are '[Empty], N, Y'", "id", "Id", first);
                                                            first = false;
                                                        }
                                                    }
                                                }
                                                break;
                                            case "ip_restric": //RuleType 2: Code Field
                                                if (DoCheckRule(HealthCheckerRuleTypes.CommonCheckList))
                                                {
                                                    if (!dr.IsDBNull(item.Key))
                                                    {
                                                        string code = dr.GetStringSafe(item.Key);
                                                        if (code != "" && code != "N" && code != "Y")
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("iparm", dr, "Unrecognized code '" + code.ToKeyDisplayText() + "' in field 'iparm." + item.Value + "'. Recognized codes are '[Empty], N, Y'", "id", "Id", first);
                                                            first = false;
                                                        }
                                                    }
                                                }
                                                break;
                                            case "ip_immedpr": //RuleType 2: Code Field
                                                if (DoCheckRule(HealthCheckerRuleTypes.CommonCheckList))
                                                {
                                                    if (!dr.IsDBNull(item.Key))
                                                    {
                                                        string code = dr.GetStringSafe(item.Key);
                                                        if (code != "" && code != "N" && code != "Y")
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("iparm", dr, "Unrecognized code '" + code.ToKeyDisplayText() + "' in field 'iparm." + item.Value + "'. Recognized codes are '[Empty], N, Y'", "id", "Id", first);
                                                            first = false;
                                                        }
                                                    }
                                                }
                                                break;
                                            case "ip_headfir": //RuleType 2: Code Field
                                                if (DoCheckRule(HealthCheckerRuleTypes.CommonCheckList))
                                                {
                                                    if (!dr.IsDBNull(item.Key))
                                                    {
                                                        string code = dr.GetStringSafe(item.Key);
                                                        if (code != "" && code != "N" && code != "Y")
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("iparm", dr, "Unrecognized code '" + code.ToKeyDisplayText() + "' in field 'iparm." + item.Value + "'. Recognized codes are '[Empty], N, Y'", "id", "Id", first);
                                                            first = false;
                                                        }
                                                    }
                                                }
                                                break;
                                            case "ip_stkmemo": //RuleType 2: Code Field
                                                if (DoCheckRule(HealthCheckerRuleTypes.CommonCheckList))
                                                {
                                                    if (!dr.IsDBNull(item.Key))
                                                    {
                                                        string code = dr.GetStringSafe(item.Key);
                                                        if (code != "" && code != "N" && code != "Y")
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("iparm", dr, "Unrecognized code '" + code.ToKeyDisplayText() + "' in field 'iparm." + item.Value + "'. Recognized codes are '[Empty], N, Y'", "id", "Id", first);
                                                            first = false;
                                                        }
                                                    }
                                                }
                                                break;
                                            case "ip_autoext": //RuleType 2: Code Field
                                                if (DoCheckRule(HealthCheckerRuleTypes.CommonCheckList))
                                                {
                                                    if (!dr.IsDBNull(item.Key))
                                                    {
                                                        string code = dr.GetStringSafe(item.Key);
                                                        if (code != "" && code != "N" && code != "Y")
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("iparm", dr, "Unrecognized code '" + code.ToKeyDisplayText() + "' in field 'iparm." + item.Value + "'. Recognized codes are '[Empty], N, Y'", "id", "Id", first);
                                                            first = false;
                                                        }
                                                    }
                                                }
                                                break;
                                            case "ip_forceal": //RuleType 2: Code Field
                                                if (DoCheckRule(HealthCheckerRuleTypes.CommonCheckList))
                                                {
                                                    if (!dr.IsDBNull(item.Key))
                                                    {
                                                        string code = dr.GetStringSafe(item.Key);
                                                        if (code != "" && code != "N" && code != "Y")
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("iparm", dr, "Unrecognized code '" + code.ToKeyDisplayText() + "' in field 'iparm." + item.Value + "'. Recognized codes are '[Empty], N, Y'", "id", "Id", first);
                                                            first = false;
                                                        }
                                                    }
                                                }
                                                break;
                                            // ip_condate is read as text and checked against the
                                            // Y/N list. It is not in dateFields, so the old-date
                                            // test does not apply to it.
                                            case "ip_condate": //RuleType 2: Code Field
                                                if (DoCheckRule(HealthCheckerRuleTypes.CommonCheckList))
                                                {
                                                    if (!dr.IsDBNull(item.Key))
                                                    {
                                                        string code = dr.GetStringSafe(item.Key);
                                                        if (code != "" && code != "N" && code != "Y")
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("iparm", dr, "Unrecognized code '" + code.ToKeyDisplayText() + "' in field 'iparm." + item.Value + "'. Recognized codes are '[Empty], N, Y'", "id", "Id", first);
                                                            first = false;
                                                        }
                                                    }
                                                }
                                                break;
                                            case "ip_userinv": //RuleType 2: Code Field
                                                if (DoCheckRule(HealthCheckerRuleTypes.CommonCheckList))
                                                {
                                                    if (!dr.IsDBNull(item.Key))
                                                    {
                                                        string code = dr.GetStringSafe(item.Key);
                                                        if (code != "" && code != "N" && code != "Y")
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("iparm", dr, "Unrecognized code '" + code.ToKeyDisplayText() + "' in field 'iparm." + item.Value + "'. Recognized codes are '[Empty], N, Y'", "id", "Id", first);
                                                            first = false;
                                                        }
                                                    }
                                                }
                                                break;
                                            case "ip_userdel": //RuleType 2: Code Field
                                                if (DoCheckRule(HealthCheckerRuleTypes.CommonCheckList))
                                                {
                                                    if (!dr.IsDBNull(item.Key))
                                                    {
                                                        string code = dr.GetStringSafe(item.Key);
                                                        if (code != "" && code != "N" && code != "Y")
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("iparm", dr, "Unrecognized code '" + code.ToKeyDisplayText() + "' in field 'iparm." + item.Value + "'. Recognized codes are '[Empty], N, Y'", "id", "Id", first);
                                                            first = false;
                                                        }
                                                    }
                                                }
                                                break;
                                            case "ip_forward": //RuleType 2: Code Field
                                                if (DoCheckRule(HealthCheckerRuleTypes.CommonCheckList))
                                                {
                                                    if (!dr.IsDBNull(item.Key))
                                                    {
                                                        string code = dr.GetStringSafe(item.Key);
                                                        if (code != "" && code != "N" && code != "Y")
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("iparm", dr, "Unrecognized code '" + code.ToKeyDisplayText() + "' in field 'iparm." + item.Value + "'. Recognized codes are '[Empty], N, Y'", "id", "Id", first);
                                                            first = false;
                                                        }
                                                    }
                                                }
                                                break;
                                            case "ip_userord": //RuleType 2: Code Field
                                                if (DoCheckRule(HealthCheckerRuleTypes.CommonCheckList))
                                                {
                                                    if (!dr.IsDBNull(item.Key))
                                                    {
                                                        string code = dr.GetStringSafe(item.Key);
                                                        if (code != "" && code != "N" && code != "Y")
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("iparm", dr, "Unrecognized code '" + code.ToKeyDisplayText() + "' in field 'iparm." + item.Value + "'. Recognized codes are '[Empty], N, Y'", "id", "Id", first);
                                                            first = false;
                                                        }
                                                    }
                                                }
                                                break;
                                            case "ip_batchex": //RuleType 2: Code Field
                                                if (DoCheckRule(HealthCheckerRuleTypes.CommonCheckList))
                                                {
                                                    if (!dr.IsDBNull(item.Key))
                                                    {
                                                        string code = dr.GetStringSafe(item.Key);
                                                        if (code != "" && code != "N" && code != "Y")
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("iparm", dr, "Unrecognized code '" + code.ToKeyDisplayText() + "' in field 'iparm." + item.Value + "'. Recognized codes are '[Empty], N, Y'", "id", "Id", first);
                                                            first = false;
                                                        }
                                                    }
                                                }
                                                break;
                                            case "ip_whedit": //RuleType 2: Code Field
                                                if (DoCheckRule(HealthCheckerRuleTypes.CommonCheckList))
                                                {
                                                    if (!dr.IsDBNull(item.Key))
                                                    {
                                                        string code = dr.GetStringSafe(item.Key);
                                                        if (code != "" && code != "N" && code != "Y")
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("iparm", dr, "Unrecognized code '" + code.ToKeyDisplayText() + "' in field 'iparm." + item.Value + "'. Recognized codes are '[Empty], N, Y'", "id", "Id", first);
                                                            first = false;
                                                        }
                                                    }
                                                }
                                                break;
                                            case "ip_lrecalc": //RuleType 2: Code Field
                                                if (DoCheckRule(HealthCheckerRuleTypes.CommonCheckList))
                                                {
                                                    if (!dr.IsDBNull(item.Key))
                                                    {
                                                        string code = dr.GetStringSafe(item.Key);
                                                        if (code != "" && code != "N" && code != "Y")
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("iparm", dr, "Unrecognized code '" + code.ToKeyDisplayText() + "' in field 'iparm." + item.Value + "'. Recognized codes are '[Empty], N, Y'", "id", "Id", first);
                                                            first = false;
                                                        }
                                                    }
                                                }
                                                break;
                                            case "ip_wordreq": //RuleType 2: Code Field
                                                if (DoCheckRule(HealthCheckerRuleTypes.CommonCheckList))
                                                {
                                                    if (!dr.IsDBNull(item.Key))
                                                    {
                                                        string code = dr.GetStringSafe(item.Key);
                                                        if (code != "" && code != "N" && code != "Y")
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("iparm", dr, "Unrecognized code '" + code.ToKeyDisplayText() + "' in field 'iparm." + item.Value + "'. Recognized codes are '[Empty], N, Y'", "id", "Id", first);
                                                            first = false;
                                                        }
                                                    }
                                                }
                                                break;
                                            case "ip_pordreq": //RuleType 2: Code Field
                                                if (DoCheckRule(HealthCheckerRuleTypes.CommonCheckList))
                                                {
                                                    if (!dr.IsDBNull(item.Key))
                                                    {
                                                        string code = dr.GetStringSafe(item.Key);
                                                        if (code != "" && code != "N" && code != "Y")
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("iparm", dr, "Unrecognized code '" + code.ToKeyDisplayText() + "' in field 'iparm." + item.Value + "'. Recognized codes are '[Empty], N, Y'", "id", "Id", first);
                                                            first = false;
                                                        }
                                                    }
                                                }
                                                break;
                                            case "ip_porddoc": //RuleType 2: Code Field
                                                if (DoCheckRule(HealthCheckerRuleTypes.CommonCheckList))
                                                {
                                                    if (!dr.IsDBNull(item.Key))
                                                    {
                                                        string code = dr.GetStringSafe(item.Key);
                                                        if (code != "" && code != "N" && code != "Y")
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("iparm", dr, "Unrecognized code '" + code.ToKeyDisplayText() + "' in field 'iparm." + item.Value + "'. Recognized codes are '[Empty], N, Y'", "id", "Id", first);
                                                            first = false;
                                                        }
                                                    }
                                                }
                                                break;
                                            case "ip_porders": //RuleType 2: Code Field
                                                if (DoCheckRule(HealthCheckerRuleTypes.CommonCheckList))
                                                {
                                                    if (!dr.IsDBNull(item.Key))
                                                    {
                                                        string code = dr.GetStringSafe(item.Key);
                                                        if (code != "" && code != "N" && code != "Y")
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("iparm", dr, "Unrecognized code '" + code.ToKeyDisplayText() + "' in field 'iparm." + item.Value + "'. Recognized codes are '[Empty], N, Y'", "id", "Id", first);
                                                            first = false;
                                                        }
                                                    }
                                                }
                                                break;
                                            // The numeric cases use GetDecimalSafe instead of
                                            // GetStringSafe. They can reach this point only if the
                                            // field's decimal read succeeded on this row, or if
                                            // the field was not in decimalFields at all.
                                            case "ip_months": //RuleType 3: Code Range Low, RuleType 4: Code Range High
                                                if (DoCheckRule(HealthCheckerRuleTypes.CommonRangeLow))
                                                {
                                                    if (!dr.IsDBNull(item.Key))
                                                    {
                                                        decimal code = dr.GetDecimalSafe(item.Key);
                                                        decimal range = -99; //RuleType 3: Range Low
                                                        // Zero is exempt: code != 0 is tested first, so
                                                        // FieldValueIsLess is not called for 0 even where 0
                                                        // lies outside the range. FieldValueIsLess gets the
                                                        // ordinal and the bound, and the decimal in code is
                                                        // used for the zero test and the message. For
                                                        // ip_months the low bound is -99, so -150 is logged
                                                        // as an error.
                                                        if (code != 0 && dr.FieldValueIsLess(item.Key, range))
                                                        {
                                                            HealthCheckerFeedback.LogTableError("iparm", dr, string.Format("Field 'iparm.ip_months' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field", code, range), "id", "Id", first);
                                                            first = false;
                                                        }
                                                    }
                                                }
                                                // The high bound is tested separately, with a fresh
                                                // read, so each rule can be enabled on its own. With
                                                // both rules on, a value can fail only one of them.
                                                if (DoCheckRule(HealthCheckerRuleTypes.CommonRangeHigh))
                                                {
                                                    if (!dr.IsDBNull(item.Key))
                                                    {
                                                        decimal code = dr.GetDecimalSafe(item.Key);
                                                        decimal range = 999; //RuleType 4: Range High
                                                        // The high bound for ip_months is 999. For example,
                                                        // 1200 is logged as an error, while 500 passes both
                                                        // tests.
                                                        if (code != 0 && dr.FieldValueIsGreater(item.Key, range))
                                                        {
                                                            HealthCheckerFeedback.LogTableError("iparm", dr, string.Format("Field 'iparm.ip_months' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field", code, range), "id", "Id", first);
                                                            first = false;
                                                        }
                                                    }
                                                }
                                                break;
                                            case "ip_shipdate": //RuleType 2: Code Field, RuleType 3: Code Range Low, RuleType 4: Code Range High
                                                if (DoCheckRule(HealthCheckerRuleTypes.CommonCheckList))
                                                {
                                                    if (!dr.IsDBNull(item.Key))
                                                    {
                                                        decimal code = dr.GetDecimalSafe(item.Key);
                                                        // ip_shipdate has two overlapping rules: codes 0, 1
                                                        // and 2 are recognized (a warning otherwise), and
                                                        // the range 0 to 9 is enforced (an error otherwise).
                                                        // So 5 draws only a warning, 12 a warning and a
                                                        // high-range error, and -1 a warning and a low-range
                                                        // error. The code test compares decimal values, so
                                                        // 1.0 counts as 1.
                                                        if (code != 0 && code != 1 && code != 2)
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("iparm", dr, "Unrecognized code '" + code.ToKeyDisplayText() + "' in field 'iparm." + item.Value + "'. Recognized codes are '0, 1, 2'", "id", "Id", first);
                                                            first = false;
                                                        }
                                                    }
                                                }
                                                if (DoCheckRule(HealthCheckerRuleTypes.CommonRangeLow))
                                                {
                                                    if (!dr.IsDBNull(item.Key))
                                                    {
                                                        decimal code = dr.GetDecimalSafe(item.Key);
                                                        // With a low bound of 0 and zero exempt, only
                                                        // negative values can fail this test.
                                                        decimal range = 0; //RuleType 3: Range Low
                                                        if (code != 0 && dr.FieldValueIsLess(item.Key, range))
                                                        {
                                                            HealthCheckerFeedback.LogTableError("iparm", dr, string.Format("Field 'iparm.ip_shipdate' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field", code, range), "id", "Id", first);
                                                            first = false;
                                                        }
                                                    }
                                                }
                                                if (DoCheckRule(HealthCheckerRuleTypes.CommonRangeHigh))
                                                {
                                                    if (!dr.IsDBNull(item.Key))
                                                    {
                                                        decimal code = dr.GetDecimalSafe(item.Key);
                                                        // Any value above 9, such as 10, is logged as an
                                                        // error here, even though the code test above has
                                                        // already warned about it.
                                                        decimal range = 9; //RuleType 4: Range High
                                                        if (code != 0 && dr.FieldValueIsGreater(item.Key, range))
                                                        {
                                                            HealthCheckerFeedback.LogTableError("iparm", dr, string.Format("Field 'iparm.ip_shipdate' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field", code, range), "id", "Id", first);
                                                            first = false;
                                                        }
                                                    }
                                                }
                                                break;
                                            case "ip_shipseq": //RuleType 2: Code Field, RuleType 3: Code Range Low, RuleType 4: Code Range High
                                                if (DoCheckRule(HealthCheckerRuleTypes.CommonCheckList))
                                                {
                                                    if (!dr.IsDBNull(item.Key))
                                                    {
                                                        decimal code = dr.GetDecimalSafe(item.Key);
                                                        // ip_shipseq follows the ip_shipdate layout but
                                                        // recognizes 0 to 4. Values 5 to 9 draw only the
                                                        // warning, because they still fall inside the 0 to 9
                                                        // range.
                                                        if (code != 0 && code != 1 && code != 2 && code != 3 && code != 4)
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("iparm", dr, "Unrecognized code '" + code.ToKeyDisplayText() + "' in field 'iparm." + item.Value + "'. Recognized codes are '0, 1, 2, 3, 4'", "id", "Id", first);
                                                            first = false;
                                                        }
                                                    }
                                                }
                                                if (DoCheckRule(HealthCheckerRuleTypes.CommonRangeLow))
                                                {
                                                    if (!dr.IsDBNull(item.Key))
                                                    {
                                                        decimal code = dr.GetDecimalSafe(item.Key);
                                                        decimal range = 0; //RuleType 3: Range Low
                                                        if (code != 0 && dr.FieldValueIsLess(item.Key, range))
                                                        {
                                                            HealthCheckerFeedback.LogTableError("iparm", dr, string.Format("Field 'iparm.ip_shipseq' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field", code, range), "id", "Id", first);
                                                            first = false;
                                                        }
                                                    }
                                                }
                                                if (DoCheckRule(HealthCheckerRuleTypes.CommonRangeHigh))
                                                {
                                                    if (!dr.IsDBNull(item.Key))
                                                    {
                                                        decimal code = dr.GetDecimalSafe(item.Key);
                                                        decimal range = 9; //RuleType 4: Range High
                                                        if (code != 0 && dr.FieldValueIsGreater(item.Key, range))
                                                        {
                                                            HealthCheckerFeedback.LogTableError("iparm", dr, string.Format("Field 'iparm.ip_shipseq' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field", code, range), "id", "Id", first);
                                                            first = false;
                                                        }
                                                    }
                                                }
                                                break;
                                            // ip_suggasm sits between the numeric fields in
                                            // codeFields. On a given row its warning comes after
                                            // those for ip_shipseq and before those for
                                            // ip_minmarg.
                                            case "ip_suggasm": //RuleType 2: Code Field
                                                if (DoCheckRule(HealthCheckerRuleTypes.CommonCheckList))
                                                {
                                                    if (!dr.IsDBNull(item.Key))
                                                    {
                                                        string code = dr.GetStringSafe(item.Key);
                                                        if (code != "" && code != "N" && code != "Y")
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("iparm", dr, "Unrecognized code '" + code.ToKeyDisplayText() + "' in field 'iparm." + item.Value + "'. Recognized codes are '[Empty], N, Y'", "id", "Id", first);
                                                            first = false;
                                                        }
                                                    }
                                                }
                                                break;
                                            case "ip_minmarg": //RuleType 3: Code Range Low, RuleType 4: Code Range High
                                                if (DoCheckRule(HealthCheckerRuleTypes.CommonRangeLow))
                                                {
                                                    if (!dr.IsDBNull(item.Key))
                                                    {
                                                        decimal code = dr.GetDecimalSafe(item.Key);
                                                        // ip_minmarg uses a much wider band, -999999 to
                                                        // 9999999, and zero is exempt as elsewhere. For
                                                        // example, -1000000 fails the low test and 10000000
                                                        // the high test.
                                                        decimal range = -999999; //RuleType 3: Range Low
                                                        if (code != 0 && dr.FieldValueIsLess(item.Key, range))
                                                        {
                                                            // Unlike the other ranges, ip_minmarg logs warnings
                                                            // with 'expected' wording instead of errors, so an
                                                            // out-of-band value here is graded below a range
                                                            // error.
                                                            HealthCheckerFeedback.LogTableWarning("iparm", dr, string.Format("Field 'iparm.ip_minmarg' value '{0}' is less than the expected minimum value '{1}' for this field", code, range), "id", "Id", first);
                                                            first = false;
                                                        }
                                                    }
                                                }
                                                if (DoCheckRule(HealthCheckerRuleTypes.CommonRangeHigh))
                                                {
                                                    if (!dr.IsDBNull(item.Key))
                                                    {
                                                        decimal code = dr.GetDecimalSafe(item.Key);
                                                        decimal range = 9999999; //RuleType 4: Range High
                                                        if (code != 0 && dr.FieldValueIsGreater(item.Key, range))
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("iparm", dr, string.Format("Field 'iparm.ip_minmarg' value '{0}' is greater than the expected maximum value '{1}' for this field", code, range), "id", "Id", first);
                                                            first = false;
                                                        }
                                                    }
                                                }
                                                break;
                                            #endregion
                                        }
                                    }
                                }
                            }
                            // The reader is closed here, and the using block disposes it as it
                            // ends. The end timing entry is written after the block.
                            dr.Close();
                        }
                    }
                    // This entry is written whether the scan finished, was cancelled, or never
                    // started because the reader was null.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.iparm,Summary,Invalid values");
                }

                //Code check duplicate data
                if (DoCheckRule(HealthCheckerRuleTypes.UniqueCheck))
                {
                    // The duplicate pass has its own timing entries. They are written whenever
                    // UniqueCheck is enabled, even if the search inside is skipped.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.iparm,Summary,Duplicates");
                    // The search is skipped after a cancellation, during a pre-migration check, or
                    // when the table has no id field; in each case only the timing entries are
                    // written. Cancellation is tested only here, not for each duplicate row.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && allFields.Contains("id"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                        // The database finds duplicates by grouping on id and keeping groups with
                        // more than one row. One row comes back per repeated value however many
                        // copies exist, so three rows sharing an id give one report. This query
                        // has no recno column, so id is read by name.
                        using (OleDbDataReader dr = Database.GetDataReader("SELECT id, count(*) FROM iparm GROUP BY id HAVING count(*) > 1", "iparm"))
                        {
                            if (dr != null)
                            {
                                int counter = 0;
                                // Every group returned is logged as an error; this check has no
                                // warning form and no isApproved grading.
                                while (dr.Read())
                                {
                                    // counter == 0 supplies the flag argument: true for the first
                                    // duplicate, false afterwards, and true again after each wrap.
                                    // GetExpression formats the id value for the message.
                                    HealthCheckerFeedback.LogTableError("iparm", dr, "Duplicate values '" + dr.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", counter == 0);
                                    counter += 1;
                                    // The counter wraps at 100000, so the 1st, 100001st and
                                    // 200001st duplicate groups are the ones logged with true.
                                    // Unlike the scan, this pass writes no batch messages.
                                    if (counter == 100000)
                                        counter = 0;
                                }
                                dr.Close();
                            }
                        }
                    }
                    // Closes the duplicate timing entry opened when UniqueCheck was found enabled,
                    // whether or not the query ran.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.iparm,Summary,Duplicates");
                }
            }
            // Closes the phase opened at the top, whether or not the table existed.
            HealthCheckerFeedback.LogPhaseEnd();
        }
    }
}
