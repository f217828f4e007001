using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    internal partial class FoxproCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        //======================================================================================
        #region Validate Specific Tables
        //======================================================================================

        //--------------------------------------------------------------------------------------
        // Check a specific table
        private void ValidateTable_nmrhed()
        {
            HealthCheckerFeedback.LogPhaseStart("Table nmrhed", "nmrhed", "Management Report");

            // When the table is missing, only the phase start and end are logged.
            if (Database.DoesTableExist("nmrhed"))
            {
                // Get the database fields for the current table being validated/checked/repaired
                string[] dbFields = Database.GetAllFieldNames("nmrhed");

                // Get the fields whose values must be readable
                List<string> invalidValueFields = new List<string>();
                // A field is only put on the readability list when that rule is enabled and the
                // table actually has the field.
                if (DoCheckRule(HealthCheckerRuleTypes.FieldCheckForInvalidValue) && dbFields.Contains("id")) { invalidValueFields.Add("id"); }
                if (DoCheckRule(HealthCheckerRuleTypes.FieldCheckForInvalidValue) && dbFields.Contains("nmh_hfrom")) { invalidValueFields.Add("nmh_hfrom"); }
                if (DoCheckRule(HealthCheckerRuleTypes.FieldCheckForInvalidValue) && dbFields.Contains("nmh_hto")) { invalidValueFields.Add("nmh_hto"); }
                if (DoCheckRule(HealthCheckerRuleTypes.FieldCheckForInvalidValue) && dbFields.Contains("nmh_ffrom")) { invalidValueFields.Add("nmh_ffrom"); }
                if (DoCheckRule(HealthCheckerRuleTypes.FieldCheckForInvalidValue) && dbFields.Contains("nmh_fto")) { invalidValueFields.Add("nmh_fto"); }
                if (DoCheckRule(HealthCheckerRuleTypes.FieldCheckForInvalidValue) && dbFields.Contains("nmh_depth")) { invalidValueFields.Add("nmh_depth"); }
                if (DoCheckRule(HealthCheckerRuleTypes.FieldCheckForInvalidValue) && dbFields.Contains("nmh_width")) { invalidValueFields.Add("nmh_width"); }
                if (DoCheckRule(HealthCheckerRuleTypes.FieldCheckForInvalidValue) && dbFields.Contains("nmh_mrows")) { invalidValueFields.Add("nmh_mrows"); }
                if (DoCheckRule(HealthCheckerRuleTypes.FieldCheckForInvalidValue) && dbFields.Contains("nmh_mcols")) { invalidValueFields.Add("nmh_mcols"); }
                if (DoCheckRule(HealthCheckerRuleTypes.FieldCheckForInvalidValue) && dbFields.Contains("nmh_ccran")) { invalidValueFields.Add("nmh_ccran"); }
                if (DoCheckRule(HealthCheckerRuleTypes.FieldCheckForInvalidValue) && dbFields.Contains("nmh_prran")) { invalidValueFields.Add("nmh_prran"); }
                if (DoCheckRule(HealthCheckerRuleTypes.FieldCheckForInvalidValue) && dbFields.Contains("nmh_jbran")) { invalidValueFields.Add("nmh_jbran"); }

                List<KeyValuePair<int, string>> invalidDateFields = new List<KeyValuePair<int, string>>();
                // The key is the field's position plus one because the reader query puts recno in
                // front of "*". Every field ordinal therefore sits one place to the right of its
                // index in dbFields. For example, a field at index 0 is read at ordinal 1.
                if (DoCheckRule(HealthCheckerRuleTypes.FieldCheckForInvalidDate) && dbFields.Contains("datecreated")) { invalidDateFields.Add(new KeyValuePair<int, string>(dbFields.GetArrayIndex("datecreated") + 1, "datecreated")); }
                if (DoCheckRule(HealthCheckerRuleTypes.FieldCheckForInvalidDate) && dbFields.Contains("datemodified")) { invalidDateFields.Add(new KeyValuePair<int, string>(dbFields.GetArrayIndex("datemodified") + 1, "datemodified")); }
                if (DoCheckRule(HealthCheckerRuleTypes.FieldCheckForInvalidDate) && dbFields.Contains("sq_crdate")) { invalidDateFields.Add(new KeyValuePair<int, string>(dbFields.GetArrayIndex("sq_crdate") + 1, "sq_crdate")); }
                if (DoCheckRule(HealthCheckerRuleTypes.FieldCheckForInvalidDate) && dbFields.Contains("sq_amdate")) { invalidDateFields.Add(new KeyValuePair<int, string>(dbFields.GetArrayIndex("sq_amdate") + 1, "sq_amdate")); }

                List<KeyValuePair<int, string>> checkForEmptyValueFields = new List<KeyValuePair<int, string>>();
                // This list is built whatever the rule settings, so the scan below always runs
                // when any of these fields exist. Each case checks its own rule before it reports
                // anything.
                if (dbFields.Contains("id")) { checkForEmptyValueFields.Add(new KeyValuePair<int, string>(dbFields.GetArrayIndex("id") + 1, "id")); }
                if (dbFields.Contains("datecreated")) { checkForEmptyValueFields.Add(new KeyValuePair<int, string>(dbFields.GetArrayIndex("datecreated") + 1, "datecreated")); }
                if (dbFields.Contains("datemodified")) { checkForEmptyValueFields.Add(new KeyValuePair<int, string>(dbFields.GetArrayIndex("datemodified") + 1, "datemodified")); }
                if (dbFields.Contains("state")) { checkForEmptyValueFields.Add(new KeyValuePair<int, string>(dbFields.GetArrayIndex("state") + 1, "state")); }
                if (dbFields.Contains("nmh_code")) { checkForEmptyValueFields.Add(new KeyValuePair<int, string>(dbFields.GetArrayIndex("nmh_code") + 1, "nmh_code")); }
                if (dbFields.Contains("nmh_desc")) { checkForEmptyValueFields.Add(new KeyValuePair<int, string>(dbFields.GetArrayIndex("nmh_desc") + 1, "nmh_desc")); }
                if (dbFields.Contains("nmh_hfrom")) { checkForEmptyValueFields.Add(new KeyValuePair<int, string>(dbFields.GetArrayIndex("nmh_hfrom") + 1, "nmh_hfrom")); }
                if (dbFields.Contains("nmh_hto")) { checkForEmptyValueFields.Add(new KeyValuePair<int, string>(dbFields.GetArrayIndex("nmh_hto") + 1, "nmh_hto")); }
                if (dbFields.Contains("nmh_ffrom")) { checkForEmptyValueFields.Add(new KeyValuePair<int, string>(dbFields.GetArrayIndex("nmh_ffrom") + 1, "nmh_ffrom")); }
                if (dbFields.Contains("nmh_fto")) { checkForEmptyValueFields.Add(new KeyValuePair<int, string>(dbFields.GetArrayIndex("nmh_fto") + 1, "nmh_fto")); }
                if (dbFields.Contains("nmh_depth")) { checkForEmptyValueFields.Add(new KeyValuePair<int, string>(dbFields.GetArrayIndex("nmh_depth") + 1, "nmh_depth")); }
                if (dbFields.Contains("nmh_width")) { checkForEmptyValueFields.Add(new KeyValuePair<int, string>(dbFields.GetArrayIndex("nmh_width") + 1, "nmh_width")); }
                if (dbFields.Contains("nmh_mrows")) { checkForEmptyValueFields.Add(new KeyValuePair<int, string>(dbFields.GetArrayIndex("nmh_mrows") + 1, "nmh_mrows")); }
                if (dbFields.Contains("nmh_mcols")) { checkForEmptyValueFields.Add(new KeyValuePair<int, string>(dbFields.GetArrayIndex("nmh_mcols") + 1, "nmh_mcols")); }
                if (dbFields.Contains("nmh_ccran")) { checkForEmptyValueFields.Add(new KeyValuePair<int, string>(dbFields.GetArrayIndex("nmh_ccran") + 1, "nmh_ccran")); }
                if (dbFields.Contains("nmh_prran")) { checkForEmptyValueFields.Add(new KeyValuePair<int, string>(dbFields.GetArrayIndex("nmh_prran") + 1, "nmh_prran")); }
                if (dbFields.Contains("nmh_jbran")) { checkForEmptyValueFields.Add(new KeyValuePair<int, string>(dbFields.GetArrayIndex("nmh_jbran") + 1, "nmh_jbran")); }

                // The full-table scan is skipped only when none of the listed fields exist in this
                // table.
                if ((invalidValueFields.Count > 0) || (invalidDateFields.Count > 0) || (checkForEmptyValueFields.Count > 0))   // If there are fields that require validating then validate
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.nmrhed,Summary,Invalid values");
                    // recno is selected first so each row can be identified in the log, and this
                    // shifts every other ordinal by one.
                    var invalidValuesReader = Database.GetDataReader("SELECT RecNo() as recno, * FROM nmrhed", "nmrhed");
                    // A null reader skips the scan, but the start and end times are still logged.
                    if (invalidValuesReader != null)
                    {
                        int recordCounter = 0;
                        // The flag stays true until the first problem in this scan is logged, and
                        // the value is passed on to each logging call. The date checks always pass
                        // true instead.
                        bool foundFirst = true;
                        int batchCounter = 0;
                        string value = String.Empty;
                        // Cancellation is checked before each row is read. The reader is still
                        // closed after an early stop.
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && invalidValuesReader.Read())
                        {
                            var invalidNumericsFields = new List<string>();
                            foreach (string column in invalidValueFields)
                            {
                                try
                                {
                                    // The value is read only to force the provider to convert it.
                                    // A field that cannot be represented throws here and is
                                    // reported, and the string itself is not used.
                                    value = invalidValuesReader[column].ToString();
                                }
                                catch (InvalidOperationException ex)
                                {
                                    // The message is matched by its text prefix to give a clearer
                                    // reason for a decimal too large for its field. Any other
                                    // InvalidOperationException is reported with the provider's
                                    // own message.
                                    if (ex.Message.StartsWith("The provider could not determine the Decimal value"))
                                    {
                                        HealthCheckerFeedback.LogTableError("nmrhed", invalidValuesReader, "Cannot read value from 'nmrhed." + column + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", foundFirst);
                                    }
                                    else
                                    {
                                        HealthCheckerFeedback.LogTableError("nmrhed", invalidValuesReader, "Cannot read value from 'nmrhed." + column + "'. Reason: " + ex.Message + ".", "id", "Id", foundFirst);
                                    }

                                    invalidNumericsFields.Add(column);
                                    foundFirst = false;
                                }
                                catch (Exception ex2)
                                {
                                    HealthCheckerFeedback.LogTableError("nmrhed", invalidValuesReader, "Cannot read value from 'nmrhed." + column + "'. Reason: " + ex2.Message + ".", "id", "Id", foundFirst);
                                    foundFirst = false;
                                }

                                recordCounter++;
                                // A progress message is logged each time the counter reaches
                                // 100000, and the counter then restarts from zero.
                                if (recordCounter == 100000)
                                {
                                    batchCounter++;
                                    HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", batchCounter));
                                    recordCounter = 0;
                                }
                            }
                            foreach (KeyValuePair<int, string> column in invalidDateFields)
                            {
                                // Only dates before 1899 are looked at. Years before 1753 are
                                // logged as errors and years 1753 to 1898 as warnings. For
                                // example, 1600 is an error, 1850 is a warning and 1950 is not
                                // reported.
                                if ((!invalidValuesReader.IsDBNull(column.Key)) && invalidValuesReader.GetDateTime(column.Key).Year < 1899)
                                {
                                    DateTime d = invalidValuesReader.GetDateTime(column.Key);
                                    if (d.Year < 1753)
                                    {
                                        HealthCheckerFeedback.LogTableError("nmrhed", invalidValuesReader, "Invalid date '" + d.ToString("dd/MM/yyyy") + "' in field '" + column.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    }
                                    else
                                    {
                                        HealthCheckerFeedback.LogTableWarning("nmrhed", invalidValuesReader, "Suspect date '" + d.ToString("dd/MM/yyyy") + "' in field '" + column.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                    }
                                }
                            }

                            // Rows whose state reads "2" get their empty-field findings logged as
                            // warnings instead of errors. Range failures are errors whatever the
                            // state. When the table has no state field, every row is treated as
                            // not new.
                            bool isNew = dbFields.Contains("state") && invalidValuesReader["state"].ToString() == "2";
                            foreach (KeyValuePair<int, string> column in checkForEmptyValueFields)
                            {
                                // A field whose value raised InvalidOperationException on read is
                                // skipped here, so the same bad value is not read again by the
                                // empty or range checks. A failure caught by the general handler
                                // is not added to that list, so the later checks still run for
                                // that field.
                                if (invalidNumericsFields.Contains(column.Value))
                                {
                                    continue;
                                }

                                switch (column.Value)
                                {
                                    case "id":
                                        if (DoCheckRule(HealthCheckerRuleTypes.FieldIsEmpty))
                                        {
                                            // && binds tighter than ||, so a null id is reported
                                            // on every run, but a zero id is only reported outside
                                            // a pre-migration check.
                                            if (invalidValuesReader.IsDBNull(column.Key) || invalidValuesReader.GetDecimalSafe(column.Key) == 0 && !IsPreMigrationHealthCheck)
                                            {
                                                if (isNew) { HealthCheckerFeedback.LogTableWarning("nmrhed", invalidValuesReader, "Field 'nmrhed.id' value is empty but should have a value", "id", "Id", foundFirst); }
                                                else { HealthCheckerFeedback.LogTableError("nmrhed", invalidValuesReader, "Field 'nmrhed.id' value is empty but should have a value", "id", "Id", foundFirst); }
                                                foundFirst = false;
                                            }
                                        }
                                        break;
                                    case "datecreated":
                                        if (DoCheckRule(HealthCheckerRuleTypes.FieldIsEmpty))
                                        {
                                            // A date equal to VariantBlankDate counts as empty, in
                                            // the same way as a database null.
                                            if (invalidValuesReader.IsDBNull(column.Key) || invalidValuesReader.GetDateTime(column.Key) == VariantBlankDate)
                                            {
                                                if (isNew) { HealthCheckerFeedback.LogTableWarning("nmrhed", invalidValuesReader, "Field 'nmrhed.datecreated' value is empty but should have a value", "id", "Id", foundFirst); }
                                                else { HealthCheckerFeedback.LogTableError("nmrhed", invalidValuesReader, "Field 'nmrhed.datecreated' value is empty but should have a value", "id", "Id", foundFirst); }
                                                foundFirst = false;
                                            }
                                        }
                                        break;
                                    case "datemodified":
                                        if (DoCheckRule(HealthCheckerRuleTypes.FieldIsEmpty))
                                        {
                                            if (invalidValuesReader.IsDBNull(column.Key) || invalidValuesReader.GetDateTime(column.Key) == VariantBlankDate)
                                            {
                                                if (isNew) { HealthCheckerFeedback.LogTableWarning("nmrhed", invalidValuesReader, "Field 'nmrhed.datemodified' value is empty but should have a value", "id", "Id", foundFirst); }
                                                else { HealthCheckerFeedback.LogTableError("nmrhed", invalidValuesReader, "Field 'nmrhed.datemodified' value is empty but should have a value", "id", "Id", foundFirst); }
                                                foundFirst = false;
                                            }
                                        }
                                        break;
                                    case "state":
                                        if (DoCheckRule(HealthCheckerRuleTypes.FieldIsEmpty))
                                        {
                                            // A state of 0 counts as empty in the same way as a
                                            // null.
                                            if (invalidValuesReader.IsDBNull(column.Key) || invalidValuesReader.GetInt16Safe(column.Key) == 0)
                                            {
                                                if (isNew) { HealthCheckerFeedback.LogTableWarning("nmrhed", invalidValuesReader, "Field 'nmrhed.state' value is empty but should have a value", "id", "Id", foundFirst); }
                                                else { HealthCheckerFeedback.LogTableError("nmrhed", invalidValuesReader, "Field 'nmrhed.state' value is empty but should have a value", "id", "Id", foundFirst); }
                                                foundFirst = false;
                                            }
                                        }
                                        break;
                                    case "nmh_code":
                                        if (DoCheckRule(HealthCheckerRuleTypes.FieldIsEmpty))
                                        {
                                            // Only an exact empty string counts as empty here.
                                            // Whether padded blanks are trimmed depends on
                                            // GetStringSafe.
                                            if (invalidValuesReader.IsDBNull(column.Key) || invalidValuesReader.GetStringSafe(column.Key) == "")
                                            {
                                                if (isNew) { HealthCheckerFeedback.LogTableWarning("nmrhed", invalidValuesReader, "Field 'nmrhed.nmh_code' value is empty but should have a value", "id", "Id", foundFirst); }
                                                else { HealthCheckerFeedback.LogTableError("nmrhed", invalidValuesReader, "Field 'nmrhed.nmh_code' value is empty but should have a value", "id", "Id", foundFirst); }
                                                foundFirst = false;
                                            }
                                        }
                                        break;
                                    case "nmh_desc":
                                        if (DoCheckRule(HealthCheckerRuleTypes.FieldIsEmpty))
                                        {
                                            if (invalidValuesReader.IsDBNull(column.Key) || invalidValuesReader.GetStringSafe(column.Key) == "")
                                            {
                                                if (isNew) { HealthCheckerFeedback.LogTableWarning("nmrhed", invalidValuesReader, "Field 'nmrhed.nmh_desc' value is empty but should have a value", "id", "Id", foundFirst); }
                                                else { HealthCheckerFeedback.LogTableError("nmrhed", invalidValuesReader, "Field 'nmrhed.nmh_desc' value is empty but should have a value", "id", "Id", foundFirst); }
                                                foundFirst = false;
                                            }
                                        }
                                        break;
                                    case "nmh_hfrom":
                                        if (DoCheckRule(HealthCheckerRuleTypes.FieldCheckMinimumValue))
                                        {
                                            if (!invalidValuesReader.IsDBNull(column.Key))
                                            {
                                                decimal value2 = invalidValuesReader.GetDecimalSafe(column.Key);
                                                decimal minValue = -99;
                                                // A zero value is never range-checked, so a 0 passes
                                                // even when the allowed range does not include it.
                                                // The comparison uses FieldValueIsLess on the raw
                                                // field, not value2.
                                                if (value2 != (int)0 && invalidValuesReader.FieldValueIsLess(column.Key, minValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("nmrhed", invalidValuesReader, $"Field 'nmrhed.nmh_hfrom' value '{value2}' is less than the allowed minimum value '-99' that should be stored in the database field", "id", "Id", foundFirst);
                                                    foundFirst = false;
                                                }
                                            }
                                        }

                                        if (DoCheckRule(HealthCheckerRuleTypes.FieldCheckMaximumValue))
                                        {
                                            if (!invalidValuesReader.IsDBNull(column.Key))
                                            {
                                                decimal value2 = invalidValuesReader.GetDecimalSafe(column.Key);
                                                decimal maxValue = 999;
                                                // Zero skips the maximum check in the same way as
                                                // the minimum check. The allowed range for this
                                                // field is -99 to 999.
                                                if (value2 != (int)0 && invalidValuesReader.FieldValueIsGreater(column.Key, maxValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("nmrhed", invalidValuesReader, $"Field 'nmrhed.nmh_hfrom' value '{value2}' is greater than the allowed maximum value '999' that should be stored in the database field", "id", "Id", foundFirst);
                                                    foundFirst = false;
                                                }
                                            }
                                        }
                                        break;
                                    case "nmh_hto":
                                        if (DoCheckRule(HealthCheckerRuleTypes.FieldCheckMinimumValue))
                                        {
                                            if (!invalidValuesReader.IsDBNull(column.Key))
                                            {
                                                decimal value2 = invalidValuesReader.GetDecimalSafe(column.Key);
                                                decimal minValue = -99;
                                                if (value2 != (int)0 && invalidValuesReader.FieldValueIsLess(column.Key, minValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("nmrhed", invalidValuesReader, $"Field 'nmrhed.nmh_hto' value '{value2}' is less than the allowed minimum value '-99' that should be stored in the database field", "id", "Id", foundFirst);
                                                    foundFirst = false;
                                                }
                                            }
                                        }

                                        if (DoCheckRule(HealthCheckerRuleTypes.FieldCheckMaximumValue))
                                        {
                                            if (!invalidValuesReader.IsDBNull(column.Key))
                                            {
                                                decimal value2 = invalidValuesReader.GetDecimalSafe(column.Key);
                                                decimal maxValue = 999;
                                                if (value2 != (int)0 && invalidValuesReader.FieldValueIsGreater(column.Key, maxValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("nmrhed", invalidValuesReader, $"Field 'nmrhed.nmh_hto' value '{value2}' is greater than the allowed maximum value '999' that should be stored in the database field", "id", "Id", foundFirst);
                                                    foundFirst = false;
                                                }
                                            }
                                        }
                                        break;
                                    case "nmh_ffrom":
                                        if (DoCheckRule(HealthCheckerRuleTypes.FieldCheckMinimumValue))
                                        {
                                            if (!invalidValuesReader.IsDBNull(column.Key))
                                            {
                                                decimal value2 = invalidValuesReader.GetDecimalSafe(column.Key);
                                                decimal minValue = -99;
                                                if (value2 != (int)0 && invalidValuesReader.FieldValueIsLess(column.Key, minValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("nmrhed", invalidValuesReader, $"Field 'nmrhed.nmh_ffrom' value '{value2}' is less than the allowed minimum value '-99' that should be stored in the database field", "id", "Id", foundFirst);
                                                    foundFirst = false;
                                                }
                                            }
                                        }

                                        if (DoCheckRule(HealthCheckerRuleTypes.FieldCheckMaximumValue))
                                        {
                                            if (!invalidValuesReader.IsDBNull(column.Key))
                                            {
                                                decimal value2 = invalidValuesReader.GetDecimalSafe(column.Key);
                                                decimal maxValue = 999;
                                                if (value2 != (int)0 && invalidValuesReader.FieldValueIsGreater(column.Key, maxValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("nmrhed", invalidValuesReader, $"Field 'nmrhed.nmh_ffrom' value '{value2}' is greater than the allowed maximum value '999' that should be stored in the database field", "id", "Id", foundFirst);
                                                    foundFirst = false;
                                                }
                                            }
                                        }
                                        break;
                                    case "nmh_fto":
                                        if (DoCheckRule(HealthCheckerRuleTypes.FieldCheckMinimumValue))
                                        {
                                            if (!invalidValuesReader.IsDBNull(column.Key))
                                            {
                                                decimal value2 = invalidValuesReader.GetDecimalSafe(column.Key);
                                                decimal minValue = -99;
                                                if (value2 != (int)0 && invalidValuesReader.FieldValueIsLess(column.Key, minValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("nmrhed", invalidValuesReader, $"Field 'nmrhed.nmh_fto' value '{value2}' is less than the allowed minimum value '-99' that should be stored in the database field", "id", "Id", foundFirst);
                                                    foundFirst = false;
                                                }
                                            }
                                        }

                                        if (DoCheckRule(HealthCheckerRuleTypes.FieldCheckMaximumValue))
                                        {
                                            if (!invalidValuesReader.IsDBNull(column.Key))
                                            {
                                                decimal value2 = invalidValuesReader.GetDecimalSafe(column.Key);
                                                decimal maxValue = 999;
                                                if (value2 != (int)0 && invalidValuesReader.FieldValueIsGreater(column.Key, maxValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("nmrhed", invalidValuesReader, $"Field 'nmrhed.nmh_fto' value '{value2}' is greater than the allowed maximum value '999' that should be stored in the database field", "id", "Id", foundFirst);
                                                    foundFirst = false;
                                                }
                                            }
                                        }
                                        break;
                                    case "nmh_depth":
                                        if (DoCheckRule(HealthCheckerRuleTypes.FieldCheckMinimumValue))
                                        {
                                            if (!invalidValuesReader.IsDBNull(column.Key))
                                            {
                                                decimal value2 = invalidValuesReader.GetDecimalSafe(column.Key);
                                                decimal minValue = -99;
                                                if (value2 != (int)0 && invalidValuesReader.FieldValueIsLess(column.Key, minValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("nmrhed", invalidValuesReader, $"Field 'nmrhed.nmh_depth' value '{value2}' is less than the allowed minimum value '-99' that should be stored in the database field", "id", "Id", foundFirst);
                                                    foundFirst = false;
                                                }
                                            }
                                        }

                                        if (DoCheckRule(HealthCheckerRuleTypes.FieldCheckMaximumValue))
                                        {
                                            if (!invalidValuesReader.IsDBNull(column.Key))
                                            {
                                                decimal value2 = invalidValuesReader.GetDecimalSafe(column.Key);
                                                decimal maxValue = 999;
                                                if (value2 != (int)0 && invalidValuesReader.FieldValueIsGreater(column.Key, maxValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("nmrhed", invalidValuesReader, $"Field 'nmrhed.nmh_depth' value '{value2}' is greater than the allowed maximum value '999' that should be stored in the database field", "id", "Id", foundFirst);
                                                    foundFirst = false;
                                                }
                                            }
                                        }
                                        break;
                                    case "nmh_width":
                                        if (DoCheckRule(HealthCheckerRuleTypes.FieldCheckMinimumValue))
                                        {
                                            if (!invalidValuesReader.IsDBNull(column.Key))
                                            {
                                                decimal value2 = invalidValuesReader.GetDecimalSafe(column.Key);
                                                decimal minValue = -99;
                                                if (value2 != (int)0 && invalidValuesReader.FieldValueIsLess(column.Key, minValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("nmrhed", invalidValuesReader, $"Field 'nmrhed.nmh_width' value '{value2}' is less than the allowed minimum value '-99' that should be stored in the database field", "id", "Id", foundFirst);
                                                    foundFirst = false;
                                                }
                                            }
                                        }

                                        if (DoCheckRule(HealthCheckerRuleTypes.FieldCheckMaximumValue))
                                        {
                                            if (!invalidValuesReader.IsDBNull(column.Key))
                                            {
                                                decimal value2 = invalidValuesReader.GetDecimalSafe(column.Key);
                                                decimal maxValue = 999;
                                                if (value2 != (int)0 && invalidValuesReader.FieldValueIsGreater(column.Key, maxValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("nmrhed", invalidValuesReader, $"Field 'nmrhed.nmh_width' value '{value2}' is greater than the allowed maximum value '999' that should be stored in the database field", "id", "Id", foundFirst);
                                                    foundFirst = false;
                                                }
                                            }
                                        }
                                        break;
                                    case "nmh_mrows":
                                        if (DoCheckRule(HealthCheckerRuleTypes.FieldCheckMinimumValue))
                                        {
                                            if (!invalidValuesReader.IsDBNull(column.Key))
                                            {
                                                decimal value2 = invalidValuesReader.GetDecimalSafe(column.Key);
                                                decimal minValue = -99;
                                                if (value2 != (int)0 && invalidValuesReader.FieldValueIsLess(column.Key, minValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("nmrhed", invalidValuesReader, $"Field 'nmrhed.nmh_mrows' value '{value2}' is less than the allowed minimum value '-99' that should be stored in the database field", "id", "Id", foundFirst);
                                                    foundFirst = false;
                                                }
                                            }
                                        }

                                        if (DoCheckRule(HealthCheckerRuleTypes.FieldCheckMaximumValue))
                                        {
                                            if (!invalidValuesReader.IsDBNull(column.Key))
                                            {
                                                decimal value2 = invalidValuesReader.GetDecimalSafe(column.Key);
                                                decimal maxValue = 999;
                                                if (value2 != (int)0 && invalidValuesReader.FieldValueIsGreater(column.Key, maxValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("nmrhed", invalidValuesReader, $"Field 'nmrhed.nmh_mrows' value '{value2}' is greater than the allowed maximum value '999' that should be stored in the database field", "id", "Id", foundFirst);
                                                    foundFirst = false;
                                                }
                                            }
                                        }
                                        break;
                                    case "nmh_mcols":
                                        if (DoCheckRule(HealthCheckerRuleTypes.FieldCheckMinimumValue))
                                        {
                                            if (!invalidValuesReader.IsDBNull(column.Key))
                                            {
                                                decimal value2 = invalidValuesReader.GetDecimalSafe(column.Key);
                                                // This field has a narrower allowed range of -9 to
                                                // 99, unlike the -99 to 999 used for the other size
                                                // fields.
                                                decimal minValue = -9;
                                                if (value2 != (int)0 && invalidValuesReader.FieldValueIsLess(column.Key, minValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("nmrhed", invalidValuesReader, $"Field 'nmrhed.nmh_mcols' value '{value2}' is less than the allowed minimum value '-9' that should be stored in the database field", "id", "Id", foundFirst);
                                                    foundFirst = false;
                                                }
                                            }
                                        }

                                        if (DoCheckRule(HealthCheckerRuleTypes.FieldCheckMaximumValue))
                                        {
                                            if (!invalidValuesReader.IsDBNull(column.Key))
                                            {
                                                decimal value2 = invalidValuesReader.GetDecimalSafe(column.Key);
                                                decimal maxValue = 99;
                                                if (value2 != (int)0 && invalidValuesReader.FieldValueIsGreater(column.Key, maxValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("nmrhed", invalidValuesReader, $"Field 'nmrhed.nmh_mcols' value '{value2}' is greater than the allowed maximum value '99' that should be stored in the database field", "id", "Id", foundFirst);
                                                    foundFirst = false;
                                                }
                                            }
                                        }
                                        break;
                                    case "nmh_ccran":
                                        if (DoCheckRule(HealthCheckerRuleTypes.FieldCheckMinimumValue))
                                        {
                                            if (!invalidValuesReader.IsDBNull(column.Key))
                                            {
                                                decimal value2 = invalidValuesReader.GetDecimalSafe(column.Key);
                                                // The minimum is 0 and zero is exempt, so in
                                                // practice only negative values are reported. The
                                                // allowed range is 0 to 9.
                                                decimal minValue = 0;
                                                if (value2 != (int)0 && invalidValuesReader.FieldValueIsLess(column.Key, minValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("nmrhed", invalidValuesReader, $"Field 'nmrhed.nmh_ccran' value '{value2}' is less than the allowed minimum value '0' that should be stored in the database field", "id", "Id", foundFirst);
                                                    foundFirst = false;
                                                }
                                            }
                                        }

                                        if (DoCheckRule(HealthCheckerRuleTypes.FieldCheckMaximumValue))
                                        {
                                            if (!invalidValuesReader.IsDBNull(column.Key))
                                            {
                                                decimal value2 = invalidValuesReader.GetDecimalSafe(column.Key);
                                                decimal maxValue = 9;
                                                if (value2 != (int)0 && invalidValuesReader.FieldValueIsGreater(column.Key, maxValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("nmrhed", invalidValuesReader, $"Field 'nmrhed.nmh_ccran' value '{value2}' is greater than the allowed maximum value '9' that should be stored in the database field", "id", "Id", foundFirst);
                                                    foundFirst = false;
                                                }
                                            }
                                        }
                                        break;
                                    case "nmh_prran":
                                        if (DoCheckRule(HealthCheckerRuleTypes.FieldCheckMinimumValue))
                                        {
                                            if (!invalidValuesReader.IsDBNull(column.Key))
                                            {
                                                decimal value2 = invalidValuesReader.GetDecimalSafe(column.Key);
                                                decimal minValue = 0;
                                                if (value2 != (int)0 && invalidValuesReader.FieldValueIsLess(column.Key, minValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("nmrhed", invalidValuesReader, $"Field 'nmrhed.nmh_prran' value '{value2}' is less than the allowed minimum value '0' that should be stored in the database field", "id", "Id", foundFirst);
                                                    foundFirst = false;
                                                }
                                            }
                                        }

                                        if (DoCheckRule(HealthCheckerRuleTypes.FieldCheckMaximumValue))
                                        {
                                            if (!invalidValuesReader.IsDBNull(column.Key))
                                            {
                                                decimal value2 = invalidValuesReader.GetDecimalSafe(column.Key);
                                                decimal maxValue = 9;
                                                if (value2 != (int)0 && invalidValuesReader.FieldValueIsGreater(column.Key, maxValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("nmrhed", invalidValuesReader, $"Field 'nmrhed.nmh_prran' value '{value2}' is greater than the allowed maximum value '9' that should be stored in the database field", "id", "Id", foundFirst);
                                                    foundFirst = false;
                                                }
                                            }
                                        }
                                        break;
                                    case "nmh_jbran":
                                        if (DoCheckRule(HealthCheckerRuleTypes.FieldCheckMinimumValue))
                                        {
                                            if (!invalidValuesReader.IsDBNull(column.Key))
                                            {
                                                decimal value2 = invalidValuesReader.GetDecimalSafe(column.Key);
                                                decimal minValue = 0;
                                                if (value2 != (int)0 && invalidValuesReader.FieldValueIsLess(column.Key, minValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("nmrhed", invalidValuesReader, $"Field 'nmrhed.nmh_jbran' value '{value2}' is less than the allowed minimum value '0' that should be stored in the database field", "id", "Id", foundFirst);
                                                    foundFirst = false;
                                                }
                                            }
                                        }

                                        if (DoCheckRule(HealthCheckerRuleTypes.FieldCheckMaximumValue))
                                        {
                                            if (!invalidValuesReader.IsDBNull(column.Key))
                                            {
                                                decimal value2 = invalidValuesReader.GetDecimalSafe(column.Key);
                                                decimal maxValue = 9;
                                                if (value2 != (int)0 && invalidValuesReader.FieldValueIsGreater(column.Key, maxValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("nmrhed", invalidValuesReader, $"Field 'nmrhed.nmh_jbran' value '{value2}' is greater than the allowed maximum value '9' that should be stored in the database field", "id", "Id", foundFirst);
                                                    foundFirst = false;
                                                }
                                            }
                                        }
                                        break;
                                }

                            }
                        }
                        invalidValuesReader.Close(); invalidValuesReader = null;
                    }
                    HealthCheckerFeedback.LogEndTime("DHC.Table.nmrhed,Summary,Invalid values");
                }

                if (DoCheckRule(HealthCheckerRuleTypes.TableDuplicates))
                {
                    HealthCheckerFeedback.LogStartTime("DHC.Table.nmrhed,Summary,Duplicates");
                    // Check if the specific field id exists
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && dbFields.Contains("id"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

                        // Only values that occur more than once come back, one row per duplicated
                        // value.
                        var idReader = Database.GetDataReader("SELECT id, count(*) FROM nmrhed GROUP BY id HAVING count(*) > 1", "nmrhed");
                        if (idReader != null)
                        {
                            int recordCounter = 0;
                            while (idReader.Read())
                            {
                                // The first-entry flag is true only for the first duplicate and
                                // again after each 100000 rows, because the counter wraps.
                                HealthCheckerFeedback.LogTableError("nmrhed", idReader, "Duplicate values '" + idReader.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", recordCounter == 0);
                                recordCounter++;
                                if (recordCounter == 100000) { recordCounter = 0; }
                            }
                            idReader.Close(); idReader = null;
                        }
                    }

                    // Check if the specific field nmh_code exists
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && dbFields.Contains("nmh_code"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

                        var nmh_codeReader = Database.GetDataReader("SELECT nmh_code, count(*) FROM nmrhed GROUP BY nmh_code HAVING count(*) > 1", "nmrhed");
                        if (nmh_codeReader != null)
                        {
                            int recordCounter = 0;
                            while (nmh_codeReader.Read())
                            {
                                // Duplicate report codes are logged against nmh_code, since the
                                // grouped row has no single id.
                                HealthCheckerFeedback.LogTableError("nmrhed", nmh_codeReader, "Duplicate values '" + nmh_codeReader.GetExpression("nmh_code") + "' found in 'nmh_code'. This should be unique.", "nmh_code", "Report Code", recordCounter == 0);
                                recordCounter++;
                                if (recordCounter == 100000) { recordCounter = 0; }
                            }
                            nmh_codeReader.Close(); nmh_codeReader = null;
                        }
                    }
                    HealthCheckerFeedback.LogEndTime("DHC.Table.nmrhed,Summary,Duplicates");
                }
            }

            // The phase is always closed, including when the table is missing or the run was
            // cancelled.
            HealthCheckerFeedback.LogPhaseEnd();
        }


        #endregion
        //======================================================================================
    }
}
