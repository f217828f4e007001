/*
 * Scans the slcmacts table for bad data and reports each problem through HealthCheckerFeedback as
 * an error or a warning, identified by the row's id. One pass over the rows, with the record
 * number added as the first column, tests that integer fields can be read, flags very old dates,
 * and then applies per-field empty-value, range and code-list rules. A field that could not be
 * read in the integer pass is left out of the later rules for that row. Separate grouped and
 * joined queries then report repeated id values and child rows with no matching parent in sname or
 * zcontacts. Each stage runs only when DoCheckRule enables its rule type and the process has not
 * been cancelled, and the scan reader is closed before the later queries open their own readers.
 */
using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Linq;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    internal partial class FoxproCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        /// <summary>
        /// The phase start and phase end bracket the whole method. The phase end sits outside the
        /// table-exists test, so it is logged on every path through the method.
        /// </summary>
        private void ValidateTable_slcmacts()
        {
            HealthCheckerFeedback.LogPhaseStart("Table slcmacts", "slcmacts", "CM Diary Actions");

            // When the table is missing, every check is skipped and only the phase start and end
            // are logged.
            if (Database.DoesTableExist("slcmacts"))
            {
                // fieldNames drives every check below, so a rule is applied only to columns this
                // table actually has. Positions in this array are also turned into reader ordinals
                // further down, which relies on SELECT * returning the columns in this same order.
                string[] fieldNames = Database.GetAllFieldNames("slcmacts");

                #region Check for empty values

                // Integer-required fields are read by name, so no ordinal is stored. When the
                // IntegerRequired rule is off, the list stays empty and the per-row readability
                // test does nothing.
                List<string> field_IntegerRequired = new List<string>();
                if (DoCheckRule(HealthCheckerRuleTypes.IntegerRequired) && fieldNames.Contains("id")) { field_IntegerRequired.Add("id"); }
                if (DoCheckRule(HealthCheckerRuleTypes.IntegerRequired) && fieldNames.Contains("sm_contcid")) { field_IntegerRequired.Add("sm_contcid"); }
                if (DoCheckRule(HealthCheckerRuleTypes.IntegerRequired) && fieldNames.Contains("sm_promamt")) { field_IntegerRequired.Add("sm_promamt"); }
                if (DoCheckRule(HealthCheckerRuleTypes.IntegerRequired) && fieldNames.Contains("sm_promdec")) { field_IntegerRequired.Add("sm_promdec"); }
                if (DoCheckRule(HealthCheckerRuleTypes.IntegerRequired) && fieldNames.Contains("sm_promfvl")) { field_IntegerRequired.Add("sm_promfvl"); }
                if (DoCheckRule(HealthCheckerRuleTypes.IntegerRequired) && fieldNames.Contains("sm_fuexpy")) { field_IntegerRequired.Add("sm_fuexpy"); }

                // Each date-required entry pairs a reader ordinal with a field name. The +1 skips
                // the recno column that the row query places at ordinal 0, so a field at index 3
                // in fieldNames is read at ordinal 4.
                List<KeyValuePair<int, string>> field_DateRequired = new List<KeyValuePair<int, string>>();
                if (DoCheckRule(HealthCheckerRuleTypes.DateRequired) && fieldNames.Contains("datecreated")) { field_DateRequired.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datecreated") + 1, "datecreated")); }
                if (DoCheckRule(HealthCheckerRuleTypes.DateRequired) && fieldNames.Contains("datemodified")) { field_DateRequired.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datemodified") + 1, "datemodified")); }
                if (DoCheckRule(HealthCheckerRuleTypes.DateRequired) && fieldNames.Contains("sm_promdte")) { field_DateRequired.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("sm_promdte") + 1, "sm_promdte")); }
                if (DoCheckRule(HealthCheckerRuleTypes.DateRequired) && fieldNames.Contains("sm_fudate")) { field_DateRequired.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("sm_fudate") + 1, "sm_fudate")); }
                if (DoCheckRule(HealthCheckerRuleTypes.DateRequired) && fieldNames.Contains("sq_crdate")) { field_DateRequired.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("sq_crdate") + 1, "sq_crdate")); }
                if (DoCheckRule(HealthCheckerRuleTypes.DateRequired) && fieldNames.Contains("sm_actdate")) { field_DateRequired.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("sm_actdate") + 1, "sm_actdate")); }

                // Unlike the two lists above, these entries are added whenever the field exists.
                // The rule tests inside the switch decide, rule type by rule type, whether
                // anything is checked. A case label in the switch runs only if its name was added
                // here.
                List<KeyValuePair<int, string>> field_ValidValues = new List<KeyValuePair<int, string>>();
                if (fieldNames.Contains("id")) { field_ValidValues.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("id") + 1, "id")); }
                if (fieldNames.Contains("datecreated")) { field_ValidValues.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datecreated") + 1, "datecreated")); }
                if (fieldNames.Contains("datemodified")) { field_ValidValues.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datemodified") + 1, "datemodified")); }
                if (fieldNames.Contains("state")) { field_ValidValues.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("state") + 1, "state")); }
                if (fieldNames.Contains("sm_promamt")) { field_ValidValues.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("sm_promamt") + 1, "sm_promamt")); }
                if (fieldNames.Contains("sm_promdec")) { field_ValidValues.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("sm_promdec") + 1, "sm_promdec")); }
                if (fieldNames.Contains("sm_promfvl")) { field_ValidValues.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("sm_promfvl") + 1, "sm_promfvl")); }
                if (fieldNames.Contains("sm_fuunit")) { field_ValidValues.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("sm_fuunit") + 1, "sm_fuunit")); }
                if (fieldNames.Contains("sm_fuexpy")) { field_ValidValues.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("sm_fuexpy") + 1, "sm_fuexpy")); }

                // If no field needs testing, the full table scan and its timing entry are both
                // skipped.
                if (field_IntegerRequired.Count > 0 || field_DateRequired.Count > 0 || field_ValidValues.Count > 0)
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.slcmacts,Summary,Invalid values");

                    // RecNo() puts the physical record number first, which is why the stored
                    // ordinals are offset by one. When the reader is null the scan is skipped, but
                    // the end time below is still logged.
                    OleDbDataReader tableReader = Database.GetDataReader("SELECT RecNo() as recno, * FROM slcmacts", "slcmacts");
                    if (tableReader != null)
                    {
                        // count tallies integer-field reads, not rows, and a progress message is
                        // logged every 100000 reads. With all six integer fields present, that is
                        // roughly every 16,667 rows.
                        int count = 0;
                        // allowFix starts true and is set false after a problem is logged. Among
                        // the calls that pass allowFix, only the first problem logged in the whole
                        // scan receives true. temp holds the read value only so that the read
                        // happens.
                        bool allowFix = true;
                        int batchCount = 0;
                        string temp = string.Empty;
                        // Cancellation is checked before each row. A cancel stops the scan at a
                        // row boundary and then falls through to closing the reader.
                        while (HealthCheckerFeedback.Result.ProcessCancelled == false && tableReader.Read())
                        {
                            // This list collects the fields whose value could not be read in the
                            // current row. It is rebuilt for each row, and the validation switch
                            // below skips the fields in it.
                            List<string> fieldsWithErrors = new List<string>();

                            foreach (string integerRequiredFieldName in field_IntegerRequired)
                            {
                                try
                                {
                                    // Converting the value to text forces the provider to decode
                                    // it. The text is discarded; only whether the read throws
                                    // matters.
                                    temp = tableReader[integerRequiredFieldName].ToString();
                                }
                                catch (InvalidOperationException ioe)
                                {
                                    // The provider's message is matched by its opening text so
                                    // that a numeric value too large for its column gets a plainer
                                    // explanation. Any other InvalidOperationException is reported
                                    // with its own message.
                                    if (ioe.Message.StartsWith("The provider could not determine the Decimal value"))
                                    {
                                        HealthCheckerFeedback.LogTableError("slcmacts", tableReader, "Cannot read value from 'slcmacts." + integerRequiredFieldName + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "ID", allowFix);
                                    }
                                    else
                                    {
                                        HealthCheckerFeedback.LogTableError("slcmacts", tableReader, "Cannot read value from 'slcmacts." + integerRequiredFieldName + "'. Reason: " + ioe.Message + ".", "id", "ID", allowFix);
                                    }
                                    // Recording the field keeps the range rules below from reading
                                    // the same undecodable value again for this row.
                                    fieldsWithErrors.Add(integerRequiredFieldName);
                                    allowFix = false;
                                }
                                catch (Exception exc)
                                {
                                    // Other exceptions are logged with their message and clear
                                    // allowFix. The field is not added to fieldsWithErrors, so the
                                    // validation switch still visits it for this row.
                                    HealthCheckerFeedback.LogTableError("slcmacts", tableReader, "Cannot read value from 'slcmacts." + integerRequiredFieldName + "'. Reason: " + exc.Message + ".", "id", "ID", allowFix);
                                    allowFix = false;
                                }
                                count++;
                                // count is reset to zero, so the running total lives in
                                // batchCount: batch 3 means about 300000 reads so far.
                                if (count == 100000)
                                {
                                    batchCount++;
                                    HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", batchCount));
                                    count = 0;
                                }
                            }

                            // The date test runs on every row where DateRequired was enabled. It
                            // reads each value by ordinal, not by name.
                            foreach (KeyValuePair<int, string> dateRequiredFieldName in field_DateRequired)
                            {
                                // Null dates are not tested here; only the year of a date that is
                                // present is examined.
                                if (!tableReader.IsDBNull(dateRequiredFieldName.Key))
                                {
                                    DateTime date = tableReader.GetDateTime(dateRequiredFieldName.Key);
                                    // There are two thresholds. A year before 1753 is an error, a
                                    // year from 1753 to 1898 gives a suspect-date warning, and
                                    // 1899 onward passes. For example, 14/05/1700 is an error and
                                    // 14/05/1850 is a warning.
                                    if (date.Year < 1899)
                                    {
                                        if (date.Year < 1753)
                                        {
                                            // The date messages pass true directly as the last
                                            // argument rather than allowFix, and they leave
                                            // allowFix unchanged.
                                            HealthCheckerFeedback.LogTableError("slcmacts", tableReader, "Invalid date '" + date.ToString("dd/MM/yyyy") + "' in field '" + dateRequiredFieldName.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                        }
                                        else
                                        {
                                            HealthCheckerFeedback.LogTableWarning("slcmacts", tableReader, "Suspect date '" + date.ToString("dd/MM/yyyy") + "' in field '" + dateRequiredFieldName.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                        }
                                    }
                                }
                            }

                            // A row counts as draft when its state value, as text, is "2". For
                            // draft rows the empty-value rules log warnings instead of errors.
                            // Testing fieldNames first avoids reading a state column that does not
                            // exist.
                            bool isDraft = fieldNames.Contains("state") && tableReader["state"].ToString() == "2";

                            foreach (KeyValuePair<int, string> dataValidationFieldInfo in field_ValidValues)
                            {
                                // A field that threw in the integer pass is skipped for this row,
                                // so only readable values reach the rules.
                                if (!fieldsWithErrors.Contains(dataValidationFieldInfo.Value))
                                {
                                    switch (dataValidationFieldInfo.Value)
                                    {
                                        #region "id"
                                        case "id":
                                            {
                                                #region Rule - Empty value
                                                // The empty-value test runs only when DoCheckRule
                                                // returns true for EmptyValueIsPermitted. The
                                                // datecreated, datemodified and state cases use the
                                                // same guard.
                                                if (DoCheckRule(HealthCheckerRuleTypes.EmptyValueIsPermitted))
                                                {
                                                    // A null id is always reported. A zero id is
                                                    // reported only outside a pre-migration check, so id
                                                    // 0 is logged in a normal run but passes in a
                                                    // pre-migration run. GetDecimalSafe is reached only
                                                    // for non-null values because the || short-circuits.
                                                    if (tableReader.IsDBNull(dataValidationFieldInfo.Key) || (tableReader.GetDecimalSafe(dataValidationFieldInfo.Key) == 0 && IsPreMigrationHealthCheck == false))
                                                    {
                                                        if (isDraft)
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("slcmacts", tableReader, "Field 'slcmacts." + dataValidationFieldInfo.Value + "' value is empty but should have a value", "id", "ID", allowFix);
                                                        }
                                                        else
                                                        {
                                                            HealthCheckerFeedback.LogTableError("slcmacts", tableReader, "Field 'slcmacts." + dataValidationFieldInfo.Value + "' value is empty but should have a value", "id", "ID", allowFix);
                                                        }
                                                        // Once a problem has been logged, the later problems
                                                        // in the scan pass false.
                                                        allowFix = false;
                                                    }
                                                }
                                                #endregion
                                            }
                                            break;
                                        #endregion

                                        #region "datecreated"
                                        case "datecreated":
                                            {
                                                #region Rule - Empty value
                                                if (DoCheckRule(HealthCheckerRuleTypes.EmptyValueIsPermitted))
                                                {
                                                    // A date counts as empty when it is null or equals
                                                    // VariantBlankDate. The short-circuit || means
                                                    // GetDateTime is called only on a value that is not
                                                    // null.
                                                    if (tableReader.IsDBNull(dataValidationFieldInfo.Key) || tableReader.GetDateTime(dataValidationFieldInfo.Key) == VariantBlankDate)
                                                    {
                                                        if (isDraft)
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("slcmacts", tableReader, "Field 'slcmacts." + dataValidationFieldInfo.Value + "' value is empty but should have a value", "id", "ID", allowFix);
                                                        }
                                                        else
                                                        {
                                                            HealthCheckerFeedback.LogTableError("slcmacts", tableReader, "Field 'slcmacts." + dataValidationFieldInfo.Value + "' value is empty but should have a value", "id", "ID", allowFix);
                                                        }
                                                        allowFix = false;
                                                    }
                                                }
                                                #endregion
                                            }
                                            break;
                                        #endregion

                                        #region "datemodified"
                                        case "datemodified":
                                            {
                                                #region Rule - Empty value
                                                if (DoCheckRule(HealthCheckerRuleTypes.EmptyValueIsPermitted))
                                                {
                                                    // This applies the same empty test as datecreated,
                                                    // to the datemodified column.
                                                    if (tableReader.IsDBNull(dataValidationFieldInfo.Key) || tableReader.GetDateTime(dataValidationFieldInfo.Key) == VariantBlankDate)
                                                    {
                                                        if (isDraft)
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("slcmacts", tableReader, "Field 'slcmacts." + dataValidationFieldInfo.Value + "' value is empty but should have a value", "id", "ID", allowFix);
                                                        }
                                                        else
                                                        {
                                                            HealthCheckerFeedback.LogTableError("slcmacts", tableReader, "Field 'slcmacts." + dataValidationFieldInfo.Value + "' value is empty but should have a value", "id", "ID", allowFix);
                                                        }
                                                        allowFix = false;
                                                    }
                                                }
                                                #endregion
                                            }
                                            break;
                                        #endregion

                                        #region "state"
                                        case "state":
                                            {
                                                #region Rule - Empty value
                                                if (DoCheckRule(HealthCheckerRuleTypes.EmptyValueIsPermitted))
                                                {
                                                    // For state, null or zero counts as empty. Draft
                                                    // means a state of "2", so an empty state never
                                                    // makes the row draft and is always logged as an
                                                    // error rather than a warning.
                                                    if (tableReader.IsDBNull(dataValidationFieldInfo.Key) || tableReader.GetInt16Safe(dataValidationFieldInfo.Key) == 0)
                                                    {
                                                        if (isDraft)
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("slcmacts", tableReader, "Field 'slcmacts." + dataValidationFieldInfo.Value + "' value is empty but should have a value", "id", "ID", allowFix);
                                                        }
                                                        else
                                                        {
                                                            HealthCheckerFeedback.LogTableError("slcmacts", tableReader, "Field 'slcmacts." + dataValidationFieldInfo.Value + "' value is empty but should have a value", "id", "ID", allowFix);
                                                        }
                                                        allowFix = false;
                                                    }
                                                }
                                                #endregion
                                            }
                                            break;
                                        #endregion

                                        #region "sm_promamt"
                                        // The numeric cases share one shape: each bound is tested
                                        // only for a non-null, non-zero value, so zero never
                                        // produces a range message. sm_promamt logs warnings here,
                                        // while sm_promdec, sm_promfvl and sm_fuexpy log errors.
                                        case "sm_promamt":
                                            {
                                                #region Rule - Data Minimum
                                                if (DoCheckRule(HealthCheckerRuleTypes.DataMinimum))
                                                {
                                                    if (!tableReader.IsDBNull(dataValidationFieldInfo.Key))
                                                    {
                                                        decimal fieldValue = tableReader.GetDecimalSafe(dataValidationFieldInfo.Key);
                                                        decimal minimumValue = -999999999999;
                                                        // fieldValue is used for the zero test and for the
                                                        // message text. The bound test itself goes through
                                                        // FieldValueIsLess on the reader column.
                                                        if (fieldValue != 0 && tableReader.FieldValueIsLess(dataValidationFieldInfo.Key, minimumValue))
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("slcmacts", tableReader, "Field 'slcmacts." + dataValidationFieldInfo.Value + "' value '" + fieldValue + "' is less than the expected minimum value '" + minimumValue + "' for this field", "id", "ID", allowFix);
                                                            allowFix = false;
                                                        }
                                                    }
                                                }
                                                #endregion

                                                #region Rule - Decimal maximum
                                                if (DoCheckRule(HealthCheckerRuleTypes.DataMaximum))
                                                {
                                                    if (!tableReader.IsDBNull(dataValidationFieldInfo.Key))
                                                    {
                                                        decimal fieldValue = tableReader.GetDecimalSafe(dataValidationFieldInfo.Key);
                                                        // The sm_promamt bounds are not symmetric: the
                                                        // minimum has twelve nines and the maximum thirteen.
                                                        decimal maximumValue = 9999999999999;
                                                        if (fieldValue != 0 && tableReader.FieldValueIsGreater(dataValidationFieldInfo.Key, maximumValue))
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("slcmacts", tableReader, "Field 'slcmacts." + dataValidationFieldInfo.Value + "' value '" + fieldValue + "' is greater than the expected maximum value '" + maximumValue + "' for this field", "id", "ID", allowFix);
                                                            allowFix = false;
                                                        }
                                                    }
                                                }
                                                #endregion
                                            }
                                            break;
                                        #endregion

                                        #region "sm_promdec"
                                        // The minimum and maximum for sm_promdec are separate
                                        // rules, so either can be disabled on its own through
                                        // DoCheckRule.
                                        case "sm_promdec":
                                            {
                                                #region Rule - Illegal data minimum
                                                if (DoCheckRule(HealthCheckerRuleTypes.DataMinimum))
                                                {
                                                    if (!tableReader.IsDBNull(dataValidationFieldInfo.Key))
                                                    {
                                                        decimal fieldValue = tableReader.GetDecimalSafe(dataValidationFieldInfo.Key);
                                                        // With a minimum of 0, a zero value skips the test
                                                        // entirely. Only non-zero values, for example -1,
                                                        // are compared against the bound.
                                                        decimal minimumValue = 0;
                                                        if (fieldValue != 0 && tableReader.FieldValueIsLess(dataValidationFieldInfo.Key, minimumValue))
                                                        {
                                                            HealthCheckerFeedback.LogTableError("slcmacts", tableReader, "Field 'slcmacts." + dataValidationFieldInfo.Value + "' value '" + fieldValue + "' is less than the allowed minimum value '" + minimumValue + "' that should be stored in the database field", "id", "ID", allowFix);
                                                            allowFix = false;
                                                        }
                                                    }
                                                }
                                                #endregion

                                                #region Rule - Decimal maximum
                                                if (DoCheckRule(HealthCheckerRuleTypes.DataMaximum))
                                                {
                                                    if (!tableReader.IsDBNull(dataValidationFieldInfo.Key))
                                                    {
                                                        decimal fieldValue = tableReader.GetDecimalSafe(dataValidationFieldInfo.Key);
                                                        // Together with the minimum above, this gives
                                                        // sm_promdec an expected range from 0 to 9.
                                                        decimal maximumValue = 9;
                                                        if (fieldValue != 0 && tableReader.FieldValueIsGreater(dataValidationFieldInfo.Key, maximumValue))
                                                        {
                                                            HealthCheckerFeedback.LogTableError("slcmacts", tableReader, "Field 'slcmacts." + dataValidationFieldInfo.Value + "' value '" + fieldValue + "' is greater than the allowed maximum value '" + maximumValue + "' that should be stored in the database field", "id", "ID", allowFix);
                                                            allowFix = false;
                                                        }
                                                    }
                                                }
                                                #endregion
                                            }
                                            break;
                                        #endregion

                                        #region "sm_promfvl"
                                        // sm_promfvl uses eleven nines for the negative bound and
                                        // twelve for the positive bound.
                                        case "sm_promfvl":
                                            {
                                                #region Rule - Data Minimum
                                                if (DoCheckRule(HealthCheckerRuleTypes.DataMinimum))
                                                {
                                                    if (!tableReader.IsDBNull(dataValidationFieldInfo.Key))
                                                    {
                                                        decimal fieldValue = tableReader.GetDecimalSafe(dataValidationFieldInfo.Key);
                                                        decimal minimumValue = -99999999999;
                                                        if (fieldValue != 0 && tableReader.FieldValueIsLess(dataValidationFieldInfo.Key, minimumValue))
                                                        {
                                                            HealthCheckerFeedback.LogTableError("slcmacts", tableReader, "Field 'slcmacts." + dataValidationFieldInfo.Value + "' value '" + fieldValue + "' is less than the allowed minimum value '" + minimumValue + "' that should be stored in the database field", "id", "ID", allowFix);
                                                            allowFix = false;
                                                        }
                                                    }
                                                }
                                                #endregion

                                                #region Rule - Decimal maximum
                                                if (DoCheckRule(HealthCheckerRuleTypes.DataMaximum))
                                                {
                                                    if (!tableReader.IsDBNull(dataValidationFieldInfo.Key))
                                                    {
                                                        decimal fieldValue = tableReader.GetDecimalSafe(dataValidationFieldInfo.Key);
                                                        decimal maximumValue = 999999999999;
                                                        if (fieldValue != 0 && tableReader.FieldValueIsGreater(dataValidationFieldInfo.Key, maximumValue))
                                                        {
                                                            HealthCheckerFeedback.LogTableError("slcmacts", tableReader, "Field 'slcmacts." + dataValidationFieldInfo.Value + "' value '" + fieldValue + "' is greater than the allowed maximum value '" + maximumValue + "' that should be stored in the database field", "id", "ID", allowFix);
                                                            allowFix = false;
                                                        }
                                                    }
                                                }
                                                #endregion
                                            }
                                            break;
                                        #endregion

                                        #region "sm_fuunit"
                                        // sm_fuunit is checked against a fixed code list instead
                                        // of numeric bounds.
                                        case "sm_fuunit":
                                            {
                                                #region Rule - Keyed in list
                                                if (DoCheckRule(HealthCheckerRuleTypes.KeyedInList))
                                                {
                                                    if (!tableReader.IsDBNull(dataValidationFieldInfo.Key))
                                                    {
                                                        string keyValue = tableReader.GetStringSafe(dataValidationFieldInfo.Key);
                                                        // The allowed codes are blank, D, H and M. The test
                                                        // is case-sensitive string equality on what
                                                        // GetStringSafe returns, so "d" or "X" is reported
                                                        // while "D" passes. A null value skips the check.
                                                        if (keyValue != "" && keyValue != "D" && keyValue != "H" && keyValue != "M")
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("slcmacts", tableReader, "Unrecognized code '" + keyValue.ToKeyDisplayText() + "' in field 'slcmacts." + dataValidationFieldInfo.Value + "'. Recognized codes are '[Empty], D, H, M'", "id", "ID", allowFix);
                                                            allowFix = false;
                                                        }
                                                    }
                                                }
                                                #endregion
                                            }
                                            break;
                                        #endregion

                                        #region "sm_fuexpy"
                                        // sm_fuexpy is bounded from -99 to 999. As in the other
                                        // numeric cases, a zero value skips both tests.
                                        case "sm_fuexpy":
                                            {
                                                #region Rule - Illegal data minimum
                                                if (DoCheckRule(HealthCheckerRuleTypes.DataMinimum))
                                                {
                                                    if (!tableReader.IsDBNull(dataValidationFieldInfo.Key))
                                                    {
                                                        decimal fieldValue = tableReader.GetDecimalSafe(dataValidationFieldInfo.Key);
                                                        decimal minimumValue = -99;
                                                        if (fieldValue != 0 && tableReader.FieldValueIsLess(dataValidationFieldInfo.Key, minimumValue))
                                                        {
                                                            HealthCheckerFeedback.LogTableError("slcmacts", tableReader, "Field 'slcmacts." + dataValidationFieldInfo.Value + "' value '" + fieldValue + "' is less than the allowed minimum value '" + minimumValue + "' that should be stored in the database field", "id", "ID", allowFix);
                                                            allowFix = false;
                                                        }
                                                    }
                                                }
                                                #endregion

                                                #region Rule - Decimal maximum
                                                if (DoCheckRule(HealthCheckerRuleTypes.DataMaximum))
                                                {
                                                    if (!tableReader.IsDBNull(dataValidationFieldInfo.Key))
                                                    {
                                                        decimal fieldValue = tableReader.GetDecimalSafe(dataValidationFieldInfo.Key);
                                                        decimal maximumValue = 999;
                                                        if (fieldValue != 0 && tableReader.FieldValueIsGreater(dataValidationFieldInfo.Key, maximumValue))
                                                        {
                                                            HealthCheckerFeedback.LogTableError("slcmacts", tableReader, "Field 'slcmacts." + dataValidationFieldInfo.Value + "' value '" + fieldValue + "' is greater than the allowed maximum value '" + maximumValue + "' that should be stored in the database field", "id", "ID", allowFix);
                                                            allowFix = false;
                                                        }
                                                    }
                                                }
                                                #endregion
                                            }
                                            break;
                                            #endregion
                                    }
                                }
                            }
                        }
                        // Closing the reader here releases the scan before the duplicate and
                        // orphan queries open theirs. The close is reached whether the loop ended
                        // after the last row or on cancellation.
                        tableReader.Close();
                        tableReader = null;
                    }

                    // The end time is logged even when the reader came back null and no row was
                    // read.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.slcmacts,Summary,Invalid values");
                }

                #endregion

                #region Check for duplicate values
                // The duplicate check has its own timing pair. Both the start and the end are
                // logged whenever the rule is enabled, even if the conditions inside stop the
                // query from running.
                if (DoCheckRule(HealthCheckerRuleTypes.IntegerShortcutFixDuplicateValues))
                {
                    HealthCheckerFeedback.LogStartTime("DHC.Table.slcmacts,Summary,Duplicates");

                    if (HealthCheckerFeedback.Result.ProcessCancelled == false)
                    {
                        // Duplicates are not checked during a pre-migration check, the same mode
                        // in which zero ids are tolerated above.
                        if (IsPreMigrationHealthCheck == false)
                        {
                            if (fieldNames.Contains("id"))
                            {
                                HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

                                // Grouping by id and keeping groups with more than one row gives
                                // one result per repeated id value, not one per record. Three rows
                                // sharing id 7 produce a single message.
                                OleDbDataReader tableReader = Database.GetDataReader("SELECT id, count(*) FROM slcmacts GROUP BY id HAVING count(*) > 1", "slcmacts");
                                if (tableReader != null)
                                {
                                    int count = 0;
                                    while (tableReader.Read())
                                    {
                                        // The last argument is true for the first result and again
                                        // each time count wraps at 100000. So results 1, 100001,
                                        // 200001 and so on pass true, and all others pass false.
                                        HealthCheckerFeedback.LogTableError("slcmacts", tableReader, "Duplicate values '" + tableReader.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "ID", (count == 0));
                                        count++;
                                        if (count == 100000) count = 0;
                                    }
                                    // The reader is closed before the orphan queries open their
                                    // own readers.
                                    tableReader.Close();
                                    tableReader = null;
                                }
                            }
                        }
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.slcmacts,Summary,Duplicates");
                }
                #endregion

                #region Check for orphaned records
                // Each orphan sub-check joins one child key column to its parent table and has its
                // own timing pair. A sub-check is skipped when the child column is missing, when
                // its parent key columns are missing, or when the process is cancelled.
                if (DoCheckRule(HealthCheckerRuleTypes.ReferentialShortcutFixIntegrity))
                {
                    #region sm_customr vs sname

                    if (HealthCheckerFeedback.Result.ProcessCancelled == false)
                    {
                        if (fieldNames.Contains("sm_customr"))
                        {
                            HealthCheckerFeedback.LogStartTime("DHC.Table.slcmacts,sname,Orphans");
                            HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
                            // The parent table's field names are fetched first, so the join is
                            // attempted only when the parent key column exists.
                            string[] parentFieldNames = Database.GetAllFieldNames("sname", "slcmacts");
                            if (parentFieldNames.Contains("sn_account"))
                            {
                                // The left outer join keeps every child row, and
                                // IsNull(parent.sn_account) keeps only the rows with no parent
                                // match. Rows with an empty sm_customr are not reported. RecNo()
                                // and child.* give the logger the same row shape as the main scan.
                                OleDbDataReader fkTableReader = Database.GetDataReader("SELECT RecNo() as recno, child.* FROM slcmacts child LEFT OUTER JOIN sname parent on child.sm_customr == parent.sn_account where IsNull(parent.sn_account) and (child.sm_customr != \"\") ", "slcmacts");
                                if (fkTableReader != null)
                                {
                                    int count = 0;
                                    while (fkTableReader.Read())
                                    {
                                        // The last argument follows the same wrap pattern as the
                                        // duplicate check: true for the first result and after
                                        // every 100000.
                                        HealthCheckerFeedback.LogTableError("slcmacts", fkTableReader, "Referential integrity issue. No matching record can be found in 'sname' for foreign key '" + fkTableReader["sm_customr"].ToKeyDisplayText() + "'", "id", "ID", (count == 0));
                                        count++;
                                        if (count == 100000) count = 0;
                                    }
                                    fkTableReader.Close();
                                    fkTableReader = null;
                                }
                            }
                            HealthCheckerFeedback.LogEndTime("DHC.Table.slcmacts,sname,Orphans");
                        }
                    }
                    #endregion

                    #region sm_contcid vs zcontacts

                    if (HealthCheckerFeedback.Result.ProcessCancelled == false)
                    {
                        if (fieldNames.Contains("sm_contcid"))
                        {
                            HealthCheckerFeedback.LogStartTime("DHC.Table.slcmacts,zcontacts,Orphans");
                            HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
                            string[] parentFieldNames = Database.GetAllFieldNames("zcontacts", "slcmacts");
                            // Both id and zc_module must be present because the join matches on
                            // both of them.
                            if (parentFieldNames.Contains("id") && parentFieldNames.Contains("zc_module"))
                            {
                                // A child matches only a zcontacts row with the same id and a
                                // zc_module of "S". A contact with that id under another module
                                // still leaves the child reported. Children whose sm_contcid is 0
                                // are excluded.
                                OleDbDataReader fkTableReader = Database.GetDataReader("SELECT RecNo() as recno, child.* FROM slcmacts child LEFT OUTER JOIN zcontacts parent on child.sm_contcid == parent.id and \"S\" == parent.zc_module where IsNull(parent.id) and (child.sm_contcid != 0) ", "slcmacts");
                                if (fkTableReader != null)
                                {
                                    int count = 0;
                                    while (fkTableReader.Read())
                                    {
                                        // The key in the message is the child's contact id
                                        // followed by |S, which mirrors the two-part join
                                        // condition.
                                        HealthCheckerFeedback.LogTableError("slcmacts", fkTableReader, "Referential integrity issue. No matching record can be found in 'zcontacts' for foreign key '" + fkTableReader["sm_contcid"].ToKeyDisplayText() + "|S'", "id", "ID", (count == 0));
                                        count++;
                                        if (count == 100000) count = 0;
                                    }
                                    // The reader is closed before the method moves on to the
                                    // overall orphan timing and the phase end.
                                    fkTableReader.Close();
                                    fkTableReader = null;
                                }
                            }
                            HealthCheckerFeedback.LogEndTime("DHC.Table.slcmacts,zcontacts,Orphans");
                        }
                    }
                    #endregion

                    // This ends the overall orphan timing after both sub-checks, and it runs
                    // whenever the referential rule is enabled.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.slcmacts,Orphans");
                }
                #endregion
            }

            // The phase end is logged on every path, including when the table does not exist.
            HealthCheckerFeedback.LogPhaseEnd();
        }
    }
}
