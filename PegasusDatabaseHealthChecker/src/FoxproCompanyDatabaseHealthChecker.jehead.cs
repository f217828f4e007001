/*
 * Validates the jehead table of a FoxPro company database and reports problem rows through
 * HealthCheckerFeedback as errors or warnings. One pass over every row tests decimal fields that
 * cannot be read, very old dates, and required or range-limited fields. Later grouped queries find
 * repeated estimate/phase pairs and repeated ids. Outer-join queries then find rows whose account,
 * contract or department key has no match in its parent table. Each part runs only when its rule
 * type is enabled through DoCheckRule and the columns it needs exist, and each part stops early
 * once the shared cancel flag is set.
 */
namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.Composition;
    using System.Data.OleDb;
    using System.Linq;
    using System.Runtime.CompilerServices;
    using Feedback;
    using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
    using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;

    internal partial class FoxproCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        /// <summary>
        /// Runs every jehead check in a fixed order: invalid values, then duplicates, then orphans.
        /// Each part is wrapped in its own LogStartTime/LogEndTime pair so timings are reported
        /// separately. If the table is missing, nothing is checked, but the phase is still opened
        /// and closed so the feedback log stays balanced.
        /// </summary>
        private void ValidateTable_jehead()
        {
            // The phase opened here is closed by the single LogPhaseEnd at the bottom, which runs
            // whether or not the table exists.
            HealthCheckerFeedback.LogPhaseStart("Table jehead", "jehead", "Estimate Headers");

            if (Database.DoesTableExist("jehead"))
            {
                // Every check below first tests this list with Contains, so a column absent from
                // this copy of the table is skipped rather than causing a read failure.
                var fieldNames = Database.GetAllFieldNames("jehead");

                // These columns are read only to see whether the provider can convert them at all.
                // Values too large for the declared field size make the read throw, and that
                // exception is what gets reported.
                var decimalFields = new List<string>();
                if (DoCheckRule(HealthCheckerRuleTypes.DecimalTruncation) && fieldNames.Contains("id")) decimalFields.Add("id");
                if (DoCheckRule(HealthCheckerRuleTypes.DecimalTruncation) && fieldNames.Contains("jh_rate")) decimalFields.Add("jh_rate");
                if (DoCheckRule(HealthCheckerRuleTypes.DecimalTruncation) && fieldNames.Contains("jh_length")) decimalFields.Add("jh_length");
                if (DoCheckRule(HealthCheckerRuleTypes.DecimalTruncation) && fieldNames.Contains("jh_ttcstbg")) decimalFields.Add("jh_ttcstbg");
                if (DoCheckRule(HealthCheckerRuleTypes.DecimalTruncation) && fieldNames.Contains("jh_ttwofbg")) decimalFields.Add("jh_ttwofbg");
                if (DoCheckRule(HealthCheckerRuleTypes.DecimalTruncation) && fieldNames.Contains("jh_ttrevbg")) decimalFields.Add("jh_ttrevbg");

                // Each key is the reader ordinal of the date column. The scan query puts RecNo()
                // in front of all table columns, so every table column sits one ordinal further
                // right than its index in fieldNames. For example, if datecreated is at index 2 in
                // fieldNames, it is read at ordinal 3, because ordinal 0 holds recno.
                var dateFields = new List<KeyValuePair<int, string>>();
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidDate) && fieldNames.Contains("datecreated")) dateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datecreated") + 1, "datecreated"));
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidDate) && fieldNames.Contains("datemodified")) dateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datemodified") + 1, "datemodified"));
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidDate) && fieldNames.Contains("jh_stdate")) dateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("jh_stdate") + 1, "jh_stdate"));
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidDate) && fieldNames.Contains("jh_xcmp")) dateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("jh_xcmp") + 1, "jh_xcmp"));
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidDate) && fieldNames.Contains("sq_crdate")) dateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("sq_crdate") + 1, "sq_crdate"));
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidDate) && fieldNames.Contains("sq_amdate")) dateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("sq_amdate") + 1, "sq_amdate"));

                // The same column can appear here and in the decimal list (id, jh_rate, jh_length
                // and the three totals). A column whose decimal read failed on a given row is
                // skipped here for that row through problemFields. This list is built without a
                // rule check; the rules are tested per field inside the switch instead.
                var notEmptyFields = new List<KeyValuePair<int, string>>();
                if (fieldNames.Contains("id")) notEmptyFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("id") + 1, "id"));
                if (fieldNames.Contains("datecreated")) notEmptyFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datecreated") + 1, "datecreated"));
                if (fieldNames.Contains("datemodified")) notEmptyFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datemodified") + 1, "datemodified"));
                if (fieldNames.Contains("state")) notEmptyFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("state") + 1, "state"));
                if (fieldNames.Contains("jh_rate")) notEmptyFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("jh_rate") + 1, "jh_rate"));
                if (fieldNames.Contains("jh_length")) notEmptyFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("jh_length") + 1, "jh_length"));
                if (fieldNames.Contains("jh_ttcstbg")) notEmptyFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("jh_ttcstbg") + 1, "jh_ttcstbg"));
                if (fieldNames.Contains("jh_ttwofbg")) notEmptyFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("jh_ttwofbg") + 1, "jh_ttwofbg"));
                if (fieldNames.Contains("jh_ttrevbg")) notEmptyFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("jh_ttrevbg") + 1, "jh_ttrevbg"));

                // The full-table scan is skipped only when no tracked column exists, which avoids
                // reading every row for nothing.
                if (decimalFields.Count > 0 || dateFields.Count > 0 || notEmptyFields.Count > 0)
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.jehead,Summary,Invalid values");

                    // RecNo() adds the FoxPro record number as the first column of each row. The
                    // logging calls receive the reader itself, so they can see that column along
                    // with the key fields.
                    OleDbDataReader reader = Database.GetDataReader("SELECT RecNo() as recno, * FROM jehead", "jehead");

                    // A null reader skips the scan but still records the end time below, so the
                    // start/end timing pair stays matched.
                    if (reader != null)
                    {
                        int recordCounter = 0;
                        // Stays true only until the first message written during this scan, then
                        // passes false to every later LogTableError or LogTableWarning call in the
                        // scan. The date checks pass true on their own instead of using this flag.
                        bool isFirstError = true;
                        int batchCounter = 0;
                        // Kept outside the loop because the string is never used after the read;
                        // only whether the read throws matters.
                        string fieldValue = string.Empty;

                        // The cancel flag is tested before each row, so cancelling stops the scan
                        // between rows, not partway through a row.
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && reader.Read())
                        {
                            // Built fresh for each row. It holds the decimal columns that failed
                            // to read with InvalidOperationException on this row, so the later
                            // checks on those columns are skipped instead of failing again.
                            var problemFields = new List<string>();

                            foreach (string dfield in decimalFields)
                            {
                                try
                                {
                                    // ToString forces the provider to convert the stored value. An
                                    // oversized numeric makes this throw instead of returning a
                                    // value.
                                    fieldValue = reader[dfield].ToString();
                                }
                                catch (InvalidOperationException oEx)
                                {
                                    // The wording of the provider's message tells a
                                    // value-too-large failure apart from other invalid-operation
                                    // failures, so the report can give a more specific reason.
                                    if (oEx.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("jehead", reader, "Cannot read value from 'jehead." + dfield + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "jh_estdoc|jh_phase", "Estimate|Phase", isFirstError);
                                    else
                                        HealthCheckerFeedback.LogTableError("jehead", reader, "Cannot read value from 'jehead." + dfield + "'. Reason: " + oEx.Message + ".", "jh_estdoc|jh_phase", "Estimate|Phase", isFirstError);

                                    // Only this branch marks the field as a problem field. The
                                    // general catch below logs the failure but leaves the field in
                                    // the later empty and range checks for this row.
                                    problemFields.Add(dfield);
                                    isFirstError = false;
                                }
                                catch (Exception ex)
                                {
                                    // Any other read failure is reported with the exception text,
                                    // and the scan continues with the next field rather than
                                    // stopping.
                                    HealthCheckerFeedback.LogTableError("jehead", reader, "Cannot read value from 'jehead." + dfield + "'. Reason: " + ex.Message + ".", "jh_estdoc|jh_phase", "Estimate|Phase", isFirstError);
                                    isFirstError = false;
                                }

                                // This counter goes up once per decimal field read, not once per
                                // row. With six decimal columns present, the batch message appears
                                // after roughly 16,667 rows.
                                recordCounter++;

                                // After 100000 reads, a numbered progress message is written and
                                // the counter starts again from zero.
                                if (recordCounter == 100000)
                                {
                                    batchCounter++;
                                    HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", batchCounter));
                                    recordCounter = 0;
                                }
                            }

                            // Only dates before 1899 are examined. Null values are skipped because
                            // reading a null as a DateTime would throw.
                            foreach (var dfield in dateFields)
                            {
                                if (!reader.IsDBNull(dfield.Key) && reader.GetDateTime(dfield.Key).Year < 1899)
                                {
                                    DateTime date = reader.GetDateTime(dfield.Key);

                                    // Dates before 1753 are logged as errors and dates from 1753
                                    // to 1898 as warnings. For example, year 1752 gives an error,
                                    // 1850 gives a warning, and 1899 gives no message.
                                    if (date.Year < 1753)
                                        HealthCheckerFeedback.LogTableError("jehead", reader, "Invalid date '" + date.ToString("dd/MM/yyyy") + "' in field '" + dfield.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("jehead", reader, "Suspect date '" + date.ToString("dd/MM/yyyy") + "' in field '" + dfield.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                }
                            }

                            // When the row's state column holds "2", the "empty but should have a
                            // value" findings below are logged as warnings rather than errors. The
                            // range checks are not affected by this flag.
                            var stateFieldValue = false;

                            // The comparison is on the string form of the value, so it matches
                            // only a value that converts to exactly "2".
                            if (fieldNames.Contains("state") && reader["state"].ToString() == "2")
                                stateFieldValue = true;

                            foreach (var efield in notEmptyFields)
                            {
                                // Skips columns whose decimal read already failed on this row,
                                // because reading them again would throw again.
                                if (!problemFields.Contains(efield.Value))
                                {
                                    // Each case checks a rule that is enabled separately, so the
                                    // empty-value checks and the range checks can be switched on
                                    // and off independently per run.
                                    switch (efield.Value)
                                    {
                                        case "id":
                                            if (DoCheckRule(HealthCheckerRuleTypes.EmptyValueWhenRequired))
                                            {
                                                // For id, a null value or a zero value counts as
                                                // empty. The zero test is also limited to checks
                                                // that are not pre-migration checks.
                                                if (reader.IsDBNull(efield.Key) || reader.GetDecimalSafe(efield.Key) == 0 && IsPreMigrationHealthCheck == false)
                                                {
                                                    if (stateFieldValue)
                                                        HealthCheckerFeedback.LogTableWarning("jehead", reader, "Field 'jehead.id' value is empty but should have a value", "jh_estdoc|jh_phase", "Estimate|Phase", isFirstError);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("jehead", reader, "Field 'jehead.id' value is empty but should have a value", "jh_estdoc|jh_phase", "Estimate|Phase", isFirstError);

                                                    isFirstError = false;
                                                }
                                            }

                                            break;
                                        case "datecreated":
                                            if (DoCheckRule(HealthCheckerRuleTypes.EmptyValueWhenRequired))
                                            {
                                                // A date counts as empty when it is null or equals
                                                // the inherited VariantBlankDate value.
                                                if (reader.IsDBNull(efield.Key) || reader.GetDateTime(efield.Key) == VariantBlankDate)
                                                {
                                                    if (stateFieldValue)
                                                        HealthCheckerFeedback.LogTableWarning("jehead", reader, "Field 'jehead.datecreated' value is empty but should have a value", "jh_estdoc|jh_phase", "Estimate|Phase", isFirstError);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("jehead", reader, "Field 'jehead.datecreated' value is empty but should have a value", "jh_estdoc|jh_phase", "Estimate|Phase", isFirstError);

                                                    isFirstError = false;
                                                }
                                            }

                                            break;
                                        case "datemodified":
                                            if (DoCheckRule(HealthCheckerRuleTypes.EmptyValueWhenRequired))
                                            {
                                                if (reader.IsDBNull(efield.Key) || reader.GetDateTime(efield.Key) == VariantBlankDate)
                                                {
                                                    if (stateFieldValue)
                                                        HealthCheckerFeedback.LogTableWarning("jehead", reader, "Field 'jehead.datemodified' value is empty but should have a value", "jh_estdoc|jh_phase", "Estimate|Phase", isFirstError);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("jehead", reader, "Field 'jehead.datemodified' value is empty but should have a value", "jh_estdoc|jh_phase", "Estimate|Phase", isFirstError);

                                                    isFirstError = false;
                                                }
                                            }

                                            break;
                                        case "state":
                                            if (DoCheckRule(HealthCheckerRuleTypes.EmptyValueWhenRequired))
                                            {
                                                // State uses a 16-bit read, and zero is treated as
                                                // empty, just like null.
                                                if (reader.IsDBNull(efield.Key) || reader.GetInt16Safe(efield.Key) == 0)
                                                {
                                                    if (stateFieldValue)
                                                        HealthCheckerFeedback.LogTableWarning("jehead", reader, "Field 'jehead.state' value is empty but should have a value", "jh_estdoc|jh_phase", "Estimate|Phase", isFirstError);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("jehead", reader, "Field 'jehead.state' value is empty but should have a value", "jh_estdoc|jh_phase", "Estimate|Phase", isFirstError);

                                                    isFirstError = false;
                                                }
                                            }

                                            break;
                                        // Range checks skip a zero value, so a zero is never
                                        // reported as out of range. For jh_rate, values below -99
                                        // or above 999 are errors; for example, 1000 is reported
                                        // and 999 is not.
                                        case "jh_rate":
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValueOutOfRange))
                                            {
                                                if (!reader.IsDBNull(efield.Key))
                                                {
                                                    decimal value = reader.GetDecimalSafe(efield.Key);
                                                    decimal minimumValue = -99;

                                                    // The comparison itself is done by FieldValueIsLess
                                                    // on the reader ordinal. The decimal read above
                                                    // supplies the zero test and the number shown in the
                                                    // message.
                                                    if (value != 0 && reader.FieldValueIsLess(efield.Key, minimumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("jehead", reader, string.Format("Field 'jehead.jh_rate' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field", value,"-99"), "jh_estdoc|jh_phase", "Estimate|Phase", isFirstError);
                                                        isFirstError = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(HealthCheckerRuleTypes.ValueExceedValueRange))
                                            {
                                                if (!reader.IsDBNull(efield.Key))
                                                {
                                                    decimal value = reader.GetDecimalSafe(efield.Key);
                                                    decimal maximumValue = 999;

                                                    if (value != 0 && reader.FieldValueIsGreater(efield.Key, maximumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("jehead", reader, string.Format("Field 'jehead.jh_rate' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field", value, "999"), "jh_estdoc|jh_phase", "Estimate|Phase", isFirstError);
                                                        isFirstError = false;
                                                    }
                                                }
                                            }

                                            break;
                                        // jh_length allows -999 to 9999 inclusive. A value of
                                        // -1000 fails the lower test, and 10000 fails the upper
                                        // test.
                                        case "jh_length":
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValueOutOfRange))
                                            {
                                                if (!reader.IsDBNull(efield.Key))
                                                {
                                                    decimal value = reader.GetDecimalSafe(efield.Key);
                                                    decimal minimumValue = -999;

                                                    if (value != 0 && reader.FieldValueIsLess(efield.Key, minimumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("jehead", reader, string.Format("Field 'jehead.jh_length' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field", value, "-999"), "jh_estdoc|jh_phase", "Estimate|Phase", isFirstError);
                                                        isFirstError = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(HealthCheckerRuleTypes.ValueExceedValueRange))
                                            {
                                                if (!reader.IsDBNull(efield.Key))
                                                {
                                                    decimal value = reader.GetDecimalSafe(efield.Key);
                                                    decimal maximumValue = 9999;

                                                    if (value != 0 && reader.FieldValueIsGreater(efield.Key, maximumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("jehead", reader, string.Format("Field 'jehead.jh_length' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field", value, "9999"), "jh_estdoc|jh_phase", "Estimate|Phase", isFirstError);
                                                        isFirstError = false;
                                                    }
                                                }
                                            }

                                            break;
                                        // The three budget totals use the same pattern as the
                                        // fields above, but report through LogTableWarning rather
                                        // than LogTableError. jh_ttcstbg must lie between
                                        // -99999999999 and 999999999999.
                                        case "jh_ttcstbg":
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValueOutOfRange))
                                            {
                                                if (!reader.IsDBNull(efield.Key))
                                                {
                                                    decimal value = reader.GetDecimalSafe(efield.Key);
                                                    decimal minimumValue = -99999999999;

                                                    if (value != 0 && reader.FieldValueIsLess(efield.Key, minimumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("jehead", reader, string.Format("Field 'jehead.jh_ttcstbg' value '{0}' is less than the expected minimum value '{1}' for this field", value, "-99999999999"), "jh_estdoc|jh_phase", "Estimate|Phase", isFirstError);
                                                        isFirstError = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(HealthCheckerRuleTypes.ValueExceedValueRange))
                                            {
                                                if (!reader.IsDBNull(efield.Key))
                                                {
                                                    decimal value = reader.GetDecimalSafe(efield.Key);
                                                    decimal maximumValue = 999999999999;

                                                    if (value != 0 && reader.FieldValueIsGreater(efield.Key, maximumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("jehead", reader, string.Format("Field 'jehead.jh_ttcstbg' value '{0}' is greater than the expected maximum value '{1}' for this field", value, "999999999999"), "jh_estdoc|jh_phase", "Estimate|Phase", isFirstError);
                                                        isFirstError = false;
                                                    }
                                                }
                                            }

                                            break;
                                        // jh_ttwofbg uses the same limits and warning-level
                                        // reporting as jh_ttcstbg.
                                        case "jh_ttwofbg":
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValueOutOfRange))
                                            {
                                                if (!reader.IsDBNull(efield.Key))
                                                {
                                                    decimal value = reader.GetDecimalSafe(efield.Key);
                                                    decimal minimumValue = -99999999999;

                                                    if (value != 0 && reader.FieldValueIsLess(efield.Key, minimumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("jehead", reader, string.Format("Field 'jehead.jh_ttwofbg' value '{0}' is less than the expected minimum value '{1}' for this field", value, "-99999999999"), "jh_estdoc|jh_phase", "Estimate|Phase", isFirstError);
                                                        isFirstError = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(HealthCheckerRuleTypes.ValueExceedValueRange))
                                            {
                                                if (!reader.IsDBNull(efield.Key))
                                                {
                                                    decimal value = reader.GetDecimalSafe(efield.Key);
                                                    decimal maximumValue = 999999999999;

                                                    if (value != 0 && reader.FieldValueIsGreater(efield.Key, maximumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("jehead", reader, string.Format("Field 'jehead.jh_ttwofbg' value '{0}' is greater than the expected maximum value '{1}' for this field", value, "999999999999"), "jh_estdoc|jh_phase", "Estimate|Phase", isFirstError);
                                                        isFirstError = false;
                                                    }
                                                }
                                            }

                                            break;
                                        // jh_ttrevbg has wider limits than the other totals:
                                        // -999999999999 to 9999999999999.
                                        case "jh_ttrevbg":
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValueOutOfRange))
                                            {
                                                if (!reader.IsDBNull(efield.Key))
                                                {
                                                    decimal value = reader.GetDecimalSafe(efield.Key);
                                                    decimal minimumValue = -999999999999;

                                                    if (value != 0 && reader.FieldValueIsLess(efield.Key, minimumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("jehead", reader, string.Format("Field 'jehead.jh_ttrevbg' value '{0}' is less than the expected minimum value '{1}' for this field", value, "-999999999999"), "jh_estdoc|jh_phase", "Estimate|Phase", isFirstError);
                                                        isFirstError = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(HealthCheckerRuleTypes.ValueExceedValueRange))
                                            {
                                                if (!reader.IsDBNull(efield.Key))
                                                {
                                                    decimal value = reader.GetDecimalSafe(efield.Key);
                                                    decimal maximumValue = 9999999999999;

                                                    if (value != 0 && reader.FieldValueIsGreater(efield.Key, maximumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("jehead", reader, string.Format("Field 'jehead.jh_ttrevbg' value '{0}' is greater than the expected maximum value '{1}' for this field", value, "9999999999999"), "jh_estdoc|jh_phase", "Estimate|Phase", isFirstError);
                                                        isFirstError = false;
                                                    }
                                                }
                                            }

                                            break;
                                    }
                                }
                            }
                        }

                        // The reader is closed after the loop ends, whether it ended at the last
                        // row or was stopped by cancellation.
                        reader.Close();
                        reader = null;
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.jehead,Summary,Invalid values");
                }

                // The duplicate checks run only when this rule is enabled. Each query also needs
                // its key columns to exist and the run not to be cancelled.
                if (DoCheckRule(HealthCheckerRuleTypes.CheckForDuplicates))
                {
                    HealthCheckerFeedback.LogStartTime("DHC.Table.jehead,Summary,Duplicates");

                    if (!HealthCheckerFeedback.Result.ProcessCancelled && fieldNames.Contains("jh_estdoc") && fieldNames.Contains("jh_phase"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

                        // GROUP BY with HAVING count(*) > 1 returns one row per repeated
                        // estimate/phase pair. For example, three rows that share the same pair
                        // produce a single message, not three.
                        OleDbDataReader drDuplicates = Database.GetDataReader("SELECT jh_estdoc, jh_phase, count(*) FROM jehead GROUP BY jh_estdoc, jh_phase HAVING count(*) > 1", "jehead");

                        if (drDuplicates != null)
                        {
                            int recordCount = 0;

                            while (drDuplicates.Read())
                            {
                                // The first-message flag is true for the first group. It becomes
                                // true again after every 100000 groups, when the counter resets.
                                HealthCheckerFeedback.LogTableError("jehead", drDuplicates, "Duplicate values '" + drDuplicates.GetExpression("jh_estdoc|jh_phase") + "' found in 'jh_estdoc|jh_phase'. This should be unique.", "jh_estdoc|jh_phase", "Estimate|Phase", (recordCount == 0));

                                recordCount++;
                                if (recordCount == 100000)
                                    recordCount = 0;
                            }

                            drDuplicates.Close();
                            drDuplicates = null;
                        }
                    }

                    // The id uniqueness check is skipped in pre-migration checks and runs only
                    // when an id column exists.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && IsPreMigrationHealthCheck == false && fieldNames.Contains("id"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                        OleDbDataReader drDuplicates = Database.GetDataReader("SELECT id, count(*) FROM jehead GROUP BY id HAVING count(*) > 1", "jehead");

                        if (drDuplicates != null)
                        {
                            int recordCount = 0;

                            while (drDuplicates.Read())
                            {
                                // GetExpression reads the id value from the grouped row for the
                                // message, using the same key names that are passed to the log
                                // call.
                                HealthCheckerFeedback.LogTableError("jehead", drDuplicates, "Duplicate values '" + drDuplicates.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Unique ID", (recordCount == 0));

                                recordCount++;
                                if (recordCount == 100000)
                                    recordCount = 0;
                            }

                            drDuplicates.Close();
                            drDuplicates = null;
                        }
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.jehead,Summary,Duplicates");
                }

                // Each of the three orphan checks needs its child column here and its key column
                // in the parent table. A check whose column is missing is silently skipped.
                if (DoCheckRule(HealthCheckerRuleTypes.CheckForOrphans))
                {
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && fieldNames.Contains("jh_account"))
                    {
                        HealthCheckerFeedback.LogStartTime("DHC.Table.jehead,sname,Orphans");
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");

                        // The parent table's columns are fetched first, so the join below is only
                        // run when the parent key column is known to exist.
                        var parentTableFieldNames = Database.GetAllFieldNames("sname", "jehead");

                        if (parentTableFieldNames.Contains("sn_account"))
                        {
                            // The left outer join keeps every jehead row. IsNull on the parent key
                            // keeps only the rows with no matching sname record. Blank account
                            // values are excluded, so an unset account is not reported as an
                            // orphan.
                            OleDbDataReader drOrphan = Database.GetDataReader("SELECT RecNo() as recno, child.* FROM jehead child LEFT OUTER JOIN sname parent on child.jh_account == parent.sn_account where IsNull(parent.sn_account) and (child.jh_account != \"\") ", "jehead");

                            if (drOrphan != null)
                            {
                                int recordCount = 0;

                                while (drOrphan.Read())
                                {
                                    // ToKeyDisplayText formats the unmatched key for display. The
                                    // row is still identified by its estimate and phase columns.
                                    HealthCheckerFeedback.LogTableError("jehead", drOrphan, "Referential integrity issue. No matching record can be found in 'sname' for foreign key '" + drOrphan["jh_account"].ToKeyDisplayText() + "'", "jh_estdoc|jh_phase", "Estimate|Phase", (recordCount == 0));

                                    recordCount++;
                                    if (recordCount == 100000)
                                        recordCount = 0;
                                }

                                drOrphan.Close();
                                drOrphan = null;
                            }
                        }

                        HealthCheckerFeedback.LogEndTime("DHC.Table.jehead,sname,Orphans");
                    }

                    if (!HealthCheckerFeedback.Result.ProcessCancelled && fieldNames.Contains("jh_cntract"))
                    {
                        HealthCheckerFeedback.LogStartTime("DHC.Table.jehead,jcntr,Orphans");
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");

                        // Same pattern as the sname check: the child's contract code is matched
                        // against jc_cntract in jcntr.
                        var parentTableFieldNames = Database.GetAllFieldNames("jcntr", "jehead");

                        if (parentTableFieldNames.Contains("jc_cntract"))
                        {
                            // Rows with a blank contract code are left out, as in the account
                            // check, so only non-empty codes with no matching jcntr record are
                            // reported.
                            OleDbDataReader drOrphan = Database.GetDataReader("SELECT RecNo() as recno, child.* FROM jehead child LEFT OUTER JOIN jcntr parent on child.jh_cntract == parent.jc_cntract where IsNull(parent.jc_cntract) and (child.jh_cntract != \"\") ", "jehead");

                            if (drOrphan != null)
                            {
                                int recordCount = 0;

                                while (drOrphan.Read())
                                {
                                    HealthCheckerFeedback.LogTableError("jehead", drOrphan, "Referential integrity issue. No matching record can be found in 'jcntr' for foreign key '" + drOrphan["jh_cntract"].ToKeyDisplayText() + "'", "jh_estdoc|jh_phase", "Estimate|Phase", (recordCount == 0));

                                    recordCount++;
                                    if (recordCount == 100000)
                                        recordCount = 0;
                                }

                                drOrphan.Close();
                                drOrphan = null;
                            }
                        }

                        HealthCheckerFeedback.LogEndTime("DHC.Table.jehead,jcntr,Orphans");
                    }

                    if (!HealthCheckerFeedback.Result.ProcessCancelled && fieldNames.Contains("jh_prjdept"))
                    {
                        HealthCheckerFeedback.LogStartTime("DHC.Table.jehead,jdept,Orphans");
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");

                        // The department check compares jh_prjdept with jm_code in jdept, which is
                        // a different column name from the child's.
                        var parentTableFieldNames = Database.GetAllFieldNames("jdept", "jehead");

                        if (parentTableFieldNames.Contains("jm_code"))
                        {
                            // Only non-blank department codes with no jdept match are returned.
                            // Each returned row becomes one error message below.
                            OleDbDataReader drOrphan = Database.GetDataReader("SELECT RecNo() as recno, child.* FROM jehead child LEFT OUTER JOIN jdept parent on child.jh_prjdept == parent.jm_code where IsNull(parent.jm_code) and (child.jh_prjdept != \"\") ", "jehead");

                            if (drOrphan != null)
                            {
                                int recordCount = 0;

                                while (drOrphan.Read())
                                {
                                    HealthCheckerFeedback.LogTableError("jehead", drOrphan, "Referential integrity issue. No matching record can be found in 'jdept' for foreign key '" + drOrphan["jh_prjdept"].ToKeyDisplayText() + "'", "jh_estdoc|jh_phase", "Estimate|Phase", (recordCount == 0));

                                    recordCount++;
                                    if (recordCount == 100000)
                                        recordCount = 0;
                                }

                                drOrphan.Close();
                                drOrphan = null;
                            }
                        }

                        HealthCheckerFeedback.LogEndTime("DHC.Table.jehead,jdept,Orphans");
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.jehead,Orphans");
                }
            }

            // Closes the phase opened at the top. It is reached on every path, including when the
            // table does not exist.
            HealthCheckerFeedback.LogPhaseEnd();
        }
    }
}
