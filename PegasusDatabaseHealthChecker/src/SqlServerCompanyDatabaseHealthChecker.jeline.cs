/*
 * Checks the jeline table of a SQL Server company database and reports what it finds through
 * HealthCheckerFeedback. ValidateTable_jeline first reads the table's current column names and,
 * depending on which rule types DoCheckRule enables, builds three lists: numeric columns to test
 * for readability, date columns to test for very old dates, and columns to test for emptiness or
 * out-of-range numbers. One pass over SELECT * applies these lists row by row. Separate queries
 * then look for duplicated id values and for rows whose foreign keys have no parent row in jccode,
 * jphead, cname or jehead. Each phase is wrapped in LogStartTime and LogEndTime calls, and the
 * whole method in LogPhaseStart and LogPhaseEnd.
 */
namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;
    using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
    using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
    using System;
    using System.Linq;

    /// <summary>
    /// SQL Server health checker class specifically for the Company data
    /// </summary>
    internal partial class SqlServerCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        /// <summary>
        /// Search for and log any issues inside the jeline table
        /// </summary>
        private void ValidateTable_jeline()
        {
            // The phase is opened before the existence test, so LogPhaseEnd at the bottom runs
            // whether or not the table exists. A missing jeline table produces an empty phase
            // rather than an error.
            HealthCheckerFeedback.LogPhaseStart("Table jeline", "jeline", "Estimate Details");

            // Every later step depends on the column list read inside this block. Each column is
            // added to a check list only if the live table actually has it, so checks for columns
            // a given database lacks are skipped rather than failing in the reader.
            if (Database.DoesTableExist("jeline"))
            {
                // build a list of field names used for later processing - allows us to better work with later versions of OPERA where fields are added and old fields removed
                string[] fieldNames = Database.GetAllFieldNames("jeline", "");

                // we need a set of non-mandatory fields which are numeric to be able to check for invalid number values 
                System.Collections.Generic.List<string> numericFieldNames = new System.Collections.Generic.List<string>();
                // Each numeric column is added under the same CheckValidNumericValues rule, so
                // with that rule off the list stays empty and no readability test runs for any
                // column. The list holds names only, because the row loop reads these columns by
                // name.
                if (DoCheckRule(HealthCheckerRuleTypes.CheckValidNumericValues))
                    if (fieldNames.Contains("id"))
                        numericFieldNames.Add("id");
                if (DoCheckRule(HealthCheckerRuleTypes.CheckValidNumericValues))
                    if (fieldNames.Contains("jd_rate"))
                        numericFieldNames.Add("jd_rate");
                if (DoCheckRule(HealthCheckerRuleTypes.CheckValidNumericValues))
                    if (fieldNames.Contains("jd_profqty"))
                        numericFieldNames.Add("jd_profqty");
                if (DoCheckRule(HealthCheckerRuleTypes.CheckValidNumericValues))
                    if (fieldNames.Contains("jd_qty"))
                        numericFieldNames.Add("jd_qty");
                if (DoCheckRule(HealthCheckerRuleTypes.CheckValidNumericValues))
                    if (fieldNames.Contains("jd_cstunit"))
                        numericFieldNames.Add("jd_cstunit");
                if (DoCheckRule(HealthCheckerRuleTypes.CheckValidNumericValues))
                    if (fieldNames.Contains("jd_value"))
                        numericFieldNames.Add("jd_value");

                // we need a set of non-mandatory fields which are date-time to be able to check for invalid date values 
                System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<int, string>> dateTimeFields = new System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<int, string>>();
                // Date columns are gated by CheckValidStringValues, not by a date rule. Each entry
                // pairs the column's position in fieldNames with its name. The row loop reads
                // dates by that position, so it relies on GetAllFieldNames returning columns in
                // the same order as SELECT * returns them.
                if (DoCheckRule(HealthCheckerRuleTypes.CheckValidStringValues))
                    if (fieldNames.Contains("datecreated"))
                        dateTimeFields.Add(new System.Collections.Generic.KeyValuePair<int, string>(fieldNames.GetArrayIndex("datecreated"), "datecreated"));
                if (DoCheckRule(HealthCheckerRuleTypes.CheckValidStringValues))
                    if (fieldNames.Contains("datemodified"))
                        dateTimeFields.Add(new System.Collections.Generic.KeyValuePair<int, string>(fieldNames.GetArrayIndex("datemodified"), "datemodified"));
                if (DoCheckRule(HealthCheckerRuleTypes.CheckValidStringValues))
                    if (fieldNames.Contains("sq_crdate"))
                        dateTimeFields.Add(new System.Collections.Generic.KeyValuePair<int, string>(fieldNames.GetArrayIndex("sq_crdate"), "sq_crdate"));
                if (DoCheckRule(HealthCheckerRuleTypes.CheckValidStringValues))
                    if (fieldNames.Contains("sq_amdate"))
                        dateTimeFields.Add(new System.Collections.Generic.KeyValuePair<int, string>(fieldNames.GetArrayIndex("sq_amdate"), "sq_amdate"));

                // we need a set of fields to be able to check for mandatory values - these should cover PRIMARY, FOREIGN and NOT NULL fields
                System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<int, string>> mandatoryFields = new System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<int, string>>();
                // Unlike the two lists above, this one is built without consulting DoCheckRule.
                // Each case in the row loop tests its own rule instead: CheckMandatoryFields for
                // id, datecreated, datemodified and state, and the minimum and maximum number
                // rules for the jd_ columns. Here too the key is the column position taken from
                // fieldNames.
                if (fieldNames.Contains("id"))
                    mandatoryFields.Add(new System.Collections.Generic.KeyValuePair<int, string>(fieldNames.GetArrayIndex("id"), "id"));
                if (fieldNames.Contains("datecreated"))
                    mandatoryFields.Add(new System.Collections.Generic.KeyValuePair<int, string>(fieldNames.GetArrayIndex("datecreated"), "datecreated"));
                if (fieldNames.Contains("datemodified"))
                    mandatoryFields.Add(new System.Collections.Generic.KeyValuePair<int, string>(fieldNames.GetArrayIndex("datemodified"), "datemodified"));
                if (fieldNames.Contains("state"))
                    mandatoryFields.Add(new System.Collections.Generic.KeyValuePair<int, string>(fieldNames.GetArrayIndex("state"), "state"));
                if (fieldNames.Contains("jd_rate"))
                    mandatoryFields.Add(new System.Collections.Generic.KeyValuePair<int, string>(fieldNames.GetArrayIndex("jd_rate"), "jd_rate"));
                if (fieldNames.Contains("jd_profqty"))
                    mandatoryFields.Add(new System.Collections.Generic.KeyValuePair<int, string>(fieldNames.GetArrayIndex("jd_profqty"), "jd_profqty"));
                if (fieldNames.Contains("jd_qty"))
                    mandatoryFields.Add(new System.Collections.Generic.KeyValuePair<int, string>(fieldNames.GetArrayIndex("jd_qty"), "jd_qty"));
                if (fieldNames.Contains("jd_cstunit"))
                    mandatoryFields.Add(new System.Collections.Generic.KeyValuePair<int, string>(fieldNames.GetArrayIndex("jd_cstunit"), "jd_cstunit"));
                if (fieldNames.Contains("jd_value"))
                    mandatoryFields.Add(new System.Collections.Generic.KeyValuePair<int, string>(fieldNames.GetArrayIndex("jd_value"), "jd_value"));

                // The full-table scan runs only if at least one list has entries. With all three
                // empty, which needs a table lacking every listed column, no reader is opened and
                // no timing is logged for invalid values.
                if (numericFieldNames.Count > 0 || dateTimeFields.Count > 0 || mandatoryFields.Count > 0)
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.jeline,Summary,Invalid values");
                    // GetDataReader can return null, and the check below treats that as nothing to
                    // scan. The end time is still logged after the if block, so the start and end
                    // entries stay paired either way.
                    System.Data.SqlClient.SqlDataReader reader = Database.GetDataReader("SELECT * FROM [jeline]", "jeline", "");
                    if (reader != null)
                    {
                        // These counters live outside the row loop and persist across rows.
                        // recordsProcessed only drives the batch progress messages.
                        int recordsProcessed = 0;
                        // firstTime starts true and becomes false after the first logged issue of
                        // this scan. It is passed to most LogTableError and LogTableWarning calls
                        // in the loop, so only the first report from the scan carries true.
                        bool firstTime = true;
                        int currentBatch = 0;
                        // Holds the last value read as text. It is only used to force each numeric
                        // column to be read so that read failures surface.
                        string valueString = string.Empty;

                        // Cancellation is checked before each row is read, so a cancel request
                        // takes effect between rows, never in the middle of one. The remaining
                        // rows are left unread and the reader is closed below.
                        while ((!HealthCheckerFeedback.Result.ProcessCancelled) && (reader.Read()))
                        {
                            // we need a list of invalid fields to be later used to skip a check on a field in an invalid field
                            System.Collections.Generic.List<string> invalidFields = new System.Collections.Generic.List<string>();

                            // check for valid decimal - we do this dynamically as the field list will vary between OPERA3 versions
                            foreach (string fieldName in numericFieldNames)
                            {
                                // Reading the column and converting it to text is the whole test.
                                // A stored value the provider cannot turn into a .NET value throws
                                // here, and the catch blocks turn that failure into a logged error
                                // instead of ending the scan.
                                try
                                {
                                    valueString = reader[fieldName].ToString();
                                }
                                catch (System.InvalidOperationException invOpEx)
                                {
                                    // A provider decimal failure is matched by the start of its
                                    // message text and reported as a value too large for the
                                    // field. Any other InvalidOperationException is reported with
                                    // its own message.
                                    if (invOpEx.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("jeline", reader, $"Cannot read value from 'jeline.{ fieldName }'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Unique ID", firstTime);
                                    else
                                        HealthCheckerFeedback.LogTableError("jeline", reader, $"Cannot read value from 'jeline.{ fieldName }'. Reason: { invOpEx.Message }.", "id", "Unique ID", firstTime);
                                    // Recording the column here makes the mandatory-field loop
                                    // below skip it for this row, so a value that cannot be read
                                    // is not read again by GetDecimalSafe or the range helpers.
                                    // The list is rebuilt for each row.
                                    invalidFields.Add(fieldName);
                                    firstTime = false;
                                }
                                catch (Exception ex)
                                {
                                    // Failures of any other exception type are logged with their
                                    // message, but this branch does not add the column to
                                    // invalidFields. The checks below therefore still run for that
                                    // column on this row.
                                    HealthCheckerFeedback.LogTableError("jeline", reader, $"Cannot read value from 'jeline.{ fieldName }'. Reason: { ex.Message }.", "id", "Unique ID", firstTime);
                                    firstTime = false;
                                }
                                // The counter moves once per numeric column read, not once per
                                // row. With six numeric columns present, the batch message first
                                // appears after about 16,667 rows (100,000 reads divided by 6).
                                recordsProcessed++;
                                // only process 100K records at a time
                                if (recordsProcessed == 100000)
                                {
                                    // Reaching 100,000 logs a progress message and resets the
                                    // count to zero, so the messages read batch 1, batch 2 and so
                                    // on. No records are skipped or paged here; the reader keeps
                                    // streaming.
                                    currentBatch++;
                                    HealthCheckerFeedback.LogPhaseMessage($"Checking for invalid values batch { currentBatch }");
                                    recordsProcessed = 0;
                                }
                            }

                            // These date checks pass true as the last argument rather than
                            // firstTime, and they do not change firstTime.
                            foreach (System.Collections.Generic.KeyValuePair<int, string> dateTimeField in dateTimeFields)
                            {
                                // A null date is skipped here and left to the mandatory-field
                                // checks, which decide whether null is allowed for datecreated and
                                // datemodified.
                                if (!reader.IsDBNull(dateTimeField.Key))
                                {
                                    // Only dates before 1899 are examined further. A date in 1899
                                    // or later passes without comment.
                                    if (reader.GetDateTime(dateTimeField.Key).Year < 1899)
                                    {
                                        System.DateTime Adate = reader.GetDateTime(dateTimeField.Key);
                                        // Years before 1753 are logged as errors because SQL
                                        // Server's datetime type cannot store dates earlier than 1
                                        // January 1753. Years from 1753 up to 1898 produce only a
                                        // warning. For example, 1800 gives a warning and 1700
                                        // gives an error.
                                        if (Adate.Year < 1753)
                                            HealthCheckerFeedback.LogTableError("jeline", reader, "Invalid date '" + Adate.ToString("dd/MM/yyyy") + "' in field '" + dateTimeField.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                        else
                                            HealthCheckerFeedback.LogTableWarning("jeline", reader, "Suspect date '" + Adate.ToString("dd/MM/yyyy") + "' in field '" + dateTimeField.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                    }
                                }
                            }

                            // check for mandatory field being null or empty
                            // we do this dynamically as the field list will vary between OPERA3 versions
                            bool isEditing = fieldNames.Contains("state") && reader["state"].ToString() == "2";
                            // isEditing, computed just above, is true only when a state column
                            // exists and this row's state text is exactly "2". The Contains test
                            // runs first, so reader["state"] is never read on a table without that
                            // column. When it is true, an empty id, datecreated, datemodified or
                            // state is logged as a warning instead of an error.
                            foreach (System.Collections.Generic.KeyValuePair<int, string> mandatoryField in mandatoryFields)
                            {
                                // Columns that failed to read in the numeric check for this row
                                // are skipped, so one bad value yields a single read error rather
                                // than a second failure.
                                if (!invalidFields.Contains(mandatoryField.Value))
                                {
                                    switch (mandatoryField.Value)
                                    {
                                        case "id":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckMandatoryFields))
                                            {
                                                // Because && binds tighter than ||, a null id is
                                                // always reported. A zero id is reported only when
                                                // this is not a pre-migration health check: id 0 is
                                                // flagged in a normal run but passes in a
                                                // pre-migration run.
                                                if (reader.IsDBNull(mandatoryField.Key) || reader.GetInt32Safe(mandatoryField.Key) == 0 && !IsPreMigrationHealthCheck /* we treat 0 here as NULL/EMPTY for the raw driver type*/)
                                                {
                                                    if (isEditing)
                                                        HealthCheckerFeedback.LogTableWarning("jeline", reader, "Field 'jeline.id' value is empty but should have a value", "id", "Unique ID", firstTime);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("jeline", reader, "Field 'jeline.id' value is empty but should have a value", "id", "Unique ID", firstTime);
                                                    firstTime = false;
                                                }
                                            }
                                            break;

                                        case "datecreated":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckMandatoryFields))
                                            {
                                                // The date counts as empty when it is null or equals
                                                // VariantBlankDate. The comparison is exact, so any
                                                // other date, however old, passes here and is left
                                                // to the date checks above.
                                                if (reader.IsDBNull(mandatoryField.Key) || reader.GetDateTime(mandatoryField.Key) == VariantBlankDate)
                                                {
                                                    if (isEditing)
                                                        HealthCheckerFeedback.LogTableWarning("jeline", reader, "Field 'jeline.datecreated' value is empty but should have a value", "id", "Unique ID", firstTime);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("jeline", reader, "Field 'jeline.datecreated' value is empty but should have a value", "id", "Unique ID", firstTime);
                                                    firstTime = false;
                                                }
                                            }
                                            break;

                                        case "datemodified":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckMandatoryFields))
                                            {
                                                if (reader.IsDBNull(mandatoryField.Key) || reader.GetDateTime(mandatoryField.Key) == VariantBlankDate)
                                                {
                                                    if (isEditing)
                                                        HealthCheckerFeedback.LogTableWarning("jeline", reader, "Field 'jeline.datemodified' value is empty but should have a value", "id", "Unique ID", firstTime);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("jeline", reader, "Field 'jeline.datemodified' value is empty but should have a value", "id", "Unique ID", firstTime);
                                                    firstTime = false;
                                                }
                                            }
                                            break;

                                        case "state":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckMandatoryFields))
                                            {
                                                // Unlike id, a zero state counts as empty in every
                                                // run, including pre-migration checks. The same
                                                // warning-or-error choice applies, so a state of 0
                                                // is always logged as an error, since isEditing
                                                // requires "2".
                                                if (reader.IsDBNull(mandatoryField.Key) || reader.GetInt16Safe(mandatoryField.Key) == 0 /* we treat 0 here as NULL/EMPTY for the raw driver type*/)
                                                {
                                                    if (isEditing)
                                                        HealthCheckerFeedback.LogTableWarning("jeline", reader, "Field 'jeline.state' value is empty but should have a value", "id", "Unique ID", firstTime);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("jeline", reader, "Field 'jeline.state' value is empty but should have a value", "id", "Unique ID", firstTime);
                                                    firstTime = false;
                                                }
                                            }
                                            break;

                                        case "jd_rate":
                                            // The minimum and maximum tests are separate rules and
                                            // may run independently. Each guards against null
                                            // first, so a null jd_rate is never range-checked and
                                            // never treated as empty.
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckValidNumberMinimumValues))
                                            {
                                                if (!reader.IsDBNull(mandatoryField.Key))
                                                {
                                                    // The decimal is read only to show the value in the
                                                    // message and to exempt zero. The comparison itself
                                                    // is left to FieldValueIsLess and
                                                    // FieldValueIsGreater on the reader's own column
                                                    // value.
                                                    decimal value = reader.GetDecimalSafe(mandatoryField.Key);
                                                    decimal minimumValue = -99;
                                                    // A zero value skips the range test entirely.
                                                    // Otherwise the row is reported when
                                                    // FieldValueIsLess reports the column value below
                                                    // -99: -100 would be reported if that helper
                                                    // compares numerically.
                                                    if (value != 0 && reader.FieldValueIsLess(mandatoryField.Key, minimumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("jeline", reader, $"Field 'jeline.jd_rate' value '{ value }' is less than the allowed minimum value '{ minimumValue }' that should be stored in the database field", "id", "Unique ID", firstTime);
                                                        firstTime = false;
                                                    }
                                                }
                                            }
                                            // The upper bound for jd_rate is 999. A value of 1000
                                            // would be reported as an error if FieldValueIsGreater
                                            // compares numerically, while 999 itself is not above
                                            // the bound and passes.
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckValidNumberMaximumValues))
                                            {
                                                if (!reader.IsDBNull(mandatoryField.Key))
                                                {
                                                    decimal value = reader.GetDecimalSafe(mandatoryField.Key);
                                                    decimal maximumValue = 999;
                                                    if (value != 0 && reader.FieldValueIsGreater(mandatoryField.Key, maximumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("jeline", reader, $"Field 'jeline.jd_rate' value '{ value }' is greater than the allowed maximum value '{ maximumValue }' that should be stored in the database field", "id", "Unique ID", firstTime);
                                                        firstTime = false;
                                                    }
                                                }
                                            }
                                            break;

                                        case "jd_profqty":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckValidNumberMinimumValues))
                                            {
                                                if (!reader.IsDBNull(mandatoryField.Key))
                                                {
                                                    decimal value = reader.GetDecimalSafe(mandatoryField.Key);
                                                    // jd_profqty and jd_qty share the same bounds:
                                                    // -999999999 below and 9999999999 above. The upper
                                                    // bound has one more digit than the lower one, so
                                                    // the accepted range is not symmetric around zero.
                                                    decimal minimumValue = -999999999;
                                                    if (value != 0 && reader.FieldValueIsLess(mandatoryField.Key, minimumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("jeline", reader, $"Field 'jeline.jd_profqty' value '{ value }' is less than the allowed minimum value '{ minimumValue }' that should be stored in the database field", "id", "Unique ID", firstTime);
                                                        firstTime = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckValidNumberMaximumValues))
                                            {
                                                if (!reader.IsDBNull(mandatoryField.Key))
                                                {
                                                    decimal value = reader.GetDecimalSafe(mandatoryField.Key);
                                                    decimal maximumValue = 9999999999;
                                                    // As with the minimum test, zero and null values
                                                    // skip this check. Breaches of either bound on
                                                    // jd_profqty are logged as errors.
                                                    if (value != 0 && reader.FieldValueIsGreater(mandatoryField.Key, maximumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("jeline", reader, $"Field 'jeline.jd_profqty' value '{ value }' is greater than the allowed maximum value '{ maximumValue }' that should be stored in the database field", "id", "Unique ID", firstTime);
                                                        firstTime = false;
                                                    }
                                                }
                                            }
                                            break;

                                        case "jd_qty":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckValidNumberMinimumValues))
                                            {
                                                if (!reader.IsDBNull(mandatoryField.Key))
                                                {
                                                    decimal value = reader.GetDecimalSafe(mandatoryField.Key);
                                                    decimal minimumValue = -999999999;
                                                    if (value != 0 && reader.FieldValueIsLess(mandatoryField.Key, minimumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("jeline", reader, $"Field 'jeline.jd_qty' value '{ value }' is less than the allowed minimum value '{ minimumValue }' that should be stored in the database field", "id", "Unique ID", firstTime);
                                                        firstTime = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckValidNumberMaximumValues))
                                            {
                                                if (!reader.IsDBNull(mandatoryField.Key))
                                                {
                                                    decimal value = reader.GetDecimalSafe(mandatoryField.Key);
                                                    decimal maximumValue = 9999999999;
                                                    if (value != 0 && reader.FieldValueIsGreater(mandatoryField.Key, maximumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("jeline", reader, $"Field 'jeline.jd_qty' value '{ value }' is greater than the allowed maximum value '{ maximumValue }' that should be stored in the database field", "id", "Unique ID", firstTime);
                                                        firstTime = false;
                                                    }
                                                }
                                            }
                                            break;

                                        case "jd_cstunit":
                                            // jd_cstunit and jd_value follow the same pattern as
                                            // the columns above but report breaches through
                                            // LogTableWarning with "expected" bounds, so they
                                            // never count as errors. Changing the logging call
                                            // changes the severity of these reports.
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckValidNumberMinimumValues))
                                            {
                                                if (!reader.IsDBNull(mandatoryField.Key))
                                                {
                                                    decimal value = reader.GetDecimalSafe(mandatoryField.Key);
                                                    // The jd_cstunit bounds are -9999999999999 and
                                                    // 99999999999999. As in the other cases, the upper
                                                    // bound has one more digit than the lower one.
                                                    decimal minimumValue = -9999999999999;
                                                    if (value != 0 && reader.FieldValueIsLess(mandatoryField.Key, minimumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("jeline", reader, $"Field 'jeline.jd_cstunit' value '{ value }' is less than the expected minimum value '{ minimumValue }' for this field", "id", "Unique ID", firstTime);
                                                        firstTime = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckValidNumberMaximumValues))
                                            {
                                                if (!reader.IsDBNull(mandatoryField.Key))
                                                {
                                                    decimal value = reader.GetDecimalSafe(mandatoryField.Key);
                                                    decimal maximumValue = 99999999999999;
                                                    if (value != 0 && reader.FieldValueIsGreater(mandatoryField.Key, maximumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("jeline", reader, $"Field 'jeline.jd_cstunit' value '{ value }' is greater than the expected maximum value '{ maximumValue }' for this field", "id", "Unique ID", firstTime);
                                                        firstTime = false;
                                                    }
                                                }
                                            }
                                            break;

                                        case "jd_value":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckValidNumberMinimumValues))
                                            {
                                                if (!reader.IsDBNull(mandatoryField.Key))
                                                {
                                                    decimal value = reader.GetDecimalSafe(mandatoryField.Key);
                                                    // The jd_value bounds are -999999999999 and
                                                    // 9999999999999, again wider above zero than below.
                                                    // A zero value is never compared.
                                                    decimal minimumValue = -999999999999;
                                                    if (value != 0 && reader.FieldValueIsLess(mandatoryField.Key, minimumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("jeline", reader, $"Field 'jeline.jd_value' value '{ value }' is less than the expected minimum value '{ minimumValue }' for this field", "id", "Unique ID", firstTime);
                                                        firstTime = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckValidNumberMaximumValues))
                                            {
                                                if (!reader.IsDBNull(mandatoryField.Key))
                                                {
                                                    decimal value = reader.GetDecimalSafe(mandatoryField.Key);
                                                    decimal maximumValue = 9999999999999;
                                                    if (value != 0 && reader.FieldValueIsGreater(mandatoryField.Key, maximumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("jeline", reader, $"Field 'jeline.jd_value' value '{ value }' is greater than the expected maximum value '{ maximumValue }' for this field", "id", "Unique ID", firstTime);
                                                        firstTime = false;
                                                    }
                                                }
                                            }
                                            break;

                                    }

                                }

                            }

                        }
                        // The reader is closed once the loop ends, whether it ran to the end of
                        // the table or stopped on cancellation. The connection is then free for
                        // the duplicate and orphan queries that follow, each of which opens its
                        // own reader.
                        reader.Close();
                        reader = null;
                    }
                    // Logged inside the outer block, so it pairs with the start time even when
                    // GetDataReader returned null.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.jeline,Summary,Invalid values");
                }


                // The timing entries for duplicates are written whenever this rule is on, even
                // when cancellation, a pre-migration run or a missing id column stops the query
                // from running.
                if (DoCheckRule(HealthCheckerRuleTypes.DoPrimaryKeyUniquenessTest))
                {
                    HealthCheckerFeedback.LogStartTime("DHC.Table.jeline,Summary,Duplicates");
                    // Cancellation is checked once before the query starts, not per row.
                    // Pre-migration runs skip the duplicate test entirely, in line with zero ids
                    // being tolerated in that mode above.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && fieldNames.Contains("id"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                        // The query returns one row per id value that appears more than once, not
                        // one per duplicated record. Three rows sharing id 7 give a single row
                        // with id 7 and a count of 3.
                        System.Data.SqlClient.SqlDataReader reader = Database.GetDataReader("SELECT [id], count(*) FROM [jeline] GROUP BY [id] HAVING count(*) > 1", "jeline", "");
                        if (reader != null)
                        {
                            int currentBatch = 0;
                            while (reader.Read())
                            {
                                // The last argument is true for the first duplicate and again
                                // after every 100,000. The counter resets to 0 at 100,000, so rows
                                // 1, 100,001, 200,001 and so on pass true.
                                HealthCheckerFeedback.LogTableError("jeline", reader, "Duplicate values '" + reader.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Unique ID", (currentBatch == 0));
                                currentBatch++;
                                // only process 100K records at a time
                                if (currentBatch == 100000)
                                    currentBatch = 0;
                            }
                            // The reader is released before the orphan checks open readers of
                            // their own.
                            reader.Close();
                            reader = null;
                        }
                    }
                    HealthCheckerFeedback.LogEndTime("DHC.Table.jeline,Summary,Duplicates");
                }

                // ORPHAN CHECKS
                if (DoCheckRule(HealthCheckerRuleTypes.DoOrphanCheck))
                {

                        // Each orphan check needs the child column in jeline and, read separately
                        // below, the matching key column in the parent table. If either is
                        // missing, that check is skipped. Cancellation is tested once before each
                        // check starts.
                        if (!HealthCheckerFeedback.Result.ProcessCancelled && fieldNames.Contains("jd_ccode"))

                        {
                            HealthCheckerFeedback.LogStartTime("DHC.Table.jeline,jccode,Orphans");
                            HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
                            // The parent table's column list is read with "jeline" as the second
                            // argument. This tests that jccode has ja_ccode before the join is
                            // attempted, so a missing parent column does not make the query fail.
                            string[] fieldNames2 = Database.GetAllFieldNames("jccode", "jeline");
		                    if (fieldNames2.Contains("ja_ccode"))
		                    {
                                // The LEFT OUTER JOIN keeps every child row, and a null parent key
                                // marks a child with no matching parent. Rows with an empty
                                // jd_ccode are excluded, so a blank foreign key counts as no
                                // reference rather than as an orphan.
                                System.Data.SqlClient.SqlDataReader reader = Database.GetDataReader("SELECT child.* FROM [jeline] child LEFT OUTER JOIN [jccode] parent on child.[jd_ccode] = parent.[ja_ccode] where parent.[ja_ccode] is null and (child.[jd_ccode] <> '') ", "jeline", "");
			                    if (reader != null)
			                    {
				                    int currentBatch = 0;
				                    while (reader.Read())
				                    {
					                    // Every orphaned child row is reported on its own, not
					                    // grouped by key value. The same every-100,000 reset as in
					                    // the duplicate check controls the last argument.
					                    HealthCheckerFeedback.LogTableError("jeline", reader, "Referential integrity issue. No matching record can be found in 'jccode' for foreign key '" + reader["jd_ccode"].ToKeyDisplayText() + "'", "id", "Unique ID", (currentBatch == 0));
					                    currentBatch++;
					                    // only process 100K records at a time
					                    if (currentBatch == 100000)
						                    currentBatch = 0;
				                    }
				                    // Closing here lets the next orphan check open its reader. The
				                    // end time below is logged even if this reader was null or the
				                    // parent column was missing.
				                    reader.Close();
				                    reader = null;
			                    }
		                    }
                            HealthCheckerFeedback.LogEndTime("DHC.Table.jeline,jccode,Orphans");
		                 }

                        // The jphead check has the same structure: it needs jd_profile in jeline
                        // and jf_profile in jphead.
                        if (!HealthCheckerFeedback.Result.ProcessCancelled && fieldNames.Contains("jd_profile"))

                        {
                            HealthCheckerFeedback.LogStartTime("DHC.Table.jeline,jphead,Orphans");
                            HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
                            string[] fieldNames2 = Database.GetAllFieldNames("jphead", "jeline");
		                    if (fieldNames2.Contains("jf_profile"))
		                    {
                                // Child rows with an empty jd_profile are excluded. Any other
                                // jd_profile with no matching jf_profile is reported.
                                System.Data.SqlClient.SqlDataReader reader = Database.GetDataReader("SELECT child.* FROM [jeline] child LEFT OUTER JOIN [jphead] parent on child.[jd_profile] = parent.[jf_profile] where parent.[jf_profile] is null and (child.[jd_profile] <> '') ", "jeline", "");
			                    if (reader != null)
			                    {
				                    int currentBatch = 0;
				                    while (reader.Read())
				                    {
					                    HealthCheckerFeedback.LogTableError("jeline", reader, "Referential integrity issue. No matching record can be found in 'jphead' for foreign key '" + reader["jd_profile"].ToKeyDisplayText() + "'", "id", "Unique ID", (currentBatch == 0));
					                    currentBatch++;
					                    // only process 100K records at a time
					                    if (currentBatch == 100000)
						                    currentBatch = 0;
				                    }
				                    reader.Close();
				                    reader = null;
			                    }
		                    }
                            HealthCheckerFeedback.LogEndTime("DHC.Table.jeline,jphead,Orphans");
		                 }

                        // The cname check needs jd_stref in jeline and cn_ref in cname.
                        if (!HealthCheckerFeedback.Result.ProcessCancelled && fieldNames.Contains("jd_stref"))

                        {
                            HealthCheckerFeedback.LogStartTime("DHC.Table.jeline,cname,Orphans");
                            HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
                            string[] fieldNames2 = Database.GetAllFieldNames("cname", "jeline");
		                    if (fieldNames2.Contains("cn_ref"))
		                    {
                                // As in the other single-key checks, blank jd_stref values are
                                // excluded, so only non-blank references without a cname row are
                                // reported.
                                System.Data.SqlClient.SqlDataReader reader = Database.GetDataReader("SELECT child.* FROM [jeline] child LEFT OUTER JOIN [cname] parent on child.[jd_stref] = parent.[cn_ref] where parent.[cn_ref] is null and (child.[jd_stref] <> '') ", "jeline", "");
			                    if (reader != null)
			                    {
				                    int currentBatch = 0;
				                    while (reader.Read())
				                    {
					                    HealthCheckerFeedback.LogTableError("jeline", reader, "Referential integrity issue. No matching record can be found in 'cname' for foreign key '" + reader["jd_stref"].ToKeyDisplayText() + "'", "id", "Unique ID", (currentBatch == 0));
					                    currentBatch++;
					                    // only process 100K records at a time
					                    if (currentBatch == 100000)
						                    currentBatch = 0;
				                    }
				                    reader.Close();
				                    reader = null;
			                    }
		                    }
                            HealthCheckerFeedback.LogEndTime("DHC.Table.jeline,cname,Orphans");
		                 }

                        // The jehead check uses a key made of two columns, so all four columns,
                        // two in each table, must exist before the query runs.
                        if (!HealthCheckerFeedback.Result.ProcessCancelled && fieldNames.Contains("jd_estdoc") && fieldNames.Contains("jd_phase"))

                        {
                            HealthCheckerFeedback.LogStartTime("DHC.Table.jeline,jehead,Orphans");
                            HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
                            string[] fieldNames2 = Database.GetAllFieldNames("jehead", "jeline");
		                    if (fieldNames2.Contains("jh_estdoc") && fieldNames2.Contains("jh_phase"))
		                    {
                                // A parent counts as missing only when no jehead row matches both
                                // jd_estdoc and jd_phase. A child is excluded only when both of
                                // its key parts are blank. A row with an estdoc but a blank phase
                                // is therefore checked, and reported if no jehead row has that
                                // estdoc with a blank phase.
                                System.Data.SqlClient.SqlDataReader reader = Database.GetDataReader("SELECT child.* FROM [jeline] child LEFT OUTER JOIN [jehead] parent on child.[jd_estdoc] = parent.[jh_estdoc] and child.[jd_phase] = parent.[jh_phase] where parent.[jh_estdoc] is null and (child.[jd_estdoc] <> '' or child.[jd_phase] <> '') ", "jeline", "");
			                    if (reader != null)
			                    {
				                    int currentBatch = 0;
				                    while (reader.Read())
				                    {
					                    // Both key parts are shown in the message, joined by a
					                    // vertical bar, so an estdoc of E1 and a phase of P2 would
					                    // appear as E1|P2 after ToKeyDisplayText formats each
					                    // part.
					                    HealthCheckerFeedback.LogTableError("jeline", reader, "Referential integrity issue. No matching record can be found in 'jehead' for foreign key '" + reader["jd_estdoc"].ToKeyDisplayText() + "|" + reader["jd_phase"].ToKeyDisplayText() + "'", "id", "Unique ID", (currentBatch == 0));
					                    currentBatch++;
					                    // only process 100K records at a time
					                    if (currentBatch == 100000)
						                    currentBatch = 0;
				                    }
				                    reader.Close();
				                    reader = null;
			                    }
		                    }
                            HealthCheckerFeedback.LogEndTime("DHC.Table.jeline,jehead,Orphans");
		                 }
                    // Logged once after all four orphan checks, whenever the orphan rule is on,
                    // even if cancellation or missing columns skipped every check.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.jeline,Orphans");
                }

            }
            // Closes the phase opened at the top. This runs even when the table does not exist, so
            // every LogPhaseStart from this method has a matching end.
            HealthCheckerFeedback.LogPhaseEnd();
        }




    }
}
