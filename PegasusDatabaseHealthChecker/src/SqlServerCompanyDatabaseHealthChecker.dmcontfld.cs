using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;

using System;
using System.Collections.Generic;
using System.Linq;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    internal partial class SqlServerCompanyDatabaseHealthChecker : CoreHealthChecker
    {

        #region Performed Health Checks

        #region Table dmcontfld

        /// <summary>
        /// Validate table dmcontfld
        /// </summary>
        private void ValidateTable_dmcontfld()
        {
            #region Setup Progress Data

            // Opens the phase before the table-existence test, so a missing table still produces a
            // matching start and end pair in the feedback log, with the end logged below.
            HealthCheckerFeedback.LogPhaseStart("Table dmcontfld", "dmcontfld", "User Defined Fields");

            #endregion

            // Everything below depends on the table being present. When it is absent, the method
            // only logs the phase start and end.
            if (Database.DoesTableExist("dmcontfld"))
            {
                #region Initialise Local Variables

                // Column positions later come from this array through GetArrayIndex and are then
                // used as ordinals on a reader built from SELECT *. That only holds while this
                // list is in the same order as the columns the query returns.
                string[] allFields = Database.GetAllFieldNames("dmcontfld", "");

                // Passed to each table error or warning call and cleared after the first one in
                // the read loop. The later calls can then tell they are not the first message for
                // this table.
                bool first;
                // Columns that are read as text first, before any range checks, so a value the
                // provider cannot turn into a Decimal is reported as unreadable. They are only
                // added when the InvalidValue rule is on and the column exists, so a missing
                // column or a disabled rule just leaves the list shorter.
                List<string> checklValuesDecimal = new List<string>();

                // The id column goes through the same read test as the length and decimal columns,
                // so an unreadable id is reported here. It is also skipped later in the blank-id
                // test.
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidValue) && allFields.Contains("id"))
                    checklValuesDecimal.Add("id");
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidValue) && allFields.Contains("f1len"))
                    checklValuesDecimal.Add("f1len");
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidValue) && allFields.Contains("f1dec"))
                    checklValuesDecimal.Add("f1dec");
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidValue) && allFields.Contains("f2len"))
                    checklValuesDecimal.Add("f2len");
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidValue) && allFields.Contains("f2dec"))
                    checklValuesDecimal.Add("f2dec");
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidValue) && allFields.Contains("f3len"))
                    checklValuesDecimal.Add("f3len");
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidValue) && allFields.Contains("f3dec"))
                    checklValuesDecimal.Add("f3dec");
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidValue) && allFields.Contains("f4len"))
                    checklValuesDecimal.Add("f4len");
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidValue) && allFields.Contains("f4dec"))
                    checklValuesDecimal.Add("f4dec");
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidValue) && allFields.Contains("f5len"))
                    checklValuesDecimal.Add("f5len");
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidValue) && allFields.Contains("f5dec"))
                    checklValuesDecimal.Add("f5dec");
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidValue) && allFields.Contains("f6len"))
                    checklValuesDecimal.Add("f6len");
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidValue) && allFields.Contains("f6dec"))
                    checklValuesDecimal.Add("f6dec");
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidValue) && allFields.Contains("f7len"))
                    checklValuesDecimal.Add("f7len");
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidValue) && allFields.Contains("f7dec"))
                    checklValuesDecimal.Add("f7dec");
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidValue) && allFields.Contains("f8len"))
                    checklValuesDecimal.Add("f8len");
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidValue) && allFields.Contains("f8dec"))
                    checklValuesDecimal.Add("f8dec");

                // Date columns that are checked for very old values. The key is the column ordinal
                // and the value is the column name used in the message.
                List<KeyValuePair<int, string>> checkLessThanEqualToday = new List<KeyValuePair<int, string>>();
                // Only added when the SuspectDateMinimum rule is on. That rule governs both the
                // warning and the pre-1753 error below.
                if (DoCheckRule(HealthCheckerRuleTypes.SuspectDateMinimum) && allFields.Contains("datecreated"))
                    checkLessThanEqualToday.Add(new KeyValuePair<int, string>
                        (allFields.GetArrayIndex("datecreated"), "datecreated"));
                if (DoCheckRule(HealthCheckerRuleTypes.SuspectDateMinimum) && allFields.Contains("datemodified"))
                    checkLessThanEqualToday.Add(new KeyValuePair<int, string>
                        (allFields.GetArrayIndex("datemodified"), "datemodified"));

                // Every known column present in the table is listed here whatever the rules are.
                // Each case in the switch below checks its own rule, so a disabled rule skips its
                // test but the column is still visited.
                List<KeyValuePair<int, string>> validateValues = new List<KeyValuePair<int, string>>();
                // GetArrayIndex is only called after Contains has confirmed the name is in the
                // array, so each ordinal refers to a column that exists.
                if (allFields.Contains("id"))
                    validateValues.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("id"), "id"));
                if (allFields.Contains("datecreated"))
                    validateValues.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("datecreated"), "datecreated"));
                if (allFields.Contains("datemodified"))
                    validateValues.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("datemodified"), "datemodified"));
                if (allFields.Contains("state"))
                    validateValues.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("state"), "state"));
                if (allFields.Contains("f1len"))
                    validateValues.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("f1len"), "f1len"));
                if (allFields.Contains("f1dec"))
                    validateValues.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("f1dec"), "f1dec"));
                if (allFields.Contains("f2len"))
                    validateValues.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("f2len"), "f2len"));
                if (allFields.Contains("f2dec"))
                    validateValues.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("f2dec"), "f2dec"));
                if (allFields.Contains("f3len"))
                    validateValues.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("f3len"), "f3len"));
                if (allFields.Contains("f3dec"))
                    validateValues.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("f3dec"), "f3dec"));
                if (allFields.Contains("f4len"))
                    validateValues.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("f4len"), "f4len"));
                if (allFields.Contains("f4dec"))
                    validateValues.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("f4dec"), "f4dec"));
                if (allFields.Contains("f5len"))
                    validateValues.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("f5len"), "f5len"));
                if (allFields.Contains("f5dec"))
                    validateValues.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("f5dec"), "f5dec"));
                if (allFields.Contains("f6len"))
                    validateValues.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("f6len"), "f6len"));
                if (allFields.Contains("f6dec"))
                    validateValues.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("f6dec"), "f6dec"));
                if (allFields.Contains("f7len"))
                    validateValues.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("f7len"), "f7len"));
                if (allFields.Contains("f7dec"))
                    validateValues.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("f7dec"), "f7dec"));
                if (allFields.Contains("f8len"))
                    validateValues.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("f8len"), "f8len"));
                if (allFields.Contains("f8dec"))
                    validateValues.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("f8dec"), "f8dec"));
                if (allFields.Contains("recordtype"))
                    validateValues.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("recordtype"), "recordtype"));

                #endregion

                // The table is only read when at least one list has a column in it. A table with
                // none of these columns skips the row scan and its timing entry, but still runs
                // the duplicate check.
                if ((checklValuesDecimal.Count > 0) ||
                    (checkLessThanEqualToday.Count > 0) ||
                    (validateValues.Count > 0))
                {
                    #region Log Phase Start

                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");

                    #endregion

                    #region Log Performance Start

                    // This key must match the one passed to LogEndTime below so the two timings
                    // pair up.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.dmcontfld,Summary,Invalid values");

                    #endregion

                    // The whole table is read in one forward-only pass. Each row is checked in
                    // memory against all three lists before the reader moves on.
                    using (System.Data.SqlClient.SqlDataReader Reader =
                        Database.GetDataReader("SELECT * FROM [dmcontfld]", "dmcontfld", ""))
                    {
                        // A null reader skips the row loop, but the end timing below is still
                        // logged so the start entry is not left unmatched.
                        if (Reader != null)
                        {
                            #region Declare variables

                            // Counts field reads across all rows, not rows. It adds one per column
                            // in the decimal list for each row. For example, with 17 columns in
                            // that list a batch message appears about every 5,883 rows (100000 /
                            // 17, rounded).
                            int loop = 0;
                            first = true;

                            int batch = 0;
                            string checkValue = string.Empty;

                            #endregion

                            // Cancellation is checked before each row is read. A cancel stops the
                            // scan after the row in progress, and the end timing is still logged.
                            while (!HealthCheckerFeedback.Result.ProcessCancelled && Reader.Read())
                            {
                                #region Declare variables

                                // Holds the names of columns whose read failed with
                                // InvalidOperationException on this row. The validation switch
                                // skips those columns, so a value that cannot be read is not read
                                // a second time. It is built again for every row.
                                List<string> success = new List<string>();

                                #endregion

                                #region ClarionWIN columns

                                // ToString forces the provider to convert the stored value. A
                                // decimal that is too large for System.Decimal throws here instead
                                // of later in GetDecimalSafe.
                                foreach (string field in checklValuesDecimal)
                                {
                                    try
                                    {
                                        // The text is not used afterwards; the read exists only to
                                        // surface conversion errors.
                                        checkValue = Reader[field].ToString();
                                    }
                                    catch (InvalidOperationException databaseError)
                                    {
                                        // The message prefix is matched against the provider's own
                                        // wording to give a clearer explanation for an oversized
                                        // decimal. Any other InvalidOperationException reports the
                                        // provider message as it stands.
                                        if (databaseError.Message.StartsWith("The provider could not determine the Decimal value"))
                                            HealthCheckerFeedback.LogTableError("dmcontfld", Reader, "Cannot read value from 'dmcontfld." + field + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", first);
                                        else
                                            HealthCheckerFeedback.LogTableError("dmcontfld", Reader, "Cannot read value from 'dmcontfld." + field + "'. Reason: " + databaseError.Message + ".", "id", "Id", first);
                                        // Only this exception type records the column in the skip
                                        // list. Any other exception is logged below without adding
                                        // the column, so that column still goes through the
                                        // validation switch for this row.
                                        success.Add(field);
                                        first = false;
                                    }
                                    catch (Exception ex)
                                    {
                                        HealthCheckerFeedback.LogTableError("dmcontfld", Reader, "Cannot read value from 'dmcontfld." + field + "'. Reason: " + ex.Message + ".", "id", "Id", first);
                                        first = false;
                                    }

                                    loop++;
                                    // Every 100000 field reads adds a batch progress message and
                                    // resets the counter, so the batch number keeps rising across
                                    // the whole scan.
                                    if (loop == 100000)
                                    {
                                        batch++;
                                        #region Log Phase Progress
                                        HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", batch));
                                        #endregion                                    
                                        loop = 0;
                                    }
                                }

                                foreach (var datalValue in checkLessThanEqualToday)
                                {
                                    // Only dates before 1899 go on to the checks below. For
                                    // example, a year of 1899 or later is never reported here, and
                                    // a null column is skipped before GetDateTime is called.
                                    if (!Reader.IsDBNull(datalValue.Key) && Reader.GetDateTime(datalValue.Key).Year < 1899)
                                    {
                                        // The value is read again here, after the year test has
                                        // passed, to build the message.
                                        DateTime checkDate = Reader.GetDateTime(datalValue.Key);

                                        // The years from 1753 to 1898 only get a warning. A year
                                        // before 1753 is an error. For example, 1752 gives an
                                        // error, 1800 gives a warning, and 1950 gives nothing.
                                        if (checkDate.Year < 1753)
                                            HealthCheckerFeedback.LogTableError("dmcontfld", Reader, "Invalid date '" + checkDate.ToString("dd/MM/yyyy") + "' in field '" + datalValue.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                        else
                                            HealthCheckerFeedback.LogTableWarning("dmcontfld", Reader, "Suspect date '" + checkDate.ToString("dd/MM/yyyy") + "' in field '" + datalValue.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                    }
                                }

                                #endregion

                                #region State columns

                                // A row whose state reads as the text "2" turns the blank-value
                                // errors below into warnings. When there is no state column, every
                                // blank value is logged as an error.
                                bool stateCheck = (allFields.Contains("state") && Reader["state"].ToString() == "2");

                                #endregion

                                #region Validate values

                                foreach (KeyValuePair<int, string> fieldPair in validateValues)
                                {
                                    // Skips columns whose read already failed on this row, so one
                                    // bad value produces one message, not a second exception.
                                    if (!success.Contains(fieldPair.Value))
                                    {
                                        switch (fieldPair.Value)
                                        {
                                            // Each case tests only its own column. Column names
                                            // not listed in the switch are visited but do nothing.
                                            case "id":
                                                if (DoCheckRule(HealthCheckerRuleTypes.RecordDataBlank))
                                                {
                                                    // || binds less tightly than &&, so a null id is
                                                    // always reported. A zero id is only reported
                                                    // outside a pre-migration check, so during
                                                    // pre-migration a zero id passes and only null is
                                                    // flagged.
                                                    if (Reader.IsDBNull(fieldPair.Key) || Reader.GetInt32Safe(fieldPair.Key) == 0 && !IsPreMigrationHealthCheck)
                                                    {
                                                        if (stateCheck)
                                                            HealthCheckerFeedback.LogTableWarning("dmcontfld", Reader, "Field 'dmcontfld.id' value is empty but should have a value", "id", "Id", first);
                                                        else
                                                            HealthCheckerFeedback.LogTableError("dmcontfld", Reader, "Field 'dmcontfld.id' value is empty but should have a value", "id", "Id", first);

                                                        first = false;
                                                    }
                                                }
                                                break;
                                            case "datecreated":
                                                if (DoCheckRule(HealthCheckerRuleTypes.RecordDataBlank))
                                                {
                                                    // A date equal to VariantBlankDate counts as blank,
                                                    // the same as a database null.
                                                    if (Reader.IsDBNull(fieldPair.Key) || Reader.GetDateTime(fieldPair.Key) == VariantBlankDate)
                                                    {
                                                        if (stateCheck)
                                                            HealthCheckerFeedback.LogTableWarning("dmcontfld", Reader, "Field 'dmcontfld.datecreated' value is empty but should have a value", "id", "Id", first);
                                                        else
                                                            HealthCheckerFeedback.LogTableError("dmcontfld", Reader, "Field 'dmcontfld.datecreated' value is empty but should have a value", "id", "Id", first);

                                                        first = false;
                                                    }
                                                }
                                                break;
                                            case "datemodified":
                                                if (DoCheckRule(HealthCheckerRuleTypes.RecordDataBlank))
                                                {
                                                    if (Reader.IsDBNull(fieldPair.Key) || Reader.GetDateTime(fieldPair.Key) == VariantBlankDate)
                                                    {
                                                        if (stateCheck)
                                                            HealthCheckerFeedback.LogTableWarning("dmcontfld", Reader, "Field 'dmcontfld.datemodified' value is empty but should have a value", "id", "Id", first);
                                                        else
                                                            HealthCheckerFeedback.LogTableError("dmcontfld", Reader, "Field 'dmcontfld.datemodified' value is empty but should have a value", "id", "Id", first);

                                                        first = false;
                                                    }
                                                }
                                                break;
                                            case "state":
                                                if (DoCheckRule(HealthCheckerRuleTypes.RecordDataBlank))
                                                {
                                                    // A state of zero counts as blank, the same as null.
                                                    // When state itself is blank, stateCheck is false
                                                    // because that needs the text "2", so this case
                                                    // always logs an error and never a warning.
                                                    if (Reader.IsDBNull(fieldPair.Key) || Reader.GetInt16Safe(fieldPair.Key) == 0)
                                                    {
                                                        if (stateCheck)
                                                            HealthCheckerFeedback.LogTableWarning("dmcontfld", Reader, "Field 'dmcontfld.state' value is empty but should have a value", "id", "Id", first);
                                                        else
                                                            HealthCheckerFeedback.LogTableError("dmcontfld", Reader, "Field 'dmcontfld.state' value is empty but should have a value", "id", "Id", first);

                                                        first = false;
                                                    }
                                                }
                                                break;
                                            // The len columns must fall within -99 to 999 and the
                                            // dec columns within 0 to 9. The same pattern is
                                            // repeated for f1 to f8.
                                            case "f1len":
                                                if (DoCheckRule(HealthCheckerRuleTypes.LessThanMinimumValue))
                                                {
                                                    // Null values are left out of the range tests. A
                                                    // blank length is not handled here.
                                                    if (!Reader.IsDBNull(fieldPair.Key))
                                                    {
                                                        // Only used for the zero test and the message. The
                                                        // comparison itself is made by FieldValueIsLess on
                                                        // the raw column.
                                                        decimal decimalValue = Reader.GetDecimalSafe(fieldPair.Key);
                                                        decimal decimalCheckValue = -99;
                                                        // Zero is never reported as out of range, even for
                                                        // limits that zero lies outside of. For example,
                                                        // -100 is reported against the minimum of -99, while
                                                        // -99 and 0 are not.
                                                        if (decimalValue != 0 && Reader.FieldValueIsLess(fieldPair.Key, decimalCheckValue))
                                                        {
                                                            HealthCheckerFeedback.LogTableError("dmcontfld", Reader, string.Format("Field 'dmcontfld.f1len' value '{0}' is less than the allowed minimum value '-99' that should be stored in the database field", decimalValue), "id", "Id", first);
                                                            first = false;
                                                        }
                                                    }
                                                }
                                                // Runs separately from the minimum test, so both
                                                // rules can report on the same value when both are
                                                // enabled.
                                                if (DoCheckRule(HealthCheckerRuleTypes.GreaterThanMaximumValue))
                                                {
                                                    if (!Reader.IsDBNull(fieldPair.Key))
                                                    {
                                                        decimal decimalValue = Reader.GetDecimalSafe(fieldPair.Key);
                                                        decimal decimalCheckValue = 999;
                                                        // For example, 1000 is reported against the maximum
                                                        // of 999 and 999 is not.
                                                        if (decimalValue != 0 && Reader.FieldValueIsGreater(fieldPair.Key, decimalCheckValue))
                                                        {
                                                            HealthCheckerFeedback.LogTableError("dmcontfld", Reader, string.Format("Field 'dmcontfld.f1len' value '{0}' is greater than the allowed maximum value '999' that should be stored in the database field", decimalValue), "id", "Id", first);
                                                            first = false;
                                                        }
                                                    }
                                                }
                                                break;
                                            // A dec column must be between 0 and 9 inclusive.
                                            case "f1dec":
                                                if (DoCheckRule(HealthCheckerRuleTypes.LessThanMinimumValue))
                                                {
                                                    if (!Reader.IsDBNull(fieldPair.Key))
                                                    {
                                                        decimal decimalValue = Reader.GetDecimalSafe(fieldPair.Key);
                                                        decimal decimalCheckValue = 0;
                                                        // A zero value is excluded by the first test, so
                                                        // with a minimum of 0 only negative values reach the
                                                        // comparison. For example, -1 is reported.
                                                        if (decimalValue != 0 && Reader.FieldValueIsLess(fieldPair.Key, decimalCheckValue))
                                                        {
                                                            HealthCheckerFeedback.LogTableError("dmcontfld", Reader, string.Format("Field 'dmcontfld.f1dec' value '{0}' is less than the allowed minimum value '0' that should be stored in the database field", decimalValue), "id", "Id", first);
                                                            first = false;
                                                        }
                                                    }
                                                }
                                                if (DoCheckRule(HealthCheckerRuleTypes.GreaterThanMaximumValue))
                                                {
                                                    if (!Reader.IsDBNull(fieldPair.Key))
                                                    {
                                                        decimal decimalValue = Reader.GetDecimalSafe(fieldPair.Key);
                                                        decimal decimalCheckValue = 9;
                                                        // For example, 10 is reported and 9 is not.
                                                        if (decimalValue != 0 && Reader.FieldValueIsGreater(fieldPair.Key, decimalCheckValue))
                                                        {
                                                            HealthCheckerFeedback.LogTableError("dmcontfld", Reader, string.Format("Field 'dmcontfld.f1dec' value '{0}' is greater than the allowed maximum value '9' that should be stored in the database field", decimalValue), "id", "Id", first);
                                                            first = false;
                                                        }
                                                    }
                                                }
                                                break;
                                            case "f2len":
                                                if (DoCheckRule(HealthCheckerRuleTypes.LessThanMinimumValue))
                                                {
                                                    if (!Reader.IsDBNull(fieldPair.Key))
                                                    {
                                                        decimal decimalValue = Reader.GetDecimalSafe(fieldPair.Key);
                                                        decimal decimalCheckValue = -99;
                                                        if (decimalValue != 0 && Reader.FieldValueIsLess(fieldPair.Key, decimalCheckValue))
                                                        {
                                                            HealthCheckerFeedback.LogTableError("dmcontfld", Reader, string.Format("Field 'dmcontfld.f2len' value '{0}' is less than the allowed minimum value '-99' that should be stored in the database field", decimalValue), "id", "Id", first);
                                                            first = false;
                                                        }
                                                    }
                                                }
                                                if (DoCheckRule(HealthCheckerRuleTypes.GreaterThanMaximumValue))
                                                {
                                                    if (!Reader.IsDBNull(fieldPair.Key))
                                                    {
                                                        decimal decimalValue = Reader.GetDecimalSafe(fieldPair.Key);
                                                        decimal decimalCheckValue = 999;
                                                        if (decimalValue != 0 && Reader.FieldValueIsGreater(fieldPair.Key, decimalCheckValue))
                                                        {
                                                            HealthCheckerFeedback.LogTableError("dmcontfld", Reader, string.Format("Field 'dmcontfld.f2len' value '{0}' is greater than the allowed maximum value '999' that should be stored in the database field", decimalValue), "id", "Id", first);
                                                            first = false;
                                                        }
                                                    }
                                                }
                                                break;
                                            case "f2dec":
                                                if (DoCheckRule(HealthCheckerRuleTypes.LessThanMinimumValue))
                                                {
                                                    if (!Reader.IsDBNull(fieldPair.Key))
                                                    {
                                                        decimal decimalValue = Reader.GetDecimalSafe(fieldPair.Key);
                                                        decimal decimalCheckValue = 0;
                                                        if (decimalValue != 0 && Reader.FieldValueIsLess(fieldPair.Key, decimalCheckValue))
                                                        {
                                                            HealthCheckerFeedback.LogTableError("dmcontfld", Reader, string.Format("Field 'dmcontfld.f2dec' value '{0}' is less than the allowed minimum value '0' that should be stored in the database field", decimalValue), "id", "Id", first);
                                                            first = false;
                                                        }
                                                    }
                                                }
                                                if (DoCheckRule(HealthCheckerRuleTypes.GreaterThanMaximumValue))
                                                {
                                                    if (!Reader.IsDBNull(fieldPair.Key))
                                                    {
                                                        decimal decimalValue = Reader.GetDecimalSafe(fieldPair.Key);
                                                        decimal decimalCheckValue = 9;
                                                        if (decimalValue != 0 && Reader.FieldValueIsGreater(fieldPair.Key, decimalCheckValue))
                                                        {
                                                            HealthCheckerFeedback.LogTableError("dmcontfld", Reader, string.Format("Field 'dmcontfld.f2dec' value '{0}' is greater than the allowed maximum value '9' that should be stored in the database field", decimalValue), "id", "Id", first);
                                                            first = false;
                                                        }
                                                    }
                                                }
                                                break;
                                            case "f3len":
                                                if (DoCheckRule(HealthCheckerRuleTypes.LessThanMinimumValue))
                                                {
                                                    if (!Reader.IsDBNull(fieldPair.Key))
                                                    {
                                                        decimal decimalValue = Reader.GetDecimalSafe(fieldPair.Key);
                                                        decimal decimalCheckValue = -99;
                                                        if (decimalValue != 0 && Reader.FieldValueIsLess(fieldPair.Key, decimalCheckValue))
                                                        {
                                                            HealthCheckerFeedback.LogTableError("dmcontfld", Reader, string.Format("Field 'dmcontfld.f3len' value '{0}' is less than the allowed minimum value '-99' that should be stored in the database field", decimalValue), "id", "Id", first);
                                                            first = false;
                                                        }
                                                    }
                                                }
                                                if (DoCheckRule(HealthCheckerRuleTypes.GreaterThanMaximumValue))
                                                {
                                                    if (!Reader.IsDBNull(fieldPair.Key))
                                                    {
                                                        decimal decimalValue = Reader.GetDecimalSafe(fieldPair.Key);
                                                        decimal decimalCheckValue = 999;
                                                        if (decimalValue != 0 && Reader.FieldValueIsGreater(fieldPair.Key, decimalCheckValue))
                                                        {
                                                            HealthCheckerFeedback.LogTableError("dmcontfld", Reader, string.Format("Field 'dmcontfld.f3len' value '{0}' is greater than the allowed maximum value '999' that should be stored in the database field", decimalValue), "id", "Id", first);
                                                            first = false;
                                                        }
                                                    }
                                                }
                                                break;
                                            case "f3dec":
                                                if (DoCheckRule(HealthCheckerRuleTypes.LessThanMinimumValue))
                                                {
                                                    if (!Reader.IsDBNull(fieldPair.Key))
                                                    {
                                                        decimal decimalValue = Reader.GetDecimalSafe(fieldPair.Key);
                                                        decimal decimalCheckValue = 0;
                                                        if (decimalValue != 0 && Reader.FieldValueIsLess(fieldPair.Key, decimalCheckValue))
                                                        {
                                                            HealthCheckerFeedback.LogTableError("dmcontfld", Reader, string.Format("Field 'dmcontfld.f3dec' value '{0}' is less than the allowed minimum value '0' that should be stored in the database field", decimalValue), "id", "Id", first);
                                                            first = false;
                                                        }
                                                    }
                                                }
                                                if (DoCheckRule(HealthCheckerRuleTypes.GreaterThanMaximumValue))
                                                {
                                                    if (!Reader.IsDBNull(fieldPair.Key))
                                                    {
                                                        decimal decimalValue = Reader.GetDecimalSafe(fieldPair.Key);
                                                        decimal decimalCheckValue = 9;
                                                        if (decimalValue != 0 && Reader.FieldValueIsGreater(fieldPair.Key, decimalCheckValue))
                                                        {
                                                            HealthCheckerFeedback.LogTableError("dmcontfld", Reader, string.Format("Field 'dmcontfld.f3dec' value '{0}' is greater than the allowed maximum value '9' that should be stored in the database field", decimalValue), "id", "Id", first);
                                                            first = false;
                                                        }
                                                    }
                                                }
                                                break;
                                            case "f4len":
                                                if (DoCheckRule(HealthCheckerRuleTypes.LessThanMinimumValue))
                                                {
                                                    if (!Reader.IsDBNull(fieldPair.Key))
                                                    {
                                                        decimal decimalValue = Reader.GetDecimalSafe(fieldPair.Key);
                                                        decimal decimalCheckValue = -99;
                                                        if (decimalValue != 0 && Reader.FieldValueIsLess(fieldPair.Key, decimalCheckValue))
                                                        {
                                                            HealthCheckerFeedback.LogTableError("dmcontfld", Reader, string.Format("Field 'dmcontfld.f4len' value '{0}' is less than the allowed minimum value '-99' that should be stored in the database field", decimalValue), "id", "Id", first);
                                                            first = false;
                                                        }                                                        
                                                    }
                                                }
                                                if (DoCheckRule(HealthCheckerRuleTypes.GreaterThanMaximumValue))
                                                {
                                                    if (!Reader.IsDBNull(fieldPair.Key))
                                                    {
                                                        decimal decimalValue = Reader.GetDecimalSafe(fieldPair.Key);
                                                        decimal decimalCheckValue = 999;
                                                        if (decimalValue != 0 && Reader.FieldValueIsGreater(fieldPair.Key, decimalCheckValue))
                                                        {
                                                            HealthCheckerFeedback.LogTableError("dmcontfld", Reader, string.Format("Field 'dmcontfld.f4len' value '{0}' is greater than the allowed maximum value '999' that should be stored in the database field", decimalValue), "id", "Id", first);
                                                            first = false;
                                                        }
                                                    }
                                                }
                                                break;
                                            case "f4dec":
                                                if (DoCheckRule(HealthCheckerRuleTypes.LessThanMinimumValue))
                                                {
                                                    if (!Reader.IsDBNull(fieldPair.Key))
                                                    {
                                                        decimal decimalValue = Reader.GetDecimalSafe(fieldPair.Key);
                                                        decimal decimalCheckValue = 0;
                                                        if (decimalValue != 0 && Reader.FieldValueIsLess(fieldPair.Key, decimalCheckValue))
                                                        {
                                                            HealthCheckerFeedback.LogTableError("dmcontfld", Reader, string.Format("Field 'dmcontfld.f4dec' value '{0}' is less than the allowed minimum value '0' that should be stored in the database field", decimalValue), "id", "Id", first);
                                                            first = false;
                                                        }
                                                    }
                                                }
                                                if (DoCheckRule(HealthCheckerRuleTypes.GreaterThanMaximumValue))
                                                {
                                                    if (!Reader.IsDBNull(fieldPair.Key))
                                                    {
                                                        decimal decimalValue = Reader.GetDecimalSafe(fieldPair.Key);
                                                        decimal decimalCheckValue = 9;
                                                        if (decimalValue != 0 && Reader.FieldValueIsGreater(fieldPair.Key, decimalCheckValue))
                                                        {
                                                            HealthCheckerFeedback.LogTableError("dmcontfld", Reader, string.Format("Field 'dmcontfld.f4dec' value '{0}' is greater than the allowed maximum value '9' that should be stored in the database field", decimalValue), "id", "Id", first);
                                                            first = false;
                                                        }
                                                    }
                                                }
                                                break;
                                            case "f5len":
                                                if (DoCheckRule(HealthCheckerRuleTypes.LessThanMinimumValue))
                                                {
                                                    if (!Reader.IsDBNull(fieldPair.Key))
                                                    {
                                                        decimal decimalValue = Reader.GetDecimalSafe(fieldPair.Key);
                                                        decimal decimalCheckValue = -99;
                                                        if (decimalValue != 0 && Reader.FieldValueIsLess(fieldPair.Key, decimalCheckValue))
                                                        {
                                                            HealthCheckerFeedback.LogTableError("dmcontfld", Reader, string.Format("Field 'dmcontfld.f5len' value '{0}' is less than the allowed minimum value '-99' that should be stored in the database field", decimalValue), "id", "Id", first);
                                                            first = false;
                                                        }
                                                    }
                                                }
                                                if (DoCheckRule(HealthCheckerRuleTypes.GreaterThanMaximumValue))
                                                {
                                                    if (!Reader.IsDBNull(fieldPair.Key))
                                                    {
                                                        decimal decimalValue = Reader.GetDecimalSafe(fieldPair.Key);
                                                        decimal decimalCheckValue = 999;
                                                        if (decimalValue != 0 && Reader.FieldValueIsGreater(fieldPair.Key, decimalCheckValue))
                                                        {
                                                            HealthCheckerFeedback.LogTableError("dmcontfld", Reader, string.Format("Field 'dmcontfld.f5len' value '{0}' is greater than the allowed maximum value '999' that should be stored in the database field", decimalValue), "id", "Id", first);
                                                            first = false;
                                                        }
                                                    }
                                                }
                                                break;
                                            case "f5dec":
                                                if (DoCheckRule(HealthCheckerRuleTypes.LessThanMinimumValue))
                                                {
                                                    if (!Reader.IsDBNull(fieldPair.Key))
                                                    {
                                                        decimal decimalValue = Reader.GetDecimalSafe(fieldPair.Key);
                                                        decimal decimalCheckValue = 0;
                                                        if (decimalValue != 0 && Reader.FieldValueIsLess(fieldPair.Key, decimalCheckValue))
                                                        {
                                                            HealthCheckerFeedback.LogTableError("dmcontfld", Reader, string.Format("Field 'dmcontfld.f5dec' value '{0}' is less than the allowed minimum value '0' that should be stored in the database field", decimalValue), "id", "Id", first);
                                                            first = false;
                                                        }
                                                    }
                                                }
                                                if (DoCheckRule(HealthCheckerRuleTypes.GreaterThanMaximumValue))
                                                {
                                                    if (!Reader.IsDBNull(fieldPair.Key))
                                                    {
                                                        decimal decimalValue = Reader.GetDecimalSafe(fieldPair.Key);
                                                        decimal decimalCheckValue = 9;
                                                        if (decimalValue != 0 && Reader.FieldValueIsGreater(fieldPair.Key, decimalCheckValue))
                                                        {
                                                            HealthCheckerFeedback.LogTableError("dmcontfld", Reader, string.Format("Field 'dmcontfld.f5dec' value '{0}' is greater than the allowed maximum value '9' that should be stored in the database field", decimalValue), "id", "Id", first);
                                                            first = false;
                                                        }
                                                    }
                                                }
                                                break;
                                            case "f6len":
                                                if (DoCheckRule(HealthCheckerRuleTypes.LessThanMinimumValue))
                                                {
                                                    if (!Reader.IsDBNull(fieldPair.Key))
                                                    {
                                                        decimal decimalValue = Reader.GetDecimalSafe(fieldPair.Key);
                                                        decimal decimalCheckValue = -99;
                                                        if (decimalValue != 0 && Reader.FieldValueIsLess(fieldPair.Key, decimalCheckValue))
                                                        {
                                                            HealthCheckerFeedback.LogTableError("dmcontfld", Reader, string.Format("Field 'dmcontfld.f6len' value '{0}' is less than the allowed minimum value '-99' that should be stored in the database field", decimalValue), "id", "Id", first);
                                                            first = false;
                                                        }
                                                    }
                                                }
                                                if (DoCheckRule(HealthCheckerRuleTypes.GreaterThanMaximumValue))
                                                {
                                                    if (!Reader.IsDBNull(fieldPair.Key))
                                                    {
                                                        decimal decimalValue = Reader.GetDecimalSafe(fieldPair.Key);
                                                        decimal decimalCheckValue = 999;
                                                        if (decimalValue != 0 && Reader.FieldValueIsGreater(fieldPair.Key, decimalCheckValue))
                                                        {
                                                            HealthCheckerFeedback.LogTableError("dmcontfld", Reader, string.Format("Field 'dmcontfld.f6len' value '{0}' is greater than the allowed maximum value '999' that should be stored in the database field", decimalValue), "id", "Id", first);
                                                            first = false;
                                                        }
                                                    }
                                                }
                                                break;
                                            case "f6dec":
                                                if (DoCheckRule(HealthCheckerRuleTypes.LessThanMinimumValue))
                                                {
                                                    if (!Reader.IsDBNull(fieldPair.Key))
                                                    {
                                                        decimal decimalValue = Reader.GetDecimalSafe(fieldPair.Key);
                                                        decimal decimalCheckValue = 0;
                                                        if (decimalValue != 0 && Reader.FieldValueIsLess(fieldPair.Key, decimalCheckValue))
                                                        {
                                                            HealthCheckerFeedback.LogTableError("dmcontfld", Reader, string.Format("Field 'dmcontfld.f6dec' value '{0}' is less than the allowed minimum value '0' that should be stored in the database field", decimalValue), "id", "Id", first);
                                                            first = false;
                                                        }
                                                    }
                                                }
                                                if (DoCheckRule(HealthCheckerRuleTypes.GreaterThanMaximumValue))
                                                {
                                                    if (!Reader.IsDBNull(fieldPair.Key))
                                                    {
                                                        decimal decimalValue = Reader.GetDecimalSafe(fieldPair.Key);
                                                        decimal decimalCheckValue = 9;
                                                        if (decimalValue != 0 && Reader.FieldValueIsGreater(fieldPair.Key, decimalCheckValue))
                                                        {
                                                            HealthCheckerFeedback.LogTableError("dmcontfld", Reader, string.Format("Field 'dmcontfld.f6dec' value '{0}' is greater than the allowed maximum value '9' that should be stored in the database field", decimalValue), "id", "Id", first);
                                                            first = false;
                                                        }
                                                    }
                                                }
                                                break;
                                            case "f7len":
                                                if (DoCheckRule(HealthCheckerRuleTypes.LessThanMinimumValue))
                                                {
                                                    if (!Reader.IsDBNull(fieldPair.Key))
                                                    {
                                                        decimal decimalValue = Reader.GetDecimalSafe(fieldPair.Key);
                                                        decimal decimalCheckValue = -99;
                                                        if (decimalValue != 0 && Reader.FieldValueIsLess(fieldPair.Key, decimalCheckValue))
                                                        {
                                                            HealthCheckerFeedback.LogTableError("dmcontfld", Reader, string.Format("Field 'dmcontfld.f7len' value '{0}' is less than the allowed minimum value '-99' that should be stored in the database field", decimalValue), "id", "Id", first);
                                                            first = false;
                                                        }
                                                    }
                                                }
                                                if (DoCheckRule(HealthCheckerRuleTypes.GreaterThanMaximumValue))
                                                {
                                                    if (!Reader.IsDBNull(fieldPair.Key))
                                                    {
                                                        decimal decimalValue = Reader.GetDecimalSafe(fieldPair.Key);
                                                        decimal decimalCheckValue = 999;
                                                        if (decimalValue != 0 && Reader.FieldValueIsGreater(fieldPair.Key, decimalCheckValue))
                                                        {
                                                            HealthCheckerFeedback.LogTableError("dmcontfld", Reader, string.Format("Field 'dmcontfld.f7len' value '{0}' is greater than the allowed maximum value '999' that should be stored in the database field", decimalValue), "id", "Id", first);
                                                            first = false;
                                                        }
                                                    }
                                                }
                                                break;
                                            case "f7dec":
                                                if (DoCheckRule(HealthCheckerRuleTypes.LessThanMinimumValue))
                                                {
                                                    if (!Reader.IsDBNull(fieldPair.Key))
                                                    {
                                                        decimal decimalValue = Reader.GetDecimalSafe(fieldPair.Key);
                                                        decimal decimalCheckValue = 0;
                                                        if (decimalValue != 0 && Reader.FieldValueIsLess(fieldPair.Key, decimalCheckValue))
                                                        {
                                                            HealthCheckerFeedback.LogTableError("dmcontfld", Reader, string.Format("Field 'dmcontfld.f7dec' value '{0}' is less than the allowed minimum value '0' that should be stored in the database field", decimalValue), "id", "Id", first);
                                                            first = false;
                                                        }
                                                    }
                                                }
                                                if (DoCheckRule(HealthCheckerRuleTypes.GreaterThanMaximumValue))
                                                {
                                                    if (!Reader.IsDBNull(fieldPair.Key))
                                                    {
                                                        decimal decimalValue = Reader.GetDecimalSafe(fieldPair.Key);
                                                        decimal decimalCheckValue = 9;
                                                        if (decimalValue != 0 && Reader.FieldValueIsGreater(fieldPair.Key, decimalCheckValue))
                                                        {
                                                            HealthCheckerFeedback.LogTableError("dmcontfld", Reader, string.Format("Field 'dmcontfld.f7dec' value '{0}' is greater than the allowed maximum value '9' that should be stored in the database field", decimalValue), "id", "Id", first);
                                                            first = false;
                                                        }
                                                    }
                                                }
                                                break;
                                            case "f8len":
                                                if (DoCheckRule(HealthCheckerRuleTypes.LessThanMinimumValue))
                                                {
                                                    if (!Reader.IsDBNull(fieldPair.Key))
                                                    {
                                                        decimal decimalValue = Reader.GetDecimalSafe(fieldPair.Key);
                                                        decimal decimalCheckValue = -99;
                                                        if (decimalValue != 0 && Reader.FieldValueIsLess(fieldPair.Key, decimalCheckValue))
                                                        {
                                                            HealthCheckerFeedback.LogTableError("dmcontfld", Reader, string.Format("Field 'dmcontfld.f8len' value '{0}' is less than the allowed minimum value '-99' that should be stored in the database field", decimalValue), "id", "Id", first);
                                                            first = false;
                                                        }
                                                    }
                                                }
                                                if (DoCheckRule(HealthCheckerRuleTypes.GreaterThanMaximumValue))
                                                {
                                                    if (!Reader.IsDBNull(fieldPair.Key))
                                                    {
                                                        decimal decimalValue = Reader.GetDecimalSafe(fieldPair.Key);
                                                        decimal decimalCheckValue = 999;
                                                        if (decimalValue != 0 && Reader.FieldValueIsGreater(fieldPair.Key, decimalCheckValue))
                                                        {
                                                            HealthCheckerFeedback.LogTableError("dmcontfld", Reader, string.Format("Field 'dmcontfld.f8len' value '{0}' is greater than the allowed maximum value '999' that should be stored in the database field", decimalValue), "id", "Id", first);
                                                            first = false;
                                                        }
                                                    }
                                                }
                                                break;
                                            case "f8dec":
                                                if (DoCheckRule(HealthCheckerRuleTypes.LessThanMinimumValue))
                                                {
                                                    if (!Reader.IsDBNull(fieldPair.Key))
                                                    {
                                                        decimal decimalValue = Reader.GetDecimalSafe(fieldPair.Key);
                                                        decimal decimalCheckValue = 0;
                                                        if (decimalValue != 0 && Reader.FieldValueIsLess(fieldPair.Key, decimalCheckValue))
                                                        {
                                                            HealthCheckerFeedback.LogTableError("dmcontfld", Reader, string.Format("Field 'dmcontfld.f8dec' value '{0}' is less than the allowed minimum value '0' that should be stored in the database field", decimalValue), "id", "Id", first);
                                                            first = false;
                                                        }
                                                    }
                                                }
                                                if (DoCheckRule(HealthCheckerRuleTypes.GreaterThanMaximumValue))
                                                {
                                                    if (!Reader.IsDBNull(fieldPair.Key))
                                                    {
                                                        decimal decimalValue = Reader.GetDecimalSafe(fieldPair.Key);
                                                        decimal decimalCheckValue = 9;
                                                        if (decimalValue != 0 && Reader.FieldValueIsGreater(fieldPair.Key, decimalCheckValue))
                                                        {
                                                            HealthCheckerFeedback.LogTableError("dmcontfld", Reader, string.Format("Field 'dmcontfld.f8dec' value '{0}' is greater than the allowed maximum value '9' that should be stored in the database field", decimalValue), "id", "Id", first);
                                                            first = false;
                                                        }
                                                    }
                                                }
                                                break;
                                            case "recordtype":
                                                if (DoCheckRule(HealthCheckerRuleTypes.RecordDataBlank))
                                                {
                                                    // An empty string counts as blank, the same as null.
                                                    // Text made only of spaces is passed to
                                                    // GetStringSafe as it stands, so whether it counts
                                                    // as blank depends on what that method returns.
                                                    if (Reader.IsDBNull(fieldPair.Key) || Reader.GetStringSafe(fieldPair.Key) == "")
                                                    {
                                                        if (stateCheck)
                                                            HealthCheckerFeedback.LogTableWarning("dmcontfld", Reader, "Field 'dmcontfld.recordtype' value is empty but should have a value", "id", "Id", first);
                                                        else
                                                            HealthCheckerFeedback.LogTableError("dmcontfld", Reader, "Field 'dmcontfld.recordtype' value is empty but should have a value", "id", "Id", first);

                                                        first = false;
                                                    }
                                                }
                                                break;

                                        }
                                    }
                                }

                                #endregion

                            }
                        }

                        #region Log Performance End

                        // Logged whenever the using block is entered, even when the reader was
                        // null or the scan was cancelled, so it always pairs with the start entry
                        // above.
                        HealthCheckerFeedback.LogEndTime("DHC.Table.dmcontfld,Summary,Invalid values");

                        #endregion
                    }
                }

                #region Check for Duplicates

                // The duplicate check runs whether or not the row scan above happened, because it
                // only needs the id column.
                if (DoCheckRule(HealthCheckerRuleTypes.Duplicates))
                {
                    #region Log Performance Start

                    // The start and end timings are logged even when the check below is skipped,
                    // so the Duplicates timing entry always exists when the rule is on.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.dmcontfld,Summary,Duplicates");

                    #endregion

                    // Skipped when the run has been cancelled, during a pre-migration check, or
                    // when the table has no id column. Only the timing pair is logged in those
                    // cases.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && (allFields.Contains("id")))
                    {
                        #region Log Phase Progress
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                        #endregion                    

                        // The server does the grouping, so only id values that occur more than
                        // once come back, with one row per repeated value. For example, three rows
                        // sharing an id give one message.
                        using (System.Data.SqlClient.SqlDataReader Reader =
                            Database.GetDataReader("SELECT [id], count(*) FROM [dmcontfld] GROUP BY [id] HAVING count(*) > 1", "dmcontfld", ""))
                        {
                            if (Reader != null)
                            {
                                #region Declare Variables

                                int loop = 0;

                                #endregion

                                // Cancellation is not checked inside this loop. Every returned
                                // group is reported once the query has run.
                                while (Reader.Read())
                                {
                                    #region id

                                    // The last argument is true for the first message and then
                                    // again after every 100000 messages, because the counter below
                                    // wraps back to zero.
                                    HealthCheckerFeedback.LogTableError("dmcontfld", Reader, "Duplicate values '" + Reader.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", (loop == 0));
                                    loop++;
                                    if (loop == 100000) loop = 0;

                                    #endregion
                                }
                            }
                        }
                    }

                    #region Log Performance End

                    HealthCheckerFeedback.LogEndTime("DHC.Table.dmcontfld,Summary,Duplicates");

                    #endregion
                }

                #endregion
            }

            #region Log Phase End
            // Reached on every path, including when the table is missing, so each phase start
            // logged at the top of the method is closed.
            HealthCheckerFeedback.LogPhaseEnd();
            #endregion           
        }

        #endregion

        #endregion

    }
}
