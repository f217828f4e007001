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
    /// <summary>
    /// Foxpro health checker
    /// </summary>
    partial class FoxproCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        /// <summary>
        /// This checks dmcontfld row by row for values that cannot be read, dates before 1899,
        /// required fields left empty, and len or dec values outside their ranges. It then checks
        /// for duplicate ids. Every problem is logged against the row's id.
        /// </summary>
        private void ValidateTable_dmcontfld()
        {
            HealthCheckerFeedback.LogPhaseStart("Table dmcontfld", "dmcontfld", "User Defined Fields");
            // If the table is missing, nothing is checked, but the phase is still started and
            // ended so the feedback stays balanced.
            if (Database.DoesTableExist("dmcontfld"))
            {
                // Creates an array with the list of existing fields on the table
                String[] ExistingFieldList = Database.GetAllFieldNames("dmcontfld", "");
                // The text list is used only to confirm that each value can be read as a string.
                // Its entries are added only when the invalid-text-terminator rule is enabled.
                List<String> TextFieldList = new List<String>();
                // Date columns are added only when the invalid-date rule is enabled. If that rule
                // is off, the old-date checks never run.
                List<KeyValuePair<int, String>> DateFieldList = new List<KeyValuePair<int, string>>();
                List<KeyValuePair<int, String>> NotNullableFieldList = new List<KeyValuePair<int, string>>();

                if (DoCheckRule(HealthCheckerRuleTypes.ColumnInvalidTextTerminator))
                {
                    // A column is added only if the table actually has it, so older tables missing
                    // some fields are checked without errors.
                    if (ExistingFieldList.Contains("id")) TextFieldList.Add("id");
                }
                if (DoCheckRule(HealthCheckerRuleTypes.ColumnInvalidTextTerminator))
                {
                    if (ExistingFieldList.Contains("f1len")) TextFieldList.Add("f1len");
                }
                if (DoCheckRule(HealthCheckerRuleTypes.ColumnInvalidTextTerminator))
                {
                    if (ExistingFieldList.Contains("f1dec")) TextFieldList.Add("f1dec");
                }
                if (DoCheckRule(HealthCheckerRuleTypes.ColumnInvalidTextTerminator))
                {
                    if (ExistingFieldList.Contains("f2len")) TextFieldList.Add("f2len");
                }
                if (DoCheckRule(HealthCheckerRuleTypes.ColumnInvalidTextTerminator))
                {
                    if (ExistingFieldList.Contains("f2dec")) TextFieldList.Add("f2dec");
                }
                if (DoCheckRule(HealthCheckerRuleTypes.ColumnInvalidTextTerminator))
                {
                    if (ExistingFieldList.Contains("f3len")) TextFieldList.Add("f3len");
                }
                if (DoCheckRule(HealthCheckerRuleTypes.ColumnInvalidTextTerminator))
                {
                    if (ExistingFieldList.Contains("f3dec")) TextFieldList.Add("f3dec");
                }
                if (DoCheckRule(HealthCheckerRuleTypes.ColumnInvalidTextTerminator))
                {
                    if (ExistingFieldList.Contains("f4len")) TextFieldList.Add("f4len");
                }
                if (DoCheckRule(HealthCheckerRuleTypes.ColumnInvalidTextTerminator))
                {
                    if (ExistingFieldList.Contains("f4dec")) TextFieldList.Add("f4dec");
                }
                if (DoCheckRule(HealthCheckerRuleTypes.ColumnInvalidTextTerminator))
                {
                    if (ExistingFieldList.Contains("f5len")) TextFieldList.Add("f5len");
                }
                if (DoCheckRule(HealthCheckerRuleTypes.ColumnInvalidTextTerminator))
                {
                    if (ExistingFieldList.Contains("f5dec")) TextFieldList.Add("f5dec");
                }
                if (DoCheckRule(HealthCheckerRuleTypes.ColumnInvalidTextTerminator))
                {
                    if (ExistingFieldList.Contains("f6len")) TextFieldList.Add("f6len");
                }
                if (DoCheckRule(HealthCheckerRuleTypes.ColumnInvalidTextTerminator))
                {
                    if (ExistingFieldList.Contains("f6dec")) TextFieldList.Add("f6dec");
                }
                if (DoCheckRule(HealthCheckerRuleTypes.ColumnInvalidTextTerminator))
                {
                    if (ExistingFieldList.Contains("f7len")) TextFieldList.Add("f7len");
                }
                if (DoCheckRule(HealthCheckerRuleTypes.ColumnInvalidTextTerminator))
                {
                    if (ExistingFieldList.Contains("f7dec")) TextFieldList.Add("f7dec");
                }
                if (DoCheckRule(HealthCheckerRuleTypes.ColumnInvalidTextTerminator))
                {
                    if (ExistingFieldList.Contains("f8len")) TextFieldList.Add("f8len");
                }
                if (DoCheckRule(HealthCheckerRuleTypes.ColumnInvalidTextTerminator))
                {
                    if (ExistingFieldList.Contains("f8dec")) TextFieldList.Add("f8dec");
                }

                if (DoCheckRule(HealthCheckerRuleTypes.ColumnInvalidDateValue))
                {
                    // The ordinal is the array index plus one to skip the leading recno column
                    // that the reader query adds. For example, index 0 becomes ordinal 1.
                    if (ExistingFieldList.Contains("datecreated")) DateFieldList.Add(new KeyValuePair<int, string>(ExistingFieldList.GetArrayIndex("datecreated") + 1, "datecreated"));
                }
                if (DoCheckRule(HealthCheckerRuleTypes.ColumnInvalidDateValue))
                {
                    if (ExistingFieldList.Contains("datemodified")) DateFieldList.Add(new KeyValuePair<int, string>(ExistingFieldList.GetArrayIndex("datemodified") + 1, "datemodified"));
                }

                // This list is built whether or not any rule is enabled. The rules are tested
                // again per row inside the switch, so a column listed here can still produce no
                // checks. Keys are the array index plus one, to allow for the recno column that
                // the reader query puts first.
                if (ExistingFieldList.Contains("id")) NotNullableFieldList.Add(new KeyValuePair<int, string>(ExistingFieldList.GetArrayIndex("id") + 1, "id"));
                if (ExistingFieldList.Contains("datecreated")) NotNullableFieldList.Add(new KeyValuePair<int, string>(ExistingFieldList.GetArrayIndex("datecreated") + 1, "datecreated"));
                if (ExistingFieldList.Contains("datemodified")) NotNullableFieldList.Add(new KeyValuePair<int, string>(ExistingFieldList.GetArrayIndex("datemodified") + 1, "datemodified"));
                if (ExistingFieldList.Contains("state")) NotNullableFieldList.Add(new KeyValuePair<int, string>(ExistingFieldList.GetArrayIndex("state") + 1, "state"));
                if (ExistingFieldList.Contains("f1len")) NotNullableFieldList.Add(new KeyValuePair<int, string>(ExistingFieldList.GetArrayIndex("f1len") + 1, "f1len"));
                if (ExistingFieldList.Contains("f1dec")) NotNullableFieldList.Add(new KeyValuePair<int, string>(ExistingFieldList.GetArrayIndex("f1dec") + 1, "f1dec"));
                if (ExistingFieldList.Contains("f2len")) NotNullableFieldList.Add(new KeyValuePair<int, string>(ExistingFieldList.GetArrayIndex("f2len") + 1, "f2len"));
                if (ExistingFieldList.Contains("f2dec")) NotNullableFieldList.Add(new KeyValuePair<int, string>(ExistingFieldList.GetArrayIndex("f2dec") + 1, "f2dec"));
                if (ExistingFieldList.Contains("f3len")) NotNullableFieldList.Add(new KeyValuePair<int, string>(ExistingFieldList.GetArrayIndex("f3len") + 1, "f3len"));
                if (ExistingFieldList.Contains("f3dec")) NotNullableFieldList.Add(new KeyValuePair<int, string>(ExistingFieldList.GetArrayIndex("f3dec") + 1, "f3dec"));
                if (ExistingFieldList.Contains("f4len")) NotNullableFieldList.Add(new KeyValuePair<int, string>(ExistingFieldList.GetArrayIndex("f4len") + 1, "f4len"));
                if (ExistingFieldList.Contains("f4dec")) NotNullableFieldList.Add(new KeyValuePair<int, string>(ExistingFieldList.GetArrayIndex("f4dec") + 1, "f4dec"));
                if (ExistingFieldList.Contains("f5len")) NotNullableFieldList.Add(new KeyValuePair<int, string>(ExistingFieldList.GetArrayIndex("f5len") + 1, "f5len"));
                if (ExistingFieldList.Contains("f5dec")) NotNullableFieldList.Add(new KeyValuePair<int, string>(ExistingFieldList.GetArrayIndex("f5dec") + 1, "f5dec"));
                if (ExistingFieldList.Contains("f6len")) NotNullableFieldList.Add(new KeyValuePair<int, string>(ExistingFieldList.GetArrayIndex("f6len") + 1, "f6len"));
                if (ExistingFieldList.Contains("f6dec")) NotNullableFieldList.Add(new KeyValuePair<int, string>(ExistingFieldList.GetArrayIndex("f6dec") + 1, "f6dec"));
                if (ExistingFieldList.Contains("f7len")) NotNullableFieldList.Add(new KeyValuePair<int, string>(ExistingFieldList.GetArrayIndex("f7len") + 1, "f7len"));
                if (ExistingFieldList.Contains("f7dec")) NotNullableFieldList.Add(new KeyValuePair<int, string>(ExistingFieldList.GetArrayIndex("f7dec") + 1, "f7dec"));
                if (ExistingFieldList.Contains("f8len")) NotNullableFieldList.Add(new KeyValuePair<int, string>(ExistingFieldList.GetArrayIndex("f8len") + 1, "f8len"));
                if (ExistingFieldList.Contains("f8dec")) NotNullableFieldList.Add(new KeyValuePair<int, string>(ExistingFieldList.GetArrayIndex("f8dec") + 1, "f8dec"));
                if (ExistingFieldList.Contains("recordtype")) NotNullableFieldList.Add(new KeyValuePair<int, string>(ExistingFieldList.GetArrayIndex("recordtype") + 1, "recordtype"));

                // The reader pass runs only if at least one column needs checking. If none do, the
                // invalid-values timing is never logged, but the duplicate check below can still
                // run.
                if (TextFieldList.Count > 0 || DateFieldList.Count > 0 || NotNullableFieldList.Count > 0)
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    // Each entry in the date and not-null lists stores the column's position in
                    // ExistingFieldList plus one, because this query puts recno in front of every
                    // table column. For example, if datecreated is third in ExistingFieldList
                    // (index 2), it is read at ordinal 3. This relies on GetAllFieldNames
                    // returning the columns in the same order that SELECT * returns them. If the
                    // recno column is dropped or moved, every ordinal-based read below would hit
                    // the wrong column.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.dmcontfld,Summary,Invalid values");
                    OleDbDataReader DataSet = Database.GetDataReader("SELECT RecNo() as recno, * FROM dmcontfld", "dmcontfld", "");
                    // If the reader could not be opened, the row checks are skipped without
                    // logging anything further, but the end time is still logged.
                    if (DataSet != null)
                    {
                        int Count = 0;
                        // This flag is passed to every log call and is cleared after the first
                        // problem is logged. Nothing here sets it back to true, so for the rest of
                        // this table's scan, every later log call receives false.
                        bool PrimaryKeySuccess = true;
                        int BatchNumber = 0;
                        // This holds the last value read and is reused across rows. Only the
                        // success or failure of the read matters.
                        string NewValue = string.Empty;
                        // Cancellation is checked before every row. A cancelled run stops
                        // mid-table, but the reader is still closed and the end time still logged
                        // below.
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && DataSet.Read())
                        {
                            // This list is rebuilt for each row. It holds the text-list columns
                            // whose read threw InvalidOperationException on this row. The not-null
                            // and range checks below skip those columns, so a value that already
                            // failed to read is not read again through GetDecimalSafe or
                            // GetDateTime.
                            List<string> ChecksToBypass = new List<string>();

                            foreach (string CurrentField in TextFieldList)
                            {
                                try
                                {
                                    NewValue = DataSet[CurrentField].ToString();
                                }
                                catch (InvalidOperationException ex) //Decimal value is out of range
                                {
                                    // The message prefix is matched to pick the wording about a
                                    // value too large for its field. Any other
                                    // InvalidOperationException message is reported with its own
                                    // text.
                                    if (ex.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("dmcontfld", DataSet, "Cannot read value from 'dmcontfld." + CurrentField + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", PrimaryKeySuccess);
                                    else
                                        HealthCheckerFeedback.LogTableError("dmcontfld", DataSet, "Cannot read value from 'dmcontfld." + CurrentField + "'. Reason: " + ex.Message + ".", "id", "Id", PrimaryKeySuccess);
                                    // Only the InvalidOperationException path adds the column to
                                    // the bypass list. A column that fails through the general
                                    // catch below is still checked in the not-null switch for this
                                    // row.
                                    ChecksToBypass.Add(CurrentField);
                                    PrimaryKeySuccess = false;
                                }
                                catch (Exception ex)
                                {
                                    HealthCheckerFeedback.LogTableError("dmcontfld", DataSet, "Cannot read value from 'dmcontfld." + CurrentField + "'. Reason: " + ex.Message + ".", "id", "Id", PrimaryKeySuccess);
                                    PrimaryKeySuccess = false;
                                }

                                // Count advances once per text-list column read, not once per row.
                                // With all 17 text columns present and the rule enabled, the batch
                                // message appears after about every 5,883 rows (100,000 / 17).
                                Count += 1;
                                // When the counter reaches 100,000 it goes back to zero, and the
                                // batch number keeps rising for the whole scan. This gives
                                // progress feedback on large tables.
                                if (Count == 100000)
                                {
                                    BatchNumber += 1;
                                    HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", BatchNumber));
                                    Count = 0;
                                }
                            }

                            foreach (KeyValuePair<int, string> currentField in DateFieldList)
                            {
                                // Null dates are skipped here. Whether a null date is reported is
                                // left to the not-null checks for datecreated and datemodified.
                                if (!DataSet.IsDBNull(currentField.Key))
                                {
                                    // Dates from 1899 onward pass. Years 1753 to 1898 get a
                                    // warning, and anything earlier gets an error. For example,
                                    // 1800-05-01 is a warning and 1700-01-01 is an error.
                                    if (DataSet.GetDateTime(currentField.Key).Year < 1899)
                                    {
                                        // The value is read a second time so the logged message
                                        // shows the same date that failed the year test.
                                        DateTime FieldValue = DataSet.GetDateTime(currentField.Key);
                                        if (FieldValue.Year < 1753)
                                            HealthCheckerFeedback.LogTableError("dmcontfld", DataSet, "Invalid date '" + FieldValue.ToString("dd/MM/yyyy") + "' in field '" + currentField.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                        else
                                            HealthCheckerFeedback.LogTableWarning("dmcontfld", DataSet, "Suspect date '" + FieldValue.ToString("dd/MM/yyyy") + "' in field '" + currentField.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                    }

                                }
                            }

                            // This is reset for every row, so a posted row never downgrades the
                            // messages for the next row.
                            bool IsPost = false;

                            // A row whose state reads as "2" is treated as posted. For posted
                            // rows, the empty-field checks below log warnings instead of errors.
                            // The range checks always log errors. The state column is looked up by
                            // name here, so this does not depend on the ordinal offset.
                            if (ExistingFieldList.Contains("state") && DataSet["state"].ToString() == "2")
                            {
                                IsPost = true;
                            }

                            foreach (KeyValuePair<int, String> currentField in NotNullableFieldList)
                            {
                                // Columns whose read already failed on this row are left out, so
                                // one bad value is reported once rather than once per check.
                                if (!ChecksToBypass.Contains(currentField.Value))
                                {
                                    switch (currentField.Value)
                                    {
                                        case "id":
                                            if (DoCheckRule(HealthCheckerRuleTypes.ColumnInvalidNumber))
                                            {
                                                // The && binds tighter than ||. A null id is always
                                                // reported. An id of zero is reported only when this
                                                // is not a pre-migration check.
                                                if (DataSet.IsDBNull(currentField.Key) || DataSet.GetDecimalSafe(currentField.Key) == 0 && !IsPreMigrationHealthCheck)
                                                {
                                                    if (IsPost)
                                                        HealthCheckerFeedback.LogTableWarning("dmcontfld", DataSet, "Field 'dmcontfld.id' value is empty but should have a value", "id", "Id", PrimaryKeySuccess);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("dmcontfld", DataSet, "Field 'dmcontfld.id' value is empty but should have a value", "id", "Id", PrimaryKeySuccess);
                                                    PrimaryKeySuccess = false;
                                                }
                                            }
                                            break;
                                        case "datecreated":
                                            if (DoCheckRule(HealthCheckerRuleTypes.ColumnInvalidNumber))
                                            {
                                                // A date equal to VariantBlankDate counts as empty
                                                // in the same way as a null date. Both are reported
                                                // against datecreated.
                                                if (DataSet.IsDBNull(currentField.Key) || DataSet.GetDateTime(currentField.Key) == VariantBlankDate)
                                                {
                                                    if (IsPost)
                                                        HealthCheckerFeedback.LogTableWarning("dmcontfld", DataSet, "Field 'dmcontfld.datecreated' value is empty but should have a value", "id", "Id", PrimaryKeySuccess);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("dmcontfld", DataSet, "Field 'dmcontfld.datecreated' value is empty but should have a value", "id", "Id", PrimaryKeySuccess);
                                                    PrimaryKeySuccess = false;
                                                }
                                            }
                                            break;
                                        case "datemodified":
                                            if (DoCheckRule(HealthCheckerRuleTypes.ColumnInvalidNumber))
                                            {
                                                // Empty means either null or equal to
                                                // VariantBlankDate. This matches the datecreated
                                                // test above.
                                                if (DataSet.IsDBNull(currentField.Key) || DataSet.GetDateTime(currentField.Key) == VariantBlankDate)
                                                {
                                                    if (IsPost)
                                                        HealthCheckerFeedback.LogTableWarning("dmcontfld", DataSet, "Field 'dmcontfld.datemodified' value is empty but should have a value", "id", "Id", PrimaryKeySuccess);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("dmcontfld", DataSet, "Field 'dmcontfld.datemodified' value is empty but should have a value", "id", "Id", PrimaryKeySuccess);
                                                    PrimaryKeySuccess = false;
                                                }
                                            }
                                            break;
                                        case "state":
                                            if (DoCheckRule(HealthCheckerRuleTypes.ColumnInvalidNumber))
                                            {
                                                // A state of zero counts as empty. Because a posted
                                                // row is one whose state is 2, a zero or null state
                                                // is always reported at error level here.
                                                if (DataSet.IsDBNull(currentField.Key) || DataSet.GetInt16Safe(currentField.Key) == 0)
                                                {
                                                    if (IsPost)
                                                        HealthCheckerFeedback.LogTableWarning("dmcontfld", DataSet, "Field 'dmcontfld.state' value is empty but should have a value", "id", "Id", PrimaryKeySuccess);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("dmcontfld", DataSet, "Field 'dmcontfld.state' value is empty but should have a value", "id", "Id", PrimaryKeySuccess);
                                                    PrimaryKeySuccess = false;
                                                }
                                            }
                                            break;
                                        case "f1len":
                                            // The min and max checks are controlled by separate
                                            // rules. Either one can run without the other, and
                                            // each reads the value again on its own.
                                            if (DoCheckRule(HealthCheckerRuleTypes.ColumnLimitMin))
                                            {
                                                if (!DataSet.IsDBNull(currentField.Key))
                                                {
                                                    // In every len and dec range check, a value of zero
                                                    // is never reported, whatever the limit. Only a
                                                    // non-null, non-zero value is compared against the
                                                    // bound.
                                                    var value = DataSet.GetDecimalSafe(currentField.Key);
                                                    var minValue = new decimal(-99);
                                                    // The len columns allow -99 to 999. For example,
                                                    // -100 is reported as below the minimum, while -99
                                                    // and 0 pass.
                                                    if (value != 0 && DataSet.FieldValueIsLess(currentField.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("dmcontfld", DataSet, string.Format("Field 'dmcontfld.f1len' value '{0}' is less than the allowed minimum value '-99' that should be stored in the database field", value), "id", "Id", PrimaryKeySuccess);
                                                        PrimaryKeySuccess = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.ColumnLimitMax))
                                            {
                                                if (!DataSet.IsDBNull(currentField.Key))
                                                {
                                                    var value = DataSet.GetDecimalSafe(currentField.Key);
                                                    var maxValue = new decimal(999);
                                                    // 999 itself passes, and 1000 is reported. The value
                                                    // shown in the message is the one read through
                                                    // GetDecimalSafe, while the comparison itself uses
                                                    // FieldValueIsGreater on the column.
                                                    if (value != 0 && DataSet.FieldValueIsGreater(currentField.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("dmcontfld", DataSet, string.Format("Field 'dmcontfld.f1len' value '{0}' is greater than the allowed maximum value '999' that should be stored in the database field", value), "id", "Id", PrimaryKeySuccess);
                                                        PrimaryKeySuccess = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "f1dec":
                                            if (DoCheckRule(HealthCheckerRuleTypes.ColumnLimitMin))
                                            {
                                                if (!DataSet.IsDBNull(currentField.Key))
                                                {
                                                    var value = DataSet.GetDecimalSafe(currentField.Key);
                                                    var minValue = new decimal(0);
                                                    // The dec columns allow 0 to 9. Because zero is
                                                    // excluded first, this check only reports negative
                                                    // values, such as -1.
                                                    if (value != 0 && DataSet.FieldValueIsLess(currentField.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("dmcontfld", DataSet, string.Format("Field 'dmcontfld.f1dec' value '{0}' is less than the allowed minimum value '0' that should be stored in the database field", value), "id", "Id", PrimaryKeySuccess);
                                                        PrimaryKeySuccess = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.ColumnLimitMax))
                                            {
                                                if (!DataSet.IsDBNull(currentField.Key))
                                                {
                                                    var value = DataSet.GetDecimalSafe(currentField.Key);
                                                    var maxValue = new decimal(9);
                                                    // 9 passes and 10 is reported.
                                                    if (value != 0 && DataSet.FieldValueIsGreater(currentField.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("dmcontfld", DataSet, string.Format("Field 'dmcontfld.f1dec' value '{0}' is greater than the allowed maximum value '9' that should be stored in the database field", value), "id", "Id", PrimaryKeySuccess);
                                                        PrimaryKeySuccess = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "f2len":
                                            if (DoCheckRule(HealthCheckerRuleTypes.ColumnLimitMin))
                                            {
                                                if (!DataSet.IsDBNull(currentField.Key))
                                                {
                                                    var value = DataSet.GetDecimalSafe(currentField.Key);
                                                    var minValue = new decimal(-99);
                                                    if (value != 0 && DataSet.FieldValueIsLess(currentField.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("dmcontfld", DataSet, string.Format("Field 'dmcontfld.f2len' value '{0}' is less than the allowed minimum value '-99' that should be stored in the database field", value), "id", "Id", PrimaryKeySuccess);
                                                        PrimaryKeySuccess = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.ColumnLimitMax))
                                            {
                                                if (!DataSet.IsDBNull(currentField.Key))
                                                {
                                                    var value = DataSet.GetDecimalSafe(currentField.Key);
                                                    var maxValue = new decimal(999);
                                                    if (value != 0 && DataSet.FieldValueIsGreater(currentField.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("dmcontfld", DataSet, string.Format("Field 'dmcontfld.f2len' value '{0}' is greater than the allowed maximum value '999' that should be stored in the database field", value), "id", "Id", PrimaryKeySuccess);
                                                        PrimaryKeySuccess = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "f2dec":
                                            if (DoCheckRule(HealthCheckerRuleTypes.ColumnLimitMin))
                                            {
                                                if (!DataSet.IsDBNull(currentField.Key))
                                                {
                                                    var value = DataSet.GetDecimalSafe(currentField.Key);
                                                    var minValue = new decimal(0);
                                                    if (value != 0 && DataSet.FieldValueIsLess(currentField.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("dmcontfld", DataSet, string.Format("Field 'dmcontfld.f2dec' value '{0}' is less than the allowed minimum value '0' that should be stored in the database field", value), "id", "Id", PrimaryKeySuccess);
                                                        PrimaryKeySuccess = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.ColumnLimitMax))
                                            {
                                                if (!DataSet.IsDBNull(currentField.Key))
                                                {
                                                    var value = DataSet.GetDecimalSafe(currentField.Key);
                                                    var maxValue = new decimal(9);
                                                    if (value != 0 && DataSet.FieldValueIsGreater(currentField.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("dmcontfld", DataSet, string.Format("Field 'dmcontfld.f2dec' value '{0}' is greater than the allowed maximum value '9' that should be stored in the database field", value), "id", "Id", PrimaryKeySuccess);
                                                        PrimaryKeySuccess = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "f3len":
                                            if (DoCheckRule(HealthCheckerRuleTypes.ColumnLimitMin))
                                            {
                                                if (!DataSet.IsDBNull(currentField.Key))
                                                {
                                                    var value = DataSet.GetDecimalSafe(currentField.Key);
                                                    var minValue = new decimal(-99);
                                                    if (value != 0 && DataSet.FieldValueIsLess(currentField.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("dmcontfld", DataSet, string.Format("Field 'dmcontfld.f3len' value '{0}' is less than the allowed minimum value '-99' that should be stored in the database field", value), "id", "Id", PrimaryKeySuccess);
                                                        PrimaryKeySuccess = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.ColumnLimitMax))
                                            {
                                                if (!DataSet.IsDBNull(currentField.Key))
                                                {
                                                    var value = DataSet.GetDecimalSafe(currentField.Key);
                                                    var maxValue = new decimal(999);
                                                    if (value != 0 && DataSet.FieldValueIsGreater(currentField.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("dmcontfld", DataSet, string.Format("Field 'dmcontfld.f3len' value '{0}' is greater than the allowed maximum value '999' that should be stored in the database field", value), "id", "Id", PrimaryKeySuccess);
                                                        PrimaryKeySuccess = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "f3dec":
                                            if (DoCheckRule(HealthCheckerRuleTypes.ColumnLimitMin))
                                            {
                                                if (!DataSet.IsDBNull(currentField.Key))
                                                {
                                                    var value = DataSet.GetDecimalSafe(currentField.Key);
                                                    var minValue = new decimal(0);
                                                    if (value != 0 && DataSet.FieldValueIsLess(currentField.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("dmcontfld", DataSet, string.Format("Field 'dmcontfld.f3dec' value '{0}' is less than the allowed minimum value '0' that should be stored in the database field", value), "id", "Id", PrimaryKeySuccess);
                                                        PrimaryKeySuccess = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.ColumnLimitMax))
                                            {
                                                if (!DataSet.IsDBNull(currentField.Key))
                                                {
                                                    var value = DataSet.GetDecimalSafe(currentField.Key);
                                                    var maxValue = new decimal(9);
                                                    if (value != 0 && DataSet.FieldValueIsGreater(currentField.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("dmcontfld", DataSet, string.Format("Field 'dmcontfld.f3dec' value '{0}' is greater than the allowed maximum value '9' that should be stored in the database field", value), "id", "Id", PrimaryKeySuccess);
                                                        PrimaryKeySuccess = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "f4len":
                                            if (DoCheckRule(HealthCheckerRuleTypes.ColumnLimitMin))
                                            {
                                                if (!DataSet.IsDBNull(currentField.Key))
                                                {
                                                    var value = DataSet.GetDecimalSafe(currentField.Key);
                                                    var minValue = new decimal(-99);
                                                    if (value != 0 && DataSet.FieldValueIsLess(currentField.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("dmcontfld", DataSet, string.Format("Field 'dmcontfld.f4len' value '{0}' is less than the allowed minimum value '-99' that should be stored in the database field", value), "id", "Id", PrimaryKeySuccess);
                                                        PrimaryKeySuccess = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.ColumnLimitMax))
                                            {
                                                if (!DataSet.IsDBNull(currentField.Key))
                                                {
                                                    var value = DataSet.GetDecimalSafe(currentField.Key);
                                                    var maxValue = new decimal(999);
                                                    if (value != 0 && DataSet.FieldValueIsGreater(currentField.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("dmcontfld", DataSet, string.Format("Field 'dmcontfld.f4len' value '{0}' is greater than the allowed maximum value '999' that should be stored in the database field", value), "id", "Id", PrimaryKeySuccess);
                                                        PrimaryKeySuccess = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "f4dec":
                                            if (DoCheckRule(HealthCheckerRuleTypes.ColumnLimitMin))
                                            {
                                                if (!DataSet.IsDBNull(currentField.Key))
                                                {
                                                    var value = DataSet.GetDecimalSafe(currentField.Key);
                                                    var minValue = new decimal(0);
                                                    if (value != 0 && DataSet.FieldValueIsLess(currentField.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("dmcontfld", DataSet, string.Format("Field 'dmcontfld.f4dec' value '{0}' is less than the allowed minimum value '0' that should be stored in the database field", value), "id", "Id", PrimaryKeySuccess);
                                                        PrimaryKeySuccess = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.ColumnLimitMax))
                                            {
                                                if (!DataSet.IsDBNull(currentField.Key))
                                                {
                                                    var value = DataSet.GetDecimalSafe(currentField.Key);
                                                    var maxValue = new decimal(9);
                                                    if (value != 0 && DataSet.FieldValueIsGreater(currentField.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("dmcontfld", DataSet, string.Format("Field 'dmcontfld.f4dec' value '{0}' is greater than the allowed maximum value '9' that should be stored in the database field", value), "id", "Id", PrimaryKeySuccess);
                                                        PrimaryKeySuccess = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "f5len":
                                            if (DoCheckRule(HealthCheckerRuleTypes.ColumnLimitMin))
                                            {
                                                if (!DataSet.IsDBNull(currentField.Key))
                                                {
                                                    var value = DataSet.GetDecimalSafe(currentField.Key);
                                                    var minValue = new decimal(-99);
                                                    if (value != 0 && DataSet.FieldValueIsLess(currentField.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("dmcontfld", DataSet, string.Format("Field 'dmcontfld.f5len' value '{0}' is less than the allowed minimum value '-99' that should be stored in the database field", value), "id", "Id", PrimaryKeySuccess);
                                                        PrimaryKeySuccess = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.ColumnLimitMax))
                                            {
                                                if (!DataSet.IsDBNull(currentField.Key))
                                                {
                                                    var value = DataSet.GetDecimalSafe(currentField.Key);
                                                    var maxValue = new decimal(999);
                                                    if (value != 0 && DataSet.FieldValueIsGreater(currentField.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("dmcontfld", DataSet, string.Format("Field 'dmcontfld.f5len' value '{0}' is greater than the allowed maximum value '999' that should be stored in the database field", value), "id", "Id", PrimaryKeySuccess);
                                                        PrimaryKeySuccess = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "f5dec":
                                            if (DoCheckRule(HealthCheckerRuleTypes.ColumnLimitMin))
                                            {
                                                if (!DataSet.IsDBNull(currentField.Key))
                                                {
                                                    var value = DataSet.GetDecimalSafe(currentField.Key);
                                                    var minValue = new decimal(0);
                                                    if (value != 0 && DataSet.FieldValueIsLess(currentField.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("dmcontfld", DataSet, string.Format("Field 'dmcontfld.f5dec' value '{0}' is less than the allowed minimum value '0' that should be stored in the database field", value), "id", "Id", PrimaryKeySuccess);
                                                        PrimaryKeySuccess = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.ColumnLimitMax))
                                            {
                                                if (!DataSet.IsDBNull(currentField.Key))
                                                {
                                                    var value = DataSet.GetDecimalSafe(currentField.Key);
                                                    var maxValue = new decimal(9);
                                                    if (value != 0 && DataSet.FieldValueIsGreater(currentField.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("dmcontfld", DataSet, string.Format("Field 'dmcontfld.f5dec' value '{0}' is greater than the allowed maximum value '9' that should be stored in the database field", value), "id", "Id", PrimaryKeySuccess);
                                                        PrimaryKeySuccess = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "f6len":
                                            if (DoCheckRule(HealthCheckerRuleTypes.ColumnLimitMin))
                                            {
                                                if (!DataSet.IsDBNull(currentField.Key))
                                                {
                                                    var value = DataSet.GetDecimalSafe(currentField.Key);
                                                    var minValue = new decimal(-99);
                                                    if (value != 0 && DataSet.FieldValueIsLess(currentField.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("dmcontfld", DataSet, string.Format("Field 'dmcontfld.f6len' value '{0}' is less than the allowed minimum value '-99' that should be stored in the database field", value), "id", "Id", PrimaryKeySuccess);
                                                        PrimaryKeySuccess = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.ColumnLimitMax))
                                            {
                                                if (!DataSet.IsDBNull(currentField.Key))
                                                {
                                                    var value = DataSet.GetDecimalSafe(currentField.Key);
                                                    var maxValue = new decimal(999);
                                                    if (value != 0 && DataSet.FieldValueIsGreater(currentField.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("dmcontfld", DataSet, string.Format("Field 'dmcontfld.f6len' value '{0}' is greater than the allowed maximum value '999' that should be stored in the database field", value), "id", "Id", PrimaryKeySuccess);
                                                        PrimaryKeySuccess = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "f6dec":
                                            if (DoCheckRule(HealthCheckerRuleTypes.ColumnLimitMin))
                                            {
                                                if (!DataSet.IsDBNull(currentField.Key))
                                                {
                                                    var value = DataSet.GetDecimalSafe(currentField.Key);
                                                    var minValue = new decimal(0);
                                                    if (value != 0 && DataSet.FieldValueIsLess(currentField.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("dmcontfld", DataSet, string.Format("Field 'dmcontfld.f6dec' value '{0}' is less than the allowed minimum value '0' that should be stored in the database field", value), "id", "Id", PrimaryKeySuccess);
                                                        PrimaryKeySuccess = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.ColumnLimitMax))
                                            {
                                                if (!DataSet.IsDBNull(currentField.Key))
                                                {
                                                    var value = DataSet.GetDecimalSafe(currentField.Key);
                                                    var maxValue = new decimal(9);
                                                    if (value != 0 && DataSet.FieldValueIsGreater(currentField.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("dmcontfld", DataSet, string.Format("Field 'dmcontfld.f6dec' value '{0}' is greater than the allowed maximum value '9' that should be stored in the database field", value), "id", "Id", PrimaryKeySuccess);
                                                        PrimaryKeySuccess = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "f7len":
                                            if (DoCheckRule(HealthCheckerRuleTypes.ColumnLimitMin))
                                            {
                                                if (!DataSet.IsDBNull(currentField.Key))
                                                {
                                                    var value = DataSet.GetDecimalSafe(currentField.Key);
                                                    var minValue = new decimal(-99);
                                                    if (value != 0 && DataSet.FieldValueIsLess(currentField.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("dmcontfld", DataSet, string.Format("Field 'dmcontfld.f7len' value '{0}' is less than the allowed minimum value '-99' that should be stored in the database field", value), "id", "Id", PrimaryKeySuccess);
                                                        PrimaryKeySuccess = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.ColumnLimitMax))
                                            {
                                                if (!DataSet.IsDBNull(currentField.Key))
                                                {
                                                    var value = DataSet.GetDecimalSafe(currentField.Key);
                                                    var maxValue = new decimal(999);
                                                    if (value != 0 && DataSet.FieldValueIsGreater(currentField.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("dmcontfld", DataSet, string.Format("Field 'dmcontfld.f7len' value '{0}' is greater than the allowed maximum value '999' that should be stored in the database field", value), "id", "Id", PrimaryKeySuccess);
                                                        PrimaryKeySuccess = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "f7dec":
                                            if (DoCheckRule(HealthCheckerRuleTypes.ColumnLimitMin))
                                            {
                                                if (!DataSet.IsDBNull(currentField.Key))
                                                {
                                                    var value = DataSet.GetDecimalSafe(currentField.Key);
                                                    var minValue = new decimal(0);
                                                    if (value != 0 && DataSet.FieldValueIsLess(currentField.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("dmcontfld", DataSet, string.Format("Field 'dmcontfld.f7dec' value '{0}' is less than the allowed minimum value '0' that should be stored in the database field", value), "id", "Id", PrimaryKeySuccess);
                                                        PrimaryKeySuccess = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.ColumnLimitMax))
                                            {
                                                if (!DataSet.IsDBNull(currentField.Key))
                                                {
                                                    var value = DataSet.GetDecimalSafe(currentField.Key);
                                                    var maxValue = new decimal(9);
                                                    if (value != 0 && DataSet.FieldValueIsGreater(currentField.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("dmcontfld", DataSet, string.Format("Field 'dmcontfld.f7dec' value '{0}' is greater than the allowed maximum value '9' that should be stored in the database field", value), "id", "Id", PrimaryKeySuccess);
                                                        PrimaryKeySuccess = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "f8len":
                                            if (DoCheckRule(HealthCheckerRuleTypes.ColumnLimitMin))
                                            {
                                                if (!DataSet.IsDBNull(currentField.Key))
                                                {
                                                    var value = DataSet.GetDecimalSafe(currentField.Key);
                                                    var minValue = new decimal(-99);
                                                    if (value != 0 && DataSet.FieldValueIsLess(currentField.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("dmcontfld", DataSet, string.Format("Field 'dmcontfld.f8len' value '{0}' is less than the allowed minimum value '-99' that should be stored in the database field", value), "id", "Id", PrimaryKeySuccess);
                                                        PrimaryKeySuccess = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.ColumnLimitMax))
                                            {
                                                if (!DataSet.IsDBNull(currentField.Key))
                                                {
                                                    var value = DataSet.GetDecimalSafe(currentField.Key);
                                                    var maxValue = new decimal(999);
                                                    if (value != 0 && DataSet.FieldValueIsGreater(currentField.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("dmcontfld", DataSet, string.Format("Field 'dmcontfld.f8len' value '{0}' is greater than the allowed maximum value '999' that should be stored in the database field", value), "id", "Id", PrimaryKeySuccess);
                                                        PrimaryKeySuccess = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "f8dec":
                                            if (DoCheckRule(HealthCheckerRuleTypes.ColumnLimitMin))
                                            {
                                                if (!DataSet.IsDBNull(currentField.Key))
                                                {
                                                    var value = DataSet.GetDecimalSafe(currentField.Key);
                                                    var minValue = new decimal(0);
                                                    if (value != 0 && DataSet.FieldValueIsLess(currentField.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("dmcontfld", DataSet, string.Format("Field 'dmcontfld.f8dec' value '{0}' is less than the allowed minimum value '0' that should be stored in the database field", value), "id", "Id", PrimaryKeySuccess);
                                                        PrimaryKeySuccess = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.ColumnLimitMax))
                                            {
                                                if (!DataSet.IsDBNull(currentField.Key))
                                                {
                                                    var value = DataSet.GetDecimalSafe(currentField.Key);
                                                    var maxValue = new decimal(9);
                                                    if (value != 0 && DataSet.FieldValueIsGreater(currentField.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("dmcontfld", DataSet, string.Format("Field 'dmcontfld.f8dec' value '{0}' is greater than the allowed maximum value '9' that should be stored in the database field", value), "id", "Id", PrimaryKeySuccess);
                                                        PrimaryKeySuccess = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "recordtype":
                                            // recordtype is governed by the ColumnInvalidNumber
                                            // rule like the other empty-field checks, even though
                                            // it is read as a string.
                                            if (DoCheckRule(HealthCheckerRuleTypes.ColumnInvalidNumber))
                                            {
                                                // Here empty means null or a zero-length string. The
                                                // result depends on what GetStringSafe returns for
                                                // the stored value.
                                                if (DataSet.IsDBNull(currentField.Key) || DataSet.GetStringSafe(currentField.Key) == "")
                                                {
                                                    if (IsPost)
                                                        HealthCheckerFeedback.LogTableWarning("dmcontfld", DataSet, "Field 'dmcontfld.recordtype' value is empty but should have a value", "id", "Id", PrimaryKeySuccess);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("dmcontfld", DataSet, "Field 'dmcontfld.recordtype' value is empty but should have a value", "id", "Id", PrimaryKeySuccess);
                                                    PrimaryKeySuccess = false;
                                                }
                                            }
                                            break;
                                    }
                                }
                            }
                        }
                        // The reader is closed before the duplicate query opens its own reader on
                        // the same table.
                        DataSet.Close();
                        DataSet = null;
                    }
                    HealthCheckerFeedback.LogEndTime("DHC.Table.dmcontfld,Summary,Invalid values");
                }
                if (DoCheckRule(HealthCheckerRuleTypes.RecordDuplicatePrimaryKey))
                {

                    HealthCheckerFeedback.LogStartTime("DHC.Table.dmcontfld,Summary,Duplicates");
                    // The duplicate scan is skipped when the run is cancelled, during a
                    // pre-migration check, or when the table has no id column. The start and end
                    // times are still logged either way.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && ExistingFieldList.Contains("id"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                        // Only id values that occur more than once are returned. Each returned row
                        // is logged as one error, whatever its count.
                        OleDbDataReader ddr = Database.GetDataReader("SELECT id, count(*) FROM dmcontfld GROUP BY id HAVING count(*) > 1", "dmcontfld", "");
                        if (ddr != null)
                        {
                            int iCount = 0;
                            while (ddr.Read())
                            {
                                // The last argument is true for the first duplicate and again
                                // after every 100,000 rows. It is false in between.
                                HealthCheckerFeedback.LogTableError("dmcontfld", ddr, "Duplicate values '" + ddr.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", iCount == 0);
                                iCount++;
                                // Wrapping the counter at 100,000 is what makes the flag above
                                // true again at that interval.
                                if (iCount == 100000) iCount = 0;
                            }
                            ddr.Close();
                            ddr = null;
                        }
                    }
                    HealthCheckerFeedback.LogEndTime("DHC.Table.dmcontfld,Summary,Duplicates");
                }
            }
            // This runs whether or not the table exists, to close the phase opened at the start of
            // the method.
            HealthCheckerFeedback.LogPhaseEnd();
        }
    }
}
