/*
 * Scans the snoml table of a FoxPro company database and reports bad data through
 * HealthCheckerFeedback. It first builds three field lists from the columns that actually exist:
 * fields read for unreadable values, date fields, and fields with per-field checks. One forward
 * pass of a data reader then applies all three lists to each record. A grouped query afterwards
 * reports repeated id values. LogPhaseStart and LogPhaseEnd frame the whole check, and each
 * sub-step is bracketed by LogStartTime and LogEndTime calls that use the same key. A run stops
 * early when HealthCheckerFeedback.Result.ProcessCancelled becomes true.
 */
#region Using
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;
using System;
using System.Collections.Generic;
using System.Linq;
#endregion

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    partial class FoxproCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        /// <summary>
        /// Validate snoml table
        /// </summary>
        private void ValidateTable_snoml()
        {
            // ******************************************************************************
            // snoml
            // Nominal Transfer Header
            // ******************************************************************************

            // Log phase start
            HealthCheckerFeedback.LogPhaseStart("Table snoml", "snoml", "Nominal Transfer");

            // When the table is absent, no checks run and only the phase start and phase end are
            // logged.
            if (Database.DoesTableExist("snoml"))
            {
                // Get all fields
                string[] All_Fields = Database.GetAllFieldNames("snoml", "");

                // Validate Invalid Value
                List<string> INVALID_VALUE_FIELD_LIST = new List<string>();
                // This list holds plain names because the values are read through the reader's
                // name indexer. It is filled only when the invalid-value rule is enabled, so
                // otherwise no field is probed for unreadable data.
                if (DoCheckRule(HealthCheckerRuleTypes.Check_For_Invalid_Value))
                {
                    // Only id and the five numeric sx_ fields are probed here; sx_type, sx_done
                    // and state are not, so a read failure on those would surface in the later
                    // checks instead.
                    if (All_Fields.Contains("id"))
                        INVALID_VALUE_FIELD_LIST.Add("id");
                    if (All_Fields.Contains("sx_value"))
                        INVALID_VALUE_FIELD_LIST.Add("sx_value");
                    if (All_Fields.Contains("sx_fvalue"))
                        INVALID_VALUE_FIELD_LIST.Add("sx_fvalue");
                    if (All_Fields.Contains("sx_fcrate"))
                        INVALID_VALUE_FIELD_LIST.Add("sx_fcrate");
                    if (All_Fields.Contains("sx_fcdec"))
                        INVALID_VALUE_FIELD_LIST.Add("sx_fcdec");
                    if (All_Fields.Contains("sx_jrnl"))
                        INVALID_VALUE_FIELD_LIST.Add("sx_jrnl");
                }

                // Validate Invalid Date
                List<KeyValuePair<int, string>> INVALID_DATE_FIELD_LIST = new List<KeyValuePair<int, string>>();
                // Date entries store a column ordinal rather than a name, because they are read
                // with IsDBNull and GetDateTime, which take an ordinal.
                if (DoCheckRule(HealthCheckerRuleTypes.Check_If_Valid_Date))
                {
                    // The + 1 accounts for the extra recno column that the reader's query puts
                    // first. If datecreated is at index 3 of All_Fields, it is read at ordinal 4.
                    // This works only while GetAllFieldNames returns names in the same order as
                    // SELECT *.
                    if (All_Fields.Contains("datecreated"))
                        INVALID_DATE_FIELD_LIST.Add(new KeyValuePair<int, string>(All_Fields.GetArrayIndex("datecreated") + 1,
                            "datecreated"));
                    if (All_Fields.Contains("datemodified"))
                        INVALID_DATE_FIELD_LIST.Add(new KeyValuePair<int, string>(All_Fields.GetArrayIndex("datemodified") + 1,
                            "datemodified"));
                    if (All_Fields.Contains("sx_date"))
                        INVALID_DATE_FIELD_LIST.Add(new KeyValuePair<int, string>(All_Fields.GetArrayIndex("sx_date") + 1,
                            "sx_date"));
                    if (All_Fields.Contains("sx_nlpdate"))
                        INVALID_DATE_FIELD_LIST.Add(new KeyValuePair<int, string>(All_Fields.GetArrayIndex("sx_nlpdate") + 1,
                            "sx_nlpdate"));
                }

                // Validate Missing Values
                List<KeyValuePair<int, string>> MISSING_VALUE_FIELD_LIST = new List<KeyValuePair<int, string>>();
                // This list is built whatever rules are enabled; each case in the switch below
                // checks its own rule. It also carries code fields and numeric range fields, so it
                // drives every per-field check and not only checks for empty values.
                if (All_Fields.Contains("id"))
                    MISSING_VALUE_FIELD_LIST.Add(new KeyValuePair<int, string>(All_Fields.GetArrayIndex("id") + 1,
                        "id"));
                if (All_Fields.Contains("datecreated"))
                    MISSING_VALUE_FIELD_LIST.Add(new KeyValuePair<int, string>(All_Fields.GetArrayIndex("datecreated") + 1,
                        "datecreated"));
                if (All_Fields.Contains("datemodified"))
                    MISSING_VALUE_FIELD_LIST.Add(new KeyValuePair<int, string>(All_Fields.GetArrayIndex("datemodified") + 1,
                        "datemodified"));
                if (All_Fields.Contains("state"))
                    MISSING_VALUE_FIELD_LIST.Add(new KeyValuePair<int, string>(All_Fields.GetArrayIndex("state") + 1,
                        "state"));
                if (All_Fields.Contains("sx_type"))
                    MISSING_VALUE_FIELD_LIST.Add(new KeyValuePair<int, string>(All_Fields.GetArrayIndex("sx_type") + 1,
                        "sx_type"));
                if (All_Fields.Contains("sx_value"))
                    MISSING_VALUE_FIELD_LIST.Add(new KeyValuePair<int, string>(All_Fields.GetArrayIndex("sx_value") + 1,
                        "sx_value"));
                if (All_Fields.Contains("sx_done"))
                    MISSING_VALUE_FIELD_LIST.Add(new KeyValuePair<int, string>(All_Fields.GetArrayIndex("sx_done") + 1,
                        "sx_done"));
                if (All_Fields.Contains("sx_fvalue"))
                    MISSING_VALUE_FIELD_LIST.Add(new KeyValuePair<int, string>(All_Fields.GetArrayIndex("sx_fvalue") + 1,
                        "sx_fvalue"));
                if (All_Fields.Contains("sx_fcrate"))
                    MISSING_VALUE_FIELD_LIST.Add(new KeyValuePair<int, string>(All_Fields.GetArrayIndex("sx_fcrate") + 1,
                        "sx_fcrate"));
                if (All_Fields.Contains("sx_fcdec"))
                    MISSING_VALUE_FIELD_LIST.Add(new KeyValuePair<int, string>(All_Fields.GetArrayIndex("sx_fcdec") + 1,
                        "sx_fcdec"));
                if (All_Fields.Contains("sx_jrnl"))
                    MISSING_VALUE_FIELD_LIST.Add(new KeyValuePair<int, string>(All_Fields.GetArrayIndex("sx_jrnl") + 1,
                        "sx_jrnl"));

                // Check if there are fields to be watched for invalid values, invalid dates and/or missing values
                if ((INVALID_VALUE_FIELD_LIST.Count > 0) || (INVALID_DATE_FIELD_LIST.Count > 0) || (MISSING_VALUE_FIELD_LIST.Count > 0))
                {
                    // Log phase message
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");

                    // Log process start time
                    HealthCheckerFeedback.LogStartTime("DHC.Table.snoml,Summary,Invalid values");

                    // Get data reader
                    var DataReader = Database.GetDataReader("SELECT RecNo() as recno, * FROM snoml", "snoml", "");
                    // If no reader is returned, the record loop is skipped, but the end time is
                    // still logged below.
                    if (DataReader != null)
                    {
                        // Counts values read in the invalid-value loop, not records. With all six
                        // fields present, a batch message appears roughly every 16,667 records
                        // (100000 / 6).
                        int iBatchRow = 0;
                        // Passed to each log call that honours it. It starts true and becomes
                        // false once the first problem in this pass is logged. The date checks
                        // pass a literal true and leave it unchanged.
                        bool bFirstRow = true;
                        // Running batch number shown in the progress message.
                        int batch = 0;
                        // Holds each value only so that the read and conversion happen; the string
                        // itself is never used.
                        string value = string.Empty;

                        // Cancellation is tested before each Read, so a cancelled run stops
                        // between records and the remaining records are not checked.
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && DataReader.Read())
                        {
                            // Reset for each record. It names the columns that threw
                            // InvalidOperationException on this record, so the switch below does
                            // not read them again.
                            List<string> bad_data_columns = new List<string>();

                            foreach (string fieldName in INVALID_VALUE_FIELD_LIST)
                            {
                                try
                                {
                                    // Reading through the indexer forces the provider to convert
                                    // the stored value, and that conversion is what throws when
                                    // the value is corrupt or does not fit.
                                    value = DataReader[fieldName].ToString();
                                }
                                catch (InvalidOperationException invOpEx)
                                {
                                    // The provider's message prefix picks out the decimal overflow
                                    // case, which gets a clearer explanation. Any other
                                    // InvalidOperationException is logged with its own message.
                                    if (invOpEx.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("snoml",
                                            DataReader, "Cannot read value from 'snoml." + fieldName +
                                            "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.",
                                            "id", "Unique ID", bFirstRow);
                                    else
                                        HealthCheckerFeedback.LogTableError("snoml",
                                            DataReader, "Cannot read value from 'snoml." + fieldName + "'. Reason: " +
                                            invOpEx.Message + ".", "id", "Unique ID", bFirstRow);
                                    // Only this path records the column. A failure caught by the
                                    // general handler below is logged, but the later checks for
                                    // that field still run.
                                    bad_data_columns.Add(fieldName);
                                    // Marks that at least one problem has now been logged in this
                                    // pass.
                                    bFirstRow = false;
                                }
                                catch (Exception ex)
                                {
                                    // Log error
                                    HealthCheckerFeedback.LogTableError("snoml",
                                        DataReader, "Cannot read value from 'snoml." + fieldName + "'. Reason: " +
                                        ex.Message + ".", "id", "Unique ID", bFirstRow);
                                    // Same bookkeeping as above, without adding the field to
                                    // bad_data_columns.
                                    bFirstRow = false;
                                }

                                // Advances once for each field read, whether or not the read
                                // succeeded.
                                iBatchRow++;
                                // Every 100000 values, a numbered progress message is logged and
                                // the counter restarts.
                                if (iBatchRow == 100000)
                                {
                                    // Advances the batch number shown in the progress message.
                                    batch++;
                                    HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", batch));
                                    // Restarts the count so the next message comes after another
                                    // 100000 values.
                                    iBatchRow = 0;
                                }
                            }

                            // Query for invalid date
                            foreach (var fieldName in INVALID_DATE_FIELD_LIST)
                            {
                                // The null test comes first so GetDateTime is never called on a
                                // null. Only years before 1899 are looked at further, so a date in
                                // 1899 or later passes.
                                if (!DataReader.IsDBNull(fieldName.Key) && (DataReader.GetDateTime(fieldName.Key).Year < 1899))
                                {
                                    DateTime value_date = DataReader.GetDateTime(fieldName.Key);
                                    // Two tiers of old dates: a year before 1753 is an error, and
                                    // 1753 to 1898 is only a warning. For example, 1700-05-01
                                    // gives an error, 1850-05-01 gives a warning, and 1899-12-30
                                    // is not reported.
                                    if (value_date.Year < 1753)
                                        HealthCheckerFeedback.LogTableError("snoml", DataReader,
                                            "Invalid date '" + value_date.ToString("dd/MM/yyyy") + "' in field '" + fieldName.Value +
                                            "'. Cannot have a date prior to 01/01/1753.", "id",
                                            "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("snoml", 
                                            DataReader, "Suspect date '" + value_date.ToString("dd/MM/yyyy") + "' in field '" +
                                            fieldName.Value + "'. Very old date encountered.", "id",
                                            "Unique ID", true);
                                }
                            }

                            // Fields that we watch out for missing/empty values
                            bool isDraft = All_Fields.Contains("state") && DataReader["state"].ToString() == "2";
                            // isDraft is worked out once per record from the state column, and is
                            // true only when state reads as "2". It is false when there is no
                            // state column, and for a null state it is false because DBNull reads
                            // as an empty string. When true, empty required values become warnings
                            // instead of errors.
                            foreach (var fieldName in MISSING_VALUE_FIELD_LIST)
                            {
                                // Check if this field is not among the bad data columns
                                if (!bad_data_columns.Contains(fieldName.Value))
                                {
                                    // Each case applies its own rule gate. Several cases run two
                                    // independent checks, so one field can produce more than one
                                    // message.
                                    switch (fieldName.Value)
                                    {
                                        // Missing-required check for id.
                                        case "id":
                                            if (DoCheckRule(HealthCheckerRuleTypes.Check_Missing_Required_Value))
                                            {
                                                // A null id is always reported. A zero id is
                                                // reported only outside a pre-migration health
                                                // check, where zero is let through.
                                                if (DataReader.IsDBNull(fieldName.Key) || (DataReader.GetDecimalSafe(fieldName.Key)
                                                    == decimal.Zero && !IsPreMigrationHealthCheck))
                                                {
                                                    // In draft records the missing id is only a warning.
                                                    if (isDraft)
                                                        HealthCheckerFeedback.LogTableWarning("snoml",
                                                            DataReader, "Field 'snoml.id' value is empty but should have a value", "id",
                                                            "Unique ID", bFirstRow);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("snoml",
                                                            DataReader, "Field 'snoml.id' value is empty but should have a value", "id",
                                                            "Unique ID", bFirstRow);
                                                    // Marks that a problem has been logged in this pass.
                                                    bFirstRow = false;
                                                }
                                            }
                                            break;

                                        // A null datecreated and one equal to VariantBlankDate are
                                        // both treated as empty.
                                        case "datecreated":
                                            if (DoCheckRule(HealthCheckerRuleTypes.Check_Missing_Required_Value))
                                            {
                                                // Null is tested first, so the blank-date comparison
                                                // only ever sees a real DateTime.
                                                if (DataReader.IsDBNull(fieldName.Key) || DataReader.GetDateTime(fieldName.Key) == VariantBlankDate)
                                                {
                                                    if (isDraft)
                                                        HealthCheckerFeedback.LogTableWarning("snoml",
                                                            DataReader, "Field 'snoml.datecreated' value is empty but should have a value", "id",
                                                            "Unique ID", bFirstRow);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("snoml",
                                                            DataReader, "Field 'snoml.datecreated' value is empty but should have a value", "id",
                                                            "Unique ID", bFirstRow);
                                                    // Marks that a problem has been logged in this pass.
                                                    bFirstRow = false;
                                                }
                                            }
                                            break;

                                        // Same empty test as datecreated: null or
                                        // VariantBlankDate.
                                        case "datemodified":
                                            if (DoCheckRule(HealthCheckerRuleTypes.Check_Missing_Required_Value))
                                            {
                                                if (DataReader.IsDBNull(fieldName.Key) || DataReader.GetDateTime(fieldName.Key) == VariantBlankDate)
                                                {
                                                    if (isDraft)
                                                        HealthCheckerFeedback.LogTableWarning("snoml",
                                                            DataReader, "Field 'snoml.datemodified' value is empty but should have a value", "id",
                                                            "Unique ID", bFirstRow);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("snoml",
                                                            DataReader, "Field 'snoml.datemodified' value is empty but should have a value", "id",
                                                            "Unique ID", bFirstRow);
                                                    // Marks that a problem has been logged in this pass.
                                                    bFirstRow = false;
                                                }
                                            }
                                            break;

                                        // A null state or a state of 0 counts as empty.
                                        case "state":
                                            if (DoCheckRule(HealthCheckerRuleTypes.Check_Missing_Required_Value))
                                            {
                                                // isDraft is false whenever state is null or 0, so
                                                // this test always takes the error branch below.
                                                if (DataReader.IsDBNull(fieldName.Key) || DataReader.GetInt16Safe(fieldName.Key) == 0)
                                                {
                                                    if (isDraft)
                                                        HealthCheckerFeedback.LogTableWarning("snoml",
                                                            DataReader, "Field 'snoml.state' value is empty but should have a value", "id",
                                                            "Unique ID", bFirstRow);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("snoml",
                                                            DataReader, "Field 'snoml.state' value is empty but should have a value", "id",
                                                            "Unique ID", bFirstRow);
                                                    // Marks that a problem has been logged in this pass.
                                                    bFirstRow = false;
                                                }
                                            }
                                            break;

                                        // Code check rather than an empty check; it runs only
                                        // under the invalid-code rule.
                                        case "sx_type":
                                            // Check if we should validate codes
                                            if (DoCheckRule(HealthCheckerRuleTypes.Check_Invalid_Code))
                                            {
                                                // A null sx_type is skipped and never reported.
                                                if (!DataReader.IsDBNull(fieldName.Key))
                                                {
                                                    // The value from GetStringSafe is compared exactly
                                                    // and with case, against the eight letters listed
                                                    // below.
                                                    string sx_typeValue = DataReader.GetStringSafe(fieldName.Key);
                                                    // An empty string is not in the accepted set, so a
                                                    // blank but non-null sx_type is reported. This
                                                    // differs from sx_done below, which accepts an empty
                                                    // string.
                                                    if (sx_typeValue != "I"
                                                        && sx_typeValue != "C"
                                                        && sx_typeValue != "A"
                                                        && sx_typeValue != "R"
                                                        && sx_typeValue != "D"
                                                        && sx_typeValue != "P"
                                                        && sx_typeValue != "F"
                                                        && sx_typeValue != "B")
                                                    {
                                                        // An unknown code is only a warning, and
                                                        // ToKeyDisplayText formats the value for the
                                                        // message.
                                                        HealthCheckerFeedback.LogTableWarning("snoml", 
                                                            DataReader, "Unrecognized code '" + sx_typeValue.ToKeyDisplayText() +
                                                            "' in field 'snoml." + fieldName.Value +
                                                            "'. Recognized codes are 'A, B, C, D, F, I, P, R'",
                                                            "id", "Unique ID", bFirstRow);
                                                        // Marks that a problem has been logged in this pass.
                                                        bFirstRow = false;
                                                    }
                                                }
                                            }
                                            break;

                                        // sx_value has a lower and an upper bound, and each is
                                        // under its own rule. Breaking either bound is only a
                                        // warning.
                                        case "sx_value":
                                            // Lower bound check, under the minimum-value rule.
                                            if (DoCheckRule(HealthCheckerRuleTypes.Check_If_Less_Than_Minimum_Value))
                                            {
                                                if (!DataReader.IsDBNull(fieldName.Key))
                                                {
                                                    // This value is used for the zero test and the
                                                    // message text; the comparison itself is done by
                                                    // FieldValueIsLess on the reader.
                                                    decimal value_sx_value = DataReader.GetDecimalSafe(fieldName.Key);
                                                    // The bound is -99999999999, so for example
                                                    // -100000000000 gives a warning and -99999999999
                                                    // does not.
                                                    decimal min_amt = new decimal(-99999999999);
                                                    // 0 is not to be treaded as an error as this value could/can be 0
                                                    if ((value_sx_value != decimal.Zero)
                                                            && DataReader.FieldValueIsLess(fieldName.Key, min_amt))
                                                    {
                                                        // Warning, not error, for this field.
                                                        HealthCheckerFeedback.LogTableWarning("snoml", 
                                                            DataReader, String.Format("Field 'snoml.sx_value' value '{0}' is less than the expected minimum value '-99999999999' for this field",
                                                            value_sx_value), "id", "Unique ID",
                                                            bFirstRow);
                                                        // Marks that a problem has been logged in this pass.
                                                        bFirstRow = false;
                                                    }
                                                }
                                            }

                                            // Upper bound check. The bounds do not overlap, so a
                                            // value can fail at most one side.
                                            if (DoCheckRule(HealthCheckerRuleTypes.Check_If_Greater_Than_Maximum_Value))
                                            {
                                                if (!DataReader.IsDBNull(fieldName.Key))
                                                {
                                                    decimal value_sx_value = DataReader.GetDecimalSafe(fieldName.Key);
                                                    // The bound is 999999999999, one digit wider than
                                                    // the negative bound, so 1000000000000 gives a
                                                    // warning and 999999999999 does not.
                                                    decimal max_amt = new decimal(999999999999);
                                                    // 0 is not to be treaded as an error as this value could/can be 0
                                                    if ((value_sx_value != decimal.Zero)
                                                            && DataReader.FieldValueIsGreater(fieldName.Key, max_amt))
                                                    {
                                                        // Warning, not error, for this field.
                                                        HealthCheckerFeedback.LogTableWarning("snoml", 
                                                            DataReader, String.Format("Field 'snoml.sx_value' value '{0}' is greater than the expected maximum value '999999999999' for this field",
                                                            value_sx_value), "id", "Unique ID",
                                                            bFirstRow);
                                                        // Marks that a problem has been logged in this pass.
                                                        bFirstRow = false;
                                                    }
                                                }
                                            }
                                            break;

                                        // sx_done code check, also under the invalid-code rule.
                                        case "sx_done":
                                            // Check if we should validate codes
                                            if (DoCheckRule(HealthCheckerRuleTypes.Check_Invalid_Code))
                                            {
                                                // A null sx_done is not reported.
                                                if (!DataReader.IsDBNull(fieldName.Key))
                                                {
                                                    // Compared exactly and with case against the
                                                    // accepted set.
                                                    string sx_doneValue = DataReader.GetStringSafe(fieldName.Key);
                                                    // Accepted values are empty, N, Y and A. For
                                                    // example, "n" in lower case or "X" gives a warning.
                                                    if ((sx_doneValue != string.Empty) 
                                                        && (sx_doneValue != "N")
                                                        && (sx_doneValue != "Y")
                                                        && (sx_doneValue != "A"))
                                                    {
                                                        // An unknown sx_done code is only a warning.
                                                        HealthCheckerFeedback.LogTableWarning("snoml", 
                                                            DataReader, "Unrecognized code '" + sx_doneValue.ToKeyDisplayText() +
                                                            "' in field 'snoml." + fieldName.Value +
                                                            "'. Recognized codes are '[Empty], A, N, Y'", "id", "Unique ID",
                                                            bFirstRow);
                                                        // Marks that a problem has been logged in this pass.
                                                        bFirstRow = false;
                                                    }
                                                }
                                            }
                                            break;

                                        // Same bounds as sx_value (-99999999999 to 999999999999),
                                        // but a breach here is logged as an error, not a warning.
                                        case "sx_fvalue":
                                            // Lower bound check for sx_fvalue.
                                            if (DoCheckRule(HealthCheckerRuleTypes.Check_If_Less_Than_Minimum_Value))
                                            {
                                                if (!DataReader.IsDBNull(fieldName.Key))
                                                {
                                                    // Used for the zero test and the message; the bound
                                                    // test is FieldValueIsLess.
                                                    decimal value_sx_fvalue = DataReader.GetDecimalSafe(fieldName.Key);
                                                    // Lower bound for sx_fvalue, the same as sx_value.
                                                    decimal min_amt = new decimal(-99999999999);
                                                    // 0 is not to be treaded as an error as this value could/can be 0
                                                    if ((value_sx_fvalue != decimal.Zero)
                                                            && DataReader.FieldValueIsLess(fieldName.Key, min_amt))
                                                    {
                                                        // Error severity for this field.
                                                        HealthCheckerFeedback.LogTableError("snoml", 
                                                            DataReader, String.Format("Field 'snoml.sx_fvalue' value '{0}' is less than the allowed minimum value '-99999999999' that should be stored in the database field",
                                                            value_sx_fvalue), "id", "Unique ID",
                                                            bFirstRow);
                                                        // Marks that a problem has been logged in this pass.
                                                        bFirstRow = false;
                                                    }
                                                }
                                            }

                                            // Upper bound check for sx_fvalue.
                                            if (DoCheckRule(HealthCheckerRuleTypes.Check_If_Greater_Than_Maximum_Value))
                                            {
                                                if (!DataReader.IsDBNull(fieldName.Key))
                                                {
                                                    // Used for the zero test and the message; the bound
                                                    // test is FieldValueIsGreater.
                                                    decimal value_sx_fvalue = DataReader.GetDecimalSafe(fieldName.Key);
                                                    // Upper bound for sx_fvalue, the same as sx_value.
                                                    decimal max_amt = new decimal(999999999999);
                                                    // 0 is not to be treaded as an error as this value could/can be 0
                                                    if ((value_sx_fvalue != decimal.Zero)
                                                            && DataReader.FieldValueIsGreater(fieldName.Key, max_amt))
                                                    {
                                                        // Error severity for this field.
                                                        HealthCheckerFeedback.LogTableError("snoml", 
                                                            DataReader, String.Format("Field 'snoml.sx_fvalue' value '{0}' is greater than the allowed maximum value '999999999999' that should be stored in the database field", 
                                                            value_sx_fvalue), "id",
                                                            "Unique ID", bFirstRow);
                                                        // Marks that a problem has been logged in this pass.
                                                        bFirstRow = false;
                                                    }
                                                }
                                            }
                                            break;

                                        // sx_fcrate uses narrower bounds than the value fields,
                                        // -9999999999 to 99999999999, and a breach is only a
                                        // warning.
                                        case "sx_fcrate":
                                            // Lower bound check for sx_fcrate.
                                            if (DoCheckRule(HealthCheckerRuleTypes.Check_If_Less_Than_Minimum_Value))
                                            {
                                                if (!DataReader.IsDBNull(fieldName.Key))
                                                {
                                                    // Used for the zero test and the message text.
                                                    decimal value_sx_fcrate = DataReader.GetDecimalSafe(fieldName.Key);
                                                    // For example, -10000000000 is below this bound and
                                                    // gives a warning.
                                                    decimal min_amt = new decimal(-9999999999);
                                                    // 0 is not to be treaded as an error as this value could/can be 0
                                                    if ((value_sx_fcrate != decimal.Zero)
                                                            && DataReader.FieldValueIsLess(fieldName.Key, min_amt))
                                                    {
                                                        // Warning severity for sx_fcrate.
                                                        HealthCheckerFeedback.LogTableWarning("snoml",
                                                            DataReader, String.Format("Field 'snoml.sx_fcrate' value '{0}' is less than the expected minimum value '-9999999999' for this field",
                                                            value_sx_fcrate), "id", "Unique ID",
                                                            bFirstRow);
                                                        // Marks that a problem has been logged in this pass.
                                                        bFirstRow = false;
                                                    }
                                                }
                                            }

                                            // Upper bound check for sx_fcrate.
                                            if (DoCheckRule(HealthCheckerRuleTypes.Check_If_Greater_Than_Maximum_Value))
                                            {
                                                if (!DataReader.IsDBNull(fieldName.Key))
                                                {
                                                    // Used for the zero test and the message text.
                                                    decimal value_sx_fcrate = DataReader.GetDecimalSafe(fieldName.Key);
                                                    // For example, 100000000000 is above this bound and
                                                    // gives a warning.
                                                    decimal max_amt = new decimal(99999999999);
                                                    // 0 is not to be treaded as an error as this value could/can be 0
                                                    if ((value_sx_fcrate != decimal.Zero)
                                                            && DataReader.FieldValueIsGreater(fieldName.Key, max_amt))
                                                    {
                                                        // Warning severity for sx_fcrate.
                                                        HealthCheckerFeedback.LogTableWarning("snoml", 
                                                            DataReader, String.Format("Field 'snoml.sx_fcrate' value '{0}' is greater than the expected maximum value '99999999999' for this field", 
                                                            value_sx_fcrate), "id",
                                                            "Unique ID", bFirstRow);
                                                        // Marks that a problem has been logged in this pass.
                                                        bFirstRow = false;
                                                    }
                                                }
                                            }
                                            break;

                                        // sx_fcdec must lie from 0 to 9, and a breach is an error.
                                        case "sx_fcdec":
                                            // Lower bound check for sx_fcdec.
                                            if (DoCheckRule(HealthCheckerRuleTypes.Check_If_Less_Than_Minimum_Value))
                                            {
                                                if (!DataReader.IsDBNull(fieldName.Key))
                                                {
                                                    // Used for the zero test and the message text.
                                                    decimal value_sx_fcdec = DataReader.GetDecimalSafe(fieldName.Key);
                                                    // Zero is both the bound and the skipped value, so
                                                    // only negative values reach FieldValueIsLess. For
                                                    // example, -1 is non-zero and below 0, so it is
                                                    // reported.
                                                    decimal min_amt = 0;
                                                    // 0 is not to be treaded as an error as this value could/can be 0
                                                    if ((value_sx_fcdec != decimal.Zero)
                                                            && DataReader.FieldValueIsLess(fieldName.Key, min_amt))
                                                    {
                                                        // Error severity for sx_fcdec.
                                                        HealthCheckerFeedback.LogTableError("snoml", 
                                                            DataReader, String.Format("Field 'snoml.sx_fcdec' value '{0}' is less than the allowed minimum value '0' that should be stored in the database field",
                                                            value_sx_fcdec), "id", "Unique ID",
                                                            bFirstRow);
                                                        // Marks that a problem has been logged in this pass.
                                                        bFirstRow = false;
                                                    }
                                                }
                                            }

                                            // Upper bound check for sx_fcdec.
                                            if (DoCheckRule(HealthCheckerRuleTypes.Check_If_Greater_Than_Maximum_Value))
                                            {
                                                if (!DataReader.IsDBNull(fieldName.Key))
                                                {
                                                    // Used for the zero test and the message text.
                                                    decimal value_sx_fcdec = DataReader.GetDecimalSafe(fieldName.Key);
                                                    // For example, 10 is above 9 and is reported, while
                                                    // 9 passes.
                                                    decimal max_amt = new decimal(9);
                                                    // 0 is not to be treaded as an error as this value could/can be 0
                                                    if ((value_sx_fcdec != decimal.Zero)
                                                            && DataReader.FieldValueIsGreater(fieldName.Key, max_amt))
                                                    {
                                                        // Error severity for sx_fcdec.
                                                        HealthCheckerFeedback.LogTableError("snoml", 
                                                            DataReader, String.Format("Field 'snoml.sx_fcdec' value '{0}' is greater than the allowed maximum value '9' that should be stored in the database field",
                                                            value_sx_fcdec), "id",
                                                            "Unique ID", bFirstRow);
                                                        // Marks that a problem has been logged in this pass.
                                                        bFirstRow = false;
                                                    }
                                                }
                                            }
                                            break;

                                        // sx_jrnl must lie from -9999999 to 99999999, and a breach
                                        // is an error.
                                        case "sx_jrnl":
                                            // Lower bound check for sx_jrnl.
                                            if (DoCheckRule(HealthCheckerRuleTypes.Check_If_Less_Than_Minimum_Value))
                                            {
                                                if (!DataReader.IsDBNull(fieldName.Key))
                                                {
                                                    // Used for the zero test and the message text.
                                                    decimal value_sx_jrnl = DataReader.GetDecimalSafe(fieldName.Key);
                                                    // For example, -10000000 is below this bound and is
                                                    // reported.
                                                    decimal min_amt = new decimal(-9999999);
                                                    // 0 is not to be treaded as an error as this value could/can be 0
                                                    if ((value_sx_jrnl != decimal.Zero)
                                                            && DataReader.FieldValueIsLess(fieldName.Key, min_amt))
                                                    {
                                                        // Error severity for sx_jrnl.
                                                        HealthCheckerFeedback.LogTableError("snoml", 
                                                            DataReader, String.Format("Field 'snoml.sx_jrnl' value '{0}' is less than the allowed minimum value '-9999999' that should be stored in the database field",
                                                            value_sx_jrnl), "id", "Unique ID",
                                                            bFirstRow);
                                                        // Marks that a problem has been logged in this pass.
                                                        bFirstRow = false;
                                                    }
                                                }
                                            }

                                            // Upper bound check for sx_jrnl.
                                            if (DoCheckRule(HealthCheckerRuleTypes.Check_If_Greater_Than_Maximum_Value))
                                            {
                                                if (!DataReader.IsDBNull(fieldName.Key))
                                                {
                                                    // Used for the zero test and the message text.
                                                    decimal value_sx_jrnl = DataReader.GetDecimalSafe(fieldName.Key);
                                                    // For example, 100000000 is above this bound and is
                                                    // reported, while 99999999 passes.
                                                    decimal max_amt = new decimal(99999999);
                                                    // 0 is not to be treaded as an error as this value could/can be 0
                                                    if ((value_sx_jrnl != decimal.Zero)
                                                            && DataReader.FieldValueIsGreater(fieldName.Key, max_amt))
                                                    {
                                                        // Error severity for sx_jrnl.
                                                        HealthCheckerFeedback.LogTableError("snoml", 
                                                            DataReader, String.Format("Field 'snoml.sx_jrnl' value '{0}' is greater than the allowed maximum value '99999999' that should be stored in the database field",
                                                            value_sx_jrnl), "id", "Unique ID",
                                                            bFirstRow);
                                                        // Marks that a problem has been logged in this pass.
                                                        bFirstRow = false;
                                                    }
                                                }
                                            }
                                            break;

                                        // Every name added to MISSING_VALUE_FIELD_LIST has a case
                                        // above, so this branch matters only if a field is added
                                        // to that list without a matching case.
                                        default:
                                            break;
                                    }
                                }
                            }
                        }

                        // Close data reader
                        DataReader.Close();
                        // The reader is closed after the loop ends, whether it ended at the last
                        // record or on cancellation.
                        DataReader = null;
                    }

                    // Log process end time
                    HealthCheckerFeedback.LogEndTime("DHC.Table.snoml,Summary,Invalid values");
                }

                // Validate duplicates
                if (DoCheckRule(HealthCheckerRuleTypes.Check_For_Duplicates))
                {
                    // Log process start time
                    HealthCheckerFeedback.LogStartTime("DHC.Table.snoml,Summary,Duplicates");

                    // A cancelled run or a pre-migration health check skips the duplicate query,
                    // but the duplicate start and end times are still logged.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck)
                    {
                        // The duplicate check needs the id column; without it, only the timing
                        // entries are written.
                        if (All_Fields.Contains("id"))
                        {
                            // Log phase message
                            HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

                            // Get data reader
                            var DataReader = Database.GetDataReader("SELECT id, count(*) FROM snoml GROUP BY id HAVING count(*) > 1",
                                "snoml", "");

                            // If no reader is returned, no duplicates are reported and the end
                            // time is still logged.
                            if (DataReader != null)
                            {
                                // Used only to decide the last argument of LogTableError: it is
                                // true for the first duplicate group and again after every 100000
                                // groups.
                                int iBatchRow = 0;

                                // This loop does not test for cancellation, so once started it
                                // reports every duplicate group.
                                while (DataReader.Read())
                                {
                                    // Each returned row is one id value that occurs more than
                                    // once; GetExpression formats that id for the message. For
                                    // example, group 1 passes true, groups 2 to 100000 pass false,
                                    // and group 100001 passes true again.
                                    HealthCheckerFeedback.LogTableError("snoml",
                                        DataReader, "Duplicate values '" + DataReader.GetExpression("id") +
                                        "' found in 'id'. This should be unique.",
                                        "id", "Unique ID", iBatchRow == 0);

                                    // Advances once per duplicate group reported.
                                    iBatchRow++;

                                    // Resetting to zero makes the next group pass true again.
                                    if (iBatchRow == 100000)
                                        iBatchRow = 0;
                                }

                                // Close data reader
                                DataReader.Close();
                                // Clears the reference once the reader is closed.
                                DataReader = null;
                            }
                        }
                    }

                    // Log process end time
                    HealthCheckerFeedback.LogEndTime("DHC.Table.snoml,Summary,Duplicates");
                }
            }

            // Log phase end
            HealthCheckerFeedback.LogPhaseEnd();
        }
    }
}
