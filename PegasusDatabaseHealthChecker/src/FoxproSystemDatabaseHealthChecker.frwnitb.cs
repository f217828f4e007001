/*
 * Scans the frwnitb table of a Foxpro database for numeric values that cannot be read, very old
 * dates, empty key columns, wt_ values outside fixed limits and repeated id values, and reports
 * each finding as an error or a warning through HealthCheckerFeedback. The single method first
 * builds three lists from the column names the table really has. It then reads the rows one at a
 * time through a reader whose first column is the record number, and finally runs a grouped query
 * for repeated ids. Which checks run depends on DoCheckRule and IsPreMigrationHealthCheck, both
 * inherited, and a cancellation flag on the feedback result can stop the row scan between rows.
 * Phase start and end logging bracket all of this, even when the table is missing.
 */
namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    #region Using Directives

    using System;
    using System.Collections.Generic;
    using System.Data.OleDb;
    using System.Linq;

    using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
    using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
    using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;

    #endregion Using Directives

    /// <summary>
    /// All the health check rules that deal with Foxpro databases specifically
    /// </summary>
    internal partial class FoxproSystemDatabaseHealthChecker : CoreHealthChecker
    {
        /// <summary>
        /// Runs every frwnitb check in a fixed order: build the field lists, scan the rows for
        /// per-field problems, then look for duplicate ids. Nothing is returned; all results go to
        /// HealthCheckerFeedback. The local flag firstInvalidRecord is threaded through the row
        /// scan so each feedback call can be told whether it is logging the first problem of the
        /// scan. The duplicate pass opens its own reader, so it does not depend on what the row
        /// scan found or on whether the scan's reader could be opened.
        /// </summary>
        private void ValidateTable_frwnitb()
        {
            // Opens the feedback phase for this table. The matching LogPhaseEnd sits outside the
            // existence test, so a missing table still gets a start and an end with nothing logged
            // between them.
            HealthCheckerFeedback.LogPhaseStart("Table frwnitb", "frwnitb", "NI rates and bands");

            // When the table is absent every check below is skipped and control goes straight to
            // LogPhaseEnd, so no query is ever sent for a table that does not exist.
            if (Database.DoesTableExist("frwnitb"))
            {
                // tableFields decides which checks apply at all. The Contains calls below use
                // LINQ's default string equality, which is exact and case-sensitive, so a column
                // name reported in a different case from the lower-case names written here would
                // not match, and its checks would drop out without any message.
                string[] tableFields = Database.GetAllFieldNames("frwnitb", "");

                // Validate Number Type Field
                List<string> arrNumberTypeFields = new List<string>();
                // Each line asks DoCheckRule again. When the numeric-type rule is off every line
                // fails, the list stays empty and the readability test in the row loop does
                // nothing. Only names are stored because that loop reads these values by column
                // name, so no ordinal offset is needed, unlike the two lists built after this one.
                if (DoCheckRule(HealthCheckerRuleTypes.CheckNumericType) && tableFields.Contains("id")) arrNumberTypeFields.Add("id");
                // wt_number is also in the empty-field list. Because it is listed here too, a
                // value that cannot be read is caught first, and that field's range checks are
                // then skipped for the row.
                if (DoCheckRule(HealthCheckerRuleTypes.CheckNumericType) && tableFields.Contains("wt_number")) arrNumberTypeFields.Add("wt_number");
                // The three period amounts, weekly, monthly and annual, get only the readability
                // test here; their wider limits are applied later in the switch.
                if (DoCheckRule(HealthCheckerRuleTypes.CheckNumericType) && tableFields.Contains("wt_weekly")) arrNumberTypeFields.Add("wt_weekly");
                if (DoCheckRule(HealthCheckerRuleTypes.CheckNumericType) && tableFields.Contains("wt_monthly")) arrNumberTypeFields.Add("wt_monthly");
                if (DoCheckRule(HealthCheckerRuleTypes.CheckNumericType) && tableFields.Contains("wt_annual")) arrNumberTypeFields.Add("wt_annual");
                // From wt_aer down to wt_kee the columns share the -9999 to 99999 limits applied
                // in the switch. Their order in this list sets the order in which unreadable
                // values are reported within one row.
                if (DoCheckRule(HealthCheckerRuleTypes.CheckNumericType) && tableFields.Contains("wt_aer")) arrNumberTypeFields.Add("wt_aer");
                if (DoCheckRule(HealthCheckerRuleTypes.CheckNumericType) && tableFields.Contains("wt_ber")) arrNumberTypeFields.Add("wt_ber");
                if (DoCheckRule(HealthCheckerRuleTypes.CheckNumericType) && tableFields.Contains("wt_cer")) arrNumberTypeFields.Add("wt_cer");
                if (DoCheckRule(HealthCheckerRuleTypes.CheckNumericType) && tableFields.Contains("wt_der")) arrNumberTypeFields.Add("wt_der");
                if (DoCheckRule(HealthCheckerRuleTypes.CheckNumericType) && tableFields.Contains("wt_eer")) arrNumberTypeFields.Add("wt_eer");
                if (DoCheckRule(HealthCheckerRuleTypes.CheckNumericType) && tableFields.Contains("wt_fer")) arrNumberTypeFields.Add("wt_fer");
                if (DoCheckRule(HealthCheckerRuleTypes.CheckNumericType) && tableFields.Contains("wt_ger")) arrNumberTypeFields.Add("wt_ger");
                if (DoCheckRule(HealthCheckerRuleTypes.CheckNumericType) && tableFields.Contains("wt_ser")) arrNumberTypeFields.Add("wt_ser");
                if (DoCheckRule(HealthCheckerRuleTypes.CheckNumericType) && tableFields.Contains("wt_aee")) arrNumberTypeFields.Add("wt_aee");
                if (DoCheckRule(HealthCheckerRuleTypes.CheckNumericType) && tableFields.Contains("wt_bee")) arrNumberTypeFields.Add("wt_bee");
                if (DoCheckRule(HealthCheckerRuleTypes.CheckNumericType) && tableFields.Contains("wt_cee")) arrNumberTypeFields.Add("wt_cee");
                if (DoCheckRule(HealthCheckerRuleTypes.CheckNumericType) && tableFields.Contains("wt_dee")) arrNumberTypeFields.Add("wt_dee");
                if (DoCheckRule(HealthCheckerRuleTypes.CheckNumericType) && tableFields.Contains("wt_eee")) arrNumberTypeFields.Add("wt_eee");
                if (DoCheckRule(HealthCheckerRuleTypes.CheckNumericType) && tableFields.Contains("wt_fee")) arrNumberTypeFields.Add("wt_fee");
                if (DoCheckRule(HealthCheckerRuleTypes.CheckNumericType) && tableFields.Contains("wt_gee")) arrNumberTypeFields.Add("wt_gee");
                if (DoCheckRule(HealthCheckerRuleTypes.CheckNumericType) && tableFields.Contains("wt_see")) arrNumberTypeFields.Add("wt_see");
                // wt_jer and wt_jee come after the s pair rather than in alphabetical order. Order
                // only changes the sequence of messages, not which fields are checked.
                if (DoCheckRule(HealthCheckerRuleTypes.CheckNumericType) && tableFields.Contains("wt_jer")) arrNumberTypeFields.Add("wt_jer");
                if (DoCheckRule(HealthCheckerRuleTypes.CheckNumericType) && tableFields.Contains("wt_jee")) arrNumberTypeFields.Add("wt_jee");
                if (DoCheckRule(HealthCheckerRuleTypes.CheckNumericType) && tableFields.Contains("wt_ler")) arrNumberTypeFields.Add("wt_ler");
                if (DoCheckRule(HealthCheckerRuleTypes.CheckNumericType) && tableFields.Contains("wt_lee")) arrNumberTypeFields.Add("wt_lee");
                if (DoCheckRule(HealthCheckerRuleTypes.CheckNumericType) && tableFields.Contains("wt_zer")) arrNumberTypeFields.Add("wt_zer");
                if (DoCheckRule(HealthCheckerRuleTypes.CheckNumericType) && tableFields.Contains("wt_zee")) arrNumberTypeFields.Add("wt_zee");
                if (DoCheckRule(HealthCheckerRuleTypes.CheckNumericType) && tableFields.Contains("wt_her")) arrNumberTypeFields.Add("wt_her");
                if (DoCheckRule(HealthCheckerRuleTypes.CheckNumericType) && tableFields.Contains("wt_hee")) arrNumberTypeFields.Add("wt_hee");
                if (DoCheckRule(HealthCheckerRuleTypes.CheckNumericType) && tableFields.Contains("wt_ier")) arrNumberTypeFields.Add("wt_ier");
                if (DoCheckRule(HealthCheckerRuleTypes.CheckNumericType) && tableFields.Contains("wt_iee")) arrNumberTypeFields.Add("wt_iee");
                if (DoCheckRule(HealthCheckerRuleTypes.CheckNumericType) && tableFields.Contains("wt_mer")) arrNumberTypeFields.Add("wt_mer");
                if (DoCheckRule(HealthCheckerRuleTypes.CheckNumericType) && tableFields.Contains("wt_mee")) arrNumberTypeFields.Add("wt_mee");
                if (DoCheckRule(HealthCheckerRuleTypes.CheckNumericType) && tableFields.Contains("wt_ver")) arrNumberTypeFields.Add("wt_ver");
                if (DoCheckRule(HealthCheckerRuleTypes.CheckNumericType) && tableFields.Contains("wt_vee")) arrNumberTypeFields.Add("wt_vee");
                if (DoCheckRule(HealthCheckerRuleTypes.CheckNumericType) && tableFields.Contains("wt_ner")) arrNumberTypeFields.Add("wt_ner");
                if (DoCheckRule(HealthCheckerRuleTypes.CheckNumericType) && tableFields.Contains("wt_nee")) arrNumberTypeFields.Add("wt_nee");
                if (DoCheckRule(HealthCheckerRuleTypes.CheckNumericType) && tableFields.Contains("wt_ker")) arrNumberTypeFields.Add("wt_ker");
                // At most 39 names can end up in this list, one per line, and only those that the
                // table really has.
                if (DoCheckRule(HealthCheckerRuleTypes.CheckNumericType) && tableFields.Contains("wt_kee")) arrNumberTypeFields.Add("wt_kee");

                // Validate Date Type Fields
                List<KeyValuePair<int, string>> arrDateFields = new List<KeyValuePair<int, string>>();
                // Each entry pairs a reader ordinal with a field name. The row query puts recno in
                // column 0, so every table column sits one place further right in the reader than
                // in tableFields. With GetArrayIndex giving the zero-based position, a datecreated
                // found at index 2 is read at ordinal 3.
                if (DoCheckRule(HealthCheckerRuleTypes.CheckDate) && tableFields.Contains("datecreated")) arrDateFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("datecreated") + 1, "datecreated"));
                // Both date entries depend on the date rule, while the same two fields are added
                // to the empty-field list below with no rule test, so blank dates are still looked
                // for when the old-date check is off.
                if (DoCheckRule(HealthCheckerRuleTypes.CheckDate) && tableFields.Contains("datemodified")) arrDateFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("datemodified") + 1, "datemodified"));

                // Validate Empty Fields
                List<KeyValuePair<int, string>> arrInvalidEmptyFields = new List<KeyValuePair<int, string>>();
                // Unlike the two lists above, this one is built without asking DoCheckRule; the
                // rule for each entry is tested inside its switch case on every row. The effect is
                // that the row scan runs whenever the table has any of these columns, even with
                // every rule turned off, though nothing is then reported.
                if (tableFields.Contains("id")) arrInvalidEmptyFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("id") + 1, "id"));
                if (tableFields.Contains("datecreated")) arrInvalidEmptyFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("datecreated") + 1, "datecreated"));
                if (tableFields.Contains("datemodified")) arrInvalidEmptyFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("datemodified") + 1, "datemodified"));
                // state is tested for emptiness like id and the dates, and separately its text
                // decides, on each row, whether an empty-field finding is logged as an error or
                // downgraded to a warning.
                if (tableFields.Contains("state")) arrInvalidEmptyFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("state") + 1, "state"));
                // Although it sits in this list, wt_number gets no emptiness test: its switch case
                // only compares a non-null, non-zero value with its low and high limits.
                if (tableFields.Contains("wt_number")) arrInvalidEmptyFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("wt_number") + 1, "wt_number"));
                // The period amount fields follow the same pattern, range checks only, and they
                // carry the widest limits used in this method.
                if (tableFields.Contains("wt_weekly")) arrInvalidEmptyFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("wt_weekly") + 1, "wt_weekly"));
                if (tableFields.Contains("wt_monthly")) arrInvalidEmptyFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("wt_monthly") + 1, "wt_monthly"));
                if (tableFields.Contains("wt_annual")) arrInvalidEmptyFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("wt_annual") + 1, "wt_annual"));
                // The ordinal stored here feeds IsDBNull, GetDecimalSafe and the two comparison
                // helpers. If the leading recno column were dropped from the row query, every one
                // of these ordinals would point one column too far to the right.
                if (tableFields.Contains("wt_aer")) arrInvalidEmptyFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("wt_aer") + 1, "wt_aer"));
                if (tableFields.Contains("wt_ber")) arrInvalidEmptyFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("wt_ber") + 1, "wt_ber"));
                if (tableFields.Contains("wt_cer")) arrInvalidEmptyFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("wt_cer") + 1, "wt_cer"));
                if (tableFields.Contains("wt_der")) arrInvalidEmptyFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("wt_der") + 1, "wt_der"));
                if (tableFields.Contains("wt_eer")) arrInvalidEmptyFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("wt_eer") + 1, "wt_eer"));
                if (tableFields.Contains("wt_fer")) arrInvalidEmptyFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("wt_fer") + 1, "wt_fer"));
                if (tableFields.Contains("wt_ger")) arrInvalidEmptyFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("wt_ger") + 1, "wt_ger"));
                if (tableFields.Contains("wt_ser")) arrInvalidEmptyFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("wt_ser") + 1, "wt_ser"));
                if (tableFields.Contains("wt_aee")) arrInvalidEmptyFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("wt_aee") + 1, "wt_aee"));
                if (tableFields.Contains("wt_bee")) arrInvalidEmptyFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("wt_bee") + 1, "wt_bee"));
                if (tableFields.Contains("wt_cee")) arrInvalidEmptyFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("wt_cee") + 1, "wt_cee"));
                if (tableFields.Contains("wt_dee")) arrInvalidEmptyFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("wt_dee") + 1, "wt_dee"));
                if (tableFields.Contains("wt_eee")) arrInvalidEmptyFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("wt_eee") + 1, "wt_eee"));
                if (tableFields.Contains("wt_fee")) arrInvalidEmptyFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("wt_fee") + 1, "wt_fee"));
                if (tableFields.Contains("wt_gee")) arrInvalidEmptyFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("wt_gee") + 1, "wt_gee"));
                if (tableFields.Contains("wt_see")) arrInvalidEmptyFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("wt_see") + 1, "wt_see"));
                if (tableFields.Contains("wt_jer")) arrInvalidEmptyFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("wt_jer") + 1, "wt_jer"));
                if (tableFields.Contains("wt_jee")) arrInvalidEmptyFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("wt_jee") + 1, "wt_jee"));
                if (tableFields.Contains("wt_ler")) arrInvalidEmptyFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("wt_ler") + 1, "wt_ler"));
                if (tableFields.Contains("wt_lee")) arrInvalidEmptyFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("wt_lee") + 1, "wt_lee"));
                if (tableFields.Contains("wt_zer")) arrInvalidEmptyFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("wt_zer") + 1, "wt_zer"));
                if (tableFields.Contains("wt_zee")) arrInvalidEmptyFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("wt_zee") + 1, "wt_zee"));
                if (tableFields.Contains("wt_her")) arrInvalidEmptyFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("wt_her") + 1, "wt_her"));
                if (tableFields.Contains("wt_hee")) arrInvalidEmptyFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("wt_hee") + 1, "wt_hee"));
                if (tableFields.Contains("wt_ier")) arrInvalidEmptyFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("wt_ier") + 1, "wt_ier"));
                if (tableFields.Contains("wt_iee")) arrInvalidEmptyFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("wt_iee") + 1, "wt_iee"));
                if (tableFields.Contains("wt_mer")) arrInvalidEmptyFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("wt_mer") + 1, "wt_mer"));
                if (tableFields.Contains("wt_mee")) arrInvalidEmptyFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("wt_mee") + 1, "wt_mee"));
                if (tableFields.Contains("wt_ver")) arrInvalidEmptyFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("wt_ver") + 1, "wt_ver"));
                if (tableFields.Contains("wt_vee")) arrInvalidEmptyFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("wt_vee") + 1, "wt_vee"));
                if (tableFields.Contains("wt_ner")) arrInvalidEmptyFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("wt_ner") + 1, "wt_ner"));
                if (tableFields.Contains("wt_nee")) arrInvalidEmptyFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("wt_nee") + 1, "wt_nee"));
                if (tableFields.Contains("wt_ker")) arrInvalidEmptyFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("wt_ker") + 1, "wt_ker"));
                // wt_kee is the last entry, so on any row its range messages come after all the
                // others.
                if (tableFields.Contains("wt_kee")) arrInvalidEmptyFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("wt_kee") + 1, "wt_kee"));

                // Only a table with none of the known columns skips the scan and its timing
                // entries; otherwise the whole table is read, even if just one of the three lists
                // has entries.
                if (arrNumberTypeFields.Count > 0 || arrDateFields.Count > 0 || arrInvalidEmptyFields.Count > 0)
                {
                    // Shown once per table, before any batch progress messages from the loop.
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");

                    // This timing key must match the one given to LogEndTime after the scan. Both
                    // calls are made even when the reader cannot be opened, so the timing pair is
                    // never left open.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.frwnitb,Summary,Invalid values");

                    // RecNo() is the Foxpro record number, aliased as recno and placed ahead of
                    // all table columns; this leading column is the reason for every +1 applied to
                    // field positions above. The star brings in every table column, so reading by
                    // name and reading by ordinal both work on the same row.
                    OleDbDataReader reader = Database.GetDataReader("SELECT RecNo() as recno, * FROM frwnitb", "frwnitb");
                    // A null reader means no row is checked; the method moves on to LogEndTime and
                    // then the duplicate pass without any further message about this scan.
                    if (reader != null)
                    {
                        // Progress counter for the batch messages. It is advanced inside the
                        // numeric-field loop and carried across rows, not reset when a new row
                        // starts.
                        int recordCount = 0;
                        // Stays true until the first problem of this scan is logged through a call
                        // that is given this flag; each such call is followed by setting it to
                        // false for the rest of the scan.
                        bool firstInvalidRecord = true;
                        // Number of batch messages shown so far. It only grows and is printed in
                        // each message, so the user sees a rising count during a long scan.
                        int batch = 0;
                        // Receives the text of each numeric value only to force the provider to
                        // read it; the text itself is never inspected afterwards.
                        string strDebug = string.Empty;

                        // Cancellation is tested before each Read, so a cancel takes effect
                        // between rows. A row that is already being checked runs through all three
                        // inner loops before the loop stops.
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && reader.Read())
                        {
                            // Created fresh for each row, so a field that failed to read on one
                            // row is checked normally again on the next.
                            List<string> arrSkipFields = new List<string>();
                            // Walks the numeric names in list order; an empty list makes this a
                            // no-op, and then the batch counter never moves.
                            foreach (string field in arrNumberTypeFields)
                            {
                                try
                                {
                                    // Indexing the reader makes the provider convert the stored
                                    // value. A value too large for its column throws here, where
                                    // it can be caught and reported, instead of inside the range
                                    // checks later.
                                    strDebug = reader[field].ToString();
                                }
                                catch (InvalidOperationException ex)
                                {
                                    // The message prefix separates an overflowing decimal from
                                    // other invalid operations so the user gets a plain
                                    // explanation; any other InvalidOperationException is reported
                                    // with its own message text.
                                    if (ex.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("frwnitb", reader, "Cannot read value from 'frwnitb." + field + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", firstInvalidRecord);
                                    else
                                        HealthCheckerFeedback.LogTableError("frwnitb", reader, "Cannot read value from 'frwnitb." + field + "'. Reason: " + ex.Message + ".", "id", "Id", firstInvalidRecord);

                                    // Marking the field here keeps the switch below from calling
                                    // GetDecimalSafe or the comparison helpers on the same bad
                                    // value for this row.
                                    arrSkipFields.Add(field);

                                    // Either message above counts as a logged problem, so the flag
                                    // is cleared once after the if and else.
                                    firstInvalidRecord = false;
                                }
                                catch (Exception ex)
                                {
                                    // Any other exception is reported too, but the field is not
                                    // added to arrSkipFields, so the checks later in this row
                                    // still read it again.
                                    HealthCheckerFeedback.LogTableError("frwnitb", reader, "Cannot read value from 'frwnitb." + field + "'. Reason: " + ex.Message + ".", "id", "Id", firstInvalidRecord);
                                    firstInvalidRecord = false;
                                }

                                // The counter advances once per numeric field per row, not once
                                // per row. With 5 numeric fields it reaches 100000 after 20,000
                                // rows; with all 39 present, 2,564 rows bring it to 99,996 and the
                                // fourth field of row 2,565 reaches the limit.
                                recordCount++;
                                // Reaching exactly 100000 gives one batch message and a reset to
                                // zero, so the counter stays between 0 and 99,999 between
                                // messages.
                                if (recordCount == 100000)
                                {
                                    batch++;
                                    // The first message reads 'Checking for invalid values batch
                                    // 1', the next 'batch 2', and so on for as long as the scan
                                    // runs.
                                    HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", batch));
                                    recordCount = 0;
                                }
                            }

                            // Runs on every row whether or not a numeric read failed; the date
                            // fields are never consulted against arrSkipFields.
                            foreach (KeyValuePair<int, string> pair in arrDateFields)
                            {
                                // IsDBNull is tested first so GetDateTime is never called on a
                                // null. Only years before 1899 get further attention: 1899 and
                                // later pass, 1753 to 1898 give a warning and anything earlier an
                                // error. For example 1900-03-15 passes, 1850-06-01 is a warning
                                // and 1700-01-01 is an error.
                                if (!reader.IsDBNull(pair.Key) && reader.GetDateTime(pair.Key).Year < 1899)
                                {
                                    // Read again to keep the value for the message text and for
                                    // the finer test against 1753.
                                    DateTime fieldValue = reader.GetDateTime(pair.Key);
                                    // Both date calls pass true instead of firstInvalidRecord and
                                    // leave the flag as it is, so a date finding does not stop a
                                    // later problem in the scan from being passed as the first. In
                                    // the dd/MM/yyyy format the slash is replaced by the current
                                    // culture's date separator.
                                    if (fieldValue.Year < 1753)
                                        HealthCheckerFeedback.LogTableError("frwnitb", reader, "Invalid date '" + fieldValue.ToString("dd/MM/yyyy") + "' in field '" + pair.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("frwnitb", reader, "Suspect date '" + fieldValue.ToString("dd/MM/yyyy") + "' in field '" + pair.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                }
                            }

                            // Worked out once per row. The && keeps reader["state"] from being
                            // touched when the table has no state column. The value is compared as
                            // text, so only a state whose text is exactly "2" marks the row as
                            // deleted; such rows get warnings instead of errors for an empty id,
                            // date or state.
                            bool isDeletedRecord = tableFields.Contains("state") && reader["state"].ToString() == "2";
                            // Walks the empty-field list in the order it was built. Every name it
                            // can hold has a case below, so no entry goes through the switch
                            // without a check.
                            foreach (KeyValuePair<int, string> pair in arrInvalidEmptyFields)
                            {
                                // Skips only fields that raised an InvalidOperationException on
                                // this row, since reading them again through GetDecimalSafe or the
                                // comparison helpers would meet the same bad value.
                                if (arrSkipFields.Contains(pair.Value)) continue;

                                // Each case tests its own rule flags, so turning a rule off
                                // disables its check here while the list stays the same from row
                                // to row.
                                switch (pair.Value)
                                {
                                        #region Empty id field
                                    case "id":
                                        // The id check uses the general empty rule; with that rule
                                        // off, a null or zero id passes without comment.
                                        if (DoCheckRule(HealthCheckerRuleTypes.CheckEmpty))
                                        {
                                            // A null id always counts as empty. A zero id counts
                                            // as empty only outside a pre-migration check; in
                                            // pre-migration mode a stored 0 passes and only null
                                            // is reported.
                                            if (reader.IsDBNull(pair.Key) || (reader.GetDecimalSafe(pair.Key) == 0m && !IsPreMigrationHealthCheck))
                                            {
                                                // A row whose state text is "2" gets a warning
                                                // instead of an error for the same empty id.
                                                if (isDeletedRecord)
                                                    HealthCheckerFeedback.LogTableWarning("frwnitb", reader, "Field 'frwnitb.id' value is empty but should have a value", "id", "Id", firstInvalidRecord);
                                                else
                                                    HealthCheckerFeedback.LogTableError("frwnitb", reader, "Field 'frwnitb.id' value is empty but should have a value", "id", "Id", firstInvalidRecord);
                                                // Cleared after either branch, so the next logged
                                                // problem in the scan is not passed as the first.
                                                firstInvalidRecord = false;
                                            }
                                        }
                                        break;
                                    #endregion Empty id field

                                        #region Empty datecreated field
                                    case "datecreated":
                                        // Tested per row; turning the empty rule off here also
                                        // disables the matching id, datemodified and state checks,
                                        // since they ask the same rule.
                                        if (DoCheckRule(HealthCheckerRuleTypes.CheckEmpty))
                                        {
                                            // A null value or one equal to VariantBlankDate, the
                                            // inherited value that this comparison treats as
                                            // blank, is reported as empty. IsDBNull comes first so
                                            // GetDateTime is not called on a null.
                                            if (reader.IsDBNull(pair.Key) || reader.GetDateTime(pair.Key) == VariantBlankDate)
                                            {
                                                // Deleted rows get the softer warning; all other
                                                // rows get an error for a blank creation date.
                                                if (isDeletedRecord)
                                                    HealthCheckerFeedback.LogTableWarning("frwnitb", reader, "Field 'frwnitb.datecreated' value is empty but should have a value", "id", "Id", firstInvalidRecord);
                                                else
                                                    HealthCheckerFeedback.LogTableError("frwnitb", reader, "Field 'frwnitb.datecreated' value is empty but should have a value", "id", "Id", firstInvalidRecord);
                                                firstInvalidRecord = false;
                                            }
                                        }
                                        break;
                                    #endregion Empty datecreated field

                                        #region Empty datemodified field
                                    case "datemodified":
                                        if (DoCheckRule(HealthCheckerRuleTypes.CheckEmpty))
                                        {
                                            // Same test as datecreated, applied to the
                                            // modification date. A row can get both messages, and
                                            // also the old-date warning or error from the date
                                            // loop for the same column.
                                            if (reader.IsDBNull(pair.Key) || reader.GetDateTime(pair.Key) == VariantBlankDate)
                                            {
                                                if (isDeletedRecord)
                                                    HealthCheckerFeedback.LogTableWarning("frwnitb", reader, "Field 'frwnitb.datemodified' value is empty but should have a value", "id", "Id", firstInvalidRecord);
                                                else
                                                    HealthCheckerFeedback.LogTableError("frwnitb", reader, "Field 'frwnitb.datemodified' value is empty but should have a value", "id", "Id", firstInvalidRecord);
                                                firstInvalidRecord = false;
                                            }
                                        }
                                        break;
                                    #endregion Empty datemodified field

                                        #region Empty state field
                                    case "state":
                                        if (DoCheckRule(HealthCheckerRuleTypes.CheckEmpty))
                                        {
                                            // state is read through GetInt16Safe, so a stored 0
                                            // counts the same as null. Since isDeletedRecord needs
                                            // the state text to be "2", a row reaching this test
                                            // is normally not treated as deleted and the error
                                            // branch is taken.
                                            if (reader.IsDBNull(pair.Key) || reader.GetInt16Safe(pair.Key) == 0)
                                            {
                                                if (isDeletedRecord)
                                                    HealthCheckerFeedback.LogTableWarning("frwnitb", reader, "Field 'frwnitb.state' value is empty but should have a value", "id", "Id", firstInvalidRecord);
                                                else
                                                    HealthCheckerFeedback.LogTableError("frwnitb", reader, "Field 'frwnitb.state' value is empty but should have a value", "id", "Id", firstInvalidRecord);
                                                firstInvalidRecord = false;
                                            }
                                        }
                                        break;
                                    #endregion Empty state field

                                        #region Empty wt_number field
                                    // wt_number is the only wt_ field whose range findings are
                                    // errors rather than warnings, and it has the narrowest limits
                                    // in the method, -9 to 99.
                                    case "wt_number":
                                        #region Check -9 (low number limit)
                                        // The low and high tests are separate rule checks; either
                                        // one can be off while the other still runs.
                                        if (DoCheckRule(HealthCheckerRuleTypes.CheckNumericLowRange))
                                        {
                                            if (!reader.IsDBNull(pair.Key))
                                            {
                                                // GetDecimalSafe is called here and again in the
                                                // high-limit block, so with both rules on the value
                                                // is read twice per row.
                                                decimal fieldValue = reader.GetDecimalSafe(pair.Key);
                                                decimal compareTo = -9m;
                                                // Zero skips the comparison; 0 lies inside every
                                                // range in this method, so it is never reported. A
                                                // stored -10 compared against -9 is reported, while
                                                // -9 itself is not below the limit and passes.
                                                if (fieldValue != 0m && reader.FieldValueIsLess(pair.Key, compareTo))
                                                {
                                                    // fieldValue is placed into the message through {0},
                                                    // so the user sees the decimal as GetDecimalSafe
                                                    // returned it, next to the fixed limit text.
                                                    HealthCheckerFeedback.LogTableError("frwnitb", reader, string.Format("Field 'frwnitb.wt_number' value '{0}' is less than the allowed minimum value '-9' that should be stored in the database field", fieldValue), "id", "Id", firstInvalidRecord);
                                                    firstInvalidRecord = false;
                                                }
                                            }
                                        }
                                        #endregion Check -9 (low number limit)

                                        #region Check 99 (high number limit)
                                        // Runs even when the low test above has just logged for
                                        // the same value; since no value is both below -9 and
                                        // above 99, at most one of the two fires.
                                        if (DoCheckRule(HealthCheckerRuleTypes.CheckNumericHighRange))
                                        {
                                            if (!reader.IsDBNull(pair.Key))
                                            {
                                                decimal fieldValue = reader.GetDecimalSafe(pair.Key);
                                                decimal compareTo = 99m;
                                                // For example a stored 100 is above 99 and is logged
                                                // as an error, while 99 passes.
                                                if (fieldValue != 0m && reader.FieldValueIsGreater(pair.Key, compareTo))
                                                {
                                                    // Logged as an error whatever the row's state,
                                                    // unlike the empty-field cases that soften findings
                                                    // on deleted rows.
                                                    HealthCheckerFeedback.LogTableError("frwnitb", reader, string.Format("Field 'frwnitb.wt_number' value '{0}' is greater than the allowed maximum value '99' that should be stored in the database field", fieldValue), "id", "Id", firstInvalidRecord);
                                                    firstInvalidRecord = false;
                                                }
                                            }
                                        }
                                        #endregion Check 99 (high number limit)
                                        break;
                                    #endregion Empty wt_number field

                                        #region Empty wt_weekly field
                                    // The period amounts are bounded by -999999999 below and
                                    // 9999999999 above. The upper limit has one more digit than
                                    // the lower, so 5000000000 passes while -5000000000 is
                                    // flagged.
                                    case "wt_weekly":
                                        #region Check -999999999 (low number limit)
                                        if (DoCheckRule(HealthCheckerRuleTypes.CheckNumericLowRange))
                                        {
                                            if (!reader.IsDBNull(pair.Key))
                                            {
                                                decimal fieldValue = reader.GetDecimalSafe(pair.Key);
                                                // Nine nines: -999999999 itself passes, and
                                                // -1000000000 is the first whole value reported
                                                // below it.
                                                decimal compareTo = -999999999m;
                                                if (fieldValue != 0m && reader.FieldValueIsLess(pair.Key, compareTo))
                                                {
                                                    // Period amount findings are warnings, not errors,
                                                    // and they do not depend on whether the row is
                                                    // marked deleted.
                                                    HealthCheckerFeedback.LogTableWarning("frwnitb", reader, string.Format("Field 'frwnitb.wt_weekly' value '{0}' is less than the expected minimum value '-999999999' for this field", fieldValue), "id", "Id", firstInvalidRecord);
                                                    firstInvalidRecord = false;
                                                }
                                            }
                                        }
                                        #endregion Check -999999999 (low number limit)

                                        #region Check 9999999999 (high number limit)
                                        if (DoCheckRule(HealthCheckerRuleTypes.CheckNumericHighRange))
                                        {
                                            if (!reader.IsDBNull(pair.Key))
                                            {
                                                decimal fieldValue = reader.GetDecimalSafe(pair.Key);
                                                // Ten nines: 9999999999 itself passes, and
                                                // 10000000000 is the smallest whole value reported
                                                // above it.
                                                decimal compareTo = 9999999999m;
                                                if (fieldValue != 0m && reader.FieldValueIsGreater(pair.Key, compareTo))
                                                {
                                                    // As a warning, this still clears
                                                    // firstInvalidRecord, so a later error in the scan
                                                    // is not passed as the first finding.
                                                    HealthCheckerFeedback.LogTableWarning("frwnitb", reader, string.Format("Field 'frwnitb.wt_weekly' value '{0}' is greater than the expected maximum value '9999999999' for this field", fieldValue), "id", "Id", firstInvalidRecord);
                                                    firstInvalidRecord = false;
                                                }
                                            }
                                        }
                                        #endregion Check 9999999999 (high number limit)
                                        break;
                                    #endregion Empty wt_weekly field

                                        #region Empty wt_monthly field
                                    // Same limits and behaviour as wt_weekly; a monthly value of
                                    // 12000000000 gets the greater-than warning, while 1200000
                                    // gets nothing.
                                    case "wt_monthly":
                                        #region Check -999999999 (low number limit)
                                        if (DoCheckRule(HealthCheckerRuleTypes.CheckNumericLowRange))
                                        {
                                            if (!reader.IsDBNull(pair.Key))
                                            {
                                                decimal fieldValue = reader.GetDecimalSafe(pair.Key);
                                                decimal compareTo = -999999999m;
                                                // A null monthly value never reaches this test
                                                // because of the IsDBNull check just above, so an
                                                // empty amount is not reported at all.
                                                if (fieldValue != 0m && reader.FieldValueIsLess(pair.Key, compareTo))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("frwnitb", reader, string.Format("Field 'frwnitb.wt_monthly' value '{0}' is less than the expected minimum value '-999999999' for this field", fieldValue), "id", "Id", firstInvalidRecord);
                                                    firstInvalidRecord = false;
                                                }
                                            }
                                        }
                                        #endregion Check -999999999 (low number limit)

                                        #region Check 9999999999 (high number limit)
                                        if (DoCheckRule(HealthCheckerRuleTypes.CheckNumericHighRange))
                                        {
                                            if (!reader.IsDBNull(pair.Key))
                                            {
                                                decimal fieldValue = reader.GetDecimalSafe(pair.Key);
                                                decimal compareTo = 9999999999m;
                                                if (fieldValue != 0m && reader.FieldValueIsGreater(pair.Key, compareTo))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("frwnitb", reader, string.Format("Field 'frwnitb.wt_monthly' value '{0}' is greater than the expected maximum value '9999999999' for this field", fieldValue), "id", "Id", firstInvalidRecord);
                                                    firstInvalidRecord = false;
                                                }
                                            }
                                        }
                                        #endregion Check 9999999999 (high number limit)
                                        break;
                                    #endregion Empty wt_monthly field

                                        #region Empty wt_annual field
                                    // Same limits again. An annual figure of -2000000000 is below
                                    // -999999999 and is warned about; 2000000000 is within the
                                    // larger upper limit and passes.
                                    case "wt_annual":
                                        #region Check -999999999 (low number limit)
                                        if (DoCheckRule(HealthCheckerRuleTypes.CheckNumericLowRange))
                                        {
                                            if (!reader.IsDBNull(pair.Key))
                                            {
                                                decimal fieldValue = reader.GetDecimalSafe(pair.Key);
                                                decimal compareTo = -999999999m;
                                                // Zero and null both pass silently here, so an
                                                // annual amount that was never filled in raises no
                                                // message.
                                                if (fieldValue != 0m && reader.FieldValueIsLess(pair.Key, compareTo))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("frwnitb", reader, string.Format("Field 'frwnitb.wt_annual' value '{0}' is less than the expected minimum value '-999999999' for this field", fieldValue), "id", "Id", firstInvalidRecord);
                                                    firstInvalidRecord = false;
                                                }
                                            }
                                        }
                                        #endregion Check -999999999 (low number limit)

                                        #region Check 9999999999 (high number limit)
                                        if (DoCheckRule(HealthCheckerRuleTypes.CheckNumericHighRange))
                                        {
                                            if (!reader.IsDBNull(pair.Key))
                                            {
                                                decimal fieldValue = reader.GetDecimalSafe(pair.Key);
                                                decimal compareTo = 9999999999m;
                                                // Only values strictly above 9999999999 are
                                                // reported, judging by the comparison helper and the
                                                // message wording.
                                                if (fieldValue != 0m && reader.FieldValueIsGreater(pair.Key, compareTo))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("frwnitb", reader, string.Format("Field 'frwnitb.wt_annual' value '{0}' is greater than the expected maximum value '9999999999' for this field", fieldValue), "id", "Id", firstInvalidRecord);
                                                    firstInvalidRecord = false;
                                                }
                                            }
                                        }
                                        #endregion Check 9999999999 (high number limit)
                                        break;
                                    #endregion Empty wt_annual field

                                        #region Empty wt_aer field
                                    // wt_aer opens the run of columns that share the -9999 and
                                    // 99999 limits, again one digit apart: -50000 is flagged as
                                    // below the minimum, while 50000 passes.
                                    case "wt_aer":
                                        #region Check -9999 (low number limit)
                                        if (DoCheckRule(HealthCheckerRuleTypes.CheckNumericLowRange))
                                        {
                                            if (!reader.IsDBNull(pair.Key))
                                            {
                                                decimal fieldValue = reader.GetDecimalSafe(pair.Key);
                                                // The same -9999 floor is used for every column from
                                                // wt_aer to wt_kee; changing one of them means
                                                // changing the matching message text too, since the
                                                // limit is also written into the string.
                                                decimal compareTo = -9999m;
                                                if (fieldValue != 0m && reader.FieldValueIsLess(pair.Key, compareTo))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("frwnitb", reader, string.Format("Field 'frwnitb.wt_aer' value '{0}' is less than the expected minimum value '-9999' for this field", fieldValue), "id", "Id", firstInvalidRecord);
                                                    firstInvalidRecord = false;
                                                }
                                            }
                                        }
                                        #endregion Check -9999 (low number limit)

                                        #region Check 99999 (high number limit)
                                        if (DoCheckRule(HealthCheckerRuleTypes.CheckNumericHighRange))
                                        {
                                            if (!reader.IsDBNull(pair.Key))
                                            {
                                                decimal fieldValue = reader.GetDecimalSafe(pair.Key);
                                                decimal compareTo = 99999m;
                                                if (fieldValue != 0m && reader.FieldValueIsGreater(pair.Key, compareTo))
                                                {
                                                    // The warning names the column, the value and the
                                                    // limit, for example a stored 150000 is reported as
                                                    // greater than '99999'.
                                                    HealthCheckerFeedback.LogTableWarning("frwnitb", reader, string.Format("Field 'frwnitb.wt_aer' value '{0}' is greater than the expected maximum value '99999' for this field", fieldValue), "id", "Id", firstInvalidRecord);
                                                    firstInvalidRecord = false;
                                                }
                                            }
                                        }
                                        #endregion Check 99999 (high number limit)
                                        break;
                                    #endregion Empty wt_aer field

                                        #region Empty wt_ber field
                                    // At the boundary, -9999 passes and -10000 gets the less-than
                                    // warning; whole values from -9999 to 99999 pass.
                                    case "wt_ber":
                                        #region Check -9999 (low number limit)
                                        if (DoCheckRule(HealthCheckerRuleTypes.CheckNumericLowRange))
                                        {
                                            if (!reader.IsDBNull(pair.Key))
                                            {
                                                decimal fieldValue = reader.GetDecimalSafe(pair.Key);
                                                decimal compareTo = -9999m;
                                                // The non-zero test comes first, so FieldValueIsLess
                                                // is only reached for values other than 0.
                                                if (fieldValue != 0m && reader.FieldValueIsLess(pair.Key, compareTo))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("frwnitb", reader, string.Format("Field 'frwnitb.wt_ber' value '{0}' is less than the expected minimum value '-9999' for this field", fieldValue), "id", "Id", firstInvalidRecord);
                                                    firstInvalidRecord = false;
                                                }
                                            }
                                        }
                                        #endregion Check -9999 (low number limit)

                                        #region Check 99999 (high number limit)
                                        if (DoCheckRule(HealthCheckerRuleTypes.CheckNumericHighRange))
                                        {
                                            if (!reader.IsDBNull(pair.Key))
                                            {
                                                decimal fieldValue = reader.GetDecimalSafe(pair.Key);
                                                decimal compareTo = 99999m;
                                                if (fieldValue != 0m && reader.FieldValueIsGreater(pair.Key, compareTo))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("frwnitb", reader, string.Format("Field 'frwnitb.wt_ber' value '{0}' is greater than the expected maximum value '99999' for this field", fieldValue), "id", "Id", firstInvalidRecord);
                                                    firstInvalidRecord = false;
                                                }
                                            }
                                        }
                                        #endregion Check 99999 (high number limit)
                                        break;
                                    #endregion Empty wt_ber field

                                        #region Empty wt_cer field
                                    // At the top boundary, 99999 passes and 100000 gets the
                                    // greater-than warning.
                                    case "wt_cer":
                                        #region Check -9999 (low number limit)
                                        if (DoCheckRule(HealthCheckerRuleTypes.CheckNumericLowRange))
                                        {
                                            if (!reader.IsDBNull(pair.Key))
                                            {
                                                decimal fieldValue = reader.GetDecimalSafe(pair.Key);
                                                decimal compareTo = -9999m;
                                                // A null wt_cer is passed over by the IsDBNull test
                                                // above; there is no emptiness rule for these
                                                // columns, so null never produces a message.
                                                if (fieldValue != 0m && reader.FieldValueIsLess(pair.Key, compareTo))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("frwnitb", reader, string.Format("Field 'frwnitb.wt_cer' value '{0}' is less than the expected minimum value '-9999' for this field", fieldValue), "id", "Id", firstInvalidRecord);
                                                    firstInvalidRecord = false;
                                                }
                                            }
                                        }
                                        #endregion Check -9999 (low number limit)

                                        #region Check 99999 (high number limit)
                                        if (DoCheckRule(HealthCheckerRuleTypes.CheckNumericHighRange))
                                        {
                                            if (!reader.IsDBNull(pair.Key))
                                            {
                                                decimal fieldValue = reader.GetDecimalSafe(pair.Key);
                                                decimal compareTo = 99999m;
                                                // No value can be both below -9999 and above 99999,
                                                // so each column gives at most one range warning per
                                                // row.
                                                if (fieldValue != 0m && reader.FieldValueIsGreater(pair.Key, compareTo))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("frwnitb", reader, string.Format("Field 'frwnitb.wt_cer' value '{0}' is greater than the expected maximum value '99999' for this field", fieldValue), "id", "Id", firstInvalidRecord);
                                                    firstInvalidRecord = false;
                                                }
                                            }
                                        }
                                        #endregion Check 99999 (high number limit)
                                        break;
                                    #endregion Empty wt_cer field

                                        #region Empty wt_der field
                                    // A null wt_der produces nothing here: both tests start with
                                    // IsDBNull, and this case has no emptiness branch.
                                    case "wt_der":
                                        #region Check -9999 (low number limit)
                                        if (DoCheckRule(HealthCheckerRuleTypes.CheckNumericLowRange))
                                        {
                                            if (!reader.IsDBNull(pair.Key))
                                            {
                                                decimal fieldValue = reader.GetDecimalSafe(pair.Key);
                                                decimal compareTo = -9999m;
                                                // A fractional value such as -9999.5 lies below
                                                // -9999 and is expected to be reported; -9999.25
                                                // rounds to nothing here, it is also below and is
                                                // reported the same way.
                                                if (fieldValue != 0m && reader.FieldValueIsLess(pair.Key, compareTo))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("frwnitb", reader, string.Format("Field 'frwnitb.wt_der' value '{0}' is less than the expected minimum value '-9999' for this field", fieldValue), "id", "Id", firstInvalidRecord);
                                                    firstInvalidRecord = false;
                                                }
                                            }
                                        }
                                        #endregion Check -9999 (low number limit)

                                        #region Check 99999 (high number limit)
                                        if (DoCheckRule(HealthCheckerRuleTypes.CheckNumericHighRange))
                                        {
                                            if (!reader.IsDBNull(pair.Key))
                                            {
                                                decimal fieldValue = reader.GetDecimalSafe(pair.Key);
                                                decimal compareTo = 99999m;
                                                // The high test reads the value afresh through
                                                // GetDecimalSafe instead of reusing the low test's
                                                // local, so each block stands alone.
                                                if (fieldValue != 0m && reader.FieldValueIsGreater(pair.Key, compareTo))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("frwnitb", reader, string.Format("Field 'frwnitb.wt_der' value '{0}' is greater than the expected maximum value '99999' for this field", fieldValue), "id", "Id", firstInvalidRecord);
                                                    firstInvalidRecord = false;
                                                }
                                            }
                                        }
                                        #endregion Check 99999 (high number limit)
                                        break;
                                    #endregion Empty wt_der field

                                        #region Empty wt_eer field
                                    // A stored 0 in wt_eer skips both comparisons through the
                                    // non-zero test, so a zero band value is never reported.
                                    case "wt_eer":
                                        #region Check -9999 (low number limit)
                                        if (DoCheckRule(HealthCheckerRuleTypes.CheckNumericLowRange))
                                        {
                                            if (!reader.IsDBNull(pair.Key))
                                            {
                                                decimal fieldValue = reader.GetDecimalSafe(pair.Key);
                                                decimal compareTo = -9999m;
                                                // With the low rule off, negative values of any size
                                                // pass this column while the high test can still
                                                // run.
                                                if (fieldValue != 0m && reader.FieldValueIsLess(pair.Key, compareTo))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("frwnitb", reader, string.Format("Field 'frwnitb.wt_eer' value '{0}' is less than the expected minimum value '-9999' for this field", fieldValue), "id", "Id", firstInvalidRecord);
                                                    firstInvalidRecord = false;
                                                }
                                            }
                                        }
                                        #endregion Check -9999 (low number limit)

                                        #region Check 99999 (high number limit)
                                        if (DoCheckRule(HealthCheckerRuleTypes.CheckNumericHighRange))
                                        {
                                            if (!reader.IsDBNull(pair.Key))
                                            {
                                                decimal fieldValue = reader.GetDecimalSafe(pair.Key);
                                                decimal compareTo = 99999m;
                                                // For example 250000 exceeds 99999 and gets one
                                                // warning; the low test above did not fire for it.
                                                if (fieldValue != 0m && reader.FieldValueIsGreater(pair.Key, compareTo))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("frwnitb", reader, string.Format("Field 'frwnitb.wt_eer' value '{0}' is greater than the expected maximum value '99999' for this field", fieldValue), "id", "Id", firstInvalidRecord);
                                                    firstInvalidRecord = false;
                                                }
                                            }
                                        }
                                        #endregion Check 99999 (high number limit)
                                        break;
                                    #endregion Empty wt_eer field

                                        #region Empty wt_fer field
                                    // If wt_fer raised the decimal-overflow exception in the
                                    // readability loop, it is in arrSkipFields and this case is
                                    // never reached for that row.
                                    case "wt_fer":
                                        #region Check -9999 (low number limit)
                                        if (DoCheckRule(HealthCheckerRuleTypes.CheckNumericLowRange))
                                        {
                                            if (!reader.IsDBNull(pair.Key))
                                            {
                                                decimal fieldValue = reader.GetDecimalSafe(pair.Key);
                                                decimal compareTo = -9999m;
                                                // Once reached, the value is known to be readable by
                                                // the provider, at least when the numeric-type rule
                                                // was on and tested it first.
                                                if (fieldValue != 0m && reader.FieldValueIsLess(pair.Key, compareTo))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("frwnitb", reader, string.Format("Field 'frwnitb.wt_fer' value '{0}' is less than the expected minimum value '-9999' for this field", fieldValue), "id", "Id", firstInvalidRecord);
                                                    firstInvalidRecord = false;
                                                }
                                            }
                                        }
                                        #endregion Check -9999 (low number limit)

                                        #region Check 99999 (high number limit)
                                        if (DoCheckRule(HealthCheckerRuleTypes.CheckNumericHighRange))
                                        {
                                            if (!reader.IsDBNull(pair.Key))
                                            {
                                                decimal fieldValue = reader.GetDecimalSafe(pair.Key);
                                                decimal compareTo = 99999m;
                                                // With the numeric-type rule off, the readability
                                                // loop does not run, and an unreadable value would
                                                // first be met here through GetDecimalSafe.
                                                if (fieldValue != 0m && reader.FieldValueIsGreater(pair.Key, compareTo))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("frwnitb", reader, string.Format("Field 'frwnitb.wt_fer' value '{0}' is greater than the expected maximum value '99999' for this field", fieldValue), "id", "Id", firstInvalidRecord);
                                                    firstInvalidRecord = false;
                                                }
                                            }
                                        }
                                        #endregion Check 99999 (high number limit)
                                        break;
                                    #endregion Empty wt_fer field

                                        #region Empty wt_ger field
                                    // If wt_ger threw some other exception in the readability
                                    // loop, it was logged there but not skipped, so this case
                                    // reads it again.
                                    case "wt_ger":
                                        #region Check -9999 (low number limit)
                                        if (DoCheckRule(HealthCheckerRuleTypes.CheckNumericLowRange))
                                        {
                                            if (!reader.IsDBNull(pair.Key))
                                            {
                                                decimal fieldValue = reader.GetDecimalSafe(pair.Key);
                                                decimal compareTo = -9999m;
                                                // For example -15000 is reported as below '-9999';
                                                // -1500 passes.
                                                if (fieldValue != 0m && reader.FieldValueIsLess(pair.Key, compareTo))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("frwnitb", reader, string.Format("Field 'frwnitb.wt_ger' value '{0}' is less than the expected minimum value '-9999' for this field", fieldValue), "id", "Id", firstInvalidRecord);
                                                    firstInvalidRecord = false;
                                                }
                                            }
                                        }
                                        #endregion Check -9999 (low number limit)

                                        #region Check 99999 (high number limit)
                                        if (DoCheckRule(HealthCheckerRuleTypes.CheckNumericHighRange))
                                        {
                                            if (!reader.IsDBNull(pair.Key))
                                            {
                                                decimal fieldValue = reader.GetDecimalSafe(pair.Key);
                                                decimal compareTo = 99999m;
                                                // For example 99999.99 is above 99999 and is
                                                // expected to get the greater-than warning.
                                                if (fieldValue != 0m && reader.FieldValueIsGreater(pair.Key, compareTo))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("frwnitb", reader, string.Format("Field 'frwnitb.wt_ger' value '{0}' is greater than the expected maximum value '99999' for this field", fieldValue), "id", "Id", firstInvalidRecord);
                                                    firstInvalidRecord = false;
                                                }
                                            }
                                        }
                                        #endregion Check 99999 (high number limit)
                                        break;
                                    #endregion Empty wt_ger field

                                        #region Empty wt_ser field
                                    // With both numeric range rules off, this case and every other
                                    // wt_ case read nothing and log nothing.
                                    case "wt_ser":
                                        #region Check -9999 (low number limit)
                                        if (DoCheckRule(HealthCheckerRuleTypes.CheckNumericLowRange))
                                        {
                                            if (!reader.IsDBNull(pair.Key))
                                            {
                                                decimal fieldValue = reader.GetDecimalSafe(pair.Key);
                                                decimal compareTo = -9999m;
                                                // The rule lookup is repeated for every field on
                                                // every row; the result only changes if the
                                                // inherited rule set changes during the scan.
                                                if (fieldValue != 0m && reader.FieldValueIsLess(pair.Key, compareTo))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("frwnitb", reader, string.Format("Field 'frwnitb.wt_ser' value '{0}' is less than the expected minimum value '-9999' for this field", fieldValue), "id", "Id", firstInvalidRecord);
                                                    firstInvalidRecord = false;
                                                }
                                            }
                                        }
                                        #endregion Check -9999 (low number limit)

                                        #region Check 99999 (high number limit)
                                        if (DoCheckRule(HealthCheckerRuleTypes.CheckNumericHighRange))
                                        {
                                            if (!reader.IsDBNull(pair.Key))
                                            {
                                                decimal fieldValue = reader.GetDecimalSafe(pair.Key);
                                                decimal compareTo = 99999m;
                                                // 12345 sits well within the limits and produces no
                                                // message.
                                                if (fieldValue != 0m && reader.FieldValueIsGreater(pair.Key, compareTo))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("frwnitb", reader, string.Format("Field 'frwnitb.wt_ser' value '{0}' is greater than the expected maximum value '99999' for this field", fieldValue), "id", "Id", firstInvalidRecord);
                                                    firstInvalidRecord = false;
                                                }
                                            }
                                        }
                                        #endregion Check 99999 (high number limit)
                                        break;
                                    #endregion Empty wt_ser field

                                        #region Empty wt_aee field
                                    // Findings here are warnings on every row, deleted or not,
                                    // because isDeletedRecord is only used by the empty-field
                                    // cases.
                                    case "wt_aee":
                                        #region Check -9999 (low number limit)
                                        if (DoCheckRule(HealthCheckerRuleTypes.CheckNumericLowRange))
                                        {
                                            if (!reader.IsDBNull(pair.Key))
                                            {
                                                decimal fieldValue = reader.GetDecimalSafe(pair.Key);
                                                decimal compareTo = -9999m;
                                                // For example -9998 passes, being above the floor,
                                                // while -20000 is reported.
                                                if (fieldValue != 0m && reader.FieldValueIsLess(pair.Key, compareTo))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("frwnitb", reader, string.Format("Field 'frwnitb.wt_aee' value '{0}' is less than the expected minimum value '-9999' for this field", fieldValue), "id", "Id", firstInvalidRecord);
                                                    firstInvalidRecord = false;
                                                }
                                            }
                                        }
                                        #endregion Check -9999 (low number limit)

                                        #region Check 99999 (high number limit)
                                        if (DoCheckRule(HealthCheckerRuleTypes.CheckNumericHighRange))
                                        {
                                            if (!reader.IsDBNull(pair.Key))
                                            {
                                                decimal fieldValue = reader.GetDecimalSafe(pair.Key);
                                                decimal compareTo = 99999m;
                                                // For example 100001 is reported as greater than
                                                // '99999'.
                                                if (fieldValue != 0m && reader.FieldValueIsGreater(pair.Key, compareTo))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("frwnitb", reader, string.Format("Field 'frwnitb.wt_aee' value '{0}' is greater than the expected maximum value '99999' for this field", fieldValue), "id", "Id", firstInvalidRecord);
                                                    firstInvalidRecord = false;
                                                }
                                            }
                                        }
                                        #endregion Check 99999 (high number limit)
                                        break;
                                    #endregion Empty wt_aee field

                                        #region Empty wt_bee field
                                    // A single row can produce warnings for many of these columns;
                                    // each one clears firstInvalidRecord, so only the first call
                                    // in the whole scan is given true.
                                    case "wt_bee":
                                        #region Check -9999 (low number limit)
                                        if (DoCheckRule(HealthCheckerRuleTypes.CheckNumericLowRange))
                                        {
                                            if (!reader.IsDBNull(pair.Key))
                                            {
                                                decimal fieldValue = reader.GetDecimalSafe(pair.Key);
                                                decimal compareTo = -9999m;
                                                // For example -32000 gets the less-than warning for
                                                // wt_bee.
                                                if (fieldValue != 0m && reader.FieldValueIsLess(pair.Key, compareTo))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("frwnitb", reader, string.Format("Field 'frwnitb.wt_bee' value '{0}' is less than the expected minimum value '-9999' for this field", fieldValue), "id", "Id", firstInvalidRecord);
                                                    firstInvalidRecord = false;
                                                }
                                            }
                                        }
                                        #endregion Check -9999 (low number limit)

                                        #region Check 99999 (high number limit)
                                        if (DoCheckRule(HealthCheckerRuleTypes.CheckNumericHighRange))
                                        {
                                            if (!reader.IsDBNull(pair.Key))
                                            {
                                                decimal fieldValue = reader.GetDecimalSafe(pair.Key);
                                                decimal compareTo = 99999m;
                                                // For example 99998 passes; 123456 gets the
                                                // greater-than warning.
                                                if (fieldValue != 0m && reader.FieldValueIsGreater(pair.Key, compareTo))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("frwnitb", reader, string.Format("Field 'frwnitb.wt_bee' value '{0}' is greater than the expected maximum value '99999' for this field", fieldValue), "id", "Id", firstInvalidRecord);
                                                    firstInvalidRecord = false;
                                                }
                                            }
                                        }
                                        #endregion Check 99999 (high number limit)
                                        break;
                                    #endregion Empty wt_bee field

                                        #region Empty wt_cee field
                                    // The two ranges cannot overlap, so wt_cee gets at most one
                                    // range warning per row, whichever rule finds it.
                                    case "wt_cee":
                                        #region Check -9999 (low number limit)
                                        if (DoCheckRule(HealthCheckerRuleTypes.CheckNumericLowRange))
                                        {
                                            if (!reader.IsDBNull(pair.Key))
                                            {
                                                decimal fieldValue = reader.GetDecimalSafe(pair.Key);
                                                decimal compareTo = -9999m;
                                                // For example -9999 exactly passes, and -9999.01 is
                                                // reported as below the floor.
                                                if (fieldValue != 0m && reader.FieldValueIsLess(pair.Key, compareTo))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("frwnitb", reader, string.Format("Field 'frwnitb.wt_cee' value '{0}' is less than the expected minimum value '-9999' for this field", fieldValue), "id", "Id", firstInvalidRecord);
                                                    firstInvalidRecord = false;
                                                }
                                            }
                                        }
                                        #endregion Check -9999 (low number limit)

                                        #region Check 99999 (high number limit)
                                        if (DoCheckRule(HealthCheckerRuleTypes.CheckNumericHighRange))
                                        {
                                            if (!reader.IsDBNull(pair.Key))
                                            {
                                                decimal fieldValue = reader.GetDecimalSafe(pair.Key);
                                                decimal compareTo = 99999m;
                                                // For example 500000 is reported; 0 skips the test
                                                // through the non-zero check.
                                                if (fieldValue != 0m && reader.FieldValueIsGreater(pair.Key, compareTo))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("frwnitb", reader, string.Format("Field 'frwnitb.wt_cee' value '{0}' is greater than the expected maximum value '99999' for this field", fieldValue), "id", "Id", firstInvalidRecord);
                                                    firstInvalidRecord = false;
                                                }
                                            }
                                        }
                                        #endregion Check 99999 (high number limit)
                                        break;
                                    #endregion Empty wt_cee field

                                        #region Empty wt_dee field
                                    // A fractional value just over the top, such as 99999.5, is
                                    // expected to be reported as greater than '99999'.
                                    case "wt_dee":
                                        #region Check -9999 (low number limit)
                                        if (DoCheckRule(HealthCheckerRuleTypes.CheckNumericLowRange))
                                        {
                                            if (!reader.IsDBNull(pair.Key))
                                            {
                                                decimal fieldValue = reader.GetDecimalSafe(pair.Key);
                                                decimal compareTo = -9999m;
                                                // For example -10001 is reported as below the floor
                                                // for wt_dee.
                                                if (fieldValue != 0m && reader.FieldValueIsLess(pair.Key, compareTo))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("frwnitb", reader, string.Format("Field 'frwnitb.wt_dee' value '{0}' is less than the expected minimum value '-9999' for this field", fieldValue), "id", "Id", firstInvalidRecord);
                                                    firstInvalidRecord = false;
                                                }
                                            }
                                        }
                                        #endregion Check -9999 (low number limit)

                                        #region Check 99999 (high number limit)
                                        if (DoCheckRule(HealthCheckerRuleTypes.CheckNumericHighRange))
                                        {
                                            if (!reader.IsDBNull(pair.Key))
                                            {
                                                decimal fieldValue = reader.GetDecimalSafe(pair.Key);
                                                decimal compareTo = 99999m;
                                                // For example 99999 passes and 100000 is reported.
                                                if (fieldValue != 0m && reader.FieldValueIsGreater(pair.Key, compareTo))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("frwnitb", reader, string.Format("Field 'frwnitb.wt_dee' value '{0}' is greater than the expected maximum value '99999' for this field", fieldValue), "id", "Id", firstInvalidRecord);
                                                    firstInvalidRecord = false;
                                                }
                                            }
                                        }
                                        #endregion Check 99999 (high number limit)
                                        break;
                                    #endregion Empty wt_dee field

                                        #region Empty wt_eee field
                                    // The message shows fieldValue as returned by GetDecimalSafe,
                                    // so a value like 123456.78 appears in full in the warning
                                    // text.
                                    case "wt_eee":
                                        #region Check -9999 (low number limit)
                                        if (DoCheckRule(HealthCheckerRuleTypes.CheckNumericLowRange))
                                        {
                                            if (!reader.IsDBNull(pair.Key))
                                            {
                                                decimal fieldValue = reader.GetDecimalSafe(pair.Key);
                                                decimal compareTo = -9999m;
                                                // For example -12345 gets the less-than warning for
                                                // wt_eee.
                                                if (fieldValue != 0m && reader.FieldValueIsLess(pair.Key, compareTo))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("frwnitb", reader, string.Format("Field 'frwnitb.wt_eee' value '{0}' is less than the expected minimum value '-9999' for this field", fieldValue), "id", "Id", firstInvalidRecord);
                                                    firstInvalidRecord = false;
                                                }
                                            }
                                        }
                                        #endregion Check -9999 (low number limit)

                                        #region Check 99999 (high number limit)
                                        if (DoCheckRule(HealthCheckerRuleTypes.CheckNumericHighRange))
                                        {
                                            if (!reader.IsDBNull(pair.Key))
                                            {
                                                decimal fieldValue = reader.GetDecimalSafe(pair.Key);
                                                decimal compareTo = 99999m;
                                                // For example 777777 is reported as above '99999'.
                                                if (fieldValue != 0m && reader.FieldValueIsGreater(pair.Key, compareTo))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("frwnitb", reader, string.Format("Field 'frwnitb.wt_eee' value '{0}' is greater than the expected maximum value '99999' for this field", fieldValue), "id", "Id", firstInvalidRecord);
                                                    firstInvalidRecord = false;
                                                }
                                            }
                                        }
                                        #endregion Check 99999 (high number limit)
                                        break;
                                    #endregion Empty wt_eee field

                                        #region Empty wt_fee field
                                    // With both rules on, GetDecimalSafe is called twice for
                                    // wt_fee on each row, once per block.
                                    case "wt_fee":
                                        #region Check -9999 (low number limit)
                                        if (DoCheckRule(HealthCheckerRuleTypes.CheckNumericLowRange))
                                        {
                                            if (!reader.IsDBNull(pair.Key))
                                            {
                                                decimal fieldValue = reader.GetDecimalSafe(pair.Key);
                                                decimal compareTo = -9999m;
                                                // For example -9999.5 is below the floor and is
                                                // expected to be reported; -9000 passes.
                                                if (fieldValue != 0m && reader.FieldValueIsLess(pair.Key, compareTo))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("frwnitb", reader, string.Format("Field 'frwnitb.wt_fee' value '{0}' is less than the expected minimum value '-9999' for this field", fieldValue), "id", "Id", firstInvalidRecord);
                                                    firstInvalidRecord = false;
                                                }
                                            }
                                        }
                                        #endregion Check -9999 (low number limit)

                                        #region Check 99999 (high number limit)
                                        if (DoCheckRule(HealthCheckerRuleTypes.CheckNumericHighRange))
                                        {
                                            if (!reader.IsDBNull(pair.Key))
                                            {
                                                decimal fieldValue = reader.GetDecimalSafe(pair.Key);
                                                decimal compareTo = 99999m;
                                                // For example 150000 is reported as greater than
                                                // '99999'.
                                                if (fieldValue != 0m && reader.FieldValueIsGreater(pair.Key, compareTo))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("frwnitb", reader, string.Format("Field 'frwnitb.wt_fee' value '{0}' is greater than the expected maximum value '99999' for this field", fieldValue), "id", "Id", firstInvalidRecord);
                                                    firstInvalidRecord = false;
                                                }
                                            }
                                        }
                                        #endregion Check 99999 (high number limit)
                                        break;
                                    #endregion Empty wt_fee field

                                        #region Empty wt_gee field
                                    // The messages here say 'expected' rather than 'allowed',
                                    // matching their level: these are warnings, whereas wt_number
                                    // uses errors.
                                    case "wt_gee":
                                        #region Check -9999 (low number limit)
                                        if (DoCheckRule(HealthCheckerRuleTypes.CheckNumericLowRange))
                                        {
                                            if (!reader.IsDBNull(pair.Key))
                                            {
                                                decimal fieldValue = reader.GetDecimalSafe(pair.Key);
                                                decimal compareTo = -9999m;
                                                // For example -11111 gets the less-than warning for
                                                // wt_gee.
                                                if (fieldValue != 0m && reader.FieldValueIsLess(pair.Key, compareTo))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("frwnitb", reader, string.Format("Field 'frwnitb.wt_gee' value '{0}' is less than the expected minimum value '-9999' for this field", fieldValue), "id", "Id", firstInvalidRecord);
                                                    firstInvalidRecord = false;
                                                }
                                            }
                                        }
                                        #endregion Check -9999 (low number limit)

                                        #region Check 99999 (high number limit)
                                        if (DoCheckRule(HealthCheckerRuleTypes.CheckNumericHighRange))
                                        {
                                            if (!reader.IsDBNull(pair.Key))
                                            {
                                                decimal fieldValue = reader.GetDecimalSafe(pair.Key);
                                                decimal compareTo = 99999m;
                                                // For example 99999.01 is above the limit and is
                                                // expected to be reported.
                                                if (fieldValue != 0m && reader.FieldValueIsGreater(pair.Key, compareTo))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("frwnitb", reader, string.Format("Field 'frwnitb.wt_gee' value '{0}' is greater than the expected maximum value '99999' for this field", fieldValue), "id", "Id", firstInvalidRecord);
                                                    firstInvalidRecord = false;
                                                }
                                            }
                                        }
                                        #endregion Check 99999 (high number limit)
                                        break;
                                    #endregion Empty wt_gee field

                                        #region Empty wt_see field
                                    // wt_see comes after wt_gee in the list, so its messages
                                    // follow wt_gee's within a row.
                                    case "wt_see":
                                        #region Check -9999 (low number limit)
                                        if (DoCheckRule(HealthCheckerRuleTypes.CheckNumericLowRange))
                                        {
                                            if (!reader.IsDBNull(pair.Key))
                                            {
                                                decimal fieldValue = reader.GetDecimalSafe(pair.Key);
                                                decimal compareTo = -9999m;
                                                // For example -25000 is reported as below '-9999'
                                                // for wt_see.
                                                if (fieldValue != 0m && reader.FieldValueIsLess(pair.Key, compareTo))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("frwnitb", reader, string.Format("Field 'frwnitb.wt_see' value '{0}' is less than the expected minimum value '-9999' for this field", fieldValue), "id", "Id", firstInvalidRecord);
                                                    firstInvalidRecord = false;
                                                }
                                            }
                                        }
                                        #endregion Check -9999 (low number limit)

                                        #region Check 99999 (high number limit)
                                        if (DoCheckRule(HealthCheckerRuleTypes.CheckNumericHighRange))
                                        {
                                            if (!reader.IsDBNull(pair.Key))
                                            {
                                                decimal fieldValue = reader.GetDecimalSafe(pair.Key);
                                                decimal compareTo = 99999m;
                                                // For example 300000 gets the greater-than warning
                                                // for wt_see.
                                                if (fieldValue != 0m && reader.FieldValueIsGreater(pair.Key, compareTo))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("frwnitb", reader, string.Format("Field 'frwnitb.wt_see' value '{0}' is greater than the expected maximum value '99999' for this field", fieldValue), "id", "Id", firstInvalidRecord);
                                                    firstInvalidRecord = false;
                                                }
                                            }
                                        }
                                        #endregion Check 99999 (high number limit)
                                        break;
                                    #endregion Empty wt_see field

                                        #region Empty wt_jer field
                                    // wt_jer and wt_jee are checked after the s pair, matching
                                    // their order in the list built above.
                                    case "wt_jer":
                                        #region Check -9999 (low number limit)
                                        if (DoCheckRule(HealthCheckerRuleTypes.CheckNumericLowRange))
                                        {
                                            if (!reader.IsDBNull(pair.Key))
                                            {
                                                decimal fieldValue = reader.GetDecimalSafe(pair.Key);
                                                decimal compareTo = -9999m;
                                                // For example -9999 passes and -10000.5 is reported.
                                                if (fieldValue != 0m && reader.FieldValueIsLess(pair.Key, compareTo))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("frwnitb", reader, string.Format("Field 'frwnitb.wt_jer' value '{0}' is less than the expected minimum value '-9999' for this field", fieldValue), "id", "Id", firstInvalidRecord);
                                                    firstInvalidRecord = false;
                                                }
                                            }
                                        }
                                        #endregion Check -9999 (low number limit)

                                        #region Check 99999 (high number limit)
                                        if (DoCheckRule(HealthCheckerRuleTypes.CheckNumericHighRange))
                                        {
                                            if (!reader.IsDBNull(pair.Key))
                                            {
                                                decimal fieldValue = reader.GetDecimalSafe(pair.Key);
                                                decimal compareTo = 99999m;
                                                // For example 1000000 is reported as above '99999'.
                                                if (fieldValue != 0m && reader.FieldValueIsGreater(pair.Key, compareTo))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("frwnitb", reader, string.Format("Field 'frwnitb.wt_jer' value '{0}' is greater than the expected maximum value '99999' for this field", fieldValue), "id", "Id", firstInvalidRecord);
                                                    firstInvalidRecord = false;
                                                }
                                            }
                                        }
                                        #endregion Check 99999 (high number limit)
                                        break;
                                    #endregion Empty wt_jer field

                                        #region Empty wt_jee field
                                    // Same limits and handling as wt_jer; the two are checked one
                                    // after the other on each row.
                                    case "wt_jee":
                                        #region Check -9999 (low number limit)
                                        if (DoCheckRule(HealthCheckerRuleTypes.CheckNumericLowRange))
                                        {
                                            if (!reader.IsDBNull(pair.Key))
                                            {
                                                decimal fieldValue = reader.GetDecimalSafe(pair.Key);
                                                decimal compareTo = -9999m;
                                                // For example -40000 gets the less-than warning for
                                                // wt_jee.
                                                if (fieldValue != 0m && reader.FieldValueIsLess(pair.Key, compareTo))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("frwnitb", reader, string.Format("Field 'frwnitb.wt_jee' value '{0}' is less than the expected minimum value '-9999' for this field", fieldValue), "id", "Id", firstInvalidRecord);
                                                    firstInvalidRecord = false;
                                                }
                                            }
                                        }
                                        #endregion Check -9999 (low number limit)

                                        #region Check 99999 (high number limit)
                                        if (DoCheckRule(HealthCheckerRuleTypes.CheckNumericHighRange))
                                        {
                                            if (!reader.IsDBNull(pair.Key))
                                            {
                                                decimal fieldValue = reader.GetDecimalSafe(pair.Key);
                                                decimal compareTo = 99999m;
                                                // For example 99999 is the largest value that
                                                // passes.
                                                if (fieldValue != 0m && reader.FieldValueIsGreater(pair.Key, compareTo))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("frwnitb", reader, string.Format("Field 'frwnitb.wt_jee' value '{0}' is greater than the expected maximum value '99999' for this field", fieldValue), "id", "Id", firstInvalidRecord);
                                                    firstInvalidRecord = false;
                                                }
                                            }
                                        }
                                        #endregion Check 99999 (high number limit)
                                        break;
                                    #endregion Empty wt_jee field

                                        #region Empty wt_ler field
                                    // wt_ler follows the j pair; a null or zero value here gives
                                    // no message.
                                    case "wt_ler":
                                        #region Check -9999 (low number limit)
                                        if (DoCheckRule(HealthCheckerRuleTypes.CheckNumericLowRange))
                                        {
                                            if (!reader.IsDBNull(pair.Key))
                                            {
                                                decimal fieldValue = reader.GetDecimalSafe(pair.Key);
                                                decimal compareTo = -9999m;
                                                // For example -10000 is reported, -5 passes.
                                                if (fieldValue != 0m && reader.FieldValueIsLess(pair.Key, compareTo))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("frwnitb", reader, string.Format("Field 'frwnitb.wt_ler' value '{0}' is less than the expected minimum value '-9999' for this field", fieldValue), "id", "Id", firstInvalidRecord);
                                                    firstInvalidRecord = false;
                                                }
                                            }
                                        }
                                        #endregion Check -9999 (low number limit)

                                        #region Check 99999 (high number limit)
                                        if (DoCheckRule(HealthCheckerRuleTypes.CheckNumericHighRange))
                                        {
                                            if (!reader.IsDBNull(pair.Key))
                                            {
                                                decimal fieldValue = reader.GetDecimalSafe(pair.Key);
                                                decimal compareTo = 99999m;
                                                // For example 123456 gets the greater-than warning
                                                // for wt_ler.
                                                if (fieldValue != 0m && reader.FieldValueIsGreater(pair.Key, compareTo))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("frwnitb", reader, string.Format("Field 'frwnitb.wt_ler' value '{0}' is greater than the expected maximum value '99999' for this field", fieldValue), "id", "Id", firstInvalidRecord);
                                                    firstInvalidRecord = false;
                                                }
                                            }
                                        }
                                        #endregion Check 99999 (high number limit)
                                        break;
                                    #endregion Empty wt_ler field

                                        #region Empty wt_lee field
                                    // Same limits and handling as wt_ler.
                                    case "wt_lee":
                                        #region Check -9999 (low number limit)
                                        if (DoCheckRule(HealthCheckerRuleTypes.CheckNumericLowRange))
                                        {
                                            if (!reader.IsDBNull(pair.Key))
                                            {
                                                decimal fieldValue = reader.GetDecimalSafe(pair.Key);
                                                decimal compareTo = -9999m;
                                                // For example -12345 is reported as below the floor
                                                // for wt_lee.
                                                if (fieldValue != 0m && reader.FieldValueIsLess(pair.Key, compareTo))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("frwnitb", reader, string.Format("Field 'frwnitb.wt_lee' value '{0}' is less than the expected minimum value '-9999' for this field", fieldValue), "id", "Id", firstInvalidRecord);
                                                    firstInvalidRecord = false;
                                                }
                                            }
                                        }
                                        #endregion Check -9999 (low number limit)

                                        #region Check 99999 (high number limit)
                                        if (DoCheckRule(HealthCheckerRuleTypes.CheckNumericHighRange))
                                        {
                                            if (!reader.IsDBNull(pair.Key))
                                            {
                                                decimal fieldValue = reader.GetDecimalSafe(pair.Key);
                                                decimal compareTo = 99999m;
                                                // For example 99999.5 is expected to be reported as
                                                // greater than '99999'.
                                                if (fieldValue != 0m && reader.FieldValueIsGreater(pair.Key, compareTo))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("frwnitb", reader, string.Format("Field 'frwnitb.wt_lee' value '{0}' is greater than the expected maximum value '99999' for this field", fieldValue), "id", "Id", firstInvalidRecord);
                                                    firstInvalidRecord = false;
                                                }
                                            }
                                        }
                                        #endregion Check 99999 (high number limit)
                                        break;
                                    #endregion Empty wt_lee field

                                        #region Empty wt_zer field
                                    // wt_zer comes after the l pair; 42 is well within its limits
                                    // and is silent.
                                    case "wt_zer":
                                        #region Check -9999 (low number limit)
                                        if (DoCheckRule(HealthCheckerRuleTypes.CheckNumericLowRange))
                                        {
                                            if (!reader.IsDBNull(pair.Key))
                                            {
                                                decimal fieldValue = reader.GetDecimalSafe(pair.Key);
                                                decimal compareTo = -9999m;
                                                // For example -1 passes; only values below -9999 are
                                                // reported.
                                                if (fieldValue != 0m && reader.FieldValueIsLess(pair.Key, compareTo))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("frwnitb", reader, string.Format("Field 'frwnitb.wt_zer' value '{0}' is less than the expected minimum value '-9999' for this field", fieldValue), "id", "Id", firstInvalidRecord);
                                                    firstInvalidRecord = false;
                                                }
                                            }
                                        }
                                        #endregion Check -9999 (low number limit)

                                        #region Check 99999 (high number limit)
                                        if (DoCheckRule(HealthCheckerRuleTypes.CheckNumericHighRange))
                                        {
                                            if (!reader.IsDBNull(pair.Key))
                                            {
                                                decimal fieldValue = reader.GetDecimalSafe(pair.Key);
                                                decimal compareTo = 99999m;
                                                // For example 200000 gets the greater-than warning
                                                // for wt_zer.
                                                if (fieldValue != 0m && reader.FieldValueIsGreater(pair.Key, compareTo))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("frwnitb", reader, string.Format("Field 'frwnitb.wt_zer' value '{0}' is greater than the expected maximum value '99999' for this field", fieldValue), "id", "Id", firstInvalidRecord);
                                                    firstInvalidRecord = false;
                                                }
                                            }
                                        }
                                        #endregion Check 99999 (high number limit)
                                        break;
                                    #endregion Empty wt_zer field

                                        #region Empty wt_zee field
                                    // Same limits and handling as wt_zer.
                                    case "wt_zee":
                                        #region Check -9999 (low number limit)
                                        if (DoCheckRule(HealthCheckerRuleTypes.CheckNumericLowRange))
                                        {
                                            if (!reader.IsDBNull(pair.Key))
                                            {
                                                decimal fieldValue = reader.GetDecimalSafe(pair.Key);
                                                decimal compareTo = -9999m;
                                                // For example -9999.01 is below the floor and is
                                                // reported for wt_zee.
                                                if (fieldValue != 0m && reader.FieldValueIsLess(pair.Key, compareTo))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("frwnitb", reader, string.Format("Field 'frwnitb.wt_zee' value '{0}' is less than the expected minimum value '-9999' for this field", fieldValue), "id", "Id", firstInvalidRecord);
                                                    firstInvalidRecord = false;
                                                }
                                            }
                                        }
                                        #endregion Check -9999 (low number limit)

                                        #region Check 99999 (high number limit)
                                        if (DoCheckRule(HealthCheckerRuleTypes.CheckNumericHighRange))
                                        {
                                            if (!reader.IsDBNull(pair.Key))
                                            {
                                                decimal fieldValue = reader.GetDecimalSafe(pair.Key);
                                                decimal compareTo = 99999m;
                                                // For example 99998 passes; 100000 is reported.
                                                if (fieldValue != 0m && reader.FieldValueIsGreater(pair.Key, compareTo))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("frwnitb", reader, string.Format("Field 'frwnitb.wt_zee' value '{0}' is greater than the expected maximum value '99999' for this field", fieldValue), "id", "Id", firstInvalidRecord);
                                                    firstInvalidRecord = false;
                                                }
                                            }
                                        }
                                        #endregion Check 99999 (high number limit)
                                        break;
                                    #endregion Empty wt_zee field

                                        #region Empty wt_her field
                                    // wt_her follows the z pair; its findings are warnings
                                    // whatever the row's state.
                                    case "wt_her":
                                        #region Check -9999 (low number limit)
                                        if (DoCheckRule(HealthCheckerRuleTypes.CheckNumericLowRange))
                                        {
                                            if (!reader.IsDBNull(pair.Key))
                                            {
                                                decimal fieldValue = reader.GetDecimalSafe(pair.Key);
                                                decimal compareTo = -9999m;
                                                // For example -9998.75 passes, being above the
                                                // floor.
                                                if (fieldValue != 0m && reader.FieldValueIsLess(pair.Key, compareTo))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("frwnitb", reader, string.Format("Field 'frwnitb.wt_her' value '{0}' is less than the expected minimum value '-9999' for this field", fieldValue), "id", "Id", firstInvalidRecord);
                                                    firstInvalidRecord = false;
                                                }
                                            }
                                        }
                                        #endregion Check -9999 (low number limit)

                                        #region Check 99999 (high number limit)
                                        if (DoCheckRule(HealthCheckerRuleTypes.CheckNumericHighRange))
                                        {
                                            if (!reader.IsDBNull(pair.Key))
                                            {
                                                decimal fieldValue = reader.GetDecimalSafe(pair.Key);
                                                decimal compareTo = 99999m;
                                                // For example 1000000 is reported as greater than
                                                // '99999'.
                                                if (fieldValue != 0m && reader.FieldValueIsGreater(pair.Key, compareTo))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("frwnitb", reader, string.Format("Field 'frwnitb.wt_her' value '{0}' is greater than the expected maximum value '99999' for this field", fieldValue), "id", "Id", firstInvalidRecord);
                                                    firstInvalidRecord = false;
                                                }
                                            }
                                        }
                                        #endregion Check 99999 (high number limit)
                                        break;
                                    #endregion Empty wt_her field

                                        #region Empty wt_hee field
                                    // Same limits and handling as wt_her.
                                    case "wt_hee":
                                        #region Check -9999 (low number limit)
                                        if (DoCheckRule(HealthCheckerRuleTypes.CheckNumericLowRange))
                                        {
                                            if (!reader.IsDBNull(pair.Key))
                                            {
                                                decimal fieldValue = reader.GetDecimalSafe(pair.Key);
                                                decimal compareTo = -9999m;
                                                // For example -18000 gets the less-than warning for
                                                // wt_hee.
                                                if (fieldValue != 0m && reader.FieldValueIsLess(pair.Key, compareTo))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("frwnitb", reader, string.Format("Field 'frwnitb.wt_hee' value '{0}' is less than the expected minimum value '-9999' for this field", fieldValue), "id", "Id", firstInvalidRecord);
                                                    firstInvalidRecord = false;
                                                }
                                            }
                                        }
                                        #endregion Check -9999 (low number limit)

                                        #region Check 99999 (high number limit)
                                        if (DoCheckRule(HealthCheckerRuleTypes.CheckNumericHighRange))
                                        {
                                            if (!reader.IsDBNull(pair.Key))
                                            {
                                                decimal fieldValue = reader.GetDecimalSafe(pair.Key);
                                                decimal compareTo = 99999m;
                                                // For example 99999 passes and 99999.1 is expected
                                                // to be reported.
                                                if (fieldValue != 0m && reader.FieldValueIsGreater(pair.Key, compareTo))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("frwnitb", reader, string.Format("Field 'frwnitb.wt_hee' value '{0}' is greater than the expected maximum value '99999' for this field", fieldValue), "id", "Id", firstInvalidRecord);
                                                    firstInvalidRecord = false;
                                                }
                                            }
                                        }
                                        #endregion Check 99999 (high number limit)
                                        break;
                                    #endregion Empty wt_hee field

                                        #region Empty wt_ier field
                                    // wt_ier follows the h pair; null or zero values give no
                                    // message.
                                    case "wt_ier":
                                        #region Check -9999 (low number limit)
                                        if (DoCheckRule(HealthCheckerRuleTypes.CheckNumericLowRange))
                                        {
                                            if (!reader.IsDBNull(pair.Key))
                                            {
                                                decimal fieldValue = reader.GetDecimalSafe(pair.Key);
                                                decimal compareTo = -9999m;
                                                // For example -20000 is reported as below the floor
                                                // for wt_ier.
                                                if (fieldValue != 0m && reader.FieldValueIsLess(pair.Key, compareTo))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("frwnitb", reader, string.Format("Field 'frwnitb.wt_ier' value '{0}' is less than the expected minimum value '-9999' for this field", fieldValue), "id", "Id", firstInvalidRecord);
                                                    firstInvalidRecord = false;
                                                }
                                            }
                                        }
                                        #endregion Check -9999 (low number limit)

                                        #region Check 99999 (high number limit)
                                        if (DoCheckRule(HealthCheckerRuleTypes.CheckNumericHighRange))
                                        {
                                            if (!reader.IsDBNull(pair.Key))
                                            {
                                                decimal fieldValue = reader.GetDecimalSafe(pair.Key);
                                                decimal compareTo = 99999m;
                                                // For example 100000 gets the greater-than warning
                                                // for wt_ier.
                                                if (fieldValue != 0m && reader.FieldValueIsGreater(pair.Key, compareTo))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("frwnitb", reader, string.Format("Field 'frwnitb.wt_ier' value '{0}' is greater than the expected maximum value '99999' for this field", fieldValue), "id", "Id", firstInvalidRecord);
                                                    firstInvalidRecord = false;
                                                }
                                            }
                                        }
                                        #endregion Check 99999 (high number limit)
                                        break;
                                    #endregion Empty wt_ier field

                                        #region Empty wt_iee field
                                    // Same limits and handling as wt_ier.
                                    case "wt_iee":
                                        #region Check -9999 (low number limit)
                                        if (DoCheckRule(HealthCheckerRuleTypes.CheckNumericLowRange))
                                        {
                                            if (!reader.IsDBNull(pair.Key))
                                            {
                                                decimal fieldValue = reader.GetDecimalSafe(pair.Key);
                                                decimal compareTo = -9999m;
                                                // For example -9999 passes; -10000 is reported.
                                                if (fieldValue != 0m && reader.FieldValueIsLess(pair.Key, compareTo))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("frwnitb", reader, string.Format("Field 'frwnitb.wt_iee' value '{0}' is less than the expected minimum value '-9999' for this field", fieldValue), "id", "Id", firstInvalidRecord);
                                                    firstInvalidRecord = false;
                                                }
                                            }
                                        }
                                        #endregion Check -9999 (low number limit)

                                        #region Check 99999 (high number limit)
                                        if (DoCheckRule(HealthCheckerRuleTypes.CheckNumericHighRange))
                                        {
                                            if (!reader.IsDBNull(pair.Key))
                                            {
                                                decimal fieldValue = reader.GetDecimalSafe(pair.Key);
                                                decimal compareTo = 99999m;
                                                // For example 654321 gets the greater-than warning
                                                // for wt_iee.
                                                if (fieldValue != 0m && reader.FieldValueIsGreater(pair.Key, compareTo))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("frwnitb", reader, string.Format("Field 'frwnitb.wt_iee' value '{0}' is greater than the expected maximum value '99999' for this field", fieldValue), "id", "Id", firstInvalidRecord);
                                                    firstInvalidRecord = false;
                                                }
                                            }
                                        }
                                        #endregion Check 99999 (high number limit)
                                        break;
                                    #endregion Empty wt_iee field

                                        #region Empty wt_mer field
                                    // wt_mer follows the i pair in list order.
                                    case "wt_mer":
                                        #region Check -9999 (low number limit)
                                        if (DoCheckRule(HealthCheckerRuleTypes.CheckNumericLowRange))
                                        {
                                            if (!reader.IsDBNull(pair.Key))
                                            {
                                                decimal fieldValue = reader.GetDecimalSafe(pair.Key);
                                                decimal compareTo = -9999m;
                                                // For example -30000 is reported as below the floor
                                                // for wt_mer.
                                                if (fieldValue != 0m && reader.FieldValueIsLess(pair.Key, compareTo))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("frwnitb", reader, string.Format("Field 'frwnitb.wt_mer' value '{0}' is less than the expected minimum value '-9999' for this field", fieldValue), "id", "Id", firstInvalidRecord);
                                                    firstInvalidRecord = false;
                                                }
                                            }
                                        }
                                        #endregion Check -9999 (low number limit)

                                        #region Check 99999 (high number limit)
                                        if (DoCheckRule(HealthCheckerRuleTypes.CheckNumericHighRange))
                                        {
                                            if (!reader.IsDBNull(pair.Key))
                                            {
                                                decimal fieldValue = reader.GetDecimalSafe(pair.Key);
                                                decimal compareTo = 99999m;
                                                // For example 99999 passes; 120000 is reported.
                                                if (fieldValue != 0m && reader.FieldValueIsGreater(pair.Key, compareTo))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("frwnitb", reader, string.Format("Field 'frwnitb.wt_mer' value '{0}' is greater than the expected maximum value '99999' for this field", fieldValue), "id", "Id", firstInvalidRecord);
                                                    firstInvalidRecord = false;
                                                }
                                            }
                                        }
                                        #endregion Check 99999 (high number limit)
                                        break;
                                    #endregion Empty wt_mer field

                                        #region Empty wt_mee field
                                    // Same limits and handling as wt_mer.
                                    case "wt_mee":
                                        #region Check -9999 (low number limit)
                                        if (DoCheckRule(HealthCheckerRuleTypes.CheckNumericLowRange))
                                        {
                                            if (!reader.IsDBNull(pair.Key))
                                            {
                                                decimal fieldValue = reader.GetDecimalSafe(pair.Key);
                                                decimal compareTo = -9999m;
                                                // For example -9999.5 is below the floor and is
                                                // expected to be reported.
                                                if (fieldValue != 0m && reader.FieldValueIsLess(pair.Key, compareTo))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("frwnitb", reader, string.Format("Field 'frwnitb.wt_mee' value '{0}' is less than the expected minimum value '-9999' for this field", fieldValue), "id", "Id", firstInvalidRecord);
                                                    firstInvalidRecord = false;
                                                }
                                            }
                                        }
                                        #endregion Check -9999 (low number limit)

                                        #region Check 99999 (high number limit)
                                        if (DoCheckRule(HealthCheckerRuleTypes.CheckNumericHighRange))
                                        {
                                            if (!reader.IsDBNull(pair.Key))
                                            {
                                                decimal fieldValue = reader.GetDecimalSafe(pair.Key);
                                                decimal compareTo = 99999m;
                                                // For example 100000.5 gets the greater-than warning
                                                // for wt_mee.
                                                if (fieldValue != 0m && reader.FieldValueIsGreater(pair.Key, compareTo))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("frwnitb", reader, string.Format("Field 'frwnitb.wt_mee' value '{0}' is greater than the expected maximum value '99999' for this field", fieldValue), "id", "Id", firstInvalidRecord);
                                                    firstInvalidRecord = false;
                                                }
                                            }
                                        }
                                        #endregion Check 99999 (high number limit)
                                        break;
                                    #endregion Empty wt_mee field

                                        #region Empty wt_ver field
                                    // wt_ver follows the m pair; its range findings are warnings.
                                    case "wt_ver":
                                        #region Check -9999 (low number limit)
                                        if (DoCheckRule(HealthCheckerRuleTypes.CheckNumericLowRange))
                                        {
                                            if (!reader.IsDBNull(pair.Key))
                                            {
                                                decimal fieldValue = reader.GetDecimalSafe(pair.Key);
                                                decimal compareTo = -9999m;
                                                // For example -10000 is reported; -999 passes.
                                                if (fieldValue != 0m && reader.FieldValueIsLess(pair.Key, compareTo))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("frwnitb", reader, string.Format("Field 'frwnitb.wt_ver' value '{0}' is less than the expected minimum value '-9999' for this field", fieldValue), "id", "Id", firstInvalidRecord);
                                                    firstInvalidRecord = false;
                                                }
                                            }
                                        }
                                        #endregion Check -9999 (low number limit)

                                        #region Check 99999 (high number limit)
                                        if (DoCheckRule(HealthCheckerRuleTypes.CheckNumericHighRange))
                                        {
                                            if (!reader.IsDBNull(pair.Key))
                                            {
                                                decimal fieldValue = reader.GetDecimalSafe(pair.Key);
                                                decimal compareTo = 99999m;
                                                // For example 99998 passes; 400000 is reported.
                                                if (fieldValue != 0m && reader.FieldValueIsGreater(pair.Key, compareTo))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("frwnitb", reader, string.Format("Field 'frwnitb.wt_ver' value '{0}' is greater than the expected maximum value '99999' for this field", fieldValue), "id", "Id", firstInvalidRecord);
                                                    firstInvalidRecord = false;
                                                }
                                            }
                                        }
                                        #endregion Check 99999 (high number limit)
                                        break;
                                    #endregion Empty wt_ver field

                                        #region Empty wt_vee field
                                    // Same limits and handling as wt_ver.
                                    case "wt_vee":
                                        #region Check -9999 (low number limit)
                                        if (DoCheckRule(HealthCheckerRuleTypes.CheckNumericLowRange))
                                        {
                                            if (!reader.IsDBNull(pair.Key))
                                            {
                                                decimal fieldValue = reader.GetDecimalSafe(pair.Key);
                                                decimal compareTo = -9999m;
                                                // For example -55555 gets the less-than warning for
                                                // wt_vee.
                                                if (fieldValue != 0m && reader.FieldValueIsLess(pair.Key, compareTo))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("frwnitb", reader, string.Format("Field 'frwnitb.wt_vee' value '{0}' is less than the expected minimum value '-9999' for this field", fieldValue), "id", "Id", firstInvalidRecord);
                                                    firstInvalidRecord = false;
                                                }
                                            }
                                        }
                                        #endregion Check -9999 (low number limit)

                                        #region Check 99999 (high number limit)
                                        if (DoCheckRule(HealthCheckerRuleTypes.CheckNumericHighRange))
                                        {
                                            if (!reader.IsDBNull(pair.Key))
                                            {
                                                decimal fieldValue = reader.GetDecimalSafe(pair.Key);
                                                decimal compareTo = 99999m;
                                                // For example 99999.9 is expected to be reported as
                                                // greater than '99999'.
                                                if (fieldValue != 0m && reader.FieldValueIsGreater(pair.Key, compareTo))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("frwnitb", reader, string.Format("Field 'frwnitb.wt_vee' value '{0}' is greater than the expected maximum value '99999' for this field", fieldValue), "id", "Id", firstInvalidRecord);
                                                    firstInvalidRecord = false;
                                                }
                                            }
                                        }
                                        #endregion Check 99999 (high number limit)
                                        break;
                                    #endregion Empty wt_vee field

                                        #region Empty wt_ner field
                                    // wt_ner follows the v pair in list order.
                                    case "wt_ner":
                                        #region Check -9999 (low number limit)
                                        if (DoCheckRule(HealthCheckerRuleTypes.CheckNumericLowRange))
                                        {
                                            if (!reader.IsDBNull(pair.Key))
                                            {
                                                decimal fieldValue = reader.GetDecimalSafe(pair.Key);
                                                decimal compareTo = -9999m;
                                                // For example -9999 passes and -9999.9 is reported.
                                                if (fieldValue != 0m && reader.FieldValueIsLess(pair.Key, compareTo))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("frwnitb", reader, string.Format("Field 'frwnitb.wt_ner' value '{0}' is less than the expected minimum value '-9999' for this field", fieldValue), "id", "Id", firstInvalidRecord);
                                                    firstInvalidRecord = false;
                                                }
                                            }
                                        }
                                        #endregion Check -9999 (low number limit)

                                        #region Check 99999 (high number limit)
                                        if (DoCheckRule(HealthCheckerRuleTypes.CheckNumericHighRange))
                                        {
                                            if (!reader.IsDBNull(pair.Key))
                                            {
                                                decimal fieldValue = reader.GetDecimalSafe(pair.Key);
                                                decimal compareTo = 99999m;
                                                // For example 110000 gets the greater-than warning
                                                // for wt_ner.
                                                if (fieldValue != 0m && reader.FieldValueIsGreater(pair.Key, compareTo))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("frwnitb", reader, string.Format("Field 'frwnitb.wt_ner' value '{0}' is greater than the expected maximum value '99999' for this field", fieldValue), "id", "Id", firstInvalidRecord);
                                                    firstInvalidRecord = false;
                                                }
                                            }
                                        }
                                        #endregion Check 99999 (high number limit)
                                        break;
                                    #endregion Empty wt_ner field

                                        #region Empty wt_nee field
                                    // Same limits and handling as wt_ner.
                                    case "wt_nee":
                                        #region Check -9999 (low number limit)
                                        if (DoCheckRule(HealthCheckerRuleTypes.CheckNumericLowRange))
                                        {
                                            if (!reader.IsDBNull(pair.Key))
                                            {
                                                decimal fieldValue = reader.GetDecimalSafe(pair.Key);
                                                decimal compareTo = -9999m;
                                                // For example -60000 is reported as below the floor
                                                // for wt_nee.
                                                if (fieldValue != 0m && reader.FieldValueIsLess(pair.Key, compareTo))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("frwnitb", reader, string.Format("Field 'frwnitb.wt_nee' value '{0}' is less than the expected minimum value '-9999' for this field", fieldValue), "id", "Id", firstInvalidRecord);
                                                    firstInvalidRecord = false;
                                                }
                                            }
                                        }
                                        #endregion Check -9999 (low number limit)

                                        #region Check 99999 (high number limit)
                                        if (DoCheckRule(HealthCheckerRuleTypes.CheckNumericHighRange))
                                        {
                                            if (!reader.IsDBNull(pair.Key))
                                            {
                                                decimal fieldValue = reader.GetDecimalSafe(pair.Key);
                                                decimal compareTo = 99999m;
                                                // For example 99999 passes; 100001 is reported.
                                                if (fieldValue != 0m && reader.FieldValueIsGreater(pair.Key, compareTo))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("frwnitb", reader, string.Format("Field 'frwnitb.wt_nee' value '{0}' is greater than the expected maximum value '99999' for this field", fieldValue), "id", "Id", firstInvalidRecord);
                                                    firstInvalidRecord = false;
                                                }
                                            }
                                        }
                                        #endregion Check 99999 (high number limit)
                                        break;
                                    #endregion Empty wt_nee field

                                        #region Empty wt_ker field
                                    // wt_ker follows the n pair and comes just before the last
                                    // entry in the list.
                                    case "wt_ker":
                                        #region Check -9999 (low number limit)
                                        if (DoCheckRule(HealthCheckerRuleTypes.CheckNumericLowRange))
                                        {
                                            if (!reader.IsDBNull(pair.Key))
                                            {
                                                decimal fieldValue = reader.GetDecimalSafe(pair.Key);
                                                decimal compareTo = -9999m;
                                                // For example -10000 gets the less-than warning for
                                                // wt_ker.
                                                if (fieldValue != 0m && reader.FieldValueIsLess(pair.Key, compareTo))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("frwnitb", reader, string.Format("Field 'frwnitb.wt_ker' value '{0}' is less than the expected minimum value '-9999' for this field", fieldValue), "id", "Id", firstInvalidRecord);
                                                    firstInvalidRecord = false;
                                                }
                                            }
                                        }
                                        #endregion Check -9999 (low number limit)

                                        #region Check 99999 (high number limit)
                                        if (DoCheckRule(HealthCheckerRuleTypes.CheckNumericHighRange))
                                        {
                                            if (!reader.IsDBNull(pair.Key))
                                            {
                                                decimal fieldValue = reader.GetDecimalSafe(pair.Key);
                                                decimal compareTo = 99999m;
                                                // For example 999999 is reported as greater than
                                                // '99999'.
                                                if (fieldValue != 0m && reader.FieldValueIsGreater(pair.Key, compareTo))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("frwnitb", reader, string.Format("Field 'frwnitb.wt_ker' value '{0}' is greater than the expected maximum value '99999' for this field", fieldValue), "id", "Id", firstInvalidRecord);
                                                    firstInvalidRecord = false;
                                                }
                                            }
                                        }
                                        #endregion Check 99999 (high number limit)
                                        break;
                                    #endregion Empty wt_ker field

                                        #region Empty wt_kee field
                                    // wt_kee is the last case reached on each row; after it the
                                    // loop moves to the next row or ends.
                                    case "wt_kee":
                                        #region Check -9999 (low number limit)
                                        if (DoCheckRule(HealthCheckerRuleTypes.CheckNumericLowRange))
                                        {
                                            if (!reader.IsDBNull(pair.Key))
                                            {
                                                decimal fieldValue = reader.GetDecimalSafe(pair.Key);
                                                decimal compareTo = -9999m;
                                                // For example -9999 passes; -12000 is reported for
                                                // wt_kee.
                                                if (fieldValue != 0m && reader.FieldValueIsLess(pair.Key, compareTo))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("frwnitb", reader, string.Format("Field 'frwnitb.wt_kee' value '{0}' is less than the expected minimum value '-9999' for this field", fieldValue), "id", "Id", firstInvalidRecord);
                                                    firstInvalidRecord = false;
                                                }
                                            }
                                        }
                                        #endregion Check -9999 (low number limit)

                                        #region Check 99999 (high number limit)
                                        if (DoCheckRule(HealthCheckerRuleTypes.CheckNumericHighRange))
                                        {
                                            if (!reader.IsDBNull(pair.Key))
                                            {
                                                decimal fieldValue = reader.GetDecimalSafe(pair.Key);
                                                decimal compareTo = 99999m;
                                                // For example 100000 gets the greater-than warning
                                                // for wt_kee.
                                                if (fieldValue != 0m && reader.FieldValueIsGreater(pair.Key, compareTo))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("frwnitb", reader, string.Format("Field 'frwnitb.wt_kee' value '{0}' is greater than the expected maximum value '99999' for this field", fieldValue), "id", "Id", firstInvalidRecord);
                                                    firstInvalidRecord = false;
                                                }
                                            }
                                        }
                                        #endregion Check 99999 (high number limit)
                                        break;
                                        #endregion Empty wt_kee field
                                }
                            }
                        }

                        // Closed once the scan ends, whether it ran to the last row or stopped on
                        // cancellation, before the duplicate query opens a second reader.
                        reader.Close();
                        reader = null;
                    }

                    // Closes the timing entry begun before the scan; it runs even when the reader
                    // came back null.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.frwnitb,Summary,Invalid values");
                }

                #region General Table Check
                // The duplicate timing entries are written whenever this rule is on, even if the
                // test just below then skips the query.
                if (DoCheckRule(HealthCheckerRuleTypes.CheckDuplicates))
                {
                    // The key must match the one passed to LogEndTime at the end of this block so
                    // the duplicate timing pair closes.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.frwnitb,Summary,Duplicates");

                    #region Check duplicates in primary key
                    // The query is skipped after a cancellation, during a pre-migration check, or
                    // when the table has no id column. The pre-migration case mirrors the id rule
                    // above, where zero ids are also accepted in that mode.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && tableFields.Contains("id"))
                    {
                        // Shown only when the duplicate query is about to run.
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

                        // Each returned row is one id value that occurs more than once, with its
                        // count. For example ids 5, 5, 5, 7, 7 and 9 give two rows, one for 5 and
                        // one for 7; an id seen only once never appears.
                        OleDbDataReader reader = Database.GetDataReader("SELECT id, count(*) FROM frwnitb GROUP BY id HAVING count(*) > 1", "frwnitb");
                        // A null reader means no duplicate findings are reported, but the end
                        // timing below is still logged.
                        if (reader != null)
                        {
                            // Counts duplicate rows only to decide when the first-problem flag is
                            // passed as true.
                            int recordCount = 0;
                            // Unlike the row scan, this loop does not test ProcessCancelled
                            // between rows, so it runs to the end of the grouped result.
                            while (reader.Read())
                            {
                                // recordCount == 0 is true for the first duplicate and again after
                                // each reset. GetExpression supplies the id text shown in the
                                // message, and the finding is always an error.
                                HealthCheckerFeedback.LogTableError("frwnitb", reader, "Duplicate values '" + reader.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", recordCount == 0);
                                recordCount++;
                                // The reset keeps the counter between 0 and 99,999. With 250,000
                                // duplicate ids, true is passed for the 1st, the 100,001st and the
                                // 200,001st.
                                if (recordCount == 100000) recordCount = 0;
                            }

                            // Closes the duplicate reader before the timing entry ends.
                            reader.Close();
                            reader = null;
                        }
                    }
                    #endregion Check duplicates in primary key

                    // Ends the duplicate timing whether or not the query ran.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.frwnitb,Summary,Duplicates");
                }
                #endregion General Table Check
            }

            // Closes the phase begun at the top; it runs for every call, including when the table
            // does not exist.
            HealthCheckerFeedback.LogPhaseEnd();
        }
    }
}
