/*
 * Scans the FoxPro table frwniage for values the health check treats as invalid and logs each
 * finding through HealthCheckerFeedback as an error or a warning. ValidateTable_frwniage first
 * builds three lists from the columns the table actually has. It then reads rows through one data
 * reader until they run out or the process is cancelled, checking that values can be read, that
 * dates are not very old, that id, audit and state fields are not empty, and that numbers fall
 * within fixed ranges. Finally it runs a grouped query to report repeated id values. Which checks
 * run depends on DoCheckRule for each rule type and on IsPreMigrationHealthCheck, and paired phase
 * and timing calls bracket each stage.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Linq;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;

#endregion

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    /// <summary>
    /// Health checker for the System (FoxPro) database
    /// </summary>
    partial class FoxproSystemDatabaseHealthChecker : CoreHealthChecker
    {
        #region Private methods

        /// <summary>
        /// Validate frwniage
        /// </summary>
        void ValidateTable_frwniage()
        {
            // Opens the feedback phase for this table; the LogPhaseEnd call at the end of the
            // method closes it whether or not the table exists, so any early return added between
            // them would leave the phase open.
            HealthCheckerFeedback.LogPhaseStart("Table frwniage", "frwniage", "NI age band");

            // When the table is absent, every check is skipped and only the phase start and end
            // are logged.
            if (Database.DoesTableExist("frwniage"))
            {
                // This array drives every later decision: Contains decides which checks apply, and
                // GetArrayIndex gives each field's zero-based position, from which the reader
                // ordinals are derived.
                string[] fields = Database.GetAllFieldNames("frwniage");

                // Fields listed here are only read as strings once per row; the read itself is the
                // test, since a value the OLE DB provider cannot convert throws and is reported
                // below.
                List<string> allowNullFields = new List<string>();
                // Every entry in this group uses the same rule, so either all of these fields that
                // exist are added or none are.
                if (DoCheckRule(HealthCheckerRuleTypes.AllowNull_Sometimes) && fields.Contains("id")) allowNullFields.Add("id");
                if (DoCheckRule(HealthCheckerRuleTypes.AllowNull_Sometimes) && fields.Contains("wni_year")) allowNullFields.Add("wni_year");
                if (DoCheckRule(HealthCheckerRuleTypes.AllowNull_Sometimes) && fields.Contains("wni_agefr")) allowNullFields.Add("wni_agefr");
                if (DoCheckRule(HealthCheckerRuleTypes.AllowNull_Sometimes) && fields.Contains("wni_ageto")) allowNullFields.Add("wni_ageto");
                if (DoCheckRule(HealthCheckerRuleTypes.AllowNull_Sometimes) && fields.Contains("wni_rate")) allowNullFields.Add("wni_rate");
                if (DoCheckRule(HealthCheckerRuleTypes.AllowNull_Sometimes) && fields.Contains("wni_type")) allowNullFields.Add("wni_type");

                // Reader ordinals are the field index plus one because the scan query puts recno
                // ahead of the table's own columns; for example, if datecreated sits at index 2 in
                // fields, the reader reads it at ordinal 3.
                List<KeyValuePair<int, string>> checkDatesFields = new List<KeyValuePair<int, string>>();
                if (DoCheckRule(HealthCheckerRuleTypes.DateCheck) && fields.Contains("datecreated")) checkDatesFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datecreated")+1, "datecreated"));
                if (DoCheckRule(HealthCheckerRuleTypes.DateCheck) && fields.Contains("datemodified")) checkDatesFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datemodified")+1, "datemodified"));
                if (DoCheckRule(HealthCheckerRuleTypes.DateCheck) && fields.Contains("wni_dtfr")) checkDatesFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("wni_dtfr")+1, "wni_dtfr"));

                // Unlike the two lists above, this one is filled without a rule check; the
                // default-value, minimum and maximum rules are tested per field inside the row
                // loop, so a field can be listed here yet produce no checks.
                List<KeyValuePair<int, string>> checkBlanks = new List<KeyValuePair<int, string>>();
                if (fields.Contains("id")) checkBlanks.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("id")+1, "id"));
                if (fields.Contains("datecreated")) checkBlanks.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datecreated")+1, "datecreated"));
                if (fields.Contains("datemodified")) checkBlanks.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datemodified")+1, "datemodified"));
                if (fields.Contains("state")) checkBlanks.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("state")+1, "state"));
                if (fields.Contains("wni_year")) checkBlanks.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("wni_year")+1, "wni_year"));
                if (fields.Contains("wni_agefr")) checkBlanks.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("wni_agefr")+1, "wni_agefr"));
                if (fields.Contains("wni_ageto")) checkBlanks.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("wni_ageto")+1, "wni_ageto"));
                if (fields.Contains("wni_rate")) checkBlanks.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("wni_rate")+1, "wni_rate"));
                if (fields.Contains("wni_type")) checkBlanks.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("wni_type")+1, "wni_type"));

                // Since checkBlanks gets an entry for any of its nine fields that exists, this
                // block is skipped only when the table has none of them.
                if (allowNullFields.Count > 0 || checkDatesFields.Count > 0 || checkBlanks.Count > 0)
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    // The timing key given here must match the one passed to LogEndTime after the
                    // scan so the two calls pair up.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.frwniage,Summary,Invalid values");

                    // Examine the table row by row and check for invalid values
                    OleDbDataReader data_frwniage = Database.GetDataReader("SELECT RecNo() as recno, * FROM frwniage", "frwniage");
                    // A null reader skips the whole scan, but the end time is still logged
                    // afterwards.
                    if (data_frwniage != null)
                    {
                        // Counts field reads in the allow-null loop, not rows, and drives a
                        // progress message every 100000 reads. With all six allow-null fields
                        // present, 16666 rows give 99996 reads, so the first batch message appears
                        // during row 16667; with no allow-null fields no batch message is logged.
                        int batchUpdateCounter = 0;
                        // Passed as the last argument of the feedback calls and stays true until
                        // the scan logs a problem through a call that clears it. The date checks
                        // pass a literal true instead and leave it unchanged.
                        bool firstError = true;
                        int batchNumber = 0;
                        // Holds the last value read; for the check only whether the read throws
                        // matters.
                        String sFieldValue = string.Empty;

                        // Cancellation is tested before each row is read, so a cancel ends the
                        // scan once the current row is finished, and the reader is still closed
                        // afterwards.
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && data_frwniage.Read())
                        {
                            // Rebuilt for every row, so a field that fails to read on one row is
                            // still checked on the next.
                            List<string> fieldNamesWithArithmeticErrors = new List<string>(); // we are reporting arithmetic overflows which prevent us from accessing them further down
                            foreach (string fieldName in allowNullFields)
                            {
                                try
                                {
                                    // ToString makes the provider produce the value, so a decimal
                                    // too large for its column throws InvalidOperationException
                                    // here rather than later in the range checks.
                                    sFieldValue = data_frwniage[fieldName].ToString();
                                }
                                catch (InvalidOperationException ex)
                                {
                                    // Extra exception logging to catch arithmetic overflows here as well
                                    if (ex.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("frwniage", data_frwniage, "Cannot read value from 'frwniage." + fieldName + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", firstError);
                                    else
                                        HealthCheckerFeedback.LogTableError("frwniage", data_frwniage, "Cannot read value from 'frwniage." + fieldName + "'. Reason: " + ex.Message + ".", "id", "Id", firstError);

                                    // Recording the field makes the blank and range checks skip it
                                    // for the rest of this row instead of reading it again.
                                    fieldNamesWithArithmeticErrors.Add(fieldName);
                                    firstError = false;
                                }
                                catch (Exception ex)
                                {
                                    // This catch-all *shouldn't* happen, but there's no point in halting everything if we get an unexpected error
                                    HealthCheckerFeedback.LogTableError("frwniage", data_frwniage, "Cannot read value from 'frwniage." + fieldName + "'. Reason: " + ex.Message + ".", "id", "Id", firstError);
                                    // Exceptions other than InvalidOperationException are logged
                                    // but the field is not recorded, so the later checks on this
                                    // row still read it.
                                    firstError = false;
                                }

                                // Counted after the try, so failed reads count towards the batch
                                // size too.
                                batchUpdateCounter++;
                                // Reset to zero after each message so batchNumber rises by one
                                // every 100000 reads: after 200000 reads batch 1 and batch 2 have
                                // been logged.
                                if (batchUpdateCounter == 100000)
                                {
                                    batchNumber++;
                                    HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", batchNumber));
                                    batchUpdateCounter = 0;
                                }
                            }

                            // IsDBNull is tested first so GetDateTime is never called on a null
                            // date; only years before 1899 go on to be classified.
                            foreach (KeyValuePair<int, string> fieldIndexColumn in checkDatesFields)
                            {
                                if (!data_frwniage.IsDBNull(fieldIndexColumn.Key) && data_frwniage.GetDateTime(fieldIndexColumn.Key).Year < 1899)
                                {
                                    DateTime checkDate = data_frwniage.GetDateTime(fieldIndexColumn.Key);
                                    // Years below 1753 are errors and 1753 to 1898 are warnings:
                                    // 1750 logs an error, 1850 a warning, and 1900 fails the outer
                                    // test and logs nothing.
                                    if (checkDate.Year < 1753)
                                        HealthCheckerFeedback.LogTableError("frwniage", data_frwniage, "Invalid date '" + checkDate.ToString("dd/MM/yyyy") + "' in field '" + fieldIndexColumn.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("frwniage", data_frwniage, "Suspect date '" + checkDate.ToString("dd/MM/yyyy") + "' in field '" + fieldIndexColumn.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                }
                            }

                            // A record is on hold when its state reads as the text 2. Contains is
                            // tested first so the name indexer is never used when the table has no
                            // state column. Empty-value findings on on-hold rows are downgraded to
                            // warnings below.
                            bool onHoldRecord = (fields.Contains("state")) && data_frwniage["state"].ToString() == "2";

                            foreach (KeyValuePair<int, string> fieldIndexColumn in checkBlanks)
                            {
                                // Fields whose read raised InvalidOperationException earlier in
                                // this row are skipped; fields that failed with any other
                                // exception are still checked.
                                if (!fieldNamesWithArithmeticErrors.Contains(fieldIndexColumn.Value))
                                {
                                    // Each case applies its own rules to one field; there is no
                                    // default branch, so a name added to checkBlanks without a
                                    // matching case produces no check.
                                    switch (fieldIndexColumn.Value)
                                    {
                                        case "id":
                                            // The id, datecreated, datemodified and state cases
                                            // all run only under the IncorrectDefaultValue rule,
                                            // and each logs a warning instead of an error for
                                            // on-hold records.
                                            if (DoCheckRule(HealthCheckerRuleTypes.IncorrectDefaultValue))
                                            {
                                                // Because && binds tighter than ||, a null id is
                                                // always reported, while a zero id is reported only
                                                // outside a pre-migration check: during
                                                // pre-migration an id of 0 passes but a null id is
                                                // still flagged.
                                                if (data_frwniage.IsDBNull(fieldIndexColumn.Key) || data_frwniage.GetDecimalSafe(fieldIndexColumn.Key) == 0.0M && !IsPreMigrationHealthCheck)
                                                {
                                                    if (onHoldRecord)
                                                        HealthCheckerFeedback.LogTableWarning("frwniage", data_frwniage, "Field 'frwniage.id' value is empty but should have a value", "id", "Id", firstError);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("frwniage", data_frwniage, "Field 'frwniage.id' value is empty but should have a value", "id", "Id", firstError);

                                                    // Cleared after any empty-value finding, warning or
                                                    // error alike.
                                                    firstError = false;
                                                }
                                            }
                                            break;
                                        case "datecreated":
                                            if (DoCheckRule(HealthCheckerRuleTypes.IncorrectDefaultValue))
                                            {
                                                // A date counts as empty when it is null or equal to
                                                // VariantBlankDate; both cases log the same message.
                                                if (data_frwniage.IsDBNull(fieldIndexColumn.Key) || data_frwniage.GetDateTime(fieldIndexColumn.Key) == VariantBlankDate)
                                                {
                                                    if (onHoldRecord)
                                                        HealthCheckerFeedback.LogTableWarning("frwniage", data_frwniage, "Field 'frwniage.datecreated' value is empty but should have a value", "id", "Id", firstError);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("frwniage", data_frwniage, "Field 'frwniage.datecreated' value is empty but should have a value", "id", "Id", firstError);
                                                    firstError = false;
                                                }
                                            }
                                            break;
                                        case "datemodified":
                                            if (DoCheckRule(HealthCheckerRuleTypes.IncorrectDefaultValue))
                                            {
                                                if (data_frwniage.IsDBNull(fieldIndexColumn.Key) || data_frwniage.GetDateTime(fieldIndexColumn.Key) == VariantBlankDate)
                                                {
                                                    if (onHoldRecord)
                                                        HealthCheckerFeedback.LogTableWarning("frwniage", data_frwniage, "Field 'frwniage.datemodified' value is empty but should have a value", "id", "Id", firstError);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("frwniage", data_frwniage, "Field 'frwniage.datemodified' value is empty but should have a value", "id", "Id", firstError);
                                                    firstError = false;
                                                }
                                            }
                                            break;
                                        case "state":
                                            if (DoCheckRule(HealthCheckerRuleTypes.IncorrectDefaultValue))
                                            {
                                                // A null or zero state counts as empty; GetInt16Safe
                                                // reads it as a 16-bit integer.
                                                if (data_frwniage.IsDBNull(fieldIndexColumn.Key) || data_frwniage.GetInt16Safe(fieldIndexColumn.Key) == 0)
                                                {
                                                    // A state of null or 0 does not read as the text 2,
                                                    // so rows reaching here are not on hold and the
                                                    // error branch is taken.
                                                    if (onHoldRecord)
                                                        HealthCheckerFeedback.LogTableWarning("frwniage", data_frwniage, "Field 'frwniage.state' value is empty but should have a value", "id", "Id", firstError);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("frwniage", data_frwniage, "Field 'frwniage.state' value is empty but should have a value", "id", "Id", firstError);
                                                    firstError = false;
                                                }
                                            }
                                            break;
                                        case "wni_year":
                                            // With both range rules enabled, wni_year must lie
                                            // between -999 and 9999, and zero is exempt from both
                                            // tests: 10000 logs a maximum error, -1000 a minimum
                                            // error, and 0 logs nothing from either rule.
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumValue))
                                            {
                                                if (!data_frwniage.IsDBNull(fieldIndexColumn.Key))
                                                {
                                                    decimal checkValue = data_frwniage.GetDecimalSafe(fieldIndexColumn.Key);
                                                    // The limit is also written literally into the
                                                    // message text, so changing it means changing both.
                                                    decimal fieldMinValue = -999;
                                                    // If the value is zero the issue has to fall into the default value rule - not the minimum rule
                                                    if (checkValue != 0.0M && data_frwniage.FieldValueIsLess<decimal>(fieldIndexColumn.Key, fieldMinValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("frwniage", data_frwniage, string.Format("Field 'frwniage.wni_year' value '{0}' is less than the allowed minimum value '-999' that should be stored in the database field", checkValue), "id", "Id", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                            // Each range rule reads the value on its own, so
                                            // either rule can be switched off without affecting
                                            // the other.
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue))
                                            {
                                                if (!data_frwniage.IsDBNull(fieldIndexColumn.Key))
                                                {
                                                    decimal checkValue = data_frwniage.GetDecimalSafe(fieldIndexColumn.Key);
                                                    decimal fieldMaxValue = 9999;
                                                    // If the value is zero the issue has to fall into the default value rule - not the maximum rule
                                                    if (checkValue != 0.0M && data_frwniage.FieldValueIsGreater<decimal>(fieldIndexColumn.Key, fieldMaxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("frwniage", data_frwniage, string.Format("Field 'frwniage.wni_year' value '{0}' is greater than the allowed maximum value '9999' that should be stored in the database field", checkValue), "id", "Id", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "wni_agefr":
                                            // wni_agefr must lie between -9 and 99 when both rules
                                            // are on: 120 logs a maximum error, -10 a minimum
                                            // error, and 0 is exempt.
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumValue))
                                            {
                                                if (!data_frwniage.IsDBNull(fieldIndexColumn.Key))
                                                {
                                                    decimal checkValue = data_frwniage.GetDecimalSafe(fieldIndexColumn.Key);
                                                    decimal fieldMinValue = -9;
                                                    // If the value is zero the issue has to fall into the default value rule - not the minimum rule
                                                    if (checkValue != 0.0M && data_frwniage.FieldValueIsLess<decimal>(fieldIndexColumn.Key, fieldMinValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("frwniage", data_frwniage, string.Format("Field 'frwniage.wni_agefr' value '{0}' is less than the allowed minimum value '-9' that should be stored in the database field", checkValue), "id", "Id", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue))
                                            {
                                                if (!data_frwniage.IsDBNull(fieldIndexColumn.Key))
                                                {
                                                    decimal checkValue = data_frwniage.GetDecimalSafe(fieldIndexColumn.Key);
                                                    decimal fieldMaxValue = 99;
                                                    // If the value is zero the issue has to fall into the default value rule - not the maximum rule
                                                    if (checkValue != 0.0M && data_frwniage.FieldValueIsGreater<decimal>(fieldIndexColumn.Key, fieldMaxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("frwniage", data_frwniage, string.Format("Field 'frwniage.wni_agefr' value '{0}' is greater than the allowed maximum value '99' that should be stored in the database field", checkValue), "id", "Id", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "wni_ageto":
                                            // Same limits as wni_agefr, applied to this field on
                                            // its own.
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumValue))
                                            {
                                                if (!data_frwniage.IsDBNull(fieldIndexColumn.Key))
                                                {
                                                    decimal checkValue = data_frwniage.GetDecimalSafe(fieldIndexColumn.Key);
                                                    decimal fieldMinValue = -9;
                                                    // If the value is zero the issue has to fall into the default value rule - not the minimum rule
                                                    if (checkValue != 0.0M && data_frwniage.FieldValueIsLess<decimal>(fieldIndexColumn.Key, fieldMinValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("frwniage", data_frwniage, string.Format("Field 'frwniage.wni_ageto' value '{0}' is less than the allowed minimum value '-9' that should be stored in the database field", checkValue), "id", "Id", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue))
                                            {
                                                if (!data_frwniage.IsDBNull(fieldIndexColumn.Key))
                                                {
                                                    decimal checkValue = data_frwniage.GetDecimalSafe(fieldIndexColumn.Key);
                                                    decimal fieldMaxValue = 99;
                                                    // If the value is zero the issue has to fall into the default value rule - not the maximum rule
                                                    if (checkValue != 0.0M && data_frwniage.FieldValueIsGreater<decimal>(fieldIndexColumn.Key, fieldMaxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("frwniage", data_frwniage, string.Format("Field 'frwniage.wni_ageto' value '{0}' is greater than the allowed maximum value '99' that should be stored in the database field", checkValue), "id", "Id", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "wni_rate":
                                            // Out-of-range wni_rate values are logged as warnings,
                                            // not errors, against a range of -9999 to 99999:
                                            // 100000 gives a maximum warning and -10000 a minimum
                                            // warning.
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumValue))
                                            {
                                                if (!data_frwniage.IsDBNull(fieldIndexColumn.Key))
                                                {
                                                    decimal checkValue = data_frwniage.GetDecimalSafe(fieldIndexColumn.Key);
                                                    decimal fieldMinValue = -9999;
                                                    // If the value is zero the issue has to fall into the default value rule - not the minimum rule
                                                    if (checkValue != 0.0M && data_frwniage.FieldValueIsLess<decimal>(fieldIndexColumn.Key, fieldMinValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("frwniage", data_frwniage, string.Format("Field 'frwniage.wni_rate' value '{0}' is less than the expected minimum value '-9999' for this field", checkValue), "id", "Id", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue))
                                            {
                                                if (!data_frwniage.IsDBNull(fieldIndexColumn.Key))
                                                {
                                                    decimal checkValue = data_frwniage.GetDecimalSafe(fieldIndexColumn.Key);
                                                    decimal fieldMaxValue = 99999;
                                                    // If the value is zero the issue has to fall into the default value rule - not the maximum rule
                                                    if (checkValue != 0.0M && data_frwniage.FieldValueIsGreater<decimal>(fieldIndexColumn.Key, fieldMaxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("frwniage", data_frwniage, string.Format("Field 'frwniage.wni_rate' value '{0}' is greater than the expected maximum value '99999' for this field", checkValue), "id", "Id", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "wni_type":
                                            // With a minimum of 0 and zero exempt, only negative
                                            // values reach this message, so wni_type passes only
                                            // from 0 to 9: -1 logs a minimum error and 10 a
                                            // maximum error.
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumValue))
                                            {
                                                if (!data_frwniage.IsDBNull(fieldIndexColumn.Key))
                                                {
                                                    decimal checkValue = data_frwniage.GetDecimalSafe(fieldIndexColumn.Key);
                                                    decimal fieldMinValue = 0;
                                                    // If the value is zero the issue has to fall into the default value rule - not the minimum rule
                                                    if (checkValue != 0.0M && data_frwniage.FieldValueIsLess<decimal>(fieldIndexColumn.Key, fieldMinValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("frwniage", data_frwniage, string.Format("Field 'frwniage.wni_type' value '{0}' is less than the allowed minimum value '0' that should be stored in the database field", checkValue), "id", "Id", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue))
                                            {
                                                if (!data_frwniage.IsDBNull(fieldIndexColumn.Key))
                                                {
                                                    decimal checkValue = data_frwniage.GetDecimalSafe(fieldIndexColumn.Key);
                                                    decimal fieldMaxValue = 9;
                                                    // If the value is zero the issue has to fall into the default value rule - not the maximum rule
                                                    if (checkValue != 0.0M && data_frwniage.FieldValueIsGreater<decimal>(fieldIndexColumn.Key, fieldMaxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("frwniage", data_frwniage, string.Format("Field 'frwniage.wni_type' value '{0}' is greater than the allowed maximum value '9' that should be stored in the database field", checkValue), "id", "Id", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                            break;
                                    }
                                }
                            }
                        }

                        // Closing after the loop releases the reader whether the scan ended by
                        // cancellation or by running out of rows.
                        data_frwniage.Close();
                        data_frwniage = null;
                    }

                    // Uses the same key as the matching LogStartTime, and runs even when the
                    // reader was null.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.frwniage,Summary,Invalid values");
                }

                // Check for duplicates
                if (DoCheckRule(HealthCheckerRuleTypes.DuplicateValues))
                {
                    HealthCheckerFeedback.LogStartTime("DHC.Table.frwniage,Summary,Duplicates");
                    // The query is skipped when the process was cancelled, during a pre-migration
                    // check, or when the table has no id column.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && fields.Contains("id"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                        // Returns one row per id that appears more than once, so an id stored
                        // three times yields one row and one error; the count column is not read.
                        OleDbDataReader data_frwniage_Duplicate = Database.GetDataReader("SELECT id, count(*) FROM frwniage GROUP BY id HAVING count(*) > 1", "frwniage");
                        if (data_frwniage_Duplicate != null)
                        {
                            int batchUpdateCounter = 0;

                            // This loop does not test for cancellation, so once started it reads
                            // every duplicate group.
                            while (data_frwniage_Duplicate.Read())
                            {
                                // The last argument is true for the first duplicate and again
                                // after each 100000 rows because the counter wraps to zero: rows 1
                                // and 100001 pass true, all others false.
                                HealthCheckerFeedback.LogTableError("frwniage", data_frwniage_Duplicate, "Duplicate values '" + data_frwniage_Duplicate.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", batchUpdateCounter == 0);
                                batchUpdateCounter++;
                                if (batchUpdateCounter == 100000) batchUpdateCounter = 0;
                            }

                            // Closes the duplicate reader once every group has been read.
                            data_frwniage_Duplicate.Close();
                            data_frwniage_Duplicate = null;
                        }
                    }
                    HealthCheckerFeedback.LogEndTime("DHC.Table.frwniage,Summary,Duplicates");
                }
            }

            // Runs whether or not the table existed, closing the phase opened at the start of the
            // method.
            HealthCheckerFeedback.LogPhaseEnd();
        }
        #endregion
    }
}
