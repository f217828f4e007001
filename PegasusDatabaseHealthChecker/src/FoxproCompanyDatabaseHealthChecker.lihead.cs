/*
 * Scans the lihead table for values that break per-column rules and for repeated id values, and
 * reports each finding through HealthCheckerFeedback. The single method first reads the table's
 * column names. For each column that exists it builds three work lists: columns to probe by
 * reading, date columns to test for very old years, and columns with empty-value or numeric-range
 * rules. DoCheckRule gates the first two lists as they are built. One forward pass over an OleDb
 * reader applies all three lists row by row, sharing an isFixable flag that each report receives
 * and that most findings clear. A second grouped query reports duplicated ids, and phase and
 * timing log calls bracket both passes in matching start and end pairs.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Data;
using System.Data.OleDb;
using System.Linq;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
  internal partial class FoxproCompanyDatabaseHealthChecker : CoreHealthChecker
  {
     #region Methods
        /// <summary>
        /// Runs every lihead check inside one logged phase and returns nothing; results exist only
        /// as feedback entries. It depends on Database, DoCheckRule, IsPreMigrationHealthCheck and
        /// VariantBlankDate from the wider class, and on the extension methods imported above for
        /// typed reads and bound comparisons.
        /// </summary>
        private void ValidateTable_lihead()
        {
            // The phase opened here is closed by the LogPhaseEnd at the bottom of the method. That
            // call sits outside the table-exists test, so a missing table still produces an opened
            // and closed phase with nothing in between.
            HealthCheckerFeedback.LogPhaseStart("Table lihead", "lihead", "Headers");
            // When the table is absent, every check is skipped and nothing further is logged for
            // the table in this method.
            if (Database.DoesTableExist("lihead"))
            {
                // Every later decision is driven by this array: a check is queued only for a
                // column found here, so the same method copes with tables that lack some columns.
                // The reader ordinals computed below also rely on this array listing columns in
                // the same order as SELECT * returns them.
                string[] fieldNames = Database.GetAllFieldNames("lihead");
                // Holds plain column names rather than ordinals, because the scan reads these
                // columns by name through the reader indexer. In the scan, a listed column is only
                // read and turned into a string; a value that cannot be read is what gets
                // reported.
                List<string> zeroCheckFields = new List<string>();
                // Each column in this run of tests needs the Type0GreaterThanZeroCheck rule
                // enabled and its presence in fieldNames. With the rule off, the list stays empty
                // and the probe loop in the scan does nothing. The order of addition sets the
                // order in which columns are probed and reported.
                if (DoCheckRule(HealthCheckerRuleTypes.Type0GreaterThanZeroCheck) && fieldNames.Contains("id"))
                    zeroCheckFields.Add("id");
                if (DoCheckRule(HealthCheckerRuleTypes.Type0GreaterThanZeroCheck) && fieldNames.Contains("lh_sdis1"))
                    zeroCheckFields.Add("lh_sdis1");
                if (DoCheckRule(HealthCheckerRuleTypes.Type0GreaterThanZeroCheck) && fieldNames.Contains("lh_sdis2"))
                    zeroCheckFields.Add("lh_sdis2");
                if (DoCheckRule(HealthCheckerRuleTypes.Type0GreaterThanZeroCheck) && fieldNames.Contains("lh_odisc"))
                    zeroCheckFields.Add("lh_odisc");
                if (DoCheckRule(HealthCheckerRuleTypes.Type0GreaterThanZeroCheck) && fieldNames.Contains("lh_exvat"))
                    zeroCheckFields.Add("lh_exvat");
                if (DoCheckRule(HealthCheckerRuleTypes.Type0GreaterThanZeroCheck) && fieldNames.Contains("lh_vat"))
                    zeroCheckFields.Add("lh_vat");
                if (DoCheckRule(HealthCheckerRuleTypes.Type0GreaterThanZeroCheck) && fieldNames.Contains("lh_sdays1"))
                    zeroCheckFields.Add("lh_sdays1");
                if (DoCheckRule(HealthCheckerRuleTypes.Type0GreaterThanZeroCheck) && fieldNames.Contains("lh_sdays2"))
                    zeroCheckFields.Add("lh_sdays2");
                if (DoCheckRule(HealthCheckerRuleTypes.Type0GreaterThanZeroCheck) && fieldNames.Contains("lh_samnt1"))
                    zeroCheckFields.Add("lh_samnt1");
                if (DoCheckRule(HealthCheckerRuleTypes.Type0GreaterThanZeroCheck) && fieldNames.Contains("lh_samnt2"))
                    zeroCheckFields.Add("lh_samnt2");
                if (DoCheckRule(HealthCheckerRuleTypes.Type0GreaterThanZeroCheck) && fieldNames.Contains("lh_overval"))
                    zeroCheckFields.Add("lh_overval");
                if (DoCheckRule(HealthCheckerRuleTypes.Type0GreaterThanZeroCheck) && fieldNames.Contains("lh_priorty"))
                    zeroCheckFields.Add("lh_priorty");
                if (DoCheckRule(HealthCheckerRuleTypes.Type0GreaterThanZeroCheck) && fieldNames.Contains("lh_dcontr"))
                    zeroCheckFields.Add("lh_dcontr");
                if (DoCheckRule(HealthCheckerRuleTypes.Type0GreaterThanZeroCheck) && fieldNames.Contains("lh_fcdec"))
                    zeroCheckFields.Add("lh_fcdec");
                if (DoCheckRule(HealthCheckerRuleTypes.Type0GreaterThanZeroCheck) && fieldNames.Contains("lh_fcrate"))
                    zeroCheckFields.Add("lh_fcrate");
                if (DoCheckRule(HealthCheckerRuleTypes.Type0GreaterThanZeroCheck) && fieldNames.Contains("lh_editx"))
                    zeroCheckFields.Add("lh_editx");
                if (DoCheckRule(HealthCheckerRuleTypes.Type0GreaterThanZeroCheck) && fieldNames.Contains("lh_edivn"))
                    zeroCheckFields.Add("lh_edivn");
                // Each entry pairs a reader ordinal with the column name used in messages. The
                // value from GetArrayIndex is shifted by one because the scan query puts RecNo()
                // as recno in front of *, moving every table column one place to the right. For
                // example, a column at position 0 of fieldNames is read at ordinal 1.
                List<KeyValuePair<int, string>> pre1899DateFields = new List<KeyValuePair<int, string>>();
                // The date columns are queued only when Type1Pre1899DateCheck is enabled. A date
                // column missing from this table is simply not checked, and no message says so.
                if (DoCheckRule(HealthCheckerRuleTypes.Type1Pre1899DateCheck) && fieldNames.Contains("datecreated"))
                    pre1899DateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datecreated") + 1, "datecreated"));
                if (DoCheckRule(HealthCheckerRuleTypes.Type1Pre1899DateCheck) && fieldNames.Contains("datemodified"))
                    pre1899DateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datemodified") + 1, "datemodified"));
                if (DoCheckRule(HealthCheckerRuleTypes.Type1Pre1899DateCheck) && fieldNames.Contains("lh_date"))
                    pre1899DateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("lh_date") + 1, "lh_date"));
                if (DoCheckRule(HealthCheckerRuleTypes.Type1Pre1899DateCheck) && fieldNames.Contains("lh_prodate"))
                    pre1899DateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("lh_prodate") + 1, "lh_prodate"));
                if (DoCheckRule(HealthCheckerRuleTypes.Type1Pre1899DateCheck) && fieldNames.Contains("lh_quodate"))
                    pre1899DateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("lh_quodate") + 1, "lh_quodate"));
                if (DoCheckRule(HealthCheckerRuleTypes.Type1Pre1899DateCheck) && fieldNames.Contains("lh_credate"))
                    pre1899DateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("lh_credate") + 1, "lh_credate"));
                if (DoCheckRule(HealthCheckerRuleTypes.Type1Pre1899DateCheck) && fieldNames.Contains("lh_invdate"))
                    pre1899DateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("lh_invdate") + 1, "lh_invdate"));
                if (DoCheckRule(HealthCheckerRuleTypes.Type1Pre1899DateCheck) && fieldNames.Contains("lh_deldate"))
                    pre1899DateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("lh_deldate") + 1, "lh_deldate"));
                if (DoCheckRule(HealthCheckerRuleTypes.Type1Pre1899DateCheck) && fieldNames.Contains("lh_orddate"))
                    pre1899DateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("lh_orddate") + 1, "lh_orddate"));
                if (DoCheckRule(HealthCheckerRuleTypes.Type1Pre1899DateCheck) && fieldNames.Contains("lh_due"))
                    pre1899DateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("lh_due") + 1, "lh_due"));
                if (DoCheckRule(HealthCheckerRuleTypes.Type1Pre1899DateCheck) && fieldNames.Contains("lh_scontr"))
                    pre1899DateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("lh_scontr") + 1, "lh_scontr"));
                if (DoCheckRule(HealthCheckerRuleTypes.Type1Pre1899DateCheck) && fieldNames.Contains("lh_econtr"))
                    pre1899DateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("lh_econtr") + 1, "lh_econtr"));
                if (DoCheckRule(HealthCheckerRuleTypes.Type1Pre1899DateCheck) && fieldNames.Contains("lh_edidate"))
                    pre1899DateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("lh_edidate") + 1, "lh_edidate"));
                // This list is filled without consulting DoCheckRule, so it is non-empty whenever
                // any of these columns exists; the rule switches are tested per row inside the
                // switch instead. The names added here must match the case labels exactly, because
                // a queued name with no matching case is looped over but gets no check.
                List<KeyValuePair<int, string>> constraintCheckFields = new List<KeyValuePair<int, string>>();
                if (fieldNames.Contains("id"))
                    constraintCheckFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("id") + 1, "id"));
                if (fieldNames.Contains("datecreated"))
                    constraintCheckFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datecreated") + 1, "datecreated"));
                if (fieldNames.Contains("datemodified"))
                    constraintCheckFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datemodified") + 1, "datemodified"));
                // state is queued so its own empty-value rule can run, but environmentIsLive reads
                // state by name, not through this entry, so removing state from this list would
                // not change the live test.
                if (fieldNames.Contains("state"))
                    constraintCheckFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("state") + 1, "state"));
                if (fieldNames.Contains("lh_sdis1"))
                    constraintCheckFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("lh_sdis1") + 1, "lh_sdis1"));
                if (fieldNames.Contains("lh_sdis2"))
                    constraintCheckFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("lh_sdis2") + 1, "lh_sdis2"));
                if (fieldNames.Contains("lh_odisc"))
                    constraintCheckFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("lh_odisc") + 1, "lh_odisc"));
                if (fieldNames.Contains("lh_exvat"))
                    constraintCheckFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("lh_exvat") + 1, "lh_exvat"));
                if (fieldNames.Contains("lh_vat"))
                    constraintCheckFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("lh_vat") + 1, "lh_vat"));
                if (fieldNames.Contains("lh_sdays1"))
                    constraintCheckFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("lh_sdays1") + 1, "lh_sdays1"));
                if (fieldNames.Contains("lh_sdays2"))
                    constraintCheckFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("lh_sdays2") + 1, "lh_sdays2"));
                if (fieldNames.Contains("lh_samnt1"))
                    constraintCheckFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("lh_samnt1") + 1, "lh_samnt1"));
                if (fieldNames.Contains("lh_samnt2"))
                    constraintCheckFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("lh_samnt2") + 1, "lh_samnt2"));
                if (fieldNames.Contains("lh_overval"))
                    constraintCheckFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("lh_overval") + 1, "lh_overval"));
                if (fieldNames.Contains("lh_priorty"))
                    constraintCheckFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("lh_priorty") + 1, "lh_priorty"));
                if (fieldNames.Contains("lh_dcontr"))
                    constraintCheckFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("lh_dcontr") + 1, "lh_dcontr"));
                if (fieldNames.Contains("lh_fcdec"))
                    constraintCheckFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("lh_fcdec") + 1, "lh_fcdec"));
                if (fieldNames.Contains("lh_fcrate"))
                    constraintCheckFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("lh_fcrate") + 1, "lh_fcrate"));
                if (fieldNames.Contains("lh_editx"))
                    constraintCheckFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("lh_editx") + 1, "lh_editx"));
                if (fieldNames.Contains("lh_edivn"))
                    constraintCheckFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("lh_edivn") + 1, "lh_edivn"));
                // The reader pass is skipped only when all three lists are empty. Because
                // constraintCheckFields ignores the rule switches, the table is still read row by
                // row whenever one of its columns exists, even with every range and empty-value
                // rule switched off.
                if (zeroCheckFields.Count > 0 || pre1899DateFields.Count > 0 || constraintCheckFields.Count > 0)
                {
                    // The start-time key below must be identical to the LogEndTime key after the
                    // scan. That end call is made even when no reader is obtained, so the pair
                    // stays balanced.
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.lihead,Summary,Invalid values");
                    // RecNo() is selected as the first column ahead of all table columns. That
                    // extra column is why every ordinal stored above is offset by one. A null
                    // result skips the row loop, but the end time is still logged.
                    OleDbDataReader odr = Database.GetDataReader("SELECT RecNo() as recno, * FROM lihead", "lihead");
                    if (odr != null)
                    {
                        // count and batches only drive progress messages. count rises once per
                        // probe read in zeroCheckFields, not once per row. For example, with 4
                        // probe columns a batch message appears every 25000 rows, and with no
                        // probe columns no batch message appears at all.
                        int count = 0;
                        // isFixable is shared across the whole scan and is never reset between
                        // rows. It starts true, is passed to every probe, empty-value and range
                        // report, and is set false after each of those reports. So only reports
                        // made before the first such finding receive true. The date reports pass
                        // true literally and leave the flag unchanged.
                        bool isFixable = true;
                        int batches = 0;
                        string value = string.Empty;
                        // Cancellation is tested before each Read, so a cancel request stops the
                        // scan at the next row boundary. The reader is still closed after the
                        // loop.
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && odr.Read())
                        {
                            // Rebuilt for every row. It records the columns whose probe read
                            // failed with InvalidOperationException on this row. The constraint
                            // loop skips those columns, so the same unreadable value is not read
                            // again through the typed getters and reported a second time.
                            List<string> valueRetrievalFailedFields = new List<string>();
                            foreach (string fieldName in zeroCheckFields)
                            {
                                try
                                {
                                    // Reading through the indexer makes the provider convert the
                                    // stored value. A conversion failure surfaces here as an
                                    // exception, which is the actual test this loop performs.
                                    value = odr[fieldName].ToString();
                                }
                                catch (InvalidOperationException ioex)
                                {
                                    // This provider message gets a fuller explanation, namely that
                                    // the stored value is probably too large for the field. Any
                                    // other InvalidOperationException reports the raw message
                                    // instead. Both report with the current isFixable, which is
                                    // cleared afterwards.
                                    if (ioex.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("lihead", odr, "Cannot read value from 'lihead." + fieldName + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", isFixable);
                                    else
                                        HealthCheckerFeedback.LogTableError("lihead", odr, "Cannot read value from 'lihead." + fieldName + "'. Reason: " + ioex.Message + ".", "id", "Id", isFixable);
                                    // Only this catch records the column as failed. That makes the
                                    // constraint switch skip the column for the rest of this row.
                                    valueRetrievalFailedFields.Add(fieldName);
                                    isFixable = false;
                                }
                                catch (Exception ex)
                                {
                                    // Other exception types are logged and clear isFixable, but
                                    // they do not add the column to valueRetrievalFailedFields.
                                    // The constraint checks therefore still read that column on
                                    // this row.
                                    HealthCheckerFeedback.LogTableError("lihead", odr, "Cannot read value from 'lihead." + fieldName + "'. Reason: " + ex.Message + ".", "id", "Id", isFixable);
                                    isFixable = false;
                                }
                                ++count;
                                // After 100000 probe reads the batch number advances and count
                                // restarts, so each message marks another block of 100000 reads.
                                // For example, 250000 reads produce messages for batches 1 and 2
                                // only.
                                if (count == 100000)
                                {
                                    ++batches;
                                    HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", batches));
                                    count = 0;
                                }
                            }
                            // Null dates are skipped. Years below 1899 are reported in two grades:
                            // before 1753 the finding is an error, and from 1753 to 1898 it is a
                            // warning. From 1899 on, the date passes. For example, 1700 gives an
                            // error, 1850 a warning and 1950 nothing.
                            foreach (KeyValuePair<int, string> vi in pre1899DateFields)
                            {
                                // The null test must come first because ADO.NET typed getters such
                                // as GetDateTime do not return DBNull values.
                                if (!odr.IsDBNull(vi.Key))
                                {
                                    // The column must hold a type the provider returns as
                                    // DateTime. The value is read once for the year test and again
                                    // for the message.
                                    if (odr.GetDateTime(vi.Key).Year < 1899 )
                                    {
                                        DateTime od = odr.GetDateTime(vi.Key);
                                        if (od.Year < 1753)
                                            HealthCheckerFeedback.LogTableError("lihead", odr, "Invalid date '" + od.ToString("dd/MM/yyyy") + "' in field '" + vi.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                        else
                                            HealthCheckerFeedback.LogTableWarning("lihead", odr, "Suspect date '" + od.ToString("dd/MM/yyyy") + "' in field '" + vi.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                    }
                                }
                            }
                            // Computed once per row, before the constraint loop. A row counts as
                            // live only when a state column exists and its value's text is exactly
                            // "2". On a live row, empty-value findings are logged as warnings
                            // instead of errors. Without a state column, every row is treated as
                            // not live.
                            bool environmentIsLive = (fieldNames.Contains("state") && odr["state"].ToString() == "2");
                            foreach (KeyValuePair<int, string> vi in constraintCheckFields)
                            {
                                // A column that failed the probe on this row is skipped entirely,
                                // including both of its range checks, so no typed read is
                                // attempted on it.
                                if (!valueRetrievalFailedFields.Contains(vi.Value))
                                {
                                    // Each case tests its own rule switch per row, so enabling or
                                    // disabling a rule needs no change to the lists above. A
                                    // queued name without a case here is silently ignored.
                                    switch (vi.Value)
                                    {
                                        case "id":
                                            if (DoCheckRule(HealthCheckerRuleTypes.Type6NullOrEmptyFieldCheck))
                                            {
                                                // Operator precedence makes this IsDBNull(...) ||
                                                // (value == 0 && !IsPreMigrationHealthCheck). A null
                                                // id is reported whenever this rule is on, while an
                                                // id of 0 is reported only outside a pre-migration
                                                // check. For example, with IsPreMigrationHealthCheck
                                                // true, 0 passes and null is reported.
                                                if (odr.IsDBNull(vi.Key) || odr.GetDecimalSafe(vi.Key) == 0 && !IsPreMigrationHealthCheck)
                                                {
                                                    // The same finding is a warning on a live row and an
                                                    // error otherwise. Either way, isFixable is cleared
                                                    // afterwards.
                                                    if (environmentIsLive)
                                                        HealthCheckerFeedback.LogTableWarning("lihead", odr, "Field 'lihead.id' value is empty but should have a value", "id", "Id", isFixable);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("lihead", odr, "Field 'lihead.id' value is empty but should have a value", "id", "Id", isFixable);
                                                    isFixable = false;
                                                }
                                            }
                                            break;
                                        case "datecreated":
                                            if (DoCheckRule(HealthCheckerRuleTypes.Type6NullOrEmptyFieldCheck))
                                            {
                                                // A null date, or one equal to VariantBlankDate,
                                                // counts as empty. Unlike the id case, there is no
                                                // pre-migration exemption. GetDateTime is called
                                                // directly, so the column must hold a DateTime
                                                // value.
                                                if (odr.IsDBNull(vi.Key) || odr.GetDateTime(vi.Key) == VariantBlankDate)
                                                {
                                                    if (environmentIsLive)
                                                        HealthCheckerFeedback.LogTableWarning("lihead", odr, "Field 'lihead.datecreated' value is empty but should have a value", "id", "Id", isFixable);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("lihead", odr, "Field 'lihead.datecreated' value is empty but should have a value", "id", "Id", isFixable);
                                                    isFixable = false;
                                                }
                                            }
                                            break;
                                        case "datemodified":
                                            if (DoCheckRule(HealthCheckerRuleTypes.Type6NullOrEmptyFieldCheck))
                                            {
                                                // Applies the same empty rule as datecreated, with
                                                // the datemodified name in the messages.
                                                if (odr.IsDBNull(vi.Key) || odr.GetDateTime(vi.Key) == VariantBlankDate)
                                                {
                                                    if (environmentIsLive)
                                                        HealthCheckerFeedback.LogTableWarning("lihead", odr, "Field 'lihead.datemodified' value is empty but should have a value", "id", "Id", isFixable);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("lihead", odr, "Field 'lihead.datemodified' value is empty but should have a value", "id", "Id", isFixable);
                                                    isFixable = false;
                                                }
                                            }
                                            break;
                                        case "state":
                                            if (DoCheckRule(HealthCheckerRuleTypes.Type6NullOrEmptyFieldCheck))
                                            {
                                                // state is read as a 16-bit integer through
                                                // GetInt16Safe, and 0 counts as empty. A null state
                                                // can never make the row live, because DBNull turns
                                                // into empty text rather than "2". So a null state
                                                // is reported as an error.
                                                if (odr.IsDBNull(vi.Key) || odr.GetInt16Safe(vi.Key) == (Int16)0)
                                                {
                                                    if (environmentIsLive)
                                                        HealthCheckerFeedback.LogTableWarning("lihead", odr, "Field 'lihead.state' value is empty but should have a value", "id", "Id", isFixable);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("lihead", odr, "Field 'lihead.state' value is empty but should have a value", "id", "Id", isFixable);
                                                    isFixable = false;
                                                }
                                            }
                                            break;
                                        case "lh_sdis1":
                                            // Every range check follows this pattern. A null or
                                            // zero value is never reported. Otherwise
                                            // FieldValueIsLess or FieldValueIsGreater compares the
                                            // reader's field with the bound, and thisValue only
                                            // feeds the zero test and the message text. For
                                            // lh_sdis1, -10000 is reported as below -9999, and
                                            // 100000 as above 99999.
                                            if (DoCheckRule(HealthCheckerRuleTypes.Type3TooSmallCheck))
                                            {
                                                if (!odr.IsDBNull(vi.Key))
                                                {
                                                    Decimal thisValue = odr.GetDecimalSafe(vi.Key);
                                                    Decimal minValue = new Decimal(-9999);
                                                    if (thisValue != Decimal.Zero && odr.FieldValueIsLess(vi.Key, minValue))
                                                    {
                                                        // Bounds described as expected are logged as
                                                        // warnings. Bounds described as allowed, such as
                                                        // those from lh_sdays1 onward except lh_samnt1,
                                                        // lh_samnt2, lh_overval and lh_fcrate, are logged as
                                                        // errors. Every range report clears isFixable
                                                        // afterwards.
                                                        HealthCheckerFeedback.LogTableWarning("lihead", odr, string.Format("Field 'lihead.lh_sdis1' value '{0}' is less than the expected minimum value '-9999' for this field", thisValue), "id", "Id", isFixable);
                                                        isFixable = false;
                                                    }
                                                }
                                            }
                                            // The too-large test repeats the null test and reads
                                            // the value again on its own, so Type3TooSmallCheck
                                            // and Type4TooLargeCheck can each be enabled without
                                            // the other.
                                            if (DoCheckRule(HealthCheckerRuleTypes.Type4TooLargeCheck))
                                            {
                                                if (!odr.IsDBNull(vi.Key))
                                                {
                                                    Decimal thisValue = odr.GetDecimalSafe(vi.Key);
                                                    Decimal maxValue = new Decimal(99999);
                                                    if (thisValue != Decimal.Zero && odr.FieldValueIsGreater(vi.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("lihead", odr, string.Format("Field 'lihead.lh_sdis1' value '{0}' is greater than the expected maximum value '99999' for this field", thisValue), "id", "Id", isFixable);
                                                        isFixable = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // lh_sdis2, and lh_odisc after it, repeat the lh_sdis1
                                        // checks: warnings below -9999 or above 99999, with zero
                                        // exempt. Only the column name in the message differs.
                                        case "lh_sdis2":
                                            if (DoCheckRule(HealthCheckerRuleTypes.Type3TooSmallCheck))
                                            {
                                                if (!odr.IsDBNull(vi.Key))
                                                {
                                                    Decimal thisValue = odr.GetDecimalSafe(vi.Key);
                                                    Decimal minValue = new Decimal(-9999);
                                                    if (thisValue != Decimal.Zero && odr.FieldValueIsLess(vi.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("lihead", odr, string.Format("Field 'lihead.lh_sdis2' value '{0}' is less than the expected minimum value '-9999' for this field", thisValue), "id", "Id", isFixable);
                                                        isFixable = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.Type4TooLargeCheck))
                                            {
                                                if (!odr.IsDBNull(vi.Key))
                                                {
                                                    Decimal thisValue = odr.GetDecimalSafe(vi.Key);
                                                    Decimal maxValue = new Decimal(99999);
                                                    if (thisValue != Decimal.Zero && odr.FieldValueIsGreater(vi.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("lihead", odr, string.Format("Field 'lihead.lh_sdis2' value '{0}' is greater than the expected maximum value '99999' for this field", thisValue), "id", "Id", isFixable);
                                                        isFixable = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "lh_odisc":
                                            if (DoCheckRule(HealthCheckerRuleTypes.Type3TooSmallCheck))
                                            {
                                                if (!odr.IsDBNull(vi.Key))
                                                {
                                                    Decimal thisValue = odr.GetDecimalSafe(vi.Key);
                                                    Decimal minValue = new Decimal(-9999);
                                                    if (thisValue != Decimal.Zero && odr.FieldValueIsLess(vi.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("lihead", odr, string.Format("Field 'lihead.lh_odisc' value '{0}' is less than the expected minimum value '-9999' for this field", thisValue), "id", "Id", isFixable);
                                                        isFixable = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.Type4TooLargeCheck))
                                            {
                                                if (!odr.IsDBNull(vi.Key))
                                                {
                                                    Decimal thisValue = odr.GetDecimalSafe(vi.Key);
                                                    Decimal maxValue = new Decimal(99999);
                                                    if (thisValue != Decimal.Zero && odr.FieldValueIsGreater(vi.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("lihead", odr, string.Format("Field 'lihead.lh_odisc' value '{0}' is greater than the expected maximum value '99999' for this field", thisValue), "id", "Id", isFixable);
                                                        isFixable = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // lh_exvat, and lh_vat, lh_samnt1, lh_samnt2 and
                                        // lh_overval after it, share a wider warning range from
                                        // -999999999 to 9999999999. The upper bound has one more
                                        // digit than the lower bound's magnitude. For example,
                                        // -1000000000 is reported as too small, while 5000000000
                                        // passes.
                                        case "lh_exvat":
                                            if (DoCheckRule(HealthCheckerRuleTypes.Type3TooSmallCheck))
                                            {
                                                if (!odr.IsDBNull(vi.Key))
                                                {
                                                    Decimal thisValue = odr.GetDecimalSafe(vi.Key);
                                                    Decimal minValue = new Decimal(-999999999);
                                                    if (thisValue != Decimal.Zero && odr.FieldValueIsLess(vi.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("lihead", odr, string.Format("Field 'lihead.lh_exvat' value '{0}' is less than the expected minimum value '-999999999' for this field", thisValue), "id", "Id", isFixable);
                                                        isFixable = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.Type4TooLargeCheck))
                                            {
                                                if (!odr.IsDBNull(vi.Key))
                                                {
                                                    Decimal thisValue = odr.GetDecimalSafe(vi.Key);
                                                    // 9999999999 is beyond the int range, so this
                                                    // Decimal is built from a long literal and holds the
                                                    // value exactly.
                                                    Decimal maxValue = new Decimal(9999999999);
                                                    if (thisValue != Decimal.Zero && odr.FieldValueIsGreater(vi.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("lihead", odr, string.Format("Field 'lihead.lh_exvat' value '{0}' is greater than the expected maximum value '9999999999' for this field", thisValue), "id", "Id", isFixable);
                                                        isFixable = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "lh_vat":
                                            if (DoCheckRule(HealthCheckerRuleTypes.Type3TooSmallCheck))
                                            {
                                                if (!odr.IsDBNull(vi.Key))
                                                {
                                                    Decimal thisValue = odr.GetDecimalSafe(vi.Key);
                                                    Decimal minValue = new Decimal(-999999999);
                                                    if (thisValue != Decimal.Zero && odr.FieldValueIsLess(vi.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("lihead", odr, string.Format("Field 'lihead.lh_vat' value '{0}' is less than the expected minimum value '-999999999' for this field", thisValue), "id", "Id", isFixable);
                                                        isFixable = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.Type4TooLargeCheck))
                                            {
                                                if (!odr.IsDBNull(vi.Key))
                                                {
                                                    Decimal thisValue = odr.GetDecimalSafe(vi.Key);
                                                    Decimal maxValue = new Decimal(9999999999);
                                                    if (thisValue != Decimal.Zero && odr.FieldValueIsGreater(vi.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("lihead", odr, string.Format("Field 'lihead.lh_vat' value '{0}' is greater than the expected maximum value '9999999999' for this field", thisValue), "id", "Id", isFixable);
                                                        isFixable = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // lh_sdays1 uses errors rather than warnings and a narrow
                                        // range from -9 to 99. For example, 120 is an error as too
                                        // large, -12 as too small, and 0 is exempt as with every
                                        // range here.
                                        case "lh_sdays1":
                                            if (DoCheckRule(HealthCheckerRuleTypes.Type3TooSmallCheck))
                                            {
                                                if (!odr.IsDBNull(vi.Key))
                                                {
                                                    Decimal thisValue = odr.GetDecimalSafe(vi.Key);
                                                    Decimal minValue = new Decimal(-9);
                                                    if (thisValue != Decimal.Zero && odr.FieldValueIsLess(vi.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("lihead", odr, string.Format("Field 'lihead.lh_sdays1' value '{0}' is less than the allowed minimum value '-9' that should be stored in the database field", thisValue), "id", "Id", isFixable);
                                                        isFixable = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.Type4TooLargeCheck))
                                            {
                                                if (!odr.IsDBNull(vi.Key))
                                                {
                                                    Decimal thisValue = odr.GetDecimalSafe(vi.Key);
                                                    Decimal maxValue = new Decimal(99);
                                                    if (thisValue != Decimal.Zero && odr.FieldValueIsGreater(vi.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("lihead", odr, string.Format("Field 'lihead.lh_sdays1' value '{0}' is greater than the allowed maximum value '99' that should be stored in the database field", thisValue), "id", "Id", isFixable);
                                                        isFixable = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // lh_sdays2 repeats the lh_sdays1 error range of -9 to 99.
                                        case "lh_sdays2":
                                            if (DoCheckRule(HealthCheckerRuleTypes.Type3TooSmallCheck))
                                            {
                                                if (!odr.IsDBNull(vi.Key))
                                                {
                                                    Decimal thisValue = odr.GetDecimalSafe(vi.Key);
                                                    Decimal minValue = new Decimal(-9);
                                                    if (thisValue != Decimal.Zero && odr.FieldValueIsLess(vi.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("lihead", odr, string.Format("Field 'lihead.lh_sdays2' value '{0}' is less than the allowed minimum value '-9' that should be stored in the database field", thisValue), "id", "Id", isFixable);
                                                        isFixable = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.Type4TooLargeCheck))
                                            {
                                                if (!odr.IsDBNull(vi.Key))
                                                {
                                                    Decimal thisValue = odr.GetDecimalSafe(vi.Key);
                                                    Decimal maxValue = new Decimal(99);
                                                    if (thisValue != Decimal.Zero && odr.FieldValueIsGreater(vi.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("lihead", odr, string.Format("Field 'lihead.lh_sdays2' value '{0}' is greater than the allowed maximum value '99' that should be stored in the database field", thisValue), "id", "Id", isFixable);
                                                        isFixable = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "lh_samnt1":
                                            if (DoCheckRule(HealthCheckerRuleTypes.Type3TooSmallCheck))
                                            {
                                                if (!odr.IsDBNull(vi.Key))
                                                {
                                                    Decimal thisValue = odr.GetDecimalSafe(vi.Key);
                                                    Decimal minValue = new Decimal(-999999999);
                                                    if (thisValue != Decimal.Zero && odr.FieldValueIsLess(vi.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("lihead", odr, string.Format("Field 'lihead.lh_samnt1' value '{0}' is less than the expected minimum value '-999999999' for this field", thisValue), "id", "Id", isFixable);
                                                        isFixable = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.Type4TooLargeCheck))
                                            {
                                                if (!odr.IsDBNull(vi.Key))
                                                {
                                                    Decimal thisValue = odr.GetDecimalSafe(vi.Key);
                                                    Decimal maxValue = new Decimal(9999999999);
                                                    if (thisValue != Decimal.Zero && odr.FieldValueIsGreater(vi.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("lihead", odr, string.Format("Field 'lihead.lh_samnt1' value '{0}' is greater than the expected maximum value '9999999999' for this field", thisValue), "id", "Id", isFixable);
                                                        isFixable = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "lh_samnt2":
                                            if (DoCheckRule(HealthCheckerRuleTypes.Type3TooSmallCheck))
                                            {
                                                if (!odr.IsDBNull(vi.Key))
                                                {
                                                    Decimal thisValue = odr.GetDecimalSafe(vi.Key);
                                                    Decimal minValue = new Decimal(-999999999);
                                                    if (thisValue != Decimal.Zero && odr.FieldValueIsLess(vi.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("lihead", odr, string.Format("Field 'lihead.lh_samnt2' value '{0}' is less than the expected minimum value '-999999999' for this field", thisValue), "id", "Id", isFixable);
                                                        isFixable = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.Type4TooLargeCheck))
                                            {
                                                if (!odr.IsDBNull(vi.Key))
                                                {
                                                    Decimal thisValue = odr.GetDecimalSafe(vi.Key);
                                                    Decimal maxValue = new Decimal(9999999999);
                                                    if (thisValue != Decimal.Zero && odr.FieldValueIsGreater(vi.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("lihead", odr, string.Format("Field 'lihead.lh_samnt2' value '{0}' is greater than the expected maximum value '9999999999' for this field", thisValue), "id", "Id", isFixable);
                                                        isFixable = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "lh_overval":
                                            if (DoCheckRule(HealthCheckerRuleTypes.Type3TooSmallCheck))
                                            {
                                                if (!odr.IsDBNull(vi.Key))
                                                {
                                                    Decimal thisValue = odr.GetDecimalSafe(vi.Key);
                                                    Decimal minValue = new Decimal(-999999999);
                                                    if (thisValue != Decimal.Zero && odr.FieldValueIsLess(vi.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("lihead", odr, string.Format("Field 'lihead.lh_overval' value '{0}' is less than the expected minimum value '-999999999' for this field", thisValue), "id", "Id", isFixable);
                                                        isFixable = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.Type4TooLargeCheck))
                                            {
                                                if (!odr.IsDBNull(vi.Key))
                                                {
                                                    Decimal thisValue = odr.GetDecimalSafe(vi.Key);
                                                    Decimal maxValue = new Decimal(9999999999);
                                                    if (thisValue != Decimal.Zero && odr.FieldValueIsGreater(vi.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("lihead", odr, string.Format("Field 'lihead.lh_overval' value '{0}' is greater than the expected maximum value '9999999999' for this field", thisValue), "id", "Id", isFixable);
                                                        isFixable = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // lh_priorty allows 0 to 9. With a minimum of 0 and zero
                                        // exempt, the too-small branch fires only for negative
                                        // values such as -1, while 10 fails the maximum.
                                        case "lh_priorty":
                                            if (DoCheckRule(HealthCheckerRuleTypes.Type3TooSmallCheck))
                                            {
                                                if (!odr.IsDBNull(vi.Key))
                                                {
                                                    Decimal thisValue = odr.GetDecimalSafe(vi.Key);
                                                    Decimal minValue = new Decimal(0);
                                                    if (thisValue != Decimal.Zero && odr.FieldValueIsLess(vi.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("lihead", odr, string.Format("Field 'lihead.lh_priorty' value '{0}' is less than the allowed minimum value '0' that should be stored in the database field", thisValue), "id", "Id", isFixable);
                                                        isFixable = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.Type4TooLargeCheck))
                                            {
                                                if (!odr.IsDBNull(vi.Key))
                                                {
                                                    Decimal thisValue = odr.GetDecimalSafe(vi.Key);
                                                    Decimal maxValue = new Decimal(9);
                                                    if (thisValue != Decimal.Zero && odr.FieldValueIsGreater(vi.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("lihead", odr, string.Format("Field 'lihead.lh_priorty' value '{0}' is greater than the allowed maximum value '9' that should be stored in the database field", thisValue), "id", "Id", isFixable);
                                                        isFixable = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // lh_dcontr allows -99 to 999 as an error range. For
                                        // example, -100 and 1000 are both reported, and 500
                                        // passes.
                                        case "lh_dcontr":
                                            if (DoCheckRule(HealthCheckerRuleTypes.Type3TooSmallCheck))
                                            {
                                                if (!odr.IsDBNull(vi.Key))
                                                {
                                                    Decimal thisValue = odr.GetDecimalSafe(vi.Key);
                                                    Decimal minValue = new Decimal(-99);
                                                    if (thisValue != Decimal.Zero && odr.FieldValueIsLess(vi.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("lihead", odr, string.Format("Field 'lihead.lh_dcontr' value '{0}' is less than the allowed minimum value '-99' that should be stored in the database field", thisValue), "id", "Id", isFixable);
                                                        isFixable = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.Type4TooLargeCheck))
                                            {
                                                if (!odr.IsDBNull(vi.Key))
                                                {
                                                    Decimal thisValue = odr.GetDecimalSafe(vi.Key);
                                                    Decimal maxValue = new Decimal(999);
                                                    if (thisValue != Decimal.Zero && odr.FieldValueIsGreater(vi.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("lihead", odr, string.Format("Field 'lihead.lh_dcontr' value '{0}' is greater than the allowed maximum value '999' that should be stored in the database field", thisValue), "id", "Id", isFixable);
                                                        isFixable = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // lh_fcdec has the same shape as lh_priorty: errors
                                        // outside 0 to 9, so only negatives or values above 9 are
                                        // reported.
                                        case "lh_fcdec":
                                            if (DoCheckRule(HealthCheckerRuleTypes.Type3TooSmallCheck))
                                            {
                                                if (!odr.IsDBNull(vi.Key))
                                                {
                                                    Decimal thisValue = odr.GetDecimalSafe(vi.Key);
                                                    Decimal minValue = new Decimal(0);
                                                    if (thisValue != Decimal.Zero && odr.FieldValueIsLess(vi.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("lihead", odr, string.Format("Field 'lihead.lh_fcdec' value '{0}' is less than the allowed minimum value '0' that should be stored in the database field", thisValue), "id", "Id", isFixable);
                                                        isFixable = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.Type4TooLargeCheck))
                                            {
                                                if (!odr.IsDBNull(vi.Key))
                                                {
                                                    Decimal thisValue = odr.GetDecimalSafe(vi.Key);
                                                    Decimal maxValue = new Decimal(9);
                                                    if (thisValue != Decimal.Zero && odr.FieldValueIsGreater(vi.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("lihead", odr, string.Format("Field 'lihead.lh_fcdec' value '{0}' is greater than the allowed maximum value '9' that should be stored in the database field", thisValue), "id", "Id", isFixable);
                                                        isFixable = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // lh_fcrate has the widest warning range here, from
                                        // -9999999999 to 99999999999. For example, 100000000000 is
                                        // reported as too large.
                                        case "lh_fcrate":
                                            if (DoCheckRule(HealthCheckerRuleTypes.Type3TooSmallCheck))
                                            {
                                                if (!odr.IsDBNull(vi.Key))
                                                {
                                                    Decimal thisValue = odr.GetDecimalSafe(vi.Key);
                                                    Decimal minValue = new Decimal(-9999999999);
                                                    if (thisValue != Decimal.Zero && odr.FieldValueIsLess(vi.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("lihead", odr, string.Format("Field 'lihead.lh_fcrate' value '{0}' is less than the expected minimum value '-9999999999' for this field", thisValue), "id", "Id", isFixable);
                                                        isFixable = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.Type4TooLargeCheck))
                                            {
                                                if (!odr.IsDBNull(vi.Key))
                                                {
                                                    Decimal thisValue = odr.GetDecimalSafe(vi.Key);
                                                    Decimal maxValue = new Decimal(99999999999);
                                                    if (thisValue != Decimal.Zero && odr.FieldValueIsGreater(vi.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("lihead", odr, string.Format("Field 'lihead.lh_fcrate' value '{0}' is greater than the expected maximum value '99999999999' for this field", thisValue), "id", "Id", isFixable);
                                                        isFixable = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // lh_editx uses the same numbers as the lh_exvat group,
                                        // -999999999 to 9999999999, but reports breaches as errors
                                        // instead of warnings.
                                        case "lh_editx":
                                            if (DoCheckRule(HealthCheckerRuleTypes.Type3TooSmallCheck))
                                            {
                                                if (!odr.IsDBNull(vi.Key))
                                                {
                                                    Decimal thisValue = odr.GetDecimalSafe(vi.Key);
                                                    Decimal minValue = new Decimal(-999999999);
                                                    if (thisValue != Decimal.Zero && odr.FieldValueIsLess(vi.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("lihead", odr, string.Format("Field 'lihead.lh_editx' value '{0}' is less than the allowed minimum value '-999999999' that should be stored in the database field", thisValue), "id", "Id", isFixable);
                                                        isFixable = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.Type4TooLargeCheck))
                                            {
                                                if (!odr.IsDBNull(vi.Key))
                                                {
                                                    Decimal thisValue = odr.GetDecimalSafe(vi.Key);
                                                    Decimal maxValue = new Decimal(9999999999);
                                                    if (thisValue != Decimal.Zero && odr.FieldValueIsGreater(vi.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("lihead", odr, string.Format("Field 'lihead.lh_editx' value '{0}' is greater than the allowed maximum value '9999999999' that should be stored in the database field", thisValue), "id", "Id", isFixable);
                                                        isFixable = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // lh_edivn uses the same -9 to 99 error range as lh_sdays1
                                        // and lh_sdays2.
                                        case "lh_edivn":
                                            if (DoCheckRule(HealthCheckerRuleTypes.Type3TooSmallCheck))
                                            {
                                                if (!odr.IsDBNull(vi.Key))
                                                {
                                                    Decimal thisValue = odr.GetDecimalSafe(vi.Key);
                                                    Decimal minValue = new Decimal(-9);
                                                    if (thisValue != Decimal.Zero && odr.FieldValueIsLess(vi.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("lihead", odr, string.Format("Field 'lihead.lh_edivn' value '{0}' is less than the allowed minimum value '-9' that should be stored in the database field", thisValue), "id", "Id", isFixable);
                                                        isFixable = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.Type4TooLargeCheck))
                                            {
                                                if (!odr.IsDBNull(vi.Key))
                                                {
                                                    Decimal thisValue = odr.GetDecimalSafe(vi.Key);
                                                    Decimal maxValue = new Decimal(99);
                                                    if (thisValue != Decimal.Zero && odr.FieldValueIsGreater(vi.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("lihead", odr, string.Format("Field 'lihead.lh_edivn' value '{0}' is greater than the allowed maximum value '99' that should be stored in the database field", thisValue), "id", "Id", isFixable);
                                                        isFixable = false;
                                                    }
                                                }
                                            }
                                            break;
                                    }
                                }
                            }
                        }
                        // The reader is closed after the loop, whether the loop ended because the
                        // rows ran out or because cancellation stopped it.
                        odr.Close();
                        odr = null;
                    }
                    // Logged even when GetDataReader returned null, which keeps the start and end
                    // entries for this key paired.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.lihead,Summary,Invalid values");
                }
                // The duplicate pass does not depend on the invalid-value pass and runs after it.
                // Its timing pair is logged whenever the rule is on, even when the guard below
                // skips the query.
                if (DoCheckRule(HealthCheckerRuleTypes.Type7DuplicateCheck))
                {
                    HealthCheckerFeedback.LogStartTime("DHC.Table.lihead,Summary,Duplicates");
                    // Cancellation is checked only here, before the query, and not inside the read
                    // loop. Pre-migration checks skip duplicate detection, and so do tables
                    // without an id column.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && fieldNames.Contains("id"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                        // Each returned row is one id value that occurs more than once, with GROUP
                        // BY collapsing its copies. For example, three records sharing id 42
                        // produce a single report for 42.
                        OleDbDataReader odr = Database.GetDataReader("SELECT id, count(*) FROM lihead GROUP BY id HAVING count(*) > 1", "lihead");
                        if (odr != null)
                        {
                            int count = 0;
                            while (odr.Read())
                            {
                                // The fixable flag passed is count == 0, so the first duplicate
                                // reported gets true and later ones get false. count returns to 0
                                // after 100000 rows, so the 100001st reported id gets true again.
                                HealthCheckerFeedback.LogTableError("lihead", odr, "Duplicate values '" + odr.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", (count == 0));
                                ++count;
                                if (count == 100000)
                                    count = 0;
                            }
                            odr.Close();
                            odr = null;
                        }
                    }
                    HealthCheckerFeedback.LogEndTime("DHC.Table.lihead,Summary,Duplicates");
                }
            }
            // Closes the phase opened at the start of the method, whether or not the table
            // existed.
            HealthCheckerFeedback.LogPhaseEnd();
        }
     #endregion
  }
}
