using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Linq;
using Pegasus.Opera3SE.DatabaseHealthChecker;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    internal partial class FoxproCompanyDatabaseHealthChecker : CoreHealthChecker
    {
    #region Methods

    /// <summary>
    /// Checks the sparm table row by row. It reports values the provider cannot read, very old
    /// dates, empty key fields, out-of-range numbers and unrecognized codes, then looks for
    /// duplicate ids. Every check depends on its rule being enabled and on the column existing.
    /// </summary>
    private void ValidateTable_sparm()
        {
            // Paired with LogPhaseEnd at the end of the method, which runs even when the table
            // does not exist.
            HealthCheckerFeedback.LogPhaseStart("Table sparm", "sparm", "Options");

            
            #region Check Table 'sparm' exists

            // When the table is missing, nothing is logged between the phase start and end.
            if (Database.DoesTableExist("sparm"))
            {

            #region Initialise

            // Membership tests on this array use the default string comparison, which is
            // case-sensitive. A column returned as "ID" would not match "id", and all of that
            // column's checks would be skipped.
            String[] sTableFields = Database.GetAllFieldNames("sparm", "");
            
            var sExpectedFields = new List<String>();
            
            #region Rule: Expects Field



            // Only fields that actually exist are added, so a missing column is never reported
            // here. The list holds just the fields whose raw read is tested. "state",
            // "datecreated", "datemodified", "sp_advance", "sp_zero", "sp_cost", "sp_statcr" and
            // "sp_slcntr" are not in it, so they can never land in BadFields.
            if (DoCheckRule(HealthCheckerRuleTypes.ExpectsField))
            {
                if (sTableFields.Contains("id"))
                {
                    sExpectedFields.Add("id");
                }
                if (sTableFields.Contains("sp_set1pct"))
                {
                    sExpectedFields.Add("sp_set1pct");
                }
                if (sTableFields.Contains("sp_set1day"))
                {
                    sExpectedFields.Add("sp_set1day");
                }
                if (sTableFields.Contains("sp_set2pct"))
                {
                    sExpectedFields.Add("sp_set2pct");
                }
                if (sTableFields.Contains("sp_set2day"))
                {
                    sExpectedFields.Add("sp_set2day");
                }
                if (sTableFields.Contains("sp_retain"))
                {
                    sExpectedFields.Add("sp_retain");
                }
                if (sTableFields.Contains("sp_letter"))
                {
                    sExpectedFields.Add("sp_letter");
                }
                if (sTableFields.Contains("sp_retzoom"))
                {
                    sExpectedFields.Add("sp_retzoom");
                }
                if (sTableFields.Contains("sp_dlmeth"))
                {
                    sExpectedFields.Add("sp_dlmeth");
                }
                if (sTableFields.Contains("sp_dldays1"))
                {
                    sExpectedFields.Add("sp_dldays1");
                }
                if (sTableFields.Contains("sp_dldays2"))
                {
                    sExpectedFields.Add("sp_dldays2");
                }
                if (sTableFields.Contains("sp_dldays3"))
                {
                    sExpectedFields.Add("sp_dldays3");
                }
                if (sTableFields.Contains("sp_dhist"))
                {
                    sExpectedFields.Add("sp_dhist");
                }
                if (sTableFields.Contains("sp_perdday"))
                {
                    sExpectedFields.Add("sp_perdday");
                }
                if (sTableFields.Contains("sp_defcrlm"))
                {
                    sExpectedFields.Add("sp_defcrlm");
                }
                if (sTableFields.Contains("sp_retcred"))
                {
                    sExpectedFields.Add("sp_retcred");
                }
                if (sTableFields.Contains("sp_adjsvmt"))
                {
                    sExpectedFields.Add("sp_adjsvmt");
                }
                
            }

            #endregion

            // Collected only under the UniqueDateCheckFields rule. With the rule off, the list
            // stays empty and the date loop in the scan does nothing.
            var sUniqueDateCheckFields = new List<KeyValuePair<Int32, String>>();
            if (DoCheckRule(HealthCheckerRuleTypes.UniqueDateCheckFields))
            {
                if (sTableFields.Contains("datecreated"))
                {
                    // Ordinals are the field-list index plus one because the scan query puts
                    // RecNo() first as "recno", which moves every table column right by one. If
                    // "datecreated" is at index 3 of sTableFields, it is read at reader ordinal 4.
                    // This relies on GetAllFieldNames listing columns in the same order as SELECT
                    // * returns them.
                    sUniqueDateCheckFields.Add(new KeyValuePair<int, string>(sTableFields.GetArrayIndex("datecreated")+1, "datecreated"));
                }
                if (sTableFields.Contains("datemodified"))
                {
                    sUniqueDateCheckFields.Add(new KeyValuePair<int, string>(sTableFields.GetArrayIndex("datemodified")+1, "datemodified"));
                }
                
            }
            
            // Declared fields are collected whether or not any rule is enabled, so the scan below
            // runs whenever the table has at least one of these columns. Each check inside the
            // scan tests its own rule.
            var sDeclaredFields = new List<KeyValuePair<int, String>>();
            
            if (sTableFields.Contains("id"))
            {
                // Same +1 shift as the date fields: the key is the reader ordinal in the scan
                // query, not the position in sTableFields. For example, "id" at index 0 is read at
                // ordinal 1.
                sDeclaredFields.Add(new KeyValuePair<int, string>(sTableFields.GetArrayIndex("id") + 1, "id"));
            }
            if (sTableFields.Contains("datecreated"))
            {
                sDeclaredFields.Add(new KeyValuePair<int, string>(sTableFields.GetArrayIndex("datecreated") + 1, "datecreated"));
            }
            if (sTableFields.Contains("datemodified"))
            {
                sDeclaredFields.Add(new KeyValuePair<int, string>(sTableFields.GetArrayIndex("datemodified") + 1, "datemodified"));
            }
            if (sTableFields.Contains("state"))
            {
                sDeclaredFields.Add(new KeyValuePair<int, string>(sTableFields.GetArrayIndex("state") + 1, "state"));
            }
            if (sTableFields.Contains("sp_set1pct"))
            {
                sDeclaredFields.Add(new KeyValuePair<int, string>(sTableFields.GetArrayIndex("sp_set1pct") + 1, "sp_set1pct"));
            }
            if (sTableFields.Contains("sp_set1day"))
            {
                sDeclaredFields.Add(new KeyValuePair<int, string>(sTableFields.GetArrayIndex("sp_set1day") + 1, "sp_set1day"));
            }
            if (sTableFields.Contains("sp_set2pct"))
            {
                sDeclaredFields.Add(new KeyValuePair<int, string>(sTableFields.GetArrayIndex("sp_set2pct") + 1, "sp_set2pct"));
            }
            if (sTableFields.Contains("sp_set2day"))
            {
                sDeclaredFields.Add(new KeyValuePair<int, string>(sTableFields.GetArrayIndex("sp_set2day") + 1, "sp_set2day"));
            }
            if (sTableFields.Contains("sp_advance"))
            {
                sDeclaredFields.Add(new KeyValuePair<int, string>(sTableFields.GetArrayIndex("sp_advance") + 1, "sp_advance"));
            }
            if (sTableFields.Contains("sp_zero"))
            {
                sDeclaredFields.Add(new KeyValuePair<int, string>(sTableFields.GetArrayIndex("sp_zero") + 1, "sp_zero"));
            }
            if (sTableFields.Contains("sp_retain"))
            {
                sDeclaredFields.Add(new KeyValuePair<int, string>(sTableFields.GetArrayIndex("sp_retain") + 1, "sp_retain"));
            }
            if (sTableFields.Contains("sp_letter"))
            {
                sDeclaredFields.Add(new KeyValuePair<int, string>(sTableFields.GetArrayIndex("sp_letter") + 1, "sp_letter"));
            }
            if (sTableFields.Contains("sp_cost"))
            {
                sDeclaredFields.Add(new KeyValuePair<int, string>(sTableFields.GetArrayIndex("sp_cost") + 1, "sp_cost"));
            }
            if (sTableFields.Contains("sp_retzoom"))
            {
                sDeclaredFields.Add(new KeyValuePair<int, string>(sTableFields.GetArrayIndex("sp_retzoom") + 1, "sp_retzoom"));
            }
            if (sTableFields.Contains("sp_statcr"))
            {
                sDeclaredFields.Add(new KeyValuePair<int, string>(sTableFields.GetArrayIndex("sp_statcr") + 1, "sp_statcr"));
            }
            if (sTableFields.Contains("sp_slcntr"))
            {
                sDeclaredFields.Add(new KeyValuePair<int, string>(sTableFields.GetArrayIndex("sp_slcntr") + 1, "sp_slcntr"));
            }
            if (sTableFields.Contains("sp_dlmeth"))
            {
                sDeclaredFields.Add(new KeyValuePair<int, string>(sTableFields.GetArrayIndex("sp_dlmeth") + 1, "sp_dlmeth"));
            }
            if (sTableFields.Contains("sp_dldays1"))
            {
                sDeclaredFields.Add(new KeyValuePair<int, string>(sTableFields.GetArrayIndex("sp_dldays1") + 1, "sp_dldays1"));
            }
            if (sTableFields.Contains("sp_dldays2"))
            {
                sDeclaredFields.Add(new KeyValuePair<int, string>(sTableFields.GetArrayIndex("sp_dldays2") + 1, "sp_dldays2"));
            }
            if (sTableFields.Contains("sp_dldays3"))
            {
                sDeclaredFields.Add(new KeyValuePair<int, string>(sTableFields.GetArrayIndex("sp_dldays3") + 1, "sp_dldays3"));
            }
            if (sTableFields.Contains("sp_dhist"))
            {
                sDeclaredFields.Add(new KeyValuePair<int, string>(sTableFields.GetArrayIndex("sp_dhist") + 1, "sp_dhist"));
            }
            if (sTableFields.Contains("sp_perdday"))
            {
                sDeclaredFields.Add(new KeyValuePair<int, string>(sTableFields.GetArrayIndex("sp_perdday") + 1, "sp_perdday"));
            }
            if (sTableFields.Contains("sp_defcrlm"))
            {
                sDeclaredFields.Add(new KeyValuePair<int, string>(sTableFields.GetArrayIndex("sp_defcrlm") + 1, "sp_defcrlm"));
            }
            if (sTableFields.Contains("sp_retcred"))
            {
                sDeclaredFields.Add(new KeyValuePair<int, string>(sTableFields.GetArrayIndex("sp_retcred") + 1, "sp_retcred"));
            }
            if (sTableFields.Contains("sp_adjsvmt"))
            {
                sDeclaredFields.Add(new KeyValuePair<int, string>(sTableFields.GetArrayIndex("sp_adjsvmt") + 1, "sp_adjsvmt"));
            }
            
            #endregion

            // Since sDeclaredFields does not depend on any rule, this is true for any table that
            // has at least one listed column, even when every rule is disabled.
            if ((sExpectedFields.Count)>0 || (sUniqueDateCheckFields.Count)>0  || (sDeclaredFields.Count)>0)
            {


                #region -- Perform Check --

                HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                HealthCheckerFeedback.LogStartTime("DHC.Table.sparm,Summary,Invalid values");

                // The leading RecNo() column is why every stored ordinal carries +1. Removing it
                // or adding another leading column would shift every typed read onto the wrong
                // column.
                OleDbDataReader reader = Database.GetDataReader("SELECT RecNo() as recno, * FROM sparm", "sparm", "");

                // GetDataReader can return null. When it does, the scan is skipped, but the start
                // and end times are still both logged.
                if (reader != null)
                {
                    int recordNo = 0;
                    // Stays true until the first field-level message of the scan is logged, then
                    // false for every later message in the scan. It is not reset per row.
                    bool isFirstIteration = true; 
                    int entryGroup = 0;
                    string readerValue= string.Empty;
                    // Cancellation is checked before each row, so a cancel stops the scan between
                    // rows. The reader is still closed and the end time still logged afterwards.
                    while (!HealthCheckerFeedback.Result.ProcessCancelled && reader.Read())
                    {
                        var BadFields = new List<String>();

                        #region Checks for Expects Field

                        if (sExpectedFields.Count > 0)
                        {
                            foreach (var sFieldToCheck in sExpectedFields)
                            {
                                try
                                {
                                    // The string is read only to force the provider to convert the
                                    // value. The result is discarded, and a conversion failure is
                                    // what gets reported.
                                    readerValue = reader[sFieldToCheck].ToString();
                                }
                                catch (InvalidOperationException ex)
                                {
                                    // This branch matches on the provider's message text. A
                                    // provider that words this failure differently falls through
                                    // to the generic "Reason:" message below.
                                    if (ex.Message.StartsWith("The provider could not determine the Decimal value"))
                                    {
                                        HealthCheckerFeedback.LogTableError("sparm", reader, "Cannot read value from 'sparm."+sFieldToCheck+"'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Unique ID", isFirstIteration);
                                    }
                                    else
                                    {
                                        HealthCheckerFeedback.LogTableError("sparm", reader, "Cannot read value from 'sparm."+sFieldToCheck+"'. Reason: " + ex.Message + ".", "id", "Unique ID", isFirstIteration);
                                    }                                    
                                    // Only this exception type adds the field to BadFields. That
                                    // makes both switches below skip the field's typed reads for
                                    // the rest of this row only, because BadFields is rebuilt for
                                    // each row.
                                    BadFields.Add(sFieldToCheck);
                                    isFirstIteration = false;
                                }
                                catch (Exception ex)
                                {
                                    // Other exceptions are logged, but the field is not added to
                                    // BadFields, so its empty-value and range checks below still
                                    // run for this row.
                                    HealthCheckerFeedback.LogTableError("sparm", reader, "Cannot read value from 'sparm."+sFieldToCheck+"'. Reason: " + ex.Message + ".", "id", "Unique ID", isFirstIteration);
                                    isFirstIteration = false;
                                }

                                // The counter advances once per expected field read, not once per
                                // row. With all 17 expected fields present, a batch message
                                // appears after about 5,883 rows (100000 / 17). When no expected
                                // fields are present, it never advances and no batch messages
                                // appear.
                                recordNo++;
                                // After 100,000 field reads the counter resets to 0 and the batch
                                // number goes up by one, so batch 1 is reported after the first
                                // 100,000 reads and batch 2 after 200,000.
                                if (recordNo == 100000)
                                {
                                    entryGroup++;
                                    HealthCheckerFeedback.LogPhaseMessage(String.Format("Checking for invalid values batch {0}", entryGroup));
                                    recordNo = 0;
                                }
                            }
                        }

                        #endregion

                        #region Checks for Unique Date Check Fields

                        foreach (var dateTimeField in sUniqueDateCheckFields)
                        {
                            // Only non-NULL dates before 1899 are reported. Years before 1753 are
                            // errors, and 1753 to 1898 are warnings. Example: 1700-06-01 is an
                            // error, 1800-06-01 a warning, and 1899-01-01 is not reported.
                            if (!reader.IsDBNull(dateTimeField.Key) && reader.GetDateTime(dateTimeField.Key).Year < 1899)
                            {
                                var dateCheck = reader.GetDateTime(dateTimeField.Key);
                                if (dateCheck.Year < 1753)
                                {
                                    // Date messages always pass true as the last argument and
                                    // never clear isFirstIteration. A later field-level message in
                                    // the same scan can therefore still be the one that clears it.
                                    HealthCheckerFeedback.LogTableError("sparm", reader, "Invalid date '" + dateCheck.ToString("dd/MM/yyyy") + "' in field '" + dateTimeField.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                }
                                else
                                {
                                    HealthCheckerFeedback.LogTableWarning("sparm", reader, "Suspect date '" + dateCheck.ToString("dd/MM/yyyy") + "' in field '" + dateTimeField.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                }
                            }
                        }

                        #endregion

                        #region Checks for Declared Fields

                        // Requires a "state" column. Without it, every record counts as not
                        // deleted, so empty values are always errors. The test compares the text
                        // of the value with "2".
                        bool isRecordDeleted = sTableFields.Contains("state") && reader["state"].ToString() == "2"; // Deleted records allow empty fields because they have been blanked

                        foreach (var dataField in sDeclaredFields)
                        {
                            #region Checks for empty values

                            // Skips fields whose raw read already failed in this row, so a value
                            // the provider cannot convert is not read again as a typed value. Only
                            // expected fields can be in BadFields.
                            if (!BadFields.Contains(dataField.Value))
                                switch (dataField.Value)
                                {
                                    case "id":
                                        // Every empty-value check in this switch runs only while
                                        // the AllowEmptyValue rule is enabled.
                                        if (DoCheckRule(HealthCheckerRuleTypes.AllowEmptyValue))
                                        {
                                            // NULL always counts as empty. A zero id counts as
                                            // empty only when this is not a pre-migration check.
                                            if (reader.IsDBNull(dataField.Key) || (reader.GetDecimalSafe(dataField.Key)==0.0M && !IsPreMigrationHealthCheck))
                                            {
                                                // Deletion only lowers the empty-value messages to
                                                // warnings. Range and code checks still log at their
                                                // own severity for deleted records.
                                                if(isRecordDeleted==true)
                                                    HealthCheckerFeedback.LogTableWarning("sparm", reader, "Field 'sparm.id' value is empty but should have a value", "id", "Unique ID", isFirstIteration);
                                                else
                                                    HealthCheckerFeedback.LogTableError("sparm", reader, "Field 'sparm.id' value is empty but should have a value", "id", "Unique ID", isFirstIteration);  
                                                isFirstIteration = false;
                                            }
                                        }
                                        break;
                                    case "datecreated":
                                        if (DoCheckRule(HealthCheckerRuleTypes.AllowEmptyValue))
                                        {
                                            // A blank date is detected by equality with
                                            // VariantBlankDate as well as by NULL. Any other
                                            // placeholder date is treated as a real value here.
                                            if (reader.IsDBNull(dataField.Key) || reader.GetDateTime(dataField.Key) == VariantBlankDate)
                                            {
                                                if(isRecordDeleted==true)
                                                    HealthCheckerFeedback.LogTableWarning("sparm", reader, "Field 'sparm.datecreated' value is empty but should have a value", "id", "Unique ID", isFirstIteration);
                                                else
                                                    HealthCheckerFeedback.LogTableError("sparm", reader, "Field 'sparm.datecreated' value is empty but should have a value", "id", "Unique ID", isFirstIteration);                                          
                                                isFirstIteration = false;
                                            }
                                        }
                                        break;
                                    case "datemodified":
                                        if (DoCheckRule(HealthCheckerRuleTypes.AllowEmptyValue))
                                        {
                                            if (reader.IsDBNull(dataField.Key) || reader.GetDateTime(dataField.Key) == VariantBlankDate)
                                            {
                                                if(isRecordDeleted==true)
                                                    HealthCheckerFeedback.LogTableWarning("sparm", reader, "Field 'sparm.datemodified' value is empty but should have a value", "id", "Unique ID", isFirstIteration);
                                                else
                                                    HealthCheckerFeedback.LogTableError("sparm", reader, "Field 'sparm.datemodified' value is empty but should have a value", "id", "Unique ID", isFirstIteration);                                          
                                                isFirstIteration = false;
                                            }
                                        }
                                        break;
                                    case "state":
                                        if (DoCheckRule(HealthCheckerRuleTypes.AllowEmptyValue))
                                        {
                                            // A state of 0 counts as empty, just like NULL.
                                            if (reader.IsDBNull(dataField.Key) || reader.GetInt16Safe(dataField.Key) == 0)
                                            {
                                                if(isRecordDeleted==true)
                                                    HealthCheckerFeedback.LogTableWarning("sparm", reader, "Field 'sparm.state' value is empty but should have a value", "id", "Unique ID", isFirstIteration);
                                                else
                                                    HealthCheckerFeedback.LogTableError("sparm", reader, "Field 'sparm.state' value is empty but should have a value", "id", "Unique ID", isFirstIteration);                                          
                                                isFirstIteration = false;
                                            }
                                        }
                                        break;
                                }
                            #endregion

                            // Second pass over the same fields for code and range rules. The names
                            // handled here never overlap the four names in the empty-value switch
                            // above, so each field goes through only one of the two switches.
                            if (!BadFields.Contains(dataField.Value))
                            switch (dataField.Value)
                            {
                                case "sp_set1pct":
#region Rule: OutOfRangeWarning - test for smallest (most negative) value allowed

                                    // For sp_set1pct, both range rules log warnings, never errors,
                                    // even under the rule named NumericOutOfRangeError. Example:
                                    // -10000 and 100000 are each reported once as a warning, and 0
                                    // is skipped.
                                    if (DoCheckRule(HealthCheckerRuleTypes.NumericOutOfRangeWarning))
                                    {
                                        if (!reader.IsDBNull(dataField.Key))
                                        {
                                            var dataValue = reader.GetDecimalSafe(dataField.Key);
                                            var minAcceptableValue = -9999.0M;

                                            if (dataValue != 0.0M)
                                            {
                                                // Zero is never range-checked because of the test
                                                // above, so 0 passes even when it lies outside the
                                                // bounds. The comparison is made on the raw field
                                                // through FieldValueIsLess, while dataValue is used
                                                // only for the zero test and the message text.
                                                if (reader.FieldValueIsLess(dataField.Key, minAcceptableValue))
                                                {
                                                    // The bound in the message is a separate string
                                                    // literal. It must be kept equal to
                                                    // minAcceptableValue by hand.
                                                    HealthCheckerFeedback.LogTableWarning("sparm", reader, String.Format("Field 'sparm.sp_set1pct' value '{0}' is less than the expected minimum value '{1}' for this field", dataValue, "-9999"), "id", "Unique ID", isFirstIteration);
                                                    isFirstIteration = false;
                                                }
                                            }
                                        }
                                    }

#endregion

#region Rule: OutOfRangeError - test for largest (most positive) value allowed

                                    if (DoCheckRule(HealthCheckerRuleTypes.NumericOutOfRangeError))
                                    {
                                        if (!reader.IsDBNull(dataField.Key))
                                        {
                                            var dataValue = reader.GetDecimalSafe(dataField.Key);
                                            var maxAcceptableValue = 99999.0M;

                                            if (dataValue != 0.0M)
                                            {
                                                if (reader.FieldValueIsGreater(dataField.Key, maxAcceptableValue))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("sparm", reader, String.Format("Field 'sparm.sp_set1pct' value '{0}' is greater than the expected maximum value '{1}' for this field", dataValue, "99999"), "id", "Unique ID", isFirstIteration);
                                                    isFirstIteration = false;
                                                }
                                            }
                                        }
                                    }

#endregion

                                    break;

                                case "sp_set1day":
#region Rule: OutOfRangeWarning - test for smallest (most negative) value allowed

                                    // For sp_set1day, both range rules log errors, including the
                                    // one named NumericOutOfRangeWarning. Accepted span is -9 to
                                    // 99, so -10 and 100 are errors and 0 is skipped.
                                    if (DoCheckRule(HealthCheckerRuleTypes.NumericOutOfRangeWarning))
                                    {
                                        if (!reader.IsDBNull(dataField.Key))
                                        {
                                            var dataValue = reader.GetDecimalSafe(dataField.Key);
                                            var minAcceptableValue = -9.0M;

                                            if (dataValue != 0.0M)
                                            {
                                                if (reader.FieldValueIsLess(dataField.Key, minAcceptableValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("sparm", reader, String.Format("Field 'sparm.sp_set1day' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field", dataValue, "-9"), "id", "Unique ID", isFirstIteration);
                                                    isFirstIteration = false;
                                                }
                                            }
                                        }
                                    }

#endregion

#region Rule: OutOfRangeError - test for largest (most positive) value allowed

                                    if (DoCheckRule(HealthCheckerRuleTypes.NumericOutOfRangeError))
                                    {
                                        if (!reader.IsDBNull(dataField.Key))
                                        {
                                            var dataValue = reader.GetDecimalSafe(dataField.Key);
                                            var maxAcceptableValue = 99.0M;

                                            if (dataValue != 0.0M)
                                            {
                                                if (reader.FieldValueIsGreater(dataField.Key, maxAcceptableValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("sparm", reader, String.Format("Field 'sparm.sp_set1day' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field", dataValue, "99"), "id", "Unique ID", isFirstIteration);
                                                    isFirstIteration = false;
                                                }
                                            }
                                        }
                                    }

#endregion

                                    break;

                                case "sp_set2pct":
#region Rule: OutOfRangeWarning - test for smallest (most negative) value allowed

                                    // sp_set2pct uses the same bounds and warning-only severity as
                                    // sp_set1pct: -9999 to 99999, with 0 skipped.
                                    if (DoCheckRule(HealthCheckerRuleTypes.NumericOutOfRangeWarning))
                                    {
                                        if (!reader.IsDBNull(dataField.Key))
                                        {
                                            var dataValue = reader.GetDecimalSafe(dataField.Key);
                                            var minAcceptableValue = -9999.0M;

                                            if (dataValue != 0.0M)
                                            {
                                                if (reader.FieldValueIsLess(dataField.Key, minAcceptableValue))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("sparm", reader, String.Format("Field 'sparm.sp_set2pct' value '{0}' is less than the expected minimum value '{1}' for this field", dataValue, "-9999"), "id", "Unique ID", isFirstIteration);
                                                    isFirstIteration = false;
                                                }
                                            }
                                        }
                                    }

#endregion

#region Rule: OutOfRangeError - test for largest (most positive) value allowed

                                    if (DoCheckRule(HealthCheckerRuleTypes.NumericOutOfRangeError))
                                    {
                                        if (!reader.IsDBNull(dataField.Key))
                                        {
                                            var dataValue = reader.GetDecimalSafe(dataField.Key);
                                            var maxAcceptableValue = 99999.0M;

                                            if (dataValue != 0.0M)
                                            {
                                                if (reader.FieldValueIsGreater(dataField.Key, maxAcceptableValue))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("sparm", reader, String.Format("Field 'sparm.sp_set2pct' value '{0}' is greater than the expected maximum value '{1}' for this field", dataValue, "99999"), "id", "Unique ID", isFirstIteration);
                                                    isFirstIteration = false;
                                                }
                                            }
                                        }
                                    }

#endregion

                                    break;

                                case "sp_set2day":
#region Rule: OutOfRangeWarning - test for smallest (most negative) value allowed

                                    if (DoCheckRule(HealthCheckerRuleTypes.NumericOutOfRangeWarning))
                                    {
                                        if (!reader.IsDBNull(dataField.Key))
                                        {
                                            var dataValue = reader.GetDecimalSafe(dataField.Key);
                                            var minAcceptableValue = -9.0M;

                                            if (dataValue != 0.0M)
                                            {
                                                if (reader.FieldValueIsLess(dataField.Key, minAcceptableValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("sparm", reader, String.Format("Field 'sparm.sp_set2day' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field", dataValue, "-9"), "id", "Unique ID", isFirstIteration);
                                                    isFirstIteration = false;
                                                }
                                            }
                                        }
                                    }

#endregion

#region Rule: OutOfRangeError - test for largest (most positive) value allowed

                                    if (DoCheckRule(HealthCheckerRuleTypes.NumericOutOfRangeError))
                                    {
                                        if (!reader.IsDBNull(dataField.Key))
                                        {
                                            var dataValue = reader.GetDecimalSafe(dataField.Key);
                                            var maxAcceptableValue = 99.0M;

                                            if (dataValue != 0.0M)
                                            {
                                                if (reader.FieldValueIsGreater(dataField.Key, maxAcceptableValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("sparm", reader, String.Format("Field 'sparm.sp_set2day' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field", dataValue, "99"), "id", "Unique ID", isFirstIteration);
                                                    isFirstIteration = false;
                                                }
                                            }
                                        }
                                    }

#endregion

                                    break;

                                case "sp_advance":
#region Rule: AllowSubsetOnly

                                    if (DoCheckRule(HealthCheckerRuleTypes.AllowSubsetOnly))
                                    {
                                        if (!reader.IsDBNull(dataField.Key))
                                        {
                                            var dataValue = reader.GetStringSafe(dataField.Key);
                                            // Codes are compared exactly and case-sensitively: "y"
                                            // or "n" is reported as unrecognized. A non-empty
                                            // value outside "", "N" and "Y" gives a warning, never
                                            // an error. NULL is not checked.
                                            if (dataValue != "" && dataValue != "N" && dataValue != "Y")
                                            {
                                                HealthCheckerFeedback.LogTableWarning("sparm", reader, "Unrecognized code '" + dataValue.ToKeyDisplayText() + "' in field 'sparm." + dataField.Value + "'. Recognized codes are '[Empty], N, Y'", "id", "Unique ID", isFirstIteration);
                                                isFirstIteration = false;
                                            }
                                        }
                                    }

#endregion

                                    break;

                                case "sp_zero":
#region Rule: AllowSubsetOnly

                                    if (DoCheckRule(HealthCheckerRuleTypes.AllowSubsetOnly))
                                    {
                                        if (!reader.IsDBNull(dataField.Key))
                                        {
                                            var dataValue = reader.GetStringSafe(dataField.Key);
                                            // Same exact-match rule as sp_advance: only "", "N"
                                            // and "Y" pass.
                                            if (dataValue != "" && dataValue != "N" && dataValue != "Y")
                                            {
                                                HealthCheckerFeedback.LogTableWarning("sparm", reader, "Unrecognized code '" + dataValue.ToKeyDisplayText() + "' in field 'sparm." + dataField.Value + "'. Recognized codes are '[Empty], N, Y'", "id", "Unique ID", isFirstIteration);
                                                isFirstIteration = false;
                                            }
                                        }
                                    }

#endregion

                                    break;

                                case "sp_retain":
#region Rule: OutOfRangeWarning - test for smallest (most negative) value allowed

                                    if (DoCheckRule(HealthCheckerRuleTypes.NumericOutOfRangeWarning))
                                    {
                                        if (!reader.IsDBNull(dataField.Key))
                                        {
                                            var dataValue = reader.GetDecimalSafe(dataField.Key);
                                            var minAcceptableValue = -9.0M;

                                            if (dataValue != 0.0M)
                                            {
                                                if (reader.FieldValueIsLess(dataField.Key, minAcceptableValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("sparm", reader, String.Format("Field 'sparm.sp_retain' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field", dataValue, "-9"), "id", "Unique ID", isFirstIteration);
                                                    isFirstIteration = false;
                                                }
                                            }
                                        }
                                    }

#endregion

#region Rule: OutOfRangeError - test for largest (most positive) value allowed

                                    if (DoCheckRule(HealthCheckerRuleTypes.NumericOutOfRangeError))
                                    {
                                        if (!reader.IsDBNull(dataField.Key))
                                        {
                                            var dataValue = reader.GetDecimalSafe(dataField.Key);
                                            var maxAcceptableValue = 99.0M;

                                            if (dataValue != 0.0M)
                                            {
                                                if (reader.FieldValueIsGreater(dataField.Key, maxAcceptableValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("sparm", reader, String.Format("Field 'sparm.sp_retain' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field", dataValue, "99"), "id", "Unique ID", isFirstIteration);
                                                    isFirstIteration = false;
                                                }
                                            }
                                        }
                                    }

#endregion

                                    break;

                                case "sp_letter":
#region Rule: OutOfRangeWarning - test for smallest (most negative) value allowed

                                    if (DoCheckRule(HealthCheckerRuleTypes.NumericOutOfRangeWarning))
                                    {
                                        if (!reader.IsDBNull(dataField.Key))
                                        {
                                            var dataValue = reader.GetDecimalSafe(dataField.Key);
                                            var minAcceptableValue = -99.0M;

                                            if (dataValue != 0.0M)
                                            {
                                                if (reader.FieldValueIsLess(dataField.Key, minAcceptableValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("sparm", reader, String.Format("Field 'sparm.sp_letter' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field", dataValue, "-99"), "id", "Unique ID", isFirstIteration);
                                                    isFirstIteration = false;
                                                }
                                            }
                                        }
                                    }

#endregion

#region Rule: OutOfRangeError - test for largest (most positive) value allowed

                                    if (DoCheckRule(HealthCheckerRuleTypes.NumericOutOfRangeError))
                                    {
                                        if (!reader.IsDBNull(dataField.Key))
                                        {
                                            var dataValue = reader.GetDecimalSafe(dataField.Key);
                                            var maxAcceptableValue = 999.0M;

                                            if (dataValue != 0.0M)
                                            {
                                                if (reader.FieldValueIsGreater(dataField.Key, maxAcceptableValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("sparm", reader, String.Format("Field 'sparm.sp_letter' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field", dataValue, "999"), "id", "Unique ID", isFirstIteration);
                                                    isFirstIteration = false;
                                                }
                                            }
                                        }
                                    }

#endregion

                                    break;

                                case "sp_cost":
#region Rule: AllowSubsetOnly

                                    if (DoCheckRule(HealthCheckerRuleTypes.AllowSubsetOnly))
                                    {
                                        if (!reader.IsDBNull(dataField.Key))
                                        {
                                            var dataValue = reader.GetStringSafe(dataField.Key);
                                            // Same exact-match rule: only "", "N" and "Y" pass.
                                            if (dataValue != "" && dataValue != "N" && dataValue != "Y")
                                            {
                                                HealthCheckerFeedback.LogTableWarning("sparm", reader, "Unrecognized code '" + dataValue.ToKeyDisplayText() + "' in field 'sparm." + dataField.Value + "'. Recognized codes are '[Empty], N, Y'", "id", "Unique ID", isFirstIteration);
                                                isFirstIteration = false;
                                            }
                                        }
                                    }

#endregion

                                    break;

                                case "sp_retzoom":
#region Rule: OutOfRangeWarning - test for smallest (most negative) value allowed

                                    if (DoCheckRule(HealthCheckerRuleTypes.NumericOutOfRangeWarning))
                                    {
                                        if (!reader.IsDBNull(dataField.Key))
                                        {
                                            var dataValue = reader.GetDecimalSafe(dataField.Key);
                                            var minAcceptableValue = -9.0M;

                                            if (dataValue != 0.0M)
                                            {
                                                if (reader.FieldValueIsLess(dataField.Key, minAcceptableValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("sparm", reader, String.Format("Field 'sparm.sp_retzoom' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field", dataValue, "-9"), "id", "Unique ID", isFirstIteration);
                                                    isFirstIteration = false;
                                                }
                                            }
                                        }
                                    }

#endregion

#region Rule: OutOfRangeError - test for largest (most positive) value allowed

                                    if (DoCheckRule(HealthCheckerRuleTypes.NumericOutOfRangeError))
                                    {
                                        if (!reader.IsDBNull(dataField.Key))
                                        {
                                            var dataValue = reader.GetDecimalSafe(dataField.Key);
                                            var maxAcceptableValue = 99.0M;

                                            if (dataValue != 0.0M)
                                            {
                                                if (reader.FieldValueIsGreater(dataField.Key, maxAcceptableValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("sparm", reader, String.Format("Field 'sparm.sp_retzoom' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field", dataValue, "99"), "id", "Unique ID", isFirstIteration);
                                                    isFirstIteration = false;
                                                }
                                            }
                                        }
                                    }

#endregion

                                    break;

                                case "sp_statcr":
#region Rule: AllowSubsetOnly

                                    if (DoCheckRule(HealthCheckerRuleTypes.AllowSubsetOnly))
                                    {
                                        if (!reader.IsDBNull(dataField.Key))
                                        {
                                            var dataValue = reader.GetStringSafe(dataField.Key);
                                            // Same exact-match rule: only "", "N" and "Y" pass.
                                            if (dataValue != "" && dataValue != "N" && dataValue != "Y")
                                            {
                                                HealthCheckerFeedback.LogTableWarning("sparm", reader, "Unrecognized code '" + dataValue.ToKeyDisplayText() + "' in field 'sparm." + dataField.Value + "'. Recognized codes are '[Empty], N, Y'", "id", "Unique ID", isFirstIteration);
                                                isFirstIteration = false;
                                            }
                                        }
                                    }

#endregion

                                    break;

                                case "sp_slcntr":
#region Rule: AllowSubsetOnly

                                    if (DoCheckRule(HealthCheckerRuleTypes.AllowSubsetOnly))
                                    {
                                        if (!reader.IsDBNull(dataField.Key))
                                        {
                                            var dataValue = reader.GetStringSafe(dataField.Key);
                                            // Same exact-match rule: only "", "N" and "Y" pass.
                                            if (dataValue != "" && dataValue != "N" && dataValue != "Y")
                                            {
                                                HealthCheckerFeedback.LogTableWarning("sparm", reader, "Unrecognized code '" + dataValue.ToKeyDisplayText() + "' in field 'sparm." + dataField.Value + "'. Recognized codes are '[Empty], N, Y'", "id", "Unique ID", isFirstIteration);
                                                isFirstIteration = false;
                                            }
                                        }
                                    }

#endregion

                                    break;

                                case "sp_dlmeth":
#region Rule: AllowSubsetOnly

                                    if (DoCheckRule(HealthCheckerRuleTypes.AllowSubsetOnly))
                                    {
                                        if (!reader.IsDBNull(dataField.Key))
                                        {
                                            var dataValue = reader.GetDecimalSafe(dataField.Key);
                                            // Zero is not a recognized code here, so 0 gets an
                                            // "Unrecognized code" warning even though the range
                                            // checks below skip zero. Example: 3 gives only the
                                            // unrecognized warning (it is within 0 to 9), 10 gives
                                            // the warning plus a range error, and 1 or 2 gives
                                            // nothing.
                                            if (dataValue != 1.0M && dataValue != 2.0M)
                                            {
                                                HealthCheckerFeedback.LogTableWarning("sparm", reader, "Unrecognized code '" + dataValue.ToKeyDisplayText() + "' in field 'sparm." + dataField.Value + "'. Recognized codes are '1, 2'", "id", "Unique ID", isFirstIteration);
                                                isFirstIteration = false;
                                            }
                                        }
                                    }

#endregion

#region Rule: OutOfRangeWarning - test for smallest (most negative) value allowed                                   
                                    // This minimum of 0 can only catch negative values, since 0
                                    // itself is skipped by the non-zero test.
                                    if (DoCheckRule(HealthCheckerRuleTypes.NumericOutOfRangeWarning))
                                    {
                                        if (!reader.IsDBNull(dataField.Key))
                                        {
                                            var dataValue = reader.GetDecimalSafe(dataField.Key);
                                            var minAcceptableValue = 0.0M;

                                            if (dataValue != 0.0M)
                                            {
                                                if (reader.FieldValueIsLess(dataField.Key, minAcceptableValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("sparm", reader, String.Format("Field 'sparm.sp_dlmeth' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field", dataValue, "0"), "id", "Unique ID", isFirstIteration);
                                                    isFirstIteration = false;
                                                }
                                            }
                                        }
                                    }

#endregion

#region Rule: OutOfRangeError - test for largest (most positive) value allowed

                                    if (DoCheckRule(HealthCheckerRuleTypes.NumericOutOfRangeError))
                                    {
                                        if (!reader.IsDBNull(dataField.Key))
                                        {
                                            var dataValue = reader.GetDecimalSafe(dataField.Key);
                                            var maxAcceptableValue = 9.0M;

                                            if (dataValue != 0.0M)
                                            {
                                                if (reader.FieldValueIsGreater(dataField.Key, maxAcceptableValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("sparm", reader, String.Format("Field 'sparm.sp_dlmeth' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field", dataValue, "9"), "id", "Unique ID", isFirstIteration);
                                                    isFirstIteration = false;
                                                }
                                            }
                                        }
                                    }

#endregion

                                    break;

                                case "sp_dldays1":
#region Rule: OutOfRangeWarning - test for smallest (most negative) value allowed

                                    if (DoCheckRule(HealthCheckerRuleTypes.NumericOutOfRangeWarning))
                                    {
                                        if (!reader.IsDBNull(dataField.Key))
                                        {
                                            var dataValue = reader.GetDecimalSafe(dataField.Key);
                                            var minAcceptableValue = -99.0M;

                                            if (dataValue != 0.0M)
                                            {
                                                if (reader.FieldValueIsLess(dataField.Key, minAcceptableValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("sparm", reader, String.Format("Field 'sparm.sp_dldays1' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field", dataValue, "-99"), "id", "Unique ID", isFirstIteration);
                                                    isFirstIteration = false;
                                                }
                                            }
                                        }
                                    }

#endregion

#region Rule: OutOfRangeError - test for largest (most positive) value allowed

                                    if (DoCheckRule(HealthCheckerRuleTypes.NumericOutOfRangeError))
                                    {
                                        if (!reader.IsDBNull(dataField.Key))
                                        {
                                            var dataValue = reader.GetDecimalSafe(dataField.Key);
                                            var maxAcceptableValue = 999.0M;

                                            if (dataValue != 0.0M)
                                            {
                                                if (reader.FieldValueIsGreater(dataField.Key, maxAcceptableValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("sparm", reader, String.Format("Field 'sparm.sp_dldays1' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field", dataValue, "999"), "id", "Unique ID", isFirstIteration);
                                                    isFirstIteration = false;
                                                }
                                            }
                                        }
                                    }

#endregion

                                    break;

                                case "sp_dldays2":
#region Rule: OutOfRangeWarning - test for smallest (most negative) value allowed

                                    if (DoCheckRule(HealthCheckerRuleTypes.NumericOutOfRangeWarning))
                                    {
                                        if (!reader.IsDBNull(dataField.Key))
                                        {
                                            var dataValue = reader.GetDecimalSafe(dataField.Key);
                                            var minAcceptableValue = -99.0M;

                                            if (dataValue != 0.0M)
                                            {
                                                if (reader.FieldValueIsLess(dataField.Key, minAcceptableValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("sparm", reader, String.Format("Field 'sparm.sp_dldays2' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field", dataValue, "-99"), "id", "Unique ID", isFirstIteration);
                                                    isFirstIteration = false;
                                                }
                                            }
                                        }
                                    }

#endregion

#region Rule: OutOfRangeError - test for largest (most positive) value allowed

                                    if (DoCheckRule(HealthCheckerRuleTypes.NumericOutOfRangeError))
                                    {
                                        if (!reader.IsDBNull(dataField.Key))
                                        {
                                            var dataValue = reader.GetDecimalSafe(dataField.Key);
                                            var maxAcceptableValue = 999.0M;

                                            if (dataValue != 0.0M)
                                            {
                                                if (reader.FieldValueIsGreater(dataField.Key, maxAcceptableValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("sparm", reader, String.Format("Field 'sparm.sp_dldays2' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field", dataValue, "999"), "id", "Unique ID", isFirstIteration);
                                                    isFirstIteration = false;
                                                }
                                            }
                                        }
                                    }

#endregion

                                    break;

                                case "sp_dldays3":
#region Rule: OutOfRangeWarning - test for smallest (most negative) value allowed

                                    if (DoCheckRule(HealthCheckerRuleTypes.NumericOutOfRangeWarning))
                                    {
                                        if (!reader.IsDBNull(dataField.Key))
                                        {
                                            var dataValue = reader.GetDecimalSafe(dataField.Key);
                                            var minAcceptableValue = -99.0M;

                                            if (dataValue != 0.0M)
                                            {
                                                if (reader.FieldValueIsLess(dataField.Key, minAcceptableValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("sparm", reader, String.Format("Field 'sparm.sp_dldays3' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field", dataValue, "-99"), "id", "Unique ID", isFirstIteration);
                                                    isFirstIteration = false;
                                                }
                                            }
                                        }
                                    }

#endregion

#region Rule: OutOfRangeError - test for largest (most positive) value allowed

                                    if (DoCheckRule(HealthCheckerRuleTypes.NumericOutOfRangeError))
                                    {
                                        if (!reader.IsDBNull(dataField.Key))
                                        {
                                            var dataValue = reader.GetDecimalSafe(dataField.Key);
                                            var maxAcceptableValue = 999.0M;

                                            if (dataValue != 0.0M)
                                            {
                                                if (reader.FieldValueIsGreater(dataField.Key, maxAcceptableValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("sparm", reader, String.Format("Field 'sparm.sp_dldays3' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field", dataValue, "999"), "id", "Unique ID", isFirstIteration);
                                                    isFirstIteration = false;
                                                }
                                            }
                                        }
                                    }

#endregion

                                    break;

                                case "sp_dhist":
#region Rule: OutOfRangeWarning - test for smallest (most negative) value allowed

                                    if (DoCheckRule(HealthCheckerRuleTypes.NumericOutOfRangeWarning))
                                    {
                                        if (!reader.IsDBNull(dataField.Key))
                                        {
                                            var dataValue = reader.GetDecimalSafe(dataField.Key);
                                            var minAcceptableValue = -99.0M;

                                            if (dataValue != 0.0M)
                                            {
                                                if (reader.FieldValueIsLess(dataField.Key, minAcceptableValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("sparm", reader, String.Format("Field 'sparm.sp_dhist' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field", dataValue, "-99"), "id", "Unique ID", isFirstIteration);
                                                    isFirstIteration = false;
                                                }
                                            }
                                        }
                                    }

#endregion

#region Rule: OutOfRangeError - test for largest (most positive) value allowed

                                    if (DoCheckRule(HealthCheckerRuleTypes.NumericOutOfRangeError))
                                    {
                                        if (!reader.IsDBNull(dataField.Key))
                                        {
                                            var dataValue = reader.GetDecimalSafe(dataField.Key);
                                            var maxAcceptableValue = 999.0M;

                                            if (dataValue != 0.0M)
                                            {
                                                if (reader.FieldValueIsGreater(dataField.Key, maxAcceptableValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("sparm", reader, String.Format("Field 'sparm.sp_dhist' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field", dataValue, "999"), "id", "Unique ID", isFirstIteration);
                                                    isFirstIteration = false;
                                                }
                                            }
                                        }
                                    }

#endregion

                                    break;

                                case "sp_perdday":
#region Rule: OutOfRangeWarning - test for smallest (most negative) value allowed

                                    if (DoCheckRule(HealthCheckerRuleTypes.NumericOutOfRangeWarning))
                                    {
                                        if (!reader.IsDBNull(dataField.Key))
                                        {
                                            var dataValue = reader.GetDecimalSafe(dataField.Key);
                                            var minAcceptableValue = -99.0M;

                                            if (dataValue != 0.0M)
                                            {
                                                if (reader.FieldValueIsLess(dataField.Key, minAcceptableValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("sparm", reader, String.Format("Field 'sparm.sp_perdday' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field", dataValue, "-99"), "id", "Unique ID", isFirstIteration);
                                                    isFirstIteration = false;
                                                }
                                            }
                                        }
                                    }

#endregion

#region Rule: OutOfRangeError - test for largest (most positive) value allowed

                                    if (DoCheckRule(HealthCheckerRuleTypes.NumericOutOfRangeError))
                                    {
                                        if (!reader.IsDBNull(dataField.Key))
                                        {
                                            var dataValue = reader.GetDecimalSafe(dataField.Key);
                                            var maxAcceptableValue = 999.0M;

                                            if (dataValue != 0.0M)
                                            {
                                                if (reader.FieldValueIsGreater(dataField.Key, maxAcceptableValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("sparm", reader, String.Format("Field 'sparm.sp_perdday' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field", dataValue, "999"), "id", "Unique ID", isFirstIteration);
                                                    isFirstIteration = false;
                                                }
                                            }
                                        }
                                    }

#endregion

                                    break;

                                case "sp_defcrlm":
#region Rule: OutOfRangeWarning - test for smallest (most negative) value allowed

                                    if (DoCheckRule(HealthCheckerRuleTypes.NumericOutOfRangeWarning))
                                    {
                                        if (!reader.IsDBNull(dataField.Key))
                                        {
                                            var dataValue = reader.GetDecimalSafe(dataField.Key);
                                            var minAcceptableValue = -9999999.0M;

                                            if (dataValue != 0.0M)
                                            {
                                                if (reader.FieldValueIsLess(dataField.Key, minAcceptableValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("sparm", reader, String.Format("Field 'sparm.sp_defcrlm' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field", dataValue, "-9999999"), "id", "Unique ID", isFirstIteration);
                                                    isFirstIteration = false;
                                                }
                                            }
                                        }
                                    }

#endregion

#region Rule: OutOfRangeError - test for largest (most positive) value allowed

                                    if (DoCheckRule(HealthCheckerRuleTypes.NumericOutOfRangeError))
                                    {
                                        if (!reader.IsDBNull(dataField.Key))
                                        {
                                            var dataValue = reader.GetDecimalSafe(dataField.Key);
                                            var maxAcceptableValue = 99999999.0M;

                                            if (dataValue != 0.0M)
                                            {
                                                if (reader.FieldValueIsGreater(dataField.Key, maxAcceptableValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("sparm", reader, String.Format("Field 'sparm.sp_defcrlm' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field", dataValue, "99999999"), "id", "Unique ID", isFirstIteration);
                                                    isFirstIteration = false;
                                                }
                                            }
                                        }
                                    }

#endregion

                                    break;

                                case "sp_retcred":
#region Rule: OutOfRangeWarning - test for smallest (most negative) value allowed

                                    if (DoCheckRule(HealthCheckerRuleTypes.NumericOutOfRangeWarning))
                                    {
                                        if (!reader.IsDBNull(dataField.Key))
                                        {
                                            var dataValue = reader.GetDecimalSafe(dataField.Key);
                                            var minAcceptableValue = -9.0M;

                                            if (dataValue != 0.0M)
                                            {
                                                if (reader.FieldValueIsLess(dataField.Key, minAcceptableValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("sparm", reader, String.Format("Field 'sparm.sp_retcred' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field", dataValue, "-9"), "id", "Unique ID", isFirstIteration);
                                                    isFirstIteration = false;
                                                }
                                            }
                                        }
                                    }

#endregion

#region Rule: OutOfRangeError - test for largest (most positive) value allowed

                                    if (DoCheckRule(HealthCheckerRuleTypes.NumericOutOfRangeError))
                                    {
                                        if (!reader.IsDBNull(dataField.Key))
                                        {
                                            var dataValue = reader.GetDecimalSafe(dataField.Key);
                                            var maxAcceptableValue = 99.0M;

                                            if (dataValue != 0.0M)
                                            {
                                                if (reader.FieldValueIsGreater(dataField.Key, maxAcceptableValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("sparm", reader, String.Format("Field 'sparm.sp_retcred' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field", dataValue, "99"), "id", "Unique ID", isFirstIteration);
                                                    isFirstIteration = false;
                                                }
                                            }
                                        }
                                    }

#endregion

                                    break;

                                case "sp_adjsvmt":
#region Rule: AllowSubsetOnly

                                    if (DoCheckRule(HealthCheckerRuleTypes.AllowSubsetOnly))
                                    {
                                        if (!reader.IsDBNull(dataField.Key))
                                        {
                                            var dataValue = reader.GetDecimalSafe(dataField.Key);
                                            // Recognized codes are 0 and 1. Example: 2 gives only
                                            // an unrecognized warning (it is within 0 to 9), -1
                                            // gives the warning plus a "less than" error, and 10
                                            // gives the warning plus a "greater than" error.
                                            if (dataValue != 0.0M && dataValue != 1.0M)
                                            {
                                                HealthCheckerFeedback.LogTableWarning("sparm", reader, "Unrecognized code '" + dataValue.ToKeyDisplayText() + "' in field 'sparm." + dataField.Value + "'. Recognized codes are '0, 1'", "id", "Unique ID", isFirstIteration);
                                                isFirstIteration = false;
                                            }
                                        }
                                    }

#endregion

#region Rule: OutOfRangeWarning - test for smallest (most negative) value allowed                                   
                                    if (DoCheckRule(HealthCheckerRuleTypes.NumericOutOfRangeWarning))
                                    {
                                        if (!reader.IsDBNull(dataField.Key))
                                        {
                                            var dataValue = reader.GetDecimalSafe(dataField.Key);
                                            var minAcceptableValue = 0.0M;

                                            // Zero skips this check, and zero is also a recognized
                                            // code above, so 0 is never reported for sp_adjsvmt.
                                            if (dataValue != 0.0M)
                                            {
                                                if (reader.FieldValueIsLess(dataField.Key, minAcceptableValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("sparm", reader, String.Format("Field 'sparm.sp_adjsvmt' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field", dataValue, "0"), "id", "Unique ID", isFirstIteration);
                                                    isFirstIteration = false;
                                                }
                                            }
                                        }
                                    }

#endregion

#region Rule: OutOfRangeError - test for largest (most positive) value allowed

                                    if (DoCheckRule(HealthCheckerRuleTypes.NumericOutOfRangeError))
                                    {
                                        if (!reader.IsDBNull(dataField.Key))
                                        {
                                            var dataValue = reader.GetDecimalSafe(dataField.Key);
                                            var maxAcceptableValue = 9.0M;

                                            if (dataValue != 0.0M)
                                            {
                                                if (reader.FieldValueIsGreater(dataField.Key, maxAcceptableValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("sparm", reader, String.Format("Field 'sparm.sp_adjsvmt' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field", dataValue, "9"), "id", "Unique ID", isFirstIteration);
                                                    isFirstIteration = false;
                                                }
                                            }
                                        }
                                    }

#endregion

                                    break;

                            }
                        }
#endregion
                    }

                    // Runs after a normal finish and after cancellation, so the table's reader is
                    // released before the duplicate query opens its own.
                    reader.Close();
                    reader = null;
                }

                HealthCheckerFeedback.LogEndTime("DHC.Table.sparm,Summary,Invalid values");

                #endregion
            }
                
            #region Rule: Duplication check
            #region Duplication check - 'IdColumnName' column within table 'sparm'
            
            // Start and end times are logged whenever the rule is enabled, even when the check is
            // skipped because of cancellation, a pre-migration run or a missing "id" column.
            if (DoCheckRule(HealthCheckerRuleTypes.DuplicationCheck))
            {
                HealthCheckerFeedback.LogStartTime("DHC.Table.sparm,Summary,Duplicates");
                // Duplicate ids are not checked in a pre-migration run, matching the zero-id
                // exemption in the empty-value check.
                if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && sTableFields.Contains("id"))
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

                    // The query returns one row per repeated id value, not one per record. An id
                    // stored three times gives a single message.
                    var reader = Database.GetDataReader("SELECT id, count(*) FROM sparm GROUP BY id HAVING count(*) > 1", "sparm", "");

                    if (reader != null)
                    {
                        int recordNo = 0;
                        
                        // Unlike the value scan, this loop does not check for cancellation between
                        // rows.
                        while (reader.Read())
                        {
                            // Passes true for the first duplicate and again every 100,000th row
                            // because the counter resets. Example: rows 1 and 100,001 pass true,
                            // and all others pass false.
                            HealthCheckerFeedback.LogTableError("sparm", reader, "Duplicate values '"+reader.GetExpression("id")+"' found in 'id'. This should be unique.", "id", "Unique ID", recordNo==0);
                            recordNo++;
                            if (recordNo == 100000)
                                recordNo = 0;
                        }

                        reader.Close();
                        reader = null;
                    }
                }

                HealthCheckerFeedback.LogEndTime("DHC.Table.sparm,Summary,Duplicates");                
            }
            #endregion
            #endregion

            }


            #endregion

            // Closes the phase opened at the start on every path, including a missing table and a
            // cancelled scan.
            HealthCheckerFeedback.LogPhaseEnd();
        }



    #endregion 
    }
}
