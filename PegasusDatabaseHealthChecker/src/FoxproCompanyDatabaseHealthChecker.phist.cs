/*
 * Checks the phist table for values the provider cannot read, very old dates, empty required
 * fields, out-of-range amounts, duplicate ids and account codes with no match in pname, and
 * reports each finding through HealthCheckerFeedback as an error or a warning. ValidateTable_phist
 * first reads the table's field names and builds lists of the columns that are present and that
 * each enabled rule type applies to. It then streams every row through one OleDb reader and runs
 * the per-row checks on it. After that scan it runs two set-based queries, one grouping by id to
 * find duplicates and one outer join to pname to find orphans. Each stage is wrapped in a
 * LogStartTime and LogEndTime pair under a shared key, and the cancellation flag on
 * HealthCheckerFeedback.Result is checked before the later stages and before each row of the scan.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Linq;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    partial class FoxproCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        /// <summary>
        /// Runs the phist checks in a fixed order: the invalid-value row scan, then duplicates,
        /// then orphans. Nothing is returned; every finding goes to HealthCheckerFeedback. The
        /// LogPhaseStart here and the LogPhaseEnd at the bottom run as a pair on every path that
        /// completes normally, including when phist does not exist, so the phase is always closed.
        /// </summary>
        private void ValidateTable_phist()
        {
            HealthCheckerFeedback.LogPhaseStart("Table phist", "phist", "Creditors History");
            // When phist is absent, every check is skipped and only the phase start and end are
            // logged; no finding is reported for the missing table at this point.
            if (Database.DoesTableExist("phist"))
            {
                // This list drives everything below. A check is set up for a column only if its
                // name appears here, so a table without, for example, pi_vat simply gets no pi_vat
                // checks. A name's position in this list, through GetArrayIndex, also gives the
                // reader ordinal used later.
                var allFieldNames = Database.GetAllFieldNames("phist", "");

                // Names of the columns read in the integer pass. A name whose read throws
                // InvalidOperationException on a row is left out of that row's empty and range
                // checks. The list stays empty when the Integer rule is off, and the integer pass
                // then does nothing.
                var allIntegerFields = new List<string>();
                if (DoCheckRule(HealthCheckerRuleTypes.Integer))
                {
                    // There are sixteen candidate names: id plus fifteen pi_ columns. The state
                    // and date columns are not read in this pass.
                    if (allFieldNames.Contains("id")) allIntegerFields.Add("id");
                    if (allFieldNames.Contains("pi_age")) allIntegerFields.Add("pi_age");
                    if (allFieldNames.Contains("pi_perdays")) allIntegerFields.Add("pi_perdays");
                    if (allFieldNames.Contains("pi_turn")) allIntegerFields.Add("pi_turn");
                    if (allFieldNames.Contains("pi_vat")) allIntegerFields.Add("pi_vat");
                    if (allFieldNames.Contains("pi_cash")) allIntegerFields.Add("pi_cash");
                    if (allFieldNames.Contains("pi_adjamt")) allIntegerFields.Add("pi_adjamt");
                    if (allFieldNames.Contains("pi_outbal")) allIntegerFields.Add("pi_outbal");
                    if (allFieldNames.Contains("pi_ordbal")) allIntegerFields.Add("pi_ordbal");
                    if (allFieldNames.Contains("pi_avgdays")) allIntegerFields.Add("pi_avgdays");
                    if (allFieldNames.Contains("pi_current")) allIntegerFields.Add("pi_current");
                    if (allFieldNames.Contains("pi_period1")) allIntegerFields.Add("pi_period1");
                    if (allFieldNames.Contains("pi_period2")) allIntegerFields.Add("pi_period2");
                    if (allFieldNames.Contains("pi_period3")) allIntegerFields.Add("pi_period3");
                    if (allFieldNames.Contains("pi_period4")) allIntegerFields.Add("pi_period4");
                    if (allFieldNames.Contains("pi_period5")) allIntegerFields.Add("pi_period5");
                }

                // Each entry pairs a reader ordinal with a date field name. The ordinal is the
                // field's index in allFieldNames plus one, because the scan query puts RecNo() as
                // recno in column 0, ahead of the table's own columns. For example, if datecreated
                // is the third name (index 2), it is read at ordinal 3. This works only while
                // allFieldNames lists the columns in the same order that SELECT * returns them.
                var allDateTimeFields = new List<KeyValuePair<int, string>>();
                if (DoCheckRule(HealthCheckerRuleTypes.DateTime))
                {
                    // Only the three date columns are listed. The list stays empty when the
                    // DateTime rule is off.
                    if (allFieldNames.Contains("datecreated")) allDateTimeFields.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("datecreated") + 1, "datecreated"));
                    if (allFieldNames.Contains("datemodified")) allDateTimeFields.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("datemodified") + 1, "datemodified"));
                    if (allFieldNames.Contains("pi_pedate")) allDateTimeFields.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("pi_pedate") + 1, "pi_pedate"));
                }


                // This list is built whatever rule types are enabled, so the row scan runs
                // whenever any of these nineteen columns exists. Each switch branch below then
                // asks DoCheckRule for its own rule type. The ordinals use the same index-plus-one
                // shift as the date list.
                var allFieldsToCheck = new List<KeyValuePair<int, string>>();
                if (allFieldNames.Contains("id")) allFieldsToCheck.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("id") + 1, "id"));
                if (allFieldNames.Contains("datecreated")) allFieldsToCheck.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("datecreated") + 1, "datecreated"));
                if (allFieldNames.Contains("datemodified")) allFieldsToCheck.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("datemodified") + 1, "datemodified"));
                if (allFieldNames.Contains("state")) allFieldsToCheck.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("state") + 1, "state"));
                if (allFieldNames.Contains("pi_age")) allFieldsToCheck.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("pi_age") + 1, "pi_age"));
                if (allFieldNames.Contains("pi_perdays")) allFieldsToCheck.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("pi_perdays") + 1, "pi_perdays"));
                if (allFieldNames.Contains("pi_turn")) allFieldsToCheck.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("pi_turn") + 1, "pi_turn"));
                if (allFieldNames.Contains("pi_vat")) allFieldsToCheck.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("pi_vat") + 1, "pi_vat"));
                if (allFieldNames.Contains("pi_cash")) allFieldsToCheck.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("pi_cash") + 1, "pi_cash"));
                if (allFieldNames.Contains("pi_adjamt")) allFieldsToCheck.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("pi_adjamt") + 1, "pi_adjamt"));
                if (allFieldNames.Contains("pi_outbal")) allFieldsToCheck.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("pi_outbal") + 1, "pi_outbal"));
                if (allFieldNames.Contains("pi_ordbal")) allFieldsToCheck.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("pi_ordbal") + 1, "pi_ordbal"));
                if (allFieldNames.Contains("pi_avgdays")) allFieldsToCheck.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("pi_avgdays") + 1, "pi_avgdays"));
                if (allFieldNames.Contains("pi_current")) allFieldsToCheck.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("pi_current") + 1, "pi_current"));
                if (allFieldNames.Contains("pi_period1")) allFieldsToCheck.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("pi_period1") + 1, "pi_period1"));
                if (allFieldNames.Contains("pi_period2")) allFieldsToCheck.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("pi_period2") + 1, "pi_period2"));
                if (allFieldNames.Contains("pi_period3")) allFieldsToCheck.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("pi_period3") + 1, "pi_period3"));
                if (allFieldNames.Contains("pi_period4")) allFieldsToCheck.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("pi_period4") + 1, "pi_period4"));
                if (allFieldNames.Contains("pi_period5")) allFieldsToCheck.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("pi_period5") + 1, "pi_period5"));

                // Every name in the other two lists also appears in allFieldsToCheck, so in effect
                // this condition is true exactly when allFieldsToCheck is non-empty. When it is
                // false, the whole scan is skipped, including its timing entries.
                if (allIntegerFields.Count > 0 || allDateTimeFields.Count > 0 || allFieldsToCheck.Count > 0)
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.phist,Summary,Invalid values");
                    // This is one forward-only pass over every row. RecNo() adds the record number
                    // as column 0, which moves every table column up by one ordinal; the lists
                    // above already account for that. A null reader skips the scan, but the end
                    // time below is still logged.
                    OleDbDataReader dr = Database.GetDataReader("SELECT RecNo() as recno, * FROM phist", "phist", "");
                    if (dr != null)
                    {
                        // recordCount counts toward the 100000 progress step, recordsChecked is
                        // the batch number shown in the progress message, and firstError stays
                        // true until the first finding that clears it.
                        int recordCount = 0;
                        var firstError = true;
                        int recordsChecked = 0;
                        // This holds only the text of the last value read; it is used just to
                        // force the read.
                        var currentFieldValue = string.Empty;
                    // ProcessCancelled is checked before each Read, so a cancel takes effect at
                    // the next row boundary. Findings already logged for earlier rows remain, and
                    // the reader is still closed after the loop.
                    while (!HealthCheckerFeedback.Result.ProcessCancelled && dr.Read())
                        {
                            // This list is rebuilt for each row, so a field that failed to read on
                            // one row is still checked normally on the next row.
                            var badIntegerFields = new List<string>();
                            #region Integer Checks
                            // The value itself is not used again. The point of calling ToString is
                            // that it forces the provider to convert the stored value, so an
                            // unreadable value shows up as an exception here rather than later in
                            // the switch.
                            foreach (var field in allIntegerFields)
                            {
                                try
                                {
                                    // Indexing by name finds the column by its name rather than by
                                    // the shifted ordinal, so the recno column does not affect
                                    // this lookup.
                                    currentFieldValue = dr[field].ToString();
                                }
                                catch (InvalidOperationException e)
                                {
                                    // A provider message starting with this prefix is reported
                                    // with an explanation that the stored value is too large for
                                    // the field. Any other InvalidOperationException is reported
                                    // with the provider's own message appended.
                                    if (e.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("phist", dr,
                                            "Cannot read value from 'phist." + field +
                                            "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.",
                                            "id", "Unique ID", firstError);
                                    else
                                        HealthCheckerFeedback.LogTableError("phist", dr, "Cannot read value from 'phist." +
                                                                         field + "'. Reason: " + e.Message + ".", "id",
                                            "Unique ID", firstError);
                                    // Marking the field as bad makes the switch below skip its
                                    // empty and range checks for this row. Those checks would
                                    // otherwise read the same value again through GetDecimalSafe.
                                    badIntegerFields.Add(field);
                                    firstError = false;
                                }
                                catch (Exception e)
                                {
                                    // Exceptions of any other type are reported with their
                                    // message, but the field is not added to badIntegerFields, so
                                    // its later checks for this row still run.
                                    HealthCheckerFeedback.LogTableError("phist", dr, "Cannot read value from 'phist." +
                                                                         field + "'. Reason: " + e.Message + ".", "id",
                                        "Unique ID", firstError);
                                    firstError = false;
                                }
                                // recordCount increases once for each field read in this loop.
                                recordCount++;
                                // Each time the counter reaches 100000, recordsChecked goes up by
                                // one and becomes the batch number in the message, and the counter
                                // restarts at zero. For example, the third time it fills, the
                                // message reads "batch 3".
                                if (recordCount == 100000)
                                {
                                    recordsChecked++;
                                    HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", recordsChecked));
                                    recordCount = 0;
                                }
                            }
                            #endregion

                            #region DateTime Checks
                            // Null dates are skipped here. Whether a date is empty is decided by
                            // the IsNotNullable checks in the switch.
                            foreach (var field in allDateTimeFields)
                            {
                                if (!dr.IsDBNull(field.Key))
                                {
                                    // Only years before 1899 are examined. A year of 1752 gives an
                                    // error, 1850 gives a warning, and 1899 or later passes. These
                                    // calls pass true as the last argument instead of firstError,
                                    // and they do not clear firstError.
                                    if (dr.GetDateTime(field.Key).Year < 1899)
                                    {
                                        var d = dr.GetDateTime(field.Key);
                                        // The boundary is strict: 1753 itself falls into the
                                        // warning branch, while 1752 and earlier are errors.
                                        if (d.Year < 1753)
                                           HealthCheckerFeedback.LogTableError("phist", dr, "Invalid date '" + d.ToString("dd/MM/yyyy") + "' in field '" + field.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                        else
                                            HealthCheckerFeedback.LogTableWarning("phist", dr, "Suspect date '" + d.ToString("dd/MM/yyyy") + "' in field '" + field.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                    }
                                }
                            }
                            #endregion
                            // When the row's state value renders as the text "2", the empty-value
                            // findings for id, datecreated, datemodified and state are logged as
                            // warnings instead of errors. If the state column is missing, this is
                            // false. A null state renders as an empty string through DBNull's
                            // ToString, so it is also false.
                            var canBeEmpty = (allFieldNames.Contains("state") && dr["state"].ToString() == "2");

                        // Each entry is checked only if the integer pass did not mark it as
                        // unreadable for this row. Fields that are not in badIntegerFields (state
                        // and the dates are never added to it) always reach the switch.
                        foreach (var field in allFieldsToCheck)
                            {
                                if (!badIntegerFields.Contains(field.Value))
                                {
                                    switch (field.Value)
                                    {
                                        // A null id is always reported. A zero id is reported only
                                        // outside pre-migration runs. For example, id 0 in a
                                        // pre-migration run produces no finding, while a null id
                                        // is reported in every run.
                                        case "id":
                                            if (DoCheckRule(HealthCheckerRuleTypes.IsNotNullable))
                                            {
                                                // Because || short-circuits, GetDecimalSafe is
                                                // called only when the value is not null.
                                                if (dr.IsDBNull(field.Key) ||(dr.GetDecimalSafe(field.Key) == decimal.Zero && !IsPreMigrationHealthCheck))
                                                {
                                                    if (canBeEmpty) HealthCheckerFeedback.LogTableWarning("phist", dr, "Field 'phist.id' value is empty but should have a value", "id", "Unique ID", firstError);
                                                    else HealthCheckerFeedback.LogTableError("phist", dr, "Field 'phist.id' value is empty but should have a value", "id", "Unique ID", firstError);
                                                    firstError = false;
                                                }
                                            }
                                            break;
                                        // A datecreated value that is null or equal to
                                        // VariantBlankDate counts as empty. GetDateTime is reached
                                        // only for non-null values because of the short-circuit.
                                        case "datecreated":
                                            if (DoCheckRule(HealthCheckerRuleTypes.IsNotNullable))
                                            {
                                                // An exact equality test is used here, so a date
                                                // that differs from VariantBlankDate only in its
                                                // time part is not treated as empty.
                                                if (dr.IsDBNull(field.Key) || dr.GetDateTime(field.Key) == VariantBlankDate)
                                                {
                                                    if (canBeEmpty) HealthCheckerFeedback.LogTableWarning("phist", dr, "Field 'phist.datecreated' value is empty but should have a value", "id", "Unique ID", firstError);
                                                    else HealthCheckerFeedback.LogTableError("phist", dr, "Field 'phist.datecreated' value is empty but should have a value", "id", "Unique ID", firstError);
                                                    firstError = false;
                                                }
                                            }
                                            break;
                                        // This follows the same rule as datecreated: a null value
                                        // or one equal to VariantBlankDate is reported as empty,
                                        // and canBeEmpty decides between warning and error.
                                        case "datemodified":
                                            if (DoCheckRule(HealthCheckerRuleTypes.IsNotNullable))
                                            {
                                                if (dr.IsDBNull(field.Key) || dr.GetDateTime(field.Key) == VariantBlankDate)
                                                {
                                                    if (canBeEmpty) HealthCheckerFeedback.LogTableWarning("phist", dr, "Field 'phist.datemodified' value is empty but should have a value", "id", "Unique ID", firstError);
                                                    else HealthCheckerFeedback.LogTableError("phist", dr, "Field 'phist.datemodified' value is empty but should have a value", "id", "Unique ID", firstError);
                                                    firstError = false;
                                                }
                                            }
                                            break;
                                        // A null state or a state of zero, read through
                                        // GetInt16Safe, counts as empty.
                                        case "state":
                                            if (DoCheckRule(HealthCheckerRuleTypes.IsNotNullable))
                                            {
                                                if (dr.IsDBNull(field.Key) || dr.GetInt16Safe(field.Key) == 0)
                                                {
                                                    if (canBeEmpty) HealthCheckerFeedback.LogTableWarning("phist", dr, "Field 'phist.state' value is empty but should have a value", "id", "Unique ID", firstError);
                                                    else HealthCheckerFeedback.LogTableError("phist", dr, "Field 'phist.state' value is empty but should have a value", "id", "Unique ID", firstError);
                                                    firstError = false;
                                                }
                                            }
                                            break;
                                        // pi_age must lie between -99 and 999, and breaking either
                                        // bound is logged as an error rather than a warning. Zero
                                        // is exempt because of the d != decimal.Zero test. d
                                        // supplies the zero test and the message text, while the
                                        // comparison itself is done by FieldValueIsLess on the
                                        // same ordinal. For example, -100 gives an error and -99
                                        // passes.
                                        case "pi_age":
                                            if (DoCheckRule(HealthCheckerRuleTypes.NotLessThanMinimum))
                                            {
                                                if (!dr.IsDBNull(field.Key))
                                                {
                                                    var d = dr.GetDecimalSafe(field.Key);
                                                    var minValue = new decimal(-99);
                                                    if (d != decimal.Zero && dr.FieldValueIsLess(field.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("phist", dr, $"Field 'phist.pi_age' value '{d}' is less than the allowed minimum value '{minValue}' that should be stored in the database field", "id", "Unique ID", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                            // The maximum is a separate rule type, so either bound
                                            // can be enabled on its own. The value is read again
                                            // for this check. For example, 1000 gives an error and
                                            // 999 passes.
                                            if (DoCheckRule(HealthCheckerRuleTypes.NotGreaterThanMaximum))
                                            {
                                                if (!dr.IsDBNull(field.Key))
                                                {
                                                    var d = dr.GetDecimalSafe(field.Key);
                                                    var maxValue = new decimal(999);
                                                    if (d != decimal.Zero && dr.FieldValueIsGreater(field.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("phist", dr, $"Field 'phist.pi_age' value '{d}' is greater than the allowed maximum value '{maxValue}' that should be stored in the database field", "id", "Unique ID", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // pi_perdays uses the same -99 to 999 bounds as pi_age and
                                        // is also logged as an error. For example, a value of 1500
                                        // is reported with maxValue 999 in the message, and -250
                                        // is reported with minValue -99.
                                        case "pi_perdays":
                                            if (DoCheckRule(HealthCheckerRuleTypes.NotLessThanMinimum))
                                            {
                                                if (!dr.IsDBNull(field.Key))
                                                {
                                                    var d = dr.GetDecimalSafe(field.Key);
                                                    var minValue = new decimal(-99);
                                                    if (d != decimal.Zero && dr.FieldValueIsLess(field.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("phist", dr, $"Field 'phist.pi_perdays' value '{d}' is less than the allowed minimum value '{minValue}' that should be stored in the database field", "id", "Unique ID", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                            // As with pi_age, a stored zero skips this check
                                            // entirely, whatever the bounds.
                                            if (DoCheckRule(HealthCheckerRuleTypes.NotGreaterThanMaximum))
                                            {
                                                if (!dr.IsDBNull(field.Key))
                                                {
                                                    var d = dr.GetDecimalSafe(field.Key);
                                                    var maxValue = new decimal(999);
                                                    if (d != decimal.Zero && dr.FieldValueIsGreater(field.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("phist", dr, $"Field 'phist.pi_perdays' value '{d}' is greater than the allowed maximum value '{maxValue}' that should be stored in the database field", "id", "Unique ID", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // From pi_turn onward, out-of-range values are logged as
                                        // warnings against an expected range rather than as
                                        // errors. The bounds are -9999999999999 (thirteen nines)
                                        // and 99999999999999 (fourteen nines). For example,
                                        // -10000000000000 gives a warning.
                                        case "pi_turn":
                                            if (DoCheckRule(HealthCheckerRuleTypes.NotLessThanMinimum))
                                            {
                                                if (!dr.IsDBNull(field.Key))
                                                {
                                                    var d = dr.GetDecimalSafe(field.Key);
                                                    var minValue = new decimal(-9999999999999);
                                                    if (d != decimal.Zero && dr.FieldValueIsLess(field.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("phist", dr, $"Field 'phist.pi_turn' value '{d}' is less than the expected minimum value '{minValue}' for this field", "id", "Unique ID", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                            // For example, 100000000000000 exceeds the
                                            // fourteen-nine maximum and gives a warning, while
                                            // 99999999999999 passes.
                                            if (DoCheckRule(HealthCheckerRuleTypes.NotGreaterThanMaximum))
                                            {
                                                if (!dr.IsDBNull(field.Key))
                                                {
                                                    var d = dr.GetDecimalSafe(field.Key);
                                                    var maxValue = new decimal(99999999999999);
                                                    if (d != decimal.Zero && dr.FieldValueIsGreater(field.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("phist", dr, $"Field 'phist.pi_turn' value '{d}' is greater than the expected maximum value '{maxValue}' for this field", "id", "Unique ID", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // pi_vat uses the same warning-level bounds as pi_turn.
                                        // For example, -9999999999999 passes and -10000000000000
                                        // is reported.
                                        case "pi_vat":
                                            if (DoCheckRule(HealthCheckerRuleTypes.NotLessThanMinimum))
                                            {
                                                if (!dr.IsDBNull(field.Key))
                                                {
                                                    var d = dr.GetDecimalSafe(field.Key);
                                                    var minValue = new decimal(-9999999999999);
                                                    if (d != decimal.Zero && dr.FieldValueIsLess(field.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("phist", dr, $"Field 'phist.pi_vat' value '{d}' is less than the expected minimum value '{minValue}' for this field", "id", "Unique ID", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.NotGreaterThanMaximum))
                                            {
                                                if (!dr.IsDBNull(field.Key))
                                                {
                                                    var d = dr.GetDecimalSafe(field.Key);
                                                    var maxValue = new decimal(99999999999999);
                                                    if (d != decimal.Zero && dr.FieldValueIsGreater(field.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("phist", dr, $"Field 'phist.pi_vat' value '{d}' is greater than the expected maximum value '{maxValue}' for this field", "id", "Unique ID", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // pi_cash uses the same thirteen-nine minimum and
                                        // fourteen-nine maximum, logged as warnings, and zero is
                                        // skipped.
                                        case "pi_cash":
                                            if (DoCheckRule(HealthCheckerRuleTypes.NotLessThanMinimum))
                                            {
                                                if (!dr.IsDBNull(field.Key))
                                                {
                                                    var d = dr.GetDecimalSafe(field.Key);
                                                    var minValue = new decimal(-9999999999999);
                                                    if (d != decimal.Zero && dr.FieldValueIsLess(field.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("phist", dr, $"Field 'phist.pi_cash' value '{d}' is less than the expected minimum value '{minValue}' for this field", "id", "Unique ID", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.NotGreaterThanMaximum))
                                            {
                                                if (!dr.IsDBNull(field.Key))
                                                {
                                                    var d = dr.GetDecimalSafe(field.Key);
                                                    var maxValue = new decimal(99999999999999);
                                                    if (d != decimal.Zero && dr.FieldValueIsGreater(field.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("phist", dr, $"Field 'phist.pi_cash' value '{d}' is greater than the expected maximum value '{maxValue}' for this field", "id", "Unique ID", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // pi_adjamt follows the same pattern as pi_cash: warnings
                                        // outside -9999999999999 to 99999999999999.
                                        case "pi_adjamt":
                                            if (DoCheckRule(HealthCheckerRuleTypes.NotLessThanMinimum))
                                            {
                                                if (!dr.IsDBNull(field.Key))
                                                {
                                                    var d = dr.GetDecimalSafe(field.Key);
                                                    var minValue = new decimal(-9999999999999);
                                                    if (d != decimal.Zero && dr.FieldValueIsLess(field.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("phist", dr, $"Field 'phist.pi_adjamt' value '{d}' is less than the expected minimum value '{minValue}' for this field", "id", "Unique ID", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.NotGreaterThanMaximum))
                                            {
                                                if (!dr.IsDBNull(field.Key))
                                                {
                                                    var d = dr.GetDecimalSafe(field.Key);
                                                    var maxValue = new decimal(99999999999999);
                                                    if (d != decimal.Zero && dr.FieldValueIsGreater(field.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("phist", dr, $"Field 'phist.pi_adjamt' value '{d}' is greater than the expected maximum value '{maxValue}' for this field", "id", "Unique ID", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // pi_outbal uses the same warning-level bounds. A negative
                                        // balance within the range, such as -500, is not reported.
                                        case "pi_outbal":
                                            if (DoCheckRule(HealthCheckerRuleTypes.NotLessThanMinimum))
                                            {
                                                if (!dr.IsDBNull(field.Key))
                                                {
                                                    var d = dr.GetDecimalSafe(field.Key);
                                                    var minValue = new decimal(-9999999999999);
                                                    if (d != decimal.Zero && dr.FieldValueIsLess(field.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("phist", dr, $"Field 'phist.pi_outbal' value '{d}' is less than the expected minimum value '{minValue}' for this field", "id", "Unique ID", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.NotGreaterThanMaximum))
                                            {
                                                if (!dr.IsDBNull(field.Key))
                                                {
                                                    var d = dr.GetDecimalSafe(field.Key);
                                                    var maxValue = new decimal(99999999999999);
                                                    if (d != decimal.Zero && dr.FieldValueIsGreater(field.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("phist", dr, $"Field 'phist.pi_outbal' value '{d}' is greater than the expected maximum value '{maxValue}' for this field", "id", "Unique ID", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // pi_ordbal uses the same warning-level bounds as
                                        // pi_outbal.
                                        case "pi_ordbal":
                                            if (DoCheckRule(HealthCheckerRuleTypes.NotLessThanMinimum))
                                            {
                                                if (!dr.IsDBNull(field.Key))
                                                {
                                                    var d = dr.GetDecimalSafe(field.Key);
                                                    var minValue = new decimal(-9999999999999);
                                                    if (d != decimal.Zero && dr.FieldValueIsLess(field.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("phist", dr, $"Field 'phist.pi_ordbal' value '{d}' is less than the expected minimum value '{minValue}' for this field", "id", "Unique ID", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.NotGreaterThanMaximum))
                                            {
                                                if (!dr.IsDBNull(field.Key))
                                                {
                                                    var d = dr.GetDecimalSafe(field.Key);
                                                    var maxValue = new decimal(99999999999999);
                                                    if (d != decimal.Zero && dr.FieldValueIsGreater(field.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("phist", dr, $"Field 'phist.pi_ordbal' value '{d}' is greater than the expected maximum value '{maxValue}' for this field", "id", "Unique ID", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // pi_avgdays has a narrower range than the money fields:
                                        // -999999999 (nine nines) up to 9999999999 (ten nines).
                                        // Out-of-range values are still logged as warnings. For
                                        // example, -1000000000 is reported and -999999999 passes.
                                        case "pi_avgdays":
                                            if (DoCheckRule(HealthCheckerRuleTypes.NotLessThanMinimum))
                                            {
                                                if (!dr.IsDBNull(field.Key))
                                                {
                                                    var d = dr.GetDecimalSafe(field.Key);
                                                    var minValue = new decimal(-999999999);
                                                    if (d != decimal.Zero && dr.FieldValueIsLess(field.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("phist", dr, $"Field 'phist.pi_avgdays' value '{d}' is less than the expected minimum value '{minValue}' for this field", "id", "Unique ID", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                            // For example, 10000000000 exceeds the ten-nine
                                            // maximum and gives a warning.
                                            if (DoCheckRule(HealthCheckerRuleTypes.NotGreaterThanMaximum))
                                            {
                                                if (!dr.IsDBNull(field.Key))
                                                {
                                                    var d = dr.GetDecimalSafe(field.Key);
                                                    var maxValue = new decimal(9999999999);
                                                    if (d != decimal.Zero && dr.FieldValueIsGreater(field.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("phist", dr, $"Field 'phist.pi_avgdays' value '{d}' is greater than the expected maximum value '{maxValue}' for this field", "id", "Unique ID", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // pi_current uses the thirteen-nine minimum and
                                        // fourteen-nine maximum, logged as warnings.
                                        case "pi_current":
                                            if (DoCheckRule(HealthCheckerRuleTypes.NotLessThanMinimum))
                                            {
                                                if (!dr.IsDBNull(field.Key))
                                                {
                                                    var d = dr.GetDecimalSafe(field.Key);
                                                    var minValue = new decimal(-9999999999999);
                                                    if (d != decimal.Zero && dr.FieldValueIsLess(field.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("phist", dr, $"Field 'phist.pi_current' value '{d}' is less than the expected minimum value '{minValue}' for this field", "id", "Unique ID", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.NotGreaterThanMaximum))
                                            {
                                                if (!dr.IsDBNull(field.Key))
                                                {
                                                    var d = dr.GetDecimalSafe(field.Key);
                                                    var maxValue = new decimal(99999999999999);
                                                    if (d != decimal.Zero && dr.FieldValueIsGreater(field.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("phist", dr, $"Field 'phist.pi_current' value '{d}' is greater than the expected maximum value '{maxValue}' for this field", "id", "Unique ID", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // pi_period1 through pi_period5 each repeat the same
                                        // warning-level bounds, -9999999999999 to 99999999999999,
                                        // with zero exempt.
                                        case "pi_period1":
                                            if (DoCheckRule(HealthCheckerRuleTypes.NotLessThanMinimum))
                                            {
                                                if (!dr.IsDBNull(field.Key))
                                                {
                                                    var d = dr.GetDecimalSafe(field.Key);
                                                    var minValue = new decimal(-9999999999999);
                                                    if (d != decimal.Zero && dr.FieldValueIsLess(field.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("phist", dr, $"Field 'phist.pi_period1' value '{d}' is less than the expected minimum value '{minValue}' for this field", "id", "Unique ID", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.NotGreaterThanMaximum))
                                            {
                                                if (!dr.IsDBNull(field.Key))
                                                {
                                                    var d = dr.GetDecimalSafe(field.Key);
                                                    var maxValue = new decimal(99999999999999);
                                                    if (d != decimal.Zero && dr.FieldValueIsGreater(field.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("phist", dr, $"Field 'phist.pi_period1' value '{d}' is greater than the expected maximum value '{maxValue}' for this field", "id", "Unique ID", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // pi_period2 uses the same bounds as pi_period1.
                                        case "pi_period2":
                                            if (DoCheckRule(HealthCheckerRuleTypes.NotLessThanMinimum))
                                            {
                                                if (!dr.IsDBNull(field.Key))
                                                {
                                                    var d = dr.GetDecimalSafe(field.Key);
                                                    var minValue = new decimal(-9999999999999);
                                                    if (d != decimal.Zero && dr.FieldValueIsLess(field.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("phist", dr, $"Field 'phist.pi_period2' value '{d}' is less than the expected minimum value '{minValue}' for this field", "id", "Unique ID", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.NotGreaterThanMaximum))
                                            {
                                                if (!dr.IsDBNull(field.Key))
                                                {
                                                    var d = dr.GetDecimalSafe(field.Key);
                                                    var maxValue = new decimal(99999999999999);
                                                    if (d != decimal.Zero && dr.FieldValueIsGreater(field.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("phist", dr, $"Field 'phist.pi_period2' value '{d}' is greater than the expected maximum value '{maxValue}' for this field", "id", "Unique ID", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // pi_period3 uses the same bounds as pi_period1.
                                        case "pi_period3":
                                            if (DoCheckRule(HealthCheckerRuleTypes.NotLessThanMinimum))
                                            {
                                                if (!dr.IsDBNull(field.Key))
                                                {
                                                    var d = dr.GetDecimalSafe(field.Key);
                                                    var minValue = new decimal(-9999999999999);
                                                    if (d != decimal.Zero && dr.FieldValueIsLess(field.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("phist", dr, $"Field 'phist.pi_period3' value '{d}' is less than the expected minimum value '{minValue}' for this field", "id", "Unique ID", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.NotGreaterThanMaximum))
                                            {
                                                if (!dr.IsDBNull(field.Key))
                                                {
                                                    var d = dr.GetDecimalSafe(field.Key);
                                                    var maxValue = new decimal(99999999999999);
                                                    if (d != decimal.Zero && dr.FieldValueIsGreater(field.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("phist", dr, $"Field 'phist.pi_period3' value '{d}' is greater than the expected maximum value '{maxValue}' for this field", "id", "Unique ID", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // pi_period4 uses the same bounds as pi_period1.
                                        case "pi_period4":
                                            if (DoCheckRule(HealthCheckerRuleTypes.NotLessThanMinimum))
                                            {
                                                if (!dr.IsDBNull(field.Key))
                                                {
                                                    var d = dr.GetDecimalSafe(field.Key);
                                                    var minValue = new decimal(-9999999999999);
                                                    if (d != decimal.Zero && dr.FieldValueIsLess(field.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("phist", dr, $"Field 'phist.pi_period4' value '{d}' is less than the expected minimum value '{minValue}' for this field", "id", "Unique ID", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.NotGreaterThanMaximum))
                                            {
                                                if (!dr.IsDBNull(field.Key))
                                                {
                                                    var d = dr.GetDecimalSafe(field.Key);
                                                    var maxValue = new decimal(99999999999999);
                                                    if (d != decimal.Zero && dr.FieldValueIsGreater(field.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("phist", dr, $"Field 'phist.pi_period4' value '{d}' is greater than the expected maximum value '{maxValue}' for this field", "id", "Unique ID", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // pi_period5 uses the same bounds as pi_period1, and it is
                                        // the last case in the switch. Any name in
                                        // allFieldsToCheck without a case would fall through
                                        // unchecked, so adding a column to the list also needs a
                                        // case here.
                                        case "pi_period5":
                                            if (DoCheckRule(HealthCheckerRuleTypes.NotLessThanMinimum))
                                            {
                                                if (!dr.IsDBNull(field.Key))
                                                {
                                                    var d = dr.GetDecimalSafe(field.Key);
                                                    var minValue = new decimal(-9999999999999);
                                                    if (d != decimal.Zero && dr.FieldValueIsLess(field.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("phist", dr, $"Field 'phist.pi_period5' value '{d}' is less than the expected minimum value '{minValue}' for this field", "id", "Unique ID", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.NotGreaterThanMaximum))
                                            {
                                                if (!dr.IsDBNull(field.Key))
                                                {
                                                    var d = dr.GetDecimalSafe(field.Key);
                                                    var maxValue = new decimal(99999999999999);
                                                    if (d != decimal.Zero && dr.FieldValueIsGreater(field.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("phist", dr, $"Field 'phist.pi_period5' value '{d}' is greater than the expected maximum value '{maxValue}' for this field", "id", "Unique ID", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                            break;
                                    }
                                }
                            }
                        }
                        // The reader is closed once the loop ends, whether because the rows ran
                        // out or because of cancellation, and before the duplicate query opens its
                        // own reader.
                        dr.Close();
                        dr = null;
                    }
                    // This end time is logged even when GetDataReader returned null, keeping it
                    // paired with the start time above.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.phist,Summary,Invalid values");
                }

                // The HasDuplicateValues rule controls both the timing pair and the check. The
                // start and end times are logged even when the guard below skips the query.
                if (DoCheckRule(HealthCheckerRuleTypes.HasDuplicateValues))
                {
                    HealthCheckerFeedback.LogStartTime("DHC.Table.phist,Summary,Duplicates");
                    // The duplicate query is skipped after a cancel, in pre-migration runs, and
                    // when there is no id column. Unlike the row scan, cancellation is checked
                    // only once here and not for each result row.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && allFieldNames.Contains("id"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                    
                        // The query returns one row for each id value that occurs more than once.
                        // For example, three phist rows with id 42 produce one result row and one
                        // error, not three.
                        OleDbDataReader dr = Database.GetDataReader("SELECT id, count(*) FROM phist GROUP BY id HAVING count(*) > 1", "phist", "");
                        if (dr != null)
                        {
                            int recordCount = 0;
                            while (dr.Read())
                            {
                                // The last argument is true for the first result row and again
                                // after each reset of the counter: rows 1, 100001, 200001 and so
                                // on. The repeated id is taken from the result row through
                                // GetExpression.
                                HealthCheckerFeedback.LogTableError("phist", dr, "Duplicate values '" + dr.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Unique ID", recordCount == 0);
                                recordCount++;
                                if (recordCount == 100000) recordCount = 0;
                            }
                            dr.Close();
                            dr = null;
                        }
                    }
                    HealthCheckerFeedback.LogEndTime("DHC.Table.phist,Summary,Duplicates");
                }

                // The orphan check runs only when the ReferentialIntegrity rule is on.
                if (DoCheckRule(HealthCheckerRuleTypes.ReferentialIntegrity))
                {
                    // The check needs the pi_account column and is skipped once processing has
                    // been cancelled.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && allFieldNames.Contains("pi_account"))
                    {
                        HealthCheckerFeedback.LogStartTime("DHC.Table.phist,pname,Orphans");
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
                        // The pname field list is fetched so the join is attempted only when pname
                        // has the column it needs. "phist" is passed as the second argument here,
                        // where the earlier calls passed an empty string.
                        var pnameNames = Database.GetAllFieldNames("pname", "phist");
                        // If pname has no pn_account column, no orphan query runs, but the timing
                        // pair for this stage still completes.
                        if (pnameNames.Contains("pn_account"))
                        {
                            // The left outer join keeps every phist row, and
                            // IsNull(parent.pn_account) keeps only the rows with no matching pname
                            // account. Rows with an empty pi_account are excluded, so blank
                            // accounts are never reported as orphans. The == operator is FoxPro's
                            // exact string comparison. RecNo() again comes first, matching the row
                            // scan's layout.
                            OleDbDataReader dr = Database.GetDataReader("SELECT RecNo() as recno, child.* FROM phist child LEFT OUTER JOIN pname parent on child.pi_account == parent.pn_account where IsNull(parent.pn_account) and (child.pi_account != \"\") ", "phist", "");
                            if (dr != null)
                            {
                                int recordCount = 0;
                                while (dr.Read())
                                {
                                    // Each orphan row gets one error that shows its pi_account
                                    // through ToKeyDisplayText. The first-row flag uses the same
                                    // 100000-row reset pattern as the duplicate check.
                                    HealthCheckerFeedback.LogTableError("phist", dr, "Referential integrity issue. No matching record can be found in 'pname' for foreign key '" + dr["pi_account"].ToKeyDisplayText() + "'", "id", "Unique ID", recordCount == 0);
                                    recordCount++;
                                    if (recordCount == 100000) recordCount = 0;
                                }
                                // The reader is closed before the orphan timing entry is ended.
                                dr.Close();
                                dr = null;
                            }
                        }
                        HealthCheckerFeedback.LogEndTime("DHC.Table.phist,pname,Orphans");
                    }

                    // This end time is logged whenever the ReferentialIntegrity rule is on,
                    // including when the orphan query was skipped because of cancellation or a
                    // missing column.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.phist,Orphans");
                }
            }
            // This closes the phase opened by LogPhaseStart, on both the path where phist exists
            // and the path where it does not.
            HealthCheckerFeedback.LogPhaseEnd();
        }
    }
}
